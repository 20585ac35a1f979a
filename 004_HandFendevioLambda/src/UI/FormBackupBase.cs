/*
 * Form that copies selected data files between the data folder from ConfigManager and a folder the
 * user picks, in the direction set by isBackup, and logs each copy in a BackupDB data set saved as
 * XML. The constructor builds the controls and loads the existing log; OnLoad puts the data folder
 * on the source side for backup or the destination side for restore, binds the log grid and sets
 * its columns. Execute copies each file selected in the source list, adds one LOGLST row per copy
 * attempt, then saves the whole log once and redraws the destination list. Derived forms can
 * caption or reveal log columns through LogHeaderSet and fill EXT1 through ExtLogSet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// データのバックアップ（isBackup=true：データのフォルダ → バックアップ先）と
    /// リストア（false：バックアップ先 → データのフォルダ）のフォーム。
    /// 上の一覧（GetDataListControl）でコピーするデータを選び、下の一覧（GetDataListControlStep3）に
    /// コピー先のフォルダのデータを表示します。コピーした結果は記録（BackupDB.LOGLST）に残し、右下の表に表示します。
    /// </summary>
    public class FormBackupBase : FormBase
    {
        /// <summary>記録のファイル</summary>
        public static string LogFilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            Assembly.GetEntryAssembly() == null ? "Lambda" : Assembly.GetEntryAssembly().GetName().Name, "BackupLog.xml");

        /// <summary>データ</summary>
        protected DataManager dataManager;
        /// <summary>バックアップか（false はリストア）</summary>
        protected readonly bool isBackup;

        /// <summary>
        /// Holds the log for the form's whole life: rows read by LoadLog stay in it, so each save
        /// writes old and new entries together.
        /// </summary>
        private readonly BackupDB backupDB = new BackupDB();
        private UserControlDataList dataListSource;
        private UserControlDataList dataListDestination;
        private TextBox textBoxSource;
        private TextBox textBoxDestination;
        private Button buttonSource;
        private Button buttonDestination;
        private Button buttonExecute;
        private Button buttonClose;
        private UltraGrid ultraGridLog;

        public FormBackupBase(DataManager dataManager_, MessageManager messageManager_, bool isBackup_)
        {
            this.dataManager = dataManager_;
            // The as cast yields null when the manager is not a MahoujinCommon2.MessageManager,
            // leaving MessageMan unset instead of throwing.
            this.MessageMan = messageManager_ as MahoujinCommon2.MessageManager;
            this.isBackup = isBackup_;
            this.InitializeComponentBase();
            // The log is read before OnLoad so the grid binds to rows already loaded.
            this.LoadLog();
        }

        private void InitializeComponentBase()
        {
            this.dataListSource = new UserControlDataList();
            this.dataListDestination = new UserControlDataList();
            this.textBoxSource = new TextBox();
            this.textBoxDestination = new TextBox();
            this.buttonSource = new Button();
            this.buttonDestination = new Button();
            this.buttonExecute = new Button();
            this.buttonClose = new Button();
            this.ultraGridLog = new UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLog)).BeginInit();
            this.SuspendLayout();

            Label labelSource = new Label { AutoSize = true, Location = new Point(12, 12), Text = this.isBackup ? "バックアップするデータ" : "リストアするデータ（バックアップ先）" };
            this.textBoxSource.Location = new Point(12, 36);
            this.textBoxSource.Size = new Size(480, 27);
            this.textBoxSource.ReadOnly = true;
            this.buttonSource.Location = new Point(498, 34);
            this.buttonSource.Size = new Size(90, 30);
            this.buttonSource.Text = "参照...";
            // Each 参照 button updates its own text box and the list under it together, so the shown
            // path and the listed folder match.
            this.buttonSource.Click += (s, e) => this.SelectFolder(this.textBoxSource, this.dataListSource);
            this.dataListSource.Location = new Point(12, 70);
            this.dataListSource.Size = new Size(576, 260);
            this.dataListSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom;

            Label labelDestination = new Label { AutoSize = true, Location = new Point(12, 340), Text = this.isBackup ? "バックアップ先" : "リストア先（データのフォルダ）", Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.textBoxDestination.Location = new Point(12, 364);
            this.textBoxDestination.Size = new Size(480, 27);
            this.textBoxDestination.ReadOnly = true;
            this.textBoxDestination.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonDestination.Location = new Point(498, 362);
            this.buttonDestination.Size = new Size(90, 30);
            this.buttonDestination.Text = "参照...";
            this.buttonDestination.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonDestination.Click += (s, e) => this.SelectFolder(this.textBoxDestination, this.dataListDestination);
            this.dataListDestination.Location = new Point(12, 398);
            this.dataListDestination.Size = new Size(576, 240);
            this.dataListDestination.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.ultraGridLog.Location = new Point(600, 12);
            this.ultraGridLog.Size = new Size(388, 626);
            this.ultraGridLog.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.ultraGridLog.ReadOnly = true;
            this.ultraGridLog.RowHeadersVisible = false;
            this.ultraGridLog.AutoGenerateColumns = true;

            this.buttonExecute.Location = new Point(772, 652);
            this.buttonExecute.Size = new Size(105, 30);
            this.buttonExecute.Text = this.isBackup ? "バックアップ(&B)" : "リストア(&R)";
            this.buttonExecute.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonExecute.Click += (s, e) => this.Execute();
            this.buttonClose.Location = new Point(883, 652);
            this.buttonClose.Size = new Size(105, 30);
            this.buttonClose.Text = "閉じる(&C)";
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { labelSource, this.textBoxSource, this.buttonSource, this.dataListSource,
                labelDestination, this.textBoxDestination, this.buttonDestination, this.dataListDestination,
                this.ultraGridLog, this.buttonExecute, this.buttonClose });
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(1000, 700);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = this.isBackup ? "バックアップ" : "リストア";
            this.Name = "FormBackupBase";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLog)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only one side is filled from the setting; the other starts empty until the user
            // picks a folder, and Execute refuses to run while the destination is empty.
            string dataDirectory = ConfigManager.GetInstance().Setting.SelectDirectory;
            if (this.isBackup)
            {
                this.textBoxSource.Text = dataDirectory;
                this.dataListSource.DataDirectory = dataDirectory;
            }
            else
            {
                this.textBoxDestination.Text = dataDirectory;
                this.dataListDestination.DataDirectory = dataDirectory;
            }
            this.ultraGridLog.DataSource = this.backupDB.LOGLST;
            // The band's columns exist only once the grid is bound, so the headers are set after
            // DataSource.
            this.LogHeaderSet(this.ultraGridLog);
        }

        /// <summary>コピーするデータの一覧</summary>
        protected UserControlDataList GetDataListControl()
        {
            return this.dataListSource;
        }

        /// <summary>コピー先のデータの一覧</summary>
        protected UserControlDataList GetDataListControlStep3()
        {
            return this.dataListDestination;
        }

        /// <summary>
        /// 記録の表の列（見出し・表示）を設定します。
        /// </summary>
        protected virtual void LogHeaderSet(UltraGrid grid_)
        {
            ColumnsCollection columns = grid_.DisplayLayout.Bands[0].Columns;
            // Each pair is a column key and its caption; the pair's index becomes the column's
            // display position, so DATE comes first and RESULT last.
            string[,] headers = { { "DATE", "処理日時" }, { "KUBUN", "区分" }, { "NAME", "名称" }, { "EXT1", "" }, { "FILENAME", "ファイル名" }, { "RESULT", "結果" } };
            for (int i = 0; i < headers.GetLength(0); i++)
            {
                columns[headers[i, 0]].Header.Caption = headers[i, 1];
                columns[headers[i, 0]].Header.VisiblePosition = i;
            }
            // EXT1 has no caption and stays hidden here; overrides of LogHeaderSet and ExtLogSet
            // can show and fill it.
            columns["EXT1"].Hidden = true;
        }

        /// <summary>
        /// 記録の行に製品ごとの項目（EXT1）を設定します。
        /// </summary>
        protected virtual void ExtLogSet(BackupDB.LOGLSTRow row_, FendevioData fendevioData_)
        {
        }

        private void SelectFolder(TextBox textBox_, UserControlDataList list_)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog opens at the current path; cancelling leaves both the text box and
                // the list as they were.
                dialog.SelectedPath = textBox_.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox_.Text = dialog.SelectedPath;
                    list_.DataDirectory = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// 選んだデータをコピー先にコピーし、記録します。同じ名前のファイルがあれば上書きを確認します。
        /// </summary>
        private void Execute()
        {
            List<string> files = this.dataListSource.SelectDatas;
            string destination = this.textBoxDestination.Text;
            // The destination must be an existing folder and the source list must have at least
            // one selection.
            if (files.Count == 0 || string.IsNullOrEmpty(destination) || !Directory.Exists(destination))
            {
                MessageManager.SimpleMessageShow(this.Text, "コピーするデータとコピー先のフォルダを選択してください。", "");
                return;
            }
            foreach (string file in files)
            {
                // The target keeps the source file name, e.g. C:\Data\A.xml with destination
                // C:\Backup becomes C:\Backup\A.xml.
                string target = Path.Combine(destination, Path.GetFileName(file));
                // When the destination is the source folder the file would be copied onto itself;
                // comparing full paths without case catches this, and such a file gets no log row.
                if (string.Equals(Path.GetFullPath(target), Path.GetFullPath(file), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // Declining the overwrite skips the file without a log row.
                if (File.Exists(target) && MessageBox.Show(this, Path.GetFileName(target) + " は既にあります。上書きしますか？",
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    continue;
                }
                // GetData may give null; then NAME is left empty and ExtLogSet is not called.
                FendevioData data = this.dataListSource.GetData(file);
                BackupDB.LOGLSTRow row = this.backupDB.LOGLST.NewLOGLSTRow();
                // Stored as text in a year-first format, so the strings sort by time.
                row.DATE = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                row.KUBUN = this.isBackup ? "バックアップ" : "リストア";
                row.NAME = data == null ? "" : data.ItItem("X_TYOSYUGIMUSYANM");
                row.FILENAME = target;
                try
                {
                    // Overwriting is allowed because the target either did not exist or the user
                    // already agreed to replace it.
                    File.Copy(file, target, true);
                    row.RESULT = "正常終了";
                }
                catch (Exception ex)
                {
                    // A failed copy is recorded with its message and the loop goes on to the next
                    // file.
                    row.RESULT = "エラー：" + ex.Message;
                }
                if (data != null)
                {
                    this.ExtLogSet(row, data);
                }
                // Added only after EXT1 is filled, so the bound grid gets the finished row.
                this.backupDB.LOGLST.AddLOGLSTRow(row);
            }
            // Written once after the loop, including rows loaded at startup.
            this.SaveLog();
            this.dataListDestination.Redraw();
        }

        private void LoadLog()
        {
            try
            {
                // With no log file yet the data set simply starts empty.
                if (File.Exists(LogFilePath))
                {
                    this.backupDB.ReadXml(LogFilePath);
                }
            }
            catch (Exception)
            {
                // A file that cannot be read could leave part of its rows loaded, so the table is
                // emptied instead.
                this.backupDB.LOGLST.Clear();
            }
        }

        private void SaveLog()
        {
            try
            {
                // The folder under ApplicationData may not exist on first use; CreateDirectory
                // does nothing if it does.
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                // Write errors are caught and ignored; the grid still shows the new rows.
                this.backupDB.WriteXml(LogFilePath);
            }
            catch (Exception)
            {
            }
        }
    }
}
