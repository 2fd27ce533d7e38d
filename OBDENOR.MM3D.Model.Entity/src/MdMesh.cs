using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 판부재의 테두리 정보를 표현합니다.
	/// </summary>
	[Serializable]
	public class MdMesh : System.ICloneable
	{
		/// <summary>
		/// Mesh의 고유번호.
		/// </summary>
		int meshID;
		/// <summary>
		/// Mesh의 Element 정보.
		/// </summary>
		List<MdElement> elementList;

		/// <summary>
		/// 판부재의 테두리 정보를 표현하기 위한 기본 생성자.
		/// </summary>
		public MdMesh() :
			this(0) { }
		/// <summary>
		/// 판부재의 테두리 정보를 표현하기 위한 생성자.
		/// </summary>
		/// <param name="meshID">Mesh 고유번호.</param>
		public MdMesh(int meshID)
		{
			this.meshID = meshID;
			// The list is created here and Elements has no setter, so it is never null and
			// XmlSerializer fills the existing list on load.
			this.elementList = new List<MdElement>();
		}

		/// <summary>
		/// Mesh의 고유번호.
		/// </summary>
		[XmlAttribute("ID")]
		public int MeshID
		{
			get { return this.meshID; }
			set { this.meshID = value; }
		}
		/// <summary>
		/// Mesh의 Element 정보.
		/// </summary>
		[XmlArray]
		[XmlArrayItem("Line", Type = typeof(MdLine))]
		[XmlArrayItem("Arc", Type = typeof(MdArc))]
		[XmlArrayItem("Circle", Type = typeof(MdCircle))]
		public List<MdElement> Elements
		{
			get { return this.elementList; }
		}

		public bool ValueEquals(MdMesh data)
		{
			if (data == null) return false;
			if (!this.MeshID.Equals(data.MeshID)) return false;

			// Elements are compared in order with no tolerance, because an element holds only
			// integer point IDs.
			int count = this.Elements.Count;
			if (!count.Equals(data.Elements.Count)) return false;
			int i = 0;
			while (i < count)
			{
				MdElement thisElem = this.Elements[i];
				MdElement dataElem = data.Elements[i];
				if (!thisElem.ValueEquals(dataElem))
					return false;
				i++;
			}

			return true;
		}

		public object Clone()
		{
			MdMesh clone = new MdMesh(this.MeshID);
			// Each element is deep-copied, so editing the clone never changes this mesh.
			foreach (MdElement elem in this.Elements)
				clone.Elements.Add((MdElement)elem.Clone());
			return clone;
		}
	}
}
