using System;
using System.Xml.Serialization;
using OBDENOR.Common.Mathematics;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the base position attacheds to model members.
    /// </summary>
    [Serializable]
    public class MdPoint : MdPointBase,ICloneable
    {
        /// <summary>
        /// 点的ID
        /// </summary>
        private int pointID;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPoint"/> class.
        /// </summary>
        public MdPoint() : this(0, double.NaN, double.NaN, double.NaN) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPoint"/> class.
        /// </summary>
        /// <param name="pointID">The point ID</param>
        /// <param name="coordX">The coord X.</param>
        /// <param name="coordY">The coord Y.</param>
        /// <param name="coordZ">The coord Z.</param>
        public MdPoint(int pointID, double coordX, double coordY, double coordZ)
            : base(coordX, coordY, coordZ)
        {
            // PointID is written as the XML attribute "ID", and the base coordinates are written
            // as the X, Y and Z attributes of this class.
            this.pointID = pointID;
        }
        #endregion

        #region Property
        /// <summary>
        /// 点的ID
        /// </summary>
        [XmlAttribute("ID")]
        public int PointID
        {
            get{return this.pointID;}
            set { this.pointID = value; }
        }
        /// <summary>
        /// Gets or sets the coord x.
        /// </summary>
        /// <value>The coord x.</value>
        [XmlAttribute]
        public override double X
        {
            // These overrides exist only to add XmlAttribute, because the base class marks X, Y
            // and Z as XmlIgnore.
            get { return base.X; }
            set { base.X = value; }
        }
        /// <summary>
        /// Gets or sets the coord y.
        /// </summary>
        [XmlAttribute]
        public override double Y
        {
            get { return base.Y; }
            set { base.Y = value; }
        }
        /// <summary>
        /// Gets or sets the coord z.
        /// </summary>
        [XmlAttribute]
        public override double Z
        {
            get { return base.Z; }
            set { base.Z = value; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdPoint"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdPoint"/> data.</param>
        /// <param name="delta">坐标误差范围</param>
        /// <returns>
        ///   <c>true</c> the member has equal value with current data; otherwise, <c>false</c>.
        /// </returns>
        public bool ValueEquals(MdPoint data,double delta)
        {
            if (data == null) return false;
            // IDs must match exactly before the tolerant coordinate check is done.
            if (!this.PointID.Equals(data.PointID)) return false;
            else return base.ValueEquals(data, delta);
        }
        /// <summary>
        /// Copy current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // All fields are value types, so this constructor call is a complete deep copy.
            return new MdPoint(this.PointID,this.X,this.Y,this.Z);
        }
        #endregion
    }
}
