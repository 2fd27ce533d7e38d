using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// ベースフィギュアの特徴を表す直線を表す
	/// </summary>
	[Serializable()]
	public class VnInLine : VnInElement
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

		/// <summary>
		/// WireStart, WireEndのどちらか
		/// </summary>
		private int positionID;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ 
		/// </summary>
		public VnInLine() : this(0, 0)
		{}

		/// <summary>
		/// 始端キー、終端キーを指定するコンストラクタ
		/// </summary>
		public VnInLine(int startPointID, int endPointID) : this(0, startPointID, endPointID)
		{}

		/// <summary>
		/// 端点を指定するコンストラクタ
		/// </summary>
		public VnInLine(int elementID, int startPointID, int endPointID) : base(elementID)
		{
			// The constructors with no position leave PositionID at 0.
			this.startPointID = startPointID;
			this.endPointID = endPointID;
		}

		/// <summary>
		/// 端点を指定するコンストラクタ
		/// </summary>
		public VnInLine(int elementID, int startPointID, int endPointID, int positionID)
			: base(elementID)
		{
			this.startPointID = startPointID;
			this.endPointID = endPointID;
			// Only this constructor sets the position.
			this.positionID = positionID;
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

		/// <summary>
		/// WireStart, WireEndのどちらか
		/// </summary>
		[XmlAttribute("PositionID")]
		public int PositionID
		{
			get { return this.positionID; }
			set { this.positionID = value; }
		}

		#endregion
	}
}
