/*
 * GetLinkFrom returns -1 for any nLinkToId and adds nothing to pLinkFromIds.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Link
    {
        private void Init_a()
        {
        }

        public static unsafe int GetLinkFrom(int nLinkToId, IntArray* pLinkFromIds)
        {
            return -1;
        }
    }
}
