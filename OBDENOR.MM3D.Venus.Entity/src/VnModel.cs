using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Venus.Entity
{
	/// <summary>
	/// モデルクラス
	/// </summary>
	[XmlRoot("Model")]
	[Serializable]
	public class VnModel
	{
		/// <summary>
		/// 工事基本情報
		/// </summary>
		private VnJobInfo jobInfo;

		/// <summary>
		/// ツリー表示をしないプロパティ名リスト
		/// </summary>
		private List<string> notTreePropertyNameList;

		/// <summary>
		/// 部材リスト
		/// </summary>
		private List<VnMemberBase> memberList;

		/// <summary>
		/// 経路線リスト
		/// </summary>
		private List<VnRouteLine> routeLineList;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VnModel()
		{
			// JobInfo stays null until it is set. With XmlSerializer, a null JobInfo is left out
			// of the output, so readers must allow it to be missing.
			jobInfo = null;
			// The list properties have getters only. XmlSerializer fills these existing instances
			// when reading, so the lists must be created here and must never be null.
			notTreePropertyNameList = new List<string>();
			memberList = new List<VnMemberBase>();
			routeLineList = new List<VnRouteLine>();
		}

		/// <summary>
		/// 工事基本情報
		/// </summary>
		public VnJobInfo JobInfo
		{
			get { return jobInfo; }
			set { jobInfo = value; }
		}

		/// <summary>
		/// ツリー表示をしないプロパティ名リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("NotTreePropertyName")]
		public List<string> NotTreePropertyNames
		{
			get { return notTreePropertyNameList; }
		}

		/// <summary>
		/// 部材リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("Member", typeof(VnMember))]
		[XmlArrayItem("PipeMember", typeof(VnPipeMember))]
		[XmlArrayItem("WireMember", typeof(VnWireMember))]
		public List<VnMemberBase> Members
		{
			get { return memberList; }
		}

		/// <summary>
		/// 経路線リスト
		/// </summary>
		[XmlArray()]
		[XmlArrayItem("RouteLine")]
		public List<VnRouteLine> RouteLines
		{
			get { return routeLineList; }
		}
	}
}
