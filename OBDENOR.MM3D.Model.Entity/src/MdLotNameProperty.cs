/*
 * Lot-number property whose text is kept in the inherited MdProperty.Value. LotName is a second
 * name for that same value. It is ignored by XML, so the lot number is written only once, as
 * element text.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// ロット番号
    /// </summary>
    [Serializable()]
    public class MdLotNameProperty : MdProperty, ICloneable
    {

        #region Construction

        public MdLotNameProperty()
            : base()
        { }

        public MdLotNameProperty(String propertyName, String lotName)
            : base(propertyName, lotName)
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
            // callers use LotName instead.
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// ロット番号
        /// </summary>
        [XmlIgnore()]
        public String LotName
        {
            // Reads and writes base.Value directly, so LotName and Value always hold the same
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
        public Boolean ValueEquals(MdLotNameProperty data)
        {
            return base.ValueEquals(data);
        }

        public override Object Clone()
        {
            // Creates a new property with the same name and value.
            MdLotNameProperty clone = new MdLotNameProperty(this.Name, this.Value);
            return clone;
        }
        #endregion Public Methods

    } // end of class


} // end of namespace
