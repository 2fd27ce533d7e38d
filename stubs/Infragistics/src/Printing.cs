// Stand-in for Infragistics.Win.Printing (UltraPrintDocument, UltraPrintPreviewDialog): the Windows Forms
// PrintDocument and PrintPreviewDialog, whose print and page-setup buttons first ask the owner through the
// Printing and PageSetupDialogDisplaying events. Own code, written from the Viewer's (BridgeViewer) calls.
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
    public class UltraPrintDocument : PrintDocument
    {
    }

    public class PrintingEventArgs : CancelEventArgs
    {
    }

    public delegate void PrintingEventHandler(object sender, PrintingEventArgs e);

    public class PageSetupDialogDisplayingEventArgs : CancelEventArgs
    {
    }

    public delegate void PageSetupDialogDisplayingEventHandler(object sender, PageSetupDialogDisplayingEventArgs e);

    /// <summary>A print preview whose tool bar offers print, page setup, zoom, page choice and close.</summary>
    public class UltraPrintPreviewDialog : PrintPreviewDialog
    {
        public event PrintingEventHandler Printing;
        public event PageSetupDialogDisplayingEventHandler PageSetupDialogDisplaying;

        public UltraPrintPreviewDialog()
        {
            // The dialog's own tool bar prints without asking: it gives way to one that asks first.
            foreach (Control c in Controls)
            {
                if (c is ToolStrip || c is ToolBar) c.Visible = false;
            }

            ToolStrip bar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            bar.Items.Add(new ToolStripButton("印刷", null, (s, e) => Print()));
            bar.Items.Add(new ToolStripButton("ページ設定", null, (s, e) => PageSetup()));
            bar.Items.Add(new ToolStripSeparator());
            ToolStripComboBox zoom = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            zoom.Items.AddRange(new object[] { "自動", "25%", "50%", "100%", "150%", "200%" });
            zoom.SelectedIndex = 0;
            zoom.SelectedIndexChanged += (s, e) =>
            {
                if (zoom.SelectedIndex == 0) PrintPreviewControl.AutoZoom = true;
                else PrintPreviewControl.Zoom = int.Parse(((string)zoom.SelectedItem).TrimEnd('%')) / 100.0;
            };
            bar.Items.Add(zoom);
            bar.Items.Add(new ToolStripButton("前のページ", null, (s, e) => { if (PrintPreviewControl.StartPage > 0) PrintPreviewControl.StartPage--; }));
            bar.Items.Add(new ToolStripButton("次のページ", null, (s, e) => PrintPreviewControl.StartPage++));
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add(new ToolStripButton("閉じる", null, (s, e) => Close()));
            Controls.Add(bar);
        }

        /// <summary>Draws the preview again (after the document's page settings changed).</summary>
        public void InvalidatePreview()
        {
            PrintPreviewControl.InvalidatePreview();
        }

        void Print()
        {
            PrintingEventArgs e = new PrintingEventArgs();
            Printing?.Invoke(this, e);
            if (!e.Cancel && Document != null) Document.Print();
        }

        void PageSetup()
        {
            PageSetupDialogDisplayingEventArgs e = new PageSetupDialogDisplayingEventArgs();
            PageSetupDialogDisplaying?.Invoke(this, e);
            if (e.Cancel || Document == null) return;
            using (PageSetupDialog dlg = new PageSetupDialog { Document = Document })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK) InvalidatePreview();
            }
        }
    }
}
