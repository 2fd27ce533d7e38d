/*
 * Represents one mesh of a concrete figure: an integer ID and a type text, written as the XML
 * attributes ID and TYPE, plus an ordered list of geometric elements. ValueEquals compares the ID,
 * then the type, then each element pair by index. Clone copies the ID and type and clones every
 * element.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdConcMesh : ICloneable
    {
        private int meshID;
        private string meshType;

        private List<MdElement> elementList;

        public MdConcMesh()
            :this(0, String.Empty)
        { }

        public MdConcMesh(int meshID, string meshType)
        {
            this.meshID = meshID;
            this.meshType = meshType;
            this.elementList = new List<MdElement>();
        }


        [XmlAttribute("ID")]
        public int MeshID
        {
            get { return meshID; }
            set { meshID = value; }
        }


        [XmlAttribute("TYPE")]
        public string MeshType
        {
            get { return meshType; }
            set { meshType = value; }
        }


        /// <summary>
        /// Only Line, Arc and Circle have item names mapped in this list.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Line", typeof(MdLine))]
        [XmlArrayItem("Arc", typeof(MdArc))]
        [XmlArrayItem("Circle", typeof(MdCircle))]
        public List<MdElement> Elements
        {
            get { return elementList; }
        }


        public bool ValueEquals(MdConcMesh data)
        {
            if (!(data != null))
                return false;

            if (!this.MeshID.Equals(data.MeshID))
                return false;

            // MeshType must be non-null on this mesh because Equals is called on it. The default
            // constructor gives it an empty string.
            if (!this.MeshType.Equals(data.MeshType))
                return false;


            int count = this.Elements.Count;

            if (!count.Equals(data.Elements.Count))
                return false;

            for (int i = 0; i < count; ++i)
            {
                MdElement element_1 = this.Elements[i];
                MdElement element_2 = data.Elements[i];

                // Each element checks the other's type itself, so a line and an arc at the same
                // index make the meshes unequal.
                if (!element_1.ValueEquals(element_2))
                    return false;
            }

            return true;
        }

        public object Clone()
        {
            MdConcMesh mesh = new MdConcMesh(this.MeshID, this.MeshType);

            foreach (MdElement element in this.Elements)
                mesh.Elements.Add((MdElement)element.Clone());

            return mesh;
        }
    }
}
