/*
 * Main MDI window of the 3D model viewer. It creates its child forms and extra File menu and
 * toolbar entries according to the security messages, opens the start files passed to the
 * constructor, handles dropped files and dialogs, and merges extra model files and CSV property
 * files into the current model. The base class owns the input data through GetInputData and
 * LoadInputData; this form changes that object in place and then reloads the area and layer forms
 * with SetInputDataToWindow. Initial settings read in the constructor are copied into the input
 * data by FirstProcessJobStart and saved again by PreExitProcess.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using OBDENOR.Common.Boundary.Extra;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.WinControl.Extra;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Model.Entity;
using System.Text;
using System.IO;
using System.Collections;

//2015.01.22_プロパティファイル追加機能


namespace OBDENOR.MM3D.Boundary
{
	/// <summary>
	/// 親フォーム
	/// </summary>
	public class M3ParentForm : OBDENORParentForm
	{
		#region インスタンス変数

		// メンバ
		private const string errTitle = "エラー";

		// 改行コード文字列
		private readonly string newLine = Environment.NewLine;

		// 区切文字
		private readonly char dirSepChar = Path.DirectorySeparatorChar;

		/// <summary>
		/// Title text as set by InitializeComponent, captured in the constructor right after that
		/// call.
		/// </summary>
		private readonly string initialTitle;

		/// <summary>
		/// Child forms. areaForm and layerForm are always created and are the two forms reloaded
		/// after every merge; interForm and pcInterForm stay null unless the constructor's security
		/// checks enable them.
		/// </summary>
		private M3OutputAreaForm areaForm;
		private M3LayerForm layerForm;
		private M3InterferenceForm interForm;
		private M3OutputForm outputForm;
		private M3OtherOutputForm otherOutputForm;
		private M3PCInterFerence pcInterForm;
		/// <summary>
		/// Layer, interference, DXF and Venus output settings read from the initial file during
		/// construction and held until FirstProcessJobStart copies them into the input data.
		/// </summary>
		private M3InitialData initialData;
		/// <summary>
		/// Menu and toolbar entries created in code. The Vns pair exists only when the VnsOutput
		/// security message is empty, so these two fields can be null.
		/// </summary>
		private ToolStripMenuItem menuFileVnsOpen;
		private ToolStripButton buttonFileVnsOpen;
		private ToolStripMenuItem menuFileAddOpen;
		private ToolStripMenuItem menuFilePropertyOpen;
		private ToolStripButton buttonFileAddOpen;
		private ToolStripButton buttonFilePropertyOpen;
		/// <summary>
		/// Start paths from the constructor, with null turned into an empty string. OnFormLoad
		/// opens them and then clears them so they are used only once.
		/// </summary>
		private string startFilePathName;
		private string startAddFilePathName;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Designer panel whose FormTreeView gets one node per MDI child at the end of the
		/// constructor.
		/// </summary>
		private CategoryPanel panelFunctionSelect;
		/// <summary>
		/// Menu icons: index 0 is used for the Vns entries, index 1 for the merge and property
		/// entries.
		/// </summary>
		private System.Windows.Forms.ImageList imageMenu;
		private OpenFileDialog dialogVnsOpen;
		private OpenFileDialog dialogPropertyOpen;

		#endregion // インスタンス変数

		#region コンストラクタ

		/// <summary>
		/// 親フォームを生成します。
		/// </summary>
		public M3ParentForm(string startFilePathName, string startAddFilePathName)
		: base(null, typeof(M3InputData))
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// 初期タイトル文字列
			this.initialTitle = this.Text;

			//ファイルドロップでのデータ読込時に使用するのでここで保持
			if (startFilePathName == null)
			{
				this.startFilePathName = string.Empty;
			}
			else
			{
				this.startFilePathName = startFilePathName;
			}

			//ファイルドロップでの追加データ読込時に使用するのでここで保持
			if (startAddFilePathName == null)
			{
				this.startAddFilePathName = string.Empty;
			}
			else
			{
				this.startAddFilePathName = startAddFilePathName;
			}

			//初期値ファイルの読込
			M3InitialFileControl initialFileControl = new M3InitialFileControl();
			// Loaded before any child form exists; the result is only copied into the input data
			// later, by FirstProcessJobStart.
			this.initialData = initialFileControl.Load();

			// The base form's new and save commands are hidden, so this window only opens and
			// merges models.
			base.menuFileNew.Visible = false;
			base.menuFileSave.Visible = false;
			base.menuFileSaveAs.Visible = false;

			base.buttonFileNew.Visible = false;
			base.buttonFileSave.Visible = false;

			base.menuFileOpen.Text = "3次元モデルデータを開く(&O)...";
			base.buttonFileOpen.ToolTipText = "3次元モデルデータを開く";

			//明示的にクリックイベント追加
			base.menuHelpApp.Click += new EventHandler(OnMenuHelpAppClick);
			//ヘルプを開く
			base.menuHelpApp.Text = "3次元表示システム操作説明書(&H)...";
			//ツールチップを追加
			base.buttonHelpApp.ToolTipText = "3次元表示システム操作説明書";

			//メニュー/ボタンの作成
			//ビシム専用メニューを追加(見るだけのやつ)
			M3SecurityInfo securityInfo = M3SecurityInfo.GetInstance();
			// When this flag is set, the tool, environment and edit menus are hidden.
			bool becimFlag = securityInfo.GetBecimFlag();

			//ビシムだったらツールとメニューをつくらない
			if (becimFlag)
			{
				this.menuTool.Visible = false;
				this.menuEnv.Visible = false;
				this.menuEdit.Visible = false;
			}

			//Vnsファイルの追加
			string message = securityInfo.GetSecurityMessage(FunctionTypes.VnsOutput);
			// An empty security message means the function is allowed; any other text is the
			// reason it is refused, as OnMenuFileVnsOpenClick shows in its error box.
			if (message.Equals(string.Empty))
			{
				string strVnsOpen = Properties.Resources.VenusName + "で開く";
				this.menuFileVnsOpen = new ToolStripMenuItem(strVnsOpen + "(&V)...",
					this.imageMenu.Images[0], new EventHandler(OnMenuFileVnsOpenClick));
				// Every added entry is inserted at index 2, so later inserts push earlier ones
				// down. After all three, the File menu reads merge, property, then Vns from index
				// 2 on, and the toolbar has the same order.
				base.menuFile.DropDownItems.Insert(2, this.menuFileVnsOpen);
				this.buttonFileVnsOpen = new ToolStripButton(string.Empty,
					this.imageMenu.Images[0], new EventHandler(this.OnButtonFileVnsOpenClick));
				this.buttonFileVnsOpen.ToolTipText = strVnsOpen;
				base.toolBarMainMenu.Items.Insert(2, this.buttonFileVnsOpen);
			}

			//追加機能は最初は使えない
			//プロパティファイル読込
			this.menuFilePropertyOpen = new ToolStripMenuItem("プロパティファイル読込み(&A)...",
				this.imageMenu.Images[1], new EventHandler(OnMenuFilePropertyOpenClick));
			
			base.menuFile.DropDownItems.Insert(2, this.menuFilePropertyOpen);
			// Disabled until AftProcessJobStart enables both the menu item and the button.
			this.menuFilePropertyOpen.Enabled = false;
			this.buttonFilePropertyOpen = new ToolStripButton(string.Empty,
			this.imageMenu.Images[1], new EventHandler(this.OnbuttonFilePropertyOpenClick));
			this.buttonFilePropertyOpen.ToolTipText = "プロパティファイル読込み";
			base.toolBarMainMenu.Items.Insert(2, this.buttonFilePropertyOpen);
			this.buttonFilePropertyOpen.Enabled = false;


			//3次元モデルデータ追加読み込み
			this.menuFileAddOpen = new ToolStripMenuItem("3次元モデルデータ追加読込み(&A)...",
				this.imageMenu.Images[1], new EventHandler(OnMenuFileAddOpenClick));
			base.menuFile.DropDownItems.Insert(2, this.menuFileAddOpen);
			this.menuFileAddOpen.Enabled = false;
			this.buttonFileAddOpen = new ToolStripButton(string.Empty,
				this.imageMenu.Images[1], new EventHandler(this.OnButtonFileAddOpenClick));
			this.buttonFileAddOpen.ToolTipText = "3次元モデルデータ追加読込み";
			base.toolBarMainMenu.Items.Insert(2, this.buttonFileAddOpen);
			this.buttonFileAddOpen.Enabled = false;

			//v1.1.0
			bool isVersion110 = false;
			//バージョン名称
			string securityVersionName = "Ver.1.0.0";
			//その他出力除外ツール：これはv1.1.0が前提
			string securityMessage64 = securityInfo.GetSecurityMessage(FunctionTypes.Measure);
			//配筋干渉ツール：これはv1.1.0が前提
			string securityMessage16 = securityInfo.GetSecurityMessage(FunctionTypes.InterferenceCheck);
			//10.17_配筋干渉ツールが使えるとき以外はバージョンVer1.1.0
			if (securityMessage64.Equals(string.Empty))
			{
				// Version name: an empty Measure message gives Ver.1.1.0, and an empty
				// InterferenceCheck message on top of that gives Ver.1.2.0 and sets isVersion110.
				// A non-empty Measure message keeps Ver.1.0.0 whatever InterferenceCheck returns.
				securityVersionName = "Ver.1.1.0";
				//v1.2.0には配筋干渉が必須
				if (securityMessage16.Equals(string.Empty))
				{
					isVersion110 = true;
					securityVersionName = "Ver.1.2.0";
				}
			}

			//v1.2.0
			//PC鋼材干渉ツール
			bool isPcInterFerenceVersion = false;
			string securityMessage128 = securityInfo.GetSecurityMessage(FunctionTypes.PcBridge);
			//v1.2.0機能と出力ツールがOK
			if (isVersion110 && securityMessage128.Equals(string.Empty))
			{
				// The PC interference form needs both isVersion110 (both earlier messages empty)
				// and an empty PcBridge message.
				isPcInterFerenceVersion = true;
			}

			//子フォームの生成
			this.areaForm = new M3OutputAreaForm();
			this.areaForm.MdiParent = this;

			this.layerForm = new M3LayerForm();
			this.layerForm.MdiParent = this;

			//v1.1.0以降
			if (isVersion110)
			{
			// Created only when isVersion110 is true; otherwise interForm stays null.
			this.interForm = new M3InterferenceForm();
			this.interForm.MdiParent = this;
			}

			//v1.2.0以降
			if (isPcInterFerenceVersion)
			{
				this.pcInterForm = new M3PCInterFerence();
				this.pcInterForm.MdiParent = this;
			}

			//v1.0以降すべて
			this.outputForm = new M3OutputForm(securityVersionName);
			this.outputForm.MdiParent = this;
			this.otherOutputForm = new M3OtherOutputForm();
			this.otherOutputForm.MdiParent = this;

			// パネルへの追加
			FormTreeView formTreeView = this.panelFunctionSelect.FormTreeView;
			// Adds one tree node per form in MdiChildren. The foreach cast needs every MDI child
			// to be an M3ChildForm. Nodes[0] is the node the merge and property handlers select
			// later.
			foreach (M3ChildForm childForm in base.MdiChildren)
			{
				FormTreeNode node = new FormTreeNode(childForm, childForm.Text, 0, 0);
				formTreeView.Nodes.Add(node);
			}
		}

		#endregion // コンストラクタ

		#region 独自メソッド

		/// <summary>
		/// スプラッシュダイアログを生成する。
		/// </summary>
		/// <returns>スプラッシュダイアログ</returns>
		protected override Form CreateSplashDialog()
		{
			// 独自のスプラッシュダイアログ
			return new M3SplashDialog();
		}

		#endregion // 独自メソッド

		#region 独自イベント処理

		/// <summary>
		/// フォームロード時の処理を行います。
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			// The form is shown before the start file is opened, so the window is visible while
			// loading.
			SetControlsEnabled();

			Show();
			//ファイルドロップされていたら開く
			bool isOldFileOpen = false;
			// The start model is opened first. The additional file is merged only when OpenFile
			// returned true, and both paths are cleared so a later Load event cannot reopen them.
			if (!this.startFilePathName.Equals(string.Empty))
			{
				//open
				isOldFileOpen = OpenFile(this.startFilePathName);
				//入力ファイル名情報消去
				this.startFilePathName = string.Empty;
			}

			//すでにデータを開いているか
			if (isOldFileOpen)
			{
				//ドロップファイルが追加読込みデータだったら追加
				if (!this.startAddFilePathName.Equals(string.Empty))
				{
					Cursor.Current = Cursors.WaitCursor;

					try
					{
						//エラールートに行かない場合は完了
						//通常のファイルを開く場合は同じ関数とはいえ、前回読込時に不具合を起こさないように切り分けておく。

						//追加読込み
						M3InputData addInputData = (M3InputData)base.LoadInputData(this.startAddFilePathName);
						if (addInputData != null)
						{
							//今現在入力中のデータを更新
							M3InputData inputData = (M3InputData)base.GetInputData();

							//情報チェック
							bool canCombine = this.CheckInputDataOnAddLoad(inputData, addInputData);
							// On false, CheckInputDataOnAddLoad has already shown the details
							// dialog, so only the status line is set here.
							if (canCombine)
							{
								//結合する
								CombineDatas(inputData, addInputData);
								// After a merge only the area and layer forms are reloaded from
								// the changed input data.
								this.areaForm.SetInputDataToWindow(inputData, null);
								this.layerForm.SetInputDataToWindow(inputData, null);

								//完了していれば状態表示
								//成功失敗のメッセージを画面に表示する
								string strMessage = this.buttonFileAddOpen.ToolTipText + " 完了";
								this.SetStatusMessage(strMessage);
							}
							else
							{
								//ここまで来たら終る
								string strMessage = this.buttonFileAddOpen.ToolTipText + " エラー";
								this.SetStatusMessage(strMessage, true);
							}
						}
						else
						{
							string strMessage = this.buttonFileAddOpen.ToolTipText + " エラー";
							this.SetStatusMessage(strMessage, true);
						}
					}
					catch
					{
						string strMessage = this.buttonFileAddOpen.ToolTipText + " エラー";
						this.SetStatusMessage(strMessage, true);
					}
					finally
					{
						Cursor.Current = Cursors.Default;
						//追加読み込みファイル情報消去
						this.startAddFilePathName = string.Empty;
					}

				}
			}
		}

		/// <summary>
		/// フォームがアクティブになった時の処理を行います。
		/// </summary>
		private void OnFormActivated(object sender, EventArgs e)
		{
			SetControlsEnabled();
		}

		/// <summary>
		/// 子フォームがアクティブになった時の処理を行います。
		/// </summary>
		private void OnChildFormActivated(object sender, EventArgs e)
		{
			// コントロールの使用可不可設定
			SetControlsEnabled();
		}

		/// <summary>
		/// ドラッグエンター時の処理を行います。
		/// </summary>
		private void OnDragEnter(object sender, DragEventArgs e)
		{
			//ファイルドロップ
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				//ファイルが1つじゃなかったら閉じる
				string[] files = (string[])(e.Data.GetData(DataFormats.FileDrop));
				// Copy is set only for exactly one existing file whose extension, compared in
				// lower case, is .m3d or .vns. Every early return leaves Effect as it was.
				if (files.Length != 1)
				{
					return;
				}

				//最終確認
				string filePath = files[0];
				if (!File.Exists(filePath))
				{
					return;
				}

				string extension = System.IO.Path.GetExtension(filePath).ToLower();
				//拡張子チェック
				if ((!extension.Equals(".m3d")) && (!extension.Equals(".vns")))
				{
					return;
				}

				//受け取りのエフェクト表示(コピーのOKマーク)
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// ドラッグ＆ドロップ時の処理を行います。
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			//ファイルドロップ
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Only files[0] is used, because DragEnter accepts only single-file drops. A .m3d
				// file replaces the current model through OpenFile, and a .vns file goes to the
				// output form.
				string[] files = (string[])(e.Data.GetData(DataFormats.FileDrop));

				//ファイルパス
				string filePath = files[0];
				//存在するかも確実に確認しているつもり
				if (File.Exists(filePath))
				{

					//拡張子チェック
					string extension = System.IO.Path.GetExtension(filePath).ToLower();
					if (extension.Equals(".m3d"))
					{
						//今ファイルを開いていてもとりあえずドロップファイルのほうを開く
						OpenFile(filePath);
					}
					else if (extension.Equals(".vns"))
					{
						this.outputForm.OpenVnsFile(filePath);
					}
				}
			}
		}

		/// <summary>
		/// 3次元モデルデータを読み込むメニュークリック時の処理を行います。
		/// </summary>
		private void OnMenuFileAddOpenClick(object sender, EventArgs e)
		{
			//続けますか確認

			//確認メッセージの表示
			string message = "現在の3次元モデルに別の3次元モデルを結合します。" + newLine + "よろしいですか？";
			// The user is asked first; any answer other than Yes only writes a cancel status.
			DialogResult result = base.ShowQuestionMessageBox(message, "確認");
			// 確認結果により処理を抜ける
			if (result != DialogResult.Yes)
			{
				string strMessage = this.buttonFileAddOpen.ToolTipText + " キャンセル";
				this.SetStatusMessage(strMessage);
				return;
			}

			//開くファイルのダイアログ
			this.dialogDataOpen.DefaultExt = "m3d";
			// The shared base dialog is reconfigured on every use, because the property command
			// sets a csv filter and single selection on the same object.
			this.dialogDataOpen.Filter = "Data Files (*.m3d)|*.m3d";
			this.dialogDataOpen.FilterIndex = 1;
			this.dialogDataOpen.Multiselect = true;

			//OKが押されていたら
			if (this.dialogDataOpen.ShowDialog(this).Equals(DialogResult.OK))
			{
				//押したとたんに閉じてしまうので画面を更新しておく
				this.Refresh();
				this.SetStatusMessage("追加読込み中...");

				//今現在入力中のデータを更新
				M3InputData inputData = (M3InputData)base.GetInputData();

				//一時的な変数で保持しておくもの
				bool hasError = false;

				//ファイル名は複数同時に持ってくるときの対策で一応配列
				foreach (string fileName in this.dialogDataOpen.FileNames)
				{
					// Files are merged one at a time into the same input data. A null load result
					// is skipped silently, and the first file that fails the check stops the loop
					// while earlier files stay merged.
					M3InputData addInputData = (M3InputData)base.LoadInputData(fileName);
					if (addInputData != null)
					{
						//情報チェック
						bool canCombine = this.CheckInputDataOnAddLoad(inputData, addInputData);
						if (!canCombine)
						{
							hasError = true;
							break;
						}
						//結合する
						CombineDatas(inputData, addInputData);
					}
				}

				//エラー発生時は抜ける
				if (hasError)
				{
					string strMessage = this.buttonFileAddOpen.ToolTipText + " エラー";
					this.SetStatusMessage(strMessage, true);
					return;
				}

				// 領域設定タブを開く
				this.panelFunctionSelect.FormTreeView.SelectedNode = this.panelFunctionSelect.FormTreeView.Nodes[0];

				//ここは画面表示するから仕方ない
				Cursor.Current = Cursors.WaitCursor;
				// The first tree node is selected, then both forms are reloaded under a wait
				// cursor.
				this.areaForm.SetInputDataToWindow(inputData, null);
				this.layerForm.SetInputDataToWindow(inputData, null);
				Cursor.Current = Cursors.Default;

				//完了していれば状態表示
				//成功失敗のメッセージを画面に表示する
				string strCompMessage = this.buttonFileAddOpen.ToolTipText + " 完了";
				this.SetStatusMessage(strCompMessage);

				//完了メッセージボックス
				base.ShowInformationMessageBox(strCompMessage, "完了");
			}
			else
			{
				string strMessage = this.buttonFileAddOpen.ToolTipText + " キャンセル";
				this.SetStatusMessage(strMessage );
			}
		}

		/// <summary>
		/// プロパティファイル読込みメニュークリック時の処理を行います。
		/// </summary>
		private void OnMenuFilePropertyOpenClick(object sender, EventArgs e)
		{
			//続けますか確認

			//確認メッセージの表示
			string message = "現在の3次元モデルにプロパティを追加します。" + newLine + "よろしいですか？";
			DialogResult result = base.ShowQuestionMessageBox(message, "確認");
			// 確認結果により処理を抜ける
			if (result != DialogResult.Yes)
			{
				string strMessage = this.buttonFileAddOpen.ToolTipText + " キャンセル";
				this.SetStatusMessage(strMessage);
				return;
			}

			//開くファイルのダイアログ
			this.dialogDataOpen.DefaultExt = "csv";
			this.dialogDataOpen.Filter = "Data Files (*.csv)|*.csv";
			this.dialogDataOpen.FilterIndex = 1;
			this.dialogDataOpen.Multiselect = false;

			//OKが押されていたら
			if (this.dialogDataOpen.ShowDialog(this).Equals(DialogResult.OK))
			{
				//押したとたんに閉じてしまうので画面を更新しておく
				this.Refresh();
				this.SetStatusMessage("プロパティ読込み中...");

				//データの読込み

				string csvfileName = dialogDataOpen.FileName;

				// Every raw line is kept in arylist. The last line whose first two characters are
				// 階層 becomes the header that decides how many leading columns make up a row key.
				string line = "";
				string PropertyName = "";
				ArrayList arylist = new ArrayList();

				try
				{
					// The file is read as Shift_JIS. An IOException shows its message and returns
					// before the model is touched.
					using (StreamReader sr = new StreamReader(csvfileName, Encoding.GetEncoding("Shift_JIS")))
					{
						while ((line = sr.ReadLine()) != null)
						{
							arylist.Add(line);
							string ss = line.Length >= 2 ? line.Substring(0, 2) : line;
							if (ss == "階層")
							{
								PropertyName = line;
							}

						}
					}
				}
				catch (IOException ex)
				{
					base.ShowErrorMessageBox(ex.Message, "エラー");
					this.SetStatusMessage("プロパティ読み込み" + " エラー", true);
					return;
				}


				// For a header 階層1,階層2,階層3,名称 this gives 3, so columns 0 to 2 form the key and
				// values start at column 3. Without such a header, PropertyName stays empty and
				// the count is 0.
				int MaxDelmCount = getDelmCount(PropertyName, "階層");

				string[] rowKeys = new string[arylist.Count];

				//各属性の開始行と終了行
				//鉄筋
				int barStart = -1;
				int barEnd = -1;
				//PC鋼材
				int pcStart = -1;
				int pcEnd = -1;
				//躯体
				int concStart = -1;
				int concEnd = -1;
				//鋼板
				int plateStart = -1;
				int plateEnd = -1;
				//ブロック
				int blockStart = -1;
				int blockEnd = -1;
				//任意形
				int freeStart = -1;
				int freeEnd = -1;

				// First pass: build a key for each row and find where each attribute section
				// starts and ends.
				for (int i = 0; i < arylist.Count; i++)
				{
					//読込み行の分割を行い列数を数える
					string lineText = arylist[i].ToString();
					string[] lineCells = lineText.Split(',');//文字列分割
					int lineCellCount = lineCells.Length;

					rowKeys[i] = "";
					// Key cells are joined with a backslash, stopping at the first empty or
					// missing cell. The cells A,B,,x with a count of 3 give the key A\B.
					for (int m = 0; m < MaxDelmCount; m++)
					{
						if (m >= lineCellCount || lineCells[m] == "")
						{
							break;
						}
						else if (m == 0)
						{
							rowKeys[i] = lineCells[0];
						}
						else
						{
							rowKeys[i] = rowKeys[i] + @"\" + lineCells[m];
						}
					}

					// A marker in column 0 starts its section and closes every other open section
					// at the row before. A repeated marker of the same kind moves only its start.
					// Sections still open after the loop end at the last line.
					if (lineCells[0] == "鉄筋属性")
					{
						barStart = i;
						if (pcStart >= 0 && pcEnd == -1)
						{
							pcEnd = i - 1;
						}
						if (concStart >= 0 && concEnd == -1)
						{
							concEnd = i - 1;
						}
						if (plateStart >= 0 && plateEnd == -1)
						{
							plateEnd = i - 1;
						}
						if (blockStart >= 0 && blockEnd == -1)
						{
							blockEnd = i - 1;
						}
						if (freeStart >= 0 && freeEnd == -1)
						{
							freeEnd = i - 1;
						}
					}
					if (lineCells[0] == "PC鋼材属性")
					{
						pcStart = i;
						if (barStart >= 0 && barEnd == -1)
						{
							barEnd = i - 1;
						}
						if (concStart >= 0 && concEnd == -1)
						{
							concEnd = i - 1;
						}
						if (plateStart >= 0 && plateEnd == -1)
						{
							plateEnd = i - 1;
						}
						if (blockStart >= 0 && blockEnd == -1)
						{
							blockEnd = i - 1;
						}
						if (freeStart >= 0 && freeEnd == -1)
						{
							freeEnd = i - 1;
						}

					}
					if (lineCells[0] == "任意形属性")
					{
						freeStart = i;
						if (barStart >= 0 && barEnd == -1)
						{
							barEnd = i - 1;
						}
						if (pcStart >= 0 && pcEnd == -1)
						{
							pcEnd = i - 1;
						}
						if (plateStart >= 0 && plateEnd == -1)
						{
							plateEnd = i - 1;
						}
						if (blockStart >= 0 && blockEnd == -1)
						{
							blockEnd = i - 1;
						}
						if (concStart >= 0 && concEnd == -1)
						{
							concEnd = i - 1;
						}

					}

					if (lineCells[0] == "躯体属性")
					{
						concStart = i;
						if (barStart >= 0 && barEnd == -1)
						{
							barEnd = i - 1;
						}
						if (pcStart >= 0 && pcEnd == -1)
						{
							pcEnd = i - 1;
						}
						if (plateStart >= 0 && plateEnd == -1)
						{
							plateEnd = i - 1;
						}
						if (blockStart >= 0 && blockEnd == -1)
						{
							blockEnd = i - 1;
						}
						if (freeStart >= 0 && freeEnd == -1)
						{
							freeEnd = i - 1;
						}

					}
					if (lineCells[0] == "鋼板属性")
					{
						plateStart = i;
						if (barStart >= 0 && barEnd == -1)
						{
							barEnd = i - 1;
						}
						if (pcStart >= 0 && pcEnd == -1)
						{
							pcEnd = i - 1;
						}
						if (blockStart >= 0 && blockEnd == -1)
						{
							blockEnd = i - 1;
						}
						if (concStart >= 0 && concEnd == -1)
						{
							concEnd = i - 1;
						}
						if (freeStart >= 0 && freeEnd == -1)
						{
							freeEnd = i - 1;
						}

					}
					if (lineCells[0] == "ブロック属性")
					{
						blockStart = i;
						if (barStart >= 0 && barEnd == -1)
						{
							barEnd = i - 1;
						}
						if (pcStart >= 0 && pcEnd == -1)
						{
							pcEnd = i - 1;
						}
						if (concStart >= 0 && concEnd == -1)
						{
							concEnd = i - 1;
						}
						if (plateStart >= 0 && plateEnd == -1)
						{
							plateEnd = i - 1;
						}
						if (freeStart >= 0 && freeEnd == -1)
						{
							freeEnd = i - 1;
						}

					}

				}
				// Any section still open runs to the end of the file.
				if (barStart >= 0 && barEnd == -1)
				{
					barEnd = arylist.Count - 1;
				}
				if (concStart >= 0 && concEnd == -1)
				{
					concEnd = arylist.Count - 1;
				}

				if (pcStart >= 0 && pcEnd == -1)
				{
					pcEnd = arylist.Count - 1;
				}
				if (plateStart >= 0 && plateEnd == -1)
				{
					plateEnd = arylist.Count - 1;
				}
				if (blockStart >= 0 && blockEnd == -1)
				{
					blockEnd = arylist.Count - 1;
				}
				if (freeStart >= 0 && freeEnd == -1)
				{
					freeEnd = arylist.Count - 1;
				}


				//使うポインター
				int freeSP = 0;
				// Each start pointer is the section's marker row, or 0 when the section is absent.
				// The row after the marker (SP + 1) holds the column names, and data rows begin at
				// SP + 2.
				int pcSP = 0;
				int barSP = 0;
				int concSP = 0;
				int plateSP = 0;
				int blockSP = 0;

				//各属性のスタートポインター取得
				if (barStart >= 0)
				{
					barSP = barStart;
				}
				if (pcStart >= 0)
				{
					pcSP = pcStart;
				}
				if (concStart >= 0)
				{
					concSP = concStart;
				}
				if (plateStart >= 0)
				{
					plateSP = plateStart;
				}
				if (blockStart >= 0)
				{
					blockSP = blockStart;
				}
				if (freeStart >= 0)
				{
					freeSP = freeStart;
				}

				M3InputData inputData = (M3InputData)base.GetInputData();

				//躯体属性
				if (concEnd > 0)
				{

					// A section is applied only when its end is above 0. sectionKeys[k] is the key
					// of row concStart + 2 + k, so a member found at index k reads row concSP + k
					// + 2. With repeated keys, IndexOf picks the first row.
					List<string> sectionKeys = new List<string>();

					for (int st = concStart + 2; st <= concEnd; st++)
					{
						sectionKeys.Add(rowKeys[st]);
					}


					// Column names come from a plain comma split, while values go through
					// getCsvData. A value is paired with the column name at the same index.
					string[] columnNames = arylist[concSP + 1].ToString().Split(',');

					foreach (MdMemberBase member in inputData.Members)
					{
						if (member is MdConcMember)
						{
							MdConcMember concMember = (MdConcMember)member;
							int rowIndex = sectionKeys.IndexOf(member.FullName);

							//キーが一致したらセット
							if (rowIndex >= 0)
							{
								string[] rowValues = getCsvData(arylist[concSP + rowIndex + 2].ToString());
								int propertyCount = concMember.Properties.Count;
								// For each column from MaxDelmCount on, an empty cell is skipped
								// so the existing value stays. A non-empty cell overwrites the
								// first property with the same name, or is appended as a new
								// MdProperty when no property matches.
								for (int st = MaxDelmCount; st < rowValues.Length && st < columnNames.Length; st++)
								{
									//入ってないデータは上書きしない
									bool isMatched = false;
									if (rowValues[st] != "")
									{
										for (int cc = 0; cc < propertyCount; cc++)
										{
											if (concMember.Properties[cc].Name == columnNames[st])
											{
												concMember.Properties[cc].Value = rowValues[st];
												isMatched = true;
												break;
											}
										}
										//入ってないときだけ足す
										if (isMatched == false)
										{
											MdProperty newProperty = new MdProperty(columnNames[st], rowValues[st]);
											concMember.Properties.Add(newProperty);
										}
									}
								}
							}
						}
					}
				}

				//鉄筋属性
				if (barEnd > 0)
				{

					// Same procedure as the concrete section, applied to MdBarMember members.
					List<string> sectionKeys = new List<string>();

					for (int st = barStart + 2; st <= barEnd; st++)
					{
						sectionKeys.Add(rowKeys[st]);
					}


					string[] columnNames = arylist[barSP + 1].ToString().Split(',');

					foreach (MdMemberBase member in inputData.Members)
					{
						if (member is MdBarMember)
						{
							MdBarMember BarMember = (MdBarMember)member;
							int rowIndex = sectionKeys.IndexOf(member.FullName);

							//キーが一致したらセット
							if (rowIndex >= 0)
							{
								string[] rowValues = getCsvData(arylist[barSP + rowIndex + 2].ToString());
								int propertyCount = BarMember.Properties.Count;
								for (int st = MaxDelmCount; st < rowValues.Length && st < columnNames.Length; st++)
								{
									//入ってないデータは上書きしない
									bool isMatched = false;
									if (rowValues[st] != "")
									{
										for (int cc = 0; cc < propertyCount; cc++)
										{
											if (BarMember.Properties[cc].Name == columnNames[st])
											{
												BarMember.Properties[cc].Value = rowValues[st];
												isMatched = true;
												break;
											}
										}
										//入ってないときだけ足す
										if (isMatched == false)
										{
											MdProperty newProperty = new MdProperty(columnNames[st], rowValues[st]);
											BarMember.Properties.Add(newProperty);
										}
									}
								}
							}
						}
					}
				}

				//PC鋼材属性
				if (pcEnd > 0)
				{

					// Same procedure, applied to MdPcMember members.
					List<string> sectionKeys = new List<string>();

					for (int st = pcStart + 2; st <= pcEnd; st++)
					{
						sectionKeys.Add(rowKeys[st]);
					}


					string[] columnNames = arylist[pcSP + 1].ToString().Split(',');

					foreach (MdMemberBase member in inputData.Members)
					{
						if (member is MdPcMember)
						{
							MdPcMember PcMember = (MdPcMember)member;
							int rowIndex = sectionKeys.IndexOf(member.FullName);

							//キーが一致したらセット
							if (rowIndex >= 0)
							{
								string[] rowValues = getCsvData(arylist[pcSP + rowIndex + 2].ToString());
								int propertyCount = PcMember.Properties.Count;
								for (int st = MaxDelmCount; st < rowValues.Length && st < columnNames.Length; st++)
								{
									//入ってないデータは上書きしない
									bool isMatched = false;
									if (rowValues[st] != "")
									{
										for (int cc = 0; cc < propertyCount; cc++)
										{
											if (PcMember.Properties[cc].Name == columnNames[st])
											{
												PcMember.Properties[cc].Value = rowValues[st];
												isMatched = true;
												break;
											}
										}
										//入ってないときだけ足す
										if (isMatched == false)
										{
											MdProperty newProperty = new MdProperty(columnNames[st], rowValues[st]);
											PcMember.Properties.Add(newProperty);
										}
									}
								}
							}
						}
					}
				}



				//任意形属性
				if (freeEnd > 0)
				{

					// Same procedure, applied to MdFreeMember members.
					List<string> sectionKeys = new List<string>();

					for (int st = freeStart + 2; st <= freeEnd; st++)
					{
						sectionKeys.Add(rowKeys[st]);
					}


					string[] columnNames = arylist[freeSP + 1].ToString().Split(',');

					foreach (MdMemberBase member in inputData.Members)
					{
						if (member is MdFreeMember)
						{
							MdFreeMember FreeMember = (MdFreeMember)member;
							int rowIndex = sectionKeys.IndexOf(member.FullName);

							//キーが一致したらセット
							if (rowIndex >= 0)
							{
								string[] rowValues = getCsvData(arylist[freeSP + rowIndex + 2].ToString());
								int propertyCount = FreeMember.Properties.Count;
								for (int st = MaxDelmCount; st < rowValues.Length && st < columnNames.Length; st++)
								{
									//入ってないデータは上書きしない
									bool isMatched = false;
									if (rowValues[st] != "")
									{
										for (int cc = 0; cc < propertyCount; cc++)
										{
											if (FreeMember.Properties[cc].Name == columnNames[st])
											{
												FreeMember.Properties[cc].Value = rowValues[st];
												isMatched = true;
												break;
											}
										}
										//入ってないときだけ足す
										if (isMatched == false)
										{
											MdProperty newProperty = new MdProperty(columnNames[st], rowValues[st]);
											FreeMember.Properties.Add(newProperty);
										}
									}
								}
							}
						}
					}
				}


				//鋼板属性
				if (plateEnd > 0)
				{
					// Plate rows are matched against every MdMember, by ConnectFullName when it is
					// not empty and by FullName otherwise.
					List<string> sectionKeys = new List<string>();

					for (int st = plateStart + 2; st <= plateEnd; st++)
					{
						sectionKeys.Add(rowKeys[st]);
					}


					string[] columnNames = arylist[plateSP + 1].ToString().Split(',');

					foreach (MdMemberBase member in inputData.Members)
					{
						if (member is MdMember)
						{
							MdMember Mdmember = (MdMember)member;
							int rowIndex = -1;

							if (Mdmember.ConnectFullName != "")
							{
								rowIndex = sectionKeys.IndexOf(Mdmember.ConnectFullName);
							}
							else
							{
								rowIndex = sectionKeys.IndexOf(member.FullName);
							}

							//キーが一致したらセット
							if (rowIndex >= 0)
							{
								string[] rowValues = getCsvData(arylist[plateSP + rowIndex + 2].ToString());
								int propertyCount = Mdmember.Properties.Count;
								for (int st = MaxDelmCount; st < rowValues.Length && st < columnNames.Length; st++)
								{
									//入ってないデータは上書きしない
									bool isMatched = false;
									if (rowValues[st] != "")
									{
										for (int cc = 0; cc < propertyCount; cc++)
										{
											if (Mdmember.Properties[cc].Name == columnNames[st])
											{
												Mdmember.Properties[cc].Value = rowValues[st];
												isMatched = true;
												break;
											}
										}
										//入ってないときだけ足す
										if (isMatched == false)
										{
											MdProperty newProperty = new MdProperty(columnNames[st], rowValues[st]);
											Mdmember.Properties.Add(newProperty);
										}
									}
								}
							}
						}
					}
				}


				//Blockメンバー
				if (blockEnd > 0)
				{

					// Block rows are handled row by row instead of through a key list. Each row
					// updates the first MdBlockMember whose FullName equals the row key, and the
					// header row is split again for every row.
					for (int st = blockStart + 2; st <= blockEnd; st++)
					{
						bool isMemberFound = false;
						string[] rowValues = getCsvData(arylist[st].ToString());

						string[] columnNames = arylist[blockSP + 1].ToString().Split(',');

						//ブロック属性メンバリストからキーが一致したらセット
						foreach (MdMemberBase member in inputData.Members)
						{
							if (member is MdBlockMember && rowKeys[st] == member.FullName)
							{
								//Mcブロック属性
								MdBlockMember BlockMember = (MdBlockMember)member;

								int propertyCount = BlockMember.Properties.Count;

								for (int st2 = MaxDelmCount; st2 < rowValues.Length && st2 < columnNames.Length; st2++)
								{
									//一致のフラグ
									bool isMatched = false;
									//入ってないデータは上書きしない
									if (rowValues[st2] != "")
									{
										for (int a = 0; a < propertyCount; a++)
										{
											if (BlockMember.Properties[a].Name == columnNames[st2])
											{
												BlockMember.Properties[a].Value = rowValues[st2];
												isMatched = true;
												break;
											}
										}
										//入ってないときだけ足す
										if (isMatched == false)
										{
											MdProperty newProperty = new MdProperty(columnNames[st2], rowValues[st2]);
											BlockMember.Properties.Add(newProperty);
										}
									}
								}
								isMemberFound = true;
								break;
							}
						}

						//ブロック属性にIDが無かった場合にそのブロックIDでブロック属性を作る
						if (isMemberFound == false)
						{
							//元はBlockID\BlockCountだから間に挟まる-に置き換える
							string blockKey = rowKeys[st].Replace(@"\", "-");
							//ブロックの識別キー文字列名 ブロックの名称文字列名 ブロックID文字列名
							//Mcブロック属性
							MdBlockMember BlockMember = new MdBlockMember(blockKey, rowKeys[st], rowKeys[st]);

							// No member matched, so a new block member is built. Its key is the
							// row key with backslashes turned into hyphens (B1\2 gives B1-2), the
							// raw key serves as both name and ID, and only non-empty cells become
							// properties.
							for (int st2 = MaxDelmCount; st2 < rowValues.Length && st2 < columnNames.Length; st2++)
							{
								//入ってないデータは上書きしない
								if (rowValues[st2] != "")
								{
									MdProperty newProperty = new MdProperty(columnNames[st2], rowValues[st2]);
									BlockMember.Properties.Add(newProperty);
								}

							}
							// The new block member is appended to the model's member list.
							inputData.Members.Add(BlockMember);
						}
					}
				}



				// After all sections are applied, the first tree node is selected and the area and
				// layer forms are reloaded from the changed data.
				this.panelFunctionSelect.FormTreeView.SelectedNode = this.panelFunctionSelect.FormTreeView.Nodes[0];

				this.areaForm.SetInputDataToWindow((InputData)inputData, null);
				this.layerForm.SetInputDataToWindow((InputData)inputData, null);

				string strCompMessage = "プロパティ読み込み" + " 完了";
				this.SetStatusMessage(strCompMessage);

				//完了メッセージボックス
				base.ShowInformationMessageBox(strCompMessage, "完了");
			}
			else
			{
				string strMessage = this.buttonFileAddOpen.ToolTipText + " キャンセル";
				this.SetStatusMessage(strMessage);
			}

		}

		/// <summary>
		/// Splits one CSV line on commas and joins back the pieces that lie inside double quotes.
		/// For example, a,"b,c",d gives a, b,c and d. Quotes are stripped only once the closing
		/// piece is found, and then every quote in that field is removed. A field that never closes
		/// keeps its joined pieces and its quotes.
		/// </summary>
		private string[] getCsvData(string ss)
		{

			//カンマ区切りで切り出し
			List<string> editWords = new List<string>();
			string[] words = ss.Split(',');
			editWords.Clear();
			//クォーテーション無しフラグ
			bool isOutsideQuotes = true;
			foreach (string word in words)
			{
				if (isOutsideQuotes)
				{
					editWords.Add(word);
					//文字列の先頭が"から始まっていたら"で始まる単語と判断する
					if (word.StartsWith(@""""))
					{
						//文字列の末尾が"で終わっていたらTrueのままにしておく
						if (word.EndsWith(@""""))
						{   //"を削除する
							editWords[editWords.Count - 1] = editWords[editWords.Count - 1].Replace(@"""", "");
						}
						else
						{
							//ダブルクォーテーションで始まってダブルクォーテーションで終わっていない
							//なので次の部分もこの単語の一部とする
							isOutsideQuotes = false;
						}
					}

				}
				else
				{
					editWords[editWords.Count - 1] += ",";
					editWords[editWords.Count - 1] += word;

					//次の部分もこの単語の一部とする点が確定
					if (word.EndsWith(@""""))
					{
						//"を削除する
						editWords[editWords.Count - 1] = editWords[editWords.Count - 1].Replace(@"""", "");
						//"で終わっているので、Trueに戻して次の単語に 
						isOutsideQuotes = true;
					}
				}
			}

			string[] utlMass = new string[editWords.Count];
			for (int i = 0; i < editWords.Count; i++)
			{
				utlMass[i] = editWords[i];
			}
			return utlMass;
		}

		/// <summary>
		/// Counts occurrences of cv in ss, moving the search start past each hit. For 階層1,階層2,階層3
		/// (11 characters) the hits are at 0, 4 and 8; after the third hit the start is 10, which
		/// reaches length minus 1, so the result is 3. A null ss gives 0.
		/// </summary>
		private int getDelmCount(string ss, string cv)
		{
			int count = 0;

			//文字が入っていなかったらカウント0
			if (ss == null)
			{
				return 0;
			}

			int pos1 = 0;
			int pos2 = ss.Length;
			int rt = cv.Length;

			for (int i = 0; i < 99999; i++)
			{
				int p = ss.IndexOf(cv, pos1);
				//区切り文字が無かったらそこで終り
				if (p < 0)
				{
					break;
				}
				count++;
				pos1 = p + rt;
				//最後の文字だった場合
				if (pos1 >= pos2 - 1)
				{
					break;
				}
			}
			return count;
		}

		/// <summary>
		/// VNSファイルで開くメニュークリック時の処理を行います。
		/// </summary>
		private void OnMenuFileVnsOpenClick(object sender, EventArgs e)
		{
			//vnsで開く
			string menuCaption = Properties.Resources.VenusName + "で開く";

			// 出力に関するセキュリティチェック
			M3OutputControl.CheckSecurity();

			//権限チェック
			M3SecurityInfo securityInfo = M3SecurityInfo.GetInstance();
			// The message is read again after CheckSecurity. Any non-empty text stops the command
			// with an error box and an error status.
			string msg = securityInfo.GetSecurityMessage(FunctionTypes.VnsOutput);
			if (!msg.Equals(string.Empty))
			{
				base.ShowErrorMessageBox(msg, errTitle);
				SetStatusMessage(menuCaption + " エラー", true);
				return;
			}

			//ダイアログを開く
			 dialogVnsOpen.InitialDirectory = GetDefaultInputDataDirName();
			//vnsファイル
			dialogVnsOpen.Filter = Properties.Resources.VenusName + "ファイル (*.vns)|*.vns";
			// The dialog starts in the default input data folder. An exception from OpenVnsFile is
			// shown and reported in the status bar.
			DialogResult dRes = dialogVnsOpen.ShowDialog(this);

			if (dRes.Equals(DialogResult.OK))
			{
				//vnsファイルを開く
				try
				{
					//vnsファイルを開く
					this.outputForm.OpenVnsFile(dialogVnsOpen.FileName);
					SetStatusMessage(menuCaption + " 完了");
				}
				catch (Exception ex)
				{
					base.ShowErrorMessageBox(ex.Message, errTitle);
					SetStatusMessage(menuCaption + " エラー", true);
					return;
				}
			}
			else
			{
				SetStatusMessage(menuCaption + " キャンセル");
			}
		}

		/// <summary>
		///追加データ読み込みボタンが押されたときの処理を行います。
		/// </summary>
		private void OnButtonFileAddOpenClick(object sender, EventArgs e)
		{
			// Toolbar buttons forward to their menu items through PerformClick, so both paths run
			// the same handler.
			menuFileAddOpen.PerformClick();
		}

		/// <summary>
		/// プロパティファイル読込みボタンが押されたときの処理を行います。
		/// </summary>
		private void OnbuttonFilePropertyOpenClick(object sender, EventArgs e)
		{
			menuFilePropertyOpen.PerformClick();
		}

		/// <summary>
		/// VNSファイルで開くボタンが押されたときの処理を行います。
		/// </summary>
		private void OnButtonFileVnsOpenClick(object sender, EventArgs e)
		{
			// This button exists only when menuFileVnsOpen was created, because both are built
			// under the same security check.
			menuFileVnsOpen.PerformClick();
		}

		/// <summary>
		/// ヘルプ文書が選択された時の処理を行います。
		/// </summary>
		private void OnMenuHelpAppClick(object sender, EventArgs e)
		{
			// The help PDF is looked up next to the executable; if the file is missing, an error
			// box is shown and nothing is started.
			string helpPath = Application.StartupPath + dirSepChar + "MM3DHelp.pdf";

			//ファイルの存在チェック
			if (!File.Exists(helpPath))
			{
				base.ShowErrorMessageBox("ヘルプファイルが存在しません。", errTitle);
				return;
			}

			//ヘルプファイルの起動処理
			ProcessStartInfo startInfo = new ProcessStartInfo(helpPath);
			Process helpProcess = new Process();
			helpProcess.StartInfo = startInfo;
			try
			{
				// Start opens the PDF through its file association. If it throws, a message asks
				// the user to install a matching application.
				helpProcess.Start();
			}
			catch
			{
				StringBuilder messageBuff = new StringBuilder("指定のファイルはPDFファイルです。");
				messageBuff.Append(newLine).Append("対応するアプリケーションをインストールしてください。");
				base.ShowErrorMessageBox(messageBuff.ToString(), errTitle);
			}
		}

		#endregion // 独自イベント処理

		#region 独自メソッド

		/// <summary>
		/// コントロールの使用可不可を設定します。
		/// </summary>
		private void SetControlsEnabled()
		{
		}

		#endregion // 独自メソッド

		#region OBDENORParentForm オーバーライドメソッド

		/// <summary>
		/// 入力読込み時点の入力データの整合性チェックを実施します。
		/// </summary>
		/// <param name="data">入力データ</param>
		/// <returns>チェック結果</returns>
		protected override bool CheckInputDataOnLoad(InputData data)
		{
			// Within one loaded model, every MemberKey and every FullName must be unique. Keys A,
			// B, A, A yield a single entry A in the detail text. On any duplicate, a details
			// dialog is shown and false is returned.
			M3InputData inputData = (M3InputData)data;

			//重複キーチェック
			List<string> keyAll = new List<string>();
			List<string> keyDuplication = new List<string>();
			List<string> nameAll = new List<string>();
			List<string> nameDuplication = new List<string>();

			foreach (MdMemberBase member in inputData.Members)
			{
				if (keyAll.Contains(member.MemberKey))
				{
					if (!keyDuplication.Contains(member.MemberKey))
					{
						keyDuplication.Add(member.MemberKey);
					}
				}
				else
				{
					keyAll.Add(member.MemberKey);
				}

				if (nameAll.Contains(member.FullName))
				{
					if (!nameDuplication.Contains(member.FullName))
					{
						nameDuplication.Add(member.FullName);
					}
				}
				else
				{
					nameAll.Add(member.FullName);
				}
			}

			bool result = true;
			StringBuilder detailsMessageBuilder = new StringBuilder();
			StringBuilder detailsMessageBuilder2 = new StringBuilder();

			if (!keyDuplication.Count.Equals(0))
			{
				result = false;
				detailsMessageBuilder.AppendLine("・部材識別キー文字列が重複しています。");
				detailsMessageBuilder.AppendLine("　重複箇所は詳細ボタンで確認してください。");
				detailsMessageBuilder2.AppendLine("■重複部材識別キー文字列");
				foreach (string errKey in keyDuplication)
				{
					detailsMessageBuilder2.AppendLine("　　" + errKey);
				}
			}

			if (!nameDuplication.Count.Equals(0))
			{
				result = false;
				detailsMessageBuilder.AppendLine("・部材絶対階層名が重複しています。");
				detailsMessageBuilder.AppendLine("　重複箇所は詳細ボタンで確認してください。");
				detailsMessageBuilder2.AppendLine("■重複部材絶対階層名");
				foreach (string errKey in nameDuplication)
				{
					detailsMessageBuilder2.AppendLine("　　" + errKey);
				}
			}

			if (!result)
			{
				// 読み込めない理由を表示する。
				DetailMessageBox.Show(this, detailsMessageBuilder.ToString(), detailsMessageBuilder2.ToString(), errTitle,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return result;
		}

		//追加データが読み込めるか
		private bool CheckInputDataOnAddLoad(M3InputData inputData, M3InputData addInputData)
		{
			//重複キーチェック
			List<string> keyAll = new List<string>();
			// The added model is checked only against the current one: each added member whose key
			// or full name already exists is listed. Duplicates inside the added file itself are
			// not looked for here.
			List<string> keyNameAll = new List<string>();
			foreach (MdMemberBase member in inputData.Members)
			{
				keyAll.Add(member.MemberKey);
				keyNameAll.Add(member.FullName);
			}

			//追加読み込みと重複する文字列
			List<string> duplicateKeys = new List<string>();
			List<string> duplicateNames = new List<string>();

			foreach (MdMemberBase member in addInputData.Members)
			{
				if (keyAll.Contains(member.MemberKey))
				{
					duplicateKeys.Add(member.MemberKey);
				}
				if (keyNameAll.Contains(member.FullName))
				{
					duplicateNames.Add(member.FullName);
				}
			}

			bool result = true;
			StringBuilder detailsMessageBuilder = new StringBuilder();
			StringBuilder detailsMessageBuilder2 = new StringBuilder();
			if (!duplicateKeys.Count.Equals(0))
			{
				result = false;
				detailsMessageBuilder.AppendLine("・部材識別キー文字列が重複します。");
				detailsMessageBuilder.AppendLine("　重複箇所は詳細ボタンで確認してください。");
				detailsMessageBuilder2.AppendLine("■重複部材識別キー文字列");
				foreach (string errKey in duplicateKeys)
				{
					detailsMessageBuilder2.AppendLine("　　" + errKey);
				}

			}

			if (!duplicateNames.Count.Equals(0))
			{
				result = false;
				detailsMessageBuilder.AppendLine("・部材絶対階層名が重複します。");
				detailsMessageBuilder.AppendLine("　重複箇所は詳細ボタンで確認してください。");
				detailsMessageBuilder2.AppendLine("■重複部材絶対階層名");
				foreach (string errKey in duplicateNames)
				{
					detailsMessageBuilder2.AppendLine("　　" + errKey);
				}
			}

			if (!result)
			{
				// 読み込めない理由を表示する。
				DetailMessageBox.Show(this, detailsMessageBuilder.ToString(), detailsMessageBuilder2.ToString(), errTitle,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			//干渉チェックでの鉄筋及び鋼材をComboboxに代入する
			M3PcInterferenceData data = inputData.PcInterferenceData;

			//データの取得
			Hashtable htBar = new Hashtable();
			// Whatever the check result, the distinct 部材種類 values of the added bar and PC members
			// are appended to the current model's PcInterferenceData lists, in Hashtable
			// enumeration order.
			int htMax = 0;
			foreach (MdMemberBase member in (addInputData.Members))
			{
				if (member is MdBarMember)
				{
					//鉄筋属性のみを抜き出す。

					foreach (MdProperty property in member.Properties.ToArray())
					{
						if (property.Name == "部材種類")
						{
							string memberTypeName = property.Value;
							string typeKey = htMax.ToString();

							//まだ含まれていない場合
							if (!htBar.ContainsValue(memberTypeName))
							{
								// Keys are a running counter turned into a string ("0", "1", ...),
								// and ContainsValue keeps each type name only once per added file.
								htBar[typeKey] = memberTypeName;
								htMax += 1;
							}
						}
					}
				}
			}

			foreach (string typeName in htBar.Values)
			{
				data.htBar.Add(typeName);
			}


			//PC鋼材も同じように入力する
			Hashtable htPc = new Hashtable();
			int htMaxPc = 0;

			foreach (MdMemberBase member in (addInputData.Members))
			{
				if (member is MdPcMember)
				{
					foreach (MdProperty property in member.Properties.ToArray())
					{
						if (property.Name == "部材種類")
						{
							string memberTypeName = property.Value;
							string typeKey = htMaxPc.ToString();
							if (!htPc.ContainsValue(memberTypeName))
							{
								htPc[typeKey] = memberTypeName;
								htMaxPc += 1;
							}
						}
					}
				}
			}
			foreach (string typeName in htPc.Values)
			{
				data.htPc.Add(typeName);
			}


			return result;

		}

		/// <summary>
		/// 追加データを元データに結合します。
		/// </summary>
		/// <param name="baseData">元データ</param>
		/// <param name="addData">追加データ</param>
		public void CombineDatas(M3InputData baseData, M3InputData addData)
		{
			//元データの部材セット
			List<string> baseKeys = new List<string>();
			// An added member is appended only when its FullName is not in the base model; members
			// with a matching name are not added.
			foreach (MdMemberBase member in (baseData.Members))
			{
				baseKeys.Add(member.FullName);
			}

			//既存の経路線の一覧
			List<string> routeLines = new List<string>();
			foreach (MdRouteLine line in baseData.RouteLines)
			{
				routeLines.Add(line.LineName);
			}

			//追加分のデータを入れる
			foreach (MdMemberBase member in (addData.Members))
			{
				if (!baseKeys.Contains(member.FullName))
				{
					baseData.Members.Add(member);
				}
			}


			foreach (MdRouteLine line in addData.RouteLines)
			{
				//同じ経路線名称があるか
				if (routeLines.Contains(line.LineName))
				{
					// On a name clash, route line L is renamed to the first free name from L-2 to
					// L-99, and that name is recorded. If all of them are taken, the line keeps
					// its name. Every added route line is appended either way.
					for (int i = 2; i < 100; i++)
					{
						//ない場合
						string name = line.LineName + "-" + i;
						if (!routeLines.Contains(name))
						{
							line.LineName = name;
							routeLines.Add(name);
							break;
						}
					}
				}

				//これで該当の経路線名称がなくなったので追加する
				baseData.RouteLines.Add(line);
			}
		}

		/// <summary>
		/// 初回処理開始時に実行する処理
		/// </summary>
		protected override void FirstProcessJobStart()
		{
			//イニシャルファイルから値を入れる
			M3InputData inputdata = (M3InputData)base.GetInputData();
			// Copies the four settings objects from the initial file into the current input data.
			// PreExitProcess copies the same four back and saves them.
			inputdata.LayerData = this.initialData.LayerData;
			inputdata.InterferenceData = this.initialData.InterferenceData;
			inputdata.DxfOutputData = this.initialData.DxfOutputData;
			inputdata.VenusOutputData = this.initialData.VenusOutputData;
		}

		/// <summary>
		/// 最終処理開始前に実行する処理
		/// </summary>
		protected override void AftProcessJobStart()
		{
			//そのほかのツール追加
			this.menuFileAddOpen.Enabled = true;
			// Enables the merge and property commands, which the constructor created disabled.
			this.buttonFileAddOpen.Enabled = true;

			//プロパティ追加
			this.menuFilePropertyOpen.Enabled = true;
			this.buttonFilePropertyOpen.Enabled = true;

		}

		/// <summary>
		/// 終了直前に行われる処理を行います。
		/// </summary>
		/// <returns>処理の成否</returns>
		protected override bool PreExitProcess()
		{
			//すべてのウィンドウで編集されているデータを入力データにバックアップする
			base.UpdateInputDataFromAllWindows();

			//初期値ファイルの上書き処理
			M3InputData inputData = (M3InputData)base.GetInputData();
			// Window edits were written into the input data just before this, so the saved
			// settings include them. With no input data nothing is saved, and the method returns
			// true in both cases.
			if (inputData != null)
			{
				M3InitialData saveData = new M3InitialData();
				saveData.LayerData = inputData.LayerData;
				saveData.InterferenceData = inputData.InterferenceData;
				saveData.DxfOutputData = inputData.DxfOutputData;
				saveData.VenusOutputData = inputData.VenusOutputData;

				//保存
				M3InitialFileControl initialFileControl = new M3InitialFileControl();
				initialFileControl.Save(saveData);
			}

			return true;
		}

		#endregion // OBDENORParentForm オーバーライドメソッド

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container, which holds imageMenu, is disposed only on an explicit
			// Dispose call.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M3ParentForm));
			this.panelFunctionSelect = new OBDENOR.Common.WinControl.Extra.CategoryPanel();
			this.imageMenu = new System.Windows.Forms.ImageList(this.components);
			this.dialogVnsOpen = new System.Windows.Forms.OpenFileDialog();
			this.dialogPropertyOpen = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// categorySelector
			// 
			categorySelector.Panels.AddRange(new CategoryPanel[] { this.panelFunctionSelect });
			this.categorySelector.SelectedIndex = 0;
			this.categorySelector.Size = new System.Drawing.Size(160, 566);
			// 
			// splitterArea
			// 
			this.splitterArea.Location = new System.Drawing.Point(160, 51);
			this.splitterArea.Size = new System.Drawing.Size(3, 566);
			// 
			// imageFormTreeView
			// 
			this.imageFormTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFormTreeView.ImageStream")));
			this.imageFormTreeView.Images.SetKeyName(0, "Input1.ico");
			this.imageFormTreeView.Images.SetKeyName(1, "folderclose.ico");
			this.imageFormTreeView.Images.SetKeyName(2, "folderopen.ico");
			// 
			// panelFunctionSelect
			// 
			this.panelFunctionSelect.FormTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelFunctionSelect.FormTreeView.HideSelection = false;
			this.panelFunctionSelect.FormTreeView.ImageIndex = 0;
			this.panelFunctionSelect.FormTreeView.ImageList = this.imageFormTreeView;
			this.panelFunctionSelect.FormTreeView.Location = new System.Drawing.Point(4, 4);
			this.panelFunctionSelect.FormTreeView.Name = "";
			this.panelFunctionSelect.FormTreeView.SelectedImageIndex = 0;
			this.panelFunctionSelect.FormTreeView.SelectedNode = null;
			this.panelFunctionSelect.FormTreeView.ShowPlusMinus = false;
			this.panelFunctionSelect.FormTreeView.ShowRootLines = false;
			this.panelFunctionSelect.FormTreeView.Size = new System.Drawing.Size(144, 550);
			this.panelFunctionSelect.FormTreeView.TabIndex = 0;
			this.panelFunctionSelect.FormTreeView.TopNode = null;
			this.panelFunctionSelect.FormTreeViewMarginBottom = 4;
			this.panelFunctionSelect.FormTreeViewMarginLeft = 4;
			this.panelFunctionSelect.FormTreeViewMarginRight = 4;
			this.panelFunctionSelect.FormTreeViewMarginTop = 4;
			this.panelFunctionSelect.HeaderHeight = 0;
			this.panelFunctionSelect.Location = new System.Drawing.Point(0, 0);
			this.panelFunctionSelect.Name = "panelFunctionSelect";
			this.panelFunctionSelect.Size = new System.Drawing.Size(152, 558);
			// 
			// imageMenu
			// 
			this.imageMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMenu.ImageStream")));
			this.imageMenu.TransparentColor = System.Drawing.Color.Transparent;
			this.imageMenu.Images.SetKeyName(0, "vns1.ico");
			this.imageMenu.Images.SetKeyName(1, "fileadd.ico");
			// 
			// dialogVnsOpen
			// 
			this.dialogVnsOpen.DefaultExt = "vns";
			this.dialogVnsOpen.RestoreDirectory = true;
			// 
			// dialogPropertyOpen
			// 
			this.dialogPropertyOpen.DefaultExt = "csv";
			this.dialogPropertyOpen.RestoreDirectory = true;
			// 
			// M3ParentForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(741, 639);
			this.Name = "M3ParentForm";
			this.Text = "AXEL3D ～3次元表示システム～";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Activated += new System.EventHandler(this.OnFormActivated);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.MdiChildActivate += new System.EventHandler(this.OnChildFormActivated);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion // コンポーネント デザイナで生成されたコード
	}
}
