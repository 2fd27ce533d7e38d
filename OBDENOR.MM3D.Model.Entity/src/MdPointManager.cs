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
    public abstract class MdPointManager
    {
        /// <summary>
        /// The front coords.
        /// </summary>
        private List<MdPoint> frontPointList;
        /// <summary>
        /// The mold coords.
        /// </summary>
        private List<MdPoint> moldPointList;
        /// <summary>
        /// The back coords.
        /// </summary>
        private List<MdPoint> backPointList;

        /// <summary>
        /// Initializes a new instance of the <see cref="MdPointManager"/> class.
        /// </summary>
        public MdPointManager()
        {
            // The three lists are created here and the properties have no setters, so
            // XmlSerializer fills the existing lists when reading.
            this.frontPointList = new List<MdPoint>();
            this.moldPointList = new List<MdPoint>();
            this.backPointList = new List<MdPoint>();
        }

        #region Property
        /// <summary>
        /// Gets the front coords.
        /// </summary>
        /// <value>The front coords.</value>
        [XmlArrayItem("Point")]
        [XmlArray]
        public List<MdPoint> FrontPoints
        {
            get { return this.frontPointList; }
        }
        /// <summary>
        /// Gets the mold coords.
        /// </summary>
        /// <value>The mold coords.</value>
        [XmlArrayItem("Point")]
        [XmlArray]
        public List<MdPoint> MoldPoints
        {
            get { return this.moldPointList; }
        }
        /// <summary>
        /// Gets the back coords.
        /// </summary>
        /// <value>The back coords.</value>
        [XmlArrayItem("Point")]
        [XmlArray]
        public List<MdPoint> BackPoints
        {
            get { return this.backPointList; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Determines whether specified <see cref="MdPointManager"/> has the same value with current data object
        /// </summary>
        /// <param name="data">The <see cref="MdPointManager"/> data.null is treated unequal.</param>
        /// <param name="delta">坐标误差范围</param>
        /// <returns><c>true</c> the <see cref="MdPointManager"/> has equal value with current data; otherwise, <c>false</c></returns>
        protected bool ValueEquals(MdPointManager data,double delta)
        {
            // Each list is compared element by element in order. The same points in a different
            // order count as unequal.
            int frontCount, moldCount, backCount, i;
            MdPoint source, dest;
            if (data == null) return false;

            frontCount = this.FrontPoints.Count;
            moldCount = this.MoldPoints.Count;
            backCount = this.BackPoints.Count;
            // All three counts are checked before any loop, so the indexed access to data's lists
            // cannot go out of range.
            if (!frontCount.Equals(data.FrontPoints.Count)) return false;
            if (!moldCount.Equals(data.MoldPoints.Count)) return false;
            if (!backCount.Equals(data.BackPoints.Count)) return false;
            for (i = 0; i < frontCount; i++)
            {
                source = this.FrontPoints[i];
                dest = data.FrontPoints[i];
                // A null entry in this list throws here, while a null entry in data's list only
                // makes the result unequal.
                if (!source.ValueEquals(dest,delta)) return false;
            }
            for (i = 0; i < moldCount; i++)
            {
                source = this.MoldPoints[i];
                dest = data.MoldPoints[i];
                if (!source.ValueEquals(dest, delta)) return false;
            }
            for (i = 0; i < backCount; i++)
            {
                source = this.BackPoints[i];
                dest = data.BackPoints[i];
                if (!source.ValueEquals(dest, delta)) return false;
            }

            return true;
        }
        /// <summary>
        /// Copy points.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance [[frontpoints],[moldpoints],[backpoints]].
        /// </returns>
        protected MdPoint[][] GetClonePointsArray()
        {
            // Each point is cloned, so the arrays share no point instances with this object.
            int count = this.FrontPoints.Count;
            MdPoint[] source = new MdPoint[count];
            for (int i = 0; i < count; i++)
            {
                source[i] = (MdPoint)this.FrontPoints[i].Clone();
            }

            int count1 = this.MoldPoints.Count;
            MdPoint[] moldSource = new MdPoint[count1];
            for (int i = 0; i < count1; i++)
            {
                moldSource[i] = (MdPoint)this.MoldPoints[i].Clone();
            }

            int count2 = this.BackPoints.Count;
            MdPoint[] backSource = new MdPoint[count2];
            for (int i = 0; i < count2; i++)
            {
                backSource[i] = (MdPoint)this.BackPoints[i].Clone();
            }

            // The order of the returned arrays is fixed at front, mold, back. Callers read the
            // lists back by index 0, 1 and 2.
            MdPoint[][] result = new MdPoint[3][];
            result[0] = source;
            result[1] = moldSource;
            result[2] = backSource;

            return result;
        }
        #endregion
    }
}
