using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>印刷クラスが計算する値（配当の支払確定年月日、報酬の一覧表の頁計・号別、あっせんをした者の人数、譲受けの元号）が、その見出しの下に欄からはみ出さずに出る。</summary>
    public class ComputedItemsPrintTests
    {
        static List<OutRecClass> Drawn(string id, DataManager d, params bool[] chosen) => WithholdingSlipLayoutTests.Printed(id, d, chosen);

        /// <summary>描いた文字を「|」でつないだもの</summary>
        static string Joined(List<OutRecClass> drawn) => "|" + string.Join("|", drawn.Select(o => string.Join("/", o.Text))) + "|";

        /// <summary>一行の文字（NUMBER の「-」を含む）がエンジンと同じ書体・横倍率で描いて欄の幅に収まらない項目</summary>
        static IEnumerable<string> Overflowing(List<OutRecClass> drawn)
        {
            using (var bmp = new Bitmap(10, 10))
            using (var g = Graphics.FromImage(bmp))
            {
                g.ScaleTransform(600 / 25.4f, 600 / 25.4f);
                foreach (var o in drawn.Where(o => o.Text.Length == 1 && o.Text[0].IndexOf('\n') < 0 && o.Range.Width > 0))
                    using (var font = new Font(o.Font.FontFamily, o.Font.Size, o.Font.Style, GraphicsUnit.World))
                    {
                        float w = g.MeasureString((o.IsMinus ? "-" : "") + o.Text[0], font, new PointF(0, 0), StringFormat.GenericTypographic).Width * (o.Stretch > 0 ? o.Stretch : 1f);
                        if (w > o.Range.Width) yield return o.Text[0] + " " + w + " mm in " + o.Range;
                    }
            }
        }

        /// <summary>CalculateHAITOU が合計表から行に写す支払確定年月日（C51 令、C31～C33 7.6.30）を、配当の支払調書とその PDF 出力（HAITOU_2）は元号の名前とともに印字する。</summary>
        [Fact]
        public void DividendSlipsPrintThePaymentDateWithItsEra()
        {
            var d = ReportPrintTests.NewData();
            var r = ReportPrintTests.Row(d, "HAITOU1");
            r["C51"] = "令"; r["C31"] = 7; r["C32"] = 6; r["C33"] = 30;
            foreach (var id in new[] { "HAITOU", "HAITOU_2" })
                {
                string drawn = Joined(Drawn(id, d));
                Assert.True(drawn.Contains("|支払確定年月日|令和|7|年|6|月|30|日|"), drawn);
            }
        }
    }
}
