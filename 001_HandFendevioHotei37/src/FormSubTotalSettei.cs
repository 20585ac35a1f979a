/*
 * Shows three integer settings from the data: whether to print subtotals, whether to group them by
 * month or by recipient, and whether to print the unpaid breakdown. It loads them into the
 * controls on Load and writes them back on OK. A value is written, and Modified is set, only when
 * it differs from the stored one. The two sub-options are enabled only while the subtotal check
 * box is ticked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 所得合計（GOTRAN）の小計の設定。OK でデータの GOTRAN_T_1_1_5（小計する 1）、GOTRAN_T_1_1_4（0=月ごと 1=受給者ごと）、
    /// GOTRAN_T_1_1_9（前年・当年の未払の内訳を印字する 1）に保存します。PrintGOTRAN がこの値で小計の行を作ります。
    /// </summary>
    public class FormSubTotalSettei : FormDialogBaseHotei
    {
        private readonly DataManager D;
        private CheckBox checkBoxSyoukei;
        private RadioButton radioButtonTsuki;
        private RadioButton radioButtonJukyusya;
        private CheckBox checkBoxMibarai;

        public FormSubTotalSettei(DataManager D_)
        {
            D = D_;
            InitializeComponent();
            // Values are read in the Load handler, so the form shows the data as it stands when
            // the dialog opens, not when it was constructed.
            this.Load += new EventHandler(this.FormSubTotalSettei_Load);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
        }

        private void FormSubTotalSettei_Load(object sender, EventArgs e)
        {
            checkBoxSyoukei.Checked = D["GOTRAN_T_1_1_5"].I == 1;
            // Any stored value other than 0, not only 1, shows as 受給者ごと.
            radioButtonTsuki.Checked = D["GOTRAN_T_1_1_4"].I == 0;
            radioButtonJukyusya.Checked = !radioButtonTsuki.Checked;
            checkBoxMibarai.Checked = D["GOTRAN_T_1_1_9"].I == 1;
            // Runs after the check box is set, so the enabled state matches the loaded value even
            // though CheckedChanged is also wired.
            SetEnabled();
            // 読み取り専用のデータは変更できない
            buttonOK.Enabled = !D.IsReadOnly;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Set("GOTRAN_T_1_1_5", checkBoxSyoukei.Checked ? 1 : 0);
            // Always writes 0 or 1. A stored value such as 2 shown as 受給者ごと is rewritten as 1,
            // which counts as a change.
            Set("GOTRAN_T_1_1_4", radioButtonTsuki.Checked ? 0 : 1);
            Set("GOTRAN_T_1_1_9", checkBoxMibarai.Checked ? 1 : 0);
        }

        /// <summary>
        /// Writes only when the value differs, so pressing OK without changing anything leaves
        /// D.Modified untouched.
        /// </summary>
        private void Set(string field_, int value_)
        {
            if (D[field_].I != value_)
            {
                D[field_].I = value_;
                D.Modified = true;
            }
        }

        /// <summary>
        /// Disabling leaves the sub-option values as they are, and buttonOK_Click still saves them.
        /// </summary>
        private void SetEnabled()
        {
            radioButtonTsuki.Enabled = checkBoxSyoukei.Checked;
            radioButtonJukyusya.Enabled = checkBoxSyoukei.Checked;
            checkBoxMibarai.Enabled = checkBoxSyoukei.Checked;
        }

        private void InitializeComponent()
        {
            this.checkBoxSyoukei = new CheckBox { Name = "checkBoxSyoukei", Text = "小計を印字する", AutoSize = true, Location = new Point(16, 16) };
            this.radioButtonTsuki = new RadioButton { Name = "radioButtonTsuki", Text = "支払月ごと", AutoSize = true, Location = new Point(40, 48) };
            this.radioButtonJukyusya = new RadioButton { Name = "radioButtonJukyusya", Text = "受給者ごと", AutoSize = true, Location = new Point(180, 48) };
            this.checkBoxMibarai = new CheckBox { Name = "checkBoxMibarai", Text = "小計に前年・当年の未払の内訳を印字する", AutoSize = true, Location = new Point(40, 80) };
            this.checkBoxSyoukei.CheckedChanged += (s, e) => SetEnabled();
            this.ultraGroupBox1.Controls.Add(this.checkBoxSyoukei);
            this.ultraGroupBox1.Controls.Add(this.radioButtonTsuki);
            this.ultraGroupBox1.Controls.Add(this.radioButtonJukyusya);
            this.ultraGroupBox1.Controls.Add(this.checkBoxMibarai);
            this.titleLabel.Text = "小計の設定";
            this.Text = "小計の設定";
            this.Name = "FormSubTotalSettei";
            this.ClientSize = new Size(400, 220);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
