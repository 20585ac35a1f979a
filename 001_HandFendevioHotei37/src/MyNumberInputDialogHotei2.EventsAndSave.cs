/*
 * Handles navigation, search, CSV export, keyboard shortcuts, the missing-number filter and tab
 * switching for a multi-tab grid dialog, and prepares and logs its save. Tab changes set the
 * shared activeGrid field, which the navigation buttons and the tab-leave check then use. The
 * checkbox handler rebuilds the lists, hides rows that already have a Number, and refreshes each
 * tab's detail view. Saving runs in stages: CalculatePreSave writes each grid row's teiseiKey into
 * its matching source table row and recalculates, MynumberTableSave saves every grid in a fixed
 * order, and After_MynumberTableSave logs each grid against the pre-save table.
 */
using System; 
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Hand.Fendevio;
using Hand.Fendevio.AdditionalCharacter;
using Hand.Fendevio.AppUtil;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Dialog;
using Hand.Fendevio.Lambda.MyNumberInput;
using Hand.Fendevio.Lambda.Output;
using Hand.Fendevio.MahoujinCommon2;
using Hand.Fendevio.Sam;
using Hand.Fendevio.Tool.XtraUtil;

using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Hand.Data.DataMan;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// データ入力フォーム
    /// </summary>
    public partial class MyNumberInputDialogHotei2 : FormMyNumberBase
    {
        #region イベント
   
        /// <summary>
        /// 次へファンクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            // If the active grid's input check fails, the handler returns at once, so neither the
            // row move nor EnableControl runs.
            if (!this.activeGrid.CheckInputData()) return;

            try
            {
                // Tabs are told apart by their caption text. A tab not listed here, such as 基本情報,
                // moves nothing but still reaches EnableControl.
                switch (tabControl1.SelectedTab.Text)
                {
                    case "社員情報":
                        // Moves down only when the current row is not the last one. With 5 rows
                        // and the current index at 3, 4 > 3 and row 4 is selected; at index 4
                        // nothing changes.
                        if (dataGridView1.Rows.Count - 1 > dataGridView1.CurrentRow.Index)
                        {
                            dataGridView1.Rows[dataGridView1.CurrentRow.Index + 1].Cells[0].Selected = true;
                        }
                        break;

                    case "退職所得":
                    case "報酬料金等":
                    case "不動産":
                    case "非居住者（給与等）":
                    case "非居住者（使用料）":
                    case "配当等":
                        // The grid tabs hand row movement to the grid itself through activeGrid,
                        // which tabControl1_SelectedIndexChanged sets.
                        activeGrid.MoveRow(MynumberGrid.MoveType.NextRow);
                        break;
                }
            }
            catch (Exception)
            {
                //legacyのError
            }
            // Runs even after an exception is swallowed, so the button states are still refreshed.
            this.EnableControl();
        }

        /// <summary>
        /// 最終へファンクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLast_Click(object sender, System.EventArgs e)
        {
            // A failed input check keeps the user on the current row and skips EnableControl.
            if (!this.activeGrid.CheckInputData()) return;

            try
            {
                switch (tabControl1.SelectedTab.Text)
                {
                    case "社員情報":
                        // Uses the same not-on-last-row test as buttonNext. When it passes, it
                        // jumps straight to index Count - 1. On the last row the selection already
                        // holds that row.
                        if (dataGridView1.Rows.Count - 1 > dataGridView1.CurrentRow.Index)
                        {
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Selected = true;
                        }
                        break;

                    case "退職所得":
                    case "報酬料金等":
                    case "不動産":
                    case "非居住者（給与等）":
                    case "非居住者（使用料）":
                    case "配当等":
                        // For the grid tabs, MoveType.LastRow lets MynumberGrid decide which row
                        // is last.
                        activeGrid.MoveRow(MynumberGrid.MoveType.LastRow);
                        break;
                }
            }
            catch (Exception)
            {
                //legacyのError
            }
            this.EnableControl();
        }

        private void buttonKensaku_Click(object sender, System.EventArgs e)
        {
            // Shows a fixed message and refreshes the controls. No search is done.
            String MSG = "未実装";
            MessageBox.Show(MSG);
            this.EnableControl();
            return;
        }

        /// <summary>
        /// CSVファンクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCSV_Click(object sender, System.EventArgs e)
        {
            // A read-only data set ends the handler before the CSV dialog opens.
            if (dataManager.CipherD.IsReadOnly) return;


            // The dialog is created with this form as its owner and disposed when it closes,
            // because it is shown modally inside the using block.
            using (var form = new FormMyNumberIO(this))
            {
                // The dialog gets this form's message manager before it is shown.
                form.MessageManKobetu = this.messageManagerKobetu;
                form.ShowDialog();
            }
        }

        private void MyNumberInputDialogHotei2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl shortcuts call the button handlers directly: K first, L previous, M next, R
                // last, F search. Each one gets a new empty EventArgs.
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.K:
                            buttonFirst_Click(sender, new System.EventArgs());
                            break;

                        case Keys.L:
                            buttonPrev_Click(sender, new System.EventArgs());
                            break;

                        case Keys.M:
                            buttonNext_Click(sender, new System.EventArgs());
                            break;

                        case Keys.R:
                            buttonLast_Click(sender, new System.EventArgs());
                            break;

                        case Keys.F:
                            buttonKensaku_Click(sender, new System.EventArgs());
                            break;

                    }
                }

                // Checked apart from the Ctrl block, so F1 opens help whether or not Ctrl is held.
                if (e.KeyCode == Keys.F1)
                {
                    buttonHelp_Click(sender, new System.EventArgs());
                }
            }
            catch (Exception)
            {
                //legacyのError
            }
        }

        /// <summary>
        /// 帳票OK/NGチェック
        /// </summary>
        /// <param name="csvTyohyo_"></param>
        /// <returns></returns>
        public bool IsOutPutData(CSVTyohyo csvTyohyo_)
        {
            // Starts as true, so any CSVTyohyo value not listed below, or an exception, reports
            // the form as outputable.
            bool IsResult = true;

            try
            {
                // Each form kind is tied to its grid. A grid with zero rows gives false, which
                // tells the caller there is nothing to write for that form.
                switch (csvTyohyo_)
                {
                    case CSVTyohyo.社員情報: if (mynumberGrid1.Rows.Count <= 0) IsResult = false; break;
                    case CSVTyohyo.退職所得: if (mynumberGrid4.Rows.Count <= 0) IsResult = false; break;
                    case CSVTyohyo.報酬料金等: if (mynumberGrid5.Rows.Count <= 0) IsResult = false; break;
                    case CSVTyohyo.不動産: if (mynumberGrid6.Rows.Count <= 0) IsResult = false; break;
                    case CSVTyohyo.非居住者_給与等: if (mynumberGrid7.Rows.Count <= 0) IsResult = false; break;
                    case CSVTyohyo.非居住者_使用料: if (mynumberGrid8.Rows.Count <= 0) IsResult = false; break;
                    case CSVTyohyo.配当等: if (mynumberGrid2.Rows.Count <= 0) IsResult = false; break;
                }
            }
            catch (Exception)
            {
                //legacyのError
            }

            return IsResult;
        }

        private void checkBoxInput_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                //未入力者がないとき
                if (checkBoxInput.Checked == true && this.CreateNoInputSyainList().Count == 0 && !this.IsNoInputNumberRow(mynumberGrid2) && !this.IsNoInputNumberRow(mynumberGrid3) && !this.IsNoInputNumberRow(mynumberGrid4) && !this.IsNoInputNumberRow(mynumberGrid5) && !this.IsNoInputNumberRow(mynumberGrid6) && !this.IsNoInputNumberRow(mynumberGrid7) && !this.IsNoInputNumberRow(mynumberGrid8))
                {
                    // The M137 message appears only when the filter is turned on and neither the
                    // employee list nor any grid has a row without a number. The filter is applied
                    // anyway.
                    base.D.MessageMan.MessageShow("M137");
                }
                // The key of the current employee row is kept before the list is rebuilt, so the
                // same employee can be selected again afterwards.
                object currentSyainKey = null;
                if (dataGridView1.CurrentRow != null) currentSyainKey = dataGridView1.CurrentRow.Cells["key"].Value;

                // Rebuilds the employee list and hides its details. Then each grid is filtered by
                // the checkbox state. The employee tab is not filtered through
                // HiddenInputNumberRow.
                this.SetSyainList();
                this.HiddenSyainSyousai();
                this.HiddenInputNumberRow(mynumberGrid2);
                this.HiddenInputNumberRow(mynumberGrid3);
                this.HiddenInputNumberRow(mynumberGrid4);
                this.HiddenInputNumberRow(mynumberGrid5);
                this.HiddenInputNumberRow(mynumberGrid6);
                this.HiddenInputNumberRow(mynumberGrid7);
                this.HiddenInputNumberRow(mynumberGrid8);

                this.EnableControl();
                this.tabControl1.Focus();
                // The tab handler is called directly so that activeGrid and focus match the
                // selected tab after filtering.
                tabControl1_SelectedIndexChanged(this, new System.EventArgs());

                // チェックボックス押下前のレコードを再度選択状態にする
                if (currentSyainKey != null && dataGridView1.Rows.Count > 0)
                {
                    // Finds the first row whose key cell equals the saved key and makes its first
                    // cell current. If no row matches, the selection is left as the rebuild set
                    // it.
                    foreach (DataGridViewRow r in dataGridView1.Rows)
                    {
                        if (r.Cells["key"].Value.Equals(currentSyainKey))
                        {
                            dataGridView1.CurrentCell = r.Cells[0];
                            break;
                        }
                    }
                }

                // With the filter on, every detail label is reset to the Colon value and all the
                // Invalid buttons are disabled. Detail views refresh only for grids that still
                // have an empty Number.
                if (checkBoxInput.Checked == true)
                {
                    this.labelNo.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelMei.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelNo1.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelSyozoku1.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelFuri1.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelMei1.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelTaisyokuDay.Text = MyNumberInputDialogHotei2.Colon;
                    this.label13.Text = MyNumberInputDialogHotei2.Colon;
                    this.label5.Text = MyNumberInputDialogHotei2.Colon;
                    this.label12.Text = MyNumberInputDialogHotei2.Colon;
                    this.label30.Text = MyNumberInputDialogHotei2.Colon;
                    this.label17.Text = MyNumberInputDialogHotei2.Colon;
                    this.label7.Text = MyNumberInputDialogHotei2.Colon;
                    this.label16.Text = MyNumberInputDialogHotei2.Colon;
                    this.label23.Text = MyNumberInputDialogHotei2.Colon;
                    this.label20.Text = MyNumberInputDialogHotei2.Colon;
                    this.label22.Text = MyNumberInputDialogHotei2.Colon;
                    this.label27.Text = MyNumberInputDialogHotei2.Colon;
                    this.label26.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelHifudoNumber.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelHifudoName.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelNo9.Text = MyNumberInputDialogHotei2.Colon;
                    this.labelMei9.Text = MyNumberInputDialogHotei2.Colon;

                    this.buttonInvalidKKIHON.Enabled = false;
                    this.buttonInvalidKSYAIN.Enabled = false;
                    this.buttonInvalidTAISYK.Enabled = false;
                    this.buttonInvalidKJUKYU.Enabled = false;
                    this.buttonInvalidKFUDOU.Enabled = false;
                    this.buttonInvalidHIKYJU.Enabled = false;
                    this.buttonInvalidHIFUDO.Enabled = false;
                    this.buttonInvalidHAITOU.Enabled = false;

                    // Grid 3 is refreshed before the employee list and grid 2 last, the same order
                    // as the else branch below.
                    if (this.IsNoInputNumberRow(mynumberGrid3)) mynumberGrid3_AfterRowActivate(this, new System.EventArgs());
                    // The employee detail refresh is forced at cell (0, 0), and only when some
                    // employee still lacks a number.
                    if (this.CreateNoInputSyainList().Count > 0) dataGridView1_CellEnter(this, new DataGridViewCellEventArgs(0, 0));
                    if (this.IsNoInputNumberRow(mynumberGrid4)) mynumberGrid4_AfterRowActivate(this, new System.EventArgs());
                    if (this.IsNoInputNumberRow(mynumberGrid5)) mynumberGrid5_AfterRowActivate(this, new System.EventArgs());
                    if (this.IsNoInputNumberRow(mynumberGrid6)) mynumberGrid6_AfterRowActivate(this, new System.EventArgs());
                    if (this.IsNoInputNumberRow(mynumberGrid7)) mynumberGrid7_AfterRowActivate(this, new System.EventArgs());
                    if (this.IsNoInputNumberRow(mynumberGrid8)) mynumberGrid8_AfterRowActivate(this, new System.EventArgs());
                    if (this.IsNoInputNumberRow(mynumberGrid2)) mynumberGrid2_AfterRowActivate(this, new System.EventArgs());
                }
                else
                {
                    // With the filter off, every detail view is refreshed without condition, in
                    // the same order.
                    this.mynumberGrid3_AfterRowActivate(this, new System.EventArgs());
                    this.dataGridView1_CellEnter(this, new DataGridViewCellEventArgs(0, 0));
                    this.mynumberGrid4_AfterRowActivate(this, new System.EventArgs());
                    this.mynumberGrid5_AfterRowActivate(this, new System.EventArgs());
                    this.mynumberGrid6_AfterRowActivate(this, new System.EventArgs());
                    this.mynumberGrid7_AfterRowActivate(this, new System.EventArgs());
                    this.mynumberGrid8_AfterRowActivate(this, new System.EventArgs());
                    this.mynumberGrid2_AfterRowActivate(this, new System.EventArgs());
                }
            }
            catch (Exception)
            {
                //legacyのError
            }
        }

        private void tabControl1_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Stops the user from leaving the current tab while the active grid reports an error.
            e.Cancel = this.activeGrid.IsErr;
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Maps the caption of the selected tab to its grid, focuses it and stores it in
                // activeGrid. The navigation and tab-leave handlers all read that field. An
                // unknown caption leaves activeGrid as it was.
                switch (tabControl1.SelectedTab.Text)
                {
                    case "基本情報":
                        mynumberGrid3.SetFocus();
                        activeGrid = mynumberGrid3;
                        break;

                    case "社員情報":
                        mynumberGrid1.SetFocus();
                        activeGrid = mynumberGrid1;
                        break;

                    case "退職所得":
                        mynumberGrid4.SetFocus();
                        activeGrid = mynumberGrid4;
                        break;

                    case "報酬料金等":
                        mynumberGrid5.SetFocus();
                        activeGrid = mynumberGrid5;
                        break;

                    case "不動産":
                        mynumberGrid6.SetFocus();
                        activeGrid = mynumberGrid6;
                        break;

                    case "非居住者（給与等）":
                        mynumberGrid7.SetFocus();
                        activeGrid = mynumberGrid7;
                        break;

                    case "非居住者（使用料）":
                        mynumberGrid8.SetFocus();
                        activeGrid = mynumberGrid8;
                        break;

                    case "配当等":
                        mynumberGrid2.SetFocus();
                        activeGrid = mynumberGrid2;
                        break;
                }
            }
            catch (Exception)
            {
                //legacyのError
            }
            this.EnableControl();
        }

        #endregion

        #region メソッド

        // 「個人番号未入力の有無」を返します。true：個人番号が1件でも未入力の行があった、false：個人番号が全件で入力されている
        private bool IsNoInputNumberRow(MynumberGrid grid_)
        {
            // Stops at the first row whose Number cell text is empty and returns true. No rows, or
            // no empty Number, gives false. An exception gives false, because the flag is set only
            // just before the break.
            bool isNoInputNumber = false;
            try
            {
                for (Int32 i = 0; i < grid_.Rows.Count; i++)
                {
                    if (grid_.Rows[i].Cells["Number"].Value.ToString() == "")
                    {
                        isNoInputNumber = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                //legacyのError
            }
            return isNoInputNumber;
        }
        // 「選択時未入力行を表示する」を押したときに、入力がある行は表示しない
        private void HiddenInputNumberRow(MynumberGrid grid_)
        {
            try
            {
                // The first pass hides every row, so the second pass only has to decide which rows
                // to show again.
                for (Int32 i = 0; i < grid_.Rows.Count; i++)
                {
                    grid_.Rows[i].Hidden = true;
                }
                for (Int32 i = 0; i < grid_.Rows.Count; i++)
                {
                    // With the filter on, only rows with an empty Number are shown again; with it
                    // off, all rows are. For example, Numbers "", "123", "" show rows 0 and 2.
                    if (checkBoxInput.Checked == true)
                    {
                        if (grid_.Rows[i].Cells["Number"].Value.ToString() == "")
                        {
                            grid_.Rows[i].Hidden = false;
                        }
                    }
                    else
                    {
                        grid_.Rows[i].Hidden = false;
                    }
                }

                // Activates the first visible row in the column of the current active cell and
                // enters edit mode. If there is no active cell, edit mode is still requested but
                // no cell is moved.
                for (Int32 i = 0; i < grid_.Rows.Count; i++)
                {
                    if (!grid_.Rows[i].Hidden)
                    {
                        if (grid_.ActiveCell != null)
                        {
                            grid_.Rows[i].Cells[grid_.ActiveCell.Column.Key].Activate();
                        }
                        grid_.PerformAction(UltraGridAction.EnterEditMode);
                        break;
                    }
                }
                grid_.SetFocus();
            }
            catch (Exception)
            {
                //legacyのError
            }
        }

        // グリッド行にマスタの値を設定する
        private void SetGridSub(UltraDataRow gridRow_, DataRow masterRow_, String key_)
        {
            try
            {
                // With no master row, the grid row gets the given key with an empty Number, no
                // DeleteDay and an empty Bikou.
                if (masterRow_ == null)
                {
                    gridRow_["Key"] = key_;
                    gridRow_["Number"] = "";
                    gridRow_["DeleteDay"] = null;
                    gridRow_["Bikou"] = "";
                }
                else
                {
                    // A master row replaces the key with its mynumber_id, so the key_ argument is
                    // ignored in this branch.
                    gridRow_["Key"] = masterRow_["mynumber_id"].ToString();
                    gridRow_["Number"] = masterRow_["mynumber"].ToString();
                    DateTime deleteDay;
                    // delete_date is parsed from its text. An empty or unparseable value, such as
                    // "", sets DeleteDay to null instead of throwing.
                    if (DateTime.TryParse(masterRow_["delete_date"].ToString(), out deleteDay))
                    {
                        gridRow_["DeleteDay"] = deleteDay;
                    }
                    else
                    {
                        gridRow_["DeleteDay"] = null;
                    }
                    gridRow_["Bikou"] = masterRow_["bikou"].ToString();
                }
            }
            catch (Exception)
            {
                //legacyのError
            }
        }

        /// <summary>
        /// 「再計算⇒保存」イベント
        /// </summary>

        protected override void MynumberTableSave()
        {
            // One counter starting at 1 is passed by reference through all eight calls, so any
            // change one call makes carries into the next in this fixed tab order.
            Int32 SeiriIndex = 1;
            this.SaveSub(mynumberGrid3, "基本情報", ref SeiriIndex);
            this.SaveSub(mynumberGrid1, "社員情報", ref SeiriIndex);
            this.SaveSub(mynumberGrid4, "退職所得", ref SeiriIndex);
            this.SaveSub(mynumberGrid5, "報酬料金等", ref SeiriIndex);
            this.SaveSub(mynumberGrid6, "不動産", ref SeiriIndex);
            this.SaveSub(mynumberGrid7, "非居住者（給与等）", ref SeiriIndex);
            this.SaveSub(mynumberGrid8, "非居住者（使用料）", ref SeiriIndex);
            this.SaveSub(mynumberGrid2, "配当等", ref SeiriIndex);
        }

        protected override void CalculatePreSave()
        {
            // Data manager events are turned off while the rows are written, and turned back on
            // only after the full recalculation.
            dataManager.InvokeEvent = false;

            // Every row writes to the same single field, so with more than one row the last row's
            // teiseiKey is what stays.
            for (Int32 inumGyo = 0; inumGyo < mynumberGrid3.Uds.Rows.Count; inumGyo++)
            {
                dataManager["KKIHON_T_3_1_3"].SS = mynumberGrid3.Uds.Rows[inumGyo].GetCellValue("teiseiKey").ToString();
            }

            for (Int32 inumGyo = 0; inumGyo < mynumberGrid1.Uds.Rows.Count; inumGyo++)
            {
                // Rows whose ViewIndex equals viewIndexOfDependentsInColumnD are skipped and write
                // nothing.
                if (mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("ViewIndex").ToString() != viewIndexOfDependentsInColumnD)
                {
                    // An empty SubKey sends the value to column C36 of the KSYAIN1 row whose
                    // VIEWIDX equals the grid's srcVIEWIDX. Only the first match is written.
                    if (mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("SubKey").ToString() == "")
                    {
                        DataRow[] C36 = dataManager.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = '{0}'", mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("srcVIEWIDX").ToString()));
                        if (C36.Length >= 1)
                        {
                            C36[0].BeginEdit();
                            C36[0]["C36"] = mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("teiseiKey").ToString();
                            C36[0].EndEdit();
                        }
                    }
                    else if (dataManager.T.Tables["KOBETU2"].Columns.Contains(mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("mynumColumn").ToString()))
                    {
                        DataRow[] C_ = dataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("srcVIEWIDX").ToString()));
                        if (C_.Length >= 1)
                        {
                            // The first character is dropped and the rest is read as an integer.
                            // Most values get 3 added, 1502 gets 4 and 1916 gets 1. For example,
                            // "C1502" is written to C1506, "C1916" to C1917 and "C100" to C103.
                            Int32 i = Convert.ToInt32(mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("mynumColumn").ToString().Remove(0, 1));
                            switch (i)
                            {
                                case 1502:
                                    i = i + 4; break;
                                case 1916:
                                    i = i + 1; break;
                                default:
                                    i = i + 3; break;
                            }
                            C_[0].BeginEdit();
                            C_[0]["C" + i] = mynumberGrid1.Uds.Rows[inumGyo].GetCellValue("teiseiKey").ToString();
                            C_[0].EndEdit();
                        }
                    }
                }
            }

            // Each remaining grid writes its teiseiKey into its own table and column through
            // SetTeiseiKey.
            this.SetTeiseiKey(mynumberGrid4, "TAISYK1", "C181");
            this.SetTeiseiKey(mynumberGrid5, "KJUKYU1", "C23");
            this.SetTeiseiKey(mynumberGrid6, "KFUDOU1", "C19");
            this.SetTeiseiKey(mynumberGrid7, "HIKYJU1", "C185");
            this.SetTeiseiKey(mynumberGrid8, "HIFUDO1", "C176");
            this.SetTeiseiKey(mynumberGrid2, "HAITOU1", "C149");

            #region 法定_社員抹消

            //法定_社員抹消
            if (unityMynumberInfoList.Count > 0)
            {
                // Each entry's tab name chooses a table. Employee entries with an empty SubKey go
                // to KSYAIN1 and the rest to KOBETU2. Names that match no case, such as 基本情報, are
                // skipped by continue.
                for (int i = 0; i < unityMynumberInfoList.Count; i++)
                {
                    var info = unityMynumberInfoList[i];

                    string tableName = string.Empty;

                    switch (info.TableName)
                    {
                        case "社員情報":
                            tableName = info.SubKey == string.Empty ? "KSYAIN1" : "KOBETU2";
                            break;

                        case "退職所得": tableName = "TAISYK1"; break;
                        case "報酬料金等": tableName = "KJUKYU1"; break;
                        case "不動産": tableName = "KFUDOU1"; break;
                        case "非居住者（給与等）": tableName = "HIKYJU1"; break;
                        case "非居住者（使用料）": tableName = "HIFUDO1"; break;
                        case "配当等": tableName = "HAITOU1"; break;
                        default: continue;
                    }

                    // Matching rows are sorted by VIEWIDX, and only the first one gets the entry's
                    // Key in the column named by FieldNo.
                    var rows = dataManager.T.Tables[tableName].Select(String.Format("VIEWIDX = '{0}'", info.SrcViewIdx), "VIEWIDX");
                    if (rows.Length > 0)
                    {
                        rows[0].BeginEdit();
                        rows[0][info.FieldNo] = info.Key;
                        rows[0].EndEdit();
                    }
                }
            }

            #endregion

            // 再計算
            CalculateMain.AllExecute(this.dataManager, new System.EventArgs());

            dataManager.InvokeEvent = true;
        }

        //保存データ書込み
        private void SetTeiseiKey(MynumberGrid grid_, String tableName_, String teiseiColumn_)
        {
            // For each grid row, the first table row whose VIEWIDX equals the grid's srcVIEWIDX
            // gets the grid's teiseiKey in the given column. Grid rows with no match are skipped.
            for (Int32 inumGyo = 0; inumGyo < grid_.Uds.Rows.Count; inumGyo++)
            {
                DataRow[] r = dataManager.T.Tables[tableName_].Select(String.Format("VIEWIDX = '{0}'", grid_.Uds.Rows[inumGyo].GetCellValue("srcVIEWIDX").ToString()));
                if (r.Length >= 1)
                {
                    r[0].BeginEdit();
                    r[0][teiseiColumn_] = grid_.Uds.Rows[inumGyo].GetCellValue("teiseiKey").ToString();
                    r[0].EndEdit();
                }
            }
        }

        protected override void After_MynumberTableSave(DataTable BeforeSave_)
        {
            // Each grid's data source is logged against the same pre-save table, tagged with its
            // tab caption, in the order the save used.
            this.WriteLogCall(BeforeSave_, mynumberGrid3.Uds, "基本情報");
            this.WriteLogCall(BeforeSave_, mynumberGrid1.Uds, "社員情報");
            this.WriteLogCall(BeforeSave_, mynumberGrid4.Uds, "退職所得");
            this.WriteLogCall(BeforeSave_, mynumberGrid5.Uds, "報酬料金等");
            this.WriteLogCall(BeforeSave_, mynumberGrid6.Uds, "不動産");
            this.WriteLogCall(BeforeSave_, mynumberGrid7.Uds, "非居住者（給与等）");
            this.WriteLogCall(BeforeSave_, mynumberGrid8.Uds, "非居住者（使用料）");
            this.WriteLogCall(BeforeSave_, mynumberGrid2.Uds, "配当等");
        }
        #endregion
    }


}
