/*
 * Code-behind for the main window: it builds the controls, hands the form to
 * FormControl_MainFrame.SetForm and only then calls FormControl_MainFrame.Init, so the controller
 * already holds the form when it initialises. After that, every window and ribbon event is passed
 * straight on to static controller classes such as FormControl_MainFrame, FormControl_MainView,
 * FormControl_Hit and FormControl_Measure. Ribbon clicks are told apart only by the tool Key
 * strings set in the designer, so renaming a key there without changing its case here silently
 * disconnects the button. A key that matches no case does nothing. On closing, the value returned
 * by FormControl_MainFrame.Closing becomes e.Cancel, so true keeps the window open.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.UltraWinToolbars;
using BridgeViewer;
using VenusViewer;

namespace Viewer
{
    //クラス定義
    //-------------------------------------------------
    //メインフレーム
    public partial class Form_MainFrame : Form
    {
        //コンストラクタ
        //-------------------------------------------------
        public Form_MainFrame()
        {
            //コンポーネント初期化
            InitializeComponent();

            //Form_MainFrameを登録する
            FormControl_MainFrame.SetForm(this);

            //初期化
            FormControl_MainFrame.Init();
        }

        //イベント
        //-------------------------------------------------
        //表示イベント(外側で色々動かしているので消しちゃダメ)
        private void Form1_Shown(object sender, EventArgs e)
        {
            //追加表示処理
            FormControl_MainFrame.Shown();
        }
        //フォームクローズイベント(外側で色々動かしているので消しちゃダメ)
        private void Form_MainFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            //終了処理
            e.Cancel = FormControl_MainFrame.Closing();
        }
        //フォームサイズ変更イベント
        private void Form_MainFrame_Resize(object sender, EventArgs e)
        {
            // This runs on every Resize event, which includes each step of a drag-resize as well
            // as minimise and restore, so the device query is repeated many times while the user
            // drags the window edge.
            VVL_Initialize.DirectXDeviceQuery();
        }
        
        //共通ツールメニューイベント
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            //ユーザー設定ツール
            switch (e.Tool.Key)
            {
                //メインフレームの終了
                case "Ribbon_Menu_Close":
                    // Close raises FormClosing, so Form_MainFrame_FormClosing still runs and
                    // FormControl_MainFrame.Closing can cancel the exit from this menu item too.
                    this.Close();
                    break;
                
                //ファイル読み込み
                case "Ribbon_Menu_ReadFile":
                    // The designer creates this key twice, once in the application menu and once
                    // in the manager's tool list; because both share the key, either instance
                    // lands here.
                    FormControl_MainFrame.FileReadData();
                    break;

                //プラン読み込み
                case "Ribbon_Menu_ReadPlan":
                    FormControl_MainFrame.FileReadPlan();
                    break;

                //プランを保存
                case "Ribbon_Menu_SaveFile":
                    FormControl_MainFrame.FileWritePlan();
                    break;

                // This is an application-menu entry that hands image output for the hit report to
                // the hit controller rather than the view controller.
                case "Ribbon_Menu_OutHitReport":
                    FormControl_Hit.OutPutHitReportImage();
                    break;

                //ばっちファイルを読み込む
                case "Ribbon_Menu_LoadBatch":
                    // Ribbon_Menu_LoadBatch and Ribbon_Batch_Do on the animation tab both call
                    // FormControl_Batch.Load, so the two buttons do the same thing.
                    FormControl_Batch.Load();
                    break;

                //バッチファイル保存
                case "Ribbon_Menu_SaveBatch":
                    FormControl_Batch.BitBtn5Click();
                    break;

                //背景画像を読み込む
                case "Ribbon_Menu_BackImageOn":
                    // Ribbon_Menu_BackImageOn and Ribbon_Menu_BackImageOff are the two items of
                    // the Ribbon_Menu_BackGround popup in the application menu.
                    FormControl_MainView.Menu_BackImageOnClick();
                    break;

                //背景画像を非表示
                case "Ribbon_Menu_BackImageOff":
                    FormControl_MainView.Menu_BackImageOffClick();
                    break;

                //メニュー表示
                case "Ribbon_Menu_Setting":
                    FormControl_Menu.Show();
                    break;

                // Ribbon_Menu_Help_Version and Ribbon_Menu_Help_Open are the two items of the
                // Ribbon_Menu_Help popup.
                case "Ribbon_Menu_Help_Version":
                    FormControl_Version.Show();
                    break;

                case "Ribbon_Menu_Help_Open":
                    Apli_Help.ShowHelpFile();
                    break;

                case "Ribbon_Menu_OutputViewer":
                    FormControl_OutputLightViewer.Show();
                    break;
 
                //初期表示に戻す
                case "Ribbon_Show_Reset":
                    FormControl_MainFrame.ShowReset();
                    break;

                //初期視点
                case "Ribbon_View_ViewPoint_Init":
                    // The four viewpoint buttons differ only in the VVL_VIEWMODE value they pass:
                    // Init maps to ISOMETRIC, and Side, Top and Front each map to the mode of the
                    // same name.
                    FormControl_MainView.Mod_View_SetViewPoint(VVL_VIEWMODE.VVL_VIEWMODE_ISOMETRIC);
                    break;

                //側面視
                case "Ribbon_View_ViewPoint_Side":
                    FormControl_MainView.Mod_View_SetViewPoint(VVL_VIEWMODE.VVL_VIEWMODE_SIDE);
                    break;

                //平面視
                case "Ribbon_View_ViewPoint_Top":
                    FormControl_MainView.Mod_View_SetViewPoint(VVL_VIEWMODE.VVL_VIEWMODE_TOP);
                    break;

                //正面視
                case "Ribbon_View_ViewPoint_Front":
                    FormControl_MainView.Mod_View_SetViewPoint(VVL_VIEWMODE.VVL_VIEWMODE_FRONT);
                    break;

                //マウス左ボタン変更(通常)
                case "Ribbon_View_Mouse_View":
                    // The mouse mode goes through FormControl_MainFrame.SetOperationMode and not
                    // directly to the view, using the OPERATION_MODE enum declared on
                    // FormControl_MainView: View here, Edit for Ribbon_View_Mouse_Pick.
                    FormControl_MainFrame.SetOperationMode(FormControl_MainView.OPERATION_MODE.View);
                    break;

                //マウス左ボタン変更(図面)
                case "Ribbon_View_Mouse_Pick":
                    FormControl_MainFrame.SetOperationMode(FormControl_MainView.OPERATION_MODE.Edit);
                    break;

                //グリッド表示切替
                case "Ribbon_View_Show_Grid_On":
                    // The grid switch takes the library's VVL_FLAG values rather than a bool: TRUE
                    // for On, FALSE for Off.
                    FormControl_MainView.Mod_View_Grid(VVL_FLAG.VVL_FLAG_TRUE);
                    break;
                case "Ribbon_View_Show_Grid_Off":
                    FormControl_MainView.Mod_View_Grid(VVL_FLAG.VVL_FLAG_FALSE);
                    break;

                //形状表示切り替え
                case "Ribbon_View_Show_Model_Smooth":
                    // Exactly one of the three flags is true per button, in the order smooth,
                    // flat, wire; for example, Flat passes (false, true, false).
                    FormControl_MainView.Mod_View_Model(true, false, false);
                    break;
                case "Ribbon_View_Show_Model_Flat":
                    FormControl_MainView.Mod_View_Model(false, true, false);
                    break;
                case "Ribbon_View_Show_Model_Wire":
                    FormControl_MainView.Mod_View_Model(false, false, true);
                    break;

                //投影方法変更
                case "Ribbon_View_Show_ViewMode_Pers":
                    // true selects perspective (Pers) and false selects parallel projection
                    // (Para).
                    FormControl_MainView.Mod_View_ViewProject(true);
                    break;
                case "Ribbon_View_Show_ViewMode_Para":
                    FormControl_MainView.Mod_View_ViewProject(false);
                    break;
                //視野角変更
                case "Ribbon_View_Show_ViewPoint_S":
                    // The flag means "large": ViewPoint_S passes false and ViewPoint_L passes
                    // true.
                    FormControl_MainView.Mod_View_ViewAngle(false);
                    break;
                case "Ribbon_View_Show_ViewPoint_L":
                    FormControl_MainView.Mod_View_ViewAngle(true);
                    break;

                //画面反転
                case "Ribbon_View_Show_UpDown_Off":
                    // Off passes VVL_FLAG_FALSE to restore the normal orientation; On passes
                    // VVL_FLAG_TRUE to flip the view upside down.
                    FormControl_MainView.Mod_View_UpsideDownViewpoint(VVL_FLAG.VVL_FLAG_FALSE);
                    break;
                case "Ribbon_View_Show_UpDown_On":
                    FormControl_MainView.Mod_View_UpsideDownViewpoint(VVL_FLAG.VVL_FLAG_TRUE);
                    break;

                //画像出力(ファイル出力)
                case "Ribbon_View_Image_File":
                    // This case receives the key of the popup tool itself, not of one of its size
                    // items, so it is the path used when the popup button is clicked without
                    // choosing a size.
                    FormControl_MainView.Menu_ImageClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_FILE);
                    break;
                //画像出力(クリップボード)
                case "Ribbon_View_Image_Clip":
                    FormControl_MainView.Menu_ImageClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_CLIPBOARD);
                    break;
                //画像出力サイズ変更(ファイル出力)
                case "Ribbon_View_Image_File_Size0":
                    // The index is the item's position in the Ribbon_View_Image_File popup, 0 to
                    // 5. For example, Size3 passes 3, and the designer captions that item 800＊600,
                    // while Size0 is captioned as the screen size.
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_FILE, 0);
                    break;
                case "Ribbon_View_Image_File_Size1":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_FILE, 1);
                    break;
                case "Ribbon_View_Image_File_Size2":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_FILE, 2);
                    break;
                case "Ribbon_View_Image_File_Size3":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_FILE, 3);
                    break;
                case "Ribbon_View_Image_File_Size4":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_FILE, 4);
                    break;
                case "Ribbon_View_Image_File_Size5":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_FILE, 5);
                    break;
                //画像出力サイズ変更(クリップボード)
                case "Ribbon_View_Image_Clip_Size0":
                    // The clipboard sizes use the same 0 to 5 indexes and captions as the file
                    // sizes; only the VVL_IMAGE_TYPE differs.
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_CLIPBOARD, 0);
                    break;
                case "Ribbon_View_Image_Clip_Size1":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_CLIPBOARD, 1);
                    break;
                case "Ribbon_View_Image_Clip_Size2":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_CLIPBOARD, 2);
                    break;
                case "Ribbon_View_Image_Clip_Size3":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_CLIPBOARD, 3);
                    break;
                case "Ribbon_View_Image_Clip_Size4":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_CLIPBOARD, 4);
                    break;
                case "Ribbon_View_Image_Clip_Size5":
                    FormControl_MainView.Menu_ImageSizeClick(VVL_IMAGE_TYPE.VVL_IMAGE_TYPE_CLIPBOARD, 5);
                    break;

                //部材モデル配置
                case "Ribbon_Model_Put":
                    // This starts the placement drag; the size text boxes Ribbon_Model_Wid,
                    // Ribbon_Model_Hgt and Ribbon_Model_Dep sit in the same tab.
                    FormControl_PutModel.SetDragStart();
                    break;

                //部材計測１
                case "Ribbon_Measure_Step1":
                    // Step1 and Step2 start separate drags for the first and second measured
                    // point, and Ribbon_Measure_Clear ends either one.
                    FormControl_Measure.SetDragStart1st();
                    break;

                //部材計測２
                case "Ribbon_Measure_Step2":
                    FormControl_Measure.SetDragStart2nd();
                    break;

                //計測選択の解除
                case "Ribbon_Measure_Clear":
                    FormControl_Measure.ClearDragMode();
                    break;

                //２点表示
                case "Ribbon_Measure_Show1":
                    // Show1 to Show4 map to CheckBox14, CheckBox15, CheckBox6 and CheckBox21 in
                    // that order. Unlike the hit state buttons, no Checked value is passed with
                    // them.
                    FormControl_Measure.CheckBox14Click();
                    break;

                //垂直距離
                case "Ribbon_Measure_Show2":
                    FormControl_Measure.CheckBox15Click();
                    break;

                //距離表示
                case "Ribbon_Measure_Show3":
                    FormControl_Measure.CheckBox6Click();
                    break;

                //角度表示
                case "Ribbon_Measure_Show4":
                    FormControl_Measure.CheckBox21Click();
                    break;

                //  バッチファイルメニュー
                case "Ribbon_Batch_Menu":
                    FormControl_MainFrame.ShowBatchMenu();
                    break;

                //セーブファイルを読み込む
                case "Ribbon_Batch_Do":
                    FormControl_Batch.Load();
                    break;

                //セーブファイルを読み込んで全画面表示を行う
                case "Ribbon_Batch_DoFull":
                    // This is the same load as Ribbon_Batch_Do, but through Load_FullScreen.
                    FormControl_Batch.Load_FullScreen();
                    break;

                //干渉部材
                case "Ribbon_Hit_Menu":
                    FormControl_Layer.LayerTree_Mod(2);
                    break;

                //干渉検査対象
                case "Ribbon_Hit_OpHit":
                    // The cast holds because the designer creates this key only as a
                    // StateButtonTool; changing the tool type there would make it throw
                    // InvalidCastException. OpHit, OpNear and Overlap all start checked in the
                    // designer.
                    FormControl_Hit.CheckBox1Click(((StateButtonTool)e.Tool).Checked);
                    break;

                //近傍検査対象
                case "Ribbon_Hit_OpNear":
                    FormControl_Hit.CheckBox2Click(((StateButtonTool)e.Tool).Checked);
                    break;

                //被り検査対象
                case "Ribbon_Hit_Overlap":
                    FormControl_Hit.CheckBox3Click(((StateButtonTool)e.Tool).Checked);
                    break;

                //干渉部一覧のアイテム選択を一つ戻す
                case "Ribbon_Hit_State1":
                    // The selection is moved first and the frame is updated afterwards, so
                    // Hit_UpdateSelectedItem sees the new tree item; Ribbon_Hit_State2 follows the
                    // same order.
                    FormControl_Hit.TreeView_SelectPreviousItem();
                    FormControl_MainFrame.Hit_UpdateSelectedItem();
                    break;

                //干渉部一覧のアイテム選択を一つ進める
                case "Ribbon_Hit_State2":
                    FormControl_Hit.TreeView_SelectNextItem();
                    FormControl_MainFrame.Hit_UpdateSelectedItem();
                    break;

                //選択ボタン
                case "Ribbon_Hit_Check":
                    FormControl_Hit.HitChecked();
                    break;

                //非表示部材表示チェックボックス
                case "Ribbon_Hit_All":
                    // Three keys feed SetOtherShowState. Ribbon_Hit_All starts unchecked and
                    // passes its state, Ribbon_Hit_NoHit starts checked and passes its state, and
                    // Ribbon_Hit_AllNoShow always passes false.
                    FormControl_Hit.SetOtherShowState(((StateButtonTool)e.Tool).Checked);
                    break;

                //対象外 非表示
                case "Ribbon_Hit_AllNoShow":
                    // The members outside the chosen hit are hidden, as with Ribbon_Hit_All off.
                    FormControl_Hit.SetOtherShowState(false);
                    break;

                //選択中の干渉/被干渉部材以外を透過表示
                case "Ribbon_Hit_NoHit":
                    // A checkbox-style StateButtonTool that starts checked: on, the members outside
                    // the chosen hit are shown see-through, as with Ribbon_Hit_All on.
                    FormControl_Hit.SetOtherShowState(((StateButtonTool)e.Tool).Checked);
                    break;

                //干渉部材の表示
                case "Ribbon_Hit_ShowHit":
                    // Ribbon_Hit_ShowHit and Ribbon_Hit_ShowDepth are checkbox-style state buttons
                    // that start checked, so the first click passes false.
                    FormControl_Hit.SetShowSprite(((StateButtonTool)e.Tool).Checked);
                    break;

                //干渉距離の表示
                case "Ribbon_Hit_ShowDepth":
                    FormControl_Hit.SetShowText(((StateButtonTool)e.Tool).Checked);
                    break;
                

                //============ 展開図 ============
                case "Ribbon_Inspect_Tenkaizu":
                    System.Windows.Forms.MessageBox.Show("実装予定", "情報", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    break;
            }
        }
        //ユーザー設定ツールメニューイベント
        private void ultraToolbarsManager1_AfterToolExitEditMode(object sender, AfterToolExitEditModeEventArgs e)
        {
            // This runs after a ribbon tool leaves edit mode, so the text read from the tool is
            // the value the user committed rather than each keystroke.
            switch (e.Tool.Key)
            {
                //画面背景色
                case "Ribbon_Setting_FormColor":
                    // The cast assumes this key belongs to a ComboBoxTool, and Text is passed on
                    // unparsed to Setting_Mod_FormColor.
                    string value = (((Infragistics.Win.UltraWinToolbars.ComboBoxTool)e.Tool).Text);
                    FormControl_MainFrame.Setting_Mod_FormColor(value);
                    break;
            }
        }

        //ギャラリーツールメニューイベント
        private void ultraToolbarsManager1_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {
            // Only the gallery's key chooses the handler; the clicked item in the event arguments
            // is not passed on.
            switch (e.GalleryTool.Key)
            {
                //部材配置のモデルリスト
                case "Ribbon_Model_List":
                    FormControl_PutModel.ListBox1Click();
                    break;

                //計測メニューのモデルタイプ
                case "Ribbon_Measure_List":
                    FormControl_Measure.ListClick();
                    break;
            }
        }

        //リボンのタブタブ変更前イベント
        private void ultraToolbarsManager1_BeforeRibbonTabSelected(object sender, BeforeRibbonTabSelectedEventArgs e)
        {
            //タブの機能を制限したり制限解除したりする
            FormControl_MainFrame.ultraToolbarsManager1_BeforeRibbonTabSelected(e.Tab.Caption);
        }

        //ツールバーのValueChangedイベント
        private void ultraToolbarsManager1_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // Only two of the four measure combos react to a change; changes to
            // Ribbon_Measure_Dis_Opt2 and Ribbon_Measure_Angle_Opt2 match no case here.
            switch (e.Tool.Key)
            {
                //計測オプション(距離)の計測タイプ
                case "Ribbon_Measure_Dis_Snap":
                    FormControl_Measure.Dis_Opt2EnabledCange();
                    break;

                //計測オプション(角度)の計測対象
                case "Ribbon_Measure_Angle_Opt1":
                    FormControl_Measure.OptionXYPlaneEnabledCange();
                    break;

            }
        }

        #region 一時的な標準処理(TreeView一覧機能)
        //参照ツールの非表示部材表示処理
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // comboBox1 is hosted in the ribbon through the Ribbon_Hit_Combo container tool and
            // holds three fixed entries, in the same order as the OpHit, OpNear and Overlap
            // captions.
            FormControl_Hit.SelectListSortItem();
        }

        //参照一覧変更時
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // listBox1 is hosted beside comboBox1 in the same ribbon group through a container
            // tool 119 wide, and its selection changes are routed to FormControl_Hit as well.
            FormControl_Hit.ComboBox1Change();
        }
        #endregion

    }
}
