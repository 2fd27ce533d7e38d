/*
 * Structural member that adds a joint member name, an optional MdBaseFigure section, and lists of
 * scallops, hollow holes, bolt groups and attachments to the key, names and properties from
 * MdMemberBase. ValueEquals walks these parts in a fixed order and returns false at the first
 * difference: names, then properties, then the figure, then each list in turn. It uses the
 * caller's delta for the figure, scallops, hollow holes and bolt groups, but compares properties
 * and attachments without it. Clone mirrors that structure and clones every child, so the copy
 * shares no lists or children with the original.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// 部材クラス
    /// </summary>
    [Serializable()]
    public class MdMember : MdMemberBase, ICloneable
    {
        #region Fields

        /// <summary>
        /// 継手部材名
        /// </summary>
        private String connectFullName;

        /// <summary>
        /// 部材断面を保持するオブジェクト
        /// </summary>
        private MdBaseFigure baseFigure;

        /// <summary>
        /// スカーラップ情報リスト
        /// </summary>
        private List<MdScallop> scallopList;

        /// <summary>
        /// 跳穴情報リスト
        /// </summary>
        private List<MdHollowHole> hollowHoleList;

        /// <summary>
        /// 部材ボルトグループリスト
        /// </summary>
        private List<MdBoltGroup> boltGroupList;

        /// <summary>
        /// 部材架線リスト
        /// </summary>
        private List<MdAttach> attacheList;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MdMember()
            : this(String.Empty, String.Empty)
        {
        }

        /// <summary>
        /// no connect, group
        /// </summary>
        /// <param name="memberKey"></param>
        /// <param name="fullName"></param>
        public MdMember(String memberKey, String fullName)
            : this(memberKey, fullName, String.Empty, String.Empty)
        { }

        /// <summary>
        /// full
        /// </summary>
        /// <param name="memberKey"></param>
        /// <param name="fullName"></param>
        /// <param name="connectFullName"></param>
        /// <param name="groupName"></param>
        public MdMember(String memberKey, String fullName, String connectFullName, string groupName)
            : base(memberKey, fullName, groupName)
        {
            // A null connect name is stored as empty, which lets ValueEquals call
            // ConnectFullName.Equals without a null check.
            if (connectFullName == null)
                this.connectFullName = String.Empty;
            else
                this.connectFullName = connectFullName;

            // A new member has no section figure; BaseFigure stays null until it is assigned.
            this.baseFigure = null;

            // All four lists exist from construction and are never replaced. They are only exposed
            // through getters, and XML deserialization fills them through Add.
            this.scallopList = new List<MdScallop>();
            this.hollowHoleList = new List<MdHollowHole>();
            this.boltGroupList = new List<MdBoltGroup>();
            this.attacheList = new List<MdAttach>();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// 継手部材名
        /// </summary>
        [XmlAttribute("ConnectName")]
        public String ConnectFullName
        {
            get { return this.connectFullName; }
            set
            {
                // Same rule as the constructor: assigning null stores String.Empty, so reading
                // ConnectFullName never returns null.
                if (value == null)
                    this.connectFullName = String.Empty;
                else
                    this.connectFullName = value;
            }
        }

        [XmlElement()]
        public MdBaseFigure BaseFigure
        {
            get { return this.baseFigure; }
            set { this.baseFigure = value; }
        }

        /// <summary>
        /// スカーラップ情報リスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("Scallop")]
        public List<MdScallop> Scallops
        {
            get { return this.scallopList; }
        }

        /// <summary>
        /// 跳穴情報リスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("HollowHole")]
        public List<MdHollowHole> HollowHoles
        {
            get { return this.hollowHoleList; }
        }

        /// <summary>
        /// 部材ボルトグループリスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("BoltGroup")]
        public List<MdBoltGroup> BoltGroups
        {
            get { return this.boltGroupList; }
        }

        /// <summary>
        /// 部材架線リスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("Attach")]
        public List<MdAttach> Attachs
        {
            get { return this.attacheList; }
        }

        #endregion Public Properties

        #region Public Methods

        public Boolean ValueEquals(MdMember data, Double delta)
        {
            if (data == null)
                return false;

            if (!this.MemberKey.Equals(data.MemberKey))
                return false;

            if (!this.FullName.Equals(data.FullName))
                return false;

            // Comparisons use exact, case-sensitive string equality; an empty connect name and one
            // that was set to null compare equal, because both are stored as empty.
            if (!this.ConnectFullName.Equals(data.ConnectFullName))
                return false;

            if (!this.GroupName.Equals(data.GroupName))
                return false;

            Int32 propertyCount = this.Properties.Count;

            if (!propertyCount.Equals(data.Properties.Count))
                return false;

            // Properties are matched by index, so the same properties in a different order make
            // the members unequal.
            for (Int32 i = 0; i < propertyCount; i++)
            {
                MdProperty property1 = this.Properties[i];
                MdProperty property2 = data.Properties[i];

                if (!property1.ValueEquals(property2))
                    return false;
            }

            // Both figures present means they are compared within delta; both null counts as
            // equal; exactly one null makes the members unequal.
            if (this.BaseFigure != null && data.BaseFigure != null)
            {
                if (!this.BaseFigure.ValueEquals(data.BaseFigure, delta))
                    return false;
            }
            else
            {
                if (!(this.BaseFigure == null && data.BaseFigure == null))
                    return false;
            }

            // Each child list must have the same length and equal items at the same index; a count
            // mismatch returns false before any item is compared.
            Int32 scallopCount = this.Scallops.Count;

            if (!scallopCount.Equals(data.Scallops.Count))
                return false;

            for (Int32 i = 0; i < scallopCount; i++)
            {
                MdScallop scallop1 = this.Scallops[i];
                MdScallop scallop2 = data.Scallops[i];

                if (!scallop1.ValueEquals(scallop2, delta))
                    return false;
            }

            Int32 hollowHoleCount = this.HollowHoles.Count;

            if (!hollowHoleCount.Equals(data.HollowHoles.Count))
                return false;

            for (Int32 i = 0; i < hollowHoleCount; i++)
            {
                MdHollowHole hollowHole1 = this.HollowHoles[i];
                MdHollowHole hollowHole2 = data.HollowHoles[i];

                if (!hollowHole1.ValueEquals(hollowHole2, delta))
                    return false;
            }

            Int32 boltGroupCount = this.BoltGroups.Count;

            if (!boltGroupCount.Equals(data.BoltGroups.Count))
                return false;

            for (Int32 i = 0; i < boltGroupCount; i++)
            {
                MdBoltGroup boltGroup1 = this.BoltGroups[i];
                MdBoltGroup boltGroup2 = data.BoltGroups[i];

                if (!boltGroup1.ValueEquals(boltGroup2, delta))
                    return false;
            }

            Int32 attachesCount = this.Attachs.Count;

            if (!attachesCount.Equals(data.Attachs.Count))
                return false;

            // Attachments are compared with their own ValueEquals, which takes no delta.
            for (Int32 i = 0; i < attachesCount; i++)
            {
                MdAttach attach1 = this.Attachs[i];
                MdAttach attach2 = data.Attachs[i];

                if (!attach1.ValueEquals(attach2))
                    return false;
            }

            return true;
        }

        public Object Clone()
        {
            // The constructor copies the scalar fields; the loops below then deep-copy every child
            // in its original order.
            MdMember clone = new MdMember(this.MemberKey, this.FullName, this.ConnectFullName, this.GroupName);

            foreach (MdProperty property in this.Properties)
            {
                clone.Properties.Add((MdProperty)property.Clone());
            }

            // The figure is cloned only if one is set; otherwise the clone keeps the null it
            // received from the constructor.
            if (this.BaseFigure != null)
                clone.BaseFigure = (MdBaseFigure)this.BaseFigure.Clone();

            foreach (MdScallop scallop in this.Scallops)
            {
                clone.Scallops.Add((MdScallop)scallop.Clone());
            }

            foreach (MdHollowHole hollowHole in this.HollowHoles)
            {
                clone.HollowHoles.Add((MdHollowHole)hollowHole.Clone());
            }

            foreach (MdBoltGroup boltGroup in this.BoltGroups)
            {
                clone.BoltGroups.Add((MdBoltGroup)boltGroup.Clone());
            }

            foreach (MdAttach attach in this.Attachs)
            {
                clone.Attachs.Add((MdAttach)attach.Clone());
            }
            return clone;
        }

        #endregion Public Methods
    }
}
