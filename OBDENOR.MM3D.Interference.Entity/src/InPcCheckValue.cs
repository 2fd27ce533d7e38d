using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// PC 체크 값 정보
    /// </summary>
    [Serializable]
    public class InPcCheckValue : ICloneable
    {
        /// <summary>
        /// 콘크리트 철근 체크 값
        /// </summary>
        private double concBar;
        /// <summary>
        /// 데크 철근 체크 간
        /// </summary>
        private double deckBar;
        /// <summary>
        /// 강선 철근 체크 값
        /// </summary>
        private double barPc;
        /// <summary>
        /// 철근 주거더 부재 체크 값
        /// </summary>
        private double barMain;
        /// <summary>
        /// 철근 자유단면 부재 체크 값
        /// </summary>
        private double barFree;
        /// <summary>
        /// PC 체크 값 정보 생성자
        /// </summary>
        public InPcCheckValue()
            : this(0, 0, 0, 0, 0)
        { }

        /// <summary>
        /// PC 체크 값 정보 생성자
        /// </summary>
        /// <param name="concBar">콘크리트 체크값</param>
        /// <param name="deckBar">데크 체크값</param>
        /// <param name="barPc">강선 체크값</param>
        /// <param name="barMain">철근 주거더 체크값</param>
        /// <param name="barFree">철근 자유단면 체크값</param>
        public InPcCheckValue(double concBar, double deckBar, double barPc, double barMain, double barFree)
        {
            this.concBar = concBar;
            this.deckBar = deckBar;
            this.barPc = barPc;
            this.barMain = barMain;
            this.barFree = barFree;
        }
        /// <summary>
        /// 콘크리트 철근 체크값
        /// </summary>
        [XmlAttribute]
        public double ConcBar
        {
            get { return this.concBar; }
            set { this.concBar = value; }
        }
        /// <summary>
        /// 데크 철근 체크값
        /// </summary>
        [XmlAttribute]
        public double DeckBar
        {
            get { return this.deckBar; }
            set { this.deckBar = value; }
        }
        /// <summary>
        /// 강선 철근 체크 값
        /// </summary>
        [XmlAttribute]
        public double BarPc
        {
            get { return this.barPc; }
            set { this.barPc = value; }
        }
        /// <summary>
        /// 철근 주거더 부재 체크 값
        /// </summary>
        [XmlAttribute]
        public double BarMain
        {
            get { return this.barMain; }
            set { this.barMain = value; }
        }
        /// <summary>
        /// 철근 자유단면 부재 체크 값
        /// </summary>
        [XmlAttribute]
        public double BarFree
        {
            get { return this.barFree; }
            set { this.barFree = value; }
        }

        /// <summary>
        /// Value 값 비교
        /// </summary>
        /// <param name="data">비교 대상</param>
        /// <returns>true : 일치, false : 불일치</returns>
        public bool ValueEquals(InPcCheckValue data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            // Each value counts as equal when it is within delta inclusive; for example, with
            // delta 0.001, values 5.0 and 5.001 match but 5.0 and 5.0015 do not.
            if ((Math.Abs(this.ConcBar - data.ConcBar)) > delta)
            {
                return false;
            }
            if ((Math.Abs(this.DeckBar - data.DeckBar)) > delta)
            {
                return false;
            }

            if ((Math.Abs(this.BarPc - data.BarPc)) > delta)
            {
                return false;
            }

            if ((Math.Abs(this.BarMain - data.BarMain)) > delta)
            {
                return false;
            }

            if ((Math.Abs(this.BarFree - data.BarFree)) > delta)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// PC 체크 값 정보 복제
        /// </summary>
        /// <returns>PC 체크 값 정보</returns>
        public object Clone()
        {
            // All five values are copied by value, so the copy is independent of the source.
            InPcCheckValue result = new InPcCheckValue(this.ConcBar, this.DeckBar, this.BarPc, this.barMain, this.barFree);
            return result;
        }
    }
}
