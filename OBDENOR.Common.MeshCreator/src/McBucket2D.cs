/*
 * Stores an outer boundary as a list of lines and any holes inside it. Each input array is copied
 * into a fresh list, and a null array becomes an empty list. The properties return those same
 * lists, so a caller that adds to them changes the bucket.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.MeshCreator
{
    class McBucket2D
    {
        private List<McLine2D> outwardLineList;
        private List<McHole2D> holeList;

        /// <summary>
        /// Passes null for the holes, which the second constructor turns into an empty hole list.
        /// </summary>
        public McBucket2D(McLine2D[] outwardLines)
            : this(outwardLines, null)
        {
        }

        public McBucket2D(McLine2D[] outwardLines, McHole2D[] holes)
        {
            outwardLineList = new List<McLine2D>();
            if (outwardLines != null) outwardLineList.AddRange(outwardLines);

            holeList = new List<McHole2D>();
            if (holes != null) holeList.AddRange(holes); 
        }

        public List<McLine2D> OutwardLines
        {
            get
            {
                return outwardLineList;
            }
        }

        public List<McHole2D> Holes
        {
            get
            {
                return holeList;
            }
        }
    }
}
