using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 파이프 부재의 데이터를 표현합니다.
	/// </summary>
	[Serializable]
	public class MdPipeMember : MdMemberBase
	{
		/// <summary>
		/// 파이프 부재의 원형 단면 정보.
		/// </summary>
		MdPipeBaseFigure baseFigure = null;
		/// <summary>
		/// 입력 시점에 따른 파이프 부재의 형태 정보.
		/// </summary>
		MdPipeEdgeFace edgeFace = null;

		/// <summary>
		/// 파이프 부재의 데이터를 표현하기 위한 기본 생성자.
		/// </summary>
		public MdPipeMember() :
			this(string.Empty, string.Empty) { }
		/// <summary>
		/// 파이프 부재의 데이터를 표현하기 위한 생성자.
		/// </summary>
		/// <param name="memberKey">부재에 지정된 명칭.</param>
		/// <param name="fullName">부재 명칭.</param>
		public MdPipeMember(string memberKey, string fullName) :
			this(memberKey, fullName, string.Empty) { }
		/// <summary>
		/// 파이프 부재의 데이터를 표현하기 위한 생성자.
		/// </summary>
		/// <param name="memberKey">부재에 지정된 명칭.</param>
		/// <param name="fullName">부재 명칭.</param>
		/// <param name="groupName">그룹 명칭.</param>
		public MdPipeMember(string memberKey, string fullName, string groupName) :
			base(memberKey, fullName, groupName)
		{
			// The constructor always creates both parts, so a new member never has a null
			// BaseFigure or EdgeFace; only the setters or deserialization can leave them null.
			this.baseFigure = new MdPipeBaseFigure();
			this.edgeFace = new MdPipeEdgeFace();
		}

		/// <summary>
		/// 파이프 부재의 원형 단면 정보.
		/// </summary>
		[XmlElement]
		public MdPipeBaseFigure BaseFigure
		{
			get { return this.baseFigure; }
			set { this.baseFigure = value; }
		}
		/// <summary>
		/// 입력 시점에 따른 파이프 부재의 형태 정보.
		/// </summary>
		[XmlElement]
		public MdPipeEdgeFace EdgeFace
		{
			get { return this.edgeFace; }
			set { this.edgeFace = value; }
		}

		public bool ValueEquals(MdPipeMember data, double delta)
		{
			if (data == null) return false;
			// MemberKey, FullName and GroupName are compared exactly and must not be null on this
			// side, or Equals throws; the delta applies only to the figure and edge data.
			if (!this.MemberKey.Equals(data.MemberKey)) return false;
			if (!this.FullName.Equals(data.FullName)) return false;
			if (!this.GroupName.Equals(data.GroupName)) return false;

			int propCount = this.Properties.Count;
			if (!propCount.Equals(data.Properties.Count)) return false;
			int i = 0;
			// Properties are matched by position, so the same set in a different order is treated
			// as unequal.
			while (i < propCount)
			{
				MdProperty thisProp = this.Properties[i];
				MdProperty dataProp = data.Properties[i];
				if (!thisProp.ValueEquals(dataProp))
					return false;
				i++;
			}

			// Two null parts count as equal; if only one side is null the members differ.
			if (this.BaseFigure != null && data.BaseFigure != null)
			{
				if (!this.BaseFigure.ValueEquals(data.BaseFigure, delta)) return false;
			}
			else if (!(this.BaseFigure == null && data.BaseFigure == null)) return false;

			if (this.EdgeFace != null && data.EdgeFace != null)
			{
				if (!this.EdgeFace.ValueEquals(data.EdgeFace, delta)) return false;
			}
			else if (!(this.EdgeFace == null && data.EdgeFace == null)) return false;

			return true;
		}

		public object Clone()
		{
			// The constructor already builds fresh default parts, so when this member's part is
			// null the clone keeps that default instead of null, and a later ValueEquals against
			// the original returns false.
			MdPipeMember clone = new MdPipeMember(this.MemberKey, this.FullName, this.GroupName);
			foreach (MdProperty prop in this.Properties)
				clone.Properties.Add((MdProperty)prop.Clone());
			if (this.BaseFigure != null)
				clone.BaseFigure = (MdPipeBaseFigure)this.BaseFigure.Clone();
			if (this.EdgeFace != null)
				clone.EdgeFace = (MdPipeEdgeFace)this.EdgeFace.Clone();
			return clone;
		}
	}
}
