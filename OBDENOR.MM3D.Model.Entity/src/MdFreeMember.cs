/*
 * Free-form member that adds one optional section figure (MdConcBaseFigure) to the key, names and
 * property list it inherits from MdMemberBase. ValueEquals compares the inherited fields first,
 * then the properties pairwise, and then the figure within a tolerance. Clone deep-copies both the
 * properties and the figure, so the copy can be edited on its own.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// 自由形状部材クラス
    /// </summary>
    [Serializable()]
    public class MdFreeMember : MdMemberBase, ICloneable
    {
        #region Fields

        /// <summary>
        /// 部材断面を保持するオブジェクト
        /// </summary>
        private MdConcBaseFigure baseFigure;

        #endregion


        #region Constructors

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MdFreeMember()
            : this(String.Empty, String.Empty)
        {
        }

        /// <summary>
        /// no grup name
        /// </summary>
        /// <param name="memberKey"></param>
        /// <param name="fullName"></param>
        public MdFreeMember(String memberKey, String fullName)
            : this(memberKey, fullName, String.Empty)
        { }

        /// <summary>
        /// full
        /// </summary>
        /// <param name="memberKey"></param>
        /// <param name="fullName"></param>
        /// <param name="groupName"></param>
        public MdFreeMember(String memberKey, string fullName, string groupName)
            : base(memberKey, fullName, groupName)
        {
            // A new member has no section figure; BaseFigure stays null until it is assigned.
            this.baseFigure = null;
        }

        #endregion Constructors

        #region Public Properties

        [XmlElement()]
        public MdConcBaseFigure BaseFigure
        {
            get { return this.baseFigure; }
            set { this.baseFigure = value; }
        }

        #endregion Public Properties

        #region Public Methods

        public Boolean ValueEquals(MdFreeMember data, Double delta)
        {
            if (data == null)
                return false;

            // Key, full name and group name are compared with String.Equals, which is exact and
            // case-sensitive, before any property is examined.
            if (!this.MemberKey.Equals(data.MemberKey))
                return false;

            if (!this.FullName.Equals(data.FullName))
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

            return true;
        }

        public Object Clone()
        {
            // Each property and the figure are cloned rather than shared, so changes to the copy
            // leave this member unchanged.
            MdFreeMember clone = new MdFreeMember(this.MemberKey, this.FullName, this.GroupName);

            foreach (MdProperty property in this.Properties)
            {
                clone.Properties.Add((MdProperty)property.Clone());
            }

            if (this.BaseFigure != null)
                clone.BaseFigure = (MdConcBaseFigure)this.BaseFigure.Clone();

            return clone;
        }

        #endregion Public Methods
    }

}
