/*
 * A settings panel for PDF output. LoadConfig copies six stored values into the controls, and
 * SaveConfig writes them back unless the data is read-only. The margin flag and the My Number flag
 * store 0 for on, while the three mask flags store 1 for on, so each line converts in its own
 * direction. SetEnabled runs after loading and on every margin checkbox or radio change. It
 * enables the margin text only while margin printing is checked, and the three mask options only
 * while My Number is set not to print.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37.PDF
{
    /// <summary>
    /// 法定調書のPDF出力の印字設定（欄外の文字、マイナンバーの印字）。
    /// 設定はデータの項目 PRINT_T_0_PDF…（HoteiUtility.PRINT34～PRINT39）に保存します。
    /// </summary>
    public class InjiSetteiPdf : UserControl
    {
        // HoteiUtility.PRINT34～PRINT39 と同じ項目
        private const string PDFRANGAI_STRING = "PRINT_T_0_PDFRANGAI_STRING";                // 欄外に印字する文字
        private const string PDFRANGAI = "PRINT_T_0_PDFRANGAI";                              // 欄外印字（0:印字する 1:印字しない）
        private const string PDFMYNUMINJI = "PRINT_T_0_PDFMYNUMINJI";                        // マイナンバー（0:印字する 1:印字しない）
        private const string PDFMASK = "PRINT_T_0_PDFMASKHAITOU";                            // 印字しない番号（0:空欄 1:＊でマスク）
        private const string PDFMASK_SHIHARAIUKE = "PRINT_T_0_PDFMASKHAITOU_SHIHARAIUKE";    // 支払を受ける者の番号は印字する
        private const string PDFMASK_SHIHARAI = "PRINT_T_0_PDFMASKHAITOU_SHIHARAI";          // 支払者の番号は印字する

        private GroupBox groupBoxRangai;
        private CheckBox checkBoxRangai;
        private TextBox textBoxRangai;
        private GroupBox groupBoxMynumber;
        private RadioButton radioButtonMynumberPrint;
        private RadioButton radioButtonMynumberUnprint;
        private CheckBox checkBoxShiharaiuke;
        private CheckBox checkBoxShiharai;
        private CheckBox checkBoxMask;

        public InjiSetteiPdf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// データの印字設定を画面に表示する
        /// </summary>
        public void LoadConfig(DataManager D)
        {
            // Only 0 means print, so any other stored value leaves the box unchecked.
            this.checkBoxRangai.Checked = D[PDFRANGAI].I == 0;
            this.textBoxRangai.Text = D[PDFRANGAI_STRING].S;
            this.radioButtonMynumberPrint.Checked = D[PDFMYNUMINJI].I == 0;
            // Both radio buttons are set explicitly, so exactly one of them is checked whatever
            // the stored value is.
            this.radioButtonMynumberUnprint.Checked = !this.radioButtonMynumberPrint.Checked;
            this.checkBoxShiharaiuke.Checked = D[PDFMASK_SHIHARAIUKE].I == 1;
            this.checkBoxShiharai.Checked = D[PDFMASK_SHIHARAI].I == 1;
            this.checkBoxMask.Checked = D[PDFMASK].I == 1;
            // Setting Checked to its current value raises no CheckedChanged, so the enabled state
            // is refreshed here explicitly.
            SetEnabled();
        }

        /// <summary>
        /// 画面の印字設定をデータに保存する（読み取り専用のデータには保存しない）
        /// </summary>
        public void SaveConfig(DataManager D)
        {
            if (D.IsReadOnly)
            {
                return;
            }
            // Disabled controls keep their values, so the mask options are saved as shown even
            // while My Number is set to print.
            D[PDFRANGAI].I = this.checkBoxRangai.Checked ? 0 : 1;
            D[PDFRANGAI_STRING].S = this.textBoxRangai.Text;
            D[PDFMYNUMINJI].I = this.radioButtonMynumberPrint.Checked ? 0 : 1;
            D[PDFMASK_SHIHARAIUKE].I = this.checkBoxShiharaiuke.Checked ? 1 : 0;
            D[PDFMASK_SHIHARAI].I = this.checkBoxShiharai.Checked ? 1 : 0;
            D[PDFMASK].I = this.checkBoxMask.Checked ? 1 : 0;
        }

        private void SetEnabled()
        {
            this.textBoxRangai.Enabled = this.checkBoxRangai.Checked;
            bool unprint = this.radioButtonMynumberUnprint.Checked;
            this.checkBoxShiharaiuke.Enabled = unprint;
            this.checkBoxShiharai.Enabled = unprint;
            this.checkBoxMask.Enabled = unprint;
        }

        private void Changed(object sender, EventArgs e)
        {
            SetEnabled();
        }

        private void InitializeComponent()
        {
            this.groupBoxRangai = new GroupBox();
            this.checkBoxRangai = new CheckBox();
            this.textBoxRangai = new TextBox();
            this.groupBoxMynumber = new GroupBox();
            this.radioButtonMynumberPrint = new RadioButton();
            this.radioButtonMynumberUnprint = new RadioButton();
            this.checkBoxShiharaiuke = new CheckBox();
            this.checkBoxShiharai = new CheckBox();
            this.checkBoxMask = new CheckBox();
            this.groupBoxRangai.SuspendLayout();
            this.groupBoxMynumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRangai
            // 
            this.groupBoxRangai.Controls.Add(this.checkBoxRangai);
            this.groupBoxRangai.Controls.Add(this.textBoxRangai);
            this.groupBoxRangai.Location = new Point(12, 12);
            this.groupBoxRangai.Size = new Size(640, 100);
            this.groupBoxRangai.Text = "欄外の文字";
            this.checkBoxRangai.AutoSize = true;
            this.checkBoxRangai.Location = new Point(16, 28);
            this.checkBoxRangai.Text = "帳票の欄外に文字を印字する";
            this.checkBoxRangai.CheckedChanged += new EventHandler(this.Changed);
            this.textBoxRangai.Location = new Point(36, 60);
            this.textBoxRangai.Size = new Size(580, 26);
            // 
            // groupBoxMynumber
            // 
            this.groupBoxMynumber.Controls.Add(this.radioButtonMynumberPrint);
            this.groupBoxMynumber.Controls.Add(this.radioButtonMynumberUnprint);
            this.groupBoxMynumber.Controls.Add(this.checkBoxShiharaiuke);
            this.groupBoxMynumber.Controls.Add(this.checkBoxShiharai);
            this.groupBoxMynumber.Controls.Add(this.checkBoxMask);
            this.groupBoxMynumber.Location = new Point(12, 124);
            this.groupBoxMynumber.Size = new Size(640, 190);
            this.groupBoxMynumber.Text = "マイナンバー（個人番号・法人番号）";
            this.radioButtonMynumberPrint.AutoSize = true;
            this.radioButtonMynumberPrint.Location = new Point(16, 28);
            this.radioButtonMynumberPrint.Text = "印字する";
            this.radioButtonMynumberPrint.CheckedChanged += new EventHandler(this.Changed);
            this.radioButtonMynumberUnprint.AutoSize = true;
            this.radioButtonMynumberUnprint.Location = new Point(16, 58);
            this.radioButtonMynumberUnprint.Text = "印字しない";
            this.radioButtonMynumberUnprint.CheckedChanged += new EventHandler(this.Changed);
            this.checkBoxShiharaiuke.AutoSize = true;
            this.checkBoxShiharaiuke.Location = new Point(36, 88);
            this.checkBoxShiharaiuke.Text = "支払を受ける者の法人番号は印字する";
            this.checkBoxShiharai.AutoSize = true;
            this.checkBoxShiharai.Location = new Point(36, 118);
            this.checkBoxShiharai.Text = "支払者の番号は印字する";
            this.checkBoxMask.AutoSize = true;
            this.checkBoxMask.Location = new Point(36, 148);
            this.checkBoxMask.Text = "印字しない番号を「＊」で表示する";
            // 
            // InjiSetteiPdf
            // 
            this.Controls.Add(this.groupBoxRangai);
            this.Controls.Add(this.groupBoxMynumber);
            this.Name = "InjiSetteiPdf";
            this.Size = new Size(689, 469);
            this.groupBoxRangai.ResumeLayout(false);
            this.groupBoxRangai.PerformLayout();
            this.groupBoxMynumber.ResumeLayout(false);
            this.groupBoxMynumber.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
