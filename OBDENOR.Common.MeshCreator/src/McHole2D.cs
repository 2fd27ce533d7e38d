using System.Collections.Generic;

namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// 2d hole.
    /// </summary>
    class McHole2D
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="lines">hole lines.</param>
        public McHole2D(McLine2D[] lines)
        {
            // The list is always created, so Lines is never null even when no lines are given.
            this.lineList = new List<McLine2D>();

            // A null array leaves an empty hole; the array elements are copied into the list, so
            // later changes to the array do not reach the hole.
            if (lines != null) this.lineList.AddRange(lines);
        }

        #endregion

        #region private member

        /// <summary>
        /// lines belongs to hole.
        /// </summary>
        private List<McLine2D> lineList;

        #endregion

        #region public property

        /// <summary>
        /// gets line of this hole.
        /// </summary>
        public List<McLine2D> Lines
        {
            get
            {
                return this.lineList;
            }
        }

        #endregion
    }
}
