/*
 * Geometry of a wire: an outside diameter, base points and line or arc elements. It has the same
 * shape as VnInWireBaseFigure, but its elements are VnLine and VnArc, which carry no position ID.
 * Elements writes them as Line and Arc items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// ワイヤのベースフィギュアを表す
	/// </summary>
	[Serializable()]
	public class VnWireBaseFigure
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
		private List<VnElement> elements;

		public VnWireBaseFigure() : this(0)
		{ }

		public VnWireBaseFigure(double outSideDiameter)
		{
			this.outsideDiameter = outSideDiameter;

			// Both lists must exist before XML reading, which adds items through the getters
			// because there are no setters.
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
