/*
 * Immutable three-component vector with length, normalization and a tolerance comparison. Empty,
 * with all components NaN, marks a missing vector. Normalization relies on Length, and the
 * comparison treats Empty as its own case before it tests each component against the tolerance.
 */
using System;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Vector3D の概要の説明です。
	/// </summary>
	public struct OBDENORVector3D
	{
		private double	vectX;
		private double	vectY;
		private double	vectZ;

		public OBDENORVector3D( double x, double y, double z )
		{
			vectX = x;
			vectY = y;
			vectZ = z;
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

		/// <summary>
		/// z成分の値を取得します。
		/// </summary>
		public double Z
		{
			get
			{
				return this.vectZ;
			}
		}

		public double Length
		{
			get
			{
				// Empty is recognised through the inherited value-type Equals. A vector with only
				// some NaN components is not Empty and gets NaN from the formula instead. For (2,
				// 3, 6) the length is sqrt(4 + 9 + 36) = 7.
				if( this.Equals( OBDENORVector3D.Empty ) )
				{
					return double.NaN;
				}
				else
				{
					double length = Math.Sqrt( Math.Pow( vectX, 2 ) + Math.Pow( vectY, 2 ) + Math.Pow( vectZ, 2 ) );
					return length;
				}
			}
		}

		#endregion

		#region 公開メソッド
		/// <summary>
		/// 正規化した Vector を取得します。
		/// </summary>
		public OBDENORVector3D GetNormalizedVector()
		{
			double length = this.Length;

			OBDENORVector3D vect;

			try
			{
				// For (2, 3, 6), this gives (2/7, 3/7, 6/7), whose length is 1. A zero vector
				// divides by 0 and gets NaN in each component, and Empty gives NaN components too.
				vect = new OBDENORVector3D( vectX / length, vectY / length, vectZ / length );
			}
			catch
			{
				vect = OBDENORVector3D.Empty;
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
		public bool Equals( OBDENORVector3D vect, double exp )
		{
			bool result = false;

			// Two Empty vectors count as equal, and a single Empty never matches a set vector.
			if( !this.Equals( OBDENORVector3D.Empty ) || !vect.Equals( OBDENORVector3D.Empty ) )
			{
				if( !this.Equals( OBDENORVector3D.Empty ) && !vect.Equals( OBDENORVector3D.Empty ) )
				{
					// Every component must lie within exp. For example, (1, 2, 3) and (1, 2.1, 3)
					// match for exp 0.2 but not for 0.05. A zero exp demands exact equality, and a
					// NaN component always fails.
					if( ( Math.Abs( vectX - vect.X ) <= exp ) && ( Math.Abs( vectY - vect.Y ) <= exp ) && ( Math.Abs( vectZ - vect.Z ) <= exp ) )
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

		public static readonly OBDENORVector3D Empty = new OBDENORVector3D( double.NaN, double.NaN, double.NaN );
	}
}
