using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the model member base .
    /// </summary>
    [Serializable]
    public abstract class MdMemberBase
    {
        #region Attribute
        /// <summary>
        /// The member key.
        /// </summary>
        private string memberKey;
        /// <summary>
        /// 名称
        /// </summary>
        private string fullName;
        /// <summary>
        /// 组名
        /// </summary>
        private string groupName;
        /// <summary>
        /// The property list.
        /// </summary>
        private List<MdProperty> propertyList;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MdMemberBase"/> class.
        /// </summary>
        public MdMemberBase()
            : this(string.Empty, string.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdMemberBase"/> class.
        /// </summary>
        /// <param name="memberKey">The member key.</param>
        /// <param name="fullName">名称.</param>
        public MdMemberBase(string memberKey, string fullName)
            : this(memberKey, fullName, string.Empty)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdMemberBase"/> class.
        /// </summary>
        /// <param name="memberKey">The member key.</param>
        /// <param name="fullName">名称.</param>
        /// <param name="groupName">组名.</param>
        public MdMemberBase(string memberKey, string fullName, string groupName)
        {
            // Null strings become empty here and in the setters, so the key, name and group are
            // never null and the derived ValueEquals methods can call Equals on them.
            if (memberKey == null) this.memberKey = string.Empty;
            else this.memberKey = memberKey;

            if (fullName == null) this.fullName = string.Empty;
            else this.fullName = fullName;

            if (groupName == null) this.groupName = string.Empty;
            else this.groupName = groupName;

            // The property list has no setter, so XmlSerializer fills this instance when reading.
            this.propertyList = new List<MdProperty>();
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets or sets the member key.
        /// </summary>
        [XmlAttribute("Key")]
        public string MemberKey
        {
            get { return this.memberKey; }
            set
            {
                if (value == null) this.memberKey = string.Empty;
                else this.memberKey = value;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("Name")]
        public string FullName
        {
            get { return this.fullName; }
            set
            {
                if (value == null) this.fullName = string.Empty;
                else this.fullName = value;
            }
        }
        /// <summary>
        /// 组名
        /// </summary>
        [XmlAttribute("GroupName")]
        public string GroupName
        {
            get { return this.groupName; }
            set
            {
                if (value == null) this.groupName = string.Empty;
                else this.groupName = value;
            }
        }
        /// <summary>
        /// Gets the property list.
        /// </summary>
        /// <value>The property list.</value>
        [XmlArray]
        [XmlArrayItem("Property",typeof(MdProperty))]
        [XmlArrayItem("Weight",typeof(MdWeightProperty))]
        [XmlArrayItem("Quality", typeof(MdQualityProperty))]
        [XmlArrayItem("Shape", typeof(MdShapeProperty))]
        [XmlArrayItem("MemberType", typeof(MdMemberTypeProperty))]
        [XmlArrayItem("LotName",typeof(MdLotNameProperty))]
        [XmlArrayItem("Thickness",typeof(MdThicknessProperty))]
        public List<MdProperty> Properties
        {
            get { return this.propertyList; }
        }
        #endregion
    }
}
