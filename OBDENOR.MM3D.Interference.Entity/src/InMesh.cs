using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 메쉬(면) 정보 : 외곽선 시작 좌표를 차례로 이은 닫힌 다각형
    /// </summary>
    [Serializable]
    public class InMesh : ICloneable
    {
        /// <summary>
        /// 부재 안의 메쉬 번호
        /// </summary>
        private int meshID;
        /// <summary>
        /// 면 종류
        /// </summary>
        private FaceType faceType;
        /// <summary>
        /// 외곽선 리스트
        /// </summary>
        private List<InMeshLine> lineList;
        /// <summary>
        /// 부착물 리스트
        /// </summary>
        private List<InMeshAttach> attachList;
        /// <summary>
        /// 메쉬 정보 생성자
        /// </summary>
        public InMesh()
            : this(0, FaceType.Empty)
        { }
        /// <summary>
        /// 메쉬 정보 생성자
        /// </summary>
        /// <param name="meshID">메쉬 번호</param>
        /// <param name="faceType">면 종류</param>
        public InMesh(int meshID, FaceType faceType)
        {
            this.meshID = meshID;

            this.faceType = faceType;

            this.lineList = new List<InMeshLine>();

            this.attachList = new List<InMeshAttach>();
        }
        /// <summary>
        /// 부재 안의 메쉬 번호
        /// </summary>
        [XmlAttribute("ID")]
        public int MeshID
        {
            get { return this.meshID; }
            set { this.meshID = value; }
        }
        /// <summary>
        /// 면 종류
        /// </summary>
        [XmlAttribute]
        public FaceType FaceType
        {
            get { return this.faceType; }
            set { this.faceType = value; }
        }
        /// <summary>
        /// 외곽선 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Line")]
        public List<InMeshLine> Lines
        {
            get { return this.lineList; }
        }
        /// <summary>
        /// 부착물 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Attach")]
        public List<InMeshAttach> Attaches
        {
            get { return this.attachList; }
        }
        /// <summary>
        /// 메쉬 정보 값 비교
        /// </summary>
        /// <param name="data">비교 메쉬 정보</param>
        /// <param name="delta">X,Y,Z 길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InMesh data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            if ((this.MeshID.Equals(data.MeshID)).Equals(false))
            {
                return false;
            }

            if ((this.FaceType.Equals(data.FaceType)).Equals(false))
            {
                return false;
            }

            int lineCount = this.Lines.Count;
            if ((lineCount.Equals(data.Lines.Count)).Equals(false))
            {
                return false;
            }
            for (int index = 0; index < lineCount; index++)
            {
                if ((this.Lines[index].ValueEquals(data.Lines[index], delta)).Equals(false))
                {
                    return false;
                }
            }

            int attachCount = this.Attaches.Count;
            if ((attachCount.Equals(data.Attaches.Count)).Equals(false))
            {
                return false;
            }
            for (int index = 0; index < attachCount; index++)
            {
                if ((this.Attaches[index].ValueEquals(data.Attaches[index])).Equals(false))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 메쉬 정보 복제
        /// </summary>
        /// <returns>메쉬 정보</returns>
        public object Clone()
        {
            InMesh result = new InMesh(this.MeshID, this.FaceType);

            foreach (InMeshLine line in this.Lines)
            {
                result.Lines.Add((InMeshLine)line.Clone());
            }

            foreach (InMeshAttach attach in this.Attaches)
            {
                result.Attaches.Add((InMeshAttach)attach.Clone());
            }

            return result;
        }
    }
}
