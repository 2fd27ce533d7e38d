// Stand-in for Infragistics.Win.Misc (UltraButton, UltraGroupBox, UltraLabel, UltraPanel, UltraSplitter):
// the matching Windows Forms controls. Own code, written from the Viewer's (BridgeViewer) calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button
    {
    }

    public class UltraLabel : Label
    {
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A panel whose child controls go into its client area (here the panel itself).</summary>
    public class UltraPanel : Panel
    {
        public Control ClientArea { get { return this; } }
    }

    /// <summary>A splitter that can collapse the control it sizes (the next control docked on its
    /// side) and restore it; a double click toggles this.</summary>
    public class UltraSplitter : Splitter
    {
        bool collapsed;

        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ButtonAppearance { get; set; } = new Appearance();

        /// <summary>Width or height the sized control had before it was collapsed.</summary>
        public int RestoreExtent { get; set; }

        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                collapsed = value;
                Control target = Target();
                if (target == null) return;
                bool across = Dock == DockStyle.Left || Dock == DockStyle.Right;
                if (value)
                {
                    RestoreExtent = across ? target.Width : target.Height;
                    target.Visible = false;
                }
                else
                {
                    target.Visible = true;
                }
            }
        }

        protected override void OnDoubleClick(System.EventArgs e)
        {
            base.OnDoubleClick(e);
            Collapsed = !Collapsed;
        }

        /// <summary>The control this splitter sizes: the next one in the parent docked on the same side.</summary>
        Control Target()
        {
            if (Parent == null) return null;
            for (int i = Parent.Controls.GetChildIndex(this) + 1; i < Parent.Controls.Count; i++)
            {
                if (Parent.Controls[i].Dock == Dock) return Parent.Controls[i];
            }
            return null;
        }
    }
}
