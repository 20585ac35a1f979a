/*
 * Tests that values typed into the rent, purchase and brokerage slip screens reach the summary
 * table, the printed list and the printed slip. Entered makes fresh data, types "column=value"
 * pairs into the first row of one slip screen, marks that slip as not filed, and then opens the
 * summary screen. Each test then reads the summary cells from the returned DataManager and
 * searches the print previews for the typed figures.
 */
using System.Collections.Generic;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hotei.Tests.Print;
using Xunit;
using S = Hotei.Tests.Reports.ReportScreenTests;

namespace Hotei.Tests.Reports
{
    /// <summary>使用料・譲受け・あっせんの支払調書の画面: 提出（C16）・年月日・あっせん手数料などのセルに入れた値が、合計表・一覧表・調書に届く。</summary>
    public class RealEstateSlipCellsTests
    {
        /// <summary>新規データの画面 id のセルに values（"列=値"）を入れ、支払調書の提出を「1：提出しない」にして、合計表の画面で計算させる。</summary>
        static DataManager Entered(FormMain f, string id, params string[] values)
        {
            // NewData closes every screen and starts unsaved new data, so each test begins from
            // one empty row; the DataManager it returns is the one the asserts read later.
            var d = S.NewData(f);
            var s = S.Open(f, id, "TYOSYO");
            foreach (var v in values)
                S.Enter(s, id + "_D_1_" + v.Split('=')[0], v.Split('=')[1]);
            // Radio index 1 marks the slip as not filed, so the summary counts it in the totals
            // but not in the filed part.
            S.Choose(s, id + "_D_1_C16", 1);
            // The summary screen is opened last, after all input, so its totals are computed
            // before the tests read them.
            S.Open(f, "GHOTEI", "GOKEI");
            return d;
        }

        [Fact]
        public void RentNotFiledWithBrokerFeeAndDate()
        {
            S.Run(f =>
            {
                var d = Entered(f, "SIYORY", "C21=家賃", "C25=1200000", "C87=54321", "C84=6", "C85=12", "C86=25");
                // 合計表: 人数・金額に入り、うち提出するものには入らない。あっせん手数料は 7 の金額に
                Assert.Equal(new[] { 1m, 0m, 54321m }, new[] { d["GHOTEI_T_5_1_1"].C, d["GHOTEI_T_5_1_3"].C, d["GHOTEI_T_7_1_2"].C });
                List<string> list = ReportPrintTests.Preview("SIYORN", d);
                Assert.DoesNotContain("○", list);
                Assert.Contains("54,321", list);
                // "25" is the day typed into C86.
                Assert.Contains("25", list);
                Assert.Contains("54,321", ReportPrintTests.Preview("SIYORY", d));
                return 0;
            });
        }

        [Fact]
        public void PurchaseNotFiledWithAreaAcquisitionDateAndBrokerFee()
        {
            S.Run(f =>
            {
                // C94–C96 hold the fee date and C97 holds the broker fee; C25 and C29 are the
                // figures expected later as "345" and "17".
                var d = Entered(f, "YZRIUK", "C21=土地", "C25=345", "C27=3", "C28=4", "C29=17", "C30=9000000", "C97=76543", "C94=6", "C95=5", "C96=28");
                Assert.Equal(new[] { 1m, 0m, 76543m }, new[] { d["GHOTEI_T_6_1_1"].C, d["GHOTEI_T_6_1_3"].C, d["GHOTEI_T_7_1_2"].C });
                List<string> list = ReportPrintTests.Preview("YUZRRN", d);
                Assert.DoesNotContain("○", list);
                // Subset passes only when all four strings occur somewhere in the preview, in any
                // order.
                Assert.Subset(new HashSet<string>(list), new HashSet<string> { "76,543", "28", "345", "17" });
                // 調書: 面積等・取得年月日（元号は計算が 5）
                Assert.Subset(new HashSet<string>(ReportPrintTests.Preview("YZRIUK", d)), new HashSet<string> { "345", "5", "17", "76,543" });
                return 0;
            });
        }

        [Fact]
        public void BrokerageNotFiledWithSettlementDateAndPropertyDetails()
        {
            S.Run(f =>
            {
                var d = Entered(f, "ASSENN", "C21=売買", "C23=6", "C24=7", "C25=19", "C26=300000", "C41=土地", "C43=宅地", "C44=2", "C45=456");
                // Brokerage goes only to section 7. Only the person count (1) and the filed count
                // (0) are checked.
                Assert.Equal(new[] { 1m, 0m }, new[] { d["GHOTEI_T_7_1_1"].C, d["GHOTEI_T_7_1_3"].C });
                List<string> list = ReportPrintTests.Preview("ASENRN", d);
                Assert.DoesNotContain("○", list);
                Assert.Subset(new HashSet<string>(list), new HashSet<string> { "19", "宅地", "456" });
                Assert.Contains("19", ReportPrintTests.Preview("ASSENN", d));
                return 0;
            });
        }
    }
}
