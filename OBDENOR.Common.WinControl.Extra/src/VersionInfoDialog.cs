using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// バージョン情報ダイアログです。
    /// 会社名、製品名、バージョン、著作権、アイコンを実行中のプログラムのアセンブリから取得して表示します。
    /// </summary>
    public class VersionInfoDialog : Form
    {
        private const string stringVersion = "Version. ";

        private string companyName;
        private string productName;
        private string productVersion;
        private string copyright;
        private Image productIcon;

        /// <summary>
        /// VersionInfoDialog の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="isEntryAssembly">実行中のプログラム（エントリアセンブリ）の情報を表示する場合はtrue、
        /// このダイアログを生成したアセンブリの情報を表示する場合はfalse</param>
        public VersionInfoDialog(bool isEntryAssembly)
        {
            Assembly assembly = null;
            if (isEntryAssembly) assembly = Assembly.GetEntryAssembly();
            // This also covers the case where isEntryAssembly is true but GetEntryAssembly returns
            // null.
            if (assembly == null) assembly = Assembly.GetCallingAssembly();

            AssemblyName name = assembly.GetName();
            this.companyName = GetAttributeText<AssemblyCompanyAttribute>(assembly, a => a.Company, string.Empty);
            this.productName = GetAttributeText<AssemblyProductAttribute>(assembly, a => a.Product, name.Name);
            this.productVersion = GetAttributeText<AssemblyInformationalVersionAttribute>(
                assembly, a => a.InformationalVersion, name.Version.ToString());
            this.copyright = GetAttributeText<AssemblyCopyrightAttribute>(assembly, a => a.Copyright, string.Empty);
            // アイコンはプログラムファイルに関連付けられたアイコン
            try
            {
                // Any failure here, such as an empty or unreadable Location, falls back to the
                // generic application icon.
                this.productIcon = Icon.ExtractAssociatedIcon(assembly.Location).ToBitmap();
            }
            catch (Exception)
            {
                this.productIcon = SystemIcons.Application.ToBitmap();
            }

            // Must run after the fields above are set, because it copies them into the labels and
            // the picture box.
            this.InitializeComponent();
        }

        /// <summary>
        /// 会社名を取得します。
        /// </summary>
        public new string CompanyName
        {
            // This property, like ProductName and ProductVersion, hides the inherited Control
            // member of the same name. A caller holding a Form or Control reference gets the
            // inherited value instead.
            get { return this.companyName; }
        }

        /// <summary>
        /// 製品名を取得します。
        /// </summary>
        public new string ProductName
        {
            get { return this.productName; }
        }

        /// <summary>
        /// 製品バージョンを取得します。
        /// </summary>
        public new string ProductVersion
        {
            get { return this.productVersion; }
        }

        /// <summary>
        /// 著作権表示を取得します。
        /// </summary>
        public string Copyright
        {
            get { return this.copyright; }
        }

        /// <summary>
        /// 製品アイコンを取得します。
        /// </summary>
        public Image ProductIcon
        {
            get { return this.productIcon; }
        }

        /// <summary>
        /// アセンブリ属性の文字列を取得します。属性が無いか空の場合は既定値を返します。
        /// </summary>
        private static string GetAttributeText<T>(Assembly assembly, Func<T, string> getText, string defaultText)
            where T : Attribute
        {
            T attribute = (T)Attribute.GetCustomAttribute(assembly, typeof(T));
            string text = (attribute != null) ? getText(attribute) : null;
            // A whitespace-only value also counts as missing, so "  " returns defaultText.
            if (text == null || text.Trim().Equals(string.Empty)) text = defaultText;
            return text;
        }

        /// <summary>
        /// 画面を構築します。
        /// </summary>
        private void InitializeComponent()
        {
            PictureBox pictureIcon = new PictureBox();
            pictureIcon.Location = new Point(16, 16);
            pictureIcon.Size = new Size(40, 40);
            pictureIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureIcon.Image = this.productIcon;

            Label labelProduct = new Label();
            labelProduct.AutoSize = true;
            labelProduct.Location = new Point(72, 16);
            labelProduct.ForeColor = Color.DarkBlue;
            labelProduct.Text = this.productName;

            Label labelVersion = new Label();
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(72, 40);
            labelVersion.Text = stringVersion + this.productVersion;

            Label labelCopyright = new Label();
            labelCopyright.AutoSize = true;
            labelCopyright.Location = new Point(72, 64);
            labelCopyright.Text = this.copyright;

            Label labelCompany = new Label();
            labelCompany.AutoSize = true;
            labelCompany.Location = new Point(72, 88);
            labelCompany.Text = this.companyName;

            Button buttonOK = new Button();
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(277, 120);
            buttonOK.Size = new Size(75, 23);
            buttonOK.Text = "OK";

            this.SuspendLayout();
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonOK;
            this.ClientSize = new Size(368, 156);
            this.Controls.Add(pictureIcon);
            this.Controls.Add(labelProduct);
            this.Controls.Add(labelVersion);
            this.Controls.Add(labelCopyright);
            this.Controls.Add(labelCompany);
            this.Controls.Add(buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
