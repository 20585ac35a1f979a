using System;
using System.Collections.Generic;
using System.Linq;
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
            var doc = ReportPrintTests.Document(id, d);
            var items = new List<OutRecClass>();
            foreach (DrawClass dc in doc.DrawClassList)
                dc.onInjiColor += (ref OutRecClass o) => { if (o.IsTextCode && o.Text != null) items.Add(o); };
            int pages;
            ReportPrintTests.Render(doc, out pages);
            return items;
        }

        /// <summary>1枚の支払調書（新規の様式と PDF 出力）は、全角31字の支払を受ける者の住所を印字クラスの縮小で枠の幅に収める。</summary>
        [Fact]
        public void LongPayeeAddressStaysInsideItsFrame()
        {
            string address = "東京都千代田区霞が関一丁目一番一号中央合同庁舎第五号館別館三階";
            Assert.Equal(31, address.Length);
            foreach (var form in new[] { "HOUSYU", "HOUSYU_2", "SIYORY", "SIYORY_2", "HAITOU", "HAITOU_2", "ASSENN_2", "YZRIUK_2", "HIFUDO_2", "HIKYJU_2" })
            {
                var d = ReportPrintTests.NewData();
                string table = form.Split('_')[0] + "1";
                ReportPrintTests.Row(d, table)["C14"] = address;
                var item = Drawn(form, d).Single(o => o.FieldName.ToString() == form.Split('_')[0] + "_D_1_C14");
                Assert.Equal(address, string.Join("", item.Text));
                Assert.True(item.Font.Size * item.Stretch * address.Length <= item.Range.Width, form + ": " + item.Font.Size + " x " + item.Stretch);
            }
        }
    }
}
