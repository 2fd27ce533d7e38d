namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// 3d line.
    /// </summary>
    public class McLine3D
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="startPoint">start point.</param>
        /// <param name="endPoint">end point.</param>
        public McLine3D(McPoint3D startPoint, McPoint3D endPoint)
            : this(startPoint, endPoint, McLineTypes.Point)
        {
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="startPoint">line start point.</param>
        /// <param name="endPoint">line end point.</param>
        /// <param name="lineType">line type.</param>
        internal McLine3D(McPoint3D startPoint, McPoint3D endPoint,McLineTypes lineType)
        {
            // The points are stored by reference, so changing a shared point also moves every line
            // that holds it.
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            // Public callers always get McLineTypes.Point through the two-argument constructor;
            // other types can only be set within the assembly.
            this.lineType = lineType;
        }

        #endregion

        #region private member

        /// <summary>
        /// line start point.
        /// </summary>
        private McPoint3D startPoint;

        /// <summary>
        /// line end point.
        /// </summary>
        private McPoint3D endPoint;

        /// <summary>
        /// line attribute.
        /// </summary>
        private McLineTypes lineType;

        #endregion

        #region public property

        /// <summary>
        /// gets and sets line start point.
        /// </summary>
        public McPoint3D StartPoint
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
        /// gets and sets line end point.
        /// </summary>
        public McPoint3D EndPoint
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
        /// gets line type.
        /// </summary>
        public McLineTypes LineType
        {
            get
            {
                // The type is read-only here; only SetLineType inside the assembly can change it.
                return this.lineType;
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// sets line attribute.
        /// </summary>
        /// <param name="lineType">line attribute to be set.</param>
        internal void SetLineType(McLineTypes lineType)
        {
            // Internal, so only code in this assembly can change the type after construction.
            this.lineType = lineType;
        }

        #endregion
    }
}
