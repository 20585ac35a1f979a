/*
 * Builds the totals for one summary form from the rows of six tables in D.T whose condition column
 * equals JokenName_, and stores them in D. Each section runs a filtered Select, adds each row into
 * the class's GHOTEI_T_* fields and duplicate-check lists, and then copies those fields into D.
 * Each key has DataCounterFlg_ inserted right after "GHOTEI_T_", so a flag of "A" turns
 * "GHOTEI_T_{0}2_1_1" into "GHOTEI_T_A2_1_1". Some results are read back from D after they are
 * written, so the order of the writes matters. GHOTEI_T_7_1_2 and the GHOTEI_T_7_2_2 pair are
 * built up across the SIYORY1, YZRIUK1 and ASSENN1 loops before they are stored.
 */
using System;
using System.Data;
using System.Linq;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// ＨＯＴＥＩ用の共通帳票計算1クラス
    /// </summary>
    public partial class CalculateGHOTEI1 : ICalculate
    {

        // 現行版
        // ＨＯＴＥＩ用の共通帳票計算1関数
        private void CommonCalculate(DataManager D, string DataCounterFlg_, string JokenName_)
        {
            try
            {
                // Clear runs before any loop below. Every section only adds to the shared
                // GHOTEI_T_* fields with += and to the duplicate-check lists with Add, so the
                // results depend on what those members hold once Clear has returned.
                Clear();

                // ２（個別）
                camelRows = D.T.Tables["KOBETU6"].Select("C1050 = '" + JokenName_ + "'", "VIEWIDX");
                // The Select above returns the KOBETU6 rows whose C1050 equals JokenName_, sorted
                // by VIEWIDX. If no row matches, the section-2 fields are written out with
                // whatever value they held before the loop.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    // The parent row reached through relation R_KOBETU2_1 supplies C401, which
                    // decides the route. A value of 3 adds amounts into 2_1_5 and 2_1_6, and any
                    // other value counts the row into 2_1_1 and 2_1_2. A row with no parent
                    // through that relation makes the indexer fail, and the exception is rethrown.
                    camelKOBETU6Row = (Hotei37.DB.KOBETU6Row)camelRows[i];

                    // 作成区分の指定が設定された場合 2015/2/3
                    var C401 = (byte)camelKOBETU6Row.GetParentRow("R_KOBETU2_1")["C401"];

                    // 給与支払報告書・特別徴収に係る個別明細書
                    if (C401 != 3)
                    {
                        // 2_1_1 counts rows with a nonzero C1066. 2_1_2 counts only the rows among
                        // those whose C1070 is also zero. For example, rows with (C1066, C1070) of
                        // (300000, 0), (0, 0) and (200000, 5000) add 2 to 2_1_1 and 1 to 2_1_2.
                        if (camelKOBETU6Row.C1066 != 0) GHOTEI_T_2_1_1 += Decimal.One;
                        if (camelKOBETU6Row.C1066 != 0 && camelKOBETU6Row.C1070 == 0) GHOTEI_T_2_1_2 += Decimal.One;
                    }

                    // 給与所得の源泉徴収票等の法定調書合計表 2015/2/3
                    else if (C401 == 3)
                    {
                        // 2015/2/3
                        GHOTEI_T_2_1_5 += camelKOBETU6Row.C1066; // 支払金額
                        GHOTEI_T_2_1_6 += camelKOBETU6Row.C1070; // 源泉徴収税額
                    }

                    // This takes the first KOBETU5 row with the same VIEWIDX. If no such row
                    // exists, [0] throws. The byte cast needs C1051 to be stored as a byte.
                    var C1051 = (byte)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", camelKOBETU6Row.VIEWIDX))[0]["C1051"];
                    if (C1051 == 1)
                    {
                        // When C1051 is 1, this branch runs for every C401 value. It subtracts
                        // C326 and C327 of the parent row reached through R_KOBETU1_1. For
                        // example, C1066 = 500000 with C326 = 200000 adds 300000 to 2_1_3.
                        GHOTEI_T_2_1_3 += camelKOBETU6Row.C1066 - (decimal)camelKOBETU6Row.GetParentRow("R_KOBETU1_1")["C326"];
                        GHOTEI_T_2_1_4 += camelKOBETU6Row.C1070 - (decimal)camelKOBETU6Row.GetParentRow("R_KOBETU1_1")["C327"];
                    }
                    // 給与所得の源泉徴収票等の法定調書合計表 2015/2/3
                    else if (C1051 == 0 && C401 != 3)
                    {
                        // When C1051 is 0, only rows with C401 other than 3 add their full amounts
                        // here. Rows with C401 of 3 enter 2_1_3 and 2_1_4 only through 2_1_5 and
                        // 2_1_6, which are added at the write-out below. C1051 values other than 0
                        // and 1 add nothing.
                        GHOTEI_T_2_1_3 += camelKOBETU6Row.C1066;
                        GHOTEI_T_2_1_4 += camelKOBETU6Row.C1070;
                    }

                    // The 2_1_7 to 2_1_9 totals use only rows with C1062 == 0. 2_1_7 counts the
                    // rows with a nonzero C1066, and 2_1_8 and 2_1_9 add both amounts whether or
                    // not they are zero.
                    if (camelKOBETU6Row.C1062 == 0 && camelKOBETU6Row.C1066 != 0) GHOTEI_T_2_1_7 += Decimal.One;
                    if (camelKOBETU6Row.C1062 == 0) GHOTEI_T_2_1_8 += camelKOBETU6Row.C1066;
                    if (camelKOBETU6Row.C1062 == 0) GHOTEI_T_2_1_9 += camelKOBETU6Row.C1070;

                }


                // ２（個別）
                D[string.Format("GHOTEI_T_{0}2_1_1", DataCounterFlg_)].C = GHOTEI_T_2_1_1;
                D[string.Format("GHOTEI_T_{0}2_1_2", DataCounterFlg_)].C = GHOTEI_T_2_1_2;

                // These two writes must come before the next two, because 2_1_3 and 2_1_4 read
                // 2_1_5 and 2_1_6 back out of D.
                D[string.Format("GHOTEI_T_{0}2_1_5", DataCounterFlg_)].C = GHOTEI_T_2_1_5;
                D[string.Format("GHOTEI_T_{0}2_1_6", DataCounterFlg_)].C = GHOTEI_T_2_1_6;

                // The stored 2_1_3 is the loop total plus the stored 2_1_5, passed through
                // Utility.NegativeToZero. For example, a loop total of 120000 plus 30000 passes
                // 150000. The same rule pairs 2_1_4 with 2_1_6.
                D[string.Format("GHOTEI_T_{0}2_1_3", DataCounterFlg_)].C = Utility.NegativeToZero(GHOTEI_T_2_1_3 + D[string.Format("GHOTEI_T_{0}2_1_5", DataCounterFlg_)].C);
                D[string.Format("GHOTEI_T_{0}2_1_4", DataCounterFlg_)].C = Utility.NegativeToZero(GHOTEI_T_2_1_4 + D[string.Format("GHOTEI_T_{0}2_1_6", DataCounterFlg_)].C);

                D[string.Format("GHOTEI_T_{0}2_1_7", DataCounterFlg_)].C = GHOTEI_T_2_1_7;
                D[string.Format("GHOTEI_T_{0}2_1_8", DataCounterFlg_)].C = GHOTEI_T_2_1_8;
                D[string.Format("GHOTEI_T_{0}2_1_9", DataCounterFlg_)].C = GHOTEI_T_2_1_9;

                // ３（退職代行）
                camelRows = D.T.Tables["TAISYK1"].Select("C23 = '" + JokenName_ + "'", "VIEWIDX");
                // The rows here are TAISYK1 rows whose C23 equals JokenName_, sorted by VIEWIDX.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    camelTAISYKRow = (Hotei37.DB.TAISYK1Row)camelRows[i];
                    // camelSum adds C31, C41 and C51, and camelSum2 adds C32, C42 and C52. For
                    // example, C31 = 100, C41 = 0 and C51 = 50 give camelSum = 150.
                    camelSum = camelTAISYKRow.C31 + camelTAISYKRow.C41 + camelTAISYKRow.C51;
                    camelSum2 = camelTAISYKRow.C32 + camelTAISYKRow.C42 + camelTAISYKRow.C52;
                    // A row counts toward 3_1_1 only when camelSum is nonzero. Its amounts are
                    // added whether or not they are zero.
                    GHOTEI_T_3_1_1 += (camelSum != 0 ? 1 : 0);
                    GHOTEI_T_3_1_2 += camelSum;
                    GHOTEI_T_3_1_3 += camelSum2;
                    // 3_1_4 to 3_1_6 repeat the count and both sums, restricted to rows with C20
                    // == 0.
                    GHOTEI_T_3_1_4 += (camelTAISYKRow.C20 == 0 && camelSum != 0 ? 1 : 0);
                    GHOTEI_T_3_1_5 += (camelTAISYKRow.C20 == 0 ? camelSum : 0);
                    GHOTEI_T_3_1_6 += (camelTAISYKRow.C20 == 0 ? camelSum2 : 0);
                }
                D[string.Format("GHOTEI_T_{0}3_1_1", DataCounterFlg_)].C = GHOTEI_T_3_1_1;
                D[string.Format("GHOTEI_T_{0}3_1_2", DataCounterFlg_)].C = GHOTEI_T_3_1_2;
                D[string.Format("GHOTEI_T_{0}3_1_3", DataCounterFlg_)].C = GHOTEI_T_3_1_3;
                D[string.Format("GHOTEI_T_{0}3_1_4", DataCounterFlg_)].C = GHOTEI_T_3_1_4;
                D[string.Format("GHOTEI_T_{0}3_1_5", DataCounterFlg_)].C = GHOTEI_T_3_1_5;
                D[string.Format("GHOTEI_T_{0}3_1_6", DataCounterFlg_)].C = GHOTEI_T_3_1_6;

                // ４（報酬）
                camelRows = D.T.Tables["HOUSYU1"].Select("C107 = '" + JokenName_ + "'");
                // The HOUSYU1 rows are matched on C107 with no sort order, which does not affect
                // the sums.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    // The array holds eight flags, one for each case label below in order. Because
                    // it is created for each row, a category counts that row at most once, even if
                    // two slots carry the same label.
                    Boolean[] flg = new Boolean[6 + 2];

                    camelHOUSYURow = (Hotei37.DB.HOUSYU1Row)camelRows[i];

                    // Slot j reads its label from C1j1, its amount from C1j5 and a second amount
                    // from C1j7. For example, j = 3 reads C131, C135 and C137. There are six
                    // slots, so a single row can set at most six of the eight flags.
                    for (int j = 1; j < 7; j++)
                    {
                        switch (camelHOUSYURow[string.Format("C1{0}1", j)].ToString())
                        {
                            // Each case adds both amounts to its category even when they are zero,
                            // but sets its flag only for a nonzero C1j5. A label that matches no
                            // case leaves every total unchanged.
                            case "１ 原稿料・作曲料等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[0] = true; }
                                GHOTEI_T_4_3_1 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_1 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;

                            case "２ 弁護士・税理士等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[1] = true; }
                                GHOTEI_T_4_3_2 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_2 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;

                            case "３ 社会保険診療報酬":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[2] = true; }
                                GHOTEI_T_4_3_3 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_3 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;

                            case "４ 野球選手・外交員等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[3] = true; }
                                GHOTEI_T_4_3_4 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_4 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;

                            case "５ 芸能等の出演等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[4] = true; }
                                GHOTEI_T_4_3_5 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_5 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;

                            case "６ ホステス等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[5] = true; }
                                GHOTEI_T_4_3_6 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_6 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;

                            case "７ 契約金":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[6] = true; }
                                GHOTEI_T_4_3_7 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_7 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;

                            case "８ 賞金":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0) { flg[7] = true; }
                                GHOTEI_T_4_3_8 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_8 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                        }
                    }

                    // The flagged categories are counted per row into 4_1_k when C104 is 0 and
                    // into 4_2_k for any other value.
                    if (camelHOUSYURow.C104 == 0) // 居住者
                    {
                        if (flg[0]) GHOTEI_T_4_1_1++;
                        if (flg[1]) GHOTEI_T_4_1_2++;
                        if (flg[2]) GHOTEI_T_4_1_3++;
                        if (flg[3]) GHOTEI_T_4_1_4++;
                        if (flg[4]) GHOTEI_T_4_1_5++;
                        if (flg[5]) GHOTEI_T_4_1_6++;
                        if (flg[6]) GHOTEI_T_4_1_7++;
                        if (flg[7]) GHOTEI_T_4_1_8++;
                    }
                    else // 非居住者
                    {
                        if (flg[0]) GHOTEI_T_4_2_1++;
                        if (flg[1]) GHOTEI_T_4_2_2++;
                        if (flg[2]) GHOTEI_T_4_2_3++;
                        if (flg[3]) GHOTEI_T_4_2_4++;
                        if (flg[4]) GHOTEI_T_4_2_5++;
                        if (flg[5]) GHOTEI_T_4_2_6++;
                        if (flg[6]) GHOTEI_T_4_2_7++;
                        if (flg[7]) GHOTEI_T_4_2_8++;
                    }

                    // The 4_x_10 totals only use rows with C103 == 0.
                    if (camelHOUSYURow.C103 == 0) // 一の申告
                    {
                        // A slot qualifies when its label text is not empty and its C1j5 is
                        // nonzero. The label does not have to match any case above.
                        var f1 = camelHOUSYURow.C111 != "" && camelHOUSYURow.C115 != 0;
                        var f2 = camelHOUSYURow.C121 != "" && camelHOUSYURow.C125 != 0;
                        var f3 = camelHOUSYURow.C131 != "" && camelHOUSYURow.C135 != 0;
                        var f4 = camelHOUSYURow.C141 != "" && camelHOUSYURow.C145 != 0;
                        var f5 = camelHOUSYURow.C151 != "" && camelHOUSYURow.C155 != 0;
                        var f6 = camelHOUSYURow.C161 != "" && camelHOUSYURow.C165 != 0;

                        if (camelHOUSYURow.C104 == 0)
                        {
                            // break adds one to the count for the whole row as soon as any
                            // category flag is set, however many flags are set.
                            for (int j = 0; j < flg.Length; j++)
                            {
                                if (flg[j])
                                {
                                    GHOTEI_T_4_1_10 += Decimal.One;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < flg.Length; j++)
                            {
                                if (flg[j])
                                {
                                    GHOTEI_T_4_2_10 += Decimal.One;
                                    break;
                                }
                            }
                        }

                        // These add the C1j5 amounts of the qualifying slots and, on the next
                        // statement, their C1j7 amounts. For example, if only slots 1 and 4
                        // qualify with 10000 and 5000, 15000 is added to 4_3_10.
                        GHOTEI_T_4_3_10 += (f1 ? camelHOUSYURow.C115 : 0) + (f2 ? camelHOUSYURow.C125 : 0) + (f3 ? camelHOUSYURow.C135 : 0)
                                         + (f4 ? camelHOUSYURow.C145 : 0) + (f5 ? camelHOUSYURow.C155 : 0) + (f6 ? camelHOUSYURow.C165 : 0);
                        GHOTEI_T_4_4_10 += (f1 ? camelHOUSYURow.C117 : 0) + (f2 ? camelHOUSYURow.C127 : 0) + (f3 ? camelHOUSYURow.C137 : 0)
                                         + (f4 ? camelHOUSYURow.C147 : 0) + (f5 ? camelHOUSYURow.C157 : 0) + (f6 ? camelHOUSYURow.C167 : 0);
                    }

                }
                // All 32 category values must be in D before the loop below, which reads them back
                // to build the 4_x_9 totals.
                D[string.Format("GHOTEI_T_{0}4_1_1", DataCounterFlg_)].C = GHOTEI_T_4_1_1;
                D[string.Format("GHOTEI_T_{0}4_2_1", DataCounterFlg_)].C = GHOTEI_T_4_2_1;
                D[string.Format("GHOTEI_T_{0}4_3_1", DataCounterFlg_)].C = GHOTEI_T_4_3_1;
                D[string.Format("GHOTEI_T_{0}4_4_1", DataCounterFlg_)].C = GHOTEI_T_4_4_1;
                D[string.Format("GHOTEI_T_{0}4_1_2", DataCounterFlg_)].C = GHOTEI_T_4_1_2;
                D[string.Format("GHOTEI_T_{0}4_2_2", DataCounterFlg_)].C = GHOTEI_T_4_2_2;
                D[string.Format("GHOTEI_T_{0}4_3_2", DataCounterFlg_)].C = GHOTEI_T_4_3_2;
                D[string.Format("GHOTEI_T_{0}4_4_2", DataCounterFlg_)].C = GHOTEI_T_4_4_2;
                D[string.Format("GHOTEI_T_{0}4_1_3", DataCounterFlg_)].C = GHOTEI_T_4_1_3;
                D[string.Format("GHOTEI_T_{0}4_2_3", DataCounterFlg_)].C = GHOTEI_T_4_2_3;
                D[string.Format("GHOTEI_T_{0}4_3_3", DataCounterFlg_)].C = GHOTEI_T_4_3_3;
                D[string.Format("GHOTEI_T_{0}4_4_3", DataCounterFlg_)].C = GHOTEI_T_4_4_3;
                D[string.Format("GHOTEI_T_{0}4_1_4", DataCounterFlg_)].C = GHOTEI_T_4_1_4;
                D[string.Format("GHOTEI_T_{0}4_2_4", DataCounterFlg_)].C = GHOTEI_T_4_2_4;
                D[string.Format("GHOTEI_T_{0}4_3_4", DataCounterFlg_)].C = GHOTEI_T_4_3_4;
                D[string.Format("GHOTEI_T_{0}4_4_4", DataCounterFlg_)].C = GHOTEI_T_4_4_4;
                D[string.Format("GHOTEI_T_{0}4_1_5", DataCounterFlg_)].C = GHOTEI_T_4_1_5;
                D[string.Format("GHOTEI_T_{0}4_2_5", DataCounterFlg_)].C = GHOTEI_T_4_2_5;
                D[string.Format("GHOTEI_T_{0}4_3_5", DataCounterFlg_)].C = GHOTEI_T_4_3_5;
                D[string.Format("GHOTEI_T_{0}4_4_5", DataCounterFlg_)].C = GHOTEI_T_4_4_5;
                D[string.Format("GHOTEI_T_{0}4_1_6", DataCounterFlg_)].C = GHOTEI_T_4_1_6;
                D[string.Format("GHOTEI_T_{0}4_2_6", DataCounterFlg_)].C = GHOTEI_T_4_2_6;
                D[string.Format("GHOTEI_T_{0}4_3_6", DataCounterFlg_)].C = GHOTEI_T_4_3_6;
                D[string.Format("GHOTEI_T_{0}4_4_6", DataCounterFlg_)].C = GHOTEI_T_4_4_6;
                D[string.Format("GHOTEI_T_{0}4_1_7", DataCounterFlg_)].C = GHOTEI_T_4_1_7;
                D[string.Format("GHOTEI_T_{0}4_2_7", DataCounterFlg_)].C = GHOTEI_T_4_2_7;
                D[string.Format("GHOTEI_T_{0}4_3_7", DataCounterFlg_)].C = GHOTEI_T_4_3_7;
                D[string.Format("GHOTEI_T_{0}4_4_7", DataCounterFlg_)].C = GHOTEI_T_4_4_7;
                D[string.Format("GHOTEI_T_{0}4_1_8", DataCounterFlg_)].C = GHOTEI_T_4_1_8;
                D[string.Format("GHOTEI_T_{0}4_2_8", DataCounterFlg_)].C = GHOTEI_T_4_2_8;
                D[string.Format("GHOTEI_T_{0}4_3_8", DataCounterFlg_)].C = GHOTEI_T_4_3_8;
                D[string.Format("GHOTEI_T_{0}4_4_8", DataCounterFlg_)].C = GHOTEI_T_4_4_8;
                // This adds the stored values for categories 1 through 8 onto the 4_x_9 fields
                // with +=. Any value those fields held before the loop is included in the result.
                for (int i = 1; i < 9; i++)
                {
                    GHOTEI_T_4_1_9 += D[string.Format("GHOTEI_T_{0}4_1_", DataCounterFlg_) + i.ToString()].C;
                    GHOTEI_T_4_2_9 += D[string.Format("GHOTEI_T_{0}4_2_", DataCounterFlg_) + i.ToString()].C;
                    GHOTEI_T_4_3_9 += D[string.Format("GHOTEI_T_{0}4_3_", DataCounterFlg_) + i.ToString()].C;
                    GHOTEI_T_4_4_9 += D[string.Format("GHOTEI_T_{0}4_4_", DataCounterFlg_) + i.ToString()].C;
                }
                D[string.Format("GHOTEI_T_{0}4_1_9", DataCounterFlg_)].C = GHOTEI_T_4_1_9;
                D[string.Format("GHOTEI_T_{0}4_2_9", DataCounterFlg_)].C = GHOTEI_T_4_2_9;
                D[string.Format("GHOTEI_T_{0}4_3_9", DataCounterFlg_)].C = GHOTEI_T_4_3_9;
                D[string.Format("GHOTEI_T_{0}4_4_9", DataCounterFlg_)].C = GHOTEI_T_4_4_9;
                D[string.Format("GHOTEI_T_{0}4_1_10", DataCounterFlg_)].C = GHOTEI_T_4_1_10;
                D[string.Format("GHOTEI_T_{0}4_2_10", DataCounterFlg_)].C = GHOTEI_T_4_2_10;
                D[string.Format("GHOTEI_T_{0}4_3_10", DataCounterFlg_)].C = GHOTEI_T_4_3_10;
                D[string.Format("GHOTEI_T_{0}4_4_10", DataCounterFlg_)].C = GHOTEI_T_4_4_10;

                // ５（所料）
                camelRows = D.T.Tables["SIYORY1"].Select("C19 = '" + JokenName_ + "'", "VIEWIDX");
                // The rows here are SIYORY1 rows whose C19 equals JokenName_, sorted by VIEWIDX.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    camelSIYORYRow = (Hotei37.DB.SIYORY1Row)camelRows[i];
                    // Five amount columns make up camelSum. Only rows with a nonzero sum count
                    // toward section 5.
                    camelSum = camelSIYORYRow.C25 + camelSIYORYRow.C35 + camelSIYORYRow.C45 + camelSIYORYRow.C55 + camelSIYORYRow.C65;
                    if (camelSum != 0)
                    {
                        // 5_1_1 counts distinct C1 values, while 5_1_2 adds every row's sum. For
                        // example, two rows with the same C1 and sums of 100 and 200 give a count
                        // of 1 and an amount of 300.
                        if(!siyory5_1_1List.Contains(camelSIYORYRow.C1)) {
                            GHOTEI_T_5_1_1+=1;
                            siyory5_1_1List.Add(camelSIYORYRow.C1);
                        }
                        GHOTEI_T_5_1_2 += camelSum;
                        // 5_1_3 and 5_1_4 repeat the distinct count and the sum for rows with C16
                        // == 0, using their own list.
                        if (camelSIYORYRow.C16 == 0) {
                            if(!siyory5_1_3List.Contains(camelSIYORYRow.C1)){
                                GHOTEI_T_5_1_3+=1;
                                siyory5_1_3List.Add(camelSIYORYRow.C1);
                            }
                           GHOTEI_T_5_1_4 += camelSum;
                        }
                    }
                    //１２（年金）
                    GHOTEI_T_7_1_2 += camelSIYORYRow.C87;
                    // C87 is added to 7_1_2 (above) for every row, whether or not camelSum is
                    // zero. For rows with C16 == 0, 7_2_2_A counts distinct C2 values with a
                    // nonzero C87, and 7_2_2_B adds C87. The list is shared with the YZRIUK1 loop,
                    // so a C2 already counted here is not counted again there.
                    if (camelSIYORYRow.C16 == 0) {
                        // 2015/2/4 修正 一時恩給等 外数 総支給金額
                        if(camelSIYORYRow.C87 != 0 && !assenn7_2_2List.Contains(camelSIYORYRow.C2))
                        {
                            GHOTEI_T_7_2_2_A+=1;
                            assenn7_2_2List.Add(camelSIYORYRow.C2);
                        }
                        GHOTEI_T_7_2_2_B += camelSIYORYRow.C87;
                    }
                }
                D[string.Format("GHOTEI_T_{0}5_1_1", DataCounterFlg_)].C = GHOTEI_T_5_1_1;
                D[string.Format("GHOTEI_T_{0}5_1_2", DataCounterFlg_)].C = GHOTEI_T_5_1_2;
                D[string.Format("GHOTEI_T_{0}5_1_3", DataCounterFlg_)].C = GHOTEI_T_5_1_3;
                D[string.Format("GHOTEI_T_{0}5_1_4", DataCounterFlg_)].C = GHOTEI_T_5_1_4;

                // ６（養老）
                camelRows = D.T.Tables["YZRIUK1"].Select("C19 = '" + JokenName_ + "'", "VIEWIDX");
                // The YZRIUK1 loop repeats the SIYORY1 pattern. It matches on C19 and sorts by
                // VIEWIDX, builds its sum from C30, C50 and C70, and feeds section 7 from C97.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    camelYZRIUKRow = (Hotei37.DB.YZRIUK1Row)camelRows[i];
                    camelSum = camelYZRIUKRow.C30 + camelYZRIUKRow.C50 + camelYZRIUKRow.C70;
                    if (camelSum != 0)
                    {
                        // These are separate lists from the ones used for section 5, so the same
                        // C1 can be counted once in each section.
                        if (!yzriuk6_1_1List.Contains(camelYZRIUKRow.C1))
                        {
                            GHOTEI_T_6_1_1+=1;
                            yzriuk6_1_1List.Add(camelYZRIUKRow.C1);
                        }
                        GHOTEI_T_6_1_2 += camelSum;
                        if (camelYZRIUKRow.C16 == 0)
                        {
                            if (!yzriuk6_1_3List.Contains(camelYZRIUKRow.C1))
                            {
                                GHOTEI_T_6_1_3+=1;
                                yzriuk6_1_3List.Add(camelYZRIUKRow.C1);
                            }
                            GHOTEI_T_6_1_4 += camelSum;
                        }
                    }
                    //１２（年金）
                    GHOTEI_T_7_1_2 += camelYZRIUKRow.C97;
                    // This uses the same assenn7_2_2List as the SIYORY1 loop, so 7_2_2_A counts
                    // distinct C2 values across both tables.
                    if (camelYZRIUKRow.C16 == 0)
                    {
                        // 2015/2/4 修正 一時恩給等 外数 総支給金額
                        if (camelYZRIUKRow.C97 != 0 && !assenn7_2_2List.Contains(camelYZRIUKRow.C2))
                        {
                            GHOTEI_T_7_2_2_A+=1;
                            assenn7_2_2List.Add(camelYZRIUKRow.C2);
                        }
                        GHOTEI_T_7_2_2_B += camelYZRIUKRow.C97;
                    }
                }
                D[string.Format("GHOTEI_T_{0}6_1_1", DataCounterFlg_)].C = GHOTEI_T_6_1_1;
                D[string.Format("GHOTEI_T_{0}6_1_2", DataCounterFlg_)].C = GHOTEI_T_6_1_2;
                D[string.Format("GHOTEI_T_{0}6_1_3", DataCounterFlg_)].C = GHOTEI_T_6_1_3;
                D[string.Format("GHOTEI_T_{0}6_1_4", DataCounterFlg_)].C = GHOTEI_T_6_1_4;

                // ７（年金）
                camelRows = D.T.Tables["ASSENN1"].Select("C19 = '" + JokenName_ + "'", "VIEWIDX");
                // ASSENN1 is the third source added into 7_1_2, here with C26 + C36 for every
                // matched row.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    camelASSENNRow = (Hotei37.DB.ASSENN1Row)camelRows[i];
                    camelSum = camelASSENNRow.C26 + camelASSENNRow.C36;

                    GHOTEI_T_7_1_2 += camelSum;
                    // 7_1_3 counts distinct C1 values, and 7_1_4 adds the sums, over rows with C16
                    // == 0 and a nonzero sum.
                    if (camelASSENNRow.C16 == 0 && camelSum != 0)
                    {
                        if(!assenn7_1_3List.Contains(camelASSENNRow.C1))
                        {
                            GHOTEI_T_7_1_3+=1;
                            assenn7_1_3List.Add(camelASSENNRow.C1);
                        }
                        GHOTEI_T_7_1_4 += camelSum;
                    }
                }
                // 7_1_1 comes from GetAssennPersonnel(D, 1) rather than from the loop counters.
                // 7_1_2 is written only here, once all three loops have added to it.
                D[string.Format("GHOTEI_T_{0}7_1_1", DataCounterFlg_)].C = GetAssennPersonnel(D, 1);
                D[string.Format("GHOTEI_T_{0}7_1_2", DataCounterFlg_)].C = GHOTEI_T_7_1_2;
                D[string.Format("GHOTEI_T_{0}7_1_3", DataCounterFlg_)].C = GHOTEI_T_7_1_3;
                D[string.Format("GHOTEI_T_{0}7_1_4", DataCounterFlg_)].C = GHOTEI_T_7_1_4;
                // The text is set only when the C87/C97 total is nonzero, and "#,0" inserts group
                // separators. For example, A = 2 and B = 1234567 give "外2人、1,234,567円", and a zero
                // total gives an empty string.
                if (GHOTEI_T_7_2_2_B != 0)
                {
                    D[string.Format("GHOTEI_T_{0}7_2_2", DataCounterFlg_)].S = string.Format("外{0:#,0}人、{1:#,0}円", GHOTEI_T_7_2_2_A, GHOTEI_T_7_2_2_B);
                }
                else
                {
                    D[string.Format("GHOTEI_T_{0}7_2_2", DataCounterFlg_)].S = "";
                }

                // 明細ＩＤ
                D[string.Format("GHOTEI_T_{0}1_1_8", DataCounterFlg_)].S = JokenName_;
                // 1_1_17 and 1_1_19 become 5 when 1_1_1 and 1_1_5, respectively, hold a nonzero
                // integer, and 0 otherwise.
                D[string.Format("GHOTEI_T_{0}1_1_17", DataCounterFlg_)].I = (D[string.Format("GHOTEI_T_{0}1_1_1", DataCounterFlg_)].I != 0) ? 5 : 0;
                D[string.Format("GHOTEI_T_{0}1_1_19", DataCounterFlg_)].I = (D[string.Format("GHOTEI_T_{0}1_1_5", DataCounterFlg_)].I != 0) ? 5 : 0;
            }
            catch
            {
                // throw; rethrows the exception unchanged with its stack trace, so any failed
                // lookup or cast above reaches the caller as it was raised.
                throw;
            }
        }
    }
}
