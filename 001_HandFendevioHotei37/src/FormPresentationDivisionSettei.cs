/*
 * Lists each row of a named DataTable in a grid, one grid row per data row, and keeps the DataRow
 * in the row's Tag so OK can write back without a lookup. Display text comes from columns named in
 * TeisyutuKubunSettei, with fallbacks, and the checkbox shows whether the row's submission column
 * is neither "0" nor empty. SetEnabled locks the checkbox column while auto mode is on or the data
 * is read-only. OK stores the auto flag and, in manual mode, writes 1 or 0 only to rows whose
 * check changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 提出区分設定。テーブルのレコードごとに提出区分（TeisyutuKubunSettei.TeisyutuKubun の列。0 以外 = 提出する）
    /// をチェックで設定します。No.・役職名・氏名・金額は TeisyutuKubunSettei の列（空なら社員の C11・C15・C14）を出します。
    /// 「自動で設定する」の間は提出区分を変えられません（計算が設定します）。見出しのクリックで並べ替えます。
    /// </summary>
    public class FormPresentationDivisionSettei : FormListDialogBase
    {
        private DataManager D;
        private TeisyutuKubunSettei Settei;
        private DataTable Table;
        private DataGridView dataGridView1;
        private CheckBox checkBoxAuto;
        /// <summary>
        /// This is the checkbox column's name. It is used to look the column up and to keep it as
        /// the only editable column.
        /// </summary>
        private const string TEISYUTU = "TEISYUTU";
        /// <summary>
        /// The sort state starts on column 0 ascending, which matches the initial row order by
        /// sortColumn_. A first click on column 0 therefore reverses it.
        /// </summary>
        private int sortColumnIndex = 0;
        private SortOrder sortOrder = SortOrder.Ascending;

        /// <param name="D_">データ</param>
        /// <param name="settei_">提出区分の設定</param>
        /// <param name="tableName_">テーブル</param>
        /// <param name="sortColumn_">並び順の列</param>
        public FormPresentationDivisionSettei(DataManager D_, TeisyutuKubunSettei settei_, string tableName_, string sortColumn_)
        {
            D = D_;
            Settei = settei_;
            Table = D.T.Tables[tableName_];
            InitializeComponent();

            dataGridView1.Columns.Add("Index", "Index");
            dataGridView1.Columns["Index"].Width = 50;
            dataGridView1.Columns.Add("No", "No.");
            dataGridView1.Columns.Add("Yakusyoku", "役職名");
            dataGridView1.Columns["Yakusyoku"].Visible = Settei.IsPostMei;
            dataGridView1.Columns.Add("Simei", "氏名");
            dataGridView1.Columns["Simei"].Width = 150;
            dataGridView1.Columns.Add("Kingaku", "金額");
            dataGridView1.Columns["Kingaku"].Visible = Settei.Kingaku != "";
            dataGridView1.Columns["Kingaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
            check.Name = TEISYUTU;
            check.HeaderText = "提出する";
            check.Width = 70;
            check.SortMode = DataGridViewColumnSortMode.Programmatic;
            dataGridView1.Columns.Add(check);
            // The checkbox column is hidden when the table lacks the submission column. IsTeisyutu
            // then returns false and OK writes nothing.
            dataGridView1.Columns[TEISYUTU].Visible = Table.Columns.Contains(Settei.TeisyutuKubun);
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                // Programmatic sort mode stops the grid from sorting on its own. The header click
                // handler does all the sorting.
                column.ReadOnly = column.Name != TEISYUTU;
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            checkBoxAuto.Checked = Settei.IsAutoSettei;
            // An empty filter selects every row, ordered by sortColumn_. Column 0 shows that same
            // sort value.
            foreach (DataRow dr in Table.Select("", sortColumn_))
            {
                DataRow name = GetNameRow(dr);
                // Cells are passed in column order: Index, No., title, name, amount, check. No.,
                // title and name read from the name row with fallbacks C11, C15 and C14, while the
                // amount always reads from dr. An empty Kingaku yields "".
                int i = dataGridView1.Rows.Add(dr[sortColumn_].ToString(), GetText(name, Settei.JyukyusyaNo, "C11"), GetText(name, Settei.YakusyokuMei, "C15"),
                    GetText(name, Settei.Simei, "C14"), GetText(dr, Settei.Kingaku, ""), IsTeisyutu(dr));
                dataGridView1.Rows[i].Tag = dr;
            }
            SetEnabled();
        }

        /// <summary>名前を持つ行（テーブルに No. の列がなければ VIEWIDX = C1 の社員）</summary>
        private DataRow GetNameRow(DataRow dr_)
        {
            // The row itself is used when a No. column is configured, when the table has C11, or
            // when there is no KSYAIN1 table. Otherwise the employee whose C1 equals this row's
            // VIEWIDX supplies the names.
            if (Settei.JyukyusyaNo != "" || Table.Columns.Contains("C11") || !D.T.Tables.Contains("KSYAIN1"))
            {
                return dr_;
            }
            DataRow[] rows = D.T.Tables["KSYAIN1"].Select("C1 = " + dr_["VIEWIDX"]);
            // When no employee matches, the code falls back to the row itself so the grid row is
            // still filled.
            return rows.Length > 0 ? rows[0] : dr_;
        }

        private static string GetText(DataRow dr_, string column_, string default_)
        {
            // For example, column_ "" with default "C14" reads C14. If both are empty, or the
            // column is missing from the row's table, the result is "".
            string column = column_ != "" ? column_ : default_;
            return column != "" && dr_.Table.Columns.Contains(column) ? dr_[column].ToString() : "";
        }

        private bool IsTeisyutu(DataRow dr_)
        {
            // A DBNull value stringifies to "", so both null and "0" count as not submitted. Any
            // other value, such as 1 or 2, counts as submitted.
            return Table.Columns.Contains(Settei.TeisyutuKubun) && dr_[Settei.TeisyutuKubun].ToString() != "0" && dr_[Settei.TeisyutuKubun].ToString() != "";
        }

        private void SetEnabled()
        {
            // The checks can be edited only in manual mode on writable data. On read-only data OK
            // is also disabled, so nothing can be written back.
            dataGridView1.Columns[TEISYUTU].ReadOnly = checkBoxAuto.Checked || D.IsReadOnly;
            buttonOK.Enabled = !D.IsReadOnly;
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = NewListGrid("dataGridView1", new Point(12, 34), new Size(480, 300), 1);
            this.checkBoxAuto = new CheckBox();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.SetDialogForm("FormPresentationDivisionSettei", "提出区分設定", new Size(504, 436), new Size(520, 300));
            // 
            // checkBoxAuto
            // 
            this.checkBoxAuto.AutoSize = true;
            this.checkBoxAuto.Location = new Point(12, 8);
            this.checkBoxAuto.Name = "checkBoxAuto";
            this.checkBoxAuto.TabIndex = 0;
            this.checkBoxAuto.Text = "自動で設定する";
            this.checkBoxAuto.CheckedChanged += new EventHandler(this.checkBoxAuto_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.checkBoxAuto);
            this.ultraGroupBox1.Controls.Add(this.dataGridView1);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(281, 12);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new Point(392, 12);
            // 
            // FormPresentationDivisionSettei
            // 
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void checkBoxAuto_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabled();
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty)
            {
                // The checkbox toggle is committed immediately, so the cell Value is current
                // without leaving the cell.
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>見出しのクリックで並べ替え（同じ値は Index 順）。同じ列をもう一度押すと逆順。</summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A second click on the column that is already ascending switches it to descending.
            // Any other click starts ascending on the clicked column.
            sortOrder = (e.ColumnIndex == sortColumnIndex && sortOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            sortColumnIndex = e.ColumnIndex;
            // Ties are broken by column 0 (Index) ascending. When sorting on column 0 itself, -1
            // is passed in place of a tie-break column.
            dataGridView1.Sort(new PresentationDivisionCompare(sortColumnIndex, sortOrder, sortColumnIndex == 0 ? -1 : 0, SortOrder.Ascending));
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.HeaderCell.SortGlyphDirection = column.Index == sortColumnIndex ? sortOrder : SortOrder.None;
            }
        }

        /// <summary>OK。設定と提出区分（提出する 1・しない 0）を書き込む</summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This flushes any edit still in progress before the check values are read.
            dataGridView1.EndEdit();
            Settei.IsAutoSettei = checkBoxAuto.Checked;
            // In auto mode no row is written; only the flag is stored.
            if (!checkBoxAuto.Checked && Table.Columns.Contains(Settei.TeisyutuKubun))
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    DataRow dr = (DataRow)row.Tag;
                    bool teisyutu = Convert.ToBoolean(row.Cells[TEISYUTU].Value);
                    // Only rows whose check differs from the stored state are written. A stored 2
                    // that stays checked therefore keeps 2 instead of becoming 1.
                    if (teisyutu != IsTeisyutu(dr))
                    {
                        dr[Settei.TeisyutuKubun] = teisyutu ? 1 : 0;
                    }
                }
            }
        }
    }
}
