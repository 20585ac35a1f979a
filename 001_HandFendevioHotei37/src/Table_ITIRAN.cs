/*
 * Shows, for each list report, the table rows that its printing reads, as a read-only grid with a
 * count line. The report itself is produced from the print preview. Each subclass supplies only a
 * title, a table name, column and heading pairs, and an optional row filter. DBReDraw rebuilds the
 * grid from the table on every call, and OnGotFocus calls it whenever the window is focused.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 一覧表（*_ITIRAN）の画面。一覧表は印刷プレビュー・印字設定で作るので、画面は一覧表に載るレコード
    /// （その一覧表の印刷が読む表の行）を見せるだけ。
    /// </summary>
    public class FormMDIBaseItiran : FormMDIBase
    {
        public DataGridView dataGridView1;
        private Label label1;
        /// <summary>
        /// The DataTable name looked up in D.T.Tables on each redraw.
        /// </summary>
        private readonly string table;
        /// <summary>
        /// One row per shown column: index 0 is the column name and index 1 is the heading.
        /// </summary>
        private readonly string[,] columns;
        /// <summary>
        /// A DataTable.Select filter expression; an empty string selects every row.
        /// </summary>
        private readonly string filter;

        /// <summary>
        /// Parameterless constructor leaves the grid null, so DBReDraw does nothing on such an
        /// instance.
        /// </summary>
        public FormMDIBaseItiran()
        {
        }

        /// <param name="table_">表</param>
        /// <param name="columns_">{列, 見出し}</param>
        /// <param name="filter_">載せる行（空の受給者の行を除くなど）</param>
        internal FormMDIBaseItiran(DataManager dataManager_, string title_, string table_, string[,] columns_, string filter_ = "")
        {
            this.table = table_;
            this.filter = filter_;
            this.columns = columns_;
            this.dataGridView1 = new DataGridView();
            this.label1 = new Label();
            this.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            // Column 0 always shows VIEWIDX, so entry i of columns_ lands in grid column i + 1.
            this.dataGridView1.Columns.Add("VIEWIDX", "No.");
            this.dataGridView1.Columns[0].Width = 50;
            for (int i = 0; i < columns_.GetLength(0); i++)
            {
                this.dataGridView1.Columns.Add(columns_[i, 0], columns_[i, 1]);
                this.dataGridView1.Columns[i + 1].Width = 160;
            }
            this.label1.Dock = DockStyle.Top;
            this.label1.Height = 24;
            this.label1.Name = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.ClientSize = new Size(720, 420);
            this.Controls.Add(this.dataGridView1);
            // The label is added after the Fill grid. WinForms docks the later-added control
            // first, so the label takes the top strip and the grid fills the rest.
            this.Controls.Add(this.label1);
            this.Text = title_;
            this.ResumeLayout(false);
            // D is assigned only after the layout is finished.
            this.D = dataManager_;
        }

        /// <summary>表の行を一覧にし直す（データが変わった時）</summary>
        public override void DBReDraw()
        {
            // Returns quietly before D is set, or for an instance built by the parameterless
            // constructor.
            if (this.D == null || this.dataGridView1 == null)
            {
                return;
            }
            DataTable t = this.D.T.Tables[this.table];
            // Rows come back in VIEWIDX order and are listed in that order; the grid is cleared
            // each time, so a redraw never duplicates rows.
            DataRow[] rows = t.Select(this.filter, "VIEWIDX");
            this.dataGridView1.Rows.Clear();
            foreach (DataRow r in rows)
            {
                object[] values = new object[this.columns.GetLength(0) + 1];
                values[0] = r["VIEWIDX"];
                for (int i = 0; i < this.columns.GetLength(0); i++)
                {
                    // A listed column that the table lacks is shown as an empty string instead of
                    // throwing.
                    values[i + 1] = t.Columns.Contains(this.columns[i, 0]) ? r[this.columns[i, 0]] : "";
                }
                this.dataGridView1.Rows.Add(values);
            }
            // The count is the number of filtered rows, e.g. HOUSRN counts only rows with a name.
            this.label1.Text = string.Format("　{0} 件（一覧表は「印刷プレビュー」で表示します）", rows.Length);
        }

        /// <summary>他の画面で行が足され・消され・書き換えられても再描画は来ないので、画面が選ばれる度（Mono は MDI 子画面に Activated を出さず GotFocus を出す）に表の今の行を一覧にする</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.DBReDraw();
        }
    }

    /// <summary>月別一覧表</summary>
    public class Table_TUKIRN : FormMDIBaseItiran
    {
        /// <summary>
        /// This screen and the next two all list the employee table KSYAIN1 with the same three
        /// columns.
        /// </summary>
        public Table_TUKIRN(DataManager D_) : base(D_, "月別一覧表", "KSYAIN1", new string[,] { { "C11", "社員No." }, { "C14", "氏名" }, { "C12", "所属" } }) { }
    }

    /// <summary>年末調整一覧表</summary>
    public class Table_NENNRN : FormMDIBaseItiran
    {
        public Table_NENNRN(DataManager D_) : base(D_, "年末調整一覧表", "KSYAIN1", new string[,] { { "C11", "社員No." }, { "C14", "氏名" }, { "C12", "所属" } }) { }
    }

    /// <summary>年末調整過不足一覧表</summary>
    public class Table_NENNTU : FormMDIBaseItiran
    {
        public Table_NENNTU(DataManager D_) : base(D_, "年末調整過不足一覧表", "KSYAIN1", new string[,] { { "C11", "社員No." }, { "C14", "氏名" }, { "C12", "所属" } }) { }
    }

    /// <summary>退職所得一覧表</summary>
    public class Table_TAISRN : FormMDIBaseItiran
    {
        public Table_TAISRN(DataManager D_) : base(D_, "退職所得一覧表", "TAISYK1", new string[,] { { "C19", "氏名" }, { "C301", "提出市町村" }, { "C31", "支払金額" }, { "C32", "源泉徴収税額" } }) { }
    }

    /// <summary>報酬、料金等一覧表</summary>
    public class Table_HOUSRN : FormMDIBaseItiran
    {
        /// <summary>
        /// Only this list passes a filter: rows whose C15 name is empty are left out.
        /// </summary>
        public Table_HOUSRN(DataManager D_) : base(D_, "報酬、料金等一覧表", "HOUSYU1", new string[,] { { "C15", "氏名又は名称" }, { "C14", "住所又は所在地" } }, "C15 <> ''") { }
    }

    /// <summary>不動産の使用料等一覧表</summary>
    public class Table_SIYORN : FormMDIBaseItiran
    {
        public Table_SIYORN(DataManager D_) : base(D_, "不動産の使用料等一覧表", "SIYORY1", new string[,] { { "C15", "氏名又は名称" }, { "C14", "住所又は所在地" } }) { }
    }

    /// <summary>不動産等の譲受けの対価一覧表</summary>
    public class Table_YUZRRN : FormMDIBaseItiran
    {
        public Table_YUZRRN(DataManager D_) : base(D_, "不動産等の譲受けの対価一覧表", "YZRIUK1", new string[,] { { "C15", "氏名又は名称" }, { "C14", "住所又は所在地" } }) { }
    }

    /// <summary>あっせん手数料一覧表</summary>
    public class Table_ASENRN : FormMDIBaseItiran
    {
        public Table_ASENRN(DataManager D_) : base(D_, "あっせん手数料一覧表", "ASSENN1", new string[,] { { "C15", "氏名又は名称" }, { "C14", "住所又は所在地" } }) { }
    }

    /// <summary>非居住者等の給与等一覧表</summary>
    public class Table_HKYJRN : FormMDIBaseItiran
    {
        public Table_HKYJRN(DataManager D_) : base(D_, "非居住者等の給与等一覧表", "HIKYJU1", new string[,] { { "C15", "氏名又は名称" }, { "C14", "住所又は所在地" } }) { }
    }

    /// <summary>非居住者等の不動産の使用料等一覧表</summary>
    public class Table_HKSIRN : FormMDIBaseItiran
    {
        public Table_HKSIRN(DataManager D_) : base(D_, "非居住者等の不動産の使用料等一覧表", "HIFUDO1", new string[,] { { "C15", "氏名又は名称" }, { "C14", "住所又は所在地" } }) { }
    }

    /// <summary>一人別一覧表（印刷は配当等の支払調書 HAITOU1 を読む）</summary>
    public class Table_HITORN : FormMDIBaseItiran
    {
        public Table_HITORN(DataManager D_) : base(D_, "一人別一覧表", "HAITOU1", new string[,] { { "C15", "氏名又は名称" }, { "C14", "住所又は所在地" } }) { }
    }
}
