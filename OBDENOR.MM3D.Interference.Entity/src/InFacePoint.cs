using System;
using System.Xml.Serialization;

using OBDENOR.Common.Mathematics;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 중심 좌표
    /// </summary>
    [Serializable]
    public class InFacePoint : ICloneable
    {
        /// <summary>
        /// 중심 X 좌표
        /// </summary>
        private double coordX;
        /// <summary>
        /// 중심 Y 좌표
        /// </summary>
        private double coordY;
        /// <summary>
        /// 중심 Z 좌표
        /// </summary>
        private double coordZ;
        /// <summary>
        /// 중심 좌표 생성자
        /// </summary>
        public InFacePoint()
            : this(double.NaN, double.NaN, double.NaN)
        { }
        /// <summary>
        /// 중심 좌표 생성자
        /// </summary>
        /// <param name="coordX">중심 X 좌표</param>
        /// <param name="coordY">중심 Y 좌표</param>
        /// <param name="coordZ">중심 Z 좌표</param>
        public InFacePoint(double coordX, double coordY, double coordZ)
        {
            this.coordX = coordX;

            this.coordY = coordY;

            this.coordZ = coordZ;
        }
        /// <summary>
        /// 중심 X 좌표
        /// </summary>
        [XmlAttribute]
        public double X
        {
            get { return this.coordX; }
            set { this.coordX = value; }
        }
        /// <summary>
        /// 중심 Y 좌표
        /// </summary>
        [XmlAttribute]
        public double Y
        {
            get { return this.coordY; }
            set { this.coordY = value; }
        }
        /// <summary>
        /// 중심 Z 좌표
        /// </summary>
        [XmlAttribute]
        public double Z
        {
            get { return this.coordZ; }
            set { this.coordZ = value; }
        }
        /// <summary>
        /// 중심 좌표의 값 비교
        /// </summary>
        /// <param name="data">비교 중심 좌표</param>
        /// <param name="delta">X,Y,Z 길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InFacePoint data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            //비교할 두 객체간의 길이를 비교한다.
            Double length = IxvaBexBase.GetLengthOfTwoPoint(this.ToOBDENORCoord3D(), data.ToOBDENORCoord3D());

            // If either point holds NaN the distance is NaN, and NaN > delta is false, so an unset
            // point still counts as equal.
            if (length > delta)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Coordinate를 OBDENORCoord3D 형식의 Point로 변환
        /// </summary>
        /// <returns>OBDENORCoord3D의 Point</returns>
        public OBDENORCoord3D ToOBDENORCoord3D()
        {
            return new OBDENORCoord3D(this.coordX, this.coordY, this.coordZ);
        }
        /// <summary>
        /// 중심 좌표의 복제 메서드
        /// </summary>
        /// <returns>추가적 정보가 복사된 중심 좌표</returns>
        public object Clone()
        {
            InFacePoint result = new InFacePoint(this.X, this.Y, this.Z);
            return result;
        }
    }
}
