using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 부착물 정보
    /// </summary>
    [Serializable]
    public class InBarAttach
    {
        /// <summary>
        /// 부착시킬 대상 부재 키값
        /// </summary>
        private string targetGroupName;
        /// <summary>
        /// 부착물 정보 생성자
        /// </summary>
        public InBarAttach()
            : this(string.Empty)
        { }
        /// <summary>
        /// 부착물 정보 생성자
        /// </summary>
        /// <param name="targetGroupName">부착물</param>
        public InBarAttach(string targetGroupName)
        {
            // The name is never stored as null, so ValueEquals can call Equals on it directly.
            if (targetGroupName == null)
            {
                this.targetGroupName = string.Empty;
            }
            else
            {
                this.targetGroupName = targetGroupName;
            }
        }
        /// <summary>
        /// 부착시킬 대상 부재 키값
        /// </summary>
        [XmlAttribute]
        public string TargetGroupName
        {
            get { return this.targetGroupName; }
            set
            {
                if (value == null)
                {
                    this.targetGroupName = string.Empty;
                }
                else
                {
                    this.targetGroupName = value;
                }
            }
        }
        /// <summary>
        /// 부착물의 값 비교
        /// </summary>
        /// <param name="data">비교 부착물</param>
        /// <returns>true : 값 일치 , false : 값 불일치</returns>
        public bool ValueEquals(InBarAttach data)
        {
            if (data == null)
            {
                return false;
            }
            //부착시킬 대상 부재 키값
            if (this.TargetGroupName.Equals(data.TargetGroupName).Equals(false))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 부착물 복제
        /// </summary>
        /// <returns>부착물</returns>
        public object Clone()
        {
            InBarAttach result = new InBarAttach(this.TargetGroupName);

            return result;
        }
    }
}
