using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 기초 도형 요소의 기반 클래스(선 또는 호)
    /// </summary>
    [Serializable]
    public abstract class InElement : ICloneable
    {
        /// <summary>
        /// 요소 ID
        /// </summary>
        private int elementID;
        /// <summary>
        /// 요소 생성자
        /// </summary>
        public InElement()
            : this(0)
        { }
        /// <summary>
        /// 요소 생성자
        /// </summary>
        /// <param name="elementID">요소 ID</param>
        public InElement(int elementID)
        {
            this.elementID = elementID;
        }
        /// <summary>
        /// 요소 ID
        /// </summary>
        [XmlAttribute("ID")]
        public int ElementID
        {
            get { return this.elementID; }
            set { this.elementID = value; }
        }
        /// <summary>
        /// 요소 값 비교
        /// </summary>
        /// <param name="data">비교 요소</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public abstract bool ValueEquals(InElement data);
        /// <summary>
        /// 요소 복제
        /// </summary>
        /// <returns>요소</returns>
        public abstract object Clone();
    }
}
