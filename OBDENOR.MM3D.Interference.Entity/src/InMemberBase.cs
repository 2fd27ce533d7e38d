using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 부재 모델의 기반 클래스
    /// </summary>
    [Serializable]
    public abstract class InMemberBase : ICloneable
    {
        /// <summary>
        /// 부재 키 값
        /// </summary>
        private string memberKey;
        /// <summary>
        /// 부재 유형 이름
        /// </summary>
        private string memberTypeName;
        /// <summary>
        /// 부재 관리 집단
        /// </summary>
        private string groupName;
        /// <summary>
        /// 부재 모델 생성자
        /// </summary>
        /// <param name="memberKey">부재 키 값</param>
        /// <param name="memberTypeName">부재 유형 이름</param>
        /// <param name="groupName">부재 관리 집단</param>
        public InMemberBase(string memberKey, string memberTypeName, string groupName)
        {
            this.memberKey = memberKey;

            this.memberTypeName = memberTypeName;

            this.groupName = groupName;
        }
        /// <summary>
        /// 부재 키 값
        /// </summary>
        [XmlAttribute("Key")]
        public string MemberKey
        {
            get { return this.memberKey; }
            set { this.memberKey = value; }
        }
        /// <summary>
        /// 부재 유형 이름
        /// </summary>
        [XmlAttribute("TypeName")]
        public string MemberTypeName
        {
            get { return this.memberTypeName; }
            set { this.memberTypeName = value; }
        }
        /// <summary>
        /// 부재 관리 집단
        /// </summary>
        [XmlAttribute("GroupName")]
        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }
        /// <summary>
        /// 부재 모델 값비교
        /// </summary>
        /// <param name="data">비교 부재모델</param>
        /// <param name="delta">X,Y,Z 길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public abstract bool ValueEquals(InMemberBase data, double delta);
        /// <summary>
        /// 부재 모델 복제
        /// </summary>
        /// <returns>부재 모델</returns>
        public abstract object Clone();
    }
}
