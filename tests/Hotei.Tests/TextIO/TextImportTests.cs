/*
 * Drives the text-import dialog and the text-output dialog against in-memory data sets, the way
 * their buttons run them. The tests check the rows each import type writes, the messages shown,
 * the same-person rule, the encoding setting, and round trips from output back to import. Csv
 * writes a test file into a per-run temporary folder. Import shows the dialog with every message
 * answered by a hook and returns the message ids in the order shown. Rows reads a table in view
 * order. Employees builds the usual starting data by importing municipalities before employees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.TextIO
{
    /// <summary>
    /// テキスト読込（FormTextIO3 → TextImportManager / ImportClass）と出力（FormTextIO）:
    /// each input type as the dialog runs it, the check rules, the same-person rule, encodings, and the main window's tool keys.
    /// </summary>
    public class TextImportTests
    {
        /// <summary>
        /// Default encoding for the test files written and for reading back exported files.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// A new folder for each run, so file names need not differ between runs; the static
        /// constructor creates it and puts Config.xml there.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "hotei_textio_" + Guid.NewGuid().ToString("N"));

        static TextImportTests()
        {
            Directory.CreateDirectory(Dir);
            ConfigManager.ConfigFilePath = Path.Combine(Dir, "Config.xml");
        }

                /// <summary>
                /// Converts line ends to CRLF, writes in Shift_JIS unless another encoding is
                /// given, and returns the full path; writing the same name again overwrites the
                /// file.
                /// </summary>
                static string Csv(string name, string text, Encoding enc = null)
        {
            string p = Path.Combine(Dir, name);
            File.WriteAllText(p, text.Replace("\n", "\r\n"), enc ?? Sjis);
            return p;
        }

        /// <summary>
        /// The field must be declared on the object's own runtime type, because private fields of
        /// base types are not found by GetField with these flags.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>FormTextIO3 as the 読込 button runs it; returns the message ids shown. alert answers HOTEI033.</summary>
        static List<string> Import(DataManager d, TextImportManager.InputType type, string[] files, int[] months = null,
            Action<FormTextIO3> setup = null, string alert = "Yes", FormMain main = null)
        {
            var shown = new List<string>();
            // Each message is answered without appearing and its id is recorded. HOTEI033 gets the
            // alert answer; any other message gets its first button, or OK when it has no buttons.
            Fc.MessageManager.AnswerHook = m => { shown.Add(m.ID); return m.ID == "HOTEI033" ? alert : (m.Button.Count > 0 ? m.Button[0] : "OK"); };
            try
            {
                using (var f = new FormTextIO3(type, d, d.MessageManKobetu, main))
                {
                    f.Show();
                    setup?.Invoke(f);
                    f.SetFiles(files, months);
                    // Asserts that Execute's return value equals the dialog's IsCalc afterwards.
                    Assert.Equal(f.Execute(), f.IsCalc);
                    f.Close();
                }
            }
            finally { Fc.MessageManager.AnswerHook = null; }
            // Tests compare this whole list, so both the order and the count of messages matter.
            return shown;
        }

        /// <summary>
        /// Empty filter, sorted by VIEWIDX, so index 0 is the first row in view order.
        /// </summary>
        static DataRow[] Rows(DataManager d, string table) => d.T.Tables[table].Select("", "VIEWIDX");

        /// <summary>
        /// Two municipalities. Each postal code is split on import, e.g. 1008111 becomes 100 and
        /// 8111 in MunicipalitiesAreImported.
        /// </summary>
        const string Sityo = "市町村名,郵便番号,提出先所在地\n札幌市,0600001,北海道札幌市中央区北１条西２丁目\n千代田区,1008111,東京都千代田区九段南１－２－１\n";
        /// <summary>
        /// Three employees with era dates, e.g. 平成2年4月1日, which is stored as month 4 and day 1. The
        /// third employee has an empty 提出市町村.
        /// </summary>
        const string Syain = "社員No.,氏名,氏名(カナ),所属,生年月日,郵便番号,住所,提出市町村\n"
            + "1,山田　太郎,ヤマダ　タロウ,営業部,平成2年4月1日,0600001,北海道札幌市中央区1-1,札幌市\n"
            + "2,佐藤　花子,サトウ　ハナコ,総務部,昭和60年12月3日,1000001,東京都千代田区2-2,千代田区\n"
            + "3,鈴木　一郎,スズキ　イチロウ,開発部,平成10年1月20日,2200001,神奈川県横浜市3-3,\n";

        /// <summary>市町村 and three employees: the rows the screens show.</summary>
        static DataManager Employees()
        {
            // Municipalities come first because each employee names a 提出市町村, and an unregistered
            // one raises HOTEI033 (see AlertsAskToGoOn). HOTEI034 appears when an import succeeds.
            var d = NewDataSet.Create(false);
            Assert.Contains("HOTEI034", Import(d, TextImportManager.InputType.市町村情報, new[] { Csv("市町村.csv", Sityo) }));
            Assert.Contains("HOTEI034", Import(d, TextImportManager.InputType.社員情報, new[] { Csv("社員.csv", Syain) }));
            return d;
        }

        [Fact]
        public void MunicipalitiesAreImported()
        {
            var d = NewDataSet.Create(false);
            Import(d, TextImportManager.InputType.市町村情報, new[] { Csv("市町村.csv", Sityo) });
            var r = Rows(d, "KSITYO1");
            Assert.Equal(new[] { "札幌市", "千代田区" }, r.Select(x => x["C11"].ToString()));
            // Second row, 千代田区: 1008111 is split into its first three digits (100) and last four
            // (8111).
            Assert.Equal("100", r[1]["C12"].ToString());
            Assert.Equal("8111", r[1]["C13"].ToString());
            Assert.Equal("東京都千代田区九段南１－２－１", r[1]["C15"].ToString());
        }

        [Fact]
        public void EmployeesAreImported()
        {
            var d = Employees();
            var r = Rows(d, "KSYAIN1");
            Assert.Equal(new[] { "山田　太郎", "佐藤　花子", "鈴木　一郎" }, r.Select(x => x["C14"].ToString()));
            Assert.Equal("ヤマダ　タロウ", r[0]["C13"].ToString());
            Assert.Equal("営業部", r[0]["C12"].ToString());
            // Converted to int so the check does not depend on the column's stored numeric type.
            Assert.Equal(new object[] { 4, 1 }, new[] { r[0]["C53"], r[0]["C54"] }.Select(x => (object)Convert.ToInt32(x)));
            // Only the first three digits of 0600001 go into C16.
            Assert.Equal("060", r[0]["C16"].ToString());
            Assert.Equal("札幌市", r[0]["C19"].ToString());
            // Each imported employee also gets a KOBETU2 row, so three employees give three rows.
            Assert.Equal(3, d.T.Tables["KOBETU2"].Rows.Count);
        }

        [Fact]
        public void MonthlyPayOfTwoMonthsIsImported()
        {
            var d = Employees();
            string jan = Csv("給与1月.csv", "社員No.,氏名,総支給金額,健康保険,所得税\n1,山田　太郎,300000,15000,6640\n2,佐藤　花子,250000,12500,5200\n");
            string feb = Csv("給与2月.csv", "社員No.,氏名,総支給金額,所得税\n1,山田　太郎,310000,6860\n");
            // The January file is paired with month index 0 and February with 1. Their figures
            // land in the C13xx and C14xx columns, e.g. 300000 in C1301 and 310000 in C1401.
            Import(d, TextImportManager.InputType.給与データ, new[] { jan, feb }, new[] { 0, 1 });
            var r = Rows(d, "KMESAI1");
            Assert.Equal(300000m, Convert.ToDecimal(r[0]["C1301"]));
            Assert.Equal(15000m, Convert.ToDecimal(r[0]["C1304"]));
            Assert.Equal(6640m, Convert.ToDecimal(r[0]["C1311"]));
            Assert.Equal(310000m, Convert.ToDecimal(r[0]["C1401"]));
            Assert.Equal(250000m, Convert.ToDecimal(r[1]["C1301"]));
            // 佐藤 is not in the February file, so C1401 stays 0. The February file also has no 健康保険
            // column at all.
            Assert.Equal(0m, Convert.ToDecimal(r[1]["C1401"]));
        }

        /// <summary>データ型変換エラー (a letter in 所得税): Yes reads that figure as 0 and the rest of the row.</summary>
        [Fact]
        public void AFigureWithALetterIsReadAsZero()
        {
            var d = Employees();
            // 3O00 contains the letter O. The hook answers the HOTEI033 alert with Yes, so the row
            // loads with 所得税 as 0 and the other figures intact.
            Assert.Equal(new[] { "HOTEI033", "HOTEI034" }, Import(d, TextImportManager.InputType.給与データ,
                new[] { Csv("給与O.csv", "社員No.,氏名,総支給金額,所得税,住民税,扶養者数\n1,山田　太郎,300000,3O00,8000,2\n") }, new[] { 0 }));
            var r = Rows(d, "KMESAI1")[0];
            Assert.Equal(new[] { 300000m, 0m, 8000m, 2m }, new[] { "C1301", "C1311", "C1312", "C1316" }.Select(c => Convert.ToDecimal(r[c])));
        }

        /// <summary>給与・賞与の明細 open on the cell the file changes: the cell shows the figure read, and leaving it keeps that figure.</summary>
        [Fact]
        public void TheOpenCellOfThePayStatementShowsTheFigureRead()
        {
            // Empty answer list, new company, and the 明細 screen on month index 0 with the cursor
            // in C1316 before the import runs.
            Entry.EntryScreenTests.Answer(new List<string>());
            var f = Entry.EntryScreenTests.NewCompany();
            var m = Entry.EntryScreenTests.Open<Table_KMESAI>(f, "KMESAI");
            m.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex = 0;
            Assert.True(m.MoveFieldNo("KMESAI_D_1_C1316"));
            var d = Entry.EntryScreenTests.Data(f);
            // The file has no 社員No., so the name-only rule is chosen. The main window is passed in
            // as well.
            Import(d, TextImportManager.InputType.給与データ, new[] { Csv("扶養.csv", "氏名,扶養者数\n山田　太郎,2\n") }, new[] { 0 },
                t => Field<RadioButton>(t, "rdoSameName").Checked = true, main: f);
            ((Hand.Fendevio.Lambda.Controls.IInputCompo)m.Row.Editor).LeaveCell();
            Assert.Equal(2m, Convert.ToDecimal(Rows(d, "KMESAI1")[0]["C1316"]));
        }

        [Fact]
        public void BonusIsImported()
        {
            var d = Employees();
            // The rate 4.084 has decimals; only the amounts are checked here.
            Import(d, TextImportManager.InputType.賞与データ, new[] { Csv("賞与.csv", "社員No.,氏名,総支給金額,税率,所得税\n1,山田　太郎,500000,4.084,20420\n") }, new[] { 0 });
            var r = Rows(d, "KMESAI1")[0];
            Assert.Equal(500000m, Convert.ToDecimal(r["C2601"]));
            Assert.Equal(20420m, Convert.ToDecimal(r["C2611"]));
        }

        [Fact]
        public void FeeRecipientsAndPaymentsAreImported()
        {
            var d = NewDataSet.Create(false);
            Import(d, TextImportManager.InputType.受給者情報, new[] { Csv("受給者.csv", "氏名,氏名(カナ),住所\n田中　税理,タナカ　ゼイリ,東京都新宿区1-1\n") });
            var j = Rows(d, "KJUKYU1");
            Assert.Equal("田中　税理", j[0]["C15"].ToString());
            Assert.Equal("タナカ　ゼイリ", j[0]["C20"].ToString());
            Assert.Equal("東京都新宿区1-1", j[0]["C14"].ToString());

            // 支払毎入力 needs the payee registered: an unknown name is critical
            string pay = "支払月日,支払を受ける者(氏名),区分・上段(該当号),納付書区分コード,支払金額,源泉税額\n4月1日,{0},{1},5,100000,10210\n";
            Assert.Contains("HOTEI032", Import(d, TextImportManager.InputType.支払毎入力, new[] { Csv("支払毎x.csv", string.Format(pay, "未登録　太郎", 4)) }));
            // 区分は選択リスト（GOTRAN_D_1_C304）の号、納付書区分コードはその号のリスト（CODE_4GO_LIST）から引く。ない号は警告
            Assert.Equal(new[] { "HOTEI033" }, Import(d, TextImportManager.InputType.支払毎入力, new[] { Csv("支払毎9.csv", string.Format(pay, "田中　税理", 9)) }, alert: "No"));
            // With 号 4 and code 5 the import succeeds and stores the full list captions checked
            // below.
            Assert.Equal(new[] { "HOTEI034" }, Import(d, TextImportManager.InputType.支払毎入力, new[] { Csv("支払毎.csv", string.Format(pay, "田中　税理", 4)) }));
            var g = Rows(d, "GOTRAN1")[0];
            Assert.Equal("４ 野球選手・外交員等", g["C304"].ToString());
            Assert.Equal("05 外交員等の報酬・料金", g["C306"].ToString());
            // 4月1日 becomes month 4, day 1.
            Assert.Equal(new object[] { 4, 1 }, new[] { g["C301"], g["C302"] }.Select(x => (object)Convert.ToInt32(x)));
            Assert.Equal("田中　税理", g["C303"].ToString());
            Assert.Equal(100000m, Convert.ToDecimal(g["C309"]));
            Assert.Equal(10210m, Convert.ToDecimal(g["C310"]));
        }

        [Fact]
        public void RealEstateRecipientsAreImported()
        {
            var d = NewDataSet.Create(false);
            Import(d, TextImportManager.InputType.不動産情報, new[] { Csv("不動産.csv", "氏名,住所\n木村　大家,大阪府大阪市2-2\n") });
            var r = Rows(d, "KFUDOU1");
            Assert.Equal("木村　大家", r[0]["C16"].ToString());
            Assert.Equal("大阪府大阪市2-2", r[0]["C14"].ToString());
        }

        /// <summary>重大エラー (HOTEI040 missing required column, HOTEI032 bad date / duplicate person) load nothing.</summary>
        [Fact]
        public void CriticalErrorsLoadNothing()
        {
            var d = Employees();
            // Each critical case shows only its one message. The row count below stays at the
            // three employees from Employees.
            Assert.Equal(new[] { "HOTEI040" }, Import(d, TextImportManager.InputType.社員情報, new[] { Csv("氏名なし.csv", "社員No.,所属\n4,総務部\n") }));
            // The Western-style date 1990年4月1日 is rejected, while era dates such as 平成2年4月1日 load.
            Assert.Equal(new[] { "HOTEI032" }, Import(d, TextImportManager.InputType.社員情報, new[] { Csv("日付.csv", "社員No.,氏名,生年月日\n5,高橋　次郎,1990年4月1日\n") }));
            // The same number and name twice in one file counts as a duplicate person.
            Assert.Equal(new[] { "HOTEI032" }, Import(d, TextImportManager.InputType.社員情報, new[] { Csv("重複.csv", "社員No.,氏名\n6,伊藤　三郎\n6,伊藤　三郎\n") }));
            Assert.Equal(3, d.T.Tables["KSYAIN1"].Rows.Count);
        }

        /// <summary>The message box itself (no answering hook) shows HOTEI040's detail with the file and the missing column FormTextIO3 hands in.</summary>
        [Fact]
        public void TheMessageBoxShowsTheFileAndTheReason()
        {
            // No answer hook here, so real message dialogs open. A 200 ms timer closes each
            // MessageDialog and collects the text of it and all its child controls.
            string file = Csv("氏名なし.csv", "社員No.,所属\n4,総務部\n"), text = "";
            // Declared as null first so the lambda can call itself for child controls.
            Func<Control, string> texts = null;
            texts = c => c.Text + "\n" + string.Join("\n", c.Controls.Cast<Control>().Select(texts));
            using (var timer = new Timer { Interval = 200, Enabled = true })
            using (var f = new FormTextIO3(TextImportManager.InputType.社員情報, NewDataSet.Create(false), new Hand.Fendevio.MahoujinCommon2.MessageManager(), null))
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a copy first, because closing a form changes
                    // Application.OpenForms while the loop runs.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageDialog").ToArray())
                    {
                        text += texts(box);
                        box.Close();
                    }
                };
                f.Show();
                f.SetFiles(new[] { file }, null);
                // Execute waits on the modal message box; the timer still fires because the modal
                // loop keeps processing messages.
                f.Execute();
            }
            Assert.Contains("このファイルは取り込めません", text);
            Assert.Contains("ファイル：氏名なし.csv", text);
            Assert.Contains("必須項目（氏名）の列が指定されていません。", text);
        }

        /// <summary>警告 (an unregistered 提出市町村): No cancels, Yes loads the row with the field left blank.</summary>
        [Fact]
        public void AlertsAskToGoOn()
        {
            var d = Employees();
            string file = Csv("警告.csv", "社員No.,氏名,提出市町村\n7,渡辺　四郎,大阪市\n");
            // No: only the alert is shown and nothing loads, so there are still three rows.
            Assert.Equal(new[] { "HOTEI033" }, Import(d, TextImportManager.InputType.社員情報, new[] { file }, alert: "No"));
            Assert.Equal(3, d.T.Tables["KSYAIN1"].Rows.Count);
            // Yes: the same file now loads the row, with 提出市町村 (C19) left blank.
            Assert.Equal(new[] { "HOTEI033", "HOTEI034" }, Import(d, TextImportManager.InputType.社員情報, new[] { file }));
            var r = Rows(d, "KSYAIN1").Last();
            Assert.Equal("渡辺　四郎", r["C14"].ToString());
            Assert.Equal("", r["C19"].ToString());
        }

        /// <summary>同一人物: 社員No.と氏名 adds a new person when the number differs; 氏名のみ updates the one with that name.</summary>
        [Fact]
        public void SamePersonRule()
        {
            var d = Employees();
            // The default rule matches number and name. Number 9 differs from 佐藤's 2, so a fourth
            // person is added.
            Import(d, TextImportManager.InputType.社員情報, new[] { Csv("番号違い.csv", "社員No.,氏名,所属\n9,佐藤　花子,人事部\n") });
            Assert.Equal(4, d.T.Tables["KSYAIN1"].Rows.Count);
            Import(d, TextImportManager.InputType.社員情報, new[] { Csv("氏名のみ.csv", "氏名,所属\n鈴木　一郎,経理部\n") },
                setup: f => Field<RadioButton>(f, "rdoSameName").Checked = true);
            Assert.Equal(4, d.T.Tables["KSYAIN1"].Rows.Count);
            Assert.Equal("経理部", Rows(d, "KSYAIN1")[2]["C12"].ToString());
            Assert.Equal((int)TextImportManager.SamePersonJudgeType.氏名のみ, d[TextImportManager.TSAMEPERSONJUDGE].I);
        }

        /// <summary>The file is read in ConfigManager.Setting.TextEncoding: UTF-8 reads UTF-8, and a Shift_JIS file then finds no columns.</summary>
        [Fact]
        public void EncodingFollowsTheSetting()
        {
            var d = NewDataSet.Create(false);
            var setting = ConfigManager.GetInstance().Setting;
            // 1 selects UTF-8, going by this test's summary. The setting comes from the shared
            // ConfigManager instance, so finally restores 0 for the other tests.
            setting.TextEncoding = 1;
            try
            {
                Import(d, TextImportManager.InputType.社員情報, new[] { Csv("utf8.csv", "社員No.,氏名\n8,中村　五郎\n", new UTF8Encoding(false)) });
                Assert.Equal("中村　五郎", Rows(d, "KSYAIN1")[0]["C14"].ToString());
                // The Shift_JIS header read as UTF-8 matches no column name, so the required 氏名 is
                // missing and HOTEI040 appears.
                Assert.Equal(new[] { "HOTEI040" }, Import(d, TextImportManager.InputType.社員情報, new[] { Csv("sjis.csv", "社員No.,氏名\n9,小林　六郎\n") }));
            }
            finally { setting.TextEncoding = 0; }
        }

        /// <summary>出力 of the checked lists into a new folder, as the dialog's button runs it; returns the folder.</summary>
        static string Export(DataManager d, params string[] checks)
        {
            // A new folder for each call, so each export's files can be found alone with GetFiles.
            string dir = Path.Combine(Dir, "out" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Every message is answered OK and not shown.
            Fc.MessageManager.AnswerHook = m => "OK";
            try
            {
                using (var io = new FormTextIO(null, FormTextIO.TextIO.出力, d, d.MessageManKobetu, null))
                {
                    io.Show();
                    // The output folder is taken from this label's text.
                    Field<Control>(io, "lblFileDirectory").Text = dir;
                    foreach (string c in checks) Field<CheckBox>(io, c).Checked = true;
                    // Execute is non-public, so it is invoked by reflection, and it must return
                    // true.
                    Assert.True((bool)typeof(FormTextIO).GetMethod("Execute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(io, null));
                    io.Close();
                }
            }
            finally { Fc.MessageManager.AnswerHook = null; }
            return dir;
        }

        /// <summary>出力 writes 社員.csv / 市町村.csv with the titles row; importing them into new data gives the same rows.</summary>
        [Fact]
        public void ExportedEmployeesImportBackTheSame()
        {
            var d = Employees();
            // Checks the 社員 and 市町村 lists for output.
            string outDir = Export(d, "chkKSYAIN", "chkKSITYO");
            string[] lines = File.ReadAllLines(Path.Combine(outDir, "社員.csv"), Sjis);
            Assert.StartsWith("社員No.,氏名,氏名(カナ),所属,", lines[0]);
            // The titles row plus the three employees.
            Assert.Equal(4, lines.Length);

            var d2 = NewDataSet.Create(false);
            // Sets the postal code and address combos for re-import of the exported files; the
            // compared columns below depend on these choices.
            Action<FormTextIO3> split = f => { Field<ComboBox>(f, "comboYubin").SelectedIndex = 2; Field<ComboBox>(f, "comboAddress").SelectedIndex = 1; };
            Import(d2, TextImportManager.InputType.市町村情報, new[] { Path.Combine(outDir, "市町村.csv") }, setup: split);
            Import(d2, TextImportManager.InputType.社員情報, new[] { Path.Combine(outDir, "社員.csv") }, setup: split);
            // These columns are joined with | for each row and compared row by row between the
            // original and re-imported data.
            string[] cols = { "C11", "C12", "C13", "C14", "C16", "C17", "C18", "C19", "C51", "C52", "C53", "C54", "C55", "C56" };
            Func<DataManager, string[]> dump = x => Rows(x, "KSYAIN1").Select(r => string.Join("|", cols.Select(c => r[c].ToString()))).ToArray();
            Assert.Equal(dump(d), dump(d2));
        }

        /// <summary>出力 of 年末調整一覧 (one line an item, a total after the employees) writes the 小規模企業共済 total and every item after it.</summary>
        [Fact]
        public void ExportedYearEndListHasEveryTotal()
        {
            // Company builds a computed year-end company. The export folder is new, so the first
            // file in it is the list written.
            var d = Hotei.Tests.YearEnd.YearEndCalculationTests.Company("給与(12月)で調整");
            string[] lines = File.ReadAllLines(Directory.GetFiles(Export(d, "chkNENRN"))[0], Sjis);
            Assert.Contains("　　小規模企業共済掛金控除,0,0", lines);
            // The 源泉徴収税額 line is the last line, after the 小規模企業共済 total.
            Assert.Equal("　　源泉徴収税額,0,0", lines[lines.Length - 1]);
        }

        /// <summary>支払毎入力: the screen's 細目 / 摘要 captions stand over the columns the import fills from 細目 / 摘要 (C307 / C308).</summary>
        [Fact]
        public void PaymentScreenCaptionsStandOverTheImportedColumns()
        {
            var d = NewDataSet.Create(false);
            Import(d, TextImportManager.InputType.受給者情報, new[] { Csv("受給者2.csv", "氏名\n田中　税理\n") });
            Import(d, TextImportManager.InputType.支払毎入力, new[] { Csv("支払毎2.csv",
                "支払月日,支払を受ける者(氏名),区分・上段(該当号),納付書区分コード,細目,摘要,支払金額,源泉税額\n4月1日,田中　税理,4,5,S1,T1,100000,10210\n") });
            var g = Rows(d, "GOTRAN1")[0];
            // Each imported column is matched to its header by the X position of its detail cell.
            // For example, the X of the GOTRAN_D_1_C307 cell finds the header captioned 細目.
            using (var f = new Table_GOTRAN_0())
                foreach (string[] c in new[] { new[] { "細目", "C307", "S1" }, new[] { "摘要", "C308", "T1" } })
                {
                    int x = f.rowList1.MeisaiCells.First(m => m.FieldName == "GOTRAN_D_1_" + c[1]).Location.X;
                    Assert.Equal(c[0], f.rowList1.HeaderFixedCells.First(h => h.Location.X == x).Text);
                    Assert.Equal(c[2], g[c[1]].ToString());
                }
        }

        /// <summary>出力 of 賞与 (1回目) writes the bonus tax rate with its decimals (6.126).</summary>
        [Fact]
        public void ExportedBonusKeepsTheTaxRate()
        {
            var d = Hotei.Tests.YearEnd.YearEndCalculationTests.Company("給与(12月)で調整");
            // Sets the first bonus's rate to 6.126, so the written text must keep all three
            // decimals.
            d.T.Tables["KMESAI1"].Rows[0]["C2610"] = 6.126m;
            string text = File.ReadAllText(Directory.GetFiles(Export(d, "chkKMESAI14"))[0], Sjis);
            Assert.Contains("6.126", text);
        }
    }
}
