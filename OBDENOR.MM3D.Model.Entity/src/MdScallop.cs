/*
 * Scallop described by an integer ID, the front, mold and back point lists inherited from
 * MdPointManager, an ordered list of outline elements and a list of attachments. ValueEquals
 * checks the ID, then the inherited points within delta, then the elements and the attachments,
 * each in order. Clone copies the three point lists from GetClonePointsArray and clones every
 * element and attachment, so the copy shares no children.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// スカーラップ
    /// </summary>
    [Serializable()]
    public class MdScallop : MdPointManager, ICloneable
    {
        #region Fields
        /// <summary>
        /// スカーラップID
        /// </summary>
        private Int32 scallopID;

        /// <summary>
        /// 要素リスト
        /// </summary>
        private List<MdElement> elementList;

        /// <summary>
        /// 架線リスト
        /// </summary>
        private List<MdAttach> attacheList;
        #endregion

        #region Constructor

        public MdScallop()
            :this(0)
        { }

        public MdScallop(Int32 scallopID)
        {
            this.scallopID = scallopID;
            
            // Both lists are created here and only exposed through getters, so XML deserialization
            // and callers add to them and never replace them.
            elementList = new List<MdElement>();
            attacheList = new List<MdAttach>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// スカーラップID
        /// </summary>
        [XmlAttribute("ID")]
        public Int32 ScallopID
        {
            get { return scallopID; }
            set { this.scallopID = value; }
        }

        /// <summary>
        /// 要素リスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("Arc", typeof(MdArc))]
        [XmlArrayItem("Line", typeof(MdLine))]
        public List<MdElement> Elements
        {
            // XmlArrayItem maps only Arc and Line here; Circle has no tag in this list, unlike the
            // hollow hole's element list.
            get { return elementList; }
        }

        /// <summary>
        /// 架線リスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("Attach")]
        public List<MdAttach> Attachs
        {
            get { return attacheList; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <param name="delta"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdScallop data, Double delta)
        {
            if (data == null)
                return false;

            // ID, then points within delta, then elements, then attachments: the first mismatch
            // returns false, so the cheaper checks run first.
            if (!this.ScallopID.Equals(data.ScallopID))
                return false;

            if (!base.ValueEquals(data, delta))
                return false;

            Int32 elementCount = Elements.Count;

            if (!elementCount.Equals(data.Elements.Count))
                return false;

            for (Int32 i = 0; i < elementCount; i++)
            {
                MdElement element1 = Elements[i];
                MdElement element2 = data.Elements[i];

                if (!element1.ValueEquals(element2))
                    return false;
            }

            // Attachments are compared pairwise by index with their own ValueEquals, which takes
            // no delta.
            Int32 attachesCount = this.Attachs.Count;

            if (!attachesCount.Equals(data.Attachs.Count))
                return false;

            for (Int32 i = 0; i < attachesCount; i++)
            {
                MdAttach attach1 = this.Attachs[i];
                MdAttach attach2 = data.Attachs[i];

                if (!attach1.ValueEquals(attach2))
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

            MdScallop clone = new MdScallop(this.ScallopID);

            // In the array from GetClonePointsArray, index 0 holds the front points, index 1 the
            // mold points and index 2 the back points.
            clone.FrontPoints.AddRange(points[0]);
            clone.MoldPoints.AddRange(points[1]);
            clone.BackPoints.AddRange(points[2]);

            foreach (MdElement element in this.Elements)
            {
                clone.Elements.Add((MdElement)element.Clone());
            }

            // Attachments are cloned after the elements, and both keep their original order.
            foreach (MdAttach attach in this.Attachs)
            {
                clone.Attachs.Add((MdAttach)attach.Clone());
            }

            return clone;
        }
        #endregion Public Methods

    }
}
