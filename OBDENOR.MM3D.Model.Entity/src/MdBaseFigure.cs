using System;
using System.Collections.Generic;
using OBDENOR.Common;
using System.Xml.Serialization;


namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for depends model members .
    /// </summary>
    [Serializable]
    public class MdBaseFigure : MdPointManager,ICloneable
    {
        /// <summary>
        /// The mesh list.
        /// </summary>
        private List<MdMesh> meshList;

        /// <summary>
        /// Initializes a new instance of the <see cref="MdBaseFigure"/> class.
        /// </summary>
        public MdBaseFigure()
        {
            this.meshList = new List<MdMesh>();
        }

        #region Property
        /// <summary>
        /// Gets the mesh list.
        /// </summary>
        /// <value>The mesh list.</value>
        [XmlArrayItem("Mesh")]
        [XmlArray]
        public List<MdMesh> Meshes
        {
            get { return this.meshList; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdBaseFigure"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdBaseFigure"/> data.null is treated unequal.</param>
        /// /// <param name="delta">坐标误差范围</param>
        /// <returns><c>true</c> the <see cref="MdBaseFigure"/> has equal value with current data; otherwise, <c>false</c></returns>
        public bool ValueEquals(MdBaseFigure data,double delta)
        {
            int meshCount, i;
            MdMesh source, dest;
            if (data == null) return false;
            // Points are compared before meshes, using the same delta. Meshes themselves have no
            // coordinate tolerance.
            if (!base.ValueEquals(data, delta)) return false;
            meshCount = this.Meshes.Count;
            if (!meshCount.Equals(data.Meshes.Count)) return false;
            for (i = 0; i < meshCount; i++)
            {
                source = this.Meshes[i];
                dest = data.Meshes[i];
                // Meshes are compared by position, so their order matters.
                if (!source.ValueEquals(dest)) return false;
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
            // The point arrays are already deep copies, so AddRange does not share any point with
            // this figure.
            MdPoint[][] source = this.GetClonePointsArray();
            MdBaseFigure result = new MdBaseFigure();
            result.FrontPoints.AddRange(source[0]);
            result.MoldPoints.AddRange(source[1]);
            result.BackPoints.AddRange(source[2]);
            foreach (MdMesh m in this.Meshes)
            {
                result.Meshes.Add((MdMesh)m.Clone());
            }

            return result;
        }
        #endregion
    }
}
