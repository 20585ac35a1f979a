/*
 * Drives the OCR print dialog and its correction variant through two small subclasses that expose
 * the sheet list and the print routine to the tests. The tests check which sheets the dialog
 * offers and which one starts checked. They check the result code when no copy kind or no sheet is
 * chosen. One test sends a real print job through Printed and counts the payer's name in the text
 * read back from the CUPS PDF.
 */
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Xunit;

namespace Hotei.Tests.Print
{
    /// <summary>OCR印刷: the 合計表 sheets the dialog offers, and nothing printed without a copy chosen.</summary>
    public class OcrPrintTests
    {
        /// <summary>
        /// Subclassing lets the test reach listBoxForms and OnPrintOut from outside the dialog.
        /// NoCopies clears both copy check boxes in one assignment chain, so that neither copy kind
        /// stays selected.
        /// </summary>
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

        /// <summary>Printed through CUPS, the payer's name comes out whole on every sheet, as the preview draws it (not cut at its first word).</summary>
        [Fact]
        public void PrintedSheetsCarryThePayersWholeName()
        {
            var d = HakushiPrintTests.Staff(0);
            // The name is stored with spaces. Printed strips every space from the pdftotext
            // output, so the name is counted below in its spaceless form.
            d["X_TYOSYUGIMUSYANM"].S = "PRINT2 SHOJI KK";
            string text = ReportPrintTests.Printed(() =>
            {
                using (var dlg = new Ocr { DataManager = d })
                {
                    dlg.Show();
                    // Every offered sheet is ticked, so each of them goes into the one print job.
                    for (int i = 0; i < dlg.Forms.Items.Count; i++)
                        dlg.Forms.SetItemChecked(i, true);
                    Assert.Equal(0, dlg.PrintOut());
                }
            })[0];
            // Splitting on the name and subtracting one counts its occurrences; four hits give
            // five parts. A name cut at its first word would not match the joined form at all.
            Assert.Equal(4, text.Split(new[] { "PRINT2SHOJIKK" }, System.StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void FirstSheetChosenAndNothingPrintedWithoutCopiesOrSheets()
        {
            using (var dlg = new Ocr { DataManager = HakushiPrintTests.Staff(0) })
            {
                dlg.Show();
                Assert.Equal(4, dlg.Forms.Items.Count);
                // With no interaction, only the first of the four sheets is checked.
                Assert.True(dlg.Forms.GetItemChecked(0));
                dlg.NoCopies();
                // With sheets chosen but no copy kind, OnPrintOut returns -2 rather than the 0
                // seen on a successful print.
                Assert.Equal(-2, dlg.PrintOut());
            }
            using (var dlg = new OcrTeisei { DataManager = HakushiPrintTests.Staff(1) })
            {
                dlg.Show();
                Assert.Equal("OCR印刷（訂正分）", dlg.Text);
                // Unchecking every sheet, including the one checked by default, must also give -2,
                // here on the correction dialog.
                for (int i = 0; i < dlg.Forms.Items.Count; i++)
                    dlg.Forms.SetItemChecked(i, false);
                Assert.Equal(-2, dlg.PrintOut());
            }
        }
    }
}
