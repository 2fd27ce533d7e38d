/*
 * Texture helpers that unwrap managed wrapper objects into raw pointers and pass them to
 * pointer-based overloads or to Module1's texture deletion routine. Null handling differs by
 * method: optional outputs become null pointers, while required lists make the call return -1.
 * Lifetime follows the usual shape: the constructor and Init run Init_a, and Dispose(true) calls
 * an empty Release.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
	public partial class VVL_Texture : IDisposable
	{
		private VVL_Texture()
		{
			Init_a();
		}

		private void Release()
		{
		}

		private void Init()
		{
			Init_a();
		}

		private void Term_a()
		{
		}

		public static unsafe int GetInfo(int nIndex, VVL_AnsiString vOutName, VVL_AnsiString vOutPath)
		{
			AnsiString* outName;
			AnsiString* outPath;
			// Null output wrappers are forwarded as null pointers instead of being rejected.
			if (vOutName != null)
			{
				outName = vOutName.pString;
			}
			else
			{
				outName = null;
			}
			if (vOutPath != null)
			{
				outPath = vOutPath.pString;
			}
			else
			{
				outPath = null;
			}
			return GetInfo(nIndex, outName, outPath);
		}

		public static unsafe int ClearTextureData()
		{
			// Clearing all textures and clearing one id use the same native call and differ only
			// in the first two arguments.
			return Module1.VG_DelTextureObj(-1, -1, null);
		}

		public static unsafe int ClearTextureData_ByTextureId(int nTextureId)
		{
			return Module1.VG_DelTextureObj(0, nTextureId, null);
		}

		public static unsafe int ClearTextureData_ByTextureIds(VVL_LONGs vTextureIds)
		{
			// A null id list returns -1 before the pointer overload is reached.
			if (vTextureIds == null)
			{
				return -1;
			}
			return ClearTextureData_ByTextureIds(vTextureIds.pList);
		}

		public static unsafe int GetTextureVertex(int nEntyId, int nCntV, VVL_DPOINT3s vV, int nCntIdx, VVL_ULONGs vVtxIdx, VVL_DVECT2s vTexVtx)
		{
			// All three wrappers are required, and any null among them returns -1.
			if (vV == null)
			{
				return -1;
			}
			if (vVtxIdx == null)
			{
				return -1;
			}
			if (vTexVtx == null)
			{
				return -1;
			}
			// The vertex and index arrays are read as a pointer stored 8 bytes into each list
			// object, while the texture-vertex list pointer is passed unchanged.
			uint* vtxIdx = *(uint**)((byte*)vVtxIdx.pList + 8);
			return GetTextureVertex(nEntyId, nCntV, *(DPOINT3**)((byte*)vV.pList + 8), nCntIdx, vtxIdx, vTexVtx.pList);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
