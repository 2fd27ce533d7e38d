using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the pc model member.
    /// </summary>
    [Serializable]
    public class MdPcMember : MdMemberBase
    {
        /// <summary>
        /// The base figure .
        /// </summary>
        private MdBarBaseFigure baseFigure;

        /// <summary>
        /// Initializes a new instance of the <see cref="MdPcMember"/> class.
        /// </summary>
        public MdPcMember()
            : this(string.Empty, string.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPcMember"/> class.
        /// </summary>
        /// <param name="memberKey">The member key.</param>
        /// <param name="fullName">名称.</param>
        public MdPcMember(string memberKey, string fullName)
            : this(memberKey, fullName, string.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPcMember"/> class.
        /// </summary>
        /// <param name="memberKey">The member key.</param>
        /// <param name="fullName">名称.</param>
        /// <param name="groupName">组名.</param>
        public MdPcMember(string memberKey, string fullName, string groupName)
            : base(memberKey, fullName, groupName)
        {
            // A new member always has a base figure. It can only become null through the setter.
            this.baseFigure = new MdBarBaseFigure();
        }

        #region Property
        /// <summary>
        /// Gets or sets the base figure.
        /// </summary>
        /// <value>The base figure.</value>
        [XmlElement]
        public MdBarBaseFigure BaseFigure
        {
            get { return this.baseFigure; }
            set{this.baseFigure=value;}
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdPcMember"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdPcMember"/> data.null is treated unequal.</param>
        /// /// <param name="delta">坐标误差范围.</param>
        /// <returns>
        ///   <c>true</c> the member has equal value with current data; otherwise, <c>false</c>.
        /// </returns>
        public bool ValueEquals(MdPcMember data, double delta)
        {
            int count, i;
            if (data == null) return false;

            // Key, name and group are compared exactly, case included.
            if (!this.MemberKey.Equals(data.MemberKey)) return false;
            if (!FullName.Equals(data.FullName)) return false;
            if (!GroupName.Equals(data.GroupName)) return false;
            count = Properties.Count;
            if(!count.Equals(data.Properties.Count))return false;
            // Properties are compared by position. The base ValueEquals compares names and text,
            // but not runtime types.
            for (i = 0; i < count; i++)
            {
                MdProperty source, dest;
                source = Properties[i];
                dest = data.Properties[i];
                if (!source.ValueEquals(dest)) return false;
            }
            // Both members must have a figure or both must lack it. Two nulls are equal.
            if (BaseFigure != null && data.BaseFigure != null)
            {
                if (!BaseFigure.ValueEquals(data.BaseFigure, delta)) return false;
            }
            else
            {
                if (BaseFigure != null || data.BaseFigure != null) return false;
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
            // The constructor creates an empty figure; it is replaced only when the source has
            // one.
            MdPcMember result = new MdPcMember(this.MemberKey, FullName, GroupName);
            foreach (MdProperty p in this.Properties)
            {
                // Each property's own Clone keeps its subtype, so the copy serializes the same
                // way.
                result.Properties.Add((MdProperty)p.Clone());
            }
            if (BaseFigure != null) result.BaseFigure = (MdBarBaseFigure)BaseFigure.Clone();
            return result;
        }
        #endregion
    }
}
