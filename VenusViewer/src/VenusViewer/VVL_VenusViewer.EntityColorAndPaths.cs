/*
 * Color, entity, environment-file and folder calls spread over several partial classes. Each
 * method with a result returns a constant and has no other effect: setters and modifiers return 0,
 * and getters return -1 with their outputs unwritten. The void and Init_a members do nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Color
    {
        /// <summary>
        /// Returns -1 and leaves pColorRGB as given, so callers get no per-vertex colors.
        /// </summary>
        public static unsafe int GetVertexColor(int nType, int nColor1, int nColor2, int nCntVtx, DPOINT3* pVtx, IntArray* pColorRGB)
        {
            return -1;
        }

        private void Init_a()
        {
        }

        /// <summary>
        /// Reports 0 without storing the colors; no entity lookup is made, so an unknown id also
        /// gives 0.
        /// </summary>
        public static unsafe int SetVertexColor(int nEntyId, IntArray* pColorRGB)
        {
            return 0;
        }
    }
    partial class VVL_Entity
    {
        public static unsafe int SetColMatTex(int nEntyId, int* pEntityCol, int* pEntityMat, int* pEntityTex)
        {
            return 0;
        }

        public static unsafe int GetElmType(int nEntyId, AnsiString* pName)
        {
            return -1;
        }

        public static unsafe int GetEntyTypeName(sbyte nEntyType, AnsiString* pName)
        {
            return -1;
        }

        public static unsafe int GetEntyUserName(int nEntyId, AnsiString* pName)
        {
            return -1;
        }

        public static unsafe int GetInfo(int nEntyId, AnsiString* pInfo)
        {
            return -1;
        }

        /// <summary>
        /// None of the seven outputs is written, so callers must not read them after this -1.
        /// </summary>
        public static unsafe int GetTexture(int nEntyId, float* pScaleW, float* pScaleH, float* pOffsetW, float* pOffsetH, float* pAngle, int* pRepeatFlg, int* pBlendMode)
        {
            return -1;
        }

        private void Init_a()
        {
        }

        public static unsafe int ModDimPlane(int nEntyId, sbyte nPlane)
        {
            return 0;
        }

        public static unsafe int SetGroupBox(int nEntyId, int a1, DBOX3 tBox)
        {
            return 0;
        }

        /// <summary>
        /// Mirrors GetTexture's parameters but reads none of them, returning 0 for any entity id.
        /// </summary>
        public static unsafe int SetTexture(int nEntyId, float* pScaleW, float* pScaleH, float* pOffsetW, float* pOffsetH, float* pAngle, int* pRepeatFlg, int* pBlendMode)
        {
            return 0;
        }
    }
    partial class VVL_EnvFile
    {
        public static unsafe void SystemEnvLoad()
        {
        }

        private void Init_a()
        {
        }
    }
    partial class VVL_File
    {
        private void Init_a()
        {
        }
    }
    partial class VVL_FileRead
    {
        private void Init_a()
        {
        }
    }
    partial class VVL_Folder
    {
        /// <summary>
        /// Every path getter in VVL_Folder here returns -1 without writing pPath; callers that need
        /// a folder must handle that code.
        /// </summary>
        public static unsafe int GetProgramFilesPath(AnsiString* pPath)
        {
            return -1;
        }

        public static unsafe int GetSystemEnvPath(int ePathType, AnsiString* pPath)
        {
            return -1;
        }

        public static unsafe int GetTemporaryPath(AnsiString* pPath)
        {
            return -1;
        }

        public static unsafe int GetUserPath(AnsiString* pPath)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
