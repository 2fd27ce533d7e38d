using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 설정 정보 중 철근체크 부분의 정보
    /// </summary>
    [Serializable]
    public class InBarInputSetting : ICloneable
    {
        /// <summary>
        /// 철근 체크 간섭의 종류별 설정
        /// </summary>
        private List<string> barType;
        /// <summary>
        /// 철근 체크 간섭의 종류별 수치
        /// </summary>
        private List<double> barCheck;
        /// <summary>
        /// 간섭 체크 설정 정보 중 철근 체크부분 정보 생성자
        /// </summary>
        public InBarInputSetting()
        {
            this.barType = new List<string>();
            this.barCheck = new List<double>();
        }
        /// <summary>
        /// 철근 체크 간섭의 종류별 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("BarCheckType")]
        public List<string> BarType
        {
            get { return this.barType; }
            set { this.barType = value; }
        }
        /// <summary>
        /// 철근 체크 간섭의 종류별 수치
        /// </summary>
        [XmlArray]
        [XmlArrayItem("BarCheckValue")]
        public List<double> BarCheck
        {
            get { return this.barCheck; }
            set { this.barCheck = value; }
        }
        /// <summary>
        /// 간섭 체크 설정 정보 중 철근체크 부분 값비교
        /// </summary>
        /// <param name="data">비교 철근체크 부분 정보</param>
        /// <param name="delta">길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InBarInputSetting data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            // Bar types are compared by position and exact string value, so the order of the types
            // matters.
            if (barType.Count != data.barType.Count)
            {
                return false;
            }
            int barTypeListCount = barType.Count;
            for (int cnt = 0; cnt < barTypeListCount; cnt++)
            {
                // A null entry in this list would throw here.
                if (!barType[cnt].Equals(data.barType[cnt]))
                {
                    return false;
                }
            }

            if (barCheck.Count != data.barCheck.Count)
            {
                return false;
            }
            // Each value must be within delta inclusive; the value lists are matched by position,
            // not by type name.
            for (int cnt = 0; cnt < barCheck.Count; cnt++)
            {
                if ((Math.Abs(this.barCheck[cnt] - data.barCheck[cnt])) > delta)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 간섭 체크 설정 정보 중 철근체크 부분 복제
        /// </summary>
        /// <returns>간섭 체크 설정 정보 중 철근부분 정보</returns>
        public object Clone()
        {
            InBarInputSetting result = new InBarInputSetting();

            foreach (string barType in this.barType)
            {
                // Strings cannot change, so this copy only makes the new list separate; the
                // strings themselves may be shared.
                result.barType.Add((string)barType.Clone());
            }
            foreach (double barCheck in this.barCheck)
            {
                result.barCheck.Add((double)barCheck);
            }
            return result;
        }
    }
}
