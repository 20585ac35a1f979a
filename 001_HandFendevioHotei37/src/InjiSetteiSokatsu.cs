/*
 * Chooses the summary-table print style with two radio buttons in one group, loading it from
 * PrintOption.SokatuPrintStyle and writing it back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 印字設定の総括表タブ。総括表の様式（PrintOption.SokatuPrintStyle: 0=SOKATU_0/SOKATU_1、1=SOKATU_2/SOKATU_3）を設定します。
    /// </summary>
    public class InjiSetteiSokatsu : UserControl
    {
        /// <summary>様式１（SokatuPrintStyle 0）</summary>
        public RadioButton radioButtonJUNANAGOU_1;
        /// <summary>様式２（SokatuPrintStyle 1）</summary>
        public RadioButton radioButtonJUNANAGOU_2;

        public InjiSetteiSokatsu()
        {
            InitializeComponent();
        }

        /// <summary>設定を画面に表示します</summary>
        public void SetteiLoad(PrintOption option_)
        {
            radioButtonJUNANAGOU_1.Checked = option_.SokatuPrintStyle == 0;
            // Any nonzero style selects the second button.
            radioButtonJUNANAGOU_2.Checked = option_.SokatuPrintStyle != 0;
        }

        /// <summary>画面の設定を書き込みます</summary>
        public void SetteiSave(PrintOption option_)
        {
            // Only 0 or 1 is written, so a stored 2 is saved back as 1.
            option_.SokatuPrintStyle = radioButtonJUNANAGOU_1.Checked ? 0 : 1;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            GroupBox group = new GroupBox { Text = "給与支払報告書（総括表）の様式", Location = new Point(8, 8), Size = new Size(620, 90) };
            this.radioButtonJUNANAGOU_1 = new RadioButton { Name = "radioButtonJUNANAGOU_1", Text = "様式１（市町村ごとの総括表）", AutoSize = true, Location = new Point(16, 26), Checked = true };
            this.radioButtonJUNANAGOU_2 = new RadioButton { Name = "radioButtonJUNANAGOU_2", Text = "様式２（従たる給与の欄のある総括表）", AutoSize = true, Location = new Point(16, 56) };
            group.Controls.Add(this.radioButtonJUNANAGOU_1);
            group.Controls.Add(this.radioButtonJUNANAGOU_2);
            this.Controls.Add(group);
            this.Name = "InjiSetteiSokatsu";
            this.Size = new Size(640, 110);
            this.ResumeLayout(false);
        }
    }
}
