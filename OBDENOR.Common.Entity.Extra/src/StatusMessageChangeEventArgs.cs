using System;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 상태 메시지 변경 이벤트 핸들러
    /// </summary>
    /// <param name="sender">상태 메시지 변경 이벤트를 생성한 개체</param>
    /// <param name="e">상태 메시지 변경 이벤트 데이터</param>
    public delegate void StatusMessageChangeEventHandler(object sender, StatusMessageChangeEventArgs e);

    /// <summary>
    /// 상태 메시지 변경 데이터를 제공하는 클래스
    /// </summary>
    public class StatusMessageChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 빈 문자열 데이터
        /// </summary>
        public static readonly StatusMessageChangeEventArgs Empty = new StatusMessageChangeEventArgs(string.Empty);

        /// <summary>
        /// 변경될 상태 문자열
        /// </summary>
        private string message;

        /// <summary>
        /// 에러 여부
        /// </summary>
        private bool isError;

        /// <summary>
        /// 메시지 별 상태 메시지 변경 이벤트 데이터 클래스 생성
        /// </summary>
        /// <param name="message">변경될 상태 문자열</param>
        public StatusMessageChangeEventArgs(string message)
            : this(message, false) { }

        /// <summary>
        /// 메시지와 에러 여부별 상태 메시지 변경 이벤트 데이터 클래스 생성
        /// </summary>
        /// <param name="message">변경될 상태 문자열</param>
        /// <param name="isError">에러 여부</param>
        public StatusMessageChangeEventArgs(string message, bool isError)
        {
            // The message is stored as given, so a null message stays null in Message; only the
            // shared Empty instance guarantees an empty string.
            this.message = message;
            this.isError = isError;
        }

        /// <summary>
        /// 메시지 속성 값을 반환
        /// </summary>
        public string Message
        {
            // All properties are read-only, so one instance, such as Empty, can be shared between
            // raisers without being changed by a handler.
            get { return this.message; }
        }

        /// <summary>
        /// 에러 여부 속성 값을 반환
        /// </summary>
        public bool IsError
        {
            get { return this.isError; }
        }
    }
}
