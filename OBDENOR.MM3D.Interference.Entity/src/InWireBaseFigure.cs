using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 철근, 강선 기초 도형 (축선과 외경)
    /// </summary>
    [Serializable]
    public class InWireBaseFigure : ICloneable
    {
        /// <summary>
        /// 외경
        /// </summary>
        private double outsideDiameter;
        /// <summary>
        /// 기초 좌표 리스트
        /// </summary>
        private List<InPoint> basePoints;
        /// <summary>
        /// 도형 요소 리스트(선 또는 호)
        /// </summary>
        private List<InElement> elements;
        /// <summary>
        /// 기초 도형 생성자
        /// </summary>
        public InWireBaseFigure()
            : this(0)
        { }
        /// <summary>
        /// 기초 도형 생성자
        /// </summary>
        /// <param name="outsideDiameter">외경</param>
        public InWireBaseFigure(double outsideDiameter)
        {
            this.outsideDiameter = outsideDiameter;

            this.basePoints = new List<InPoint>();

            this.elements = new List<InElement>();
        }
        /// <summary>
        /// 외경
        /// </summary>
        [XmlAttribute]
        public double OutsideDiameter
        {
            get { return this.outsideDiameter; }
            set { this.outsideDiameter = value; }
        }
        /// <summary>
        /// 기초 좌표 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Point")]
        public List<InPoint> BasePoints
        {
            get { return this.basePoints; }
        }
        /// <summary>
        /// 도형 요소 리스트(선 또는 호)
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Line", typeof(InLine))]
        [XmlArrayItem("Arc", typeof(InArc))]
        public List<InElement> Elements
        {
            get { return this.elements; }
        }
        /// <summary>
        /// 기초 도형 값 비교
        /// </summary>
        /// <param name="data">비교 기초 도형</param>
        /// <param name="delta">X,Y,Z 길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InWireBaseFigure data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            if ((Math.Abs(this.OutsideDiameter - data.OutsideDiameter)) > delta)
            {
                return false;
            }

            int basePointCount = this.BasePoints.Count;
            if ((basePointCount.Equals(data.BasePoints.Count)).Equals(false))
            {
                return false;
            }
            for (int index = 0; index < basePointCount; index++)
            {
                if ((this.BasePoints[index].ValueEquals(data.BasePoints[index], delta)).Equals(false))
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
                if ((this.Elements[index].ValueEquals(data.Elements[index])).Equals(false))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 기초 도형 복제
        /// </summary>
        /// <returns>기초 도형</returns>
        public object Clone()
        {
            InWireBaseFigure result = new InWireBaseFigure(this.OutsideDiameter);

            foreach (InPoint basePoint in this.BasePoints)
            {
                result.BasePoints.Add((InPoint)basePoint.Clone());
            }

            foreach (InElement element in this.Elements)
            {
                result.Elements.Add((InElement)element.Clone());
            }

            return result;
        }
    }
}
