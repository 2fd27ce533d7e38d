using OBDENOR.Common.Mathematics;

namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// 2d point.
    /// </summary>
    class McPoint2D
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="pointName">point name.</param>
        /// <param name="coordX">X coordinate.</param>
        /// <param name="coordY">Y coordinate.</param>
        public McPoint2D(string pointName, double coordX, double coordY)
        {
            // A null name is stored as an empty string, so PointName never returns null.
            if (pointName == null) 
                this.pointName = string.Empty;
            else 
                this.pointName = pointName;

            this.coordX = coordX;
            this.coordY = coordY;
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="pointName">point name.</param>
        /// <param name="coord">OBDENOR 2d coordinate.</param>
        public McPoint2D(string pointName, OBDENORCoord2D coord):this(pointName,coord.X,coord.Y)
        {
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="pointName">point name.</param>
        /// <param name="point">OBDENOR 2d point.</param>
        public McPoint2D(string pointName, OBDENORPoint2D point)
            : this(pointName, point.X, point.Y)
        {
        }

        #endregion

        #region private member

        /// <summary>
        /// point name.
        /// </summary>
        private string pointName;

        /// <summary>
        /// X coordinate.
        /// </summary>
        private double coordX;

        /// <summary>
        /// Y coordinate.
        /// </summary>
        private double coordY;

        #endregion

        #region public property

        /// <summary>
        /// gets point name.
        /// </summary>
        public string PointName
        {
            get
            {
                return this.pointName;
            }
        }

        /// <summary>
        /// gets and sets X coordinate.
        /// </summary>
        public double X
        {
            get
            {
                return this.coordX;
            }
            set
            {
                this.coordX = value;
            }
        }

        /// <summary>
        /// gets and sets Y coordinate.
        /// </summary>
        public double Y
        {
            get
            {
                return this.coordY;
            }
            set
            {
                this.coordY = value;
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// judge whether value of two point is same.
        /// </summary>
        /// <param name="data">point to compare.</param>
        /// <param name="delta">tolerance.</param>
        /// <returns>true of same;else false.</returns>
        public bool ValueEquals(McPoint2D data, double delta)
        {
            if (data == null) return false;

            // The distance is measured in the plane; for example, points (0,0) and (3,4) are 5
            // apart.
            double distance = IxvaBexBase.GetLengthOfTwoPoint(this.ToOBDENORCoord2D(), data.ToOBDENORCoord2D());

            // The test is inclusive: a distance exactly equal to delta still counts as the same
            // point. With (0,0) and (3,4), delta 5 returns true and delta 4.9 returns false.
            if (distance > delta) return false;
            return true;
        }

        /// <summary>
        /// convert to OBDENOR 2d coordinate.
        /// </summary>
        /// <returns>converted result.</returns>
        public OBDENORCoord2D ToOBDENORCoord2D()
        {
            return new OBDENORCoord2D(this.coordX, this.coordY);
        }

        /// <summary>
        /// convert to OBDENOR 2d point.
        /// </summary>
        /// <returns>converted result.</returns>
        public OBDENORPoint2D ToOBDENORPoint2D()
        {
            return new OBDENORPoint2D(this.coordX, this.coordY);
        }

        #endregion
    }
}
