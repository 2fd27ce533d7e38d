// Stand-in for the Win32 API and C runtime functions that VenusViewer and the native engine called
// (P/Invoke declarations and CRT imports in the original build), written over .NET: files and
// folders, text conversion, time, process exit. Window messages go to no native window here.
using System;
using System.IO;
using System.Text;

internal partial class Module1
{
    private static unsafe string WideText(char* p)
    {
        return p == null ? null : new string(p);
    }

    internal static unsafe int CopyFileW(char* lpExistingFileName, char* lpNewFileName, int bFailIfExists)
    {
        try
        {
            File.Copy(WideText(lpExistingFileName), WideText(lpNewFileName), bFailIfExists == 0);
            return 1;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    internal static unsafe int CreateDirectoryW(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        string path = WideText(lpPathName);
        if (Directory.Exists(path))
        {
            return 0;
        }
        try
        {
            Directory.CreateDirectory(path);
            return 1;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    internal static unsafe int SetCurrentDirectoryW(char* lpPathName)
    {
        try
        {
            Environment.CurrentDirectory = WideText(lpPathName);
            return 1;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>Writes the system message text of dwMessageId into lpBuffer (nSize chars).</summary>
    internal static unsafe uint FormatMessageW(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
    {
        // dwFlags, lpSource and Arguments are ignored, unlike Win32, which honours them.
        string text = new System.ComponentModel.Win32Exception((int)dwMessageId).Message;
        if (lpBuffer == null || nSize == 0)
        {
            return 0;
        }
        uint n = Math.Min((uint)text.Length, nSize - 1);
        for (int i = 0; i < n; i++)
        {
            lpBuffer[i] = text[i];
        }
        lpBuffer[n] = '\0';
        return n;
    }

    /// <summary>ANSI (code page 0: the engine's code page) to UTF-16; cbMultiByte -1 includes the terminator.</summary>
    internal static unsafe int MultiByteToWideChar(uint codePage, uint dwFlags, sbyte* lpMultiByteStr, int cbMultiByte, char* lpWideCharStr, int cchWideChar)
    {
        int n = cbMultiByte;
        if (n < 0)
        {
            n = 0;
            while (lpMultiByteStr[n] != 0)
            {
                n++;
            }
            n++;
        }
        Encoding enc = codePage == 0 ? AnsiEncoding : Encoding.GetEncoding((int)codePage);
        int needed = enc.GetCharCount((byte*)lpMultiByteStr, n);
        if (lpWideCharStr == null || cchWideChar == 0)
        {
            return needed;
        }
        return needed > cchWideChar ? 0 : enc.GetChars((byte*)lpMultiByteStr, n, lpWideCharStr, cchWideChar);
    }

    /// <summary>A BSTR of cch chars (plus terminator) from the stand-in's heap, copied from psz when given.</summary>
    internal static unsafe char* SysAllocStringLen(char* psz, uint cch)
    {
        // Unlike the Win32 SysAllocStringLen, this writes no length prefix before the characters
        // and no terminating null after them.
        char* p = (char*)malloc((cch + 1) * 2);
        if (psz != null)
        {
            for (uint i = 0; i < cch; i++)
            {
                p[i] = psz[i];
            }
        }
        return p;
    }

    internal static unsafe int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        // The owner window and uType are ignored here, unlike Win32, which sets the buttons and
        // icon from uType; only an OK box is shown.
        return (int)System.Windows.Forms.MessageBox.Show(WideText(lpText), WideText(lpCaption));
    }

    internal static unsafe int DispatchMessageW(tagMSG* lpMsg)
    {
        return 0;
    }

    internal static unsafe int SendMessageW(HWND__* hWnd, int Msg, int wParam, int lParam)
    {
        return 0;
    }

    internal static unsafe int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return 0;
    }

    internal static unsafe int MoveWindow(HWND__* hWnd, int X, int Y, int nWidth, int nHeight, int bRepaint)
    {
        // Win32 moves the window and returns nonzero on success; this moves nothing and returns 0.
        return 0;
    }

    internal static int SetCursorPos(int X, int Y)
    {
        System.Windows.Forms.Cursor.Position = new System.Drawing.Point(X, Y);
        return 1;
    }

    /// <summary>The 256 key states; no key is reported down.</summary>
    internal static unsafe int GetKeyboardState(byte* lpKeyState)
    {
        for (int i = 0; i < 256; i++)
        {
            lpKeyState[i] = 0;
        }
        return 1;
    }

    internal static unsafe int SetKeyboardState(byte* lpKeyState)
    {
        // The given states are ignored, unlike Win32, which sets the thread's key states.
        return 1;
    }

    internal static void exit(int status)
    {
        Environment.Exit(status);
    }

    /// <summary>Runs func when the process ends.</summary>
    internal static unsafe int _atexit_m(delegate*<void> func)
    {
        IntPtr f = (IntPtr)func;
        AppDomain.CurrentDomain.ProcessExit += (s, e) => ((delegate*<void>)f)();
        return 0;
    }

    internal static unsafe long _time64(long* _Time)
    {
        long t = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (_Time != null)
        {
            *_Time = t;
        }
        return t;
    }

    internal static unsafe int _localtime64_s(tm* _Tm, long* _Time)
    {
        DateTime d = DateTimeOffset.FromUnixTimeSeconds(*_Time).LocalDateTime;
        _Tm->tm_sec = d.Second;
        _Tm->tm_min = d.Minute;
        _Tm->tm_hour = d.Hour;
        _Tm->tm_mday = d.Day;
        _Tm->tm_mon = d.Month - 1;
        _Tm->tm_year = d.Year - 1900;
        _Tm->tm_wday = (int)d.DayOfWeek;
        _Tm->tm_yday = d.DayOfYear - 1;
        _Tm->tm_isdst = d.IsDaylightSavingTime() ? 1 : 0;
        return 0;
    }
}
