/*
 * Recalculates every row of the TAISYK1 table held in DataManager D. For each row it first sets
 * the A_ state flags from the C24, C82 and C91 entries, and later steps test those flags. It then
 * works out the service years from era dates, the amounts C60, C100, C99 and C101, the taxable
 * amounts from getA and getC, and the taxes C32–C34 and C52–C54, and builds the remark texts C80
 * and C313. The steps must run in this order because each one reads fields written earlier for the
 * same row. Lookups come from the KSITYO1 table and from D items such as X_NENBUN.
 */
using System;
using System.Linq;
using Hand.Fendevio.Lambda;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 各給与支払者ごとの給与所得・退職所
    /// </summary>
    public class CalculateTAISYK : ICalculate
    {
        #region ICalculate メンバー
        public string FormName
        {
            // Identifier of this calculator; the same text prefixes the TAISYK_D_1_C301 item
            // passed to SetCustomList at the end of Calculate.
            get { return "TAISYK"; }
        }
        /// <summary>
        /// Rows are handled in table order. Each is bracketed by BeginEdit/EndEdit, so everything
        /// written for a row is committed together at EndEdit.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                System.Data.DataTable tb = D.T.Tables[DB.Names.TAISYK1];
                DB.TAISYK1Row row;

                int rowcn = tb.Rows.Count;

                //合計表が退職所得の合計より入力されているか
                byte TAISYKT_ok = (D["DKIHON_T_1_1_2"].I == (byte)0) ? (byte)1 : (byte)2;

                // TAISYKT_ok was computed once before this loop: 1 when DKIHON_T_1_1_2 is 0,
                // otherwise 2. It is copied unchanged into the same A_ fields of every row.
                for (int i = 0; i < rowcn; i++)
                {
                    row = tb.Rows[i] as DB.TAISYK1Row;

                    row.BeginEdit();

                    //入力者
                    if (D["X_NENBUN"].I <= 7) row.A_C20 = (byte)2;
                    else row.A_C20 = (byte)6;

                    //初期状態
                    bool goushi_ok = row.C24 == 0;
                    // These flags are captured before the block below can zero C82 and C91, so
                    // they hold the values as entered. hito_ok is only ever used together with
                    // goushi_ok and tok_ok.
                    bool tok_ok = row.C82 == 1;
                    bool hito_ok = row.C91 == 1;

                    //合資でなければ特定支払金額は入力不可
                    if (goushi_ok)
                    {
                        // An A_ flag of 1 marks a field that the loops further down blank out:
                        // C83–C98 become "0" and C106–C109 become empty. A flag of 2 leaves the
                        // entered value alone.
                        row.A_C82 = (byte)2;
                        //特定支払金額があれば重複勤続の入力も可能
                        if (tok_ok) row.A_C91 = (byte)2;
                        else
                        {
                            // C91 is cleared and given flag 1 whenever C82 is not 1, so no row
                            // keeps C91 = 1 without C82 = 1.
                            row.C91 = (byte)0;
                            row.A_C91 = (byte)1;
                        }
                    }
                    else
                    {
                        // When C24 is not 0, C82 and C91 are both cleared. ippan and yakuin then
                        // come out as 1, so every field the later blanking loops cover is set to
                        // flag 1.
                        row.C82 = (byte)0;
                        row.A_C82 = (byte)1;
                        row.C91 = (byte)0;
                        row.A_C91 = (byte)1;
                    }

                    //支払額が記入されているか(一般の退職)
                    byte ippan = (goushi_ok && tok_ok) ? (byte)2 : (byte)1;

                    //支払額が記入されているか(役員) [重複勤続年数の記入有無で判断]
                    byte yakuin = (goushi_ok && tok_ok && hito_ok) ? (byte)2 : (byte)1;

                    // ippan is 2 only when goushi_ok and tok_ok both hold; yakuin also needs
                    // hito_ok.
                    row.A_C83 = ippan;
                    row.A_C106 = ippan;
                    row.A_C84 = ippan;
                    row.A_C85 = ippan;
                    row.A_C86 = ippan;
                    row.A_C107 = ippan;
                    row.A_C87 = ippan;
                    row.A_C88 = ippan;
                    row.A_C89 = ippan;

                    if (goushi_ok && tok_ok)
                    {
                        // When enabled, A_C90 and A_C98 keep an existing value of 3 and any other
                        // value becomes 4; when disabled they become 1.
                        if (row.A_C90 != (byte)3) row.A_C90 = (byte)4;
                    }
                    else row.A_C90 = (byte)1;

                    row.A_C108 = yakuin; //役員
                    row.A_C92 = yakuin;
                    row.A_C93 = yakuin;
                    row.A_C94 = yakuin;
                    row.A_C109 = yakuin;
                    row.A_C95 = yakuin;
                    row.A_C96 = yakuin;
                    row.A_C97 = yakuin;

                    if (goushi_ok && tok_ok && hito_ok)
                    {
                        if (row.A_C98 != (byte)3) row.A_C98 = (byte)4;
                    }
                    else row.A_C98 = (byte)1;

                    // The bounds differ from the A_C20 test: X_NENBUN = 7 gives A_C20 = 2 (test <=
                    // 7) and also A_C312 = 2 (test < 7).
                    if (D["X_NENBUN"].I < 7)
                    {
                        row.A_C312 = (byte)1;
                        row.C312 = (byte)0;
                    }
                    else row.A_C312 = (byte)2;
                    //退職控除額
                    DataRow[] KRows = D.T.Tables[DB.Names.KSITYO1].Select(string.Format("C1 = {0}", row.C2));
                    // KSITYO1 is filtered on C1 equal to this row's C2, and only the first match
                    // is used. It supplies C11, C17 and C18 for C301–C303. With no match, C302 and
                    // C303 are emptied but C301 keeps its earlier value.
                    if (KRows.Length != 0)
                    {
                        DB.KSITYO1Row krow = (DB.KSITYO1Row)KRows[0];
                        row.C301 = krow.C11;
                        row.C302 = krow.C17;
                        row.C303 = krow.C18;
                    }
                    else
                    {
                        row.C302 = string.Empty;
                        row.C303 = string.Empty;
                    }

                    // 行データ書き込み

                    /*
                     * [2012年10月11日追加]２０歳書き替え用の計算が必要。
                     */
                    if (D["X_NENBUN"].I <= 7) row.A_C20 = (byte)2;
                    else
                    {
                        // ２０歳に置き忘れがなされるケースが存在すること、また、従来のプログラムの計算方法を変更できないことにより、
                        // 以下の計算は、年度管理された値のとき（現在のプログラムの対象年以降のものが対象）に実行する。
                        row.A_C20 = (byte)6;
                        // (１)障害のある従業員か、C31,C41,C51のすべてが未入力のとき、
                        if (row.C311 == (byte)1 || row.C31 + row.C41 + row.C51 == 0) row.C20 = (byte)1;
                        // (２)それ以外で、C31～C51いずれかの入力があるとき、
                        else row.C20 = (byte)0; 
                    }

                    /** 以下追加分　**/

                    //退職所得の特定勤続
                    for (int j = 83; j < 99; j++)
                    {
                        // Covers j = 83 through 98, skipping 91. Each field whose flag is 1 is
                        // overwritten with "0" before the amounts below read C83 and C90.
                        if (j != 91)
                        {
                            if ((byte)row[string.Format("A_C{0}", j)] == (byte)1)
                            {
                                row[string.Format("C{0}", j)] = "0";
                            }
                        }
                    }
                    //退職所得の特定勤続
                    for (int j = 106; j <= 109; j++)
                    {
                        // C106–C109 are passed to GetElapsedYears as era text, so they are emptied
                        // rather than zeroed.
                        if ((byte)row[string.Format("A_C{0}", j)] == (byte)1)
                        {
                            row[string.Format("C{0}", j)] = string.Empty;
                        }
                    }

                    //人員
                    row.A_C114 = TAISYKT_ok;
                    row.A_C115 = TAISYKT_ok;
                    row.A_C116 = TAISYKT_ok;
                    row.A_C117 = TAISYKT_ok;

                    row.A_C118 = TAISYKT_ok; //令和5年度以後S33 C223から変更

                    row.A_C126 = TAISYKT_ok;
                    row.A_C130 = TAISYKT_ok;
                    row.A_C131 = TAISYKT_ok;
                    row.A_C132 = TAISYKT_ok;

                    row.A_C133 = TAISYKT_ok; //令和5年度以後S36 C232から変更

                    row.A_C134 = TAISYKT_ok;
                    row.A_C135 = TAISYKT_ok;
                    row.A_C140 = TAISYKT_ok;
                    row.A_C141 = TAISYKT_ok;
                    row.A_C142 = TAISYKT_ok;
                    row.A_C143 = TAISYKT_ok;
                    row.A_C144 = TAISYKT_ok;
                    row.A_C145 = TAISYKT_ok;
                    row.A_C150 = TAISYKT_ok;
                    row.A_C151 = TAISYKT_ok;
                    row.A_C152 = TAISYKT_ok;
                    row.A_C153 = TAISYKT_ok;
                    row.A_C154 = TAISYKT_ok;
                    row.A_C155 = TAISYKT_ok;
                    row.A_C160 = TAISYKT_ok;
                    row.A_C161 = TAISYKT_ok;

                    row.A_C163 = TAISYKT_ok; //令和5年度以後S64 C208から変更

                    row.A_C164 = TAISYKT_ok;
                    row.A_C165 = TAISYKT_ok;
                    row.A_C166 = TAISYKT_ok;
                    row.A_C167 = TAISYKT_ok;
                    row.A_C168 = TAISYKT_ok;
                    row.A_C169 = TAISYKT_ok;
                    row.A_C170 = TAISYKT_ok;
                    row.A_C171 = TAISYKT_ok;
                    row.A_C180 = TAISYKT_ok;

                    row.A_C186 = TAISYKT_ok; //令和5年度以後S67 C211から変更

                    // A_C119 is always 1, whatever TAISYKT_ok is.
                    row.A_C119 = (byte)1;

                    Table_KKIHON.GetNenbun(D);

                    // Service years are recomputed only when Utility.DataFieldInputCheck accepts
                    // the field's A_ flag; otherwise C61, C90 and C98 keep their stored values.
                    // C61 must be set before C60 and the remarks read it, and C90 and C98 before
                    // C100.
                    if (Utility.DataFieldInputCheck(row.A_C61))
                    {
                        //勤続年数計算 支払金額が存在するか
                        row.C61 = GetElapsedYears(row.C63, row.C64, row.C65, row.C66, row.C68, row.C69, row.C70, row.C71);
                    }
                    if (Utility.DataFieldInputCheck(row.A_C90))
                    {
                        //(支払)重複勤続年数計算
                        row.C90 = GetElapsedYears(row.C106, row.C84, row.C85, row.C86, row.C107, row.C87, row.C88, row.C89);
                    }
                    if (Utility.DataFieldInputCheck(row.A_C98))
                    {
                        //(役員)重複勤続年数計算
                        row.C98 = GetElapsedYears(row.C108, row.C92, row.C93, row.C94, row.C109, row.C95, row.C96, row.C97);
                    }

                    //退職所得額②庫
                    if (Utility.DataFieldInputCheck(row.A_C60))
                    {
                        decimal R = 0;
                        switch (row.C61)
                        {
                            case 0:
                                R = 0;
                                break;

                            default:
                                // C60 is kept in units of 10,000, since later steps multiply it by
                                // 10000. Up to 20 years it is 40 per year with a floor of 80;
                                // beyond 20 years it is 800 plus 70 per extra year. A C25 other
                                // than 1 adds 100. Examples: 1 year gives 80, 10 years 400 and 30
                                // years 1,500. A C61 of 0 gives 0 with nothing added.
                                if (row.C61 <= 20)
                                {
                                    R = Utility.CalcDivision(400000 * row.C61, 10000);
                                    if (R < 80) R = 80;
                                    if (row.C25 != (byte)1) R += 100;
                                }
                                else
                                {
                                    R = Utility.CalcDivision(700000 * (row.C61 - 20) + 8000000, 10000);
                                    if (row.C25 != (byte)1) R += 100;
                                }
                                break;
                        }
                        row.C60 = R;
                    }
                    //勤続年数が重複年数以上
                    if (goushi_ok && tok_ok && row.C61 >= row.C90)
                    {
                        // C100 is non-zero only when C61 ≥ C90. With hito_ok, C90 = 10 and C98 = 4
                        // give 400000×6 + 200000×4 = 3,200,000. Next, C99 = max(0, C60×10000 −
                        // min(C100, C83)): C60 = 400 with C83 = 5,000,000 gives 800,000. C101 =
                        // C31 − C83 − C99 may go negative; getA reads it.
                        if (hito_ok)
                        { //役員等
                            row.C100 = row.C90 >= row.C98 ? 400000 * (row.C90 - row.C98) + 200000 * row.C98 : 0;
                        }
                        else
                        {
                            row.C100 = 400000 * row.C90;
                        }
                    }
                    else row.C100 = 0;

                    //退職控除額
                    row.C99 = (goushi_ok && tok_ok) ? Utility.NegativeToZero((row.C60 * 10000) - (row.C100 <= row.C83 ? row.C100 : row.C83)) : 0;

                    //退職控除残額
                    row.C101 = (goushi_ok && tok_ok) ? row.C31 - row.C83 - row.C99 : 0;

                    //所得金額(①)
                    decimal C31_A = getA(D["X_NENBUN"].I, row);

                    //所得税の額
                    if (Utility.DataFieldInputCheck(row.A_C32))
                    {
                        decimal Moto = 0;
                        // Each band applies a rate and a subtraction to C31_A, and each band's
                        // upper bound is inclusive. Example: 3,000,000 falls in the second band,
                        // giving 300,000 − 97,500 = 202,500. Multiplied by 1.021 that is
                        // 206,752.5, which then goes to RoundDown with 0. A C31_A of 0 gives 0.
                        if (C31_A <= 1950000)
                        {
                            Moto = C31_A * (decimal)0.05;
                        }
                        else if (1950000 < C31_A && C31_A <= 3300000)
                        {
                            Moto = C31_A * (decimal)0.1 - 97500;
                        }
                        else if (3300000 < C31_A && C31_A <= 6950000)
                        {
                            Moto = C31_A * (decimal)0.2 - 427500;
                        }
                        else if (6950000 < C31_A && C31_A <= 9000000)
                        {
                            Moto = C31_A * (decimal)0.23 - 636000;
                        }
                        else if (9000000 < C31_A && C31_A <= 18000000)
                        {
                            Moto = C31_A * (decimal)0.33 - 1536000;
                        }
                        else if (18000000 < C31_A && C31_A <= 40000000)
                        {
                            Moto = C31_A * (decimal)0.40 - 2796000;
                        }
                        else if (40000000 < C31_A)
                        {
                            Moto = C31_A * (decimal)0.45 - 4796000;
                        }
                        row.C32 = Utility.RoundDown(Moto * (decimal)1.021, 0);
                    }
                    //住民税の額
                    if (Utility.DataFieldInputCheck(row.A_C33))
                    {
                        // C33 and C34 take 6% and 4% of the same C31_A, passed to RoundDown with 2
                        // rather than 0.
                        row.C33 = Utility.RoundDown(C31_A * (decimal)0.06, 2);
                    }
                    //事業税の額
                    if (Utility.DataFieldInputCheck(row.A_C34))
                    {
                        row.C34 = Utility.RoundDown(C31_A * (decimal)0.04, 2);
                    }
                    //復興所得税
                    if (Utility.DataFieldInputCheck(row.A_C52))
                    {
                        // C52 is taken from C51 directly, not from the getC result.
                        row.C52 = Utility.RoundDown(row.C51 * (decimal)0.2042, 0);
                    }

                    //残額
                    decimal k = (goushi_ok) ? (tok_ok) ? row.C51 - row.C83 - row.C99 : 0 : 0;

                    //所得金額(③)
                    decimal C51_C = getC(D["X_NENBUN"].I, row, k);

                    //所得税の額2
                    if (Utility.DataFieldInputCheck(row.A_C53))
                    {
                        // C53 and C54 use C51_C from getC. Its third argument k is C51 − C83 − C99
                        // under goushi_ok and tok_ok, else 0, playing the part C101 plays for C31.
                        row.C53 = Utility.RoundDown(C51_C * (decimal)0.06, 2);
                    }
                    //住民税の額2
                    if (Utility.DataFieldInputCheck(row.A_C54))
                    {
                        row.C54 = Utility.RoundDown(C51_C * (decimal)0.04, 2);
                    }

                    // Total is C31 when that is positive, otherwise C51 when positive, otherwise
                    // 0. Under goushi_ok and tok_ok, C83 is subtracted. Total appears in A1 and
                    // A4.
                    decimal Total = 0;

                    if (row.C31 > 0)
                    {
                        Total = ((goushi_ok && tok_ok) ? row.C31 - row.C83 : row.C31);
                    }
                    else if (row.C51 > 0)
                    {
                        Total = ((goushi_ok && tok_ok) ? row.C51 - row.C83 : row.C51);
                    }

                    // A1 and A4 carry identical values and differ only in their leading label. A2
                    // shows C83 with the C90 span, and A3 shows the C98 span. Each date prints its
                    // era text first, then year.month.day.
                    string A1 = string.Format("短期 支払金額{0:#,0}円 勤続年数{1}年({2}{3}.{4}.{5}～{6}{7}.{8}.{9})",
                        Total, row.C61, row.C63, row.C64, row.C65, row.C66, row.C68, row.C69, row.C70, row.C71);

                    string A2 = string.Format("特定 支払金額{0:#,0}円 勤続年数{1}年({2}{3}.{4}.{5}～{6}{7}.{8}.{9})",
                        row.C83, row.C90, row.C106, row.C84, row.C85, row.C86, row.C107, row.C87, row.C88, row.C89);

                    string A3 = string.Format("重複勤続年数{0}年({1}{2}.{3}.{4}～{5}{6}.{7}.{8})",
                        row.C98, row.C108, row.C92, row.C93, row.C94, row.C109, row.C95, row.C96, row.C97);

                    string A4 = string.Format("特定 支払金額{0:#,0}円 勤続年数{1}年({2}{3}.{4}.{5}～{6}{7}.{8}.{9})",
                        Total, row.C61, row.C63, row.C64, row.C65, row.C66, row.C68, row.C69, row.C70, row.C71);

                    // syougai is "(障)" when C25 is 0 and is always the last part joined. When it
                    // is empty, the joined remarks end with a line break.
                    string syougai = (row.C25 == 0) ? "(障)" : "";

                    //備考のデータ
                    if (Utility.DataFieldInputCheck(row.A_C80))
                    {
                        // Remark choice: with C24 = 0 and C82 = 1, A2 is always included, A3
                        // follows when C91 = 1, and A1 leads when 0 < C61 ≤ 5. With C24 = 0 and
                        // any other C82, only A4 is used. Otherwise A1 appears only for 0 < C61 ≤
                        // 5. This tree reads C82 and C91 after the clearing at the top of the
                        // loop.
                        if (row.C24 == 0)
                        { //合資会社等
                            if (row.C82 == 1)
                            {
                                if (row.C91 == 1)
                                {
                                    if (0 < row.C61 && row.C61 <= 5)
                                    {
                                        row.C80 = string.Join(System.Environment.NewLine, A1, A2, A3, syougai);
                                    }
                                    else
                                    {
                                        row.C80 = string.Join(System.Environment.NewLine, A2, A3, syougai);
                                    }
                                }
                                else
                                {
                                    if (0 < row.C61 && row.C61 <= 5)
                                    {
                                        row.C80 = string.Join(System.Environment.NewLine, A1, A2, syougai);
                                    }
                                    else
                                    {
                                        row.C80 = string.Join(System.Environment.NewLine, A2, syougai);
                                    }
                                }
                            }
                            else
                            {
                                row.C80 = string.Join(System.Environment.NewLine, A4, syougai);
                            }
                        }
                        else //非合資会社
                        {
                            if (0 < row.C61 && row.C61 <= 5)
                            {
                                row.C80 = string.Join(System.Environment.NewLine, A1, syougai);
                            }
                            else
                            {
                                row.C80 = syougai;
                            }
                        }
                    }

                    //退職のみのデータ
                    if (Utility.DataFieldInputCheck(row.A_C313))
                    {
                        // The same tree as C80, written to C313 under its own A_C313 check; the
                        // two must be changed together or the texts diverge.
                        if (row.C24 == 0)
                        { //合資
                            if (row.C82 == 1)
                            {
                                if (row.C91 == 1)
                                {
                                    if (0 < row.C61 && row.C61 <= 5)
                                    {
                                        row.C313 = string.Join(System.Environment.NewLine, A1, A2, A3, syougai);
                                    }
                                    else
                                    {
                                        row.C313 = string.Join(System.Environment.NewLine, A2, A3, syougai);
                                    }
                                }
                                else
                                {
                                    if (0 < row.C61 && row.C61 <= 5)
                                    {
                                        row.C313 = string.Join(System.Environment.NewLine, A1, A2, syougai);
                                    }
                                    else
                                    {
                                        row.C313 = string.Join(System.Environment.NewLine, A2, syougai);
                                    }
                                }
                            }
                            else
                            {
                                row.C313 = string.Join(System.Environment.NewLine, A4, syougai);
                            }
                        }
                        else //非合資会社
                        {
                            if (0 < row.C61 && row.C61 <= 5)
                            {
                                row.C313 = string.Join(System.Environment.NewLine, A1, syougai);
                            }
                            else
                            {
                                row.C313 = syougai;
                            }
                        }
                    }

                    //総支払い金額
                    row.C81 = row.C31 + row.C41 + row.C51;

                    //頁数
                    row.C104 = D["KKIHON_T_3_1_1"].S;
                    // C104 and C105 receive D's KKIHON_T_3_1_1 and _2 items as strings on every
                    // row.
                    row.C105 = D["KKIHON_T_3_1_2"].S;

                    //退職分(退2)
                    row.C22 = HoteiUtility.GetTeiseiKubunText(row.C21, true);
                    // C21 drives both pairs: C22/C23 use the true and 1 arguments of these
                    // HoteiUtility helpers, and C122/C123 the false and 2 arguments.
                    row.C23 = HoteiUtility.GetTeiseikubunName(row.C21, (byte)1);

                    //退職分(退3)
                    row.C122 = HoteiUtility.GetTeiseiKubunText(row.C21, false);
                    row.C123 = HoteiUtility.GetTeiseikubunName(row.C21, (byte)2);

                    //コピーを単一データ化
                    row.C304 = Utility.GengoNo(row.C305);
                    // Each era-number field is derived by Utility.GengoNo from the text field one
                    // column after it: C304 from C305, C62 from C63, and so on.
                    row.C62 = Utility.GengoNo(row.C63);
                    row.C67 = Utility.GengoNo(row.C68);
                    row.C162 = Utility.GengoNo(row.C163);
                    row.C167 = Utility.GengoNo(row.C168);

                    //エキストラ
                    row.C183 = D["KKIHON_T_3_1_3"].S;
                    row.C184 = D["KKIHON_T_3_1_4"].S;

                    //以上追加分

                    row.EndEdit();
                }

                // Runs once after all rows. It passes KSITYO1 and its C11 column, the column
                // copied into C301 above, to CalculateMain.SetCustomList under the item
                // TAISYK_D_1_C301.
                CalculateMain.SetCustomList(D, "TAISYK_D_1_C301", DB.Names.KSITYO1, "C11");
            }
            catch 
            {
                // The exception is rethrown as is. Rows already finished keep their new values,
                // and the failing row is left inside its BeginEdit.
                throw;
            }
        }

        /// <summary>
        /// getA returns the taxable amount behind C31_A, following three paths; nenbun_ does not
        /// change the result.
        /// </summary>
        private decimal getA(int nenbun_, DB.TAISYK1Row row_)
        {
            if (row_.C24 == (byte)0)
            { //合資会社である
                // The split path runs only when C82 = 1, C31 > C83, C61 ≥ C90 and both C83 and C90
                // are non-zero. Otherwise the result is C31 − C60×10000 clamped at 0, with no
                // halving.
                if ((row_.C82 == (byte)1) && (row_.C31 > row_.C83) && row_.C61 >= row_.C90)
                { //C31 退職所得金額, A退職 特定役員等である,
                    if (row_.C83 != 0 && row_.C90 != 0)
                    { // 0以外入力あり
                        // AA is half of C101, or, when C61 ≤ 5, 1,500,000 plus the part of C101
                        // above 3,000,000. BB is C83 − C100 clamped at 0. Example: C101 =
                        // 1,200,000, C83 = 5,000,000 and C100 = 3,200,000 give 600,000 + 1,800,000
                        // = 2,400,000.
                        if (row_.C101 >= 0)
                        {
                            decimal AA = (row_.C61 <= 5 && row_.C101 > 3000000) ? 1500000 + row_.C101 - 3000000 : Utility.NegativeToZero(row_.C101 / (decimal)2);
                            decimal BB = Utility.NegativeToZero(row_.C83 - row_.C100);

                            return Utility.RoundDown(AA + BB, 3);
                        }
                        else
                        {
                            // With a negative C101, the shortfall is taken off C83 − C100 before
                            // clamping at 0.
                            return Utility.RoundDown(Utility.NegativeToZero(row_.C83 - row_.C100 + row_.C101), 3);
                        }
                    }
                    else
                    {
                        return Utility.RoundDown(Utility.NegativeToZero(row_.C31 - (row_.C60 * 10000)), 3);
                    }
                }
                else
                {
                    return Utility.RoundDown(Utility.NegativeToZero(row_.C31 - (row_.C60 * 10000)), 3);
                }
            }
            else
            { //合資会社でない
                // Example: C31 = 10,000,000 and C60 = 400 leave an excess of 6,000,000. With C61 =
                // 3 the result is 1,500,000 + 3,000,000 = 4,500,000; with C61 = 10 it is half,
                // 3,000,000.
                if ((row_.C61 <= 5) && ((row_.C31 - (row_.C60 * 10000)) > 3000000))
                {
                    return Utility.RoundDown(1500000 + row_.C31 - (3000000 + row_.C60 * 10000), 3);
                }
                else
                {
                    return Utility.RoundDown(Utility.NegativeToZero((row_.C31 - (row_.C60 * 10000)) / (decimal)2), 3);
                }
            }
        }

        /// <summary>
        /// Applies the same rules as getA to C51, with B_ in place of C101. getA and getC must
        /// change together.
        /// </summary>
        private decimal getC(int nenbun_, DB.TAISYK1Row row_, decimal B_)
        {
            if (row_.C24 == 0)
            { //合資会社
                if (row_.C82 == 1 && row_.C51 > row_.C83 && row_.C61 >= row_.C90)
                {
                    if (row_.C83 != 0 && row_.C90 != 0)
                    { // 0以外入力あり
                        if (B_ >= 0)
                        {
                            decimal AA = (row_.C61 <= 5 && B_ > 3000000) ? 1500000 + B_ - 3000000 : Utility.NegativeToZero(B_ / (decimal)2);
                            decimal BB = Utility.NegativeToZero((row_.C83) - row_.C100);

                            return Utility.RoundDown(AA + BB, 3);
                        }
                        else
                        {
                            return Utility.RoundDown(Utility.NegativeToZero((row_.C83) - row_.C100 + B_), 3);
                        }
                    }
                    else
                    {
                        return Utility.RoundDown(Utility.NegativeToZero(row_.C51 - (row_.C60 * 10000)), 3);
                    }
                }
                else
                {
                    return Utility.RoundDown(Utility.NegativeToZero(row_.C51 - (row_.C60 * 10000)), 3);
                }
            }
            else
            {
                if ((row_.C61 <= 5) && ((row_.C51 - (row_.C60 * 10000)) > 3000000))
                {
                    return Utility.RoundDown(1500000 + row_.C51 - (3000000 + row_.C60 * 10000), 3);
                }
                else
                {
                    return Utility.RoundDown(Utility.NegativeToZero((row_.C51 - (row_.C60 * 10000)) / (decimal)2), 3);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns 0 when either date fails HoteiUtility.IsInvalidDateEntered, and clamps negative
        /// spans to 0.
        /// </summary>
        private int GetElapsedYears(string s1, int s2, int s3, int s4, string f1, int f2, int f3, int f4)
        {
            if(HoteiUtility.IsInvalidDateEntered(s1, s2, s3, s4) || HoteiUtility.IsInvalidDateEntered(f1, f2, f3, f4))
            {
                return 0;
            }

            int nengoStart = GetYear(s1, s2, s3, s4);
            int excessYear = GetYear(f1, f2, f3, f4);
            // A year is counted whole when the start month/day is on or before the end month/day.
            // Example: 2010-04-01 to 2020-03-31 gives 10, and 2010-04-01 to 2020-04-01 gives 11.
            int add = (s3 < f3 || (s3 == f3 && s4 <= f4)) ? 1 : 0;

            return Utility.NegativeToZero(excessYear - nengoStart + add);
        }

        /// <summary>
        /// Converts an era date to its Gregorian year through Utility.WarekiToDateTime.
        /// </summary>
        private int GetYear(string abbrevEraName, int year, int month, int day)
        {
            int nengoNo = Utility.GengoNo(abbrevEraName);

            try
            {
                DateTime d = Utility.WarekiToDateTime(nengoNo, year, month, day);
                return d.Year;
            }
            catch
            {
                // If the conversion throws, the era-relative year is returned unchanged, so the
                // span mixes scales.
                return year;
            }
        }
    }
}
