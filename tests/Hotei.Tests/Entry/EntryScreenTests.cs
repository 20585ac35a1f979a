using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinTabControl;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;
using Win = Hotei.Tests.Main.MainWindowTests;

namespace Hotei.Tests.Entry
{
    /// <summary>個別入力・給与賞与の明細・月別の入力画面, opened through the main window as the menu opens them.</summary>
    public class EntryScreenTests
    {
        static DataManager Data(FormMain f) =>
            (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        /// <summary>新規作成 and one employee (山田), the employee's rows made by the program's calculation.</summary>
        static FormMain NewCompany()
        {
            var f = Win.Window();
            Win.Tool(f, f.Toolbars.Tools["新規作成"]);
            var d = Data(f);
            d["X_NENBUN"].I = 7;
            DataRow s = d.T.Tables["KSYAIN1"].NewRow();
            s["VIEWIDX"] = 1; s["C1"] = 1; s["C14"] = "山田　太郎";
            d.T.Tables["KSYAIN1"].Rows.Add(s);
            try { CalculateMain.AllExecute(d, EventArgs.Empty); }
            catch (Exception e)
            {
                string n = "";
                foreach (string t in new[] { "KSYAIN1", "KOBETU1", "KOBETU2", "KOBETU3", "KOBETU4", "KOBETU5", "KOBETU6", "KOBETU7", "KOBETU8", "KMESAI1" }) n += t + "=" + d.T.Tables[t].Rows.Count + " ";
                throw new Exception("DIAG " + n + " invoke=" + d.InvokeEvent + " " + e);
            }
            return f;
        }

        static T Open<T>(FormMain f, string id) where T : FormMDIBase
        {
            f.MDIFormShow(id, "NENTYO", id);
            return Assert.IsType<T>(f.ActiveMdiChild);
        }

        static void Enter(FormMDIBase m, string field, string text)
        {
            Assert.True(m.MoveFieldNo(field), field);
            var editor = (Control)m.Row.Editor;
            editor.Text = text;
            ((IInputCompo)editor).LeaveCell();
        }

        /// <summary>Answers the next modal dialog of type T with OK, as the user would.</summary>
        static void AnswerOk<T>() where T : Form
        {
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form o in Application.OpenForms)
                    if (o is T && o.Visible) { t.Stop(); t.Dispose(); o.DialogResult = DialogResult.OK; return; }
            };
            t.Start();
        }

        [Fact]
        public void MonthlyDetailEntryAndPreviousMonthCopy()
        {
            Fc.MessageManager.AnswerHook = s => s.Button.Count > 0 ? s.Button[0] : "OK";
            try
            {
                var f = NewCompany();
                var m = Open<Table_KMESAI>(f, "KMESAI");
                var row = Data(f).T.Tables["KMESAI1"].Rows[0];
                m.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 0;
                Enter(m, "KMESAI_D_1_C1301", "350000");
                Assert.Equal(350000m, (decimal)row["C1301"]);
                Assert.Equal(350000m, Data(f)["KMESAI_T_1_1_1"].C);      // footer total of January

                m.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 1;
                AnswerOk<FormCopyLastMonth1>();
                m.toolBarDataSelect41.buttonZengetsuCopy.PerformClick();
                Assert.Equal(350000m, (decimal)row["C1401"]);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>A month's pay entered on 月別 (TMESAI) shows up in the 年末調整 tab of 個別入力; every tab opens.</summary>
        [Fact]
        public void MonthlyPayChangesTheYearEndFigures()
        {
            Fc.MessageManager.AnswerHook = s => s.Button.Count > 0 ? s.Button[0] : "OK";
            try
            {
                var f = NewCompany();
                var d = Data(f);
                var t = Open<Table_TMESAI>(f, "TMESAI");
                t.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 0;
                Enter(t, "KOBETU_D_1_C141", "5000000");
                Enter(t, "KOBETU_D_1_C161", "700000");
                Enter(t, "KOBETU_D_1_C231", "130000");
                var k5 = d.T.Tables["KOBETU5"].Rows[0];
                Assert.Equal(5000000m, (decimal)k5["C1005"]);

                var k = Open<Table_KOBETU>(f, "KOBETU");
                foreach (UltraTab tab in k.ultraTabControl1.Tabs)
                {
                    tab.Selected = true;
                    Application.DoEvents();
                }
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.年末調整.ToString()].Selected = true;
                Assert.True(k.MoveFieldNo("KOBETU_D_5_C1023"));
                Assert.Equal(3560000m, (decimal)k5["C1007"]);
                Assert.Equal(123000m, (decimal)k5["C1023"]);
                Assert.Equal(7000m, (decimal)k5["C1024"]);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>扶養控除等: the 特定親族 reason is refused without a birth date, and when it contradicts the age.</summary>
        [Fact]
        public void DependantReasonIsRefused()
        {
            string shown = null;
            Fc.MessageManager.AnswerHook = s => { shown = s.ID; return s.Button.Count > 0 ? s.Button[0] : "OK"; };
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                var k2 = Data(f).T.Tables["KOBETU2"].Rows[0];
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                Enter(k, "KOBETU_D_2_C1539", "留学");
                Assert.Equal("HOTEI175", shown);
                Assert.Equal("", k2["C1539"].ToString());

                k2["C441"] = "1"; k2["C440"] = 45;
                shown = null;
                Enter(k, "KOBETU_D_2_C1539", "30歳未満又は70歳以上");
                Assert.Equal("HOTEI160", shown);
                Assert.Equal("", k2["C1539"].ToString());
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }
    }
}
