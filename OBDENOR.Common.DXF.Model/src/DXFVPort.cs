/*
 * Viewport record for the VPORT table. Only the name, flags, view center and view height come from
 * the caller, and GetTargetLineStrings writes them among a long run of fixed values. An Empty
 * center is turned into the origin in both the constructor and the setter, and a null or empty
 * name becomes DXFCommon's default viewport name.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// ＤＸＦベーステーブルの各ビューポートクラス
  /// </summary>
  public class DXFVPort : DXFTableItem, ICloneable {
    #region フィールド/定数
    /// <summary>
    /// 中心座標
    /// </summary>
    private DXFCoord2D centerCoord;
    /// <summary>
    /// 視線方向高さ
    /// </summary>
    private double viewHeight;
    #endregion
    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="viewportName">ビューポート名</param>
    /// <param name="flagType">フラグタイプ</param>
    /// <param name="centerCoord">中心座標</param>
    /// <param name="viewHeight">視線方向高さ</param>
    public DXFVPort(string viewportName, TableItemFlagTypes flagType, DXFCoord2D centerCoord, double viewHeight)
      : base(viewportName, (byte)flagType) {
      // Set again through the property because the base constructor only maps null to empty, while
      // this class also replaces an empty name.
      this.ViewportName = viewportName;
      // Only a center equal to Empty, with both parts NaN, is swapped for (0, 0); a center such as
      // (NaN, 5) is kept as given.
      if (centerCoord.Equals(DXFCoord2D.Empty)) {
        this.centerCoord = new DXFCoord2D(0.0, 0.0);
      }
      else {
        this.centerCoord = centerCoord;
      }
      // The height is stored unchecked, so zero or negative values are written as they are.
      this.viewHeight = viewHeight;
    }
    #endregion
    #region プロパティ
    /// <summary>
    /// ビューポート名
    /// </summary>
    public string ViewportName {
      get { return this.ItemName; }
      set {
        if (value == null || value.Equals(string.Empty)) {
          //空文字は不可なのでデフォルト値
          this.ItemName = DXFCommon.GetDefaultViewportName();
        }
        else {
          this.ItemName = value;
        }
      }
    }
    /// <summary>
    /// フラグタイプ
    /// </summary>
    public TableItemFlagTypes FlagType {
      // FlagNumber is narrowed to a byte before the cast to the flag enum, mirroring the setter.
      get { return (TableItemFlagTypes)(byte)this.FlagNumber; }
      set { this.FlagNumber = (byte)value; }
    }
    /// <summary>
    /// 中心座標プロパティ
    /// </summary>
    public DXFCoord2D CenterCoord {
      get { return this.centerCoord; }
      set {
        // The setter keeps the same rule as the constructor, so neither path stores Empty.
        if (value.Equals(DXFCoord2D.Empty)) {
          this.centerCoord = new DXFCoord2D(0.0, 0.0);
        }
        else {
          this.centerCoord = value;
        }
      }
    }
    /// <summary>
    /// 視線方向高さ
    /// </summary>
    public double ViewHeight {
      get { return this.viewHeight; }
      set { this.viewHeight = value; }
    }
    #endregion
    #region オーバーライドメソッド
    /// <summary>
    /// ビューポートの各アイテム固有の文字列配列の生成を行うメソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    protected override string[] GetTargetLineStrings() {
      // Only groups 12/22 and 40 come from this object; every other value is written as a literal
      // on every record.
      List<string> lineStringList = new List<string>();
      // 10/20 and 11/21 set the viewport's lower-left and upper-right corners to (0, 0) and (1,
      // 1).
      lineStringList.Add(" 10");
      lineStringList.Add("0.0");
      lineStringList.Add(" 20");
      lineStringList.Add("0.0");
      lineStringList.Add(" 11");
      lineStringList.Add("1.0");
      lineStringList.Add(" 21");
      lineStringList.Add("1.0");
      lineStringList.Add(" 12");
      // The center is written with six decimals: (12.5, 3) gives "12.500000" and "3.000000".
      lineStringList.Add(this.centerCoord.X.ToString("F6"));
      lineStringList.Add(" 22");
      lineStringList.Add(this.centerCoord.Y.ToString("F6"));
      lineStringList.Add(" 13");
      lineStringList.Add("0.0");
      lineStringList.Add(" 23");
      lineStringList.Add("0.0");
      lineStringList.Add(" 14");
      lineStringList.Add("10.0");
      lineStringList.Add(" 24");
      lineStringList.Add("10.0");
      lineStringList.Add(" 15");
      lineStringList.Add("10.0");
      lineStringList.Add(" 25");
      lineStringList.Add("10.0");
      // 16/26/36 give the view direction (0, 0, 1), looking down the Z axis at the XY plane, and
      // 17/27/37 put the view target at the origin.
      lineStringList.Add(" 16");
      lineStringList.Add("0.0");
      lineStringList.Add(" 26");
      lineStringList.Add("0.0");
      lineStringList.Add(" 36");
      lineStringList.Add("1.0");
      lineStringList.Add(" 17");
      lineStringList.Add("0.0");
      lineStringList.Add(" 27");
      lineStringList.Add("0.0");
      lineStringList.Add(" 37");
      lineStringList.Add("0.0");
      lineStringList.Add(" 40");
      // View height uses the same six-decimal format; 41 then fixes the aspect ratio at 1.8 and 42
      // the lens length at 50.
      lineStringList.Add(this.viewHeight.ToString("F6"));
      lineStringList.Add(" 41");
      lineStringList.Add("1.8");
      lineStringList.Add(" 42");
      lineStringList.Add("50.0");
      lineStringList.Add(" 43");
      lineStringList.Add("0.0");
      lineStringList.Add(" 44");
      lineStringList.Add("0.0");
      lineStringList.Add(" 50");
      lineStringList.Add("0.0");
      lineStringList.Add(" 51");
      lineStringList.Add("0.0");
      // Integer flag values are pre-padded to six characters, the same width DXFTableItem uses for
      // group 70.
      lineStringList.Add(" 71");
      lineStringList.Add("     0");
      lineStringList.Add(" 72");
      lineStringList.Add("   100");
      lineStringList.Add(" 73");
      lineStringList.Add("     1");
      lineStringList.Add(" 74");
      lineStringList.Add("     0");
      lineStringList.Add(" 75");
      lineStringList.Add("     0");
      lineStringList.Add(" 76");
      lineStringList.Add("     0");
      lineStringList.Add(" 77");
      lineStringList.Add("     0");
      lineStringList.Add(" 78");
      lineStringList.Add("     0");
      return lineStringList.ToArray();
    }
    /// <summary>
    /// テーブルアイテムの種類名を取得するメソッド
    /// </summary>
    /// <returns>テーブルアイテム種類名</returns>
    protected override string GetTableTypeName() { return "VPORT"; }
    /// <summary>
    /// テーブルアイテムのサブクラスマーカ名を取得するメソッド
    /// </summary>
    /// <returns>テーブルアイテムのサブクラスマーカ名</returns>
    protected override string GetTableSubClassMarkerName() { return "AcDbViewportTableRecord"; }
    #endregion
    #region ICloneable メンバ
    /// <summary>
    /// このインスタンスのコピーを新しいオブジェクトとして作成する
    /// </summary>
    /// <returns>コピーしたビューポート</returns>
    public object Clone() {
      // CenterCoord never returns Empty after construction, so the copy keeps the same center and
      // does not hit the substitution.
      DXFVPort cloneVPort = new DXFVPort(this.ViewportName, this.FlagType, this.CenterCoord, this.ViewHeight);
      return cloneVPort;
    }
    #endregion
  }
}
