/*
 * Edits the page settings kept in the static members of FMPageSettings. The constructor fills each
 * combo box and the option set with its choices. When the form loads, the current FMPageSettings
 * values are copied into those controls. OK copies every control value back into FMPageSettings
 * and sets DialogResult to OK. Cancel only sets DialogResult, so FMPageSettings keeps its earlier
 * values. The choices must exist before Load runs, because Load picks items by assigning values
 * that should match their data values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Printing;
using System.Drawing.Text;

using Infragistics.Win;
using ImageViewer.ClassLib;
using System.Data.Common;

namespace ImageViewer.BaseControl
{
    public partial class PageSettingDialog : Form
    {
        public PageSettingDialog()
        {
            InitializeComponent();
            // Initialize runs after InitializeComponent because it fills controls that
            // InitializeComponent creates.
            this.Initialize();
        }

        private void Initialize()
        {
            this.FontNameCombo.Items.Clear();
            InstalledFontCollection installedFont = new InstalledFontCollection();
            foreach (FontFamily family in installedFont.Families)
            {
                // The font family name is both the data value and the display text, so
                // OkButton_Click can cast Value to string.
                this.FontNameCombo.Items.Add(new ValueListItem(family.Name, family.Name));
            }

            this.FontSizeCombo.Items.Clear();
            // Each size is stored as a float parsed from this list, for example "10.5" becomes
            // 10.5f, so OkButton_Click can cast Value to Single.
            string[] fontSizes = "8,9,9.5,10,10.5,11,12,14,16,18,20,22,24,26,28,36,48,72".Split(',');
            foreach (string fontSize in fontSizes)
            {
                this.FontSizeCombo.Items.Add(new ValueListItem(float.Parse(fontSize), fontSize));
            }

            this.LeftHeaderCombo.Items.Clear();
            this.LeftFooterCombo.Items.Clear();
            this.RightHeaderCombo.Items.Clear();
            this.RightFooterCombo.Items.Clear();

            // All four header and footer combos get the same list. Each item has an enum member as
            // its data and the member's name as its text, and OkButton_Click casts the data back
            // to FMPageSettings.HeaderFooter.
            foreach (object v in Enum.GetValues(typeof(FMPageSettings.HeaderFooter)))
            {
                string item = Enum.GetName(typeof(FMPageSettings.HeaderFooter), v);
                this.LeftHeaderCombo.Items.Add(new ValueListItem(v, item));
                this.LeftFooterCombo.Items.Add(new ValueListItem(v, item));
                this.RightHeaderCombo.Items.Add(new ValueListItem(v, item));
                this.RightFooterCombo.Items.Add(new ValueListItem(v, item));
            }

            // The PaperSize and PaperSource objects from a new PrintDocument's printer settings
            // become the data values, and their names are the display text.
            PrintDocument tempDocument = new PrintDocument();
            this.PaperSizeCombo.Items.Clear();
            foreach (PaperSize size in tempDocument.PrinterSettings.PaperSizes)
            {
                this.PaperSizeCombo.Items.Add(new ValueListItem(size, size.PaperName));
            }
            this.PaperSourceCombo.Items.Clear();
            foreach (PaperSource source in tempDocument.PrinterSettings.PaperSources)
            {
                this.PaperSourceCombo.Items.Add(new ValueListItem(source, source.SourceName));
            }
            this.PaperDirectionOp.Items.Clear();
            // The option values are bools, true for 横 and false for 縦, so they map straight onto
            // FMPageSettings.Landscape.
            this.PaperDirectionOp.Items.Add(new ValueListItem(true, "横"));
            this.PaperDirectionOp.Items.Add(new ValueListItem(false, "縦"));
        }

        private void PageSetting_Load(object sender, EventArgs e)
        {
            // FMPageSettings is initialized on first use so that the reads below get its values.
            if (!FMPageSettings.IsInitialized) FMPageSettings.Initialize();

            this.InputTextEditor.Text = FMPageSettings.InputText;

            this.FontNameCombo.Value = FMPageSettings.FontName;
            this.FontSizeCombo.Value = FMPageSettings.FontSize;
            this.LeftHeaderCombo.Value = FMPageSettings.LeftHeader;
            this.RightHeaderCombo.Value = FMPageSettings.RightHeader;
            this.LeftFooterCombo.Value = FMPageSettings.LeftFooter;
            this.RightFooterCombo.Value = FMPageSettings.RightFooter;

            // Paper size is matched by its display name, since the PaperSize in the settings and
            // the one built for this combo are separate objects; FindString returns -1 when the
            // name is absent, and the first item, if any, is then selected instead.
            int findIndex = this.PaperSizeCombo.Items.ValueList.FindString(FMPageSettings.CurPaperSize.PaperName,-1);
            // For example, if the saved name is missing from a list of five sizes, findIndex goes
            // from -1 to 0 and the first size is selected. If the combo is empty, findIndex stays
            // -1 and nothing is selected.
            if (findIndex < 0 && this.PaperSizeCombo.Items.Count > 0) findIndex = 0;
            if (findIndex >= 0) this.PaperSizeCombo.SelectedItem = this.PaperSizeCombo.Items[findIndex];
            // The paper source is matched the same way, by SourceName.
            findIndex = this.PaperSourceCombo.Items.ValueList.FindString(FMPageSettings.CurPaperSource.SourceName,-1);
            if (findIndex < 0 && this.PaperSourceCombo.Items.Count > 0) findIndex = 0;
            if (findIndex >= 0) this.PaperSourceCombo.SelectedItem = this.PaperSourceCombo.Items[findIndex];
            this.PaperDirectionOp.Value = FMPageSettings.Landscape;

            // The designer sets MinValue to 0, so these editors accept no negative margin.
            this.MargineLeftEditor.Value = FMPageSettings.MargineLeft;
            this.MargineRightEditor.Value = FMPageSettings.MargineRight;
            this.MargineTopEditor.Value = FMPageSettings.MargineTop;
            this.MargineBottomEditor.Value = FMPageSettings.MargineBottom;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            FMPageSettings.InputText = this.InputTextEditor.Text;

            // Each cast expects Value to hold the type that Initialize put into that control's
            // items.
            FMPageSettings.FontName = (string)this.FontNameCombo.Value;
            FMPageSettings.FontSize = (Single)this.FontSizeCombo.Value;
            FMPageSettings.LeftHeader = (FMPageSettings.HeaderFooter)this.LeftHeaderCombo.Value;
            FMPageSettings.RightHeader = (FMPageSettings.HeaderFooter)this.RightHeaderCombo.Value;
            FMPageSettings.LeftFooter = (FMPageSettings.HeaderFooter)this.LeftFooterCombo.Value;
            FMPageSettings.RightFooter = (FMPageSettings.HeaderFooter)this.RightFooterCombo.Value;
            FMPageSettings.CurPaperSize = (PaperSize)this.PaperSizeCombo.Value;
            FMPageSettings.CurPaperSource = (PaperSource)this.PaperSourceCombo.Value;
            FMPageSettings.Landscape = (bool)this.PaperDirectionOp.Value;

            // The margins are read back as int.
            FMPageSettings.MargineLeft = (int)this.MargineLeftEditor.Value;
            FMPageSettings.MargineRight = (int)this.MargineRightEditor.Value;
            FMPageSettings.MargineTop = (int)this.MargineTopEditor.Value;
            FMPageSettings.MargineBottom = (int)this.MargineBottomEditor.Value;

            // Setting DialogResult closes the form when it is shown modally and returns OK to the
            // caller of ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // The form closes with Cancel and nothing is written to FMPageSettings.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
