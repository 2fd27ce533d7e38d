/*
 * Answers queries about parts objects and other geometry by int id, returning 0 for success and -1
 * for failure. GetPartsObj_CurBBOX and GetPartsObj_Info look up the PartsObject through
 * Module1.VI_GetPartsObj, return -1 when none is found, and otherwise copy values into whichever
 * output pointers are non-null. Every other method here returns a fixed code without reading its
 * inputs or writing its outputs: -1 for the Get and Calc methods, 0 for the Create, Mod, Set and
 * Recreate methods, and nothing for Init_a.
 */
using System;

namespace VenusViewer
{
    partial class VVL_GeometryData
    {
        /// <summary>
        /// The box is copied only when pBox is non-null, but 0 is returned either way. Passing null
        /// therefore just tests whether nEntyId names a parts object.
        /// </summary>
        public static unsafe int GetPartsObj_CurBBOX(int nEntyId, DBOX3* pBox)
        {
            PartsObject clParts = Module1.VI_GetPartsObj(nEntyId);
            if (clParts == null) return -1;
            if (pBox != null) *pBox = Module1.VI_GetPartsObjBox(clParts);
            return 0;
        }

        /// <summary> 部品Objの基準点（相対・絶対とも同じ）、拡大率、回転角（回転軸は X・Y・Z） </summary>
        public static unsafe int GetPartsObj_Info(int nPartsObjectId, DPOINT3* pPosR, DPOINT3* pPosA, DVECT3* pScale, DVECT3* pRotAngle, DVECT3* pRotAxis1, DVECT3* pRotAxis2, DVECT3* pRotAxis3)
        {
            // Each output pointer is optional, and any subset may be null.
            PartsObject clParts = Module1.VI_GetPartsObj(nPartsObjectId);
            if (clParts == null) return -1;
            if (pPosR != null) *pPosR = clParts.Pos;
            if (pPosA != null) *pPosA = clParts.Pos;
            // Scale and Rot are copied as stored, with no conversion.
            if (pScale != null) *pScale = clParts.Scale;
            if (pRotAngle != null) *pRotAngle = clParts.Rot;
            // The three axis outputs do not depend on the object. They are fixed unit vectors
            // along u, v and n: for example, pRotAxis2 receives (0, 1, 0), because the initializer
            // sets only v and the other components stay 0.
            if (pRotAxis1 != null) *pRotAxis1 = new DVECT3 { u = 1 };
            if (pRotAxis2 != null) *pRotAxis2 = new DVECT3 { v = 1 };
            if (pRotAxis3 != null) *pRotAxis3 = new DVECT3 { n = 1 };
            return 0;
        }

        public static unsafe int ModLinePos_AbsY(int nLineId, float fHeight)
        {
            // Returns 0 whatever nLineId or fHeight is, and does not change the line stored under
            // "line/" plus nLineId.
            return 0;
        }

        public static unsafe int ModPartsObj_ReplacePath()
        {
            return 0;
        }

        public static unsafe int RecreatePartsObj(int nEntyId, int a1)
        {
            return 0;
        }

        public static unsafe int SetLineShowFlg(int nLineId, int nShowFlg)
        {
            return 0;
        }

        public static unsafe int CalcObjectAxis_All(DPOINT3* pBasePos, DVECT3* pBaseAxis, double dAngleGain, DPOINT3* pCurPos, DVECT3* pAxisU, DVECT3* pAxisV, DVECT3* pAxisN)
        {
            // Returns -1, the same code the lookups above use when an id is not found, and leaves
            // pCurPos and the three axis outputs unwritten.
            return -1;
        }

        public static unsafe int CalcObjectAxis(DVECT3 tAngleGain, DVECT3* pAxisU, DVECT3* pAxisV, DVECT3* pAxisN)
        {
            return -1;
        }

        public static unsafe int CreateText(int nSpaceId, sbyte* pText, int nWrd, DPOINT3 tWinPos, DPOINT3 tWrdPos, double dScale, double dAngle, DPOINT3 tOffset, int nSize, int* pTextId)
        {
            // Returns 0, but *pTextId is never written, so a caller must not read it after this
            // call.
            return 0;
        }

