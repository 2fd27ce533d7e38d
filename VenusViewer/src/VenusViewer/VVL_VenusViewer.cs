/*
 * Static helpers for colors, entities, environment flags, data loading and folder paths, held in
 * partial classes with private constructors. Most methods unwrap an argument, either a wrapper
 * object's pString or pList or an enum pointer, and pass it to a raw-pointer overload or a Module1
 * routine. A few work out their result in managed code: color-ref splitting, HSB to RGB, and
 * reverse color. Wrappers mostly return 0 on success and -1 on a null argument. The VVL_FileRead
 * pre/post pairs switch Module1 modes on and off, so every PreProc call needs its matching
 * PostProc.
 */
using System;

namespace VenusViewer
{
	public partial class VVL_Color : IDisposable
	{
		private VVL_Color()
		{
			Init_a();
		}

		//実行コードなし
		private void DisposeManaged()
		{
		}
		private void Init()
		{
			Init_a();
		}
		//実行コードなし
		private void Term_a()
		{
		}
		/// <summary>
		/// Passes two zero leading arguments with the RGB values to Module1.VB_GetColorIndex, which
		/// writes the index through nColorIndex; the callee's own result is dropped, so the method
		/// always returns 0.
		/// </summary>
		public static unsafe int GetIndexfromRGB(uint nR, uint nG, uint nB, int* nColorIndex)
		{
			Module1.VB_GetColorIndex(0, 0, nR, nG, nB, nColorIndex);
			return 0;
		}
		/// <summary>
		/// Hue fH is in degrees and is split into 60-degree sectors; fB acts like HSL lightness.
		/// nMax and nMin are the brightest and darkest channel levels, and in each sector one
		/// channel ramps between them. For example, fH=90, fS=1, fB=0.5 gives nMax=255 and nMin=0,
		/// and the 60–120 sector gives red 255-255*30/60 = 127, so the result is (127,255,0).
		/// </summary>
		public static unsafe int GetRGBfromHSB(float fH, float fS, float fB, uint* pR, uint* pG, uint* pB)
		{
			int nMax;
			int nMin;
			// The two formulas agree at fB=0.5. Both add about 0.01 before the int cast truncates,
			// so a float result a hair under a whole number still reaches it.
			if (fB <= 0.5) {
				nMax = (int)((fS + 1.0) * fB * 255.0 + 0.00999999977648258);
				nMin = (int)((1.0 - fS) * fB * 255.0 + 0.00999999977648258);
			}
			else {
				nMax = (int)(((1.0 - fS) * fB + fS) * 255.0 + 0.00999999977648258);
				nMin = (int)(((fB - 1.0) * fS + fB) * 255.0 + 0.00999999977648258);
			}
			uint nBlue;
			uint nGreen;
			uint nRed;
			if (fH < 60) {
				nRed = (uint)nMax;
				nGreen = (uint)((float)(nMax - nMin) * (double)fH / 60.0 + (float)nMin + 0.00999999977648258);
				nBlue = (uint)nMin;
			}
			else if (fH < 120) {
				nRed = (uint)((float)nMax - (float)(nMax - nMin) * (fH - 60.0) / 60.0 + 0.00999999977648258);
				nGreen = (uint)nMax;
				nBlue = (uint)nMin;
			}
			else if (fH < 180) {
				nRed = (uint)nMin;
				nGreen = (uint)nMax;
				nBlue = (uint)((float)(nMax - nMin) * (fH - 120.0) / 60.0 + (float)nMin + 0.00999999977648258);
			}
			else if (fH < 240) {
				nRed = (uint)nMin;
				nGreen = (uint)((float)nMax - (float)(nMax - nMin) * (fH - 180.0) / 60.0 + 0.00999999977648258);
				nBlue = (uint)nMax;
			}
			else if (fH < 300) {
				nRed = (uint)((float)(nMax - nMin) * (fH - 240.0) / 60.0 + (float)nMin + 0.00999999977648258);
				nGreen = (uint)nMin;
				nBlue = (uint)nMax;
			}
			else {
				nRed = (uint)nMax;
				nGreen = (uint)nMin;
				nBlue = (uint)((float)nMax - (float)(nMax - nMin) * (fH - 300.0) / 60.0 + 0.00999999977648258);
			}
			*(int*)pR = (int)nRed;
			*(int*)pG = (int)nGreen;
			*(int*)pB = (int)nBlue;
			return 0;
		}
		public static unsafe int GetHSBfromRGB(uint nR, uint nG, uint nB, float* pH, float* pS, float* pB)
		{
			*pH = 0;
			*pS = 0;
			*pB = 0;
			return -1;
		}
		/// <summary>
		/// Reads a Windows-style COLORREF with red in the low byte. For example, 0x00FF8040 gives
		/// R=64, G=128, B=255. The top byte is ignored.
		/// </summary>
		public static unsafe int GetRGBfromColorRef(uint nColorRef, uint* nR, uint* nG, uint* nB)
		{
			*(int*)nB = (int)(nColorRef >> 16 & 255);
			*(int*)nG = (int)(nColorRef >> 8 & 255);
			*(int*)nR = (int)(nColorRef & 255);
			return 0;
		}
		/// <summary>
		/// Each channel becomes black or white by its own threshold: 128 or more gives 0, and less
		/// gives 255. For example, (200,50,128) gives (0,255,0). If any output pointer is null,
		/// nothing is written and the result is -1.
		/// </summary>
		public static unsafe int GetReverseColor(uint nR, uint nG, uint nB, uint* pR, uint* pG, uint* pB)
		{
			if (pR != null && pG != null && pB != null) {
				int nValR;
				if (nR >= 128) {
					nValR = 0;
				}
				else {
					nValR = 255;
				}
				*(int*)pR = nValR;
				int nValG;
				if (nG >= 128) {
					nValG = 0;
				}
				else {
					nValG = 255;
				}
				*(int*)pG = nValG;
				int nValB;
				if (nB >= 128) {
					nValB = 0;
				}
				else {
					nValB = 255;
				}
				*(int*)pB = nValB;
				return 0;
			}
			return -1;
		}
		public static unsafe int SetVertexColor(int nEntyId, VVL_LONGs vColorRGB)
		{
			if (vColorRGB == null) {
				return -1;
			}
			return SetVertexColor(nEntyId, vColorRGB.pList);
		}
		public static unsafe int GetVertexColor(int nType, int nColor1, int nColor2, Point3Array* pVtx, IntArray* pColorRGB)
		{
			if (pVtx == null) {
				return -1;
			}
			// Reads the second 32-bit word of the Point3Array as the point count and the third as
			// the address of its DPOINT3 data, then forwards both.
			return GetVertexColor(nType, nColor1, nColor2, (int)(*((uint*)pVtx + 1)), (DPOINT3*)(*((uint*)pVtx + 2)), pColorRGB);
		}
		public static unsafe int GetVertexColor(VVL_GRADATION_TYPE vType, int nColor1, int nColor2, VVL_DPOINT3s vVtx, VVL_LONGs vColorRGB)
		{
			if (vVtx == null) {
				return -1;
			}
			if (vColorRGB == null) {
				return -1;
			}
			IntArray* pColorRGB = vColorRGB.pList;
			Point3Array* pList = vVtx.pList;
			int result;
			if (pList == null) {
				result = -1;
			}
			else {
				// Same unpacking as the pointer overload; an empty wrapper, whose pList is null,
				// yields -1.
				result = GetVertexColor((int)vType, nColor1, nColor2, (int)(*((uint*)pList + 1)), (DPOINT3*)(*((uint*)pList + 2)), pColorRGB);
			}
			return result;
		}
		/// <summary>
		/// DisposeManaged is empty, so disposing releases nothing; the pattern only suppresses
		/// finalization.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				DisposeManaged();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class VVL_Entity : IDisposable
	{
		private VVL_Entity()
		{
			Init_a();
		}

		//実行コードなし
		private void DisposeManaged()
		{
		}
		private void Init()
		{
			Init_a();
		}
		//実行コードなし
		private void Term_a()
		{
		}
		/// <summary>
		/// The enum pointers are reinterpreted as int pointers, so these enums must be 4 bytes wide
		/// for the callee's writes to fit.
		/// </summary>
		public static unsafe int GetType(int nEntyId, VVL_ENTYTYPE* vType, VVL_ENTYTYPE_MJR* vMajor, VVL_ENTYTYPE_MNR* vMinor)
		{
			int* pType = (int*)vType;
			int* pMajor = (int*)vMajor;
			int* pMinor = (int*)vMinor;
			return GetType(nEntyId, pType, pMajor, pMinor);
		}
		/// <summary>
		/// vName must be non-null here because this overload has no null check.
		/// </summary>
		public static unsafe int GetEntyUserName(int nEntyId, VVL_AnsiString vName)
		{
			return GetEntyUserName(nEntyId, vName.pString);
		}
		public static unsafe int GetEntyTypeName(VVL_ENTYTYPE vEntyType, VVL_AnsiString vName)
		{
			return GetEntyTypeName((sbyte)vEntyType, vName.pString);
		}
		public static unsafe int GetEntyName(int nEntyId, VVL_AnsiString vName)
		{
			if (vName == null) {
				return -1;
			}
			return GetEntyName(nEntyId, vName.pString);
		}
		public static unsafe int GetGroupName(int nEntyId, VVL_AnsiString vName)
		{
			if (vName == null) {
				return -1;
			}
			return GetGroupName(nEntyId, vName.pString);
		}
		public static unsafe int IsGroupName(int nEntyId, VVL_AnsiString vName)
		{
			if (vName == null) {
				return -1;
			}
			return IsGroupName(nEntyId, vName.pString);
		}
		/// <summary>
		/// Forwards with a fixed 1 as the second argument.
		/// </summary>
		public static int SetGroupBox(int nEntyId, DBOX3 tBox)
		{
			return SetGroupBox(nEntyId, 1, tBox);
		}
		public static unsafe int GetElmType(int nEntyId, VVL_AnsiString vName)
		{
			return GetElmType(nEntyId, vName.pString);
		}
		public static unsafe int GetParent(int nEntyId, int* pParentId)
		{
			return Module1.VI_GetParent(nEntyId, pParentId);
		}
		public static unsafe int GetNextBrother(int nEntyId, int* pBrotherId)
		{
			return Module1.VI_GetNextBrother(nEntyId, pBrotherId);
		}
		/// <summary>
		/// Presets the output to -1 before the lookup, so the caller sees -1 if the lookup leaves
		/// it untouched.
		/// </summary>
		public static unsafe int GetFirstChild(int nEntyId, int* pFirstChildId)
		{
			if (pFirstChildId != null) {
				*pFirstChildId = -1;
			}
			return Module1.VI_GetFirstChild(nEntyId, pFirstChildId);
		}
		/// <summary>
		/// vChildEntyIds must be non-null because pList is read directly.
		/// </summary>
		public static unsafe int GetChildren(int nParentEntyId, VVL_LONGs vChildEntyIds)
		{
			return GetChildren(nParentEntyId, vChildEntyIds.pList);
		}
		public static unsafe int GetAnchorTableUnusedCnt(uint* pUnusedEntyCnt)
		{
			return Module1.VI_GetAnchorTableUnusedCnt(pUnusedEntyCnt);
		}
		public static unsafe int GetTexture(int nEntyId, float* pScaleW, float* pScaleH, float* pOffsetW, float* pOffsetH, float* pAngle, int* pRepeatFlg, VVL_TEXTUREBLEND* vBlendMode)
		{
			int* pBlendMode = (int*)vBlendMode;
			return GetTexture(nEntyId, pScaleW, pScaleH, pOffsetW, pOffsetH, pAngle, pRepeatFlg, pBlendMode);
		}
		public static unsafe int SetTexture(int nEntyId, float* pScaleW, float* pScaleH, float* pOffsetW, float* pOffsetH, float* pAngle, VVL_FLAG* vRepeatFlg, VVL_TEXTUREBLEND* vBlendMode)
		{
			int* pRepeatFlg = (int*)vRepeatFlg;
			int* pBlendMode = (int*)vBlendMode;
			return SetTexture(nEntyId, pScaleW, pScaleH, pOffsetW, pOffsetH, pAngle, pRepeatFlg, pBlendMode);
		}
		public static int ModDimPlane(int nEntyId, VVL_DIMENSION_PLANE vPlane)
		{
			return ModDimPlane(nEntyId, (sbyte)vPlane);
		}
		/// <summary>
		/// Clears Module1's display-update list and always reports 0.
		/// </summary>
		public static int UpdateAllDispEnty()
		{
			Module1.VG_ClrAllUpdDspLst();
			return 0;
		}
		public static unsafe int GetSpaceName(int nSpaceId, VVL_AnsiString vSpaceName)
		{
			if (vSpaceName == null) {
				return -1;
			}
			return GetSpaceName(nSpaceId, vSpaceName.pString);
		}
		public static unsafe int GetGrpByName(sbyte* pGrpName, int* pID)
		{
			return Module1.VI_GetGrpByName(pGrpName, pID);
		}
		public static unsafe int ModCombGroup(int nCombGroupId, void* pApplAttr)
		{
			int nResult = -1;
			// The -128 and 0 arguments are passed unchanged to VI_ModCombInfo. On success, ~(-1)
			// turns the result into 0; any other result from the callee leaves -1.
			if (Module1.VI_ModCombInfo(nCombGroupId, -128, 0, pApplAttr) == 0) {
				nResult = ~nResult;
			}
			return nResult;
		}
		/// <summary>
		/// Reports a fixed limit of 65535 without any lookup; a null pointer is skipped and the
		/// result is still 0.
		/// </summary>
		public static unsafe int GetApplNoteMaxSize(int* pApplSizeMax)
		{
			if (pApplSizeMax != null) {
				*pApplSizeMax = 65535;
			}
			return 0;
		}
		public static unsafe int GetInfo(int nEntyId, VVL_AnsiString vInfo)
		{
			if (vInfo == null) {
				return -1;
			}
			return GetInfo(nEntyId, vInfo.pString);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				DisposeManaged();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class VVL_EnvFile : IDisposable
	{
		private VVL_EnvFile()
		{
			Init_a();
		}

		//実行コードなし
		private void DisposeManaged()
		{
		}
		private void Init()
		{
			Init_a();
		}
		//実行コードなし
		private void Term_a()
		{
		}
		/// <summary>
		/// Sets the shared Module1.nUseEnvPath flag to 1; nothing here sets it back.
		/// </summary>
		public static int VenusEnv_UseEnvPath()
		{
			Module1.nUseEnvPath = 1;
			return 0;
		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				DisposeManaged();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class VVL_File : IDisposable
	{
		private VVL_File()
		{
			Init_a();
		}

		//実行コードなし
		private void DisposeManaged()
		{
		}
		private void Init()
		{
			Init_a();
		}
		//実行コードなし
		private void Term_a()
		{
		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				DisposeManaged();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class VVL_FileRead : IDisposable
	{
		private VVL_FileRead()
		{
			Init_a();
		}

		//実行コードなし
		private void DisposeManaged()
		{
		}
		private void Init()
		{
			Init_a();
		}
		//実行コードなし
		private void Term_a()
		{
		}
		/// <summary>
		/// The reset must succeed before edit mode 0 is entered; if VVL_Initialize.Reset(1) fails,
		/// the mode is left as it was and -1 is returned. Pair this call with NewData_PostProc,
		/// which restores mode 1.
		/// </summary>
		public static int NewData_PreProc()
		{
			if (VVL_Initialize.Reset(1) != 0) {
				return -1;
			}
			Module1.VI_SetEditDataMode(0);
			return 0;
		}
		public static int NewData_PostProc()
		{
			Module1.VI_SetEditDataMode(1);
			return 0;
		}
		/// <summary>
		/// Unlike NewData_PreProc, this keeps existing data and only switches edit mode to 0 until
		/// AddData_PostProc switches it back.
		/// </summary>
		public static int AddData_PreProc()
		{
			Module1.VI_SetEditDataMode(0);
			return 0;
		}
		public static int AddData_PostProc()
		{
			Module1.VI_SetEditDataMode(1);
			return 0;
		}
		/// <summary>
		/// Resets both search positions and turns on continue mode for each, so later searches
		/// resume from where they stopped instead of starting over.
		/// </summary>
		public static int AddData_FastSerch_PreProc()
		{
			Module1.VD_ResetSerchENo();
			Module1.VD_SetSerchENoContinueMode(1);
			Module1.VB_ResetSerchSectAddr();
			Module1.VB_SetSerchSectAddrContinueMode(1);
			return 0;
		}
		public static int AddData_FastSerch_PostProc()
		{
			// Resets the positions again and turns continue mode off, so searches after loading
			// start fresh.
			Module1.VD_ResetSerchENo();
			Module1.VD_SetSerchENoContinueMode(0);
			Module1.VB_ResetSerchSectAddr();
			Module1.VB_SetSerchSectAddrContinueMode(0);
			return 0;
		}
		/// <summary>
		/// These plan-data hooks do nothing and always return 0.
		/// </summary>
		public static int PlanData_PreProc()
		{
			return 0;
		}
		public static int PlanData_PostProc()
		{
			return 0;
		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				DisposeManaged();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class VVL_Folder : IDisposable
	{
		private VVL_Folder()
		{
			Init_a();
		}

		//実行コードなし
		private void DisposeManaged()
		{
		}
		private void Init()
		{
			Init_a();
		}
		//実行コードなし
		private void Term_a()
		{
		}
		public static unsafe int GetUserPath(VVL_AnsiString vPath)
		{
			if (vPath == null) {
				return -1;
			}
			return GetUserPath(vPath.pString);
		}
		public static unsafe int GetProgramFilesPath(VVL_AnsiString vPath)
		{
			if (vPath == null) {
				return -1;
			}
			return GetProgramFilesPath(vPath.pString);
		}
		public static unsafe int GetTemporaryPath(VVL_AnsiString vPath)
		{
			if (vPath == null) {
				return -1;
			}
			return GetTemporaryPath(vPath.pString);
		}
		/// <summary>
		/// The enum is passed as its int value to the raw overload.
		/// </summary>
		public static unsafe int GetSystemEnvPath(VVL_SYSTEMENVPATH ePathType, VVL_AnsiString vPath)
		{
			if (vPath == null) {
				return -1;
			}
			return GetSystemEnvPath((int)ePathType, vPath.pString);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				DisposeManaged();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
