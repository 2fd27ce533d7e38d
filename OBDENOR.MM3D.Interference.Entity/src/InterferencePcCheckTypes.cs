using System;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// Pc 체크 형식
    /// </summary>
    [Flags]
    public enum InterferencePcCheckTypes : byte
    {
        /// <summary>
        /// 비어있음
        /// </summary>
        Empty = 0x00,
        /// <summary>
        /// 콘크리트와 철근
        /// </summary>
        ConcAndBar = 0x01,
        /// <summary>
        /// 철근과 강선
        /// </summary>
        BarAndPc = 0x02,
        /// <summary>
        /// 철근과 철근
        /// </summary>
        BarAndBar = 0x04,
        /// <summary>
        /// 철근과 주거더
        /// </summary>
        BarAndMain = 0x08,
        /// <summary>
        /// 철근과 자유단면
        /// </summary>
        BarAndFree = 0x10
    }
}
