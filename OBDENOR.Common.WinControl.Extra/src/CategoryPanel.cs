/*
 * Provides a panel that hosts one FormTreeView filling it with a 4-pixel inset. It also carries
 * header properties (height, text, colors, font, image), each of which stores its value and raises
 * a matching Changed event only when the value actually differs. Layout members inherited from
 * Panel are redeclared so they are hidden from the property grid. Several of them (Visible,
 * Enabled, Dock, TabStop, TabIndex, Anchor) discard any value assigned through this class. The
 * nested designer locks the panel in place at design time and allows it only under the
 * CategoryPage or CategorySelector designers. On each paint it draws either selection marks or a
 * dashed outline, then refreshes the tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary> 
    /// CategorySelector含画面で使用するコントロールの集合パネルです。
    /// </summary>
    [Designer(typeof(CategoryPanel.CategoryPanelDesigner))]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class CategoryPanel : Panel
    {
        /// <summary>
        /// The category names below are passed to Category attributes so the property grid groups
        /// the events and header properties under them.
        /// </summary>
        private const String propertyChangeCategoryName = "プロパティ変更";  // プロパティ変更項目群の名前
        private const String actionCategoryName = "アクション";             // アクション項目群の名前
        private const String indicateCategoryName = "表示";               // 表示項目群の名前
        /// <summary>
        /// Description texts are compile-time constants because attribute arguments must be
        /// constants; each one feeds a single Description attribute.
        /// </summary>
        private const String treeVisibleDescription = "画面保持ツリービューの表示の有無の取得及び設定を行います。"; // TreeVisible説明文
        private const String headerHeightDescription = "ヘッダ部分のボタンの高さの取得及び設定を行います。";      // HeaderHeight説明文
        private const String headerTextDescription = "ヘッダ部分のボタン文字列の取得及び設定を行います。";      // HeaderText説明文
        private const String headerForeColorDescription = "ヘッダ部分のボタン文字列の色の取得及び設定を行います。";// HeaderForeColor説明文
        private const String headerFontDescription = "ヘッダ部分のボタン文字列のフォントの取得及び設定を行います。";  // HeaderFont説明文
        private const String headerImageDescription = "ヘッダ部分のボタンイメージの取得及び設定を行います。";    // HeaderImage説明文
        private const String headerBackColorDescription = "ヘッダ部分のボタン背景色の取得及び設定を行います。";  // HeaderBackColor説明文
        private const String headerClickDescription = "ヘッダボタンをクリックした時に発生します。";  // HeaderClick説明文
        private const String headerHeightChangeDescription = "ヘッダボタンの高さを変更した時に発生します。";      // HeaderHeightChange説明文
        private const String headerTextChangeDescription = "ヘッダボタンの文字列を変更した時に発生します。";      // HeaderTextChange説明文
        private const String headerForeColorChangeDescription = "ヘッダボタンの文字列の色を変更した時に発生します。";// HeaderForeColorChange説明文
        private const String headerFontChangeDescription = "ヘッダボタンの文字列のフォントを変更した時に発生します。";  // HeaderFontChange説明文
        private const String headerImageChangeDescription = "ヘッダボタンのイメージを変更した時に発生します。";    // HeaderImageChange説明文
        private const String headerBackColorChangeDescription = "ヘッダボタンの背景色を変更した時に発生します。";  // HeaderBackColorChange説明文
        /// <summary>
        /// These strings are parsed by the property grid through the Color or Font type converter
        /// named in each DefaultValue attribute. When the current value equals the parsed one, the
        /// property shows as unmodified and the designer does not serialize it.
        /// </summary>
        private const String headerForeColorDefString = "ControlText"; // HeaderForeColorのデフォルト値
        private const String headerFontDefString = "MS UI Gothic, 9pt";  // HeaderFontデフォルト値
        private const String headerBackColorDefString = "Control"; // HeaderBackColorのデフォルト値

        /// <summary>
        /// Used both to initialize headerHeight and as the DefaultValue of HeaderHeight, so the two
        /// stay in step.
        /// </summary>
        private const Int32 defHeaderHeight = 23;          // HeaderHeightのデフォルト値
        /// <summary>
        /// Font family for the initial 9-point header font, matching the family named in
        /// headerFontDefString.
        /// </summary>
        private const String defHeaderFontName = "MS UI Gothic"; // HeaderFontのデフォルトフォント名

        /// <summary>
        /// Backing fields for the header properties; this class stores them and raises the matching
        /// Changed events but does not paint them itself.
        /// </summary>
        private Int32 headerHeight;     // ヘッダ部分のボタンの高さ
        /// <summary>
        /// Never null: the constructor sets it to String.Empty and HeaderText converts null to
        /// empty, so the setter can call Equals on it without a null check.
        /// </summary>
        private String headerText;      // ヘッダ部分のボタン文字列
        private Color headerForeColor;  // ヘッダ部分のボタン文字列色
        /// <summary>
        /// Created in the constructor; the HeaderFont setter refuses null, so this field is never
        /// null after construction.
        /// </summary>
        private Font headerFont;        // ヘッダ部分のボタン文字列フォント
        private Image headerImage;      // ヘッダ部分のボタンイメージ

        private Color headerBackColor;  // ヘッダ部分のボタン背景色

        /// <summary>
        /// The tree child added to Controls in the constructor and exposed read-only through the
        /// FormTreeView property.
        /// </summary>
        private FormTreeView treeForm;  // 画面保持ツリー
        /// <summary>
        /// The margins are set to 4 in the constructor and are read or written only through the
        /// hidden FormTreeViewMargin properties; changing them does not move or resize the tree in
        /// this class.
        /// </summary>
        private Int32 treeMarginTop;    // 画面保持ツリーの上部マージン
        private Int32 treeMarginLeft;   // 画面保持ツリーの左部マージン
        private Int32 treeMarginBottom; // 画面保持ツリーの下部マージン
        private Int32 treeMarginRight;  // 画面保持ツリーの右部マージン

        /// <summary> 
        /// コンポーネント デザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose call, not from the
            // finalizer; child controls such as the tree are disposed by base.Dispose along with
            // the rest of the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CategoryPanel
            // 
            this.Size = new System.Drawing.Size(164, 316);
            this.ResumeLayout(false);

        }

    #endregion

        /// <summary>
        /// ヘッダ部分のボタンの高さを変更時のイベント
        /// </summary>
        [Category(propertyChangeCategoryName)]
        [Description(headerHeightChangeDescription)]
        public event System.EventHandler HeaderHeightChanged = null;

        /// <summary>
        /// ヘッダボタンの文字列を変更した時に発生します。
        /// </summary>
        [Category(propertyChangeCategoryName)]
        [Description(headerTextChangeDescription)]
        public event System.EventHandler HeaderTextChanged = null;

        /// <summary>
        /// ヘッダボタンの文字列の色を変更した時に発生します。
        /// </summary>
        [Description(headerForeColorChangeDescription)]
        [Category(propertyChangeCategoryName)]
        public event System.EventHandler HeaderForeColorChanged = null;

        /// <summary>
        /// ヘッダボタンの文字列のフォントを変更した時に発生します。 
        /// </summary>
        [Category(propertyChangeCategoryName)]
        [Description(headerFontChangeDescription)]
        public event System.EventHandler HeaderFontChanged = null;

        /// <summary>
        /// ヘッダボタンのイメージを変更した時に発生します。
        /// </summary>
        [Description(headerImageChangeDescription)]
        [Category(propertyChangeCategoryName)]
        public event System.EventHandler HeaderImageChanged = null;

        /// <summary>
        /// ヘッダボタンの背景を変更した時に発生します。
        /// </summary>
        [Category(propertyChangeCategoryName)]
        [Description(headerBackColorChangeDescription)]
        public event System.EventHandler HeaderBackColorChanged = null;

        /// <summary>
        /// デザイン部の生成及び設定を行います。
        /// </summary>
        public CategoryPanel()
        {
            // このメソッドはデザイナ サポートに必要なメソッドです。
            // このメソッドの内容をコード エディタで変更しないでください。
            //
            // デザイナからの生成時及び直に座標、サイズ等のプロパティバインドがなされるので、
            // 画面初期設定値はInitializeComponent()へ移動してします。
            InitializeComponent();

            // 座標、サイズ等のプロパティバインドがされるもの以下に記載

            // ヘッダ及びフッタに必要なコントロール初期の生成及び設定
            this.headerHeight = CategoryPanel.defHeaderHeight;
            // Header text starts empty, matching the DefaultValue("") on HeaderText.
            this.headerText = String.Empty;
            // The header colors are copied from the panel's own ForeColor and BackColor at
            // construction time; later changes to the panel colors do not flow into them.
            this.headerForeColor = this.ForeColor;
            // A 9-point font of the default family, corresponding to headerFontDefString used as
            // the default of HeaderFont.
            this.headerFont = new Font(CategoryPanel.defHeaderFontName, 9f);
            this.headerImage = null;
            this.headerBackColor = this.BackColor;

            // 画面保持ツリーの生成及び初期の設定（コンストラクタからなので設定しておく必要有り） 
            this.treeForm = new FormTreeView();
            // The tree keeps its selection highlighted when it loses focus and hides the
            // plus/minus buttons and root lines.
            this.treeForm.HideSelection = false;
            this.treeForm.ShowPlusMinus = false;
            this.treeForm.ShowRootLines = false;
            // Anchoring on all four sides makes the tree grow and shrink with the panel while
            // keeping its distance from each edge.
            this.treeForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom |
                                   AnchorStyles.Left | AnchorStyles.Right;
            // Set through FormTreeView's own Location, so the tree also records (4,4) as its
            // initial setting location.
            this.treeForm.Location = new Point(4, 4);
            // This runs after InitializeComponent, so Width and Height are already 164 by 316 and
            // the tree becomes 156 by 308 at (4,4), leaving a 4-pixel gap on every side. The size
            // is recorded as the tree's setting size.
            this.treeForm.Size = new Size(this.Width - 8, this.Height - 8);

            // 画面保持ツリーのマージン値の設定
            this.treeMarginLeft = 4;
            this.treeMarginTop = 4;
            this.treeMarginRight = 4;
            this.treeMarginBottom = 4;
            this.Controls.Add(this.treeForm);
        }

        /// <summary>
        /// ヘッダ部分のボタンの高さの取得及び設定を行います。
        /// </summary>
        [DefaultValue(CategoryPanel.defHeaderHeight)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [Description(CategoryPanel.headerHeightDescription)]
        [Category(CategoryPanel.indicateCategoryName)]
        public Int32 HeaderHeight
        {
            get { return this.headerHeight; }
            set
            {
                // The event fires only on an actual change, so assigning the current value again
                // raises nothing. No range check is made, so zero or negative heights are stored
                // as given.
                if (!this.headerHeight.Equals(value))
                {
                    this.headerHeight = value;

                    // HeaderHeightChanged通知
                    if (this.HeaderHeightChanged != null)
                    {
                        // Handlers run synchronously after the field is updated, so they already
                        // see the new value through HeaderHeight; the other header setters follow
                        // the same order.
                        this.HeaderHeightChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダ部分のボタン文字列の取得及び設定を行います。
        /// </summary>
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [Description(CategoryPanel.headerTextDescription)]
        [Category(CategoryPanel.indicateCategoryName)]
        public String HeaderText
        {
            get { return this.headerText; }
            set
            {
                String newText = String.Empty;
                // Null is normalized to String.Empty, so setting null while the text is already
                // empty raises no event and the getter never returns null.
                if (value != null) newText = value;

                // String.Equals is ordinal and case-sensitive, so a change in letter case alone
                // counts as a change and raises HeaderTextChanged.
                if (!this.headerText.Equals(newText))
                {
                    this.headerText = newText;

                    // HeaderTextChanged通知
                    if (this.HeaderTextChanged != null)
                    {
                        this.HeaderTextChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダ部分のボタン文字列色の取得及び設定を行います。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(typeof(Color), CategoryPanel.headerForeColorDefString)]
        [Description(CategoryPanel.headerForeColorDescription)]
        [Localizable(true)]
        [Category(CategoryPanel.indicateCategoryName)]
        public Color HeaderForeColor
        {
            get { return this.headerForeColor; }
            set
            {
                // Color.Equals compares the named-color state as well as the ARGB value. Color.Red
                // and Color.FromArgb(255, 0, 0) therefore count as different and raise the event.
                if (!this.headerForeColor.Equals(value))
                {
                    this.headerForeColor = value;

                    // HeaderForeColorChanged通知
                    if (this.HeaderForeColorChanged != null)
                    {
                        this.HeaderForeColorChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダ部分のボタン文字列のフォントの取得及び設定を行います。
        /// </summary>
        [DefaultValue(typeof(Font), headerFontDefString)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description(CategoryPanel.headerFontDescription)]
        [Localizable(true)]
        [Category(CategoryPanel.indicateCategoryName)]
        public Font HeaderFont
        {
            get { return this.headerFont; }
            set
            {
                // A null font is ignored: the previous font is kept and no event is raised.
                if(value == null) return;
                // Font.Equals compares family, size, style, unit and character-set settings, so a
                // different Font instance with the same settings is not treated as a change.
                if (!this.headerFont.Equals(value))
                {
                    // The caller's Font instance itself is stored, not a copy.
                    this.headerFont = value;

                    // HeaderFontChanged通知
                    if (this.HeaderFontChanged != null)
                    {
                        this.HeaderFontChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダ部分の領域のボタンイメージの取得及び設定を行います。
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [Description(CategoryPanel.headerImageDescription)]
        [Category(CategoryPanel.indicateCategoryName)]
        public Image HeaderImage
        {
            get { return this.headerImage; }
            set
            {
                // Reference comparison: a different Image object with the same pixels still counts
                // as a change, and null is accepted and clears the image.
                if (this.headerImage != value)
                {
                    this.headerImage = value;

                    // HeaderImageChanged通知
                    if (this.HeaderImageChanged != null)
                    {
                        this.HeaderImageChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダ部分の領域のボタン背景色の取得及び設定を行います。
        /// </summary>
        [Localizable(true)]
        [DefaultValue(typeof(Color), headerBackColorDefString)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description(headerBackColorDescription)]
        [Category(indicateCategoryName)]
        public Color HeaderBackColor
        {
            get { return this.headerBackColor; }
            set
            {
                // Same Color.Equals rule as HeaderForeColor, including the named-versus-ARGB
                // distinction.
                if (!this.headerBackColor.Equals(value))
                {
                    this.headerBackColor = value;

                    // HeaderBackColorChanged通知
                    if (this.HeaderBackColorChanged != null)
                    {
                        this.HeaderBackColorChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// 画面保持ツリービューを取得します。
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(true)]
        [MergableProperty(false)]
        public FormTreeView FormTreeView
        {
            // Only a getter, so the tree instance is fixed for the panel's lifetime.
            // DesignerSerializationVisibility.Content makes the designer serialize the tree's own
            // properties instead of assigning a new tree.
            get { return this.treeForm; }
        }

        /// <summary>
        /// 画面保持ツリーの左部マージンの取得及び設定を行います。
        /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            [Localizable(true)]
            [EditorBrowsable(EditorBrowsableState.Never)]
        public Int32 FormTreeViewMarginLeft {
            // Plain storage with no validation or layout. The value is hidden from the property
            // grid and IntelliSense, but the designer still writes it because serialization
            // visibility is Visible.
            get { return this.treeMarginLeft; }
            set { this.treeMarginLeft = value; }
        }

        /// <summary>
        /// 画面保持ツリーの上部マージンの取得及び設定を行います。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Int32 FormTreeViewMarginTop {
            // Same storage-only pattern as FormTreeViewMarginLeft.
            get { return this.treeMarginTop; }
            set { this.treeMarginTop = value; }
        }

        /// <summary>
        /// 画面保持ツリーの右部マージンの取得及び設定を行います。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int32 FormTreeViewMarginRight {
            // Same storage-only pattern as FormTreeViewMarginLeft.
            get { return this.treeMarginRight; }
            set { this.treeMarginRight = value; }
        }

        /// <summary>
        /// 画面保持ツリーの下部マージンの取得及び設定を行います。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int32 FormTreeViewMarginBottom {
            // Same storage-only pattern as FormTreeViewMarginLeft.
            get { return this.treeMarginBottom; }
            set { this.treeMarginBottom = value; }
        }

        /// <summary>
        /// コントロール表示の有無の取得及び設定を行います。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Boolean Visible
        {
            // Reads the real state, but the empty setter drops any assignment made through a
            // CategoryPanel reference. Because this member hides rather than overrides, code
            // holding a Control or Panel reference still reaches the base Visible setter.
            get { return base.Visible; }
            set {}
        }

        /// <summary>
        /// コントロール有効／無効状態の取得及び設定を行います。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        new public Boolean Enabled
        {
            // Same hiding pattern as Visible: assignments through CategoryPanel are ignored, while
            // Control.Enabled remains settable through a base-typed reference.
            get { return base.Enabled; }
            set {}
        }

        /// <summary>
        /// コントロールのドッキング方法を取得します。設定はできません。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override DockStyle Dock
        {
            // Unlike Visible and Enabled this is an override, so assignments are ignored even
            // through a Control reference and Dock stays at whatever base.Dock already is.
            get { return base.Dock; }
            set {}
        }

        /// <summary>
        /// ドッキングされている項目の内部パディングを取得します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        new public DockPaddingEdges DockPadding
        {
            get 
            {
                // Each read forces every padding edge back to zero before returning, so padding
                // assigned through the base object is wiped on the next read through this
                // property. Setting All first and then each side resets all five values.
                base.DockPadding.All = 0;
                base.DockPadding.Left = 0;
                base.DockPadding.Top = 0;
                base.DockPadding.Right = 0;
                base.DockPadding.Bottom = 0;
                return base.DockPadding;
            }
        }   

        /// <summary>
        /// コントロールの左上隅の座標をフォーム上のその親コントロールの座標を基準にして設定または取得します
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Point Location
        {
            // Forwards to the base unchanged. It is redeclared to hide it from the property grid
            // and IntelliSense while keeping it serialized, so the designer still writes the
            // panel's location.
            get { return base.Location; }
            set { base.Location = value; }
        }

        /// <summary>
        /// コントロールのサイズをフォーム上のその親コントロールの座標を基準にして設定または取得します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Size Size
        {
            // Same as Location: serialized so the designer writes the size, which through
            // anchoring in turn sets the tree's size.
            get { return base.Size; }
            set { base.Size = value; }
        }
 
        /// <summary>
        /// カテゴリページのサイズ及び位置を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Rectangle Bounds
        {
            // Bounds and the Left, Top, Width and Height members below are marked Hidden, so the
            // designer writes position and size only through Location and Size.
            get { return base.Bounds; }
            set { base.Bounds = value; }
        }

        /// <summary>
         /// カテゴリページの左座標を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Int32 Left
        {
            get { return base.Left; }
            set { base.Left = value; }
        }

        /// <summary>
        /// カテゴリページの上端座標を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Int32 Top
        {
            get { return base.Top; }
            set { base.Top = value; }
        }

        /// <summary>
        /// カテゴリページの幅を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Int32 Width
        {
            // The constructor reads this member when sizing the tree; it returns base.Width
            // unchanged.
            get { return base.Width; }
            set { base.Width = value; }
        }

        /// <summary>
        /// カテゴリページの高さを取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Int32 Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        /// <summary>
        /// タブストップの有無を取得します。設定はできません。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Boolean TabStop
        {
            // Assignments are dropped, as with Visible; the getter reports the base value.
            get { return base.TabStop; }
            set { }
        }

        /// <summary>
        /// カテゴリページのタブストップのインデックス順位を取得します。設定はできません。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Int32 TabIndex
        {
            // Assignments through a CategoryPanel reference are dropped; the getter reports the
            // base tab index.
            get { return base.TabIndex; }
            set { }
        }

        /// <summary>
        /// 親カテゴリページのリサイズ方法を示します。設定はできません。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public System.Windows.Forms.AnchorStyles Anchor
        {
            // Assignments through a CategoryPanel reference are ignored, so base.Anchor keeps its
            // current value unless a base-typed reference sets it.
            get { return base.Anchor; }
            set { }
        }

        /// <summary>
        /// 現在の CategoryPanel のデザインタイム サポートを提供します。 
        /// </summary>
        internal class CategoryPanelDesigner : System.Windows.Forms.Design.ParentControlDesigner
        {
            /// <summary>
            /// 画面保持ツリービューの再描画中かどうか
            /// </summary>
            private Boolean isOtherStart;

            /// <summary>
            /// CategoryPanelDesigner クラスの新しいインスタンスを初期化します。
            /// </summary>
            public CategoryPanelDesigner()
            {
                // The flag starts cleared so the first paint draws normally.
                this.isOtherStart = false;
            }

            /// <summary>
            /// 指定された親コンポーネントにコントロールを関連付けることが可能かどうかを判断します。
            /// </summary>
            /// <param name="parentDesigner">デザイン時の親コンポーネント。</param>
            /// <returns>親コンポーネントにコントロールを関連付けることが可能であれば true。それ以外は false。</returns>
            public override Boolean CanBeParentedTo(System.ComponentModel.Design.IDesigner parentDesigner)
            {
                // Placement is refused under any other parent designer, so at design time the
                // panel can be dropped only into a CategoryPage or CategorySelector.
                Boolean ret = false;

                // CategoryPageかCategorySelectorのデザイナー
                if ((parentDesigner is CategoryPage.CategoryPageDesigner) ||
                    (parentDesigner is CategorySelector.CategorySelectorDesigner))
                {
                    ret = true;
                }
                return ret;
            }

            /// <summary>
            /// 編集したコントロールの境界線上に表示するものを描画する処理を行います。
            /// </summary>
            /// <param name="pe">描画イベントの引数。</param>
            protected override void OnPaintAdornments(PaintEventArgs pe)
            {
                // Re-entry guard: while the tree is being refreshed at the end of this method the
                // flag is true, and any nested call returns at once instead of drawing the panel
                // again.
                if (this.isOtherStart) return;

                // CategoryPanelオブジェクトを取得
                CategoryPanel target = (CategoryPanel)this.Control;

                // CategoryPanelが取得できないなら抜け出す
                if (target == null) return;

                // CategoryPanelに対してプロパティのIDEのSelection項目で選択されているかどうかを判別
                System.ComponentModel.Design.ISelectionService selectionService;
                selectionService = this.GetSelectionService();
                System.Windows.Forms.Control primarySelection;
                // Whether this panel is the primary selection decides between the selection-frame
                // drawing and the dashed outline.
                Boolean isPrimarySelect = false;
                // The as cast yields null when the primary selection is not a Control, for example
                // a non-visual component, which leaves isPrimarySelect false.
                primarySelection = selectionService.PrimarySelection as System.Windows.Forms.Control;
                if ((primarySelection != null) && (primarySelection.Equals(this.Control)))
                {
                    isPrimarySelect = true;
                }

                // 背景を塗りつぶす
                pe.Graphics.Clear(this.Control.BackColor);

                // 基本的なペイントイベントの処理を行う
                base.OnPaintAdornments(pe);

                // クライアント領域の大きさを指定
                Int32 controlWidth = target.ClientSize.Width;
                Int32 controlHeight = target.ClientSize.Height;

                // コントロールの背景色の暗い色を取得
                Color darkColor = ControlPaint.Dark(target.BackColor);
                // Example for a 164 by 316 client area: the locked frame covers (0,0,164,316),
                // outsideRect is (4,4,157,309) and insideRect is (8,8,148,300). A dashed band is
                // drawn between those two rectangles, and the focus rectangle traces the inner
                // one.
                if (isPrimarySelect)
                {
                    // 枠の外側を座標0.0
                    Rectangle rect1 = new Rectangle(0, 0,
                                                    controlWidth, controlHeight);
                    // 大きさを示す枠線
                    ControlPaint.DrawLockedFrame(pe.Graphics, rect1, true);

                    // SelectionRules.Locked状態にした選択状態のマーク
                    Rectangle outsideRect = new Rectangle(4, 4,
                                                    controlWidth - 7, controlHeight - 7);
                    Rectangle insideRect = new Rectangle(8, 8,
                                                    controlWidth - 16, controlHeight - 16);

                    // The lighter shade colors the dashed selection band and is paired with the
                    // darker shade in the focus rectangle.
                    Color lightColor = ControlPaint.Light(target.BackColor);

                    // 破線で明るいほうの色で線を引く
                    ControlPaint.DrawSelectionFrame(pe.Graphics, false, outsideRect, insideRect, lightColor);

                    // フォーカス枠を引く
                    ControlPaint.DrawFocusRectangle(pe.Graphics, insideRect, darkColor, lightColor);
                }
                else
                {
                    // 限界線を引く
                    Pen myPen = new Pen(darkColor);
                    // When the panel is not the primary selection, a dashed pen in the darkened
                    // background color outlines its extent. The rectangle is 2 pixels smaller than
                    // the client area so its right and bottom edges stay inside it.
                    myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    // 枠を設定
                    Rectangle rect1 = new Rectangle(0, 0,
                                                    controlWidth - 2, controlHeight - 2);
                    // 矩形の描画
                    pe.Graphics.DrawRectangle(myPen, rect1);

                    // 使用したペンを廃棄
                    myPen.Dispose();
                }

                // 画面保持ツリービューを取得
                FormTreeView treeView = target.FormTreeView;
                
                // 画面保持ツリービュー設定時に再描画
                if (treeView != null)
                {
                    // 再描画指定（従属） 
                    this.isOtherStart = true;
                    // The flag is set just before Refresh and cleared just after it, so painting
                    // triggered by the tree during that call does not restart this method.
                    treeView.Refresh();
                    this.isOtherStart = false;
                }
            }
            /// <summary>
            /// デザイナの選択ルールを取得します。
            /// </summary>
            public override System.Windows.Forms.Design.SelectionRules SelectionRules
            {
                // Locked means the user cannot move or resize the panel on the design surface.
                get { return SelectionRules.Locked; }
            }

            /// <summary>
            /// ISelectionService を取得します。
            /// </summary>
            System.ComponentModel.Design.ISelectionService GetSelectionService()
            {
                // Asks the designer's site for the IDE selection service, which OnPaintAdornments
                // uses to decide whether to draw selection marks.
                return (System.ComponentModel.Design.ISelectionService)(this.GetService(typeof(System.ComponentModel.Design.ISelectionService)));
            }
        }
    }
}
