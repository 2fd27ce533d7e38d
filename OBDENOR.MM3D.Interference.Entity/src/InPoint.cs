using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 기초 도형의 좌표
    /// </summary>
    [Serializable]
    public class InPoint : ICloneable
    {
        /// <summary>
        /// 좌표 ID
        /// </summary>
        private int pointID;
        /// <summary>
        /// X 좌표
        /// </summary>
        private double coordX;
        /// <summary>
        /// Y 좌표
        /// </summary>
        private double coordY;
        /// <summary>
        /// Z 좌표
        /// </summary>
        private double coordZ;
        /// <summary>
        /// 좌표 생성자
        /// </summary>
        public InPoint()
            : this(0, double.NaN, double.NaN, double.NaN)
        { }
        /// <summary>
        /// 좌표 생성자
        /// </summary>
        /// <param name="pointID">좌표 ID</param>
        /// <param name="coordX">X 좌표</param>
        /// <param name="coordY">Y 좌표</param>
        /// <param name="coordZ">Z 좌표</param>
        public InPoint(int pointID, double coordX, double coordY, double coordZ)
        {
            this.pointID = pointID;

            this.coordX = coordX;

            this.coordY = coordY;

            this.coordZ = coordZ;
        }
        /// <summary>
        /// 좌표 ID (요소가 이 ID로 좌표를 가리킨다)
        /// </summary>
        [XmlAttribute("ID")]
        public int PointID
        {
            get { return this.pointID; }
            set { this.pointID = value; }
        }
        /// <summary>
        /// X 좌표
        /// </summary>
        [XmlAttribute]
        public double X
        {
            get { return this.coordX; }
            set { this.coordX = value; }
        }
        /// <summary>
        /// Y 좌표
        /// </summary>
        [XmlAttribute]
        public double Y
        {
            get { return this.coordY; }
            set { this.coordY = value; }
        }
        /// <summary>
        /// Z 좌표
        /// </summary>
        [XmlAttribute]
        public double Z
        {
            get { return this.coordZ; }
            set { this.coordZ = value; }
        }
        /// <summary>
        /// 좌표의 값 비교
        /// </summary>
        /// <param name="data">비교 좌표</param>
        /// <param name="delta">X,Y,Z 길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InPoint data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            if ((this.PointID.Equals(data.PointID)).Equals(false))
            {
                return false;
            }

            if ((Math.Abs(this.X - data.X)) > delta)
            {
                return false;
            }

            if ((Math.Abs(this.Y - data.Y)) > delta)
            {
                return false;
            }

            if ((Math.Abs(this.Z - data.Z)) > delta)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 좌표 복제
        /// </summary>
        /// <returns>좌표</returns>
        public object Clone()
        {
            InPoint result = new InPoint(this.PointID, this.X, this.Y, this.Z);
            return result;
        }
    }
}
