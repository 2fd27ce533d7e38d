namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 後処理実行時のボルト図形タイプ
    /// </summary>
    public enum M3BoltOutputType : byte
    {
        /// <summary> 指定なし </summary>
        Empty = 0x00,
        /// <summary> ＋図形 </summary>
        Cross = 0x01,
        /// <summary> ○図形 </summary>
        Circle = 0x02,
        /// <summary> ／○図形 </summary>
        CrossCircle = 0x03,
        /// <summary> リブ孔図形 </summary>
        Hole = 0x04
    }

    /// <summary>
    /// 後処理実行時の角孔図形タイプ
    /// </summary>
    public enum M3RectHoleOutputType : byte
    {
        /// <summary> 指定なし </summary>
        Empty = 0x00,
        /// <summary> 角孔図形 </summary>
        RectHole = 0x01,
        /// <summary> ボルト図形(4箇所) </summary>
        BoltHole = 0x02
    }

    /// <summary>
    /// 後処理実行時の出力タイプ
    /// </summary>
    public enum M3OutputType : byte
    {
        /// <summary> 指定なし </summary>
        Empty = 0x00,
        /// <summary> モールド線 </summary>
        MoldLine = 0x01,
        /// <summary> 表裏・隅肉・透過線</summary>
        FrontBackLine = 0x02,
        /// <summary> 全て(線)</summary>
        AllLine = FrontBackLine | MoldLine,
        /// <summary> モールド面</summary>
        MoldFace = 0x04,
        /// <summary> 表裏・隅肉・透過面</summary>
        FrontBackFace = 0x05,
        /// <summary> 全て(面)</summary>
        AllFace = 0x06
    }
}
