/*
 * Texture calls that return fixed codes: clearing by ids reports 0, while GetInfo and
 * GetTextureVertex report -1 without writing their name, path or vertex outputs.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Texture
    {
        public static unsafe int ClearTextureData_ByTextureIds(IntArray* pTextureIds)
        {
            return 0;
        }

        public static unsafe int GetInfo(int nIndex, AnsiString* outName, AnsiString* outPath)
        {
            return -1;
        }

        public static unsafe int GetTextureVertex(int nEntyId, int nCntV, DPOINT3* pV, int nCntIdx, uint* vtxIdx, Vect2Array* texVtx)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
