/*
 * Per-viewport view settings for a rendering. Angle and projection getters and setters forward to
 * Module1's VI_ calls and return their status; the other setters return 0 and the other getters -1
 * without writing outputs. GetViewVolumeVtx builds the eight corners of the loaded model's
 * bounding box, and GetUpDir computes an up vector perpendicular to the line of sight.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Viewing
    {
        public static unsafe int CorrectViewDepth(int nRendId, int nVport, DBOX3 minMax)
        {
            return 0;
        }

        public static unsafe int GetOrthoViewSize(int nRendId, int nVport, double* pWid, double* pHgt)
        {
            return -1;
        }

        public static unsafe int GetPixelSize(int nRendId, int nVport, double* pSize)
        {
            return -1;
        }

        public static unsafe int GetViewAngle(int nRendId, int nVport, double* pAngle)
        {
            return Module1.VI_GetViewAngle(nRendId, nVport, pAngle);
        }

        public static unsafe int GetViewBox(int nRendId, int nVport, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetViewDepth(int nRendId, int nVport, double* pNear, double* pDepth)
        {
            return -1;
        }

        public static unsafe int GetViewProject(int nRendId, int nVport, int* pMode)
        {
            return Module1.VI_GetViewProject(nRendId, nVport, pMode);
        }

        /// <summary>
        /// 視体積の頂点（8点、0 が最小・7 が最大の角）：スタンドインは投影を持たないので、全体に合わせた
        /// ビューが見せる範囲として、読み込んだデータの範囲を返す（データが無ければ -1）
        /// </summary>
        public static unsafe int GetViewVolumeVtx(int nRendId, int nVport, DPOINT3* pPnts)
        {
            VenusEngine.VnsModel model = VenusEngine.Vns.Model;
            // Box is read as min x,y,z at indices 0 to 2 and max x,y,z at 3 to 5, as the corner
            // indexing below uses it.
            if (model == null || model.Box == null || pPnts == null) return -1;
            double[] b = model.Box;
            for (int i = 0; i < 8; i++)
                pPnts[i] = new DPOINT3 { x = b[(i & 1) == 0 ? 0 : 3], y = b[(i & 2) == 0 ? 1 : 4], z = b[(i & 4) == 0 ? 2 : 5] };
            return 0;
        }

        public static unsafe int GetWHRatio(int nRendId, int nVport, double* pWHRatio)
        {
            return -1;
        }

        public static unsafe int ModBackColor(int nRendId, int nVport, int nBackColor)
        {
            return 0;
        }

        public static unsafe int ModOrthoViewSize(int nRendId, int nVport, double dSize)
        {
            return 0;
        }

        public static unsafe int ModViewAngle(int nRendId, int nVport, double dAngle)
        {
            return Module1.VI_SetViewAngle(nRendId, nVport, dAngle);
        }

        public static unsafe int ModViewAxis(int nRendId, int nVport, int nShow)
        {
            return 0;
        }

        public static unsafe int ModViewBorder(int nRendId, int nVport, int nShow)
        {
            return 0;
        }

        public static unsafe int ModViewProject(int nRendId, int nVport, int nMode)
        {
            return Module1.VI_SetViewProject(nRendId, nVport, nMode);
        }

        public static unsafe int SetOrthoViewSize(int nRendId, int nVport, double dWid, double dHgt)
        {
            return 0;
        }

        public static unsafe int SetViewDepth(int nRendId, int nVport, double* pNear, double* pDepth)
        {
            return 0;
        }

        public static unsafe int SetWHRatio(int nRendId, int nVport, double dWHRatio)
        {
            return 0;
        }

        public static unsafe int AreaZoom(int nRendId, int nVport, int nStartX, int nStartY, int nEndX, int nEndY, DPOINT3* pCenter)
        {
            return 0;
        }

        /// <summary> 視線に直交し鉛直（Z）に最も近い上方向（真上・真下を見るときは Y）。視点と注視点が同じなら -1 </summary>
        public static unsafe int GetUpDir(DPOINT3 tV, DPOINT3 tRef, DVECT3* pUp)
        {
            // Sight direction from eye to reference; a length under 1e-12 means the two points
            // coincide.
            double u = tRef.x - tV.x, v = tRef.y - tV.y, n = tRef.z - tV.z, l = Math.Sqrt(u * u + v * v + n * n);
            if (l < 1e-12) return -1;
            u /= l; v /= l; n /= l;
            double wu = 0, wv = 0, wn = 1;
            // When looking almost straight up or down, Z is nearly parallel to the sight line and
            // leaves no usable perpendicular part, so Y is used instead.
            if (Math.Abs(n) > 1 - 1e-9) { wv = 1; wn = 0; }
            double d = wu * u + wv * v + wn * n;
            // Removes the part along the sight line, leaving the perpendicular remainder. For eye
            // (0,0,0) and reference (1,0,1): direction (0.707,0,0.707), d = 0.707, remainder
            // (-0.5,0,0.5), normalized up (-0.707,0,0.707).
            wu -= d * u; wv -= d * v; wn -= d * n;
            l = Math.Sqrt(wu * wu + wv * wv + wn * wn);
            *pUp = new DVECT3 { u = wu / l, v = wv / l, n = wn / l };
            return 0;
        }

        private void Init_a()
        {
        }
    }
}
