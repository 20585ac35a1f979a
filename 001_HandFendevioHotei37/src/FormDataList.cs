/*
 * List dialog for the records of the calling screen's table. SetList shows the records in
 * SortColumn order, with a hidden VIEWIDX column that links each grid row back to its record, and
 * selects the record the screen is showing now. OK or a double-click sends the chosen VIEWIDX to
 * MDI.SelectReDraw. "New" lets the screen add a record and then rebuilds the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 一覧。画面のテーブルのレコードを並び順で No.・名前の一覧に出し、
    /// 選んだレコード（ダブルクリック・OK）を画面に表示します。isNew_ なら「新規」でレコードを追加できます。
    /// </summary>
    public class FormDataList : FormListDialogBase
    {
        private DataManager D;
        private FormMDIBaseHotei MDI;
        private DataGridView dataGridView1;
        private Button buttonNew;

        /// <param name="D_">データ</param>
        /// <param name="mdi_">表示する画面（TableName・SortColumn・Column2/3 の列を使う）</param>
        /// <param name="isNew_">「新規」ボタンを出すか</param>
        public FormDataList(DataManager D_, FormMDIBaseHotei mdi_, bool isNew_)
        {
            D = D_;
            MDI = mdi_;
            InitializeComponent();
            buttonNew.Visible = isNew_;
            // Even when it is visible, "New" is disabled for read-only data.
            buttonNew.Enabled = !D.IsReadOnly;

            // The hidden VIEWIDX column is the key ShowSelected reads. It must stay in column 0
            // because Rows.Add fills cells in column order.
            dataGridView1.Columns.Add("VIEWIDX", "VIEWIDX");
            dataGridView1.Columns["VIEWIDX"].Visible = false;
            dataGridView1.Columns.Add("NO", "No.");
            dataGridView1.Columns["NO"].Width = 90;
            dataGridView1.Columns["NO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridView1.Columns.Add("MEI", "名前");
            dataGridView1.Columns["MEI"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            SetList();
        }

        /// <summary>一覧を作り直し、画面に表示中のレコードを選ぶ</summary>
        private void SetList()
        {
            // Clearing first keeps a rebuild after "New" from duplicating rows.
            dataGridView1.Rows.Clear();
            DataTable table = D.T.Tables[MDI.TableName];
            // If the table lacks the number or name column, those cells are left blank instead of
            // throwing.
            bool hasNo = table.Columns.Contains(MDI.Column2.ColumnName);
            bool hasMei = table.Columns.Contains(MDI.Column3.ColumnName);
            // An empty filter returns every row, sorted by the screen's SortColumn.
            foreach (DataRow dr in table.Select("", MDI.SortColumn))
            {
                int i = dataGridView1.Rows.Add(dr["VIEWIDX"], hasNo ? dr[MDI.Column2.ColumnName].ToString() : "", hasMei ? dr[MDI.Column3.ColumnName].ToString() : "");
                // The match is made as a string against MDI.Index. The matching row becomes
                // current, so pressing OK without clicking redisplays the same record.
                if (dr["VIEWIDX"].ToString() == MDI.Index)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells["NO"];
                }
            }
        }

        private void InitializeComponent()
        {
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.SetDialogForm("FormDataList", "一覧", new Size(359, 430), new Size(375, 300));
            this.dataGridView1 = NewListGrid("dataGridView1", new Point(12, 8), new Size(335, 290), 0);
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.ultraGroupBox1.Controls.Add(this.dataGridView1);
            this.buttonNew = this.AddContentButton("buttonNew", "新規(&N)", new Point(12, 304), AnchorStyles.Bottom | AnchorStyles.Left, 1, this.buttonNew_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // FormDataList
            // 
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>選んだレコードを画面に表示する</summary>
        private void ShowSelected()
        {
            // An empty list has no current row, so OK does nothing.
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            MDI.SelectReDraw(Convert.ToInt32(dataGridView1.CurrentRow.Cells["VIEWIDX"].Value));
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 means the column header was double-clicked. That is ignored and the
            // dialog stays open.
            if (e.RowIndex < 0)
            {
                return;
            }
            ShowSelected();
            this.DialogResult = DialogResult.OK;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ShowSelected();
        }

        /// <summary>新規。画面の最後にレコードを追加して一覧を作り直す</summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            // The screen adds the record first. SetList then re-reads the table, so the new row
            // appears and is selected if it has become MDI.Index.
            MDI.DataListExecuteNew(sender, e);
            SetList();
        }
    }
}
