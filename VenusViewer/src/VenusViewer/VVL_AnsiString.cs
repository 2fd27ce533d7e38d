using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;


namespace VenusViewer
{
    /// <summary>
    /// Owns one native AnsiString through pString. Dispose frees it and sets the pointer to null,
    /// so a second Dispose does nothing.
    /// </summary>
    public class VVL_AnsiString : System.IDisposable
    {
        // C++에서 사용할 포인터
        unsafe public AnsiString* pString;

        /// <summary>
        /// Allocates the native string as an empty inline string.
        /// </summary>
        unsafe public VVL_AnsiString()
        {
            pString = (AnsiString*)Module1.@new((uint)sizeof(AnsiString));
            sbyte empty = 0;
            Module1.ConstructFromCString((std.StdString*)pString, &empty);
        }

        unsafe private void deletedA()
        {
            // 이 코드는 삭제하지 마십시오.
            // Read the field once so that the null test and the release both act on the same
            // pointer.
            AnsiString* pDelString = pString;

            if (pDelString != null)
            {
                // Module1.DestroyAnsiString runs before Module1.delete. The object has to be torn down while its
                // memory is still valid.
                Module1.DestroyAnsiString(pDelString);

                Module1.delete(pDelString);
                // Setting the field to null stops later calls from freeing the same block twice.
                pString = (AnsiString*)0;
            }
        }

        unsafe private void deletedB()
        {
            AnsiString* pDelString = pString;

            if (pDelString != null)
            {
                Module1.DestroyAnsiString(pDelString);

                Module1.delete(pDelString);
                pString = (AnsiString*)0;
            }
        }
 
        /// <summary>
        /// Length in bytes up to the first NUL. This is not the capacity.
        /// </summary>
        unsafe public uint nSize
        {
            get
            {
                sbyte* pText;
                AnsiString* pLocalString = pString;
                // When the int at byte 20 is 16 or more, the text is on the heap and the first
                // field holds a pointer to it. Below 16 the characters sit inline at the start of
                // the object. For example, 15 means inline and 16 means heap.
                if ((uint)*(int*) ((void*)((int)pLocalString + 20)) >= (uint)(16))
                {
                    pText = (sbyte*)(*(int*) pLocalString);
                }
                else
                {
                    pText = (sbyte*)pLocalString;
                }

                sbyte* pEnd = pText;
                // An empty string returns 0 here, since the end pointer equals the start.
                if (*pText != '\0')
                {
                    do
                    {
                        pEnd = pEnd + 1;
                    }
                    while (*pEnd != '\0');
                    return (uint)(int)pEnd - (uint)(int)pText;
                }

                return (uint)(int)pEnd - (uint)(int)pText;
            }
        }


        /// <summary>
        /// The text as a string (the engine's ANSI code page). Setting it replaces the text; a
        /// freed string reads as null and ignores a set.
        /// </summary>
        unsafe public string sString
        {
            get { return pString == null ? null : Module1.AnsiText((void*)pString); }
            set { Module1.SetAnsiText((void*)pString, value); }
        }

        /// <summary>
        /// Bytes to hold (with the terminator). Setting it reserves at least that much, keeping the text.
        /// </summary>
        unsafe public int iMemSize
        {
            get { return (int)nSize + 1; }
            set { Module1.AnsiReserve((void*)pString, (uint)System.Math.Max(value, 1)); }
        }

        // 다음 코드는 C++/CLI 코드를 사용하자마자 Visual Studio에 의해 생기는 코드입니다.
        // 즉 Dispose() 오버라이드 기능을 각 클래스가 가지도록 하기 위해 기본적으로
        // 생성하는 코드입니다.
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the same way, so a finalizer path and an explicit Dispose free
            // the native string identically.
            if (disposing)
            {
                deletedA();
            }
            else
            {
                deletedB();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
