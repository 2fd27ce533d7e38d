using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 철근, 강선 부재 모델
    /// </summary>
    [Serializable]
    public class InWireMember : InMemberBase, ICloneable
    {
        /// <summary>
        /// 기초 도형
        /// </summary>
        private InWireBaseFigure baseFigure;
        /// <summary>
        /// 부착물 리스트
        /// </summary>
        private List<InBarAttach> attachList;
        /// <summary>
        /// 철근, 강선 부재 모델 생성자
        /// </summary>
        public InWireMember()
            : this(string.Empty, string.Empty, string.Empty)
        { }
        /// <summary>
        /// 철근, 강선 부재 모델 생성자
        /// </summary>
        /// <param name="memberKey">부재 키 값</param>
        /// <param name="memberTypeName">부재 유형 이름</param>
        /// <param name="groupName">부재 관리 집단</param>
        public InWireMember(string memberKey, string memberTypeName, string groupName)
            : base(memberKey, memberTypeName, groupName)
        {
            this.baseFigure = new InWireBaseFigure();

            this.attachList = new List<InBarAttach>();
        }
        /// <summary>
        /// 기초 도형
        /// </summary>
        [XmlElement]
        public InWireBaseFigure BaseFigure
        {
            get { return this.baseFigure; }
            set { this.baseFigure = value; }
        }
        /// <summary>
        /// 부착물 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Attach")]
        public List<InBarAttach> Attaches
        {
            get { return this.attachList; }
        }
        /// <summary>
        /// 철근, 강선 부재 값비교
        /// </summary>
        /// <param name="data">비교 부재모델</param>
        /// <param name="delta">X,Y,Z 길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public override bool ValueEquals(InMemberBase data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            if ((data is InWireMember).Equals(false))
            {
                return false;
            }

            InWireMember comparer = (InWireMember)data;

            if ((this.MemberKey.Equals(comparer.MemberKey)).Equals(false))
            {
                return false;
            }

            if ((this.MemberTypeName.Equals(comparer.MemberTypeName)).Equals(false))
            {
                return false;
            }

            if ((this.GroupName.Equals(comparer.GroupName)).Equals(false))
            {
                return false;
            }

            if ((this.BaseFigure != null) && (comparer.BaseFigure != null))
            {
                if (this.BaseFigure.ValueEquals(comparer.BaseFigure, delta).Equals(false))
                {
                    return false;
                }
            }
            else if ((this.BaseFigure != null) || (comparer.BaseFigure != null))
            {
                return false;
            }

            int attachCount = this.Attaches.Count;
            if ((attachCount.Equals(comparer.Attaches.Count)).Equals(false))
            {
                return false;
            }
            for (int index = 0; index < attachCount; index++)
            {
                if ((this.Attaches[index].ValueEquals(comparer.Attaches[index])).Equals(false))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 철근, 강선 부재 모델 복제
        /// </summary>
        /// <returns>철근, 강선 부재 모델</returns>
        public override object Clone()
        {
            InWireMember result = new InWireMember(this.MemberKey, this.MemberTypeName, this.GroupName);

            if (this.BaseFigure != null)
            {
                result.BaseFigure = (InWireBaseFigure)this.BaseFigure.Clone();
            }

            foreach (InBarAttach attach in this.Attaches)
            {
                result.Attaches.Add((InBarAttach)attach.Clone());
            }

            return result;
        }
    }
}
