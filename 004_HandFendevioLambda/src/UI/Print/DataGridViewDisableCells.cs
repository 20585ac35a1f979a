/*
 * Provides grid columns whose check-box and button cells can each be hidden or disabled on their
 * own. Each column installs its cell type as the CellTemplate, and Clone gives every copy its own
 * DisableCellState so that flags set on one cell do not spread to others. Setting EnabledCell or
 * VisibleCell updates that state and asks the grid to repaint the cell. Paint draws the normal
 * control only when the cell is both visible and enabled; otherwise it draws background and border
 * and, if still visible, a greyed control. The check-box cell also turns read-only when not
 * normal, while the button cell leaves click handling to the caller.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 非表示・使用不可にできるチェックボックスの列。
    /// </summary>
    public class DataGridViewDisableCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        public DataGridViewDisableCheckBoxColumn()
        {
            // The grid copies this template through Clone for each new row, so Clone below decides
            // whether cells share state.
            this.CellTemplate = new DataGridViewDisableCheckBoxCell();
        }
    }

    /// <summary>
    /// 非表示（VisibleCell=false：何も描かない）・使用不可（EnabledCell=false：灰色で描き、変更できない）にできるチェックボックスのセル。
    /// </summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// Replaced by a fresh copy in Clone, so each cell owns its flags.
        /// </summary>
        private DisableCellState state = new DisableCellState();

        /// <summary>使用可能か</summary>
        public bool EnabledCell
        {
            get { return this.state.Enabled; }
            // ReadOnly follows IsNormal, so a hidden cell can't be toggled either, not only a
            // disabled one.
            set { this.state.Enabled = value; this.ReadOnly = !this.state.IsNormal; this.state.Invalidate(this); }
        }

        /// <summary>表示するか</summary>
        public bool VisibleCell
        {
            get { return this.state.Visible; }
            set { this.state.Visible = value; this.ReadOnly = !this.state.IsNormal; this.state.Invalidate(this); }
        }

        public override object Clone()
        {
            DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
            // base.Clone carries over the field reference; without this copy every cell made from
            // the template would share one state, and disabling one would disable all.
            cell.state = this.state.Copy();
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The normal path passes every paint part through unchanged, so only non-normal cells
            // take the custom drawing below.
            if (this.state.IsNormal)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // 背景と枠だけ描く
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~(DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ContentBackground));
            // A disabled but visible cell still shows its value; a hidden cell keeps only
            // background and border.
            if (this.state.Visible)
            {
                Size size = new Size(13, 13);
                // Centres a 13×13 box: a cell at X=100, Y=0 that is 60 wide and 22 high gives a
                // top-left corner of (123, 4).
                Point p = new Point(cellBounds.X + (cellBounds.Width - size.Width) / 2, cellBounds.Y + (cellBounds.Height - size.Height) / 2);
                // A null or non-bool value is drawn unchecked.
                bool isChecked = formattedValue is bool && (bool)formattedValue;
                // Inactive gives the greyed look; Checked or Normal keeps the current value
                // visible.
                ControlPaint.DrawCheckBox(graphics, new Rectangle(p, size), ButtonState.Inactive | (isChecked ? ButtonState.Checked : ButtonState.Normal));
            }
        }
    }

    /// <summary>
    /// 非表示・使用不可にできるボタンの列。
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }

    /// <summary>
    /// 非表示（VisibleCell=false：何も描かない）・使用不可（EnabledCell=false：灰色の文字で描く）にできるボタンのセル。
    /// 押されたかどうかは呼び出し側が EnabledCell を見て判断します。
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        private DisableCellState state = new DisableCellState();

        /// <summary>使用可能か</summary>
        public bool EnabledCell
        {
            get { return this.state.Enabled; }
            // Unlike the check-box cell, ReadOnly is not changed, so clicks still arrive and
            // callers must test EnabledCell themselves.
            set { this.state.Enabled = value; this.state.Invalidate(this); }
        }

        /// <summary>表示するか</summary>
        public bool VisibleCell
        {
            get { return this.state.Visible; }
            set { this.state.Visible = value; this.state.Invalidate(this); }
        }

        public override object Clone()
        {
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.state = this.state.Copy();
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.state.IsNormal)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // 背景と枠
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // Fills with the style's BackColor whatever elementState says, so a disabled or
                // hidden cell shows no selection colour.
                using (SolidBrush brush = new SolidBrush(cellStyle.BackColor))
                {
                    graphics.FillRectangle(brush, cellBounds);
                }
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            if (this.state.Visible)
            {
                // Insets the button by 2 pixels on each side: an 80×24 cell gives a 76×20 button.
                Rectangle button = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 4, cellBounds.Height - 4);
                ButtonRenderer.DrawButton(graphics, button, PushButtonState.Disabled);
                // Only a string formattedValue is passed as the caption.
                TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, button, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>
    /// 非表示・使用不可にできるセル（チェックボックス・ボタン）の共通の状態。
    /// </summary>
    internal sealed class DisableCellState
    {
        public bool Enabled = true;
        public bool Visible = true;

        /// <summary>表示されていて使用できる（普通に描く）か</summary>
        public bool IsNormal
        {
            // True only when both flags are true, so turning off either one switches the cell to
            // custom drawing.
            get { return this.Enabled && this.Visible; }
        }

        public DisableCellState Copy()
        {
            // A shallow copy is enough because the class holds only two bools.
            return (DisableCellState)this.MemberwiseClone();
        }

        /// <summary>グリッドにあるセルを描き直させる</summary>
        public void Invalidate(DataGridViewCell cell_)
        {
            // Cells not yet placed in a grid, such as the column template or a cell in a shared
            // row with index -1, are skipped because there is nothing to repaint.
            if (cell_.DataGridView != null && cell_.RowIndex >= 0 && cell_.ColumnIndex >= 0)
            {
                cell_.DataGridView.InvalidateCell(cell_);
            }
        }
    }
}
