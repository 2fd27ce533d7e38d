/*
 * Holds an angle as whole degrees, minutes and seconds, built from integers, radians or decimal
 * degrees. Integer inputs are range-checked field by field, while radian and degree inputs go
 * through one conversion that splits the fraction into minutes and rounded seconds. Rad, Degree
 * and OutRad turn the three fields back into one value, and the arithmetic operators use Rad to
 * build a new instance.
 */
using System;

namespace GALDALIA.Lanrorex.fig23
{
	/// <summary>
	/// Angle in degrees, minutes and seconds. Degrees are reduced into (-360, 360) and keep the
	/// sign. Minutes and seconds are kept in 0..59.
	/// </summary>
	public class Cdms
	{
		protected int			d = 0;
		protected int			m = 0;
		protected int			s = 0;
		public Cdms()
		{
		}
		public Cdms(int d)
		{
			// C# % keeps the sign of the dividend, so 370 becomes 10 and -370 becomes -10.
			if (d >= 360)	this.d = d % 360;
			else if (d <= -360)	this.d = d % 360;
			else	this.d = d;
		}
		public Cdms(int d, int m)
		{
			if (d >= 360)	this.d = d % 360;
			else if (d <= -360)	this.d = d % 360;
			else	this.d = d;
			// Minutes of 60 or more wrap without carrying into degrees, so 75 gives 15 with d
			// unchanged; zero or negative minutes become 0.
			if (m >= 60)	this.m = m % 60;
			else if (m <= 0)	this.m = 0;
			else	this.m = m;
		}
		public Cdms(int d, int m, int s)
		{
			if (d >= 360)	this.d = d % 360;
			else if (d <= -360)	this.d = d % 360;
			else	this.d = d;
			if (m >= 60)	this.m = m % 60;
			else if (m <= 0)	this.m = 0;
			else	this.m = m;
			if (s >= 60)	this.s = s % 60;
			else if (s <= 0)	this.s = 0;
			else	this.s = s;
		}
		/// <summary>
		/// Converts radians to d/m/s. Seconds are rounded, and a rounded 60 seconds is carried
		/// into minutes.
		/// </summary>
		public Cdms(double rad)
		{
			double d1 = rad;
			// Whole turns are removed before conversion, so 7 radians becomes about 0.717 radians.
			if (Math.Abs(rad) >= 2 * Math.PI) d1 = rad % (2 * Math.PI);

			d1 *= 180 / Math.PI;

			if (d1 >= 0)
			{
				// The small nudge keeps a value such as 29.9999999 from truncating to 29 through
				// floating-point error.
				this.d = (int)(d1 + 0.0000001);
				d1 -= this.d;
			}
			else
			{
				this.d = (int)Math.Floor(d1 + 0.0000001);
				// For negative angles the degrees are rounded down, so the positive fraction that
				// Rad adds back gives the angle. So -1.5° becomes d=-2, m=30.
				d1 -= this.d;
			}
				d1 *= 60;
			this.m = (int)(d1 + 0.0001);
			d1 -= this.m;
			// Seconds are rounded to nearest by adding 0.5 before truncation; 10.2583333° gives
			// d=10, then 15.5 so m=15, then 0.5*60 so s=30.
			this.s = (int)(d1 * 60 + 0.5);
			// A fraction such as 59.6 seconds rounds to 60, which moves into the next minute, and
			// 60 minutes move into the next degree.
			if (this.s >= 60) { this.s -= 60; this.m++; }
			if (this.m >= 60) { this.m -= 60; this.d++; }
		}
		public int Do
		{
			get
			{
				return d;
			}
			set
			{
				if (value >= 360)	d = value % 360;
				else if (value <= -360)	d = value % 360;
				else	d = value;
			}
		}
		public int Fun
		{
			get
			{
				return m;
			}
			set
			{
				if (value >= 60)	m = value % 60;
				else if (value <= 0)	m = 0;
				else	m = value;
			}
		}
		public int Byo
		{
			get
			{
				return s;
			}
			set
			{
				if (value >= 60)	s = value % 60;
				else if (value <= 0)	s = 0;
				else	s = value;
			}
		}
		public double Rad
		{
			get
			{
				// Each part is turned into radians and summed; minutes and seconds always add,
				// which the floor-based split of negative angles depends on.
				return ( d * Math.PI / 180 + m * Math.PI / 180 / 60 + s * Math.PI / 180 / 60 / 60 );
			}
			set
			{
				// Same split as the radian constructor, but the reduction is done in degrees and
				// applies only above 360 in magnitude.
				double d1 = value * 180 / Math.PI;
				if ( Math.Abs(d1) > 360 )	d1 = d1 % 360;
				if (d1 >= 0)
				{
					d = (int)(d1 + 0.0000001);
					d1 -= d;
				}
				else
				{
					d = (int)Math.Floor(d1 + 0.0000001);
					d1 -= d;
				}
				d1 *= 60;
				m = (int)(d1 + 0.0001);
				d1 -= m;
				s = (int)(d1 * 60 + 0.5);
				if (s >= 60) { s -= 60; m++; }
				if (m >= 60) { m -= 60; d++; }
			}
		}
		public double Degree
		{
			get
			{
				return ( d + m / 60.0 + s / 3600.0 );
			}
			set
			{
				// Takes decimal degrees directly, so 10.5 gives d=10, m=30, s=0.
				double d1 = value;
				if ( Math.Abs(d1) > 360 )    d1 = d1 % 360;
				if (d1 >= 0)
				{
					d = (int)(d1 + 0.0000001);
					d1 -= d;
				}
				else
				{
					d = (int)Math.Floor(d1 + 0.0000001);
					d1 -= d;
				}
				d1 *= 60;
				m = (int)(d1 + 0.0001);
				d1 -= m;
				s = (int)(d1 * 60 + 0.5);
				if (s >= 60) { s -= 60; m++; }
				if (m >= 60) { m -= 60; d++; }
			}
		}
		public static bool operator ==(Cdms r1, Cdms r2)
		{
			// Two nulls compare equal and a single null compares unequal, before any field is
			// read.
			if (ReferenceEquals(r1, null) || ReferenceEquals(r2, null)) return ReferenceEquals(r1, r2);
			if ( (r1.d == r2.d && r1.m == r2.m) && r1.s == r2.s ) return true;
			else	return false;
		}
		public static bool operator !=(Cdms r1, Cdms r2)
		{
			if (ReferenceEquals(r1, null) || ReferenceEquals(r2, null)) return !ReferenceEquals(r1, r2);
			if ( (r1.d == r2.d && r1.m == r2.m) && r1.s == r2.s ) return false;
			else	return true;
		}
		public override bool Equals (System.Object o)
		{
			// o must be a non-null Cdms, since it is cast without a check.
			if ( ((Cdms)o).d == d && ((Cdms)o).m == m && ((Cdms)o).s == s ) return true;
			else	return false;
		}
		public override int GetHashCode()
		{
			// Summing the field hashes gives equal angles equal hashes, matching Equals.
			return(d.GetHashCode() + m.GetHashCode() + s.GetHashCode());
		}
		/// <summary>
		/// Arithmetic goes through radians and rebuilds the angle, so results are rounded to whole
		/// seconds.
		/// </summary>
		public static Cdms operator +(Cdms r1, Cdms r2)
		{
			return(new Cdms(r1.Rad + r2.Rad));
		}
		public static Cdms operator -(Cdms r1, Cdms r2)
		{
			return(new Cdms(r1.Rad - r2.Rad));
		}
		public static Cdms operator *(Cdms r1, double d)
		{
			return(new Cdms(r1.Rad * d));
		}
		public static Cdms operator /(Cdms r1, double d)
		{
			// A divisor below 0.0001 in magnitude returns an unchanged copy.
			if ( Math.Abs(d) < 0.0001)	return(new Cdms(r1.d,r1.m, r1.s));
			else			return(new Cdms(r1.Rad / d));
		}
        public double OutRad()
        {
            // Gives the same value as the Rad getter.
            return (d * Math.PI / 180 + m * Math.PI / 180 / 60 + s * Math.PI / 180 / 60 / 60);
        }
    }
}
