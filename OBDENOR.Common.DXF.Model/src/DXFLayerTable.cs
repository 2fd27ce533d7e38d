/*
 * Layer table that holds the caller's layers and, when written, makes sure a layer named "0" is
 * present.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model {
  /// <summary>
  /// ＤＸＦファイル内レイヤテーブル部分の基本クラス
  /// </summary>
  public class DXFLayerTable : DXFTable {
    #region フィールド/定数
    /// <summary>
    /// レイヤ格納フィールド
    /// </summary>
    private List<DXFLayer> tableItemList;
    #endregion
    #region メソッド
    /// <summary>
    /// コンストラクタ
    /// </summary>
    internal DXFLayerTable() : base() {
      this.tableItemList = new List<DXFLayer>();
    }
    #endregion
    #region プロパティ
    /// <summary>
    /// レイヤリスト取得プロパティ
    /// </summary>
    public List<DXFLayer> Layers { get { return this.tableItemList; } }
    #endregion
    #region オーバーライドメソッド
    /// <summary>
    /// テーブルの種類名を取得するメソッド
    /// </summary>
    /// <returns>テーブルの種類名</returns>
    protected override string GetTableTypeName() { return "LAYER"; }
    /// <summary>
    /// テーブルの各アイテムを取得するメソッド
    /// </summary>
    /// <returns>テーブルアイテム</returns>
    protected override DXFTableItem[] GetTableItems() {
      // Builds a new list from the stored one, so writing the table never changes the Layers list
      // itself.
      List<DXFTableItem> itemList = new List<DXFTableItem>();
      bool existfZeroLayer = false;
      foreach (DXFLayer item in this.tableItemList) {
        itemList.Add(item);
        // The match is exact and case-sensitive; every layer named "0" is kept, duplicates
        // included.
        if (item.LayerName.Equals("0")) {
          existfZeroLayer = true;
        }
      }
      // With layers A and B and no "0", the result is [0, A, B]: the added layer goes first, is
      // on, has color 7 and uses the default linetype.
      if (existfZeroLayer == false) {
        DXFLayer zeroLayer = new DXFLayer("0", LayerFlagTypes.On, 7, DXFCommon.GetDefaultLineTypeName());
        itemList.Insert(0, zeroLayer);
      }
      return itemList.ToArray();
    }
    #endregion
  }
}
