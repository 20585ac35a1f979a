/*
 * A dialog that edits a pair of numbers for the active row of a grid: a correct number and the
 * invalid number it replaces. On load it reads the active row, sets the labels and length limits
 * for the tab page, fills both boxes, and records the original values and whether each box may be
 * left blank. That last flag depends on whether the row's key appears in the NUMBER1 table. Each
 * box's Validating event and the FormClosing event run CheckInputMynumber. The OK click rejects
 * missing input, and callers read the final values through the two read-only properties.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Hotei37
{
    public class DialogMynumberInvalid : Hand.Fendevio.Hotei37.FormDialogBaseHotei
    {
        #region 属性
        /// <summary>
        /// Reads the text box directly, so after the dialog closes it returns whatever the box
        /// holds at that moment.
        /// </summary>
        public string CorrectMynumber
        {
            get
            {
                return textBox_Correct.Text;
            }
        }

        public string InvalidMynumber
        {
            get
            {
                return textBox_Invalid.Text;
            }
        }
        #endregion

        private Fendevio.Lambda.DataManager dataManager;
        private Fendevio.Lambda.MyNumberInput.MynumberGrid grid;
        private string tabPageName;
        private string argCorrectMynumber;
        private string argInvalidMynumber;
        /// <summary>
        /// Set on load to true when blank input is acceptable for that box; for the invalid box,
        /// and for the correct box in the paired case, this means no NUMBER1 row has mynumber_id
        /// equal to the relevant key.
        /// </summary>
        private bool isCanDeleteCorrectMynumber;
        private bool isCanDeleteInvalidMynumber;
        /// <summary>
        /// The last value checked in the correct box; CheckInputMynumber updates it on every check
        /// so repeated warnings are shown only when the value changes.
        /// </summary>
        private string oldInputCorrectMynumber = "";

        /// <summary>
        /// マイナンバーに誤りがあった場合のクラスを初期化する型
        /// </summary>
        public DialogMynumberInvalid(Fendevio.Lambda.DataManager dataManager_, Fendevio.Lambda.MyNumberInput.MynumberGrid grid_, string tabPageName_)
        {
            InitializeComponent();

            dataManager = dataManager_;
            grid = grid_;
            tabPageName = tabPageName_;
        }

        private void DialogMynumberInvalid_Load(object sender, EventArgs e)
        {
            // In read-only mode both boxes and OK are disabled, so the user can only view or
            // cancel.
            if (dataManager.CipherD.IsReadOnly)
            {
                this.textBox_Correct.Enabled = false;
                this.textBox_Invalid.Enabled = false;
                this.buttonOK.Enabled = false;
            }

            this.label_NoTitle.Text = "受給者No.\u3000：";

            // A row number of "0" is shown as an empty label.
            string No = grid.ActiveRow.Cells["No"].Value.ToString();
            label_No.Text = (No == "0" ? "" : No);
            label_Name.Text = grid.ActiveRow.Cells["shimei"].Value.ToString();
            // The default limit is 13 characters; the 社員情報 and 退職所得 pages lower it to 12 below.
            this.textBox_Correct.MaxLength = 13;
            this.textBox_Invalid.MaxLength = 13;

            switch (tabPageName)
            {
                case "基本情報":
                    label_NoTitle.Text = "法人No.\u3000：";
                    label_NameTitle.Text = "法人名(支払者氏名)\u3000：";
                    break;
                case "社員情報":
                    label_NoTitle.Text = "社員No.\u3000：";
                    this.textBox_Correct.MaxLength = 12;
                    this.textBox_Invalid.MaxLength = 12;
                    // On the 社員情報 page, a row with a non-empty SubKey shows no row number.
                    if (grid.ActiveRow.Cells["SubKey"].Value.ToString() != "")
                    {
                        label_No.Text = "";
                    }
                    break;
                case "退職所得":
                    this.textBox_Correct.MaxLength = 12;
                    this.textBox_Invalid.MaxLength = 12;
                    break;
            }

            // When teiseiKey equals Key, the row has no paired number yet. Its Number is shown as
            // the invalid one, and the correct box starts empty and may stay blank. Otherwise
            // Number is the correct value and teiseiNumber the invalid one.
            if (grid.ActiveRow.Cells["teiseiKey"].Value.ToString() == grid.ActiveRow.Cells["Key"].Value.ToString())
            {
                this.textBox_Correct.Text = "";
                this.textBox_Invalid.Text = grid.ActiveRow.Cells["Number"].Value.ToString();
                this.isCanDeleteCorrectMynumber = true;
                this.isCanDeleteInvalidMynumber = (dataManager.CipherD.T.Tables["NUMBER1"]
                    .Select(string.Format("mynumber_id = '{0}'", grid.ActiveRow.Cells["Key"].Value.ToString())).Length == 0);
            }
            else
            {
                this.textBox_Correct.Text = grid.ActiveRow.Cells["Number"].Value.ToString();
                this.textBox_Invalid.Text = grid.ActiveRow.Cells["teiseiNumber"].Value.ToString();
                this.isCanDeleteCorrectMynumber
                    = (dataManager.CipherD.T.Tables["NUMBER1"]
                    .Select(string.Format("mynumber_id = '{0}'", grid.ActiveRow.Cells["Key"].Value.ToString())).Length == 0);
                this.isCanDeleteInvalidMynumber
                    = (dataManager.CipherD.T.Tables["NUMBER1"]
                    .Select(string.Format("mynumber_id = '{0}'", grid.ActiveRow.Cells["teiseiKey"].Value.ToString())).Length == 0);
            }

            // These snapshots must be taken after the boxes are filled. The arg values are what a
            // blank, non-deletable box is restored to.
            oldInputCorrectMynumber = this.textBox_Correct.Text;
            argCorrectMynumber = this.textBox_Correct.Text;
            argInvalidMynumber = this.textBox_Invalid.Text;
        }

        protected override void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while opening help is ignored so the dialog stays usable.
                HoteiHelp.HelpMain(this.Name, 0, 1);
            }
            catch
            {            }
        }

        private void textBox_Correct_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the Validating event keeps focus in the box until its content passes the
            // check.
            e.Cancel = !this.CheckInputMynumber(textBox_Correct);
        }

        private void textBox_Invalid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !this.CheckInputMynumber(textBox_Invalid);
        }

        private bool CheckInputMynumber(Hand.Fendevio.Hotei37.NumericTextBox textBox_)
        {
            string mynumber = textBox_.Text;
            // The Tag values "Correct" and "Invalid" are assigned in InitializeComponent and are
            // the only way this method tells the boxes apart.
            bool isCorrectMynumber = (textBox_.Tag.ToString() == "Correct");

            string oldMynumber = "";
            // The previous value is captured before it is overwritten, so oldMynumber holds the
            // value from the last check of the correct box; the invalid box keeps no history and
            // its oldMynumber stays "".
            if (isCorrectMynumber)
            {
                oldMynumber = oldInputCorrectMynumber;
                oldInputCorrectMynumber = mynumber;
            }

            // 未入力チェック
            if (mynumber == "")
            {
                // Blank input passes when the box may be deleted. Otherwise it passes only if the
                // original value was also blank; if not, M146 is shown and the original is
                // restored. For example, an original "123456789012" cleared to "" is put back and
                // rejected.
                if ((isCorrectMynumber ? isCanDeleteCorrectMynumber : isCanDeleteInvalidMynumber))
                {
                    return true;
                }
                else
                {
                    string orgMynumber = (isCorrectMynumber ? argCorrectMynumber : argInvalidMynumber);
                    if (mynumber != orgMynumber)
                    {
                        dataManager.MessageMan.MessageShow("M146");
                        textBox_.Text = orgMynumber;
                        return false;
                    }
                    return true;
                }
            }

            // フォーマットチェック
            int crctPoint = 0;
            // The second argument is true only for 13-character input.
            Hand.Fendevio.Lambda.MyNumberInput.CheckDigit.CheckNumResult chkRlt = Hand.Fendevio.Lambda.MyNumberInput.CheckDigit.CheckNumber(mynumber, (mynumber.Length == 13), ref crctPoint);
            switch (chkRlt)
            {
                case Hand.Fendevio.Lambda.MyNumberInput.CheckDigit.CheckNumResult.Success:
                    // 二重取込チェック
                    return this.DoubleCheck(isCorrectMynumber, mynumber, oldMynumber);
                case Hand.Fendevio.Lambda.MyNumberInput.CheckDigit.CheckNumResult.FormatError:
                    dataManager.MessageMan.MessageShow("M155");
                    return false;
                // A warning rejects the correct box only when its value changed since the last
                // check. Because oldInputCorrectMynumber was already updated, leaving the box
                // again with the same value passes, so the warning works as a one-time prompt. The
                // invalid box accepts warnings outright.
                case Hand.Fendevio.Lambda.MyNumberInput.CheckDigit.CheckNumResult.WarningError:
                    if (isCorrectMynumber && oldMynumber != mynumber)
                    {
                        dataManager.MessageMan.MessageShow("M135");
                        return false;
                    }
                    return true;
                default:
                    return false;
            }
        }

        private bool DoubleCheck(bool isCorrect_, string mynumber_, string oldMynumber_)
        {
            // Only the correct box is checked for duplicates, and an unchanged value is not
            // re-checked. So after M136, leaving again with the same value is accepted.
            if (!(isCorrect_)) { return true; }
            if (mynumber_ == oldMynumber_) { return true; }

            string name = "";
            // Compares against every non-empty Number in the grid's data rows except the active
            // row, whose ListIndex is matched against the loop index. The first match supplies the
            // name for the message.
            for (int rowIndex = 0; rowIndex < grid.Uds.Rows.Count; ++rowIndex)
            {
                if (!string.IsNullOrEmpty(grid.Uds.Rows[rowIndex].GetCellValue("Number").ToString())
                    && grid.Uds.Rows[rowIndex].GetCellValue("Number").ToString() == mynumber_
                    && grid.ActiveRow.ListIndex != rowIndex)
                {
                    name = string.Format("「{0}」の番号として", grid.Uds.Rows[rowIndex].GetCellValue("shimei").ToString());
                    break;
                }
            }

            if (name != "")
            {
                dataManager.MessageMan.MessageShow("M136", name);
                return false;
            }

            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The correct number is always required. The invalid number is required only in the
            // paired case set up on load, where teiseiKey equals Key. Setting DialogResult to None
            // keeps the dialog open.
            if (textBox_Correct.Text == "")
            {
                this.dataManager.MessageManKobetu.MessageShow("HOTEI057", "正しい");
                this.DialogResult = DialogResult.None;
                return;
            }
            if (textBox_Invalid.Text == "" && grid.ActiveRow.Cells["teiseiKey"].Value.ToString() == grid.ActiveRow.Cells["Key"].Value.ToString())
            {
                this.dataManager.MessageManKobetu.MessageShow("HOTEI057", "無効な");
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        private void DialogMynumberInvalid_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Re-runs the check on the focused box when the dialog closes by any route, including
            // cancel, and cancels the close if the check fails.
            if (this.ActiveControl is NumericTextBox)
            {
                e.Cancel = !this.CheckInputMynumber(this.ActiveControl as NumericTextBox);
            }
        }

        private void DialogMynumberInvalid_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same help as the help button.
            if (e.KeyCode == Keys.F1)
            {
                buttonHelp_Click(sender, new EventArgs());
                return;
            }
        }

        #region コンポーネント
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.Label label_No;
        private System.Windows.Forms.Label label_Invalid;
        private System.Windows.Forms.Label label_Correct;
        private System.Windows.Forms.Label label_NameTitle;
        private System.Windows.Forms.Label label_NoTitle;
        private NumericTextBox textBox_Invalid;
        private NumericTextBox textBox_Correct;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the Tag values CheckInputMynumber depends on and attaches the
        /// Load, FormClosing, KeyDown, Validating and OK click handlers. The group boxes, buttons
        /// and title label it configures are inherited from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.Default);
            this.label1 = new System.Windows.Forms.Label();
            this.label_NoTitle = new System.Windows.Forms.Label();
            this.label_NameTitle = new System.Windows.Forms.Label();
            this.label_Correct = new System.Windows.Forms.Label();
            this.label_Invalid = new System.Windows.Forms.Label();
            this.label_No = new System.Windows.Forms.Label();
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_Correct = new Hand.Fendevio.Hotei37.NumericTextBox();
            this.textBox_Invalid = new Hand.Fendevio.Hotei37.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.textBox_Invalid);
            this.ultraGroupBox1.Controls.Add(this.textBox_Correct);
            this.ultraGroupBox1.Controls.Add(this.label_Name);
            this.ultraGroupBox1.Controls.Add(this.label_No);
            this.ultraGroupBox1.Controls.Add(this.label_Invalid);
            this.ultraGroupBox1.Controls.Add(this.label_Correct);
            this.ultraGroupBox1.Controls.Add(this.label_NameTitle);
            this.ultraGroupBox1.Controls.Add(this.label_NoTitle);
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Size = new System.Drawing.Size(574, 244);
            this.ultraGroupBox1.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(457, 12);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(346, 12);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonHelp
            // 
            ultraToolTipInfo1.ToolTipText = "ヘルプを表示します";
            ultraToolTipInfo1.ToolTipTitle = "ヘルプ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo1);
            // 
            // titleLabel
            // 
            this.titleLabel.Size = new System.Drawing.Size(574, 38);
            this.titleLabel.Text = "マイナンバーに誤りがあった場合";
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Location = new System.Drawing.Point(0, 282);
            this.ultraGroupBox7.Size = new System.Drawing.Size(574, 50);
            this.ultraGroupBox7.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(4, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(488, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "「正しい個人(法人)番号」と「無効とする個人(法人)番号」を入力してください。";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_NoTitle
            // 
            this.label_NoTitle.BackColor = System.Drawing.Color.Transparent;
            this.label_NoTitle.Location = new System.Drawing.Point(41, 70);
            this.label_NoTitle.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.label_NoTitle.Name = "label_NoTitle";
            this.label_NoTitle.Size = new System.Drawing.Size(208, 20);
            this.label_NoTitle.TabIndex = 1;
            this.label_NoTitle.Text = "社員No.\u3000：";
            this.label_NoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_NameTitle
            // 
            this.label_NameTitle.BackColor = System.Drawing.Color.Transparent;
            this.label_NameTitle.Location = new System.Drawing.Point(37, 110);
            this.label_NameTitle.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.label_NameTitle.Name = "label_NameTitle";
            this.label_NameTitle.Size = new System.Drawing.Size(212, 20);
            this.label_NameTitle.TabIndex = 2;
            this.label_NameTitle.Text = "氏名\u3000：";
            this.label_NameTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_Correct
            // 
            this.label_Correct.BackColor = System.Drawing.Color.Transparent;
            this.label_Correct.Location = new System.Drawing.Point(33, 150);
            this.label_Correct.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.label_Correct.Name = "label_Correct";
            this.label_Correct.Size = new System.Drawing.Size(216, 20);
            this.label_Correct.TabIndex = 3;
            this.label_Correct.Text = "正しい個人(法人)番号\u3000：";
            this.label_Correct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_Invalid
            // 
            this.label_Invalid.BackColor = System.Drawing.Color.Transparent;
            this.label_Invalid.Location = new System.Drawing.Point(29, 190);
            this.label_Invalid.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.label_Invalid.Name = "label_Invalid";
            this.label_Invalid.Size = new System.Drawing.Size(220, 20);
            this.label_Invalid.TabIndex = 4;
            this.label_Invalid.Text = "無効とする個人(法人)番号\u3000：";
            this.label_Invalid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_No
            // 
            this.label_No.AutoSize = true;
            this.label_No.BackColor = System.Drawing.Color.Transparent;
            this.label_No.Location = new System.Drawing.Point(258, 70);
            this.label_No.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.label_No.Name = "label_No";
            this.label_No.Size = new System.Drawing.Size(0, 20);
            this.label_No.TabIndex = 5;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.BackColor = System.Drawing.Color.Transparent;
            this.label_Name.Location = new System.Drawing.Point(258, 110);
            this.label_Name.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(0, 20);
            this.label_Name.TabIndex = 6;
            // 
            // textBox_Correct
            // 
            this.textBox_Correct.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_Correct.Location = new System.Drawing.Point(258, 147);
            this.textBox_Correct.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.textBox_Correct.Name = "textBox_Correct";
            this.textBox_Correct.Size = new System.Drawing.Size(150, 27);
            this.textBox_Correct.TabIndex = 0;
            this.textBox_Correct.Tag = "Correct";
            this.textBox_Correct.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Correct_Validating);
            // 
            // textBox_Invalid
            // 
            this.textBox_Invalid.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_Invalid.Location = new System.Drawing.Point(258, 187);
            this.textBox_Invalid.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.textBox_Invalid.Name = "textBox_Invalid";
            this.textBox_Invalid.Size = new System.Drawing.Size(150, 27);
            this.textBox_Invalid.TabIndex = 1;
            this.textBox_Invalid.Tag = "Invalid";
            this.textBox_Invalid.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Invalid_Validating);
            // 
            // DialogMynumberInvalid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(574, 332);
            this.MaximumSize = new System.Drawing.Size(590, 370);
            this.MinimumSize = new System.Drawing.Size(590, 370);
            this.Name = "DialogMynumberInvalid";
            this.Text = "マイナンバーに誤りがあった場合";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogMynumberInvalid_FormClosing);
            this.Load += new System.EventHandler(this.DialogMynumberInvalid_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DialogMynumberInvalid_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
