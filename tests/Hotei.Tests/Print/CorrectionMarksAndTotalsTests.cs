/*
 * Checks what several report forms actually draw: correction and void marks, remarks, the payer on
 * the basic-deduction declaration, masked corporate numbers, text that must fit its box, and the
 * bonus columns, page totals and grand total of the monthly list. Each test fills a DataManager
 * with rows, loads the form's print class through the ReportPrintTests or
 * WithholdingSlipLayoutTests helpers, and inspects the drawn strings or layout records. The two
 * PrintsInside overloads print through the CUPS PDF printer and read word boxes back with
 * pdftotext to place each word in millimetres, and the other test classes reuse them. Tests that
 * change SokatuPrintStyle on the shared configuration singleton set it back to 0 in finally.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>訂正の印（支払調書・2名分の源泉徴収票）と訂正用源泉徴収票の摘要、基礎控除申告書の給与の支払者、月別一覧表の賞与・頁計・合計。</summary>
    public class CorrectionMarksAndTotalsTests
    {
        /// <summary>訂正分の印刷（白紙印刷 訂正分が渡すのと同じ、選択・ビューインデックス・訂正区分の三つの並び）で描いた文字</summary>
        static List<string> Corrected(string id, DataManager d, string table, params string[] teisei)
        {
            // The three lists given to SetSelectedItems are parallel and all take their length
            // from teisei: one true per mark, the VIEWIDX of the first teisei.Length rows of the
            // table in VIEWIDX order, and the marks themselves. For example, two marks select the
            // first two rows, each with its own mark.
            var pc = ReportPrintTests.Load(id, d);
            // If the table has fewer rows than marks, Take returns fewer view indexes than there
            // are marks and flags.
            var views = d.T.Tables[table].Select("", "VIEWIDX").Take(teisei.Length).Select(r => (int)r["VIEWIDX"]).ToList();
            pc.SetSelectedItems(teisei.Select(t => true).ToList(), views, teisei.ToList());
            // The document is in preview mode, so Render gathers the drawn strings without sending
            // anything to a printer. The page count it returns is not used here.
            var doc = new HandDocument { PrintMode = PrintMode.Preview };
            doc.DrawClassList.AddRange(pc.DrawClasses);
            int pages;
            return ReportPrintTests.Render(doc, out pages);
        }

        /// <summary>
        /// 申告の種類 1（訂正）: 報酬・不動産の使用料等・配当の支払調書は提出の区分の「訂正分」を、2名分の源泉徴収票（GENHYO_14）は上下どちらの人にも
        /// 「訂正分」「無効分」を印字し、訂正用の源泉徴収票（GENHYO_14_Teisei）は摘要の行（C1258…C1466）を印字する。
        /// </summary>
        [Fact]
        public void CorrectionFilingPrintsTheMarksAndTheRemarks()
        {
            // Staff(1) sets the filing kind to 1, the correction filing, for all forms loaded from
            // this data.
            var d = HakushiPrintTests.Staff(1);
            // Each slip table's first row gets the correction mark in the column its form reads
            // for the filing division: C107, C19 and C46 respectively.
            ReportPrintTests.Row(d, "HOUSYU1")["C107"] = "訂\u3000正";
            ReportPrintTests.Row(d, "SIYORY1")["C19"] = "訂\u3000正";
            ReportPrintTests.Row(d, "HAITOU1")["C46"] = "訂\u3000正";
            // Each pair is the form id and the table it prints from. The form id is the
            // assertion's message, so a failure names the form.
            foreach (var f in new[] { new[] { "HOUSYU", "HOUSYU1" }, new[] { "SIYORY", "SIYORY1" }, new[] { "HAITOU", "HAITOU1" } })
                Assert.True(Corrected(f[0], d, f[1], "訂\u3000正").Contains("訂正分"), f[0]);

            // GENHYO_14 prints two people per sheet, so the first two KOBETU6 rows in VIEWIDX
            // order get different marks, and one pass must show both.
            var pay = d.T.Tables["KOBETU6"].Select("", "VIEWIDX");
            pay[0]["C1050"] = "訂\u3000正"; pay[1]["C1050"] = "無\u3000効";
            // Two marks make Corrected select the first two KSYAIN1 rows, both marked as
            // corrections in the selection itself. The per-person C1050 values set above decide
            // which mark each half prints.
            var pair = Corrected("GENHYO_14", d, "KSYAIN1", "訂\u3000正", "訂\u3000正");
            Assert.Contains("訂正分", pair);
            Assert.Contains("無効分", pair);

            // Both remarks go into the first KOBETU7 row. The predicate needs both strings inside
            // one drawn text, so they must come out in the same remarks block.
            var k7 = d.T.Tables["KOBETU7"].Select("", "VIEWIDX")[0];
            k7["C1258"] = "前職分を含む"; k7["C1325"] = "住宅借入金等特別控除";
            Assert.Contains(ReportPrintTests.Preview("GENHYO_14_Teisei", d), t => t.Contains("前職分を含む") && t.Contains("住宅借入金等特別控除"));
        }

        /// <summary>基礎控除申告書 兼 配偶者控除等申告書 兼 所得金額調整控除申告書（SKISOH_1、SKISOH_2）は給与の支払者の名称と所在地を印字する。</summary>
        [Fact]
        public void DeclarationPrintsThePayer()
        {
            // The payer name asserted below is not set in this test. It must come from what
            // ReportPrintTests.NewData stores.
            var d = ReportPrintTests.NewData();
            d["X_TYOSYUGIMUSYAADR"].S = "東京都千代田区丸の内１－１";
            // C1 = 1 is the employee's key. C14 gives the employee a name to print.
            var e = ReportPrintTests.Row(d, "KSYAIN1");
            e["C1"] = 1; e["C14"] = "佐藤　太郎";
            // One default row in each related table. Values are filled only in KSYAIN1 and
            // KOBETU2.
            foreach (string t in new[] { "KOBETU1", "KOBETU5", "KOBETU8" }) ReportPrintTests.Row(d, t);
            var k2 = ReportPrintTests.Row(d, "KOBETU2");
            // The same KOBETU2 row is reused. C1925 = 1 must pick SKISOH_1 and 0 must pick
            // SKISOH_2, as the assertion on the first draw class checks, and the document is
            // rebuilt on each pass.
            foreach (byte form in new byte[] { 1, 0 })
            {
                k2["C1925"] = form;
                var doc = ReportPrintTests.Document("SKISOH", d);
                Assert.Equal(form == 1 ? "SKISOH_1" : "SKISOH_2", ((DrawClass)doc.DrawClassList[0]).ID);
                int pages;
                var drawn = ReportPrintTests.Render(doc, out pages);
                Assert.Contains("株式会社テスト商事", drawn);
                Assert.Contains("東京都千代田区丸の内１－１", drawn);
            }
        }

        /// <summary>
        /// 基礎控除申告書（SKISOH）: 給与の支払者の法人番号はプレビューのマスク印刷（PRINT13）のとおり（0 全桁、1 ＊、2 印字しない）。
        /// 申告者の住所は判定（cond）を通り、48バイト以下なら PrintSKISOH の 2.8 で印字する（レイアウトの 2.3 のままではない）。
        /// </summary>
        [Fact]
        public void DeclarationMasksThePayersNumberAndSizesTheAddress()
        {
            var d = ReportPrintTests.NewData();
            // The payer-number field holds a key, and the 13-digit number sits in the cipher
            // data's NUMBER1 table under that same key.
            d["KKIHON_T_3_1_1"].SS = "KKIHON_3";
            d.CipherD.T.Tables["NUMBER1"].Rows.Add("KKIHON_3", "7000012050002");
            var e = ReportPrintTests.Row(d, "KSYAIN1");
            e["C1"] = 1; e["C18"] = "札幌市中央区北一条西２－３";
            foreach (string t in new[] { "KOBETU1", "KOBETU2", "KOBETU5", "KOBETU8" }) ReportPrintTests.Row(d, t);
            // Three cases for the PRINT13 option: the full digits expect option 0, the asterisk
            // string option 1, and null option 2, where no number is printed.
            foreach (var mask in new[] { "7000012050002", "*************", null })
            {
                // The mapping works as a trace shows: null gives 2, "*************" starts with
                // '*' and gives 1, and "7000012050002" gives 0.
                d[HoteiUtility.PRINT13].I = mask == null ? 2 : mask[0] == '*' ? 1 : 0;
                var doc = ReportPrintTests.Document("SKISOH", d);
                // size stays 0 unless a text record containing the declarant's address is drawn.
                // The 2.8 assertion therefore also proves that the address printed.
                float size = 0;
                ((DrawClass)doc.DrawClassList[0]).onInjiColor += (ref OutRecClass o) => { if (o.IsTextCode && o.Text != null && o.Text.Contains("札幌市中央区北一条西２－３")) size = o.Font.Size; };
                int pages;
                // Only 13-character strings starting with '7' or '*' have the corporate number's
                // shape, so in the null case the list must be empty.
                var numbers = ReportPrintTests.Render(doc, out pages).Where(t => t.Length == 13 && (t[0] == '7' || t[0] == '*')).ToList();
                Assert.Equal(mask == null ? new string[0] : new[] { mask }, numbers);
                Assert.Equal(2.8f, size);
            }
        }

        /// <summary>
        /// 異動申告書（SYAIRN、CUPS の PDF）: 画面が受ける最長の 40 バイト（全角20字）の氏名は、PrintSYAIRN が大きさを決めない長さでもレイアウトの字の大きさで
        /// その欄（30.8～69.2 mm）に収まる（2.7 では 84 mm まで出て住所の欄に重なった）。PrintSYAIRN が 3.4 にする 20 バイトの ASCII の氏名も、
        /// 半角が全角の半分の書体（ＭＳ ゴシック → IPAGothic）で収まる（IPAexGothic では 71.2 mm まで出た）。
        /// </summary>
        [Fact]
        public void ChangeListPrintsTheLongestNameInsideItsBox()
        {
            // The first name is 20 full-width characters (40 bytes). The second is 20 ASCII
            // letters (20 bytes).
            foreach (string name in new[] { "勘解由小路五十嵐左衛門之丞長宗我部元親太", "MAXIMILIANWOLFGANGAB" })
            {
                // Staff(0) gives three employees. Only the first employee's name is replaced.
                var d = HakushiPrintTests.Staff(0);
                d.T.Tables["KSYAIN1"].Select("", "VIEWIDX")[0]["C14"] = name;
                var pc = ReportPrintTests.Load("SYAIRN", d);
                // One flag per employee row. All three are printed, and every occurrence of the
                // name's words must fall in the box.
                pc.SetSelectedItems(new[] { true, true, true });
                PrintsInside(pc, name, 30.8f, 69.2f);
            }
        }

        /// <summary>
        /// 非居住者等の不動産の使用料等の支払調書（HIFUDO、CUPS の PDF）の物件の所在地（fit）: 9 バイトの所在地は 1.5 mm 以上の字、横倍率 0.8 以上の1行で、
        /// 画面の最長の 100 バイトは欄（52.8～81.9 mm、32～38 mm の行）に何行かで収まる（前は長さによらず 1 mm の 0.45 倍で、短い所在地も読めなかった）。
        /// </summary>
        [Fact]
        public void PropertyLocationPrintsShortValuesLegiblyAndTheLongestInsideItsBox()
        {
            var d = ReportPrintTests.NewData();
            // A 9-character ASCII location: it must print on one line (Text.Length == 1) no
            // smaller than 1.5 mm and at a stretch of at least 0.8.
            var r = ReportPrintTests.Row(d, "HIFUDO1");
            r["C22"] = "OSAKA 1-1";
            // Single() requires exactly one record for field HIFUDO_D_1_C22.
            var item = WithholdingSlipLayoutTests.Printed("HIFUDO", d).Single(o => o.FieldName.ToString() == "HIFUDO_D_1_C22");
            Assert.True(item.Font.Size >= 1.5f && item.Stretch >= 0.8f && item.Text.Length == 1, item.ToString());
            // Ten repetitions of a 10-letter block give 100 ASCII characters.
            string address = string.Concat(Enumerable.Repeat("ZQXJKVWYBG", 10));
            r["C22"] = address;
            var pc = ReportPrintTests.Load("HIFUDO", d);
            // This SetSelectedItems overload takes a count or index rather than a flag array.
            pc.SetSelectedItems(1);
            // Besides the 52.8–81.9 mm width, each word's top must lie between 32 and 38 mm. Lines
            // that spill above or below the row fail.
            PrintsInside(pc, address, 52.8f, 81.9f, 32f, 38f);
        }

        /// <summary>退職所得の源泉徴収票一覧表（TAISRN_1）: 画面の最長（100 バイト）の全角の住所も、CUPS の PDF で 28.4 mm の欄（10.8-39.2 mm）に収まる。</summary>
        [Fact]
        public void RetirementListPrintsTheLongestAddressInsideItsBox()
        {
            const string address = "北海道札幌市中央区北一条西二十三丁目四番地五号札幌中央第一ビルディング東館十九階南側一九〇一号室内部";
            var d = ReportPrintTests.NewData();
            // The year is 8 for this data.
            d["X_NENBUN"].I = 8;
            var r = ReportPrintTests.Row(d, "TAISYK1");
            // The recipient row also gets an amount of 1,000,000 alongside the long address.
            r["C16"] = address; r["C31"] = 1000000m;
            PrintsInside(ReportPrintTests.Load("TAISRN_1", d), address, 10.8f, 39.2f);
        }

        /// <summary>
        /// 印刷クラスが値を替える項目は判定（cond）を通る: 給与支払報告書（GKYUYO）の年分 1 は PrintGKYUYO が「元」と、総括表（SOKATU_0/2 の上下、SOKATU_1/3）の
        /// 給与の支払期間（自）と支払年月日（KSITYO C69・C71）の元号の略称「令」は PrintSOKATU が「令和」と印字する（cond がなく、1 と 令 のままだった）。
        /// </summary>
        [Fact]
        public void ReportItemsTheClassRewritesPassItsJudgement()
        {
            var d = HakushiPrintTests.Staff(0);
            // Year 1 must print as "元" on GKYUYO. Only the first text line of the X_NENBUN records
            // is compared.
            d["X_NENBUN"].I = 1;
            Assert.Equal(new[] { "元" }, WithholdingSlipLayoutTests.Printed("GKYUYO", d).Where(o => o.FieldName.ToString() == "X_NENBUN").Select(o => o.Text[0]));
            var k = ReportPrintTests.Row(d, "KSITYO1");
            // C67 = 1 and the era abbreviation "令" in both date columns C69 and C71 of the
            // municipality row.
            k["C1"] = 1; k["C67"] = (byte)1; k["C69"] = k["C71"] = "令";
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            try
            {
                // Each style is combined with both ids. SOKATU expects four "令和" (two date fields
                // on each of its upper and lower halves), and SOKATU_3 expects two.
                foreach (int style in new[] { 0, 1 })           // 様式１: SOKATU_0 / SOKATU_1、様式２: SOKATU_2 / SOKATU_3
                    foreach (var id in new[] { "SOKATU", "SOKATU_3" })
                    {
                        option.SokatuPrintStyle = style;
                        // The filter matches on the field's 要素３ only, so any column numbered 69 or
                        // 71 from any table is counted.
                        var dates = WithholdingSlipLayoutTests.Printed(id, d).Where(o => o.FieldName.要素３ == "69" || o.FieldName.要素３ == "71").Select(o => o.Text[0]);
                        Assert.Equal(Enumerable.Repeat("令和", id == "SOKATU" ? 4 : 2), dates);
                    }
            }
            finally
            {
                // The style is reset to 0, not to the value it had before the test.
                option.SokatuPrintStyle = 0;
            }
        }

        /// <summary>
        /// 総括表・納付書・合計表の文字の欄は、画面が受ける最長の値（全角）も欄の中に印字する（fit）: 報酬・料金等の所得税徴収高計算書（NHOSYU）の摘要 60 バイト・
        /// 区分（13欄・14欄）40 バイト（3.2 で 96・64 mm、欄は 45 mm）、総括表（SOKATU_0/2 の上下、SOKATU_1/3）の税理士の肩書・直接受任・連絡者 40 バイトと
        /// 電話番号の市外局番 5 桁（肩書は 27・14 mm の欄に 70・52 mm）、合計表（GHOTEI・GHKYJU とその（２）～（４））の元号 40 バイト（8・10 mm の欄に 60 mm）。
        /// </summary>
        [Fact]
        public void ReportTextAtTheScreensLongestStaysInsideItsBox()
        {
            // full(n) returns n/2 full-width characters, that is n bytes. For example, full(40)
            // returns the first 20 characters of the 34-character doubled string, and full(60)
            // returns 30.
            System.Func<int, string> full = n => string.Concat(Enumerable.Repeat("東京都千代田区丸の内一丁目二番三号", 2)).Substring(0, n / 2);
            var d = ReportPrintTests.NewData();
            // Zeirishi division 1, so the tax accountant's title and direct-engagement fields are
            // filled at the maximum 40 bytes.
            d["X_ZEIRISHIKBN"].I = 1;
            d["X_ZEIRISHIKATAGAKI"].S = d["X_ZEIRISHITYOKUSETUZYUNIN"].S = full(40);
            // A five-digit area code, the longest the screen takes.
            d["X_ZEIRISHITELtel1"].S = "12345";
            var n = ReportPrintTests.Row(d, "NHOSYU1");
            n["C164"] = full(60); n["C131"] = n["C141"] = full(40);
            var k = ReportPrintTests.Row(d, "KSITYO1");
            k["C1"] = 1; k["C67"] = (byte)1; k["C72"] = full(40);
            // The same era field is filled for s = 1, 11, 21 and 31 on both the GHOTEI and GHKYJU
            // summaries.
            foreach (int s in new[] { 1, 11, 21, 31 }) d["GHOTEI_T_" + s + "_1_18"].S = d["GHKYJU_T_" + s + "_1_12"].S = full(40);
            // The first nine ids do not depend on the summary-table style. For style 1 only the
            // last two, SOKATU and SOKATU_3, are checked again (ids.Skip(9)).
            var ids = new List<string> { "NHOSYU", "GHOTEI", "GHOTEI_2", "GHOTEI_3", "GHOTEI_4", "GHKYJU", "GHKYJU_2", "GHKYJU_3", "GHKYJU_4", "SOKATU", "SOKATU_3" };
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            try
            {
                foreach (int style in new[] { 0, 1 })           // 様式２: SOKATU_2 / SOKATU_3 も
                {
                    option.SokatuPrintStyle = style;
                    // Records with an empty field name are captions and are excluded, so only data
                    // items are checked for overflow.
                    foreach (var id in style == 0 ? ids : ids.Skip(9))
                        Assert.Empty(ComputedItemsPrintTests.Overflowing(WithholdingSlipLayoutTests.Printed(id, d).Where(o => o.FieldName.ToString() != "").ToList()));
                }
            }
            finally
            {
                option.SokatuPrintStyle = 0;
            }
        }

        /// <summary>
        /// pc の提出用を CUPS の PDF プリンタに印刷し、value の語がつながって value になり、どれも x0～x1 mm の内（PDF の丸めの 0.05 mm まで）にあり、
        /// y1 があれば上端が y0～y1 mm にあることを確かめる
        /// </summary>
        internal static void PrintsInside(PrintClass pc, string value, float x0, float x1, float y0 = 0, float y1 = float.MaxValue)
        {
            // TargetFlags = 1 selects the 提出用 copy. The draw classes are then put into a plain
            // (non-preview) document, so Print goes to the printer.
            pc.TargetFlags = 1;
            var doc = new HandDocument();
            doc.DrawClassList.AddRange(pc.DrawClasses);
            PrintsInside(doc, value, x0, x1, y0, y1);
        }

        /// <summary>文書 doc を CUPS の PDF プリンタに印刷し、value の語が PrintsInside(pc, …) と同じく欄の内にあることを確かめる</summary>
        internal static void PrintsInside(HandDocument doc, string value, float x0, float x1, float y0 = 0, float y1 = float.MaxValue)
        {
            // The print runs under ReportPrintTests.Printed, which expects one output file and
            // runs pdftotext -bbox on it. Element [0] is that one result.
            string bbox = ReportPrintTests.Printed(() => doc.Print(), 1, "pdftotext -bbox {0} -")[0];
            // Only words contained in value are kept, so labels and other items are ignored.
            var words = ComputedItemsPrintTests.Words(bbox).Where(w => w.t.Length > 0 && value.Contains(w.t)).ToList();
            string seen = string.Join(" ", words.Select(w => w.t + "@" + w.x0 + "-" + w.x1 + "," + w.y));
            // Joined in output order, the kept words must rebuild value exactly, so a missing,
            // repeated or reordered line fails. Each word must lie in x0–x1 within Touch, and its
            // y in [y0, y1). The default y1 of float.MaxValue leaves y unchecked.
            Assert.True(string.Concat(words.Select(w => w.t)) == value && words.All(w => w.x0 >= x0 - ComputedItemsPrintTests.Touch && w.x1 <= x1 + ComputedItemsPrintTests.Touch && w.y >= y0 && w.y < y1), seen);
        }

        /// <summary>
        /// 月別一覧表（TUKIRN）: 賞与1～5 の総支給・社会保険料・算出税額を月の列の後に、年計に数えたとおり印字し、頁計をどの頁にも、合計を最終頁にだけ印字する
        /// （9人で2頁: 1頁目の頁計は8人分、2頁目の頁計は1人分、合計は9人分）。
        /// </summary>
        [Fact]
        public void MonthlyListPrintsBonusesPageTotalsAndTheGrandTotal()
        {
            var d = ReportPrintTests.NewData();
            // Nine employees, one more than page one holds, so the list runs to two pages.
            d.CreateInitDBRows("KOBETU1", 9);
            foreach (var k in d.T.Tables["KOBETU1"].Select("", "VIEWIDX"))
            {
                // C1 = VIEWIDX gives each row its own key.
                k["C1"] = k["VIEWIDX"];
                // Month column 300,000 / 45,000 / 6,000 and bonus 1 500,000 / 75,000 / 20,000. The
                // year totals per person are therefore 800,000 / 120,000 / 26,000.
                k["C141"] = 300000m; k["C161"] = 45000m; k["C231"] = 6000m;
                k["C155"] = 500000m; k["C175"] = 75000m; k["C245"] = 20000m;
            }
            var doc = ReportPrintTests.Document("TUKIRN", d);
            // One list per page. CurPageNo is 1-based, so it indexes CurPageNo - 1. The third list
            // is only headroom.
            var pages = new[] { new List<string>(), new List<string>(), new List<string>() };
            var dc = (DrawClass)doc.DrawClassList[0];
            // Empty strings are dropped so that counts compare only printed values.
            dc.onInjiColor += (ref OutRecClass o) => { if (o.IsTextCode && o.Text != null) pages[dc.CurPageNo - 1].AddRange(o.Text.Where(t => !string.IsNullOrEmpty(t))); };
            int count;
            ReportPrintTests.Render(doc, out count);
            Assert.Equal(2, count);
            // 1頁目: 8人の賞与と年計（800,000 = 300,000 + 500,000）、頁計は賞与1の列 8×500,000、年計 8×800,000
            foreach (string s in new[] { "500,000", "75,000", "20,000", "800,000", "120,000", "26,000" })
                Assert.Equal(8, pages[0].Count(t => t == s));
            // Page totals trace as 8 × 500,000 = 4,000,000, 8 × 75,000 = 600,000, 8 × 20,000 =
            // 160,000, 8 × 800,000 = 6,400,000, 8 × 120,000 = 960,000 and 8 × 26,000 = 208,000.
            foreach (string s in new[] { "頁計", "4,000,000", "600,000", "160,000", "6,400,000", "960,000", "208,000" })
                Assert.Contains(s, pages[0]);
            // "合計" must not appear on page 1, because the grand total goes on the last page only.
            Assert.DoesNotContain("合計", pages[0]);
            // 2頁目: 1人と、その頁計（同じ額）と、9人の合計
            Assert.Equal(2, pages[1].Count(t => t == "500,000"));
            // The grand total for nine: 4,500,000, 675,000, 180,000, 7,200,000, 1,080,000 and
            // 234,000.
            foreach (string s in new[] { "合計", "4,500,000", "675,000", "180,000", "7,200,000", "1,080,000", "234,000" })
                Assert.Contains(s, pages[1]);
        }

        /// <summary>月別一覧表（TUKIRN）の社員の行の C370 欄（C351～C363・C365～C369 の和）は、正の額に負の印（IsMinus）を付けない。</summary>
        [Fact]
        public void MonthlyListPrintsAPositiveRowSumWithoutTheMinusSign()
        {
            var d = ReportPrintTests.NewData();
            var k = ReportPrintTests.Row(d, "KOBETU1");
            // Only C351 is given a value, so the row sum C370 is 10,000, which is positive.
            k["C1"] = k["VIEWIDX"]; k["C351"] = 10000m;
            var doc = ReportPrintTests.Document("TUKIRN", d);
            // Records with an empty 個別判定要素 are the employee's row, not the totals. Exactly one is
            // expected, and it must not carry IsMinus.
            var minus = new List<bool>();
            ((DrawClass)doc.DrawClassList[0]).onInjiColor += (ref OutRecClass o) => { if (o.FieldName.ToString() == "KOBETU_D_1_C370" && o.Jyoken.個別判定要素 == "") minus.Add(o.IsMinus); };
            int count;
            ReportPrintTests.Render(doc, out count);
            Assert.Equal(new[] { false }, minus);
        }
    }
}
