using System;
using System.Xml.Serialization;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 부착물 정보
    /// </summary>
    [Serializable]
    public class InMeshAttach : ICloneable
    {
        /// <summary>
        /// 라인 번호
        /// </summary>
        private int lineID;
        /// <summary>
        /// 부착 형식
        /// </summary>
        private AttachType attachType;
        /// <summary>
        /// 부착시킬 대상 부재 키값
        /// </summary>
        private string targetGroupName;
        /// <summary>
        /// 부착물 정보 생성자
        /// </summary>
        public InMeshAttach()
            : this(0, AttachType.Empty, string.Empty)
        { }
        /// <summary>
        /// 부착물 정보 생성자
        /// </summary>
        /// <param name="lineID">라인 번호</param>
        /// <param name="attachType">부착 형식</param>
        /// <param name="targetGroupName">부착물</param>
        public InMeshAttach(int lineID, AttachType attachType, string targetGroupName)
        {
            this.lineID = lineID;

            this.attachType = attachType;

            // The target group name is never null after this, so ValueEquals can call Equals on it
            // without a null check.
            if (targetGroupName == null)
            {
                this.targetGroupName = string.Empty;
            }
            else
            {
                this.targetGroupName = targetGroupName;
            }
        }
        /// <summary>
        /// 라인 번호
        /// </summary>
        [XmlAttribute]
        public int LineID
        {
            get { return this.lineID; }
            set { this.lineID = value; }
        }
        /// <summary>
        /// 부착 형식
        /// </summary>
        [XmlAttribute]
        public AttachType AttachType
        {
            get { return this.attachType; }
            set { this.attachType = value; }
        }
        /// <summary>
        /// 부착시킬 대상 부재 키값
        /// </summary>
        [XmlAttribute]
        public string TargetGroupName
        {
            get { return this.targetGroupName; }
            set
            {
                if (value == null)
                {
                    this.targetGroupName = string.Empty;
                }
                else
                {
                    this.targetGroupName = value;
                }
            }
        }
        /// <summary>
        /// 부착물의 값 비교
        /// </summary>
        /// <param name="data">비교 부착물</param>
        /// <returns>true : 값 일치 , false : 값 불일치</returns>
        public bool ValueEquals(InMeshAttach data)
        {
            if (data == null)
            {
                return false;
            }
            // All three fields are compared exactly; this comparison takes no tolerance.
            if (this.LineID.Equals(data.LineID).Equals(false))
            {
                return false;
            }
            if (this.AttachType.Equals(data.AttachType).Equals(false))
            {
                return false;
            }
            if (this.TargetGroupName.Equals(data.TargetGroupName).Equals(false))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 부착물 복제
        /// </summary>
        /// <returns>부착물</returns>
        public object Clone()
        {
            InMeshAttach result = new InMeshAttach(this.LineID, this.AttachType, this.TargetGroupName);

            return result;
        }
    }
}
