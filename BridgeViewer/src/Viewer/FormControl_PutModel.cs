/*
 * Drives placing a library model in the 3D view from the ribbon: a gallery tool lists the
 * available models, and three ribbon text boxes hold the chosen model's width, height and depth.
 * SetTool must be called before Initialize, which fills the gallery from
 * Bridge_Library.Apli_LocateModel, selects the first entry and calls ListBox1Click. ListBox1Click
 * copies that model's stored size into the text boxes and restarts placement mode when the
 * model-placement tab is active. While the static sx_bEdit flag is set, a click is expected to
 * reach PutForm_PutModel. That method clears the flag, checks the typed sizes and asks the library
 * to create the model at the clicked point.
 */
using System.IO;
using Infragistics.Win.UltraWinEditors;
using VenusViewer; 
using System.Windows.Forms; 

namespace Viewer
{
    //--------------------------------------------------------------------------------------
    /// <summary>
    /// モデル配置フォームコントローラクラス
    /// </summary>
    //--------------------------------------------------------------------------------------
    class FormControl_PutModel
    {
        /// <summary>
        /// Set by SetTool. While it is null, Initialize does nothing and GetCurModel returns "".
        /// </summary>
        static private Infragistics.Win.UltraWinToolbars.PopupGalleryTool sx_clTool = null ;      //!< 配置モデルツールメニュー

