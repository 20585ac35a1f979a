using System;
using System.Drawing.Printing;
using System.Reflection;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.Print
{
    /// <summary>白紙印刷: the dialog's own selection → print classes → pages.</summary>
    public class HakushiPrintTests
    {
        /// <summary>三人の社員（給与の支払あり）</summary>
        internal static DataManager Staff(int filingKind)
        {
            DataManager.DataSetType = typeof(HoteiDB);
            var d = new DataManager();
            d.New();
            d.InvokeEvent = false;
            d["X_NENBUN"].I = 7;
            d["KKIHON_T_1_1_7"].I = filingKind;
            d["X_TYOSYUGIMUSYANM"].S = "株式会社テスト商事";
            foreach (string t in new[] { "KSYAIN1", "KOBETU2", "KOBETU5", "KOBETU6", "KOBETU7" })
                d.CreateInitDBRows(t, 3);
            string[] names = { "山田太郎", "佐藤花子", "鈴木一郎" };
            var staff = d.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
            var pay = d.T.Tables["KOBETU6"].Select("", "VIEWIDX");
            for (int i = 0; i < 3; i++)
            {
                staff[i]["C1"] = pay[i]["VIEWIDX"];
                staff[i]["C11"] = (i + 1).ToString();
                staff[i]["C14"] = names[i];
                pay[i]["C1066"] = 3000000m + i * 1000000m;
                pay[i]["C1070"] = 50000m;
            }
            return d;
        }

        class Hakushi : PrintHakushiDialog
        {
            /// <summary>提出用 of the form (its visible row: the colour variant by default), records chosen in its range</summary>
            public void Choose(string id, bool[] records)
            {
                foreach (System.Windows.Forms.DataGridViewRow row in handDataGridViewGENHYO.Rows)
                    if (row.Visible && ((string)row.Cells[CELL_ID].Value).StartsWith(id))
                    {
                        row.Cells[CELL_TEISHUTSU].Value = true;
                        RangeItems[(string)row.Cells[CELL_ID].Value] = records;
                    }
            }
            public int Pages()
            {
                using (HandDocument doc = GetPrintOutDocument())
                {
                    int pages = 0;
                    doc.PrintPage += (s, e) => pages++;
                    doc.PrintController = new PreviewPrintController();
                    doc.Print();
                    return pages;
                }
            }
        }

        [Fact]
        public void SlipsOfTwoOfThreeEmployees()
        {
            using (var dlg = new Hakushi { DataManager = Staff(0) })
            {
                dlg.Show();
                dlg.Choose("GENHYO_16_H", new[] { true, false, true });
                Assert.Equal(1, dlg.Pages());
                dlg.Choose("GENHYO_16_H", new[] { false, false, false });
                string shown = null;
                Fc.MessageManager.AnswerHook = m => { shown = m.ID; return "OK"; };
                try
                {
                    typeof(HandPrintDialogBase).GetMethod("buttonPrintOut_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    Fc.MessageManager.AnswerHook = null;
                }
                Assert.Equal("HOTEI066", shown);
            }
        }
    }
}
