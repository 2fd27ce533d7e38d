/*
 * Clipping planes and the clear-material rate. Set turns a normal and a point into a unit plane
 * equation with CalcPlane and keeps the four coefficients in VenusStore under a key per rendering,
 * viewport and plane number. The other clipping getters return -1 and the modifiers 0.
 */
using System;

namespace VenusViewer
{
    partial class VVL_AnimationMaterial
    {
        private void Init_a()
        {
        }
    }
    partial class VVL_Application
    {
        private void Init_a()
        {
        }
    }
    partial class VVL_ClearMaterial
    {
        private void Init_a()
        {
        }

        public static unsafe void SetValue(double dRate)
        {
            // 透過率（GetSaveVal で読み返す）
            Module1.g_dClearMaterialRate = dRate;
        }
    }
    partial class VVL_Clipping
    {
        private void Init_a()
        {
        }

        public static unsafe int Get(int nRendId, int nVport, int nClipNo, VVL_DOUBLEs vPlane)
        {
            return -1;
        }

        /// <summary> クリッピング面を設定（VI_GetClipping で読み返す。面は法線の向きの側を残す） </summary>
        public static unsafe int Set(int nRendId, int nVport, int nClipNo, DVECT3 dir, DPOINT3 pos)
        {
            double* pPlane = stackalloc double[4];
            // A zero-length normal fails CalcPlane and returns -1 before anything is stored; a
            // repeated Set with the same numbers replaces the earlier plane.
            if (CalcPlane(dir, pos, pPlane) != 0) return -1;
            VenusEngine.VenusStore.Keep("clip-plane/" + nRendId + "/" + nVport + "/" + nClipNo, new[] { pPlane[0], pPlane[1], pPlane[2], pPlane[3] });
            return 0;
        }

        /// <summary> 法線と点から面の方程式 a*x + b*y + c*z + d = 0（法線は単位化。長さ 0 なら -1） </summary>
        public static unsafe int CalcPlane(DVECT3 tDir, DPOINT3 tPos, double* pPlane)
        {
            double l = Math.Sqrt(tDir.u * tDir.u + tDir.v * tDir.v + tDir.n * tDir.n);
            if (l < 1e-12) return -1;
            pPlane[0] = tDir.u / l;
            pPlane[1] = tDir.v / l;
            pPlane[2] = tDir.n / l;
            // d places the plane through tPos: normal (0,0,2) and point (1,1,3) give (0,0,1,-3),
            // the plane z = 3.
            pPlane[3] = -(pPlane[0] * tPos.x + pPlane[1] * tPos.y + pPlane[2] * tPos.z);
            return 0;
        }

        public static unsafe int GetClipPolygonNote(int nEntyId, AnsiString* pName, int* pOriginId, int* pParam1)
        {
            return -1;
        }

        /// <summary>
        /// Returns -1 and leaves pPolygonIds unchanged.
        /// </summary>
        public static unsafe int GetPolygonByClipPlane(int nRendId, int nVport, int nTargetSpaceId, int nTempSpaceId, int bLine, IntArray* pPolygonIds)
        {
            return -1;
        }

        public static unsafe int ModClipPolygonNote(int nEntyId, AnsiString* pName, int* pOriginId, int* pParam1)
        {
            return 0;
        }
    }
}
