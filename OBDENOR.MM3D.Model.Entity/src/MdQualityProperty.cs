/*
 * Material-quality property whose material name is kept in the inherited MdProperty.Value.
 * QualityName is a second name for that value and is ignored by XML, so the name is written once,
 * as element text.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable()]
    public class MdQualityProperty : MdProperty, ICloneable
    {

        #region Construction

        public MdQualityProperty()
            : base()
        { }

        public MdQualityProperty(String propertyName, String qualityName)
            : base(propertyName, qualityName)
        { }
        #endregion


        #region Public Properties


        /// <summary>
        /// 部材属性の値
        /// </summary>
        [XmlText()]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override String Value
        {
            // Written as the element's text; hidden from designers and IntelliSense so that
            // callers use QualityName.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// 材質名称
        /// </summary>
        [XmlIgnore()]
        public String QualityName
        {
            // Reads and writes base.Value directly, so QualityName and Value always hold the same
            // string.
            get { return base.Value; }
            set { base.Value = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdQualityProperty data)
        {
            return base.ValueEquals(data);
        }

        public override Object Clone()
        {
            // Creates a new property with the same name and value.
            MdQualityProperty clone = new MdQualityProperty(this.Name, this.Value);
            return clone;
        }
        #endregion Public Methods

    } // end of class
} // end of namespace
