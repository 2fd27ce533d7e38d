namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 단계 종류를 표시합니다.
	/// </summary>
	public enum StageType : byte
	{
		/// <summary>
		/// 선택되지 않은 상태
		/// </summary>
		Empty,
		/// <summary>
		/// 조립 단계
		/// </summary>
		Assembly,
		/// <summary>
		/// 가설치 단계
		/// </summary>
		Erection,
		/// <summary>
		/// 완료 단계
		/// </summary>
		Complete,
		/// <summary>
		/// 가설치 회전단계
		/// </summary>
		RotationErection,
		/// <summary>
		/// 완료 회전단계
		/// </summary>
		RotationComplete
	}
}
