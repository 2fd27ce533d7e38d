using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 배관 부추 모델
    /// </summary>
    [Serializable]
    public class InPipeMember : InMemberBase, ICloneable
    {
        /// <summary>
        /// 배관 기초 도형
        /// </summary>
        private InPipeBaseFigure baseFigure;
        /// <summary>
        /// 배관 끝단 면
        /// </summary>
        private InPipeEdgeFace edgeFace;
        /// <summary>
        /// 배관 부추 모델 생성자
        /// </summary>
        public InPipeMember()
            : this(string.Empty, string.Empty)
        { }

        /// <summary>
        /// 배관 부추 모델 생성자
        /// </summary>
        /// <param name="memberKey">부추 키 값</param>
        /// <param name="memberTypeName">부재 유형 이름</param>
        public InPipeMember(string memberKey, string memberTypeName)
            : this(memberKey, memberTypeName, string.Empty)
        { }
        /// <summary>
        /// 배관 부추 모델 생성자
        /// </summary>
        /// <param name="memberKey">부추 키 값</param>
        /// <param name="memberTypeName">부재 유형 이름</param>
        /// <param name="groupName">부재 관리 집단</param>
        public InPipeMember(string memberKey, string memberTypeName, string groupName)
            : base(memberKey, memberTypeName, groupName)
        {
            // Both parts start as empty objects rather than null, so a new pipe member always has
            // a base figure and an edge face until a setter assigns null.
            this.baseFigure = new InPipeBaseFigure();

            this.edgeFace = new InPipeEdgeFace();
        }
        /// <summary>
        /// 배관 기초 도형
        /// </summary>
        [XmlElement]
        public InPipeBaseFigure BaseFigure
        {
            get { return this.baseFigure; }
            set { this.baseFigure = value; }
        }
        /// <summary>
        /// 배관 끝단 면
        /// </summary>
        [XmlElement]
        public InPipeEdgeFace EdgeFace
        {
            get { return this.edgeFace; }
            set { this.edgeFace = value; }
        }
        /// <summary>
        /// 간섭 체크 배관부재 값비교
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

            // An InMember or InFreeMember never equals a pipe member here, even with the same key,
            // type name and group.
            if ((data is InPipeMember).Equals(false))
            {
                return false;
            }

            InPipeMember comparer = (InPipeMember)data;

            // Key, type name and group must match exactly as strings; only the geometry below is
            // compared within delta. A null key on this side throws instead of returning false.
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

            // A missing base figure matches only another missing one, so one null and one present
            // figure count as a mismatch.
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

            if ((this.EdgeFace != null) && (comparer.EdgeFace != null))
            {
                if (this.EdgeFace.ValueEquals(comparer.EdgeFace, delta).Equals(false))
                {
                    return false;
                }
            }
            else if ((this.EdgeFace != null) || (comparer.EdgeFace != null))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 배관 부추 모델 복제
        /// </summary>
        /// <returns>배관 부추 모델</returns>
        public override object Clone()
        {
            InPipeMember result = new InPipeMember(
                 this.MemberKey, this.MemberTypeName, this.GroupName);
            // The constructor has already given the copy fresh parts; when the source part is null
            // the copy keeps its empty part instead of null.
            if (this.BaseFigure != null)
            {
                result.BaseFigure = (InPipeBaseFigure)this.BaseFigure.Clone();
            }
            if (this.EdgeFace != null)
            {
                result.EdgeFace = (InPipeEdgeFace)this.EdgeFace.Clone();
            }

            return result;
        }
    }
}
