/*
 * Native 28-byte wide-character buffer handled through raw offsets: a length at byte 16, a
 * capacity at byte 20, and the first 16 bytes holding either the characters inline or a heap
 * pointer. Construct resets self to an empty inline buffer before AssignWideChars fills it from
 * source; Free releases heap storage when present and restores that empty state.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size=0x1c), UnsafeValueType, MiscellaneousBits(0x40), DebugInfoInPDB, NativeCppClass]
    internal struct TextBuffer
    {
        private const int LengthOffset = 16;
        private const int CapacityOffset = 20;
        private const int InlineCapacity = 7;

        [SpecialName]
        public static unsafe void Construct(TextBuffer* self, TextBuffer* source)
        {
            *(int*)((byte*)self + CapacityOffset) = InlineCapacity;
            *(int*)((byte*)self + LengthOffset) = 0;
            *(short*)self = 0;
            Module1.AssignWideChars(self, source, 0u, uint.MaxValue);
        }

        [SpecialName]
        public static unsafe void Free(TextBuffer* self)
        {
            // A capacity of 7 fits inline; at 8 or more, bytes 0 to 3 hold a pointer that is
            // deleted.
            if (8u <= (uint)(*(int*)((byte*)self + CapacityOffset)))
            {
                Module1.delete(*(int*)self);
            }
            *(int*)((byte*)self + CapacityOffset) = InlineCapacity;
            *(int*)((byte*)self + LengthOffset) = 0;
            *(short*)self = 0;
        }
    }
}
