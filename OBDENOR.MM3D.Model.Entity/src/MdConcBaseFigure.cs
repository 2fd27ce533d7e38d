/*
 * Holds the base shape of a concrete member as an ordered list of points and an ordered list of
 * meshes. ValueEquals matches points by index within the given delta and meshes by index exactly.
 * Clone clones every point and mesh into a new figure.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.MM3D.Model.Entity
{
    [Serializable]
    public class MdConcBaseFigure : ICloneable
    {
        private List<MdPoint> basePoints;
        private List<MdConcMesh> meshList;

        /// <summary>
        /// Both lists are created here and exposed only through get-only properties, so they are
        /// never null and are filled in place.
        /// </summary>
        public MdConcBaseFigure() 
        {
            this.basePoints = new List<MdPoint>();
            this.meshList = new List<MdConcMesh>();
        }


        [System.Xml.Serialization.XmlArrayItem("Point")]
        [System.Xml.Serialization.XmlArray]
        public List<MdPoint> BasePoints
        {
            get { return basePoints; }
        }

        [System.Xml.Serialization.XmlArrayItem("Mesh")]
        [System.Xml.Serialization.XmlArray]
        public List<MdConcMesh> Meshes
        {
            get { return meshList; }
        }


        public bool ValueEquals(MdConcBaseFigure data, double delta)
        {
            if (!(data != null))
                return false;

            int count = this.BasePoints.Count;
            if (!count.Equals(data.BasePoints.Count))
                return false;

            for (int i = 0; i < count; ++i)
            {
                MdPoint point_1 = this.BasePoints[i];
                MdPoint point_2 = data.BasePoints[i];
                // The delta is passed only to the points. Meshes take no tolerance and compare
                // their elements exactly.
                if (!point_1.ValueEquals(point_2, delta))
                    return false;
            }


            int meshCount = this.Meshes.Count;
            if (!meshCount.Equals(data.Meshes.Count))
                return false;

            for (int i = 0; i < meshCount; ++i)
            {
                MdConcMesh mesh_1 = this.Meshes[i];
                MdConcMesh mesh_2 = data.Meshes[i];
                if (!mesh_1.ValueEquals(mesh_2))
                    return false;
            }

            return true;

        }


        public object Clone()
        {
            MdConcBaseFigure result = new MdConcBaseFigure();

            // Each point and mesh is cloned rather than shared, so edits to the copy leave this
            // figure unchanged.
            foreach (MdPoint point in basePoints)
                result.BasePoints.Add((MdPoint)point.Clone());

            foreach (MdConcMesh mesh in Meshes)
                result.Meshes.Add((MdConcMesh)mesh.Clone());

            return result;
        }
    }
}
