/*
 * Edits one record's acceptance text (C102) and its start and end dates, each an era plus year,
 * month and day. The constructor copies the row into the controls. The OK handler checks that
 * every date box is blank or an integer. If any box fails, it refocuses that box and keeps the
 * dialog open. Otherwise it writes all values in a single BeginEdit/EndEdit and sets
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 受付。選んでいるレコードに受付（C102）と期間（開始日 C63 元号・C64 年・C65 月・C66 日、
    /// 終了日 C68 元号・C69 年・C70 月・C71 日）を入れます。日付の正しさは呼び出し元（受付の後）で確かめます。
    /// </summary>
    public class FormDataAccept : FormListDialogBase
    {
        private DataManager D;
        private DataRow Row;
        private TextBox textBoxAccept;
        /// <summary>[0] 開始日、[1] 終了日 の 元号・年・月・日</summary>
        private ComboBox[] comboBoxEra = new ComboBox[2];
        private TextBox[,] textBoxDate = new TextBox[2, 3];
        /// <summary>
        /// Group g uses index g * 4 for the era and g * 4 + 1 to g * 4 + 3 for year, month and day.
        /// For example, g = 1 and i = 2 gives index 7, "C71".
        /// </summary>
        private static readonly string[] DATE_COLUMNS = { "C63", "C64", "C65", "C66", "C68", "C69", "C70", "C71" };

        /// <param name="D_">データ</param>
        /// <param name="row_">受付するレコード</param>
        public FormDataAccept(DataManager D_, DataRow row_)
        {
            D = D_;
            Row = row_;
            InitializeComponent();
            textBoxAccept.Text = Row["C102"].ToString();
            for (int g = 0; g < 2; g++)
            {
                comboBoxEra[g].Text = Row[DATE_COLUMNS[g * 4]].ToString();
                for (int i = 0; i < 3; i++)
                {
                    // These columns must hold values Convert.ToInt32 accepts. A stored 0 is shown
                    // as a blank box.
                    int v = Convert.ToInt32(Row[DATE_COLUMNS[g * 4 + 1 + i]]);
                    textBoxDate[g, i].Text = v == 0 ? "" : v.ToString();
                }
            }
            // When the data is read-only, OK is disabled, so the row cannot be changed from this
            // dialog.
            buttonOK.Enabled = !D.IsReadOnly;
        }

        /// <summary>
        /// Tab order runs from the acceptance box (0), through start era, year, month and day (1 to
        /// 4), to the end date (5 to 8). buttonOK's DialogResult is set to None so that the click
        /// handler, not the button, decides whether the dialog closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxAccept = new TextBox();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            this.SetDialogForm("FormDataAccept", "受付", new Size(359, 220), Size.Empty);
            Label label = new Label();
            label.Location = new Point(12, 14);
            label.Size = new Size(80, 20);
            label.Text = "受付";
            this.ultraGroupBox1.Controls.Add(label);
            this.textBoxAccept.Location = new Point(96, 12);
            this.textBoxAccept.Name = "textBoxAccept";
            this.textBoxAccept.Size = new Size(200, 20);
            this.textBoxAccept.TabIndex = 0;
            this.ultraGroupBox1.Controls.Add(this.textBoxAccept);
            string[] titles = { "開始日", "終了日" };
            string[] units = { "年", "月", "日" };
            for (int g = 0; g < 2; g++)
            {
                int y = 48 + g * 34;
                label = new Label();
                label.Location = new Point(12, y + 2);
                label.Size = new Size(80, 20);
                label.Text = titles[g];
                this.ultraGroupBox1.Controls.Add(label);
                this.comboBoxEra[g] = new ComboBox();
                this.comboBoxEra[g].Items.AddRange(new object[] { "", "昭", "平", "令" });
                this.comboBoxEra[g].Location = new Point(96, y);
                this.comboBoxEra[g].Name = "comboBoxEra" + (g + 1);
                this.comboBoxEra[g].Size = new Size(44, 20);
                this.comboBoxEra[g].TabIndex = 1 + g * 4;
                this.ultraGroupBox1.Controls.Add(this.comboBoxEra[g]);
                for (int i = 0; i < 3; i++)
                {
                    this.textBoxDate[g, i] = new TextBox();
                    this.textBoxDate[g, i].Location = new Point(146 + i * 50, y);
                    this.textBoxDate[g, i].MaxLength = 2;
                    this.textBoxDate[g, i].Name = "textBoxDate" + (g + 1) + (i + 1);
                    this.textBoxDate[g, i].Size = new Size(28, 20);
                    this.textBoxDate[g, i].TabIndex = 2 + g * 4 + i;
                    this.textBoxDate[g, i].TextAlign = HorizontalAlignment.Right;
                    this.ultraGroupBox1.Controls.Add(this.textBoxDate[g, i]);
                    label = new Label();
                    label.Location = new Point(176 + i * 50, y + 2);
                    label.Size = new Size(20, 20);
                    label.Text = units[i];
                    this.ultraGroupBox1.Controls.Add(label);
                }
            }
            this.buttonOK.DialogResult = DialogResult.None;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// OK。年月日は数字（空欄は 0）でなければ閉じない。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Blank boxes leave 0 here, and that 0 is what gets written back.
            int[,] values = new int[2, 3];
            for (int g = 0; g < 2; g++)
            {
                for (int i = 0; i < 3; i++)
                {
                    string s = textBoxDate[g, i].Text.Trim();
                    // Only the number format is checked here. Any integer, including negative
                    // ones, passes this test.
                    if (s != "" && !int.TryParse(s, out values[g, i]))
                    {
                        // The first bad box gets focus and selection, and nothing is written to
                        // the row.
                        textBoxDate[g, i].Focus();
                        textBoxDate[g, i].SelectAll();
                        return;
                    }
                }
            }
            // Writing starts only after all six boxes have passed, so the row is never
            // half-updated by a failed OK.
            Row.BeginEdit();
            Row["C102"] = textBoxAccept.Text;
            for (int g = 0; g < 2; g++)
            {
                Row[DATE_COLUMNS[g * 4]] = comboBoxEra[g].Text;
                for (int i = 0; i < 3; i++)
                {
                    Row[DATE_COLUMNS[g * 4 + 1 + i]] = values[g, i];
                }
            }
            Row.EndEdit();
            this.DialogResult = DialogResult.OK;
        }
    }
}
