// Stand-in for the native Venus engine's growable arrays (the list routines that VenusViewer's list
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
    internal static unsafe void ReservePoint3Array(Point3Array* list, uint required) { ListGrow(list, 24, required); }
    internal static unsafe void ReserveIntArray(IntArray* list, uint required) { ListGrow(list, 4, required); }
    internal static unsafe void ReserveUIntArray(UIntArray* list, uint required) { ListGrow(list, 4, required); }
    internal static unsafe void ReserveVect3Array(Vect3Array* list, uint required) { ListGrow(list, 24, required); }
    internal static unsafe void ReserveLine3Array(Line3Array* list, uint required) { ListGrow(list, 48, required); }
    internal static unsafe void ReserveVect2Array(Vect2Array* list, uint required) { ListGrow(list, 16, required); }
    internal static unsafe void ReserveLine2Array(Line2Array* list, uint required) { ListGrow(list, 32, required); }
    internal static unsafe void ReservePoint2Array(Point2Array* list, uint required) { ListGrow(list, 16, required); }

    // ---- add (a copy of the element; an int argument is the element's address) ----
    internal static unsafe void Point3ArrayAdd(Point3Array* list, DPOINT3* elem) { ListAdd(list, 24, elem); }
    internal static unsafe void Point3ArrayAdd(Point3Array* list, int elem) { ListAdd(list, 24, (void*)(uint)elem); }
    internal static unsafe void UIntArrayAdd(UIntArray* list, int elem) { ListAdd(list, 4, (void*)(uint)elem); }
    internal static unsafe void Vect3ArrayAdd(Vect3Array* list, DVECT3* elem) { ListAdd(list, 24, elem); }
    internal static unsafe void Line3ArrayAdd(Line3Array* list, DLINE3* elem) { ListAdd(list, 48, elem); }
    internal static unsafe void Vect2ArrayAdd(Vect2Array* list, DVECT2* elem) { ListAdd(list, 16, elem); }
    internal static unsafe void Vect2ArrayAdd(Vect2Array* list, int elem) { ListAdd(list, 16, (void*)(uint)elem); }
    internal static unsafe void Point2ArrayAdd(Point2Array* list, DPOINT2* elem) { ListAdd(list, 16, elem); }
    internal static unsafe void Line2ArrayAdd(Line2Array* list, DLINE2* elem) { ListAdd(list, 32, elem); }
    internal static unsafe void DoublesAdd(DoubleArray* list, double* elem) { ListAdd(list, 8, elem); }

    /// <summary>Appends count ints from data.</summary>
    internal static unsafe void IntArrayAddRange(IntArray* list, uint count, int* data)
    {
        for (uint i = 0; i < count; i++)
        {
            ListAdd(list, 4, data + i);
        }
    }

    // ---- delete at an index (later elements move down) ----
    internal static unsafe void Point3ArrayRemoveAt(Point3Array* list, uint idx) { ListDelete(list, 24, idx); }
    internal static unsafe void IntArrayRemoveAt(IntArray* list, uint idx) { ListDelete(list, 4, idx); }

    /// <summary>Element idx, growing the capacity so that idx is addressable.</summary>
    internal static unsafe int* IntArrayElementAt(IntArray* list, int idx)
    {
        ListGrow(list, 4, (uint)idx + 1u);
        return (int*)*(uint*)((byte*)list + 8) + idx;
    }
}
