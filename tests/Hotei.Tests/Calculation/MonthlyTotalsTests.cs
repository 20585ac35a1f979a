/*
 * Drives the payroll calculators one at a time on a shared fixture and checks each stage:
 * pay-detail subtotals, then monthly totals, then the general and special-period payment slips
 * built from those totals, plus fee totals. The calculators are called in dependency order, since
 * each reads figures the previous one wrote. The last test instead runs the whole registered order
 * on the year-end fixture.
 */
using System;
using System.Linq;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.Calculation
{
    /// <summary>給与・賞与の明細 → 月別集計 → 納付書 (一般 / 納期の特例), and 報酬の月別集計.</summary>
    public class MonthlyTotalsTests
    {
        /// <summary>Two employees paid in January (給与1回目), one bonus in July (賞与1回目), a retirement payment in March.</summary>
        static DataManager Payroll()
        {
            var d = NewDataSet.Create();
            d["KKIHON_T_2_1_1"].I = 1;
            d["KKIHON_T_2_3_1"].I = 7;
            d.CreateInitDBRows("KMESAI1", 2);
            var k = d.T.Tables["KMESAI1"];
            k.Rows[0]["C1301"] = 300000m; k.Rows[0]["C1302"] = 10000m; k.Rows[0]["C1304"] = 15000m; k.Rows[0]["C1305"] = 27000m;
            k.Rows[0]["C1306"] = 1800m; k.Rows[0]["C1311"] = 6640m; k.Rows[0]["C1312"] = 12000m;
            k.Rows[1]["C1301"] = 200000m; k.Rows[1]["C1311"] = 4770m;
            k.Rows[0]["C2601"] = 500000m; k.Rows[0]["C2611"] = 20000m;
            d.CreateInitDBRows("TAISYK1", 1);
            var t = (HoteiDB.TAISYK1Row)d.T.Tables["TAISYK1"].Rows[0];
            // C12 = 3 goes with the expected month-3 column NSYKEI_T_3_5_3, where its tax 51,050
            // appears.
            t.C301 = "x"; t.C310 = 7; t.C12 = 3; t.C31 = 3000000m; t.C32 = 51050m;
            return d;
        }

        [Fact]
        public void PayDetailsDeriveTheirSubtotals()
        {
            var d = Payroll();
            // Expected values follow from row 0: C1303 290,000 = 300,000 − 10,000; C1308 43,800 =
            // 15,000 + 27,000 + 1,800; C1309 246,200 = 290,000 − 43,800; C1314 62,440 = 43,800 +
            // 6,640 + 12,000; C1315 237,560 = 300,000 − 62,440.
            new CalculateKMESAI().Calculate(d, EventArgs.Empty);
            var r = d.T.Tables["KMESAI1"].Rows[0];
            Assert.Equal(290000m, r["C1303"]);
            Assert.Equal(43800m, r["C1308"]);
            Assert.Equal(246200m, r["C1309"]);
            Assert.Equal(62440m, r["C1314"]);
            Assert.Equal(237560m, r["C1315"]);
        }

        [Fact]
        public void MonthlyTotalsFeedThePaymentSlips()
        {
            var d = Payroll();
            new CalculateKMESAI().Calculate(d, EventArgs.Empty);
            // NSYKEI reads the subtotals KMESAI just wrote, so these two calls must run in this
            // order: January holds 2 people, 490,000 = 290,000 + 200,000, and tax 11,410 = 6,640 +
            // 4,770.
            new CalculateNSYKEI().Calculate(d, EventArgs.Empty);
            Assert.Equal(2, d["NSYKEI_T_1_3_1"].I);
            Assert.Equal(490000m, d["NSYKEI_T_1_4_1"].C);
            Assert.Equal(11410m, d["NSYKEI_T_1_5_1"].C);
            Assert.Equal(500000m, d["NSYKEI_T_2_4_7"].C);
            Assert.Equal(51050m, d["NSYKEI_T_3_5_3"].C);

            // The 1,000 set on the monthly total is added to January's 本税: C84 12,410 = 11,410 +
            // 1,000.
            d["NSYKEI_T_1_6_1"].C = 1000m;
            // The twelve month rows are created before CalculateNIPPAN runs and are read back
            // sorted by VIEWIDX, so index 0 is January.
            d.CreateInitDBRows("NIPPAN1", 12);
            new CalculateNIPPAN().Calculate(d, EventArgs.Empty);
            var jan = (HoteiDB.NIPPAN1Row)d.T.Tables["NIPPAN1"].Select("", "VIEWIDX")[0];
            Assert.Equal(490000m, jan.C15);
            Assert.Equal(12410m, jan.C84);

            d["KKIHON_T_1_1_10"].I = 1; d["KKIHON_T_1_1_12"].I = 6; d["KKIHON_T_1_1_14"].I = 7; d["KKIHON_T_1_1_16"].I = 12;
            d.CreateInitDBRows("NNOTOK1", 2);
            // With the halves set to months 1–6 and 7–12, the first half's C88 63,460 = January
            // 11,410 + 1,000 + March retirement 51,050, and the second half's 20,000 is the July
            // bonus tax C2611.
            new CalculateNNOTOK().Calculate(d, EventArgs.Empty);
            var half = d.T.Tables["NNOTOK1"].Select("", "VIEWIDX");
            Assert.Equal(63460m, Convert.ToDecimal(half[0]["C88"]));
            Assert.Equal(20000m, Convert.ToDecimal(half[1]["C88"]));
        }

        [Fact]
        public void FeePaymentsAreTotalledByCategoryAndMonth()
        {
            var d = Payroll();
            d.CreateInitDBRows("NHOSYU1", 12);
            var h = (HoteiDB.NHOSYU1Row)d.T.Tables["NHOSYU1"].Select("", "VIEWIDX")[0];
            h.C11 = "０２ 弁護士・税理士等"; h.C12 = 1; h.C13 = 110000m; h.C14 = 11231m; h.C151 = 11231m; h.C152 = 0m; h.C153 = 11231m;
            new CalculateMSYKEI().Calculate(d, EventArgs.Empty);
            Assert.Equal(110000m, d["MSYKEI_T_2_2_1"].C);
            Assert.Equal(11231m, d["MSYKEI_T_3_2_13"].C);
        }

        /// <summary>
        /// The year-end company (Hotei.Tests.YearEnd) with the employee made a corporate officer and the
        /// 過納 7,000 refunded in the July bonus: CalculateKOBETU1 posts -7,000 to 賞与 1 回目 (KOBETU1.C285).
        /// July (NIPPAN1): 俸給 tax 9,500; 役員賞与 800,000 / 22,000; 超過税額 7,000 →
        /// 本税 before the excess (C82) 31,500, signed excess (C87) -7,000, 本税 (C84) 24,500.
        /// 納期の特例 second half (7～12 月): 俸給 tax 9,500×5 + 3,500 = 51,000, 役員賞与 22,000 →
        /// C86 73,000, C91 -7,000, 本税 C88 66,000; 延滞税 C75 1,000 → 合計額 C76 67,000.
        /// </summary>
        [Fact]
        public void OfficerBonusAndYearEndRefundReachThePaymentSlips()
        {
            var d = Hotei.Tests.YearEnd.YearEndCalculationTests.Company("賞与(1回目)で調整");
            // Changing the KSYAIN1 row before AllExecute moves the July bonus out of the ordinary
            // bonus columns (NSYKEI_T_2_x_7 now 0) into the 5_x_7 columns, as the first assertion
            // shows.
            d.T.Tables["KSYAIN1"].Rows[0]["C20"] = (byte)1;
            d["KKIHON_T_1_1_10"].I = 1; d["KKIHON_T_1_1_12"].I = 6; d["KKIHON_T_1_1_14"].I = 7; d["KKIHON_T_1_1_16"].I = 12;
            // The NNOTOK1 rows fetched here are the same DataRow objects checked after AllExecute,
            // so the 延滞税 set on half[1] has to survive the calculation to reach C76.
            var half = d.T.Tables["NNOTOK1"].Select("", "VIEWIDX");
            half[1]["C75"] = 1000;
            CalculateMain.AllExecute(d, EventArgs.Empty);

            Assert.Equal(new decimal[] { 0, 0, 1, 800000, 22000, 7000, 0 },
                new[] { "NSYKEI_T_2_3_7", "NSYKEI_T_2_4_7", "NSYKEI_T_5_3_7", "NSYKEI_T_5_4_7", "NSYKEI_T_5_5_7", "NSYKEI_T_5_7_7", "NSYKEI_T_5_6_7" }.Select(k => d[k].C));
            var jul = d.T.Tables["NIPPAN1"].Select("", "VIEWIDX")[6];
            Assert.Equal(new decimal[] { 22000, 7000, 31500, -7000, 24500 },
                new[] { "C66", "C71", "C82", "C87", "C84" }.Select(c => Convert.ToDecimal(jul[c])));
            Assert.Equal(new decimal[] { 51000, 22000, 7000, 73000, -7000, 66000, 67000 },
                new[] { "C18", "C68", "C73", "C86", "C91", "C88", "C76" }.Select(c => Convert.ToDecimal(half[1][c])));
            Assert.Equal("新\u3000規", d["GHKYJU_T_1_1_8"].S);   // 合計表 (非居住者等), new filing: 提出区分 １
        }
    }
}
