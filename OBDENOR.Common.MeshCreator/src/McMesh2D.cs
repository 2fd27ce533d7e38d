/*
 * Stores one 2D mesh cell as its lines, and for each line the neighboring mesh and that mesh's
 * matching line across the shared edge. The two private tables change only inside
 * SetNeighborMeshAndLine, so a line has both entries or neither. Each call links one side only,
 * while ClearNeighborReference also unlinks the neighbor's side.
 */
using System.Collections.Generic;
using System.Linq;

namespace OBDENOR.Common.MeshCreator
{
    class McMesh2D
    {
        private List<McLine2D> lineList;
        private Dictionary<McLine2D, McMesh2D> neighborMeshTable;
        private Dictionary<McLine2D, McLine2D> neighborLineTable;

        public McMesh2D(McLine2D[] lines)
        {
            lineList = new List<McLine2D>(lines);
            neighborMeshTable = new Dictionary<McLine2D,McMesh2D>();
            neighborLineTable = new Dictionary<McLine2D, McLine2D>(); 
        }

        public List<McLine2D> Lines
        {
            get
            {
                return lineList;
            }
        }

        public void SetNeighborMeshAndLine(McLine2D line, McMesh2D neighborMesh, McLine2D neighborLine)
        {
            // A line that isn't part of this mesh is ignored, and both tables stay untouched.
            if (!lineList.Contains(line)) return;

            // Removing first lets a new pair replace an old link without Add throwing on a
            // duplicate key. A null neighbor just unlinks the line.
            neighborMeshTable.Remove(line);
            neighborLineTable.Remove(line);

            if (neighborMesh != null && neighborLine != null)
            {
                neighborMeshTable.Add(line, neighborMesh);
                neighborLineTable.Add(line, neighborLine); 
            }
        }

        public McMesh2D GetNeighborMesh(McLine2D line)
        {
            if (neighborMeshTable.ContainsKey(line)) return neighborMeshTable[line];
            else return null;                
        }

        public McLine2D GetNeighborLine(McLine2D line)
        {
            if (neighborLineTable.ContainsKey(line)) return neighborLineTable[line];
            else return null;
        }

        public void ClearNeighborReference()
        {
            foreach (var line in lineList)
            {
                McMesh2D neighborMesh = GetNeighborMesh(line);
                McLine2D neighborLine = GetNeighborLine(line);

                if (neighborMesh != null)
                {
                    // Clears the neighbor's reverse link before this mesh drops its own entry.
                    neighborMesh.SetNeighborMeshAndLine(neighborLine, null, null);
                    SetNeighborMeshAndLine(line, null, null);
                }
            }
        }
    }
}
