namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 부착 데이터 종류를 표시합니다.
	/// </summary>
	public enum AttachType : byte
	{
		/// <summary>
		/// Empty
		/// </summary>
		Empty,
		/// <summary>
		/// 부착
		/// </summary>
		Attach,
		/// <summary>
		/// 일반
		/// </summary>
		Free
	}
}
