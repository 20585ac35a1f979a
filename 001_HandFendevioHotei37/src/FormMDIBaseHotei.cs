using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Hotei37.Validating;

namespace Hand.Fendevio.Hotei37
{
    public partial class FormMDIBaseHotei : FormMDIBase, IDateValidating
    {
        #region Enum

        /// <summary>
        /// Selects how the list grid looks. `Normal` shows the configured columns with table
        /// values, while `Monthly` and `HalfYear` show only column 2, filled with period labels
        /// that `SetGrid` derives from row position.
        /// </summary>
        public enum MDIType
        {
            Normal,
            Monthly,
            HalfYear,
        }

        #endregion Enum

        /// <summary>
        /// True while `GridRedraw` adds, removes and refills grid rows. `SelectReDraw`,
        /// `SelectedReDraw` and `CanCellEnter` check it, so the `CellEnter` events raised by that
        /// rebuilding do not redraw the input area.
        /// </summary>
        protected bool IsListMake;
        private MDIType _type;
        /// <summary>
        /// Backing field of `IsCellEnter`; while it is true, `CanCellEnter` is false and the grid's
        /// `CellEnter` handler stops after resetting the validation state.
        /// </summary>
        private bool _isCellEnter;
        /// <summary>
        /// Set to true for the duration of a selection change started from `CellEnter` or a toolbar
        /// navigation handler, and set back to false afterwards; it is protected so derived forms
        /// can read it during that window.
        /// </summary>
        protected bool isShownMessage;
        /// <summary>
        /// Set to true when `CellEnter` finds that date validation in the active MDI child
        /// cancelled the move, and cleared again by `ResetValidatingParameters`.
        /// </summary>
        protected bool _cellEnterCancel;
        /// <summary>
        /// Splitter position of the list panel; the setter stores the DPI-adjusted value, so the
        /// getter returns pixels rather than the 190 default units.
        /// </summary>
        private int _splitterDistance = 190;
        private bool isSelectDataVisible = true;
        /// <summary>
        /// First-column (`VIEWIDX`) text of the selected record, not a grid row position.
        /// `SelectDataGridView` searches column 0 for it, and it starts as "1".
        /// </summary>
        private string index = "1";
        private string tableName = string.Empty;
        private string sortColumn = string.Empty;

        //GridColumn.Nameはレイアウト保存に利用するので短くしない。
        private GridColumn column1 = new GridColumn(true, 40, "VIEWIDX", "VIEWIDX", DataGridViewContentAlignment.MiddleRight);
        /// <summary>
        /// The three `GridColumn` fields describe the grid's columns from left to right.
        /// `RebuildingGrid` turns each into a text column and resolves its `ColumnIndex` in the
        /// table, and `SetGrid` reads values by those indexes in this same order.
        /// </summary>
        private GridColumn column2 = new GridColumn(true, 60, "NO", "", DataGridViewContentAlignment.MiddleRight);
        private GridColumn column3 = new GridColumn(true, 120, "MEI", "", DataGridViewContentAlignment.MiddleLeft);
        /// <summary>
        /// Settings object handed to `FormPresentationDivisionSettei` when the user opens the
        /// submission-category setting dialog.
        /// </summary>
        private TeisyutuKubunSettei teisyutuSettei = new TeisyutuKubunSettei();

        /// <summary>
        /// Date field groups registered by derived forms. `GetDateGroupNo` maps a field name to the
        /// position of the first group that contains it.
        /// </summary>
        protected List<DateGroup> _dateGroups = new List<DateGroup>();
        /// <summary>
        /// Position in `_dateGroups` of the group the user was last editing, or -1 for none.
        /// `FormMDIBase_EnterCell` checks that group when focus moves to a field outside it, and
        /// `OnFormClosing` checks it before closing.
        /// </summary>
        private int _currentDateGroupNo = -1;

        public MDIType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public bool IsCellEnter
        {
            get
            {
                return _isCellEnter;
            }
            set
            {
                _isCellEnter = value;
            }
        }

