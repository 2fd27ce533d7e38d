/*
 * A named route line made of a list of points, written with the attribute Name and RoutePoint
 * items in list order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable]
	public class VnRouteLine
	{
		/// <summary>
		/// 経路線名
		/// </summary>
		private string name;

		/// <summary>
		/// 反映点
		/// </summary>
		private List<VnPoint> pointList;

		public VnRouteLine() : this(string.Empty)
		{
		}

		public VnRouteLine(string name)
		{
			// A null name becomes empty here and in the setter, so LineName never returns null.
			if (name == null)
			{
				this.name = string.Empty;
			}
			else
			{
				this.name = name;
			}

			// The point list has no setter, so XML reading adds points to this instance.
			pointList = new List<VnPoint>();
		}

		/// <summary>
		/// 経路線名
		/// </summary>
		[XmlAttribute("Name")]
		public string LineName
		{
			get { return name; }
			set
			{
				if (value == null)
				{
					name = string.Empty;
				}
				else
				{
					name = value;
				}
			}
		}

		/// <summary>
		/// 反映点
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("RoutePoint")]
		public List<VnPoint> RoutePoints
		{
			get { return pointList; }
		}
	}
}
