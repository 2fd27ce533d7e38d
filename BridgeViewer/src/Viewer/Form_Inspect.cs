/*
 * Wires the inspection form's grid and menu events to the static FormControl_Inspect methods,
 * registering the form with SetForm and Init when it is built. Closing only hides the form and
 * cancels the close, so the same instance is reused.
 */
using System;
using System.Windows.Forms;

namespace Viewer
{
    public partial class Form_Inspect : Form
    {
        public Form_Inspect()
        {
            InitializeComponent();

            FormControl_Inspect.SetForm(this);
            FormControl_Inspect.Init();
        }

        private void Form_Inspect_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormControl_Inspect.Hide();
            e.Cancel = true;
        }

        private void InspectDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box cell raises CellValueChanged only after its edit is committed, so
            // committing on the dirty state lets each click reach ModCheckBoxCol at once.
            if (InspectDataGridView.CurrentCellAddress.X == FormControl_Inspect.GetCheckBoxColIndex())
            {
                if (InspectDataGridView.IsCurrentCellDirty)
                {
                    InspectDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        private void InspectDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == FormControl_Inspect.GetCheckBoxColIndex())
            {
                FormControl_Inspect.ModCheckBoxCol();
            }
        }

        private void InspectDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void InspectDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            FormControl_Inspect.SelectItem();
        }

        private void MenuItem_ShowAll_Click(object sender, EventArgs e)
        {
            FormControl_Inspect.Popup_ShowAll();
        }

        private void MenuItem_NoShowAll_Click(object sender, EventArgs e)
        {
            FormControl_Inspect.Popup_NoShowAll();
        }
    }
}
