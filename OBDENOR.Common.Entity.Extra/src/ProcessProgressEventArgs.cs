using System;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 프로세스 진행 이벤트 핸들러
    /// </summary>
    /// <param name="sender">프로세스 진행 이벤트를 생성한 개체</param>
    /// <param name="e">프로세스 진행 이벤트 데이터</param>
    public delegate void ProcessProgressEventHandler(object sender, ProcessProgressEventArgs e);

    /// <summary>
    /// 프로세스 진행 데이터를 제공하는 클래스
    /// </summary>
    public class ProcessProgressEventArgs : EventArgs
    {
        /// <summary>
        /// 이름
        /// </summary>
        private string title;

        /// <summary>
        /// 현재 프로세스 이름
        /// </summary>
        private string processName;

        /// <summary>
        /// 현재 프로세스 번호
        /// </summary>
        private int processNo;

        /// <summary>
        /// 총 프로세스 개수
        /// </summary>
        private int processCount;

        /// <summary>
        /// 프로세스 이베트 타입
        /// </summary>
        private ProcessProgressType progressType;

        /// <summary>
        /// 현재 프로세스 이름, 번호 그리고 개수, 프로세스 이벤트 타입 별 프로세스 진행 이벤트 데이터 클래스 생성
        /// </summary>
        /// <param name="processName">현재 프로세스 이름</param>
        /// <param name="processNo">현재 프로세스 번호</param>
        /// <param name="processCount">총 프로세스 개수</param>
        /// <param name="progressType">프로세스 이베트 타입</param>
        public ProcessProgressEventArgs(string processName, int processNo, int processCount, ProcessProgressType progressType) :
            this(string.Empty, processName, processNo, processCount, progressType) { }

        /// <summary>
        /// 이름, 현재 프로세스 이름, 번호 그리고 개수, 프로세스 이벤트 타입 별 프로세스 진행 이벤트 데이터 클래스 생성
        /// </summary>
        /// <param name="title">이름</param>
        /// <param name="processName">현재 프로세스 이름</param>
        /// <param name="processNo">현재 프로세스 번호</param>
        /// <param name="processCount">총 프로세스 개수</param>
        /// <param name="progressType">프로세스 이베트 타입</param>
        public ProcessProgressEventArgs(string title, string processName, int processNo, int processCount, ProcessProgressType progressType)
        {
            // Values are stored without range checks; nothing here requires ProcessNo to lie
            // between 0 and ProcessCount, so consumers computing a percentage must guard against a
            // zero ProcessCount.
            this.title = title;
            this.processName = processName;
            this.processNo = processNo;
            this.processCount = processCount;
            this.progressType = progressType;
        }

        /// <summary>
        /// 이름 속성 값을 반환
        /// </summary>
        public string Title
        {
            get { return this.title; }
        }

        /// <summary>
        /// 현재 프로세스 이름 속성 값을 반환
        /// </summary>
        public string ProcessName
        {
            get { return this.processName; }
        }

        /// <summary>
        /// 현재 프로세스 번호 속성 값을 반환
        /// </summary>
        public int ProcessNo
        {
            get { return this.processNo; }
        }

        /// <summary>
        /// 총 프로세스 개수 속성 값을 반환
        /// </summary>
        public int ProcessCount
        {
            get { return this.processCount; }
        }

        /// <summary>
        /// 프로세스 이벤트 타입 속성 값을 반환
        /// </summary>
        public ProcessProgressType ProcessProgressType
        {
            // The property has the same name as its enum type, so inside this class the name
            // ProcessProgressType refers to the type when used as a type.
            get { return this.progressType; }
        }
    }

    /// <summary>
    /// 프로세스 이벤트 타입
    /// </summary>
    public enum ProcessProgressType : byte
    {
        /// <summary>
        /// 단순 메시지 타입
        /// </summary>
        SimpleMessage = 0,

        /// <summary>
        /// 시작 타입
        /// </summary>
        Start = 1,

        /// <summary>
        /// 변경 타입
        /// </summary>
        Change = 2,

        /// <summary>
        /// 종료 타입
        /// </summary>
        End = 3
    }
}
