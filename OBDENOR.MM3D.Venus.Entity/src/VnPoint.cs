/*
 * A 3D point whose coordinates are held as doubles but written to XML as X, Y and Z attribute
 * strings with two decimal places. The double properties are XmlIgnore, and the hidden string
 * properties convert in both directions. As a result, a value written and read back is rounded:
 * 3.14159 is written as "3.14" and reads back as 3.14.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable()]
	public class VnPoint
	{
		private const string format = "F2";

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
		/// Coordinates that were never set default to NaN, not 0.
		/// </summary>
		public VnPoint() : this(double.NaN, double.NaN, double.NaN)
		{
		}

		public VnPoint(double coordX, double coordY, double coordZ)
		{
			this.coordX = coordX;
			this.coordY = coordY;
			this.coordZ = coordZ;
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
			get { return this.coordX.ToString(format); }
			set
			{
				// TryParse leaves 0 on failure, so NaN is assigned to keep null or unparsable text
				// apart from a real 0. For example, "abc" gives NaN while "2.5" gives 2.5.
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
