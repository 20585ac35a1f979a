/*
 * Handles the calculation events of the 個別 screen and keeps its entries consistent. Before a field
 * is recalculated, FormMDIBase_BeforeCalculate backs up the KOBETU2 row, records the edited cell's
 * attribute in BeforeAttr and applies field-specific side effects: it sets flag columns, or asks
 * for confirmation before clearing a paired field. After calculation, FormMDIBase_CalculatedCell
 * runs follow-up routines and then the ShowMessageHotei helpers. These helpers clear contradictory
 * dependent entries, re-validate the C1920 reference and raise threshold-based alert messages.
 * BeforeAttr is the state shared across the two events: it is written before calculation, read by
 * ShowMessageHotei168 and ShowMessageHotei194, and reset to 0 at the end of
 * FormMDIBase_CalculatedCell. Direct row writes are wrapped in D.InvokeEvent = false / true.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Win;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 個別画面
    /// </summary>
    public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2
    {
        #region イベント

        #region FROMMDIBase_BeforeCalculate
        /// <summary>
        /// 計算実行前の処理を行います。
        /// </summary>
        /// <param name="e">イベント引数</param>
        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            // VIEWIDX links the rows of the different KOBETU tables for one record. The first
            // KOBETU2 row whose VIEWIDX matches the active row is passed to BackupBeforeCalcValue
            // before any branch below writes to the data.
            int viewIdx = (int)this.GetActiveRow()["VIEWIDX"];
            // 再計算前の値を保持
            BackupBeforeCalcValue((DB.KOBETU2Row)D.T.Tables["KOBETU2"].Select(String.Format("VIEWIDX = '{0}'", viewIdx))[0]);

            // Every failure while reading the edited cell's attribute is swallowed. In that case
            // BeforeAttr keeps whatever value it already held, which is 0 if
            // FormMDIBase_CalculatedCell has run since it was last set.
            try
            {
                // base.Row is cast to Rows. If the current row is not a Rows, the cast throws and
                // the empty catch skips the whole attribute capture.
                var clickRow = (Rows)base.Row;
                // Only text boxes, combo boxes and multiline text boxes are recognised. Any other
                // editor leaves BeforeAttr unchanged.
                if (clickRow.Editor is laTextBox)
                {
                    // テキストボックスの場合
                    laTextBox textbox = (laTextBox)clickRow.Editor;
                    // The attribute is read by the editor's bound field name and its current
                    // record number. ShowMessageHotei168 and ShowMessageHotei194 later compare
                    // A_C1912 against this value.
                    BeforeAttr = clickRow.GetAttribute(textbox.Cell.FieldName, textbox.CurrentRecordNum);

                }
                else if (clickRow.Editor is laComboBox)
                {
                    // コンボボックスの場合
                    laComboBox combobox = (laComboBox)clickRow.Editor;
                    BeforeAttr = clickRow.GetAttribute(combobox.Cell.FieldName, combobox.CurrentRecordNum);

                }
                else if (clickRow.Editor is laMultilineTextBox)
                {
                    // マルチラインのテキストボックスの場合
                    laMultilineTextBox multi = (laMultilineTextBox)clickRow.Editor;
                    BeforeAttr = clickRow.GetAttribute(multi.Cell.FieldName, multi.CurrentRecordNum);

                }

            }
            catch { }


            // The base handler runs only after the attribute snapshot, so BeforeAttr reflects the
            // cell before any base processing.
            base.FormMDIBase_BeforeCalculate(e);

            // e.FNo is the full field number, for example KOBETU_D_1_C155. Utility.GetColumnName
            // is used below to get the row column, such as C155.
            switch (e.FNo)
            {
                // For these five fields, work is done only when the entered value is not "0". A
                // "0" entry falls straight through to the break.
                case "KOBETU_D_1_C155":
                case "KOBETU_D_1_C156":
                case "KOBETU_D_1_C157":
                case "KOBETU_D_1_C158":
                case "KOBETU_D_1_C159":
                    // 支援資金融資を入力の際の処理変更
                    if (e.Value != "0")
                    {
                        // イベント一時回避
                        D.InvokeEvent = false;

                        // D.InvokeEvent is turned off only around the flag write below. Because
                        // the catch swallows every exception, the reset to true after it is
                        // reached in every case.
                        try
                        {
                            var row = this.GetActiveRow();
                            string fldNo = Utility.GetColumnName(e.FNo);
                            // The row still holds the value from before this input, so this branch
                            // runs only when a non-zero entry replaces a stored 0.
                            if ((Decimal)row[fldNo] == 0)
                            {
                                // Only the first KSYAIN1 row whose C1 equals this VIEWIDX is
                                // consulted, ordered by VIEWIDX. If there is no such row, nothing
                                // is set.
                                var kSyain1 = D.T.Tables["KSYAIN1"].Select("C1 = " + row["VIEWIDX"].ToString(), "VIEWIDX");
                                if (kSyain1.Length > 0)
                                {
                                    if (kSyain1[0]["C20"].ToString() == "1")
                                    {
                                        // Each column maps to a flag column 156 higher: C155 maps
                                        // to C311, and so on through C159 to C315. Each flag is
                                        // set to 1.
                                        switch (fldNo)
                                        {
                                            case "C155":
                                                row["C311"] = 1;
                                                break;
                                            case "C156":
                                                row["C312"] = 1;
                                                break;
                                            case "C157":
                                                row["C313"] = 1;
                                                break;
                                            case "C158":
                                                row["C314"] = 1;
                                                break;
                                            case "C159":
                                                row["C315"] = 1;
                                                break;
                                        }
                                    }
                                }
                            }

                        }
                        catch
                        { }
                        // イベント回避解除
                        D.InvokeEvent = true;

                    }
                    break;

                #region （4）扶養親族
                // Each field in this group has a paired column derived from its own name. The pair
                // is cleared after a confirmation, and if the user declines, the input is
                // cancelled.
                case "KOBETU_D_4_C808":

                case "KOBETU_D_4_C818":
                case "KOBETU_D_4_C828":
                case "KOBETU_D_4_C1408":

                case "KOBETU_D_4_C807":
                case "KOBETU_D_4_C817":
                case "KOBETU_D_4_C827":
                case "KOBETU_D_4_C1407":

                case "KOBETU_D_4_C1417":
                case "KOBETU_D_4_C1427":
                case "KOBETU_D_4_C1477":

                case "KOBETU_D_4_C838":
                case "KOBETU_D_4_C848":
                case "KOBETU_D_4_C1438":

                case "KOBETU_D_4_C837":
                case "KOBETU_D_4_C847":
                case "KOBETU_D_4_C1437":

                case "KOBETU_D_4_C877":
                case "KOBETU_D_4_C887":
                case "KOBETU_D_4_C878":
                case "KOBETU_D_4_C888":

                case "KOBETU_D_4_C906":
                case "KOBETU_D_4_C916":
                case "KOBETU_D_4_C926":
                case "KOBETU_D_4_C905":
                case "KOBETU_D_4_C915":
                case "KOBETU_D_4_C925":

                case "KOBETU_D_4_C931":
                case "KOBETU_D_4_C932":

                     // 4行目のチェックボックスをクリアしたときに、データをクリアする処理を追加
                    DB.KOBETU4Row row1 = this.GetActiveRow() as DB.KOBETU4Row;

                    // row1 is null when the active row is not a KOBETU4Row, and then these fields
                    // need no extra handling.
                    if (row1 != null)
                    {
                        // The end of the edit and the restoring of D.InvokeEvent sit in the
                        // finally block. This way they also run when an exception inside the try
                        // is swallowed.
                        D.InvokeEvent = false;
                        row1.BeginEdit();
                        try
                        {
                            string fldNo = Utility.GetColumnName(e.FNo);
                            // The paired column normally replaces the last digit with "9", and
                            // with "8" for the six C9x5/C9x6 fields. For example, C808 becomes
                            // C809, C1407 becomes C1409, and both C905 and C906 become C908.
                            string zero = "9";
                            string fldNoE ;
                            switch (e.FNo)
                            {                                 
                                case "KOBETU_D_4_C906":
                                case "KOBETU_D_4_C916":
                                case "KOBETU_D_4_C926":
                                case "KOBETU_D_4_C905":
                                case "KOBETU_D_4_C915":
                                case "KOBETU_D_4_C925":
                                    zero = "8";
                                    break;
                            }

                            switch (e.FNo)
                            {

                                case "KOBETU_D_4_C931":
                                case "KOBETU_D_4_C932":
                                    // For C931 and C932, "4" replaces the tens digit instead. C931
                                    // becomes C941 and C932 becomes C942.
                                    fldNoE = fldNo.Substring(0, fldNo.Length-2) + "4" + fldNo.Substring(fldNo.Length-1);
                                    break;
                                default:
                                    fldNoE = fldNo.Substring(0, fldNo.Length-1) + zero;
                                    break;
                            }

                            // The confirmation is shown only when the paired column holds text.
                            // Answering "OK" clears that column; any other answer cancels the
                            // input.
                            if (!String.IsNullOrEmpty(row1[fldNoE].ToString()))
                            {
                                // メッセージを表示
                                if (D.MessageManKobetu.MessageShow("HOTEI147", (String[])null, true) == "OK")
                                {
                                    row1[fldNoE] = "";
                                }
                                else
                                {
                                    // e.Handled = true marks the input as cancelled. Only C906,
                                    // C916 and C926 have their checkbox put back, set checked
                                    // exactly when the incoming value is "0".
                                    e.Handled = true;
                                    switch (e.FNo)
                                    {

                                        case "KOBETU_D_4_C906":
                                            this.laCheckBox4_0_1.Checked = (e.Value == "0");
                                            break;
                                        case "KOBETU_D_4_C916":
                                            this.laCheckBox4_0_2.Checked = (e.Value == "0");
                                            break;
                                        case "KOBETU_D_4_C926":
                                            this.laCheckBox4_0_3.Checked = (e.Value == "0");
                                            break;

                                    }
                                }
            
                            }
                        }
                        catch {}
                        finally {
                            row1.EndEdit();
                            D.InvokeEvent = true;
                        }
                    }
                    break;
                #endregion

            }
            
            // These two run for every field number once the switch has finished, including after a
            // cancellation above.
            BeforeCalculateKOBETU2(e);
            BeforeCalculateKOBETU8(e);
        }
        #endregion

        #region AfterComboBoxLoadCell
        /// <summary>
        /// コンボボックスにデータロード後の処理を行います。
        /// </summary>
        public override void AfterComboBoxLoadCell()
        {
            base.AfterComboBoxLoadCell();

            try
            {
                // コンボボックスで保持しているdatarowindexが変化していない場合、
                // キーに変化があるときセットしたテキストがMeisaiOneForm.AfterComboBoxLoadCell()の
                // laComboBox.SelectedIndex = indexのとき変化せず、テキストが残ってしまう。

                // コンボボックス要素8_3
                if (base.GetActiveFldNo() == "KOBETU_D_8_C1950")
                {
                    // 選択中のコードに合わせてコンボボックスの選択位置を設定する
                    string itemCode = this.GetActiveRow()["C1950"].ToString();
                    var comboBox = laComboBox8_3;
                    // The combo's non-public instance field itemCodeList is read by reflection as
                    // an ArrayList. IndexOf returns -1 when the stored code is absent, and that -1
                    // is assigned to SelectedIndex. Reflection or cast failures are swallowed by
                    // the catch.
                    int index = ((ArrayList)comboBox.GetType().GetField("itemCodeList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(comboBox)).IndexOf(itemCode);
                    comboBox.SelectedIndex = index;
                }
                // コンボボックス要素2_5
                else if (base.GetActiveFldNo() == "KOBETU_D_2_C1920")
                {
                    // 選択中のコードに合わせてコンボボックスの選択位置を設定する
                    string itemCode = this.GetActiveRow()["C1920"].ToString();
                    // This is the same realignment for C1920 on laComboBox2_5, indexed by the code
                    // stored in the active row.
                    int index = ((ArrayList)laComboBox2_5.GetType().GetField("itemCodeList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(laComboBox2_5)).IndexOf(itemCode);
                    laComboBox2_5.SelectedIndex = index;
                }
            }
            catch { }
        }
        #endregion

        #region FormMDIBase_ChangeFixedCell
        /// <summary>
        /// 固定セルのフォントカラーを条件に応じて変更します。
        /// </summary>
        protected override void FormMDIBase_ChangeFixedCell(Rows row_, FixedCell fixedCell_ , int rowNum_)
        {
            // fldNo stays empty, and the colour stays as it was, unless the row belongs to
            // rowList2_1 or rowList2_4 and the fixed cell is at Y 26 on one of nine X positions.
            string fldNo = string.Empty;
            DataRow dr = null;
            // The name of row_'s grandparent identifies the list. The first data row of that
            // list's meisai supplies the value being tested.
            var rowList = row_.Parent.Parent.Name;
            if (rowList == "rowList2_1")
            {
                dr = rowList2_1.meisai.DataRows[0];
            }
            else if (rowList == "rowList2_4")
            {
                dr = rowList2_4.meisai.DataRows[0];
            }
            if (dr != null)
            {
                if (fixedCell_.Location.Y == 26)
                {
                    // The X positions fall into three groups, each mapped to one column: 53/57/59
                    // to C695, 62/66/68 to C700, and 71/75/77 to C704.
                    switch (fixedCell_.Location.X)
                    {
                        case 53:
                        case 57:
                        case 59:
                            fldNo = "C695";
                            break;
                        case 62:
                        case 66:
                        case 68:
                            fldNo = "C700";
                            break;
                        case 71:
                        case 75:
                        case 77:
                            fldNo = "C704";
                            break;
                    }
                }
            }
            
            if (fldNo != string.Empty && dr != null)
            {
                // Precedence is fixed: a positive value gives blue, otherwise grey if the row's
                // CalcColor is LIGHTBLUE, otherwise brown. For example, C700 = 3 is blue whatever
                // the CalcColor. The value is unboxed as int.
                if ((int)dr[fldNo] > 0)
                {
                    fixedCell_.ForeColor = LaColorIndex.BLUE;
                    return;
                }
                if (row_.CalcColor == LaColorIndex.LIGHTBLUE)
                {
                    fixedCell_.ForeColor = LaColorIndex.GRAY;
                    return;
                }
                fixedCell_.ForeColor = LaColorIndex.BROWN;
            }
        }
        #endregion

        #region FROMMDIBase_CalculatedCell
        /// <summary>
        /// 計算実行後の処理を行います。
        /// </summary>
        /// <param name="fno_">フィールドナンバー</param>
        public override void FormMDIBase_CalculatedCell(string fno_)
        {
            base.FormMDIBase_CalculatedCell(fno_);

            // The active row can come from any KOBETU table. Branches below check its type, or
            // find the KOBETU2 row with the same VIEWIDX.
            DataRow row = this.GetActiveRow();

            // SwapKOBETU6 is called only for C1061, and only when the active row really belongs to
            // the KOBETU6 table.
            if (fno_ == "KOBETU_D_6_C1061" && row.Table.TableName == "KOBETU6")
            {
                SwapKOBETU6(row);
            }

            // Both follow-up routines run for every calculated field, before the field-specific
            // switch.
            CalculatedCellKOBETU8();
            InputKafuCheck(); 

            switch (fno_)
            {
                case "KOBETU_D_1_C155":
                case "KOBETU_D_1_C156":
                case "KOBETU_D_1_C157":
                case "KOBETU_D_1_C158":
                case "KOBETU_D_1_C159":

                    // 支援資金融資が0以上入力されたら、アラートメッセージ指定フラグを倒す
                    
                    string fldNo = Utility.GetColumnName(fno_);
                   

                    // The column gives an index from 0 to 4. For example, C157 gives 157 - 155 =
                    // 2, so hfldNo is C116 and nfldNo is KKIHON_T_2_3_3.
                    int number = int.Parse(fldNo.Substring(1, 3)) - 155;

                    string hfldNo = string.Format("C{0}", (114 + number));
                    string nfldNo = string.Format("KKIHON_T_2_3_{0}", 1 + number);
                    // The alerts apply only to a non-zero amount. The second alert is tried only
                    // when the first one's conditions fail.
                    if ((Decimal)row[fldNo] != 0)
                    {
                        FormMain mainForm = this.MdiParent as FormMain;
                        // The first alert needs the main form's first flag, the attribute column
                        // A_C11x equal to 4 (unboxed as byte), and the KKIHON field nfldNo equal
                        // to 0.
                        if (mainForm._isCautionBrankShikyubi1 && (byte)row["A_" + hfldNo] == 4 && this.D[nfldNo].I == 0)
                        {
                            // IsDetailMessageDisp is saved, forced to true for HOTEI123, then
                            // restored. MessageCheck is read right after the message closes and
                            // decides whether the flag stays on.
                            var m = D.MessageManKobetu.IsDetailMessageDisp;
                            D.MessageManKobetu.IsDetailMessageDisp = true;
                            var r = D.MessageManKobetu.MessageShow("HOTEI123");

                            // 表示しない設定にチェックを付けた場合1回メッセージ表示してフラグを降ろす
                            mainForm._isCautionBrankShikyubi1 = !D.MessageManKobetu.MessageCheck;

                            D.MessageManKobetu.IsDetailMessageDisp = m;

                            // On "Yes", the user is taken to nfldNo on the KKIHON_KIHON form. If
                            // that form is not open, it is opened with the first TOP_MENU_DATA
                            // entry; if it is open, it is hidden and shown again. Tab 1 is then
                            // selected, and its editor gets focus if it is a Control.
                            if (r == "Yes")
                            {
                                Table_KKIHON table_KKIHON = (Table_KKIHON)mainForm.SearchChildForm("KKIHON_KIHON");
                                if (table_KKIHON == null)
                                {
                                    mainForm.MDIFormShow("KKIHON", mainForm.TOP_MENU_DATA[0, 0], mainForm.TOP_MENU_DATA[0, 1]);
                                    table_KKIHON = (Table_KKIHON)mainForm.SearchChildForm("KKIHON_KIHON");
                                }
                                else
                                {
                                    table_KKIHON.Visible = false;
                                    table_KKIHON.Visible = true;
                                }
                                
                                table_KKIHON.tabControl1.SelectedIndex = 1;
                                table_KKIHON.MoveFieldNo(nfldNo);
                                Control ctl = table_KKIHON.Row.Editor as Control;
                                if (ctl != null) ctl.Select();
                            }

                        }
                        else if (mainForm._isCautionBrankShikyubi2 && (int)row[hfldNo] == 0 && (byte)row["A_" + hfldNo] == 3)
                        {
                            // The second alert needs the second flag, the C11x value equal to 0
                            // and its attribute equal to 3. Only MessageCheck is used after the
                            // message.
                            var m = D.MessageManKobetu.MessageShow("HOTEI124");

                            // 表示しない設定にチェックを付けた場合フラグを降ろす
                            mainForm._isCautionBrankShikyubi2 = !D.MessageManKobetu.MessageCheck;

                        }
                    }
                    break;

                case "KOBETU_D_2_C401":
                case "KOBETU_D_8_C1952":
                case "KOBETU_D_8_C1953":

                //基礎控除（１７ー２）
                case "KOBETU_D_2_C1517":

                //配偶者の合計所得金額（４２１）
                case "KOBETU_D_2_C421":

                case "KOBETU_D_2_C1960":
                case "KOBETU_D_2_C1961":

                case "KOBETU_D_2_C731":
                case "KOBETU_D_2_C732":
                    // For these inputs, ShowMessageHotei146 re-checks the conditions using the
                    // VIEWIDX of whichever table the active row came from.
                    ShowMessageHotei146(row["VIEWIDX"].ToString());
                    break;

                case "KOBETU_D_2_C1980":
                case "KOBETU_D_2_C1981":

                case "KOBETU_D_2_C445":
                case "KOBETU_D_2_C446":
                case "KOBETU_D_2_C2000":
                case "KOBETU_D_2_C2001":
                case "KOBETU_D_2_C465":
                case "KOBETU_D_2_C466":
                case "KOBETU_D_2_C2020":
                case "KOBETU_D_2_C2021":
                case "KOBETU_D_2_C485":
                case "KOBETU_D_2_C486":
                case "KOBETU_D_2_C2040":
                case "KOBETU_D_2_C2041":
                case "KOBETU_D_2_C505":
                case "KOBETU_D_2_C506":
                case "KOBETU_D_2_C2060":
                case "KOBETU_D_2_C2061":
                case "KOBETU_D_2_C525":
                case "KOBETU_D_2_C526":
                case "KOBETU_D_2_C2080":
                case "KOBETU_D_2_C2081":
                case "KOBETU_D_2_C545":
                case "KOBETU_D_2_C546":
                case "KOBETU_D_2_C2100":
                case "KOBETU_D_2_C2101":
                case "KOBETU_D_2_C565":
                case "KOBETU_D_2_C566":
                case "KOBETU_D_2_C2120":
                case "KOBETU_D_2_C2121":
                case "KOBETU_D_2_C585":
                case "KOBETU_D_2_C586":
                case "KOBETU_D_2_C2140":
                case "KOBETU_D_2_C2141":
                case "KOBETU_D_2_C605":
                case "KOBETU_D_2_C606":
                case "KOBETU_D_2_C2160":
                case "KOBETU_D_2_C2161":
                case "KOBETU_D_2_C625":
                case "KOBETU_D_2_C626":
                case "KOBETU_D_2_C2271":
                case "KOBETU_D_2_C2272":
                case "KOBETU_D_2_C1908":
                case "KOBETU_D_2_C1909":
                    // Both checks run in turn. ShowMessageHotei173 may clear categories and
                    // recalculate before ShowMessageHotei194 tests the income band.
                    ShowMessageHotei173(fno_);
                    ShowMessageHotei194(fno_);
                    break;

                //【No.23】扶養親族の特別障害者該当状況が変更された際

                //同居特別障害者該当状況
                case "KOBETU_D_2_C450":
                case "KOBETU_D_2_C470":
                case "KOBETU_D_2_C490":
                case "KOBETU_D_2_C510":
                case "KOBETU_D_2_C530":
                case "KOBETU_D_2_C550":
                case "KOBETU_D_2_C570":
                case "KOBETU_D_2_C590":
                case "KOBETU_D_2_C610":
                case "KOBETU_D_2_C630":

                //扶養親族の特別障害者該当状況（１１）（１２）
                case "KOBETU_D_2_C1912":
                    // For the special-disability status fields, the order is: the income-band
                    // message first, then clearing any "障害者" category that no longer fits, then
                    // HOTEI194.
                    ShowMessageHotei168(fno_);
                    ShowMessageHotei174(fno_);
                    ShowMessageHotei194(fno_);
                    break;
            }

            // For every field except C1920, the code checks that the entry C1920 refers to is
            // still filled and valid. If it is not, the reference is cleared.
            if (fno_ != "KOBETU_D_2_C1920")//従事先事業所区分
            {
                DB.KOBETU2Row r = row is DB.KOBETU2Row ? (DB.KOBETU2Row)row : (DB.KOBETU2Row)D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", row["VIEWIDX"]))[0];

                if (r.C1920 != "")
                {
                    string columName = Utility.GetColumnName(r.C1920);
                    // Example: when C1920 refers to C441, (441 - 421) / 20 gives 1, so C440 is
                    // read; C421 gives 0, so C420 is read. An empty referenced column or a
                    // negative read value empties C1920, written directly without touching
                    // D.InvokeEvent.
                    int v_number = (GetStringToInt(columName.Substring(1)) - 421) / 20;
                    int n_number = GetStringToInt(r[string.Format("C{0}", 420 + (20 * v_number))].ToString());

                    if (r[columName].ToString() == "" || n_number < 0)
                    {
                        r.C1920 = "";
                    }
                }
            }
            else
            {
                // When C1920 itself changed, the active row is cast straight to KOBETU2Row. The
                // alerts below apply only when C1902 is non-empty.
                DB.KOBETU2Row r = (DB.KOBETU2Row)row;
                if (r.C1902 != "")
                {
                    // X_NENBUN up to 7 uses one 580000 limit, and only when C1925 is 0. Above 7,
                    // C1919 from 19 to 22 uses 1230000 (HOTEI199) and any other value uses 580000
                    // (HOTEI193). For example, C1919 = 20 with C1913 = 1300000 shows HOTEI199.
                    if (D["X_NENBUN"].I <= 7)
                    {
                        //所得が58万円超の場合、アラートメッセージを出す
                        if (r.C1925 == 0 && r.C1902 != "" && r.C1904 == "" && r.C1913 > 580000)
                        {
                            this.D.MessageManKobetu.MessageShow("HOTEI193");
                        }
                    }
                    else
                    {
                        //年齢が19～22以外で所得が58万円超の場合、アラートメッセージを出す
                        if ((r.C1904 == "" && !(19 <= r.C1919 && r.C1919 < 23) && r.C1913 > 580000)) {
                            this.D.MessageManKobetu.MessageShow("HOTEI193");
                        }

                        //年齢が19～22で所得が123万円超の場合、アラートメッセージを出す
                        if (r.C1904 == "" && (19 <= r.C1919 && r.C1919 < 23) && r.C1913 > 1230000)
                        {
                            this.D.MessageManKobetu.MessageShow("HOTEI199");
                        }
                    }
                    // This check is independent of X_NENBUN. With C1925 = 1 and C1913 above 480000
                    // it shows HOTEI167, possibly in addition to a message above.
                    if(r.C1904 == "" && r.C1925 == 1 && r.C1913 > 480000) {
                        this.D.MessageManKobetu.MessageShow("HOTEI167");
                    }
                }

                ShowMessageHotei168(fno_);
                ShowMessageHotei194(fno_);
            }

            // Clearing BeforeAttr after every calculated cell means the next
            // FormMDIBase_BeforeCalculate starts from 0 unless it captures a new attribute.
            this.BeforeAttr = 0;
        }

        // 入力要素が変化した場合に、メッセージを表示する
        private void ShowMessageHotei146(string viewidx_)
        {
            // Any exception, including the case where no KOBETU2 or KOBETU8 row has this VIEWIDX,
            // is swallowed, and then no message is shown.
            try
            {
                DB.KOBETU2Row row2 = (DB.KOBETU2Row)this.D.T.Tables["KOBETU2"].Select("VIEWIDX = " + viewidx_, "")[0];
                var flg = false;
                // The KKIHON_T_1_1_19 value decides which pair is tested: C1952/C1953 from KOBETU8
                // when it is 0, otherwise C731/C732 from KOBETU2. The remaining conditions are
                // identical: C401 is 0, C1517 is empty, C421 is filled, C420 is at least 0, and
                // C425 and C426 are non-zero.
                if(this.D["KKIHON_T_1_1_19"].I == 0) 
                { 
                    DB.KOBETU8Row row8 = (DB.KOBETU8Row)this.D.T.Tables["KOBETU8"].Select("VIEWIDX = " + viewidx_, "")[0];
                    if (row2.C401 == 0 && row8.C1952 == 1 && row8.C1953 == 0 && String.IsNullOrEmpty(row2.C1517) && !String.IsNullOrEmpty(row2.C421) && row2.C420 >= 0 && row2.C425 != 0 && row2.C426 != 0) 
                    { 
                        flg = true; 
                    } 
                }
                else if(row2.C401 == 0 && row2.C731 == 1 && row2.C732 == 0 && String.IsNullOrEmpty(row2.C1517) && !String.IsNullOrEmpty(row2.C421) && row2.C420 >= 0 && row2.C425 != 0 && row2.C426 != 0) 
                { 
                    flg = true; 
                }

                if (flg)
                {
                    // checkSpaceFlag works only once. The first qualifying call also shows
                    // HOTEI146 through MessageMan and clears the flag, while the MessageManKobetu
                    // message is shown on every qualifying call.
                    if (this.checkSpaceFlag)
                    {
                        this.checkSpaceFlag = false;
                        this.MessageMan.MessageShow("HOTEI146");
                    }

                    this.D.MessageManKobetu.MessageShow("HOTEI146");
                }
            } catch { }
        }

        // 入力要素が変化した場合に、メッセージを表示する
        //[No.67] 
        private bool ShowMessageHotei168(string fno_)
        {
            // Returns true only when HOTEI168 was shown. The filters under C1900 == 0 stop fields
            // that do not belong to the dependent selected in C1920.
            DB.KOBETU2Row row = this.GetActiveRow() as DB.KOBETU2Row;

            if (row.C1900 == 0)
            {
                //サマリーセルの「扶養親族」をクリックで、ドリルダウンして開いた時（＝「扶養親族の所得等CD」が空白の場合）
                if (row.C1920 == "") { return false; }
                else if ((fno_ == "KOBETU_D_2_C1912"))
                {
                    //「扶養親族の特別障害者該当状況（１１）（１２）」の属性が変化していない場合
                    if (row.A_C1912 != (int)BeforeAttr) { return false; }

                }
                else if (fno_ != "KOBETU_D_2_C1920")
                {
                    //対象の扶養親族に紐づいていない項目の更新であった場合
                    int ba = int.Parse(Utility.GetColumnName(row.C1920).Replace("C", "")) - 421;
                    string fld = Utility.GetColumnName(fno_);
                    if (fld != "C" + (430 + ba)) { return false; }
                }
            }
            // The message needs C1925 = 1, C1904 and C1912 filled, and 480000 < C1913 <= 1330000.
            // For example, 480000 is not shown and 480001 is.
            if (row.C1925 == 1)
            {
                //所得が48万円超133万円以下の場合
                if (row.C1904 != "" && 480000 < row.C1913 && row.C1913 <= 1330000 && row.C1912 != "")
                {
                    this.MessageMan.MessageShow("HOTEI168");
                    return true;
                }
            }

            return false;
        }

        // 入力要素が変化した場合に、メッセージを表示する
        private void ShowMessageHotei173(string fno_)
        {
            
            int age;
            string fuyou;
            DB.KOBETU2Row row = this.GetActiveRow() as DB.KOBETU2Row;
            bool isChanged = false;

            // The four fields listed here are not tied to a numbered dependent, so they skip the
            // per-dependent check. For all other fields, GetKobetu2N gives the dependent index.
            if (!(new List<string> { "KOBETU_D_2_C2271", "KOBETU_D_2_C2272", "KOBETU_D_2_C1908", "KOBETU_D_2_C1909" }).Contains(fno_))
            {
                int n = this.GetKobetu2N(fno_);
                // Example: n = 0 reads the age from C440 and the category from C1539; n = 1 reads
                // C460 and C1559.
                age = GetStringToInt(row["C" + (440 + 20 * n)].ToString());
                string fldName = "C" + (1539 + 20 * n);
                fuyou = row[fldName].ToString();
                // "30歳未満又は70歳以上" contradicts ages 30 to 69, and the other three categories
                // contradict ages under 30 or 70 and over. For example, "留学" with age 25 is
                // cleared.
                if ((fuyou == "30歳未満又は70歳以上" && 30 <= age && age < 70) || (new List<string> { "留学", "障害者", "38万円以上の支払" }.Contains(fuyou) && (age < 30 || 70 <= age)))
                {
                    isChanged = true;
                    try
                    {
                        this.D.InvokeEvent = false;
                        row.BeginEdit();
                        row[fldName] = "";
                        row.EndEdit();
                    }
                    catch { }
                    this.D.InvokeEvent = true;
                }
            }
            // The same age/category test is applied to C1919/C1914 for every field, whether or not
            // the block above ran.
            age = row.C1919;
            fuyou = row.C1914;

            if (fuyou == "30歳未満又は70歳以上" && 30 <= age && age < 70 || (new List<string> { "留学", "障害者", "38万円以上の支払" }.Contains(fuyou) && (age < 30 || 70 <= age)))
            {
                isChanged = true;
                try
                {
                    this.D.InvokeEvent = false;
                    row.BeginEdit();
                    row.C1914 = "";
                    row.EndEdit();
                }
                catch { }
                this.D.InvokeEvent = true;

            }
            // HOTEI173 is shown once even if both categories were cleared. Afterwards the combo
            // selection is reset, KOBETU is forcibly recalculated and the screen is redrawn.
            if (isChanged)
            {
                bool flag = this.MessageMan.IsDetailMessageDisp;
                this.MessageMan.IsDetailMessageDisp = true;
                this.MessageMan.MessageShow("HOTEI173");
                this.MessageMan.IsDetailMessageDisp = flag;

                this.laComboBox2_5.SelectedIndex = -1;
                this.D.ForcedInvokeCalculate("KOBETU");
                this.ReDraw();
            }
        }

        // 入力要素が変化した場合に、メッセージを表示する
        //[No.76] 
        private void ShowMessageHotei174(string fno_)
        {
            string fldName;
            DB.KOBETU2Row row = this.GetActiveRow() as DB.KOBETU2Row;
            bool isChanged = false;

            if (fno_ != "KOBETU_D_2_C1912")
            {
                // For the ten co-residence status fields, the method acts only when the changed
                // field is now empty. Any other value returns at once.
                if (row[Utility.GetColumnName(fno_)].ToString() != "")
                {
                    return;
                }
                // The index steps by 20 from C450. For example, C470 gives 1, so the category is
                // C1559. C1912 itself is handled by the check after this block.
                int n = (GetStringToInt(Utility.GetColumnName(fno_).Substring(1)) - 450) / 20;
                fldName = "C" + (1539 + 20 * n);
                
                if ((row[fldName]).ToString() == "障害者")
                {
                    isChanged = true;
                    try
                    {
                        this.D.InvokeEvent = false;
                        row.BeginEdit();
                        row[fldName] = "";
                        row.EndEdit();
                    }
                    catch { }
                    this.D.InvokeEvent = true;
                }
            }

            // This check runs for every field: an empty C1912 together with the "障害者" category in
            // C1914 clears C1914.
            if (row.C1912 == "" && row.C1914 == "障害者")
            {
                isChanged = true;
                try
                {
                    this.D.InvokeEvent = false;
                    row.BeginEdit();
                    row.C1914 = "";
                    row.EndEdit();
                }
                catch { }
                this.D.InvokeEvent = true;
            }

            // The message, the forced KOBETU recalculation and the redraw happen at most once per
            // call, even when two categories were cleared.
            if (isChanged)
            {
                this.MessageMan.MessageShow("HOTEI174");
                this.D.ForcedInvokeCalculate("KOBETU");
                this.ReDraw();
            }
        }

        // 入力要素が変化した場合に、メッセージを表示する
        //[No.91] 
        private bool ShowMessageHotei194(string fno_)
        {
            // Returns true only when HOTEI194 was shown. The C1900 == 0 filters mirror those of
            // ShowMessageHotei168 but accept more fields.
            DB.KOBETU2Row row = this.GetActiveRow() as DB.KOBETU2Row;

            if (row.C1900 == 0)
            {
                //サマリーセルの「扶養親族」をクリックで、ドリルダウンして開いた時（＝「扶養親族の所得等CD」が空白の場合）
                if (row.C1920 == "") { return false; }
                else if ((fno_ == "KOBETU_D_2_C1912"))
                {
                    //「扶養親族の特別障害者該当状況（１１）（１２）」の属性が変化していない場合
                    if (row.A_C1912 != (int)BeforeAttr) { return false; }

                }
                else if (fno_ != "KOBETU_D_2_C1920")
                {
                    //対象の扶養親族に紐づいている項目以外の更新の場合
                    int ba = int.Parse(Utility.GetColumnName(row.C1920).Replace("C", "")) - 421;

                    // Example: with ba 20, the accepted columns are C1980, C1981, C445, C446 and
                    // C450.
                    if (!new List<int> { 1960 + ba, 1961 + ba, 425 + ba, 426 + ba, 430 + ba }.Contains(int.Parse(Utility.GetColumnName(fno_).Replace("C", ""))))
                    {
                        return false;
                    }
                }
            }
            // All three branches need C1925 = 0 and C1912 filled. For example, C1904 empty, C1919
            // = 21 and C1913 = 1000000 shows the message; C1904 filled extends the band to
            // 1330000.
            if (this.D["X_NENBUN"].I > 7 && row.C1925 == 0 && row.C1904 == "" && 19 <= row.C1919 && row.C1919 < 23 && 580000 < row.C1913 && row.C1913 <= 1230000 && row.C1912 != "")
            {
                this.MessageMan.MessageShow("HOTEI194");
                return true;
            }
            else if (row.C1925 == 0 && row.C1904 != "" && 580000 < row.C1913 && row.C1913 <= 1330000 && row.C1912 != "")
            {
                this.MessageMan.MessageShow("HOTEI194");
                return true;
            }
            else if (row.C1925 == 0 && row.C1904 == "" && 19 <= row.C1919 && row.C1919 < 23 && 580000 < row.C1913 && row.C1913 <= 1230000 && row.C1912 != "")
            {
                this.MessageMan.MessageShow("HOTEI194");
                return true;
            }
            return false;
        }

        /// <summary>
        /// セルにテキストを入れます。
        /// </summary>
        private void SetCellText()
        {
            // Exceptions are swallowed. Processing then stops at the failing section, and later
            // sections keep their previous text and controls.
            try
            {
                if (!(base.Row is Rows))
                {
                    return;
                }

                DataRow row = GetActiveRow();

                if (row == null)
                {
                    return;
                }

                // The KOBETU8, KOBETU2 and KOBETU5 rows are taken directly when the active row is
                // of that type. Otherwise the first row with the same VIEWIDX is used.
                DB.KOBETU8Row row8 = row is DB.KOBETU8Row ? (DB.KOBETU8Row)row : (DB.KOBETU8Row)D.T.Tables["KOBETU8"].Select(string.Format("VIEWIDX = '{0}'", row["VIEWIDX"]))[0];

                if (row8 == null)
                {
                    return;
                }

                DB.KOBETU2Row row2 = row is DB.KOBETU2Row ? (DB.KOBETU2Row)row : (DB.KOBETU2Row)D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", row["VIEWIDX"]))[0];
                DB.KOBETU5Row row5 = row is DB.KOBETU5Row ? (DB.KOBETU5Row)row : (DB.KOBETU5Row)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = '{0}'", row["VIEWIDX"]))[0];

                #region （2）配偶者
                string[] strHAIGU;
                if (row2 != null && !string.IsNullOrEmpty(row2.C734))
                {
                    // The two-line text is split across two fixed cells. A single line leaves
                    // the second cell empty.
                    strHAIGU = row2.C734.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                }
                else
                {
                    // Without C734, both cells get an empty string, which clears any earlier text.
                    strHAIGU = new string[2];
                    strHAIGU[0] = "";
                    strHAIGU[1] = "";
                }
                Collection<FixedCell> haigusyaFixedCells;
                // X_NENBUN up to 7 uses rowList2_0, otherwise rowList2_3. Either way, the cells
                // are at column 77, rows 12 and 13.
                if (this.D["X_NENBUN"].I <= 7)
                {
                    haigusyaFixedCells = this.rowList2_0.MeisaiFixedCells;
                }
                else
                {
                    haigusyaFixedCells = this.rowList2_3.MeisaiFixedCells;
                }

                foreach (var fx in haigusyaFixedCells)
                {
                    if (fx.Location == new System.Drawing.Point(77, 12))
                    {
                        fx.Text = strHAIGU[0];
                    }
                    else if (fx.Location == new System.Drawing.Point(77, 13))
                    {
                        fx.Text = strHAIGU.Length > 1 ? strHAIGU[1] : "";
                    }
                }
                #endregion

                #region （8）所得控除

                // C1955 goes into a single cell: (0, 40) on rowList8_0 when X_NENBUN is up to 7,
                // otherwise (0, 36) on rowList8_4.
                if (this.D["X_NENBUN"].I <= 7)
                {

                    Collection<FixedCell> syutokuFixedCells = this.rowList8_0.MeisaiFixedCells;
                    foreach (var fx in syutokuFixedCells)
                    {
                        if (fx.Location == new System.Drawing.Point(0, 40))
                        {
                            fx.Text = row8.C1955;
                        }
                    }
                }
                else
                {
                    Collection<FixedCell> syutokuFixedCells = this.rowList8_4.MeisaiFixedCells;
                    foreach (var fx in syutokuFixedCells)
                    {
                        if (fx.Location == new System.Drawing.Point(0, 36))
                        {
                            fx.Text = row8.C1955;
                        }
                    }
                }
                #endregion

                #region セルコントロール制御
                // When C1900 is 1, the cell bound to C1920 becomes a text box bound to C1902;
                // otherwise the reverse. Only the first matching cell is changed, and if the cell
                // is already switched, the loop finds nothing.
                if (row2.C1900 == 1)
                {
                    //テキストボックスでの入力に切り替える
                    if (this.D["X_NENBUN"].I <= 7)
                    {
                        foreach (var cellit in this.rowList2_2.MeisaiCells)
                        {
                            if (cellit.FieldName == "KOBETU_D_2_C1920")
                            {
                                cellit.ControlType = CellControl.TextBox;
                                cellit.FieldName = "KOBETU_D_2_C1902";
                                cellit.Control = "laTextBox2_2";
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (var cellit in this.rowList2_5.MeisaiCells)
                        {
                            if (cellit.FieldName == "KOBETU_D_2_C1920")
                            {
                                cellit.ControlType = CellControl.TextBox;
                                cellit.FieldName = "KOBETU_D_2_C1902";
                                cellit.Control = "laTextBox2_5";
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //コンボボックスでの選択に切り替える
                    if (this.D["X_NENBUN"].I <= 7)
                    {
                        foreach (var cellit in this.rowList2_2.MeisaiCells)
                        {
                            if (cellit.FieldName == "KOBETU_D_2_C1902")
                            {
                                cellit.ControlType = CellControl.ComboBox;
                                cellit.FieldName = "KOBETU_D_2_C1920";
                                cellit.Control = "laComboBox2_2";
                                break;
                            }
                        }
                    }
                    else {
                        foreach (var cellit in this.rowList2_5.MeisaiCells)
                        {
                            if (cellit.FieldName == "KOBETU_D_2_C1902")
                            {
                                cellit.ControlType = CellControl.ComboBox;
                                cellit.FieldName = "KOBETU_D_2_C1920";
                                cellit.Control = "laComboBox2_5";
                                break;
                            }
                        }
                    }
                }
                #endregion

                #region （6）退職所得
                // Without C1052, both cells are emptied. Column 72 on rowList5_0 is used, or
                // column 71 on rowList5_1 when X_NENBUN is above 7, with rows 1 and 2 holding the
                // two lines.
                string[] szSTAISYOKU = new string[2];
                szSTAISYOKU[0] = "";
                szSTAISYOKU[1] = "";
                if (row5.C1052 != "")
                {
                    szSTAISYOKU = row5.C1052.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                }
                int fldNo = 72;
                Collection<FixedCell> staisyokutokuteFixedCells = rowList5_0.MeisaiFixedCells;
                if (this.D["X_NENBUN"].I > 7)
                {
                    fldNo = 71;
                    staisyokutokuteFixedCells = rowList5_1.MeisaiFixedCells;
                }

                foreach (var fx in staisyokutokuteFixedCells)
                {
                    if (fx.Location == new System.Drawing.Point(fldNo, 1))
                    {
                        fx.Text = szSTAISYOKU[0];
                    }
                    else if (fx.Location == new System.Drawing.Point(fldNo, 2))
                    {
                        fx.Text = szSTAISYOKU.Length > 1 ? szSTAISYOKU[1] : "";
                    }
                }

                #endregion
            }
            catch { }
        }
        #endregion


        #endregion
    }
}
