/*
 * Records one interference or proximity hit between a part of this member and a part of another
 * member. It holds both sides' mesh or element IDs, the other member's key, a near flag, a length
 * and the location as three strings. XmlSerializer writes every value as an attribute: SelfID,
 * TargetKey, TargetID, IsNear, Length, X, Y and Z.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	[Serializable]
	public class VnInterference
	{
		private int selfMeshOrElementID;// 自部材のメッシュor要素ID
		private string targetMemberKey;// 干渉先部材Key（例："111_111_111_1111111"）
		private int targetMeshOrElementID;// 相手部材のメッシュID or 工程表要素ID
		private bool isNear;// 近接判定がONならtrue
		private Double length;// 干渉長あるいは近接長さ
		private string x;// 干渉部位座標X(数字もしくは誤差表示）
		private string y;// Y
		private string z;// Z

		/// <summary>
		/// Parameterless form used when reading XML. The target key and all three coordinates start
		/// as empty strings, and the IDs and length start at 0.
		/// </summary>
		public VnInterference()
			: this(0, string.Empty, 0, false, 0.0, string.Empty, string.Empty, string.Empty)
		{
		}

		public VnInterference(int selfMeshOrElementID, string targetMemberKey, int targetMeshOrElementID, bool isNear, Double length, string x, string y, string z)
		{
			this.selfMeshOrElementID = selfMeshOrElementID;

			// A null key is stored as empty, the same rule the setter applies, so TargetMemberKey
			// never returns null.
			if (targetMemberKey == null)
			{
				this.targetMemberKey = string.Empty;
			}
			else
			{
				this.targetMemberKey = targetMemberKey;
			}

			this.targetMeshOrElementID = targetMeshOrElementID;
			this.isNear = isNear;
			this.length = length;
			// Coordinates are stored exactly as passed, with no conversion or null check, unlike
			// the target key; text such as "12.5" stays a string here.
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// 自部材のメッシュor要素ID
		/// </summary>
		[XmlAttribute("SelfID")]
		public int SelfMeshOrElementID
		{
			get { return this.selfMeshOrElementID; }
			set { this.selfMeshOrElementID = value; }
		}

		/// <summary>
		/// 干渉先部材のキー（例："111_111_111_111111"）
		/// </summary>
		[XmlAttribute("TargetKey")]
		public string TargetMemberKey
		{
			get { return this.targetMemberKey; }
			set
			{ 
				if (value == null)
				{
					this.targetMemberKey = string.Empty;
				}
				else
				{
					this.targetMemberKey = value;
				}
			}
		}

		/// <summary>
		/// 相手部材のメッシュID or 工程表要素ID
		/// </summary>
		[XmlAttribute("TargetID")]
		public int TargetMeshOrElementID
		{
			get { return this.targetMeshOrElementID; }
			set { this.targetMeshOrElementID = value; }
		}

		/// <summary>
		/// 近接判定がONならtrue
		/// </summary>
		[XmlAttribute()]
		public bool IsNear
		{
			get { return isNear; }
			set { isNear = value; }
		}

		/// <summary>
		/// 干渉長さ　または　近接距離
		/// </summary>
		[XmlAttribute()]
		public Double Length
		{
			get { return length; }
			set { length = value; }
		}

		/// <summary>
		/// 干渉座標X 
		/// </summary>
		[XmlAttribute()]
		public string X
		{
			get { return x; }
			set { x = value; }
		}

		/// <summary>
		/// 干渉座標Y
		/// </summary>
		[XmlAttribute()]
		public string Y
		{
			get { return y; }
			set { y = value; }
		}

		/// <summary>
		/// 干渉座標Z
		/// </summary>
		[XmlAttribute()]
		public string Z
		{
			get { return z; }
			set { z = value; }
		}
	}
}
