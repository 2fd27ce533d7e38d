/*
 * Holds one interference-check model as XML under a Model root: an optional option set and four
 * ordered member lists (main, drain, way, free shape). ValueEquals and Clone walk the four lists
 * in the same fixed order through an index switch and pass each entry to that entry's own
 * ValueEquals or Clone. The switch in both loops must stay in step with the four list properties.
 * Null options are a valid state, and both methods handle it rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 모델
    /// </summary>
    [XmlRoot("Model")]
    [Serializable]
    public class InModel : ICloneable
    {
        /// <summary>
        /// 간섭 체크 옵션
        /// </summary>
        private InInputSetting inputSetting;
        /// <summary>
        /// 간섭 체크 대상 주거더 리스트
        /// </summary>
        private List<InMemberBase> mainMemberList;
        /// <summary>
        /// 간섭 체크 대상 배수관거 리스트
        /// </summary>
        private List<InMemberBase> drainMemberList;
        /// <summary>
        /// 간섭 체크 대상 우수관거 리스트
        /// </summary>
        private List<InMemberBase> wayMemberList;
        /// <summary>
        /// 간섭 체크 대상 자유단면 부재 모델 리스트
        /// </summary>
        private List<InMemberBase> freeShapeMemberList;
        /// <summary>
        /// 간섭 체크 모델 생성자
        /// </summary>
        public InModel()
        {
            // Options start null. ValueEquals treats two null options as equal, and Clone leaves
            // the copy null, so callers must set InputSetting before reading its members.
            this.inputSetting = null;

            // Each list is created once here and exposed only through a getter, so XML
            // deserialization and callers fill it in place with Add rather than replacing it.
            this.mainMemberList = new List<InMemberBase>();

            this.drainMemberList = new List<InMemberBase>();

            this.wayMemberList = new List<InMemberBase>();

            this.freeShapeMemberList = new List<InMemberBase>();
        }
        /// <summary>
        /// 간섭 체크 옵션
        /// </summary>
        [XmlElement]
        public InInputSetting InputSetting
        {
            get { return this.inputSetting; }
            set { this.inputSetting = value; }
        }
        /// <summary>
        /// 간섭 체크 대상 주거더 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("PipeMember", typeof(InPipeMember))]
        public List<InMemberBase> MainMembers
        {
            get { return this.mainMemberList; }
        }
        /// <summary>
        /// 간섭 체크 대상 배수관거 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("PipeMember", typeof(InPipeMember))]
        public List<InMemberBase> DrainMembers
        {
            get { return this.drainMemberList; }
        }
        /// <summary>
        /// 간섭 체크 대상 우수관거 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("PipeMember", typeof(InPipeMember))]
        public List<InMemberBase> WayMembers
        {
            get { return this.wayMemberList; }
        }
        /// <summary>
        /// 간섭 체크 대상 자유단면 부재 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("PipeMember", typeof(InPipeMember))]
        public List<InMemberBase> FreeShapeMembers
        {
            get { return this.freeShapeMemberList; }
        }
        /// <summary>
        /// 간섭 체크 모델의 값을 비교하는 Method
        /// </summary>
        /// <param name="data">비교 Data</param>
        public bool ValueEquals(InModel data)
        {
            // A null argument never matches.
            if (data == null)
            {
                return false;
            }

            // 옵션 체크.
            if ((this.InputSetting != null) && (data.InputSetting != null))
            {
                // A fixed tolerance of 0.001 is passed down as the length tolerance for the option
                // comparison.
                if (this.InputSetting.ValueEquals(data.InputSetting, 0.001).Equals(false))
                {
                    return false;
                }
            }
            else if ((this.InputSetting != null) || (data.InputSetting != null))
            {
                // Exactly one side has options, so the models differ.
                return false;
            }

            // Index 0 to 3 selects the main, drain, way and free shape list pair in turn. Index 0
            // keeps the main-list defaults set on the next two lines.
            for (int index = 0; index < 4; index++)
            {
                List<InMemberBase> owner = this.MainMembers;
                List<InMemberBase> comparer = data.MainMembers;
                if (index.Equals(1))
                {
                    owner = this.DrainMembers;
                    comparer = data.DrainMembers;
                }
                else if (index.Equals(2))
                {
                    owner = this.WayMembers;
                    comparer = data.WayMembers;
                }
                else if (index.Equals(3))
                {
                    owner = this.FreeShapeMembers;
                    comparer = data.FreeShapeMembers;
                }

                int ownerCount = owner.Count;
                // Lists of different length fail at once, which also keeps the positional indexing
                // below in range for comparer.
                if (ownerCount.Equals(comparer.Count).Equals(false))
                {
                    return false;
                }

                #region 부재 리스트에 대한 반복문

                // Members are matched by position, not by key, so the same members in another
                // order compare as unequal.
                for (int index1 = 0; index1 < ownerCount; index1++)
                {
                    // Only a pair of InMember or a pair of InPipeMember is compared, each with the
                    // same 0.001 tolerance.
                    if ((owner[index1] is InMember) && (comparer[index1] is InMember))
                    {
                        InMember memberOwner = (InMember)owner[index1];
                        InMember memberComparer = (InMember)comparer[index1];
                        if (memberOwner.ValueEquals(memberComparer, 0.001).Equals(false))
                        {
                            return false;
                        }

                    }
                    // 배관 부재의 값 비교.
                    else if ((owner[index1] is InPipeMember) && (comparer[index1] is InPipeMember))
                    {
                        InPipeMember pipeMemberOwner = (InPipeMember)owner[index1];
                        InPipeMember pipeMemberComparer = (InPipeMember)comparer[index1];
                        if (pipeMemberOwner.ValueEquals(pipeMemberComparer, 0.001).Equals(false))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Any other pairing ends the comparison as unequal. This includes InMember
                        // against InPipeMember, a null entry, or any other InMemberBase type.
                        return false;
                    }
                }
                #endregion
            }

            // Reached only when the options and all four list pairs matched entry by entry.
            return true;
        }
        /// <summary>
        /// 간섭 체크 모델 복제
        /// </summary>
        /// <returns>간섭 체크 모델</returns>
        public object Clone()
        {
            // The new model starts with empty lists and null options, so only non-null options
            // need cloning.
            InModel result = new InModel();

            // 옵션 간섭 체크 모델에 복제.
            if (this.InputSetting != null)
            {
                result.InputSetting = (InInputSetting)this.InputSetting.Clone();
            }

            // Same four-step list selection as in ValueEquals; here comparer is the result's list
            // being filled.
            for (int index = 0; index < 4; index++)
            {
                List<InMemberBase> owner = this.MainMembers;
                List<InMemberBase> comparer = result.MainMembers;
                if (index.Equals(1))
                {
                    owner = this.DrainMembers;
                    comparer = result.DrainMembers;
                }
                else if (index.Equals(2))
                {
                    owner = this.WayMembers;
                    comparer = result.WayMembers;
                }
                else if (index.Equals(3))
                {
                    owner = this.FreeShapeMembers;
                    comparer = result.FreeShapeMembers;
                }

                foreach (InMemberBase p in owner)
                {
                    // Each member's own Clone produces the copy, and list order is kept. For the
                    // shown member types, this builds new mesh and figure objects rather than
                    // sharing them with the source.
                    comparer.Add((InMemberBase)p.Clone());
                }
            }

            return result;
        }
    }
}
