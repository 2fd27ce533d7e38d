/*
 * Shows a message-box style dialog with an optional icon, up to three result buttons and a
 * collapsible, copyable detail text area. Callers store the title, message, detail text, button
 * set, icon and default button through the public setters; these only sit in fields until the Load
 * handler applies them. Load hides the form, then fills the texts and builds the button captions,
 * DialogResult values and CancelButton. It next derives the close-box state, icon, width, height
 * and focused button from those results, then shows the form again, so the steps must keep that
 * order. Setter calls made after Load are never read again.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;


namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// 詳細情報付きメッセージボックス
    /// </summary>
    internal class DetailMessageView : Form
    {
        #region ** Field クラスフィールド **

        // ボタンテキスト
        private static readonly string buttonDetailText = DetailMessageViewSub.ButtonDetailText;
        /// <summary>
        /// Each caption is read from DetailMessageViewSub once, when the class is first used, and
        /// is never reread by this class.
        /// </summary>
        private static readonly string buttonAbortText = DetailMessageViewSub.ButtonAbortText;
        private static readonly string buttonRetryText = DetailMessageViewSub.ButtonRetryText;
        private static readonly string buttonIgnoreText = DetailMessageViewSub.ButtonIgnoreText;
        private static readonly string buttonOKText = DetailMessageViewSub.ButtonOKText;
        private static readonly string buttonCancelText = DetailMessageViewSub.ButtonCancelText;
        private static readonly string buttonYesText = DetailMessageViewSub.ButtonYesText;
        private static readonly string buttonNoText = DetailMessageViewSub.ButtonNoText;

        #endregion


        #region ** Field インスタンスフィールド **

        // ボタン数
        private int buttonCount;

        // タイトル
        private string title;

        // メインメッセージ
        private string message;

        // 詳細メッセージ
        private string detailMessage;

        // ボタンを表示する際のボタンタイプ
        private MessageBoxButtons buttonType;

        // アイコン表示する際のアイコンタイプ
        private MessageBoxIcon iconType;

        // デフォルトボタンを表示する際のデフォルトボタンタイプ
        private MessageBoxDefaultButton defaultButtonType;

        // アイコンタイプと対応した.NET提供のアイコンのテーブル
        private Dictionary<MessageBoxIcon, Icon> iconTypeTable;

        // デフォルトボタンタイプと対応したボタンのテーブル
        private Dictionary<MessageBoxDefaultButton, Button> defaultButtonTypeTable;

        #endregion


        #region ** Method コンストラクタ **

        /// <summary>
        /// 詳細情報付きメッセージボックス初期化
        /// </summary>
        public DetailMessageView()
        {
            // Must come first: the lookup tables below store references to button1, button2 and
            // button3, and buttonDetail is touched, all of which are null until the designer code
            // creates them.
            InitializeComponent();

            // 
            // 必要に応じてメッセージボックスのプロパティ値を初期化
            // 
            this.title = string.Empty;
            // Defaults give a single OK button with no icon and the first button focused when a
            // caller sets nothing.
            this.message = string.Empty;
            this.detailMessage = string.Empty;
            this.buttonType = MessageBoxButtons.OK;
            // None is not a key of the icon table, so the icon panel stays hidden unless a caller
            // picks a mapped icon.
            this.iconType = MessageBoxIcon.None;
            this.defaultButtonType = MessageBoxDefaultButton.Button1;

            // ボタン数を初期化
            this.buttonCount = 1;

            // 詳細表示モードを初期化
            this.buttonDetail.ImageIndex = 0;

            // 
            // アイコンタイプとアイコンの対応テーブルを構築
            // 
            this.iconTypeTable = new Dictionary<MessageBoxIcon, Icon>();
            // MessageBoxIcon.Information, Error/Stop and Warning share the values of Asterisk,
            // Hand and Exclamation, so they match these keys too. Adding an alias as a new key
            // would throw a duplicate-key exception.
            this.iconTypeTable.Add(MessageBoxIcon.Asterisk, SystemIcons.Asterisk);
            this.iconTypeTable.Add(MessageBoxIcon.Hand, SystemIcons.Hand);
            this.iconTypeTable.Add(MessageBoxIcon.Exclamation, SystemIcons.Warning);
            this.iconTypeTable.Add(MessageBoxIcon.Question, SystemIcons.Question);

            // 
            // デフォルトボタンタイプとボタンの対応テーブルを構築
            // 
            this.defaultButtonTypeTable = new Dictionary<MessageBoxDefaultButton, Button>();
            // Only Button1 to Button3 are keys, so SetDefaultButton's indexer throws for any other
            // MessageBoxDefaultButton value.
            this.defaultButtonTypeTable.Add(MessageBoxDefaultButton.Button1, this.button1);
            this.defaultButtonTypeTable.Add(MessageBoxDefaultButton.Button2, this.button2);
            this.defaultButtonTypeTable.Add(MessageBoxDefaultButton.Button3, this.button3);
        }


        #endregion


        #region ** Method イベントハンドラ **


        /// <summary>
        /// [OnFormLoad]
        /// </summary>
        /// 
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            // フォームを見えないように設定
            this.Visible = false;


            //
            // コンテキストメニューの選択項目有効性を設定
            //
            this.SetContextMenuEnabled();

            //
            // フォームタイトルを設定
            //
            this.SetTitle();

            //
            // メインメッセージを設定
            // 
            this.SetMessage();

            //
            // 詳細メッセージを設定
            // 
            this.SetDetailMessage();

            //
            // ボタンの状態(サイズ、テキスト、戻り値)を設定
            // 
            this.SetButtonsState();

            //
            // フォームのコントロールボックスの状態を設定
            //
            this.SetControlBoxState();

            //
            // アイコンを設定
            // 
            this.SetIcon();

            //
            // フォームの幅を設定
            // 
            this.SetFormWidth();

            //
            // フォームの高さを設定
            // 
            this.SetFormHeight();

            //
            // デフォルトボタンを設定
            // 
            this.SetDefaultButton();


            //
            // フォームを見えるように設定
            // 
            this.Visible = true;
        }


        /// <summary>
        /// [OnButtonDetailClick]
        /// </summary>
        /// 
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnButtonDetailClick(object sender, System.EventArgs e)
        {
            //
            // ディティールボタンの矢印アイコンを上向き、下向きに切り替え
            // 
            this.buttonDetail.ImageIndex = -1 * this.buttonDetail.ImageIndex + 1;


            //
            // フォームの高さを調整
            //
            this.SetFormHeight();
        }


        /// <summary>
        /// [OnTextDetailSelectionChanged]
        /// </summary>
        /// 
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnTextDetailSelectionChanged(object sender, System.EventArgs e)
        {
            //
            // コンテキストメニューの選択項目有効性を設定
            //
            this.SetContextMenuEnabled();
        }


        /// <summary>
        /// [OnMenuCopyClick]
        /// </summary>
        /// 
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnMenuCopyClick(object sender, System.EventArgs e)
        {
            // テキストボックスの文字列をDataObjectに登録し、内容をクリップボードに格納
            DataObject obj = new DataObject(DataFormats.StringFormat, this.textDetail.SelectedText);
            // Only the selected part is copied. The Copy item is disabled while the selection is
            // empty, so this normally runs with non-empty text. SetDataObject without the copy
            // flag does not keep the data on the clipboard after the application exits.
            Clipboard.SetDataObject(obj);
        }


        /// <summary>
        /// [OnMenuAllSelectClick]
        /// </summary>
        /// 
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnMenuAllSelectClick(object sender, System.EventArgs e)
        {
            // テキストボックスの文字列をすべて選択状態にする
            this.textDetail.SelectAll();
        }


        /// <summary>
        /// [SetContextMenuEnabled]
        /// 
        /// コンテキストメニューの選択項目有効性を設定
        /// </summary>
        private void SetContextMenuEnabled()
        {
            //
            // 文字列が選択されていない場合
            // 
            if (this.textDetail.SelectedText.Equals(string.Empty))
            {
                //
                // コピー操作を無効にする
                //
                this.menuCopy.Enabled = false;
            }
            else
            {
                //
                // コピー操作を有効にする
                //
                this.menuCopy.Enabled = true;
            }

            //
            // コンテキストメニューの[全て選択]は無条件に操作を有効にする
            //
            this.menuAllSelect.Enabled = true;
        }
        

        /// <summary>
        /// [SetTitle]
        /// 
        /// フォームタイトルを設定
        /// </summary>
        private void SetTitle()
        {
            //
            // タイトルプロパティを設定
            //
            this.Text = this.title;

            // 
            // 中に何もない（空）場合
            //
            if (this.Text.Equals(string.Empty)) this.Text = " ";
        }


        /// <summary>
        /// [SetMessage]
        /// 
        /// メインメッセージを設定
        /// </summary>
        private void SetMessage()
        {
            // The main text goes into a read-only, borderless RichTextBox rather than a label.
            this.textMessage.Text = this.message;
        }


        /// <summary>
        /// [SetDetailMessage]
        /// 
        /// 詳細メッセージを設定
        /// </summary>
        private void SetDetailMessage()
        {
            // The detail text is loaded even while the detail panel is collapsed, so it is already
            // there when the user expands it.
            this.textDetail.Text = this.detailMessage;
        }
        

        /// <summary>
        /// [SetButtonsState]
        /// 
        /// ボタンの状態(サイズ、テキスト、戻り値)を設定
        /// </summary>
        private void SetButtonsState()
        {
            // ボタン個数を初期化
            this.buttonCount = 1;

            // デフォルトテキストを設定
            this.buttonDetail.Text = DetailMessageView.buttonDetailText;


            //
            // Formのキャンセル状態のボタンをクリア
            //
            this.CancelButton = null;


            //
            // ボタン1、2、3すべてを表示にする
            //
            this.panelButton1.Visible = true;
            // All three slots are shown first, so each case below only hides the slots it doesn't
            // use.
            this.panelButton2.Visible = true;
            this.panelButton3.Visible = true;


            // Each case fixes buttonCount, which SetFormWidth and SetDefaultButton read later.
            // Each case also sets each shown button's DialogResult, which closes a modal dialog
            // with that value, and the CancelButton that Esc triggers.
            switch (this.buttonType)
            {
                #region ** ボタ構成が[AbortRetryIgnore] **
                // No CancelButton is set here, so Esc does nothing and SetControlBoxState removes
                // the title-bar close box.
                case MessageBoxButtons.AbortRetryIgnore:
                    //
                    // 作成すボタン個数をカウントアップ
                    //
                    this.buttonCount = 3;


                    //
                    // ボタンのテキストを設定
                    // 
                    this.button1.Text = DetailMessageView.buttonAbortText;
                    // Captions run left to right in the same slots as the DialogResults below.
                    this.button2.Text = DetailMessageView.buttonRetryText;
                    this.button3.Text = DetailMessageView.buttonIgnoreText;


                    //
                    // ボタンのClick時の戻り値を設定
                    // 
                    this.button1.DialogResult = DialogResult.Abort;
                    // Button slot order matches MessageBoxDefaultButton order, so Button2 as
                    // default focuses Retry.
                    this.button2.DialogResult = DialogResult.Retry;
                    this.button3.DialogResult = DialogResult.Ignore;


                    // buttonCount is 3, so neither width reduction applies.
                    break;
                #endregion


                #region ** ボタ構成が[OK] **
                // Any value not matched by another case also lands here, giving one OK button with
                // buttonCount left at 1 by the reset above.
                case MessageBoxButtons.OK:
                default:
                    //
                    // ボタン2、3を非表示にする
                    //
                    this.panelButton2.Visible = false;
                    // With only button1 visible, SetFormWidth later removes half of each hidden
                    // slot's width.
                    this.panelButton3.Visible = false;


                    //
                    // ボタンのテキストを設定
                    //
                    this.button1.Text = DetailMessageView.buttonOKText;


                    //
                    // ボタンのClick時の戻り値を設定
                    //
                    this.button1.DialogResult = DialogResult.OK;


                    // No CancelButton, so the close box is removed and Esc does nothing.
                    break;
                #endregion


                #region ** ボタ構成が[OKCancel] **
                // Two buttons; button2 acts as the cancel button, which also keeps the close box.
                case MessageBoxButtons.OKCancel:
                    //
                    // 作成するボタン個数をカウントアップ
                    //
                    this.buttonCount = 2;


                    //
                    // ボタン3を非表示にする
                    //
                    this.panelButton3.Visible = false;


                    //
                    // ボタンのテキストを設定
                    //
                    this.button1.Text = DetailMessageView.buttonOKText;
                    // Slot three is hidden, so its caption and DialogResult keep whatever they
                    // held before.
                    this.button2.Text = DetailMessageView.buttonCancelText;


                    //
                    // ボタンのClick時の戻り値を設定
                    //
                    this.button1.DialogResult = DialogResult.OK;
                    // Clicking button2 and pressing Esc both end the dialog with Cancel.
                    this.button2.DialogResult = DialogResult.Cancel;


                    //
                    // キャンセル操作時にClickされるボタンを設定
                    //
                    this.CancelButton = this.button2;


                    // buttonCount 2 makes SetFormWidth remove half of panelButton3's width only.
                    break;
                #endregion


                #region ** ボタ構成が[RetryCancel] **
                // Same layout as OKCancel, with Retry in the first slot.
                case MessageBoxButtons.RetryCancel:
                    //
                    // 作成するボタン個数をカウントアップ
                    //
                    this.buttonCount = 2;


                    //
                    // ボタン3を非表示にする
                    //
                    this.panelButton3.Visible = false;


                    //
                    // ボタンのテキストを設定
                    // 
                    this.button1.Text = DetailMessageView.buttonRetryText;
                    // Captions and results stay paired by slot: Retry/Retry, Cancel/Cancel.
                    this.button2.Text = DetailMessageView.buttonCancelText;


                    //
                    // ボタンのClick時の戻り値を設定
                    // 
                    this.button1.DialogResult = DialogResult.Retry;
                    // Esc triggers button2, so it ends the dialog with Cancel.
                    this.button2.DialogResult = DialogResult.Cancel;


                    //
                    // キャンセル操作時にClickされるボタンを設定
                    //
                    this.CancelButton = this.button2;


                    // Default Button3 here makes SetDefaultButton focus the detail button, since
                    // only two buttons exist.
                    break;
                #endregion


                #region ** ボタ構成が[YesNo] **
                // No CancelButton is set, so Esc does nothing and the close box is removed; the
                // user must pick Yes or No.
                case MessageBoxButtons.YesNo:
                    //
                    // 作成するボタン個数をカウントアップ
                    //
                    this.buttonCount = 2;


                    //
                    // ボタン3を非表示にする
                    //
                    this.panelButton3.Visible = false;


                    //
                    // ボタンのテキストを設定
                    // 
                    this.button1.Text = DetailMessageView.buttonYesText;
                    // Slot three stays hidden, as in the other two-button cases.
                    this.button2.Text = DetailMessageView.buttonNoText;


                    //
                    // ボタンのClick時の戻り値を設定
                    // 
                    this.button1.DialogResult = DialogResult.Yes;
                    // No is an ordinary result here, not a cancel action.
                    this.button2.DialogResult = DialogResult.No;


                    // buttonCount 2 narrows the form by half of panelButton3's width.
                    break;
                #endregion


                #region ** ボタ構成が[YesNoCancel] **
                // All three slots are used; Cancel is placed last and made the Esc target.
                case MessageBoxButtons.YesNoCancel:
                    //
                    // 作成するボタン個数をカウントアップ
                    //
                    this.buttonCount = 3;


                    //
                    // ボタンのテキストを設定
                    // 
                    this.button1.Text = DetailMessageView.buttonYesText;
                    this.button2.Text = DetailMessageView.buttonNoText;
                    // Slot three is the only one that gets the Cancel caption in this layout.
                    this.button3.Text = DetailMessageView.buttonCancelText;


                    //
                    // ボタンのClick時の戻り値を設定
                    // 
                    this.button1.DialogResult = DialogResult.Yes;
                    this.button2.DialogResult = DialogResult.No;
                    // Cancel lands in slot three, matching the CancelButton set below.
                    this.button3.DialogResult = DialogResult.Cancel;


                    //
                    // キャンセル操作時にClickされるボタンを設定
                    //
                    this.CancelButton = this.button3;


                    // A Cancel slot exists, so SetControlBoxState keeps the close box.
                    break;
                #endregion
            }
        }


        /// <summary>
        /// [SetControlBoxState]
        /// </summary>
        private void SetControlBoxState()
        {
            // Reads the CancelButton that SetButtonsState just set, so it must run after it. The
            // close box appears only for OKCancel, RetryCancel and YesNoCancel, the layouts where
            // Esc has a matching cancel result.
            if (this.CancelButton != null) this.ControlBox = true;
            else this.ControlBox = false;
        }
        

        /// <summary>
        /// [SetIcon]
        /// 
        /// アイコンを設定
        /// </summary>
        private void SetIcon()
        {
            // アイコンタイプがテーブル中に存在する場合
            if (this.iconTypeTable.ContainsKey(this.iconType))
            {
                //
                // アイコンの表示を行う
                // 
                this.pictureIcon.Image = this.iconTypeTable[this.iconType].ToBitmap();
                // For example, MessageBoxIcon.Information, equal to Asterisk, shows the system
                // asterisk bitmap; None or any unmapped value hides the panel instead.
                this.panelIcon.Visible = true;
            }
            else
            {
                //
                // アイコンの表示を行わない
                // 
                this.panelIcon.Visible = false;            
            }
        }


        /// <summary>
        /// [SetFormWidth]
        /// 
        /// フォームの幅を設定
        /// </summary>
        private void SetFormWidth()
        {
            //
            // ボタンが3つ未満の場合
            //
            if (this.buttonCount < 3)
            {
                //
                // ボタン3の幅分の長さフォームの幅を短くする
                // 
                this.Width -= (int)(this.panelButton3.Width * 0.5);
                
                
                //
                // ボタンが2つ未満の場合
                //
                if (this.buttonCount < 2)
                {                
                    //
                    // ボタン2の幅分の長さフォームの幅を短くする
                    // 
                    this.Width -= (int)(this.panelButton2.Width * 0.5);
                }
            }
        }


        /// <summary>
        /// [SetFormHeight]
        /// 
        /// フォームの高さを設定
        /// </summary>
        private void SetFormHeight()
        {
            //
            // 詳細表示モードが上向き(OFF)の場合
            //
            if (this.buttonDetail.ImageIndex == 0)
            {
                //
                // 詳細欄を見えなくする
                //
                this.panelDetail.Visible = false;


                //
                // フォーム高さを詳細欄高さ分縮める
                //
                this.Height -= this.panelDetail.Height;
            }
            else
            {
                //
                // フォーム高さを詳細欄高さ分広げる
                //
                this.Height += this.panelDetail.Height;

                
                //
                // 詳細欄を見えるようにする
                //
                this.panelDetail.Visible = true;
            }
        }

        
        /// <summary>
        /// [SetDefaultButton]
        /// 
        /// デフォルトボタンを設定
        /// </summary>
        private void SetDefaultButton()
        {
            //
            // ボタンタイプに応じたボタンを取得
            //
            Button defaultButton = this.defaultButtonTypeTable[this.defaultButtonType];

            // 
            // ボタンタイプが[Button3]でボタン数が3未満の場合 or
            // ボタンタイプが[Button2]でボタン数が2未満の場合
            //
            if
            (
                (
                    this.defaultButtonType.Equals(MessageBoxDefaultButton.Button3) &&
                    this.buttonCount < 3
                ) ||
                (
                    this.defaultButtonType.Equals(MessageBoxDefaultButton.Button2) &&
                    this.buttonCount < 2
                )
            )
            {
                //
                // デフォルトボタンを、[詳細]ボタンにする
                //
                this.ActiveControl = this.buttonDetail;
            }
            else
            {
                //
                // ボタンタイプに対応するボタンをデフォルトボタンとする
                //
                this.ActiveControl = defaultButton;
                
            }
        }


        #endregion


        #region ** Method パブリックインタフェースメソッド **

        /// <summary>
        /// [SetMessageBoxTitle]
        /// 
        /// 詳細情報付きメッセージボックスに表示するタイトルを設定
        /// </summary>
        /// <param name="title">メッセージボックスのタイトルバーに表示する文字列</param>
        public void SetMessageBoxTitle(string title)
        {
            // Stored only; SetTitle replaces an empty title with a single space when the form
            // loads.
            this.title = title;
        }


        /// <summary>
        /// [SetMessageBoxMessage]
        /// 
        /// 詳細情報付きメッセージボックスに表示するメッセージを設定
        /// </summary>
        /// <param name="message">メッセージボックスに表示する文字列</param>
        public void SetMessageBoxMessage(string message)
        {
            // Read once in the Load handler and shown in the read-only textMessage box.
            this.message = message;
        }


        /// <summary>
        /// [SetMessageBoxDetailMessage]
        /// 
        /// 詳細情報付きメッセージボックスに表示する詳細メッセージを設定
        /// </summary>
        /// <param name="detailMessage">メッセージボックスに表示する文字列(詳細情報)</param>
        public void SetMessageBoxDetailMessage(string detailMessage)
        {
            // Shown in textDetail, where the user can select it and copy it from the context menu.
            this.detailMessage = detailMessage;
        }


        /// <summary>
        /// [SetMessageBoxButtons]
        /// 
        /// 詳細情報付きメッセージボックスに表示するボタンを設定
        /// </summary>
        /// <param name="buttonTypes">System.Windows.Forms.MessageBoxButtons構造体（配置するボタン）</param>
        public void SetMessageBoxButtons(MessageBoxButtons buttonTypes)
        {
            // Values not handled by SetButtonsState fall back to a single OK button.
            this.buttonType = buttonTypes;
        }


        /// <summary>
        /// [SetMessageBoxIcon]
        /// 
        /// 詳細情報付きメッセージボックスに表示するアイコンを設定
        /// </summary>
        /// <param name="iconType">System.Windows.Forms.MessageBoxIcon（配置するボタンのアイコン）</param>
        public void SetMessageBoxIcon(MessageBoxIcon iconType)
        {
            // Only Asterisk, Hand, Exclamation and Question, and the values they share with their
            // aliases, produce a visible icon.
            this.iconType = iconType;
        }


        /// <summary>
        /// [SetMessageBoxDefaultButton]
        /// 
        /// メッセージボックスの既定のボタンを設定
        /// </summary>
        /// <param name="defaultButtonType">System.Windows.Forms.MessageBoxDefaultButton（メッセージボックスの既定のボタン）</param>
        public void SetMessageBoxDefaultButton(MessageBoxDefaultButton defaultButtonType)
        {
            // A default of Button2 or Button3 beyond the number of shown buttons puts focus on the
            // detail button instead. Focus is set through ActiveControl, not AcceptButton, so
            // Enter clicks the focused control.
            this.defaultButtonType = defaultButtonType;
        }

        #endregion


        #region ** Method Windowsフォーム **

        /// <summary>
        /// When only one button is shown, half of this slot's width is taken off the form. If both
        /// this slot and panelButton3 are 80 wide, one button narrows the form by 40 + 40 = 80 and
        /// two buttons by 40.
        /// </summary>
        private System.Windows.Forms.Panel panelButton2;
        /// <summary>
        /// Holds the second caption and result, or stays hidden with its panel for the one-button
        /// layout.
        /// </summary>
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// The only slot always visible; its caption and DialogResult come from the chosen button
        /// set.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Attached only to textDetail, so the main message box has no copy menu.
        /// </summary>
        private System.Windows.Forms.ContextMenu menuDetail;
        /// <summary>
        /// Enabled state is recomputed on every selection change of textDetail and once during
        /// Load.
        /// </summary>
        private System.Windows.Forms.MenuItem menuCopy;
        /// <summary>
        /// SetContextMenuEnabled always enables this item, whatever the selection.
        /// </summary>
        private System.Windows.Forms.MenuItem menuAllSelect;
        private System.Windows.Forms.Panel panelButton1;
        /// <summary>
        /// Half its width is removed from the form whenever fewer than three buttons are used.
        /// </summary>
        private System.Windows.Forms.Panel panelButton3;
        private System.Windows.Forms.Button button3;
        /// <summary>
        /// Form height moves by this panel's height on each toggle. With a 120-high panel and a
        /// 300-high form, Load leaves 180, the first click gives 300 and the second gives 180
        /// again.
        /// </summary>
        private System.Windows.Forms.Panel panelDetail;
        /// <summary>
        /// Read-only and out of the tab order, so focus stays on the buttons while its text can
        /// still be selected.
        /// </summary>
        private System.Windows.Forms.RichTextBox textDetail;
        private System.Windows.Forms.Panel panelButtons;
        /// <summary>
        /// Its ImageIndex doubles as the expand flag: 0 means collapsed, 1 means expanded. Each
        /// click maps i to -1 * i + 1, flipping 0 to 1 and 1 to 0, and then SetFormHeight resizes
        /// the form.
        /// </summary>
        private System.Windows.Forms.Button buttonDetail;
        /// <summary>
        /// Holds the two arrow images at indices 0 and 1 that buttonDetail switches between; it is
        /// owned by the components container.
        /// </summary>
        private System.Windows.Forms.ImageList imageUpDown;
        /// <summary>
        /// Receives a bitmap converted from the mapped system icon in SetIcon.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureIcon;
        /// <summary>
        /// Hidden entirely when the icon type has no table entry.
        /// </summary>
        private System.Windows.Forms.Panel panelIcon;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelMessage;
        /// <summary>
        /// A borderless read-only RichTextBox used as the message label; it keeps out of the tab
        /// order.
        /// </summary>
        private System.Windows.Forms.RichTextBox textMessage;
        /// <summary>
        /// Owns imageUpDown, which was created with this container, so disposing it releases the
        /// image list.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// [Dispose]
        /// 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// 
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only set once InitializeComponent has run. A false disposing flag
            // means a finalizer call, where managed objects are left alone.
            if (disposing && (components != null))
            {
                // Releases the image list and anything else registered with the container.
                components.Dispose();
            }
            // The base Form dispose also disposes the child controls held in Controls.
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailMessageView));
            this.panelButton2 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.menuDetail = new System.Windows.Forms.ContextMenu();
            this.menuCopy = new System.Windows.Forms.MenuItem();
            this.menuAllSelect = new System.Windows.Forms.MenuItem();
            this.panelButton1 = new System.Windows.Forms.Panel();
            this.panelButton3 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.panelDetail = new System.Windows.Forms.Panel();
            this.textDetail = new System.Windows.Forms.RichTextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonDetail = new System.Windows.Forms.Button();
            this.imageUpDown = new System.Windows.Forms.ImageList(this.components);
            this.pictureIcon = new System.Windows.Forms.PictureBox();
            this.panelIcon = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelMessage = new System.Windows.Forms.Panel();
            this.textMessage = new System.Windows.Forms.RichTextBox();
            this.panelButton2.SuspendLayout();
            this.panelButton1.SuspendLayout();
            this.panelButton3.SuspendLayout();
            this.panelDetail.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
            this.panelIcon.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButton2
            // 
            this.panelButton2.Controls.Add(this.button2);
            resources.ApplyResources(this.panelButton2, "panelButton2");
            this.panelButton2.Name = "panelButton2";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            // 
            // menuDetail
            // 
            this.menuDetail.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuCopy,
            this.menuAllSelect});
            // 
            // menuCopy
            // 
            this.menuCopy.Index = 0;
            resources.ApplyResources(this.menuCopy, "menuCopy");
            this.menuCopy.Click += new System.EventHandler(this.OnMenuCopyClick);
            // 
            // menuAllSelect
            // 
            this.menuAllSelect.Index = 1;
            resources.ApplyResources(this.menuAllSelect, "menuAllSelect");
            this.menuAllSelect.Click += new System.EventHandler(this.OnMenuAllSelectClick);
            // 
            // panelButton1
            // 
            this.panelButton1.Controls.Add(this.button1);
            resources.ApplyResources(this.panelButton1, "panelButton1");
            this.panelButton1.Name = "panelButton1";
            // 
            // panelButton3
            // 
            this.panelButton3.Controls.Add(this.button3);
            resources.ApplyResources(this.panelButton3, "panelButton3");
            this.panelButton3.Name = "panelButton3";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            // 
            // panelDetail
            // 
            this.panelDetail.Controls.Add(this.textDetail);
            resources.ApplyResources(this.panelDetail, "panelDetail");
            this.panelDetail.Name = "panelDetail";
            // 
            // textDetail
            // 
            resources.ApplyResources(this.textDetail, "textDetail");
            this.textDetail.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textDetail.ContextMenu = this.menuDetail;
            this.textDetail.Name = "textDetail";
            this.textDetail.ReadOnly = true;
            this.textDetail.TabStop = false;
            this.textDetail.SelectionChanged += new System.EventHandler(this.OnTextDetailSelectionChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.panelButton1);
            this.panelButtons.Controls.Add(this.panelButton2);
            this.panelButtons.Controls.Add(this.panelButton3);
            this.panelButtons.Controls.Add(this.buttonDetail);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonDetail
            // 
            resources.ApplyResources(this.buttonDetail, "buttonDetail");
            this.buttonDetail.ImageList = this.imageUpDown;
            this.buttonDetail.Name = "buttonDetail";
            this.buttonDetail.Click += new System.EventHandler(this.OnButtonDetailClick);
            // 
            // imageUpDown
            // 
            this.imageUpDown.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageUpDown.ImageStream")));
            this.imageUpDown.TransparentColor = System.Drawing.Color.Transparent;
            this.imageUpDown.Images.SetKeyName(0, "");
            this.imageUpDown.Images.SetKeyName(1, "");
            // 
            // pictureIcon
            // 
            resources.ApplyResources(this.pictureIcon, "pictureIcon");
            this.pictureIcon.Name = "pictureIcon";
            this.pictureIcon.TabStop = false;
            // 
            // panelIcon
            // 
            this.panelIcon.Controls.Add(this.pictureIcon);
            resources.ApplyResources(this.panelIcon, "panelIcon");
            this.panelIcon.Name = "panelIcon";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelMessage);
            this.panelMain.Controls.Add(this.panelIcon);
            this.panelMain.Controls.Add(this.panelButtons);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // panelMessage
            // 
            this.panelMessage.Controls.Add(this.textMessage);
            resources.ApplyResources(this.panelMessage, "panelMessage");
            this.panelMessage.Name = "panelMessage";
            // 
            // textMessage
            // 
            resources.ApplyResources(this.textMessage, "textMessage");
            this.textMessage.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textMessage.Name = "textMessage";
            this.textMessage.ReadOnly = true;
            this.textMessage.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDetail);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailMessageView";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.panelButton2.ResumeLayout(false);
            this.panelButton1.ResumeLayout(false);
            this.panelButton3.ResumeLayout(false);
            this.panelDetail.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
            this.panelIcon.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMessage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
