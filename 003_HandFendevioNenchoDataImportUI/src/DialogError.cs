/*
 * Read-only dialog that shows one employee's identity and the text from its error manager, with
 * help opened by button or F1. OK is both the accept and the cancel button, so Enter, Esc and a
 * click on OK all close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// 社員の読込エラー内容を表示するダイアログ
    /// </summary>
    internal class DialogError : Form
    {
        private Label labelSyain;
        private TextBox textBoxError;
        private Button buttonOK;
        private Button buttonHelp;

        internal DialogError(SyainData syain_, bool isTooltipEnable_)
        {
            this.InitializeComponent();
            this.labelSyain.Text = "No." + syain_.No + "　" + syain_.Name + "（取込用ID：" + syain_.Id + "）";
            // Shows the same error text that DialogConfirm appends to its notes.
            this.textBoxError.Text = syain_.EManager.GetErrMsg();
            if (isTooltipEnable_)
            {
                new ToolTip().SetToolTip(this.buttonHelp, "このダイアログのヘルプを表示します。");
            }
        }

        private void DialogError_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                NenchoDataImportHelp.HelpMain(this.Name);
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            NenchoDataImportHelp.HelpMain(this.Name);
        }

        private void InitializeComponent()
        {
            this.labelSyain = new Label();
            this.textBoxError = new TextBox();
            this.buttonOK = new Button();
            this.buttonHelp = new Button();
            this.SuspendLayout();

            this.labelSyain.AutoSize = true;
            this.labelSyain.Location = new Point(12, 12);

            this.textBoxError.Multiline = true;
            this.textBoxError.ReadOnly = true;
            this.textBoxError.ScrollBars = ScrollBars.Vertical;
            this.textBoxError.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxError.Location = new Point(12, 40);
            this.textBoxError.Size = new Size(596, 300);
            this.textBoxError.TabStop = false;

            this.buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonHelp.Location = new Point(12, 350);
            this.buttonHelp.Size = new Size(105, 30);
            this.buttonHelp.Text = "ヘルプ(&H)";
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);

            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(503, 350);
            this.buttonOK.Size = new Size(105, 30);
            this.buttonOK.Text = "OK";

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(620, 392);
            this.Controls.Add(this.labelSyain);
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogError";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "エラー内容";
            this.KeyDown += new KeyEventHandler(this.DialogError_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
