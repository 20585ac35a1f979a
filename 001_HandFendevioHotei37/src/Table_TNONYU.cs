/*
 * Shows a twelve-row month grid whose current row drives a detail list and an input row below it,
 * both rebound to that month by rewriting their cells' field names. SetGrid fills the month labels
 * and the shared isInput flags from table TNONYU1. Those flags then gate cell entry, detail
 * redraw, and the first/prev/next/last toolbar buttons and their enabled state. On cell entry
 * ChangeFields renames the fields for month m (detail prefix C{m+10}, input prefix TNONYU_T_1_{m})
 * and focus moves to the matching field, while SelectDataReDraw loads that month's TNONYU1 rows.
 * Mouse handlers send the cursor back to the last month row with data, and ChangeViewRow closes
 * the form or steps to a neighbouring month when data is missing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    public class Table_TNONYU : FormMDIBaseHotei, IHoteiGamen1
    {
        /// <summary>
        /// Last grid cell whose row had a month label (column 1 not empty); the mouse handlers
        /// restore the cursor here when a label-less row is hit. Written by CellLeave and by the
        /// Load handler.
        /// </summary>
        private int FormerColumnIndex;
        private int FormerRowIndex;

        private System.ComponentModel.IContainer components = null;
        private ToolBarDataSelect1 toolBarDataSelect11;
        private Hand.Fendevio.Lambda.Controls.RowList rowList1;
        private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
        private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox2;
        private System.Windows.Forms.Panel panel2;
        private Hand.Fendevio.Lambda.Controls.Row row1;
        private System.Windows.Forms.Button buttonFormTNONYUOpen;

        /// <summary>
        /// One flag per month, index 0 = month 1. SetGrid sets each to whether TNONYU1 has rows for
        /// that month; cell entry, SelectDataReDraw and toolbar navigation skip months whose flag
        /// is false. Code indexes it up to 11, so a replacement array must hold at least 12
        /// entries.
        /// </summary>
        private bool[] isInput = new bool[12] { true, true, true, true, true, true, true, true, true, true, true, true };
        public bool[] IsInput
        {
            get { return isInput; }
            set { isInput = value; }
        }

        public ToolBarDataSelect1 ToolBarDataSelect
        {
            get { return toolBarDataSelect11; }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public Table_TNONYU()
            : base()
        {
            // Designer setup only; this overload has no DataManager, grid setup or event wiring.
            InitializeComponent();
        }

        //FormMDIBaseHoteiを継承しているのはIHoteiGamen1を継承する為です
        #region フォーム初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Table_TNONYU(DataManager dataManager_)
        {
            // InitializeComponent must run first because every following line uses the controls it
            // creates.
            InitializeComponent();
            // D must be set before grid initialization, since SetGrid and the redraw methods read
            // D.T tables.
            D = dataManager_;

            // グリッド初期化
            InitializeHoteiGrid("TNONYU2", "VIEWIDX", false, FormMDIBaseHotei.MDIType.Monthly);

            // Initialize runs before the button changes below so those visibility and caption
            // settings are applied on top of it.
            toolBarDataSelect11.Initialize(this);

            toolBarDataSelect11.buttonNew.Visible = false;
            toolBarDataSelect11.buttonList.Visible = false;
            toolBarDataSelect11.buttonAcceptance.Visible = false;
            toolBarDataSelect11.buttonTeisyutu.Visible = false;
            toolBarDataSelect11.buttonTNONYU.Enabled = true;
            toolBarDataSelect11.buttonTNONYU.Visible = true;
            // Only the caption substring is swapped; the rest of the existing button text is kept.
            toolBarDataSelect11.buttonTNONYU.Text = toolBarDataSelect11.buttonTNONYU.Text.Replace("納入申告書", "源泉徴収票");
            // Places the button a DPI-scaled 50 pixels to the right of the Last button, so it
            // follows that button's position.
            toolBarDataSelect11.buttonTNONYU.Left = toolBarDataSelect11.buttonLast.Right + Utility.AdjustDPI(Handle, 50);

            // The handler is attached here rather than in the designer because the toolbar buttons
            // exist only after the toolbar is built.
            toolBarDataSelect11.buttonTNONYU.Click += new EventHandler(buttonTNONYU_Click);

            SplitterDistance = 100;

            // イベント
            dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
            // CellLeave records the last valid position that the three mouse handlers below fall
            // back to.
            dataGridView1.CellLeave += new DataGridViewCellEventHandler(dataGridView1_CellLeave);
            dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_CellMouseClick);
            dataGridView1.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dataGridView1_CellMouseDoubleClick);
            dataGridView1.MouseMove += new MouseEventHandler(dataGridView1_MouseMove);
        }
        #endregion

        #region コントロールの隠し閉じる機能
        /// <summary>
        /// 源泉徴収票へ移動するボタン
        /// </summary>
        public void buttonTNONYU_Click(object sender, EventArgs e)
        {
            // Commits any value still in the active editor before another screen is opened, so it
            // is not lost.
            if (Row.Editor != null)
                (Row.Editor as IInputCompo).LeaveCell();

            (MdiParent as FormMain).MDIFormShow("TAISYK", "TYOSYO", "退職職所得の源泉徴収票");
        }

        /// <summary>
        /// グリッドセルがFocusを取得した時に発生します。
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Runs before the month check so the navigation buttons are refreshed even when
                // the entered month is not editable.
                SetButtonEnable();

                // 入力対象外の月では動かなくする
                if (dataGridView1.Rows.Count == 0 || !isInput[int.Parse(Index) - 1])
                    return;

                // Grid rows are 0-based; rowIndex is the 1-based month, e.g. grid row 2 gives
                // month 3 and detail prefix C13.
                int rowIndex = dataGridView1.CurrentCell.RowIndex + 1;
                ChangeFields(rowIndex);

                // Exceptions anywhere in this handler, such as a failed parse of Index, are
                // swallowed, leaving fields and focus as they were.
                string activeFno = GetActiveFldNo();
                // 納入申告書の項目以外にカーソルがある場合
                if (activeFno.IndexOf("TNONYU") == -1)
                {
                    // 納入データが存在する場合は最初のデータにカーソルを移動する
                    if (rowList1.DataRows.Length > 0)
                    {
                        // Focus leaves the grid for the first data column (suffix 05) of this
                        // month's detail rows, e.g. month 3 gives TNONYU_D_1_C1305.
                        MoveFieldNo(rowList1, string.Format("TNONYU_D_1_C{0}05", rowIndex + 10), true);
                    }
                    else
                    {
                        MoveFieldNo(string.Format("TNONYU_T_1_{0}_4", rowIndex));
                    }
                }
                // 納入申告書の項目にある場合は同じ列に移動する
                else
                {
                    string columnName = Utility.GetColumnName(activeFno);
                    if (string.IsNullOrEmpty(columnName))
                    {
                        // For an input field the fifth underscore part is the suffix: from
                        // TNONYU_T_1_2_4 the part 4 is kept, so moving to month 5 lands on
                        // TNONYU_T_1_5_4.
                        MoveFieldNo(string.Format("TNONYU_T_1_{0}_{1}", rowIndex, activeFno.Split('_')[4]));
                    }
                    else
                    {
                        // Keeps the same detail column by taking the two characters at positions 3
                        // and 4 of the returned column name as the suffix under the new month
                        // prefix.
                        MoveFieldNo(rowList1, string.Format("TNONYU_D_1_C{0}{1}", rowIndex + 10, columnName.Substring(3, 2)), true);
                    }
                }
                ReDraw();
            }
            catch
            {
            }
        }

        /// <summary>
        /// rowListのFieldNameを変更します
        /// </summary>
        public void ChangeFields(int rowIndex_)
        {
            // Header cells and input-row cells share the TNONYU_T_1_{month}_{x} naming; detail
            // cells are renamed separately because they use a two-character suffix.
            EditFieldName(rowList1.HeaderCells, rowIndex_);
            EditFieldName(this.row1.Cells, rowIndex_);
            EditDBFieldName(rowIndex_);
        }


        private void SetButtonEnable()
        {
            // Current grid row index doubles as the isInput index, since grid row i is month i +
            // 1.
            int index = dataGridView1.CurrentCell.RowIndex;
            bool prevButtonEnable = false;
            bool nextButtonEnable = false;
            // A direction is enabled as soon as any month in it has data; e.g. current row 4 with
            // flags true only at 1 and 7 enables both Prev and Next.
            for (int i = index + 1; i < IsInput.Length; i++)
            {
                if (IsInput[i])
                {
                    nextButtonEnable = true;
                    break;
                }
            }
            for (int i = index - 1; 0 <= i; i--)
            {
                if (IsInput[i])
                {
                    prevButtonEnable = true;
                    break;
                }
            }

            // First and Last follow Prev and Next because the scans above already find whether any
            // data month exists on each side.
            toolBarDataSelect11.buttonFirst.Enabled = prevButtonEnable;
            toolBarDataSelect11.buttonPrev.Enabled = prevButtonEnable;
            toolBarDataSelect11.buttonNext.Enabled = nextButtonEnable;
            toolBarDataSelect11.buttonLast.Enabled = nextButtonEnable;
        }

        /// <summary>
        /// クリックされたセルが無効の月の欄の場合、
        /// 前回のセルにカーソルを戻します
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // An empty month label (column 1) marks a month with no data as written by
                // SetGrid; a null label throws and is ignored by the catch.
                if (dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() == "")
                    dataGridView1.CurrentCell = dataGridView1[FormerColumnIndex, FormerRowIndex];
            }
            catch
            {
            }
        }

        /// <summary>
        /// クリックされたセルが無効の月の欄の場合、
        /// 前回のセルにカーソルを戻します
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Same reversion as a single click, so a double click cannot leave the cursor on a
                // month without data.
                if (dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() == "")
                    dataGridView1.CurrentCell = dataGridView1[FormerColumnIndex, FormerRowIndex];
            }
            catch
            {
            }
        }

        /// <summary>
        /// 現在のセルが無効の月の欄の場合、
        /// 前回のセルにカーソルを戻します
        /// </summary>
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Checks the current cell rather than a hit row, catching a move onto an empty
                // month by means other than a click.
                if (dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[1].Value.ToString() == "")
                    dataGridView1.CurrentCell = dataGridView1[FormerColumnIndex, FormerRowIndex];
            }
            catch
            {
            }
        }

        /// <summary>
        /// セルの前回位置を保存し
        /// </summary>
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only rows with a month label are stored, so the saved position is always one the
                // mouse handlers may return to.
                if (dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString() != "")
                {
                    FormerColumnIndex = e.ColumnIndex;
                    FormerRowIndex = e.RowIndex;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// コントロールのFieldNameを変更します
        /// </summary>
        private void EditFieldName(System.Collections.ObjectModel.Collection<Cell> Cells_, int rowIndex_)
        {
            // Each cell keeps only the last character of its name and of each move target, e.g.
            // TNONYU_T_1_1_4 becomes TNONYU_T_1_3_4 for month 3. Names of length 0 or 1 are left
            // as they are.
            foreach (Cell cell in Cells_)
            {
                if (cell.FieldName.Length > 1)
                {
                    string lastChar = cell.FieldName.Substring(cell.FieldName.Length - 1);
                    cell.FieldName = string.Format("TNONYU_T_1_{0}_{1}", rowIndex_, lastChar);
                }

                // Move targets are rewritten along with FieldName so keyboard moves stay within
                // the same month.
                if (cell.MovePrev.Length > 1)
                {
                    string lastChar = cell.MovePrev.Substring(cell.MovePrev.Length - 1);
                    cell.MovePrev = string.Format("TNONYU_T_1_{0}_{1}", rowIndex_, lastChar);
                }

                if (cell.MoveNext.Length > 1)
                {
                    string lastChar = cell.MoveNext.Substring(cell.MoveNext.Length - 1);
                    cell.MoveNext = string.Format("TNONYU_T_1_{0}_{1}", rowIndex_, lastChar);
                }

                if (cell.MoveUp.Length > 1)
                {
                    string lastChar = cell.MoveUp.Substring(cell.MoveUp.Length - 1);
                    cell.MoveUp = string.Format("TNONYU_T_1_{0}_{1}", rowIndex_, lastChar);
                }

                if (cell.MoveDown.Length > 1)
                {
                    string lastChar = cell.MoveDown.Substring(cell.MoveDown.Length - 1);
                    cell.MoveDown = string.Format("TNONYU_T_1_{0}_{1}", rowIndex_, lastChar);
                }
            }
        }

        /// <summary>
        /// rowListのDBFieldNameを変更します
        /// </summary>
        private void EditDBFieldName(int rowIndex)
        {
            // Detail columns use month + 10, so month 1 maps to C11 and month 12 to C22, matching
            // the C11..C22 columns read from TNONYU1 and TSYKEI1.
            int newRowIndex = rowIndex + 10;
            foreach (Cell cell in rowList1.MeisaiCells)
            {
                if (cell.FieldName.Length > 2)
                {
                    // Keeps the last two characters as the column suffix, e.g. TNONYU_D_1_C1105
                    // becomes TNONYU_D_1_C1305 for month 3.
                    string lastChar = cell.FieldName.Substring(cell.FieldName.Length - 2);
                    cell.FieldName = string.Format("TNONYU_D_1_C{0}{1}", newRowIndex, lastChar);
                }

                if (cell.MovePrev.Length > 2)
                {
                    string lastChar = cell.MovePrev.Substring(cell.MovePrev.Length - 2);
                    cell.MovePrev = string.Format("TNONYU_D_1_C{0}{1}", newRowIndex, lastChar);
                }

                if (cell.MoveNext.Length > 2)
                {
                    string lastChar = cell.MoveNext.Substring(cell.MoveNext.Length - 2);
                    cell.MoveNext = string.Format("TNONYU_D_1_C{0}{1}", newRowIndex, lastChar);
                }

                if (cell.MoveUp.Length > 2)
                {
                    string lastChar = cell.MoveUp.Substring(cell.MoveUp.Length - 2);
                    cell.MoveUp = string.Format("TNONYU_D_1_C{0}{1}", newRowIndex, lastChar);
                }

                if (cell.MoveDown.Length > 2)
                {
                    string lastChar = cell.MoveDown.Substring(cell.MoveDown.Length - 2);
                    cell.MoveDown = string.Format("TNONYU_D_1_C{0}{1}", newRowIndex, lastChar);
                }
            }
        }

        /// <summary>
        /// 位置を調節
        /// </summary>
        public override void DPISizeChange()
        {
            // Docking is reset after the base adjustment so the split container fills the form and
            // the toolbar panel stays on top.
            base.DPISizeChange();

            splitContainer1.Dock = DockStyle.Fill;
            panel1.Dock = DockStyle.Top;
        }
        #endregion

        #region 決裁画面再描画
        /// <summary>
        /// グリッド再描画
        /// selectDataReDraw()が呼ばれます
        /// </summary>
        public override void DBReDraw()
        {
            // The grid is redrawn first, presumably refreshing isInput through SetGrid, before the
            // detail list reads those flags.
            GridRedraw(false); 

            SelectDataReDraw();
        }
        /// <summary>
        /// 複合行再描画
        /// </summary>
        public override void SelectDataReDraw()
        {
            try 
            {
                // 入力対象外の月では動かなくする
                if (!isInput[int.Parse(Index) - 1])
                    return;

                if (dataGridView1.SelectedRows.Count == 0)
                {
                    // With no selected grid row the detail list is emptied rather than left
                    // holding a previous month.
                    rowList1.meisai.DataRows = new DataRow[0];
                    return;
                }

                // 選択された行のレコードを表示
                rowList1.meisai.DataRows = D.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", dataGridView1.CurrentCell.RowIndex + 11), "VIEWIDX");

                (MdiParent as FormMain).MenuEnableSet();
            }
            catch
            {
            }
        }

        /// <summary>
        /// グリッドを書く
        /// RowsAddでおこなってるのでUpdateとかで再描画させて
        /// </summary>	
        protected override void SetGrid()
        {
            // Layout is suspended while all twelve rows change; the finally block resumes it even
            // if a Select or SetValues throws.
            dataGridView1.SuspendLayout();
            try
            {
                // 納入申告書データが無い月は月名を空にする
                for (int i = 0; i < 12; i++)
                {
                    string name = string.Empty;
                    // 納入申告書データの存在する場合のみ
                    if (D.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", i + 11), "VIEWIDX").Length > 0)
                    {
                        switch (i)
                        {
                            case 0: name = "１ 月 分"; break;
                            case 1: name = "２ 月 分"; break;
                            case 2: name = "３ 月 分"; break;
                            case 3: name = "４ 月 分"; break;
                            case 4: name = "５ 月 分"; break;
                            case 5: name = "６ 月 分"; break;
                            case 6: name = "７ 月 分"; break;
                            case 7: name = "８ 月 分"; break;
                            case 8: name = "９ 月 分"; break;
                            case 9: name = "10 月 分"; break;
                            case 10: name = "11 月 分"; break;
                            case 11: name = "12 月 分"; break;
                        }
                        isInput[i] = true;
                    }
                    else
                    {
                        isInput[i] = false;
                    }
                    // Assumes the grid already has twelve rows. Column 0 holds the 1-based month
                    // number that the toolbar handlers parse; column 1 holds the label, left empty
                    // for months without data.
                    dataGridView1.Rows[i].SetValues((i + 1).ToString(), name, "");
                }
            }
            catch
            {
            }
            finally
            {
                dataGridView1.ResumeLayout();
            }
        }
        #endregion

        #region 行数取得
        /// <summary>
        /// 明細の行数取得
        /// </summary>
        public int GetMeisaiDataRowsLength()
        {
            // Each link in the chain is checked, so this returns 0 rather than throwing before
            // detail rows are assigned.
            if (rowList1 != null && rowList1.meisai != null && rowList1.meisai.DataRows != null)
            {
                return rowList1.meisai.DataRows.Length;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region イベント

        /// <summary>
        /// rowListのセル移動イベントをキャッチ
        /// </summary>
        public override void FormMDIBase_MovingCell(MoveEventArgs e_)
        {
            try
            {
                switch (e_.FNo)
                {
                    // Column suffix 16 is the last detail column for each month, C11 through C22.
                    case "TNONYU_D_1_C1116":
                    case "TNONYU_D_1_C1216":
                    case "TNONYU_D_1_C1316":
                    case "TNONYU_D_1_C1416":
                    case "TNONYU_D_1_C1516":
                    case "TNONYU_D_1_C1616":
                    case "TNONYU_D_1_C1716":
                    case "TNONYU_D_1_C1816":
                    case "TNONYU_D_1_C1916":
                    case "TNONYU_D_1_C2016":
                    case "TNONYU_D_1_C2116":
                    case "TNONYU_D_1_C2216":
                        // 最終行で下キー、TAB、Enterの場合、下部の入力欄に移動する
                        if (GetIsFinalRow() && (e_.KeyEventArgs.KeyCode == Keys.Down ||
                                               (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                                               (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Enter)))
                        {
                            // Moves to input field 4 of the month shown, e.g. grid row 0 gives
                            // TNONYU_T_1_1_4.
                            MoveFieldNo(string.Format("TNONYU_T_1_{0}_4", dataGridView1.CurrentRow.Index + 1));

                            // Marking the event handled keeps the base class from also moving the
                            // cursor.
                            e_.Handled = true;
                        }
                        break;
                    case "TNONYU_T_1_1_4":
                    case "TNONYU_T_1_2_4":
                    case "TNONYU_T_1_3_4":
                    case "TNONYU_T_1_4_4":
                    case "TNONYU_T_1_5_4":
                    case "TNONYU_T_1_6_4":
                    case "TNONYU_T_1_7_4":
                    case "TNONYU_T_1_8_4":
                    case "TNONYU_T_1_9_4":
                    case "TNONYU_T_1_10_4":
                    case "TNONYU_T_1_11_4":
                    case "TNONYU_T_1_12_4":
                        // 上キー、Shift + TAB、Shift + Enterで、明細の行に移動する
                        if (e_.KeyEventArgs.KeyCode == Keys.Up ||
                            (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                            (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Enter))
                        {
                            // Goes back to the last detail column of the same month, e.g. grid row
                            // 2 gives TNONYU_D_1_C1316.
                            MoveFieldNo(rowList1, string.Format("TNONYU_D_1_C{0}16", dataGridView1.CurrentRow.Index + 11), false);

                            e_.Handled = true;
                        }
                        break;
                }
            }
            catch
            { }

            // Keys not handled above fall through to the base class's default cell movement.
            if (!e_.Handled)
                base.FormMDIBase_MovingCell(e_);
        }
        #endregion

        #region 編集状態
        /// <summary>
        /// RowEdtiStateの変更依存クラス
        /// </summary>
        protected override RowEditState ChangeRowEditStateEx()
        {
            // Delegates to the shared helper with this form as argument.
            return HoteiUtility.ChangeRowEditStateEx(this);
        }
        #endregion

        #region 画面オープン時処理
        /// <summary>
        /// 画面オープン時イベント
        /// </summary>
        void Table_TNONYU_Load(object sender, EventArgs e)
        {
            // Form起動時のイベント

            // 複合行を表示するのに必要
            if (rowList1.meisai.DataRows.Length != 0)
            {
                // Detail rows exist, so focus starts on January's first detail column; the month
                // rows are not scanned in that case.
                MoveFieldNo("TNONYU_D_1_C1105");
                return;
            }

            // With no detail rows, focus goes to the first month's input field and the cursor to
            // the first month row that has a label.
            MoveFieldNo("TNONYU_T_1_1_4");

            for (int i = 0; i < 12; i++)
            {
                if (dataGridView1.Rows[i].Cells[1].Value.ToString() != "")
                {
                    // Setting the former position here gives the mouse handlers a valid fallback
                    // before any CellLeave has fired.
                    FormerColumnIndex = 1;
                    FormerRowIndex = i;
                    dataGridView1.CurrentCell = dataGridView1[FormerColumnIndex, FormerRowIndex];
                    break;
                }
            }
        }

        /// <summary>
        /// 画面表示後のイベント
        /// </summary>
        void Table_TNONYU_Shown(object sender, EventArgs e)
        {
            // 1:TSYKEI1で納入月が全て無い場合
            // 対応：画面を閉じる
            // 2:選択月の納入申告書データがない場合
            // 対応：前後の月に移動
            ChangeViewRow();

            // 複合行を表示するのに必要
            if (rowList1.DataRows.Length != 0 && dataGridView1.CurrentCell != null)
            {
                // Puts focus on the first detail column (suffix 05) of the month now current,
                // which may differ from the one set at load.
                MoveFieldNo(rowList1, string.Format("TNONYU_D_1_C{0}05", dataGridView1.CurrentCell.RowIndex + 11), true);
            }
        }
        #endregion

        #region ToolBarClick
        /// <summary>
        /// 最初の行を表示し、編集状態へ入る
        /// </summary>
        public override void ToolBarExecuteFirst(object sender, EventArgs e)
        {
            // Cancels navigation while validation is set to cancel it.
            if (IsCancelValidating()) return;

            _cellEnterCancel = false;

            try
            {
                // Commits the active editor's value before the month changes; errors from leaving
                // the cell are ignored.
                if (Row.Editor != null)
                    (Row.Editor as IInputCompo).LeaveCell();
            }
            catch
            {
            }

            if (dataGridView1.Rows.Count <= 0)
                return;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Takes the first visible month with data; isInput is indexed by grid row, so the
                // grid must keep one row per month in order.
                if (dataGridView1.Rows[i].Visible && isInput[i])
                {
                    // isShownMessage is true only while SelectReDraw runs and is cleared after the
                    // loop even if no month is found.
                    isShownMessage = true;
                    // Column 0 holds the 1-based month number written by SetGrid, not the grid row
                    // index.
                    SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                    break;
                }
            }

            isShownMessage = false;
        }

        /// <summary>
        /// 前の行を表示し、編集状態へ入る
        /// </summary>
        public override void ToolBarExecutePrev(object sender, EventArgs e)
        {
            if (IsCancelValidating()) return;

            _cellEnterCancel = false;

            try
            {
                if (Row.Editor != null)
                    (Row.Editor as IInputCompo).LeaveCell();
            }
            catch
            {
            }

            if (dataGridView1.Rows.Count <= 0)
                return;

            // Starts one row above the current one; from the first row there is nothing earlier,
            // so the method returns.
            int index = dataGridView1.CurrentCell.RowIndex - 1;
            if (index < 0)
                return;

            for (int i = index; i >= 0; i--)
            {
                if (dataGridView1.Rows[i].Visible && isInput[i])
                {
                    isShownMessage = true;
                    SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                    break;
                }
            }

            isShownMessage = false;
        }

        /// <summary>
        /// 次の行を表示し、編集状態へ入る
        /// </summary>
        public override void ToolBarExecuteNext(object sender, EventArgs e)
        {
            if (IsCancelValidating()) return;

            _cellEnterCancel = false;

            try
            {
                if (Row.Editor != null)
                    (Row.Editor as IInputCompo).LeaveCell();
            }
            catch
            {
            }

            if (dataGridView1.Rows.Count <= 0)
                return;

            // Starts one row below the current one; from the last row the method returns without
            // moving.
            int index = dataGridView1.CurrentCell.RowIndex + 1;
            if (index > dataGridView1.Rows.Count - 1)
                return;

            for (int i = index; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Visible && isInput[i])
                {
                    isShownMessage = true;
                    SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                    break;
                }
            }

            isShownMessage = false;
        }

        /// <summary>
        /// 最後の行を表示し、編集状態へ入る
        /// </summary>
        public override void ToolBarExecuteLast(object sender, EventArgs e)
        {
            if (IsCancelValidating()) return;

            _cellEnterCancel = false;

            try
            {
                if (Row.Editor != null)
                    (Row.Editor as IInputCompo).LeaveCell();
            }
            catch
            {
            }

            if (dataGridView1.Rows.Count <= 0)
                return;

            // Scans from the bottom so the latest visible month with data is selected.
            for (int i = dataGridView1.Rows.Count - 1; i >= 0; i--)
            {
                if (dataGridView1.Rows[i].Visible && isInput[i])
                {
                    isShownMessage = true;
                    SelectReDraw(int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString()));
                    break;
                }

            }

            isShownMessage = false;
        }
        #endregion

        #region 納入申告の全月を削除したら、この画面を閉じる
        /// <summary>
        /// 納入申告の全月を削除したら、この画面を閉じる
        /// </summary>
        public void ChangeViewRow()
        {
            // 納入月の指定が無い時は画面を閉じる
            if(D.T.Tables["TSYKEI1"].Select("C11 > 0 OR C12 > 0 OR C13 > 0 OR C14 > 0 OR C15 > 0 OR C16 > 0 OR C17 > 0 OR C18 > 0 OR C19 > 0 OR C20 > 0 OR C21 > 0 OR C22 > 0", "").Length == 0)
            {
                // No TSYKEI1 row has a positive value in any month column C11 to C22, so the form
                // has nothing to show and closes.
                Close();
            }
            // 選択行の納入申告書が無ければ前後の月へ移動
            else if (D.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", dataGridView1.CurrentCell.RowIndex + 11), "VIEWIDX").Length == 0)
            {
                // Refreshes the button states first because the choice below reads Next and Prev's
                // Enabled flags; Next is tried before Prev.
                SetButtonEnable();
                if (toolBarDataSelect11.buttonNext.Enabled)
                {
                    toolBarDataSelect11.buttonNext.PerformClick();
                }
                else if (toolBarDataSelect11.buttonPrev.Enabled)
                {
                    toolBarDataSelect11.buttonPrev.PerformClick();
                }
            }
        }
        #endregion

        private void buttonFormTNONYUOpen_Click(object sender, EventArgs e)
        {
            // Passes the 1-based month of the current row; the dialog is modal and disposed when
            // it closes.
            using (FormTNONYUList fu = new FormTNONYUList(D, dataGridView1.CurrentCell.RowIndex + 1))
            {
                fu.ShowDialog();
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Designer-built layout: toolbar in panel1, the detail list inside panel2 and the input
        /// row in the lower split panel, with cell definitions loaded from the form's resources.
        /// DefaultFieldNo is set to month 1's input field and the Load and Shown handlers are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_TNONYU));
            this.toolBarDataSelect11 = new ToolBarDataSelect1();
            this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
            this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonFormTNONYUOpen = new System.Windows.Forms.Button();
            this.laTextBox2 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.row1 = new Hand.Fendevio.Lambda.Controls.Row();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonFormTNONYUOpen);
            this.splitContainer1.Panel2.Controls.Add(this.laTextBox2);
            this.splitContainer1.Panel2.Controls.Add(this.row1);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(869, 419);
            this.splitContainer1.SplitterDistance = 134;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolBarDataSelect11);
            this.panel1.Size = new System.Drawing.Size(869, 57);
            // 
            // toolBarDataSelect11
            // 
            this.toolBarDataSelect11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect11.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect11.Name = "toolBarDataSelect11";
            this.toolBarDataSelect11.Size = new System.Drawing.Size(869, 57);
            this.toolBarDataSelect11.TabIndex = 0;
            // 
            // rowList1
            // 
            this.rowList1.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList1.ColumnCursorHeight = 0;
            this.rowList1.CurrentRowNum = 0;
            this.rowList1.DataRows = null;
            this.rowList1.DesignRowCount = 1;
            this.rowList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList1.FooterHeight = 230;
            this.rowList1.FooterWidth = 1;
            this.rowList1.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.Horizontal;
            this.rowList1.HeaderCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.HeaderCells"))));
            this.rowList1.HeaderCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.HeaderCells1"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells1"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells2"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells3"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells4"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells5"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells6"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells7"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells8"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells9"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells10"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells11"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells12"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells13"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells14"))));
            this.rowList1.HeaderHeight = 230;
            this.rowList1.HeaderWidth = 129;
            this.rowList1.Location = new System.Drawing.Point(0, 0);
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells6"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells7"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells8"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells9"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells10"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells11"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells11"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells12"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells13"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells14"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells15"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells16"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(711, 230);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(326, 59);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(100, 20);
            this.laTextBox1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.laTextBox1);
            this.panel2.Controls.Add(this.rowList1);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(711, 230);
            this.panel2.TabIndex = 3;
            // 
            // buttonFormTNONYUOpen
            // 
            this.buttonFormTNONYUOpen.AutoSize = true;
            this.buttonFormTNONYUOpen.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonFormTNONYUOpen.Location = new System.Drawing.Point(2, 204);
            this.buttonFormTNONYUOpen.Name = "buttonFormTNONYUOpen";
            this.buttonFormTNONYUOpen.Size = new System.Drawing.Size(123, 24);
            this.buttonFormTNONYUOpen.TabIndex = 2;
            this.buttonFormTNONYUOpen.Text = "特別徴収票提出一覧";
            this.buttonFormTNONYUOpen.UseVisualStyleBackColor = true;
            this.buttonFormTNONYUOpen.Click += new System.EventHandler(this.buttonFormTNONYUOpen_Click);
            // 
            // laTextBox2
            // 
            this.laTextBox2.Cell = null;
            this.laTextBox2.CurrentRecordNum = 0;
            this.laTextBox2.DataItem = null;
            this.laTextBox2.IsInput = false;
            this.laTextBox2.Location = new System.Drawing.Point(386, 259);
            this.laTextBox2.Name = "laTextBox2";
            this.laTextBox2.Size = new System.Drawing.Size(100, 20);
            this.laTextBox2.TabIndex = 5;
            // 
            // row1
            // 
            this.row1.BackColor = System.Drawing.Color.LightGray;
            this.row1.CalcColor = Hand.Fendevio.Lambda.Controls.LaColorIndex.Green;
            this.row1.Cells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("row1.Cells"))));
            this.row1.Cells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("row1.Cells1"))));
            this.row1.Cells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("row1.Cells2"))));
            this.row1.Cells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("row1.Cells3"))));
            this.row1.Cells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("row1.Cells4"))));
            this.row1.DataManager = null;
            this.row1.Editor = null;
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells1"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells2"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells3"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells4"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells5"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells6"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells7"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells8"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells9"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells10"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells11"))));
            this.row1.FixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("row1.FixedCells12"))));
            this.row1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.row1.IsAtrCalc = false;
            this.row1.IsMoveControl = true;
            this.row1.IsScrollEx = false;
            this.row1.IsStopPaint = false;
            this.row1.Location = new System.Drawing.Point(6, 242);
            this.row1.MDI = null;
            this.row1.MinusCancelFNoList = ((System.Collections.ArrayList)(resources.GetObject("row1.MinusCancelFNoList")));
            this.row1.Name = "row1";
            this.row1.Size = new System.Drawing.Size(713, 160);
            this.row1.TabIndex = 6;
            this.row1.TabStop = false;
            this.row1.Text = "row1";
            // 
            // Table_TNONYU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.ClientSize = new System.Drawing.Size(869, 476);
            this.DefaultFieldNo = "TNONYU_T_1_1_4";
            this.Name = "Table_TNONYU";
            this.Load += new System.EventHandler(this.Table_TNONYU_Load);
            this.Shown += new System.EventHandler(this.Table_TNONYU_Shown);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
