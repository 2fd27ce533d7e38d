/*
 * Bridges the XML reader to managed callers. Setters store pipe tessellation, one-sided drawing
 * and inspection line options in Module1 globals without validation, and the GetInfo methods turn
 * g_nPipeDivLevel and a radius into segment counts. FileRead pulls a raw character pointer out of
 * a native string wrapper and can install a log callback around the read. The remaining methods
 * unwrap optional managed lists, strings, points and boxes into native pointers, with null for
 * each one left out, and return the pointer overloads' results.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_ReadData_XML_Bridge : IDisposable
	{
		private VVL_ReadData_XML_Bridge()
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
		/// This level is read by both GetInfo_PipeDiv and GetInfo_PipeMajorDiv, so set it before
		/// querying divisions.
		/// </summary>
		public static int SetInfo_PipeDivLevel(int nLevel)
		{
			Module1.g_nPipeDivLevel = nLevel;
			return 0;
		}

		public static int SetInfo_PipeFigType(int nType)
		{
			Module1.g_nPipeFigType = nType;
			return 0;
		}

		public static int SetInfo_PipeOneSideFlag(int nFlag)
		{
			Module1.g_nPipeOneSideFlag = nFlag;
			return 0;
		}

		public static int SetInfo_ConcreteRevOneSideFlag(int nFlag)
		{
			Module1.g_nConcreteRevOneSideFlag = nFlag;
			return 0;
		}

		public unsafe static int GetInfo_PipeDiv(double dRadius, int* pDiv)
		{
			// Level 2 always gives 4 segments. Otherwise the radius chooses the count: 0.25 or
			// more gives 32, at least 0.05 but below 0.25 gives 16, and anything smaller, NaN
			// included, gives 8.
			if (Module1.g_nPipeDivLevel != 2)
			{
				if (dRadius >= 0.25)
				{
					*pDiv = 32;
				}
				else if (dRadius < 0.25 && dRadius >= 0.05)
				{
					*pDiv = 16;
				}
				else
				{
					*pDiv = 8;
				}
			}
			else
			{
				*pDiv = 4;
			}
			return 0;
		}

		public unsafe static int GetInfo_PipeMajorDiv(double dAngle, double dRadius, int* pDiv)
		{
			double step;
			// The base angular step is 30 at level 1, 45 at level 2 and 15 at any other level.
			if (Module1.g_nPipeDivLevel != 1)
			{
				if (Module1.g_nPipeDivLevel != 2)
				{
					step = 15.0;
				}
				else
				{
					step = 45.0;
				}
			}
			else
			{
				step = 30.0;
			}
			// Larger radii get finer steps: a radius of 1 or more quarters the step, and one from
			// 0.5 up to but not including 1 halves it.
			if (dRadius >= 1.0)
			{
				step *= 0.25;
			}
			else if (dRadius < 1.0 && dRadius >= 0.5)
			{
				step *= 0.5;
			}
			// The count is the truncated quotient, plus one when the leftover exceeds a tenth of
			// the step. For example, step 7.5 and angle 100 give 13 with 2.5 left over, which is
			// more than 0.75, so the count becomes 14.
			int div = (int)(dAngle / step);
			if (dAngle - (double)div * step > step * 0.1)
			{
				div++;
			}
			// A count below 2 is raised to 2. For example, step 45 and angle 20 first give 0, the
			// leftover bump makes it 1, and the floor then makes it 2.
			if (div < 2)
			{
				div = 2;
			}
			*pDiv = div;
			return 0;
		}

		public static int SetInfo_InspectLineWidth(double dWidth)
		{
			Module1.g_dInspectLineWidth = dWidth;
			return 0;
		}

		public unsafe static int FileRead(int nSpaceId, int nRouteLineSpaceId, int nInspectSpaceId, VVL_AnsiString vFilePath)
		{
			int result;
			if (vFilePath == null)
			{
				result = -1;
			}
			else
			{
				AnsiString* pathString = vFilePath.pString;
				sbyte* path;
				// When the uint at byte offset 20 of the string is 16 or more, the characters are
				// reached through the pointer stored in its first field; otherwise they lie inline
				// at the start of the string.
				if (16u <= *(uint*)((byte*)pathString + 20))
				{
					path = (sbyte*)(*(int*)pathString);
				}
				else
				{
					path = (sbyte*)pathString;
				}
				result = FileRead(nSpaceId, nRouteLineSpaceId, nInspectSpaceId, path);
			}
			return result;
		}

		public unsafe static int FileRead(int nSpaceId, int nRouteLineSpaceId, int nInspectSpaceId, VVL_AnsiString vPath, VVL_Delegate_CallBack_Log vCallBack)
		{
			int result;
			if (vPath == null)
			{
				result = -1;
			}
			else
			{
				// A null callback leaves the current one in place for the read.
				if (vCallBack != null)
				{
					VVL_Log_CallBack.SetCallBack(vCallBack);
				}
				AnsiString* pathString = vPath.pString;
				sbyte* path;
				if (16u <= *(uint*)((byte*)pathString + 20))
				{
					path = (sbyte*)(*(int*)pathString);
				}
				else
				{
					path = (sbyte*)pathString;
				}
				int readResult = FileRead(nSpaceId, nRouteLineSpaceId, nInspectSpaceId, path);
				// The callback is cleared after every read, whatever its result, so a callback
				// never stays installed past this call, even one set earlier.
				VVL_Log_CallBack.SetCallBack(null);
				result = readResult;
			}
			return result;
		}

		/// <summary>
		/// The list stores four ints per element: id, start, mid and end. An int count at offset 4
		/// that is not a multiple of 4 is rejected with -1.
		/// </summary>
		public unsafe static int GetElementsInfo(IntArray* pPipeInfo, int* pElementCnt, int nIndex, int* pId, int* pStartId, int* pMidId, int* pEndId)
		{
			int result;
			if (pPipeInfo == null)
			{
				result = -1;
			}
			else
			{
				uint size = *(uint*)((byte*)pPipeInfo + 4);
				// The value at offset 4 is the total int count. With 12 ints there are 3 elements,
				// and index 2 reads ints 8 to 11.
				if ((size & 3u) != 0u)
				{
					result = -1;
				}
				else
				{
					if (pElementCnt != null)
					{
						*pElementCnt = (int)(size >> 2);
					}
					uint currentSize = *(uint*)((byte*)pPipeInfo + 4);
					// The unsigned comparison also treats a negative nIndex as out of range. An
					// out-of-range index returns 0 with only the element count written.
					if ((uint)nIndex >= currentSize >> 2)
					{
						result = 0;
					}
					else
					{
						if (pId != null)
						{
							int* idPtr = Module1.IntArrayElementAt(pPipeInfo, nIndex << 2);
							*pId = *idPtr;
						}
						if (pStartId != null)
						{
							int* startIdPtr = Module1.IntArrayElementAt(pPipeInfo, nIndex * 4 + 1);
							*pStartId = *startIdPtr;
						}
						if (pMidId != null)
						{
							int* midIdPtr = Module1.IntArrayElementAt(pPipeInfo, nIndex * 4 + 2);
							*pMidId = *midIdPtr;
						}
						if (pEndId != null)
						{
							int* endIdPtr = Module1.IntArrayElementAt(pPipeInfo, nIndex * 4 + 3);
							*pEndId = *endIdPtr;
						}
						result = 0;
					}
				}
			}
			return result;
		}

		public unsafe static int GetData(int nSpaceId, VVL_AnsiString vJobName, VVL_AnsiString vFabName, VVL_AnsiString vJobMark, VVL_DBOX3 vBox)
		{
			AnsiString* jobName = null;
			AnsiString* fabName = null;
			AnsiString* jobMark = null;
			DBOX3* box = null;
			if (vJobName != null)
			{
				jobName = vJobName.pString;
			}
			if (vFabName != null)
			{
				fabName = vFabName.pString;
			}
			if (vJobMark != null)
			{
				jobMark = vJobMark.pString;
			}
			if (vBox != null)
			{
				box = vBox.pBox;
			}
			// Any null wrapper is passed as a null pointer, so the overload can skip that field;
			// ModData below does the same.
			return GetData(nSpaceId, jobName, fabName, jobMark, box);
		}

		public unsafe static int ModData(int nSpaceId, VVL_AnsiString vJobName, VVL_AnsiString vFabName, VVL_AnsiString vJobMark, VVL_DBOX3 vBox)
		{
			AnsiString* jobName = null;
			AnsiString* fabName = null;
			AnsiString* jobMark = null;
			DBOX3* box = null;
			if (vJobName != null)
			{
				jobName = vJobName.pString;
			}
			if (vFabName != null)
			{
				fabName = vFabName.pString;
			}
			if (vJobMark != null)
			{
				jobMark = vJobMark.pString;
			}
			if (vBox != null)
			{
				box = vBox.pBox;
			}
			return ModData(nSpaceId, jobName, fabName, jobMark, box);
		}

		public unsafe static int GetMemberData(int nEntyId, int* pType, int* pMemberId, VVL_AnsiString vKey, VVL_AnsiString vName, VVL_AnsiString vProperties, uint* pR, uint* pG, uint* pB)
		{
			AnsiString* key = null;
			AnsiString* name = null;
			AnsiString* properties = null;
			if (vKey != null)
			{
				key = vKey.pString;
			}
			if (vName != null)
			{
				name = vName.pString;
			}
			if (vProperties != null)
			{
				properties = vProperties.pString;
			}
			return GetMemberData(nEntyId, pType, pMemberId, key, name, properties, pR, pG, pB);
		}

		public unsafe static int GetRouteLineData(int nEntyId, VVL_AnsiString vName)
		{
			int result;
			if (vName == null)
			{
				result = -1;
			}
			else
			{
				// Unlike the optional outputs elsewhere here, the name is required, and a null one
				// gives -1.
				result = GetRouteLineData(nEntyId, vName.pString);
			}
			return result;
		}

		public unsafe static int GetMemberHitData(int nEntyId, int nSerchMode, int* pHit, int* pNear, VVL_LONGs vSelfIds, VVL_LONGs vTargetIds, VVL_LONGs vHitTypes, VVL_LONGs vLength, VVL_DPOINT3s vHitPnts, VVL_TStringList vTargetKeys)
		{
			IntArray* selfIds = null;
			IntArray* targetIds = null;
			IntArray* hitTypes = null;
			IntArray* lengths = null;
			Point3Array* hitPnts = null;
			TStringList* targetKeys = null;
			if (vSelfIds != null)
			{
				selfIds = vSelfIds.pList;
			}
			if (vTargetIds != null)
			{
				targetIds = vTargetIds.pList;
			}
			if (vHitTypes != null)
			{
				hitTypes = vHitTypes.pList;
			}
			if (vLength != null)
			{
				lengths = vLength.pList;
			}
			if (vHitPnts != null)
			{
				hitPnts = vHitPnts.pList;
			}
			if (vTargetKeys != null)
			{
				targetKeys = vTargetKeys.pStringList;
			}
			// Every list is optional and reaches the overload as null when it is left out. pHit
			// and pNear are passed unchecked.
			return GetMemberHitData(nEntyId, nSerchMode, pHit, pNear, selfIds, targetIds, hitTypes, lengths, hitPnts, targetKeys);
		}

		public unsafe static int ModMemberHitData(int nEntyId, int nIndex, VVL_DPOINT3 vSetPnt)
		{
			int result;
			if (vSetPnt == null)
			{
				result = -1;
			}
			else
			{
				// The point is required and is copied by value into the call.
				result = ModMemberHitData(nEntyId, nIndex, *vSetPnt.pPnt);
			}
			return result;
		}

		public unsafe static int GetMemberHitCheckData(int nEntyId, int nIndex, int* pCheck, IntArray* pChecks)
		{
			// The three overloads all reach the six-argument native form, with null for the hit
			// type and for any list not supplied.
			return GetMemberHitCheckData(nEntyId, nIndex, pCheck, null, pChecks, null);
		}

		public unsafe static int GetMemberHitCheckData(int nEntyId, int nIndex, int* pCheck, VVL_LONGs vChecks)
		{
			IntArray* checks = null;
			if (vChecks != null)
			{
				checks = vChecks.pList;
			}
			return GetMemberHitCheckData(nEntyId, nIndex, pCheck, null, checks, null);
		}

		public unsafe static int GetMemberHitCheckData(int nEntyId, int nIndex, int* pCheck, int* pHitType, VVL_LONGs vChecks, VVL_LONGs vHitTypes)
		{
			IntArray* checks = null;
			IntArray* hitTypes = null;
			if (vChecks != null)
			{
				checks = vChecks.pList;
			}
			if (vHitTypes != null)
			{
				hitTypes = vHitTypes.pList;
			}
			return GetMemberHitCheckData(nEntyId, nIndex, pCheck, pHitType, checks, hitTypes);
		}

		public unsafe static int GetBoltData(int nEntyId, int* pBoltCnt, VVL_DPOINT3s vBoltLen, VVL_DPOINT3s vBoltPnt1, VVL_DPOINT3s vBoltPnt2)
		{
			Point3Array* boltLen = null;
			Point3Array* boltPnt1 = null;
			Point3Array* boltPnt2 = null;
			if (vBoltLen != null)
			{
				boltLen = vBoltLen.pList;
			}
			if (vBoltPnt1 != null)
			{
				boltPnt1 = vBoltPnt1.pList;
			}
			if (vBoltPnt2 != null)
			{
				boltPnt2 = vBoltPnt2.pList;
			}
			// Each point list is optional. pBoltCnt is passed through unchecked.
			return GetBoltData(nEntyId, pBoltCnt, boltLen, boltPnt1, boltPnt2);
		}

		public unsafe static int GetBoltLens(int nSpaceId, VVL_TStringList vBoltLens)
		{
			int result;
			if (vBoltLens == null)
			{
				result = -1;
			}
			else
			{
				// The list wrapper is required here, and a null one gives -1 before any native
				// call.
				result = GetBoltLens(nSpaceId, vBoltLens.pStringList);
			}
			return result;
		}

		public unsafe static int GetInspectListPropertyData(VVL_AnsiString vText)
		{
			int result;
			if (vText == null)
			{
				result = -1;
			}
			else
			{
				// The text wrapper is required, and a null one gives -1.
				result = GetInspectListPropertyData(vText.pString);
			}
			return result;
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
