/*
 * Names the VIEW table for DXFTable and always supplies an empty item array, so the table lists no
 * views.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXFViewTable : DXFTable
    {	// ビューテーブルクラス

        internal DXFViewTable()
        {	// コンストラクタ
        }

        protected override string GetTableTypeName()
        {
            return "VIEW";
        }

        protected override DXFTableItem[] GetTableItems()
        {
            List<DXFTableItem> itemList = new List<DXFTableItem>();
            return itemList.ToArray();
        }

    }
}
