/*
 * Holds the initial settings for four areas as one object: layer, interference check, DXF output
 * and Vns output. XmlSerializer reads and writes it under the root element InitialData. Each
 * property is a plain get/set over its field with no null guard, so whatever reference is
 * assigned, null included, is what callers read back.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 初期化情報
    /// </summary>
    [Serializable]
    [XmlRoot("InitialData")]
    public class M3InitialData
    {
        #region フィールド

        private M3LayerData layerData;
        private M3InterferenceData interferenceData;
        private M3DxfOutputData dxfOutputData;
        private M3VenusOutputData venusOutputData;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// XmlSerializer runs this constructor before it fills elements, so an element missing from
        /// the XML leaves its property null.
        /// </summary>
        public M3InitialData()
        {
            //各タブデータクラスを初期化する
            layerData = null;
            interferenceData = null;
            dxfOutputData = null;
            venusOutputData = null;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// レイヤ情報
        /// </summary>
        public M3LayerData LayerData
        {
            get { return layerData; }
            set { layerData = value; }
        }

        /// <summary>
        /// 干渉チェック情報
        /// </summary>
        public M3InterferenceData InterferenceData
        {
            get { return interferenceData; }
            set { interferenceData = value; }
        }

        /// <summary>
        /// Dxf出力情報
        /// </summary>
        public M3DxfOutputData DxfOutputData
        {
            get { return dxfOutputData; }
            set { dxfOutputData = value; }
        }


        /// <summary>
        /// Vns出力情報
        /// </summary>
        public M3VenusOutputData VenusOutputData
        {
            get { return venusOutputData; }
            set { venusOutputData = value; }
        }
        #endregion

    }
}
