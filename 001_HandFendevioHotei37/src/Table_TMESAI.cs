/*
 * Shows KOBETU1 rows in a grid for one month index from 0 to 17. Changing the index rebinds the
 * grid's cells to other table columns. The month index picks a row of FieldNoFootParts. The change
 * handler then rewrites each cell's field name, its previous and next move links, the footer's
 * TMESAI field names and the enabled state of the toolbar buttons. A copy command fills the chosen
 * month's columns from the previous month, or from C341 to C344 for the first month, then forces
 * recalculation and reruns the warning checks on every row. Calculation hooks on C155 to C159 set
 * flag columns before a change and show caution messages after one, with D.InvokeEvent switched
 * off during bulk writes and switched back on afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using System.Data;
using ValueType = Hand.Fendevio.Lambda.Controls.ValueType;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 月別勤務状態クラス
    /// </summary>
    public class Table_TMESAI : FormMDIBase
    {
        /// <summary>テーブル毎のフィールド名の頭部分</summary>
        private const string FieldNoHeadParts = "KOBETU_D_1_";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Grid whose meisai cell positions 0 to 7 line up with the eight columns of
        /// FieldNoFootParts; its footer cells are renamed per month by the change handler.
        /// </summary>
        private RowList rowList1;
        private laTextBox laTextBox1;
        private laTextBox laTextBox2;
        /// <summary>
        /// Month selector and navigation buttons; their handlers are attached only in the
        /// DataManager constructor.
        /// </summary>
        public ToolBarDataSelect4 toolBarDataSelect41;

        #region 月別の足分フィールド名
        /// <summary>
        /// Row r holds the names for month index r, and column c holds the name for meisai cell c.
        /// A cell's field name is FieldNoHeadParts plus that entry. Columns 0 and 1 are the same in
        /// every row, and the change handler never rewrites them. Copy uses columns 2, 3, 5 and 7
        /// directly as KOBETU1 column names. Rows 0 to 12 hold "C2" in column 6, the cell the
        /// handler makes protected text for those indexes. Example: index 13 binds cell 2 to
        /// KOBETU_D_1_C155.
        /// </summary>
        private string[,] FieldNoFootParts = new string[18, 8]
        { {"C11", "C14", "C141", "C161", "C191", "C211", "C2", "C231"},
 {"C11", "C14", "C142", "C162", "C192", "C212", "C2", "C232"},
 {"C11", "C14", "C143", "C163", "C193", "C213", "C2", "C233"},
 {"C11", "C14", "C144", "C164", "C194", "C214", "C2", "C234"},
 {"C11", "C14", "C145", "C165", "C195", "C215", "C2", "C235"},
 {"C11", "C14", "C146", "C166", "C196", "C216", "C2", "C236"},
 {"C11", "C14", "C147", "C167", "C197", "C217", "C2", "C237"},
 {"C11", "C14", "C148", "C168", "C198", "C218", "C2", "C238"},
 {"C11", "C14", "C149", "C169", "C199", "C219", "C2", "C239"},
 {"C11", "C14", "C150", "C170", "C200", "C220", "C2", "C240"},
 {"C11", "C14", "C151", "C171", "C201", "C221", "C2", "C241"},
 {"C11", "C14", "C152", "C172", "C202", "C222", "C2", "C242"},
 {"C11", "C14", "C153", "C173", "C203", "C223", "C2", "C243"},
 {"C11", "C14", "C155", "C175", "C205", "C224", "C251", "C245"},
 {"C11", "C14", "C156", "C176", "C206", "C225", "C252", "C246"},
 {"C11", "C14", "C157", "C177", "C207", "C226", "C253", "C247"},
 {"C11", "C14", "C158", "C178", "C208", "C227", "C254", "C248"},
 {"C11", "C14", "C159", "C179", "C209", "C228", "C255", "C249"        } };
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Table_TMESAI()
        {
            // Creates the grid, toolbar and cells from resources; the DataManager constructor
            // chains here first, so these controls exist before it subscribes to them.
            InitializeComponent();
        }

        /// <summary>
        /// データ管理を指定したコンストラクタ
        /// </summary>
        /// <param name="dataManager_">データ管理</param>
        public Table_TMESAI(DataManager dataManager_)
            : this()
        {
            // A form built with the parameterless constructor gets none of the toolbar handlers
            // below.
            D = dataManager_;
            
            this.toolBarDataSelect41.buttonGensenCopy.Visible = false;

            this.toolBarDataSelect41.buttonBeforeMonth.Click += new EventHandler(buttonBeforeMonth_Click);
            this.toolBarDataSelect41.buttonNextMonth.Click += new EventHandler(buttonNextMonth_Click);
            this.toolBarDataSelect41.buttonZengetsuCopy.Click += new EventHandler(buttonZengetsuCopy_Click);
            this.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndexChanged += new EventHandler(comboBoxSyoriTuki_SelectedIndexChanged);
            this.toolBarDataSelect41.comboBoxSyoriTuki.KeyDown += new KeyEventHandler(comboBoxSyoriTuki_KeyDown);

            // Sets the buttons for whatever index the selector starts on, since no selection
            // change has run yet.
            EnabledControl();
        }
        #endregion

        #region comboBoxSyoriTuki_SelectedIndexChanged 処理月選択変更時
        /// <summary>
        /// 処理月選択変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxSyoriTuki_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The active field is read before the cells are renamed, so its column position can be
            // found and focus restored to the same column in the new month.
            string fno = this.GetActiveFldNo();
            int index = 0;

            try
            {
                SuspendLayout();

                // 入力モード時は、フォーカスを抜ける
                if (this.Row.Editor != null)
                {
                    (this.Row.Editor as IInputCompo).LeaveCell();
                }

                // If the active field is not a meisai cell, index stays 0 and focus later goes to
                // cell 0.
                for (int i = 0; i < rowList1.meisai.Cells.Count; i++)
                {
                    if (rowList1.meisai.Cells[i].FieldName == fno)
                    {
                        index = i;
                        break;
                    }
                }

                // Used as the FieldNoFootParts row, so it must stay from 0 to 17.
                byte syori = (byte)toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex;

                Cell c;
                // Each cell from position 2 on gets the new month's column and links to its
                // neighbours. Cell 2 has no previous link and the last cell no next link. Example:
                // index 13 with i = 2 gives FieldName KOBETU_D_1_C155, MovePrev empty and MoveNext
                // KOBETU_D_1_C175. The column i must stay below 8, the table's width.
                for (int i = 2; i < rowList1.meisai.Cells.Count; i++)
                {
                    c = rowList1.meisai.Cells[i];

                    c.FieldName = FieldNoHeadParts + FieldNoFootParts[syori, i];
                    c.MovePrev = i == 2 ? "" : FieldNoHeadParts + FieldNoFootParts[syori, i - 1];
                    c.MoveNext = i == rowList1.meisai.Cells.Count - 1 ? "" : FieldNoHeadParts + FieldNoFootParts[syori, i + 1];
                }

                // 支給対象の場合
                c = rowList1.meisai.Cells[6];
                // Indexes 0 to 12 make cell 6 protected text and take it out of the move chain
                // by linking cell 5 directly to cell 7. From 13 up it is an editable number, and
                // cells 5 and 7 link through it.
                if (syori < 13)
                {
                    c.Attribute = FieldAttribute.Protect;
                    c.ValueType = ValueType.String;
                    rowList1.meisai.Cells[5].MoveNext = rowList1.meisai.Cells[7].FieldName;
                    rowList1.meisai.Cells[7].MovePrev = rowList1.meisai.Cells[5].FieldName;
                }
                else
                {
                    c.Attribute = FieldAttribute.Input;
                    c.ValueType = ValueType.Num;
                    rowList1.meisai.Cells[5].MoveNext = rowList1.meisai.Cells[6].FieldName;
                    rowList1.meisai.Cells[7].MovePrev = rowList1.meisai.Cells[6].FieldName;
                }

                // Footer names use the 1-based month number, unlike the 0-based row index above.
                syori = (byte)(toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex + 1);
                for (int i = 0; i < rowList1.footer.Cells.Count; i++)
                {
                    c = rowList1.footer.Cells[i];
                    // Keeps the fifth underscore-separated part and replaces the month number, so
                    // the name keeps its shape for the next change. Example: index 2 turns
                    // TMESAI_T_1_1_X into TMESAI_T_1_3_X.
                    c.FieldName = "TMESAI_T_1_" + syori.ToString() + "_" + c.FieldName.Split('_')[4];
                }
            }
            catch (Exception ex)
            {
                // Any exception in the rebinding ends the try early; it is only reported, and the
                // steps below still run.
                HoteiUtility.DebugMessageShow(ex.ToString());// エラー出力用             
            }

            this.ResumeLayout();

            EnabledControl();

            // Returns focus to the remembered column position, now under the new month's field
            // name, on the current row.
            MoveFieldNo(rowList1.meisai.Cells[index].FieldName, this.GetActiveRowIndex());

            ReDraw();
        }
        #endregion

        #region EnabledControl コントロールの有効無効を変えたりする
        /// <summary>
        /// コントロールの有効無効を変えたりする
        /// </summary>
        private void EnabledControl()
        {
            try
            {
                // Compared as text, so this disables copying from the previous month exactly for
                // indexes 13 to 17.
                string kCdWA = toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex.ToString();
                if (kCdWA == "13" || kCdWA == "14" || kCdWA == "15" || kCdWA == "16" || kCdWA == "17")
                    this.toolBarDataSelect41.buttonZengetsuCopy.Enabled = false;
                else
                    this.toolBarDataSelect41.buttonZengetsuCopy.Enabled = true;

                // These states treat 0 as the first index and 17 as the last, matching the 18 rows
                // of FieldNoFootParts.
                this.toolBarDataSelect41.buttonBeforeMonth.Enabled = this.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex != 0;
                this.toolBarDataSelect41.buttonNextMonth.Enabled = !(this.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex == 17);
            }
            catch
            {
            }
        }
        #endregion

        #region Copy 行全体をコピーする
        /// <summary>
        /// 行全体をコピーする
        /// </summary>
        private void Copy(bool[] isCopy_)
        {
            // Events stay off while many cells are written. The catch swallows any write error, so
            // they are always turned back on below.
            D.InvokeEvent = false;
            try
            {
                DataRow[] rows = D.T.Tables["KOBETU1"].Select();
                int index = toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex;

                // In this branch the source is C341 to C344 and not a previous month. The four
                // flags select table columns 2, 3, 5 and 7 of the month's row in FieldNoFootParts.
                if (index == 0 || (index == 1 && D["TMESAI_T_1_1_1"].C == 0)) // 4月、5月(4月が処理なしの場合)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        // The typed row gives direct access to C341 to C344. Example: index 0
                        // copies C341 to C141, C342 to C161, C343 to C211 and C344 to C231.
                        DB.KOBETU1Row row = rows[i] as DB.KOBETU1Row;
                        row.BeginEdit();
                        if (isCopy_[0])
                            row[FieldNoFootParts[index, 2]] = row.C341;
                        if (isCopy_[1])
                            row[FieldNoFootParts[index, 3]] = row.C342;
                        if (isCopy_[2])
                            row[FieldNoFootParts[index, 5]] = row.C343;
                        if (isCopy_[3])
                            row[FieldNoFootParts[index, 7]] = row.C344;

                        row.EndEdit();
                    }
                }
                else
                {
                    // Copies the same four columns from the previous row of the table. Example:
                    // index 3 copies C143 to C144, C163 to C164, C213 to C214 and C233 to C234.
                    for (int i = 0; i < rows.Length; i++)
                    {
                        DataRow row = rows[i];
                        row.BeginEdit();
                        if (isCopy_[0])
                            row[FieldNoFootParts[index, 2]] = row[FieldNoFootParts[index - 1, 2]];
                        if (isCopy_[1])
                            row[FieldNoFootParts[index, 3]] = row[FieldNoFootParts[index - 1, 3]];
                        if (isCopy_[2])
                            row[FieldNoFootParts[index, 5]] = row[FieldNoFootParts[index - 1, 5]];
                        if (isCopy_[3])
                            row[FieldNoFootParts[index, 7]] = row[FieldNoFootParts[index - 1, 7]];

                        row.EndEdit();
                    }
                }
            }
            catch
            { }
            D.InvokeEvent = true;
        }

        #endregion

        /// <summary>
        /// 前月
        /// </summary>
        private void buttonBeforeMonth_Click(object sender, EventArgs e)
        {
            if (toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex > 0)
            {
                // The change handler is then called directly, so the cells are rebound to the new
                // index.
                toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex--;
                comboBoxSyoriTuki_SelectedIndexChanged(sender, null);
            }
        }

        /// <summary>
        /// 翌月
        /// </summary>
        private void buttonNextMonth_Click(object sender, EventArgs e)
        {
            // Bounded by the selector's item count rather than by index 17.
            if (toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex + 1 < toolBarDataSelect41.comboBoxSyoriTuki.Items.Count)
            {
                toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex++;
                comboBoxSyoriTuki_SelectedIndexChanged(sender, null);
            }
        }

        /// <summary>
        /// 前月複写
        /// </summary>
        private void buttonZengetsuCopy_Click(object sender, EventArgs e)
        {
            // 処理なしの場合
            if (toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex == 1 &&
                D["TMESAI_T_1_1_1"].C == 0 &&
                D.MessageManKobetu.MessageShow("HOTEI171") != "OK")
            {
                // Stops when the second month is chosen, index 0's footer field TMESAI_T_1_1_1 is
                // zero and the user does not answer OK to HOTEI171.
                return;
            }

            // 入力モード時は、フォーカスを抜ける
            if (this.Row.Editor != null)
            {
                (this.Row.Editor as IInputCompo).LeaveCell();
            }

            // The dialog's four check boxes choose which columns Copy fills. Nothing is written
            // when the dialog is not confirmed or the data is read-only.
            using(FormCopyLastMonth2 f = new FormCopyLastMonth2(D))
            { 
                if(f.ShowDialog() == DialogResult.OK && D.IsReadOnly == false)
                {
                    Copy(new bool[] {f.checkBox2.Checked, f.checkBox3.Checked, f.checkBox4.Checked, f.checkBox5.Checked});
                    
                    // Passes the first six characters of the form's Name as the calculation
                    // target.
                    this.D.ForcedInvokeCalculate(Name.Substring(0, 6)); // 計算が最後まで動いてくれないので

                    D.Modified = true;
                    ReDraw();
                    MoveFieldNo(GetActiveFldNo(), 0); // フォーカス位置を変えないといけないので

                    // Reruns the warning checks over every row, because Copy wrote to every
                    // KOBETU1 row.
                    InputKafuCheckCopy();
                }
            }
        }

        /// <summary>
        /// データベースの情報を再描画する
        /// </summary>
        public override void DBReDraw()
        {
            // With an empty filter, every KOBETU1 row becomes a grid row, ordered by C1.
            rowList1.meisai.DataRows = D.T.Tables["KOBETU1"].Select("", "C1");
        }

        /// <summary>
        /// このフォームが持つ入力カーソルオブジェクトの情報を返す
        /// </summary>
        /// <returns>入力カーソルの編集情報</returns>
        protected override RowEditState ChangeRowEditStateEx()
        {
            // Returns a new default RowEditState; this form adds no editing state of its own.
            return new RowEditState();
        }

        public override void RowAdd(int index_, string tableId_, string fieldNo_)
        {
            
        }

        /// <summary>
        /// ウインドウが最初にアクティブにされたときのイベント
        /// </summary>
        private void Table_TMESAI_Shown(object sender, EventArgs e)
        {
            try
            {
                // Initial keyboard focus goes to the month selector; any exception is ignored.
                toolBarDataSelect41.comboBoxSyoriTuki.Focus();
            }
            catch
            {
            }
         
        }

        /// <summary>
        /// 処理月選択の上でキーが押されたとき
        /// </summary>
        public void comboBoxSyoriTuki_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Tab || e.KeyData == Keys.Return)
                {
                    // Tab or Return leaves the selector and moves to the active field on row 0.
                    MoveFieldNo(GetActiveFldNo(), 0);
                }
                else if (e.KeyCode == Keys.Down ||
                    e.KeyCode == Keys.Up ||
                    e.KeyCode == Keys.Left ||
                    e.KeyCode == Keys.Right)
                {

                    // Arrow keys are marked handled, and the layout is reapplied for the index the
                    // selector now shows.
                    e.Handled = true;
                    comboBoxSyoriTuki_SelectedIndexChanged(sender, null);
                }
            }
            catch
            {
            }
        }
        #region 取得値運用方法
        /// <summary>
        /// セルの計算が終わったら呼ばれるメソッド
        /// </summary>
        public override void FormMDIBase_CalculatedCell(string fno_)
        {
            base.FormMDIBase_CalculatedCell(fno_);
            // The casts below expect a decimal in the changed column, a byte in A_C114 to A_C118
            // and an int in C114 to C118.
            DataRow row = GetActiveRow();

            // 取得区分コードが1～3、10～15、20～23、30、32の時、
            // 取得日数が入力されていない場合
            InputKafuCheck();

            // 支給対象がブランクで支給日が入力されている
            if (fno_ == "KOBETU_D_1_C155" ||
                fno_ == "KOBETU_D_1_C156" ||
                fno_ == "KOBETU_D_1_C157" ||
                fno_ == "KOBETU_D_1_C158" ||
                fno_ == "KOBETU_D_1_C159")
            {
                string mei = Utility.GetColumnName(fno_);
                // Maps C155 to C159 onto 0 to 4. Example: KOBETU_D_1_C157 gives mei C157, index 2,
                // strKihonC C116 and strKihonC2 KKIHON_T_2_3_3.
                int index = int.Parse(mei.Substring(1, 3)) - 155;

                string strKihonC = string.Format("C{0}", 114 + index);

                byte koyo = (byte)row["A_" + strKihonC];

                // 支給日
                string strKihonC2 = string.Format("KKIHON_T_2_3_{0}", 1 + index);

                // The cautions run only when the changed column holds a non-zero value.
                if ((decimal)row[mei] != 0)
                {
                    FormMain f = MdiParent as FormMain;

                    // 支給日が入力されていて、
                    // 支給対象がブランクで
                    if (f._isCautionBrankShikyubi1 &&
                        (koyo == 0 || koyo == 4)) // 雇用形態が正社員や時給でないと意味がない
                    {
                        // HOTEI123 is shown with detail display forced on, and the earlier setting
                        // is restored afterwards. Once the message's check is ticked, the caution
                        // flag turns off and this message stops appearing.
                        if (D[strKihonC2].I == 0)
                        {
                            bool flg = D.MessageManKobetu.IsDetailMessageDisp;
                            D.MessageManKobetu.IsDetailMessageDisp = true;
                            string retValue = D.MessageManKobetu.MessageShow("HOTEI123");
                            f._isCautionBrankShikyubi1 = !D.MessageManKobetu.MessageCheck;
                            D.MessageManKobetu.IsDetailMessageDisp = flg;

                            // Yes opens the KKIHON form if it is not yet a child, or hides and
                            // reshows the existing one. It then selects that form's second tab and
                            // moves to the matching KKIHON field.
                            if (retValue == "Yes")
                            {
                                Table_KKIHON f2 = f.SearchChildForm("KKIHON_KIHON") as Table_KKIHON;
                                if (f2 == null)
                                {
                                    f.MDIFormShow("KKIHON", f.TOP_MENU_DATA[0, 0], f.TOP_MENU_DATA[0, 1]);
                                    f2 = f.SearchChildForm("KKIHON_KIHON") as Table_KKIHON;
                                }
                                else
                                {
                                    f2.Visible = false;
                                    f2.Visible = true;
                                }
                                f2.tabControl1.SelectedIndex = 1;
                                f2.MoveFieldNo(strKihonC2);
                                (f2.Row.Editor as Control)?.Select();
                            }
                            // After HOTEI123 has been shown, the HOTEI124 check is skipped for
                            // this change, whatever the answer.
                            return;
                        }
                    }
					// 支給日が未入力かつ支給対象コードが3支給無しの場合のチェック
                    if (f._isCautionBrankShikyubi2 &&
                        (int)row[strKihonC] == 0 &&
                        (byte)row["A_" + strKihonC] == 3)
                    {
                        // Fires when C114 to C118 is zero and its A_ code is 3; the second caution
                        // flag clears the same way as the first.
                        D.MessageManKobetu.MessageShow("HOTEI124");
                        f._isCautionBrankShikyubi2 = !D.MessageManKobetu.MessageCheck;
                    }
                }
            }
        }

        public void InputKafuCheck()
        {
            // Events are off only during the checks on the KOBETU2 and KOBETU5 rows that share the
            // active row's VIEWIDX.
            D.InvokeEvent = false;

            bool flg = false;
            bool flg2 = false;
            try
            {
                DataRow[] t2 = D.T.Tables["KOBETU2"].Select("VIEWIDX = " + GetActiveRow()["VIEWIDX"].ToString(), "");
                DataRow[] t5 = D.T.Tables["KOBETU5"].Select("VIEWIDX = " + GetActiveRow()["VIEWIDX"].ToString(), "");

                // This per-row version passes true; InputKafuCheckCopy passes false over every
                // row.
                flg = Table_KOBETU.InputKafuCheckExecute(t2, t5, D, true);
                flg2 = Table_KOBETU.InputKinroCheckExecute(t2, t5, D, true);
            }
            catch
            {
            }

            D.InvokeEvent = true;

            // A forced KOBETU recalculation follows only when either check returns true.
            if (flg || flg2) D.ForcedInvokeCalculate("KOBETU");

            // 警告マークを更新
            try
            {
                this.MdiParentForm.RedrawMDIChildren(); // 警告アラームを再描画する
            }
            catch
            {
            }
        }

        public void InputKafuCheckCopy()
        {
            D.InvokeEvent = false;

            bool flg = false;
            bool flg2 = false;
            try
            {
                // Takes every KOBETU2 and KOBETU5 row ordered by VIEWIDX, matching Copy's writes
                // to every row.
                DataRow[] t2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");
                DataRow[] t5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");

                flg = Table_KOBETU.InputKafuCheckExecute(t2, t5, D, false);
                flg2 = Table_KOBETU.InputKinroCheckExecute(t2, t5, D, false);
            }
            catch
            {
            }

            D.InvokeEvent = true;

            if (flg || flg2) D.ForcedInvokeCalculate("KOBETU");

            // 警告マークを更新
            try
            {
                this.MdiParentForm.RedrawMDIChildren(); // 警告アラームを再描画する
            }
            catch
            {
            }
        }
        /// <summary>
        /// 計算直前に
        /// </summary>
        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            base.FormMDIBase_BeforeCalculate(e);

            string fno = e.FNo;

            // 取得日数
            if (fno == "KOBETU_D_1_C155" ||
                fno == "KOBETU_D_1_C156" ||
                fno == "KOBETU_D_1_C157" ||
                fno == "KOBETU_D_1_C158" ||
                fno == "KOBETU_D_1_C159")
            {
                // Only a non-zero incoming value for C155 to C159 can set a flag.
                if (e.Value != "0")
                {
                    D.InvokeEvent = false;
                    try
                    {
                        DataRow row = GetActiveRow();

                        // 取得日数がブランクの場合
                        string mei = Utility.GetColumnName(e.FNo);
                        // The stored value is read from the row, separately from e.Value. So a
                        // flag is set only when the column holds zero and a non-zero value is
                        // arriving.
                        if ((decimal)row[mei] == 0)
                        {
                            // 社員の処理制御1が1:常にする場合
                            DataRow[] rows = D.T.Tables["KSYAIN1"].Select("C1 = " + row["VIEWIDX"].ToString(), "VIEWIDX");
                            if (rows.Length != 0 && rows[0]["C20"].ToString() == "1") 
                            {
                                switch (mei)
                                {
                                    case "C155": row["C311"] = 1; break;
                                    case "C156": row["C312"] = 1; break;
                                    case "C157": row["C313"] = 1; break;
                                    case "C158": row["C314"] = 1; break;
                                    case "C159": row["C315"] = 1; break;
                                }
                            }
                        }
                    }
                    catch { }

                    // Turned back on after the catch, so an error in the lookup still restores
                    // events.
                    D.InvokeEvent = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// DPIに合わせてサイズを変更
        /// </summary>
        public override void DPISizeChange()
        {
            base.DPISizeChange();

            // The width is fixed at 680 and scaled for the DPI of this window's handle.
            Width = Utility.AdjustDPI(this.Handle, 680);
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
        /// Designer layout: eight meisai cells, matching the eight columns of FieldNoFootParts, and
        /// four footer cells that the change handler renames. DefaultFieldNo KOBETU_D_1_C141 is
        /// index 0's cell 2 field.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_TMESAI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBarDataSelect41 = new ToolBarDataSelect4();
            this.rowList1 = new RowList();
            this.laTextBox1 = new laTextBox();
            this.laTextBox2 = new laTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolBarDataSelect41);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(664, 41);
            this.panel1.TabIndex = 1;
            // 
            // toolBarDataSelect41
            // 
            this.toolBarDataSelect41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect41.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect41.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect41.Name = "toolBarDataSelect41";
            this.toolBarDataSelect41.Size = new System.Drawing.Size(664, 41);
            this.toolBarDataSelect41.TabIndex = 0;
            // 
            // rowList1
            // 
            this.rowList1.AlternatingRowColor = System.Drawing.Color.Cornsilk;
            this.rowList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList1.ColumnCursorHeight = 0;
            this.rowList1.CurrentRowNum = 0;
            this.rowList1.DataRows = null;
            this.rowList1.DesignRowCount = 20;
            this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList1.FooterCells.Add(((Cell)(resources.GetObject("rowList1.FooterCells"))));
            this.rowList1.FooterCells.Add(((Cell)(resources.GetObject("rowList1.FooterCells1"))));
            this.rowList1.FooterCells.Add(((Cell)(resources.GetObject("rowList1.FooterCells2"))));
            this.rowList1.FooterCells.Add(((Cell)(resources.GetObject("rowList1.FooterCells3"))));
            this.rowList1.FooterFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.FooterFixedCells"))));
            this.rowList1.FooterFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.FooterFixedCells1"))));
            this.rowList1.FooterFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.FooterFixedCells2"))));
            this.rowList1.FooterHeight = 21;
            this.rowList1.FooterWidth = 619;
            this.rowList1.GridType = MeisaiType.Normal;
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells"))));
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells1"))));
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells2"))));
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells3"))));
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells4"))));
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells5"))));
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells6"))));
            this.rowList1.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.HeaderFixedCells7"))));
            this.rowList1.HeaderHeight = 21;
            this.rowList1.HeaderWidth = 619;
            this.rowList1.Location = new System.Drawing.Point(1, 52);
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells6"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells7"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 15;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = true;
            this.rowList1.Size = new System.Drawing.Size(634, 170);
            this.rowList1.TabIndex = 2;
            this.rowList1.Text = "rowList1";
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(306, 105);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(100, 20);
            this.laTextBox1.TabIndex = 3;
            // 
            // laTextBox2
            // 
            this.laTextBox2.Cell = null;
            this.laTextBox2.CurrentRecordNum = 0;
            this.laTextBox2.DataItem = null;
            this.laTextBox2.IsInput = false;
            this.laTextBox2.Location = new System.Drawing.Point(387, 186);
            this.laTextBox2.Name = "laTextBox2";
            this.laTextBox2.Size = new System.Drawing.Size(100, 20);
            this.laTextBox2.TabIndex = 4;
            // 
            // Table_TMESAI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.ClientSize = new System.Drawing.Size(664, 249);
            this.Controls.Add(this.laTextBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.laTextBox1);
            this.Controls.Add(this.rowList1);
            this.DefaultFieldNo = "KOBETU_D_1_C141";
            this.Name = "Table_TMESAI";
            this.Shown += new System.EventHandler(this.Table_TMESAI_Shown);
            this.Controls.SetChildIndex(this.rowList1, 0);
            this.Controls.SetChildIndex(this.laTextBox1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.laTextBox2, 0);
            this.Controls.SetChildIndex(this.DummyScrollControl, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
