// Apli_DropFile -- ファイルドロップ制御

using System;
using System.Collections;
using System.Windows.Forms;
using VenusViewer;
using Bridge_Library;

namespace Viewer
{
	/// <summary>
	/// Decides whether a drag over the window carries exactly one loadable file and, on drop, opens
	/// that file according to its extension. IsItemsDrag rebuilds the shared static list from the
	/// drag data only when called with bEnter true and keeps it otherwise. Item_Put reads only that
	/// list, so it depends on an earlier call with bEnter true. Plan and DXF files go through the
	/// plan opener, plan folders are unzipped before opening, and batch files go through the batch
	/// loader; FileOpen_PostProc then refreshes the main frame for the opener cases.
	/// </summary>
	class Apli_DropFile
	{
		/// <summary>
		/// Accepted paths from the latest drag entry, shared by both public methods; it holds only
		/// paths ending in .vns, .vnb, .vnp or .dxf, each extension matched only in all-lowercase
		/// or all-uppercase form.
		/// </summary>
		static ArrayList		sx_clDropFileList = new ArrayList();


		//********************************
		// DropFile実行判定
		//********************************
		static public bool IsItemsDrag( System.Windows.Forms.IDataObject clObject, bool bEnter )
		{
			// ドラッグアンドドロップデータ取得
			GetItemList( clObject, bEnter );

			// 読込んでいいファイルの数が１件でない
			if ( sx_clDropFileList.Count != 1 ) {
				// Example: dropping a.vns together with b.png gives a count of 1 and is accepted,
				// while two .vns files give 2 and are refused, as is an empty list.
				return false;
			}

			return true;
		}

		//********************************
		// 格納処理実行
		//********************************
		static public void Item_Put()
		{
			VVL_AnsiString	clBuf = new VVL_AnsiString();

			// 読込んでいいファイルの数が１件でない
			if ( sx_clDropFileList.Count != 1 ) {
				// Returns before the wait cursor is set, so nothing needs resetting on this path.
				return;
			}


			// 格納パス取得
			clBuf.sString = (string)sx_clDropFileList[0];
			// The wait cursor is reset at the end for every file type, including a failed batch
			// load.
			FormControl_MainFrame.SetCursor_Wait();


			//===============================
			// 計画データファイル貼付け
			//===============================
			if ( clBuf.sString.EndsWith(".vns") || clBuf.sString.EndsWith(".VNS") ) {
				// 読込み
				Bridge_Library.Apli_Plan.FileOpen( (int)VVL_FILEOPEN.NEWDATA, clBuf );
				
				FileOpen_PostProc();
			}
			//===============================
			// 計画バッチファイル貼付け
			//===============================
			else if ( clBuf.sString.EndsWith(".vnb") || clBuf.sString.EndsWith(".VNB") ) {
				// 読込み
				int res = Bridge_Library.Apli_Read_Batch.Load( clBuf );
				// A batch file skips FileOpen_PostProc; a nonzero result reports failure in both a
				// message box and the status bar, while success resets the layer tree instead.
				if ( res != 0 ) {
					MessageBox.Show( "ファイルの読込みに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error );
					FormControl_MainFrame.SetStatusText("ファイルの読込みに失敗しました。");
				} else {
					FormControl_MainFrame.SetStatusText("アニメーション実行完了。");
					FormControl_Layer.Form_ResetTree();
				}



			}
			//===============================
			// DXFファイル
			//===============================
			else if ( clBuf.sString.EndsWith(".dxf") || clBuf.sString.EndsWith(".DXF") ) {
				// 格納
				int res = Bridge_Library.Apli_Plan.FileOpen( (int)VVL_FILEOPEN.NEWDATA, clBuf );

				FileOpen_PostProc();
			}
			//===============================
			// 計画データフォルダ
			//===============================
			else if ( clBuf.sString.EndsWith(".vnp") || clBuf.sString.EndsWith(".VNP") ) {
				// Vnpファイルを解凍する
				FormControl_MainFrame.ReadFile_UnZip( clBuf.sString );

				// 読込み
				Bridge_Library.Apli_Plan.FileOpen( (int)VVL_FILEOPEN.NEWPLAN, clBuf );
				
				FileOpen_PostProc();
			}

			// Every path that passes the count check ends with one of the four extensions above,
			// so one branch has always run by this point.
			FormControl_MainFrame.ResetCursor();
		}

		//********************************
		// ファイルロード後の後処理
		//********************************
		static private void FileOpen_PostProc()
		{
			// ファイル読込み後の処理
			FormControl_MainFrame.FileOpen_PostProc();

			// ステータスバーのテキスト変更
			FormControl_MainFrame.SetStatusText("ファイルを読込みました。");

			// タイトルタグバーの変更
			FormControl_MainFrame.UpdateTitleText();
		}

		//********************************
		// ドロップ予定のアイテム取得
		//********************************
		static private void GetItemList( System.Windows.Forms.IDataObject clObject, bool bEnter )
		{
			// ドラッグアンドドロップされたファイルパス
			string[]	arclItemList		= null;

			// ドラッグ開始, 終了時意外
			if ( bEnter == false ) {
				// Calls with bEnter false leave the list from the last entry untouched, which lets
				// a later drop still see it.
				return;
			}

			// 予定リスト初期化
			sx_clDropFileList.Clear();

			// ドロップの認識
			if ( clObject.GetDataPresent( DataFormats.FileDrop ) == false &&
				 clObject.GetDataPresent( DataFormats.Html ) == false &&
				 clObject.GetDataPresent( DataFormats.Text ) == false ) {
				// Without any of the three formats the list stays cleared, so IsItemsDrag returns
				// false.
				return;
			}
			// ドロップファイルアイテム取得
			if ( clObject.GetDataPresent( DataFormats.FileDrop ) ) {
				// ドロップファイル取得
				arclItemList = (string[])clObject.GetData( DataFormats.FileDrop );
			}

			// アイテムがない場合は抜ける
			if ( arclItemList == null || arclItemList.Length <= 0 ) {
				// Html or Text data without FileDrop reaches here with a null array and leaves the
				// list empty.
				return;
			}

			// ウィンドウ内アイテムチェック
			foreach ( string clObjString in arclItemList ) {
				// ファイル投入
				if ( clObjString.EndsWith(".bmp") || clObjString.EndsWith(".BMP") ||
					 clObjString.EndsWith(".jpg") || clObjString.EndsWith(".JPG") ||
					 clObjString.EndsWith(".jepg") || clObjString.EndsWith(".JEPG") ||
					 clObjString.EndsWith(".png") || clObjString.EndsWith(".PNG") ) {
					// 読込むデータとしない

				} else {
					// 計画データファイル貼付け
					if ( clObjString.EndsWith(".vns") || clObjString.EndsWith(".VNS") ) {
						// 格納
						sx_clDropFileList.Add(clObjString);
					}
					// 計画バッチファイル貼付け
					else if ( clObjString.EndsWith(".vnb") || clObjString.EndsWith(".VNB") ) {
						// 格納
						sx_clDropFileList.Add(clObjString);
					}
					// 計画データフォルダ
					else if ( clObjString.EndsWith(".vnp") || clObjString.EndsWith(".VNP") ) {
						// 格納
						sx_clDropFileList.Add(clObjString);
					}
					// DXFファイル
					else if ( clObjString.EndsWith(".dxf") || clObjString.EndsWith(".DXF") ) {
						// 格納
						sx_clDropFileList.Add(clObjString);
					}
				}
			}
		}
	}
}
