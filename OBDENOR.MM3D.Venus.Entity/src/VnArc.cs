using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// ベースフィギュアの特徴を表す円弧を表す
	/// </summary>
	[Serializable()]
	public class VnArc : VnElement
	{
		#region フィールド

		/// <summary>
		/// 始端基準点ID
		/// </summary>
		private int startPointID;

		/// <summary>
		/// 中央基準点ID
		/// </summary>
		private int midPointID;

		/// <summary>
		/// 終端キー情報
		/// </summary>
		private int endPointID;
		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ 
		/// </summary>
		public VnArc() : this(0, 0, 0)
		{}

		/// <summary>
		/// 端点と中間点を指定するコンストラクタ
		/// </summary>
		public VnArc(int startPointID, int midPointID, int endPointID) : this(0, startPointID, midPointID, endPointID)
		{}

		/// <summary>
		/// 端点と中間点を指定するコンストラクタ
		/// </summary>
		public VnArc(int elementID, int startPointID, int midPointID, int endPointID) : base(elementID)
		{
			// The IDs are stored without checking whether a matching base point exists.
			this.startPointID = startPointID;
			this.midPointID = midPointID;
			this.endPointID = endPointID;
		}
		#endregion

		#region プロパティ定義

		/// <summary>
		/// 始端キー情報
		/// </summary>
		[XmlAttribute("StartID")]
		public int StartPointID
		{
			get { return this.startPointID; }
			set { this.startPointID = value; }
		}

		/// <summary>
		/// 中央キー情報
		/// </summary>
		[XmlAttribute("MidID")]
		public int MidPointID
		{
			get { return this.midPointID; }
			set { this.midPointID = value; }
		}

		/// <summary>
		/// 終端キー情報
		/// </summary>
		[XmlAttribute("EndID")]
		public int EndPointID
		{
			get { return this.endPointID; }
			set { this.endPointID = value; }
		}
		#endregion
	}
}
