using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 자유단면 부재 모델
    /// </summary>
    [Serializable]
    public class InFreeMember : InMemberBase, ICloneable
    {
        /// <summary>
        /// 메쉬 리스트
        /// </summary>
        private List<InMesh> meshList;
        /// <summary>
        /// 자유단면 부재 모델 생성자
        /// </summary>
        public InFreeMember()
            : this(string.Empty, string.Empty, string.Empty)
        { }
        /// <summary>
        /// 자유단면 부재 모델 생성자
        /// </summary>
        /// <param name="memberKey">부재의 고유 키 값</param>
        /// <param name="memberTypeName">부재의 이름</param>
        /// <param name="groupName">부재 관리 집단</param>
        public InFreeMember(string memberKey, string memberTypeName, string groupName)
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
        /// 간섭 체크 자유면 부재 값비교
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

            // Only another InFreeMember can match; an InMember with the same key and meshes is a
            // mismatch.
            if ((data is InFreeMember).Equals(false))
            {
                return false;
            }

            InFreeMember comparer = (InFreeMember)data;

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
            // Meshes are matched by position, each compared within delta.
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
        /// 자유단면 부재 모델 복제
        /// </summary>
        /// <returns>자유단면 부재 모델</returns>
        public override object Clone()
        {
            InFreeMember result = new InFreeMember(this.MemberKey, this.MemberTypeName, this.GroupName);

            // Each mesh is cloned, so the copy shares no mesh objects with the source.
            foreach (InMesh mesh in this.Meshes)
            {
                result.Meshes.Add((InMesh)mesh.Clone());
            }
            return result;
        }
    }
}
