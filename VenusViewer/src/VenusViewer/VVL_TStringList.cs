using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace VenusViewer
{
    /// <summary>
    /// Owns one native TStringList through pStringList. Dispose frees it once and then sets the
    /// pointer to null.
    /// </summary>
    public class VVL_TStringList : System.IDisposable
    {
        // C++에서 사용할 포인터
        unsafe public TStringList* pStringList;

        /// <summary>
        /// Allocates the empty native list.
        /// </summary>
        unsafe public VVL_TStringList()
        {
            pStringList = (TStringList*)Module1.@new((uint)sizeof(TStringList));
        }

        unsafe private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
            TStringList* pDelList = pStringList;

            if (pDelList != null)
            {
                // Module1.DestroyStringList runs on the list before Module1.delete releases its memory. Keep
                // that order.
                Module1.DestroyStringList(pDelList);

                Module1.delete(pDelList);
                pStringList = (TStringList*)0;
            }
        }
        unsafe private void deletedB()
        {
            TStringList* pDelList = pStringList;

            if (pDelList != null)
            {
                Module1.DestroyStringList(pDelList);

                Module1.delete(pDelList);
                pStringList = (TStringList*)0;
            }
        }
        /// <summary>
        /// Does nothing when the native list is already freed. Always returns 0, so the caller
        /// cannot tell a sort from a skipped call.
        /// </summary>
        unsafe public int Sort()
        {
            TStringList* pLocalList = pStringList;
            
            if (pLocalList != null)
            {
                Module1.StringListSort(pLocalList);
            }

            return 0;
        }
        
        /// <summary>
        /// Indexes go to the native list without any range check. Always returns 0.
        /// </summary>
        unsafe public int Move(int nFrom, int nTo)
        {
            TStringList* pLocalList = pStringList;

            if (pLocalList != null)
            {
                Module1.StringListMove(pLocalList, nFrom, nTo);
            }

            return 0;
        }
        /// <summary>
        /// Number of strings; 0 once the native list is freed.
        /// </summary>
        unsafe public uint nCount
        {
            get { return pStringList == null ? 0 : Module1.StringListCount(pStringList); }
        }

        /// <summary>
        /// String nIndex; null when the list is freed or the index is past the end.
        /// </summary>
        unsafe public string Get(uint nIndex)
        {
            if (pStringList == null || nIndex >= Module1.StringListCount(pStringList))
            {
                return null;
            }
            return Module1.AnsiText((void*)Module1.StringListAt(pStringList, nIndex));
        }

        public string Get(int nIndex)
        {
            return Get((uint)nIndex);
        }

        /// <summary>
        /// Appends a copy of the text. Always returns 0.
        /// </summary>
        unsafe public int Add(string sText)
        {
            if (pStringList != null)
            {
                Module1.StringListAdd(pStringList, sText);
            }
            return 0;
        }

        /// <summary>
        /// Removes every string; the list stays usable.
        /// </summary>
        unsafe public int Clear()
        {
            if (pStringList != null)
            {
                Module1.DestroyStringList(pStringList);
            }
            return 0;
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                deletedA();
            }
            else
            {
                deletedB();
            }
        }
        /// <summary>
        /// Suppresses finalization because the native list has already been released here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
