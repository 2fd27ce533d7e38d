/*
 * Pipe member. It adds a pipe base figure (diameters, base points, lines and arcs) and an end-face
 * description to the VnMemberBase data, and writes each one as its own XML element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable()]
	public class VnPipeMember : VnMemberBase
	{
		/// <summary>
		/// ベースフィギュア
		/// </summary>
		private VnPipeBaseFigure baseFigure;

		/// <summary>
		/// 端面処理
		/// </summary>
		private VnPipeEdgeFace edgeFace;

		public VnPipeMember() : this(string.Empty, string.Empty, Color.FromArgb(0, 0, 0))
		{}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VnPipeMember(string memberKey, string name, Color color) : base(memberKey, name, color)
		{
			// Both parts start empty, with diameters 0 and no cut flags, so a new pipe always has
			// them until a setter replaces them.
			baseFigure = new VnPipeBaseFigure();
			edgeFace = new VnPipeEdgeFace();
		}

		/// <summary>
		/// ベースフィギュア
		/// </summary>
		[XmlElement()]
		public VnPipeBaseFigure BaseFigure
		{
			get { return baseFigure; }
			set { baseFigure = value; }
		}

		/// <summary>
		/// 端面処理
		/// </summary>
		[XmlElement()]
		public VnPipeEdgeFace EdgeFace
		{
			get { return edgeFace; }
			set { edgeFace = value; }
		}

		/// <summary>
		/// 干渉ブロック情報リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Interference")]
		public override List<VnInterference> Interferences
		{
			get { return base.Interferences; }
		}
	}
}
