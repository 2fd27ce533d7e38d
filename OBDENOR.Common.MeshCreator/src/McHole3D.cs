using System.Collections.Generic;

namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// hole.
    /// </summary>
    public class McHole3D
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="lines">line belongs to hole.</param>
        public McHole3D(McLine3D[] lines)
        {
            // The list is always created, so Lines is never null even when no lines are given.
            this.lineList = new List<McLine3D>();

            // A null array leaves an empty hole; the array elements are copied into the list, so
            // later changes to the array do not reach the hole.
            if (lines != null) this.lineList.AddRange(lines);
        }

        #endregion

        #region private member

        /// <summary>
        /// line belongs to this hole.
        /// </summary>
        private List<McLine3D> lineList;

        #endregion

        #region public property

        /// <summary>
        /// gets lines belongs to hole.
        /// </summary>
        public List<McLine3D> Lines
        {
            get
            {
                return this.lineList;
            }
        }

        #endregion
    }
}
