namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// 3D座標を格納する値構造体、立体的な図形を作る時に使用する。
  /// </summary>
  public struct DXFCoord3D {
    /// <summary>
    /// 空のX/Y/Z座標
    /// </summary>
    public static readonly DXFCoord3D Empty = new DXFCoord3D(double.NaN, double.NaN, double.NaN);
    /// <summary>
    /// X座標格納フィールド
    /// </summary>
    private double coordX;
    /// <summary>
    /// Y座標格納フィールド
    /// </summary>
    private double coordY;
    /// <summary>
    /// Z座標格納フィールド
    /// </summary>
    private double coordZ;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="coordX">X座標</param>
    /// <param name="coordY">Y座標</param>
    /// <param name="coordZ">Z座標</param>
    public DXFCoord3D(double coordX, double coordY, double coordZ) {
      // Empty holds NaN in all three axes, so it differs from default(DXFCoord3D), which is the
      // origin (0, 0, 0). Because this is a value type, every assignment or pass copies all three
      // coordinates.
      this.coordX = coordX;
      this.coordY = coordY;
      this.coordZ = coordZ;
    }
    /// <summary>
    /// X座標取得
    /// </summary>
    public double X { get { return this.coordX; } }
    /// <summary>
    /// Y座標取得
    /// </summary>
    public double Y { get { return this.coordY; } }
    /// <summary>
    /// Z座標取得
    /// </summary>
    public double Z { get { return this.coordZ; } }
  }
}
