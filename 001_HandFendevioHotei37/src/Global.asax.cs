/*
 * Checks a value entered into one field of the active KOBETU2Row and picks the rule by the field
 * number in e.FNo. Some branches reject the value by setting e.Handled, often also storing the
 * field in errorFieldNameKOBETU2 or resetting a checkbox. Others only show a message and let the
 * value pass. Several branches rewrite linked columns of the same row, holding D.InvokeEvent false
 * while they write and setting it true afterwards. checkSpaceFlag is shared by the confirmation
 * prompts, and repeated field groups map to columns by strides of 20 or by an offset read from
 * C1920.
 */
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37 {
    public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2 {
        /// <summary>
        /// 検証前イベントハンドラ
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        /// <remarks></remarks>
        private void BeforeCalculateKOBETU2(Hand.Fendevio.Lambda.Controls.CalcEventArgs e) {
            // A value already marked handled, or a read-only D, is left untouched.
            if (e.Handled || D.IsReadOnly)
                return;

            // The `as` cast yields null if GetActiveRow returns null or a row of another type, so
            // the switch only runs against a KOBETU2Row.
            DB.KOBETU2Row objRow = GetActiveRow() as DB.KOBETU2Row;
            //nullの時、以降の処理は行わない
            if (objRow == null) {
                return;
            }
            // i is reused by several branches as a block index, either a stride of 20 or an
            // offset. USER_C1902_LIMIT_AGE starts at -1, only the C1539 group assigns it, and that
            // group rejects negative values.
            int i = 0;
            int USER_C1902_LIMIT_AGE = -1;
            switch (e.FNo) {
                case "KOBETU_D_2_C1924":
                    if ((decimal)D["X_NENBUN"].I > 7) {
                        break;
                    }
                    // Only a change of C1924 from 0 to 1, or from 1 to 0, prompts; entering the
                    // current value again does nothing.
                    if (objRow.C1924 == 0 && e.Value == "1") {
                        // While checkSpaceFlag is set, the prompt is shown once with its answer
                        // ignored and the flag is cleared, so only the answer from the following
                        // showing decides.
                        if (checkSpaceFlag) {
                            checkSpaceFlag = false;
                            D.MessageManKobetu.MessageShow("HOTEI195");
                        }
                        // On Yes, each of the ten 20-column blocks is scanned. If C(1539+20j)
                        // holds 障害者, and either C(1537+20j) is non-empty or C(447+20j) exceeds
                        // 480000, then C(1539+20j) is cleared. For j = 3 the columns are C1599,
                        // C1597 and C507.
                        if (D.MessageManKobetu.MessageShow("HOTEI195") == "Yes") {
                            for (int j = 0; j < 10; j++) {
                                i = 20 * j;
                                if ((string)objRow[string.Format("C{0}", 1539 + (20 * j))] == "障害者") {
                                    if (!string.IsNullOrEmpty((string)objRow[string.Format("C{0}", 1537 + (20 * j))]) || (decimal)objRow[string.Format("C{0}", 447 + (20 * j))] > 480000) {
                                        objRow[string.Format("C{0}", 1539 + (20 * j))] = "";
                                    }
                                }
                            }
                        } else {
                            // Refusing rejects the value and unticks laCheckBox2_0_9, so the box
                            // matches the unchanged C1924.
                            e.Handled = true;
                            laCheckBox2_0_9.Checked = false;
                        }
                    } else if (objRow.C1924 == 1 && e.Value == "0") {
                        //「同居老親等となる者の数」or「障害者の数」が0になった
                        if (checkSpaceFlag) {
                            checkSpaceFlag = false;
                            D.MessageManKobetu.MessageShow("HOTEI196");
                        }
                        // Any answer but Yes rejects the change and ticks laCheckBox2_0_9 again.
                        if (D.MessageManKobetu.MessageShow("HOTEI196") != "Yes") {
                            e.Handled = true;
                            laCheckBox2_0_9.Checked = true;
                        }
                    }
                    break;
                // The eleven fields from C430 to C630, 20 apart, are blocked when the column named
                // A_ plus the column name holds 1.
                case "KOBETU_D_2_C430": //「Ｈ」
                case "KOBETU_D_2_C450": //「Ｉ」
                case "KOBETU_D_2_C470": //「Ｊ」
                case "KOBETU_D_2_C490": //「Ｋ」
                case "KOBETU_D_2_C510": //「Ｌ」
                case "KOBETU_D_2_C530": //「Ｍ」
                case "KOBETU_D_2_C550": //「Ｎ」
                case "KOBETU_D_2_C570": //「Ｏ」
                case "KOBETU_D_2_C590": //「Ｐ」
                case "KOBETU_D_2_C610": //「Ｑ」
                case "KOBETU_D_2_C630": //「Ｒ」
                    //入力不可属性
                    try {
                        // Any failure of the lookup or of the byte cast is caught and ignored, and
                        // the value then passes.
                        string fieldName = Lambda.Utility.GetColumnName(e.FNo);
                        if ((byte)objRow["A_" + fieldName] == 1) {
                            e.Handled = true;
                            return;
                        }
                    } catch {
                    }
                    break;
                // C720 and C721 exclude each other, so setting one to 1 zeroes the other. The
                // finally block restores D.InvokeEvent and ends the edit even if the assignment
                // throws.
                case "KOBETU_D_2_C720": //「Ｔ」
                case "KOBETU_D_2_C721": //⑱
                    if (e.Value == "1") {
                        D.InvokeEvent = false;
                        try {
                            objRow.BeginEdit();
                            if (e.FNo == "KOBETU_D_2_C720")
                                objRow.C721 = 0;
                            else
                                objRow.C720 = 0;
                        } finally {
                            D.InvokeEvent = true;
                            objRow.EndEdit();
                        }
                    }
                    break;
                // C409 and C410 follow the same mutual exclusion but without BeginEdit. An
                // exception is swallowed, and D.InvokeEvent is set back afterwards either way.
                case "KOBETU_D_2_C409": //「２８歳未満」
                case "KOBETU_D_2_C410": //「２８歳未満（開始）」
                    if (e.Value == "1") {
                        D.InvokeEvent = false;
                        try {
                            if (e.FNo == "KOBETU_D_2_C409")
                                objRow.C410 = 0;
                            else
                                objRow.C409 = 0;
                        } catch {
                        }
                        D.InvokeEvent = true;
                    }
                    break;
                // When C407 is empty and 本人 is chosen, C407 is filled from column C14 of the first
                // KSYAIN1 row whose C1 equals this row's VIEWIDX, with rows sorted by VIEWIDX. If
                // no row matches, C407 stays empty.
                case "KOBETU_D_2_C408": //「Ａ」
                    try {
                        if (objRow.C407 == "" && e.Value == "本人") {   // 氏名
                            D.InvokeEvent = false;
                            System.Data.DataRow[] rows = D.T.Tables["KSYAIN1"].Select(string.Format("C1 = {0}", objRow.VIEWIDX), "VIEWIDX");
                            if (rows.Length != 0) {
                                objRow.C407 = rows[0]["C14"].ToString();   // 従業員から取得
                            }
                        }
                    } catch {
                    }
                    // Runs on every path through this case, including when D.InvokeEvent was never
                    // cleared.
                    D.InvokeEvent = true;
                    break;
                // C727 and C728 follow the same mutual exclusion. EndEdit and D.InvokeEvent are
                // restored in finally even when the write throws.
                case "KOBETU_D_2_C727": // ②「２８歳未満」
                case "KOBETU_D_2_C728": // ③「２８歳未満（開始）」
                    D.InvokeEvent = false;
                    objRow.BeginEdit();
                    try {
                        if (e.Value == "1") {
                            if (e.FNo == "KOBETU_D_2_C727")
                                objRow.C728 = 0;
                            else
                                objRow.C727 = 0;
                        }
                    } catch {
                    } finally {
                        objRow.EndEdit();
                        D.InvokeEvent = true;
                    }
                    break;
                // Changing C1900 while C1902 holds a value needs OK on HOTEI165. A refusal rejects
                // the value, puts laCheckBox2_5_3 back to its previous state and returns before
                // anything is cleared.
                case "KOBETU_D_2_C1900":
                    if (e.Value == "1") {
                        if (objRow.C1902 != "") {
                            if (checkSpaceFlag) {
                                checkSpaceFlag = false;
                                MessageMan.MessageShow("HOTEI165");
                            }
                            if (MessageMan.MessageShow("HOTEI165") != "OK") {
                                e.Handled = true;
                                laCheckBox2_5_3.Checked = false;
                                return;
                            }
                        }
                    } else {
                        if (objRow.C1902 != "") {
                            if (checkSpaceFlag) {
                                checkSpaceFlag = false;
                                MessageMan.MessageShow("HOTEI165");
                            }
                            if (D.MessageManKobetu.MessageShow("HOTEI165") != "OK") {
                                e.Handled = true;
                                laCheckBox2_5_3.Checked = true;
                                return;
                            }
                        }
                    }
                    // Reached whether C1900 is being set or cleared. Sixteen text columns are
                    // emptied and seven numeric columns are zeroed in one edit, and any exception
                    // during the writes is swallowed.
                    D.InvokeEvent = false;
                    try {
                        objRow.BeginEdit();
                        objRow.C1901 = objRow.C1902 = objRow.C1903 = objRow.C1904 = objRow.C1906 = objRow.C2271 = objRow.C1910 = objRow.C1912 = objRow.C1914 = objRow.C1915 = objRow.C1916 = objRow.C1917 = objRow.C1918 = objRow.C1920 = objRow.C1921 = objRow.C1922 = "";
                        objRow.C1905 = objRow.C2272 = objRow.C1907 = objRow.C1908 = objRow.C1909 = objRow.C1919 = 0;
                        objRow.C1913 = 0;
                        objRow.EndEdit();
                    } catch { }
                    D.InvokeEvent = true;
                    break;
                // Each of the ten fields C1539 to C1719, 20 apart, belongs to one block; an empty
                // value skips all checks.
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
                    if (e.Value == "")
                        break;
                    // objRow is fetched again from GetActiveRow. The block index comes from the
                    // column number: if the column name is C1579, Substring(1) gives 1579 and i =
                    // (1579 - 1539) / 20 = 2. The columns read below are then C480, C481 and C490.
                    objRow = GetActiveRow() as DB.KOBETU2Row;
                    // 該当行インデックスを取得
                    i = (GetStringToInt(Lambda.Utility.GetColumnName(e.FNo).Substring(1)) - 1539) / 20;
                    //生年月日を取得
                    USER_C1902_LIMIT_AGE = GetStringToInt(objRow[string.Format("C{0}", 440 + (20 * i))].ToString());
                    //若しくは、生年月日を取得不可
                    if (objRow[string.Format("C{0}", 441 + (20 * i))].ToString() == "" || USER_C1902_LIMIT_AGE < 0) {
                        // An empty C(441+20i), or a negative number parsed from C(440+20i),
                        // rejects the value with HOTEI175 before any range check.
                        MessageMan.MessageShow("HOTEI175");
                        errorFieldNameKOBETU2 = e.FNo;
                        e.Handled = true;
                        break;
                    }
                    switch (e.Value) {
                        // This choice needs the number to lie outside 30 to 69. A value of 45 is
                        // rejected with HOTEI160, while 25 or 70 pass.
                        case "30歳未満又は70歳以上":
                            if (30 <= USER_C1902_LIMIT_AGE && USER_C1902_LIMIT_AGE < 70) {
                                //エラー
                                D.MessageManKobetu.MessageShow("HOTEI160");
                                errorFieldNameKOBETU2 = e.FNo;
                                e.Handled = true;
                                break;
                            }
                            break;
                        // These three choices need the number to lie within 30 to 69, the reverse
                        // of the previous case. After a failure, break leaves only the inner
                        // switch, and the outer break follows.
                        case "留学":
                        case "障害者":
                        case "38万円以上の支払":
                            //---------------------------------------------------
                            //「～70歳以上」チェック
                            //---------------------------------------------------
                            if (USER_C1902_LIMIT_AGE < 30 || 70 <= USER_C1902_LIMIT_AGE) {
                                D.MessageManKobetu.MessageShow("HOTEI159");
                                errorFieldNameKOBETU2 = e.FNo;
                                e.Handled = true;
                                break;
                            }
                            // 障害者 also needs C(450+20i) to be non-empty.
                            if (e.Value == "障害者") {
                                if ((objRow[string.Format("C{0}", 450 + (20 * i))].ToString() == "")) {
                                    D.MessageManKobetu.MessageShow("HOTEI161");
                                    errorFieldNameKOBETU2 = e.FNo;
                                    e.Handled = true;
                                    break;
                                }
                            }
                            break;
                    }
                    break;
                // Clearing C1904 drops a 配偶者 entry in C1914 after showing HOTEI162. It then warns
                // about C1913 using limits chosen by C1925, X_NENBUN and C1919. These warnings
                // return without setting e.Handled, and only the first matching one shows.
                case "KOBETU_D_2_C1904": //⑨
                    if (e.Value == "") {
                        if (objRow.C1914 == "配偶者") { // 「配偶者」という文字のエラー
                            D.MessageManKobetu.MessageShow("HOTEI162");
                            D.InvokeEvent = false;
                            objRow.BeginEdit();
                            try {
                                objRow.C1914 = "";
                                objRow.EndEdit();
                            } catch  {
                            }
                            D.InvokeEvent = true;
                        }
                        // Order matters: C1925 = 1 uses the 480000 limit before the 580000 ones
                        // are tried. Take X_NENBUN 8, C1925 0 and C1913 1000000. A C1919 of 25
                        // lies outside 19 to 22 and gets HOTEI193, while 20 falls to the 1230000
                        // limit below and shows nothing.
                        if (objRow.C1925 == 1 && objRow.C1902 != "" && objRow.C1913 > 480000) {
                            D.MessageManKobetu.MessageShow("HOTEI167");
                            return;
                        }
                        if ((decimal)D["X_NENBUN"].I <= 7 && objRow.C1925 == 0 && objRow.C1902 != "" && objRow.C1913 > 580000) {
                            D.MessageManKobetu.MessageShow("HOTEI193");
                            return;
                        }
                        if ((decimal)D["X_NENBUN"].I > 7 && objRow.C1902 != "") {
                            if (objRow.C1919 < 19 || 23 <= objRow.C1919) {
                                if (objRow.C1913 > 580000) {
                                    D.MessageManKobetu.MessageShow("HOTEI193");
                                    return;
                                }
                            }
                        }
                        if (base.D["X_NENBUN"].I > 7) {
                            if (objRow.C1919 >= 19 && objRow.C1919 < 23 && objRow.C1902 != "") {
                                if (objRow.C1913 > 1230000) {
                                    D.MessageManKobetu.MessageShow("HOTEI199");
                                    return;
                                }
                            }
                        }
                    } else if (e.Value == "○") {
                        if (objRow.C1914 == "30歳未満又は70歳以上" || objRow.C1914 == "留学" || objRow.C1914 == "障害者" || objRow.C1914 == "38万円以上の支払") {
                            if (MessageMan.MessageShow("HOTEI178") == "OK") {
                                D.InvokeEvent = false;
                                objRow.BeginEdit();
                                try {
                                    objRow.C1914 = "";
                                    objRow.EndEdit();
                                } catch {
                                }
                                D.InvokeEvent = true;
                            } else {
                                errorFieldNameKOBETU2 = e.FNo;
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                    break;
                // Warns about the amount typed into C1913, only when C1902 is filled. None of
                // these branches sets e.Handled; each return only stops further messages.
                case "KOBETU_D_2_C1913":
                    if (objRow.C1902 == "") {
                        break;
                    }
                    // With C1904 filled, an amount over 1330000 warns with HOTEI166 and the checks
                    // go on. With C1912 also filled, C1925 picks the lower limit: 480000 for 1 or
                    // 580000 for 0. An amount above that limit, up to 1330000, shows HOTEI168 or
                    // HOTEI194.
                    if (objRow.C1904 != "") {
                        if (GetStringToDecimal(e.Value) > 1330000) {
                            D.MessageManKobetu.MessageShow("HOTEI166");
                        }
                        if (objRow.C1912 != "") {
                            decimal sumGakuChou = GetStringToDecimal(e.Value);
                            if ((objRow.C1925 == 1) && (480000 < sumGakuChou) && (sumGakuChou <= 1330000)) {
                                D.MessageManKobetu.MessageShow("HOTEI168");
                                return;
                            }
                            if ((objRow.C1925 == 0) && (580000 < sumGakuChou) && (sumGakuChou <= 1330000)) {
                                D.MessageManKobetu.MessageShow("HOTEI194");
                                return;
                            }
                        }
                    } else {
                        // Example with C1904 empty: take X_NENBUN 8, C1925 0, C1919 20, C1912
                        // filled and 900000 typed. The value passes the first three tests and
                        // stays under 1230000. It ends in HOTEI194 because 580000 < 900000 ≤
                        // 1230000.
                        decimal sumGaku = GetStringToDecimal(e.Value);
                        if ((objRow.C1925 == 1) && (sumGaku > 480000)) {
                            D.MessageManKobetu.MessageShow("HOTEI167");
                            return;
                        } else {
                            if ((((decimal)D["X_NENBUN"].I <= 7) && (objRow.C1925 == 0) && (sumGaku > 580000))) {
                                D.MessageManKobetu.MessageShow("HOTEI193");
                                return;
                            }
                        }
                        if ((decimal)D["X_NENBUN"].I > 7) {
                            if (objRow.C1919 < 19 || 23 <= objRow.C1919) {
                                if ((sumGaku > 580000)) {
                                    D.MessageManKobetu.MessageShow("HOTEI193");
                                    return;
                                }
                            }
                        }
                        if (((decimal)D["X_NENBUN"].I > 7) && (19 <= objRow.C1919 && objRow.C1919 < 23) && (sumGaku > 1230000)) {
                            D.MessageManKobetu.MessageShow("HOTEI199");
                            return;
                        } else {
                            if ((decimal)D["X_NENBUN"].I > 7 && (19 <= objRow.C1919 && objRow.C1919 < 23) && objRow.C1912 != "" && 580000 < sumGaku && sumGaku <= 1230000) {
                                D.MessageManKobetu.MessageShow("HOTEI194");
                            }
                        }
                    }
                    break;
                // Skipped for an empty value or when A_C1914 is 4. The number compared here comes
                // from C1919 and the extra required field is C1912; otherwise the rules mirror the
                // C1539 group.
                case "KOBETU_D_2_C1914": // ⑧「配偶者に該当するか否か」
                    if (e.Value == "" || objRow.A_C1914 == 4) {
                        break;
                    }
                    int GENNEN_NEN2 = objRow.C1919;
                    // An empty C1902 or a negative C1919 rejects the value with HOTEI175. When
                    // C1904 is ○, only 配偶者 is allowed, and any other choice gets HOTEI164.
                    if (objRow.C1902 == "" || objRow.C1919 < 0) {
                        D.MessageManKobetu.MessageShow("HOTEI175");
                        errorFieldNameKOBETU2 = e.FNo;
                        e.Handled = true;
                        break;
                    } else {
                        if (objRow.C1904 == "○" && e.Value != "配偶者") {
                            D.MessageManKobetu.MessageShow("HOTEI164");
                            errorFieldNameKOBETU2 = e.FNo;
                            e.Handled = true;
                            break;
                        }
                    }
                    switch (e.Value) {
                        // 配偶者 in turn needs C1904 to be non-empty, else HOTEI163.
                        case "配偶者":
                            if (objRow.C1904 == "") {
                                D.MessageManKobetu.MessageShow("HOTEI163");
                                errorFieldNameKOBETU2 = e.FNo;
                                e.Handled = true;
                                break;
                            }
                            break;
                        case "30歳未満又は70歳以上":
                            if (30 <= GENNEN_NEN2 && GENNEN_NEN2 < 70) {
                                D.MessageManKobetu.MessageShow("HOTEI160");
                                errorFieldNameKOBETU2 = e.FNo;
                                e.Handled = true;
                                break;
                            }
                            break;
                        case "留学":
                        case "障害者":
                        case "38万円以上の支払":
                            //---------------------------------------------------
                            //「～70歳以上」チェック
                            //---------------------------------------------------
                            if (30 > GENNEN_NEN2 || GENNEN_NEN2 >= 70) {
                                D.MessageManKobetu.MessageShow("HOTEI159");
                                errorFieldNameKOBETU2 = e.FNo;
                                e.Handled = true;
                                return;
                            }
                            if (e.Value == "障害者") {
                                if (objRow.C1912 == "") {
                                    D.MessageManKobetu.MessageShow("HOTEI161");
                                    errorFieldNameKOBETU2 = e.FNo;
                                    e.Handled = true;
                                    break;
                                }
                            }
                            break;
                    }
                    break;
                // When A_C1914 is 3, any edit of C1920 clears C1914, with D.InvokeEvent held false
                // during the write.
                case "KOBETU_D_2_C1920":
                    if (objRow.A_C1914 != 3) {
                        break;
                    }
                    D.InvokeEvent = false;
                    try {
                        objRow.BeginEdit();

                        objRow.C1914 = "";
                        objRow.EndEdit();
                    } catch {
                    }
                    D.InvokeEvent = true;
                    break;
                // The four groups below each feed one argument of ShowMessageHOTEI193. The edited
                // value replaces its own slot, and the other three slots are read from the row.
                // The groups act only when C1900 is 0 and C1920 is non-empty.
                case "KOBETU_D_2_C1960":
                case "KOBETU_D_2_C1980":
                case "KOBETU_D_2_C2000":
                case "KOBETU_D_2_C2020":
                case "KOBETU_D_2_C2040":
                case "KOBETU_D_2_C2060":
                case "KOBETU_D_2_C2080":
                case "KOBETU_D_2_C2100":
                case "KOBETU_D_2_C2120":
                case "KOBETU_D_2_C2140":
                case "KOBETU_D_2_C2160":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    if (objRow.C1900 != 0 || objRow.C1920 == "")
                        break;
                    // 該当行インデックスを取得
                    i = int.Parse(Lambda.Utility.GetColumnName(objRow.C1920).Replace("C", "")) - 421;
                    // C1920 holds a column name, and i is its number minus 421, which must equal
                    // the edited column's offset from 1960. If C1920 names C461, then i = 40 and
                    // only C2000 passes, with C2001, C465 and C466 supplying the other arguments.
                    if (i != int.Parse(Lambda.Utility.GetColumnName(e.FNo).Replace("C", "")) - 1960)
                        break;
                    ShowMessageHOTEI193(objRow, e.Value, (int)objRow[string.Format("C{0}", 1961 + i)], (int)objRow[string.Format("C{0}", 425 + i)], (int)objRow[string.Format("C{0}", 426 + i)]);
                    break;
                // C2271 has no C1900 or C1920 gate. Together with C2272, C1908 and C1909 it forms
                // a fixed quartet passed in the same order.
                case "KOBETU_D_2_C2271":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    ShowMessageHOTEI193(objRow, e.Value, objRow.C2272, objRow.C1908, objRow.C1909);
                    break;
                case "KOBETU_D_2_C1961":
                case "KOBETU_D_2_C1981":
                case "KOBETU_D_2_C2001":
                case "KOBETU_D_2_C2021":
                case "KOBETU_D_2_C2041":
                case "KOBETU_D_2_C2061":
                case "KOBETU_D_2_C2081":
                case "KOBETU_D_2_C2101":
                case "KOBETU_D_2_C2121":
                case "KOBETU_D_2_C2141":
                case "KOBETU_D_2_C2161":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    if (objRow.C1900 != 0 || objRow.C1920 == "")
                        break;
                    // 該当行インデックスを取得
                    i = int.Parse(Lambda.Utility.GetColumnName(objRow.C1920).Replace("C", "")) - 421;
                    if (i != int.Parse(Lambda.Utility.GetColumnName(e.FNo).Replace("C", "")) - 1961)
                        break;
                    // An empty entry is passed as 0, otherwise int.Parse converts it; the string
                    // slot is read from C(1960+i).
                    ShowMessageHOTEI193(objRow, (string)objRow[string.Format("C{0}", 1960 + i)], e.Value != "" ? int.Parse(e.Value) : 0, (int)objRow[string.Format("C{0}", 425 + i)], (int)objRow[string.Format("C{0}", 426 + i)]);
                    break;
                case "KOBETU_D_2_C2272":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    ShowMessageHOTEI193(objRow, objRow.C2271, e.Value != "" ? int.Parse(e.Value) : 0, objRow.C1908, objRow.C1909);
                    break;
                case "KOBETU_D_2_C425":
                case "KOBETU_D_2_C445":
                case "KOBETU_D_2_C465":
                case "KOBETU_D_2_C485":
                case "KOBETU_D_2_C505":
                case "KOBETU_D_2_C525":
                case "KOBETU_D_2_C545":
                case "KOBETU_D_2_C565":
                case "KOBETU_D_2_C585":
                case "KOBETU_D_2_C605":
                case "KOBETU_D_2_C625":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    if (objRow.C1900 != 0 || objRow.C1920 == "")
                        break;
                    // 該当行インデックスを取得
                    i = int.Parse(Lambda.Utility.GetColumnName(objRow.C1920).Replace("C", "")) - 421;
                    if (i != int.Parse(Lambda.Utility.GetColumnName(e.FNo).Replace("C", "")) - 425)
                        break;
                    // Here the edited value fills the third slot, in place of C(425+i).
                    ShowMessageHOTEI193(objRow, (string)objRow[string.Format("C{0}", 1960 + i)], (int)objRow[string.Format("C{0}", 1961 + i)], e.Value != "" ? int.Parse(e.Value) : 0, (int)objRow[string.Format("C{0}", 426 + i)]);
                    break;
                case "KOBETU_D_2_C1908":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    ShowMessageHOTEI193(objRow, objRow.C2271, objRow.C2272, e.Value != "" ? int.Parse(e.Value) : 0, objRow.C1909);
                    break;
                case "KOBETU_D_2_C426":
                case "KOBETU_D_2_C446":
                case "KOBETU_D_2_C466":
                case "KOBETU_D_2_C486":
                case "KOBETU_D_2_C506":
                case "KOBETU_D_2_C526":
                case "KOBETU_D_2_C546":
                case "KOBETU_D_2_C566":
                case "KOBETU_D_2_C586":
                case "KOBETU_D_2_C606":
                case "KOBETU_D_2_C626":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    if (objRow.C1900 != 0 || objRow.C1920 == "")
                        break;
                    // 該当行インデックスを取得
                    i = int.Parse(Lambda.Utility.GetColumnName(objRow.C1920).Replace("C", "")) - 421;
                    if (i != int.Parse(Lambda.Utility.GetColumnName(e.FNo).Replace("C", "")) - 426)
                        break;
                    // Here the edited value fills the fourth slot, in place of C(426+i).
                    ShowMessageHOTEI193(objRow, (string)objRow[string.Format("C{0}", 1960 + i)], (int)objRow[string.Format("C{0}", 1961 + i)], (int)objRow[string.Format("C{0}", 425 + i)], e.Value != "" ? int.Parse(e.Value) : 0);
                    break;
                case "KOBETU_D_2_C1909":
                    objRow = (DB.KOBETU2Row)GetActiveRow();
                    ShowMessageHOTEI193(objRow, objRow.C2271, objRow.C2272, objRow.C1908, e.Value != "" ? int.Parse(e.Value) : 0);
                    break;
                // Fields not listed pass without checks.
                default:
                    break;
            }
        }
    }
}
