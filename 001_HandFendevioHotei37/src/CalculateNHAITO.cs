/*
 * Fills the NHAITO values in the shared DataManager from the HAITOU1 table and from values already
 * stored under other keys. Calculate copies GHAITO values and sums table columns with
 * DataTable.Compute under row filters. It picks a year-like value from a month and a special-case
 * setting, builds or clears a note about rows with C17 = 1, and maps a selected label to a
 * two-digit code. ConvertToDecimal turns every Compute result into a decimal. Some steps read keys
 * written earlier in the same call, so their order matters.
 */
using System;
using System.Linq;
using Hand.Fendevio.Lambda;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
    class CalculateNHAITO : ICalculate
    {
        public string FormName
        {
            get { return "NHAITO"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                #region MyRegion
                DataTable dt = D.T.Tables["HAITOU1"];

                D["NHAITO_T_2_1_2"].I = D["GHAITO_T_1_1_10"].I;
                D["NHAITO_T_2_1_3"].I = D["GHAITO_T_1_1_11"].I;
                D["NHAITO_T_2_1_4"].I = D["GHAITO_T_1_1_12"].I;
                // Every sum below filters on C17 = 0, so rows with C17 = 1 never enter these
                // totals; they are reported only in the note text further down.
                D["NHAITO_T_2_1_5"].C = ConvertToDecimal(dt.Compute("SUM(C27)", "C17 = 0"));

                // 4_1_2 and 4_1_3 are copied before the branch because the branch reads them;
                // 2_1_7 and 2_1_8 are not written in this method, so they hold whatever was
                // already stored.
                D["NHAITO_T_4_1_2"].I = D["NHAITO_T_2_1_7"].I;
                D["NHAITO_T_4_1_3"].I = D["NHAITO_T_2_1_8"].I;
                //特例あり
                if (D["NHAITO_T_6_1_1"].I == 0)
                {
                    // With 6_1_1 at 0, months 1 and 2 give one less than 4_1_2: 4_1_2 = 10 with
                    // 4_1_3 = 2 gives 9, while any other month keeps 10.
                    if (D["NHAITO_T_4_1_3"].I == 1 || D["NHAITO_T_4_1_3"].I == 2)
                    {
                        //翌年1月から3月
                        D["NHAITO_T_1_1_2"].I = D["NHAITO_T_4_1_2"].I - 1;
                    }
                    else
                    {
                        //前年7月から12月
                        D["NHAITO_T_1_1_2"].I = D["NHAITO_T_4_1_2"].I;
                    }
                }
                else
                {
                    //翌年4月から6月
                    if (D["NHAITO_T_4_1_3"].I <= 3)
                    {
                        // With 6_1_1 set, the value drops by one only when the month is 3 or less
                        // and 6_1_1 is 1, 2 or 3; month 2 with 6_1_1 = 4 keeps 4_1_2 unchanged.
                        if (D["NHAITO_T_6_1_1"].I == 1 || D["NHAITO_T_6_1_1"].I == 2 || D["NHAITO_T_6_1_1"].I == 3)
                        {
                            //7月から9月
                            D["NHAITO_T_1_1_2"].I = D["NHAITO_T_4_1_2"].I - 1;
                        }
                        else
                        {
                            D["NHAITO_T_1_1_2"].I = D["NHAITO_T_4_1_2"].I;
                        }
                    }
                    else
                    {
                        D["NHAITO_T_1_1_2"].I = D["NHAITO_T_4_1_2"].I;
                    }
                }

                D["NHAITO_T_3_2_1"].C = ConvertToDecimal(dt.Compute("SUM(C27) - SUM(C26)", "C17 = 0 AND C18 = 1"));
                D["NHAITO_T_3_3_1"].C = ConvertToDecimal(dt.Compute("SUM(C27) - SUM(C26)", "C17 = 0 AND C18 = 0"));
                D["NHAITO_T_3_3_2"].C = ConvertToDecimal(dt.Compute("SUM(C28) - SUM(C58)", "C17 = 0 AND C18 = 0"));
                D["NHAITO_T_3_4_1"].C = ConvertToDecimal(dt.Compute("SUM(C27) - SUM(C26)", "C57 = 1 AND C17 = 0 AND C18 = 0"));
                D["NHAITO_T_3_4_2"].C = ConvertToDecimal(dt.Compute("SUM(C28) - SUM(C58)", "C57 = 1 AND C17 = 0 AND C18 = 0"));
                D["NHAITO_T_3_5_1"].C = ConvertToDecimal(dt.Compute("SUM(C26)", "C17 = 0"));
                D["NHAITO_T_3_6_2"].C = D["NHAITO_T_3_3_2"].C;
                // Runs after the line above so it adds the fresh copy of 3_3_2; 3_7_2 is not set
                // here and is added as already stored.
                D["NHAITO_T_3_8_2"].C = D["NHAITO_T_3_6_2"].C + D["NHAITO_T_3_7_2"].C;

                // Only the count of matching rows matters here, so the VIEWIDX sort does not
                // affect the result. The amounts in the note use "#,0", so 1234567 prints as
                // 1,234,567 with no decimals.
                if (dt.Select("C17 = 1 AND C27 <> 0", "VIEWIDX").Length > 0)
                {
                    D["NHAITO_T_7_1_2"].S = "(参考)";
                    D["NHAITO_T_7_1_1"].S =
                        string.Join(Environment.NewLine, new string[]{
                        " 非居住者・外国法人に対する以下の金額は「非居住者・外国法人の所得についての所得税徴収高計算書」に",
                        " 記載するものであるため、この所得税徴収高計算書には集計しておりません。",
                        "　 　　配当等の金額 " + string.Format("{0:#,0}", ConvertToDecimal(dt.Compute("SUM(C27)", "C17 = 1"))) + "円 ／ 源泉徴収税額 " + string.Format("{0:#,0}", ConvertToDecimal(dt.Compute("SUM(C28)", "C17 = 1"))) + "円",
                        " ※魔法陣は「非居住者・外国法人の所得についての所得税徴収高計算書」の作成には対応しておりません。"});
                }
                else
                {
                    // Both strings are cleared when no such row exists, so a note from an earlier
                    // run does not linger.
                    D["NHAITO_T_7_1_2"].S = "";
                    D["NHAITO_T_7_1_1"].S = "";
                }

                D["NHAITO_T_1_1_1"].I = 5;
                D["NHAITO_T_2_1_1"].I = 5;
                D["NHAITO_T_2_1_6"].I = 5;
                D["NHAITO_T_4_1_1"].I = 5;
                // Matching is on the exact label text, including its full-width characters; any
                // other value, including an empty one, gives an empty code.
                switch (D["NHAITO_T_3_1_1"].S)
                {
                    case "1 剰余金・利益の配当":
                        D["NHAITO_T_3_1_2"].S = "01";
                        break;
                    case "2 剰余金・金銭の分配":
                        D["NHAITO_T_3_1_2"].S = "02";
                        break;
                    case "3 基金利息":
                        D["NHAITO_T_3_1_2"].S = "03";
                        break;
                    case "4 国外株式の剰余金・利益の配当":
                        D["NHAITO_T_3_1_2"].S = "04";
                        break;
                    case "5 特定投資法人の投資口の配当等":
                        D["NHAITO_T_3_1_2"].S = "05";
                        break;
                    case "6 上場株式等の配当等（源泉徴収義務特例分）":
                        D["NHAITO_T_3_1_2"].S = "06";
                        break;
                    default:
                        D["NHAITO_T_3_1_2"].S = "";
                        break;
                }
                #endregion
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns 0 when Compute yields DBNull, as an aggregate over no matching rows does, and
        /// also when the text does not parse, because TryParse leaves the out value at 0 on
        /// failure.
        /// </summary>
        decimal ConvertToDecimal(object obj_)
        {
            decimal _returnAmount = default(decimal);
            if (obj_ is System.DBNull) { return _returnAmount; }
            decimal.TryParse(obj_.ToString(), out _returnAmount);
            return _returnAmount;
        }
    }
}
