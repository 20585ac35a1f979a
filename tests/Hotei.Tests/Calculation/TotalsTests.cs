/*
 * Checks the totals sheets for non-residents, non-resident rents and dividends by setting slip
 * rows directly, running either a single totals calculator or the full registered order, and
 * reading the figures back by key. Each slip row's C16, C17 and, on correction filings, C18 flags
 * decide which columns and blocks its amounts reach.
 */
using System;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.Calculation
{
    /// <summary>合計表 totals read back through the DataManager's _T_ keys.</summary>
    public class TotalsTests
    {
        /// <summary>非居住者等: a salary and a fee paid to one person, a salary to another.</summary>
        static DataManager NonResidents(int filingKind)
        {
            var d = NewDataSet.Create();
            d["KKIHON_T_1_1_7"].I = filingKind;
            d.CreateInitDBRows("HIKYJU1", 2);
            var rows = d.T.Tables["HIKYJU1"].Select("", "VIEWIDX");
            var a = (HoteiDB.HIKYJU1Row)rows[0];
            // Row a carries two payments, 1,000,000 with tax 204,200 and 500,000 with tax 102,100,
            // which land in columns 1 and 6; row b's 300,000 is kept apart in 2_5_1 rather than
            // 2_2_1.
            a.C16 = 0; a.C17 = 1; a.C21 = "給料賞与等"; a.C25 = 1000000; a.C26 = 204200; a.C31 = "役務の報酬"; a.C35 = 500000; a.C36 = 102100;
            var b = (HoteiDB.HIKYJU1Row)rows[1];
            b.C16 = 1; b.C17 = 2; b.C21 = "給料賞与等"; b.C25 = 300000;
            return d;
        }

        /// <summary>
        /// Shared by both filing kinds, so the new and correction calculators must give the same
        /// block-2 figures: 2_2_10 1,500,000 = 1,000,000 + 500,000 and 2_3_10 306,300 = 204,200 +
        /// 102,100.
        /// </summary>
        static void AssertNonResidentTotals(DataManager d)
        {
            Assert.Equal(1m, d["GHKYJU_T_2_1_1"].C);
            Assert.Equal(1000000m, d["GHKYJU_T_2_2_1"].C);
            Assert.Equal(1m, d["GHKYJU_T_2_1_6"].C);
            Assert.Equal(500000m, d["GHKYJU_T_2_2_6"].C);
            Assert.Equal(1500000m, d["GHKYJU_T_2_2_10"].C);
            Assert.Equal(306300m, d["GHKYJU_T_2_3_10"].C);
            Assert.Equal(300000m, d["GHKYJU_T_2_5_1"].C);
            Assert.Equal(2m, d["GHKYJU_T_2_6_2"].C);
            Assert.Equal(306300m, d["GHKYJU_T_2_8_2"].C);
        }

        [Fact]
        public void CorrectionFilingTotalsOfNonResidents()
        {
            var d = NonResidents(1);
            new CalculateGHKYJU1().Calculate(d, EventArgs.Empty);
            AssertNonResidentTotals(d);
        }

        [Fact]
        public void NewFilingTotalsOfNonResidents()
        {
            var d = NonResidents(0);
            new CalculateGHKYJU().Calculate(d, EventArgs.Empty);
            AssertNonResidentTotals(d);
        }

        /// <summary>不動産の使用料等: 一般分 2 欄 (提出する), 軽減分 1 欄 (提出しない) → GHFUDO 合計欄.</summary>
        [Fact]
        public void NewFilingTotalsOfNonResidentRents()
        {
            Hotei.Tests.Main.MainWindowTests.Window();   // the program's CalculateMain registers the calculation order
            var d = NonResidents(0);
            d.CreateInitDBRows("HIFUDO1", 2);
            var rows = d.T.Tables["HIFUDO1"].Select("", "VIEWIDX");
            var a = (HoteiDB.HIFUDO1Row)rows[0];
            // Row a holds two amounts, 600,000 and 400,000, giving 2_2_1 1,000,000; tax 2_3_4
            // 234,830 = 122,520 + 81,680 + 30,630 sums both rows, while row b's C17 = 1 puts its
            // 30,630 in column 2.
            a.C16 = 0; a.C17 = 0; a.C26 = 600000; a.C27 = 122520; a.C36 = 400000; a.C37 = 81680;
            var b = (HoteiDB.HIFUDO1Row)rows[1];
            b.C16 = 1; b.C17 = 1; b.C26 = 300000; b.C27 = 30630;
            CalculateMain.AllExecute(d, EventArgs.Empty);
            Assert.Equal(1m, d["GHFUDO_T_2_1_1"].C);
            Assert.Equal(1000000m, d["GHFUDO_T_2_2_1"].C);
            Assert.Equal(30630m, d["GHFUDO_T_2_3_2"].C);
            Assert.Equal(2m, d["GHFUDO_T_2_1_4"].C);
            Assert.Equal(234830m, d["GHFUDO_T_2_3_4"].C);
            Assert.Equal(1000000m, d["GHFUDO_T_2_5_4"].C);   // うち提出するもの: C16 = 0 only
            Assert.Equal(0m, d["GHFUDO_T_2_4_2"].C);
        }

        /// <summary>訂正の提出: 書類の出力 2（追加）の非居住者の調書は合計表の追加の欄に入る。</summary>
        [Fact]
        public void AddedNonResidentSlipGoesToTheAddedBlock()
        {
            Hotei.Tests.Main.MainWindowTests.Window();
            var d = NonResidents(1);
            var a = (HoteiDB.HIKYJU1Row)d.T.Tables["HIKYJU1"].Select("", "VIEWIDX")[0];
            // C18 = 2 makes the slip an added one, so its salary fills block 12 and leaves the
            // corrected block 22 at 0.
            a.C18 = 2;
            CalculateMain.AllExecute(d, EventArgs.Empty);
            Assert.Equal("追　加", a.C20);
            Assert.Equal(1000000m, d["GHKYJU_T_12_2_1"].C);
            Assert.Equal(0m, d["GHKYJU_T_22_2_1"].C);
        }

        /// <summary>
        /// 訂正の提出: 書類の出力 2（追加）は今回分から前回分を引き、1（訂正）は今回分を訂正の欄に、前回分を無効の欄に、
        /// 3（合計表のみ）は前回分から今回分を引いて無効の欄に入る。
        /// </summary>
        [Fact]
        public void CorrectionFilingBlocksOfNonResidentRents()
        {
            Hotei.Tests.Main.MainWindowTests.Window();
            var d = NonResidents(1);
            d.CreateInitDBRows("HIFUDO1", 3);
            var rows = d.T.Tables["HIFUDO1"].Select("", "VIEWIDX");
            var a = (HoteiDB.HIFUDO1Row)rows[0];
            // Added row: block 12 takes current minus previous, 12_5_1 300,000 = 500,000 − 200,000
            // and 12_6_4 61,260 = 102,100 − 40,840.
            a.C18 = 2; a.C16 = 0; a.C17 = 0; a.C26 = 500000; a.C27 = 102100; a.C117 = "一般分"; a.C126 = 200000; a.C127 = 40840;
            var b = (HoteiDB.HIFUDO1Row)rows[1];
            // Corrected row: its current tax 30,630 goes to block 22 and its previous 250,000 to
            // the void block 32.
            b.C18 = 1; b.C16 = 1; b.C17 = 1; b.C26 = 300000; b.C27 = 30630; b.C117 = "軽減分"; b.C126 = 250000; b.C127 = 25525;
            var c = (HoteiDB.HIFUDO1Row)rows[2];
            // Totals-only row: previous minus current, 150,000 − 100,000 = 50,000, lands in void
            // column 32_5_3; added to b's 250,000 it makes 32_2_4 300,000.
            c.C18 = 3; c.C16 = 0; c.C17 = 2; c.C26 = 100000; c.C117 = "非課税又は免税分"; c.C126 = 150000;
            CalculateMain.AllExecute(d, EventArgs.Empty);
            Assert.Equal("追　加", a.C20);
            Assert.Equal("無　効", b.C120);
            Assert.Equal(0m, d["GHFUDO_T_12_1_1"].C);
            Assert.Equal(300000m, d["GHFUDO_T_12_5_1"].C);
            Assert.Equal(61260m, d["GHFUDO_T_12_6_4"].C);
            Assert.Equal(1m, d["GHFUDO_T_22_1_2"].C);
            Assert.Equal(30630m, d["GHFUDO_T_22_3_4"].C);
            Assert.Equal(0m, d["GHFUDO_T_22_4_4"].C);
            Assert.Equal(1m, d["GHFUDO_T_32_1_4"].C);
            Assert.Equal(300000m, d["GHFUDO_T_32_2_4"].C);
            Assert.Equal(50000m, d["GHFUDO_T_32_5_3"].C);
            Assert.Equal("無　効", d["GHFUDO_T_31_1_4"].S);
            // The block-2 total counts each of the three rows' current amounts whatever their
            // output kind: 500,000 + 300,000 + 100,000.
            Assert.Equal(900000m, d["GHFUDO_T_2_2_4"].C);
        }

        /// <summary>配当等: 源泉徴収税額の合計欄 (4_4, 8_4) は資本準備金 (1/1) の欄 4_5 / 8_5 も足す（新規・訂正の提出とも）.</summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void DividendTaxTotalsIncludeTheCapitalReserveGroup(int filingKind)
        {
            Hotei.Tests.Main.MainWindowTests.Window();
            var d = NewDataSet.Create();
            d["KKIHON_T_1_1_7"].I = filingKind;
            d.CreateInitDBRows("HAITOU1", 2);
            var rows = d.T.Tables["HAITOU1"].Select("", "VIEWIDX");
            var a = (HoteiDB.HAITOU1Row)rows[0];
            // Both rows carry attribute 3 on amount and tax; row b's C17 = 1 and C18 = 1 put its
            // 1,021 in column 4_5, which the total 4_4 then includes: 3,063 = 2,042 + 1,021.
            a.C16 = 0; a.C17 = 0; a.C18 = 0; a.C27 = 10000; a.A_C27 = 3; a.C28 = 2042; a.A_C28 = 3;
            var b = (HoteiDB.HAITOU1Row)rows[1];
            b.C16 = 0; b.C17 = 1; b.C18 = 1; b.C27 = 5000; b.A_C27 = 3; b.C28 = 1021; b.A_C28 = 3;
            CalculateMain.AllExecute(d, EventArgs.Empty);
            Assert.Equal(1021m, d["GHAITO_T_2_4_5"].C);
            Assert.Equal(3063m, d["GHAITO_T_2_4_4"].C);
            Assert.Equal(3063m, d["GHAITO_T_2_8_4"].C);
        }
    }
}
