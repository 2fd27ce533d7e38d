using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Model.Entity
{
	/// <summary>
	/// 부재 형식 데이터.
	/// </summary>
	[Serializable]
	public class MdMemberTypeProperty : MdProperty, System.ICloneable
	{
		/// <summary>
		/// 부재 형식 데이터를 표현하기 위한 기본 생성자.
		/// </summary>
		public MdMemberTypeProperty() { }
		/// <summary>
		/// 부재 형식 데이터를 표현하기 위한 생성자.
		/// </summary>
		/// <param name="propertyName">부재 형식 명칭.</param>
		/// <param name="memberTypeName">부재 형식.</param>
		public MdMemberTypeProperty(string propertyName, string memberTypeName) :
			base(propertyName, memberTypeName) { }

		/// <summary>
		/// 부재 형식 명칭.
		/// </summary>
		[XmlIgnore]
		public string MemberTypeName
		{
			// MemberTypeName is only another name for Value; it is ignored by XML so the data is
			// written once.
			get { return base.Value; }
			set { base.Value = value; }
		}

		/// <summary>
		/// 값을 가져오거나 설정합니다.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[XmlText]
		public override string Value
		{
			get { return base.Value; }
			set { base.Value = value; }
		}

		public bool ValueEquals(MdMemberTypeProperty data)
		{
			return base.ValueEquals(data);
		}

		public override object Clone()
		{
			// Name and Value are passed through the constructor, so the clone copies only what the
			// base constructor sets.
			MdMemberTypeProperty clone = new MdMemberTypeProperty(this.Name, this.Value);
			return clone;
		}
	}
}
