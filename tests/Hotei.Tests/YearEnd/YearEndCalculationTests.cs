using System;
using System.Data;
using System.Linq;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.YearEnd
{
    /// <summary>
    /// 年末調整: the program's own CalculateMain.AllExecute over a company with one employee
    /// (12 salaries, one bonus, social insurance), one fee recipient and one municipality.
    /// Hand figures (令和7年分, KOBETU5): pay 5,000,000 → 給与所得控除後 3,560,000 (×0.8−440,000);
    /// 社会保険料 700,000 + 基礎控除 680,000 (所得 336万超489万以下) = 1,380,000; 課税所得 2,180,000;
    /// 算出税額 2,180,000×10%−97,500 = 120,500; 年調年税額 120,500×1.021 = 123,030 → 123,000 (百円未満切捨);
    /// 源泉徴収 130,000 → 過納 7,000.
    /// </summary>
    public class YearEndCalculationTests
    {
        internal static DataManager Company(string hoho)
        {
            Hotei.Tests.Main.MainWindowTests.Window();   // the program's CalculateMain registers the calculation order
            var d = NewDataSet.Create();
            d["KKIHON_T_1_1_3"].S = hoho;
            for (int n = 1; n <= 12; n++) d["KKIHON_T_2_1_" + n].I = n;   // 給与 n 回目 = n 月
            d["KKIHON_T_2_3_1"].I = 7;                                    // 賞与 1 回目 = 7 月
            Add(d, "KSITYO1", "C1", 1, "C11", "テスト市");
            Add(d, "KSYAIN1", "C1", 1, "C2", 1, "C14", "山田　太郎");
            Add(d, "KJUKYU1", "C1", 1, "C15", "税理士　花子");
            CalculateMain.AllExecute(d, EventArgs.Empty);                 // makes the employee's KOBETU/KMESAI rows

            var k1 = (HoteiDB.KOBETU1Row)d.T.Tables["KOBETU1"].Rows[0];
            var m = d.T.Tables["KMESAI1"].Rows[0];
            for (int c = 0; c < 12; c++)
            {
                k1["C" + (141 + c)] = 350000m; k1["C" + (161 + c)] = 50000m; k1["C" + (231 + c)] = c == 11 ? 3500m : 9500m;
                m["C" + (13 + c) + "01"] = 350000m; m["C" + (13 + c) + "11"] = c == 11 ? 3500m : 9500m;
            }
            k1.C155 = 800000m; k1.C175 = 100000m; k1.C245 = 22000m;
            m["C2601"] = 800000m; m["C2611"] = 22000m;
            CalculateMain.AllExecute(d, EventArgs.Empty);
            return d;
        }

        static void Add(DataManager d, string table, params object[] cols)
        {
            DataRow r = d.T.Tables[table].NewRow();
            r["VIEWIDX"] = cols[1];
            for (int i = 0; i < cols.Length; i += 2) r[(string)cols[i]] = cols[i + 1];
            d.T.Tables[table].Rows.Add(r);
        }

        static DataRow Row(DataManager d, string table) => d.T.Tables[table].Rows[0];
        static decimal C(DataManager d, string table, string col) => Convert.ToDecimal(Row(d, table)[col]);

        [Fact]
        public void YearEndTaxSlipAndTotals()
        {
            var d = Company("給与(12月)で調整");
            Assert.Equal(new decimal[] { 5000000, 130000, 3560000, 700000, 1380000, 2180000, 120500, 123000, 7000, 1 },
                new[] { "C1005", "C1006", "C1007", "C1008", "C1016", "C1017", "C1018", "C1023", "C1024", "C1051" }.Select(c => C(d, "KOBETU5", c)));
            // 源泉徴収票: 支払金額, 給与所得控除後, 所得控除の額の合計額, 源泉徴収税額
            Assert.Equal(new decimal[] { 5000000, 3560000, 1380000, 123000 },
                new[] { "C1066", "C1067", "C1068", "C1070" }.Select(c => C(d, "KOBETU6", c)));
            // 納付書: 1 月の給与と 7 月の賞与（人員・支給額・税額）
            Assert.Equal(new decimal[] { 1, 350000, 9500, 1, 800000, 22000 },
                new[] { "NSYKEI_T_1_3_1", "NSYKEI_T_1_4_1", "NSYKEI_T_1_5_1", "NSYKEI_T_2_3_7", "NSYKEI_T_2_4_7", "NSYKEI_T_2_5_7" }.Select(k => d[k].C));
            // 合計表（給与所得の源泉徴収票）: 支払金額・源泉徴収税額
            Assert.Equal(5000000m, d["GHOTEI_T_2_1_3"].C);
            Assert.Equal(123000m, d["GHOTEI_T_2_1_4"].C);
        }

        /// <summary>過納額 7,000 is first offset against the payment the adjustment method names.</summary>
        [Theory]
        [InlineData("給与(12月)で調整", 3500, 3500)]   // 12 月の給与の源泉税 3,500 まで, 残り 3,500
        [InlineData("賞与(1回目)で調整", 7000, 0)]      // 賞与 1 回目の源泉税 22,000 から全額
        public void AdjustmentMethodChoosesThePaymentThatRefunds(string hoho, int offset, int rest)
        {
            var d = Company(hoho);
            Assert.Equal((decimal)offset, C(d, "KOBETU5", "C1025"));
            Assert.Equal((decimal)rest, C(d, "KOBETU5", "C1027"));
        }

        /// <summary>年末調整をしない人 (C401 ≠ 0): no year-end tax; the slip shows the tax actually withheld.</summary>
        [Fact]
        public void EmployeeNotSubjectToAdjustment()
        {
            var d = Company("給与(12月)で調整");
            Row(d, "KOBETU2")["C401"] = (byte)1;
            CalculateMain.AllExecute(d, EventArgs.Empty);
            Assert.Equal(0m, C(d, "KOBETU5", "C1051"));
            Assert.Equal(0m, C(d, "KOBETU5", "C1023"));
            Assert.Equal(0m, C(d, "KOBETU5", "C1024"));
            Assert.Equal(5000000m, C(d, "KOBETU6", "C1066"));
            Assert.Equal(130000m, C(d, "KOBETU6", "C1070"));
        }
    }
}
