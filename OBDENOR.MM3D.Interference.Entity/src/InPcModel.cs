using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// PC 간섭 체크 모델
    /// </summary>
    [XmlRoot("Model")]
    [Serializable]
    public class InPcModel
    {
        /// <summary>
        /// PC 간섭 체크 옵션
        /// </summary>
        private InPcInputSetting inputSetting;
        /// <summary>
        /// 간섭 체크 설정 정보 중 철근체크 부분
        /// </summary>
        private InBarInputSetting inputBarSetting;
        /// <summary>
        /// 간섭 체크 설정 정보 중 강선체크 부분
        /// </summary>
        private InPcPcInputSetting inputPcPcSetting;
        /// <summary>
        /// 간섭 체크 대상 콘크리트 부재 리스트
        /// </summary>
        private List<InMemberBase> concMemberList;
        /// <summary>
        /// 간섭 체크 대상 철근 리스트
        /// </summary>
        private List<InMemberBase> barMemberList;
        /// <summary>
        /// 간섭 체크 대상 강선 리스트
        /// </summary>
        private List<InMemberBase> pcMemberList;
        /// <summary>
        /// 간섭 체크 대상 주거더 리스트
        /// </summary>
        private List<InMemberBase> mainMemberList;
        /// <summary>
        /// 간섭 체크 대상 자유단면 부재 리스트
        /// </summary>
        private List<InMemberBase> freeMemberList;
        /// <summary>
        /// PC 간섭 체크 모델 생성자
        /// </summary>
        public InPcModel()
        {
            this.inputSetting = null;

            this.inputBarSetting = null;

            this.inputPcPcSetting = null;

            this.concMemberList = new List<InMemberBase>();

            this.barMemberList = new List<InMemberBase>();

            this.pcMemberList = new List<InMemberBase>();

            this.mainMemberList = new List<InMemberBase>();

            this.freeMemberList = new List<InMemberBase>();
        }
        /// <summary>
        /// PC 간섭 체크 옵션
        /// </summary>
        [XmlElement]
        public InPcInputSetting InputSetting
        {
            get { return this.inputSetting; }
            set { this.inputSetting = value; }
        }
        /// <summary>
        /// 간섭 체크 설정 정보 중 철근체크 부분
        /// </summary>
        [XmlElement]
        public InBarInputSetting InputBarSetting
        {
            get { return this.inputBarSetting; }
            set { this.inputBarSetting = value; }
        }
        /// <summary>
        /// 간섭 체크 설정 정보 중 강선체크 부분
        /// </summary>
        [XmlElement]
        public InPcPcInputSetting InputPcPcSetting
        {
            get { return this.inputPcPcSetting; }
            set { this.inputPcPcSetting = value; }
        }
        /// <summary>
        /// 간섭 체크 대상 콘크리트 부재 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("FreeMember", typeof(InFreeMember))]
        [XmlArrayItem("WireMember", typeof(InWireMember))]
        public List<InMemberBase> ConcMembers
        {
            get { return this.concMemberList; }
        }
        /// <summary>
        /// 간섭 체크 대상 철근 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("FreeMember", typeof(InFreeMember))]
        [XmlArrayItem("WireMember", typeof(InWireMember))]
        public List<InMemberBase> BarMembers
        {
            get { return this.barMemberList; }
        }
        /// <summary>
        /// 간섭 체크 대상 강선 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("FreeMember", typeof(InFreeMember))]
        [XmlArrayItem("WireMember", typeof(InWireMember))]
        public List<InMemberBase> PcMembers
        {
            get { return this.pcMemberList; }
        }
        /// <summary>
        /// 간섭 체크 대상 주거더 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("FreeMember", typeof(InFreeMember))]
        [XmlArrayItem("WireMember", typeof(InWireMember))]
        public List<InMemberBase> MainMembers
        {
            get { return this.mainMemberList; }
        }
        /// <summary>
        /// 간섭 체크 대상 자유단면 부재 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Member", typeof(InMember))]
        [XmlArrayItem("FreeMember", typeof(InFreeMember))]
        [XmlArrayItem("WireMember", typeof(InWireMember))]
        public List<InMemberBase> FreeMembers
        {
            get { return this.freeMemberList; }
        }
    }
}
