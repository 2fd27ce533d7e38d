/*
 * Mutable point class holding X, Y and Z that converts to and from the OBDENORCoord3D value type.
 * Comparison copies both points into coordinates and uses that struct's tolerance rule, so points
 * whose components are all NaN compare equal to each other.
 */
using System;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Point3D の概要の説明です。
	/// </summary>
	public class OBDENORPoint3D : ICloneable
	{
		private double	coordX;
		private double	coordY;
		private double	coordZ;

		public OBDENORPoint3D( double x, double y, double z )
		{
			coordX = x;
			coordY = y;
			coordZ = z;
		}

		public OBDENORPoint3D( OBDENORCoord3D coord ) : this( coord.X, coord.Y, coord.Z )
		{
		}

		#region 公開プロパティ

		/// <summary>
		/// X座標値を取得または設定します。
		/// </summary>
		public virtual double X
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
		/// Y座標値を取得または設定します。
		/// </summary>
		public virtual double Y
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
		/// Z座標値を取得または設定します。
		/// </summary>
		public virtual double Z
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
		#endregion 公開プロパティ

		#region 公開メソッド

		/// <summary>
		/// PointをもとにPointの較正を行います。
		/// </summary>
		/// <param name="point">較正対象Point</param>
		/// <param name="exp">較正値</param>
		/// <returns>Coordが同じ場合<CODE>True</CODE>
		/// 異なる場合 <CODE>False</CODE>を返します。</returns>
		public bool ValueEquals( OBDENORPoint3D point, double exp )
		{
			// point must not be null. Both sides are snapshots of the stored fields rather than of
			// the virtual X, Y and Z, so overrides of those properties in a subclass play no part.
			// For example, (1, 2, 3) against (1, 2, 3.05) with exp 0.1 is true.
			return this.InnerCoord.Equals( point.InnerCoord, exp );
		}	

		public OBDENORCoord3D ToOBDENORCoord3D()
		{
			return new OBDENORCoord3D( this.coordX, this.coordY, this.coordZ );
		}

		#endregion 公開メソッド


		#region 非公開プロパティ

		protected internal OBDENORCoord3D InnerCoord
		{
			get
			{
				// Returns a fresh copy each time, so changing the returned coordinate leaves the
				// point untouched.
				return new OBDENORCoord3D( this.coordX, this.coordY, this.coordZ );
			}
			set
			{
				this.coordX = value.X;
				this.coordY = value.Y;
				this.coordZ = value.Z;
			}
		}

		#endregion 非公開プロパティ


		#region ICloneable メンバ

		public virtual object Clone()
		{
			// Copies the three fields into a new base-type instance. A subclass needs its own
			// override to be cloned as itself.
			return new OBDENORPoint3D( this.coordX, this.coordY, this.coordZ );
		}

		#endregion ICloneable メンバ
	}
}
