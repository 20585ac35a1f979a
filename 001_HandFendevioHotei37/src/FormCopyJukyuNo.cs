/*
 * Dialog with two radio buttons in the same group box. They choose whether the employee number is
 * copied to the recipient number for only the shown employee or for every employee. IsAllCopy
 * reports the choice to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 受給者番号のコピー（個別入力の源泉徴収票）。社員情報の社員No.を受給者番号へ写す範囲を選ぶ。
    /// </summary>
    public class FormCopyJukyuNo : FormDialogBaseHotei
    {
        private RadioButton radioButtonKozin;
        private RadioButton radioButtonZenkozin;

        public FormCopyJukyuNo()
        {
            this.radioButtonKozin = new RadioButton();
            this.radioButtonZenkozin = new RadioButton();
            this.SuspendLayout();
            this.radioButtonKozin.Location = new Point(24, 16);
            this.radioButtonKozin.Name = "radioButtonKozin";
            this.radioButtonKozin.Size = new Size(300, 24);
            this.radioButtonKozin.Text = "表示中の社員だけコピーする(&1)";
            // The "shown employee only" button starts checked. Because both buttons share one
            // container, WinForms clears the other button whenever one is checked, so exactly one
            // stays selected.
            this.radioButtonKozin.Checked = true;
            this.radioButtonZenkozin.Location = new Point(24, 48);
            this.radioButtonZenkozin.Name = "radioButtonZenkozin";
            this.radioButtonZenkozin.Size = new Size(300, 24);
            this.radioButtonZenkozin.Text = "全社員にコピーする(&2)";
            this.ultraGroupBox1.Controls.Add(this.radioButtonKozin);
            this.ultraGroupBox1.Controls.Add(this.radioButtonZenkozin);
            this.titleLabel.Text = "社員No.を受給者番号にコピーします";
            this.ClientSize = new Size(359, 190);
            this.Name = "FormCopyJukyuNo";
            this.Text = "受給者番号のコピー";
            this.ResumeLayout(false);
        }

        /// <summary>全社員にコピーするか</summary>
        public bool IsAllCopy()
        {
            // Returns true only when "all employees" is checked. False means only the shown
            // employee.
            return this.radioButtonZenkozin.Checked;
        }
    }
}
