/*
 * Owns a natively allocated DOUBLEs list header (pList) and its element buffer (pData). Add passes
 * the address of its parameter to Module1.DoublesAdd, Get reads an element straight from pData,
 * Clear frees only the buffer, and Dispose frees buffer and header and sets pList to null. Every
 * member checks pList first, so a disposed list ignores Add and reads 0 from Get and nCount.
 */
using System;

namespace VenusViewer
{
    public class VVL_DOUBLEs : IDisposable
    {
        /// <summary>
        /// Public so callers can pass the native list to Module1 routines; null after disposal.
        /// </summary>
        public unsafe DOUBLEs* pList = null;

        /// <summary>
        /// Allocates the empty native list (capacity, count and data all zero).
        /// </summary>
        unsafe public VVL_DOUBLEs()
        {
            pList = (DOUBLEs*)Module1.@new((uint)sizeof(DOUBLEs));
        }

        /// <summary>
        /// Zeroes the header, frees pData with Module1.free, then releases the header with
        /// Module1.delete and nulls pList so a second call does nothing.
        /// </summary>
        unsafe private void GARBAGE()
        {
            if (pList != null)
            {
                DOUBLEs* pL = pList;

                pL->nCapacity = 0;
                pL->nCount = 0;

                if (pL->pData != null)
                {
                    Module1.free(pL->pData);
                    pL->pData = null;
                }
                Module1.delete( pList);
                pList = null;
            }
        }

        unsafe private void UseDispose()
        {
            if (pList != null)
            {
                DOUBLEs* pL = pList;

                pL->nCapacity = 0;
                pL->nCount = 0;

                if (pL->pData != null)
                {
                    Module1.free(pL->pData);
                    pL->pData = null;
                }
                Module1.delete( pList);

                pList = null;
            }
        }

        //-------------------------------------

        unsafe public int Clear()
        {
            if (pList != null)
            {
                DOUBLEs* pL = pList;

                pL->nCapacity = 0;
                pL->nCount = 0;

                if (pL->pData != null)
                {
                    Module1.free(pL->pData);
                    pL->pData = null;
                }
            }
            return 0;
        }

        unsafe public int Add(double nVal)
        {
            if (pList != null)
            {
                // nVal is a by-value parameter on this frame, so its address stays valid for the
                // whole call.
                Module1.DoublesAdd(pList, &nVal);
            }
            return 0;
        }

        /// <summary>
        /// Element nIndex; 0 when the list is freed or the index is past the end.
        /// </summary>
        unsafe public double Get(uint nIndex)
        {
            // Because a miss returns 0, a stored 0.0 and an out-of-range index look alike; compare
            // against nCount to tell them apart.
            if (pList == null || nIndex >= pList->nCount)
            {
                return 0;
            }
            return pList->pData[nIndex];
        }

        public double Get(int nIndex)
        {
            // A negative index becomes a huge unsigned value, for example -1 becomes 4294967295,
            // so the call returns 0.
            return Get((uint)nIndex);
        }

        unsafe public uint nCount
        {
            get
            {
                if (pList != null)
                {
                    DOUBLEs* pL = pList;

                    return pL->nCount;
                }
                return 0;
            }
        }

        //---------------------------------------------------------

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Disposing)
        {
            // true comes from Dispose() and runs GARBAGE; false runs UseDispose, the same
            // teardown.
            if (_Disposing)
            {
                GARBAGE();
                return;
            }
            UseDispose();
        }
        //---------------------------------------------------------

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
