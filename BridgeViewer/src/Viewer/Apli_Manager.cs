// Apli_Manager -- アプリケーションマネージャ

using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Management;
using Bridge_Library;
using VenusViewer;

namespace Viewer
{
	/// <summary>
	/// Runs the viewer's startup as numbered stages, InitRun1 to InitRun7, with shutdown in Term2,
	/// and adds static helpers for version text, numeric input checks, text positions and fixed
	/// material and texture IDs. InitRun1 checks the native security key, reads the debug flag from
	/// the system environment file and requires the "obdenor" argument unless debug mode is on.
	/// InitRun6 parses the command line: it either renders hit images at once or stores a plan file
	/// path that InitRun7 loads once the view has been resized. Drawing is switched off in InitRun1
	/// and turned back on in InitRun7, so the stages are meant to run in order.
	/// </summary>
	class Apli_Manager
	{
		/// <summary>
		/// Plan file recorded by InitRun6 when no image-output mode was requested; InitRun7 loads
		/// it after resizing. An empty string means there is nothing to load.
		/// </summary>
		static private string  sx_sLoadPath          = "";
		/// <summary>
		/// Filled from the "/StartupExePath:" argument in InitRun6, which first resets it to empty,
		/// so only the current command line counts.
		/// </summary>
		static private string  sx_sStartupExePath    = "";
		/// <summary>
		/// Set only by InitRun1 from the system environment file. It lets the viewer start without
		/// the "obdenor" launch flag.
		/// </summary>
		static private bool    sx_bSystemEnvDebugMode = false;

		/// <summary>
		/// Returns false until InitRun1 has read the environment file.
		/// </summary>
		static public bool IsDebugMode()
		{
			return sx_bSystemEnvDebugMode;
		}
		static public string Get_AXELLightStartupPath() { return sx_sStartupExePath; }

		//--------------------------
		// 起動処理１
		//--------------------------
		static public VVL_RC InitRun1()
		{
			// ネイティブ機能のセキュリティキー
			VVL_AnsiString clSecurity = new VVL_AnsiString();   // ネイティブのセキュリティコード
			clSecurity.sString  = "<NATIVE_SECURITY_KEY>";
			// A nonzero result returns NG before any other setup, so the debug flag is never
			// loaded and the launch flag is never checked.
			int RC = VVL_Initialize.SetSecurityKey( clSecurity );
			if ( RC != 0 ) {
				return VVL_RC.NG;
			}

			// 各種情報の設定
			Apli_MainView.RedrawOFF();
			// Drawing, switched off just above, stays off until InitRun7 calls RedrawON.
			Apli_CallBack.Init();


			//----------------------------------------------
			// システム情報の設定
			//----------------------------------------------
			VVL_AnsiString sDispName       = new VVL_AnsiString();
			VVL_AnsiString sInfoVal_string = new VVL_AnsiString();
			// DEBUGモード起動
			sDispName.sString = "DEBUGモード起動";
			// Preset to "0" before the lookup. Only an exact "1" afterwards turns debug mode on;
			// any other value leaves it off.
			sInfoVal_string.sString = "0";	// Default値
			VVL_EnvFile.SystemEnvLoad_byKey(sDispName, sInfoVal_string);
			if (sInfoVal_string.sString == "1") {
				sx_bSystemEnvDebugMode = true;
			}


			//----------------------------------------------
			// 起動フラグ
			//----------------------------------------------
			bool bArgObdenor = false;
			// The first element is the program path, so it never matches "obdenor". The flag must
			// appear as a separate argument, matched exactly.
			string[] args = Environment.GetCommandLineArgs();
			foreach ( string clElement in args ) {
				if ( clElement == "obdenor" ) bArgObdenor = true;
			}
			// Without "obdenor" and outside debug mode, startup ends with ERROR instead of NG.
			if ( !bArgObdenor && !Apli_Manager.IsDebugMode() ) {
				// コマンドライン起動
				return VVL_RC.ERROR;
			}


			// Reached only when the key was accepted and either "obdenor" was passed or debug mode
			// is on.
			return VVL_RC.OK;
		}

