/*
 * Models a four-corner 3DFACE entity and turns it into DXF group-code and value line pairs. The
 * base class receives the layer, color and line type, while this class keeps the corners and an
 * edge-visibility value. GetTargetLineStrings emits the body: a subclass marker for AC1018, twelve
 * coordinate pairs, then the edge flags.
 */
using System;
using System.Collections.Generic;

namespace OBDENOR.Common.DXF.Model
{
    public class DXF3DFace : DXFEntity, ICloneable
    {
        /// <summary>
        /// Always holds exactly four corners, in constructor order; the emit loop numbers group
        /// codes from this order.
        /// </summary>
        private DXFCoord3D[] coords;
        private EdgeVisibleTypes edgeVisibleType;

        public DXF3DFace(DXFCoord3D coord1, DXFCoord3D coord2, DXFCoord3D coord3, DXFCoord3D coord4,
            string layerName, int colorNumber, string lineTypeName, EdgeVisibleTypes edgeVisibleTypes)
            : base(layerName, colorNumber, lineTypeName)
        {
            this.coords = new DXFCoord3D[] { coord1, coord2, coord3, coord4 };
            this.edgeVisibleType = edgeVisibleTypes;
        }

        public DXFCoord3D[] Coords
        {
            get { return coords; }
        }

        public EdgeVisibleTypes EdgeVisibleType
        {
            get { return edgeVisibleType; }
            set { edgeVisibleType = value; }
        }

        protected override string[] GetTargetLineStrings()
        {
            // Works on a copy so the triangle fix-up below leaves the stored fourth corner
            // unchanged.
            DXFCoord3D[] vCoords = new DXFCoord3D[this.coords.Length];
            this.coords.CopyTo(vCoords, 0);
            // A fourth corner equal to DXFCoord3D.Empty is written as a copy of the third, giving
            // a three-sided face.
            if (vCoords[3].Equals(DXFCoord3D.Empty))
            {
                vCoords[3] = vCoords[2];
            }

            List<string> lineStringList = new List<string>();
            if (DXFCommon.GetCurrentVersion() == AutoCadVersions.AC1018)
            {
                lineStringList.Add("100");
                lineStringList.Add("AcDbFace");
            }

            for (int i = 0; i < vCoords.Length; i++)
            {
                DXFCoord3D coord = vCoords[i];

                // Corner i gets codes 10+i, 20+i and 30+i, so corner 0 writes 10/20/30 and corner
                // 3 writes 13/23/33; PadLeft(3) turns 10 into " 10".
                int x = 10 + i;
                lineStringList.Add(x.ToString().PadLeft(3));
                lineStringList.Add(coord.X.ToString("F6"));

                int y = 20 + i;
                lineStringList.Add(y.ToString().PadLeft(3));
                lineStringList.Add(coord.Y.ToString("F6"));

                int z = 30 + i;
                lineStringList.Add(z.ToString().PadLeft(3));
                lineStringList.Add(coord.Z.ToString("F6"));
            }

            lineStringList.Add(" 70");
            // The edge flags go out as the enum's byte value right-aligned in six characters; for
            // example, 3 becomes "     3".
            lineStringList.Add(((byte)this.edgeVisibleType).ToString().PadLeft(6));

            return lineStringList.ToArray();
        }

        protected override string GetEntityName()
        {
            return "3DFACE";
        }

        #region ICloneable メンバ
        public object Clone()
        {
            DXF3DFace line = new DXF3DFace(this.Coords[0], this.Coords[1], this.Coords[2], this.Coords[3],
                this.LayerName, this.ColorNumber, this.LineTypeName, this.EdgeVisibleType);

            return line; 
        }

        #endregion
    }
}
