/*
 * Dialog that reads or writes the My Number IDs of a MyNumberInputDialogHotei2 owner, which does
 * all the file work. The constructor lists only the report kinds the owner reports as having data,
 * preselects the owner's active tab and proposes a time-stamped file name. Changes to the
 * operation, format, report or all-reports box update which controls are enabled, and while output
 * is chosen they renew that name. OK either imports into the chosen kind, writes one file, or
 * writes one file per listed kind, and closes only once that work has gone through.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// マイナンバーの取込・出力ダイアログ。マイナンバー入力ダイアログの帳票（タブ）を選び、
    /// 氏名と番号のファイル（マイナンバーID(タブ)_年_月_日_時_分_秒.csv）を出力する（CSVDataOutput、すべての帳票は
    /// CSVDataOutputMatome）か、ファイルから取り込みます（InPutExecute）。
    /// </summary>
    public class FormMyNumberIO : FormDialogBaseHotei
    {
        /// <summary>
        /// Every import and export call goes through this owner.
        /// </summary>
        private readonly MyNumberInputDialogHotei2 owner;
        /// <summary>選べる帳票（行のある帳票だけ）</summary>
        private readonly List<MyNumberInputDialogHotei2.CSVTyohyo> kinds = new List<MyNumberInputDialogHotei2.CSVTyohyo>();

        /// <summary>
        /// Output and input share one group box, so checking one radio button clears the other. CSV
        /// and text share the other group box.
        /// </summary>
        private RadioButton radioButtonOutput;
        private RadioButton radioButtonInput;
        private ComboBox comboBoxTyohyo;
        private RadioButton radioButtonCSV;
        private RadioButton radioButtonText;
        private TextBox textBoxFileName;
        private Button buttonReference;
        private CheckBox checkBoxAll;

        public FormMyNumberIO(MyNumberInputDialogHotei2 owner_)
        {
            this.owner = owner_;
            InitializeComponent();

            string active = owner_.GetActiveTabpage();
            foreach (MyNumberInputDialogHotei2.CSVTyohyo kind in Enum.GetValues(typeof(MyNumberInputDialogHotei2.CSVTyohyo)))
            {
                // Kinds for which the owner has no output data are left out of both kinds and the
                // combo box.
                if (!owner_.IsOutPutData(kind))
                {
                    continue;
                }
                // kinds and the combo items are filled together, so a combo index is also an index
                // into kinds.
                this.kinds.Add(kind);
                this.comboBoxTyohyo.Items.Add(TabName(kind));
                if (TabName(kind) == active)
                {
                    // Selects the item just added, because its name matches the owner's active
                    // tab.
                    this.comboBoxTyohyo.SelectedIndex = this.comboBoxTyohyo.Items.Count - 1;
                }
            }
            // Falls back to the first listed kind when the active tab is not in the list.
            if (this.comboBoxTyohyo.SelectedIndex < 0 && this.comboBoxTyohyo.Items.Count > 0)
            {
                this.comboBoxTyohyo.SelectedIndex = 0;
            }
            // With no kinds listed, OK stays disabled.
            this.buttonOK.Enabled = this.kinds.Count > 0;
            this.SetDefaultFileName();
        }

        /// <summary>帳票の種類のタブの名前</summary>
        private static string TabName(MyNumberInputDialogHotei2.CSVTyohyo kind_)
        {
            // A member ending in _給与等 or _使用料 is shown with that suffix in full-width brackets,
            // matching the tab caption.
            return kind_.ToString().Replace("_給与等", "（給与等）").Replace("_使用料", "（使用料）");
        }

        /// <summary>
        /// False means the tab-separated text format.
        /// </summary>
        private bool IsCSV
        {
            get { return this.radioButtonCSV.Checked; }
        }

        /// <summary>
        /// 出力のファイル名の既定値：入出力のフォルダの「マイナンバーID(タブ)_年_月_日_時_分_秒」
        /// </summary>
        private void SetDefaultFileName()
        {
            if (this.comboBoxTyohyo.SelectedIndex < 0)
            {
                return;
            }
            string dir = ConfigManager.GetInstance().Setting.InputDirectory;
            // An unset or missing folder falls back to the user's Personal folder.
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            // The current tab name goes in brackets, followed by the local time as
            // yyyy_MM_dd_HH_mm_ss. The extension follows the chosen format.
            string name = string.Format("マイナンバーID({0})_{1}{2}",
                this.comboBoxTyohyo.Text, DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"), this.IsCSV ? ".csv" : ".txt");
            this.textBoxFileName.Text = Path.Combine(dir, name);
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            // Input has no CheckedChanged handler of its own. Checking it unchecks Output, which
            // raises this handler.
            this.checkBoxAll.Enabled = this.radioButtonOutput.Checked;
            // The report box is locked only while all-reports is both checked and usable.
            this.comboBoxTyohyo.Enabled = !(this.checkBoxAll.Checked && this.checkBoxAll.Enabled);
            // In input mode the typed path is kept rather than replaced by a generated name.
            if (this.radioButtonOutput.Checked)
            {
                this.SetDefaultFileName();
            }
        }

        private void buttonReference_Click(object sender, EventArgs e)
        {
            // A save dialog is used for output and an open dialog for input.
            FileDialog dialog = this.radioButtonOutput.Checked ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            using (dialog)
            {
                dialog.Filter = this.IsCSV ? "CSVファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*" : "テキストファイル (*.txt)|*.txt|すべてのファイル (*.*)|*.*";
                // Any path already entered seeds the dialog's folder and file name.
                if (this.textBoxFileName.Text != "")
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(this.textBoxFileName.Text);
                    dialog.FileName = Path.GetFileName(this.textBoxFileName.Text);
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.textBoxFileName.Text = dialog.FileName;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string fileName = this.textBoxFileName.Text.Trim();
            // An empty path or no selection does nothing, and the dialog stays open.
            if (fileName == "" || this.comboBoxTyohyo.SelectedIndex < 0)
            {
                return;
            }
            MyNumberInputDialogHotei2.CSVTyohyo kind = this.kinds[this.comboBoxTyohyo.SelectedIndex];
            string message = "";
            if (this.radioButtonInput.Checked)
            {
                // ファイルの検査・取込・完了の表示（HOTEI039/050/048）はダイアログが行う
                this.owner.InPutExecute(this.IsCSV, fileName, kind);
            }
            else if (this.checkBoxAll.Checked)
            {
                // 帳票ごとに「マイナンバーID(タブ)_年_月_日_時_分_秒」のファイルを出力する
                string dir = Path.GetDirectoryName(fileName);
                Dictionary<string, MyNumberInputDialogHotei2.CSVTyohyo> dic = new Dictionary<string, MyNumberInputDialogHotei2.CSVTyohyo>();
                // Each per-kind file name is made by swapping the current tab name in brackets for
                // that kind's name in the chosen file name.
                foreach (MyNumberInputDialogHotei2.CSVTyohyo each in this.kinds)
                {
                    dic.Add(Path.GetFileName(fileName).Replace("(" + this.comboBoxTyohyo.Text + ")", "(" + TabName(each) + ")"), each);
                }
                List<string> written = new List<string>();
                // written collects the names of the files actually saved. If nothing was saved,
                // the dialog stays open without a message.
                this.owner.CSVDataOutputMatome(dir, dic, ref message, this.IsCSV, true, written);
                if (written.Count == 0)
                {
                    return;
                }
                this.MessageManKobetu.MessageShow("HOTEI047", string.Join(Environment.NewLine, written.ToArray()), dir);
            }
            else
            {
                // The earlier write time is recorded, or DateTime.MinValue when the file does not
                // exist.
                DateTime before = File.Exists(fileName) ? File.GetLastWriteTime(fileName) : DateTime.MinValue;
                // Success needs a true result, a file that exists and a changed write time. An
                // untouched file therefore counts as not written.
                if (!this.owner.CSVDataOutput(fileName, kind, this.IsCSV, ref message, false)
                    || !File.Exists(fileName) || File.GetLastWriteTime(fileName) == before)
                {
                    return;
                }
                this.MessageManKobetu.MessageShow("HOTEI047", Path.GetFileName(fileName), Path.GetDirectoryName(fileName));
            }
            // buttonOK's DialogResult is None, so the dialog closes only through this line.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The controls are placed inside the base dialog's ultraGroupBox1. Labels and group boxes
        /// are locals, because nothing reads them later.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonOutput = new RadioButton();
            this.radioButtonInput = new RadioButton();
            this.comboBoxTyohyo = new ComboBox();
            this.radioButtonCSV = new RadioButton();
            this.radioButtonText = new RadioButton();
            this.textBoxFileName = new TextBox();
            this.buttonReference = new Button();
            this.checkBoxAll = new CheckBox();
            GroupBox groupBoxIO = new GroupBox();
            GroupBox groupBoxType = new GroupBox();
            Label labelTyohyo = new Label();
            Label labelFile = new Label();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBoxIO（処理）
            //
            groupBoxIO.Text = "処理";
            groupBoxIO.Location = new Point(16, 10);
            groupBoxIO.Size = new Size(200, 56);
            this.radioButtonOutput.Name = "radioButtonOutput";
            this.radioButtonOutput.Text = "出力(&O)";
            this.radioButtonOutput.Checked = true;
            this.radioButtonOutput.Location = new Point(14, 22);
            this.radioButtonOutput.Size = new Size(88, 24);
            this.radioButtonOutput.CheckedChanged += new EventHandler(this.Setting_Changed);
            this.radioButtonInput.Name = "radioButtonInput";
            this.radioButtonInput.Text = "取込(&I)";
            this.radioButtonInput.Location = new Point(104, 22);
            this.radioButtonInput.Size = new Size(88, 24);
            groupBoxIO.Controls.Add(this.radioButtonOutput);
            groupBoxIO.Controls.Add(this.radioButtonInput);
            //
            // groupBoxType（形式）
            //
            groupBoxType.Text = "形式";
            groupBoxType.Location = new Point(226, 10);
            groupBoxType.Size = new Size(386, 56);
            this.radioButtonCSV.Name = "radioButtonCSV";
            this.radioButtonCSV.Text = "CSV（カンマ区切り）";
            this.radioButtonCSV.Checked = true;
            this.radioButtonCSV.Location = new Point(14, 22);
            this.radioButtonCSV.Size = new Size(180, 24);
            this.radioButtonCSV.CheckedChanged += new EventHandler(this.Setting_Changed);
            this.radioButtonText.Name = "radioButtonText";
            this.radioButtonText.Text = "テキスト（タブ区切り）";
            this.radioButtonText.Location = new Point(196, 22);
            this.radioButtonText.Size = new Size(184, 24);
            groupBoxType.Controls.Add(this.radioButtonCSV);
            groupBoxType.Controls.Add(this.radioButtonText);
            //
            // 帳票
            //
            labelTyohyo.Text = "帳票";
            labelTyohyo.TextAlign = ContentAlignment.MiddleRight;
            labelTyohyo.Location = new Point(16, 80);
            labelTyohyo.Size = new Size(70, 24);
            this.comboBoxTyohyo.Name = "comboBoxTyohyo";
            this.comboBoxTyohyo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxTyohyo.Location = new Point(92, 80);
            this.comboBoxTyohyo.Size = new Size(200, 24);
            this.comboBoxTyohyo.SelectedIndexChanged += new EventHandler(this.Setting_Changed);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Text = "すべての帳票を出力する(&A)";
            this.checkBoxAll.Location = new Point(310, 80);
            this.checkBoxAll.Size = new Size(300, 24);
            this.checkBoxAll.CheckedChanged += new EventHandler(this.Setting_Changed);
            //
            // ファイル
            //
            labelFile.Text = "ファイル";
            labelFile.TextAlign = ContentAlignment.MiddleRight;
            labelFile.Location = new Point(16, 118);
            labelFile.Size = new Size(70, 24);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Location = new Point(92, 118);
            this.textBoxFileName.Size = new Size(420, 24);
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.Text = "参照(&R)...";
            this.buttonReference.Location = new Point(518, 116);
            this.buttonReference.Size = new Size(94, 28);
            this.buttonReference.Click += new EventHandler(this.buttonReference_Click);

            this.ultraGroupBox1.Controls.Add(groupBoxIO);
            this.ultraGroupBox1.Controls.Add(groupBoxType);
            this.ultraGroupBox1.Controls.Add(labelTyohyo);
            this.ultraGroupBox1.Controls.Add(this.comboBoxTyohyo);
            this.ultraGroupBox1.Controls.Add(this.checkBoxAll);
            this.ultraGroupBox1.Controls.Add(labelFile);
            this.ultraGroupBox1.Controls.Add(this.textBoxFileName);
            this.ultraGroupBox1.Controls.Add(this.buttonReference);
            //
            // buttonOK：実行してから閉じる
            //
            this.buttonOK.DialogResult = DialogResult.None;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // titleLabel
            //
            this.titleLabel.Text = "マイナンバーの取込・出力";
            //
            // FormMyNumberIO
            //
            this.ClientSize = new Size(630, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormMyNumberIO";
            this.Text = "マイナンバーの取込・出力";
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
