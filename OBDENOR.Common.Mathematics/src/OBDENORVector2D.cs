/*
 * Immutable two-component vector with length, normalization and a tolerance comparison. Empty,
 * with both components NaN, marks a missing vector. Normalization divides each component by
 * Length, so the NaN rules of Length carry into the normalized result.
 */
using System;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Vector2D の概要の説明です。
	/// </summary>
	public struct OBDENORVector2D
	{
		private double	vectX;
		private double	vectY;

		public OBDENORVector2D( double x, double y )
		{
			vectX = x;
			vectY = y;
		}

		#region 公開プロパティ

		/// <summary>
		/// x成分の値を取得します。
		/// </summary>
		public double X
		{
			get
			{
				return this.vectX;
			}
		}

		/// <summary>
		/// y成分の値を取得します。
		/// </summary>
		public double Y
		{
			get
			{
				return this.vectY;
			}
		}

		public double Length
		{
			get
			{
				// Only Empty is caught here. A vector with one NaN component still reaches the
				// formula, and its result is NaN. For (3, 4) the length is sqrt(9 + 16) = 5.
				if( this.Equals( OBDENORVector2D.Empty ) )
				{
					return double.NaN;
				}
				else
				{
					double length = Math.Sqrt( Math.Pow( vectX, 2 ) + Math.Pow( vectY, 2 ) );
					return length;
				}
			}
		}

		#endregion

		#region 公開メソッド
		/// <summary>
		/// 正規化した Vector を取得します。
		/// </summary>
		public OBDENORVector2D GetNormalizedVector()
		{
			double length = this.Length;

			OBDENORVector2D vect;

			try
			{
				// For (3, 4), this gives (3/5, 4/5) = (0.6, 0.8). A zero vector has length 0 and
				// gets NaN in each component, and Empty also gets NaN components.
				vect = new OBDENORVector2D( vectX / length, vectY / length );
			}
			catch
			{
				vect = OBDENORVector2D.Empty;
			}

			return vect;
		}

		/// <summary>
		/// VectorをもとにVectorの較正を行います。<br />
		/// 両方の値が NaN の場合には NaN として判断します。
		/// </summary>
		/// <param name="vect">較正対象Vector</param>
		/// <param name="exp">較正値</param>
		/// <returns>Vectorが同じ場合<CODE>True</CODE>
		/// 異なる場合 <CODE>False</CODE>を返します。</returns>
		public bool Equals( OBDENORVector2D vect, double exp )
		{
			bool result = false;

			// Two Empty vectors are equal, one Empty against a set vector is not, and otherwise
			// each component must differ by at most exp. For example, (1, 0) and (0.95, 0) match
			// for exp 0.1.
			if( !this.Equals( OBDENORVector2D.Empty ) || !vect.Equals( OBDENORVector2D.Empty ) )
			{
				if( !this.Equals( OBDENORVector2D.Empty ) && !vect.Equals( OBDENORVector2D.Empty ) )
				{
					if( ( Math.Abs( vectX - vect.X ) <= exp ) && ( Math.Abs( vectY - vect.Y ) <= exp ) )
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

		#endregion 公開メソッド

		public static readonly OBDENORVector2D Empty = new OBDENORVector2D( double.NaN, double.NaN );
	}
}
