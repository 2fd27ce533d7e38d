/*
 * Manages layer categories, layer structs and global display switches by forwarding to Module1's
 * VI_ layer functions. Overloads that take VVL_ wrapper objects return -1 on null and otherwise
 * pass the wrapped native pointer. The All* switches ignore the native result and always return 0.
 * Instances hold nothing native.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Layer : IDisposable
	{
		private VVL_Layer()
		{
			this.Init_a();
		}
		private void Destroy()
		{
		}
		private void Init()
		{
			this.Init_a();
		}
		private void Term_a()
		{
		}
		public unsafe static int AddCateg(int nCategNo, sbyte* pName)
		{
			// A native result of -1 stays -1, and any other value becomes ~(-1), which is 0.
			int result = -1;
			if (Module1.VI_AddLayCateg(nCategNo, pName) != -1)
			{
				result = ~result;
			}
			return result;
		}
		public unsafe static int AddCateg(int nCategNo, VVL_AnsiString vName)
		{
			if (vName == null)
			{
				return -1;
			}
			AnsiString* pString = vName.pString;
			sbyte* pName;
			// When the uint at byte offset 20 is 16 or more, the first field points to the
			// characters. Otherwise the characters lie in the struct itself.
			if (16u <= *(uint*)((byte*)pString + 20))
			{
				pName = *(sbyte**)pString;
			}
			else
			{
				pName = (sbyte*)pString;
			}
			int result = -1;
			if (Module1.VI_AddLayCateg(nCategNo, pName) != -1)
			{
				result = ~result;
			}
			return result;
		}
		public unsafe static int InitStruct(VI_LAYER* pLayer)
		{
			return Module1.VI_Init_LAYER(pLayer);
		}
		public unsafe static int InitStruct(VVL_VI_LAYER vLayer)
		{
			if (vLayer == null)
			{
				return -1;
			}
			return Module1.VI_Init_LAYER(vLayer.pLayer);
		}
		public unsafe static int InitStruct_COND(VG_LAYER_COND* pCond)
		{
			return Module1.VI_Init_LAYER_COND(pCond);
		}
		public unsafe static int InitStruct_COND(VVL_VI_LAYER_COND vCond)
		{
			if (vCond == null)
			{
				return -1;
			}
			return Module1.VI_Init_LAYER_COND(vCond.pCond);
		}
		public unsafe static int SetLayer(int nEntyId, VVL_IS vSubDir, VVL_VI_LAYER vLayer)
		{
			if (vLayer == null)
			{
				return -1;
			}
			// Dereferences the wrapper, so the raw overload receives a copy of the VI_LAYER
			// struct, with the VVL_IS value cast to int.
			return VVL_Layer.SetLayer(nEntyId, (int)vSubDir, *vLayer.pLayer);
		}
		public unsafe static int GetLayer(int nEntyId, VI_LAYER* pLayer)
		{
			return Module1.VI_InqLayer(nEntyId, pLayer);
		}
		public unsafe static int GetLayer(int nEntyId, VVL_VI_LAYER vLayer)
		{
			if (vLayer == null)
			{
				return -1;
			}
			VI_LAYER* pLayer = vLayer.pLayer;
			// Fills the wrapped struct in place through its native pointer.
			return Module1.VI_InqLayer(nEntyId, pLayer);
		}
		public static int SetPickOFF(int nCategNo, int nEntryNo)
		{
			return Module1.VI_SetPickOFF(nCategNo, nEntryNo);
		}
		public static int SetPickON(int nCategNo, int nEntryNo)
		{
			return Module1.VI_SetPickON(nCategNo, nEntryNo);
		}
		public static int AllShow()
		{
			Module1.VI_ShowAll();
			return 0;
		}
		public static int AllNoShow()
		{
			Module1.VI_NoshowAll();
			return 0;
		}
		public static int AllClip()
		{
			Module1.VI_ClipAll();
			return 0;
		}
		public static int AllNoClip()
		{
			Module1.VI_NoclipAll();
			return 0;
		}
		public static int AllSmooth()
		{
			Module1.VI_SmoothAll();
			return 0;
		}
		public static int AllNoSmooth()
		{
			Module1.VI_NosmoothAll();
			return 0;
		}
		/// <summary>
		/// Stores the angle, then refreshes every displayed entity so that the new smoothing shows.
		/// </summary>
		public static int SetSmoothAngle(float fAngle)
		{
			Module1.VI_SetSmoothInfo(fAngle);
			VVL_Entity.UpdateAllDispEnty();
			return 0;
		}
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
