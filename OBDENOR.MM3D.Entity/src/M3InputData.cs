/*
 * Carries every post-processing setting of a model as one object derived from MdModel, read from
 * and written to the config XML under the root element Model. The settings cover the member output
 * area, layers, general and PC bridge interference checks, and the DXF, Vns, Bcos, centre of
 * gravity, STL, XFile, IFC, size and property outputs. Each setting is its own class held by
 * reference, and the properties are plain get/set pairs, so the object stores exactly what it is
 * given and returns it unchanged. Clone gives back this same instance and ValueEquals answers true
 * for any argument, so neither yields a separate copy or detects a difference in these settings.
 */
using System;
using System.Xml.Serialization;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// MM3Dの入力データクラス
    /// </summary>
    [Serializable]
    [XmlRoot("Model")]   // ConfigXmlの読み書きに使う
    public class M3InputData : MdModel
    {
        #region ========== フィールド ==========

        /// <summary>
        /// Only public properties reach the XML, so these private fields are serialized through the
        /// properties below. Their element names come from the property names, not the field names.
        /// </summary>
        private M3OutputAreaData outputAreaData;
        private M3LayerData layerData;
        private M3InterferenceData interferenceData;
        private M3DxfOutputData dxfOutputData;
        private M3VenusOutputData venusOutputData;
        private M3BcosOutputData bcosOutputData;
        private M3CenterOfGravityOutputData centerOutputData;
        private M3PcInterferenceData pcInterferenceData;
        private M3SizeOutputData sizeOutputData;            //71次改造
        private M3StlOutputData stlOutputData;            //71次改造
        private M3XFileOutputData xFileOutputData;        //71次改造
        private M3PropertyOutData propertyOutputData;
        private M3IfcOutputData ifcFileOutputData;
        #endregion

        #region ========== コンストラクタ ==========

        /// <summary>
        /// All thirteen settings start null, and any setting whose element is missing stays null
        /// after XML deserialization, so each consumer must test for null before reading into it.
        /// </summary>
        public M3InputData()
        {
            //フィールド情報の初期化
            outputAreaData = null;
            layerData = null;
            interferenceData = null;
            dxfOutputData = null;
            venusOutputData = null;
            bcosOutputData = null;
            centerOutputData = null;
            pcInterferenceData = null;
            stlOutputData = null;       //71次改造
            xFileOutputData = null;     //71次改造
            sizeOutputData = null;      //71次改造
            propertyOutputData = null;  //71次改造
            ifcFileOutputData = null;   //71次改造
        }

        #endregion

        #region ========== プロパティ ==========


        /// <summary>
        /// メンバ出力情報
        /// </summary>
        public M3OutputAreaData OutputAreaData
        {
            get { return outputAreaData; }
            // The setter stores the caller's reference, so later edits to that M3OutputAreaData
            // object show through this model and through any object obtained from Clone.
            set { outputAreaData = value; }
        }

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
        /// PC橋用干渉チェックデータ
        /// </summary>
        public M3PcInterferenceData PcInterferenceData
        {
            // Independent of InterferenceData: the two hold different types, and setting one
            // leaves the other unchanged.
            get { return pcInterferenceData; }
            set { pcInterferenceData = value; }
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

        /// <summary>
        /// Bcos出力情報
        /// </summary>
        public M3BcosOutputData BcosOutputData
        {
            get { return bcosOutputData; }
            set { bcosOutputData = value; }
        }

        /// <summary>
        /// 重心計算出力情報
        /// </summary>
        public M3CenterOfGravityOutputData CenterOfGravityOutputData
        {
            // Serialized under the element name CenterOfGravityOutputData, which differs from the
            // field name centerOutputData.
            get { return centerOutputData; }
            set { centerOutputData = value; }
        }

        /// <summary>
        /// STL出力情報
        /// </summary>
        public M3StlOutputData StlOutputData
        {
            get { return stlOutputData; }
            set { stlOutputData = value; }
        }
        /// <summary>
        /// XFile出力情報
        /// </summary>
        public M3XFileOutputData XFileOutputData
        {
            get { return xFileOutputData; }
            set { xFileOutputData = value; }
        }
        /// <summary>
        /// IFC出力情報
        /// </summary>
        public M3IfcOutputData IfcFileOutputData
        {
            // Serialized under the property name IfcFileOutputData, while the held type is
            // M3IfcOutputData.
            get { return ifcFileOutputData; }
            set { ifcFileOutputData = value; }
        }
        /// <summary>
        /// サイズ出力情報
        /// </summary>
        public M3SizeOutputData SizeOutputData
        {
            get { return sizeOutputData; }
            set { sizeOutputData = value; }
        }

        /// <summary>
        /// プロパティ出力情報
        /// </summary>
        public M3PropertyOutData PropertyOutputData
        {
            get { return propertyOutputData; }
            // Null is accepted and stored as null here, unlike
            // M3PropertyOutData.OutputFilePathName, which turns null into an empty string itself.
            set { propertyOutputData = value; }
        }

        #endregion


        #region <<< ICloneable メンバ >>>

        /// <summary>
        /// このインスタンスと等しい値を持つ新しいオブジェクトを生成します。
        /// </summary>
        /// <returns>このインスタンスと等しい値を持つ新しいオブジェクト</returns>
        public override Object Clone()
        {
            // ★☆★ Valueのみのクラスでは、自身を返します ★☆★
            return this;
        }

        #endregion


        #region <<< IDataValueEquals メンバ >>>

        /// <summary>
        /// このインスタンスと指定したインスタンスの値を比較します。
        /// </summary>
        /// <param name="baseData">比較対象となる別のオブジェクト</param>
        /// <returns>値が同じならtrue、違えばfalse</returns>
        public override bool ValueEquals(InputData baseData)
        {
            // ★☆★　不要なので、trueを返します ★☆★
            return true;
        }

        #endregion
    }
}
