/*
 * Immutable X and Y pair with a tolerance comparison. Empty, with both components NaN, marks a
 * coordinate that has no value, and the comparison treats it as a separate case.
 */
using System;


namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Coord2D の概要の説明です。
	/// </summary>
	public struct OBDENORCoord2D
	{
		private double	coordX;
		private double	coordY;

		public OBDENORCoord2D( double x, double y )
		{
			coordX = x;
			coordY = y;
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

		/// <summary>
		/// CoordをもとにCoordの較正を行います。<br />
		/// 両方の値が NaN の場合には NaN として判断します。
		/// </summary>
		/// <param name="coord">較正対象Coord</param>
		/// <param name="exp">較正値</param>
		/// <returns>Coordが同じ場合<CODE>True</CODE>
		/// 異なる場合 <CODE>False</CODE>を返します。</returns>
		public bool Equals( OBDENORCoord2D coord, double exp )
		{
			// Both Empty gives true, and exactly one Empty gives false. Otherwise each axis must
			// differ by at most exp. For example, (1, 2) and (1.05, 2) match for exp 0.1 but not
			// for 0.01.
			bool result = false;

			if( !this.Equals( OBDENORCoord2D.Empty ) || !coord.Equals( OBDENORCoord2D.Empty ) )
			{
				if( !this.Equals( OBDENORCoord2D.Empty ) && !coord.Equals( OBDENORCoord2D.Empty ) )
				{
					// A NaN in just one axis fails here, because a NaN difference is never <= exp.
					if( ( Math.Abs( this.coordX - coord.X ) <= exp ) && ( Math.Abs( this.coordY - coord.Y ) <= exp ) )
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
		
		public static readonly OBDENORCoord2D Empty = new OBDENORCoord2D( Double.NaN, Double.NaN );
	}
}
