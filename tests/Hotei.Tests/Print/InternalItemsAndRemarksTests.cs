/*
 * These tests check what the print layouts in HoteiPrn37.dll put on paper: no internal numbers or
 * raw flags, remarks on the year-7 retirement PDF, and name, address and remarks items at the
 * sizes the print classes choose, inside their boxes. Each test builds data through
 * ReportPrintTests, fills one row with a chosen value and collects the drawn OutRecClass items.
 * Some tests render a preview and capture every item as it is inked. The assertions then look at
 * each item's font size, stretch, line count and rectangle, or ask
 * ComputedItemsPrintTests.Overflowing for items whose text leaves its box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>
    /// 帳票に内部の番号・つながり（社員・市町村・受給者の内部番号）や生の 0/1 を印字しない。年分 7 以前の退職所得の源泉徴収票の PDF 出力は摘要を印字する。
    /// 印刷クラスが大きさを決める氏名はその大きさで欄に収まり、決めない住所は短いものを読める大きさで印字する。
    /// </summary>
    public class InternalItemsAndRemarksTests
    {
        /// <summary>
        /// どの帳票のレイアウトにも、判定（cond）を経ずに印字する内部の番号・つながり（KSYAIN1 C1/C2、支払調書・退職所得・納入書の C1～C4・C2、市町村・受給者の C1）と
        /// 社員の 住民税の徴収・法人役員該当 の生の 0/1 がない。源泉徴収票（GENHYO_15・GENHYO_20・A5 の GENHYO_17_C）と譲受けの支払調書（YZRIUK）を描いても出ない。
        /// </summary>
        [Fact]
        public void NoFormPrintsAnInternalNumberOrARawFlag()
        {
            // The whole field name must match, because of the ^ and $ anchors. "KSYAIN_D_1_C2" and
            // "YZRIUK_D_3_C4" match, but "KSYAIN_D_1_C21" and "YZRIUK_D_1_C5" do not.
            var internalItem = new Regex(@"^(KSYAIN_D_\d_C(1|2|20|23|41)|(YZRIUK|SIYORY|ASSENN)_D_\d_C[1-4]|(TAISYK|TNONYU|TSYKEI)_D_\d_C2|(KSITYO|KFUDOU|KJUKYU|GOTRAN)_D_\d_C1)$");
            var d = HakushiPrintTests.Staff(0);
            // The layouts are read from HoteiPrn37.dll in the same directory as the application
            // assembly, so the test sees the layouts that the application uses.
            var dll = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "HoteiPrn37.dll"));
            // Each layout resource ends in ".LAYOUT", which is seven characters, so removing the
            // last 7 characters of "X.LAYOUT" gives the id "X".
            var ids = dll.GetManifestResourceNames().Where(n => n.EndsWith(".LAYOUT")).Select(n => n.Substring(0, n.Length - 7)).ToList();
            // Without this guard, a wrong path or a missing resource would leave the loop empty
            // and the test would pass without checking anything.
            Assert.True(ids.Count > 100);
            foreach (var id in ids)
            {
                // Only unconditioned items are rejected. An item whose Jyoken has a condition is
                // printed only after that judgement, so it may carry an internal field.
                var bad = new DrawClass(id, "HoteiPrn37.dll", d).DrawItems.Select(x => new OutRecClass(x))
                    .Where(o => !o.Jyoken.条件あり && internalItem.IsMatch(o.FieldName.ToString())).Select(o => o.FieldName.ToString());
                Assert.True(!bad.Any(), id + ": " + string.Join(" ", bad));
            }
            // The distinct values 4711 and 4712 in C1 and C2 would show up in the captured text if
            // an internal number were printed.
            var y = ReportPrintTests.Row(d, "YZRIUK1");
            y["C1"] = 4711; y["C2"] = 4712; y["C15"] = "譲渡　一郎";
            foreach (var id in new[] { "GENHYO_15", "GENHYO_20", "GENHYO_17_C", "YZRIUK" })
            {
                var pc = ReportPrintTests.Load(id, d);
                // YZRIUK takes an integer selection, while the other forms take a bool array whose
                // second entry is true only for GENHYO_15.
                if (id == "YZRIUK") pc.SetSelectedItems(1); else pc.SetSelectedItems(new[] { true, id == "GENHYO_15", false });
                pc.TargetFlags = 1;
                var printed = new List<string>();
                foreach (DrawClass dc in pc.DrawClasses)
                    dc.onInjiColor += (ref OutRecClass o) => { if (o.Text != null) printed.Add(o.FieldName + "=" + string.Join("/", o.Text)); };
                var doc = new HandDocument { PrintMode = PrintMode.Preview };
                doc.DrawClassList.AddRange(pc.DrawClasses);
                int pages;
                ReportPrintTests.Render(doc, out pages);
                // This check proves that rendering reached the person's name. Without it, the
                // DoesNotContain below could pass on an empty list.
                Assert.Contains(printed, p => p.EndsWith(id == "YZRIUK" ? "=譲渡　一郎" : "=山田太郎"));
                // A captured entry fails if its field matches the internal pattern, if its text
                // contains 内部, or if it ends with one of the four internal labels.
                Assert.DoesNotContain(printed, p => internalItem.IsMatch(p.Split('=')[0]) || Regex.IsMatch(p, "内部|=(社員番号|提出市町村番号|住民税の徴収|法人役員該当)$"));
            }
        }

        /// <summary>法定調書のPDF出力の退職所得の源泉徴収票（年分 7 以前、TAISYK_5）は、紙の TAISYK_2 と同じく画面の摘要（C80）を「摘要」の欄に、支払者の上に印字する。</summary>
        [Fact]
        public void Year7RetirementPdfPrintsTheRemarks()
        {
            var d = ReportPrintTests.NewData();
            d["X_NENBUN"].I = 7;
            var r = ReportPrintTests.Row(d, "TAISYK1");
            Table_TAISYK_0.DefaultValueSetProc(d);
            // C19 and C80 are set after DefaultValueSetProc has run on the data.
            r["C19"] = "山田　太郎"; r["C80"] = "TEKIYO TAISYK 2";
            // The drawn strings are joined with "|", so the assertion needs 摘要, the remark text
            // and 支払者 to be drawn next to each other and in that order.
            var drawn = string.Join("|", ReportPrintTests.Preview("TAISYK_5", d));
            Assert.Contains("|摘要|TEKIYO TAISYK 2|支払者|", drawn);
        }

        /// <summary>
        /// 給与・賞与の明細（KMESAI）: PrintKMESAI が 17～24 バイトの氏名にする 2 mm の 1.5 倍は、全角 12 字で 36 mm、半角 22 字で 33 mm。
        /// 氏名の欄（前は 28～62 mm の 34 mm で、総支給金額の欄に出た）はその大きさのまま収め、社員No. と総支給金額の欄に重ならない。
        /// </summary>
        [Fact]
        public void MonthlyDetailPrintsTheNamesItsClassSizesInsideTheNameBox()
        {
            // Both names fall in the 17–24 byte range: the first is 12 full-width characters (24
            // bytes) and the second is 22 ASCII characters (22 bytes).
            foreach (string name in new[] { "勘解由小路五十嵐左衛門尉", "ABCDEFGHIJKSHINNOSUKE1" })
            {
                var d = ReportPrintTests.NewData();
                var r = ReportPrintTests.Row(d, "KMESAI1");
                r["C11"] = "1234567890"; r["C14"] = name;
                var drawn = WithholdingSlipLayoutTests.Printed("KMESAI", d);
                var item = drawn.First(o => o.FieldName.ToString() == "KMESAI_D_1_C14");
                var no = drawn.First(o => o.FieldName.ToString() == "KMESAI_D_1_C11");
                // The name must start at or right of the right edge of the employee No. box and
                // end by 63 mm, while keeping the 2 mm font and 1.5 stretch.
                Assert.True(item.Font.Size == 2f && item.Stretch == 1.5f && item.Range.Left >= no.Range.Right && item.Range.Right <= 63f, item.ToString());
                // Overflowing is given a list holding only this item, so it checks just whether
                // the name fits its own rectangle.
                Assert.Empty(ComputedItemsPrintTests.Overflowing(new List<OutRecClass> { item }));
            }
        }

        /// <summary>
        /// 退職所得の源泉徴収票一覧表（TAISRN_1）の住所は、最長の 100 バイトのために 1 mm の 0.44 倍にしていたので短い住所も読めなかった。
        /// 20 バイトの住所は 1.5 mm 以上、横倍率 0.8 以上の1行で欄（28.4 mm）に印字する（最長は fit が欄に収める）。
        /// </summary>
        [Fact]
        public void RetirementListPrintsAShortAddressLegibly()
        {
            var d = ReportPrintTests.NewData();
            d["X_NENBUN"].I = 8;
            var r = ReportPrintTests.Row(d, "TAISYK1");
            // The address is 10 full-width characters, which is 20 bytes.
            r["C16"] = "札幌市中央区北一条西"; r["C31"] = 1000000m;
            var item = WithholdingSlipLayoutTests.Printed("TAISRN_1", d).Single(o => o.FieldName.ToString() == "TAISYK_D_1_C16");
            // Text.Length == 1 means the address stays on one line.
            Assert.True(item.Font.Size >= 1.5f && item.Stretch >= 0.8f && item.Text.Length == 1, item.ToString());
            Assert.Empty(ComputedItemsPrintTests.Overflowing(new List<OutRecClass> { item }));
        }

        /// <summary>
        /// 退職所得の源泉徴収票（1枚に4名、TAISYK_3/4/7/8）: PrintTAISYK が 55～66 バイトの住所（C16・C17）にする 2.6 × 1.15 は 66 バイトで 98.7 mm と票の幅（93 mm）より広いので、
        /// その大きさのまま 2 行（5.72 mm）に折り返す（行は 5.3 mm だったので fit が 0.94 倍に狭めた）。支払者の所在地の 2.5（66 バイトで 82.5 mm）も欄（79.41 mm だった）に収まる。4 名の欄とも、全角でも半角でも。
        /// </summary>
        [Fact]
        public void FourToAPageRetirementSlipsPrintTheAddressesAtTheClassSizesInsideTheirBoxes()
        {
            // full is 33 full-width characters (66 bytes). ascii repeats 20 characters four times
            // to get 80 and keeps the first 66, so both addresses are the 66-byte maximum.
            string full = "東京都千代田区丸の内一丁目二番三号丸の内中央ビル十二階一二三四五六", ascii = string.Concat(Enumerable.Repeat("1234567890ABCDEFGHIJ", 4)).Substring(0, 66);
            foreach (var id in new[] { "TAISYK_3", "TAISYK_4", "TAISYK_7", "TAISYK_8" })
            {
                var d = ReportPrintTests.NewData();
                // TAISYK_3 and TAISYK_4 are drawn with year 7 and TAISYK_7 and TAISYK_8 with year
                // 8.
                d["X_NENBUN"].I = id == "TAISYK_3" || id == "TAISYK_4" ? 7 : 8;
                var r = ReportPrintTests.Row(d, "TAISYK1");
                r["C16"] = full; r["C17"] = ascii;
                d["X_TYOSYUGIMUSYAADR"].S = ascii;
                var drawn = WithholdingSlipLayoutTests.Printed(id, d)
                    .Where(o => o.FieldName.要素３ == "16" || o.FieldName.要素３ == "17" || o.FieldName.ToString() == "X_TYOSYUGIMUSYAADR").ToList();
                // With four slips on a sheet, twelve items means three for each slip: C16, C17 and
                // the payer address.
                Assert.Equal(12, drawn.Count);
                // The payer address must keep 2.5 × 1 on one line. Each personal address must keep
                // 2.6 × 1.15 and wrap to exactly two lines.
                Assert.All(drawn, o => Assert.True(o.FieldName.ToString() == "X_TYOSYUGIMUSYAADR"
                    ? o.Font.Size == 2.5f && o.Stretch == 1f && o.Text.Length == 1 : o.Font.Size == 2.6f && o.Stretch == 1.15f && o.Text.Length == 2, id + " " + o));
                Assert.Empty(ComputedItemsPrintTests.Overflowing(drawn));
            }
        }

        /// <summary>
        /// 非居住者等の支払調書（新規、HIKYJU）: 画面の最長の 100 バイトの摘要は PrintHIKYJU が 48 バイトずつの行（2.8）に分け、三行が摘要の欄（61～199 mm、99.4～109.8 mm）に、
        /// 全角でも ASCII でも、ほかの項目に重ならずに出る（cond がなく一行のまま、CUPS の PDF で 61.0～201.0 mm に出て枠の右の線を越えた）。
        /// </summary>
        [Fact]
        public void NewNonResidentSlipPrintsTheLongRemarksInLinesInsideItsRow()
        {
            // full repeats 13 full-width characters four times and keeps 50 of them (100 bytes).
            // ascii is "LONDON 123" ten times (100 bytes).
            string full = string.Concat(Enumerable.Repeat("ロンドン支店勤務手当分割払", 4)).Substring(0, 50), ascii = string.Concat(Enumerable.Repeat("LONDON 123", 10));
            foreach (string remarks in new[] { full, ascii })
            {
                var d = ReportPrintTests.NewData();
                ReportPrintTests.Row(d, "HIKYJU1")["C61"] = remarks;
                var drawn = WithholdingSlipLayoutTests.Printed("HIKYJU", d);
                var item = drawn.Single(o => o.FieldName.ToString() == "HIKYJU_D_1_C61");
                // The range is exact: x from 61 to 199 mm (width 138) and y from 99.4 to 109.8 mm
                // (height 10.4). It holds three 2.8 lines.
                Assert.True(item.Text.Length == 3 && item.Font.Size == 2.8f && item.Range == new System.Drawing.RectangleF(61f, 99.4f, 138f, 10.4f), item.ToString());
                Assert.Empty(ComputedItemsPrintTests.Overflowing(new List<OutRecClass> { item }));
                // No other drawn item may overlap the remarks rectangle.
                Assert.DoesNotContain(drawn, o => o != item && o.Range.IntersectsWith(item.Range));
            }
            // This second check goes through the loaded print class instead of the drawn item
            // list. It uses the full-width remarks only.
            var cups = ReportPrintTests.NewData();
            ReportPrintTests.Row(cups, "HIKYJU1")["C61"] = full;
            var pc = ReportPrintTests.Load("HIKYJU", cups);
            pc.SetSelectedItems(new[] { true });
            // The last bound is 109.8 − 2.8 = 107.0, which is the lower edge of the row less one
            // 2.8 line.
            CorrectionMarksAndTotalsTests.PrintsInside(pc, full, 61f, 199f, 99.4f, 109.8f - 2.8f);
        }

        /// <summary>
        /// 支払調書の印刷クラスが大きさを決め、分け、埋める項目は、どのレイアウトでも判定（cond）を経て、その大きさで出る: 非居住者等（HIKYJU・HIFUDO と PDF出力の _2）の
        /// 短い住所は 3.0（レイアウトの 2.1 ではなく）、氏名は 2.8、28 バイトまでの備考は 2.6、HIFUDO の 48 バイトまでの摘要は 1.6 の 1.5 倍、100 バイトの摘要は 48 バイトずつの三行、
        /// 報酬（HOUSYU・HOUSYU_2）とあっせん（ASSENN_2）の 34 バイトまでの氏名は 3.0（レイアウトの 4 ではなく）、配当と報酬の一覧表（HITORN_1・HITORI）の年分 1 は「元」。
        /// </summary>
        [Fact]
        public void PaymentSlipsPrintTheItemsTheirClassesSizeAtThoseSizes()
        {
            // The remarks value is 100 ASCII bytes, the longest remarks value in the cases below.
            string remarks = string.Concat(Enumerable.Repeat("TEKIYO 123", 10));
            // Each case gives the layout, the data row, the column, the value and the expected
            // result. The result is written as "sizexstretch", "N lines" or the text "元".
            var cases = new[]
            {
                ("HIKYJU", "HIKYJU1", "C14", "OSAKA 1-1", "3x1"), ("HIKYJU", "HIKYJU1", "C62", "BIKO", "2.6x1"),
                ("HIFUDO", "HIFUDO1", "C14", "OSAKA 1-1", "3x1"), ("HIFUDO", "HIFUDO1", "C71", "TEKIYO", "1.6x1.5"), ("HIFUDO", "HIFUDO1", "C71", remarks, "3 lines"), ("HIFUDO", "HIFUDO1", "C72", "BIKO", "2.6x1"),
                ("HIKYJU_2", "HIKYJU1", "C15", "YAMADA TARO", "2.8x1"), ("HIKYJU_2", "HIKYJU1", "C61", remarks, "3 lines"), ("HIKYJU_2", "HIKYJU1", "C62", "BIKO", "2.6x1"),
                ("HIFUDO_2", "HIFUDO1", "C15", "YAMADA TARO", "2.8x1"), ("HIFUDO_2", "HIFUDO1", "C71", remarks, "3 lines"), ("HIFUDO_2", "HIFUDO1", "C72", "BIKO", "2.6x1"),
                ("HOUSYU", "HOUSYU1", "C15", "YAMADA TARO", "3x1"), ("HOUSYU_2", "HOUSYU1", "C15", "YAMADA TARO", "3x1"), ("ASSENN_2", "ASSENN1", "C15", "YAMADA TARO", "3x1"),
                ("HITORN_1", "HAITOU1", "X_NENBUN", "1", "元"), ("HITORI", "GOTRAN1", "X_NENBUN", "1", "元"),
            };
            foreach (var c in cases)
            {
                var d = ReportPrintTests.NewData();
                var r = ReportPrintTests.Row(d, c.Item2);
                // The year cases set X_NENBUN to 1 and leave the row columns untouched.
                if (c.Item3 == "X_NENBUN") d["X_NENBUN"].I = 1; else r[c.Item3] = c.Item4;
                // For HITORI, the row's C1 is copied from a new KJUKYU1 row and an amount is put
                // in C309, the same setup used later for HITORI.
                if (c.Item1 == "HITORI") { r["C1"] = ReportPrintTests.Row(d, "KJUKYU1")["C1"]; r["C309"] = 1000m; }
                var item = WithholdingSlipLayoutTests.Printed(c.Item1, d, c.Item1 == "HITORI" ? new[] { true } : new bool[0])
                    .First(o => o.FieldName.ToString() == c.Item3 || o.FieldName.ToString().EndsWith("_" + c.Item3));
                // The result is formatted like the expected value. For example, size 3f with
                // stretch 1f prints as "3x1", and size 1.6 with stretch 1.5 prints as "1.6x1.5".
                string got = c.Item5 == "元" ? item.Text[0] : c.Item5.EndsWith("lines") ? item.Text.Length + " lines" : item.Font.Size + "x" + item.Stretch;
                Assert.True(got == c.Item5, c.Item1 + " " + c.Item3 + ": " + item);
            }
        }

        /// <summary>
        /// 支払調書（新規・訂正・PDF出力）と報酬・配当の一覧表の文字の欄は、画面が受け付ける最長の値（摘要 100 バイト、細目・内容・種類・備考 40 バイト、物件の種類・区分・細目 20 バイト、
        /// 報酬の支払の区分 21・種類・名称 40・納付書区分 59 バイト）を、全角でも ASCII でも欄に収める（前は摘要が 1 行のまま 138～150 mm、細目・内容が 29～48 mm の欄に 52～60 mm で出た）。
        /// 紙の調書は fit で、PDF出力（_2）は最長の値が入る文字の大きさで。
        /// </summary>
        [Fact]
        public void PaymentSlipsPrintTheLongestScreenValuesInsideTheirBoxes()
        {
            // Each table maps to groups of the form "bytes:columns", separated by '|'. For example
            // "40:C22 C24|100:C42" fills C22 and C24 with 40 bytes and C42 with 100 bytes.
            var longest = new Dictionary<string, string>
            {
                ["HIKYJU1"] = "40:C22 C23 C32 C33 C42 C43 C52 C53 C62 C122 C123 C132 C133 C142 C143 C152 C153 C162|100:C61 C161",
                ["HIFUDO1"] = "40:C23 C24 C33 C34 C43 C44 C53 C54 C63 C64 C72 C123 C124 C133 C134 C143 C144 C153 C154 C163 C164 C172|100:C71 C171",
                ["HAITOU1"] = "40:C22 C24 C122 C124|100:C42 C142",
                ["HOUSYU1"] = "40:C112 C113 C122 C123 C132 C133 C142 C143 C152 C153 C162 C163 C211 C212 C221 C222 C231 C232 C241 C242 C251 C252 C261 C262|100:C171 C271",
                ["SIYORY1"] = "40:C24 C34 C44 C54 C64 C124 C134 C144 C154 C164|100:C70 C170",
                ["YZRIUK1"] = "20:C21 C23 C24 C41 C43 C44 C61 C63 C64 C121 C123 C124 C141 C143 C144 C161 C163 C164|100:C80 C180",
                ["ASSENN1"] = "20:C21 C31 C41 C51|100:C60 C160",
                ["GOTRAN1"] = "21:C304|40:C305 C307|59:C306|20:C308",
            };
            var bad = new List<string>();
            foreach (var id in new[] { "HIKYJU", "HIKYJU_1", "HIKYJU_2", "HIFUDO", "HIFUDO_1", "HIFUDO_2", "HAITOU", "HAITOU_1", "HAITOU_2", "HITORN_1", "HOUSYU", "HOUSYU_1", "HOUSYU_2",
                "SIYORY", "SIYORY_1", "SIYORY_2", "YZRIUK", "YZRIUK_1", "YZRIUK_2", "ASSENN", "ASSENN_1", "ASSENN_2", "HITORI" })
                foreach (bool ascii in new[] { false, true })
                {
                    // HITORI reads GOTRAN1 and HITORN_1 reads HAITOU1. Every other id uses the
                    // text before '_' plus "1", so "HIKYJU_2" gives "HIKYJU1".
                    string table = id == "HITORI" ? "GOTRAN1" : id == "HITORN_1" ? "HAITOU1" : id.Split('_')[0] + "1";
                    var d = ReportPrintTests.NewData();
                    var r = ReportPrintTests.Row(d, table);
                    var filled = new HashSet<string>();
                    foreach (var group in longest[table].Split('|'))
                    {
                        int bytes = int.Parse(group.Split(':')[0]);
                        foreach (var col in group.Split(':')[1].Split(' '))
                        {
                            // ASCII values are cut from 100 repeated characters. Full-width values
                            // take bytes/2 characters and add "1" when the byte count is odd, so
                            // 21 bytes becomes 10 full-width characters plus "1", and 59 bytes
                            // becomes 29 plus "1".
                            r[col] = ascii ? string.Concat(Enumerable.Repeat("1-2 ABCDE ", 10)).Substring(0, bytes) : string.Concat(Enumerable.Repeat("東京都千代田区丸の内中央", 5)).Substring(0, bytes / 2) + (bytes % 2 == 1 ? "1" : "");
                            filled.Add(col);
                        }
                    }
                    if (id == "HITORI") { r["C1"] = ReportPrintTests.Row(d, "KJUKYU1")["C1"]; r["C309"] = 1000m; }
                    // Only items that have a real body, belong to this table and are drawn from a
                    // filled column are checked.
                    var drawn = WithholdingSlipLayoutTests.Printed(id, d, id == "HITORI" ? new[] { true } : new bool[0])
                        .Where(o => !o.Jyoken.実体なし && o.FieldName.タグ名 + "1" == table && filled.Contains("C" + o.FieldName.要素３)).ToList();
                    // This guard stops a layout from passing just because none of its filled items
                    // were drawn.
                    Assert.True(drawn.Count > 0, id);
                    // Failures are collected over every layout and both character kinds, so one
                    // run reports all overflowing boxes together.
                    bad.AddRange(ComputedItemsPrintTests.Overflowing(drawn).Select(o => id + ": " + o));
                }
            Assert.True(bad.Count == 0, string.Join("\n", bad));
        }
    }
}
