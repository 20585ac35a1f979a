/*
 * Read-only view of the backup and restore log: on Load it reads the XML file at
 * FormBackupBase.LogFilePath into its own BackupDB, if the file exists, and binds the LOGLST table
 * to a grid that fills the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// バックアップ・リストアの記録（FormBackupBase.LogFilePath）を一覧で表示するフォーム。
    /// </summary>
    public class FormBackupLog : FormBase
    {
        private readonly UltraGrid ultraGridLog = new UltraGrid();
        private readonly BackupDB backupDB = new BackupDB();

        public FormBackupLog()
        {
            this.Name = "FormBackupLog";
            this.Text = "バックアップ・リストアの記録";
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.ultraGridLog.Dock = DockStyle.Fill;
            this.Controls.Add(this.ultraGridLog);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (File.Exists(FormBackupBase.LogFilePath))
            {
                this.backupDB.ReadXml(FormBackupBase.LogFilePath);
            }
            this.ultraGridLog.DataSource = this.backupDB.LOGLST;
        }

        /// <summary>
        /// このフォームについて記録した設定（サイズ・位置）を消して、初期状態に戻します。
        /// </summary>
        public void SettingFileReset()
        {
            // Removes every saved entry whose FormName equals this form's Name, "FormBackupLog",
            // then saves the configuration so the reset persists.
            ConfigManager.GetInstance().Setting.FormSettings.RemoveAll(item => item.FormName == this.Name);
            ConfigManager.GetInstance().Save();
        }
    }
}
