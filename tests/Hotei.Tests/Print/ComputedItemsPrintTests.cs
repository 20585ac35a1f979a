/*
 * Renders report forms and checks either the draw items a form produces or the word boxes
 * pdftotext reports for its printed PDF. Drawn and Joined turn a form's draw items into one
 * pipe-delimited string for containment checks. Overflowing measures each item's text against its
 * box with GDI+. Words and the inline regexes turn bbox output from points into millimetres so
 * positions can be compared with box edges, allowing Touch for rounding. Each fact builds fresh
 * data with ReportPrintTests.NewData and fills rows; where it prints to PDF, it also sets the
 * selection and TargetFlags first.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>印刷クラスが計算する値（配当の支払確定年月日、報酬の一覧表の頁計・号別、あっせんをした者の人数、譲受け・前回提出分の元号、退職の「内」）が、その見出しの下に欄からはみ出さずに出る。</summary>
    public class ComputedItemsPrintTests
    {
        /// <summary>
        /// Delegates to WithholdingSlipLayoutTests.Printed; chosen is passed through unchanged.
        /// </summary>
        static List<OutRecClass> Drawn(string id, DataManager d, params bool[] chosen) => WithholdingSlipLayoutTests.Printed(id, d, chosen);

        /// <summary>描いた文字を「|」でつないだもの</summary>
        static string Joined(List<OutRecClass> drawn) => "|" + string.Join("|", drawn.Select(o => string.Join("/", o.Text))) + "|";

        /// <summary>
        /// 一行の文字（NUMBER の「-」を含む）か fit が折り返した行か fit の値の改行で分けた行のうち、エンジンと同じ書体・横倍率の送り（大きさ 100 で測り、文字の大きさに直す。
        /// ミリの大きさのまま測ると送りが 1 mm ほど大きく出る）で欄の幅を越える行のある項目、または行（1.1 em ずつ）が欄の高さを越える項目
        /// </summary>
        internal static IEnumerable<string> Overflowing(List<OutRecClass> drawn)
        {
            // A 10 x 10 bitmap only supplies a Graphics object to measure with; nothing is drawn
            // on it.
            using (var bmp = new Bitmap(10, 10))
            using (var g = Graphics.FromImage(bmp))
                foreach (var o in drawn.Where(o => o.Range.Width > 0 && (o.Text.Length > 1 || o.IsFit || o.Text[0].IndexOf('\n') < 0)))
                    using (var font = new Font(o.Font.FontFamily, 100f, o.Font.Style, GraphicsUnit.World))
                    {
                        string[] lines = o.Text.SelectMany(t => t.Split('\n')).ToArray();
                        // Example: a line measuring 250 units at size 100 is 2.5 em, so at a 2.6
                        // mm font with stretch 1.1 it takes 2.5 × 2.6 × 1.1 = 7.15 mm. A Stretch
                        // of 0 or less counts as 1, and IsMinus adds the leading "-" to the
                        // measured text.
                        float wide = lines.Max(t => g.MeasureString((o.IsMinus ? "-" : "") + t, font, new PointF(0, 0), StringFormat.GenericTypographic).Width) / 100f * o.Font.Size * (o.Stretch > 0 ? o.Stretch : 1f);
                        // A single line gets height 0, so only items with two or more lines are
                        // checked against the box height. For example, three lines at 2.6 mm need
                        // 3 × 2.6 × 1.1 = 8.58 mm.
                        float high = lines.Length > 1 ? lines.Length * o.Font.Size * 1.1f : 0;
                        // 0.01 mm of slack absorbs float rounding. The yielded text names the
                        // lines, the measured size and the box, so a failing assertion shows what
                        // spilled over.
                        if (wide > o.Range.Width + 0.01f || high > o.Range.Height + 0.01f) yield return string.Join("/", lines) + " " + wide + " x " + high + " mm in " + o.Range;
                    }
        }

        /// <summary>pdftotext -bbox の語（左端・上端・右端はミリ）</summary>
        internal static List<(float x0, float y, float x1, string t)> Words(string bbox) =>
            System.Text.RegularExpressions.Regex.Matches(bbox, "xMin=\"([0-9.]+)\"yMin=\"([0-9.]+)\"xMax=\"([0-9.]+)\"[^>]*>([^<]*)<").Cast<System.Text.RegularExpressions.Match>()
                .Select(m => (float.Parse(m.Groups[1].Value) * 25.4f / 72, float.Parse(m.Groups[2].Value) * 25.4f / 72, float.Parse(m.Groups[3].Value) * 25.4f / 72, m.Groups[4].Value)).ToList();

        /// <summary>CalculateHAITOU が合計表から行に写す支払確定年月日（C51 令、C31～C33 7.6.30）を、配当の支払調書とその PDF 出力（HAITOU_2）は元号の名前とともに印字する。</summary>
        [Fact]
        public void DividendSlipsPrintThePaymentDateWithItsEra()
        {
            var d = ReportPrintTests.NewData();
            var r = ReportPrintTests.Row(d, "HAITOU1");
            // The era and the year, month and day are written straight into the row, and both the
            // slip and its PDF output form must print them together with the era name.
            r["C51"] = "令"; r["C31"] = 7; r["C32"] = 6; r["C33"] = 30;
            foreach (var id in new[] { "HAITOU", "HAITOU_2" })
            {
                string drawn = Joined(Drawn(id, d));
                Assert.True(drawn.Contains("|支払確定年月日|令和|7|年|6|月|30|日|"), drawn);
            }
        }

        /// <summary>
        /// 報酬の一覧表: 個人（1号 500,000）と法人（2号 1,000,000 + 300,000）の頁計は、支払金額を個人と法人の行に分け、源泉徴収税額はすべての行の計。
        /// 区分（号）ごとの行に、PrintHOUSRN が数える個人・法人の人数と支払金額、源泉徴収税額が出る。
        /// </summary>
        [Fact]
        public void FeeListTotalsThePageByIndividualAndCorporationAndByItem()
        {
            var d = ReportPrintTests.NewData();
            d.CreateInitDBRows("HOUSYU1", 2);
            d.CreateInitDBRows("KJUKYU1", 2);
            // Each recipient's C1 is set equal to its VIEWIDX.
            foreach (var k in d.T.Tables["KJUKYU1"].Select("", "VIEWIDX")) k["C1"] = k["VIEWIDX"];     // 受給者の順（HoteiUtility.GetSortHOUSYU）
            var p = d.T.Tables["HOUSYU1"].Select("", "VIEWIDX")[0];
            p["C15"] = "個人　一郎"; p["C111"] = "１ 原稿料・作曲料等"; p["C115"] = 500000m; p["C117"] = 51050m;
            var c = d.T.Tables["HOUSYU1"].Select("", "VIEWIDX")[1];
            // The second payee is marked with C104 = 1 and has two item-2 lines, so both amounts
            // count toward one 2号 payee.
            c["C15"] = "法人商事"; c["C104"] = (byte)1; c["C111"] = c["C121"] = "２ 弁護士・税理士等";
            c["C115"] = 1000000m; c["C117"] = 102100m; c["C125"] = 300000m; c["C127"] = 30630m;
            string drawn = Joined(Drawn("HOUSRN", d));
            // Individual page total is 500,000. The withholding total is 51,050 + 102,100 + 30,630
            // = 183,780. The corporate total is 1,000,000 + 300,000 = 1,300,000.
            Assert.True(drawn.Contains("|頁計（個人）|500,000|183,780|頁計（法人）|1,300,000|"), drawn);
            // 2号 shows one payee with 1,300,000 paid and 102,100 + 30,630 = 132,730 withheld; 3号
            // follows with nothing filled.
            Assert.True(drawn.Contains("|1号|1|500,000|51,050|2号|1|1,300,000|132,730|3号|"), drawn);
        }

        /// <summary>不動産の使用料等・譲受けの一覧表は、あっせん手数料のある支払（あっせんをした者）の人数を合計とうち提出分の行に印字する。</summary>
        [Fact]
        public void RentAndPurchaseListsCountTheBrokers()
        {
            var d = ReportPrintTests.NewData();
            // Only the fee amount is filled on one row of each table, giving one broker per list.
            ReportPrintTests.Row(d, "SIYORY1")["C87"] = 54321m;
            ReportPrintTests.Row(d, "YZRIUK1")["C97"] = 76543m;
            foreach (var id in new[] { "SIYORN", "YUZRRN" })
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Joined(Drawn(id, d)), @"\|あっせんをした者の人数\|1\|").Count);
        }

        /// <summary>譲受けの支払調書: 取得年月日とあっせん手数料の支払年月日の元号（計算が 5 と書く）は「令和」と印字し、支払金額 30,000,000 などどの値も欄の幅に収まる。</summary>
        [Fact]
        public void PurchaseSlipPrintsTheEraNameAndKeepsValuesInTheirBoxes()
        {
            var d = ReportPrintTests.NewData();
            var y = ReportPrintTests.Row(d, "YZRIUK1");
            y["C15"] = "譲渡　一郎"; y["C21"] = "土地"; y["C27"] = 7; y["C28"] = 4; y["C29"] = 1; y["C30"] = 30000000m;
            y["C92"] = "仲介　商事"; y["C94"] = 7; y["C95"] = 5; y["C96"] = 1; y["C97"] = 1000000m;
            // Both era columns get 5 directly, because no calculation is called in this fact.
            y["C26"] = y["C93"] = 5;
            var drawn = Drawn("YZRIUK", d);
            Assert.True(Joined(drawn).Contains("|土地|令和|7|4|1|30,000,000|"), Joined(drawn));
            Assert.True(Joined(drawn).Contains("|あっせん手数料の支払年月日（元号）|令和|"), Joined(drawn));
            Assert.Empty(Overflowing(drawn));
        }

        /// <summary>訂正の前回提出分の写し: あっせん手数料（ASSENN_1）の支払確定年月日の元号 C122/C132（CalculateASSENN が 5 と書く）と、不動産の使用料等（SIYORY_1）のあっせん手数料の支払年月日は「令和」と印字する。</summary>
        [Fact]
        public void PreviousFilingSlipsPrintTheEraName()
        {
            var d = ReportPrintTests.NewData();
            // This KKIHON flag is set to 1 here and in the retirement fact before printing the
            // previous-filing forms.
            d["KKIHON_T_1_1_7"].I = 1;
            var a = ReportPrintTests.Row(d, "ASSENN1");
            a["C121"] = "売買"; a["C123"] = 7; a["C124"] = 4; a["C125"] = 1; a["C126"] = 300000m;
            a["C131"] = "貸付け"; a["C133"] = 6; a["C134"] = 12; a["C135"] = 25; a["C136"] = 50000m;
            // CalculateASSENN is called explicitly so that the era columns C122 and C132 are
            // written before printing.
            new CalculateASSENN().Calculate(d, System.EventArgs.Empty);
            string drawn = Joined(Drawn("ASSENN_1", d));
            Assert.True(drawn.Contains("|売買|令和|7|4|1|300,000|") && drawn.Contains("|貸付け|令和|6|12|25|50,000|"), drawn);
            var s = ReportPrintTests.Row(d, "SIYORY1");
            s["C184"] = 7; s["C185"] = 11; s["C186"] = 20;
            drawn = Joined(Drawn("SIYORY_1", d));
            // On SIYORY_1 the era name and the year are expected inside one drawn item, "令和7", not
            // as separate items.
            Assert.True(drawn.Contains("|あっせん手数料の支払年月日（年）|令和7|"), drawn);
        }

        /// <summary>PDF の座標の丸め（ミリ）。欄に接する文字（右寄せは欄の右の線に接する）はこれだけ外に読める。</summary>
        internal const float Touch = 0.05f;

        /// <summary>
        /// 退職所得の源泉徴収票（TAISYK_6、訂正 TAISYK_2、前回提出分 TAISYK_1・TAISYK_10）を CUPS の PDF に印刷すると、うち（内書）12,345,678 の「内」と
        /// (12,345,678) は内書の欄（156～176 mm）に重ならずに並び、隣の道府県民税 60,000 にも摘要にも触れない（PrintTAISYK の 3.0 の 80% で金額だけで 16 mm あり、16 mm の欄では「内」が括弧に重なった）。
        /// </summary>
        [Fact]
        public void RetirementInnerAmountAndItsMarkFitTheirBox()
        {
            foreach (var id in new[] { "TAISYK_6", "TAISYK_2", "TAISYK_1", "TAISYK_10" })
            {
                var d = ReportPrintTests.NewData();
                d["KKIHON_T_1_1_7"].I = 1;
                var r = ReportPrintTests.Row(d, "TAISYK1");
                // Each value goes into both columns of its pair (C34/C134, C30/C130, C35/C135), so
                // the same row text is expected on all four forms.
                r["C34"] = r["C134"] = 60000m; r["C30"] = r["C130"] = 12345678m; r["C35"] = r["C135"] = "ABC";
                var pc = ReportPrintTests.Load(id, d);
                pc.SetSelectedItems(new[] { true });
                pc.TargetFlags = 1;
                var doc = new HandDocument();
                doc.DrawClassList.AddRange(pc.DrawClasses);
                // The first page of the printed PDF is read back as pdftotext -bbox output.
                string bbox = ReportPrintTests.Printed(() => doc.Print(), 1, "pdftotext -bbox {0} -")[0];
                var words = Words(bbox);
                // Single throws unless "60,000" appears exactly once, and that word anchors the
                // row.
                var tax = words.Single(w => w.t == "60,000");
                // Words within 1.5 mm of the tax word's top edge and starting at or right of it
                // form the row, sorted left to right.
                var row = words.Where(w => System.Math.Abs(w.y - tax.y) < 1.5f && w.x0 >= tax.x0).OrderBy(w => w.x0).ToList();
                string seen = id + ": " + string.Join(" ", row.Select(w => w.t + "@" + w.x0 + "-" + w.x1));
                Assert.True(string.Concat(row.Select(w => w.t)) == "60,000内(12,345,678)ABC", seen);
                // Each word must end before the next begins, allowing Touch. The word starting
                // with "内" must begin at 156 mm or more, and the word ending in ")" must end by
                // 176 mm plus Touch.
                Assert.True(row.Zip(row.Skip(1), (w, next) => w.x1 < next.x0 + Touch).All(apart => apart) && row.First(w => w.t.StartsWith("内")).x0 >= 156 && row.First(w => w.t.EndsWith(")")).x1 <= 176 + Touch, seen);
            }
        }

        /// <summary>
        /// 不動産の使用料等の支払調書（SIYORY、CUPS の PDF）とその法定調書のPDF出力（SIYORY_2）: 画面の最長の 100 バイトのあっせんをした者の住所は、PrintSIYORY が 48 バイトずつに分けて
        /// 三行になり、その欄（76～196 mm、高さ 177～188.5 mm）に収まる（cond がないと一行のまま、調書では 211 mm まで、PDF出力では 196.6 mm まで出て枠の右の線を越えた。
        /// 欄の高さが 6.5 mm（177～183.5 mm）のときは、調書で三行が 175.8～184.7 mm に出て欄の上下を越えた）。
        /// </summary>
        [Fact]
        public void RentSlipBrokerAddressPrintsInThreeLinesInsideItsBox()
        {
            const string address = "東京都千代田区丸の内一丁目二番三号丸の内中央ビルディング十五階株式会社仲介商事本社事務所内東側五号室";
            var d = ReportPrintTests.NewData();
            ReportPrintTests.Row(d, "SIYORY1")["C81"] = address;
            string pdf = System.IO.Path.GetTempFileName();
            var pc = ReportPrintTests.Load("SIYORY_2", d);
            // The SIYORY1 row's VIEWIDX selects which row SIYORY_2 outputs.
            pc.SetSelectedItems((int)d.T.Tables["SIYORY1"].Rows[0]["VIEWIDX"]);
            pc.TargetFlags = 1;
            // SIYORY_2 is written straight to a PDF file through ToPdf, rather than through the
            // CUPS print path used for SIYORY below.
            new Hand.Fendevio.Hotei37.PDF.ToPdf(pc.DrawClasses.Cast<DrawClass>().ToList()).Output(pdf, Hand.Fendevio.Hotei37.PDF.PdfDocumentSecurityLevel.None);
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-bbox \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // Spaces are stripped so the attributes run together as the regex below expects. The
            // address has no spaces, so its text is unchanged.
            string form = p.StandardOutput.ReadToEnd().Replace(" ", "");
            System.IO.File.Delete(pdf);
            pc = ReportPrintTests.Load("SIYORY", d);
            pc.SetSelectedItems(new[] { true });
            pc.TargetFlags = 1;
            var doc = new HandDocument();
            doc.DrawClassList.AddRange(pc.DrawClasses);
            // The same checks run on the CUPS output of SIYORY and on the file output of SIYORY_2.
            foreach (string bbox in new[] { ReportPrintTests.Printed(() => doc.Print(), 1, "pdftotext -bbox {0} -")[0], form })
            {
                var lines = System.Text.RegularExpressions.Regex.Matches(bbox, "xMin=\"([0-9.]+)\"yMin=\"([0-9.]+)\"xMax=\"([0-9.]+)\"yMax=\"([0-9.]+)\">([^<]*)<").Cast<System.Text.RegularExpressions.Match>()
                    .Select(m => new { x0 = float.Parse(m.Groups[1].Value) * 25.4f / 72, y0 = float.Parse(m.Groups[2].Value) * 25.4f / 72, x1 = float.Parse(m.Groups[3].Value) * 25.4f / 72, y1 = float.Parse(m.Groups[4].Value) * 25.4f / 72, t = m.Groups[5].Value })
                    .Where(w => address.Contains(w.t) && w.x0 > 75).ToList();
                string seen = string.Join(" ", lines.Select(w => w.t + "@" + w.x0 + "-" + w.x1 + "," + w.y0 + "-" + w.y1));
                // Exactly three pieces, which in order spell the whole address, show that it was
                // split into three lines and nothing was dropped.
                Assert.True(lines.Count == 3 && string.Concat(lines.Select(w => w.t)) == address, seen);
                Assert.True(lines.All(w => w.x1 <= 196 && w.y0 >= 177 - Touch && w.y1 <= 188.5f + Touch), seen);
            }
        }

        /// <summary>
        /// 印刷クラスが大きさを決める氏名・住所は、その大きさのまま欄に収まる: 譲受けの支払調書（YZRIUK）の2～4枚目の 40 バイトの氏名（2.3 の 1.2 倍、55.2 mm）と 70 バイトの住所
        /// （2.6 の 1.1 倍、100.1 mm）は 138 mm の欄に、あっせん手数料の支払調書（ASSENN）の 60 バイトの氏名（82.8 mm）は 93 mm の欄に、70 バイトの住所は全角でも ASCII でも
        /// 4 面とも 2.6 の 1.1 倍のまま 93 x 6 mm の欄に2行で、配当の一人別一覧表（HITORN_1）の 64 バイトの住所（1.63 の 1.84 倍、96 mm）は 106.8 mm の欄に
        /// （前はそれぞれ 43 mm、62 mm、62.8 mm の欄を越え、ASSENN の 70 バイトの住所は 5 mm の欄で 1 行に 1.02 倍まで狭められた）。
        /// </summary>
        [Fact]
        public void ClassSizedNamesAndAddressesStayInTheirBoxes()
        {
            foreach (var f in new[] { new[] { "YZRIUK", "YZRIUK1", "40", "70" }, new[] { "ASSENN", "ASSENN1", "60", "70" }, new[] { "HITORN_1", "HAITOU1", "60", "64" } })
                foreach (var address in new[] { string.Concat(Enumerable.Repeat("東京都千代田区丸の内一丁目二番三号", 3)).Substring(0, int.Parse(f[3]) / 2), string.Concat(Enumerable.Repeat("1-2-3 MARUNOUCHI ", 5)).Substring(0, int.Parse(f[3])) })
                {
                    var d = ReportPrintTests.NewData();
                    var r = ReportPrintTests.Row(d, f[1]);
                    // The name is ASCII cut from 60 letters to the form's name byte length: 40 or
                    // 60.
                    r["C15"] = string.Concat(Enumerable.Repeat("ABCDEFGHIJ", 6)).Substring(0, int.Parse(f[2]));
                    r["C14"] = address;
                    // Only the items drawn for columns 14 and 15 (address and name) are checked;
                    // at least two must be present.
                    var drawn = Drawn(f[0], d).Where(o => o.FieldName.要素３ == "14" || o.FieldName.要素３ == "15").ToList();
                    Assert.True(drawn.Count >= 2 && !Overflowing(drawn).Any(), f[0] + ": " + string.Join("; ", Overflowing(drawn)));
                    // For ASSENN, exactly four address items must keep size 2.6 and stretch 1.1
                    // with two lines each. The message lists every item's size, stretch and text.
                    Assert.True(f[0] != "ASSENN" || drawn.Count(o => o.FieldName.要素３ == "14" && o.Font.Size == 2.6f && System.Math.Abs(o.Stretch - 1.1f) < 0.001f && o.Text.Length == 2) == 4,
                        string.Join("; ", drawn.Select(o => o.FieldName + " " + o.Font.Size + " x " + o.Stretch + " " + string.Join("/", o.Text))));
                }
        }

        /// <summary>
        /// 印刷クラスが大きさを決めない名前・所在地の欄（fit）: 20 バイトの値は 1.5 mm 以上の字、横倍率 0.8 以上の一行で出る（前は譲受けの物件の所在地 1 mm の 0.37 倍、
        /// あっせん手数料の物件の所在地 1 mm の 0.57 倍と支払者の名称 1.2 mm、配当の一人別一覧表の氏名 1.1 mm）。譲受けの支払調書を CUPS の PDF に印刷すると、
        /// 画面の最長の 100 バイトの物件の所在地はその欄（47.93～72.16 mm、32～38 mm の行）に収まる。
        /// </summary>
        [Fact]
        public void UnsizedNamesPrintShortValuesLegiblyAndTheLongestInsideTheirBoxes()
        {
            // This value is 20 ASCII characters, which is 20 bytes.
            const string twenty = "YOKOHAMA NAKA 5-5-55";
            var d = ReportPrintTests.NewData();
            d["X_TYOSYUGIMUSYANM"].S = twenty;
            ReportPrintTests.Row(d, "YZRIUK1")["C22"] = twenty;
            ReportPrintTests.Row(d, "ASSENN1")["C42"] = twenty;
            ReportPrintTests.Row(d, "HAITOU1")["C15"] = twenty;
            var items = new[] { "YZRIUK", "ASSENN", "HITORN_1" }.SelectMany(id => Drawn(id, d))
                .Where(o => new[] { "YZRIUK_D_1_C22", "ASSENN_D_1_C42", "HAITOU_D_1_C15", "X_TYOSYUGIMUSYANM" }.Contains(o.FieldName.ToString()) && o.Text[0] == twenty).ToList();
            Assert.True(items.Count >= 4 && items.All(o => o.Font.Size >= 1.5f && o.Stretch >= 0.8f && o.Text.Length == 1), string.Join("; ", items));
            // The 100-character ASCII value is the longest one the screen accepts, per the
            // summary, and it is checked against the box given as 47.93 to 72.16 mm across and 32
            // to 38 mm down.
            string address = string.Concat(Enumerable.Repeat("ZQXJKVWYBG", 10));
            d.T.Tables["YZRIUK1"].Rows[0]["C22"] = address;
            var pc = ReportPrintTests.Load("YZRIUK", d);
            pc.SetSelectedItems(1);
            CorrectionMarksAndTotalsTests.PrintsInside(pc, address, 47.93f, 72.16f, 32f, 38f);
        }

        /// <summary>
        /// fit の値の行: 画面とテキスト読込が上段・下段を改行でつなぐ提出先名称は、総括表（A5 の SOKATU_1、CUPS の PDF）で二行ともその欄（40～72.5 mm、
        /// 56.8～61.2 mm の行）に収まる（前は 2.4 のまま 56.53～61.47 mm に出て行の上下の線に掛かった）。PrintSKISOH が 40 バイトずつの行に分ける
        /// 配偶者の住所（SKISOH_1）も 22 x 4.1 mm の欄に収まる（前は 46 mm の行が三つ）。
        /// </summary>
        [Fact]
        public void FitValuesKeepEachOfTheirLinesInsideTheirBoxes()
        {
            var d = ReportPrintTests.NewData();
            var r = ReportPrintTests.Row(d, "KSITYO1");
            // The name's two lines are joined with "\n" in C14, and the regex below expects one
            // bbox word per line.
            r["C1"] = 1; r["C11"] = "千代田区"; r["C14"] = "千代田区長\n税務課";
            var pc = ReportPrintTests.Load("SOKATU_3", d);
            pc.SetSelectedItems(1);
            pc.TargetFlags = 1;
            var doc = new HandDocument();
            doc.DrawClassList.AddRange(pc.DrawClasses);
            string bbox = ReportPrintTests.Printed(() => doc.Print(), 1, "pdftotext -bbox {0} -")[0];
            var lines = System.Text.RegularExpressions.Regex.Matches(bbox, "xMin=\"([0-9.]+)\"yMin=\"([0-9.]+)\"xMax=\"([0-9.]+)\"yMax=\"([0-9.]+)\">(千代田区長|税務課)<").Cast<System.Text.RegularExpressions.Match>()
                .Select(m => Enumerable.Range(1, 4).Select(i => float.Parse(m.Groups[i].Value) * 25.4f / 72).ToArray()).ToList();
            string seen = string.Join(" ", lines.Select(w => string.Join(",", w)));
            // Both lines must lie within 40 to 72.5 mm across and 56.8 to 61.2 mm down, each edge
            // allowing Touch.
            Assert.True(lines.Count == 2 && lines.All(w => w[0] >= 40 - Touch && w[2] <= 72.5f + Touch && w[1] >= 56.8f - Touch && w[3] <= 61.2f + Touch), seen);
            d = ReportPrintTests.NewData();
            // An employee row with C1 = 1 and its KOBETU rows are created before the spouse's
            // address is set in KOBETU8.
            ReportPrintTests.Row(d, "KSYAIN1")["C1"] = 1;
            foreach (string t in new[] { "KOBETU1", "KOBETU2", "KOBETU5" }) ReportPrintTests.Row(d, t);
            ReportPrintTests.Row(d, "KOBETU8")["C1915"] = "東京都千代田区丸の内一丁目二番三号丸の内\n中央ビル十五階";
            var drawn = Drawn("SKISOH", d).Where(o => o.FieldName.ToString() == "KOBETU_D_2_C1915").ToList();
            // Exactly one item is drawn for C1915, and Overflowing checks both its line widths and
            // the height of its lines.
            Assert.True(drawn.Count == 1 && !Overflowing(drawn).Any(), string.Join("; ", Overflowing(drawn)));
        }

        /// <summary>
        /// 配当の一人別一覧表（HITORN_1）のプレビューの題は配当の一覧表のもの。A5 の源泉徴収票（GENHYO_17/18/19）を CUPS の PDF に印刷すると、
        /// 見出しの「旧」はその欄の左の線（106 mm）より右にある（一行では字送りが 2 mm に丸まって欄の幅 21.33 mm を越え、線に重なった）。
        /// </summary>
        [Fact]
        public void DividendListTitleAndA5CaptionFitTheirForms()
        {
            var h = ReportPrintTests.NewData();
            ReportPrintTests.Row(h, "HAITOU1");
            // Document's DocumentName for HITORN_1 is expected to be the title of the dividend
            // list.
            Assert.Equal("配当、剰余金の分配及び基金利息の受給者別支払一覧表", ReportPrintTests.Document("HITORN_1", h).DocumentName);
            foreach (var id in new[] { "GENHYO_17_C", "GENHYO_18", "GENHYO_19" })
            {
                var pc = ReportPrintTests.Load(id, HakushiPrintTests.Staff(0));
                // Only the first of the three staff entries is selected for printing.
                pc.SetSelectedItems(new[] { true, false, false });
                pc.TargetFlags = 1;
                var doc = new HandDocument { PrintMode = PrintMode.A5 };
                doc.DrawClassList.AddRange(pc.DrawClasses);
                string bbox = ReportPrintTests.Printed(() => doc.Print(), 1, "pdftotext -bbox {0} -")[0];
                var at = System.Text.RegularExpressions.Regex.Match(bbox, "xMin=\"([0-9.]+)\"[^>]*>旧");
                // The first word starting with 旧 must begin right of 106 mm, converted to points
                // as 106 × 72 / 25.4 ≈ 300.47 pt.
                Assert.True(at.Success && float.Parse(at.Groups[1].Value) > 106 * 72 / 25.4f, id + " " + at.Value);
            }
        }
    }
}
