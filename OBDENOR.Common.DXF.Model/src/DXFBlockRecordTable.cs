/*
 * Supplies the BLOCK_RECORD table's items to DXFTable. Three records, named by DXFCommon's
 * reserved model space, paper space and paper space 0 names with no flag bits set, are added for
 * every version. The list is private with no accessor, so GetTableItems always returns exactly
 * those three.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFBlockRecordTable : DXFTable
    {	// ブロックレコードテーブルクラス

        private List<DXFBlockRecord> tableItemList;

        internal DXFBlockRecordTable()
        {	// コンストラクタ
            tableItemList = new List<DXFBlockRecord>();
            tableItemList.Add(new DXFBlockRecord(DXFCommon.GetReservedModelSpaceName(), TableItemFlagTypes.Empty));
            tableItemList.Add(new DXFBlockRecord(DXFCommon.GetReservedPaperSpaceName(), TableItemFlagTypes.Empty));
            tableItemList.Add(new DXFBlockRecord(DXFCommon.GetReservedPaperSpace0Name(), TableItemFlagTypes.Empty));
        }

        protected override string GetTableTypeName()
        {
            return "BLOCK_RECORD";
        }

        protected override DXFTableItem[] GetTableItems()
        {
            List<DXFTableItem> itemList = new List<DXFTableItem>();
            foreach (DXFTableItem tableItem in this.tableItemList)
            {
                itemList.Add(tableItem);
            }
            return itemList.ToArray();
        }

    }
}
