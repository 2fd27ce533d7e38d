/*
 * Controls a route-line panel held in a static Form_View: a list view of route thumbnails, a combo
 * box with five scroll modes, and four horizontal scroll bars. Init fills the combo box.
 * Initialize empties the list and picks the first mode. Form_Init rebuilds the list from
 * Bridge_Library.Apli_RouteLine, rendering one thumbnail per route, then runs ListBox3Click to
 * apply the selection. SetScrollMode shows the bars that the chosen mode uses. Bars 1 and 2 turn
 * into left and right cut fractions for ClipOn, while bars 3 and 4 move the view along the route
 * through MoveView, keeping each bar's last fraction in a static field. Button3Click steps a bar
 * forward until its end or until Button2Click sets the stop flag.
 */
using System;
using System.Windows.Forms;

namespace Viewer
{
	internal class FormControl_View
	{
		/// <summary>
		/// Set by SetForm; nearly every method returns at once while this is null.
		/// </summary>
		static private Form_View sx_clForm =null;						// フォーム

		//------------------------------------------------------------------------------
		static private bool sx_bAnimStop	= false;					// アニメーション停止フラグ

		//------------------------------------------------------------------------------
		static private bool sx_bScrollBarEnabled = true;				// スクロールバー操作可能

		//------------------------------------------------------------------------------
		static private VenusViewer.VVL_IS sx_bView = VenusViewer.VVL_IS.IS_OFF;		// 視線固定設定状態
		/// <summary>
		/// SetScrollMode resets both sx_bView and sx_bLook to off and turns on at most one per
		/// mode; their int values are passed on every MoveView call.
		/// </summary>
		static private VenusViewer.VVL_IS sx_bLook = VenusViewer.VVL_IS.IS_OFF;		// 視点位置設定状態

		//------------------------------------------------------------------------------
		private const int sx_MOVEVIEW       = 0;						// 視点移動
		/// <summary>
		/// These values are compared with comboBox1.SelectedIndex in SetScrollMode, Button3Click,
		/// Initialize and IsMoveAndClipMode.
		/// </summary>
		private const int sx_FIXVIEW        = 1;						// 視点移動(視線固定)
		private const int sx_FIXVIEWLOOK    = 2;						// 視点移動(視点位置設定)
		private const int sx_CUTVIEW        = 3;						// 断面カット
		private const int sx_MOVEANDCUTVIEW = 4;						// 視点移動と断面カット

		/// <summary>
		/// dPercentLast holds the last fraction sent for bar 3 and dPercentLast1 that for bar 4;
		/// each is passed as the previous position on the next MoveView call.
		/// </summary>
		static double dPercentLast  = 0;								// スクロール位置(前回値)
		static double dPercentLast1 = 0;								// スクロール位置(前回値)

		//-----------------------------------------------------------------------
		//	使用可能なスクロールモードの判定
		//-----------------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  ｽｸﾛｰﾙﾓｰﾄﾞ「視点移動と断面カット」が選択中かどうかの判定
		///	</summary>
		///	<param name="void">		(I/ )	なし
		///	</param>
		///	<returns>
		///	  判定結果(true:選択中 / false:選択中ではない)
		///	</returns>
		//[]----------------------------------------------------------[]
		static public bool IsMoveAndClipMode()
		{
			if (sx_clForm == null)
			{
				return false;
			}

			// This relies on Init having added the five mode items in the order of the sx_ mode
			// constants.
			if (sx_clForm.comboBox1.SelectedIndex == sx_MOVEANDCUTVIEW)
			{
				// 「視点移動と断面カット」なら
				return true;
			}

			// Any other index returns false, including -1 when nothing is selected.
			return false;
		}

