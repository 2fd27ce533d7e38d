/*
 * Base for one record in a DXF symbol table. GetLineStrings writes the record type, a
 * version-dependent handle and two subclass markers, the name and flag groups, then the subclass's
 * own groups. WriteLineStrings writes that list one string per line. The name is kept non-null,
 * and subclasses expose it and the flags through their own typed properties.
 */
using System.Collections.Generic;
using System.IO;

namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// ＤＸＦファイル内テーブルの各項目クラス
  /// </summary>
  public abstract class DXFTableItem {
    #region フィールド/定数
    /// <summary>
    /// アイテム名格納フィールド
    /// </summary>
    private string itemName;
    /// <summary>
    /// フラグ番号格納フィールド
    /// </summary>
    private int flagNumber;
    #endregion
    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="itemName">アイテム名</param>
    /// <param name="flagNumber">フラグ数値</param>
    public DXFTableItem(string itemName, int flagNumber) {
      // Null becomes empty here; subclasses that forbid empty names replace it with their defaults
      // afterwards.
      if (itemName == null) {
        this.itemName = string.Empty;
      }
      else {
        this.itemName = itemName;
      }
      // Stored without range checks; the subclasses here pass a value cast from a byte.
      this.flagNumber = flagNumber;
    }
    /// <summary>
    /// テーブルの各アイテム固有の文字列配列の生成を行う抽象メソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    protected abstract string[] GetTargetLineStrings();
    /// <summary>
    /// テーブルアイテムの種類名を取得する抽象メソッド
    /// </summary>
    /// <returns>テーブルアイテム種類名</returns>
    protected abstract string GetTableTypeName();
    /// <summary>
    /// テーブルアイテムのサブクラスマーカ名を取得する抽象メソッド
    /// </summary>
    /// <returns>テーブルアイテムのサブクラスマーカ名</returns>
    protected abstract string GetTableSubClassMarkerName();
    #endregion
    #region プロパティ
    /// <summary>
    /// アイテム名プロパティ
    /// </summary>
    protected string ItemName { 
      get { return this.itemName; }
      set { 
        if (value == null) {
          this.itemName = string.Empty;
        }
        else {
          this.itemName = value;
        }
      }
    }
    /// <summary>
    /// フラグ番号プロパティ
    /// </summary>
    protected int FlagNumber {
      get { return this.flagNumber; }
      set { this.flagNumber = value; }
    }
    #endregion
    #region パブリックメソッド
    /// <summary>
    /// DXF文字列配列取得メソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    public string[] GetLineStrings() {
      List<string> lineStringList = new List<string>();
      lineStringList.Add("  0");
      lineStringList.Add(this.GetTableTypeName());
      // For AC1018 each call requests a fresh handle from DXFCommon, so the same item written
      // twice makes two handle requests.
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018) {
        lineStringList.Add("  5");
        lineStringList.Add(DXFCommon.GetNewHandle());
      }
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018) {
        lineStringList.Add("100");
        lineStringList.Add("AcDbSymbolTableRecord");
        lineStringList.Add("100");
        // The second marker is the subclass's own, for example AcDbTextStyleTableRecord for a
        // style or AcDbViewportTableRecord for a viewport.
        lineStringList.Add(this.GetTableSubClassMarkerName());
      }
      lineStringList.Add("  2");
      lineStringList.Add(this.itemName);
      lineStringList.Add(" 70");
      // The flag value is right-aligned to six characters, so 0 becomes "     0".
      lineStringList.Add(this.flagNumber.ToString().PadLeft(6));
      // Subclass groups always come after the name and flags.
      lineStringList.AddRange(this.GetTargetLineStrings());
      return lineStringList.ToArray();
    }
    /// <summary>
    /// DXF文字列書き込みメソッド
    /// </summary>
    /// <param name="writer">書き込み先</param>
    internal void WriteLineStrings(TextWriter writer) {
      string[] lineStrings = this.GetLineStrings();
      foreach (string item in lineStrings) {
        writer.WriteLine(item);
      }
    }
    #endregion
  }
}
