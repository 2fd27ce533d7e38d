/*
 * Holds the APPID table's records and hands them to DXFTable for output through GetTableItems.
 * When the current version is AC1018 at construction, three default application IDs are preloaded.
 * If the list is empty when output is built, one default entry is supplied, so the returned array
 * is never empty.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFAppIDTable : DXFTable
    {	// RegAppテーブルクラス

        private List<DXFAppID> tableItemList;

        internal DXFAppIDTable()
        {	// コンストラクタ
            tableItemList = new List<DXFAppID>();
            // The version is read only here, so it must be set before this table is created;
            // changing it later neither adds nor removes these defaults.
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {   // 2000
                this.tableItemList.Add(new DXFAppID(DXFCommon.GetDefaultAppName(), TableItemFlagTypes.EntityRef));
                this.tableItemList.Add(new DXFAppID(DXFCommon.GetDefaultAppMleaderverName(), TableItemFlagTypes.EntityRef));
                this.tableItemList.Add(new DXFAppID(DXFCommon.GetDefaultAppNavVcdisplayName(), TableItemFlagTypes.EntityRef));
            }
        }

        public List<DXFAppID> AppIDs
        { get { return this.tableItemList; } }

        protected override string GetTableTypeName()
        {
            return "APPID";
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
                itemList.Add(new DXFAppID(DXFCommon.GetDefaultAppName(), TableItemFlagTypes.EntityRef));
            }
            return itemList.ToArray();
        }

    }
}
