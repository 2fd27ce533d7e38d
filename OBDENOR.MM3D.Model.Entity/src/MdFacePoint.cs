/*
 * Point that makes up a figure, keeping its X, Y and Z in MdPointBase and exposing them as XML
 * attributes. Comparison hands off to the base check using the caller's tolerance, and cloning
 * builds a new point from the current coordinates.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// 図形構成点
    /// </summary>
    [Serializable()]
    public class MdFacePoint :
        MdPointBase,
        ICloneable
    {
        /// <summary>
        /// A point built without arguments has NaN in all three coordinates instead of zero.
        /// </summary>
        public MdFacePoint()
            : this(Double.NaN, Double.NaN, Double.NaN)
        { }

        public MdFacePoint(Double coordX, Double coordY, Double coordZ)
            : base(coordX, coordY, coordZ)
        {
        }

        #region Public Properties

        /// <summary>
        /// X座標
        /// </summary>
        [XmlAttribute()]
        public override Double X
        {
            // The override adds XmlAttribute so X is written as an attribute; the value itself
            // still lives in MdPointBase.
            get { return base.X; }
            set { base.X = value; }
        }
        
        /// <summary>
        /// Y座標
        /// </summary>
        [XmlAttribute()]
        public override Double Y
        {
            get { return base.Y; }
            set { base.Y = value; }
        }

        /// <summary>
        /// Z座標
        /// </summary>
        [XmlAttribute()]
        public override Double Z
        {
            get { return base.Z; }
            set { base.Z = value; }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <param name="delta"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdRoutePoint data, Double delta)
        {
            // The whole comparison, tolerance included, is done by MdPointBase.ValueEquals with
            // the delta passed through.
            return base.ValueEquals(data, delta);
        }
   
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // The three doubles are copied into a new point, so later changes to either point do
            // not affect the other.
            MdFacePoint clone = new MdFacePoint(this.X, this.Y, this.Z);
            return clone;
        }
        #endregion Public Methods

    } // end of class
} // end of namespace
