using System;
using System.Collections.Generic;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 환경설정 정보 클래스
    /// </summary>
    [Serializable]
    public class EnvironmentData
    {
        /// <summary>
        /// 기본 시간 상수
        /// </summary>
        private const int defTime = 3000;

        /// <summary>
        /// 도큐먼트 편집기 경로
        /// </summary>
        private string editorPath;

        /// <summary>
        /// 스플래쉬 윈도우 표시 여부
        /// </summary>
        private bool isShowSplash;

        /// <summary>
        /// 스플래쉬 윈도우 표시 지속 시간
        /// </summary>
        private int splashShowTime;

        /// <summary>
        /// 최근 문서 파일 목록
        /// </summary>
        private List<RecentFile> recentFiles;

        /// <summary>
        /// 최근 문서 목록 표시 개수
        /// </summary>
        private int recentFileCount;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public EnvironmentData() : this(string.Empty, true, defTime, 4) { }

        /// <summary>
        /// 도큐먼트 편집기 경로, 스플래쉬 윈도우 표시 여부, 스플래쉬 윈도우 표시 지속 시간, 최근 문서 파일 표시 개수 별 환경 설정 정보 클래스 생성
        /// </summary>
        /// <param name="editorPath">도큐먼트 편집기 경로</param>
        /// <param name="isShowSplash">스플래쉬 윈도우 표시 여부</param>
        /// <param name="splashShowTime">스플래쉬 윈도우 표시 지속 시간</param>
        /// <param name="recentFileCount">최근 문서 파일 목록 표시 개수</param>
        public EnvironmentData(
            string editorPath, bool isShowSplash, int splashShowTime, int recentFileCount)
        {
            // The editor path is stored as given; only the EditorPath setter turns null into an
            // empty string.
            this.editorPath = editorPath;
            this.isShowSplash = isShowSplash;
            // When the splash is off, the display time is forced to 0 regardless of the value
            // passed in.
            if (false.Equals(isShowSplash)) splashShowTime = 0;
            this.splashShowTime = splashShowTime;
            this.recentFileCount = recentFileCount;
            this.recentFiles = new List<RecentFile>();
        }

        /// <summary>
        /// 도큐먼트 편집기 경로 속성 값을 설정하거나 반환
        /// </summary>
        public string EditorPath
        {
            get { return this.editorPath; }
            set
            {
                if (null != value) this.editorPath = value;
                else this.editorPath = string.Empty;
            }
        }

        /// <summary>
        /// 스플래쉬 윈도우 표시 여부 속성 값을 설정하거나 반환
        /// </summary>
        public bool IsShowSplash
        {
            get { return this.isShowSplash; }
            set
            {
                this.isShowSplash = value;
                // Turning the splash off also clears the display time to 0.
                if (false.Equals(this.isShowSplash)) this.splashShowTime = 0;
            }
        }

        /// <summary>
        /// 스플래쉬 윈도우 지속 시간 속성 값을 설정하거나 반환
        /// </summary>
        public int SplashShowTime
        {
            get { return this.splashShowTime; }
            set
            {
                this.splashShowTime = value;
                // Any non-zero time, including a negative one, turns the splash flag on.
                if (false == this.splashShowTime.Equals(0)) this.isShowSplash = true;
                // A negative time is replaced by the 3000 default after the flag is set, so -1
                // becomes 3000 with the flag on, while 0 leaves the flag unchanged.
                if (0 > this.splashShowTime) this.splashShowTime = defTime;
            }
        }

        /// <summary>
        /// 최근 문서 파일 목록 표시 개수 속성 값을 설정하거나 반환
        /// </summary>
        public int VisibleRecentFileCount
        {
            get { return this.recentFileCount; }
            // The count is stored without limits and is not checked against the number of entries
            // in RecentFiles.
            set { this.recentFileCount = value; }
        }

        /// <summary>
        /// 최근 문서 파일 목록을 반환
        /// </summary>
        public List<RecentFile> RecentFiles
        {
            // The list has no setter; callers change its contents in place and the reference never
            // changes after construction.
            get { return this.recentFiles; }
        }
    }
}
