namespace Viewer
{
    partial class Form_MainFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MainFrame));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_ReadFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_ReadPlan");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_LoadBatch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_SaveFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_OutHitReport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_OutputViewer");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_Menu_BackGround");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Setting");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_Menu_Help");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTab1 = new Infragistics.Win.UltraWinToolbars.RibbonTab("ribbon1");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup1 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Show_Reset");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup2 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Init");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Side");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Top");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Front");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup3 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Mouse_View");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Mouse_Pick");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup4 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup4");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_Grid");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_Model");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_ViewMode");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_ViewPoint");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_UpDown");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup5 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup5");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Image_File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Image_Clip");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup6 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup6");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Inspect_Tenkaizu");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTab2 = new Infragistics.Win.UltraWinToolbars.RibbonTab("ribbon5");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup7 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup1");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool1 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("Ribbon_Measure_List");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Measure_Step1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Measure_Step2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Measure_Clear");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup8 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup2");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Dis_Snap");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Dis_Opt2");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup9 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup3");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Angle_Opt1");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool4 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Angle_Opt2");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup10 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup4");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show1", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show2", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show3", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show4", "");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTab3 = new Infragistics.Win.UltraWinToolbars.RibbonTab("ribbon6");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup11 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Batch_Do");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Batch_DoFull");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup12 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Batch_Menu");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTab4 = new Infragistics.Win.UltraWinToolbars.RibbonTab("ribbon3");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup13 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_Menu");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup14 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup2");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_OpHit", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_OpNear", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_Overlap", "");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup15 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup3");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Hit_Item1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_State1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_Check");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_State2");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Hit_Item2");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup16 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup4");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("Ribbon_Hit_Combo");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerツール1");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup17 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup5");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_ShowHit", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_ShowDepth", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_All", "");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTab5 = new Infragistics.Win.UltraWinToolbars.RibbonTab("ribbon4");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup18 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup1");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool2 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("Ribbon_Model_List");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Model_Put");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup19 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("ribbonGroup2");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool3 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Model_Wid");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool4 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Model_Hgt");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool5 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Model_Dep");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool6 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Layer_Serch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_ReadFile");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Close");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_Menu_Help");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Help_Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Help_Version");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Help_Open");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Help_Version");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_ReadPlan");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_SaveFile");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_Setting");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_SaveBatch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_LoadBatch");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_State1");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_State2");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool7 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Hit_Item1");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool8 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Hit_Item2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_Menu");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool3 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("Ribbon_Model_List");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool9 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Model_Wid");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool10 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Model_Hgt");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool11 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Ribbon_Model_Dep");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool4 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("Ribbon_Measure_List");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Measure_Step1");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Measure_Step2");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Batch_Menu");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Model_Put");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool5 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Dis_Snap");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool6 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Dis_Opt2");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool7 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Angle_Opt1");
            Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool8 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Ribbon_Measure_Angle_Opt2");
            Infragistics.Win.ValueList valueList4 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_Check");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Batch_Do");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Side");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Top");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Front");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Mouse_View");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Mouse_Pick");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_Grid");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Grid_On");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Grid_Off");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Grid_On");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Grid_Off");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_Model");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Model_Smooth");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Model_Flat");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Model_Wire");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_ViewMode");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewMode_Pers");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewMode_Para");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_ViewPoint");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewPoint_S");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewPoint_L");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewMode_Pers");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewMode_Para");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewPoint_S");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_ViewPoint_L");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Show_UpDown");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_UpDown_Off");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_UpDown_On");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_UpDown_Off");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_UpDown_On");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Model_Smooth");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Model_Flat");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Show_Model_Wire");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_OpHit", "");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_OpNear", "");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_Overlap", "");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool3 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ControlContainerツール1");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_ShowHit", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_ShowDepth", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Hit_AllNoShow");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool4 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("Ribbon_Hit_Combo");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Image_File");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size4");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size5");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size4");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_File_Size5");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_NoHit", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_View_Image_Clip");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool92 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size4");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool93 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size5");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool94 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool95 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool96 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool97 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool98 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size4");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool99 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_Image_Clip_Size5");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool100 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Batch_DoFull");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool101 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Measure_Clear");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show1", "");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show2", "");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show3", "");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Measure_Show4", "");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool102 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Show_Reset");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ribbon_Hit_All", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool103 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_OutHitReport");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ribbon_Menu_BackGround");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool104 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_BackImageOn");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool105 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_BackImageOff");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool106 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_BackImageOn");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool107 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Buttonツール1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool108 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_BackImageOff");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool109 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Menu_OutputViewer");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool110 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_Inspect_Tenkaizu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool111 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RibbonMenu_Init");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool112 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Ribbon_View_ViewPoint_Init");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            this.Form1_Fill_Panel = new System.Windows.Forms.Panel();
            this.panel_Center = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.ultraSplitter2 = new Infragistics.Win.Misc.UltraSplitter();
            this.panel_Right = new System.Windows.Forms.Panel();
            this.panel_Right_Center = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel_Right_Down = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel_Right_Up = new System.Windows.Forms.Panel();
            this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
            this.panel_Left = new System.Windows.Forms.Panel();
            this.panel_Left_Center = new System.Windows.Forms.Panel();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.panel_Left_Down = new System.Windows.Forms.Panel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panel_Left_Up = new System.Windows.Forms.Panel();
            this.ultraSplitter3 = new Infragistics.Win.Misc.UltraSplitter();
            this.panel_Down = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._Form1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._Form1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Form1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Form1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.Form1_Fill_Panel.SuspendLayout();
            this.panel_Center.SuspendLayout();
            this.panel_Right.SuspendLayout();
            this.panel_Left.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // Form1_Fill_Panel
            // 
            this.Form1_Fill_Panel.Controls.Add(this.panel_Center);
            this.Form1_Fill_Panel.Controls.Add(this.ultraSplitter2);
            this.Form1_Fill_Panel.Controls.Add(this.panel_Right);
            this.Form1_Fill_Panel.Controls.Add(this.ultraSplitter1);
            this.Form1_Fill_Panel.Controls.Add(this.panel_Left);
            this.Form1_Fill_Panel.Controls.Add(this.ultraSplitter3);
            this.Form1_Fill_Panel.Controls.Add(this.panel_Down);
            this.Form1_Fill_Panel.Controls.Add(this.statusStrip1);
            this.Form1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.Form1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Form1_Fill_Panel.Location = new System.Drawing.Point(8, 197);
            this.Form1_Fill_Panel.Name = "Form1_Fill_Panel";
            this.Form1_Fill_Panel.Size = new System.Drawing.Size(1068, 391);
            this.Form1_Fill_Panel.TabIndex = 0;
            // 
            // panel_Center
            // 
            this.panel_Center.Controls.Add(this.comboBox1);
            this.panel_Center.Controls.Add(this.listBox1);
            this.panel_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Center.Location = new System.Drawing.Point(260, 0);
            this.panel_Center.Name = "panel_Center";
            this.panel_Center.Size = new System.Drawing.Size(548, 197);
            this.panel_Center.TabIndex = 8;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "干渉",
            "近傍",
            "被り"});
            this.comboBox1.Location = new System.Drawing.Point(162, 43);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(76, 20);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(244, 43);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(119, 76);
            this.listBox1.TabIndex = 5;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // ultraSplitter2
            // 
            this.ultraSplitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ultraSplitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraSplitter2.Location = new System.Drawing.Point(808, 0);
            this.ultraSplitter2.Name = "ultraSplitter2";
            this.ultraSplitter2.RestoreExtent = 250;
            this.ultraSplitter2.Size = new System.Drawing.Size(10, 197);
            this.ultraSplitter2.TabIndex = 7;
            // 
            // panel_Right
            // 
            this.panel_Right.Controls.Add(this.panel_Right_Center);
            this.panel_Right.Controls.Add(this.splitter2);
            this.panel_Right.Controls.Add(this.panel_Right_Down);
            this.panel_Right.Controls.Add(this.splitter1);
            this.panel_Right.Controls.Add(this.panel_Right_Up);
            this.panel_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_Right.Location = new System.Drawing.Point(818, 0);
            this.panel_Right.Name = "panel_Right";
            this.panel_Right.Size = new System.Drawing.Size(250, 197);
            this.panel_Right.TabIndex = 6;
            // 
            // panel_Right_Center
            // 
            this.panel_Right_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Right_Center.Location = new System.Drawing.Point(0, 75);
            this.panel_Right_Center.Name = "panel_Right_Center";
            this.panel_Right_Center.Size = new System.Drawing.Size(250, 51);
            this.panel_Right_Center.TabIndex = 4;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 126);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(250, 3);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // panel_Right_Down
            // 
            this.panel_Right_Down.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Right_Down.Location = new System.Drawing.Point(0, 129);
            this.panel_Right_Down.Name = "panel_Right_Down";
            this.panel_Right_Down.Size = new System.Drawing.Size(250, 68);
            this.panel_Right_Down.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 72);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(250, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel_Right_Up
            // 
            this.panel_Right_Up.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Right_Up.Location = new System.Drawing.Point(0, 0);
            this.panel_Right_Up.Name = "panel_Right_Up";
            this.panel_Right_Up.Size = new System.Drawing.Size(250, 72);
            this.panel_Right_Up.TabIndex = 0;
            // 
            // ultraSplitter1
            // 
            this.ultraSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ultraSplitter1.Location = new System.Drawing.Point(250, 0);
            this.ultraSplitter1.Name = "ultraSplitter1";
            this.ultraSplitter1.RestoreExtent = 250;
            this.ultraSplitter1.Size = new System.Drawing.Size(10, 197);
            this.ultraSplitter1.TabIndex = 5;
            // 
            // panel_Left
            // 
            this.panel_Left.Controls.Add(this.panel_Left_Center);
            this.panel_Left.Controls.Add(this.splitter4);
            this.panel_Left.Controls.Add(this.panel_Left_Down);
            this.panel_Left.Controls.Add(this.splitter3);
            this.panel_Left.Controls.Add(this.panel_Left_Up);
            this.panel_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_Left.Location = new System.Drawing.Point(0, 0);
            this.panel_Left.Name = "panel_Left";
            this.panel_Left.Size = new System.Drawing.Size(250, 197);
            this.panel_Left.TabIndex = 4;
            // 
            // panel_Left_Center
            // 
            this.panel_Left_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Left_Center.Location = new System.Drawing.Point(0, 66);
            this.panel_Left_Center.Name = "panel_Left_Center";
            this.panel_Left_Center.Size = new System.Drawing.Size(250, 63);
            this.panel_Left_Center.TabIndex = 5;
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter4.Location = new System.Drawing.Point(0, 129);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(250, 3);
            this.splitter4.TabIndex = 4;
            this.splitter4.TabStop = false;
            // 
            // panel_Left_Down
            // 
            this.panel_Left_Down.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Left_Down.Location = new System.Drawing.Point(0, 132);
            this.panel_Left_Down.Name = "panel_Left_Down";
            this.panel_Left_Down.Size = new System.Drawing.Size(250, 65);
            this.panel_Left_Down.TabIndex = 3;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 63);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(250, 3);
            this.splitter3.TabIndex = 2;
            this.splitter3.TabStop = false;
            // 
            // panel_Left_Up
            // 
            this.panel_Left_Up.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Left_Up.Location = new System.Drawing.Point(0, 0);
            this.panel_Left_Up.Name = "panel_Left_Up";
            this.panel_Left_Up.Size = new System.Drawing.Size(250, 63);
            this.panel_Left_Up.TabIndex = 0;
            // 
            // ultraSplitter3
            // 
            this.ultraSplitter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ultraSplitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraSplitter3.Location = new System.Drawing.Point(0, 197);
            this.ultraSplitter3.Name = "ultraSplitter3";
            this.ultraSplitter3.RestoreExtent = 157;
            this.ultraSplitter3.Size = new System.Drawing.Size(1068, 10);
            this.ultraSplitter3.TabIndex = 9;
            // 
            // panel_Down
            // 
            this.panel_Down.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Down.Location = new System.Drawing.Point(0, 207);
            this.panel_Down.Name = "panel_Down";
            this.panel_Down.Size = new System.Drawing.Size(1068, 157);
            this.panel_Down.TabIndex = 10;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4});
            this.statusStrip1.Location = new System.Drawing.Point(0, 364);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1068, 27);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(816, 22);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "コメント";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(79, 22);
            this.toolStripStatusLabel2.Text = "ステータス2";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(79, 22);
            this.toolStripStatusLabel3.Text = "ステータス3";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(79, 22);
            this.toolStripStatusLabel4.Text = "ステータス4";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "表示非透過16_24.bmp");
            this.imageList2.Images.SetKeyName(1, "非表示非透過16_24.bmp");
            this.imageList2.Images.SetKeyName(2, "表示透過16_24.bmp");
            this.imageList2.Images.SetKeyName(3, "非表示透過16_24.bmp");
            this.imageList2.Images.SetKeyName(4, "ルート16_24.bmp");
            this.imageList2.Images.SetKeyName(5, "データ16_24.bmp");
            this.imageList2.Images.SetKeyName(6, "アイテム16_24.bmp");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "フォルダ16.bmp");
            this.imageList1.Images.SetKeyName(1, "デスクトップ16.bmp");
            this.imageList1.Images.SetKeyName(2, "マイドキュメント16.bmp");
            this.imageList1.Images.SetKeyName(3, "マイコンピュータ16.bmp");
            this.imageList1.Images.SetKeyName(4, "ネットワーク.bmp");
            // 
            // _Form1_Toolbars_Dock_Area_Left
            // 
            this._Form1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._Form1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._Form1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._Form1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 197);
            this._Form1_Toolbars_Dock_Area_Left.Name = "_Form1_Toolbars_Dock_Area_Left";
            this._Form1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(8, 391);
            this._Form1_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.Ribbon.ApplicationMenu.FooterToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.InstanceProps.IsFirstInGroup = true;
            this.ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            popupMenuTool1,
            buttonTool8,
            popupMenuTool2});
            this.ultraToolbarsManager1.Ribbon.ApplicationMenuButtonImage = global::BridgeViewer.Properties.Resources.AXELViewerImage;
            ribbonTab1.Caption = "ホーム";
            ribbonGroup1.Caption = "表示更新";
            buttonTool9.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9});
            ribbonGroup2.Caption = "視点設定";
            buttonTool10.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool11.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool12.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool13.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13});
            ribbonGroup3.Caption = "マウス操作";
            buttonTool14.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool15.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool14,
            buttonTool15});
            ribbonGroup4.Caption = "表示設定";
            popupMenuTool3.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            popupMenuTool4.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            popupMenuTool5.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            popupMenuTool6.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            popupMenuTool7.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool3,
            popupMenuTool4,
            popupMenuTool5,
            popupMenuTool6,
            popupMenuTool7});
            ribbonGroup5.Caption = "画像出力";
            popupMenuTool8.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            popupMenuTool9.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool8,
            popupMenuTool9});
            ribbonGroup6.Caption = "システム連携";
            buttonTool16.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool16});
            ribbonTab1.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroup1,
            ribbonGroup2,
            ribbonGroup3,
            ribbonGroup4,
            ribbonGroup5,
            ribbonGroup6});
            ribbonTab2.Caption = "寸法計測";
            ribbonGroup7.Caption = "計測メニュー";
            buttonTool17.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool18.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool19.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupGalleryTool1,
            buttonTool17,
            buttonTool18,
            buttonTool19});
            ribbonGroup8.Caption = "計測オプション(距離)";
            ribbonGroup8.LayoutDirection = Infragistics.Win.UltraWinToolbars.RibbonGroupToolLayoutDirection.Horizontal;
            ribbonGroup8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool1,
            comboBoxTool2});
            ribbonGroup9.Caption = "計測オプション(角度)";
            ribbonGroup9.LayoutDirection = Infragistics.Win.UltraWinToolbars.RibbonGroupToolLayoutDirection.Horizontal;
            ribbonGroup9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool3,
            comboBoxTool4});
            ribbonGroup10.Caption = "表示オプション(共通)";
            stateButtonTool1.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            stateButtonTool2.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            stateButtonTool3.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            stateButtonTool4.InstanceProps.IsFirstInGroup = true;
            stateButtonTool4.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4});
            ribbonTab2.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroup7,
            ribbonGroup8,
            ribbonGroup9,
            ribbonGroup10});
            ribbonTab3.Caption = "アニメーション";
            ribbonGroup11.Caption = "実行メニュー";
            buttonTool20.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool21.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21});
            ribbonGroup12.Caption = "編集メニュー";
            buttonTool22.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool22});
            ribbonTab3.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroup11,
            ribbonGroup12});
            ribbonTab4.Caption = "干渉表示";
            ribbonGroup13.Caption = "ツリー";
            ribbonGroup13.LayoutDirection = Infragistics.Win.UltraWinToolbars.RibbonGroupToolLayoutDirection.Horizontal;
            buttonTool23.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup13.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool23});
            ribbonGroup14.Caption = "表示対象選択";
            stateButtonTool5.Checked = true;
            stateButtonTool5.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            stateButtonTool6.Checked = true;
            stateButtonTool6.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            stateButtonTool7.Checked = true;
            stateButtonTool7.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool5,
            stateButtonTool6,
            stateButtonTool7});
            ribbonGroup15.Caption = "被干渉部材ツリーから順次選択";
            ribbonGroup15.LayoutDirection = Infragistics.Win.UltraWinToolbars.RibbonGroupToolLayoutDirection.Horizontal;
            buttonTool24.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool25.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            buttonTool26.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            textBoxTool1,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            textBoxTool2});
            ribbonGroup16.Caption = "干渉部材を干渉深さ順リストから選択";
            controlContainerTool1.ControlName = "comboBox1";
            controlContainerTool1.InstanceProps.Width = 110;
            controlContainerTool2.ControlName = "listBox1";
            controlContainerTool2.InstanceProps.Width = 119;
            ribbonGroup16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            controlContainerTool1,
            controlContainerTool2});
            ribbonGroup17.Caption = "表示調整";
            stateButtonTool8.Checked = true;
            stateButtonTool8.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;
            stateButtonTool8.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.CheckBox;
            stateButtonTool9.Checked = true;
            stateButtonTool9.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Normal;
            stateButtonTool9.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.CheckBox;
            stateButtonTool10.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.CheckBox;
            ribbonGroup17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10});
            ribbonTab4.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroup13,
            ribbonGroup14,
            ribbonGroup15,
            ribbonGroup16,
            ribbonGroup17});
            ribbonTab5.Caption = "モデル配置";
            ribbonGroup18.Caption = "配置メニュー";
            buttonTool27.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupGalleryTool2,
            buttonTool27});
            ribbonGroup19.Caption = "配置オプション";
            ribbonGroup19.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            textBoxTool3,
            textBoxTool4,
            textBoxTool5});
            ribbonTab5.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            ribbonGroup18,
            ribbonGroup19});
            this.ultraToolbarsManager1.Ribbon.NonInheritedRibbonTabs.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonTab[] {
            ribbonTab1,
            ribbonTab2,
            ribbonTab3,
            ribbonTab4,
            ribbonTab5});
            this.ultraToolbarsManager1.Ribbon.Visible = true;
            this.ultraToolbarsManager1.SettingsKey = "Form_MainFrame.ultraToolbarsManager1";
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            textBoxTool6.SharedPropsInternal.Caption = "キー";
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            buttonTool28.SharedPropsInternal.Caption = "ファイルを開く";
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            buttonTool29.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            buttonTool29.SharedPropsInternal.Caption = "AXEL ビューワの終了";
            buttonTool29.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            popupMenuTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            popupMenuTool10.SharedPropsInternal.Caption = "ヘルプ";
            popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool30,
            buttonTool31});
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            buttonTool32.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            buttonTool32.SharedPropsInternal.Caption = "ヘルプを開く";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            buttonTool33.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            buttonTool33.SharedPropsInternal.Caption = "バージョン情報";
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            buttonTool34.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            buttonTool34.SharedPropsInternal.Caption = "プランを開く";
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            buttonTool35.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            buttonTool35.SharedPropsInternal.Caption = "プラン保存";
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            buttonTool36.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            buttonTool36.SharedPropsInternal.Caption = "全体設定";
            buttonTool37.SharedPropsInternal.Caption = "バッチファイル保存";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            buttonTool38.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            buttonTool38.SharedPropsInternal.Caption = "アニメーション実行";
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            buttonTool39.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            buttonTool39.SharedPropsInternal.Caption = "前へ";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            buttonTool40.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            buttonTool40.SharedPropsInternal.Caption = "次へ";
            textBoxTool7.SharedPropsInternal.Caption = "\u3000干渉部材\u3000";
            textBoxTool8.SharedPropsInternal.Caption = "被干渉部材";
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            buttonTool41.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            buttonTool41.SharedPropsInternal.Caption = "表示";
            popupGalleryTool3.ItemStyle = Infragistics.Win.UltraWinToolbars.ItemStyle.ImageOnly;
            popupGalleryTool3.SharedPropsInternal.Caption = "モデル一覧";
            textBoxTool9.SharedPropsInternal.Caption = "幅\u3000 (mm)";
            textBoxTool10.SharedPropsInternal.Caption = "高さ (mm)";
            textBoxTool11.SharedPropsInternal.Caption = "奥行 (mm)";
            popupGalleryTool4.ItemStyle = Infragistics.Win.UltraWinToolbars.ItemStyle.ImageOnly;
            popupGalleryTool4.SharedPropsInternal.Caption = "計測タイプ";
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            buttonTool42.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            buttonTool42.SharedPropsInternal.Caption = "1点目 選択";
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            buttonTool43.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            buttonTool43.SharedPropsInternal.Caption = "2点目 選択";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            buttonTool44.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            buttonTool44.SharedPropsInternal.Caption = "表示";
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            buttonTool45.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            buttonTool45.SharedPropsInternal.Caption = "配置位置 選択";
            comboBoxTool5.SharedPropsInternal.Caption = "スナップ";
            comboBoxTool5.ValueList = valueList1;
            comboBoxTool6.SharedPropsInternal.Caption = "垂線距離";
            comboBoxTool6.ValueList = valueList2;
            comboBoxTool7.SharedPropsInternal.Caption = "計測対象";
            comboBoxTool7.ValueList = valueList3;
            comboBoxTool8.SharedPropsInternal.Caption = "計測条件";
            comboBoxTool8.ValueList = valueList4;
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            buttonTool46.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            buttonTool46.SharedPropsInternal.Caption = "確認 済み";
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            buttonTool47.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool47.SharedPropsInternal.Caption = "実行";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            buttonTool48.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            buttonTool48.SharedPropsInternal.Caption = "正面";
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            buttonTool49.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            buttonTool49.SharedPropsInternal.Caption = "平面";
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            buttonTool50.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            buttonTool50.SharedPropsInternal.Caption = "断面";
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            buttonTool51.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            buttonTool51.SharedPropsInternal.Caption = "視点";
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            buttonTool52.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            buttonTool52.SharedPropsInternal.Caption = "選択";
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            popupMenuTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            popupMenuTool11.SharedPropsInternal.Caption = "グリッド";
            popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool53,
            buttonTool54});
            buttonTool55.SharedPropsInternal.Caption = "グリッドOn";
            buttonTool56.SharedPropsInternal.Caption = "グリッドOff";
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            popupMenuTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            popupMenuTool12.SharedPropsInternal.Caption = "形状設定";
            popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool57,
            buttonTool58,
            buttonTool59});
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            popupMenuTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            popupMenuTool13.SharedPropsInternal.Caption = "投影設定";
            popupMenuTool13.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool60,
            buttonTool61});
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            popupMenuTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            popupMenuTool14.SharedPropsInternal.Caption = "視野角度";
            popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool62,
            buttonTool63});
            buttonTool64.SharedPropsInternal.Caption = "パース";
            buttonTool65.SharedPropsInternal.Caption = "平行投影";
            buttonTool66.SharedPropsInternal.Caption = "視野角小";
            buttonTool67.SharedPropsInternal.Caption = "視野角大";
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            popupMenuTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            popupMenuTool15.SharedPropsInternal.Caption = "画面反転";
            popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool68,
            buttonTool69});
            buttonTool70.SharedPropsInternal.Caption = "反転解除";
            buttonTool71.SharedPropsInternal.Caption = "上下反転";
            buttonTool72.SharedPropsInternal.Caption = "スムース表示";
            buttonTool73.SharedPropsInternal.Caption = "フラット表示";
            buttonTool74.SharedPropsInternal.Caption = "ワイヤー表示";
            stateButtonTool11.Checked = true;
            appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
            stateButtonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
            stateButtonTool11.SharedPropsInternal.Caption = "干渉";
            stateButtonTool12.Checked = true;
            appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
            stateButtonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
            stateButtonTool12.SharedPropsInternal.Caption = "近傍";
            stateButtonTool13.Checked = true;
            appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
            stateButtonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            stateButtonTool13.SharedPropsInternal.Caption = "被り";
            controlContainerTool3.ControlName = "listBox1";
            controlContainerTool3.SharedPropsInternal.Width = 119;
            stateButtonTool14.Checked = true;
            stateButtonTool14.SharedPropsInternal.Caption = "干渉位置を表示";
            stateButtonTool14.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.CheckBox;
            stateButtonTool15.Checked = true;
            stateButtonTool15.SharedPropsInternal.Caption = "干渉距離を表示";
            stateButtonTool15.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.CheckBox;
            buttonTool75.SharedPropsInternal.Caption = "対象外 非表示";
            controlContainerTool4.ControlName = "comboBox1";
            controlContainerTool4.SharedPropsInternal.AllowMultipleInstances = true;
            controlContainerTool4.SharedPropsInternal.Caption = "対象";
            controlContainerTool4.SharedPropsInternal.Width = 110;
            popupMenuTool16.AllowTearaway = true;
            popupMenuTool16.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            popupMenuTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance32;
            popupMenuTool16.SharedPropsInternal.Caption = "ファイル";
            popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool76,
            buttonTool77,
            buttonTool78,
            buttonTool79,
            buttonTool80,
            buttonTool81});
            buttonTool82.SharedPropsInternal.Caption = "画面サイズ";
            buttonTool83.SharedPropsInternal.Caption = "320＊240";
            buttonTool84.SharedPropsInternal.Caption = "640＊480";
            buttonTool85.SharedPropsInternal.Caption = "800＊600";
            buttonTool86.SharedPropsInternal.Caption = "1024＊768";
            buttonTool87.SharedPropsInternal.Caption = "1600＊1200";
            stateButtonTool16.Checked = true;
            stateButtonTool16.SharedPropsInternal.Caption = "選択中の干渉/被干渉部材以外を透過表示";
            stateButtonTool16.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.CheckBox;
            popupMenuTool17.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
            popupMenuTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
            popupMenuTool17.SharedPropsInternal.Caption = "クリップ ボード";
            popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool88,
            buttonTool89,
            buttonTool90,
            buttonTool91,
            buttonTool92,
            buttonTool93});
            buttonTool94.SharedPropsInternal.Caption = "画面サイズ";
            buttonTool95.SharedPropsInternal.Caption = "320＊240";
            buttonTool96.SharedPropsInternal.Caption = "640＊480";
            buttonTool97.SharedPropsInternal.Caption = "800＊600";
            buttonTool98.SharedPropsInternal.Caption = "1024＊768";
            buttonTool99.SharedPropsInternal.Caption = "1600＊1200";
            appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
            buttonTool100.SharedPropsInternal.AppearancesSmall.Appearance = appearance34;
            buttonTool100.SharedPropsInternal.Caption = "全画面 実行";
            appearance35.Image = ((object)(resources.GetObject("appearance35.Image")));
            buttonTool101.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
            buttonTool101.SharedPropsInternal.Caption = "クリア";
            appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
            stateButtonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            stateButtonTool17.SharedPropsInternal.Caption = "2点";
            appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
            stateButtonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
            stateButtonTool18.SharedPropsInternal.Caption = "垂直";
            appearance38.Image = ((object)(resources.GetObject("appearance38.Image")));
            stateButtonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            stateButtonTool19.SharedPropsInternal.Caption = "距離";
            appearance39.Image = ((object)(resources.GetObject("appearance39.Image")));
            stateButtonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance39;
            stateButtonTool20.SharedPropsInternal.Caption = "角度";
            appearance40.Image = ((object)(resources.GetObject("appearance40.Image")));
            buttonTool102.SharedPropsInternal.AppearancesSmall.Appearance = appearance40;
            buttonTool102.SharedPropsInternal.Caption = "更新";
            stateButtonTool21.SharedPropsInternal.Caption = "対象外を全透過表示";
            stateButtonTool21.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.CheckBox;
            appearance41.Image = ((object)(resources.GetObject("appearance41.Image")));
            buttonTool103.SharedPropsInternal.AppearancesSmall.Appearance = appearance41;
            buttonTool103.SharedPropsInternal.Caption = "干渉レポート用画像出力";
            appearance42.Image = ((object)(resources.GetObject("appearance42.Image")));
            popupMenuTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance42;
            popupMenuTool18.SharedPropsInternal.Caption = "背景イメージ";
            popupMenuTool18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool104,
            buttonTool105});
            appearance43.Image = ((object)(resources.GetObject("appearance43.Image")));
            buttonTool106.SharedPropsInternal.AppearancesSmall.Appearance = appearance43;
            buttonTool106.SharedPropsInternal.Caption = "設定";
            buttonTool106.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool107.SharedPropsInternal.Caption = "Buttonツール1";
            appearance44.Image = ((object)(resources.GetObject("appearance44.Image")));
            buttonTool108.SharedPropsInternal.AppearancesSmall.Appearance = appearance44;
            buttonTool108.SharedPropsInternal.Caption = "削除";
            buttonTool108.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance45.Image = ((object)(resources.GetObject("appearance45.Image")));
            buttonTool109.SharedPropsInternal.AppearancesSmall.Appearance = appearance45;
            buttonTool109.SharedPropsInternal.Caption = "データ一体ビューアの出力";
            buttonTool110.SharedPropsInternal.Caption = "展開図 表示";
            buttonTool111.SharedPropsInternal.Caption = "初期視点";
            appearance46.Image = ((object)(resources.GetObject("appearance46.Image")));
            buttonTool112.SharedPropsInternal.AppearancesSmall.Appearance = appearance46;
            buttonTool112.SharedPropsInternal.Caption = "初期";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            textBoxTool6,
            buttonTool28,
            buttonTool29,
            popupMenuTool10,
            buttonTool32,
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36,
            buttonTool37,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            textBoxTool7,
            textBoxTool8,
            buttonTool41,
            popupGalleryTool3,
            textBoxTool9,
            textBoxTool10,
            textBoxTool11,
            popupGalleryTool4,
            buttonTool42,
            buttonTool43,
            buttonTool44,
            buttonTool45,
            comboBoxTool5,
            comboBoxTool6,
            comboBoxTool7,
            comboBoxTool8,
            buttonTool46,
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50,
            buttonTool51,
            buttonTool52,
            popupMenuTool11,
            buttonTool55,
            buttonTool56,
            popupMenuTool12,
            popupMenuTool13,
            popupMenuTool14,
            buttonTool64,
            buttonTool65,
            buttonTool66,
            buttonTool67,
            popupMenuTool15,
            buttonTool70,
            buttonTool71,
            buttonTool72,
            buttonTool73,
            buttonTool74,
            stateButtonTool11,
            stateButtonTool12,
            stateButtonTool13,
            controlContainerTool3,
            stateButtonTool14,
            stateButtonTool15,
            buttonTool75,
            controlContainerTool4,
            popupMenuTool16,
            buttonTool82,
            buttonTool83,
            buttonTool84,
            buttonTool85,
            buttonTool86,
            buttonTool87,
            stateButtonTool16,
            popupMenuTool17,
            buttonTool94,
            buttonTool95,
            buttonTool96,
            buttonTool97,
            buttonTool98,
            buttonTool99,
            buttonTool100,
            buttonTool101,
            stateButtonTool17,
            stateButtonTool18,
            stateButtonTool19,
            stateButtonTool20,
            buttonTool102,
            stateButtonTool21,
            buttonTool103,
            popupMenuTool18,
            buttonTool106,
            buttonTool107,
            buttonTool108,
            buttonTool109,
            buttonTool110,
            buttonTool111,
            buttonTool112});
            this.ultraToolbarsManager1.AfterToolExitEditMode += new Infragistics.Win.UltraWinToolbars.AfterToolExitEditModeEventHandler(this.ultraToolbarsManager1_AfterToolExitEditMode);
            this.ultraToolbarsManager1.BeforeRibbonTabSelected += new Infragistics.Win.UltraWinToolbars.BeforeRibbonTabSelectedEventHandler(this.ultraToolbarsManager1_BeforeRibbonTabSelected);
            this.ultraToolbarsManager1.GalleryToolItemClick += new Infragistics.Win.UltraWinToolbars.GalleryToolItemEventHandler(this.ultraToolbarsManager1_GalleryToolItemClick);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            // 
            // _Form1_Toolbars_Dock_Area_Right
            // 
            this._Form1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._Form1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._Form1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._Form1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1076, 197);
            this._Form1_Toolbars_Dock_Area_Right.Name = "_Form1_Toolbars_Dock_Area_Right";
            this._Form1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(8, 391);
            this._Form1_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Form1_Toolbars_Dock_Area_Top
            // 
            this._Form1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._Form1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._Form1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._Form1_Toolbars_Dock_Area_Top.Name = "_Form1_Toolbars_Dock_Area_Top";
            this._Form1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1084, 197);
            this._Form1_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Form1_Toolbars_Dock_Area_Bottom
            // 
            this._Form1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Form1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._Form1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._Form1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Form1_Toolbars_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            this._Form1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 588);
            this._Form1_Toolbars_Dock_Area_Bottom.Name = "_Form1_Toolbars_Dock_Area_Bottom";
            this._Form1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1084, 8);
            this._Form1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // Form_MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 596);
            this.Controls.Add(this.Form1_Fill_Panel);
            this.Controls.Add(this._Form1_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._Form1_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._Form1_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._Form1_Toolbars_Dock_Area_Top);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_MainFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AXEL ビューワ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_MainFrame_FormClosing);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.Resize += new System.EventHandler(this.Form_MainFrame_Resize);
            this.Form1_Fill_Panel.ResumeLayout(false);
            this.Form1_Fill_Panel.PerformLayout();
            this.panel_Center.ResumeLayout(false);
            this.panel_Right.ResumeLayout(false);
            this.panel_Left.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Top;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.ImageList imageList1;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ImageList imageList2;
        internal System.Windows.Forms.Panel panel_Left;
        internal System.Windows.Forms.Panel panel_Center;
        internal System.Windows.Forms.Panel panel_Right;
        internal System.Windows.Forms.Panel panel_Right_Center;
        internal System.Windows.Forms.Panel panel_Right_Down;
        internal System.Windows.Forms.Panel panel_Right_Up;
        internal Infragistics.Win.Misc.UltraSplitter ultraSplitter1;
        internal Infragistics.Win.Misc.UltraSplitter ultraSplitter2;
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        internal System.Windows.Forms.Panel panel_Left_Center;
        private System.Windows.Forms.Splitter splitter4;
        internal System.Windows.Forms.Panel panel_Left_Down;
        internal System.Windows.Forms.Panel panel_Left_Up;
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        internal System.Windows.Forms.ListBox listBox1;
        internal System.Windows.Forms.ComboBox comboBox1;
        internal System.Windows.Forms.Panel panel_Down;
        internal Infragistics.Win.Misc.UltraSplitter ultraSplitter3;
        internal System.Windows.Forms.Panel Form1_Fill_Panel;
        internal System.Windows.Forms.Splitter splitter2;
        internal System.Windows.Forms.Splitter splitter1;
        internal System.Windows.Forms.Splitter splitter3;
    }
}