		//-----------------------------------------------------------------------
		//	属性設定
		//-----------------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  フォームをセットする
		///	</summary>
		///	<param name="clForm">	(I/ )	フォームのイベント
		///	</param>
		///	<returns>
		///	  なし
		///	</returns>
		///	<remarks>
		///	  フォームを設定する前に確保してください
		///	</remarks>
		//[]----------------------------------------------------------[]
		static public void SetForm(Form_View clForm)
		{
			sx_clForm = clForm;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  フォームを取得する
		///	</summary>
		///	<param name="void">		(I/ )	なし
		///	</param>
		///	<returns>
		///	  フォームのイベント
		///	</returns>
		//[]----------------------------------------------------------[]
		static public Form_View GetForm()
		{
			// Returns null before SetForm has been called.
			return sx_clForm;
		}

		//-----------------------------------------------------------------------
		//	表示・非表示
		//-----------------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  表示する
		///	</summary>
		///	<returns>
		///	  なし
		///	</returns>
		//[]----------------------------------------------------------[]
		static public void Show()
		{
			if (sx_clForm == null)
			{
				return;
			}

			if (!sx_clForm.Visible)
			{
				// Shown modeless, owned by the main frame; an already visible form only gets
				// focus.
				sx_clForm.Show(FormControl_MainFrame.GetForm());
			}
			else
			{
				sx_clForm.Focus();
			}
		}

		//--------------------------------------------------------------
		//	画面に依存した設定の初期化
		//--------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  画面に依存した設定の初期化
		///	</summary>
		///	<param name="void">		(I/ )	なし
		///	</param>
		///	<returns>
		///	  なし
		///	</returns>
		//[]----------------------------------------------------------[]
		static public void Init()
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Clearing first means a repeated Init still leaves exactly five items.
			sx_clForm.comboBox1.Items.Clear();
			sx_clForm.comboBox1.Items.Add("視点移動");
			sx_clForm.comboBox1.Items.Add("視点移動(視線固定)");
			sx_clForm.comboBox1.Items.Add("視点移動(視点位置設定)");
			sx_clForm.comboBox1.Items.Add("断面カット");
			sx_clForm.comboBox1.Items.Add("視点移動と断面カット");
		}

		//-----------------------------------------------------------------------
		//	表示・非表示
		//-----------------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  非表示にする
		///	</summary>
		///	<returns>
		///	  なし
		///	</returns>
		//[]----------------------------------------------------------[]
		static public void Hide()
		{
			if (sx_clForm == null)
			{
				return;
			}

			if (sx_clForm.Visible)
			{
				sx_clForm.Hide();
			}
		}

		//--------------------------------------------------------------
		//	色変更
		//--------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  配色を変更する
		///	</summary>
		///	<param name="void">		(I/ )	なし
		///	</param>
		///	<returns>
		///	  なし
		///	</returns>
		//[]----------------------------------------------------------[]
		static public void ModStyling(System.Drawing.Color tColor1, System.Drawing.Color tColor2)
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// tColor1 colours panel1 and tColor2 colours panel3.
			sx_clForm.panel1.BackColor = tColor1;
			sx_clForm.panel3.BackColor = tColor2;
		}

		//-----------------------------------------------------------------------
		//　リストの初期化
		//-----------------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  経路選択リストの初期化
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Initialize()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// This only empties the list; Form_Init is what reloads the routes into it.
			ClearList();
			// スクロールモードを「視点移動」に変更
			sx_clForm.comboBox1.SelectedIndex=sx_MOVEVIEW;

			// Only the menu checks are set here; unlike Set_ShowState, the library's show state is
			// not changed and no redraw is made.
			sx_clForm.Popup_ShowLine.Checked = true;
			sx_clForm.Popup_NoShowLine.Checked = false;

