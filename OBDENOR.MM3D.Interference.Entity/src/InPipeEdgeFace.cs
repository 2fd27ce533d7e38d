using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 배관 끝단 면
    /// </summary>
    [Serializable]
    public class InPipeEdgeFace : ICloneable
    {
        /// <summary>
        /// 시작점 절단 여부
        /// </summary>
        private bool isStartCut;
        /// <summary>
        /// 끝점 절단 여부
        /// </summary>
        private bool isEndCut;
        /// <summary>
        /// 시작 면 좌표 리스트
        /// </summary>
        private List<InFacePoint> startFacePoints;
        /// <summary>
        /// 끝 면 좌표 리스트
        /// </summary>
        private List<InFacePoint> endFacePoints;
        /// <summary>
        /// 배관 끝단 면 생성자
        /// </summary>
        public InPipeEdgeFace()
            : this(false, false)
        { }
        /// <summary>
        /// 배관 끝단 면 생성자
        /// </summary>
        /// <param name="isStartCut">시작점 절단 여부</param>
        /// <param name="isEndCut">끝점 절단 여부</param>
        public InPipeEdgeFace(bool isStartCut, bool isEndCut)
        {
            this.isStartCut = isStartCut;

            this.isEndCut = isEndCut;

            this.startFacePoints = new List<InFacePoint>();

            this.endFacePoints = new List<InFacePoint>();
        }
        /// <summary>
        /// 시작점 절단 여부
        /// </summary>
        [XmlAttribute]
        public bool IsStartCut
        {
            get { return this.isStartCut; }
            set { this.isStartCut = value; }
        }
        /// <summary>
        /// 끝점 절단 여부
        /// </summary>
        [XmlAttribute]
        public bool IsEndCut
        {
            get { return this.isEndCut; }
            set { this.isEndCut = value; }
        }
        /// <summary>
        /// 시작 면 좌표 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("FacePoint")]
        public List<InFacePoint> StartFacePoints
        {
            get { return this.startFacePoints; }
        }
        /// <summary>
        /// 끝 면 좌표 리스트
        /// </summary>
        [XmlArray]
        [XmlArrayItem("FacePoint")]
        public List<InFacePoint> EndFacePoints
        {
            get { return this.endFacePoints; }
        }
        /// <summary>
        /// 배관 끝단 면 값 비교
        /// </summary>
        /// <param name="data">비교 배관 끝단 면</param>
        /// <param name="delta">X,Y,Z 길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InPipeEdgeFace data, double delta)
        {
            if (data == null)
            {
                return false;
            }

            if ((this.IsStartCut.Equals(data.IsStartCut)).Equals(false))
            {
                return false;
            }

            if ((this.IsEndCut.Equals(data.IsEndCut)).Equals(false))
            {
                return false;
            }

            for (int index = 0; index < 2; index++)
            {
                List<InFacePoint> owner = this.StartFacePoints;
                List<InFacePoint> comparer = data.StartFacePoints;
                if (index.Equals(1))
                {
                    owner = this.EndFacePoints;
                    comparer = data.EndFacePoints;
                }

                int pointCount = owner.Count;
                if ((pointCount.Equals(comparer.Count)).Equals(false))
                {
                    return false;
                }
                for (int index1 = 0; index1 < pointCount; index1++)
                {
                    if ((owner[index1].ValueEquals(comparer[index1], delta)).Equals(false))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// 배관 끝단 면 복제
        /// </summary>
        /// <returns>배관 끝단 면</returns>
        public object Clone()
        {
            InPipeEdgeFace result = new InPipeEdgeFace(this.IsStartCut, this.IsEndCut);

            foreach (InFacePoint point in this.StartFacePoints)
            {
                result.StartFacePoints.Add((InFacePoint)point.Clone());
            }

            foreach (InFacePoint point in this.EndFacePoints)
            {
                result.EndFacePoints.Add((InFacePoint)point.Clone());
            }

            return result;
        }
    }
}
