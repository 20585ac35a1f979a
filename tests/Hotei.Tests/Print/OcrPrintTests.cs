using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>OCR印刷: the 合計表 sheets the dialog offers, and nothing printed without a copy chosen.</summary>
    public class OcrPrintTests
    {
        class Ocr : PrintOCRDialog
        {
            public CheckedListBox Forms => listBoxForms;
            public int PrintOut() => OnPrintOut();
            public void NoCopies() { checkBoxTeishutsu.Checked = checkBoxHikae.Checked = false; }
        }

        class OcrTeisei : PrintOCRDialogTeisei
        {
            public CheckedListBox Forms => listBoxForms;
            public int PrintOut() => OnPrintOut();
        }

        [Fact]
        public void FirstSheetChosenAndNothingPrintedWithoutCopiesOrSheets()
        {
            using (var dlg = new Ocr { DataManager = HakushiPrintTests.Staff(0) })
            {
                dlg.Show();
                Assert.Equal(4, dlg.Forms.Items.Count);
                Assert.True(dlg.Forms.GetItemChecked(0));
                dlg.NoCopies();
                Assert.Equal(-2, dlg.PrintOut());
            }
            using (var dlg = new OcrTeisei { DataManager = HakushiPrintTests.Staff(1) })
            {
                dlg.Show();
                Assert.Equal("OCR印刷（訂正分）", dlg.Text);
                for (int i = 0; i < dlg.Forms.Items.Count; i++)
                    dlg.Forms.SetItemChecked(i, false);
                Assert.Equal(-2, dlg.PrintOut());
            }
        }
    }
}
