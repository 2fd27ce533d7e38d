/*
 * Steel-pipe section figure holding an outside and an inside diameter, a list of base points and a
 * list of outline elements. ValueEquals needs the diameters to match exactly, uses delta only for
 * the base points, and relies on each element's own comparison. Clone copies both diameters and
 * clones every point and element, so the copy can be changed on its own.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// 鋼管基準図形情報
    /// </summary>
    [Serializable()]
    public class MdPipeBaseFigure : ICloneable
    {
        #region Fields
        /// <summary>
        /// 鋼管外形
        /// </summary>
        private Double outsideDiameter;

        /// <summary>
        /// 鋼管内径
        /// </summary>
        private Double insideDiameter;

        /// <summary>
        /// 基準点リスト
        /// </summary>
        private List<MdPoint> basePoints;

        /// <summary>
        /// 要素リスト
        /// </summary>
        private List<MdElement> elements;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// A figure built without arguments has both diameters at 0 and empty lists.
        /// </summary>
        public MdPipeBaseFigure()
            : this(0, 0)
        { }

        /// <summary>
        /// The diameters are stored as given, with no check that the outside diameter exceeds the
        /// inside one.
        /// </summary>
        public MdPipeBaseFigure(Double outsideDiameter, Double insideDiameter)
        {
            this.outsideDiameter = outsideDiameter;
            this.insideDiameter = insideDiameter;

            // Both lists exist from construction and are only exposed through getters, so callers
            // add to them and never replace them.
            this.basePoints = new List<MdPoint>();
            this.elements = new List<MdElement>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 鋼管外形
        /// </summary>
        [XmlAttribute()]
        public Double OutsideDiameter
        {
            get { return outsideDiameter; }
            set { this.outsideDiameter = value; }
        }

        /// <summary>
        /// 鋼管内径
        /// </summary>
        [XmlAttribute()]
        public Double InsideDiameter
        {
            get { return insideDiameter; }
            set { this.insideDiameter = value; }
        }

        /// <summary>
        /// 部材ポイント
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("Point")]
        public List<MdPoint> BasePoints
        {
            get { return basePoints; }
        }

        /// <summary>
        /// 部材要素
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("Circle", typeof(MdCircle))]
        [XmlArrayItem("Line", typeof(MdLine))]
        [XmlArrayItem("Arc", typeof(MdArc))]
        public List<MdElement> Elements
        {
            // XmlArrayItem picks the XML tag from each element's runtime type: Circle, Line or
            // Arc.
            get { return this.elements; }
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <param name="delta"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdPipeBaseFigure data, Double delta)
        {
            if (data == null)
                return false;

            // Diameters use Double.Equals, with no tolerance; for example, 114.3 against 114.30001
            // is unequal even if delta is 0.01.
            if (!this.OutsideDiameter.Equals(data.OutsideDiameter))
                return false;

            if (!this.InsideDiameter.Equals(data.InsideDiameter))
                return false;

            Int32 basePointsCount = this.BasePoints.Count;

            if (!basePointsCount.Equals(data.BasePoints.Count))
                return false;

            // Base points are compared pairwise by index, each within delta, so reordering the
            // points breaks equality.
            for (Int32 i = 0; i < basePointsCount; i++)
            {
                MdPoint point1 = this.BasePoints[i];
                MdPoint point2 = data.BasePoints[i];

                if (!point1.ValueEquals(point2, delta))
                    return false;
            }

            Int32 elementsCount = this.Elements.Count;

            if (!elementsCount.Equals(data.Elements.Count))
                return false;

            // Elements are compared by position using each element's overridden ValueEquals, which
            // takes no delta.
            for (Int32 i = 0; i < elementsCount; i++)
            {
                MdElement element1 = this.Elements[i];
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
            // Starts from the default constructor and then copies the diameters, so the clone gets
            // fresh empty lists to fill.
            MdPipeBaseFigure clone = new MdPipeBaseFigure();

            clone.OutsideDiameter = this.OutsideDiameter;
            clone.InsideDiameter = this.InsideDiameter;

            // Elements are cloned before points; because the two lists are independent, this order
            // has no effect on the result.
            foreach (MdElement element in this.Elements)
            {
                clone.Elements.Add((MdElement)element.Clone());
            }

            foreach (MdPoint point in this.basePoints)
            {
                clone.BasePoints.Add((MdPoint)point.Clone());
            }

            return clone;
        }
        #endregion


    }
}
