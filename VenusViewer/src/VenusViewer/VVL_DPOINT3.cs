/*
 * Holds one DPOINT3 in a block from Module1.@new, reached by native code through pPnt and by C#
 * through x, y and z. The constructor writes default(DPOINT3), so a new point is (0, 0, 0).
 * Dispose frees the block through GARBAGE and nulls pPnt. The properties do not check for null, so
 * they must not be used afterwards.
 */
using System;

namespace VenusViewer
{
    /// <summary>
    /// 3次元座標点（DPOINT3）のメモリラッパー。生成時にネイティブ領域を確保し、Dispose で解放する。
    /// </summary>
    public class VVL_DPOINT3 : IDisposable
    {
        // C++で使用するポインタ
        public unsafe DPOINT3* pPnt;

        unsafe public VVL_DPOINT3()
        {
            pPnt = (DPOINT3*)Module1.@new((uint)sizeof(DPOINT3));
            *pPnt = default(DPOINT3);
        }

        unsafe public double x
        {
            get { return pPnt->x; }
            set { pPnt->x = value; }
        }

        unsafe public double y
        {
            get { return pPnt->y; }
            set { pPnt->y = value; }
        }

        unsafe public double z
        {
            get { return pPnt->z; }
            set { pPnt->z = value; }
        }

        unsafe private void GARBAGE()
        {
            // Because of this guard and the reset to null, calling Dispose twice frees the block
            // only once.
            if (pPnt != null)
            {
                Module1.delete(pPnt);
                pPnt = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Disposing)
        {
            // The block is freed regardless of the _Disposing value.
            GARBAGE();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
