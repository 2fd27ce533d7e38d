using System;
using System.Xml.Serialization;
using OBDENOR.Common.Mathematics;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the bolt holes in planes.
    /// </summary>
    [Serializable]
    public class MdBoltHole : ICloneable
    {
        /// <summary>
        /// 螺栓孔的ID
        /// </summary>
        private int holeID;
        /// <summary>
        /// 圆心点的ID
        /// </summary>
        private int centerPointID;
        /// <summary>
        /// The diameter.
        /// </summary>
        private double diameter;
        /// <summary>
        /// 矩形孔的数量
        /// </summary>
        private int rectHoleNumber;
        /// <summary>
        /// 类的初始化
        /// </summary>
        public MdBoltHole() : this(0, 0, double.NaN) { }
        /// <summary>
        /// 类的初始化
        /// </summary>
        /// <param name="holeID">螺栓孔的ID</param>
        /// <param name="centerPointID">圆心点的ID</param>
        /// <param name="diameter">The diameter.</param>
        public MdBoltHole(int holeID, int centerPointID, double diameter)
            : this(holeID, centerPointID, diameter, int.MinValue) { }
        /// <summary>
        /// 类的初始化
        /// </summary>
        /// <param name="holeID">螺栓孔的ID</param>
        /// <param name="centerPointID">圆心点的ID</param>
        /// <param name="diameter">The diameter.</param>
        /// <param name="rectHoleNumber">矩形孔的数量.</param>
        public MdBoltHole(int holeID, int centerPointID, double diameter, int rectHoleNumber)
        {
            // The three-argument constructor passes int.MinValue as rectHoleNumber, which sets it
            // apart from any count given explicitly.
            this.holeID = holeID;
            this.centerPointID = centerPointID;
            this.diameter = diameter;
            this.rectHoleNumber = rectHoleNumber;
        }
        #region Property
        /// <summary>
        /// 螺栓孔的ID
        /// </summary>
        [XmlAttribute("ID")]
        public int BoltHoleID
        {
            // This is written as the XML attribute "ID". CenterPointID is written as "CenterID".
            get { return this.holeID; }
            set { this.holeID = value; }
        }
        /// <summary>
        /// 圆心的ID
        /// </summary>
        [XmlAttribute("CenterID")]
        public int CenterPointID
        {
            get { return this.centerPointID; }
            set { this.centerPointID = value; }
        }
        /// <summary>
        /// Gets or sets the diameter.
        /// </summary>
        [XmlAttribute]
        public double Diameter
        {
            get { return this.diameter; }
            set { this.diameter = value; }
        }
        /// <summary>
        /// 矩形孔的数量
        /// </summary>
        [XmlAttribute]
        public int RectHoleNumber
        {
            get { return this.rectHoleNumber; }
            set { this.rectHoleNumber = value; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdBoltHole"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdBoltHole"/> data.null is treated unequal.</param>
        /// /// <param name="delta">坐标误差范围.</param>
        /// <returns>
        ///   <c>true</c> the member has equal value with current data; otherwise, <c>false</c>.
        /// </returns>
        public bool ValueEquals(MdBoltHole data,double delta)
        {
            if (data == null) return false;
            // IDs and the rectangular-hole count are compared exactly. Only the diameter uses
            // delta.
            if (!this.BoltHoleID.Equals(data.BoltHoleID)) return false;
            if (!this.CenterPointID.Equals(data.CenterPointID)) return false;
            // The diameter test is inclusive: with delta 0.001, diameters 20.000 and 20.001 are
            // equal.
            if(Math.Abs(this.Diameter-data.Diameter)>delta)return false;
            if(!this.RectHoleNumber.Equals(data.RectHoleNumber))return false;

            return true;
        }
        /// <summary>
        /// Copy current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // All fields are value types, so this constructor call is a full copy.
            return new MdBoltHole(this.BoltHoleID, this.CenterPointID, this.Diameter, this.RectHoleNumber);
        }
        #endregion
    }
}
