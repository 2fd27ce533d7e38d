using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// 管のベースフィギュアを表す
	/// </summary>
	[Serializable()]
	public class VnPipeBaseFigure
	{
		/// <summary>
		/// 外径
		/// </summary>
		private double outsideDiameter;

		/// <summary>
		/// 内径
		/// </summary>
		private double insideDiameter;

		/// <summary>
		/// 基準点リスト
		/// </summary>
		private List<VnRefPoint> basePoints;

		/// <summary>
		/// 要素リスト
		/// </summary>
		private List<VnElement> elements;

		public VnPipeBaseFigure() : this(0, 0)
		{}

		public VnPipeBaseFigure(double outSideDiameter, double insideDiameter)
		{
			this.outsideDiameter = outSideDiameter;
			this.insideDiameter = insideDiameter;

			// Line and arc elements refer to these points by ID, not by their position in the
			// list.
			this.basePoints = new List<VnRefPoint>();
			this.elements = new List<VnElement>();
		}

		/// <summary>
		/// 外径
		/// </summary>
		[XmlAttribute()]
		public double OutsideDiameter
		{
			get { return this.outsideDiameter; }
			set { this.outsideDiameter = value; }
		}

		/// <summary>
		/// 内径
		/// </summary>
		[XmlAttribute()]
		public double InsideDiameter
		{
			get { return this.insideDiameter; }
			set { this.insideDiameter = value; }
		}

		/// <summary>
		/// 基準点リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Point")]
		public List<VnRefPoint> BasePoints
		{
			get { return this.basePoints; }
		}

		/// <summary>
		/// 要素リスト（直線 or 円弧）
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Line", typeof(VnLine))]
		[XmlArrayItem("Arc", typeof(VnArc))]
		public List<VnElement> Elements
		{
			get { return this.elements; }
		}
	}
}
