/*
 * Totals counts and amounts for one business condition (JokenName_) across several DataManager
 * tables and writes them into result items of D whose keys carry DataCounterFlg_. TuikaCalculate
 * first calls Clear, then walks the matching rows of KOBETU6, TAISYK1, HOUSYU1, SIYORY1, YZRIUK1
 * and ASSENN1 in that order, adding into the class's GHOTEI_T_ accumulator fields and writing each
 * section's results before moving on. The scratch fields camelRows, camelCounter, camelSum and
 * camelSum2 are reused by every section. GHOTEI_T_7_1_2 and GHOTEI_T_7_2_2_B are fed by SIYORY1
 * and YZRIUK1 before the ASSENN1 section writes them, so the section order matters. Some figures
 * come from helper calls that read D directly rather than from these loops.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37{
	public partial class CalculateGHOTEI1 : ICalculate
    {
        #region "追加計算処理"
        /// <summary>
        /// 追加計算処理
        /// </summary>
        /// <param name="D">データマネジャー</param>
        /// <param name="DataCounterFlg_">書面フラグ</param>
        /// <param name="JokenName_">業務条件</param>
        private void TuikaCalculate(DataManager D, string DataCounterFlg_, string JokenName_)
        {
            // The catch only rethrows, so any exception reaches the caller unchanged, and result
            // items already written to D before the failure keep their new values.
            try
            {
                // Every accumulator below grows with += or ++, so Clear must run first. Whatever
                // values it leaves in these fields are the starting values of every total.
                Clear();

                #region "対象人員の計算"
                //コレクションを指定
                camelRows = D.T.Tables["KOBETU6"].Select("C1050 = '" + JokenName_ + "'", "VIEWIDX");
                // Rows come sorted by VIEWIDX. Each VIEWIDX keys one entry across KOBETU1,
                // KOBETU5, KOBETU6 and KOBETU7, and the loop uses it to join them.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    //基テーブルを指定
                    camelKOBETU6Row = (DB.KOBETU6Row)camelRows[i];
                    // Fetch the KOBETU1 and KOBETU7 rows for the same VIEWIDX as the current
                    // KOBETU6 row. Their fields are read below with no null check.
                    camelKOBETU1Row = IsKobetu1Row(D, camelKOBETU6Row.VIEWIDX.ToString());
                    camelKOBETU7Row = IsKobetu7Row(D, camelKOBETU6Row.VIEWIDX.ToString());
                    //更正の請求【0:修正申告 1:期限後申告 3:更正の請求】
                    byte byKSEIKYU = (byte)camelKOBETU6Row.GetParentRow("R_KOBETU2_1")["C401"];
                    // The code comes from the parent row reached through relation R_KOBETU2_1.
                    // Every value other than 3 takes this branch, including 0 and 1.
                    if (byKSEIKYU != 3)
                    {
                        // One row can be counted here and also at the next lines, because these
                        // tests are independent.
                        if (camelKOBETU7Row.C1206 == 0) GHOTEI_T_2_1_1++;//法定申告期限内に申告なし
                        if (camelKOBETU6Row.C1070 == 0) GHOTEI_T_2_1_2++;//法定申告期限内に申告なし
                        // This count is later subtracted from GHOTEI_T_2_1_2. For example, if 4
                        // rows have C1070 = 0 and 1 row meets this test, the item gets 3.
                        if (camelKOBETU6Row.C1066 != 0 && camelKOBETU7Row.C1206 != 0 && camelKOBETU7Row.C1210 == 0)//法定申告期限内に申告あり,還付金額なし
                            GHOTEI_T_2_1_2_A++;
                    }
                    else if (byKSEIKYU == 3)
                    {
                        // For code 3 rows the amounts are summed instead of counted. The 丙欄 totals
                        // GHOTEI_T_2_1_5_A and _6_A are subtracted from them when the items are
                        // written.
                        GHOTEI_T_2_1_5 += camelKOBETU6Row.C1066;
                        GHOTEI_T_2_1_6 += camelKOBETU6Row.C1070;
                    }
                    //計算方法区分【0:加算税 1:無申告加算税】
                    byte byKSAN = (byte)D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", camelKOBETU6Row.VIEWIDX))[0]["C1051"];
                    // The first KOBETU5 row with this VIEWIDX decides the method. If no row
                    // matches, [0] throws, and the exception leaves the method through the
                    // rethrow. A value other than 0 or 1 adds nothing to the _A totals.
                    if (byKSAN == 1)
                    {
                        //本税は期限内申告で申告されているので期限内納付税額を減ずる
                        GHOTEI_T_2_1_3_A += camelKOBETU6Row.C1066 - camelKOBETU1Row.C326;
                        // Example: C1066 = 100000 and C326 = 30000 add 70000 to GHOTEI_T_2_1_3_A.
                        // Likewise C1070 less C327 goes into GHOTEI_T_2_1_4_A.
                        GHOTEI_T_2_1_4_A += camelKOBETU6Row.C1070 - camelKOBETU1Row.C327;
                    }
                    else if (byKSAN == 0)
                    {
                        GHOTEI_T_2_1_3_A += camelKOBETU6Row.C1066;
                        GHOTEI_T_2_1_4_A += camelKOBETU6Row.C1070;
                    }

                    // Outside 丙欄 each row's difference is added as is, so it can be negative and
                    // lower the total. Under 丙欄 each row's difference is clamped to zero first.
                    // Example: C1206 = 50000 and C1299 = 80000 add -30000 in the first branch but
                    // 0 in the second.
                    if (camelKOBETU7Row.C1302 != "丙欄")
                    {
                        GHOTEI_T_2_1_3_B += camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299;
                        GHOTEI_T_2_1_4_B += camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301;
                    }
                    else if (camelKOBETU7Row.C1302 == "丙欄")
                    {
                        GHOTEI_T_2_1_3_B += Utility.NegativeToZero(camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299);
                        GHOTEI_T_2_1_4_B += Utility.NegativeToZero(camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301);
                    }

                    //無申告
                    if (camelKOBETU6Row.C1062 == 0 && camelKOBETU6Row.C1066 != 0) GHOTEI_T_2_1_7++;
                    // Rows with C1062 = 0 are counted only when C1066 is nonzero, but their C1066
                    // and C1070 amounts are summed whether zero or not.
                    if (camelKOBETU6Row.C1062 == 0) GHOTEI_T_2_1_8 += camelKOBETU6Row.C1066 ;
                    if (camelKOBETU6Row.C1062 == 0) GHOTEI_T_2_1_9 += camelKOBETU6Row.C1070 ;
                    // Here the 丙欄 difference is added without a per-row clamp, unlike the _B
                    // totals above. The whole sum is clamped to zero only after the loop.
                    GHOTEI_T_2_1_5_A += camelKOBETU7Row.C1302 == "丙欄" ? (camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299) : 0;
                    GHOTEI_T_2_1_6_A += camelKOBETU7Row.C1302 == "丙欄" ? (camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301) : 0;
                }

                // Each side is clamped before the subtraction, so the result can still be
                // negative. Example: A = -5000 and B = 20000 give 0 - 20000 = -20000.
                GHOTEI_T_2_1_3 = Utility.NegativeToZero(GHOTEI_T_2_1_3_A) - Utility.NegativeToZero(GHOTEI_T_2_1_3_B);
                GHOTEI_T_2_1_4 = Utility.NegativeToZero(GHOTEI_T_2_1_4_A) - Utility.NegativeToZero(GHOTEI_T_2_1_4_B);
                GHOTEI_T_2_1_5_A = Utility.NegativeToZero(GHOTEI_T_2_1_5_A);
                GHOTEI_T_2_1_6_A = Utility.NegativeToZero(GHOTEI_T_2_1_6_A);

                // The key puts DataCounterFlg_ right after "GHOTEI_T_". For example, flag "A"
                // gives "GHOTEI_T_A2_1_1". The same flag-based key pattern is used for every item
                // this method writes.
                D[string.Format("GHOTEI_T_{0}2_1_1",DataCounterFlg_)].C = GHOTEI_T_2_1_1;
                // This is the net count: rows with C1070 = 0, minus rows that met the combined
                // test on C1066, C1206 and C1210.
                D[string.Format("GHOTEI_T_{0}2_1_2",DataCounterFlg_)].C = GHOTEI_T_2_1_2 - GHOTEI_T_2_1_2_A;
                D[string.Format("GHOTEI_T_{0}2_1_5",DataCounterFlg_)].C = GHOTEI_T_2_1_5 - GHOTEI_T_2_1_5_A;
                D[string.Format("GHOTEI_T_{0}2_1_6",DataCounterFlg_)].C = GHOTEI_T_2_1_6 - GHOTEI_T_2_1_6_A;
                D[string.Format("GHOTEI_T_{0}2_1_3",DataCounterFlg_)].C = GHOTEI_T_2_1_3;
                D[string.Format("GHOTEI_T_{0}2_1_4",DataCounterFlg_)].C = GHOTEI_T_2_1_4;
                D[string.Format("GHOTEI_T_{0}2_1_7",DataCounterFlg_)].C = GHOTEI_T_2_1_7;
                D[string.Format("GHOTEI_T_{0}2_1_8",DataCounterFlg_)].C = GHOTEI_T_2_1_8;
                D[string.Format("GHOTEI_T_{0}2_1_9",DataCounterFlg_)].C = GHOTEI_T_2_1_9;
                #endregion

                #region "対象人員の計算（退職所得）の計算"
                //コレクションを指定
                camelRows = D.T.Tables["TAISYK1"].Select("C23 = '" + JokenName_ + "'", "VIEWIDX");
                // This section uses TAISYK1 rows, filtered on C23 for the same condition name.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    //基テーブルを指定
                    camelTAISYKRow = (DB.TAISYK1Row)camelRows[i];
                    // Sums three column groups per row: C31, C41 and C51 into camelSum; C32, C42
                    // and C52 into camelSum2; then the C131 and C132 groups into camelSum3 and
                    // camelSum4. These scratch values are overwritten for each row.
                    camelSum = camelTAISYKRow.C31 + camelTAISYKRow.C41 + camelTAISYKRow.C51;
                    camelSum2 = camelTAISYKRow.C32 + camelTAISYKRow.C42 + camelTAISYKRow.C52;
                    camelSum3 = camelTAISYKRow.C131 + camelTAISYKRow.C141 + camelTAISYKRow.C151;
                    camelSum4 = camelTAISYKRow.C132 + camelTAISYKRow.C142 + camelTAISYKRow.C152;
                    // When X_NENBUN is 7 or less, C186 is ignored. Above 7, a row with C186 = 1 is
                    // always counted and nothing is subtracted from it. With C186 = 0 the row is
                    // counted only if camelSum3 is 0. With any other C186 value it is not counted,
                    // and camelSum3 and camelSum4 are still subtracted.
                    if (D["X_NENBUN"].I <= 7)
                    {
                        GHOTEI_T_3_1_1 += (camelSum3 == 0 ? 1 : 0);
                        GHOTEI_T_3_1_2 += camelSum - camelSum3;
                        GHOTEI_T_3_1_3 += camelSum2 - camelSum4;
                    }
                    else
                    {
                        GHOTEI_T_3_1_1 += (camelTAISYKRow.C186 == 1 || (camelTAISYKRow.C186 == 0 && camelSum3 == 0)) ? 1 : 0;
                        GHOTEI_T_3_1_2 += camelSum - (camelTAISYKRow.C186 == 1 ? 0 : camelSum3);
                        GHOTEI_T_3_1_3 += camelSum2 - (camelTAISYKRow.C186 == 1 ? 0 : camelSum4);
                    }

                    // Rows with C20 = 0 are counted only when camelSum is nonzero, but their
                    // camelSum and camelSum2 are added even when zero.
                    GHOTEI_T_3_1_4 += (camelTAISYKRow.C20 == 0 && camelSum != 0) ? 1 : 0;
                    GHOTEI_T_3_1_5 += camelTAISYKRow.C20 == 0 ? camelSum : 0;
                    GHOTEI_T_3_1_6 += camelTAISYKRow.C20 == 0 ? camelSum2 : 0;
                }

                D[string.Format("GHOTEI_T_{0}3_1_1",DataCounterFlg_)].C = GHOTEI_T_3_1_1;
                D[string.Format("GHOTEI_T_{0}3_1_2",DataCounterFlg_)].C = GHOTEI_T_3_1_2;
                D[string.Format("GHOTEI_T_{0}3_1_3",DataCounterFlg_)].C = GHOTEI_T_3_1_3;
                D[string.Format("GHOTEI_T_{0}3_1_4",DataCounterFlg_)].C = GHOTEI_T_3_1_4;
                D[string.Format("GHOTEI_T_{0}3_1_5",DataCounterFlg_)].C = GHOTEI_T_3_1_5;
                D[string.Format("GHOTEI_T_{0}3_1_6",DataCounterFlg_)].C = GHOTEI_T_3_1_6;
                #endregion

                #region "報酬料金の支払（源泉徴収票等）の計算"
                //コレクションを指定
                camelRows = D.T.Tables["HOUSYU1"].Select("C107 = '" + JokenName_ + "'");
                // This filter gives no sort order. The order doesn't change the sums that follow.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    // One flag per payment category, in label order. It is recreated for each row,
                    // so the flags show only whether this row has a nonzero C1j5 amount in that
                    // category.
                    bool[] b = new bool[8];

                    //基テーブルを指定
                    camelHOUSYURow = (DB.HOUSYU1Row)camelRows[i];
                        
                    // j runs from 1 to 6 over six slots, and each slot's columns are named from j.
                    // For j = 3, the category text is C131, the amount added to GHOTEI_T_4_3_n is
                    // C135, and the amount added to GHOTEI_T_4_4_n is C137. Text that matches none
                    // of the eight labels adds nothing.
                    for (int j = 1; j < 7; j++)
                    {
                        // The match is exact on the full label, including the full-width digit and
                        // space. Each cast to decimal throws if the column holds another type.
                        switch (camelHOUSYURow[string.Format("C1{0}1",j)].ToString())
                        {
                            case "１ 原稿料・作曲料等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5",j)] != 0) b[0] = true;
                                GHOTEI_T_4_3_1 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_1 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                            case "２ 弁護士・税理士等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5",j)] != 0) b[1] = true;
                                GHOTEI_T_4_3_2 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_2 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                            case "３ 社会保険診療報酬":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5",j)] != 0) b[2] = true;
                                GHOTEI_T_4_3_3 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_3 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                            case "４ 野球選手・外交員等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5",j)] != 0) b[3] = true;
                                GHOTEI_T_4_3_4 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_4 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                            case "５ 芸能等の出演等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5",j)] != 0) b[4] = true;
                                GHOTEI_T_4_3_5 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_5 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                            case "６ ホステス等":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5",j)] != 0) b[5] = true;
                                GHOTEI_T_4_3_6 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_6 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                            case "７ 契約金":
                                if ((decimal)camelHOUSYURow[string.Format("C1{0}5",j)] != 0) b[6] = true;
                                GHOTEI_T_4_3_7 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_7 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                            case "８ 賞金":
								if ((decimal)camelHOUSYURow[string.Format("C1{0}5" , j)] != 0) b[7] = true;
                                GHOTEI_T_4_3_8 += (decimal)camelHOUSYURow[string.Format("C1{0}5",j)];
                                GHOTEI_T_4_4_8 += (decimal)camelHOUSYURow[string.Format("C1{0}7",j)];
                                break;
                        }
                        // A second set of columns per slot (C2j0 for the category, C2j4 and C2j6
                        // for the amounts) is subtracted from the same category totals. For j = 2
                        // these are C220, C224 and C226. The totals are not clamped, so they can
                        // go negative.
                        switch (camelHOUSYURow[string.Format("C2{0}0",j)].ToString())
                        {
                            case "１ 原稿料・作曲料等":
                                GHOTEI_T_4_3_1 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_1 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                            case "２ 弁護士・税理士等":
                                GHOTEI_T_4_3_2 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_2 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                            case "３ 社会保険診療報酬":
                                GHOTEI_T_4_3_3 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_3 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                            case "４ 野球選手・外交員等":
                                GHOTEI_T_4_3_4 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_4 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                            case "５ 芸能等の出演等":
                                GHOTEI_T_4_3_5 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_5 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                            case "６ ホステス等":
                                GHOTEI_T_4_3_6 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_6 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                            case "７ 契約金":
                                GHOTEI_T_4_3_7 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_7 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                            case "８ 賞金":
                                GHOTEI_T_4_3_8 -= (decimal)camelHOUSYURow[string.Format("C2{0}4",j)];
                                GHOTEI_T_4_4_8 -= (decimal)camelHOUSYURow[string.Format("C2{0}6",j)];
                                break;
                        }
                    }

                    // Each row calls TuikaSyukeiSub sixteen times, twice for each of the eight
                    // labels. The flag picks which of the two figures named in the trailing
                    // comments is returned. The result is cast to decimal before it is added.
                    GHOTEI_T_4_1_1 += (decimal)TuikaSyukeiSub(D, "１ 原稿料・作曲料等", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_1 += (decimal)TuikaSyukeiSub(D, "１ 原稿料・作曲料等", camelHOUSYURow, false);//支払人員

                    GHOTEI_T_4_1_2 += (decimal)TuikaSyukeiSub(D, "２ 弁護士・税理士等", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_2 += (decimal)TuikaSyukeiSub(D, "２ 弁護士・税理士等", camelHOUSYURow, false);//支払人員

                    GHOTEI_T_4_1_3 += (decimal)TuikaSyukeiSub(D, "３ 社会保険診療報酬", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_3 += (decimal)TuikaSyukeiSub(D, "３ 社会保険診療報酬", camelHOUSYURow, false);//支払人員

                    GHOTEI_T_4_1_4 += (decimal)TuikaSyukeiSub(D, "４ 野球選手・外交員等", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_4 += (decimal)TuikaSyukeiSub(D, "４ 野球選手・外交員等", camelHOUSYURow, false);//支払人員

                    GHOTEI_T_4_1_5 += (decimal)TuikaSyukeiSub(D, "５ 芸能等の出演等", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_5 += (decimal)TuikaSyukeiSub(D, "５ 芸能等の出演等", camelHOUSYURow, false);//支払人員

                    GHOTEI_T_4_1_6 += (decimal)TuikaSyukeiSub(D, "６ ホステス等", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_6 += (decimal)TuikaSyukeiSub(D, "６ ホステス等", camelHOUSYURow, false);//支払人員

                    GHOTEI_T_4_1_7 += (decimal)TuikaSyukeiSub(D, "７ 契約金", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_7 += (decimal)TuikaSyukeiSub(D, "７ 契約金", camelHOUSYURow, false);//支払人員

                    GHOTEI_T_4_1_8 += (decimal)TuikaSyukeiSub(D, "８ 賞金", camelHOUSYURow, true);//支払件数
                    GHOTEI_T_4_2_8 += (decimal)TuikaSyukeiSub(D, "８ 賞金", camelHOUSYURow, false);//支払人員

                    //未提出
                    if (camelHOUSYURow.C103 == 0)
                    {
                        // b1 to b6 need only a non-empty category text and a nonzero first amount
                        // in slot 1 to 6. Unlike the b array, they do not depend on which category
                        // the slot names, and the C2j subtraction columns play no part.
                        bool b1 = camelHOUSYURow.C111 != "" && camelHOUSYURow.C115 != 0;
                        bool b2 = camelHOUSYURow.C121 != "" && camelHOUSYURow.C125 != 0;
                        bool b3 = camelHOUSYURow.C131 != "" && camelHOUSYURow.C135 != 0;
                        bool b4 = camelHOUSYURow.C141 != "" && camelHOUSYURow.C145 != 0;
                        bool b5 = camelHOUSYURow.C151 != "" && camelHOUSYURow.C155 != 0;
                        bool b6 = camelHOUSYURow.C161 != "" && camelHOUSYURow.C165 != 0;
                        // C104 decides whether the row goes into GHOTEI_T_4_1_10 or
                        // GHOTEI_T_4_2_10. Because of break, a row adds at most 1, and only if any
                        // category flag is set. Example: with b[2] and b[5] true, the count still
                        // rises by 1.
                        if (camelHOUSYURow.C104 == 0)
                        {
                            for (int j = 0; j < b.Length; j++)
                            {
                                
                                if (b[j] == true)
                                {
									GHOTEI_T_4_1_10 ++;
									break;
                                }
                            }
                        }
                        else if (camelHOUSYURow.C104 != 0)
                        {
                            for (int j = 0; j < b.Length; j++)
                            {

                                if (b[j] == true)
                                {
									GHOTEI_T_4_2_10 ++;
									break;
                                }
                            }
                        } 
                        // Sums the C1j5 amounts of the slots that qualify. The C1j7 amounts for
                        // the same slots go into GHOTEI_T_4_4_10 below.
                        GHOTEI_T_4_3_10 +=
                            (b1 ? camelHOUSYURow.C115 : 0) +
                            (b2 ? camelHOUSYURow.C125 : 0) +
                            (b3 ? camelHOUSYURow.C135 : 0) +
                            (b4 ? camelHOUSYURow.C145 : 0) +
                            (b5 ? camelHOUSYURow.C155 : 0) +
                            (b6 ? camelHOUSYURow.C165 : 0);

                        GHOTEI_T_4_4_10 +=
                            (b1 ? camelHOUSYURow.C117 : 0) +
                            (b2 ? camelHOUSYURow.C127 : 0) +
                            (b3 ? camelHOUSYURow.C137 : 0) +
                            (b4 ? camelHOUSYURow.C147 : 0) +
                            (b5 ? camelHOUSYURow.C157 : 0) +
                            (b6 ? camelHOUSYURow.C167 : 0);

                    }
                }

                // These per-category items must be written before the loop below, because it reads
                // them back from D.
                D[string.Format("GHOTEI_T_{0}4_1_1",DataCounterFlg_)].C = GHOTEI_T_4_1_1;
                D[string.Format("GHOTEI_T_{0}4_2_1",DataCounterFlg_)].C = GHOTEI_T_4_2_1;
                D[string.Format("GHOTEI_T_{0}4_3_1",DataCounterFlg_)].C = GHOTEI_T_4_3_1;
                D[string.Format("GHOTEI_T_{0}4_4_1",DataCounterFlg_)].C = GHOTEI_T_4_4_1;
                D[string.Format("GHOTEI_T_{0}4_1_2",DataCounterFlg_)].C = GHOTEI_T_4_1_2;
                D[string.Format("GHOTEI_T_{0}4_2_2",DataCounterFlg_)].C = GHOTEI_T_4_2_2;
                D[string.Format("GHOTEI_T_{0}4_3_2",DataCounterFlg_)].C = GHOTEI_T_4_3_2;
                D[string.Format("GHOTEI_T_{0}4_4_2",DataCounterFlg_)].C = GHOTEI_T_4_4_2;
                D[string.Format("GHOTEI_T_{0}4_1_3",DataCounterFlg_)].C = GHOTEI_T_4_1_3;
                D[string.Format("GHOTEI_T_{0}4_2_3",DataCounterFlg_)].C = GHOTEI_T_4_2_3;
                D[string.Format("GHOTEI_T_{0}4_3_3",DataCounterFlg_)].C = GHOTEI_T_4_3_3;
                D[string.Format("GHOTEI_T_{0}4_4_3",DataCounterFlg_)].C = GHOTEI_T_4_4_3;
                D[string.Format("GHOTEI_T_{0}4_1_4",DataCounterFlg_)].C = GHOTEI_T_4_1_4;
                D[string.Format("GHOTEI_T_{0}4_2_4",DataCounterFlg_)].C = GHOTEI_T_4_2_4;
                D[string.Format("GHOTEI_T_{0}4_3_4",DataCounterFlg_)].C = GHOTEI_T_4_3_4;
                D[string.Format("GHOTEI_T_{0}4_4_4",DataCounterFlg_)].C = GHOTEI_T_4_4_4;
                D[string.Format("GHOTEI_T_{0}4_1_5",DataCounterFlg_)].C = GHOTEI_T_4_1_5;
                D[string.Format("GHOTEI_T_{0}4_2_5",DataCounterFlg_)].C = GHOTEI_T_4_2_5;
                D[string.Format("GHOTEI_T_{0}4_3_5",DataCounterFlg_)].C = GHOTEI_T_4_3_5;
                D[string.Format("GHOTEI_T_{0}4_4_5",DataCounterFlg_)].C = GHOTEI_T_4_4_5;
                D[string.Format("GHOTEI_T_{0}4_1_6",DataCounterFlg_)].C = GHOTEI_T_4_1_6;
                D[string.Format("GHOTEI_T_{0}4_2_6",DataCounterFlg_)].C = GHOTEI_T_4_2_6;
                D[string.Format("GHOTEI_T_{0}4_3_6",DataCounterFlg_)].C = GHOTEI_T_4_3_6;
                D[string.Format("GHOTEI_T_{0}4_4_6",DataCounterFlg_)].C = GHOTEI_T_4_4_6;
                D[string.Format("GHOTEI_T_{0}4_1_7",DataCounterFlg_)].C = GHOTEI_T_4_1_7;
                D[string.Format("GHOTEI_T_{0}4_2_7",DataCounterFlg_)].C = GHOTEI_T_4_2_7;
                D[string.Format("GHOTEI_T_{0}4_3_7",DataCounterFlg_)].C = GHOTEI_T_4_3_7;
                D[string.Format("GHOTEI_T_{0}4_4_7",DataCounterFlg_)].C = GHOTEI_T_4_4_7;
                D[string.Format("GHOTEI_T_{0}4_1_8",DataCounterFlg_)].C = GHOTEI_T_4_1_8;
                D[string.Format("GHOTEI_T_{0}4_2_8",DataCounterFlg_)].C = GHOTEI_T_4_2_8;
                D[string.Format("GHOTEI_T_{0}4_3_8",DataCounterFlg_)].C = GHOTEI_T_4_3_8;
                D[string.Format("GHOTEI_T_{0}4_4_8",DataCounterFlg_)].C = GHOTEI_T_4_4_8;

                // Sums categories 1 to 8 for each of the four rows of figures by reading the items
                // just written. The _10 figures for rows not yet submitted are not part of this
                // total.
                for (int i = 1; i < 9; i++)
                {
                    GHOTEI_T_4_1_9 += D[string.Format("GHOTEI_T_{0}4_1_", DataCounterFlg_) + i.ToString()].C;
                    GHOTEI_T_4_2_9 += D[string.Format("GHOTEI_T_{0}4_2_", DataCounterFlg_) + i.ToString()].C;
                    GHOTEI_T_4_3_9 += D[string.Format("GHOTEI_T_{0}4_3_", DataCounterFlg_) + i.ToString()].C;
                    GHOTEI_T_4_4_9 += D[string.Format("GHOTEI_T_{0}4_4_", DataCounterFlg_) + i.ToString()].C;
                }
                D[string.Format("GHOTEI_T_{0}4_1_9",DataCounterFlg_)].C = GHOTEI_T_4_1_9;
                D[string.Format("GHOTEI_T_{0}4_2_9",DataCounterFlg_)].C = GHOTEI_T_4_2_9;
                D[string.Format("GHOTEI_T_{0}4_3_9",DataCounterFlg_)].C = GHOTEI_T_4_3_9;
                D[string.Format("GHOTEI_T_{0}4_4_9",DataCounterFlg_)].C = GHOTEI_T_4_4_9;
                D[string.Format("GHOTEI_T_{0}4_1_10",DataCounterFlg_)].C = GHOTEI_T_4_1_10;
                D[string.Format("GHOTEI_T_{0}4_2_10",DataCounterFlg_)].C = GHOTEI_T_4_2_10;
                D[string.Format("GHOTEI_T_{0}4_3_10",DataCounterFlg_)].C = GHOTEI_T_4_3_10;
                D[string.Format("GHOTEI_T_{0}4_4_10",DataCounterFlg_)].C = GHOTEI_T_4_4_10;
                #endregion

                #region "配当、剰余金の分配及び基金利息の支払調書の計算"
                //コレクションを指定
                camelRows = D.T.Tables["SIYORY1"].Select("C19 = '" + JokenName_ + "'", "VIEWIDX");
                // For dividend rows, the C25 to C65 group is summed into camelSum and the C125 to
                // C165 group into camelSum2.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    //基テーブルを指定
                    camelSIYORYRow = (DB.SIYORY1Row)camelRows[i];
                    camelSum = camelSIYORYRow.C25 + camelSIYORYRow.C35 + camelSIYORYRow.C45 + camelSIYORYRow.C55 + camelSIYORYRow.C65;
                    camelSum2 = camelSIYORYRow.C125 + camelSIYORYRow.C135 + camelSIYORYRow.C145 + camelSIYORYRow.C155 + camelSIYORYRow.C165;

                    // Only rows with C16 = 0 and a nonzero camelSum feed GHOTEI_T_5_1_4.
                    GHOTEI_T_5_1_2 += camelSum - camelSum2;
                    if (camelSIYORYRow.C16 == 0 && camelSum != 0) GHOTEI_T_5_1_4 += camelSum;
                    // C87 less C187 goes into GHOTEI_T_7_1_2, which YZRIUK1 and ASSENN1 also feed
                    // before it is written. C87 alone, for rows with C16 = 0, feeds
                    // GHOTEI_T_7_2_2_B.
                    GHOTEI_T_7_1_2 += camelSIYORYRow.C87 - camelSIYORYRow.C187;
                    if (camelSIYORYRow.C16 == 0) GHOTEI_T_7_2_2_B += camelSIYORYRow.C87;
                }

                // Items 5_1_1 and 5_1_3 come from helper calls that take D, not from the loop
                // above.
                D[string.Format("GHOTEI_T_{0}5_1_1",DataCounterFlg_)].C = GHOTEI_T_15_1_1(D);
                D[string.Format("GHOTEI_T_{0}5_1_2",DataCounterFlg_)].C = GHOTEI_T_5_1_2;
                D[string.Format("GHOTEI_T_{0}5_1_3",DataCounterFlg_)].C = GHOTEI_T_15_1_3(D);
                D[string.Format("GHOTEI_T_{0}5_1_4",DataCounterFlg_)].C = GHOTEI_T_5_1_4;
                #endregion

                #region "有価証券の売中多の支払調書の計算"
                //コレクションを指定
                camelRows = D.T.Tables["YZRIUK1"].Select("C19 = '" + JokenName_ + "'", "VIEWIDX");
                // YZRIUK1 follows the same pattern with three slots (C30, C50, C70 less C130,
                // C150, C170). C97 and C197 feed the shared section 7 totals.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    //基テーブルを指定
                    camelYZRIUKRow = (DB.YZRIUK1Row)camelRows[i];
                    camelSum = camelYZRIUKRow.C30 + camelYZRIUKRow.C50 + camelYZRIUKRow.C70;
                    camelSum2 = camelYZRIUKRow.C130 + camelYZRIUKRow.C150 + camelYZRIUKRow.C170;

                    GHOTEI_T_6_1_2 += camelSum - camelSum2;
                    // As in the dividend section, only rows with C16 = 0 and a nonzero camelSum
                    // add to GHOTEI_T_6_1_4.
                    if (camelYZRIUKRow.C16 == 0 && camelSum != 0) GHOTEI_T_6_1_4 += camelSum;
                    GHOTEI_T_7_1_2 += camelYZRIUKRow.C97 - camelYZRIUKRow.C197;
                    if (camelYZRIUKRow.C16 == 0) GHOTEI_T_7_2_2_B += camelYZRIUKRow.C97;
                }

                // Items 6_1_1 and 6_1_3 also come from helper calls that take D.
                D[string.Format("GHOTEI_T_{0}6_1_1",DataCounterFlg_)].C = GHOTEI_T_16_1_1(D);
                D[string.Format("GHOTEI_T_{0}6_1_2",DataCounterFlg_)].C = GHOTEI_T_6_1_2;
                D[string.Format("GHOTEI_T_{0}6_1_3",DataCounterFlg_)].C = GHOTEI_T_16_1_3(D);
                D[string.Format("GHOTEI_T_{0}6_1_4",DataCounterFlg_)].C = GHOTEI_T_6_1_4;
                #endregion

                #region "オプションファンド、エンジェル税制、未公開株の譲渡による所得の支払調書"
                // コレクションを指定
                camelRows = D.T.Tables["ASSENN1"].Select("C19 = '" + JokenName_ + "'", "VIEWIDX");
                // ASSENN1 rows use two slots, C26 and C36 less C126 and C136.
                camelCounter = camelRows.Length;
                for (int i = 0; i < camelCounter; i++)
                {
                    //基テーブルを指定
                    camelASSENNRow = (DB.ASSENN1Row)camelRows[i];
                    camelSum = camelASSENNRow.C26 + camelASSENNRow.C36;
                    camelSum2 = camelASSENNRow.C126 + camelASSENNRow.C136;

                    // This adds to the GHOTEI_T_7_1_2 total that already holds the SIYORY1 and
                    // YZRIUK1 contributions.
                    GHOTEI_T_7_1_2 += camelSum - camelSum2;
                    if (camelASSENNRow.C16 == 0 && camelSum != 0) GHOTEI_T_7_1_4 += camelSum;
                }

                // The person count comes from GetAssennPersonnel with argument 0, not from the
                // loop.
                D[string.Format("GHOTEI_T_{0}7_1_1",DataCounterFlg_)].C = GetAssennPersonnel(D,0);
                D[string.Format("GHOTEI_T_{0}7_1_2",DataCounterFlg_)].C = GHOTEI_T_7_1_2;
                D[string.Format("GHOTEI_T_{0}7_1_3",DataCounterFlg_)].C = GHOTEI_T_17_1_3(D);
                D[string.Format("GHOTEI_T_{0}7_1_4",DataCounterFlg_)].C = GHOTEI_T_7_1_4;

                //７－２欄
                if (GHOTEI_T_7_2_2_B != 0)
                {
                    // The helper is called only when some amount was collected. The format groups
                    // thousands: A = 3 and B = 1234567 give "外3人、1,234,567円".
                    GHOTEI_T_7_2_2_A = GHOTEI_T_17_2_2(D);
                    D[string.Format("GHOTEI_T_{0}7_2_2",DataCounterFlg_)].S = string.Format("外{0:#,0}人、{1:#,0}円", GHOTEI_T_7_2_2_A, GHOTEI_T_7_2_2_B);
                }
                else
                {
                    // The text item is set to empty when no amount was collected, so text written
                    // there earlier does not stay.
                    D[string.Format("GHOTEI_T_{0}7_2_2",DataCounterFlg_)].S = "";
                }
                #endregion

                #region "画面ヘッダー"
                // The condition name is written into the header item.
                D[string.Format("GHOTEI_T_{0}1_1_8",DataCounterFlg_)].S = JokenName_;
                // Items 1_1_1 and 1_1_5 are read here but not written in this method, so they must
                // hold their values before the call. A nonzero value sets 5; otherwise 0 is set.
                D[string.Format("GHOTEI_T_{0}1_1_17",DataCounterFlg_)].I = D[string.Format("GHOTEI_T_{0}1_1_1",DataCounterFlg_)].I != 0 ? 5 : 0;
                D[string.Format("GHOTEI_T_{0}1_1_19",DataCounterFlg_)].I = D[string.Format("GHOTEI_T_{0}1_1_5",DataCounterFlg_)].I != 0 ? 5 : 0;
                #endregion
            }
            catch
            {
                // `throw;` keeps the original stack trace.
                throw;
            }
        }
        #endregion
    }
}
