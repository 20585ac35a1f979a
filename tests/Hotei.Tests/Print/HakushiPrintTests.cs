/*
 * Drives the blank-form print dialogs (new filing, correction filing, A5, and address labels) on
 * generated data and checks which forms they list, which records they select, how many pages come
 * out, and what is drawn. Staff and Fees build the employee and fee-recipient rows. The Hakushi
 * and HakushiTeisei subclasses expose the dialogs' protected grids, range table and document.
 * Choose ticks a form's row by the id in grid column 8 and stores its record range under that id.
 * Tests that change PrintOption values on the shared configuration save and restore them in
 * finally, and non-public handlers are reached by reflection.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>白紙印刷: the dialog's own selection → print classes → pages.</summary>
    public class HakushiPrintTests
    {
        /// <summary>三人の社員（給与の支払あり）</summary>
        internal static DataManager Staff(int filingKind)
        {
            // The filing kind is written to KKIHON_T_1_1_7: 0 for new filing, 1 for correction.
            var d = NewDataSet.Create();
            d["KKIHON_T_1_1_7"].I = filingKind;
            d["X_TYOSYUGIMUSYANM"].S = "株式会社テスト商事";
            // Three rows in each table. Row i of KSYAIN1 is tied to row i of KOBETU6 below.
            foreach (string t in new[] { "KSYAIN1", "KOBETU1", "KOBETU2", "KOBETU5", "KOBETU6", "KOBETU7" })
                d.CreateInitDBRows(t, 3);
            string[] names = { "山田太郎", "佐藤花子", "鈴木一郎" };
            var staff = d.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
            var pay = d.T.Tables["KOBETU6"].Select("", "VIEWIDX");
            for (int i = 0; i < 3; i++)
            {
                // The employee's key C1 is set to the pay row's VIEWIDX, which links the two.
                staff[i]["C1"] = pay[i]["VIEWIDX"];
                staff[i]["C11"] = (i + 1).ToString();
                staff[i]["C14"] = names[i];
                // Pay amounts of 3,000,000, 4,000,000 and 5,000,000 for employees 1 to 3.
                pay[i]["C1066"] = 3000000m + i * 1000000m;
                pay[i]["C1070"] = 50000m;
            }
            return d;
        }

        /// <summary>受給者（報酬・料金）。choice は訂正分の「書類の出力」（HOUSYU1.C101: 0 しない 1 この帳票と合計表 2 この帳票のみ 3 合計表のみ）</summary>
        internal static void Fees(DataManager d, params byte[] choice)
        {
            // One recipient row and one fee row per choice, linked by key C1 = the fee row's
            // VIEWIDX.
            d.CreateInitDBRows("KJUKYU1", choice.Length);
            d.CreateInitDBRows("HOUSYU1", choice.Length);
            var who = d.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
            var fee = d.T.Tables["HOUSYU1"].Select("", "VIEWIDX");
            for (int i = 0; i < choice.Length; i++)
            {
                who[i]["C1"] = fee[i]["VIEWIDX"];
                // The same name goes to both tables. The three-character indexer supports at most
                // three recipients.
                who[i]["C15"] = fee[i]["C15"] = "税理" + "一二三"[i] + "郎";
                fee[i]["C111"] = "２ 弁護士・税理士等";
                // Amount 300,000 × (i+1) and tax 30,630 × (i+1). For example, the second recipient
                // gets 600,000 and 61,260.
                fee[i]["C115"] = 300000m * (i + 1);
                fee[i]["C117"] = 30630m * (i + 1);
                fee[i]["C101"] = choice[i];
            }
        }

        /// <summary>提出用 of the form (its visible row: the colour variant by default); records: its range (null: as the dialog set it)</summary>
        static void Choose(HandDataGridView[] grids, Hashtable range, string id, object records)
        {
            // Only visible rows count, and matching uses StartsWith, so every visible row whose id
            // begins with id is ticked (column 3).
            foreach (var row in grids.SelectMany(g => g.Rows.Cast<DataGridViewRow>()))
                if (row.Visible && ((string)row.Cells[8].Value).StartsWith(id))
                {
                    row.Cells[3].Value = true;
                    // The range is stored under the row's full id, not under the prefix passed in.
                    // Null keeps the range the dialog set.
                    if (records != null) range[(string)row.Cells[8].Value] = records;
                }
        }

        /// <summary>the rows the dialog's tabs list</summary>
        static DataGridViewRow[] Listed(HandDataGridView[] grids) => grids.SelectMany(g => g.Rows.Cast<DataGridViewRow>()).ToArray();

        /// <summary>
        /// Counts PrintPage events under a PreviewPrintController, so nothing reaches a printer.
        /// The document is disposed on return.
        /// </summary>
        static int Pages(HandDocument doc)
        {
            using (doc)
            {
                int pages = 0;
                doc.PrintPage += (s, e) => pages++;
                doc.PrintController = new PreviewPrintController();
                doc.Print();
                return pages;
            }
        }

        /// <summary>
        /// Wraps the new-filing dialog so tests can tick rows, read RangeItems as bool[] and build
        /// or print its document.
        /// </summary>
        class Hakushi : PrintHakushiDialog
        {
            public void Choose(string id, bool[] records) => HakushiPrintTests.Choose(GetGridViews(), RangeItems, id, records);
            public int Pages() => HakushiPrintTests.Pages(GetPrintOutDocument());
            public int PrintOut() => OnPrintOut();
            public DataGridViewRow[] Listed() => HakushiPrintTests.Listed(GetGridViews());
            public bool[] Range(string id) => (bool[])RangeItems[id];
            public HandDocument Document() => GetPrintOutDocument();
        }

        /// <summary>
        /// The correction dialog keeps RangeData (selection and view index lists) in RangeItems
        /// rather than bool[].
        /// </summary>
        class HakushiTeisei : PrintHakushiDialogTeisei
        {
            public RangeData Range(string id) => (RangeData)RangeItems[id];
            public void Choose(string id) => HakushiPrintTests.Choose(GetGridViews(), RangeItems, id, null);
            public int Pages() => HakushiPrintTests.Pages(GetPrintOutDocument());
            public DataGridViewRow[] Listed() => HakushiPrintTests.Listed(GetGridViews());
        }

        /// <summary>白紙印刷, new and correction filing: every form its tabs list is one PrintHotei.Load knows (an unknown id throws FormatException).</summary>
        [Fact]
        public void EveryListedFormLoads()
        {
            // PrintHotei is reached by name, and the five-argument Load overload is chosen by its
            // parameter types.
            var method = typeof(PrintHakushiDialog).Assembly.GetType("Hand.Fendevio.Hotei37.PrintHotei")
                .GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) });
            Action<object, DataManager> load = (id, d_) =>
            {
                // Invoke wraps errors in TargetInvocationException. Only an inner FormatException
                // fails the test, and other exceptions from loading are ignored.
                try { method.Invoke(null, new object[] { id, d_, false, false, false }); }
                catch (TargetInvocationException e) { Assert.False(e.InnerException is FormatException, (string)id); }
            };
            var d = Staff(0);
            using (var dlg = new Hakushi { DataManager = d })
            {
                dlg.Show();
                foreach (var row in dlg.Listed())
                    load(row.Cells[8].Value, d);
            }
            // The same check is repeated for the correction dialog on data with filing kind 1.
            d = Staff(1);
            using (var dlg = new HakushiTeisei { DataManager = d })
            {
                dlg.Show();
                foreach (var row in dlg.Listed())
                    load(row.Cells[8].Value, d);
            }
        }

        /// <summary>白紙印刷 of 令和7 data, new filing, lists the 退職所得の源泉徴収票 forms of its year only (法定調書 tab: TAISYK_2～4), not those for 令和8 on nor the correction forms.</summary>
        [Fact]
        public void RetirementSlipsOfTheDataYearOnly()
        {
            using (var dlg = new Hakushi { DataManager = Staff(0) })
            {
                dlg.Show();
                // Only TAISYK ids are compared, after sorting, so the rest of the list does not
                // matter.
                Assert.Equal(new[] { "TAISYK_2", "TAISYK_3", "TAISYK_4" },
                    dlg.Listed().Select(r => (string)r.Cells[8].Value).Where(id => id.StartsWith("TAISYK")).OrderBy(id => id));
            }
        }

        /// <summary>
        /// 白紙印刷 of 年分 8 data with 退職 納入 in 3月 and 6月 opens (FORMINFO listed TNONYU_1～12 on the 納付書 tab too, whose IsRange threw on the month
        /// already added), lists each paid month once, and the 6月 row prints 6月's 納入申告書 under the 退職所得 納入申告書's title.
        /// </summary>
        [Fact]
        public void RetirementReturnsListedOncePerPaidMonth()
        {
            var d = Staff(0);
            d["X_NENBUN"].I = 8;
            d.CreateInitDBRows("TNONYU1", 2);
            var r = d.T.Tables["TNONYU1"].Select("", "VIEWIDX");
            // The first row fills the C13xx block and the second the C16xx block, giving two paid
            // months with their own towns and amounts.
            r[0]["C1301"] = "CHIYODA-KU"; r[0]["C1317"] = 1; r[0]["C1313"] = 30000000m;
            r[1]["C1601"] = "MINATO-KU"; r[1]["C1617"] = 1; r[1]["C1613"] = 12000000m;
            using (var dlg = new Hakushi { DataManager = d })
            {
                dlg.Show();
                // Each paid month appears exactly once.
                Assert.Equal(new[] { "TNONYU_3", "TNONYU_6" }, dlg.Listed().Select(x => (string)x.Cells[8].Value).Where(id => id.StartsWith("TNONYU")));
                // One flag for the one record of that month.
                dlg.Choose("TNONYU_6", new[] { true });
                var doc = dlg.Document();
                // Single() requires exactly one draw class.
                Assert.Equal("退職所得に係る市町村民税・道府県民税の納入申告書", doc.DrawClassList.Cast<DrawClass>().Single().DocumentName);
                int pages;
                var drawn = ReportPrintTests.Render(doc, out pages);
                Assert.Equal(1, pages);
                Assert.Contains("MINATO-KU", drawn);
                Assert.Contains("12,000,000", drawn);
            }
        }

        /// <summary>三人の社員と二つの市区町村（千代田区、港区）</summary>
        static DataManager Towns()
        {
            var d = Staff(0);
            d.CreateInitDBRows("KSITYO1", 2);
            var towns = d.T.Tables["KSITYO1"].Select("", "VIEWIDX");
            towns[0]["C11"] = "千代田区";
            towns[1]["C11"] = "港区";
            return d;
        }

        /// <summary>白紙印刷 ▸ 源泉徴収票: each 給与支払報告書（総括表） row, ticked alone, prints the two municipalities (not HOTEI066's "nothing to print").</summary>
        [Fact]
        public void SummaryReportRowPrintsTheMunicipalities()
        {
            var d = Towns();
            using (var dlg = new Hakushi { DataManager = d })
            {
                dlg.Show();
                // Rows are found by their title in column 2. Each is ticked, printed and unticked,
                // so only one row is selected at a time.
                foreach (var row in dlg.Listed().Where(r => (string)r.Cells[2].Value == "給与支払報告書（総括表）"))
                {
                    row.Cells[3].Value = true;
                    // PrintOut must return 0, and Printed captures the text of the one output.
                    string text = ReportPrintTests.Printed(() => Assert.Equal(0, dlg.PrintOut()))[0];
                    Assert.Contains("千代田区", text);
                    Assert.Contains("港区", text);
                    row.Cells[3].Value = false;
                }
            }
        }

        /// <summary>白紙印刷 ▸ 総括表 ▸ 範囲指定 (HoteiPrintRangeDialog2 as the dialog opens it) lists the municipalities by name, each ticked as the dialog chose; OK takes the changed ticks.</summary>
        [Fact]
        public void SummaryReportRangeListsTheMunicipalities()
        {
            var d = Towns();
            using (var dlg = new Hakushi { DataManager = d })
            {
                dlg.Show();
                // The range detail settings are held in a private dictionary, read by reflection
                // and looked up under SOKATU_0.
                var detail = ((System.Collections.Generic.Dictionary<string, Hand.Fendevio.Hotei37.Print.PrintRangeDetailSetting>)typeof(PrintHakushiDialog)
                    .GetField("dicPrintRangeDetailSetting", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg))["SOKATU_0"];
                // The range dialog starts from the dialog's own bool[] range for SOKATU_0, the
                // same array the assertion at the end reads back.
                using (var range = new Hand.Fendevio.Hotei37.Print.HoteiPrintRangeDialog2(d, "SOKATU_0", "給与支払報告書（総括表）", PrintAction.PrintToPrinter, detail) { RangeItems = dlg.Range("SOKATU_0") })
                {
                    range.Show();
                    var rows = Controls(range).OfType<Hand.Fendevio.Hotei37.Print.UserControlSOKATU>().Single().dgvTarget.Rows.Cast<DataGridViewRow>().ToArray();
                    Assert.Equal(new object[] { "千代田区", "港区" }, rows.Select(r => r.Cells["Column1"].Value));
                    Assert.All(rows, r => Assert.Equal(true, r.Cells["SelectCheck"].Value));
                    rows[1].Cells["SelectCheck"].Value = false;   // 港区 を外して OK
                    Controls(range).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    // After OK, the range array holds the edited ticks: Chiyoda kept and Minato
                    // cleared.
                    Assert.Equal(new[] { true, false }, range.RangeItems);
                }
            }
        }

        /// <summary>
        /// Two of three employees on GENHYO_16_H come out on one page. With no employee ticked, the
        /// print button reports HOTEI066.
        /// </summary>
        [Fact]
        public void SlipsOfTwoOfThreeEmployees()
        {
            using (var dlg = new Hakushi { DataManager = Staff(0) })
            {
                dlg.Show();
                dlg.Choose("GENHYO_16_H", new[] { true, false, true });
                Assert.Equal(1, dlg.Pages());
                dlg.Choose("GENHYO_16_H", new[] { false, false, false });
                // MessageShownBy returns the id of the message the handler raises. The handler is
                // private on the base dialog and is called by reflection.
                Assert.Equal("HOTEI066", Hotei.Tests.Main.MainWindowTests.MessageShownBy(() =>
                    typeof(HandPrintDialogBase).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty })));
            }
        }

        /// <summary>
        /// 白紙印刷 ▸ 源泉徴収票 ▸ 給与支払報告書（個人別明細書・提出用） (GENHYO_16_H, two employees: GENHYO_16) with 印字設定's 源泉徴収票の色 緑:
        /// カラー印刷 draws the 提出用 copy's captions and rules in green, 白黒印刷 in black (the form's own items, field "" / X_NENBUN, had no
        /// タグ名 and took no colour; the row had the title of GENHYO_15_H, which the code never colours).
        /// </summary>
        [Fact]
        public void SlipColourFollowsThePrintSetting()
        {
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            int saved = option.Color1Genhyo;
            try
            {
                // Colour option 1 is green, (0,128,0).
                option.Color1Genhyo = 1;    // 緑 (0,128,0)
                using (var dlg = new Hakushi { DataManager = Staff(0) })
                {
                    dlg.Show();
                    Func<int> green = () =>
                    {
                        // The row is found by its title and its id is read from column 8. The
                        // first two employees are chosen.
                        dlg.Choose((string)dlg.Listed().Single(r => (string)r.Cells[2].Value == "給与支払報告書（個人別明細書・提出用）").Cells[8].Value, new[] { true, true, false });
                        var doc = dlg.Document();
                        doc.PrintController = new PreviewPrintController();
                        doc.Print();
                        // A single preview page is expected, rendered as a bitmap.
                        var page = (System.Drawing.Bitmap)((PreviewPrintController)doc.PrintController).GetPreviewPageInfo().Single().Image;
                        int n = 0;
                        for (int x = 0; x < page.Width; x++)
                            for (int y = 0; y < page.Height; y++) { var c = page.GetPixel(x, y); if (c.G - Math.Max(c.R, c.B) > 60) n++; }
                        return n;
                    };
                    // At least 2,000 green pixels in colour mode, and none once monochrome is
                    // chosen.
                    Assert.InRange(green(), 2000, int.MaxValue);
                    Controls(dlg).OfType<RadioButton>().Single(r => r.Text == "白黒印刷").Checked = true;
                    Assert.Equal(0, green());
                }
            }
            finally
            {
                option.Color1Genhyo = saved;
            }
        }

        /// <summary>白紙印刷 ▸ 印字設定: 整理番号の欄 changed to 給与支払報告書番号 and 印刷 at once prints that number on the 源泉徴収簿 of this print.</summary>
        [Fact]
        public void PrintSettingChangedBeforePrintingAppliesToThatPrint()
        {
            var d = Staff(0);
            // The first employee's pay row gets the report number JK0101, which is what the
            // changed setting should print.
            d.T.Tables["KOBETU6"].Select("", "VIEWIDX")[0]["C1063"] = "JK0101";
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            int saved = option.SeiriNumber;
            try
            {
                option.SeiriNumber = 0;
                using (var dlg = new Hakushi { DataManager = d })
                {
                    dlg.Show();
                    dlg.Choose("KGENBO", new[] { true, false, false });
                    // The radio is changed while the dialog is open, and printing goes through the
                    // button handler, so the setting must be applied to this same print.
                    Controls(dlg).OfType<RadioButton>().Single(r => r.Text == "給与支払報告書番号を印字する").Checked = true;
                    string text = ReportPrintTests.Printed(() =>
                        typeof(HandPrintDialogBase).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty }))[0];
                    Assert.Contains("JK0101", text);
                }
            }
            finally
            {
                option.SeiriNumber = saved;
            }
        }

        /// <summary>白紙印刷 of a portrait form and a landscape one through CUPS: each comes out on its own paper (Mono keeps one paper per job).</summary>
        [Fact]
        public void PortraitAndLandscapeFormsEachOnTheirOwnPaper()
        {
            using (var dlg = new Hakushi { DataManager = Staff(0) })
            {
                dlg.Show();
                dlg.Choose("GENHYO_16_H", new[] { true, false, false });
                dlg.Choose("HOUSRN", null);
                // Two output jobs are expected, one per form. pdfinfo's Pagesize line is taken
                // from each and the two are sorted.
                var sizes = ReportPrintTests.Printed(() => Assert.Equal(0, dlg.PrintOut()), 2, "pdfinfo {0}")
                    .Select(info => info.Split('\n').Single(l => l.StartsWith("Pagesize:"))).OrderBy(l => l);
                // 595 × 841 pt is A4 portrait and 841 × 595 pt is A4 landscape.
                Assert.Equal(new[] { "Pagesize:595x841pts(A4)", "Pagesize:841x595pts(A4)" }, sizes);
            }
        }

        /// <summary>印字設定 「用紙1枚に印刷する件数」 (PrintOption.Hitokumi) decides how many fee slips share a sheet: 3 recipients → 3/2/1 pages.</summary>
        [Fact]
        public void PrintSettingDecidesFeeSlipsPerSheet()
        {
            var d = Staff(0);
            Fees(d, 0, 0, 0);
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            int saved = option.Hitokumi;
            try
            {
                // Each case pairs a radio label with the expected pages for three slips: 1 per
                // sheet gives 3, 2 per sheet gives ceil(3/2) = 2, and 4 per sheet gives 1.
                foreach (var c in new[] { Tuple.Create("1件", 3), Tuple.Create("2件（3枚1組）", 2), Tuple.Create("4件（2枚1組）", 1) })
                {
                    using (var set = new FormPrintSetting(d, "HOUSYU"))
                    {
                        set.Show();
                        Controls(set).OfType<RadioButton>().Single(r => r.Text == c.Item1 && r.Parent.Text == "用紙1枚に印刷する件数").Checked = true;
                        // The private OK handler is called directly, so the chosen radio is
                        // applied before the print dialog opens.
                        typeof(FormPrintSetting).GetMethod("buttonOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(set, new object[] { null, EventArgs.Empty });
                    }
                    using (var dlg = new Hakushi { DataManager = d })
                    {
                        dlg.Show();
                        dlg.Choose("HOUSYU", new[] { true, true, true });
                        Assert.Equal(c.Item2, dlg.Pages());
                    }
                }
            }
            finally
            {
                option.Hitokumi = saved;
            }
        }

        /// <summary>白紙A5印刷 titles its rows as the code treats the forms: GENHYO_17_C (年分 + 1, the 給与支払報告書 colour, logged so) the 個人別明細書,
        /// GENHYO_18 (its range the employees 税務署提出) the 源泉徴収票; it listed them the other way round.</summary>
        [Fact]
        public void A5DialogTitlesFollowTheForms()
        {
            using (var dlg = new PrintHakushiA5Dialog { DataManager = Staff(0) })
            {
                dlg.Show();
                // The grid is a private field. Column 4 holds the form id and column 1 the title.
                var grid = (HandDataGridView)typeof(PrintHakushiA5Dialog).GetField("handDataGridView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                var titles = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[4].Value, r => (string)r.Cells[1].Value);
                Assert.Equal("給与支払報告書（個人別明細書・A5）", titles["GENHYO_17_C"]);
                Assert.Equal("給与所得の源泉徴収票（A5）", titles["GENHYO_18"]);
            }
        }

        /// <summary>白紙A5印刷: the A5 dialog's 個人別明細書 row (GENHYO_17_C) loads its print class as the dialog does and prints the chosen employees on A5 pages.</summary>
        [Fact]
        public void A5SlipsComeOutOnA5()
        {
            var load = typeof(PrintHakushiA5Dialog).Assembly.GetType("Hand.Fendevio.Hotei37.PrintHotei")
                .GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) });
            // GENHYO_17_C is loaded the same way as the dialog would load it, and employees 1 and
            // 3 are chosen.
            var pc = (PrintClass)load.Invoke(null, new object[] { "GENHYO_17_C", Staff(0), false, false, false });
            pc.SetSelectedItems(new[] { true, false, true });
            pc.TargetFlags = 1;
            var doc = new HandDocument { PrintMode = PrintMode.A5 };
            doc.DrawClassList.AddRange(pc.DrawClasses);
            var sizes = new System.Collections.Generic.List<string>();
            // Paper sizes are in hundredths of an inch: 583 × 827 is 5.83 × 8.27 in, the 148 × 210
            // mm of A5.
            doc.PrintPage += (s, e) => sizes.Add(e.PageSettings.PaperSize.Width + "x" + e.PageSettings.PaperSize.Height);
            // Two pages, one for each chosen employee.
            Assert.Equal(2, Pages(doc));
            Assert.All(sizes, z => Assert.Equal("583x827", z));
            // 何も A5 の幅 148 mm の右に出ない（切れない）
            foreach (DrawClass dc in pc.DrawClasses)
                Assert.All(dc.DrawItems.Select(x => new OutRecClass(x)), o => Assert.True(Math.Max(o.Range.Right, o.Range.X + o.Size.Width) <= 148, o.ToString()));
        }

        /// <summary>あて名印刷 12面ラベル (ATHENA_0): starting at cell 3, the chosen recipient lands there with the chosen honorific.</summary>
        [Fact]
        public void LabelSheetStartsAtChosenCellWithHonorific()
        {
            var d = Staff(0);
            // Two recipients, named with the second and third characters of the indexer: 税理一郎 and
            // 税理二郎.
            Fees(d, 0, 0);
            var t = typeof(PrintAtenaDialog).GetNestedType("DrawATENA_Label", BindingFlags.NonPublic);
            // DrawATENA_Label is a non-public nested type, so it is created and configured through
            // reflection.
            var draw = (DrawClass)Activator.CreateInstance(t, "ATHENA_0", "HoteiPrn37.dll", d);
            t.GetProperty("StartIndex").SetValue(draw, 3);
            t.GetProperty("Keisyo").SetValue(draw, " 様");
            draw.ID = "報酬・料金";
            // Only the second recipient is selected, so one name lands at start cell 3.
            t.GetMethod("SetPrintData").Invoke(draw, new object[] { new[] { false, true }, d.T.Tables["KJUKYU1"] });
            draw.TargetFlags = 1;
            var names = new System.Collections.Generic.Dictionary<string, string>();
            // Names are keyed by cell number (個別判定要素). The sheet has 12 cells, and every cell
            // other than 3 must be empty.
            draw.onProcessData += (ref OutRecClass o) => { if (o.FieldName.ToString() == "Athena_Name") names[o.Jyoken.個別判定要素] = o.Text[0]; };
            var doc = new HandDocument { PrintMode = PrintMode.atena };
            doc.DrawClassList.Add(draw);
            Assert.Equal(1, Pages(doc));
            Assert.Equal(12, names.Count);
            Assert.Equal("税理二郎 様", names["3"]);
            Assert.All(names.Where(n => n.Key != "3"), n => Assert.Equal("", n.Value));
        }

        /// <summary>あて名印刷 12面ラベル (ATHENA_0): a 市町村 所在地 of the screen's 60 bytes and a 報酬・料金 住所 of its 100 bytes print whole inside the label's address box (113–202 mm, 12–26 mm).</summary>
        [Fact]
        public void LabelPrintsALongTownAddressInsideItsBox()
        {
            var d = NewDataSet.Create();
            d.CreateInitDBRows("KSITYO1", 1);
            d.CreateInitDBRows("KJUKYU1", 1);
            var town = d.T.Tables["KSITYO1"].Rows[0];
            town["C14"] = "テスト市長";
            // The town location is 60 ASCII characters and the recipient address is 100.
            town["C15"] = string.Concat(Enumerable.Repeat("ZQXJKVWYBG", 6));
            d.T.Tables["KJUKYU1"].Rows[0]["C14"] = string.Concat(Enumerable.Repeat("PMRSTUNHLA", 10));
            // The expected string is the town's location followed by the recipient's address, in
            // the order the two draw classes are added.
            string all = town["C15"] + (string)d.T.Tables["KJUKYU1"].Rows[0]["C14"];
            var t = typeof(PrintAtenaDialog).GetNestedType("DrawATENA_Label", BindingFlags.NonPublic);
            var doc = new HandDocument { PrintMode = PrintMode.atena };
            foreach (var (id, table) in new[] { ("市町村", "KSITYO1"), ("報酬・料金", "KJUKYU1") })
            {
                var draw = (DrawClass)Activator.CreateInstance(t, "ATHENA_0", "HoteiPrn37.dll", d);
                // Both labels start at cell 2, and both must fall inside the same millimetre box.
                t.GetProperty("StartIndex").SetValue(draw, 2);
                draw.ID = id;
                t.GetMethod("SetPrintData").Invoke(draw, new object[] { new[] { true }, d.T.Tables[table] });
                draw.TargetFlags = 1;
                doc.DrawClassList.Add(draw);
            }
            CorrectionMarksAndTotalsTests.PrintsInside(doc, all, 113f, 202f, 12f, 26f);
        }

        /// <summary>あて名印刷 封筒 (DrawATENA) centres the address on the page, also where the printer gives no printable area (Mono).</summary>
        [Fact]
        public void EnvelopeAddressIsCentredOnThePage()
        {
            var d = Staff(0);
            Fees(d, 0);
            var t = typeof(PrintAtenaDialog).GetNestedType("DrawATENA", BindingFlags.NonPublic);
            var draw = (DrawClass)Activator.CreateInstance(t);
            // DeclaredOnly restricts the lookup to the ID property declared on the nested type
            // itself.
            t.GetProperty("ID", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).SetValue(draw, "報酬・料金");
            t.GetProperty("SelectedViewIdx").SetValue(draw, new[] { true });
            t.GetProperty("DataTable").SetValue(draw, d.T.Tables["KJUKYU1"]);
            draw.TargetFlags = 1;
            var at = System.Drawing.RectangleF.Empty;
            // The range of the last processed record is kept, and its position is checked below.
            draw.onProcessData += (ref OutRecClass o) => at = o.Range;
            // The printable area comes from PrinterManager, so the centring is checked against
            // what the printer reports.
            var doc = new HandDocument { PrintMode = PrintMode.atena, PrintableRect = new PrinterManager().PrintableRect };
            doc.DrawClassList.Add(draw);
            Assert.Equal(1, Pages(doc));
            Assert.InRange(at.X, 67f, 68f); // (210 - 75) / 2 on A4
            Assert.InRange(at.Y, 138f, 139f); // (297 - 20) / 2
        }

        /// <summary>あて名印刷 with no municipality chosen answers HOTEI066 (the dialog's DataManager is the base's too).</summary>
        [Fact]
        public void AtenaWithNothingChosenSaysSo()
        {
            // The dialog has no towns chosen, so the print button must raise HOTEI066.
            using (var dlg = new PrintAtenaDialog { DataManager = Staff(0) })
            {
                dlg.Show();
                Assert.Equal("HOTEI066", Hotei.Tests.Main.MainWindowTests.MessageShownBy(() =>
                    typeof(HandPrintDialogBase).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty })));
            }
        }

        /// <summary>
        /// Walks the control tree depth-first, each control before its children, so controls inside
        /// group boxes and panels are found.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Controls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));

        /// <summary>
        /// 訂正分: each recipient's 「書類の出力」 gives its sheets (しない → listed, not chosen; この帳票と合計表 → two),
        /// and the chosen sheets go 1, 2 or 4 to a page (DrawPage.HitokumiType).
        /// </summary>
        [Fact]
        public void CorrectionFilingChoosesSheetsByOutputChoice()
        {
            var d = Staff(1);
            // Choices 2, 0, 1: この帳票のみ gives one sheet, しない gives one listed but unselected entry,
            // and この帳票と合計表 gives two sheets.
            Fees(d, 2, 0, 1);
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            int saved = option.Hitokumi;
            try
            {
                foreach (var c in new[] { Tuple.Create(0, 3), Tuple.Create(1, 2), Tuple.Create(2, 1) })
                {
                    option.Hitokumi = c.Item1;
                    using (var dlg = new HakushiTeisei { DataManager = d })
                    {
                        dlg.Show();
                        var range = dlg.Range("HOUSYU");
                        // The trace gives four entries: recipient 1 selected, recipient 2
                        // unselected, and recipient 3 twice, both selected.
                        Assert.Equal(new[] { true, false, true, true }, range.IsSelect);
                        var views = d.T.Tables["HOUSYU1"].Select("", "VIEWIDX").Select(r => (int)r["VIEWIDX"]).ToArray();
                        // The third recipient's view index appears twice, once for each of its
                        // sheets.
                        Assert.Equal(new[] { views[0], views[1], views[2], views[2] }, range.ViewIDX);
                        dlg.Choose("HOUSYU");
                        // Three chosen sheets at Hitokumi 0, 1 and 2 (1, 2 or 4 per page) give 3,
                        // 2 and 1 pages.
                        Assert.Equal(c.Item2, dlg.Pages());
                    }
                }
            }
            finally
            {
                option.Hitokumi = saved;
            }
        }

        /// <summary>
        /// 白紙A5印刷 of an employee typed on 個別入力 with a spouse, a 特定扶養 (平成17年生まれ) and a 同居老親等 (昭和25年生まれ) dependant:
        /// the slip (GENHYO_17) carries the 控除対象配偶者 mark ○ under 有, 1 under 特定 and 1 under 扶養親族の 老人 (its 内 同居老親等).
        /// </summary>
        [Fact]
        public void A5SlipCarriesTheSpouseMarkAndDependantCounts()
        {
            // An empty answer list is installed for message prompts. The finally block clears
            // AnswerHook again.
            Hotei.Tests.Entry.EntryScreenTests.Answer(new System.Collections.Generic.List<string>());
            try
            {
                var f = Hotei.Tests.Entry.EntryScreenTests.NewCompany();
                var k = Hotei.Tests.Entry.EntryScreenTests.Open<Table_KOBETU>(f, "KOBETU");
                Action<string, string> enter = (field, text) => Hotei.Tests.Entry.EntryScreenTests.Enter(k, field, text);
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.給料_手当等.ToString()].Selected = true;
                enter("KOBETU_D_1_C141", "3600000");
                Hotei.Tests.Entry.EntryScreenTests.TypeSpouse(k);
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                // Each entry is a base column, name, relation, era, year and living-together
                // status. For base 461 the era column is 1980 + 461 − 441 = 2000 and the year
                // column is 2001.
                foreach (var p in new[] { new[] { "441", "YAMADA JIRO", "子", "平", "17", "同居" }, new[] { "461", "YAMADA ICHIRO", "父", "昭", "25", "同居" } })
                {
                    int b = int.Parse(p[0]);
                    enter("KOBETU_D_2_C" + b, p[1]);
                    enter("KOBETU_D_2_C" + (b + 1), p[2]);
                    enter("KOBETU_D_2_C" + (1980 + b - 441), p[3]);
                    enter("KOBETU_D_2_C" + (1981 + b - 441), p[4]);
                    enter("KOBETU_D_2_C" + (b + 4), "5");
                    enter("KOBETU_D_2_C" + (b + 5), "1");
                    enter("KOBETU_D_2_C" + (b + 7), p[5]);
                }
                var load = typeof(PrintHakushiA5Dialog).Assembly.GetType("Hand.Fendevio.Hotei37.PrintHotei")
                    .GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) });
                // The slip is built from the data the entry screen saved for this company.
                var pc = (PrintClass)load.Invoke(null, new object[] { "GENHYO_17_C", Hotei.Tests.Entry.EntryScreenTests.Data(f), false, false, false });
                pc.SetSelectedItems(new[] { true });
                pc.TargetFlags = 1;
                var printed = new System.Collections.Generic.List<OutRecClass>();
                var doc = new HandDocument { PrintMode = PrintMode.A5 };
                foreach (DrawClass dc in pc.DrawClasses)
                {
                    dc.onProcessData += (ref OutRecClass o) => printed.Add(o);
                    doc.DrawClassList.Add(dc);
                }
                // One page for the one employee.
                Assert.Equal(1, Pages(doc));
                // what stands in the cell just under each caption of that text
                Func<string, string[]> under = caption => printed.Where(c => c.FieldName.ToString() == "" && c.Text[0] == caption)
                    .Select(c => printed.Where(v => v.FieldName.ToString() != "" && Math.Abs(v.Range.Y - c.Range.Bottom) < 0.01f && v.Range.X >= c.Range.X && v.Range.X < c.Range.X + 3)
                        .Single().Text[0]).ToArray();
                // A caption is a record with an empty field name. For each caption, the value is
                // the single data record whose top equals the caption's bottom within 0.01 mm and
                // whose X lies in the 3 mm from the caption's X.
                Assert.Equal(new[] { "○" }, under("有"));
                Assert.Equal(new[] { "1" }, under("特定"));
                Assert.Equal(new[] { "", "1" }, under("老人"));     // 控除対象配偶者の老人, 扶養親族の老人（内 老親等）
            }
            finally { Hand.Fendevio.FendevioCommon2.MessageManager.AnswerHook = null; }
        }
    }
}
