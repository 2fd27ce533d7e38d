/*
 * Opaque 64-byte native string value whose copying and destruction are not done in managed code
 * but delegated, on raw pointers, to Module1.CopyAnsiString and Module1.DestroyAnsiString.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size=0x40), UnsafeValueType, MiscellaneousBits(0x40), DebugInfoInPDB, NativeCppClass]
public struct AnsiString
{
    [SpecialName]
    public static unsafe void CopyFrom(AnsiString* self, AnsiString* source)
    {
        Module1.CopyAnsiString(self, source);
    }

    [SpecialName]
    public static unsafe void Destroy(AnsiString* self)
    {
        Module1.DestroyAnsiString(self);
    }
}