		//--------------------------
		// 起動処理２
		//--------------------------
		static public void InitRun2()
		{
			// 各種情報の設定
			Apli_Plan.Init();
			// 初期化前処理
			Apli_Init.InitPre(0);

		}

		//--------------------------
		// 起動処理３
		//--------------------------
		static public unsafe void InitRun3( int iWid, int iHgt, IntPtr hHandle )
		{
			// ウインドハンドルの設定
			Apli_MainView.SetWindowHandle( (void*)hHandle );
			// キャンバスのサイズを設定
			Apli_MainView.SetFormSize( iWid, iHgt );
			// 各種初期化
			Apli_Init.Initialize();
		}

		//--------------------
		// 起動処理４
		//--------------------
		static public VVL_RC InitRun4()
		{
			// 環境ファイルを読み込む
			VVL_AnsiString clEnvFilePath = new VVL_AnsiString();
			clEnvFilePath.sString = "";
			int res = Bridge_Library.Apli_Manager.InitRuntime(clEnvFilePath);
			// Any nonzero result from the runtime setup becomes ERROR. The empty path is passed as
			// it is.
			if ( res != 0 ) {
				return VVL_RC.ERROR;
			}

			return VVL_RC.OK;
		}

		//--------------------
		// 起動処理５
		//--------------------
		static public void InitRun5()
		{
			// 拡大／通常／縮小表示
			Apli_Data.SetInspectMode(0);
			FormControl_Menu.InitState();
			
			
			// 格納箇所
			FormControl_PutModel.ListBox1Click();

			
		}

