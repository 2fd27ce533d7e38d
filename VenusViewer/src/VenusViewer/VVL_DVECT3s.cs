/*
 * Owns a natively allocated DVECT3s list header (pList) and its element buffer (pData). Add hands
 * each wrapped vector to Module1.Vect3ArrayAdd, Get copies a stored element back into a caller's
 * VVL_DVECT3, Clear frees only the buffer, and Dispose frees buffer and header and sets pList to
 * null. Every member checks pList first, so on a disposed list Add does nothing, nCount reads 0
 * and Get returns -1.
 */
using System;

namespace VenusViewer
{
    public class VVL_DVECT3s : IDisposable
    {
        /// <summary>
        /// Public so callers can pass the native list to Module1 routines; null after disposal.
        /// </summary>
        public unsafe DVECT3s* pList = null;

        /// <summary>
        /// Allocates the empty native list (capacity, count and data all zero).
        /// </summary>
        unsafe public VVL_DVECT3s()
        {
            pList = (DVECT3s*)Module1.@new((uint)sizeof(DVECT3s));
        }

        /// <summary>
        /// Zeroes the header, frees pData with Module1.free, then releases the header with
        /// Module1.delete and nulls pList so a second call does nothing.
        /// </summary>
        unsafe private void GARBAGE()
        {
            if (pList != null) 
            {
                DVECT3s* pL = pList;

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
                DVECT3s* pL = pList;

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

        //------------------------------------

        unsafe public int Add(VVL_DVECT3 vVal)
        {
            if (pList != null)
            {
                Module1.Vect3ArrayAdd(pList, vVal.pDir);
            }
            // Returns 0 whether or not anything was added.
            return 0;
        }

        unsafe public int Clear()
        {
            // Keeps the header allocated, so Add works again after Clear.
            if (pList != null)
            {
                DVECT3s* pL = pList;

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

        /// <summary>
        /// Copies element nIndex into vOut; -1 (nothing copied) when the list is freed or the
        /// index is past the end.
        /// </summary>
        unsafe public int Get(uint nIndex, VVL_DVECT3 vOut)
        {
            if (pList == null || vOut == null || nIndex >= pList->nCount)
            {
                return -1;
            }
            *vOut.pDir = pList->pData[nIndex];
            return 0;
        }

        public int Get(int nIndex, VVL_DVECT3 vOut)
        {
            // A negative index such as -1 becomes 4294967295 after the cast, so it fails the
            // bounds check and returns -1.
            return Get((uint)nIndex, vOut);
        }

        unsafe public uint nCount
        {
            get
            {
                if (pList != null)
                {
                    DVECT3s* pL = pList;

                    return pL->nCount;
                }
                return 0;
            }
        }

        //-----------------------------------------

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
        //----------------------------------------

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
