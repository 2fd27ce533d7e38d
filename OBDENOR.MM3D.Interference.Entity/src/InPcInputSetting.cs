using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// PC 간섭 체크 옵션
    /// </summary>
    [Serializable]
    public class InPcInputSetting
    {
        /// <summary>
        /// PC 체크 형식
        /// </summary>
        private InterferencePcCheckTypes checkTypes;
        /// <summary>
        /// PC 체크 값 정보
        /// </summary>
        private InPcCheckValue checkValue;
        /// <summary>
        /// PC 간섭 체크 옵션 생성자
        /// </summary>
        public InPcInputSetting()
            : this(InterferencePcCheckTypes.Empty, null)
        { }
        /// <summary>
        /// PC 간섭 체크 옵션 생성자
        /// </summary>
        /// <param name="checkTypes">PC 체크 형식</param>
        /// <param name="checkValue">PC 체크 값 정보</param>
        public InPcInputSetting(InterferencePcCheckTypes checkTypes, InPcCheckValue checkValue)
        {
            this.checkTypes = checkTypes;
            this.checkValue = checkValue;
        }
        /// <summary>
        /// PC 체크 형식
        /// </summary>
        [XmlElement]
        public InterferencePcCheckTypes CheckTypes
        {
            get { return this.checkTypes; }
            set { this.checkTypes = value; }
        }
        /// <summary>
        /// PC 체크 값 정보
        /// </summary>
        [XmlElement]
        public InPcCheckValue CheckValue
        {
            get { return this.checkValue; }
            set { this.checkValue = value; }
        }
    }
}
