/*
 * Drives FormMain end to end by calling its private toolbar click handler through reflection and
 * reading the private _dataManager field of FormMainBase, so each test reaches the same state a
 * real click would. File dialogs and message boxes are replaced by static hooks (SaveFileNameHook,
 * OpenDialogHook and MessageManager.AnswerHook). Each test sets these hooks before it acts and
 * clears them in finally, because static hooks would otherwise carry into later tests. All tests
 * share the window from Window(), which clears the Modified flag so leftover data raises no save
 * prompt. Tests of the open dialog's list read what the list holds, or what its print preview
 * draws, from inside OpenDialogHook and an Application.Idle handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Hand.Fendevio.Hotei37;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.Main
{
    /// <summary>新規作成 → 基本情報に入力 → 上書き → 閉じる → 開く, through FormMain's toolbar and the framework's open routine.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Resolves the key through the toolbar's tool collection and sends the tool down the same
        /// path as a click.
        /// </summary>
        static void Tool(FormMain f, string key)
        {
            Tool(f, f.Toolbars.Tools[key]);
        }

        /// <summary>FormMain's own toolbar handler (FormMainDemo.cs), as the toolbar calls it.</summary>
        internal static void Tool(FormMain f, ToolBase tool)
        {
            // DeclaredOnly limits the lookup to FormMain's own handler and ignores any handler of
            // the same name on a base class. The sender is the toolbar manager and the event args
            // carry the tool, as they would on a real click. If no method matches, GetMethod
            // returns null and the Invoke call throws.
            typeof(FormMain).GetMethod("ultraToolbarsManager1_ToolClick", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Invoke(f, new object[] { f.Toolbars, new ToolClickEventArgs(tool, null) });
        }

        /// <summary>
        /// The lookup is done on FormMainBase because reflection does not return a base class's
        /// private fields when asked through the derived type.
        /// </summary>
        static DataManager Data(FormMain f) =>
            (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        /// <summary>
        /// One main window for all tests: CalculateMain appends its calculation order to
        /// static lists, so the program makes one FormMain and the tests do the same.
        /// </summary>
        internal static FormMain Window()
        {
            // The window is reused across tests and across test classes, and a new one is built
            // only before first use or after an earlier test has disposed it.
            if (window == null || window.IsDisposed)
            {
                window = new FormMain();
                // The window is shown, not just constructed, because the tests open child screens
                // and read ActiveMdiChild.
                window.Show();
            }
            // 前のテストが変えたデータで「保存しますか」(M1) が出ないよう、共有の画面は未変更として渡す
            if (Data(window).IsDataAlive) Data(window).Modified = false;
            return window;
        }
        /// <summary>
        /// A static field, so UserScenarioTests gets this same window through Window().
        /// </summary>
        static FormMain window;

        /// <summary>Runs <paramref name="job"/> with the program's messages answered by <paramref name="answer"/> instead of shown.</summary>
        internal static void Answering(Func<Fc.MessageSetting, string> answer, Action job)
        {
            // The hook is static, so it is cleared in finally; otherwise a failing job would leave
            // it answering messages for the next test.
            Fc.MessageManager.AnswerHook = answer;
            try { job(); }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>The id of the message <paramref name="job"/> shows (answered OK), or null.</summary>
        internal static string MessageShownBy(Action job)
        {
            string shown = null;
            // Every message is answered OK. If the job shows more than one message, the last ID
            // wins, because each answer overwrites shown.
            Answering(m => { shown = m.ID; return "OK"; }, job);
            return shown;
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each call returns a new name in
        /// the temp folder.
        /// </summary>
        static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void NewEnterSaveCloseAndReopen()
        {
            string path = TempFile(".dat");
            // Both the save and open hooks return the same path, so the later 開く loads the file
            // that 上書き wrote. Each message gets its first button, or "OK" when it has no buttons.
            FormMainBase.SaveFileNameHook = () => path;
            FormMainBase.OpenDialogHook = fo => path;
            Fc.MessageManager.AnswerHook = s => s.Button.Count > 0 ? s.Button[0] : "OK";
            var f = Window();
            try
            {
                // 新規作成 creates live data and opens the basic-information screen with the cursor on
                // X_NENBUN, which the next asserts check.
                Tool(f, "新規作成");
                var d = Data(f);
                Assert.True(d.IsDataAlive);
                var kihon = (FormMDIBase)f.SearchChildForm("KKIHON_KIHON");
                Assert.NotNull(kihon);
                Assert.Equal("X_NENBUN", kihon.GetActiveFldNo());
                // The year is typed into the row's editor and committed with LeaveCell, so it
                // passes through the screen's own input path. The company name on the next lines
                // is written straight into the data instead.
                var year = (Control)kihon.Row.Editor;
                year.Text = "7";
                ((IInputCompo)year).LeaveCell();
                d["X_TYOSYUGIMUSYANM"].S = "株式会社テスト商事";
                Tool(f, "上書き");
                Assert.True(File.Exists(path));
                // FendevioData reads the saved file without the window, which shows that the save
                // itself wrote the typed year.
                Assert.Equal("7", new FendevioData(path).ItItem("X_NENBUN"));
                Tool(f, "閉じる");
                Assert.False(Data(f).IsDataAlive);

                Tool(f, "開く");
                Assert.True(Data(f).IsDataAlive);
                // The text "7" typed into the screen comes back from the reopened file as the
                // integer 7.
                Assert.Equal(7, Data(f)["X_NENBUN"].I);
                Assert.Equal("株式会社テスト商事", Data(f)["X_TYOSYUGIMUSYANM"].S);

                // a top menu opens another screen: 社員情報
                ToolBase menu = null;
                // Menu tools keep a string array in Tag whose first element names the table. The
                // loop keeps the last tool that matches.
                foreach (ToolBase t in f.Toolbars.Tools)
                {
                    string[] item = t.Tag as string[];
                    if (item != null && item[0] == "KSYAIN") menu = t;
                }
                Assert.NotNull(menu);
                Tool(f, menu);
                Assert.IsType<Table_KSYAIN>(f.ActiveMdiChild);
            }
            finally
            {
                FormMainBase.SaveFileNameHook = null;
                FormMainBase.OpenDialogHook = null;
                Fc.MessageManager.AnswerHook = null;
            }
        }

        [Fact]
        public void TheMenuBarLaysOutAllFourteenMenus()
        {
            var f = Window();
            UltraToolbar menuBar = f.Toolbars.Toolbars["MainMenu"];
            // The MainMenu toolbar must hold exactly 14 tools. Each tool's key must name a
            // MainMenuStrip item placed on the main strip, not in the overflow.
            Assert.Equal(14, menuBar.Tools.Count);
            foreach (ToolBase menu in menuBar.Tools)
            {
                Assert.Equal(ToolStripItemPlacement.Main, f.MainMenuStrip.Items[menu.Key].Placement);
            }
        }

        [Fact]
        public void RightArrowInTheNinthMenuDropsTheTenth()
        {
            var f = Window();
            try
            {
                // ReportScreenTests.NewData gives the shared window fresh data before the menus
                // are used.
                Hotei.Tests.Reports.ReportScreenTests.NewData(f);
                var menus = f.MainMenuStrip.Items.OfType<ToolStripMenuItem>();
                // Single throws unless exactly one item starts with each prefix. "(&1)" does not
                // match "(&10)", because the fourth character is ")" in one and "0" in the other.
                ToolStripMenuItem ninth = menus.Single(m => m.Text?.StartsWith("(&9)") == true), tenth = menus.Single(m => m.Text?.StartsWith("(&10)") == true);
                ninth.ShowDropDown();
                // ProcessDialogKey is protected, so reflection sends the Right key to the open
                // ninth drop-down as a key press would.
                typeof(ToolStripDropDown).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ninth.DropDown, new object[] { Keys.Right });
                Assert.False(ninth.DropDown.Visible);
                Assert.True(tenth.DropDown.Visible);
                f.SetMenuList("KIHON", "基本情報");                  // made again, as the 基本情報 screen's changes make it: each item once
                // After the menu list is rebuilt, the first menu must still have exactly 6 items;
                // a rebuild that added items twice would raise this count.
                Assert.Equal(6, menus.Single(m => m.Text?.StartsWith("(&1)") == true).DropDownItems.Count);
                // The tenth drop-down is hidden so the shared window is left with no menu open.
                tenth.HideDropDown();
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        [Fact]
        public void OpeningAFileThatIsNotADataSetIsRefused()
        {
            string path = TempFile(".dat");
            // The file holds plain text, not a data set, so opening it must fail.
            File.WriteAllText(path, "これはデータではありません");
            string shown = null;
            FormMainBase.OpenDialogHook = fo => path;
            // M1, the save prompt, is left out of the record. Every other ID overwrites shown, and
            // "No" is chosen wherever it is offered so nothing gets saved.
            Fc.MessageManager.AnswerHook = s => { if (s.ID != "M1") shown = s.ID; return s.Button.Contains("No") ? "No" : "OK"; };
            var f = Window();
            try
            {
                // FormOpenShowProc is called directly with a new FormOpen, and it must return
                // false when the open is refused.
                Assert.False(f.FormOpenShowProc(new FormOpen(), "データを開く", "02", new DialogPropertyEdit()));
                Assert.Equal("M3", shown);
                Assert.False(Data(f).IsDataAlive);
            }
            finally
            {
                FormMainBase.OpenDialogHook = null;
                Fc.MessageManager.AnswerHook = null;
            }
        }

        /// <summary>データを開くの一覧は、ファイルごとの申告の種類（基本情報の 0 新規 1 訂正）を新規分・訂正分と見せる。</summary>
        [Fact]
        public void TheOpenListShowsEachFilesKind()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var f = Window();
            Fc.MessageManager.AnswerHook = s => s.Button.Count > 0 ? s.Button[0] : "OK";
            try
            {
                // Two files are saved into dir: 0.dat with KKIHON_T_1_1_7 = 0 and 1.dat with
                // KKIHON_T_1_1_7 = 1.
                foreach (int kind in new[] { 0, 1 })
                {
                    Tool(f, "新規作成");
                    Data(f)["KKIHON_T_1_1_7"].I = kind;
                    FormMainBase.SaveFileNameHook = () => Path.Combine(dir, kind + ".dat");
                    Tool(f, "上書き");
                }
                object[] shown = null;
                // The hook picks no file. It points the dialog's list at dir, copies the
                // SinkokuKind column and returns null, so nothing is opened.
                FormMainBase.OpenDialogHook = fo =>
                {
                    var list = (UserControlDataList)typeof(FormOpenBase).GetField("userControlDataList1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fo);
                    list.DataDirectory = dir;
                    // An empty filter keeps every row, and sorting by FilePath puts 0.dat before
                    // 1.dat. So the expected order is the kind of file 0 and then the kind of file
                    // 1.
                    shown = ((System.Data.DataTable)list.ultraGridDataList.DataSource).Select("", "FilePath").Select(r => r["SinkokuKind"]).ToArray();
                    return null;
                };
                f.FormOpenShowProc(new FormOpen(), "データを開く", "02", new DialogPropertyEdit());
                Assert.Equal(new object[] { "新規分", "訂正分" }, shown);
            }
            finally
            {
                FormMainBase.SaveFileNameHook = null;
                FormMainBase.OpenDialogHook = null;
                Fc.MessageManager.AnswerHook = null;
                // The directory is deleted recursively, taking both saved files with it.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>開くの一覧印刷は一覧のファイルのデータ一覧表（DATLST）を名称とともにプレビューする（FormOpen に DataListPreview がなく、何も起きなかった）。</summary>
        [Fact]
        public void TheOpenListPrintPreviewsTheDataList()
        {
            // Here the list is pointed straight at sub, where OpenListPrinted saved the data. The
            // company name entered before saving must appear among the drawn strings.
            Assert.Contains("株式会社テスト商事", OpenListPrinted((fo, sub) =>
                ((UserControlDataList)typeof(FormOpenBase).GetField("userControlDataList1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fo)).DataDirectory = sub));
        }

        /// <summary>開くのツリーで選んだ下のフォルダの一覧印刷は、そのフォルダを印字する（一覧は選んだフォルダを見せ、印字は設定のフォルダ（ツリーの元）だった）。</summary>
        [Fact]
        public void TheOpenListPrintNamesTheFolderChosenInTheTree()
        {
            string chosen = null;
            var drawn = OpenListPrinted((fo, sub) =>
            {
                fo.Show();
                // The folder tree is the only TreeView inside the private userControlFolderTree
                // control, and Single throws if it is not.
                var tree = ((Control)typeof(FormOpenBase).GetField("userControlFolderTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fo)).Controls.OfType<TreeView>().Single();
                // The tree's root is dir, set through SelectDirectory, and dir holds only sub, so
                // the root's first child is sub.
                tree.Nodes[0].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                chosen = sub;
            });
            // The drawn text must contain the full path of sub, the folder chosen in the tree.
            Assert.Contains(chosen, drawn);
        }

        /// <summary>
        /// 名称を入れたデータを設定のフォルダ（開くのツリーの元）の下のフォルダ sub に保存し、開くで choose（一覧のフォルダを選ぶ）のあと
        /// 一覧印刷（DATLST）のプレビュー中に描いた文字。
        /// </summary>
        static List<string> OpenListPrinted(Action<FormOpenBase, string> choose)
        {
            // Data is saved one level down, in dir\sub, so the choose action can pick a folder
            // below the tree's root.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), sub = Path.Combine(dir, "sub");
            Directory.CreateDirectory(sub);
            // The settings object is shared through ConfigManager's instance, so SelectDirectory
            // is saved here and restored in finally.
            Setting setting = ConfigManager.GetInstance().Setting;
            string folder = setting.SelectDirectory;
            setting.SelectDirectory = dir;
            var f = Window();
            Fc.MessageManager.AnswerHook = s => s.Button.Count > 0 ? s.Button[0] : "OK";
            List<string> drawn = null;
            int pages;
            // The preview dialog runs its own message loop, and that loop raises Application.Idle.
            // The handler renders the first visible preview once and closes it so the print call
            // returns. The drawn == null check stops it from rendering a second time.
            EventHandler idle = (s, e) =>
            {
                var p = Application.OpenForms.OfType<Hand.Fendevio.Hotei37.PrintPreviewDialog>().FirstOrDefault(x => x.Visible);
                if (p != null && drawn == null) { drawn = Print.ReportPrintTests.Render(p.Document, out pages); p.Close(); }
            };
            try
            {
                Tool(f, "新規作成");
                Data(f)["X_TYOSYUGIMUSYANM"].S = "株式会社テスト商事";
                FormMainBase.SaveFileNameHook = () => Path.Combine(sub, "a.dat");
                Tool(f, "上書き");
                // Inside the open dialog, choose picks the folder first. The Idle handler is added
                // only now, so it catches this preview alone. Then 一覧印刷 is clicked through
                // FormOpenBase's private toolbar handler, and the dialog is closed with null
                // returned so no file opens.
                FormMainBase.OpenDialogHook = fo =>
                {
                    choose(fo, sub);
                    var bar = (UltraToolbarsManager)typeof(FormOpenBase).GetField("ultraToolbarsManager1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fo);
                    Application.Idle += idle;
                    typeof(FormOpenBase).GetMethod("ultraToolbarsManager1_ToolClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fo, new object[] { bar, new ToolClickEventArgs(bar.Tools["一覧印刷"], null) });
                    fo.Close();
                    return null;
                };
                Tool(f, "開く");
                // drawn stays null when no preview dialog appeared.
                Assert.NotNull(drawn);
                return drawn;
            }
            finally
            {
                // The Idle handler is removed even when the test fails, so it cannot close a later
                // test's preview.
                Application.Idle -= idle;
                FormMainBase.SaveFileNameHook = null;
                FormMainBase.OpenDialogHook = null;
                Fc.MessageManager.AnswerHook = null;
                setting.SelectDirectory = folder;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheDebugScreensMenuReloadNamesTheMenus()
        {
            var f = Window();
            try
            {
                Hotei.Tests.Reports.ReportScreenTests.NewData(f);
                using (var debug = new FormDebug(Data(f), f))
                {
                    debug.Show();
                    // Find with true searches all nested controls. The button is then chosen by
                    // its text.
                    Button reload = debug.Controls.Find("button8", true).Cast<Button>().Single(b => b.Text == "メニュー再読込");
                    ((TabControl)reload.Parent.Parent).SelectedTab = (TabPage)reload.Parent;  // その他
                    reload.PerformClick();
                }
                // After the reload, the KSYAIN tool must carry the 社員情報 caption. Opening it must
                // give a child window with the same title.
                ToolBase menu = f.Toolbars.Tools.Cast<ToolBase>().Single(t => (t.Tag as string[])?[0] == "KSYAIN");
                Assert.Equal("社員情報", menu.SharedProps.Caption);
                Tool(f, menu);
                Assert.Equal("社員情報", f.ActiveMdiChild.Text);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>デバッグ画面のマイナンバーID（社員情報）: 控除対象配偶者等の各欄は本人の欄と同じ列（C1506 + 20i）を出す。</summary>
        [Fact]
        public void TheDebugScreensMyNumberListShowsEachFamilyMembersIds()
        {
            var f = Window();
            try
            {
                DataManager d = Hotei.Tests.Reports.ReportScreenTests.NewData(f);
                // Besides the fresh data, one KSYAIN1 employee is created. Row 0 of KOBETU2 then
                // gets a name in C441, an empty C1525 and an ID in C1526.
                HoteiUtility.CreateNewData(d, 1, "KSYAIN1");
                DataRow k2 = d.T.Tables["KOBETU2"].Rows[0];
                k2["C441"] = "山田　花子";
                k2["C1525"] = "";
                k2["C1526"] = "ID-0001";
                using (var debug = new FormDebug(d, f))
                {
                    debug.Show();
                    ((ComboBox)debug.Controls.Find("comboBox4", true).Single()).SelectedItem = "社員情報";
                    var grid = (DataGridView)debug.Controls.Find("dataGridView9", true).Single();
                    // The expected values are in row 2 of the grid: the name in column 0 and the
                    // C1526 ID in column 3.
                    Assert.Equal("山田　花子", grid.Rows[2].Cells[0].Value.ToString());
                    Assert.Equal("ID-0001", grid.Rows[2].Cells[3].Value.ToString());
                }
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        [Fact]
        public void OpeningA2024EditionFileNamesTheMenus()
        {
            string path = TempFile(".dat");
            // A data set saved with Edition "2024" stands in for a file from that edition.
            var old = NewDataSet.Create();
            old.Edition = "2024";
            old.New();
            old.Save(path);
            FormMainBase.OpenDialogHook = fo => path;
            Fc.MessageManager.AnswerHook = s => s.Button.Count > 0 ? s.Button[0] : "OK";
            var f = Window();
            try
            {
                Tool(f, "開く");
                // The opened data must report the file's edition, and the menus must still carry
                // their names for that edition.
                Assert.Equal("2024", Data(f).FileEdition);
                ToolBase menu = f.Toolbars.Tools.Cast<ToolBase>().Single(t => (t.Tag as string[])?[0] == "KSYAIN");
                Assert.Equal("社員情報", menu.SharedProps.Caption);
            }
            finally
            {
                FormMainBase.OpenDialogHook = null;
                Fc.MessageManager.AnswerHook = null;
            }
        }
    }
}
