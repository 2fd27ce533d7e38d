using System;
using System.Xml.Serialization;
using OBDENOR.Common.Mathematics;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the base position attacheds to model members.
    /// </summary>
    [Serializable]
    public abstract class MdPointBase
    {
        #region Attribute
        /// <summary>
        /// The coord x.
        /// </summary>
        private double coordX;
        /// <summary>
        /// The coord y.
        /// </summary>
        private double coordY;
        /// <summary>
        /// The coord z.
        /// </summary>
        private double coordZ;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPointBase"/> class.
        /// </summary>
        public MdPointBase()
            : this(double.NaN, double.NaN, double.NaN)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPointBase"/> class.
        /// </summary>
        /// <param name="coordX">The coord X.</param>
        /// <param name="coordY">The coord Y.</param>
        /// <param name="coordZ">The coord Z.</param>
        public MdPointBase(double coordX, double coordY, double coordZ)
        {
            // The parameterless constructor passes NaN for all three coordinates, so an unset
            // point is NaN rather than the origin.
            this.coordX = coordX;
            this.coordY = coordY;
            this.coordZ = coordZ;
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets or sets the coord x.
        /// </summary>
        /// <value>The coord x.</value>
        [XmlIgnore]
        public virtual double X
        {
            get { return this.coordX; }
            set { this.coordX = value; }
        }
        /// <summary>
        /// Gets or sets the coord y.
        /// </summary>
        [XmlIgnore]
        public virtual double Y
        {
            get { return this.coordY; }
            set { this.coordY = value; }
        }
        /// <summary>
        /// Gets or sets the coord z.
        /// </summary>
        [XmlIgnore]
        public virtual double Z
        {
            get { return this.coordZ; }
            set { this.coordZ = value; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdPointBase"/> has the same coord with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdPointBase"/> data.null is treated unequal.</param>
        /// <param name="delta">坐标误差范围</param>
        /// <returns>
        ///   <c>true</c> the member has equal coordinate with current data; otherwise, <c>false</c>.
        /// </returns>
        public bool CoordEquals(MdPointBase data,double delta)
        {
            double length;
            if (data == null) return false;
            else
            {
                // The points are compared by straight-line 3D distance, not per axis. For example,
                // (0,0,0) and (0.001,0.001,0) are about 0.00141 apart, so they differ when delta
                // is 0.001.
                length = IxvaBexBase.GetLengthOfTwoPoint(ToOBDENORCoord3D(), data.ToOBDENORCoord3D());
                // The test is inclusive: a distance exactly equal to delta still counts as equal.
                if (length > delta) return false;
            }

            return true;
        }
        /// <summary>
        /// Determines whether specified <see cref="MdPointBase"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdPointBase"/> data.null is treated unequal.</param>
        /// <param name="delta">坐标误差范围</param>
        /// <returns>
        ///   <c>true</c> the member has equal value with current data; otherwise, <c>false</c>.
        /// </returns>
        public bool ValueEquals(MdPointBase data,double delta)
        {
            if (data == null) return false;
            else
            {
                // Only the coordinates take part; derived types compare their extra fields before
                // calling this method.
                return this.CoordEquals(data, delta);
            }
        }
        #endregion

        #region ToOBDENORGeo3D
        /// <summary>
        /// Toes OBDENORCoord3D.
        /// </summary>
        /// <returns>OBDENORCoord3D object.</returns>
        public OBDENORCoord3D ToOBDENORCoord3D()
        {
            // A new coordinate object is built on every call, so changing it does not change this
            // point.
            return new OBDENORCoord3D(this.coordX, this.coordY, this.coordZ);
        }
        #endregion
    }
}
