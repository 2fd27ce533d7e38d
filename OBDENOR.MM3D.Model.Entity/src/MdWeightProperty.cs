using System;
using System.ComponentModel;
using System.Xml.Serialization;
using OBDENOR.Common.Mathematics;
using OBDENOR.Common;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the weight properties attacheds to model members.
    /// </summary>
    [Serializable]
    public class MdWeightProperty : MdProperty, ICloneable
    {
        /// <summary>
        /// Format the weight
        /// </summary>
        private const string format = "F1";

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MdWeightProperty"/> class.
        /// </summary>
        public MdWeightProperty()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdWeightProperty"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the weight property.</param>
        /// <param name="weight">The weight value.</param>
        public MdWeightProperty(string propertyName, double weight)
            : base(propertyName, weight.ToString(format))
        {
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets or sets the property value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [XmlText]
        public override string Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }
        /// <summary>
        /// Gets or sets the weight value.
        /// </summary>
        [XmlIgnore]
        public double Weight
        {
            get
            {
                // If the text cannot be parsed, TryParse leaves weight at 0, so a malformed value
                // reads as a weight of 0.
                double weight = 0;
                double.TryParse(Value, out weight);
                return weight;
            }
            set
            {
                // The weight is stored as text with one decimal place. For example, 12.345 is
                // stored as "12.3", so Weight then returns 12.3 rather than the value that was
                // set.
                Value = value.ToString(format);
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdWeightProperty"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdWeightProperty"/> data.null is treated unequal.</param>
        /// <returns><c>true</c> the member has equal value with current data; otherwise, <c>false</c>.</returns>
        public new bool ValueEquals(MdWeightProperty data)
        {
            // The comparison is on the stored text, so two weights that round to the same
            // one-decimal string are equal.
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
            // This copies through Weight, so the stored text is parsed and reformatted. Text that
            // does not parse is copied as "0.0".
            MdWeightProperty data = new MdWeightProperty(this.Name, this.Weight);
            return data;
        }
        #endregion
    }
}
