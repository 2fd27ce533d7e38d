namespace OBDENOR.Lib.Win32.API
{
    /// <summary>
    /// CategorySelector の CreateParams で使用する Win32 ウィンドウスタイル定数です。
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// 細い境界線を持つウィンドウ (WS_BORDER)
        /// </summary>
        public const int WS_BORDER = 0x00800000;

        /// <summary>
        /// くぼんだ境界線を持つウィンドウ (WS_EX_CLIENTEDGE)
        /// </summary>
        public const int WS_EX_CLIENTEDGE = 0x00000200;
    }
}
