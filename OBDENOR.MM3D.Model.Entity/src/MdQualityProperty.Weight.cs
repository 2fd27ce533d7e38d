using System;
using System.Xml.Serialization;
using OBDENOR.Common;
using OBDENOR.Common.Mathematics;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the quality property attacheds to model members.
    /// </summary>
    [Serializable]
    public class MdQualityProperty : MdWeightProperty, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MdQualityProperty"/> class.
        /// </summary>
        public MdQualityProperty()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdQualityProperty"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="weight">The property value.</param>
        public MdQualityProperty(string propertyName, double weight)
            : base(propertyName, weight)
        {
        }
        /// <summary>
        /// Copy current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            // This uses the MdQualityProperty constructor so the copy keeps its runtime type and
            // is written under the same XML element name as the original.
            MdQualityProperty data = new MdQualityProperty(this.Name, this.Weight);
            return data;
        }
    }
}
