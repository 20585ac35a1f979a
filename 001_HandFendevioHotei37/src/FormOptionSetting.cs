/*
 * Shows the shared Setting object from ConfigManager in controls, then writes edited values back
 * into that same object when OK is clicked. The constructor builds the controls first and then
 * calls LoadSetting to fill them. buttonOK_Click reverses that mapping one field at a time, so the
 * two methods must be kept in step whenever a setting is added. Both folder buttons go through
 * SelectFolder to fill their own text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 設定（オプション）。ConfigManager.Setting の ツールチップ・テキスト入出力の文字コードとフォルダ・
    /// 自動計算の文字色・あて名の敬称・PDF の出力先 を編集します。
    /// OK で設定に書き込み、呼出し元（OptionFormShowProc）が保存して画面に反映します。
    /// </summary>
    public class FormOptionSetting : FormDialogBaseHotei
    {
        /// <summary>自動計算の文字色（LaColorIndex の順）</summary>
        private static readonly string[] COLOR_NAMES = { "青", "水色", "灰色", "茶色", "緑" };

        /// <summary>あて名の敬称（HoteiSetting.KeisyoType の順）</summary>
        private static readonly string[] KEISYO_NAMES = { "なし", "御中", "殿", "様" };

        private CheckBox checkBoxTooltip;
        private GroupBox groupBoxEncoding;
        private RadioButton radioButtonShiftJIS;
        private RadioButton radioButtonUTF8;
        private Label labelInputDirectory;
        private TextBox textBoxInputDirectory;
        private Button buttonInputDirectory;
        private Label labelColor;
        private ComboBox comboBoxColor;
        private Label labelKeisyo;
        private ComboBox comboBoxKeisyo;
        private Label labelPdfExportDirectory;
        private TextBox textBoxPdfExportDirectory;
        private Button buttonPdfExportDirectory;

        public FormOptionSetting()
        {
            InitializeComponent();
            LoadSetting();
        }

        private void InitializeComponent()
        {
            this.checkBoxTooltip = new CheckBox();
            this.groupBoxEncoding = new GroupBox();
            this.radioButtonShiftJIS = new RadioButton();
            this.radioButtonUTF8 = new RadioButton();
            this.labelInputDirectory = new Label();
            this.textBoxInputDirectory = new TextBox();
            this.buttonInputDirectory = new Button();
            this.labelColor = new Label();
            this.comboBoxColor = new ComboBox();
            this.labelKeisyo = new Label();
            this.comboBoxKeisyo = new ComboBox();
            this.labelPdfExportDirectory = new Label();
            this.textBoxPdfExportDirectory = new TextBox();
            this.buttonPdfExportDirectory = new Button();
            this.ultraGroupBox1.SuspendLayout();
            this.groupBoxEncoding.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxTooltip
            // 
            this.checkBoxTooltip.AutoSize = true;
            this.checkBoxTooltip.Location = new Point(16, 16);
            this.checkBoxTooltip.Name = "checkBoxTooltip";
            this.checkBoxTooltip.TabIndex = 0;
            this.checkBoxTooltip.Text = "ツールチップを表示する";
            // 
            // groupBoxEncoding
            // 
            this.groupBoxEncoding.Controls.Add(this.radioButtonShiftJIS);
            this.groupBoxEncoding.Controls.Add(this.radioButtonUTF8);
            this.groupBoxEncoding.Location = new Point(16, 48);
            this.groupBoxEncoding.Name = "groupBoxEncoding";
            this.groupBoxEncoding.Size = new Size(448, 56);
            this.groupBoxEncoding.TabIndex = 1;
            this.groupBoxEncoding.TabStop = false;
            this.groupBoxEncoding.Text = "テキスト入出力の文字コード";
            // 
            // radioButtonShiftJIS
            // 
            this.radioButtonShiftJIS.AutoSize = true;
            this.radioButtonShiftJIS.Location = new Point(16, 24);
            this.radioButtonShiftJIS.Name = "radioButtonShiftJIS";
            this.radioButtonShiftJIS.TabIndex = 0;
            this.radioButtonShiftJIS.Text = "Shift_JIS";
            // 
            // radioButtonUTF8
            // 
            this.radioButtonUTF8.AutoSize = true;
            this.radioButtonUTF8.Location = new Point(160, 24);
            this.radioButtonUTF8.Name = "radioButtonUTF8";
            this.radioButtonUTF8.TabIndex = 1;
            this.radioButtonUTF8.Text = "UTF-8";
            // 
            // labelInputDirectory
            // 
            this.labelInputDirectory.AutoSize = true;
            this.labelInputDirectory.Location = new Point(16, 116);
            this.labelInputDirectory.Name = "labelInputDirectory";
            this.labelInputDirectory.Text = "テキスト入出力のフォルダ";
            // 
            // textBoxInputDirectory
            // 
            this.textBoxInputDirectory.Location = new Point(16, 140);
            this.textBoxInputDirectory.Name = "textBoxInputDirectory";
            this.textBoxInputDirectory.Size = new Size(360, 27);
            this.textBoxInputDirectory.TabIndex = 2;
            // 
            // buttonInputDirectory
            // 
            this.buttonInputDirectory.Location = new Point(384, 139);
            this.buttonInputDirectory.Name = "buttonInputDirectory";
            this.buttonInputDirectory.Size = new Size(80, 29);
            this.buttonInputDirectory.TabIndex = 3;
            this.buttonInputDirectory.Text = "参照...";
            this.buttonInputDirectory.Click += new EventHandler(this.buttonInputDirectory_Click);
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new Point(16, 184);
            this.labelColor.Name = "labelColor";
            this.labelColor.Text = "自動計算された項目の文字色";
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxColor.Items.AddRange(COLOR_NAMES);
            this.comboBoxColor.Location = new Point(264, 180);
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.Size = new Size(200, 27);
            this.comboBoxColor.TabIndex = 4;
            // 
            // labelKeisyo
            // 
            this.labelKeisyo.AutoSize = true;
            this.labelKeisyo.Location = new Point(16, 220);
            this.labelKeisyo.Name = "labelKeisyo";
            this.labelKeisyo.Text = "あて名の敬称";
            // 
            // comboBoxKeisyo
            // 
            this.comboBoxKeisyo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxKeisyo.Items.AddRange(KEISYO_NAMES);
            this.comboBoxKeisyo.Location = new Point(264, 216);
            this.comboBoxKeisyo.Name = "comboBoxKeisyo";
            this.comboBoxKeisyo.Size = new Size(200, 27);
            this.comboBoxKeisyo.TabIndex = 5;
            // 
            // labelPdfExportDirectory
            // 
            this.labelPdfExportDirectory.AutoSize = true;
            this.labelPdfExportDirectory.Location = new Point(16, 256);
            this.labelPdfExportDirectory.Name = "labelPdfExportDirectory";
            this.labelPdfExportDirectory.Text = "PDFの出力先フォルダ";
            // 
            // textBoxPdfExportDirectory
            // 
            this.textBoxPdfExportDirectory.Location = new Point(16, 280);
            this.textBoxPdfExportDirectory.Name = "textBoxPdfExportDirectory";
            this.textBoxPdfExportDirectory.Size = new Size(360, 27);
            this.textBoxPdfExportDirectory.TabIndex = 6;
            // 
            // buttonPdfExportDirectory
            // 
            this.buttonPdfExportDirectory.Location = new Point(384, 279);
            this.buttonPdfExportDirectory.Name = "buttonPdfExportDirectory";
            this.buttonPdfExportDirectory.Size = new Size(80, 29);
            this.buttonPdfExportDirectory.TabIndex = 7;
            this.buttonPdfExportDirectory.Text = "参照...";
            this.buttonPdfExportDirectory.Click += new EventHandler(this.buttonPdfExportDirectory_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.checkBoxTooltip);
            this.ultraGroupBox1.Controls.Add(this.groupBoxEncoding);
            this.ultraGroupBox1.Controls.Add(this.labelInputDirectory);
            this.ultraGroupBox1.Controls.Add(this.textBoxInputDirectory);
            this.ultraGroupBox1.Controls.Add(this.buttonInputDirectory);
            this.ultraGroupBox1.Controls.Add(this.labelColor);
            this.ultraGroupBox1.Controls.Add(this.comboBoxColor);
            this.ultraGroupBox1.Controls.Add(this.labelKeisyo);
            this.ultraGroupBox1.Controls.Add(this.comboBoxKeisyo);
            this.ultraGroupBox1.Controls.Add(this.labelPdfExportDirectory);
            this.ultraGroupBox1.Controls.Add(this.textBoxPdfExportDirectory);
            this.ultraGroupBox1.Controls.Add(this.buttonPdfExportDirectory);
            // 
            // buttonOK
            // 
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.Text = "設定";
            // 
            // FormOptionSetting
            // 
            this.ClientSize = new Size(480, 420);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormOptionSetting";
            this.Text = "設定";
            this.groupBoxEncoding.ResumeLayout(false);
            this.groupBoxEncoding.PerformLayout();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 設定の値を画面に表示します。
        /// </summary>
        private void LoadSetting()
        {
            Setting setting = ConfigManager.GetInstance().Setting;
            this.checkBoxTooltip.Checked = setting.IsTooltipShow;
            // TextEncoding 1 shows as UTF-8. Any other value, even an unexpected one such as 5,
            // shows as Shift_JIS, and pressing OK then stores 0.
            this.radioButtonUTF8.Checked = setting.TextEncoding == 1;
            this.radioButtonShiftJIS.Checked = setting.TextEncoding != 1;
            this.textBoxInputDirectory.Text = setting.InputDirectory;
            int color = (int)setting.ColorIndex;
            // The combo index equals the LaColorIndex value. A value outside 0..4 falls back to
            // the first entry, so 7 shows 青 and OK then writes 0.
            this.comboBoxColor.SelectedIndex = (color >= 0 && color < COLOR_NAMES.Length) ? color : 0;
            int keisyo = setting.HoteiSetting.Keisyo;
            // The honorific uses the same range guard, but for 0..3 (four names). An out-of-range
            // value displays the first entry and is saved back as 0 on OK.
            this.comboBoxKeisyo.SelectedIndex = (keisyo >= 0 && keisyo < KEISYO_NAMES.Length) ? keisyo : 0;
            this.textBoxPdfExportDirectory.Text = setting.HoteiSetting.PdfExportDirectory;
        }

        /// <summary>
        /// OK：画面の値を設定に書き込みます（保存は呼出し元）。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This only changes the in-memory object that LoadSetting read from. Cancel leaves it
            // untouched because this handler does not run.
            Setting setting = ConfigManager.GetInstance().Setting;
            setting.IsTooltipShow = this.checkBoxTooltip.Checked;
            setting.TextEncoding = this.radioButtonUTF8.Checked ? 1 : 0;
            setting.InputDirectory = this.textBoxInputDirectory.Text;
            // SelectedIndex is cast straight to the enum, so the order of COLOR_NAMES must match
            // the LaColorIndex numbering. LoadSetting always selects an index, so -1 does not
            // reach this line.
            setting.ColorIndex = (LaColorIndex)this.comboBoxColor.SelectedIndex;
            setting.HoteiSetting.Keisyo = this.comboBoxKeisyo.SelectedIndex;
            setting.HoteiSetting.PdfExportDirectory = this.textBoxPdfExportDirectory.Text;
        }

        private void buttonInputDirectory_Click(object sender, EventArgs e)
        {
            SelectFolder(this.textBoxInputDirectory);
        }

        private void buttonPdfExportDirectory_Click(object sender, EventArgs e)
        {
            SelectFolder(this.textBoxPdfExportDirectory);
        }

        /// <summary>
        /// フォルダを選んでテキストボックスに入れます。
        /// </summary>
        private void SelectFolder(TextBox textBox_)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser starts at the folder already typed in the box. If the dialog is
                // cancelled, the text is left as it was.
                dialog.SelectedPath = textBox_.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBox_.Text = dialog.SelectedPath;
                }
            }
        }

        protected override void buttonHelp_Click(object sender, EventArgs e)
        {
            HoteiHelp.HelpMain(this.Name, 0, 1);
        }
    }
}
