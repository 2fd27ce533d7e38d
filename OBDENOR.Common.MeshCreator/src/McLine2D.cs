namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// mesh creator 2d line.
    /// </summary>
    class McLine2D
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="startPoint">start point.</param>
        /// <param name="endPoint">end point.</param>
        /// <param name="lineType">line type.</param>
        public McLine2D(McPoint2D startPoint, McPoint2D endPoint, McLineTypes lineType)
        {
            // The points are stored by reference, so changing a shared point also moves every line
            // that holds it.
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            // Unlike McLine3D, the line type can be changed later through the public setter.
            this.lineType = lineType;
        }

        #endregion

        #region private member

        /// <summary>
        /// line start point.
        /// </summary>
        private McPoint2D startPoint;

        /// <summary>
        /// line end point.
        /// </summary>
        private McPoint2D endPoint;

        /// <summary>
        /// line attribute.
        /// </summary>
        private McLineTypes lineType;

        #endregion

        #region public property

        /// <summary>
        /// gets and sets start point.
        /// </summary>
        public McPoint2D StartPoint
        {
            get
            {
                return this.startPoint;
            }
            set
            {
                this.startPoint = value;
            }
        }

        /// <summary>
        /// gets and sets end point.
        /// </summary>
        public McPoint2D EndPoint
        {
            get
            {
                return this.endPoint;
            }
            set
            {
                this.endPoint = value;
            }
        }

        /// <summary>
        /// gets and sets line type.
        /// </summary>
        public McLineTypes LineType
        {
            get
            {
                return this.lineType;
            }
            set
            {
                this.lineType = value;
            }
        }

        #endregion
    }
}
