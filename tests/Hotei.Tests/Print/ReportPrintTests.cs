/*
 * Builds small in-memory data sets and loads each report's print class through PrintHotei.Load,
 * reached by reflection. Render prints the pages with a PreviewPrintController while an
 * onInjiColor handler collects every text drawn, in drawing order. Tests then check values, their
 * sequence, and the caption they sit under. Document, Preview and PrintsInTurn all build on Load
 * and Render. Printed instead sends real jobs to the CUPS PDF printer and reads back the new
 * files. Other tests open the preview dialog, read layouts straight from HoteiPrn37.dll, or check
 * box sizes with helpers from sibling test classes. Tests that change shared ConfigManager
 * settings or the static MessageManager.AnswerHook reset them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Linq;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hotei.Tests.Main;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>印刷プレビュー: 帳票の印刷クラス（PrintHotei.Load）とエンジンでページを描き、描いた文字を見る。</summary>
    public class ReportPrintTests
    {
        internal static DataManager NewData()
        {
            // Every call starts from a fresh DataManager. The payer name set here is what the
            // summary report and the PDF folder name are checked for.
            var d = NewDataSet.Create();
            d["X_TYOSYUGIMUSYANM"].S = "株式会社テスト商事";
            return d;
        }

        internal static DataRow Row(DataManager d, string table)
        {
            // CreateInitDBRows adds one initialised row. The row returned is the one with the
            // lowest VIEWIDX, so on a table that already holds rows this may not be the row just
            // added.
            d.CreateInitDBRows(table, 1);
            return d.T.Tables[table].Select("", "VIEWIDX")[0];
        }

        /// <summary>文書をプレビュー用に描き、描いた文字とページ数を返す</summary>
        internal static List<string> Render(HandDocument doc, out int pages)
        {
            var drawn = new List<string>();
            foreach (DrawClass dc in doc.DrawClassList)
                dc.onInjiColor += (ref OutRecClass o) => { if (o.IsTextCode && o.Text != null) drawn.AddRange(o.Text.Where(t => !string.IsNullOrEmpty(t))); };
            // With a PreviewPrintController, Print renders pages into memory and needs no printer.
            // The page count is then the length of GetPreviewPageInfo.
            doc.PrintController = new PreviewPrintController();
            doc.Print();
            pages = ((PreviewPrintController)doc.PrintController).GetPreviewPageInfo().Length;
            return drawn;
        }

        /// <summary>
        /// The class is fetched by its full name from the application assembly. Every Load and
        /// Preview call below goes through this Type with reflection.
        /// </summary>
        static readonly Type PrintHotei = typeof(FormMain).Assembly.GetType("Hand.Fendevio.Hotei37.PrintHotei");

        /// <summary>PrintHotei.Load(id, d, preview) の印刷クラス（並べ替えなし）</summary>
        internal static PrintClass Load(string id, DataManager d, bool preview = false)
            => (PrintClass)PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) }).Invoke(null, new object[] { id, d, preview, false, false });

        /// <summary>PrintHotei.Load(id) の印刷クラスで item 番目（既定は1人目）のページを持つプレビュー用の文書</summary>
        internal static HandDocument Document(string id, DataManager d, int item = 1)
        {
            // The print class is loaded in preview mode. SetSelectedItems picks the item-th
            // recipient (one by default), and its draw classes are copied into a preview document.
            var pc = Load(id, d, true);
            pc.SetSelectedItems(item);
            var doc = new HandDocument { PrintMode = PrintMode.Preview, DocumentName = pc.DocumentName };
            doc.DrawClassList.AddRange(pc.DrawClasses);
            return doc;
        }

        /// <summary>PrintHotei.Load(id) の印刷クラスで1人目のページを描く</summary>
        internal static List<string> Preview(string id, DataManager d)
        {
            var doc = Document(id, d);
            int pages;
            var drawn = Render(doc, out pages);
            // Requiring at least one page makes a report that draws nothing fail with its id
            // rather than pass on an empty list.
            Assert.True(pages >= 1, id);
            return drawn;
        }

        static DataManager FeeData()
        {
            var d = NewData();
            var r = Row(d, "HOUSYU1");
            // One fee recipient with a category, a 300,000 payment and 30,630 withheld. Both the
            // preview test and the CUPS print tests look for these values.
            r["C15"] = "税理　一郎"; r["C111"] = "２ 弁護士・税理士等"; r["C115"] = 300000m; r["C117"] = 30630m;
            return d;
        }

        [Fact]
        public void FeeStatementShowsTheEnteredPayment()
        {
            var drawn = Preview("HOUSYU", FeeData());
            Assert.Contains("税理　一郎", drawn);
            Assert.Contains("300,000", drawn);
            Assert.Contains("30,630", drawn);
        }

        /// <summary>個別入力 ▸ 源泉徴収票の 印刷プレビュー（GENHYO_20）に、社員の名前と源泉徴収票の金額が出る。</summary>
        [Fact]
        public void WithholdingSlipShowsTheEmployeesAmounts()
        {
            var d = NewData();
            var e = Row(d, "KSYAIN1");
            // C1 = 1 gives the employee a number. The KOBETU rows created next are the
            // per-employee tables the slip prints from.
            e["C1"] = 1; e["C14"] = "山田　太郎";
            Row(d, "KOBETU2"); Row(d, "KOBETU5");
            var r = Row(d, "KOBETU6");
            // C1062 is stored as a byte, so the flag is set with that type.
            r["C1062"] = (byte)1; r["C1066"] = 3600000m; r["C1070"] = 61200m;
            var drawn = Preview("GENHYO_20", d);
            Assert.Contains("山田　太郎", drawn);
            Assert.Contains("3,600,000", drawn);
            Assert.Contains("61,200", drawn);
        }

        [Fact]
        public void RentStatementShowsTheEnteredRent()
        {
            var d = NewData();
            var r = Row(d, "SIYORY1");
            r["C15"] = "大家　花子"; r["C25"] = 1200000m;
            var drawn = Preview("SIYORY", d);
            Assert.Contains("大家　花子", drawn);
            Assert.Contains("1,200,000", drawn);
        }

        [Fact]
        public void RetirementSlipShowsTheEnteredAllowance()
        {
            var d = NewData();
            var r = Row(d, "TAISYK1");
            // Default values are filled in after the row exists and before the test's own values,
            // so the defaults cannot overwrite them.
            Table_TAISYK_0.DefaultValueSetProc(d);
            r["C19"] = "山田　太郎"; r["C31"] = 5000000m; r["C16"] = "東京都新宿区西新宿２－８－１"; r["C18"] = "部長";
            var drawn = Preview("TAISYK_5", d);
            Assert.Contains("山田　太郎", drawn);
            Assert.Contains("5,000,000", drawn);
            // 住所は C16/C17（C18 は役職名）
            Assert.Contains("東京都新宿区西新宿２－８－１", drawn);
            Assert.DoesNotContain("部長", drawn);
        }

        [Fact]
        public void RetirementListShowsTheNameAndAmountsNotColumnCodes()
        {
            var d = NewData();
            var r = Row(d, "TAISYK1");
            Table_TAISYK_0.DefaultValueSetProc(d);
            r["C19"] = "山田　太郎"; r["C31"] = 5000000m;
            // AllExecute runs the calculations that fill the list's computed column C32 from the
            // entered payment.
            CalculateMain.AllExecute(d, EventArgs.Empty);
            var drawn = Preview("TAISRN", d);
            Assert.Contains("山田　太郎", drawn);
            Assert.Contains("5,000,000", drawn);
            // The expected text is C32's computed value formatted with thousands separators. The
            // test follows whatever the calculation yields instead of a fixed number.
            Assert.Contains(string.Format("{0:#,0}", r["C32"]), drawn);
            Assert.DoesNotContain("C32", drawn);
        }

        /// <summary>所得税徴収高計算書（一般・納期の特例）は退職手当等の人員・支給額・税額（NIPPAN C44～C46、NNOTOK C46～C48）を「退職手当等」の行に印字する。</summary>
        [Fact]
        public void TaxReturnPrintsTheRetirementPaymentOnItsLine()
        {
            var d = NewData();
            var n = Row(d, "NIPPAN1"); n["C44"] = 1; n["C45"] = 30000000m; n["C46"] = 8784684m;
            var t = Row(d, "NNOTOK1"); t["C46"] = 1; t["C47"] = 30000000m; t["C48"] = 8784684m;
            foreach (string id in new[] { "NIPPAN", "NNOTOK" })
            {
                var drawn = Preview(id, d);
                int at = drawn.IndexOf("30,000,000");
                // The amount must be drawn after the 退職手当等 caption and before the fee line's
                // caption. This places it on the retirement line and not on a neighbouring row.
                Assert.True(drawn.IndexOf("退職手当等") < at && at < drawn.IndexOf("弁護士・税理士等の報酬"), id);
            }
        }

        /// <summary>源泉徴収簿（PrintHotei.Load("KGENBO")）は個別入力の画面の月ごとの総支給金額・社会保険料・算出税額と賞与・計を印字する。</summary>
        [Fact]
        public void WithholdingLedgerPrintsEachMonthsPay()
        {
            var d = NewData();
            var e = Row(d, "KSYAIN1");
            e["C1"] = 1; e["C14"] = "給与　一郎";
            Row(d, "KOBETU2"); Row(d, "KOBETU5");
            var k = Row(d, "KOBETU1");
            k["C142"] = 310000m; k["C162"] = 46500m; k["C232"] = 6850m;       // 2月
            k["C155"] = 600000m; k["C175"] = 90000m; k["C245"] = 20000m;      // 賞与1
            k["C154"] = 310000m;                                              // 給料計
            var drawn = Preview("KGENBO", d);
            // SkipWhile jumps to the month caption and Take(4) requires the three amounts to
            // follow it directly and in this order.
            Assert.Equal(new[] { "2月", "310,000", "46,500", "6,850" }, drawn.SkipWhile(x => x != "2月").Take(4));
            Assert.Equal(new[] { "賞与1", "600,000", "90,000", "20,000" }, drawn.SkipWhile(x => x != "賞与1").Take(4));
            Assert.Contains("給料計", drawn);
        }

        /// <summary>源泉徴収簿の年末調整の欄: PrintKGENBO が計算する配偶者の合計所得・個人年金保険料（新・旧）・旧長期損害保険料・国民年金保険料等と
        /// 特定親族特別控除額を見出しの下に、前職分を三行（名前、支払金額・徴収税額・社会保険料等）で印字する（CUPS の PDF）。</summary>
        [Fact]
        public void WithholdingLedgerPrintsTheYearEndBoxesAndThePreviousEmployer()
        {
            var d = NewData();
            var e = Row(d, "KSYAIN1");
            e["C1"] = 1; e["C14"] = "給与　一郎";
            // The spouse and dependant entries for the year-end section are set on KOBETU2, and
            // the previous employer's payment, tax and insurance on KOBETU1 below.
            var f = Row(d, "KOBETU2"); f["C427"] = 350000m; f["C645"] = 1; f["C1880"] = "1"; f["C693"] = "配"; f["A_C693"] = (byte)1;
            var y = Row(d, "KOBETU5"); y["C1051"] = (byte)1; y["C1064"] = 410000m;
            // The two pension premiums, 90,000 and 60,000, are expected to print as their sum,
            // 150,000.
            var h = Row(d, "KOBETU4"); h["C1455"] = 90000m; h["C1456"] = 60000m; h["C892"] = 15000m; h["C905"] = 200000m; h["C906"] = 1;
            var k = Row(d, "KOBETU1"); k["C321"] = "前職商事"; k["C326"] = 600000m; k["C327"] = 90000m; k["C328"] = 12000m;
            var doc = Document("KGENBO", d);
            // Switching the document to printer mode with only the 提出用 copy turns the preview
            // document into a real job for the default CUPS PDF printer.
            doc.PrintMode = PrintMode.プリンタ;
            foreach (DrawClass dc in doc.DrawClassList) dc.TargetFlags = (int)Targets.提出用;
            // The text is read with layout mode and then stripped of spaces by Printed. That is
            // why the previous-employer line is expected as one unbroken string.
            string text = Printed(() => doc.Print(), 1, "pdftotext -layout {0} -")[0];
            foreach (string s in new[] { "配偶者の合計所得", "350,000", "個人年金保険料の金額", "150,000", "旧長期損害保険料の金額", "15,000",
                "国民年金保険料等の金額", "200,000", "特定親族特別控除額", "〔410,000円〕", "支払金額600,000円徴収税額90,000円社会保険料等12,000円",
                "特定扶養親族の数", "一般の障害者（配偶者）" })
                Assert.Contains(s, text);
        }

        /// <summary>報酬・料金等の所得税徴収高計算書（NHOSYU）の区分（号）は先頭の二字まで印字し、一字の区分「1」はそのまま印字する（Substring(0, 2) が例外で止まった）。</summary>
        [Fact]
        public void FeeTaxReturnPrintsAOneCharacterCategory()
        {
            var d = NewData();
            var n = Row(d, "NHOSYU1");
            n["C11"] = "1"; n["C12"] = 1; n["C13"] = 1000m;
            // Single requires the category field to be drawn exactly once; its first text must be
            // the one-character value as entered.
            Assert.Equal("1", WithholdingSlipLayoutTests.Printed("NHOSYU", d).Single(o => o.FieldName.ToString() == "NHOSYU_D_1_C11").Text[0]);
        }

        /// <summary>社員のない給与支払報告書（GKYUYO）も印字する（KOBETU6 の Sum が DBNull で decimal への変換が例外だった）。</summary>
        [Fact]
        public void PayReportPrintsWithNoEmployees()
        {
            // A data set with no employee rows at all must still render the report's title.
            Assert.Contains("給与支払報告書", Preview("GKYUYO", NewData()));
        }

        [Fact]
        public void DividendStatementShowsTheEnteredDividend()
        {
            var d = NewData();
            var r = Row(d, "HAITOU1");
            r["C15"] = "株主　三郎"; r["C27"] = 500000m;
            var drawn = Preview("HAITOU", d);
            Assert.Contains("株主　三郎", drawn);
            Assert.Contains("500,000", drawn);
        }

        [Fact]
        public void PayStatementShowsAnEmployeesMonthPay()
        {
            var d = NewData();
            d.CreateInitDBRows("KMESAI1", 2);   // 2人目は支給のない月（C1401 = 0）の行になる
            var r = d.T.Tables["KMESAI1"].Select("", "VIEWIDX");
            r[0]["C1"] = 1; r[0]["C11"] = 101m; r[0]["C14"] = "給与　一郎"; r[0]["C1401"] = 300000m; r[0]["C1403"] = 6640m;
            r[1]["C1"] = 2; r[1]["C14"] = "無給　二郎";
            var drawn = Preview("KMESAI", d);   // 2月分
            Assert.Contains("給与　一郎", drawn);
            Assert.Contains("300,000", drawn);
            Assert.Contains("6,640", drawn);
            Assert.Contains("101", drawn);
            Assert.NotEqual("0", drawn[drawn.IndexOf("　　　　合　　計　　") - 1]);   // 合計の行に社員No.（0）はない
            // 列の見出しは明細の画面の名前（総支給金額 …）で、列の番号（C1301 …）ではない
            Assert.Contains("総支給金額", drawn);
            // No drawn text may start with C13, the prefix of the detail columns, so a raw column
            // code printed as a header fails the test.
            Assert.DoesNotContain(drawn, t => t.StartsWith("C13"));
        }

        /// <summary>あっせん手数料の支払調書は各項目を入力画面と計算の名前の下に、退職所得の納入申告書は参考の２月分・３月分の欄を表や列の名前でなく印字する。</summary>
        [Fact]
        public void BrokerageSlipAndPaymentReturnCaptionTheirItems()
        {
            var d = NewData();
            var a = Row(d, "ASSENN1");
            a["C15"] = "仲介　四郎"; a["C21"] = "売買"; a["C26"] = 150000m;
            var drawn = Preview("ASSENN", d);
            // Returns the text drawn right after the first occurrence of the caption, or null when
            // the caption is absent or drawn last.
            Func<string, string> under = caption => drawn.SkipWhile(t => t != caption).ElementAtOrDefault(1);
            Assert.Equal("仲介　四郎", under("氏名又は名称"));
            Assert.Equal("売買", under("区分"));
            // The payment return's texts are appended to the same list, so the checks below cover
            // both reports.
            drawn.AddRange(Preview("TNONYU", d));
            Assert.Contains("（参考）この納入先市町村の２月分・３月分の納入申告", drawn);
            // Rejects any text that starts with C and a digit or that contains the table name,
            // that is, column or table codes printed in place of captions.
            Assert.DoesNotContain(drawn, t => System.Text.RegularExpressions.Regex.IsMatch(t, @"^C\d|TNONYU1"));
        }

        /// <summary>帳票 id の1人目のページ（teisei なら前回提出分の写し：無効の提出）で、文字の並び each が続けて印字される。</summary>
        static void PrintsInTurn(string id, DataManager d, bool teisei, params string[][] each)
        {
            var load = PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) });
            var pc = (PrintClass)load.Invoke(null, new object[] { id, d, true, false, false });
            if (teisei) pc.SetSelectedItems(new List<bool> { true }, new List<int> { 1 }, new List<string> { "無\u3000効" }); else pc.SetSelectedItems(1);
            var doc = new HandDocument { PrintMode = PrintMode.Preview };
            doc.DrawClassList.AddRange(pc.DrawClasses);
            int pages;
            // All drawn texts are joined with | and wrapped in | at both ends. Each expected run
            // must then appear as whole, consecutive entries: {"摘要","報酬の摘要"} matches only
            // "|摘要|報酬の摘要|", never a longer text that merely contains them.
            string drawn = "|" + string.Join("|", Render(doc, out pages)) + "|";
            foreach (var e in each)
                Assert.True(drawn.Contains("|" + string.Join("|", e) + "|"), id + (teisei ? " 前回提出分: " : ": ") + string.Join(" ", e));
        }

        /// <summary>
        /// 報酬・使用料・配当・あっせん・譲受けの支払調書は、新規の様式（id）、法定調書のPDF出力（id_2）と前回提出分の写しに、
        /// 入力画面の細目・内容・計算の基礎・摘要・あっせんをした者・株式の数・出資の口数・1株（1口）当たりの金額・区分（2）・支払金額（2）・物件を、画面の見出しの下に印字する。
        /// </summary>
        [Fact]
        public void PaymentSlipsPrintEveryItemTheScreenTakes()
        {
            var d = NewData();
            var h = Row(d, "HOUSYU1");
            // C211 holds the previous filing's value; only the correction-copy call near the end
            // of this test checks for it.
            h["C112"] = "顧問料"; h["C113"] = "税務相談"; h["C171"] = "報酬の摘要"; h["C211"] = "前回の細目";
            var s = Row(d, "SIYORY1");
            s["C23"] = "駐車場"; s["C24"] = "月額1万円"; s["C70"] = "使用料の摘要"; s["C81"] = "大阪市北区2-2"; s["C82"] = "仲介　商事"; s["C182"] = "前回の仲介";
            var a = Row(d, "HAITOU1");
            a["C23"] = 100m; a["C25"] = 3m; a["C40"] = 12.5m; a["C41"] = 0.3m; a["C123"] = 200m;
            var n = Row(d, "ASSENN1");
            n["C21"] = "売買"; n["C26"] = 150000m; n["C31"] = "貸付け"; n["C36"] = 50000m; n["C41"] = "土地"; n["C42"] = "港区3-3"; n["C51"] = "建物"; n["C52"] = "港区4-4"; n["C60"] = "あっせんの摘要";
            n["C121"] = "前回売買"; n["C131"] = "前回貸付";
            var y = Row(d, "YZRIUK1");
            y["C21"] = "宅地"; y["C22"] = "横浜市5-5"; y["C23"] = "更地"; y["C24"] = "1筆"; y["C80"] = "譲受けの摘要"; y["C91"] = "大阪市北区2-2"; y["C92"] = "仲介　商事";
            foreach (var id in new[] { "HOUSYU", "HOUSYU_2" })
                PrintsInTurn(id, d, false, new[] { "細目（1）", "顧問料" }, new[] { "内容（1）", "税務相談" }, new[] { "摘要", "報酬の摘要" });
            foreach (var id in new[] { "SIYORY", "SIYORY_2" })
                PrintsInTurn(id, d, false, new[] { "細目（1）", "駐車場" }, new[] { "計算の基礎（1）", "月額1万円" }, new[] { "摘要", "使用料の摘要", "あっせんをした者", "住所（居所）又は所在地", "大阪市北区2-2", "氏名又は名称", "仲介　商事" });
            foreach (var id in new[] { "HAITOU", "HAITOU_2" })
                PrintsInTurn(id, d, false, new[] { "株式の数", "100", "出資の口数", "3", "1株当たりの金額", "12.5", "1口当たりの金額", "0.3" });
            // ASSENN prints both categories and both amounts in one run after a single caption,
            // while ASSENN_2 below captions each item with its numbered label.
            PrintsInTurn("ASSENN", d, false, new[] { "区分", "売買", "貸付け", "支払金額", "150,000", "50,000" }, new[] { "物件の種類", "土地", "建物", "物件の所在地", "港区3-3", "港区4-4" }, new[] { "摘要", "あっせんの摘要" });
            PrintsInTurn("ASSENN_2", d, false, new[] { "支払金額（２）", "50,000", "区分（２）", "貸付け" }, new[] { "物件の種類（１）", "土地" }, new[] { "物件の所在地（２）", "港区4-4" }, new[] { "摘要", "あっせんの摘要" });
            PrintsInTurn("YZRIUK_2", d, false, new[] { "物件の種類（１）", "宅地", "細目（１）", "更地", "物件の所在地（１）", "横浜市5-5" }, new[] { "数量（１）", "1筆" }, new[] { "摘要", "譲受けの摘要" },
                new[] { "あっせんをした者", "住所（居所）又は所在地", "大阪市北区2-2", "氏名又は名称", "仲介　商事" });
            // Previous-filing copies must print the 前回 values set above in place of the current
            // ones.
            PrintsInTurn("HOUSYU", d, true, new[] { "細目（1）", "前回の細目" });
            PrintsInTurn("SIYORY", d, true, new[] { "氏名又は名称", "前回の仲介" });
            PrintsInTurn("HAITOU", d, true, new[] { "株式の数", "200" });
            PrintsInTurn("ASSENN", d, true, new[] { "区分", "前回売買", "前回貸付" });
        }

        /// <summary>年分 8 以降の退職所得の源泉徴収票（TAISYK_6/7/8、PDF出力の TAISYK_9）は、画面の支払年月日と摘要（印刷／e-Tax用、C313）を印字し、前回提出分の写しは前回の摘要を印字する。</summary>
        [Fact]
        public void NewRetirementSlipsPrintThePaymentDateAndTheRemarks()
        {
            var d = NewData();
            d["X_NENBUN"].I = 8;
            var r = Row(d, "TAISYK1");
            r["C19"] = "山田　太郎"; r["C305"] = "令"; r["C306"] = "8"; r["C307"] = "3"; r["C308"] = "31"; r["C313"] = "入力した摘要"; r["C180"] = "前回の摘要";
            // Each of the four layouts must show the whole payment date, era, year, month and day
            // with their units, and the remarks, under their captions.
            foreach (var id in new[] { "TAISYK_6", "TAISYK_7", "TAISYK_8", "TAISYK_9" })
                PrintsInTurn(id, d, false, new[] { "支払年月日", "令", "8", "年", "3", "月", "31", "日" }, new[] { "摘要", "入力した摘要" });
            PrintsInTurn("TAISYK_6", d, true, new[] { "摘要", "前回の摘要" });
        }

        /// <summary>訂正の提出の合計表（２）は追加分（GHOTEI_T_1x）を、その欄の名前の下に印字する（合計の欄ではない）。</summary>
        [Fact]
        public void AddedTotalsSheetPrintsTheAddedBlock()
        {
            var d = NewData();
            d["KKIHON_T_1_1_7"].I = 1;
            // Only the added block's payment may appear. The 7,100,000 set in the total block must
            // not be drawn on this sheet.
            d["GHOTEI_T_2_1_3"].C = 7100000m;    // 合計の支払金額
            d["GHOTEI_T_12_1_3"].C = 500000m;    // 追加分の支払金額
            var drawn = Preview("GHOTEI_2", d);
            Assert.Contains("500,000", drawn);
            Assert.DoesNotContain("7,100,000", drawn);
            Assert.Contains("支払金額", drawn);
            // No field code with the GHOTEI_T_ prefix may be printed as text.
            Assert.DoesNotContain(drawn, t => t.StartsWith("GHOTEI_T_"));
        }

        /// <summary>市区町村ひとつの総括表（PrintHotei.Load("SOKATU")）を描き、市区町村と支払者が出ることを見る</summary>
        static List<string> SummaryReport()
        {
            var d = NewData();
            var r = Row(d, "KSITYO1");
            // The municipality row is numbered 1 and named 千代田区; SummaryReport checks for that
            // name and for the payer's name.
            r["C1"] = 1; r["C11"] = "千代田区";
            var drawn = Preview("SOKATU", d);
            Assert.Contains("千代田区", drawn);
            Assert.Contains("株式会社テスト商事", drawn);
            return drawn;
        }

        [Fact]
        public void SummaryReportShowsTheMunicipality()
        {
            var drawn = SummaryReport();
            // 令和7年分のデータの総括表は翌年（令和8年度）に出すもの: PrintSOKATU は 8 を渡し、見出しは「年分」ではない
            Assert.Contains("8", drawn);
            Assert.Contains("年度", drawn);
            Assert.DoesNotContain("年分", drawn);
        }

        /// <summary>印字設定 ▸ 総括表 様式2 の 印刷プレビュー（SOKATU_2）に市区町村が出る（レイアウトがなく M64 だった）。</summary>
        [Fact]
        public void SummaryReportStyle2Previews()
        {
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            // SokatuPrintStyle lives in the process-wide configuration, so the style-2 layout is
            // chosen for the rendering in this test only.
            option.SokatuPrintStyle = 1;
            try
            {
                SummaryReport();
            }
            finally
            {
                // Reset to 0 in finally so later tests render the default style even if this one
                // fails.
                option.SokatuPrintStyle = 0;
            }
        }

        /// <summary>総括表の報告人員: 提出市町村が SHIBUYA の社員 2 人（特別徴収 1・普通徴収の退職者 1）を数えて印字する。</summary>
        [Fact]
        public void SummaryReportCountsTheMunicipalitysEmployees()
        {
            MainWindowTests.Window();   // the program's CalculateMain registers the calculation order
            var d = NewData();
            string[] cities = { "SHIBUYA", "SHINJUKU" };
            for (int i = 1; i <= 2; i++)
            {
                // Rows are added straight to the table so VIEWIDX and C1 both equal the loop
                // index. An employee's C2 refers to this number.
                var r = d.T.Tables["KSITYO1"].NewRow(); r["VIEWIDX"] = r["C1"] = i; r["C11"] = cities[i - 1]; d.T.Tables["KSITYO1"].Rows.Add(r);
            }
            int[] city = { 1, 2, 1 }, futsuu = { 0, 0, 1 };   // 社員 1・3 が SHIBUYA、3 は普通徴収で令和7年6月退職
            for (int i = 1; i <= 3; i++)
            {
                var r = d.T.Tables["KSYAIN1"].NewRow(); r["VIEWIDX"] = r["C1"] = i; r["C2"] = city[i - 1]; r["C23"] = (byte)futsuu[i - 1]; d.T.Tables["KSYAIN1"].Rows.Add(r);
                // Only employee 3 gets a retirement date, 令 7 年 6 月 30 日.
                if (i == 3) { r["C33"] = "令"; r["C28"] = 7; r["C29"] = 6; r["C30"] = 30; }
            }
            // The calculations run over the whole data set before the report is drawn, as in the
            // program.
            CalculateMain.AllExecute(d, EventArgs.Empty);
            var drawn = Preview("SOKATU", d);
            // After the 報告人員の合計 caption, the first four single-digit texts must be 2, 1, 1 and 0.
            Assert.Equal(new[] { "2", "1", "1", "0" }, drawn.SkipWhile(t => t != "報告人員の合計").Where(t => t.Length == 1 && char.IsDigit(t[0])).Take(4));
        }

        /// <summary>
        /// エンジンの規則: 繰り返しブロックはページごとにデータ行を進める、最初頁のみ/最終頁のみ、
        /// 部数（提出用・控用）は選んだものだけ、控用だけの項目は控用のページにだけ出る。
        /// </summary>
        [Fact]
        public void RepeatBlocksPageFiltersAndCopies()
        {
            var d = NewData();
            d.CreateInitDBRows("HOUSYU1", 3);
            var rows = d.T.Tables["HOUSYU1"].Select("", "VIEWIDX");
            for (int i = 0; i < 3; i++) rows[i]["C15"] = "受給者" + (i + 1);
            // Three data rows with at most two pages per copy. The repeat block below draws two
            // rows per page, so the third row lands on page 2.
            var dc = new DrawClass { DataManager = d, DataRows = new[] { rows }, MaxPageNo = 2 };
            dc.DrawItems.AddRange(new[]
            {
                "TEXT 10,10,50,6 text=最初 nodata first",
                "TEXT 10,20,50,6 text=最後 nodata last",
                "TEXT 10,30,50,6 text=控 nodata target=4",
                "JSRT 0,0 field=HOUSYU_D_1_C0 repeat=2 size=0,8",
                "TEXT 10,40,50,6 field=HOUSYU_D_1_C15",
                "JERT",
            }.Select(s => new OutRecClass(s).ToString()));
            int pages;

            dc.TargetFlags = (int)Targets.提出用;
            var doc = new HandDocument { PrintMode = PrintMode.Preview };
            doc.DrawClassList.Add(dc);
            var drawn = Render(doc, out pages);
            Assert.Equal(2, pages);
            // Items are drawn in list order on each page. Page 1 gives 最初, then rows 1 and 2; page
            // 2 gives 最後 before row 3, because the last-page item precedes the block.
            Assert.Equal(new[] { "最初", "受給者1", "受給者2", "最後", "受給者3" }, drawn);

            // With both copy kinds, the two-page set is drawn twice. That gives four pages, the 控
            // item on the two pages of one copy, and row 3 once per copy.
            dc.TargetFlags = (int)Targets.提出用 | (int)Targets.控用;
            doc = new HandDocument { PrintMode = PrintMode.Preview };
            doc.DrawClassList.Add(dc);
            drawn = Render(doc, out pages);
            Assert.Equal(4, pages);
            Assert.Equal(2, drawn.Count(t => t == "控"));
            Assert.Equal(2, drawn.Count(t => t == "受給者3"));
        }

        /// <summary>
        /// プレビューの 印刷 → 印刷ダイアログ（PrintKobetsuDialog）の 印刷 で、CUPS の PDF プリンタ（cups-pdf は ~/PDF に書く）
        /// に出した PDF に入力した値が出る。
        /// </summary>
        [Fact]
        public void PrintingFromThePreviewWritesAPdfWithTheValues()
        {
            var d = FeeData();
            var shown = new List<string>();
            string text = Printed(() =>
            {
                // AnswerHook records each message id and answers with the first button (or OK), so
                // no modal box stops the test. The hook is static and is cleared in finally.
                Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = m => { shown.Add(m.ID); return m.Button.Count > 0 ? m.Button[0] : "OK"; };
                try
                {
                    using (var dlg = new PrintKobetsuDialog { ID = "HOUSYU", Document = Document("HOUSYU", d), DataManager = d, MessageMan = d.MessageManKobetu, CurrentPageNo = 1, RowIndex = 1 })
                    {
                        dlg.Show();
                        // The dialog's default printer must be the CUPS queue named PDF, the one
                        // Printed watches.
                        Assert.Equal("PDF", dlg.Printer.PrinterName);
                        // The click handler is declared on HandPrintDialogBase, so it is looked up
                        // on that type and invoked on the derived dialog.
                        typeof(HandPrintDialogBase).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
                        Assert.Equal(System.Windows.Forms.DialogResult.OK, dlg.DialogResult);
                    }
                }
                finally
                {
                    Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = null;
                }
                // The print must go through without any message shown.
                Assert.Empty(shown);
            })[0];
            Assert.Contains("税理", text);
            Assert.Contains("300,000", text);
            Assert.Contains("30,630", text);
        }

        /// <summary>
        /// print_ で CUPS の PDF プリンタ（cups-pdf は ~/PDF に書く）に出した count_ 個の PDF を、それぞれ tool_（{0} が PDF）で読んだ文字（空白を除く）
        /// </summary>
        internal static string[] Printed(Action print_, int count_ = 1, string tool_ = "pdftotext {0} -")
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // PDFs already in the folder are noted first, so only files from this job are counted.
            var before = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
            print_();
            string[] pdfs = new string[0];
            // Polls every 200 ms, for up to 150 rounds (about 30 seconds), until count_ new PDFs
            // appear.
            for (int i = 0; i < 150 && pdfs.Length < count_; i++)
            {
                Thread.Sleep(200);
                pdfs = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf").Except(before).ToArray() : pdfs;
            }
            Assert.Equal(count_, pdfs.Length);
            // The extra half second gives the spooler time to finish writing the last file before
            // it is read.
            Thread.Sleep(500);
            return pdfs.Select(pdf =>
            {
                // tool_ is split at its first space into the program and an argument template
                // whose {0} becomes the quoted PDF path. For the default, this runs pdftotext with
                // the path and "-".
                var p = Process.Start(new ProcessStartInfo(tool_.Split(' ')[0], string.Format(tool_.Substring(tool_.IndexOf(' ') + 1), "\"" + pdf + "\"")) { RedirectStandardOutput = true, UseShellExecute = false });
                // All spaces are removed, so callers compare text without spacing.
                string text = p.StandardOutput.ReadToEnd().Replace(" ", "");
                p.WaitForExit();
                return text;
            }).ToArray();
        }

        /// <summary>
        /// 印刷プレビュー: ツールバーのボタンはツールバーを持ち主とし（見出しが描かれる）、ページを作り終えるとフォーカスはプレビューにある
        /// （Mono がページを作る間に出す印刷中の表示に残らない）ので、Escape などのキーがこの画面に届く。
        /// </summary>
        [Fact]
        public void PreviewToolBarHasItsCaptionsAndTheKeys()
        {
            using (var dlg = new HandPreviewDialog { Document = Document("HOUSYU", FeeData()) })
            {
                bool made = false;
                dlg.Document.EndPrint += (s, e) => made = true;
                dlg.Show();
                // Pumps the message loop for up to 200 × 20 ms until the document's EndPrint has
                // fired. The ten further pumps let the dialog settle before focus is checked.
                for (int i = 0; i < 200 && !made; i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(20); }
                for (int i = 0; i < 10; i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(20); }
                Assert.True(made);
                Assert.NotNull(dlg.ButtonPrintOut.Owner); // Mono draws an item's caption through its owner tool bar
                Assert.True(dlg.PreviewControl.Focused);
            }
        }

        /// <summary>印刷プレビューの「拡大」: 初めの一押しから用紙が大きく見える（前は Mono の既定の倍率 0.3 から掛けて小さくなった）。</summary>
        [Fact]
        public void FirstZoomInEnlargesThePage()
        {
            using (var dlg = new HandPreviewDialog { Document = Document("HOUSYU", FeeData()) })
            {
                bool made = false;
                dlg.Document.EndPrint += (s, e) => made = true;
                dlg.Show();
                for (int i = 0; i < 200 && !made; i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(20); }
                // Counts white pixels down the control's middle column as a measure of how tall
                // the page appears. A larger page covers more of that column with white.
                Func<int> pageHeight = () =>
                {
                    var c = dlg.PreviewControl;
                    using (var b = new System.Drawing.Bitmap(c.Width, c.Height))
                    {
                        c.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, c.Width, c.Height));
                        int white = 0;
                        for (int y = 0; y < b.Height; y++) if (b.GetPixel(b.Width / 2, y).ToArgb() == System.Drawing.Color.White.ToArgb()) white++;
                        return white;
                    }
                };
                int before = pageHeight();
                // The 拡大 button is found by its caption on the dialog's single tool strip and
                // clicked once.
                dlg.Controls.OfType<System.Windows.Forms.ToolStrip>().Single().Items.Cast<System.Windows.Forms.ToolStripItem>().Single(i => i.Text == "拡大").PerformClick();
                Assert.True(pageHeight() > before, before.ToString());
            }
        }

        /// <summary>
        /// 社員のいないデータで源泉徴収票（年調個別の画面の帳票 GENHYO_20）をプレビューすると、プログラムは
        /// M64（印刷中にエラーが発生しました）を出し、プレビューを開かない。
        /// </summary>
        [Fact]
        public void PreviewWithoutDataShowsTheProgramsMessage()
        {
            var shown = new List<string>();
            // Every message the program shows is recorded and answered, so the test can see which
            // messages appeared without a modal box.
            Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = m => { shown.Add(m.ID); return m.Button.Count > 0 ? m.Button[0] : "OK"; };
            try
            {
                var d = NewData();
                Assert.Equal(0, d.T.Tables["KSYAIN1"].Rows.Count);
                // PrintHotei is created with its DataManager constructor, found among non-public
                // members as well, on data whose employee table is empty.
                var ph = Activator.CreateInstance(PrintHotei, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { d }, null);
                PrintHotei.GetMethod("Preview").Invoke(ph, new object[] { "GENHYO_20", 1, MainWindowTests.Window() });
            }
            finally
            {
                Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = null;
            }
            // Exactly one message, M64, must have been shown.
            Assert.Equal(new[] { "M64" }, shown);
        }

        /// <summary>
        /// 個別入力で配偶者と扶養親族（特定扶養・同居老親等）を入れた社員の源泉徴収票（GENHYO_20）は、控除対象配偶者の有無の ○ と
        /// 扶養親族の数をその見出しの下に印字する。印字設定の 該当有無 を ＊ にすると ○ は ＊ になる。
        /// </summary>
        [Fact]
        public void WithholdingSlipPrintsTheSpouseMarkAndDependantCounts()
        {
            var f = MainWindowTests.Window();
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            try
            {
                var d = Reports.ReportScreenTests.NewData(f);
                // Values are typed through the program's own screens, so the calculations and
                // storage run as they do for a user.
                Reports.ReportScreenTests.Enter(Reports.ReportScreenTests.Open(f, "KSYAIN", "KIHON"), "KSYAIN_D_1_C14", "山田　太郎");
                var k = (Table_KOBETU)Reports.ReportScreenTests.Open(f, "KOBETU", "NENTYO");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.給料_手当等.ToString()].Selected = true;
                var typed = new[] { "KOBETU_D_1_C141=3600000", "KOBETU_D_2_C421=YAMADA HANAKO", "KOBETU_D_2_C1960=昭", "KOBETU_D_2_C1961=55",
                    "KOBETU_D_2_C441=YAMADA JIRO", "KOBETU_D_2_C442=子", "KOBETU_D_2_C1980=平", "KOBETU_D_2_C1981=17", "KOBETU_D_2_C445=5", "KOBETU_D_2_C446=1",
                    "KOBETU_D_2_C461=YAMADA ICHIRO", "KOBETU_D_2_C462=父", "KOBETU_D_2_C2000=昭", "KOBETU_D_2_C2001=20", "KOBETU_D_2_C465=1", "KOBETU_D_2_C466=1", "KOBETU_D_2_C468=同居" };
                foreach (var t in typed)
                {
                    // From the second value on, the fields belong to the 扶養控除等 tab, which is
                    // selected before they are entered.
                    if (t == typed[1]) k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                    Reports.ReportScreenTests.Enter(k, t.Split('=')[0], t.Split('=')[1]);
                }
                // Each call renders the slip again, so a change to the print option takes effect
                // in the next lookup.
                Func<string, string> under = caption => Preview("GENHYO_20", d).SkipWhile(t => t != caption).ElementAtOrDefault(1);
                Assert.Equal("○", under("控除対象配偶者の有無"));
                Assert.Equal("1", under("特定扶養親族の数"));
                Assert.Equal("1", under("老人扶養親族の数（内 同居老親等）"));
                // GaitouUmu is shared configuration. Setting it to 1 switches the mark to ＊, and
                // finally resets it to 0.
                option.GaitouUmu = 1;
                Assert.Equal("＊", under("控除対象配偶者の有無"));
            }
            finally
            {
                option.GaitouUmu = 0;
                Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = null;
            }
        }

        /// <summary>
        /// 中途退職（令和7年9月30日）・普通徴収・平成15年4月1日生まれの社員の源泉徴収票は、どのレイアウト（2名分・1名分・PDF出力・A5）にも
        /// 摘要、非居住者である親族の数、就職・退職の年月日、受給者生年月日の年・月・日、基礎控除の額を一人ごとに印字する。
        /// </summary>
        [Fact]
        public void EveryWithholdingSlipLayoutCarriesTheRetireesItems()
        {
            var d = HakushiPrintTests.Staff(0);
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows)
            {
                // Every employee's slip row gets the same retirement, birth date and deduction
                // values, so any selected slip must carry them.
                r["C1119"] = "普通徴収"; r["C1264"] = 1; r["C1307"] = "令"; r["C1109"] = 7; r["C1110"] = 9; r["C1111"] = 30;
                r["C1113"] = "平"; r["C1114"] = 15; r["C1115"] = 4; r["C1116"] = 1; r["C1314"] = 950000m;
            }
            var load = PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) });
            foreach (var id in new[] { "GENHYO_14", "GENHYO_14_H", "GENHYO_15", "GENHYO_15_H", "GENHYO_15_PDF", "GENHYO_16", "GENHYO_16_H", "GENHYO_17_C", "GENHYO_18", "GENHYO_19" })
            {
                var pc = (PrintClass)load.Invoke(null, new object[] { id, d, false, false, false });
                // Layouts ending in _H or _PDF print one person per sheet and get one person; the
                // others get two people.
                int slips = id.EndsWith("_H") || id.EndsWith("_PDF") ? 1 : 2;          // 1名分のレイアウトは一人を選んだとき
                // The PDF layout is chosen one person at a time. For the others, the first person,
                // and the second only for two-person layouts, are selected out of three.
                if (id.EndsWith("_PDF")) pc.SetSelectedItems(1); else pc.SetSelectedItems(new[] { true, slips == 2, false });   // 法定調書のPDF出力 は1人ずつ
                pc.TargetFlags = 1;
                var printed = new List<string>();
                foreach (DrawClass dc in pc.DrawClasses)
                    dc.onInjiColor += (ref OutRecClass o) => { if (o.FieldName.要素３ != null && o.Text != null) printed.Add(o.FieldName.要素３ + "=" + string.Join("/", o.Text)); };
                var doc = new HandDocument { PrintMode = PrintMode.Preview };
                doc.DrawClassList.AddRange(pc.DrawClasses);
                int pages;
                Render(doc, out pages);
                foreach (var item in new[] { "1119=普通徴収", "1264=1", "1307=令", "1109=7", "1110=9", "1111=30", "1114=15", "1115=4", "1116=1", "1314=950,000" })
                    Assert.True(printed.Count(p => p == item) == slips, id + " " + item);
            }
        }

        /// <summary>
        /// 扶養控除等申告書を三人まとめて提出用・控用で印刷すると、個別入力 扶養控除等 の 本人：障害者 を付けた人にだけ 障害者（一般） と
        /// 障害者等の該当 の ν、ひとり親 を付けた人にだけ ひとり親 の ν、配偶者が特別障害者の人には 障害者等の該当 の ν が出て、0 は出ない。
        /// </summary>
        [Fact]
        public void DependantsDeclarationMarksOnlyThoseWhoHaveThem()
        {
            var d = HakushiPrintTests.Staff(0);
            // One KOBETU8 row is created per employee. The first person has C409 set, the second
            // C728, and the third the value 特別 in C430.
            d.CreateInitDBRows("KOBETU8", 3);
            var self = d.T.Tables["KOBETU2"].Select("", "VIEWIDX");
            self[0]["C409"] = 1; self[1]["C728"] = 1; self[2]["C430"] = "特別";
            var pc = (PrintClass)PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) })
                .Invoke(null, new object[] { "SHUYOU", d, false, false, false });
            pc.SetSelectedItems(new[] { true, true, true });
            pc.TargetFlags = 5;
            var marks = new List<string>();
            foreach (DrawClass dc in pc.DrawClasses)
                dc.onInjiColor += (ref OutRecClass o) => { if (new[] { "C409", "C410", "C728", "SYOGAI" }.Any(o.FieldName.ToString().EndsWith)) marks.Add(o.FieldName + "=" + o.Text[0]); };
            var doc = new HandDocument { PrintMode = PrintMode.Preview };
            doc.DrawClassList.AddRange(pc.DrawClasses);
            int pages;
            Render(doc, out pages);
            string a = "KOBETU_D_2_C409=ν,PRINT_SYOGAI=ν,", b = "KOBETU_D_2_C728=ν,", c = "PRINT_SYOGAI=ν,";
            // The whole sequence is compared exactly. Each person's marks appear twice in a row,
            // in selection order: the first person C409 and SYOGAI, the second C728, the third
            // SYOGAI alone. A 0 or a mark for the wrong person breaks the equality.
            Assert.Equal(a + a + b + b + c + c, string.Join(",", marks) + ",");
        }

        /// <summary>
        /// 白紙A5印刷の源泉徴収票・個人別明細書（GENHYO_17/18/19）は A4 のもの（GENHYO_15/20）の項目だけを印字し、所得金額調整控除額と
        /// 控除対象扶養親族・16歳未満の扶養親族の氏名を欠かない（社員情報の取込用ID・パスワード・予備、個別入力の 計算区分・種別 などは印字しない）。
        /// 訂正の前回提出分（GENHYO_18_Teisei、KOBETU7）も同じ：所得金額調整控除額（C1461）を印字し、訂正区分（表示）・受給者番号・種別・内（未払・未徴収）は印字しない。
        /// </summary>
        [Fact]
        public void A5SlipsPrintTheA4SlipsItems()
        {
            var d = HakushiPrintTests.Staff(0);
            foreach (DataRow r in d.T.Tables["KOBETU6"].Rows) { r["C1315"] = 150000m; r["C1198"] = "山田　次郎"; r["C1214"] = "山田　三郎"; }
            foreach (DataRow r in d.T.Tables["KOBETU7"].Rows) r["C1461"] = 150000m;
            // Reads a layout's field names straight from HoteiPrn37.dll. Block numbers 3 and 4 are
            // mapped to 1 and 2 so that the A5 and A4 names compare.
            Func<string, string[]> fields = id => new DrawClass(id, "HoteiPrn37.dll", d).DrawItems.Select(x => new OutRecClass(x).FieldName.ToString())
                .Where(n => n != "").Select(n => n.Replace("_D_3_", "_D_1_").Replace("_D_4_", "_D_2_")).ToArray();
            // The A4 set is the union of the fields of both A4 layouts.
            var a4 = fields("GENHYO_15").Union(fields("GENHYO_20")).ToArray();
            var load = PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) });
            foreach (var id in new[] { "GENHYO_17_C", "GENHYO_18", "GENHYO_19", "GENHYO_18_Teisei" })
            {
                var draws = new List<DrawClass>();
                if (id.EndsWith("_Teisei"))
                {
                    // The correction copy must contain no KSYAIN field and none of the five listed
                    // KOBETU columns.
                    Assert.Empty(fields(id).Where(n => n.StartsWith("KSYAIN") || new[] { "C1201", "C1203", "C1204", "C1205", "C1209" }.Any(n.EndsWith)));
                    // The correction draw class is built directly and pointed at the first
                    // employee through that employee's number (C1).
                    draws.Add(new Hand.Fendevio.Hotei37.PrintGENHYO_A5.DrawGENHYO_A5_Teisei(id, "HoteiPrn37.dll", d) { ViewIndex = (int)d.T.Tables["KSYAIN1"].Select("", "VIEWIDX")[0]["C1"], TargetFlags = 1 });
                }
                else
                {
                    // Every field of the A5 layout, with the _C suffix removed from the id, must
                    // also be on an A4 layout.
                    Assert.Empty(fields(id.Replace("_C", "")).Except(a4));
                    var pc = (PrintClass)load.Invoke(null, new object[] { id, d, false, false, false });
                    pc.SetSelectedItems(new[] { true, false, false });
                    pc.TargetFlags = 1;
                    draws.AddRange(pc.DrawClasses.Cast<DrawClass>());
                }
                var printed = new List<string>();
                foreach (var dc in draws)
                    dc.onInjiColor += (ref OutRecClass o) => { if (o.FieldName.要素３ != null && o.Text != null) printed.Add(o.FieldName.要素３ + "=" + string.Join("/", o.Text)); };
                var doc = new HandDocument { PrintMode = PrintMode.Preview };
                doc.DrawClassList.AddRange(draws);
                int pages;
                Render(doc, out pages);
                var items = id.EndsWith("_Teisei") ? new[] { "1461=150,000" } : new[] { "1315=150,000", "1198=山田　次郎", "1214=山田　三郎" };
                // On failure, the message lists everything printed for that layout.
                Assert.True(items.All(printed.Contains), id + ": " + string.Join(" ", printed));
            }
        }

        /// <summary>摘要（C1119 に印刷クラスが摘要の行をつなげて入れる）は、どのレイアウトでも二行（普通徴収・年調未済）の入る高さの欄に印字する
        /// （GENHYO_15 の欄は一行の高さで、二行目が欄の下の線に重なった）。A5（GENHYO_17/18/19）は三行（普通徴収・前職分・5人目の扶養親族）が、
        /// PrintGENHYO_A5 が 2.9 の文字を 0.5 下げても入る（10 mm の欄では三行目が欄の下の線に重なった）。</summary>
        [Fact]
        public void RemarksBoxesHoldTwoLines()
        {
            // Only the remarks field (third name part 1119) of each layout is checked.
            foreach (var id in new[] { "GENHYO_14", "GENHYO_15", "GENHYO_15_PDF", "GENHYO_16", "GENHYO_16_H", "GENHYO_17", "GENHYO_18", "GENHYO_19" })
                foreach (var o in new DrawClass(id, "HoteiPrn37.dll", NewData()).DrawItems.Select(x => new OutRecClass(x)).Where(o => o.FieldName.要素３ == "1119"))
                    Assert.True(o.Range.Height >= (id.CompareTo("GENHYO_17") >= 0 ? 3 * 1.2f * o.Font.Size + 0.5f : 2 * 1.2f * o.Font.Size), id + " " + o);     // 行の高さは文字の大きさのおよそ 1.2 倍
        }

        /// <summary>
        /// 見出しはその欄の値の意味：C1076 は配偶者控除も持つ 配偶者（特別）控除の額、配当（訂正）の C143～C145（前回の C43～C45）は CalculateHAITOU が書く支払確定日・基準日・交付日の
        /// 元号の番号、あっせん（訂正）の C161～C164（前回の C62～C65）は CalculateASSENN が写す支払を受ける者（KFUDOU1 C17/C18）と支払者（KKIHON_T_3_1_1/2）の番号の登録ID。
        /// </summary>
        [Fact]
        public void LayoutCaptionsNameTheirItems()
        {
            Func<string, string, string> caption = (id, field) =>
            {
                var items = new DrawClass(id, "HoteiPrn37.dll", NewData()).DrawItems.Select(x => new OutRecClass(x)).ToList();
                var f = items.First(o => o.FieldName.ToString() == field);
                // A caption is a field-less text at the same Y, within 0.01, whose right edge is
                // no more than 1 past the field's X. The nearest of these by gap is taken.
                return items.Where(o => o.IsTextCode && o.FieldName.ToString() == "" && Math.Abs(o.Range.Y - f.Range.Y) < 0.01f && o.Range.Right <= f.Range.X + 1)
                    .OrderBy(o => f.Range.X - o.Range.Right).First().Text[0];
            };
            foreach (var id in new[] { "GENHYO_14", "GENHYO_15_PDF", "GENHYO_16", "GENHYO_16_H" })
                Assert.Equal("配偶者（特別）控除の額", caption(id, "KOBETU_D_2_C1076"));
            Assert.Equal(new[] { "支払確定日の元号の番号", "基準日の元号の番号", "交付日の元号の番号" }, new[] { "C143", "C144", "C145" }.Select(c => caption("HAITOU_1", "HAITOU_D_1_" + c)));
            Assert.Equal(new[] { "支払を受ける者の番号の登録ID（ローカル）", "支払を受ける者の番号の登録ID（クラウド）", "支払者の番号の登録ID（ローカル）", "支払者の番号の登録ID（クラウド）" },
                new[] { "C161", "C162", "C163", "C164" }.Select(c => caption("ASSENN_1", "ASSENN_D_1_" + c)));
        }

        /// <summary>
        /// 訂正の提出で前回提出分のタブから印刷する写し（id_1、TAISYK_10）は、前回提出分の金額と摘要（1xx の列、報酬は 2xx）とうち未払の「内」を印字し、今回の値を印字しない。
        /// </summary>
        [Theory]
        [InlineData("HOUSYU_1", "HOUSYU1", "C115", "C214", "C171", "C271", null)]
        [InlineData("HIKYJU_1", "HIKYJU1", "C25", "C125", "C61", "C161", "C124")]
        [InlineData("HIFUDO_1", "HIFUDO1", "C26", "C126", "C71", "C171", "C125")]
        [InlineData("HAITOU_1", "HAITOU1", "C27", "C127", "C42", "C142", "C126")]
        [InlineData("SIYORY_1", "SIYORY1", "C25", "C125", "C70", "C170", null)]
        [InlineData("YZRIUK_1", "YZRIUK1", "C30", "C130", "C80", "C180", null)]
        [InlineData("ASSENN_1", "ASSENN1", "C26", "C126", "C60", "C160", null)]
        [InlineData("TAISYK_1", "TAISYK1", "C31", "C131", "C80", "C180", "C130")]
        [InlineData("TAISYK_10", "TAISYK1", "C31", "C131", "C80", "C180", "C130")]
        public void PreviousFilingSlipPrintsThePreviousValues(string id, string table, string amount, string prevAmount, string remark, string prevRemark, string prevUnpaid)
        {
            var d = NewData();
            // Set to 1 in every case before the previous-filing copy is drawn.
            d["KKIHON_T_1_1_7"].I = 1;
            var r = Row(d, table);
            // Current and previous values differ (1,000,000 against 800,000, and two different
            // remarks), so the copy must show only the previous ones.
            r[amount] = 1000000m; r[prevAmount] = 800000m; r[remark] = "今回の摘要"; r[prevRemark] = "前回の摘要";
            // null marks forms with no previous unpaid column; for those the 内 check below is
            // skipped.
            if (prevUnpaid != null) r[prevUnpaid] = 100000m;
            var drawn = Preview(id, d);
            Assert.Contains("800,000", drawn);
            Assert.Contains("前回の摘要", drawn);
            Assert.DoesNotContain("1,000,000", drawn);
            Assert.DoesNotContain("今回の摘要", drawn);
            if (prevUnpaid != null) Assert.Contains("内", drawn);
        }

        /// <summary>平成30年分の前回提出分の写し（TAISYK_10）を選んで印刷すると、２分の１課税の社員の写しは旧様式の TAISYK_1 になる（選んだ行の VIEWIDX で引く）。</summary>
        [Fact]
        public void PreviousFilingSlipOfH30OneHalfBasisTakesTheOldLayout()
        {
            var d = NewData();
            d["X_NENBUN"].I = (int)HoteiUtility.年分.Ｈ３０;
            d.CreateInitDBRows("TAISYK1", 2);
            // Only the second row gets the one-half basis, so selecting that row must switch the
            // layout.
            d.T.Tables["TAISYK1"].Select("", "VIEWIDX")[1]["C186"] = (int)HoteiUtility.退職所得_２分法._２分の１課税;
            var pc = Load("TAISYK_10", d);
            // Selecting only the second row makes the copy's layout depend on that row and not on
            // the first.
            pc.SetSelectedItems(new[] { false, true });
            Assert.Equal("TAISYK_1", ((DrawClass)pc.DrawClasses[0]).ID);
        }

        /// <summary>
        /// 合計表の作成税理士: 事務所名を印字しないとき、PrintGHOTEI/GHAITO/GHFUDO/GHKYJU が 2.8 にする肩書（直接受任なし）と直接受任（肩書なし）は、
        /// 画面の最大 40 バイト（全角・半角）でもその大きさのまま欄に収まり（肩書は 1 行、直接受任は 2 行）、税理士の欄どうし（x 230 の氏名も）重ならない。
        /// </summary>
        [Fact]
        public void TaxAccountantsTitleAndDirectEngagementKeepTheClassesSizeInTheirBoxes()
        {
            foreach (var id in new[] { "GHOTEI", "GHAITO_90", "GHFUDO", "GHKYJU" })
                foreach (var v in new[] { new string('税', 20), new string('W', 40) })
                    foreach (var f in new[] { "X_ZEIRISHIKATAGAKI", "X_ZEIRISHITYOKUSETUZYUNIN" })
                    {
                        var d = NewData();
                        d["X_ZEIRISHIKBN"].I = 1;
                        d["X_ZEIRISHINM"].S = d[f].S = v;
                        var drawn = WithholdingSlipLayoutTests.Printed(id, d).Where(o => o.FieldName.ToString().StartsWith("X_ZEIRISHI")).ToList();
                        var item = drawn.Single(o => o.FieldName.ToString() == f);
                        // The title or engagement item must keep size 2.8 with stretch 1, so no
                        // shrinking is allowed to make it fit.
                        Assert.True(item.Font.Size == 2.8f && item.Stretch == 1f, id + " " + item);
                        Assert.Empty(ComputedItemsPrintTests.Overflowing(drawn));
                        // Each rectangle is shrunk by 0.01 before the intersection test, so boxes
                        // that merely touch along an edge are not counted as overlapping.
                        Assert.DoesNotContain(drawn, a => drawn.Any(b => a != b && System.Drawing.RectangleF.Inflate(a.Range, -0.01f, -0.01f).IntersectsWith(b.Range)));
                    }
        }

        /// <summary>
        /// 一覧表の年分: 印刷クラスが 1 を「元」にする X_NENBUN（cond）は、令和元年分なら「元」と印字する（ASENRN・HKSIRN・HKYJRN・HOUSRN・SIYORN・SYAIRN・TUKIRN・YUZRRN・GOTRAN
        /// の X_NENBUN に cond がなく「1」だった）。
        /// </summary>
        [Fact]
        public void ListsPrintYearOneAsGan()
        {
            var d = NewData();
            d["X_NENBUN"].I = 1;
            foreach (var id in new[] { "ASENRN", "HKSIRN", "HKYJRN", "HOUSRN", "SIYORN", "SYAIRN", "TUKIRN", "YUZRRN", "GOTRAN" })
                Assert.Equal(id + " 元", id + " " + WithholdingSlipLayoutTests.Printed(id, d).Single(o => o.FieldName.ToString() == "X_NENBUN").Text[0]);
        }

        /// <summary>
        /// 非居住者等の一覧表の摘要（HKYJRN C61・HKSIRN C71、画面は 100 バイト）: PrintHKYJRN/PrintHKSIRN が 48 バイトまで 2.2 × 1.2、64 バイトまで 1.65 × 1.5 にする値は
        /// その大きさのまま何行かで、100 バイトは fit で、全角も半角も摘要の欄に収まり、隣の欄に重ならない
        /// （24.8 mm・16.8 mm の欄では 100 バイトが 149.6～259.6 mm、紙の外の 296 mm まで出た）。
        /// </summary>
        [Fact]
        public void NonResidentListsPrintTheRemarksInsideTheirColumn()
        {
            foreach (var x in new[] { Tuple.Create("HKYJRN", "HIKYJU1", "C61"), Tuple.Create("HKSIRN", "HIFUDO1", "C71") })
                foreach (int bytes in new[] { 48, 64, 100 })
                    foreach (var value in new[] { new string('摘', bytes / 2), new string('9', bytes) })
                    {
                        var d = NewData();
                        Row(d, x.Item2)[x.Item3] = value;
                        var drawn = WithholdingSlipLayoutTests.Printed(x.Item1, d);
                        var item = drawn.Single(o => o.FieldName.ToString().EndsWith("_" + x.Item3));
                        // Up to 48 bytes the item must be 2.2 × 1.2, and up to 64 bytes 1.65 ×
                        // 1.5. At 100 bytes only the fit below is checked.
                        if (bytes <= 64) Assert.True(item.Font.Size == (bytes <= 48 ? 2.2f : 1.65f) && item.Stretch == (bytes <= 48 ? 1.2f : 1.5f), item.ToString());
                        Assert.Empty(ComputedItemsPrintTests.Overflowing(new List<OutRecClass> { item }));
                        // The remarks item must not intersect any other drawn item, again with a
                        // 0.01 shrink so touching edges pass.
                        Assert.DoesNotContain(drawn, o => o != item && System.Drawing.RectangleF.Inflate(item.Range, -0.01f, -0.01f).IntersectsWith(o.Range));
                    }
        }

        /// <summary>
        /// 一覧表の、印刷クラスが大きさを決めない文字（区分・細目・内容・計算の基礎・物件の種類・数量・種類・名称・納付書区分・摘要・備考・指定番号・続柄・扶養の区分）は、
        /// 画面が受ける最長の値（全角・半角、選ぶ欄はいちばん長い項目）でも fit で欄に収まり、見出しも欄に収まる（前は一行のまま隣の欄に出た。例 ASENRN の区分 20 バイトは
        /// 20.8 mm の欄に 26 mm、SYAIRN の続柄 40 バイトは 19.2 mm の欄に 58 mm、STYORN_4 の見出し「普通徴収対象者（退職者以外）」は 26 mm の欄に 29.4 mm）。
        /// 書式: 表（行を作る）、列:バイト数、列=値（_ は空白）、表の前の項目=値。
        /// </summary>
        [Fact]
        public void ListsPrintTheLongestTextTheirScreensTakeInsideTheirBoxes()
        {
            foreach (var c in new[] {
                "ASENRN ASSENN1 C21:20 C41:20 C43:20", "HKSIRN HIFUDO1 C21:20 C23:40 C24:40 C72:40", "HKYJRN HIKYJU1 C22:40 C62:40",
                "HOUSRN KJUKYU1 C1=1 HOUSYU1 C112:40 C113:40", "SIYORN SIYORY1 C21:20 C23:20 C24:40", "YUZRRN YZRIUK1 C21:20 C23:20 C24:20",
                "GOTRAN GOTRAN1 C304=４_野球選手・外交員等 C305:40 C306=07_芸能人の役務の提供を内容とする事業を行う個人の報酬・料金 C307:40 C308:20",
                "KSITYO KKIHON_T_1_1_8=1 KSITYO1 C74:20", "KSITYO KKIHON_T_1_1_8=0 KSITYO1 C74:20", "STYORN KKIHON_T_1_1_8=1 KSITYO1 C74:20",
                "STYORN KKIHON_T_1_1_8=0 KSITYO1 C74:20", "STYORN X_NENBUN=8 KKIHON_T_1_1_8=1 KSITYO1 C74:20", "STYORN X_NENBUN=8 KKIHON_T_1_1_8=0 KSITYO1 C74:20",
                "SYAIRN KSYAIN1 C1=1 KOBETU6 KOBETU2 C408:40 C422:40 C442:40 C449:40 C622:40 C629:40" })
                foreach (char ch in "漢9")
                {
                    var d = NewData();
                    DataRow r = null;
                    foreach (var t in c.Split(' ').Skip(1))
                    {
                        // The first word is the report id and is skipped. A bare word names a
                        // table and adds a row to it. Before any table, name=value sets a
                        // DataManager value as an integer.
                        var kv = t.Split(':', '=');
                        if (kv.Length == 1) r = Row(d, t);
                        else if (r == null) d[kv[0]].I = int.Parse(kv[1]);
                        else r[kv[0]] = t.Contains("=") ? kv[1].Replace('_', ' ') : ch == '9' ? new string(ch, int.Parse(kv[1])) : new string(ch, int.Parse(kv[1]) / 2);
                    }
                    // Row always returns the table's first row, and a later bare word makes that
                    // table the one written to. In the SYAIRN case, for example, the C4xx and C6xx
                    // values go to KOBETU2.
                    var over = ComputedItemsPrintTests.Overflowing(WithholdingSlipLayoutTests.Printed(c.Split(' ')[0], d));
                    Assert.True(!over.Any(), c + " " + ch + ": " + string.Join(" | ", over));
                }
        }

        /// <summary>FormOpenBase.MakeDataListDataSet と同じ表 DATLST（ファイル一つ）のデータ一覧表（PrintHotei.Load("DATLST", ds)）</summary>
        static PrintClass DataList(string file, string name, string memo = "")
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("DATLST");
            t.Columns.Add("VIEWIDX", typeof(int));
            // The columns follow VIEWIDX in this order, so the row below sets HojinName,
            // SinkokuKind, JigyoNendo, Memo, Status and FileName.
            foreach (var c in "HojinName SinkokuKind JigyoNendo Memo Status FileName".Split(' ')) t.Columns.Add(c);
            t.Rows.Add(1, name, "訂正分", "7", memo, "2026/01/15 10:20:30", file);
            // This overload takes a DataSet instead of a DataManager.
            return (PrintClass)PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataSet) }).Invoke(null, new object[] { "DATLST", ds });
        }

        /// <summary>
        /// データ一覧表（DATLST）は FormOpenBase が作る表 DATLST の列（FileName・HojinName・JigyoNendo・SinkokuKind・Status）をファイル名・法人名・年分・申告の種類・
        /// 処理日時の欄に印字する（レイアウトが表にない列 C1～C6 を読み、データの行には何も印字しなかった）。
        /// </summary>
        [Fact]
        public void DataListPrintsEachFilesItemsInTheirColumns()
        {
            var drawn = WithholdingSlipLayoutTests.Printed(DataList("令和7年分.hotei", "株式会社テスト商事")).Where(o => o.FieldName.ToString().StartsWith("DATLST_D_1_"));
            // Each value is paired with its X position: file name at 12, company at 60, year at
            // 112, filing kind at 126 and processed time at 174.
            Assert.Equal(new[] { "令和7年分.hotei@12", "株式会社テスト商事@60", "7@112", "訂正分@126", "2026/01/15 10:20:30@174" }, drawn.Select(o => o.Text[0] + "@" + o.Range.X));
        }

        /// <summary>
        /// DataSet の一覧表の長い値は欄に収まる: マイナンバー確認一覧（CFMLST）の扶養親族の続柄（画面は 40 バイト、12 mm の欄に 60 mm 出た）、バックアップ・リストア記録一覧（LOGLST）
        /// の区分「バックアップ」・ファイル名（コピー先のパス）・結果（エラーの文）、データ一覧表（DATLST）のファイル名・80 バイトの名称・摘要・処理日時と、PrintDATLST が 100 字までにして 3 × 1.2 にするフォルダ
        /// （全角のパスは 190 mm の欄に一行では入らない：二行で）。
        /// </summary>
        [Fact]
        public void DataSetListsPrintLongValuesInsideTheirBoxes()
        {
            var cfm = new DataSet();
            var t = cfm.Tables.Add("CFMLST");
            t.Columns.Add("VIEWIDX", typeof(int));
            foreach (var c in "Target No Name FuyoName Zokugara Mynumber Year Month Day Error".Split(' ')) t.Columns.Add(c);
            // The relationship is 20 full-width characters, the 40 bytes the screen accepts.
            t.Rows.Add(1, "社員情報", "", "山田　太郎", "山田　花子", new string('続', 20), "123456789012", "", "", "", "");
            // The file name mixes 40 half-width and 30 full-width characters. The path adds a
            // 40-character folder name, and the backup log's FILENAME and the data list both use
            // them.
            string file = new string('W', 40) + new string('様', 30) + ".hotei", path = @"C:\Users\" + new string('山', 40) + @"\Documents\" + file;
            var log = new BackupDB();
            var l = log.LOGLST.NewLOGLSTRow();
            l["DATE"] = "2026/01/15 10:20:30"; l["KUBUN"] = "バックアップ"; l["NAME"] = "株式会社テスト商事"; l["EXT1"] = "新規分"; l["FILENAME"] = path; l["RESULT"] = "エラー：" + new string('誤', 60);
            log.LOGLST.AddLOGLSTRow(l);
            var setting = ConfigManager.GetInstance().Setting;
            // The selected folder is shared configuration; it is saved here and put back in
            // finally.
            string folder = setting.SelectDirectory;
            try
            {
                // 120 full-width characters are more than the 100 the data list keeps, so the
                // folder must be shortened and wrapped.
                setting.SelectDirectory = @"C:\" + new string('山', 120);
                List<OutRecClass> drawn = null;
                foreach (var pc in new[] {
                    (PrintClass)PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataSet), typeof(DataManager), typeof(InjiSetteiItemCFMLST) }).Invoke(null, new object[] { "CFMLST", cfm, NewData(), new InjiSetteiItemCFMLST() }),
                    (PrintClass)PrintHotei.GetMethod("Load", new[] { typeof(string), typeof(DataSet) }).Invoke(null, new object[] { "LOGLST", log }), DataList(file, new string('法', 40), new string('摘', 40)) })
                    Assert.Empty(ComputedItemsPrintTests.Overflowing(drawn = WithholdingSlipLayoutTests.Printed(pc)));
                var dir = drawn.Single(o => o.FieldName.ToString() == "DATLST_Folder");
                // The folder must print at size 3 with stretch 1.2, and not be shrunk further.
                Assert.True(dir.Font.Size == 3f && dir.Stretch == 1.2f, dir.ToString());
            }
            finally
            {
                setting.SelectDirectory = folder;
            }
        }
    }
}
