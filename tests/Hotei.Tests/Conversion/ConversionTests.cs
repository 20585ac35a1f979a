/*
 * Exercises the data tools by calling ConvertMain and ConvertHenkan directly on a two-employee
 * data set: carry-over to the next year, making correction data, and converting to and from the
 * XML form. Message boxes are answered through the static MessageManager.AnswerHook, which each
 * test resets in finally so later tests see no hook. The last test presses the trial toolbar's
 * keys and expects each to show only message M95 and open no window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.Conversion
{
    /// <summary>繰越・訂正データ作成・変換（体験版のツールバーでは M95 のみ。コードは直接呼ぶ）。</summary>
    public class ConversionTests
    {
        /// <summary>社員２人（C1 = 1, 2）と個別入力・明細の行。</summary>
        static DataManager TwoEmployees()
        {
            var d = NewDataSet.Create();
            // Each listed table gets two rows, one per employee by VIEWIDX 1 and 2.
            foreach (string t in new[] { "KSYAIN1", "KOBETU1", "KOBETU2", "KOBETU3", "KOBETU4", "KOBETU5", "KOBETU6", "KOBETU7", "KOBETU8", "KMESAI1" })
                d.CreateInitDBRows(t, 2);
            var s = d.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
            for (int i = 0; i < 2; i++)
            {
                var r = (HoteiDB.KSYAIN1Row)s[i];
                r.C1 = i + 1; r.C2 = 1; r.C22 = "担当" + (i + 1); r.C36 = "旧姓"; r.C41 = 1; r.C44 = "住所";
            }
            return d;
        }

        [Fact]
        public void CarryOverKeepsTheEmployeesAndClearsTheYearsEntries()
        {
            var d = TwoEmployees();
            // Values are written through SS and read through S; the carry-over resets 1_1_7 to "0"
            // and empties 3_1_3.
            d["KKIHON_T_1_1_7"].SS = "1";
            d["KKIHON_T_3_1_3"].SS = "1234567890123";
            // 2人目：配偶者入力だけの者（C1107 ○、C41 = 0）は繰越さない
            var second = (HoteiDB.KSYAIN1Row)d.T.Tables["KSYAIN1"].Select("C1 = 2")[0];
            // With C41 = 0 and C1107 ○, the second employee is dropped together with its KOBETU
            // rows at VIEWIDX 2.
            second.C41 = 0;
            ((HoteiDB.KOBETU6Row)d.T.Tables["KOBETU6"].Select("VIEWIDX = 2")[0]).C1107 = "○";
            var m = (HoteiDB.KMESAI1Row)d.T.Tables["KMESAI1"].Select("", "VIEWIDX")[0];
            // After carry-over, the 12,000 from C2401 is found in C3101, and both C2401 and C2501
            // are 0.
            m.C2401 = 12000; m.C2501 = 34000;

            ConvertMain.Kurikoshi(d);

            Assert.Equal(d.Ban.ToString(), d["X_Ban"].S);
            Assert.Equal("0", d["KKIHON_T_1_1_7"].S);
            Assert.Equal("", d["KKIHON_T_3_1_3"].S);
            var rows = d.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
            Assert.Single(rows);
            var first = (HoteiDB.KSYAIN1Row)rows[0];
            Assert.Equal(1, first.C1);
            Assert.Equal(0, first.C2);        // 前年の申告区分は 0 に
            Assert.Equal("担当1", first.C22); // 担当社員名は引き継ぐ
            Assert.Equal("", first.C36);
            Assert.Equal("", first.C44);
            Assert.Equal(0, (int)first.C41);
            Assert.Empty(d.T.Tables["KOBETU6"].Select("VIEWIDX = 2"));
            Assert.Empty(d.T.Tables["KOBETU2"].Select("VIEWIDX = 2"));
            // 本年分の明細は前年分へ移して消す
            m = (HoteiDB.KMESAI1Row)d.T.Tables["KMESAI1"].Select("", "VIEWIDX")[0];
            Assert.Equal(12000m, m.C3101);
            Assert.Equal(0m, m.C2401);
            Assert.Equal(0m, m.C2501);
        }

        [Fact]
        public void CorrectionDataCopiesTheOriginalIntoKOBETU7()
        {
            var d = TwoEmployees();
            d["KKIHON_T_3_1_1"].SS = "1234567890123";
            var k6 = (HoteiDB.KOBETU6Row)d.T.Tables["KOBETU6"].Select("", "VIEWIDX")[1];
            // These KOBETU6 values are expected in KOBETU7 after the conversion: C1063 in C1203,
            // C1077 (5) as the string "5" in C1217, and C1051 reset to 0.
            k6.C1063 = "源泉"; k6.C1077 = 5; k6.C1051 = 1;
            d["DKIHON_T_1_1_4"].SS = "1";
            // Every message is answered OK so the conversion's questions do not block the test.
            Fc.MessageManager.AnswerHook = s => "OK";
            try
            {
                // 変換は進捗ダイアログの下で動く（HOTEI088 はその上に出す）
                using (var progress = new DialogProgress1()) { d.ProgressDialog2 = progress; ConvertMain.DenshiTeisei(d); }
            }
            finally { Fc.MessageManager.AnswerHook = null; }

            // The conversion marks the data as a correction filing, moves 3_1_1's number into
            // 3_1_3 and empties DKIHON_T_1_1_4.
            Assert.Equal("1", d["KKIHON_T_1_1_7"].S);
            Assert.Equal("1234567890123", d["KKIHON_T_3_1_3"].S);
            Assert.Equal("", d["DKIHON_T_1_1_4"].S);
            var k7 = (HoteiDB.KOBETU7Row)d.T.Tables["KOBETU7"].Select("", "VIEWIDX")[1];
            Assert.Equal(1, (int)k7.A_C1200);
            Assert.Equal("源泉", k7.C1203);
            Assert.Equal("5", k7.C1217);
            Assert.Equal(0, (int)k6.C1051);
        }

        [Fact]
        public void ConversionToXmlAndBackToNative()
        {
            var d = TwoEmployees();
            d.CreateInitDBRows("KSITYO1", 1);
            d.CreateInitDBRows("TAISYK1", 1);
            var c = (HoteiDB.KSITYO1Row)d.T.Tables["KSITYO1"].Rows[0];
            c.A_C22 = 3; c.A_C23 = 1; c.C53 = "4200";
            var t = (HoteiDB.TAISYK1Row)d.T.Tables["TAISYK1"].Rows[0];
            t.C12 = 3; t.C70 = 4; t.A_C80 = 2; t.C80 = "";
            var k2 = (HoteiDB.KOBETU2Row)d.T.Tables["KOBETU2"].Rows[0];
            k2.A_C448 = 1; k2.C448 = "旧";

            // Native to XML changes attribute values (A_C22 3 to 4, A_C80 2 to 4, A_C448 1 to 2
            // with C448 cleared), copies C53 into C74, and stamps X_Version and X_STATUS.
            ConvertHenkan.Execute(d, false);   // ネイティブ → XML
            Assert.Equal(4, (int)c.A_C22);
            Assert.Equal(1, (int)c.A_C23);
            Assert.Equal("4200", c.C74);
            Assert.Equal(8, (int)t.C310);
            Assert.Equal(4, (int)t.A_C80);
            Assert.Equal(2, (int)k2.A_C448);
            Assert.Equal("", k2.C448);
            Assert.Equal(d.Version.ToString(), d["X_Version"].S);
            Assert.Equal(DataStatusType.Temp.ToString(), d["X_STATUS"].S);

            // Changing A_C23 and C12 before converting back shows that the reverse direction
            // leaves A_C23 at 3 but recomputes C310 (7 for C12 = 5).
            c.A_C23 = 3; t.C12 = 5;
            ConvertHenkan.Execute(d, true);    // XML → ネイティブ：フラグは上げない
            Assert.Equal(3, (int)c.A_C23);
            Assert.Equal(7, (int)t.C310);
            Assert.Equal(1, d.T.Tables["TAISYK1"].Rows.Count);
        }

        [Fact]
        public void TrialToolbarKeysShowOnlyM95()
        {
            var f = Hotei.Tests.Main.MainWindowTests.Window();
            int before = f.MdiChildren.Length;
            foreach (string key in new[] { "バックアップ", "リストア", "削除", "ステータス変更", "税理士基本情報一括変更", "データ繰越B", "データ変換", "修正申告データ作成" })
            {
                var shown = new List<string>();
                // Each message is recorded by ID and answered with its first button, or OK when it
                // has none.
                Fc.MessageManager.AnswerHook = s => { shown.Add(s.ID); return s.Button.Count > 0 ? s.Button[0] : "OK"; };
                try
                {
                    Hotei.Tests.Main.MainWindowTests.Tool(f, f.Toolbars.Tools[key]);
                }
                finally { Fc.MessageManager.AnswerHook = null; }
                Assert.Equal(new[] { "M95" }, shown);
                // None of the eight keys may open an MDI child.
                Assert.Equal(before, f.MdiChildren.Length);
            }
        }
    }
}