			return;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  画面表示
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void FormShow()
		{

			return;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  画面初期化
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Form_Init()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// ResetList rebuilds the thumbnails and then applies the list selection through
			// ListBox3Click.
			ResetList();

			sx_clForm.Popup_ShowLine.Checked = true;
			sx_clForm.Popup_NoShowLine.Checked = false;

			return;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  リストをクリアする
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static private void ClearList()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.listView1.Items.Clear();

			// An ImageList is created only when the list view has none; otherwise the existing one
			// is reused with its images cleared.
			if (sx_clForm.listView1.LargeImageList == null)
			{
				sx_clForm.listView1.LargeImageList = new ImageList();
			}
			sx_clForm.listView1.LargeImageList.Images.Clear();

			// The 80 by 60 size matches the SetFormSize(80, 60) used when ResetListImage renders
			// each thumbnail.
			sx_clForm.listView1.LargeImageList.ImageSize = new System.Drawing.Size(80, 60);
			sx_clForm.listView1.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
			// With the list's handle made, each added thumbnail is copied at once (Mono keeps the
			// added image itself until then, and it is disposed right after adding).
			IntPtr hImages = sx_clForm.listView1.LargeImageList.Handle;
			sx_clForm.listView1.View = View.LargeIcon;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  リストを再設定する
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static private void ResetList()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// Apli_RouteLine.Get fills this list with the route names, read back by index up to
			// nCount.
			VenusViewer.VVL_TStringList	clRouteLines = new VenusViewer.VVL_TStringList();

			ClearList();

			Bridge_Library.Apli_RouteLine.Get(clRouteLines);
			for (uint i = 0; i < clRouteLines.nCount; i++)
			{
				// Each call makes that route the current one while its thumbnail is rendered.
				ResetListImage(clRouteLines.Get(i));
			}

			// Items.Clear left nothing selected and new items are added unselected, so this call
			// takes its empty-selection path: it sets an empty route and redraws.
			ListBox3Click();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  経路画像をリスト登録する
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static private unsafe void ResetListImage(string sName)
        {
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// unsafe is needed for the pointer arguments such as &iCurInfo, &iWidth and &iHeight.
			int								iRet, iCurInfo, iWidth, iHeight;
			string							sFilePath;
			VenusViewer.VVL_AnsiString		clFilePath	= new VenusViewer.VVL_AnsiString();
			VenusViewer.VVL_AnsiString		clRouteLine	= new VenusViewer.VVL_AnsiString();
			VenusViewer.VVL_DPOINT3			dvPosition	= new VenusViewer.VVL_DPOINT3();
			VenusViewer.VVL_DPOINT3			dvViewPoint	= new VenusViewer.VVL_DPOINT3();
			VenusViewer.VVL_DVECT3			dvUpVector	= new VenusViewer.VVL_DVECT3();
			VenusViewer.VVL_DPOINT3			dvPosOld	= new VenusViewer.VVL_DPOINT3();
			VenusViewer.VVL_DPOINT3			dvPntOld	= new VenusViewer.VVL_DPOINT3();
			VenusViewer.VVL_DVECT3			dvVectOld	= new VenusViewer.VVL_DVECT3();
			ListViewItem					clItem;
			// The image list belongs to the list view, so item image indexes below refer to it.
			ImageList						clImgList	= sx_clForm.listView1.LargeImageList;

			// 経路取得
			clRouteLine.sString = sName;
			// Set makes sName the current route; a nonzero result ends the method with no list
			// item added.
			iRet = Bridge_Library.Apli_RouteLine.Set(clRouteLine);
			if (iRet != 0)
			{
				return;
			}

			// 経路の情報取得
			iRet = Bridge_Library.Apli_RouteLine.GetCurInfo(&iCurInfo);
			if (iRet != 0)
            {
				return;
			}

			// 経路の視点位置座標値取得
			iRet = Bridge_Library.Apli_RouteLine.GetCurInfo(0, dvPosition);
			if (iRet != 0)
			{
				return;
			}

			// 経路の視線位置座標値取得
			iRet = Bridge_Library.Apli_RouteLine.GetCurInfo(1, dvViewPoint);
			if (iRet != 0)
			{
				return;
			}

			// 経路の視線上方向ベクトル値取得
			iRet = VenusViewer.VVL_Viewing.GetUpDir(dvPosition, dvViewPoint, dvUpVector);
			// The up vector is derived from the route's eye position and view point read just
			// above.
			if (iRet != 0)
			{
				return;
			}

			// The file name uses the route's int info, so a value of 3 gives "Image3.jpg" in the
			// current route-line plan folder. The steps below save the camera of view 7 and the
			// form size, then render at 80 by 60 to that file, then restore both.
			sFilePath = System.IO.Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.CurRouteLine), String.Format("Image{0}.jpg", iCurInfo));

			// 保存先ファイルパス設定
			clFilePath.sString = sFilePath;

			// 画像保存を行う
			// カメラ方向の設定値取得
			Bridge_Library.Apli_MainView.GetViewpoint((int)VenusViewer.VVL_LISTDATA.VVC_VIEWLIST_7VIEW, dvPosOld, dvPntOld, dvVectOld);

			// カメラ方向設定
			Bridge_Library.Apli_MainView.SetViewpoint((int)VenusViewer.VVL_LISTDATA.VVC_VIEWLIST_7VIEW, dvPosition, dvViewPoint, dvUpVector);

