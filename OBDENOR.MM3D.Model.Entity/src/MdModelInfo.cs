/*
 * Holds a stage type and a location for a model. ValueEquals checks the stage type, then the
 * location's ID, then its points with a fixed tolerance of 0.1. Clone copies the stage type and
 * location ID and clones every point into the new location.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdModelInfo : ICloneable
    {
        private StageType stageType;
        private MdLocation location;

        /// <summary>
        /// Defaults to StageType.Empty.
        /// </summary>
        public MdModelInfo()
            : this(StageType.Empty)
        { this.location = new MdLocation(); }


        public MdModelInfo(StageType stageType)
        {
            this.stageType = stageType;
            this.location = new MdLocation();
        }


        [System.Xml.Serialization.XmlElement]
        public StageType StageType
        {
            get { return stageType; }
            set { stageType = value; }
        }

        /// <summary>
        /// This property has no XML attribute, so XmlSerializer writes the location as a child
        /// element named after the property.
        /// </summary>
        public MdLocation Location
        {
            get { return location; }
            set { location = value; }
        }


        public bool ValueEquals(MdModelInfo data)
        {
            // The tolerance is fixed here rather than passed in, unlike the location's own
            // ValueEquals, which takes delta as an argument.
            double delta = 0.1;

            if (!(data != null))
                return false;

            if (!this.StageType.Equals(data.StageType))
                return false;

            if (!this.Location.getLocationID.Equals(data.Location.getLocationID))
                return false;

            int count = Location.Points.Count;
            if (!count.Equals(data.Location.Points.Count))
                return false;

            for (int i = 0; i < count; ++i)
            {
                MdPoint point_1 = location.Points[i];
                MdPoint point_2 = data.location.Points[i];
                if (!point_1.ValueEquals(point_2, delta))
                    return false;
            }

            return true;
        }
    
        public object Clone()
        {
            MdModelInfo model = new MdModelInfo(this.StageType);
            // The new instance already has an empty location from its constructor, so only the ID
            // and the cloned points are copied into it.
            model.Location.getLocationID = this.Location.getLocationID;

            foreach (MdPoint point in this.Location.Points)
                model.Location.Points.Add((MdPoint)point.Clone());

            return model;
        }
    }
}
