using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 설정 정보 중 강선체크 부분의 정보
    /// </summary>
    [Serializable]
    public class InPcPcInputSetting : ICloneable
    {
        /// <summary>
        /// 강선 체크 간섭의 종류별 설정
        /// </summary>
        private List<string> pcType;
        /// <summary>
        /// 강선 체크 간섭의 종류별 수치
        /// </summary>
        private List<double> pcCheck;
        /// <summary>
        /// 간섭 체크 설정 정보 중 강선 체크부분 정보 생성자
        /// </summary>
        public InPcPcInputSetting()
        {
            this.pcType = new List<string>();
            this.pcCheck = new List<double>();
        }
        /// <summary>
        /// 강선 체크 간섭의 종류별 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("PcCheckType")]
        public List<string> PcType
        {
            get { return this.pcType; }
            set { this.pcType = value; }
        }
        /// <summary>
        /// 강선 체크 간섭의 종류별 수치
        /// </summary>
        [XmlArray]
        [XmlArrayItem("PcCheckValue")]
        public List<double> PcCheck
        {
            get { return this.pcCheck; }
            set { this.pcCheck = value; }
        }
        /// <summary>
        /// 간섭 체크 설정 정보 중 강선체크 부분 값비교
        /// </summary>
        /// <param name="data">비교 강선체크 부분 정보</param>
        /// <param name="delta">길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InPcPcInputSetting data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            // PC types are compared by position and exact string value, so the order of the types
            // matters.
            if (pcType.Count != data.pcType.Count)
            {
                return false;
            }
            int pctTypeListCount = pcType.Count;
            for (int cnt = 0; cnt < pctTypeListCount; cnt++)
            {
                if (!pcType[cnt].Equals(data.pcType[cnt]))
                {
                    return false;
                }
            }

            if (pcCheck.Count != data.pcCheck.Count)
            {
                return false;
            }
            // Each value must be within delta inclusive, matched by position in the list.
            for (int cnt = 0; cnt < pcCheck.Count; cnt++)
            {
                if ((Math.Abs(this.pcCheck[cnt] - data.pcCheck[cnt])) > delta)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 간섭 체크 설정 정보 중 강선체크 부분 복제
        /// </summary>
        /// <returns>간섭 체크 설정 정보 중 강선부분 정보</returns>
        public object Clone()
        {
            InPcPcInputSetting result = new InPcPcInputSetting();
            foreach (string pcType in this.pcType)
            {
                // Strings cannot change, so this copy only makes the new list separate.
                result.pcType.Add((string)pcType.Clone());
            }
            foreach (double pcCheck in this.pcCheck)
            {
                result.pcCheck.Add((double)pcCheck);
            }
            return result;
        }
    }




}
