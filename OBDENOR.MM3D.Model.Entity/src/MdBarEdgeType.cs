/*
 * Describes how one end of a bar is shaped: a type text, an extend length, a hook length, an
 * angle, a radius R, a position ID and an added face point, each written as an XML element.
 * ValueEquals compares these values exactly. Clone copies them and clones the face point, so the
 * copy does not share it.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdBarEdgeType : ICloneable
    {
        private string type;
        private double extendLength;
        private double hookLength;
        private double angle;
        private double r;
        private int    positionID;
        private MdFacePoint addPoint;

        /// <summary>
        /// Lengths, angle and R start as NaN and the type as empty. Double.Equals treats two NaN
        /// values as equal, so two default instances still compare equal.
        /// </summary>
        public MdBarEdgeType()
            : this(string.Empty, Double.NaN, Double.NaN, Double.NaN, Double.NaN, 0)
        { }

        public MdBarEdgeType(string type, double extendLength, double hookLength, double angle, double r, int positionID)
        {
            this.type = type;
            this.extendLength = extendLength;
            this.hookLength = hookLength;
            this.angle = angle;
            this.r = r;
            this.positionID = positionID;
            // Every instance starts with its own face point. ValueEquals and Clone read it without
            // a null check, so AddPoint must not be set to null.
            this.addPoint = new MdFacePoint();
        }


        [System.Xml.Serialization.XmlElement]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }


        [System.Xml.Serialization.XmlElement]
        public double ExtendLength
        {
            get { return extendLength; }
            set { extendLength = value; }
        }


        [System.Xml.Serialization.XmlElement]
        public double HookLength
        {
            get { return hookLength; }
            set { hookLength = value; }
        }


        [System.Xml.Serialization.XmlElement]
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }


        [System.Xml.Serialization.XmlElement]
        public double R
        {
            get { return r; }
            set { r = value; }
        }


        [System.Xml.Serialization.XmlElement("PositionID")]
        public int PositionID
        {
            get { return positionID; }
            set { positionID = value; }
        }


        [System.Xml.Serialization.XmlElement]
        public MdFacePoint AddPoint
        {
            get { return addPoint; }
            set { addPoint = value; }
        }

	
        /// <summary>
        /// The delta argument is not read here. Lengths, angle and R must match exactly, so 12.0
        /// and 12.0000001 differ.
        /// </summary>
        public bool ValueEquals(MdBarEdgeType data, double delta)
        {
            if (!(data != null))
                return false;

            if (!this.type.Equals(data.type))
                return false;

            if (!this.extendLength.Equals(data.extendLength))
                return false;

            if (!this.hookLength.Equals(data.hookLength))
                return false;

            if (!this.angle.Equals(data.angle))
                return false;

            if (!this.r.Equals(data.r))
                return false;

            if (!this.angle.Equals(data.angle))
                return false;

            if (!this.positionID.Equals(data.positionID))
                return false;

            // Only X, Y and Z of the added point are compared, each exactly.
            if (!this.addPoint.X.Equals(data.addPoint.X))
                return false;

            if (!this.addPoint.Y.Equals(data.addPoint.Y))
                return false;

            if (!this.addPoint.Z.Equals(data.addPoint.Z))
                return false;

            return true;
        }

        public object Clone()
        {
            MdBarEdgeType result = new MdBarEdgeType();
            result.type = this.type;
            result.extendLength = this.extendLength;
            result.hookLength = this.hookLength;
            result.angle = this.angle;
            result.r = this.r;
            result.type = this.type;
            result.positionID = this.positionID;
            // The face point's own Clone gives the copy a separate point. Assigning the reference
            // instead would let edits to one end's point show up in the other.
            result.addPoint = (MdFacePoint)this.addPoint.Clone();
            return result;
        }
    }
}
