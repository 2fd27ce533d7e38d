/*
 * Keeps one main window in a static field and exposes static methods that lay it out, show it,
 * read and write files through it and update its ribbon, status bar and title. SetForm must run
 * first. Every method then works on that stored form, and Closing clears it again. Init embeds the
 * other panels' forms into this window's docking panels, styles it and sizes it. File opening runs
 * from a dialog or a path, through the plan library, into FileOpen_PostProc, which re-initialises
 * each panel in a fixed order. Saving a plan writes the plan files and then packs them into the
 * chosen archive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VenusViewer;
using Bridge_Library;
using System.Collections;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using BridgeViewer.Properties;
using Ionic.Zip;

namespace Viewer
{
	/// <summary>
	/// A static class, so every caller shares the same form reference and ribbon state.
	/// </summary>
	internal class

		FormControl_MainFrame
	{
		/// <summary>
		/// The single main form all methods act on; null before SetForm and after a confirmed
		/// Closing, and the methods that test for null then do nothing.
		/// </summary>
		static Form_MainFrame sx_clForm = null;

		/// <summary>
		/// Must be called before Init, Show or any method that reads the form without a null check,
		/// such as GetPosLeft, GetFormSize or SetCursor_Wait.
		/// </summary>
		public static void			SetForm(Form_MainFrame clForm)
		{
			sx_clForm = clForm;
		}

		public static Form_MainFrame	GetForm(){ return sx_clForm; }

		/// <summary>
		/// Selects which splitter HideArea collapses.
		/// </summary>
		public enum MainFrameHideArea
		{
			InspectInfo,
			InspectPicInfo,
		}

		/// <summary>
		/// Shows a hidden form, or focuses a visible one, and then brings it to the front.
		/// </summary>
		public static void Show()
		{
			if (sx_clForm == null) return;

			if (sx_clForm.Visible == false)
			{
				sx_clForm.Show();
			}
			else
			{
				sx_clForm.Focus();
			}
			sx_clForm.Activate();
			// Setting TopMost on and at once off raises the window above others without leaving it
			// pinned on top.
			sx_clForm.TopMost = true;
			sx_clForm.TopMost = false;
		}

		/// <summary>
		/// Runs the library's start-up step before activating, so the window comes forward only
		/// after that step returns.
		/// </summary>
		public static void Shown()
		{
			if (sx_clForm == null) return;

			Apli_Manager.InitRun7();

			sx_clForm.Activate();
			sx_clForm.TopMost = true;
			sx_clForm.TopMost = false;
		}

		/// <summary>
		/// Order matters here: each child form is docked into its panel before its controller's
		/// Initialize runs, and the window size is set before the panel heights that depend on
		/// panel_Center.
		/// </summary>
		public static void Init()
		{
			if (sx_clForm == null) return;

			SetTitleText("");

			// The empty title gives the plain caption without a path.
			sx_clForm.ultraToolbarsManager1.Ribbon.ApplicationMenuButtonImage = Resources.AXELViewerImage;

			// ツールチップ表示ON
			sx_clForm.ultraToolbarsManager1.ShowToolTips = true;

			// アイテム初期化
			FormControl_Hit.Initialize();

			(sx_clForm.ultraToolbarsManager1.Ribbon.Tabs["ribbon1"].Groups[5]).Visible = false;
			// Removes the viewpoint-reset tool from this group outright, rather than hiding it as
			// the sixth group is hidden.
			sx_clForm.ultraToolbarsManager1.Ribbon.Tabs["ribbon1"].Groups["ribbonGroup2"].Tools.Remove(sx_clForm.ultraToolbarsManager1.Ribbon.Tabs["ribbon1"].Groups["ribbonGroup2"].Tools["Ribbon_View_ViewPoint_Init"]);

			//  MainView
			sx_clForm.SuspendLayout();
			{
				Form_MainView cl = FormControl_MainView.GetForm();

				// A form must stop being top-level before it can be added as a child control, so
				// TopLevel is cleared before Controls.Add.
				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;

				// The main view fills the centre panel; each block below repeats this pattern for
				// one side panel, inside its own SuspendLayout/ResumeLayout pair so the form lays
				// out once per panel.
				sx_clForm.panel_Center.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();

			//  Init
			sx_clForm.SuspendLayout();
			{
				Form_Layer		cl = FormControl_Layer.GetForm();
		
				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;
				
				sx_clForm.panel_Left_Up.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();
			// Initialize runs only after the layer form sits in its panel; the CopyModel, Memo,
			// Log, View and Batch blocks keep the same order.
			FormControl_Layer.Initialize();

			//  CopyModel
			sx_clForm.SuspendLayout();
			{
				Form_Model		cl = FormControl_CopyModel.GetForm();
		
				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;
				
				sx_clForm.panel_Left_Center.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();
			FormControl_CopyModel.Initialize();

			//  Memo
			sx_clForm.SuspendLayout();
			{
				Form_Memo		cl = FormControl_Memo.GetForm();
		
				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;
				
				sx_clForm.panel_Left_Down.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();
			FormControl_Memo.Initialize();

			//  log
			sx_clForm.SuspendLayout();
			{
				Form_BookMark		cl = FormControl_Log.GetForm();
		
				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;
				
				sx_clForm.panel_Right_Up.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();
			FormControl_Log.Initialize();

			// view 360
			sx_clForm.SuspendLayout();
			{
				Form_View		cl = FormControl_View.GetForm();
		
				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;
				
				sx_clForm.panel_Right_Center.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();
			FormControl_View.Initialize();

			/// view 2D
			sx_clForm.SuspendLayout();
			{
				Form_2DView		cl = FormControl_2DView.GetForm();
		
				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;
				
				sx_clForm.panel_Right_Down.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();

			//  AddModel
			FormControl_PutModel.SetTool((PopupGalleryTool)(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Model_List"]));
			// The model list is a ribbon gallery rather than a docked form, so the controller gets
			// the tool before Initialize.
			FormControl_PutModel.Initialize();

			//  Batch
			sx_clForm.SuspendLayout();
			{
				Form_BatchFile	cl = FormControl_Batch.GetForm();

				cl.TopLevel = false;
				cl.Visible = true;
				// but on main form
				cl.Dock = DockStyle.Fill;

				sx_clForm.panel_Down.Controls.Add(cl);
			}
			sx_clForm.ResumeLayout();
			FormControl_Batch.Initialize();


			//	Measurement
			FormControl_Measure.SetTool((PopupGalleryTool)(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_List"]));
			// The combo boxes below are cleared and refilled in code, and each starts at index 0,
			// the first entry added.
			FormControl_Measure.Initialize();
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"] as ComboBoxTool).ValueList.ValueListItems.Clear();
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"] as ComboBoxTool).ValueList.ValueListItems.Add("なし");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"] as ComboBoxTool).ValueList.ValueListItems.Add("点");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"] as ComboBoxTool).ValueList.ValueListItems.Add("線");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"] as ComboBoxTool).ValueList.ValueListItems.Add("中心軸");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"] as ComboBoxTool).SelectedIndex = 0;
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"]	as ComboBoxTool).ValueList.ValueListItems.Clear();
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"]	as ComboBoxTool).ValueList.ValueListItems.Add("指定平面");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"]	as ComboBoxTool).ValueList.ValueListItems.Add("鉛直ライン");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"]	as ComboBoxTool).SelectedIndex = 0;

			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"] as ComboBoxTool).ValueList.ValueListItems.Clear();
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"] as ComboBoxTool).ValueList.ValueListItems.Add("面");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"] as ComboBoxTool).ValueList.ValueListItems.Add("線");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"] as ComboBoxTool).SelectedIndex = 0;
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"] as ComboBoxTool).ValueList.ValueListItems.Clear();
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"] as ComboBoxTool).ValueList.ValueListItems.Add("任意平面");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"] as ComboBoxTool).ValueList.ValueListItems.Add("XY軸水平面");
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"] as ComboBoxTool).SelectedIndex = 0;

			
			//	Hit
			FormControl_Hit.SetComboBox(sx_clForm.comboBox1);
			FormControl_Hit.SetListBox(sx_clForm.listBox1);
			// Selecting index 0 assumes the hit combo box already holds at least one item once the
			// controls are handed to the hit controller.
			sx_clForm.comboBox1.SelectedIndex = 0;

			// Index 0 highlights the first file-size and clip-size buttons as the starting choice.
			ChangeFileSizeButtonColor(0);
			ChangeClipSizeButtonColor(0);

			// These three menu items start hidden; FormControl_Main_ShowControlExportViewer can
			// toggle the first one back on.
			sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_OutputViewer"].SharedProps.Visible = false;
			sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_ReadFile"].SharedProps.Visible = false;
			sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_OutHitReport"].SharedProps.Visible = false;

			ModStyling("Silver");
			Rectangle rect = Screen.PrimaryScreen.WorkingArea;
			int iH1 = rect.Height, iH2 = Screen.PrimaryScreen.WorkingArea.Height;
			sx_clForm.Left = 0;
			sx_clForm.Top = 0;
			// The width is the work-area height times 1.618. For a 1040-pixel work area the form
			// is 1682 by 1040 at the top-left corner.
			sx_clForm.Width = (int)(iH1 * 1.618);
			sx_clForm.Height = iH2;
			// Side panel heights are fractions of the centre panel's current height. With a
			// 600-pixel centre they become 400 for left-up, 100 for left-down, 200 for right-up
			// and 150 for right-down.
			sx_clForm.panel_Left_Up.Height = (int)(sx_clForm.panel_Center.Height * 4.0 / 6.0);
			sx_clForm.panel_Left_Down.Height = (int)(sx_clForm.panel_Center.Height / 6.0);
			sx_clForm.panel_Right_Up.Height = (int)(sx_clForm.panel_Center.Height / 3.0);
			sx_clForm.panel_Right_Down.Height = (int)(sx_clForm.panel_Center.Height / 4.0);
			sx_clForm.panel_Down.Height = 150;
			sx_clForm.ultraSplitter1.Collapsed = false;
			sx_clForm.ultraSplitter2.Collapsed = false;
			// The third splitter starts collapsed; ShowBatchMenu opens it.
			sx_clForm.ultraSplitter3.Collapsed = true;

			// Starts in view mode, which also sets the mouse-mode text in status label 2 and the
			// button highlight.
			SetOperationMode(FormControl_MainView.OPERATION_MODE.View);

			SetStatusSubText(3, "");
			SetStatusSubText(4, "");

			//====================================

			FormControl_Layer.InitMenu();
			// Menus are set up last, after every panel and tool above exists.
			FormControl_Menu.InitMenu();
		}

		/// <summary>
		/// Cuts the window down: tabs matched by caption are hidden, tools with one caption are
		/// hidden, and the left centre panel and its splitter are removed so left-up takes their
		/// space.
		/// </summary>
		public static void InitMenuBeCIM()
		{
			if (sx_clForm == null) return;

			// ｱﾆﾒｰｼｮﾝ タブ非表示
			foreach (RibbonTab tab in sx_clForm.ultraToolbarsManager1.Ribbon.Tabs)
			{
				// Matching is by visible caption, so any change to a tab's caption text stops it
				// being hidden.
				if (tab.Caption == "アニメーション"
					|| tab.Caption == "干渉表示"
					|| tab.Caption == "モデル配置")
				{
					tab.Visible = false;
				}
			}

			// Every tool with this caption is hidden, wherever it appears on the ribbon.
			foreach (ToolBase tool in sx_clForm.ultraToolbarsManager1.Tools)
			{
				if (tool.SharedProps.Caption == "アニメーション実行")	tool.SharedProps.Visible = false;
			}

			((Control)GetForm().ultraSplitter3).Visible = false;

			sx_clForm.SuspendLayout();

			sx_clForm.panel_Left_Center.Hide();
			sx_clForm.splitter3.Hide();
			sx_clForm.panel_Left_Up.Dock = DockStyle.None;
			// Clearing Dock and setting Fill again makes the panel re-dock into the space freed by
			// the hidden panel and splitter.
			sx_clForm.panel_Left_Up.Dock = DockStyle.Fill;
			// A Fill-docked control has to sit at the front of the z-order to take only the space
			// the other docked controls leave.
			sx_clForm.panel_Left_Up.BringToFront();

			sx_clForm.ResumeLayout();
			// Runs after ResumeLayout, so it uses the centre panel's height after the new layout.
			sx_clForm.panel_Left_Down.Height = (sx_clForm.panel_Center.Height / 4);
		}

		/// <summary>
		/// 画面を隠す(非表示)
		/// </summary>
		public static void Hide()
		{
			if (sx_clForm == null) return;

			if (sx_clForm.Visible == true)	sx_clForm.Hide();
		}

		/// <summary>
		/// 画面終了確認
		/// </summary>
		/// <returns>trueなら終了、falseならそのまま</returns>
		public static bool Closing()
		{
			// With no form there is nothing to confirm and false is returned.
			if (sx_clForm == null) return false;

			//  confirm
			if (MessageBox.Show("終了してよろしいですか？",
								"確認",
								MessageBoxButtons.OKCancel,
								MessageBoxIcon.Question) != 
				DialogResult.OK)
			{	// not yes
				// Returns true when the dialog closes with anything other than OK, and the form
				// reference stays set.
				return true;
			}
			
			// After OK the shared reference is dropped, so later calls on this class that check
			// for null become no-ops.
			sx_clForm = null;

			return false;
		}

		/// <summary>
		/// Only the three style names below are accepted; any other name returns before any colour
		/// changes.
		/// </summary>
		public static void	ModStyling(string sStyle)
		{
			if (sx_clForm == null) return;

			try
			{
				Color	cl1, cl2;

				// cl1 is the splitter button and darker accent colour and cl2 the lighter second
				// colour; both go to every sub-form controller below.
				if (sStyle == "Silver")
				{
					Infragistics.Win.Office2007ColorTable.ColorScheme = Infragistics.Win.Office2007ColorScheme.Silver;
					cl1 = Color.FromArgb(186, 193, 202);
					cl2 = Color.FromArgb(229, 238, 243);
				}
				else if (sStyle == "Black")
				{
					Infragistics.Win.Office2007ColorTable.ColorScheme = Infragistics.Win.Office2007ColorScheme.Black;
					cl1 = Color.FromArgb(47, 48, 48);
					cl2 = Color.FromArgb(208, 217, 222);
				}
				else if (sStyle == "Blue")
				{
					Infragistics.Win.Office2007ColorTable.ColorScheme = Infragistics.Win.Office2007ColorScheme.Blue;
					cl1 = Color.FromArgb(202, 222, 247);
					cl2 = Color.FromArgb(218, 231, 247);
				}
				else
				{
					return;
				}

				// An exception from any controller ends the sequence at that point through the
				// empty catch, so the styles applied before it stay in place.
				sx_clForm.ultraSplitter1.ButtonAppearance.BackColor = cl1;
				sx_clForm.ultraSplitter2.ButtonAppearance.BackColor = cl1;

				FormControl_Layer.ModStyling(cl1, cl2);
				FormControl_Log.ModStyling(cl1, cl2);
				FormControl_View.ModStyling(cl1, cl2);
				FormControl_2DView.ModStyling(cl1, cl2);
				FormControl_Batch.ModStyling(cl1, cl2);
				FormControl_Hit.ModStyling(cl1, cl2);
				FormControl_BoxClip.ModStyling(cl1, cl2);
				FormControl_CopyModel.ModStyling(cl1, cl2);
				FormControl_Memo.ModStyling(cl1, cl2);
				FormControl_EditText.ModStyling(cl1, cl2);
				FormControl_Version.ModStyling(cl1, cl2);
				FormControl_Wait.ModStyling(cl1, cl2);
				FormControl_Guid.ModStyling(cl1, cl2);
				FormControl_Inspect.ModStyling(cl1, cl2);
				FormControl_InspectImageList.ModStyling(cl1, cl2);
				FormControl_InspectInfo.ModStyling(cl1, cl2);
			}
			catch {}
		}



		/// <summary>
		/// 表示領域の左辺取得
		/// </summary>
		/// <param name="iWid">コントロール Width</param>
		/// <returns>左端</returns>
		public static int			GetPosLeft(int iWid)
		{
			// Centres a control of width iWid on the form. With Left 100, Width 1000 and iWid 200
			// the result is 100 + 500 - 100 = 500.
			return (sx_clForm.Left + (sx_clForm.Width / 2) - (iWid / 2));
		}

		/// <summary>
		/// 表示領域の上辺取得
		/// </summary>
		/// <param name="iHgt">コントロール Height</param>
		/// <returns>上端</returns>
		public static int			GetPosTop(int iHgt)
		{
			// The vertical counterpart of GetPosLeft, using Top and Height.
			return (sx_clForm.Top + (sx_clForm.Height / 2) - (iHgt / 2));
		}

		/// <summary>
		/// フォームサイズ取得
		/// </summary>
		public static void	GetFormSize(out int iWid, out int iHgt)	
		{
			// Returns the client area, without border or caption, while SetFormSize sets the outer
			// Width and Height, so the two do not round-trip.
			iWid	= sx_clForm.ClientSize.Width;
			iHgt	= sx_clForm.ClientSize.Height;
		}

		/// <summary>
		/// フォームサイズ設定
		/// </summary>
		public static void	SetFormSize(int iWid, int iHgt)	
		{
			sx_clForm.Width		= iWid;
			sx_clForm.Height	= iHgt;
		}

		/// <summary>
		/// ハウジング用：アイテムサイズ変更禁止
		/// </summary>
		public static void	SizeChange_Locked(bool bLock)
		{
			// FixedSingle keeps the border but stops the user resizing the form; Sizable allows it
			// again.
			if (bLock == true)
			{
				sx_clForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			}
			else
			{
				sx_clForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			}
		}

		public static void Active()
		{
			sx_clForm.Activate();
		}

		/// <summary>
		/// フッター＞ステータス表示
		/// </summary>
		/// <param name="sText">文字列</param>
		public static void	SetStatusText(string sText)
		{
			if (sx_clForm == null) return;

			sx_clForm.toolStripStatusLabel1.Text = sText;
			// Refresh repaints the strip at once, so the text shows even while a long operation
			// keeps the message loop busy.
			sx_clForm.statusStrip1.Refresh();
		}

		/// <summary>
		/// フッター＞ステータスゲージ表示
		/// </summary>
		public static void	SetStatusText(string sTitle, string sOn, string sOff, string sMin, string sMax, int iMax, int iMin, int iValue)
		{
			// Builds a text gauge of 20 cells, marking the one cell that matches iValue's place
			// between iMin and iMax with sOn and every other cell with sOff.
			int iCntMax = 20;

			/// ゲージ
			int iCnt = (int)((double)iCntMax * (double)(iValue - iMin) / (iMax - iMin));
			// The cell index is clamped to 0..19. With iMin 0 and iMax 100, iValue 50 gives
			// 20*50/100 = 10, the eleventh cell, while iValue 100 gives 20, which is clamped to
			// the last cell, 19.
			if (iCnt < 0)	iCnt = 0;
			if (iCnt > (iCntMax - 1))	iCnt = (iCntMax - 1);

			string sText = sTitle;
			sText += ":";
			sText += sMin;
			for (int i = 0; i < iCntMax; i++)
			{
				// Only one cell is marked, so the gauge shows a position rather than a filled bar.
				if (i == iCnt) sText += sOn;
				else sText += sOff;
			}
			sText += sMax;
			SetStatusText(sText);
		}

		/// <summary>
		/// サブのフッター＞ステータス表示
		/// </summary>
		/// <param name="sText">文字列</param>
		public static void	SetStatusSubText(int iIndex, string sText)
		{
			// Only indexes 2, 3 and 4 map to labels; any other index returns without touching the
			// strip.
			if (sx_clForm == null) return;

			if (iIndex == 2)
			{
				sx_clForm.toolStripStatusLabel2.Text = sText;
			}
			else if (iIndex == 3)
			{
				sx_clForm.toolStripStatusLabel3.Text = sText;
			}
			else if (iIndex == 4)
			{
				sx_clForm.toolStripStatusLabel4.Text = sText;
			}
			else return;

			sx_clForm.statusStrip1.Refresh();
		}

		/// <summary>
		/// タイトルテキスト変更
		/// </summary>
		public static void	UpdateTitleText()
		{
			// The plan library writes the current file path into this wrapper, and that path
			// becomes the title.
			VVL_AnsiString		cl = new VVL_AnsiString();
			Apli_Plan.GetFilePath(cl);

			SetTitleText(cl.sString);
		}
		public static void	SetTitleText(string sPath)
		{
			if (sx_clForm == null) return;

			/// 文字数調整
			string		sPath2 = sPath;
			// Keeps only the last ClientSize.Width/20 characters of a long path. At width 800 that
			// is 40, so a 50-character path shows as "..." plus its last 40 characters, while a
			// 41-character path, only one over, is shown whole.
			if ((sPath.Length - (sx_clForm.ClientSize.Width / 20)) > 1)
			{
				sPath2 =  "...";
				sPath2 += sPath.Substring(sPath.Length - (sx_clForm.ClientSize.Width / 20));
			}
			
			// The empty check uses the untrimmed path, so only a truly empty path gives the title
			// without brackets.
			if(sPath == "")	sx_clForm.Text = string.Format("AXEL ビューワ");
			else		sx_clForm.Text = string.Format("AXEL ビューワ - [{0}]", sPath2);
		}

		public static void 	TabOff()
		{
		}

		public static void 	SetFocus()
		{
		}

		public static void SetFormSizeFix(int iWid, int iHgt)
		{
		}

		public static void SetFormSizeFree()
		{
		}

		/// <summary>
		/// フォーム状態更新
		/// </summary>
		public static unsafe void 	UpdateFormState()
		{
			uint plgn;
			// The library writes the total polygon count of the view list through the pointer into
			// plgn, which is why the method is unsafe.
			VVL_ViewManage.GetTotalPlgnCnt((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, &plgn);

			//  ポリゴン数
			FormControl_MainFrame.SetStatusSubText(3, string.Format("ポリゴン数：{0}", plgn));
		}

		public static void Setting_Mod_FormColor(string sText)
		{
		}

		/// <summary>
		/// マウス操作モード変更
		/// </summary>
		/// <param name="eMode">OPERATION_MODE</param>
		public static void SetOperationMode(FormControl_MainView.OPERATION_MODE eMode)
		{
			if (sx_clForm == null) return;

			// Index 0 of each array below is the highlight (dark orange to bisque, diagonal
			// gradient) and index 1 is the default look. iOff picks the view button's look and iOn
			// the pick button's.
			int iOff = 0;
			int iOn = 1;
			Color[] cl = new Color[2];
			Color[] cl2 = new Color[2];
			Infragistics.Win.GradientStyle[] gs = new Infragistics.Win.GradientStyle[2];
			cl[0] = Color.DarkOrange;
			cl2[0] = Color.Bisque;
			gs[0] = Infragistics.Win.GradientStyle.ForwardDiagonal;
			cl[1] = Color.Empty;
			cl2[1] = Color.Empty;
			gs[1] = Infragistics.Win.GradientStyle.Default;

			// View mode gives the view button the highlight and the pick button the default look;
			// Edit mode swaps them. Any other mode returns before the main view or the buttons
			// change.
			if (eMode == FormControl_MainView.OPERATION_MODE.View)
			{	///ビューモード

				/// マウス操作モード変更
				FormControl_MainView.SetOperationMode(eMode);

				SetStatusSubText(2, "マウス操作：ビュー");
				iOff = 0;	iOn = 1;
			}
			else if (eMode == FormControl_MainView.OPERATION_MODE.Edit)
			{	///編集モード

				/// マウス操作モード変更
				FormControl_MainView.SetOperationMode(eMode);

				SetStatusSubText(2, "マウス操作：選択");
				iOff = 1;	iOn = 0;
			}
			else return;

			// Each appearance property is written only when it differs from the target value, so
			// repeat calls in the same mode leave the ribbon untouched.
			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_View"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor != cl[iOff])
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_View"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = cl[iOff];
			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_View"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor2 != cl2[iOff])
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_View"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor2 = cl2[iOff];
			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_View"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackGradientStyle != gs[iOff])
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_View"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackGradientStyle = gs[iOff];

			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_Pick"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor != cl[iOn])
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_Pick"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = cl[iOn];
			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_Pick"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor2 != cl2[iOn])
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_Pick"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor2 = cl2[iOn];
			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_Pick"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackGradientStyle != gs[iOn])
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Mouse_Pick"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackGradientStyle = gs[iOn];
		}

		/// <summary>
		/// マウスカーソル 待機励磁像に変更
		/// </summary>
		public static void SetCursor_Wait()
		{
			// Acts on the main form only, while FileOpen_PostProc sets the main view's cursor
			// through FormControl_MainView.
			sx_clForm.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// マウスカーソル 元に戻す
		/// </summary>
		public static void ResetCursor()
		{
			sx_clForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// ファイルオープン後処理（表示画面初期化）
		/// </summary>
		public static void FileOpen_PostProc()
		{
			// Runs after every successful or failed FileOpen call in FileRead, refreshing each
			// panel from the newly loaded data while the wait dialog shows progress.
			if (sx_clForm == null) return;

			// Inspection data is read before the polygon count and the panels are refreshed, so
			// the panels see it.
			FormControl_Wait.SetSubText("フォームを初期化中…");
			FormControl_Wait.SetProgress(0);

			/// マウスカーソル 待機励磁像に変更
			FormControl_MainView.SetCursor_Wait();

			/// *** 検査用データ読み込み ***
			Apli_InspectManager.ReadInspectData();

			// 状態更新（ポリゴン数その他）
			UpdateFormState();

			/// log
			FormControl_Log.Form_Init();
			// Progress marks are fixed steps of 0, 10, 20, 30, 60 and 100, not measured work; the
			// hit panel is given the 30 to 60 span.
			FormControl_Wait.SetProgress(10);

			/// マウスカーソル 待機励磁像に変更
			FormControl_MainView.SetCursor_Wait();

			/// layer
			FormControl_Layer.Form_Init();
			FormControl_Wait.SetProgress(20);

			/// マウスカーソル 待機励磁像に変更
			FormControl_MainView.SetCursor_Wait();

			/// add model
			FormControl_PutModel.PutForm_Init();
			FormControl_Measure.Form_Init();
			FormControl_Wait.SetProgress(30);

			/// マウスカーソル 待機励磁像に変更
			FormControl_MainView.SetCursor_Wait();

			/// hit
			FormControl_Hit.Form_Init();
			FormControl_Wait.SetProgress(60);

			/// マウスカーソル 待機励磁像に変更
			FormControl_MainView.SetCursor_Wait();

			/// view
			FormControl_View.Form_Init();
			FormControl_Batch.Form_Init();
			FormControl_BoxClip.Form_Init();
			FormControl_CopyModel.Form_Init();
			FormControl_Memo.Form_Init();
			FormControl_2DView.Form_Init();

			FormControl_Inspect.Form_Init();
			FormControl_InspectImageList.Form_Init();
			// The wait cursor is set again before each stage and cleared once here, after the last
			// panel.
			FormControl_Wait.SetProgress(100);

			/// マウスカーソル 待機解除
			FormControl_MainView.SetCursor_Default();

			/// ディレクトリパスの設定
			VVL_AnsiString cl = new VVL_AnsiString();
			// The next open or save dialog starts from the loaded file's location.
			Bridge_Library.Apli_Plan.GetFilePath(cl);
			Bridge_Library.Apli_Plan.SetCurDialogPath(cl.sString);
		}

		
		/// <summary>
		/// 外部データ読み込み（ファイル開く）
		/// </summary>
		/// <returns>VVL_RC</returns>
		public static VVL_RC			FileReadData()
		{
			// Data files are .vns or .dxf, which FileRead opens as new data; FileReadPlan uses the
			// .vnp filter instead.
			const string sFilter = "ファイル(*.vns;*.dxf)|*.vns;*.dxf";

			return FileReadDialog(sFilter);
		}

		/// <summary>
		/// 外部データ読み込み（ファイル開く）
		/// </summary>
		/// <returns>VVL_RC</returns>
		public static VVL_RC			FileReadPlan()
		{
			const string sFilter = "ファイル(*.vnp)|*.vnp";

			return FileReadDialog(sFilter);
		}

		/// <summary>
		/// 外部データ読み込み（ファイル開く）
		/// </summary>
		/// <returns>VVL_RC</returns>
		private static VVL_RC			FileReadDialog(string sFilter)
		{
			VVL_RC rc;

			using (OpenFileDialog cl = new OpenFileDialog())
			{
				cl.FileName  =	"";
				// Starts in the remembered dialog path, which is updated from the chosen file on
				// OK.
				cl.InitialDirectory = Apli_Plan.GetCurDialogPath();
				cl.Filter	 =	sFilter;
				cl.FilterIndex = 1;
				cl.Title			 =	"ファイルを開く";
				// RestoreDirectory puts back the process's current directory after the dialog, so
				// only the stored dialog path carries the location forward.
				cl.RestoreDirectory  =	true;
				cl.CheckFileExists	 =	true;
				cl.CheckPathExists	 =	true;
				cl.Multiselect		 =	false;
	
				if (cl.ShowDialog() == DialogResult.OK)
				{
					Apli_Plan.SetCurDialogPath(cl.FileName);

					FormControl_Wait.Show();
					// FileRead runs between showing and hiding the wait form, and its own
					// post-processing updates the progress on that form.
					rc = FileRead(cl.FileName);
					FormControl_Wait.Hide();

					if (rc != VVL_RC.OK)
					{
						MessageBox.Show("ファイルの読込みに失敗しました。",
										"エラー",
										MessageBoxButtons.OK,
										MessageBoxIcon.Stop);

						//  error messge
						SetStatusText("ファイルの読込みに失敗しました。");
					}

					// The title refreshes even after a failed read, reflecting whatever path the
					// plan library now holds.
					UpdateTitleText();
				}
			}

			return VVL_RC.OK;
		}

		/// <summary>
		///                                                   外部データ読み込み（ファイル開く）
		/// </summary>
		///                                       
		/// <param name="sPath">ファイルパス</param>
		/// <returns>VVL_RC</returns>
		public static VVL_RC			FileRead(string sPath)
		{
			// Starts at -1, which is returned as is when the extension matches none of the
			// branches below.
			int rc = -1;
			VVL_AnsiString cl = new VVL_AnsiString();

			/** ファイル存在確認 **/
			if (System.IO.File.Exists(sPath) == false)
			{
				// A missing file fails here before any library call or post-processing.
				return VVL_RC.ERROR;
			}

			cl.sString = sPath;
			// Extensions match only all-lower or all-upper case, so a name such as "a.Vns" takes
			// no branch and skips FileOpen and post-processing.
			if(sPath.EndsWith(".vns") || sPath.EndsWith(".VNS"))
			{	/// vns
				// .vns and .dxf both open as new data and take the same path.
				rc = Apli_Plan.FileOpen((int)VVL_FILEOPEN.NEWDATA, cl);

				//  update
				FileOpen_PostProc();
			}
			else if (sPath.EndsWith(".dxf") || sPath.EndsWith(".DXF"))
			{	/// dxf
				rc = Apli_Plan.FileOpen((int)VVL_FILEOPEN.NEWDATA, cl);

				//  update of File Open
				FileOpen_PostProc();
			}
			else if(sPath.EndsWith(".vnp") || sPath.EndsWith(".VNP"))
			{	// vnp
				// The archive is unpacked next to itself before NEWPLAN reads the plan path, and
				// the unpack result is not checked.
				ReadFile_UnZip(sPath);
				rc = Apli_Plan.FileOpen((int)VVL_FILEOPEN.NEWPLAN, cl);
				
				//  update of File Open
				FileOpen_PostProc();
			}

			// The plan library reports success as 0, and only then are the status line and title
			// set.
			if (rc == 0)
			{
				//  set result
				SetStatusText("ファイルを読込みました。");

				UpdateTitleText();
			}

			// The raw library code is cast straight to VVL_RC for the caller.
			return (VVL_RC)rc;
		}

		/// <summary>
		/// 外部データ出力（ファイル保存）
		/// </summary>
		/// <returns>VVL_RC</returns>
		public static VVL_RC			FileWritePlan()
		{
			const string sFilter = "ファイル(*.vnp)|*.vnp";

			return FileWriteDialog(sFilter);
		}

		/// <summary>
		/// ファイル保存ダイアログ
		/// </summary>
		/// <returns>VVL_RC</returns>
		private static VVL_RC			FileWriteDialog(string sFilter)
		{
			VVL_RC rc;

			using (SaveFileDialog cl = new SaveFileDialog())
			{
				cl.FileName  =	"";
				cl.InitialDirectory = Apli_Plan.GetCurDialogPath();
				cl.Filter	 =	sFilter;
				cl.FilterIndex = 1;
				cl.Title			 =	"ファイルを開く";
				cl.RestoreDirectory  =	true;
				// Unlike the open dialog, the chosen file may be new; only its folder must exist.
				cl.CheckFileExists	 =	false;
				cl.CheckPathExists	 =	true;
	
				if (cl.ShowDialog() == DialogResult.OK)
				{
					Apli_Plan.SetCurDialogPath(cl.FileName);

					FormControl_Wait.Show();
					rc = FileWrite(cl.FileName);
					FormControl_Wait.Hide();

					// Success and failure both end in a status line, and the title refreshes
					// either way.
					if (rc != VVL_RC.OK)
					{
						MessageBox.Show("ファイルの書込みに失敗しました。",
										"エラー",
										MessageBoxButtons.OK,
										MessageBoxIcon.Stop);

						//  error messge
						SetStatusText("ファイルの書込みに失敗しました。");
					}
					else
					{
						//  set result
						SetStatusText("ファイルを書込みました。");
					}

					UpdateTitleText();
				}
			}

			return VVL_RC.OK;
		}

		/// <summary>
		/// 外部データ出力（ファイル保存）
		/// </summary>
		/// <param name="sPath">ファイル保存先</param>
		/// <returns>VVL_RC</returns>
		public static VVL_RC			FileWrite(string sPath)
		{
			// Only .vnp in all-lower or all-upper case is saved; every other path returns ERROR
			// without writing.
			VVL_AnsiString cl = new VVL_AnsiString();
			int rc;
			cl.sString = sPath;

			///  plan save
			if(sPath.EndsWith(".vnp") || sPath.EndsWith(".VNP"))
			{
				// SavePlan works from the .vnp path, and the .vdh and .pln files that
				// WriteFile_Zip packs are taken from beside that path.
				rc = Apli_Plan.SavePlan(cl);

				// A nonzero plan code stops the save before anything is archived or deleted.
				if (rc != 0) return VVL_RC.ERROR;

				return WriteFile_Zip(sPath);
			}

			return VVL_RC.ERROR;
		}

		/// <summary>
		/// ZIP解凍
		/// </summary>
		/// <param name="sPath">ファイル保存先</param>
		/// <returns>VVL_RC</returns>
		public static VVL_RC			ReadFile_UnZip(string sPath)
		{
			// Guards against non-plan paths; the extension test matches FileRead's.
			if (!sPath.EndsWith(".vnp") && !sPath.EndsWith(".VNP"))
			{
				return VVL_RC.ERROR;
			}

			// Unpacks into the archive's own folder, so the extracted files land next to the .vnp.
			string savePath = System.IO.Path.GetDirectoryName(sPath);

			VVL_RC ret = Apli_Lzh.Extract(sPath, savePath);

			// Both searches cover the whole folder, not just files from this archive, so other
			// plans stored beside it change the counts.
			string[] strFileListVdh = System.IO.Directory.GetFiles(savePath, "*.vdh", System.IO.SearchOption.TopDirectoryOnly);
			string[] strFileListPln = System.IO.Directory.GetFiles(savePath, "*.pln", System.IO.SearchOption.TopDirectoryOnly);

			// Copies are made only when the folder holds exactly one .vdh and exactly one .pln.
			if (strFileListVdh != null && strFileListVdh.Length == 1 && strFileListPln != null && strFileListPln.Length == 1)
			{
				// Gives the extracted files the archive's base name. For "A.vnp" holding "B.vdh"
				// and "B.pln", copies named "A.vdh" and "A.pln" are made, and a file already named
				// like the archive is left as it is.
				if (System.IO.Path.GetFileNameWithoutExtension(sPath) != System.IO.Path.GetFileNameWithoutExtension(strFileListVdh[0]))
					System.IO.File.Copy(strFileListVdh[0], System.IO.Path.ChangeExtension(sPath, ".vdh"));
				if (System.IO.Path.GetFileNameWithoutExtension(sPath) != System.IO.Path.GetFileNameWithoutExtension(strFileListPln[0]))
					System.IO.File.Copy(strFileListPln[0], System.IO.Path.ChangeExtension(sPath, ".pln"));
			}
			// The result is the extraction code; the copies above do not change it.
			return ret;
		}

		/// <summary>
		/// ZIP圧縮
		/// </summary>
		/// <param name="sPath">ファイル保存先</param>
		/// <returns>VVL_RC</returns>
		private static VVL_RC		WriteFile_Zip(string sPath)
		{
			// Create and add files
			ArrayList strFileList = new ArrayList();

			string savePath = System.IO.Path.GetDirectoryName(sPath);

			// The archive always lists the .vdh and .pln that share the plan's base name. For
			// "C:\x\A.vnp" that is "C:\x\A.vdh" and "C:\x\A.pln", packed into A.vnp itself.
			strFileList.Add(System.IO.Path.ChangeExtension(sPath, ".vdh"));
			strFileList.Add(System.IO.Path.ChangeExtension(sPath, ".pln"));

			// The archive is written over the same path the plan was saved to.
			VVL_RC ret = Apli_Lzh.CompressFiles(sPath, (string[])strFileList.ToArray(typeof(string)));

			// Once packed, the loose files are deleted. Errors in deleting are swallowed, so the
			// compression result alone decides the return value.
			try
			{
				if (System.IO.File.Exists(System.IO.Path.ChangeExtension(sPath, ".vdh")))
				{
					System.IO.File.Delete(System.IO.Path.ChangeExtension(sPath, ".vdh"));
				}

				if (System.IO.File.Exists(System.IO.Path.ChangeExtension(sPath, ".pln")))
				{
					System.IO.File.Delete(System.IO.Path.ChangeExtension(sPath, ".pln"));
				}
			}
			catch
			{

			}
			return ret;
		}

		/// <summary>
		/// Sets the six file-size buttons to white and then marks the one at iIndex in orange, so
		/// exactly one stays highlighted. iIndex must be 0 to 5 to name an existing tool key.
		/// </summary>
		public static void ChangeFileSizeButtonColor(int iIndex)
		{
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_File_Size0"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_File_Size1"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_File_Size2"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_File_Size3"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_File_Size4"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_File_Size5"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);

			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_File_Size" + iIndex.ToString()] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 192, 128);
		}
		/// <summary>
		/// Same single-highlight scheme as the file-size buttons, for the six clip-size buttons.
		/// </summary>
		public static void ChangeClipSizeButtonColor(int iIndex)
		{
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_Clip_Size0"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_Clip_Size1"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_Clip_Size2"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_Clip_Size3"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_Clip_Size4"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);
			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_Clip_Size5"] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 255, 255);

			(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_View_Image_Clip_Size" + iIndex.ToString()] as ButtonTool).SharedProps.AppearancesSmall.Appearance.BackColor = Color.FromArgb(255, 192, 128);
		}

		/// <summary>
		/// Copies the hit controller's two selected items into the ribbon text boxes, writing each
		/// only when its text differs.
		/// </summary>
		public static void		Hit_UpdateSelectedItem()
		{
			string		sItem1 = FormControl_Hit.GetSelectedItem1();
			string		sItem2 = FormControl_Hit.GetSelectedItem2();

			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Hit_Item1"] as TextBoxTool).Text != sItem1)
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Hit_Item1"] as TextBoxTool).Text = sItem1;

			if ((sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Hit_Item2"] as TextBoxTool).Text != sItem2)
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Hit_Item2"] as TextBoxTool).Text = sItem2;
		}

		/// <summary>
		/// リセット
		/// </summary>
		public static void		ShowReset()
		{
			FormControl_Measure.ClearDragMode();
			FormControl_PutModel.ClearDragMode();
			FormControl_CopyModel.ClearEditMoveMode();
			FormControl_Log.ClearPosset();
			FormControl_MainView.Mod_View_ResetMainView();
		}

		public static void		ShowFileMenu(bool bON)
		{
		}

		/// <summary>
		/// 編集メニュー表示
		/// </summary>
		/// <param name="iMode"></param>
		public static void		ShowEditMenu(int iMode)
		{
			// Modes 0 to 2 need no menu work, mode 3 removes the navigation line, and any other
			// mode returns.
			switch(iMode)
			{
			case 0:	//UnitMove
			case 1:	//ModelPutMove
			case 2:	//CameraMove
				break;
			case 3:	//ModelCopyMove
				Apli_LocateNaviLine.Delete();
				break;
			default:
				return;
			}
		}

		public static void		ShowBatchHold(bool bON)
		{
		}

		public static void		ShowModelSize(int iWid, int iHgt, int iDep)
		{
		}

		public static void		SetEditText1(int iValue)
		{
		}

		public static void		FormControl_Main_2ndViewItem(int iShow)
		{
		}
		public static void		FocusOnGroupBox8()
		{
		}
		public static void		ShowMouseHelp(int iMode)
		{
		}

		public static void		FormControl_Main_Help()
		{
			Apli_Help.ShowHelpFile();
		}

		public static unsafe void		FormControl_Main_LayoutChange()
		{
			// The current data's bounding box is read first, for the fitting step when switching
			// to two panes.
			int iProj, iRow;
			VVL_DBOX3 clBox = new VVL_DBOX3();

			Apli_Data.GetData(null,null ,null, clBox);

			/// 平行投影かどうか（平行投影なら解除してから切り替え）
			Apli_MainView.GetViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &iProj);
			// If the view is orthographic, it switches to perspective before the layout change and
			// back to orthographic after it.
			if (iProj == (int)VVL_VIEWPROJECT.ORTHO)
			{
				Apli_MainView.ModViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)VVL_VIEWPROJECT.PERSPECTIVE);
			}

			Apli_MainView.GetViewLayout(&iRow);
			// Toggles between layout 3 and layout 0. Any other layout is left unchanged, though
			// the projection switch-and-restore still runs.
			if (iRow == 3)	//  2 pain
			{
				Apli_MainView.ModViewLayout(0);
				Apli_MainView.ModViewBorder(0);

				FormControl_Main_2ndViewItem(0);
			}
			else if (iRow == 0)	// 1 pain
			{
				Apli_MainView.ModViewLayout(3);
				// In the new layout the view fits the bounding box read above before the borders
				// are turned on.
				Apli_MainView.SetFittingView_Ex(2, 1, 0.2, clBox);
				Apli_MainView.ModViewBorder(1);

				FormControl_Main_2ndViewItem(1);
			}

			/// 平行投影かどうか（平行投影なら解除してから切り替え）
			if (iProj == (int)VVL_VIEWPROJECT.ORTHO)
			{
				Apli_MainView.ModViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)VVL_VIEWPROJECT.ORTHO);
			}
		}

		/// <summary>
		/// Re-opens the splitter that Init collapses.
		/// </summary>
		public static void ShowBatchMenu()
		{
			if (sx_clForm == null) return;

			sx_clForm.ultraSplitter3.Collapsed = false;
		}

		/// <summary>
		/// InspectInfo collapses the third splitter; InspectPicInfo and any other value collapse
		/// the second.
		/// </summary>
		public static void HideArea(MainFrameHideArea iArea)
		{
			switch (iArea)
			{
				case MainFrameHideArea.InspectInfo: sx_clForm.ultraSplitter3.Collapsed = true; break;
				case MainFrameHideArea.InspectPicInfo:
				default: sx_clForm.ultraSplitter2.Collapsed = true; break;
			}
		}

		public static string GetActiveRibbonTab()
		{
			return sx_clForm.ultraToolbarsManager1.Ribbon.SelectedTab.Caption;
		}

		public static void SetActiveRibbonTab(string sTabCaption)
		{
			if (sx_clForm == null) return;

			// Returns early when the tab is already selected, so no tab events fire again; an
			// unknown caption leaves the selection as it is.
			if (sx_clForm.ultraToolbarsManager1.Ribbon.SelectedTab.Caption == sTabCaption) return;

			foreach (RibbonTab tab in sx_clForm.ultraToolbarsManager1.Ribbon.Tabs)
			{
				if (tab.Caption == sTabCaption)
				{
					sx_clForm.ultraToolbarsManager1.Ribbon.SelectedTab = tab;
					break;
				}
			}
		}

		/// <summary>
		/// Three independent checks, by caption, run before each tab change: any tab other than
		/// measurement cancels a measuring drag and clears the status line, any tab other than
		/// model placement cancels a placement drag, and the interference tab switches the layer
		/// tree to mode 2.
		/// </summary>
		public static void ultraToolbarsManager1_BeforeRibbonTabSelected(string TabCaption)
		{
			switch (TabCaption)
			{
				///寸法計測タブ
				case "寸法計測":
					break;
				default:
					// The drag is cancelled only if one of the two measuring targets is active, so
					// the status line is cleared only then.
					if (FormControl_Measure.IsDragSourceTarget1st() || FormControl_Measure.IsDragSourceTarget2nd())
					{
						FormControl_Measure.ClearDragMode();
						FormControl_MainFrame.SetStatusText("");
					}
					break;
			}

			switch (TabCaption)
			{
				///モデル配置タブ
				case "モデル配置":
					break;
				default:
					if (FormControl_PutModel.IsDragSourceTarget())
					{
						FormControl_PutModel.ClearDragMode();
					}
					break;
			}

			switch (TabCaption)
			{
				///干渉表示タブ
				case "干渉表示":
					FormControl_Layer.LayerTree_Mod(2);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Each call flips the export item's visibility; Init starts it hidden.
		/// </summary>
		public static void 		FormControl_Main_ShowControlExportViewer()
		{
			if (sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_OutputViewer"].SharedProps.Visible == false)
				sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_OutputViewer"].SharedProps.Visible = true;
			else
				sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_OutputViewer"].SharedProps.Visible = false;
		}

		/// <summary>
		/// Sets a fixed title and hides the file, report, export and animation items, the fifth
		/// ribbon tab by position, and the lower panel with its splitter.
		/// </summary>
		public static void FormControl_Main_InvisibleMenu()
		{
			{
				// A later SetTitleText call, for example after a file opens, replaces this title.
				sx_clForm.Text = "AXELビューワLight";

				sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_ReadFile"].SharedProps.Visible = false;
				sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_ReadPlan"].SharedProps.Visible = false;
				sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_SaveFile"].SharedProps.Visible = false;
				sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_OutHitReport"].SharedProps.Visible = false;

				/// 出力表示ビューワ
				sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Menu_OutputViewer"].SharedProps.Visible = false;

				/// 干渉表示タブ
				(sx_clForm.ultraToolbarsManager1.Ribbon.Tabs[4]).Visible = false;

				/// アニメーション
				(sx_clForm.ultraToolbarsManager1.Tools["Ribbon_Batch_Menu"]).SharedProps.Visible = false;

				((Control)sx_clForm.ultraSplitter3).Visible = false;
				sx_clForm.panel_Down.Visible = false;
			}
		}
	}
}
