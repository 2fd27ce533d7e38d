// Stand-in for the native Venus engine's string containers: the C++ standard library routines over
// std::string (std.StdString), std::wstring (std.StdWideString), AnsiString (a std::string first, 64 bytes in all),
// std::vector<AnsiString> (std.AnsiStringVector) and TStringList (a vector of AnsiString), in their 32-bit
// layouts: text inline while the capacity at +20 is below the inline size (16 bytes), else a
// 32-bit pointer at +0 to a heap buffer; length at +16. Names are those VenusViewer's code calls.
using System;
using System.Text;

internal partial class Module1
{
    private const uint npos = uint.MaxValue;

    // ---- basic_string over elements of es bytes (1: string, 2: wstring) ----

    private static unsafe uint StrLen(void* s) { return *(uint*)((byte*)s + 16); }
    private static unsafe uint StrCap(void* s) { return *(uint*)((byte*)s + 20); }

    private static unsafe byte* StrBuf(void* s, int es)
    {
        return StrCap(s) >= 16u / (uint)es ? (byte*)*(uint*)s : (byte*)s;
    }

    private static unsafe void StrInitEmpty(void* s, int es)
    {
        for (int i = 0; i < 16; i++)
        {
            ((byte*)s)[i] = 0;
        }
        *(uint*)((byte*)s + 16) = 0;
        *(uint*)((byte*)s + 20) = 16u / (uint)es - 1u;
    }

    private static unsafe void StrSetLen(void* s, int es, uint len)
    {
        *(uint*)((byte*)s + 16) = len;
        byte* end = StrBuf(s, es) + len * es;
        for (int i = 0; i < es; i++)
        {
            end[i] = 0;
        }
    }

    /// <summary>Makes room for n elements (plus the terminator), keeping the text.</summary>
    private static unsafe void StrReserve(void* s, int es, uint n)
    {
        uint cap = StrCap(s);
        if (n <= cap)
        {
            return;
        }
        uint newCap = Math.Max(n | 15u, cap + cap / 2);
        byte* heap = (byte*)malloc((newCap + 1) * (uint)es);
        byte* old = StrBuf(s, es);
        uint len = StrLen(s);
        Buffer.MemoryCopy(old, heap, (len + 1) * es, (len + 1) * es);
        if (cap >= 16u / (uint)es)
        {
            free(old);
        }
        for (int i = 4; i < 16; i++)
        {
            ((byte*)s)[i] = 0;
        }
        *(uint*)s = (uint)heap;
        *(uint*)((byte*)s + 20) = newCap;
    }

    private static unsafe void StrAssign(void* s, int es, byte* src, uint count)
    {
        byte[] tmp = new byte[count * es];
        for (int i = 0; i < tmp.Length; i++)
        {
            tmp[i] = src[i];
        }
        StrReserve(s, es, count);
        byte* buf = StrBuf(s, es);
        for (int i = 0; i < tmp.Length; i++)
        {
            buf[i] = tmp[i];
        }
        StrSetLen(s, es, count);
    }

    private static unsafe void StrInsert(void* s, int es, uint off, byte* src, uint count)
    {
        uint len = StrLen(s);
        if (off > len)
        {
            // std::string::insert reports an offset past the end with std::out_of_range, and a
            // result longer than max_size() with std::length_error. This stub throws
            // ArgumentOutOfRangeException for the first case and makes no length check.
            throw new ArgumentOutOfRangeException("off");
        }
        byte[] tmp = new byte[count * es];
        for (int i = 0; i < tmp.Length; i++)
        {
            tmp[i] = src[i];
        }
        StrReserve(s, es, len + count);
        byte* buf = StrBuf(s, es);
        Buffer.MemoryCopy(buf + off * es, buf + (off + count) * es, (len - off) * es, (len - off) * es);
        for (int i = 0; i < tmp.Length; i++)
        {
            buf[off * es + i] = tmp[i];
        }
        StrSetLen(s, es, len + count);
    }

    private static unsafe void StrErase(void* s, int es, uint off, uint count)
    {
        uint len = StrLen(s);
        if (off > len)
        {
            throw new ArgumentOutOfRangeException("off");
        }
        count = Math.Min(count, len - off);
        byte* buf = StrBuf(s, es);
        Buffer.MemoryCopy(buf + (off + count) * es, buf + off * es, (len - off - count) * es, (len - off - count) * es);
        StrSetLen(s, es, len - count);
    }

    private static unsafe void StrAppendFill(void* s, int es, uint count, int ch)
    {
        uint len = StrLen(s);
        StrReserve(s, es, len + count);
        byte* buf = StrBuf(s, es);
        for (uint i = 0; i < count; i++)
        {
            if (es == 1)
            {
                buf[len + i] = (byte)ch;
            }
            else
            {
                ((char*)buf)[len + i] = (char)ch;
            }
        }
        StrSetLen(s, es, len + count);
    }

