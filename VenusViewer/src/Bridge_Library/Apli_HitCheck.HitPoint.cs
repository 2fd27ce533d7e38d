/*
 * Finds the hit point between two members by taking the axis-aligned box of a chosen mesh of each
 * member, or the whole member box when that mesh has none, and reporting where the boxes meet. The
 * result flows back through pHit and an optional point array.
 */
using System;
using VenusEngine;

namespace Bridge_Library
{
    partial class Apli_HitCheck
    {
        /// <summary>
        /// 干渉点：自部材のメッシュ nSelfId と相手部材のメッシュ nTargetId（無ければ部材全体）の範囲が重なる部分の中心。
        /// 離れている軸は向かい合う面の中間。重ならないとき、近傍（bNearCheck）でなければ *pHit = 0
        /// </summary>
        public static unsafe int GetHitPnt(int nEntyId1, int nEntyId2, int nSelfId, int nTargetId, int nSelfType, int nTargetType, int nCheckMode, int bNearCheck, int* pHit, Point3Array* pOutPnts)
        {
            // Returns -1 for an unknown member or a null pHit; every other outcome returns 0 and
            // is reported through *pHit.
            VnsMember m1 = Vns.Member(nEntyId1), m2 = Vns.Member(nEntyId2);
            if (m1 == null || m2 == null || pHit == null) return -1;
            double[] a, b;
            if (!m1.MeshBoxes.TryGetValue(nSelfId, out a)) a = m1.Box;
            if (!m2.MeshBoxes.TryGetValue(nTargetId, out b)) b = m2.Box;
            *pHit = 0;
            if (a == null || b == null) return 0;
            double* p = stackalloc double[3];
            bool bApart = false;
            for (int i = 0; i < 3; i++)
            {
                // Boxes hold min x,y,z then max x,y,z. For example, if a spans 0..2 and b spans
                // 5..6 on x, then lo=5 and hi=2, so the axis is apart and x=3.5.
                double lo = Math.Max(a[i], b[i]), hi = Math.Min(a[i + 3], b[i + 3]);
                bApart |= lo > hi;
                p[i] = (lo + hi) / 2;
            }
            if (bApart && bNearCheck == 0) return 0;
            DPOINT3 tPnt = new DPOINT3 { x = p[0], y = p[1], z = p[2] };
            // The point is appended only when an array is given; *pHit is set to 1 either way.
            if (pOutPnts != null) Module1.Point3ArrayAdd(pOutPnts, &tPnt);
            *pHit = 1;
            return 0;
        }

        private void InitDefault()
        {
        }
    }
}
