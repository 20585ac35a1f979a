/*
 * Tests the 帳票チェック tool on a new data set that NewData fills with one local body and one employee,
 * writing all the values while InvokeEvent is off. Check runs the tool and returns the IDs of the
 * messages shown, which the constructor's MessageManager.AnswerHook records as it answers them.
 * The error pane ucSchemaError and the dock manager are private fields, so they are read by
 * reflection. Choosing an error with SelectError must activate the screen and field it names, and
 * typing there and leaving the cell writes to the row. Each test ends in Close, which clears
 * Modified before 閉じる and then removes the hook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.SchemaCheck;
using Infragistics.Win.UltraWinDock;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;
using MainWindow = Hotei.Tests.Main.MainWindowTests;

namespace Hotei.Tests.SchemaCheck
{
    /// <summary>帳票チェック: FormMain's tool runs the engine with FormMain's callbacks over the data set.</summary>
    public class FormCheckTests
    {
        /// <summary>
        /// Looks the field up on the given type t rather than on the object's runtime type, because
        /// a private field declared on a base class such as FormMainBase is only found through that
        /// class. A wrong name makes GetField return null, so the call throws
        /// NullReferenceException.
        /// </summary>
        static T Priv<T>(object o, Type t, string name) =>
            (T)t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static DataManager Data(FormMain f) => Priv<DataManager>(f, typeof(FormMainBase), "_dataManager");

        /// <summary>
        /// kv alternates column name and value: ("VIEWIDX", 1, "C1", 1) sets VIEWIDX = 1 and C1 =
        /// 1. An odd count reads past the end and throws IndexOutOfRangeException. The row is
        /// filled before Rows.Add, so the table receives it complete.
        /// </summary>
        static DataRow Add(DataManager d, string table, params object[] kv)
        {
            DataRow r = d.T.Tables[table].NewRow();
            for (int i = 0; i < kv.Length; i += 2) r[(string)kv[i]] = kv[i + 1];
            d.T.Tables[table].Rows.Add(r);
            return r;
        }

        /// <summary>A new data set with one local body and one employee (address empty, 受給者番号 "AB/12").</summary>
        static DataManager NewData(FormMain f, out DataRow emp, out DataRow k6)
        {
            // The data set comes from the 新規作成 tool, the same path the toolbar takes, so each test
            // starts from what a user gets.
            MainWindow.Tool(f, f.Toolbars.Tools["新規作成"]);
            var d = Data(f);
            // InvokeEvent stays off while the fixture is written and is set back to true before
            // returning, so the edits the tests make afterwards run with it on.
            d.InvokeEvent = false;
            d["X_NENBUN"].I = 7;
            d["KKIHON_T_1_1_8"].I = 0;
            d["DKIHON_T_1_1_3"].S = "taro@example.jp";
            d["DKIHON_T_1_1_4"].S = "taro@example.jp";
            d["DKIHON_T_1_1_5"].I = 1;
            Add(d, "KSITYO1", "VIEWIDX", 1, "C1", 1, "C11", "千代田区", "C18", "13101", "C73", 1);
            // C18 (address) is left empty: this is the first error the check is expected to
            // report, with Fields "KSYAIN_D_1_C18".
            emp = Add(d, "KSYAIN1", "VIEWIDX", 1, "C1", 1, "C2", 1, "C11", 1m, "C14", "山田　太郎", "C18", "",
                "C55", "令", "C56", 7, "C53", 1, "C54", 31);
            // "AB/12" is the 受給者番号 the check rejects. The tests accept it once it is changed to
            // "AB12".
            k6 = Add(d, "KOBETU6", "VIEWIDX", 1, "C1063", "AB/12");
            d.InvokeEvent = true;
            return d;
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own list and its own
        /// hook closure.
        /// </summary>
        readonly List<string> shown = new List<string>();

        public FormCheckTests()
        {
            // Every message is answered with its first button, or "OK" when it has none, and its
            // ID is recorded.
            Fc.MessageManager.AnswerHook = s => { shown.Add(s.ID); return s.Button.Count > 0 ? s.Button[0] : "OK"; };
        }

        List<string> Check(FormMain f)
        {
            // Clearing first and copying afterwards means the result holds only this run's
            // messages, and later runs cannot change a list already returned.
            shown.Clear();
            MainWindow.Tool(f, f.Toolbars.Tools["帳票チェック"]);
            return new List<string>(shown);
        }

        static void Close(FormMain f)
        {
            Data(f).Modified = false;
            MainWindow.Tool(f, f.Toolbars.Tools["閉じる"]);
            Fc.MessageManager.AnswerHook = null;
        }

        [Fact]
        public void CheckListsTheErrorsAndClearsThemOnceFixed()
        {
            var f = MainWindow.Window();
            try
            {
                var d = NewData(f, out DataRow emp, out DataRow k6);
                var pane = Priv<UserControlSchemaError>(f, typeof(FormMain), "ucSchemaError");
                var dock = Priv<UltraDockManager>(f, typeof(FormMainBase), "ultraDockManager1");

                // While errors remain, the run shows exactly one message, M131. The pane lists two
                // errors: the employee address, and a second whose Fields joins four item keys
                // with ";".
                Assert.Equal(new[] { "M131" }, Check(f));
                Assert.Equal(new[] { "KSYAIN_D_1_C18", "KOBETU_D_6_C1063;KSITYO_D_1_C18;KSITYO_D_1_C73;KOBETU_D_6_VIEWIDX" },
                    pane.Errors.Select(e => e.Fields).ToArray());
                Assert.StartsWith("納税義務者用の受取方法を電子データとした場合", pane.Errors[1].Message);
                // The schema-error pane is expected to be open while the list has entries.
                Assert.False(UtilityDockMan.GetSchemaCheckDockAreaPane(dock).Closed);

                // choosing the first error moves to the address on the employee screen; the user types it there
                pane.SelectError(0);
                // SelectError(0) must activate the KSYAIN_KIHON screen with the cursor on C18.
                var mdi = (FormMDIBase)f.ActiveMdiChild;
                Assert.Equal("KSYAIN_KIHON", mdi.Name);
                Assert.Equal("KSYAIN_D_1_C18", mdi.GetActiveFldNo());
                var ed = (Control)mdi.Row.Editor;
                // The editor's text is written to the data row only when LeaveCell runs, which the
                // next assertion checks on emp.
                ed.Text = "東京都千代田区千代田1-1";
                ((IInputCompo)ed).LeaveCell();
                Assert.Equal("東京都千代田区千代田1-1", emp["C18"]);

                // the second error moves to 受給者番号 on the 個別入力 screen, its tab brought to the front
                pane.SelectError(1);
                mdi = (FormMDIBase)f.ActiveMdiChild;
                Assert.Equal("KOBETU_D_6_C1063", mdi.GetActiveFldNo());
                ed = (Control)mdi.Row.Editor;
                ed.Text = "AB12";
                ((IInputCompo)ed).LeaveCell();
                Assert.Equal("AB12", k6["C1063"]);

                // Once both fixes are in, the same tool shows M129 instead of M131, the list is
                // empty and the pane is closed.
                Assert.Equal(new[] { "M129" }, Check(f));
                Assert.Empty(pane.Errors);
                Assert.True(UtilityDockMan.GetSchemaCheckDockAreaPane(dock).Closed);
            }
            finally
            {
                Close(f);
            }
        }

        /// <summary>
        /// Three employees, the second without address and with a wrong 受給者番号: its errors move to the second employee's
        /// address (社員情報) and 受給者番号 (個別入力), whichever employee the screen showed.
        /// </summary>
        [Fact]
        public void AnErrorMovesToTheEmployeeItNames()
        {
            var f = MainWindow.Window();
            try
            {
                var d = NewData(f, out DataRow emp, out DataRow k6);
                // Fixing the first employee here leaves only 佐藤's errors in the list.
                emp["C18"] = "東京都千代田区千代田1-1";
                k6["C1063"] = "AB12";
                DataRow sato = Add(d, "KSYAIN1", "VIEWIDX", 2, "C1", 2, "C2", 1, "C11", 2m, "C14", "佐藤　花子", "C18", "");
                Add(d, "KSYAIN1", "VIEWIDX", 3, "C1", 3, "C2", 1, "C11", 3m, "C14", "鈴木　一郎", "C18", "神奈川県横浜市3-3");
                var pane = Priv<UserControlSchemaError>(f, typeof(FormMain), "ucSchemaError");
                Check(f);                                                  // the calculation makes their 個別 rows
                // 佐藤 was added with VIEWIDX 2, so this selects the KOBETU6 row the calculation
                // made for 佐藤.
                DataRow satoK6 = d.T.Tables["KOBETU6"].Select("VIEWIDX = 2")[0];
                // The rejected number is put on 佐藤's row only, so the second check reports errors
                // for that employee alone.
                satoK6["C1063"] = "AB/12";
                Check(f);
                foreach (var (row, field, screen) in new[] { (sato, "KSYAIN_D_1_C18", "KSYAIN_KIHON"), (satoK6, "KOBETU_D_6_C1063", "KOBETU_NENTYO") })
                {
                    // The error is found by row and field rather than by position. If no error
                    // matches, i is -1.
                    int i = Array.FindIndex(pane.Errors, e => e.MoveRow == row && e.MoveField == field);
                    // The screen shows record 3 first and then record 1, so the move must switch
                    // to 佐藤 whichever record was displayed before.
                    foreach (int shownFirst in new[] { 3, 1 })
                    {
                        ((FormMDIBaseHotei)f.SearchChildForm(screen))?.SelectReDraw(shownFirst);
                        pane.SelectError(i);
                        var mdi = (FormMDIBase)f.ActiveMdiChild;
                        Assert.Equal(field, mdi.GetActiveFldNo());
                        // Assert.Same requires the very DataRow instance, not just an equal value.
                        Assert.Same(row, mdi.GetActiveRow());
                    }
                }
            }
            finally
            {
                Close(f);
            }
        }

        /// <summary>An impossible 生年月日 (平2年13月5日) is listed under the name 社員情報 gives the item.</summary>
        [Fact]
        public void AnImpossibleBirthDateIsNamedAsOnTheEmployeeScreen()
        {
            var f = MainWindow.Window();
            try
            {
                NewData(f, out DataRow emp, out DataRow k6);
                // Era 平, year 2, month 13, day 5: a month the calendar does not have.
                foreach (var (column, value) in new (string, object)[] { ("C55", "平"), ("C56", 2), ("C53", 13), ("C54", 5) }) emp[column] = value;
                Check(f);
                var pane = Priv<UserControlSchemaError>(f, typeof(FormMain), "ucSchemaError");
                // Single also requires exactly one error whose Fields starts with the birth-date
                // era column C55.
                Assert.Equal("生年月日", pane.Errors.Single(e => e.Fields.StartsWith("KSYAIN_D_1_C55")).Mei);
            }
            finally { Close(f); }
        }

        /// <summary>IsEnableJukyuNo (reserved device names, leading dot, forbidden characters) and the 普通徴収 reason rule.</summary>
        [Fact]
        public void RecipientNumberAndOrdinaryCollectionReasonRules()
        {
            var f = MainWindow.Window();
            try
            {
                var d = NewData(f, out DataRow emp, out DataRow k6);
                emp["C18"] = "東京都千代田区千代田1-1";
                var pane = Priv<UserControlSchemaError>(f, typeof(FormMain), "ucSchemaError");
                // A full-width and a lower-case form of CON, a leading dot and an underscore. Each
                // is set alone and must give exactly one error on C1063.
                foreach (string no in new[] { "ＣＯＮ", "con", ".A1", "A_1" })
                {
                    k6["C1063"] = no;
                    Check(f);
                    // The failing number is passed as the assertion message, so a failure shows
                    // which input was accepted.
                    Assert.True(pane.Errors.Length == 1 && pane.Errors[0].Fields.StartsWith("KOBETU_D_6_C1063"), no);
                }
                // A hyphen is allowed: "12-34" passes and the run ends with M129.
                k6["C1063"] = "12-34";
                Assert.Equal(new[] { "M129" }, Check(f));

                // 普通徴収 (C22 set, C23 = 1) needs a reason in 摘要; the error moves to its field C1125
                emp["C22"] = "1";
                emp["C23"] = (byte)1;
                Assert.Equal(new[] { "M131" }, Check(f));
                // Assert.Single also checks that the reason rule gives the only error.
                Assert.Equal("KOBETU_D_6_C1125", Assert.Single(pane.Errors).MoveField);
            }
            finally
            {
                Close(f);
            }
        }
    }
}
