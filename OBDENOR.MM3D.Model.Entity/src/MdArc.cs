using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 원호의 데이터를 표현합니다.
	/// </summary>
	[Serializable]
	public class MdArc : MdElement, System.ICloneable
	{
		/// <summary>
		/// Arc 시작 Point의 고유번호.
		/// </summary>
		int startPointID;
		/// <summary>
		/// Arc 중간 Point의 고유번호.
		/// </summary>
		int midPointID;
		/// <summary>
		/// Arc 끝 Point의 고유번호.
		/// </summary>
		int endPointID;
		/// <summary>
		/// 도곽 도면에 그려질 원호 부재의 테두리 위치.
		/// </summary>
		int positionID;

		/// <summary>
		/// 원호의 데이터를 표현하기 위한 기본 생성자.
		/// </summary>
		public MdArc() :
			this(0, 0, 0, 0) { }
		/// <summary>
		/// 원호의 데이터를 표현하기 위한 생성자.
		/// </summary>
		/// <param name="startPointID">Arc 시작 Point의 고유번호.</param>
		/// <param name="midPointID">Arc 중간 Point의 고유번호.</param>
		/// <param name="endPointID">Arc 끝 Point의 고유번호.</param>
		/// <param name="positionID">도곽 도면에 그려질 원호 부재의 테두리 위치.</param>
		public MdArc(int startPointID, int midPointID, int endPointID, int positionID)
		{
			this.startPointID = startPointID;
			this.midPointID = midPointID;
			this.endPointID = endPointID;
			this.positionID = positionID;
		}
		/// <summary>
		/// 원호의 데이터를 표현하기 위한 생성자.
		/// </summary>
		/// <param name="startPointID">Arc 시작 Point의 고유번호.</param>
		/// <param name="midPointID">Arc 중간 Point의 고유번호.</param>
		/// <param name="endPointID">Arc 끝 Point의 고유번호.</param>
		public MdArc(int startPointID, int midPointID, int endPointID)
		{
			// This constructor sets PositionID to 0, the same value the default constructor uses.
			this.startPointID = startPointID;
			this.midPointID = midPointID;
			this.endPointID = endPointID;
			this.positionID = 0;
		}

		/// <summary>
		/// 시작 Point의 고유번호.
		/// </summary>
		[XmlAttribute("StartID")]
		public int StartPointID
		{
			get { return this.startPointID; }
			set { this.startPointID = value; }
		}
		/// <summary>
		/// 중간 Point의 고유번호.
		/// </summary>
		[XmlAttribute("MidID")]
		public int MidPointID
		{
			get { return this.midPointID; }
			set { this.midPointID = value; }
		}
		/// <summary>
		/// 끝 Point의 고유번호.
		/// </summary>
		[XmlAttribute("EndID")]
		public int EndPointID
		{
			get { return this.endPointID; }
			set { this.endPointID = value; }
		}
		/// <summary>
		/// 도곽 도면에 그려질 원호 부재의 테두리 위치.
		/// </summary>
		[XmlAttribute("PositionID")]
		public int PositionID
		{
			get { return this.positionID; }
			set { this.positionID = value; }
		}

		public override bool ValueEquals(MdElement data)
		{
			if (data == null) return false;
			// An element of any other type, even one with the same IDs, is never equal to an arc.
			if (!(data is MdArc)) return false;
			MdArc arc = (MdArc)data;

			// All four IDs must match exactly, including PositionID, so the same geometry with a
			// different drawing position is unequal.
			if (!this.StartPointID.Equals(arc.StartPointID)) return false;
			if (!this.MidPointID.Equals(arc.MidPointID)) return false;
			if (!this.EndPointID.Equals(arc.EndPointID)) return false;
			if (!this.PositionID.Equals(arc.PositionID)) return false;

			return true;
		}

		public override object Clone()
		{
			// Only value-type fields are copied, so the new instance is a full independent copy.
			return new MdArc(this.StartPointID, this.MidPointID, this.EndPointID, this.PositionID);
		}
	}
}
