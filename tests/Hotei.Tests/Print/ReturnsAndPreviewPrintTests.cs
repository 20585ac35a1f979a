/*
 * Tests for the retirement-income payment returns and their list, summary previews that follow a
 * print setting, printing chosen pages from a two-page preview, the filing-kind mark and
 * class-chosen sizes on a list, a notice and a summary. The static import of ReportPrintTests
 * supplies NewData, Row, Document, Load, Render, Preview and Printed. TwoReturns builds the shared
 * two-municipality data, and MarchReturns turns it into the March preview document that two tests
 * render. Items are captured by attaching to onInjiColor on the draw classes before Render, so
 * each test sees the text, colour, page and position actually drawn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;
using static Hotei.Tests.Print.ReportPrintTests;

namespace Hotei.Tests.Print
{
    /// <summary>退職所得の納入申告書・一覧表、合計表の印字設定、複数ページのプレビューからの印刷</summary>
    public class ReturnsAndPreviewPrintTests
    {
        /// <summary>3月に納入のある2つの市町村（千代田区・港区）の退職所得の納入申告書。提出年月日は千代田区だけ。</summary>
        static DataManager TwoReturns()
        {
            var d = NewData();
            // The rows are read back sorted by VIEWIDX, so r[0] is the first page and r[1] the
            // second.
            d.CreateInitDBRows("TNONYU1", 2);
            var r = d.T.Tables["TNONYU1"].Select("", "VIEWIDX");
            // C1317 is 1 here and 2 for the second row; the second page is expected to print 2 at
            // (160, 100).
            r[0]["C1301"] = "CHIYODA-KU"; r[0]["C1317"] = 1; r[0]["C1313"] = 30000000m; r[0]["C1314"] = 450000m; r[0]["C1315"] = 300000m;
            // Only the first row gets the four date columns, so the era cell on the second page
            // stays empty.
            r[0]["C1304"] = 5; r[0]["C1305"] = 7; r[0]["C1306"] = 4; r[0]["C1307"] = 10;
            r[1]["C1301"] = "MINATO-KU"; r[1]["C1317"] = 2; r[1]["C1313"] = 12000000m; r[1]["C1314"] = 180000m; r[1]["C1315"] = 120000m;
            return d;
        }

        /// <summary>プレビュー（PrintHotei.Preview と同じく Load("TNONYU") と SetSelectedItems(月)）の文書</summary>
        static HandDocument MarchReturns(DataManager d) => Document("TNONYU", d, 3);

        /// <summary>
        /// 3月の納入申告書は市町村ごとに1ページで、2ページ目は港区の金額を、提出年月日の元号の欄はその月の元号（5）を、
        /// 提出年月日のない港区では空欄を印字する。
        /// </summary>
        [Fact]
        public void MarchReturnPrintsEachMunicipalityOnItsPageWithTheEra()
        {
            var doc = MarchReturns(TwoReturns());
            var drawn = new List<Tuple<int, float, float, string>>();
            foreach (DrawClass dc in doc.DrawClassList)
            {
                // The lambda reads c.CurPageNo when the item is drawn, which gives the page it
                // lands on.
                DrawClass c = dc;
                // Every non-empty string of a text item is recorded with its page, X and Y.
                c.onInjiColor += (ref OutRecClass o) => { if (o.IsTextCode) foreach (var t in o.Text.Where(t => !string.IsNullOrEmpty(t))) drawn.Add(Tuple.Create(c.CurPageNo, o.Range.X, o.Range.Y, t)); };
            }
            int pages;
            Render(doc, out pages);
            Assert.Equal(2, pages);
            // Returns the first text at exactly that page and position, or null when nothing was
            // drawn there; the float comparison is exact, so positions must match the layout
            // precisely.
            Func<int, float, float, string> at = (p, x, y) => drawn.Where(t => t.Item1 == p && t.Item2 == x && t.Item3 == y).Select(t => t.Item4).FirstOrDefault();
            Assert.Equal("CHIYODA-KU", at(1, 55, 56));
            Assert.Equal("30,000,000", at(1, 55, 108));
            // The era cell of the submission date shows 5, and the next cell shows 7 from C1305.
            Assert.Equal("5", at(1, 77, 152));
            Assert.Equal("7", at(1, 88, 152));
            Assert.Equal("MINATO-KU", at(2, 55, 56));
            Assert.Equal("12,000,000", at(2, 55, 108));
            Assert.Equal("180,000", at(2, 55, 116));
            Assert.Equal("2", at(2, 160, 100));      // 対象人数: the month's C..17
            // The second row has no date columns, so nothing is drawn in its era cell.
            Assert.Null(at(2, 77, 152));
        }

        /// <summary>
        /// 退職所得の源泉徴収票一覧表は、年分 8 からの様式でも 7 までの様式でも、頁計・うち提出分の頁計・合計・うち提出分の合計（人数）を印字する。
        /// </summary>
        [Fact]
        public void RetirementListPrintsPageTotalsAndSubmittedRows()
        {
            // Year 8 is checked on TAISRN_1 and year 7 on TAISRN.
            foreach (int year in new[] { 8, 7 })
            {
                var d = NewData();
                d["X_NENBUN"].I = year;
                d.CreateInitDBRows("TAISYK1", 2);
                var r = d.T.Tables["TAISYK1"].Select("", "VIEWIDX");
                // Person 1 has C20 = 0 and person 2 has C20 = 1; only person 1 is counted in the
                // submitted rows.
                r[0]["C31"] = 1000000m; r[0]["C81"] = 1000000m; r[0]["C32"] = 100000m; r[0]["C33"] = 60000m; r[0]["C20"] = (byte)0;
                r[1]["C31"] = 2000000m; r[1]["C81"] = 2000000m; r[1]["C32"] = 200000m; r[1]["C33"] = 90000m; r[1]["C20"] = (byte)1;
                var drawn = Preview(year == 8 ? "TAISRN_1" : "TAISRN", d);
                // 100,000 + 200,000 = 300,000, drawn as the page total and as the grand total.
                Assert.Equal(2, drawn.Count(t => t == "300,000"));       // 源泉徴収税額の頁計・合計
                // Person 1's own row, plus the submitted page total and submitted grand total,
                // which contain only person 1.
                Assert.Equal(3, drawn.Count(t => t == "100,000"));       // 1人目と、うち提出分の頁計・合計
                Assert.Equal(2, drawn.Count(t => t == "3,000,000"));     // 支払金額の頁計・合計
                Assert.Equal(3, drawn.Count(t => t == "1,000,000"));     // 1人目と、うち提出分の支払金額の頁計・合計
                // 60,000 + 90,000 = 150,000.
                Assert.Equal(2, drawn.Count(t => t == "150,000"));       // 市町村民税の頁計・合計
            }
        }

        /// <summary>合計表のプレビューで 印字設定 の 代表者氏名 を 印字しない にすると、そのプレビュー（同じ文書の描き直し）から代表者氏名が消える。</summary>
        [Fact]
        public void SummaryPreviewFollowsThePrintSettingChangedInIt()
        {
            foreach (string id in new[] { "GHOTEI", "GHAITO_90", "GHFUDO", "GHKYJU" })
            {
                var d = NewData();
                d["X_DAIHYONM"].S = "YAMADA TARO";
                // The same document is rendered twice; the second Render has to pick up the change
                // in d without the document being built again.
                var doc = Document(id, d);
                int pages;
                Assert.Contains("YAMADA TARO", Render(doc, out pages));
                d[HoteiUtility.PRINT5].I = 1;   // 印字設定(Q) → 代表者氏名 印字しない → OK
                Assert.DoesNotContain("YAMADA TARO", Render(doc, out pages));
            }
        }

        /// <summary>
        /// 2ページのプレビューからの 印刷: 印刷範囲を選べ、現在のページ（2ページ目）では港区のページだけを、すべてのページでは両方を
        /// PDF プリンタに出し、画面は閉じずに OK で戻る。
        /// </summary>
        [Fact]
        public void PrintingFromATwoPagePreviewPrintsTheChosenPages()
        {
            var d = TwoReturns();
            var preview = MarchReturns(d);
            var shown = new List<string>();
            // Printed runs the action and returns what reached the printer; [0] takes the first
            // output.
            Func<bool, string> print = all => Printed(() =>
            {
                // Each message is answered with its first button, or "OK" when it has none, and
                // its ID is recorded; the test requires that no message appears at all.
                Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = m => { shown.Add(m.ID); return m.Button.Count > 0 ? m.Button[0] : "OK"; };
                try
                {
                    // CurrentPageNo = 2 makes the current-page choice print the second page, the
                    // one for MINATO-KU.
                    using (var dlg = new PrintKobetsuDialog { ID = "TNONYU", Document = preview, DataManager = d, MessageMan = d.MessageManKobetu, CurrentPageNo = 2, RowIndex = 3 })
                    {
                        dlg.Show();
                        var field = (Func<string, object>)(n => typeof(PrintKobetsuDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg));
                        // The range group must be enabled and default to the current page for a
                        // multi-page preview.
                        Assert.True(((System.Windows.Forms.Control)field("groupBoxRange")).Enabled);
                        Assert.True(((System.Windows.Forms.RadioButton)field("radioButtonPage")).Checked);
                        if (all) ((System.Windows.Forms.RadioButton)field("radioButtonAll")).Checked = true;
                        // The click handler is private on the base dialog class, so it is invoked
                        // by reflection.
                        typeof(HandPrintDialogBase).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
                        Assert.Equal(System.Windows.Forms.DialogResult.OK, dlg.DialogResult);
                        ((PrintDocument)preview).PrinterSettings = dlg.Printer.PrinterSettings;   // PrintPreviewDialog after OK, then the preview is drawn again
                    }
                }
                finally
                {
                    // Cleared in finally so later tests do not get automatic answers.
                    Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = null;
                }
            })[0];
            // With the current page chosen, only page 2 (MINATO-KU) is printed.
            string current = print(false);
            Assert.Contains("MINATO-KU", current);
            Assert.DoesNotContain("CHIYODA-KU", current);
            int pages;
            // Rendering the preview again after the printer settings were copied back still gives
            // both pages.
            Assert.Contains("CHIYODA-KU", Render(preview, out pages));   // the preview still shows both pages
            Assert.Equal(2, pages);
            string both = print(true);
            Assert.Contains("MINATO-KU", both);
            Assert.Contains("CHIYODA-KU", both);
            Assert.Empty(shown);
        }

        /// <summary>申告の区分（KKIHON_T_1_1_7、画面・繰越・訂正の変換が文字で持つ "0"/"1"）: 新規のファイルの A5 個人別明細書は空欄、訂正のファイルは赤の 1。</summary>
        [Fact]
        public void FilingKindHeldAsTextPrintsOnlyForACorrection()
        {
            foreach (var kind in new[] { "0", "1" })
            {
                var d = HakushiPrintTests.Staff(0);
                // The value is set as text through SS, as the screen and conversions hold it.
                d["KKIHON_T_1_1_7"].SS = kind;
                var pc = Load("GENHYO_17_C", d);
                // Selects the first person only.
                pc.SetSelectedItems(new[] { true, false, false });
                var printed = new List<string>();
                foreach (DrawClass dc in pc.DrawClasses)
                    dc.onInjiColor += (ref OutRecClass o) => { if (o.FieldName.ToString() == "KKIHON_T_1_1_7") printed.Add(o.Text[0] + " " + o.Color.Name); };
                var doc = new HandDocument { PrintMode = PrintMode.Preview };
                doc.DrawClassList.AddRange(pc.DrawClasses);
                int pages;
                Render(doc, out pages);
                // "0" gives an empty string in black, "1" gives "1" in red; Single also requires
                // that exactly one such item is drawn.
                Assert.Equal(kind == "0" ? " Black" : "1 Red", printed.Single());
            }
        }

        /// <summary>
        /// 非居住者等の不動産の使用料等の一覧表（HKSIRN、fit）: 'JEAN DUPONT' の氏名は 1.5 mm 以上の字、横倍率 0.8 以上で出て（前は 1 mm の 0.94 倍）、
        /// 画面の最長の 100 バイトの住所は CUPS の PDF で住所の欄（37.6～76.4 mm、37～49 mm の行）に何行かで収まる。
        /// </summary>
        [Fact]
        public void ListPrintsShortNamesLegiblyAndTheLongestAddressInsideItsColumn()
        {
            var d = NewData();
            var r = Row(d, "HIFUDO1");
            r["C15"] = "JEAN DUPONT";
            // Ten letters repeated 10 times: 100 half-width characters.
            r["C14"] = string.Concat(Enumerable.Repeat("ZQXJKVWYBG", 10));
            var name = WithholdingSlipLayoutTests.Printed("HKSIRN", d).Single(o => o.FieldName.ToString() == "HIFUDO_D_1_C15");
            // The name must be drawn on one line (Text.Length == 1), at font size 1.5 or more and
            // stretch 0.8 or more.
            Assert.True(name.Font.Size >= 1.5f && name.Stretch >= 0.8f && name.Text.Length == 1, name.ToString());
            CorrectionMarksAndTotalsTests.PrintsInside(Load("HKSIRN", d), (string)r["C14"], 37.6f, 76.4f, 37f, 49f);
        }

        /// <summary>
        /// 印刷クラスが長さで決める大きさは枠に収まる: 納付書（NHAITO）の所在地は 48 バイトまで 3.4（83 mm の欄、前は 62 mm に 81.6 mm）、
        /// 合計表（GHOTEI）の税理士氏名は事務所名がなく肩書があるとき 40 バイトまで 3.5 で x 130 から（70 mm の欄、前は 40 mm）。
        /// </summary>
        [Fact]
        public void SizesTheClassesGiveStayInsideTheirBoxes()
        {
            var d = NewData();
            // 24 full-width characters, 48 bytes.
            d["X_TYOSYUGIMUSYAADR"].S = "東京都千代田区丸の内一丁目二番三号丸の内中央ビル";
            // Kind 1 with a title set and no office name set, the case in which the name is placed
            // at 3.5.
            d["X_ZEIRISHIKBN"].I = 1;
            d["X_ZEIRISHIKATAGAKI"].S = "税理士";
            // 40 half-width characters, 40 bytes.
            d["X_ZEIRISHINM"].S = "12345678901234567890123456789012345678AB";
            foreach (var x in new[] { Tuple.Create("NHAITO", "X_TYOSYUGIMUSYAADR", 3.4f), Tuple.Create("GHOTEI", "X_ZEIRISHINM", 3.5f) })
            {
                var drawn = WithholdingSlipLayoutTests.Printed(x.Item1, d).Where(o => o.FieldName.ToString() == x.Item2).ToList();
                // The value must be drawn once, at exactly the size given in the tuple, and
                // Overflowing must then find it inside its box.
                Assert.True(drawn.Count == 1 && drawn[0].Font.Size == x.Item3, x.Item1 + " " + string.Join(" ", drawn));
                Assert.Empty(ComputedItemsPrintTests.Overflowing(drawn));
            }
        }
    }
}
