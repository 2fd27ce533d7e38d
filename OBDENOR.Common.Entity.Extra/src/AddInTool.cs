using System;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 툴 추가 클래스
    /// </summary>
    [Serializable]
    public class AddInTool : ICloneable
    {
        /// <summary>
        /// 표시할 명칭
        /// </summary>
        private string title;

        /// <summary>
        /// 실행할 명령 파일
        /// </summary>
        private string command;

        /// <summary>
        /// 인수
        /// </summary>
        private string args;

        /// <summary>
        /// 초기 디렉토리 경로
        /// </summary>
        private string initialDirPath;

        /// <summary>
        /// 인수 입력 사용 여부
        /// </summary>
        private bool isArgsInput;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public AddInTool() : this(string.Empty, string.Empty, string.Empty, string.Empty, false) { }

        /// <summary>
        /// 표시할 명칭 별 툴 추가 클래스 생성
        /// </summary>
        /// <param name="title">표시할 명칭</param>
        /// <param name="command">실행할 명령 파일</param>
        /// <param name="args">인수</param>
        /// <param name="initialDirPath">초기 디렉토리 경로</param>
        /// <param name="isArgsInput">인수 입력 사용 여부</param>
        public AddInTool(string title, string command, string args, string initialDirPath, bool isArgsInput)
        {
            // The constructor stores its arguments as given, so a null passed here stays null
            // until a property setter replaces it with an empty string.
            this.title = title;
            this.command = command;
            this.args = args;
            this.initialDirPath = initialDirPath;
            this.isArgsInput = isArgsInput;
        }

        /// <summary>
        /// 지정한 툴에 정보를 복사
        /// </summary>
        /// <param name="tool">목적 툴</param>
        public void CopyTo(AddInTool tool)
        {
            // Assigning through the properties rather than the fields means null values from this
            // instance reach the target as empty strings.
            tool.Title = this.title;
            tool.Command = this.command;
            tool.Args = this.args;
            tool.InitialDirPath = this.initialDirPath;
            tool.IsArgsInput = this.isArgsInput;
        }

        /// <summary>
        /// 지정한 툴에서 정보를 복사
        /// </summary>
        /// <param name="tool">원본 툴</param>
        public void CopyFrom(AddInTool tool)
        {
            // Delegates to the source's CopyTo, so both directions share one field list; a field
            // added to CopyTo is copied both ways.
            tool.CopyTo(this);
        }

        /// <summary>
        /// 복제
        /// </summary>
        /// <returns>복제된 개체</returns>
        public object Clone()
        {
            // Clone copies the five fields into a new instance; strings are immutable, so the copy
            // shares no mutable state with this one.
            AddInTool tool = new AddInTool(this.title, this.command, this.args, this.initialDirPath, this.isArgsInput);

            return tool;
        }

        /// <summary>
        /// 표시할 명칭 속성 값을 설정하거나 반환
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set
            {
                // A null value is stored as an empty string, so the getter never returns null
                // after any set, and callers can skip null checks.
                if (null != value) this.title = value;
                else this.title = string.Empty;
            }
        }

        /// <summary>
        /// 실행할 명령 파일 속성 값을 설정하거나 반환
        /// </summary>
        public string Command
        {
            get { return this.command; }
            set
            {
                if (null != value) this.command = value;
                else this.command = string.Empty;
            }
        }

        /// <summary>
        /// 인수 속성 값을 설정하거나 반환
        /// </summary>
        public string Args
        {
            get { return this.args; }
            set
            {
                if (null != value) this.args = value;
                else this.args = string.Empty;
            }
        }

        /// <summary>
        /// 초기 디렉토리 경로 속성 값을 설정하거나 반환
        /// </summary>
        public string InitialDirPath
        {
            get { return this.initialDirPath; }
            set
            {
                if (null != value) this.initialDirPath = value;
                else this.initialDirPath = string.Empty;
            }
        }

        /// <summary>
        /// 인수 입력 사용 여부 속성 값을 설정하거나 반환
        /// </summary>
        public bool IsArgsInput
        {
            get { return this.isArgsInput; }
            set { this.isArgsInput = value; }
        }
    }
}
