/*
 * GetCompress returns -1 without touching the list; Init_a does nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Movie
    {
        public static unsafe int GetCompress(TStringList* pCompList)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
