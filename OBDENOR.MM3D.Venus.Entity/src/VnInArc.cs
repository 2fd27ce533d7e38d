/*
 * Holds one arc of an in-wire base figure as three integer point IDs (start, middle and end) plus
 * a position ID. The element ID itself lives in VnInElement. XmlSerializer writes these values as
 * the StartID, MidID, EndID and PositionID attributes. When reading, it builds the object through
 * the public parameterless constructor and assigns each value through the property setters.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// ベースフィギュアの特徴を表す円弧を表す
	/// </summary>
	[Serializable()]
	public class VnInArc : VnInElement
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

		/// <summary>
		/// 位置ID
		/// </summary>
		private int positionID;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ 
		/// </summary>
		public VnInArc() : this(0, 0, 0)
		{}

		/// <summary>
		/// 端点と中間点を指定するコンストラクタ
		/// </summary>
		public VnInArc(int startPointID, int midPointID, int endPointID) : this(0, startPointID, midPointID, endPointID)
		{}

		/// <summary>
		/// 端点と中間点を指定するコンストラクタ
		/// </summary>
		public VnInArc(int elementID, int startPointID, int midPointID, int endPointID) : base(elementID)
		{
			// The position ID is not set here, so it keeps its default of 0. The parameterless and
			// three-ID constructors both end up here, so they also leave it at 0.
			this.startPointID = startPointID;
			this.midPointID = midPointID;
			this.endPointID = endPointID;
		}

		/// <summary>
		/// 端点と中間点を指定するコンストラクタ
		/// </summary>
		public VnInArc(int elementID, int startPointID, int midPointID, int endPointID, int positionID)
			: base(elementID)
		{
			this.startPointID = startPointID;
			this.midPointID = midPointID;
			this.endPointID = endPointID;
			// Only this constructor sets the position ID, so callers that need a non-zero position
			// must use it or the PositionID setter.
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

		/// <summary>
		/// 位置ID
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
