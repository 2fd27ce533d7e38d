using System;
using System.Xml.Serialization;


namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 면 외곽선 정보와 좌표
    /// </summary>
    [Serializable]
    public class InMeshLine : ICloneable
    {
        /// <summary>
        /// 면 외곽선 정보
        /// </summary>
        private int lineID;
        /// <summary>
        /// 부재로 외향 여부
        /// </summary>
        private bool isMemberOutward;
        /// <summary>
        /// 외곽선 시작 좌표 X성분
        /// </summary>
        private double startCoordX;
        /// <summary>
        /// 외곽선 시작 좌표 Y성분
        /// </summary>
        private double startCoordY;
        /// <summary>
        /// 외곽선 시작 좌표 Z성분
        /// </summary>
        private double startCoordZ;
        /// <summary>
        /// 면 외곽선 정보와 좌표 생성자
        /// </summary>
        public InMeshLine()
            : this(0, false, double.NaN, double.NaN, double.NaN)
        { }
        /// <summary>
        /// 면 외곽선 정보와 좌표 생성자
        /// </summary>
        /// <param name="lineID">면 외곽선 정보</param>
        /// <param name="isMemberOutward">부재로 외향 여부</param>
        /// <param name="startCoordX">외곽선 시작 좌표 X성분</param>
        /// <param name="startCoordY">와곽선 시작 좌표 Y성분</param>
        /// <param name="startCoordZ">시곽선 시작 좌표 Z성분</param>
        public InMeshLine(int lineID, bool isMemberOutward, double startCoordX, double startCoordY, double startCoordZ)
        {
            this.lineID = lineID;

            this.isMemberOutward = isMemberOutward;

            this.startCoordX = startCoordX;

            this.startCoordY = startCoordY;

            this.startCoordZ = startCoordZ;
        }
        /// <summary>
        /// 면 외곽선 정보
        /// </summary>
        [XmlAttribute("ID")]
        public int LineID
        {
            get { return this.lineID; }
            set { this.lineID = value; }
        }
        /// <summary>
        /// 부재로 외향 여부
        /// </summary>
        [XmlAttribute]
        public bool IsMemberOutward
        {
            get { return this.isMemberOutward; }
            set { this.isMemberOutward = value; }
        }
        /// <summary>
        /// 외곽선 시작 좌표 X성분
        /// </summary>
        [XmlAttribute]
        public double XS
        {
            get { return this.startCoordX; }
            set { this.startCoordX = value; }
        }
        /// <summary>
        /// 외곽선 시작 좌표 Y성분
        /// </summary>
        [XmlAttribute]
        public double YS
        {
            get { return this.startCoordY; }
            set { this.startCoordY = value; }
        }
        /// <summary>
        /// 외곽선 시작 좌표 Z성분
        /// </summary>
        [XmlAttribute]
        public double ZS
        {
            get { return this.startCoordZ; }
            set { this.startCoordZ = value; }
        }
        /// <summary>
        /// 외곽선 시작 좌표 값 비교
        /// </summary>
        /// <param name="data">비교 선 정보</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InMeshLine data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            // The line ID and outward flag must match exactly; only the start coordinates use the
            // tolerance.
            if ((this.LineID.Equals(data.LineID)).Equals(false))
            {
                return false;
            }
            if ((this.IsMemberOutward.Equals(data.IsMemberOutward)).Equals(false))
            {
                return false;
            }

            // Each axis is checked on its own, unlike InFacePoint, which uses the distance between
            // points; for example, offsets of 0.0009 on all three axes still match at delta 0.001.
            // NaN coordinates never cause a mismatch.
            if ((Math.Abs(this.XS - data.XS)) > delta)
            {
                return false;
            }

            if ((Math.Abs(this.YS - data.YS)) > delta)
            {
                return false;
            }

            if ((Math.Abs(this.ZS - data.ZS)) > delta)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 면 외곽선 정보와 좌표 복제
        /// </summary>
        /// <returns>면 외곽선 정보와 좌표</returns>
        public object Clone()
        {
            InMeshLine result = new InMeshLine(this.LineID, this.IsMemberOutward, this.XS, this.YS, this.ZS);
            return result;
        }
    }


}
