using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bridge_Library;
using VenusViewer;
using Infragistics.Win.UltraWinToolbars;
using System.IO;

namespace Viewer
{
	/// <summary>
	/// 詳細     : メインビューフォーム制御クラス
	/// 
	/// 作成日   : 2011/06/08
	/// 変更履歴 : 
	/// </summary>
	internal class FormControl_MainView
	{

		#region 定数

		/// <summary>
		/// 詳細　: 操作モード
		/// </summary>
		public enum OPERATION_MODE
		{
			View = 0,
			Edit,
		}

		#endregion


		#region メンバ変数

		/// <summary>
		/// 詳細　: フォーム制御クラスのフォームインスタンス
		/// </summary>
		private static Form_MainView sx_clForm = null;

		/// <summary>
		/// 詳細　: マウスダウン受信フラグ
		/// </summary>
		private static bool sx_bMouseFirst = false;

		/// <summary>
		/// 詳細　: マウスダウン受信フラグ
		/// </summary>
		private static bool sx_bMouseDown = false;

		/// <summary>
		/// 詳細　: マウスダウン受信フラグ
		/// </summary>
		private static bool sx_bMouseDownCtrl = false;

		/// <summary>
		/// 詳細　: シフトキーダウン受信フラグ
		/// </summary>
		private static bool sx_bShift = false;

		/// <summary>
		/// 詳細　: キーの状態管理用ステータス
		/// </summary>
		private static uint sx_iKeyDownState = 0;

		/// <summary>
		/// 詳細　: マウスポイント位置キーピック用
		/// </summary>
		private static int sx_iPreX = 0;
		private static int sx_iPreY = 0;

		/// <summary>
		/// 詳細　: 初回キー移動座標
		/// </summary>
		private static int sx_iFirstX = 0;
		private static int sx_iFirstY = 0;

		/// <summary>
		/// 詳細　: 右クリック時の座標
		/// </summary>
		private static int sx_iPopupPosX = 0;
		private static int sx_iPopupPosY = 0;

		/// <summary>
		/// 詳細　: 操作モード
		/// </summary>
		private static OPERATION_MODE sx_eCurOperationMode = OPERATION_MODE.View;


		/// <summary>
		/// 詳細　: ファイル用キャプチャ幅
		/// </summary>
		private static int sx_iSizeFile = 0;

		/// <summary>
		/// 詳細　: クリップボード用キャプチャ幅
		/// </summary>
		private static int sx_iSizeClip = 0;

		/// <summary>
		/// 詳細　: フルスクリーンフラグ
		/// </summary>
		private static bool sx_bFullScreen = false;

		/// <summary>
		/// 詳細　: 保存ダイアログで前回選択した拡張子フィルタ
		/// </summary>
		private static int sx_iImageFilter = -1;
		#endregion




		#region メインフォームプロパティ

		///<summary>  
		/// 制  御　：FormControl_MainView内で使用している表示モード設定関数
		/// 関数名　：OperationMode
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：  OPERATION_MODE : 操作モード
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-P007_機能検討最終版
		///</summary>
		public static void SetOperationMode( OPERATION_MODE eMode )
		{
			sx_eCurOperationMode = eMode;


			ResetCursor();
		}

		///<summary>  
		/// 制  御　：FormControl_MainView内で使用している表示モード取得関数
		/// 関数名　：OperationMode
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：iMode : 操作モード
		/// 変更履歴：新規作成 3-P007_機能検討最終版
		///</summary>
		public static OPERATION_MODE GetOperationMode()
		{
			return sx_eCurOperationMode;
		}

		///<summary>  
		/// 制  御　：フォーム制御クラスのフォームインスタンスセッター
		/// 関数名　：SetForm
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：  Form_Main : システムチェック画面フォーム
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SetForm( Form_MainView clForm )
		{
			sx_clForm = clForm;
		}

		///<summary>  
		/// 制  御　：フォーム制御クラスのフォームインスタンスゲッター
		/// 関数名　：GetForm
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：Form_Main : システムチェック画面フォーム
		/// 変更履歴：新規作成
		///</summary>
		public static Form_MainView GetForm()
		{
			return sx_clForm;
		}


		#region 画面表示制御


		///<summary>  
		/// 制  御　：3Dイメージフォームの表示
		/// 関数名　：Show
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Show()
		{
			// Every public entry point returns early while no form has been set, so calls made
			// before SetForm are ignored.
			if (sx_clForm == null)
			{
				return;
			}

			if (!sx_clForm.Visible)
			{
				// The first call shows the view owned by the main frame, so it stays above that
				// frame. Later calls only bring focus back.
				sx_clForm.Show(FormControl_MainFrame.GetForm());
				return;
			}

			sx_clForm.Focus();
		}

