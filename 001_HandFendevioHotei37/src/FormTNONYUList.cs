/*
 * Fills a read-only grid once, in the constructor, with the TAISYK1 rows for the data's X_NENBUN
 * year and the given month, where at least one of C31, C41 and C51 is non-zero. Rows are ordered
 * by C2 and then VIEWIDX. Each row shows C301 and C19 as stored and three amounts, each the sum of
 * three columns, formatted with thousands separators.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 特別徴収票提出一覧（納入申告書の画面から）。その月（TAISYK1 の C310 = 年分、C12 = 月）に支払った
    /// 退職所得の特別徴収票を、提出先の市町村ごとに並べて見せます（見るだけ）。
    /// </summary>
    public class FormTNONYUList : FormListDialogBase
    {
        private DataGridView dataGridView1;

        /// <param name="D_">データ</param>
        /// <param name="month_">月（1～12）</param>
        public FormTNONYUList(DataManager D_, int month_)
        {
            InitializeComponent();
            this.SetDialogForm("FormTNONYUList", string.Format("特別徴収票提出一覧（{0}月分）", month_), new Size(640, 360), new Size(400, 240));
            // For month 6, the filter reads "C310 = <X_NENBUN> AND C12 = 6 AND (C31 <> 0 OR C41 <>
            // 0 OR C51 <> 0)".
            string filter = string.Format("C310 = {0} AND C12 = {1} AND (C31 <> 0 OR C41 <> 0 OR C51 <> 0)", D_["X_NENBUN"].I, month_);
            foreach (DataRow row in D_.T.Tables["TAISYK1"].Select(filter, "C2, VIEWIDX"))
            {
                dataGridView1.Rows.Add(row["C301"], row["C19"],
                    Sum(row, "C31", "C41", "C51").ToString("#,0"),
                    Sum(row, "C33", "C43", "C53").ToString("#,0"),
                    Sum(row, "C34", "C44", "C54").ToString("#,0"));
            }
        }

        /// <summary>
        /// Adds each named column after converting it with HoteiUtility.ToDecimal. The "#,0" format
        /// then turns 1234567 into "1,234,567".
        /// </summary>
        private static decimal Sum(DataRow row_, params string[] columns_)
        {
            decimal sum = 0;
            foreach (string c in columns_) sum += HoteiUtility.ToDecimal(row_[c]);
            return sum;
        }

        private void InitializeComponent()
        {
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.dataGridView1 = NewListGrid("dataGridView1", Point.Empty, Size.Empty, 0);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Columns.Add("C301", "提出先市町村");
            this.dataGridView1.Columns.Add("C19", "氏名");
            this.dataGridView1.Columns.Add("C31", "支払金額");
            this.dataGridView1.Columns.Add("C33", "市町村民税");
            this.dataGridView1.Columns.Add("C34", "道府県民税");
            this.dataGridView1.Columns[0].Width = 140;
            this.dataGridView1.Columns[1].Width = 140;
            for (int i = 2; i < 5; i++) this.dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ultraGroupBox1.Controls.Add(this.dataGridView1);
            this.buttonCancel.Visible = false;
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
