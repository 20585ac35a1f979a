/*
 * Runs one user session on the shared FormMain from MainWindowTests. The session saves and reopens
 * data, adds an employee, exports it to CSV, reads that CSV into new data, previews the
 * withholding slip and reaches the declaration import module. ToolWithDialog handles a modal
 * dialog opened by a toolbar command from Application.Idle: it acts on the expected dialog and
 * closes it so the command returns. Any other dialog it meets is recorded as an error, and the
 * list is checked at the end. Messages, file saving and file opening all go through static hooks,
 * which are cleared in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.Main
{
    /// <summary>One run as a user goes: 開く, an employee, 出力, テキスト読込, 印刷プレビュー and 控除申告書データの取込, all through FormMain's toolbar handler.</summary>
    public class UserScenarioTests
    {
        /// <summary>
        /// Clicks the tool; once the program's message loop shows the modal dialog T, runs act on it and closes it.
        /// Any other dialog is closed and counted as an error, so that no step waits for a user.
        /// </summary>
        static void ToolWithDialog<T>(FormMain f, string key, Action<T> act, List<Exception> errors) where T : Form
        {
            bool done = false;
            EventHandler idle = (s, e) =>
            {
                // A modal dialog opened by the tool runs its own message loop, and that loop
                // raises Idle. So this handler runs while the Tool call is still blocked.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Modal);
                if (dialog == null || done) return;
                // After the expected dialog has been handled, done stays true and every later Idle
                // call returns at once.
                done = dialog is T;
                try { if (done) act((T)dialog); else errors.Add(new Exception("unexpected dialog " + dialog.GetType().Name)); }
                catch (Exception ex) { errors.Add(ex); }
                finally { if (!dialog.IsDisposed && dialog.Visible) dialog.Close(); }
            };
            Application.Idle += idle;
            try { Tool(f, key); }
            finally { Application.Idle -= idle; }
            Assert.True(done, key + " showed no " + typeof(T).Name);
        }

        static void Click(Form dialog, string handler) =>
            dialog.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });

        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static DataManager Data(FormMain f) =>
            (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        [Fact]
        public void OpenEnterExportImportPreviewAndDeclarationImport()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scenario" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "data.dat");
            var shown = new List<string>();
            var errors = new List<Exception>();
            FormMainBase.SaveFileNameHook = () => path;
            FormMainBase.OpenDialogHook = fo => path;
            Fc.MessageManager.AnswerHook = s => { shown.Add(s.ID); return s.Button.Count > 0 ? s.Button[0] : "OK"; };
            var f = MainWindowTests.Window();
            try
            {
                MainWindowTests.Tool(f, f.Toolbars.Tools["新規作成"]);
                // The year is set directly in the data so the save-and-reopen round trip can be
                // checked.
                Data(f)["X_NENBUN"].I = 7;
                Tool(f, "上書き");
                Tool(f, "閉じる");
                Tool(f, "開く");
                var d = Data(f);
                Assert.Equal(7, d["X_NENBUN"].I);

                // CreateInitDBRows adds one KSYAIN1 row, which the KSYAIN_D_1_ fields then
                // address.
                d.CreateInitDBRows("KSYAIN1", 1);
                d["KSYAIN_D_1_C11"].S = "1";
                d["KSYAIN_D_1_C14"].S = "山田　太郎";

                // 出力: 社員.csv with the employee
                ToolWithDialog<FormTextIO>(f, "出力", io =>
                {
                    // The export folder is taken from the dialog's directory label, so setting its
                    // text picks dir. Ticking chkKSYAIN selects the employee file.
                    Field<Control>(io, "lblFileDirectory").Text = dir;
                    Field<CheckBox>(io, "chkKSYAIN").Checked = true;
                    Click(io, "buttonOK_Click");
                }, errors);
                string csv = Path.Combine(dir, "社員.csv");
                // The exported file is read as Shift_JIS.
                Assert.Contains("山田　太郎", File.ReadAllText(csv, Encoding.GetEncoding("shift_jis")));

                // テキスト読込 (社員情報) into a new data set gives the employee back
                Tool(f, "閉じる");
                Tool(f, "新規作成");
                // SetFiles must accept the CSV before OK is clicked.
                ToolWithDialog<FormTextIO3>(f, "社員情報", io => { Assert.True(io.SetFiles(new[] { csv }, null)); Click(io, "buttonOK_Click"); }, errors);
                Assert.Equal("山田　太郎", Data(f)["KSYAIN_D_1_C14"].S);

                // 印刷プレビュー of the withholding slip (個別入力, 源泉徴収票 tab) draws the employee
                OpenMenu(f, "KOBETU");
                var kobetu = (Table_KOBETU)f.ActiveMdiChild;
                // The tab key is the enum name of KobetuTabKey.源泉徴収票_新規.
                kobetu.ultraTabControl1.SelectedTab = kobetu.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.源泉徴収票_新規.ToString()];
                Hand.Fendevio.Lambda.Print.HandDocument document = null;
                // Only the preview's document is captured. It is rendered after the dialog has
                // closed.
                ToolWithDialog<Hand.Fendevio.Hotei37.PrintPreviewDialog>(f, "印刷プレビュー", p => document = p.Document, errors);
                int pages;
                var drawn = Print.ReportPrintTests.Render(document, out pages);
                Assert.Contains(drawn, t => t.Contains("山田"));

                // 控除申告書データの取込 reaches the import module (NenchoDataImport.dll), which answers with its own message
                ToolWithDialog<Form>(f, "控除申告書データの取込", m => Assert.StartsWith("Hand.Fendevio.NenchoDataImport", m.GetType().Namespace), errors);
                Assert.Empty(errors);
            }
            finally
            {
                FormMainBase.SaveFileNameHook = null;
                FormMainBase.OpenDialogHook = null;
                Fc.MessageManager.AnswerHook = null;
            }
        }

        /// <summary>控除申告書データの取込 with NenchoDataImport.dll not in the (current) program folder shows HOTEI141, which names that case.</summary>
        [Fact]
        public void DeclarationImportWithoutTheImportDllShowsHotei141()
        {
            var f = MainWindowTests.Window();
            string cwd = Environment.CurrentDirectory, empty = Path.Combine(Path.GetTempPath(), "scenario" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            try
            {
                Reports.ReportScreenTests.NewData(f);
                // The current directory belongs to the whole process, so it is restored in
                // finally. While it points at the empty folder, the import module cannot be found
                // there.
                Environment.CurrentDirectory = empty;
                Assert.Equal("HOTEI141", MainWindowTests.MessageShownBy(() => Tool(f, "控除申告書データの取込")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Fc.MessageManager.AnswerHook = null;
            }
        }

        static void Tool(FormMain f, string key) => MainWindowTests.Tool(f, f.Toolbars.Tools[key]);

        /// <summary>
        /// Clicks the first tool whose Tag's first element names the table. If no tool matches,
        /// nothing happens.
        /// </summary>
        static void OpenMenu(FormMain f, string table)
        {
            foreach (Infragistics.Win.UltraWinToolbars.ToolBase t in f.Toolbars.Tools)
            {
                string[] item = t.Tag as string[];
                if (item != null && item[0] == table) { MainWindowTests.Tool(f, t); return; }
            }
        }
    }
}
