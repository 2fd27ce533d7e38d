/*
 * Declares the byte-backed border style values None through Fixed3DPopup, numbered 0 to 3.
 */
namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// カテゴリページ系各コントロール用の拡張境界線スタイルを表します。
    /// </summary>
    public enum BorderStyleExt : byte
    {
        None = 0,
        FixedSingle = 1,
        Fixed3D = 2,
        Fixed3DPopup = 3,
    }
}
