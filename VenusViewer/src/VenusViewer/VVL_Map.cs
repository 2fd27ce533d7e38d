/*
 * Reads per-pixel maps of a render viewport and searches entity-id maps. The three viewport
 * getters share one native call and differ only in the mode and in which output is non-null.
 * GetNearEntyFromPos and GetEntyIdMapExistArea work in managed code on an IntArray whose element
 * count sits at byte offset 4. A cell value of -1 there means no entity. Instances hold nothing
 * native.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Map : IDisposable
	{
		public VVL_Map()
		{
			this.Init_a();
		}
		private void Destroy()
		{
		}
		public void Init()
		{
			this.Init_a();
		}
		/// <summary>
		/// GetViewportMap mode 0 fills a Point3Array map. Mode 1 (normal map) also fills Point3Array, and mode 2 (ambient
		/// occlusion) fills a DoubleArray map. The unused output is always passed as null.
		/// </summary>
		public static unsafe int GetWorldMap(int nRendId, int nVport, int* pWid, int* pHgt, Point3Array* pWorldMap)
		{
			return Module1.GetViewportMap(0, nRendId, nVport, pWid, pHgt, pWorldMap, null);
		}
		public static unsafe int GetNormalMap(int nRendId, int nVport, int* pWid, int* pHgt, Point3Array* pNormalMap)
		{
			return Module1.GetViewportMap(1, nRendId, nVport, pWid, pHgt, pNormalMap, null);
		}
		public static unsafe int GetAmbientOcclusionMap(int nRendId, int nVport, int* pWid, int* pHgt, DoubleArray* pAmbientOcclusionMap)
		{
			return Module1.GetViewportMap(2, nRendId, nVport, pWid, pHgt, null, pAmbientOcclusionMap);
		}
		/// <summary>
		/// A null wrapper becomes a null box pointer instead of producing a -1 return.
		/// </summary>
		public unsafe static int GetOctreeMapInfo(int* pMaxLevel, int* pTotalEntyCount, int nInLevel, int* pCellCount, int nInCellNo, int* pEntyCount, VVL_DBOX3 vInBoxBase, VVL_DBOX3 vOutBoxCell)
		{
			DBOX3* pOutBoxCell;
			DBOX3* pInBoxBase = null;
			pOutBoxCell = null;
			if (vInBoxBase != null)
			{
				pInBoxBase = vInBoxBase.pBox;
			}
			if (vOutBoxCell != null)
			{
				pOutBoxCell = vOutBoxCell.pBox;
			}
			return VVL_Map.GetOctreeMapInfo(pMaxLevel, pTotalEntyCount, nInLevel, pCellCount, nInCellNo, pEntyCount, pInBoxBase, pOutBoxCell);
		}
		public unsafe static int GetNearEntyFromPos(int nWid, int nHgt, IntArray* pEntyIdMap, int nX, int nY, int* pEntyId, int* pX, int* pY)
		{
			// The outputs are preset so that a search finding nothing still returns 0 with the id
			// left at -1. Only a null map returns -1.
			if (pEntyId != null)
			{
				*pEntyId = -1;
			}
			if (pX != null)
			{
				*pX = 0;
			}
			if (pY != null)
			{
				*pY = 0;
			}
			if (pEntyIdMap == null)
			{
				return -1;
			}
			int nMapSize = *(int*)((byte*)pEntyIdMap + 4);
			int nRange;
			// The search radius is the larger distance from the point to either edge along the
			// longer image side. Example: width 640, height 480 and nX 100 give max(100, 540),
			// which is 540.
			if (nWid >= nHgt)
			{
				int nRest = nWid - nX;
				if (nX >= nRest)
				{
					nRange = nX;
				}
				else
				{
					nRange = nRest;
				}
			}
			else
			{
				int nRest = nHgt - nY;
				if (nY >= nRest)
				{
					nRange = nY;
				}
				else
				{
					nRange = nRest;
				}
			}
			int nSide = 0;
			int nRowStart = nWid * nY;
			for (int nRing = 0; nRing < nRange; nRing++)
			{
				// Starts each ring at its top-left corner, nRing cells up and left of the point.
				// Ring 0 is the point itself.
				int nIndex = nRowStart - nRing + nX;
				int nOffsetX = 0;
				int nOffsetY = 0;
				if (0 < nIndex && nIndex <= nMapSize && *Module1.IntArrayElementAt(pEntyIdMap, nIndex) != -1)
				{
					if (pEntyId != null)
					{
						*pEntyId = *Module1.IntArrayElementAt(pEntyIdMap, nIndex);
					}
					if (pX != null)
					{
						*pX = nX - nRing;
					}
					if (pY != null)
					{
						*pY = nY - nRing;
					}
					return 0;
				}
				// Walks the ring's four sides (right, down, left, up), each nSide cells long,
				// where nSide is twice the ring number. Example: with nWid 10 and the point at
				// (3,2), ring 1 starts at index 12, which is (2,1), then visits (3,1), (4,1),
				// (4,2), (4,3) and so on.
				for (int nDir = 0; nDir < 4; nDir++)
				{
					for (int nStep = 0; nStep < nSide; nStep++)
					{
						if (nDir == 0)
						{
							nIndex++;
							nOffsetX++;
						}
						else if (nDir == 1)
						{
							nIndex += nWid;
							nOffsetY++;
						}
						else if (nDir == 2)
						{
							nIndex--;
							nOffsetX--;
						}
						else
						{
							nIndex -= nWid;
							nOffsetY--;
						}
						if (0 < nIndex && nIndex <= nMapSize && *Module1.IntArrayElementAt(pEntyIdMap, nIndex) != -1)
						{
							if (pEntyId != null)
							{
								*pEntyId = *Module1.IntArrayElementAt(pEntyIdMap, nIndex);
							}
							if (pX != null)
							{
								*pX = nOffsetX - nRing + nX;
							}
							if (pY != null)
							{
								*pY = nOffsetY - nRing + nY;
							}
							return 0;
						}
					}
				}
				// Moves the next ring's start one row up and widens its sides by two cells.
				nRowStart -= nWid;
				nSide += 2;
			}
			return 0;
		}
		public unsafe static int GetEntyIdMapExistArea(int nWid, int nHgt, IntArray* pEntyIdMap, int* pTop, int* pBottom, int* pLeft, int* pRight)
		{
			// These defaults cover the whole image and are left in place when the method returns
			// -1.
			if (pTop != null)
			{
				*pTop = 0;
			}
			if (pBottom != null)
			{
				*pBottom = nHgt;
			}
			if (pLeft != null)
			{
				*pLeft = 0;
			}
			if (pRight != null)
			{
				*pRight = nWid;
			}
			// Returns -1 for a null map, a zero dimension, or an element count that is not width
			// times height.
			if (pEntyIdMap != null && nWid != 0 && nHgt != 0)
			{
				if (*(int*)((byte*)pEntyIdMap + 4) != nWid * nHgt)
				{
					return -1;
				}
				// The bounds start inverted, so if no cell is set they come back as top nHgt,
				// bottom 0, left nWid and right 0.
				int nTop = nHgt;
				int nBottom = 0;
				int nLeft = nWid;
				int nRight = 0;
				// Reads the element data pointer at byte offset 8 and scans it row by row.
				int* pRow = *(int**)((byte*)pEntyIdMap + 8);
				for (int nRow = 0; nRow < nHgt; nRow++)
				{
					int* pCell = pRow;
					for (int nCol = 0; nCol < nWid; nCol++)
					{
						// Bounds are inclusive indices. Example: in a 4x3 map with entities at
						// (1,0) and (2,2), the result is top 0, bottom 2, left 1 and right 2.
						if (*pCell != -1)
						{
							if (nRow < nTop)
							{
								nTop = nRow;
							}
							if (nRow > nBottom)
							{
								nBottom = nRow;
							}
							if (nCol < nLeft)
							{
								nLeft = nCol;
							}
							if (nCol > nRight)
							{
								nRight = nCol;
							}
						}
						pCell++;
					}
					pRow += nWid;
				}
				if (pTop != null)
				{
					*pTop = nTop;
				}
				if (pBottom != null)
				{
					*pBottom = nBottom;
				}
				if (pLeft != null)
				{
					*pLeft = nLeft;
				}
				if (pRight != null)
				{
					*pRight = nRight;
				}
				return 0;
			}
			return -1;
		}
		public unsafe static int GetEntyIdMapExistArea(int nWid, int nHgt, VVL_LONGs vEntyIdMap, int* pTop, int* pBottom, int* pLeft, int* pRight)
		{
			if (vEntyIdMap == null)
			{
				return -1;
			}
			// Checks the list wrapper for null, then scans its native list with the pointer
			// overload.
			return VVL_Map.GetEntyIdMapExistArea(nWid, nHgt, vEntyIdMap.pList, pTop, pBottom, pLeft, pRight);
		}
		private void Term_a()
		{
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
