/*
 * Base for a DXF symbol table that wraps the records returned by GetTableItems between a TABLE
 * header and an ENDTAB marker. Subclasses name the table type and supply the items. The shared
 * method adds version-dependent handle and subclass markers and the entry count, and it changes
 * the output for some table types.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// ＤＸＦファイル内テーブル部分の基本クラス
  /// </summary>
  public abstract class DXFTable {
    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DXFTable() {
    }
    /// <summary>
    /// テーブルの種類名を取得する抽象メソッド
    /// </summary>
    /// <returns>テーブルの種類名</returns>
    protected abstract string GetTableTypeName();
    /// <summary>
    /// テーブルの各アイテムを取得する抽象メソッド
    /// </summary>
    /// <returns>テーブルアイテム</returns>
    protected abstract DXFTableItem[] GetTableItems();
    #endregion
    #region パブリックメソッド
    /// <summary>
    /// 文字列配列取得メソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    public string[] GetLineStrings() {
      //R14では作成しない
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1014 &&
        this is DXFBlockRecordTable) {
        // The whole table, header and ENDTAB included, is left out, and the caller gets an empty
        // array.
        return new List<string>().ToArray();
      }
      List<string> linesStringList = new List<string>();
      linesStringList.Add("  0");
      linesStringList.Add("TABLE");
      linesStringList.Add("  2");
      linesStringList.Add(this.GetTableTypeName());
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018) {
        linesStringList.Add("  5");
        linesStringList.Add(DXFCommon.GetNewHandle());
      }
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018) {
        linesStringList.Add("100");
        linesStringList.Add("AcDbSymbolTable");
        // Only the dimension style table gets this second marker after AcDbSymbolTable.
        if (this is DXFDimStyleTable) {
          linesStringList.Add("100");
          linesStringList.Add("AcDbDimStyleTable");
        }
      }
      // Items are fetched once and used for both the count and the output, so a table that adds
      // items while building them, such as the layer table, counts what it writes.
      DXFTableItem[] dTableItems = this.GetTableItems();
      int dItemCount = dTableItems.Length;
      if (this is DXFVPortTable) {
        // For the viewport table the count is one more than the items written here: 2 items give "
        // 3".
        dItemCount += 1;
      }
      else if (this is DXFStyleTable) {
        dItemCount += 1; //全角文字用テキストスタイルを加える。
      }
      linesStringList.Add(" 70");
      linesStringList.Add(dItemCount.ToString().PadLeft(6));
      foreach (DXFTableItem item in dTableItems) {
        linesStringList.AddRange(item.GetLineStrings());
      }
      linesStringList.Add("  0");
      linesStringList.Add("ENDTAB");
      return linesStringList.ToArray();
    }
    #endregion
  }
}
