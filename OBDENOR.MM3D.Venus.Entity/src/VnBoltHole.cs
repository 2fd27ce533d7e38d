using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// A bolt hole given by its diameter and the centre points on its front and back faces.
	/// </summary>
	[Serializable()]
	public class VnBoltHole
	{

		/// <summary>
		/// ボルト径
		/// </summary>
		private double diameter;

		/// <summary>
		/// 片サイド座標X
		/// </summary>
		private double coordFX;

		/// <summary>
		/// 片サイド座標Y
		/// </summary>
		private double coordFY;

		/// <summary>
		/// 片サイド座標Z
		/// </summary>
		private double coordFZ;

		/// <summary>
		/// 反対座標X
		/// </summary>
		private double coordBX;

		/// <summary>
		/// 反対座標Y
		/// </summary>
		private double coordBY;

		/// <summary>
		/// 反対座標Z
		/// </summary>
		private double coordBZ;

		/// <summary>
		/// Every value starts as NaN, meaning not set.
		/// </summary>
		public VnBoltHole() : this(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN)
		{ 
		}

		public VnBoltHole(double diameter, double coordFX, double coordFY, double coordFZ, double coordBX, double coordBY, double coordBZ)
		{
			// The front and back points are stored as given. Nothing here checks that they differ
			// or that the diameter is positive.
			this.diameter = diameter;
			this.coordFX = coordFX;
			this.coordFY = coordFY;
			this.coordFZ = coordFZ;
			this.coordBX = coordBX;
			this.coordBY = coordBY;
			this.coordBZ = coordBZ;
		}

		/// <summary>
		/// ボルト径
		/// </summary>
		[XmlAttribute()]
		public double Diameter
		{
			get { return diameter; }
			set { diameter = value; }
		}

		/// <summary>
		/// 片サイド座標X
		/// </summary>
		[XmlAttribute()]
		public double FrontX
		{
			get { return coordFX; }
			set { coordFX = value; }
		}

		/// <summary>
		/// 片サイド座標Y
		/// </summary>
		[XmlAttribute()]
		public double FrontY
		{
			get { return coordFY; }
			set { coordFY = value; }
		}

		/// <summary>
		/// 片サイド座標Z
		/// </summary>
		[XmlAttribute()]
		public double FrontZ
		{
			get { return coordFZ; }
			set { coordFZ = value; }
		}

		/// <summary>
		/// 反対座標X
		/// </summary>
		[XmlAttribute()]
		public double BackX
		{
			get { return this.coordBX; }
			set { this.coordBX = value; }
		}

		/// <summary>
		/// 反対座標Y
		/// </summary>
		[XmlAttribute()]
		public double BackY
		{
			get { return this.coordBY; }
			set { this.coordBY = value; }
		}

		/// <summary>
		/// 反対座標Z
		/// </summary>
		[XmlAttribute()]
		public double BackZ
		{
			get { return this.coordBZ; }
			set { this.coordBZ = value; }
		}
	}
}
