using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the normal property attacheds to model members.
    /// </summary>
    [Serializable]
    public class MdProperty : ICloneable
    {
        /// <summary>
        /// The name of property.
        /// </summary>
        private string propertyName;
        /// <summary>
        /// The value of property.
        /// </summary>
        private string propertyValue;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MdProperty"/> class.
        /// </summary>
        public MdProperty()
            : this(string.Empty, string.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdProperty"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        public MdProperty(string propertyName, string propertyValue)
        {
            // A null name is stored as an empty string, so Name never returns null and ValueEquals
            // can call Equals on it without a null check.
            if (propertyName == null) this.propertyName = string.Empty;
            else this.propertyName = propertyName;

            // A null value is also stored as empty, so a null and an empty value count as equal in
            // ValueEquals.
            if (propertyValue == null) this.propertyValue = string.Empty;
            else this.propertyValue = propertyValue;
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets or sets name of the property.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return this.propertyName; }
            set
            {
                // The setter keeps the same rule as the constructor: null becomes an empty string.
                if (value == null) this.propertyName = string.Empty;
                else this.propertyName = value;
            }
        }
        /// <summary>
        /// Gets or sets the property value.
        /// </summary>
        [XmlText]
        public virtual string Value
        {
            get { return this.propertyValue; }
            set
            {
                if (value == null) this.propertyValue = string.Empty;
                else this.propertyValue = value;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdProperty"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdProperty"/> data.null is treated unequal</param>
        /// <returns><c>true</c> the member has equal value with current data; otherwise, <c>false</c>.</returns>
        public bool ValueEquals(MdProperty data)
        {
            // Name and Value are never null, so the only null case to handle is the argument
            // itself.
            if (data == null) return false;

            // This is an ordinal, case-sensitive comparison: "Weight" and "weight" are different
            // names.
            if (!this.Name.Equals(data.Name)) return false;
            if (!this.Value.Equals(data.Value)) return false;

            return true;
        }
        /// <summary>
        /// Copy current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // Name and Value are immutable strings, so sharing them gives an independent copy.
            MdProperty data = new MdProperty(this.Name, this.Value);
            return data;
        }
        #endregion
    }
}
