/*
 * One mesh of a general member. It holds an ID numbered within the member, a type string written
 * as the attribute TYPE, and a list of points written as Point items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable]
	public class VnMesh
	{
		/// <summary>
		/// 部材内の通し番号
		/// </summary>
		private int meshID;

		/// <summary>
		/// メッシュタイプ 
		/// </summary>
		private string meshType;

		/// <summary>
		/// 点リスト
		/// </summary>
		private List<VnPoint> pointList;

		public VnMesh() : this(0)
		{
			meshType = "";
		}

        public VnMesh(int meshID)
		{
			this.meshID = meshID;
			this.meshType = "";
			// The point list has no setter, so every constructor creates it for XML reading to
			// fill.
			pointList = new List<VnPoint>();
		}

		public VnMesh(int meshID, string meshType)
		{
			this.meshID = meshID;
			this.meshType = meshType;
			pointList = new List<VnPoint>();
		}
		/// <summary>
		/// 部材内の通し番号
		/// </summary>
		[XmlAttribute("ID")]
		public int MeshID
		{
			get { return meshID; }
			set { meshID = value; }
		}

		/// <summary>
		/// メッシュタイプ
		/// </summary>
		[XmlAttribute("TYPE")]
		public string MeshType
		{
			get { return meshType; }
			set { meshType = value; }
		}

		/// <summary>
		/// 点リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Point")]
		public List<VnPoint> Points
		{
			get { return pointList; }
		}
	}
}
