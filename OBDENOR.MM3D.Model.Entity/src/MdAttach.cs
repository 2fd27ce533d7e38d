/*
 * Describes one attachment of a member as a face type, an area text, an attach type and a target
 * group name, each written as an XML attribute. ValueEquals compares the four values exactly and
 * Clone builds a new instance from them, so MdBarMember can compare and copy its attachment list
 * item by item.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdAttach:ICloneable
    {
        private FaceType faceType; 
        private string area;
        private AttachType attachType;
        private string targetGroupName;

        /// <summary>
        /// Defaults to an Empty face and an Empty attach type, with empty strings for both texts.
        /// </summary>
        public MdAttach()
            : this(FaceType.Empty, String.Empty, AttachType.Empty, string.Empty)
        { }

        /// <summary>
        /// Stores the values as given. Null strings are accepted here, but ValueEquals later calls
        /// Equals on this instance's Area and TargetGroupName, so those must be non-null on the
        /// left-hand side.
        /// </summary>
        public MdAttach(FaceType faceType, string area, AttachType attachType, string targetGroupName)
        {
            this.faceType = faceType;
            this.area = area;
            this.attachType = attachType;
            this.targetGroupName = targetGroupName;
        }


        [System.Xml.Serialization.XmlAttribute]
        public FaceType FaceType
        {
            get { return faceType; }
            set { faceType = value; }
        }


        [System.Xml.Serialization.XmlAttribute]
        public string Area
        {
            get { return area; }
            set { area = value; }
        }


        [System.Xml.Serialization.XmlAttribute]
        public AttachType AttachType
        {
            get { return attachType; }
            set { attachType = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string TargetGroupName
        {
            get { return targetGroupName; }
            set { targetGroupName = value; }
        }


        /// <summary>
        /// Returns false on a null argument or at the first differing value. String checks are
        /// ordinal and case-sensitive, so "A" and "a" differ.
        /// </summary>
        public bool ValueEquals(MdAttach data)
        {
            if (!(data != null))
                return false;

            if (!this.FaceType.Equals(data.FaceType))
                return false;

            if (!this.Area.Equals(data.Area))
                return false;

            if (!this.AttachType.Equals(data.AttachType))
                return false;

            if (!this.TargetGroupName.Equals(data.TargetGroupName))
                return false;


            return true;
        }

        public object Clone()
        {
            // Strings are immutable, so passing the same references gives a copy that is fully
            // independent of this one.
            MdAttach result = new MdAttach(this.FaceType, this.Area, this.AttachType, this.TargetGroupName);

            return result;
        }
    }
}
