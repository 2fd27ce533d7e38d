/*
 * Owns a natively allocated ULONGs list header (pList) and its element buffer (pData), and offers
 * only Clear, nCount and disposal. The constructor allocates the header with Module1.@new, Clear
 * frees only the buffer so the header can be reused, and Dispose frees buffer and header and sets
 * pList to null. Every member checks pList first, so a disposed list reads 0 and Clear does
 * nothing.
 */
using System;

namespace VenusViewer
{
    //---------------------------------------------------------
    public class VVL_ULONGs : IDisposable
    {
        /// <summary>
        /// Public so callers can reach the native list directly; null after disposal.
        /// </summary>
        public unsafe ULONGs* pList =null;

        /// <summary>
        /// Allocates the empty native list (capacity, count and data all zero).
        /// </summary>
        unsafe public VVL_ULONGs()
        {
            pList = (ULONGs*)Module1.@new((uint)sizeof(ULONGs));
        }

        /// <summary>
        /// Zeroes the header, frees pData with Module1.free, then releases the header with
        /// Module1.delete and nulls pList so a second call does nothing.
        /// </summary>
        unsafe private void GARBAGE()
        {
            if (pList != null)
            {
                ULONGs* pL = pList;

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
                ULONGs* pL = pList;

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

        //-----------------------------------------------------------

        unsafe public int Clear()
        {
            // The header stays allocated, so pList remains usable after Clear.
            if (pList != null)
            {
                ULONGs* pL = pList;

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

        unsafe public uint nCount
        {
            get
            {
                if (pList != null)
                {
                    ULONGs* pL = pList;
                    return pL->nCount;
                }
                return 0;
            }
        }

        //-----------------------------------------------------------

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
