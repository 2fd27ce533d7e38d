/*
 * Fieldless native struct stub whose AssignFrom copy hook has an empty body, so assignment leaves
 * both values unchanged.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    [MiscellaneousBits(0x40), DebugInfoInPDB, NativeCppClass]
    internal struct ComparerStub
    {
        [SpecialName]
        public static unsafe void AssignFrom(ComparerStub* self, ComparerStub* source)
        {
        }
    }
}
