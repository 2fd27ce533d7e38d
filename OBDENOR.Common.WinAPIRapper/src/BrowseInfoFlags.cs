using System;

namespace OBDENOR.Common.WinAPIRapper
{
    /// <summary>
    /// Bit flags: values are distinct powers of two, so callers combine them with bitwise OR; the
    /// numbers match the Win32 BROWSEINFO ulFlags constants.
    /// </summary>
    [Flags]
    public enum BrowseInfoFlags
    {
        BIF_RETURNONLYFSDIRS = 1,
        BIF_DONTGOBELOWDOMAIN = 2,
        BIF_STATUSTEXT = 4,
        BIF_RETURNFSANCESTORS = 8,
        BIF_EDITBOX = 16,
        /// <summary>
        /// Has effect only together with BIF_EDITBOX.
        /// </summary>
        BIF_VALIDATE = 32, //validate the text entered inside the edit box

        BIF_BROWSEFORCOMPUTER = 4096, //Only returns computers.
        BIF_BROWSEFORPRINTER = 8192, //Only returns printers.
        BIF_BROWSEINCLUDEFILES = 16384, //The browse dialog box displays files as well as folders.
    }
}
