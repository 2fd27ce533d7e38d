/*
 * Controls the current plan's edit state, info size and deletion through Module1 globals and
 * native VI_ plan calls. g_nPlanId selects the plan, and -1 means none is held. SetEditState and
 * Delete keep g_nPlanEditState in step with VI_PlanEdit or VI_PlanSaveLast, and GetEditState reads
 * that flag back.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_PlanData : IDisposable
	{
		private VVL_PlanData()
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
		/// This reports the native plan save state, not g_nPlanEditState: a result of 1 from VI_InqPlanSave
		/// means no pending edit.
		/// </summary>
		public unsafe static int GetEditState_Venus(int* pEdit)
		{
			// Any return value from VI_InqPlanSave other than 1 is reported as 1, and the method
			// itself always returns 0.
			int edit;
			if (Module1.VI_InqPlanSave() == 1)
			{
				edit = 0;
			}
			else
			{
				edit = 1;
			}
			*pEdit = edit;
			return 0;
		}

		public unsafe static int GetEditState(int* pEdit)
		{
			*pEdit = Module1.g_nPlanEditState;
			return 0;
		}

		public static int SetEditState(int nEdit)
		{
			// Only 1 and 0 are acted on; any other value changes nothing and still returns 0.
			if (nEdit == 1)
			{
				Module1.g_nPlanEditState = 1;
				Module1.VI_PlanEdit();
			}
			else if (nEdit == 0)
			{
				Module1.g_nPlanEditState = 0;
				Module1.VI_PlanSaveLast();
			}
			return 0;
		}

		public static int SetInitParam(uint nPlanInfoSize)
		{
			Module1.g_nPlanInfoSize = nPlanInfoSize;
			return 0;
		}

		/// <summary>
		/// The flag is cleared and the last state saved even when no plan is held, that is when g_nPlanId
		/// is -1.
		/// </summary>
		public static int Delete()
		{
			if (Module1.g_nPlanId != -1)
			{
				Module1.VI_DelPlan(Module1.g_nPlanId);
			}
			Module1.g_nPlanEditState = 0;
			Module1.VI_PlanSaveLast();
			return 0;
		}

		public unsafe static int GetPlanInfo(void* pPlanInfo)
		{
			int result;
			if (Module1.g_nPlanId == -1)
			{
				result = -1;
			}
			else
			{
				// status starts at -1 and ~(-1) is 0, so the result is 0 when VI_GetPlan returns 0
				// and -1 for any other value.
				int status = -1;
				if (Module1.VI_GetPlan(Module1.g_nPlanId, 0, pPlanInfo) == 0)
				{
					status = ~status;
				}
				result = status;
			}
			return result;
		}

		public static int Reset_PartsFile(int nEntyId)
		{
			// The parts path is replaced before the object is rebuilt. Through the same ~(-1)
			// step, a 0 from RecreatePartsObj gives 0 and anything else gives -1.
			VVL_GeometryData.ModPartsObj_ReplacePath();
			int status = -1;
			if (VVL_GeometryData.RecreatePartsObj(nEntyId, 1) == 0)
			{
				status = ~status;
			}
			return status;
		}

		public static int SavePre(VVL_YESNO vIsClearTempData, VVL_YESNO vIsSaveBackup)
		{
			// Both enums are converted to int and handed to the int overload.
			return VVL_PlanData.SavePre((int)vIsClearTempData, (int)vIsSaveBackup);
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