        /// <summary>
        /// Setting this property scales the value for the current DPI and applies it to
        /// `splitContainer1`. Any exception from creating the handle's `Graphics` or from the
        /// splitter is ignored, which leaves the old distance in place.
        /// </summary>
        public int SplitterDistance
        {
            get
            {
                return _splitterDistance;
            }
            set
            {
                try
                {
                    // The value 1 is exempt from scaling, because 1 is the collapsed width that
                    // `IsSelectDataVisible` uses to hide the list panel.
                    if (Graphics.FromHwnd(this.Handle).DpiX != 96.0f && value != 1)
                    {
                        value = Utility.AdjustDPI(this.Handle, value);
                    }
                    _splitterDistance = value;
                    this.splitContainer1.SplitterDistance = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows or hides the list grid while keeping the grid control and its rows in place.
        /// </summary>
        public bool IsSelectDataVisible
        {
            get
            {
                return isSelectDataVisible;
            }
            set
            {
                this.isSelectDataVisible = value;
                // Reapplies the stored `SplitterDistance` directly to the container; because that
                // value was already DPI-adjusted, it is not scaled a second time.
                if (this.isSelectDataVisible)
                {
                    this.dataGridView1.Dock = DockStyle.Fill;
                    this.splitContainer1.IsSplitterFixed = false;
                    this.splitContainer1.SplitterDistance = this.SplitterDistance;
                }
                //右側ないの時はサイズを小さくして見れないように表示する
                else
                {
                    // Collapses the panel to 1 pixel, locks the splitter, and undocks the grid to
                    // a 1×1 size so that the splitter cannot reopen it.
                    this.splitContainer1.SplitterDistance = 1;
                    this.splitContainer1.IsSplitterFixed = true;
                    this.dataGridView1.Dock = DockStyle.None;
                    this.dataGridView1.Size = new Size(1, 1);
                }
            }
        }

        /// <summary>
        /// Compared as text with grid column 0. An unmatched value is replaced by the first row's
        /// value the next time `SelectDataGridView` runs.
        /// </summary>
        public string Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public string TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                tableName = value;
            }
        }

        public string SortColumn
        {
            get
            {
                return sortColumn;
            }
            set
            {
                sortColumn = value;
            }
        }

        public GridColumn Column1
        {
            get
            {
                return column1;
            }
            set
            {
                column1 = value;
            }
        }

        public GridColumn Column2
        {
            get
            {
                return column2;
            }
            set
            {
                column2 = value;
            }
        }

        public GridColumn Column3
        {
            get
            {
                return column3;
            }
            set
            {
                column3 = value;
            }
        }

        public TeisyutuKubunSettei TeisyutuSettei
        {
            get
            {
                return teisyutuSettei;
            }
            set
            {
                teisyutuSettei = value;
            }
        }

        /// <summary>
        /// All layout comes from `InitializeComponent`. The grid's columns and rows are created
        /// later, in the `Load` handler.
        /// </summary>
        public FormMDIBaseHotei()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 画面ロード
        /// 最終的な画面レイアウトはOnLayoutで行っている。Loadでは足りない物を設定している。
        /// </summary>
        private void FormMDIBaseHotei_Load(object sender, EventArgs e)
        {
            // `RebuildingGrid` must come first, because `GridRedraw` returns immediately when the
            // grid has no columns.
            this.RebuildingGrid();
            //from FormMDIBaseHotei
            this.GridRedraw(true);
        }

        /// <summary>
        /// 画面フォームの読込時
        /// </summary>
        /// <param name="tableName_">テーブル名</param>
        /// <param name="sortColumn_">ソートフィールド</param>
        /// <param name="isAdd_">該当データが無い場合に空データを追加するかどうか</param>
        protected virtual void InitializeHoteiGrid(string tableName_, string sortColumn_, bool isAdd_, MDIType type_)
        {
            // These values are read later by `RebuildingGrid`, `SetGrid` and `GridRedraw`, so this
            // method has to run before the form's `Load` event.
            this.TableName = tableName_;
            this.SortColumn = sortColumn_;
            this.Type = type_;

            int tableNo = D.T.Tables.IndexOf(TableName);
            // With `isAdd_` set, an empty table gets one initial row and `SetDefaultValue` is
            // applied to it; in either case `Index` ends up on the first row, so the grid opens
            // with a selection.
            if (isAdd_)
            {
                if (D.T.Tables[tableNo].Rows.Count == 0)
                {
                    D.CreateInitDBRows(tableNo, 1);
                    SetDefaultValue();
                    Index = D.T.Tables[tableNo].Rows[0][Column1.ColumnName].ToString();
                }
                else
                {
                    // `DataTable.Select` with an empty filter returns every row, ordered by the
                    // `SortColumn` expression, so `rows[0]` is the first row shown in the grid.
                    DataRow[] rows = D.T.Tables[tableNo].Select("", this.SortColumn);
                    Index = rows[0][Column1.ColumnName].ToString();
                }
            }

            //月
            if (type_ != MDIType.Normal)
            {
                // Period modes show only column 2, sized for its label text: 80 for month labels
                // and 100 for the longer half-year labels. `RebuildingGrid` scales these widths
                // later if DPI is not 96.
                this.Column1.IsVisible = false;
                this.Column2.IsVisible = true;
                this.Column3.IsVisible = false;
                if (type_ == MDIType.Monthly)
                {
                    this.Column2.Width = 80;
                }
                else
                {
                    this.Column2.Width = 100;
                }
            }

            //初期値
            SplitterDistance = 190;
        }

        /// <summary>
        /// Gridのカラムを動的に作成
        /// InitializeHoteiGrid()内で定義してあるがJavaのようなインスタンス化の初期化子が欲しいので書いてます(言い訳)
        /// その中の継承先のみコンストラクタで設定 実際はセットしてないので空だけど
        /// </summary>
        protected virtual void SettingColumn()
        {
        }

        /// <summary>
        /// Builds the grid's columns from `Column1` to `Column3` after `SettingColumn` lets derived
        /// forms adjust them. Any exception is swallowed, and the `finally` block always resumes
        /// layout.
        /// </summary>
        private void RebuildingGrid()
        {
            //先に各画面でGridの定義を動的に作成する定義
            this.SettingColumn();

            //データのバインド！！はやらない
            try
            {
                dataGridView1.SuspendLayout();
                // Clears any existing rows before the columns are added; `GridRedraw` later
                // creates exactly as many rows as the table has.
                dataGridView1.Rows.Clear();

                //ここまで定義しないと列が減る
                //DataGridViewTextBoxColumnを使って動的にカラムを作り続ける
                DataGridViewTextBoxColumn viewidx = new DataGridViewTextBoxColumn();
                // The header text is never seen, because the designer turns column headers off;
                // the column `Name` is what `SelectReDraw` uses to find the `VIEWIDX` cell.
                viewidx.Width = Column1.Width;
                viewidx.HeaderText = Column1.Name;
                viewidx.Name = Column1.Name;
                viewidx.Visible = Column1.IsVisible;
                viewidx.DefaultCellStyle.Alignment = Column1.Alignment;

                DataGridViewTextBoxColumn no = new DataGridViewTextBoxColumn();
                no.Width = Column2.Width;
                no.HeaderText = Column2.Name;
                no.Name = Column2.Name;
                no.Visible = Column2.IsVisible;
                no.DefaultCellStyle.Alignment = Column2.Alignment;

                DataGridViewTextBoxColumn mei = new DataGridViewTextBoxColumn();
                mei.Width = Column3.Width;
                mei.HeaderText = Column3.Name;
                mei.Name = Column3.Name;
                mei.Visible = Column3.IsVisible;
                mei.DefaultCellStyle.Alignment = Column3.Alignment;

                //point→pixcel変換
                if (Graphics.FromHwnd(this.Handle).DpiX != 96.0f)
                {
                    // Widths and the row template height are given in 96-DPI units and converted
                    // here, so on other screens the list keeps its proportions.
                    viewidx.Width = Utility.AdjustDPI(this.Handle, viewidx.Width);
                    no.Width = Utility.AdjustDPI(this.Handle, no.Width);
                    mei.Width = Utility.AdjustDPI(this.Handle, mei.Width);
                    dataGridView1.RowTemplate.Height = Utility.AdjustDPI(this.Handle, dataGridView1.RowTemplate.Height);
                }

                // The order must stay `viewidx`, `no`, `mei`, because `SetGrid` writes each row as
                // a positional array, and column 0 is the one navigation reads as the record key.
                this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { viewidx, no, mei });

                // `DataColumnCollection.IndexOf` returns -1 for a name not in the table. `SetGrid`
                // skips such a column in `Normal` mode only when its `ColumnName` is empty.
                int tableNo = D.T.Tables.IndexOf(TableName);
                //char切換テーブルを設定後、カラムインデックスを再設定する
                Column1.ColumnIndex = D.T.Tables[tableNo].Columns.IndexOf(Column1.ColumnName);
                Column2.ColumnIndex = D.T.Tables[tableNo].Columns.IndexOf(Column2.ColumnName);
                Column3.ColumnIndex = D.T.Tables[tableNo].Columns.IndexOf(Column3.ColumnName);
            }
            catch
            {
            }
            finally
            {
                dataGridView1.ResumeLayout();
            }
        }

        /// <summary>
        /// Returns a new default `RowEditState` without reading any state of this form.
        /// </summary>
        protected override RowEditState ChangeRowEditStateEx()
        {
            RowEditState es = new RowEditState();
            return es;
        }

        /// <summary>
        /// センターグリッドの操作で使われる
        /// </summary>
        /// <param name="index_"></param>
        public override void RowAdd(int index_, string tableId_, string fieldNo_)
        {
        }

        /// <summary>
        /// グリッドへ新規行を追加。
        /// 現段階ではバインドを使わない。
        /// </summary>
        protected virtual void SetGrid()
        {
            // Writes values into rows that already exist in the grid and never adds rows, so it
            // relies on `GridRedraw` having sized the grid to the table's row count; table row i,
            // in sort order, lands in grid row i.
            int tableNo = D.T.Tables.IndexOf(this.TableName);

            DataRow[] rows = D.T.Tables[tableNo].Select("", this.SortColumn);
            this.dataGridView1.SuspendLayout();
            try
            {
                if (Type == MDIType.Normal)
                {
                    // A column with no source name is shown blank instead of being read through
                    // its `ColumnIndex`.
                    bool b1 = Utility.IsNullOrEmpty(this.Column1.ColumnName);
                    bool b2 = Utility.IsNullOrEmpty(this.Column2.ColumnName);
                    bool b3 = Utility.IsNullOrEmpty(this.Column3.ColumnName);

                    for (int i = 0; i < rows.Length; i++)
                    {
                        // Each cell gets the `ToString` of the table value, so `DBNull` appears as
                        // an empty cell.
                        dataGridView1.Rows[i].SetValues(new object[] { (b1 ? "" : rows[i][Column1.ColumnIndex].ToString()), (b2 ? "" : rows[i][Column2.ColumnIndex].ToString()), (b3 ? "" : rows[i][Column3.ColumnIndex].ToString()) });
                    }
                }
                else
                {
                    // In period modes the label depends only on row position. In `Monthly` mode,
                    // positions 0 to 11 give months 1 to 12; in `HalfYear` mode, positions 0 and 1
                    // give the two half-year labels; any position from 12 on gets an empty label.
                    string text = string.Empty;
                    for (int i = 0; i < rows.Length; i++)
                    {
                        switch (i.ToString())
                        {
                            case "0": text = Type == MDIType.Monthly ? "１ 月 分" : "１月～６月分"; break;
                            case "1": text = Type == MDIType.Monthly ? "２ 月 分" : "７月～12月分"; break;
                            case "2": text = "３ 月 分"; break;
                            case "3": text = "４ 月 分"; break;
                            case "4": text = "５ 月 分"; break;
                            case "5": text = "６ 月 分"; break;
                            case "6": text = "７ 月 分"; break;
                            case "7": text = "８ 月 分"; break;
                            case "8": text = "９ 月 分"; break;
                            case "9": text = "10 月 分"; break;
                            case "10": text = "11 月 分"; break;
                            case "11": text = "12 月 分"; break;
                            default: text = ""; break;
                        }
                        // Column 0 still receives the record's first-column value, so navigation
                        // and selection work the same way as in `Normal` mode.
                        dataGridView1.Rows[i].SetValues(new object[] { rows[i][Column1.ColumnIndex].ToString(), text, "" });
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.dataGridView1.ResumeLayout();
            }
        }

        /// <summary>
        /// 選択中の行を探してカレントへ
        /// </summary>
        protected void SelectDataGridView()
        {
            //明示的に行処理しないと選択行が可視状態になるように自動スクロールされる。
            if (dataGridView1.Rows.Count > 0)
            {
                // Looks up the row whose column 0 text equals `Index`. For example, with column 0
                // values "3", "5" and "7" and `Index` "5", `rowIndex` becomes 1.
                int rowIndex = 0;
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    // `Cells[0].Value` must be non-null; `SetGrid` fills column 0 with a string
                    // for every row it writes.
                    if (dataGridView1.Rows[i].Cells[0].Value.ToString() == this.Index)
                    {
                        rowIndex = i;
                        break;
                    }
                }
                // When `rowIndex` is still 0, `Index` is rewritten to the first row's value, so
                // `Index` again names a row that is actually displayed.
                if (rowIndex == 0)
                {
                    Index = dataGridView1.Rows[0].Cells[0].Value.ToString();
                }

                //カレントを違うセルにしてカレントを当該行の表示カラムのセルへ
                int cellIndex = dataGridView1.CurrentCell.ColumnIndex;
                // Picks the first visible column. Only when no column is visible does it keep the
                // current column, so the cell it targets can take focus.
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    if (dataGridView1.Columns[i].Visible)
                    {
                        cellIndex = i;
                        break;
                    }
                }

                // Assigning `CurrentCell` scrolls the row into view and raises `CellEnter`. During
                // `GridRedraw`, `IsListMake` makes that handler return early, so the input area is
                // not redrawn from inside a rebuild.
                dataGridView1.CurrentCell = dataGridView1[cellIndex, rowIndex];
            }
        }

