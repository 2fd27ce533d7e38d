using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 선 정보(시작점 하나에 끝점만 존재한다)
    /// </summary>
    [Serializable]
    public class InLine : InElement, ICloneable
    {
        /// <summary>
        /// 시작 좌표 ID
        /// </summary>
        private int startPointID;
        /// <summary>
        /// 끝 좌표 ID
        /// </summary>
        private int endPointID;
        /// <summary>
        /// 좌표 방향
        /// </summary>
        private int positionID;
        /// <summary>
        /// 선 정보(시작점 하나에 끝점만 존재한다) 생성자
        /// </summary>
        public InLine()
            : this(0, 0, 0, 0)
        { }
        /// <summary>
        /// 선 정보(시작점 하나에 끝점만 존재한다) 생성자
        /// </summary>
        /// <param name="elementID">선 정보 ID</param>
        /// <param name="startPointID">시작점 ID</param>
        /// <param name="endPointID">끝점 ID</param>
        public InLine(int elementID, int startPointID, int endPointID)
            : base(elementID)
        {
            this.startPointID = startPointID;

            this.endPointID = endPointID;

            // This constructor leaves the position ID at 0, the same as the parameterless
            // constructor.
            this.positionID = 0;
        }
        /// <summary>
        /// 선 정보(시작점 하나에 끝점만 존재한다) 생성자
        /// </summary>
        /// <param name="elementID">선 정보 ID</param>
        /// <param name="startPointID">시작점 ID</param>
        /// <param name="endPointID">끝점 ID</param>
        /// <param name="positionID">좌표 방향</param>
        public InLine(int elementID, int startPointID, int endPointID, int positionID)
            : base(elementID)
        {
            this.startPointID = startPointID;

            this.endPointID = endPointID;

            this.positionID = positionID;
        }
        /// <summary>
        /// 시작 좌표 ID
        /// </summary>
        [XmlAttribute("StartID")]
        public int StartPointID
        {
            get { return this.startPointID; }
            set { this.startPointID = value; }
        }
        /// <summary>
        /// 끝 좌표 ID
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
        /// 선 정보 값 비교
        /// </summary>
        /// <param name="data">비교 선 정보</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public override bool ValueEquals(InElement data)
        {
            if (data == null)
            {
                return false;
            }
            // A line never equals an arc, even when they share an element ID.
            if ((data is InLine).Equals(false))
            {
                return false;
            }

            InLine comparer = (InLine)data;

            // Every field is an integer ID compared exactly; delta does not apply to lines, so
            // matching IDs mean a matching line.
            if ((this.ElementID.Equals(comparer.ElementID)).Equals(false))
            {
                return false;
            }

            if ((this.StartPointID.Equals(comparer.StartPointID)).Equals(false))
            {
                return false;
            }

            if ((this.EndPointID.Equals(comparer.EndPointID)).Equals(false))
            {
                return false;
            }

            if ((this.PositionID.Equals(comparer.PositionID)).Equals(false))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 선 정보 복제
        /// </summary>
        /// <returns>선 정보</returns>
        public override object Clone()
        {
            // A member-wise copy is enough, since every field is a value type.
            InLine result = new InLine(
                    this.ElementID,
                    this.StartPointID,
                    this.EndPointID,
                    this.PositionID);

            return result;
        }
    }
}
