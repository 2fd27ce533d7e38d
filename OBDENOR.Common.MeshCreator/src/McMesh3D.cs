/*
 * Stores a 3D mesh cell as a list of its lines, copied from the given array. The property returns
 * that same list.
 */
using System.Collections.Generic;

namespace OBDENOR.Common.MeshCreator
{
    public class McMesh3D
    {
        private List<McLine3D> lineList;

        public McMesh3D(McLine3D[] lines)
        {
            lineList = new List<McLine3D>(lines);
        }

        public List<McLine3D> Lines
        {
            get
            {
                return lineList;
            }
        }
    }
}
