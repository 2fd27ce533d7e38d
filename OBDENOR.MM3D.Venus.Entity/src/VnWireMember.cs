/*
 * Wire member. It adds a VnWireBaseFigure to the VnMemberBase data and exposes the interference
 * list for XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// ワイヤを表すクラス
	/// </summary>
	[Serializable()]
	public class VnWireMember : VnMemberBase
	{
		/// <summary>
		/// ベースフィギュア
		/// </summary>
		private VnWireBaseFigure baseFigure;

		public VnWireMember() : this(string.Empty, string.Empty, Color.FromArgb(0, 0, 0))
		{}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VnWireMember(string memberKey, string name, Color color) : base(memberKey, name, color)
		{
			// A new wire, including one made for deserialization, starts with an empty figure
			// whose outside diameter is 0.
			this.baseFigure = new VnWireBaseFigure();
		}

		/// <summary>
		/// ベースフィギュア
		/// </summary>
		[XmlElement()]
		public VnWireBaseFigure BaseFigure
		{
			get { return this.baseFigure; }
			set { this.baseFigure = value; }
		}

		/// <summary>
		/// 干渉ブロック情報リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Interference")]
		public override List<VnInterference> Interferences
		{
			// Same list as the base class. This override adds the XmlArray attributes that the
			// XmlIgnore base property lacks.
			get { return base.Interferences; }
		}
	}
}
