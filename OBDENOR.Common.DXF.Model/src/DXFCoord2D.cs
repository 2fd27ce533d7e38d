namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// 2D座標を格納する値構造体、平面にある図形を作る時に使用する。
  /// </summary>
  public struct DXFCoord2D {
    /// <summary>
    /// 空のX/Y座標
    /// </summary>
    public static readonly DXFCoord2D Empty = new DXFCoord2D(double.NaN, double.NaN);
    #region フィールド/定数
    /// <summary>
    /// X座標格納フィールド
    /// </summary>
    private double coordX;
    /// <summary>
    /// Y座標格納フィールド
    /// </summary>
    private double coordY;
    #endregion
    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="coordX">X座標</param>
    /// <param name="coordY">Y座標</param>
    public DXFCoord2D(double coordX, double coordY) {
      // Empty holds NaN in both axes, so it differs from default(DXFCoord2D) and new DXFCoord2D(0,
      // 0), which both mean the origin. DXFVPort relies on this to tell an unset center from a
      // real one.
      this.coordX = coordX;
      this.coordY = coordY;
    }
    #endregion
    #region プロパティ
    /// <summary>
    /// X座標取得
    /// </summary>
    public double X { get { return this.coordX; } }
    /// <summary>
    /// Y座標取得
    /// </summary>
    public double Y { get { return this.coordY; } }
    #endregion
  }
}
