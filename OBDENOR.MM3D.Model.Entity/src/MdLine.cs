/*
 * Represents a straight segment between two point IDs, with a position ID, serialized as the
 * attributes StartID, EndID and PositionID. It is one of the concrete element types stored in the
 * element lists of figures and meshes. Its ValueEquals and Clone fulfil the abstract members of
 * the element base.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdLine : MdElement, ICloneable
    {
        private int startPointID;
        private int endPointID;
        private int positionID;

        public MdLine() : this(0, 0, 0)
        { }

        public MdLine(int startPointID, int endPointID, int positionID)
        {
            this.startPointID = startPointID;
            this.endPointID = endPointID;
            this.positionID = positionID;
        }

        /// <summary>
        /// Gives the same result as passing 0 as the position ID to the three-argument constructor.
        /// </summary>
        public MdLine(int startPointID, int endPointID)
        {
            this.startPointID = startPointID;
            this.endPointID = endPointID;
            this.positionID = 0;
        }


        [System.Xml.Serialization.XmlAttribute("StartID")]
        public int StartPointID
        {
            get { return startPointID; }
            set { startPointID = value; }
        }


        [System.Xml.Serialization.XmlAttribute("EndID")]
        public int EndPointID
        {
            get { return endPointID; }
            set { endPointID = value; }
        }


        [System.Xml.Serialization.XmlAttribute("PositionID")]
        public int PositionID
        {
            get { return positionID; }
            set { positionID = value; }
        }


        public override bool ValueEquals(MdElement data)
        {
            MdLine line;

            if (!(data != null))
                return false;

            // A different element type is unequal even with matching IDs, so an MdLines with the
            // same three values fails this test.
            if (!((object)data is MdLine))
                return false;

            line = (MdLine)(object)data;

            // IDs compare exactly and direction counts: a line from 1 to 2 differs from one from 2
            // to 1.
            if (!this.StartPointID.Equals(line.StartPointID))
                return false;

            if (!this.EndPointID.Equals(line.EndPointID))
                return false;

            if (!this.PositionID.Equals(line.PositionID))
                return false;

            return true;
        }


        public override object Clone()
        {
            return new MdLine(this.StartPointID, this.EndPointID, this.PositionID);
        }
    }
}
