using System;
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
            DataManager.DataSetType = typeof(HoteiDB);
            var d = new DataManager();
            d.New();
            d.InvokeEvent = false;
            d["X_NENBUN"].I = 7;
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
            t.C301 = "x"; t.C310 = 7; t.C12 = 3; t.C31 = 3000000m; t.C32 = 51050m;
            return d;
        }

        [Fact]
        public void PayDetailsDeriveTheirSubtotals()
        {
            var d = Payroll();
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
            new CalculateNSYKEI().Calculate(d, EventArgs.Empty);
            Assert.Equal(2, d["NSYKEI_T_1_3_1"].I);
            Assert.Equal(490000m, d["NSYKEI_T_1_4_1"].C);
            Assert.Equal(11410m, d["NSYKEI_T_1_5_1"].C);
            Assert.Equal(500000m, d["NSYKEI_T_2_4_7"].C);
            Assert.Equal(51050m, d["NSYKEI_T_3_5_3"].C);

            d["NSYKEI_T_1_6_1"].C = 1000m;
            d.CreateInitDBRows("NIPPAN1", 12);
            new CalculateNIPPAN().Calculate(d, EventArgs.Empty);
            var jan = (HoteiDB.NIPPAN1Row)d.T.Tables["NIPPAN1"].Select("", "VIEWIDX")[0];
            Assert.Equal(490000m, jan.C15);
            Assert.Equal(12410m, jan.C84);

            d["KKIHON_T_1_1_10"].I = 1; d["KKIHON_T_1_1_12"].I = 6; d["KKIHON_T_1_1_14"].I = 7; d["KKIHON_T_1_1_16"].I = 12;
            d.CreateInitDBRows("NNOTOK1", 2);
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
    }
}
