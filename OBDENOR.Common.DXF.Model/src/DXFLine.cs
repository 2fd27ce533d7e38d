/*
 * Line entity between two 3D points. It supplies the LINE name plus its subclass marker and
 * coordinate groups to the DXFEntity output sequence, and Clone rebuilds it through the public
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// ＤＸＦファイル内ラインクラス
  /// </summary>
  public class DXFLine : DXFEntity, ICloneable {
    #region フィールド/定数
    /// <summary>
    /// 始点格納フィールド
    /// </summary>
    private DXFCoord3D coordS;
    /// <summary>
    /// 終点格納フィールド
    /// </summary>
    private DXFCoord3D coordE;
    #endregion
    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="coordS">始点</param>
    /// <param name="coordE">終点</param>
    /// <param name="layerName">レイヤ名</param>
    /// <param name="colorNumber">色番号</param>
    /// <param name="lineTypeName">線種名</param>
    public DXFLine(DXFCoord3D coordS, DXFCoord3D coordE, string layerName, int colorNumber, string lineTypeName)
      : base(layerName, colorNumber, lineTypeName) {
      // Points are stored without any check; a start or end equal to DXFCoord3D.Empty keeps its
      // NaN components.
      this.coordS = coordS;
      this.coordE = coordE;
    }
    #endregion
    #region プロパティ
    /// <summary>
    /// 始点プロパティ
    /// </summary>
    public DXFCoord3D StartCoord {
      get { return this.coordS; }
      set { this.coordS = value; }
    }
    /// <summary>
    /// 終点プロパティ
    /// </summary>
    public DXFCoord3D EndCoord {
      get { return this.coordE; }
      set { this.coordE = value; }
    }
    #endregion
    #region オーバーライドメソッド
    /// <summary>
    /// ラインの各アイテム固有の文字列配列の生成を行うメソッド
    /// </summary>
    /// <returns>文字列配列</returns>
    protected override string[] GetTargetLineStrings() {
      DXFCoord3D[] coords = new DXFCoord3D[] { this.coordS, this.coordE };
      List<string> lineStringList = new List<string>();
      // The AcDbLine marker is only added for AC1018, the same version for which the base adds the
      // AcDbEntity marker.
      if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018) {
        lineStringList.Add("100");
        lineStringList.Add("AcDbLine");
      }
      // Index 0 is the start and 1 the end, so each code gets +i: a start of (1.5, 2, 0) yields "
      // 10", "1.500000", " 20", "2.000000", " 30", "0.000000".
      for (int i = 0; i < coords.Length; i++) {
        DXFCoord3D coord = coords[i];
        int coordXCode = 10 + i; //1行目10、2行目11
        // PadLeft(3) right-aligns the code in three characters, matching the hardcoded codes
        // elsewhere such as " 10".
        lineStringList.Add(coordXCode.ToString().PadLeft(3));
        lineStringList.Add(coord.X.ToString("F6"));
        int coordYCode = 20 + i; //1行目20、2行目21
        lineStringList.Add(coordYCode.ToString().PadLeft(3));
        lineStringList.Add(coord.Y.ToString("F6"));
        int coordZCode = 30 + i; //1行目30、2行目31
        lineStringList.Add(coordZCode.ToString().PadLeft(3));
        lineStringList.Add(coord.Z.ToString("F6"));
      }
      return lineStringList.ToArray();
    }
    /// <summary>
    /// エンティティ名称を取得するメソッド
    /// </summary>
    /// <returns>エンティティ名称</returns>
    protected override string GetEntityName() { return "LINE"; }
    #endregion
    #region ICloneable メンバ
    /// <summary>
    /// このインスタンスのコピーを新しいオブジェクトとして作成する
    /// </summary>
    /// <returns>コピーしたライン</returns>
    public object Clone() {
      // The coordinates are structs and are copied by value; the name strings are immutable, so
      // sharing them does not link the copies.
      DXFLine clonePoint = new DXFLine(this.StartCoord, this.EndCoord,
        this.LayerName, this.ColorNumber, this.LineTypeName);
      return clonePoint;
    }
    #endregion
  }
}
