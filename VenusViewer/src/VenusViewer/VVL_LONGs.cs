/*
 * Owns a natively allocated LONGs list header (pList) and its buffer of int values (pData), and
 * wraps the Module1 int-array routines. Add and op_Assign append through Module1.IntArrayAddRange,
 * Delete removes one element through Module1.IntArrayRemoveAt, and Get reads pData directly. Clear
 * frees only the buffer, while Dispose frees buffer and header and sets pList to null. Every
 * member checks pList first, so a disposed list ignores changes and reads 0.
 */
using System;

namespace VenusViewer
{
    public class VVL_LONGs : IDisposable
    {
        /// <summary>
        /// Public so callers can pass the native list to Module1 routines; null after disposal.
        /// </summary>
        public unsafe LONGs* pList = null;

        /// <summary>
        /// Allocates the empty native list (capacity, count and data all zero).
        /// </summary>
        unsafe public VVL_LONGs()
        {
            pList = (LONGs*)Module1.@new((uint)sizeof(LONGs));
        }

        /// <summary>
        /// Teardown for Dispose(true): frees pData with Module1.free, then the header with
        /// Module1.delete; UseDispose does the same for Dispose(false).
        /// </summary>
        unsafe private void GARBAGE()
        {
            if ( pList != null)
            {
                LONGs* pL = pList;

                // Capacity and count are zeroed first so the header never describes a freed
                // buffer.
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
                LONGs* pL = pList;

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
            if (pList != null)
            {
                LONGs* pL = pList;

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

        unsafe public int Delete(int nIndex)
        {
            // The unsigned cast makes a negative index huge, so it fails the check; an index equal
            // to nCount fails as well.
            if (pList != null && (uint)nIndex < (uint)pList->nCount)
            {
                Module1.IntArrayRemoveAt(pList, (uint)nIndex);
            }
            // Returns 0 whether or not anything was removed.
            return 0;
        }

        /// <summary>
        /// Replaces this list's contents with a copy of vIn's elements: Clear empties the buffer,
        /// then IntArrayAddRange appends vIn's nCount values from its pData. Returns this unchanged
        /// when this list is disposed or vIn is null.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe public VVL_LONGs op_Assign(VVL_LONGs vIn)
        {
            LONGs* pL2;

            if (this.pList == null)
            {
                return this;
            }
            if (vIn == null)
            {
                return this;
            }

            Clear();

            pL2 = vIn.pList;

            Module1.IntArrayAddRange(this.pList, pL2->nCount, pL2->pData);

            return this;
        }

        unsafe public int Add(int nVal)
        {
            if (pList != null)
            {
                // Appends one value as a range of length 1 starting at the parameter's address,
                // which stays valid for the whole call.
                Module1.IntArrayAddRange(pList, 1u, &nVal);
            }
            return 0;
        }

        /// <summary>
        /// Element nIndex; 0 when the list is freed or the index is past the end.
        /// </summary>
        unsafe public int Get(uint nIndex)
        {
            if (pList == null || nIndex >= pList->nCount)
            {
                // A miss returns 0, the same as a stored 0, so check nCount when the difference
                // matters.
                return 0;
            }
            return pList->pData[nIndex];
        }

        public int Get(int nIndex)
        {
            // -1 casts to 4294967295 and fails the bounds check, giving 0.
            return Get((uint)nIndex);
        }

        unsafe public uint nCount
        {
            get
            {
                if (pList != null)
                {
                    LONGs* pL = pList;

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