			// アプリケーション画面サイズを変更するパターン

			// フォームサイズ設定値取得
			Bridge_Library.Apli_MainView.GetFormSize(&iWidth, &iHeight);

			// 一時的にフォーム(描画領域)サイズを切り替える
			Bridge_Library.Apli_MainView.SetFormSize(80, 60);

			// 外部出力
			Bridge_Library.Apli_MainView.OutputThumbnailImage((int)VenusViewer.VVL_IMAGE_TYPE.Jpeg, clFilePath);

			// フォームサイズ設定値に戻す
			Bridge_Library.Apli_MainView.SetFormSize(iWidth, iHeight);

			// カメラ方向を元に戻す
			Bridge_Library.Apli_MainView.SetViewpoint((int)VenusViewer.VVL_LISTDATA.VVC_VIEWLIST_7VIEW, dvPosOld, dvPntOld, dvVectOld);

			//リスト画像登録
			if (!System.IO.File.Exists(sFilePath))
			{
				//画像が存在しない時はエラー画像
				sFilePath = Apli_Plan.GetPlanFile(Apli_Plan.FILE_TYPE.ErrorImage);
				// The render calls' results are not inspected; the file's existence alone decides
				// whether the route's own image is used. If neither it nor the error image exists,
				// the route gets no list item.
				if (!System.IO.File.Exists(sFilePath))
				{
					//エラー画像も存在しない時は処置無し
					return;
				}
			}

			// The image is scaled to the image list's size, 80 by 60 as set in ClearList.
			System.Drawing.Image clImage = Apli_ImageProc.CreateThumbnailImage(sFilePath, clImgList.ImageSize.Width, clImgList.ImageSize.Height, 0, 0, true, false);
			try
			{
				// パスの画像を登録する
				if (clImage != null)
				{
					// The new image is last in the list, so Images.Count - 1 is its index for the
					// item added next.
					clImgList.Images.Add(clImage);

					//リストアイテム登録
					clItem = sx_clForm.listView1.Items.Add(sName, clImgList.Images.Count - 1);
					// The tooltip shows the route name again.
					clItem.ToolTipText = sName;
				}
			}
			finally
			{
				if (clImage != null)
				{
					// Disposed in finally, so the bitmap is released even if adding it throws.
					clImage.Dispose();
				}
			}
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  経路表示状態設定
		///	</summary>
		///	<param name="bShow">	(I/ ) 表示状態（true:表示）</param>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Set_ShowState(bool bShow)
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			if (bShow)
			{
				// 1 shows and 0 hides the route line, and the two menu checks are kept opposite to
				// each other.
				Bridge_Library.Apli_RouteLine.ShowControl(1);
				sx_clForm.Popup_ShowLine.Checked = true;
				sx_clForm.Popup_NoShowLine.Checked = false;
			}
			else
			{
				Bridge_Library.Apli_RouteLine.ShowControl(0);
				sx_clForm.Popup_ShowLine.Checked = false;
				sx_clForm.Popup_NoShowLine.Checked = true;
			}

