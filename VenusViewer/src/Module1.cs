internal partial class Module1 {
    /// <summary>
    /// Copy-assigns each string in [_First, _Last) onto the already constructed string at the
    /// matching position from _Dest, stepping 64 bytes per element. It returns the slot just past
    /// the last one written. Offset 0 with count uint.MaxValue takes each source whole. An empty
    /// range copies nothing and returns _Dest unchanged.
    /// </summary>
    internal unsafe static AnsiString* CopyStringRange(AnsiString* _First, AnsiString* _Last, AnsiString* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        while (_First != _Last) {
            AssignChars((std.StdString*)_Dest, (std.StdString*)_First, 0u, uint.MaxValue);
            _Dest = (AnsiString*)((nint)_Dest + 64);
            _First = (AnsiString*)((nint)_First + 64);
        }
        return _Dest;
    }
    /// <summary>
    /// Runs DestroyAnsiString on every 64-byte element in [_First, _Last) but frees none of the
    /// element storage; the allocator and tag arguments are not read. An empty range does nothing.
    /// </summary>
    internal unsafe static void DestroyStringRange(AnsiString* _First, AnsiString* _Last, std.AnsiStringAllocator* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
        while (_First != _Last) {
            DestroyAnsiString(_First);
            _First = (AnsiString*)((nint)_First + 64);
        }
    }
    /// <summary>
    /// Hands the range to ConstructStringRange with a default tag. The destination slots hold no
    /// strings yet, so they are built by construction, unlike CopyStringRange, which assigns onto
    /// live strings.
    /// </summary>
    internal unsafe static AnsiString* UninitializedCopyStrings(AnsiString* _First, AnsiString* _Last, AnsiString* _Dest, std.AnsiStringAllocator* _Al) {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return ConstructStringRange(_First, _Last, _Dest, _Al, 0, tag);
    }
    /// <summary>
    /// Copy-constructs *_Val into the raw memory at _Ptr. The flag is set only after CopyAnsiString
    /// returns, so the finally block reaches the two-argument delete only when the copy threw. A
    /// null _Ptr skips the copy and still counts as constructed.
    /// </summary>
    internal unsafe static void ConstructString(AnsiString* _Ptr, AnsiString* _Val) {
        bool constructed = false;
        try {
            if (_Ptr != null) {
                CopyAnsiString(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
    internal unsafe static AnsiString* ForwardString(AnsiString* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// The allocator argument is not read; the element is destroyed but its storage stays where it
    /// is.
    /// </summary>
    internal unsafe static void DestroyElement(std.AnsiStringAllocator* _Alval, AnsiString* _Pdest) {
        DestroyAnsiString(_Pdest);
    }
    /// <summary>
    /// Returns null whatever str holds.
    /// </summary>
    internal unsafe static AnsiString* GetNullString(AnsiString* str) {
        return null;
    }
    internal unsafe static void AllocatorDestroy(std.AnsiStringAllocator* allocator, AnsiString* _Ptr) {
        DestroyAnsiString(_Ptr);
    }
    /// <summary>
    /// Same guarded pattern as ConstructString, with an unused allocator argument: delete is
    /// reached only if CopyAnsiString threw.
    /// </summary>
    internal unsafe static void ConstructElement(std.AnsiStringAllocator* _Alval, AnsiString* _Pdest, AnsiString* _Src) {
        bool constructed = false;
        try {
            if (_Pdest != null) {
                CopyAnsiString(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Pdest, (void*)_Pdest);
            }
        }
    }
    internal unsafe static void DestroyString(AnsiString* _Ptr) {
        DestroyAnsiString(_Ptr);
    }
    /// <summary>
    /// Destroys the string, then frees its memory only when bit 0 of flags is set; with flags 0 the
    /// storage stays with the caller. The pointer is returned either way, so after a freeing call
    /// it must not be dereferenced.
    /// </summary>
    internal unsafe static void* DeleteString(AnsiString* str, uint flags) {
        DestroyAnsiString(str);
        if ((flags & 1u) != 0u) {
            delete((void*)str);
        }
        return (void*)str;
    }
    /// <summary>
    /// Same guarded copy-construct as ConstructString; the allocator argument is not read.
    /// </summary>
    internal unsafe static void AllocatorConstruct(std.AnsiStringAllocator* allocator, AnsiString* _Ptr, AnsiString* _Val) {
        bool constructed = false;
        try {
            if (_Ptr != null) {
                CopyAnsiString(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }
    internal unsafe static AnsiString* AddressOfString(AnsiString* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns 0 when the text equals the C string byte for byte up to the terminator, and 1
    /// otherwise, including for a null src. The text is inline while the capacity at offset 20 is
    /// below 16, else it is reached through the pointer at offset 0. Example: "ab" against "abc"
    /// matches twice, then 0 meets 'c', giving 1.
    /// </summary>
    internal unsafe static int NotEqualsCString(AnsiString* str, sbyte* src) {
        if (src == null) {
            return 1;
        }
        sbyte* text = 16u <= *(uint*)((nint)str + 20) ? *(sbyte**)str : (sbyte*)str;
        // Both pointers advance only while bytes match; reaching a shared zero means every byte
        // was equal.
        while (*text == *src) {
            if (*text == 0) {
                return 0;
            }
            text++;
            src++;
        }
        return 1;
    }
    /// <summary>
    /// Like DeleteString: the list is destroyed and its memory is freed only when bit 0 of flags is
    /// set, and the pointer comes back in both cases.
    /// </summary>
    internal unsafe static void* DeleteStringList(TStringList* list, uint flags) {
        DestroyStringList(list);
        if ((flags & 1u) != 0u) {
            delete((void*)list);
        }
        return (void*)list;
    }
    /// <summary>
    /// This method and the next two each call one bridge callback and return its result untouched.
    /// </summary>
    internal static int ShowWaitForm() {
        return Bridge_Library.BL_CallBack_FormControl_Wait_Show.CallBack();
    }
    internal static int HideWaitForm() {
        return Bridge_Library.BL_CallBack_FormControl_Wait_Hide.CallBack();
    }
    internal static int SetWaitProgress(int nPos) {
        return Bridge_Library.BL_CallBack_FormControl_Wait_Set_Progress.CallBack(nPos);
    }
    /// <summary>
    /// Compares by the stored lengths at offset 16 rather than by scanning for a terminator, so
    /// bytes after an embedded zero still count. The right side's text is chosen by the usual
    /// capacity test. The sign of the result comes from CompareChars.
    /// </summary>
    internal unsafe static int CompareStrings(std.StdString* target, std.StdString* _Right) {
        uint rightLength = *(uint*)((nint)_Right + 16);
        sbyte* rightText = 16u <= *(uint*)((nint)_Right + 20) ? *(sbyte**)_Right : (sbyte*)_Right;
        return CompareChars(target, 0u, *(uint*)((nint)target + 16), rightText, rightLength);
    }
    /// <summary>
    /// True only when CompareChars returns 0 over the full stored lengths of both strings.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringsEqual(std.StdString* _Left, std.StdString* _Right) {
        uint rightLength = *(uint*)((nint)_Right + 16);
        sbyte* rightText = 16u <= *(uint*)((nint)_Right + 20) ? *(sbyte**)_Right : (sbyte*)_Right;
        return CompareChars(_Left, 0u, *(uint*)((nint)_Left + 16), rightText, rightLength) == 0;
    }
    /// <summary>
    /// Counts bytes up to the first zero instead of reading the length field, so an embedded zero
    /// shortens the result. Example: "abc" gives 3.
    /// </summary>
    internal unsafe static int AnsiStringLength(AnsiString* str) {
        sbyte* text = 16u <= *(uint*)((nint)str + 20) ? *(sbyte**)str : (sbyte*)str;
        sbyte* end = text;
        while (*end != 0) {
            end++;
        }
        return (int)(end - text);
    }
    /// <summary>
    /// Hands the address of dac to _atexit_m so the runtime calls it at exit; each RegisterCleanup
    /// method below does the same for one routine.
    /// </summary>
    internal unsafe static void RegisterCleanup1() {
        _atexit_m((delegate*<void>)(&dac));
    }
    /// <summary>
    /// Zeroes the three header fields. Offset 0 is the reserved size that the At methods compare
    /// against, offset 4 is the count returned by IntArrayCount, and offset 8 is the data pointer.
    /// Nothing is allocated until an element is reached.
    /// </summary>
    internal unsafe static IntArray* InitIntArray(IntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
        return array;
    }
    /// <summary>
    /// Zeroes the reserved size and count, then calls free on the buffer and clears the pointer. A
    /// null pointer frees nothing, and the header reads as empty afterwards.
    /// </summary>
    internal unsafe static void FreeIntArray(IntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    /// <summary>
    /// Releases the buffer as FreeIntArray does, then writes zero to all three fields again,
    /// leaving the header as InitIntArray leaves it.
    /// </summary>
    internal unsafe static void ClearIntArray(IntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Returns the count at offset 4, not the reserved size at offset 0.
    /// </summary>
    internal unsafe static uint IntArrayCount(IntArray* array) {
        return *(uint*)((nint)array + 4);
    }
    /// <summary>
    /// Makes sure index idx exists, then returns a pointer to that slot. Growth goes through
    /// ReserveIntArray with idx + 1, and the count at offset 4 is not changed here. Example: with 4
    /// slots reserved, idx 6 asks for 7, while idx 2 uses the buffer as it is.
    /// </summary>
    internal unsafe static int* IntArrayAt(IntArray* array, uint idx) {
        uint required = idx + 1u;
        if (required > *(uint*)array) {
            ReserveIntArray(array, required);
        }
        return *(int**)((nint)array + 8) + idx;
    }
    /// <summary>
    /// Same as the unsigned overload; the required size is compared after a cast to uint.
    /// </summary>
    internal unsafe static int* IntArrayAt(IntArray* array, int idx) {
        int required = idx + 1;
        if ((uint)required > *(uint*)array) {
            ReserveIntArray(array, (uint)required);
        }
        return *(int**)((nint)array + 8) + idx;
    }
    /// <summary>
    /// Same steps and result as the int overload of IntArrayAt.
    /// </summary>
    internal unsafe static int* IntArrayItem(IntArray* array, int idx) {
        int required = idx + 1;
        if ((uint)required > *(uint*)array) {
            ReserveIntArray(array, (uint)required);
        }
        return *(int**)((nint)array + 8) + idx;
    }
    /// <summary>
    /// Zeroes the header without calling free, so any buffer it pointed to can no longer be reached
    /// through this array.
    /// </summary>
    internal unsafe static void ResetIntArray(IntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Same release steps as FreeIntArray.
    /// </summary>
    internal unsafe static void ReleaseIntArray(IntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    /// <summary>
    /// Returns the address of the first byte equal to *_Ch within _Count bytes, or null when memchr
    /// finds none; a count of zero finds nothing.
    /// </summary>
    internal unsafe static sbyte* FindChar(sbyte* _First, uint _Count, sbyte* _Ch) {
        return (sbyte*)memchr((void*)_First, *_Ch, _Count);
    }
    /// <summary>
    /// Target first becomes an empty inline string: capacity 15 at offset 20, length 0 at offset 16
    /// and a zero first byte. Only then is _Ptr measured up to its terminator and that many bytes
    /// assigned, so the terminator is not part of the count.
    /// </summary>
    internal unsafe static std.StdString* ConstructFromCString(std.StdString* target, sbyte* _Ptr) {
        *(int*)((nint)target + 20) = 15;
        *(int*)((nint)target + 16) = 0;
        *(sbyte*)target = 0;
        sbyte* end = _Ptr;
        while (*end != 0) {
            end++;
        }
        AssignChars(target, _Ptr, (uint)(end - _Ptr));
        return target;
    }
    /// <summary>
    /// Forwards to MoveString, which leaves _Right empty.
    /// </summary>
    internal unsafe static std.StdString* MoveAssign(std.StdString* target, std.StdString* _Right) {
        return MoveString(target, _Right);
    }
    /// <summary>
    /// Shrinks by erasing from _Newsize to the end, or grows by appending zero bytes. Example: at
    /// length 5, a new size of 8 appends 3 zeros and a new size of 3 erases the last 2; a size
    /// equal to the length erases nothing.
    /// </summary>
    internal unsafe static void ResizeString(std.StdString* target, uint _Newsize) {
        uint length = *(uint*)((nint)target + 16);
        if (_Newsize <= length) {
            EraseChars(target, _Newsize, uint.MaxValue);
        } else {
            AppendChars(target, _Newsize - length, (sbyte)0);
        }
    }
    /// <summary>
    /// Measures _Ptr up to its terminator and searches for that many bytes from _Off; the result,
    /// including the no-match case, is whatever FindChars returns.
    /// </summary>
    internal unsafe static uint FindInString(std.StdString* target, sbyte* _Ptr, uint _Off) {
        sbyte* end = _Ptr;
        while (*end != 0) {
            end++;
        }
        return FindChars(target, _Ptr, _Off, (uint)(end - _Ptr));
    }
    /// <summary>
    /// Moves _Right's contents into target and then resets _Right to an empty inline string. When
    /// both pointers are the same, nothing changes, so a self-move doesn't wipe the text.
    /// </summary>
    internal unsafe static std.StdString* MoveString(std.StdString* target, std.StdString* _Right) {
        if (target != _Right) {
            // A capacity of 16 or more means target's text is on the heap, so that buffer is
            // deleted before target is reset to empty inline.
            if (16u <= *(uint*)((nint)target + 20)) {
                delete(*(void**)target);
            }
            *(int*)((nint)target + 20) = 15;
            *(int*)((nint)target + 16) = 0;
            *(sbyte*)target = 0;
            // A short source lives inside the object, so its length plus one bytes are copied,
            // taking the terminator along. A long source hands over the heap pointer held in its
            // first four bytes, and the source copy is zeroed so the buffer has one owner.
            if (*(uint*)((nint)_Right + 20) < 16u) {
                memmove((void*)target, (void*)_Right, (uint)(*(int*)((nint)_Right + 16) + 1));
            } else {
                *(int*)target = *(int*)_Right;
                *(int*)_Right = 0;
            }
            *(int*)((nint)target + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)target + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 20) = 15;
            *(int*)((nint)_Right + 16) = 0;
            *(sbyte*)_Right = 0;
        }
        return target;
    }
    /// <summary>
    /// Same as the other overload, but growth fills with _Ch. Example: "ab" resized to 4 with '-'
    /// becomes "ab--".
    /// </summary>
    internal unsafe static void ResizeString(std.StdString* target, uint _Newsize, sbyte _Ch) {
        uint length = *(uint*)((nint)target + 16);
        if (_Newsize <= length) {
            EraseChars(target, _Newsize, uint.MaxValue);
        } else {
            AppendChars(target, _Newsize - length, _Ch);
        }
    }
    /// <summary>
    /// Ignores target and returns the allocator pointer it was given.
    /// </summary>
    internal unsafe static std.CharAllocator* GetAllocator(std.StdString* target, std.CharAllocator* allocator) {
        return allocator;
    }
    internal unsafe static std.StdString* ForwardStdString(std.StdString* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Allocators here count as interchangeable: this always reports no difference and
    /// AllocatorsEqual always reports equality, whatever pointers are passed.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AllocatorsDiffer(std.CharAllocator* _Left, std.CharAllocator* _Right) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AllocatorsEqual(std.CharAllocator* left, std.CharAllocator* right) {
        return true;
    }
    /// <summary>
    /// Releases the buffer like FreeIntArray, then zeroes all three fields once more.
    /// </summary>
    internal unsafe static void DisposeIntArray(IntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Deletes nCount characters starting at the 1-based position nIndex. Nothing happens when
    /// nIndex is 0 or below, when it lies past the length measured up to the first zero byte, or
    /// when nCount is not positive. Example: on "abcdef", nIndex 2 and nCount 3 erase from offset 1
    /// and leave "aef". The same string is returned for chaining.
    /// </summary>
    internal unsafe static AnsiString* DeleteChars(AnsiString* target, int nIndex, int nCount) {
        if (nIndex > 0) {
            sbyte* text = 16u <= *(uint*)((nint)target + 20) ? *(sbyte**)target : (sbyte*)target;
            sbyte* end = text;
            while (*end != 0) {
                end++;
            }
            int length = (int)(end - text);
            if (nIndex <= length && nCount > 0) {
                EraseChars((std.StdString*)target, (uint)(nIndex - 1), (uint)nCount);
            }
        }
        return target;
    }
    /// <summary>
    /// Inserts str's text before the 1-based position nIndex, clamped into 1 through length + 1.
    /// Both lengths are measured up to the first zero byte. Example: inserting "XY" into "abc" at 0
    /// gives "XYabc", and at 10 gives "abcXY".
    /// </summary>
    internal unsafe static AnsiString* InsertString(AnsiString* target, AnsiString* str, int nIndex) {
        if (nIndex <= 0) {
            nIndex = 1;
        }
        sbyte* text = 16u <= *(uint*)((nint)target + 20) ? *(sbyte**)target : (sbyte*)target;
        sbyte* textEnd = text;
        while (*textEnd != 0) {
            textEnd++;
        }
        int length = (int)(textEnd - text);
        if (nIndex > length) {
            nIndex = length + 1;
        }
        sbyte* source = 16u <= *(uint*)((nint)str + 20) ? *(sbyte**)str : (sbyte*)str;
        sbyte* sourceEnd = source;
        while (*sourceEnd != 0) {
            sourceEnd++;
        }
        InsertChars((std.StdString*)target, (uint)(nIndex - 1), source, (uint)(sourceEnd - source));
        return target;
    }
    internal unsafe static void RegisterCleanup2() {
        _atexit_m((delegate*<void>)(&dbo));
    }
    /// <summary>
    /// Makes one EntityParamControl call for the given entity and returns 0 whatever that call
    /// does.
    /// </summary>
    internal unsafe static int ResetEntityState(int nEntyId) {
        EntityParamControl(nEntyId, 22, -1, 0, 0, 0, 0, 0);
        return 0;
    }
    /// <summary>
    /// Same call shape as ResetEntityState, aimed at the id held in g_nDataParentSpaceId, with 0
    /// where that method passes 22. It returns 0 regardless.
    /// </summary>
    internal unsafe static int ResetDefaultEntityState() {
        EntityParamControl(g_nDataParentSpaceId, 0, -1, 0, 0, 0, 0, 0);
        return 0;
    }
    /// <summary>
    /// Measures _Ptr up to its terminator and inserts those bytes at _Off, returning what
    /// InsertChars returns.
    /// </summary>
    internal unsafe static std.StdString* InsertCString(std.StdString* target, uint _Off, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        while (*end != 0) {
            end++;
        }
        return InsertChars(target, _Off, _Ptr, (uint)(end - _Ptr));
    }
    /// <summary>
    /// Reads the element buffer pointer at offset 0 and steps 64 bytes per string. The caller must
    /// keep _Pos within the vector's size, since it is not compared against anything.
    /// </summary>
    internal unsafe static AnsiString* StringVectorAt(std.AnsiStringVector* vector, uint _Pos) {
        return (AnsiString*)(*(byte**)vector + _Pos * 64u);
    }
    /// <summary>
    /// Same release sequence as DisposeIntArray, applied to the unsigned array.
    /// </summary>
    internal unsafe static void DisposeUIntArray(UIntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    internal unsafe static uint UIntArrayCount(UIntArray* array) {
        return *(uint*)((nint)array + 4);
    }
    internal unsafe static int* IntArrayData(IntArray* array) {
        return *(int**)((nint)array + 8);
    }
    /// <summary>
    /// Zeroes the header without freeing the buffer.
    /// </summary>
    internal unsafe static void ResetUIntArray(UIntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Same release steps as FreeIntArray.
    /// </summary>
    internal unsafe static void FreeUIntArray(UIntArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    /// <summary>
    /// Each line group is updated only when its id is positive, so ids of zero or below are left
    /// out. All groups get the same visibility flag, g_nGridShow.
    /// </summary>
    internal unsafe static int ApplyLineVisibility() {
        if (g_nGridLineId1 > 0) {
            VenusViewer.VVL_GeometryData.SetLineShowFlg(g_nGridLineId1, g_nGridShow);
        }
        if (g_nGridLineId2 > 0) {
            VenusViewer.VVL_GeometryData.SetLineShowFlg(g_nGridLineId2, g_nGridShow);
        }
        if (g_nGridLineId3 > 0) {
            VenusViewer.VVL_GeometryData.SetLineShowFlg(g_nGridLineId3, g_nGridShow);
        }
        if (g_nGridLineId4 > 0) {
            VenusViewer.VVL_GeometryData.SetLineShowFlg(g_nGridLineId4, g_nGridShow);
        }
        return 0;
    }
    /// <summary>
    /// Same release sequence as DisposeIntArray, applied to the point array.
    /// </summary>
    internal unsafe static void DisposeValueArray(Point3Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    internal unsafe static uint* UIntArrayData(UIntArray* array) {
        return *(uint**)((nint)array + 8);
    }
    /// <summary>
    /// Maps VI_Term's result to 0 or -1. The result starts at -1, and ~(-1) is 0, so a 0 from
    /// VI_Term gives 0 and any other value leaves -1.
    /// </summary>
    internal unsafe static int TerminateViewer() {
        int result = -1;
        if (VI_Term() == 0) {
            result = ~result;
        }
        return result;
    }
    internal unsafe static void RegisterCleanup3() {
        _atexit_m((delegate*<void>)(&ddm));
    }
    internal unsafe static void RegisterCleanup4() {
        _atexit_m((delegate*<void>)(&ddq));
    }
    internal unsafe static void RegisterCleanup5() {
        _atexit_m((delegate*<void>)(&dds));
    }
    internal unsafe static void RegisterCleanup6() {
        _atexit_m((delegate*<void>)(&ddu));
    }
    internal unsafe static void RegisterCleanup7() {
        _atexit_m((delegate*<void>)(&ddw));
    }
    internal unsafe static DVECT3* Vect3ArrayData(Vect3Array* array) {
        return *(DVECT3**)((nint)array + 8);
    }
    internal unsafe static DLINE3* Line3ArrayData(Line3Array* array) {
        return *(DLINE3**)((nint)array + 8);
    }
    /// <summary>
    /// Compares byte by byte until the first difference or a shared terminator and returns -1, 0 or
    /// 1. Bytes are signed, so a byte of 0x80 or above sorts below plain ASCII. Example: "abc"
    /// against "abd" stops at 'c' &lt; 'd', giving -1, and "ab" against "abc" stops at 0 &lt; 'c',
    /// also -1.
    /// </summary>
    internal unsafe static int CompareAnsiStrings(AnsiString* left, AnsiString* rhs) {
        sbyte* right = 16u <= *(uint*)((nint)rhs + 20) ? *(sbyte**)rhs : (sbyte*)rhs;
        sbyte* text = 16u <= *(uint*)((nint)left + 20) ? *(sbyte**)left : (sbyte*)left;
        while (*text == *right) {
            if (*text == 0) {
                return 0;
            }
            text++;
            right++;
        }
        return *text > *right ? 1 : -1;
    }
    /// <summary>
    /// Offset 0 with count uint.MaxValue assigns the whole of _Right.
    /// </summary>
    internal unsafe static std.StdString* AssignString(std.StdString* target, std.StdString* _Right) {
        return AssignSubstring(target, _Right, 0u, uint.MaxValue);
    }
    internal unsafe static void RegisterCleanup8() {
        _atexit_m((delegate*<void>)(&dfs));
    }
    internal unsafe static void RegisterCleanup9() {
        _atexit_m((delegate*<void>)(&dfu));
    }
    /// <summary>
    /// Empty header as with InitIntArray; nothing is allocated.
    /// </summary>
    internal unsafe static DoubleArray* InitBuffer(DoubleArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
        return array;
    }
    /// <summary>
    /// Same release steps as FreeIntArray.
    /// </summary>
    internal unsafe static void FreeBuffer(DoubleArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    /// <summary>
    /// Releases the buffer, then zeroes all three fields again.
    /// </summary>
    internal unsafe static void DisposeBuffer(DoubleArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Zeroes the header without freeing the buffer.
    /// </summary>
    internal unsafe static void ResetBuffer(DoubleArray* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Converts with the system ANSI code page, 0. The first MultiByteToWideChar call, with source
    /// length -1 and no output buffer, returns the wide length including the terminator. A string
    /// of that length is then made with SysAllocStringLen and filled by the second call. The caller
    /// owns the result and releases it with SysFreeString.
    /// </summary>
    internal unsafe static char* ToWideString(AnsiString* str) {
        sbyte* text = 16u <= *(uint*)((nint)str + 20) ? *(sbyte**)str : (sbyte*)str;
        int length = MultiByteToWideChar(0u, 0u, text, -1, null, 0);
        char* result = SysAllocStringLen(null, (uint)length);
        MultiByteToWideChar(0u, 0u, text, -1, result, length);
        return result;
    }
    internal unsafe static int SetCurrentDirectory(char* lpPathName) {
        return SetCurrentDirectoryW(lpPathName);
    }
    internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }
    /// <summary>
    /// Writes _C into _N consecutive wide chars and returns the start; with _N of 0 nothing is
    /// written.
    /// </summary>
    internal unsafe static char* wmemset(char* _S, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _C, uint _N) {
        char* target = _S;
        while (_N > 0u) {
            *target = _C;
            target++;
            _N = _N - 1u;
        }
        return _S;
    }
    /// <summary>
    /// Same fill as wmemset, using a separate counter.
    /// </summary>
    internal unsafe static char* FillChars(char* _First, uint _Count, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Ch) {
        char* target = _First;
        uint remaining = _Count;
        while (remaining > 0u) {
            *target = _Ch;
            target++;
            remaining = remaining - 1u;
        }
        return _First;
    }
    /// <summary>
    /// Wide strings keep their text inline while the capacity at offset 20 is below 8 characters,
    /// else through the pointer at offset 0. The caller must keep _Off within the length at offset
    /// 16.
    /// </summary>
    internal unsafe static char* WideStringAt(std.StdWideString* str, uint _Off) {
        char* text = 8u <= *(uint*)((nint)str + 20) ? *(char**)str : (char*)str;
        return text + _Off;
    }
    /// <summary>
    /// Shrinks by erasing from _Newsize onward, or grows by appending zero characters. Example:
    /// length 2 resized to 5 appends 3.
    /// </summary>
    internal unsafe static void ResizeWideString(std.StdWideString* str, uint _Newsize) {
        uint length = *(uint*)((nint)str + 16);
        if (_Newsize <= length) {
            EraseWideChars(str, _Newsize, uint.MaxValue);
        } else {
            AppendWideChars(str, _Newsize - length, '\0');
        }
    }
    /// <summary>
    /// Same as the other overload, but growth fills with _Ch.
    /// </summary>
    internal unsafe static void ResizeWideString(std.StdWideString* str, uint _Newsize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Ch) {
        uint length = *(uint*)((nint)str + 16);
        if (_Newsize <= length) {
            EraseWideChars(str, _Newsize, uint.MaxValue);
        } else {
            AppendWideChars(str, _Newsize - length, _Ch);
        }
    }
    /// <summary>
    /// Overwrites _Count characters from _Off in place with _Ch; the length at offset 16 is not
    /// changed, so the range must already lie within the text. A count of 1 takes a single store,
    /// and a count of 0 writes nothing.
    /// </summary>
    internal unsafe static void FillWideString(std.StdWideString* str, uint _Off, uint _Count, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Ch) {
        char* text = 8u <= *(uint*)((nint)str + 20) ? *(char**)str : (char*)str;
        if (_Count == 1u) {
            text[_Off] = _Ch;
        } else {
            char* target = text + _Off;
            for (uint remaining = _Count; remaining > 0u; remaining--) {
                *target = _Ch;
                target++;
            }
        }
    }
    internal unsafe static D3DXVECTOR3* AddressOfVector(D3DXVECTOR3* vector) {
        return vector;
    }
    internal unsafe static D3DXPLANE* AddressOfPlane(D3DXPLANE* plane) {
        return plane;
    }
    /// <summary>
    /// With id -1, the three pointers are only stored in the globals and 0 is returned. For any
    /// other id, pCol, pMat and pTex are not read: the entity gets the pointers from the last -1
    /// call, so that call has to come first. Example: a call with -1, c, m, t, then one with 5 and
    /// three nulls, applies c, m and t to entity 5.
    /// </summary>
    internal unsafe static int SetEntityColMatTex(int nEntyId, int* pCol, int* pMat, int* pTex) {
        if (nEntyId == -1) {
            g_pEntityCol = pCol;
            g_pEntityMat = pMat;
            g_pEntityTex = pTex;
            return 0;
        }
        return VenusViewer.VVL_Entity.SetColMatTex(nEntyId, g_pEntityCol, g_pEntityMat, g_pEntityTex);
    }
    /// <summary>
    /// Id -1 sets the stored pointers to null; any other id applies whatever is stored now.
    /// Resetting an entity therefore takes a -1 call first.
    /// </summary>
    internal unsafe static int ResetEntityColMatTex(int nEntyId) {
        int result;
        if (nEntyId == -1) {
            g_pEntityCol = null;
            g_pEntityMat = null;
            g_pEntityTex = null;
            result = 0;
        } else {
            result = VenusViewer.VVL_Entity.SetColMatTex(nEntyId, g_pEntityCol, g_pEntityMat, g_pEntityTex);
        }
        return result;
    }
    internal unsafe static int ShowEntity(int nEntyId) {
        return VenusViewer.VVL_Entity.Show(nEntyId);
    }
    internal unsafe static int HideEntity(int nEntyId) {
        return VenusViewer.VVL_Entity.NoShow(nEntyId);
    }
    /// <summary>
    /// Works like SetEntityColMatTex. Id -1 stores cSelect in g_cEntitySelect and returns 0, while
    /// any other id ignores cSelect and passes the stored flag to VI_UpdDspLstFlag.
    /// </summary>
    internal unsafe static int SetEntitySelect(int nEntyId, sbyte cSelect) {
        if (nEntyId == -1) {
            g_cEntitySelect = cSelect;
            return 0;
        }
        return VI_UpdDspLstFlag(nEntyId, g_cEntitySelect);
    }
    /// <summary>
    /// Id -1 clears the stored flag to 0; other ids apply the flag stored now.
    /// </summary>
    internal unsafe static int ResetEntitySelect(int nEntyId) {
        int result;
        if (nEntyId == -1) {
            g_cEntitySelect = 0;
            result = 0;
        } else {
            result = VI_UpdDspLstFlag(nEntyId, g_cEntitySelect);
        }
        return result;
    }
    internal unsafe static int UpdateEntityDefault(int nEntyId) {
        return dgx(nEntyId, -1);
    }
    /// <summary>
    /// Passes every argument unchanged to FormatMessageW; CreateDirectory and CopyFile below do the
    /// same with their W functions.
    /// </summary>
    internal unsafe static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments) {
        return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }
    internal unsafe static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes) {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }
    internal unsafe static int CopyFile(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists) {
        return CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
    }
    /// <summary>
    /// Reads the unit buffer pointer at offset 8 and steps 272 bytes per unit. The caller must keep
    /// idx within the unit count, since nothing checks it.
    /// </summary>
    internal unsafe static ViPartsUnit* PartsUnitAt(ViPartsUnits* units, int idx) {
        return (ViPartsUnit*)(*(byte**)((nint)units + 8) + idx * 272);
    }
    internal unsafe static uint Vect3ArrayCount(Vect3Array* array) {
        return *(uint*)((nint)array + 4);
    }
    /// <summary>
    /// Releases the buffer, then zeroes all three fields again.
    /// </summary>
    internal unsafe static void DisposeVect2Array(Vect2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    internal unsafe static uint Vect2ArrayCount(Vect2Array* array) {
        return *(uint*)((nint)array + 4);
    }
    internal unsafe static DVECT2* Vect2ArrayData(Vect2Array* array) {
        return *(DVECT2**)((nint)array + 8);
    }
    /// <summary>
    /// When the reserved size at offset 0 is below idx + 1, reserves that many through
    /// ReserveVect2Array, then returns the entry at 16 bytes each. Example: idx 3 lies 48 bytes
    /// into the buffer.
    /// </summary>
    internal unsafe static DVECT2* Vect2ArrayAt(Vect2Array* array, int idx) {
        int required = idx + 1;
        if ((uint)required > *(uint*)array) {
            ReserveVect2Array(array, (uint)required);
        }
        return (DVECT2*)(*(byte**)((nint)array + 8) + idx * 16);
    }
    /// <summary>
    /// Same growth rule as IntArrayAt, through ReserveUIntArray.
    /// </summary>
    internal unsafe static uint* UIntArrayAt(UIntArray* array, int idx) {
        int required = idx + 1;
        if ((uint)required > *(uint*)array) {
            ReserveUIntArray(array, (uint)required);
        }
        return *(uint**)((nint)array + 8) + idx;
    }
    internal unsafe static sbyte* CharArrayData(CharArray* array) {
        return *(sbyte**)((nint)array + 8);
    }
    internal unsafe static uint Line2ArrayCount(Line2Array* array) {
        return *(uint*)((nint)array + 4);
    }
    /// <summary>
    /// Like Vect2ArrayAt but 32 bytes per entry, so idx 2 lies 64 bytes in.
    /// </summary>
    internal unsafe static DLINE2* Line2ArrayAt(Line2Array* array, int idx) {
        int required = idx + 1;
        if ((uint)required > *(uint*)array) {
            ReserveLine2Array(array, (uint)required);
        }
        return (DLINE2*)(*(byte**)((nint)array + 8) + idx * 32);
    }
    internal unsafe static uint GetItemCount(eg* array) {
        return *(uint*)((nint)array + 4);
    }
    internal unsafe static uint PartsFigureCount(PartsFigureArray* array) {
        return *(uint*)((nint)array + 4);
    }
    /// <summary>
    /// Unlike the At methods above, this never grows the array: idx is used as given, at 24 bytes
    /// per figure, so it must be below the count.
    /// </summary>
    internal unsafe static ViPartsFigure* PartsFigureAt(PartsFigureArray* array, int idx) {
        return (ViPartsFigure*)(*(byte**)((nint)array + 8) + idx * 24);
    }
    /// <summary>
    /// Empty header as with InitIntArray; nothing is allocated.
    /// </summary>
    internal unsafe static Point2Array* InitPoint2Array(Point2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
        return array;
    }
    /// <summary>
    /// Same release steps as FreeIntArray.
    /// </summary>
    internal unsafe static void FreePoint2Array(Point2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    /// <summary>
    /// Releases the buffer, then zeroes all three fields again.
    /// </summary>
    internal unsafe static void DisposePoint2Array(Point2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Same steps as DisposePoint2Array.
    /// </summary>
    internal unsafe static void ClearPoint2Array(Point2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    internal unsafe static uint Point2ArrayCount(Point2Array* array) {
        return *(uint*)((nint)array + 4);
    }
    internal unsafe static DPOINT2* Point2ArrayData(Point2Array* array) {
        return *(DPOINT2**)((nint)array + 8);
    }
    /// <summary>
    /// Grows through ReservePoint2Array when idx + 1 exceeds the reserved size, then returns the
    /// point at 16 bytes each.
    /// </summary>
    internal unsafe static DPOINT2* Point2ArrayAt(Point2Array* array, int idx) {
        int required = idx + 1;
        if ((uint)required > *(uint*)array) {
            ReservePoint2Array(array, (uint)required);
        }
        return (DPOINT2*)(*(byte**)((nint)array + 8) + idx * 16);
    }
    /// <summary>
    /// Zeroes the header without freeing the buffer.
    /// </summary>
    internal unsafe static void ResetVect2Array(Vect2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    internal unsafe static void FreeVect2Array(Vect2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    /// <summary>
    /// Zeroes the header without freeing the buffer.
    /// </summary>
    internal unsafe static void ResetPoint2Array(Point2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    /// <summary>
    /// Same release steps as FreeIntArray.
    /// </summary>
    internal unsafe static void ReleasePoint2Array(Point2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    /// <summary>
    /// Same release steps as FreeIntArray.
    /// </summary>
    internal unsafe static void FreeLine2Array(Line2Array* array) {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        void* data = *(void**)((nint)array + 8);
        if (data != null) {
            free(data);
            *(int*)((nint)array + 8) = 0;
        }
    }
    internal unsafe static void RegisterCleanup10() {
        _atexit_m((delegate*<void>)(&dii));
    }
}
