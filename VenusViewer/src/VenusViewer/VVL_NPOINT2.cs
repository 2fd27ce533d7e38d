/*
 * Wraps an NPOINT2 allocated with Module1.@new and exposes it as the public pointer pPnt. The x
 * and y properties read and write straight through that pointer. Dispose releases the memory with
 * Module1.delete through GARBAGE.
 */
using System;

namespace VenusViewer
{
    /// <summary>
    /// 2次元整数座標点（NPOINT2）のメモリラッパー。生成時にネイティブ領域を確保し、Dispose で解放する。
    /// </summary>
    public class VVL_NPOINT2 : IDisposable
    {
        // C++で使用するポインタ
        public unsafe NPOINT2* pPnt;

        unsafe public VVL_NPOINT2()
        {
            // The memory is zeroed right after allocation, so x and y start at 0.
            pPnt = (NPOINT2*)Module1.@new((uint)sizeof(NPOINT2));
            *pPnt = default(NPOINT2);
        }

        unsafe public int x
        {
            get { return pPnt->x; }
            set { pPnt->x = value; }
        }

        unsafe public int y
        {
            get { return pPnt->y; }
            set { pPnt->y = value; }
        }

        unsafe private void GARBAGE()
        {
            if (pPnt != null)
            {
                Module1.delete(pPnt);
                // Nulling the pointer makes a second Dispose call a no-op.
                pPnt = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Disposing)
        {
            GARBAGE();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