        /// <summary>
        /// Shared between SetDragStart, ClearDragMode, IsDragSourceTarget and PutForm_PutModel,
        /// which clears it on every placement attempt.
        /// </summary>
        static private bool sx_bEdit = false;                     // true:マウスで位置を指定中

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// 配置モデルツールメニュー設定
        /// </summary>
        /// <param name="clTool">配置モデルツールメニュー</param>
        //--------------------------------------------------------------------------------------
        static public void SetTool(Infragistics.Win.UltraWinToolbars.PopupGalleryTool clTool)
        {
            sx_clTool = clTool;
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// 選択配置モデルの取得
        /// </summary>
        /// <returns>選択配置モデルファイル名</returns>
        //--------------------------------------------------------------------------------------
        static public string GetCurModel()
       {
            // Returns "" when no tool is set or nothing is selected, and the selected item's Title
            // otherwise. Initialize stores the model name as that Title.
            if (sx_clTool == null ) { return ""; }
            if (sx_clTool.SelectedItem == null ) { return ""; }
            return sx_clTool.SelectedItem.Title;
        }

        static public void SetCurModelSize(string sWid, string sHgt, string  sDep)
        {
            // Without a main form there are no ribbon text boxes, so the values are dropped.
            if (FormControl_MainFrame.GetForm() == null ) { return; }

            ((Infragistics.Win.UltraWinToolbars.TextBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Model_Wid"]).Text = sWid; 
            ((Infragistics.Win.UltraWinToolbars.TextBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Model_Hgt"]).Text = sHgt; 
            ((Infragistics.Win.UltraWinToolbars.TextBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Model_Dep"]).Text = sDep; 
        }

        static public void GetCurModelSize(out string  sWid, out string  sHgt, out string  sDep)
        {
            // Outputs start as "" so that a missing main form shows up as unset sizes, which
            // PutForm_PutModel warns about.
            sWid = sHgt = sDep = "";
            if (FormControl_MainFrame.GetForm() == null ) { return; }

            sWid = ((Infragistics.Win.UltraWinToolbars.TextBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Model_Wid"]).Text; 
            sHgt = ((Infragistics.Win.UltraWinToolbars.TextBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Model_Hgt"]).Text; 
            sDep = ((Infragistics.Win.UltraWinToolbars.TextBoxTool)FormControl_MainFrame.GetForm().ultraToolbarsManager1.Tools["Ribbon_Model_Dep"]).Text; 
        }
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// ドラック開始
        /// </summary>
        //--------------------------------------------------------------------------------------
        static public void SetDragStart()
        {
            // A second call while placement is active acts as a toggle and cancels placement
            // instead of restarting it.
            if ( sx_bEdit == true ) 
            {
                ClearDragMode();
                return ; 
            }
            
            sx_bEdit = true; 
            FormControl_MainView.ResetCursor() ;

            FormControl_MainFrame.SetStatusText( "モデルを配置する位置を指定してください。" ); 
            FormControl_Guid.SetText("位置を指定してください。") ; 
            // Shows the guide text for 1500 (the argument to FormControl_Guid.Show).
            FormControl_Guid.Show(1500) ; 
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// ドラックモードクリア
        /// </summary>
        //--------------------------------------------------------------------------------------
        static public void ClearDragMode()
        {
            sx_bEdit = false;
            FormControl_MainView.ResetCursor();

            FormControl_MainFrame.SetStatusText( "" ) ; 
        }

        /// <summary>
        /// Both overloads report only whether placement mode is active; the data object is not
        /// inspected.
        /// </summary>
        static public bool IsDragSourceTarget(IDataObject clObject)
        {
            return sx_bEdit ; 
        }

        static public bool IsDragSourceTarget()
        {
            return sx_bEdit ; 
         }
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// 初期化
        /// </summary>
        //--------------------------------------------------------------------------------------
         static public unsafe void Initialize()
         {
            // Needs SetTool first; without a gallery there is nothing to fill.
            if ( sx_clTool == null ) { return ;  } 

            int iStatus; 
            string sFileName; 
            int iPos = 0; 
            double dX, dY, dZ ; 

            Infragistics.Win.UltraWinToolbars.GalleryToolItem clItem;
            Infragistics.Win.UltraWinToolbars.GalleryToolItem clFirstItem = null;

            VenusViewer.VVL_AnsiString pdName = new VVL_AnsiString();
            VenusViewer.VVL_AnsiString pdTitle = new VVL_AnsiString();
            VenusViewer.VVL_AnsiString pdFileName = new VVL_AnsiString();
            VenusViewer.VVL_TStringList pdNames = new VVL_TStringList();
            uint uiI; 

            // Old entries are removed so that calling this again rebuilds the list rather than
            // appending to it.
            sx_clTool.Items.Clear();

            Bridge_Library.Apli_LocateModel.Initialize_Model();
            Bridge_Library.Apli_LocateModel.GetInfo_Names(pdNames);

            for (uiI = 0;uiI < pdNames.nCount;uiI++ ) 
            {
                pdName.sString = pdNames.Get(uiI);
                iStatus = Bridge_Library.Apli_LocateModel.GetInfo_ByName(pdName, pdTitle, pdFileName, &dX, &dY, &dZ);
                // Names for which the library returns a non-zero status are skipped and get no
                // gallery item.
                if (iStatus != 0) { continue; }

                clItem = sx_clTool.Items.Add(string.Format("{0}_Item{1}", "PutForm", iPos.ToString()));
                // iPos counts only the added items, so item keys run PutForm_Item0, PutForm_Item1
                // and so on with no gaps.
                iPos++;

                // The thumbnail comes from the Mdl folder under the plan's SystemEnv path. A model
                // whose file is missing still gets an item, just without an image.
                sFileName = Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.SystemEnv), "Mdl", pdFileName.sString);

                clItem.Title = pdName.sString ;
                clItem.ToolTipText = pdName.sString ;
                if (clFirstItem == null) { clFirstItem = clItem; }
                if (File.Exists(sFileName) == true)
                {
                    clItem.Settings.Appearance.Image = Apli_ImageProc.CreateThumbnailImage (sFileName, 62, 57, 96, 96, true, false);
                }
            }
            // With no models the selection becomes null, and GetCurModel then yields "" for the
            // ListBox1Click call that follows.
            sx_clTool.SelectedItem = clFirstItem;

            ListBox1Click();

            // Seven columns in both the preview and the drop-down, with minimum and maximum set
            // equal.
            sx_clTool.MaxPreviewColumns = 7 ; 
            sx_clTool.MinPreviewColumns = 7 ; 
            sx_clTool.MaxDropDownColumns = 7 ; 
            sx_clTool.MinDropDownColumns = 7 ; 
         }
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// 表示
        /// </summary>
        //--------------------------------------------------------------------------------------
         static public void FormShow()
         {
         }
        //--------------------------------------------------------------------------------------
        /// <summary>
        /// フォーム初期化ボタン押下
        /// </summary>
        //--------------------------------------------------------------------------------------
       static public void PutForm_Init()
        {
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// モデル選択ボタン押下
        /// </summary>
        //--------------------------------------------------------------------------------------
        static public unsafe void ListBox1Click()
        {
            // Called by Initialize and on selection. It copies the selected model's stored size
            // into the ribbon and re-arms placement mode.
            VenusViewer.VVL_AnsiString pdName = new VVL_AnsiString();
            VenusViewer.VVL_AnsiString pdTitle = new VVL_AnsiString();
            VenusViewer.VVL_AnsiString pdFileName = new VVL_AnsiString();
            // The sizes start at 0 before the library lookup for the current name.
            double dX = 0 , dY = 0 ,dZ = 0;

            string sWId = "" ; 
            string sHgt = "" ; 
            string sDep = ""; 

            pdName.sString = GetCurModel();
            Bridge_Library.Apli_LocateModel.GetInfo_ByName(pdName, pdTitle, pdFileName, &dX, &dY, &dZ);

            // Stored sizes are scaled by 1000 into the ribbon's millimetres (the unit named in the
            // warnings) and rounded by adding 0.5 before truncating: 1.2345 becomes 1235.
            int iVal = (int)(dX * 1000 + 0.5);
            sWId = iVal.ToString();

            iVal = (int)(dY * 1000 + 0.5);
            sHgt = iVal.ToString();

            iVal = (int)(dZ * 1000 + 0.5);
            sDep = iVal.ToString();

            SetCurModelSize(sWId, sHgt, sDep);

            if (FormControl_MainFrame.GetActiveRibbonTab() == "モデル配置")
            {
                // Clearing first ensures that SetDragStart starts placement rather than toggling
                // an active placement off.
                ClearDragMode();
                SetDragStart();
            }
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// モデル配置ボタン押下
        /// </summary>
        /// <param name="iX">クリッピング面座標値X</param>
        /// <param name="iY">クリッピング面座標値Y</param>
        //--------------------------------------------------------------------------------------
         static public void PutForm_PutModel(int iX, int iY)
         {
            int iStatus;
            string sSelect="";
            VenusViewer.VVL_AnsiString pdName = new VVL_AnsiString();
            float fWid, fHgt, fDep ; 
            string  sWid,sHgt,sDep ; 

            // Placement mode ends on every attempt, including ones that stop below on invalid
            // sizes.
            sx_bEdit = false; 

            sSelect = GetCurModel() ;
            GetCurModelSize(out sWid, out sHgt, out sDep);

            if (sWid == "" || sHgt == "" || sDep == "" )
            {
                MessageBox.Show("サイズが設定されていません。", "モデル配置：警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                FormControl_MainFrame.SetStatusText("配置モデルのサイズが設定されていません。");
                return;
            }

            fWid = 0; 
            // A non-zero status from the conversion ends the attempt with no message from this
            // method.
            if (Apli_Manager.StringToFloat(sWid, true, true, out fWid ) != 0 ) { return; }
            // A value for which the comparison with 1 returns VVL_TRUE is refused with the
            // under-1mm warning. The same check repeats for height and depth.
            if (VVL_VV.LT(fWid, 1) == VVL_IS.VVL_TRUE )
            {
                MessageBox.Show("1mm未満のサイズを設定しています。\r\n設定し直してください。", "モデルサイズ変更：警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                FormControl_MainFrame.SetStatusText("1mm未満のサイズを設定しています。設定し直してください。");
                return;
            }
            fHgt = 0; 
            if (Apli_Manager.StringToFloat(sHgt, true, true, out fHgt) != 0) { return; }
            if (VVL_VV.LT(fHgt, 1) == VVL_IS.VVL_TRUE)
            {
                MessageBox.Show("1mm未満のサイズを設定しています。\r\n設定し直してください。", "モデルサイズ変更：警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                FormControl_MainFrame.SetStatusText("1mm未満のサイズを設定しています。設定し直してください。");
                return;
            }
            fDep = 0; 
            if (Apli_Manager.StringToFloat(sDep, true, true, out fDep) != 0) { return; }
            if (VVL_VV.LT(fDep, 1) == VVL_IS.VVL_TRUE)
            {
                MessageBox.Show("1mm未満のサイズを設定しています。\r\n設定し直してください。", "モデルサイズ変更：警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                FormControl_MainFrame.SetStatusText("1mm未満のサイズを設定しています。設定し直してください。");
                return;
            }

            // Converts back from the ribbon's millimetres to the library's scale, the reverse of
            // ListBox1Click: 1235 becomes 1.235.
            fWid *= 0.001f; 
            fHgt *= 0.001f; 
            fDep *= 0.001f; 

            try
            {
                pdName.sString = sSelect;
                // iX and iY are the clicked clipping-plane coordinates, and a status of 0 means
                // the model was created.
                iStatus = Bridge_Library.Apli_LocateModel.Create(pdName,iX,iY,fWid,fHgt,fDep ) ;
                if (iStatus == 0)
                {
                    // After a successful placement the copy-model tree is rebuilt.
                    FormControl_CopyModel.Reset_Tree();
                    FormControl_MainFrame.SetStatusText("モデルを配置しました。");
                }
                else
                {
                    FormControl_MainFrame.SetStatusText("モデルを配置できませんでした。");
                }
             }
            catch
            {
                // Any exception from the library call ends with the same failure status as a
                // non-zero return.
                FormControl_MainFrame.SetStatusText("モデルを配置できませんでした。");
            }
         }
    } 
}