			Apli_View.Redraw();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  経路表示状態取得
		///	</summary>
		///	<returns>表示状態（true:表示）</returns>
		//[]----------------------------------------------------------[]
		static public bool	Get_ShowState()
		{
			// Reads the menu check, which Set_ShowState, Initialize and Form_Init set;
			// SetShowState does not change it. There is no null check here.
			return sx_clForm.Popup_ShowLine.Checked;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  経路表示状態設定
		///	</summary>
		///	<param name="iShow">	(I/ ) 表示状態（1:表示）</param>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void SetShowState(int iShow)
		{
			// Passes iShow straight to the library and redraws; it works even with no form
			// registered.
			Bridge_Library.Apli_RouteLine.ShowControl(iShow);
			Apli_View.Redraw();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  経路画像クリック処理
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public unsafe void ListBox3Click()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			int							iRet, iSelect = -1, iView;
			float						fValue;
			double						dCurInfo;
			VenusViewer.VVL_AnsiString	clRouteLine = new VenusViewer.VVL_AnsiString();

			//スクロールバー動作を禁止する
			sx_clForm.hScrollBar1.Enabled = false;
			// All four bars stay disabled on every early return below; only the full path
			// re-enables them.
			sx_clForm.hScrollBar2.Enabled = false;
			sx_clForm.hScrollBar3.Enabled = false;
			sx_clForm.hScrollBar4.Enabled = false;

			//断面を元へ戻す
			Bridge_Library.Apli_RouteLine.ClipOff();

			//経路画像選択チェック
			if (sx_clForm.listView1.SelectedIndices.Count == 0)
			{
				//画面の持つ経路設定（アプリケーション内部フラグ）に空の経路を設定する
				Bridge_Library.Apli_RouteLine.Set(clRouteLine);
				//画像を更新
				Apli_View.Redraw();
				return;
			}


			//リスト選択位置取得
			foreach (int n in sx_clForm.listView1.SelectedIndices)
			{
				// Only the first selected index is used.
				iSelect = n;
				break;
			}

			if (iSelect < 0)
			{
				//画面の持つ経路設定（アプリケーション内部フラグ）に空の経路を設定する
				Bridge_Library.Apli_RouteLine.Set(clRouteLine);
				//画像を更新
				Apli_View.Redraw();
				return;
			}

			//進行速度に0.1を設定する
			clRouteLine.sString = "100";
			iRet = VenusViewer.VVL_Text.ToFloat(clRouteLine, 1, 1, &fValue);
			if (iRet != 0)
				return;

			// The text "100" parses to 100, and 100 × 0.001 gives 0.1; a result of zero or less is
			// replaced by 0.1.
			fValue = fValue * 0.001f;
			if (VenusViewer.VVL_VV.LE(fValue, 0) == VenusViewer.VVL_IS.IS_ON)
			{
				fValue = 0.1f;
			}

			//カーソルバーの表示属性を取得する
			Bridge_Library.Apli_RouteLine.GetViewLineInfo(&iView);

			//経路の初期設定
			if (iView == 1)
			{
				// When the cursor bar's view attribute is 1, the name "ViewLine" is used without
				// calling Set; otherwise the selected item's text becomes the current route, and a
				// failing Set returns with the bars still disabled.
				clRouteLine.sString = ("ViewLine");
			}
			else
			{
				clRouteLine.sString = sx_clForm.listView1.Items[iSelect].Text;
				iRet = Bridge_Library.Apli_RouteLine.Set(clRouteLine);
				if (iRet != 0)
					return;
			}

			// 画面の持つ経路設定（アプリケーション内部フラグ）を取得する
			Bridge_Library.Apli_RouteLine.GetCurInfo(&dCurInfo);

			//無効な経路であれば終了する
			if (VenusViewer.VVL_VV.LT(dCurInfo, 0) == VenusViewer.VVL_IS.IS_ON)
				return;

			//スクロールバー操作フラグ設定（ビューライン位置設定時にsx_clForm.hScrollBar3が変化するのを抑制する）
			sx_bScrollBarEnabled = false;

			//スクロールバー操作フラグを戻す
			sx_bScrollBarEnabled = true;

			//スクロールバー動作を許可する
			sx_clForm.hScrollBar1.Enabled = true;
			sx_clForm.hScrollBar2.Enabled = true;
			sx_clForm.hScrollBar3.Enabled = true;
			sx_clForm.hScrollBar4.Enabled = true;

			// A negative route info read above would have returned before this point, leaving the
			// bars disabled.
			Apli_View.Redraw();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  経路画像選択メニュー表示前設定
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void PopupMenu1Popup()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// The auto-scroll start and stop menu items are enabled only when exactly one route is
			// selected.
			sx_clForm.Popup_Auto.Enabled = false;
			sx_clForm.Popup_Auto_Stop.Enabled = false;

			if (sx_clForm.listView1.SelectedIndices.Count == 1)
			{
				sx_clForm.Popup_Auto.Enabled = true;
				sx_clForm.Popup_Auto_Stop.Enabled = true;
			}
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  スクロールバー自動操作開始
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Button3Click()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			ScrollBar clScrollBar = null;

			// Cut mode animates bar 1; every other mode animates bar 3. In move-and-cut mode, bar
			// 3's handler also drags bar 1 along.
			if (sx_clForm.comboBox1.SelectedIndex == sx_CUTVIEW)
			{
				clScrollBar = sx_clForm.hScrollBar1;
			}
			else
			{
				clScrollBar = sx_clForm.hScrollBar3;
			}

			while (clScrollBar.Maximum > clScrollBar.Value)
			{
				// Each step moves the bar by one and calls its change handler directly, then
				// redraws.
				clScrollBar.Value = clScrollBar.Value + 1;

				if (sx_clForm.comboBox1.SelectedIndex == sx_CUTVIEW)
				{
					ScrollBar1Change();
				}
				else
				{
					ScrollBar3Change();
				}

				Apli_View.Redraw();
				// DoEvents lets a Button2Click run inside this loop; without it the stop flag
				// could never be set mid-run.
				Application.DoEvents();

				// The flag is consumed here. A stop request made while no animation runs stays
				// set, so the next animation halts after its first step.
				if (sx_bAnimStop)
				{
					//自動スクロールを停止する
					sx_bAnimStop = false;
					break;
				}
			}

			Apli_View.Redraw();
		}
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  スクロールバー自動操作停止
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Button2Click()
		{
			// スクロールバー自動操作停止
			sx_bAnimStop = true;
		}
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  スクロールモード設定
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void SetScrollMode()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// スクロールバーを初期化する
			sx_clForm.hScrollBar1.Visible = false;
			sx_clForm.hScrollBar2.Visible = false;
			sx_clForm.hScrollBar3.Visible = false;
			sx_clForm.hScrollBar4.Visible = false;

			sx_bView = VenusViewer.VVL_IS.IS_OFF;
			sx_bLook = VenusViewer.VVL_IS.IS_OFF;
			// Any view line is deleted on each mode change; only the view-point mode creates one
			// again.
			Bridge_Library.Apli_RouteLine.DelViewLine();

			// An index outside 0 to 4, such as -1, leaves every bar hidden.
			switch (sx_clForm.comboBox1.SelectedIndex)
			{
				case sx_MOVEVIEW:
					sx_clForm.hScrollBar3.Visible = true;
					sx_clForm.hScrollBar4.Visible = true;
					break;

				case sx_FIXVIEW:
					sx_clForm.hScrollBar3.Visible = true;
					sx_clForm.hScrollBar4.Visible = true;
					sx_bView = VenusViewer.VVL_IS.IS_ON;
					break;

				case sx_FIXVIEWLOOK:
					sx_clForm.hScrollBar3.Visible = true;
					sx_clForm.hScrollBar4.Visible = true;
					sx_bLook = VenusViewer.VVL_IS.IS_ON;
					Bridge_Library.Apli_RouteLine.SetViewLine();
					break;

				case sx_CUTVIEW:
					sx_clForm.hScrollBar1.Visible = true;
					sx_clForm.hScrollBar2.Visible = true;
					break;

				case sx_MOVEANDCUTVIEW:
					sx_clForm.hScrollBar1.Visible = true;
					sx_clForm.hScrollBar2.Visible = true;
					sx_clForm.hScrollBar3.Visible = true;
					sx_clForm.hScrollBar4.Visible = true;
					break;
			}

			// Clipping is switched off on every mode change, but the bars keep their values.
			Bridge_Library.Apli_RouteLine.ClipOff();

			Apli_View.Redraw();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  スクロールバー１処理
		///	</summary>
		///	<returns>なし</returns>
		///	<remarks>
		///	  変化させたスクロールバーを正とし、もう一方の値を調整する
		///	</remarks>
		//[]----------------------------------------------------------[]
		static public void ScrollBar1Change()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			double dLeftSideCutPercent = 0;
			double dRightSideCutPercent = 0;

			// Bar 1 is the left cut and bar 2 the right cut, and bar 2 is pushed to at least 5
			// past bar 1. With a maximum of 100, bar 1 at 60 and bar 2 at 50 give bar 2 = 65; bar
			// 1 at 97 gives bar 2 = 100.
			if (sx_clForm.hScrollBar1.Value >= sx_clForm.hScrollBar2.Value)
			{
				if(sx_clForm.hScrollBar1.Value + 5 < sx_clForm.hScrollBar2.Maximum)
				{
					sx_clForm.hScrollBar2.Value = sx_clForm.hScrollBar1.Value + 5;
				}
				else
				{
					sx_clForm.hScrollBar2.Value = sx_clForm.hScrollBar2.Maximum;
				}
			}

			// The left fraction is bar 1 over its maximum, and the right fraction is the distance
			// of bar 2 from its maximum over that maximum. For example, 60 and 65 with a maximum
			// of 100 give 0.6 and 0.35; bar 1 at 0 with bar 2 at its maximum turns clipping off.
			dLeftSideCutPercent  = (double)sx_clForm.hScrollBar1.Value / sx_clForm.hScrollBar1.Maximum;
			dRightSideCutPercent = (double)(sx_clForm.hScrollBar2.Maximum - sx_clForm.hScrollBar2.Value) / sx_clForm.hScrollBar2.Maximum;

			if (VenusViewer.VVL_VV.EQ(dLeftSideCutPercent, 0) == VenusViewer.VVL_IS.IS_ON
			 && VenusViewer.VVL_VV.EQ(dRightSideCutPercent, 0) == VenusViewer.VVL_IS.IS_ON)
			{
				// カット範囲が無ければ断面を元へ戻す
				Bridge_Library.Apli_RouteLine.ClipOff();
			}
			else
			{
				// The first argument is 1 when bar 1 changed and 0 when bar 2 changed.
				Bridge_Library.Apli_RouteLine.ClipOn(1, dLeftSideCutPercent, dRightSideCutPercent);
			}

			Apli_View.Redraw();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  スクロールバー２処理
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void ScrollBar2Change()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			double dLeftSideCutPercent = 0;
			double dRightSideCutPercent = 0;

			// Here bar 2 wins, and bar 1 is pulled back to 5 before it. Bar 2 at 30 with bar 1 at
			// 40 gives bar 1 = 25; bar 2 at 4 gives 4 - 5 = -1, which is not above a minimum of 0,
			// so bar 1 goes to the minimum.
			if (sx_clForm.hScrollBar1.Value >= sx_clForm.hScrollBar2.Value)
			{
				// 断面左右位置の最小間隔は5
				if(sx_clForm.hScrollBar2.Value-5 > sx_clForm.hScrollBar1.Minimum)
				{
					sx_clForm.hScrollBar1.Value = sx_clForm.hScrollBar2.Value - 5;
				}
				else
				{
					sx_clForm.hScrollBar1.Value = sx_clForm.hScrollBar1.Minimum;
				}
			}

			dLeftSideCutPercent  = (double)sx_clForm.hScrollBar1.Value / sx_clForm.hScrollBar1.Maximum;
			dRightSideCutPercent = (double)(sx_clForm.hScrollBar2.Maximum - sx_clForm.hScrollBar2.Value) / sx_clForm.hScrollBar2.Maximum;

			if (VenusViewer.VVL_VV.EQ(dLeftSideCutPercent, 0) == VenusViewer.VVL_IS.IS_ON
			 && VenusViewer.VVL_VV.EQ(dRightSideCutPercent, 0) == VenusViewer.VVL_IS.IS_ON)
			{
				// カット範囲が無ければ断面を元へ戻す
				Bridge_Library.Apli_RouteLine.ClipOff();
			}
			else
			{
				// 0 marks bar 2 as the bar that changed.
				Bridge_Library.Apli_RouteLine.ClipOn(0, dLeftSideCutPercent, dRightSideCutPercent);
			}

			Apli_View.Redraw();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  スクロールバー３処理
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void ScrollBar3Change()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			double dPercent = 0;

			// While this flag is false, bar 3 and bar 4 changes are ignored entirely.
			if (!sx_bScrollBarEnabled)
			{
				return;
			}

			//[視点移動と断面カット]モードなら、スクロールの動きに合わせて[断面カット]のカット範囲の表示が動く
			if (IsMoveAndClipMode() == true)
			{
				// In move-and-cut mode the left cut trails bar 3 by 10, capped at bar 1's maximum.
				// Bar 3 at 50 sets bar 1 to 60, and at 95 with a maximum of 100 it sets bar 1 to
				// 100; ScrollBar1Change then pushes bar 2 if needed.
				if (sx_clForm.hScrollBar1.Maximum < sx_clForm.hScrollBar3.Value+10)
				{
					sx_clForm.hScrollBar1.Value = sx_clForm.hScrollBar1.Maximum;
				}
				else
				{
					sx_clForm.hScrollBar1.Value  = sx_clForm.hScrollBar3.Value + 10;
				}

				ScrollBar1Change();
			}

			// Bar 3 at 25 of 100 gives 0.25. At exactly 0 the previous value is also reset, so
			// MoveView receives 0 and 0 at the route start.
			dPercent = ((double)sx_clForm.hScrollBar3.Value / sx_clForm.hScrollBar3.Maximum);

			//経路開始地点ではフォーカスが動きつつも前回の位置を取得してしまうのを直す
			if (dPercent == 0)
				dPercentLast = 0;

			//任意地点の視点位置設定
			Bridge_Library.Apli_RouteLine.MoveView(
								1,
								 dPercent,
								 dPercentLast,
								(int)sx_bView,
								(int)sx_bLook);

			//前回値格納
			dPercentLast = dPercent;

			Apli_View.Redraw();
			// After the redraw, FormControl_MainView's timer is started on every bar 3 change.
			FormControl_MainView.TimerStart();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  スクロールバー４処理
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void ScrollBar4Change()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			double dPercent = 0;

			if (!sx_bScrollBarEnabled)
			{
				return;
			}

			//[視点移動と断面カット]モードなら、スクロールの動きに合わせて[断面カット]のカット範囲の表示が動く
			if (IsMoveAndClipMode() == true)
			{
				// The right cut trails bar 4 by 10, floored at bar 2's minimum. Bar 4 at 70 gives
				// bar 2 = 60, and bar 4 at 8 gives the minimum.
				if (sx_clForm.hScrollBar4.Value-10 > sx_clForm.hScrollBar2.Minimum)
				{
					sx_clForm.hScrollBar2.Value = sx_clForm.hScrollBar4.Value - 10;
				}
				else
				{
					sx_clForm.hScrollBar2.Value = sx_clForm.hScrollBar2.Minimum;
				}

				ScrollBar2Change();
			}

			// Bar 4 runs in reverse: a value of 25 with a maximum of 100 gives 0.75. Its MoveView
			// calls use 0 as the first argument where bar 3 uses 1.
			dPercent = ((double)(sx_clForm.hScrollBar4.Maximum - sx_clForm.hScrollBar4.Value) / sx_clForm.hScrollBar4.Maximum);

			//経路開始地点ではフォーカスが動きつつも前回の位置を取得してしまうのを直す
			if (dPercent == 0)
				dPercentLast1 = 0;

			//任意地点の経路設定
			Bridge_Library.Apli_RouteLine.MoveView(
								0,
								dPercent,
								dPercentLast1,
								(int)sx_bView,
								(int)sx_bLook);

			//前回値格納
			dPercentLast1 = dPercent;

			Apli_View.Redraw();
			FormControl_MainView.TimerStart();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  視点位置設定クリック処理
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public unsafe void Button1Click()
		{
			int iSelect = -1;
			float fValue;
			double dTotalLength;
			string sMessage = "視線位置を視点位置より奥に設定すると、視線方向が反転します。\n";
			VenusViewer.VVL_AnsiString clRouteLine = new VenusViewer.VVL_AnsiString();

			//リストの選択位置チェック
			if (iSelect < 0)
			{
				return;
			}

			if (VenusViewer.VVL_Text.ToFloat(clRouteLine, 1, 1, &fValue) != 0)
			{
				return;
			}

			// The parsed value is scaled by 0.001, so 2500 becomes 2.5, and a result of zero or
			// less is replaced by 0.001.
			fValue = fValue * 0.001f;

			if (VenusViewer.VVL_VV.LE(fValue, 0) == VenusViewer.VVL_IS.IS_ON)
			{
				fValue = 0.001f;
			}

			Bridge_Library.Apli_RouteLine.GetCurInfo(&dTotalLength);

			//無効な経路であれば終了する
			if (VenusViewer.VVL_VV.LT(dTotalLength, 0) == VenusViewer.VVL_IS.IS_ON)
			{
				return;
			}

			//進行時間が経路時間を超えている場合は警告メッセージを表示する
			if (VenusViewer.VVL_VV.GT(fValue, dTotalLength) == VenusViewer.VVL_IS.IS_ON)
			{
				// When the scaled value exceeds the route length read above, only this warning is
				// shown and nothing else changes.
				MessageBox.Show(sMessage, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			sx_bScrollBarEnabled = false;
			sx_bScrollBarEnabled = true;
		}
	}
}
