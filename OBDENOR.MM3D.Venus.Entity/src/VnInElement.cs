using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// ベースフィギュアの特徴を表す要素のベースクラス(円弧 or 直線)
	/// </summary>
	[Serializable()]
	public abstract class VnInElement
	{
		#region フィールド

		/// <summary>
		/// 要素ID
		/// </summary>
		private int elementID;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ 
		/// </summary>
		public VnInElement()
			: this(0)
		{}

		/// <summary>
		/// 要素IDを指定するコンストラクタ
		/// </summary>
		public VnInElement(int elementID)
			: base()
		{
			// The ID defaults to 0 when no ID is given.
			this.elementID = elementID;
		}

		#endregion

		#region プロパティ定義

		/// <summary>
		/// 要素ID
		/// </summary>
		[XmlAttribute("ID")]
		public int ElementID
		{
			get { return this.elementID; }
			set { this.elementID = value; }
		}

		#endregion
	}
}