		///<summary>  
		/// 制  御　：開始処理での初期化
		/// 関数名　：Show
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：
		///</summary>
		public static void Init()
		{
			if (sx_clForm == null)
			{
				return;
			}

			// The inspect item and its separator are removed from the context menu for good, so
			// later Visible or Enabled changes to them have no effect on the menu.
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.Popup_Inspect);
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.toolStripSeparator3);
		}

		///<summary>  
		/// 制  御　：開始処理での初期化
		/// 関数名　：Show
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：
		///</summary>
		public static void InitMenuBeCIM()
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Taking these items out of the menu removes the edit actions for placed items.
			// ShowEditPopup still sets their flags, but they no longer appear.
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.Popup_Size);
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.Popup_Move);
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.Popup_MoveOpt);
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.Popup_Reput);
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.Popup_Delete);
			sx_clForm.contextMenuStrip1.Items.Remove(sx_clForm.toolStripSeparator2);
		}

		///<summary>  
		/// 制  御　：3Dイメージフォームの非表示
		/// 関数名　：Hide
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Hide()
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


		///<summary>  
		/// 制  御　：3Dビュー描画処理
		/// 関数名　：Redraw
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Redraw()
		{
			if (sx_clForm == null)
			{
				return;
			}
			Apli_View.Redraw();
		}

		///<summary>  
		/// 制  御　：メインアプリのサイズに合わせて3Dビュー描画処理をリサイズ
		/// 関数名　：Redraw
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Resize()
		{
			if (sx_clForm == null)
			{
				return;
			}

			Resize(sx_clForm.ClientSize.Width, sx_clForm.ClientSize.Height);

		}

		///<summary>  
		/// 制  御　：3Dビュー描画処理のリサイズ処理
		/// 関数名　：Resize
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：  int iWid    : 横サイズ
		///             int iHgt    : 縦サイズ
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Resize(int iWid, int iHgt)
		{
			if (sx_clForm == null)
			{
				return;
			}

			if (sx_clForm.Visible == false)
			{
				return;
			}

			// The stored form size is updated only in window mode (display mode 1). In full screen
			// the size is kept as set by ModWindowMode.
			if (Apli_MainView.GetDispMode() == 1) // ウィンドウ時のみ有効
			{
				Apli_MainView.SetFormSize(iWid, iHgt);
			}

			FormControl_MainFrame.UpdateTitleText();

			Apli_View.Redraw();
		}

		///<summary>  
		/// 制  御　：3Dイメージフォームの表示形態変更
		/// 関数名　：SetTopLevel()
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：bSet：trueの場合 Ownerに設定したフォームの全面に常時表示
		///                 falseの場合 Ownerに設定したフォームより背面に常時表示
		///                 falseの場合でも前面に表示することは可能
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SetTopLevel( bool bSet )
		{
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.TopLevel = bSet;
		}

		///<summary>  
		/// 制  御　：3Dイメージフォームのフォーカスを当てる。
		/// 関数名　：SetFocus()
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SetFocus()
		{
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.Focus();

			// Making the view the frame's active control sends keyboard input to it, not to
			// another child of the frame.
			if (FormControl_MainFrame.GetForm().ActiveControl != GetForm())
			{
				FormControl_MainFrame.GetForm().ActiveControl = GetForm();
			}
		}

		#endregion

		/// <summary>
		/// 制  御　：UserPreferenceChanged処理
		/// 関数名　：SystemEvents
		/// 詳  細　：SystemEvents.UserPreferenceChangedから呼ばれます.
		///         :SessionSwitch          ロック/ロック解除時に呼ばれますdrawの再初期化を行ってください.
		///         :SystemEvents.DisplaySettingsChanged画面サイズ変更の通知
		///         :SystemEvents.DisplaySettingsChanging 画面サイズ変更通知時に呼ばれます
		/// 行数/RT ：DirectX Deviceの初期化
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SystemEvents()
		{
			// The DirectX device is reset before the redraw, because drawing on a device that was
			// lost after a display or session change would fail.
			VVL_Initialize.DirectXDeviceReset();

			Apli_View.Redraw();
		}

		/// <summary>
		/// 制  御　：表示復帰処理
		/// 関数名　：SystemEvents_SessionSwitch
		/// 詳  細　：SessionSwitchから呼ばれます
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SystemEvents_SessionSwitch()
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Both branches pump pending messages first, so the client size read next is the size
			// after restore. The full-screen branch pumps again and redraws explicitly.
			if (Apli_MainView.GetDispMode() == 1) 
			{
				// SessionSwitchイベント(ログオフ後復帰)時にリサイズとリドローが走らないため強制的に走らせる
				Application.DoEvents();

				Resize(sx_clForm.ClientSize.Width, sx_clForm.ClientSize.Height);


				//キャラ位置表示の再表示処理
				FormControl_MainFrame.Show();
			}
			else
			{
				// SessionSwitchイベント(ログオフ後復帰)時にリサイズとリドローが走らないため強制的に走らせる
				Application.DoEvents();
				{
					Resize(sx_clForm.ClientSize.Width, sx_clForm.ClientSize.Height );

					//キャラ位置表示の再表示処理
					FormControl_MainFrame.Show();

					Application.DoEvents();

					Apli_View.Redraw();
				}
			}
		}

		/// <summary>
		/// 制  御　：キープレビュー処理
		/// 関数名　：
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：	int eKey:キーナンバー
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static unsafe void PreviewKeyDown( Keys eKey, bool bShift, bool bCtrl, bool bAlt )
		{
			if (sx_clForm == null)
			{
				return;
			}

			VVL_IS vUse_shift = VVL_IS.OFF;
			VVL_IS vUse_ctrl = VVL_IS.OFF;
			VVL_IS vUse_alt = VVL_IS.OFF;
			VVL_IS vShiftScroll = VVL_IS.OFF;
			VVL_DPOINT3 vCenter = new VVL_DPOINT3();
			int iKey = (int)VVL_PERSPECTIVE.PERSPECTIVE_ON;

			if (bShift)
			{
				vUse_shift = VVL_IS.ON;
			}
			else
			{
				vUse_shift = VVL_IS.OFF;
			}

			if (bCtrl)
			{
				vUse_ctrl = VVL_IS.ON;
			}
			else
			{
				vUse_ctrl = VVL_IS.OFF;
			}

			if (bAlt)
			{
				vUse_alt = VVL_IS.ON;
			}
			else
			{
				vUse_alt = VVL_IS.OFF;
			}

			vShiftScroll = VVL_IS.OFF;

			// The cursor hook does nothing at present. The call is kept so modifier-key changes
			// have one place to update the cursor.
			MouseMove_ModCursor(false, bCtrl, bShift);

			switch (eKey)
			{
				// 「↑」「→」「↓」「←」
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					int eMouse = -1;

					if (eKey == Keys.Up)
					{
						eMouse = (int)VVL_MOUSE.UP;
					}
					else if (eKey == Keys.Down)
					{
						eMouse = (int)VVL_MOUSE.DOWN;
					}
					else if (eKey == Keys.Left)
					{
						eMouse = (int)VVL_MOUSE.LEFT;
					}
					else if (eKey == Keys.Right)
					{
						eMouse = (int)VVL_MOUSE.RIGHT;
					}
					else
					{
						return;
					}

					// While a placed item is being moved, the arrow keys move that item instead of
					// the camera. sx_iKeyDownState carries the held-key state between repeats and
					// is cleared in KeyUp.
					if (FormControl_CopyModel.IsEditMoveMode())
					{
						FormControl_CopyModel.PopUpMove(eMouse, ref sx_iKeyDownState, vUse_shift, vUse_ctrl );
						return;
					}

					Apli_MainView.ModViewpoint_Key( iKey, eMouse, (int)vUse_shift, (int)vUse_ctrl, (int)vUse_alt, (int)vShiftScroll, 0.0, 0.0);
					Apli_View.Redraw();
					break;

				// Enter
				case Keys.Return:
					// In full screen, Enter and Escape both go back to window mode. Only in window
					// mode do they resume or stop the batch.
					if (Apli_MainView.GetDispMode() == (uint)FULL_WINDOW.FULL)
					{
						ModWindowMode(null, null, null);
					}
					else
					{
						Bridge_Library.Apli_Read_Batch.SetPauseFlg((int)STOP_FLAG.OFF);
					}
					break;
				// ESC
				case Keys.Escape:
                    if (Apli_MainView.GetDispMode() == (uint)FULL_WINDOW.FULL)
					{
						ModWindowMode(null, null, null);
					}
					else
					{

						{
                            Bridge_Library.Apli_Read_Batch.SetStopFlg((int)STOP_FLAG.ON);

							// Escape also leaves move-edit mode and resets the frame, so the view
							// is back in plain navigation after a stop.
							FormControl_CopyModel.ResetEditMode();//移動編集解除

							{
								FormControl_MainFrame.ShowReset();
							}

							// マウス動作初期化
							// （カウンター描画の初期化の為）
							Apli_View.Redraw();
						}
					}
					break;
				//　Space 
				case Keys.Space:
					Bridge_Library.Apli_Read_Batch.SetPauseFlg((int)STOP_FLAG.ON);
					break;
				//　F5　/ 画面復帰
				case Keys.F5:
					SystemEvents();
                    FormControl_MainFrame.SetStatusText("画面を復帰しました。");
                    break;
				//　F1
				case Keys.F1:
                    // F1 and F2 step the mouse scroll setting by -5 and +5.
                    FormControl_Menu.Edit_Mouse_Scroll(-5);
                    break;
				//　F2
				case Keys.F2:
                    FormControl_Menu.Edit_Mouse_Scroll(5);
                    break;

			}
		}

		/// <summary>
		/// 制  御　：キープレビュー処理
		/// 関数名　：KeyDown
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：	int eKey:キーナンバー
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void KeyDown(Keys eKey, bool bShift, bool bCtrl, bool bAlt)
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Keys are forwarded only while a batch animation is running. The mouse and wheel
			// handlers do the opposite and ignore input during animation.
			if (!FormControl_Batch.GetDoAnimationState())
			{
				return;
			}

			FormControl_MainView.PreviewKeyDown(eKey, bShift, bCtrl, bAlt);
		}

		/// <summary>
		/// 制  御　：キーリリース処理
		/// 関数名　：KeyUp
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：	int eKey:キーナンバー
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void KeyUp(Keys eKey, bool bShift, bool bCtrl, bool bAlt)
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Releasing any key ends the held-key sequence used by the move-edit arrow keys. It
			// also restarts the idle timer.
			sx_iKeyDownState = 0;

			TimerStart();
		}

		/// <summary>
		/// 制  御　：マウスダウン処理
		/// 関数名　：MouseDown
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：  int X       : マウスのＸ座標
		///             int Y       : マウスのＹ座標
		///             int eButton : マウスのボタン情報
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void MouseDown(int x, int y, MouseButtons eButton)
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Mouse input is ignored while a batch animation runs, so the camera the animation
			// drives is not changed at the same time.
			if (FormControl_Batch.GetDoAnimationState())
			{
				return;
			}

			bool bCtrl;
			bool bShift;

			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				bShift = true;
			}
			else
			{
				bShift = false;
			}

			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				bCtrl = true;
			}
			else
			{
				bCtrl = false;
			}

			// sx_bMouseFirst makes MouseMove ignore the first non-zero move after a press, so a
			// small jitter at click time does not turn the view.
			sx_bMouseFirst = true;
			sx_bMouseDown = true;

			sx_bMouseDownCtrl = bCtrl;

			sx_iPreX = x;
			sx_iPreY = y;

			sx_iFirstX = x;
			sx_iFirstY = y;

			// The press position is kept for the Property item of the context menu, which opens at
			// this point.
			sx_iPopupPosX = x;
			sx_iPopupPosY = y;

			// Shift plus left button starts an area zoom at the press point. MouseMove then drags
			// the rectangle and MouseUp ends it.
			if (bShift && (eButton & MouseButtons.Left) == MouseButtons.Left)
			{
				Apli_AreaZoom.SetFlag((int)AreaZoom.FLAG.ON);

				Apli_AreaZoom.Set1stPos(x, y);
			}

			///////////////////////////////////////////////////////////////////////////////////////////////////
			// 配置機能
			// 付置モデル再選択モード ボタンON
			if (FormControl_CopyModel.IsEditReputMode())
			{
				FormControl_CopyModel.RePutModel(x, y);
				Redraw();

				return;
			}
			// 付置処理
			if (FormControl_PutModel.IsDragSourceTarget())
			{
				FormControl_PutModel.PutForm_PutModel(x, y);
				Redraw();

				return;
			}

			// 計測機能
			// 計測(始点取得)モード ボタンON
			if (FormControl_Measure.IsDragSourceTarget1st())
			{
				FormControl_Measure.Form_1stAction(x, y);
				Redraw();

				return;
			}

			// 計測(終点取得)モード ボタンON
			if (FormControl_Measure.IsDragSourceTarget2nd())
			{
				FormControl_Measure.Form_2ndAction(x, y);
				Redraw();

				return;
			}

			// 記録位置用
			// 記録位置付置モード ボタンON
			if (FormControl_Log.IsPossetMode())
			{
				FormControl_Log.Form_Put(x, y);
				Redraw();

				return;
			}
			///////////////////////////////////////////////////////////////////////////////////////////////////

			if (sx_eCurOperationMode == OPERATION_MODE.Edit)
			{
				// Only Edit mode picks on a plain click. The redraw below runs in both modes, so
				// the view refreshes after a selection is cleared.
				FormControl_Main_Pick(x, y, bCtrl, false);
			}
			// 選択を解除した際、部材表示対応のため描画アップデート
			Redraw();

			// Focus is moved to the view only when the batch window mode reports true.
			if (FormControl_Batch.GetWindowMode() == false)
			{
				return;
			}

			if (FormControl_MainFrame.GetForm().ActiveControl != GetForm())
			{
				FormControl_MainFrame.GetForm().ActiveControl = GetForm();
			}

			
		}

		/// <summary>
		/// 制  御　：マウス移動処理
		/// 関数名　：MouseMove
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：  int X       : マウスのＸ座標
		///             int Y       : マウスのＹ座標
		///             int eButton : マウスのボタン情報
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static unsafe void MouseMove(int x, int y, MouseButtons eButton)
		{
			if (sx_clForm == null)
			{
				return;
			}

			if (FormControl_Batch.GetDoAnimationState())
			{
				return;
			}

			VVL_DPOINT3 vPerspective = new VVL_DPOINT3();
			VVL_DPOINT3 vCenter = new VVL_DPOINT3();
			VVL_DVECT3 vEye = new VVL_DVECT3();
			int iDx, iDy;
			int bAreaEvent;
			VVL_MOUSE eMouse;
			VVL_BUTTON eBtn;
			VVL_RC Rt;

			// 計測(始点取得)モード ボタンON
			if (FormControl_Measure.IsDragSourceTarget1st() || FormControl_Measure.IsDragSourceTarget2nd())
			{
				// In measure mode, a move with no button held only updates the snap point. When a
				// snap is found, camera handling is skipped.
				if ((eButton & MouseButtons.Right) != MouseButtons.Right && // 三次元CAD業務層スナップ機能対応
					(eButton & MouseButtons.Left) != MouseButtons.Left &&
					(eButton & MouseButtons.Middle) != MouseButtons.Middle)
				{
					Rt = FormControl_Measure.Form_SnapAction(x, y);
					if (Rt == VVL_RC.NORMAL)
					{
						Redraw();

						return;
					}
				}
			}

			if (!sx_bMouseDown)
			{
				return;
			}

			// The deltas are previous minus current. For example, moving from (100,50) to (90,60)
			// gives iDx=10 and iDy=-10.
			iDx = sx_iPreX - x;
			iDy = sx_iPreY - y;

			sx_iPreX = x;
			sx_iPreY = y;

			if (iDx == 0 && iDy == 0)
			{
				return;
			}

			// The previous position has already been updated, so the first move after a press
			// starts a clean baseline for the next delta.
			if (sx_bMouseFirst)
			{
				sx_bMouseFirst = false;
				return;
			}

			///////////////////////////////////////////
			if (eButton == MouseButtons.Right)
			{
				eBtn = VVL_BUTTON.RIGHT;
			}
			else if (eButton == MouseButtons.Left)
			{
				eBtn = VVL_BUTTON.LEFT;
			}
			else if (eButton == MouseButtons.Middle)
			{
				eBtn = VVL_BUTTON.RIGHT;
			}
			else if (eButton == (MouseButtons.Left | MouseButtons.Right))
			{
				eBtn = VVL_BUTTON.LEFT;
			}
			else
			{
				return;
			}

			int iShift = (int)Control.ModifierKeys & (int)Keys.Shift;
			int iCtrl = (int)Control.ModifierKeys & (int)Keys.Control;

			// While an area zoom is active, moving the mouse only stretches the zoom rectangle and
			// never turns the camera.
			Apli_AreaZoom.GetFlag( &bAreaEvent );
			if ( bAreaEvent == (int)AreaZoom.FLAG.ON )
			{
				Apli_AreaZoom.Move(x, y);

				Redraw();

				return;
			}

			// Vertical motion wins only when it is strictly larger, so equal deltas count as
			// horizontal. A negative iDy means the cursor moved down the screen, and that maps to
			// UP.
			if ( Math.Abs( iDy ) > Math.Abs( iDx ) ) 
            {
                if ( iDy < 0 )
                {
                    eMouse = VVL_MOUSE.UP;
                }
                else
                {
                    eMouse = VVL_MOUSE.DOWN;
                }
            }
            else 
            {
                // A positive iDx means the cursor moved left. With the left button that is LEFT;
                // with the right or middle button the direction is reversed to RIGHT. For example,
                // iDx=10 gives LEFT for a left drag and RIGHT for a right drag.
                if ( iDx > 0 )
                {
                    if ( eBtn == VVL_BUTTON.LEFT )
                        eMouse = VVL_MOUSE.LEFT;
                    else
                        eMouse = VVL_MOUSE.RIGHT;
                }
                else
                {
                    if ( eBtn == VVL_BUTTON.LEFT )
                        eMouse = VVL_MOUSE.RIGHT;
                    else
                        eMouse = VVL_MOUSE.LEFT;
                }
            }

			Apli_MainView.ModViewpoint_Mouse((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)eMouse, (int)eBtn, (int)VVL_IS.OFF, (int)VVL_IS.OFF, 0.0, 0.0);
			Redraw();
		}


		/// <summary>
		/// 制  御　：マウス移動時のカーソル処理
		/// 関数名　：MouseMove_ModCursor
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void MouseMove_ModCursor( int x, int y)
		{
			return; // Ctrl+pick対応
		}

		///<summary>  
		/// 制  御　：マウス移動時のカーソル処理
		/// 関数名　：MouseMove_ModCursor
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void MouseMove_ModCursor( bool bMove, bool bCtrl, bool bShift )
		{
			return; // Ctrl+pick対応
		}

		/// <summary>
		/// 制  御　：マウスアップ処理
		/// 関数名　：MouseUp
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：  int X       : マウスのＸ座標
		///             int Y       : マウスのＹ座標
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void MouseUp(int x, int y)
		{
			if (FormControl_Batch.GetDoAnimationState())
			{
				return;
			}

			// The area zoom is ended on every button release. The mouse flags are cleared
			// afterwards, so the next press starts with a first-move skip again.
			Apli_AreaZoom.End(x, y);

			ResetCursor();
			Apli_View.Redraw();

			sx_bMouseFirst = false;
			sx_bMouseDown = false;
			sx_bMouseDownCtrl = false;

			TimerStart();
		}

		/// <summary>
		/// 制  御　：マウスホィール回転イベント
		/// 関数名　：MouseWheel
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：  int       : 座標変化量 
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static unsafe void MouseWheel(int iDelta)
		{
			if (sx_clForm == null)
			{
				return;
			}

			if (FormControl_Batch.GetDoAnimationState())
			{
				return;
			}

			int iProject, i, iRepeat;
			VVL_MOUSE eMouse;

			Point p = sx_clForm.PointToClient(Cursor.Position);

			// One notch is 120. A delta below 120 still counts as one step, and a multi-notch
			// delta counts double. For example, 120 gives 1 step, 360 gives 3×2=6 steps, and with
			// Shift held 360 gives 60 steps.
			iRepeat = Math.Abs( iDelta ) / 120;
			if( iRepeat == 0 )
			{
				iRepeat = 1;
			}
			else if ( iRepeat > 1 )
			{
				iRepeat *= 2;
			}

			if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
			{
				iRepeat *= 10;
			}

			VVL_ViewManage.GetViewProject( (int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &iProject);
			if (iProject == (int)VVL_VIEWPROJECT.PERSPECTIVE)
			{
				// In perspective a positive delta moves forward. In orthographic the mapping is
				// reversed, because the view size is changed instead of the eye position. A zero
				// delta returns without a redraw or timer restart.
				if (iDelta > 0)
				{
					eMouse = VVL_MOUSE.WHEEL_F;
				}
				else if (iDelta < 0)
				{
					eMouse = VVL_MOUSE.WHEEL_B;
				}
				else
				{
					return;
				}

				for (i = 0; i < iRepeat; i++)
				{
					// Each step zooms about the cursor position in client coordinates, so the
					// point under the cursor stays as the zoom anchor.
					Apli_MainView.ModViewpoint_MouseWheel((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)eMouse, p.X, p.Y);
				}
			}
			else
			{
				if (iDelta > 0)
				{
					eMouse = VVL_MOUSE.WHEEL_B;
				}
				else if (iDelta < 0)
				{
					eMouse = VVL_MOUSE.WHEEL_F;
				}
				else
				{
					return;
				}
				for ( i = 0; i < iRepeat; i++)
				{
					Apli_MainView.ModOrthoViewSize((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)eMouse, p.X, p.Y );
				}
			}

			Redraw();

			// Restarting the timer delays the 2D image update until the wheel has been idle for
			// one timer interval.
			TimerStart();
		}


		#region ピック処理


		/// <summary>
		/// 制  御　：選択位置に部材があるか判定
		/// 関数名　：FormControl_Main_Pick
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：	int X		:マウスのＸ座標
		///             int Y		:マウスのＹ座標
		///         :	bool bCtrl	:Ctrlキーが押されたかどうか
		///         :	bool bZoom	:ズーム処理をするかどうか
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static unsafe VVL_RC FormControl_Main_Pick(int iX, int iY, bool bCtrl, bool bZoom)
		{
			int i_nRc;
			int i_nLogId;
			int iParentId;
			int i_nLocatePickId;
			int iAbsonId;

			VVL_AnsiString sLocateData = new VVL_AnsiString();
			VVL_AnsiString sLocateCode = new VVL_AnsiString();
			VVL_AnsiString sLocateName = new VVL_AnsiString();

			sLocateName.sString = "";

			sLocateCode.sString = "";
			try
			{
				// 付置モデルピック
				if (FormControl_CopyModel.IsEditMoveMode())
				{
					FormControl_CopyModel.ClearEditMoveMode();

					return VVL_RC.NORMAL;
				}

				FormControl_MainFrame.SetStatusText("選択位置を認識中…");

				SetCursor_Wait();

				i_nRc = Apli_MainView.Pick_GetId(iX, iY, &i_nLocatePickId, &iAbsonId);

				// 座標認識
				if (i_nRc != (int)VVL_RC.NORMAL)
				{
					// When nothing is hit, the pick is cleared with id -1 so an earlier selection
					// does not stay highlighted.
					Apli_Data.PickControl((int)PICK_TYPE.NORMAL, sLocateCode, sLocateName, -1, null);
					FormControl_MainFrame.SetStatusText("選択位置に何もありません。");
					ResetCursor();
					return VVL_RC.ERROR;
				}

				// 部材認識
				VVL_Entity.GetParent( i_nLocatePickId, &iParentId );

				i_nRc = VVL_ReadData_XML_Bridge.GetMemberData(iParentId, null, 
                                                        null, null, null, null, null, null, null);
				if (i_nRc == (int)VVL_RC.NORMAL)
				{

					Apli_Data.PickControl((int)PICK_TYPE.COMPONENT, sLocateCode, sLocateName, iParentId, null);
					FormControl_Layer.Form_SelectTreeItem(iParentId);

					if (bZoom)
					{
						// イメージズーム処理
						i_nRc = Apli_Data.ViewFitControl(sLocateCode, sLocateName, iParentId, null, null, 0, null);
					}
					FormControl_MainFrame.SetStatusText("選択位置を認識しました。");

					// 詳細情報表示
					i_nRc = Apli_InspectData.GetData(iParentId, null);
					if (i_nRc == (int)VVL_RC.NORMAL)
					{
						Apli_InspectManager.SelectContorl(iParentId);
					}
				}
				else
				{
					i_nRc = Apli_Data.GetLocateData(i_nLocatePickId, sLocateData, null);
					if (i_nRc == (int)VVL_RC.NORMAL)
					{
						Apli_Data.PickControl((int)PICK_TYPE.COMPONENT, sLocateCode, sLocateName, i_nLocatePickId, null);
						FormControl_CopyModel.Form_SelectTreeItem(i_nLocatePickId);
						FormControl_MainFrame.SetStatusText("選択位置を認識しました。");
					}
					else
					{
						i_nRc = Apli_LogData.CheckBookmarkData(i_nLocatePickId, &i_nLogId, &iParentId);
						// Here the bookmark test reads the ON flag written to i_nLogId, not the
						// return code.
						if (i_nLogId == (int)VVL_FLAG.ON)
						{
							FormControl_Log.Form_SelectTreeItem_Log(iParentId);

							Apli_Data.PickControl((int)PICK_TYPE.NORMAL, sLocateCode, sLocateName, -1, null);

							FormControl_MainFrame.SetStatusText("選択位置を認識しました。");
						}
						else
						{
							i_nRc = Apli_Data.GetCopyData(iParentId, null, null, null, null);
							if (i_nRc == (int)VVL_RC.NORMAL)
							{
								Apli_Data.PickControl((int)PICK_TYPE.COMPONENT, sLocateCode, sLocateName, iParentId, null);
								FormControl_CopyModel.Form_SelectTreeItem( iParentId );
								FormControl_MainFrame.SetStatusText("選択位置を認識しました。");
							}
							else
							{
								// A hit that matches none of the kinds is reported as an error
								// while the previous pick is left in place.
								FormControl_MainFrame.SetStatusText("選択位置に部材がありません。");
								ResetCursor();
								return VVL_RC.ERROR;
							}
						}					
					}
				}

				ResetCursor();
			}
			catch
			{
				// 例外処理「なし」
				ResetCursor();
				FormControl_MainFrame.SetStatusText("選択位置を認識できませんでした。");
				return VVL_RC.ERROR;
			}

			return VVL_RC.NORMAL;
		}

		#endregion

		/// <summary>
		/// 制  御　：マウスダブルクリック処理
		/// 関数名　：MouseDoubleClick
		/// 詳  細　：ビューワデバッグ用のフォームを表示するメソッドを実行
		/// 行数/RT ：※作成中
		/// 引　数　：  int X       : マウスのＸ座標
		///             int Y       : マウスのＹ座標
		///             int eButton : マウスのボタン情報
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void MouseDoubleClick(int x, int y, MouseButtons eButton )
		{			
			// Ctrl + Shift + Dblクリック	// ビューワデバッグ用のフォームを表示
			if ( ( Control.ModifierKeys & Keys.Shift   ) == Keys.Shift   &&
			     ( Control.ModifierKeys & Keys.Control ) == Keys.Control &&
				 eButton == MouseButtons.Left )
			{
				// Ctrl+Shift+left double-click opens the debug form only in debug mode. Otherwise
				// it does nothing and is not passed on as a zoom.
				if (Apli_Manager.IsDebugMode())
				{
					FormControl_Debug.Show();
				}
				return;
			}

			// 左ボタンダブリクック	//選択部材をズーム対象に
			if( eButton == MouseButtons.Left )
			{
				MouseLDoubleClick(x, y);
				return;
			}

			// 右ボタンダブルクリック
			if(eButton == MouseButtons.Right)
			{
				MouseRDoubleClick( x, y );
				return;
			}
			
		}
		/// <summary>
		/// 制  御　：マウスダブルクリック処理
		/// 関数名　：MouseLDoubleClick
		/// 詳  細　：カーソル位置の部材をズーム対象とし画面を表示する
		/// 行数/RT ：※作成中
		/// 引　数　：  int iX       : マウスのＸ座標
		///             int iY       : マウスのＹ座標
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		private static unsafe void MouseLDoubleClick(int iX, int iY)
		{
			int i_nRc;
			int iParentId;
			int iLocatePickId;
			int iAbsonId = 0;
			VVL_AnsiString sLocateCode = new VVL_AnsiString();
			VVL_AnsiString sLocateName = new VVL_AnsiString();
			
			try
			{

				FormControl_MainFrame.SetStatusText("選択位置を認識中…");				//「選択位置を認識中…」と表示

				Bridge_Library.FormControl_Main.SetCursor_Wait();

				// iParentId stays -1 when nothing is hit, and the fit below is then attempted with
				// -1.
				iParentId = -1;

				// カーソル位置の部材IDを取得
				i_nRc = Bridge_Library.Apli_MainView.Pick_GetId(iX, iY, &iLocatePickId, &iAbsonId);
				// 座標認識
				if (i_nRc != (int)VVL_RC.NORMAL)
				{
					// 認識出来なかった場合
					FormControl_MainFrame.SetStatusText("選択位置に何もありません。");	//「選択位置に何もありません。」と表示
				}
				else
				{
					iParentId = iLocatePickId;

					// 取得したIDが部材に所属するIDの場合
					i_nRc = Bridge_Library.Apli_Data.GetLocateData(iLocatePickId, null, null);
					// Locate data and bookmarks keep the hit id itself as the zoom target. Any
					// other hit is zoomed by its parent member.
					if (i_nRc != (int)VVL_RC.NORMAL)
					{
						i_nRc = Bridge_Library.Apli_LogData.CheckBookmarkData(iLocatePickId, null, null);
						if (i_nRc != (int)VVL_RC.NORMAL)
						{
							VVL_Entity.GetParent(iLocatePickId, &iParentId);
						}
					}
				}

				// 部材のバウンディングボックスを元にズームする
				i_nRc = Bridge_Library.Apli_Data.ViewFitControl(sLocateCode, sLocateName, iParentId, null, null, 0, null);
				// 部材座標からズーム出来なかった場合
				if (i_nRc != (int)VVL_RC.NORMAL)
				{
					// When fitting the member fails, the fit is tried once more on the next parent
					// up.
					VVL_Entity.GetParent(iParentId, &iParentId);
					// ズーム対象部材の登録ブロックのバウンディングボックスを元にズームする
					i_nRc = Bridge_Library.Apli_Data.ViewFitControl(sLocateCode, sLocateName, iParentId, null, null, 0, null);
					if (i_nRc == (int)VVL_RC.NORMAL)
					{
						FormControl_MainFrame.SetStatusText("選択位置を認識しました。");	//「選択位置を認識しました。」と表示
					}
					else
					{
						FormControl_MainFrame.SetStatusText("選択位置の情報が取得できません。");
					}
				}
				else
				{
					FormControl_MainFrame.SetStatusText("選択位置を認識しました。");	//「選択位置を認識しました。」と表示
				}
			}
			catch
			{
				// 例外処理「なし」
				Bridge_Library.FormControl_Main.ResetCursor();
				FormControl_MainFrame.SetStatusText("選択位置を認識できませんでした。");	//「選択位置を認識できませんでした。」と表示
			}
			Bridge_Library.FormControl_Main.ResetCursor();
			Apli_View.Redraw();
		}
		/// <summary>
		/// 制  御　：マウスダブルクリック処理
		/// 関数名　：MouseRDoubleClick
		/// 詳  細　：カーソル位置を中心点とする
		/// 行数/RT ：※作成中
		/// 引　数　：  int iX       : マウスのＸ座標
		///             int iY       : マウスのＹ座標
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		private static unsafe void MouseRDoubleClick(int iX, int iY)
		{
			int i_nRc;				//戻り値受け取り用
			int	i_nLocatePickId;	//認識用ID
			VVL_DPOINT3	vCenter = new VVL_DPOINT3();

			try
			{
				FormControl_MainFrame.SetStatusText("選択位置を認識中…");				//「選択位置を認識中…」と表示

				Bridge_Library.FormControl_Main.SetCursor_Wait();

				// カーソル位置の座標を取得
				i_nRc = Bridge_Library.Apli_MainView.Pick_GetPos(iX, iY, &i_nLocatePickId, vCenter);
				// 座標認識
				if (i_nRc != (int)VVL_RC.NORMAL)
				{
					// 認識出来なかった場合
					FormControl_MainFrame.SetStatusText("選択位置に何もありません。");	//「選択位置に何もありません。」と表示
				}
				else
				{
					// カメラの注視点を移動する対象座標を指定
					Bridge_Library.Apli_MainView.ModCenterRef((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, vCenter);
					FormControl_MainFrame.SetStatusText("選択位置を認識しました。");	//「選択位置を認識しました。」と表示

				}
			}
			catch
			{
				// 例外処理「なし」
				Bridge_Library.FormControl_Main.ResetCursor();
				FormControl_MainFrame.SetStatusText("選択位置を認識できませんでした。");	//「選択位置を認識できませんでした。」と表示
			}
			Bridge_Library.FormControl_Main.ResetCursor();
			Apli_View.Redraw();
		}



		///<summary>  
		/// 制  御　：タイマー再スタート
		/// 関数名　：TimerStart
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void TimerStart()
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Turning the timer off and on restarts its interval. Each input event therefore
			// postpones the tick, and Timer stops the timer again, so it fires once after the
			// input stops.
			sx_clForm.timer1.Enabled = false;
			sx_clForm.timer1.Enabled = true;
		}

		/// <summary>
		/// 制  御　：タイマー処理
		/// 関数名　：Timer
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Timer()
		{
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.timer1.Enabled = false;
			// The 2D view image is refreshed only on this delayed tick, not on every camera
			// change.
			FormControl_2DView.UpdateCurrentImage();

		}

		/// <summary>
		/// 制  御　：全てのフォームのカーソル表示を初期化
		/// 関数名　：ResetCursor
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void ResetCursor()
		{
			if (sx_clForm == null)
			{
				return;
			}

			// 選択モード（編集のとき）
			if (sx_eCurOperationMode == OPERATION_MODE.Edit)
			{
				SetCursor_HandPoint();
				return;
			}

			// 計測モード（始点取得待ち）
			if (FormControl_Measure.IsDragSourceTarget1st())
			{
				SetCursor_HandPoint();
				return;
			}

			// 計測モード（終点取得待ち）
			if (FormControl_Measure.IsDragSourceTarget2nd())
			{
				SetCursor_HandPoint();
				return;
			}

			// 記録位置ブックマークモード
			if (FormControl_Log.IsPossetMode())
			{
				SetCursor_HandPoint();
				return;
			}

			// 付置モデルの付置中
			if (FormControl_PutModel.IsDragSourceTarget())
			{
				SetCursor_HandPoint();
				return;
			}

			// 付置モデルの再付置中
			if (FormControl_CopyModel.IsEditReputMode())
			{
				SetCursor_HandPoint();
				return;
			}

			SetCursor_Default();
		}

		/// <summary>
		/// 制  御　：全てのフォームのカーソル表示をデフォルトカーソルに変更
		/// 関数名　：SetCursor_Default
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SetCursor_Default()
		{
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// 制  御　：全てのフォームのカーソル表示を手形型カーソルにする
		/// 関数名　：SetCursor_HandPoint
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SetCursor_HandPoint()
		{
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.Cursor = Cursors.Hand;
		}

		/// <summary>
		/// 制  御　：全てのフォームのカーソル表示を砂時計型カーソルに変更
		/// 関数名　：SetCursor_Wait
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SetCursor_Wait()
		{
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// 制  御　：全てのフォームのカーソル表示を十字カーソルに変更
		/// 関数名　：SetCursor_SizeAll
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void SetCursor_SizeAll()
		{
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.Cursor = Cursors.SizeAll;
		}

		/// <summary>
		/// 制  御　：カーソル位置にコントロールがあるか判定
		/// 関数名　：PopMenuShowControl
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：bool型の判定結果
		/// 変更履歴：新規作成
		///</summary>
		public static unsafe bool PopMenuShowControl()
		{
			int iIsPick;

			// ピック情報判定処理
			Apli_Data.GetPickInfo( &iIsPick);

			if ( sx_eCurOperationMode == OPERATION_MODE.Edit && iIsPick != (int)PICK_TYPE.NONE )
			{
				ShowEditPopup(true);
				return false;
			}
			else
			{
				ShowEditPopup(false);
				return true;
			}
		}

		/// <summary>
		/// 制  御　：編集モード時のポップアップメニューの表示処理
		/// 関数名　：ShowEditPopup
		/// 詳  細　：※作成中
		/// 行数/RT ：21
		/// 引　数　：  bool bON : 表示フラグ
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static unsafe void ShowEditPopup(bool bON)
		{
			if (sx_clForm == null)
			{
				return;
			}

			int iCopyCount, iEntyId;

			// 位置数を取得
			Apli_LocateModel.GetCount( &iCopyCount);
			// An entity id of -1 means no inspect target. In that case the show and hide items are
			// enabled and Inspect is disabled; with a target it is the reverse.
			Apli_Inspect.GetCurEntyId(&iEntyId);

			sx_clForm.Popup_NoShow.Visible	= bON;
			sx_clForm.Popup_Clear.Visible	= bON;
			sx_clForm.Popup_NotClear.Visible= bON;
			sx_clForm.Popup_Property.Visible = bON;
			sx_clForm.Popup_Reput.Visible	= bON;
			sx_clForm.Popup_Move.Visible	= bON;
			sx_clForm.Popup_Size.Visible	= bON;
			sx_clForm.Popup_Delete.Visible	= bON;

			if ( iEntyId != -1 )
			{
				sx_clForm.Popup_Inspect.Enabled		= true;
				sx_clForm.Popup_NoShow.Enabled		= false;
				sx_clForm.Popup_Clear.Enabled		= false;
				sx_clForm.Popup_NotClear.Enabled	= false;
			}
			else
			{
				sx_clForm.Popup_Inspect.Enabled		= false;
				sx_clForm.Popup_NoShow.Enabled		= true;
				sx_clForm.Popup_Clear.Enabled		= true;
				sx_clForm.Popup_NotClear.Enabled	= true;
			}

			// 位置数が0 かつ 表示フラグON かつ 部材情報にIDがない場合のみ,プロパティ表示ボタンを活性にする
			if ( iCopyCount == 0
				 && bON != false
				 && iEntyId == -1 )
			{
				sx_clForm.Popup_Property.Enabled = true;
			}
			else
			{
				sx_clForm.Popup_Property.Enabled = false;
			}


			// 位置数が0の場合,再選位置・写し移動・写し変形・写し削除を使用不可能にする
			if ( iCopyCount == 0 )
			{
				if ( bON == true )
				{
					sx_clForm.Popup_Reput.Enabled	= false;
					sx_clForm.Popup_Move.Enabled	= false;
					sx_clForm.Popup_Size.Enabled	= false;
					sx_clForm.Popup_Delete.Enabled	= false;
					return;
				}
			}

			sx_clForm.Popup_Reput.Enabled	= bON;
			sx_clForm.Popup_Move.Enabled	= bON;
			sx_clForm.Popup_Size.Enabled	= bON;
			sx_clForm.Popup_Delete.Enabled	= bON;
		}

		/// <summary>
		/// 制  御　：ポップアップメニューを開く前に呼ばれる
		/// 関数名　：PopupMenu_Opening
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-P007_機能検討最終版 20090608
		///</summary>
		public static void PopupMenuOpening()
		{
			int iWid, iHgt, iDpt, iId;
		    // The size text shows the item selected in the placed-item tree. The id comes from the
		    // tree, not from the last pick.
		    FormControl_CopyModel.Form_GetTreeViewPutSelectItem(out iId);
			FormControl_CopyModel.GetModelSize( iId, out iWid, out iHgt, out iDpt );
			ShowModelSize( iWid, iHgt, iDpt );
		}

		/// <summary>
		/// 制  御　：移動位置要素が全て指定されているか判断し表示する関数を呼び出す
		/// 関数名　：PopupMenuOpening2
		/// 詳  細　：功能追加 HD-280  2012/05/18
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 HD-280 添加功能　20120518
		///</summary>
		public static void PopupMenuOpening2()
		{
			float fMove, fAngle, fAngleLocate;
			FormControl_CopyModel.GetMoveSetting(out fMove, out fAngle, out fAngleLocate);
			ShowMoveSetting(fMove, fAngle, fAngleLocate);
		}

		/// <summary>
		/// 制  御　：付置物サイズを文字列に変換し表示
		/// 関数名　：ShowModelSize
		/// 詳  細　：機能追加4-P042_3次元CADでの付置モデル機能対応
		/// 行数/RT ：※作成中
		/// 引　数　：  iWid : 横幅
		///             iHgt : 縦幅
		///             iDpt : 奥行
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void ShowModelSize(int iWid, int iHgt, int iDpt)
		{
			// Sizes are shown in whole millimetres.
			sx_clForm.Popup_Size_Wid.Text = "幅[" + iWid.ToString() + "mm]";
			sx_clForm.Popup_Size_Hgt.Text = "高さ[" + iHgt.ToString() + "mm]";
			sx_clForm.Popup_Size_Dpt.Text = "奥行[" + iDpt.ToString() + "mm]";
		}

		/// <summary>
		/// 制  御　：移動/回転/配置変更位置を文字列に変換し表示
		/// 関数名　：ShowMoveSetting
		/// 詳  細　：機能追加HD-280_3次元CADでの付置モデル移動機能強化対応
		/// 行数/RT ：※作成中
		/// 引　数　：fMove, fAngle, fAngleLocate
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void ShowMoveSetting(float fMove, float fAngle, float fAngleLocate)
		{
			sx_clForm.Popup_MoveOpt_Move.Text = "移動量を設定[現在" + fMove + "mm]";
			sx_clForm.Popup_MoveOpt_Angle.Text = "回転量を設定[現在" + fAngle + "度]";
			sx_clForm.Popup_MoveOpt_AngleLocate.Text = "配置角度変更[現在" + fAngleLocate + "度]";
		}

		/// <summary>
		/// 制  御　：[非表示]メニュー押下時処理
		/// 関数名　：Popup_NoShow
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Popup_NoShow()
		{
			// 非表示処理
			Apli_TreeView.Edit_NoShow();
		}

		/// <summary>
		/// 制  御　：[表示]メニュー押下時処理
		/// 関数名　：Popup_Clear
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Popup_Clear()
		{
			// 解除処理
			Apli_TreeView.Edit_Clear();
		}

		/// <summary>
		/// 制  御　：[表示解除]メニュー押下時処理
		/// 関数名　：Popup_NotClear
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Popup_NotClear()
		{
			// 表示固定解除処理
			Apli_TreeView.Edit_NotClear();
		}

		public static void Popup_Property()
		{
			// The property window is placed using the last mouse-down point and the outer size of
			// the view form.
			Apli_Data.ShowProperty(sx_iPopupPosX, sx_iPopupPosY, sx_clForm.Size.Width, sx_clForm.Size.Height);
		}

		public static void Popup_Inspect()
		{
			FormControl_InspectInfo.Show();
		}

		///<summary>  
		/// 制  御　：DropDown要素が入ってきたときの処理
		/// 関数名　：DragEnter
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void DragEnter( DragEventArgs e )
		{
			// The effect starts as None. Placed-item and record-position drags return early and
			// leave it as None. Only file drops are set to All.
			e.Effect = DragDropEffects.None;

			// 付置モデルドラッグ＆ドロップ判定
			if ( FormControl_PutModel.IsDragSourceTarget( e.Data ) )
			{
				return;
			}

			// 記録位置ドラッグ＆ドロップ判定
			if ( FormControl_Log.IsDragSourceTarget( e.Data ) )
			{
				return;
			}

			// ドロップファイルドラッグ＆ドロップ判定
			if ( Apli_DropFile.IsItemsDrag( e.Data, true ) )
			{
				e.Effect = DragDropEffects.All;
				return;
			}
		}

		///<summary>  
		/// 制  御　：DropDown要素から抜けたときの処理
		/// 関数名　：DragLeave
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void DragLeave()
		{
		}

		///<summary>  
		/// 制  御　：DropDown要素を乗せている時の処理
		/// 関数名　：DragOver
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void DragOver( DragEventArgs e )
		{
			if (sx_clForm == null)
			{
				return;
			}

			// 付置モデルドラッグ＆ドロップ判定
			if ( FormControl_PutModel.IsDragSourceTarget( e.Data ) )
			{
				return;
			}

			// 記録位置ドラッグ＆ドロップ判定
			if ( FormControl_Log.IsDragSourceTarget( e.Data ) )
			{
				return;
			}

			// ドロップファイルドラッグ＆ドロップ判定
			if ( Apli_DropFile.IsItemsDrag( e.Data, false ) )
			{
				return;
			}
		}

		///<summary>  
		/// 制  御　：DropDown要素を放したときの処理
		/// 関数名　：DragDrop
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void DragDrop( System.Windows.Forms.DragEventArgs e )
		{
			if (sx_clForm == null)
			{
				return;
			}

			Point p;

			// The drop coordinates are in screen space and are converted to view client space
			// before placing.
			p = sx_clForm.PointToClient( new Point( e.X, e.Y ) );

			// 付置モデルドラッグ＆ドロップ実処理
			if ( FormControl_PutModel.IsDragSourceTarget( e.Data ) )
			{
				FormControl_PutModel.PutForm_PutModel( p.X, p.Y );
			}
			// 記録位置ドラッグ＆ドロップ実処理
			else if ( FormControl_Log.IsDragSourceTarget( e.Data ) )
			{
				FormControl_Log.Form_Put( p.X, p.Y );
			}
			// ファイルドラッグ＆ドロップ実処理
			else if ( Apli_DropFile.IsItemsDrag( e.Data, false ) )
			{
				Apli_DropFile.Item_Put();
			}

			Redraw();
		}

        public static void Mod_View_ResetMainView()
        {
            ToolButton3Click();
        }

		///<summary>  
		/// 制  御　：[リセット]ボタン押下時のイベント
		/// 関数名　：ToolButton3Click
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 
		///</summary>
		public static void ToolButton3Click()
		{
			// ピック座標を初期化
			Apli_Data.PickControl((int)PICK_TYPE.NONE, null, null, -1, null);

			// 3Dデバイスを更新する
			Apli_Data.UpdateData();

			// 再描画
			Apli_View.Redraw();
		}

		///<summary>  
		/// 制  御　：視点の上下反転
		/// 関数名　：Mod_View_UpsideDownViewpoint
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：vFlag : 上下反転するかどうか
		/// 戻り値　：なし
		/// 変更履歴：新規作成
		///</summary>
		public static void Mod_View_UpsideDownViewpoint(VVL_FLAG vFlag)
		{
			if (vFlag == VVL_FLAG.ON)
			{
				Apli_MainView.UpsideDownViewpoint((int)VVL_FLAG.ON, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON);
			}
			else
			{
				Apli_MainView.UpsideDownViewpoint((int)VVL_FLAG.OFF, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON);
			}
			Apli_View.Redraw();
		}

		public static void SetInversion(int iInversion)
		{
			if( iInversion == (int)VVL_FLAG.ON )
			{
				Apli_MainView.UpsideDownViewpoint((int)VVL_FLAG.ON, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON );
                // The inversion flag is stored as well, so the whole-view fit can undo and redo
                // the flip.
                Apli_MainView.SetInversionInfo(iInversion);
			}
			else
			{
				Apli_MainView.UpsideDownViewpoint((int)VVL_FLAG.OFF, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON );
                Apli_MainView.SetInversionInfo(iInversion);
			} 
		}

		///<summary>  
		/// 制  御　：メニューバー/[視野角-広角]ボタン押下時のイベント
		/// 関数名　：Mod_View_ViewAngle
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static void Mod_View_ViewAngle(bool bWide)
		{

			if (bWide)
			{
				// 視野角を指定(80)
				Apli_MainView.ModViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, 80);
			}
			else
			{
				// 視野角を指定(45)
				Apli_MainView.ModViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, 45);
			}

			// 再描画
			Apli_View.Redraw();
		}

		///<summary>  
		/// 制  御　：メニューバー/[パースペクティブ]ボタン押下時のイベント
		/// 関数名　：Mod_View_ViewProject
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static void Mod_View_ViewProject(bool bPerspective)
		{
			if (bPerspective)
			{
				// ビューの幾何学的変換を指定
				Apli_MainView.ModViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)VVL_VIEWPROJECT.PERSPECTIVE);
				// Measurement switches to parallel mode together with the orthographic projection,
				// so distances match the projection in use.
				Apli_Measuring_2Dis.SetParallelMode((int)VVL_FLAG.OFF);
			}
			else
			{
				// ビューの幾何学的変換を指定
				Apli_MainView.ModViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)VVL_VIEWPROJECT.ORTHO );
				Apli_Measuring_2Dis.SetParallelMode((int)VVL_FLAG.ON);				
			}


			// 再描画
			Apli_View.Redraw();

		}

		///<summary>  
		/// 制  御　：メニューバー/[グリット表示]ボタン押下時のイベント
		/// 関数名　：Mod_View_Grid
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static void Mod_View_Grid(VVL_FLAG vFlag)
		{
			// グリッドの表示を指定
			Apli_Grid.SetShow((int)vFlag);

			// グリッド再描画
			Apli_View.Redraw();
		}

		///<summary>  
		/// 制  御　：メニューバー/[ソリッド[smooth]]ボタン押下時のイベント
		///　　          　：メニューバー/[ソリッド[flat]]ボタン押下時のイベント
		///　　          　：メニューバー/[ワイヤーフレーム]ボタン押下時のイベント
		/// 関数名　：Mod_View_Model
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static void Mod_View_Model( bool bSmooth, bool bFlat, bool bWire )
		{
			if( bSmooth )
			{
				// ポリゴン描画を設定
				Apli_MainView.ModDrawMode((int)VVL_MODE.SOLID);
				// スムースレンダリングを指定
				Apli_MainView.SetSmooth((int)VVL_FLAG.ON, (float)60);
			}
			else if( bFlat )
			{
				// ポリゴン描画を設定
				Apli_MainView.ModDrawMode((int)VVL_MODE.SOLID);
				// スムースレンダリングを指定
				Apli_MainView.SetSmooth((int)VVL_FLAG.OFF, (float)60);
			}
			else if( bWire )
			{
				// ポリゴン描画を設定
				Apli_MainView.ModDrawMode((int)VVL_MODE.WIREFRAME);
			}
			
			// 再描画
			Apli_View.Redraw();
		}

		public static void Mod_View_SetAutoImageOutput(VVL_FLAG vFlag, VVL_IMAGE_TYPE vImageType)
		{
			Apli_MainView.SetAutoImageOutput( (int)vFlag, (int) vImageType);

			// 再描画
			Apli_View.Redraw();
		}

		/// <summary>
		/// 制  御　：メニューバー/[（画面を）全体表示]ボタン押下時のイベント
		/// 関数名　：Mod_View_SetViewPoint
		/// 詳  細　：マージンを0.2で設定
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static void Mod_View_SetViewPoint(VVL_VIEWMODE eMode)
		{
			// By default the fit uses a margin of 0.2.
			Mod_View_SetViewPoint(eMode, 0.2);
		}

		/// <summary>
		/// 制  御　：メニューバー/[（画面を）全体表示]ボタン押下時のイベント
		/// 関数名　：Mod_View_SetViewPoint
		/// 詳  細　：マージンを指定して全体表示する
		/// 行数/RT ：※作成中
		/// 引　数　：eMode：画面向き
		///         ：dMargin：マージン値
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static unsafe void Mod_View_SetViewPoint( VVL_VIEWMODE eMode, double dMargin )
		{
			int iInversion;
			int iProject;
			VVL_DBOX3 vBoundary = new VVL_DBOX3();
			VVL_DPOINT3 vViewway = new VVL_DPOINT3();
			VVL_DPOINT3 vCenter = new VVL_DPOINT3();
			VVL_DVECT3 vEye = new VVL_DVECT3();
			//「全体表示」の実行後、ビューの投影方法が変わるのを防ぐ
			Apli_MainView.GetViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &iProject );
			if( iProject == (int)VVL_FLAG.ON )
			{
				Apli_MainView.ModViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)VVL_VIEWPROJECT.PERSPECTIVE );
			}

			Apli_MainView.GetInversionInfo( &iInversion);
			
			// An inverted view is flipped back before fitting and flipped again afterwards, so the
			// fit works on the upright view.
			if( iInversion == (int)VVL_FLAG.ON )
			{
				Apli_MainView.UpsideDownViewpoint( (int)VVL_FLAG.OFF, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON );
			}

			Apli_Data.GetData( null, null, null, vBoundary );

			Apli_MainView.SetFittingView_Ex( 
				(int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)eMode, dMargin, vBoundary );

			if( iInversion == (int)VVL_FLAG.ON )
			{
				Apli_MainView.UpsideDownViewpoint( (int)VVL_FLAG.ON, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON );
			}
			
			//「全体表示」の実行後、ビューの投影方法が変わるのを防ぐ
			if( iProject == (int)VVL_FLAG.ON )
			{
				Apli_MainView.ModViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, (int)VVL_VIEWPROJECT.ORTHO );
			}

			// 再描画
			Apli_View.Redraw();
		}


		// ファイル保存・クリップボードコピーの画像サイズ変更対応
		public static void Menu_ImageSizeClick(VVL_IMAGE_TYPE eType, int iIndex)
		{
			if (eType == VVL_IMAGE_TYPE.ClipBoard)
			{
				// The index is stored separately for clipboard and for file, and it chooses the
				// capture size used by Menu_ImageClick.
				sx_iSizeClip = iIndex;
				FormControl_MainFrame.ChangeClipSizeButtonColor(iIndex); 
			}
			else
			{
				sx_iSizeFile = iIndex;
				FormControl_MainFrame.ChangeFileSizeButtonColor(iIndex);
			}
		}

		///<summary>  
		/// 制  御　：「名前を付けて保存」ボタン押下時のイベント
		/// 関数名　：Mod_View_DumpFile
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static unsafe void Menu_ImageClick(VVL_IMAGE_TYPE eType)
		{
			int i_nWidth, i_nHeight;
			int i_nWid, i_nHgt;
			int i_nSkip;
			VVL_AnsiString sFileName = new VVL_AnsiString();
			//変数の初期化を行わないと、アプリケーションが稼働しない現象となる。
			sFileName.sString = "";
			sFileName.iMemSize = sFileName.sString.Length + 1;

			//元キャプチャサイズを保存
			Apli_MainView.GetFormSize(&i_nWidth, &i_nHeight);

			if( eType == VVL_IMAGE_TYPE.ClipBoard )
			{
				i_nSkip = sx_iSizeClip;
			}
			else
			{
				i_nSkip = sx_iSizeFile;
			}
			// サイズが「画面」以外の場合に
			if (i_nSkip != 0)
			{
				//キャプチャ上限サイズを指定
				switch (i_nSkip)
				{
					// 320x240
					case 1:
						i_nWid = 320;
						i_nHgt = 240;
						break;
					// 640x480
					case 2:
						i_nWid = 640;
						i_nHgt = 480;
						break;
					// 800x600
					case 3:
						i_nWid = 800;
						i_nHgt = 600;
						break;
					// 1024x768
					case 4:
						i_nWid = 1024;
						i_nHgt = 768;
						break;
					// 1600x1200
					case 5:
						i_nWid = 1600;
						i_nHgt = 1200;
						break;
					default:
						i_nWid = i_nWidth;
						i_nHgt = i_nHeight;
						break;
				}

				//キャプチャ上限値を決定
				Apli_MainView.SetFormSize(i_nWid, i_nHgt);
			}
			
			// PreProc and PostProc wrap the output so the capture is taken with that view state,
			// and the size is set back only after both have run.
			Image_PreProc();

			if (eType == VVL_IMAGE_TYPE.ClipBoard)
			{
				Apli_MainView.OutputImage((int)VVL_IMAGE_TYPE.ClipBoard, sFileName);
				MessageBox.Show("クリップボードへ貼り付けました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				Menu_ImageClick();
			}

			Image_PostProc();
			
			//元キャプチャサイズに戻す
			Apli_MainView.SetFormSize(i_nWidth, i_nHeight);

			// 再描画
			Apli_View.Redraw();
		}

		/// <summary>
		/// 制  御　：「名前を付けて保存」
		/// 関数名　：Menu_ImageClick() ToolStripDropDownButton_ImageClick
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		private static unsafe void Menu_ImageClick()
		{
			VVL_AnsiString sFolderPath = new VVL_AnsiString();
			VVL_AnsiString sFileName = new VVL_AnsiString();
			VVL_AnsiString sNewPath = new VVL_AnsiString();

			// ユーザ設定ファイルから前回指定パスを取得
			Apli_Reference_Env.GetUserSetting(null, null, null, null, null, null, null, null, sFolderPath);

			// フォルダパスがあるか確認し無ければデスクトップに
			if (!Directory.Exists(sFolderPath.sString))
			{
				sFolderPath.sString = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
			}

			using (System.Windows.Forms.SaveFileDialog dlg = new SaveFileDialog())
			{
				// ファイル名を初期化
                dlg.FileName = "";
				// 初期設定フォルダを指定
                dlg.InitialDirectory = Apli_Plan.GetCurDialogPath();
				// 取込対象の拡張子ファイルを指定
                dlg.Filter = "ファイル(*.jpg)|*.jpg";

                dlg.Filter = "PNGファイル(*.png)|*.png" +
                             "|JPGファイル(*.jpg)|*.jpg" +
                             "|BMPファイル(*.bmp)|*.bmp";

                // フィルターインデックスの初期値（前回選択した拡張子を引き継ぐ）
				if( sx_iImageFilter == -1 )
				{
                dlg.FilterIndex = 1;
				}
				else
				{
					dlg.FilterIndex = sx_iImageFilter;
				}

				// ダイアログのタイトルを指定する
                dlg.Title = "名前を付けて保存";
				// ダイアログボックスを閉じる前に, 現在のディレクトリを復元するようにする
				dlg.RestoreDirectory = true;
				// 存在しないファイル名が指定されても警告を表示しない
                dlg.CheckFileExists = false;
				// 存在しないパスが指定されたとき警告を表示する
				dlg.CheckPathExists = true;
				
                if (dlg.ShowDialog() == DialogResult.OK)
				{
                    Apli_Plan.SetCurDialogPath(dlg.FileName);

					sFileName.sString = dlg.FileName;

					FormControl_MainFrame.SetCursor_Wait();

                    // The extension check matches all-lower or all-upper case only. Mixed case
                    // such as ".Png", or any other extension, is written as JPEG.
                    switch (System.IO.Path.GetExtension(sFileName.sString))
					{
						case ".bmp":
						case ".BMP":
							Apli_MainView.OutputImage((int)VVL_IMAGE_TYPE.Bitmap, sFileName);
							break;

						case ".jpg":
						case ".JPG":
							Apli_MainView.OutputImage((int)VVL_IMAGE_TYPE.Jpeg, sFileName );
							break;

						case ".png":
						case ".PNG":
							Apli_MainView.OutputImage((int)VVL_IMAGE_TYPE.Png, sFileName);
							break;

						default:
							Apli_MainView.OutputImage((int)VVL_IMAGE_TYPE.Jpeg, sFileName );
							break;
					}

					FormControl_MainFrame.ResetCursor();

					// ユーザ設定ファイルを更新
					// ユーザ設定ファイルの指定フォルダパスを取得
					Apli_Reference_Env.GetFolderPath(sFileName);

					// ユーザ設定ファイル更新
					sNewPath.sString = "";
					// -1 for the numeric settings together with an empty path updates only the
					// folder taken from the saved file.
					Apli_Reference_Env.SetUserSetting(-1, -1, -1, -1, -1, sNewPath, sFileName);
					System.Windows.Forms.MessageBox.Show("画像を保存しました。", "情報", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					// The filter is remembered only after a save has finished.
					sx_iImageFilter = dlg.FilterIndex;
				}
			}
		}
		
		private static void Image_PreProc()
		{
			if (FormControl_View.Get_ShowState())
			{
				FormControl_View.SetShowState(0);
				Apli_View.Redraw();
			}
		}

		private static void Image_PostProc()
		{
			if (FormControl_View.Get_ShowState())
			{
				FormControl_View.SetShowState(1);
			}
			
		}

		///<summary>  
		/// 制  御　：メニューバー/[背景画像オフ]ボタン押下時のイベント
		/// 関数名　：Mod_View_BackImageOff
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static void Menu_BackImageOffClick()
		{
			VVL_AnsiString sPath = new VVL_AnsiString();

			sPath.sString = "";

			Apli_MainView.SetBackImage((int)VVL_FLAG.OFF, 0, 0, sPath);

			// 再描画
			Apli_View.Redraw();
		}

		///<summary>  
		/// 制  御　：メニューバー/[背景画像オン]ボタン押下時のイベント
		/// 関数名　：Mod_View_BackImageOn
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static void Menu_BackImageOnClick()
		{
			using( OpenFileDialog dlg = new OpenFileDialog() )
			{
				// ファイル名を初期化
				dlg.FileName = "";
				// 初期設定フォルダを指定
				dlg.InitialDirectory = Apli_Plan.GetCurDialogPath();
				// 取込対象の拡張子ファイルを指定
				dlg.Filter = "ファイル(*.jpg)|*.jpg";
				// ダイアログボックスに表示されるフィルタの初期値
				dlg.FilterIndex = 1;
				// ダイアログのタイトルを指定する
				dlg.Title = "ファイルを開く";
				// ダイアログボックスを閉じる前に, 現在のディレクトリを復元するようにする
				dlg.RestoreDirectory = true;
				// 存在しないファイル名で入力された場合、メッセージを表示する
				dlg.CheckFileExists = true;
				// 存在しないパスが指定されたとき警告を表示する
				dlg.CheckPathExists = true;
				// 複数のファイルを選択できるか
				dlg.Multiselect = false;
			
				if( dlg.ShowDialog() == DialogResult.OK )
				{
                    Apli_Plan.SetCurDialogPath(dlg.FileName);

					Menu_BackImageOnClickSub(dlg.FileName);
				}
			}

			// 再描画
			Apli_View.Redraw();
		}

		/// <summary>
		/// 制  御　：背景画像読み込み
		/// 関数名　：Mod_View_BackImageOn
		/// 詳  細　：
		/// 行数/RT ：※作成中
		/// 引　数　：sPath : ファイルパス名
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
		public static unsafe void Menu_BackImageOnClickSub(string sPath)
		{
			int iRc;
			int iW, iH;
			VVL_AnsiString sFilePath = new VVL_AnsiString();

			// 背景壁紙に画像ファイル以外のファイルを選択させない
			if (!sPath.EndsWith(".bmp")
			 && !sPath.EndsWith(".BMP")
			 && !sPath.EndsWith(".jpg")
			 && !sPath.EndsWith(".JPG")
			 && !sPath.EndsWith(".jpeg")
			 && !sPath.EndsWith(".JPEG"))
			{
				FormControl_MainFrame.SetStatusText("bmpまたはjpeg以外の画像は設定できません。");
				return;
			}

			sFilePath.sString = sPath;

			iRc = VVL_Image.GetImageSize(sFilePath, &iW, &iH);
			// The image must report a positive width and height. The old background is cleared
			// before the new one is set at the image's own size.
			if (iRc == (int)VVL_RC.NORMAL && iW > 0 && iH > 0)
			{
				// 背景画像を解除
				Menu_BackImageOffClick();

				// 背景画像を設定（サイズは画像から割出す）
				Apli_MainView.SetBackImage((int)VVL_FLAG.ON, iW, iH, sFilePath);
				return;
			}

			FormControl_MainFrame.SetStatusText("画像が設定できませんでした。");
		}

		/// <summary>
		/// 制  御　：[フルスクリーン]ボタン押下時のイベント
		/// 関数名　：Mod_View_Fullscreen
		/// 詳  細　：※作成中
		/// 行数/RT ：※作成中
		/// 引　数　：なし
		/// 戻り値　：なし
		/// 変更履歴：新規作成 3-08043_WCC表示機能（部材表示/非表示選択機能対応）
		///</summary>
        public static unsafe void ModWindowMode( uint* pWidth, uint* pHeight, uint* pFrequency )
		{
			try
			{
					// Drawing is turned off during the mode switch so no frame is drawn on a
					// device that is being reset.
					Apli_MainView.RedrawOFF();

					if( Apli_MainView.GetDispMode() == (uint)FULL_WINDOW.WINDOW )
					{	
						Apli_MainView.SetDispMode( (int)FULL_WINDOW.FULL );

						VVL_Initialize.DirectXDeviceReset();

                        // Without a width and a height, the display keeps its current resolution.
                        // The frequency pointer is passed on whether or not it is null.
                        if ((pWidth == null) || (pHeight == null))
                        {
                            VVL_Rendering.ModDisplayMode(Apli_MainView.GetDispMode(), null, null, null);
                        }
                        else
                        {
                            uint hgt = *pHeight;
                            uint wid = *pWidth;
                            // The requested resolution also becomes the stored form size, so
                            // captures and resizes use the full-screen size.
                            Apli_MainView.SetFormSize( (int)wid, (int)hgt );
                            VVL_Rendering.ModDisplayMode(Apli_MainView.GetDispMode(), &hgt, &wid, pFrequency );
                        }
                        VVL_Initialize.DirectXDeviceReset();

						sx_bFullScreen = true;
					}
					else
					{
						Apli_MainView.SetDispMode( (int)FULL_WINDOW.WINDOW );
                        VVL_Rendering.ModDisplayMode(Apli_MainView.GetDispMode(), null, null, null);
						// 手動で表示復帰してもDirectXが壊れる場合がある対応
						{
							 VVL_Initialize.DirectXDeviceReset();
							 VVL_Initialize.DirectXDeviceReset();
						}
						sx_bFullScreen = false;
					}

					Apli_MainView.RedrawON();
					Apli_View.Redraw();
			}
			catch
			{
				// エラーポップアップ表示
				string wk_szMsg = "画面モード変換中に予期せぬエラーが発生しました。";
				System.Windows.Forms.MessageBox.Show(wk_szMsg, "注意", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

        public static bool GetWindowMode()
        {
            // This returns true while in full screen.
            return sx_bFullScreen;
        }

		#endregion
	}
}
