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

        public static unsafe void SetValue(double nBph)
        {
            // 透過率（GetSaveVal で読み返す）
            Module1.bph = nBph;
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

        public static unsafe int Set(int nRendId, int nVport, int nClipNo, DVECT3 dir, DPOINT3 pos)
        {
            return 0;
        }

        public static unsafe int CalcPlane(DVECT3 tDir, DPOINT3 tPos, double* pPlane)
        {
            return -1;
        }

        public static unsafe int GetClipPolygonNote(int nEntyId, AnsiString* pName, int* pOriginId, int* pParam1)
        {
            return -1;
        }

        public static unsafe int GetPolygonByClipPlane(int nRendId, int nVport, int nTargetSpaceId, int nTempSpaceId, int bLine, hg* pPolygonIds)
        {
            return -1;
        }

        public static unsafe int ModClipPolygonNote(int nEntyId, AnsiString* localPtr0, int* pOriginId, int* pParam1)
        {
            return 0;
        }
    }
}
