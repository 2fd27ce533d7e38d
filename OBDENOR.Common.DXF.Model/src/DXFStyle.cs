/*
 * Text style record for the STYLE table. The constructor hands the name and flags to DXFTableItem,
 * then routes the name and both font file names through their property setters, which fill in
 * DXFCommon defaults. When the table is written, DXFTableItem emits the common record header and
 * this class adds height, width factor, a fixed last height, angle, generation flags and the two
 * font names.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// ＤＸＦベーステーブルの各スタイルクラス
  /// </summary>
  public class DXFStyle : DXFTableItem, ICloneable {
    #region フィールド/定数
    /// <summary>
    /// 固定テキスト高さ
    /// </summary>
    private double textFixHeight;
    /// <summary>
    /// 幅尺度倍率
    /// </summary>
    private double widthRatio;
    /// <summary>
    /// 文字回転角度
    /// </summary>
    private double angle;
    /// <summary>
    /// テキスト生成種別
    /// </summary>
    private TextGenerationTypes generationType;
    /// <summary>
    /// 書体ファイル名
    /// </summary>
    private string fontFileName;
    /// <summary>
    /// 大文字テキスト用書体ファイル名
    /// </summary>
    private string bigFontFileName;
    #endregion
    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="styleName">スタイル名</param>
    /// <param name="flagType">フラグタイプ</param>
    /// <param name="textFixHeight">固定テキスト高さ</param>
    /// <param name="widthRatio">幅尺度倍率</param>
    /// <param name="angle">文字回転角度</param>
    /// <param name="generationType">テキスト生成種別</param>
    /// <param name="fontFileName">書体ファイル名</param>
    /// <param name="bigFontFileName">大文字テキスト用書体ファイル名</param>
    public DXFStyle(string styleName, TableItemFlagTypes flagType,
      double textFixHeight, double widthRatio, double angle, TextGenerationTypes generationType,
      string fontFileName, string bigFontFileName)
      : base(styleName, (byte)flagType) {
      // Re-applied through the setter because the base only turns null into empty: a null or empty
      // name ends up as DXFCommon's default style name.
      this.StyleName = styleName;
      this.textFixHeight = textFixHeight;
      this.widthRatio = widthRatio;
      this.angle = angle;
      this.generationType = generationType;
      // Both font names go through their setters, so the stored values are never null.
      this.FontFileName = fontFileName;
      this.BigFontFileName = bigFontFileName;
    }
    #endregion
    #region プロパティ
    /// <summary>
    /// スタイル名
    /// </summary>
    public string StyleName {
      get { return this.ItemName; }
      set {
        // Empty is rejected here as well as null, so a style never writes an empty group 2.
        if (value == null || value.Equals(string.Empty)) {
          //空文字は不可なのでデフォルト値
          this.ItemName = DXFCommon.GetDefaultStyleName();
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
      // FlagNumber is read back through a byte, matching the byte cast used when it was stored.
      get { return (TableItemFlagTypes)(byte)this.FlagNumber; }
      set { this.FlagNumber = (byte)value; }
    }
    /// <summary>
    /// 固定テキスト高さ
    /// </summary>
    public double TextFixHeight {
      get { return this.textFixHeight; }
      set { this.textFixHeight = value; }
    }
    /// <summary>
    /// 幅尺度倍率
    /// </summary>
    public double WidthRatio {
      get { return this.widthRatio; }
      set { this.widthRatio = value; }
    }
    /// <summary>
    /// 文字回転角度
    /// </summary>
    public double Angle {
      get { return this.angle; }
      set { this.angle = value; }
    }
    /// <summary>
    /// テキスト生成種別
    /// </summary>
    public TextGenerationTypes GenerationType {
      get { return this.generationType; }
      set { this.generationType = value; }
    }
    /// <summary>
    /// 書体ファイル名
    /// </summary>
    public string FontFileName {
      get { return this.fontFileName; }
      set {
        // An empty font file name is replaced by the default, just as null is.
        if (value == null || value.Equals(string.Empty)) {
          this.fontFileName = DXFCommon.GetDefaultFontFileName();
        }
        else {
          this.fontFileName = value;
        }
      }
    }
    /// <summary>
    ///大文字テキスト用書体ファイル名
    /// </summary>
    public string BigFontFileName {
      get { return this.bigFontFileName; }
      set {
        // Unlike FontFileName, only null is replaced; an empty string is kept and written as an
        // empty group 4 value.
        if (value == null) {
          this.bigFontFileName = DXFCommon.GetDefaultBigFontFileName();
        }
        else {
          this.bigFontFileName = value;
        }
      }
    }
    #endregion
    #region オーバーライドメソッド
    /// <summary>
    /// スタイルの各アイテム固有の文字列配列の生成を行うメソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    protected override string[] GetTargetLineStrings() {
      // Groups in order: 40 fixed height, 41 width factor, 42 last height, 50 angle, 71 generation
      // flags, 3 font file, 4 big font file.
      List<string> lineStringList = new List<string>();
      lineStringList.Add(" 40");
      // At least one decimal is written, and further decimals are kept as far as they are present.
      lineStringList.Add(this.textFixHeight.ToString("0.0###############"));
      lineStringList.Add(" 41");
      // With this pattern a width factor of 1 is written as "1.0" and 0.75 as "0.75".
      lineStringList.Add(this.widthRatio.ToString("0.0###############"));
      lineStringList.Add(" 42");
      // The last-used height is always written as 3.5, whatever the fixed height holds.
      lineStringList.Add("3.5");
      lineStringList.Add(" 50");
      lineStringList.Add(this.angle.ToString("0.0###############"));
      lineStringList.Add(" 71");
      // The generation type is written as its byte value, right-aligned to six characters, so 0
      // becomes "     0".
      lineStringList.Add(((byte)this.generationType).ToString().PadLeft(6));
      lineStringList.Add("  3");
      lineStringList.Add(this.fontFileName);
      lineStringList.Add("  4");
      lineStringList.Add(this.bigFontFileName);
      return lineStringList.ToArray();
    }
    /// <summary>
    /// テーブルアイテムの種類名を取得するメソッド
    /// </summary>
    /// <returns>テーブルアイテム種類名</returns>
    protected override string GetTableTypeName() { return "STYLE"; }
    /// <summary>
    /// テーブルアイテムのサブクラスマーカ名を取得するメソッド
    /// </summary>
    /// <returns>テーブルアイテムのサブクラスマーカ名</returns>
    protected override string GetTableSubClassMarkerName() { return "AcDbTextStyleTableRecord"; }
    #endregion
    #region ICloneable メンバ
    /// <summary>
    /// このインスタンスのコピーを新しいオブジェクトとして作成する
    /// </summary>
    public object Clone() {
      // Every value is read through its getter and passed back through the constructor, so the
      // copy gets the same already-defaulted names.
      DXFStyle cloneStyle = new DXFStyle(this.StyleName, this.FlagType, this.TextFixHeight,
        this.WidthRatio, this.Angle, this.GenerationType, this.FontFileName, this.BigFontFileName);
      return cloneStyle;
    }
    #endregion
  }
}
