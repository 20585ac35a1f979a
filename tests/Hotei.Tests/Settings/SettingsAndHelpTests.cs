using System;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Xunit;

namespace Hotei.Tests.Settings
{
    /// <summary>設定 (FormOptionSetting → ConfigManager file) and ヘルプ (HoteiHelp's screen-to-page mapping).</summary>
    public class SettingsAndHelpTests
    {
        static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        [Fact]
        public void OptionsAreSavedAndKeptAfterReload()
        {
            string old = ConfigManager.ConfigFilePath;
            ConfigManager.ConfigFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Config.xml");
            try
            {
                ConfigManager.GetInstance().Load();
                using (var form = new FormOptionSetting())
                {
                    form.Show();
                    Find<CheckBox>(form, "checkBoxTooltip").Checked = false;
                    Find<RadioButton>(form, "radioButtonUTF8").Checked = true;
                    Find<TextBox>(form, "textBoxInputDirectory").Text = "/tmp/in";
                    Find<ComboBox>(form, "comboBoxColor").SelectedIndex = 2;
                    Find<ComboBox>(form, "comboBoxKeisyo").SelectedIndex = 1;
                    Find<TextBox>(form, "textBoxPdfExportDirectory").Text = "/tmp/pdf";
                    Find<Button>(form, "buttonOK").PerformClick();
                }
                ConfigManager.GetInstance().Save();

                // as after a restart: the file is read again
                Assert.True(ConfigManager.GetInstance().Load());
                Setting s = ConfigManager.GetInstance().Setting;
                Assert.False(s.IsTooltipShow);
                Assert.Equal(1, s.TextEncoding);
                Assert.Equal("/tmp/in", s.InputDirectory);
                Assert.Equal((LaColorIndex)2, s.ColorIndex);
                Assert.Equal(1, s.HoteiSetting.Keisyo);
                Assert.Equal("/tmp/pdf", s.HoteiSetting.PdfExportDirectory);
                using (var form = new FormOptionSetting())
                    Assert.True(Find<RadioButton>(form, "radioButtonUTF8").Checked);
            }
            finally
            {
                ConfigManager.ConfigFilePath = old;
                ConfigManager.GetInstance().Load();
            }
        }

        [Fact]
        public void HelpPagesFollowTheScreenAndTab()
        {
            Assert.Equal(2, HoteiHelp.GetHelpPage("Mokuji", 0));
            Assert.Equal(14, HoteiHelp.GetHelpPage("KSYAIN_KIHON", 0, 1));
            Assert.Equal(90, HoteiHelp.GetHelpPage("TUKIRN_ITIRAN", 0));
            Assert.Equal(104, HoteiHelp.GetHelpPage("FormOptionSetting", 0));
            Assert.Equal(36, HoteiHelp.GetHelpPage("KOBETU_NENTYO", (int)Table_KOBETU.KobetuTabKey.年末調整_年分8, 8));
            Assert.Equal(42, HoteiHelp.GetHelpPage("KOBETU_NENTYO", (int)Table_KOBETU.KobetuTabKey.源泉徴収票_訂正_eLTax));
            Assert.Equal(-1, HoteiHelp.GetHelpPage("FormUnknown", 0));
            Assert.Equal(-1, HoteiHelp.GetHelpPage("", 0));
        }
    }
}
