/*
 * Counts rows and totals amount columns from six tables in the DataManager's DataSet, then writes
 * each counter and total to a named D entry. SumCalculate walks KOBETU6, TAISYK1, HOUSYU1,
 * SIYORY1, YZRIUK1 and ASSENN1 in that order. Each loop adds into fields of this partial class and
 * then copies them to D. camelTable, camelCounter, camelSum and the typed row fields are reused as
 * scratch by every loop. The section 7 counters and their deduplication lists are shared by the
 * last three loops, so that block is written to D only after ASSENN1 and the loop order matters.
 */
using Hand.Fendevio.Lambda;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 自由帳票用支払調書集計処理クラス
    /// </summary>
    public partial class CalculateGHOTEI1 : ICalculate
    {
        /// <summary>
        /// 集計処理実施メソッド
        /// </summary>
        public void SumCalculate(DataManager D)
        {
            // Clear runs before any loop, and every field below is built with ++ or +=. An
            // exception anywhere is rethrown by the catch at the end, so D entries already
            // assigned before the failure stay set.
            try
            {
                // 変数クリア
                Clear();

                // 当該年分一覧６処理
                this.camelTable = D.T.Tables["KOBETU6"];
                // The row count is cached in camelCounter, which each later table overwrites, so
                // it only holds for the loop that follows.
                this.camelCounter = this.camelTable.Rows.Count;
                // ループ処理
                for (int i = 0; i < this.camelCounter; i++)
                {
                    // After the C401 branch, each row's VIEWIDX selects a KOBETU5 row, and the
                    // first match's C1051 picks the rule for 2_1_3/2_1_4. A value of 1 adds C1066
                    // and C1070 less the R_KOBETU1_1 parent's C326 and C327; for example, 100000
                    // less 30000 adds 70000. A value of 0 adds the full amounts only when C401 is
                    // not 3, and any other value adds nothing. If no KOBETU5 row matches, indexing
                    // [0] throws.
                    this.camelKOBETU6Row = this.camelTable.Rows[i] as DB.KOBETU6Row;

                    // 事業に関係する支払のみサマリ
                    int camelValue = (byte)camelKOBETU6Row.GetParentRow("R_KOBETU2_1")["C401"];
                    if (camelValue != 3)
                    {
                        // 報酬/料金等
                        if (camelKOBETU6Row.C1066 != 0)
                        {
                            // Counts rows, not amounts: one per row with a nonzero C1066.
                            GHOTEI_T_2_1_1++;
                        }

                        // 源泉所得税額
                        if ((camelKOBETU6Row.C1066 != 0) && (camelKOBETU6Row.C1070 == 0))
                        {
                            // Counts rows that carry a C1066 amount but have zero in C1070.
                            GHOTEI_T_2_1_2++;
                        }
                    }
                    else if (camelValue == 3)
                    {
                        // 報酬/料金等（事業税対象外）
                        GHOTEI_T_2_1_5 += camelKOBETU6Row.C1066;

                        // 源泉所得税額（事業税対象外）
                        GHOTEI_T_2_1_6 += camelKOBETU6Row.C1070;
                    }

                    // 合計用
                    if ((byte)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", camelKOBETU6Row.VIEWIDX))[0]["C1051"] == 1)
                    {
                        // 報酬/料金等
                        this.GHOTEI_T_2_1_3 += (camelKOBETU6Row.C1066 - (decimal)camelKOBETU6Row.GetParentRow("R_KOBETU1_1")["C326"]);

                        // 源泉所得税額
                        this.GHOTEI_T_2_1_4 += camelKOBETU6Row.C1070 - (decimal)camelKOBETU6Row.GetParentRow("R_KOBETU1_1")["C327"];
                    }
                    else if ((byte)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", camelKOBETU6Row.VIEWIDX))[0]["C1051"] == 0)
                    {
                        // 事業支払を集計
                        if ((byte)camelKOBETU6Row.GetParentRow("R_KOBETU2_1")["C401"] != 3)
                        {
                            // 報酬/料金等
                            this.GHOTEI_T_2_1_3 += camelKOBETU6Row.C1066;

                            // 源泉所得税額
                            this.GHOTEI_T_2_1_4 += camelKOBETU6Row.C1070;
                        }
                    }

                    // This check does not depend on the C401 or C1051 branches above; rows whose
                    // C1062 is 0 feed a separate count and pair of totals, 2_1_7 to 2_1_9.
                    if (camelKOBETU6Row.C1062 == 0)
                    {
                        // 支払件数（報酬/料金等）
                        if (camelKOBETU6Row.C1066 != 0)
                        {
                            // Only nonzero C1066 rows are counted, but the two sums below add
                            // every C1062 == 0 row, zero amounts included.
                            GHOTEI_T_2_1_7++;
                        }

                        // 報酬/料金等
                        this.GHOTEI_T_2_1_8 += camelKOBETU6Row.C1066;

                        // 源泉所得税額
                        this.GHOTEI_T_2_1_9 += camelKOBETU6Row.C1070;
                    }
                }

                // 変数入力
                D["GHOTEI_T_2_1_1"].C = GHOTEI_T_2_1_1;
                D["GHOTEI_T_2_1_2"].C = GHOTEI_T_2_1_2;
                D["GHOTEI_T_2_1_5"].C = GHOTEI_T_2_1_5;
                D["GHOTEI_T_2_1_6"].C = GHOTEI_T_2_1_6;
                // Reads 2_1_5 back from D, so the assignment on the line above must come first.
                // Example: a field value of -20000 plus 50000 from 2_1_5 gives 30000, which then
                // passes through Utility.NegativeToZero.
                D["GHOTEI_T_2_1_3"].C = Utility.NegativeToZero(GHOTEI_T_2_1_3 + D["GHOTEI_T_2_1_5"].C);
                // Same pattern for C1070, adding the 2_1_6 value stored two lines up.
                D["GHOTEI_T_2_1_4"].C = Utility.NegativeToZero(GHOTEI_T_2_1_4 + D["GHOTEI_T_2_1_6"].C);
                D["GHOTEI_T_2_1_7"].C = GHOTEI_T_2_1_7;
                D["GHOTEI_T_2_1_8"].C = GHOTEI_T_2_1_8;
                D["GHOTEI_T_2_1_9"].C = GHOTEI_T_2_1_9;

                // 当該年分一覧３処理
                this.camelTable = D.T.Tables["TAISYK1"];
                // From here camelTable and camelCounter refer to TAISYK1; KOBETU6 is no longer
                // read.
                this.camelCounter = this.camelTable.Rows.Count;
                // ループ処理
                for (int i = 0; i < this.camelCounter; i++)
                {
                    this.camelTAISYKRow = this.camelTable.Rows[i] as DB.TAISYK1Row;

                    // A row passes when X_NENBUN is 7 or less; above 7, only rows whose C311 is
                    // not 1 are summed. For example, X_NENBUN 8 with C311 equal to 1 skips the row
                    // entirely.
                    if ((D["X_NENBUN"].I <= 7) || (this.camelTAISYKRow.C311 != 1))
                    {
                        // 保険料の額
                        this.camelSum = this.camelTAISYKRow.C31 + this.camelTAISYKRow.C41 + this.camelTAISYKRow.C51;

                        // 契約者配当の額又は剰余金分配の額
                        this.camelSum2 = this.camelTAISYKRow.C32 + this.camelTAISYKRow.C42 + this.camelTAISYKRow.C52;

                        // 生命保険料
                        GHOTEI_T_3_1_1 += (this.camelSum != 0 ? 1 : 0);

                        // 保険料の額等
                        this.GHOTEI_T_3_1_2 += this.camelSum;

                        // 契約者配当の額又は剰余金分配の額
                        this.GHOTEI_T_3_1_3 += this.camelSum2;

                        // Counts a row only when C20 is 0 and its three-column sum is nonzero,
                        // which is the 3_1_1 count restricted to C20 == 0.
                        this.GHOTEI_T_3_1_4 += ((this.camelTAISYKRow.C20 == 0) && (this.camelSum != 0) ? 1 : 0);

                        // The same C20 == 0 restriction applies to the amounts, so 3_1_5 and 3_1_6
                        // are parts of 3_1_2 and 3_1_3.
                        this.GHOTEI_T_3_1_5 += (this.camelTAISYKRow.C20 == 0 ? this.camelSum : 0);

                        this.GHOTEI_T_3_1_6 += (this.camelTAISYKRow.C20 == 0 ? this.camelSum2 : 0);
                    }
                }
                // 変数入力
                D["GHOTEI_T_3_1_1"].C = GHOTEI_T_3_1_1;
                D["GHOTEI_T_3_1_2"].C = GHOTEI_T_3_1_2;
                D["GHOTEI_T_3_1_3"].C = GHOTEI_T_3_1_3;
                D["GHOTEI_T_3_1_4"].C = GHOTEI_T_3_1_4;
                D["GHOTEI_T_3_1_5"].C = GHOTEI_T_3_1_5;
                D["GHOTEI_T_3_1_6"].C = GHOTEI_T_3_1_6;

                // 当該年分一覧４処理
                this.camelTable = D.T.Tables["HOUSYU1"];
                this.camelCounter = this.camelTable.Rows.Count;
                // ループ処理
                for (int i = 0; i < this.camelCounter; i++)
                {
                    // Eight flags, one per case below, are created fresh for every row, so a
                    // category adds at most 1 to the counts per row however many slots carry it.
                    bool[] bumonFlgArray = new bool[8];
                    this.camelHOUSYURow = this.camelTable.Rows[i] as DB.HOUSYU1Row;

                    // Six slots per row, with column names built from j. For j = 2, the category
                    // text is C121, the amount is C125 and the second summed column is C127.
                    for (int j = 1; j < 7; j++)
                    {
                        // The text must equal one of the eight strings exactly, including
                        // full-width digits and spaces. Any other text, empty included, sets no
                        // flag and adds nothing here.
                        switch (camelHOUSYURow[string.Format("C1{0}1", j)].ToString())
                        {
                            case "１ 原稿料・作曲料等":
                                // The flag is set only for a nonzero C1j5 amount, while both
                                // columns are summed either way. Each column is unboxed as
                                // decimal, so it must hold a decimal.
                                bumonFlgArray[0] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_1 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_1 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                            case "２ 弁護士・税理士等":
                                bumonFlgArray[1] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_2 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_2 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                            case "３ 社会保険診療報酬":
                                bumonFlgArray[2] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_3 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_3 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                            case "４ 野球選手・外交員等":
                                bumonFlgArray[3] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_4 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_4 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                            case "５ 芸能等の出演等":
                                bumonFlgArray[4] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_5 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_5 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                            case "６ ホステス等":
                                bumonFlgArray[5] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_6 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_6 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                            case "７ 契約金":
                                bumonFlgArray[6] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_7 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_7 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                            case "８ 賞金":
                                bumonFlgArray[7] |= (decimal)camelHOUSYURow[string.Format("C1{0}5", j)] != 0;
                                GHOTEI_T_4_3_8 += (decimal)camelHOUSYURow[string.Format("C1{0}5", j)];
                                GHOTEI_T_4_4_8 += (decimal)camelHOUSYURow[string.Format("C1{0}7", j)];
                                break;
                        }
                    }

                    // C104 decides where the flags are counted: 0 sends them to 4_1_n and any
                    // other value to 4_2_n. Each set flag adds 1 per HOUSYU1 row.
                    if (camelHOUSYURow.C104 == 0)
                    {
                        if (bumonFlgArray[0]) GHOTEI_T_4_1_1++;
                        if (bumonFlgArray[1]) GHOTEI_T_4_1_2++;
                        if (bumonFlgArray[2]) GHOTEI_T_4_1_3++;
                        if (bumonFlgArray[3]) GHOTEI_T_4_1_4++;
                        if (bumonFlgArray[4]) GHOTEI_T_4_1_5++;
                        if (bumonFlgArray[5]) GHOTEI_T_4_1_6++;
                        if (bumonFlgArray[6]) GHOTEI_T_4_1_7++;
                        if (bumonFlgArray[7]) GHOTEI_T_4_1_8++;
                    }
                    else
                    {
                        if (bumonFlgArray[0]) GHOTEI_T_4_2_1++;
                        if (bumonFlgArray[1]) GHOTEI_T_4_2_2++;
                        if (bumonFlgArray[2]) GHOTEI_T_4_2_3++;
                        if (bumonFlgArray[3]) GHOTEI_T_4_2_4++;
                        if (bumonFlgArray[4]) GHOTEI_T_4_2_5++;
                        if (bumonFlgArray[5]) GHOTEI_T_4_2_6++;
                        if (bumonFlgArray[6]) GHOTEI_T_4_2_7++;
                        if (bumonFlgArray[7]) GHOTEI_T_4_2_8++;
                    }

                    // Only rows with C103 equal to 0 feed the column 10 figures.
                    if (camelHOUSYURow.C103 == 0)
                    {
                        // A slot counts for column 10 when its text is non-empty and its amount
                        // nonzero, even if the text matched none of the eight cases.
                        bool C1Flg = (camelHOUSYURow.C111 != "") && (camelHOUSYURow.C115 != 0);
                        bool C2Flg = (camelHOUSYURow.C121 != "") && (camelHOUSYURow.C125 != 0);
                        bool C3Flg = (camelHOUSYURow.C131 != "") && (camelHOUSYURow.C135 != 0);
                        bool C4Flg = (camelHOUSYURow.C141 != "") && (camelHOUSYURow.C145 != 0);
                        bool C5Flg = (camelHOUSYURow.C151 != "") && (camelHOUSYURow.C155 != 0);
                        bool C6Flg = (camelHOUSYURow.C161 != "") && (camelHOUSYURow.C165 != 0);

                        // The column 10 count adds at most 1 per row, and only if some category
                        // flag is set; each loop stops at the first set flag.
                        if (camelHOUSYURow.C104 == 0)
                        {
                            for (int k = 0; k < bumonFlgArray.Length; k++)
                            {
                                // どれか一つのみ取得で終了
                                if (bumonFlgArray[k])
                                {
                                    GHOTEI_T_4_1_10++;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int k = 0; k < bumonFlgArray.Length; k++)
                            {
                                // どれか一つのみ取得で終了
                                if (bumonFlgArray[k])
                                {
                                    GHOTEI_T_4_2_10++;
                                    break;
                                }
                            }
                        }

                        // Example: slots 1 and 3 qualify with C115 at 10000 and C135 at 5000,
                        // adding 15000; slots that do not qualify add 0.
                        GHOTEI_T_4_3_10 += (C1Flg ? camelHOUSYURow.C115 : 0)
                                         + (C2Flg ? camelHOUSYURow.C125 : 0)
                                         + (C3Flg ? camelHOUSYURow.C135 : 0)
                                         + (C4Flg ? camelHOUSYURow.C145 : 0)
                                         + (C5Flg ? camelHOUSYURow.C155 : 0)
                                         + (C6Flg ? camelHOUSYURow.C165 : 0);
                        GHOTEI_T_4_4_10 += (C1Flg ? camelHOUSYURow.C117 : 0)
                                         + (C2Flg ? camelHOUSYURow.C127 : 0)
                                         + (C3Flg ? camelHOUSYURow.C137 : 0)
                                         + (C4Flg ? camelHOUSYURow.C147 : 0)
                                         + (C5Flg ? camelHOUSYURow.C157 : 0)
                                         + (C6Flg ? camelHOUSYURow.C167 : 0);
                    }
                }
                // 変数入力
                D["GHOTEI_T_4_1_1"].C = GHOTEI_T_4_1_1;
                D["GHOTEI_T_4_2_1"].C = GHOTEI_T_4_2_1;
                D["GHOTEI_T_4_3_1"].C = GHOTEI_T_4_3_1;
                D["GHOTEI_T_4_4_1"].C = GHOTEI_T_4_4_1;
                D["GHOTEI_T_4_1_2"].C = GHOTEI_T_4_1_2;
                D["GHOTEI_T_4_2_2"].C = GHOTEI_T_4_2_2;
                D["GHOTEI_T_4_3_2"].C = GHOTEI_T_4_3_2;
                D["GHOTEI_T_4_4_2"].C = GHOTEI_T_4_4_2;
                D["GHOTEI_T_4_1_3"].C = GHOTEI_T_4_1_3;
                D["GHOTEI_T_4_2_3"].C = GHOTEI_T_4_2_3;
                D["GHOTEI_T_4_3_3"].C = GHOTEI_T_4_3_3;
                D["GHOTEI_T_4_4_3"].C = GHOTEI_T_4_4_3;
                D["GHOTEI_T_4_1_4"].C = GHOTEI_T_4_1_4;
                D["GHOTEI_T_4_2_4"].C = GHOTEI_T_4_2_4;
                D["GHOTEI_T_4_3_4"].C = GHOTEI_T_4_3_4;
                D["GHOTEI_T_4_4_4"].C = GHOTEI_T_4_4_4;
                D["GHOTEI_T_4_1_5"].C = GHOTEI_T_4_1_5;
                D["GHOTEI_T_4_2_5"].C = GHOTEI_T_4_2_5;
                D["GHOTEI_T_4_3_5"].C = GHOTEI_T_4_3_5;
                D["GHOTEI_T_4_4_5"].C = GHOTEI_T_4_4_5;
                D["GHOTEI_T_4_1_6"].C = GHOTEI_T_4_1_6;
                D["GHOTEI_T_4_2_6"].C = GHOTEI_T_4_2_6;
                D["GHOTEI_T_4_3_6"].C = GHOTEI_T_4_3_6;
                D["GHOTEI_T_4_4_6"].C = GHOTEI_T_4_4_6;
                D["GHOTEI_T_4_1_7"].C = GHOTEI_T_4_1_7;
                D["GHOTEI_T_4_2_7"].C = GHOTEI_T_4_2_7;
                D["GHOTEI_T_4_3_7"].C = GHOTEI_T_4_3_7;
                D["GHOTEI_T_4_4_7"].C = GHOTEI_T_4_4_7;
                D["GHOTEI_T_4_1_8"].C = GHOTEI_T_4_1_8;
                D["GHOTEI_T_4_2_8"].C = GHOTEI_T_4_2_8;
                D["GHOTEI_T_4_3_8"].C = GHOTEI_T_4_3_8;
                D["GHOTEI_T_4_4_8"].C = GHOTEI_T_4_4_8;
                // Column 9 sums categories 1 to 8 by reading back the D entries assigned just
                // above, so those assignments must run before this loop.
                for (int i = 1; i < 9; i++)
                {
                    GHOTEI_T_4_1_9 += D[string.Format("GHOTEI_T_4_1_{0}", i)].C;
                    GHOTEI_T_4_2_9 += D[string.Format("GHOTEI_T_4_2_{0}", i)].C;
                    GHOTEI_T_4_3_9 += D[string.Format("GHOTEI_T_4_3_{0}", i)].C;
                    GHOTEI_T_4_4_9 += D[string.Format("GHOTEI_T_4_4_{0}", i)].C;
                }
                D["GHOTEI_T_4_1_9"].C = GHOTEI_T_4_1_9;
                D["GHOTEI_T_4_2_9"].C = GHOTEI_T_4_2_9;
                D["GHOTEI_T_4_3_9"].C = GHOTEI_T_4_3_9;
                D["GHOTEI_T_4_4_9"].C = GHOTEI_T_4_4_9;
                D["GHOTEI_T_4_1_10"].C = GHOTEI_T_4_1_10;
                D["GHOTEI_T_4_2_10"].C = GHOTEI_T_4_2_10;
                D["GHOTEI_T_4_3_10"].C = GHOTEI_T_4_3_10;
                D["GHOTEI_T_4_4_10"].C = GHOTEI_T_4_4_10;

                // 当該年分一覧５処理
                this.camelTable = D.T.Tables["SIYORY1"];
                this.camelCounter = this.camelTable.Rows.Count;
                // ループ処理
                for (int i = 0; i < this.camelCounter; i++)
                {
                    this.camelSIYORYRow = this.camelTable.Rows[i] as DB.SIYORY1Row;

                    // Five amount columns are summed; a row totalling 0 is skipped for section 5
                    // but can still feed section 7 below.
                    this.camelSum = this.camelSIYORYRow.C25
                                  + this.camelSIYORYRow.C35
                                  + this.camelSIYORYRow.C45
                                  + this.camelSIYORYRow.C55
                                  + this.camelSIYORYRow.C65;

                    if (this.camelSum != 0)
                    {
                        // siyory5_1_1List holds the C1 keys already counted, so 5_1_1 counts
                        // distinct C1 values rather than rows. 5_1_2 still adds the sum for every
                        // qualifying row.
                        if (!siyory5_1_1List.Contains(camelSIYORYRow.C1))
                        {
                            GHOTEI_T_5_1_1++;
                            siyory5_1_1List.Add(camelSIYORYRow.C1);
                        }

                        GHOTEI_T_5_1_2 += this.camelSum;

                        // C16 equal to 0 narrows to the 5_1_3/5_1_4 pair, which is deduplicated
                        // with its own list.
                        if (camelSIYORYRow.C16 == 0)
                        {
                            if (!siyory5_1_3List.Contains(camelSIYORYRow.C1))
                            {
                                GHOTEI_T_5_1_3++;
                                siyory5_1_3List.Add(camelSIYORYRow.C1);
                            }

                            GHOTEI_T_5_1_4 += this.camelSum;
                        }
                    }

                    // C87 feeds section 7, which the YZRIUK1 and ASSENN1 loops continue. The key
                    // here is C2, stored in assenn7_1_1List, so a value already counted is not
                    // counted again when it appears later as YZRIUK1 C2 or ASSENN1 C1.
                    if (camelSIYORYRow.C87 != 0)
                    {
                        if (!assenn7_1_1List.Contains(camelSIYORYRow.C2))
                        {
                            GHOTEI_T_7_1_1++;
                            assenn7_1_1List.Add(camelSIYORYRow.C2);
                        }
                    }

                    // C87 is added for every row, zero or not, regardless of the section 5 check.
                    GHOTEI_T_7_1_2 += camelSIYORYRow.C87;

                    // Rows with C16 equal to 0 and a nonzero C87 build the 7_2_2 count and amount.
                    // The count is deduplicated on C2 through assenn7_2_2List, which only this
                    // loop and the YZRIUK1 loop fill.
                    if ((camelSIYORYRow.C16 == 0) && (camelSIYORYRow.C87 != 0))
                    {
                        if (!assenn7_2_2List.Contains(camelSIYORYRow.C2))
                        {
                            GHOTEI_T_7_2_2_A++;
                            assenn7_2_2List.Add(camelSIYORYRow.C2);
                        }

                        GHOTEI_T_7_2_2_B += camelSIYORYRow.C87;
                    }
                }
                // 変数入力
                D["GHOTEI_T_5_1_1"].C = GHOTEI_T_5_1_1;
                // Only section 5 is written here; the section 7 fields keep growing until after
                // the ASSENN1 loop.
                D["GHOTEI_T_5_1_2"].C = GHOTEI_T_5_1_2;
                D["GHOTEI_T_5_1_3"].C = GHOTEI_T_5_1_3;
                D["GHOTEI_T_5_1_4"].C = GHOTEI_T_5_1_4;
                // 当該年分一覧６処理
                this.camelTable = D.T.Tables["YZRIUK1"];
                this.camelCounter = this.camelTable.Rows.Count;
                // ループ処理
                for (int i = 0; i < this.camelCounter; i++)
                {
                    this.camelYZRIUKRow = this.camelTable.Rows[i] as DB.YZRIUK1Row;

                    // Three amount columns, followed by the same distinct-key pattern as SIYORY1,
                    // with C16 == 0 narrowing to 6_1_3/6_1_4.
                    this.camelSum = this.camelYZRIUKRow.C30
                                  + this.camelYZRIUKRow.C50
                                  + this.camelYZRIUKRow.C70;

                    if (this.camelSum != 0)
                    {
                        if (!yzriuk6_1_1List.Contains(camelYZRIUKRow.C1))
                        {
                            GHOTEI_T_6_1_1++;
                            yzriuk6_1_1List.Add(camelYZRIUKRow.C1);
                        }

                        GHOTEI_T_6_1_2 += this.camelSum;

                        if (camelYZRIUKRow.C16 == 0)
                        {
                            if (!yzriuk6_1_3List.Contains(camelYZRIUKRow.C1))
                            {
                                GHOTEI_T_6_1_3++;
                                yzriuk6_1_3List.Add(camelYZRIUKRow.C1);
                            }

                            GHOTEI_T_6_1_4 += this.camelSum;
                        }
                    }

                    // C97 plays the part C87 played in the SIYORY1 loop, sharing assenn7_1_1List
                    // and the 7_1_2 total with it.
                    if (camelYZRIUKRow.C97 != 0)
                    {
                        if (!assenn7_1_1List.Contains(camelYZRIUKRow.C2))
                        {
                            GHOTEI_T_7_1_1++;
                            assenn7_1_1List.Add(camelYZRIUKRow.C2);
                        }
                    }

                    GHOTEI_T_7_1_2 += camelYZRIUKRow.C97;

                    // Adds to the same 7_2_2 count, list and amount as the SIYORY1 loop.
                    if ((camelYZRIUKRow.C16 == 0) && (camelYZRIUKRow.C97 != 0))
                    {
                        if (!assenn7_2_2List.Contains(camelYZRIUKRow.C2))
                        {
                            GHOTEI_T_7_2_2_A++;
                            assenn7_2_2List.Add(camelYZRIUKRow.C2);
                        }

                        GHOTEI_T_7_2_2_B += camelYZRIUKRow.C97;
                    }
                }
                // 変数入力
                D["GHOTEI_T_6_1_1"].C = GHOTEI_T_6_1_1;
                D["GHOTEI_T_6_1_2"].C = GHOTEI_T_6_1_2;
                D["GHOTEI_T_6_1_3"].C = GHOTEI_T_6_1_3;
                D["GHOTEI_T_6_1_4"].C = GHOTEI_T_6_1_4;

                // 当該年分一覧７処理
                this.camelTable = D.T.Tables["ASSENN1"];
                this.camelCounter = this.camelTable.Rows.Count;
                // ループ処理
                for (int i = 0; i < this.camelCounter; i++)
                {
                    this.camelASSENNRow = this.camelTable.Rows[i] as DB.ASSENN1Row;

                    // Two amount columns; only a nonzero sum counts toward 7_1_1 to 7_1_4.
                    this.camelSum = this.camelASSENNRow.C26 + this.camelASSENNRow.C36;

                    if (this.camelSum != 0)
                    {
                        // The key here is C1, checked against the list that already holds the C2
                        // keys from the two earlier loops.
                        if (!assenn7_1_1List.Contains(camelASSENNRow.C1))
                        {
                            GHOTEI_T_7_1_1++;
                            assenn7_1_1List.Add(camelASSENNRow.C1);
                        }

                        GHOTEI_T_7_1_2 += this.camelSum;

                        // 7_1_3 uses its own list, assenn7_1_3List, filled only in this loop, so
                        // it counts just ASSENN1 keys.
                        if (camelASSENNRow.C16 == 0)
                        {
                            if (!assenn7_1_3List.Contains(camelASSENNRow.C1))
                            {
                                GHOTEI_T_7_1_3++;
                                assenn7_1_3List.Add(camelASSENNRow.C1);
                            }

                            GHOTEI_T_7_1_4 += this.camelSum;
                        }
                    }
                }
                // 変数入力
                D["GHOTEI_T_7_1_1"].C = GHOTEI_T_7_1_1;
                // 7_1_1 and 7_1_2 now also hold the SIYORY1 and YZRIUK1 contributions.
                D["GHOTEI_T_7_1_2"].C = GHOTEI_T_7_1_2;
                D["GHOTEI_T_7_1_3"].C = GHOTEI_T_7_1_3;
                D["GHOTEI_T_7_1_4"].C = GHOTEI_T_7_1_4;
                // Formatted with the current culture's group separator. Example: A of 3 and B of
                // 1234567 give "外3人、1,234,567円". A count of 0 gives an empty string even if B is
                // nonzero.
                D["GHOTEI_T_7_2_2"].S = GHOTEI_T_7_2_2_A != 0 ? string.Format("外{0:#,0}人、{1:#,0}円", GHOTEI_T_7_2_2_A, GHOTEI_T_7_2_2_B) : "";

                // 件数が記載されていなかったら"新　規"
                D["GHOTEI_T_1_1_8"].S = D["KKIHON_T_1_1_7"].I == 0 ? "新\u3000規" : string.Empty;

                // Each field becomes 5 when its source entry is nonzero and 0 otherwise.
                // GHOTEI_T_1_1_1 and GHOTEI_T_1_1_5 are read here but not assigned anywhere in
                // this method.
                D["GHOTEI_T_1_1_17"].I = D["GHOTEI_T_1_1_1"].I != 0 ? 5 : 0;
                D["GHOTEI_T_1_1_19"].I = D["GHOTEI_T_1_1_5"].I != 0 ? 5 : 0;
            }
            catch
            {
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }
    }
}
