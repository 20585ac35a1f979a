/*
 * Runs the full calculation on a correction filing and checks what it copies into individual slip
 * rows and how each row's output kind places its amounts in the totals-sheet blocks. Slip rows
 * find their people through matching KFUDOU1 numbers, and the payer numbers typed in the basic
 * info are copied onto the slips.
 */
using System;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.Calculation
{
    /// <summary>支払調書の行に計算が写す欄（SIYORY1、HOUSYU1）と、それを読む訂正の提出の合計表。</summary>
    public class SlipRowTests
    {
        /// <summary>訂正の提出（KKIHON_T_1_1_7 = 1）の空のデータ。支払者の番号は 3_1_1‥4。</summary>
        static DataManager CorrectionFiling()
        {
            Hotei.Tests.Main.MainWindowTests.Window();   // the program's CalculateMain registers the calculation order
            var d = NewDataSet.Create();
            d["KKIHON_T_1_1_7"].I = 1;
            // These two payer numbers reappear on the slips: 3_1_1 in C93 and C176, 3_1_3 in C192
            // and C275.
            d["KKIHON_T_3_1_1"].S = "91";
            d["KKIHON_T_3_1_3"].S = "93";
            return d;
        }

        /// <summary>使用料: 書類の出力 2（追加）の行は受給者・あっせんをした者の写しと「追　加」を得て、合計表の追加の欄に入る。</summary>
        [Fact]
        public void AddedRentSlipCopiesItsPeopleAndGoesToTheAddedBlock()
        {
            var d = CorrectionFiling();
            var k = d.T.Tables["KFUDOU1"];
            var payee = (HoteiDB.KFUDOU1Row)k.NewRow();
            payee.VIEWIDX = 1; payee.C1 = 5; payee.C11 = 3; payee.C12 = "100"; payee.C13 = "0001"; payee.C14 = "東京都千代田区1-1"; payee.C17 = "11"; payee.C19 = "12";
            k.Rows.Add(payee);
            var agent = (HoteiDB.KFUDOU1Row)k.NewRow();
            agent.VIEWIDX = 2; agent.C1 = 6; agent.C11 = 4; agent.C14 = "大阪市北区2-2"; agent.C17 = "21";
            k.Rows.Add(agent);
            var s = d.T.Tables["SIYORY1"];
            var row = (HoteiDB.SIYORY1Row)s.NewRow();
            // C1 = 5 and C2 = 6 match the KFUDOU1 rows' C1, which is how the payee's and agent's
            // details are found; output kind C17 = 2 is the added case.
            row.VIEWIDX = 1; row.C1 = 5; row.C2 = 6; row.C3 = 5; row.C16 = 0; row.C17 = 2;
            row.C21 = "地代"; row.C25 = 600000; row.C35 = 100000; row.C125 = 500000;
            s.Rows.Add(row);

            CalculateMain.AllExecute(d, EventArgs.Empty);

            // Payee fields copied: C11 to C11, C14 to C14, C17 to C89, C19 to C188; agent C14 to
            // C81 and C17 to C91.
            Assert.Equal(3m, row.C11);
            Assert.Equal("東京都千代田区1-1", row.C14);
            Assert.Equal("11", row.C89);
            Assert.Equal("12", row.C188);
            Assert.Equal("大阪市北区2-2", row.C81);
            Assert.Equal("21", row.C91);
            Assert.Equal("", row.C190);                  // C4 = 0: no KFUDOU1 row
            Assert.Equal("91", row.C93);
            Assert.Equal("93", row.C192);
            Assert.Equal("その他", row.C18);
            Assert.Equal("追　加", row.C19);
            Assert.Equal("", row.C118);
            Assert.Equal("", row.C119);
            Assert.Equal(200000m, d["GHOTEI_T_15_1_2"].C);   // 今回 700,000 − 前回 500,000
            Assert.Equal(700000m, d["GHOTEI_T_15_1_4"].C);   // 提出する（C16 = 0）今回分
        }

        /// <summary>報酬: 書類の出力 1（訂正）の行は「訂　正」「無　効」を得て、今回分は訂正の欄、前回分は無効の欄に入る。</summary>
        [Fact]
        public void CorrectedFeeSlipGoesToTheCorrectedAndVoidBlocks()
        {
            var d = CorrectionFiling();
            var h = d.T.Tables["HOUSYU1"];
            var row = (HoteiDB.HOUSYU1Row)h.NewRow();
            // C103 = 1 marks the row as a correction, so its current figures (C115, C117) go to
            // the corrected block 24 and its previous ones (C214, C216) to the void block 34,
            // leaving the added block at 0.
            row.VIEWIDX = 1; row.C101 = 1; row.C103 = 1; row.C104 = 0;
            row.C111 = "２ 弁護士・税理士等"; row.C115 = 300000; row.C117 = 30630;
            row.C210 = "２ 弁護士・税理士等"; row.C214 = 250000; row.C216 = 25525; row.C272 = "個人";
            h.Rows.Add(row);

            CalculateMain.AllExecute(d, EventArgs.Empty);

            Assert.Equal("訂　正", row.C107);
            Assert.Equal("無　効", row.C207);
            Assert.Equal("91", row.C176);
            Assert.Equal("93", row.C275);
            Assert.Equal(1m, d["GHOTEI_T_24_1_2"].C);
            Assert.Equal(300000m, d["GHOTEI_T_24_3_2"].C);
            Assert.Equal(30630m, d["GHOTEI_T_24_4_2"].C);
            Assert.Equal(0m, d["GHOTEI_T_14_3_2"].C);
            Assert.Equal(1m, d["GHOTEI_T_34_1_10"].C);       // 無効の人数は C207 = 無効 の行だけ
            Assert.Equal(250000m, d["GHOTEI_T_34_3_10"].C);
        }
    }
}
