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
            this.CellTemplate = new DataGridViewDisableCheckBoxCell();
        }
    }

    /// <summary>
    /// 非表示（VisibleCell=false：何も描かない）・使用不可（EnabledCell=false：灰色で描き、変更できない）にできるチェックボックスのセル。
    /// </summary>
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        private bool enabledCell = true;
        private bool visibleCell = true;

        /// <summary>使用可能か</summary>
        public bool EnabledCell
        {
            get { return this.enabledCell; }
            set { this.enabledCell = value; this.ReadOnly = !(value && this.visibleCell); this.Invalidate(); }
        }

        /// <summary>表示するか</summary>
        public bool VisibleCell
        {
            get { return this.visibleCell; }
            set { this.visibleCell = value; this.ReadOnly = !(value && this.enabledCell); this.Invalidate(); }
        }

        public override object Clone()
        {
            DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
            cell.enabledCell = this.enabledCell;
            cell.visibleCell = this.visibleCell;
            return cell;
        }

        private void Invalidate()
        {
            if (this.DataGridView != null && this.RowIndex >= 0 && this.ColumnIndex >= 0)
            {
                this.DataGridView.InvalidateCell(this);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.visibleCell && this.enabledCell)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // 背景と枠だけ描く
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~(DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ContentBackground));
            if (this.visibleCell)
            {
                Size size = new Size(13, 13);
                Point p = new Point(cellBounds.X + (cellBounds.Width - size.Width) / 2, cellBounds.Y + (cellBounds.Height - size.Height) / 2);
                bool isChecked = formattedValue is bool && (bool)formattedValue;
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
        private bool enabledCell = true;
        private bool visibleCell = true;

        /// <summary>使用可能か</summary>
        public bool EnabledCell
        {
            get { return this.enabledCell; }
            set { this.enabledCell = value; this.Invalidate(); }
        }

        /// <summary>表示するか</summary>
        public bool VisibleCell
        {
            get { return this.visibleCell; }
            set { this.visibleCell = value; this.Invalidate(); }
        }

        public override object Clone()
        {
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.enabledCell = this.enabledCell;
            cell.visibleCell = this.visibleCell;
            return cell;
        }

        private void Invalidate()
        {
            if (this.DataGridView != null && this.RowIndex >= 0 && this.ColumnIndex >= 0)
            {
                this.DataGridView.InvalidateCell(this);
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (this.visibleCell && this.enabledCell)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // 背景と枠
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush brush = new SolidBrush(cellStyle.BackColor))
                {
                    graphics.FillRectangle(brush, cellBounds);
                }
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            if (this.visibleCell)
            {
                Rectangle button = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 4, cellBounds.Height - 4);
                ButtonRenderer.DrawButton(graphics, button, PushButtonState.Disabled);
                TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, button, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
