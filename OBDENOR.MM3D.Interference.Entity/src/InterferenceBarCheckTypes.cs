using System;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 철근 체크 형식
    /// </summary>
    [Flags]
    public enum InterferenceBarCheckTypes : byte
    {
        /// <summary>
        /// 비어있음
        /// </summary>
        Empty = 0x00,
        /// <summary>
        /// 주거더와 주거더
        /// </summary>
        GirderAndGirder = 0x01,
        /// <summary>
        /// 주거더와 슬라브
        /// </summary>
        GirderAndSlab = 0x02,
        /// <summary>
        /// 주거더와 연결보
        /// </summary>
        GirderAndCb = 0x04,
        /// <summary>
        /// 자유단면과 슬라브를 제외한 모든 대상
        /// </summary>
        FreeAndAll = 0x08,
        /// <summary>
        /// 연결보와 슬라브
        /// </summary>
        CbAndSlab = 0x10
    }
}
