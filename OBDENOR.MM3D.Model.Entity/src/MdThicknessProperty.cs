/*
 * Plate-thickness property that stores the thickness as text with one decimal in the inherited
 * Value, plus a separate front thickness written as the Front attribute. The Thickness property
 * converts between that text and a double. ValueEquals adds an absolute 0.01 tolerance, but only
 * on the front thickness.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// 部材属性
    /// </summary>
    [Serializable()]
    public class MdThicknessProperty : MdProperty, ICloneable
    {
        /// <summary>
        /// Fixed-point format with one decimal; for example, 9.06 is stored as "9.1", so Thickness
        /// reads back 9.1.
        /// </summary>
        private const String format = "F1";

        private Double frontThickness;

        public MdThicknessProperty()
            : base()
        {
            this.frontThickness = 0;
        }


        /// <summary>
        /// The thickness is rounded to one decimal as text when stored, while the front thickness
        /// is kept at full precision.
        /// </summary>
        public MdThicknessProperty(String propertyName, Double thickness, Double frontThickness)
            : base(propertyName, thickness.ToString(format))
        {
            this.frontThickness = frontThickness;
        }

        /// <summary>
        /// 部材属性の値
        /// </summary>
        [XmlText()]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override String Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// 板厚
        /// </summary>
        [XmlIgnore()]
        public Double Thickness
        {
            get
            {
                Double thickness = 0;
                // If Value cannot be parsed, TryParse leaves 0, so Thickness returns 0 and does
                // not throw.
                Double.TryParse(Value, out thickness);
                return thickness;
            }

            set { Value = value.ToString(format); }
        }

        [XmlAttribute("Front")]
        public Double FrontThickness
        {
            get { return this.frontThickness; }
            set { this.frontThickness = value; }
        }

        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdThicknessProperty data)
        {
            if (!base.ValueEquals(data))
                return false;

            // The front thickness uses an absolute tolerance of 0.01; for example, 6.0 against
            // 6.005 is equal and 6.0 against 6.02 is not.
            if (Math.Abs(this.FrontThickness - data.FrontThickness) > 0.01)
                return false;

            return true;
        }


        public override Object Clone()
        {
            // The clone is rebuilt from the parsed Thickness, so it goes through the F1 formatting
            // again, which leaves an already rounded value unchanged.
            MdThicknessProperty clone = new MdThicknessProperty(this.Name, this.Thickness, this.FrontThickness);
            return clone;
        }
    } // end of class
} // end of namespace
