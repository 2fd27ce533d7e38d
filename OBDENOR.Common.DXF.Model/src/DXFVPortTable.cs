/*
 * Supplies the VPORT table's entries to DXFTable from the list exposed through Viewports, which
 * starts empty. If it is still empty when output is built, a viewport named by
 * DXFCommon.GetDefaultViewportName() with no flags, a DXFCoord2D of (0, 0) and 0 as its last
 * argument is added to the returned array only.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFVPortTable : DXFTable
    {	// 視界窓テーブルクラス

        private List<DXFVPort> tableItemList;

        internal DXFVPortTable()
        {	// コンストラクタ
            this.tableItemList = new List<DXFVPort>();
        }

        public List<DXFVPort> Viewports
        { get { return this.tableItemList; } }

        protected override string GetTableTypeName()
        {
            return "VPORT";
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
                itemList.Add(new DXFVPort(DXFCommon.GetDefaultViewportName(), TableItemFlagTypes.Empty, new DXFCoord2D(0, 0), 0));
            }
            return itemList.ToArray();
        }

    }
}