		//--------------------
		// 起動処理６
		// 　コマンドライン解析
		//--------------------
		static public VVL_RC InitRun6()
		{
			// Defaults used when switches are absent: a 300x300 image, output folder "C:", and
			// iWinSize 0 (1 selects the anti-aliased variants).
			bool bHitImg = false;
			string strArg = "";
			string strVer = "";
			string strLoadPath = "";
			string strVersion = "";
			int    iWid = 300;
			int    iHgt = 300;
			int    iWinSize = 0;
			VVL_FLAG	eFlag = VVL_FLAG.OFF;

			string sOriginalStartupExePath   = "/StartupExePath:";	// 起動経路

			string strOutputPath = "C:";
			string strBeCIM = "";

			// Cleared so a value from an earlier call does not survive when the argument is
			// missing.
			sx_sStartupExePath = "";

			// 起動引数
			string[] args = Environment.GetCommandLineArgs();

			// Every argument, including the program path, goes through the same chain: plan and
			// batch extensions first, then "Ver.", then the startup-path prefix, then the switch.
			// When the same setting appears twice, the later argument overwrites the earlier one.
			foreach ( string strElement in args )
			{
				VVL_AnsiString clTarget = new VVL_AnsiString();
				VVL_AnsiString clKeyWord = new VVL_AnsiString();
				VVL_AnsiString clVal = new VVL_AnsiString();
				clTarget.sString = strElement;
				clKeyWord.sString = "";
				clVal.sString = "";

				// Splits each argument into a keyword and a value. The tests below match the
				// keyword, while switches such as -ImageWidth read the value.
				VVL_Text.DivAttr( clTarget, clKeyWord, clVal );

				strArg = clKeyWord.sString;
				strVer = clVal.sString;

				// 起動時の計画ファイルパス
				if ( strArg.EndsWith(".vns") || strArg.EndsWith(".vnp") ) {
					if ( System.IO.File.Exists(strArg) ) {
						strLoadPath = strArg;
					}
				}
				// バッチファイルパス
				else if ( strArg.EndsWith(".vnb") ) {
					if ( System.IO.File.Exists(strArg) ) {
						FormControl_Batch.Set_BatchFilePath( strArg );
					}
				}
				//--------------------
				// バージョン指定
				//--------------------
				else if ( strArg.IndexOf( "Ver." ) >= 0 ) {
					strVersion = strArg;
				}
				//--------------------
				// 起動パス
				//--------------------
				else if ( strArg.IndexOf( sOriginalStartupExePath ) >= 0 ) {
					// Keeps the text after the prefix. For example, "/StartupExePath:D:\bin"
					// yields "D:\bin" when the prefix opens the keyword.
					sx_sStartupExePath = strArg.Substring(strArg.IndexOf( sOriginalStartupExePath )+sOriginalStartupExePath.Length, strArg.Length-sOriginalStartupExePath.Length);
				}
				//--------------------
				// PNG出力動作指定
				//--------------------
				else {
					switch ( strArg ) {
					// All four Hit modes set bHitImg. The non-silent ones also set eFlag ON, and
					// the AA ones set iWinSize to 1; both are passed to OutPutHitReportImage.
					case "-HitImageOut" :						// 判定工程モード起動（通常）
						bHitImg = true;
						eFlag   = VVL_FLAG.ON;
						break;
					case "-HitAAImageOut" :						// 判定工程モード起動（アンチエイリアス）
						bHitImg = true;
						eFlag   = VVL_FLAG.ON;
						iWinSize = 1;
						break;
					case "-HitImageOutSilent" :					// 判定工程モード起動（通常）　[サイレント処理]
						bHitImg = true;
						break;
					case "-HitAAImageOutSilent" :				// 判定工程モード起動（アンチエイリアス）　[サイレント処理]
						bHitImg = true;
						iWinSize = 1;
						break;
					case "-HitImageOutFolder" :					// 	保存先フォルダ
						strOutputPath = strVer;
						break;
					case "-ImageWidth" :					// 	画像サイズ_幅
							// TryParse leaves 0 on failure, so the width is reset to 300 instead.
							if ( int.TryParse(strVer,out iWid) == false ) iWid=300;
						break;
					case "-ImageHeight" :						// 	画像サイズ_高
						if ( int.TryParse(strVer,out iHgt) == false ) iHgt=300;
						break;
					case "-InspectLineWidth" :	// 配筋図の線幅設定：単位 [mm]
						double _lineWidth = 0.0;
						// 文字データの数値変換
						bool bResult =  double.TryParse(strVer, out _lineWidth);
						// Text that will not parse leaves the line width unchanged.
						if (bResult == false) {
							break;
						}
						// 取得した線幅の設定（単位：mm）
						_lineWidth = _lineWidth*0.001;		// mm → M へ変換
						VVL_ReadData_XML_Bridge.SetInfo_InspectLineWidth( _lineWidth );
						break;

					// Both hide switches act at once while parsing, not after the loop.
					case "-HideInspectInfoArea" :				// 配筋データ情報エリアを非表示にする
						FormControl_MainFrame.HideArea( FormControl_MainFrame.MainFrameHideArea.InspectInfo );
						break;
					case "-HideInspectPicInfoArea" :				// 配筋図情報エリアを非表示にする
						FormControl_MainFrame.HideArea( FormControl_MainFrame.MainFrameHideArea.InspectPicInfo );
						break;

					// Only a keyword equal to this literal is remembered. It triggers the three
					// menu initialisations after the loop.
					case "BeCIM":		// BeCIM
						strBeCIM = strArg;
						break;

					default:
						break;
					}

				}
			}

			//--------------------
			// バージョン指定による機能制御
			//--------------------
			if ( strVersion != "" ) ControlFunction( strVersion );

			//===================================
			// BeCIM指定時のメニュー初期化
			//===================================
			if ( strBeCIM == "BeCIM" )
			{
				// Runs after ControlFunction, so any version-based control is applied first.
				FormControl_MainFrame.InitMenuBeCIM();
				FormControl_Layer.InitMenuBeCIM();
				FormControl_MainView.InitMenuBeCIM();
			}

			//--------------------
			// プログラム起動
			//--------------------
			if ( bHitImg && strLoadPath != "" )
			{
				// Immediate output happens only when a Hit mode was given and an existing plan
				// file was found. For example, "-HitImageOut plan.vns" sizes the canvas, loads the
				// plan and writes the images here.
				Apli_MainView.SetFormSize(iWid, iHgt);						// 解像度の設定
				VVL_ReadData_XML_Bridge.SetInfo_ConcreteRevOneSideFlag(1);	// 「片面で改訂」を築造照査形状に反映する

				// 計画ファイル読込み
				FormControl_MainFrame.FileRead( strLoadPath );

				// 判定用画像の出力
				FormControl_Hit.OutPutHitReportImage(iWinSize, eFlag,strOutputPath);

				// This path returns NG after the output, unlike the normal path, which returns OK
				// and defers loading to InitRun7.
				return VVL_RC.NG;
			}
			// 起動後に読込み
			else if ( strLoadPath != "" ) {
				// 起動後、読込む計画
				sx_sLoadPath = strLoadPath;
			}

			// A plan found without a Hit mode only sets sx_sLoadPath. With a Hit mode but no plan
			// file, nothing is loaded.
			return VVL_RC.OK;
		}


