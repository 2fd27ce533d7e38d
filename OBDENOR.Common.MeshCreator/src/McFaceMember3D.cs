using System.Collections.Generic;

namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// 3d face member.
    /// </summary>
    public class McFaceMember3D
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        public McFaceMember3D()
            : this(null, null)
        {
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="outwardLines">outward lines.</param>
        public McFaceMember3D(McLine3D[] outwardLines)
            : this(outwardLines, null)
        {
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="outwardLines">outward lines.</param>
        /// <param name="holes">holes.</param>
        public McFaceMember3D(McLine3D[] outwardLines, McHole3D[] holes)
        {
            // Both lists are always created, so OutwardLines and Holes are never null, even when
            // null is passed for either argument.
            this.outwardLineList = new List<McLine3D>();
            if (outwardLines != null)
                this.outwardLineList.AddRange(outwardLines);

            // Holes are optional; a null array gives a face member with no holes.
            this.holeList = new List<McHole3D>();
            if (holes != null) 
                this.holeList.AddRange(holes);
        }

        #endregion

        #region private member

        /// <summary>
        /// outward lines belongs to plain face.
        /// </summary>
        private List<McLine3D> outwardLineList;

        /// <summary>
        /// holes belongs to plain face.
        /// </summary>
        private List<McHole3D> holeList;

        #endregion

        #region public property

        /// <summary>
        /// gets outward lines.
        /// </summary>
        public List<McLine3D> OutwardLines
        {
            get
            {
                // The live list is returned, so callers can edit the boundary lines directly.
                return this.outwardLineList;
            }
        }

        /// <summary>
        /// gets holes.
        /// </summary>
        public List<McHole3D> Holes
        {
            get
            {
                return this.holeList;
            }
        }

        #endregion
    }
}
