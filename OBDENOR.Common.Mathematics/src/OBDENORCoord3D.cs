/*
 * Immutable X, Y and Z triple with a tolerance comparison. Empty, with all three components NaN,
 * stands for a coordinate that has no value.
 */
using System;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Coord3D の概要の説明です。
	/// </summary>
	public struct OBDENORCoord3D
	{
		private double	coordX;
		private double	coordY;
		private double	coordZ;

		public OBDENORCoord3D( double x, double y, double z )
		{
			coordX = x;
			coordY = y;
			coordZ = z;
		}

		public double X
		{
			get
			{
				return this.coordX;
			}
		}

		public double Y
		{
			get
			{
				return this.coordY;
			}
		}

		public double Z
		{
			get
			{
				return this.coordZ;
			}
		}

		/// <summary>
		/// CoordをもとにCoordの較正を行います。<br />
		/// 両方の値が NaN の場合には NaN として判断します。
		/// </summary>
		/// <param name="coord">較正対象Coord</param>
		/// <param name="exp">較正値</param>
		/// <returns>Coordが同じ場合<CODE>True</CODE>
		/// 異なる場合 <CODE>False</CODE>を返します。</returns>
		public bool Equals( OBDENORCoord3D coord, double exp )
		{
			bool result = false;

			// Empty is detected with the inherited value-type Equals, which compares every field.
			// Two Empty coordinates are equal, one Empty against a set coordinate is not, and two
			// set coordinates go on to the per-axis test.
			if( !this.Equals( OBDENORCoord3D.Empty ) || !coord.Equals( OBDENORCoord3D.Empty ) )
			{
				if( !this.Equals( OBDENORCoord3D.Empty ) && !coord.Equals( OBDENORCoord3D.Empty ) )
				{
					// All three axes must lie within exp. For example, (0, 0, 0) and (0.1, 0, 0.2)
					// match for exp 0.2 but not for 0.1. A negative exp rejects every pair of set
					// coordinates.
					if( ( Math.Abs( this.coordX - coord.X ) <= exp ) && ( Math.Abs( this.coordY - coord.Y ) <= exp ) && ( Math.Abs( this.coordZ - coord.Z ) <= exp ) )
					{
						result = true;
					}
				}
			}
			else
			{
				result = true;
			}

			return result;
		}	
		
		public static readonly OBDENORCoord3D Empty = new OBDENORCoord3D( Double.NaN, Double.NaN, Double.NaN );
	}
}
