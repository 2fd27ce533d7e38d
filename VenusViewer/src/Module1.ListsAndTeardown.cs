/*
 * Low-level memory helpers for the viewer. One group manages growable arrays whose header is three
 * 32-bit fields: offset 0 is compared against the needed capacity, offset 4 is returned as the
 * count, and offset 8 holds the data pointer. Another group indexes an octree with 3-D Morton
 * codes, and all of its helpers share g_nOctreeLevel. PointMortonCode turns points into
 * finest-level codes, OctreeCellIndex merges two such codes into one breadth-first cell index, and
 * OctreeCellBox and DecodeMortonCode map codes back to boxes or axis indices. The rest walks a
 * vector of 64-byte AnsiString elements, fills D3DX identities, tears down the global polygon and
 * double-array tables, and forwards to CRT, Win32 and VenusViewer callbacks.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Takes the address of a static method as an unmanaged function pointer and hands it to
    /// _atexit_m. Every RegisterCleanup method in this file follows this pattern, each with its own
    /// target.
    /// </summary>
    internal static unsafe void RegisterCleanup11() {

      _atexit_m((delegate*<void>)(&dik));
    }
    internal static unsafe void RegisterCleanup12() {

      _atexit_m((delegate*<void>)(&dim));
    }
    internal static unsafe void RegisterCleanup13() {

      _atexit_m((delegate*<void>)(&dio));
    }
    internal static unsafe void RegisterCleanup14() {

      _atexit_m((delegate*<void>)(&diq));
    }
    /// <summary>
    /// Reorders the arguments for dix. It passes 1 as the first argument and the caller's nIndex as
    /// the last.
    /// </summary>
    internal static unsafe int div(int nImageH, int nImageW, byte* pImage, int nImagesS, byte** ppImages, int nIndex) {

      return dix(1, nImageH, nImageW, nImagesS, pImage, ppImages, nIndex);
    }
    /// <summary>
    /// Same forwarding as div, but it passes 0 as the first argument and -1 in place of an index.
    /// </summary>
    internal static unsafe int diw(int nImagesS, byte** ppImages, int nImageH, int nImageW, byte* pImage) {

      return dix(0, nImageH, nImageW, nImagesS, pImage, ppImages, -1);
    }
    /// <summary>
    /// Zeroes all three header fields and does not free anything. Use it only on memory that holds
    /// no buffer yet, or the old buffer is no longer referenced.
    /// </summary>
    internal static unsafe UIntArray* InitUIntArray(UIntArray* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
      return list;
    }
    /// <summary>
    /// Zeroes the two size fields first, then frees the buffer and clears the pointer. A second
    /// call finds a zero pointer and skips free, so repeated calls do nothing more.
    /// </summary>
    internal static unsafe void ReleaseUIntArray(UIntArray* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    internal static unsafe CharArray* InitCharArray(CharArray* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
      return list;
    }
    /// <summary>
    /// Same teardown as ReleaseUIntArray: the header ends all zero and the buffer is freed when one
    /// was held.
    /// </summary>
    internal static unsafe void FreeCharArray(CharArray* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    /// <summary>
    /// Only zeroes the header. A buffer held at offset 8 is dropped without being freed, so call a
    /// Free or Release variant first when one exists.
    /// </summary>
    internal static unsafe void ResetCharArray(CharArray* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    internal static unsafe void ReleaseCharArray(CharArray* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    /// <summary>
    /// Forwards to the CRT _localtime64_s, which fills *_Tm from the 64-bit time and returns 0 on
    /// success or an error code.
    /// </summary>
    internal static unsafe int localtime_s(tm* _Tm, long* _Time) {

      return _localtime64_s(_Tm, _Time);
    }
    /// <summary>
    /// Forwards to the CRT _time64. It returns the current time and also stores it through _Time
    /// when that pointer is not null.
    /// </summary>
    internal static unsafe long CurrentTime(long* _Time) {

      return _time64(_Time);
    }
    internal static unsafe void RegisterCleanup15() {

      _atexit_m((delegate*<void>)(&djs));
    }
    /// <summary>
    /// Frees the buffer and zeroes the header. When bit 0 of flags is set, it also deletes the list
    /// object itself.
    /// </summary>
    internal static unsafe void* DeleteIntArray(IntArray* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      // The pointer is returned in both cases. When bit 0 was set, it refers to deleted memory and
      // must not be dereferenced.
      return list;
    }
    /// <summary>
    /// Finds the smallest octree cell that holds both pMin and pMax and returns its position in a
    /// breadth-first numbering of all cells. In that numbering, the root is 0, the 8 level-1 cells
    /// follow, then the 64 level-2 cells, and so on.
    /// </summary>
    internal static unsafe uint OctreeCellIndex(DBOX3* pBox, DPOINT3* pMin, DPOINT3* pMax) {

      uint level, remaining, cellCount, shift, diffLevels;
      int depth;

      var maxCode = PointMortonCode(pBox, pMax);
      uint parentCode;
      // A bit group that differs in the XOR marks a level where the two points fall in different
      // children.
      var diffCode = PointMortonCode(pBox, pMin) ^ maxCode;
      diffLevels = 0u;
      level = 0u;
      // Walks the 3-bit groups from the finest level upward and keeps the highest differing group
      // plus one. With g_nOctreeLevel = 2 and codes 5 and 7, the XOR is 2: group 0 differs and
      // group 1 does not, so diffLevels = 1.
      if (0u < g_nOctreeLevel) {
        shift = 0u;
        do {
          if ((diffCode >> (int)shift & 7u) != 0u) {
            diffLevels = level + 1u;
          }
          level = level + 1u;
          shift = shift + 3u;
        } while (level < g_nOctreeLevel);
      }
      // Dropping diffLevels groups leaves the Morton code of the common ancestor. In the example,
      // 7 >> 3 gives 0.
      parentCode = maxCode >> (int)diffLevels * 3;
      cellCount = 1u;
      // This is the depth of the parent in the tree. With g_nOctreeLevel = 3 and equal codes it is 3.
      depth = (int)(g_nOctreeLevel - diffLevels);
      // Computes 8^depth with shifts, the same way CellCountAtLevel does. A depth of 0, where the
      // points differ at every level, leaves cellCount at 1.
      if (0 < depth) {
        remaining = (uint)depth;
        do {
          cellCount = cellCount << 3;
          remaining = remaining - 1u;
        } while (remaining > 0u);
      }
      // (8^depth - 1) / 7 is 1 + 8 + ... + 8^(depth-1), the number of cells above this depth. In
      // the example, depth 1 gives (8 - 1) / 7 = 1, plus parentCode 0, for a result of 1. Equal
      // codes 13 at level 2 give 63 / 7 + 13 = 22.
      return (cellCount - 1u) / 7u + parentCode;
    }
    /// <summary>
    /// Morton code of the finest-level cell (2^g_nOctreeLevel cells per axis) that contains the point. The box
    /// holds min x, y, z at byte offsets 0, 8, 16 and max x, y, z at 24, 32, 40.
    /// </summary>
    internal static unsafe uint PointMortonCode(DBOX3* pBox, DPOINT3* pPnt) {

      int cells;
      byte zIndex, yIndex, xIndex;
      double divisions;

      // Number of cells along each axis at the finest level. The indices are stored in bytes, so
      // at most 8 bits per axis survive the & 255u.
      cells = 1 << (int)g_nOctreeLevel;
      divisions = cells;
      // Index = (p - min) / (extent / cells). For x in 0..10 with g_nOctreeLevel = 2, cells = 4, each cell is
      // 2.5 wide, and x = 7.5 gives index 3.
      xIndex = (byte)((uint)((*(double*)pPnt - *(double*)pBox) / ((*(double*)((byte*)pBox + 24) - *(double*)pBox) / divisions)) & 255u);
      yIndex = (byte)((uint)((*(double*)((byte*)pPnt + 8) - *(double*)((byte*)pBox + 8)) / ((*(double*)((byte*)pBox + 32) - *(double*)((byte*)pBox + 8)) / divisions)) & 255u);
      zIndex = (byte)((uint)((*(double*)((byte*)pPnt + 16) - *(double*)((byte*)pBox + 16)) / ((*(double*)((byte*)pBox + 40) - *(double*)((byte*)pBox + 16)) / divisions)) & 255u);
      // A point exactly on the max face divides to cells, one past the last cell. It is pulled
      // back into the last cell: for x = 10 in 0..10 with 4 cells, 10 / 2.5 = 4 becomes 3.
      if (xIndex >= (uint)cells) {
        xIndex = (byte)(cells - 1);
      }
      if (yIndex >= (uint)cells) {
        yIndex = (byte)(cells - 1);
      }
      if (zIndex >= (uint)cells) {
        zIndex = (byte)(cells - 1);
      }
      return MortonCode3D(xIndex, yIndex, zIndex);
    }
    /// <summary>
    /// Computes the box of one octree cell. It decodes nNo with the same bit gathering as
    /// DecodeMortonCode, then scales the three axis indices by the cell size at nLevel. nNo is read
    /// as a plain Morton code, and the level offset that OctreeCellIndex adds is not removed here.
    /// It always returns 0.
    /// </summary>
    internal static unsafe int OctreeCellBox(uint nLevel, uint nNo, DBOX3* pBoxBase, DBOX3* pBoxCell) {

      uint shifted2 = nNo >> 2;
      double divisions;
      uint shifted1;
      double sizeZ, sizeY, sizeX;
      byte cellZ, cellY;

      // Only the low 9 bits of nNo are read, so each axis index is 0..7. For nNo = 5 (binary 101),
      // x = 1, y = 0 and z = 1.
      var cellX = (byte)(nNo >> 4 & 4u | shifted2 & 2u | nNo & 1u);
      shifted1 = nNo >> 1;
      cellY = (byte)(shifted1 >> 4 & 4u | shifted1 >> 2 & 2u | shifted1 & 1u);
      cellZ = (byte)(shifted2 >> 4 & 4u | shifted2 >> 2 & 2u | shifted2 & 1u);
      // Cell size along each axis is the base extent divided by 2^nLevel. With nLevel = 1 and a
      // 0..10 base, each cell is 5 wide, so nNo = 5 gives x 5..10, y 0..5 and z 5..10.
      divisions = 1 << (int)nLevel;
      sizeX = (*(double*)((byte*)pBoxBase + 24) - *(double*)pBoxBase) / divisions;
      sizeY = (*(double*)((byte*)pBoxBase + 32) - *(double*)((byte*)pBoxBase + 8)) / divisions;
      sizeZ = (*(double*)((byte*)pBoxBase + 40) - *(double*)((byte*)pBoxBase + 16)) / divisions;
      *(double*)pBoxCell = (uint)cellX * sizeX + *(double*)pBoxBase;
      *(double*)((byte*)pBoxCell + 8) = (uint)cellY * sizeY + *(double*)((byte*)pBoxBase + 8);
      *(double*)((byte*)pBoxCell + 16) = (uint)cellZ * sizeZ + *(double*)((byte*)pBoxBase + 16);
      *(double*)((byte*)pBoxCell + 24) = (cellX + 1) * sizeX + *(double*)pBoxBase;
      *(double*)((byte*)pBoxCell + 32) = (cellY + 1) * sizeY + *(double*)((byte*)pBoxBase + 8);
      *(double*)((byte*)pBoxCell + 40) = (cellZ + 1) * sizeZ + *(double*)((byte*)pBoxBase + 16);
      // All six coordinates are clamped to the base maximum only. This trims a cell that reaches
      // past the base box, for example when the index exceeds 2^nLevel - 1. No lower clamp is
      // applied.
      if (*(double*)pBoxCell > *(double*)((byte*)pBoxBase + 24)) {
        *(double*)pBoxCell = *(double*)((byte*)pBoxBase + 24);
      }
      if (*(double*)((byte*)pBoxCell + 8) > *(double*)((byte*)pBoxBase + 32)) {
        *(double*)((byte*)pBoxCell + 8) = *(double*)((byte*)pBoxBase + 32);
      }
      if (*(double*)((byte*)pBoxCell + 16) > *(double*)((byte*)pBoxBase + 40)) {
        *(double*)((byte*)pBoxCell + 16) = *(double*)((byte*)pBoxBase + 40);
      }
      if (*(double*)((byte*)pBoxCell + 24) > *(double*)((byte*)pBoxBase + 24)) {
        *(double*)((byte*)pBoxCell + 24) = *(double*)((byte*)pBoxBase + 24);
      }
      if (*(double*)((byte*)pBoxCell + 32) > *(double*)((byte*)pBoxBase + 32)) {
        *(double*)((byte*)pBoxCell + 32) = *(double*)((byte*)pBoxBase + 32);
      }
      if (*(double*)((byte*)pBoxCell + 40) > *(double*)((byte*)pBoxBase + 40)) {
        *(double*)((byte*)pBoxCell + 40) = *(double*)((byte*)pBoxBase + 40);
      }
      return 0;
    }
    /// <summary>
    /// Interleaves the bits of three bytes into one code. Bit k of x goes to bit 3k, bit k of y to
    /// bit 3k+1 and bit k of z to bit 3k+2. For example, (1,0,0) gives 1, (0,1,0) gives 2, (0,0,1)
    /// gives 4 and (3,0,0) gives 9.
    /// </summary>
    internal static uint MortonCode3D(byte x, byte y, byte z) {

      uint zBits, yBits;
      uint xBits;

      xBits = x;
      // Each pair of shift-and-mask steps moves groups of bits further apart. After the second
      // step, the bits of a byte sit in positions that the final mask and shifts separate into
      // every third bit.
      xBits = (xBits << 8 | xBits) & 61455u;
      xBits = (xBits << 4 | xBits) & 798915u;
      yBits = y;
      yBits = (yBits << 8 | yBits) & 61455u;
      yBits = (yBits << 4 | yBits) & 798915u;
      zBits = z;
      zBits = (zBits << 8 | zBits) & 61455u;
      zBits = (zBits << 4 | zBits) & 798915u;
      // This combined form gives the same result as or-ing SpreadBits3D(x) | SpreadBits3D(y) << 1 | SpreadBits3D(z) << 2.
      return ((((zBits << 2 | zBits) & 2396745u | ((yBits & 599186u) << 1) | (xBits & 599186u)) << 1) | (yBits & 2396745u)) << 1 | (xBits & 2396745u);
    }
    /// <summary>
    /// Inverse of the low 9 bits of MortonCode3D. It writes the three axis indices, each 0..7, and always
    /// returns 0.
    /// </summary>
    internal static unsafe int DecodeMortonCode(uint nNo, byte* px, byte* py, byte* pz) {

      var shifted2 = nNo >> 2;
      *(sbyte*)px = (sbyte)(nNo >> 4 & 4u | shifted2 & 2u | nNo & 1u);
      var shifted1 = nNo >> 1;
      *(sbyte*)py = (sbyte)(shifted1 >> 4 & 4u | shifted1 >> 2 & 2u | shifted1 & 1u);
      *(sbyte*)pz = (sbyte)(shifted2 >> 4 & 4u | shifted2 >> 2 & 2u | shifted2 & 1u);
      return 0;
    }
    /// <summary>
    /// Spreads the 8 bits of n so that bit k lands on bit 3k. For example, 5 (bits 0 and 2) becomes
    /// 1 + 64 = 65.
    /// </summary>
    internal static uint SpreadBits3D(byte n) {

      uint bits;

      bits = n;
      bits = (bits << 8 | bits) & 61455u;
      bits = (bits << 4 | bits) & 798915u;
      return (bits << 2 | bits) & 2396745u;
    }
    /// <summary>
    /// Gathers bits 0, 3 and 6 of n back into a 3-bit value. It undoes SpreadBits3D only for n below 8.
    /// </summary>
    internal static byte GatherBits3D(uint n) {

      // For example, 9 (bits 0 and 3) gives 1 | 2 = 3, which reverses SpreadBits3D(3).
      return (byte)(n >> 4 & 4u | n >> 2 & 2u | n & 1u);
    }
    /// <summary>
    /// Returns 8^nLevel, the number of cells at that octree level. Zero or negative levels give 1.
    /// From level 11 upward, the set bit is shifted out of the 32-bit value and the result is 0.
    /// </summary>
    internal static uint CellCountAtLevel(int nLevel) {

      int remaining;
      uint count = 1u;
      if (0 < nLevel) {
        remaining = nLevel;
        do {
          count = count << 3;
          remaining = remaining - 1;
        } while ((uint)remaining > 0u);
      }
      return count;
    }
    /// <summary>
    /// Forwards to the wide-character MessageBoxW, so lpText and lpCaption must be null-terminated
    /// UTF-16 strings.
    /// </summary>
    internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType) {

      return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }
    /// <summary>
    /// Math.Abs throws OverflowException for int.MinValue instead of wrapping.
    /// </summary>
    internal static int abs(int _X) {

      return System.Math.Abs(_X);
    }
    /// <summary>
    /// Forwards the index and count unchanged to VenusViewer.VVL_Movie_CallBack.CallBack and
    /// returns its result.
    /// </summary>
    internal static int MovieCallBack(int nIndex, int nCnt) {

      return VenusViewer.VVL_Movie_CallBack.CallBack(nIndex, nCnt);
    }
    /// <summary>
    /// Same teardown as DeleteIntArray. The Delete methods for the Double, Point3, Vect3, Point2,
    /// Vect2, Line2 and Line3 arrays that follow repeat it for their own types.
    /// </summary>
    internal static unsafe void* DeleteUIntArray(UIntArray* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    internal static unsafe void* DeleteDoubleArray(DoubleArray* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    internal static unsafe void* DeletePoint3Array(Point3Array* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    internal static unsafe void* DeleteVect3Array(Vect3Array* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    internal static unsafe void* DeletePoint2Array(Point2Array* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    internal static unsafe void* DeleteVect2Array(Vect2Array* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    internal static unsafe void* DeleteLine2Array(Line2Array* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    internal static unsafe void* DeleteLine3Array(Line3Array* list, uint flags) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      if ((flags & 1u) != 0u) {
        delete(list);
      }
      return list;
    }
    /// <summary>
    /// Runs DestroyViVtx3 first so the object's owned data is released. It deletes the object only
    /// when bit 0 of flags is set. DeletePolygon and DeletePartsModel follow the same order.
    /// </summary>
    internal static unsafe void* DeleteVertexGroup(ViVtx3* vertex, uint flags) {

      DestroyViVtx3(vertex);
      if ((flags & 1u) != 0u) {
        delete(vertex);
      }
      return vertex;
    }
    internal static unsafe void* DeletePolygon(ViPolygon3* polygon, uint flags) {

      DestroyViPolygon3(polygon);
      if ((flags & 1u) != 0u) {
        delete(polygon);
      }
      return polygon;
    }
    internal static unsafe void* DeletePartsModel(ViPartsMdl* model, uint flags) {

      DestroyViPartsMdl(model);
      if ((flags & 1u) != 0u) {
        delete(model);
      }
      return model;
    }
    /// <summary>
    /// Sets the iterator's element pointer to 0, so the iterator points nowhere until it is
    /// assigned.
    /// </summary>
    internal static unsafe std.AnsiStringVectorIterator* InitIterator(std.AnsiStringVectorIterator* iter) {

      *(int*)iter = 0;
      return iter;
    }
    /// <summary>
    /// Each AnsiString element takes 64 bytes, so moving by _Off elements adds _Off * 64 to the
    /// stored address.
    /// </summary>
    internal static unsafe std.AnsiStringVectorIterator* AdvanceIterator(std.AnsiStringVectorIterator* iter, int _Off) {

      *(int*)iter += _Off * 64;
      return iter;
    }
    internal static unsafe Vect3Array* InitVect3Array(Vect3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
      return list;
    }
    internal static unsafe void FreeVect3Array(Vect3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    /// <summary>
    /// Frees the buffer and then zeroes all three header fields again, leaving the same all-zero
    /// header as the Release variants.
    /// </summary>
    internal static unsafe void DisposeVect3Array(Vect3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    /// <summary>
    /// Returns the address of element idx. When idx + 1 exceeds the capacity at offset 0, it first
    /// calls ReserveVect3Array. The count at offset 4 is not changed, so the caller must update it
    /// when appending.
    /// </summary>
    internal static unsafe DVECT3* Vect3ArrayAt(Vect3Array* list, uint idx) {

      uint required;

      required = idx + 1u;
      if (required > (uint)*(int*)list) {
        ReserveVect3Array(list, required);
      }
      // Elements are 24 bytes (three doubles), so idx = 2 lies 48 bytes past the data pointer.
      return (DVECT3*)((int)(idx * 24u) + *(int*)((byte*)list + 8));
    }
    internal static unsafe Vect2Array* InitVect2Array(Vect2Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
      return list;
    }
    internal static unsafe void ReleaseVect2Array(Vect2Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    /// <summary>
    /// Same growth rule as Vect3ArrayAt, with 16-byte elements.
    /// </summary>
    internal static unsafe DVECT2* Vect2ArrayAt(Vect2Array* list, uint idx) {

      uint required;

      required = idx + 1u;
      if (required > (uint)*(int*)list) {
        ReserveVect2Array(list, required);
      }
      return (DVECT2*)((int)(idx * 16u) + *(int*)((byte*)list + 8));
    }
    /// <summary>
    /// Same growth rule with 4-byte elements, so idx = 3 is at byte offset 12.
    /// </summary>
    internal static unsafe uint* UIntArrayAt(UIntArray* list, uint idx) {

      uint required;

      required = idx + 1u;
      if (required > (uint)*(int*)list) {
        ReserveUIntArray(list, required);
      }
      return (uint*)((int)(idx * 4u) + *(int*)((byte*)list + 8));
    }
    internal static unsafe Line2Array* InitLine2Array(Line2Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
      return list;
    }
    internal static unsafe void ReleaseLine2Array(Line2Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    internal static unsafe void DisposeLine2Array(Line2Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    /// <summary>
    /// Same growth rule with 32-byte line elements.
    /// </summary>
    internal static unsafe DLINE2* Line2ArrayAt(Line2Array* list, uint idx) {

      uint required;

      required = idx + 1u;
      if (required > (uint)*(int*)list) {
        ReserveLine2Array(list, required);
      }
      return (DLINE2*)((int)(idx * 32u) + *(int*)((byte*)list + 8));
    }
    internal static unsafe Line3Array* InitLine3Array(Line3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
      return list;
    }
    internal static unsafe void FreeLine3Array(Line3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    internal static unsafe void DisposeLine3Array(Line3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    /// <summary>
    /// Reads the count at offset 4. Line3ArrayAt does not change this value.
    /// </summary>
    internal static unsafe uint Line3ArrayCount(Line3Array* list) {

      return (uint)*(int*)((byte*)list + 4);
    }
    /// <summary>
    /// Same growth rule with 48-byte elements.
    /// </summary>
    internal static unsafe DLINE3* Line3ArrayAt(Line3Array* list, uint idx) {

      uint required;

      required = idx + 1u;
      if (required > (uint)*(int*)list) {
        ReserveLine3Array(list, required);
      }
      return (DLINE3*)((int)(idx * 48u) + *(int*)((byte*)list + 8));
    }
    /// <summary>
    /// Same growth rule with 16-byte point elements.
    /// </summary>
    internal static unsafe DPOINT2* Point2ArrayAt(Point2Array* list, uint idx) {

      uint required;

      required = idx + 1u;
      if (required > (uint)*(int*)list) {
        ReservePoint2Array(list, required);
      }
      return (DPOINT2*)((int)(idx * 16u) + *(int*)((byte*)list + 8));
    }
    /// <summary>
    /// Const counterpart of InitIterator, with the same 64-byte element stride.
    /// </summary>
    internal static unsafe std.AnsiStringVectorConstIterator* InitConstIterator(std.AnsiStringVectorConstIterator* iter) {

      *(int*)iter = 0;
      return iter;
    }
    internal static unsafe std.AnsiStringVectorConstIterator* AdvanceConstIterator(std.AnsiStringVectorConstIterator* iter, int _Off) {

      *(int*)iter += _Off * 64;
      return iter;
    }
    /// <summary>
    /// Like ResetCharArray, this zeroes the header without freeing a buffer that may be held.
    /// </summary>
    internal static unsafe void ResetVect3Array(Vect3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    internal static unsafe void ReleaseVect3Array(Vect3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    internal static unsafe void ResetLine2Array(Line2Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    internal static unsafe void ResetLine3Array(Line3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    internal static unsafe void ReleaseLine3Array(Line3Array* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
    }
    /// <summary>
    /// Does the insertion in StringVectorInsertValue and returns the same result pointer the caller
    /// passed in.
    /// </summary>
    internal static unsafe std.AnsiStringVectorIterator* StringVectorInsert(std.AnsiStringVector* vector, std.AnsiStringVectorIterator* result, std.AnsiStringVectorConstIterator _Where, AnsiString* _Val) {

      StringVectorInsertValue(vector, result, _Where, _Val);
      return result;
    }
    /// <summary>
    /// Moves back _Off elements. For example, _Off = 2 subtracts 128 bytes.
    /// </summary>
    internal static unsafe std.AnsiStringVectorIterator* RetreatIterator(std.AnsiStringVectorIterator* iter, int _Off) {

      *(int*)iter += _Off * -64;
      return iter;
    }
    /// <summary>
    /// Appends a copy of _Val. Offset 4 of the vector is its end pointer and offset 8 is the end of
    /// its allocated storage.
    /// </summary>
    internal static unsafe void StringVectorAdd(std.AnsiStringVector* vector, AnsiString* _Val) {

      // A full vector (end equal to storage end) is grown by at least one slot before a copy is
      // placed.
      if (*(int*)((byte*)vector + 4) == *(int*)((byte*)vector + 8)) {
        GrowStringVector(vector, 1u);
      }
      // The slot is read only after the possible grow, so it reflects whatever storage
      // GrowStringVector leaves.
      var slot = (AnsiString*)*(int*)((byte*)vector + 4);
      var constructed = false;
      try {
        if (slot != null) {
          CopyAnsiString(slot, _Val);
        }
        constructed = true;
      } finally {
        // If CopyAnsiString throws, constructed stays false and delete(slot, slot) runs before the
        // exception propagates. The end pointer below is then never advanced.
        if (!constructed) {
          delete(slot, slot);
        }
      }
      *(int*)((byte*)vector + 4) = *(int*)((byte*)vector + 4) + 64;
    }
    /// <summary>
    /// Returns the tag unchanged and ignores the iterator. Callers use it only to pick the
    /// random-access overload.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* tag, std.AnsiStringVectorIterator* iter) {

      return tag;
    }
    /// <summary>
    /// Forwards to RotateStrings with two zero extra arguments; the tag parameter is unused.
    /// </summary>
    internal static unsafe void RotateStringRange(AnsiString* _First, AnsiString* _Mid, AnsiString* _Last, std.random_access_iterator_tag __unnamed003) {

      RotateStrings(_First, _Mid, _Last, 0, 0);
    }
    internal static unsafe void Advance(std.AnsiStringVectorIterator* _Where, int _Off) {

      *(int*)_Where += _Off * 64;
    }
    /// <summary>
    /// Returns the element address stored in the iterator, without any bounds check.
    /// </summary>
    internal static unsafe AnsiString* DereferenceIterator(std.AnsiStringVectorIterator* iter) {

      return (AnsiString*)*(int*)iter;
    }
    internal static unsafe int* dmj(AnsiString* value) {

      return null;
    }
    /// <summary>
    /// Same 64-byte step as Advance; the tag only selects this overload.
    /// </summary>
    internal static unsafe void AdvanceRandomAccess(std.AnsiStringVectorIterator* _Where, int _Off, std.random_access_iterator_tag __unnamed002) {

      *(int*)_Where += _Off * 64;
    }
    /// <summary>
    /// Divides the byte difference by 64 to get an element count. Iterators 192 bytes apart give 3,
    /// and the shift is exact because both addresses lie on 64-byte steps.
    /// </summary>
    internal static unsafe int IteratorDistance(std.AnsiStringVectorIterator* iter, std.AnsiStringVectorConstIterator* _Right) {

      return *(int*)iter - *(int*)_Right >> 6;
    }
    internal static unsafe int ConstIteratorDistance(std.AnsiStringVectorConstIterator* iter, std.AnsiStringVectorConstIterator* _Right) {

      return *(int*)iter - *(int*)_Right >> 6;
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe AnsiString* dmq(AnsiString* _Arg) {

      return _Arg;
    }
    internal static unsafe void RegisterCleanup16() {

      _atexit_m((delegate*<void>)(&dms));
    }
    /// <summary>
    /// Forwards to DispatchMessageW and returns the window procedure's result.
    /// </summary>
    internal static unsafe int DispatchMessage(tagMSG* lpMsg) {

      return DispatchMessageW(lpMsg);
    }
    /// <summary>
    /// Returns the pointer unchanged. AddressOfQuaternion and AddressOfVector4 do the same for
    /// their types.
    /// </summary>
    internal static unsafe D3DXMATRIX* AddressOfMatrix(D3DXMATRIX* matrix) {

      return matrix;
    }
    internal static unsafe D3DXQUATERNION* AddressOfQuaternion(D3DXQUATERNION* quaternion) {

      return quaternion;
    }
    /// <summary>
    /// Fills a 4x4 float matrix stored row by row, where element (i, j) is at byte (i * 4 + j) * 4.
    /// The diagonal at bytes 0, 20, 40 and 60 becomes 1, and the other twelve floats become 0.
    /// </summary>
    internal static unsafe D3DXMATRIX* D3DXMatrixIdentity(D3DXMATRIX* pOut) {

      *(float*)((byte*)pOut + 56) = 0f;
      *(float*)((byte*)pOut + 52) = 0f;
      *(float*)((byte*)pOut + 48) = 0f;
      *(float*)((byte*)pOut + 44) = 0f;
      *(float*)((byte*)pOut + 36) = 0f;
      *(float*)((byte*)pOut + 32) = 0f;
      *(float*)((byte*)pOut + 28) = 0f;
      *(float*)((byte*)pOut + 24) = 0f;
      *(float*)((byte*)pOut + 16) = 0f;
      *(float*)((byte*)pOut + 12) = 0f;
      *(float*)((byte*)pOut + 8) = 0f;
      *(float*)((byte*)pOut + 4) = 0f;
      *(float*)((byte*)pOut + 60) = 1f;
      *(float*)((byte*)pOut + 40) = 1f;
      *(float*)((byte*)pOut + 20) = 1f;
      *(float*)pOut = 1f;
      return pOut;
    }
    /// <summary>
    /// Sets x, y and z to 0 and w, at byte 12, to 1.
    /// </summary>
    internal static unsafe D3DXQUATERNION* D3DXQuaternionIdentity(D3DXQUATERNION* pOut) {

      *(float*)((byte*)pOut + 8) = 0f;
      *(float*)((byte*)pOut + 4) = 0f;
      *(float*)pOut = 0f;
      *(float*)((byte*)pOut + 12) = 1f;
      return pOut;
    }
    /// <summary>
    /// Computes acos in double and narrows it to float. Inputs outside -1..1 give NaN.
    /// </summary>
    internal static float acosf(float _X) {

      return unchecked((float)(System.Math.Acos(_X)));
    }
    internal static float acos(float _X) {

      return unchecked((float)(System.Math.Acos(_X)));
    }
    internal static unsafe D3DXVECTOR4* AddressOfVector4(D3DXVECTOR4* vector) {

      return vector;
    }
    /// <summary>
    /// Writes x, y and z into three consecutive floats and returns the same vector for chaining.
    /// </summary>
    internal static unsafe D3DXVECTOR3* InitVector(D3DXVECTOR3* vector, float x, float y, float z) {

      *(float*)vector = x;
      *(float*)((byte*)vector + 4) = y;
      *(float*)((byte*)vector + 8) = z;
      return vector;
    }
    /// <summary>
    /// Each product is formed in double and the sum of y, x and z terms is narrowed to float once.
    /// </summary>
    internal static unsafe float D3DXVec3Dot(D3DXVECTOR3* pV1, D3DXVECTOR3* pV2) {

      return (float)((double)*(float*)((byte*)pV1 + 4) * *(float*)((byte*)pV2 + 4) + (double)*(float*)pV1 * *(float*)pV2 + (double)*(float*)((byte*)pV1 + 8) * *(float*)((byte*)pV2 + 8));
    }
    internal static unsafe void RegisterCleanup17() {

      _atexit_m((delegate*<void>)(&dna));
    }
    internal static unsafe void RegisterCleanup18() {

      _atexit_m((delegate*<void>)(&dnc));
    }
    /// <summary>
    /// Forwards the log text and value pointer to VenusViewer.VVL_Log_CallBack.CallBack.
    /// </summary>
    internal static unsafe int LogCallBack(sbyte* pLog, int* pVal) {

      return VenusViewer.VVL_Log_CallBack.CallBack(pLog, pVal);
    }
    /// <summary>
    /// Calls ReadPolygonBlock with 1 as the second argument; dod below passes 0 instead.
    /// </summary>
    internal static unsafe int doc(_iobuf* pFp, ViPolygon3* pOutPnts, int nBlockIdx) {

      return ReadPolygonBlock(pFp, 1, pOutPnts, nBlockIdx);
    }
    internal static unsafe int dod(_iobuf* pFp, ViPolygon3* pOutPnts, int nBlockIdx) {

      return ReadPolygonBlock(pFp, 0, pOutPnts, nBlockIdx);
    }
    /// <summary>
    /// Frees every polygon in the g_pPolygonTable table, then the table itself, and resets the counts so the
    /// call can be repeated. When the table is null it does nothing. It always returns 0.
    /// </summary>
    internal static unsafe int FreePolygonTable() {

      if (g_pPolygonTable != null) {
        int index = 0;
        if (0 < g_nPolygonCount) {
          do {
            // ReleasePolygon gets the raw slot value before the object is destroyed and deleted.
            ReleasePolygon(*(int*)((byte*)g_pPolygonTable + index * 4));
            var polygon = (ViPolygon3*)*(int*)((byte*)g_pPolygonTable + index * 4);
            if (polygon != null) {
              DestroyViPolygon3(polygon);
              delete(polygon);
            }
            *(int*)((byte*)g_pPolygonTable + index * 4) = 0;
            index = index + 1;
          } while (index < g_nPolygonCount);
        }
        // The table memory comes from the VB private allocator, so it goes back through
        // VB_FreePrivMem, not delete.
        VB_FreePrivMem(g_pPolygonTable);
        g_pPolygonTable = null;
        g_nPolygonCount = 0;
        ccn = 0;
      }
      return 0;
    }
    /// <summary>
    /// For each slot in g_pDoubleArrayTable it frees the list's buffer, then deletes the list object. After that
    /// the table is released and the counts reset. It always returns 0.
    /// </summary>
    internal static unsafe int FreeDoubleArrayTable() {

      if (g_pDoubleArrayTable != null) {
        DoubleArray* list, owned;
        int index = 0;
        if (0 < g_nDoubleArrayCount) {
          do {
            uint ownedData, data;
            DoubleArray** slot;
            var offset = index * 4;
            slot = (DoubleArray**)((byte*)g_pDoubleArrayTable + offset);
            // Each slot must hold a non-null list, since this block writes through it before the
            // later null check.
            list = *slot;
            *(int*)list = 0;
            *(int*)((byte*)list + 4) = 0;
            data = (uint)*(int*)((byte*)list + 8);
            if (data != 0u) {
              free(data);
              *(int*)((byte*)list + 8) = 0;
            }
            *(int*)list = 0;
            *(int*)((byte*)list + 4) = 0;
            *(int*)((byte*)list + 8) = 0;
            // The first block has already freed the buffer and zeroed the header, so here the free
            // is skipped and only the list object is deleted.
            owned = *slot;
            if (owned != null) {
              *(int*)owned = 0;
              *(int*)((byte*)owned + 4) = 0;
              ownedData = (uint)*(int*)((byte*)owned + 8);
              if (ownedData != 0u) {
                free(ownedData);
                *(int*)((byte*)owned + 8) = 0;
              }
              delete(owned);
            }
            *(int*)((byte*)g_pDoubleArrayTable + offset) = 0;
            index = index + 1;
          } while (index < g_nDoubleArrayCount);
        }
        // Resetting the pointer and counts makes a later call take the null branch and return 0
        // without further work.
        VB_FreePrivMem(g_pDoubleArrayTable);
        g_pDoubleArrayTable = null;
        g_nDoubleArrayCount = 0;
        ccm = 0;
      }
      return 0;
    }
    /// <summary>
    /// Returns -1 when pIndex is null. Otherwise it returns ~(-1), which is 0.
    /// </summary>
    internal static unsafe int doy(uint* pIndex) {

      int result = -1;
      if (pIndex != null) {
        result = ~result;
      }
      return result;
    }
    /// <summary>
    /// Frees the buffer and leaves all three header fields zero.
    /// </summary>
    internal static unsafe void ClearDoubleArray(DoubleArray* list) {

      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      var data = (uint)*(int*)((byte*)list + 8);
      if (data != 0u) {
        free(data);
        *(int*)((byte*)list + 8) = 0;
      }
      *(int*)list = 0;
      *(int*)((byte*)list + 4) = 0;
      *(int*)((byte*)list + 8) = 0;
    }
    internal static unsafe void RegisterCleanup19() {

      _atexit_m((delegate*<void>)(&dpz));
    }
    internal static unsafe void RegisterCleanup20() {

      _atexit_m((delegate*<void>)(&dpy));
    }
    internal static unsafe void RegisterCleanup21() {

      _atexit_m((delegate*<void>)(&dpx));
    }
    internal static unsafe void RegisterCleanup22() {

      _atexit_m((delegate*<void>)(&dqd));
    }
    internal static unsafe void RegisterCleanup23() {

      _atexit_m((delegate*<void>)(&dqc));
    }
    internal static unsafe void RegisterCleanup24() {

      _atexit_m((delegate*<void>)(&dqf));
    }
    internal static unsafe void RegisterCleanup25() {

      _atexit_m((delegate*<void>)(&dqh));
    }
    internal static unsafe void RegisterCleanup26() {

      _atexit_m((delegate*<void>)(&dqj));
    }
    internal static unsafe void RegisterCleanup27() {

      _atexit_m((delegate*<void>)(&dql));
    }
    internal static unsafe void RegisterCleanup28() {

      _atexit_m((delegate*<void>)(&dqn));
    }
    internal static unsafe void RegisterCleanup29() {

      _atexit_m((delegate*<void>)(&dqp));
    }
    internal static unsafe void RegisterCleanup30() {

      _atexit_m((delegate*<void>)(&dqr));
    }
    internal static unsafe void RegisterCleanup31() {

      _atexit_m((delegate*<void>)(&dqt));
    }
    internal static unsafe void RegisterCleanup32() {

      _atexit_m((delegate*<void>)(&dqv));
    }
    internal static unsafe void RegisterCleanup33() {

      _atexit_m((delegate*<void>)(&dqx));
    }
    internal static unsafe void RegisterCleanup34() {

      _atexit_m((delegate*<void>)(&dqz));
    }
    internal static unsafe void RegisterCleanup35() {

      _atexit_m((delegate*<void>)(&drb));
    }
    internal static unsafe void RegisterCleanup36() {

      _atexit_m((delegate*<void>)(&drd));
    }
    internal static unsafe void RegisterCleanup37() {

      _atexit_m((delegate*<void>)(&drf));
    }
    internal static unsafe void RegisterCleanup38() {

      _atexit_m((delegate*<void>)(&drl));
    }
    internal static unsafe void RegisterCleanup39() {

      _atexit_m((delegate*<void>)(&drk));
    }
    internal static unsafe void RegisterCleanup40() {

      _atexit_m((delegate*<void>)(&drj));
    }
    /// <summary>
    /// Same forwarding as LogCallBack.
    /// </summary>
    internal static unsafe int LogCallBack2(sbyte* pLog, int* pVal) {

      return VenusViewer.VVL_Log_CallBack.CallBack(pLog, pVal);
    }
    /// <summary>
    /// Forwards both arguments unchanged to dsg; dsf below does exactly the same.
    /// </summary>
    internal static unsafe int dse(int bEndTag, sbyte* pTag) {

      return dsg(bEndTag, pTag);
    }
    internal static unsafe int dsf(int bEndTag, sbyte* pTag) {

      return dsg(bEndTag, pTag);
    }
    /// <summary>
    /// Signed twin of the uint Vect3ArrayAt. The required count is compared as uint, and elements
    /// are 24 bytes as before.
    /// </summary>
    internal static unsafe DVECT3* Vect3ArrayAt(Vect3Array* list, int idx) {

      int required;

      required = idx + 1;
      if ((uint)required > (uint)*(int*)list) {
        ReserveVect3Array(list, (uint)required);
      }
      return (DVECT3*)(idx * 24 + *(int*)((byte*)list + 8));
    }
    internal static unsafe void RegisterCleanup41() {

      _atexit_m((delegate*<void>)(&dtn));
    }
    internal static unsafe void RegisterCleanup42() {

      _atexit_m((delegate*<void>)(&dtw));
    }
    internal static unsafe void RegisterCleanup43() {

      _atexit_m((delegate*<void>)(&dua));
    }
    internal static unsafe void RegisterCleanup44() {

      _atexit_m((delegate*<void>)(&duc));
    }
    internal static unsafe void RegisterCleanup45() {

      _atexit_m((delegate*<void>)(&due));
    }
    internal static unsafe void RegisterCleanup46() {

      _atexit_m((delegate*<void>)(&dug));
    }
    internal static unsafe void RegisterCleanup47() {

      _atexit_m((delegate*<void>)(&dui));
    }
    /// <summary>
    /// Same forwarding as LogCallBack; LogCallBack4 below repeats it.
    /// </summary>
    internal static unsafe int LogCallBack3(sbyte* pLog, int* pVal) {

      return VenusViewer.VVL_Log_CallBack.CallBack(pLog, pVal);
    }
    internal static unsafe int LogCallBack4(sbyte* pLog, int* pVal) {

      return VenusViewer.VVL_Log_CallBack.CallBack(pLog, pVal);
    }
}
