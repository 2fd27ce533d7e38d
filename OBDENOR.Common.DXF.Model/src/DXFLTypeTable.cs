/*
 * Supplies the LTYPE table's entries to DXFTable. When the version is AC1018 at construction,
 * three entries with no text and no dashes are preloaded under DXFCommon's default line type,
 * layer and block line type names, and LineTypes exposes the live list for callers to add more. If
 * the list is empty when output is built, one default entry is added to the returned array only,
 * so the list itself stays empty.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFLTypeTable : DXFTable
    {	// 線種テーブルクラス

        private List<DXFLType> tableItemList;

        internal DXFLTypeTable()
        {	// コンストラクタ
            this.tableItemList = new List<DXFLType>();
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                this.tableItemList.Add(new DXFLType(DXFCommon.GetDefaultLineTypeName(), TableItemFlagTypes.EntityRef, string.Empty));
                this.tableItemList.Add(new DXFLType(DXFCommon.GetDefaultLineTypeLayerName(), TableItemFlagTypes.EntityRef, string.Empty));
                this.tableItemList.Add(new DXFLType(DXFCommon.GetDefaultLineTypeBlockName(), TableItemFlagTypes.EntityRef, string.Empty));
            }
        }

        public List<DXFLType> LineTypes
        { get { return this.tableItemList; } }

        protected override string GetTableTypeName()
        {
            return "LTYPE";
        }

        protected override DXFTableItem[] GetTableItems()
        {
            List<DXFTableItem> itemList = new List<DXFTableItem>();
            foreach (DXFTableItem tableItem in this.tableItemList)
            {
                itemList.Add(tableItem);
            }
            if (itemList.Count.Equals(0))
            {   // テーブルアイテムが一つも無い
                itemList.Add(new DXFLType(DXFCommon.GetDefaultLineTypeName(), TableItemFlagTypes.EntityRef, string.Empty));
            }
            return itemList.ToArray();
        }

    }
}
