/*
 * Debug dialog that lists every table of the DataManager's data set in a drop-down and, on 作成,
 * asks DataManager.CreateInitDBRows to bring the chosen table to its current row count plus the
 * entered count. The result label then shows the counts before and after.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 開発用：データのテーブルに行を作ります（ＤＢデータ作成）。
    /// テーブルと件数を選び「作成」で、初期値の行を件数分追加します（DataManager.CreateInitDBRows）。
    /// </summary>
    public class DebugDataCreateForm : Form
    {
        private readonly DataManager D;
        private Label labelTable;
        private ComboBox comboBoxTable;
        private Label labelCount;
        private NumericUpDown numericUpDownCount;
        private Label labelResult;
        private Button buttonCreate;
        private Button buttonClose;

        public DebugDataCreateForm(DataManager D_)
        {
            this.D = D_;
            InitializeComponent();
            foreach (DataTable table in this.D.T.Tables)
            {
                this.comboBoxTable.Items.Add(table.TableName);
            }
            // Preselecting the first table means SelectedItem is only null when the data set has
            // no tables, which the click handler checks.
            if (this.comboBoxTable.Items.Count > 0) this.comboBoxTable.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.labelTable = new Label();
            this.comboBoxTable = new ComboBox();
            this.labelCount = new Label();
            this.numericUpDownCount = new NumericUpDown();
            this.labelResult = new Label();
            this.buttonCreate = new Button();
            this.buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTable
            // 
            this.labelTable.AutoSize = true;
            this.labelTable.Location = new Point(16, 20);
            this.labelTable.Name = "labelTable";
            this.labelTable.Text = "テーブル";
            // 
            // comboBoxTable
            // 
            this.comboBoxTable.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTable.Location = new Point(120, 16);
            this.comboBoxTable.MaxDropDownItems = 20;
            this.comboBoxTable.Name = "comboBoxTable";
            this.comboBoxTable.Size = new Size(200, 27);
            this.comboBoxTable.TabIndex = 0;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new Point(16, 60);
            this.labelCount.Name = "labelCount";
            this.labelCount.Text = "追加する件数";
            // 
            // numericUpDownCount
            // 
            this.numericUpDownCount.Location = new Point(120, 56);
            this.numericUpDownCount.Maximum = 10000;
            this.numericUpDownCount.Minimum = 1;
            this.numericUpDownCount.Name = "numericUpDownCount";
            this.numericUpDownCount.Size = new Size(100, 27);
            this.numericUpDownCount.TabIndex = 1;
            this.numericUpDownCount.Value = 1;
            // 
            // labelResult
            // 
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new Point(16, 100);
            this.labelResult.Name = "labelResult";
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new Point(112, 136);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(100, 30);
            this.buttonCreate.TabIndex = 2;
            this.buttonCreate.Text = "作成";
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(220, 136);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(100, 30);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "閉じる";
            // 
            // DebugDataCreateForm
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(336, 180);
            this.Controls.Add(this.labelTable);
            this.Controls.Add(this.comboBoxTable);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.numericUpDownCount);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DebugDataCreateForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ＤＢデータ作成";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 選んだテーブルに、今の行数＋件数になるまで初期値の行を追加します。
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            string tableName = this.comboBoxTable.SelectedItem as string;
            if (tableName == null) return;
            DataTable table = this.D.T.Tables[tableName];
            int before = 0;
            // Deleted rows still sit in Rows, so they are left out of the count; e.g. 5 rows with
            // 1 deleted and a count of 3 give before = 4 and a target total of 7.
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted) before++;
            }
            this.D.CreateInitDBRows(tableName, before + (int)this.numericUpDownCount.Value);
            this.D.Modified = true;
            this.labelResult.Text = string.Format("{0}：{1} 件 → {2} 件", tableName, before, table.Select().Length);
        }
    }
}
