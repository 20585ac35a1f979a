/*
 * Tests the binding between the 社員情報 screen's input fields and the DataManager. Screen runs 新規作成
 * on the main window, adds two employees, and opens the screen as the menu does. It then installs
 * a Recorder, which takes the place of the data's CalcManager, records every column change and
 * passes each event on to the original. Each test puts the original CalcManager back and clears
 * Modified in finally. Type, used by other test classes too, enters text in a field the way a user
 * would.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using System.Reflection;
using Hotei.Tests.Main;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.Screens
{
    /// <summary>社員情報（FormMDIBaseHotei）の入力欄と DataManager の結び付き、前へ／次へ。</summary>
    public class FieldBindingTests
    {
        /// <summary>計算が受け取る変更を記録して、画面のデータの計算に渡す。</summary>
        class Recorder : CalcManager
        {
            public readonly List<string> Seen = new List<string>();
            public readonly CalcManager Calc;
            /// <summary>
            /// Reads d's current CalcManager before putting itself in its place. Reversing the two
            /// steps would make Calc refer to the Recorder itself.
            /// </summary>
            public Recorder(DataManager d) : base(null) { Calc = d.CalcManager; d.CalcManager = this; }
            public override void Execute(object sender, EventArgs e)
            {
                // Only column-change events are recorded, as "Table.Column". Every event, recorded
                // or not, is still passed to the wrapped calculation.
                var c = e as DataColumnChangeEventArgs;
                if (c != null) Seen.Add(c.Row.Table.TableName + "." + c.Column.ColumnName);
                Calc.Execute(sender, e);
            }
        }

        /// <summary>
        /// Moves the cursor to the field, puts the text in its editor, and commits with LeaveCell.
        /// Setting Text alone does not reach the data.
        /// </summary>
        internal static void Type(FormMDIBaseHotei f, string fno, string text)
        {
            f.MoveFieldNo(fno);
            f.Row.Editor.Text = text;
            ((IInputCompo)f.Row.Editor).LeaveCell();
        }

        /// <summary>新規作成したデータに社員２人を入れ、メニューと同じく社員情報を開く。</summary>
        static Table_KSYAIN Screen(out DataManager d, out Recorder calc)
        {
            // Any message raised during setup is answered with its first button. The hook is
            // removed once the screen is open.
            Fc.MessageManager.AnswerHook = m => m.Button.Count > 0 ? m.Button[0] : "OK";
            FormMain main = MainWindowTests.Window();
            d = (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            d.Modified = false;
            MainWindowTests.Tool(main, main.Toolbars.Tools["新規作成"]);
            HoteiUtility.CreateNewData(d, 2, "KSYAIN1");
            d.InvokeEvent = false;
            // The rows are sorted by VIEWIDX, so rows[0] is the record the screen shows first.
            DataRow[] rows = d.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
            rows[0]["C11"] = "1"; rows[0]["C14"] = "山田　太郎";
            rows[1]["C11"] = "2"; rows[1]["C14"] = "佐藤　花子";
            d.InvokeEvent = true;
            main.MDIFormShow("KSYAIN", "KIHON", "");
            Fc.MessageManager.AnswerHook = null;
            // The Recorder is installed after the setup writes, so Seen holds only the changes the
            // test itself makes.
            calc = new Recorder(d);
            return Assert.IsType<Table_KSYAIN>(main.ActiveMdiChild);
        }

        [Fact]
        public void TypedValueGoesToTheDataAndNextPrevShowTheOtherRecord()
        {
            Table_KSYAIN f = Screen(out DataManager d, out Recorder calc);
            try
            {
                f.MoveFieldNo("KSYAIN_D_1_C14");
                Assert.Equal("山田　太郎", f.Row.Editor.Text);

                Type(f, "KSYAIN_D_1_C14", "山田　一郎");
                Assert.Equal("山田　一郎", d.T.Tables["KSYAIN1"].Select("VIEWIDX = 1")[0]["C14"]);
                Assert.Contains("KSYAIN1.C14", calc.Seen);

                // d["KSYAIN_D_1_C14"] follows the record the screen shows, so after Next it reads
                // the second employee.
                f.ToolBarDataSelect.buttonNext.PerformClick();
                Assert.Equal("佐藤　花子", d["KSYAIN_D_1_C14"].S);
                f.MoveFieldNo("KSYAIN_D_1_C14");
                Assert.Equal("佐藤　花子", f.Row.Editor.Text);

                // Going back shows the first record with the name edited earlier, so the edit was
                // kept in the data and not only in the editor.
                f.ToolBarDataSelect.buttonPrev.PerformClick();
                f.MoveFieldNo("KSYAIN_D_1_C14");
                Assert.Equal("山田　一郎", f.Row.Editor.Text);
            }
            finally { d.CalcManager = calc.Calc; d.Modified = false; }
        }

        [Fact]
        public void LettersInANumericCellAreRefused()
        {
            Table_KSYAIN f = Screen(out DataManager d, out Recorder calc);
            try
            {
                // "abc" typed into the numeric field C11 must leave the data at "1", put the
                // editor back to "1", and never reach the calculation.
                Type(f, "KSYAIN_D_1_C11", "abc");
                Assert.Equal("1", d["KSYAIN_D_1_C11"].S);
                Assert.Equal("1", f.Row.Editor.Text);
                Assert.DoesNotContain("KSYAIN1.C11", calc.Seen);
            }
            finally { d.CalcManager = calc.Calc; d.Modified = false; }
        }
    }
}
