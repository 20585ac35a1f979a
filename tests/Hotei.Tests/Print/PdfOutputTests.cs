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
        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        internal static string PdfText(string path, bool layout = true)
        {
            var p = Process.Start(new ProcessStartInfo("pdftotext", (layout ? "-layout " : "") + "\"" + path + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void OnePdfPerChosenEmployee()
        {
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
                Assert.Equal("HOTEI179", Hotei.Tests.Main.MainWindowTests.MessageShownBy(() =>   // no form chosen
                    typeof(HoteiPdfDialog).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty })));
                foreach (string id in new[] { "GENHYO_15_PDF", "HOUSYU_2" })
                    grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[3].Value == id).Cells[1].Value = true;
                ((Hashtable)Field(dlg, "RangeItems"))["GENHYO_15_PDF"] = new[] { true, false, true };
                var args = new object[] { null };
                int result = (int)typeof(HoteiPdfDialog).GetMethod("OnPrintOut", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, args);
                Assert.Equal(0, result);
                string folder = Path.Combine(dir, (string)args[0], "給与所得の源泉徴収票");
                Assert.StartsWith("株式会社テスト商事_", (string)args[0]);
                var pdfs = Directory.GetFiles(folder, "*.pdf").Select(Path.GetFileName).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "1_山田太郎(令和7年分 給与所得の源泉徴収票).pdf", "3_鈴木一郎(令和7年分 給与所得の源泉徴収票).pdf" }, pdfs);
                string text = PdfText(Path.Combine(folder, pdfs[0]));
                Assert.Contains("山田太郎", text);
                Assert.Contains("3,000,000", text);
                Assert.Contains("540,000", text);
                string fee = Directory.GetFiles(Path.Combine(dir, (string)args[0], "報酬等の支払調書"), "*.pdf").Single();
                Assert.Contains("税理一郎", PdfText(fee));
                Assert.Contains("300,000", PdfText(fee));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void VerticalTextOneGlyphUnderAnother()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            var dc = new DrawClass { TargetFlags = 1 };
            dc.DrawItems.Add("TEXT 20,20,10,60 text=縦書き nodata vert");
            new ToPdf(new List<DrawClass> { dc }).Output(path, PdfDocumentSecurityLevel.None);
            var lines = PdfText(path, false).Split(new[] { '\n', '\f' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
            Assert.Equal(new[] { "縦", "書", "き", "見本" }, lines);
            File.Delete(path);
        }

        [Fact]
        public void CaptionWithAGlyphTallerThanTheLineEnds()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            var dc = new DrawClass { TargetFlags = 1 };
            dc.DrawItems.Add("TEXT 60,96.5,38,5 text=物件の所在地 nodata font=2.2 align=C valign=M");   // 所 measures a line taller than a space
            var output = new System.Threading.Thread(() => new ToPdf(new List<DrawClass> { dc }).Output(path, PdfDocumentSecurityLevel.None)) { IsBackground = true };
            output.Start();
            Assert.True(output.Join(20000));
            Assert.StartsWith("物件の所在地", PdfText(path, false).Replace("\n", ""));
            File.Delete(path);
        }
    }
}
