/*
 * Copies per-row detail values from the shared DataManager into each row of the typed NHOSYU1
 * table and totals them. Rows are visited in VIEWIDX order, and a row's position i selects the
 * NSYKEI keys ending in i + 1. For each row, Calculate sets an A_ flag for C165 and one flag
 * shared by all forty-eight group cells, then derives C161 to C163. It clears the groups when the
 * shared flag is 1 and packs the non-empty NSYKEI entries into the twelve groups in order. The
 * subtotal and total are computed last, inside a BeginEdit and EndEdit pair.
 */
using System;
using System.Linq;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Hotei37.DB;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
    public class CalculateNHOSYU : ICalculate
    {
        public string FormName
        {
            get { return "NHOSYU"; }
        }

        public void Calculate(DataManager D, System.EventArgs eventArgs_)
        {
            try
            {
                #region 所得税徴収高計算書

                //内訳1
                DataRow[] nhosyu1Row = D.T.Tables["NHOSYU1"].Select("", "VIEWIDX");

                // The empty filter selects every row and the sort puts them in VIEWIDX order. i is
                // the position in that order, not VIEWIDX itself, and becomes the key suffix i +
                // 1, so the first row reads keys such as NSYKEI_T_6_1_1.
                for (int i = 0, loopTo = nhosyu1Row.Length; i < loopTo; i++)
                {
                    DB.NHOSYU1Row dR = nhosyu1Row[i] as DB.NHOSYU1Row;
                    // BeginEdit holds the column changes below as one pending edit that EndEdit,
                    // at the end of the loop body, commits together.
                    dR.BeginEdit();

                    // The first flag depends only on KKIHON_T_1_1_5: 0 gives 2, anything else
                    // gives 1. It is stored in A_C165, and the variable is then reused.
                    byte _decide = (D["KKIHON_T_1_1_5"].I == 0 ? (byte)2 : (byte)1);
                    dR.A_C165 = _decide;
                    // The reused flag is 1 only when KKIHON_T_1_1_5 is 0 and the row's C165 is 0;
                    // otherwise it is 2. For example, KKIHON_T_1_1_5 = 0 with C165 = 3 gives 2,
                    // and KKIHON_T_1_1_5 = 1 gives 2 whatever C165 is.
                    _decide = ((D["KKIHON_T_1_1_5"].I == 0 && dR.C165 == 0) ? (byte)1 : (byte)2);
                    // The same flag goes to all four cells of all twelve groups, C11–C14 through
                    // C121–C124. The copy loop below checks these flags one cell at a time through
                    // Utility.DataFieldInputCheck.
                    dR.A_C11 = dR.A_C21 = dR.A_C31 = dR.A_C41 = dR.A_C51 = dR.A_C61 = dR.A_C71 = dR.A_C81 = dR.A_C91 = dR.A_C101 = dR.A_C111 = dR.A_C121 = _decide;
                    dR.A_C12 = dR.A_C22 = dR.A_C32 = dR.A_C42 = dR.A_C52 = dR.A_C62 = dR.A_C72 = dR.A_C82 = dR.A_C92 = dR.A_C102 = dR.A_C112 = dR.A_C122 = _decide;
                    dR.A_C13 = dR.A_C23 = dR.A_C33 = dR.A_C43 = dR.A_C53 = dR.A_C63 = dR.A_C73 = dR.A_C83 = dR.A_C93 = dR.A_C103 = dR.A_C113 = dR.A_C123 = _decide;
                    dR.A_C14 = dR.A_C24 = dR.A_C34 = dR.A_C44 = dR.A_C54 = dR.A_C64 = dR.A_C74 = dR.A_C84 = dR.A_C94 = dR.A_C104 = dR.A_C114 = dR.A_C124 = _decide;

                    // C161 takes X_NENBUN or one less. With C166 = 0, rows with VIEWIDX up to 2
                    // take the lower value: X_NENBUN = 10 gives 9 for VIEWIDX 2 and 10 for VIEWIDX
                    // 3. With C166 set to 1, 2 or 3, the cut-off moves to VIEWIDX 3. Any other
                    // non-zero C166 keeps X_NENBUN for every row.
                    if (dR.C166 == 0)
                    {
                        //給与期間特例
                        dR.C161 = (dR.VIEWIDX <= 2 ? D["X_NENBUN"].I - 1 : D["X_NENBUN"].I);
                    }
                    else
                    {
                        //賞与期間特例
                        dR.C161 = (dR.VIEWIDX <= 3 && (dR.C166 == 1 || dR.C166 == 2 || dR.C166 == 3) ? D["X_NENBUN"].I - 1 : D["X_NENBUN"].I);
                    }

                    // C162 always takes X_NENBUN and C163 copies the row's VIEWIDX, whichever
                    // branch ran above.
                    dR.C162 = D["X_NENBUN"].I;
                    dR.C163 = dR.VIEWIDX;
                    //計算対象外
                    if (_decide == 1)
                    {
                        // When the flag is 1, every group cell is reset: text cells to empty,
                        // integer cells to 0 and amount cells to zero. This runs before the copy
                        // loop, so any cell the loop leaves unwritten starts from these empty
                        // values.
                        dR.C11 = "";
                        dR.C12 = 0;
                        dR.C13 = decimal.Zero;
                        dR.C14 = decimal.Zero;
                        dR.C21 = "";
                        dR.C22 = 0;
                        dR.C23 = decimal.Zero;
                        dR.C24 = decimal.Zero;
                        dR.C31 = "";
                        dR.C32 = 0;
                        dR.C33 = decimal.Zero;
                        dR.C34 = decimal.Zero;
                        dR.C41 = "";
                        dR.C42 = 0;
                        dR.C43 = decimal.Zero;
                        dR.C44 = decimal.Zero;
                        dR.C51 = "";
                        dR.C52 = 0;
                        dR.C53 = decimal.Zero;
                        dR.C54 = decimal.Zero;
                        dR.C61 = "";
                        dR.C62 = 0;
                        dR.C63 = decimal.Zero;
                        dR.C64 = decimal.Zero;
                        dR.C71 = "";
                        dR.C72 = 0;
                        dR.C73 = decimal.Zero;
                        dR.C74 = decimal.Zero;
                        dR.C81 = "";
                        dR.C82 = 0;
                        dR.C83 = decimal.Zero;
                        dR.C84 = decimal.Zero;
                        dR.C91 = "";
                        dR.C92 = 0;
                        dR.C93 = decimal.Zero;
                        dR.C94 = decimal.Zero;
                        dR.C101 = "";
                        dR.C102 = 0;
                        dR.C103 = decimal.Zero;
                        dR.C104 = decimal.Zero;
                        dR.C111 = "";
                        dR.C112 = 0;
                        dR.C113 = decimal.Zero;
                        dR.C114 = decimal.Zero;
                        dR.C121 = "";
                        dR.C122 = 0;
                        dR.C123 = decimal.Zero;
                        dR.C124 = decimal.Zero;
                    }

                    // count is the next free group. The first non-empty source fills group 0
                    // (C11–C14) and the second fills group 1 (C21–C24), and so on; empty sources
                    // leave no gap.
                    Int32 count = 0;
                    string rowData = string.Empty;
                    // x runs over the twelve sources 6 to 17, so count reaches at most 11 and
                    // every value has a case. Example: if only x = 7 and x = 9 have text, x = 7
                    // fills C11–C14 and x = 9 fills C21–C24.
                    for (var x = 6; x < 18; x++)
                    {
                        // A source counts as present when its first cell (index 1) is not the
                        // empty string. Its cells at indexes 2, 3 and 4 are then copied even if
                        // they are zero.
                        rowData = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S;
                        if (rowData != string.Empty)
                        {
                            // The switch compares count as text, so each case label must be the
                            // decimal string of the group number. Groups after the last present
                            // source are not reset here unless the flag was 1, so they keep what
                            // the row already held.
                            switch (count.ToString())
                            {
                                case "0":
                                    // Each cell is written only when Utility.DataFieldInputCheck
                                    // returns true for that cell's A_ flag set above; otherwise
                                    // the cell keeps its current value.
                                    if (Utility.DataFieldInputCheck(dR.A_C11))
                                    { dR.C11 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C12))
                                    { dR.C12 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C13))
                                    { dR.C13 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C14))
                                    { dR.C14 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "1":
                                    if (Utility.DataFieldInputCheck(dR.A_C21))
                                    { dR.C21 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C22))
                                    { dR.C22 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C23))
                                    { dR.C23 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C24))
                                    { dR.C24 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "2":
                                    if (Utility.DataFieldInputCheck(dR.A_C31))
                                    { dR.C31 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C32))
                                    { dR.C32 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C33))
                                    { dR.C33 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C34))
                                    { dR.C34 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "3":
                                    if (Utility.DataFieldInputCheck(dR.A_C41))
                                    { dR.C41 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C42))
                                    { dR.C42 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C43))
                                    { dR.C43 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C44))
                                    { dR.C44 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "4":
                                    if (Utility.DataFieldInputCheck(dR.A_C51))
                                    { dR.C51 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C52))
                                    { dR.C52 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C53))
                                    { dR.C53 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C54))
                                    { dR.C54 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "5":
                                    if (Utility.DataFieldInputCheck(dR.A_C61))
                                    { dR.C61 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C62))
                                    { dR.C62 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C63))
                                    { dR.C63 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C64))
                                    { dR.C64 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "6":
                                    if (Utility.DataFieldInputCheck(dR.A_C71))
                                    { dR.C71 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C72))
                                    { dR.C72 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C73))
                                    { dR.C73 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C74))
                                    { dR.C74 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "7":
                                    if (Utility.DataFieldInputCheck(dR.A_C81))
                                    { dR.C81 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C82))
                                    { dR.C82 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C83))
                                    { dR.C83 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C84))
                                    { dR.C84 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "8":
                                    if (Utility.DataFieldInputCheck(dR.A_C91))
                                    { dR.C91 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C92))
                                    { dR.C92 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C93))
                                    { dR.C93 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C94))
                                    { dR.C94 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "9":
                                    if (Utility.DataFieldInputCheck(dR.A_C101))
                                    { dR.C101 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C102))
                                    { dR.C102 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C103))
                                    { dR.C103 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C104))
                                    { dR.C104 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "10":
                                    if (Utility.DataFieldInputCheck(dR.A_C111))
                                    { dR.C111 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C112))
                                    { dR.C112 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C113))
                                    { dR.C113 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C114))
                                    { dR.C114 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                                case "11":
                                    if (Utility.DataFieldInputCheck(dR.A_C121))
                                    { dR.C121 = D[string.Format("NSYKEI_T_{0}_1_{1}", x, i + 1)].S; }
                                    if (Utility.DataFieldInputCheck(dR.A_C122))
                                    { dR.C122 = D[string.Format("NSYKEI_T_{0}_2_{1}", x, i + 1)].I; }
                                    if (Utility.DataFieldInputCheck(dR.A_C123))
                                    { dR.C123 = D[string.Format("NSYKEI_T_{0}_3_{1}", x, i + 1)].C; }
                                    if (Utility.DataFieldInputCheck(dR.A_C124))
                                    { dR.C124 = D[string.Format("NSYKEI_T_{0}_4_{1}", x, i + 1)].C; }
                                    break;
                            }
                            // count moves only after a present source, which keeps the filled
                            // groups packed from group 0 without holes.
                            count++;
                        }
                    }

                    //小計
                    dR.C151 = (dR.C14 + dR.C24 + dR.C34 + dR.C44 + dR.C54 + dR.C64 + dR.C74 + dR.C84 + dR.C94 + dR.C104 + dR.C114 + dR.C124);
                    //合計
                    dR.C153 = (dR.C151 + dR.C152);
                    // The subtotal C151 above sums only the fourth cell of each group, so it must
                    // follow the copy loop. C153 adds C152, which this method never sets, so C152
                    // contributes whatever the row already held. C168 and C170 are then fixed at
                    // 5.
                    dR.C168 = 5;
                    dR.C170 = 5;
                    // EndEdit commits the edit opened by BeginEdit for this row before the loop
                    // takes the next row.
                    dR.EndEdit();
                }
                #endregion
            }
            catch
            {
                // The bare throw passes any exception on with its original stack trace; nothing is
                // handled or logged here.
                throw;
            }
        }
    }
}
