/*
 * Runs the main MDI window of the application: it reads three per-user XML settings files
 * (environment, add-in tools and window state) while it is built, can show a splash screen during
 * that time, and then hosts child entry forms that are chosen through the form trees of a category
 * selector. The working data lives in inputData, and startInputData holds a snapshot taken at the
 * last new, open or save; comparing the two decides whether a save prompt appears. Each operation
 * that replaces the data calls PreProcessJobChange first and PreProcessJobStart after the new data
 * is in place, and both use SetInputDataToAllWindows or UpdateInputDataFromAllWindows to sync the
 * parent and the children. Child forms report status text, progress, edit state and tree refresh
 * requests through events, which the parent wires when a child is activated. Closing by menu or by
 * the close button goes through WndProc, which runs the exit checks and then writes the three
 * settings files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using OBDENOR.Common.Basic;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.WinControl.Extra;

namespace OBDENOR.Common.Boundary.Extra {
  /// <summary>
  /// 本システム標準の親フォームクラスを提供します。
  /// </summary>
  public partial class OBDENORParentForm : Form {
    /// <summary>
    /// プロパティに使用するカテゴリ
    /// </summary>
    private const string indicateCategoryName = "表示";

    /// <summary>
    /// プロパティに使用するカテゴリ
    /// </summary>
    private const string actionCategoryName = "動作";

    /// <summary>
    /// プロパティに使用する説明
    /// </summary>
    private const string canNotSelectNodeDescription = "カテゴリツリーの進入禁止ノードに表示するイメージを取得又は設定します。";

    /// <summary>
    /// プロパティに使用する説明
    /// </summary>
    private const string canSelectWithWarningNodeDescription = "カテゴリツリーの警告ノードに表示するイメージを取得又は設定します。";

    /// <summary>
    /// プロパティに使用する説明
    /// </summary>
    private const string isShowExitDialogDescription = "終了メッセージを表示するかどうかを取得又は設定します。";

    /// <summary>
    /// Closeボタンクリック
    /// </summary>
    private const int WM_SYSCOMMAND = 0x112;

    /// <summary>
    /// 閉じるボタンが押された時
    /// </summary>
    private const int SC_CLOSE = 0xF060;

    /// <summary>
    /// プロパティ名
    /// </summary>
    private const string canNotSelectKey = @"CanNotSelect";

    /// <summary>
    /// プロパティ名
    /// </summary>
    private const string canSelectWithWarningKey = @"CanSelectWithWarning";

    /// <summary>
    /// 環境設定ファイル名
    /// </summary>
    private const string envFileName = "Environment.config";

    /// <summary>
    /// 外部連携ツール設定ファイル名
    /// </summary>
    private const string toolFileName = "AddInTool.config";

    /// <summary>
    /// フォーム設定情報設定ファイル名
    /// </summary>
    private const string formStateFileName = "FormState.config";

    /// <summary>
    /// 既定のパス名
    /// </summary>
    private const string defPathName = @"C:\";

    /// <summary>
    /// データファイル名文字列
    /// </summary>
    private const string dataFilesString = "Data Files";

    /// <summary>
    /// 保持できる検討ファイルの最大値
    /// </summary>
    private const int maxRecentFileCount = 10;

    /// <summary>
    /// These texts are read from OBDENORParentFormSub once, when the class is first used. The
    /// handlers below pass them to SetStatusMessage and to the message box helpers.
    /// </summary>
    private static readonly string exitTitle = OBDENORParentFormSub.ExitTitle;
    private static readonly string errTitle = OBDENORParentFormSub.ErrorTitle;

    private static readonly string exitMes = OBDENORParentFormSub.ExitMes;

    private static readonly string dirExistErrorMes = OBDENORParentFormSub.DirExistErrorMes;

    private static readonly string editorNotSetErrorMes = OBDENORParentFormSub.EditorNotSetErrorMes;

    /// <summary>
    /// ShowDataSaveMessageBox joins the change text and the save question with a line break under
    /// this title.
    /// </summary>
    private static readonly string dataSaveTitle = OBDENORParentFormSub.DataSaveTitle;
    private static readonly string dataChangeMes = OBDENORParentFormSub.DataChangeMes;
    private static readonly string dataSaveMes = OBDENORParentFormSub.DataSaveMes;

    private static readonly string newDataString = OBDENORParentFormSub.NewDataString;

    /// <summary>
    /// Each operation has a cancel, end and error text. PreProcessJobChange receives the cancel and
    /// error pair of the operation it guards.
    /// </summary>
    private static readonly string mesNewCancel = OBDENORParentFormSub.NewCancelMes;

    private static readonly string mesNewEnd = OBDENORParentFormSub.NewEndMes;

    private static readonly string mesNewError = OBDENORParentFormSub.NewErrorMes;

    private static readonly string mesOpenCancel = OBDENORParentFormSub.OpenCancelMes;

    private static readonly string mesOpenEnd = OBDENORParentFormSub.OpenEndMes;

    private static readonly string mesOpenError = OBDENORParentFormSub.OpenErrorMes;

    private static readonly string mesOpenExecute = OBDENORParentFormSub.OpenExecuteMes;

    private static readonly string mesSaveCancel = OBDENORParentFormSub.SaveCancelMes;

    private static readonly string mesSaveEnd = OBDENORParentFormSub.SaveEndMes;

    private static readonly string mesSaveError = OBDENORParentFormSub.SaveErrorMes;

    private static readonly string mesSaveExecute = OBDENORParentFormSub.SaveExecuteMes;

    private static readonly string mesOpenEditorCancel = OBDENORParentFormSub.OpenEditorCancelMes;

    private static readonly string mesOpenEditorEnd = OBDENORParentFormSub.OpenEditorEndMes;

    private static readonly string mesOpenEditorError = OBDENORParentFormSub.OpenEditorErrorMes;

    private static readonly string mesOpenAppCancel = OBDENORParentFormSub.OpenAppCancelMes;

    private static readonly string mesOpenAppEnd = OBDENORParentFormSub.OpenAppEndMes;
    
    private static readonly string mesOpenAppError = OBDENORParentFormSub.OpenAppErrorMes;

    private static readonly string mesExitCancel = OBDENORParentFormSub.ExitCancelMes;

    private static readonly string mesEditorSetCancel = OBDENORParentFormSub.EditorSetCancelMes;

    private static readonly string mesEditorSetEnd = OBDENORParentFormSub.EditorSetEndMes;
    
    private static readonly string mesSplashSetCancel = OBDENORParentFormSub.SplashSetCancelMes;
    
    private static readonly string mesSplashSetEnd = OBDENORParentFormSub.SplashSetEndMes;
    
    private static readonly string mesToolSetCancel = OBDENORParentFormSub.ToolSetCancelMes;

    private static readonly string mesToolSetEnd = OBDENORParentFormSub.ToolSetEndMes;
    
    private static readonly string mesToolGoCancel = OBDENORParentFormSub.ToolGoCancelMes;

    private static readonly string mesToolGoEnd = OBDENORParentFormSub.ToolGoEndMes;

    private static readonly string mesToolGoError = OBDENORParentFormSub.ToolGoErrorMes;

    /// <summary>
    /// The controls are protected so that subclasses can add items or change them.
    /// InitializeComponent creates them and attaches all of the event handlers.
    /// </summary>
    protected MenuStrip menuMain;
    protected ToolStripMenuItem menuFile;
    protected ToolStripMenuItem menuEdit;
    protected ToolStripMenuItem menuEnv;
    protected ToolStripMenuItem menuTool;
    protected ToolStripMenuItem menuWindow;
    protected ToolStripMenuItem menuHelp;

    protected ToolStripMenuItem menuFileNew;
    protected ToolStripMenuItem menuFileOpen;
    protected ToolStripMenuItem menuFileSave;
    protected ToolStripMenuItem menuFileSaveAs;
    protected ToolStripSeparator menuFileBar1;
    protected ToolStripMenuItem menuFileOpenEditor;
    protected ToolStripMenuItem menuFileOpenApp;
    protected ToolStripSeparator menuFileBar2;
    protected ToolStripMenuItem menuFileExit;
    protected ToolStripMenuItem menuEditCut;
    protected ToolStripMenuItem menuEditCopy;
    protected ToolStripMenuItem menuEditPaste;
    protected ToolStripMenuItem menuEditDelete;
    protected ToolStripMenuItem menuEnvSetEditor;
    protected ToolStripMenuItem menuEnvSetSplash;
    protected ToolStripMenuItem menuToolSetAddin;
    protected ToolStripMenuItem menuWindowCascade;
    protected ToolStripMenuItem menuWindowTileHorizontal;
    protected ToolStripMenuItem menuWindowTileVertical;
    protected ToolStripMenuItem menuHelpApp;
    protected ToolStripSeparator menuHelpBar1;
    protected ToolStripMenuItem menuHelpAbout;

    protected ToolStrip toolBarMainMenu;
    protected ToolStripButton buttonFileNew;
    protected ToolStripButton buttonFileOpen;
    protected ToolStripButton buttonFileSave;
    protected ToolStripSeparator buttonSep1;
    protected ToolStripButton buttonEditCut;
    protected ToolStripButton buttonEditCopy;
    protected ToolStripButton buttonEditPaste;
    protected ToolStripButton buttonEditDelete;
    protected ToolStripSeparator buttonSep2;
    protected ToolStripButton buttonEnvSetEditor;
    protected ToolStripSeparator buttonSep3;
    protected ToolStripButton buttonToolSetAddin;
    protected ToolStripSeparator buttonSep4;
    protected ToolStripButton buttonWindowCascade;
    protected ToolStripButton buttonWindowTileHorizontal;
    protected ToolStripButton buttonWindowTileVertical;
    protected ToolStripSeparator buttonSep5;
    protected ToolStripButton buttonHelpApp;

    protected StatusStrip statusMain;
    protected ToolStripStatusLabel statusMessage;
    protected ToolStripProgressBar statusProgress;

    protected OpenFileDialog dialogOpenEditor;
    protected OpenFileDialog dialogOpenApp;
    protected OpenFileDialog dialogSetEditor;

    protected SaveFileDialog dialogDataSave;
    protected OpenFileDialog dialogDataOpen;

    protected CategorySelector categorySelector;
    protected Splitter splitterArea;

    protected ImageList imageFormTreeView;

    private ImageList imageTreeNodeSelect;

    /// <summary>
    /// Holds the status text the designer gives the label. SetStatusMessage() puts it back whenever
    /// the status is reset.
    /// </summary>
    private readonly string defStatusMes;
    /// <summary>
    /// Captured in OnFormLoad. UpdateTitle always starts from this text, so calling it repeatedly
    /// does not keep appending file names.
    /// </summary>
    private string initialTitle;
    private readonly string newLine = Environment.NewLine;
    private bool isShowExitDialog;
    /// <summary>
    /// Holds the last file chosen in either the editor dialog or the program dialog. Both dialogs
    /// share it, so each one opens where the other left off.
    /// </summary>
    private string openFilePath;
    /// <summary>
    /// Stays false until OnFormLoad ends. UpdateFormStateConfig ignores Move and Resize events
    /// until then.
    /// </summary>
    private bool isInitialized;
    /// <summary>
    /// PreProcessJobStart keeps this false while it selects the first tree node. This stops the
    /// tree handlers from pushing data or reselecting nodes during that step.
    /// </summary>
    private bool isJobStarted;
    private EnvironmentData envConfig;
    private AddInToolData toolConfig;
    private FormStateData formStateConfig;
    /// <summary>
    /// These two types drive Activator.CreateInstance and XmlSerializer, so a subclass can supply
    /// derived settings and data classes.
    /// </summary>
    private Type envConfigType;
    private Type inputDataType;

    /// <summary>
    /// Holds the image the designer puts on the status label. The constructor removes it from the
    /// label, and it is shown again only for error messages.
    /// </summary>
    private Image errImage;

    /// <summary>
    /// Holds the history items and the trailing separator that are currently inserted in the File
    /// menu. The next rebuild removes exactly these items.
    /// </summary>
    private List<ToolStripItem> recentFileItemList;

    /// <summary>
    /// Holds the snapshot of the data at the last new, open or save. A null value means no job has
    /// started: the save commands stay disabled and the exit check is skipped.
    /// </summary>
    private InputData startInputData;
    /// <summary>
    /// Holds the working data. UpdateInputDataFromAllWindows fills it from the screens before it is
    /// saved or compared with startInputData.
    /// </summary>
    private InputData inputData;

    /// <summary>
    /// Dispose メソッドのオーバーライド
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing) {
      // components owns the two image lists created in InitializeComponent, so disposing it
      // releases them as well.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OBDENORParentForm));
      this.menuMain = new System.Windows.Forms.MenuStrip();
      this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileBar1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileOpenEditor = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileOpenApp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileBar2 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditCut = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEnv = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEnvSetEditor = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEnvSetSplash = new System.Windows.Forms.ToolStripMenuItem();
      this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
      this.menuToolSetAddin = new System.Windows.Forms.ToolStripMenuItem();
      this.menuWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.menuWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
      this.menuWindowTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
      this.menuWindowTileVertical = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpApp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpBar1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.toolBarMainMenu = new System.Windows.Forms.ToolStrip();
      this.buttonFileNew = new System.Windows.Forms.ToolStripButton();
      this.buttonFileOpen = new System.Windows.Forms.ToolStripButton();
      this.buttonFileSave = new System.Windows.Forms.ToolStripButton();
      this.buttonSep1 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonEditCut = new System.Windows.Forms.ToolStripButton();
      this.buttonEditCopy = new System.Windows.Forms.ToolStripButton();
      this.buttonEditPaste = new System.Windows.Forms.ToolStripButton();
      this.buttonEditDelete = new System.Windows.Forms.ToolStripButton();
      this.buttonSep2 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonEnvSetEditor = new System.Windows.Forms.ToolStripButton();
      this.buttonSep3 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonToolSetAddin = new System.Windows.Forms.ToolStripButton();
      this.buttonSep4 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonWindowCascade = new System.Windows.Forms.ToolStripButton();
      this.buttonWindowTileHorizontal = new System.Windows.Forms.ToolStripButton();
      this.buttonWindowTileVertical = new System.Windows.Forms.ToolStripButton();
      this.buttonSep5 = new System.Windows.Forms.ToolStripSeparator();
      this.buttonHelpApp = new System.Windows.Forms.ToolStripButton();
      this.statusMain = new System.Windows.Forms.StatusStrip();
      this.statusMessage = new System.Windows.Forms.ToolStripStatusLabel();
      this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
      this.dialogOpenEditor = new System.Windows.Forms.OpenFileDialog();
      this.dialogSetEditor = new System.Windows.Forms.OpenFileDialog();
      this.dialogOpenApp = new System.Windows.Forms.OpenFileDialog();
      this.dialogDataSave = new System.Windows.Forms.SaveFileDialog();
      this.dialogDataOpen = new System.Windows.Forms.OpenFileDialog();
      this.categorySelector = new OBDENOR.Common.WinControl.Extra.CategorySelector();
      this.splitterArea = new System.Windows.Forms.Splitter();
      this.imageFormTreeView = new System.Windows.Forms.ImageList(this.components);
      this.imageTreeNodeSelect = new System.Windows.Forms.ImageList(this.components);
      this.menuMain.SuspendLayout();
      this.toolBarMainMenu.SuspendLayout();
      this.statusMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuMain
      // 
      this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuEnv,
            this.menuTool,
            this.menuWindow,
            this.menuHelp});
      resources.ApplyResources(this.menuMain, "menuMain");
      this.menuMain.Name = "menuMain";
      // 
      // menuFile
      // 
      this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.menuFileBar1,
            this.menuFileOpenEditor,
            this.menuFileOpenApp,
            this.menuFileBar2,
            this.menuFileExit});
      this.menuFile.Name = "menuFile";
      resources.ApplyResources(this.menuFile, "menuFile");
      this.menuFile.DropDownOpening += new System.EventHandler(this.OnMenuFileDropDownOpening);
      // 
      // menuFileNew
      // 
      resources.ApplyResources(this.menuFileNew, "menuFileNew");
      this.menuFileNew.Name = "menuFileNew";
      this.menuFileNew.Click += new System.EventHandler(this.OnMenuFileNewClick);
      // 
      // menuFileOpen
      // 
      resources.ApplyResources(this.menuFileOpen, "menuFileOpen");
      this.menuFileOpen.Name = "menuFileOpen";
      this.menuFileOpen.Click += new System.EventHandler(this.OnMenuFileOpenClick);
      // 
      // menuFileSave
      // 
      resources.ApplyResources(this.menuFileSave, "menuFileSave");
      this.menuFileSave.Name = "menuFileSave";
      this.menuFileSave.Click += new System.EventHandler(this.OnMenuFileSaveClick);
      // 
      // menuFileSaveAs
      // 
      this.menuFileSaveAs.Name = "menuFileSaveAs";
      resources.ApplyResources(this.menuFileSaveAs, "menuFileSaveAs");
      this.menuFileSaveAs.Click += new System.EventHandler(this.OnMenuFileSaveAsClick);
      // 
      // menuFileBar1
      // 
      this.menuFileBar1.Name = "menuFileBar1";
      resources.ApplyResources(this.menuFileBar1, "menuFileBar1");
      // 
      // menuFileOpenEditor
      // 
      this.menuFileOpenEditor.Name = "menuFileOpenEditor";
      resources.ApplyResources(this.menuFileOpenEditor, "menuFileOpenEditor");
      this.menuFileOpenEditor.Click += new System.EventHandler(this.OnMenuFileOpenEditorClick);
      // 
      // menuFileOpenApp
      // 
      this.menuFileOpenApp.Name = "menuFileOpenApp";
      resources.ApplyResources(this.menuFileOpenApp, "menuFileOpenApp");
      this.menuFileOpenApp.Click += new System.EventHandler(this.OnMenuFileOpenAppClick);
      // 
      // menuFileBar2
      // 
      this.menuFileBar2.Name = "menuFileBar2";
      resources.ApplyResources(this.menuFileBar2, "menuFileBar2");
      // 
      // menuFileExit
      // 
      this.menuFileExit.Name = "menuFileExit";
      resources.ApplyResources(this.menuFileExit, "menuFileExit");
      this.menuFileExit.Click += new System.EventHandler(this.OnMenuFileExitClick);
      // 
      // menuEdit
      // 
      this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste,
            this.menuEditDelete});
      this.menuEdit.Name = "menuEdit";
      resources.ApplyResources(this.menuEdit, "menuEdit");
      this.menuEdit.DropDownOpening += new System.EventHandler(this.OnMenuEditDropDownOpening);
      this.menuEdit.DropDownClosed += new System.EventHandler(this.OnMenuEditDropDownClosed);
      // 
      // menuEditCut
      // 
      resources.ApplyResources(this.menuEditCut, "menuEditCut");
      this.menuEditCut.Name = "menuEditCut";
      this.menuEditCut.Click += new System.EventHandler(this.OnMenuEditCutClick);
      // 
      // menuEditCopy
      // 
      resources.ApplyResources(this.menuEditCopy, "menuEditCopy");
      this.menuEditCopy.Name = "menuEditCopy";
      this.menuEditCopy.Click += new System.EventHandler(this.OnMenuEditCopyClick);
      // 
      // menuEditPaste
      // 
      resources.ApplyResources(this.menuEditPaste, "menuEditPaste");
      this.menuEditPaste.Name = "menuEditPaste";
      this.menuEditPaste.Click += new System.EventHandler(this.OnMenuEditPasteClick);
      // 
      // menuEditDelete
      // 
      resources.ApplyResources(this.menuEditDelete, "menuEditDelete");
      this.menuEditDelete.Name = "menuEditDelete";
      this.menuEditDelete.Click += new System.EventHandler(this.OnMenuEditDeleteClick);
      // 
      // menuEnv
      // 
      this.menuEnv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEnvSetEditor,
            this.menuEnvSetSplash});
      this.menuEnv.Name = "menuEnv";
      resources.ApplyResources(this.menuEnv, "menuEnv");
      this.menuEnv.DropDownOpening += new System.EventHandler(this.OnMenuEnvDropDownOpening);
      // 
      // menuEnvSetEditor
      // 
      resources.ApplyResources(this.menuEnvSetEditor, "menuEnvSetEditor");
      this.menuEnvSetEditor.Name = "menuEnvSetEditor";
      this.menuEnvSetEditor.Click += new System.EventHandler(this.OnMenuEnvSetEditorClick);
      // 
      // menuEnvSetSplash
      // 
      this.menuEnvSetSplash.Name = "menuEnvSetSplash";
      resources.ApplyResources(this.menuEnvSetSplash, "menuEnvSetSplash");
      this.menuEnvSetSplash.Click += new System.EventHandler(this.OnMenuEnvSetSplashClick);
      // 
      // menuTool
      // 
      this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolSetAddin});
      this.menuTool.Name = "menuTool";
      resources.ApplyResources(this.menuTool, "menuTool");
      this.menuTool.DropDownOpening += new System.EventHandler(this.OnMenuToolDropDownOpening);
      // 
      // menuToolSetAddin
      // 
      resources.ApplyResources(this.menuToolSetAddin, "menuToolSetAddin");
      this.menuToolSetAddin.Name = "menuToolSetAddin";
      this.menuToolSetAddin.Click += new System.EventHandler(this.OnMenuToolSetAddinClick);
      // 
      // menuWindow
      // 
      this.menuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWindowCascade,
            this.menuWindowTileHorizontal,
            this.menuWindowTileVertical});
      this.menuWindow.Name = "menuWindow";
      resources.ApplyResources(this.menuWindow, "menuWindow");
      this.menuWindow.DropDownOpening += new System.EventHandler(this.OnMenuWindowDropDownOpening);
      // 
      // menuWindowCascade
      // 
      resources.ApplyResources(this.menuWindowCascade, "menuWindowCascade");
      this.menuWindowCascade.Name = "menuWindowCascade";
      this.menuWindowCascade.Click += new System.EventHandler(this.OnMenuWindowCascadeClick);
      // 
      // menuWindowTileHorizontal
      // 
      resources.ApplyResources(this.menuWindowTileHorizontal, "menuWindowTileHorizontal");
      this.menuWindowTileHorizontal.Name = "menuWindowTileHorizontal";
      this.menuWindowTileHorizontal.Click += new System.EventHandler(this.OnMenuWindowTileHorizontalClick);
      // 
      // menuWindowTileVertical
      // 
      resources.ApplyResources(this.menuWindowTileVertical, "menuWindowTileVertical");
      this.menuWindowTileVertical.Name = "menuWindowTileVertical";
      this.menuWindowTileVertical.Click += new System.EventHandler(this.OnMenuWindowTileVerticalClick);
      // 
      // menuHelp
      // 
      this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpApp,
            this.menuHelpBar1,
            this.menuHelpAbout});
      this.menuHelp.Name = "menuHelp";
      resources.ApplyResources(this.menuHelp, "menuHelp");
      this.menuHelp.DropDownOpening += new System.EventHandler(this.OnMenuHelpDropDownOpening);
      // 
      // menuHelpApp
      // 
      this.menuHelpApp.Name = "menuHelpApp";
      resources.ApplyResources(this.menuHelpApp, "menuHelpApp");
      // 
      // menuHelpBar1
      // 
      this.menuHelpBar1.Name = "menuHelpBar1";
      resources.ApplyResources(this.menuHelpBar1, "menuHelpBar1");
      // 
      // menuHelpAbout
      // 
      this.menuHelpAbout.Name = "menuHelpAbout";
      resources.ApplyResources(this.menuHelpAbout, "menuHelpAbout");
      this.menuHelpAbout.Click += new System.EventHandler(this.OnMenuHelpAboutClick);
      // 
      // toolBarMainMenu
      // 
      this.toolBarMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonFileNew,
            this.buttonFileOpen,
            this.buttonFileSave,
            this.buttonSep1,
            this.buttonEditCut,
            this.buttonEditCopy,
            this.buttonEditPaste,
            this.buttonEditDelete,
            this.buttonSep2,
            this.buttonEnvSetEditor,
            this.buttonSep3,
            this.buttonToolSetAddin,
            this.buttonSep4,
            this.buttonWindowCascade,
            this.buttonWindowTileHorizontal,
            this.buttonWindowTileVertical,
            this.buttonSep5,
            this.buttonHelpApp});
      resources.ApplyResources(this.toolBarMainMenu, "toolBarMainMenu");
      this.toolBarMainMenu.Name = "toolBarMainMenu";
      // 
      // buttonFileNew
      // 
      this.buttonFileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonFileNew, "buttonFileNew");
      this.buttonFileNew.Name = "buttonFileNew";
      this.buttonFileNew.Click += new System.EventHandler(this.OnButtonFileNewClick);
      // 
      // buttonFileOpen
      // 
      this.buttonFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonFileOpen, "buttonFileOpen");
      this.buttonFileOpen.Name = "buttonFileOpen";
      this.buttonFileOpen.Click += new System.EventHandler(this.OnButtonFileOpenClick);
      // 
      // buttonFileSave
      // 
      this.buttonFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonFileSave, "buttonFileSave");
      this.buttonFileSave.Name = "buttonFileSave";
      this.buttonFileSave.Click += new System.EventHandler(this.OnButtonFileSaveClick);
      // 
      // buttonSep1
      // 
      this.buttonSep1.Name = "buttonSep1";
      resources.ApplyResources(this.buttonSep1, "buttonSep1");
      // 
      // buttonEditCut
      // 
      this.buttonEditCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonEditCut, "buttonEditCut");
      this.buttonEditCut.Name = "buttonEditCut";
      this.buttonEditCut.Click += new System.EventHandler(this.OnButtonEditCutClick);
      // 
      // buttonEditCopy
      // 
      this.buttonEditCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonEditCopy, "buttonEditCopy");
      this.buttonEditCopy.Name = "buttonEditCopy";
      this.buttonEditCopy.Click += new System.EventHandler(this.OnButtonEditCopyClick);
      // 
      // buttonEditPaste
      // 
      this.buttonEditPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonEditPaste, "buttonEditPaste");
      this.buttonEditPaste.Name = "buttonEditPaste";
      this.buttonEditPaste.Click += new System.EventHandler(this.OnButtonEditPasteClick);
      // 
      // buttonEditDelete
      // 
      this.buttonEditDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonEditDelete, "buttonEditDelete");
      this.buttonEditDelete.Name = "buttonEditDelete";
      this.buttonEditDelete.Click += new System.EventHandler(this.OnButtonEditDeleteClick);
      // 
      // buttonSep2
      // 
      this.buttonSep2.Name = "buttonSep2";
      resources.ApplyResources(this.buttonSep2, "buttonSep2");
      // 
      // buttonEnvSetEditor
      // 
      this.buttonEnvSetEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonEnvSetEditor, "buttonEnvSetEditor");
      this.buttonEnvSetEditor.Name = "buttonEnvSetEditor";
      this.buttonEnvSetEditor.Click += new System.EventHandler(this.OnButtonEnvSetEditorClick);
      // 
      // buttonSep3
      // 
      this.buttonSep3.Name = "buttonSep3";
      resources.ApplyResources(this.buttonSep3, "buttonSep3");
      // 
      // buttonToolSetAddin
      // 
      this.buttonToolSetAddin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonToolSetAddin, "buttonToolSetAddin");
      this.buttonToolSetAddin.Name = "buttonToolSetAddin";
      this.buttonToolSetAddin.Click += new System.EventHandler(this.OnButtonToolSetAddinClick);
      // 
      // buttonSep4
      // 
      this.buttonSep4.Name = "buttonSep4";
      resources.ApplyResources(this.buttonSep4, "buttonSep4");
      // 
      // buttonWindowCascade
      // 
      this.buttonWindowCascade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonWindowCascade, "buttonWindowCascade");
      this.buttonWindowCascade.Name = "buttonWindowCascade";
      this.buttonWindowCascade.Click += new System.EventHandler(this.OnButtonWindowCascadeClick);
      // 
      // buttonWindowTileHorizontal
      // 
      this.buttonWindowTileHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonWindowTileHorizontal, "buttonWindowTileHorizontal");
      this.buttonWindowTileHorizontal.Name = "buttonWindowTileHorizontal";
      this.buttonWindowTileHorizontal.Click += new System.EventHandler(this.OnButtonWindowTileHorizontalClick);
      // 
      // buttonWindowTileVertical
      // 
      this.buttonWindowTileVertical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonWindowTileVertical, "buttonWindowTileVertical");
      this.buttonWindowTileVertical.Name = "buttonWindowTileVertical";
      this.buttonWindowTileVertical.Click += new System.EventHandler(this.OnButtonWindowTileVerticalClick);
      // 
      // buttonSep5
      // 
      this.buttonSep5.Name = "buttonSep5";
      resources.ApplyResources(this.buttonSep5, "buttonSep5");
      // 
      // buttonHelpApp
      // 
      this.buttonHelpApp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.buttonHelpApp, "buttonHelpApp");
      this.buttonHelpApp.Name = "buttonHelpApp";
      this.buttonHelpApp.Click += new System.EventHandler(this.OnButtonHelpAppClick);
      // 
      // statusMain
      // 
      this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMessage,
            this.statusProgress});
      resources.ApplyResources(this.statusMain, "statusMain");
      this.statusMain.Name = "statusMain";
      this.statusMain.SizingGrip = false;
      // 
      // statusMessage
      // 
      resources.ApplyResources(this.statusMessage, "statusMessage");
      this.statusMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
      this.statusMessage.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
      this.statusMessage.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
      this.statusMessage.Name = "statusMessage";
      this.statusMessage.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
      this.statusMessage.Spring = true;
      // 
      // statusProgress
      // 
      resources.ApplyResources(this.statusProgress, "statusProgress");
      this.statusProgress.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
      this.statusProgress.Name = "statusProgress";
      this.statusProgress.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
      this.statusProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      this.statusProgress.Value = 10;
      // 
      // dialogOpenEditor
      // 
      this.dialogOpenEditor.DefaultExt = "*";
      resources.ApplyResources(this.dialogOpenEditor, "dialogOpenEditor");
      this.dialogOpenEditor.RestoreDirectory = true;
      // 
      // dialogSetEditor
      // 
      this.dialogSetEditor.DefaultExt = "exe";
      resources.ApplyResources(this.dialogSetEditor, "dialogSetEditor");
      this.dialogSetEditor.FilterIndex = 2;
      this.dialogSetEditor.RestoreDirectory = true;
      // 
      // dialogOpenApp
      // 
      this.dialogOpenApp.DefaultExt = "*";
      resources.ApplyResources(this.dialogOpenApp, "dialogOpenApp");
      this.dialogOpenApp.RestoreDirectory = true;
      // 
      // dialogDataSave
      // 
      this.dialogDataSave.RestoreDirectory = true;
      resources.ApplyResources(this.dialogDataSave, "dialogDataSave");
      // 
      // dialogDataOpen
      // 
      resources.ApplyResources(this.dialogDataOpen, "dialogDataOpen");

      // 
      // categorySelector
      // 
      resources.ApplyResources(this.categorySelector, "categorySelector");
      this.categorySelector.Name = "categorySelector";
      this.categorySelector.AfterSelectPanelChange += new OBDENOR.Common.WinControl.Extra.CategoryChangeEventHandler(this.OnCategorySelectorAfterSelectPanelChange);
      this.categorySelector.BeforeSelectPanelChange += new OBDENOR.Common.WinControl.Extra.CategoryChangeCancelEventHandler(this.OnCategorySelectorBeforeSelectPanelChange);
      // 
      // splitterArea
      // 
      resources.ApplyResources(this.splitterArea, "splitterArea");
      this.splitterArea.Name = "splitterArea";
      this.splitterArea.TabStop = false;
      // 
      // imageFormTreeView
      // 
      this.imageFormTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFormTreeView.ImageStream")));
      this.imageFormTreeView.TransparentColor = System.Drawing.Color.Transparent;
      this.imageFormTreeView.Images.SetKeyName(0, "form2.ico");
      this.imageFormTreeView.Images.SetKeyName(1, "folderclose.ico");
      this.imageFormTreeView.Images.SetKeyName(2, "folderopen.ico");
      this.imageFormTreeView.Images.SetKeyName(3, "NotIn.ico");
      this.imageFormTreeView.Images.SetKeyName(4, "Warning.ico");
      // 
      // imageTreeNodeSelect
      // 
      this.imageTreeNodeSelect.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTreeNodeSelect.ImageStream")));
      this.imageTreeNodeSelect.TransparentColor = System.Drawing.Color.Transparent;
      this.imageTreeNodeSelect.Images.SetKeyName(0, "NotIn.ico");
      this.imageTreeNodeSelect.Images.SetKeyName(1, "NotIn.ico");
      this.imageTreeNodeSelect.Images.SetKeyName(2, "Warning.ico");
      this.imageTreeNodeSelect.Images.SetKeyName(3, "Warning.ico");
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitterArea);
      this.Controls.Add(this.categorySelector);
      this.Controls.Add(this.statusMain);
      this.Controls.Add(this.toolBarMainMenu);
      this.Controls.Add(this.menuMain);
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.menuMain;
      this.Name = "OBDENORParentForm";
      this.Load += new System.EventHandler(this.OnFormLoad);
      this.Activated += new System.EventHandler(this.OnFormActivated);
      this.MdiChildActivate += new System.EventHandler(this.OnChildFormActivate);
      this.Move += new System.EventHandler(this.OnFormMove);
      this.Resize += new System.EventHandler(this.OnFormResize);
      this.menuMain.ResumeLayout(false);
      this.menuMain.PerformLayout();
      this.toolBarMainMenu.ResumeLayout(false);
      this.toolBarMainMenu.PerformLayout();
      this.statusMain.ResumeLayout(false);
      this.statusMain.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// フォームを編集するためのコンストラクタです。
    /// </summary>
    protected OBDENORParentForm() {
      // This constructor loads no settings files and builds no history list. envConfig,
      // toolConfig, formStateConfig and recentFileItemList stay null, and the default data and
      // settings types are used.
      this.InitializeComponent();

      // This value is read after InitializeComponent, so it holds the text applied from the
      // resources.
      this.defStatusMes = this.statusMessage.Text;
      this.errImage = this.statusMessage.Image;
      this.statusMessage.Image = null;

      this.isInitialized = false;
      this.isJobStarted = false;
      this.openFilePath = string.Empty;
      this.isShowExitDialog = false;

      this.envConfigType = typeof(EnvironmentData);
      this.inputDataType = typeof(InputData);

      this.startInputData = null;
      this.inputData = null;
    }

    /// <summary>
    /// フォームを生成するためのメソッドです。
    /// </summary>
    /// <param name="envConfigType">使用する環境設定クラスの型</param>
    /// <param name="inputDataType">使用する入力データクラスの型</param>
    protected OBDENORParentForm(Type envConfigType, Type inputDataType) {
      // The start time is taken before the settings are loaded, so the splash minimum time covers
      // the whole construction, including InitializeComponent.
      DateTime start = DateTime.Now;

      Form splashForm = null;

      // Outside design mode, settings are loaded before InitializeComponent so the splash can be
      // shown while the form is being built.
      if (!this.DesignMode) {
        // The per-user folder must exist before LoadConfigData copies default files into it and
        // before SaveConfigData writes there on exit.
        string userApplicationDataDir = OBDENORBasic.GetUserApplicationDataDirName();
        if (!Directory.Exists(userApplicationDataDir)) Directory.CreateDirectory(userApplicationDataDir);

        if (envConfigType == null) envConfigType = typeof(EnvironmentData);

        // LoadConfigData returns a new default instance when the file is missing, and null only
        // when the file could not be read.
        this.envConfig = (EnvironmentData)this.LoadConfigData(envConfigType, envFileName);
        // Settings that could not be read are replaced by the defaults, as for a missing file.
        if (this.envConfig == null) this.envConfig = (EnvironmentData)Activator.CreateInstance(envConfigType);

        if (this.envConfig.IsShowSplash) {
          splashForm = this.CreateSplashDialog();
          // The window loop is not running yet, so TopMost and an explicit Refresh are needed for
          // the splash to paint and stay in front while InitializeComponent blocks.
          splashForm.Show();
          splashForm.TopMost = true;
          splashForm.Refresh();
          Cursor.Current = Cursors.WaitCursor;
        }
      }

      // The designer layout is built only after the splash is showing, so the splash is visible
      // while the controls are created.
      this.InitializeComponent();

      this.defStatusMes = this.statusMessage.Text;
      this.errImage = this.statusMessage.Image;
      this.statusMessage.Image = null;

      this.isInitialized = false;
      this.isJobStarted = false;
      this.openFilePath = string.Empty;
      this.isShowExitDialog = false;

      this.envConfigType = envConfigType;
      this.inputDataType = inputDataType;

      this.startInputData = null;
      this.inputData = null;

      // The list must exist before SetRecentFileMenuItems runs below, because that method removes
      // the previous items from it first.
      this.recentFileItemList = new List<ToolStripItem>();

      if (!this.DesignMode) {
        // A missing or unreadable tools file results in an empty tool list, so the Tools menu
        // shows only its settings entry.
        this.toolConfig = (AddInToolData)this.LoadConfigData(typeof(AddInToolData), toolFileName);
        if (this.toolConfig == null) this.toolConfig = new AddInToolData();

        this.formStateConfig = (FormStateData)this.LoadConfigData(typeof(FormStateData), formStateFileName);
        // A state file that cannot be read asks the application to exit. A missing file still
        // yields a default FormStateData. Construction continues after the exit request.
        if (this.formStateConfig == null) Application.Exit();

        if (this.envConfig.IsShowSplash) {
          // Worked example: with SplashShowTime 2000 and 500 ms already spent building the form,
          // the loop below spins for about 1500 ms more.
          TimeSpan showMinTime = TimeSpan.FromMilliseconds(envConfig.SplashShowTime);
          // Busy-wait until the splash has been visible for at least SplashShowTime milliseconds
          // since construction began. The UI thread is blocked during this time.
          while (DateTime.Now - start <= showMinTime) {
          }

          // The splash is closed and disposed here, inside the constructor, so it is gone before
          // OnFormLoad shows the main window.
          Cursor.Current = Cursors.Default;
          splashForm.TopMost = false;
          splashForm.Close();
          splashForm.Dispose();
          splashForm = null;
        }

        // The history entries come from envConfig.RecentFiles, so the File menu lists them before
        // any file is opened.
        this.SetRecentFileMenuItems();
        // This also sets the progress bar to zero, replacing the value 10 that the designer
        // assigns.
        this.SetStatusMessage();
      }
    }

    /// <summary>
    /// 親フォームがロードされた時のイベント処理です。
    /// サブクラスでこのイベント処理をオーバーライドする場合は、このクラスの処理を呼び出してください。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnFormLoad(Object sender, EventArgs e) {
      // The order matters: the selector is hidden until a job starts, the tool menu is built from
      // toolConfig, the saved bounds are applied before Show, and the trees get their handlers,
      // images and expansion. In design mode none of this runs.
      if (!this.DesignMode) {
        // 初期タイトルを保持
        this.initialTitle = this.Text;

        // カテゴリセレクタを非表示
        this.categorySelector.Visible = false;

        // メニュー[外部連携ツール]の作成
        this.CreateMenuToolsFromAddInToolData();

        // 親フォーム状態の設定
        this.SetParentFormState();

        // カテゴリセレクタの各パネルに対してツリーのイベントを登録
        foreach (CategoryPanel panel in this.categorySelector.Panels) {
          // カテゴリパネルからフォームツリービューを取得
          FormTreeView tree = panel.FormTreeView;
          // イベントの登録
          tree.BeforeSelect += new TreeViewCancelEventHandler(this.OnFormTreeViewBeforeSelect);
          // These handlers are attached here without being removed first.
          // OnCategorySelectorBeforeSelectPanelChange removes one before adding one, so each tree
          // keeps a single subscription.
          tree.AfterSelect += new TreeViewEventHandler(this.OnFormTreeViewAfterSelect);
          // 画像リストの登録
          if (tree.ImageList == null) tree.ImageList = this.imageFormTreeView;
          // ツリーを展開
          tree.ExpandAll();
        }

        // フォームを表示
        this.Show();

        // コントロールに活性を設定
        this.SetControlsEnabled();
      }

      // Set even in design mode, so form-state recording can begin only after load.
      this.isInitialized = true;
    }

    /// <summary>
    /// アクティベートされた時
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnFormActivated(Object sender, EventArgs e) {
      // Activation can move the focus to another control, so the file and edit command states are
      // computed again.
      this.SetControlsEnabled();
    }

    /// <summary>
    /// 画面のサイズを変更時したときの処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnFormResize(Object sender, EventArgs e) {
      // Resize and Move both call UpdateFormStateConfig, which ignores them until loading has
      // finished.
      this.UpdateFormStateConfig();
    }

    /// <summary>
    /// 画面を移動時したときの処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnFormMove(Object sender, EventArgs e) {
      this.UpdateFormStateConfig();
    }

    /// <summary>
    /// 子フォームがアクティベートされた時のイベントです。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnChildFormActivate(Object sender, EventArgs e) {
      // Only OBDENORChildForm children have their events wired. Any other MDI child just triggers
      // the enabled-state update below.
      if (this.ActiveMdiChild != null && this.ActiveMdiChild is OBDENORChildForm) {
        OBDENORChildForm childForm = (OBDENORChildForm)this.ActiveMdiChild;
        // Each subscription is removed before it is added, so a child activated repeatedly is
        // wired only once.
        childForm.StatusMessageChanged -= new StatusMessageChangeEventHandler(this.OnChildFormStatusMessageChanged);
        childForm.StatusMessageChanged += new StatusMessageChangeEventHandler(this.OnChildFormStatusMessageChanged);
        childForm.ProcessProgressed -= new ProcessProgressEventHandler(this.OnChildFormProcessProgressed);
        childForm.ProcessProgressed += new ProcessProgressEventHandler(this.OnChildFormProcessProgressed);
        childForm.EditStateChanged -= new EditStateChangeEventHandler(this.OnChildFormEditStateChanged);
        childForm.EditStateChanged += new EditStateChangeEventHandler(this.OnChildFormEditStateChanged);
        childForm.FormTreeNodesStatusChangeCalled -= new EventHandler(this.OnChildFormFormTreeNodesStatusChangeCalled);
        childForm.FormTreeNodesStatusChangeCalled += new EventHandler(this.OnChildFormFormTreeNodesStatusChangeCalled);
      }
      // The newly active child may report a different edit state, so the edit buttons are
      // refreshed.
      this.SetControlsEnabled();
    }

    /// <summary>
    /// 子フォームにFormTreeNodesStatusChangeが呼ばれた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元のフォーム</param>
    /// <param name="e">イベントデータ</param>
    private void OnChildFormFormTreeNodesStatusChangeCalled(object sender, EventArgs e) {
      // The sender is treated as the form that caused the change. Its screen is read into the data
      // first, the merged data is pushed to the other windows, and then the virtual
      // SetFormTreeNodesStatus recalculates the node marks.
      this.SetInputDataToAllWindows((OBDENORChildForm)sender);
      this.SetFormTreeNodesStatus();
    }

    /// <summary>
    /// 子フォームが状態メッセージを引数付きで変更する時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元のフォーム</param>
    /// <param name="e">イベントデータ</param>
    private void OnChildFormStatusMessageChanged(Object sender, StatusMessageChangeEventArgs e) {
      // StatusMessageChangeEventArgs.Empty resets the status to its default, which also clears the
      // progress bar. Any other value shows the given text, with the error image when IsError is
      // set.
      if (e.Equals(StatusMessageChangeEventArgs.Empty)) {
        this.SetStatusMessage();
      }
      else {
        this.SetStatusMessage(e.Message, e.IsError);
      }
    }

    /// <summary>
    /// 子フォームが処理進捗を変更する時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元のフォーム</param>
    /// <param name="e">イベントデータ</param>
    private void OnChildFormProcessProgressed(Object sender, ProcessProgressEventArgs e) {
      // The child's progress arguments are passed unchanged to the virtual SetProcessProgress, so
      // subclasses can change how progress is shown.
      this.SetProcessProgress(e);
    }

    /// <summary>
    /// 子フォームが編集状態に変更した時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元のフォーム</param>
    /// <param name="e">イベントデータ</param>
    private void OnChildFormEditStateChanged(Object sender, EditStateChangeEventArgs e) {
      // Only the edit commands depend on the child's edit state. The file commands are left as
      // they are.
      this.SetEditMenusEnabled();
    }

    /// <summary>
    /// ファイル[新規]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonFileNewClick(Object sender, EventArgs e) {
      // Each toolbar button delegates to its menu item through PerformClick, so every command has
      // one handler.
      this.menuFileNew.PerformClick();
    }

    /// <summary>
    /// ファイル[開く]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonFileOpenClick(Object sender, EventArgs e) {
      this.menuFileOpen.PerformClick();
    }

    /// <summary>
    /// ファイル[保存]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonFileSaveClick(Object sender, EventArgs e) {
      this.menuFileSave.PerformClick();
    }

    /// <summary>
    /// 編集[切取り]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonEditCutClick(Object sender, EventArgs e) {
      this.menuEditCut.PerformClick();
    }

    /// <summary>
    /// 編集[コピー]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonEditCopyClick(Object sender, EventArgs e) {
      this.menuEditCopy.PerformClick();
    }

    /// <summary>
    /// 編集[貼り付け]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonEditPasteClick(Object sender, EventArgs e) {
      this.menuEditPaste.PerformClick();
    }

    /// <summary>
    /// 編集[削除]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonEditDeleteClick(Object sender, EventArgs e) {
      this.menuEditDelete.PerformClick();
    }

    /// <summary>
    /// 環境設定[エディタの設定]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonEnvSetEditorClick(Object sender, EventArgs e) {
      this.menuEnvSetEditor.PerformClick();
    }

    /// <summary>
    /// 外部連携ツール[外部連携ツールの設定]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonToolSetAddinClick(Object sender, EventArgs e) {
      this.menuToolSetAddin.PerformClick();
    }

    /// <summary>
    /// [ウィンドウ]カスケードボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonWindowCascadeClick(Object sender, EventArgs e) {
      this.menuWindowCascade.PerformClick();
    }

    /// <summary>
    /// [ウィンドウ]上下に並べて表示ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonWindowTileHorizontalClick(Object sender, EventArgs e) {
      this.menuWindowTileHorizontal.PerformClick();
    }

    /// <summary>
    /// [ウィンドウ]左右に並べて表示ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonWindowTileVerticalClick(Object sender, EventArgs e) {
      this.menuWindowTileVertical.PerformClick();
    }

    /// <summary>
    /// ヘルプ[『システム名』のヘルプ]作成ボタンのクリックイベント処理です。
    /// </summary>
    /// <param name="sender">イベントソース</param>
    /// <param name="e">イベントデータ</param>
    private void OnButtonHelpAppClick(Object sender, EventArgs e) {
      this.menuHelpApp.PerformClick();
    }

    #region メニュー[ファイル]

    /// <summary>
    /// [ファイル]が選択された時のステータスをクリアします。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileDropDownOpening(Object sender, EventArgs e) {
      this.SetStatusMessage();
    }

    /// <summary>
    /// [ファイル]-[新規]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileNewClick(Object sender, EventArgs e) {
      // The steps are: the save check on the old data, a backup copy, a fresh instance of
      // inputDataType, the subclass hook, and then a snapshot and screen setup. If the save check
      // is cancelled, the current data is not touched.
      this.Refresh();

      // 一連ファイル操作前処理
      if (this.PreProcessJobChange(mesNewCancel, mesNewError)) {
        // 入力データに変更されている場合はバックアップ
        InputData backInputData = null;
        // A copy is kept so the previous data can be restored if the subclass cancels the new-file
        // step.
        if (this.inputData != null) backInputData = (InputData)this.inputData.Clone();
        // 前回の内容と比較するための入力データを生成
        this.inputData = (InputData)Activator.CreateInstance(this.inputDataType);
        // 新規作成固有処理
        if (this.OnMenuFileNewClickAdd()) {
          // マウスをビジーに変更
          Cursor.Current = Cursors.WaitCursor;
          // 検討途中データ保存用のコピーを生成
          this.startInputData = (InputData)this.inputData.Clone();
          // 入力データ画面設定処理
          this.PreProcessJobStart();
          // 進捗メッセージ設定
          this.SetStatusMessage(mesNewEnd);
          // タイトルバーの更新
          this.UpdateTitle();
          // ビジーを解除
          Cursor.Current = Cursors.Default;
        }
        // データを保存していないで、新規作成をキャンセルした場合はデータを元に戻す
        else {
          // This restores the data that existed before. backInputData is null if there was none,
          // and startInputData was never replaced, so the previous job stays as it was.
          this.inputData = backInputData;
        }
      }

      // 各メニューの活性化の設定を行う
      this.SetControlsEnabled();

      // 画面を再描画
      this.Refresh();
    }

    /// <summary>
    /// [ファイル]-[新規]固有の追加処理を記述します。
    /// </summary>
    /// <returns>処理成功した場合はtrue</returns>
    protected virtual bool OnMenuFileNewClickAdd() {
      // A subclass can fill the fresh data through GetInputData before the snapshot is taken.
      // Returning false undoes the new-file step.
      return true;
    }

    /// <summary>
    /// [ファイル]-[開く]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileOpenClick(Object sender, EventArgs e) {
      // The save check on the current data runs before the dialog is shown, so cancelling the
      // prompt also means no open dialog appears.
      this.Refresh();

      // 一連ファイル操作前処理
      if (this.PreProcessJobChange(mesOpenCancel, mesOpenError)) {
        // オープンダイアログの拡張子を設定
        InputData dataForOpen = (InputData)Activator.CreateInstance(this.inputDataType);
        // A temporary instance is created only to read Extension, because inputDataType is just a
        // Type. The dialog then filters on that extension.
        this.dialogDataOpen.DefaultExt = dataForOpen.Extension;
        // オープンダイアログのフィルターを設定
        this.dialogDataOpen.Filter = this.GetDialogFilter(dataFilesString, dataForOpen.Extension);
        // オープンダイアログの開く場所及び開くファイル名を設定
        this.dialogDataOpen.FileName = this.GetDefaultInputDataFileName();
        // The dialog opens at the folder and name of the most recent history entry, or at
        // defPathName with no name when the history is empty.
        this.dialogDataOpen.InitialDirectory = this.GetDefaultInputDataDirName();

        // オープンダイアログを表示
        if (this.dialogDataOpen.ShowDialog(this).Equals(DialogResult.OK)) {
          // The form is repainted after the dialog closes so the status text below appears over a
          // clean window.
          this.Refresh();

          // 進捗メッセージ設定
          this.SetStatusMessage(mesOpenExecute);
          // 入力データファイルの読込み
          InputData openedData = this.LoadInputData(this.dialogDataOpen.FileName);
          // 読込みが正常に完了したかどうかチェックする
          if (openedData != null) {
            // マウスをビジーに変更
            Cursor.Current = Cursors.WaitCursor;
            // 読み込んだ入力データを保持する
            this.inputData = openedData;
            // 検討完了データ比較用のコピーを生成
            this.startInputData = (InputData)this.inputData.Clone();
            // 入力データ画面設定処理
            this.PreProcessJobStart();
            // 最近使ったファイルを更新
            this.UpdateRecentFiles(this.dialogDataOpen.FileName);
            // タイトルバーの更新
            this.UpdateTitle();
            // ビジーを解除
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            // 進捗メッセージ設定
            this.SetStatusMessage(mesOpenEnd);
          }
          else {
            // 進捗エラーメッセージ設定
            this.SetStatusMessage(mesOpenError, true);
          }
        }
        else {
          // 進捗メッセージ設定
          this.SetStatusMessage(mesOpenCancel);
        }
      }

      // 各メニューの活性化の設定を行う
      this.SetControlsEnabled();

      // 画面を再描画
      this.Refresh();
    }

    /// <summary>
    /// [ファイル]-[保存]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileSaveClick(Object sender, EventArgs e) {
      // The screens are read into inputData before anything is written, so the file contains what
      // is currently shown. A missing file path sends the request to Save As.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // 全画面の入力データを取得
      this.UpdateInputDataFromAllWindows();

      // 入力データファイル用の名前が無い場合は名前を付けて保存を行う
      if (this.startInputData.FilePathName.Equals(string.Empty)) {
        // 上書きではなく名前を付けて保存
        string errorMessage = this.SaveAsInputData(this.inputData);

        // 保存に失敗した場合はエラーメッセージを表示
        if (!errorMessage.Equals(string.Empty)) {
          // A failed save leaves startInputData unchanged, so the data still counts as changed at
          // the next check.
          this.ShowErrorMessageBox(errorMessage, errTitle);
          this.SetStatusMessage(mesSaveError, true);
        }
        else {
          // 「名前を付けて保存」が成功で、かつファイル名が入力済みならば、
          // データ変更チェック用のコピーを生成し
          // 最近使ったファイルを更新
          // タイトルバーの更新
          if (!this.inputData.FilePathName.Equals(string.Empty)) {
            // A successful save replaces the snapshot, which makes ValueEquals match and
            // suppresses the next save prompt. The history and the title then show the new path.
            this.startInputData = (InputData)this.inputData.Clone();
            this.UpdateRecentFiles(this.inputData.FilePathName);
            this.UpdateTitle();
          }
        }
      }
      // 入力ファイル用の名前がある場合は上書き保存を行う
      else {
        // 上書き保存
        string errorMessage = this.SaveInputData(this.inputData);

        // 保存に失敗した場合はエラーメッセージを表示
        if (!errorMessage.Equals(string.Empty)) {
          // Both the message box and the status text report the failure. The snapshot is kept, so
          // the next check still sees a change.
          this.ShowErrorMessageBox(errorMessage, errTitle);
          this.SetStatusMessage(mesSaveError, true);
        }
        else {
          // データ変更チェック用のコピーを生成
          this.startInputData = (InputData)this.inputData.Clone();
        }
      }

      // 各メニューの活性化の設定を行う
      this.SetControlsEnabled();

      // 画面を再描画
      this.Refresh();
    }

    /// <summary>
    /// [ファイル]-[名前を付けて保存]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileSaveAsClick(Object sender, EventArgs e) {
      // SaveAsInputData returns an empty string both on success and when the dialog is cancelled.
      // The path test below decides whether to refresh the snapshot, so a cancel on data that
      // already has a path refreshes the snapshot and the history with that path.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // 全画面の入力データを取得
      this.UpdateInputDataFromAllWindows();

      // 保存前処理
      // 上書きではなく名前を付けて保存
      string errorMessage = this.SaveAsInputData(this.inputData);

      // 保存に失敗した場合はエラーメッセージを表示
      if (!errorMessage.Equals(string.Empty)) {
        // The text returned by SaveInputData is the exception message from the failed write.
        this.ShowErrorMessageBox(errorMessage, errTitle);
        this.SetStatusMessage(mesSaveError, true);
      }
      else {
        // 「名前を付けて保存」が成功で、かつファイル名が入力済みならば、
        // データ変更チェック用のコピーを生成し
        // 最近使ったファイルを更新
        // タイトルバーの更新
        if (!this.inputData.FilePathName.Equals(string.Empty)) {
          // The title shows the saved path because UpdateTitleAdd reads the path from
          // startInputData.
          this.startInputData = (InputData)this.inputData.Clone();
          this.UpdateRecentFiles(this.inputData.FilePathName);
          this.UpdateTitle();
        }
      }

      // 各メニューの活性化の設定を行う
      this.SetControlsEnabled();

      // 画面を再描画
      this.Refresh();
    }

    /// <summary>
    /// [ファイル]-[編集ソフトで開く]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileOpenEditorClick(Object sender, EventArgs e) {
      // The editor path is checked on every click, so an editor that was removed since it was set
      // is reported here instead of failing at launch.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // エディタが設定されているかチェック
      if (this.envConfig.EditorPath.Trim().Equals(string.Empty) ||
          !File.Exists(this.envConfig.EditorPath.Trim())) {
        // エラーメッセージを表示
        this.ShowErrorMessageBox(editorNotSetErrorMes, errTitle);
        // 進捗エラーメッセージ設定
        this.SetStatusMessage(mesOpenEditorError, true);
      }
      else {
        // オープンダイアログ設定
        if (this.openFilePath.Equals(string.Empty) || !File.Exists(this.openFilePath)) {
          // When no earlier file exists, the dialog starts at defPathName with an empty name.
          this.dialogOpenEditor.InitialDirectory = defPathName;
          this.dialogOpenEditor.FileName = string.Empty;
        }
        else {
          // The dialog reopens on the last chosen file and its folder.
          this.dialogOpenEditor.InitialDirectory = Path.GetDirectoryName(this.openFilePath);
          this.dialogOpenEditor.FileName = this.openFilePath;
        }

        // オープンダイアログを表示
        if (this.dialogOpenEditor.ShowDialog(this).Equals(DialogResult.OK)) {
          // プロセス実行
          try {
            // The choice is stored before the launch, so the next dialog starts there even if the
            // editor fails to start.
            this.openFilePath = this.dialogOpenEditor.FileName;
            // The file path is wrapped in double quotes so a path with spaces reaches the editor
            // as one argument.
            ProcessStartInfo processStartInfo = new ProcessStartInfo(this.envConfig.EditorPath, "\"" + this.openFilePath + "\"");
            Process.Start(processStartInfo);
            // 進捗メッセージ設定
            this.SetStatusMessage(mesOpenEditorEnd);
          }
          catch (Exception exception) {
            // エラーメッセージを表示
            this.ShowErrorMessageBox(exception.Message, errTitle);
            // 進捗エラーメッセージ設定
            this.SetStatusMessage(mesOpenEditorError, true);
          }
        }
        else {
          // 進捗メッセージ設定
          this.SetStatusMessage(mesOpenEditorCancel);
        }

        // The repaint is inside the else branch, so a missing editor ends the handler right after
        // its error message.
        this.Refresh();
      }
    }

    /// <summary>
    /// [ファイル]-[プログラムを開く]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileOpenAppClick(Object sender, EventArgs e) {
      // This shares openFilePath with the editor command, so either dialog starts at the file the
      // other one last used.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // オープンダイアログ設定
      if (this.openFilePath.Equals(string.Empty) || !File.Exists(this.openFilePath)) {
        this.dialogOpenApp.InitialDirectory = defPathName;
        this.dialogOpenApp.FileName = string.Empty;
      }
      else {
        this.dialogOpenApp.InitialDirectory = Path.GetDirectoryName(this.openFilePath);
        this.dialogOpenApp.FileName = this.openFilePath;
      }

      // オープンダイアログを表示
      if (this.dialogOpenApp.ShowDialog(this).Equals(DialogResult.OK)) {
        // プロセス実行
        try {
          // The chosen file itself is the program to start, and no arguments are passed.
          this.openFilePath = this.dialogOpenApp.FileName;
          ProcessStartInfo processStartInfo = new ProcessStartInfo(this.openFilePath);
          Process.Start(processStartInfo);
          // 進捗メッセージ設定
          this.SetStatusMessage(mesOpenAppEnd);
        }
        catch (Exception exception) {
          // エラーメッセージを表示
          this.ShowErrorMessageBox(exception.Message, errTitle);
          // 進捗エラーメッセージ設定
          this.SetStatusMessage(mesOpenAppError, true);
        }
      }
      else {
        // 進捗メッセージ設定
        this.SetStatusMessage(mesOpenAppCancel);
      }

      // Launch failures are caught above and shown as a message box plus an error status, so the
      // repaint runs in every case.
      this.Refresh();
    }

    /// <summary>
    /// 最近使ったファイルメニューのクリックイベント処理
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベントデータ</param>
    private void OnRecentFileMenuItemClick(Object sender, EventArgs e) {
      // Handles a click on a history entry. It follows the same steps as the open dialog path, but
      // takes the file from envConfig.RecentFiles instead of a dialog.
      this.Refresh();

      // 一連ファイル操作前処理
      if (this.PreProcessJobChange(mesOpenCancel, mesOpenError)) {
        // 進捗メッセージ設定
        this.SetStatusMessage(mesOpenExecute);

        // クリックされた、メニューアイテムに対応する検討ファイル情報を取得する
        string itemText = ((ToolStripItem)sender).Text.ToLower();
        // The menu text is "&" plus the number, a space and the path, so comparing lowercase text
        // with EndsWith finds the path regardless of case. For example, "&3 " followed by a path
        // matches the entry with that path, and the first match in list order wins.
        RecentFile openFile = null;
        foreach (RecentFile recentFile in this.envConfig.RecentFiles) {
          if (itemText.EndsWith(recentFile.FilePathName.ToLower())) {
            openFile = recentFile;
            break;
          }
        }
        // 入力データファイルの読込み
        InputData loadedData = this.LoadInputData(openFile.FilePathName);
        // 読込みが正常に完了したかどうかチェックする
        if (loadedData != null) {
          // マウスをビジーに変更
          Cursor.Current = Cursors.WaitCursor;
          // 読み込んだ入力データを保持する
          this.inputData = loadedData;
          // 検討完了データ比較用のコピーを生成
          this.startInputData = (InputData)this.inputData.Clone();
          // 入力データ画面設定処理
          this.PreProcessJobStart();
          // 最近使ったファイルを更新
          this.UpdateRecentFiles(openFile.FilePathName);
          // タイトルバーの更新
          this.UpdateTitle();
          // ビジーを解除
          Cursor.Current = Cursors.Default;

          // 進捗メッセージ設定
          this.SetStatusMessage(mesOpenEnd);
        }
        else {
          // 進捗エラーメッセージ設定
          this.SetStatusMessage(mesOpenError, true);
        }
      }

      // 各メニューの活性化の設定を行う
      this.SetControlsEnabled();

      // 画面を再描画
      this.Refresh();
    }

    /// <summary>
    /// [ファイル]-[終了]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuFileExitClick(Object sender, EventArgs e) {
      // Exit is sent through the same SC_CLOSE path as the close button, so the unsaved-data check
      // and the settings save run in both cases.
      Message msg = Message.Create(IntPtr.Zero, WM_SYSCOMMAND, new IntPtr(SC_CLOSE), IntPtr.Zero);
      // The built message carries a zero window handle. The override below tests only Msg and
      // WParam, so the handle does not matter.
      this.WndProc(ref msg);
    }

    #endregion

    #region メニュー[編集]

    /// <summary>
    /// [編集]のドロップダウン表示時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEditDropDownOpening(Object sender, EventArgs e) {
      // 進捗メッセージ設定
      this.SetStatusMessage();

      // ショートカットキーを設定(表示上のみ)
      this.menuEditCut.ShortcutKeys = (Keys.Control | Keys.X);
      // The keys are assigned only while the drop-down is open, so the menu displays them. Once it
      // closes they are cleared, so the keystrokes go to the focused control rather than to these
      // items.
      this.menuEditCopy.ShortcutKeys = (Keys.Control | Keys.C);
      this.menuEditPaste.ShortcutKeys = (Keys.Control | Keys.V);
      this.menuEditDelete.ShortcutKeys = (Keys.Delete);
    }

    /// <summary>
    /// [編集]のドロップダウンが閉じた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEditDropDownClosed(Object sender, EventArgs e) {
      // ショートカットキーを無効化する(表示上のみ)
      this.menuEditCut.ShortcutKeys = Keys.None;
      // Clearing the keys on close means Ctrl+X, Ctrl+C, Ctrl+V and Delete typed in a field are
      // handled by that field itself.
      this.menuEditCopy.ShortcutKeys = Keys.None;
      this.menuEditPaste.ShortcutKeys = Keys.None;
      this.menuEditDelete.ShortcutKeys = Keys.None;
    }

    /// <summary>
    /// [編集]-[切り取り]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEditCutClick(Object sender, EventArgs e) {
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // ショートカットキーを無効化(表示上のみ)
      this.menuEditCut.ShortcutKeys = Keys.None;
      // The keys are cleared before SendKeys so the simulated keystroke reaches the focused
      // control and is not caught again by this menu item.
      this.menuEditCopy.ShortcutKeys = Keys.None;
      this.menuEditPaste.ShortcutKeys = Keys.None;
      this.menuEditDelete.ShortcutKeys = Keys.None;

      // 切り取りの実行
      SendKeys.Send("^x");

      // SendKeys.Send queues the keystroke for the window that has focus, so the edit action
      // happens after this handler returns.
      this.Refresh();
    }

    /// <summary>
    /// [編集]-[コピー]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEditCopyClick(Object sender, EventArgs e) {
      // This handler works like Cut: it clears the keys and then sends Ctrl+C to the focused
      // control.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // ショートカットキーを無効化(表示上のみ)
      this.menuEditCut.ShortcutKeys = Keys.None;
      this.menuEditCopy.ShortcutKeys = Keys.None;
      this.menuEditPaste.ShortcutKeys = Keys.None;
      this.menuEditDelete.ShortcutKeys = Keys.None;

      // コピーの実行
      SendKeys.Send("^c");

      this.Refresh();
    }

    /// <summary>
    /// [編集]-[貼り付け]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEditPasteClick(Object sender, EventArgs e) {
      // This handler works like Cut: it clears the keys and then sends Ctrl+V to the focused
      // control.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // ショートカットキーを無効化(表示上のみ)
      this.menuEditCut.ShortcutKeys = Keys.None;
      this.menuEditCopy.ShortcutKeys = Keys.None;
      this.menuEditPaste.ShortcutKeys = Keys.None;
      this.menuEditDelete.ShortcutKeys = Keys.None;

      // 貼り付けの実行
      SendKeys.Send("^v");

      this.Refresh();
    }

    /// <summary>
    /// [編集]-[削除]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEditDeleteClick(Object sender, EventArgs e) {
      // The Delete key is sent as "{DEL}", the SendKeys code for that key.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // ショートカットキーを無効化(表示上のみ)
      this.menuEditCut.ShortcutKeys = Keys.None;
      this.menuEditCopy.ShortcutKeys = Keys.None;
      this.menuEditPaste.ShortcutKeys = Keys.None;
      this.menuEditDelete.ShortcutKeys = Keys.None;

      // 削除の実行
      SendKeys.Send("{DEL}");

      this.Refresh();
    }

    #endregion

    #region メニュー[環境設定]

    /// <summary>
    /// [環境設定]が選択された時のステータスをクリアします。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEnvDropDownOpening(Object sender, EventArgs e) {
      this.SetStatusMessage();
    }

    /// <summary>
    /// [環境設定]-[エディタの設定]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEnvSetEditorClick(Object sender, EventArgs e) {
      // The editor path lives only in memory in envConfig. It reaches Environment.config when the
      // close path runs SaveConfigDataAll.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // サブクラスに保存されている設定値からパスを取得
      string editorPath = this.envConfig.EditorPath;

      // ダイアログの初期状態を設定する
      if (editorPath.Equals(string.Empty) ||
          !File.Exists(editorPath)) {
        // A stale editor path is cleared as soon as the dialog opens, even if the dialog is then
        // cancelled.
        this.envConfig.EditorPath = string.Empty;
        // The dialog then starts at defPathName. FileName is left as it was from any earlier use
        // of the dialog.
        this.dialogSetEditor.InitialDirectory = defPathName;
      }
      else {
        this.dialogSetEditor.InitialDirectory = Path.GetDirectoryName(editorPath);
        this.dialogSetEditor.FileName = editorPath;
      }

      // Only the OK button stores the path. When the old path was missing, it stays cleared after
      // a cancel.
      if (this.dialogSetEditor.ShowDialog(this).Equals(DialogResult.OK)) {
        // サブクラスに変更した内容を保存する
        this.envConfig.EditorPath = this.dialogSetEditor.FileName;

        // 進捗メッセージ設定
        this.SetStatusMessage(mesEditorSetEnd);
      }
      else {
        // 進捗メッセージ設定
        this.SetStatusMessage(mesEditorSetCancel);
      }

      this.Refresh();
    }

    /// <summary>
    /// [環境設定]-[スプラッシュの設定]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuEnvSetSplashClick(Object sender, EventArgs e) {
      // The dialog is created with the current splash settings, so it opens with their values
      // shown.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // スプラッシュダイアログ表示
      SplashSetDialog setSplashDialog = new SplashSetDialog(this.envConfig.IsShowSplash,
                                                            this.envConfig.SplashShowTime);
      // The new values take effect at the next start, because the splash is shown only in the
      // constructor.
      if (setSplashDialog.ShowDialog(this).Equals(DialogResult.OK)) {
        // サブクラスに変更した内容を保存する
        this.envConfig.IsShowSplash = setSplashDialog.IsShowSplash;
        this.envConfig.SplashShowTime = setSplashDialog.SplashShowTime;

        // 進捗メッセージ設定
        this.SetStatusMessage(mesSplashSetEnd);
      }
      else {
        // 進捗メッセージ設定
        this.SetStatusMessage(mesSplashSetCancel);
      }

      this.Refresh();
    }

    #endregion

    #region メニュー[外部連携ツール]

    /// <summary>
    /// [外部連携ツール]が選択された時のステータスをクリアします。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuToolDropDownOpening(Object sender, EventArgs e) {
      this.SetStatusMessage();
    }

    /// <summary>
    /// [外部連携ツール]-[外部連携ツールの設定]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuToolSetAddinClick(Object sender, EventArgs e) {
      // The dialog receives an array copy of the tool list, so edits made in it change nothing
      // unless OK is pressed.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // 外部連携ツールのコレクションをArray化
      AddInTool[] addInToolArrayForCopy = this.toolConfig.AddInTools.ToArray();

      // 外部連携ツールのダイアログ表示
      AddInToolDialog addInToolDialog = new AddInToolDialog(addInToolArrayForCopy);
      if (addInToolDialog.ShowDialog(this).Equals(DialogResult.OK)) {
        // After OK, the tool list and the Tools menu are rebuilt from the dialog result. Both are
        // saved to AddInTool.config only when the application closes.
        this.Refresh();

        // サブクラスに変更した内容を保存する
        AddInTool[] newTools = addInToolDialog.GetNewTools();
        // The list is replaced in place instead of reassigned, so the same AddInTools collection
        // stays referenced.
        this.toolConfig.AddInTools.Clear();
        this.toolConfig.AddInTools.AddRange(newTools);
        // メニュー[外部連携ツール]を作成し直す
        this.CreateMenuToolsFromAddInToolData();

        // 進捗メッセージ設定
        this.SetStatusMessage(mesToolSetEnd);
      }
      else {
        // 進捗メッセージ設定
        this.SetStatusMessage(mesToolSetCancel);
      }

      this.Refresh();
    }

    /// <summary>
    /// メニュー[外部連携ツール]を動的に作成する処理です。。
    /// </summary>
    private void CreateMenuToolsFromAddInToolData() {
      // 設定がされている場合は
      // 外部連携ツールメニューから外部連携ツールメニュー以下全てを一旦削除する
      int count = this.menuTool.DropDownItems.Count;
      // Item 0 (the settings entry) is kept; RemoveAt(1) is repeated count-1 times so every
      // dynamic item after it, including the separator, is removed.
      for (int i = 1; i < count; i++) {
        // Worked example: with the settings entry, a separator and two tools, count is 4, and
        // RemoveAt(1) runs three times, leaving only the settings entry.
        this.menuTool.DropDownItems.RemoveAt(1);
      }

      // The separator is added only when at least one tool exists, which keeps the index-2 mapping
      // in OnMenuToolAddInClick valid.
      if (this.toolConfig.AddInTools.Count != 0) {
        // 区切り線を作成
        ToolStripSeparator line = new ToolStripSeparator();
        // 区切り線をメニューに作成
        this.menuTool.DropDownItems.Add(line);
      }

      // 外部連携ツールの基準情報から外部連携ツールメニューを作成
      foreach (AddInTool addInTool in this.toolConfig.AddInTools) {
        // 外部連携ツールメニューを作成
        ToolStripMenuItem addInToolMenu = new ToolStripMenuItem(addInTool.Title, null, new EventHandler(this.OnMenuToolAddInClick));
        // 外部連携ツールメニューを登録
        this.menuTool.DropDownItems.Add(addInToolMenu);
      }
    }

    /// <summary>
    /// [外部連携ツール]-[外部連携ツール?]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuToolAddInClick(Object sender, EventArgs e) {
      // The clicked item's position in the Tools menu maps to a tool by subtracting 2 for the
      // settings entry and the separator. For example, menu index 4 selects AddInTools[2].
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // イベントの発生元を取得して、処理対象にする
      ToolStripMenuItem clickedButton = (ToolStripMenuItem)sender;
      // メニューのコレクションの中からクリックされたメニューの位置を取得
      int index = this.menuTool.DropDownItems.IndexOf(clickedButton);
      // 外部連携ツールの基準情報コレクションから処理対象の外部連携ツールを取得
      AddInTool addInTool = this.toolConfig.AddInTools[index - 2];

      // With IsArgsInput set, the user can edit the arguments before each launch. Otherwise the
      // stored arguments are used unchanged.
      if (addInTool.IsArgsInput) {
        // 外部連携ツール引数入力ダイアログを表示して外部連携ツール引数を設定する
        ArgsInputDialog argsInputDialog = new ArgsInputDialog(addInTool.Command, addInTool.Args);
        // The dialog title shows the tool name, so the user can tell which tool is being started.
        argsInputDialog.Text = addInTool.Title; // 外部連携ツール名をダイアログのタイトルに設定
        if (argsInputDialog.ShowDialog(this).Equals(DialogResult.OK)) {
          // Entered arguments are stored in the tool entry, so they are prefilled next time and
          // saved on exit.
          addInTool.Args = argsInputDialog.Args.Trim();
        }
        else {
          // 進捗メッセージ設定
          this.SetStatusMessage(mesToolGoCancel);
          // A cancelled argument dialog ends the handler without starting anything or repainting.
          return;
        }
      }

      // The command and arguments are taken as stored, after any edit from the argument dialog.
      ProcessStartInfo processStartInfo = new ProcessStartInfo(addInTool.Command, addInTool.Args);
      // A blank working directory uses the process default, but one that is set and missing stops
      // the launch with an error.
      if (!addInTool.InitialDirPath.Trim().Equals(string.Empty)) {
        if (!Directory.Exists(addInTool.InitialDirPath.Trim())) {
          // エラーメッセージを表示
          ShowErrorMessageBox(dirExistErrorMes, errTitle);
          this.SetStatusMessage(mesToolGoError, true);
          return;
        }
        processStartInfo.WorkingDirectory = addInTool.InitialDirPath.Trim();
      }
      // With shell execute, Command can be any file the shell can open. ErrorDialog lets the
      // system show its own message when the start fails.
      processStartInfo.UseShellExecute = true;
      processStartInfo.ErrorDialog = true;
      try {
        Process.Start(processStartInfo);
        // 進捗メッセージ設定
        this.SetStatusMessage(mesToolGoEnd);
      }
      catch {
        // A start failure sets only the error status here. The system error dialog requested above
        // is the visible report.
        this.SetStatusMessage(mesToolGoError, true);
      }

      // The repaint is reached only by the paths that attempted a launch. The earlier returns skip
      // it.
      this.Refresh();
    }
    #endregion

    #region メニュー[ウィンドウ]

    /// <summary>
    /// [ウィンドウ]が選択された時のステータスをクリアします。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuWindowDropDownOpening(Object sender, EventArgs e) {
      this.SetStatusMessage();
    }

    /// <summary>
    /// [ウィンドウ]-[カスケード]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuWindowCascadeClick(Object sender, EventArgs e) {
      // LayoutMdi rearranges only the visible MDI children. Disabled children are arranged too,
      // because they are still open windows.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // 表示しているメニューは無視してペインを全表示にする
      this.LayoutMdi(MdiLayout.Cascade);

      // The repaint follows the layout change so the rearranged children are drawn at once.
      this.Refresh();
    }

    /// <summary>
    /// [ウィンドウ]-[上下に並べて表示]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuWindowTileHorizontalClick(Object sender, EventArgs e) {
      // Horizontal tiling stacks the children one above the other.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // 表示しているメニューは無視してペインを全表示にする
      this.LayoutMdi(MdiLayout.TileHorizontal);

      this.Refresh();
    }

    /// <summary>
    /// [ウィンドウ]-[左右に並べて表示]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuWindowTileVerticalClick(Object sender, EventArgs e) {
      // Vertical tiling places the children side by side.
      this.Refresh();

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // 表示しているメニューは無視してペインを全表示にする
      this.LayoutMdi(MdiLayout.TileVertical);

      this.Refresh();
    }

    #endregion

    #region メニュー[ヘルプ]

    /// <summary>
    /// [ヘルプ]を選択された時のステータスをクリアします。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuHelpDropDownOpening(Object sender, EventArgs e) {
      this.SetStatusMessage();
    }

    /// <summary>
    /// [ヘルプ]-[バージョン情報]がクリックされた時の処理です。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnMenuHelpAboutClick(Object sender, EventArgs e) {
      // The About dialog is modal, and control returns here only after it closes.
      this.Refresh();

      // 進捗メッセージ設定　
      this.SetStatusMessage();

      // バージョンダイアログ
      VersionInfoDialog versionInfoDialog = new VersionInfoDialog(true);

      // バージョンダイアログ表示
      versionInfoDialog.ShowDialog(this);

      this.Refresh();
    }

    #endregion

    #region サブフォーム共通処理
    /// <summary>
    /// カテゴリ選択コントロール、フォームツリーがイベント処理する内容
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnCategorySelectorBeforeSelectPanelChange(object sender, CategoryChangeCancelEventArgs e) {
      // 異常な箇所に移動した場合はこのメソッドの呼出は2度処理されるので、重複を防止する為に一度削除しておく
      CategoryPanel panel = e.AfterPanel;
      // The handlers are attached to the tree of the panel being switched to. The remove-then-add
      // order keeps a single subscription if this event fires twice.
      FormTreeView tree = panel.FormTreeView;
      // 切り替わって有効になったフォームツリービューにイベント登録
      tree.BeforeSelect -= new TreeViewCancelEventHandler(this.OnFormTreeViewBeforeSelect);
      // The tree gets the shared image list only when it has none, so a list set by a subclass is
      // kept.
      tree.AfterSelect -= new TreeViewEventHandler(this.OnFormTreeViewAfterSelect);
      tree.BeforeSelect += new TreeViewCancelEventHandler(this.OnFormTreeViewBeforeSelect);
      tree.AfterSelect += new TreeViewEventHandler(this.OnFormTreeViewAfterSelect);
      // 画像リストの登録
      if (tree.ImageList == null) tree.ImageList = this.imageFormTreeView;
      // ツリーを展開
      tree.ExpandAll();
    }

    /// <summary>
    /// カテゴリ選択コントロールのパネルが切り替わった後の処理です。
    /// 切り替わったパネルのフォームツリーで選択中のノード（無い場合は進入可能な最初のノード）を選択し直し、その子フォームを表示します。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnCategorySelectorAfterSelectPanelChange(object sender, CategoryChangeEventArgs e) {
      // 一連ファイル操作開始前は、PreProcessJobStart が最初のノードを選択する
      if (!this.isJobStarted) return;

      // The tree of the panel just shown decides which child form becomes visible.
      FormTreeView tree = e.AfterPanel.FormTreeView;
      FormTreeNode node = tree.SelectedNode;
      // With no current selection, the first enterable node is searched depth first across the
      // top-level nodes. When nothing in the tree is enterable, nothing is selected.
      if (node == null) node = this.GetTargetTreeNode(tree, this.GetCanSelectTypes());
      if (node != null) {
        // 同じノードを設定し直しても選択イベントが発生しないので、一度解除してから選択する
        tree.SelectedNode = null;
        // Selecting the node again raises BeforeSelect and AfterSelect, which bring its child form
        // to the front.
        tree.SelectedNode = node;
      }
    }

    /// <summary>
    /// 子フォームツリービューの[BeforeSelect]イベントに対する処理
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnFormTreeViewBeforeSelect(Object sender, TreeViewCancelEventArgs e) {
      // カーソルをビジーに変更
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

      // 送信元のツリー
      FormTreeView tree = (FormTreeView)sender;
      // 進入先のノード
      FormTreeNode targetNode = (FormTreeNode)e.Node;

      // A hidden tree or a missing node cancels the selection, so no form switch happens from a
      // tree that is not shown.
      if (tree.Visible && targetNode != null) {
        // 画面遷移可能なノードに置き換え（遷移不能の場合はnull）
        FormTreeNode nextNode = this.GetTargetTreeNode(targetNode, this.GetCanSelectTypes());
        // 遷移対象ノードと置き換えたノードが等しいかどうか判断し異なっていれば処理
        if (targetNode.Equals(nextNode)) {
          // Before moving to another node, data from the active child is pushed to all windows so
          // the next screen shows current values. This is skipped until PreProcessJobStart has
          // finished selecting the first node.
          if (this.isJobStarted && this.ActiveMdiChild != null) {
            // The active child is treated as the cause: its screen is read first, and the other
            // windows receive the merged data.
            this.SetInputDataToAllWindows(this.ActiveMdiChild);
          }
        }
        else {
          // A node that cannot be entered is cancelled and replaced by the first selectable node
          // beneath it, if any. Setting SelectedNode raises BeforeSelect again for the substitute
          // node.
          e.Cancel = true;
          // The substitute node goes through BeforeSelect again. It equals its own target, so it
          // passes the check on that second call.
          if (nextNode != null) tree.SelectedNode = nextNode;
        }
      }
      else e.Cancel = true;

      // カーソルをデフォルトに戻す
      this.Cursor = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// 子フォームツリービューの[AfterSelect]イベントに対する処理
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント引数</param>
    private void OnFormTreeViewAfterSelect(Object sender, TreeViewEventArgs e) {
      // カーソルをビジーに変更
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

      // 送信元のツリー
      FormTreeView tree = (FormTreeView)sender;
      // 進入先のノード
      FormTreeNode targetNode = (FormTreeNode)e.Node;
      // 選択されたフォーム
      Form targetForm = targetNode.Form;
      {
        // フォームの画面サイズをmdiに合わす
        targetForm.Dock = DockStyle.Fill;
        // 子フォームの表示
        targetForm.Show();
        // 子フォームを活性化
        targetForm.Enabled = true;
        // 切り替わった子フォームにフォーカスを移す
        targetForm.Activate();
        // 子フォーム以外を非活性化
        foreach (Form childForm in this.MdiChildren) {
          // Only the active child stays enabled, so only one entry screen accepts input at a time.
          if (!childForm.Equals(this.ActiveMdiChild)) {
            // Worked example: with three open children, after the target is activated the other
            // two are disabled, and the next node selection enables its own form again.
            childForm.Enabled = false;
          }
        }
      }

      // カーソルをデフォルトに戻す
      this.Cursor = System.Windows.Forms.Cursors.Default;
    }
    #endregion

    #region ファイル操作メソッド

    /// <summary>
    /// 指定したファイルを基に操作を行います。
    /// </summary>
    /// <param name="filePathName">操作するファイルパス</param>
    /// <returns>操作終了時失敗ならば、false</returns>
    protected bool OpenFile(string filePathName) {
      // Subclasses can call this to open a known path without a dialog. It returns false when the
      // save prompt is cancelled, the earlier save fails, or the file cannot be loaded.
      bool result = false;

      // 一連ファイル操作前処理
      if (this.PreProcessJobChange(mesOpenCancel, mesOpenError)) {
        // The repaint comes after the save prompt so the prompt leaves no trace on screen before
        // loading starts.
        this.Refresh();

        // 進捗メッセージを設定
        this.SetStatusMessage(mesOpenExecute);

        // 入力ファイルの読込
        InputData loadedData = this.LoadInputData(filePathName);

        // ファイルが正常に読み込めたかチェック
        if (loadedData != null) {
          // マウスカーソルを砂時計に変更
          Cursor.Current = Cursors.WaitCursor;
          // 読み込んだ入力データを保持する
          this.inputData = loadedData;
          // 検討完了データ比較用のコピーを生成
          this.startInputData = (InputData)this.inputData.Clone();
          // 入力データ画面設定処理
          this.PreProcessJobStart();
          // 最近使ったファイルを更新
          this.UpdateRecentFiles(filePathName);
          // タイトルバーの更新
          this.UpdateTitle();
          // マウスカーソルを元に戻す
          Cursor.Current = Cursors.Default;

          // 進捗メッセージを設定
          this.SetStatusMessage(mesOpenEnd);

          // 操作成功時は[true]
          result = true;
        }
        else {
          // 進捗メッセージを設定
          this.SetStatusMessage(mesOpenError, true);
        }
      }

      // 各メニューとボタンの活性化の設定を行う
      this.SetControlsEnabled();

      // 画面を再描画
      this.Refresh();

      // The result is true only when loading succeeded and the data, snapshot, screens, history
      // and title were all updated.
      return result;
    }

    #endregion

    #region 設定ファイル操作

    /// <summary>
    /// 設定ファイルを読み込みます。
    /// </summary>
    /// <param name="configType">設定ファイル内容のクラスの型</param>
    /// <param name="fileName">設定ファイル名</param>
    /// <returns>読み込んだ設定ファイル内容のオブジェクト、失敗時はnull</returns>
    private Object LoadConfigData(Type configType, string fileName) {
      // A missing type or a blank file name returns null, the same result as a read error, so
      // callers fall back to their defaults.
      if (configType == null || fileName == null || fileName.Trim().Equals(string.Empty)) return null;

      // [FileName]
      string filePathNameOfMyDocumentDir = this.GetFilePathNameOfUserApplicationDataDir(fileName);
      // On first use, the default settings file is copied from the common data directory into the
      // per-user directory. If no copy exists, a new default instance is used.
      if (!File.Exists(filePathNameOfMyDocumentDir)) {
        // マイドキュメントディレクトリに設ファイルが存在しない場合、
        // 共通データディレクトリから設定ファイルをコピー
        string filePathNameOfCommonDataDir = this.GetFilePathNameOfCommonApplicationDataDir(fileName);
        // The copy overwrites an existing target. The 100 ms pause below runs whenever the
        // per-user file was missing, whether or not a copy was made.
        if (File.Exists(filePathNameOfCommonDataDir)) File.Copy(filePathNameOfCommonDataDir, filePathNameOfMyDocumentDir, true);
        System.Threading.Thread.Sleep(100);
      }

      // マイドキュメントディレクトリに設ファイルが存在しない場合、
      // ファイル内容クラスのオブジェクトを生成して、ファイルを読み込み
      Object configData = null;
      // A missing file produces a default instance. A file that cannot be read shows an error and
      // returns null; the environment and add-in tool settings then use the defaults.
      if (File.Exists(filePathNameOfMyDocumentDir)) {
        // Deserialization uses the given type, so a subclass of EnvironmentData comes back with
        // its own fields.
        FileStream fileStream = null;
        XmlTextReader xmlReader = null;
        try {
          // ファイルストリーム、XMLリーダーを生成
          fileStream = new FileStream(filePathNameOfMyDocumentDir, FileMode.Open, FileAccess.Read);
          xmlReader = new XmlTextReader(fileStream);
          // Setting XmlResolver to null stops external entities and DTDs in the file from being
          // resolved.
          xmlReader.XmlResolver = null;

          // 入力データの保存する為にシリアライザを生成する
          XmlSerializer xmlSerializer = new XmlSerializer(configType);

          // 入力データを読込む
          configData = xmlSerializer.Deserialize(xmlReader);
        }
        catch (Exception e) {
          // Any failure while opening or parsing shows its message and yields null. The caller
          // then decides what to do; for window state, that means the application exits.
          this.ShowErrorMessageBox(e.Message, errTitle);
          configData = null;
        }
        finally {
          // 後処理
          if (xmlReader != null && !xmlReader.ReadState.Equals(System.Xml.ReadState.Closed)) {
            // The reader is closed only when it was created and is still open. A failure in the
            // FileStream constructor leaves xmlReader null.
            xmlReader.Close();
            xmlReader = null;
            GC.Collect();
          }
        }
      }
      else {
        // Without a file, a default instance is returned instead of null, so first runs do not
        // count as errors.
        configData = Activator.CreateInstance(configType);
      }

      return configData;
    }

    /// <summary>
    /// 設定ファイルを保存します。
    /// </summary>
    /// <param name="configData">設定ファイル内容のオブジェクト</param>
    /// <param name="configType">設定ファイル内容のクラスの型</param>
    /// <param name="fileName">設定ファイル名</param>
    private void SaveConfigData(Object configData, Type configType, string fileName) {
      // Null arguments or a blank name return without writing. In this class that case arises only
      // from the designer constructor, which leaves the settings null.
      if (configData == null || configType == null || fileName == null || fileName.Trim().Equals(string.Empty)) return;

      // Settings are always written to the per-user folder, never back to the common data folder.
      string filePathNameOfMyDocumentDir = this.GetFilePathNameOfUserApplicationDataDir(fileName);
      FileStream fileStream = null;
      XmlTextWriter xmlWriter = null;
      try {
        // ファイルストリーム、XMLライター
        fileStream = new FileStream(filePathNameOfMyDocumentDir, FileMode.Create);
        // The file is written as UTF-8 with indentation, so it can be read and edited by hand.
        xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);
        xmlWriter.Formatting = Formatting.Indented;

        // 入力データの保存する為にシリアライザを生成する
        XmlSerializer serializer = new XmlSerializer(configType);
        // シリアライザを使用して設定ファイル内容を保存する
        serializer.Serialize(xmlWriter, configData);
      }
      catch (Exception) {
      }
      finally {
        // 後処理
        if (xmlWriter != null && !xmlWriter.WriteState.Equals(WriteState.Closed)) {
          // Write errors are discarded by the empty catch above. Closing the writer flushes what
          // was serialized.
          xmlWriter.Close();
          xmlWriter = null;
          GC.Collect();
        }
      }
    }

    /// <summary>
    /// 親フォーム、最近のファイル履歴、検討条件データを保存します。
    /// </summary>
    private void SaveConfigDataAll() {
      try {
        // The three files are written in turn. The environment data uses envConfigType, so the
        // fields of a derived settings class are written too.
        this.SaveConfigData(this.formStateConfig, typeof(FormStateData), formStateFileName);
        this.SaveConfigData(this.envConfig, this.envConfigType, envFileName);
        this.SaveConfigData(this.toolConfig, typeof(AddInToolData), toolFileName);
      }
      catch {
      }
    }
    #endregion

    #region 入力データファイル操作メソッド

    /// <summary>
    /// 入力データファイルを読み込みます。
    /// </summary>
    /// <param name="filePathName">読込むファイルのパス名</param>
    /// <returns>読み込んだオブジェクト、正常に読めなかった場合はnull</returns>
    protected InputData LoadInputData(string filePathName) {
      // Shows the wait cursor for the whole read. The finally block below restores it whether the
      // read succeeds or fails.
      Cursor.Current = Cursors.WaitCursor;

      // ユーザが外部で作成した入力ファイルを開く時にエラーが起きた場合の処理
      InputData inputData = null;

      // 入力ファイル読込み
      FileStream fileStream = null;
      // The reader is opened read-only, so a file open in another program for reading can still be
      // loaded.
      XmlTextReader xmlReader = null;
      try {
        // ファイルストリーム、XMLリーダーを生成
        fileStream = new FileStream(filePathName, FileMode.Open, FileAccess.Read);
        // The resolver setting matches LoadConfigData, so the same XML rules apply to user data
        // and settings.
        xmlReader = new XmlTextReader(fileStream);
        // Same as for the config files: no external resources are resolved while the input file is
        // read.
        xmlReader.XmlResolver = null;

        // 入力データの保存する為にシリアライザを生成する
        XmlSerializer xmlSerializer = new XmlSerializer(this.inputDataType);
        // 入力データファイルの値を読込む
        inputData = (InputData)xmlSerializer.Deserialize(xmlReader);
        // 入力データには、入力データのフルパス名を設定する
        inputData.FilePathName = filePathName;
      }
      catch (Exception e) {
        // The message box shows the short exception message and offers the longer text built by
        // GetExceptionMessage.
        string detailMes = OBDENORBasic.GetExceptionMessage(e);
        DetailMessageBox.Show(this, e.Message, detailMes, "ファイル読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        inputData = null;
      }
      finally {
        // 後処理
        if (xmlReader != null && !xmlReader.ReadState.Equals(System.Xml.ReadState.Closed)) {
          xmlReader.Close();
          xmlReader = null;
          GC.Collect();
        }
        // The cursor goes back to default before the subclass check below runs.
        Cursor.Current = Cursors.Default;
      }

      // A subclass can reject loaded data through CheckInputDataOnLoad; the result is then null,
      // just as for a parse failure.
      if (inputData != null) {
        // 入力条件のチェック処理
        bool checkResult = this.CheckInputDataOnLoad(inputData);

        // 問題が有ったら inputData を null にする
        if (!checkResult) inputData = null;
      }

      // Callers treat null as one failure state covering a missing file, a parse error and a check
      // rejection.
      return inputData;
    }

    /// <summary>
    /// 入力ファイル読み込み時（LoadInputData）に入力ファイルをチェック出来ます。
    /// </summary>
    /// <param name="data">入力データ</param>
    /// <returns>問題なし:true、問題あり:false</returns>
    protected virtual bool CheckInputDataOnLoad(InputData data) {
      // Called only for data that parsed correctly, after FilePathName has been set to the path
      // the file was read from.
      return true;
    }

    /// <summary>
    /// 入力データファイルを保存します。
    /// </summary>
    /// <param name="data">保存する入力データ</param>
    /// <returns>処理成功した場合は空、失敗時はエラーメッセージ</returns>
    private string SaveInputData(InputData data) {
      // Saving works in place on data.FilePathName. Callers use SaveAsInputData first when that
      // path is empty.
      Cursor.Current = Cursors.WaitCursor;

      string returnMes = string.Empty;

      FileStream fileStream = null;
      XmlTextWriter xmlWriter = null;
      try {
        // The status shows the in-progress text while the file is written, and the end or error
        // text afterwards.
        this.SetStatusMessage(mesSaveExecute);

        // ファイルストリーム、XMLライター
        string filePathName = data.FilePathName;
        // The target file is overwritten in place. Errors are returned as text rather than thrown,
        // and an empty string means success.
        fileStream = new FileStream(filePathName, FileMode.Create);
        // FileMode.Create truncates an existing file before the new XML is written.
        xmlWriter = new XmlTextWriter(fileStream, Encoding.UTF8);
        xmlWriter.Formatting = Formatting.Indented;

        // 入力データの保存する為にシリアライザを生成する
        XmlSerializer serializer = new XmlSerializer(this.inputDataType);
        // シリアライザを使用して入力データを保存する
        serializer.Serialize(xmlWriter, data);

        // This end status is set before the writer is closed in the finally block.
        this.SetStatusMessage(mesSaveEnd);
      }
      catch (Exception e) {
        // The status changes to the error text here, and the caller adds a message box using the
        // returned text.
        this.SetStatusMessage(mesSaveError, true);
        returnMes = e.Message;
      }
      finally {
        // 後処理
        if (xmlWriter != null && !xmlWriter.WriteState.Equals(System.Xml.WriteState.Closed)) {
          xmlWriter.Close();
          xmlWriter = null;
          GC.Collect();
        }

        Cursor.Current = Cursors.Default;
      }

      // An empty string means success. Any other text is the exception message.
      return returnMes;
    }

    /// <summary>
    /// 入力データファイルを名前を付けて保存します。
    /// </summary>
    /// <param name="data">保存する入力データ</param>
    /// <returns>処理成功した場合は空、失敗時はエラーメッセージ</returns>
    private string SaveAsInputData(InputData data) {
      // ダイアログにファイルの拡張子を設定
      dialogDataSave.DefaultExt = data.Extension;
      // ダイアログにフィルターを設定する
      dialogDataSave.Filter = this.GetDialogFilter(dataFilesString, data.Extension);
      // ダイアログに初期化ディレクトリを設定する
      dialogDataSave.InitialDirectory = this.GetDefaultInputDataDirName();

      // A cancel returns an empty string, the same value as success. Callers tell the cases apart
      // by checking whether data.FilePathName is still empty.
      string errorMessage = string.Empty;
      if (this.dialogDataSave.ShowDialog(this).Equals(DialogResult.OK)) {
        // After OK, the chosen path is written into data itself before the save. The path stays on
        // the object even if the write then fails.
        this.Refresh();

        // ダイアログに設定されたファイル名を元に入力ファイルの初期化
        data.FilePathName = dialogDataSave.FileName;
        // ファイルを保存して結果を受取り、保存が失敗した時はエラーメッセージ用に取っておく
        errorMessage = this.SaveInputData(data);
      }
      else {
        // After a cancel, the status shows the save-cancel text and data is left untouched.
        this.SetStatusMessage(mesSaveCancel);
      }

      return errorMessage;
    }
    /// <summary>
    /// 親フォーム、子フォームから入力データを更新
    /// </summary>
    protected void UpdateInputDataFromAllWindows() {
      // The parent's own fields are read first through the virtual hook, and the active child's
      // screen next.
      this.UpdateInputDataFromParentWindow();

      // 次にアクション起こした子フォームを入力データに反映させ
      System.Windows.Forms.Form causeForm = this.ActiveMdiChild;
      // 子フォームを持っていなかった場合はここで終了
      if (causeForm == null) return;

      // アクションを起こした子フォームが、子フォームの場合は
      // 入力画面の設定項目を入力データへ設定する
      if (causeForm is OBDENORChildForm) {
        // Only OBDENORChildForm windows take part in the sync. Other MDI children are skipped.
        OBDENORChildForm activeWindow = (OBDENORChildForm)causeForm;
        activeWindow.UpdateInputDataFromWindow(inputData);
      }

      // 残りの子フォームを入力データに反映させる
      foreach (System.Windows.Forms.Form form in this.MdiChildren) {
        // Each non-cause child is set and then read. A later child therefore sees the values
        // merged from the forms handled before it.
        if (form is OBDENORChildForm) {
          OBDENORChildForm childForm = (OBDENORChildForm)form;
          // The cause form was already read first; the others get the merged data written back and
          // then read again, so the forms stay in sync.
          if (!childForm.Equals(causeForm)) {
            // データが同じ場合同期とれないと言う現象が発生する場合があるので
            // 一度、データを画面に反映してから読み込む。
            childForm.SetInputDataToWindow(inputData, causeForm);
            childForm.UpdateInputDataFromWindow(inputData);
          }
        }
      }
    }

    /// <summary>
    /// 親フォーム、子フォームに入力データを設定
    /// </summary>
    /// <param name="causeForm">アクションを起こした子フォーム</param>
    protected void SetInputDataToAllWindows(System.Windows.Forms.Form causeForm) {
      // まず親フォームに入力データを設定
      this.SetInputDataToParentWindow();
      // 今回アクション起こした子フォームから入力データを設定させ
      if (causeForm != null && causeForm is OBDENORChildForm) {
        // The parent pushes its data first, and then the cause form's screen is read into the
        // data. With causeForm null, as in PreProcessJobStart, every child is set from the data
        // and then read back.
        OBDENORChildForm activeWindow = (OBDENORChildForm)causeForm;
        activeWindow.UpdateInputDataFromWindow(inputData);
      }
      // 残りの子画面から入力データを読込む
      foreach (System.Windows.Forms.Form form in this.MdiChildren) {
        if (form is OBDENORChildForm) {
          // With a null causeForm, every OBDENORChildForm is set and then read again.
          OBDENORChildForm childForm = (OBDENORChildForm)form;
          // アクションを起こした子画面で無い場合
          if (!(causeForm != null && childForm.Equals(causeForm))) {
            // データが同じ場合同期とれないと言う現象が発生する場合があるので
            // 一度、データを画面に反映してから読み込む。
            childForm.SetInputDataToWindow(inputData, causeForm);
            childForm.UpdateInputDataFromWindow(inputData);
          }
        }
      }
    }

    /// <summary>
    /// 親フォームから入力データを更新
    /// </summary>
    protected virtual void UpdateInputDataFromParentWindow() {
    }

    /// <summary>
    /// 親フォームに入力データを設定
    /// </summary>
    protected virtual void SetInputDataToParentWindow() {
    }

    /// <summary>
    /// 環境設定情報を返す。
    /// </summary>
    /// <returns>環境設定情報</returns>
    protected EnvironmentData GetEnvironmentData() {
      // Returns the live settings object, so changes made by a subclass are saved when the
      // application closes.
      return this.envConfig;
    }

    /// <summary>
    /// 入力データを返す。
    /// </summary>
    /// <returns>入力データ</returns>
    protected InputData GetInputData() {
      // Returns the working object itself, so a subclass edit is what gets compared and saved.
      return this.inputData;
    }

    /// <summary>
    /// 最近使った入力データファイルを履歴に追加し更新します。
    /// </summary>
    /// <param name="filePathName">最近使った入力データファイルのパス名</param>
    private void UpdateRecentFiles(string filePathName) {
      // The settings list is updated first and the File menu is rebuilt from it second, so the
      // menu matches the saved order.
      this.RefreshEnvironmentDataResentFiles(filePathName);
      this.SetRecentFileMenuItems();
    }

    /// <summary>
    /// 最近使った入力データファイルを履歴に追加し、履歴を更新します。
    /// </summary>
    /// <param name="filePathName">最近使った入力データファイルのパス名</param>
    private void RefreshEnvironmentDataResentFiles(string filePathName) {
      // A new entry is built from the path. Whether it matches an existing entry depends on
      // RecentFile equality.
      RecentFile recentFile = new RecentFile(filePathName);
      // Contains and Remove rely on RecentFile equality, so reopening a path moves it to the top
      // instead of duplicating it.
      if (this.envConfig.RecentFiles.Contains(recentFile)) {
        // 以前保存した場合は保存位置を削除して先頭に移動させる
        this.envConfig.RecentFiles.Remove(recentFile);
      }
      // 先頭に最近使った検討記録を保存
      this.envConfig.RecentFiles.Insert(0, recentFile);

      // 「maxRecentFileCount検討記録」を超えたら削除する
      int fileCount = this.envConfig.RecentFiles.Count;
      // Trims the history from the end down to maxRecentFileCount entries. Example: 11 entries
      // after the insert removes index 10 only.
      for (int i = fileCount - 1; i >= maxRecentFileCount; i--) {
        this.envConfig.RecentFiles.RemoveAt(i);
      }
    }

    /// <summary>
    /// 最近使ったファイルメニューを作成する。
    /// </summary>
    private void SetRecentFileMenuItems() {
      // Items from the last build are detached and removed before rebuilding, so handlers are not
      // stacked and entries are not duplicated.
      foreach (ToolStripItem menuItem in this.recentFileItemList) {
        // Every handler is detached before its item is removed, so items from the old build no
        // longer react to clicks.
        menuItem.Click -= new EventHandler(this.OnRecentFileMenuItemClick);
        this.menuFile.DropDownItems.Remove(menuItem);
      }
      this.recentFileItemList.Clear();

      // 最近使ったファイルメニューを追加する
      for (int i = 0; i < this.envConfig.RecentFiles.Count; i++) {
        // Worked example: the first entry gets the text "&1 " followed by the path. The & makes
        // the next character the access key, so "&10" uses 1.
        RecentFile recentFile = this.envConfig.RecentFiles[i];
        StringBuilder menuText = new StringBuilder("&");
        menuText.Append(i + 1).Append(" ").Append(recentFile.FilePathName);

        // 最近使ったファイルメニューを作成する
        ToolStripMenuItem recentFileItem = new ToolStripMenuItem(menuText.ToString());
        recentFileItem.Click += new EventHandler(this.OnRecentFileMenuItemClick);
        this.recentFileItemList.Add(recentFileItem);
        // 規定数のファイル履歴を追加した場合と設定されている履歴の最後のファイルを追加した場合は、セパレータを追加した後メニューを追加する
        if (i.Equals(this.envConfig.VisibleRecentFileCount - 1) || i.Equals(this.envConfig.RecentFiles.Count - 1)) {
          ToolStripSeparator line = new ToolStripSeparator();
          this.recentFileItemList.Add(line);
          break;
        }
      }

      // 最近使ったファイルの位置情報を取得
      int insertIndex = this.menuFile.DropDownItems.IndexOf(this.menuFileBar2);

      // ファイルメニューに再度作成した検討ファイルメニューを挿入
      foreach (ToolStripItem menuItem in this.recentFileItemList) {
        // The index is increased before each insert, so the entries keep list order and the
        // separator ends up just above Exit.
        insertIndex += 1;
        this.menuFile.DropDownItems.Insert(insertIndex, menuItem);
      }
    }

    /// <summary>
    /// 一連ファイル操作前処理
    /// 入力データ（親フォーム及び子ウィンドウ）を前回のデータと比較変更チェック&保存して開始する前の準備を行う。
    /// </summary>
    /// <param name="cancelMes">変更&保存チェック後キャンセルメッセージ</param>
    /// <param name="errorMes">変更&保存チェック後保存失敗メッセージ</param>
    /// <returns>保存成功又は変更無の場合は[true]
    /// キャンセル又は保存失敗の場合は[false]</returns>
    private bool PreProcessJobChange(string cancelMes, string errorMes) {
      // Returns true when there is nothing to save, when the user declines, or when the save
      // succeeds. It returns false when the user cancels or the save fails.
      bool result = true;

      // 進捗メッセージ設定
      this.SetStatusMessage();

      // 初期状態の場合は、ここで終了（結果をtrueにして)
      if (this.startInputData == null) return result;

      // 再入力途中で終了した場合の対応ため逐次初期性をもっていて終わったデータを比較する
      // ファイルから読込んだ時に比較用をここでを保存
      this.UpdateInputDataFromAllWindows();

      // データが変更されいるかチェックして、変更している場合はデータ保存を行う
      bool isEquals = false;
      // With no file path, anything held in memory counts as changed and the save prompt is always
      // shown. With a path, the prompt appears only when ValueEquals reports a difference.
      if (this.startInputData.FilePathName.Equals(string.Empty)) {
        // ファイルから入力を開かずにでメモリにデータが入っている場合は没か修正データ
        isEquals = true;
      }
      else {
        // 親フォーム、及び子フォームが持っている入力データに変更がないかチェックする
        isEquals = !this.startInputData.ValueEquals(this.inputData);
      }

      // データに変更がある場合はチェック処理
      if (isEquals) {
        // The loop repeats only when Save As was left without a file name, so the user is asked
        // again. Every other outcome reaches the break.
        while (true) {
          // 変更されているかを問い合わせて
          DialogResult reply = this.ShowDataSaveMessageBox();
          // The repaint clears the message box area before any save dialog or status change.
          this.Refresh();

          // キャンセルが押されたら
          if (reply.Equals(DialogResult.Cancel)) {
            // 依頼結果に[キャンセル]を設定し
            this.SetStatusMessage(cancelMes);
            // 依頼結果に[キャンセル]を設定
            result = false;
          }
          // ユーザから変更を通知された場合はファイルを上書きする
          else if (reply.Equals(DialogResult.Yes)) {
            // ファイルを開かずに、新規作成から内容を修正した場合は[名前を付けて保存]で保存
            if (this.startInputData.FilePathName.Equals(string.Empty)) {
              // 上書きではなく名前を付けて保存
              string errorMessage = this.SaveAsInputData(this.inputData);

              // 保存に失敗した場合はエラーメッセージを表示
              if (!errorMessage.Equals(string.Empty)) {
                // A failed Save As stops the operation: the error text given by the caller goes to
                // the status bar, and false tells the caller not to replace the data.
                this.ShowErrorMessageBox(errorMessage, errTitle);
                this.SetStatusMessage(errorMes, true);
                result = false;
              }
              else {
                // 「名前を付けて保存」が成功で、かつファイル名が入力済みならば、
                // データ変更チェック用のコピーを生成し
                // 最近使ったファイルを更新
                // タイトルバーの更新
                if (!this.inputData.FilePathName.Equals(string.Empty)) {
                  // A successful save replaces the snapshot and shows the new path in the history
                  // and the title before the caller goes on.
                  this.startInputData = (InputData)this.inputData.Clone();
                  this.UpdateRecentFiles(this.inputData.FilePathName);
                  this.UpdateTitle();
                }
                else {
                  // ファイル名が入力されなかった（キャンセルした）場合は
                  // もう一度問い合わせるためループ
                  continue;
                }
              }
            }
            // ファイルを開いて開始した場合は上書き保存
            else {
              // 上書き保存
              string errorMessage = this.SaveInputData(this.inputData);

              // 保存に失敗した場合はエラーメッセージを表示
              if (!errorMessage.Equals(string.Empty)) {
                // A failed save to the existing path also stops the operation and keeps the old
                // snapshot.
                this.ShowErrorMessageBox(errorMessage, errTitle);
                this.SetStatusMessage(errorMes, true);
                result = false;
              }
            }
          }

          // A "No" answer reaches this break with result still true, so the caller goes on and
          // discards the unsaved changes.
          break;
        }
      }

      // Callers that see false leave inputData and startInputData as they were.
      return result;
    }

    /// <summary>
    /// 一連ファイル操作開始前準備
    /// </summary>
    protected void PreProcessJobStart() {
      // 任意のフォームの一連ファイル操作前処理
      this.FirstProcessJobStart();

      // カテゴリ切り替えコントロール表示
      this.categorySelector.Visible = true;
      // 最初の画面遷移は親から子へ値を更新
      this.SetInputDataToAllWindows(null);

      // With no panels, the tree selection step is skipped, and the subclass hooks and node status
      // update still run.
      int panelCount = this.categorySelector.Panels.Count;
      // Clearing isJobStarted before the first selection stops BeforeSelect from reading a screen
      // into the new data, because the screens still show the old values.
      if (!panelCount.Equals(0)) {
        // カテゴリタブ[ファイルの表示] フォーム順を保持するコレクション
        CategoryPanel panel = this.categorySelector.Panels[0];
        // カテゴリタブ[ファイルの表示] フォームツリー
        FormTreeView tree = panel.FormTreeView;

        // 一連ファイル操作開始フラグを一旦解除
        this.isJobStarted = false;

        // 選択されている箇所が異常な場所に切り替わる現象が発生したので
        // 回避策として、先にパネル切り替え先を明示的切り替えておきます。
        if (!this.categorySelector.SelectedPanel.Equals(panel)) {
          // The first panel is selected before the tree is touched, so node selection happens on
          // the visible panel.
          this.categorySelector.SelectedPanel = panel;
        }

        // カテゴリタブ[ファイルの表示] フォームツリーを初期化
        // 子フォームツリーを展開
        if (!(tree.Nodes.Count.Equals(0))) {
          //２度目はSelectedNodeの前にnullで初期化しないとおかしくなる箇所がある
          tree.SelectedNode = null;
          // SelectedNodeを設定（子フォームを表示する為に必要）
          tree.SelectedNode = tree.Nodes[0];
        }

        // 一連ファイル操作開始フラグを設定
        this.isJobStarted = true;

        // 両フォームで選択できるように入力フォーカスが無い状態にしておく
        if (this.ActiveMdiChild != null) this.ActiveMdiChild.ActiveControl = null;
      }

      // 任意のフォームの一連ファイル操作開始前処理
      this.AftProcessJobStart();

      // ツリーのステータスを設定
      this.SetFormTreeNodesStatus();

      // 親フォームを再描画
      this.Refresh();

      // 各メニューの活性化の設定を行う
      this.SetControlsEnabled();
    }

    /// <summary>
    /// 任意のフォームの一連ファイル操作前処理
    /// </summary>
    protected virtual void FirstProcessJobStart() {
    }

    /// <summary>
    /// 任意のフォームの一連ファイル操作開始前処理
    /// </summary>
    protected virtual void AftProcessJobStart() {
    }
    #endregion

    #region フォーム状態操作
    /// <summary>
    /// 親フォーム状態を初期設定します。
    /// </summary>
    private void SetParentFormState() {
      // 現在の親フォームの状態を取得
      FormState parentFormState = new FormState(this.Left, this.Top, this.Width, this.Height,
                                                this.WindowState, this.StartPosition, true);
      // The type's full name is stored with the state, so the saved entry carries the concrete
      // form type.
      parentFormState.Name = this.GetType().FullName;

      // フォーム保存情報から親フォームの保存情報を生成して
      FormState formState = null;
      // formStateConfig is null at runtime only after a read error, and the constructor has
      // already requested exit in that case. The else branch mainly covers the designer
      // constructor.
      if (this.formStateConfig != null) {
        // Worked example: a saved state with Width 0 and Height 0 is replaced by the current
        // bounds, and so is one saved while minimized.
        formState = this.formStateConfig.ParentFormState;
        // A saved state that is minimized or has a zero size is replaced by the current bounds.
        // Otherwise the window would reopen hidden or empty.
        if (formState.WindowState.Equals(FormWindowState.Minimized) ||
            (formState.Height.Equals(0) && formState.Width.Equals(0))) {
          // 親フォームの状態をカレントに引き継ぐ
          parentFormState.CopyTo(formState);
          // フォーム名のみカレントに上書き
          formState.Name = parentFormState.Name;
        }
      }
      else {
        // （検索状態保存に無い場合）
        this.formStateConfig = new FormStateData();
        // A fresh FormStateData takes the current window bounds, so it can be saved on exit.
        formState = this.formStateConfig.ParentFormState;
        // 親フォームの状態をカレントに引き継ぐ
        parentFormState.CopyTo(formState);
        // フォーム名のみカレントに上書き
        formState.Name = parentFormState.Name;
      }

      // 親フォームが他アプリに隠れることを防止するのに
      // タスクバーを必ず出力しないと駄目なので
      // フォームが表示状態と言うことにしておく
      formState.IsVisible = true;

      // レイアウト設定
      // 設定を反映させるのにSuspendLayout/ResumeLayoutはかならず行って下さい
      this.SuspendLayout();
      // Bounds are applied before WindowState, so a window saved as maximized keeps its normal
      // bounds to restore to.
      this.Bounds = new Rectangle(new Point(formState.Left, formState.Top)
                                , new Size(formState.Width, formState.Height));
      this.StartPosition = formState.StartPosition;
      this.WindowState = formState.WindowState;
      this.ResumeLayout(false);
    }

    /// <summary>
    /// 親フォーム状態取得情報（FormStateData）を更新
    /// </summary>
    private void UpdateFormStateConfig() {
      // Move and Resize fire during construction. Recording waits until load has set
      // isInitialized, so the saved state is not overwritten.
      if ((this.formStateConfig != null) && this.isInitialized) {
        // 親フォームの状態を更新
        FormState formState = this.formStateConfig.ParentFormState;
        // Bounds are recorded only in the Normal state, so restoring from maximized returns to the
        // last normal size.
        if (this.WindowState.Equals(FormWindowState.Normal)) {
          // 通常状態以外はサイズをもとにもどさないと次にウィンドウが大きくならない
          formState.SetBounds(this.Bounds);
          // Manual start position makes the next launch use the saved Left and Top instead of a
          // default placement.
          formState.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        }
        // The window state is saved even when maximized, while the bounds keep the last normal
        // size.
        formState.WindowState = this.WindowState;
      }
    }

    #endregion

    #region メッセージメソッド
    /// <summary>
    /// ステータスの表示を初期状態に表示する。
    /// </summary>
    protected virtual void SetStatusMessage() {
      // Maximum is set to 0 before Value so that Value 0 stays within range.
      this.statusProgress.Maximum = 0;
      this.statusProgress.Value = 0;
      this.statusMessage.Text = this.defStatusMes;
      this.statusMessage.Image = null;
    }

    /// <summary>
    /// ステータスの表示メッセージを設定する。
    /// </summary>
    /// <param name="message">表示メッセージ</param>
    protected virtual void SetStatusMessage(string message) {
      // The progress bar is not touched, so a running progress display stays visible while the
      // text changes.
      this.statusMessage.Text = message;
      this.statusMessage.Image = null;
    }

    /// <summary>
    /// ステータスの表示メッセージをエラーかどうかを含んで設定する。
    /// </summary>
    /// <param name="message">表示メッセージ</param>
    /// <param name="isError">エラーメッセージならば、true</param>
    protected virtual void SetStatusMessage(string message, bool isError) {
      // The error image is shown only while an error message is displayed, and the next message
      // without the flag removes it.
      this.statusMessage.Text = message;
      if (isError) this.statusMessage.Image = this.errImage;
      else this.statusMessage.Image = null;
    }

    /// <summary>
    /// プログレスバーの表示を設定する。
    /// </summary>
    /// <param name="e">処理中断プログレスイベント引数</param>
    protected virtual void SetProcessProgress(ProcessProgressEventArgs e) {
      // 現在のカーソルを保持
      Cursor cur = Cursor.Current;

      // プログレスバー初期化用情報受信
      if (e.ProcessProgressType.Equals(ProcessProgressType.Start)) {
        // Value is set to 0 before Maximum changes, so the value can never exceed a smaller new
        // maximum.
        this.statusProgress.Value = 0;
        this.statusProgress.Maximum = e.ProcessCount;
        this.SetStatusMessage(e.ProcessName);
        // DoEvents lets the status bar repaint while the caller runs long work on the UI thread,
        // and it also lets other queued input be handled.
        Application.DoEvents();
      }
      // プログレスバー処理情報受信
      else if (e.ProcessProgressType.Equals(ProcessProgressType.Change)) {
        // Maximum is updated before Value so that Value stays within range. For example, count 20
        // with number 5 fills a quarter of the bar.
        this.statusProgress.Maximum = e.ProcessCount;
        this.statusProgress.Value = e.ProcessNo;
        this.SetStatusMessage(e.ProcessName);
        Application.DoEvents();
      }
      // プログレスバー終了情報受信
      else if (e.ProcessProgressType.Equals(ProcessProgressType.End)) {
        // 表示を満タンにする
        this.statusProgress.Maximum = maxRecentFileCount;
        this.statusProgress.Value = maxRecentFileCount;
        this.SetStatusMessage(e.ProcessName);
        Application.DoEvents();
      }

      // カーソル設定
      Cursor.Current = cur;
    }
    /// <summary>
    /// OK/キャンセルボタンの付加されたダイアログを表示する。
    /// </summary>
    /// <param name="message">表示メッセージ</param>
    /// <param name="title">表示タイトル</param>
    /// <returns>ダイアログボタン押下結果</returns>
    protected DialogResult ShowQuestionMessageBox(string message, string title) {
      // Shows Yes and No buttons. The caller compares the result with DialogResult.Yes or
      // DialogResult.No.
      return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    }

    /// <summary>
    /// OK/キャンセルボタン、又はOK/キャンセル/無視ボタンの付加されたダイアログを表示する。
    /// </summary>
    /// <param name="message">表示メッセージ</param>
    /// <param name="title">表示タイトル</param>
    /// <param name="isCancelButtonShow">キャンセルボタンを表示する場合は[true]、無視ボタンを表示する場合は[false]</param>
    /// <returns>ダイアログボタン押下結果</returns>
    protected DialogResult ShowQuestionMessageBox(string message, string title, bool isCancelButtonShow) {
      // Cancel is added only on request, so the default is a two-button Yes/No box.
      MessageBoxButtons btn = MessageBoxButtons.YesNo;
      if (isCancelButtonShow) btn = MessageBoxButtons.YesNoCancel;
      return MessageBox.Show(this, message, title, btn, MessageBoxIcon.Question);
    }

    /// <summary>
    /// OKボタンの付加されたダイアログを表示する。
    /// </summary>
    /// <param name="message">表示メッセージ</param>
    /// <param name="title">表示タイトル</param>
    protected void ShowInformationMessageBox(string message, string title) {
      // Returns nothing, because a single OK button has only one possible result.
      MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// OKボタンの付加されたダイアログを表示する。
    /// </summary>
    /// <param name="message">表示メッセージ</param>
    /// <param name="title">表示タイトル</param>
    protected void ShowErrorMessageBox(string message, string title) {
      // WndProc and the file handlers use this with errTitle for every error report.
      MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// OK/キャンセルボタンの付加されたダイアログを警告メッセージとして表示する。
    /// </summary>
    /// <param name="message">表示メッセージ</param>
    /// <param name="title">表示タイトル</param>
    /// <returns>ダイアログボタン押下結果</returns>
    protected DialogResult ShowWarningMessageBox(string message, string title) {
      return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// データ変更があり、保存しない場合はエラーとみなすダイアログを表示する。
    /// </summary>
    /// <returns>ダイアログボタン押下結果</returns>
    private DialogResult ShowDataSaveMessageBox() {
      // Yes is the default button, so pressing Enter saves.
      StringBuilder message = new StringBuilder(dataChangeMes);
      message.Append(this.newLine).Append(dataSaveMes);
      return MessageBox.Show(this, message.ToString(), dataSaveTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question
                             , MessageBoxDefaultButton.Button1);
    }
    #endregion

    #region メニュー設定メソッド

    /// <summary>
    /// メニューが活性状態化を管理する
    /// </summary>
    private void SetControlsEnabled() {
      // File commands depend only on whether a job has started, while edit commands also depend on
      // the focused control.
      this.SetFileMenusEnabled();
      this.SetEditMenusEnabled();
    }

    /// <summary>
    /// [ファイル]メニューの活性状態化を管理する
    /// </summary>
    private void SetFileMenusEnabled() {
      // Save actions need a started job, which a non-null startInputData marks.
      if (this.startInputData != null) {
        // The toolbar has no Save As button, so only three controls are switched.
        this.menuFileSave.Enabled = true;
        this.menuFileSaveAs.Enabled = true;
        this.buttonFileSave.Enabled = true;
      }
      else {
        this.menuFileSave.Enabled = false;
        this.menuFileSaveAs.Enabled = false;
        this.buttonFileSave.Enabled = false;
      }
    }

    /// <summary>
    /// [編集]メニューの活性状態化を管理する
    /// </summary>
    private void SetEditMenusEnabled() {
      // 編集メニューの状態を初期化
      EditMenuState editMenuState = new EditMenuState(false, false, false, false);
      // With no job started, all four edit commands stay disabled regardless of focus.
      if (this.startInputData != null) {
        // アクティブなコントロールを取得
        Control activeControl = this.ActiveControl;
        if (activeControl != null) {
          // The edit state comes from a TextBox with focus or from a child form. Any other control
          // leaves every edit command disabled.
          if (activeControl is TextBox) {
            TextBox textBox = (TextBox)activeControl;
            // GetTextBoxEditMenuState decides the four flags for the focused text box.
            editMenuState = OBDENORFormCommon.GetTextBoxEditMenuState(textBox, true);
          }
          else if (activeControl is OBDENORChildForm) {
            OBDENORChildForm childForm = (OBDENORChildForm)activeControl;
            // A child form supplies its own EditMenuState, which the child's EditStateChanged
            // event asks the parent to read again.
            editMenuState = childForm.EditMenuState;
          }
        }
      }

      // The menu items take the computed flags, and the toolbar buttons below copy them, so both
      // always agree.
      this.menuEditCut.Enabled = editMenuState.IsCutEnable;
      this.menuEditCopy.Enabled = editMenuState.IsCopyEnable;
      this.menuEditPaste.Enabled = editMenuState.IsPasteEnable;
      this.menuEditDelete.Enabled = editMenuState.IsDeleteEnable;

      this.buttonEditCut.Enabled = this.menuEditCut.Enabled;
      this.buttonEditCopy.Enabled = this.menuEditCopy.Enabled;
      this.buttonEditPaste.Enabled = this.menuEditPaste.Enabled;
      this.buttonEditDelete.Enabled = this.menuEditDelete.Enabled;
    }
    #endregion

    #region パス情報取得メソッド

    /// <summary>
    /// ユーザアプリケーションデータディレクトリのファイルパスを取得する
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <returns>ファイルパス</returns>
    private string GetFilePathNameOfUserApplicationDataDir(string fileName) {
      // Worked example: for "Environment.config", the result is the user data folder, a separator
      // and that name.
      StringBuilder filePathNameOfMyDocumentDir = new StringBuilder(OBDENORBasic.GetUserApplicationDataDirName());
      filePathNameOfMyDocumentDir.Append(Path.DirectorySeparatorChar).Append(fileName);
      return filePathNameOfMyDocumentDir.ToString();
    }
    /// <summary>
    /// 共通アプリケーションデータディレクトリのファイルパスを取得する
    /// </summary>
    /// <param name="fileName">ファイル名</param>
    /// <returns>ファイルパス</returns>
    private string GetFilePathNameOfCommonApplicationDataDir(string fileName) {
      // The common folder holds the default files that LoadConfigData copies on first use.
      StringBuilder filePathNameOfCommonDataDir = new StringBuilder(OBDENORBasic.GetCommonApplicationDataDirName());
      filePathNameOfCommonDataDir.Append(Path.DirectorySeparatorChar).Append(fileName);
      return filePathNameOfCommonDataDir.ToString();
    }

    /// <summary>
    /// デフォルトの入力データファイルのディレクトリ名を取得します。
    /// </summary>
    /// <returns>デフォルトの入力データファイルのディレクトリ名</returns>
    protected virtual string GetDefaultInputDataDirName() {
      // Subclasses can override where the open and save dialogs start.
      string dirName = defPathName;
      // With a history, dialogs start at the folder of the most recent file. Otherwise they start
      // at defPathName.
      if (!this.envConfig.RecentFiles.Count.Equals(0)) {
        RecentFile recentFile = this.envConfig.RecentFiles[0];
        // The directory comes from the first history entry, the file most recently opened or
        // saved.
        dirName = Path.GetDirectoryName(recentFile.FilePathName);
      }
      return dirName;
    }

    /// <summary>
    /// デフォルトの入力データファイルのファイル名を取得します。
    /// </summary>
    /// <returns>デフォルトの入力データファイルのファイル名</returns>
    protected virtual string GetDefaultInputDataFileName() {
      // Returns only the file name part, so the open dialog proposes the last file in its own
      // folder.
      string fileName = string.Empty;
      if (!this.envConfig.RecentFiles.Count.Equals(0)) {
        RecentFile recentFile = this.envConfig.RecentFiles[0];
        fileName = Path.GetFileName(recentFile.FilePathName);
      }
      return fileName;
    }
    #endregion

    #region その他汎用メソッド

    /// <summary>
    /// フォームツリービューから進入禁止ではないノードを取得します。
    /// </summary>
    /// <param name="view">ツリービュー</param>
    /// <param name="selectTypes">選択可能状態</param>
    /// <returns>進入禁止ではないノード、存在しない場合は[null]</returns>
    private FormTreeNode GetTargetTreeNode(FormTreeView view, FormTreeNodeSelectType[] selectTypes) {
      // Top-level nodes are checked in order, and the first one that yields a node ends the
      // search. With no nodes, the result is null.
      FormTreeNode result = null;
      foreach (TreeNode node in view.Nodes) {
        result = this.GetTargetTreeNode((FormTreeNode)node, selectTypes);
        if (result != null) break;
      }
      return result;
    }

    /// <summary>
    /// フォームツリーノードから進入禁止ではないノードを取得します。
    /// </summary>
    /// <param name="node">ツリーノード</param>
    /// <param name="selectTypes">選択可能状態</param>
    /// <returns>進入禁止ではないノード、存在しない場合は[null]</returns>
    private FormTreeNode GetTargetTreeNode(FormTreeNode node, FormTreeNodeSelectType[] selectTypes) {
      // The list copy lets Contains test the node's select type against the allowed types.
      FormTreeNode result = null;

      // 指定されたノードがnullの場合はnullを返す
      List<FormTreeNodeSelectType> typeList = new List<FormTreeNodeSelectType>(selectTypes);
      // A node with a form is returned only if its status is one of selectTypes. A folder node
      // returns its first descendant that qualifies, searching depth first.
      if (node != null) {
        // フォームがあるノードの場合
        // フォームツリーステータスの値で分岐
        if (node.Form != null) {
          // 選択可能と確定なら
          if (typeList.Contains(node.Status.SelectType)) result = node;
          // 選択可能ではないと判定されると
          // result = nullで終了
        }
        // フォームがないノードの場合
        // さらに子(子フォーム)があるかどうかチェック
        else {
          // Worked example: for a folder holding a form marked as not enterable and then one
          // marked CanSelectWithWarning, the second one is returned.
          foreach (FormTreeNode child in node.Nodes) {
            FormTreeNode childNode = this.GetTargetTreeNode(child, selectTypes);
            if (childNode != null) {
              result = childNode;
              break;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// フォームツリーで進入可能なノードの選択状態を返します。
    /// </summary>
    /// <returns>進入可能な選択状態（進入禁止以外）</returns>
    private FormTreeNodeSelectType[] GetCanSelectTypes() {
      // A new array is built on each call, and it lists every type that may be entered, including
      // the warning and error states.
      return new FormTreeNodeSelectType[] {
        FormTreeNodeSelectType.CanSelect,
        FormTreeNodeSelectType.CanSelectWithWarning,
        FormTreeNodeSelectType.CanSelectWithError };
    }

    /// <summary>
    /// すべてのフォームツリーノードの状態を設定し直します。
    /// </summary>
    protected virtual void SetFormTreeNodesStatus() {
    }

    /// <summary>
    /// ファイルダイアログ用のフィルタを返す。
    /// </summary>
    /// <param name="fileTypeName">ファイル名</param>
    /// <param name="extension">拡張子</param>
    /// <returns>ファイルダイアログ用のフィルタ</returns>
    private string GetDialogFilter(string fileTypeName, string extension) {
      StringBuilder buffer = new StringBuilder(fileTypeName);
      // Example: "Data Files" with extension "xml" gives "Data Files (*.xml)|*.xml".
      buffer.Append(" (*.").Append(extension).Append(")|*.").Append(extension);
      return buffer.ToString();
    }

    /// <summary>
    /// タイトルを更新する
    /// </summary>
    private void UpdateTitle() {
      // Worked example: with a saved path, the title becomes the initial title plus " - [" and the
      // path and "]".
      StringBuilder buffer = new StringBuilder(this.initialTitle);
      buffer.Append(this.UpdateTitleAdd());
      this.Text = buffer.ToString();
    }

    /// <summary>
    /// タイトルの追加文字列を作成して返す。
    /// </summary>
    /// <returns>追加文字列</returns>
    protected virtual string UpdateTitleAdd() {
      // Reads startInputData, so it may only be called after a job has started. An empty path
      // shows the new-data label.
      string filePathName = this.startInputData.FilePathName;

      // A subclass can override this to change the suffix. This default version requires
      // startInputData to be set.
      StringBuilder buffer = new StringBuilder();
      buffer.Append(" - [");

      if (filePathName.Equals(string.Empty)) buffer.Append(newDataString);
      else buffer.Append(filePathName);

      buffer.Append("]");

      return buffer.ToString();
    }

    /// <summary>
    /// スプラッシュダイアログを生成して返す。
    /// </summary>
    /// <returns>スプラッシュダイアログ</returns>
    protected virtual Form CreateSplashDialog() {
      // スプラッシュダイアログを生成する
      return new SplashDialog();
    }

    /// <summary>
    /// 子フォームのExit前処理を実行する。
    /// </summary>
    /// <returns>終了してよい場合は、true</returns>
    private bool PreExitProcessAll() {
      // Children are asked in MdiChildren order, and the first one that refuses stops the exit
      // before the parent's own check runs.
      foreach (Form form in this.MdiChildren) {
        // データ比較処理
        // 終了前処理が失敗したらメソッドを終了
        if (form is OBDENORChildForm && !(((OBDENORChildForm)form).PreExitProcess())) {
          return false;
        }
      }
      // After all the children agree, the parent runs its own save check through the virtual
      // PreExitProcess.
      return PreExitProcess();
    }

    /// <summary>
    /// サブクラスに終了前処理を実行する。
    /// </summary>
    /// <returns>終了してよい場合は、true</returns>
    protected virtual bool PreExitProcess() {
      // When nothing has been started there is nothing to save, so the answer is yes.
      bool result = true;

      // ファイルを開始していない場合は終了して良し [startInputData = nullの場合は開始してない]
      if (this.startInputData != null) {
        // データ比較処理
        result = this.PreProcessJobChange(mesExitCancel, mesSaveError);
      }

      // False keeps the application open, because WndProc returns without handling the close.
      return result;
    }

    /// <summary>
    /// 本クラスのメッセージ処理をオーバーライドします。
    /// </summary>
    /// <param name="m">メッセージ情報</param>
    protected override void WndProc(ref Message m) {
      // 閉じるボタンが押された時
      if (m.Msg == WM_SYSCOMMAND && m.WParam.ToInt32() == SC_CLOSE) {
        // サブクラスに終了前処理を実行する
        if (!this.PreExitProcessAll()) {
          // A refused exit returns without calling base.WndProc, so the window stays open and
          // nothing is saved.
          return;
        }

        // 終了ダイアログを表示する場合
        if (this.isShowExitDialog) {
          // The confirmation runs after the save checks, so a "No" here keeps the window open even
          // after the data was saved.
          DialogResult dialogResult = this.ShowQuestionMessageBox(exitMes, exitTitle);
          if (dialogResult.Equals(DialogResult.No)) {
            return;
          }
        }

        // 設定ファイルを更新する
        this.SaveConfigDataAll();

        // アプリケーションを終了する
        Application.Exit();
        // The windows are closed now, so the close command has nothing left to do (Mono's Form
        // would make the disposed window again to handle it).
        return;
      }

      // メソッド終了前に親クラスの処理を実行する
      base.WndProc(ref m);
    }

    #endregion

    #region プロパティ
    /// <summary>
    /// 終了メッセージを表示するかどうかを取得又は設定します。
    /// </summary>
    [Category(actionCategoryName)]
    [Description(isShowExitDialogDescription)]
    [DefaultValue(false)]
    public bool IsShowExitDialog {
      // The exit confirmation is off by default, and a subclass or the designer can turn it on.
      get { return this.isShowExitDialog; }
      set { this.isShowExitDialog = value; }
    }
    #endregion
  }
}
