/*
 * Tests the 設定 options saved through ConfigManager, the ヘルプ page chosen for each screen and tab,
 * and the 印字設定 choices as they show on printed reports. WithOwnConfig points ConfigManager at a
 * fresh temporary file for the test. In finally it puts the program's path back and reloads,
 * whether the test passes or not. The print tests build a data set with NewDataSet, run
 * CalculateMain.AllExecute, choose options in FormPrintSetting, and read the result through Drawn.
 * Drawn loads the report class by reflection and returns the strings drawn by
 * ReportPrintTests.Render. Choice finds a radio button by its caption anywhere under a control.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;
using Xunit;

namespace Hotei.Tests.Settings
{
    /// <summary>設定 (FormOptionSetting → ConfigManager file) and ヘルプ (HoteiHelp's screen-to-page mapping).</summary>
    public class SettingsAndHelpTests
    {
        /// <summary>
        /// Searches all descendants and takes the first match. A missing name throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        /// <summary>Runs test_ on a Config.xml of its own (loaded first), then puts the program's settings back.</summary>
        static void WithOwnConfig(Action test_)
        {
            string old = ConfigManager.ConfigFilePath;
            // A new GUID in "N" form (32 hex digits) gives each run its own directory, so runs do
            // not read each other's settings.
            ConfigManager.ConfigFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Config.xml");
            try
            {
                ConfigManager.GetInstance().Load();
                test_();
            }
            finally
            {
                ConfigManager.ConfigFilePath = old;
                // Reloading from the restored path puts the program's own settings back in memory
                // for the tests that follow.
                ConfigManager.GetInstance().Load();
            }
        }

        [Fact]
        public void OptionsAreSavedAndKeptAfterReload()
        {
            WithOwnConfig(() =>
            {
                using (var form = new FormOptionSetting())
                {
                    form.Show();
                    Find<CheckBox>(form, "checkBoxTooltip").Checked = false;
                    Find<RadioButton>(form, "radioButtonUTF8").Checked = true;
                    Find<TextBox>(form, "textBoxInputDirectory").Text = "/tmp/in";
                    Find<ComboBox>(form, "comboBoxColor").SelectedIndex = 2;
                    Find<ComboBox>(form, "comboBoxKeisyo").SelectedIndex = 1;
                    Find<TextBox>(form, "textBoxPdfExportDirectory").Text = "/tmp/pdf";
                    // Settings are taken only through buttonOK. Save then writes them to the
                    // temporary file, and Load reads them back.
                    Find<Button>(form, "buttonOK").PerformClick();
                }
                ConfigManager.GetInstance().Save();

                // as after a restart: the file is read again
                Assert.True(ConfigManager.GetInstance().Load());
                Setting s = ConfigManager.GetInstance().Setting;
                Assert.False(s.IsTooltipShow);
                // Choosing the UTF-8 button is stored as TextEncoding 1, and the combo indexes 2
                // and 1 are stored as ColorIndex 2 and Keisyo 1.
                Assert.Equal(1, s.TextEncoding);
                Assert.Equal("/tmp/in", s.InputDirectory);
                Assert.Equal((LaColorIndex)2, s.ColorIndex);
                Assert.Equal(1, s.HoteiSetting.Keisyo);
                Assert.Equal("/tmp/pdf", s.HoteiSetting.PdfExportDirectory);
                // A new form made after the reload must show the stored choice again.
                using (var form = new FormOptionSetting())
                    Assert.True(Find<RadioButton>(form, "radioButtonUTF8").Checked);
            });
        }

        /// <summary>
        /// The 敬称 chosen in あて名印刷 (様) or in 設定 (殿) is the one both show after a restart: they read the setting's number alike
        /// (HoteiSetting.KeisyoType: 0 なし 1 御中 2 殿 3 様, as PrintAtenaDialog reads it).
        /// </summary>
        [Fact]
        public void HonorificChosenIsShownAgainAfterRestart()
        {
            WithOwnConfig(() =>
            {
                // The first round sets 様 in the あて名印刷 dialog, where checking the button is enough
                // with no OK. The second sets 殿 in 設定. Each round saves, reloads, and checks that
                // both places show the same 敬称.
                foreach (string keisyo in new[] { "様", "殿" })
                {
                    if (keisyo == "様")
                        using (var dlg = new PrintAtenaDialog { DataManager = Print.HakushiPrintTests.Staff(0) })
                        {
                            dlg.Show();
                            Choice(dlg, keisyo).Checked = true;
                        }
                    else
                        using (var form = new FormOptionSetting())
                        {
                            form.Show();
                            Find<ComboBox>(form, "comboBoxKeisyo").SelectedItem = keisyo;
                            Find<Button>(form, "buttonOK").PerformClick();
                        }
                    ConfigManager.GetInstance().Save();
                    Assert.True(ConfigManager.GetInstance().Load());
                    using (var form = new FormOptionSetting())
                        Assert.Equal(keisyo, Find<ComboBox>(form, "comboBoxKeisyo").SelectedItem);
                    using (var dlg = new PrintAtenaDialog { DataManager = Print.HakushiPrintTests.Staff(0) })
                    {
                        dlg.Show();
                        Assert.True(Choice(dlg, keisyo).Checked);
                    }
                }
            });
        }

        [Fact]
        public void HelpPagesFollowTheScreenAndTab()
        {
            // Known screen names map to fixed page numbers, some depending on the tab and a third
            // argument. An unknown name or an empty one gives -1.
            Assert.Equal(2, HoteiHelp.GetHelpPage("Mokuji", 0));
            Assert.Equal(14, HoteiHelp.GetHelpPage("KSYAIN_KIHON", 0, 1));
            Assert.Equal(90, HoteiHelp.GetHelpPage("TUKIRN_ITIRAN", 0));
            Assert.Equal(104, HoteiHelp.GetHelpPage("FormOptionSetting", 0));
            Assert.Equal(36, HoteiHelp.GetHelpPage("KOBETU_NENTYO", (int)Table_KOBETU.KobetuTabKey.年末調整_年分8, 8));
            Assert.Equal(42, HoteiHelp.GetHelpPage("KOBETU_NENTYO", (int)Table_KOBETU.KobetuTabKey.源泉徴収票_訂正_eLTax));
            Assert.Equal(-1, HoteiHelp.GetHelpPage("FormUnknown", 0));
            Assert.Equal(-1, HoteiHelp.GetHelpPage("", 0));
        }

        /// <summary>
        /// 印字設定 ▸ 源泉徴収簿: each choice of 整理番号の欄 and 生年月日の元号 prints on the 源泉徴収簿 (PrintKGENBO) what its caption
        /// says. The birth date is kept in the western calendar, as a text file read without 和暦変換 keeps it.
        /// </summary>
        [Fact]
        public void LedgerOptionsPrintWhatTheirCaptionsSay()
        {
            Hotei.Tests.Main.MainWindowTests.Window();   // the program's CalculateMain registers the calculation order
            WithOwnConfig(() =>
            {
                var d = NewDataSet.Create();
                // CreateInitDBRows adds one initial row to each table, enough for a single
                // employee on the report.
                foreach (string table in new[] { "KSYAIN1", "KOBETU1", "KOBETU2", "KOBETU5", "KOBETU6" }) d.CreateInitDBRows(table, 1);
                DataRow e = d.T.Tables["KSYAIN1"].Rows[0];
                // C55 (era) is empty and C56 holds 1985, so the year is kept in the western
                // calendar.
                e["C1"] = 1; e["C11"] = 101; e["C14"] = "給与　一郎"; e["C55"] = ""; e["C56"] = 1985; e["C53"] = 5; e["C54"] = 1;
                d.T.Tables["KOBETU6"].Rows[0]["C1063"] = "R7-55";
                CalculateMain.AllExecute(d, EventArgs.Empty);
                // For each case, the radio captions to choose, the strings that must be drawn, and
                // the strings that must not be. In the second case 1985 is drawn as 昭和 60.
                var cases = new[]
                {
                    new { Choices = new[] { "社員番号を印字する", "入力のとおり印字する" }, Shown = new[] { "101", "1985" }, Hidden = new[] { "R7-55", "昭和" } },
                    new { Choices = new[] { "給与支払報告書番号を印字する", "和暦（元号）で印字する" }, Shown = new[] { "R7-55", "昭和", "60" }, Hidden = new[] { "101", "1985" } },
                    new { Choices = new[] { "印字しない", "和暦（元号）で印字する" }, Shown = new[] { "昭和" }, Hidden = new[] { "101", "R7-55" } },
                };
                foreach (var c in cases)
                {
                    // A new form is opened for each case, and the captions are looked up only
                    // under the 源泉徴収簿 group.
                    using (var form = new FormPrintSetting(d, "KGENBO"))
                    {
                        form.Show();
                        foreach (string caption in c.Choices)
                            Choice(form.Controls.Find("源泉徴収簿", true)[0], caption).Checked = true;
                        Find<Button>(form, "buttonOK").PerformClick();
                    }
                    var drawn = Drawn("KGENBO", d);
                    foreach (string text in c.Shown) Assert.Contains(text, drawn);
                    foreach (string text in c.Hidden) Assert.DoesNotContain(text, drawn);
                }
            });
        }

        /// <summary>
        /// 印字設定 ▸ 扶養控除等 / 基礎控除等: 社員名、印マーク、所得の見積額、「異動なし」 print only when chosen, and the
        /// 基礎控除等申告書 prints the spouse's amounts formatted under their own captions.
        /// </summary>
        [Fact]
        public void DeclarationOptionsPrintWhatTheirCaptionsSay()
        {
            Hotei.Tests.Main.MainWindowTests.Window();
            WithOwnConfig(() =>
            {
                var d = NewDataSet.Create();
                foreach (string table in new[] { "KSYAIN1", "KOBETU1", "KOBETU2", "KOBETU5", "KOBETU8" }) d.CreateInitDBRows(table, 1);
                d.T.Tables["KSYAIN1"].Rows[0]["C1"] = 1; d.T.Tables["KSYAIN1"].Rows[0]["C14"] = "給与　一郎";
                DataRow s = d.T.Tables["KOBETU2"].Rows[0];
                s["C421"] = "給与　花子"; s["C1960"] = "昭"; s["C1961"] = 60; s["C425"] = 4; s["C426"] = 1;
                d.T.Tables["KOBETU8"].Rows[0]["C1922"] = 1000000m;
                CalculateMain.AllExecute(d, EventArgs.Empty);
                // The same data is rendered with every option off and then every option on. Each
                // assertion compares the result with on.
                foreach (bool on in new[] { false, true })
                {
                    using (var form = new FormPrintSetting(d, "SKISOH"))
                    {
                        form.Show();
                        // HaigusyaGoukei_2 is chosen in both passes. For each of the other four,
                        // the button name differs between the off pass and the on pass.
                        foreach (string name in new[] { "HaigusyaGoukei_2", on ? "Anatanoshimei_3" : "Anatanoshimei_1", on ? "Ouin_2" : "Ouin_1", on ? "Souinai_2" : "Souinai_1", on ? "Idounashi_2" : "Idounashi_1" })
                            ((RadioButton)form.Controls.Find("radioButton" + name, true)[0]).Checked = true;
                        Find<Button>(form, "buttonOK").PerformClick();
                    }
                    var kiso = Drawn("SKISOH", d);
                    var fuyo = Drawn("SHUYOU", d);
                    Assert.Equal(on, kiso.Contains("給与　一郎"));
                    foreach (string text in new[] { "㊞", "相違ありません" }) { Assert.Equal(on, kiso.Contains(text)); Assert.Equal(on, fuyo.Contains(text)); }
                    Assert.Equal(on ? 2 : 1, fuyo.FindAll(t => t == "異動なし").Count);   // the caption and the mark
                    // Each amount is the string drawn right after its caption. A missing caption
                    // gives IndexOf -1, so the first drawn string is read instead.
                    Assert.Equal("1,000,000", kiso[kiso.IndexOf("配偶者の給与収入") + 1]);
                    Assert.Equal("350,000", kiso[kiso.IndexOf("配偶者の給与所得") + 1]);
                    Assert.Equal("380,000", kiso[kiso.IndexOf("配偶者控除額") + 1]);
                }
            });
        }

        static System.Collections.Generic.List<string> Drawn(string id, DataManager d)
        {
            // The report class PrintHotei is found by name in the program's assembly, and its
            // five-parameter Load is invoked with the report id and the data.
            var load = typeof(FormMain).Assembly.GetType("Hand.Fendevio.Hotei37.PrintHotei").GetMethod("Load", new[] { typeof(string), typeof(DataManager), typeof(bool), typeof(bool), typeof(bool) });
            var pc = (PrintClass)load.Invoke(null, new object[] { id, d, true, false, false });
            // The rendered strings come from a preview document built from the report's draw
            // classes. The page count is not used.
            pc.SetSelectedItems(1);
            var doc = new HandDocument { PrintMode = PrintMode.Preview, DocumentName = pc.DocumentName };
            doc.DrawClassList.AddRange(pc.DrawClasses);
            return Print.ReportPrintTests.Render(doc, out int pages);
        }

        /// <summary>
        /// Searches depth-first and returns the first RadioButton whose Text equals the caption
        /// exactly, or null if there is none. Callers set Checked on the result directly, so a
        /// wrong caption throws NullReferenceException.
        /// </summary>
        static RadioButton Choice(Control parent, string caption)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is RadioButton && c.Text == caption) return (RadioButton)c;
                RadioButton found = Choice(c, caption);
                if (found != null) return found;
            }
            return null;
        }
    }
}
