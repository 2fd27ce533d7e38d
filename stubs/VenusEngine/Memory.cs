// Stand-in for the native Venus engine's C runtime heap (new, delete, malloc, free, the engine's
// private memory VB_FreePrivMem) and memory routines (memmove, memchr).
// VenusViewer keeps native pointers in 32-bit integers, so every block handed out lies below 2 GiB: one
// arena is reserved with mmap at a low fixed address, and blocks are carved from it in size
// classes of powers of two (an 8-byte header before each block holds its class).
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    private const long ArenaSize = 512L * 1024 * 1024;
    private const int HeaderSize = 8;
    private static readonly object arenaLock = new object();
    private static long arenaBase;
    private static long arenaNext;
    private static readonly long[] freeLists = new long[40];

    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
    [DllImport("libc")]
    private static extern int munmap(IntPtr addr, UIntPtr length);

    /// <summary>
    /// Reserves the arena at the first free low address (MAP_FIXED_NOREPLACE, and a hint where
    /// the kernel does not know that flag). An address at or above 2 GiB is refused.
    /// </summary>
    private static void ReserveArena()
    {
        const int PROT_READ_WRITE = 3, MAP_PRIVATE = 0x02, MAP_ANONYMOUS = 0x20, MAP_NORESERVE = 0x4000, MAP_FIXED_NOREPLACE = 0x100000;
        for (long addr = 0x10000000; addr + ArenaSize <= 0x80000000L; addr += 0x08000000)
        {
            IntPtr p = mmap(new IntPtr(addr), new UIntPtr((ulong)ArenaSize), PROT_READ_WRITE,
                MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, IntPtr.Zero);
            long got = p.ToInt64();
            if (got == -1)
            {
                continue;
            }
            if (got == addr)
            {
                arenaBase = got;
                arenaNext = got;
                return;
            }
            munmap(p, new UIntPtr((ulong)ArenaSize));
        }
        throw new OutOfMemoryException("VenusEngine: no memory below 2 GiB");
    }

    /// <summary>Allocates a zeroed block below 2 GiB.</summary>
    internal static unsafe void* malloc(uint size)
    {
        int cls = 4;
        while ((1L << cls) < size + HeaderSize)
        {
            cls++;
        }
        long block;
        lock (arenaLock)
        {
            if (arenaBase == 0)
            {
                ReserveArena();
            }
            block = freeLists[cls];
            if (block != 0)
            {
                freeLists[cls] = *(long*)(block + HeaderSize);
            }
            else
            {
                if (arenaNext + (1L << cls) > arenaBase + ArenaSize)
                {
                    throw new OutOfMemoryException("VenusEngine: arena exhausted");
                }
                block = arenaNext;
                arenaNext += 1L << cls;
            }
        }
        *(long*)block = cls;
        byte* p = (byte*)(block + HeaderSize);
        for (long i = 0, n = (1L << cls) - HeaderSize; i < n; i += 8)
        {
            *(long*)(p + i) = 0;
        }
        return p;
    }

    internal static unsafe void* @new(uint size)
    {
        return malloc(size);
    }

    internal static unsafe void free(void* p)
    {
        if (p == null)
        {
            return;
        }
        long block = (long)p - HeaderSize;
        lock (arenaLock)
        {
            int cls = (int)*(long*)block;
            *(long*)(block + HeaderSize) = freeLists[cls];
            freeLists[cls] = block;
        }
    }

    /// <summary>A pointer held as a 32-bit integer.</summary>
    internal static unsafe void free(uint p)
    {
        free((void*)p);
    }

    internal static unsafe void delete(void* p)
    {
        free(p);
    }

    internal static unsafe void delete(int p)
    {
        free((void*)(uint)p);
    }

    /// <summary>Placement delete: the memory belongs to the caller, nothing is freed.</summary>
    internal static unsafe void delete(void* p, void* place)
    {
    }

    /// <summary>Grows a block, keeping its bytes.</summary>
    internal static unsafe void* realloc(void* p, uint size)
    {
        void* q = malloc(size);
        if (p != null)
        {
            long oldSize = (1L << (int)*(long*)((long)p - HeaderSize)) - HeaderSize;
            Buffer.MemoryCopy(p, q, size, Math.Min(oldSize, size));
            free(p);
        }
        return q;
    }

    /// <summary>The engine's private memory (structures it filled for the caller).</summary>
    internal static unsafe void VB_FreePrivMem(void* p)
    {
        free(p);
    }

    internal static unsafe void* memmove(void* dst, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dst, count, count);
        return dst;
    }

    internal static unsafe void* memchr(void* buf, sbyte ch, uint count)
    {
        sbyte* p = (sbyte*)buf;
        for (uint i = 0; i < count; i++)
        {
            if (p[i] == ch)
            {
                return p + i;
            }
        }
        return null;
    }
}