    private static unsafe void StrFree(void* s, int es)
    {
        if (StrCap(s) >= 16u / (uint)es)
        {
            free((void*)*(uint*)s);
        }
        StrInitEmpty(s, es);
    }

    // ---- std::string ----

    /// <summary>assign(_Ptr, _Count)</summary>
    internal static unsafe void AssignChars(std.StdString* target, sbyte* _Ptr, uint _Count)
    {
        StrAssign(target, 1, (byte*)_Ptr, _Count);
    }

    /// <summary>assign(_Right, _Roff, _Count)</summary>
    internal static unsafe void AssignChars(std.StdString* target, std.StdString* _Right, uint _Roff, uint _Count)
    {
        AssignSubstring(target, _Right, _Roff, _Count);
    }

    /// <summary>assign(_Right, _Roff, _Count), returning the target</summary>
    internal static unsafe std.StdString* AssignSubstring(std.StdString* target, std.StdString* _Right, uint _Roff, uint _Count)
    {
        uint len = StrLen(_Right);
        if (_Roff > len)
        {
            throw new ArgumentOutOfRangeException("_Roff");
        }
        StrAssign(target, 1, StrBuf(_Right, 1) + _Roff, Math.Min(_Count, len - _Roff));
        return target;
    }

    /// <summary>append(_Count, _Ch)</summary>
    internal static unsafe void AppendChars(std.StdString* target, uint _Count, sbyte _Ch)
    {
        StrAppendFill(target, 1, _Count, _Ch);
    }

    /// <summary>erase(_Off, _Count)</summary>
    internal static unsafe void EraseChars(std.StdString* target, uint _Off, uint _Count)
    {
        StrErase(target, 1, _Off, _Count);
    }

    /// <summary>compare(_Off, _Length, _Ptr, _Count): negative, 0 or positive</summary>
    internal static unsafe int CompareChars(std.StdString* target, uint _Off, uint _Length, sbyte* _Ptr, uint _Count)
    {
        uint len = StrLen(target);
        if (_Off > len)
        {
            throw new ArgumentOutOfRangeException("_Off");
        }
        _Length = Math.Min(_Length, len - _Off);
        byte* a = StrBuf(target, 1) + _Off;
        uint n = Math.Min(_Length, _Count);
        for (uint i = 0; i < n; i++)
        {
            if (a[i] != ((byte*)_Ptr)[i])
            {
                return a[i] < ((byte*)_Ptr)[i] ? -1 : 1;
            }
        }
        return _Length < _Count ? -1 : (_Length == _Count ? 0 : 1);
    }

    /// <summary>find(_Ptr, _Off, _Count): position or npos</summary>
    internal static unsafe uint FindChars(std.StdString* target, sbyte* _Ptr, uint _Off, uint _Count)
    {
        uint len = StrLen(target);
        byte* buf = StrBuf(target, 1);
        if (_Count == 0)
        {
            return _Off <= len ? _Off : npos;
        }
        for (uint i = _Off; _Count <= len && i <= len - _Count; i++)
        {
            uint j = 0;
            while (j < _Count && buf[i + j] == ((byte*)_Ptr)[j])
            {
                j++;
            }
            if (j == _Count)
            {
                return i;
            }
        }
        return npos;
    }

    /// <summary>insert(_Off, _Ptr, _Count)</summary>
    internal static unsafe std.StdString* InsertChars(std.StdString* target, uint _Off, sbyte* _Ptr, uint _Count)
    {
        StrInsert(target, 1, _Off, (byte*)_Ptr, _Count);
        return target;
    }

    // ---- std::wstring ----

    /// <summary>assign(_Right, _Roff, _Count)</summary>
    internal static unsafe void AssignWideChars(std.TextBuffer* target, std.TextBuffer* _Right, uint _Roff, uint _Count)
    {
        uint len = StrLen(_Right);
        if (_Roff > len)
        {
            throw new ArgumentOutOfRangeException("_Roff");
        }
        StrAssign(target, 2, StrBuf(_Right, 2) + _Roff * 2, Math.Min(_Count, len - _Roff));
    }

    /// <summary>erase(_Off, _Count)</summary>
    internal static unsafe void EraseWideChars(std.StdWideString* target, uint _Off, uint _Count)
    {
        StrErase(target, 2, _Off, _Count);
    }

    /// <summary>append(_Count, _Ch)</summary>
    internal static unsafe void AppendWideChars(std.StdWideString* target, uint _Count, char _Ch)
    {
        StrAppendFill(target, 2, _Count, _Ch);
    }

    // ---- AnsiString ----

