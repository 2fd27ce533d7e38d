using System;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 형식
    /// </summary>
    [Flags]
    public enum InterferenceCheckTypes : byte
    {
        /// <summary>
        /// These values are bit flags and can be combined; for example, MainAndMain | DrainAndMain
        /// is 0x03. Empty means no check type is selected.
        /// </summary>
        Empty = 0x00,
        /// <summary>
        /// 주거더와 주거더
        /// </summary>
        MainAndMain = 0x01,
        /// <summary>
        /// 배수관거와 주거더
        /// </summary>
        DrainAndMain = 0x02,
        /// <summary>
        /// 우수관거와 주거더
        /// </summary>
        WayAndMain = 0x04,
        /// <summary>
        /// 자유단면과 주거더
        /// </summary>
        FreeShapeAndMain = 0x08,
        /// <summary>
        /// 배수관거와 우수관거
        /// </summary>
        DrainAndWay = 0x10,
        /// <summary>
        /// 배수관거와 자유단면
        /// </summary>
        DrainAndFreeShape = 0x20,
        /// <summary>
        /// 우수관거와 자유단면
        /// </summary>
        WayAndFreeShape = 0x40
    }

}
