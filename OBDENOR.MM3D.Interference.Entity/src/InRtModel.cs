using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 결과 모델 (결과 CSV 를 읽은 것)
    /// </summary>
    [XmlRoot("Result")]
    [Serializable]
    public class InRtModel
    {
        /// <summary>
        /// 간섭 결과 리스트
        /// </summary>
        private List<InRtInterference> interferenceList;
        /// <summary>
        /// 간섭 체크 결과 모델 생성자
        /// </summary>
        public InRtModel()
        {
            this.interferenceList = new List<InRtInterference>();
        }
        /// <summary>
        /// 간섭 결과 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Interference")]
        public List<InRtInterference> Interferences
        {
            get { return this.interferenceList; }
        }
    }
}
