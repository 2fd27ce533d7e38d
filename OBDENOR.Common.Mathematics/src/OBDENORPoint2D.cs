/*
 * Mutable point class holding X and Y that converts to and from the OBDENORCoord2D value type.
 * Comparison copies both points into coordinates and applies that struct's tolerance rule, so
 * Empty and NaN handling are the same as for the struct.
 */
using System;

namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// Point2D の概要の説明です。
	/// </summary>
	public class OBDENORPoint2D : ICloneable
	{
		private double	coordX;
		private double	coordY;

		public OBDENORPoint2D( double x, double y )
		{
			coordX = x;
			coordY = y;
		}

		public OBDENORPoint2D( OBDENORCoord2D coord ) : this( coord.X, coord.Y )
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

		#endregion 公開プロパティ


		#region 公開メソッド

		/// <summary>
		/// PointをもとにPointの較正を行います。
		/// </summary>
		/// <param name="point">較正対象Point</param>
		/// <param name="exp">較正値</param>
		/// <returns>Coordが同じ場合<CODE>True</CODE>
		/// 異なる場合 <CODE>False</CODE>を返します。</returns>
		public bool ValueEquals( OBDENORPoint2D point, double exp )
		{
			// point must not be null, since its InnerCoord is read directly. The copies come from
			// the stored fields, not from the virtual X and Y, so a subclass that overrides those
			// properties is compared on the fields.
			return this.InnerCoord.Equals( point.InnerCoord, exp );
		}	

		public OBDENORCoord2D ToOBDENORCoord2D()
		{
			return new OBDENORCoord2D( this.coordX, this.coordY );
		}

		#endregion 公開メソッド


		#region 非公開プロパティ

		/// <summary>
		/// Lets the struct and the class exchange values in one step. The setter overwrites both
		/// fields from the given coordinate.
		/// </summary>
		protected internal OBDENORCoord2D InnerCoord
		{
			get
			{
				return new OBDENORCoord2D( this.coordX, this.coordY );
			}
			set
			{
				this.coordX = value.X;
				this.coordY = value.Y;
			}
		}

		#endregion 非公開プロパティ


		#region ICloneable メンバ

		public virtual object Clone()
		{
			// Creates a base-type instance even when called on a subclass, so a subclass must
			// override Clone to get its own type back.
			return new OBDENORPoint2D( this.coordX, this.coordY );
		}

		#endregion ICloneable メンバ
	}
}
