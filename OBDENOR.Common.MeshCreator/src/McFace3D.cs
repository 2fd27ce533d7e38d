using System.Collections.Generic;

namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// 3d face.
    /// </summary>
    public class McFace3D
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        public McFace3D()
            : this(null)
        {
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="members">members belongs to face.</param>
        public McFace3D(McFaceMember3D[] members)
        {
            // The list is always created, so Members is never null, including through the
            // parameterless constructor that passes null.
            this.memberList = new List<McFaceMember3D>();

            // Only the array elements are copied; the member objects themselves are shared with
            // the caller.
            if (members != null) this.memberList.AddRange(members);
        }

        #endregion

        #region private member

        /// <summary>
        /// members belongs to face.
        /// </summary>
        private List<McFaceMember3D> memberList;

        #endregion

        #region public property

        /// <summary>
        /// gets members belongs to this face.
        /// </summary>
        public List<McFaceMember3D> Members
        {
            get
            {
                // The live list is returned, so callers can add or remove members directly.
                return this.memberList;
            }
        }

        #endregion
    }
}
