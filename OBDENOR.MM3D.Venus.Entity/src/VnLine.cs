using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// ベースフィギュアの特徴を表す直線を表す
	/// </summary>
	[Serializable()]
	public class VnLine : VnElement
	{
		#region フィールド

		/// <summary>
		/// 始端キー情報
		/// </summary>
		private int startPointID;

		/// <summary>
		/// 終端キー情報
		/// </summary>
		private int endPointID;
		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ 
		/// </summary>
		public VnLine() : this(0, 0)
		{}

		/// <summary>
		/// 始端キー、終端キーを指定するコンストラクタ
		/// </summary>
		public VnLine(int startPointID, int endPointID) : this(0, startPointID, endPointID)
		{}

		/// <summary>
		/// 端点を指定するコンストラクタ
		/// </summary>
		public VnLine(int elementID, int startPointID, int endPointID) : base(elementID)
		{
			// The endpoint IDs are not checked against BasePoints.
			this.startPointID = startPointID;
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
