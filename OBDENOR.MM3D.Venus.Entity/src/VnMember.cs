/*
 * General member that adds a list of meshes and a list of bolt holes to the data kept by
 * VnMemberBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// 一般部材を表すクラス
	/// </summary>
	[Serializable()]
	public class VnMember : VnMemberBase
	{
		/// <summary>
		/// ベースフィギュア（ボルト穴以外）
		/// </summary>
		private List<VnMesh> meshList;

		/// <summary>
		/// ベースフィギュア（ボルト穴情報）
		/// </summary>
		private List<VnBoltHole> boltList;

		public VnMember() : this(string.Empty, string.Empty, Color.FromArgb(0, 0, 0))
		{}

		public VnMember(string memberKey, string name, Color color) : base(memberKey, name, color)
		{
			// Both lists are created here because their properties have no setter. XML reading
			// adds Mesh and BoltHole items to these instances.
			meshList = new List<VnMesh>();
			boltList = new List<VnBoltHole>();
		}

		/// <summary>
		/// メッシュリスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Mesh")]
		public List<VnMesh> Meshes
		{
			get { return meshList; }
		}

		/// <summary>
		/// ボルト穴リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("BoltHole")]
		public List<VnBoltHole> BoltHoles
		{
			get { return boltList; }
		}

		/// <summary>
		/// 干渉ブロック情報リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Interference")]
		public override List<VnInterference> Interferences
		{
			// Re-exposes the base list, which is XmlIgnore there, as an Interferences array of
			// Interference items.
			get { return base.Interferences; }
		}
	}
}
