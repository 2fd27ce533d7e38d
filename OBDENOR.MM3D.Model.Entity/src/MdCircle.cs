/*
 * Circle element that stores no geometry of its own, only three integer point IDs and a position
 * ID, written as the XML attributes ID1, ID2, ID3 and PositionID. ValueEquals overrides the
 * MdElement version, so element lists holding mixed lines, arcs and circles can compare each
 * circle by value. Equality and cloning both work only on these four integers, and Clone returns a
 * separate instance carrying the same IDs.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// 円要素(MdElement)
    /// </summary>
    [Serializable()]
    public class MdCircle : MdElement, ICloneable
    {

        #region Fields
        /// <summary>
        /// メンバポイント１ID
        /// </summary>
        private Int32 pointID1;

        /// <summary>
        /// メンバポイント２ID
        /// </summary>
        private Int32 pointID2;

        /// <summary>
        /// メンバポイント３ID
        /// </summary>
        private Int32 pointID3;

        /// <summary>
        /// 位置ID
        /// </summary>
        private Int32 positionID;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// std
        /// </summary>
        public MdCircle()
            : this(0, 0, 0, 0)
        { }

        /// <summary>
        /// full
        /// </summary>
        /// <param name="pointID1"></param>
        /// <param name="pointID2"></param>
        /// <param name="pointID3"></param>
        /// <param name="positionID"></param>
        public MdCircle(Int32 pointID1, Int32 pointID2, Int32 pointID3, Int32 positionID)
        {
            // All four IDs are stored exactly as given, with no range or uniqueness check, so 0 or
            // negative IDs are accepted. The parameterless constructor reaches this constructor
            // with four zeros.
            this.pointID1 = pointID1;
            this.pointID2 = pointID2;
            this.pointID3 = pointID3;
            this.positionID = positionID;
        }

        /// <summary>
        /// positionIDを省略 デフォルトは 0
        /// </summary>
        /// <param name="pointID1"></param>
        /// <param name="pointID2"></param>
        /// <param name="pointID3"></param>
        public MdCircle(Int32 pointID1, Int32 pointID2, Int32 pointID3)
        {
            // Gives the same result as the four-argument constructor with positionID 0; for
            // example, (5, 6, 7) yields point IDs 5, 6 and 7 and position 0.
            this.pointID1 = pointID1;
            this.pointID2 = pointID2;
            this.pointID3 = pointID3;
            this.positionID = 0;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// メンバポイント１ID
        /// </summary>
        [XmlAttribute("ID1")]
        public Int32 PointID1
        {
            get { return pointID1; }
            set { pointID1 = value; }
        }

        /// <summary>
        /// メンバポイント２ID
        /// </summary>
        [XmlAttribute("ID2")]
        public Int32 PointID2
        {
            get { return pointID2; }
            set { pointID2 = value; }
        }

        /// <summary>
        /// メンバポイント３ID
        /// </summary>
        [XmlAttribute("ID3")]
        public Int32 PointID3
        {
            get { return pointID3; }
            set { pointID3 = value; }
        }

        /// <summary>
        /// 位置ID
        /// </summary>
        [XmlAttribute("PositionID")]
        public Int32 PositionID
        {
            get { return positionID; }
            set { positionID = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override Boolean ValueEquals(MdElement data)
        {
            if (data == null)
                return false;

            // The type test accepts MdCircle and any subclass of it, so a line, an arc or any
            // other element kind is never equal to a circle.
            if (!(data is MdCircle))
                return false;

            MdCircle value = (MdCircle)data;

            // IDs are compared exactly, in order, and the method returns false at the first
            // mismatch; for example, circle (1,2,3,0) against (1,2,4,0) fails at PointID3.
            if (!this.PointID1.Equals(value.PointID1))
                return false;

            if (!this.PointID2.Equals(value.PointID2))
                return false;

            if (!this.PointID3.Equals(value.PointID3))
                return false;

            if (!this.PositionID.Equals(value.PositionID))
                return false;

            return true;
        }

        public override Object Clone()
        {
            // Only Int32 values are copied, so the clone shares no state with this instance.
            return new MdCircle(
                this.PointID1, this.PointID2, this.PointID3, PositionID);
        }

        #endregion Public Methods
    }
}
