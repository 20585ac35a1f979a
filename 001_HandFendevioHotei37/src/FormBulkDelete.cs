/*
 * Fills a grid once, in the constructor, with the MDI screen's table rows in SortColumn order.
 * Each row carries a check column and a hidden VIEWIDX. The select and release buttons set every
 * check. The delete button gathers the checked VIEWIDX values, hands them to the screen's
 * ButtonBulkDelete, and then closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 一括削除ダイアログの共通部分。
    /// 画面のテーブルのレコードを並び順（SortColumn）でチェック付きの一覧に出し、
    /// 「削除」でチェックしたレコードを画面の ButtonBulkDelete（VIEWIDX の一覧）で削除します。
    /// </summary>
    public class FormBulkDelete : FormListDialogBase
    {
        /// <summary>削除する画面</summary>
        protected FormMDIBaseHotei MDI;
        /// <summary>一覧</summary>
        protected DataGridView dataGridView1;
        /// <summary>
        /// This is the name of the check column, and every read and write of a check looks up its
        /// cell by this name.
        /// </summary>
        private const string CHECK = "CHECK";

        public FormBulkDelete()
        {
        }

        /// <param name="mdi_">削除する画面</param>
        /// <param name="title_">タイトル</param>
        /// <param name="columns_">一覧に出す列 {列名, 見出し, 幅}</param>
        public FormBulkDelete(FormMDIBaseHotei mdi_, string title_, string[,] columns_)
        {
            this.MDI = mdi_;
            // MDI must be set before the rows are read from MDI.D, and InitializeComponent must
            // run before any column is added because it creates dataGridView1.
            this.InitializeComponent(title_);

            DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
            check.Name = CHECK;
            check.HeaderText = "削除";
            check.Width = 50;
            this.dataGridView1.Columns.Add(check);
            // The column order is the check column, then VIEWIDX, then the listed columns, and the
            // values array below depends on that order.
            this.dataGridView1.Columns.Add("VIEWIDX", "VIEWIDX");
            this.dataGridView1.Columns["VIEWIDX"].Visible = false;
            for (int i = 0; i < columns_.GetLength(0); i++)
            {
                this.dataGridView1.Columns.Add(columns_[i, 0], columns_[i, 1]);
                // The third entry of each triple is the width as text. For example, {"C1", "No.",
                // "80"} gives 80.
                this.dataGridView1.Columns[columns_[i, 0]].Width = int.Parse(columns_[i, 2]);
                this.dataGridView1.Columns[columns_[i, 0]].ReadOnly = true;
            }
            foreach (DataRow dr in this.MDI.D.T.Tables[this.MDI.TableName].Select("", this.MDI.SortColumn))
            {
                // The array holds two leading values plus one per listed column. With two columns,
                // it is {false, VIEWIDX, text, text}.
                object[] values = new object[columns_.GetLength(0) + 2];
                values[0] = false;
                values[1] = dr["VIEWIDX"];
                for (int i = 0; i < columns_.GetLength(0); i++)
                {
                    values[i + 2] = dr[columns_[i, 0]].ToString();
                }
                this.dataGridView1.Rows.Add(values);
            }
        }

        private void InitializeComponent(string title_)
        {
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.SetDialogForm(null, title_, new Size(464, 430), new Size(480, 400));
            this.dataGridView1 = NewListGrid("dataGridView1", new Point(12, 8), new Size(440, 290), 0);
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.ultraGroupBox1.Controls.Add(this.dataGridView1);
            this.AddContentButton("buttonAllSelect", "全て選択(&A)", new Point(12, 304), AnchorStyles.Bottom | AnchorStyles.Left, 1, this.buttonAllSelect_Click);
            this.AddContentButton("buttonAllRelease", "全て解除(&R)", new Point(123, 304), AnchorStyles.Bottom | AnchorStyles.Left, 2, this.buttonAllRelease_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.None;
            this.buttonOK.Location = new Point(241, 12);
            this.buttonOK.Text = "削除(&D)";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new Point(352, 12);
            // 
            // FormBulkDelete
            // 
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>チェックしたレコードの VIEWIDX</summary>
        public List<int> GetCheckedViewIdx()
        {
            // EndEdit commits a checkbox that is still being edited, so its latest state is read.
            this.dataGridView1.EndEdit();
            List<int> list = new List<int>();
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                if (Convert.ToBoolean(row.Cells[CHECK].Value))
                {
                    list.Add(Convert.ToInt32(row.Cells["VIEWIDX"].Value));
                }
            }
            return list;
        }

        /// <summary>行のチェックを付ける・外す</summary>
        public void SetChecked(int rowIndex_, bool value_)
        {
            this.dataGridView1.Rows[rowIndex_].Cells[CHECK].Value = value_;
        }

        private void SetAll(bool value_)
        {
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                this.SetChecked(i, value_);
            }
        }

        private void buttonAllSelect_Click(object sender, EventArgs e)
        {
            this.SetAll(true);
        }

        private void buttonAllRelease_Click(object sender, EventArgs e)
        {
            this.SetAll(false);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && this.dataGridView1.Columns[e.ColumnIndex].Name == CHECK)
            {
                // Committing at once moves the click into the cell Value without waiting for focus
                // to leave the cell.
                this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// 削除。チェックがなければ何もしない（閉じない）。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            List<int> list = this.GetCheckedViewIdx();
            // buttonOK has DialogResult None, so returning here keeps the dialog open.
            if (list.Count == 0)
            {
                return;
            }
            this.MDI.ButtonBulkDelete(list);
            // This is set only after ButtonBulkDelete returns, so the dialog closes after the
            // screen has done the deletion.
            this.DialogResult = DialogResult.OK;
        }
    }
}
