namespace OBDENOR.Common.Mathematics
{
	/// <summary>
	/// 数値の桁の扱いについて列挙します。
	/// </summary>
	public enum FractionType : byte
	{
		/// <summary>
		/// 切り捨て
		/// </summary>
		RoundDown = 1,

		/// <summary>
		/// 四捨五入
		/// </summary>
		Round = 2,

		/// <summary>
		/// 切り上げ
		/// </summary>
		RoundUp = 3
	}


	/// <summary>
	/// 回転の方向を定義します。
	/// </summary>
	public enum RotationType
	{
		/// <summary>
		/// 反時計回り
		/// </summary>
		Counterclockwise = 1,

		/// <summary>
		/// 時計回り
		/// </summary>
		Clockwise = -1
	}


	/// <summary>
	/// 円弧の種類の定義
	/// </summary>
	internal enum ArcCircleType : byte
	{
		/// <summary>
		/// 円弧
		/// </summary>
		Arc = 1,
		/// <summary>
		/// 円
		/// </summary>
		Circle = 2
	}


	/// <summary>
	/// 角度量で求められた結果の取扱い範囲の定義
	/// </summary>
	public enum AngleRangeType : byte
	{
		/// <summary>
		/// 0 ～ π
		/// </summary>
		ZeroToPI = 1,
		/// <summary>
		/// 0 ～ 2π
		/// </summary>
		ZeroTo2PI = 2,
		/// <summary>
		/// -π ～ π
		/// </summary>
		MinusPIToPI = 3
	}


	/// <summary>
	/// 角度量の種類を定義
	/// </summary>
	public enum AngleUnitType : byte
	{
		/// <summary>
		/// 度
		/// </summary>
		Degree = 1,
		/// <summary>
		/// ラジアン
		/// </summary>
		Radian = 2,
		/// <summary>
		/// 度分秒(DMS)
		/// </summary>
		DMS = 3
	}
}
