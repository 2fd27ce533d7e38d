/*
 * Wraps native image routines in Module1 as static calls: compositing, resizing, saving files,
 * per-pixel effects and tile combining, plus a fit-size calculation done in managed code. Most
 * methods pass their arguments straight through and return the native status. Overloads that take
 * VVL_LONGs or VVL_AnsiString return -1 on null, and otherwise unwrap the native pointer and call
 * the raw overload. The only state an instance touches is the process-wide Module1.g_pImageBuffer,
 * which Init, Term_a, Destroy and GetImageEnd each free and set to null. Disposing any instance
 * therefore releases that buffer for every caller.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Image : IDisposable
	{
		/// <summary>
		/// Construction only runs Init_a; the native buffer in Module1.g_pImageBuffer is allocated and
		/// released elsewhere.
		/// </summary>
		private VVL_Image()
		{
			this.Init_a();
		}
		/// <summary>
		/// Runs from Dispose(true). The buffer is shared through Module1, so this frees it for
		/// everyone, not just this instance.
		/// </summary>
		private unsafe void Destroy()
		{
			if (Module1.g_pImageBuffer != null)
			{
				Module1.VB_FreePrivMem((void*)Module1.g_pImageBuffer);
				Module1.g_pImageBuffer = null;
			}
		}
		/// <summary>
		/// Frees any buffer left over before Init_a runs, so calling this again does not leak the
		/// earlier allocation.
		/// </summary>
		private unsafe void Init()
		{
			if (Module1.g_pImageBuffer != null)
			{
				Module1.VB_FreePrivMem((void*)Module1.g_pImageBuffer);
				Module1.g_pImageBuffer = null;
			}
			this.Init_a();
		}
		private unsafe void Term_a()
		{
			if (Module1.g_pImageBuffer != null)
			{
				Module1.VB_FreePrivMem((void*)Module1.g_pImageBuffer);
				Module1.g_pImageBuffer = null;
			}
		}
		/// <summary>
		/// Returns -1 for a null list. Otherwise it passes the list's native pointer to the raw
		/// overload.
		/// </summary>
		public static unsafe int CreateEdge(int nRendId, int nTempDataSpaceId, int nEdgeColor, VVL_LONGs vEdgeIds)
		{
			if (vEdgeIds == null)
			{
				return -1;
			}
			return VVL_Image.CreateEdge(nRendId, nTempDataSpaceId, nEdgeColor, vEdgeIds.pList);
		}
		public static unsafe int DeleteEdge(VVL_LONGs vEdgeIds)
		{
			if (vEdgeIds == null)
			{
				return -1;
			}
			return VVL_Image.DeleteEdge(vEdgeIds.pList);
		}
		/// <summary>
		/// Releases the shared image buffer held in Module1.g_pImageBuffer. Always returns 0, even when
		/// nothing was held.
		/// </summary>
		public static unsafe int GetImageEnd()
		{
			if (Module1.g_pImageBuffer != null)
			{
				Module1.VB_FreePrivMem((void*)Module1.g_pImageBuffer);
				Module1.g_pImageBuffer = null;
			}
			return 0;
		}
		public unsafe static int WriteImageOnImage(int nWidBase, int nHgtBase, sbyte* pImageBase, int nOffsetW, int nOffsetH, int nWidSet, int nHgtSet, sbyte* pImageSet)
		{
			// The native call gets 0 for its first and last arguments, and this wrapper does not
			// expose either one.
			return Module1.VB_WriteImageOnImage(0, nWidBase, nHgtBase, pImageBase, nOffsetW, nOffsetH, nWidSet, nHgtSet, pImageSet, 0);
		}
		public static unsafe int Resize(int nWid, int nHgt, sbyte* pImage, int nWidNew, int nHgtNew, sbyte* pImageNew)
		{
			return Module1.VB_ImageResize(nWid, nHgt, pImage, nWidNew, nHgtNew, pImageNew);
		}
		public static unsafe int SaveImageData(int nWid, int nHgt, sbyte* pImage, VVL_AnsiString vPath)
		{
			if (vPath == null)
			{
				return -1;
			}
			AnsiString* pString = vPath.pString;
			sbyte* pPath;
			// When the uint at byte offset 20 of the native string is 16 or more, the first field
			// holds a pointer to the characters. Below 16, the characters start at the struct
			// itself.
			if (16u <= *(uint*)((byte*)pString + 20))
			{
				pPath = *(sbyte**)pString;
			}
			else
			{
				pPath = (sbyte*)pString;
			}
			return VVL_Image.SaveImageData(nWid, nHgt, pImage, pPath);
		}
		public static unsafe int SaveAlphaImageData(int nWid, int nHgt, sbyte* pImage, sbyte* pImageAlpha, VVL_AnsiString vPath)
		{
			if (vPath == null)
			{
				return -1;
			}
			AnsiString* pString = vPath.pString;
			sbyte* pPath;
			// Unwraps the path the same way as SaveImageData.
			if (16u <= *(uint*)((byte*)pString + 20))
			{
				pPath = *(sbyte**)pString;
			}
			else
			{
				pPath = (sbyte*)pString;
			}
			return VVL_Image.SaveAlphaImageData(nWid, nHgt, pImage, pImageAlpha, pPath);
		}
		public static unsafe int Tool_SaveJpeg(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile)
		{
			return Module1.VB_WriteJpg(nWid, nHgt, pImage, pSaveFile);
		}
		public static unsafe int Tool_SavePng(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile)
		{
			return Module1.VB_WritePng(nWid, nHgt, pImage, pSaveFile);
		}
		public static unsafe int Tool_SaveBitmap(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile)
		{
			return Module1.VB_WriteBmp(nWid, nHgt, pImage, pSaveFile);
		}
		public static unsafe int Tool_SaveBitmap2(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile)
		{
			// Writes the bitmap through the D3D buffer routine instead of VB_WriteBmp.
			return Module1.VG_D3D_Buffer_ImageDataToBmp(nWid, nHgt, pImage, pSaveFile);
		}
		public static unsafe int Proc_Burning(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nLevel)
		{
			return Module1.VB_ImageProc_Burning(nWid, nHgt, nPixelLen, nPitch, pImage, nLevel);
		}
		public static unsafe int Proc_Edge(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nGain, int nEdge_Only)
		{
			return Module1.VB_ImageProc_Edge(nWid, nHgt, nPixelLen, nPitch, pImage, nGain, nEdge_Only);
		}
		public static unsafe int Proc_EdgeGaussian(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nBuf1, int nBuf2, int nEdge_Only)
		{
			return Module1.VB_ImageProc_EdgeGaussian(nWid, nHgt, nPixelLen, nPitch, pImage, nBuf1, nBuf2, nEdge_Only);
		}
		public static unsafe int Proc_Grayscale(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage)
		{
			return Module1.VB_ImageProc_Grayscale(nWid, nHgt, nPixelLen, nPitch, pImage);
		}
		public static unsafe int Proc_Sepia(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage)
		{
			return Module1.VB_ImageProc_Sepia(nWid, nHgt, nPixelLen, nPitch, pImage);
		}
		public static unsafe int Proc_FadeInOut(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, sbyte* pDefImage, int nFade, int nSpeed, int nPos)
		{
			return Module1.VB_ImageProc_FadeInOut(nWid, nHgt, nPixelLen, nPitch, pImage, pDefImage, nFade, nSpeed, nPos);
		}
		public static unsafe int Proc_ShadeOff(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, sbyte* pDefImage, int nRefWid, int nRefHgt, int nRefPixelLen, int nRefPitch, sbyte* pRefImage, int nLevel, int nTexture, int nShadType)
		{
			return Module1.VB_ImageProc_ShadeOff(nWid, nHgt, nPixelLen, nPitch, pImage, pDefImage, nRefWid, nRefHgt, nRefPixelLen, nRefPitch, pRefImage, nLevel, nTexture, nShadType);
		}
		public static unsafe int Proc_GaussianBlur(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nBuf, double dSigma)
		{
			return Module1.VB_ImageProc_GaussianBlur(nWid, nHgt, nPixelLen, nPitch, pImage, nBuf, dSigma);
		}
		public static unsafe int Proc_Blend(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nRefWid, int nRefHgt, int nRefPixelLen, int nRefPitch, sbyte* pRefImage, int nPercent, int nType)
		{
			return Module1.VB_ImageProc_Blend(nWid, nHgt, nPixelLen, nPitch, pImage, nRefWid, nRefHgt, nRefPixelLen, nRefPitch, pRefImage, nPercent, nType);
		}
		public static unsafe int Proc_Reverse(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage)
		{
			return Module1.VB_ImageProc_Reverse(nWid, nHgt, nPixelLen, nPitch, pImage);
		}
		public static unsafe int Proc_Bright(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nGain)
		{
			return Module1.VB_ImageProc_Bright(nWid, nHgt, nPixelLen, nPitch, pImage, nGain);
		}
		public static unsafe int Proc_Highlight(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nGain)
		{
			return Module1.VB_ImageProc_Highlight(nWid, nHgt, nPixelLen, nPitch, pImage, nGain);
		}
		public static unsafe int Proc_Washout(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage)
		{
			return Module1.VB_ImageProc_Washout(nWid, nHgt, nPixelLen, nPitch, pImage);
		}
		public static unsafe int CombineBmp(sbyte* pTmpPath, int nWid, int nHgt, int nDivC, int nDivR, sbyte* pSavePath)
		{
			// The native call receives a fixed 0 as its second argument.
			return Module1.VB_CombineBmp(pTmpPath, 0, nWid, nHgt, nDivC, nDivR, pSavePath);
		}
		public static unsafe int CalcFitSize(int bSizeKeep, double dSrcWid, double dSrcHgt, double dDstWid, double dDstHgt, double* pFitWid, double* pFitHgt)
		{
			// Each ratio is width over height, so a larger ratio means a relatively wider shape.
			double dSrcRatio = dSrcWid / dSrcHgt;
			double dDstRatio = dDstWid / dDstHgt;
			double dMax;
			if (dSrcRatio > dDstRatio)
			{
				dMax = dSrcRatio;
			}
			else
			{
				dMax = dDstRatio;
			}
			double dMin;
			if (dSrcRatio < dDstRatio)
			{
				dMin = dSrcRatio;
			}
			else
			{
				dMin = dDstRatio;
			}
			double dFitWid;
			double dFitHgt;
			// Ratios within 1e-7 of each other count as equal, and the result is then simply the
			// destination size.
			if (dMax - dMin < 1e-07)
			{
				dFitWid = dDstWid;
				dFitHgt = dDstHgt;
			}
			else
			{
				double dMax2;
				if (dSrcRatio > dDstRatio)
				{
					dMax2 = dSrcRatio;
				}
				else
				{
					dMax2 = dDstRatio;
				}
				double dMin2;
				if (dSrcRatio < dDstRatio)
				{
					dMin2 = dSrcRatio;
				}
				else
				{
					dMin2 = dDstRatio;
				}
				// At this point the ratios differ, so the branch depends on whether the source is
				// wider than the destination.
				if (dMax2 - dMin2 < 1e-07 || !(dSrcRatio > dDstRatio))
				{
					// bSizeKeep 0 keeps the result inside the destination. Nonzero fills it
					// instead, and one side may overflow. Example: a 200x400 source into 300x300
					// gives 150x300 with 0, and 300x600 with 1.
					if (bSizeKeep == 0)
					{
						dFitHgt = dDstHgt;
						dFitWid = dSrcRatio * dDstHgt;
					}
					else
					{
						dFitHgt = dSrcHgt / dSrcWid * dDstWid;
						dFitWid = dDstWid;
					}
				}
				else if (bSizeKeep == 0)
				{
					dFitWid = dDstWid;
					dFitHgt = dSrcHgt / dSrcWid * dDstWid;
				}
				else
				{
					dFitHgt = dDstHgt;
					dFitWid = dSrcRatio * dDstHgt;
				}
			}
			// Null output pointers are skipped. The method returns 0 whatever the inputs.
			if (pFitWid != null)
			{
				*pFitWid = dFitWid;
			}
			if (pFitHgt != null)
			{
				*pFitHgt = dFitHgt;
			}
			return 0;
		}
		public static unsafe int CalcFitSize(double dSrcWid, double dSrcHgt, double dDstWid, double dDstHgt, double* pFitWid, double* pFitHgt)
		{
			// Passes bSizeKeep 0, so the result always fits inside the destination.
			return VVL_Image.CalcFitSize(0, dSrcWid, dSrcHgt, dDstWid, dDstHgt, pFitWid, pFitHgt);
		}
		public static unsafe int ExportFrendData(VVL_AnsiString vSavePath, VVL_AnsiString vSaveName)
		{
			if (vSavePath == null)
			{
				return -1;
			}
			if (vSaveName == null)
			{
				return -1;
			}
			// Unlike the save methods, this passes both AnsiString pointers on without unwrapping
			// them.
			return VVL_Image.ExportFrendData(vSavePath.pString, vSaveName.pString);
		}
		/// <summary>
		/// Only the disposing path frees the buffer. A finalizer path would leave it held.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
