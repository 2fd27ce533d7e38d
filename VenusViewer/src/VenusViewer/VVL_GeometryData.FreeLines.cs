/*
 * Keeps free-line vertices in VenusEngine.VenusStore under the key "line/" plus the line id.
 * CreateLine_FromData creates the line entity and then stores its vertices through
 * ModLinePos_Direct. GetLinePos reads the same key back into whichever output buffer the caller
 * passes.
 */
using System;

namespace VenusViewer
{
    partial class VVL_GeometryData
    {
        // 線のVtxデータを取得：頂点群（pVtx）、点リスト（pPnts）、呼び出し側の配列（nLineCount 点の pPos）のいずれか一つに返す
        public unsafe static int GetLinePos(int nLineId, ViVtx3* pVtx, Point3Array* pPnts, int nLineCount, DPOINT3* pPos)
        {
            // A missing key and a stored value that is not a DPOINT3[] both give null through the
            // as cast, and both return -1.
            DPOINT3[] pnts = VenusEngine.VenusStore.Recall("line/" + nLineId) as DPOINT3[];
            if (pnts == null)
            {
                return -1;
            }
            // pVtx takes priority over pPnts, and both take priority over pPos. If all three are
            // null, nothing is written and 0 is still returned.
            Point3Array* pList = pVtx != null ? &pVtx->vs : pPnts;
            if (pList != null)
            {
                // The count is reset before adding, so the list is replaced with the stored points
                // rather than appended to.
                pList->nCount = 0;
                for (int i = 0; i < pnts.Length; i++)
                {
                    // The point is copied into a local, because its address is what Point3ArrayAdd
                    // takes.
                    DPOINT3 p = pnts[i];
                    Module1.Point3ArrayAdd(pList, &p);
                }
            }
            else if (pPos != null)
            {
                // The copy stops at the smaller of nLineCount and the stored length. For example,
                // 5 stored points with nLineCount 3 fill pPos[0..2].
                for (int i = 0; i < nLineCount && i < pnts.Length; i++)
                {
                    pPos[i] = pnts[i];
                }
            }
            return 0;
        }

        // 自由線データ生成：空間 nSpaceId の下に線を作り、頂点を保持する
        public unsafe static int CreateLine_FromData(int nSpaceId, int nNumOfVtx, sbyte* pName, DPOINT3* pV, int* pLineId)
        {
            // A line needs at least two vertices. With fewer, or with an unknown space or a null
            // pV, no entity is created and -1 is returned.
            if (VenusEngine.VenusStore.Get(nSpaceId) == null || pV == null || nNumOfVtx < 2)
            {
                return -1;
            }
            int nLineId = VenusEngine.VenusStore.Create(nSpaceId, (int)VVL_ENTYTYPE.GEOM, (int)VVL_ENTYTYPE_MJR.LINES, (int)VVL_ENTYTYPE_MNR_LINES.LINE, Module1.AnsiText(pName));
            // The return value of ModLinePos_Direct is not checked, so 0 is returned once the
            // entity exists.
            ModLinePos_Direct(nLineId, nNumOfVtx, pV);
            if (pLineId != null)
            {
                *pLineId = nLineId;
            }
            return 0;
        }

        // 自由線のPos変更（直接変更を行う）
        public unsafe static int ModLinePos_Direct(int nLineId, int nNumOfVtx, DPOINT3* pVtx)
        {
            if (VenusEngine.VenusStore.Get(nLineId) == null || pVtx == null)
            {
                return -1;
            }
            // The vertices are copied into a new managed array, so the stored line does not depend
            // on the caller's buffer after the call. A negative nNumOfVtx makes this allocation
            // throw.
            DPOINT3[] pnts = new DPOINT3[nNumOfVtx];
            for (int i = 0; i < nNumOfVtx; i++)
            {
                pnts[i] = pVtx[i];
            }
            // This uses the same key that GetLinePos reads.
            VenusEngine.VenusStore.Keep("line/" + nLineId, pnts);
            return 0;
        }
    }
}
