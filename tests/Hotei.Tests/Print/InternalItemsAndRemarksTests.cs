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
            var internalItem = new Regex(@"^(KSYAIN_D_\d_C(1|2|20|23|41)|(YZRIUK|SIYORY|ASSENN)_D_\d_C[1-4]|(TAISYK|TNONYU|TSYKEI)_D_\d_C2|(KSITYO|KFUDOU|KJUKYU|GOTRAN)_D_\d_C1)$");
            var d = HakushiPrintTests.Staff(0);
            var dll = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "HoteiPrn37.dll"));
            var ids = dll.GetManifestResourceNames().Where(n => n.EndsWith(".LAYOUT")).Select(n => n.Substring(0, n.Length - 7)).ToList();
            Assert.True(ids.Count > 100);
            foreach (var id in ids)
            {
                var bad = new DrawClass(id, "HoteiPrn37.dll", d).DrawItems.Select(x => new OutRecClass(x))
                    .Where(o => !o.Jyoken.条件あり && internalItem.IsMatch(o.FieldName.ToString())).Select(o => o.FieldName.ToString());
                Assert.True(!bad.Any(), id + ": " + string.Join(" ", bad));
            }
            var y = ReportPrintTests.Row(d, "YZRIUK1");
            y["C1"] = 4711; y["C2"] = 4712; y["C15"] = "譲渡　一郎";
            foreach (var id in new[] { "GENHYO_15", "GENHYO_20", "GENHYO_17_C", "YZRIUK" })
            {
                var pc = ReportPrintTests.Load(id, d);
                if (id == "YZRIUK") pc.SetSelectedItems(1); else pc.SetSelectedItems(new[] { true, id == "GENHYO_15", false });
                pc.TargetFlags = 1;
                var printed = new List<string>();
                foreach (DrawClass dc in pc.DrawClasses)
                    dc.onInjiColor += (ref OutRecClass o) => { if (o.Text != null) printed.Add(o.FieldName + "=" + string.Join("/", o.Text)); };
                var doc = new HandDocument { PrintMode = PrintMode.Preview };
                doc.DrawClassList.AddRange(pc.DrawClasses);
                int pages;
                ReportPrintTests.Render(doc, out pages);
                Assert.Contains(printed, p => p.EndsWith(id == "YZRIUK" ? "=譲渡　一郎" : "=山田太郎"));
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
            r["C19"] = "山田　太郎"; r["C80"] = "TEKIYO TAISYK 2";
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
            foreach (string name in new[] { "勘解由小路五十嵐左衛門尉", "ABCDEFGHIJKSHINNOSUKE1" })
            {
                var d = ReportPrintTests.NewData();
                var r = ReportPrintTests.Row(d, "KMESAI1");
                r["C11"] = "1234567890"; r["C14"] = name;
                var drawn = WithholdingSlipLayoutTests.Printed("KMESAI", d);
                var item = drawn.First(o => o.FieldName.ToString() == "KMESAI_D_1_C14");
                var no = drawn.First(o => o.FieldName.ToString() == "KMESAI_D_1_C11");
                Assert.True(item.Font.Size == 2f && item.Stretch == 1.5f && item.Range.Left >= no.Range.Right && item.Range.Right <= 63f, item.ToString());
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
            r["C16"] = "札幌市中央区北一条西"; r["C31"] = 1000000m;
            var item = WithholdingSlipLayoutTests.Printed("TAISRN_1", d).Single(o => o.FieldName.ToString() == "TAISYK_D_1_C16");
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
            string full = "東京都千代田区丸の内一丁目二番三号丸の内中央ビル十二階一二三四五六", ascii = string.Concat(Enumerable.Repeat("1234567890ABCDEFGHIJ", 4)).Substring(0, 66);
            foreach (var id in new[] { "TAISYK_3", "TAISYK_4", "TAISYK_7", "TAISYK_8" })
            {
                var d = ReportPrintTests.NewData();
                d["X_NENBUN"].I = id == "TAISYK_3" || id == "TAISYK_4" ? 7 : 8;
                var r = ReportPrintTests.Row(d, "TAISYK1");
                r["C16"] = full; r["C17"] = ascii;
                d["X_TYOSYUGIMUSYAADR"].S = ascii;
                var drawn = WithholdingSlipLayoutTests.Printed(id, d)
                    .Where(o => o.FieldName.要素３ == "16" || o.FieldName.要素３ == "17" || o.FieldName.ToString() == "X_TYOSYUGIMUSYAADR").ToList();
                Assert.Equal(12, drawn.Count);
                Assert.All(drawn, o => Assert.True(o.FieldName.ToString() == "X_TYOSYUGIMUSYAADR"
                    ? o.Font.Size == 2.5f && o.Stretch == 1f && o.Text.Length == 1 : o.Font.Size == 2.6f && o.Stretch == 1.15f && o.Text.Length == 2, id + " " + o));
                Assert.Empty(ComputedItemsPrintTests.Overflowing(drawn));
            }
        }
    }
}
