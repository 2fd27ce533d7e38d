using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace OBDENOR.Common.Entity.Extra
{
    /// <summary>
    /// Form 상태 클래스
    /// </summary>
    [Serializable]
    public class FormState : ICloneable
    {
        /// <summary>
        /// 좌표x 값
        /// </summary>
        private int left;

        /// <summary>
        /// 좌표y 값
        /// </summary>
        private int top;

        /// <summary>
        /// 폭
        /// </summary>
        private int width;

        /// <summary>
        /// 높이
        /// </summary>
        private int height;

        /// <summary>
        /// 폼 상태 값
        /// </summary>
        private FormWindowState windowState;

        /// <summary>
        /// 폼 시작 위치 이벤트 값
        /// </summary>
        private FormStartPosition startPosition;

        /// <summary>
        /// 폼 표시 여부
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// 폼 명칭
        /// </summary>
        private string name;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public FormState() { }

        /// <summary>
        /// 좌표x, 좌표y, 폭, 높이, 폼 상태, 폼 시작 위치, 폼 표시여부 값 별 폼 상태 데이터 클래스 생성
        /// </summary>
        /// <param name="left">좌표 x 값</param>
        /// <param name="top">좌표 y 값</param>
        /// <param name="width">폭</param>
        /// <param name="height">높이</param>
        /// <param name="windowState">폼 상태 값</param>
        /// <param name="startPosition">폼 시작 위치 이벤트 값</param>
        /// <param name="isVisible">폼 표시 여부</param>
        public FormState(int left, int top, int width, int height, FormWindowState windowState, FormStartPosition startPosition, bool isVisible)
        {
            // The name is reset to empty here, and neither Clone nor CopyTo carries the Name
            // field, so copies always lose it.
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            this.windowState = windowState;
            this.startPosition = startPosition;
            this.isVisible = isVisible;
            this.name = string.Empty;
        }

        /// <summary>
        /// 지정한 폼 상태 데이터에 현재 폼 상태 정보를 복사
        /// </summary>
        /// <param name="state">목적 상태 데이터</param>
        public void CopyTo(FormState state)
        {
            // Name is not copied, so a target keeps its own name while taking the position, size
            // and window settings.
            state.Left = this.left;
            state.Top = this.top;
            state.Width = this.width;
            state.Height = this.height;
            state.WindowState = this.windowState;
            state.StartPosition = this.startPosition;
            state.IsVisible = this.isVisible;
        }

        /// <summary>
        /// 지정한 폼 상태 데이터에서 현재 폼 상태 정보를 복사
        /// </summary>
        /// <param name="state">원본 상태 데이터</param>
        public void CopyFrom(FormState state)
        {
            // Delegates to the source's CopyTo, so both directions share one field list and one
            // omission of Name.
            state.CopyTo(this);
        }

        /// <summary>
        /// 폼의 Bounds값을 반환
        /// </summary>
        /// <returns>폼의 위치와 크기</returns>
        public Rectangle GetBounds()
        {
            // Builds the rectangle from stored values with no validation; a negative width or
            // height read back from settings passes straight into the Rectangle.
            Point point = new Point(this.left, this.top);
            Size size = new Size(this.width, this.height);

            return new Rectangle(point, size);
        }

        /// <summary>
        /// 폼의 Bounds값을 설정
        /// </summary>
        /// <param name="rect">폼의 위치와 크기</param>
        public void SetBounds(Rectangle rect)
        {
            // Rectangle.Left and Top equal X and Y; for a rectangle at (10, 20) sized 300 by 200
            // this stores left 10, top 20, width 300, height 200.
            this.left = rect.Left;
            this.top = rect.Top;
            this.width = rect.Width;
            this.height = rect.Height;
        }

        /// <summary>
        /// 복제
        /// </summary>
        /// <returns>복제된 개체</returns>
        public object Clone()
        {
            // The clone goes through the constructor, so its Name is always empty even when this
            // instance has a name.
            FormState state = new FormState(
                this.left, this.top, this.width, this.height, this.windowState, this.startPosition, this.isVisible);

            return state;
        }

        /// <summary>
        /// 좌표x 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute] 
        public int Left
        {
            // XmlAttribute makes each of these properties an attribute of the element rather than
            // a child element when serialized with XmlSerializer.
            get { return this.left; }
            set { this.left = value; }
        }

        /// <summary>
        /// 좌표y 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute] 
        public int Top
        {
            get { return this.top; }
            set { this.top = value; }
        }

        /// <summary>
        /// 폭 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute] 
        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// 높이 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute] 
        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        /// <summary>
        /// 폼 상태 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute] 
        public FormWindowState WindowState
        {
            get { return this.windowState; }
            set { this.windowState = value; }
        }

        /// <summary>
        /// 폼 시작 위치 이벤트 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute] 
        public FormStartPosition StartPosition
        {
            get { return this.startPosition; }
            set { this.startPosition = value; }
        }

        /// <summary>
        /// 폼 표시 여부 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute] 
        public bool IsVisible
        {
            get { return this.isVisible; }
            set { this.isVisible = value; }
        }

        /// <summary>
        /// 폼 명칭 속성 값을 설정하거나 반환
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return this.name; }
            set
            {
                if (null != value) this.name = value;
                else this.name = string.Empty;
            }
        }
    }
}
