/*
 * Picking entry points for a render view. GetPixelInfo asks the engine what lies at a pixel and
 * copies the hit into whichever outputs are non-null. Pick forwards to GetPixelInfo to get only
 * the entity ID. The area-pick, ground-position, pixel-position and intersection methods return -1
 * without writing their outputs.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Pick
    {
        public static unsafe int AreaPick_End(IntArray* pEntyIds)
        {
            return -1;
        }

        public static unsafe int AreaPick_Set(int nEntyId, DBOX3* pBox, DPOINT3* pVtx, int nVtxCnt)
        {
            return -1;
        }

        public static unsafe int AreaPick_Start(int nRendId, int nVport, NPOINT2* pStart, NPOINT2* pEnd, double* pPickdepth)
        {
            return -1;
        }

        public static unsafe int GetGroundPos(int nRendId, int nVport, int nX, int nY, double dGroundPos, DPOINT3* pPos)
        {
            return -1;
        }

        /// <summary>
        /// ビューの画素に見える物（エンジンの持つ形）：エンティティ ID、ピック点、当たった面の 3 頂点
        /// （null の出力は書かない）。何も無ければ -1
        /// </summary>
        public static unsafe int GetPixelInfo(int nRendId, int nVport, int nX, int nY, int* pEntyId, DPOINT3* pPos, DPOINT3* p1st, DPOINT3* p2nd, DPOINT3* p3rd)
        {
            // The pixel is resolved against the stored g_nFormWidth and g_nFormHeight, not against
            // a size the caller passes.
            VenusEngine.PickHit clHit = Module1.VI_PickPixel(nRendId, nVport, nX, nY, Module1.g_nFormWidth, Module1.g_nFormHeight);
            if (clHit == null) return -1;
            // The face vertices come from one Face() call; elements 0, 1 and 2 fill p1st, p2nd and
            // p3rd.
            DPOINT3[] tFace = clHit.Face();
            if (pEntyId != null) *pEntyId = clHit.Id;
            if (pPos != null) *pPos = clHit.Pos;
            if (p1st != null) *p1st = tFace[0];
            if (p2nd != null) *p2nd = tFace[1];
            if (p3rd != null) *p3rd = tFace[2];
            return 0;
        }

        public static unsafe int GetPixelPos(int nRendId, int nVport, DPOINT3 pos, int* pX, int* pY)
        {
            return -1;
        }

        public static unsafe int GetPixelPos(int nRendId, int nVport, int nX, int nY, DPOINT3* pPos)
        {
            return -1;
        }

        /// <summary> メインビュー（ビューポート 4）の画素に見える物の ID。何も無ければ -1 </summary>
        public static unsafe int Pick(int nRendId, int nX, int nY, int* pEntyId, int* pAddInfo)
        {
            // Only the entity ID is requested, and pAddInfo is never written.
            return GetPixelInfo(nRendId, 4, nX, nY, pEntyId, null, null, null, null);
        }

        public static unsafe int GetIntersectPnt(int nTopEntyId, DPOINT3 tIntPos, DVECT3 tIntDir, int bY, int* pHit, DPOINT3* pIntPnt, int* pHitId)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
