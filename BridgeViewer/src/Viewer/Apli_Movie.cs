/*
 * Records movie frames as numbered JPEG files in a temporary plan folder and later assembles them
 * into a video through VVL_Movie. Movie_Init prepares the folder, and MovieState turns recording
 * on or off, locking the main frame size while recording is on. During recording,
 * Movie_GetImagePath hands out the next frame file name. CreateMovie gathers every frame file,
 * picks an optional codec through Movie_GetCompressType, and reports progress to the wait window
 * through Movie_Callback. All these methods share the frame counter and the last recorded window
 * size as static state.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using Bridge_Library;
using VenusViewer;

namespace Viewer
{
	//====================================================================================
	// ムービー関係
	//====================================================================================
	class Apli_Movie
	{
		/// <summary>
		/// True while recording; Movie_GetImagePath returns an empty path whenever this is false.
		/// </summary>
		private static bool sx_bMovieRec = false;
		/// <summary>
		/// Number of frame names handed out so far; it drives both the shown recording length and
		/// the number in the next frame file name.
		/// </summary>
		private static int sx_iFileCnt = 0;
		private static string sx_sImageExt = ".jpg";
        private static Int32 sx_iAntiAlias;

		/// <summary>
		/// Main frame size saved when recording last stopped. -1 means no recording has stopped
		/// yet, so MovieState skips the size check; Movie_Init leaves these values untouched.
		/// </summary>
		private static Int32 sx_iMovieWid = -1;
		private static Int32 sx_iMovieHgt = -1;

		public static void Movie_Init()
		{
			sx_bMovieRec = false;
			sx_iFileCnt = 0;
			sx_iAntiAlias = 0;
			String sPath = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.MovieTemp);	// 画像格納場所
			// A newly created folder has nothing to clear, so the clear step and its
			// recording-time refresh are only reached when the folder already existed.
			if (!Directory.Exists(sPath))
			{// あん目当てのフォルダなければ作っちゃうもんねー
				Directory.CreateDirectory(sPath);
				return;
			}
			Movie_ClearTempImage();
		}

		//====================================================================================
		// ムービー終了処理
		//====================================================================================
		public static void Movie_Term()
		{
		}

        //====================================================================================
		// ムービー録画モードON/OFF
		//====================================================================================
		public static int MovieState(bool bOn)
		{
			int iWid, iHgt;
			if (bOn)
			{
				FormControl_MainFrame.GetFormSize(out iWid, out iHgt);

				// Frames from an earlier take were captured at the saved size, and this prompt
				// keeps two frame sizes from ending up in one folder.
				if (sx_iMovieWid != -1 && sx_iMovieHgt != -1)
				{// サイズが異なる場合、画像サイズが異なりますよって聞かないとねー！
					if (iWid != sx_iMovieWid || iHgt != sx_iMovieHgt)
					{
						String sMsg = "画面サイズが前回録画時から変わっています。\n前回録画内容を消去して取り直しますか？\n※「いいえ」を押すと前回録画時の画面サイズに変更されます。";
						if (MessageBox.Show(sMsg, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							// Yes discards the old frames and restarts the counter at zero; No
							// returns -1 without starting recording.
							Movie_ClearTempImage();
						}
						else
						{
							return -1;
						}
					}
				}
				sx_bMovieRec = true;
				// Locking the size keeps every frame of this take at one size, which CreateMovie
				// depends on because it reads the size from a single file.
				FormControl_MainFrame.SizeChange_Locked(true);
			}
			else
			{
				sx_bMovieRec = false;
				FormControl_MainFrame.SizeChange_Locked(false);

				// 各種情報を記録
				FormControl_MainFrame.GetFormSize(out iWid, out iHgt);
				sx_iMovieWid = iWid;
				sx_iMovieHgt = iHgt;
			}
			return 0;
		}

		//====================================================================================
		// ムービー作成用テンポラリ画像削除
		//====================================================================================
		public static void Movie_ClearTempImage()
		{
			sx_iFileCnt = 0;
			Apli_Plan.ClearPlanPath(Apli_Plan.PATH_TYPE.MovieTemp);
			Movie_SetRecordingTime();
		}

		//====================================================================================
		// ムービー録画時間情報設定
		// フレーム数 / L_iFramePerSecond = 録画予想時間（秒）
		//====================================================================================
		public static void Movie_SetRecordingTime()
		{
			int iMin;
			int iSec;
			int iSumSec;
			int iFramePerSecond = FormControl_Debug.Movie_GetFPS();

			String sInfo = "録画時間は";
			// Integer division truncates: 1830 frames at 30 fps give 61 seconds, shown as 1 min 1
			// sec; 20 frames give 0 and the under-one-second text.
			iSumSec = sx_iFileCnt / iFramePerSecond;
			if (iSumSec >= 60)
			{
				iMin = iSumSec / 60;
				iSec = iSumSec - (iMin * 60);
				sInfo += iMin;
				sInfo += "分";
				sInfo += iSec;
				sInfo += "秒です。";
			}
			else if (iSumSec == 0)
			{
				sInfo += "1秒未満です。";
			}
			else
			{
				sInfo += iSumSec;
				sInfo += "秒です。";
			}
			FormControl_Debug.Movie_SetRecordingime(sInfo);
		}

		//====================================================================================
		// ムービー録画実行 本体
		//====================================================================================
		public unsafe static void CreateMovie(bool bCompress, int iFramePerSec, string sOutFile)
		{
			int iWidth;
			int iHeight, iSec;
			string sWork;
            string sDir;

			string[] sFileList;

			Int32 iRC;
			VVL_FLAG uiCompress = new VVL_FLAG();
			VVL_AnsiString vsImageFile = new VVL_AnsiString();
			VVL_AnsiString vsOutFile = new VVL_AnsiString();
			VVL_AnsiString vsWork = new VVL_AnsiString();

			VVL_LONGs vViewList = new VVL_LONGs();
			VVL_TStringList vLayerName = new VVL_TStringList();

			// Movie_Callback, which writes progress into the wait window, is handed to Create as
			// its progress callback.
			VVL_Delegate_CallBack_Movie vCallback = Movie_Callback;

			iWidth = 0;	// 平面画像チェック用
			iHeight = 0;// 平面画像チェック用

			// Each frame file is listed with this value as its hold time, so every layer gets the
			// same duration.
			iSec = 1;	// 1フレームと同じレイヤで1秒静止させます

			// テンポラリフォルダからファイル一覧を取る
			vsWork.sString = "";
            sWork = "";
			// With compression on, the codec name travels to Create in vsWork. If no listed codec
			// is available, the method returns before any window is shown or file is read.
			if( bCompress )
			{// 圧縮コーデックを指定？ DBからユーザが指定したと思われる圧縮情報を取得
				uiCompress = VVL_FLAG.VVC_ON;
				vsWork.sString = Movie_GetCompressType();
 
				// 圧縮コーデックがビューワで対応していない！
				if (vsWork.sString == "")
				{
					return;
				}
			}
			else
			{
				uiCompress = VVL_FLAG.VVC_OFF;
			}

			// フォルダ解析
			sFileList = Directory.GetFiles(
					Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.MovieTemp),
					"*" + sx_sImageExt,		// ファイル名のフィルタリングで使われる文字列。*を使う部分はワイルドカードにできます！
					SearchOption.AllDirectories
				);

			// Nothing recorded means no movie and no message.
			if (sFileList.Length == 0) { return; }	// ファイルがないんだったらなんもしてやれんのじゃ

			//-----------------------------
			// 録画中です
			//----------------
			FormControl_Wait.SetMainText( "動画作成中です...");
            FormControl_Wait.Show();
			//-----------------------------

			foreach (string sFile in sFileList)
			{
                // 最初のファイルを参照しておく
				if (sWork == "") {
                    // The first file found supplies the movie's width and height for all frames.
                    sWork = sFile;
                }

				// レイヤーに画像を登録
				vLayerName.Add(sFile);
				vViewList.Add( iSec );
			}

			// ファイルで最初に見つけたやつから大きさを取るカナ
			vsImageFile.sString = sWork;
			VVL_Image.GetImageSize(vsImageFile, &iWidth, &iHeight);

			// GO!
			vsOutFile.sString = sOutFile;
			// Any non-zero return code from Create is treated as failure.
			iRC = VVL_Movie.Create(
				iWidth,
				iHeight,
				uiCompress,
				vsWork,
				iFramePerSec,
				vViewList,
				vLayerName,
				vsOutFile,
                vCallback);

			//-------------------------------
			// 待ち受け終了
			//----------------
			if (iRC != 0)
			{
				FormControl_Wait.Hide();
				MessageBox.Show("動画作成に失敗しました。", "動画作成", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			FormControl_Wait.Hide();
			//-------------------------------
			MessageBox.Show("動画を作成しました。");

            // Explorerを開く
            sDir = Path.GetDirectoryName(sOutFile);
            // Opens the folder that holds the output file.
            Process.Start(sDir);
		}

		public static Int32 Movie_Callback(Int32 iIndex, Int32 iCnt)
		{
			// 進捗窓に進捗を表示する
			string sMessage;

			// Turns the zero-based index passed in into a one-based number for the "layer n / m"
			// text.
			iIndex += 1;
			sMessage = String.Format("レイヤー {0} / {1}", iIndex.ToString(), iCnt.ToString());
			FormControl_Wait.SetSubText(sMessage);
			FormControl_Wait.SetProgress(100 * (iIndex+1) / iCnt);
			return (0);
		}

		//------------------------------------
		// ムービー用画像ファイル数取得
		//------------------------------------
		public static void Movie_GetFileCnt( out Int32 iFileCnt )
		{
            iFileCnt = sx_iFileCnt;
		}

		//---------------
		// 取得 (ﾀﾞｰﾝ
		//---------------
		public static void Movie_GetFlag(out bool bFlag, out Int32 iAntiAlias)
		{
			bFlag = sx_bMovieRec;
            iAntiAlias = sx_iAntiAlias;		// アンチエイリアス
		}



		//------------------------------------
		// ムービー用画像出力パス取得
		//------------------------------------
		public static Int32 Movie_GetImagePath(out String sPath, bool bCntPlus )
		{
			//-------------
			// 記録しない
            //-------------
			sPath = "";
			// When not recording, returns success with an empty path, so callers must check the
			// path before writing.
			if (!sx_bMovieRec) {
				return (0);
			}
			//-------------
			// 記録する
            //-------------
			if (sx_iFileCnt >= 10000)
			{// 1万枚を超えたら保存しません…
				// Caps the folder at 10000 frames; -1 tells the caller that this frame was not
				// taken.
				return (-1);
			}

			Int32 i;
			string sWork;
			string sBaseFile;
			string sTemp;
			sBaseFile = "Image";

			sWork = sx_iFileCnt.ToString();
			i = sWork.Length;

			// Pads the counter to five digits: count 42 has length 2, so three zeros are added,
			// giving Image00042.jpg. The 10000 cap keeps every number within five digits.
			for( ; i < 10-5; i++ ){
				sBaseFile = sBaseFile + "0";
			}
			sBaseFile = sBaseFile + sx_iFileCnt;
			sBaseFile = sBaseFile + sx_sImageExt;
			sTemp = Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.MovieTemp), sBaseFile);

            sPath = sTemp;
			// Passing false returns the same name again on the next call, so a caller can learn
			// the path without using up a frame number.
			if (bCntPlus)
			{
				sx_iFileCnt++;
			}
			return (0);
		}

		//====================================================================================
		// 圧縮情報の取得
		// 使用可能な圧縮コーデックの中でDB登録されているものを取ります
		//====================================================================================
		public static string Movie_GetCompressType()
		{
			VVL_AnsiString vsWork = new VVL_AnsiString();

			uint index;
			string sRead;
			string sTable;
			string sCompress;
			string sWork;

			VVL_TStringList vList = new VVL_TStringList();

			sWork = "";
			sCompress = "";
			// 圧縮の一覧を取る
			VVL_Movie.GetCompress(vList);

			// あった！
			if (vList.nCount != 0)
			{// 圧縮情報のテーブルを作っておく
				// Only reached when the library reports at least one codec.
				sTable = Path.Combine(Application.StartupPath, "SystemEnv", "DefaultTable", "Compress.txt");
				if (File.Exists(sTable))
				{
					// The table is read as Shift_JIS, and each line must equal a codec name
					// exactly.
					using (StreamReader reader = new StreamReader(sTable, System.Text.Encoding.GetEncoding("Shift_JIS")))
					{
						while ((sRead = reader.ReadLine()) != null)
						{
							// Lines are checked in file order, so the first table line that
							// matches any available codec wins; the file's order acts as the
							// priority.
							for (index = 0; index < vList.nCount; index++)
							{
								sWork = vList.Get(index);
								if (sRead == sWork)
								{// みっけ
									sCompress = sRead;
									return sCompress;
								}
							}
						}
					}
				}
			}
			// Empty when there are no codecs, no table file or no match, and CreateMovie then
			// gives up.
			return sCompress;
		}

		//------------------------------------
		// ムービー用画像出力
		//------------------------------------
		public static void FileOut_MovieImage()
		{
		}
	}
}