		//--------------------
		// 起動処理７
		//--------------------
		static public void InitRun7()
		{
			// リサイズ
			FormControl_MainView.Resize();

			// 計画データ読込み（Run6で予約した計画）
			if ( sx_sLoadPath != "" ) {
				// Pending window messages are processed before the wait form appears and the
				// blocking file load begins.
				Application.DoEvents();
				FormControl_Wait.Show();
				FormControl_MainFrame.FileRead( sx_sLoadPath );
				FormControl_Wait.Hide();
			}

			// 再描画
			Apli_MainView.RedrawON();
			// RedrawON comes before Redraw so the first full draw happens after any stored plan is
			// loaded.
			Apli_View.Redraw();

			FormControl_MainFrame.SetStatusText("起動しました。");

			// ログ
			Apli_Log.SetLog( "StartApplication" );
		}



		//--------------------
		// 終了処理１
		//--------------------
		static public void Term1()
		{
		}

		//--------------------
		// 終了処理２
		//--------------------
		static public void Term2( int iVenusTerm )
		{
			// 終了処理
			Apli_Init.Term( iVenusTerm );
			
			// ログ
			Apli_Log.SetLog( "EndApplication" );

		}

		/// <summary>
		/// 起動：ドングルのチェック
		/// </summary>
		static public VVL_RC Security_DongleCheck() {
			// Only flag is inspected: 0 means OK and anything else ERROR. The value in res does
			// not affect the result.
			int flag;
			int res;

			Apli_Dongle.Check_DongleMain( out flag, out res );
			if ( flag == 0 ) {
				return VVL_RC.OK;
			}

			return VVL_RC.ERROR;
		}


		/// <summary>
		/// 起動：使用期限のチェック
		/// </summary>
		static private VVL_RC Security_LimitCheck()
		{
			string PathCheckFile;
			string strKey = "<LIMIT_FILE_KEY>";

			// The file is read as Shift_JIS and decrypted with strKey. It is expected to hold
			// three '/'-separated numbers for year, month and day. The limit is 23:59:59 on that
			// day, so the whole day is still valid.
			PathCheckFile = Path.Combine( Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.SystemEnv), "DefaultTable", "SystemLimitFile.enc" );
			if ( !File.Exists( PathCheckFile ) ) {
				return VVL_RC.ERROR;
			}

