/*
 * Reads per-member inspection text that the engine keeps in VenusStore under the record name
 * "inspect/" plus the member id. GetAllData lists members that have such a record, and GetData
 * copies one record into a native string.
 */
using System;
using System.Linq;

using VenusEngine;
using VenusViewer;

namespace Bridge_Library
{
    partial class Apli_InspectData
    {
        /// <summary> エンジンが部材に預ける点検データ（"属性=値,属性=値…"）の記録名 </summary>
        internal static string RecordKey(int nEntyId)
        {
            return "inspect/" + nEntyId;
        }

        /// <summary> 点検データのある部材ID（ID順） </summary>
        public static unsafe int GetAllData(IntArray* pEntyIds)
        {
            // Only records that recall as a string count, and ids are sorted ascending before
            // being appended in one block.
            int[] ids = VenusStore.All.Select(e => e.Id).Where(i => VenusStore.Recall(RecordKey(i)) is string).OrderBy(i => i).ToArray();
            fixed (int* p = ids) Module1.IntArrayAddRange(pEntyIds, (uint)ids.Length, p);
            return 0;
        }

        /// <summary> 部材の点検データ（無ければ -1。pString が null なら有無だけ） </summary>
        internal static unsafe int GetData(int nEntyId, AnsiString* pString)
        {
            string sData = VenusStore.Recall(RecordKey(nEntyId)) as string;
            // A missing or non-string record gives -1 and leaves pString untouched.
            if (sData == null) return -1;
            Module1.SetAnsiText(pString, sData);
            return 0;
        }

        private void InitDefault()
        {
        }
    }
}
