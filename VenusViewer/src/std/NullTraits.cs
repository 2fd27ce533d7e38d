/*
 * Fieldless native struct stub whose InitFrom hook does nothing with either pointer.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    [MiscellaneousBits(0x40), DebugInfoInPDB, NativeCppClass]
    internal struct NullTraits
    {
        [SpecialName]
        public static unsafe void InitFrom(NullTraits* self, NullTraits* source)
        {
        }
    }
}
