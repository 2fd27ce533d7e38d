/*
 * Stores a point's X, Y and Z coordinates and a fourth value R, all defaulting to NaN and excluded
 * from XML serialization by these properties. CoordEquals accepts two points whose straight-line
 * distance is at most delta. ValueEquals first requires R to differ by at most delta, then applies
 * the same distance test.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdPoint3DRBase
    {
        private double coordX;
        private double coordY;
        private double coordZ;
        private double coordR;

        public MdPoint3DRBase()
            : this(double.NaN, double.NaN, double.NaN, double.NaN)
        { }

        public MdPoint3DRBase(double coordX, double coordY, double coordZ, double coordR)
        {
            this.coordX = coordX;
            this.coordY = coordY;
            this.coordZ = coordZ;
            this.coordR = coordR;
        }


        [XmlIgnore]
        public virtual double X
        {
            get { return coordX; }
            set { coordX = value; }
        }


        [XmlIgnore]
        public virtual double Y
        {
            get { return coordY; }
            set { coordY = value; }
        }


        [XmlIgnore]
        public virtual double Z
        {
            get { return coordZ; }
            set { coordZ = value; }
        }


        [XmlIgnore]
        public virtual double R
        {
            get { return coordR; }
            set { coordR = value; }
        }

        public bool CoordEquals(MdPoint3DRBase data, double delta)
        {
            double distance;

            if (!(data != null))
                return false;

            // For example, (0,0,0) against (3,4,0) gives a distance of 5, which passes with delta
            // 5 and fails with delta 4.9. This point's coordinates come from its fields, and the
            // other point's come from its virtual properties.
            distance = Math.Sqrt(
                (this.coordX - data.X) * (this.coordX - data.X)
                + (this.coordY - data.Y) * (this.coordY - data.Y)
                + (this.coordZ - data.Z) * (this.coordZ - data.Z)
                );
            if (distance > delta)
                return false;

                return true;
        }

        public bool ValueEquals(MdPoint3DRBase data, double delta)
        {
            if (!(data != null))
                return false;

            // R is checked separately and is not part of the distance.
            if (Math.Abs(this.coordR - data.R) > delta)
                return false;

            return CoordEquals(data, delta);
        }

    }
}