        public static unsafe int CreateWindowLine(int nSpaceId, int nWidth, int nNumOfVtx, sbyte* pName, DPOINT2* pV, int* pLineId)
        {
            // Returns 0 and leaves *pLineId unwritten. Unlike CreateLine_FromData, it creates no
            // entry under "line/".
            return 0;
        }

        public static unsafe int Get_SweepObject_Ex(int nEntyId, AnsiString* pName, AnsiString* pPath)
        {
            return -1;
        }

        /// <summary>
        /// All three overloads return -1 and leave *pBox as it was.
        /// </summary>
        public static unsafe int GetBoundingBox(IntArray* pEntyIds, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetBoundingBox(int nEntyId, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetBoundingBox(int nEntyId, int nChildren, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetBoxLine(DBOX3 tBox, Point3Array* pLine)
        {
            return -1;
        }

        public static unsafe int GetDispEnty_GeomData(int nEntyId, ViVtx3* pVtx)
        {
            return -1;
        }

        public static unsafe int GetPartsObj_AllAttr(int nPartsObjID, IntArray* pUnitIds, IntArray* pColors, IntArray* pMaterials, IntArray* pTextures)
        {
            return -1;
        }

        public static unsafe int GetPartsObj_BBOX_byID(int nPartsObjID, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetPartsObj_File(int nPartsObjID, AnsiString* pPath)
        {
            return -1;
        }

        public static unsafe int GetPartsObj_NameFromUnitId(int nPartsObjID, int nUnitId, AnsiString* pUnitName)
        {
            return -1;
        }

        public static unsafe int GetPoint(int nSpaceId, Point3Array* pPnts)
        {
            return -1;
        }

        public static unsafe int GetPolygonIndexFromLoopPnts(Point3Array* pPnts, IntArray* pIdxs)
        {
            return -1;
        }

        public static unsafe int GetSetObjectTrans(int bGet, int nEntyId, DPOINT3* pPosR, DVECT3* pScale, double* pRotAngle, DVECT3* pRotAxis1, DVECT3* pRotAxis2, DVECT3* pRotAxis3)
        {
            // Returns -1 whether bGet asks for a get or a set, and neither reads nor writes any of
            // the pointers.
            return -1;
        }

        internal static unsafe int GetSprite(int nSpriteId, AnsiString* pSpritenStr, int* pShow, int* pTexture, int* pColor, int* pAlpha, int* pWrd, double* pWidth, double* pHeight, DPOINT3* pWinPos, DPOINT3* pVrdPos)
        {
            return -1;
        }

        public static unsafe int GetTextInfo(int nTextId, int* pWrd, DPOINT3* pWinPos, DPOINT3* pVrdPos, int* pColor, AnsiString* pTxtDspStr)
        {
            return -1;
        }

        public static unsafe int GetUnit_CurBBOX(int nPartsObjID, int nUnitID, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetWindowLine_Pos(int nLineId, Point2Array* pPos)
        {
            return -1;
        }

        private void Init_a()
        {
        }

        public static unsafe int ModDispEnty_GeomData(int nEntyId, int nSubDir, sbyte* pCulling, sbyte* pTexCType, sbyte* pBillboard)
        {
            return 0;
        }

        public static unsafe int ModPartsObj_1Attr_Tex(int nPartsObjID, int nUnitID, int nTexture, int nBlendMode)
        {
            return 0;
        }

        public static unsafe int ModPartsObj_AllAttr_Tex(int nPartsObjID, int nTexture, int nBlendMode)
        {
            return 0;
        }

        public static unsafe int ModPointPos_Direct(int nSpaceId, int nNumOfPnt, DPOINT3* pPnts)
        {
            return 0;
        }

        public static unsafe int ModPointSize(int nPointId, int nSize)
        {
            return 0;
        }

        public static unsafe int ModTextPos(int nTextId, int nWrd, DPOINT3* pWinPos, DPOINT3* pVrdPos)
        {
            return 0;
        }

        public static unsafe int ModTextSize(int nTextId, int nSize)
        {
            return 0;
        }

        public static unsafe int ModWindowLine_Pos(int nLineId, int nNumOfVtx, DPOINT2* pPos)
        {
            // Returns 0 and stores nothing, so a later GetWindowLine_Pos still returns -1.
            return 0;
        }

        public static unsafe int SetTextShowFlg(int nTextId, int nShowFlg)
        {
            return 0;
        }
    }
}
