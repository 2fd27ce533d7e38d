using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 배관 기초 단면
    /// </summary>
    [Serializable]
    public class InPipeBaseFigure : ICloneable
    {
        /// <summary>
        /// 바깥쪽 배관 지름
        /// </summary>
        private double outsideDiameter;
        /// <summary>
        /// 안쪽 배관 지름
        /// </summary>
        private double insideDiameter;
        /// <summary>
        /// 기초 면 다각형
        /// </summary>
        private List<InPoint> basePoints;
        /// <summary>
        /// 미러원소 리스트(도형 요소 리스트)
        /// </summary>
        private List<InElement> elements;
        /// <summary>
        /// 배관 기초면에 대한 생성자
        /// </summary>
        public InPipeBaseFigure()
            : this(0, 0)
        {

        }
        /// <summary>
        /// 배관 기초면에 대한 생성자
        /// </summary>
        /// <param name="outsideDiameter">바깥쪽 배관 지름</param>
        /// <param name="insideDiameter">안쪽 배관 지름</param>
        public InPipeBaseFigure(double outsideDiameter, double insideDiameter)
        {
            this.outsideDiameter = outsideDiameter;

            this.insideDiameter = insideDiameter;

            this.basePoints = new List<InPoint>();

            this.elements = new List<InElement>();
        }
        /// <summary>
        /// 바깥쪽 배관 지름
        /// </summary>
        [XmlAttribute]
        public double OutsideDiameter
        {
            get { return this.outsideDiameter; }
            set { this.outsideDiameter = value; }
        }
        /// <summary>
        /// 안쪽 배관 지름
        /// </summary>
        [XmlAttribute]
        public double InsideDiameter
        {
            get { return this.insideDiameter; }
            set { this.insideDiameter = value; }
        }
        /// <summary>
        /// 기초 면 다각형
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Point")]
        public List<InPoint> BasePoints
        {
            get { return this.basePoints; }
        }
        /// <summary>
        /// 미러원소 리스트(도형 요소 리스트)
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Line", typeof(InLine))]
        [XmlArrayItem("Arc", typeof(InArc))]
        public List<InElement> Elements
        {
            get { return this.elements; }
        }
        /// <summary>
        /// 배관 기초면 값 비교
        /// </summary>
        /// <param name="data">비교할 배관 기초면</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InPipeBaseFigure data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            // Diameters are compared exactly, not within delta; only the base points use the
            // length tolerance.
            if ((this.OutsideDiameter.Equals(data.OutsideDiameter)).Equals(false))
            {
                return false;
            }
            if ((this.InsideDiameter.Equals(data.InsideDiameter)).Equals(false))
            {
                return false;
            }

            int basePointCount = this.BasePoints.Count;
            if ((basePointCount.Equals(data.BasePoints.Count)).Equals(false))
            {
                return false;
            }
            // Base points are matched by position in the list, so the same polygon starting at a
            // different point counts as different.
            for (int index = 0; index < basePointCount; index++)
            {
                InPoint ownerBasePoint = this.BasePoints[index];
                InPoint comparerBasePoint = data.BasePoints[index];

                if (ownerBasePoint.ValueEquals(comparerBasePoint, delta).Equals(false))
                {
                    return false;
                }
            }

            int elementCount = this.Elements.Count;
            if ((elementCount.Equals(data.Elements.Count)).Equals(false))
            {
                return false;
            }
            for (int index = 0; index < elementCount; index++)
            {
                InElement owner = this.Elements[index];
                InElement comparer = data.Elements[index];

                // Elements are compared through their own overrides, so each pair must be the same
                // kind, line or arc, in the same order.
                if ((owner.ValueEquals(comparer)).Equals(false))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 배관 기초면 복제
        /// </summary>
        /// <returns>배관 기초면</returns>
        public object Clone()
        {
            InPipeBaseFigure result = new InPipeBaseFigure(this.OutsideDiameter, this.InsideDiameter);

            foreach (InPoint basePoint in this.basePoints)
            {
                result.BasePoints.Add((InPoint)basePoint.Clone());
            }

            foreach (InElement element in this.Elements)
            {
                // Each element clones through its own override, so the copy keeps lines as lines
                // and arcs as arcs.
                result.Elements.Add((InElement)element.Clone());
            }

            return result;
        }
    }

}