			string strCheck = "";
			try {
				using (StreamReader clStr = new StreamReader(PathCheckFile, System.Text.Encoding.GetEncoding("Shift_JIS"))) {
					strCheck = clStr.ReadToEnd();
					clStr.Close();
				}

				string Date = Apli_Dongle.DecryptString( strCheck, strKey );
				string[] split = Date.Split( '/' );
				// Any other number of parts returns ERROR without showing a message.
				if ( split != null && split.Length == 3 ) {
					DateTime dtLimit = new DateTime( int.Parse(split[0]), int.Parse(split[1]), int.Parse(split[2]), 23, 59, 59 );

					if ( dtLimit >= DateTime.Now ) {
						return VVL_RC.OK;
					}

					System.Windows.Forms.MessageBox.Show( string.Format("試用版の有効期限が切れています。\n{0}", Date),
															  "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}

			} catch {
			}

			return VVL_RC.ERROR;
		}


		/// <summary>
		/// 起動引数で指定されたバージョンを比較する
		/// </summary>
		static public void ControlFunction(string sVersion)
		{
			// The given version is compared against two fixed strings, higher first. Any effect
			// comes from CompareVersionLT; iErr is not read here.
			int iErr;
			VVL_AnsiString clVerCommand = new VVL_AnsiString();
			VVL_AnsiString clVerInputNum = new VVL_AnsiString();

			clVerCommand.sString = sVersion;

			clVerInputNum.sString = "Ver.1.2.0";
			unsafe
			{
				Apli_Init.CompareVersionLT( clVerCommand, clVerInputNum, &iErr );
			}

			clVerInputNum.sString = "Ver.1.1.0";
			unsafe
			{
				Apli_Init.CompareVersionLT( clVerCommand, clVerInputNum, &iErr );
			}
		}

		/// <summary>
		/// AXELライト起動：メニューを非表示にする
		/// </summary>
		static public void ControlFunction_ToLightVersion()
		{
			// メニュー非表示
			FormControl_MainFrame.FormControl_Main_InvisibleMenu();
			// Menus are hidden across five form controllers in a row, starting with the main frame
			// above.
			FormControl_Layer.FormControl_Layer_InvisibleMenu();
			FormControl_CopyModel.FormControl_CopyModel_InvisibleMenu();
			FormControl_Log.FormControl_Log_InvisibleMenu();
			FormControl_Batch.FormControl_Batch_InvisibleMenu();
		}



		/// <summary>
		/// バージョン情報を取得する（形式変換後）
		/// </summary>
		static public string GetVersionString() {
			int iOutVal1;
			int iOutVal2;
			int iOutVal3;
			int iOutVal4;

			// The fourth part is fetched but not shown. For example, 2,1,0,5 formats as "Ver
			// 2.1.0".
			Apli_Manager.GetVersionValue( out iOutVal1, out iOutVal2, out iOutVal3, out iOutVal4 );


			string strVersion = string.Format("AXEL ビューワ (Ver {0}.{1}.{2})", iOutVal1, iOutVal2, iOutVal3);
			return strVersion;
		}

		/// <summary>
		/// AXELビューワのExeファイルのバージョンを取得する
		/// </summary>
		/// <param name="iOutVal1">バージョン情報1</param>
		/// <param name="iOutVal2">バージョン情報2</param>
		/// <param name="iOutVal3">バージョン情報3</param>
		/// <param name="iOutVal4">バージョン情報4</param>
		static public unsafe void GetVersionValue( out int iOutVal1, out int iOutVal2, out int iOutVal3, out int iOutVal4 ) {
			int	iVer1;
			int iVer2;
			int iVer3;
			int iVer4;

			// Locals are passed by pointer because out parameters are not fixed variables, so
			// their address cannot be taken directly.
			VVL_Application.GetExeVersion( &iVer1, &iVer2, &iVer3, &iVer4 );
			iOutVal1 = iVer1;
			iOutVal2 = iVer2;
			iOutVal3 = iVer3;
			iOutVal4 = iVer4;
		}

		/// <summary>
		/// 文字データを浮動小数点にコンバート
		/// </summary>
        static public int StringToFloat(string sVal, bool bCheckMinus, bool bCheckSizeMax, out float fVal) {
			// Returns 0 on success and -1 on failure; fVal is 0 after an early failure. IsNumeric
			// accepts NumberStyles.Any, which is broader than float.TryParse's default style. Text
			// that passes IsNumeric but fails the float parse returns -1 with no message.
			fVal = 0.000000f;

			//===========================
			// 数値以外を入力の場合
			//===========================
			if ( IsNumeric( sVal ) == false ) {
				MessageBox.Show("数値以外の可能性があります。入力データを確認してください。");
				return -1;
			}

			if ( float.TryParse(sVal, out fVal) == false ) {
				return -1;
			}
			// 値チェック：ゼロ以下の値
			if ( bCheckMinus && VVL_VV.LE(fVal,0.0)==VVL_IS.ON ) {
				MessageBox.Show("ゼロ以下の値です。入力データを確認してください。");
				return -1;
			}
			// 値チェック：1000km以上の値です
			if ( bCheckSizeMax && VVL_VV.GT(fVal,1000000.000000f)==VVL_IS.ON ) {
				string strComment;
				strComment  = "想定(1000km)を超える値（";
				strComment += fVal.ToString();
				strComment += "m）です。\n";
				strComment += "正常に処理されない可能性があります。やり直してください。";
				MessageBox.Show(strComment);
				return -1;
			}

			return 0;
		}



		/// <summary>
		/// 文字列が数値に変換可能かを判断する
		/// </summary>
		/// <param name="stTarget"></param>
		public static bool IsNumeric(string stTarget) {

			double result;
			// A null provider means the current culture decides the decimal and group separators.
			return double.TryParse(stTarget, System.Globalization.NumberStyles.Any, null, out result);
		}

		/// <summary>
		/// int,float → FromString変更可能を判断する：Integer型，Float 型，Double 型は変更可能と定義
		/// </summary>
		/// <param name="oTarget"></param>
		public static bool IsNumeric( object oTarget ) {
			// ToString on a null argument throws NullReferenceException.
			return Apli_Manager.IsNumeric( oTarget.ToString() );
		}


		/// <summary>
		/// カーソルの位置から何行目かを求める
		/// </summary>
		public static int GetSelectedRow_FromTextBox( int iSelectionStart, string sText )
		{
			// Returns a 1-based line number by counting the '\n' characters located before
			// iSelectionStart. For example, with "ab\ncd" and selection 4 the result is 2; with
			// selection 2, which sits on the newline itself, it is 1.
			int iLine = 1;
			int iStartIndex = 0, iTmp=0;
		
			while( true ) 
			{
				iTmp = sText.IndexOf( '\n', iStartIndex );
				if( (iTmp >= iSelectionStart) || (iTmp < 0) ) break;
		
				iStartIndex = iTmp + 1;
				iLine++;
			}
		
			return iLine;
		}


		//==============================================
		// 文字から指定要素文字数を取り出す
		//==============================================
		public static string SubstringByTextElements (string str, int startingTextElement, int lengthInTextElements)
		{
			if (startingTextElement < 0) {
				throw new ArgumentOutOfRangeException("startingTextElement", "正の数値が必要です。");
			}
			
			if (lengthInTextElements < 0) {
				throw new ArgumentOutOfRangeException("lengthInTextElements", "正の数値が必要です。");
			}
			
			// Gets the start index of each text element, so a base letter plus a combining mark
			// counts as one. For example, that pair followed by "x" gives [0, 2].
			int[] textElements = StringInfo.ParseCombiningCharacters(str);
			
			// An empty string, or a start at or past the element count, throws.
			if ((str.Length == 0) || (textElements.Length <= startingTextElement)) {
				throw new ArgumentOutOfRangeException("startingTextElement", "指定された引数は、有効な値の範囲内にありません。");
			}
			
			if (textElements.Length - lengthInTextElements < startingTextElement) {
				throw new ArgumentOutOfRangeException("lengthInTextElements", "指定された引数は、有効な値の範囲内にありません。");
			}
			
			int start = textElements [startingTextElement];
			
			// The range reaches the last element, so there is no following start index to measure
			// against. For example, with 3 elements, start 1 and length 2, the rest of the string
			// is returned.
			if (startingTextElement + lengthInTextElements == textElements.Length) {
				return str.Substring(start);
			}

			// Otherwise the substring ends just before the element that follows the requested
			// range.
			return str.Substring(start, textElements[lengthInTextElements + startingTextElement] - start);
		}


		/// <summary>
		/// 材料ＩＤを"Kyokumen_Nouhin"に反映する材料ＩＤ　※カラー材料ＩＤを取得
		/// </summary>
		public static int GetMaterial_ForColor() {
			// These getters return fixed constants; no lookup is done.
			return 157;
		}


		/// <summary>
		/// 赤色材料ＩＤを取得
		/// </summary>
		public static int GetMaterial_Red() {
			return 247;
		}
		/// <summary>
		/// 緑色材料ＩＤを取得
		/// </summary>
		public static int GetMaterial_Green() {
			return 248;
		}

		/// <summary>
		/// 青色材料ＩＤを取得
		/// </summary>
		public static int GetMaterial_Blue() {
			return 249;
		}

		/// <summary>
		/// 黄色材料ＩＤを取得
		/// </summary>
		public static int GetMaterial_Yellow() {
			return 250;
		}

		/// <summary>
		/// テクスチャＩＤを"Kyokumen_Nouhin"に反映するテクスチャＩＤ　※ハイライトテクスチャＩＤを取得
		/// </summary>
		public static int GetTexture_ForHighlight() {
			return 1;
		}
	}
}