        /// <summary>
        /// gridの表示再構築
        /// </summary>
        /// <param name="IsRebuilding"></param>
        protected virtual void GridRedraw(bool IsRebuilding)
        {
            //カラムが定義されていないので、表示処理なし
            if (dataGridView1.Columns.Count == 0)
            {
                // Before `RebuildingGrid` has added columns, there is nothing to draw.
                return;
            }

            // `true` resizes the grid to the table's row count, refills it and reselects `Index`;
            // `false` only refills the values and falls back to a full rebuild when the row counts
            // differ.
            if (IsRebuilding)
            {
                try
                {
                    // `IsListMake` stays true for the resize, the refill and the reselection, and
                    // the `finally` block clears it even if one of them throws.
                    IsListMake = true;
                    dataGridView1.SuspendLayout();

                    //作ってある行数
                    int rowcount = dataGridView1.Rows.Count;
                    //必要行数
                    int tableCount = D.T.Tables[TableName].Rows.Count;

                    // For example, a grid with 10 rows and a table with 7 loses grid row 0 three
                    // times. Which rows are removed does not matter, because `SetGrid` then
                    // overwrites every remaining row.
                    if (tableCount < rowcount)
                    {
                        for (int i = tableCount; i < rowcount; i++)
                        {
                            dataGridView1.Rows.RemoveAt(0);
                        }
                    }
                    else if (tableCount > rowcount)
                    {
                        // For example, a table with 12 rows and a grid with 10 adds 2 empty rows
                        // for `SetGrid` to fill.
                        dataGridView1.Rows.Add(tableCount - rowcount);
                    }

                    this.SetGrid();
                    SelectDataGridView();
                    IsListMake = false;
                }
                catch
                {
                }
                finally
                {
                    IsListMake = false;
                    dataGridView1.ResumeLayout();
                }
            }
            else
            {
                // A refill alone would leave rows unfilled or stale when the counts differ, for
                // example after an insert or delete, so it switches to a full rebuild.
                if (D.T.Tables[TableName].Rows.Count != dataGridView1.Rows.Count)
                {
                    GridRedraw(true);
                    return;
                }
                this.SetGrid();
            }
        }

        /// <summary>
        /// グリッドのカレント変更時に入力区画を再描画
        /// </summary>
        private void SelectReDraw()
        {
            // Skipped during grid rebuilding; otherwise it copies the current row's key into
            // `Index` and redraws the input area.
            if (this.IsListMake)
            {
                return;
            }
            int selectedIndex = 0;
            try
            {
                // `CurrentRow` is null when the grid has no current cell; the exception is caught
                // and row 0 is used instead.
                selectedIndex = this.dataGridView1.CurrentRow.Index;
            }
            catch
            {
            }

            // The key is read by the `column1` name rather than by position, so this still works
            // if column order changes, as long as the name is unchanged.
            Index = dataGridView1.Rows[selectedIndex].Cells[column1.Name].Value.ToString();

            SubSelectReDraw();
        }

        /// <summary>
        /// Same flow as the private `SelectReDraw`, but the row comes from
        /// `HoteiUtility.GetSelectedIndex`; failures there fall back to row 0.
        /// </summary>
        public void SelectedReDraw()
        {
            if (this.IsListMake)
            {
                return;
            }
            int selectedIndex = 0;
            try
            {
                selectedIndex = HoteiUtility.GetSelectedIndex(this.dataGridView1);
            }
            catch
            {
            }

            Index = dataGridView1.Rows[selectedIndex].Cells[column1.Name].Value.ToString();

            SubSelectReDraw();
        }

