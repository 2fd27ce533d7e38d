/*
 * A base point of a figure: an integer ID plus three coordinates. The coordinates follow the same
 * scheme as VnPoint: doubles hidden from XML, written through X, Y and Z string attributes with
 * two decimals. The ID is written as the attribute ID, next to the coordinates.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable()]
	public class VnRefPoint
	{
		private const string format = "F2";

		/// <summary>
		/// 点iD
		/// </summary>
		private int pointID;

		/// <summary>
		/// X座標
		/// </summary>
		private double coordX;

		/// <summary>
		/// Y座標
		/// </summary>
		private double coordY;

		/// <summary>
		/// Z座標
		/// </summary>
		private double coordZ;

		/// <summary>
		/// A default point has ID 0 and NaN coordinates until they are set.
		/// </summary>
		public VnRefPoint() : this(0, double.NaN, double.NaN, double.NaN)
		{
		}

		public VnRefPoint(int pointID, double coordX, double coordY, double coordZ)
		{
			this.pointID = pointID;
			this.coordX = coordX;
			this.coordY = coordY;
			this.coordZ = coordZ;
		}

		/// <summary>
		/// メッシュ点ID
		/// </summary>
		[XmlAttribute("ID")]
		public int PointID
		{
			get { return pointID; }
			set { pointID = value; }
		}

		/// <summary>
		/// x座標
		/// </summary>
		[XmlIgnore()]
		public double X
		{
			get { return this.coordX; }
			set { this.coordX = value; }
		}
		/// <summary>
		/// X座標の文字表現
		/// </summary>
		[XmlAttribute("X")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string XString
		{
			// F2 rounds to two decimals, so 0.126 is written as "0.13" and reads back as 0.13.
			// Finer positions are lost in XML.
			get { return this.coordX.ToString(format); }
			set
			{
				// On failure NaN is set explicitly, because TryParse would leave 0 and make a
				// missing or bad value look like the origin.
				if(!double.TryParse(value, out this.coordX))
				{
					this.coordX = double.NaN;
				}
			}
		}

		/// <summary>
		/// Y座標プロパティ
		/// </summary>
		[XmlIgnore()]
		public double Y
		{
			get { return this.coordY; }
			set { this.coordY = value; }
		}
		/// <summary>
		/// Y座標プロパティの文字表現
		/// </summary>
		[XmlAttribute("Y")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string YString
		{
			get { return this.coordY.ToString(format); }
			set
			{
				if(!double.TryParse(value, out this.coordY))
				{
					this.coordY = double.NaN;
				}
			}
		}

		/// <summary>
		/// Z座標プロパティ
		/// </summary>
		[XmlIgnore()]
		public double Z
		{
			get { return this.coordZ; }
			set { this.coordZ = value; }
		}
		/// <summary>
		/// Z座標プロパティの文字表現
		/// </summary>
		[XmlAttribute("Z")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ZString
		{
			get { return this.coordZ.ToString(format); }
			set
			{
				if(!double.TryParse(value, out this.coordZ))
				{
					this.coordZ = double.NaN;
				}
			}
		}
	}
}
