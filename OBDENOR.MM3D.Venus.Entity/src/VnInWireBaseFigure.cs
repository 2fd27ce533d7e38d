/*
 * Describes the cross-section geometry of an in-wire: an outside diameter, a list of base points
 * carrying integer IDs, and a list of line or arc elements. When serialized, Elements writes each
 * VnInLine as a Line item and each VnInArc as an Arc item. Other VnInElement subclasses have no
 * mapping here.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// インワイヤのベースフィギュアを表す
	/// </summary>
	[Serializable()]
	public class VnInWireBaseFigure
	{
		/// <summary>
		/// 外径
		/// </summary>
		private double outsideDiameter;

		/// <summary>
		/// 基準点リスト
		/// </summary>
		private List<VnRefPoint> basePoints;

		/// <summary>
		/// 要素リスト
		/// </summary>
		private List<VnInElement> elements;

		public VnInWireBaseFigure() : this(0)
		{ }

		public VnInWireBaseFigure(double outSideDiameter)
		{
			this.outsideDiameter = outSideDiameter;

			// The lists have no setter, so XML reading adds items to these instances and they must
			// exist before deserialization starts.
			this.basePoints = new List<VnRefPoint>();
			this.elements = new List<VnInElement>();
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
		[XmlArrayItem("Line", typeof(VnInLine))]
		[XmlArrayItem("Arc", typeof(VnInArc))]
		public List<VnInElement> Elements
		{
			get { return this.elements; }
		}
	}
}
