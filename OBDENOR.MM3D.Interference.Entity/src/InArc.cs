using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 호 정보
    /// </summary>
    [Serializable]
    public class InArc : InElement, ICloneable
    {
        /// <summary>
        /// 시작점 ID
        /// </summary>
        private int startPointID;
        /// <summary>
        /// 두 번째 점 ID
        /// </summary>
        private int midPointID;
        /// <summary>
        /// 세 번째 점 ID
        /// </summary>
        private int endPointID;
        /// <summary>
        /// 좌표 방향
        /// </summary>
        private int positionID;
        /// <summary>
        /// 호 정보 생성자
        /// </summary>
        public InArc()
            : this(0, 0, 0, 0, 0)
        { }

        /// <summary>
        /// 호 정보 생성자
        /// </summary>
        /// <param name="elementID">선 정보 ID</param>
        /// <param name="startPointID">시작점 ID</param>
        /// <param name="midPointID">두 번째 점 ID</param>
        /// <param name="endPointID">세 번째 점 ID</param>
        public InArc(int elementID, int startPointID, int midPointID, int endPointID)
            : base(elementID)
        {
            this.startPointID = startPointID;

            this.midPointID = midPointID;

            this.endPointID = endPointID;

            // This constructor leaves the position ID at 0, the same as the parameterless
            // constructor.
            this.positionID = 0;

        }

        /// <summary>
        /// 호 정보 생성자
        /// </summary>
        /// <param name="elementID">선 정보 ID</param>
        /// <param name="startPointID">시작점 ID</param>
        /// <param name="midPointID">두 번째 점 ID</param>
        /// <param name="endPointID">세 번째 점 ID</param>
        /// <param name="positionID">좌표 방향</param>
        public InArc(int elementID, int startPointID, int midPointID, int endPointID, int positionID)
            : base(elementID)
        {
            this.startPointID = startPointID;

            this.midPointID = midPointID;

            this.endPointID = endPointID;

            this.positionID = positionID;
        }
        /// <summary>
        /// 시작점 ID
        /// </summary>
        [XmlAttribute("StartID")]
        public int StartPointID
        {
            get { return this.startPointID; }
            set { this.startPointID = value; }
        }
        /// <summary>
        /// 두 번째 점 ID
        /// </summary>
        [XmlAttribute("MidID")]
        public int MidPointID
        {
            get { return this.midPointID; }
            set { this.midPointID = value; }
        }
        /// <summary>
        /// 세 번째 점 ID
        /// </summary>
        [XmlAttribute("EndID")]
        public int EndPointID
        {
            get { return this.endPointID; }
            set { this.endPointID = value; }
        }
        /// <summary>
        /// 좌표 방향
        /// </summary>
        [XmlAttribute("PositionID")]
        public int PositionID
        {
            get { return this.positionID; }
            set { this.positionID = value; }
        }
        /// <summary>
        /// 호 정보 값 비교
        /// </summary>
        /// <param name="data">비교 호 정보</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public override bool ValueEquals(InElement data)
        {
            if (data == null)
            {
                return false;
            }
            // An arc never equals a line, even when they share an element ID.
            if ((data is InArc).Equals(false))
            {
                return false;
            }

            InArc comparer = (InArc)data;

            if ((this.ElementID.Equals(comparer.ElementID)).Equals(false))
            {
                return false;
            }

            if ((this.StartPointID.Equals(comparer.StartPointID)).Equals(false))
            {
                return false;
            }

            // The mid point takes part in the comparison, so arcs with the same start and end IDs
            // but different mid points are different.
            if ((this.MidPointID.Equals(comparer.MidPointID)).Equals(false))
            {
                return false;
            }

            if ((this.EndPointID.Equals(comparer.EndPointID)).Equals(false))
            {
                return false;
            }

            // All IDs are compared exactly and delta does not apply; the point positions
            // themselves are compared elsewhere.
            if ((this.PositionID.Equals(comparer.PositionID)).Equals(false))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 호 정보 복제
        /// </summary>
        /// <returns>호 정보</returns>
        public override object Clone()
        {
            InArc result = new InArc(
                    this.ElementID,
                    this.StartPointID,
                    this.MidPointID,
                    this.EndPointID,
                    this.PositionID);

            return result;
        }

    }
}
