/*
 * Names the UCS table for DXFTable and always supplies an empty item array, so no coordinate
 * systems are written.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFUCSTable : DXFTable
    {	// 座標系テーブルクラス

        internal DXFUCSTable()
        {	// コンストラクタ
        }

        protected override string GetTableTypeName()
        {
            return "UCS";
        }

        protected override DXFTableItem[] GetTableItems()
        {
            List<DXFTableItem> itemList = new List<DXFTableItem>();
            return itemList.ToArray();
        }

    }
}
