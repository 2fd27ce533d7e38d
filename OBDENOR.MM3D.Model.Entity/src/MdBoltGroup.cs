using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 볼트 홀 그룹의 데이터를 표현합니다.
	/// </summary>
	[Serializable]
	public class MdBoltGroup : MdPointManager, System.ICloneable
	{
		/// <summary>
		/// 볼트 홀 그룹의 고유번호.
		/// </summary>
		int groupID;
		/// <summary>
		/// 볼트 홀 그룹의 데이터 리스트.
		/// </summary>
		List<MdBoltHole> holeList;

		/// <summary>
		/// 볼트 홀 그룹의 데이터를 표현하기 위한 기본 생성자.
		/// </summary>
		public MdBoltGroup() :
			this(0) { }
		/// <summary>
		/// 볼트 홀 그룹의 데이터를 표현하기 위한 생성자.
		/// </summary>
		/// <param name="groupID">볼트 홀 그룹의 고유번호.</param>
		public MdBoltGroup(int groupID)
		{
			this.groupID = groupID;
			this.holeList = new List<MdBoltHole>();
		}

		/// <summary>
		/// 볼트 홀 그룹의 고유번호.
		/// </summary>
		[XmlAttribute("ID")]
		public int BoltGroupID
		{
			get { return this.groupID; }
			set { this.groupID = value; }
		}
		/// <summary>
		/// 볼트 홀 그룹의 데이터 리스트.
		/// </summary>
		[XmlArray]
		[XmlArrayItem("BoltHole")]
		public List<MdBoltHole> BoltHoles
		{
			get { return this.holeList; }
		}

		public bool ValueEquals(MdBoltGroup data, double delta)
		{
			if (data == null) return false;
			if (!this.BoltGroupID.Equals(data.BoltGroupID)) return false;

			// The inherited front, mold and back point lists are compared within delta before the
			// holes, so a point difference returns early.
			if (!base.ValueEquals((MdPointManager)data, delta)) return false;

			int count = this.BoltHoles.Count;
			if (!count.Equals(data.BoltHoles.Count)) return false;
			int i = 0;
			// Holes are matched by position; reordering them makes the groups unequal.
			while (i < count)
			{
				MdBoltHole thisHole = this.BoltHoles[i];
				MdBoltHole dataHole = data.BoltHoles[i];
				if (!thisHole.ValueEquals(dataHole, delta))
					return false;
				i++;
			}

			return true;
		}

		public object Clone()
		{
			// The array is indexed as 0 front, 1 mold, 2 back, matching the three AddRange calls
			// below; changing that order would put points in the wrong lists.
			MdPoint[][] clonePoints = base.GetClonePointsArray();
			MdBoltGroup clone = new MdBoltGroup(this.BoltGroupID);
			clone.FrontPoints.AddRange(clonePoints[0]);
			clone.MoldPoints.AddRange(clonePoints[1]);
			clone.BackPoints.AddRange(clonePoints[2]);
			foreach (MdBoltHole hole in this.BoltHoles)
				clone.BoltHoles.Add((MdBoltHole)hole.Clone());
			return clone;
		}
	}
}
