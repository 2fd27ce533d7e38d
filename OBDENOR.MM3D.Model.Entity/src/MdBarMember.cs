/*
 * Models a bar member as the key, names and properties of its base class, plus a base figure, a
 * beginning and an ending edge shape, and an ordered list of attachments. The parts are serialized
 * as XML elements and the attachments as an array of Attach items. ValueEquals walks these parts
 * in a fixed order and stops at the first difference. Clone rebuilds the member from the same
 * identity values and then clones each part into it.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdBarMember : MdMemberBase
    {
        /// <summary>
        /// The figure and both ends have setters and may be null, so the comparison and cloning
        /// code checks them for null before use.
        /// </summary>
        private MdBarBaseFigure baseFigure;
        private MdBarEdgeType beginningFigure;
        private MdBarEdgeType endingFigure;
        /// <summary>
        /// Created once in the constructor. Attachs exposes it without a setter, so the list is
        /// filled in place.
        /// </summary>
        private List<MdAttach> attacheList;

        public MdBarMember()
            : this(string.Empty, string.Empty)
        { }

        public MdBarMember(string memberKey, string fullName)
            : this(memberKey, fullName, string.Empty)
        { }

        /// <summary>
        /// Every constructor ends here, so a new member always has a default figure, two default
        /// edge shapes and an empty attachment list, with the key and names passed to the base
        /// constructor.
        /// </summary>
        public MdBarMember(string memberKey, string fullName, string groupName) : base(memberKey, fullName, groupName)
        {
            this.baseFigure = new MdBarBaseFigure();
            this.beginningFigure = new MdBarEdgeType();
            this.endingFigure = new MdBarEdgeType();
            this.attacheList = new List<MdAttach>();
        }


        [System.Xml.Serialization.XmlElement]
        public MdBarBaseFigure BaseFigure
        {
            get { return baseFigure; }
            set { baseFigure = value; }
        }


        [System.Xml.Serialization.XmlElement]
        public MdBarEdgeType BeginningFigure
        {
            get { return beginningFigure; }
            set { beginningFigure = value; }
        }


        [System.Xml.Serialization.XmlElement]
        public MdBarEdgeType EndingFigure
        {
            get { return endingFigure; }
            set { endingFigure = value; }
        }

        [System.Xml.Serialization.XmlArrayItem("Attach")]
        [System.Xml.Serialization.XmlArray]
        public List<MdAttach> Attachs
        {
            get { return attacheList; }
        }


        /// <summary>
        /// Compares key, names and properties in order. For the figure and each end, two nulls
        /// count as equal and exactly one null makes the members unequal. Attachments are compared
        /// exactly and in order. Delta reaches only the figure's points.
        /// </summary>
        public bool ValueEquals(MdBarMember data, double delta)
        {
            if (!(data != null))
                return false;

            // Key and names are compared with string.Equals, which is ordinal and case-sensitive.
            // They must be non-null on this member.
            if (!this.MemberKey.Equals(data.MemberKey))
                return false;

            if (!this.FullName.Equals(data.FullName))
                return false;

            if (!this.GroupName.Equals(data.GroupName))
                return false;

            int proCount = this.Properties.Count;
            if (!proCount.Equals(data.Properties.Count))
                return false;

            // Properties pair by index, so the same properties in a different order make the
            // members unequal.
            for (int j = 0; j < proCount; ++j)
            {
                MdProperty property_1 = this.Properties[j];
                MdProperty property_2 = data.Properties[j];
                if (!property_1.ValueEquals(property_2))
                    return false;
            }

            // For example, a member with a default figure compared against one whose figure was
            // set to null returns false here, before the ends are looked at.
            if (this.BaseFigure != null && data.BaseFigure != null)
            {
                if (!this.BaseFigure.ValueEquals(data.BaseFigure, delta))
                    return false;
            }
            else if (this.BaseFigure != null || data.BaseFigure != null)
                return false;

            if (this.BeginningFigure != null && data.BeginningFigure != null)
            {
                if (!this.BeginningFigure.ValueEquals(data.BeginningFigure, delta))
                    return false;
            }
            else if (this.BeginningFigure != null || data.BeginningFigure != null)
                return false;

            if (this.EndingFigure != null && data.EndingFigure != null)
            {
                if (!this.EndingFigure.ValueEquals(data.EndingFigure, delta))
                    return false;
            }
            else if (this.EndingFigure != null || data.EndingFigure != null)
                return false;


            int attCount = this.Attachs.Count;
            if (!attCount.Equals(data.Attachs.Count))
                return false;

            for (int j = 0; j < attCount; ++j)
            {
                MdAttach attach_1 = Attachs[j];
                MdAttach attach_2 = data.Attachs[j];
                if (!attach_1.ValueEquals(attach_2))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Properties, the figure and the ends when present, and attachments are each cloned into
        /// the new member.
        /// </summary>
        public object Clone()
        {
            // The constructor already supplies a default figure and ends. Each one is replaced by
            // a clone only when this member's part is non-null.
            MdBarMember member = new MdBarMember(this.MemberKey, this.FullName, this.GroupName);

            foreach (MdProperty property in this.Properties)
                member.Properties.Add((MdProperty)property.Clone());

            if (BaseFigure != null)
                member.BaseFigure = (MdBarBaseFigure)this.BaseFigure.Clone();

            if (BeginningFigure != null)
                member.BeginningFigure = (MdBarEdgeType)this.BeginningFigure.Clone();

            if (EndingFigure != null)
                member.EndingFigure = (MdBarEdgeType)this.EndingFigure.Clone();

            // Attachments keep their order, so the clone compares equal to this member item by
            // item.
            foreach (MdAttach attach in this.Attachs)
                member.Attachs.Add((MdAttach)attach.Clone());

            return member;
        }
    }
}
