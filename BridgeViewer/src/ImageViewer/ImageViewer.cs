/*
 * Lists image files as thumbnails in a virtual ListView on the left and shows the selected one in
 * a PictureBox on the right, with toolbar commands for paging, zoom, area zoom, rotation, printing
 * and page setup. The list is filled from a tab-separated data file, from the folder of a given
 * path, from an explicit file array, or from a folder chosen in a dialog or dropped on the form;
 * each of these clears FileItems and the thumbnails before refilling them. Selecting a list index,
 * directly or through SetPage, raises FileListView_SelectedIndexChanged, which loads SouceImage
 * and fits it to the box. All pan, zoom and rotation live in the transform of Grph, a Graphics
 * over a bitmap the size of the box, and DrawImage repaints the whole image through that
 * transform. RotateStat and IsRotate record the rotation so the zoom code can undo it when it
 * reads the current scale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

using ImageViewer.ClassLib;
using ImageViewer.BaseControl;

namespace ImageViewer
{
	/// <summary>
	/// フォーム
	/// </summary>
	public class ImageViewer : Form
	{
		#region メンバっぽく使うプロパティ

		/// <summary>
		/// 範囲指定の開始位置
		/// </summary>
		private Point originalPt = new Point();

		/// <summary>
		/// 表示している直前カーソル位置
		/// </summary>
		private Point lastPT = new Point();

		/// <summary>
		/// 読み込まれている画像ファイルのBitmap
		/// </summary>
		private Bitmap SouceImage = null;

		/// <summary>
		/// Picture上のグラフィックハンドラ
		/// </summary>
		private Graphics Grph = null;

		/// <summary>
		/// ドラッグ中かどうか
		/// </summary>
		private bool MouseDownFlag = false;

		/// <summary>
		/// ドラッグ時基準位置
		/// </summary>
		private System.Drawing.PointF OldPoint = new System.Drawing.PointF();

		/// <summary>
		/// 回転しているかどうか
		/// </summary>
		private bool IsRotate = false;

		/// <summary>
		/// 何度目の回転か?
		/// </summary>
		private int RotateStat = 0;

		/// <summary>
		/// 前にどのファイルを表示したか 
		/// </summary>
		private int SelectedIndex = -1;

		/// <summary>
		/// ２点指示拡大
		/// </summary>
		private bool DoAreaZoom = false;

		/// <summary>
		/// 現在表示しているフォルダ
		/// </summary>
		private String currentFolder;

		/// <summary>
		/// ファイル情報リスト
		/// </summary>
		private List<ListViewItem> FileItems;

		#endregion

		#region プロパティ

		/// <summary>
		/// 用紙サイズ
		/// </summary>
		private PaperSize PSize { get; set; }

		/// <summary>
		/// 現在表示しているページ番号
		/// </summary>
		private int CurrentPage { get; set; }

		/// <summary>
		/// 先攻ロードページ
		/// </summary>
		private int firstCache;

		/// <summary>
		/// 後攻ロードページ
		/// </summary>
		private int endCache;

		/// <summary>
		/// 初期化データ
		/// </summary>
		private object initData;

		#endregion
		#region 初期化処理

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ImageViewer()
		{
			// 画像ファイルタイプ設定の読み込み（読込み済みなら何もしない）
			ImageViewerEnvironment.InitializeSettingMaster();

			// InitializeComponent must run first, because every step below reads
			// ultraToolbarsManager1, PreviewPictureBox or FileListView, which it creates.
			InitializeComponent();

			// 画面表示タイトル
			this.Text = ImageViewerEnvironment.ApplicationTitle;

			// The page counter is centred and locked, so it only shows the "current/total" text
			// that FileListView_SelectedIndexChanged writes and SetToolMenu clears.
			TextBoxTool fileNumberTool = ultraToolbarsManager1.Tools["FileNumber"] as TextBoxTool;
			fileNumberTool.EditAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			fileNumberTool.Locked = true;


			// 最初に表示したいコンボボックスの初期 
			ComboBoxTool zoomPer = ultraToolbarsManager1.Tools["ZoomPerCombo"] as ComboBoxTool;
			// Each entry's value is a float scale factor (3.0f means 300%);
			// zoomPer_ToolValueChanged casts Value back to float and passes it to SetZoom as the
			// target scale.
			zoomPer.ValueList.ValueListItems.Add(3.0f, "300%");
			zoomPer.ValueList.ValueListItems.Add(2.0f, "200%");
			zoomPer.ValueList.ValueListItems.Add(1.5f, "150%");
			zoomPer.ValueList.ValueListItems.Add(1.0f, "100%");
			zoomPer.ValueList.ValueListItems.Add(0.8f, "80%");
			zoomPer.ValueList.ValueListItems.Add(0.5f, "50%");
			zoomPer.ValueList.ValueListItems.Add(0.2f, "20%");
			zoomPer.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
			zoomPer.ToolValueChanged += new ToolEventHandler(zoomPer_ToolValueChanged);
			// Every key press on the combo is marked handled, so the user cannot type a percentage
			// and a new zoom comes only from picking one of the entries above.
			zoomPer.ToolKeyDown += (object sender, ToolKeyEventArgs e) => e.Handled = true;
			zoomPer.ToolKeyPress += (object sender, ToolKeyPressEventArgs e) => e.Handled = true;

			// ボタンを押すと凹む
			StateButtonTool zoomInAreaButton = ultraToolbarsManager1.Tools["ZoomInArea"] as StateButtonTool;
			// The state button toggles its own Checked state on click; zoomInArea_ToolClick copies
			// that state into DoAreaZoom.
			zoomInAreaButton.Checked = false;
			zoomInAreaButton.ToolClick += new ToolClickEventHandler(zoomInArea_ToolClick);

			// リストアイテム初期化
			FileItems = new List<ListViewItem>();

			// 現在ページ番号を1枚目として初期化
			CurrentPage = 0;

			// ピクチャボックス初期化
			PreviewPictureBox.MouseWheel += new MouseEventHandler(PreviewPictureBox_MouseWheel);
			// Called directly to build the first canvas bitmap and Grph before any image is drawn;
			// since Grph is still null, it starts from an identity transform.
			PreviewPictureBox_ClientSizeChanged(null, null);

			// カレントフォルダ
			currentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			// ツールバー初期化
			SetToolMenu(false);

			// リスト描画の仮想化を有効にする
			FileListView.VirtualMode = true;
			// In virtual mode the list holds no items of its own; RetrieveVirtualItem serves
			// entries from FileItems, and CacheVirtualItems marks the range whose thumbnails may
			// be built.
			FileListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(FileListView_RetrieveVirtualItem);
			FileListView.CacheVirtualItems += new CacheVirtualItemsEventHandler(FileListView_CacheVirtualItems);

			// ドラッグアンドドロップを有効にする
			this.AllowDrop = true;
			// ImageViewer_DragEnter accepts drops only while the OpenFolder button is visible; the
			// constructors below set that visibility.
			this.DragEnter += new DragEventHandler(ImageViewer_DragEnter);
			this.DragDrop += new DragEventHandler(ImageViewer_DragDrop);
		}

		/// <summary>
		/// コンストラクタ
		/// 引数としてファイル名を渡された場合
		/// </summary>
		/// <param name="dataFile">データファイル</param>
		public ImageViewer(String dataFile)
			: this()
		{
			// フォルダを開くボタンの非表示
			ultraToolbarsManager1.Tools["OpenFolder"].SharedProps.Visible = false;
			// 初期指定データ保持
			this.initData = dataFile;
			// The data file is read in the Load handler, after construction has finished and the
			// form is being shown.
			this.Load += new EventHandler(ImageViewer_Load_ByInitFile);

			PreviewPictureBox.Focus();
		}

		/// <summary>
		/// コンストラクタ
		/// 引数としてファイル名を渡された場合
		/// </summary>
		/// <param name="files">ファイル一覧</param>
		public ImageViewer(String[] files)
			: this()
		{
			// フォルダを開くボタンの表示
			ultraToolbarsManager1.Tools["OpenFolder"].SharedProps.Visible = true;
			// 初期指定データ保持
			this.initData = files;
			// SetFiles(string[]) uses this array only to find a folder, then lists every image
			// file in that folder.
			this.Load += new EventHandler(ImageViewer_Load_ByRelationalFiles);

			PreviewPictureBox.Focus();
		}

		/// <summary>
		/// コンストラクタ
		/// ファイル一覧と表示するファイルの位置を渡された場合
		/// </summary>
		/// <param name="files">ファイル一覧</param>
		/// <param name="selectIndex">表示するファイルの位置</param>
		public ImageViewer(String[] files, int selectIndex)
			: this()
		{
			// フォルダを開くボタンの非表示
			ultraToolbarsManager1.Tools["OpenFolder"].SharedProps.Visible = false;
			// 初期指定データ保持
			this.initData = files;
			// The caller's index is zero-based, while SetPage counts pages from 1, so one is
			// added; selectIndex 0 becomes page 1. ImageViewer_Load_BySelectFiles passes the
			// stored value on.
			this.SelectedIndex = selectIndex + 1;
			this.Load += new EventHandler(ImageViewer_Load_BySelectFiles);

			PreviewPictureBox.Focus();
		}

		/// <summary>
		/// ツールバー初期化
		/// </summary>
		/// <param name="existImage">true:ボタン有効、false:ボタン無効</param>
		private void SetToolMenu(bool existImage)
		{
			// Every tool except OpenFolder is enabled or disabled together, so a folder can still
			// be opened while no image is loaded.
			foreach (ToolBase tool in ultraToolbarsManager1.Tools)
			{
				if (!tool.Key.Equals("OpenFolder"))
				{
					tool.SharedProps.Enabled = existImage;

					// 枚数とズーム率の表示
					if (tool.Key.Equals("FileNumber") || tool.Key.Equals("ZoomPerCombo"))
					{
						// 画像がなければクリアする
						if (existImage == false)
						{
							(tool as TextBoxTool).Text = string.Empty;
						}
					}
				}
			}
		}
		#endregion

		#region ファイル読み込み

		/// <summary>
		/// ファイル（データファイル）
		/// </summary>
		/// <param name="datFile"></param>
		private bool SetFiles(string datFile)
		{
			// The first line of the data file holds the page to open and, after a tab, a caption
			// for the title bar; each further line holds the tab-separated name, title,
			// registration date and full path. Only rows whose path exists are listed, the data
			// file is deleted after a successful load, and any exception ends in a message box and
			// false.
			try
			{
				// ファイル読み込み
				if (!File.Exists(datFile))
				{
					MessageBoxEx.ShowErrorMessage(
						"ファイル情報が見つかりません。\n" +
						"画像ビューアの起動を中止します。",
						ImageViewerEnvironment.ApplicationTitle);
					return false;
				}
				string[] lines = File.ReadAllLines(datFile);
				// At least one row besides the header line is required; a file holding only the
				// header is reported the same way as a missing file.
				if (lines.Length <= 1)
				{
					MessageBoxEx.ShowErrorMessage(
						"ファイル情報が見つかりません。\n" +
						"画像ビューアの起動を中止します。",
						ImageViewerEnvironment.ApplicationTitle);
					return false;
				}

				// 選択されたアイテムの取得
				int selectIndex = -1;
				string[] topItem = lines[0].Split('\t');
				// An unparsable page number leaves -1, which opens the first page instead of
				// jumping. For example, a first line of "3", a tab and a caption opens page 3 and
				// appends the caption to the application title.
				if (!int.TryParse(topItem[0], out selectIndex))
					selectIndex = -1;
				if (2 <= topItem.Length)
				{
					this.Text = string.Format("{0}　　{1}", ImageViewerEnvironment.ApplicationTitle, topItem[1]);
				}

				// フォームの初期化
				FileItems.Clear();
				// The virtual size is set to 0 while FileItems is empty, so the list matches the
				// collection it serves.
				FileListView.VirtualListSize = 0;
				FileListView.SelectedIndices.Clear();
				FileImageList.Images.Clear();

				// データの解析取り込み
				for (int i = 1; i < lines.Length; i++)
				{
					// The fourth column is the image path; a row with fewer than four columns
					// throws and ends in the catch below.
					string[] columns = lines[i].Split('\t');
				
					string filePath = columns[3];
					if (File.Exists(filePath))
					{
						// リストアイテムの追加
						ListViewItem item = new ListViewItem(columns[0], -1);
						FileItems.Add(item);
						item.ToolTipText = string.Format("ファイル名：{0}\nタイトル：{1}\n登録日：{2}",
							columns[0],
							columns[1],
							columns[2]);
						// Tag carries the full path, which the viewer, the thumbnail builder and
						// printing all read; ImageIndex stays -1 until
						// FileListView_RetrieveVirtualItem builds a thumbnail.
						item.Tag = filePath;
					}
				}

				// リストアイテムの表示
				FileListView.VirtualListSize = FileItems.Count;
				FileListView.ShowItemToolTips = true;
				FileItems[0].Selected = false;

				// SetPage treats selectIndex as a 1-based page and clamps it to 1..Count, so 0 or
				// a number past the end still opens the first or last file.
				if (selectIndex < 0)
					SetPage("FIRST");
				else
					SetPage("JUMP", selectIndex);

				FileListView.Refresh();

				// ファイル削除
				File.Delete(datFile);

				return true;
			}
			catch (Exception)
			{
				MessageBoxEx.ShowErrorMessage(
					"ファイルが読み込めませんでした。",
					ImageViewerEnvironment.ApplicationTitle);
				return false;
			}
		}

		/// <summary>
		/// ファイル（複数）
		/// </summary>
		/// <param name="files"></param>
		private bool SetFiles(string[] files)
		{
			// Only the second element, files[1], decides the folder: a directory is opened as it
			// is, and a file path opens its containing folder. No other element of the array is
			// read.
			string dire = string.Empty;
			if ((File.GetAttributes(files[1]) & FileAttributes.Directory) == FileAttributes.Directory)
			{
				dire = files[1];
			}
			else
			{
				dire = Path.GetDirectoryName(files[1]);
			}
			return OpenFolder(dire);
		}
		/// <summary>
		/// Lists the given paths in order, without filtering by extension, then jumps to page
		/// selectIndex. Every path gets a row even if the file is missing; a missing file fails
		/// only when it is selected, with the load error message.
		/// </summary>
		public void SetFiles(string[] files, int selectIndex)
		{
			try
			{
				// フォームの初期化
				FileItems.Clear();
				FileListView.VirtualListSize = 0;
				FileListView.SelectedIndices.Clear();
				FileImageList.Images.Clear();
				SouceImage = null;
				// SelectedIndex is later overwritten by the selection handler with the zero-based
				// index of whichever image loads.
				SelectedIndex = selectIndex;

				if (files != null)
				{
					int count = files.Length;
					if (!count.Equals(0))
					{
						foreach (String file in files)
						{
							// 拡張子の取得
							String fileExt = Path.GetExtension(file).TrimStart('.').ToUpper();
							String fileName2 = Path.GetFileNameWithoutExtension(file);

							// アイテム追加
							ListViewItem item = new ListViewItem(fileName2, -1);
							FileItems.Add(item);
							item.ToolTipText = fileName2;
							item.Tag = file;

							// リストで表示したタイミング画像を展開するように選択済み(0)の場合のみ表示する
							if (File.Exists(file))
							{
								// When the first path exists, the list is made one item long and
								// selected at once, so the first image appears before the loop
								// ends; if the first path is missing, this early display is
								// skipped.
								int i = FileItems.Count;
								if (i.Equals(1))
								{
									// 仮想リストモードでの描画の有効表示
									FileListView.VirtualListSize = 1;
									SetPage("FIRST");
									FileListView.Refresh();
								}
							}
						}

						FileListView.Refresh();
					}
				}
				// After the loop the virtual size covers every row, including rows for missing
				// files.
				FileListView.VirtualListSize = FileItems.Count;

				// With no rows, the tools are disabled and the canvas is rebuilt as an empty
				// bitmap; DrawImage draws nothing there because SouceImage was set to null above.
				if (FileItems.Count.Equals(0))
				{
					SetToolMenu(false);
					PreviewPictureBox_ClientSizeChanged(null, null);
					MessageBoxEx.ShowErrorMessage("画像ファイルが見つかりません。", ImageViewerEnvironment.ApplicationTitle);
					return;
				}

				FileListView.ShowItemToolTips = true;
				FileItems[0].Selected = false;

				// Here selectIndex is a 1-based page that SetPage clamps: on a 5-file list, 0
				// opens page 1 and 9 opens page 5.
				SetPage("JUMP", selectIndex);
			}
			catch (Exception)
			{
				MessageBoxEx.ShowErrorMessage(
					"ファイルが読み込めませんでした。",
					ImageViewerEnvironment.ApplicationTitle);
			}
		}

		#endregion

		#region フォルダ操作関連

		/// <summary>
		/// 開くダイアログ
		/// </summary>
		private bool OpenFolder()
		{
			// The dialog starts at the last opened folder (the Desktop until a folder has been
			// opened) and returns false on cancel, leaving the current list untouched.
			string selectedFolder = string.Empty;
			using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
			{
				// ダイアログ設定
				folderDialog.RootFolder = Environment.SpecialFolder.Desktop;
				folderDialog.SelectedPath = currentFolder;
				folderDialog.ShowNewFolderButton = false;

				if (folderDialog.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				else
				{
					selectedFolder = folderDialog.SelectedPath;
				}
			}

			// Area-zoom mode is switched off before the list is replaced; OpenFolder(string)
			// returns true only when at least one image file was listed.
			SetZoomInAreaMode(false);
			return OpenFolder(selectedFolder);
		}

		#endregion

		#region ページ移動

		/// <summary>
		/// ページ切り替え
		/// </summary>
		/// <param name="direction"></param>
		private void SetPage(string direction)
		{
			SetPage(direction, -1);
		}

		/// <summary>
		/// ページ切り替え
		/// </summary>
		/// <param name="direction"></param>
		private void SetPage(string direction, int page)
		{
			// ２点指示拡大中止
			SetZoomInAreaMode(false);

			// ページ数を計算
			int goPage = CurrentPage;
			// SetPage works in 1-based pages starting from CurrentPage, which
			// FileListView_SelectedIndexChanged updates; an unknown direction keeps the current
			// page and simply selects it again.
			switch (direction)
			{
				case "FIRST":
					goPage = 1;
					break;
				case "PREV":
					goPage = CurrentPage - 1;
					break;
				case "NEXT":
					goPage = CurrentPage + 1;
					break;
				case "LAST":
					goPage = FileItems.Count;
					break;
				case "JUMP":
					goPage = page;
					break;
				default:
					break;
			}
			// Clamping keeps navigation in range: PREV on page 1 gives 0, which becomes 1, and
			// NEXT on the last of 5 gives 6, which becomes 5.
			if (goPage < 1)
				goPage = 1;
			else if (goPage > FileItems.Count)
				goPage = FileItems.Count;

			// The list index is the page minus one; selecting it raises SelectedIndexChanged,
			// which loads the image, and EnsureVisible scrolls the thumbnail into view.
			FileListView.SelectedIndices.Clear();
			FileListView.SelectedIndices.Add(goPage - 1);
			FileListView.EnsureVisible(goPage - 1);
			PreviewPictureBox.Focus();
		}

		#endregion

		#region 画像操作

		/// <summary>
		/// ピクチャボックスに画像を表示
		/// </summary>
		private void DrawImage()
		{
			// Nothing is drawn until an image is loaded. The whole canvas is cleared first, so
			// areas left uncovered after a pan or a zoom out are repainted; the bitmap is then
			// drawn at its own size at the origin, and Grph's transform places it with the current
			// pan, zoom and rotation.
			if (SouceImage == null)
				return;

			// ピクチャボックスに空白画像をセット（非表示にする）
			Grph.Clear(PreviewPictureBox.BackColor);
			// ピクチャボックスに画像を表示する
			Grph.DrawImage(SouceImage, 0, 0, SouceImage.Width, SouceImage.Height);
			// ピクチャボックスを再描画する
			PreviewPictureBox.Refresh();
			PreviewPictureBox.Focus();
		}

		/// <summary>
		/// 転写用のフレームを描く
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		private void DrawRubberBand(Point p1, Point p2)
		{
			// プラットフォームに依存する座標の変換
			p1 = PreviewPictureBox.PointToScreen(p1);
			// ControlPaint.DrawReversibleFrame takes screen coordinates, so both corners are
			// converted from picture-box coordinates. The frame is reversible: drawing the same
			// rectangle again removes it, and the mouse handlers rely on this to erase the
			// previous band.
			p2 = PreviewPictureBox.PointToScreen(p2);

			Rectangle rect = new Rectangle();
			// The drag can go in any direction, so the rectangle is built from the smaller
			// coordinate and the difference; corners (300,200) and (100,50) give X 100, Y 50,
			// width 200, height 150.
			if (p1.X < p2.X)
			{
				rect.X = p1.X;
				rect.Width = p2.X - p1.X;
			}
			else
			{
				rect.X = p2.X;
				rect.Width = p1.X - p2.X;
			}

			if (p1.Y < p2.Y)
			{
				rect.Y = p1.Y;
				rect.Height = p2.Y - p1.Y;
			}
			else
			{
				rect.Y = p2.Y;
				rect.Height = p1.Y - p2.Y;
			}

			// 描く
			ControlPaint.DrawReversibleFrame(
				rect,
				Color.Black,
				FrameStyle.Thick);
		}

		/// <summary>
		/// ズーム
		/// </summary>
		/// <param name="mode"></param>
		private void SetZoom(string mode)
		{
			// Toolbar zoom keeps the centre of the picture box fixed.
			PointF zoomCenter = new PointF(
				PreviewPictureBox.ClientSize.Width / 2f,
				PreviewPictureBox.ClientSize.Height / 2f);
			SetZoom(mode, 0, zoomCenter);
		}

		/// <summary>
		/// ズーム中心位置計算（カーソル位置）
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="zoomPer"></param>
		/// <param name="mousePoint"></param>
		private void SetZoom(string mode, float zoomPer, PointF mousePoint)
		{
			// マウスの座標を、ピクチャボックスの中心点に移動する
			Grph.TranslateTransform(-mousePoint.X, -mousePoint.Y, MatrixOrder.Append);

			// The zoom is applied about mousePoint: the transform is shifted so that point sits at
			// the origin, scaled, and shifted back, so the image pixel under mousePoint stays put.
			// To read the current scale, m is a copy of the transform with the accumulated
			// rotation undone, so Elements[0] equals the scale; after one quarter turn the raw
			// Elements[0] would be cos 90° times the scale, which is 0.
			Matrix m = Grph.Transform;
			m.Rotate(RotateStat * -90.0f, MatrixOrder.Append);

			float zp = 1;
			switch (mode)
			{
				// Zoom in multiplies the scale by 1.2 only while it is below 50; zoom out
				// multiplies by 0.8333333 (about 1/1.2) only while it is above 0.01. One step in
				// followed by one step out returns to nearly the same scale.
				case "ZoomIn":
					if (m.Elements[0] < 50.0)
						Grph.ScaleTransform(1.2f, 1.2f, MatrixOrder.Append);
					break;
				case "ZoomOut":
					if (m.Elements[0] > 0.01)
						Grph.ScaleTransform(0.8333333f, 0.8333333f, MatrixOrder.Append);
					break;
				// Fits the whole image while keeping its aspect ratio. When IsRotate is set the
				// image lies on its side, so width and height are swapped. For a 2000×1000 image
				// in a 689×624 box the ratios are 0.3445 and 0.624, so zp is 0.3445; scaling by zp
				// divided by the current scale makes the final scale exactly zp.
				case "ZoomAll":
					// 縦横比を保ったまま 
					float xRatio = 0;
					float yRatio = 0;
					float pbWidth = IsRotate ? SouceImage.Height : SouceImage.Width;
					float pbHeight = IsRotate ? SouceImage.Width : SouceImage.Height;

					// 上記で求めた縦横比から拡大率を求め、 
					xRatio = ((float)PreviewPictureBox.ClientSize.Width) / pbWidth;
					yRatio = ((float)PreviewPictureBox.ClientSize.Height) / pbHeight;
					zp = Math.Min(xRatio, yRatio);
					// 指定した倍率にする
					Grph.ScaleTransform(zp / m.Elements[0], zp / m.Elements[0], MatrixOrder.Append);

					// ズームする中心位置を計算する
					float xPoint = 0;
					float yPoint = 0;
					// RotateStat can be any integer and is negative after left turns, so it is
					// reduced to 0–3; in C#, -1 % 4 is -1, and adding 4 gives 3.
					int rotateIndex = RotateStat % 4;
					if (rotateIndex < 0)
						rotateIndex += 4;
					// After the scale about the origin, the rotated image lies left of the origin
					// for one right turn, left and above it for two, and above it for three. The
					// offsets therefore add the scaled width, both sizes, or the height to the
					// centring margin. In the unrotated example, x = (689 - 689)/2 = 0 and y =
					// (624 - 344.5)/2 = 139.75.
					switch (rotateIndex)
					{
						case 0:
							xPoint = ((float)PreviewPictureBox.ClientSize.Width - pbWidth * zp) / 2;
							yPoint = ((float)PreviewPictureBox.ClientSize.Height - pbHeight * zp) / 2;
							break;
						case 1:
							xPoint = ((float)PreviewPictureBox.ClientSize.Width - pbWidth * zp) / 2 + pbWidth * zp;
							yPoint = ((float)PreviewPictureBox.ClientSize.Height - pbHeight * zp) / 2;
							break;
						case 2:
							xPoint = ((float)PreviewPictureBox.ClientSize.Width - pbWidth * zp) / 2 + pbWidth * zp;
							yPoint = ((float)PreviewPictureBox.ClientSize.Height - pbHeight * zp) / 2 + pbHeight * zp;
							break;
						case 3:
							xPoint = ((float)PreviewPictureBox.ClientSize.Width - pbWidth * zp) / 2;
							yPoint = ((float)PreviewPictureBox.ClientSize.Height - pbHeight * zp) / 2 + pbHeight * zp;
							break;
					}
					// mousePoint is replaced, so the final translation moves the image to this
					// computed position instead of back to the old one.
					mousePoint = new PointF(xPoint, yPoint);

					break;
				// zp is the ratio from the current scale to the requested one; a current scale of
				// 0.5 with 2.0 requested gives 4.
				case "ZoomPer":
					// 現在の倍率から指定倍率への比率を求める
					zp = zoomPer / m.Elements[0];
					// 指定した倍率にする
					Grph.ScaleTransform(zp, zp, MatrixOrder.Append);
					break;
				default:
					return;
			}

			// ピクチャボックスの中心点をマウスの座標（保持しておいた座標）にを戻す
			Grph.TranslateTransform(mousePoint.X, mousePoint.Y, MatrixOrder.Append);

			// 描く
			DrawImage();

			// The percentage is measured again from the resulting transform with the rotation
			// undone; a scale of 0.3445 is written as "34%".
			m = Grph.Transform;
			m.Rotate(RotateStat * -90.0f, MatrixOrder.Append);
			ComboBoxTool zpc = ultraToolbarsManager1.Tools["ZoomPerCombo"] as ComboBoxTool;
			zpc.Text = string.Format("{0:##0}%", (m.Elements[0] * 100.0f));
			PreviewPictureBox.Focus();
		}

		/// <summary>
		/// 拡大する
		/// </summary>
		/// <param name="startPt"></param>
		/// <param name="endPt"></param>
		private void SetZoomInArea(Point startPt, Point endPt)
		{
			// ドラッグの記録がない場合
			if (startPt.Equals(endPt)) return;

			// Scales the dragged rectangle, given in picture-box coordinates, to fill the box with
			// its aspect ratio kept and centres it. The translation (tx, ty) is appended once
			// more; later, subtracting (tx + left) * zoomPer - xAdj cancels it, so a screen x ends
			// up at zoomPer * (x - left) + xAdj, and the rectangle's left edge lands at xAdj. The
			// same holds for y.
			Matrix m = Grph.Transform;
			PointF movePoint = new PointF(m.Elements[4], m.Elements[5]);
			Grph.TranslateTransform(m.Elements[4], m.Elements[5], MatrixOrder.Append);
			PointF newOrigin = new PointF(Math.Min(startPt.X, endPt.X), Math.Min(startPt.Y, endPt.Y));

			m = Grph.Transform;
			m.Rotate(RotateStat * -90.0f, MatrixOrder.Append);
			// ピクチャボックスの領域から、縦横比を求める
			float pbWidth = PreviewPictureBox.ClientSize.Width;
			float pbHeight = PreviewPictureBox.ClientSize.Height;

			// ドラッグで指示した領域の、縦横比を求める 
			float areaWidth = Math.Abs(startPt.X - endPt.X);
			float areaHeight = Math.Abs(startPt.Y - endPt.Y);

			// 上記で求めた縦横比から拡大率を求め、 
			float xRatio = pbWidth / areaWidth;
			float yRatio = pbHeight / areaHeight;
			// A 100×50 rectangle in a 689×624 box gives ratios 6.89 and 12.48, so zoomPer is 6.89;
			// the rectangle becomes 689×344.5 on screen, and xAdj 0 with yAdj 139.75 centres it.
			float zoomPer = Math.Min(xRatio, yRatio);

			// ズームする中心位置を計算するため、ピクチャの座標から微調整する
			float xAdj = (pbWidth - areaWidth * zoomPer) / 2;
			float yAdj = (pbHeight - areaHeight * zoomPer) / 2;
			PointF movePointX = new PointF((movePoint.X + newOrigin.X) * zoomPer - xAdj, (movePoint.Y + newOrigin.Y) * zoomPer - yAdj);

			// 指定した倍率にする
			Grph.ScaleTransform(zoomPer, zoomPer, MatrixOrder.Append);
			// ズームする中心位置を合わせる
			Grph.TranslateTransform(-movePointX.X, -movePointX.Y, MatrixOrder.Append);

			// 描く
			DrawImage();

			m = Grph.Transform;
			m.Rotate(RotateStat * -90.0f, MatrixOrder.Append);
			ComboBoxTool zpc = ultraToolbarsManager1.Tools["ZoomPerCombo"] as ComboBoxTool;
			zpc.Text = string.Format("{0:##0}%", (m.Elements[0] * 100.0f));
			PreviewPictureBox.Focus();
		}

		/// <summary>
		/// 画像の回転
		/// </summary>
		/// <param name="rightTurn">右回転はtrue</param>
		private void Rotate90(bool rightTurn)
		{
			//回転する中心位置 
			PointF zoomCenter = new PointF(
				PreviewPictureBox.ClientSize.Width / 2f,
				PreviewPictureBox.ClientSize.Height / 2f);

			// 中心位置を原点に持ってくる
			Grph.TranslateTransform(-zoomCenter.X, -zoomCenter.Y, MatrixOrder.Append);

			// 移動させてから回転する
			if (rightTurn == true)
				Grph.RotateTransform(90, MatrixOrder.Append);
			else
				Grph.RotateTransform(-90, MatrixOrder.Append);

			// 原点から回転させたいので座標を中心にもっていく
			Grph.TranslateTransform(zoomCenter.X, zoomCenter.Y, MatrixOrder.Append);

			// 縦横の入れ替え
			IsRotate = !IsRotate;

			// 回転数の計算
			RotateStat += ((rightTurn == true) ? 1 : -1);
		}

		/// <summary>
		/// ２点指示拡大モード
		/// </summary>
		/// <param name="start"></param>
		private void SetZoomInAreaMode(bool start)
		{
			// Keeps DoAreaZoom and the button's pressed state in step; SetPage, OpenFolder and the
			// selection handler pass false, so a pending area zoom never carries over to another
			// image.
			DoAreaZoom = start;
			StateButtonTool zoomInArea = ultraToolbarsManager1.Tools["ZoomInArea"] as StateButtonTool;
			zoomInArea.Checked = start;
		}

		/// <summary>
		/// 印刷
		/// </summary>
		/// <param name="isAll">一括印刷</param>
		/// <param name="preview">プレビューを表示</param>
		private void PrintImage(bool isAll, bool preview)
		{
			// Printing the selection needs at least one selected item; printing all, and the
			// preview, use every listed file. Paths from Tag and captions from Text go into two
			// lists in the same order for ImagePreviewDialog, which is either shown modally or
			// asked to print directly. Exceptions are shown together with their message.
			if (!isAll)
			{
				if (FileListView.SelectedIndices != null)
				{
					int i = FileListView.SelectedIndices.Count;
					if (!i.Equals(0))
					{
					}
					else
					{
						MessageBoxEx.ShowErrorMessage("印刷する画像データを選択してください。",
							ImageViewerEnvironment.ApplicationTitle);
						return;
					}
				}
				else
				{
					MessageBoxEx.ShowErrorMessage("印刷する画像データを選択してください。",
						ImageViewerEnvironment.ApplicationTitle);
					return;
				}
			}

			List<string> imageList = new List<string>();
			List<string> imageTitle = new List<string>();
			try
			{
				// 格納
				if (isAll)
				{
					foreach (ListViewItem item in FileItems)
					{
						imageList.Add((string)(item.Tag));
						imageTitle.Add(item.Text);
					}
				}
				else
				{
					// In virtual mode list indices equal FileItems indices, so each selected index
					// is looked up in FileItems directly.
					foreach (int selectedIndex in FileListView.SelectedIndices)
					{
						ListViewItem item = FileItems[selectedIndex];
						imageList.Add((string)(item.Tag));
						imageTitle.Add(item.Text);
					}
				}

				if (imageList.Count.Equals(0))
				{
					// 該当ファイルなし
					MessageBoxEx.ShowErrorMessage("印刷する画像データがありません。", ImageViewerEnvironment.ApplicationTitle);
					return;
				}

				//印刷ダイアログ
				using (ImagePreviewDialog dlg = new ImagePreviewDialog())
				{
					dlg.SetFiles(imageList, imageTitle);

					// プレビューは印刷プレビューダイアログボックスを表示
					if (preview == true)
						dlg.ShowDialog(this);
					else
						dlg.DirectPrint();
				}
			}
			catch (Exception ex)
			{
				MessageBoxEx.ShowErrorMessage(
					string.Format("印刷プレビューが表示できません。\n{0}", ex.Message),
					"画像ビューア起動エラー");
			}
		}

		/// <summary>
		/// ページ設定
		/// </summary>
		private void PageSetting()
		{
			try
			{
				using (PageSettingDialog dlg = new PageSettingDialog())
				{
					dlg.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				MessageBoxEx.ShowErrorMessage(
					string.Format("ページ設定ができません。\n{0}", ex.Message),
					"ページ設定エラー");
			}
		}

		#endregion

		#region アイベント

		/// <summary>
		/// ロード時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImageViewer_Load_ByInitFile(object sender, EventArgs e)
		{
			// initData holds the data-file path stored by the single-string constructor.
			FileListView.SelectedIndices.Clear();
			SetFiles((string)initData);
		}

		/// <summary>
		/// ロード時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImageViewer_Load_ByRelationalFiles(object sender, EventArgs e)
		{
			// initData is the array stored by the constructor; only its second element is used, to
			// pick a folder.
			SetFiles((string[])initData);
		}

		/// <summary>
		/// ロード時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImageViewer_Load_BySelectFiles(object sender, EventArgs e)
		{
			// SelectedIndex already holds the 1-based page computed in the constructor.
			SetFiles((string[])initData, SelectedIndex);
		}

		/// <summary>
		/// 伸縮開始イベント 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PreviewPictureBox_ClientSizeChanged(object sender, EventArgs e)
		{
			//伸縮開始の直前に使ってたものを退避
			Matrix m = new Matrix();
			// Runs on each size change of the picture box and once from the constructor. The
			// canvas bitmap is recreated at the new size and a new Grph made on it, carrying over
			// the old transform so pan, zoom and rotation survive the resize. While minimized, the
			// old Grph is disposed and no new one is made until a later call.
			if (Grph != null)
			{
				m = Grph.Transform;
				Grph.Dispose();
				Grph = null;
			}
			if (this.WindowState == FormWindowState.Minimized)
			{
				// フォームが非表示
				return;
			}

			// ピクチャボックスの画面サイズぶんのビットマップを作成する
			Bitmap bmp = new Bitmap(PreviewPictureBox.Width, PreviewPictureBox.Height);
			// The old image is disposed only after the new bitmap has been assigned, so the
			// PictureBox never holds a disposed image.
			Image oldImage = PreviewPictureBox.Image;
			PreviewPictureBox.Image = bmp;
			if (oldImage != null)
				oldImage.Dispose();

			// ビットマップを元に、Graphics ビットマップを作成する
			Grph = Graphics.FromImage(PreviewPictureBox.Image);
			Grph.Transform = m;

			DrawImage();
			PreviewPictureBox.Focus();
		}

		/// <summary>
		/// リスト選択イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returns when nothing is selected, as can happen while SetPage clears the selection
			// before choosing the new index.
			if (FileListView.SelectedIndices.Count.Equals(0)) return;

			// 選択画像変更 
			if (SouceImage != null && SelectedIndex != FileListView.SelectedIndices[0])
			{
				// When a different index is chosen, the previous bitmap is disposed and area zoom
				// is ended before the new file is loaded.
				SouceImage.Dispose();
				SouceImage = null;
				SelectedIndex = -1;

				// ２点指示拡大モードの終了
				SetZoomInAreaMode(false);
			}

			try
			{
				// In virtual mode, reading Items goes through FileListView_RetrieveVirtualItem,
				// which returns the FileItems entry, so Tag holds the full path.
				ListViewItem item = FileListView.Items[FileListView.SelectedIndices[0]];
				string fileName = (string)item.Tag;

				// 画像を読み込む 
				SouceImage = new Bitmap(fileName);
				SelectedIndex = FileListView.SelectedIndices[0];

				// 読み込んだ画像を中心に持ってくる
				Grph.ResetTransform();
				// Each newly shown image starts without pan, zoom or rotation: after the reset,
				// Elements[4] and [5] are 0, and ZoomAll fits and centres the image from there.
				IsRotate = false;
				RotateStat = 0;
				SetZoom("ZoomAll", 0, new PointF(Grph.Transform.Elements[4], Grph.Transform.Elements[5]));

				// 現在ページ番号の表示
				CurrentPage = item.Index + 1;
				(ultraToolbarsManager1.Tools["FileNumber"] as TextBoxTool).Text = string.Format("{0}/{1}", CurrentPage, FileItems.Count);

				// Tools are enabled only once the image has loaded; a load failure goes to the
				// catch and leaves them as they were.
				SetToolMenu(true);
			}
			catch (Exception)
			{
				MessageBoxEx.ShowErrorMessage(
					"ファイルが読み込めませんでした。",
					ImageViewerEnvironment.ApplicationTitle);
			}
		}

		/// <summary>
		/// ツールメニュー選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Every toolbar and menu tool arrives here by its key; ZoomInArea and the zoom combo
			// are also handled by the handlers attached in the constructor, and unlisted keys fall
			// through.
			switch (e.Tool.Key)
			{
				case "OpenFolder":	//フォルダを開く
					OpenFolder();
					break;

				case "ZoomIN":		//拡大 
					SetZoom("ZoomIn");
					break;

				case "ZoomAll":		//全体表示 
					// The current translation is passed, so SetZoom first removes the pan and then
					// fits and centres the image.
					SetZoom("ZoomAll", 0, new PointF(Grph.Transform.Elements[4], Grph.Transform.Elements[5]));
					break;

				case "ZoomOut":		//縮小 
					SetZoom("ZoomOut");
					break;

				case "FirstFile":	//最初のファイル 
					SetPage("FIRST");
					break;

				case "PrevFile":	//前のファイル 
					SetPage("PREV");
					break;

				case "NextFile":	//次のファイル 
					SetPage("NEXT");
					break;

				case "LastFile":	//最後のファイル 
					SetPage("LAST");
					break;

				case "RotateRight":	//右回転		
					// Rotate90 only changes the transform, so the redraw is done here.
					Rotate90(true);
					DrawImage();
					break;

				case "RotateLeft":	//左回転 
					Rotate90(false);
					DrawImage();
					break;

				case "Print":		//印刷
					PrintImage(false, false);
					break;

				case "PrintAll":	//一括印刷 
					PrintImage(true, false);
					break;

				case "Preview":		//印刷プレビュー
					// Preview passes isAll as true, so the preview covers every listed file, not
					// just the selection.
					PrintImage(true, true);
					break;

				case "PageSetting":	//ページ設定
					PageSetting();
					break;

				default: break;
			}
		}

		/// <summary>
		/// ピクチャボックスマウスボタン押下イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PreviewPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			PreviewPictureBox.Focus();

			// 右クリックは無視する
			if (e.Button == MouseButtons.Right)
				return;

			MouseDownFlag = true;
			// In area-zoom mode the press point starts the rubber band, and lastPT is set to -1 to
			// mark that no band has been drawn yet; otherwise the press point becomes the start of
			// a pan.
			if (DoAreaZoom)
			{
				PreviewPictureBox.Cursor = Cursors.Cross;

				// 画面上の直前カーソル位置を記録する
				originalPt.X = e.X;
				originalPt.Y = e.Y;
				lastPT.X = -1;
				lastPT.Y = -1;
			}
			else
			{
				PreviewPictureBox.Cursor = Cursors.Hand;

				// ドラッグの開始点を保持する
				OldPoint.X = (float)e.X;
				OldPoint.Y = (float)e.Y;
			}
		}

		/// <summary>
		/// ピクチャボックスマウス移動イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PreviewPictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			// マウスドラッグ中の表示範囲の移動 
			if (MouseDownFlag)
			{
				// In area-zoom mode the previous band is drawn again to erase it before the new
				// one is drawn. When panning, OldPoint follows the cursor, so each move adds only
				// the distance since the last event; that translation is appended after scale and
				// rotation, so the image moves by exactly the mouse's pixels at any zoom.
				if (DoAreaZoom)
				{
					Point mouseCurrentPoint = new Point(e.X, e.Y);

					// 直前の位置を削除する
					if (!lastPT.X.Equals(-1))
						DrawRubberBand(originalPt, lastPT);
					lastPT = mouseCurrentPoint;

					// 転写矩形を描く
					DrawRubberBand(originalPt, mouseCurrentPoint);
				}
				else
				{
					// ドラッグの移動点までの移動量を求める
					Grph.TranslateTransform(e.X - OldPoint.X, e.Y - OldPoint.Y, MatrixOrder.Append);

					// 再描画する
					DrawImage();

					// 移動したぶんOldPointを移動する
					OldPoint.X = (float)e.X;
					OldPoint.Y = (float)e.Y;
				}
			}
		}

		/// <summary>
		/// ピクチャボックスマウスボタン解放イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PreviewPictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			// フラグを倒す
			MouseDownFlag = false;

			PreviewPictureBox.Cursor = Cursors.Default;

			// The last band is erased before zooming so it does not stay on screen, and both
			// points are reset to -1 afterwards. A click without movement passes equal points, and
			// SetZoomInArea then does nothing.
			if (DoAreaZoom)
			{
				Point mouseCurrentPoint = new Point(e.X, e.Y);

				// 直前の位置を削除する
				if (!lastPT.X.Equals(-1))
					DrawRubberBand(originalPt, lastPT);

				// 画面上のカーソル領域に拡大する
				SetZoomInArea(originalPt, mouseCurrentPoint);
				lastPT.X = -1;
				lastPT.Y = -1;
				originalPt.X = -1;
				originalPt.Y = -1;
			}
		}

		/// <summary>
		/// ピクチャボックスマウスホイールイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PreviewPictureBox_MouseWheel(object sender, MouseEventArgs e)
		{
			// マウスカーソルの位置を取得する
			Point mouseCurrentPoint = new Point(e.X, e.Y);
			// Wheel up zooms in and wheel down zooms out by one step about the cursor, keeping the
			// pixel under it in place; a Delta of 0 counts as zoom out.
			if (e.Delta > 0)
				SetZoom("ZoomIn", 0, mouseCurrentPoint);
			else
				SetZoom("ZoomOut", 0, mouseCurrentPoint);
		}

		/// <summary>
		/// ズーム ツールバー/２点指示拡大(StateBtn) 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void zoomInArea_ToolClick(object sender, ToolClickEventArgs e)
		{
			// By the time ToolClick fires the button has already toggled, so its Checked state is
			// the new mode.
			StateButtonTool zoomInAreaButton = ultraToolbarsManager1.Tools["ZoomInArea"] as StateButtonTool;
			SetZoomInAreaMode(zoomInAreaButton.Checked);
		}

		/// <summary>
		/// ズーム ツールバー/ズーム率選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void zoomPer_ToolValueChanged(object sender, ToolEventArgs e)
		{
			// Returns when no list entry is selected. The chosen entry's Value is the float added
			// in the constructor, such as 1.5f for 150%, and is applied about the centre of the
			// box.
			ComboBoxTool comboBoxTool = ultraToolbarsManager1.Tools["ZoomPerCombo"] as ComboBoxTool;

			// 非選択
			if (comboBoxTool.SelectedIndex < 0)
				return;

			// コンボボックスから画像の大きさを変更する
			// マウスの現在位置（ピクチャボックスの中心点）を渡す
			PointF zoomCenter = new PointF(
				PreviewPictureBox.ClientSize.Width / 2f,
				PreviewPictureBox.ClientSize.Height / 2f);
			SetZoom("ZoomPer", (float)comboBoxTool.Value, zoomCenter);
		}

		/// <summary>
		/// 仮想リスト　先攻キャッシュ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileListView_CacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
		{
			// Records the range the list is about to show; RetrieveVirtualItem builds thumbnails
			// only inside it. Both fields start at 0, so before the first cache request only item
			// 0 qualifies.
			firstCache = e.StartIndex;
			endCache = e.EndIndex;
		}

		/// <summary>
		/// 仮想リスト　サムネール表示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			// 描画アイテム取得
			ListViewItem item = FileItems[e.ItemIndex];

			// Each thumbnail is built once: ImageIndex -1 marks an item without one, and the new
			// image is appended to FileImageList with its index stored on the item. A null result
			// from Utility.CreateThumbnailImage leaves -1, so it is tried again when the item is
			// next retrieved inside the range; items outside the range are returned without a
			// thumbnail.
			if (e.ItemIndex >= firstCache && e.ItemIndex <= endCache)
			{
				// 未ロード画像のみ描画
				if (item.ImageIndex.Equals(-1))
				{
					// サムネイル画像を生成する
					Image image = Utility.CreateThumbnailImage((String)item.Tag,
						FileImageList.ImageSize.Width,
						FileImageList.ImageSize.Height,
						true);
					if (image != null)
					{
						FileImageList.Images.Add(image);
						item.ImageIndex = FileImageList.Images.Count - 1;
					}
				}
			}

			// 反映
			e.Item = item;
		}

		private void ImageViewer_DragDrop(object sender, DragEventArgs e)
		{
			string targetFolder = string.Empty;
			// Only the first dropped path is used: a folder is opened as it is, and a file opens
			// its containing folder.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] dragfiles = (string[])e.Data.GetData(DataFormats.FileDrop);

				if ((File.GetAttributes(dragfiles[0]) & FileAttributes.Directory) == FileAttributes.Directory)
				{
					targetFolder = dragfiles[0];
				}
				else
				{
					targetFolder = Path.GetDirectoryName(dragfiles[0]);
				}

				OpenFolder(targetFolder);
			}
		}

		private void ImageViewer_DragEnter(object sender, DragEventArgs e)
		{
			// Copy is offered only for file drops while the OpenFolder tool is visible; drops are
			// refused otherwise.
			if (ultraToolbarsManager1.Tools["OpenFolder"].SharedProps.Visible == true)
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}

		}

		#endregion
		
		/// <summary>
		/// 開く（Folder）
		/// </summary>
		/// <param name="path"></param>
		private bool OpenFolder(String path)
		{
			// Lists only the files directly inside path, sorted by name, keeping those whose
			// upper-cased extension matches an entry in ImageViewerEnvironment.FileTypeList with
			// ImageFlag set. Returns true when at least one image was listed; an empty result or
			// any exception shows a message and returns false, with the list already cleared.
			try
			{
				// リストアイテムの初期化
				FileItems.Clear();
				FileListView.VirtualListSize = 0;
				FileListView.SelectedIndices.Clear();
				// イメージリストの初期化
				FileImageList.Images.Clear();
				SouceImage = null;
				SelectedIndex = -1;

				string[] Files = Directory.GetFiles(path);
				if (Files != null)
				{
					int count = Files.Length;
					if (!count.Equals(0))
					{
						// ソート
						foreach (String file in Files.OrderBy(p => p).ToList())
						{
							int i;

							// 拡張子の取得
							String fileExt = Path.GetExtension(file).TrimStart('.').ToUpper();
							String fileName2 = Path.GetFileNameWithoutExtension(file);

							//	ファイル拡張子判定
							FileTypeInfo fileType = ImageViewerEnvironment.FileTypeList
								.Where(p => p.FileExtend.ToUpper().Equals(fileExt))
								.FirstOrDefault();
							if ((fileType != null) && fileType.ImageFlag)
							{
								if (File.Exists(file))
								{
									// アイテム追加
									ListViewItem item = new ListViewItem(Path.GetFileName(file), -1);
									FileItems.Add(item);
									item.ToolTipText = string.Format("ファイル名：{0}", Path.GetFileName(file));
									item.Tag = file;

									// リストで表示したタイミング画像を展開するように選択済み(0)の場合のみ表示する
									i = FileItems.Count;
									// The first image found is shown at once by making the list
									// one item long and selecting it, while the rest of the folder
									// is still being scanned.
									if (i.Equals(1))
									{
										// 仮想リストモードでの描画の有効表示
										FileListView.VirtualListSize = 1;
										SetPage("FIRST");
										FileListView.Refresh();
									}
								}
							}
						}

						FileListView.Refresh();
					}

				}
				FileListView.VirtualListSize = FileItems.Count;

				// タイトルバー
				this.Text = string.Format("{0}　　{1}", ImageViewerEnvironment.ApplicationTitle, path);
				// currentFolder is updated even when no images are found, so the next folder
				// dialog starts here.
				currentFolder = path;

				// 画像ファイルがない場合
				if (FileItems.Count.Equals(0))
				{
					// ツールを無効にする
					SetToolMenu(false);
					PreviewPictureBox_ClientSizeChanged(null, null);
					MessageBoxEx.ShowErrorMessage("指定されたフォルダには、画像ファイルがありません。", ImageViewerEnvironment.ApplicationTitle);
					return false;
				}

				//仮想リスに含まれているアイテム数を更新して、リスを表示します
				FileListView.ShowItemToolTips = true;
				FileItems[0].Selected = false;
				// リスト先頭から開始
				FileItems[0].Selected = true;
				return true;
			}
			catch (Exception)
			{
				MessageBoxEx.ShowErrorMessage(
					"ファイルが読み込めませんでした。",
					ImageViewerEnvironment.ApplicationTitle);
				return false;
			}
		}

		#region フォーム部品

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// フォーム部品の初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenFolder");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PrintMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomIN");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOut");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ZoomPerCombo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomAll");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZoomInArea", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FirstFile");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrevFile");
			Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("FileNumber");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NextFile");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LastFile");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateRight");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateLeft");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenFolder");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PrintMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Preview");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PageSetting");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomIN");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomAll");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOut");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FirstFile");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrevFile");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NextFile");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LastFile");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateRight");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateLeft");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintAll");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("FileNumber");
			Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool3 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("ZoomPer");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AreaZoom", "");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ZoomPerCombo");
			Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Preview");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PageSetting");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZoomInArea", "");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewer));
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.MainForm_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this.PreviewPictureBox = new System.Windows.Forms.PictureBox();
			this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
			this.FileListView = new System.Windows.Forms.ListView();
			this.FileImageList = new System.Windows.Forms.ImageList(this.components);
			this._MainForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.MainForm_Fill_Panel.ClientArea.SuspendLayout();
			this.MainForm_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreviewPictureBox)).BeginInit();
			this.SuspendLayout();
			// ultraToolbarsManager1
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			buttonTool2.InstanceProps.IsFirstInGroup = true;
			comboBoxTool1.InstanceProps.Width = 82;
			buttonTool5.InstanceProps.IsFirstInGroup = true;
			textBoxTool1.InstanceProps.Width = 61;
			buttonTool9.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonTool1,
				popupMenuTool1,
				buttonTool2,
				buttonTool3,
				comboBoxTool1,
				buttonTool4,
				stateButtonTool1,
				buttonTool5,
				buttonTool6,
				textBoxTool1,
				buttonTool7,
				buttonTool8,
				buttonTool9,
				buttonTool10});
			ultraToolbar1.Text = "UltraToolbar1";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
				ultraToolbar1});
			appearance3.Image = resources.GetObject("appearance3.Image");
			buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
			buttonTool11.SharedPropsInternal.Caption = "開く";
			buttonTool11.SharedPropsInternal.Category = "File";
			popupMenuTool2.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
			popupMenuTool2.SharedPropsInternal.Caption = "印刷";
			popupMenuTool2.SharedPropsInternal.Category = "File";
			popupMenuTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonTool12,
				buttonTool13,
				buttonTool14,
				buttonTool15});
			appearance4.Image = resources.GetObject("appearance4.Image");
			buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
			buttonTool16.SharedPropsInternal.Caption = "拡大";
			buttonTool16.SharedPropsInternal.Category = "Zoom";
			appearance5.Image = resources.GetObject("appearance5.Image");
			buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
			buttonTool17.SharedPropsInternal.Caption = "全体表示";
			buttonTool17.SharedPropsInternal.Category = "Zoom";
			appearance6.Image = resources.GetObject("appearance6.Image");
			buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
			buttonTool18.SharedPropsInternal.Caption = "縮小";
			buttonTool18.SharedPropsInternal.Category = "Zoom";
			appearance7.Image = resources.GetObject("appearance7.Image");
			buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
			buttonTool19.SharedPropsInternal.Caption = "最初のファイルへ";
			buttonTool19.SharedPropsInternal.Category = "Page";
			appearance8.Image = resources.GetObject("appearance8.Image");
			buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
			buttonTool20.SharedPropsInternal.Caption = "前のファイルへ";
			buttonTool20.SharedPropsInternal.Category = "Page";
			appearance9.Image = resources.GetObject("appearance9.Image");
			buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
			buttonTool21.SharedPropsInternal.Caption = "次のファイルへ";
			buttonTool21.SharedPropsInternal.Category = "Page";
			appearance10.Image = resources.GetObject("appearance10.Image");
			buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
			buttonTool22.SharedPropsInternal.Caption = "最後のファイルへ";
			buttonTool22.SharedPropsInternal.Category = "Page";
			appearance11.Image = resources.GetObject("appearance11.Image");
			buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
			buttonTool23.SharedPropsInternal.Caption = "右90度回転";
			buttonTool23.SharedPropsInternal.Category = "Rotate";
			appearance12.Image = resources.GetObject("appearance12.Image");
			buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
			buttonTool24.SharedPropsInternal.Caption = "左90度回転";
			buttonTool24.SharedPropsInternal.Category = "Rotate";
			appearance13.Image = resources.GetObject("appearance13.Image");
			buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
			buttonTool25.SharedPropsInternal.Caption = "印刷";
			buttonTool25.SharedPropsInternal.Category = "Print";
			appearance14.Image = resources.GetObject("appearance14.Image");
			buttonTool26.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
			buttonTool26.SharedPropsInternal.Caption = "一括印刷";
			buttonTool26.SharedPropsInternal.Category = "Print";
			textBoxTool2.SharedPropsInternal.Caption = "枚数";
			textBoxTool2.SharedPropsInternal.Category = "Page";
			textBoxTool3.SharedPropsInternal.Caption = "Zoom";
			textBoxTool3.SharedPropsInternal.Category = "Zoom";
			stateButtonTool2.SharedPropsInternal.Caption = "２点指示拡大";
			stateButtonTool2.SharedPropsInternal.Category = "Zoom";
			stateButtonTool2.SharedPropsInternal.CustomizerCaption = "２点指示拡大";
			comboBoxTool2.SharedPropsInternal.Caption = "ズーム率選択";
			comboBoxTool2.SharedPropsInternal.Category = "Zoom";
			comboBoxTool2.ValueList = valueList1;
			buttonTool27.SharedPropsInternal.Caption = "印刷プレビュー";
			buttonTool27.SharedPropsInternal.Category = "Print";
			buttonTool28.SharedPropsInternal.Caption = "ページ設定";
			buttonTool28.SharedPropsInternal.Category = "Print";
			appearance15.Image = resources.GetObject("appearance15.Image");
			stateButtonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
			stateButtonTool3.SharedPropsInternal.Caption = "２点指示拡大";
			stateButtonTool3.SharedPropsInternal.Category = "Zoom";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
				buttonTool11,
				popupMenuTool2,
				buttonTool16,
				buttonTool17,
				buttonTool18,
				buttonTool19,
				buttonTool20,
				buttonTool21,
				buttonTool22,
				buttonTool23,
				buttonTool24,
				buttonTool25,
				buttonTool26,
				textBoxTool2,
				textBoxTool3,
				stateButtonTool2,
				comboBoxTool2,
				buttonTool27,
				buttonTool28,
				stateButtonTool3});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// MainForm_Fill_Panel
			this.MainForm_Fill_Panel.ClientArea.Controls.Add(this.PreviewPictureBox);
			this.MainForm_Fill_Panel.ClientArea.Controls.Add(this.ultraSplitter1);
			this.MainForm_Fill_Panel.ClientArea.Controls.Add(this.FileListView);
			this.MainForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.MainForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainForm_Fill_Panel.Location = new System.Drawing.Point(0, 27);
			this.MainForm_Fill_Panel.Name = "MainForm_Fill_Panel";
			this.MainForm_Fill_Panel.Size = new System.Drawing.Size(890, 624);
			this.MainForm_Fill_Panel.TabIndex = 0;
			// PreviewPictureBox
			this.PreviewPictureBox.BackColor = System.Drawing.Color.Gray;
			this.PreviewPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PreviewPictureBox.Location = new System.Drawing.Point(201, 0);
			this.PreviewPictureBox.Name = "PreviewPictureBox";
			this.PreviewPictureBox.Size = new System.Drawing.Size(689, 624);
			this.PreviewPictureBox.TabIndex = 2;
			this.PreviewPictureBox.TabStop = false;
			this.PreviewPictureBox.ClientSizeChanged += new System.EventHandler(this.PreviewPictureBox_ClientSizeChanged);
			this.PreviewPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PreviewPictureBox_MouseDown);
			this.PreviewPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PreviewPictureBox_MouseMove);
			this.PreviewPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PreviewPictureBox_MouseUp);
			// ultraSplitter1
			appearance1.BackColor = System.Drawing.Color.DarkOliveGreen;
			this.ultraSplitter1.Appearance = appearance1;
			this.ultraSplitter1.BackColor = System.Drawing.Color.DarkOliveGreen;
			appearance2.BackColor = System.Drawing.Color.DarkOliveGreen;
			this.ultraSplitter1.ButtonAppearance = appearance2;
			this.ultraSplitter1.Location = new System.Drawing.Point(191, 0);
			this.ultraSplitter1.Name = "ultraSplitter1";
			this.ultraSplitter1.RestoreExtent = 0;
			this.ultraSplitter1.Size = new System.Drawing.Size(10, 624);
			this.ultraSplitter1.TabIndex = 1;
			// FileListView
			this.FileListView.BackColor = System.Drawing.Color.Honeydew;
			this.FileListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.FileListView.Dock = System.Windows.Forms.DockStyle.Left;
			this.FileListView.HideSelection = false;
			this.FileListView.LargeImageList = this.FileImageList;
			this.FileListView.Location = new System.Drawing.Point(0, 0);
			this.FileListView.Name = "FileListView";
			this.FileListView.Size = new System.Drawing.Size(191, 624);
			this.FileListView.TabIndex = 0;
			this.FileListView.UseCompatibleStateImageBehavior = false;
			this.FileListView.SelectedIndexChanged += new System.EventHandler(this.FileListView_SelectedIndexChanged);
			// FileImageList
			this.FileImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.FileImageList.ImageSize = new System.Drawing.Size(100, 100);
			this.FileImageList.TransparentColor = System.Drawing.Color.Transparent;
			// _MainForm_Toolbars_Dock_Area_Left
			this._MainForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._MainForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 27);
			this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
			this._MainForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 624);
			this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// _MainForm_Toolbars_Dock_Area_Right
			this._MainForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._MainForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(890, 27);
			this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
			this._MainForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 624);
			this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// _MainForm_Toolbars_Dock_Area_Top
			this._MainForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._MainForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._MainForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._MainForm_Toolbars_Dock_Area_Top.Name = "_MainForm_Toolbars_Dock_Area_Top";
			this._MainForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(890, 27);
			this._MainForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// _MainForm_Toolbars_Dock_Area_Bottom
			this._MainForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._MainForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 651);
			this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
			this._MainForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(890, 0);
			this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// ImageViewer
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(890, 651);
			this.Controls.Add(this.MainForm_Fill_Panel);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Top);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "MainForm";
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.MainForm_Fill_Panel.ClientArea.ResumeLayout(false);
			this.MainForm_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PreviewPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.Misc.UltraPanel MainForm_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
		/// <summary>
		/// Holds the thumbnails at 100×100 in 32-bit colour; RetrieveVirtualItem requests images of
		/// this size, and the list is cleared whenever a new set of files is loaded.
		/// </summary>
		private System.Windows.Forms.ImageList FileImageList;
		/// <summary>
		/// Shows the canvas bitmap created by PreviewPictureBox_ClientSizeChanged, which Grph draws
		/// into, rather than the loaded file itself.
		/// </summary>
		private System.Windows.Forms.PictureBox PreviewPictureBox;
		private Infragistics.Win.Misc.UltraSplitter ultraSplitter1;
		private System.Windows.Forms.ListView FileListView;

		#endregion
	}
}
