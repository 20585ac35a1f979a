/*
 * Fills in every row of the HAITOU1 table from values held in the DataManager and from the row's
 * own columns. For each row it opens an edit and adjusts C18 from C17. It then copies text,
 * integer and decimal values into the row from a set of GHAITO_T_ entries, chosen by
 * KKIHON_T_1_1_7 and the row's C19. Next it computes C27 from the copied rates and C28 from C27.
 * Finally it writes KKIHON_T_3_1_ text, labels derived from C19, a shared attribute value and
 * GengoNo results before closing the edit. The steps in the loop read each other's output, so
 * their order matters.
 */
using System;
using System.Data;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Registered under the form name HAITOU. Its Calculate changes D in place and returns nothing.
    /// </summary>
    public class CalculateHAITOU : ICalculate
    {
        #region ICalculate メンバー
        public string FormName
        {
            get { return "HAITOU"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                // Runs on D once, before the loop and before anything is read from D.
                Table_KKIHON.GetNenbun(D);

                DataTable HAITOU1 = D.T.Tables["HAITOU1"];

                DB.HAITOU1Row dRow;

                // The row count is read once. The loop only edits existing rows and never adds or
                // removes any.
                int max = HAITOU1.Rows.Count;

                // irbunshi is 1 when DKIHON_T_1_1_2 holds 0 and 2 for any other value: 0 gives 1,
                // and 5 gives 2. It is computed once and written to the same attribute columns of
                // every row further down.
                byte irbunshi = D["DKIHON_T_1_1_2"].I == 0 ? (byte)1 : (byte)2;

                for (int i = 0; i < max; i++)
                {
                    dRow = HAITOU1.Rows[i] as DB.HAITOU1Row;

                    // Every change made to the row below happens inside this one edit.
                    dRow.BeginEdit();

                    // C17 and C18 are bytes, so comparing their string form with "0" or "2" is the
                    // same as comparing the numbers. C18 is reset from 2 to 0 only when C17 is 0.
                    // For example, C17 = 0 and C18 = 2 gives C18 = 0, while C17 = 1 and C18 = 2
                    // leaves C18 at 2. This step must run before the C28 step, which reads C18.
                    byte ztyuki = dRow.C17;

                    if (ztyuki.ToString() == "0")
                    {
                        ztyuki = dRow.C18;

                        if (ztyuki.ToString() == "2")
                        {
                            dRow.C18 = 0;
                        }
                    }

                    // When KKIHON_T_1_1_7 is 0, the values come from the GHAITO_T_1_1_ and
                    // GHAITO_T_3_1_ entries whatever C19 holds. Each copy runs only when
                    // DataFieldInputCheck accepts the matching A_ attribute, so a column whose
                    // check fails keeps its current value.
                    if (D["KKIHON_T_1_1_7"].I == 0)
                    {
                        if (Utility.DataFieldInputCheck(dRow.A_C51))
                            dRow.C51 = D["GHAITO_T_1_1_23"].S;

                        if (Utility.DataFieldInputCheck(dRow.A_C31))
                            dRow.C31 = D["GHAITO_T_1_1_4"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C32))
                            dRow.C32 = D["GHAITO_T_1_1_5"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C33))
                            dRow.C33 = D["GHAITO_T_1_1_6"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C52))
                            dRow.C52 = D["GHAITO_T_1_1_25"].S;

                        if (Utility.DataFieldInputCheck(dRow.A_C34))
                            dRow.C34 = D["GHAITO_T_1_1_7"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C35))
                            dRow.C35 = D["GHAITO_T_1_1_8"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C36))
                            dRow.C36 = D["GHAITO_T_1_1_9"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C53))
                            dRow.C53 = D["GHAITO_T_1_1_27"].S;

                        if (Utility.DataFieldInputCheck(dRow.A_C37))
                            dRow.C37 = D["GHAITO_T_1_1_10"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C38))
                            dRow.C38 = D["GHAITO_T_1_1_11"].I;

                        if (Utility.DataFieldInputCheck(dRow.A_C39))
                            dRow.C39 = D["GHAITO_T_1_1_12"].I;

                        // C40 and C41 are read as decimals (.C), unlike the text (.S) and integer
                        // (.I) values above. Both feed the C27 products below.
                        if (Utility.DataFieldInputCheck(dRow.A_C40))
                            dRow.C40 = D["GHAITO_T_3_1_1"].C;

                        if (Utility.DataFieldInputCheck(dRow.A_C41))
                            dRow.C41 = D["GHAITO_T_3_1_2"].C;
                    }
                    else
                    {

                        // Otherwise C19 picks the source. A value of 1 reads the GHAITO_T_21 and
                        // GHAITO_T_23 entries, and 2 reads GHAITO_T_11 and GHAITO_T_13. Any other
                        // value falls back to the same GHAITO_T_1 and GHAITO_T_3 entries as the
                        // branch above.
                        int groupCate = dRow.C19;

                        switch(groupCate){

                            case 1:
                                if (Utility.DataFieldInputCheck(dRow.A_C51))
                                    dRow.C51 = D["GHAITO_T_21_1_23"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C31))
                                    dRow.C31 = D["GHAITO_T_21_1_4"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C32))
                                    dRow.C32 = D["GHAITO_T_21_1_5"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C33))
                                    dRow.C33 = D["GHAITO_T_21_1_6"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C52))
                                    dRow.C52 = D["GHAITO_T_21_1_25"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C34))
                                    dRow.C34 = D["GHAITO_T_21_1_7"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C35))
                                    dRow.C35 = D["GHAITO_T_21_1_8"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C36))
                                    dRow.C36 = D["GHAITO_T_21_1_9"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C53))
                                    dRow.C53 = D["GHAITO_T_21_1_27"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C37))
                                    dRow.C37 = D["GHAITO_T_21_1_10"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C38))
                                    dRow.C38 = D["GHAITO_T_21_1_11"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C39))
                                    dRow.C39 = D["GHAITO_T_21_1_12"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C40))
                                    dRow.C40 = D["GHAITO_T_23_1_1"].C;

                                if (Utility.DataFieldInputCheck(dRow.A_C41))
                                    dRow.C41 = D["GHAITO_T_23_1_2"].C;

                                break;

                            case 2:
                                if (Utility.DataFieldInputCheck(dRow.A_C51))
                                    dRow.C51 = D["GHAITO_T_11_1_23"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C31))
                                    dRow.C31 = D["GHAITO_T_11_1_4"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C32))
                                    dRow.C32 = D["GHAITO_T_11_1_5"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C33))
                                    dRow.C33 = D["GHAITO_T_11_1_6"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C52))
                                    dRow.C52 = D["GHAITO_T_11_1_25"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C34))
                                    dRow.C34 = D["GHAITO_T_11_1_7"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C35))
                                    dRow.C35 = D["GHAITO_T_11_1_8"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C36))
                                    dRow.C36 = D["GHAITO_T_11_1_9"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C53))
                                    dRow.C53 = D["GHAITO_T_11_1_27"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C37))
                                    dRow.C37 = D["GHAITO_T_11_1_10"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C38))
                                    dRow.C38 = D["GHAITO_T_11_1_11"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C39))
                                    dRow.C39 = D["GHAITO_T_11_1_12"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C40))
                                    dRow.C40 = D["GHAITO_T_13_1_1"].C;

                                if (Utility.DataFieldInputCheck(dRow.A_C41))
                                    dRow.C41 = D["GHAITO_T_13_1_2"].C;

                                break;

                            // This case repeats the KKIHON_T_1_1_7 = 0 branch line for line. Both
                            // must be changed together to keep the two mappings the same.
                            default:
                                if (Utility.DataFieldInputCheck(dRow.A_C51))
                                    dRow.C51 = D["GHAITO_T_1_1_23"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C31))
                                    dRow.C31 = D["GHAITO_T_1_1_4"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C32))
                                    dRow.C32 = D["GHAITO_T_1_1_5"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C33))
                                    dRow.C33 = D["GHAITO_T_1_1_6"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C52))
                                    dRow.C52 = D["GHAITO_T_1_1_25"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C34))
                                    dRow.C34 = D["GHAITO_T_1_1_7"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C35))
                                    dRow.C35 = D["GHAITO_T_1_1_8"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C36))
                                    dRow.C36 = D["GHAITO_T_1_1_9"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C53))
                                    dRow.C53 = D["GHAITO_T_1_1_27"].S;

                                if (Utility.DataFieldInputCheck(dRow.A_C37))
                                    dRow.C37 = D["GHAITO_T_1_1_10"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C38))
                                    dRow.C38 = D["GHAITO_T_1_1_11"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C39))
                                    dRow.C39 = D["GHAITO_T_1_1_12"].I;

                                if (Utility.DataFieldInputCheck(dRow.A_C40))
                                    dRow.C40 = D["GHAITO_T_3_1_1"].C;

                                if (Utility.DataFieldInputCheck(dRow.A_C41))
                                    dRow.C41 = D["GHAITO_T_3_1_2"].C;

                                break;
                        }

                    }

                    // C27 uses C40 and C41 as just copied, so it must follow the copy block. Each
                    // product is rounded down to a whole number before the two are added. For
                    // example, C23 = 3 and C40 = 10.5 give 31, C25 = 2 and C41 = 0.75 give 1, so
                    // C27 = 32.
                    if (Utility.DataFieldInputCheck(dRow.A_C27))
                        dRow.C27 = Utility.RoundDown(dRow.C23 * dRow.C40, 0) + Utility.RoundDown(dRow.C25 * dRow.C41, 0);

                    if (Utility.DataFieldInputCheck(dRow.A_C28))
                    {
                        // C28 is worked out only while C18 is 0, as left by the C17/C18 step; any
                        // other C18 sets it to 0. The product of C27 and 0.2042, less C29, is
                        // rounded down and floored at 0. C27 = 10000 with C29 = 500 gives 2042 -
                        // 500 = 1542, while C29 = 3000 gives -958 and so 0.
                        if (dRow.C18 == 0)
                        {
                            dRow.C28 = Utility.NegativeToZero(Utility.RoundDown(dRow.C27 * 0.2042M - dRow.C29, 0));
                        }
                        else
                        {
                            dRow.C28 = 0;
                        }
                    }

                    //債権者情報、代理行為
                    dRow.C49 = D["KKIHON_T_3_1_1"].S;
                    dRow.C50 = D["KKIHON_T_3_1_2"].S;
                    // C20 and C46 are both derived from C19 through HoteiUtility. Like C49 and
                    // C50, they are overwritten on every row with no DataFieldInputCheck gate.
                    dRow.C20 = HoteiUtility.GetTeiseiKubunText(dRow.C19, true);
                    dRow.C46 = HoteiUtility.GetTeiseikubunName(dRow.C19, 1);

                    //主目的選択
                    dRow.A_C112 = irbunshi;
                    // The same irbunshi value goes into this run of attribute columns and also
                    // into A_C147, A_C148 and A_C154 to A_C158.
                    dRow.A_C113 = irbunshi;
                    dRow.A_C114 = irbunshi;
                    dRow.A_C121 = irbunshi;
                    dRow.A_C122 = irbunshi;
                    dRow.A_C123 = irbunshi;
                    dRow.A_C124 = irbunshi;
                    dRow.A_C125 = irbunshi;
                    dRow.A_C126 = irbunshi;
                    dRow.A_C127 = irbunshi;
                    dRow.A_C128 = irbunshi;
                    dRow.A_C129 = irbunshi;
                    dRow.A_C131 = irbunshi;
                    dRow.A_C132 = irbunshi;
                    dRow.A_C133 = irbunshi;
                    dRow.A_C134 = irbunshi;
                    dRow.A_C135 = irbunshi;
                    dRow.A_C136 = irbunshi;
                    dRow.A_C137 = irbunshi;
                    dRow.A_C138 = irbunshi;
                    dRow.A_C139 = irbunshi;
                    dRow.A_C140 = irbunshi;
                    dRow.A_C141 = irbunshi;
                    dRow.A_C142 = irbunshi;

                    dRow.A_C147 = irbunshi;
                    dRow.A_C148 = irbunshi;

                    dRow.A_C154 = irbunshi;
                    dRow.A_C155 = irbunshi;
                    dRow.A_C156 = irbunshi;
                    dRow.A_C157 = irbunshi;
                    dRow.A_C158 = irbunshi;

                    // A_C115 is set to 1 whatever irbunshi holds.
                    dRow.A_C115 = 1;

                    //追加3変更申し立ての場合
                    dRow.C120 = HoteiUtility.GetTeiseiKubunText(dRow.C19, false);

                    //追加5の内容
                    dRow.C146 = HoteiUtility.GetTeiseikubunName(dRow.C19, 2);

                    //追加9和暦変換
                    dRow.C43 = Utility.GengoNo(dRow.C51);
                    // GengoNo reads C51 to C53 after the copy block may have replaced them, so C43
                    // to C45 match the values written for this row. C143 to C145 come from C154 to
                    // C156, which this method does not write.
                    dRow.C44 = Utility.GengoNo(dRow.C52);
                    dRow.C45 = Utility.GengoNo(dRow.C53);
                    dRow.C143 = Utility.GengoNo(dRow.C154);
                    dRow.C144 = Utility.GengoNo(dRow.C155);
                    dRow.C145 = Utility.GengoNo(dRow.C156);

                    //追加３
                    dRow.C151 = D["KKIHON_T_3_1_3"].S;
                    dRow.C152 = D["KKIHON_T_3_1_4"].S;
                    // Closes the edit opened at the top of the loop body, after every step above
                    // has run on this row.
                    dRow.EndEdit();
                }
            }
            catch
            {
                // The bare throw passes any exception on with its original stack trace, and no
                // later row is processed.
                throw;
            }
        }
        #endregion
    }
}
