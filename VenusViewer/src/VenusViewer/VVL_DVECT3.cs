/*
 * Holds one DVECT3 direction, with components u, v and n, in a block from Module1.@new that native
 * code reaches through pDir. The constructor fills the block with default(DVECT3), so a new vector
 * is (0, 0, 0). Dispose frees the block through GARBAGE and sets pDir to null. The properties
 * dereference pDir without a check, so they must not be used after Dispose.
 */
using System;

namespace VenusViewer
{
    /// <summary>
    /// 3次元方向ベクトル（DVECT3）のメモリラッパー。生成時にネイティブ領域を確保し、Dispose で解放する。
    /// </summary>
    public class VVL_DVECT3 : IDisposable
    {
        // C++で使用するポインタ
        public unsafe DVECT3* pDir;

        unsafe public VVL_DVECT3()
        {
            pDir = (DVECT3*)Module1.@new((uint)sizeof(DVECT3));
            *pDir = default(DVECT3);
        }

        unsafe public double u
        {
            get { return pDir->u; }
            set { pDir->u = value; }
        }

        unsafe public double v
        {
            get { return pDir->v; }
            set { pDir->v = value; }
        }

        unsafe public double n
        {
            get { return pDir->n; }
            set { pDir->n = value; }
        }

        unsafe private void GARBAGE()
        {
            // This check and the null reset below keep a repeated Dispose from deleting the block
            // again.
            if (pDir != null)
            {
                Module1.delete(pDir);
                pDir = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Disposing)
        {
            // _Disposing is ignored, so the block is freed either way.
            GARBAGE();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
