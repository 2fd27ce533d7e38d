/*
 * Holds one model document, serialized with the root element "Model": optional model and job info,
 * a list of property-name strings, a mixed list of member subclasses and a list of route lines.
 * ValueEquals compares two models in a fixed order: the info objects, then members pairwise by
 * index, then route lines. It stops at the first difference. Members must match in exact runtime
 * type, and coordinates are compared with a fixed tolerance of 0.001. Clone builds a fresh model
 * and fills its lists from this one, so the copy has its own list instances.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common;

namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the model data.
    /// </summary>
    [Serializable]
    [XmlRoot("Model")]
    public class MdModel : InputData,ICloneable
    {
        /// <summary>
        /// The model info.
        /// </summary>
        private MdModelInfo modelInfo;
        /// <summary>
        /// The job info.
        /// </summary>
        private MdJobInfo jobInfo;
        /// <summary>
        /// The not tree property name list.
        /// </summary>
        private List<string> notTreePropertyNameList;
        /// <summary>
        /// The member list.
        /// </summary>
        private List<MdMemberBase> memberList;
        /// <summary>
        /// Route lines are compared in list order by ValueEquals only after every member has
        /// matched.
        /// </summary>
        private List<MdRouteLine> routeLineList;
        /// <summary>
        /// Initializes a new instance of the <see cref="MdModel"/> class.
        /// </summary>
        public MdModel()
        {
            // Both info objects start as null, and ValueEquals and Clone treat null as "absent"
            // rather than dereferencing it.
            this.modelInfo = null;
            this.jobInfo = null;
            // The lists are exposed only through get-only properties, so they must exist before
            // XmlSerializer runs; on deserialization it adds items to these instances instead of
            // replacing them.
            this.notTreePropertyNameList = new List<string>();
            this.memberList = new List<MdMemberBase>();
            this.routeLineList = new List<MdRouteLine>();
        }
        /// <summary>
        /// Gets or sets the model info.
        /// </summary>
        /// <value>The model info.</value>
        public MdModelInfo ModelInfo
        {
            get { return this.modelInfo; }
            set { this.modelInfo = value; }
        }
        /// <summary>
        /// Gets or sets the construction info.
        /// </summary>
        /// <value>The Job info.</value>
        public MdJobInfo JobInfo
        {
            get { return this.jobInfo; }
            set { this.jobInfo = value; }
        }
        /// <summary>
        /// Gets the not tree property name list.
        /// </summary>
        /// <value>The not tree property name list.</value>
        [XmlArrayItem("NotTreePropertyName")]
        [XmlArray]
        public List<string> NotTreePropertyNames
        {
            get { return this.notTreePropertyNameList; }
        }
        /// <summary>
        /// Gets the member list.
        /// </summary>
        /// <value>The member list.</value>
        [XmlArray]
        [XmlArrayItem("Member", typeof(MdMember))]
        [XmlArrayItem("PipeMember", typeof(MdPipeMember))]
        [XmlArrayItem("BarMember", typeof(MdBarMember))]
        [XmlArrayItem("PcMember", typeof(MdPcMember))]
        [XmlArrayItem("ConcMember", typeof(MdConcMember))]
        [XmlArrayItem("FreeMember", typeof(MdFreeMember))]
        [XmlArrayItem("BlockMember", typeof(MdBlockMember))]
        public List<MdMemberBase> Members
        {
            get { return this.memberList; }
        }
        /// <summary>
        /// RouteLines
        /// </summary>
        [XmlArray]
        [XmlArrayItem("RouteLine")]
        public List<MdRouteLine> RouteLines
        {
            get{return this.routeLineList;}
        }
        /// <summary>
        /// Gets the extension.
        /// </summary>
        /// <value>The extension.</value>
        [XmlIgnore]
        public override string Extension
        {
            // The value is fixed and marked XmlIgnore, so it is never written to or read from the
            // XML.
            get { return "m3d"; }
        }
        /// <summary>
        /// Determines whether specified <see cref="InputData"/> has the same value with current data object
        /// </summary>
        /// <param name="baseData">The <see cref="InputData"/> data.null is treated unequal.</param>
        /// <returns>
        ///   <c>true</c> the member has equal value with current data; otherwise, <c>false</c>.
        /// </returns>
        public override bool ValueEquals(InputData baseData)
        {
            MdModel data; int memberCount, i;
            int routeCount;
            MdRouteLine sourceRoute, destRoute;

            // A null argument, or an InputData of another subclass, is never equal to a model.
            if (baseData == null) return false;

            if (!(baseData is MdModel)) return false;

            data = (MdModel)baseData;

            // If both sides are present, they are compared by value. If exactly one is null, the
            // models differ. If both are null, this check passes, so two models lacking info can
            // still be equal.
            if (ModelInfo != null && data.ModelInfo != null)
            {
                if (!ModelInfo.ValueEquals(data.modelInfo)) return false;
            }
            else
            {
                if (ModelInfo != null || data.ModelInfo != null) return false;
            }

            // The job info follows the same three-way null rule as the model info above.
            if (JobInfo != null && data.jobInfo != null)
            {
                if (!JobInfo.ValueEquals(data.JobInfo)) return false;
            }
            else
            {
                if (JobInfo != null || data.JobInfo != null) return false;
            }

            // Comparing the counts first makes the index-by-index loop below safe, since both
            // lists then have the same length.
            memberCount = this.Members.Count;
            if (!memberCount.Equals(data.Members.Count)) return false;
            for (i = 0; i < memberCount; i++)
            {
                // GetType().Equals is an exact type match, so both elements at index i must be the
                // same concrete class. For example, an MdMember at index 2 against an MdPipeMember
                // at index 2 makes the models unequal, even when their keys and names match.
                if ((this.Members[i].GetType().Equals(typeof(MdMember)))
                    && (data.Members[i].GetType().Equals(typeof(MdMember))))
                {
                    MdMember sourceMem = (MdMember)this.Members[i];
                    MdMember destMem = (MdMember)data.Members[i];
                    // The tolerance of 0.001 is passed down to the member's own comparison. For
                    // point data, MdPointBase treats two points as equal when their distance is at
                    // most this value, so a gap of 0.0005 matches and 0.002 does not.
                    if (!sourceMem.ValueEquals(destMem, 0.001)) return false;
                    continue;
                }
                if ((this.Members[i].GetType().Equals(typeof(MdPipeMember)))
                    && (data.Members[i].GetType().Equals(typeof(MdPipeMember))))
                {
                    MdPipeMember sourceMem = (MdPipeMember)this.Members[i];
                    MdPipeMember destMem = (MdPipeMember)data.Members[i];
                    if (!sourceMem.ValueEquals(destMem, 0.001)) return false;
                    continue;
                }
                if ((this.Members[i].GetType().Equals(typeof(MdBarMember)))
                    && (data.Members[i].GetType().Equals(typeof(MdBarMember))))
                {
                    MdBarMember sourceMem = (MdBarMember)this.Members[i];
                    MdBarMember destMem = (MdBarMember)data.Members[i];
                    if (!sourceMem.ValueEquals(destMem, 0.001)) return false;
                    continue;
                }
                if ((this.Members[i].GetType().Equals(typeof(MdPcMember)))
                    && (data.Members[i].GetType().Equals(typeof(MdPcMember))))
                {
                    MdPcMember sourceMem = (MdPcMember)this.Members[i];
                    MdPcMember destMem = (MdPcMember)data.Members[i];
                    if (!sourceMem.ValueEquals(destMem, 0.001)) return false;
                    continue;
                }
                if ((this.Members[i].GetType().Equals(typeof(MdConcMember)))
                    && (data.Members[i].GetType().Equals(typeof(MdConcMember))))
                {
                    MdConcMember sourceMem = (MdConcMember)this.Members[i];
                    MdConcMember destMem = (MdConcMember)data.Members[i];
                    if (!sourceMem.ValueEquals(destMem, 0.001)) return false;
                    continue;
                }
                if ((this.Members[i].GetType().Equals(typeof(MdFreeMember)))
                    && (data.Members[i].GetType().Equals(typeof(MdFreeMember))))
                {
                    MdFreeMember sourceMem = (MdFreeMember)this.Members[i];
                    MdFreeMember destMem = (MdFreeMember)data.Members[i];
                    if (!sourceMem.ValueEquals(destMem, 0.001)) return false;
                    continue;
                }
                if ((this.Members[i].GetType().Equals(typeof(MdBlockMember)))
                    && (data.Members[i].GetType().Equals(typeof(MdBlockMember))))
                {
                    MdBlockMember sourceMem = (MdBlockMember)this.Members[i];
                    MdBlockMember destMem = (MdBlockMember)data.Members[i];
                    // MdBlockMember.ValueEquals accepts the tolerance but only compares key, name,
                    // group name and properties, so the value has no effect for block members.
                    if (!sourceMem.ValueEquals(destMem, 0.001)) return false;
                    continue;
                }

                // Control reaches here only when the two elements differ in type or belong to a
                // class none of the branches above handles; either case counts as unequal.
                return false;
            }

            routeCount = this.RouteLines.Count;
            // Route lines are matched by position, so the same route lines in a different order
            // make the models unequal.
            if (!routeCount.Equals(data.RouteLines.Count)) return false;
            for (i = 0; i < routeCount; i++)
            {
                sourceRoute = this.RouteLines[i];
                destRoute = data.RouteLines[i];
                // Route lines get the same 0.001 tolerance as members.
                if (!sourceRoute.ValueEquals(destRoute, 0.001)) return false;
            }


            return true;
        }
        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            MdModel result = new MdModel();
            // A null info stays null in the copy; otherwise the copy receives the info object's
            // own Clone result.
            if (ModelInfo!=null)result.ModelInfo = (MdModelInfo)this.ModelInfo.Clone();
            if (JobInfo!=null)result.JobInfo = (MdJobInfo)this.JobInfo.Clone();
            // The strings are immutable, so copying the references is enough to keep this list
            // independent of the source.
            result.NotTreePropertyNames.AddRange(this.NotTreePropertyNames);
            foreach (MdMember member in this.Members) result.Members.Add((MdMember)member.Clone());
            // Each route line is added as the result of its own Clone, in the original order, so
            // ValueEquals can match the copy to the source position by position.
            foreach (MdRouteLine routeLine in this.RouteLines) result.RouteLines.Add((MdRouteLine)routeLine.Clone());
            return result;
        }
    }
}
