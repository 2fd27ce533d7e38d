/*
 * Hollow hole described by an integer ID, the front, mold and back point lists inherited from
 * MdPointManager, and an ordered list of outline elements. ValueEquals checks the ID, then the
 * inherited points within delta, then each element in order. Clone copies the three point lists
 * from GetClonePointsArray and clones every element.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable()]
    public class MdHollowHole : MdPointManager, ICloneable
    {
        #region Fields““
        /// <summary>
        /// 跳穴ID
        /// </summary>
        private Int32 holeID;

        /// <summary>
        /// 要素リスト
        /// </summary>
        private List<MdElement> elementList;
        #endregion

        #region Constructor

        public MdHollowHole()
            :this(0)
        { }

        public MdHollowHole(Int32 holeID)
        {
            this.holeID = holeID;

            // The element list is created here and only exposed through a getter, so the list
            // object itself is never replaced.
            elementList = new List<MdElement>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 跳穴ID
        /// </summary>
        [XmlAttribute("ID")]
        public Int32 HollowHoleID
        {
            get { return holeID; }
            set { this.holeID = value; }
        }

        /// <summary>
        /// 要素リスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("Arc", typeof(MdArc))]
        [XmlArrayItem("Line", typeof(MdLine))]
        [XmlArrayItem("Circle", typeof(MdCircle))]
        public List<MdElement> Elements
        {
            // XmlArrayItem picks the XML tag from each element's runtime type: Arc, Line or
            // Circle.
            get { return elementList; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <param name="delta"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdHollowHole data, Double delta)
        {
            if (data == null)
                return false;

            // The cheap ID check runs before the point and element comparisons, so holes with
            // different IDs are rejected at once.
            if (!this.HollowHoleID.Equals(data.HollowHoleID))
                return false;

            if (!base.ValueEquals(data, delta))
                return false;

            Int32 elementCount = Elements.Count;

            if (!elementCount.Equals(data.Elements.Count))
                return false;

            // Elements are compared by position using each element's own overridden ValueEquals,
            // so their order matters.
            for (Int32 i = 0; i < elementCount; i++)
            {
                MdElement element1 = Elements[i];
                MdElement element2 = data.Elements[i];

                if (!element1.ValueEquals(element2))
                    return false;
            }

            return true;

        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            //指定したポイントタイプのポイントのクローンを返す
            MdPoint[][] points = this.GetClonePointsArray();

            // In the array from GetClonePointsArray, index 0 holds the front points, index 1 the
            // mold points and index 2 the back points; this code relies on that order.
            MdHollowHole clone = new MdHollowHole(this.HollowHoleID);

            clone.FrontPoints.AddRange(points[0]);
            clone.MoldPoints.AddRange(points[1]);
            clone.BackPoints.AddRange(points[2]);

            // Each element is cloned, not shared, so editing the clone's outline does not change
            // this hole.
            foreach (MdElement element in this.Elements)
            {
                clone.Elements.Add((MdElement)element.Clone());
            }

            return clone;
        }
        #endregion Public Methods

    }
}
