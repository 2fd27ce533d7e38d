/*
 * Hosts the 3D view in a borderless window that has no icon and no taskbar entry, and passes its
 * events on to static controller classes. The constructor builds the controls, gives the form to
 * FormControl_MainView, initializes it, and then subscribes to display, power and session system
 * events. Paint, resize, keyboard, mouse and drag-and-drop events go to FormControl_MainView.
 * Context-menu commands are split between FormControl_MainView and FormControl_CopyModel. The
 * three system events also post a status line through FormControl_MainFrame. Dispose releases the
 * menu and timer and removes the system handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// 3D描画ウィンドウ
	/// </summary>
	public class Form_MainView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created first in InitializeComponent and passed to the context menu and timer
		/// constructors so that they are disposed with it.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>3Dウィンドウ 初期化</summary>
		public Form_MainView() {

			// The menu items and event handlers must exist before SetForm and Init run, since both
			// may use this form's controls.
			InitializeComponent();

            //ウィンドウを３Ｄウィンドウに
            FormControl_MainView.SetForm(this);

            //初期化処理
            FormControl_MainView.Init();

            //システムイベント登録
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingChanged);
            // PowerModeChanged fires for suspend, resume and status changes alike, and the handler
            // does not read e.Mode, so the recovery call runs on each of them.
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            // SystemEvents are static, so these three handlers keep this form reachable until
            // Dispose removes them. A user close only hides the form (see FormClosing).
            Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(System_Events_SessionSwitch);
        }

        /// <summary>再描画</summary>
        private void Form_MainView_Paint(object sender, PaintEventArgs e) {
			// The whole scene is redrawn on every Paint. The invalid area in e is ignored.
			FormControl_MainView.Redraw(); 
        }

        /// <summary>リサイズ</summary>
        private void Form_MainView_Resize(object sender, EventArgs e) {
			// With FormBorderStyle None the client area is the whole window, so the default layout
			// passes 284 and 262.
			Size Psize = ClientSize;
            // The width and height are passed as separate ints. The height can be 0 while the
            // window is being laid out, so Resize must accept a zero size.
            FormControl_MainView.Resize(Psize.Width, ClientSize.Height);
        }

        /// <summary>ウィンドウを閉じられなくする</summary>
        private void Form_MainView_FormClosing(object sender, FormClosingEventArgs e) {
            // Hide runs for every close reason. For reasons other than UserClosing, such as an
            // application exit or Windows shutdown, the close is not cancelled and goes ahead
            // after the form is hidden.
            FormControl_MainView.Hide();
            // Cancelling the close keeps this form and its static SystemEvents handlers alive.
            // Closing from the title bar or Alt+F4 only hides it, so later code can
            // show it again without building it anew.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        #region --- メイン処理に自分の制御情報キー入力を送る ---

        /// <summary>キー入力</summary>
        private void Form_MainView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // Keys are passed on at PreviewKeyDown as well as KeyDown, with the same modifier
            // flags. This lets arrow and tab keys reach the viewer before the form treats them as
            // navigation.
            FormControl_MainView.PreviewKeyDown(e.KeyCode, e.Shift, e.Control, e.Alt);
        }

        /// <summary>キー押し込み</summary>
        private void Form_MainView_KeyDown(object sender, KeyEventArgs e) {
            // A held key repeats KeyDown, and each repeat is passed on, in the same argument order
            // as PreviewKeyDown.
            FormControl_MainView.KeyDown(e.KeyCode, e.Shift, e.Control, e.Alt);
        }

        /// <summary>キーから手を離す</summary>
        private void Form_MainView_KeyUp(object sender, KeyEventArgs e) {
            // Pairs with KeyDown using the same argument order: key code, then Shift, Control and
            // Alt.
            FormControl_MainView.KeyUp(e.KeyCode, e.Shift, e.Control, e.Alt);
        }
		
        #endregion

        #region --- マウス関係 ---

        /// <summary>マウス押し込み</summary>
        private void Form_MainView_MouseDown(object sender, MouseEventArgs e) {
			// The second press of a double-click is not passed on as a press, so
			// FormControl_MainView.MouseDown sees one press per double-click. MouseDoubleClick
			// handles the double-click itself.
			if(e.Clicks == 2){
                // The skipped press takes its position and button with it. The MouseUp that
                // follows is still passed on, because MouseUp has no click-count check.
                return ;
			}
            // e.X and e.Y are client coordinates, measured from the top-left corner of the form.
            FormControl_MainView.MouseDown(e.X, e.Y, e.Button);
		}

        /// <summary>マウス移動</summary>
        private void Form_MainView_MouseMove(object sender, MouseEventArgs e) {
            // Fires on every move whether or not a button is held. e.Button is MouseButtons.None
            // when none is held and a combination of flags when several are held.
            FormControl_MainView.MouseMove(e.X, e.Y, e.Button);
        }

        /// <summary>マウスから手を離す</summary>
        private void Form_MainView_MouseUp(object sender, MouseEventArgs e) {
            // Only the position is passed; which button was released is not.
            FormControl_MainView.MouseUp(e.X, e.Y);
        }

        /// <summary>マウスホイール移動</summary>
        private void Form_MainView_MouseWheel(object sender, MouseEventArgs e) {
            // Delta is passed as given: usually a multiple of 120, positive when the wheel turns
            // away from the user.
            FormControl_MainView.MouseWheel(e.Delta);
        }

        /// <summary>マウスダブルクリック</summary>
        private void Form_MainView_MouseDoubleClick(object sender, MouseEventArgs e) {
            // WinForms raises this after the second MouseDown, which the code above drops, and
            // before the final MouseUp.
            FormControl_MainView.MouseDoubleClick(e.X, e.Y, e.Button);
        }

        #endregion

        #region --- ドラッグ＆ドロップ ---

        /// <summary>ドラッグ＆ドロップ 開始</summary>
        private void Form_MainView_DragEnter(object sender, DragEventArgs e) {
            // The whole DragEventArgs is passed on, so the controller can set e.Effect to accept
            // or refuse the drag. These four events fire only because AllowDrop is set to true in
            // InitializeComponent.
            FormControl_MainView.DragEnter(e);
        }

        /// <summary>ドラッグだけでドロップされない</summary>
        private void Form_MainView_DragLeave(object sender, EventArgs e) {
            // Raised when the cursor leaves the form or the drag is cancelled, and no DragDrop
            // follows it.
            FormControl_MainView.DragLeave();
        }

        /// <summary>ドラッグ＆ドロップ中</summary>
        private void Form_MainView_DragOver(object sender, DragEventArgs e) {
            // Repeats while the cursor moves over the form during a drag.
            FormControl_MainView.DragOver(e);
        }

        /// <summary>ドラッグ＆ドロップ実行</summary>
        private void Form_MainView_DragDrop(object sender, DragEventArgs e) {
            // Raised only when the effect set during the drag is not None at the moment of
            // release.
            FormControl_MainView.DragDrop(e);
        }

        #endregion

        #region --- 右クリック ---

        /// <summary>
        /// The strip is the form's ContextMenuStrip, so a right-click anywhere on the view raises
        /// this before any item is shown.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e) {
            // Setting Cancel to true stops the whole menu from opening. PopMenuShowControl returns
            // true when the menu must not appear, for example when nothing is under the cursor.
            e.Cancel = FormControl_MainView.PopMenuShowControl();
        }

        /// <summary>
        /// DropDownOpening fires each time the size submenu expands, not once, just before its
        /// items are displayed.
        /// </summary>
        private void Popup_Size_DropDownOpening(object sender, System.EventArgs e) {
            FormControl_MainView.PopupMenuOpening();
        }

        /// <summary>
        /// Runs each time the move-settings submenu expands, in the same way as the size submenu
        /// above.
        /// </summary>
        private void Popup_MoveOpt_DropDownOpening(object sender, System.EventArgs e) {
            FormControl_MainView.PopupMenuOpening2();
        }

        private void Popup_NoShow_Click(object sender, System.EventArgs e) {
            FormControl_MainView.Popup_NoShow();
        }

        private void Popup_Clear_Click(object sender, System.EventArgs e) {
            FormControl_MainView.Popup_Clear();
        }

        private void Popup_NotClear_Click(object sender, System.EventArgs e) {
            FormControl_MainView.Popup_NotClear();
        }

        private void Popup_Property_Click(object sender, System.EventArgs e) {
            FormControl_MainView.Popup_Property();
        }

        /// <summary>
        /// Re-place, move, resize, delete and the move settings go to FormControl_CopyModel, while
        /// hide, transparency, attribute display and inspection go to FormControl_MainView.
        /// </summary>
        private void Popup_Reput_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.SetEditReputMode();
        }

        private void Popup_Move_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.SetEditMoveMode();
        }

        private void Popup_Size_Wid_Click(object sender, System.EventArgs e) {
            // The argument picks the axis: 0 is width, 1 is height and 2 is depth, matching the
            // order of the submenu items.
            FormControl_CopyModel.PopUpModSize(0);
        }

        private void Popup_Size_Hgt_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.PopUpModSize(1);
        }

        private void Popup_Size_Dpt_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.PopUpModSize(2);
        }

        private void Popup_Delete_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.Popup_Delete();
        }

        private void Popup_MoveOpt_Move_Click(object sender, System.EventArgs e) {
            // The argument picks the setting: 0 is move distance, 1 is rotation angle and 2 is
            // placement angle, matching the submenu order.
            FormControl_CopyModel.PopupSet(0);
        }

        private void Popup_MoveOpt_Angle_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.PopupSet(1);
        }

        private void Popup_MoveOpt_AngleLocate_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.PopupSet(2);
        }

        /// <summary>
        /// The fourth move-settings item calls its own method rather than a fourth PopupSet value.
        /// </summary>
        private void Popup_MoveOpt_InitDir_Click(object sender, System.EventArgs e) {
            FormControl_CopyModel.PopupInitAngle();
        }

        private void Popup_Inspect_Click(object sender, System.EventArgs e) {
            FormControl_MainView.Popup_Inspect();
        }

        #endregion

        #region --- システムイベント ---

        /// <summary>
        /// The three system handlers share one recovery call and differ only in the status text.
        /// Each can arrive more than once, so SystemEvents() has to cope with repeated calls.
        /// </summary>
        private void SystemEvents_DisplaySettingChanged(object sender, EventArgs e) {
            // The recovery call runs before the status text is set.
            FormControl_MainView.SystemEvents();
            FormControl_MainFrame.SetStatusText("Displayの設定変更から復帰しました。");
        }

        /// <summary>
        /// The same status text is shown whatever e.Mode holds, so a suspend also reports that the
        /// system has resumed.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e) {
            FormControl_MainView.SystemEvents();
            FormControl_MainFrame.SetStatusText("システム中断または再開から復帰しました。");
        }

        /// <summary>
        /// SessionSwitch fires for lock, unlock, logon, logoff and remote changes, and every one of
        /// them runs the general recovery.
        /// </summary>
        private void System_Events_SessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e) {
            FormControl_MainView.SystemEvents();
            FormControl_MainFrame.SetStatusText("ユーザー変更から復帰しました。");
            if (e.Reason == Microsoft.Win32.SessionSwitchReason.ConsoleConnect) {
                // Runs only when a session reconnects at the console. It comes after the general
                // recovery above and is a best-effort reconnect whose result is not checked.
                FormControl_MainView.SystemEvents_SessionSwitch();//ダメ元の再接続
            }
        }

        #endregion

        #region --- タイマー ---

        /// <summary>
        /// A System.Windows.Forms.Timer ticks on the UI thread, so Timer() can use the form's
        /// controls without Invoke.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e) {
            // timer1 fires every 500 ms once it is enabled. Nothing in this file starts it.
            FormControl_MainView.Timer();
        }

        #endregion

        /// <summary>
        /// The menu and timer1 are created with the components container, so disposing it here
        /// releases both.
        /// </summary>
        protected override void Dispose(bool disposing) {
			// When disposing is false the call comes from the finalizer, and managed objects such
			// as the container are left alone.
			if (disposing && this.components != null)
                this.components.Dispose();
            if (disposing) {
                // A new delegate built from the same method and instance compares equal to the one
                // added in the constructor, so -= removes it.
                Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new EventHandler(SystemEvents_DisplaySettingChanged);
                Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
                Microsoft.Win32.SystemEvents.SessionSwitch -= new Microsoft.Win32.SessionSwitchEventHandler(System_Events_SessionSwitch);
            }
            base.Dispose(disposing);
		}
		/// <summary>
		/// The first separator is private and the other controls are internal, so other classes in
		/// the assembly can reach the menu items and timer1 directly.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		internal System.Windows.Forms.ToolStripMenuItem Popup_NoShow;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Clear;
		internal System.Windows.Forms.ToolStripMenuItem Popup_NotClear;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Reput;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Move;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Size;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Delete; 
        internal System.Windows.Forms.ToolStripMenuItem Popup_Property; 
        /// <summary>
        /// Interval is set to 500 in InitializeComponent, but Enabled is not set there, so the
        /// timer stays stopped until other code starts it.
        /// </summary>
        internal System.Windows.Forms.Timer timer1;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Size_Wid;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Size_Hgt;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Size_Dpt;
		internal System.Windows.Forms.ToolStripMenuItem Popup_MoveOpt_Move;
		internal System.Windows.Forms.ToolStripMenuItem Popup_MoveOpt_Angle;
		internal System.Windows.Forms.ToolStripMenuItem Popup_MoveOpt_AngleLocate;
		internal System.Windows.Forms.ToolStripMenuItem Popup_MoveOpt_InitDir;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Inspect;
		internal System.Windows.Forms.ToolStripMenuItem Popup_MoveOpt;
		/// <summary>
		/// Items appear in the order added in InitializeComponent: three display items, a
		/// separator, five edit items, a separator, the attribute item, a separator and the inspect
		/// item.
		/// </summary>
		internal System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

		/// <summary>
		/// Builds every control, wires each handler this class defines, and sets the window style.
		/// StartPosition is Manual, so the caller places the window. Layout is suspended while
		/// items are added and resumed without an immediate layout pass.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Popup_NoShow = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_NotClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Popup_Size = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Size_Wid = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Size_Hgt = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Size_Dpt = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_MoveOpt = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_MoveOpt_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_MoveOpt_Angle = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_MoveOpt_AngleLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_MoveOpt_InitDir = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Reput = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Popup_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Popup_Inspect = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_NoShow,
            this.Popup_Clear,
            this.Popup_NotClear,
            this.toolStripSeparator1,
            this.Popup_Size,
            this.Popup_Move,
            this.Popup_MoveOpt,
            this.Popup_Reput,
            this.Popup_Delete,
            this.toolStripSeparator2,
            this.Popup_Property,
            this.toolStripSeparator3,
            this.Popup_Inspect});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(165, 264);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // Popup_NoShow
            // 
            this.Popup_NoShow.Name = "Popup_NoShow";
            this.Popup_NoShow.Size = new System.Drawing.Size(164, 22);
            this.Popup_NoShow.Text = "非表示";
            this.Popup_NoShow.Click += new System.EventHandler(this.Popup_NoShow_Click);
            // 
            // Popup_Clear
            // 
            this.Popup_Clear.Name = "Popup_Clear";
            this.Popup_Clear.Size = new System.Drawing.Size(164, 22);
            this.Popup_Clear.Text = "透過";
            this.Popup_Clear.Click += new System.EventHandler(this.Popup_Clear_Click);
            // 
            // Popup_NotClear
            // 
            this.Popup_NotClear.Name = "Popup_NotClear";
            this.Popup_NotClear.Size = new System.Drawing.Size(164, 22);
            this.Popup_NotClear.Text = "非透過";
            this.Popup_NotClear.Click += new System.EventHandler(this.Popup_NotClear_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // Popup_Size
            // 
            this.Popup_Size.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Size_Wid,
            this.Popup_Size_Hgt,
            this.Popup_Size_Dpt});
            this.Popup_Size.Name = "Popup_Size";
            this.Popup_Size.Size = new System.Drawing.Size(164, 22);
            this.Popup_Size.Text = "サイズ変更";
            this.Popup_Size.DropDownOpening += new System.EventHandler(this.Popup_Size_DropDownOpening);
            // 
            // Popup_Size_Wid
            // 
            this.Popup_Size_Wid.Name = "Popup_Size_Wid";
            this.Popup_Size_Wid.Size = new System.Drawing.Size(152, 22);
            this.Popup_Size_Wid.Text = "幅";
            this.Popup_Size_Wid.Click += new System.EventHandler(this.Popup_Size_Wid_Click);
            // 
            // Popup_Size_Hgt
            // 
            this.Popup_Size_Hgt.Name = "Popup_Size_Hgt";
            this.Popup_Size_Hgt.Size = new System.Drawing.Size(152, 22);
            this.Popup_Size_Hgt.Text = "高さ";
            this.Popup_Size_Hgt.Click += new System.EventHandler(this.Popup_Size_Hgt_Click);
            // 
            // Popup_Size_Dpt
            // 
            this.Popup_Size_Dpt.Name = "Popup_Size_Dpt";
            this.Popup_Size_Dpt.Size = new System.Drawing.Size(152, 22);
            this.Popup_Size_Dpt.Text = "奥行";
            this.Popup_Size_Dpt.Click += new System.EventHandler(this.Popup_Size_Dpt_Click);
            // 
            // Popup_Move
            // 
            this.Popup_Move.Name = "Popup_Move";
            this.Popup_Move.Size = new System.Drawing.Size(164, 22);
            this.Popup_Move.Text = "移動";
            this.Popup_Move.Click += new System.EventHandler(this.Popup_Move_Click);
            // 
            // Popup_MoveOpt
            // 
            this.Popup_MoveOpt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_MoveOpt_Move,
            this.Popup_MoveOpt_Angle,
            this.Popup_MoveOpt_AngleLocate,
            this.Popup_MoveOpt_InitDir});
            this.Popup_MoveOpt.Name = "Popup_MoveOpt";
            this.Popup_MoveOpt.Size = new System.Drawing.Size(164, 22);
            this.Popup_MoveOpt.Text = "移動設定";
            this.Popup_MoveOpt.DropDownOpening += new System.EventHandler(this.Popup_MoveOpt_DropDownOpening);
            // 
            // Popup_MoveOpt_Move
            // 
            this.Popup_MoveOpt_Move.Name = "Popup_MoveOpt_Move";
            this.Popup_MoveOpt_Move.Size = new System.Drawing.Size(152, 22);
            this.Popup_MoveOpt_Move.Text = "移動量";
            this.Popup_MoveOpt_Move.Click += new System.EventHandler(this.Popup_MoveOpt_Move_Click);
            // 
            // Popup_MoveOpt_Angle
            // 
            this.Popup_MoveOpt_Angle.Name = "Popup_MoveOpt_Angle";
            this.Popup_MoveOpt_Angle.Size = new System.Drawing.Size(152, 22);
            this.Popup_MoveOpt_Angle.Text = "回転角度";
            this.Popup_MoveOpt_Angle.Click += new System.EventHandler(this.Popup_MoveOpt_Angle_Click);
            // 
            // Popup_MoveOpt_AngleLocate
            // 
            this.Popup_MoveOpt_AngleLocate.Name = "Popup_MoveOpt_AngleLocate";
            this.Popup_MoveOpt_AngleLocate.Size = new System.Drawing.Size(152, 22);
            this.Popup_MoveOpt_AngleLocate.Text = "配置角度";
            this.Popup_MoveOpt_AngleLocate.Click += new System.EventHandler(this.Popup_MoveOpt_AngleLocate_Click);
            // 
            // Popup_MoveOpt_InitDir
            // 
            this.Popup_MoveOpt_InitDir.Name = "Popup_MoveOpt_InitDir";
            this.Popup_MoveOpt_InitDir.Size = new System.Drawing.Size(152, 22);
            this.Popup_MoveOpt_InitDir.Text = "回転の初期化";
            this.Popup_MoveOpt_InitDir.Click += new System.EventHandler(this.Popup_MoveOpt_InitDir_Click);
            // 
            // Popup_Reput
            // 
            this.Popup_Reput.Name = "Popup_Reput";
            this.Popup_Reput.Size = new System.Drawing.Size(164, 22);
            this.Popup_Reput.Text = "再配置";
            this.Popup_Reput.Click += new System.EventHandler(this.Popup_Reput_Click);
            // 
            // Popup_Delete
            // 
            this.Popup_Delete.Name = "Popup_Delete";
            this.Popup_Delete.Size = new System.Drawing.Size(164, 22);
            this.Popup_Delete.Text = "削除";
            this.Popup_Delete.Click += new System.EventHandler(this.Popup_Delete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(161, 6);
            // 
            // Popup_Property
            // 
            this.Popup_Property.Name = "Popup_Property";
            this.Popup_Property.Size = new System.Drawing.Size(164, 22);
            this.Popup_Property.Text = "3D上に属性表示";
            this.Popup_Property.Click += new System.EventHandler(this.Popup_Property_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(161, 6);
            // 
            // Popup_Inspect
            // 
            this.Popup_Inspect.Name = "Popup_Inspect";
            this.Popup_Inspect.Size = new System.Drawing.Size(164, 22);
            this.Popup_Inspect.Text = "点検情報表示";
            this.Popup_Inspect.Click += new System.EventHandler(this.Popup_Inspect_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form_MainView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_MainView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ビュー";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_MainView_FormClosing);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form_MainView_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form_MainView_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.Form_MainView_DragOver);
            this.DragLeave += new System.EventHandler(this.Form_MainView_DragLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_MainView_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_MainView_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form_MainView_KeyUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Form_MainView_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MainView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MainView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MainView_MouseUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Form_MainView_MouseWheel);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Form_MainView_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.Form_MainView_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
    }
}
