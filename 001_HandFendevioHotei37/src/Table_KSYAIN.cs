/*
 * Runs an MDI data-entry screen for one table of records held in the shared DataManager `D`: a
 * base-class grid lists the records, and `rowList1` shows and edits the record whose index is
 * current. The toolbar and side buttons add, insert, delete, bulk-delete, reorder, sort and search
 * records. After most of them, `ChangeButtonEnabled` recomputes which buttons are usable from the
 * read-only flag, the filter state and the grid selection. `FormMDIBase_BeforeCalculate` validates
 * or reacts to edits of specific fields before the calculation engine runs. A failed validation is
 * remembered in `errorFNo` so that `FormMDIBase_EnterCell` can pull the cursor back to that field.
 * Deleting a record also removes rows with the same `VIEWIDX` from the KOBETU1–8 and KMESAI1
 * tables. Whether a search filter is active is kept only in `buttonSearchCancel.Enabled`, so code
 * that reads or sets that button changes the filter state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Screen class; a DataManager must be supplied through the second constructor before any data
    /// method is used, because nearly every member dereferences `D`.
    /// </summary>
    public class Table_KSYAIN : FormMDIBaseHotei, IHoteiGamen1
    {
        #region　プロパティ

        /// <summary>
        /// The one open employee search window, or null. It is set when the search button opens the
        /// window and cleared again by `_form_FormClosed`, so at most one window exists at a time.
        /// </summary>
        private FormEmployeeSerch _formEmployeeSerch;

        /// <summary>
        /// ツールバー
        /// </summary>
        public ToolBarDataSelect1 ToolBarDataSelect
        {
            get
            {
                return this.toolBarDataSelect11;
            }
        }

        /// <summary>
        /// 先頭のインデックス
        /// </summary>
        private int _firstIndex;
        /// <summary>
        /// 先頭のインデックス
        /// </summary>
        public int FirstIndex
        {
            get
            {
                return this._firstIndex;
            }
            set
            {
                this._firstIndex = value;
            }
        }

        /// <summary>
        /// 最後のインデックス
        /// </summary>
        private int _lastIndex;
        /// <summary>
        /// 最後のインデックス
        /// </summary>
        public int LastIndex
        {
            get
            {
                return this._lastIndex;
            }
            set
            {
                this._lastIndex = value;
            }
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Hand.Fendevio.Lambda.Controls.RowList rowList1;
        private ToolBarDataSelect1 toolBarDataSelect11;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Button buttonSort;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private Hand.Fendevio.Lambda.Controls.laCheckBox laCheckBox1;
        public Hand.Fendevio.Lambda.Controls.laComboBox laComboBox1;
        private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
        private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup1;
        private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton1;
        private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton2;
        private System.Windows.Forms.Button buttonSearchCancel;
        private Infragistics.Win.Misc.UltraLabel labelRefine;
        private Hand.Fendevio.Lambda.Controls.laCheckBox laCheckBox2;
        private System.Windows.Forms.Button buttonBulkDeletion;
        private System.Windows.Forms.Button buttonInsert;

        /// <summary>
        /// Field number of the last field that failed validation in `FormMDIBase_BeforeCalculate`,
        /// or "" when none. `FormMDIBase_EnterCell` reads it to send the cursor back to that field.
        /// </summary>
        private string errorFNo = "";

        /// <summary>
        /// Initializeが面倒くさいと文句を言われたので、コンストラクター作っときます。
        /// </summary>
        public Table_KSYAIN()
        {
            InitializeComponent();
        }


        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="dataManager_"></param>
        public Table_KSYAIN(DataManager dataManager_)
        {
            // The designer controls must exist first, because the grid setup and the toolbar
            // initialisation below work on them.
            InitializeComponent();

            //ローカルヘコピー
            base.D = dataManager_;

            //描画
            this.InitializeHoteiGrid("KSYAIN1", "VIEWIDX", false,MDIType.Normal);

            //ツールバー
            this.toolBarDataSelect11.Initialize(this);
            // The New, List and Acceptance toolbar buttons are hidden on this screen. The Teisyutu
            // button is relabelled on two lines and, through `ToolBarExecuteTeisyutuKubun`, opens
            // the individual-input screen.
            this.toolBarDataSelect11.buttonNew.Visible = false;
            this.toolBarDataSelect11.buttonList.Visible = false;
            this.toolBarDataSelect11.buttonAcceptance.Visible = false;
            this.toolBarDataSelect11.buttonTeisyutu.Text = "個別入力" + Environment.NewLine + "(Ctrl+E)";

            //初期設定
            this.laComboBox1.IsNoChangeBeforeCalc = true;

            //テーブルにレコードがない場合は作成
            bool R = (D.T.Tables[this.TableName].Rows.Count < 1);
            // `R` is captured before this call, so it records whether the table was empty on
            // entry, whatever `CreateNewData` then adds.
            HoteiUtility.CreateNewData(D, 1, this.TableName);

            //レコードを追加した場合は帳票の作成のために、計算項目の計算を強制的に実行し、DataSetを更新する。
            if (R)
            {
                // The Modified flag is saved and restored around the forced calculation, so that
                // computing fields on an automatically created record does not by itself mark the
                // data as changed. Calculation errors are swallowed, and the flag is restored
                // either way.
                bool M = D.Modified;
                try
                {
                    // The first six characters of the table name select the calculation group; for
                    // example "KSYAIN1" gives "KSYAIN".
                    D.ForcedInvokeCalculate(this.TableName.Substring(0, 6));
                }
                catch
                {
                }
                D.Modified = M;
            }

            // The visible range starts as every row, so with 3 rows `_firstIndex` is 0 and
            // `_lastIndex` is 2. `EnabledButtonRefine(false)` resets the range to the full set in
            // the same way.
            this._firstIndex = 0;
            this._lastIndex = D.T.Tables[this.TableName].Rows.Count - 1;

            // This is subscribed after `InitializeHoteiGrid` has run, so the handler is attached
            // to the grid that the base class set up.
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
        }

        protected override void OnLoad(EventArgs e)
        {
            // When the setting `KKIHON_T_1_1_21` is non-zero, every detail cell and fixed cell
            // whose row position Y is between 15 and 18 inclusive is removed from the layout.
            base.OnLoad(e);

            // SYN2019 設定により経過の行を削除する
            if (D["KKIHON_T_1_1_21"].I != 0)
            {
                RowList row = this.rowList1;
                // The loop runs backwards, so `RemoveAt` only shifts items that have already been
                // visited and none is skipped.
                for (int i = row.MeisaiFixedCells.Count - 1; i >= 0; i--)
                {
                    FixedCell cell = row.MeisaiFixedCells[i];
                    // Only fixed cells with Y in 15..18 are removed; for example a cell at Y 14 or
                    // Y 19 is kept.
                    if (15 > cell.Location.Y || cell.Location.Y > 18)
                    {
                        continue;
                    }
                    row.MeisaiFixedCells.RemoveAt(i);
                }
                for (int i = row.MeisaiCells.Count - 1; i >= 0; i--)
                {
                    Cell cell = row.MeisaiCells[i];
                    // Input cells are removed on the same 15..18 rule as the fixed cells above.
                    if ( 15 <= cell.Location.Y && cell.Location.Y <= 18)
                    {
                        row.MeisaiCells.RemoveAt(i);
                        continue;
                    }
                    // On the kept cells, MoveDown and MoveNext links to `KSYAIN_D_1_C42` are
                    // blanked in this same pass, so keyboard navigation from them no longer
                    // targets that field.
                    if (cell.MoveDown == "KSYAIN_D_1_C42")
                    {
                        cell.MoveDown = "";
                    }
                    if (cell.MoveNext == "KSYAIN_D_1_C42")
                    {
                        cell.MoveNext = "";
                    }
                }
            }
        }

        public override void DPISizeChange()
        {
            base.DPISizeChange();

            // The side buttons are lined up in a column 10 pixels to the right of `rowList1`'s
            // right edge, and each keeps its own Y. With the designer values (X 3, width 590) the
            // column sits at X 603, and it moves whenever scaling changes the list width.
            this.buttonAdd.Location = new System.Drawing.Point(this.rowList1.Location.X + this.rowList1.Width + 10, this.buttonAdd.Location.Y);
            this.buttonInsert.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonInsert.Location.Y);
            this.buttonDelete.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonDelete.Location.Y);
            this.buttonUp.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonUp.Location.Y);
            this.buttonDown.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonDown.Location.Y);
            this.buttonSort.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonSort.Location.Y);
            this.buttonSearch.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonSearch.Location.Y);
            this.buttonSearchCancel.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonSearchCancel.Location.Y);
            this.buttonBulkDeletion.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonBulkDeletion.Location.Y);
        }

        /// <summary>
        /// 表示しているレコードを再描画
        /// </summary>
        public override void DBReDraw()
        {
            // The grid is redrawn first, and the detail list is then reloaded for the current
            // index, so both show the same record.
            base.GridRedraw(false);
            this.SelectDataReDraw();
        }

        /// <summary>
        /// 現在表示中のレコードを再描画
        /// </summary>
        public override void SelectDataReDraw()
        {
            // The detail list gets the rows whose Column1 column equals the current Index, ordered
            // by SortColumn. For example, Index 3 gives the filter "<column> = 3".
            this.rowList1.meisai.DataRows = this.D.T.Tables[this.TableName].Select(this.Column1.ColumnName + " = " + this.Index, this.SortColumn);
            this.ChangeButtonEnabled();
        }

        #region 書き換えないとエラーが出るプロパティ
        protected override void SettingColumn()
        {
            // The base settings are applied first and then overridden: Column1 is hidden, Column2
            // shows C11, and Column3 shows C14 with the shared name width.
            base.SettingColumn();

            //対象外かどうか
            this.Column1.IsVisible = false;

            this.Column2.ColumnName = "C11";
            this.Column3.ColumnName = "C14";
            this.Column3.Width = HoteiUtility.SYAIN_SIMEI_SIZE;
        }
        #endregion
        

        /// <summary>
        /// ボタンの有効無効を設定
        /// </summary>
        private void ChangeButtonEnabled()
        {
            // Any exception here is swallowed, so buttons may keep their previous state. When no
            // cell is current, only Add and Insert are switched on, and the other buttons keep
            // whatever state they had.
            try
            {
                //読み取り専用または絞込中の場合は、すべて無効にする
                if (this.D.IsReadOnly || this.buttonSearchCancel.Enabled == true)
                {
                    this.buttonAdd.Enabled = false;
                    this.buttonInsert.Enabled = false;
                    this.buttonDelete.Enabled = false;
                    this.buttonBulkDeletion.Enabled = false;
                    this.buttonUp.Enabled = false;
                    this.buttonDown.Enabled = false;
                    this.buttonSort.Enabled = false;
                }
                else
                {
                    this.buttonAdd.Enabled = true;
                    this.buttonInsert.Enabled = true;

                    if (this.dataGridView1.CurrentCell == null)
                    {
                        return;
                    }
                    //選択行
                    int selectRowNum = this.dataGridView1.CurrentCell.RowIndex;

                    //並び替え対象のレコードが1件以下の場合はボタンを押下できない
                    this.buttonDelete.Enabled = (this.dataGridView1.Rows.Count > 1);
                    // Bulk deletion also requires `KKIHON_T_1_1_7` to be 0, so it is never enabled
                    // while single delete is disabled.
                    this.buttonBulkDeletion.Enabled = (this.buttonDelete.Enabled&& this.D["KKIHON_T_1_1_7"].I == 0); // SYN2019 入社月が当年残っていた場合は一括削除ボタンを使用できない
                    // Move Up is disabled on the first grid row and Move Down on the last. With 5
                    // rows, row 0 disables Up and row 4 disables Down.
                    this.buttonUp.Enabled = (selectRowNum > 0);
                    this.buttonDown.Enabled = (selectRowNum < (this.dataGridView1.Rows.Count - 1));
                    this.buttonSort.Enabled = (this.dataGridView1.Rows.Count > 1);
                }
            }
            catch
            { }
        }

        public override void CreateNewData()
        {
            // The new record's number is one past the current row count; for example, with 4 rows
            // it is 5.
            HoteiUtility.CreateNewData(this.D, this.D.T.Tables[this.TableName].Rows.Count + 1, this.TableName);
        }

        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            // Any open editor is committed first, so a value still being typed is not lost when
            // the individual-input screen opens.
            if (this.Row.Editor != null)
            {
                (this.Row.Editor as IInputCompo).LeaveCell();
            }
            (this.MdiParent as FormMain).MDIFormShow("KOBETU", "NENTYO", "個別入力");
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // In read-only mode the method returns before `StartButtonClick`, so no start/end pair
            // is ever left half-done.
            if (this.D.IsReadOnly)
            {
                return;
            }
            try
            {
                // `StartButtonClick` and `EndButtonClick` bracket the action. `EndButtonClick`
                // sits outside the try, so it runs even when the action throws and the error is
                // swallowed.
                HoteiUtility.StartButtonClick(sender as Button);
                if (this.Row.Editor != null)
                {
                    (this.Row.Editor as IInputCompo).LeaveCell();
                }
                // The editor is committed before the record is created, so the pending value lands
                // on the old record rather than the new one.
                this.CreateNewData();

                //書換えたデータをもとに計算式を実行
                D.ForcedInvokeCalculate(this.TableName.Substring(0, 6));

                (this.MdiParent as FormMain).RedrawMDIChildren();

                // The other MDI children are redrawn with the recalculated data, and the click is
                // then passed on to `ToolBarExecuteLast`.
                this.ToolBarExecuteLast(sender, e);
            }
            catch 
            { }
            HoteiUtility.EndButtonClick(sender as Button);
            // The buttons are re-evaluated after the end bracket, because the row count and the
            // selection have changed.
            this.ChangeButtonEnabled();
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            if (this.D.IsReadOnly)
            {
                return;
            }
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                // The insert itself is done by the base class. This handler only adds the
                // read-only guard, the click bracket and the button refresh.
                base.ButtonInsert();
            }
            catch
            {
            }
            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        public override void BeforeButtonDelete(DataRow row_, DataManager D_)
        {
            try
            {
                // Data events are switched off during the cascade deletes and switched back on
                // after the catch, so they are re-enabled even when a delete throws. They are set
                // back to true rather than to their earlier value.
                D.InvokeEvent = false; 
                base.BeforeButtonDelete(row_, this.D);
    
                // Dependent rows are matched on `VIEWIDX` equal to the deleted record's C1. For
                // example, C1 = 7 removes every row with `VIEWIDX = 7` from KOBETU1–8 and KMESAI1.
                string filter = "VIEWIDX = " + row_["C1"].ToString();
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU1"], D.T.Tables["KOBETU1"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU2"], D.T.Tables["KOBETU2"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU3"], D.T.Tables["KOBETU3"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU4"], D.T.Tables["KOBETU4"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU5"], D.T.Tables["KOBETU5"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU6"], D.T.Tables["KOBETU6"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU7"], D.T.Tables["KOBETU7"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KOBETU8"], D.T.Tables["KOBETU8"].Select(filter));
                HoteiUtility.DeleteRows(D.T.Tables["KMESAI1"], D.T.Tables["KMESAI1"].Select(filter));

            }
            catch
            { }
            D.InvokeEvent = true; 
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                // The base class runs the delete, which calls `BeforeButtonDelete` and
                // `AfterButtonDelete` in this class.
                base.ButtonDelete();
            }
            catch
            { }
            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        private void buttonBulkDeletion_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                // The bulk-delete dialog is shown modally with this form as owner and is disposed
                // afterwards. Button states are then refreshed, because the record count may have
                // changed.
                using (var form = new FormKSYAINDelete(this))
                {
                    form.ShowDialog(this);
                }
            }
            catch
            {
            }
            HoteiUtility.EndButtonClick(sender as Button);
            ChangeButtonEnabled();
        }

        public override void AfterButtonDelete()
        {
            //データが1件もなくなった場合は、新規作成する
            HoteiUtility.CreateNewData(this.D, 1, this.TableName);
            // A record is requested again after deletion, and calculation errors are ignored, so
            // the screen still completes the delete when the forced calculation fails.
            try
            {
                D.ForcedInvokeCalculate(this.TableName.Substring(0, 6));
            }
            catch
            { }
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                base.ButtonUp();
            }
            catch
            {
            }
            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                base.ButtonDown();
            }
            catch
            {
            }
            HoteiUtility.EndButtonClick(sender as Button);
            this.ChangeButtonEnabled();
        }

        private void buttonSort_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                if (this.Row.Editor != null)
                {
                    (this.Row.Editor as IInputCompo).LeaveCell();
                }
                // The sort dialog is shown modally and receives this form together with the
                // employee sort type.
                using (FormSort1 form = new FormSort1(this, FormSort1.SortID.SYAIN))
                {
                    form.ShowDialog();
                }
            }
            catch
            { }
            HoteiUtility.EndButtonClick(sender as Button);
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Row.Editor != null)
                {
                    (this.Row.Editor as IInputCompo).LeaveCell();
                }
                // A second click does not open another window; it activates the existing one.
                if (this._formEmployeeSerch == null)
                {
                    FormEmployeeSerch _form = new FormEmployeeSerch(this);
                    // Clearing the field on FormClosed is what lets a later click create a new
                    // window after the user closes this one.
                    _form.FormClosed += this._form_FormClosed;
                    _form.TopMost = false;
                    // The window is owned by this form but not topmost. `Table_KSYAIN_Deactivate`
                    // closes it when this form loses activation.
                    this.AddOwnedForm(_form);
                    this._formEmployeeSerch = _form;
                    _form.Show();
                }
                else
                {
                    this._formEmployeeSerch.Activate();
                }
            }
            catch { }
        }

        private void buttonSearchCancel_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);
                // Turning the filter off makes every grid row visible again and resets the index
                // range.
                this.EnabledButtonRefine(false);
            }
            catch
            { }
            HoteiUtility.EndButtonClick(sender as Button);
        }

        /// <summary>
        /// 絞込を行うかどうかONOFF
        /// </summary>
        /// <param name="_enabled">ON</param>
        public void EnabledButtonRefine(bool _enabled)
        {
            if (!_enabled)
            {
                // Only switching the filter off touches row visibility and the index range.
                // Switching it on leaves both to the caller, which hides rows itself.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1.Rows[i].Visible = true;
                }
                // The range is reset to the whole grid; for example, with 10 rows it becomes 0..9.
                this._firstIndex = 0;
                this._lastIndex = this.dataGridView1.RowCount - 1;
            }
            // `buttonSearchCancel.Enabled` is itself the "filter active" flag.
            // `ChangeButtonEnabled` and `IsEnabledButtonResetRefine` both read it, so the label
            // and buttons follow it.
            this.buttonSearchCancel.Enabled = _enabled;
            this.labelRefine.Visible = _enabled;
            ChangeButtonEnabled();
        }

        /// <summary>
        /// 絞込解除可能かどうか
        /// </summary>
        public bool IsEnabledButtonResetRefine
        {
            get
            {
                return this.buttonSearchCancel.Enabled;
            }
        }

        private void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            this._formEmployeeSerch = null;
        }

        private void Table_KSYAIN_Deactivate(object sender, EventArgs e)
        {
            if (this._formEmployeeSerch != null)
            {
                // Closing the window here raises FormClosed, which clears `_formEmployeeSerch`.
                this._formEmployeeSerch.Close();
            }
        }

        /// <summary>
        /// セルに入る時
        /// </summary>
        /// <param name="sender"></param>
        public override void FormMDIBase_EnterCell(Object sender)
        {
            // If the last validation failed and the user enters a different field, the cursor is
            // sent back to the failed field and the marker is cleared. The marker is cleared so
            // this happens once, not on every later entry.
            if (this.errorFNo != "" && GetActiveFldNo() != this.errorFNo)
            {
                MoveFieldNo(this.errorFNo);
                this.errorFNo = "";
            }
            base.FormMDIBase_EnterCell(sender);
        }

        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            // The base handling runs first. The switch below then acts on the field being edited,
            // and any exception is swallowed, which ends the check silently.
            base.FormMDIBase_BeforeCalculate(e);

            try
            {
                switch (base.GetActiveFldNo())
                {
                    case "KSYAIN_D_1_C19": //市町

                        // For the municipality combo, index 0 means no selection and maps to id 0.
                        // Index k > 0 picks the (k−1)th KSITYO1 row in `VIEWIDX` order; for
                        // example, index 3 takes the third row's C1.
                        int _compoId = 0;
                        int _compoId2 = (int)GetActiveRow()["C2"];

                        if (this.laComboBox1.SelectedIndex > 0)
                        {
                            _compoId = (int)D.T.Tables["KSITYO1"].Select("", "VIEWIDX")
                                [this.laComboBox1.SelectedIndex - 1]["C1"];

                            // C2 is written only when the id differs. When the event is marked
                            // Handled, data events are switched on before the write and the
                            // screens are redrawn afterwards, through the grandparent main form if
                            // there is one.
                            if (_compoId != _compoId2)
                            {
                                if (e.Handled)
                                {
                                    D.InvokeEvent = true;
                                }
                                GetActiveRow()["C2"] = _compoId;

                                //リロード
                                if (e.Handled)
                                {
                                    if (this.Parent.Parent is FormMainBase)
                                        (this.Parent.Parent as FormMainBase).RedrawMDIChildren();
                                    else
                                        ReDraw();
                                }

                            }
                        }
                        else
                        {
                            // `_compoId` is still 0 here, so this branch clears C2 to 0 unless it
                            // is already 0.
                            if (_compoId != _compoId2 )
                            {
                            
                                if (e.Handled)
                                {
                                    D.InvokeEvent = true;
                                }
                                GetActiveRow()["C2"] = _compoId;

                                //リロード
                                if (e.Handled)
                                {
                                    if (this.Parent.Parent is FormMainBase)
                                        (this.Parent.Parent as FormMainBase).RedrawMDIChildren();
                                    else
                                        ReDraw();
                                }

                            }
                        
                        }
                        break;
                    case "KSYAIN_D_1_C28":
                    case "KSYAIN_D_1_C29":
                    case "KSYAIN_D_1_C30":
                    case "KSYAIN_D_1_C33":

                        // For the birth-year, month, day and era fields, the related KOBETU2 row
                        // with the same `VIEWIDX` is taken. If none exists, indexing [0] throws
                        // and the outer catch ends the check.
                        DataRow theRow = this.GetActiveRow();
                        DataRow koubetu4 = this.D.T.Tables["KOBETU2"].Select("VIEWIDX = " + theRow["C1"].ToString(), "")[0];
                        
                        int seirekiYear = (int)theRow["C28"];
                        int seirekiMonth = (int)theRow["C29"];
                        int seirekiDay = (int)theRow["C30"];
                        string gengo = theRow["C33"].ToString();

                        //生年月日が入力済みの場合は判定しない
                        if (seirekiYear != 0 && seirekiMonth != 0 && seirekiDay != 0 && gengo != "")
                        {
                            // If all four parts were already stored non-zero and non-empty, no
                            // check is made.
                            break;
                        }

                        //入力中の値を反映する
                        if (base.GetActiveFldNo() == "KSYAIN_D_1_C28")
                        {
                            // The value being typed replaces the stored one for its own field. A
                            // non-numeric value makes `int.Parse` throw, which skips the check
                            // through the outer catch.
                            seirekiYear = int.Parse(e.Value);
                        }
                        if (base.GetActiveFldNo() == "KSYAIN_D_1_C29")
                        {
                            seirekiMonth = int.Parse(e.Value);
                        }
                        if (base.GetActiveFldNo() == "KSYAIN_D_1_C30")
                        {
                            seirekiDay = int.Parse(e.Value);
                        }
                        if (base.GetActiveFldNo() == "KSYAIN_D_1_C33")
                        {
                            gengo = e.Value;
                        }
                        
                        //もし、誕生月日が未入力なら判定しない
                        if (seirekiYear == 0 || seirekiMonth == 0 || seirekiDay == 0 || gengo == "" )
                        {
                            // The check needs all four parts, counting the value just typed; any
                            // zero or empty part stops it.
                            break;
                        }

                        //元号と年による判定
                        if ((gengo == "平" && (seirekiYear <= Table_KKIHON.GetNenbun(this.D) + 30)) || 
                            (gengo == "令" && (seirekiYear <= Table_KKIHON.GetNenbun(this.D))))
                        {
                            // The era/year test passes for "平" when year ≤ GetNenbun + 30, and for
                            // "令" when year ≤ GetNenbun. With GetNenbun = 5, a 平 year of 35 passes
                            // and 36 does not, while a 令 year of 5 passes and 6 does not. Action
                            // is taken only when KOBETU2's C401 is still 0.
                            if ((byte)koubetu4["C401"] == 0) //計画で該当とされてないこと
                            {
                                //事前に変更され必要項目を自動入力する
                                this.D.InvokeEvent = false;
                                // C23 is set to 1 with data events off, so the write does not
                                // trigger calculation. The form is then redrawn so the user sees
                                // the value before the question.
                                theRow["C23"] = 1;
                                this.D.InvokeEvent = true;
                                this.ReDraw();
                                
                                //該当するかどうかを確認する
                                if(this.MessageMan.MessageShow("HOTEI037") == "Yes")
                                {
                                    // Events are switched off so that setting C401 does not start
                                    // calculation again.
                                    this.D.InvokeEvent = false;//クリアされたらイベントがはいっちゃうので
                                    koubetu4["C401"] = 1;
                                    this.D.InvokeEvent = true;
                                }
                            }
                        }
                        break;

                    case "KSYAIN_D_1_C23": // 所得税徴収区分
                        // This applies only when C23 is being changed to "0" while C39 or C40
                        // already holds text; in that case the user is warned with HOTEI079.
                        if(e.Value == "0")  // 特別徴収者ならば
                        {
                            theRow = this.GetActiveRow();
                            if(theRow["C39"].ToString() != String.Empty || theRow["C40"].ToString() != String.Empty)
                            {// 金額が入力 or 入力されていたならば警告。

                                if (this.MessageMan.MessageShow("HOTEI079") == "OK")
                                {// OKボタンが押されたということは、変更。
                                    // An OK answer normally lets the change proceed. In read-only
                                    // mode it is still cancelled, and the cursor is put back on
                                    // C23.
                                    if (this.D.IsReadOnly == true)
                                    {
                                        e.Handled = true;

                                        ReDraw(); // 帳票を再描画する
                                        this.MoveFieldNo("KSYAIN_D_1_C23"); // 強制的にNOTEDITABLEセルへ移動する(画像処理などから復帰させる)
                                    }
                                    break;
                                }
                                else
                                {// NOボタンが押されたということは、変更を破棄
                                    // Any other answer cancels the edit through Handled, redraws
                                    // the sheet, and returns the cursor to C23.
                                    e.Handled = true;
                                    
                                    ReDraw(); // 帳票を再描画する
                                    this.MoveFieldNo("KSYAIN_D_1_C23"); // 強制的にNOTEDITABLEセルへ移動する(画像処理などから復帰させる)

                                    break;
                                }
                            }
                        }
                        break;

                    case "KSYAIN_D_1_C42":
                        // C42 is rejected with HOTEI142 when `Utility.IsAlphameric` returns true.
                        // A non-empty value is then rejected with HOTEI140 if any other row of
                        // KSYAIN1 already has it.
                        if (Utility.IsAlphameric(e.Value))
                        {
                            this.MessageMan.MessageShow("HOTEI142");
                            e.Handled = true;
                            this.errorFNo = e.FNo;
                            break;
                        }
                        // SYN2019 ユニークなチェック
                        if (!string.IsNullOrEmpty(e.Value) &&
                            this.D.T.Tables["KSYAIN1"].Select($"VIEWIDX <> {GetActiveRow()["VIEWIDX"]} AND C42 = '{e.Value.Replace("'", "''")}'").Length != 0)
                        {
                            // In the filter text, single quotes in the value are doubled, so
                            // O'Neil is compared as 'O''Neil'. The current row is left out of the
                            // match by `VIEWIDX`.
                            this.MessageMan.MessageShow("HOTEI140");
                            e.Handled = true;
                            this.errorFNo = e.FNo;
                            break;
                        }

                        // A value that passes clears any earlier failure marker.
                        errorFNo = "";
                        break;

                    case "KSYAIN_D_1_C43":
                        // For C43, alphameric input gives HOTEI142. A length of 1–5 gives
                        // HOTEI143, so "12345" is rejected while "" or "123456" passes.
                        if (Utility.IsAlphameric(e.Value))
                        {
                            this.MessageMan.MessageShow("HOTEI142");
                            e.Handled = true;
                            this.errorFNo = e.FNo;
                        }
                        else if (0 < e.Value.Length && e.Value.Length < 6)
                        {
                            this.MessageMan.MessageShow("HOTEI143");
                            e.Handled = true;
                            this.errorFNo = e.FNo;
                        }
                        else
                        {
                            this.errorFNo = "";
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        private void Table_KSYAIN_Load(object sender, EventArgs e)
        {
            (this.MdiParent as FormMain).SetMenuList("NENTYO", "年末調整");
        }

        private void Table_KSYAIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form removes any active filter, so row visibility and the index range
            // return to the full set.
            this.EnabledButtonRefine(false);
        }

        /// <summary>
        /// セルのサイズが変更された時
        /// </summary>
        /// <param name="e"></param>
        public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
        {
            string _fieldNo = e.FNo;

            base.FormMDIBase_InputAreaSizeChange(e);
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //　　在住は海外特例で処理する
                string itemName = GetActiveFldNo().Split('_')[3];   //　　C08などを返す。
                // The field number's fourth underscore part names the item; for example,
                // "KSYAIN_D_1_C41" gives "C41". When the matching "A_C41" byte column is 1, the
                // cursor skips to C30 in the same row. A field number with fewer parts throws and
                // is ignored.
                if ((byte)GetActiveRow()[string.Format("A_{0}", itemName)] == 1)
                {
                    if (itemName == "C41")
                    {
                        this.MoveFieldNo("KSYAIN_D_1_C30", GetActiveRowIndex());
                    }
                }
                if (this.CanCellEnter)
                {// SYN-1900登録がされている時は2回目以降市町を更新しないようにする
                    // While `CanCellEnter` is true, the combo is set not to change the value
                    // before calculation again.
                    laComboBox1.IsNoChangeBeforeCalc = true;
                }
            }
            catch { }
        }
        /// <summary>
        /// ComboBoxのIsNoChangeBeforeCalcを設定
        /// </summary>
        /// <param name="isNoChangeBeforeCalc_"></param>
        public void SetIsNoChangeBeforeCalc(bool isNoChangeBeforeCalc_)
        {
            // This lets other screens switch the combo's change-before-calculation behaviour.
            this.laComboBox1.IsNoChangeBeforeCalc = isNoChangeBeforeCalc_;
        }

        public override void AfterComboBoxLoadCell()
        {
            base.AfterComboBoxLoadCell();

            try
            {
                // When the municipality combo loads, the stored C2 id is mapped back to a combo
                // index. This is the reverse of the `BeforeCalculate` mapping.
                switch (this.laComboBox1.GetFldNo())
                {
                    case "KSYAIN_D_1_C19":
                        
                        DataRow[] temp = D.T.Tables["KSITYO1"].Select("", "VIEWIDX");
                        int _compoId = (int)GetActiveRow()["C2"];


                        // A KSITYO1 row matches when its C1 equals C2 and its C11 equals the combo
                        // text. The selected index is the row position plus 1, because index 0 is
                        // the empty entry. If several rows match, the last one wins.
                        for (int i = 0; i < temp.Length; i++)
                        {
                            if (
                                _compoId == (int)temp[i]["C1"]
                                && this.laComboBox1.Text == temp[i]["C11"].ToString())
                            {
                                this.laComboBox1.SelectedIndex = i + 1;
                            }
                        }                  
                        break;
                }
            }
            catch
            { }
        }

        #region フォーム固体のメソッド

        /// <summary>
        /// Dispose メソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Designer layout. The detail cells come from resources, the filter label is hidden, the
        /// cancel-filter button starts disabled so the screen opens unfiltered, the combo is
        /// hidden, and the cursor's default field is `KSYAIN_D_1_C11`.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_KSYAIN));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.toolBarDataSelect11 = new ToolBarDataSelect1();
            this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonSort = new System.Windows.Forms.Button();
            this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.laComboBox1 = new Hand.Fendevio.Lambda.Controls.laComboBox();
            this.laCheckBox1 = new Hand.Fendevio.Lambda.Controls.laCheckBox();
            this.laRadioGroup1 = new Hand.Fendevio.Lambda.Controls.laRadioGroup();
            this.laRadioButton1 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
            this.laRadioButton2 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
            this.buttonSearchCancel = new System.Windows.Forms.Button();
            this.labelRefine = new Infragistics.Win.Misc.UltraLabel();
            this.laCheckBox2 = new Hand.Fendevio.Lambda.Controls.laCheckBox();
            this.buttonBulkDeletion = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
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
            this.splitContainer1.Panel2.Controls.Add(this.laCheckBox2);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSearchCancel);
            this.splitContainer1.Panel2.Controls.Add(this.laRadioGroup1);
            this.splitContainer1.Panel2.Controls.Add(this.laCheckBox1);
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
            this.splitContainer1.Size = new System.Drawing.Size(904, 414);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelRefine);
            this.panel1.Controls.Add(this.toolBarDataSelect11);
            this.panel1.Size = new System.Drawing.Size(904, 57);
            // 
            // toolBarDataSelect11
            // 
            this.toolBarDataSelect11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect11.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect11.Name = "toolBarDataSelect11";
            this.toolBarDataSelect11.Size = new System.Drawing.Size(904, 57);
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
            this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList1.FooterHeight = 1;
            this.rowList1.FooterWidth = 590;
            this.rowList1.GridType = default(Hand.Fendevio.Lambda.Controls.MeisaiType);
            this.rowList1.HeaderHeight = 1;
            this.rowList1.HeaderWidth = 590;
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
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells11"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells12"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells13"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells14"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells15"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells16"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells17"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells18"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells19"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells20"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells21"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells22"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells23"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells24"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells25"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells26"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells27"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells28"))));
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
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells20"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells21"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells22"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells23"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells24"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells25"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells26"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells27"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells28"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells29"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells30"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells31"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells32"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells33"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells34"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells35"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells36"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells37"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells38"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells39"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells40"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells41"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells42"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells43"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells44"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells45"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells46"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells47"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells48"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells49"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(590, 390);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // buttonDown
            // 
            this.buttonDown.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDown.Location = new System.Drawing.Point(616, 158);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(89, 24);
            this.buttonDown.TabIndex = 11;
            this.buttonDown.Text = "下へ移動(&B)";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUp.Location = new System.Drawing.Point(616, 128);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(89, 24);
            this.buttonUp.TabIndex = 10;
            this.buttonUp.Text = "上へ移動(&U)";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDelete.Location = new System.Drawing.Point(616, 68);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(89, 24);
            this.buttonDelete.TabIndex = 8;
            this.buttonDelete.Text = "削除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonAdd.Location = new System.Drawing.Point(616, 8);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(89, 24);
            this.buttonAdd.TabIndex = 6;
            this.buttonAdd.Text = "新規(&I)";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSearch.Location = new System.Drawing.Point(616, 218);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(89, 24);
            this.buttonSearch.TabIndex = 13;
            this.buttonSearch.Text = "検索(&R)";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonSort
            // 
            this.buttonSort.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSort.Location = new System.Drawing.Point(616, 188);
            this.buttonSort.Name = "buttonSort";
            this.buttonSort.Size = new System.Drawing.Size(89, 24);
            this.buttonSort.TabIndex = 12;
            this.buttonSort.Text = "並べ替え(&L)";
            this.buttonSort.UseVisualStyleBackColor = true;
            this.buttonSort.Click += new System.EventHandler(this.buttonSort_Click);
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(146, 54);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(100, 20);
            this.laTextBox1.TabIndex = 14;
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
            this.laComboBox1.Location = new System.Drawing.Point(146, 98);
            this.laComboBox1.Name = "laComboBox1";
            this.laComboBox1.Size = new System.Drawing.Size(121, 20);
            this.laComboBox1.TabIndex = 15;
            this.laComboBox1.Visible = false;
            // 
            // laCheckBox1
            // 
            this.laCheckBox1.AutoSize = true;
            this.laCheckBox1.Cell = null;
            this.laCheckBox1.CurrentRecordNum = 0;
            this.laCheckBox1.DataItem = null;
            this.laCheckBox1.Location = new System.Drawing.Point(331, 46);
            this.laCheckBox1.Name = "laCheckBox1";
            this.laCheckBox1.Size = new System.Drawing.Size(110, 17);
            this.laCheckBox1.TabIndex = 16;
            this.laCheckBox1.Text = "法人役員該当";
            this.laCheckBox1.UseVisualStyleBackColor = true;
            // 
            // laRadioGroup1
            // 
            this.laRadioGroup1.BackColor = System.Drawing.Color.LightGray;
            this.laRadioGroup1.Cell = null;
            this.laRadioGroup1.Controls.Add(this.laRadioButton1);
            this.laRadioGroup1.Controls.Add(this.laRadioButton2);
            this.laRadioGroup1.CurrentRecordNum = 0;
            this.laRadioGroup1.DataItem = null;
            this.laRadioGroup1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.laRadioGroup1.ForeColor = System.Drawing.Color.Black;
            this.laRadioGroup1.IsDBFirstSetting = true;
            this.laRadioGroup1.Location = new System.Drawing.Point(151, 185);
            this.laRadioGroup1.Name = "laRadioGroup1";
            this.laRadioGroup1.RadioButton.Add(this.laRadioButton1);
            this.laRadioGroup1.RadioButton.Add(this.laRadioButton2);
            this.laRadioGroup1.Size = new System.Drawing.Size(333, 19);
            this.laRadioGroup1.TabIndex = 18;
            // 
            // laRadioButton1
            // 
            this.laRadioButton1.Location = new System.Drawing.Point(4, -2);
            this.laRadioButton1.Name = "laRadioButton1";
            this.laRadioButton1.Size = new System.Drawing.Size(90, 24);
            this.laRadioButton1.TabIndex = 0;
            this.laRadioButton1.TabStop = true;
            this.laRadioButton1.Text = "特別徴収";
            this.laRadioButton1.UseVisualStyleBackColor = true;
            // 
            // laRadioButton2
            // 
            this.laRadioButton2.Location = new System.Drawing.Point(106, -2);
            this.laRadioButton2.Name = "laRadioButton2";
            this.laRadioButton2.Size = new System.Drawing.Size(90, 24);
            this.laRadioButton2.TabIndex = 1;
            this.laRadioButton2.TabStop = true;
            this.laRadioButton2.Text = "普通徴収";
            this.laRadioButton2.UseVisualStyleBackColor = true;
            // 
            // buttonSearchCancel
            // 
            this.buttonSearchCancel.Enabled = false;
            this.buttonSearchCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSearchCancel.Location = new System.Drawing.Point(616, 248);
            this.buttonSearchCancel.Name = "buttonSearchCancel";
            this.buttonSearchCancel.Size = new System.Drawing.Size(89, 24);
            this.buttonSearchCancel.TabIndex = 19;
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
            this.labelRefine.Location = new System.Drawing.Point(693, 13);
            this.labelRefine.Name = "labelRefine";
            this.labelRefine.Size = new System.Drawing.Size(102, 30);
            this.labelRefine.TabIndex = 2;
            this.labelRefine.Text = "絞込表示中";
            this.labelRefine.UseAppStyling = false;
            this.labelRefine.Visible = false;
            // 
            // laCheckBox2
            // 
            this.laCheckBox2.AutoSize = true;
            this.laCheckBox2.Cell = null;
            this.laCheckBox2.CurrentRecordNum = 0;
            this.laCheckBox2.DataItem = null;
            this.laCheckBox2.Location = new System.Drawing.Point(314, 247);
            this.laCheckBox2.Name = "laCheckBox2";
            this.laCheckBox2.Size = new System.Drawing.Size(180, 17);
            this.laCheckBox2.TabIndex = 20;
            this.laCheckBox2.Text = "翌年繰越時に削除しない";
            this.laCheckBox2.UseVisualStyleBackColor = true;
            // 
            // buttonBulkDeletion
            // 
            this.buttonBulkDeletion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonBulkDeletion.Location = new System.Drawing.Point(616, 98);
            this.buttonBulkDeletion.Name = "buttonBulkDeletion";
            this.buttonBulkDeletion.Size = new System.Drawing.Size(89, 24);
            this.buttonBulkDeletion.TabIndex = 9;
            this.buttonBulkDeletion.Text = "一括削除(&X)";
            this.buttonBulkDeletion.UseVisualStyleBackColor = true;
            this.buttonBulkDeletion.Click += new System.EventHandler(this.buttonBulkDeletion_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonInsert.Location = new System.Drawing.Point(616, 38);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(89, 24);
            this.buttonInsert.TabIndex = 7;
            this.buttonInsert.Text = "挿入(&A)";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // Table_KSYAIN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.ClientSize = new System.Drawing.Size(904, 471);
            this.DefaultFieldNo = "KSYAIN_D_1_C11";
            this.Name = "Table_KSYAIN";
            this.Deactivate += new System.EventHandler(this.Table_KSYAIN_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Table_KSYAIN_FormClosed);
            this.Load += new System.EventHandler(this.Table_KSYAIN_Load);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.laRadioGroup1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
