using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 옵션
    /// </summary>
    [Serializable]
    public class InInputSetting : ICloneable
    {
        /// <summary>
        /// 간섭 체크 형식
        /// </summary>
        private InterferenceCheckTypes checkTypes;
        /// <summary>
        /// 간섭 체크 옵션 중 근접 영역
        /// </summary>
        private InNearArea nearArea;
        /// <summary>
        /// 간섭 체크 옵션 생성자
        /// </summary>
        public InInputSetting()
            : this(InterferenceCheckTypes.Empty, null)
        { }
        /// <summary>
        /// 간섭 체크 옵션 생성자
        /// </summary>
        /// <param name="checkTypes">간섭 체크 형식</param>
        /// <param name="nearArea">간섭 체크 옵션 중 근접 영역</param>
        public InInputSetting(InterferenceCheckTypes checkTypes, InNearArea nearArea)
        {
            this.checkTypes = checkTypes;
            this.nearArea = nearArea;
        }
        /// <summary>
        /// 간섭 체크 형식
        /// </summary>
        [XmlElement]
        public InterferenceCheckTypes CheckTypes
        {
            get { return this.checkTypes; }
            set { this.checkTypes = value; }
        }
        /// <summary>
        /// 간섭 체크 옵션 중 근접 영역
        /// </summary>
        [XmlElement]
        public InNearArea NearArea
        {
            get { return this.nearArea; }
            set { this.nearArea = value; }
        }
        /// <summary>
        /// 간섭 체크 옵션의 값 비교
        /// </summary>
        /// <param name="data">비교 간섭 체크 옵션</param>
        /// <param name="delta">길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InInputSetting data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            // Check types are a flags value, so this needs the same set of flags on both sides,
            // not just one flag in common.
            if (this.CheckTypes.Equals(data.CheckTypes).Equals(false))
            {
                return false;
            }

            // Two null near areas count as equal, but a null on only one side counts as a
            // mismatch.
            if ((this.NearArea != null) && (data.NearArea != null))
            {
                if (this.NearArea.ValueEquals(data.NearArea, delta).Equals(false))
                {
                    return false;
                }
            }
            else if ((this.NearArea != null) || (data.NearArea != null))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 간섭 체크 옵션의 복제 메서드
        /// </summary>
        /// <returns>추가적 정보가 복사된 간섭 체크 옵션</returns>
        public object Clone()
        {
            // The near area is cloned rather than shared, so editing the copy's near area never
            // changes this setting; a null near area stays null.
            InInputSetting result = new InInputSetting(this.CheckTypes, (this.NearArea == null) ? null : (InNearArea)this.NearArea.Clone());

            return result;
        }
    }
}
