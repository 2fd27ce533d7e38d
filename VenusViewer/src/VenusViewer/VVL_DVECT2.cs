/*
 * Holds one DVECT2 direction, with components u and v, in a block from Module1.@new that native
 * code reaches through pDir. The constructor zeroes both components, so a new vector is (0, 0).
 * Dispose frees the block and nulls pDir, and the properties must not be used after that.
 */
using System;

namespace VenusViewer
{
    /// <summary>
    /// 2次元方向ベクトル（DVECT2）のメモリラッパー。生成時にネイティブ領域を確保し、Dispose で解放する。
    /// </summary>
    public class VVL_DVECT2 : IDisposable
    {
        // C++で使用するポインタ
        public unsafe DVECT2* pDir;

        unsafe public VVL_DVECT2()
        {
            pDir = (DVECT2*)Module1.@new((uint)sizeof(DVECT2));
            *pDir = default(DVECT2);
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

        unsafe private void GARBAGE()
        {
            // Guarded by the null test and followed by the reset, delete runs at most once per
            // wrapper.
            if (pDir != null)
            {
                Module1.delete(pDir);
                pDir = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Disposing)
        {
            // The _Disposing flag is not read, so the block is freed on either path.
            GARBAGE();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
