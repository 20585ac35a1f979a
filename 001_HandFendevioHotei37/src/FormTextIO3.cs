/*
 * Lets the user configure and run a text-file import. Choosing files, the format, the encoding or
 * the pattern re-reads the files into the TextImportManager tables and redraws the preview and the
 * grid that maps items to columns. Settings live in ImportManager.ImportPatern: PatternFromScreen
 * and MappingFromScreen copy the screen into it, and LoadPattern and RefreshMapping copy it back.
 * The isSetting flag stops control events from feeding back while the code itself updates
 * controls. Execute checks the required items, chooses the key columns, runs ImportClass, then
 * stores the pattern number and the same-person choice in the data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// テキストファイルの読込（社員情報・市町村情報・受給者情報・不動産情報・給与データ・賞与データ・支払毎入力）。
    /// ファイル（給与・賞与は支給月ごとに複数）と形式・文字コードを選び、パターン（TextImportManager / ConfigManager の
    /// HoteiImportPattern）で項目と列を対応させ、内容を確かめて ImportClass で読み込みます。
    /// 読み込んだら IsCalc が true になります（呼出し元が再計算します）。
    /// </summary>
    public class FormTextIO3 : FormDialogBaseHotei
    {
        private DataManager D;
        /// <summary>
        /// Used only at the end of Execute, to redraw child windows when it is a FormMainBase.
        /// </summary>
        private object Sender;
        private TextImportManager.InputType Type;
        /// <summary>パターン・列の対応・読み込んだ表（ImportClass に渡す）</summary>
        private TextImportManager ImportManager;
        /// <summary>読み込むファイルと支給月（給与・賞与は 0 = １月分 … の列のずれ）</summary>
        private List<string> Files = new List<string>();
        /// <summary>
        /// Parallel to Files, index by index. Each entry indexes KYUYO_MONTHS or SYOYO_MONTHS.
        /// </summary>
        private List<int> FilesMonth = new List<int>();

        /// <summary>
        /// 13 entries, so payroll month indexes run from 0 to 12. December has two entries.
        /// </summary>
        private static readonly string[] KYUYO_MONTHS = { "１月分", "２月分", "３月分", "４月分", "５月分", "６月分", "７月分", "８月分", "９月分", "１０月分", "１１月分", "１２月分１回目", "１２月分２回目" };
        private static readonly string[] SYOYO_MONTHS = { "賞与１回目", "賞与２回目", "賞与３回目", "賞与４回目", "賞与５回目" };

        private DataGridView gridFiles;
        private Button buttonFile;
        private RadioButton rdoCSV, rdoText, rdoSameNoName, rdoSameName;
        private ComboBox comboEncoding, comboPattern, comboShimei, comboFurigana, comboAddress, comboYubin, comboDate, comboDate2;
        private CheckBox chkConvertWareki, chkGokei, chkDelete;
        private NumericUpDown numTitleRow, numStartRow;
        private TextBox textPatternName;
        private Button buttonSavePattern;
        private DataGridView gridMapping, gridPreview;
        /// <summary>
        /// While true, the event handlers built in InitializeComponent ignore changes, and
        /// ReadFiles skips RefreshMapping.
        /// </summary>
        private bool isSetting = false;

        /// <summary>読込を行った（再計算が必要）か</summary>
        public bool IsCalc { get; private set; }

        /// <param name="type_">読み込むデータの種類</param>
        /// <param name="D_">データ</param>
        /// <param name="M_">メッセージ</param>
        /// <param name="sender_">呼出し元（メイン画面）</param>
        public FormTextIO3(TextImportManager.InputType type_, DataManager D_, Hand.Fendevio.FendevioCommon2.MessageManager M_, object sender_)
        {
            D = D_;
            Type = type_;
            Sender = sender_;
            // If M_ is not the MahoujinCommon2 type, or is null, the data's own MessageManKobetu
            // is used.
            MessageMan = (M_ as Hand.Fendevio.MahoujinCommon2.MessageManager) ?? D_.MessageManKobetu;
            InitializeComponent();

            // Setting the controls below raises their change events. With isSetting on, those
            // events do not reload or re-read before the manager and the pattern names exist.
            isSetting = true;
            bool isSamePerson = Type == TextImportManager.InputType.社員情報 || Type == TextImportManager.InputType.給与データ || Type == TextImportManager.InputType.賞与データ;
            // The same-person choice applies only to employee, salary and bonus imports. For the
            // other types, 社員No.と氏名 stays checked and both buttons are disabled.
            rdoSameName.Checked = isSamePerson && D[TextImportManager.TSAMEPERSONJUDGE].I == (int)TextImportManager.SamePersonJudgeType.氏名のみ;
            rdoSameNoName.Checked = !rdoSameName.Checked;
            rdoSameNoName.Enabled = rdoSameName.Enabled = isSamePerson;
            // A stored encoding of 1 selects UTF-8. Any other value selects Shift_JIS.
            comboEncoding.SelectedIndex = ConfigManager.GetInstance().Setting.TextEncoding == 1 ? 1 : 0;
            // Item 0 is 指定しない, followed by 6 pattern slots for salary and bonus imports or 3 for
            // the others. The slot texts are filled by SetPatternNames.
            int patterns = (Type == TextImportManager.InputType.給与データ || Type == TextImportManager.InputType.賞与データ) ? 6 : 3;
            comboPattern.Items.Add("指定しない");
            for (int i = 1; i <= patterns; i++) { comboPattern.Items.Add(""); }
            // Must come before SetPatternNames, which reads through ImportManager. Its ReadFiles
            // call finds no files yet and leaves an empty table.
            CreateImportManager();
            SetPatternNames();
            int pattern = D[GetPatternKey()].I;
            // A stored pattern number outside 0 to the slot count falls back to 0.
            comboPattern.SelectedIndex = (pattern >= 0 && pattern <= patterns) ? pattern : 0;
            chkDelete.Enabled = Type == TextImportManager.InputType.支払毎入力;
            buttonOK.Enabled = !D.IsReadOnly;
            isSetting = false;
            // Called after isSetting is cleared, because setting SelectedIndex above did not
            // trigger LoadPattern.
            LoadPattern();
        }

        #region 画面

        /// <summary>
        /// buttonOK has DialogResult None, so the form closes only when buttonOK_Click sets OK
        /// after a successful Execute. Changing the encoding saves it to the config and re-reads
        /// the files. Format combos and the title row rewrite the pattern and rebuild the mapping,
        /// because they change which items are shown. The start row only updates the pattern.
        /// gridMapping commits a combo edit as soon as the cell is dirty, so CellValueChanged and
        /// MappingFromScreen run on each selection rather than when the cell is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "FormTextIO3";
            this.Text = "テキストファイルの読込";
            this.titleLabel.Text = this.Text;
            this.ClientSize = new Size(880, 700);
            this.MinimumSize = new Size(700, 560);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.SuspendLayout();
            this.buttonOK.Text = "読込(&O)";
            this.buttonOK.DialogResult = DialogResult.None;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonOK.Left = this.ultraGroupBox7.Width - 228;
            this.buttonCancel.Left = this.ultraGroupBox7.Width - 117;

            // ファイル（給与・賞与は支給月の列を付ける）
            AddLabel("読込ファイル", 12, 10);
            gridFiles = NewGrid("gridFiles", new Rectangle(110, 8, 620, 66));
            gridFiles.Columns.Add("colMonth", "支給月");
            gridFiles.Columns.Add("colFile", "ファイル");
            gridFiles.Columns[0].Width = 110;
            gridFiles.Columns[0].Visible = Type == TextImportManager.InputType.給与データ || Type == TextImportManager.InputType.賞与データ;
            gridFiles.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            buttonFile = new Button { Name = "buttonFile", Text = "参照(&R)...", Location = new Point(740, 8), Size = new Size(110, 28), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonFile.Click += (s, e) => SelectFiles();
            this.ultraGroupBox1.Controls.Add(buttonFile);

            // 形式・文字コード
            AddLabel("形式", 12, 84);
            rdoCSV = new RadioButton { Name = "rdoCSV", Text = "CSV（カンマ区切り）", Location = new Point(110, 82), Size = new Size(160, 22), Checked = true };
            rdoText = new RadioButton { Name = "rdoText", Text = "テキスト（タブ区切り）", Location = new Point(275, 82), Size = new Size(170, 22) };
            AddRadioGroup(rdoCSV, rdoText);
            AddLabel("文字コード", 470, 84);
            comboEncoding = AddCombo("comboEncoding", 560, 82, 130, "Shift_JIS", "UTF-8");
            comboEncoding.SelectedIndexChanged += (s, e) => { if (!isSetting) { ConfigManager.GetInstance().Setting.TextEncoding = comboEncoding.SelectedIndex; ReadFiles(); } };

            // パターン
            AddLabel("パターン", 12, 116);
            comboPattern = AddCombo("comboPattern", 110, 114, 220);
            comboPattern.SelectedIndexChanged += (s, e) => { if (!isSetting) { LoadPattern(); } };
            AddLabel("名前", 345, 116);
            textPatternName = new TextBox { Name = "textPatternName", Location = new Point(400, 114), Size = new Size(170, 22) };
            this.ultraGroupBox1.Controls.Add(textPatternName);
            buttonSavePattern = new Button { Name = "buttonSavePattern", Text = "パターンに保存(&S)", Location = new Point(580, 112), Size = new Size(150, 28) };
            buttonSavePattern.Click += (s, e) => SavePattern();
            this.ultraGroupBox1.Controls.Add(buttonSavePattern);

            // 同一人物の判断・行
            AddLabel("同一人物", 12, 148);
            rdoSameNoName = new RadioButton { Name = "rdoSameNoName", Text = "社員No.と氏名で判断", Location = new Point(110, 146), Size = new Size(160, 22) };
            rdoSameName = new RadioButton { Name = "rdoSameName", Text = "氏名のみで判断", Location = new Point(275, 146), Size = new Size(140, 22) };
            rdoSameName.CheckedChanged += (s, e) => { if (!isSetting) { CreateImportManager(); RefreshMapping(); } };
            AddRadioGroup(rdoSameNoName, rdoSameName);
            AddLabel("見出しの行", 430, 148);
            numTitleRow = new NumericUpDown { Name = "numTitleRow", Location = new Point(520, 146), Size = new Size(50, 22), Maximum = 99 };
            AddLabel("読込開始行", 585, 148);
            numStartRow = new NumericUpDown { Name = "numStartRow", Location = new Point(675, 146), Size = new Size(50, 22), Minimum = 1, Maximum = 99 };
            this.ultraGroupBox1.Controls.Add(numTitleRow);
            this.ultraGroupBox1.Controls.Add(numStartRow);
            chkGokei = new CheckBox { Name = "chkGokei", Text = "最終行は合計行", Location = new Point(740, 146), Size = new Size(130, 22) };
            this.ultraGroupBox1.Controls.Add(chkGokei);

            // 書式（パターンの Shimei・Furigana・Address・Yubin・Date・ConvertWareki・Date2）
            comboShimei = AddOption("comboShimei", "氏名", 12, 180, "１つの列", "姓と名の列");
            comboFurigana = AddOption("comboFurigana", "氏名(カナ)", 222, 180, "１つの列", "姓と名の列");
            comboAddress = AddOption("comboAddress", "住所", 432, 180, "１つの列", "上段と下段の列");
            comboYubin = AddOption("comboYubin", "郵便番号", 642, 180, "1230001", "123-0001", "前と後の列");
            comboDate = AddOption("comboDate", "日付", 12, 210, "平成8年4月1日", "平080401", "H08/04/01", "1996/04/01");
            chkConvertWareki = new CheckBox { Name = "chkConvertWareki", Text = "西暦を和暦に変換", Location = new Point(222, 208), Size = new Size(160, 22) };
            this.ultraGroupBox1.Controls.Add(chkConvertWareki);
            comboDate2 = AddOption("comboDate2", "支払月日", 432, 210, "4月1日", "04/01");
            chkDelete = new CheckBox { Name = "chkDelete", Text = "登録済の明細を削除して読込", Location = new Point(642, 208), Size = new Size(220, 22) };
            this.ultraGroupBox1.Controls.Add(chkDelete);
            numTitleRow.ValueChanged += (s, e) => { if (!isSetting) { PatternFromScreen(); RefreshMapping(); } };
            numStartRow.ValueChanged += (s, e) => { if (!isSetting) { PatternFromScreen(); } };

            // 項目と列の対応・プレビュー
            AddLabel("項目と列の対応（※は必須）", 12, 242);
            gridMapping = NewGrid("gridMapping", new Rectangle(12, 262, 330, 330));
            gridMapping.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            gridMapping.Columns.Add("colItem", "項目");
            gridMapping.Columns.Add(new DataGridViewComboBoxColumn { Name = "colColumn", HeaderText = "列", FlatStyle = FlatStyle.Flat });
            gridMapping.Columns[0].ReadOnly = true;
            gridMapping.Columns[0].Width = 150;
            gridMapping.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gridMapping.CurrentCellDirtyStateChanged += (s, e) => { if (gridMapping.IsCurrentCellDirty) { gridMapping.CommitEdit(DataGridViewDataErrorContexts.Commit); } };
            gridMapping.CellValueChanged += (s, e) => { if (!isSetting && e.RowIndex >= 0) { MappingFromScreen(); } };
            AddLabel("ファイルの内容", 352, 242);
            gridPreview = NewGrid("gridPreview", new Rectangle(352, 262, 510, 330));
            gridPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridPreview.ReadOnly = true;
            this.ResumeLayout(false);
        }

        private void AddLabel(string text_, int x_, int y_)
        {
            // The 2-pixel offset lines a label's text up with the control placed at the same y.
            this.ultraGroupBox1.Controls.Add(new Label { Text = text_, Location = new Point(x_, y_ + 2), AutoSize = true });
        }

        /// <summary>ラジオボタンの組を別々のパネルに置きます（同じ入れ物の中では一組になるため）</summary>
        private void AddRadioGroup(RadioButton first_, RadioButton second_)
        {
            // Moves both buttons into a panel and makes their positions panel-relative. For
            // example, rdoCSV at x 110 and rdoText at x 275 with width 170 give a panel at x 110
            // that is 335 wide, with rdoText at x 165.
            Panel panel = new Panel { Location = first_.Location, Size = new Size(second_.Right - first_.Left, first_.Height) };
            second_.Left -= first_.Left;
            first_.Location = new Point(0, 0);
            second_.Top = 0;
            panel.Controls.Add(first_);
            panel.Controls.Add(second_);
            this.ultraGroupBox1.Controls.Add(panel);
        }

        private ComboBox AddCombo(string name_, int x_, int y_, int width_, params string[] items_)
        {
            // DropDownList allows only the listed items, so SelectedIndex is -1 or a valid index.
            ComboBox combo = new ComboBox { Name = name_, Location = new Point(x_, y_), Size = new Size(width_, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(items_);
            this.ultraGroupBox1.Controls.Add(combo);
            return combo;
        }

        private ComboBox AddOption(string name_, string label_, int x_, int y_, params string[] items_)
        {
            AddLabel(label_, x_, y_);
            // The combo sits 80 pixels right of its label and 2 pixels higher. Each change copies
            // the screen into the pattern and rebuilds the mapping.
            ComboBox combo = AddCombo(name_, x_ + 80, y_ - 2, 115, items_);
            combo.SelectedIndexChanged += (s, e) => { if (!isSetting) { PatternFromScreen(); RefreshMapping(); } };
            return combo;
        }

        private DataGridView NewGrid(string name_, Rectangle bounds_)
        {
            DataGridView grid = new DataGridView
            {
                Name = name_, Bounds = bounds_, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
            };
            this.ultraGroupBox1.Controls.Add(grid);
            return grid;
        }

        #endregion

        #region パターン

        /// <summary>同一人物の判断に合わせて TextImportManager を作り直します（必須項目が変わるため）</summary>
        private void CreateImportManager()
        {
            // A new manager is needed because the same-person type is given to the constructor.
            // The pattern number and the pattern object are carried over from the old manager, so
            // edits on screen are kept.
            TextImportManager old = ImportManager;
            ImportManager = new TextImportManager(D["KKIHON_T_1_1_21"].I,
                rdoSameName.Checked ? TextImportManager.SamePersonJudgeType.氏名のみ : TextImportManager.SamePersonJudgeType.社員Noと氏名);
            ImportManager.ImportType = Type;
            if (old != null)
            {
                // 画面で変えたパターンはそのまま引き継ぐ
                ImportManager.InputPatern = old.InputPatern;
                ImportManager.ImportPatern = old.ImportPatern;
            }
            // The new manager starts without tables, so the chosen files are read again.
            ReadFiles();
        }

        /// <summary>種類ごとの「選んだパターン」の項目</summary>
        private string GetPatternKey()
        {
            // 社員情報, and any type not listed, uses TSYAIN.
            switch (Type)
            {
                case TextImportManager.InputType.市町村情報: return TextImportManager.TSITYO;
                case TextImportManager.InputType.受給者情報: return TextImportManager.TJUKYU;
                case TextImportManager.InputType.不動産情報: return TextImportManager.TFUDOU;
                case TextImportManager.InputType.給与データ: return TextImportManager.TKYUYO;
                case TextImportManager.InputType.賞与データ: return TextImportManager.TSYOYO;
                case TextImportManager.InputType.支払毎入力: return TextImportManager.GOTRAN;
                default: return TextImportManager.TSYAIN;
            }
        }

        private void SetPatternNames()
        {
            // Switches InputPatern to each slot in turn to read that slot's saved pattern, then
            // restores it. For example, slot 2 saved as "A" shows as "パターン2：A".
            int save = ImportManager.InputPatern;
            for (int i = 1; i < comboPattern.Items.Count; i++)
            {
                ImportManager.InputPatern = i;
                HoteiImportPattern p = ImportManager.GetConfigImportPatern();
                comboPattern.Items[i] = "パターン" + i + (p.IsEmpty ? "（未登録）" : "：" + p.PaternName);
            }
            ImportManager.InputPatern = save;
        }

        /// <summary>選んだパターンを読み込み、画面に出します</summary>
        private void LoadPattern()
        {
            // A SelectedIndex of -1 is treated as 0, 指定しない.
            ImportManager.InputPatern = Math.Max(0, comboPattern.SelectedIndex);
            ImportManager.LoadConfig();
            HoteiImportPattern p = ImportManager.ImportPatern;
            if (p.IsEmpty)
            {
                // 未登録のパターンは１行目を見出し、２行目から読込
                p.TitleRowIndex = 1;
                // StartRowIndex is zero-based, so 1 means the second row, shown as 2 in
                // numStartRow.
                p.StartRowIndex = 1;
            }
            isSetting = true;
            textPatternName.Text = p.PaternName;
            // Values are clamped to each control's range, because NumericUpDown.Value throws when
            // given a value outside Minimum and Maximum. TitleRowIndex is one-based, and 0 means
            // there is no title row.
            numTitleRow.Value = Math.Max(0, Math.Min(99, p.TitleRowIndex));
            numStartRow.Value = Math.Max(1, Math.Min(99, p.StartRowIndex + 1));
            chkGokei.Checked = p.IsGokeiRow;
            SetIndex(comboShimei, p.Shimei);
            SetIndex(comboFurigana, p.Furigana);
            SetIndex(comboAddress, p.Address);
            SetIndex(comboYubin, p.Yubin);
            SetIndex(comboDate, p.Date);
            SetIndex(comboDate2, p.Date2);
            chkConvertWareki.Checked = p.ConvertWareki == 1;
            isSetting = false;
            // Called after isSetting is cleared, so the mapping grid is rebuilt for the loaded
            // pattern.
            RefreshMapping();
        }

        private static void SetIndex(ComboBox combo_, int index_)
        {
            // A stored index outside the combo's items falls back to 0.
            combo_.SelectedIndex = (index_ >= 0 && index_ < combo_.Items.Count) ? index_ : 0;
        }

        /// <summary>画面の書式・行をパターンに写します</summary>
        private void PatternFromScreen()
        {
            HoteiImportPattern p = ImportManager.ImportPatern;
            p.PaternName = textPatternName.Text;
            p.TitleRowIndex = (int)numTitleRow.Value;
            // Reverses the +1 in LoadPattern: a screen value of 2 is stored as 1.
            p.StartRowIndex = (int)numStartRow.Value - 1;
            p.IsGokeiRow = chkGokei.Checked;
            // Turns a -1 selection into 0.
            p.Shimei = Math.Max(0, comboShimei.SelectedIndex);
            p.Furigana = Math.Max(0, comboFurigana.SelectedIndex);
            p.Address = Math.Max(0, comboAddress.SelectedIndex);
            p.Yubin = Math.Max(0, comboYubin.SelectedIndex);
            p.Date = Math.Max(0, comboDate.SelectedIndex);
            p.Date2 = Math.Max(0, comboDate2.SelectedIndex);
            p.ConvertWareki = chkConvertWareki.Checked ? 1 : 0;
        }

        /// <summary>画面のパターンを選んでいる番号に保存します</summary>
        private void SavePattern()
        {
            // Slot 0, 指定しない, cannot be saved.
            if (comboPattern.SelectedIndex <= 0) { return; }
            PatternFromScreen();
            MappingFromScreen();
            // The pattern is saved through ImportManager, and then the whole config is written to
            // storage.
            ImportManager.SaveConfig(null);
            ConfigManager.GetInstance().Save();
            // Only the item texts change, so any change event from comboPattern during the rename
            // is ignored and the pattern is not reloaded.
            isSetting = true;
            SetPatternNames();
            isSetting = false;
        }

        /// <summary>ファイルの列の名前（見出しの行があればその値）</summary>
        private string GetColumnTitle(int column_)
        {
            DataTable table = ImportManager.ImportTable;
            // Converts the one-based title row to a table row index. For example, TitleRowIndex 1
            // with "氏名" in column 3 gives "列3：氏名". Without a title row the result is "列3".
            int titleRow = ImportManager.ImportPatern.TitleRowIndex - 1;
            string title = "列" + column_;
            if (titleRow >= 0 && titleRow < table.Rows.Count && column_ < table.Columns.Count)
            {
                title += "：" + table.Rows[titleRow][column_].ToString();
            }
            return title;
        }

        /// <summary>
        /// 項目と列の対応を表示し直します。非表示の項目（書式で使わない欄）は対応から外します。
        /// 対応が空のときは、見出しが項目名と同じ列を対応させます。
        /// </summary>
        private void RefreshMapping()
        {
            string[,] items = ImportManager.ImportItems;
            int itemCount = items.GetLength(0);
            // IsHiddenRow が氏名の必須を切り替えるので、先に全項目を問い合わせる
            bool[] hidden = new bool[itemCount];
            // Items with an empty key or that IsHiddenRow reports are left out of the grid and of
            // the required-item check.
            for (int i = 0; i < itemCount; i++) { hidden[i] = items[i, 0] == "" || ImportManager.IsHiddenRow(i); }

            DataTable table = ImportManager.ImportTable;
            // Entry 0 is a blank meaning "not mapped". The list index equals the table column
            // index, starting at 1.
            List<string> columns = new List<string> { "" };
            for (int c = 1; c < table.Columns.Count; c++) { columns.Add(GetColumnTitle(c)); }

            MappingItems mapping = ImportManager.ImportPatern.MappingData;
            // Auto-mapping runs only when nothing is mapped and a title row exists. It takes the
            // first column whose title ends with "：" plus the item name, so "氏名" matches "列2：氏名".
            if (mapping.Items.Count == 0 && ImportManager.ImportPatern.TitleRowIndex > 0)
            {
                for (int i = 0; i < itemCount; i++)
                {
                    // The !hidden[i] condition skips hidden items entirely.
                    for (int c = 1; c < columns.Count && !hidden[i]; c++)
                    {
                        if (columns[c].EndsWith("：" + items[i, 1]))
                        {
                            mapping.Items.Add(new MappingItem(i, c, columns[c]));
                            break;
                        }
                    }
                }
            }

            isSetting = true;
            gridMapping.Rows.Clear();
            DataGridViewComboBoxColumn colColumn = (DataGridViewComboBoxColumn)gridMapping.Columns[1];
            colColumn.Items.Clear();
            foreach (string c in columns) { colColumn.Items.Add(c); }
            for (int i = 0; i < itemCount; i++)
            {
                if (hidden[i]) { continue; }
                int columnIndex = -1;
                foreach (MappingItem m in mapping.Items)
                {
                    if (m.Index == i) { columnIndex = m.ColumnIndex; break; }
                }
                // Required items, with "true" in column 2, get a trailing ※. A mapped column
                // outside the current column list shows as blank.
                int r = gridMapping.Rows.Add(items[i, 1] + (items[i, 2] == "true" ? "※" : ""), (columnIndex > 0 && columnIndex < columns.Count) ? columns[columnIndex] : "");
                // The Tag keeps the item index, because hidden items are skipped and grid row
                // numbers no longer match item numbers.
                gridMapping.Rows[r].Tag = i;
            }
            isSetting = false;
            // Rebuilds MappingData from the grid, which drops entries for hidden items and for
            // columns that no longer exist.
            MappingFromScreen();
        }

        /// <summary>画面の対応をパターンの MappingData に写します</summary>
        private void MappingFromScreen()
        {
            MappingItems mapping = ImportManager.ImportPatern.MappingData;
            mapping.Items.Clear();
            DataGridViewComboBoxColumn colColumn = (DataGridViewComboBoxColumn)gridMapping.Columns[1];
            foreach (DataGridViewRow row in gridMapping.Rows)
            {
                // A blank or null cell gives index 0 and is not added. Otherwise the index is the
                // table column number.
                int c = colColumn.Items.IndexOf(row.Cells[1].Value as string ?? "");
                if (c > 0)
                {
                    mapping.Items.Add(new MappingItem((int)row.Tag, c, (string)row.Cells[1].Value));
                }
            }
        }

        #endregion

        #region ファイル

        private void SelectFiles()
        {
            // Only salary and bonus imports allow several files, and they add to the list. Other
            // types replace the list with the single chosen file.
            bool isKyuyo = Type == TextImportManager.InputType.給与データ || Type == TextImportManager.InputType.賞与データ;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = rdoCSV.Checked ? "CSV ファイル (*.csv)|*.csv" : "テキスト ファイル (*.txt)|*.txt";
                dialog.Multiselect = isKyuyo;
                dialog.InitialDirectory = ConfigManager.GetInstance().Setting.InputDirectory;
                if (dialog.ShowDialog(this) != DialogResult.OK) { return; }
                if (!isKyuyo) { Files.Clear(); FilesMonth.Clear(); }
                foreach (string file in dialog.FileNames)
                {
                    Files.Add(file);
                    // Each new file takes the month after the last one, and the first file takes
                    // 0. For example, existing months 0 and 1 plus two new files give 2 and 3.
                    // SetFiles clamps values beyond the end.
                    FilesMonth.Add(FilesMonth.Count == 0 ? 0 : FilesMonth[FilesMonth.Count - 1] + 1);
                }
                SetFiles(Files.ToArray(), FilesMonth.ToArray());
            }
        }

        /// <summary>
        /// 読み込むファイルを指定して読み直します。months_ は給与・賞与の支給月（0 = １月分／賞与１回目 …）。
        /// 形式（CSV／タブ区切り）は最初のファイルの拡張子から決めます。
        /// </summary>
        public bool SetFiles(string[] files_, int[] months_)
        {
            Files = new List<string>(files_);
            // A null months_ gives every file index 0.
            FilesMonth = new List<int>(months_ ?? new int[files_.Length]);
            if (Files.Count > 0)
            {
                // Any extension other than .txt, compared case-insensitively, selects CSV.
                bool isCSV = string.Compare(Path.GetExtension(Files[0]), ".txt", true) != 0;
                rdoCSV.Checked = isCSV;
                rdoText.Checked = !isCSV;
            }
            string[] months = Type == TextImportManager.InputType.賞与データ ? SYOYO_MONTHS : KYUYO_MONTHS;
            DataGridViewColumn monthColumn = gridFiles.Columns[0];
            gridFiles.Rows.Clear();
            for (int i = 0; i < Files.Count; i++)
            {
                // Clamped to the month list. For example, a 14th salary file gets 12, the last
                // entry.
                FilesMonth[i] = Math.Max(0, Math.Min(months.Length - 1, FilesMonth[i]));
                gridFiles.Rows.Add(months[FilesMonth[i]], Files[i]);
            }
            return ReadFiles();
        }

        /// <summary>ファイルを表に読み込み、プレビューと対応を出し直します</summary>
        private bool ReadFiles()
        {
            // Returns false while no manager exists yet.
            if (ImportManager == null) { return false; }
            ImportManager.IsCSV = rdoCSV.Checked;
            // Resets the tables and the file lists, so a failed read leaves nothing from a
            // previous read.
            ImportManager.ImportTable = new DataTable();
            ImportManager.ImportDataSet = new DataSet();
            ImportManager.FileNames = new List<string>();
            ImportManager.FilesIndex = new List<int>();
            ImportManager.FileName = "";
            bool isRead = Files.Count > 0;
            for (int i = 0; i < Files.Count; i++)
            {
                DataTable table = new DataTable("File" + i);
                // Reading stops at the first file that fails. ImportTable then stays empty and the
                // method returns false.
                if (!ImportClass.ImportData(Files[i], table, ImportManager.IsCSV, MessageMan))
                {
                    isRead = false;
                    break;
                }
                ImportManager.ImportDataSet.Tables.Add(table);
                ImportManager.FileNames.Add(Files[i]);
                ImportManager.FilesIndex.Add(FilesMonth[i]);
            }
            if (isRead)
            {
                // The first file's table feeds the preview and the column titles. The other files
                // are reached only through ImportDataSet and FilesIndex.
                ImportManager.ImportTable = ImportManager.ImportDataSet.Tables[0];
                ImportManager.FileName = Path.GetFileName(Files[0]);
            }
            gridPreview.DataSource = ImportManager.ImportTable;
            // gridMapping is null while InitializeComponent is still building the form.
            if (!isSetting && gridMapping != null) { RefreshMapping(); }
            return isRead;
        }

        #endregion

        #region 読込

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open so the user can correct the settings.
            if (Execute())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 読込を行います。必須項目の列が無いファイルは読み込みません。
        /// 内容の検査（重大エラーは中止、警告は続行の確認）と書込みは ImportClass が行います。
        /// </summary>
        public bool Execute()
        {
            // Read-only data returns false without a message.
            if (D.IsReadOnly) { return false; }
            if (ImportManager.ImportDataSet.Tables.Count == 0)
            {
                MessageMan.MessageShow("HOTEI036");
                return false;
            }
            // Copies the screen into the pattern first, so the checks and ImportClass see the
            // current settings.
            PatternFromScreen();
            MappingFromScreen();

            // 必須項目の列の指定
            string[,] items = ImportManager.ImportItems;
            List<string> missing = new List<string>();
            bool[] hidden = new bool[items.GetLength(0)];
            // Decides hidden items the same way as RefreshMapping.
            for (int i = 0; i < hidden.Length; i++) { hidden[i] = items[i, 0] == "" || ImportManager.IsHiddenRow(i); }
            for (int i = 0; i < hidden.Length; i++)
            {
                if (!hidden[i] && items[i, 2] == "true" && !IsMapped(i)) { missing.Add(items[i, 1]); }
            }
            if (missing.Count > 0)
            {
                // Missing item names are joined with "、" into a single message, and nothing is
                // imported.
                MessageMan.MessageShow("HOTEI040", new string[] { ImportManager.FileName, "必須項目（" + string.Join("、", missing.ToArray()) + "）の列が指定されていません。" });
                return false;
            }

            // Must run after MappingFromScreen, because the key columns come from the current
            // mapping.
            SetKeyIndex();
            ImportManager.SamePersonJudge = rdoSameName.Checked ? TextImportManager.SamePersonJudgeType.氏名のみ : TextImportManager.SamePersonJudgeType.社員Noと氏名;
            // Deleting existing rows applies only to 支払毎入力 imports.
            ImportManager.IsDeleteRecord = chkDelete.Checked && Type == TextImportManager.InputType.支払毎入力;

            ImportClass import = new ImportClass(ImportManager, D);
            // If ImportClass fails, nothing below runs: no IsCalc, no stored pattern, no Modified.
            if (!import.Execute()) { return false; }

            IsCalc = true;
            D[GetPatternKey()].I = ImportManager.InputPatern;
            // Stored only for the types where the same-person choice is enabled.
            if (rdoSameNoName.Enabled) { D[TextImportManager.TSAMEPERSONJUDGE].I = (int)ImportManager.SamePersonJudge; }
            D.Modified = true;
            // The first file's folder becomes the starting folder the next time files are chosen.
            ConfigManager.GetInstance().Setting.InputDirectory = Path.GetDirectoryName(Files[0]);
            if (Sender is FormMainBase) { ((FormMainBase)Sender).RedrawMDIChildren(); }
            List<string> names = new List<string>();
            foreach (string file in Files) { names.Add(Path.GetFileName(file)); }
            MessageMan.MessageShow("HOTEI034", string.Join(",", names.ToArray()), Path.GetDirectoryName(Files[0]));
            return true;
        }

        private bool IsMapped(int index_)
        {
            foreach (MappingItem m in ImportManager.ImportPatern.MappingData.Items)
            {
                if (m.Index == index_) { return true; }
            }
            return false;
        }

        private int GetMappedColumn(int index_)
        {
            // Returns -1 for an unmapped item. Otherwise it returns the column that
            // ImportManager.GetColumnIndex gives.
            return IsMapped(index_) ? ImportManager.GetColumnIndex(index_) : -1;
        }

        /// <summary>
        /// 同じ行（人・市町村）を探すキーの列。社員：社員No.・氏名（姓・名）、給与・賞与：社員No.・氏名、
        /// 氏名のみで判断するときは氏名（姓）を Key1 に、名を Key2・Key3 に置きます（ImportClass の検査と書込みの両方が読む位置）。
        /// 市町村：市町村名、受給者・不動産：氏名。
        /// </summary>
        private void SetKeyIndex()
        {
            bool byName = rdoSameName.Checked;
            // A non-zero Shimei means surname and given name are in separate columns. Only the
            // employee import then uses items 2 and 3 instead of item 1.
            bool split = ImportManager.ImportPatern.Shimei != 0;
            int no = GetMappedColumn(0);
            int name1 = GetMappedColumn(split && Type == TextImportManager.InputType.社員情報 ? 2 : 1);
            int name2 = split && Type == TextImportManager.InputType.社員情報 ? GetMappedColumn(3) : -1;
            switch (Type)
            {
                case TextImportManager.InputType.社員情報:
                case TextImportManager.InputType.給与データ:
                case TextImportManager.InputType.賞与データ:
                    // Example with split names on an employee import: matching by number gives
                    // Key1 = number, Key2 = surname, Key3 = given name, while matching by name
                    // only gives Key1 = surname and Key2 and Key3 = given name. Without split
                    // names, Key3 is -1.
                    ImportManager.Key1Index = byName ? name1 : no;
                    ImportManager.Key2Index = byName ? name2 : name1;
                    ImportManager.Key3Index = name2;
                    break;
                case TextImportManager.InputType.市町村情報:
                    // For these types only Key1 is set, from item 0 here, item 8 for recipients
                    // and property, and item 1 for 支払毎入力.
                    ImportManager.Key1Index = GetMappedColumn(0);
                    break;
                case TextImportManager.InputType.受給者情報:
                case TextImportManager.InputType.不動産情報:
                    ImportManager.Key1Index = GetMappedColumn(8);
                    break;
                case TextImportManager.InputType.支払毎入力:
                    ImportManager.Key1Index = GetMappedColumn(1);
                    break;
            }
        }

        #endregion
    }
}
