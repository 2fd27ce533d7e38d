/*
 * Exposes note, property and annotation reads and edits that take managed wrappers instead of
 * native pointers. Each null wrapper becomes a null native pointer, so callers can leave out any
 * part they don't want read or written. The pointer overload's result is returned unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_ReadData : IDisposable
	{
		private VVL_ReadData()
		{
			Init_a();
		}

		private void ReleaseManaged()
		{
		}

		private void Init()
		{
			Init_a();
		}

		private void Terminate()
		{
		}

		/// <summary>
		/// vType and pQuat are passed through unchecked, and vType is reinterpreted as an int
		/// pointer.
		/// </summary>
		public unsafe static int ModNote(int nGrpId, VVL_DATA_OBJECT_TYPE* vType, VVL_AnsiString vName, VVL_DPOINT3 vPosR, VVL_DVECT3 vScale, double* pQuat, VVL_DBOX3 vBox)
		{
			AnsiString* name = null;
			DPOINT3* posR = null;
			DVECT3* scale = null;
			DBOX3* box = null;
			if (vName != null)
			{
				name = vName.pString;
			}
			if (vPosR != null)
			{
				posR = vPosR.pPnt;
			}
			if (vScale != null)
			{
				scale = vScale.pDir;
			}
			if (vBox != null)
			{
				box = vBox.pBox;
			}
			return ModNote(nGrpId, (int*)vType, name, posR, scale, pQuat, box);
		}

		/// <summary>
		/// Unwraps its arguments exactly as ModNote does.
		/// </summary>
		public unsafe static int GetNote(int nGrpId, VVL_DATA_OBJECT_TYPE* vType, VVL_AnsiString vName, VVL_DPOINT3 vPosR, VVL_DVECT3 vScale, double* pQuat, VVL_DBOX3 vBox)
		{
			AnsiString* name = null;
			DPOINT3* posR = null;
			DVECT3* scale = null;
			DBOX3* box = null;
			if (vName != null)
			{
				name = vName.pString;
			}
			if (vPosR != null)
			{
				posR = vPosR.pPnt;
			}
			if (vScale != null)
			{
				scale = vScale.pDir;
			}
			if (vBox != null)
			{
				box = vBox.pBox;
			}
			return GetNote(nGrpId, (int*)vType, name, posR, scale, pQuat, box);
		}

		/// <summary>
		/// A null property is not rejected here but forwarded as a null pointer, and the same holds
		/// for the annotation below.
		/// </summary>
		public unsafe static int GetPropertyNote(int nEntyId, VVL_AnsiString vProperty)
		{
			AnsiString* property = null;
			if (vProperty != null)
			{
				property = vProperty.pString;
			}
			return GetPropertyNote(nEntyId, property);
		}

		public unsafe static int GetAnnotationNote(int nEntyId, VVL_AnsiString vAnnotation)
		{
			AnsiString* annotation = null;
			if (vAnnotation != null)
			{
				annotation = vAnnotation.pString;
			}
			return GetAnnotationNote(nEntyId, annotation);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseManaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
