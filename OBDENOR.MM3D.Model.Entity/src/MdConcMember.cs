/*
 * Models a concrete member as the key, names and properties of its base class, plus one optional
 * base figure. ValueEquals compares the identity values, then the properties by index, then the
 * figure with a distance tolerance. Clone rebuilds the member and clones its properties and
 * figure.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdConcMember : MdMemberBase, ICloneable
    {
        private MdConcBaseFigure baseFigure;

        public MdConcMember()
            : this(string.Empty, string.Empty)
        { }

        public MdConcMember(string memberKey, string fullName)
            : this(memberKey, fullName, string.Empty)
        { }

        /// <summary>
        /// Unlike the bar member, the figure starts as null, so callers must assign one before
        /// reading its points or meshes.
        /// </summary>
        public MdConcMember(string memberKey, string fullName, string groupName)
            : base(memberKey, fullName, groupName)
        { baseFigure = null; }


        [System.Xml.Serialization.XmlElement]
        public MdConcBaseFigure BaseFigure
        {
            get { return baseFigure; }
            set { baseFigure = value; }
        }

     
        public bool ValueEquals(MdConcMember data, double delta)
        {
            if (data == null)
                return false;

            if (!this.MemberKey.Equals(data.MemberKey))
                return false;

            if (!this.FullName.Equals(data.FullName))
                return false;

            if (!this.GroupName.Equals(data.GroupName))
                return false;

            int proCount = this.Properties.Count;
            if (!proCount.Equals(data.Properties.Count))
                return false;

            for (int j = 0; j < proCount; ++j)
            {
                MdProperty property_1 = this.Properties[j];
                MdProperty property_2 = data.Properties[j];
                if (!property_1.ValueEquals(property_2))
                    return false;
            }

            // Two null figures count as equal, and exactly one null makes the members unequal.
            // Only here does delta apply, through the figure's points.
            if (this.BaseFigure != null && data.BaseFigure != null)
            {
                if (!this.BaseFigure.ValueEquals(data.BaseFigure, delta))
                    return false;
            }
            else if (this.BaseFigure != null || data.BaseFigure != null)
                return false;

            return true;
        }



        public object Clone()
        {
            MdConcMember member = new MdConcMember(this.MemberKey, this.FullName, this.GroupName);

            foreach (MdProperty property in this.Properties)
                member.Properties.Add((MdProperty)property.Clone());

            // A null figure stays null in the clone, so ValueEquals on the pair still returns
            // true.
            if (BaseFigure != null)
                member.BaseFigure = (MdConcBaseFigure)this.BaseFigure.Clone();

            return member;
        }
    }
}
