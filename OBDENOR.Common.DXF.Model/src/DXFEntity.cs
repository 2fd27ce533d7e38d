/*
 * Base for drawing entities that turns each one into a flat list of alternating DXF group codes
 * and values. GetLineStrings writes the shared header, asks the subclass for its entity name and
 * its own groups through the two abstract hooks, then adds color and linetype. WriteLineStrings
 * emits that list one string per line. Layer and linetype names are kept non-null by both the
 * constructor and the setters, and what is written depends on the current version reported by
 * DXFCommon.
 */
using System.Collections.Generic;
using System.IO;

namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// ＤＸＦファイル内エンティティ部分の基本クラス
  /// </summary>
  public abstract class DXFEntity {
    #region フィールド/定数
    /// <summary>
    /// レイヤ名
    /// </summary>
    private string layerName;
    /// <summary>
    /// 色指定番号フィールド、負の値は論理的
    /// </summary>
    private int colorNumber;
    /// <summary>
    /// 線名
    /// </summary>
    private string lineTypeName;
    #endregion
    #region メソッド
    /// <summary>
    /// エンティティの各アイテム固有の文字列配列の生成を行う抽象メソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    protected abstract string[] GetTargetLineStrings();
    /// <summary>
    /// エンティティ名称を取得する抽象メソッド
    /// </summary>
    /// <returns>エンティティ名称</returns>
    protected abstract string GetEntityName();
    #endregion
    #region プロパティ
    /// <summary>
    /// レイヤ名プロパティ
    /// </summary>
    public string LayerName {
      get { return this.layerName; }
      set {
        // A null layer is stored as an empty string, so GetLineStrings never hands null to the
        // layer group builder.
        if (value == null) {
          this.layerName = string.Empty;
        }
        else {
          this.layerName = value;
        }
      }
    }
    /// <summary>
    /// 色プロパティ
    /// </summary>
    public int ColorNumber {
      get { return this.colorNumber; }
      set { this.colorNumber = value; }
    }
    /// <summary>
    /// 線種プロパティ
    /// </summary>
    public string LineTypeName {
      get { return this.lineTypeName; }
      set {
        // Same null-to-empty rule as LayerName, so the linetype group builder never receives null.
        if (value == null) {
          this.lineTypeName = string.Empty;
        }
        else {
          this.lineTypeName = value;
        }
      }
    }
    #endregion
    #region コンストラクター
    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public DXFEntity()
      : this(string.Empty, DXFCommon.GetDefaultColorNumber(), string.Empty) {
    }
    /// <summary>
    /// コンストラクタ1
    /// </summary>
    /// <param name="layerName">レイヤ名</param>
    public DXFEntity(string layerName)
      : this(layerName, DXFCommon.GetDefaultColorNumber(), string.Empty) {
    }
    /// <summary>
    /// コンストラクタ2
    /// </summary>
    /// <param name="layerName">レイヤ名</param>
    /// <param name="colorNumber">色番号</param>
    public DXFEntity(string layerName, int colorNumber)
      : this(layerName, colorNumber, string.Empty) {
    }
    /// <summary>
    /// 標準コンストラクタ
    /// </summary>
    /// <param name="layerName">レイヤ名</param>
    /// <param name="colorNumber">色番号</param>
    /// <param name="lineTypeName">線名</param>
    public DXFEntity(string layerName, int colorNumber, string lineTypeName) {
      // All constructors end here, and this repeats the property setters' null handling directly
      // on the fields.
      if (layerName == null) {
        this.layerName = string.Empty;
      }
      else {
        this.layerName = layerName;
      }
      // The color is stored as given, with no range check; the shorter constructors pass
      // DXFCommon's default color.
      this.colorNumber = colorNumber;
      if (lineTypeName == null) {
        this.lineTypeName = string.Empty;
      }
      else {
        this.lineTypeName = lineTypeName;
      }
    }
    #endregion
    #region パブリックメソッド
    /// <summary>
    /// DXF文字列配列取得メソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    public string[] GetLineStrings() {
      // Order of groups: code 0 with the entity name, then for AC1018 a handle (5) and the
      // AcDbEntity subclass marker (100), then layer, the subclass's own groups, color and
      // linetype.
      List<string> lineStringList = new List<string>();
      lineStringList.Add("  0");
      lineStringList.Add(this.GetEntityName());
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018) {
        lineStringList.Add("  5");
        // A new handle is requested on every call, so calling GetLineStrings twice asks DXFCommon
        // for two handles.
        lineStringList.Add(DXFCommon.GetNewHandle());
      }
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018) {
        lineStringList.Add("100");
        lineStringList.Add("AcDbEntity");
      }
      lineStringList.AddRange(DXFCommon.GetLayerNameRefGroupStrings(this.layerName));
      // Subclass groups sit between the layer and the color groups; for a line this places its
      // AcDbLine marker and coordinates there.
      lineStringList.AddRange(this.GetTargetLineStrings());
      lineStringList.AddRange(DXFCommon.GetColorNumberGroupStrings(this.colorNumber));
      lineStringList.AddRange(DXFCommon.GetLineTypeNameGroupStrings(this.lineTypeName));
      return lineStringList.ToArray();
    }
    /// <summary>
    /// DXF文字列書き込みメソッド
    /// </summary>
    /// <param name="writer">書き込み先</param>
    internal void WriteLineStrings(TextWriter writer) {
      // Each element becomes its own line, so a group code and its value land on consecutive
      // lines, as DXF expects.
      string[] lineStrings = this.GetLineStrings();
      foreach (string item in lineStrings) {
        writer.WriteLine(item);
      }
    }
    #endregion
  }
}
