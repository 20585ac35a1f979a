/*
 * Renumbers the VIEWIDX column of the GOTRAN1 table by one chosen item in ascending or descending
 * order. The constructor fills the combo box from SORT_ITEMS, and the OK handler builds a sort
 * string from the selected row and the direction radio buttons. It then numbers the rows in two
 * passes: rows that are not empty first, in the chosen order, then empty rows after them. VIEWIDX
 * is used as the last sort key, so rows with equal values keep their previous order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 支払毎入力（GOTRAN1）の入力順の並べ替え。選んだ項目の順に VIEWIDX を振り直します。
    /// 何も入っていない行は最後に残します（Table_GOTRAN_0.IsGOTRANEmptyRow）。
    /// </summary>
    public class FormSort2 : FormListDialogBase
    {
        private DataManager D;
        private ComboBox comboBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Label label1;

        /// <summary>並べ替えの項目と、その並べ替えの列（同じ値は元の順）</summary>
        private static readonly string[,] SORT_ITEMS = new string[,]
        {
            { "支払月日", "C301 {0}, C302 {0}" },
            { "受給者", "C303 {0}" },
            { "区分（号）", "C304 {0}" },
            { "支払金額", "C309 {0}" },
        };

        public FormSort2(DataManager D_)
        {
            InitializeComponent();
            D = D_;
            for (int i = 0; i < SORT_ITEMS.GetLength(0); i++)
            {
                comboBox1.Items.Add(SORT_ITEMS[i, 0]);
            }
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.label1 = new Label();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.SetDialogForm("FormSort2", "入力順", new Size(300, 200), Size.Empty);
            this.label1.Location = new Point(12, 14);
            this.label1.Size = new Size(90, 20);
            this.label1.Text = "並べ替え項目";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new Point(104, 10);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(160, 20);
            this.comboBox1.TabIndex = 0;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(104, 40);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(80, 20);
            this.radioButton1.Text = "昇順";
            this.radioButton2.Location = new Point(184, 40);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(80, 20);
            this.radioButton2.Text = "降順";
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.comboBox1);
            this.ultraGroupBox1.Controls.Add(this.radioButton1);
            this.ultraGroupBox1.Controls.Add(this.radioButton2);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 項目を選ばなければ何もしない（Cancel と同じ）
            if (D.IsReadOnly || comboBox1.SelectedIndex < 0)
            {
                // Read-only data also ends here as Cancel, so nothing is renumbered and Modified
                // is not set.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // For example, index 0 with 昇順 gives "C301 ASC, C302 ASC, VIEWIDX ASC".
            string sort = string.Format(SORT_ITEMS[comboBox1.SelectedIndex, 1], radioButton1.Checked ? "ASC" : "DESC") + ", VIEWIDX ASC";
            // Event raising is switched off while VIEWIDX values are rewritten, and the finally
            // block turns it back on even if an exception is thrown.
            D.InvokeEvent = false;
            try
            {
                DataRow[] rows = D.T.Tables["GOTRAN1"].Select("", sort);
                // The first pass numbers only non-empty rows, from 1 in sort order. The second
                // pass sorts by VIEWIDX, in which empty rows still hold their old values, so empty
                // rows keep their relative order. Example: three filled rows and two empty rows
                // with old values 2 and 5 give the filled rows 1 to 3, then 4 for old 2 and 5 for
                // old 5.
                int no = 1;
                foreach (DataRow row in rows)
                {
                    if (!Table_GOTRAN_0.IsGOTRANEmptyRow(row, D, true)) row["VIEWIDX"] = no++;
                }
                foreach (DataRow row in D.T.Tables["GOTRAN1"].Select("", "VIEWIDX"))
                {
                    if (Table_GOTRAN_0.IsGOTRANEmptyRow(row, D, true)) row["VIEWIDX"] = no++;
                }
            }
            finally
            {
                D.InvokeEvent = true;
            }
            // The recalculation runs after events are back on and after every row has its new
            // number.
            D.ForcedInvokeCalculate("GOTRAN");
            D.Modified = true;
            this.DialogResult = DialogResult.OK;
        }
    }
}
