// Stand-in for the native Venus engine's growable arrays (the list routines that 011's list
// wrappers and ViVtx3/ViPolygon3 code call): {capacity@0, count@4, 32-bit data pointer@8},
// elements stored back to back. Growth keeps the count; adding appends a copy and counts it.
internal partial class Module1
{
    /// <summary>Makes the capacity at least required elements of es bytes; the data may move.</summary>
    private static unsafe void ListGrow(void* list, uint es, uint required)
    {
        uint cap = *(uint*)list;
        if (required <= cap)
        {
            return;
        }
        uint newCap = System.Math.Max(required, System.Math.Max(cap * 2, 4u));
        byte* data = (byte*)malloc(newCap * es);
        uint old = *(uint*)((byte*)list + 8);
        if (old != 0)
        {
            System.Buffer.MemoryCopy((void*)old, data, cap * es, cap * es);
            free(old);
        }
        *(uint*)list = newCap;
        *(uint*)((byte*)list + 8) = (uint)data;
    }

    private static unsafe void ListAdd(void* list, uint es, void* elem)
    {
        uint count = *(uint*)((byte*)list + 4);
        byte[] copy = new byte[es];
        for (int i = 0; i < es; i++)
        {
            copy[i] = ((byte*)elem)[i];
        }
        ListGrow(list, es, count + 1);
        byte* slot = (byte*)*(uint*)((byte*)list + 8) + count * es;
        for (int i = 0; i < es; i++)
        {
            slot[i] = copy[i];
        }
        *(uint*)((byte*)list + 4) = count + 1;
    }

    private static unsafe void ListDelete(void* list, uint es, uint idx)
    {
        uint count = *(uint*)((byte*)list + 4);
        if (idx >= count)
        {
            return;
        }
        byte* data = (byte*)*(uint*)((byte*)list + 8);
        System.Buffer.MemoryCopy(data + (idx + 1) * es, data + idx * es, (count - idx - 1) * es, (count - idx - 1) * es);
        *(uint*)((byte*)list + 4) = count - 1;
    }

    // ---- growth ----
    internal static unsafe void cvh(bc* list, uint required) { ListGrow(list, 24, required); }
    internal static unsafe void dao(hg* list, uint required) { ListGrow(list, 4, required); }
    internal static unsafe void dck(ba* list, uint required) { ListGrow(list, 4, required); }
    internal static unsafe void deb(bd* list, uint required) { ListGrow(list, 24, required); }
    internal static unsafe void dec(bg* list, uint required) { ListGrow(list, 48, required); }
    internal static unsafe void dib(be* list, uint required) { ListGrow(list, 16, required); }
    internal static unsafe void dic(bf* list, uint required) { ListGrow(list, 32, required); }
    internal static unsafe void dif(hh* list, uint required) { ListGrow(list, 16, required); }

    // ---- add (a copy of the element; an int argument is the element's address) ----
    internal static unsafe void cug(bc* list, DPOINT3* elem) { ListAdd(list, 24, elem); }
    internal static unsafe void cug(bc* list, int elem) { ListAdd(list, 24, (void*)(uint)elem); }
    internal static unsafe void dct(ba* list, int elem) { ListAdd(list, 4, (void*)(uint)elem); }
    internal static unsafe void ddx(bd* list, DVECT3* elem) { ListAdd(list, 24, elem); }
    internal static unsafe void ddz(bg* list, DLINE3* elem) { ListAdd(list, 48, elem); }
    internal static unsafe void dhh(be* list, DVECT2* elem) { ListAdd(list, 16, elem); }
    internal static unsafe void dhh(be* list, int elem) { ListAdd(list, 16, (void*)(uint)elem); }
    internal static unsafe void dhw(hh* list, DPOINT2* elem) { ListAdd(list, 16, elem); }
    internal static unsafe void dlk(bf* list, DLINE2* elem) { ListAdd(list, 32, elem); }
    internal static unsafe void DoublesAdd(bb* list, double* elem) { ListAdd(list, 8, elem); }

    /// <summary>Appends count ints from data.</summary>
    internal static unsafe void dce(hg* list, uint count, int* data)
    {
        for (uint i = 0; i < count; i++)
        {
            ListAdd(list, 4, data + i);
        }
    }

    // ---- delete at an index (later elements move down) ----
    internal static unsafe void cuh(bc* list, uint idx) { ListDelete(list, 24, idx); }
    internal static unsafe void dcf(hg* list, uint idx) { ListDelete(list, 4, idx); }

    /// <summary>Element idx, growing the capacity so that idx is addressable.</summary>
    internal static unsafe int* dal(hg* list, int idx)
    {
        ListGrow(list, 4, (uint)idx + 1u);
        return (int*)*(uint*)((byte*)list + 8) + idx;
    }
}
