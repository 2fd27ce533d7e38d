/*
 * Loads each member's inspection record from Bridge_Library into a static in-memory list and
 * serves it to the viewer's forms. ReadInspectData first reads the comma-separated column names,
 * their alignments and the image column name, then rebuilds AllInspectData with one InspectData
 * per member ID, its values placed in column order. GetInspectData searches that list, so
 * ReadInspectData must run first. SelectContorl pushes one member selection to the drawing and the
 * inspection forms, and the ShowImage overloads open pictures in modal viewers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VenusViewer;

namespace Viewer
{
	/// <summary>
	/// 点検記録マネージャクラス
	/// </summary>
	class Apli_InspectManager
	{
		#region クラスのデータメンバ

		/// <summary>
		/// 点検リストの属性リスト
		/// </summary>
		public static string[] InspectPropertyList = null;

		/// <summary>
		/// 点検リストの属性のアラインメント
		/// </summary>
		public static string[] InspectPropertyAlignmentList = null;

		/// <summary>
		/// 点検リストの画像ファイル名のある項目
		/// </summary>
		public static string InspectImageProperty = string.Empty;

		/// <summary>
		/// 点検記録情報クラスのリスト
		/// </summary>
		public static List<InspectData> AllInspectData = new List<InspectData>();

		#endregion クラスのデータメンバ

		#region 関数

		#region 点検データ関係

		/// <summary>
		/// 点検データの読込
		/// </summary>
		public static unsafe void ReadInspectData()
		{
			VVL_LONGs Ids = new VVL_LONGs();

			VVL_AnsiString InspectListPropertyData = new VVL_AnsiString();
			VVL_AnsiString Data = new VVL_AnsiString();

			VVL_AnsiString MaterialsTreeTitle = new VVL_AnsiString();
			VVL_AnsiString BrgNo = new VVL_AnsiString();
			VVL_AnsiString SideNo = new VVL_AnsiString();

			Bridge_Library.Apli_Inspect.GetInspectListPropertyData( InspectListPropertyData );
			InspectPropertyList = InspectListPropertyData.sString.Split( ',' );

			Bridge_Library.Apli_Inspect.GetInspectListPropertyAlignmentData( InspectListPropertyData );
			InspectPropertyAlignmentList = InspectListPropertyData.sString.Split( ',' );

			// This list copy lets IndexOf map an entry's key to its column; if a column name is
			// duplicated, the first one wins.
			List<string> InspectPropertyListLOWs = InspectPropertyList.ToList<string>();

			Bridge_Library.Apli_Inspect.GetInspectImagePropertyData( InspectListPropertyData );
			InspectImageProperty = InspectListPropertyData.sString;

			// The list is cleared first so that a repeated call replaces the records instead of
			// appending duplicates.
			AllInspectData.Clear();

			Bridge_Library.Apli_InspectData.GetAllData( Ids );

			int MemberId;
			string TempMemberTitle;
			string[] TempSplitData1 = null;
			string[] TempSplitData2;
			int PropertyIndex;
			List<string> TempImage = new List<string>();

			for( uint i = 0; i < Ids.nCount; ++i )
			{
				MemberId = Ids.Get( i );

				Bridge_Library.Apli_InspectData.GetData( MemberId, Data );

				Data.sString.ToString();

				// TempImage is shared by all members, so it is emptied for each one; ToArray below
				// stores a separate copy.
				TempImage.Clear();

				// A fresh array is made per member with one slot per column; columns with no value
				// in the data stay null.
				TempSplitData1 = new string[InspectPropertyListLOWs.Count];

				// 点検表示データを分割・詰込
				foreach( string e in Data.sString.Split( ',' ) )
				{
					// Each entry must be key=value; an entry such as "A=1=2", or one without '=',
					// does not split into two parts and is skipped.
					TempSplitData2 = e.Split( '=' );

					if( TempSplitData2.Length != 2 ) continue;

					// Example: with columns "A,B,C" and data "B=1,X=2,C=3", DispData becomes
					// [null, "1", "3"]; X is dropped unless it is the image column, and a key
					// repeated in the data keeps its last value.
					PropertyIndex = InspectPropertyListLOWs.IndexOf( TempSplitData2[0] );

					if( PropertyIndex >= 0 )
					{
						TempSplitData1[PropertyIndex] = TempSplitData2[1];
					}

					// 画像ファイル名の項目
					if( TempSplitData2[0].Equals( InspectImageProperty ) )
					{
						// Image entries are collected in data order, so one member can have
						// several pictures, even when the image column is also a display column.
						TempImage.Add( TempSplitData2[1] );
					}
				}

				// This is reset per member, so the name stays empty whenever GetMemberData returns
				// non-zero.
				TempMemberTitle = string.Empty;

				// 属性テーブルの属性リストより、必要な部分を取り出し
				if( VVL_ReadData_XML_Bridge.GetMemberData( MemberId, null, null, MaterialsTreeTitle, BrgNo, SideNo, null, null, null ) == 0 )
				{
					TempMemberTitle = MaterialsTreeTitle.sString;
				}

				// PictPath is null rather than an empty array when no image entry was found.
				AllInspectData.Add( new InspectData()
				{
					EntyId = MemberId,
					DispData = TempSplitData1,
					PictPath = ( TempImage.Count.Equals( 0 ) ? null : TempImage.ToArray() ),
					PictName = TempMemberTitle
				} );
			}
		}

		/// <summary>
		/// 点検データ情報取得
		/// </summary>
		/// <param name="entyId">部材ID</param>
		/// <returns>点検記録情報クラス</returns>
		public static InspectData GetInspectData( int entyId )
		{
			// Returns null when no record has the ID, and returns the first record if several
			// share it.
			return AllInspectData.FirstOrDefault<InspectData>( p => p.EntyId.Equals( entyId ) );
		}

		/// <summary>
		/// 指定IDを図面ビューに表示
		/// </summary>
		/// <param name="iEntyId">部材ID</param>
		public static void SelectContorl( int iEntyId)
		{
			// The member is selected in the drawing first. The inspection list, info panel, image
			// list and copy-model tree then move to the same ID. Focus returns to the main view,
			// and the redraw comes last.
			Bridge_Library.Apli_Data.PickControl( (int)Bridge_Library.PICK_TYPE.NORMAL, null, null, iEntyId, null );

			FormControl_Inspect.SelectItem( iEntyId );

			FormControl_InspectInfo.SelectItem( iEntyId );

			FormControl_InspectImageList.SelectItem( iEntyId );

			FormControl_CopyModel.Form_SelectTreeItem( iEntyId );

			FormControl_MainView.SetFocus();

			Apli_View.Redraw();
		}

		/// <summary>
		/// 指定ファイルを表示
		/// </summary>
		/// <param name="sPath">画像ファイルのパスを含むファイル名</param>
		public static void ShowImage( string sPath )
		{
			// An empty path returns silently. A missing file, or any exception while the viewer
			// opens, is reported in an error box instead of propagating.
			if( sPath == string.Empty ) return;

			if( File.Exists( sPath ) )
			{
				try
				{
					using( ImageViewer.ImageViewLight image = new ImageViewer.ImageViewLight( sPath ) )
					{
						image.ShowDialog();
					}
				}
				catch
				{
					MessageBox.Show( string.Format( "画像ファイルが表示できません。\n{0}", sPath ), "画像表示エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			else
			{
				MessageBox.Show( string.Format( "画像ファイルが見つかりません。\n{0}", sPath ), "画像表示エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// 指定ファイルを表示
		/// </summary>
		/// <param name="sPath">画像ファイルのパスを含むファイル名配列</param>
		/// <param name="selectIndex">最初に選択する画像データ</param>
		public static void ShowImage( string[] sPath, int selectIndex )
		{
			// A null or empty array returns without a message; selectIndex is passed on as the
			// picture to show first.
			if( sPath == null || sPath.Length.Equals( 0 ) ) return;

			try
			{
				using( ImageViewer.ImageViewer image = new ImageViewer.ImageViewer( sPath, selectIndex ) )
				{
					image.ShowDialog();
				}
			}
			catch
			{
				MessageBox.Show( string.Format( "画像ファイルが表示できません。\n{0}", sPath ), "画像表示エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		#endregion 点検データ関係

		#endregion 関数

		#region クラス

		/// <summary>
		/// 点検記録情報クラス
		/// </summary>
		public class InspectData
		{
			#region プロパティ

			/// <summary>
			/// 部材ID
			/// </summary>
			public int EntyId { get; set; }

			/// <summary>
			/// 表示データ
			/// </summary>
			public string[] DispData { get; set; }

			/// <summary>
			/// 画像ファイルパス
			/// </summary>
			public string[] PictPath { get; set; }

			/// <summary>
			/// 部材名称
			/// </summary>
			public string PictName { get; set; }

			#endregion プロパティ

			#region コンストラクタ

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public InspectData()
			{
				EntyId = -1;

				DispData = null;

				PictPath = null;

				PictName = string.Empty;
			}

			#endregion コンストラクタ
		}

		#endregion クラス
	}
}
