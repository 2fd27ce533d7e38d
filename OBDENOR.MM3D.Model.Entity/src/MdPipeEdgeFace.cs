using System;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common;
using System.Collections.Generic;
using System.Xml.Serialization;
using OBDENOR.Common.Mathematics;

namespace OBDENOR.MM3D.Model.Entity
{
    /// <summary>
    /// A class standing for the facet of pipe model member end.
    /// </summary>
    [Serializable]
    public class MdPipeEdgeFace : ICloneable
    {
        /// <summary>
        /// The is cut at start point.
        /// </summary>
        private bool isStartCut;
        /// <summary>
        /// The is cut at end point.
        /// </summary>
        private bool isEndCut;
        /// <summary>
        /// Face point list of start.
        /// </summary>
        private List<MdFacePoint> startFacePoints;
        /// <summary>
        /// Face point list of end.
        /// </summary>
        private List<MdFacePoint> endFacePoints;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPipeEdgeFace"/> class.
        /// </summary>
        public MdPipeEdgeFace()
            : this(false, false)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MdPipeEdgeFace"/> class.
        /// </summary>
        /// <param name="isStartCut">if set to <c>true</c> [is start cut].</param>
        /// <param name="isEndCut">if set to <c>true</c> [is end cut].</param>
        public MdPipeEdgeFace(bool isStartCut, bool isEndCut)
        {
            // The face lists always start empty, so callers add points after construction.
            this.isStartCut = isStartCut;
            this.isEndCut = isEndCut;
            // The lists have no setters, so XmlSerializer fills these instances when reading.
            this.startFacePoints = new List<MdFacePoint>();
            this.endFacePoints = new List<MdFacePoint>();
        }
        #endregion

        #region Property
        /// <summary>
        /// Gets or sets a value indicating whether this instance is start cut.
        /// </summary>
        /// <value><c>true</c> if this instance is start cut; otherwise, <c>false</c>.</value>
        [XmlAttribute]
        public bool IsStartCut
        {
            get { return this.isStartCut; }
            set { this.isStartCut = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is end cut.
        /// </summary>
        /// <value><c>true</c> if this instance is end cut; otherwise, <c>false</c>.</value>
        [XmlAttribute]
        public bool IsEndCut
        {
            get { return this.isEndCut; }
            set { this.isEndCut = value; }
        }
        /// <summary>
        /// Gets the start face point list.
        /// </summary>
        /// <value>The start face points.</value>
        [XmlArray]
        [XmlArrayItem("FacePoint")]
        public List<MdFacePoint> StartFacePoints
        {
            get { return this.startFacePoints; }
        }
        /// <summary>
        /// Gets the end face point list.
        /// </summary>
        /// <value>The end face points.</value>
        [XmlArray]
        [XmlArrayItem("FacePoint")]
        public List<MdFacePoint> EndFacePoints
        {
            get { return this.endFacePoints; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdPipeEdgeFace"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdPipeEdgeFace"/> data.null is treated unequal.</param>
        /// <param name="delta">坐标误差范围</param>
        /// <returns>
        ///   <c>true</c> the member has equal value with current data; otherwise, <c>false</c>.
        /// </returns>
        public bool ValueEquals(MdPipeEdgeFace data,double delta)
        {
            int startCount, endCount, i;
            MdFacePoint source, dest;
            if (data == null) return false;

            // The cut flags must match before any face point is compared.
            if (!this.IsStartCut.Equals(data.IsStartCut)) return false;
            if (!this.isEndCut.Equals(data.isEndCut)) return false;

            startCount = this.StartFacePoints.Count;
            // The count is checked before the loop, so data.StartFacePoints[i] stays in range.
            if (!startCount.Equals(data.StartFacePoints.Count)) return false;
            for (i = 0; i < startCount; i++)
            {
                source = this.StartFacePoints[i];
                dest = data.StartFacePoints[i];
                // The cast selects the tolerant coordinate comparison on MdPointBase, so only
                // position within delta is checked and other MdFacePoint fields are not.
                if (!((MdPointBase)source).ValueEquals(dest,delta)) return false;
            }

            endCount = endFacePoints.Count;
            // The end face is checked the same way as the start face: count first, then in-order
            // coordinate comparison.
            if (!endCount.Equals(data.EndFacePoints.Count)) return false;
            for (i = 0; i < endCount; i++)
            {
                source = this.EndFacePoints[i];
                dest = data.EndFacePoints[i];
                if (!((MdPointBase)source).ValueEquals(dest,delta)) return false;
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
            // The flags are copied through the constructor, and each face point is cloned so no
            // point instance is shared.
            MdPipeEdgeFace result = new MdPipeEdgeFace(this.IsStartCut, this.IsEndCut);
            foreach (MdFacePoint f in this.StartFacePoints)
            {
                result.StartFacePoints.Add((MdFacePoint)f.Clone());
            }
            foreach (MdFacePoint f in this.EndFacePoints)
            {
                result.EndFacePoints.Add((MdFacePoint)f.Clone());
            }

            return result;
        }
        #endregion
    }
}
