/*
 * Supplies the STYLE table's entries to DXFTable from the list exposed through Styles, which
 * starts empty for every version. If it is still empty when output is built, one DXFStyle made
 * with a null name, flag EntityRef, 1.0 as its fourth argument and TextGenerationTypes.Empty is
 * added to the returned array only.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFStyleTable : DXFTable
    {	// 文字スタイルテーブルクラス

        private List<DXFStyle> tableItemList;

        internal DXFStyleTable()
        {	// コンストラクタ
            this.tableItemList = new List<DXFStyle>();
        }

        public List<DXFStyle> Styles
        { get { return this.tableItemList; } }

        protected override string GetTableTypeName()
        {
            return "STYLE";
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
                DXFStyle style = new DXFStyle(null, TableItemFlagTypes.EntityRef, 0, 1.0, 0, TextGenerationTypes.Empty, null, null);
                itemList.Add(style);
            }
            return itemList.ToArray();
        }

    }
}
