namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 면 종류를 표시합니다.
	/// </summary>
	public enum FaceType : byte
	{
		/// <summary>
		/// Empty
		/// </summary>
		Empty,
		/// <summary>
		/// 전면
		/// </summary>
		Front,
		/// <summary>
		/// 배면
		/// </summary>
		Back,
		/// <summary>
		/// 측면
		/// </summary>
		Side,
		/// <summary>
		/// 접합면
		/// </summary>
		Joint
	}
}
