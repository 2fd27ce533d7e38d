using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Interference.Entity
{
    /// <summary>
    /// 간섭 체크 옵션 중 근접 영역 (0 이면 근접 체크를 하지 않는다)
    /// </summary>
    [Serializable]
    public class InNearArea : ICloneable
    {
        /// <summary>
        /// 주거더 전체 근접 영역
        /// </summary>
        private double mainAll;
        /// <summary>
        /// 배수관 근접 영역
        /// </summary>
        private double drainPipe;
        /// <summary>
        /// 배수 금구 근접 영역
        /// </summary>
        private double drainMetalParts;
        /// <summary>
        /// 검사로 난간 근접 영역
        /// </summary>
        private double wayHandrail;
        /// <summary>
        /// 검사로 통로 근접 영역
        /// </summary>
        private double wayRoad;
        /// <summary>
        /// 검사로 금구 근접 영역
        /// </summary>
        private double wayMetalParts;
        /// <summary>
        /// 자유단면 전체 근접 영역
        /// </summary>
        private double freeShapeAll;
        /// <summary>
        /// 근접 영역 생성자
        /// </summary>
        public InNearArea()
        {
            this.mainAll = 0;
            this.drainPipe = 0;
            this.drainMetalParts = 0;
            this.wayHandrail = 0;
            this.wayRoad = 0;
            this.wayMetalParts = 0;
            this.freeShapeAll = 0;
        }
        /// <summary>
        /// 주거더 전체 근접 영역
        /// </summary>
        [XmlAttribute]
        public double MainAll
        {
            get { return this.mainAll; }
            set { this.mainAll = value; }
        }
        /// <summary>
        /// 배수관 근접 영역
        /// </summary>
        [XmlAttribute]
        public double DrainPipe
        {
            get { return this.drainPipe; }
            set { this.drainPipe = value; }
        }
        /// <summary>
        /// 배수 금구 근접 영역
        /// </summary>
        [XmlAttribute]
        public double DrainMetalParts
        {
            get { return this.drainMetalParts; }
            set { this.drainMetalParts = value; }
        }
        /// <summary>
        /// 검사로 난간 근접 영역
        /// </summary>
        [XmlAttribute]
        public double WayHandrail
        {
            get { return this.wayHandrail; }
            set { this.wayHandrail = value; }
        }
        /// <summary>
        /// 검사로 통로 근접 영역
        /// </summary>
        [XmlAttribute]
        public double WayRoad
        {
            get { return this.wayRoad; }
            set { this.wayRoad = value; }
        }
        /// <summary>
        /// 검사로 금구 근접 영역
        /// </summary>
        [XmlAttribute]
        public double WayMetalParts
        {
            get { return this.wayMetalParts; }
            set { this.wayMetalParts = value; }
        }
        /// <summary>
        /// 자유단면 전체 근접 영역
        /// </summary>
        [XmlAttribute]
        public double FreeShapeAll
        {
            get { return this.freeShapeAll; }
            set { this.freeShapeAll = value; }
        }
        /// <summary>
        /// 근접 영역의 값 비교
        /// </summary>
        /// <param name="data">비교 근접 영역</param>
        /// <param name="delta">길이 기준</param>
        /// <returns>true : 값 일치, false : 값 불일치</returns>
        public bool ValueEquals(InNearArea data, double delta)
        {
            if (data == null)
            {
                return false;
            }
            if ((Math.Abs(this.MainAll - data.MainAll)) > delta)
            {
                return false;
            }
            if ((Math.Abs(this.DrainPipe - data.DrainPipe)) > delta)
            {
                return false;
            }
            if ((Math.Abs(this.DrainMetalParts - data.DrainMetalParts)) > delta)
            {
                return false;
            }
            if ((Math.Abs(this.WayHandrail - data.WayHandrail)) > delta)
            {
                return false;
            }
            if ((Math.Abs(this.WayRoad - data.WayRoad)) > delta)
            {
                return false;
            }
            if ((Math.Abs(this.WayMetalParts - data.WayMetalParts)) > delta)
            {
                return false;
            }
            if ((Math.Abs(this.FreeShapeAll - data.FreeShapeAll)) > delta)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 근접 영역 복제
        /// </summary>
        /// <returns>근접 영역</returns>
        public object Clone()
        {
            InNearArea result = new InNearArea();
            result.MainAll = this.MainAll;
            result.DrainPipe = this.DrainPipe;
            result.DrainMetalParts = this.DrainMetalParts;
            result.WayHandrail = this.WayHandrail;
            result.WayRoad = this.WayRoad;
            result.WayMetalParts = this.WayMetalParts;
            result.FreeShapeAll = this.FreeShapeAll;
            return result;
        }
    }
}
