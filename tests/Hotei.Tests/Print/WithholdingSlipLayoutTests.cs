/*
 * Layout tests for withholding slips and related forms, checking that values computed by the print
 * classes reach each person's items and stay inside their boxes. The Printed overloads form a
 * chain: form ID and data → Load and person selection → the print class with TargetFlags 1 → its
 * draw classes rendered in a preview document. Along the way they collect every drawn item that
 * has non-empty text. The tests inspect those items directly, measure them with
 * ComputedItemsPrintTests.Overflowing or with GDI+, or print to a PDF and read word positions with
 * pdftotext -bbox. One test changes the shared ConfigManager print option and restores the saved
 * values in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Hotei37.PDF;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>源泉徴収票の各レイアウト（2名分・1名分・PDF出力）: 印刷クラス（PrintGENHYO）の判定が届く項目を、一人ごとに印字する。</summary>
    public class WithholdingSlipLayoutTests
    {
        /// <summary>白紙印刷のように社員を選んで描き、描いた項目（要素３=文字）と描いた時の項目を返す</summary>
        internal static List<OutRecClass> Printed(string id, DataManager d, params bool[] chosen)
        {
            // With no flags the int overload selects one person; otherwise each bool selects the
            // person at that position, e.g. true, true, false prints the first two.
            var pc = ReportPrintTests.Load(id, d);
            if (chosen.Length == 0) pc.SetSelectedItems(1); else pc.SetSelectedItems(chosen);
            return Printed(pc);
        }

        /// <summary>印刷クラス pc の提出用を描き、描いた時の項目を返す</summary>
        internal static List<OutRecClass> Printed(PrintClass pc)
        {
            // Set before drawing so that the copy picked by flag 1 is drawn.
            pc.TargetFlags = 1;
            return Printed(pc.DrawClasses.Cast<DrawClass>().ToArray());
        }

        /// <summary>印字クラスを描き、描いた項目（要素３=文字）と描いた時の項目を返す</summary>
        static List<OutRecClass> Printed(params DrawClass[] draws)
        {
            var printed = new List<OutRecClass>();
            foreach (DrawClass dc in draws)
                dc.onInjiColor += (ref OutRecClass o) => { if (o.IsTextCode && o.Text != null && o.Text.Any(t => t != "")) printed.Add(o); };
            // Preview mode, so nothing is sent to a printer.
            var doc = new HandDocument { PrintMode = PrintMode.Preview };
            doc.DrawClassList.AddRange(draws);
            int pages;
            ReportPrintTests.Render(doc, out pages);
            return printed;
        }

        /// <summary>
        /// Multi-line items become one string joined by "/", which makes them easy to compare.
        /// </summary>
        static string Text(OutRecClass o) => string.Join("/", o.Text);

        /// <summary>
        /// 所得金額調整控除額 110,000 と配偶者・扶養親族の氏名を入れた二人を 2名分（GENHYO_14・GENHYO_16・GENHYO_16_H）で印刷すると、
        /// どちらの人の欄にもその人の控除額と氏名が出る。法定調書のPDF出力（GENHYO_15_PDF）も同じ。
        /// </summary>
        [Fact]
        public void PairAndPdfSlipsPrintEachPersonsNamesAndIncomeAdjustment()
        {
            var d = HakushiPrintTests.Staff(0);
            var pay = d.T.Tables["KOBETU6"].Select("", "VIEWIDX");
            string[] cols = { "C1194", "C1198", "C1202", "C1206", "C1210", "C1214", "C1218", "C1222", "C1226" };
            for (int i = 0; i < pay.Length; i++)
            {
                // Person 1 gets 110,000 and person 2 gets 220,000, so each box must show its own
                // person's amount.
                pay[i]["C1315"] = 110000m * (i + 1);
                foreach (var c in cols) pay[i][c] = "NAME" + c + "P" + i;
            }
            // Substring(1) drops the leading "C" to match the item's 要素３. For person 0 this gives
            // "1194=NAMEC1194P0" and so on, plus "1315=110,000".
            Func<int, string[]> expected = i => cols.Select(c => c.Substring(1) + "=NAME" + c + "P" + i).Concat(new[] { "1315=" + (110000m * (i + 1)).ToString("#,0") }).ToArray();
            foreach (var id in new[] { "GENHYO_14", "GENHYO_16", "GENHYO_16_H", "GENHYO_15_PDF" })
            {
                bool pdf = id.EndsWith("_PDF");
                // The PDF form uses the default one-person selection; the others select the first
                // two people.
                var printed = (pdf ? Printed(id, d) : Printed(id, d, true, true, false)).Select(o => o.FieldName.要素３ + "=" + Text(o)).ToList();
                // The PDF form prints only person 0, so only person 0's items are expected for it.
                foreach (var item in expected(0).Concat(pdf ? new string[0] : expected(1)))
                    Assert.True(printed.Contains(item), id + " " + item);
            }
        }

        /// <summary>
        /// 一人だけで印刷する源泉徴収票（GENHYO_14_H・GENHYO_15_H・GENHYO_20、摘要の続きの GENHYO_21）の摘要は、2名分と同じく印刷クラスが
        /// 摘要1～4・5人目以降の扶養親族・退職の行をつないだもの。2名分の摘要欄は、つないだ摘要1～4の四行を欄の中に収める。
        /// </summary>
        [Fact]
        public void SingleSlipsJoinTheRemarksAndThePairsBoxHoldsThem()
        {
            var d = HakushiPrintTests.Staff(0);
            string[] lines = { "KATO MICHIKO(同配)", "普通徴収", "(1)KATO GO", "(2)KATO ROKU", "(5)KATO SHICHI", "(6)KATO HACHI", "(退)前職 1,200,000円", "(退)KATO KYU", "(退)KATO JU" };
            string[] cols = { "C1119", "C1120", "C1121", "C1122", "C1175", "C1176", "C1317", "C1318", "C1319" };
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows)
            {
                // One line per remarks column, nine in all, filled the same for every person.
                for (int i = 0; i < cols.Length; i++) r[cols[i]] = lines[i];
                r["C1062"] = 0;    // 税務署提出なし: プレビューに GENHYO_21（摘要の続き）も出る
            }
            // The print class is expected to join the columns in this order, with NewLine between
            // them.
            string joined = string.Join(Environment.NewLine, lines);
            foreach (var id in new[] { "GENHYO_14_H", "GENHYO_15_H", "GENHYO_20" })
                Assert.Equal(new[] { joined }, Printed(id, d, true, false, false).Where(o => o.FieldName.要素３ == "1119").Select(Text).ToArray());
            var preview = ReportPrintTests.Document("GENHYO_20", d);
            // The preview must contain GENHYO_20 followed by its continuation GENHYO_21, in that
            // order.
            Assert.Equal(new[] { "GENHYO_20", "GENHYO_21" }, preview.DrawClassList.Cast<DrawClass>().Select(c => c.ID).ToArray());
            var drawn = new List<string>();
            foreach (DrawClass dc in preview.DrawClassList)
                dc.onInjiColor += (ref OutRecClass o) => { if (o.FieldName.要素３ == "1119") drawn.Add(Text(o)); };
            int pages;
            ReportPrintTests.Render(preview, out pages);
            // Both draw classes draw the same joined remarks.
            Assert.Equal(new[] { joined, joined }, drawn);

            // 2名分（GENHYO_14・GENHYO_15・GENHYO_16・GENHYO_16_H）: 印刷クラスの文字の大きさ（四行まで 2.9）で、エンジンと同じく描くと（ミリの World 単位の文字、
            // 行の高さは整数ミリに丸まる）、欄の幅に折り返しても三行・四行が欄の高さに収まる
            foreach (int count in new[] { 3, 4 })
            foreach (var id in new[] { "GENHYO_14", "GENHYO_15", "GENHYO_16", "GENHYO_16_H" })
            {
                foreach (DataRow r in d.T.Tables["KOBETU6"].Rows)
                    for (int i = 0; i < cols.Length; i++) r[cols[i]] = i < count ? lines[i] : "";
                var boxes = Printed(id, d, true, true, false).Where(o => o.FieldName.要素３ == "1119").ToList();
                // Two people are selected, so two remarks boxes must be drawn.
                Assert.Equal(2, boxes.Count);
                using (var bmp = new Bitmap(10, 10))
                using (var g = Graphics.FromImage(bmp))
                {
                    // 600 / 25.4 device units per world unit makes one world unit a millimetre at
                    // 600 dpi, matching the millimetre font created below.
                    g.ScaleTransform(600 / 25.4f, 600 / 25.4f);
                    foreach (var o in boxes)
                        using (var font = new Font(o.Font.FontFamily, o.Font.Size, o.Font.Style, GraphicsUnit.World))
                        {
                            // The layout width is the box width divided by the stretch, since
                            // stretched text is narrower by that factor; e.g. a 40 mm box at 0.8
                            // wraps at 50 mm. A zero stretch is taken as 1, and the height of 1000
                            // leaves the wrap unbounded.
                            var size = g.MeasureString(Text(o), font, new SizeF(o.Range.Width / (o.Stretch > 0 ? o.Stretch : 1f), 1000));
                            Assert.True(size.Height <= o.Range.Height, id + " " + count + " lines: " + size.Height + " mm in a box of " + o.Range);
                        }
                }
            }
        }

        /// <summary>
        /// 欄外: 法定調書のPDF出力 の 欄外 の文字（PRINT_T_0_PDFRANGAI_STRING、欄外印刷 PRINT_T_0_PDFRANGAI = 0）は源泉徴収票の PDF（GENHYO_15_PDF）に出る。
        /// 改正前の欄外の文字（印字設定、年分 7 以前で配偶者の改正前の該当がある人）は、2名分（GENHYO_14・GENHYO_15・GENHYO_16・GENHYO_16_H）の二人ともに出る。
        /// </summary>
        [Fact]
        public void PdfAndEachPersonOfAPairCarryTheMarginText()
        {
            var d = HakushiPrintTests.Staff(0);
            // PRINT35 = 0 turns margin printing on, and PRINT34 holds the text expected in the
            // PDF.
            d[HoteiUtility.PRINT35].I = 0;
            d[HoteiUtility.PRINT34].S = "RANGAI TEST V7";
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            var pc = ReportPrintTests.Load("GENHYO_15_PDF", d);
            pc.SetSelectedItems(1);
            pc.TargetFlags = 1;
            // Colour is turned off on every draw class before the PDF is written.
            foreach (DrawClass dc in pc.DrawClasses) dc.IsColor = false;
            // Writes the PDF with no security level and an empty password.
            new ToPdf(pc.DrawClasses.Cast<DrawClass>().ToList()).Output(path, PdfDocumentSecurityLevel.None, "");
            // pdftotext writes the text to standard output ("-"), which is redirected here.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + path + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // The output is read before WaitForExit so that a full pipe cannot block the child
            // process.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            File.Delete(path);
            Assert.Contains("RANGAI TEST V7", text);

            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            // Both option values are saved so that finally can restore whatever they held before.
            string saved = option.KaiseimaeString;
            int savedKaiseimae = option.Kaiseimae;
            try
            {
                option.Kaiseimae = 0;
                option.KaiseimaeString = "KAISEIMAE NOTE";
                // These two columns, with year 7 or earlier, are the condition under which the
                // pre-revision margin text prints.
                foreach (DataRow r in d.T.Tables["KOBETU5"].Rows) r["C1051"] = 1;
                foreach (DataRow r in d.T.Tables["KOBETU2"].Rows) r["C1925"] = 1;
                foreach (var id in new[] { "GENHYO_14", "GENHYO_15", "GENHYO_16", "GENHYO_16_H" })
                    Assert.True(Printed(id, d, true, true, false).Count(o => o.FieldName.ToString() == "PRINT_RANGAI" && Text(o) == "KAISEIMAE NOTE") == 2, id);
            }
            finally
            {
                option.KaiseimaeString = saved;
                option.Kaiseimae = savedKaiseimae;
            }
        }

        /// <summary>白紙A5印刷の給与支払報告書（個人別明細書・A5、GENHYO_17）は A4 の個人別明細書（GENHYO_16/16_H）と同じく 年分 + 1 を印字する（年分の行に cond がなく、PrintGENHYO_A5 の判定が回らなかった）。</summary>
        [Fact]
        public void A5PersonalStatementPrintsTheNextYear()
        {
            var d = HakushiPrintTests.Staff(0);
            d["X_NENBUN"].I = 7;
            // Year 7 must print as "8" on the A5 personal statement.
            Assert.Equal(new[] { "8" }, Printed("GENHYO_17_C", d, true, false, false).Where(o => o.FieldName.ToString() == "X_NENBUN").Select(Text).ToArray());
        }

        /// <summary>
        /// 画面が受ける最も長い氏名・住所（全角で 社員の氏名・フリガナ・扶養親族の氏名 40 バイト、住所 100、支払者の名称 80、所在地 120）は、印刷クラスが大きさを決めない長さでも
        /// 源泉徴収票の各レイアウトの欄に収まる（fit の欄は狭め、折り返して）。A5 の源泉徴収票（GENHYO_18）を CUPS の PDF に印刷すると、100 バイトの住所は全角でも数字でも一行のまま欄（42～137.5 mm）の中にある
        /// （fit のない 2.6 では 172 mm まで、用紙の外に出た。Mono の印刷が文字を 1 ミリずつ送っていたときは、数字 100 字が 142 mm まで出た）。
        /// </summary>
        [Fact]
        public void LongestNamesAndAddressesStayInTheirBoxes()
        {
            var d = HakushiPrintTests.Staff(0);
            // full(n) takes the first n of 68 full-width characters (a 17-character address
            // repeated 4 times), i.e. 2n bytes; full(60) is 120 bytes.
            Func<int, string> full = n => string.Concat(Enumerable.Repeat("東京都千代田区丸の内一丁目二番三号", 4)).Substring(0, n);
            d["X_TYOSYUGIMUSYAADR"].S = full(60);
            d["X_TYOSYUGIMUSYANM"].S = full(40);
            // Name and furigana get 20 characters (40 bytes), the address 50 (100 bytes).
            foreach (DataRow r in d.T.Tables["KSYAIN1"].Rows) { r["C13"] = r["C14"] = full(20); r["C18"] = full(50); }
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows)
                foreach (var c in new[] { "C1194", "C1198", "C1202", "C1206", "C1210", "C1214", "C1218", "C1222", "C1226" }) r[c] = full(20);
            string[] ids = { "GENHYO_14", "GENHYO_15", "GENHYO_16", "GENHYO_16_H", "GENHYO_14_H", "GENHYO_15_H", "GENHYO_20", "GENHYO_17_C", "GENHYO_18", "GENHYO_19", "GENHYO_15_PDF" };
            for (int i = 0; i < ids.Length; i++)     // 2名分は二人、ほかは一人
                Assert.Empty(ComputedItemsPrintTests.Overflowing((i < 10 ? Printed(ids[i], d, true, i < 4, false) : Printed(ids[i], d)).Where(o => o.FieldName.ToString() != "").ToList()));

            // The same 100-byte limit is tried as 50 full-width characters and as 100 digits.
            foreach (string address in new[] { full(50), string.Concat(Enumerable.Repeat("1234567890", 10)) })
            {
                foreach (DataRow r in d.T.Tables["KSYAIN1"].Rows) r["C18"] = address;
                var pc = ReportPrintTests.Load("GENHYO_18", d);
                pc.SetSelectedItems(new[] { true, false, false });
                pc.TargetFlags = 1;
                // Printed in A5 mode, as GENHYO_18 is an A5 form.
                var doc = new HandDocument { PrintMode = PrintMode.A5 };
                doc.DrawClassList.AddRange(pc.DrawClasses);
                // The helper prints the document and runs pdftotext -bbox on the result, with the
                // PDF path replacing {0}.
                string bbox = ReportPrintTests.Printed(() => doc.Print(), 1, "pdftotext -bbox {0} -")[0];
                // Only words longer than 40 characters taken from the address are kept, so the
                // check concerns the address line alone.
                var line = ComputedItemsPrintTests.Words(bbox).Where(w => w.t.Length > 40 && address.Contains(w.t)).ToList();
                string seen = string.Join(" ", line.Select(w => w.t + "@" + w.x0 + "-" + w.x1));
                // A single word equal to the whole address means it stayed on one line, and its x0
                // and x1 must lie within the box.
                Assert.True(line.Count == 1 && line[0].t == address && line[0].x0 > 41.5f && line[0].x1 <= 137.5f, seen);
            }
        }

        /// <summary>
        /// 摘要の前職分（前職の住所 KOBE 1-1、支払者の名称なし）: 印刷クラスがつなぐ三行（C1121 は空の名称と全角の空白）を CUPS の PDF に印刷すると、
        /// GENHYO_15 の摘要の欄（79.99～96.84 mm）に三行とも順に出る（空白だけの行があると一行目が欄の 6.6 mm 上に出て、三行目が出なかった）。
        /// </summary>
        [Fact]
        public void RemarksWithABlankLinePrintEveryLineInsideTheirBox()
        {
            var d = HakushiPrintTests.Staff(0);
            // C1121 holds only a full-width space, the blank line the remarks must print around.
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows) { r["C1120"] = "(前職分)　KOBE 1-1"; r["C1121"] = "　"; r["C1122"] = "支払金額　500,000円　徴収税額　10,000円　社会保険料等　0円"; }
            var pc = ReportPrintTests.Load("GENHYO_15", d);
            pc.SetSelectedItems(new[] { true, true, false });     // 2名分: 摘要の欄は 79.99・197.99 mm から 16.85 mm
            pc.TargetFlags = 1;
            var doc = new HandDocument();
            doc.DrawClassList.AddRange(pc.DrawClasses);
            var words = ComputedItemsPrintTests.Words(ReportPrintTests.Printed(() => doc.Print(), 1, "pdftotext -bbox {0} -")[0]);
            // Gives the y positions of the two marker texts, sorted, one for each of the two
            // people.
            var tops = new[] { "前職分", "500,000" }.Select(t => words.Where(w => w.t.Contains(t)).Select(w => w.y).OrderBy(y => y).ToArray()).ToArray();
            string seen = string.Join(" ", words.Where(w => w.y > 70 && w.y < 100).Select(w => w.t + "@" + w.x0 + "-" + w.x1 + "," + w.y));
            // For each person the marker's top must start inside that person's box and at least
            // 2.9 mm (the line height) above its bottom. The first person's "前職分" must also lie
            // above its "500,000".
            Assert.True(tops.All(t => t.Length == 2 && t[0] >= 79.99f && t[0] <= 96.84f - 2.9f && t[1] >= 197.99f && t[1] <= 214.84f - 2.9f) && tops[0][0] < tops[1][0], seen);
        }

        /// <summary>
        /// 令和元年分（年分 1）: 印刷クラスが年分を「元」にする源泉徴収票（一人ずつの GENHYO_14_H・15・15_H・20・21、A5 の 18・19、訂正の 14_Teisei・18_Teisei、PDF の 15_PDF）、
        /// 納付管理表（NKANRI・NKANRI_1）、年末調整一覧表（NENNRN_2）、納付届出書（NENNTU）は「元」を「令和」と同じ行に出す（年分に cond がなく「1」のままだったか、
        /// PrintGENHYO が「元」を置く 9.75 mm が「令和」の行から 5～10 mm 上だった）。受給者交付用の GENHYO_20 は令和7年分を 7 のまま出す（個人別明細書の 8 ではない）。
        /// </summary>
        [Fact]
        public void FirstEraYearPrintsGanBesideReiwa()
        {
            var d = HakushiPrintTests.Staff(0);
            // Twelve month rows and two more rows give the filing forms something to draw.
            d.CreateInitDBRows("NIPPAN1", 12);     // 納付管理表の月と半期
            d.CreateInitDBRows("NNOTOK1", 2);
            d["X_NENBUN"].I = 1;
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows) r["C1062"] = 0;     // 源泉徴収票のプレビュー（GENHYO_20）に摘要の続き（GENHYO_21）も出る
            // The A5 correction draw class is built directly for the first employee by view index,
            // with flag 1.
            var teisei = new Hand.Fendevio.Hotei37.PrintGENHYO_A5.DrawGENHYO_A5_Teisei("GENHYO_18_Teisei", "HoteiPrn37.dll", d) { ViewIndex = (int)d.T.Tables["KSYAIN1"].Select("", "VIEWIDX")[0]["C1"], TargetFlags = 1 };
            // The vertical centre of an item, used to compare "元" with "令和".
            Func<OutRecClass, float> middle = o => o.Range.Y + o.Range.Height / 2;
            foreach (var id in new[] { "GENHYO_14_H", "GENHYO_15", "GENHYO_15_H", "GENHYO_15_PDF", "GENHYO_14_Teisei", "GENHYO_18", "GENHYO_19", "GENHYO_20", "GENHYO_18_Teisei", "NKANRI", "NKANRI_1", "NENNRN_2", "NENNTU" })
            {
                // GENHYO_20 is drawn through its document, so GENHYO_21 is included. The A5
                // correction uses the class built above. The other GENHYO forms select the first
                // person, and both people for GENHYO_15; everything else uses the default
                // selection.
                var drawn = id == "GENHYO_20" ? Printed(ReportPrintTests.Document(id, d).DrawClassList.Cast<DrawClass>().ToArray())
                    : id == "GENHYO_18_Teisei" ? Printed(teisei) : Printed(id, d, id.StartsWith("GENHYO") && !id.EndsWith("Teisei") ? new[] { true, id == "GENHYO_15", false } : new bool[0]);
                var years = drawn.Where(o => o.FieldName.ToString() == "X_NENBUN").ToList();
                var reiwa = drawn.Where(o => Text(o) == "令和").ToList();
                // There must be at least one year item and exactly one "令和" item per year item;
                // they are paired by drawing order.
                Assert.True(years.Count > 0 && years.Count == reiwa.Count, id);
                for (int i = 0; i < years.Count; i++)
                    Assert.True(Text(years[i]) == "元" && Math.Abs(middle(years[i]) - middle(reiwa[i])) <= 0.25f, id + " " + years[i] + " / " + reiwa[i]);
            }
            d["X_NENBUN"].I = 7;
            // With year 7 the copy for the recipient prints 7, not the following year.
            Assert.Equal(new[] { "7" }, Printed("GENHYO_20", d).Where(o => o.FieldName.ToString() == "X_NENBUN").Select(Text).ToArray());
        }

        /// <summary>
        /// 画面が受ける最も長い値（全角）は、印刷クラスが大きさを決めない項目でも欄に収まる: 源泉徴収票の○の欄（個別入力の文字のセル 40 バイト、C1071…C1312）、
        /// 前回提出分（訂正）の人数・○の欄（40 バイト）、A5 の所属（40）、扶養控除等申告書の D欄の元号（40）、基礎控除申告書の源泉控除対象配偶者（40）、
        /// 年末調整一覧表の所属（40）・役職名（30）と PrintNENNRN が 16 バイトずつ三行に分ける 40 バイトの氏名、納付届出書の所属・役職名
        /// （GENHYO_14 の○は 10.9 mm の欄に 60 mm、NENNRN_2 の氏名三行は 5.6 mm の行に 8.6 mm だった）。
        /// 摘要の九行（110 バイトの前職分の行）も: A5 の源泉徴収票・訂正（GENHYO_17～19、18_Teisei）は 16 mm の欄に 16.83 mm、2名分（GENHYO_14・15・16）は 16.5 mm の欄に 16.83 mm だった。
        /// </summary>
        [Fact]
        public void LongestUnsizedValuesStayInTheirBoxes()
        {
            var d = HakushiPrintTests.Staff(0);
            Func<int, string> full = n => string.Concat(Enumerable.Repeat("東京都千代田区丸の内一丁目二番三号", 4)).Substring(0, n);
            string[] tekiyo = { "C1119", "C1120", "C1121", "C1122", "C1175", "C1176", "C1317", "C1318", "C1319" }, teiseiTekiyo = { "C1258", "C1259", "C1260", "C1261", "C1325", "C1326", "C1464", "C1465", "C1466" };
            foreach (DataRow r in d.T.Tables["KSYAIN1"].Rows) { r["C12"] = r["C14"] = full(20); r["C15"] = full(15); }
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows)
            {
                foreach (var c in new[] { 1071, 1073, 1075, 1095, 1096, 1097, 1098, 1099, 1102, 1103, 1104, 1105, 1106, 1107, 1312 }) r["C" + c] = full(20);
                r["C1062"] = 0;
                foreach (var c in tekiyo) r[c] = full(c == "C1120" ? 55 : 40);     // 前職分の行は「(前職分)　」と前職の住所 100 バイトで 110 バイト
            }
            foreach (DataRow r in d.T.Tables["KOBETU7"].Rows)
            {
                foreach (var c in new[] { 1203, 1204, 1211, 1213, 1215, 1217, 1218, 1219, 1220, 1221, 1222, 1223, 1224, 1225 }) r["C" + c] = full(20);
                // The correction's remarks columns are filled the same way, with C1259 as the long
                // line.
                foreach (var c in teiseiTekiyo) r[c] = full(c == "C1259" ? 55 : 40);
            }
            foreach (DataRow r in d.T.Tables["KOBETU2"].Rows) { r["C1742"] = "山田　一"; r["C2171"] = full(20); }
            // Three dependant rows, each with a 40-byte value in C1938.
            d.CreateInitDBRows("KOBETU8", 3);
            foreach (DataRow r in d.T.Tables["KOBETU8"].Rows) r["C1938"] = full(20);
            var teisei = new Hand.Fendevio.Hotei37.PrintGENHYO_A5.DrawGENHYO_A5_Teisei("GENHYO_18_Teisei", "HoteiPrn37.dll", d) { ViewIndex = (int)d.T.Tables["KSYAIN1"].Select("", "VIEWIDX")[0]["C1"], TargetFlags = 1 };
            // The GENHYO_20 preview classes and the A5 correction class are drawn in one pass.
            var drawn = Printed(ReportPrintTests.Document("GENHYO_20", d).DrawClassList.Cast<DrawClass>().Concat(new[] { teisei }).ToArray());
            foreach (var id in new[] { "GENHYO_14", "GENHYO_15", "GENHYO_16", "GENHYO_16_H", "GENHYO_14_H", "GENHYO_15_H", "GENHYO_17_C", "GENHYO_18", "GENHYO_19" })
                drawn.AddRange(Printed(id, d, true, id == "GENHYO_14" || id == "GENHYO_15" || id.StartsWith("GENHYO_16"), false));     // 2名分は二人
            foreach (var id in new[] { "GENHYO_14_Teisei", "SHUYOU", "SKISOH", "NENNRN_2", "NENNTU" })
                drawn.AddRange(Printed(id, d));
            // The remarks Text is replaced in place on the drawn items, so Overflowing measures
            // one string per line.
            foreach (var o in drawn.Where(o => o.FieldName.要素３ == "1119" || o.FieldName.要素３ == "1258")) o.Text = o.Text.SelectMany(t => t.Split('\n')).ToArray();     // 摘要は行ごとに測る
            Assert.Empty(ComputedItemsPrintTests.Overflowing(drawn.Where(o => o.FieldName.ToString() != "").ToList()));
            // 40 bytes split 16 + 16 + 8 gives three lines for each of the three people on
            // NENNRN_2.
            Assert.Equal(3, drawn.Count(o => o.FieldName.ToString() == "KSYAIN_D_1_C14" && o.Text.Length == 3));      // NENNRN_2 の三人とも三行
        }

        /// <summary>
        /// 印刷クラスが長さで決める大きさは、その大きさのまま欄の中に出る: 2名分の源泉徴収票・個人別明細書（GENHYO_14・GENHYO_16・GENHYO_16_H）の二人とも、
        /// 24 バイトの氏名と扶養親族の氏名は 2.4 × 1.25（36 mm。氏名の欄は 33 mm、扶養親族の欄は 27 mm・30.5 mm だった）、A5 の源泉徴収票（GENHYO_18）の
        /// 70 バイトの支払者の住所は 3（105 mm。欄は 100.5 mm だった）。大きさを決めない 20 バイトのフリガナ・住所・提出市町村は 1.5 × 0.8 以上で出る（提出市町村は 1.4 だった）。
        /// </summary>
        [Fact]
        public void ClassSizedNamesKeepTheirSizeInsideTheirBoxes()
        {
            var d = HakushiPrintTests.Staff(0);
            // The name is 12 full-width characters (24 bytes); the other value is 20 half-width
            // letters.
            string name = "山田山田山田山田山田山田", other = "ABCDEFGHIJKLMNOPQRST";
            // 35 full-width characters, 70 bytes.
            d["X_TYOSYUGIMUSYAADR"].S = string.Concat(Enumerable.Repeat("東京都千代田区丸の内", 4)).Substring(0, 35);
            foreach (DataRow r in d.T.Tables["KSYAIN1"].Rows) { r["C14"] = name; r["C13"] = r["C18"] = r["C19"] = other; }
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows)
                foreach (var c in new[] { "C1194", "C1198", "C1202", "C1206", "C1210", "C1214", "C1218", "C1222", "C1226" }) r[c] = name;
            foreach (var id in new[] { "GENHYO_14", "GENHYO_16", "GENHYO_16_H", "GENHYO_18" })
            {
                // The pair forms print two people and GENHYO_18 prints one.
                var drawn = Printed(id, d, true, id != "GENHYO_18", false).Where(o => o.FieldName.ToString() != "").ToList();
                Assert.Empty(ComputedItemsPrintTests.Overflowing(drawn));
                // Ten name items per person (C14 and the nine dependant columns): 20 on a pair
                // form, 10 on GENHYO_18.
                Assert.Equal(id == "GENHYO_18" ? 10 : 20, drawn.Count(o => Text(o) == name && o.Font.Size == 2.4f && o.Stretch == 1.25f));
                // One payer address per person, at size 3 and stretch 1.
                Assert.Equal(id == "GENHYO_18" ? 1 : 2, drawn.Count(o => o.FieldName.ToString() == "X_TYOSYUGIMUSYAADR" && o.Font.Size == 3f && o.Stretch == 1f));
                // Each value whose size the class does not choose must still be at least 1.5 high
                // with a stretch of 0.8 or more.
                Assert.All(drawn.Where(o => Text(o) == other), o => Assert.True(o.Font.Size >= 1.5f && o.Stretch >= 0.8f, id + " " + o));
            }
        }
    }
}
