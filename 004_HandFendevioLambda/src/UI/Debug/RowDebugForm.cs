/*
 * Debug window that reads the record being edited on a FormMDIBase screen through GetActiveRow and
 * lists each column's name, type name and value in a read-only grid. The header label carries the
 * screen name, table, field number, record index and row state. ShowRow runs once on construction
 * and again on each 再表示.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 開発用：画面（FormMDIBase）の入力中のレコードの全項目を表示します（RowDataMonitor）。
    /// 「再表示」で今の値を読み直します。
    /// </summary>
    public class RowDebugForm : Form
    {
        private readonly FormMDIBase mdi;
        private Label labelRow;
        private DataGridView dataGridView1;
        private Button buttonRefresh;
        private Button buttonClose;

        public RowDebugForm(FormMDIBase mdi_)
        {
            this.mdi = mdi_;
            InitializeComponent();
            ShowRow();
        }

        private void InitializeComponent()
        {
            this.labelRow = new Label();
            this.dataGridView1 = new DataGridView();
            this.buttonRefresh = new Button();
            this.buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRow
            // 
            this.labelRow.Dock = DockStyle.Top;
            this.labelRow.Height = 28;
            this.labelRow.Name = "labelRow";
            this.labelRow.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.Columns.Add("Column", "項目");
            this.dataGridView1.Columns.Add("Type", "型");
            this.dataGridView1.Columns.Add("Value", "値");
            this.dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView1.Location = new Point(0, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(480, 400);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonRefresh.Location = new Point(264, 436);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(100, 30);
            this.buttonRefresh.Text = "再表示";
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(372, 436);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(100, 30);
            this.buttonClose.Text = "閉じる";
            // 
            // RowDebugForm
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(480, 474);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.labelRow);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonClose);
            this.Name = "RowDebugForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "RowDataMonitor";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 入力中のレコードを表示します。
        /// </summary>
        private void ShowRow()
        {
            // Clearing first keeps a refresh from appending a second copy of the columns.
            this.dataGridView1.Rows.Clear();
            DataRow row = this.mdi.GetActiveRow();
            if (row == null)
            {
                this.labelRow.Text = this.mdi.Name + "  入力中のレコードはありません（項目 " + this.mdi.GetActiveFldNo() + "）";
                return;
            }
            this.labelRow.Text = this.mdi.Name + "  " + row.Table.TableName + "  項目 " + this.mdi.GetActiveFldNo()
                + "  レコード " + this.mdi.GetActiveRowIndex() + "  " + row.RowState;
            // Values of a Deleted row cannot be read through its default version, so for Deleted
            // and Detached rows only the label is shown and the grid stays empty.
            if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
            {
                return;
            }
            foreach (DataColumn column in row.Table.Columns)
            {
                // Convert.ToString turns DBNull into an empty string, so null fields show as blank
                // cells.
                this.dataGridView1.Rows.Add(column.ColumnName, column.DataType.Name, Convert.ToString(row[column]));
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            ShowRow();
        }
    }
}
