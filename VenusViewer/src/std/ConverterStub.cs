/*
 * Fieldless native struct stub; its CopyTo hook has an empty body, so neither pointer is read or
 * written.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    [MiscellaneousBits(0x40), DebugInfoInPDB, NativeCppClass]
    internal struct ConverterStub
    {
        [SpecialName]
        public static unsafe void CopyTo(ConverterStub* self, ConverterStub* source)
        {
        }
    }
}
