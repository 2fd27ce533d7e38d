/*
 * Provides a borderless child form that works out which edit-menu actions apply to the focused
 * text box or combo box, and reports status, progress and tree-refresh requests to a host through
 * events. When the form loads, it walks its control tree twice. The first pass hooks focus events
 * so that focus changes raise a status-message event. The second pass attaches mouse, key and
 * focus handlers to text boxes, combo boxes and grid editing controls. Each of those handlers asks
 * OBDENORFormCommon for an EditMenuState, stores it in editState and raises EditStateChanged.
 * Subclasses use the protected helpers to push messages, progress and message boxes, and override
 * the data-transfer hooks and PreExitProcess.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using OBDENOR.Common.Entity;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.WinControl.Extra;

namespace OBDENOR.Common.Boundary.Extra
{
    public class OBDENORChildForm : Form
    {
        /// <summary>
        /// Latest edit-menu state. The constructor sets it to all false, SetEditMenuState
        /// overwrites it, and the EditMenuState property exposes it.
        /// </summary>
        private EditMenuState editState;

        /// <summary>
        /// Backing delegates for the four custom events. Each is null while it has no subscribers,
        /// so every raising method checks for null before invoking.
        /// </summary>
        private StatusMessageChangeEventHandler statusMessageChanged;
        private ProcessProgressEventHandler processProgressed;
        private EditStateChangeEventHandler editStateChanged;
        private EventHandler formTreeNodesStatusChangeCalled;

        /// <summary>
        /// _components is never assigned in InitializeComponent, so the null check keeps Dispose
        /// from calling into a missing container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooking Load to OnFormLoad here is what starts all the automatic handler wiring. Without
        /// it, no control would report edit state or focus changes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OBDENORChildForm));
            SuspendLayout();
            // 
            // この type の resources が Form に追加されました。
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            Name = "OBDENORChildForm";
            Load += new EventHandler(OnFormLoad);
            ResumeLayout(false);
        }

        public event StatusMessageChangeEventHandler StatusMessageChanged
        {
            // Synchronized instance accessors lock on the form itself, so concurrent add and
            // remove calls cannot lose a subscriber while the delegate is combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.statusMessageChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.statusMessageChanged -= value;
            }
        }

        public event ProcessProgressEventHandler ProcessProgressed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.processProgressed += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.processProgressed -= value;
            }
        }

        public event EditStateChangeEventHandler EditStateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.editStateChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.editStateChanged -= value;
            }
        }

        public event EventHandler FormTreeNodesStatusChangeCalled
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.formTreeNodesStatusChangeCalled += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.formTreeNodesStatusChangeCalled -= value;
            }
        }

        #region ** 変数定義

        private System.ComponentModel.IContainer _components = null;

        #endregion

        #region ** 初期化・終了イベント **

        /// <summary>
        /// Protected, so only subclasses create the form. The edit state starts with all four flags
        /// false until a control reports its own state.
        /// </summary>
        protected OBDENORChildForm()
            : base()
        {
            //呼び出しは、デザイナーで必要です。		  
            InitializeComponent();
            editState = new EditMenuState(false, false, false, false);
        }

        // ＊＊＊ イベント ＊＊＊

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Status hooks are attached before edit hooks. A text box or combo box therefore
            // raises its focus status message before its edit state is updated on the same
            // GotFocus.
            BeginStatusMessageAutoInitialize();
            BeginEditMenuStateAutoChange();
        }

        #endregion

        /// <summary>
        /// The cast relies on these handlers being attached only by
        /// SetTextBoxEventHandlerOfEditMenuState. A grid's text editing control also passes,
        /// because it derives from TextBox. The true argument marks the control as active.
        /// </summary>
        private void OnTextBoxMouseDown(object sender, MouseEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetTextBoxEditMenuState((TextBoxBase)sender, true);
            SetEditMenuState(menuState);
        }

        private void OnTextBoxMouseUp(object sender, MouseEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetTextBoxEditMenuState((TextBoxBase)sender, true);
            SetEditMenuState(menuState);
            SetStatusMessage();
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetTextBoxEditMenuState((TextBoxBase)sender, true);
            SetEditMenuState(menuState);
        }

        private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetTextBoxEditMenuState((TextBoxBase)sender, true);
            SetEditMenuState(menuState);
            SetStatusMessage();
        }

        private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetTextBoxEditMenuState((TextBoxBase)sender, true);
            SetEditMenuState(menuState);
            SetStatusMessage();
        }

        private void OnTextBoxGotFocus(object sender, EventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetTextBoxEditMenuState((TextBoxBase)sender, true);
            SetEditMenuState(menuState);
        }

        private void OnTextBoxLostFocus(object sender, EventArgs e)
        {
            // False marks the control as no longer active, so the state computed on leaving focus
            // reflects an inactive box.
            EditMenuState menuState = OBDENORFormCommon.GetTextBoxEditMenuState((TextBoxBase)sender, false);
            SetEditMenuState(menuState);
        }

        /// <summary>
        /// The combo box handlers mirror the text box handlers one for one, including which of them
        /// refresh the status message and which pass false.
        /// </summary>
        private void OnComboBoxMouseDown(object sender, MouseEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetComboBoxEditMenuState((ComboBox)sender, true);
            SetEditMenuState(menuState);
        }

        private void OnComboBoxMouseUp(object sender, MouseEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetComboBoxEditMenuState((ComboBox)sender, true);
            SetEditMenuState(menuState);
            SetStatusMessage();
        }

        private void OnComboBoxKeyDown(object sender, KeyEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetComboBoxEditMenuState((ComboBox)sender, true);
            SetEditMenuState(menuState);
        }

        private void OnComboBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetComboBoxEditMenuState((ComboBox)sender, true);
            SetEditMenuState(menuState);
            SetStatusMessage();
        }

        private void OnComboBoxKeyUp(object sender, KeyEventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetComboBoxEditMenuState((ComboBox)sender, true);
            SetEditMenuState(menuState);
            SetStatusMessage();
        }

        private void OnComboBoxGotFocus(object sender, EventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetComboBoxEditMenuState((ComboBox)sender, true);
            SetEditMenuState(menuState);
        }

        private void OnComboBoxLostFocus(object sender, EventArgs e)
        {
            EditMenuState menuState = OBDENORFormCommon.GetComboBoxEditMenuState((ComboBox)sender, false);
            SetEditMenuState(menuState);
        }

        /// <summary>
        /// A grid may show an editing control many times. The remove-then-add pattern in the
        /// setters keeps the control from collecting duplicate handlers. Editing controls of other
        /// types are ignored.
        /// </summary>
        private void OnDataGridViewEditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl textBoxCtl = (DataGridViewTextBoxEditingControl)e.Control;
                SetTextBoxEventHandlerOfEditMenuState(textBoxCtl);
            }
            else if (e.Control is DataGridViewComboBoxEditingControl)
            {
                DataGridViewComboBoxEditingControl comboBoxCtl = (DataGridViewComboBoxEditingControl)e.Control;
                SetComboBoxEventHandlerOfEditMenuState(comboBoxCtl);
            }
        }

        /// <summary>
        /// Attached to every hooked control, so any focus change raises a status message with no
        /// text supplied.
        /// </summary>
        private void OnControlGotFocus(object sender, EventArgs e)
        {
            SetStatusMessage();
        }

        private void OnControlLostFocus(object sender, EventArgs e)
        {
            SetStatusMessage();
        }

        /// <summary>
        /// Lets a subclass ask the host to refresh tree node status. Empty arguments are sent, and
        /// nothing happens without a subscriber.
        /// </summary>
        protected void RefreshFormTreeNodesStatus()
        {
            if (formTreeNodesStatusChangeCalled != null)
            {
                formTreeNodesStatusChangeCalled(this, EventArgs.Empty);
            }
        }

        //   「ステータスメッセージ」プロパティ変更
        protected virtual void SetStatusMessage()
        {
            // Raises the event with StatusMessageChangeEventArgs.Empty rather than new arguments,
            // so no message text is passed.
            if (statusMessageChanged != null)
            {
                statusMessageChanged(this, StatusMessageChangeEventArgs.Empty);
            }
        }

        protected virtual void SetStatusMessage(string message)
        {
            if (statusMessageChanged != null)
            {
                StatusMessageChangeEventArgs e = new StatusMessageChangeEventArgs(message);
                statusMessageChanged(this, e);
            }
        }

        /// <summary>
        /// Same as the single-string overload but also carries the error flag to subscribers.
        /// </summary>
        protected virtual void SetStatusMessage(string message, bool isError)
        {
            if (statusMessageChanged != null)
            {
                StatusMessageChangeEventArgs e = new StatusMessageChangeEventArgs(message, isError);
                statusMessageChanged(this, e);
            }
        }

        //   「プロセスバー」プロパティ変更
        protected virtual void SetProcessProgress(string title, string processName, int processNo,
            int processCount, ProcessProgressType progressType)
        {
            // The values are passed through unchanged, with no range check on processNo against
            // processCount.
            if (processProgressed != null)
            {
                ProcessProgressEventArgs e = new ProcessProgressEventArgs(title, processName,
                    processNo, processCount, progressType);
                processProgressed(this, e);
            }
        }

        //   「編集系メニュー」プロパティ変更
        private void SetEditMenuState(EditMenuState editState)
        {
            // The field is stored before the event is raised, so a subscriber that reads the
            // EditMenuState property sees the new value.
            this.editState = editState;
            if (this.editStateChanged != null)
            {
                EditStateChangeEventArgs e = new EditStateChangeEventArgs(editState);
                editStateChanged(this, e);
            }
        }

        /// <summary>
        /// Starts from the form's direct children. The recursive overload below descends from
        /// there.
        /// </summary>
        private void BeginEditMenuStateAutoChange()
        {
            foreach (Control ctrl in Controls)
            {
                BeginEditMenuStateAutoChange(ctrl);
            }
        }

        /// <summary>
        /// A text box, combo box or grid is hooked and not descended into. Any other control is
        /// searched recursively. For example, for a Panel holding a GroupBox holding a TextBox, the
        /// walk goes panel, then group box, then hooks the text box.
        /// </summary>
        private void BeginEditMenuStateAutoChange(Control ctrl)
        {
            if (ctrl is TextBoxBase)
            {
                SetTextBoxEventHandlerOfEditMenuState((TextBoxBase)ctrl);
            }
            else if (ctrl is ComboBox)
            {
                SetComboBoxEventHandlerOfEditMenuState((ComboBox)ctrl);
            }
            else if (ctrl is DataGridView)
            {
                SetDataGridViewEventHandlerOfEditMenuState((DataGridView)ctrl);
            }
            else
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    BeginEditMenuStateAutoChange(childCtrl);
                }
            }
        }

        protected virtual void SetTextBoxEventHandlerOfEditMenuState(TextBoxBase textBox)
        {
            // Removing first is a no-op when the handler is absent. It guarantees exactly one
            // subscription each, because delegates to the same method on the same form compare
            // equal.
            textBox.MouseDown -= new MouseEventHandler(OnTextBoxMouseDown);
            textBox.MouseUp -= new MouseEventHandler(OnTextBoxMouseUp);
            textBox.KeyDown -= new KeyEventHandler(OnTextBoxKeyDown);
            textBox.KeyPress -= new KeyPressEventHandler(OnTextBoxKeyPress);
            textBox.KeyUp -= new KeyEventHandler(OnTextBoxKeyUp);
            textBox.GotFocus -= new EventHandler(OnTextBoxGotFocus);
            textBox.LostFocus -= new EventHandler(OnTextBoxLostFocus); 

            textBox.MouseDown += new MouseEventHandler(OnTextBoxMouseDown);
            textBox.MouseUp += new MouseEventHandler(OnTextBoxMouseUp);
            textBox.KeyDown += new KeyEventHandler(OnTextBoxKeyDown);
            textBox.KeyPress += new KeyPressEventHandler(OnTextBoxKeyPress);
            textBox.KeyUp += new KeyEventHandler(OnTextBoxKeyUp);
            textBox.GotFocus += new EventHandler(OnTextBoxGotFocus);
            textBox.LostFocus += new EventHandler(OnTextBoxLostFocus); 
        }

        protected virtual void SetComboBoxEventHandlerOfEditMenuState(ComboBox comboBox)
        {
            comboBox.MouseDown -= new MouseEventHandler(OnComboBoxMouseDown);
            comboBox.MouseUp -= new MouseEventHandler(OnComboBoxMouseUp);
            comboBox.KeyDown -= new KeyEventHandler(OnComboBoxKeyDown);
            comboBox.KeyPress -= new KeyPressEventHandler(OnComboBoxKeyPress);
            comboBox.KeyUp -= new KeyEventHandler(OnComboBoxKeyUp);
            comboBox.GotFocus -= new EventHandler(OnComboBoxGotFocus);
            comboBox.LostFocus -= new EventHandler(OnComboBoxLostFocus); 

            comboBox.MouseDown += new MouseEventHandler(OnComboBoxMouseDown);
            comboBox.MouseUp += new MouseEventHandler(OnComboBoxMouseUp);
            comboBox.KeyDown += new KeyEventHandler(OnComboBoxKeyDown);
            comboBox.KeyPress += new KeyPressEventHandler(OnComboBoxKeyPress);
            comboBox.KeyUp += new KeyEventHandler(OnComboBoxKeyUp);
            comboBox.GotFocus += new EventHandler(OnComboBoxGotFocus);
            comboBox.LostFocus += new EventHandler(OnComboBoxLostFocus); 
        }

        protected virtual void SetDataGridViewEventHandlerOfEditMenuState(DataGridView dataGrid)
        {
            // Editing controls only exist while a cell is being edited, so their handlers are
            // attached when each one is shown, not at load.
            dataGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(
                OnDataGridViewEditingControlShowing);
        }

        //   「編集系メニュー」プロパティ
        public EditMenuState EditMenuState
        {
            // Read-only. It changes only through the private SetEditMenuState called by the
            // control handlers.
            get { return editState; }
        }

        private void BeginStatusMessageAutoInitialize()
        {
            foreach (Control ctrl in Controls)
            {
                // Only top-level labels are skipped. The recursive overload hooks every descendant
                // without this filter.
                if (!(ctrl is Label))
                {
                    BeginStatusMessageAutoInitialize(ctrl);
                }
            }
        }

        private void BeginStatusMessageAutoInitialize(Control ctrl)
        {
            // The control is hooked before its children, and containers are hooked as well as
            // their contents.
            SetControlEventHandlerOfStatusMessage(ctrl);

            foreach (Control childCtrl in ctrl.Controls)
            {
                BeginStatusMessageAutoInitialize(childCtrl);
            }
        }

        private void SetControlEventHandlerOfStatusMessage(Control control)
        {
            // Added without a prior removal, so each call adds another pair of subscriptions. The
            // walk calls it once per control per load.
            control.GotFocus += new EventHandler(OnControlGotFocus);
            control.LostFocus += new EventHandler(OnControlLostFocus);
        }

        /// <summary>
        /// Empty in the base class. Subclasses override it to copy window values into inputData.
        /// </summary>
        public virtual void UpdateInputDataFromWindow(InputData inputData)
        {
        }

        /// <summary>
        /// Empty in the base class. Subclasses override it to show inputData in the window.
        /// causeForm is passed through for the override to use.
        /// </summary>
        public virtual void SetInputDataToWindow(InputData inputData, Form causeForm)
        {
        }

        #region ** メッセージボックス機能 **

        protected void ShowErrorMessageBox(string message, string title)
        {
            // Passing this as the owner makes the box modal to this form.
            MessageBox.Show(this, message, title,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected void ShowInformationMessageBox(string message, string title)
        {
            MessageBox.Show(this, message, title,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected void ShowErrorDetailMessageBox(string message, string detailMessage, string title)
        {
            // Same pattern as the plain boxes, with an extra detail text passed to
            // DetailMessageBox.
            DetailMessageBox.Show(this, message, detailMessage, title,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected void ShowInformationDetailMessageBox(string message, string detailMessage, string title)
        {
            DetailMessageBox.Show(this, message, detailMessage, title,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        protected internal virtual bool PreExitProcess()
        {
            // The base returns true unconditionally. Overrides can return false instead.
            return true;
        }
    }
}
