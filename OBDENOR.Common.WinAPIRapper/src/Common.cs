using System;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、一部APIの共通処理で使用する処理をまとめたものです。
	/// </summary>
	internal class Common
	{
		/// <summary>
		/// このコンストラクタは、Common クラスの新しいインスタンスを初期化します。
		/// </summary>
		private Common()
		{
		}

		#region 分割と合成メソッド

		/// <summary>
		/// 2つの int16 値を int32 値にまとめます。
		/// </summary>
		/// <param name="hiword">上位ビットをもった値を指定します。</param>
		/// <param name="loword">下位ビットをもった値を指定します。</param>
		/// <returns>合成した int32 値を返します。</returns>
		public static int MakeParam(short hiword, short loword)
		{
			// Converting through two's-complement bit strings keeps negative halves intact, e.g.
			// hiword 1 and loword -1 give 0x0001FFFF = 131071.
			string uhi = Convert.ToString(hiword, 2);
			string ulo = Convert.ToString(loword, 2);
			string uint2 = uhi.PadLeft(16, '0') + ulo.PadLeft(16, '0');

			// A 32-character bit string is read as two's complement, so a negative hiword gives a
			// negative result.
			return Convert.ToInt32(uint2, 2);
		}
		#endregion
	}
}
