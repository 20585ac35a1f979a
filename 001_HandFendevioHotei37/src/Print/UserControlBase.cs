/*
 * Provides the grid host shared by the parts of the print-range dialog. When tied to a dialog, the
 * base control creates a grid with four bookkeeping columns (SelectCheck, DefaultCheck,
 * IsTeisyutsu, VIEWIDX). List controls then add display columns and rows in ShowInitialPanel. The
 * header and footer derive from the same base but remove their own grid. The header is given the
 * list's grid and toggles its SelectCheck cells. The default footer's OK button forwards to the
 * dialog's buttonOK_Click. ActionType adds one extra PrintAction value beside the library's own.
 */
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37.Print
{
    /// <summary>
    /// 印刷範囲指定の動作（System.Drawing.Printing.PrintAction に足すもの）。
    /// </summary>
    public static class ActionType
    {
        /// <summary>宛名なし（訂正データでも全ての対象者を異動区分なしで一覧する）</summary>
        public const System.Drawing.Printing.PrintAction ATEAINASI = (System.Drawing.Printing.PrintAction)4;
    }

    /// <summary>
    /// 印刷範囲指定（HoteiPrintRangeDialog2）の対象者リストのユーザーコントロールの基本クラス。
    /// 対象者のグリッド（dgvTarget）を持ち、派生クラスが ShowInitialPanel で列と行を作ります。
    /// 選択状態は "SelectCheck" 列に持ちます（クリックでの切り替えは HoteiDataGridView が行う）。
    /// </summary>
    public class UserControlBase : UserControl
    {
        /// <summary>呼び出し元の範囲指定ダイアログ</summary>
        protected HoteiPrintRangeDialog2 hoteiPrintRangeDialog2;

        /// <summary>データ</summary>
        protected DataManager dataManager;

        /// <summary>対象者のグリッド</summary>
        public HoteiDataGridView dgvTarget;

        public UserControlBase()
        {
            this.dgvTarget = new HoteiDataGridView();
            // SuspendLayout and ResumeLayout(false) bracket the setup so layout is not
            // recalculated after each property; false skips an immediate layout pass.
            this.SuspendLayout();
            // Rows are created only from code, so users may not add, delete or resize them.
            this.dgvTarget.AllowUserToAddRows = false;
            this.dgvTarget.AllowUserToDeleteRows = false;
            this.dgvTarget.AllowUserToResizeRows = false;
            this.dgvTarget.RowHeadersVisible = false;
            // With full-row, single selection, a click highlights one whole target at a time.
            this.dgvTarget.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTarget.MultiSelect = false;
            this.dgvTarget.BackgroundColor = SystemColors.Window;
            this.dgvTarget.Dock = DockStyle.Fill;
            this.dgvTarget.Name = "dgvTarget";
            this.dgvTarget.TabIndex = 0;
            this.Controls.Add(this.dgvTarget);
            this.Name = "UserControlBase";
            this.ResumeLayout(false);
        }

        public UserControlBase(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_)
            : this()
        {
            this.hoteiPrintRangeDialog2 = hoteiPrintRangeDialog2_;
            // The subclasses' table lookups read this DataManager. The parameterless constructor
            // leaves it null.
            this.dataManager = hoteiPrintRangeDialog2_.DataManager;
            // 選択の列（一覧の各コントロールの ShowInitialPanel が表示の列と行を足す）
            this.dgvTarget.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewDisableCheckBoxColumn { HeaderText = "", Name = "SelectCheck", ReadOnly = true, Resizable = DataGridViewTriState.False, Width = 40 },
                new DataGridViewCheckBoxColumn { HeaderText = "デフォルト", Name = "DefaultCheck", ReadOnly = true, Visible = false },
                new DataGridViewCheckBoxColumn { HeaderText = "提出", Name = "IsTeisyutsu", ReadOnly = true, Visible = false },
                new DataGridViewTextBoxColumn { HeaderText = "VIEWIDX", Name = "VIEWIDX", ReadOnly = true, Visible = false } });
        }

        /// <summary>
        /// 列と行を作って表示します。
        /// </summary>
        public virtual void ShowInitialPanel()
        {
        }

        /// <summary>
        /// 氏名（columnName_ の列）が空の行を選択できなくします。
        /// </summary>
        protected void DisableBlankName(string columnName_)
        {
            foreach (DataGridViewRow row in this.dgvTarget.Rows)
            {
                object name = row.Cells[columnName_].Value;
                // Whitespace-only names count as blank. A name of "  " disables that row just as
                // null does.
                if (name == null || name.ToString().Trim().Length == 0)
                {
                    DataGridViewDisableCheckBoxCell cell = row.Cells["SelectCheck"] as DataGridViewDisableCheckBoxCell;
                    if (cell != null)
                    {
                        // The row is unchecked as well as disabled, so a RangeItems choice cannot
                        // keep a blank row selected.
                        cell.Value = false;
                        cell.EnabledCell = false;
                    }
                }
            }
        }

        /// <summary>
        /// 訂正データの異動区分の表示（1:訂正 2:追加 3:取消）。
        /// </summary>
        protected string GetIdouKubun(byte kubun_)
        {
            // Values outside 1–3, such as 0 or 4, show as an empty string.
            switch (kubun_)
            {
                case 1: return "訂正";
                case 2: return "追加";
                case 3: return "取消";
                default: return "";
            }
        }
    }

    /// <summary>
    /// 印刷範囲指定の上部（全て選択ボタン）のユーザーコントロール。
    /// </summary>
    public class UserControlHeader : UserControlBase
    {
        /// <summary>印刷の動作</summary>
        protected System.Drawing.Printing.PrintAction printAction;

        /// <summary>全て選択ボタン</summary>
        protected Infragistics.Win.Misc.UltraButton buttonSelectAll;

        public UserControlHeader()
        {
            this.buttonSelectAll = new Infragistics.Win.Misc.UltraButton();
            // The header reuses the base constructor's grid object only to remove it from
            // Controls. The two-argument constructor then points dgvTarget at the list's grid.
            this.SuspendLayout();
            // ヘッダには自分のグリッドを表示しない（対象はリスト側のグリッド）
            this.Controls.Remove(base.dgvTarget);
            this.buttonSelectAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonSelectAll.Location = new Point(478, 5);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new Size(105, 30);
            this.buttonSelectAll.TabIndex = 8;
            this.buttonSelectAll.Text = "全て選択(&A)";
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            this.Controls.Add(this.buttonSelectAll);
            this.Size = new Size(700, 40);
            this.Name = "UserControlHeader";
            this.ResumeLayout(false);
        }

        public UserControlHeader(HoteiDataGridView dgvTarget_, System.Drawing.Printing.PrintAction printAction_)
            : this()
        {
            // After this the header works on the list control's grid, not on the grid it removed.
            base.dgvTarget = dgvTarget_;
            this.printAction = printAction_;
        }

        /// <summary>
        /// 選択できる行を全て選択します。全て選択済みのときは全て解除します。
        /// </summary>
        private void buttonSelectAll_Click(object sender, System.EventArgs e)
        {
            // A header built with the parameterless constructor keeps the removed grid, which has
            // no columns, so the click does nothing.
            if (this.dgvTarget == null || !this.dgvTarget.Columns.Contains("SelectCheck"))
            {
                return;
            }
            // If every selectable row is checked, the click clears them all. Otherwise it checks
            // them all. With three selectable rows and two checked, all three become checked; a
            // second click clears them. With no selectable rows, nothing changes.
            bool isAllSelected = true;
            foreach (DataGridViewRow row in this.dgvTarget.Rows)
            {
                if (IsSelectable(row) && !(row.Cells["SelectCheck"].Value is bool && (bool)row.Cells["SelectCheck"].Value))
                {
                    isAllSelected = false;
                    break;
                }
            }
            // Commits any cell edit in progress before the values are overwritten.
            this.dgvTarget.EndEdit();
            foreach (DataGridViewRow row in this.dgvTarget.Rows)
            {
                if (IsSelectable(row))
                {
                    row.Cells["SelectCheck"].Value = !isAllSelected;
                }
            }
        }

        private static bool IsSelectable(DataGridViewRow row)
        {
            DataGridViewDisableCheckBoxCell cell = row.Cells["SelectCheck"] as DataGridViewDisableCheckBoxCell;
            // Hidden rows, and cells that are disabled or made invisible, are skipped. A plain
            // checkbox cell counts whenever its row is visible.
            return row.Visible && (cell == null || (cell.EnabledCell && cell.VisibleCell));
        }
    }

    /// <summary>
    /// 印刷範囲指定の下部のユーザーコントロール（並べ替えの指定なし）。
    /// 所属順・市町村順の指定を持つ派生クラスは CheckSyozoku・CheckSityo をオーバーライドします。
    /// </summary>
    public class UserControlFooterDefault : UserControlBase
    {
        /// <summary>
        /// Backing values with no on-screen control. Footers with checkboxes override the
        /// properties, so these fields are used only by footers without sort options.
        /// </summary>
        private bool checkSyozoku;
        private bool checkSityo;

        public UserControlFooterDefault()
        {
            this.Controls.Remove(base.dgvTarget);
            this.Size = new Size(700, 34);
            this.Name = "UserControlFooterDefault";
            // OK（選択を確定する: HoteiPrintRangeDialog2.buttonOK_Click）とキャンセル
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(90, 28), Location = new Point(505, 3), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            // FindForm must return a HoteiPrintRangeDialog2. On another form the cast throws, and
            // off any form the call fails on null.
            ok.Click += (s, e) => ((HoteiPrintRangeDialog2)this.FindForm()).buttonOK_Click(s, e);
            this.Controls.Add(ok);
            // Cancel has no handler; its DialogResult alone ends a modal dialog.
            this.Controls.Add(new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Size = new Size(90, 28), Location = new Point(600, 3), Anchor = AnchorStyles.Top | AnchorStyles.Right });
        }

        /// <summary>所属順に並べるか</summary>
        public virtual bool CheckSyozoku
        {
            get { return this.checkSyozoku; }
            set { this.checkSyozoku = value; }
        }

        /// <summary>市町村順に並べるか</summary>
        public virtual bool CheckSityo
        {
            get { return this.checkSityo; }
            set { this.checkSityo = value; }
        }
    }
}
