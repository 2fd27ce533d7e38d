/*
 * Represents an element with a start point ID, an end point ID and a position ID, serialized as
 * the attributes StartID, EndID and PositionID. It holds the same values as MdLine but is a
 * separate type, which the bar figure's element list writes under the item name Lines.
 */
using System;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdLines : MdElement, ICloneable
    {
        private int startPointID;
        private int endPointID;
        private int positionID;

        public MdLines() : this(0, 0, 0)
        { }

        public MdLines(int startPointID, int endPointID, int positionID)
        {
            this.startPointID = startPointID;
            this.endPointID = endPointID;
            this.positionID = positionID;
        }

        /// <summary>
        /// Leaves the position ID at 0, the same as calling the three-argument constructor with 0.
        /// </summary>
        public MdLines(int startPointID, int endPointID)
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
            MdLines linesata; 

            if (!(data != null))
                return false;

            // Only an MdLines, or a subclass of it, can be equal; an MdLine with identical IDs
            // returns false here.
            if (!((object)data is MdLines))
                return false;

            linesata = (MdLines)(object)data;

            if (!this.StartPointID.Equals(linesata.StartPointID))
                return false;

            if (!this.EndPointID.Equals(linesata.EndPointID))
                return false;

            if (!this.PositionID.Equals(linesata.PositionID))
                return false;

            return true;
        }


        /// <summary>
        /// All three values are integers, so a new instance built from them is a complete copy.
        /// </summary>
        public override object Clone()
        {
            return new MdLines(this.StartPointID, this.EndPointID, this.PositionID);
        }
    }
}
