/*
 * Fills employee A's KOBETU2 row with a spouse and ten dependants and prints the dependants
 * declaration for employees A and B to check what each page carries. Family writes every dependant
 * at fixed column offsets 20 apart. Printed hooks each draw class and records
 * "employee:page:column=text" strings while it temporarily sets the year option, restoring it
 * afterwards. The tests then look for exact strings in that list, so page placement and the column
 * read by the form are both checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>給与所得者の扶養控除等（異動）申告書（SHUYOU / SHUYOU_2, PrintSHUYOU）: 配偶者、扶養親族のページ送り、退職手当等の欄。</summary>
    public class DependantsDeclarationTests
    {
        /// <summary>
        /// 社員A: 配偶者 佐藤　花子（所得 0、同居の特別障害者）、16歳以上の扶養親族7人（特定扶養、同居老親等、障害者 一般、同居の特別障害者、留学の非居住者…）、
        /// 16歳未満3人、退職手当等のある扶養親族。社員B: なし。
        /// </summary>
        static DataManager Family(int year_)
        {
            // Staff(0) has three employees, and A is the first row in VIEWIDX order. KOBETU8 gets
            // three default rows.
            var d = HakushiPrintTests.Staff(0);
            // The year decides the form: 8 gives SHUYOU and 7 gives SHUYOU_2.
            d["X_NENBUN"].I = year_;
            d.CreateInitDBRows("KOBETU8", 3);
            var a = d.T.Tables["KOBETU2"].Select("", "VIEWIDX")[0];
            a["C421"] = "佐藤　花子"; a["C1503"] = "サトウ　ハナコ"; a["C1960"] = "昭"; a["C1961"] = 60;
            a["C423"] = "昭"; a["C424"] = 60; a["C425"] = 4; a["C426"] = 1; a["C427"] = 0m; a["C428"] = "同居"; a["C430"] = "特別";
            a["C433"] = "東京都千代田区一番町１";
            // 名前, 続柄, 年齢, 区分 C449, 障害者 C450, 同居 C448, 所得
            var kin = new[] {
                new object[] { "佐藤　一郎", "長男", 20, "特定扶養", "", "", 0m },
                new object[] { "佐藤　うめ", "母", 80, "老親等", "", "同居", 300000m },
                new object[] { "佐藤　二郎", "次男", 30, "一般", "一般", "", 0m },
                new object[] { "佐藤　三郎", "三男", 40, "一般", "特別", "同居", 0m },
                new object[] { "佐藤　四郎", "四男", 35, "一般", "", "", 0m },
                new object[] { "佐藤　五郎", "五男", 33, "一般", "", "", 0m },
                new object[] { "佐藤　六郎", "六男", 31, "一般", "", "", 0m },
                new object[] { "佐藤　桃子", "長女", 12, "年少", "", "", 0m },
                new object[] { "佐藤　桜子", "次女", 10, "年少", "", "", 0m },
                new object[] { "佐藤　菊子", "三女", 8, "年少", "", "", 0m } };
            // Dependant n uses base b = 441 + 20n: name b, relation b+1, age b-1, income b+6,
            // living-together b+7, category b+8 and disability b+9. For example, n = 1 (the
            // mother) has b = 461, income C467 and living-together C468, both asserted later.
            for (int n = 0; n < kin.Length; n++)
            {
                int b = 441 + 20 * n;
                a["C" + b] = kin[n][0]; a["C" + (b + 1)] = kin[n][1]; a["C" + (b - 1)] = kin[n][2];
                a["C" + (b + 8)] = kin[n][3]; a["C" + (b + 9)] = kin[n][4]; a["C" + (b + 7)] = kin[n][5]; a["C" + (b + 6)] = kin[n][6];
                // Birth era column 1980+20n and year column 1981+20n, with year 10+n. Month b+4 is
                // 5 and day b+5 is 3 for everyone.
                a["C" + (1980 + 20 * n)] = "平"; a["C" + (1981 + 20 * n)] = 10 + n; a["C" + (b + 4)] = 5; a["C" + (b + 5)] = 3;
                // Address column b+12; for the first dependant that is C453, which the address
                // test overwrites.
                a["C" + (b + 12)] = "東京都千代田区一番町１";
            }
            a["C1600"] = "○"; a["C1619"] = "留学";            // 5人目（佐藤　四郎）: 非居住者、留学
            a["C1902"] = "佐藤　退職";
            return d;
        }

        /// <summary>社員A・B を PrintHotei.Load(SHUYOU) で印刷し、印字した項目を「社員:ページ:列=文字」で返す</summary>
        static List<string> Printed(DataManager d, int nenbunOption_, out string id_)
        {
            // The Nenbun option lives on the shared configuration and is restored in finally, so a
            // failing assertion does not leak it into other tests.
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            int saved = option.Nenbun;
            try
            {
                option.Nenbun = nenbunOption_;
                var pc = ReportPrintTests.Load("SHUYOU", d);
                // Employees A and B are selected, the third is not. TargetFlags = 1 selects the
                // 提出用 copy.
                pc.SetSelectedItems(new[] { true, true, false });
                pc.TargetFlags = 1;
                var printed = new List<string>();
                int who = 0;
                // The draw classes are taken in order as A then B. The "AB" indexer throws if a
                // third draw class appears.
                foreach (DrawClass dc in pc.DrawClasses)
                {
                    var draw = dc; string name = "AB"[who++].ToString();
                    // The column is the field's 要素３ prefixed with "C", or the whole field name
                    // when 要素３ is empty (e.g. X_NENBUN). Several text lines are joined with "/".
                    draw.onInjiColor += (ref OutRecClass o) => { if (o.Text != null) printed.Add(name + ":" + draw.CurPageNo + ":" + (string.IsNullOrEmpty(o.FieldName.要素３) ? o.FieldName.ToString() : "C" + o.FieldName.要素３) + "=" + string.Join("/", o.Text)); };
                }
                // The first draw class's ID tells which form variant was loaded for this year.
                id_ = ((DrawClass)pc.DrawClasses[0]).ID;
                var doc = new HandDocument { PrintMode = PrintMode.Preview };
                doc.DrawClassList.AddRange(pc.DrawClasses);
                int pages;
                ReportPrintTests.Render(doc, out pages);
                return printed;
            }
            finally
            {
                option.Nenbun = saved;
            }
        }

        /// <summary>
        /// A の申告書（年分 8 の SHUYOU、年分 7 の SHUYOU_2）: 源泉控除対象配偶者の氏名・フリガナ・生年月日・所得の見積額 0・住所、
        /// 扶養親族の続柄・生年月日・所得の見積額と 同居老親等／特定扶養親族／非居住者（留学）の ν、扶養親族の 障害者（一般）・同居特別障害者 の ν。
        /// 16歳以上は1ページ目に4人、5人目からは2ページ目、16歳未満は1ページ目に2人、3人目は2ページ目。B は1ページで配偶者も扶養親族もない。
        /// </summary>
        [Fact]
        public void SpouseAndEachDependantWithDetailsAndTheRestOnPageTwo()
        {
            foreach (int year in new[] { 8, 7 })
            {
                string id;
                // Nenbun option 0 prints the data's own year.
                var p = Printed(Family(year), 0, out id);
                Assert.Equal(year == 8 ? "SHUYOU" : "SHUYOU_2", id);
                // Each expected string names employee, page, column and text. The under-16
                // children are stored from C581 but print under C441, C461 and C481, as the next
                // assertion shows.
                foreach (var item in new[] { "A:1:C421=佐藤　花子", "A:1:C1503=サトウ　ハナコ", "A:1:C1960=昭", "A:1:C1961=60", "A:1:C425=4", "A:1:C427=0",
                    "A:1:C433=東京都千代田区一番町１",
                    "A:1:C441=佐藤　一郎", "A:1:C442=長男", "A:1:C1980=平", "A:1:C1981=10", "A:1:C445=5", "A:1:C446=3", "A:1:C449=ν",
                    "A:1:C461=佐藤　うめ", "A:1:C467=300,000", "A:1:C468=ν", "A:1:C501=佐藤　三郎",
                    "A:2:C521=佐藤　四郎", "A:2:C1600=○", "A:2:C1619=ν", "A:2:C561=佐藤　六郎",
                    "A:1:C691=ν", "A:1:C701=ν" })
                    Assert.True(p.Contains(item), year + " " + item);
                // 16歳未満: 1・2人目は1ページ目、3人目は2ページ目
                Assert.Equal(new[] { "A:1:C441=佐藤　桃子", "A:1:C461=佐藤　桜子", "A:2:C481=佐藤　菊子" }, p.Where(x => x.EndsWith("子") && !x.Contains("花子")).ToArray());
                // Exactly one record each, so these dependants are not repeated on the other page.
                Assert.Equal(new[] { "A:1:C441=佐藤　一郎" }, p.Where(x => x.EndsWith("一郎")).ToArray());
                Assert.Equal(new[] { "A:2:C521=佐藤　四郎" }, p.Where(x => x.EndsWith("四郎")).ToArray());
                Assert.DoesNotContain("A:1:C696=ν", p);
                // For B nothing may go beyond page 1, and no spouse name (C421) or disability
                // marks (C691, C701) may appear.
                Assert.Empty(p.Where(x => x.StartsWith("B:") && (x.Contains(":C421=") || x.Contains(":C691=") || x.Contains(":C701=") || !x.StartsWith("B:1:"))));
            }
        }

        /// <summary>
        /// 名前の欄: PrintSHUYOU が大きさを決める長さの上限（24 バイト）の氏名は、社員（3.5）・世帯主（2.5 x 1.12）・配偶者と控除対象扶養親族（2.5 x 1.24）とも、
        /// 40 字の支払者の名称（2.9）も、その大きさで欄の幅に収まり（1 バイト 0.5 字）、大きさの決まらない 20 バイトのフリガナは 1.5 mm 以上、横倍率 0.8 以上で出る
        /// （前は社員の氏名 42 mm が 22 mm の欄、扶養親族 37.2 mm が 30 mm、名称 116 mm が 95 mm を越え、フリガナは 1.1 mm だった）。SHUYOU と SHUYOU_2。
        /// </summary>
        [Fact]
        public void NamesPrintInsideTheirBoxesAtTheSizesTheClassGives()
        {
            var option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
            // Two options are changed here. Both are saved and restored in finally.
            int saved = option.Anatanoshimei, nenbun = option.Nenbun;
            try
            {
                option.Anatanoshimei = (int)HoteiUtility.Enum_PrintOption_AnatanoshimeiOn.Toki;
                option.Nenbun = 0;
                foreach (int year in new[] { 8, 7 })
                {
                    var d = Family(year);
                    // Five characters repeated 8 times give a 40-character payer name.
                    d["X_TYOSYUGIMUSYANM"].S = string.Concat(Enumerable.Repeat("勘解由小路", 8));
                    // 24 ASCII bytes, the upper limit at which the class still sizes the name.
                    d.T.Tables["KSYAIN1"].Select("", "VIEWIDX")[0]["C14"] = "MAXIMILIANWOLFGANGABCDEF";
                    var a = d.T.Tables["KOBETU2"].Select("", "VIEWIDX")[0];
                    // Twelve full-width characters (24 bytes) go into the householder, spouse and
                    // first dependant name fields.
                    a["C407"] = a["C421"] = a["C441"] = "勘解由小路五十嵐左衛門之";
                    a["C1523"] = "ｶﾃﾞﾉｺｳｼﾞｲｶﾞﾗｼｻｴﾓﾝﾉｼ";
                    var drawn = WithholdingSlipLayoutTests.Printed("SHUYOU", d, true, false, false);
                    // Estimated width is bytes × 0.5 × font size × stretch, with stretch taken as
                    // 1 when it is not positive. For example, 24 bytes at 2.0 with stretch 0.8
                    // gives 24 × 0.5 × 2.0 × 0.8 = 19.2 mm, which must not exceed the range width
                    // plus 0.01 mm.
                    var over = drawn.Where(o => o.Code == DrawCode.TEXT && o.Text.Any(t => HoteiUtility.GetStringByteSize(t) * 0.5f * o.Font.Size * (o.Stretch > 0 ? o.Stretch : 1f) > o.Range.Width + 0.01f));
                    Assert.True(!over.Any(), year + ": " + string.Join(" | ", over.Select(o => string.Join("/", o.Text) + " " + o.Font.Size + " x " + o.Stretch + " in " + o.Range)));
                    // Single() requires the furigana field KOBETU_D_3_C1523 to be drawn exactly
                    // once, on one line.
                    var kana = drawn.Single(o => o.FieldName.ToString() == "KOBETU_D_3_C1523");
                    Assert.True(kana.Font.Size >= 1.5f && kana.Stretch >= 0.8f && kana.Text.Length == 1, year + ": " + kana);
                }
            }
            finally
            {
                option.Anatanoshimei = saved;
                option.Nenbun = nenbun;
            }
        }

        /// <summary>
        /// 他の所得者が控除を受ける扶養親族等（D欄）: 1人目と2人目の氏名がともに印字される（PrintSHUYOU.MakeFuyoKojoD が 30 列ずつ読む C1781・C1793 などが
        /// KOBETU2 になく、2人目で例外になって D欄 は何も印字されなかった）。
        /// </summary>
        [Fact]
        public void OtherEarnersDependantsPrintInTheDBlock()
        {
            var d = Family(8);
            var a = d.T.Tables["KOBETU2"].Select("", "VIEWIDX")[0];
            // Two names 30 columns apart, the first and second entries of the D block.
            a["C1742"] = "他所得　一郎"; a["C1772"] = "他所得　二郎";
            var drawn = WithholdingSlipLayoutTests.Printed("SHUYOU", d, true, false, false).Select(o => string.Join("/", o.Text)).ToList();
            Assert.Contains("他所得　一郎", drawn);
            Assert.Contains("他所得　二郎", drawn);
        }

        /// <summary>
        /// 控除対象扶養親族の住所又は居所（CUPS の PDF）: PrintSHUYOU が 48 バイトずつの行に分ける 100 バイトの住所は 3 行とも印字され、どの行も欄（49.5～147.5 mm）の内、
        /// その人の行（115.4～122.2 mm。2 mm の字の上端が 120.2 mm まで）に出る（前は 3.2 mm の欄から 7 mm 上の見出しの住所又は居所に 2 行だけが重なり、3 行目は出なかった）。
        /// </summary>
        [Fact]
        public void DependantsLongestAddressPrintsItsThreeLinesInsideItsRow()
        {
            // 100 ASCII characters, which the class splits into lines of 48 bytes: 48 + 48 + 4.
            string address = string.Concat(Enumerable.Repeat("ZQXJKVWYBG", 10));
            var d = Family(8);
            // C453 is the first dependant's address (b + 12 with b = 441).
            d.T.Tables["KOBETU2"].Select("", "VIEWIDX")[0]["C453"] = address;
            var pc = ReportPrintTests.Load("SHUYOU", d);
            // Only A is printed, so the words found can come only from A's row.
            pc.SetSelectedItems(new[] { true, false, false });
            // The top of every word must lie between 115.4 and 120.2 mm, which places all three
            // lines in the dependant's own row.
            CorrectionMarksAndTotalsTests.PrintsInside(pc, address, 49.5f, 147.5f, 115.4f, 120.2f);
        }

        /// <summary>
        /// 申告書の年分: データの年分 では 年分 8 と退職手当等の欄（C19xx）を印字し、データの翌年分 では 年分 9 を印字して退職手当等の欄は印字しない。
        /// </summary>
        [Fact]
        public void RetirementBlockAndYearFollowTheNextYearOption()
        {
            string id;
            // Option 0 is the data's year: the retirement name C1902 and year 8 print.
            var p = Printed(Family(8), 0, out id);
            Assert.Contains("A:1:C1902=佐藤　退職", p);
            Assert.Contains("A:1:X_NENBUN=8", p);
            // Option 1 is the following year: year 9 prints and no C1902 record appears at all.
            p = Printed(Family(8), 1, out id);
            Assert.DoesNotContain(p, x => x.Contains(":C1902="));
            Assert.Contains("A:1:X_NENBUN=9", p);
        }
    }
}
