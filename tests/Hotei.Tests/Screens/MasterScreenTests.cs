/*
 * Tests the master screens for 市町村, 社員, 受給者 and 受給者（不動産）: adding, entering, moving up, deleting,
 * sorting, searching, and the input each screen refuses. Open starts each test from 新規作成 on the
 * main window, lets the caller change the data first, and opens the screen with MDIFormShow(id,
 * "KIHON"), checking its type. Enter adds records with buttonAdd and types their values through
 * FieldBindingTests.Type. Column reads a column in VIEWIDX order, the display order that up,
 * delete and sort change. Every body runs inside Answering with a function that picks the answer
 * to each message: First takes the first button, and others record the message ID.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hotei.Tests.Main;
using static Hotei.Tests.Main.MainWindowTests;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.Screens
{
    /// <summary>市町村・社員・受給者の画面：追加・入力・並べ替え・削除と、画面が拒む入力（新規作成したデータの上で）。</summary>
    public class MasterScreenTests
    {
        /// <summary>新規作成して（before でデータを整えて）、メニューと同じく MDIFormShow(id, "KIHON") で画面を開く。</summary>
        static T Open<T>(string id, Action<DataManager> before = null) where T : FormMDIBaseHotei
        {
            FormMain main = MainWindowTests.Window();
            // _dataManager is private to FormMainBase, so it is read by reflection. Modified is
            // cleared before 新規作成.
            var d = (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            d.Modified = false;
            MainWindowTests.Tool(main, main.Toolbars.Tools["新規作成"]);
            // before runs after 新規作成 and before the screen opens, so settings such as
            // KKIHON_T_1_1_7 are in place when the screen is chosen.
            before?.Invoke(d);
            main.MDIFormShow(id, "KIHON", "");
            return Assert.IsType<T>(main.ActiveMdiChild);
        }

        /// <summary>
        /// Looks the field up on o's runtime type, public or not. A private field declared only on
        /// a base class is not found, and the cast then throws.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        static void Click(Form f, string button) => Field<Button>(f, button).PerformClick();

        /// <summary>
        /// Values are converted with ToString, so DBNull comes back as "".
        /// </summary>
        static string[] Column(FormMDIBaseHotei f, string column) =>
            f.D.T.Tables[f.TableName].Select("", "VIEWIDX").Select(r => r[column].ToString()).ToArray();

        /// <summary>画面の先頭のレコードに値を入れ、追加ボタンで残りを足して入れる（fnos・各レコードの値は "," 区切り）。</summary>
        static void Enter(FormMDIBaseHotei f, string fnos, params string[] records)
        {
            for (int i = 0; i < records.Length; i++)
            {
                // Example: Enter(f, "KSITYO_D_1_C11", "千代田区", "港区") on an empty table clicks Add,
                // types 千代田区, clicks Add again and types 港区. When the table already has a row, the
                // first record goes into the current one.
                if (i > 0 || f.D.T.Tables[f.TableName].Rows.Count == 0) Click(f, "buttonAdd");
                // Field keys and values are split on ",", so a value cannot contain a comma. A
                // record with fewer values than fields throws IndexOutOfRangeException.
                string[] fields = fnos.Split(','), values = records[i].Split(',');
                for (int j = 0; j < fields.Length; j++) FieldBindingTests.Type(f, fields[j], values[j]);
            }
        }

        static readonly Func<Fc.MessageSetting, string> First = m => m.Button.Count > 0 ? m.Button[0] : "OK";

        [Fact]
        public void Municipalities()
        {
            Answering(First, () =>
            {
                var f = Open<Table_KSITYO_0>("KSITYO");
                Enter(f, "KSITYO_D_1_C11", "千代田区", "港区");
                Assert.Equal(new[] { "千代田区", "港区" }, Column(f, "C11"));
                // 港区, the record entered last, is the current one: Up moves it to the front, and
                // Delete then removes it, leaving 千代田区.
                Click(f, "buttonUp");
                Assert.Equal(new[] { "港区", "千代田区" }, Column(f, "C11"));
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "千代田区" }, Column(f, "C11"));
            });
        }

        /// <summary>訂正のデータ（KKIHON_T_1_1_7）では市町村は Table_KSITYO_1 で開く。</summary>
        [Fact]
        public void MunicipalitiesOfACorrection()
        {
            Answering(First, () =>
            {
                // With KKIHON_T_1_1_7 = 1 set before opening, the same id opens Table_KSITYO_1
                // instead of Table_KSITYO_0.
                var f = Open<Table_KSITYO_1>("KSITYO", d => d["KKIHON_T_1_1_7"].I = 1);
                Enter(f, "KSITYO_D_1_C11", "千代田区", "港区");
                // The current record is the second one entered, 港区, so Delete leaves 千代田区.
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "千代田区" }, Column(f, "C11"));
            });
        }

        /// <summary>社員情報の提出市町村は選んだ市町村になる（C2 にその市町村の C1）。</summary>
        [Fact]
        public void EmployeeMunicipalityChosen()
        {
            Answering(First, () =>
            {
                var m = Open<Table_KSITYO_0>("KSITYO");
                Enter(m, "KSITYO_D_1_C11", "SHINJUKU", "SHIBUYA");
                ((FormMain)m.MdiParent).MDIFormShow("KSYAIN", "KIHON", "");
                var f = Assert.IsType<Table_KSYAIN>(m.MdiParent.ActiveMdiChild);
                // Employee A chooses SHIBUYA and B chooses SHINJUKU through C19. Their C2 values
                // are therefore the municipalities' C1 values in reverse order.
                Enter(f, "KSYAIN_D_1_C14,KSYAIN_D_1_C19", "A,SHIBUYA", "B,SHINJUKU");
                Assert.Equal(Enumerable.Reverse(Column(m, "C1")), Column(f, "C2"));
                // The editor is still the C19 combo typed last. It lists a blank first and then
                // the municipalities in their order.
                Assert.Equal(new[] { "", "SHINJUKU", "SHIBUYA" }, ((ComboBox)f.Row.Editor).Items.Cast<string>());
            });
        }

        static Table_KSYAIN ThreeEmployees()
        {
            var f = Open<Table_KSYAIN>("KSYAIN");
            // The employee numbers 3, 1, 2 differ from the entry order, so sorting by number
            // changes the order of the names.
            Enter(f, "KSYAIN_D_1_C11,KSYAIN_D_1_C14", "3,山田　太郎", "1,佐藤　花子", "2,鈴木　一郎");
            Assert.Equal(new[] { "山田　太郎", "佐藤　花子", "鈴木　一郎" }, Column(f, "C14"));
            return f;
        }

        [Fact]
        public void Employees()
        {
            Answering(First, () =>
            {
                var f = ThreeEmployees();
                // The current record is 鈴木, the one entered last. Up swaps it with 佐藤, and Delete
                // then removes 鈴木.
                Click(f, "buttonUp");
                Assert.Equal(new[] { "山田　太郎", "鈴木　一郎", "佐藤　花子" }, Column(f, "C14"));
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "山田　太郎", "佐藤　花子" }, Column(f, "C14"));
            });
        }

        [Fact]
        public void EmployeesBulkDeleted()
        {
            Answering(First, () =>
            {
                var f = ThreeEmployees();
                using (var bulk = new FormKSYAINDelete(f))
                {
                    bulk.Show(f);
                    // The first and third entries, 山田 and 鈴木, are checked. OK deletes both,
                    // leaving only 佐藤.
                    bulk.SetChecked(0, true);
                    bulk.SetChecked(2, true);
                    Click(bulk, "buttonOK");
                }
                Assert.Equal(new[] { "佐藤　花子" }, Column(f, "C14"));
            });
        }

        [Fact]
        public void EmployeesSortedByNumber()
        {
            Answering(First, () =>
            {
                var f = ThreeEmployees();
                // Sorting by 社員No. renumbers VIEWIDX, so the names end up in employee-number
                // order.
                using (var sort = new FormSort1(f, FormSort1.SortID.SYAIN))
                {
                    sort.Show(f);
                    Field<ComboBox>(sort, "comboBox1").SelectedItem = "社員No.";
                    Click(sort, "buttonOK");
                }
                Assert.Equal(new[] { "1", "2", "3" }, Column(f, "C11"));
                Assert.Equal(new[] { "佐藤　花子", "鈴木　一郎", "山田　太郎" }, Column(f, "C14"));
            });
        }

        [Fact]
        public void EmployeeSearchedByName()
        {
            Answering(First, () =>
            {
                var f = ThreeEmployees();
                // The search starts from the first record, so finding 鈴木 proves the current record
                // moved.
                f.ToolBarDataSelect.buttonFirst.PerformClick();
                Click(f, "buttonSearch");
                // buttonSearch creates the search form in _formEmployeeSerch. finally closes it
                // even when an assertion fails.
                var search = Field<FormEmployeeSerch>(f, "_formEmployeeSerch");
                try
                {
                    Field<ComboBox>(search, "comboBox1").SelectedItem = "氏名";
                    Field<Control>(search, "dialogTextBox1").Text = "鈴木";
                    Click(search, "buttonOK");
                    Assert.Equal("鈴木　一郎", f.D["KSYAIN_D_1_C14"].S);
                }
                finally { search.Close(); }
            });
        }

        [Fact]
        public void Recipients()
        {
            Answering(First, () =>
            {
                var f = Open<Table_KJUKYU>("KJUKYU");
                Enter(f, "KJUKYU_D_1_C15", "田中税理士事務所", "高橋デザイン");
                Click(f, "buttonUp");
                Assert.Equal(new[] { "高橋デザイン", "田中税理士事務所" }, Column(f, "C15"));
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "田中税理士事務所" }, Column(f, "C15"));
            });
        }

        /// <summary>受給者の号を選ぶと、種類・名称と納付書区分はその号のものを出す（前の受給者の項目は残さない）。</summary>
        [Fact]
        public void RecipientKindFollowsGo()
        {
            Answering(First, () =>
            {
                var f = Open<Table_KJUKYU>("KJUKYU");
                // Choosing the ４ 号 must fill C17's list with that 号's kinds and C18 with its three
                // codes plus a blank.
                Enter(f, "KJUKYU_D_1_C15,KJUKYU_D_1_C16", "TANAKA,４ 野球選手・外交員等");
                Assert.Equal(new[] { "４ 野球選手・外交員等" }, Column(f, "C16"));
                f.MoveFieldNo("KJUKYU_D_1_C17");
                Assert.Contains("外交員報酬", ((ComboBox)f.Row.Editor).Items.Cast<string>());
                f.MoveFieldNo("KJUKYU_D_1_C18");
                Assert.Equal(new[] { "", "03 職業野球の選手等の報酬・料金", "04 職業拳闘家の報酬", "05 外交員等の報酬・料金" }, ((ComboBox)f.Row.Editor).Items.Cast<string>());
                Click(f, "buttonAdd");                                   // ２号 has no codes: CODE(0号用) offers the blank only
                FieldBindingTests.Type(f, "KJUKYU_D_1_C16", "２ 弁護士・税理士等");
                f.MoveFieldNo("KJUKYU_D_1_C18");
                Assert.Equal(new[] { "" }, ((ComboBox)f.Row.Editor).Items.Cast<string>());
                Click(f, "buttonAdd");                                   // no 号 yet: the 0号 list is empty, so nothing
                f.MoveFieldNo("KJUKYU_D_1_C17");
                Assert.Empty(((ComboBox)f.Row.Editor).Items);
            });
        }

        [Fact]
        public void RealEstateRecipients()
        {
            Answering(First, () =>
            {
                var f = Open<Table_KFUDOU>("KFUDOU");
                Enter(f, "KFUDOU_D_1_C16", "伊藤不動産", "渡辺商事");
                Click(f, "buttonUp");
                Assert.Equal(new[] { "渡辺商事", "伊藤不動産" }, Column(f, "C16"));
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "伊藤不動産" }, Column(f, "C16"));
            });
        }

        /// <summary>受給者（不動産）の検索は、社員・受給者の検索と同じく最初の項目（受給者No.）で開き、最初の検索で見つける。</summary>
        [Fact]
        public void RealEstateRecipientSearchedByNumber()
        {
            Answering(First, () =>
            {
                var f = Open<Table_KFUDOU>("KFUDOU");
                // The numbers 11 and 12 are entered. The search is given "12" without choosing an
                // item, which relies on it opening on 受給者No.
                Enter(f, "KFUDOU_D_1_C11,KFUDOU_D_1_C16", "11,伊藤不動産", "12,渡辺商事");
                f.ToolBarDataSelect.buttonFirst.PerformClick();
                Click(f, "buttonSearch");
                var search = Field<FormKFUDOUSearch>(f, "_formKFUDOUSearch");
                try
                {
                    Field<Control>(search, "dialogTextBox1").Text = "12";
                    Click(search, "buttonOK");
                    Assert.Equal("渡辺商事", f.D["KFUDOU_D_1_C16"].S);
                }
                finally { search.Close(); }
            });
        }

        /// <summary>受給者（不動産）の画面を、受給者が入ったまま開き直しても、後の入力は計算される（配当の金額 = 株式の数 × 1株当たり）。</summary>
        [Fact]
        public void RealEstateRecipientsReopenedLeaveTheCalculationOn()
        {
            Answering(First, () =>
            {
                var f = Open<Table_KFUDOU>("KFUDOU");
                Enter(f, "KFUDOU_D_1_C16", "伊藤不動産");
                var main = (FormMain)f.MdiParent;
                // Closing and reopening the screen while a recipient exists is the case under
                // test. The calculation must still run on later input.
                f.Close();
                main.MDIFormShow("KFUDOU", "KIHON", "");
                // 12.5 is entered as the per-share amount, and 10000 as the number of shares on
                // the next screen: 10000 × 12.5 = 125000.
                Reports.ReportScreenTests.Enter(Reports.ReportScreenTests.Open(main, "GHAITO", "HAITO"), "GHAITO_T_3_1_1", "12.5");
                var h = Reports.ReportScreenTests.Open(main, "HAITOU", "HAITO");
                Reports.ReportScreenTests.Enter(h, "HAITOU_D_1_C23", "10000");
                Assert.Equal(125000m, h.D["HAITOU_D_1_C27"].C);
            });
        }

        /// <summary>取込用ID（設定 KKIHON_T_1_1_21 = 0 の時だけ画面にある）：重複・英数字以外・短いパスワードを拒む。</summary>
        [Fact]
        public void EmployeeImportIdAndPasswordAreChecked()
        {
            // shown keeps the ID of the latest message. Every message is answered "OK".
            string shown = null;
            Answering(m => { shown = m.ID; return "OK"; }, () =>
            {
                // KKIHON_T_1_1_21 = 0 is set before opening, because only then does the screen
                // have the import-ID field C42.
                var f = Open<Table_KSYAIN>("KSYAIN", d => d["KKIHON_T_1_1_21"].I = 0);
                FieldBindingTests.Type(f, "KSYAIN_D_1_C42", "abc123");
                Click(f, "buttonAdd");
                // "abc123" is already used by the first record, so the second record's entry is
                // refused with HOTEI140 and the field left empty.
                FieldBindingTests.Type(f, "KSYAIN_D_1_C42", "abc123");
                Assert.Equal("HOTEI140", shown);
                Assert.Equal("", f.D["KSYAIN_D_1_C42"].S);
                // The hyphen in "ab-1" is refused with HOTEI142. "xyz789" is then accepted
                // unchanged.
                FieldBindingTests.Type(f, "KSYAIN_D_1_C42", "ab-1");
                Assert.Equal("HOTEI142", shown);
                Assert.Equal("", f.D["KSYAIN_D_1_C42"].S);
                FieldBindingTests.Type(f, "KSYAIN_D_1_C42", "xyz789");
                Assert.Equal("xyz789", f.D["KSYAIN_D_1_C42"].S);
                // A five-character password "abc12" is refused with HOTEI143 and not stored.
                FieldBindingTests.Type(f, "KSYAIN_D_1_C43", "abc12");
                Assert.Equal("HOTEI143", shown);
                Assert.Equal("", f.D["KSYAIN_D_1_C43"].S);
            });
        }

        /// <summary>同じ市町村名は計算の後に警告する（入力は残る）。</summary>
        [Fact]
        public void ASecondMunicipalityOfTheSameNameIsWarned()
        {
            string shown = null;
            Answering(m => { shown = m.ID; return "OK"; }, () =>
            {
                var f = Open<Table_KSITYO_0>("KSITYO");
                // The second 千代田区 is typed into a new record, and HOTEI055 must be the message
                // last shown.
                Enter(f, "KSITYO_D_1_C11", "千代田区", "千代田区");
                Assert.Equal("HOTEI055", shown);
            });
        }

        [Fact]
        public void ClearingAMunicipalityStillLinkedAsksFirst()
        {
            string shown = null;
            // Every message is answered "Cancel", so the test checks that cancelling keeps both
            // the name and the employee's link.
            Answering(m => { shown = m.ID; return "Cancel"; }, () =>
            {
                var f = Open<Table_KSITYO_0>("KSITYO");
                FieldBindingTests.Type(f, "KSITYO_D_1_C11", "千代田区");
                HoteiUtility.CreateNewData(f.D, 1, "KSYAIN1");
                DataRow emp = f.D.T.Tables["KSYAIN1"].Rows[0];
                // Linking the employee to the municipality through C2 = C1 makes clearing the name
                // need confirmation (HOTEI027).
                emp["C2"] = f.D.T.Tables["KSITYO1"].Rows[0]["C1"];
                FieldBindingTests.Type(f, "KSITYO_D_1_C11", "");
                Assert.Equal("HOTEI027", shown);
                Assert.Equal("千代田区", f.D["KSITYO_D_1_C11"].S);
                Assert.Equal(f.D.T.Tables["KSITYO1"].Rows[0]["C1"], emp["C2"]);
            });
        }

        /// <summary>訂正のデータで、使用料などの入力に使われている受給者は削除しない。</summary>
        [Fact]
        public void RealEstateRecipientInUseIsNotDeleted()
        {
            string shown = null;
            Answering(m => { shown = m.ID; return "OK"; }, () =>
            {
                // KKIHON_T_1_1_7 = 1 makes this a correction data set, the case the summary
                // describes.
                var f = Open<Table_KFUDOU>("KFUDOU", d => d["KKIHON_T_1_1_7"].I = 1);
                Enter(f, "KFUDOU_D_1_C16", "伊藤不動産", "渡辺商事");
                HoteiUtility.CreateNewData(f.D, 1, "SIYORY1");
                // The usage-fee row points at the current recipient, 渡辺商事. Delete is refused with
                // HOTEI059, and both recipients remain.
                f.D.T.Tables["SIYORY1"].Rows[0]["C1"] = f.GetActiveRow()["C1"];
                Click(f, "buttonDelete");
                Assert.Equal("HOTEI059", shown);
                Assert.Equal(new[] { "伊藤不動産", "渡辺商事" }, Column(f, "C16"));
            });
        }
    }
}
