using System;

namespace OBDENOR.MM3D.Boundary
{
	/// <summary>
	/// MM3Dの画面で使う定数
	/// </summary>
	public static class M3Const
	{
		/// <summary>整数のゼロ</summary>
		public const int IntZero = 0;
	}
}
