/*
 * Wraps a native material layer: Get rejects any null wrapper with -1, then hands the wrappers'
 * raw pointers to the pointer-based Get overload. The SetHighlightMaterial overloads pass their
 * arguments to Module1.VB_SetHighlightMaterial, and the flag overload casts its flags to int
 * first. Disposal follows the standard Dispose(bool) pattern with empty cleanup hooks.
 */
using System;
using VenusViewer;


namespace VenusViewer
{
	public partial class VVL_Material : IDisposable
	{
		//
		// Constructor
		//
		private VVL_Material ()
		{
			// The constructor is private, so only this class creates instances; Init runs Init_a
			// during construction.
			Init ();
		}
		//
		// private
		//
		private void DisposeManaged ()
		{
		}

		private void Term_a ()
		{
		}

		private void Init ()
		{
			Init_a ();
		}
		//
		// public
		//

		//
		// 【備考】
		// nMaterial        …… MATERIAL列挙型値を指定。
		//                     ―> MATERIAL ( MATERIAL_OIL | MATERIAL_RUBBER | MATERIAL_GRAY )
		//
		// vName            …… [out]材質名
		// vAmbient         …… [out]*アンビエント成分カラー
		// vDiffuse         …… [out]*ディフューズ成分カラー
		// vSpecular        …… [out]*スペキュラ成分カラー
		// vEmission        …… [out]*エミッション成分カラー
		// pShine           …… [out]*輝き係数
		public static unsafe int Get (int nMaterial, VVL_AnsiString vName, VVL_RGBA vAmbient, VVL_RGBA vDiffuse, VVL_RGBA vSpecular, VVL_RGBA vEmission, double* pShine)
		{
			// Each wrapper's pointer is read when the call is forwarded, so any null wrapper
			// returns -1 before the native call is made.
			if (null == vName)
			{
				return -1;
			}

			if (null == vAmbient)
			{
				return -1;
			}

			if (null == vDiffuse)
			{
				return -1;
			}

			if (null == vSpecular)
			{
				return -1;
			}

			if (null == vEmission)
			{
				return -1;
			}

			// The pointer-taking overload's return value is passed back unchanged.
			return Get (nMaterial, vName.pString, vAmbient.pVal, vDiffuse.pVal, vSpecular.pVal, vEmission.pVal, pShine);
		}

		public static unsafe int SetHighlightMaterial (int nUseFlg, int nColToEmiFlg, VB_RGBA* pAmbient, VB_RGBA* pDiffuse, VB_RGBA* pSpecular, double* pShininess, VB_RGBA* pEmission)
		{
			return Module1.VB_SetHighlightMaterial (nUseFlg, nColToEmiFlg, pAmbient, pDiffuse, pSpecular, pShininess, pEmission);
		}



		public static unsafe int SetHighlightMaterial (VVL_FLAG vUseFlg, VVL_FLAG vColToEmiFlg, VVL_RGBA vAmbient, VVL_RGBA vDiffuse, VVL_RGBA vSpecular, double* pShininess, VVL_RGBA vEmission)
		{

			// Each wrapper is unwrapped to its pVal pointer, which matches the raw-pointer
			// overload's call.
			return Module1.VB_SetHighlightMaterial ((int)vUseFlg, (int)vColToEmiFlg, vAmbient.pVal, vDiffuse.pVal, vSpecular.pVal, pShininess, vEmission.pVal);

		}

		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				DisposeManaged ();
			}
		}

		public void Dispose ()
		{
			// Passing true makes DisposeManaged run.
			Dispose (true);
			System.GC.SuppressFinalize (this);
		}
	}
}
