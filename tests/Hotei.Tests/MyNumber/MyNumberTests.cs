/*
 * Tests the マイナンバー dialog MyNumberInputDialogHotei2 on in-memory data built by Employees, without
 * the main window. Open builds the data, lets a test change it, shows the dialog and switches to
 * the employee tab. Enter types through the grid's edit mode so the grid's own checks run.
 * Messages are collected through the static answer hook, so each test can assert exactly which IDs
 * appeared and in what order. The finally blocks clear the hook and dispose the dialog. Other
 * tests cover the CSV dialog FormMyNumberIO, the CFMLST check list, the invalidation dialog and
 * CheckDigit.CheckNumber itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.MyNumberInput;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.MyNumber
{
    /// <summary>マイナンバー入力ダイアログ：番号の入力と検査、CSV 出力、保存（体験版は M95）。</summary>
    public class MyNumberTests
    {
        /// <summary>社員２人（または３人）の データ（KSYAIN1 と個別入力 KOBETU2、VIEWIDX = C1）。</summary>
        static DataManager Employees(int count = 2)
        {
            var d = NewDataSet.Create(false);
            d["X_TYOSYUGIMUSYANM"].S = "株式会社テスト";
            string[] names = { "山田　太郎", "佐藤　花子", "鈴木　一郎" };
            // Row i gets VIEWIDX, C1 and C11 equal to i + 1, the i-th name and the key "KSYAIN_" +
            // (i + 1); for 3 employees, the keys run from KSYAIN_1 to KSYAIN_3. Each KSYAIN1 row
            // is paired with a KOBETU2 row that has the same VIEWIDX. A count above 3 runs past
            // the names array.
            for (int i = 0; i < count; i++)
            {
                DataRow r = d.T.Tables["KSYAIN1"].NewRow();
                r["VIEWIDX"] = i + 1; r["C1"] = i + 1; r["C11"] = i + 1; r["C14"] = names[i]; r["C34"] = "KSYAIN_" + (i + 1);
                d.T.Tables["KSYAIN1"].Rows.Add(r);
                DataRow k = d.T.Tables["KOBETU2"].NewRow();
                k["VIEWIDX"] = i + 1;
                d.T.Tables["KOBETU2"].Rows.Add(k);
            }
            return d;
        }

        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// The object itself is passed as the sender.
        /// </summary>
        static void Click(object o, string handler) =>
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>番号のセルに入力して確定する（利用者の入力と同じ経路）。</summary>
        static void Enter(MynumberGrid g, int row, string text)
        {
            // The cell is activated, put into edit mode, given the text and taken out of edit
            // mode. Leaving edit mode commits the value and runs the grid's checks.
            g.Rows[row].Cells["Number"].Activate();
            g.PerformAction(UltraGridAction.EnterEditMode);
            g.EditingControl.Text = text;
            g.PerformAction(UltraGridAction.ExitEditMode);
        }

        static MyNumberInputDialogHotei2 Open(List<string> shown, Action<DataManager> prepare = null, int employees = 2)
        {
            Fc.MessageManager.AnswerHook = s => { shown.Add(s.ID); return s.Button.Count > 0 ? s.Button[0] : "OK"; };
            var d = Employees(employees);
            prepare?.Invoke(d);
            var dlg = new MyNumberInputDialogHotei2(d);
            dlg.Show();
            // DoEvents lets the messages queued by Show run before the tab changes, and again
            // after the change.
            Application.DoEvents();
            Field<TabControl>(dlg, "tabControl1").SelectedIndex = 1;   // 社員情報
            Application.DoEvents();
            return dlg;
        }

        [Fact]
        public void ValidNumberIsAcceptedAndWrongCheckDigitIsMarked()
        {
            var shown = new List<string>();
            var dlg = Open(shown);
            try
            {
                var g = Field<MynumberGrid>(dlg, "mynumberGrid1");
                // Two employees give two grid rows.
                Assert.Equal(2, g.Rows.Count);
                Enter(g, 0, "123456789018");
                Assert.Equal("123456789018", Convert.ToString(g.Rows[0].GetCellValue("Number")));
                // An accepted number leaves Bikou empty. A number with a wrong check digit is
                // still stored, marked 番号誤り, and shows no message.
                Assert.Equal("", Convert.ToString(g.Rows[0].GetCellValue("Bikou")));
                var left = Field<DataGridView>(dlg, "dataGridView1");
                left.CurrentCell = left.Rows[1].Cells[0];                      // 佐藤の行を出す
                Enter(g, 1, "123456789012");
                Assert.Equal("番号誤り", Convert.ToString(g.Rows[1].GetCellValue("Bikou")));
                // 数字以外は確定させない
                Enter(g, 1, "12345678901a");
                // An input with a letter leaves the grid in error without showing any message.
                Assert.True(g.IsErr);
                Assert.Empty(shown);

                Click(dlg, "buttonSave_Click");
                // Saving shows M95 and nothing else.
                Assert.Equal(new[] { "M95" }, shown);
            }
            finally { Fc.MessageManager.AnswerHook = null; dlg.Close(); dlg.Dispose(); }
        }

        /// <summary>
        /// The right grid shows only the rows of the employee chosen on the left; a number typed there (ended with Enter)
        /// goes to that employee, and the next employee chosen gets the grid.
        /// </summary>
        [Fact]
        public void TheGridFollowsTheEmployeeChosenOnTheLeft()
        {
            var shown = new List<string>();
            var dlg = Open(shown, employees: 3);
            try
            {
                var left = Field<DataGridView>(dlg, "dataGridView1");
                var g = Field<MynumberGrid>(dlg, "mynumberGrid1");
                // Gives the Hidden flag of the three rows, one per employee.
                Func<bool[]> hidden = () => new[] { g.Rows[0].Hidden, g.Rows[1].Hidden, g.Rows[2].Hidden };
                Assert.Equal(new[] { false, true, true }, hidden());                                  // 山田
                left.CurrentCell = left.Rows[1].Cells[0];                                              // 佐藤
                Assert.Equal(new[] { true, false, true }, hidden());
                Assert.True(g.Rows[1].IsActiveRow);
                g.PerformAction(UltraGridAction.EnterEditMode);
                g.EditingControl.Text = "123456789018";
                // Sending Enter to the editing control through ProcessDialogKey commits the edit
                // as a user's Enter key would.
                typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g.EditingControl, new object[] { Keys.Enter });
                left.CurrentCell = left.Rows[2].Cells[0];                                              // 鈴木
                Assert.Equal(new[] { true, true, false }, hidden());
                Assert.True(g.Rows[2].IsActiveRow);
                // Only row 1, 佐藤's, holds the number typed while 佐藤 was chosen.
                Assert.Equal(new[] { "", "123456789018", "" }, new[] { 0, 1, 2 }.Select(i => Convert.ToString(g.Rows[i].GetCellValue("Number"))));
            }
            finally { Fc.MessageManager.AnswerHook = null; dlg.Close(); dlg.Dispose(); }
        }

        [Fact]
        public void CsvOutputWritesTheChosenTab()
        {
            var shown = new List<string>();
            var dlg = Open(shown);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // InputDirectory is a shared setting, so it is restored in finally. The default output
            // file name is built under this folder.
            string old = ConfigManager.GetInstance().Setting.InputDirectory;
            ConfigManager.GetInstance().Setting.InputDirectory = dir;
            try
            {
                Enter(Field<MynumberGrid>(dlg, "mynumberGrid1"), 0, "123456789018");
                using (var io = new FormMyNumberIO(dlg))
                {
                    io.MessageManKobetu = dlg.MessageManKobetu;   // buttonCSV_Click と同じ
                    io.Show();
                    string file = Field<TextBox>(io, "textBoxFileName").Text;
                    Assert.StartsWith(Path.Combine(dir, "マイナンバーID(社員情報)_"), file);
                    Click(io, "buttonOK_Click");
                    // Writing the CSV shows HOTEI047 and no other message.
                    Assert.Equal(new[] { "HOTEI047" }, shown);
                    string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS"));
                    // The first line is the header, followed by one name,number line per holder.
                    Assert.Equal("氏名,個人番号", lines[0]);
                    Assert.Contains("山田　太郎,123456789018", lines);
                }
            }
            finally
            {
                ConfigManager.GetInstance().Setting.InputDirectory = old;
                Fc.MessageManager.AnswerHook = null; dlg.Close(); dlg.Dispose();
            }
        }

        /// <summary>A number read from a file keeps no full-width space; an existing file is overwritten once the user says yes (HOTEI049).</summary>
        [Fact]
        public void CsvInputDropsFullWidthSpacesAndOutputOverwritesOnYes()
        {
            var shown = new List<string>();
            var dlg = Open(shown);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                // The file's number contains two full-width spaces.
                File.WriteAllText(file, "氏名,個人番号\r\n山田　太郎,1234　5678　9018\r\n", Encoding.GetEncoding("Shift_JIS"));
                using (var io = new FormMyNumberIO(dlg))
                {
                    io.MessageManKobetu = dlg.MessageManKobetu;
                    io.Show();
                    // This radio button switches the dialog from writing to reading.
                    Field<RadioButton>(io, "radioButtonInput").Checked = true;
                    Field<TextBox>(io, "textBoxFileName").Text = file;
                    Click(io, "buttonOK_Click");
                }
                // After reading, the number is the 12 digits with the spaces removed.
                Assert.Equal("123456789018", Convert.ToString(Field<MynumberGrid>(dlg, "mynumberGrid1").Rows[0].GetCellValue("Number")));
                // The list is cleared so the second phase's messages are checked on their own.
                shown.Clear();
                using (var io = new FormMyNumberIO(dlg))
                {
                    io.MessageManKobetu = dlg.MessageManKobetu;
                    io.Show();
                    // The output goes to the file just read, so the file already exists.
                    Field<TextBox>(io, "textBoxFileName").Text = file;
                    Click(io, "buttonOK_Click");
                }
                Assert.Equal(new[] { "HOTEI049", "HOTEI047" }, shown);   // 上書き（Yes024）
                Assert.Contains("山田　太郎,123456789018", File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS")));
            }
            finally
            {
                File.Delete(file);
                Fc.MessageManager.AnswerHook = null; dlg.Close(); dlg.Dispose();
            }
        }

        /// <summary>確認一覧: ダイアログの MakeDataSet と PrintCFMLST（CFMLST レイアウト）が社員と番号を描く。</summary>
        [Fact]
        public void CheckListPreviewDrawsTheHolders()
        {
            var shown = new List<string>();
            var dlg = Open(shown);
            try
            {
                Enter(Field<MynumberGrid>(dlg, "mynumberGrid1"), 0, "123456789018");
                using (var ds = new DataSet())
                {
                    // MakeDataSet fills ds. PrintHotei is fetched by name from FormMain's
                    // assembly, and the static Load overload is chosen by its four parameter
                    // types.
                    typeof(MyNumberInputDialogHotei2).GetMethod("MakeDataSet", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { ds });
                    var load = typeof(FormMain).Assembly.GetType("Hand.Fendevio.Hotei37.PrintHotei")
                        .GetMethod("Load", new[] { typeof(string), typeof(DataSet), typeof(DataManager), typeof(InjiSetteiItemCFMLST) });
                    // With IsPrintMynumber false, the check list prints asterisks instead of
                    // digits.
                    var item = new InjiSetteiItemCFMLST { IsPrintMynumber = false };
                    var pc = (Hand.Fendevio.Lambda.Print.PrintClass)load.Invoke(null, new object[] { "CFMLST", ds, Field<DataManager>(dlg, "D"), item });
                    // A preview-mode document gets the layout's draw classes and is rendered off
                    // screen, which must give one page.
                    var doc = new Hand.Fendevio.Lambda.Print.HandDocument { PrintMode = Hand.Fendevio.Lambda.Print.PrintMode.Preview };
                    doc.DrawClassList.AddRange(pc.DrawClasses);
                    int pages;
                    var drawn = Hotei.Tests.Print.ReportPrintTests.Render(doc, out pages);
                    Assert.Equal(1, pages);
                    // Both employees are listed, although only 山田 has a number.
                    Assert.Contains("山田　太郎", drawn);
                    Assert.Contains("佐藤　花子", drawn);
                    Assert.Contains("**** **** ****", drawn);   // 番号を印刷しない設定は * に置き換える
                    Assert.Contains("未登録", drawn);
                }
            }
            finally { Fc.MessageManager.AnswerHook = null; dlg.Close(); dlg.Dispose(); }
        }

        /// <summary>無効・訂正: DialogMynumberInvalid は行の番号を無効欄に出し、正しい番号を求める（空・検査数字の誤りは断る）。</summary>
        [Fact]
        public void InvalidationAsksForTheCorrectNumber()
        {
            var shown = new List<string>();
            // 保存済みの番号（NUMBER1）で、まだ訂正のない社員（C36 訂正Key = C38 訂正元Key = C34 Key）
            var dlg = Open(shown, d =>
            {
                DataRow r = d.T.Tables["KSYAIN1"].Rows[0];
                r["C36"] = r["C38"] = r["C34"];
                // The saved number is added to CipherD's NUMBER1 table under the employee's key
                // KSYAIN_1.
                d.CipherD.T.Tables["NUMBER1"].Rows.Add("KSYAIN_1", "123456789018");
            });
            try
            {
                var g = Field<MynumberGrid>(dlg, "mynumberGrid1");
                g.Rows[0].Activate();
                // The invalidation button is enabled for the active row with a saved number.
                Assert.True(Field<Button>(dlg, "buttonInvalidKSYAIN").Enabled);
                using (var f = new DialogMynumberInvalid(Field<DataManager>(dlg, "D"), g, "社員情報"))
                {
                    f.Show();
                    Assert.Equal("山田　太郎", Field<Control>(f, "label_Name").Text);
                    // The dialog starts with the saved number as the invalid one and an empty
                    // correct number.
                    Assert.Equal("123456789018", f.InvalidMynumber);
                    Assert.Equal("", f.CorrectMynumber);
                    // OK with the correct number left empty shows HOTEI057.
                    Click(f, "buttonOK_Click");
                    Assert.Equal(new[] { "HOTEI057" }, shown);
                    var correct = Field<TextBox>(f, "textBox_Correct");
                    correct.Text = "123456789012";
                    // The private check rejects a number with a wrong check digit and shows M135.
                    // It accepts a valid number without showing another message, so the count
                    // stays 2.
                    var check = typeof(DialogMynumberInvalid).GetMethod("CheckInputMynumber", BindingFlags.NonPublic | BindingFlags.Instance);
                    Assert.False((bool)check.Invoke(f, new object[] { correct }));
                    Assert.Equal("M135", shown[1]);
                    correct.Text = "987654321000";
                    Assert.True((bool)check.Invoke(f, new object[] { correct }));
                    Assert.Equal(2, shown.Count);
                    f.Close();
                }
            }
            finally { Fc.MessageManager.AnswerHook = null; dlg.Close(); dlg.Dispose(); }
        }

        /// <summary>
        /// Twelve-digit numbers are checked without the corporate flag and thirteen-digit numbers
        /// with it. An eleven-digit string or one containing a letter gives FormatError, not
        /// WarningError. errPos is passed by ref but not checked.
        /// </summary>
        [Theory]
        [InlineData("123456789018", false, CheckDigit.CheckNumResult.OK)]
        [InlineData("123456789012", false, CheckDigit.CheckNumResult.WarningError)]
        [InlineData("7000012050002", true, CheckDigit.CheckNumResult.OK)]
        [InlineData("1000012050002", true, CheckDigit.CheckNumResult.WarningError)]
        [InlineData("12345678901", false, CheckDigit.CheckNumResult.FormatError)]
        [InlineData("12345678901a", false, CheckDigit.CheckNumResult.FormatError)]
        public void CheckDigitRule(string number, bool corporate, CheckDigit.CheckNumResult expected)
        {
            int errPos = 0;
            Assert.Equal(expected, CheckDigit.CheckNumber(number, corporate, ref errPos));
        }
    }
}
