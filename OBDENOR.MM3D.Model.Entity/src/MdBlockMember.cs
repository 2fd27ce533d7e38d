using System;
using System.Xml.Serialization;
using OBDENOR.Common;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the block model member.
    /// </summary>
    [Serializable]
    public class MdBlockMember : MdMemberBase, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MdBlockMember"/> class.
        /// </summary>
        public MdBlockMember()
            : this(string.Empty, string.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdBlockMember"/> class.
        /// </summary>
        /// <param name="memberKey">The member key.</param>
        /// <param name="fullName">名称.</param>
        public MdBlockMember(string memberKey, string fullName)
            : this(memberKey, fullName, string.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdBlockMember"/> class.
        /// </summary>
        /// <param name="memberKey">The member key.</param>
        /// <param name="fullName">名称.</param>
        /// <param name="groupName">组名.</param>
        public MdBlockMember(string memberKey, string fullName, string groupName)
            : base(memberKey, fullName, groupName)
        {
        }
        /// <summary>
        /// Determines whether specified <see cref="MdBlockMember"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdBlockMember"/> data.null is treated unequal.</param>
        /// /// <param name="delta">坐标误差范围.</param>
        /// <returns>
        ///   <c>true</c> the member has equal value with current data; otherwise, <c>false</c>.
        /// </returns>
        public bool ValueEquals(MdBlockMember data, double delta)
        {
            int count, i;
            if (data == null) return false;

            // A block member has no geometry, so delta is not used and only text fields and
            // properties are compared.
            if (!this.MemberKey.Equals(data.MemberKey)) return false;
            if (!FullName.Equals(data.FullName)) return false;
            if (!GroupName.Equals(data.GroupName)) return false;
            count = Properties.Count;
            if (!count.Equals(data.Properties.Count)) return false;
            // Properties are compared by position, so their order matters.
            for (i = 0; i < count; i++)
            {
                MdProperty source, dest;
                source = Properties[i];
                dest = data.Properties[i];
                if (!source.ValueEquals(dest)) return false;
            }

            return true;
        }
        /// <summary>
        /// Copy current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // The strings are immutable and the properties are cloned, so the copy shares no
            // mutable state with this member.
            MdBlockMember result = new MdBlockMember(this.MemberKey, this.FullName, this.GroupName);
            foreach (MdProperty p in this.Properties)
            {
                result.Properties.Add((MdProperty)p.Clone());
            }
            return result;
        }
    }
}
