using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 일반 단면 부재 모델
    /// </summary>
    [Serializable]
    public class InMember : InMemberBase, ICloneable
    {
        /// <summary>
        /// 메쉬 리스트
        /// </summary>
        private List<InMesh> meshList;
        /// <summary>
        /// 일반 부재 모델 생성자
        /// </summary>
        public InMember()
            : this(string.Empty, string.Empty, string.Empty)
        { }
        /// <summary>
        /// 일반 부재 모델 생성자
        /// </summary>
        /// <param name="memberKey">부재 키 값</param>
        /// <param name="memberTypeName">부재 유형 이름</param>
        /// <param name="groupName">부재 관리 집단</param>
        public InMember(string memberKey, string memberTypeName, string groupName)
            : base(memberKey, memberTypeName, groupName)
        {
            this.meshList = new List<InMesh>();
        }
        /// <summary>
        /// 메쉬 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Mesh")]
        public List<InMesh> Meshes
        {
            get { return this.meshList; }
        }
        /// <summary>
        /// 간섭 체크 일반 부재 값비교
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

            // A free-shape or pipe member never equals a general member, even with the same key.
            if ((data is InMember).Equals(false))
            {
                return false;
            }

            InMember comparer = (InMember)data;

            // Key, type name and group must match exactly as strings; a null key on this side
            // throws instead of returning false.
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

            int meshCount = this.Meshes.Count;
            if ((meshCount.Equals(comparer.Meshes.Count)).Equals(false))
            {
                return false;
            }
            // Meshes are matched by position in the list, so reordered meshes count as a mismatch.
            for (int index = 0; index < meshCount; index++)
            {
                InMesh owner = this.Meshes[index];
                InMesh comparerMesh = comparer.Meshes[index];

                if ((owner.ValueEquals(comparerMesh, delta)).Equals(false))
                {
                    return false;
                }
            }



            return true;
        }
        /// <summary>
        /// 일반 부재 모델 복제
        /// </summary>
        /// <returns>일반 부재 모델</returns>
        public override object Clone()
        {
            InMember result = new InMember(this.MemberKey, this.MemberTypeName, this.GroupName);

            foreach (InMesh mesh in this.Meshes)
            {
                result.Meshes.Add((InMesh)mesh.Clone());
            }

            return result;
        }
    }
}
