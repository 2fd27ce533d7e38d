/*
 * Paints column headers for a DataGridView so that named groups of columns share a caption drawn
 * across their upper half. Callers add ColumnGroup objects to ColumnGroups, each holding a caption
 * and a list of columns. For each column header cell, OnCellPainting finds the first group holding
 * that column, draws the cell's own text in the lower half, and, when the cell is the group's last
 * listed column, draws the caption over the combined width of all its columns. Headers outside any
 * group are drawn at full height. alignmentTable converts header alignment to TextRenderer flags.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace OBDENOR.Common.WinControl.Extra
{
    public class GroupDataGridView : DataGridView
    {
        public GroupDataGridView() : base()
        {
            InitializeComponent();

            columnGroupList = new List<ColumnGroup>();
            alignmentTable = new Dictionary<DataGridViewContentAlignment, TextFormatFlags>();
            // There is one entry for each of the ten DataGridViewContentAlignment values, so the
            // lookup in OnCellPainting always finds a key. NotSet is only reached when the grid's
            // default header alignment is also NotSet.
            alignmentTable.Add(DataGridViewContentAlignment.NotSet, TextFormatFlags.VerticalCenter);
            alignmentTable.Add(DataGridViewContentAlignment.TopCenter, TextFormatFlags.HorizontalCenter);
            alignmentTable.Add(DataGridViewContentAlignment.TopLeft, TextFormatFlags.Default);
            alignmentTable.Add(DataGridViewContentAlignment.TopRight, TextFormatFlags.Right);
            alignmentTable.Add(DataGridViewContentAlignment.MiddleCenter, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            alignmentTable.Add(DataGridViewContentAlignment.MiddleLeft, TextFormatFlags.VerticalCenter);
            alignmentTable.Add(DataGridViewContentAlignment.MiddleRight, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            alignmentTable.Add(DataGridViewContentAlignment.BottomCenter, TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
            alignmentTable.Add(DataGridViewContentAlignment.BottomLeft, TextFormatFlags.Bottom);
            alignmentTable.Add(DataGridViewContentAlignment.BottomRight, TextFormatFlags.Bottom | TextFormatFlags.Right);
        }

        #region ColumnGroup of Class
        /// <summary>
        /// Pairs a caption with a mutable column list. List order matters: the last listed column
        /// triggers the caption, and the span is measured leftward from it, so it lines up only
        /// when the listed columns are adjacent and end with the rightmost one.
        /// </summary>
        public class ColumnGroup
        {
            public ColumnGroup(string groupHeaderText)
            {
                this.groupHeaderText = groupHeaderText;
                columnList = new List<DataGridViewColumn>();
            }

            public List<DataGridViewColumn> GroupColumns
            { get { return columnList; } }

            public string GroupHeaderText
            { get { return groupHeaderText; } }
            string groupHeaderText;
            List<DataGridViewColumn> columnList;
        }

        #endregion


        #region OnCellPainting処理
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            // RowIndex -1 with a non-negative ColumnIndex selects column header cells only,
            // skipping the top-left corner cell and the row headers.
            if ((e.RowIndex.Equals(-1)) && (e.ColumnIndex >= 0))
            {
                DataGridViewColumn column = this.Columns[e.ColumnIndex];
                ColumnGroup columnGroup = null;
                // The first group containing the column wins; membership in any later group is
                // ignored.
                foreach (ColumnGroup cg in columnGroupList)
                {
                    if (cg.GroupColumns.Contains(column))
                    {
                        columnGroup = cg;
                        break;
                    }
                }

                Rectangle r = Rectangle.Empty;
                if (columnGroup != null)
                {
                    // For a 40-pixel header: HalfHeight is 20, r moves 1 left and 20 down, and its
                    // height becomes 40 - 21 = 19, leaving the lower half for the column's own
                    // text.
                    int HalfHeight = (int)(e.CellBounds.Height * 0.5);
                    r = e.CellBounds;
                    r.Offset(-1, HalfHeight);
                    r.Height -= HalfHeight + 1;

                    if (column.Equals(columnGroup.GroupColumns[columnGroup.GroupColumns.Count - 1]))
                    {
                        // Sums the header widths of every group column and moves x left past each
                        // column except this one. E.g. widths 50, 60, 70 with this cell's r.X at
                        // 199 give wid 180 and x 89.
                        int wid = 0;
                        int x = r.X;
                        foreach (DataGridViewColumn dgvc in columnGroup.GroupColumns)
                        {
                            wid += dgvc.HeaderCell.Size.Width;
                            if (!dgvc.Equals(column))
                                x -= dgvc.HeaderCell.Size.Width;
                        }
                        Rectangle r2 = new Rectangle(x, e.CellBounds.Y, wid, HalfHeight);

                        // Uses a separate Graphics for the whole control because the caption spans
                        // earlier columns outside this cell's bounds; it is disposed after
                        // drawing.
                        Graphics g = CreateGraphics();
                        // When horizontal scrolling pushes the span's left edge under the top-left
                        // header cell, the drawing is clipped to start just right of it. E.g. x
                        // 20, corner width 41: left 42, width 180 - 22 = 158, so the right edge
                        // stays at 200.
                        if (x <= TopLeftHeaderCell.Size.Width)
                        {
                            int left = TopLeftHeaderCell.Size.Width + 1;
                            Rectangle rect2 = new Rectangle(left, e.CellBounds.Y, wid - (left - x), HalfHeight);
                            Region region = new Region(rect2);
                            g.Clip = region;
                            region.Dispose();
                        }

                        g.FillRectangle(new SolidBrush(e.CellStyle.BackColor), r2);
                        g.DrawRectangle(new Pen(GridColor), r2);
                        // The white line one pixel below the top edge matches the highlight drawn
                        // on ungrouped headers.
                        g.DrawLine(new Pen(Color.White), r2.Left, r2.Top + 1, r2.Right, r2.Top + 1);

                        SolidBrush sb = new SolidBrush(e.CellStyle.ForeColor);
                        SizeF sizePaintString = g.MeasureString(columnGroup.GroupHeaderText, e.CellStyle.Font);
                        // Centres the measured caption in the upper half, nudged down one pixel.
                        float PaintLeft = r2.Left + ((r2.Width - sizePaintString.Width) * 0.5f);
                        float PaintTop = r2.Top + ((r2.Height - sizePaintString.Height) * 0.5f) + 1;
                        g.DrawString(columnGroup.GroupHeaderText, e.CellStyle.Font, sb, PaintLeft, PaintTop);
                        g.Dispose();
                    }
                }
                else
                {
                    // Ungrouped cells use the full cell, shifted left and shortened by one pixel
                    // so the border rectangle stays inside the cell.
                    r = e.CellBounds;
                    r.X -= 1;
                    r.Height -= 1;
                }

                e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), r);
                e.Graphics.DrawRectangle(new Pen(GridColor), r);
                // Only ungrouped headers get the top highlight, because a grouped cell's rectangle
                // starts at mid-height.
                if (columnGroup == null)
                {
                    e.Graphics.DrawLine(new Pen(Color.White), r.Left, r.Top + 1, r.Right, r.Top + 1);
                }

                // Falls back to the grid's default header alignment when the column sets none.
                DataGridViewContentAlignment dgvAlign = column.HeaderCell.Style.Alignment;
                if (dgvAlign.Equals(DataGridViewContentAlignment.NotSet))
                    dgvAlign = this.ColumnHeadersDefaultCellStyle.Alignment;

                TextFormatFlags textAlign = alignmentTable[dgvAlign];

                // Setting Handled stops the grid's default painting from drawing over this custom
                // header.
                TextRenderer.DrawText(e.Graphics, e.FormattedValue.ToString(), e.CellStyle.Font, r, e.CellStyle.ForeColor, textAlign);
                e.Handled = true;

                this.PerformLayout();
            }


        }

        #endregion

        #region Publicプロパティ
        /// <summary>
        /// ColumnGroup of List
        /// </summary>
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(false)]
        public List<ColumnGroup> ColumnGroups
        {
            get
            {
                // Returns the live list, so changes appear at the next header repaint. The
                // attributes keep it out of the designer, so groups are set up in code.
                return columnGroupList;
            }
        }

        #endregion


        private Dictionary<DataGridViewContentAlignment, TextFormatFlags> alignmentTable;

        /// <summary>
        /// Disposes the designer's component container along with the grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        private List<ColumnGroup> columnGroupList;
    }
}
