/*
 * Screen tests for the statutory report program: each test starts the main window through Run,
 * makes new data, opens entry screens by id and kind, and types into cells as a user would. It
 * then checks the DataManager's tables and named cells, the text the screens show, or print
 * previews. The helpers Data, NewData, Open, Enter, Shown, Choose and Previous are also used by
 * other test classes. Run clears the message answer hook when it ends, so a hook set by one test
 * does not answer dialogs in the next. Summary screens are opened after the slips are entered, so
 * their figures are computed before the asserts read them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hotei.Tests.Main;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.Reports
{
    /// <summary>法定調書の画面: 新規データに受給者を登録し、帳票の画面で入力して、合計表の画面で集計を見る。</summary>
    public class ReportScreenTests
    {
        /// <summary>
        /// Reads the non-public _dataManager field of FormMainBase by reflection. It is read on
        /// each call rather than kept, so callers get whatever instance the form holds at that
        /// moment.
        /// </summary>
        internal static DataManager Data(FormMain f) =>
            (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        /// <summary>新規作成（前のデータは保存しない）。画面はすべて閉じる。</summary>
        internal static DataManager NewData(FormMain f, bool teisei = false)
        {
            // With more than one button the hook answers with the second one, otherwise with "OK".
            // It stays set until Run ends, so later dialogs in the same test are answered the same
            // way unless the test replaces the hook.
            Fc.MessageManager.AnswerHook = s => s.Button.Count > 1 ? s.Button[1] : "OK";
            // Marks the current data as unchanged before the new-data tool runs.
            Data(f).Modified = false;
            MainWindowTests.Tool(f, f.Toolbars.Tools["新規作成"]);
            // Read again after 新規作成 rather than reusing the value from before the tool ran.
            DataManager d = Data(f);
            // Setting KKIHON_T_1_1_7 to 1 makes correction data; with it, Open returns the
            // Table_*_1 screens checked in CorrectionFilingOpensTheCorrectionScreens.
            if (teisei) d["KKIHON_T_1_1_7"].I = 1;
            return d;
        }

        internal static FormMDIBase Open(FormMain f, string id, string kubun)
        {
            // The child form is looked up by the name id + "_" + kind, for example "GHOTEI_GOKEI";
            // the assert fails the test if no such screen opened.
            f.MDIFormShow(id, kubun, id);
            var m = (FormMDIBase)f.SearchChildForm(id + "_" + kubun);
            Assert.NotNull(m);
            return m;
        }

        /// <summary>画面の項目に入力する（利用者がセルに打って離れるのと同じ）</summary>
        internal static void Enter(FormMDIBase m, string fno, string value)
        {
            // MoveFieldNo returns false when the screen has no such field, and the field number
            // then becomes the failure message.
            Assert.True(m.MoveFieldNo(fno), fno);
            Control ed = m.Row.Editor;
            var cb = ed as laComboBox;
            // In a combo box, an exact list match selects that item, as with "２ 弁護士・税理士等". For any
            // other editor, or for text that is not in the list, the text is typed instead.
            int i = cb == null ? -1 : cb.FindStringExact(value);
            if (i >= 0) cb.SelectedIndex = i; else ed.Text = value;
            ((IInputCompo)ed).LeaveCell();
        }

        /// <summary>画面の項目に表示されている文字</summary>
        internal static string Shown(FormMDIBase m, string fno)
        {
            Assert.True(m.MoveFieldNo(fno), fno);
            // Commas are removed so that a displayed "300,000" compares equal to "300000".
            return m.Row.Editor.Text.Replace(",", "");
        }

        /// <summary>
        /// An empty cell counts as 0. Any other text must parse as a decimal, otherwise Parse
        /// throws.
        /// </summary>
        static decimal Amount(string shown) => shown == "" ? 0m : decimal.Parse(shown);

        internal static T Run<T>(Func<FormMain, T> job)
        {
            // The job's result is passed through. The finally block clears the hook even when an
            // assertion inside the job throws.
            var f = MainWindowTests.Window();
            try { return job(f); }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        [Fact]
        public void FeePaymentIsEnteredAndTotalledOnTheSummaryScreen()
        {
            Run(f =>
            {
                var d = NewData(f);
                var kj = Open(f, "KJUKYU", "KIHON");
                // C11 is the recipient number and C15 the name; the fee slip later picks up this
                // recipient.
                Enter(kj, "KJUKYU_D_1_C11", "101");
                Enter(kj, "KJUKYU_D_1_C15", "税理　一郎");
                var h = Open(f, "HOUSYU", "TYOSYO");
                // Without correction data, the fee slip opens as the _0 screen.
                Assert.IsType<Table_HOUSYU_0>(h);
                Enter(h, "HOUSYU_D_1_C111", "２ 弁護士・税理士等");
                Enter(h, "HOUSYU_D_1_C112", "税理士報酬");
                Enter(h, "HOUSYU_D_1_C115", "300000");
                Enter(h, "HOUSYU_D_1_C117", "30630");
                // 支払調書の提出（C103）を「0：提出する」に：合計表の「うち支払調書を提出するもの」（列 10）に入る
                Assert.True(h.MoveFieldNo("HOUSYU_D_1_C103"));
                ((laRadioGroup)h.Row.Editor).RadioButton[0].Checked = true;
                ((IInputCompo)h.Row.Editor).LeaveCell();
                // Rows are ordered by VIEWIDX, so index 0 is the first row on the screen, the one
                // just typed into.
                DataRow r = d.T.Tables["HOUSYU1"].Select("", "VIEWIDX")[0];
                Assert.Equal("税理士報酬", r["C112"]);
                Assert.Equal(300000m, r["C115"]);
                Assert.Equal("300000", Shown(h, "HOUSYU_D_1_C115"));
                var g = Open(f, "GHOTEI", "GOKEI");
                // 合計表の画面は、計算（CalculateGHOTEI1）が区分「２ 弁護士・税理士等」に集計した値を見せる
                Assert.Equal(300000m, d["GHOTEI_T_4_3_2"].C);
                Assert.Equal("300000", Shown(g, "GHOTEI_T_4_3_2"));
                // The data cell and the screen must agree; because Amount maps an empty cell to 0,
                // an empty screen cell passes only if the data holds 0.
                Assert.Equal(d["GHOTEI_T_4_4_2"].C, Amount(Shown(g, "GHOTEI_T_4_4_2")));
                // Column 10 is the filed part: 1 person and 300,000, because C103 was set to
                // filed.
                Assert.Equal(new[] { 1m, 300000m }, new[] { d["GHOTEI_T_4_1_10"].C, d["GHOTEI_T_4_3_10"].C });
                return 0;
            });
        }

        /// <summary>基本情報で支払毎入力を「0：行う」にすると、報酬の支払調書から支払毎入力を開け、そこに入れた支払が支払調書・合計表・納付書の集計に届く。</summary>
        [Fact]
        public void PaymentEntryIsSwitchedOnInBasicInformation()
        {
            Run(f =>
            {
                var d = NewData(f);
                var k = Open(f, "KKIHON", "KIHON");
                // Radio 0 on KKIHON_T_1_1_5 switches per-payment entry on; the assert on the next
                // line confirms the stored value is 0.
                Assert.True(k.MoveFieldNo("KKIHON_T_1_1_5"));
                ((laRadioGroup)k.Row.Editor).RadioButton[0].Checked = true;
                ((IInputCompo)k.Row.Editor).LeaveCell();
                Assert.Equal(0, d["KKIHON_T_1_1_5"].I);
                var kj = (FormMDIBaseHotei)Open(f, "KJUKYU", "KIHON");
                Enter(kj, "KJUKYU_D_1_C15", "A");
                // Adds a second recipient, so A and B are two recipients, one per payment row
                // entered below.
                kj.ToolBarExecuteNew(kj, EventArgs.Empty);
                Enter(kj, "KJUKYU_D_1_C15", "B");
                var h = Assert.IsType<Table_HOUSYU_0>(Open(f, "HOUSYU", "TYOSYO"));
                // The per-payment button is enabled because per-payment entry was switched on in
                // basic information.
                Assert.True(h.ToolBarDataSelect.buttonGOTRAN.Enabled);
                h.buttonGOTRAN_Click(h, EventArgs.Empty);
                var g = (FormMDIBase)f.SearchChildForm("GOTRAN_TYOSYO");
                // Two payment rows, i = 0 and 1: row i goes to recipient "AB"[i] and gets 350,000
                // with 35,735 tax. MoveFieldNo(fno, i) targets row i.
                for (int i = 0; i < 2; i++)
                    foreach (var v in new[] { "C301=4", "C303=" + "AB"[i], "C304=１ 原稿料・作曲料等", "C306=01 原稿料、著作権の使用料、放送謝金等", "C309=350000", "C310=35735" })
                    {
                        Assert.True(g.MoveFieldNo("GOTRAN_D_1_" + v.Split('=')[0], i));
                        var cb = g.Row.Editor as laComboBox;
                        // Unlike Enter, a value missing from the list sets SelectedIndex to -1
                        // instead of being typed.
                        if (cb != null) cb.SelectedIndex = cb.FindStringExact(v.Split('=')[1]); else g.Row.Editor.Text = v.Split('=')[1];
                        ((IInputCompo)g.Row.Editor).LeaveCell();
                    }
                // 支払調書の明細・合計表（１号）・納付書の月別集計（区分 6 = 納付書区分 01 の 4 月）に届く
                Assert.All(d.T.Tables["HOUSYU1"].Select("", "VIEWIDX"), r => Assert.Equal(new object[] { 350000m, 35735m }, new[] { r["C115"], r["C117"] }));
                // Two payments of 350,000 give 700,000.
                Assert.Equal(700000m, d["GHOTEI_T_4_3_1"].C);
                // Count 2, amount 2 × 350,000 = 700,000 and tax 2 × 35,735 = 71,470.
                Assert.Equal(new[] { 2m, 700000m, 71470m }, new[] { d["NSYKEI_T_6_2_4"].C, d["NSYKEI_T_6_3_4"].C, d["NSYKEI_T_6_4_4"].C });
                return 0;
            });
        }

        /// <summary>新しい退職者は役員等・障害者に当たらない：勤続40年・2,500万円なら控除2,200万円、税額 76,575 / 90,000 / 60,000。</summary>
        [Fact]
        public void OrdinaryRetireeGetsTheOrdinaryDeduction()
        {
            Run(f =>
            {
                var d = NewData(f);
                var t = Open(f, "TAISYK", "TYOSYO");
                Enter(t, "TAISYK_D_1_C19", "A");
                // Service runs from 昭60.4.1 to 令7.3.31, which is 40 years, and the payment is
                // 25,000,000.
                foreach (var v in new[] { "C63=昭", "C64=60", "C65=4", "C66=1", "C68=令", "C69=7", "C70=3", "C71=31", "C31=25000000" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                // Worked: 40 years gives a deduction of 8,000,000 + 700,000 × 20 = 22,000,000,
                // shown in 万 as "2200". Half of the 3,000,000 excess is 1,500,000; 1,500,000 × 5%
                // × 1.021 = 76,575. The other two figures are 6% and 4% of 1,500,000.
                Assert.Equal(new[] { "2200", "76575", "90000", "60000" }, new[] { "C60", "C32", "C33", "C34" }.Select(c => Shown(t, "TAISYK_D_1_" + c)));
                // No specified-officer part means the remarks in C80 carry no "特定" text.
                Assert.DoesNotContain("特定", d.T.Tables["TAISYK1"].Rows[0]["C80"].ToString());
                // If MoveFieldNo fails, null is passed and IsType fails, so each of the three
                // fields must exist and edit with a radio group.
                Assert.All(new[] { "C24", "C25", "C82" }, c => Assert.IsType<laRadioGroup>(t.MoveFieldNo("TAISYK_D_1_" + c) ? t.Row.Editor : null));
                return 0;
            });
        }

        /// <summary>役員等の特定役員退職手当等 1,000万円（勤続4年）は 1/2 にせずに、残りは 1/2 にして課税し、摘要に「特定 支払金額…勤続年数…（期間）」が載る。</summary>
        [Fact]
        public void SpecifiedOfficerPartIsTaxedAndDescribed()
        {
            Run(f =>
            {
                var d = NewData(f);
                var t = Open(f, "TAISYK", "TYOSYO");
                // Each entry is a field and a radio index: C24 takes button 0 and C82 takes button
                // 1.
                foreach (var v in new[] { "C24=0", "C82=1" })
                {
                    Assert.True(t.MoveFieldNo("TAISYK_D_1_" + v.Split('=')[0]));
                    ((laRadioGroup)t.Row.Editor).RadioButton[int.Parse(v.Split('=')[1])].Checked = true;
                    ((IInputCompo)t.Row.Editor).LeaveCell();
                }
                // Service from 平17.4.1 to 令7.3.31 is 20 years. The specified part is 10,000,000
                // for 令3.4.1–令7.3.31, or 4 years. Worked: 15,200,000 × 33% = 5,016,000; minus
                // 1,536,000 gives 3,480,000; × 1.021 gives 3,553,080.
                foreach (var v in new[] { "C19=A", "C63=平", "C64=17", "C65=4", "C66=1", "C68=令", "C69=7", "C70=3", "C71=31", "C31=30000000",
                    "C83=10000000", "C106=令", "C84=3", "C85=4", "C86=1", "C107=令", "C87=7", "C88=3", "C89=31" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                // 勤続20年の控除 800万のうち 160万（40万×4年）が特定分：(1,000万 − 160万) + (3,000万 − 1,000万 − 640万) / 2 = 1,520万
                // → (1,520万×33% − 1,536,000)×1.021（特定分がなければ 2,200万をそのまま課税）
                Assert.Equal("3553080", Shown(t, "TAISYK_D_1_C32"));
                // The remark shows the specified amount with commas, the 4 years, and the period
                // in era form.
                Assert.Contains("特定 支払金額10,000,000円 勤続年数4年(令3.4.1～令7.3.31)", d.T.Tables["TAISYK1"].Rows[0]["C80"].ToString());
                return 0;
            });
        }

        /// <summary>年分 8 からの退職所得の画面は、支払年月日（年月日は数、DateGroup が調べる）を受け付け、打った摘要（印刷／e-Tax用）は計算の後も残る。</summary>
        [Fact]
        public void NewRetirementScreenKeepsThePaymentDateAndTheTypedRemarks()
        {
            Run(f =>
            {
                var d = NewData(f);
                // The year is set to 8 before the retirement screen is opened.
                d["X_NENBUN"].I = 8;
                var t = Open(f, "TAISYK", "TYOSYO");
                // C305–C308 hold the payment date as era, year, month and day, and C313 holds the
                // typed remark.
                foreach (var v in new[] { "C305=令", "C306=8", "C307=3", "C308=31", "C313=入力した摘要", "C31=5000000" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                DataRow r = d.T.Tables["TAISYK1"].Rows[0];
                // Object equality needs the stored columns to hold ints 8, 3 and 31, not decimals
                // or strings.
                Assert.Equal(new object[] { 8, 3, 31, "入力した摘要" }, new[] { r["C306"], r["C307"], r["C308"], r["C313"] });
                return 0;
            });
        }

        /// <summary>
        /// 退職所得の画面の No.・区分ごとのうち（内書）・摘要は、源泉徴収票（TAISYK_2: No.、「内」と内書、摘要）と
        /// 一覧表（TAISRN: No.、内書、区分１～３の摘要）に印字される。
        /// </summary>
        [Fact]
        public void RetirementNumberInnerAmountsAndRemarksArePrinted()
        {
            Run(f =>
            {
                var d = NewData(f);
                var t = Open(f, "TAISYK", "TYOSYO");
                // C11 is No. 7, C30 and C35 are the inner amount and remark of class 1, and C50
                // and C55 those of class 3.
                foreach (var v in new[] { "C19=山田　太郎", "C11=7", "C31=5000000", "C30=1000000", "C35=一の摘要", "C51=900000", "C50=300000", "C55=三の摘要" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                // Joining the preview with '|' and wrapping it in '|' makes each expected pattern
                // match whole neighbouring items. For example, "|No.|7|" needs "No." directly
                // followed by "7".
                string slip = "|" + string.Join("|", Print.ReportPrintTests.Preview("TAISYK_2", d)) + "|";
                string list = "|" + string.Join("|", Print.ReportPrintTests.Preview("TAISRN", d)) + "|";
                foreach (var x in new[] { "|No.|7|", "|内|1,000,000|一の摘要|", "|内|300,000|三の摘要|" })
                    Assert.True(slip.Contains(x), x + "\n" + slip);
                foreach (var x in new[] { "|7|山田　太郎|", "|1,000,000|", "|一の摘要|三の摘要|" })
                    Assert.True(list.Contains(x), x + "\n" + list);
                return 0;
            });
        }

        /// <summary>訂正の退職所得（年分 8 から）: 前回提出分の「前年分として集計済み」（C186）を「1：はい」にすると、合計表の訂正分は前回分を引かずに数える。</summary>
        [Fact]
        public void CorrectedRetirementCountedLastYearKeepsItsFullAmount()
        {
            Run(f =>
            {
                var d = NewData(f, teisei: true);
                d["X_NENBUN"].I = 8;
                var t = Open(f, "TAISYK", "TYOSYO");
                // Radio 1 on C21 is chosen before the amounts are entered.
                Choose(t, "TAISYK_D_1_C21", 1);
                // C31 is this filing's amount and C131 the earlier one.
                foreach (var v in new[] { "C19=A", "C31=5000000", "C131=4000000" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                // Radio 1 on C186 is "1: yes", counted in the previous year.
                Choose(t, "TAISYK_D_1_C186", 1);
                Open(f, "GHOTEI", "GOKEI");
                // Count 1 and the full 5,000,000, not 5,000,000 − 4,000,000.
                Assert.Equal(new[] { 1m, 5000000m }, new[] { d["GHOTEI_T_23_1_1"].C, d["GHOTEI_T_23_1_2"].C });
                return 0;
            });
        }

        /// <summary>退職所得の画面の「納入申告書」で、その提出市町村の支払月の納入申告書が開く。</summary>
        [Fact]
        public void RetirementPaymentReturnOpensFromTheRetirementScreen()
        {
            Run(f =>
            {
                var d = NewData(f);
                var kk = Open(f, "KKIHON", "KIHON");
                // The withholding agent's name and address are typed in basic information; the
                // payment return copies them later.
                Enter(kk, "X_TYOSYUGIMUSYANM", "TEST SHOJI");
                Enter(kk, "X_TYOSYUGIMUSYAADR", "TOKYO CHIYODA 1-1");
                var k = Open(f, "KSITYO", "KIHON");
                // The city is registered by name; C301 on the retirement screen later selects it
                // by that same name.
                Enter(k, "KSITYO_D_1_C11", "SHINJUKU");
                var t = (Table_TAISYK_0)Open(f, "TAISYK", "TYOSYO");
                // C12 = 3 is the payment month, so the return opened is the one for that month.
                foreach (var v in new[] { "C301=SHINJUKU", "C19=A", "C12=3", "C31=5000000" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                t.buttonTNONYU_Click(t, EventArgs.Empty);
                var n = Assert.IsType<Table_TNONYU>(f.SearchChildForm("TNONYU_TYOSYO"));
                // The return row is tied to the city typed on the retirement screen.
                Assert.Equal("SHINJUKU", d.T.Tables["TNONYU1"].Rows[0]["C1301"]);
                Assert.Equal("5000000", Shown(n, "TNONYU_D_1_C1313"));
                // 納入義務者の所在地・名称は基本情報から
                Assert.Equal(new[] { "TOKYO CHIYODA 1-1", "TEST SHOJI" }, new[] { Shown(n, "TNONYU_T_1_3_4"), Shown(n, "TNONYU_T_1_3_5") });
                return 0;
            });
        }

        /// <summary>市町村情報（eLTAX を利用する）: 市区町村を選ぶと提出先にその市区町村の最初の税務署が入り、提出先は選び直せる。</summary>
        [Fact]
        public void ChoosingACitySetsItsFirstTaxOffice()
        {
            Run(f =>
            {
                var d = NewData(f);
                // Radio 0 on KKIHON_T_1_1_8 turns eLTAX use on, which the city lookup below relies
                // on.
                Choose(Open(f, "KKIHON", "KIHON"), "KKIHON_T_1_1_8", 0);
                var k = Open(f, "KSITYO", "KIHON");
                Enter(k, "KSITYO_D_1_C16", "13");
                Enter(k, "KSITYO_D_1_C17", "港区");
                DataRow r = d.T.Tables["KSITYO1"].Rows[0];
                // C17 and C18 store codes, not the typed names: the city code and its first tax
                // office.
                Assert.Equal(new object[] { "131032", "01105" }, new[] { r["C17"], r["C18"] });
                Enter(k, "KSITYO_D_1_C18", "麻布税務署");
                // Choosing another office by name replaces the stored code.
                Assert.Equal("01106", r["C18"]);
                return 0;
            });
        }

        /// <summary>合計表の列の見出しは、計算がその欄に入れる値の名前（給与の支払金額は GHOTEI_T_2_1_3、非居住者の提出分の支払金額は GHKYJU_T_2_7_*）。非居住者の区分はその名称のリストから選ぶ。</summary>
        [Fact]
        public void SummaryCaptionsNameTheirFigures()
        {
            Run(f =>
            {
                NewData(f);
                // Finds the row holding the cell, then, among fixed cells at the same X above it,
                // the nearest one. For example, with captions at Y 40 and Y 120 over a cell at Y
                // 200, the caption at 120 is returned.
                Func<FormMDIBase, string, string> header = (m, fno) =>
                {
                    Row r = m.RowList.First(x => x.Cells.Any(c => c.FieldName == fno));
                    Point at = r.Cells.First(c => c.FieldName == fno).Location;
                    return r.FixedCells.Where(x => x.Location.X == at.X && x.Location.Y < at.Y).OrderBy(x => -x.Location.Y).First().Text;
                };
                Assert.Equal("支払金額", header(Open(f, "GHOTEI", "GOKEI"), "GHOTEI_T_2_1_3"));
                // 非居住者の区分はリストの最初の名称（給料賞与等）を選ぶ
                var h = Open(f, "HIKYJU", "HIKYO");
                // Name A makes the row, and the class and amount follow.
                Enter(h, "HIKYJU_D_1_C15", "A");
                Assert.True(h.MoveFieldNo("HIKYJU_D_1_C21"));
                ((laComboBox)h.Row.Editor).SelectedIndex = 1;
                ((IInputCompo)h.Row.Editor).LeaveCell();
                Enter(h, "HIKYJU_D_1_C25", "1000000");
                var g = Open(f, "GHKYJU", "HIKYO");
                Assert.Equal("給料賞与等（課税）", header(g, "GHKYJU_T_2_2_2"));
                Assert.Equal("1000000", Shown(g, "GHKYJU_T_2_2_2"));
                Assert.Equal("課税（軽減を含む）", header(g, "GHKYJU_T_2_7_2"));
                return 0;
            });
        }

        /// <summary>社員と退職所得の行が結び付いた市町村の名前を消し、確認（HOTEI027）を取り消すと、退職所得の行もその市町村に結び付いたまま。</summary>
        [Fact]
        public void DecliningToClearACityKeepsItsRetirementRows()
        {
            Run(f =>
            {
                var d = NewData(f);
                var k = Open(f, "KSITYO", "KIHON");
                Enter(k, "KSITYO_D_1_C11", "SHINJUKU");
                // The employee row is added straight to KSYAIN1, with C2 set to the city's key C1,
                // instead of through the employee screen.
                DataRow s = d.T.Tables["KSYAIN1"].NewRow();
                s["VIEWIDX"] = s["C1"] = 1; s["C2"] = d.T.Tables["KSITYO1"].Rows[0]["C1"]; s["C14"] = "山田　太郎";
                d.T.Tables["KSYAIN1"].Rows.Add(s);
                // The retirement row is tied to the same city through C301.
                Enter(Open(f, "TAISYK", "TYOSYO"), "TAISYK_D_1_C301", "SHINJUKU");
                // Only HOTEI027 is cancelled; any other message is answered "OK".
                Fc.MessageManager.AnswerHook = m => m.ID == "HOTEI027" ? "Cancel" : "OK";
                // Clearing the city name raises HOTEI027; cancelling it must leave the links in
                // place.
                Enter(Open(f, "KSITYO", "KIHON"), "KSITYO_D_1_C11", "");
                DataRow t = d.T.Tables["TAISYK1"].Rows[0];
                // The retirement row keeps both the city key and the city name.
                Assert.Equal(new object[] { s["C2"], "SHINJUKU" }, new[] { t["C2"], t["C301"] });
                return 0;
            });
        }

        /// <summary>1月に退職手当 30,000,000 を払うと、所得税徴収高計算書（一般）の画面で「退職手当等」の行（C44～C46）に出る。</summary>
        [Fact]
        public void RetirementPaymentStandsOnItsLineOfTheTaxReturn()
        {
            Run(f =>
            {
                NewData(f);
                Enter(Open(f, "KSITYO", "KIHON"), "KSITYO_D_1_C11", "SHINJUKU");
                var t = Open(f, "TAISYK", "TYOSYO");
                // C12 = 1 puts the payment in January.
                foreach (var v in new[] { "C301=SHINJUKU", "C19=A", "C12=1", "C31=30000000" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                var n = Open(f, "NIPPAN", "NOFU");
                // The row caption is the fixed cell at X = 0 on the same Y as the C45 cell.
                Row r = n.RowList.First(x => x.Cells.Any(c => c.FieldName == "NIPPAN_D_1_C45"));
                int y = r.Cells.First(c => c.FieldName == "NIPPAN_D_1_C45").Location.Y;
                Assert.Equal("退職手当等", r.FixedCells.First(x => x.Location.X == 0 && x.Location.Y == y).Text);
                Assert.Equal("30000000", Shown(n, "NIPPAN_D_1_C45"));
                return 0;
            });
        }

        /// <summary>
        /// 所得税徴収高計算書（一般）の 4月分に打った人員・支給額・税額は計算の後も残って本税・合計額に入り、最後のセル（延滞税等）で
        /// Tab を押しても値が入って合計額 = 本税 + 延滞税等 になる。印刷にも出る。
        /// </summary>
        [Fact]
        public void TypedTaxReturnFiguresStayAndCount()
        {
            Run(f =>
            {
                var d = NewData(f);
                var n = (Table_NIPPAN)Open(f, "NIPPAN", "NOFU");
                // Three presses move from the first record to the fourth, which is index 3 by
                // VIEWIDX below.
                for (int i = 0; i < 3; i++) n.ToolBarDataSelect.buttonNext.PerformClick();
                foreach (var v in new[] { "C14=2", "C15=600000", "C16=20000", "C45=5000000", "C46=102100" })
                    Enter(n, "NIPPAN_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                // The last cell is left with the Tab key through ProcessMoveKey rather than
                // LeaveCell, so the Tab path must also store the value.
                Assert.True(n.MoveFieldNo("NIPPAN_D_1_C73"));
                n.Row.Editor.Text = "1000";
                n.Row.ProcessMoveKey(new KeyEventArgs(Keys.Tab));
                DataRow r = d.T.Tables["NIPPAN1"].Select("", "VIEWIDX")[3];
                // Worked: the main tax C84 = 20,000 + 102,100 = 122,100, and the total C74 =
                // 122,100 + 1,000 = 123,100.
                Assert.Equal(new[] { 2m, 600000m, 5000000m, 122100m, 123100m }, new[] { "C14", "C15", "C45", "C84", "C74" }.Select(c => Convert.ToDecimal(r[c])));
                var drawn = Print.ReportPrintTests.Render(Print.ReportPrintTests.Document("NIPPAN", d, 4), out int pages);
                // All three amounts must appear in the rendered page text; the failure message
                // lists everything drawn.
                Assert.True(new[] { "5,000,000", "102,100", "122,100" }.All(drawn.Contains), string.Join("|", drawn));
                return 0;
            });
        }

        /// <summary>
        /// 所得税徴収高計算書（一般）の 4月分の人員に入っただけ（打たずに）で他の画面へ移り、4月の退職手当を入れて戻ると、
        /// 人員は計算の 1 になる（開いたままの入力の 0 が上書きしない）。
        /// </summary>
        [Fact]
        public void TaxReturnCountFollowsTheCalculationAfterItsCellWasOnlyEntered()
        {
            Run(f =>
            {
                var d = NewData(f);
                Enter(Open(f, "KSITYO", "KIHON"), "KSITYO_D_1_C11", "SHINJUKU");
                var n = (Table_NIPPAN)Open(f, "NIPPAN", "NOFU");
                // Moves to the fourth record and only enters C44, without typing, before switching
                // screens.
                for (int i = 0; i < 3; i++) n.ToolBarDataSelect.buttonNext.PerformClick();
                Assert.True(n.MoveFieldNo("NIPPAN_D_1_C44"));
                var t = Open(f, "TAISYK", "TYOSYO");
                foreach (var v in new[] { "C301=SHINJUKU", "C19=A", "C12=4", "C31=30000000" })
                    Enter(t, "TAISYK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                // Opening the screen again brings it back; n still refers to the same form object,
                // which is read below.
                Open(f, "NIPPAN", "NOFU");
                // One April retiree (C12 = 4) makes the computed count 1; the untouched editor's 0
                // must not overwrite it.
                Assert.Equal("1", Shown(n, "NIPPAN_D_1_C44"));
                Assert.Equal(1m, Convert.ToDecimal(d.T.Tables["NIPPAN1"].Select("", "VIEWIDX")[3]["C44"]));
                return 0;
            });
        }

        /// <summary>
        /// 所得税徴収高計算書（納期の特例）の 7～12 月分に打った人員・支給額・税額（区分 20 の人員も）と不足税額は計算の後も残って本税に入り、
        /// 最後のセル（延滞税等）で Tab を押すと合計額 = 本税 + 延滞税等 になる。印刷にも出る。
        /// </summary>
        [Fact]
        public void TypedSpecialPeriodTaxReturnFiguresStayAndCount()
        {
            Run(f =>
            {
                var d = NewData(f);
                d["X_NENBUN"].I = 8;
                var n = (Table_NNOTOK)Open(f, "NNOTOK", "NOFU");
                // One press moves to the second record, index 1 below.
                n.ToolBarDataSelect.buttonNext.PerformClick();
                foreach (var v in new[] { "C16=2", "C17=530000", "C18=5000", "C36=1", "C37=90000", "C38=2000", "C72=3000" })
                    Enter(n, "NNOTOK_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                Assert.True(n.MoveFieldNo("NNOTOK_D_1_C75"));
                n.Row.Editor.Text = "1000";
                n.Row.ProcessMoveKey(new KeyEventArgs(Keys.Tab));
                DataRow r = d.T.Tables["NNOTOK1"].Select("", "VIEWIDX")[1];
                // Worked: the main tax C88 = 5,000 + 2,000 + 3,000 = 10,000, and the total C76 =
                // 10,000 + 1,000 = 11,000.
                Assert.Equal(new[] { 2m, 530000m, 1m, 3000m, 10000m, 11000m }, new[] { "C16", "C17", "C36", "C72", "C88", "C76" }.Select(c => Convert.ToDecimal(r[c])));
                var drawn = Print.ReportPrintTests.Render(Print.ReportPrintTests.Document("NNOTOK", d, 2), out int pages);
                Assert.True(new[] { "530,000", "90,000", "10,000", "1,000", "\\11,000" }.All(drawn.Contains), string.Join("|", drawn));
                return 0;
            });
        }

        /// <summary>非居住者等の不動産の使用料等: 適用区分「軽減分」と各行の源泉徴収税額を入れると、合計表の軽減分に税額が集まる。</summary>
        [Fact]
        public void NonResidentRentTaxAndClassReachTheSummary()
        {
            Run(f =>
            {
                var d = NewData(f);
                var h = Open(f, "HIFUDO", "HIKYO");
                Enter(h, "HIFUDO_D_1_C15", "John Smith");
                // Radio 1 on C17 is the reduced class.
                Assert.True(h.MoveFieldNo("HIFUDO_D_1_C17"));
                ((laRadioGroup)h.Row.Editor).RadioButton[1].Checked = true;
                ((IInputCompo)h.Row.Editor).LeaveCell();
                foreach (var v in new[] { "C26=1200000", "C27=122520", "C36=240000", "C37=24504" })
                    Enter(h, "HIFUDO_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                var g = Open(f, "GHFUDO", "HIKYO");
                // Worked: the reduced column holds 1 person, 1,200,000 + 240,000 = 1,440,000 and
                // tax 122,520 + 24,504 = 147,024, while the general count 2_1 stays 0.
                Assert.Equal(new[] { "1", "1440000", "147024", "0" },
                    new[] { "1_2", "2_2", "3_2", "2_1" }.Select(c => Shown(g, "GHFUDO_T_2_" + c)));
                return 0;
            });
        }

        /// <summary>ラジオボタンのセル（提出・適用区分・訂正の書類の出力）: 入力中、どのボタンも文字までの幅があり、次のボタン（最後は区画の端）に掛からない。</summary>
        [Fact]
        public void RadioButtonsDoNotCoverTheirNeighbours()
        {
            Run(f =>
            {
                NewData(f, teisei: true);
                var h = Open(f, "HIFUDO", "HIKYO");
                foreach (var fno in new[] { "HIFUDO_D_1_C16", "HIFUDO_D_1_C17", "HIFUDO_D_1_C18" })
                {
                    Assert.True(h.MoveFieldNo(fno), fno);
                    var g = (laRadioGroup)h.Row.Editor;
                    var b = g.RadioButton;
                    // Each button must be at least its preferred width and must end before the
                    // next button's left edge, or for the last button before the group's client
                    // width.
                    for (int i = 0; i < b.Count; i++)
                        Assert.True(b[i].Width >= b[i].PreferredSize.Width && b[i].Right <= (i + 1 < b.Count ? b[i + 1].Left : g.ClientSize.Width), b[i].Text + " " + b[i].Bounds);
                }
                return 0;
            });
        }

        /// <summary>画面のラジオボタンの項目で n 番目を選ぶ</summary>
        internal static void Choose(FormMDIBase m, string fno, int n)
        {
            Assert.True(m.MoveFieldNo(fno), fno);
            ((laRadioGroup)m.Row.Editor).RadioButton[n].Checked = true;
            ((IInputCompo)m.Row.Editor).LeaveCell();
        }

        /// <summary>
        /// 非居住者等の給与等: 「軽減」「提出しない」の調書は合計表の軽減の欄に入り、うち提出の行と一覧表のうち提出分から外れる。
        /// 内容・うち未払金額（一覧表の「内」）・摘要・付記は支払調書と一覧表に印字される。
        /// </summary>
        [Fact]
        public void NonResidentPaymentClassSubmissionAndRemarksReachTheSummaryAndTheLists()
        {
            Run(f =>
            {
                var d = NewData(f);
                var h = Open(f, "HIKYJU", "HIKYO");
                // Radio 1 on C16 is not filed and radio 1 on C17 is reduced.
                Choose(h, "HIKYJU_D_1_C16", 1);
                Choose(h, "HIKYJU_D_1_C17", 1);
                foreach (var v in new[] { "C15=John Smith", "C21=給料賞与等", "C23=月給12回", "C24=300000", "C25=1000000", "C26=153150",
                    "C61=租税条約により軽減", "C71=12", "C74=令", "C75=7", "C76=4", "C77=1" })
                    Enter(h, "HIKYJU_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                Open(f, "GHKYJU", "HIKYO");
                // The amount reaches the reduced column, and the filed part stays 0.
                Assert.Equal(new[] { 1000000m, 0m }, new[] { d["GHKYJU_T_2_2_1"].C, d["GHKYJU_T_2_7_2"].C });
                string list = "|" + string.Join("|", Print.ReportPrintTests.Preview("HKYJRN", d)) + "|";
                foreach (var s in new[] { "|軽減分|給料賞与等|", "|内|1,000,000|153,150|租税条約により軽減|12|令|7|4|1|", "|うち提出分|給料賞与等|退職手当等|" })
                    Assert.True(list.Contains(s), s + "\n" + list);
                string slip = "|" + string.Join("|", Print.ReportPrintTests.Preview("HIKYJU", d)) + "|";
                Assert.True(slip.Contains("|月給12回|300,000|1,000,000|153,150|") && slip.Contains("|租税条約により軽減|") && slip.Contains("|年月日（１）の元号|令和|"), slip);
                return 0;
            });
        }

        /// <summary>非居住者等の不動産の使用料等: 「提出しない」の調書は一覧表のうち提出分から外れ、細目・計算の基礎・うち未払金額・摘要が支払調書と一覧表に印字される。</summary>
        [Fact]
        public void NonResidentRentSubmissionAndDetailsReachTheLists()
        {
            Run(f =>
            {
                var d = NewData(f);
                var h = Open(f, "HIFUDO", "HIKYO");
                // Radio 1 on C16 marks the slip as not filed.
                Choose(h, "HIFUDO_D_1_C16", 1);
                foreach (var v in new[] { "C15=John Smith", "C21=地代", "C22=東京都港区1-1", "C23=宅地", "C24=100m2 x 12月", "C25=200000", "C26=1200000", "C27=245040", "C71=前払分を含む" })
                    Enter(h, "HIFUDO_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                string list = "|" + string.Join("|", Print.ReportPrintTests.Preview("HKSIRN", d)) + "|";
                foreach (var s in new[] { "|地代|宅地|東京都港区1-1|100m2 x 12月|200,000|1,200,000|245,040|前払分を含む|", "|うち提出分　一般分|うち提出分　軽減分|" })
                    Assert.True(list.Contains(s), s + "\n" + list);
                string slip = "|" + string.Join("|", Print.ReportPrintTests.Preview("HIFUDO", d)) + "|";
                Assert.True(slip.Contains("|宅地|100m2 x 12月|200,000|1,200,000|245,040|") && slip.Contains("|前払分を含む|"), slip);
                return 0;
            });
        }

        [Fact]
        public void RentNeedsARegisteredRecipient()
        {
            Run(f =>
            {
                var d = NewData(f);
                var kf = Open(f, "KFUDOU", "KIHON");
                // Only recipient No. 7 is registered.
                Enter(kf, "KFUDOU_D_1_C11", "7");
                Enter(kf, "KFUDOU_D_1_C16", "大家　花子");
                var s = Open(f, "SIYORY", "TYOSYO");
                string shown = null;
                Fc.MessageManager.AnswerHook = ms => { shown = ms.ID; return "OK"; };
                // Typing the unregistered number 8 raises HOTEI211, and the row must not keep 8.
                Enter(s, "SIYORY_D_1_C11", "8");
                Assert.Equal("HOTEI211", shown);
                DataRow r = d.T.Tables["SIYORY1"].Select("", "VIEWIDX")[0];
                Assert.NotEqual(8m, Convert.ToDecimal(r["C11"]));
                Enter(s, "SIYORY_D_1_C11", "7");
                Enter(s, "SIYORY_D_1_C21", "家賃");
                // Typed with commas, the amount is stored as the number 1200000.
                Enter(s, "SIYORY_D_1_C25", "1,200,000");
                // The name is copied from the registered recipient No. 7.
                Assert.Equal("大家　花子", r["C15"]);
                Assert.Equal(1200000m, r["C25"]);
                Assert.Equal("1200000", Shown(s, "SIYORY_D_1_C25"));
                return 0;
            });
        }

        /// <summary>使用料・譲受けの支払調書: あっせんをした者は支払を受ける者と同じく受給者No.で選び（未登録は HOTEI211）、住所・氏名が計算の後も残る。</summary>
        [Fact]
        public void BrokerIsChosenByItsRecipientNumber()
        {
            Run(f =>
            {
                var d = NewData(f);
                var kf = Open(f, "KFUDOU", "KIHON");
                Enter(kf, "KFUDOU_D_1_C11", "7");
                Enter(kf, "KFUDOU_D_1_C14", "大阪市北区2-2");
                Enter(kf, "KFUDOU_D_1_C16", "仲介　商事");
                // Each string splits into the screen id, the broker number column, the address
                // column and the name column.
                foreach (var c in new[] { "SIYORY_C80_C81_C82", "YZRIUK_C90_C91_C92" }.Select(x => x.Split('_')))
                {
                    var s = Open(f, c[0], "TYOSYO");
                    string shown = null;
                    Fc.MessageManager.AnswerHook = ms => { shown = ms.ID; return "OK"; };
                    Enter(s, c[0] + "_D_1_" + c[1], "8");
                    Assert.Equal("HOTEI211", shown);
                    Enter(s, c[0] + "_D_1_" + c[1], "7");
                    Enter(s, c[0] + "_D_1_C21", "A");
                    DataRow r = d.T.Tables[c[0] + "1"].Select("", "VIEWIDX")[0];
                    // The number is stored as the decimal 7, and the address and name are copied
                    // from the registry.
                    Assert.Equal(new object[] { 7m, "大阪市北区2-2", "仲介　商事" }, new[] { r[c[1]], r[c[2]], r[c[3]] });
                }
                return 0;
            });
        }

        [Fact]
        public void RetirementAllowanceIsEnteredAndTotalled()
        {
            Run(f =>
            {
                var d = NewData(f);
                var t = Open(f, "TAISYK", "TYOSYO");
                Enter(t, "TAISYK_D_1_C19", "山田　太郎");
                Enter(t, "TAISYK_D_1_C31", "5000000");
                DataRow r = d.T.Tables["TAISYK1"].Select("", "VIEWIDX")[0];
                Assert.Equal("山田　太郎", r["C19"]);
                Assert.Equal(5000000m, r["C31"]);
                Assert.Equal("5000000", Shown(t, "TAISYK_D_1_C31"));
                // The tax is typed by hand here rather than computed.
                Enter(t, "TAISYK_D_1_C32", "102100");
                var g = Open(f, "GHOTEI", "GOKEI");
                // The retirement slip is counted in section 3: 1 person and 5,000,000.
                Assert.Equal(1m, d["GHOTEI_T_3_1_1"].C);
                Assert.Equal(5000000m, d["GHOTEI_T_3_1_2"].C);
                Assert.Equal("5000000", Shown(g, "GHOTEI_T_3_1_2"));
                return 0;
            });
        }

        [Fact]
        public void DividendIsComputedFromTheSharesAndTotalled()
        {
            Run(f =>
            {
                var d = NewData(f);
                var g = Open(f, "GHAITO", "HAITO");
                // The per-share amount 12.5 is set on the dividend summary before the slip is
                // filled in.
                Enter(g, "GHAITO_T_3_1_1", "12.5");
                var h = Open(f, "HAITOU", "HAITO");
                Enter(h, "HAITOU_D_1_C15", "株主　三郎");
                Enter(h, "HAITOU_D_1_C23", "10000");
                DataRow r = d.T.Tables["HAITOU1"].Select("", "VIEWIDX")[0];
                // 配当等の金額 = 株式の数 × 1株当たりの金額（小数 2 桁まで）、税額 = その 20.42%（CalculateHAITOU）
                Assert.Equal(125000m, r["C27"]);
                // Worked: 10,000 shares × 12.5 = 125,000, and 125,000 × 20.42% = 25,525.
                Assert.Equal(25525m, r["C28"]);
                // The stored per-share value in C40 must display with two decimals, "12.50".
                Assert.Equal("12.50", Rows.GetDisplayValue(h.RowList.SelectMany(x => x.Cells).First(c => c.FieldName == "HAITOU_D_1_C40"), r["C40"].ToString()));
                Open(f, "GHAITO", "HAITO");
                Assert.Equal(125000m, d["GHAITO_T_2_3_1"].C);
                Assert.Equal("125000", Shown(g, "GHAITO_T_2_3_1"));
                return 0;
            });
        }

        /// <summary>報酬の支払調書の画面: 「1：法人」は合計表の法人の人員に数えられ、うち未払・うち未徴収は一覧表の支払金額・源泉徴収税額に内書きされる。</summary>
        [Fact]
        public void FeeSlipTakesCorporationAndUnpaidAmounts()
        {
            Run(f =>
            {
                var d = NewData(f);
                Enter(Open(f, "KJUKYU", "KIHON"), "KJUKYU_D_1_C15", "税理士法人A");
                var h = Open(f, "HOUSYU", "TYOSYO");
                foreach (var v in new[] { "C111=２ 弁護士・税理士等", "C114=100000", "C115=300000", "C116=10210", "C117=30630", "C172=決算期変更" })
                    Enter(h, "HOUSYU_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                // Radio 1 on C104 is "1: corporation".
                Choose(h, "HOUSYU_D_1_C104", 1);
                Open(f, "GHOTEI", "GOKEI");
                // 0 individuals and 1 corporation.
                Assert.Equal(new[] { 0m, 1m }, new[] { d["GHOTEI_T_4_1_2"].C, d["GHOTEI_T_4_2_2"].C });
                var drawn = Hotei.Tests.Print.ReportPrintTests.Preview("HOUSRN", d);
                Assert.Contains("法人", drawn);
                Assert.Contains("内100,000", drawn);
                Assert.Contains("内10,210", drawn);
                Assert.Contains("税理士法人A※", drawn);
                // The two items right after the caption 合計（法人の人数） must be the count "1" and the
                // amount "300,000".
                Assert.Equal(new[] { "1", "300,000" }, drawn.SkipWhile(t => t != "合計（法人の人数）").Skip(1).Take(2));
                return 0;
            });
        }

        /// <summary>配当の支払調書の画面: 非居住者等・軽減にすると CalculateHAITOU が税額を 0 にし、一覧表はその別とうち未払を印刷する。</summary>
        [Fact]
        public void DividendToANonResidentAtTheReducedRate()
        {
            Run(f =>
            {
                var d = NewData(f);
                Enter(Open(f, "GHAITO", "HAITO"), "GHAITO_T_3_1_1", "12.5");
                var h = Open(f, "HAITOU", "HAITO");
                foreach (var v in new[] { "C15=John Smith", "C23=10000", "C26=5000", "C29=700", "C21=剰余金の配当" })
                    Enter(h, "HAITOU_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                Choose(h, "HAITOU_D_1_C17", 1);     // 非居住者等
                Choose(h, "HAITOU_D_1_C18", 2);     // 軽減
                DataRow r = d.T.Tables["HAITOU1"].Select("", "VIEWIDX")[0];
                // The amount stays 125,000 but the tax becomes 0.
                Assert.Equal(new object[] { 125000m, 0m, "剰余金の配当" }, new[] { r["C27"], r["C28"], r["C21"] });
                var drawn = Hotei.Tests.Print.ReportPrintTests.Preview("HITORN_1", d);
                // Where keeps only the strings found in the preview, so the arrays are equal only
                // when all five appear.
                Assert.Equal(new[] { "非居住者", "軽減分", "内", "5,000", "円" }, new[] { "非居住者", "軽減分", "内", "5,000", "円" }.Where(drawn.Contains));
                // 控除額 C29 は行と頁計・合計に
                Assert.Equal(3, drawn.Count(s => s == "700"));
                return 0;
            });
        }

        [Fact]
        public void NonResidentPaymentIsTotalled()
        {
            Run(f =>
            {
                var d = NewData(f);
                var h = Open(f, "HIKYJU", "HIKYO");
                Enter(h, "HIKYJU_D_1_C15", "John Smith");
                Enter(h, "HIKYJU_D_1_C21", "給料賞与等");
                Enter(h, "HIKYJU_D_1_C25", "1000000");
                var g = Open(f, "GHKYJU", "HIKYO");
                // Searches the 12 × 9 cells GHKYJU_T_2_i_j for the first one holding 1,000,000; k
                // stays null if none does.
                string k = Enumerable.Range(1, 12).SelectMany(i => Enumerable.Range(1, 9).Select(j => "GHKYJU_T_2_" + i + "_" + j))
                    .FirstOrDefault(x => d[x].C == 1000000m);
                Assert.NotNull(k);
                Assert.Equal("1000000", Shown(g, k));
                return 0;
            });
        }

        [Fact]
        public void ImpossibleRetirementDateIsRefusedWithTheProgramsMessage()
        {
            Run(f =>
            {
                NewData(f);
                var t = Open(f, "TAISYK", "TYOSYO");
                // Era R, year 6, 2/30 is a date that cannot exist.
                Enter(t, "TAISYK_D_1_C68", "R");
                Enter(t, "TAISYK_D_1_C69", "6");
                Enter(t, "TAISYK_D_1_C70", "2");
                Enter(t, "TAISYK_D_1_C71", "30");
                string shown = null;
                Fc.MessageManager.AnswerHook = ms => { shown = ms.ID; return "OK"; };
                // 日付の項目を離れると調べ、誤りなら HOTEI112 を出して元号の項目へ戻す
                t.MoveFieldNo("TAISYK_D_1_C19");
                Assert.Equal("HOTEI112", shown);
                // Focus returns to the era field C68.
                Assert.Equal("TAISYK_D_1_C68", t.GetActiveFldNo());
                return 0;
            });
        }

        /// <summary>月別一覧表を開いたまま社員情報で社員を消し、一覧表へ戻ると、社員情報に残る社員だけが載る。</summary>
        [Fact]
        public void MonthlyListShowsTheEmployeesLeftOnTheEmployeeScreen()
        {
            Run(f =>
            {
                var d = NewData(f);
                var s = (Table_KSYAIN)Open(f, "KSYAIN", "KIHON");
                // Adds a second employee, so the monthly list starts with 2 rows.
                s.CreateNewData();
                var list = (Table_TUKIRN)Open(f, "TUKIRN", "ITIRAN");
                Assert.Equal(2, list.dataGridView1.Rows.Count);
                s.Activate();
                // Confirms the delete prompt with "OK".
                MainWindowTests.Answering(m => "OK", () => s.ButtonDelete());
                list.Activate();
                Assert.Equal(1, d.T.Tables["KSYAIN1"].Select().Length);
                // Back on the list, it shows only the employee that is left.
                Assert.Equal(1, list.dataGridView1.Rows.Count);
                return 0;
            });
        }

        /// <summary>報酬、料金等一覧表: 受給者情報に空の行（新しい受給者の行）があっても、一覧には名前のある受給者だけが載る。</summary>
        [Fact]
        public void FeeListLeavesOutTheEmptyRecipientRow()
        {
            Run(f =>
            {
                var d = NewData(f);
                var kj = (Table_KJUKYU)Open(f, "KJUKYU", "KIHON");
                Enter(kj, "KJUKYU_D_1_C11", "101");
                Enter(kj, "KJUKYU_D_1_C15", "AAA");
                // Adds an empty recipient row.
                kj.CreateNewData();
                var list = (FormMDIBaseItiran)Open(f, "HOUSRN", "ITIRAN");
                // The fee slip table has a row for each recipient, including the empty one, but
                // the list shows only the named recipient.
                Assert.Equal(2, d.T.Tables["HOUSYU1"].Rows.Count);
                Assert.Equal(1, list.dataGridView1.Rows.Count);
                return 0;
            });
        }

        /// <summary>法定調書合計表・配当の合計表: 提出者・提出区分の項目は印刷と計算の名（提出媒体・本店一括提出…）で見出され、「項目n」のままのものはない。</summary>
        [Fact]
        public void SummaryScreensCaptionTheirFilerItems()
        {
            Run(f =>
            {
                NewData(f);
                foreach (var id in new[] { new[] { "GHOTEI", "GOKEI" }, new[] { "GHAITO", "HAITO" } })
                {
                    // Collects fixed-cell captions from Rows that sit two control levels below the
                    // form; Rows at other depths are not searched.
                    var texts = Open(f, id[0], id[1]).Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Control>()).SelectMany(p => p.Controls.OfType<Row>())
                        .SelectMany(r => r.FixedCells).Select(c => c.Text).ToList();
                    Assert.Contains("本店一括提出", texts);
                    Assert.DoesNotContain(texts, t => t.StartsWith("項目"));
                }
                return 0;
            });
        }

        [Fact]
        public void CorrectionFilingOpensTheCorrectionScreens()
        {
            Run(f =>
            {
                NewData(f, teisei: true);
                // With correction data, each of these screens opens as its _1 type.
                Assert.IsType<Table_HOUSYU_1>(Open(f, "HOUSYU", "TYOSYO"));
                Assert.IsType<Table_SIYORY_1>(Open(f, "SIYORY", "TYOSYO"));
                Assert.IsType<Table_HAITOU_1>(Open(f, "HAITOU", "HAITO"));
                Assert.IsType<Table_SOKATU_1>(Open(f, "SOKATU", "NENTYO"));
                var t = Open(f, "TAISYK", "TYOSYO");
                Assert.IsType<Table_TAISYK_1>(t);
                return 0;
            });
        }

        /// <summary>訂正の報酬の支払調書で書類の出力（訂正の区分）を「1：訂正」にすると、訂正分・無効分の表示が付き、合計表の訂正分に入る。</summary>
        [Fact]
        public void CorrectionScreenSetsTheSlipsCorrectionKind()
        {
            Run(f =>
            {
                var d = NewData(f, teisei: true);
                Enter(Open(f, "KJUKYU", "KIHON"), "KJUKYU_D_1_C15", "税理　一郎");
                var h = Open(f, "HOUSYU", "TYOSYO");
                Enter(h, "HOUSYU_D_1_C111", "２ 弁護士・税理士等");
                Enter(h, "HOUSYU_D_1_C115", "300000");
                // Radio 1 on C101 is "1: correction".
                Choose(h, "HOUSYU_D_1_C101", 1);
                DataRow r = d.T.Tables["HOUSYU1"].Rows[0];
                // Both marks contain an ideographic space (U+3000) between their two characters.
                Assert.Equal(new object[] { "訂\u3000正", "無\u3000効" }, new[] { r["C107"], r["C207"] });
                Open(f, "GHOTEI", "GOKEI");
                Assert.Equal(300000m, d["GHOTEI_T_24_3_2"].C);
                return 0;
            });
        }

        /// <summary>訂正の画面の前回提出分のタブを選ぶ（利用者がタブを押すのと同じ）</summary>
        internal static FormMDIBase Previous(FormMDIBase m)
        {
            ((FormMDIBaseHoteiEntry)m).tabControl1.SelectedIndex = 1;
            // Returns the same form so it can be passed straight to Enter.
            return m;
        }

        /// <summary>
        /// 訂正の非居住者等の調書（前回提出分は手で入力）: 前回提出分の適用区分の名称をリストから選ぶと、訂正した調書の前回分が
        /// 合計表の無効分のその区分に入る（JOHN：今回 軽減 1,000,000、前回 800,000）。
        /// </summary>
        [Fact]
        public void CorrectionNonResidentPreviousClassReachesTheVoidSheet()
        {
            Run(f =>
            {
                var d = NewData(f, teisei: true);
                var h = Open(f, "HIKYJU", "HIKYO");
                Choose(h, "HIKYJU_D_1_C17", 1);
                Choose(h, "HIKYJU_D_1_C18", 1);
                foreach (var v in new[] { "C15=JOHN", "C21=給料賞与等", "C25=1000000", "C121=給料賞与等", "C125=800000", "C184=軽減分" })
                    Enter(v.IndexOf('=') == 4 ? Previous(h) : h, "HIKYJU_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                var u = Open(f, "HIFUDO", "HIKYO");
                Choose(u, "HIFUDO_D_1_C18", 1);
                foreach (var v in new[] { "C26=1200000", "C126=1000000", "C117=軽減分" })
                    Enter(v.IndexOf('=') == 4 ? Previous(u) : u, "HIFUDO_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                Open(f, "GHKYJU", "HIKYO");
                Open(f, "GHFUDO", "HIKYO");
                // The previous filing counts 1 person with 800,000 in the void section; the rent's
                // previous 1,000,000 goes to the reduced column.
                Assert.Equal(new[] { 1m, 800000m, 1000000m }, new[] { d["GHKYJU_T_32_1_1"].C, d["GHKYJU_T_32_2_1"].C, d["GHFUDO_T_32_2_2"].C });
                return 0;
            });
        }

        /// <summary>訂正の報酬の支払調書: 前回提出分の個人・法人の別を選ぶと、合計表の無効分の人員がその別に数えられる。</summary>
        [Fact]
        public void CorrectionFeePreviousPayeeKindCountsTheVoidedPerson()
        {
            Run(f =>
            {
                var d = NewData(f, teisei: true);
                Enter(Open(f, "KJUKYU", "KIHON"), "KJUKYU_D_1_C15", "税理　一郎");
                var h = Open(f, "HOUSYU", "TYOSYO");
                Choose(h, "HOUSYU_D_1_C101", 1);
                // The tab stays on the previous filing for all the entries below.
                Previous(h);
                foreach (var v in new[] { "C210=２ 弁護士・税理士等", "C214=600000", "C216=61260", "C272=法人" })
                    Enter(h, "HOUSYU_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                Open(f, "GHOTEI", "GOKEI");
                // The void person is counted as a corporation (0 individuals, 1 corporation) with
                // 600,000.
                Assert.Equal(new[] { 0m, 1m, 600000m }, new[] { d["GHOTEI_T_34_1_10"].C, d["GHOTEI_T_34_2_10"].C, d["GHOTEI_T_34_3_10"].C });
                return 0;
            });
        }

        /// <summary>訂正の配当の支払調書: 前回提出分の個人・法人の別、居住者等の別、課税区分を順にリストから選ぶと、前回分が合計表の無効分のその区分に入る。</summary>
        [Fact]
        public void CorrectionDividendPreviousClassesReachTheVoidSheet()
        {
            Run(f =>
            {
                var d = NewData(f, teisei: true);
                var h = Open(f, "HAITOU", "HAITO");
                // Radio 1 on C19 is chosen before switching to the previous filing.
                Choose(h, "HAITOU_D_1_C19", 1);
                Previous(h);
                foreach (var v in new[] { "C115=株主　一郎", "C127=100000", "C128=20420", "C157=法人", "C147=外国法人", "C148=軽減分" })
                    Enter(h, "HAITOU_D_1_" + v.Split('=')[0], v.Split('=')[1]);
                Open(f, "GHAITO", "HAITO");
                // One voided payee and 100,000 in the previous class's column.
                Assert.Equal(new[] { 1m, 100000m }, new[] { d["GHAITO_T_32_1_4"].C, d["GHAITO_T_32_7_4"].C });
                return 0;
            });
        }

        /// <summary>訂正の使用料・譲受け・あっせんの支払調書: 前回提出分の受給者（あっせんをした者）も受給者No.で選び、合計表のあっせん手数料の人員に数えられる。</summary>
        [Fact]
        public void CorrectionPreviousRecipientIsChosenByItsNumber()
        {
            Run(f =>
            {
                var d = NewData(f, teisei: true);
                var kf = Open(f, "KFUDOU", "KIHON");
                Enter(kf, "KFUDOU_D_1_C11", "7");
                Enter(kf, "KFUDOU_D_1_C16", "仲介　商事");
                // The registered recipient's key, which each slip's key column must hold.
                object key = d.T.Tables["KFUDOU1"].Rows[0]["C1"];
                // Each string splits into the screen id, key column, current number, current fee,
                // previous number, previous fee and previous name column. For example, ASSENN uses
                // C2, C11, C26, C111, C126 and C115.
                foreach (var c in new[] { "ASSENN_C2_C11_C26_C111_C126_C115", "SIYORY_C4_C80_C87_C180_C187_C182", "YZRIUK_C4_C90_C97_C190_C197_C192" }.Select(x => x.Split('_')))
                {
                    var s = Open(f, c[0], "TYOSYO");
                    Choose(s, c[0] + "_D_1_C17", 1);
                    Enter(s, c[0] + "_D_1_" + c[2], "7");
                    Enter(s, c[0] + "_D_1_" + c[3], "50000");
                    Enter(Previous(s), c[0] + "_D_1_" + c[4], "7");
                    // The tab is still on the previous filing, so the 40,000 goes into the
                    // previous fee.
                    Enter(s, c[0] + "_D_1_" + c[5], "40000");
                    DataRow r = d.T.Tables[c[0] + "1"].Rows[0];
                    // The number 7 picks the registered row, so its key and name are copied into
                    // the previous filing.
                    Assert.Equal(new[] { key, "仲介　商事" }, new[] { r[c[1]], r[c[6]] });
                }
                Open(f, "GHOTEI", "GOKEI");
                // Section 37 counts the broker as 1 person.
                Assert.Equal(1m, d["GHOTEI_T_37_1_1"].C);
                return 0;
            });
        }
    }
}
