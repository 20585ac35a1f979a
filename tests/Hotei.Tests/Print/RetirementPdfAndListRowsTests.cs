/*
 * Tests that the retirement-income withholding slip, the non-resident lists, the summary report
 * and the single-sheet payment slips print their items with the right text, size and position.
 * Each test fills a fresh DataManager through the ReportPrintTests helpers and builds a document
 * or print class for a form ID. It then either renders the form and inspects the drawn OutRecClass
 * items (text, font size, stretch, range), or drives the PDF export dialog and reads back the text
 * of the PDF it wrote. Drawn attaches to onInjiColor on every DrawClass before rendering, so it
 * sees each item as it is actually drawn. Field reads private fields of the dialog. One test
 * changes the shared ConfigManager print option and sets it back to 0 in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37.PDF;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>退職所得の源泉徴収票の PDF、非居住者の一覧表と総括表の行、1枚の支払調書の支払を受ける者の住所。</summary>
    public class RetirementPdfAndListRowsTests
    {
        /// <summary>PrintHotei.Load(id) の1人目のページを描き、描いた項目（判定の後）を返す</summary>
        static List<OutRecClass> Drawn(string id, DataManager d)
        {
            // The handler has to be attached before Render, because onInjiColor fires once per
            // item during drawing and nothing is collected afterwards.
            var doc = ReportPrintTests.Document(id, d);
            var items = new List<OutRecClass>();
            foreach (DrawClass dc in doc.DrawClassList)
                dc.onInjiColor += (ref OutRecClass o) => { if (o.IsTextCode && o.Text != null) items.Add(o); };
            int pages;
            // The page count is not needed here; only the collected items are returned.
            ReportPrintTests.Render(doc, out pages);
            return items;
        }

        /// <summary>
        /// Walks from the runtime type up through each BaseType, using DeclaredOnly at each level,
        /// so a private field declared on a base class of the dialog is still found; GetField on
        /// the derived type alone would not return it.
        /// </summary>
        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            // Reached only when no type in the chain declares the name, so a renamed field fails
            // the test with its name instead of a null cast.
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// 法定調書のPDF出力の退職所得の源泉徴収票（年分 7 まで TAISYK_5、8 から TAISYK_9）は、用紙の様式（TAISYK_6）と同じく
        /// 区分ごとの道府県民税・内書・摘要、退職所得控除額、勤続年数、就職・退職年月日（元号と元号の番号）を印字する。
        /// </summary>
        [Fact]
        public void RetirementPdfPrintsThePaperFormsItems()
        {
            // Year 7 is checked against TAISYK_5 and year 8 against TAISYK_9 (chosen at the form
            // ID below), covering both PDF layouts.
            foreach (int year in new[] { 7, 8 })
            {
                // Each year gets its own empty folder, so the Single lookup of the PDF finds only
                // the file this run wrote.
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                var d = ReportPrintTests.NewData();
                d["X_NENBUN"].I = year;
                var r = ReportPrintTests.Row(d, "TAISYK1");
                // The expected rows below trace these values: C31 5,000,000 with C30 shown as
                // (700,000) in section 1, C32 as its withholding tax, C33 and C34 as the municipal
                // and prefectural taxes, and C35 as its remarks.
                r["C19"] = "山田　太郎"; r["C31"] = 5000000m; r["C32"] = 101000m; r["C33"] = 12300m; r["C34"] = 8200m; r["C30"] = 700000; r["C35"] = "一の摘要";
                // Section 3 gets only a prefectural tax and remarks, so its withholding and
                // municipal taxes are expected to print as 0.
                r["C51"] = 900000m; r["C54"] = 3300m; r["C55"] = "三の摘要";
                r["C60"] = 800m; r["C61"] = 20;
                // Era letter, year, month, day and era number of the hire date; the row expected
                // is "平成 18年 4月 1日" followed by era number 4.
                r["C63"] = "平"; r["C64"] = 18; r["C65"] = 4; r["C66"] = 1; r["C62"] = 4;
                // The retirement year follows the loop year, so the expected row reads "令和 7年" or
                // "令和 8年" with era number 5.
                r["C68"] = "令"; r["C69"] = year; r["C70"] = 3; r["C71"] = 31; r["C67"] = 5;
                using (var dlg = new HoteiPdfDialog(d, null))
                {
                    // Showing the dialog creates its controls, so the label, grid and hashtable
                    // set next exist and are read by OnPrintOut.
                    dlg.Show();
                    ((Label)Field(dlg, "labelExportFolderPath")).Text = dir;
                    // Must match the ID in the grid's fourth cell and the key of RangeItems.
                    string id = year == 7 ? "TAISYK_5" : "TAISYK_9";
                    var grid = (HandDataGridView)Field(dlg, "handDataGridView");
                    // Ticks the checkbox in column 1 of the grid row whose fourth cell holds the
                    // form ID; First throws if the dialog lists no such form.
                    grid.Rows.Cast<DataGridViewRow>().First(g => (string)g.Cells[3].Value == id).Cells[1].Value = true;
                    ((Hashtable)Field(dlg, "RangeItems"))[id] = new[] { true };
                    // OnPrintOut writes the name of the subfolder it created into args[0], which
                    // the PDF path is built from below.
                    var args = new object[] { null };
                    // OnPrintOut is private and called by reflection; a return of 0 is taken as
                    // success.
                    Assert.Equal(0, (int)typeof(HoteiPdfDialog).GetMethod("OnPrintOut", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, args));
                    string pdf = Directory.GetFiles(Path.Combine(dir, (string)args[0], "退職所得の源泉徴収票"), "*.pdf").Single();
                    // Runs of spaces in the extracted text are collapsed to one, so rows compare
                    // regardless of how far apart pdftotext places the cells.
                    var lines = PdfOutputTests.PdfText(pdf).Split('\n').Select(l => string.Join(" ", l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))).ToList();
                    // The last row expects section 2's labels with no values, since nothing was
                    // entered for it.
                    foreach (var row in new[] { "支払金額（１） 5,000,000 内書（１） (700,000)", "源泉徴収税額（１） 101,000 摘要（１） 一の摘要",
                        "特別徴収税額・市町村民税（１） 12,300 道府県民税（１） 8,200", "源泉徴収税額（３） 0 摘要（３） 三の摘要", "特別徴収税額・市町村民税（３） 0 道府県民税（３） 3,300",
                        "退職所得控除額 800 万円 勤続年数 20 年", "就職年月日 平成 18年 4月 1日 （元号の番号） 4", "退職年月日 令和 " + year + "年 3月 31日 （元号の番号） 5", "支払金額（２） 内書（２）" })
                        Assert.True(lines.Contains(row), id + ": " + row + "\n" + string.Join("\n", lines));
                }
                // Removes the folder and the PDF inside it; this line is skipped if an assertion
                // above fails.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 非居住者等の給与・報酬…の一覧表（HKYJRN）は頁ごとの頁計と最終頁の合計・うち提出分を、不動産の使用料等の一覧表（HKSIRN）は合計のうち提出分を
        /// 区分・課税区分ごとに印字する（提出 C16 が 0 の者だけ）。
        /// </summary>
        [Fact]
        public void NonResidentListsPrintPageAndSubmittedRows()
        {
            // A fresh data set holds nothing but the rows created below.
            var d = ReportPrintTests.NewData();
            d.CreateInitDBRows("HIKYJU1", 11);                 // 10 行で 1 頁: 2 頁
            var pay = d.T.Tables["HIKYJU1"].Select("", "VIEWIDX");
            for (int i = 0; i < pay.Length; i++)
            {
                // Every payee gets the same amounts, 100,000 paid and 20,420 tax, so the sums
                // below are counts times these values.
                pay[i]["C15"] = "受給者" + (i + 1); pay[i]["C21"] = "給料賞与等"; pay[i]["C25"] = 100000m; pay[i]["C26"] = 20420m;
                pay[i]["C16"] = (byte)(i == 0 || i == 10 ? 1 : 0);   // 1 人目と 11 人目は提出しない
            }
            d.CreateInitDBRows("HIFUDO1", 3);
            var rent = d.T.Tables["HIFUDO1"].Select("", "VIEWIDX");
            for (int i = 0; i < rent.Length; i++)
            {
                rent[i]["C15"] = "貸主" + (i + 1); rent[i]["C26"] = 500000m; rent[i]["C27"] = 102100m; rent[i]["C16"] = (byte)(i == 1 ? 1 : 0);
            }
            int pages;
            // Render returns the drawn strings; joining them with bars, with bars at both ends as
            // well, lets Contains match a sequence of whole adjacent cells.
            string list = "|" + string.Join("|", ReportPrintTests.Render(ReportPrintTests.Document("HKYJRN", d), out pages)) + "|";
            Assert.Equal(2, pages);
            // Page 1 holds payees 1 to 10: 10 × 100,000 = 1,000,000 and 10 × 20,420 = 204,200.
            // Page 2 holds payee 11 alone. The total is 11 → 1,100,000 and 224,620, and the
            // submitted part excludes payees 1 and 11: 9 → 900,000 and 183,780.
            foreach (var row in new[] { "|頁計|給料賞与等|10|1,000,000|204,200|退職手当等|", "|頁計|給料賞与等|1|100,000|20,420|退職手当等|",
                "|合計|給料賞与等|11|1,100,000|224,620|退職手当等|", "|うち提出分|給料賞与等|9|900,000|183,780|退職手当等|" })
                Assert.True(list.Contains(row), "HKYJRN: " + row + "\n" + list);
            // HKSIRN is read through Preview, with the same bar wrapping as above.
            string rents = "|" + string.Join("|", ReportPrintTests.Preview("HKSIRN", d)) + "|";
            // Three landlords × 500,000 = 1,500,000 and 3 × 102,100 = 306,300; the row carries the
            // same count and sums twice in sequence.
            Assert.True(rents.Contains("|一般分|3|1,500,000|306,300|3|1,500,000|306,300|"), rents);
            // Landlord 2 has C16 = 1, so the submitted general part is 2 → 1,000,000 and 204,200.
            Assert.True(rents.Contains("|うち提出分　一般分|2|1,000,000|204,200|うち提出分　軽減分|"), rents);
        }

        /// <summary>総括表（様式１・２の A4 SOKATU_0/SOKATU_2 と A5 SOKATU_1/SOKATU_3）は、合計表と同じく関与税理士の電話番号を他の税理士の項目と並べて印字する。</summary>
        [Fact]
        public void SummaryReportPrintsTheTaxAccountantsTelephone()
        {
            var d = ReportPrintTests.NewData();
            var r = ReportPrintTests.Row(d, "KSITYO1");
            r["C1"] = 1; r["C11"] = "千代田区";
            // The telephone number is held in three parts; the expected cells draw each part and
            // each hyphen as separate strings.
            d["X_ZEIRISHINM"].S = "税理　士郎"; d["X_ZEIRISHITELtel1"].S = "03"; d["X_ZEIRISHITELtel2"].S = "1234"; d["X_ZEIRISHITELtel3"].S = "5678";
            // The option object is shared through ConfigManager, so changes to it persist across
            // tests until reset.
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            try
            {
                foreach (int style in new[] { 0, 1 })           // 様式１: SOKATU_0 / SOKATU_1、様式２: SOKATU_2 / SOKATU_3
                    foreach (var id in new[] { "SOKATU", "SOKATU_3" })
                    {
                        // The style is set before each Preview; together with the two IDs this
                        // covers all four A4/A5 forms.
                        option.SokatuPrintStyle = style;
                        string drawn = "|" + string.Join("|", ReportPrintTests.Preview(id, d)) + "|";
                        Assert.Contains("税理　士郎", drawn);
                        Assert.True(drawn.Contains("電話番号|03|-|1234|-|5678|"), id + " " + style + ": " + drawn);
                    }
            }
            finally
            {
                // Always put back to style 0, even when an assertion fails inside the loop.
                option.SokatuPrintStyle = 0;
            }
        }

        /// <summary>1枚の支払調書（新規の様式と PDF 出力）は、全角31字の支払を受ける者の住所を印字クラスの縮小で枠の幅に収める。</summary>
        [Fact]
        public void LongPayeeAddressStaysInsideItsFrame()
        {
            string address = "東京都千代田区霞が関一丁目一番一号中央合同庁舎第五号館別館三階";
            // The length is asserted so that the width check below really uses 31 characters.
            Assert.Equal(31, address.Length);
            foreach (var form in new[] { "HOUSYU", "HOUSYU_2", "SIYORY", "SIYORY_2", "HAITOU", "HAITOU_2", "ASSENN_2", "YZRIUK_2", "HIFUDO_2", "HIKYJU_2" })
            {
                var d = ReportPrintTests.NewData();
                // The table is the prefix before the underscore plus "1", e.g. "HOUSYU_2" →
                // "HOUSYU1".
                string table = form.Split('_')[0] + "1";
                ReportPrintTests.Row(d, table)["C14"] = address;
                // Single requires exactly one drawn item named like "HOUSYU_D_1_C14" for the form.
                var item = Drawn(form, d).Single(o => o.FieldName.ToString() == form.Split('_')[0] + "_D_1_C14");
                // The joined Text must equal the whole address, so shrinking to fit must not drop
                // or cut characters.
                Assert.Equal(address, string.Join("", item.Text));
                // Treats each full-width character as one font size wide and scales by the
                // horizontal stretch; e.g. size 2 × stretch 0.8 × 31 = 49.6 must not exceed the
                // box width.
                Assert.True(item.Font.Size * item.Stretch * address.Length <= item.Range.Width, form + ": " + item.Font.Size + " x " + item.Stretch);
            }
        }

        /// <summary>
        /// 印字クラスが決める大きさで枠に収まる: 社員一覧（KSYAIN/_1/_2/_3）の16バイトの役職名（PrintKSYAIN の 3.2×1.1 / 2.9×1.15）と、
        /// 前回提出分の非居住者の支払調書（HIKYJU_1/HIFUDO_1）の100バイトの摘要（48バイトずつ3行、2.8）。どちらも隣の項目に重ならない。
        /// </summary>
        [Fact]
        public void ClassSizedTitleAndSplitRemarksStayInsideTheirBoxes()
        {
            // Failures are collected instead of asserted one by one, so a single run reports every
            // case that overflows or overlaps.
            var bad = new List<string>();
            // Each case is run with half-width letters and with full-width text of the same byte
            // length.
            foreach (bool ascii in new[] { false, true })
            {
                var cases = new List<(string id, string table, string field, string value, string next)>();
                // The two flags are written as digits 6 and 7 of the case ID, e.g. "KSYAIN10", and
                // read back into KKIHON_T_1_1_21 and KKIHON_T_1_1_8 below.
                foreach (var v in new[] { (1, 1), (1, 0), (0, 1), (0, 0) })
                    cases.Add(("KSYAIN" + v.Item1 + v.Item2, "KSYAIN1", "C15", ascii ? "SALESDEPTMANAGER" : "営業本部第一課長", "C20"));
                // 100 half-width letters or 50 full-width characters, both 100 bytes.
                cases.Add(("HIKYJU_1", "HIKYJU1", "C161", ascii ? new string('A', 100) : new string('摘', 50), "C162"));
                cases.Add(("HIFUDO_1", "HIFUDO1", "C171", ascii ? new string('A', 100) : new string('摘', 50), "C172"));
                foreach (var c in cases)
                {
                    var d = ReportPrintTests.NewData();
                    var r = ReportPrintTests.Row(d, c.table);
                    r[c.field] = c.value;
                    // For "KSYAIN10", c.id[6] - '0' = 1 and c.id[7] - '0' = 0. The neighbouring
                    // column is filled so that the next item is drawn and can be checked for
                    // overlap.
                    if (c.table == "KSYAIN1") { d["KKIHON_T_1_1_21"].I = c.id[6] - '0'; d["KKIHON_T_1_1_8"].I = c.id[7] - '0'; r[c.next] = (byte)1; }
                    else r[c.next] = "備考";
                    // All four staff-list cases print form "KSYAIN"; the two flags set above
                    // choose which layout it draws.
                    var drawn = WithholdingSlipLayoutTests.Printed(c.id.StartsWith("KSYAIN") ? "KSYAIN" : c.id, d);
                    // Single needs exactly one drawn item whose name ends with "_D_1_" and the
                    // field.
                    var item = drawn.Single(o => o.FieldName.ToString().EndsWith("_D_1_" + c.field));
                    bad.AddRange(ComputedItemsPrintTests.Overflowing(new List<OutRecClass> { item }).Select(o => c.id + ": " + o));
                    // Any other drawn item whose range intersects the value's range is reported
                    // with both rectangles.
                    bad.AddRange(drawn.Where(o => o != item && o.Range.IntersectsWith(item.Range)).Select(o => c.id + ": " + o.Range + " over " + item.Range));
                }
            }
            Assert.True(bad.Count == 0, string.Join("\n", bad));
        }

        /// <summary>
        /// 画面が受ける最長の値は CUPS の PDF でも欄の中に出る: 社員一覧（KSYAIN）の 30 バイトの役職名は欄（72.8～101.2 mm）に、4名の退職所得の源泉徴収票
        /// （TAISYK_3・TAISYK_4）の 100 バイトの摘要は欄（29.58～102.51 mm、100.69～111.29 mm）に（前は 2.9 で 116 mm まで、1.87 で 123 mm まで一行に出て、
        /// 役員の列と、切り取り線を越えて右の票の摘要の見出しに重なった）。
        /// </summary>
        [Fact]
        public void LongestTitleAndRemarksPrintInsideTheirBoxes()
        {
            // 15 full-width characters, i.e. the 30 bytes the screen accepts.
            const string title = "営業本部第一営業部長代理補佐役";
            var d = ReportPrintTests.NewData();
            // Both flags 1, the layout the range 72.8 to 101.2 mm is checked against.
            d["KKIHON_T_1_1_21"].I = d["KKIHON_T_1_1_8"].I = 1;
            ReportPrintTests.Row(d, "KSYAIN1")["C15"] = title;
            CorrectionMarksAndTotalsTests.PrintsInside(ReportPrintTests.Load("KSYAIN", d), title, 72.8f, 101.2f);
            // Ten characters repeated 5 times: 50 full-width characters, 100 bytes.
            string remarks = string.Concat(Enumerable.Repeat("甲乙丙丁戊己庚辛壬癸", 5));
            foreach (var id in new[] { "TAISYK_3", "TAISYK_4" })
            {
                d = ReportPrintTests.NewData();
                ReportPrintTests.Row(d, "TAISYK1")["C80"] = remarks;
                var pc = ReportPrintTests.Load(id, d);
                // Selects the single person entered in TAISYK1.
                pc.SetSelectedItems(new[] { true });
                CorrectionMarksAndTotalsTests.PrintsInside(pc, remarks, 29.58f, 102.51f, 100.69f, 111.29f);
            }
        }

        /// <summary>
        /// 印刷クラスが大きさを決めない文字（fit）は、画面が受ける最長の値を全角でも数字でも欄に収める: 退職所得の源泉徴収票の役職名 30 バイト、区分ごとの摘要 20、
        /// 摘要 100（年分 8 から 200）、一覧表の（役職名）と（提出市町村：…）、社員一覧の役職名と取込用ID・パスワード 20、保険料控除申告書の所属・退職予定日等 40、
        /// 報酬等の受給者一覧の号と納付書区分（選択肢の最長 21・59 バイト）（前はどれも一行のまま欄を越えた）。
        /// </summary>
        [Fact]
        public void LongestUnsizedTextsStayInsideTheirBoxes()
        {
            var bad = new List<string>();
            // Items with an empty FieldName are skipped, so only data items are measured; each
            // failure is prefixed with the form or case ID.
            Action<string, List<OutRecClass>> check = (id, drawn) => bad.AddRange(ComputedItemsPrintTests.Overflowing(drawn.Where(o => o.FieldName.ToString() != "").ToList()).Select(o => id + ": " + o));
            foreach (bool digits in new[] { false, true })
            {
                // text(n) is n bytes: n digits, or n / 2 full-width characters, e.g. text(30) is
                // 15 of them.
                Func<int, string> text = n => digits ? new string('0', n) : new string('摘', n / 2);
                foreach (var id in new[] { "TAISYK_1", "TAISYK_2", "TAISYK_3", "TAISYK_4", "TAISYK_6", "TAISYK_7", "TAISYK_8", "TAISYK_10", "TAISRN", "TAISRN_1" })
                {
                    var d = ReportPrintTests.NewData();
                    var r = ReportPrintTests.Row(d, "TAISYK1");
                    r["C18"] = text(30); r["C301"] = text(20); r["C80"] = text(100); r["C313"] = text(200);
                    // The three remarks per section, in both column groups, are each filled to 20
                    // bytes.
                    foreach (var c in new[] { "C35", "C45", "C55", "C135", "C145", "C155" }) r[c] = text(20);
                    // IDs starting with "TAISYK_1" (TAISYK_1 and TAISYK_10) select the person with
                    // an explicit true; the others use the default selection.
                    check(id, id.StartsWith("TAISYK_1") ? WithholdingSlipLayoutTests.Printed(id, d, true) : WithholdingSlipLayoutTests.Printed(id, d));
                }
                foreach (int flags in new[] { 0, 1, 2, 3 })     // KSYAIN_3、KSYAIN_2、KSYAIN_1、KSYAIN
                {
                    var d = HakushiPrintTests.Staff(0);
                    // flags / 2 and flags % 2 split the loop value into the two flags: 0 → (0,0),
                    // 1 → (0,1), 2 → (1,0), 3 → (1,1).
                    d["KKIHON_T_1_1_21"].I = flags / 2; d["KKIHON_T_1_1_8"].I = flags % 2;
                    foreach (System.Data.DataRow r in d.T.Tables["KSYAIN1"].Rows)
                    {
                        // Every staff row is filled, so each drawn person carries the longest
                        // values; C42 and C43 get 20 of '0' or 'l'.
                        r["C15"] = text(30); r["C42"] = r["C43"] = new string(digits ? '0' : 'l', 20); r["C12"] = r["C40"] = text(40);
                    }
                    check("KSYAIN" + flags, WithholdingSlipLayoutTests.Printed("KSYAIN", d));
                    // SHOKEN does not depend on the two flags, so it is checked once, with flags
                    // 0.
                    if (flags == 0) check("SHOKEN", WithholdingSlipLayoutTests.Printed("SHOKEN", d));
                }
            }
            var k = ReportPrintTests.NewData();
            var j = ReportPrintTests.Row(k, "KJUKYU1");
            // The longest choice strings of the two fields, 21 and 59 bytes.
            j["C16"] = "４ 野球選手・外交員等"; j["C18"] = "07 芸能人の役務の提供を内容とする事業を行う個人の報酬・料金";
            check("KJUKYU", WithholdingSlipLayoutTests.Printed("KJUKYU", k));
            Assert.True(bad.Count == 0, string.Join("\n", bad));
        }

        /// <summary>
        /// 印刷クラスが判定する項目は cond で判定に回る: 社員一覧（KSYAIN）、退職所得の源泉徴収票一覧表（TAISRN_1）、課税所得計算（TMESAI）の年分 1 は「元」と出て、
        /// 法定調書のPDF出力の退職所得の源泉徴収票（TAISYK_5・TAISYK_9）の 54 バイトまでの住所は PrintTAISYK の 3.0 で出る（前は「1」と、レイアウトの 1.8）。
        /// </summary>
        [Fact]
        public void YearAndPdfAddressGoThroughTheirClasses()
        {
            var d = HakushiPrintTests.Staff(0);
            // Year 1 is the case the print classes turn into "元".
            d["X_NENBUN"].I = 1;
            ReportPrintTests.Row(d, "TAISYK1")["C16"] = "東京都千代田区丸の内一丁目";
            foreach (var id in new[] { "KSYAIN", "TAISRN_1", "TMESAI" })
                Assert.Equal(new[] { "元" }, WithholdingSlipLayoutTests.Printed(id, d).Where(o => o.FieldName.ToString() == "X_NENBUN").Select(o => o.Text[0]).ToArray());
            foreach (var id in new[] { "TAISYK_5", "TAISYK_9" })
                Assert.Equal(3f, WithholdingSlipLayoutTests.Printed(id, d, true).Single(o => o.FieldName.ToString() == "TAISYK_D_1_C16").Font.Size);
        }
    }
}
