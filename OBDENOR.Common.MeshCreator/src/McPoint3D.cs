using System;
using OBDENOR.Common.Mathematics;

namespace OBDENOR.Common.MeshCreator
{
    /// <summary>
    /// 3d point.
    /// </summary>
    public class McPoint3D:ICloneable
    {
        #region constructor

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="coordX">X coordinate.</param>
        /// <param name="coordY">Y coordinate.</param>
        /// <param name="coordZ">Z coordinate.</param>
        public McPoint3D(double coordX, double coordY, double coordZ)
        {
            // The coordinates are stored as given, with no range or NaN check.
            this.coordX = coordX;
            this.coordY = coordY;
            this.coordZ = coordZ;
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="coord">OBDENOR 3d coordinate.</param>
        public McPoint3D(OBDENORCoord3D coord)
            : this(coord.X, coord.Y, coord.Z)
        {
        }

        /// <summary>
        /// construction.
        /// </summary>
        /// <param name="point">OBDENOR 3d point.</param>
        public McPoint3D(OBDENORPoint3D point)
            : this(point.X, point.Y, point.Z)
        {
        }

        #endregion

        #region private member

        /// <summary>
        /// X coordinate.
        /// </summary>
        private double coordX;

        /// <summary>
        /// Y coordinate.
        /// </summary>
        private double coordY;

        /// <summary>
        /// Z coordinate.
        /// </summary>
        private double coordZ;

        #endregion

        #region public property

        /// <summary>
        /// gets and sets X coordinate.
        /// </summary>
        public double X
        {
            get
            {
                return this.coordX;
            }
            set
            {
                this.coordX = value;
            }
        }

        /// <summary>
        /// gets and sets Y coordinate.
        /// </summary>
        public double Y
        {
            get
            {
                return this.coordY;
            }
            set
            {
                this.coordY = value;
            }
        }

        /// <summary>
        /// gets and sets Z coordinate.
        /// </summary>
        public double Z
        {
            get
            {
                return this.coordZ;
            }
            set
            {
                this.coordZ = value;
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// judge whether value of two point is same.
        /// </summary>
        /// <param name="data">point to compare.</param>
        /// <param name="delta">tolerance.</param>
        /// <returns>true of same;else false.</returns>
        public bool ValueEquals(McPoint3D data, double delta)
        {
            if (data == null) return false;

            // The distance is measured in space; for example, points (0,0,0) and (1,2,2) are 3
            // apart.
            double distance = IxvaBexBase.GetLengthOfTwoPoint(this.ToOBDENORCoord3D(), data.ToOBDENORCoord3D());

            // The test is inclusive: a distance equal to delta still counts as the same point, and
            // a negative delta makes every comparison false.
            if (distance > delta) return false;
            return true;
        }

        /// <summary>
        /// convert to OBDENOR 3d coordinate.
        /// </summary>
        /// <returns>converted result.</returns>
        public OBDENORCoord3D ToOBDENORCoord3D()
        {
            return new OBDENORCoord3D(this.X, this.Y, this.Z);
        }

        /// <summary>
        /// convert to OBDENOR 3d point.
        /// </summary>
        /// <returns>converted result.</returns>
        public OBDENORPoint3D ToOBDENORPoint3D()
        {
            return new OBDENORPoint3D(this.X, this.Y, this.Z);
        }

        /// <summary>
        /// deep copy method.
        /// </summary>
        /// <returns>copied result.</returns>
        public object Clone()
        {
            // A new point gets the same coordinates, so moving the copy does not move the
            // original.
            return new McPoint3D(this.X, this.Y, this.Z);
        }

        #endregion
    }
}
