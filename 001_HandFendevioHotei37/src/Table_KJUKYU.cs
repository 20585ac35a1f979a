/*
 * Drives the Windows Forms MDI screen that lists rows of the KJUKYU1 table in a grid and lets the
 * user add, insert, delete, bulk-delete, move, sort, filter and open related screens. Every row
 * created here gets a paired HOUSYU1 row, linked by the number stored in C1, and deleting a row
 * also removes its HOUSYU1 rows and the GOTRAN1 rows that share its C1. Edits reach GOTRAN1
 * through calculation hooks, and the one-person dialog gets a snapshot of C1 and C15 in display
 * order. ChangeButtonEnabled runs after each button handler except sort and filter; it recomputes
 * which edit buttons are usable from the read-only flag, the filter state and the current grid
 * position.
 */
#define TRACE
#undef DEBUG
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 支払調書（個人委託）
    /// </summary>
    public class Table_KJUKYU : FormMDIBaseHotei, IHoteiGamen1
    {
        // 業務画面用members
        private FormRecipientSerch _formRecipientSerch;
        /// <summary>一人別入力画面</summary>
        public Table_GOTRAN_1 GOTRAN1;

        /// <summary>はじめ</summary>
        private int _firstIndex;
        /// <summary>おわり</summary>
        private int _lastIndex;

        /// <summary>
        /// ツールバー
        /// </summary>
        public ToolBarDataSelect1 ToolBarDataSelect
        {
            // Exposes the designer-created toolbar so other code can reach its buttons.
            get { return this.toolBarDataSelect11; }
        }

        /// <summary>
        /// Start of the visible row range; EnabledButtonRefine resets it to 0 when the filter is
        /// cleared, and the public setter lets other code move it.
        /// </summary>
        public int FirstIndex
        {
            get { return _firstIndex; }
            set { _firstIndex = value; }
        }
        /// <summary>
        /// End of the visible row range; reset to the last grid row index when the filter is
        /// cleared, so an empty grid gives -1.
        /// </summary>
        public int LastIndex
        {
            get { return _lastIndex; }
            set { _lastIndex = value; }
        }

        /// <summary>
        /// Constructor for the VS Designer. Do not use this constructor in your program.
        /// </summary>
        public Table_KJUKYU()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the program.
        /// </summary>
        public Table_KJUKYU(DataManager dataManager_)
        {
            // Controls must exist before D is assigned and the grid and toolbar are set up below.
            InitializeComponent();
            this.D = dataManager_;

            // Grid setup has to come before any use of TableName or the grid in the rest of the
            // constructor.
            InitializeHoteiGrid("KJUKYU1", "VIEWIDX", false, MDIType.Normal);

            // The toolbar is bound to this form before its buttons are relabelled and hidden
            // below.
            toolBarDataSelect11.Initialize(this);

            // Rows are added through buttonAdd on this screen, so the toolbar's own New button is
            // hidden.
            this.toolBarDataSelect11.buttonNew.Visible = false;

            // 変更不可で制御する

            this.buttonBulkDeletion.Enabled = (D["KKIHON_T_1_1_7"].I == 0);

            // 支払毎入力ボタン制御
            this.toolBarDataSelect11.buttonList.Text =
                "支払毎入力" + Environment.NewLine + "(Ctrl+B)";
            // The per-payment button is disabled only when KKIHON_T_1_1_5 equals 1; any other
            // value leaves it enabled.
            this.toolBarDataSelect11.buttonList.Enabled = (D["KKIHON_T_1_1_5"].I != 1);
            // 支払調書ボタン制御
            this.toolBarDataSelect11.buttonTeisyutu.Text =
                "支払調書" + Environment.NewLine + "(Ctrl+E)";
            // 一人別入力ボタン制御
            this.toolBarDataSelect11.buttonAcceptance.Text =
                "一人別入力" + Environment.NewLine + "(Ctrl+I)";
            // Follows the same KKIHON_T_1_1_5 rule as the per-payment button.
            this.toolBarDataSelect11.buttonAcceptance.Enabled =
                (D["KKIHON_T_1_1_5"].I != 1);
            // Gives the one-person button the same size as the per-payment button so the two line
            // up.
            this.toolBarDataSelect11.buttonAcceptance.Size =
                new System.Drawing.Size(toolBarDataSelect11.buttonList.Size.Width,
                                        toolBarDataSelect11.buttonList.Size.Height);
            // Shifts the one-person button 20 pixels right of its designer position.
            this.toolBarDataSelect11.buttonAcceptance.Location =
                new System.Drawing.Point
                (this.toolBarDataSelect11.buttonAcceptance.Location.X + 20,
                this.toolBarDataSelect11.buttonAcceptance.Location.Y);

            // Guarantees at least one row, so the range computed next starts with a _lastIndex of
            // 0 or more.
            CreateNewData(1);

            _firstIndex = 0;            //とりあえず
            // The initial range covers every row of the table, for example 0 to 2 when three rows
            // exist.
            _lastIndex = D.T.Tables[this.TableName].Rows.Count - 1;
        }

        /// <summary>
        /// Re-lays out the list and its button column after a DPI change.
        /// </summary>
        public override void DPISizeChange()
        {
            base.DPISizeChange();
            // The list width is the 690 design width scaled through Utility.AdjustDPI for this
            // window.
            this.rowList1.Width = Utility.AdjustDPI(this.Handle, 690);

            // Buttons are placed 10 pixels right of the list's right edge; if the list stays at
            // Left 3 and the adjusted width is 690, they move to 703.
            int buttonRight = this.rowList1.Right + 10;
            this.buttonSearch.Left =
            this.buttonSearchCancel.Left =
            this.buttonSort.Left =
            this.buttonDown.Left =
            this.buttonUp.Left =
            this.buttonBulkDeletion.Left =
            this.buttonDelete.Left =
            this.buttonInsert.Left =
            this.buttonAdd.Left = buttonRight;
        }

        /// <summary>
        /// 再描画
        /// </summary>
        public override void DBReDraw()
        {
            // The grid is redrawn first so that SelectDataReDraw filters against the refreshed
            // grid.
            GridRedraw(false);
            SelectDataReDraw();
        }
        /// <summary>
        /// Reloads the detail list with the rows whose Column1 value equals Index, ordered by
        /// SortColumn, then refreshes the button states.
        /// </summary>
        public override void SelectDataReDraw()
        {
            rowList1.meisai.DataRows = D.T.Tables[TableName].Select
                (Column1.ColumnName + " = " + Index, SortColumn);

            ChangeButtonEnabled();
        }

        /// <summary>
        /// column等初期設定
        /// </summary>
        protected override  void SettingColumn()
        {
            // The base column setup runs first, and then this screen hides Column1 and maps
            // Column2 to C11 and Column3 to C15 with the recipient-name width.
            base.SettingColumn();
            Column1.IsVisible = false;
            Column2.ColumnName = "C11";	//複合	H17.03.31
            Column3.ColumnName = "C15";
            Column3.Width = HoteiUtility.JYUKYUSYA_SIMEI_SIZE;
        }

        /// <summary>
        /// ボタンlock・colorの変更
        /// </summary>
        private void ChangeButtonEnabled()
        {
            // Any exception here is swallowed, and buttons that were already set keep their
            // values.
            try
            {
                // While data is read-only or a filter is active (the filter-cancel button is
                // enabled only then), every row-editing button is disabled.
                if (this.D.IsReadOnly ||
                    this.buttonSearchCancel.Enabled == true)
                {
                    this.buttonAdd.Enabled =
                    this.buttonInsert.Enabled =
                    this.buttonDelete.Enabled =
                    this.buttonBulkDeletion.Enabled =
                    this.buttonUp.Enabled =
                    this.buttonDown.Enabled =
                    this.buttonSort.Enabled =
                        false;
                }
                else
                {
                    // Adding and inserting need no current row, so they are enabled as soon as
                    // editing is allowed.
                    this.buttonAdd.Enabled =
                    this.buttonInsert.Enabled =
                        true;


                    // Without a current cell, Delete, BulkDeletion, Up, Down and Sort keep
                    // whatever state they had before.
                    if (dataGridView1.CurrentCell != null)
                    {
                        int index = this.dataGridView1.CurrentCell.RowIndex;
                        // Deletion needs more than one grid row, so the last remaining row cannot
                        // be deleted from here.
                        this.buttonDelete.Enabled = (dataGridView1.Rows.Count > 1);

                        // Bulk deletion follows Delete and also needs KKIHON_T_1_1_7 to be 0, the
                        // same rule the constructor uses.
                        this.buttonBulkDeletion.Enabled = this.buttonDelete.Enabled
                            && (D["KKIHON_T_1_1_7"].I == 0);

                        // With three rows and the cursor on row 0, Up is off and Down is on; on
                        // row 2 Up is on and Down is off.
                        this.buttonUp.Enabled = index > 0;
                        this.buttonDown.Enabled = index < (dataGridView1.Rows.Count - 1);
                        this.buttonSort.Enabled = (dataGridView1.Rows.Count > 1);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 新規データを作成する
        /// </summary>
        /// <returns></returns>
        public override void CreateNewData()
        {
            // Asking for one more row than the table holds makes the private overload add exactly
            // one row.
            CreateNewData(D.T.Tables[TableName].Rows.Count + 1);
        }
        /// <summary>
        /// Adds rows until the table holds count_ rows, creating each KJUKYU1 row together with a
        /// HOUSYU1 row.
        /// </summary>
        private void CreateNewData(int count_)
        {
            try
            {
                // Nothing is added when the table already has count_ rows or more, e.g. three rows
                // and count_ 1.
                if (D.T.Tables[TableName].Rows.Count >= count_)	return;

                // InvokeEvent stays false while rows are built and is set back to true after the
                // try, even if a step throws.
                this.D.InvokeEvent = false;
                int index = D.T.Tables.IndexOf(TableName);
                int index2 = D.T.Tables.IndexOf("HOUSYU1");
                for (int i =
                    D.T.Tables[index].Rows.Count; i < count_; i++)
                {
                    // The new number comes from HoteiUtility.GetUnUsedNo over the rows sorted by
                    // C1; it becomes this row's C1 and the HOUSYU1 row's VIEWIDX, which links the
                    // pair.
                    int newno = HoteiUtility.GetUnUsedNo(
                        D.T.Tables[index].Select("", "C1"), "C1");
                    // The display order goes one past the current maximum, so VIEWIDX values 1, 2
                    // and 5 give 6; an empty table starts at 1.
                    int vi = (D.T.Tables[index].Rows.Count == 0) ?
                        1 : ((int)D.T.Tables[index].Compute("Max(VIEWIDX)", null)) + 1;

                    // The HOUSYU1 row takes its VIEWIDX from the new number, C103 fixed at 1, and
                    // two values read from D.
                    DataRow rowD = D.T.Tables[index2].NewRow();
                    rowD.BeginEdit();
                    rowD["VIEWIDX"] = newno;
                    rowD["C103"] = 1;
                    //取引区分						//外部値			H17.04.05
                    rowD["C105"] = this.D["KKIHON_T_1_1_5"].I;
                    //登録番号						//外部値			H17.04.05
                    rowD["C106"] = this.D["KKIHON_T_1_1_17"].I;
                    rowD.EndEdit();

                    // The KJUKYU1 row carries both the display order and the link number.
                    DataRow row = D.T.Tables[index].NewRow();
                    row.BeginEdit();
                    row["VIEWIDX"] = vi;
                    row["C1"] = newno;
                    row.EndEdit();

                    // The HOUSYU1 row is added before its KJUKYU1 row.
                    D.T.Tables[index2].Rows.Add(rowD);
                    D.T.Tables[index].Rows.Add(row);
                }
            }
            catch { }
            this.D.InvokeEvent = true;
        }

        /// <summary>
        /// 新規row
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // In read-only mode the click does nothing, not even the start and end button calls.
            if (D.IsReadOnly)		return;

            try
            {
                // StartButtonClick and EndButtonClick bracket the work; because the catch is
                // empty, EndButtonClick and the state refresh still run after a failure.
                HoteiUtility.StartButtonClick(sender as Button);
                // 入力モード解除
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }

                // Adds exactly one row at the end of the table.
                CreateNewData();

                // 計算を強制実行
                D.ForcedInvokeCalculate(TableName.Substring(0, 6));

                ((FormMain)MdiParent).RedrawMDIChildren();

                // After recalculation and redrawing all MDI children, ToolBarExecuteLast is called
                // with the same sender and arguments.
                ToolBarExecuteLast(sender, e);
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }
        /// <summary>
        /// 挿入row
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            // Same read-only guard as buttonAdd_Click before the base ButtonInsert runs.
            if (D.IsReadOnly)		return;

            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                this.ButtonInsert();
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        /// <summary>
        /// 削除row
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                // BeforeButtonDelete and AfterButtonDelete in this class supply the child-row
                // cleanup and the refill to one row.
                this.ButtonDelete();
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        /// <summary>
        /// 一括削除row
        /// </summary>
        private void buttonBulkDeletion_Click(object sender, EventArgs e)	// 一括削除
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                // 入力モード解除
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }

                // The bulk-delete dialog gets this form and runs modally with it as owner; using
                // disposes it once closed.
                using (FormKJUKYUDelete kd = new FormKJUKYUDelete(this))
                {
                    kd.ShowDialog(this);
                }
            }
            catch { }


            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        /// <summary>
        /// If deleting emptied the table, a fresh row pair is created, so the screen always has at
        /// least one row.
        /// </summary>
        public override void AfterButtonDelete()
        {
            CreateNewData(1);
        }

        /// <summary>
        /// When KJUKYU_D_1_C15 changes on the active row, the new value is copied into C303 of
        /// every GOTRAN1 row with the same C1.
        /// </summary>
        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            base.FormMDIBase_BeforeCalculate(e);

            try
            {
                // Event raising is off while the linked GOTRAN1 rows are written and is set back
                // to true after the try, whatever happens.
                this.D.InvokeEvent = false;

                // 年間報酬額	//連動の修正	H17.04.05
                if (e.FNo == "KJUKYU_D_1_C15")
                {
                    // GOTRAN1 rows are matched by the active row's C1, the same link used when
                    // deleting.
                    int index = this.D.T.Tables.IndexOf("GOTRAN1");

                    DataRow[] dr = this.D.T.Tables[index].Select("C1 = " +
                        this.GetActiveRow()["C1"].ToString(), "");
                    if (dr.Length != 0)
                    {
                        foreach (DataRow row in dr)
                        {
                            row["C303"] = e.Value;
                        }
                    }
                }
            }
            catch { }

            // InvokeEvent is set to true here rather than restored to its earlier value.
            this.D.InvokeEvent = true;
        }

        /// <summary>
        /// 削除[子テーブルの制御あり]
        /// </summary>
        public override void BeforeButtonDelete(DataRow row_, DataManager D_)
        {
            // Removes the child rows of row_ before the row itself goes: GOTRAN1 rows with the
            // same C1, and HOUSYU1 rows whose VIEWIDX equals that C1.
            try
            {
                this.D.InvokeEvent = false;
                // The base deletion step always receives this form's own DataManager, not D_.
                base.BeforeButtonDelete(row_, this.D);

                int index = this.D.T.Tables.IndexOf("GOTRAN1");

                DataRow[] drd = this.D.T.Tables[index].Select("C1 = " +
                    row_["C1"].ToString(), "");
                if (drd.Length != 0)
                {
                    foreach (DataRow row in drd)
                    {
                        // Removing a row from the collection takes it out of the table.
                        D.T.Tables[index].Rows.Remove(row);
                    }

                    // View順序で再採番	H17.02.04
                    drd = D.T.Tables[index].Select("", "VIEWIDX");
                    // Remaining GOTRAN1 rows are renumbered 1..n in their old VIEWIDX order, so 1,
                    // 2, 4, 7 become 1, 2, 3, 4; this happens only when some rows were removed.
                    int selects = 1;
                    foreach (DataRow rowD in drd)
                    {
                        rowD["VIEWIDX"] = selects;
                        selects++;
                    }
                }

                // 支払調書情報
                HoteiUtility.DeleteRows(D.T.Tables["HOUSYU1"],
                    D.T.Tables["HOUSYU1"].Select(
                    "VIEWIDX = " + row_["C1"].ToString(), ""));
            }
            catch { }

            this.D.InvokeEvent = true;
        }

        //	UKCodeを一度空白にしてから計算する（強制対応）	H17.12.05	
        public override void FormMDIBase_CalculatedCell(string fno_)
        {
            // The clearing write happens with InvokeEvent off, and events are back on before the
            // base call.
            this.D.InvokeEvent = false;

            try
            {
                if (fno_ == "KJUKYU_D_1_C16")	// 郵便番号
                    this.GetActiveRow()["C18"] = string.Empty;	// 納付書コード
            }
            catch {}

            this.D.InvokeEvent = true;

            base.FormMDIBase_CalculatedCell(fno_);
        }

        /// <summary>
        /// Moves the current row up through the base ButtonUp, then refreshes button states.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                this.ButtonUp();
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        /// <summary>
        /// Moves the current row down through the base ButtonDown, then refreshes button states.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                this.ButtonDown();
            }
            catch { }
            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        private	void buttonSort_Click(object sender, EventArgs e)	// 並べ替え	//複合外し	H17.03.31
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                // 入力モード解除
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }

                // Opens the sort dialog for this form in JUKYU mode and disposes it when it
                // closes.
                using (FormSort1 fskj = new FormSort1(this, FormSort1.SortID.JUKYU))
                {
                    fskj.ShowDialog();
                }
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);
        }

        /// <summary>
        /// 絞込
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // 入力モード解除
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }

                // Only one filter window exists at a time: a second click just activates it, and
                // _form_FormClosed clears the field so the next click makes a new one.
                if (this._formRecipientSerch == null)
                {
                    FormRecipientSerch form =
                        new FormRecipientSerch(this);
                    form.FormClosed +=
                        new FormClosedEventHandler(this._form_FormClosed);
                    // The window is owned by this form but not TopMost, and it is shown
                    // modelessly.
                    form.TopMost = false;
                    this.AddOwnedForm(form);
                    this._formRecipientSerch = form;
                    form.Show();
                }
                else
                {
                    this._formRecipientSerch.Activate();
                }
            }
            catch { }
        }

        /// <summary>
        /// 絞込み
        /// </summary>
        private void buttonSearchCancel_Click(object sender, EventArgs e)	// 絞込解除	H17.12.05 全部の行を一行づつ表示にする
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                // Clears the filter: every grid row becomes visible and the range is reset.
                EnabledButtonRefine(false);         // 絞込解除

            }
            catch { }
            HoteiUtility.EndButtonClick(sender as Button);
        }

        /// <summary>
        /// 絞込
        /// </summary>
        public void EnabledButtonRefine(bool _enabled)
        {
            // Passing true only turns on the cancel button and label; rows stay as they are.
            // Passing false shows every row and resets the range, e.g. five rows give 0 to 4.
            if (!_enabled) // 絞り込み解除
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1.Rows[i].Visible = true;
                }

                _firstIndex = 0;
                _lastIndex = dataGridView1.RowCount - 1;
            }

            // The filter-cancel button's Enabled state doubles as the filter flag that
            // ChangeButtonEnabled and IsEnabledButtonResetRefine read.
            this.buttonSearchCancel.Enabled = _enabled;
            this.labelRefine.Visible = _enabled;
            ChangeButtonEnabled();
        }

        /// <summary>
        /// 絞込状態 取得
        /// </summary>
        public bool IsEnabledButtonResetRefine
        {
            // True while a filter is active.
            get { return buttonSearchCancel.Enabled; }
        }

        ///<summary>
        ///FormClosed
        ///</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lets the next search click build a new filter window.
            this._formRecipientSerch = null;
        }

        /// <summary>
        /// Deactivate
        /// </summary>
        private void Table_KJUKYU_Deactivate(object sender, EventArgs e)
        {
            // The filter window does not outlive this form's activation: it is closed whenever the
            // form is deactivated.
            if (this._formRecipientSerch != null)
            {
                this._formRecipientSerch.Close();
            }
        }

        /// <summary>
        /// 表計算での入力エリアのサイズ．変更時に通知されます．
        /// </summary>
        /// <param name="e"></param>
        public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
        {
            // The three cases set a width of a HoteiUtility constant times the ControlsManager
            // adjustment, rounded; a constant of 300 with a factor of 1.25 gives 375. Other items
            // fall through to the base handler.
            switch (e.FNo)
            {
                case "KJUKYU_D_1_C14":		//住所							H17.10.28
                    e.Width = (int)Math.Round(HoteiUtility.ADDRESS_SIZE *
                        ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                case "KJUKYU_D_1_C16":	//郵便番号						H17.10.28
                    e.Width = (int)Math.Round(HoteiUtility.GO_LIST_SIZE *
                        ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                case "KJUKYU_D_1_C18":
                    e.Width = (int)Math.Round(HoteiUtility.NOFUCODE_LIST_SIZE *
                        ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                default:
                    base.FormMDIBase_InputAreaSizeChange(e);
                    break;
            }
        }

        /// <summary>
        /// Load
        /// メニュー非活性ワードを収集する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_KJUKYU_Load(object sender, EventArgs e)
        {
            ((FormMain)this.MdiParent).SetMenuList("TYOSYO", "支払調書");
            ((FormMain)this.MdiParent).SetMenuList("NOFU", "納付書");
        }

        /// <summary>
        /// ToolBarButtonList選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ToolBarExecuteList(object sender, EventArgs e)
        {
            // 入力モード解除
            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }

            ((FormMain)this.MdiParent).MDIFormShow("GOTRAN", "TYOSYO", "支払毎入力");
        }

        /// <summary>
        /// ToolBarButton提出区分選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            // 入力モード解除
            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }

            ((FormMain)this.MdiParent).MDIFormShow("HOUSYU", "TYOSYO", "支払調書");
        }

        /// <summary>
        /// 一人別入力選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ToolBarExecuteAcceptance(object sender, EventArgs e)
        {
            // 入力モード解除
            if (D.IsReadOnly == false)
            {
                // Editing is ended only when data is not read-only.
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }
            }

            // 支払毎入力
            DataRow[] rows =
                D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");

            // With no KJUKYU1 rows the one-person dialog is not opened.
            if (rows.Length != 0)
            {
                // Each row i holds C1 and C15 of the i-th row in VIEWIDX order, giving the dialog
                // its list of people.
                string[,] indexs = new string[rows.Length, 2];
                for (int i = 0; i < rows.Length; i++)
                {
                    indexs[i, 0] = rows[i]["C1"].ToString();
                    indexs[i, 1] = rows[i]["C15"].ToString();
                }

                // The dialog is disposed when the using block ends, after the clean-up steps
                // below.
                using (Table_GOTRAN_1 gotran = new Table_GOTRAN_1(D, indexs))
                {
                    try
                    {
                        // GOTRAN1 points to the open dialog only while it runs; the finally block
                        // clears it on success or failure.
                        GOTRAN1 = gotran;

                        ((FormMain)MdiParent).SettingMdiDialog(gotran, "GOTRAN1", "TYOSYO",
                            "報酬料金等・支払毎入力（一人別入力）");
                        gotran.MainForm = MdiParent as FormMain;
                        // The dialog starts at the first selected grid row; with no selection this
                        // throws, the empty catch swallows it, and the dialog is not shown.
                        gotran.SelectedIndex = dataGridView1.SelectedRows[0].Index;
                        gotran.ShowDialog();

                        // 「記入最終行」を整理する
                        Table_GOTRAN_0.AdjustDelRows(false, D);


                        // Blank GOTRAN1 rows are re-created only when editing is allowed, using
                        // the current row count plus one.
                        if (D.IsReadOnly == false)
                        {
                            D.CreateInitDBRows("GOTRAN1",
                                D.T.Tables["GOTRAN1"].Rows.Count + 1);
                        }

                        // The Modified flag is saved and put back so the forced GOTRAN
                        // recalculation does not change it.
                        bool modi = D.Modified;
                        D.ForcedInvokeCalculate("GOTRAN");
                        D.Modified = modi;

                        ((FormMain)MdiParent).RedrawMDIChildren();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        GOTRAN1 = null;
                    }
                }
            }
        }

        /// <summary>
        /// FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_KJUKYU_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form clears any filter, so rows are visible and the range is reset.
            EnabledButtonRefine(false); // 絞込み解除			H17.12.28
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Detail list reloaded by SelectDataReDraw and resized by DPISizeChange.
        /// </summary>
        private Hand.Fendevio.Lambda.Controls.RowList rowList1;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Button buttonSort;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private Hand.Fendevio.Lambda.Controls.laComboBox laComboBox1;
        private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
        private ToolBarDataSelect1 toolBarDataSelect11;
        /// <summary>
        /// Starts disabled, meaning no filter; EnabledButtonRefine switches it along with
        /// labelRefine.
        /// </summary>
        private System.Windows.Forms.Button buttonSearchCancel;
        /// <summary>
        /// Shown only while a filter is active.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel labelRefine;
        /// <summary>
        /// Enabled only while Delete is enabled and KKIHON_T_1_1_7 is 0.
        /// </summary>
        private System.Windows.Forms.Button buttonBulkDeletion;
        private System.Windows.Forms.Button buttonInsert;
        private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup1;
        private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton3;
        private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton4;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_KJUKYU));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonSort = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.laComboBox1 = new Hand.Fendevio.Lambda.Controls.laComboBox();
            this.toolBarDataSelect11 = new ToolBarDataSelect1();
            this.buttonSearchCancel = new System.Windows.Forms.Button();
            this.labelRefine = new Infragistics.Win.Misc.UltraLabel();
            this.buttonBulkDeletion = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.laRadioGroup1 = new Hand.Fendevio.Lambda.Controls.laRadioGroup();
            this.laRadioButton3 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
            this.laRadioButton4 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.laRadioGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.laRadioGroup1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSearchCancel);
            this.splitContainer1.Panel2.Controls.Add(this.laComboBox1);
            this.splitContainer1.Panel2.Controls.Add(this.laTextBox1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSearch);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSort);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDown);
            this.splitContainer1.Panel2.Controls.Add(this.buttonUp);
            this.splitContainer1.Panel2.Controls.Add(this.buttonBulkDeletion);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDelete);
            this.splitContainer1.Panel2.Controls.Add(this.buttonInsert);
            this.splitContainer1.Panel2.Controls.Add(this.buttonAdd);
            this.splitContainer1.Panel2.Controls.Add(this.rowList1);
            this.splitContainer1.Size = new System.Drawing.Size(994, 337);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelRefine);
            this.panel1.Controls.Add(this.toolBarDataSelect11);
            this.panel1.Size = new System.Drawing.Size(994, 57);
            // 
            // rowList1
            // 
            this.rowList1.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList1.ColumnCursorHeight = 0;
            this.rowList1.CurrentRowNum = 0;
            this.rowList1.DataRows = null;
            this.rowList1.DesignRowCount = 1;
            this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList1.FooterHeight = 1;
            this.rowList1.FooterWidth = 695;
            this.rowList1.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.Normal;
            this.rowList1.HeaderHeight = 1;
            this.rowList1.HeaderWidth = 695;
            this.rowList1.Location = new System.Drawing.Point(3, 3);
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
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells17"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells18"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells19"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(695, 262);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSearch.Location = new System.Drawing.Point(704, 218);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(89, 24);
            this.buttonSearch.TabIndex = 19;
            this.buttonSearch.Text = "検索(&R)";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonSort
            // 
            this.buttonSort.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSort.Location = new System.Drawing.Point(704, 188);
            this.buttonSort.Name = "buttonSort";
            this.buttonSort.Size = new System.Drawing.Size(89, 24);
            this.buttonSort.TabIndex = 18;
            this.buttonSort.Text = "並べ替え(&L)";
            this.buttonSort.UseVisualStyleBackColor = true;
            this.buttonSort.Click += new System.EventHandler(this.buttonSort_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDown.Location = new System.Drawing.Point(704, 158);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(89, 24);
            this.buttonDown.TabIndex = 17;
            this.buttonDown.Text = "下へ移動(&B)";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUp.Location = new System.Drawing.Point(704, 128);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(89, 24);
            this.buttonUp.TabIndex = 16;
            this.buttonUp.Text = "上へ移動(&U)";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDelete.Location = new System.Drawing.Point(704, 68);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(89, 24);
            this.buttonDelete.TabIndex = 14;
            this.buttonDelete.Text = "削除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonAdd.Location = new System.Drawing.Point(704, 8);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(89, 24);
            this.buttonAdd.TabIndex = 12;
            this.buttonAdd.Text = "新規(&I)";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(188, 59);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(104, 20);
            this.laTextBox1.TabIndex = 20;
            // 
            // laComboBox1
            // 
            this.laComboBox1.Cell = null;
            this.laComboBox1.CurrentRecordNum = 0;
            this.laComboBox1.DataItem = null;
            this.laComboBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.laComboBox1.ForeColor = System.Drawing.Color.Black;
            this.laComboBox1.FormattingEnabled = true;
            this.laComboBox1.IsInput = false;
            this.laComboBox1.IsNoChangeBeforeCalc = false;
            this.laComboBox1.Location = new System.Drawing.Point(186, 98);
            this.laComboBox1.MaxDropDownItems = 9;
            this.laComboBox1.Name = "laComboBox1";
            this.laComboBox1.Size = new System.Drawing.Size(106, 20);
            this.laComboBox1.TabIndex = 21;
            this.laComboBox1.Visible = false;
            // 
            // toolBarDataSelect11
            // 
            this.toolBarDataSelect11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect11.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect11.Name = "toolBarDataSelect11";
            this.toolBarDataSelect11.Size = new System.Drawing.Size(994, 57);
            this.toolBarDataSelect11.TabIndex = 0;
            // 
            // buttonSearchCancel
            // 
            this.buttonSearchCancel.Enabled = false;
            this.buttonSearchCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSearchCancel.Location = new System.Drawing.Point(704, 248);
            this.buttonSearchCancel.Name = "buttonSearchCancel";
            this.buttonSearchCancel.Size = new System.Drawing.Size(89, 24);
            this.buttonSearchCancel.TabIndex = 22;
            this.buttonSearchCancel.Text = "絞込解除(&C)";
            this.buttonSearchCancel.UseVisualStyleBackColor = true;
            this.buttonSearchCancel.Click += new System.EventHandler(this.buttonSearchCancel_Click);
            // 
            // labelRefine
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.Khaki;
            appearance1.FontData.Name = "ＭＳ ゴシック";
            appearance1.FontData.SizeInPoints = 11F;
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.labelRefine.Appearance = appearance1;
            this.labelRefine.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.labelRefine.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.labelRefine.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelRefine.Location = new System.Drawing.Point(808, 13);
            this.labelRefine.Name = "labelRefine";
            this.labelRefine.Size = new System.Drawing.Size(102, 30);
            this.labelRefine.TabIndex = 3;
            this.labelRefine.Text = "絞込表示中";
            this.labelRefine.UseAppStyling = false;
            this.labelRefine.Visible = false;
            // 
            // buttonBulkDeletion
            // 
            this.buttonBulkDeletion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonBulkDeletion.Location = new System.Drawing.Point(704, 98);
            this.buttonBulkDeletion.Name = "buttonBulkDeletion";
            this.buttonBulkDeletion.Size = new System.Drawing.Size(89, 24);
            this.buttonBulkDeletion.TabIndex = 15;
            this.buttonBulkDeletion.Text = "一括削除(&X)";
            this.buttonBulkDeletion.UseVisualStyleBackColor = true;
            this.buttonBulkDeletion.Click += new System.EventHandler(this.buttonBulkDeletion_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonInsert.Location = new System.Drawing.Point(704, 38);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(89, 24);
            this.buttonInsert.TabIndex = 13;
            this.buttonInsert.Text = "挿入(&A)";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // laRadioGroup1
            // 
            this.laRadioGroup1.BackColor = System.Drawing.Color.LightGray;
            this.laRadioGroup1.Cell = null;
            this.laRadioGroup1.Controls.Add(this.laRadioButton3);
            this.laRadioGroup1.Controls.Add(this.laRadioButton4);
            this.laRadioGroup1.CurrentRecordNum = 0;
            this.laRadioGroup1.DataItem = null;
            this.laRadioGroup1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.laRadioGroup1.ForeColor = System.Drawing.Color.Black;
            this.laRadioGroup1.IsDBFirstSetting = true;
            this.laRadioGroup1.Location = new System.Drawing.Point(124, 224);
            this.laRadioGroup1.Name = "laRadioGroup1";
            this.laRadioGroup1.RadioButton.Add(this.laRadioButton3);
            this.laRadioGroup1.RadioButton.Add(this.laRadioButton4);
            this.laRadioGroup1.Size = new System.Drawing.Size(200, 19);
            this.laRadioGroup1.TabIndex = 23;
            // 
            // laRadioButton3
            // 
            this.laRadioButton3.AutoSize = true;
            this.laRadioButton3.Location = new System.Drawing.Point(4, 1);
            this.laRadioButton3.Name = "laRadioButton3";
            this.laRadioButton3.Size = new System.Drawing.Size(81, 17);
            this.laRadioButton3.TabIndex = 0;
            this.laRadioButton3.TabStop = true;
            this.laRadioButton3.Text = "集計する";
            this.laRadioButton3.UseVisualStyleBackColor = true;
            // 
            // laRadioButton4
            // 
            this.laRadioButton4.AutoSize = true;
            this.laRadioButton4.Location = new System.Drawing.Point(95, 1);
            this.laRadioButton4.Name = "laRadioButton4";
            this.laRadioButton4.Size = new System.Drawing.Size(95, 17);
            this.laRadioButton4.TabIndex = 1;
            this.laRadioButton4.TabStop = true;
            this.laRadioButton4.Text = "集計しない";
            this.laRadioButton4.UseVisualStyleBackColor = true;
            // 
            // Table_KJUKYU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 394);
            this.Name = "Table_KJUKYU";
            this.Deactivate += new System.EventHandler(this.Table_KJUKYU_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Table_KJUKYU_FormClosed);
            this.Load += new System.EventHandler(this.Table_KJUKYU_Load);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.laRadioGroup1.ResumeLayout(false);
            this.laRadioGroup1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
