/*
 * Runs the two-step distance and angle measurement tool from the ribbon. A gallery picks the mode,
 * and SetCurMode enables only that mode's combo boxes. The combo boxes supply the snap mode and
 * display options at each step. SetDragStart1st, then Form_1stAction, then SetDragStart2nd, then
 * Form_2ndAction walk the user through two picks, coordinated by static flags that the
 * IsDragSourceTarget queries expose. Each pick is handed to Apli_Measuring_2Dis or
 * Apli_Measuring_Angle by mode. Results go to the status bar and the memo, and ClearDragMode or
 * Form_ClearMesure resets both measurers and redraws the view.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Bridge_Library;
using VenusViewer;

namespace Viewer
{
	/// <summary>
	/// All members are static, so there is one measurement state for the whole viewer, shared by
	/// every caller of these methods.
	/// </summary>
	class FormControl_Measure
	{
        // -----------------------------------------------------------
        public enum MEASURE_MODE
        {
            /// <summary>
            /// The mode decides which library class receives picks and which ribbon combo boxes are
            /// enabled: Distance uses Apli_Measuring_2Dis, Angle uses Apli_Measuring_Angle.
            /// </summary>
            Distance = 0,
            Angle = 1,
        }

        /// <summary>
        /// The gallery stays null until SetTool is called, and ListClick and Initialize return at
        /// once while it is null.
        /// </summary>
        static Infragistics.Win.UltraWinToolbars.PopupGalleryTool sx_clTool = null;
        /// <summary>
        /// Starts as Distance, but the Distance ribbon tools are only enabled once SetCurMode runs,
        /// which Initialize triggers through ListClick.
        /// </summary>
        static MEASURE_MODE sx_eCurMode = MEASURE_MODE.Distance;

        // 寸法計測②1点目選択中 or 2点目選択中
        static bool sx_bEdit1st = false;
        /// <summary>
        /// Set by SetDragStart1st and SetDragStart2nd, which set at most one of the two to true,
        /// and cleared by the matching Form_ action or ClearDragMode; the CheckBox handlers read
        /// them to choose between clearing a point and only removing a snap.
        /// </summary>
        static bool sx_bEdit2nd = false;

        // 1点目を選択した状態か
        static bool sx_bSelected1st = false;

        // -----------------------------------------------------------

        // 寸法計測②：Item設定
        public static void SetTool( Infragistics.Win.UltraWinToolbars.PopupGalleryTool clTool )
        {
            // Must be called before Initialize, which fills this gallery with the two mode items.
            sx_clTool = clTool;
        }

        // 寸法計測②：リストがクリックされた
        public static void ListClick()
        {
            // Nothing happens when no gallery was registered or nothing is selected, so the drag
            // state is left as it was.
            if( sx_clTool == null )
            {
                return;
            }
            if( sx_clTool.SelectedItem == null )
            {
                return;
            }

            // 2点間距離 / 角度 切り替え
            if( sx_clTool.SelectedItem.Title == "2点間距離")
            {
                // The mode is matched on the item title that Initialize assigns; a title matching
                // neither leaves the mode unchanged, but the drag reset below still runs.
                SetCurMode(MEASURE_MODE.Distance);
            }
            else if( sx_clTool.SelectedItem.Title == "角度")
            {
                SetCurMode(MEASURE_MODE.Angle);
            }

            // ドラッグ解除
            ClearDragMode();
        }

        // 寸法計測②：現在のモード設定
        // 2点間距離or角度
        public static void SetCurMode( MEASURE_MODE eMode )
        {
            // Sets the mode first, so GetCurSnapMode and the Form_ actions pick the new branch
            // even if a toolbar lookup below throws.
            sx_eCurMode = eMode;

            // 2点間距離
            bool bDis = false;
            bool bAngle = false;
            // Any mode other than the two listed leaves both flags false, which disables all four
            // option tools.
            if( eMode == MEASURE_MODE.Distance )
            {
                bDis = true;
            }
            else if( eMode == MEASURE_MODE.Angle )
            {
                bAngle = true;
            }

            // コントロールのEnabled切り替え
            if( FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"].SharedProps.Enabled != bDis )
            {
                // Each Enabled property is written only when it differs from the wanted value.
                // Distance enables the snap and Opt2 boxes, and Angle enables the two angle boxes.
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"].SharedProps.Enabled = bDis;
            }
            if( FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"].SharedProps.Enabled != bDis )
            {
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"].SharedProps.Enabled = bDis;
            }
            
            if( FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"].SharedProps.Enabled != bAngle )
            {
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"].SharedProps.Enabled = bAngle;
            }
            if( FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"].SharedProps.Enabled != bAngle )
            {
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"].SharedProps.Enabled = bAngle;
            }
        }

        // 寸法計測②：現在のモード取得
        public static MEASURE_MODE GetCurMode()
        {
            // Read-only access to the mode set by SetCurMode.
            return sx_eCurMode;
        }

        // 寸法計測②：ドラッグ状態
        public static void SetDragStart1st()
        {
            // Starts picking the first point and cancels any pending second-point pick, then hides
            // the current mode's existing measurement through the matching CheckBox handler, which
            // reads sx_bEdit1st, so the flags must be set before that call.
            sx_bEdit1st = true;
            sx_bEdit2nd = false;


            if( sx_eCurMode == MEASURE_MODE.Distance )
            {
                CheckBox1Click();           // 寸法計測②：渡り線を非表示
            }
            else if( sx_eCurMode == MEASURE_MODE.Angle )
            {
                CheckBox16Click();          // 寸法計測②：角度を非表示
            }

            // ガイド表示
            FormControl_Guid.SetText("１点目を指定してください。");
            // The guide text is shown for 1500 ms.
            FormControl_Guid.Show(1500);    // [ms]
        }
        /// <summary>
        /// Only valid after Form_1stAction has succeeded, because only that path sets
        /// sx_bSelected1st; otherwise it returns with the flags unchanged.
        /// </summary>
        public static void SetDragStart2nd()
        {
            // 1点目を選択していなければドラッグしない
            if( !sx_bSelected1st )
            {
                return;
            }

            sx_bEdit1st = false;
            sx_bEdit2nd = true;

            // sx_bEdit2nd is already true here, so CheckBox2Click or CheckBox3Click clears only
            // the second point and keeps the first.
            if( sx_eCurMode == MEASURE_MODE.Distance )
            {
                CheckBox2Click();           // 垂線距離 を非表示
            }
            else if( sx_eCurMode == MEASURE_MODE.Angle )
            {
                CheckBox3Click();           // 角度 を非表示
            }

            // ガイド表示
            FormControl_Guid.SetText("２点目を指定してください。");
            FormControl_Guid.Show(1500);    // [ms]
        }
        /// <summary>
        /// Drops all pick state, including the first-point selection, then clears both measurers
        /// and resets the cursor through Form_ClearMesure.
        /// </summary>
        public static void ClearDragMode()
        {
            sx_bEdit1st = false;
            sx_bEdit2nd = false;
            sx_bSelected1st = false;
            Form_ClearMesure( true );
        }

        // 寸法計測②
        public static bool IsDragSourceTarget1st()
        {
            // True only between SetDragStart1st and Form_1stAction.
            return sx_bEdit1st;
        }
        /// <summary>
        /// True only between a successful SetDragStart2nd and Form_2ndAction.
        /// </summary>
        public static bool IsDragSourceTarget2nd()
        {
            return sx_bEdit2nd;
        }

        // 現在のピックモードを取得
        static BL_MEASURE_SNAP GetCurSnapMode()
        {
            // Maps the selected combo index of the current mode to a snap kind. Distance: index 0
            // gives InValid, 1 Point, 2 Line, 3 Surface, others InValid. Angle: only index 1 gives
            // Line. With no main form the result stays InValid.
            BL_MEASURE_SNAP eRC = BL_MEASURE_SNAP.InValid;

            // 確認
            if( FormControl_MainFrame.GetForm() == null )
            {
                return eRC;
            }

            // モードごとに取得方法が異なる
            if( sx_eCurMode == MEASURE_MODE.Distance )
            {
                int nIndex = ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"]).SelectedIndex;
                if( nIndex == 0 )
                {
                    //"指定しない"
                    eRC = BL_MEASURE_SNAP.InValid;
                }
                else if( nIndex == 1 )
                {
                    // "配管端末"
                    eRC = BL_MEASURE_SNAP.Point;
                }
                else if( nIndex == 2 )
                {
                    // "配管中央線"
                    eRC = BL_MEASURE_SNAP.Line;
                }
                else if( nIndex == 3 )
                {
                    // "サーフェス"
                    eRC = BL_MEASURE_SNAP.Surface;
                }
                else
                {
                    // 上記以外
                    eRC = BL_MEASURE_SNAP.InValid;
                }
            }
            else if( sx_eCurMode == MEASURE_MODE.Angle )
            {
                int nIndex = ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"]).SelectedIndex;
                if( nIndex == 1 )
                {
                    // "配管中央線"
                    eRC = BL_MEASURE_SNAP.Line;
                }
                else
                {
                    // 上記以外
                    eRC = BL_MEASURE_SNAP.InValid;
                }
            }

            return eRC;
        }

        // 現在の軸表示を取得
        static VVL_IS GetCurOptionVertical()
        {
            // Index 0 of the distance Opt2 box gives VVL_IS.FALSE and any other index gives TRUE;
            // Form_2ndAction passes this to Set2ndPoint as the vertical flag.
            return ( ( (Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"] ).SelectedIndex == 0 ) ? VVL_IS.FALSE : VVL_IS.TRUE;
        }

        // XY軸表示を更新
        static void UpdateCurOptionXYPlane()
        {
            // XY面で表示するかどうか
            if( ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"]).SelectedIndex == 0 )
            {
                // 角度計測メソッドへ通知 ( 0:XY平面で表示 )
                Apli_Measuring_Angle.SetXYOption( 0 );
            }
            else
            {
                // 角度計測メソッドへ通知 ( 1:XY平面以外で表示 )
                Apli_Measuring_Angle.SetXYOption( 1 );
            }
        }

        /// <summary>
        /// Opt2 is usable only when the distance snap box is at index 0. With any other snap it is
        /// disabled and forced back to index 0, so GetCurOptionVertical then returns FALSE.
        /// </summary>
        public static void Dis_Opt2EnabledCange()
        {
            // ピックモード 指定しないならＥｎａｂｌｅ
            if( ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Snap"]).SelectedIndex == 0 )
            {
                // 距離固定アイテムをEnableに
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"].SharedProps.Enabled = true;
            }
            else
            {
                // 距離固定アイテムをDisableに
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"].SharedProps.Enabled = false;
                ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Dis_Opt2"]).SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same rule for angle mode: with a snap chosen in Angle_Opt1, the XY-plane box is disabled
        /// and reset to index 0, so the next angle measurement sends option 0 to SetXYOption.
        /// </summary>
        public static void OptionXYPlaneEnabledCange()
        {
            // ピックモード 指定しないならＥｎａｂｌｅ
            if( ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt1"]).SelectedIndex == 0 )
            {
                // XY面のアイテムをEnableに
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"].SharedProps.Enabled = true;
            }
            else
            {
                // XY面のアイテムをDisableに
                FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"].SharedProps.Enabled = false;
                ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Angle_Opt2"]).SelectedIndex = 0;
            }
        }

        // 寸法計測②：フォーム初期化
        public static void Initialize()
        {
            // 設定なしなら何もしない
            if( sx_clTool == null )
            {
                // Requires SetTool to have been called; otherwise the gallery and the Show buttons
                // are left untouched.
                return;
            }

            // 定数
            string caText = "MeasureForm";
            // These four locals are not referenced anywhere below.
            VVL_AnsiString csPath = new VVL_AnsiString();
            VVL_AnsiString csTmp = new VVL_AnsiString();
            VVL_AnsiString csNo = new VVL_AnsiString();
            VVL_TStringList clNos = new VVL_TStringList();

            // リストをクリア
            sx_clTool.Items.Clear();

            // リスト情報を書き込み

            // 2点間距離
            Infragistics.Win.UltraWinToolbars.GalleryToolItem cl2 = sx_clTool.Items.Add( caText + "_" + "Item0" );
            // Thumbnails come from the Texture\Measure folder under the SystemEnv plan path, and
            // an item keeps no image when its file is missing.
            string csPath2 = Path.Combine( Bridge_Library.Apli_Plan.GetPlanPath( Bridge_Library.Apli_Plan.PATH_TYPE.SystemEnv ), "Texture", "Measure", "計測.bmp" );
            cl2.Title = "2点間距離";
            cl2.ToolTipText = "2点間距離";

            if( System.IO.File.Exists( csPath2 ) )
            {
                cl2.Settings.Appearance.Image = Apli_ImageProc.CreateThumbnailImage( csPath2, 62, 57, 96, 96, true, false );
            }

            // 角度
            Infragistics.Win.UltraWinToolbars.GalleryToolItem cl3 = sx_clTool.Items.Add( caText + "_" + "Item1" );
            string csPath3 = Path.Combine( Bridge_Library.Apli_Plan.GetPlanPath( Bridge_Library.Apli_Plan.PATH_TYPE.SystemEnv ), "Texture", "Measure", "計測角度.bmp" );
            cl3.Title = "角度";
            cl3.ToolTipText = "角度";

            if( System.IO.File.Exists( csPath3 ) )
            {
                cl3.Settings.Appearance.Image = Apli_ImageProc.CreateThumbnailImage( csPath3, 62, 57, 96, 96, true, false );
            }

            // -----------------------------------------------------------

            sx_clTool.SelectedItem = cl2;
            // Selecting the distance item and calling ListClick sets Distance mode, enables its
            // tools and clears any existing measurement, so every Initialize starts from a blank
            // distance measurement.
            ListClick();

            // 表示サイズ
            sx_clTool.MaxPreviewColumns = 2;
            // Fixing both minimum and maximum to 2 keeps the two items side by side in the preview
            // and in the drop-down.
            sx_clTool.MinPreviewColumns = 2;
            sx_clTool.MaxDropDownColumns = 2;
            sx_clTool.MinDropDownColumns = 2;

            ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show1"] ).Checked = true;
            ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show2"] ).Checked = true;
            ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show3"] ).Checked = false;
            ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show4"] ).Checked = true;
		}

        // 寸法計測②：フォーム表示
        public static void FormShow()
        {
        }

        // 寸法計測②：フォーム初期化
        public static void Form_Init()
        {
        }
        
        // -----------------------------------------------------------
        // イベント関数
        // -----------------------------------------------------------

        // 寸法計測②：コンボボックスのリストが変更された
        public static void PageControl1Change()
        {
        }

        // 寸法計測②：ドラッグでスナップ
        public static VVL_RC Form_SnapAction( Int32 iX, Int32 iY )
        {
            // Called while the pointer moves over the view. It returns NORMAL only when a snap
            // succeeds (library code 0); every other path, including a failed snap, the InValid
            // case and unhandled snap kinds, ends with RC_ERROR.
            Int32 nRC;

            // The snap kind is read from the ribbon on every call, so changing the combo takes
            // effect on the next pointer move without re-entering the mode.
            BL_MEASURE_SNAP eSnap = GetCurSnapMode();
            if( sx_eCurMode == MEASURE_MODE.Distance )
            {
                if( eSnap == BL_MEASURE_SNAP.Point )
                {
                    // スナップモードが配管端末
                    nRC = Apli_Measuring_2Dis.SnapPoint( iX, iY );
                    // Only 0 counts as success; any other return code posts the failure status
                    // text.
                    if( nRC == 0 )
                    {
                        FormControl_MainFrame.SetStatusText( "頂点をスナップしました。" );
                        return VVL_RC.NORMAL;
                    }
                    else
                    {
                        FormControl_MainFrame.SetStatusText( "頂点をスナップできませんでした。" );
                    }
                }
                else if( eSnap == BL_MEASURE_SNAP.Line )
                {
                    // スナップモードが配管中央
                    nRC = Apli_Measuring_2Dis.SnapLine( iX, iY );
                    if( nRC == 0 )
                    {
                        FormControl_MainFrame.SetStatusText( "線をスナップしました。" );
                        return VVL_RC.NORMAL;
                    }
                    else
                    {
                        FormControl_MainFrame.SetStatusText( "線をスナップできませんでした。" );
                    }
                }
                else if( eSnap == BL_MEASURE_SNAP.InValid )
                {
                    // With no snap chosen, any leftover snap marker is removed. A Surface snap in
                    // Distance mode, or a Point or Surface snap in Angle mode, matches no branch
                    // and just falls through to RC_ERROR.
                    Apli_Measuring_2Dis.DelSnap();
                }
            }
            else if( sx_eCurMode == MEASURE_MODE.Angle )
            {
                if( eSnap == BL_MEASURE_SNAP.Line )
                {
                    nRC = Apli_Measuring_Angle.SnapLine( iX, iY );
                    if( nRC == 0 )
                    {
                        FormControl_MainFrame.SetStatusText( "線をスナップしました。" );
                        return VVL_RC.NORMAL;
                    }
                    else
                    {
                        FormControl_MainFrame.SetStatusText( "線をスナップできませんでした。" );
                    }
                }
                else if( eSnap == BL_MEASURE_SNAP.InValid )
                {
                    Apli_Measuring_Angle.DelSnap();
                }
            }

            // RC_ERROR here also covers the InValid paths, which are not failures of a snap
            // attempt.
            return VVL_RC.RC_ERROR;
        }

        // 寸法計測②：１点目選択完了
        public static unsafe void Form_1stAction( Int32 iX, Int32 iY )
        {
            // The library writes nLong through a pointer; -1 means no object block to highlight.
            Int32 nRC, nLong, nNo;
            BL_MEASURE_SNAP eSnap = GetCurSnapMode();

            // Both flags are cleared before the library call, so a failed pick leaves neither step
            // active and SetDragStart2nd is refused until a new first pick succeeds.
            sx_bEdit1st = false;
            sx_bSelected1st = false;// まだ選択していないとする
            // Shows the wait cursor while the pick is resolved; ResetCursor at the end restores it
            // on every mode-matched path.
            FormControl_Main.SetCursor_Wait();
            FormControl_MainFrame.SetStatusText( "選択位置を認識中…" );

            if( sx_eCurMode == MEASURE_MODE.Distance )
            {
                nRC = Apli_Measuring_2Dis.Set1stPoint( iX, iY, (Int32)eSnap, &nLong );
                // A pick can succeed with nLong == -1; then nothing is highlighted, but the step
                // still counts as selected below.
                if( ( nRC == 0 ) && ( nLong != -1 ) )

                {
                    // Highlights the picked block with ParamControl type 1 and the material number
                    // taken from VVL_ClearMaterial; the remaining optional parameters are passed
                    // as null.
                    VVL_ClearMaterial.GetNo( &nNo );
                    Apli_Data.ParamControl( nLong, //IN:revision/nObjectBlockNo
                                            1, //IN:revision/nType タイプ1：高輝度
                                            nNo, //IN:revision/nMaterialNo マテリアル
                                            null, //IN:revision/pvcsPoint
                                            null, //IN:revision/pnDrawOption
                                            null, //IN:revision/pdmValue
                                            null, //IN:revision/pvcsNo
                                            null );
                }
            }
            else if( sx_eCurMode == MEASURE_MODE.Angle )
            {
                // Only angle mode clears existing highlights before its first pick; distance mode
                // keeps earlier highlights.
                Apli_Highlight.Clear();
                nRC = Apli_Measuring_Angle.Set1stPoint( iX, iY, (Int32)eSnap, &nLong );
                if( ( nRC == 0 ) && ( nLong != -1 ) )

                {
                    VVL_ClearMaterial.GetNo( &nNo );
                    Apli_Data.ParamControl( nLong, //IN:revision/nObjectBlockNo
                                            1, //IN:revision/nType タイプ1：高輝度
                                            nNo, //IN:revision/nMaterialNo マテリアル
                                            null, //IN:revision/pvcsPoint
                                            null, //IN:revision/pnDrawOption
                                            null, //IN:revision/pdmValue
                                            null, //IN:revision/pvcsNo
                                            null );
                }
            }
            else
            {
                return;
            }

            // Return codes: -1 means the pick failed and 1 means a non-pipe object was hit. Any
            // other value, 0 included, counts as success.
            if( nRC == -1 )
            {
                // 計算エラー
                FormControl_MainFrame.SetStatusText( "選択に失敗しました。" );
            }
            else if( nRC == 1 )
            {
                // 配管以外が選択された
                FormControl_MainFrame.SetStatusText( "配管(パイプ系Object)ではありません。" );
                // Besides the status text, a modal warning is shown that blocks until dismissed,
                // with the wait cursor still active.
                MessageBox.Show( "配管(パイプ系Object)ではありません。", "寸法計測：警告", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            else
            {
                // 選択しました
                FormControl_MainFrame.SetStatusText( "選択しました。" );

                // 選択できている時は次のドラッグ開始へ
                sx_bSelected1st = true;
                // sx_bSelected1st must be set before SetDragStart2nd, because SetDragStart2nd
                // returns at once without it.
                SetDragStart2nd();
            }

            // Also reached after failures, so the wait cursor set above is always undone once a
            // mode branch has run.
            FormControl_Main.ResetCursor();
        }

        // 寸法計測②：２点目選択完了
        public static unsafe void Form_2ndAction( Int32 nX, Int32 nY )
        {
            // nLong is filled by Set2ndPoint; in Distance mode -1 means no block to highlight.
            Int32 nRC, nLong, nNo;
            VVL_IS eVertical = VVL_IS.FALSE;
            // The second step ends here whatever the outcome. sx_bSelected1st is left as it was.
            sx_bEdit2nd = false;
            FormControl_Main.SetCursor_Wait();
            FormControl_MainFrame.SetStatusText( "選択位置を認識中…" );
            BL_MEASURE_SNAP eSnap = GetCurSnapMode();

            if( sx_eCurMode == MEASURE_MODE.Distance )
            {
                // オプションで2次点で垂直にするかの設定を取得
                eVertical = GetCurOptionVertical();

                // The vertical flag comes from the Opt2 box; it is FALSE whenever a snap is
                // chosen, because Dis_Opt2EnabledCange resets that box to index 0.
                nRC = Apli_Measuring_2Dis.Set2ndPoint( nX, nY, (Int32)eSnap, (Int32)eVertical, &nLong );
                if( nRC == 0 )
                {
                    Double dDis1, dDis2, dDis3;
                    // Only the distance, vertical distance and minimum values are requested; every
                    // other output pointer is null.
                    Apli_Measuring_2Dis.GetData( null, //OUT:revision/pclDpoint1
                                                 null, //OUT:revision/pclDpoint2
                                                 null, //OUT:revision/pclDpoint3
                                                 null, //OUT:revision/pclDline1
                                                 null, //OUT:revision/pclDline2
                                                 &dDis1, //OUT:revision/pdmDistance
                                                 &dDis2, //OUT:revision/pdmVertical
                                                 &dDis3, //OUT:revision/pdmMin
                                                 null, //OUT:revision/pdmInsX
                                                 null, //OUT:revision/pdmInsY
                                                 null, //OUT:revision/pdmInsZ
                                                 null, //OUT:revision/pclVadr
                                                 null, //OUT:revision/pbEnd1
                                                 null, //OUT:revision/pbEnd2
                                                 null,
                                                 null );

                    string csMessage;
                    // 頂点スナップ以外は垂線距離・距離も表示
                    if( eSnap != BL_MEASURE_SNAP.Point )
                    {
                        // Values are multiplied by 1000 for millimetres and rounded half up by
                        // adding 0.5 before truncation: 1.2346 gives 1234.6 + 0.5 = 1235.1, shown
                        // as 1235mm. For negative values the truncation rounds toward zero.
                        csMessage = "＜寸法計測結果＞\n"
                            + "2点間距離=" + (Int32)( dDis1 * 1000 + 0.5 ) + "mm\n"
                            + "垂線距離 =" + (Int32)( dDis2 * 1000 + 0.5 ) + "mm\n"
                            + "距離\u3000\u3000 =" + (Int32)( dDis3 * 1000 + 0.5 ) + "mm";
                        FormControl_Memo.SetText( csMessage );
                    }
                    else
                    {
                        // With a vertex snap only the distance between the two points is shown;
                        // the vertical and minimum lines show a dash.
                        csMessage = "＜寸法計測結果＞\n"
                            + "2点間距離=" + (Int32)( dDis1 * 1000 + 0.5 ) + "mm\n"
                            + "垂線距離 = -\n"
                            + "距離\u3000\u3000 = -";
                        FormControl_Memo.SetText( csMessage );
                    }

                    // A distance result can be shown without a highlight when no block number was
                    // returned.
                    if( nLong != -1 )
                    {
                        VVL_ClearMaterial.GetNo( &nNo );
                        Apli_Data.ParamControl( nLong, //IN:revision/nObjectBlockNo
                                                1, //IN:revision/nType タイプ1：高輝度
                                                nNo, //IN:revision/nMaterialNo マテリアル
                                                null, //IN:revision/pvcsPoint
                                                null, //IN:revision/pnDrawOption
                                                null, //IN:revision/pdmValue
                                                null, //IN:revision/pvcsNo
                                                null );
                    }
                }
            }
            else if( sx_eCurMode == MEASURE_MODE.Angle )
            {
                // XY軸表示の更新
                UpdateCurOptionXYPlane();

                // UpdateCurOptionXYPlane must run before Set2ndPoint so the measurer gets the
                // XY-plane option from the ribbon before computing the angle.
                nRC = Apli_Measuring_Angle.Set2ndPoint( nX, nY, (Int32)eSnap, &nLong );
                if( nRC == 0 )
                {
                    Double dAngle;
                    Apli_Measuring_Angle.GetData( null, //OUT:revision/pclDpoint1
                                                  null, //OUT:revision/pclDpoint2
                                                  null, //OUT:revision/pclDpoint3
                                                  null, //OUT:revision/pclDline1
                                                  null, //OUT:revision/pclDvect1
                                                  &dAngle, //OUT:revision/pdmVect
                                                  null, //OUT:revision/pclPoint1
                                                  null, //OUT:revision/pclPoint2
                                                  null );
                    string csMessage;
                    // Rounds to one decimal place: 45.26 becomes 452.6 + 0.5 = 453.1, truncated to
                    // 453, divided by 10.0 to give 45.3.
                    csMessage = "＜寸法計測結果＞\n"
                        + "角度=" + ( (Int32)( dAngle * 10 + 0.5 ) / 10.0 ) + "度";
                    // Option 1 is sent when the XY box is at any index other than 0, and it adds a
                    // note to the result text.
                    if( Apli_Measuring_Angle.GetXYOption() == 1 )
                    {
                        csMessage += "\n※XY軸に水平な面で計測";
                    }
                    FormControl_Memo.SetText( csMessage );
                }
            }
            else
            {
                return;
            }

            // Same code mapping as the first step, but code 1 here produces the parallel-planes
            // warning in both modes.
            if( nRC == -1 )
            {
                // 計算エラー
                FormControl_MainFrame.SetStatusText( "選択に失敗しました。" );
            }
            else if( nRC == 1 )
            {
                // 計測エラー
                FormControl_MainFrame.SetStatusText( "計測できませんでした" );
                // This modal warning also appears before the cursor is reset.
                MessageBox.Show( "選択した２平面は平行です。", "寸法計測：警告", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            else
            {
                // 選択しました
                FormControl_MainFrame.SetStatusText( "選択しました。" );
            }

            FormControl_Main.ResetCursor();
        }

        // 寸法計測②：クリアボタン
        public static void Button1Click()
        {
            // The clear button always resets the cursor as well.
            Form_ClearMesure( true );
        }
        /// <summary>
        /// Clears both measurers and their snaps whatever the current mode, so switching modes
        /// never leaves the other mode's result on screen; the flag only controls the cursor reset,
        /// and the view is always redrawn.
        /// </summary>
        public static void Form_ClearMesure( bool bResetCursor )
        {
            // The pick flags are not touched here; ClearDragMode is the caller that also resets
            // them.
            Apli_Measuring_2Dis.Clear();
            Apli_Measuring_2Dis.DelSnap();

            Apli_Measuring_Angle.Clear();
            Apli_Measuring_Angle.DelSnap();


            // カーソルを戻す
            if( bResetCursor )
            {
                FormControl_MainView.ResetCursor();
            }

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：渡り線非表示ボタン
        public static void CheckBox1Click()
        {
            // When the first point is being picked, the whole distance measurement is cleared;
            // otherwise only the snap marker is removed and existing results stay.
            if( sx_bEdit1st )
            {
                // １点目選択中なら
                FormControl_MainFrame.SetStatusText( "寸法計測１点目を選択してください。" );
                Apli_Measuring_2Dis.Clear();

                // 再描画
                Apli_View.Redraw();
            }
            else
            {
                // In both branches the cursor reset and redraw below still run, so the first
                // branch redraws twice.
                Apli_Measuring_2Dis.DelSnap();
            }

            // カーソルを戻す
            FormControl_MainView.ResetCursor();

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：垂線距離非表示ボタン
        public static void CheckBox2Click()
        {
            // When the second point is being picked, only the second point is cleared through
            // Clear2nd, keeping the first pick that SetDragStart2nd depends on.
            if( sx_bEdit2nd )
            {
                // 2点目選択中なら
                FormControl_MainFrame.SetStatusText( "寸法計測２点目を選択してください。" );
                // Called from SetDragStart2nd after sx_bEdit2nd is set, so this branch runs at the
                // start of every second step.
                Apli_Measuring_2Dis.Clear2nd();

                // 再描画
                Apli_View.Redraw();
            }
            else
            {
                Apli_Measuring_2Dis.DelSnap();
            }

            // カーソルを戻す
            FormControl_MainView.ResetCursor();

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：角度１点目非表示ボタン
        public static void CheckBox16Click()
        {
            // Angle counterpart of CheckBox1Click: the whole angle measurement is cleared only
            // while the first point is being picked.
            if( sx_bEdit1st )
            {
                // １点目選択中なら
                FormControl_MainFrame.SetStatusText( "角度計測１点目を選択してください。" );
                Apli_Measuring_Angle.Clear();

                // 再描画
                Apli_View.Redraw();
            }
            else
            {
                Apli_Measuring_Angle.DelSnap();
            }

            // カーソルを戻す
            FormControl_MainView.ResetCursor();

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：角度２点目非表示ボタン
        public static void CheckBox3Click()
        {
            // Angle counterpart of CheckBox2Click: only the second angle point is cleared while it
            // is being picked, otherwise just the snap.
            if( sx_bEdit2nd )
            {
                // 2点目選択中なら
                FormControl_MainFrame.SetStatusText( "角度計測２点目を選択してください。" );
                Apli_Measuring_Angle.Clear2nd();

                // 再描画
                Apli_View.Redraw();
            }
            else
            {
                Apli_Measuring_Angle.DelSnap();
            }

            // カーソルを戻す
            FormControl_MainView.ResetCursor();

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：前後1点目表示
        public static void CheckBox14Click()
        {
            // 選択の状態取ってくる
            bool bFlag = true;
            // Reads the Show1 state button, which Initialize sets to checked, and passes it on as
            // 1 or 0.
            bFlag = ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show1"] ).Checked;

            if( bFlag )
            {
                // Only the first argument follows the button; every other position is passed as -1
                // in each SetShow call here.
                Apli_Measuring_2Dis.SetShow( 1, -1, -1, -1, -1 );
            }
            else
            {
                Apli_Measuring_2Dis.SetShow( 0, -1, -1, -1, -1 );
            }

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：前後2点目表示
        public static void CheckBox15Click()
        {
            // 選択の状態取ってくる
            bool bFlag = true;
            // Show2 drives the second SetShow argument; Initialize leaves it checked.
            bFlag = ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show2"] ).Checked;

            if( bFlag )
            {
                Apli_Measuring_2Dis.SetShow( -1, 1, -1, -1, -1 );
            }
            else
            {
                Apli_Measuring_2Dis.SetShow( -1, 0, -1, -1, -1 );
            }

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：総合距離表示
        public static void CheckBox6Click()
        {
            // 選択の状態取ってくる
            bool bFlag = true;
            // Show3 drives the third argument and is the only one of the four that Initialize
            // leaves unchecked.
            bFlag = ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show3"] ).Checked;

            if( bFlag )
            {
                Apli_Measuring_2Dis.SetShow( -1, -1, 1, -1, -1 );
            }
            else
            {
                Apli_Measuring_2Dis.SetShow( -1, -1, 0, -1, -1 );
            }

            // 再描画
            Apli_View.Redraw();
        }

        // 寸法計測②：1・頂点間距離表示
        public static void CheckBox21Click()
        {
            // 選択の状態取ってくる
            bool bFlag = true;
            // Show4 controls the angle measurer rather than the distance one, through the first of
            // its two SetShow arguments.
            bFlag = ( (Infragistics.Win.UltraWinToolbars.StateButtonTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Measure_Show4"] ).Checked;

            if( bFlag )
            {
                // As in the distance handlers, the second argument is always -1 and only the first
                // follows the button.
                Apli_Measuring_Angle.SetShow( 1, -1 );
            }
            else
            {
                Apli_Measuring_Angle.SetShow( 0, -1 );
            }

            // 再描画
            Apli_View.Redraw();
        }
    }
}   // namespace
