/*
 * Lists the data files of one folder in a grid, reading only each file's header as FendevioData,
 * and lets the caller pick files either by check box or by row selection. Redraw drives the list:
 * it clears the table and the header cache, reads the folder, drops files that fail to load, fail
 * the selected filter or are rejected by ExcludeData, and adds one row per remaining file with
 * values formatted from its header. Setting DataDirectory or selecting a filter calls Redraw, so
 * both reload from disk. A filter passes data only when all of its conditions pass. A separate
 * folder tree loads subfolders only when a node is expanded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Lambda
{
    /// <summary>フィルタの値の型</summary>
    public enum FilterDataType
    {
        文字型,
        日付型,
    }

    /// <summary>文字型のフィルタの比べ方</summary>
    public enum StringFilterType
    {
        包含,
        等しい,
    }

    /// <summary>
    /// フィルタの条件１つ。データのヘッダ項目 ITTagName の値を CheckString と比べます。
    /// </summary>
    public class FilterDetail
    {
        /// <summary>ファイルの最終更新日時を表す ITTagName（日付型で DateFrom 以上 DateTo 未満）</summary>
        public const string LastWriteTimeTag = "LastWriteTime";

        /// <summary>
        /// When false, this condition lets every data through.
        /// </summary>
        public bool Enabled { get; set; }
        public FilterDataType DataType { get; set; }
        public StringFilterType FilterType { get; set; }
        public string ITTagName { get; set; }
        public string CheckString { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }

        /// <summary>データが条件に合うか（無効な条件は常に合う）</summary>
        public bool IsMatch(FendevioData data_)
        {
            // A condition without a tag name is also treated as a pass.
            if (!this.Enabled || string.IsNullOrEmpty(this.ITTagName))
            {
                return true;
            }
            if (this.DataType == FilterDataType.日付型)
            {
                DateTime date;
                // LastWriteTimeTag reads the file's timestamp instead of a header item. The range
                // is half-open: a date equal to DateFrom matches, a date equal to DateTo does not,
                // and a text that doesn't parse as a date fails.
                string text = this.ITTagName == LastWriteTimeTag ? data_.LastWriteTime : data_.ItItem(this.ITTagName);
                return DateTime.TryParse(text, out date) && this.DateFrom <= date && date < this.DateTo;
            }
            string value = data_.ItItem(this.ITTagName);
            // A null CheckString counts as empty, so 包含 with no text matches any value, while 等しい
            // then matches only empty values.
            string check = this.CheckString ?? "";
            return this.FilterType == StringFilterType.等しい ? value == check : value.Contains(check);
        }
    }

    /// <summary>
    /// フィルタ（条件を全て満たすデータだけを表示）。
    /// </summary>
    public class FilterItem
    {
        public string Name { get; set; }
        public List<FilterDetail> FilterDetails { get; private set; }

        public FilterItem()
        {
            this.FilterDetails = new List<FilterDetail>();
        }

        public bool IsMatch(FendevioData data_)
        {
            // Stops at the first failing condition; an empty list matches all data.
            foreach (FilterDetail detail in this.FilterDetails)
            {
                if (!detail.IsMatch(data_)) return false;
            }
            return true;
        }
    }

    /// <summary>
    /// データ一覧のフィルタの一覧と、選択中のフィルタ。
    /// </summary>
    public class DataListFilter
    {
        private readonly UserControlDataList owner;

        public List<FilterItem> FilterItems { get; private set; }

        /// <summary>選択中のフィルタ（null なら全て表示）</summary>
        public FilterItem SelectedItem { get; private set; }

        internal DataListFilter(UserControlDataList owner_)
        {
            this.owner = owner_;
            this.FilterItems = new List<FilterItem>();
            // Starts with one filter that has no conditions and so matches everything; it is not
            // selected, and SelectedItem stays null, which also shows all.
            this.FilterItems.Add(new FilterItem { Name = "すべてのデータ" });
        }

        /// <summary>フィルタを選択して一覧に反映します。</summary>
        public void Select(FilterItem item_)
        {
            // Passing null clears the filter; Redraw then rereads the whole folder.
            this.SelectedItem = item_;
            this.owner.Redraw();
        }

        internal bool IsMatch(FendevioData data_)
        {
            return this.SelectedItem == null || this.SelectedItem.IsMatch(data_);
        }
    }

    /// <summary>
    /// データ一覧の列の設定。Format はヘッダ項目の書式（Utility.FieldFormatDecode）。
    /// </summary>
    public class DataListColumn
    {
        /// <summary>
        /// Used both as the DataTable column name and as the grid column key.
        /// </summary>
        internal readonly string Key;

        /// <summary>列を使うか</summary>
        public bool IsUse { get; set; }
        /// <summary>最初から表示するか</summary>
        public bool IsDefaultVisible { get; set; }
        /// <summary>値の書式</summary>
        public string Format { get; set; }
        /// <summary>見出し</summary>
        public string Caption { get; set; }
        /// <summary>列幅（全角の文字数）</summary>
        public int StrCount { get; set; }
        /// <summary>選択中のデータの値を表示するラベル</summary>
        public Label Label { get; set; }

        /// <summary>
        /// New columns start in use and visible; only the caller changes these.
        /// </summary>
        internal DataListColumn(string key_, string caption_, string format_, int strCount_)
        {
            this.Key = key_;
            this.Caption = caption_;
            this.Format = format_;
            this.StrCount = strCount_;
            this.IsUse = true;
            this.IsDefaultVisible = true;
        }
    }

    /// <summary>
    /// フォルダ内のデータファイルの一覧。ファイルのヘッダ（FendevioData）だけを読んで表示し、
    /// フィルタ（SystemFilter）に合うものを並べます。
    /// </summary>
    public class UserControlDataList : UserControl
    {
        /// <summary>
        /// A hidden table column holding each row's full path; rows are mapped back to their
        /// headers in datas through it.
        /// </summary>
        private const string PathColumn = "FilePath";

        /// <summary>一覧のグリッド</summary>
        public UltraGrid ultraGridDataList;
        /// <summary>前年度データの読込の表示切替の領域</summary>
        public Panel panelHoteiConvert;
        /// <summary>前年分だけ表示</summary>
        public RadioButton radioButton1;
        /// <summary>すべて表示</summary>
        public RadioButton radioButton2;
        /// <summary>選択中のデータの情報の領域</summary>
        public Panel panelProperty;
        /// <summary>選択中のデータの申告の種類</summary>
        public Label labelShinkokuKubun;
        /// <summary>選択中のデータのファイル名</summary>
        public Label labelFileName;
        /// <summary>全て選択・解除のボタンの領域</summary>
        public Panel panelButton;
        private Button buttonAllCheck;
        private Button buttonAllUncheck;

        private readonly DataTable table = new DataTable("DataList");
        /// <summary>
        /// Keyed by file path with case ignored, so GetData finds a header whatever the case of the
        /// path passed in.
        /// </summary>
        private readonly Dictionary<string, FendevioData> datas = new Dictionary<string, FendevioData>(StringComparer.OrdinalIgnoreCase);
        private string dataDirectory;

        /// <summary>
        /// The seven columns in display order. Check is the only bool column, and Status shows the
        /// file's last write time instead of a decoded Format.
        /// </summary>
        public DataListColumn Check = new DataListColumn("Check", "選択", "", 3);
        public DataListColumn HojinName = new DataListColumn("HojinName", "名称", "<X_TYOSYUGIMUSYANM>", 20);
        public DataListColumn SinkokuKubun = new DataListColumn("SinkokuKubun", "申告区分", "", 6);
        public DataListColumn SinkokuKind = new DataListColumn("SinkokuKind", "申告の種類", "", 6);
        public DataListColumn JigyoNendo = new DataListColumn("JigyoNendo", "年分", "<X_NENBUN>", 2);
        public DataListColumn Memo = new DataListColumn("Memo", "摘要", "<X_MEMO>", 20);
        public DataListColumn Status = new DataListColumn("Status", "更新日時", "", 8);

        /// <summary>一覧のフィルタ</summary>
        public DataListFilter SystemFilter { get; private set; }

        /// <summary>データを表示しない条件（表示前の追加の判定。true で除く）</summary>
        public Predicate<FendevioData> ExcludeData { get; set; }

        /// <summary>一覧の選択が変わった</summary>
        public event EventHandler SelectionChanged;

        public UserControlDataList()
        {
            this.SystemFilter = new DataListFilter(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the controls with the three panels hidden. The grid is added first so it fills
        /// whatever space the docked panels leave. The dirty-state handler commits a cell edit at
        /// once, so a check box click reaches the table's Check value without leaving the cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraGridDataList = new UltraGrid();
            this.panelHoteiConvert = new Panel();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.panelProperty = new Panel();
            this.labelShinkokuKubun = new Label();
            this.labelFileName = new Label();
            this.panelButton = new Panel();
            this.buttonAllCheck = new Button();
            this.buttonAllUncheck = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDataList)).BeginInit();
            this.SuspendLayout();

            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(8, 6);
            this.radioButton1.Text = "前年分のデータだけ表示する";
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(260, 6);
            this.radioButton2.Text = "すべてのデータを表示する";
            this.panelHoteiConvert.Controls.Add(this.radioButton1);
            this.panelHoteiConvert.Controls.Add(this.radioButton2);
            this.panelHoteiConvert.Dock = DockStyle.Top;
            this.panelHoteiConvert.Height = 34;
            this.panelHoteiConvert.Visible = false;

            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new Point(8, 6);
            this.labelShinkokuKubun.AutoSize = true;
            this.labelShinkokuKubun.Location = new Point(8, 30);
            this.panelProperty.Controls.Add(this.labelFileName);
            this.panelProperty.Controls.Add(this.labelShinkokuKubun);
            this.panelProperty.Dock = DockStyle.Bottom;
            this.panelProperty.Height = 56;
            this.panelProperty.Visible = false;

            this.buttonAllCheck.Location = new Point(8, 4);
            this.buttonAllCheck.Size = new Size(105, 30);
            this.buttonAllCheck.Text = "全て選択";
            this.buttonAllCheck.Click += (s, e) => this.SetAllCheck(true);
            this.buttonAllUncheck.Location = new Point(119, 4);
            this.buttonAllUncheck.Size = new Size(105, 30);
            this.buttonAllUncheck.Text = "全て解除";
            this.buttonAllUncheck.Click += (s, e) => this.SetAllCheck(false);
            this.panelButton.Controls.Add(this.buttonAllCheck);
            this.panelButton.Controls.Add(this.buttonAllUncheck);
            this.panelButton.Dock = DockStyle.Bottom;
            this.panelButton.Height = 38;
            this.panelButton.Visible = false;

            this.ultraGridDataList.Dock = DockStyle.Fill;
            this.ultraGridDataList.ReadOnly = false;
            this.ultraGridDataList.RowHeadersVisible = false;
            this.ultraGridDataList.AllowUserToResizeRows = false;
            this.ultraGridDataList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ultraGridDataList.MultiSelect = false;
            this.ultraGridDataList.AutoGenerateColumns = true;
            this.ultraGridDataList.SelectionChanged += (s, e) => this.OnSelectionChanged();
            this.ultraGridDataList.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (this.ultraGridDataList.IsCurrentCellDirty) this.ultraGridDataList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };

            this.Controls.Add(this.ultraGridDataList);
            this.Controls.Add(this.panelButton);
            this.Controls.Add(this.panelProperty);
            this.Controls.Add(this.panelHoteiConvert);
            this.Size = new Size(756, 585);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridDataList)).EndInit();
            this.ResumeLayout(false);
        }

        private IEnumerable<DataListColumn> ListColumns
        {
            // A new array on each call, in the fixed order used for both table columns and grid
            // setup.
            get { return new[] { this.Check, this.HojinName, this.SinkokuKubun, this.SinkokuKind, this.JigyoNendo, this.Memo, this.Status }; }
        }

        /// <summary>複数選択できるか（チェックの列でも選択できる）</summary>
        public bool MultiSelect
        {
            get { return this.ultraGridDataList.MultiSelect; }
            set { this.ultraGridDataList.MultiSelect = value; }
        }

        /// <summary>選択中のデータの情報を表示するか</summary>
        public bool PropertyPanelVisible
        {
            get { return this.panelProperty.Visible; }
            set { this.panelProperty.Visible = value; }
        }

        /// <summary>全て選択・解除のボタンを使うか</summary>
        public bool IsUseButtonPanel
        {
            get { return this.panelButton.Visible; }
            set { this.panelButton.Visible = value; }
        }

        /// <summary>一覧するフォルダ</summary>
        public string DataDirectory
        {
            get { return this.dataDirectory; }
            // Assigning a folder reloads the list at once.
            set { this.dataDirectory = value; this.Redraw(); }
        }

        /// <summary>一覧に表示しているデータ（ファイルのパス）</summary>
        public List<string> Datas
        {
            get
            {
                List<string> list = new List<string>();
                // Returns every row of the table in table order, without regard to how the grid
                // shows it.
                foreach (DataRow row in this.table.Rows) list.Add((string)row[PathColumn]);
                return list;
            }
        }

        /// <summary>選択されたデータ（ファイルのパス）。チェックの列を使うときはチェックされたもの、それ以外は選択行。</summary>
        public List<string> SelectDatas
        {
            get
            {
                List<string> list = new List<string>();
                // Check.IsUse selects the source: checked rows of the table, or else the grid's
                // selected rows.
                if (this.Check.IsUse)
                {
                    foreach (DataRow row in this.table.Rows)
                    {
                        // Only a true bool counts; DBNull or false is skipped.
                        if (row["Check"] is bool && (bool)row["Check"]) list.Add((string)row[PathColumn]);
                    }
                }
                else
                {
                    foreach (UltraGridRow row in this.ultraGridDataList.Rows)
                    {
                        if (row.Selected) list.Add(Convert.ToString(row.GetCellValue(PathColumn)));
                    }
                }
                return list;
            }
        }

        /// <summary>一覧に表示しているデータのヘッダ（無ければ null）</summary>
        public FendevioData GetData(string path_)
        {
            FendevioData data;
            return this.datas.TryGetValue(path_, out data) ? data : null;
        }

        /// <summary>
        /// フォルダのデータを読み直し、フィルタに合うものを一覧に表示します。
        /// </summary>
        public void Redraw()
        {
            // Rows and cache are cleared before reloading so no stale files remain. The columns
            // are created only once, on the first call: path, then Check, then the other keys in
            // ListColumns order.
            this.table.Rows.Clear();
            this.datas.Clear();
            if (this.table.Columns.Count == 0)
            {
                this.table.Columns.Add(PathColumn, typeof(string));
                this.table.Columns.Add("Check", typeof(bool));
                foreach (DataListColumn c in this.ListColumns)
                {
                    if (c != this.Check) this.table.Columns.Add(c.Key, typeof(string));
                }
            }
            if (!string.IsNullOrEmpty(this.dataDirectory) && Directory.Exists(this.dataDirectory))
            {
                string[] files;
                try
                {
                    // If the folder can't be listed, the list is simply empty instead of throwing.
                    files = Directory.GetFiles(this.dataDirectory);
                }
                catch (Exception)
                {
                    files = new string[0];
                }
                // Rows appear in file-name order, ignoring case.
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string file in files)
                {
                    FendevioData data;
                    try
                    {
                        // A file whose header can't be read is taken as not being a data file.
                        data = new FendevioData(file);
                    }
                    catch (Exception)
                    {
                        // データファイルでないものは表示しない
                        continue;
                    }
                    // The selected filter is checked first, then the caller's ExcludeData; either
                    // one can drop the file.
                    if (!this.SystemFilter.IsMatch(data) || (this.ExcludeData != null && this.ExcludeData(data)))
                    {
                        continue;
                    }
                    this.datas[file] = data;
                    DataRow row = this.table.NewRow();
                    row[PathColumn] = file;
                    // Each reload clears every check mark.
                    row["Check"] = false;
                    foreach (DataListColumn c in this.ListColumns)
                    {
                        if (c == this.Check) continue;
                        // A null Format is treated as an empty one.
                        row[c.Key] = c == this.Status ? data.LastWriteTime : Utility.FieldFormatDecode(data, c.Format ?? "");
                    }
                    this.table.Rows.Add(row);
                }
            }
            // The table is bound only once; later calls refill the same table, and the grid
            // follows it.
            if (this.ultraGridDataList.DataSource == null)
            {
                this.ultraGridDataList.DataSource = this.table;
            }
            this.SetColumns();
            // Refreshes the labels after reload, so they are cleared when no row is active.
            this.OnSelectionChanged();
        }

        private void SetColumns()
        {
            if (this.ultraGridDataList.Columns.Contains(PathColumn))
            {
                this.ultraGridDataList.Columns[PathColumn].Visible = false;
            }
            // Width of one full-width character in the control's font, the unit for StrCount.
            int charWidth = TextRenderer.MeasureText("あ", this.Font).Width;
            foreach (DataListColumn c in this.ListColumns)
            {
                if (!this.ultraGridDataList.Columns.Contains(c.Key)) continue;
                DataGridViewColumn column = this.ultraGridDataList.Columns[c.Key];
                column.Visible = c.IsUse && c.IsDefaultVisible;
                column.HeaderText = c.Caption;
                // StrCount below 2 counts as 2, and the result is never under 40: with a character
                // width of 12, StrCount 20 gives 248 and StrCount 3 gives 44.
                column.Width = Math.Max(40, charWidth * Math.Max(2, c.StrCount) + 8);
                // Only the Check column stays editable.
                column.ReadOnly = c != this.Check;
            }
        }

        private void SetAllCheck(bool check_)
        {
            // Finishes any edit in progress before every row's Check value is overwritten.
            this.ultraGridDataList.EndEdit();
            foreach (DataRow row in this.table.Rows) row["Check"] = check_;
            this.OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            UltraGridRow active = this.ultraGridDataList.ActiveRow;
            // Uses the active row, not the selected set, so with multiple selection the labels
            // show only one file.
            FendevioData data = active == null ? null : this.GetData(Convert.ToString(active.GetCellValue(PathColumn)));
            this.labelFileName.Text = data == null ? "" : Path.GetFileName(data.FilePath);
            // A caller-supplied Label for SinkokuKind replaces the built-in label.
            Label kindLabel = this.SinkokuKind.Label ?? this.labelShinkokuKubun;
            kindLabel.Text = data == null ? "" : this.SinkokuKind.Caption + "：" + Utility.FieldFormatDecode(data, this.SinkokuKind.Format ?? "");
            if (this.SelectionChanged != null) this.SelectionChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// データのフォルダのツリー。選択したフォルダを FolderSelected で知らせます。
    /// </summary>
    public class UserControlFolderTree : UserControl
    {
        private readonly TreeView treeView = new TreeView();

        /// <summary>フォルダが選択された（引数は UserControlFolderTree、SelectedPath を見る）</summary>
        public event EventHandler FolderSelected;

        public UserControlFolderTree()
        {
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.HideSelection = false;
            // Subfolders are read only when a node is about to expand.
            this.treeView.BeforeExpand += (s, e) => this.FillChildren(e.Node);
            this.treeView.AfterSelect += (s, e) => { if (this.FolderSelected != null) this.FolderSelected(this, EventArgs.Empty); };
            this.Controls.Add(this.treeView);
            this.Size = new Size(223, 551);
        }

        /// <summary>選択中のフォルダ</summary>
        public string SelectedPath
        {
            // Each node's Tag holds its full path, so this returns a path even though node text
            // shows only the folder name.
            get { return this.treeView.SelectedNode == null ? null : (string)this.treeView.SelectedNode.Tag; }
        }

        /// <summary>ルートのフォルダを設定して選択します。</summary>
        public void SetRoot(string path_)
        {
            this.treeView.Nodes.Clear();
            if (string.IsNullOrEmpty(path_)) return;
            TreeNode root = this.CreateNode(path_);
            // The root shows its whole path instead of the last name returned by CreateNode.
            root.Text = path_;
            this.treeView.Nodes.Add(root);
            this.treeView.SelectedNode = root;
        }

        private TreeNode CreateNode(string path_)
        {
            TreeNode node = new TreeNode(Path.GetFileName(path_)) { Tag = path_ };
            try
            {
                // An empty placeholder child with a null Tag makes the node expandable; if the
                // folder can't be read, the node simply gets no children.
                if (Directory.GetDirectories(path_).Length > 0) node.Nodes.Add(new TreeNode());
            }
            catch (Exception)
            {
            }
            return node;
        }

        private void FillChildren(TreeNode node_)
        {
            // Fills only a node that still holds just the placeholder; real children have a path
            // in their Tag, so a filled node is not read again.
            if (node_.Nodes.Count != 1 || node_.Nodes[0].Tag != null) return;
            node_.Nodes.Clear();
            try
            {
                // If this listing fails, the placeholder is already gone and the node is left
                // empty.
                string[] dirs = Directory.GetDirectories((string)node_.Tag);
                Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
                foreach (string dir in dirs) node_.Nodes.Add(this.CreateNode(dir));
            }
            catch (Exception)
            {
            }
        }
    }
}
