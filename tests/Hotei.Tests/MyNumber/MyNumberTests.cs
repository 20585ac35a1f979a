using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.MyNumberInput;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;
using HoteiDB = Hand.Fendevio.Hotei37.DB;

namespace Hotei.Tests.MyNumber
{
    /// <summary>マイナンバー入力ダイアログ：番号の入力と検査、CSV 出力、保存（体験版は M95）。</summary>
    public class MyNumberTests
    {
        /// <summary>社員２人の データ（KSYAIN1 と個別入力 KOBETU2、VIEWIDX = C1）。</summary>
        static DataManager TwoEmployees()
        {
            DataManager.DataSetType = typeof(HoteiDB);
            var d = new DataManager();
            d.New();
            d["X_TYOSYUGIMUSYANM"].S = "株式会社テスト";
            string[] names = { "山田　太郎", "佐藤　花子" };
            for (int i = 0; i < 2; i++)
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

        static void Click(object o, string handler) =>
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>番号のセルに入力して確定する（利用者の入力と同じ経路）。</summary>
        static void Enter(MynumberGrid g, int row, string text)
        {
            g.Rows[row].Cells["Number"].Activate();
            g.PerformAction(UltraGridAction.EnterEditMode);
            g.EditingControl.Text = text;
            g.PerformAction(UltraGridAction.ExitEditMode);
        }

        static MyNumberInputDialogHotei2 Open(List<string> shown)
        {
            Fc.MessageManager.AnswerHook = s => { shown.Add(s.ID); return s.Button.Count > 0 ? s.Button[0] : "OK"; };
            var dlg = new MyNumberInputDialogHotei2(TwoEmployees());
            dlg.Show();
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
                Assert.Equal(2, g.Rows.Count);
                Enter(g, 0, "123456789018");
                Assert.Equal("123456789018", Convert.ToString(g.Rows[0].GetCellValue("Number")));
                Assert.Equal("", Convert.ToString(g.Rows[0].GetCellValue("Bikou")));
                Enter(g, 1, "123456789012");
                Assert.Equal("番号誤り", Convert.ToString(g.Rows[1].GetCellValue("Bikou")));
                // 数字以外は確定させない
                Enter(g, 1, "12345678901a");
                Assert.True(g.IsErr);
                Assert.Empty(shown);

                Click(dlg, "buttonSave_Click");
                Assert.Equal(new[] { "M95" }, shown);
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
                    Assert.Equal(new[] { "HOTEI047" }, shown);
                    string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS"));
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
