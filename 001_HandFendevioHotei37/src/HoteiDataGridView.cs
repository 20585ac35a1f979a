/*
 * A DataGridView subclass that moves the current cell only onto cells it counts as enabled, and
 * treats one checkbox column as each row's selector. IsCellEnabled decides which cells count: it
 * reads EnabledCell on the two Disable cell types and ReadOnly on all other cells. The entry,
 * arrow, Tab and Space handlers all walk the grid through it. A click on a row toggles that row's
 * checkbox cell, and Up, Down and Left first move into the checkbox column. In single-select
 * full-row mode, one focus rectangle is drawn across the row instead of the per-cell focus cue, so
 * entering, leaving and scrolling repaint the current row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Hand.Fendevio.Hotei37
{
    public class HoteiDataGridView : DataGridView
    {
        #region コンポーネント デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A separate grid that is built and styled in InitializeComponent; the cell styles and
        /// colors set there belong to it rather than to this grid.
        /// </summary>
        private System.Windows.Forms.DataGridView ExdataGridView;

        // 列幅の調整値
        private const int COLUMNWIDTH_ADJUST = 4;

        /// <summary>
        /// Applies the grid-level defaults from InitializeComponent: users cannot add, delete or
        /// resize rows, and the row template height is 21.
        /// </summary>
        public HoteiDataGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EnterイベントをファイアさせるEnterHandlerメソッドを呼び出す
        /// </summary>
        /// <remarks>UnEnableCellは飛ばす設定を追加</remarks>
        protected override void  OnEnter(EventArgs e)
        {
 	         // On entry the current cell goes to the first enabled cell, scanning left to right
 	         // from the first displayed row and wrapping to later rows. For example, with 3
 	         // columns and row 5 first displayed, it tries (0,5), (1,5), (2,5), (0,6) and so on.
 	         // If no cell qualifies, the method returns without setting a cell or repainting, and
 	         // any exception is swallowed.
 	         try
             {
                 if (ColumnCount > 0 && RowCount > 0)
                 {
                     // The base Enter handling runs only when the grid has at least one column and
                     // one row.
                     base.OnEnter(e);
                     int col = 0;
                     int row = FirstDisplayedScrollingRowIndex;
                     while (!IsCellEnabled(col, row))
                     {
                         if (col + 1 < ColumnCount)
                         {
                             col++;
                         }
                         else if (row + 1 < RowCount)
                         {
                             row++;
                             col = 0;
                         }
                         else
                         {
                             return;
                         }
                     }
                     CurrentCell = this[col, row];
                     if (SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                     {
                         // 行選択の場合、最初のセルにカレントセルがセットされると
                         // 行も選択する
                         Rows[row].Selected = true;
                     }
                 }
             }
             catch
             {
             }
            // Repaints the current row so that OnRowPostPaint, which draws the focus rectangle
            // only while the grid is Focused, re-evaluates it.
            if (CurrentRow != null)
            {
                InvalidateRow(CurrentRow.Index);
            }
        }

        /// <summary>
        /// LeaveイベントをファイアさせるLeaveHandlerメソッドを呼び出す
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // Invalidated before base leave handling, so the row is painted again and
            // OnRowPostPaint checks Focused anew.
            if (CurrentRow != null)
            {
                InvalidateRow(CurrentRow.Index);
            }
 	        base.OnLeave(e);
        }

        /// <summary>
        /// A click on any cell of a data row flips the bool in that row's checkbox column, taken
        /// from GetCheckBoxColumn, when that cell is enabled and visible; header clicks, which have
        /// RowIndex -1, are ignored. When there is no checkbox column, GetCheckBoxColumn yields 0,
        /// so column 0 is used.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
 	        try
             {
                 // null の時は何もしない
                 if(CurrentCell == null || ColumnCount == 0 || RowCount == 0)
                 {
                     return;
                 }
                 // チェックボックスカラムを読み込む
                 int col = GetCheckBoxColumn();
                 int row = e.RowIndex;
                 if (row == -1)
                 {
                     return;
                 }
                 // チェックを反転させる
                 if (IsCellEnabled(col, row)
                     && this[col, row].Visible)
                 {
                     // The value is cast to bool, so a null or non-bool value throws inside the
                     // try and is swallowed, leaving the cell unchanged and the row not repainted.
                     this[col, row].Value = !((bool)this[col, row].Value);
                 }
                 InvalidateRow(row);
             }
             catch
             {
             }
        }

        /// <summary>
        /// キー入力に応じてカレントセルを移動する
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
 	        // Arrow keys, Tab and Space are handled here rather than by the base grid, stepping
 	        // only onto cells that IsCellEnabled accepts; every other key goes to base. If
 	        // CurrentCell is null the first line throws and the catch swallows it, so no key at
 	        // all is processed then.
 	        try
            {
                int row = CurrentCell.RowIndex;
                int col = CurrentCell.ColumnIndex;
                switch (e.KeyCode)
                {
                    // Tab becomes Right and Shift+Tab becomes Left through a recursive call. In
                    // full-row-select mode, a Shift+Tab that stayed on the same row runs Left once
                    // more. If the arrow move left Handled unset, as it does at the last or first
                    // reachable cell, the original Tab goes to base.
                    case Keys.Tab:
                        // 左右キーとして処理する
                        KeyEventArgs ie = new KeyEventArgs((e.Shift) ? Keys.Left : Keys.Right);
                        OnKeyDown(ie);
                        if (ie.Handled && e.Shift && row == CurrentCell.RowIndex && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                        {
                            // 行選択中なので行を再選択する
                            ie.Handled = false;
                            OnKeyDown(ie);
                        }
                        if (!ie.Handled)
                        {
                            base.OnKeyDown(e);
                        }
                        break;
                    // Steps right and wraps to column 0 of the next row until an enabled cell is
                    // found; for example, with 3 columns, (2,0) becomes (0,1). At the bottom-right
                    // cell it returns with Handled unset.
                    case Keys.Right:
                        // カレントセルの位置を右へ移動
                        // 移動できるセルがあるまで繰り返し
                        do
                        {
                            // 一番右でないなら
                            if (col + 1 < ColumnCount)
                            {
                                col++;
                            }
                            else if (row + 1 < Rows.Count)
                            {
                                // 一番右下セルではないなら
                                row++;
                                col = 0;
                            }
                            else
                            {
                                return;
                            }
                        } while (!IsCellEnabled(col, row));
                        CurrentCell = this[col, row];
                        // バブリングさせない
                        e.Handled = true;
                        break;
                    // If the current column is hidden, or its exact type is neither checkbox
                    // column type, the walk starts from GetCheckBoxColumn instead. For example,
                    // with the checkbox in column 0 and the current cell at (2,3), col becomes 0,
                    // so the step wraps to the last column of row 2. From the top-left cell it
                    // returns unhandled.
                    case Keys.Left:
                        // チェックボックスカラムを選択
                        if (!Columns[col].Visible || 
                            (Columns[col].GetType() != typeof(Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn) &&
                            Columns[col].GetType() != typeof(DataGridViewCheckBoxColumn)))
                        {
                            col = GetCheckBoxColumn();
                        }
                        // カレントセルの位置を左へ移動
                        // 移動できるセルがあるまで繰り返し
                        do
                        {
                            if (col > 0)
                            {
                                col--;
                            }
                            else if (row > 0)
                            {
                                row--;
                                col = ColumnCount - 1;
                            }
                            else
                            {
                                return;
                            }
                        } while (!IsCellEnabled(col, row));
                        CurrentCell = this[col, row];
                        // バブリングさせない
                        e.Handled = true;
                        break;
                    // Moves up within the checkbox column (column 0 if there is none) until an
                    // enabled row is found. At the top it returns unhandled and the current cell
                    // stays where it was.
                    case Keys.Up:
                        // チェックボックスカラムを選択
                        if (!Columns[col].Visible ||
                            (Columns[col].GetType() != typeof(Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn) &&
                            Columns[col].GetType() != typeof(DataGridViewCheckBoxColumn)))
                        {
                            col = GetCheckBoxColumn();
                        }
                        // カレントセルの位置を上へ移動
                        // 移動できた場合は繰り返し
                        do
                        {
                            // 一番上でないなら
                            if (row > 0)
                            {
                                row--;
                            }
                            else
                            {
                                // 元の位置に戻す
                                row = CurrentCell.RowIndex;
                                return;
                            }
                        } while (!IsCellEnabled(col, row));
                        CurrentCell = this[col, row];
                        // バブリングさせない
                        e.Handled = true;
                        break;
                    // Same as Up but moving down; past the last row it returns unhandled without
                    // moving.
                    case Keys.Down:
                        // チェックボックスカラムを選択
                        if (!Columns[col].Visible ||
                            (Columns[col].GetType() != typeof(Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn) &&
                            Columns[col].GetType() != typeof(DataGridViewCheckBoxColumn)))
                        {
                            col = GetCheckBoxColumn();
                        }
                        // カレントセルの位置を下へ移動
                        // 移動できた場合は繰り返し
                        do
                        {
                            // 一番下でないなら
                            if (row + 1 < RowCount)
                            {
                                row++;
                            }
                            else
                            {
                                // 元の位置に戻す
                                row = CurrentCell.RowIndex;
                                return;
                            }
                        } while (!IsCellEnabled(col, row));
                        CurrentCell = this[col, row];
                        // バブリングさせない
                        e.Handled = true;
                        break;
                    // Space is always marked handled. It forwards a click on the current cell, and
                    // through it the checkbox toggle in OnCellClick, only when IsCellEnabled is
                    // false for that cell.
                    case Keys.Space:
                        // チェックを反転させる
                        if (!IsCellEnabled(CurrentCell.ColumnIndex, CurrentCell.RowIndex))
                        {
                            OnCellClick(new DataGridViewCellEventArgs(CurrentCell.ColumnIndex, CurrentCell.RowIndex));
                        }
                        // バブリングさせない
                        e.Handled = true;
                        break;
                    default:
                        base.OnKeyDown(e);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// In single-select full-row mode the per-cell focus cue is left out, so the row-wide
        /// rectangle from OnRowPostPaint is the only focus cue drawn.
        /// </summary>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if (SelectionMode == DataGridViewSelectionMode.FullRowSelect &&
                !MultiSelect)
            {
                e.PaintParts &= ~DataGridViewPaintParts.Focus;
            }
            base.OnRowPrePaint(e);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            // Draws one focus rectangle over the selected row while the grid has focus, as wide as
            // the sum of the visible column widths. For example, widths 80 and 120 plus a hidden
            // 50 give 200, so the rectangle starts at X+1, is 199 wide, and is one pixel shorter
            // than the row.
            if (SelectionMode == DataGridViewSelectionMode.FullRowSelect &&
                !MultiSelect &&
                Rows[e.RowIndex].Selected &&
                Focused)
            {
                int width = 0;
                foreach(DataGridViewColumn col in Columns)
                {
                    if(col.Visible)
                    {
                        width += col.Width;
                    }
                }
                Rectangle rect = new Rectangle(e.RowBounds.X + 1, e.RowBounds.Y, width - 1, e.RowBounds.Height - 1);
                ControlPaint.DrawFocusRectangle(e.Graphics, rect, Color.Empty, DefaultCellStyle.SelectionBackColor);
            }
        }

        /// <summary>
        /// Repaints the current row after a scroll so its focus rectangle is painted again.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            if (CurrentRow != null)
            {
                InvalidateRow(CurrentRow.Index);
            }
        }

        /// <summary>
        /// セル列の間をダブルクリック時に呼び出され幅を調整する
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnDividerDoubleClick(DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            // The base double-click handling runs first, then the column is widened by what
            // Utility.AdjustDPI returns for COLUMNWIDTH_ADJUST and the grid's handle. Layout is
            // suspended around both steps.
            this.SuspendLayout();
 	        base.OnColumnDividerDoubleClick(e);
            // 列幅を調整する
            Columns[e.ColumnIndex].Width += Fendevio.Lambda.Utility.AdjustDPI(Handle, COLUMNWIDTH_ADJUST);
            this.ResumeLayout();
        }

        /// <summary>
        /// セルが入力できるかどうか調べる
        /// </summary>
        /// <param name="col_"></param>
        /// <param name="row_"></param>
        /// <returns></returns>
        protected bool IsCellEnabled(int col_, int row_)
        {
            // 非表示カラムはfalse
            if (Columns[col_].Visible)
            {
                // 非表示行はfalse
                if (!Rows[row_].Visible)
                {
                    return false;
                }
                // チェックボックスはEnabledCellを見る
                if (this[col_, row_].GetType() == typeof(Fendevio.Lambda.Print.DataGridViewDisableCheckBoxCell))
                {
                    // The type checks are exact, so subclasses of the two Disable cell types fall
                    // through to the ReadOnly test.
                    return ((Fendevio.Lambda.Print.DataGridViewDisableCheckBoxCell)this[col_, row_]).EnabledCell;
                }
                // ボタンはEnabledCellを見る
                if (this[col_, row_].GetType() == typeof(Fendevio.Lambda.Print.DataGridViewDisableButtonCell))
                {
                    return ((Fendevio.Lambda.Print.DataGridViewDisableButtonCell)this[col_, row_]).EnabledCell;
                }
                // その他はReadOnlyを見る
                return !this[col_, row_].ReadOnly;
            }
            // A hidden column counts as disabled whatever the row or cell.
            return false;
        }

        /// <summary>
        /// チェックボックスカラムを返す
        /// </summary>
        /// <returns></returns>
        private int GetCheckBoxColumn()
        {
            // Returns the index of the first visible column whose exact type is one of the two
            // checkbox column types, or 0 when there is none, so callers cannot tell column 0
            // apart from no match.
            int col = 0;
            foreach (DataGridViewColumn cc in Columns)
            {
                if (cc.Visible)
                {
                    if (cc.GetType() == typeof(Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn) ||
                        cc.GetType() == typeof(System.Windows.Forms.DataGridViewCheckBoxColumn))
                    {
                        col = cc.Index;
                        break;
                    }
                }
            }
            return col;
        }

        /// <summary>
        /// 列ヘッダーがクリックされたときに発生する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExdataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// 使用されているリソースにクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it is set; base
            // disposal always follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ExdataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.ExdataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ExdataGridView
            // 
            this.ExdataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExdataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExdataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.ExdataGridView.GridColor = System.Drawing.Color.AliceBlue;
            this.ExdataGridView.Location = new System.Drawing.Point(0, 0);
            this.ExdataGridView.Name = "ExdataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Red;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExdataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ExdataGridView.RowTemplate.Height = 21;
            this.ExdataGridView.Size = new System.Drawing.Size(240, 150);
            this.ExdataGridView.TabIndex = 0;
            this.ExdataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ExdataGridView_ColumnHeaderMouseClick);
            // 
            // HoteiDataGridView
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.RowTemplate.Height = 21;
            ((System.ComponentModel.ISupportInitialize)(this.ExdataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
