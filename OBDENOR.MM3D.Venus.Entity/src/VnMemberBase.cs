/*
 * Common data of every member type: key, display name, colour, a name/value property list and an
 * interference list. Key and name are normalized so null becomes empty. The Color value is hidden
 * from XML and travels through ColorString as an "R,G,B" attribute. The interference list is
 * XmlIgnore here, so it is written only where a subclass overrides Interferences with array
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// 部材に関する基底クラス
	/// </summary>
	[Serializable]
	public abstract class VnMemberBase
	{
		/// <summary>
		/// 部材Key(例："111_111_111_1111111")
		/// </summary>
		private string memberKey;

		/// <summary>
		/// 表示名称
		/// </summary>
		private string name;

		/// <summary>
		/// 色(R,G,B : 0 ～ 255)
		/// </summary>
		private Color color;

		/// <summary>
		/// プロパティリスト
		/// </summary>
		private List<VnProperty> propertyList;

		/// <summary>
		/// 干渉ブロック情報リスト
		/// </summary>
		private List<VnInterference> interferenceList;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="memberKey">部材Key</param>
		/// <param name="name">表示名称</param>
		/// <param name="color">色</param>
		public VnMemberBase(string memberKey, string name, Color color)
		{
			if (memberKey == null)
			{
				this.memberKey = string.Empty;
			}
			else
			{
				this.memberKey = memberKey;
			}

			if (name == null)
			{
				this.name = string.Empty;
			}
			else
			{
				this.name = name;
			}

			this.color = color;

			this.propertyList = new List<VnProperty>();
			this.interferenceList = new List<VnInterference>();
		}

		/// <summary>
		/// 部材Key
		/// </summary>
		[XmlAttribute("Key")]
		public string MemberKey
		{
			get { return memberKey; }
			set
			{
				if (value == null)
				{
					memberKey = string.Empty;
				}
				else
				{
					memberKey = value;
				}
			}
		}

		/// <summary>
		/// 表示名称
		/// </summary>
		[XmlAttribute()]
		public string Name
		{
			get { return name; }
			set
			{
				if (value == null)
				{
					name = string.Empty;
				}
				else
				{
					name = value;
				}
			}
		}

		/// <summary>
		/// 色
		/// </summary>
		[XmlIgnore()]
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Serialization-only view of the colour, hidden from the property grid and from
		/// IntelliSense.
		/// </summary>
		[XmlAttribute("Color")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ColorString
		{
			get
			{
				// Writes decimal R, G and B separated by commas; red 255, green 128, blue 0 gives
				// "255,128,0". Alpha is not written.
				StringBuilder tmpColor = new StringBuilder(this.color.R.ToString());
				tmpColor.Append(",").Append(this.color.G.ToString()).Append(",").Append(this.color.B.ToString());
				return tmpColor.ToString();
			}
			set
			{
				byte _r = 0;
				byte _g = 0;
				byte _b = 0;

				// Null or empty text leaves all three channels at 0, which gives black.
				if (( value != null ) && ( ! value.Equals(string.Empty) ))
				{
					string[] tmpColor = value.Split(',');
					// Only text with exactly three comma-separated parts is used; "10,20" has two
					// parts and also gives black.
					if (tmpColor.Length.Equals(3))
					{
						// A part that does not parse as 0 to 255 yields 0 for that channel. So "
						// 10, 20 ,abc" gives (10, 20, 0), and "300,0,0" gives black.
						byte.TryParse(tmpColor[0].Trim(), out _r);
						byte.TryParse(tmpColor[1].Trim(), out _g);
						byte.TryParse(tmpColor[2].Trim(), out _b);
					}
				}
				// FromArgb with three values makes the colour fully opaque, whatever alpha the old
				// colour had.
				this.color = Color.FromArgb(_r, _g, _b);
			}
		}

		/// <summary>
		/// プロパティリスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Property")]
		public List<VnProperty> Properties
		{
			get { return propertyList; }
		}

		/// <summary>
		/// 干渉ブロック情報リスト
		/// </summary>
		[XmlIgnore()]
		public virtual List<VnInterference> Interferences
		{
			get { return interferenceList; }
		}
	}
}