    /// <summary>Copy-constructs an AnsiString.</summary>
    internal static unsafe void CopyAnsiString(AnsiString* self, AnsiString* source)
    {
        StrInitEmpty(self, 1);
        StrAssign(self, 1, StrBuf(source, 1), StrLen(source));
        Buffer.MemoryCopy((byte*)source + 28, (byte*)self + 28, 36, 36);
    }

    /// <summary>Destroys an AnsiString (frees its text, leaves it empty).</summary>
    internal static unsafe void DestroyAnsiString(AnsiString* self)
    {
        StrFree(self, 1);
    }

    /// <summary>Uninitialized copy of [_First, _Last) to _Dest; returns the end of the copies.</summary>
    internal static unsafe AnsiString* ConstructStringRange(AnsiString* _First, AnsiString* _Last, AnsiString* _Dest, std.AnsiStringAllocator* _Al, int unused, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; _First != _Last; _First = (AnsiString*)((byte*)_First + 64), _Dest = (AnsiString*)((byte*)_Dest + 64))
        {
            CopyAnsiString(_Dest, _First);
        }
        return _Dest;
    }

    /// <summary>Rotates [_First, _Last) so that _Mid comes first (elements move bitwise).</summary>
    internal static unsafe void RotateStrings(AnsiString* _First, AnsiString* _Mid, AnsiString* _Last, int unused1, int unused2)
    {
        ReverseStrings(_First, _Mid);
        ReverseStrings(_Mid, _Last);
        ReverseStrings(_First, _Last);
    }

    private static unsafe void ReverseStrings(AnsiString* first, AnsiString* last)
    {
        byte* a = (byte*)first;
        byte* b = (byte*)last - 64;
        for (; a < b; a += 64, b -= 64)
        {
            for (int i = 0; i < 64; i++)
            {
                byte t = a[i];
                a[i] = b[i];
                b[i] = t;
            }
        }
    }

    // ---- std::vector<AnsiString>, TStringList ----

    private static unsafe uint VecFirst(void* v) { return *(uint*)v; }
    private static unsafe uint VecLast(void* v) { return *(uint*)((byte*)v + 4); }
    private static unsafe uint VecEnd(void* v) { return *(uint*)((byte*)v + 8); }

    /// <summary>Grows the storage to hold _Count more elements.</summary>
    internal static unsafe void GrowStringVector(std.AnsiStringVector* vector, uint _Count)
    {
        uint size = (VecLast(vector) - VecFirst(vector)) / 64u;
        uint cap = (VecEnd(vector) - VecFirst(vector)) / 64u;
        if (size + _Count <= cap)
        {
            return;
        }
        uint newCap = Math.Max(size + _Count, cap + cap / 2);
        byte* data = (byte*)malloc(newCap * 64u);
        if (VecFirst(vector) != 0)
        {
            Buffer.MemoryCopy((void*)VecFirst(vector), data, size * 64L, size * 64L);
            free(VecFirst(vector));
        }
        *(uint*)vector = (uint)data;
        *(uint*)((byte*)vector + 4) = (uint)data + size * 64u;
        *(uint*)((byte*)vector + 8) = (uint)data + newCap * 64u;
    }

    /// <summary>insert(_Where, _Val); *result is the inserted element.</summary>
    internal static unsafe void StringVectorInsertValue(std.AnsiStringVector* vector, std.AnsiStringVectorIterator* result, std.AnsiStringVectorConstIterator _Where, AnsiString* _Val)
    {
        AnsiString* val = (AnsiString*)malloc(64);
        CopyAnsiString(val, _Val);
        uint index = (*(uint*)&_Where - VecFirst(vector)) / 64u;
        GrowStringVector(vector, 1u);
        byte* slot = (byte*)VecFirst(vector) + index * 64u;
        byte* last = (byte*)VecLast(vector);
        Buffer.MemoryCopy(slot, slot + 64, last - slot, last - slot);
        Buffer.MemoryCopy(val, slot, 64, 64);
        free(val);
        *(uint*)((byte*)vector + 4) = VecLast(vector) + 64u;
        *(uint*)result = (uint)slot;
    }

    /// <summary>Destroys a TStringList: every string and the storage.</summary>
    internal static unsafe void DestroyStringList(TStringList* list)
    {
        for (uint p = VecFirst(list); p != 0 && p < VecLast(list); p += 64u)
        {
            DestroyAnsiString((AnsiString*)p);
        }
        if (VecFirst(list) != 0)
        {
            free(VecFirst(list));
        }
        *(uint*)list = 0;
        *(uint*)((byte*)list + 4) = 0;
        *(uint*)((byte*)list + 8) = 0;
    }

    /// <summary>TStringList::Sort: ascending, ignoring case.</summary>
    internal static unsafe void StringListSort(TStringList* list)
    {
        uint count = StringListCount(list);
        string[] items = new string[count];
        byte[][] raw = new byte[count][];
        for (uint i = 0; i < count; i++)
        {
            AnsiString* s = StringListAt(list, i);
            items[i] = AnsiText(s);
            raw[i] = new byte[64];
            for (int b = 0; b < 64; b++)
            {
                raw[i][b] = ((byte*)s)[b];
            }
        }
        int[] order = new int[count];
        for (int i = 0; i < order.Length; i++)
        {
            order[i] = i;
        }
        Array.Sort(order, (a, b) =>
        {
            int c = string.Compare(items[a], items[b], StringComparison.OrdinalIgnoreCase);
            return c != 0 ? c : a.CompareTo(b);
        });
        for (uint i = 0; i < count; i++)
        {
            byte* s = (byte*)StringListAt(list, i);
            for (int b = 0; b < 64; b++)
            {
                s[b] = raw[order[i]][b];
            }
        }
    }

    /// <summary>TStringList::Move: the string at nFrom moves to nTo. Indexes out of range do nothing.</summary>
    internal static unsafe void StringListMove(TStringList* list, int nFrom, int nTo)
    {
        uint count = StringListCount(list);
        if (nFrom == nTo || (uint)nFrom >= count || (uint)nTo >= count)
        {
            return;
        }
        if (nFrom < nTo)
        {
            RotateStrings(StringListAt(list, (uint)nFrom), StringListAt(list, (uint)nFrom + 1), StringListAt(list, (uint)nTo + 1), 0, 0);
        }
        else
        {
            RotateStrings(StringListAt(list, (uint)nTo), StringListAt(list, (uint)nFrom), StringListAt(list, (uint)nFrom + 1), 0, 0);
        }
    }

    // ---- conversions used by the stand-in to hand text to VenusViewer and read text from it ----

    private static Encoding ansiEncoding;

    /// <summary>The ANSI code page of the engine's strings (Shift_JIS).</summary>
    internal static Encoding AnsiEncoding
    {
        get
        {
            if (ansiEncoding == null)
            {
                try
                {
                    ansiEncoding = Encoding.GetEncoding(932);
                }
                catch (Exception)
                {
                    // .NET Core and later supply code page 932 only after
                    // CodePagesEncodingProvider is registered. Where it cannot be loaded, this
                    // stub reads and writes every AnsiString as UTF-8 instead of the Windows
                    // Japanese ANSI code page.
                    ansiEncoding = Encoding.UTF8;
                }
            }
            return ansiEncoding;
        }
    }

    internal static unsafe string AnsiText(sbyte* text)
    {
        if (text == null)
        {
            return null;
        }
        int n = 0;
        while (text[n] != 0)
        {
            n++;
        }
        return AnsiEncoding.GetString((byte*)text, n);
    }

    /// <summary>The text of an AnsiString (std.StdString) up to its length.</summary>
    internal static unsafe string AnsiText(void* s)
    {
        if (s == null)
        {
            return null;
        }
        return AnsiEncoding.GetString(StrBuf(s, 1), (int)StrLen(s));
    }

    /// <summary>Makes room for n bytes in an AnsiString, keeping its text (reserve()).</summary>
    internal static unsafe void AnsiReserve(void* s, uint n)
    {
        if (s != null)
        {
            StrReserve(s, 1, n);
        }
    }

    /// <summary>The NUL-terminated text of an AnsiString (c_str()).</summary>
    internal static unsafe sbyte* AnsiCString(void* s)
    {
        return s == null ? null : (sbyte*)StrBuf(s, 1);
    }

    /// <summary>Writes text into an AnsiString (std.StdString). A null target is skipped.</summary>
    internal static unsafe void SetAnsiText(void* s, string text)
    {
        if (s == null)
        {
            return;
        }
        byte[] bytes = AnsiEncoding.GetBytes(text ?? "");
        fixed (byte* p = bytes)
        {
            StrAssign(s, 1, p, (uint)bytes.Length);
        }
    }

    internal static unsafe uint StringListCount(TStringList* list)
    {
        return (VecLast(list) - VecFirst(list)) / 64u;
    }

    internal static unsafe AnsiString* StringListAt(TStringList* list, uint index)
    {
        return (AnsiString*)(VecFirst(list) + index * 64u);
    }

    /// <summary>Appends a copy of the text (push_back of std::vector&lt;AnsiString&gt;).</summary>
    internal static unsafe void StringListAdd(TStringList* list, string text)
    {
        AnsiString* tmp = (AnsiString*)malloc(64);
        StrInitEmpty(tmp, 1);
        SetAnsiText(tmp, text);
        StringVectorAdd((std.AnsiStringVector*)list, tmp);
        DestroyAnsiString(tmp);
        free(tmp);
    }
}