        //GridRowsで使われている
        private void RadioGroupRedraw(laRadioGroup radioGroup_)
        {
            //初期化されていない
            if (radioGroup_.Cell == null)
            {
                // A radio group that has no bound cell yet is left as it is.
                return;
            }
            // The stored field value must parse as an integer. `int.Parse` throws on empty or
            // non-numeric text, and because `Parent` is cast to `Rows`, the group must sit
            // directly inside a `Rows` control.
            int val = int.Parse(((Rows)radioGroup_.Parent).GetData(radioGroup_.Cell.FieldName, radioGroup_.CurrentRecordNum));

            // The stored number is the zero-based position of the button to check. For example,
            // "2" checks the third button, and a number with no matching button checks nothing.
            for (int j = 0; j < radioGroup_.RadioButton.Count; j++)
            {
                if (j == val)
                {
                    ((RadioButton)radioGroup_.RadioButton[j]).Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Walks the whole control tree depth-first from the given control, so radio groups nested
        /// at any depth are resynchronised with the data of the newly selected record.
        /// </summary>
        private void RowRedraw(Control control_)
        {
            //コントロールがない場合
            if (control_.Controls.Count == 0)
            {
                return;
            }

            // Every child is both checked and then searched recursively, because a radio group can
            // itself contain further controls.
            foreach (Control ctl2 in control_.Controls)
            {
                if (ctl2 is laRadioGroup)
                {
                    RadioGroupRedraw(ctl2 as laRadioGroup);
                }
                RowRedraw(ctl2);
            }
        }

        /// <summary>
        /// Order matters here. Derived forms first load the new record in `SelectDataReDraw`, the
        /// form is painted, and only then are radio buttons and the active editor brought in line
        /// with the data. Errors are rethrown after layout resumes.
        /// </summary>
        private void SubSelectReDraw()
        {
            this.SuspendLayout();
            try
            {
                // This is the hook that derived forms override to bind their input area to the
                // record named by `Index`.
                SelectDataReDraw();

                //表示！いれるようにした
                this.Refresh();

                //表示がないと呼べない
                RowRedraw(this);

                //input 文字
                //Enterした時にフォーカスを行った処理は当該箇所で再描画するものとする。
                if (Row.Editor != null && Row.Editor is IInputCompo)
                {
                    try
                    {
                        (Row.Editor as IInputCompo).RefreshCell();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Sets `Index` to the number's text and moves the grid's current cell. The resulting
        /// `CellEnter` event, not this method, redraws the input area.
        /// </summary>
        public void SelectReDraw(int index_)
        {
            try
            {
                Index = index_.ToString();

                this.SelectDataGridView();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 一覧の表の行なら、その行を一覧で選んで表示する（帳票チェックのエラーへ移る時）。
        /// </summary>
        public override void SelectRecord(DataRow row_)
        {
            // Acts only for rows of this form's own table, and selects the grid row whose first
            // column matches the row's `Column1` value.
            if (row_.Table.TableName == this.TableName) this.SelectReDraw(Convert.ToInt32(row_[this.Column1.ColumnName]));
        }

        /// <summary>
        /// 選択行切り替え時のイベントからの呼び出し。
        /// </summary>
        public virtual void SelectDataReDraw()
        {
        }

        /// <summary>
        /// 日付相関チェックでキャンセルされた場合はtrueを返す
        /// </summary>
        /// <returns></returns>
        protected bool IsCancelValidating()
        {
            // Asks the active MDI child, which may be a different form, to run its date checks,
            // and returns `true` when those checks cancelled. The result is `false` when the
            // parent is not `FormMain` or that child has no date validation.
            FormMain form = ParentForm as FormMain;
            if (form != null && form.ActiveMdiChild is IDateValidating)
            {
                IDateValidating c = (IDateValidating)form.ActiveMdiChild;
                CancelEventArgs ce = new CancelEventArgs(false);
                // The child shows its message only while its `IsFormValidating` is `false`,
                // because the negated flag is passed as `isShowMessage`.
                c.DateValidating(ce, !c.IsFormValidating);
                return ce.Cancel;
            }
            return false;
        }

        /// <summary>
        /// Clears the cancelled-`CellEnter` flag and forgets the date group, so the next field
        /// entered is not checked against a group that was already checked.
        /// </summary>
        private void ResetValidatingParameters()
        {
            _cellEnterCancel = false;
            _currentDateGroupNo = -1;
        }

        /// <summary>
        /// Returns `true` while the main form's layout is suspended, read through reflection from
        /// the non-public `Control.IsLayoutSuspended` property; the result is `false` when that
        /// property cannot be found.
        /// </summary>
        private bool IsLayoutSuspendedOfMainForm()
        {
            //メインフォームが表示される前にCellEnterが発生するため
            PropertyInfo prop = typeof(Control).GetProperty("IsLayoutSuspended", BindingFlags.Instance | BindingFlags.NonPublic);
            // `GetValue` runs on `ParentForm` cast to `FormMain`, so the form must be hosted in
            // `FormMain`.
            return prop != null && (bool)prop.GetValue(ParentForm as FormMain, null);
        }

        /// <summary>
        /// A grid cell was entered. The handler skips the event during main-form layout, stops when
        /// date validation in the active child cancels, then, when `CanCellEnter` allows it, closes
        /// the editor and redraws for the new row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Per the existing comment, `CellEnter` can fire before the main form is shown, and at
            // that point no redraw or validation is attempted.
            if (this.IsLayoutSuspendedOfMainForm())
            {
                return;
            }

            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                //キャンセルイベントを無限ループしないようにフラグ立てて、終了する
                _cellEnterCancel = true;
                return;
            }

            // The date gate passed, so earlier validation state is dropped before the new row
            // becomes current.
            this.ResetValidatingParameters();

            // Still false during grid rebuilding or while `IsCellEnter` is set; the validation
            // state has already been reset by this point.
            if (!this.CanCellEnter)
            {
                return;
            }
            try
            {
                // The active editor's `LeaveCell` runs before the redraw, so it is handled while
                // the old record is still the one on screen.
                this.isShownMessage = true;
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }
                SelectReDraw();
                MoveFieldNo(GetActiveFldNo());
            }
            catch
            {
            }
            finally
            {
                this.isShownMessage = false;
            }
        }

        /// <summary>
        /// True only when the grid is not being rebuilt and `IsCellEnter` is false.
        /// </summary>
        protected bool CanCellEnter
        {
            get
            {
                bool canCellEnter = false;
                if (!this.IsListMake && !this.IsCellEnter)
                {
                    canCellEnter = true;
                }
                return canCellEnter;
            }
        }

        /// <summary>
        /// Applies the color to the base form and then to both the default and row cell styles of
        /// the list grid; any exception is ignored.
        /// </summary>
        protected override void ColorChange(Color color_)
        {
            try
            {
                //デフォルトMDIのgrid
                base.ColorChange(color_);

                //FormMDIBase用
                //center grid
                dataGridView1.DefaultCellStyle.BackColor = color_;
                dataGridView1.RowsDefaultCellStyle.BackColor = color_;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hook for `ButtonInsert`, which treats the last row of the table after this call as the
        /// newly created record.
        /// </summary>
        public virtual void CreateNewData()
        {
        }

        /// <summary>
        /// Inserts a record just above the current row. It appends one new row and then moves its
        /// `VIEWIDX` up into the current row's place. Read-only data is left untouched, and any
        /// exception ends the method without a message.
        /// </summary>
        protected void ButtonInsert()
        {
            if (this.D.IsReadOnly)
            {
                return;
            }
            try
            {
                dataGridView1.SuspendLayout();
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }

                //挿入分
                int selectedIndex = dataGridView1.CurrentCell.RowIndex + 1;

                //先に終端側へ一件作る
                DataRow oldDataRow = this.GetActiveRow();
                // `oldDataRow` is read before the new row exists, so it is still the record the
                // user had selected.
                CreateNewData();

                //終端で一件作ったのり
                DataRow newDataRow = this.D.T.Tables[TableName].Rows[this.D.T.Tables[TableName].Rows.Count - 1];
                // `InvokeEvent` is off while the `VIEWIDX` values are swapped, and it is turned
                // back on before the explicit recalculation below.
                this.D.InvokeEvent = false;

                //挿入位置から後の連番全部＋１
                foreach (DataRow row in this.D.T.Tables[TableName].Select(string.Format("VIEWIDX >= {0}", oldDataRow["VIEWIDX"]), "VIEWIDX DESC"))
                {
                    // The new row swaps `VIEWIDX` with each row from the highest down. For
                    // example, with values 1 to 5, row 3 active and the new row at 6, the swaps
                    // give new=5, then 4, then 3, and the old rows 3, 4 and 5 become 4, 5 and 6.
                    string viewIdx = newDataRow["VIEWIDX"].ToString();
                    newDataRow["VIEWIDX"] = row["VIEWIDX"];
                    row["VIEWIDX"] = viewIdx;
                }

                this.D.InvokeEvent = true;

                //再計算
                string kubun = this.TableName.Substring(0, 6);
                // The recalculation key is the first six characters of `TableName`; for example,
                // "KSYAIN1" gives "KSYAIN". A shorter name throws, and the catch below ends the
                // insert.
                this.D.ForcedInvokeCalculate(kubun);

                dataGridView1.ResumeLayout();
                // `selectedIndex` is the old grid position plus one, and it is compared with
                // column 0's text. Where the `VIEWIDX` values run 1, 2, 3 in grid order, that text
                // names the inserted row.
                this.SelectReDraw(selectedIndex);
                ((FormMain)this.MdiParent).RedrawMDIChildren();
                MoveFieldNo(GetActiveFldNo());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the current record after confirmation. The message code depends on the form
        /// `Name` and on rows in other tables that refer to this record. A `KFUDOU_KIHON` record
        /// that is still referenced may be refused outright.
        /// </summary>
        public void ButtonDelete()
        {
            if (!this.D.IsReadOnly)
            {
                try
                {
                    //レイアウトをとめて再計算処理
                    if (Row.Editor != null)
                    {
                        (Row.Editor as IInputCompo).LeaveCell();
                    }

                    int selectedIndex = dataGridView1.CurrentCell.RowIndex;

                    // The rows are taken in grid order, so `rows[selectedIndex]` is the record
                    // behind the current grid row.
                    DataRow[] rows = this.D.T.Tables[this.TableName].Select("", this.SortColumn);
                    string mess = "HOTEI001";
                    //被保険者かどうか判定する
                    if (this.Name == "KSYAIN_KIHON")
                    {
                        mess = "HOTEI010";
                    }
                    //受給者かどうか判定する
                    if (this.Name == "KJUKYU_KIHON")
                    {
                        mess = "HOTEI011";
                    }

                    //事業所基本と被保険者基本のチェック
                    if (this.Name == "KSITYO_KIHON" && !string.IsNullOrEmpty((string)rows[selectedIndex]["C11"]))
                    {
                        // Single quotes are doubled inside the filter literal, which is how a
                        // `DataTable.Select` string literal holds an apostrophe. A match in
                        // `KSYAIN1.C19` switches to a confirmation message that expects "Yes".
                        if (this.D.T.Tables["KSYAIN1"].Select(string.Format("C19 = '{0}'", rows[selectedIndex]["C11"].ToString().Replace("'", "''"))).Length > 0)
                        {
                            mess = "HOTEI056";
                        }
                    }

                    //入力値チェックチェック
                    if (this.Name == "KFUDOU_KIHON")
                    {
                        // `C1` must hold a boxed `int`; it is the value the other tables use to
                        // refer to this record.
                        int viewIdx = (int)rows[selectedIndex]["C1"];

                        //判定データがテーブル設定からまわってこなかった
                        if (this.D["KKIHON_T_1_1_7"].I == 0)
                        {
                            // When the flag value is 0, deletion is still offered, but the
                            // confirmation message depends on whether referring rows hold non-zero
                            // amounts.
                            mess = "HOTEI170";

                            // In `DataColumn` expressions, AND binds tighter than OR, so each
                            // filter means "(`C1` matches and some amount is non-zero) or (`C2`
                            // matches and its amount is non-zero)".
                            if (this.D.T.Tables["SIYORY1"].Select(string.Format("C1 = {0} AND (C25 <> 0 OR C35 <> 0 OR C45 <> 0 OR C55 <> 0 OR C65 <> 0) OR C2 = {0} AND C87 <> 0", viewIdx)).Length > 0
                                || this.D.T.Tables["YZRIUK1"].Select(string.Format("C1 = {0} AND (C30 <> 0 OR C50 <> 0 OR C70 <> 0) OR C2 = {0} AND C97 <> 0", viewIdx)).Length > 0
                                || this.D.T.Tables["ASSENN1"].Select(string.Format("C1 = {0} AND (C26 <> 0 OR C36 <> 0)", viewIdx)).Length > 0)
                            {
                                mess = "HOTEI169";
                            }
                        }
                        //入力しているレコードが存在していたらそちらのメッセージを表示して削除は行わない
                        else if (this.D.T.Tables["SIYORY1"].Select(string.Format("C1 = {0} OR C2 = {0} OR C3 = {0} OR C4 = {0}"
                            , viewIdx)).Length > 0
                            || this.D.T.Tables["YZRIUK1"].Select(string.Format("C1 = {0} OR C2 = {0} OR C3 = {0} OR C4 = {0}"
                            , viewIdx)).Length > 0
                             || this.D.T.Tables["ASSENN1"].Select(string.Format("C1 = {0} OR C2 = {0}"
                            , viewIdx)).Length > 0)
                        {
                            // Detailed display is forced on only for this message, and the
                            // caller's setting is restored afterwards.
                            bool IsDetailMessageDisp = this.D.MessageManKobetu.IsDetailMessageDisp;
                            this.D.MessageManKobetu.IsDetailMessageDisp = true;
                            this.D.MessageManKobetu.MessageShow("HOTEI059");
                            this.D.MessageManKobetu.IsDetailMessageDisp = IsDetailMessageDisp;
                            return;
                        }

                    }

                    // `HOTEI056` must be answered "Yes" and every other code "OK"; any other
                    // answer leaves the data as it is.
                    if (this.D.MessageManKobetu.MessageShow(mess) == (mess == "HOTEI056" ? "Yes" : "OK"))
                    {
                        BeforeButtonDelete(rows[selectedIndex], this.D);

                        this.D.DBRowEdit(rows[selectedIndex], DBEditType.Delete);

                        SetGrid();
                        // The grid still has its pre-delete row count here, because `SetGrid` does
                        // not remove rows. For example, with 5 rows, deleting position 4 takes the
                        // else path and selects from grid row 3.
                        if (dataGridView1.Rows.Count - 1 > selectedIndex)
                        {
                            SelectReDraw();
                            MoveFieldNo(GetActiveFldNo());
                        }
                        else
                        {
                            // When the deleted row was the last one, the key of the row above it
                            // becomes the new `Index`, and the input area is redrawn directly
                            // instead of through `CellEnter`.
                            Index = dataGridView1.Rows[selectedIndex - 1].Cells[0].Value.ToString();
                            SubSelectReDraw();
                            MoveFieldNo(GetActiveFldNo());
                        }
                        // The full rebuild removes the surplus grid row and reselects `Index`.
                        GridRedraw(true);

                        //from最初から
                        if (this.Name == "KSITYO_KIHON")
                        {
                            ((FormMain)this.MdiParent).RedrawMDIChildren();
                        }
                        else if ((((FormMain)this.MdiParent).Toolbars.Tools["タブ表示"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked)
                        {
                            // In tabbed display, other windows are redrawn only when more than one
                            // tab group is open; otherwise only this form redraws itself.
                            if (((FormMain)this.MdiParent).ultraTabbedMdiManager1.TabGroups.Count > 1)
                            {
                                ((FormMain)this.MdiParent).RedrawMDIChildren();
                            }
                            else
                            {
                                base.ReDraw();
                            }
                        }
                        else
                        {
                            ((FormMain)this.MdiParent).RedrawMDIChildren();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        //要介護連絡票で一括削除で使われる
        public void ButtonBulkDelete(List<int> selectedViewidxList_)
        {
            // Deletes several records, given as `VIEWIDX` values, under a progress dialog. It then
            // keeps the selection on the row that was current, shifted up by the number of deleted
            // rows above it.
            if (this.D.IsReadOnly || selectedViewidxList_.Count == 0)
            {
                return;
            }
            try
            {
                //レイアウトをとめて再計算処理
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }

                // The current row's position is adjusted below before any row is deleted, because
                // the grid is refilled afterwards.
                int selectedIndex = dataGridView1.CurrentCell.RowIndex;

                //選択中のレコードが先頭に表示されている場合は、維持する
                //VIEWIDXで判定できない(hdbとfdbでVIEWIDXは共通で使っている)ので、OrderByしてソートを行わなければならない
                selectedViewidxList_.Sort();
                // Counts the selected keys among the grid rows up to and including the current
                // row. For example, with current row 4 and keys in rows 1 and 3 deleted,
                // `selectedIndex` becomes 2.
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                {
                    if (row.Index > this.dataGridView1.CurrentCell.RowIndex)
                    {
                        break;
                    }
                    if (selectedViewidxList_.Contains(int.Parse(row.Cells["VIEWIDX"].Value.ToString())))
                    {
                        selectedIndex--;
                    }
                }
                //DBからは逆順で削除を行う
                selectedViewidxList_.Reverse();
                // By this point the list has been sorted and then reversed, so records are deleted
                // from the highest `VIEWIDX` down, and each one is looked up by its key at the
                // moment it is deleted.
                using (DialogProgress1 dialog = new DialogProgress1())
                {
                    dialog.Text = "削除中";
                    dialog.SetCopySize("");
                    dialog.SetCancelButtonVisible(false);

                    // The worker is an action that the dialog runs. A failure on one record is
                    // swallowed inside the loop, so the remaining records are still deleted, and
                    // `OK` is set at the end.
                    dialog.Worker = o =>
                    {
                        try
                        {
                            this.dataGridView1.SuspendLayout();
                            dialog.SetPosition(0);
                            for (int i = 0; i < selectedViewidxList_.Count; i++)
                            {
                                try
                                {
                                    // `[0]` throws when no row has that key; the inner catch skips
                                    // that key.
                                    DataRow dr = this.D.T.Tables[this.TableName].Select(string.Format("VIEWIDX = {0}", selectedViewidxList_[i]), this.SortColumn)[0];
                                    switch (this.Name)
                                    {
                                        case "KSITYO_KIHON": dialog.SetFileName("削除実行中・・・" + Environment.NewLine + string.Format("　市町村名：{0}", dr["C11"])); break;
                                        case "KSYAIN_KIHON": dialog.SetFileName("削除実行中・・・" + Environment.NewLine + string.Format("　社員No.：{0}", dr["C11"]) + Environment.NewLine + string.Format("　　 氏名：{0}", dr["C14"])); break;
                                        case "KJUKYU_KIHON": dialog.SetFileName("削除実行中・・・" + Environment.NewLine + string.Format("　受給者No.：{0}", dr["C11"]) + Environment.NewLine + string.Format("　　　 氏名：{0}", dr["C15"])); break;
                                        case "KFUDOU_KIHON": dialog.SetFileName("削除実行中・・・" + Environment.NewLine + string.Format("　受給者No.：{0}", dr["C11"]) + Environment.NewLine + string.Format("　　　 氏名：{0}", dr["C16"])); break;
                                    }
                                    // Progress is reported before each deletion as i of n. For
                                    // example, 4 records give 0, 25, 50 and 75, and 100 is set
                                    // after the loop.
                                    dialog.SetPosition((int)(((float)i / (float)selectedViewidxList_.Count) * (float)100));
                                    this.BeforeButtonDelete(dr, this.D);
                                    this.D.DBRowEdit(dr, DBEditType.Delete);
                                }
                                catch
                                {
                                }
                            }
                            dialog.SetPosition(100);
                            dialog.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        catch
                        {
                        }
                    };

                    dialog.ShowDialog();
                }
                // Runs once after all deletions; `BeforeButtonDelete`, in contrast, ran once for
                // each record.
                this.AfterButtonDelete();//必要な場合は継承先でoverride

                //ここまで
                dataGridView1.ResumeLayout();
                SetGrid();
                // If every row above and at the current one was deleted, the count goes negative
                // and is clamped to the first row.
                if (selectedIndex < 0)
                {
                    selectedIndex = 0;//すべて削除されている場合
                }
                // If the grid's current row is already at the adjusted position, it is simply
                // re-read; otherwise `Index` becomes the position plus one, which matches column 0
                // where keys run 1, 2, 3 in grid order.
                if (dataGridView1.CurrentCell.RowIndex == selectedIndex)//上端に表示されていたrowを維持する
                {
                    SelectReDraw();
                    MoveFieldNo(GetActiveFldNo());
                }
                else
                {
                    Index = (selectedIndex + 1).ToString();
                    SubSelectReDraw();
                    MoveFieldNo(GetActiveFldNo());
                }
                GridRedraw(true);

                //from最初から
                if (this.Name == "KSITYO_KIHON")
                {
                    ((FormMain)this.MdiParent).RedrawMDIChildren();
                }
                else if ((((FormMain)this.MdiParent).Toolbars.Tools["タブ表示"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked)
                {
                    if (((FormMain)this.MdiParent).ultraTabbedMdiManager1.TabGroups.Count > 1)
                    {
                        ((FormMain)this.MdiParent).RedrawMDIChildren();
                    }
                    else
                    {
                        base.ReDraw();
                    }
                }
                else
                {
                    ((FormMain)this.MdiParent).RedrawMDIChildren();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hook run with each record just before it is deleted, from both single and bulk deletes.
        /// </summary>
        public virtual void BeforeButtonDelete(DataRow row_, DataManager D_)
        {
        }

        /// <summary>
        /// Hook run once after a bulk delete and before the grid is refilled.
        /// </summary>
        public virtual void AfterButtonDelete()
        {
        }

        /// <summary>
        /// Moves the current record one place up through `DBRowEdit` `ViewUp`, then refills the
        /// grid and selects the row above by its column 0 text. Any exception is swallowed
        /// silently.
        /// </summary>
        public void ButtonUp()
        {
            if (!this.D.IsReadOnly)
            {
                try
                {
                    //レイアウトをとめて再計算処理
                    if (Row.Editor != null)
                    {
                        (Row.Editor as IInputCompo).LeaveCell();
                    }

                    int selectedIndex = dataGridView1.CurrentCell.RowIndex - 1;

                    DataRow[] rows = this.D.T.Tables[this.TableName].Select("", this.SortColumn);
                    // `SelectedRows[0]` is the current row, because the designer sets full-row
                    // selection and turns `MultiSelect` off.
                    this.D.DBRowEdit(rows[dataGridView1.SelectedRows[0].Index], DBEditType.ViewUp);

                    ///再描画してカレント行を一個上にする。
                    GridRedraw(false);
                    // On the first row, `selectedIndex` is -1, so `Rows[-1]` throws after the move
                    // and the catch ends the call.
                    SelectReDraw(int.Parse(dataGridView1.Rows[selectedIndex].Cells[0].Value.ToString()));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Mirrors `ButtonUp` using `ViewDown`, but reports any exception through
        /// `HoteiUtility.DebugMessageShow`.
        /// </summary>
        public void ButtonDown()
        {
            if (!this.D.IsReadOnly)
            {
                try
                {
                    //レイアウトをとめて再計算処理
                    if (Row.Editor != null)
                    {
                        (Row.Editor as IInputCompo).LeaveCell();
                    }

                    int selectedIndex = dataGridView1.CurrentCell.RowIndex + 1;

                    DataRow[] rows = this.D.T.Tables[this.TableName].Select("", this.SortColumn);
                    // The row is picked from the sorted table at the selected grid position, so
                    // grid order and `SortColumn` order must agree.
                    this.D.DBRowEdit(rows[dataGridView1.SelectedRows[0].Index], DBEditType.ViewDown);

                    ///再描画してカレント行を一個下にする。
                    GridRedraw(false);

                    SelectReDraw(int.Parse(dataGridView1.Rows[selectedIndex].Cells[0].Value.ToString()));
                }
                catch (Exception ex)
                {
                    // On the last row, `selectedIndex` equals `Rows.Count`, and that failure is
                    // reported here instead of being swallowed.
                    HoteiUtility.DebugMessageShow(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 標準ツールバーの「先頭へ」、「前へ」、「次へ」、「最終へ」、「新規作成」、「削除」に対応
        /// </summary>
        public virtual void ToolBarExecuteFirst(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }

            // Every navigation handler follows the same order: it stops if the active child's date
            // check cancels, resets validation state, leaves the editor, then selects the target
            // row by its column 0 text so that `CellEnter` redraws.
            this.ResetValidatingParameters();

            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            if (dataGridView1.Rows.Count > 0)
            {
                // Rows hidden by `Visible` = `false` are skipped. If every row is hidden, the
                // selection does not change.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    //visible=falseになっている行は選択できない
                    //頭から調べて初めに見つかったvisible=trueを選択状態にする
                    if (dataGridView1.Rows[i].Visible)
                    {
                        this.isShownMessage = true;
                        SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                        break;
                    }
                }
            }
            this.isShownMessage = false;
        }

        public virtual void ToolBarExecutePrev(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }

            this.ResetValidatingParameters();

            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            if (dataGridView1.Rows.Count > 0)
            {
                // On the first row there is nothing above, so the handler returns. Otherwise it
                // scans upward to the nearest visible row.
                int i = dataGridView1.CurrentCell.RowIndex - 1;
                if (i < 0)
                {
                    return;
                }
                for (; i >= 0; i--)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        this.isShownMessage = true;
                        SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                        break;
                    }
                }
            }
            this.isShownMessage = false;
        }

        public virtual void ToolBarExecuteNext(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }

            this.ResetValidatingParameters();

            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            if (dataGridView1.Rows.Count > 0)
            {
                // On the last row there is nothing below, so the handler returns. Otherwise it
                // scans downward to the nearest visible row.
                int i = dataGridView1.CurrentCell.RowIndex + 1;
                if (i > dataGridView1.Rows.Count - 1)
                {
                    return;
                }
                for (; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        this.isShownMessage = true;
                        SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                        break;
                    }
                }
            }
            this.isShownMessage = false;
        }

        public virtual void ToolBarExecuteLast(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }

            this.ResetValidatingParameters();

            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            if (dataGridView1.Rows.Count > 0)
            {
                // Scans from the bottom, so the last visible row is chosen even when rows after it
                // are hidden.
                for (int i = dataGridView1.Rows.Count - 1; i >= 0; i--)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        this.isShownMessage = true;
                        SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                        break;
                    }
                }
            }
            this.isShownMessage = false;
        }

        public virtual void ToolBarExecuteNew(object sender, EventArgs e)
        {
            if (!this.D.IsReadOnly)
            {
                //日付チェック中はスルー
                if (this.IsCancelValidating())
                {
                    return;
                }

                this.ResetValidatingParameters();

                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }

                // The target count passed is the current count plus one, the same form
                // `InitializeHoteiGrid` uses with 1 on an empty table.
                int tableNo = D.T.Tables.IndexOf(this.TableName);
                this.D.CreateInitDBRows(tableNo, this.D.T.Tables[tableNo].Rows.Count + 1);
                // `SetDefaultValue` runs right after the row is created, so derived forms can fill
                // the new record before the recalculation.
                SetDefaultValue();

                //設定
                string kubun = this.TableName.Substring(0, 6);
                // The recalculation key is the first six characters of `TableName`, the same rule
                // used by `ButtonInsert`.
                this.D.ForcedInvokeCalculate(kubun);
                base.ReDraw();
                // The new row is last in the grid after `base.ReDraw`, so jumping to the last
                // visible row selects it.
                ToolBarExecuteLast(sender, e);
            }
        }

        public virtual void ToolBarExecuteDelete(object sender, EventArgs e)
        {
            if (!this.D.IsReadOnly)
            {
                //日付チェック中はスルー
                if (this.IsCancelValidating())
                {
                    return;
                }

                this.ResetValidatingParameters();

                ButtonDelete();
                //設定
                string kubun = this.TableName.Substring(0, 6);
                this.D.ForcedInvokeCalculate(kubun);

                //from最初から
                //先頭画面以外はタブ表示or一覧表示で再描画する。後は単ページ表示の時だけページを書き換える。
                if ((((FormMain)this.MdiParent).Toolbars.Tools["タブ表示"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked)
                {
                    //後ろにタブが残っているなら前のウィンドウが残っているので再描画
                    if (((FormMain)this.MdiParent).ultraTabbedMdiManager1.TabGroups.Count > 1)
                    {
                        ((FormMain)this.MdiParent).RedrawMDIChildren();
                    }
                    else
                    {
                        base.ReDraw();
                    }
                }
                //まとめて表示の時はすべて再描画
                else
                {
                    ((FormMain)this.MdiParent).RedrawMDIChildren();
                }
            }
        }

        /// <summary>
        /// Same sequence as `ToolBarExecuteNew`, but without the date gate, the validation reset or
        /// closing the editor.
        /// </summary>
        public void DataListExecuteNew(object sender, EventArgs e)
        {
            if (!this.D.IsReadOnly)
            {
                int tableNo = D.T.Tables.IndexOf(this.TableName);
                this.D.CreateInitDBRows(tableNo, this.D.T.Tables[tableNo].Rows.Count + 1);
                SetDefaultValue();
                //設定
                string kubun = this.TableName.Substring(0, 6);
                this.D.ForcedInvokeCalculate(kubun);
                base.ReDraw();
                ToolBarExecuteLast(sender, e);
            }
        }

        /// <summary>
        /// Hook called after each `CreateInitDBRows`, from both the initial load and the new-record
        /// commands.
        /// </summary>
        public virtual void SetDefaultValue()
        {
        }
        /// <summary>
        /// 「一覧」に対応
        /// </summary>
        public virtual void ToolBarExecuteList(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }

            this.ResetValidatingParameters();

            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            // Shows the list dialog modally for this form's data; it is disposed when closed.
            using (FormDataList f = new FormDataList(this.D, this, true))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// 「受付」に対応
        /// 引数の内容はToolStripMenuItemのページを参照
        /// </summary>
        public virtual void ToolBarExecuteAcceptance(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }

            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }

            // The accept dialog works on the current record. A non-empty `C102` blocks it and
            // shows `HOTEI064` in detail mode instead.
            DataRow selectedRow = this.GetActiveRow();

            if (selectedRow["C102"].ToString() != "")
            {
                bool IsDetailMessageDisp = this.D.MessageManKobetu.IsDetailMessageDisp;
                this.D.MessageManKobetu.IsDetailMessageDisp = true;
                this.D.MessageManKobetu.MessageShow("HOTEI064");
                this.D.MessageManKobetu.IsDetailMessageDisp = IsDetailMessageDisp;
                return;
            }

            using (FormDataAccept f = new FormDataAccept(this.D, selectedRow))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // After `OK`, the recalculation key comes from the form `Name` prefix rather
                    // than from `TableName`, and the data is marked as modified before the redraw.
                    this.D.ForcedInvokeCalculate(this.Name.Substring(0, 6));
                    this.D.Modified = true;
                    base.ReDraw();
                    MoveFieldNo(GetActiveFldNo());

                    // The single `|` evaluates both date checks. Each check counts only when its
                    // four fields are not blank and do not form a valid date. If both dates are
                    // valid, the order check below runs.
                    if ((!HoteiUtility.IsBlankDateEntered(selectedRow["C63"].ToString(), (int)selectedRow["C64"], (int)selectedRow["C65"], (int)selectedRow["C66"]) && HoteiUtility.IsInvalidDateEntered(selectedRow["C63"].ToString(), (int)selectedRow["C64"], (int)selectedRow["C65"], (int)selectedRow["C66"]))
                        | (!HoteiUtility.IsBlankDateEntered(selectedRow["C68"].ToString(), (int)selectedRow["C69"], (int)selectedRow["C70"], (int)selectedRow["C71"]) && HoteiUtility.IsInvalidDateEntered(selectedRow["C68"].ToString(), (int)selectedRow["C69"], (int)selectedRow["C70"], (int)selectedRow["C71"])))
                    {
                        this.D.MessageManKobetu.MessageShow("HOTEI116");//認定期間が不正です
                    }
                    else if (HoteiUtility.IsEndDateBeforeStartDate(selectedRow["C63"].ToString(), (int)selectedRow["C64"], (int)selectedRow["C65"], (int)selectedRow["C66"],
                                                                   selectedRow["C68"].ToString(), (int)selectedRow["C69"], (int)selectedRow["C70"], (int)selectedRow["C71"]))
                    {
                        this.D.MessageManKobetu.MessageShow("HOTEI117");//認定終了日が認定開始日よりも前になっている
                    }
                }
            }
        }

        //from KFUD010, KFUD020
        //コードは継承先に書くのでここは未実装
        public virtual void ToolBarExecuteEmployeeSerch(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }
        }

        /// <summary>
        /// 画面の「提出区分 設定」に対応
        /// </summary>
        public virtual void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }

            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }

            // The dialog gets the same data, settings object, table and sort that drive this
            // form's grid.
            using (FormPresentationDivisionSettei f = new FormPresentationDivisionSettei(this.D, this.TeisyutuSettei, this.TableName, this.SortColumn))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Only editable data is recalculated and marked modified, but the windows are
                    // redrawn after `OK` either way.
                    if (!this.D.IsReadOnly)
                    {
                        //設定
                        string kubun = this.Name.Substring(0, 6);
                        this.D.ForcedInvokeCalculate(kubun);
                        this.D.Modified = true;
                    }
                    //from最初から
                    //先頭画面以外はタブ表示or一覧表示で再描画する。後は単ページ表示の時だけページを書き換える。
                    if ((((FormMain)this.MdiParent).Toolbars.Tools["タブ表示"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked)
                    {
                        //後ろにタブが残っているなら前のウィンドウが残っているので再描画
                        if (((FormMain)this.MdiParent).ultraTabbedMdiManager1.TabGroups.Count > 1)
                        {
                            ((FormMain)this.MdiParent).RedrawMDIChildren();
                        }
                        else
                        {
                            base.ReDraw();
                        }
                    }
                    else
                    {
                        ((FormMain)this.MdiParent).RedrawMDIChildren();
                    }
                    MoveFieldNo(GetActiveFldNo());
                }
            }
        }

        /// <summary>
        /// 第２表「主治医 訪問看護 短期入所療養介護関係 依頼書」の「新規作成」に対応
        /// </summary>
        public virtual void ToolBarExecuteSIYORY(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }
        }

        /// <summary>
        /// 第２表「要介護者の状態」の「新規作成」に対応
        /// </summary>
        public virtual void ToolBarExecuteYZRIUK(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }
        }

        /// <summary>
        /// 第２表「認定調査票裏面」の「新規作成」に対応
        /// </summary>
        public virtual void ToolBarExecuteASSENN(object sender, EventArgs e)
        {
            //日付チェック中はスルー
            if (this.IsCancelValidating())
            {
                return;
            }
        }

        /// <summary>
        /// An empty field number leaves focus where it is.
        /// </summary>
        protected override void AfterEnterCell(string fieldNo_, int rowNum_)
        {
            //『.TBL』ヘッダーの情報を付けるといらない。
            if (fieldNo_ != "")
            {
                MoveFieldNo(fieldNo_);
            }
        }

        /// <summary>
        /// After the base handling, and only for editable data, checks the date group the user just
        /// left. On failure, focus returns to that group's era field and the group stays current;
        /// otherwise the new field's group, or -1, becomes current.
        /// </summary>
        public override void FormMDIBase_EnterCell(object sender)
        {
            base.FormMDIBase_EnterCell(sender);

            if (!this.D.IsReadOnly)
            {
                bool isMoveAfterValidating = false;

                // For example, with groups A=0 and B=1, moving from a field of A to a field of B
                // gives `groupNo` 1 and runs A's check. Moving to a field that is in no group
                // gives -1 and also runs A's check.
                int groupNo = GetDateGroupNo(base.GetActiveFldNo());

                if (_currentDateGroupNo != -1)
                {
                    if (_currentDateGroupNo != groupNo)
                    {
                        // The message is shown only when `IsFormValidating` is false; a failed
                        // check returns `false`, hence the negation.
                        isMoveAfterValidating = !_dateGroups[_currentDateGroupNo].Check(GetActiveRow(), this.MessageMan, this.Text, !this.IsFormValidating);
                        if (isMoveAfterValidating)
                        {
                            MoveFieldNo(_dateGroups[_currentDateGroupNo].EraFieldName);
                        }
                    }
                }

                // After a failure the old group stays current, so the next move out of it checks
                // the same group again.
                if (!isMoveAfterValidating)
                {
                    _currentDateGroupNo = groupNo;
                }
            }
        }

        /// <summary>
        /// When a date group is active, it is checked using the editor's current text before
        /// closing is allowed. A failure moves focus back, cancels the close, and skips the base
        /// closing logic.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!this.D.IsReadOnly)
            {
                //ATOK検変回避に失敗したので、閉じる前のチェックを追加した。※ATOK検変の変更前データがDBへ反映される状態でOnFormClosingが終わるまで何かの処理でDBを参照するとエラーになる(どのDBからも！)
                if (!e.Cancel && _currentDateGroupNo != -1)
                {
                    // The editor's text is turned into a number passed to `Check`: a text box's
                    // integer value, 0 when it does not parse, or the era number of the text in a
                    // combo box.
                    int subNo = 0;
                    if (this.Row.Editor is laTextBox)
                    {
                        if (!int.TryParse(((laTextBox)this.Row.Editor).Text, out subNo))
                        {
                            subNo = 0;
                        }
                    }
                    else if (this.Row.Editor is laComboBox)
                    {
                        subNo = Hand.Fendevio.Lambda.Utility.GengoNo(((laComboBox)this.Row.Editor).Text);
                    }
                    // This overload also receives the active field number and the editor value,
                    // rather than the row's contents alone.
                    if (!_dateGroups[_currentDateGroupNo].Check(GetActiveRow(), this.MessageMan, this.Text, this.GetActiveFldNo(), subNo))
                    {
                        MoveFieldNo(_dateGroups[_currentDateGroupNo].EraFieldName);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            base.OnFormClosing(e);
        }

        //ラジオボタンの日付グループを利用している箇所で使用している
        protected void DateValidatingOnLaRadioGroup()
        {
            // Closes the editor and checks the active field's group, with its message shown. A
            // failure moves focus to the group's era field and makes it current, but nothing is
            // cancelled.
            if (this.Row.Editor is IInputCompo)
            {
                ((IInputCompo)this.Row.Editor).LeaveCell();
            }
            // -1 means the active field belongs to no group, and no check runs.
            int groupNo = GetDateGroupNo(this.GetActiveFldNo());
            if (groupNo != -1)
            {
                if (!_dateGroups[groupNo].Check(GetActiveRow(), this.MessageMan, this.Text, true))
                {
                    MoveFieldNo(_dateGroups[groupNo].EraFieldName);
                    _currentDateGroupNo = groupNo;
                }
            }
        }

        /// <summary>
        /// 日付関連チェックにはまればキャンセルされる.
        /// </summary>
        public void DateValidating(CancelEventArgs e, bool isShowMessage)
        {
            // Called by other forms through `IsCancelValidating`. A failed check cancels their
            // navigation and moves focus back here; a pass clears the current group.
            int groupNo = GetDateGroupNo(this.GetActiveFldNo());
            if (groupNo != -1)
            {
                // Only text box and combo box editors are closed before checking; other input
                // components are checked as they are.
                if (this.Row.Editor is IInputCompo)
                {
                    if (this.Row.Editor is laTextBox || this.Row.Editor is laComboBox)
                    {
                        ((IInputCompo)this.Row.Editor).LeaveCell();
                    }
                }
                if (!_dateGroups[groupNo].Check(GetActiveRow(), this.MessageMan, this.Text, isShowMessage))
                {
                    MoveFieldNo(_dateGroups[groupNo].EraFieldName);
                    _currentDateGroupNo = groupNo;
                    e.Cancel = true;
                }
            }
            // If `e.Cancel` was already set by the caller, `_currentDateGroupNo` is kept.
            if (!e.Cancel)
            {
                _currentDateGroupNo = -1;
            }
        }

        /// <summary>
        /// Linear search that returns the first group containing the field name, so a field listed
        /// in two groups is always checked against the earlier one; the result is -1 when no group
        /// contains it.
        /// </summary>
        private int GetDateGroupNo(string fieldName)
        {
            for (int i = 0; i < _dateGroups.Count; i++)
            {
                if (_dateGroups[i].Contains(fieldName))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 親画面から呼ばれる.関連チェックエラーによる変更可能フィールドを外れての保存をキャンセルする
        /// </summary>
        /// <returns></returns>
        public override bool FormValidating()
        {
            // Same check as `DateValidating`, with the message always shown. It returns `false` to
            // stop the save and, unlike `DateValidating`, leaves the current group as it is on
            // success.
            int groupNo = GetDateGroupNo(this.GetActiveFldNo());
            if (groupNo != -1)
            {
                if (this.Row.Editor is IInputCompo)
                {
                    if (this.Row.Editor is laTextBox || this.Row.Editor is laComboBox)
                    {
                        ((IInputCompo)this.Row.Editor).LeaveCell();
                    }
                }
                if (!_dateGroups[groupNo].Check(GetActiveRow(), this.MessageMan, this.Text, true))
                {
                    MoveFieldNo(_dateGroups[groupNo].EraFieldName);
                    _currentDateGroupNo = groupNo;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An auto-property whose negation is passed as the show-message flag by
        /// `IsCancelValidating` and `FormMDIBase_EnterCell`, so messages appear while it is false.
        /// </summary>
        public bool IsFormValidating { get; set; }//親から呼び出される処理(デフォルトtrueなので必要時falseに)
    }
}
