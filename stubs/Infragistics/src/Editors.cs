// Stand-in for Infragistics.Win.UltraWinEditors (UltraComboEditor, UltraNumericEditor, UltraOptionSet,
// UltraPictureBox, UltraTextEditor): the matching Windows Forms controls over value lists. Own code,
// written from the Viewer's (BridgeViewer) calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>A combo box over a value list: its value is the data value of the selected item.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        readonly ValueListItemsCollection items = new ValueList().ValueListItems;

        public UltraComboEditor()
        {
            items.Changed += Reload;
        }

        public new ValueListItemsCollection Items { get { return items; } }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public new DropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? Win.DropDownStyle.DropDownList : Win.DropDownStyle.Default; }
            set { base.DropDownStyle = value == Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public new ValueListItem SelectedItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : items.IndexOf(value); }
        }

        /// <summary>The data value of the selected item; set, it selects the item holding that value.</summary>
        public object Value
        {
            get { return SelectedItem != null ? SelectedItem.DataValue : null; }
            set { SelectedIndex = items.IndexOfValue(value); }
        }

        void Reload()
        {
            BeginUpdate();
            base.Items.Clear();
            foreach (ValueListItem item in items) base.Items.Add(item);
            EndUpdate();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>An integer editor (no upper limit unless set).</summary>
    public class UltraNumericEditor : NumericUpDown
    {
        public UltraNumericEditor()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public object MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = Convert.ToDecimal(value); }
        }

        public new object Value
        {
            get { return (int)base.Value; }
            set { base.Value = Convert.ToDecimal(value); }
        }
    }

    /// <summary>A set of radio buttons, one per item, stacked vertically; its value is the data value
    /// of the checked one.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        readonly ValueListItemsCollection items = new ValueList().ValueListItems;
        int itemSpacingVertical;

        public UltraOptionSet()
        {
            items.Changed += Reload;
        }

        public ValueListItemsCollection Items { get { return items; } }

        public new UIElementBorderStyle BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Default; }
            set { base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public int ItemSpacingVertical
        {
            get { return itemSpacingVertical; }
            set { itemSpacingVertical = value; Reload(); }
        }

        public object Value
        {
            get
            {
                foreach (Control c in Controls)
                {
                    RadioButton rb = c as RadioButton;
                    if (rb != null && rb.Checked) return ((ValueListItem)rb.Tag).DataValue;
                }
                return null;
            }
            set
            {
                foreach (Control c in Controls)
                {
                    RadioButton rb = c as RadioButton;
                    if (rb != null) rb.Checked = Equals(((ValueListItem)rb.Tag).DataValue, value);
                }
            }
        }

        void Reload()
        {
            SuspendLayout();
            Controls.Clear();
            int y = 0;
            foreach (ValueListItem item in items)
            {
                RadioButton rb = new RadioButton { Text = item.ToString(), Tag = item, AutoSize = true, Location = new Point(0, y) };
                Controls.Add(rb);
                y += rb.PreferredSize.Height + itemSpacingVertical;
            }
            ResumeLayout();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A picture box that scales its image to fit, keeping its proportions.</summary>
    public class UltraPictureBox : PictureBox
    {
        public UltraPictureBox()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// BorderShadowColor is only stored in this stub and never drawn, unlike Infragistics,
        /// where the colour is used for the picture box's border shadow.
        /// </summary>
        public Color BorderShadowColor { get; set; }
    }

    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
