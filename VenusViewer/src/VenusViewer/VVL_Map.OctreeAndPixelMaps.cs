/*
 * Each map query returns -1 and writes none of its width, height or map-array outputs, and
 * ClearOctreeMap runs no code. The renderer id and viewport arguments are not read, so repeated
 * calls give the same result.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Map
    {
        private void Init_a()
        {
        }

        public static unsafe void ClearOctreeMap()
        {
        }

        public static unsafe int GetDepthMap(int nRendId, int nVport, int* pWid, int* pHgt, DoubleArray* pDepthMap)
        {
            return -1;
        }

        public static unsafe int GetEntyIdMap_Ex(int nRendId, int nVport, int* pWid, int* pHgt, IntArray* pEntyIdMap)
        {
            return -1;
        }

        public static unsafe int GetEntyIdMap(int nRendId, int nVport, int* pWid, int* pHgt, IntArray* pEntyIdMap)
        {
            return -1;
        }

        public static unsafe int GetFaceIndexMap(int nRendId, int nVport, int* pWid, int* pHgt, UIntArray* pFaceIndexMap)
        {
            return -1;
        }

        /// <summary>
        /// nInLevel, nInCellNo and pInBoxBase are not read, and no counts or cell box are written.
        /// </summary>
        public static unsafe int GetOctreeMapInfo(int* pMaxLevel, int* pTotalEntyCount, int nInLevel, int* pCellCount, int nInCellNo, int* pEntyCount, DBOX3* pInBoxBase, DBOX3* pOutBoxCell)
        {
            return -1;
        }
    }
}
