/*
 * Member type for an in-wire. It adds a VnInWireBaseFigure to the key, name, colour, property list
 * and interference list kept by VnMemberBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// インワイヤを表すクラス
	/// </summary>
	[Serializable()]
	public class VnInWireMember : VnMemberBase
	{
		/// <summary>
		/// ベースフィギュア
		/// </summary>
		private VnInWireBaseFigure baseFigure;

		public VnInWireMember() : this(string.Empty, string.Empty, Color.FromArgb(0, 0, 0))
		{}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VnInWireMember(string memberKey, string name, Color color) : base(memberKey, name, color)
		{
			// Each new member, including one made for deserialization, starts with an empty figure
			// whose outside diameter is 0. The BaseFigure setter can replace it.
			this.baseFigure = new VnInWireBaseFigure();
		}

		/// <summary>
		/// ベースフィギュア
		/// </summary>
		[XmlElement()]
		public VnInWireBaseFigure BaseFigure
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
			// The base class marks this list XmlIgnore. This override re-exposes the same list so
			// it is written as Interferences with Interference items.
			get { return base.Interferences; }
		}
	}
}
