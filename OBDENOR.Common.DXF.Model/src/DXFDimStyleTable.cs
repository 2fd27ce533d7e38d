/*
 * Names the DIMSTYLE table for DXFTable and always supplies an empty item array, so the table
 * carries no dimension styles.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFDimStyleTable : DXFTable
    {	// 寸法スタイルテーブルクラス

        internal DXFDimStyleTable()
        {	// コンストラクタ
        }

        protected override string GetTableTypeName()
        {
            return "DIMSTYLE";
        }

        protected override DXFTableItem[] GetTableItems()
        {
            List<DXFTableItem> itemList = new List<DXFTableItem>();
            return itemList.ToArray();
        }

    }
}
