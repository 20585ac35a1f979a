/*
 * First wizard page, where the user names the folder that holds the declaration zip files. The
 * text box starts with the folder saved in the settings, and the browse button lets the user pick
 * another. FolderPath gives the trimmed text for the owning form to read. Beyond presetting the
 * browse dialog, the path is not checked here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Hand.Fendevio.NenchoDataImport.UI.Lambda;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// ①フォルダの選択ページ
    /// </summary>
    internal class UserControlNenchoData1 : UserControlNenchoDataBase
    {
        private Label labelGuide;
        private TextBox textBoxFolder;
        private Button buttonBrowse;

        /// <summary>
        /// 選択されたフォルダ名
        /// </summary>
        internal string FolderPath
        {
            // Leading and trailing blanks are dropped from the returned value only; the text box
            // keeps what was typed.
            get { return this.textBoxFolder.Text.Trim(); }
        }

        internal UserControlNenchoData1(FormNenchoDataImport form_) : base(form_)
        {
            this.InitializeComponent();
            // 前回使ったフォルダ（設定ファイルから。取込画面が読込済み）
            this.textBoxFolder.Text = ConfigManager.GetInstance().Setting.NenchoImportSetting.FolderPath ?? "";
            this.SetTooltip(this.buttonBrowse, "控除申告書データ（zipファイル）を格納したフォルダを選択します。", "参照");
            this.SetTooltip(this.buttonClose, "ダイアログを閉じます。", "キャンセル");
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "控除申告書データを格納したフォルダを選択してください";
                // The dialog opens at the typed folder only if it exists; otherwise it uses its
                // own default start.
                if (System.IO.Directory.Exists(this.FolderPath))
                {
                    dialog.SelectedPath = this.FolderPath;
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Cancelling the dialog leaves the typed path as it was.
                    this.textBoxFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void InitializeComponent()
        {
            this.labelGuide = new Label();
            this.textBoxFolder = new TextBox();
            this.buttonBrowse = new Button();
            this.SuspendLayout();

            this.labelGuide.AutoSize = true;
            this.labelGuide.Location = new Point(40, 24);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Text = "控除申告書データ（「取込用ID_pass.zip」または「取込用ID_nopass.zip」）を格納したフォルダを選択し、「次へ」を押してください。";

            this.textBoxFolder.Location = new Point(40, 64);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.Size = new Size(760, 25);
            this.textBoxFolder.TabIndex = 0;

            this.buttonBrowse.Location = new Point(810, 62);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new Size(105, 30);
            this.buttonBrowse.TabIndex = 1;
            this.buttonBrowse.Text = "参照(&R)...";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);

            // 最初のページなので戻るボタンは使わない
            this.buttonBack.Visible = false;

            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.textBoxFolder);
            this.Controls.Add(this.buttonBrowse);
            this.Name = "UserControlNenchoData1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
