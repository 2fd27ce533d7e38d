/*
 * Holds one DLINE2 segment in a block from Module1.@new, so native code can use pLine while C#
 * reads and writes the endpoints through the properties. The constructor allocates and zeroes the
 * block. Each property dereferences pLine directly. Dispose frees the block through GARBAGE and
 * leaves pLine null, so the properties must not be used after Dispose.
 */
using System;

namespace VenusViewer
{
    /// <summary>
    /// 2次元線分（DLINE2）のメモリラッパー。生成時にネイティブ領域を確保し、Dispose で解放する。
    /// </summary>
    public class VVL_DLINE2 : IDisposable
    {
        // C++で使用するポインタ
        public unsafe DLINE2* pLine;

        unsafe public VVL_DLINE2()
        {
            // The block is sized with sizeof(DLINE2), and its old contents are not relied on: the
            // next statement writes default(DLINE2), so x1, y1, x2 and y2 all start at 0.
            pLine = (DLINE2*)Module1.@new((uint)sizeof(DLINE2));
            *pLine = default(DLINE2);
        }

        unsafe public double x1
        {
            get { return pLine->x1; }
            set { pLine->x1 = value; }
        }

        unsafe public double y1
        {
            get { return pLine->y1; }
            set { pLine->y1 = value; }
        }

        unsafe public double x2
        {
            get { return pLine->x2; }
            set { pLine->x2 = value; }
        }

        unsafe public double y2
        {
            get { return pLine->y2; }
            set { pLine->y2 = value; }
        }

        unsafe private void GARBAGE()
        {
            // Because of this check and the null reset below, a second Dispose does nothing
            // instead of deleting the same block twice.
            if (pLine != null)
            {
                Module1.delete(pLine);
                pLine = null;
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
