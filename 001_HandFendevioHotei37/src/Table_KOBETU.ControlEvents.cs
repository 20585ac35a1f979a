/*
 * Drives the KOBETU input form's per-field behaviour: text and combo handlers pass each entered
 * value and its field number to InputCalc. Selected combo fields also raise
 * `_isForcedInvokeCalculate`, which `FormMDIBase_EnterCell` consumes on the next cell entry to run
 * one full "KOBETU" recalculation and redraw. `RowDelete` and `CopyJukyuNo` write many columns
 * directly, so they turn `D.InvokeEvent` off while writing, turn it back on, and then recalculate
 * once. The rest sizes input areas by field number, looks up an ID in the KSYAIN1 table, and
 * handles focus, keys and colours.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.SchemaCheck;
using DenshiMaster2;
using System.Management;
using Hand.Fendevio.MyNumberAPI;

namespace Hand.Fendevio.Hotei37
{
    public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2
    {
        /// <summary>
        /// 扶養控除の開始行を取得します
        /// </summary>
        /// <param name="fieldNo_">入力項目番号</param>
        /// <returns>開始行</returns>
        private int GetKobetu2N(string fieldNo_)
        {
            // Each index groups six field numbers, and each group's numbers are the previous
            // group's plus 20 (C1980→C2000, C445→C465, C1537→C1557), so for example
            // "KOBETU_D_2_C2041" falls in the fourth group and gives 3. Any field outside the ten
            // groups, including C1517, gives -1, which callers must treat as "not a row field".
            switch (fieldNo_)
            {
                case "KOBETU_D_2_C1980":
                case "KOBETU_D_2_C1981":
                case "KOBETU_D_2_C445":
                case "KOBETU_D_2_C446":
                case "KOBETU_D_2_C447":
                case "KOBETU_D_2_C1537":
                    return 0;
                case "KOBETU_D_2_C2000":
                case "KOBETU_D_2_C2001":
                case "KOBETU_D_2_C465":
                case "KOBETU_D_2_C466":
                case "KOBETU_D_2_C467":
                case "KOBETU_D_2_C1557":
                    return 1;
                case "KOBETU_D_2_C2020":
                case "KOBETU_D_2_C2021":
                case "KOBETU_D_2_C485":
                case "KOBETU_D_2_C486":
                case "KOBETU_D_2_C487":
                case "KOBETU_D_2_C1577":
                    return 2;
                case "KOBETU_D_2_C2040":
                case "KOBETU_D_2_C2041":
                case "KOBETU_D_2_C505":
                case "KOBETU_D_2_C506":
                case "KOBETU_D_2_C507":
                case "KOBETU_D_2_C1597":
                    return 3;
                case "KOBETU_D_2_C2060":
                case "KOBETU_D_2_C2061":
                case "KOBETU_D_2_C525":
                case "KOBETU_D_2_C526":
                case "KOBETU_D_2_C527":
                case "KOBETU_D_2_C1617":
                    return 4;
                case "KOBETU_D_2_C2080":
                case "KOBETU_D_2_C2081":
                case "KOBETU_D_2_C545":
                case "KOBETU_D_2_C546":
                case "KOBETU_D_2_C547":
                case "KOBETU_D_2_C1637":
                    return 5;
                case "KOBETU_D_2_C2100":
                case "KOBETU_D_2_C2101":
                case "KOBETU_D_2_C565":
                case "KOBETU_D_2_C566":
                case "KOBETU_D_2_C567":
                case "KOBETU_D_2_C1657":
                    return 6;
                case "KOBETU_D_2_C2120":
                case "KOBETU_D_2_C2121":
                case "KOBETU_D_2_C585":
                case "KOBETU_D_2_C586":
                case "KOBETU_D_2_C587":
                case "KOBETU_D_2_C1677":
                    return 7;
                case "KOBETU_D_2_C2140":
                case "KOBETU_D_2_C2141":
                case "KOBETU_D_2_C605":
                case "KOBETU_D_2_C606":
                case "KOBETU_D_2_C607":
                case "KOBETU_D_2_C1697":
                    return 8;
                case "KOBETU_D_2_C2160":
                case "KOBETU_D_2_C2161":
                case "KOBETU_D_2_C625":
                case "KOBETU_D_2_C626":
                case "KOBETU_D_2_C627":
                case "KOBETU_D_2_C1717":
                    return 9;
                default:
                    return -1;
            }
        }

        #region トリガー

        private void laTextBoxKazokuJoho_TextChanged(object sender, EventArgs e)
        {
            // The `IsInput` guard means nothing is forwarded unless the control reports it as
            // true; when it is, the raw text and the control's field number go to InputCalc, which
            // does the actual processing.
            if ((sender as laTextBox).IsInput)
            {
                InputCalc((sender as laTextBox).Text.ToString(), (sender as laTextBox).GetFldNo());
            }
        }

        private void laComboBoxKazokuJoho_TextChanged(object sender, EventArgs e)
        {
            if ((sender as laComboBox).IsInput)
            {
                try
                {
                    // 扶養区分は控除対象月数を再計算
                    _isForcedInvokeCalculate = false;

                    // The flag is cleared first and set again only for the listed combo fields:
                    // C448 to C628 in steps of 20, plus C1517 and C1537 to C1717 in steps of 20.
                    // The recalculation is not run here; `FormMDIBase_EnterCell` runs it once the
                    // next cell is entered.
                    switch ((sender as laComboBox).GetFldNo())
                    {
                        case "KOBETU_D_2_C448":
                        case "KOBETU_D_2_C468":
                        case "KOBETU_D_2_C488":
                        case "KOBETU_D_2_C508":
                        case "KOBETU_D_2_C528":
                        case "KOBETU_D_2_C548":
                        case "KOBETU_D_2_C568":
                        case "KOBETU_D_2_C588":
                        case "KOBETU_D_2_C608":
                        case "KOBETU_D_2_C628":

                        case "KOBETU_D_2_C1517":
                        case "KOBETU_D_2_C1537":
                        case "KOBETU_D_2_C1557":
                        case "KOBETU_D_2_C1577":
                        case "KOBETU_D_2_C1597":
                        case "KOBETU_D_2_C1617":
                        case "KOBETU_D_2_C1637":
                        case "KOBETU_D_2_C1657":
                        case "KOBETU_D_2_C1677":
                        case "KOBETU_D_2_C1697":
                        case "KOBETU_D_2_C1717":

                            _isForcedInvokeCalculate = true;
                            break;
                    }
                }
                catch { }
                // InputCalc runs whether or not the field matched the switch, or whether the block
                // above threw, so ordinary input handling never depends on the flag.
                InputCalc((sender as laComboBox).Text.ToString(), (sender as laComboBox).GetFldNo());
            }
        }

        private void laTextBoxFuyoKojo_TextChanged(object sender, EventArgs e)
        {
            if ((sender as laTextBox).IsInput)
            {
                // Same pattern as the family-info text handler: only input with `IsInput` true
                // reaches InputCalc.
                InputCalc((sender as laTextBox).Text.ToString(), (sender as laTextBox).GetFldNo());
            }
        }

        /// <summary>
        /// Although this is wired as a selection-change handler, it forwards the combo's `Text`,
        /// not its index, to InputCalc.
        /// </summary>
        private void laComboBox2_5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as laComboBox).IsInput)
            {
                try
                {
                    // 控除区分は障害者区分と控除人数を再計算
                    _isForcedInvokeCalculate = false;

                    // Fields C1520 to C1700 and C1539 to C1719, each in steps of 20 (ten of each),
                    // request the deferred recalculation; all other combos only go through
                    // InputCalc.
                    switch ((sender as laComboBox).GetFldNo())
                    {
                        case "KOBETU_D_2_C1520":
                        case "KOBETU_D_2_C1540":
                        case "KOBETU_D_2_C1560":
                        case "KOBETU_D_2_C1580":
                        case "KOBETU_D_2_C1600":
                        case "KOBETU_D_2_C1620":
                        case "KOBETU_D_2_C1640":
                        case "KOBETU_D_2_C1660":
                        case "KOBETU_D_2_C1680":
                        case "KOBETU_D_2_C1700":

                        case "KOBETU_D_2_C1539":
                        case "KOBETU_D_2_C1559":
                        case "KOBETU_D_2_C1579":
                        case "KOBETU_D_2_C1599":
                        case "KOBETU_D_2_C1619":
                        case "KOBETU_D_2_C1639":
                        case "KOBETU_D_2_C1659":
                        case "KOBETU_D_2_C1679":
                        case "KOBETU_D_2_C1699":
                        case "KOBETU_D_2_C1719":

                            _isForcedInvokeCalculate = true;
                            break;
                    }
                }
                catch { }
                InputCalc((sender as laComboBox).Text.ToString(), (sender as laComboBox).GetFldNo());
            }
        }

        #endregion

        /// <summary>
        /// 画面入りの時
        /// </summary>
        public override void FormMDIBase_EnterCell(object sender)
        {
            // Both form-specific entry handlers run before the base class's entry handling, and
            // all of that finishes before the pending recalculation below is checked.
            EnterCellKOBETU2(sender); // 扶養控除情報
            EnterCellKOBETU8(sender); // (退職者の該当の有無別)
            base.FormMDIBase_EnterCell(sender);

            // The flag is cleared before the recalculation is called, so each flagged combo change
            // leads to at most one forced recalculation. ReDraw follows so the screen shows the
            // recalculated values.
            if (_isForcedInvokeCalculate)
            {
                _isForcedInvokeCalculate = false;
                D.ForcedInvokeCalculate("KOBETU");

                ReDraw();
            }
        }

        #region IHoteiGamen2 メンバ

        // string→ToIntに変換
        private int GetStringToInt(string value_)
        {
            // A failed parse gives 0 rather than an exception: "abc", "", null, "12.5" and
            // "3000000000" (beyond Int32) all return 0, while "42" returns 42.
            int resultTmp;
            if (Int32.TryParse(value_, out resultTmp))
            {
                return resultTmp;
            }
            else
            {
                return 0;
            }
        }

        // string→ToDecimalに変換
        private decimal GetStringToDecimal(string value_)
        {
            // As with the integer version, unparsable text gives 0. `Decimal.TryParse` here uses
            // the current culture, so the decimal separator follows the system settings.
            decimal resultTmp;
            if (Decimal.TryParse(value_, out resultTmp))
            {
                return resultTmp;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        // デジスタ用ChangeRowEditState
        protected override Hand.Fendevio.Lambda.RowEditState ChangeRowEditStateEx()
        {
            // The row-edit-state decision is delegated entirely to HoteiUtility, passing this
            // form.
            return HoteiUtility.ChangeRowEditStateEx(this);
        }

        /// <summary>行の削除：カーソルの行（扶養親族など）を消し、下の行を詰める</summary>
        public override bool RowDelete()
        {
            string fno = this.GetActiveFldNo();
            // `line` is the index of the repeating row group that holds the cursor. A value of -1
            // means the cursor is not on such a row, and the method returns false without changing
            // anything.
            int line = HoteiUtility.GetRowIndex(this, fno);
            if (line == -1) return false;
            // Each "row" here is a group of columns inside this single active DataRow, so shifting
            // rows means copying column values within the same DataRow.
            DataRow row = this.GetActiveRow();
            int count = HoteiUtility.GetRowCount(this);
            // 入力中の欄は消した行の値を持つので、閉じてから詰め、詰めた値で入り直す
            this.Row.ExecuteLeaveCell(true);
            // Events stay off while columns are overwritten one by one, so intermediate
            // half-shifted states do not trigger calculation. They are restored at the end,
            // followed by a single recalculation.
            this.D.InvokeEvent = false;
            for (int i = line; i < count; i++)
            {
                string[] to = HoteiUtility.GetRowFieldNo(this, i);
                string[] from = i + 1 < count ? HoteiUtility.GetRowFieldNo(this, i + 1) : null;
                for (int j = 0; j < to.Length; j++)
                {
                    // Every field is copied both under its plain column name and under the "A_"
                    // prefixed name. Either is skipped if the table has no such column.
                    foreach (string a in new string[] { "", "A_" })
                    {
                        string col = a + Rows.GetColumnName(to[j]);
                        // `from[j]` is indexed by the position in `to`, so GetRowFieldNo must
                        // return the same number of fields in the same order for every row group.
                        if (row.Table.Columns.Contains(col)) row[col] = from == null ? row.Table.Columns[col].DefaultValue : row[a + Rows.GetColumnName(from[j])];
                    }
                }
            }
            this.D.InvokeEvent = true;
            this.D.ForcedInvokeCalculate("KOBETU");
            // The cursor goes back to the same field number, which now shows the values shifted up
            // from the next group.
            this.MoveFieldNo(fno);
            return true;
        }

        public void comboBoxKobetu_KeyDown(
            object sender,
            System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Tab and Return are matched on `KeyData`, so with Shift or another modifier they
                // do not match. The arrows are matched on `KeyCode`, so modifiers are ignored.
                // Both branches then call `MoveFieldNo` on the active field with 0.
                if (e.KeyData == Keys.Tab ||
                    e.KeyData == Keys.Return)
                {
                    // タブキー　エンターキー
                    MoveFieldNo(GetActiveFldNo(), 0);
                }
                else if (e.KeyCode == Keys.Down ||
                        e.KeyCode == Keys.Up ||
                        e.KeyCode == Keys.Left ||
                        e.KeyCode == Keys.Right)
                {
                    // Marking the arrow key handled stops the combo box from doing its own arrow
                    // handling before the cursor is moved.
                    e.Handled = true;

                    MoveFieldNo(GetActiveFldNo(), 0);
                }
            }
            catch
            {
            }
        }

        private void Table_KOBETU_Shown_1(object sender, EventArgs e)
        {
            try
            {
                // When the form is first shown, focus goes to the toolbar's `comboBoxKobetu`. Any
                // exception is swallowed, so a failure only leaves focus where it was.
                this.toolBarDataSelect31.comboBoxKobetu.Focus();

            }
            catch
            {
            }
        }

        protected override void ColorChange(Color color_)
        {
            try
            {
                base.ColorChange(color_);

                // After the base recolouring, each tab page of `tabControl2_2` is set to the
                // form's own BackColor, not to `color_`. Only pages whose colour differs are
                // assigned.
                foreach (TabPage tp in tabControl2_2.TabPages)
                {
                    if (tp.BackColor != this.BackColor)
                        tp.BackColor = this.BackColor;
                }   
            }
            catch
            {
            }
        }

        /// <summary>
        /// セルの横幅調整
        /// </summary>
        /// <param name="e">SizeChangeEventArgs</param>
        public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
        {
            // Each width is a base pixel count times `AdjustmentWidth`, rounded with
            // `Math.Round`'s default to-even rule. For example, 27 × 1.25 = 33.75 gives 34, and 27
            // × 1.5 = 40.5 gives 40. Unlisted fields fall through to the base class.
            switch (e.FNo)
            {
                #region
                case "KOBETU_D_1_C321":
                    e.Width = (int)Math.Round(HoteiUtility.ADDRESS_SIZE * ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                #endregion

                // 27
                #region
                case "KOBETU_D_2_C407":
                case "KOBETU_D_2_C421":
                case "KOBETU_D_2_C441":
                case "KOBETU_D_2_C461":
                case "KOBETU_D_2_C481":
                case "KOBETU_D_2_C501":
                case "KOBETU_D_2_C521":
                case "KOBETU_D_2_C541":
                case "KOBETU_D_2_C561":
                case "KOBETU_D_2_C581":
                case "KOBETU_D_2_C601":
                case "KOBETU_D_2_C621":
                case "KOBETU_D_2_C1741":
                case "KOBETU_D_2_C1742":
                case "KOBETU_D_2_C1771":
                case "KOBETU_D_2_C1772":
                case "KOBETU_D_2_C1801":
                case "KOBETU_D_2_C1802":
                case "KOBETU_D_2_C1831":
                case "KOBETU_D_2_C1832":
                case "KOBETU_D_2_C1901":
                case "KOBETU_D_2_C1902":
                case "KOBETU_D_2_C1920":
                case "KOBETU_D_4_C804":
                case "KOBETU_D_4_C805":
                case "KOBETU_D_4_C814":
                case "KOBETU_D_4_C815":
                case "KOBETU_D_4_C824":
                case "KOBETU_D_4_C825":
                case "KOBETU_D_4_C1404":
                case "KOBETU_D_4_C1405":
                case "KOBETU_D_4_C1414":
                case "KOBETU_D_4_C1415":
                case "KOBETU_D_4_C1424":
                case "KOBETU_D_4_C1425":
                case "KOBETU_D_4_C1474":
                case "KOBETU_D_4_C1475":
                case "KOBETU_D_4_C834":
                case "KOBETU_D_4_C835":
                case "KOBETU_D_4_C844":
                case "KOBETU_D_4_C845":
                case "KOBETU_D_4_C1434":
                case "KOBETU_D_4_C1435":
                case "KOBETU_D_4_C874":
                case "KOBETU_D_4_C875":
                case "KOBETU_D_4_C884":
                case "KOBETU_D_4_C885":
                case "KOBETU_D_4_C903":
                case "KOBETU_D_4_C913":
                case "KOBETU_D_4_C923":
                case "KOBETU_D_8_C1950":
                    // For example, at an `AdjustmentWidth` of 1.0 every field in this group gets
                    // exactly 27.
                    e.Width = (int)Math.Round(27f * ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                #endregion

                // 71
                #region
                case "KOBETU_D_2_C433":
                case "KOBETU_D_2_C453":
                case "KOBETU_D_2_C473":
                case "KOBETU_D_2_C493":
                case "KOBETU_D_2_C513":
                case "KOBETU_D_2_C533":
                case "KOBETU_D_2_C553":
                case "KOBETU_D_2_C573":
                case "KOBETU_D_2_C593":
                case "KOBETU_D_2_C613":
                case "KOBETU_D_2_C633":
                case "KOBETU_D_2_C1749":
                case "KOBETU_D_2_C1753":
                case "KOBETU_D_2_C1779":
                case "KOBETU_D_2_C1783":
                case "KOBETU_D_2_C1809":
                case "KOBETU_D_2_C1813":
                case "KOBETU_D_2_C1839":
                case "KOBETU_D_2_C1843":
                case "KOBETU_D_4_C1915":
                case "KOBETU_D_8_C1941":
                case "KOBETU_D_8_C1915":
                    e.Width = (int)Math.Round(71f * ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                #endregion

                // 36
                #region
                case "KOBETU_D_2_C434":
                case "KOBETU_D_2_C454":
                case "KOBETU_D_2_C474":
                case "KOBETU_D_2_C494":
                case "KOBETU_D_2_C514":
                case "KOBETU_D_2_C534":
                case "KOBETU_D_2_C554":
                case "KOBETU_D_2_C574":
                case "KOBETU_D_2_C594":
                case "KOBETU_D_2_C614":
                case "KOBETU_D_2_C634":
                    e.Width = (int)Math.Round(36f * ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                #endregion

                #region
                case "KOBETU_D_6_C1183":
                case "KOBETU_D_6_C1190":

                case "KOBETU_D_7_C1333":
                case "KOBETU_D_7_C1340":
                    e.Width = (int)Math.Round(HoteiUtility.TEKIYO4_LIST_SIZE * ControlsManager.GetInstance().AdjustmentWidth);
                    e.Handled = true;
                    break;
                #endregion

                default:
                    base.FormMDIBase_InputAreaSizeChange(e);
                    break;
            }
        }

        /// <summary>
        /// 個人番号IDの取得処理
        /// </summary>
        /// <param name="mynumberIDFNo_">個人番号IDのフィールドNO</param>
        /// <returns></returns>
        protected override string GetMynumberID(DataRow row_, string mynumberIDFNo_)
        {
            if(mynumberIDFNo_ == "KSYAIN_D_1_C34")
            {
                // Only this field number is resolved locally: KSYAIN1 rows are matched where C1
                // equals the row's VIEWIDX. No match returns an empty string.
                DataRow[] arrRowKsyain1 = D.T.Tables["KSYAIN1"].Select("C1 = " + row_["VIEWIDX"]);

                if(arrRowKsyain1.Length == 0)
                    return "";

                // The column read is the fourth underscore-separated part of the field number, so
                // "KSYAIN_D_1_C34" reads column "C34" of the first matching row.
                return arrRowKsyain1[0][mynumberIDFNo_.Split('_')[3]].ToString();
            }

            // All other field numbers use the base class lookup.
            return base.GetMynumberID(row_, mynumberIDFNo_);
        }

        private void Table_KOBETU_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag is reset on every key press and set only for Space, so it reflects just the
            // most recent key pressed on the form.
            this.checkSpaceFlag = false;

            if (e.KeyCode == Keys.Space)
            {
                this.checkSpaceFlag = true;
            }
        }
        
        /// <summary>
        /// 社員情報の受給者番号を個別情報にコピーします。
        /// </summary>
        private void CopyJukyuNo(object sender, EventArgs e)
        {
            // Cancelling the dialog returns without changes, and so does any dialog result when
            // `D.IsReadOnly` is true.
            using (FormCopyJukyuNo frm = new FormCopyJukyuNo())
            {
                // OKボタンではなく、Escボタンの場合は処理をしない
                if (frm.ShowDialog() != DialogResult.OK || D.IsReadOnly)
                    return;

                try
                {
                    // Events are off while KOBETU6 rows are written. The `finally` block turns
                    // them back on even if a lookup throws.
                    D.InvokeEvent = false;
                    
                    if(frm.IsAllCopy() == false)
                    {
                        #region 対象個人の場合

                        // The active row must be a KOBETU6 row; it is linked to KSYAIN1 through
                        // KSYAIN1.C1 = KOBETU6.VIEWIDX, and the first match is used.
                        DB.KOBETU6Row rowKobetu6 = GetActiveRow() as DB.KOBETU6Row;
                        string expression = string.Format("C1 = {0}", rowKobetu6.VIEWIDX);

                        DB.KSYAIN1Row rowKsyain1 = D.T.Tables["KSYAIN1"].Select(expression, "VIEWIDX")[0] as DB.KSYAIN1Row;

                        // A C11 of 0 is treated as nothing to copy, so the existing C1063 is left
                        // as it is. Otherwise the number is stored as text, e.g. 123 becomes
                        // "123".
                        if (rowKsyain1.C11 != 0)
                        {
                            rowKobetu6.BeginEdit();
                            {
                                rowKobetu6.C1063 = rowKsyain1.C11.ToString();
                            }
                            rowKobetu6.EndEdit();
                        }

                        #endregion
                    }
                    else
                    {
                        #region 全個人の場合

                        // An empty filter selects every KSYAIN1 row, ordered by VIEWIDX, and the
                        // same C1/VIEWIDX link is then used in the other direction.
                        DataRow[] arrRowKsyain1_Zenkozin = D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");

                        foreach (DB.KSYAIN1Row rowKsyain1 in arrRowKsyain1_Zenkozin)
                        {
                            if (rowKsyain1.C11 != 0)
                            {
                                string expression = string.Format("VIEWIDX = {0}", rowKsyain1.C1);

                                // A KSYAIN1 row with no matching KOBETU6 row makes the `[0]` index
                                // throw. The catch then ends the loop, and rows already written
                                // keep their new values.
                                DB.KOBETU6Row rowKobetu6 = D.T.Tables["KOBETU6"].Select(expression, "VIEWIDX")[0] as DB.KOBETU6Row;

                                rowKobetu6.BeginEdit();
                                {
                                    rowKobetu6.C1063 = rowKsyain1.C11.ToString();
                                }
                                rowKobetu6.EndEdit();
                            }
                        }

                        #endregion
                    }
                }
                catch
                { }
                finally
                {
                    D.InvokeEvent = true;

                    // The recalculation target is the first six characters of the form's Name, so
                    // Name must be at least that long or `Substring` throws here.
                    D.ForcedInvokeCalculate(this.Name.Substring(0, 6));

                    // ReDraw runs after the recalculation so the copied values and their derived
                    // results are shown together.
                    ReDraw();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose (`disposing` true),
            // not from a finalizer. The base cleanup always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
