/*
 * Named route line holding an ordered list of route points. The name is never null, since both the
 * constructor and the setter turn null into an empty string. ValueEquals compares the name exactly
 * and the points pairwise within a tolerance. Clone builds a new line with the same name and
 * cloned points.
 */
namespace OBDENOR.MM3D.Model.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// 経路線
    /// </summary>
    [Serializable()]
    public class MdRouteLine : ICloneable
    {
        #region Fields
        /// <summary>
        /// 経路線名
        /// </summary>
        private String name;
        /// <summary>
        /// 経路点リスト
        /// </summary>
        private List<MdRoutePoint> pointList;
        #endregion

        #region Constructors
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MdRouteLine()
            : this(String.Empty) { }
        /// <summary>
        /// full
        /// </summary>
        /// <param name="name"></param>
        public MdRouteLine(String name)
        {
            // Turning null into String.Empty here lets ValueEquals call LineName.Equals without a
            // null check.
            if (name == null)
                this.name = String.Empty;
            else
                this.name = name;

            // The point list is created once and only exposed through a getter, so it is filled,
            // never replaced.
            pointList = new List<MdRoutePoint>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 経路線名
        /// </summary>
        [XmlAttribute("Name")]
        public String LineName
        {
            get { return name; }
            set
            {
                // Same rule as the constructor: assigning null stores String.Empty.
                if (value == null)
                    name = String.Empty;
                else
                    name = value;
            }
        }
        /// <summary>
        /// 経路点リスト
        /// </summary>
        [XmlArray()]
        [XmlArrayItem("RoutePoint")]
        public List<MdRoutePoint> RoutePoints
        {
            get { return pointList; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// 値を比較
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Boolean ValueEquals(MdRouteLine data, double delta)
        {
            if (data == null)
                return false;

            if (!this.LineName.Equals(data.LineName))
                return false;

            Int32 pointCount = this.RoutePoints.Count;

            if (!pointCount.Equals(data.RoutePoints.Count))
                return false;

            // Points are compared by index, each within delta, so the same points in reverse order
            // make the lines unequal.
            for (Int32 i = 0; i < pointCount; i++)
            {
                MdRoutePoint point1 = this.RoutePoints[i];
                MdRoutePoint point2 = data.RoutePoints[i];

                if (!point1.ValueEquals(point2, delta))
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
            // Each route point is cloned in order, so the copy keeps the point order and shares no
            // point objects.
            MdRouteLine clone = new MdRouteLine(this.LineName);

            foreach (MdRoutePoint point in this.RoutePoints)
            {
                clone.RoutePoints.Add((MdRoutePoint)point.Clone());
            }

            return clone;
        }
        #endregion Public Methods

    } // end of class
} // end of namespace
