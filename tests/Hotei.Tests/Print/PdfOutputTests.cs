/*
 * Exercises the statutory-document PDF export dialog through reflection. The tests set its private
 * export-folder label, tick forms in its grid, choose recipients per form through its RangeItems
 * table, and then call OnPrintOut. OnPrintOut reports, through its out argument, the subfolder it
 * created. Each form's folder name comes from the dialog's TyohyoName map, and the written PDFs
 * are read back with pdftotext and matched against values or regular expressions. The last three
 * tests skip the dialog and feed single TEXT draw items straight to the ToPdf engine, covering
 * vertical text, a justified vertical amount, and a caption with a glyph taller than its line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Hotei37.PDF;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>法定調書のPDF出力: one PDF per recipient, through HoteiPdfDialog's own output routine.</summary>
    public class PdfOutputTests
    {
        /// <summary>
        /// Walks from the runtime type up through every base type, asking each one only for fields
        /// it declares itself. Private fields declared on a base class are not returned by GetField
        /// on a derived type. A name found on no level throws MissingFieldException, so a renamed
        /// field fails the test at once.
        /// </summary>
        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Runs pdftotext with "-" so the text comes back on standard output, and quotes the path
        /// because file names hold spaces and Japanese. The layout flag keeps a caption and its
        /// value on one line, which the regex checks rely on. Without it, text comes out in reading
        /// order.
        /// </summary>
        internal static string PdfText(string path, bool layout = true)
        {
            var p = Process.Start(new ProcessStartInfo("pdftotext", (layout ? "-layout " : "") + "\"" + path + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // All output is read before WaitForExit, so a large PDF cannot leave the child blocked
            // on a full pipe.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void OnePdfPerChosenEmployee()
        {
            // A fresh folder named by a GUID keeps PDFs from earlier or parallel runs out of the
            // file lists checked below.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var d = HakushiPrintTests.Staff(0);
            HakushiPrintTests.Fees(d, 0);
            d.T.Tables["KOBETU6"].Rows[0]["C1088"] = 540000m;                  // 社会保険料等の金額
            using (var dlg = new HoteiPdfDialog(d, null))
            {
                dlg.Show();
                ((Label)Field(dlg, "labelExportFolderPath")).Text = dir;
                var grid = (HandDataGridView)Field(dlg, "handDataGridView");
                // With no form ticked yet, the click handler must show message HOTEI179.
                // MessageShownBy captures the message instead of opening a modal box.
                Assert.Equal("HOTEI179", Hotei.Tests.Main.MainWindowTests.MessageShownBy(() =>   // no form chosen
                    typeof(HoteiPdfDialog).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty })));
                // Column 3 of each grid row holds the form id and column 1 its check box. First
                // throws if an id is not listed.
                foreach (string id in new[] { "GENHYO_15_PDF", "HOUSYU_2" })
                    grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[3].Value == id).Cells[1].Value = true;
                ((Hashtable)Field(dlg, "RangeItems"))["GENHYO_15_PDF"] = new[] { true, false, true };
                var args = new object[] { null };
                // Reflection copies OnPrintOut's out value back into args[0], which is the name of
                // the subfolder the export created under dir.
                int result = (int)typeof(HoteiPdfDialog).GetMethod("OnPrintOut", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, args);
                Assert.Equal(0, result);
                string folder = Path.Combine(dir, (string)args[0], "給与所得の源泉徴収票");
                Assert.StartsWith("株式会社テスト商事_", (string)args[0]);
                var pdfs = Directory.GetFiles(folder, "*.pdf").Select(Path.GetFileName).OrderBy(n => n).ToArray();
                // Each file name is the recipient's position, the name, and the year and form
                // title in parentheses. The names are sorted first so the comparison does not
                // depend on directory order.
                Assert.Equal(new[] { "1_山田太郎(令和7年分 給与所得の源泉徴収票).pdf", "3_鈴木一郎(令和7年分 給与所得の源泉徴収票).pdf" }, pdfs);
                string text = PdfText(Path.Combine(folder, pdfs[0]));
                Assert.Contains("山田太郎", text);
                Assert.Contains("3,000,000", text);
                // The 540,000 entered directly into KOBETU6 above must reach the first slip's PDF.
                Assert.Contains("540,000", text);
                // Single requires the fee statement folder to hold exactly one PDF, for the one
                // fee recipient set up by Fees.
                string fee = Directory.GetFiles(Path.Combine(dir, (string)args[0], "報酬等の支払調書"), "*.pdf").Single();
                Assert.Contains("税理一郎", PdfText(fee));
                Assert.Contains("300,000", PdfText(fee));
            }
            // The folder is removed only when every assertion has passed; a failing run leaves it
            // in the temp path.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// 法定調書のPDF出力の支払調書・源泉徴収票は、その用紙の様式（YZRIUK・SIYORY・ASSENN・HIKYJU・HIFUDO、退職 TAISYK_2/TAISYK_6、給与 GENHYO_15）が印字する支払の項目・年月日・金額を出す:
        /// 譲受けの面積等・取得年月日（令和）・支払金額の計・あっせん手数料とその支払年月日、使用料のあっせん手数料と支払年月日、
        /// あっせんの支払確定年月日、非居住者の区分・うち未払金額・源泉徴収税額・付記の年月日（令和）、
        /// 退職（年分 7 まで TAISYK_5、8 から TAISYK_9）の支払月・総支払金額・特定役員等の支払金額・勤続期間・特定の勤続年数、給与の入社・退職年月日（元号）。どの値も欄の幅に収まる。
        /// </summary>
        [Fact]
        public void PaymentSlipPdfsCarryTheSlipsDatesAndFees()
        {
            var d = ReportPrintTests.NewData();
            var y = ReportPrintTests.Row(d, "YZRIUK1");
            y["C15"] = "譲渡　一郎"; y["C21"] = "土地"; y["C25"] = 250m; y["C27"] = 5; y["C28"] = 4; y["C29"] = 1;
            // The 30,000,000 payment total is written to both C30 and C98. The date parts C94 to
            // C96 and the fee C97 are what the YZRIUK_2 brokerage pattern expects (令和 8 年 2 月 28
            // 日, 1,386,000).
            y["C30"] = y["C98"] = 30000000m; y["C92"] = "CHUKAI SHOJI"; y["C94"] = 8; y["C95"] = 2; y["C96"] = 28; y["C97"] = 1386000m;
            y["C26"] = y["C93"] = 5;                                             // CalculateYZRIUK: 5 = 令和
            var s = ReportPrintTests.Row(d, "SIYORY1");
            s["C15"] = "賃貸　花子"; s["C25"] = 1200000m; s["C82"] = "CHUKAI SHOJI"; s["C87"] = 54321m; s["C84"] = 7; s["C85"] = 3; s["C86"] = 31;
            var a = ReportPrintTests.Row(d, "ASSENN1");
            a["C15"] = "仲介　次郎"; a["C26"] = 396000m; a["C23"] = 7; a["C24"] = 6; a["C25"] = 30;
            var k = ReportPrintTests.Row(d, "HIKYJU1");
            k["C15"] = "SMITH JOHN"; k["C21"] = "給料賞与等"; k["C24"] = 100000m; k["C25"] = 4800000m; k["C26"] = 980160m;
            k["C74"] = "令"; k["C75"] = 7; k["C76"] = 9; k["C77"] = 1;
            k["C61"] = "給与摘要"; k["C62"] = "給与備考"; k["C71"] = 12; k["C72"] = 34; k["C73"] = "KA"; k["C78"] = "KB"; k["C83"] = "KX"; k["C87"] = "FA"; k["C88"] = "FB";
            var f = ReportPrintTests.Row(d, "HIFUDO1");
            f["C15"] = "BROWN MARY"; f["C21"] = "地代"; f["C24"] = "月額100,000円"; f["C25"] = 200000m; f["C26"] = 1200000m; f["C27"] = 245040m;
            f["C71"] = "地代摘要"; f["C72"] = "地代備考"; f["C73"] = "KC"; f["C74"] = 56; f["C75"] = 78; f["C79"] = "FC"; f["C80"] = "FD";
            var t = ReportPrintTests.Row(d, "TAISYK1");
            // C12 = 3 and C31 = 30,000,000 correspond to the 支払月 3 月 and 総支払金額 pattern, and C83 =
            // 12,000,000 with C90 = 4 to the 特定役員等 amount and years.
            t["C19"] = "退職　三郎"; t["C12"] = 3; t["C31"] = t["C81"] = 30000000m; t["C83"] = 12000000m; t["C90"] = 4;
            // The start date C84 to C86 and the end date C87 to C89 are matched by the 勤続期間
            // pattern as 3 年 4 月 1 日～ 7 年 3 月 31 日.
            t["C84"] = 3; t["C85"] = 4; t["C86"] = 1; t["C87"] = 7; t["C88"] = 3; t["C89"] = 31;
            var g = ReportPrintTests.Row(d, "KSYAIN1");
            var pay = ReportPrintTests.Row(d, "KOBETU6");
            ReportPrintTests.Row(d, "KOBETU2"); ReportPrintTests.Row(d, "KOBETU5");    // PrintGENHYO reads them for 欄外
            // The employee row's C1 takes the pay row's VIEWIDX, which ties the two rows together.
            // The 3,000,000 pay is set for the slip to print.
            g["C1"] = pay["VIEWIDX"]; g["C14"] = "給与　四郎"; pay["C1066"] = 3000000m;
            g["C32"] = "平"; g["C25"] = 20; g["C26"] = 4; g["C27"] = 1; g["C33"] = "令"; g["C28"] = 7; g["C29"] = 9; g["C30"] = 30;
            // TAISYK_5 and TAISYK_9 share these patterns. The \s* between each caption and its
            // value absorbs whatever spacing the layout puts between them.
            string[] retirement = { @"支払月\s*3\s*月\s*総支払金額\s*30,000,000", @"特定役員等の支払金額\s*12,000,000\s*特定の勤続年数\s*4\s*年",
                                    @"特定役員等の勤続期間\s*3\s*年\s*4\s*月\s*1\s*日～\s*7\s*年\s*3\s*月\s*31\s*日" };
            var expected = new Dictionary<string, string[]>
            {
                { "YZRIUK_2", new[] { @"面積等（１）\s*250\s*取得年月日\s*令和\s*5\s*年\s*4\s*月\s*1\s*日", @"支払金額の計\s*30,000,000",
                                      @"あっせん手数料\s*1,386,000\s*支払年月日\s*令和\s*8\s*年\s*2\s*月\s*28\s*日" } },
                { "SIYORY_2", new[] { @"あっせん手数料\s*54,321\s*支払年月日\s*令和\s*7\s*年\s*3\s*月\s*31\s*日" } },
                { "ASSENN_2", new[] { @"支払確定年月日（１）\s*7\s*年\s*6\s*月\s*30\s*日" } },
                { "HIKYJU_2", new[] { @"区分（1）\s*給料賞与等", @"うち未払金額（1）\s*100,000", @"源泉徴収税額（1）\s*980,160", @"付記の年月日（1）\s*令和\s*7\s*年\s*9\s*月\s*1\s*日\s*付記の数値（1）\s*12",
                                      @"付記の数値（2）\s*34", @"付記の区分（1）\s*KA\s*付記の区分（2）\s*KB", @"付記（1）\s*FA\s*付記（2）\s*FB", @"付記の記号\s*KX",
                                      @"備考\s*給与備考", @"摘要\s*給与摘要" } },
                { "HIFUDO_2", new[] { @"区分（1）\s*地代", @"計算の基礎（1）\s*月額100,000円", @"うち未払金額（1）\s*200,000\s*源泉徴収税額（1）\s*245,040",
                                      @"付記の数値（1）\s*56\s*付記の数値（2）\s*78", @"付記（1）\s*FC\s*付記（2）\s*FD", @"付記の区分\s*KC", @"備考\s*地代備考", @"摘要\s*地代摘要" } },
                { "TAISYK_5", retirement },
                { "TAISYK_9", retirement },
                { "GENHYO_15_PDF", new[] { @"入社年月日\s*平\s*20\s*年\s*4\s*月\s*1\s*日", @"退職年月日\s*令\s*7\s*年\s*9\s*月\s*30\s*日" } },
            };
            foreach (int year in new[] { 7, 8 })                               // HoteiPdfDialog lists TAISYK_5 to 年分 7, TAISYK_9 from 8
            {
                d["X_NENBUN"].I = year;
                // A kind is kept when "is TAISYK_9" equals "year is 8". Year 7 therefore runs
                // every form except TAISYK_9, including TAISYK_5, and year 8 runs TAISYK_9 alone.
                var kinds = expected.Where(e => (e.Key == "TAISYK_9") == (year == 8)).ToList();
                // Each year gets its own temp folder, so the Single below sees only that year's
                // PDF for each form.
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                using (var dlg = new HoteiPdfDialog(d, null))
                {
                    dlg.Show();
                    ((Label)Field(dlg, "labelExportFolderPath")).Text = dir;
                    var grid = (HandDataGridView)Field(dlg, "handDataGridView");
                    foreach (var e in kinds)
                    {
                        grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[3].Value == e.Key).Cells[1].Value = true;
                        ((Hashtable)Field(dlg, "RangeItems"))[e.Key] = new[] { true };
                    }
                    var args = new object[] { null };
                    Assert.Equal(0, (int)typeof(HoteiPdfDialog).GetMethod("OnPrintOut", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, args));
                    foreach (var e in kinds)
                    {
                        // TyohyoName maps a form id to the folder name the export gives that form
                        // under the run's subfolder.
                        string folder = Path.Combine(dir, (string)args[0], (string)((Dictionary<string, string>)Field(dlg, "TyohyoName"))[e.Key]);
                        string text = PdfText(Directory.GetFiles(folder, "*.pdf").Single());
                        foreach (string item in e.Value)
                            Assert.True(System.Text.RegularExpressions.Regex.IsMatch(text, item), e.Key + " " + item + "\n" + text);
                        // The same form is also laid out through
                        // WithholdingSlipLayoutTests.Printed with the same data.
                        // ComputedItemsPrintTests.Overflowing must then report no item wider than
                        // its box.
                        var wide = ComputedItemsPrintTests.Overflowing(WithholdingSlipLayoutTests.Printed(e.Key, d)).ToList();
                        Assert.True(wide.Count == 0, e.Key + " " + string.Join("; ", wide));
                    }
                }
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void VerticalTextOneGlyphUnderAnother()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            // A bare DrawClass with TargetFlags 1 is enough for ToPdf to emit the single item
            // below.
            var dc = new DrawClass { TargetFlags = 1 };
            // One TEXT item holding a literal string (nodata) in a box 10 wide and 60 tall, with
            // vert set.
            dc.DrawItems.Add("TEXT 20,20,10,60 text=縦書き nodata vert");
            new ToPdf(new List<DrawClass> { dc }).Output(path, PdfDocumentSecurityLevel.None);
            // Without layout mode, each vertical glyph comes out on a line of its own. Splitting
            // on newlines and form feeds, trimming, and dropping blanks leaves just those lines.
            var lines = PdfText(path, false).Split(new[] { '\n', '\f' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
            // The three glyphs must come out in order, one per line, followed by the 見本 line,
            // which is also part of the expected output.
            Assert.Equal(new[] { "縦", "書", "き", "見本" }, lines);
            File.Delete(path);
        }

        [Fact]
        public void VerticalJustifiedAmountKeepsEveryDigit()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            var dc = new DrawClass { TargetFlags = 1 };
            // Justified vertical text spreads the characters over the box; the amount carries a
            // yen sign in front.
            dc.DrawItems.Add("TEXT 20,20,10,60 text=¥1234 nodata vert valign=J");
            new ToPdf(new List<DrawClass> { dc }).Output(path, PdfDocumentSecurityLevel.None);
            // Newlines and spaces are removed before the search, so the digits only need to
            // survive in order, whatever spacing the justification adds.
            Assert.Contains("1234", PdfText(path, false).Replace("\n", "").Replace(" ", ""));
            File.Delete(path);
        }

        [Fact]
        public void CaptionWithAGlyphTallerThanTheLineEnds()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            var dc = new DrawClass { TargetFlags = 1 };
            dc.DrawItems.Add("TEXT 60,96.5,38,5 text=物件の所在地 nodata font=2.2 align=C valign=M");   // 所 measures a line taller than a space
            // The output runs on a background thread with a 20-second Join, so a hang fails the
            // test instead of stalling the run. IsBackground keeps a stuck thread from holding the
            // process open.
            var output = new System.Threading.Thread(() => new ToPdf(new List<DrawClass> { dc }).Output(path, PdfDocumentSecurityLevel.None)) { IsBackground = true };
            output.Start();
            Assert.True(output.Join(20000));
            // With newlines removed, the caption must come first and whole.
            Assert.StartsWith("物件の所在地", PdfText(path, false).Replace("\n", ""));
            File.Delete(path);
        }
    }
}
