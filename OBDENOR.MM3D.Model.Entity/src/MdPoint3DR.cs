/*
 * Member point that carries an integer ID together with X, Y, Z and R values stored in
 * MdPoint3DRBase, all written as XML attributes. Equality needs the IDs to match exactly and then
 * hands the coordinate check to the base type with a tolerance. Clone copies the ID and all four
 * values into a new point.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// メンバポイントクラス
    /// </summary>
    [Serializable()]
    public class MdPoint3DR : MdPoint3DRBase, ICloneable
    {
        #region Fields
        /// <summary>
        /// メンバポイント名(自動割付されるポイントのみ英数字大文字)
        /// </summary>
        private Int32 pointID;
        #endregion

        #region Constructors

        /// <summary>
        /// A point built without arguments has ID 0 and NaN in all four values.
        /// </summary>
        public MdPoint3DR()
            : this(0, Double.NaN, Double.NaN, Double.NaN, Double.NaN)
        { }

        public MdPoint3DR(Int32 pointID, Double coordX, Double coordY, Double coordZ, Double coordR)
            : base(coordX, coordY, coordZ, coordR)
        {
            this.pointID = pointID;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// メンバポイント名(自動割付されるポイントのみ英数字大文字)
        /// </summary>
        [XmlAttribute("ID")]
        public Int32 PointID
        {
            // Written as the XML attribute ID; it holds an integer, whatever the field comment
            // suggests.
            get { return pointID; }
            set { this.pointID = value; }
        }

        /// <summary>
        /// X座標
        /// </summary>
        [XmlAttribute()]
        public override Double X
        {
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

        /// <summary>
        /// R座標
        /// </summary>
        [XmlAttribute()]
        public override Double R
        {
            // Like X, Y and Z, this override only adds XmlAttribute; the value itself is stored in
            // the base class.
            get { return base.R; }
            set { base.R = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <param name="delta"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdPoint3DR data, Double delta)
        {
            if (data == null)
                return false;

            // Points with different IDs are unequal even if their coordinates agree within delta;
            // the tolerance applies only to the base comparison.
            if (!this.PointID.Equals(data.PointID))
                return false;

            return base.ValueEquals(data, delta);
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Only value types are copied, so the new point is fully independent.
            return new MdPoint3DR(
                this.PointID, 
                this.X, this.Y, this.Z, this.R);
        }
        #endregion
    }

}
