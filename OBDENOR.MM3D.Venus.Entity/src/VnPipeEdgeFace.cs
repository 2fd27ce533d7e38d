/*
 * Describes the two end faces of a pipe: a cut flag for each end and a list of section points for
 * each end, with each list written as FacePoint items. Unlike most lists in these types, both
 * point lists also have setters, so a caller can swap in a different list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// 管の端面を表す
	/// </summary>
	[Serializable()]
	public class VnPipeEdgeFace
	{
		/// <summary>
		/// 始端カットフラグ
		/// </summary>
		private bool isStartCut;

		/// <summary>
		/// 終端カットフラグ
		/// </summary>
		private bool isEndCut;

		/// <summary>
		/// 始端断面点情報
		/// </summary>
		private List<VnPoint> startFacePoints;

		/// <summary>
		/// 終端断面点情報
		/// </summary>
		private List<VnPoint> endFacePoints;

		public VnPipeEdgeFace() : this(false, false)
		{}

		public VnPipeEdgeFace(bool isStartCut, bool isEndCut)
		{
			this.isStartCut = isStartCut;
			this.isEndCut = isEndCut;
			// The lists start empty, so a new edge face has no section points. Through the
			// parameterless constructor, both flags start false.
			this.startFacePoints = new List<VnPoint>();
			this.endFacePoints = new List<VnPoint>();
		}

		/// <summary>
		/// 始端カットフラグ
		/// </summary>
		[XmlAttribute()]
		public bool IsStartCut
		{
			get { return this.isStartCut; }
			set { this.isStartCut = value; }
		}

		/// <summary>
		/// 終端カットフラグ
		/// </summary>
		[XmlAttribute()]
		public bool IsEndCut
		{
			get { return this.isEndCut; }
			set { this.isEndCut = value; }
		}

		/// <summary>
		/// 始端断面キー情報
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("FacePoint")]
		public List<VnPoint> StartFacePoints
		{
			get { return startFacePoints; }
			set { startFacePoints = value; }
		}

		/// <summary>
		/// 終端断面キー情報
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("FacePoint")]
		public List<VnPoint> EndFacePoints
		{
			get { return endFacePoints; }
			set { endFacePoints = value; }
		}
	}
}
