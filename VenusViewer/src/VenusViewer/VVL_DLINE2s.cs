/*
 * Owns a natively allocated DLINE2s list header (pList) and its element buffer (pData). The
 * constructor allocates the header with Module1.@new, Add hands each wrapped line to
 * Module1.Line2ArrayAdd, Clear frees only the buffer, and Dispose frees both and sets pList to
 * null. Every member checks pList first, so after disposal Add and Clear do nothing and nCount
 * reads 0.
 */
using System;

namespace VenusViewer
{
    public class VVL_DLINE2s : IDisposable
    {
        /// <summary>
        /// Public so callers can pass the native list to Module1 routines; null after disposal.
        /// </summary>
        public unsafe DLINE2s* pList = null;

        /// <summary>
        /// Allocates the empty native list (capacity, count and data all zero).
        /// </summary>
        unsafe public VVL_DLINE2s()
        {
            pList = (DLINE2s*)Module1.@new((uint)sizeof(DLINE2s));
        }

        /// <summary>
        /// Zeroes the header, frees pData with Module1.free, then releases the header itself with
        /// Module1.delete.
        /// </summary>
        unsafe private void GARBAGE()
        {
            if (pList != null)
            {
                DLINE2s* pL = pList;

                pL->nCapacity = 0;
                pL->nCount = 0;

                if (pL->pData != null)
                {
                    Module1.free(pL->pData);
                    pL->pData = null;
                }
                Module1.delete( pList);
                // With pList null, a second Dispose does nothing.
                pList = null;
            }
        }

        unsafe private void UseDispose()
        {
            if (pList != null)
            {
                DLINE2s* pL = pList;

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

        //---------------------------------

        unsafe public int Add( VVL_DLINE2 vVal)
        {
            if (pList != null)
            {
                Module1.Line2ArrayAdd(pList, vVal.pLine);
            }
            // Returns 0 even when pList is null and nothing was added.
            return 0;
        }

        unsafe public int Clear()
        {
            // Frees only the element buffer and keeps the header, so the list can be filled again
            // with Add.
            if (pList != null)
            {
                DLINE2s* pL = pList;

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
                    DLINE2s* pL = pList;

                    return pL->nCount;
                }
                return 0;
            }
        }

        //--------------------------------

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Disposing)
        {
            // true comes from Dispose() and runs GARBAGE; false runs UseDispose, which does the
            // same teardown.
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
