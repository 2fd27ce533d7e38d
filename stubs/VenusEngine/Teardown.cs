// Stand-in for the native Venus engine's teardown routines: the destructors of its global objects
// (registered at exit by VenusViewer's Module1) and of the vertex/polygon/parts structures. The stand-in's
// globals hold no native objects, so the global teardowns have nothing to do; the structure
// teardowns free the lists the structures hold.
internal partial class Module1
{
    internal static void dac() { }
    internal static void dbo() { }
    internal static void ddm() { }
    internal static void ddq() { }
    internal static void dds() { }
    internal static void ddu() { }
    internal static void ddw() { }
    internal static void dfs() { }
    internal static void dfu() { }
    internal static void dii() { }
    internal static void dik() { }
    internal static void dim() { }
    internal static void dio() { }
    internal static void diq() { }
    internal static void djs() { }
    internal static void dms() { }
    internal static void dna() { }
    internal static void dnc() { }
    internal static void dpx() { }
    internal static void dpy() { }
    internal static void dpz() { }
    internal static void dqc() { }
    internal static void dqd() { }
    internal static void dqf() { }
    internal static void dqh() { }
    internal static void dqj() { }
    internal static void dql() { }
    internal static void dqn() { }
    internal static void dqp() { }
    internal static void dqr() { }
    internal static void dqt() { }
    internal static void dqv() { }
    internal static void dqx() { }
    internal static void dqz() { }
    internal static void drb() { }
    internal static void drd() { }
    internal static void drf() { }
    internal static void drj() { }
    internal static void drk() { }
    internal static void drl() { }
    internal static void dtn() { }
    internal static void dtw() { }
    internal static void dua() { }
    internal static void duc() { }
    internal static void due() { }
    internal static void dug() { }
    internal static void dui() { }

    private static unsafe void FreeList(byte* list)
    {
        uint data = *(uint*)(list + 8);
        if (data != 0)
        {
            free(data);
        }
        *(uint*)list = 0;
        *(uint*)(list + 4) = 0;
        *(uint*)(list + 8) = 0;
    }

    /// <summary>ViVtx3: vertices, texture coordinates and both index lists.</summary>
    internal static unsafe void DestroyViVtx3(ViVtx3* pVtx)
    {
        FreeList((byte*)pVtx + 168);
        FreeList((byte*)pVtx + 192);
        FreeList((byte*)pVtx + 204);
        FreeList((byte*)pVtx + 228);
    }

    /// <summary>ViPolygon3: the same lists as ViVtx3.</summary>
    internal static unsafe void DestroyViPolygon3(ViPolygon3* pPlg)
    {
        DestroyViVtx3((ViVtx3*)pPlg);
    }

    /// <summary>ViPartsMdl: the stand-in fills no parts model, so it holds nothing to free.</summary>
    internal static unsafe void DestroyViPartsMdl(ViPartsMdl* pMdl)
    {
    }

    /// <summary>Releases the engine's hold on a polygon read from a file (nothing is held here).</summary>
    internal static void ReleasePolygon(int pPlg)
    {
    }
}
