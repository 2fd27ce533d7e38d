using System;
using System.ComponentModel;
using System.Xml.Serialization;
using OBDENOR.Common;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the shape properties attacheds to model members.
    /// </summary>
    [Serializable]
    public class MdShapeProperty : MdProperty, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MdShapeProperty"/> class.
        /// </summary>
        public MdShapeProperty()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdShapeProperty"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="shapeName">The property value.</param>
        public MdShapeProperty(string propertyName, string shapeName)
            : base(propertyName, shapeName)
        {
        }
        #region Property
        /// <summary>
        /// Gets or sets the property value.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlText]
        public override string Value
        {
            // This override only hides Value from designers and IntelliSense; the storage and
            // null-to-empty rule stay in MdProperty.
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
        /// <summary>
        /// Gets or sets the shape name.
        /// </summary>
        [XmlIgnore]
        public string ShapeName
        {
            get
            {
                // ShapeName is an alias for Value. It is XmlIgnore so that the text is written
                // only once, as element text.
                return this.Value;
            }
            set
            {
                this.Value = value;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdShapeProperty"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdShapeProperty"/> data.null is treated unequal.</param>
        /// <returns><c>true</c> the member has equal value with current data; otherwise, <c>false</c>.</returns>
        public new bool ValueEquals(MdShapeProperty data)
        {
            // Shape names are compared exactly, case included.
            return base.ValueEquals(data);
        }
        /// <summary>
        /// Copy current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            // This uses MdShapeProperty so the copy keeps its runtime type and is written under
            // the same XML element name as the original.
            MdShapeProperty data = new MdShapeProperty(this.Name, this.Value);
            return data;
        }
        #endregion
    }
}
