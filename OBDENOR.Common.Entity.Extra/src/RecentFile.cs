using System;
using System.Xml.Serialization;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// 최근 문서 파일 클래스
    /// </summary>
    [Serializable]
    public class RecentFile
    {
        /// <summary>
        /// 파일 경로이름
        /// </summary>
        private string filePathName;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public RecentFile()
        {
            // The default constructor starts with an empty path so that Equals and GetHashCode can
            // call ToUpper without a null check.
            this.filePathName = string.Empty;
        }

        /// <summary>
        /// 파일 경로이름 별 최근 문서 파일 클래스 생성
        /// </summary>
        /// <param name="filePathName">파일 경로이름</param>
        public RecentFile(string filePathName)
        {
            // A null path is kept as an empty string so the ToUpper calls in Equals and
            // GetHashCode always have a string to work on.
            if (null != filePathName) this.filePathName = filePathName;
            else this.filePathName = string.Empty;
        }

        /// <summary>
        /// 파일 경로이름 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute]
        public string FilePathName
        {
            get { return this.filePathName; }
            set
            {
                if (null != value) this.filePathName = value;
                else this.filePathName = string.Empty;
            }
        }

        /// <summary>
        /// 지정한 개체가 현재의 개체와 같은지를 나타내는 값을 반환
        /// </summary>
        /// <param name="obj">비교할 개체</param>
        /// <returns>같으면 true 다르면 false</returns>
        public override bool Equals(object obj)
        {
            bool result = false;

            if (obj is RecentFile)
            {
                RecentFile file = (RecentFile)obj;
                // The comparison ignores case by upper-casing both paths, so "C:\A.txt" and
                // "c:\a.TXT" count as the same recent file and duplicates can be found with
                // Contains or Remove.
                if (file.FilePathName.ToUpper().Equals(this.filePathName.ToUpper()))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// 해시 값을 반환
        /// </summary>
        /// <returns>해시 값</returns>
        public override int GetHashCode()
        {
            // The hash is taken from the same upper-cased path as Equals, so two entries that are
            // equal always have equal hashes.
            return this.filePathName.ToUpper().GetHashCode();
        }
    }
}
