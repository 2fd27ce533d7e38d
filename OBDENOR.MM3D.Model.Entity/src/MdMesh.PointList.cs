using System;
using System.Collections.Generic;
using OBDENOR.Common.Entity.Geometry;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the mesh of surface.
    /// </summary>
    [Serializable]
    public class MdMesh
    {
        /// <summary>
        /// The mesh index in surface.
        /// </summary>
        private int meshIndex;
        /// <summary>
        /// The colculation type.
        /// </summary>
        private int colculationType;
        /// <summary>
        /// The point list.
        /// </summary>
        private List<int> pointList;
        /// <summary>
        /// The quality property list.
        /// </summary>
        private List<MdQualityProperty> qualityPropertyList;

        /// <summary>
        /// Initializes a new instance of the <see cref="MdMesh"/> class.
        /// </summary>
        public MdMesh()
            : this(-1,-1)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdMesh"/> class.
        /// </summary>
        /// <param name="meshIndex">The mesh index.</param>
        /// <param name="colculationType">Type of the colculation.</param>
        public MdMesh(int meshIndex, int colculationType)
        {
            // The parameterless constructor passes -1 for both the index and the type.
            this.meshIndex = meshIndex;
            this.colculationType = colculationType;
            // The lists have no setters, so XmlSerializer fills them in place when reading.
            pointList = new List<int>();
            qualityPropertyList = new List<MdQualityProperty>();
        }

        #region Property
        /// <summary>
        /// Gets or sets the mesh index.
        /// </summary>
        /// <value>The mesh index.</value>
        [XmlAttribute]
        public int MeshIndex
        {
            get{return this.meshIndex;}
            set{this.meshIndex=value;}
        }
        /// <summary>
        /// Gets or sets the type of the colculation.
        /// </summary>
        /// <value>The type of the colculation.</value>
        [XmlAttribute("CalType")]
        public int ColculationType
        {
            get { return this.colculationType; }
            set { this.colculationType = value; }
        }
        /// <summary>
        /// Gets the point list.
        /// </summary>
        /// <value>The point list.</value>
        [XmlArrayItem("p")]
        [XmlArray]
        public List<int> PointList
        {
            // The entries are plain ints, each written as a "p" element. They are compared exactly
            // and in order.
            get { return this.pointList; }
        }
        /// <summary>
        /// Gets the quality list.
        /// </summary>
        /// <value>The quality list.</value>
        [XmlArray]
        [XmlArrayItem("Quality",typeof(MdQualityProperty))]
        [XmlArrayItem("Property",typeof(MdProperty))]
        public List<MdQualityProperty> QualityProperties
        {
            get { return this.qualityPropertyList; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdMesh"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdMesh"/> data.null is treated unequal.</param>
        /// <returns><c>true</c> the <see cref="MdMesh"/> has equal value with current data; otherwise, <c>false</c>.</returns>
        public bool ValueEquals(MdMesh data)
        {
            int pointCount, qualityCount,i;
            if (data == null) return false;

            pointCount = this.PointList.Count;
            qualityCount = this.QualityProperties.Count;
            // Index and type are compared exactly, with no tolerance.
            if (!this.MeshIndex.Equals(data.MeshIndex)) return false;
            if (!this.ColculationType.Equals(data.ColculationType)) return false;
            if (!pointCount.Equals(data.PointList.Count)) return false;
            // Both counts are checked before looping, so the indexed reads of data's lists stay in
            // range.
            if (!qualityCount.Equals(data.QualityProperties.Count)) return false;
            for (i = 0; i < pointCount; i++)
            {
                // The order of the point indices matters, so a rotated index list counts as
                // unequal.
                if (!this.PointList[i].Equals(data.PointList[i])) return false;
            }
            for (i = 0; i < qualityCount; i++)
            {
                // Quality values are compared as their one-decimal text.
                if (!this.QualityProperties[i].ValueEquals(data.QualityProperties[i])) return false;
            }

            return true;
        }
        /// <summary>
        /// Copy current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            MdMesh result = new MdMesh();
            result.MeshIndex = this.MeshIndex;
            result.ColculationType = this.ColculationType;
            // The ints are copied by value, while each quality property is cloned, so the copy
            // shares no mutable object with this mesh.
            foreach (int i in this.PointList) result.PointList.Add(i);
            foreach (MdQualityProperty q in this.QualityProperties)
                result.QualityProperties.Add((MdQualityProperty)q.Clone());
            return result;
        }
        #endregion
    }
}
