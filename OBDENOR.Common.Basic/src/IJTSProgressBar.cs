namespace OBDENOR.Common.Basic
{
    /// <summary>
    /// プログレスバーの状態を表示する部分が，実装するインターフェースです
    /// </summary>
    public interface IJTSProgressBar
    {
        /// <summary>
        /// プログレスバーの状態を更新します
        /// </summary>
        void UpdateProgress();
    }
}
