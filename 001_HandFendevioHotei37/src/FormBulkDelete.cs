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
    public class FormBulkDelete : FormDialogBaseHotei
    {
        /// <summary>削除する画面</summary>
        protected FormMDIBaseHotei MDI;
        /// <summary>一覧</summary>
        protected DataGridView dataGridView1;
        private Button buttonAllSelect;
        private Button buttonAllRelease;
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
            this.InitializeComponent(title_);

            DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
            check.Name = CHECK;
            check.HeaderText = "削除";
            check.Width = 50;
            this.dataGridView1.Columns.Add(check);
            this.dataGridView1.Columns.Add("VIEWIDX", "VIEWIDX");
            this.dataGridView1.Columns["VIEWIDX"].Visible = false;
            for (int i = 0; i < columns_.GetLength(0); i++)
            {
                this.dataGridView1.Columns.Add(columns_[i, 0], columns_[i, 1]);
                this.dataGridView1.Columns[columns_[i, 0]].Width = int.Parse(columns_[i, 2]);
                this.dataGridView1.Columns[columns_[i, 0]].ReadOnly = true;
            }
            foreach (DataRow dr in this.MDI.D.T.Tables[this.MDI.TableName].Select("", this.MDI.SortColumn))
            {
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
            this.dataGridView1 = new DataGridView();
            this.buttonAllSelect = new Button();
            this.buttonAllRelease = new Button();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(12, 8);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(440, 290);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // buttonAllSelect
            // 
            this.buttonAllSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonAllSelect.Location = new Point(12, 304);
            this.buttonAllSelect.Name = "buttonAllSelect";
            this.buttonAllSelect.Size = new Size(105, 26);
            this.buttonAllSelect.TabIndex = 1;
            this.buttonAllSelect.Text = "全て選択(&A)";
            this.buttonAllSelect.Click += new EventHandler(this.buttonAllSelect_Click);
            // 
            // buttonAllRelease
            // 
            this.buttonAllRelease.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonAllRelease.Location = new Point(123, 304);
            this.buttonAllRelease.Name = "buttonAllRelease";
            this.buttonAllRelease.Size = new Size(105, 26);
            this.buttonAllRelease.TabIndex = 2;
            this.buttonAllRelease.Text = "全て解除(&R)";
            this.buttonAllRelease.Click += new EventHandler(this.buttonAllRelease_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.dataGridView1);
            this.ultraGroupBox1.Controls.Add(this.buttonAllSelect);
            this.ultraGroupBox1.Controls.Add(this.buttonAllRelease);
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
            this.ClientSize = new Size(464, 430);
            this.MinimumSize = new Size(480, 400);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title_;
            this.titleLabel.Text = title_;
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>チェックしたレコードの VIEWIDX</summary>
        public List<int> GetCheckedViewIdx()
        {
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
                this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// 削除。チェックがなければ何もしない（閉じない）。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            List<int> list = this.GetCheckedViewIdx();
            if (list.Count == 0)
            {
                return;
            }
            this.MDI.ButtonBulkDelete(list);
            this.DialogResult = DialogResult.OK;
        }
    }
}
