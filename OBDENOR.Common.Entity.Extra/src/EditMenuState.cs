namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 편집 메뉴 상태
    /// </summary>
    public struct EditMenuState
    {
        /// <summary>
        /// 잘라내기 활성화 여부
        /// </summary>
        private bool isCutEnable;

        /// <summary>
        /// 복사 활성화 여부
        /// </summary>
        private bool isCopyEnable;

        /// <summary>
        /// 붙여넣기 활성화 여부
        /// </summary>
        private bool isPasteEnable;

        /// <summary>
        /// 삭제 활성화 여부
        /// </summary>
        private bool isDeleteEnable;

        /// <summary>
        /// 잘라내기, 복사, 붙여넣기 그리고 삭제 활성화 여부 별 편집 메뉴 상태 구조체
        /// </summary>
        /// <param name="isCutEnable">잘라내기 활성화 여부</param>
        /// <param name="isCopyEnable">복사 활성화 여부</param>
        /// <param name="isPasteEnable">붙여넣기 활성화 여부</param>
        /// <param name="isDeleteEnable">삭제 활성화 여부</param>
        public EditMenuState(bool isCutEnable, bool isCopyEnable, bool isPasteEnable, bool isDeleteEnable)
        {
            // A struct constructor must assign every field before returning, so all four flags are
            // set here.
            this.isCutEnable = isCutEnable;
            this.isCopyEnable = isCopyEnable;
            this.isPasteEnable = isPasteEnable;
            this.isDeleteEnable = isDeleteEnable;
        }

        /// <summary>
        /// 잘라내기 활성화 여부 속성 값을 반환
        /// </summary>
        public bool IsCutEnable
        {
            // The properties are read-only, so a state is changed only by building a new value.
            get { return this.isCutEnable; }
        }

        /// <summary>
        /// 복사 활성화 여부 속성 값을 반환
        /// </summary>
        public bool IsCopyEnable
        {
            get { return this.isCopyEnable; }
        }

        /// <summary>
        /// 붙여넣기 활성화 여부 속성 값을 반환
        /// </summary>
        public bool IsPasteEnable
        {
            get { return this.isPasteEnable; }
        }

        /// <summary>
        /// 삭제 활성화 여부 속성 값을 반환
        /// </summary>
        public bool IsDeleteEnable
        {
            get { return this.isDeleteEnable; }
        }
    }
}
