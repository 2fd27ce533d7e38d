using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 결과 한 건 (결과 CSV 의 한 행)
    /// </summary>
    [Serializable]
    public class InRtInterference
    {
        /// <summary>
        /// 자기 부재 키 값
        /// </summary>
        private string selfKey;
        /// <summary>
        /// 자기 부재의 메쉬 또는 요소 ID
        /// </summary>
        private int selfID;
        /// <summary>
        /// 상대 부재 키 값
        /// </summary>
        private string targetKey;
        /// <summary>
        /// 상대 부재의 메쉬 또는 요소 ID
        /// </summary>
        private int targetID;
        /// <summary>
        /// 근접이면 true, 충돌이면 false
        /// </summary>
        private bool isNear;
        /// <summary>
        /// 간섭 길이 또는 근접 거리
        /// </summary>
        private double length;
        /// <summary>
        /// 간섭 위치 X (없으면 null)
        /// </summary>
        private string x;
        /// <summary>
        /// 간섭 위치 Y (없으면 null)
        /// </summary>
        private string y;
        /// <summary>
        /// 간섭 위치 Z (없으면 null)
        /// </summary>
        private string z;
        /// <summary>
        /// 간섭 체크 결과 생성자
        /// </summary>
        public InRtInterference()
            : this(string.Empty, 0, string.Empty, 0, false, 0.0, null, null, null)
        { }
        /// <summary>
        /// 간섭 체크 결과 생성자
        /// </summary>
        /// <param name="selfKey">자기 부재 키 값</param>
        /// <param name="selfID">자기 부재의 메쉬 또는 요소 ID</param>
        /// <param name="targetKey">상대 부재 키 값</param>
        /// <param name="targetID">상대 부재의 메쉬 또는 요소 ID</param>
        /// <param name="isNear">근접 여부</param>
        /// <param name="length">간섭 길이 또는 근접 거리</param>
        /// <param name="x">간섭 위치 X</param>
        /// <param name="y">간섭 위치 Y</param>
        /// <param name="z">간섭 위치 Z</param>
        public InRtInterference(string selfKey, int selfID, string targetKey, int targetID, bool isNear, double length, string x, string y, string z)
        {
            this.selfKey = selfKey;
            this.selfID = selfID;
            this.targetKey = targetKey;
            this.targetID = targetID;
            this.isNear = isNear;
            this.length = length;
            this.x = x;
            this.y = y;
            this.z = z;
        }
        /// <summary>
        /// 자기 부재 키 값
        /// </summary>
        [XmlAttribute]
        public string SelfKey
        {
            get { return this.selfKey; }
            set { this.selfKey = value; }
        }
        /// <summary>
        /// 자기 부재의 메쉬 또는 요소 ID
        /// </summary>
        [XmlAttribute]
        public int SelfID
        {
            get { return this.selfID; }
            set { this.selfID = value; }
        }
        /// <summary>
        /// 상대 부재 키 값
        /// </summary>
        [XmlAttribute]
        public string TargetKey
        {
            get { return this.targetKey; }
            set { this.targetKey = value; }
        }
        /// <summary>
        /// 상대 부재의 메쉬 또는 요소 ID
        /// </summary>
        [XmlAttribute]
        public int TargetID
        {
            get { return this.targetID; }
            set { this.targetID = value; }
        }
        /// <summary>
        /// 근접이면 true, 충돌이면 false
        /// </summary>
        [XmlAttribute]
        public bool IsNear
        {
            get { return this.isNear; }
            set { this.isNear = value; }
        }
        /// <summary>
        /// 간섭 길이 또는 근접 거리
        /// </summary>
        [XmlAttribute]
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }
        /// <summary>
        /// 간섭 위치 X
        /// </summary>
        [XmlAttribute]
        public string X
        {
            get { return this.x; }
            set { this.x = value; }
        }
        /// <summary>
        /// 간섭 위치 Y
        /// </summary>
        [XmlAttribute]
        public string Y
        {
            get { return this.y; }
            set { this.y = value; }
        }
        /// <summary>
        /// 간섭 위치 Z
        /// </summary>
        [XmlAttribute]
        public string Z
        {
            get { return this.z; }
            set { this.z = value; }
        }
    }
}
