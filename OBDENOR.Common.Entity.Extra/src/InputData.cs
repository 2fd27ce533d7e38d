using System;
using System.Xml.Serialization;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 입력 데이터 클래스
    /// </summary>
    [Serializable]
    public abstract class InputData : ICloneable
    {
        /// <summary>
        /// 파일 경로이름
        /// </summary>
        private string filePathName;

        /// <summary>
        /// 값을 비교하여 데이터의 일치 여부를 판단
        /// </summary>
        /// <param name="data">비교 데이터</param>
        /// <returns>일치 여부</returns>
        public abstract bool ValueEquals(InputData data);

        /// <summary>
        /// 복제
        /// </summary>
        /// <returns>복제된 개체</returns>
        public abstract object Clone();

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public InputData() : this(string.Empty) { }

        /// <summary>
        /// 파일 경로이름 별 입력 데이터 클래스 생성
        /// </summary>
        /// <param name="filePathName">파일 경로이름</param>
        public InputData(string filePathName)
        {
            // A null path is kept as an empty string, so derived classes and callers can use
            // FilePathName without null checks.
            if (null != filePathName) this.filePathName = filePathName;
            else this.filePathName = string.Empty;
        }

        /// <summary>
        /// 확장명을 반환
        /// </summary>
        [XmlIgnore]
        public abstract string Extension { get; }

        /// <summary>
        /// 파일 경로이름 속성 값을 설정하거나 반환
        /// </summary>
        [XmlIgnore]
        public string FilePathName
        {
            // XmlIgnore on this property and on Extension keeps both out of XML output, so a
            // deserialized instance starts with an empty path.
            get { return this.filePathName; }
            set
            {
                if (null != value) this.filePathName = value;
                else this.filePathName = string.Empty;
            }
        }
    }
}
