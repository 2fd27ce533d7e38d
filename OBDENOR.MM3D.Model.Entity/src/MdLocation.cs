/*
 * Pairs an integer location ID with an ordered list of points. The ID is written as the XML
 * attribute ID through the property getLocationID. ValueEquals compares the ID exactly and the
 * points by index within a tolerance. Clone copies the ID and clones each point.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdLocation : ICloneable
    {
        private int locationID;
        private List<MdPoint> pointList;

        public MdLocation() : this(0)
        { }

        public MdLocation(int locationID)
        {
            this.locationID = locationID;
            this.pointList = new List<MdPoint>();
        }


        /// <summary>
        /// Despite its name, this is a read-write property; MdModelInfo sets it directly when
        /// cloning.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("ID")]
        public int getLocationID
        {
            get { return locationID; }
            set { locationID = value; }
        }


        [System.Xml.Serialization.XmlArray]
        [System.Xml.Serialization.XmlArrayItem("Point")]
        public List<MdPoint> Points
        {
            get { return pointList; }
        }


        public bool ValueEquals(MdLocation data, double delta)
        {
            if (!(data != null))
                return false;

            if (!this.getLocationID.Equals(data.getLocationID))
                return false;

            int count = this.Points.Count;
            if (!count.Equals(data.Points.Count))
                return false;

            // Points pair by index, so equal point sets in a different order make the locations
            // unequal.
            for (int i = 0; i < count; ++i)
            {
                MdPoint point_1 = this.Points[i];
                MdPoint point_2 = data.Points[i];
                if (!point_1.ValueEquals(point_2, delta))
                    return false;
            }

            return true;
        }


        public object Clone()
        {
            MdLocation location = new MdLocation(getLocationID);

            foreach (MdPoint point in this.Points)
                location.Points.Add((MdPoint)point.Clone());

            return location;
        }
    }
}
