using System;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 편집 상태 변경 이벤트 핸들러
    /// </summary>
    /// <param name="sender">편집 상태 변경 이벤트를 생성한 개체</param>
    /// <param name="e">편집 상태 변경 이벤트 데이터</param>
    public delegate void EditStateChangeEventHandler(object sender, EditStateChangeEventArgs e);

    /// <summary>
    /// 편집 상태 변경 데이터를 제공하는 클래스
    /// </summary>
    public class EditStateChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 빈 편집 상태 변경 데이터
        /// </summary>
        public static readonly EditStateChangeEventArgs Empty = new EditStateChangeEventArgs(new EditMenuState());

        /// <summary>
        /// 변경된 편집 메뉴 상태
        /// </summary>
        private EditMenuState editState;

        /// <summary>
        /// 편집 메뉴 상태 별 편집 상태 변경 이벤트 데이터 클래스 생성
        /// </summary>
        /// <param name="editState">변경된 편집 메뉴 상태</param>
        public EditStateChangeEventArgs(EditMenuState editState)
        {
            // EditMenuState is a struct, so the value is copied in here and later changes to the
            // caller's variable do not affect this event.
            this.editState = editState;
        }

        /// <summary>
        /// 변경된 편집 메뉴 상태 속성 값을 반환
        /// </summary>
        public EditMenuState EditMenuState
        {
            // Returns a copy of the struct; the state cannot be changed through this property.
            get { return this.editState; }
        }
    }
}
