using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;
using Win = Hotei.Tests.Main.MainWindowTests;

namespace Hotei.Tests.Entry
{
    /// <summary>個別入力・給与賞与の明細・月別の入力画面, opened through the main window as the menu opens them.</summary>
    public class EntryScreenTests
    {
        internal static DataManager Data(FormMain f) =>
            (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        /// <summary>新規作成 and one employee (山田) or the ones named, the employees' rows made by the program's calculation.</summary>
        internal static FormMain NewCompany(params string[] names)
        {
            var f = Win.Window();
            Win.Tool(f, f.Toolbars.Tools["新規作成"]);
            var d = Data(f);
            d["X_NENBUN"].I = 7;
            if (names.Length == 0) names = new[] { "山田　太郎" };
            for (int i = 0; i < names.Length; i++)
            {
                DataRow s = d.T.Tables["KSYAIN1"].NewRow();
                s["VIEWIDX"] = i + 1; s["C1"] = i + 1; s["C14"] = names[i];
                d.T.Tables["KSYAIN1"].Rows.Add(s);
            }
            d.InvokeEvent = false;                         // as FormMain.AfterExecuteProcess runs it
            CalculateMain.AllExecute(d, EventArgs.Empty);
            d.InvokeEvent = true;
            return f;
        }

        internal static T Open<T>(FormMain f, string id) where T : FormMDIBase
        {
            f.MDIFormShow(id, "NENTYO", id);
            return Assert.IsType<T>(f.ActiveMdiChild);
        }

        /// <summary>Answers each message as the user would (No to "save the data?"), and notes its ID.</summary>
        internal static void Answer(List<string> shown)
        {
            Fc.MessageManager.AnswerHook = s => { shown.Add(s.ID); return s.Button.Contains("No") ? "No" : s.Button.Count > 0 ? s.Button[0] : "OK"; };
        }

        /// <summary>The value the screen shows in a cell.</summary>
        static decimal Shown(FormMDIBase m, string field)
        {
            Assert.True(m.MoveFieldNo(field), field);
            return decimal.Parse(((Control)m.Row.Editor).Text.Replace(",", ""));
        }

        /// <summary>The caption the screen shows just left of a cell, on its line.</summary>
        static string Caption(FormMDIBase m, string field)
        {
            Cell c = m.GetCell(field);
            Row r = m.RowList.First(x => x.Cells.Contains(c));
            return r.FixedCells.Single(x => x.Location.Y == c.Location.Y && x.Location.X + x.Size.Width + 1 == c.Location.X).Text;
        }

        internal static void Enter(FormMDIBase m, string field, string text)
        {
            Assert.True(m.MoveFieldNo(field), field);
            var editor = (Control)m.Row.Editor;
            editor.Text = text;
            ((IInputCompo)editor).LeaveCell();
        }

        [Fact]
        public void MonthlyDetailEntryAndPreviousMonthCopy()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var m = Open<Table_KMESAI>(f, "KMESAI");
                var row = Data(f).T.Tables["KMESAI1"].Rows[0];
                m.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 0;
                Enter(m, "KMESAI_D_1_C1301", "350000");
                Assert.Equal(350000m, (decimal)row["C1301"]);
                Assert.Equal(350000m, Data(f)["KMESAI_T_1_1_1"].C);      // footer total of January

                row["C1401"] = 360000m;                                     // 2月 as read from a file
                m.toolBarDataSelect41.buttonNextMonth.PerformClick();       // from 1月's open cell
                Assert.Equal(360000m, (decimal)row["C1401"]);
                // what 前月複写 does once its dialog (FormCopyLastMonth1) is confirmed with every item checked
                typeof(Table_KMESAI).GetMethod("Copy", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m, new object[] { new[] { true, true, true, true, true, true, true, true, true, true, true } });
                Assert.Equal(350000m, (decimal)row["C1401"]);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// A month's pay entered on 月別 (TMESAI) changes the figures the 年末調整 and 源泉徴収票 tabs of 個別入力 show
        /// (hand figures as in YearEndCalculationTests); a 勤労学生 whose income is now over the limit is refused (HOTEI192).
        /// Every tab of 個別入力 opens.
        /// </summary>
        [Fact]
        public void MonthlyPayChangesTheYearEndFigures()
        {
            var shown = new List<string>();
            Answer(shown);
            try
            {
                var f = NewCompany();
                var d = Data(f);
                var k2 = d.T.Tables["KOBETU2"].Rows[0];
                k2["C416"] = 1;                                           // 勤労学生
                var t = Open<Table_TMESAI>(f, "TMESAI");
                t.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 0;
                Enter(t, "KOBETU_D_1_C141", "5000000");
                Enter(t, "KOBETU_D_1_C161", "700000");
                Enter(t, "KOBETU_D_1_C231", "130000");
                Assert.Contains("HOTEI192", shown);
                Assert.Equal(0, Convert.ToInt32(k2["C416"]));

                var k = Open<Table_KOBETU>(f, "KOBETU");
                foreach (UltraTab tab in k.ultraTabControl1.Tabs)
                {
                    tab.Selected = true;
                    Application.DoEvents();
                }
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.年末調整.ToString()].Selected = true;
                Assert.Equal(3560000m, (decimal)d.T.Tables["KOBETU5"].Rows[0]["C1007"]);   // a calculated-only cell
                Assert.Equal(123000m, Shown(k, "KOBETU_D_5_C1023"));
                Assert.Equal(7000m, Shown(k, "KOBETU_D_5_C1024"));
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.源泉徴収票_新規.ToString()].Selected = true;
                Assert.Equal(5000000m, Shown(k, "KOBETU_D_6_C1066"));
                Assert.Equal(123000m, Shown(k, "KOBETU_D_6_C1070"));
                Assert.Equal(700000m, Shown(k, "KOBETU_D_6_C1088"));                 // 社会保険料等の金額
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>On 月別 (TMESAI) a bonus's 税率等 takes the rate typed in; a salary month's 税率等 is not typed in.</summary>
        [Fact]
        public void BonusTaxRateIsTypedOnTheMonthlyScreen()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var t = Open<Table_TMESAI>(f, "TMESAI");
                t.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 13;     // 賞与１回目
                Enter(t, "KOBETU_D_1_C251", "10.21");
                Assert.Equal(10.21m, (decimal)Data(f).T.Tables["KOBETU1"].Rows[0]["C251"]);
                t.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 0;      // 1月
                Assert.False(t.MoveFieldNo("KOBETU_D_1_C2"));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>個別入力 on a new data set with no employees opens empty (every tab's records none) and asks nothing.</summary>
        [Fact]
        public void WithNoEmployeesTheEntryScreenOpensEmpty()
        {
            var shown = new List<string>();
            Answer(shown);
            try
            {
                var f = Win.Window();
                Win.Tool(f, f.Toolbars.Tools["新規作成"]);
                var k = Open<Table_KOBETU>(f, "KOBETU");
                Application.DoEvents();
                Assert.Contains(k.RowList, r => r.DataRows != null);     // the tabs' records were looked up: none
                Assert.All(k.RowList, r => Assert.Empty(r.DataRows ?? new DataRow[0]));
                Assert.Empty(shown);
                Assert.False(Data(f).Modified);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 扶養控除等: the birth date entered on the screen gives the dependant's age (45), and a 特定親族 reason that
        /// contradicts it is refused with the program's message (HOTEI160). After a refusal the program keeps the focus
        /// on the refused cell, so one refusal a screen.
        /// </summary>
        [Fact]
        public void DependantReasonContradictingTheBirthDateIsRefused()
        {
            var shown = new List<string>();
            Answer(shown);
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                var k2 = Data(f).T.Tables["KOBETU2"].Rows[0];
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                // 扶養親族 1: 昭和55年6月1日生まれ, 45 歳 (令和7年末)
                Enter(k, "KOBETU_D_2_C441", "○");
                Enter(k, "KOBETU_D_2_C1980", "昭");
                Enter(k, "KOBETU_D_2_C1981", "55");
                Enter(k, "KOBETU_D_2_C445", "6");
                Enter(k, "KOBETU_D_2_C446", "1");
                Assert.Equal(45, Convert.ToInt32(k2["C440"]));
                Enter(k, "KOBETU_D_2_C1539", "30歳未満又は70歳以上");
                Assert.Equal("HOTEI160", shown[shown.Count - 1]);
                Assert.Equal("", k2["C1539"].ToString());
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 扶養控除等: a dependant born 平成17年5月1日 (20 歳, 特定扶養) shows its 扶養区分 in the grid and 630,000 as
        /// 扶養控除額 above it; 区分 offers 同居, and 控除対象外 chosen from 対象's list takes the deduction away;
        /// 保険料控除 has a cell for the second policy's company (C811).
        /// </summary>
        [Fact]
        public void DependantsTabShowsCategoryAndDeduction()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                Enter(k, "KOBETU_D_2_C441", "Yamada Jiro");
                Enter(k, "KOBETU_D_2_C442", "子");
                Enter(k, "KOBETU_D_2_C1980", "平");
                Enter(k, "KOBETU_D_2_C1981", "17");
                Enter(k, "KOBETU_D_2_C445", "5");
                Enter(k, "KOBETU_D_2_C446", "1");
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C449"));
                Assert.Equal("特定扶養", ((Control)k.Row.Editor).Text);
                Assert.NotNull(k.GetCell("KOBETU_D_2_C638"));                  // 扶養控除額 (calculated only)
                Assert.Equal(630000m, (decimal)Data(f).T.Tables["KOBETU2"].Rows[0]["C638"]);
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C448"));
                Assert.Equal(new[] { "", "同居" }, ((ComboBox)k.Row.Editor).Items.Cast<string>());
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C1537"));
                var target = (ComboBox)k.Row.Editor;
                target.SelectedIndex = target.Items.IndexOf("控除対象外");
                ((IInputCompo)target).LeaveCell();
                Assert.Equal(0m, (decimal)Data(f).T.Tables["KOBETU2"].Rows[0]["C638"]);
                Assert.NotNull(k.GetCell("KOBETU_D_4_C811"));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>A spouse typed on 扶養控除等 (昭和55年生まれ), with その他所得 500,000 typed on 基礎控除・配偶者控除等.</summary>
        internal static void TypeSpouse(Table_KOBETU k)
        {
            k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
            Enter(k, "KOBETU_D_2_C421", "YAMADA HANAKO");
            Enter(k, "KOBETU_D_2_C1960", "昭");
            Enter(k, "KOBETU_D_2_C1961", "55");
            k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.基礎控除_配偶者控除等.ToString()].Selected = true;
            Enter(k, "KOBETU_D_8_C1924", "500000");
        }

        /// <summary>扶養控除等: the spouse's name (C421, as the calculation and the import use it) stands under 氏名, 控除対象 over C429.</summary>
        [Fact]
        public void SpouseNameStandsUnderItsCaption()
        {
            Answer(new List<string>());
            try
            {
                var k = Open<Table_KOBETU>(NewCompany(), "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                Enter(k, "KOBETU_D_2_C421", "YAMADA HANAKO");
                Assert.Equal("氏名", Caption(k, "KOBETU_D_2_C421"));
                Assert.Equal("控除対象", Caption(k, "KOBETU_D_2_C429"));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 基礎控除・配偶者控除等: a spouse (typed on 扶養控除等) with その他所得 500,000 typed on the tab gets 区分Ⅰ Ａ, 区分Ⅱ ② and
        /// 配偶者控除額 380,000, the figure 年末調整 shows.
        /// </summary>
        [Fact]
        public void SpouseDeductionTabShowsTheYearEndFigure()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                TypeSpouse(k);
                DataRow k8 = Data(f).T.Tables["KOBETU8"].Rows[0];                 // calculated-only cells
                Assert.Equal(new object[] { 500000m, "Ａ", "②", 380000 }, new[] { "C1925", "C1911", "C1930", "C1931" }.Select(c => k8[c]));
                Assert.Equal("配偶者控除額", Caption(k, "KOBETU_D_8_C1931"));
                Assert.Equal(380000m, (decimal)Data(f).T.Tables["KOBETU5"].Rows[0]["C1014"]);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>源泉徴収票: the spouse's deduction (C1076), total income (C1092) and the 国民年金 premium (C1118) stand under their captions.</summary>
        [Fact]
        public void WithholdingSlipTabShowsTheSpouseAndPensionFigures()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.給料_手当等.ToString()].Selected = true;
                Enter(k, "KOBETU_D_1_C141", "3600000");
                TypeSpouse(k);
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.保険料控除申告書.ToString()].Selected = true;
                Enter(k, "KOBETU_D_4_C905", "200000");
                Assert.True(k.MoveFieldNo("KOBETU_D_4_C906"));
                ((CheckBox)k.Row.Editor).Checked = true;                            // its 国民年金保険料等 box
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.源泉徴収票_新規.ToString()].Selected = true;
                Assert.Equal(380000m, Shown(k, "KOBETU_D_6_C1076"));
                Assert.Equal("配偶者（特別）控除の額", Caption(k, "KOBETU_D_6_C1076"));
                Assert.Equal(500000m, Shown(k, "KOBETU_D_6_C1092"));
                Assert.Equal("配偶者の合計所得", Caption(k, "KOBETU_D_6_C1092"));
                Assert.Equal(200000m, Shown(k, "KOBETU_D_6_C1118"));
                Assert.Equal("国民年金保険料等の金額", Caption(k, "KOBETU_D_6_C1118"));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>源泉徴収票: a 特定扶養 child and a 同居老親等 father typed on 扶養控除等 are counted under 特定扶養, 老人扶養 and うち老親等.</summary>
        [Fact]
        public void WithholdingSlipTabCountsTheDependants()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                foreach (var (b, name, era, year) in new[] { (441, "Yamada Jiro", "平", "17"), (461, "Yamada Ichiro", "昭", "20") })
                {
                    Enter(k, "KOBETU_D_2_C" + b, name);
                    Enter(k, "KOBETU_D_2_C" + (b + 1539), era);
                    Enter(k, "KOBETU_D_2_C" + (b + 1540), year);
                }
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C468"));                    // the father lives with the employee
                var together = (ComboBox)k.Row.Editor;
                together.SelectedIndex = together.Items.IndexOf("同居");
                ((IInputCompo)together).LeaveCell();
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.源泉徴収票_新規.ToString()].Selected = true;
                Assert.Equal(1m, Shown(k, "KOBETU_D_6_C1077"));
                Assert.Equal("特定扶養", Caption(k, "KOBETU_D_6_C1077"));
                Assert.Equal(1m, Shown(k, "KOBETU_D_6_C1080"));
                Assert.Equal("老人扶養", Caption(k, "KOBETU_D_6_C1080"));
                Assert.Equal(1m, Shown(k, "KOBETU_D_6_C1079"));
                Assert.Equal("うち老親等", Caption(k, "KOBETU_D_6_C1079"));
                Assert.Equal("従人", Caption(k, "KOBETU_D_6_C1078"));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 扶養控除等: the employee's own marks are ticked under their captions; 障害者 clears 特別障害者 (the pair Global.asax makes),
        /// and 障害者 270,000 + ひとり親 350,000 + 勤労学生 270,000 reach 年末調整, their ○ the 源泉徴収票 tab.
        /// </summary>
        [Fact]
        public void OwnMarksGiveTheirDeductionsAndSlipMarks()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                foreach (var (c, caption) in new[] { ("C410", "特別障害者"), ("C409", "本人：障害者"), ("C728", "ひとり親"), ("C416", "勤労学生") })
                {
                    Assert.Equal(caption, Caption(k, "KOBETU_D_2_" + c));
                    Assert.True(k.MoveFieldNo("KOBETU_D_2_" + c));
                    ((CheckBox)k.Row.Editor).Checked = true;
                }
                Assert.Equal("世帯主氏名", Caption(k, "KOBETU_D_2_C407"));
                Assert.Equal("無", Caption(k, "KOBETU_D_2_C721"));
                Assert.Equal(0, Convert.ToInt32(Data(f).T.Tables["KOBETU2"].Rows[0]["C410"]));
                Assert.Equal("扶養控除額及び障害者等の控除額", Caption(k, "KOBETU_D_5_C1015"));
                Assert.Equal(890000m, (decimal)Data(f).T.Tables["KOBETU5"].Rows[0]["C1015"]);
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.源泉徴収票_新規.ToString()].Selected = true;
                Assert.Equal(new[] { "", "○", "", "○", "○" }, new[] { "C1097", "C1098", "C1099", "C1312", "C1102" }.Select(c =>
                    k.MoveFieldNo("KOBETU_D_6_" + c) ? ((Control)k.Row.Editor).Text : null));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 扶養控除等: 障害者控除額 (calculated, attribute 4), reached by Down from 本人の合計所得金額, typed over as 100,000 with 障害者
        /// ticked stays (attribute 3, 上書き) and is 年末調整's 扶養控除額及び障害者等の控除額; 勤労学生控除額 and 配偶者の合計所得 take input too.
        /// </summary>
        [Fact]
        public void TypedOverCalculatedDisabilityDeductionStaysAndCounts()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C409"));
                ((CheckBox)k.Row.Editor).Checked = true;
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C724"));
                k.Row.ProcessMoveKey(new KeyEventArgs(Keys.Down));
                Assert.Equal("KOBETU_D_2_C411", k.Row.ActiveCell.FieldName);
                ((Control)k.Row.Editor).Text = "100000";
                ((IInputCompo)k.Row.Editor).LeaveCell();
                DataRow k2 = Data(f).T.Tables["KOBETU2"].Rows[0];
                Assert.Equal(new object[] { 100000, (byte)3 }, new[] { k2["C411"], k2["A_C411"] });
                Assert.Equal(100000m, (decimal)Data(f).T.Tables["KOBETU5"].Rows[0]["C1015"]);
                Assert.All(new[] { "KOBETU_D_2_C417", "KOBETU_D_8_C1925" }, c => Assert.True(k.GetCell(c).IsInputCell, c));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>源泉徴収票: C1062 is 税務署提出, 提出する (0) counting the employee in the 合計表's 源泉徴収票 提出分.</summary>
        [Fact]
        public void WithholdingSlipTabOffersTheTaxOfficeSubmission()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                Enter(k, "KOBETU_D_1_C141", "3600000");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.源泉徴収票_新規.ToString()].Selected = true;
                Assert.Equal("税務署提出", Caption(k, "KOBETU_D_6_C1062"));
                Assert.True(k.MoveFieldNo("KOBETU_D_6_C1062"));
                var submit = (laRadioGroup)k.Row.Editor;
                Assert.Equal(new[] { "提出する", "提出しない" }, new[] { submit.RadioButton[0].Text, submit.RadioButton[1].Text });
                submit.RadioButton[0].Checked = true;
                ((IInputCompo)submit).LeaveCell();
                Assert.Equal(1m, Data(f)["GHOTEI_T_2_1_7"].C);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 扶養控除等: every column of a dependant's row (HoteiUtility.GetRowFieldNoKOBETU2/2D) but the My Number IDs has a cell; a
        /// dependant living apart gets the address typed, the spouse too, and 非居住者 ○ chosen counts on the 源泉徴収票 tab.
        /// </summary>
        [Fact]
        public void DependantRowColumnsHaveCellsAndTheNonResidentMarkCounts()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                var myNumber = new[] { "C1522", "C1524", "C1525", "C1526", "C1528", "C1762" };
                Assert.All(HoteiUtility.GetRowFieldNoKOBETU2(0).Concat(HoteiUtility.GetRowFieldNoKOBETU2D(0)).Where(c => !myNumber.Any(c.EndsWith)),
                    c => Assert.NotNull(k.GetCell(c)));
                Enter(k, "KOBETU_D_2_C421", "YAMADA HANAKO");
                Enter(k, "KOBETU_D_2_C433", "Osaka");
                Enter(k, "KOBETU_D_2_C441", "Yamada Jiro");
                Enter(k, "KOBETU_D_2_C1980", "平");
                Enter(k, "KOBETU_D_2_C1981", "17");
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C448"));                    // 同居 (the default) cleared: the address is typed
                var together = (ComboBox)k.Row.Editor;
                together.SelectedIndex = together.Items.IndexOf("");
                ((IInputCompo)together).LeaveCell();
                Enter(k, "KOBETU_D_2_C453", "London");
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C1520"));
                var mark = (ComboBox)k.Row.Editor;
                mark.SelectedIndex = mark.Items.IndexOf("○");
                ((IInputCompo)mark).LeaveCell();
                DataRow k2 = Data(f).T.Tables["KOBETU2"].Rows[0];
                Assert.Equal(new object[] { "Osaka", "London" }, new[] { k2["C433"], k2["C453"] });
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.源泉徴収票_新規.ToString()].Selected = true;
                Assert.Equal(1m, Shown(k, "KOBETU_D_6_C1264"));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 保険料控除申告書: the C906 check box (the 国民年金 flag the import sets) is captioned so; the 旧長期 choice is typed in C877,
        /// which makes its 30,000 a 旧長期損害保険料 (地震保険料の控除額 15,000).
        /// </summary>
        [Fact]
        public void InsuranceTabCaptionsThePensionFlagAndTakesTheOldLongTermChoice()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.保険料控除申告書.ToString()].Selected = true;
                Assert.Equal("国民年金保険料等", Caption(k, "KOBETU_D_4_C906"));
                Enter(k, "KOBETU_D_4_C877", "旧長期");
                Enter(k, "KOBETU_D_4_C878", "30000");
                Assert.Equal(15000m, Convert.ToDecimal(Data(f).T.Tables["KOBETU4"].Rows[0]["C895"]));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 保険料控除申告書: the second 一般の生命保険料 policy's premium C817 stands under 支払保険料 on the line 2件目; two 新 policies
        /// of 30,000 and 40,000 make 生命保険料の控除額 37,500 (70,000 × 1/4 + 20,000).
        /// </summary>
        [Fact]
        public void InsuranceTabCaptionsTheSecondPolicyAndCountsItsPremium()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.保険料控除申告書.ToString()].Selected = true;
                Cell c = k.GetCell("KOBETU_D_4_C817");
                var fixedCells = k.RowList.First(x => x.Cells.Contains(c)).FixedCells;
                Assert.Equal("支払保険料", fixedCells.Where(x => x.Location.X == c.Location.X && x.Location.Y < c.Location.Y).OrderBy(x => x.Location.Y).Last().Text);
                Assert.Contains(fixedCells, x => x.Location.Y == c.Location.Y && x.Text == "2件目");
                Enter(k, "KOBETU_D_4_C808", "新");
                Enter(k, "KOBETU_D_4_C807", "30000");
                Enter(k, "KOBETU_D_4_C818", "新");
                Enter(k, "KOBETU_D_4_C817", "40000");
                Assert.Equal(37500m, Convert.ToDecimal(Data(f).T.Tables["KOBETU4"].Rows[0]["C980"]));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>A 年分 8 employee with a spouse and three children (平成17, 20, 25年生まれ) typed on 扶養控除等.</summary>
        static Table_KOBETU Family(FormMain f)
        {
            Data(f)["X_NENBUN"].I = 8;
            var k = Open<Table_KOBETU>(f, "KOBETU");
            k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等_年分8.ToString()].Selected = true;
            foreach (var (b, name, era, year) in new[] { (421, "YAMADA HANAKO", "昭", "55"), (441, "Yamada Jiro", "平", "17"), (461, "Yamada Saburo", "平", "20"), (481, "Yamada Shiro", "平", "25") })
            {
                Enter(k, "KOBETU_D_2_C" + b, name);
                Enter(k, "KOBETU_D_2_C" + (b + 1), b == 421 ? "妻" : "子");
                Enter(k, "KOBETU_D_2_C" + (b + 1539), era);
                Enter(k, "KOBETU_D_2_C" + (b + 1540), year);
            }
            return k;
        }

        /// <summary>
        /// 扶養親族の所得等 (年分 8): 氏名 lists the spouse and the dependants and stores the chosen one's key (C1920), typing changes
        /// nothing; the chosen one's 続柄 and 生年月日 fill the row and the 所得 typed for him puts him in the slip's 摘要 as (退);
        /// 直接入力 makes the cell a text box for the name (C1902), 入力 the drop-down again.
        /// </summary>
        [Fact]
        public void IncomeOfDependantsChoosesTheFamilyMember()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Family(f);
                DataRow k2 = Data(f).T.Tables["KOBETU2"].Rows[0];
                ((TabControl)k.Controls.Find("tabControl2_2", true)[0]).SelectedIndex = 1;      // 扶養親族の所得等
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C1920"));
                var name = (ComboBox)k.Row.Editor;
                Assert.Equal(new[] { "", "YAMADA HANAKO", "Yamada Jiro", "Yamada Saburo", "Yamada Shiro" }, name.Items.Cast<string>());
                name.SelectedIndex = 3;
                ((IInputCompo)name).LeaveCell();
                Enter(k, "KOBETU_D_2_C1920", "1");
                Assert.Equal(new object[] { "KOBETU_D_2_C461", "Yamada Saburo", "子", "平", 20 }, new[] { "C1920", "C1902", "C1903", "C2271", "C2272" }.Select(c => k2[c]));
                Enter(k, "KOBETU_D_2_C1913", "500000");
                Assert.StartsWith("(退)Yamada Saburo 扶養親族 平成20年", (string)Data(f).T.Tables["KOBETU6"].Rows[0]["C1317"]);
                foreach (var (way, editor) in new[] { (1, typeof(laTextBox)), (0, typeof(laComboBox)) })
                {
                    Assert.True(k.MoveFieldNo("KOBETU_D_2_C1900"));
                    ((laRadioGroup)k.Row.Editor).RadioButton[way].Checked = true;
                    Assert.IsType(editor, k.MoveFieldNo(way == 1 ? "KOBETU_D_2_C1902" : "KOBETU_D_2_C1920") ? k.Row.Editor : null);
                }
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 所得金額調整控除 (年分 8): with 扶養親族が23歳未満 ○, 扶養親族等の選択 lists the three children (GetKazokuList) and the chosen
        /// one's key, name, 続柄 and 生年月日 reach KOBETU8.
        /// </summary>
        [Fact]
        public void IncomeAdjustmentChoosesTheFamilyMember()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Family(f);
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.基礎控除_配偶者控除等_年分8.ToString()].Selected = true;
                Enter(k, "KOBETU_D_8_C1937", "○");
                Assert.True(k.MoveFieldNo("KOBETU_D_8_C1950"));
                var who = (ComboBox)k.Row.Editor;
                Assert.Equal(new[] { "", "Yamada Jiro", "Yamada Saburo", "Yamada Shiro" }, who.Items.Cast<string>());
                who.SelectedIndex = 3;
                ((IInputCompo)who).LeaveCell();
                DataRow k8 = Data(f).T.Tables["KOBETU8"].Rows[0];
                Assert.Equal(new object[] { "KOBETU_D_2_C481", "Yamada Shiro", "子", "平", 25 }, new[] { "C1950", "C1940", "C1946", "C1942", "C1943" }.Select(c => k8[c]));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>行の削除 with the cursor on the second of three dependants removes that line; the third moves up.</summary>
        [Fact]
        public void DeletingADependantLineMovesTheLinesBelowUp()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                k.ultraTabControl1.Tabs[Table_KOBETU.KobetuTabKey.扶養控除等.ToString()].Selected = true;
                Enter(k, "KOBETU_D_2_C441", "A");
                Enter(k, "KOBETU_D_2_C461", "B");
                Enter(k, "KOBETU_D_2_C481", "C");
                Assert.True(k.MoveFieldNo("KOBETU_D_2_C461"));
                Win.Tool(f, f.Toolbars.Tools["行の削除"]);
                DataTable t = Data(f).T.Tables["KOBETU2"];
                Assert.Equal(1, t.Select("").Length);
                Assert.Equal(new object[] { "A", "C", "" }, new object[] { t.Rows[0]["C441"], t.Rows[0]["C461"], t.Rows[0]["C481"] });
                Assert.Equal("C", ((Control)k.Row.Editor).Text);                    // the cursor's cell shows the moved-up line
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>給与所得: a bonus (賞与1 総支給) entered on 個別入力 reaches the data; its pay-date check reads C114 as int.</summary>
        [Fact]
        public void BonusEnteredOnTheIncomeTab()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                Enter(k, "KOBETU_D_1_C155", "300000");
                Assert.Equal(300000m, (decimal)Data(f).T.Tables["KOBETU1"].Rows[0]["C155"]);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>前職分: 前職の支払者名称 and 退職年月日 (令和) typed on 給料・手当等 make the 源泉徴収票's 摘要 line 「名称　令和…退職」.</summary>
        [Fact]
        public void PreviousPayerAndRetirementDateReachTheRemarks()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany();
                var k = Open<Table_KOBETU>(f, "KOBETU");
                foreach (var (c, v) in new[] { ("C326", "600000"), ("C322", "ZENSYOKU SHOJI"), ("C323", "6"), ("C324", "3"), ("C325", "31") })
                    Enter(k, "KOBETU_D_1_" + c, v);
                Assert.Equal("ZENSYOKU SHOJI　令和 6年 3月31日退職", (string)Data(f).T.Tables["KOBETU6"].Rows[0]["C1121"]);
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        /// <summary>
        /// 給与・賞与の明細 and 月別の源泉徴収簿 open from the menu; January pay typed on 給与・賞与の明細 for two employees
        /// is 所得税徴収高計算書(一般)'s January line (人員 2, 支給額 650,000, 税額 15,000).
        /// </summary>
        [Fact]
        public void PayStatementsOpenFromTheMenuAndReachThePaymentSlip()
        {
            Answer(new List<string>());
            try
            {
                var f = NewCompany("山田　太郎", "佐藤　花子");
                Func<string, ToolBase> menu = id => f.Toolbars.Tools.Cast<ToolBase>().First(t => (t.Tag as string[])?[0] == id);
                Win.Tool(f, menu("TMESAI"));
                Assert.IsType<Table_TMESAI>(f.ActiveMdiChild);
                Win.Tool(f, menu("KMESAI"));
                var m = Assert.IsType<Table_KMESAI>(f.ActiveMdiChild);
                m.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 0;
                foreach (string[] pay in new[] { new[] { "0", "350000", "9000" }, new[] { "1", "300000", "6000" } })
                {
                    Assert.True(m.MoveFieldNo("KMESAI_D_1_C1301", int.Parse(pay[0])));
                    Enter(m, "KMESAI_D_1_C1301", pay[1]);
                    Enter(m, "KMESAI_D_1_C1311", pay[2]);
                }
                var d = Data(f);
                Assert.Equal(new decimal[] { 2, 650000, 15000 }, new[] { "NSYKEI_T_1_3_1", "NSYKEI_T_1_4_1", "NSYKEI_T_1_5_1" }.Select(k => d[k].C));
            }
            finally { Fc.MessageManager.AnswerHook = null; }
        }
    }
}
