/*
 * Validates the dependant and deduction entries of the individual record tables and moves focus
 * back to rejected cells. BeforeCalculateKOBETU8 rejects a new value in a KOBETU8 deduction cell
 * by setting e.Handled and storing the field number in errorFieldNameKOBETU8. EnterCellKOBETU8
 * later moves focus back to that field, as EnterCellKOBETU2 does for errorFieldNameKOBETU2.
 * BackupBeforeCalcValue stores selected KOBETU2, KOBETU5 and KOBETU6 values in _beforeCalcValues,
 * and ShowMessageKOBETU8 compares the recalculated KOBETU2 row against that snapshot to clear
 * KOBETU8 choices that no longer fit, so the snapshot must be taken before the recalculation it is
 * compared with. Rows of the different tables for one record are matched through VIEWIDX.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.ControlsAction;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Hand.Fendevio.Hotei37
{
    public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2
    {
        /// <summary>
        /// ３枚目の用紙（１０回繰り返しのテーブル）の扶養親族に関する項目についてのチェックメッセージ。
        /// </summary>
        private void ShowMessageHOTEI193(DB.KOBETU2Row kobetu2, string era_, int year_, int month_, int date_)
        {
            // Because && binds tighter than ||, the method returns early on any one of four
            // conditions: C1900 is 0 and C1920 is empty, C1900 is 1 and C1902 is empty, C1904 is
            // filled, or C1913 is at most 580000. For example, C1913 = 580000 returns here while
            // 580001 goes on.
            if (kobetu2.C1900 == 0 && kobetu2.C1920 == "" ||
                kobetu2.C1900 == 1 && kobetu2.C1902 == "" ||
                kobetu2.C1904 != "" || kobetu2.C1913 <= 580000)
                return;

            // The age check runs only when X_NENBUN is greater than 7; for smaller values nothing
            // else happens.
            if (base.D["X_NENBUN"].I > 7)
            {
                // -1 marks that no age was found. It stays -1 when neither branch applies, such as
                // a non-empty era with a year of 100 or more, or an empty era with a year outside
                // 1900 to 2100.
                int nenrei_ = -1;
                // A non-empty era with a year below 100 is taken as an era year and passed
                // straight to GetNenrei together with the X_NENBUN value.
                if (era_ != "" && year_ < 100)
                {
                    nenrei_ = HoteiUtility.GetNenrei(era_, year_, month_, date_, base.D["X_NENBUN"].I);
                }
                else if (era_ == "" && 1900 <= year_ && year_ <= 2100)
                {
                    // 和暦で計算
                    DateTime dt;
                    // Builds a year/month/day string such as "1990/4/1" and parses it. An
                    // impossible date such as 2001/2/30 fails the parse and ends the check without
                    // a message.
                    if (DateTime.TryParse(string.Format("{0}/{1}/{2}", year_, month_, date_), out dt) == false)
                        return;
                    List<int> warekiArray = new List<int>();
                    Hand.Fendevio.Lambda.Utility.DateTimeToWareki(dt, warekiArray);
                    // The conversion is expected to give four entries, used below as era code, era
                    // year, month and day. Any other count ends the check without a message.
                    if (warekiArray.Count != 4)
                        return;
                    // The era code is turned into its short string, so a Western-calendar date
                    // takes the same GetNenrei path as a date entered in era form.
                    nenrei_ = HoteiUtility.GetNenrei(Hand.Fendevio.Lambda.Utility.GengoShortString(warekiArray[0]),
                            warekiArray[1], warekiArray[2], warekiArray[3], base.D["X_NENBUN"].I);
                }
                if (nenrei_ == -1)
                    return;

                // Only ages 19 through 22 pass. For example, 18 and 23 show HOTEI193, while 19 and
                // 22 show nothing.
                if (nenrei_ < 19 || 23 <= nenrei_)
                    base.D.MessageManKobetu.MessageShow("HOTEI193");
            }
        }

        /// <summary>
        /// 計算前の変更セルの値を記憶しておく。
        /// </summary>
        /// <param name="row2_"></param>
        public void BackupBeforeCalcValue(DB.KOBETU2Row row2_)
        {
            // Any exception while taking the snapshot is swallowed by the empty catch, so the
            // snapshot may hold only the keys added before the exception.
            try
            {
                // Each call starts from an empty snapshot, so values from an earlier row do not
                // remain.
                _beforeCalcValues.Clear();

                if (row2_ != null)
                {
                    // Keys use the field-number form "KOBETU_D_{table}_C{column}", the same form
                    // ShowMessageKOBETU8 uses to look these values up.
                    _beforeCalcValues.Add("KOBETU_D_2_C724", row2_.C724.ToString());    // 被扶養者人数
                    _beforeCalcValues.Add("KOBETU_D_2_C726", row2_.C726);    // 年収の見積が900万円以下
                    // i runs from 0 to 10, giving the eleven columns C1515, C1535 … C1715 in steps
                    // of 20. ShowMessageKOBETU8 reads C1515 on its own and C1535 to C1715 as the
                    // ten repeated code columns.
                    for (int i = 0; i <= 10; i++)
                    {
                        string itemFld = string.Format("C{0}", 1515 + 20 * i);
                        _beforeCalcValues.Add(string.Format("KOBETU_D_2_{0}", itemFld), row2_[itemFld].ToString());
                    }
                    // Stores the four relation columns C1761, C1791, C1821 and C1851, 30 apart,
                    // which ShowMessageKOBETU8 compares against the codes "6", "7", "8" and "9".
                    for (int i = 0; i <= 3; i++)
                    {
                        string relFld = string.Format("C{0}", 1761 + 30 * i);
                        _beforeCalcValues.Add(string.Format("KOBETU_D_2_{0}", relFld), row2_[relFld].ToString());
                    }
                }

                // 給与収入金額
                DB.KOBETU5Row row5 = (DB.KOBETU5Row)base.D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", row2_.VIEWIDX))[0];
                // The KOBETU5 row is the first match of a Select by VIEWIDX. With no match,
                // indexing [0] throws, and the catch ends the snapshot before the KOBETU5 and
                // KOBETU6 values are added.
                if (row5 != null)
                {
                    _beforeCalcValues.Add("KOBETU_D_5_C1022", row5.C1022.ToString());    // 給与等の金額
                    _beforeCalcValues.Add("KOBETU_D_5_C1051", row5.C1051.ToString());    // 他の所得がある場合
                }

                // 同居特別障害者に関する事項
                DB.KOBETU6Row row6 = (DB.KOBETU6Row)base.D.T.Tables["KOBETU6"].Select(string.Format("VIEWIDX = {0}", row2_.VIEWIDX))[0];
                // The KOBETU6 row is matched by VIEWIDX in the same way as KOBETU5, and its two
                // values are added without conversion.
                if (row6 != null)
                {
                    _beforeCalcValues.Add("KOBETU_D_6_C1183", row6.C1183);    // 氏名
                    _beforeCalcValues.Add("KOBETU_D_6_C1190", row6.C1190);    // 給与等の金額又は事業所得等の金額
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ３枚目の扶養控除等タブでの呼び出しチェック処理。
        /// </summary>
        /// <param name="sender"></param>
        private void EnterCellKOBETU2(object sender)
        {
            // Enum.Parse matches the selected tab's key to KobetuTabKey, ignoring case; a key that
            // is not a member of the enum makes it throw.
            Hand.Fendevio.Hotei37.Table_KOBETU.KobetuTabKey kobetuTabKey =
                (Hand.Fendevio.Hotei37.Table_KOBETU.KobetuTabKey)
                    Enum.Parse(typeof(Hand.Fendevio.Hotei37.Table_KOBETU.KobetuTabKey),
                        ultraTabControl1.SelectedTab.Key, true);

            // Focus is pulled back only while one of the two dependant tabs is shown.
            if (kobetuTabKey == KobetuTabKey.扶養控除等 ||
                kobetuTabKey == KobetuTabKey.扶養控除等_年分8)
            {
                // A pending error field is moved to only when focus is on some other field, so
                // entering the error field itself needs no move.
                if (!string.IsNullOrEmpty(errorFieldNameKOBETU2) &&
                    base.GetActiveFldNo() != errorFieldNameKOBETU2)
                {
                    string goErrorFieldName = errorFieldNameKOBETU2;
                    // The pending name is cleared before MoveFieldNo, so if the move raises this
                    // handler again, it finds nothing pending and does not move again.
                    errorFieldNameKOBETU2 = "";
                    MoveFieldNo(goErrorFieldName, base.GetActiveRowIndex());
                }
            }
            else
                errorFieldNameKOBETU2 = "";
        }

        /// <summary>
        /// 5枚目・基礎控除等・配偶者控除等・配偶者の合計所得タブでの事前チェック。
        /// </summary>
        /// <param name="e"></param>
        private void BeforeCalculateKOBETU8(CalcEventArgs e)
        {
            // Values already rejected by an earlier handler, and all edits while the data is
            // read-only, pass without these checks.
            if (e.Handled || base.D.IsReadOnly)
                return;

            // Only edits on a KOBETU8 row are checked; cells of other rows are accepted as
            // entered.
            DB.KOBETU8Row row8 = GetActiveRow() as DB.KOBETU8Row;
            if (row8 == null)
                return;

            switch (e.FNo)
            {
                // The four cells C1934 to C1937 are mutually exclusive. Marking one with "○" while
                // another already holds "○" is rejected with HOTEI103.
                case "KOBETU_D_8_C1934":
                case "KOBETU_D_8_C1935":
                case "KOBETU_D_8_C1936":
                case "KOBETU_D_8_C1937":
                    {
                        // 四者択一。
                        if (e.Value == "○")
                        {
                            bool othersOK = false;
                            for (int j = 0; j <= 3; j++)
                            {
                                string name7 = string.Format("C{0}", 1934 + j);
                                // e.FNo.Split('_')[3] takes the column part, e.g. "C1936" from
                                // "KOBETU_D_8_C1936", so the cell being edited is skipped. With
                                // C1934 already "○", marking C1936 stops at j = 0.
                                if (name7 != e.FNo.Split('_')[3] && row8[name7].ToString() == "○")
                                {
                                    othersOK = true;
                                    break;
                                }
                            }
                            if (othersOK)
                            {
                                // isShownMessage only suppresses the dialog; the cell is still
                                // rejected and its field number is kept for EnterCellKOBETU8.
                                if (!isShownMessage) base.D.MessageManKobetu.MessageShow("HOTEI103");
                                errorFieldNameKOBETU8 = e.FNo;
                                e.Handled = true;
                            }
                        }
                        break;
                    }
            }
            // A value rejected by the exclusivity rule skips the per-cell checks below.
            if (e.Handled)
                return;

            switch (e.FNo)
            {
                case "KOBETU_D_8_C1934":
                    {
                        // Clearing any of the four choices also clears C1950, which
                        // ShowMessageKOBETU8 reads as the field number of the KOBETU2 entry the
                        // choice refers to.
                        if (e.Value == "")
                        {
                            row8.C1950 = "";
                            break;
                        }

                        // The KOBETU2 row of the same record is the first match by VIEWIDX; the
                        // check assumes such a row exists.
                        DB.KOBETU2Row row2 = (DB.KOBETU2Row)base.D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", row8.VIEWIDX))[0];
                        // "○" in C1934 is refused while KOBETU2 C726 holds "0".
                        if (row2.C726 == "0" && e.Value == "○")
                        {
                            if (!isShownMessage) base.D.MessageManKobetu.MessageShow("HOTEI099");
                            errorFieldNameKOBETU8 = e.FNo;
                            e.Handled = true;
                        }
                        break;
                    }
                case "KOBETU_D_8_C1935":
                    {
                        if (e.Value == "")
                        {
                            row8.C1950 = "";
                            break;
                        }
                        DB.KOBETU2Row row2 = (DB.KOBETU2Row)base.D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", row8.VIEWIDX))[0];
                        bool flg = false;
                        for (int j = 0; j <= 3; j++)
                        {
                            // flg is set when any of the four relation columns C1761, C1791, C1821
                            // or C1851 holds "6".
                            if (row2[string.Format("C{0}", 1761 + 30 * j)].ToString() == "6")
                            {
                                flg = true; break;
                            }
                        }
                        // "○" in C1935 is refused only when C1515 is "0" and no relation column
                        // holds "6". Any other C1515 value, or a "6" in some relation column, lets
                        // it pass.
                        if (row2.C1515 == "0" && !flg && e.Value == "○")
                        {
                            if (!isShownMessage)
                            {
                                // C1925 selects between two message sets: 1 shows HOTEI100, and
                                // any other value shows HOTEI200. C1936 and C1937 use the same
                                // split.
                                if (row2.C1925 == 1)     // 平成２５分
                                    base.D.MessageManKobetu.MessageShow("HOTEI100");
                                else
                                    base.D.MessageManKobetu.MessageShow("HOTEI200");
                            }
                            errorFieldNameKOBETU8 = e.FNo;
                            e.Handled = true;
                        }
                        break;
                    }
                case "KOBETU_D_8_C1936":
                    {
                        if (e.Value == "")
                        {
                            row8.C1950 = "";
                            break;
                        }
                        DB.KOBETU2Row row2 = (DB.KOBETU2Row)base.D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", (int)row8["VIEWIDX"]))[0];
                        bool flg = false;
                        // Looks through the ten code columns C1535 to C1715, 20 apart, for "3" or
                        // "4", and then through the four relation columns for "7" or "8". "○" in
                        // C1936 needs at least one hit in either group.
                        for (int j = 0; j <= 9; j++)
                        {
                            string code = row2[string.Format("C{0}", 1535 + 20 * j)].ToString();
                            if (code == "3" || code == "4") { flg = true; break; }
                        }
                        bool flg2 = false;
                        for (int j = 0; j <= 3; j++)
                        {
                            string code = row2[string.Format("C{0}", 1761 + 30 * j)].ToString();
                            if (code == "7" || code == "8") { flg2 = true; break; }
                        }
                        if (!flg && !flg2 && e.Value == "○")
                        {
                            if (!isShownMessage)
                            {
                                if (row2.C1925 == 1)     // 平成２５分
                                    base.D.MessageManKobetu.MessageShow("HOTEI101");
                                else
                                    base.D.MessageManKobetu.MessageShow("HOTEI201");
                            }
                            errorFieldNameKOBETU8 = e.FNo;
                            e.Handled = true;
                        }
                        break;
                    }
                case "KOBETU_D_8_C1937":
                    {
                        if (e.Value == "")
                        {
                            row8.C1950 = "";
                            break;
                        }
                        DB.KOBETU2Row row2 = (DB.KOBETU2Row)base.D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", (int)row8["VIEWIDX"]))[0];
                        bool flg = false;
                        // C1937 uses the same two scans with codes "4" or "5" and relation codes
                        // "8" or "9". A code of "4" therefore qualifies both C1936 and C1937.
                        for (int j = 0; j <= 9; j++)
                        {
                            string code = row2[string.Format("C{0}", 1535 + 20 * j)].ToString();
                            if (code == "4" || code == "5") { flg = true; break; }
                        }
                        bool flg2 = false;
                        for (int j = 0; j <= 3; j++)
                        {
                            string code = row2[string.Format("C{0}", 1761 + 30 * j)].ToString();
                            if (code == "8" || code == "9") { flg2 = true; break; }
                        }
                        if (!flg && !flg2 && e.Value == "○")
                        {
                            if (!isShownMessage)
                            {
                                if (row2.C1925 == 1)     // 平成２５分
                                    base.D.MessageManKobetu.MessageShow("HOTEI102");
                                else
                                    base.D.MessageManKobetu.MessageShow("HOTEI202");
                            }
                            errorFieldNameKOBETU8 = e.FNo;
                            e.Handled = true;
                        }
                        break;
                    }
                case "KOBETU_D_8_C1947":
                    {
                        // The amount in C1947 is limited only when A_C1947 is 2.
                        if (row8.A_C1947 == 2)
                        {
                            DB.KOBETU2Row row2 = (DB.KOBETU2Row)base.D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", row8.VIEWIDX))[0];
                            // An empty or non-numeric value is not checked against the limit.
                            decimal amount;
                            bool parsed = decimal.TryParse(e.Value, out amount);
                            // The limit depends on C1925: 480000 when it is 1, 580000 when it is
                            // 0, and no limit for any other value. For example, 500000 is refused
                            // with HOTEI134 when C1925 is 1 but accepted when it is 0.
                            if (row2.C1925 == 1 && parsed && amount > 480000)
                            {
                                if (!isShownMessage) base.D.MessageManKobetu.MessageShow("HOTEI134");
                                errorFieldNameKOBETU8 = e.FNo;
                                e.Handled = true;
                            }
                            else if (row2.C1925 == 0 && parsed && amount > 580000)
                            {
                                if (!isShownMessage) base.D.MessageManKobetu.MessageShow("HOTEI135");
                                errorFieldNameKOBETU8 = e.FNo;
                                e.Handled = true;
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 5枚目・基礎控除等・配偶者控除等・配偶者の合計所得タブでの呼び出しチェック処理。内部では、ShowMessageKOBETU8()をisShowMessage=trueで呼び出している。
        /// </summary>
        private void CalculatedCellKOBETU8()
        {
            // The active row may belong to another table of the record; in that case the KOBETU8
            // row is found through its VIEWIDX.
            DataRow aRow = this.GetActiveRow();
            if (aRow == null)
                return;

            DB.KOBETU8Row row8 = aRow is DB.KOBETU8Row ? (DB.KOBETU8Row)aRow :
                (DB.KOBETU8Row)base.D.T.Tables["KOBETU8"].Select(string.Format("VIEWIDX = '{0}'", aRow["VIEWIDX"]))[0];
            if (row8 == null)
                return;

            // base.D.InvokeEvent is turned off while the check edits row8, and the finally block
            // turns it back on even if the check throws.
            base.D.InvokeEvent = false;
            try
            {
                // The current C1950 is passed as valueC1950, so the "C1950 != valueC1950" test in
                // ShowMessageKOBETU8 only fires for callers that pass a different value.
                ShowMessageKOBETU8(row8, row8.C1950, true);
            }
            finally
            {
                base.D.InvokeEvent = true;
            }
        }

        /// <summary>
        /// Compares the record's KOBETU2 row with the _beforeCalcValues snapshot and, for whichever
        /// of C1934 to C1937 is marked, clears the choice or its C1950 reference when the KOBETU2
        /// data no longer supports it. It returns the code of the last rule that fired, or "" when
        /// no rule fired or KKIHON_T_1_1_19 is nonzero. isShowMessage decides whether that code is
        /// shown and a calculation forced, and the snapshot must hold every key read here.
        /// </summary>
        public string ShowMessageKOBETU8(DB.KOBETU8Row row8, string valueC1950, bool isShowMessage = true)
        {
            string goErrNo = "";

           // A nonzero KKIHON_T_1_1_19 skips every check and returns "" without touching row8.
           if (base.D["KKIHON_T_1_1_19"].I != 0)
                return "";

            DB.KOBETU2Row row2 = (DB.KOBETU2Row)base.D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = '{0}'", row8.VIEWIDX))[0];

            // BeginEdit and the EndEdit in finally group the changes to row8; EndEdit runs even
            // when an exception is swallowed by the empty catch.
            row8.BeginEdit();
            try
            {
                // 変更セルの数字を持って
                if (row8.C1934 == "○")
                {
                    // C1934 is cleared only when C726 differs from the snapshot and is now "0"; a
                    // C726 that was already "0" leaves it unchanged.
                    if (row2.C726 != _beforeCalcValues["KOBETU_D_2_C726"])
                    {
                        // 年収の見積が９００万円以下の項目が変更された
                        if (row2.C726 == "0")
                        {
                            row8.C1934 = "";
                            goErrNo = "HOTEI094"; 
                        }
                    }
                }
                else if (row8.C1935 == "○")
                {
                    // C1950 names the KOBETU2 field the choice points to, each paired with one
                    // column: C421 with C1515, C1742 with C1761, C1772 with C1791, C1802 with
                    // C1821, and C1832 with C1851. If the paired column changed since the snapshot
                    // and no longer qualifies, only C1950 is cleared. For example, C1950
                    // "KOBETU_D_2_C1772" with C1791 going from "6" to "2" clears it with HOTEI095.
                    if (row8.C1950 == "KOBETU_D_2_C421" && row2.C1515 != _beforeCalcValues["KOBETU_D_2_C1515"] && row2.C1515 == "0" ||
                        row8.C1950 == "KOBETU_D_2_C1742" && row2.C1761 != _beforeCalcValues["KOBETU_D_2_C1761"] && row2.C1761 != "6" ||
                        row8.C1950 == "KOBETU_D_2_C1772" && row2.C1791 != _beforeCalcValues["KOBETU_D_2_C1791"] && row2.C1791 != "6" ||
                        row8.C1950 == "KOBETU_D_2_C1802" && row2.C1821 != _beforeCalcValues["KOBETU_D_2_C1821"] && row2.C1821 != "6" ||
                        row8.C1950 == "KOBETU_D_2_C1832" && row2.C1851 != _beforeCalcValues["KOBETU_D_2_C1851"] && row2.C1851 != "6")
                    {
                        row8.C1950 = "";
                        goErrNo = "HOTEI095";
                    }

                    bool flg = false;
                    for (int i = 0; i <= 3; i++)
                    {
                        string name = string.Format("C{0}", 1761 + (30 * i));
                        if (row2[name].ToString() == "6") { flg = true; break; }
                    }

                    // When C1515 has just become "0", C1935 itself is cleared unless some relation
                    // column still holds "6".
                    if (row2.C1515 != _beforeCalcValues["KOBETU_D_2_C1515"] && row2.C1515 == "0")
                    {
                        // 障害の状態 ;本人のみ
                        if (!flg)
                        {
                            row8.C1935 = "";
                            goErrNo = "HOTEI095";
                        }
                    }
                    else
                    {
                        // まだ計算発生前はこちら。
                        bool flg2 = false;
                        for (int i = 0; i <= 3; i++)
                        {
                            string fldname = string.Format("KOBETU_D_2_C{0}", 1761 + (30 * i));
                            if (_beforeCalcValues[fldname] == "6") { flg2 = true; break; }
                        }

                        if (flg2 && (!flg && row2.C1515 == "0"))
                        {
                            row8.C1935 = "";
                            goErrNo = "HOTEI095";
                        }
                    }
                }
                else if (row8.C1936 == "○")
                {
                    if (!String.IsNullOrEmpty(row8.C1950))
                    {
                        // The column number is read from C1950, e.g. "KOBETU_D_2_C481" gives 481.
                        // A value not in this form makes the parse throw, and the empty catch
                        // leaves row8 as far as it was edited.
                        int currentColumnValue = int.Parse(row8.C1950.Split('_')[3].Substring(1));
                        if (currentColumnValue < 1742)
                        {
                            // Below 1742, the reference is to one of the repeated entries spaced
                            // 20 apart from 441. For example, 481 gives i = 2 and the code column
                            // C1575, which must hold "3" or "4".
                            int i = (currentColumnValue - 441) / 20;
                            string name = string.Format("C{0}", 1535 + (20 * i));
                            string code = row2[name].ToString();
                            if (code != "3" && code != "4")
                            {
                                row8.C1950 = "";
                                goErrNo = "HOTEI096";
                            }
                        }
                        else
                        {
                            // From 1742 on, it refers to a relation entry spaced 30 apart. For
                            // example, 1802 gives i = 2 and C1821, which must hold "7" or "8".
                            int i = (currentColumnValue - 1742) / 30;
                            string name = string.Format("C{0}", 1761 + (30 * i));
                            string code = row2[name].ToString();
                            if (code != "7" && code != "8")
                            {
                                row8.C1950 = "";
                                goErrNo = "HOTEI096";
                            }
                        }
                    }
                    else if (row8.C1950 != valueC1950)
                    {
                        goErrNo = "HOTEI096";
                    }

                    // flg means a code "3" or "4" was in the snapshot, flg_ means one is in the
                    // current row, and flg2 means a relation "7" or "8" is in the current row.
                    // Each loop stops at its first hit.
                    bool flg = false;
                    for (int j = 0; j <= 9; j++)
                    {
                        string columnName = string.Format("KOBETU_D_2_C{0}", 1535 + (20 * j));
                        string code = _beforeCalcValues[columnName];
                        if (code == "3" || code == "4")
                            flg = true;
                        if (flg)
                            break;
                    }
                    bool flg_ = false;
                    for (int j = 0; j <= 9; j++)
                    {
                        string columnName = string.Format("C{0}", 1535 + (20 * j));
                        string code = row2[columnName].ToString();
                        if (code == "3" || code == "4")
                            flg_ = true;
                        if (flg_)
                            break;
                    }

                    bool flg2 = false;
                    for (int j = 0; j <= 3; j++)
                    {
                        string columnName = string.Format("C{0}", 1761 + (30 * j));
                        string code = row2[columnName].ToString();
                        if (code == "7" || code == "8")
                            flg2 = true;
                        if (flg2)
                            break;
                    }

                    // If a qualifying code existed before, is gone now, and no relation qualifies,
                    // C1936 is cleared with HOTEI097, which replaces any HOTEI096 set above.
                    if (flg && !flg_)
                    {
                        if (!flg2)
                        {
                            row8.C1936 = "";
                            goErrNo = "HOTEI097";
                        }
                    }
                    else
                    {
                        bool flg2_ = false;
                        for (int j = 0; j <= 3; j++)
                        {
                            string fldname = string.Format("KOBETU_D_2_C{0}", 1761 + (30 * j));
                            string code = _beforeCalcValues[fldname];
                            if (code == "7" || code == "8")
                                flg2_ = true;
                            if (flg2_)
                                break;
                        }

                        // Otherwise C1936 is cleared when a qualifying relation existed in the
                        // snapshot but neither a relation nor a code qualifies now.
                        if (flg2_ && (!flg2 && !flg_))
                        {
                            row8.C1936 = "";
                            goErrNo = "HOTEI097";
                        }
                    }
                }
                else if (row8.C1937 == "○")
                {
                    if (!String.IsNullOrEmpty(row8.C1950))
                    {
                        // C1937 resolves C1950 the same way, but requires codes "4" or "5" in the
                        // repeated entries and "8" or "9" in the relation entries.
                        int currentColumnValue = int.Parse(row8.C1950.Split('_')[3].Substring(1));
                        if (currentColumnValue < 1742)
                        {
                            int i = (currentColumnValue - 441) / 20;
                            string name = string.Format("C{0}", 1535 + (20 * i));
                            string code = row2[name].ToString();
                            if (code != "4" && code != "5")
                            {
                                row8.C1950 = "";
                                goErrNo = "HOTEI096";
                            }
                        }
                        else
                        {
                            int i = (currentColumnValue - 1742) / 30;
                            string name = string.Format("C{0}", 1761 + (30 * i));
                            string code = row2[name].ToString();
                            if (code != "8" && code != "9")
                            {
                                row8.C1950 = "";
                                goErrNo = "HOTEI096";
                            }
                        }
                    }
                    else if (row8.C1950 != valueC1950)
                    {
                        goErrNo = "HOTEI096";
                    }

                    bool flg = false;
                    for (int j = 0; j <= 9; j++)
                    {
                        string columnName = string.Format("KOBETU_D_2_C{0}", 1535 + (20 * j));
                        string code = _beforeCalcValues[columnName];
                        if (code == "4" || code == "5")
                            flg = true;
                        if (flg)
                            break;
                    }
                    bool flg_ = false;
                    for (int j = 0; j <= 9; j++)
                    {
                        string columnName = string.Format("C{0}", 1535 + (20 * j));
                        string code = row2[columnName].ToString();
                        if (code == "4" || code == "5")
                            flg_ = true;
                        if (flg_)
                            break;
                    }

                    bool flg2 = false;
                    for (int j = 0; j <= 3; j++)
                    {
                        string columnName = string.Format("C{0}", 1761 + (30 * j));
                        string code = row2[columnName].ToString();
                        if (code == "8" || code == "9")
                            flg2 = true;
                        if (flg2)
                            break;
                    }

                    // Unlike C1936, an HOTEI096 set above also leads into the current-state test.
                    // For example, with no "4" or "5" in the snapshot but C1950 "KOBETU_D_2_C461",
                    // which maps to C1555 whose code is now "1", C1950 is cleared; if nothing
                    // qualifies now, C1937 is cleared too and the code becomes HOTEI097.
                    if (flg || goErrNo == "HOTEI096")
                    {
                        if (!flg_)
                        {
                            if (!flg2)
                            {
                                row8.C1937 = "";
                                goErrNo = "HOTEI097";
                            }
                        }
                    }
                    else
                    {
                        bool flg2_ = false;
                        for (int j = 0; j <= 3; j++)
                        {
                            string fldname = string.Format("KOBETU_D_2_C{0}", 1761 + (30 * j));
                            string code = _beforeCalcValues[fldname];
                            if (code == "8" || code == "9")
                                flg2_ = true;
                            if (flg2_)
                                break;
                        }

                        // The same holds in this branch: a relation "8" or "9" in the snapshot, or
                        // an HOTEI096 set above, leads to clearing C1937 when neither a relation
                        // nor a code qualifies now.
                        if (flg2_ || goErrNo == "HOTEI096")
                        {
                            if (!flg2 && !flg_)
                            {
                                row8.C1937 = "";
                                goErrNo = "HOTEI097";
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                row8.EndEdit();
            }

            if (!string.IsNullOrEmpty(goErrNo))
            {
                // With isShowMessage, the code is shown and a KOBETU calculation is forced after
                // the cells were cleared; with false, only the returned code reports the result.
                if (isShowMessage)
                {
                    base.D.MessageManKobetu.MessageShow(goErrNo);
                    base.D.ForcedInvokeCalculate("KOBETU");
                }

                // The MDI children are redrawn whenever a code was set, whether or not it was
                // shown.
                if (base.MdiParentForm != null)
                {
                    base.MdiParentForm.RedrawMDIChildren();
                }
            }

            // An empty string means no rule fired, so no choice or reference was cleared.
            return goErrNo;
        }

        /// <summary>
        /// 5枚目・基礎控除等・配偶者控除等・配偶者の合計所得タブでの呼び出しチェック処理。
        /// </summary>
        /// <param name="sender"></param>
        private void EnterCellKOBETU8(object sender)
        {
            // Resolves the tab the same way as EnterCellKOBETU2; an unknown tab key makes
            // Enum.Parse throw.
            Hand.Fendevio.Hotei37.Table_KOBETU.KobetuTabKey kobetuTabKey =
                (Hand.Fendevio.Hotei37.Table_KOBETU.KobetuTabKey)
                    Enum.Parse(typeof(Hand.Fendevio.Hotei37.Table_KOBETU.KobetuTabKey),
                        ultraTabControl1.SelectedTab.Key, true);

            // Only the two deduction tabs keep the pending field; on any other tab it is dropped.
            if (kobetuTabKey == KobetuTabKey.基礎控除_配偶者控除等 ||
                kobetuTabKey == KobetuTabKey.基礎控除_配偶者控除等_年分8)
            {
                // Returns focus to the cell BeforeCalculateKOBETU8 rejected, clearing the pending
                // name before the move as EnterCellKOBETU2 does.
                if (!string.IsNullOrEmpty(errorFieldNameKOBETU8) &&
                    base.GetActiveFldNo() != errorFieldNameKOBETU8)
                {
                    string goErrorFieldName = errorFieldNameKOBETU8;
                    errorFieldNameKOBETU8 = "";
                    MoveFieldNo(goErrorFieldName, base.GetActiveRowIndex());
                }
            }
            else
                errorFieldNameKOBETU8 = "";
        }
    }
}
