/*
 * Holds an angle as whole degrees, minutes and seconds and packs them into a single DDD.MMSS
 * number. For example, 35° 41′ 22″ packs to 35 + 41 × 0.01 + 22 × 0.0001 = 35.4122.
 */
namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// DMSAngle の概要の説明です。
	/// </summary>
	public struct JTSDMS
	{
		private int	degree;
		private	int	minute;
		private	int	second;

		public JTSDMS( int degree, int minute, int second )
		{
			this.degree = degree;
			this.minute = minute;
			this.second = second;
		}


		/// <summary>
		/// Degree(°)を取得します。
		/// </summary>
		public int Degree
		{
			get
			{
				return this.degree;
			}
		}

		/// <summary>
		/// Minute(分)を取得します。
		/// </summary>
		public int Minute
		{
			get
			{
				return this.minute;
			}
		}

		/// <summary>
		/// Second(秒)を取得します。
		/// </summary>
		public int Second
		{
			get
			{
				return this.second;
			}
		}

		/// <summary>
		/// DDD.MMSSの表記を取得します。
		/// </summary>
		public double DegreeMinuteSecond
		{
			get
			{
				// Minutes and seconds each take two decimal places, so their digits stay apart
				// only while both are below 100.
				double DDD_MMSS = this.degree + this.minute * 0.01 + this.second * 0.0001;
				return DDD_MMSS;
			}
		}
	}
}
