/*
 * Holds the base shape of a bar: an outside diameter, an ordered list of base points and an
 * ordered list of geometric elements. ValueEquals compares the diameter exactly, the points within
 * a distance tolerance and the elements through their own ValueEquals, always pairing items by
 * index. Clone copies the diameter and clones every point and element, so the copy shares no list
 * or item with the source.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdBarBaseFigure : ICloneable
    {
        private double outsideDiameter;
        private List<MdPoint3DR> basePoints;
        private List<MdElement> elements;

        public MdBarBaseFigure()
            : this(0.0)
        { }

        /// <summary>
        /// Both lists start empty and are never replaced, because their properties have no setter.
        /// Their content changes only through Add and similar calls.
        /// </summary>
        public MdBarBaseFigure(double outsideDiameter)
        {
            this.outsideDiameter = outsideDiameter;
            this.basePoints = new List<MdPoint3DR>();
            this.elements = new List<MdElement>();
        }


        [System.Xml.Serialization.XmlAttribute]
        public double OutsideDiameter
        {
            get { return outsideDiameter; }
            set { outsideDiameter = value; }
        }

        [System.Xml.Serialization.XmlArrayItem("Point")]
        [System.Xml.Serialization.XmlArray]
        public List<MdPoint3DR> BasePoints
        {
            get { return basePoints; }
        }


        /// <summary>
        /// Each element type gets its own XML item name, so a mixed list keeps the concrete type of
        /// every entry when it is read back.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("Line", typeof(MdLine))]
        [System.Xml.Serialization.XmlArrayItem("Lines", typeof(MdLines))]
        [System.Xml.Serialization.XmlArrayItem("Circle", typeof(MdCircle))]
        [System.Xml.Serialization.XmlArrayItem("Arc", typeof(MdArc))]
        [System.Xml.Serialization.XmlArray]
        public List<MdElement> Elements
        {
            get { return elements; }
        }


        public bool ValueEquals(MdBarBaseFigure data, double delta)
        {
            if (!(data != null))
                return false;

            // This is an exact comparison: a diameter of 10.0 against 10.0000001 fails even when
            // delta is 0.1.
            if (!this.OutsideDiameter.Equals(data.OutsideDiameter))
                return false;

            int count = this.BasePoints.Count;
            if (!count.Equals(data.BasePoints.Count))
                return false;

            // Order matters: two lists holding the same points in a different order are unequal.
            for (int i = 0; i < count; ++i)
            {
                MdPoint3DR point_1 = this.BasePoints[i];
                MdPoint3DR point_2 = data.BasePoints[i];
                if (!point_1.ValueEquals(point_2, delta))
                    return false;
            }

            int elementCount = this.Elements.Count;
            if (!elementCount.Equals(data.Elements.Count))
                return false;

            for (int i = 0; i < elementCount; ++i)
            {
                MdElement element_1 = this.Elements[i];
                MdElement element_2 = data.Elements[i];
                if (!element_1.ValueEquals(element_2))
                    return false;
            }

            return true;
        }


        public object Clone()
        {
            MdBarBaseFigure result = new MdBarBaseFigure();
            result.OutsideDiameter = this.OutsideDiameter;

            foreach (MdElement element in this.Elements)
                result.Elements.Add((MdElement)element.Clone());

            foreach (MdPoint3DR point in this.basePoints)
                result.BasePoints.Add((MdPoint3DR)point.Clone());

            return result;
        }
    }
}
