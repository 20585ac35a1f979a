/*
 * Runs the declaration import from start to finish against a fresh temporary folder for each fact.
 * MakeZip writes one ZIP per employee ID holding a fuyo and a hoken XML, and DataSet builds a
 * typed DataSet with two employees whose IDs and passwords the ZIPs are matched against. Run
 * passes both through MakeSyainList and LoadSyainData and, when importing, through the non-public
 * JudgeDataAccept step and then ImportSyainData, always in that order. The facts then either read
 * back written columns with Col or inspect each SyainData's Status and error text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using HoteiDB = Hand.Fendevio.Hotei37.DB;
using Hand.Fendevio.NenchoDataImport;
using Hand.Fendevio.NenchoDataImport.UI;
using Xunit;

namespace Hotei.Tests.Nencho
{
    /// <summary>控除申告書データの取込: Call.Execute's import path over a folder of declaration ZIPs.</summary>
    public class NenchoImportTests
    {
        /// <summary>
        /// Builds an XML document with a declaration and the given root from key/value pairs. A
        /// null value makes the key itself be appended as a raw fragment, so nested markup can be
        /// spliced in. Example: X("r", "a", "1", "&lt;b/&gt;", null) gives the declaration followed
        /// by &lt;r&gt;&lt;a&gt;1&lt;/a&gt;&lt;b/&gt;&lt;/r&gt;. An odd-length kv throws on kv[i +
        /// 1].
        /// </summary>
        static string X(string root, params string[] kv)
        {
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><" + root + ">");
            for (int i = 0; i < kv.Length; i += 2) sb.Append(kv[i + 1] == null ? kv[i] : "<" + kv[i] + ">" + kv[i + 1] + "</" + kv[i] + ">");
            return sb.Append("</" + root + ">").ToString();
        }

        /// <summary>
        /// Writes &lt;id&gt;_pass.zip when a password is given and &lt;id&gt;_nopass.zip when pass
        /// is null, in the shape ZIP_FILE_PATTERN accepts. Entry names embed year ("07" unless the
        /// other-year test passes "06") and the ID.
        /// </summary>
        static void MakeZip(string dir, string id, string pass, string name, bool dependent, string year = "07", string idou = null)
        {
            using (var z = new Ionic.Zip.ZipFile(Encoding.UTF8))
            {
                if (pass != null) z.Password = pass;
                // B00250 to B00280 carry 3, 60, 4 and 1, the same values DataSet puts in KOBETU2
                // C419 and C403 to C405. Because of this, the matching check passes unless a fact
                // changes one side.
                var fuyo = new List<string> { "ver", "6.1.0", "xml001_F00070", id, "xml001_B00150", "カナ", "xml001_B00160", name,
                    "xml001_B00180", "1000001", "xml001_B00200", "東京都千代田区", "xml001_B00210", "千代田１－１",
                    "xml001_B00250", "3", "xml001_B00260", "60", "xml001_B00270", "4", "xml001_B00280", "1", "xml001_B00370", "0", "xml001_C00001", "0",
                    "xml001_F00020", "2025", "xml001_F00050", "10", "xml001_F00060", "1" };
                // The dependant's elements are built with X under a throwaway root and then
                // stripped of the declaration and <x> wrapper, leaving bare elements inside
                // xml001_D00000. When idou is given, D00520 becomes "5" and D00560 carries the
                // text; otherwise they are "0" and empty.
                if (dependent)
                    fuyo.AddRange(new[] { "<xml001_D00000>" + X("x", "xml001_D00010", "1", "xml001_D00020", "ヤマダ　イチロウ", "xml001_D00030", "山田　一郎",
                        "xml001_D00060", "99", "xml001_D00070", "子", "xml001_D00100", "4", "xml001_D00110", "20", "xml001_D00120", "6", "xml001_D00130", "15",
                        "xml001_D00140", "0", "xml001_D00150", "1", "xml001_D00160", "0", "xml001_D00170", "0", "xml001_D00250", "1", "xml001_D00300", "0",
                        "xml001_D00520", idou == null ? "0" : "5", "xml001_D00530", "1", "xml001_D00550", "99", "xml001_D00560", idou ?? "").Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?><x>", "").Replace("</x>", "") + "</xml001_D00000>", null });
                // Both entries sit under a folder named after the ID, and the hoken file embeds
                // the same ID and name so it belongs to the same employee.
                z.AddEntry(id + "/fuyo" + year + "_" + id + ".xml", X("xml001", fuyo.ToArray()), Encoding.UTF8);
                z.AddEntry(id + "/hoken" + year + "_" + id + ".xml", X("xml003", "ver", "6.1.0", "xml003_J00070", id, "xml003_B00140", "カナ", "xml003_B00150", name,
                    "<xml003_C00010><xml003_C00020>テスト生命</xml003_C00020><xml003_C00040>終身保険</xml003_C00040><xml003_C00060>0</xml003_C00060>"
                    + "<xml003_C00070>" + name + "</xml003_C00070><xml003_C00080>" + name + "</xml003_C00080><xml003_C00120>1</xml003_C00120>"
                    + "<xml003_C00130>120000</xml003_C00130><xml003_C00131>1</xml003_C00131></xml003_C00010>", null,
                    "xml003_C00140", "120000", "xml003_C00150", "0", "xml003_C00160", "40000",
                    "xml003_J00020", "2025", "xml003_J00050", "10", "xml003_J00060", "3"), Encoding.UTF8);
                z.Save(Path.Combine(dir, id + (pass != null ? "_pass.zip" : "_nopass.zip")));
            }
        }

        /// <summary>
        /// Employee 1 (ID E001) gets pass1 as password in C43, and employee 2 (E002) gets an empty
        /// one, so the nopass ZIP is the one that matches E002. Each employee also gets a row in
        /// six KOBETU tables with the same VIEWIDX, because Col and the import look rows up by
        /// VIEWIDX.
        /// </summary>
        static HoteiDB DataSet(string pass1)
        {
            var db = new HoteiDB();
            int idx = 1;
            foreach (var e in new[] { new[] { "101", "山田　太郎", "E001", pass1 }, new[] { "102", "鈴木　花子", "E002", "" } })
            {
                var k = db.KSYAIN1.NewKSYAIN1Row();
                k.VIEWIDX = idx; k["C1"] = idx; k["C11"] = e[0]; k["C14"] = e[1]; k["C42"] = e[2]; k["C43"] = e[3];
                db.KSYAIN1.AddKSYAIN1Row(k);
                foreach (string t in new[] { "KOBETU1", "KOBETU2", "KOBETU4", "KOBETU5", "KOBETU6", "KOBETU8" })
                {
                    DataRow r = db.Tables[t].NewRow(); r["VIEWIDX"] = idx;
                    // These KOBETU2 values mirror B00250 to B00280 in MakeZip's fuyo XML; the
                    // birth rule in MatchingRules changes C404 to break that match.
                    if (t == "KOBETU2") { r["C419"] = 3; r["C403"] = 60; r["C404"] = 4; r["C405"] = 1; }
                    db.Tables[t].Rows.Add(r);
                }
                idx++;
            }
            return db;
        }

        /// <summary>
        /// Returns the list built from the folder so facts can inspect each SyainData. The db
        /// passed in is changed in place when import is true.
        /// </summary>
        static List<SyainData> Run(HoteiDB db, string dir, bool import)
        {
            var list = new List<SyainData>();
            NenchoDataImport.MakeSyainList(dir, list, db);
            // Only employees for whom a ZIP was found are selected; an employee without one keeps
            // an empty ZipFileName and is left out.
            foreach (var s in list) s.Selected = s.ZipFileName != "";
            // BackgroundWorker.ReportProgress throws unless WorkerReportsProgress is true, so it
            // is enabled on the worker handed to both steps.
            var bw = new BackgroundWorker { WorkerReportsProgress = true };
            NenchoDataImport.LoadSyainData(bw, new DoWorkEventArgs(new object[] { list, db }));
            if (import)
            {
                // JudgeDataAccept is static and non-public on UserControlNenchoData5, so it is
                // found and called by reflection with the list and true. It runs after loading and
                // before ImportSyainData.
                typeof(SyainData).Assembly.GetType("Hand.Fendevio.NenchoDataImport.UI.UserControlNenchoData5")
                    .GetMethod("JudgeDataAccept", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { list, true });
                NenchoDataImport.ImportSyainData(bw, new DoWorkEventArgs(new object[] { list, db }));
            }
            return list;
        }

        /// <summary>
        /// A GUID-named folder keeps each fact's ZIPs apart, so MakeSyainList sees only the files
        /// that fact wrote.
        /// </summary>
        static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nencho_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Reads one column of the row with the given VIEWIDX as text. A DBNull cell gives "",
        /// which is what the last assertion of the first fact relies on; no matching row throws.
        /// </summary>
        static string Col(HoteiDB db, string table, int idx, string col) => db.Tables[table].Select("VIEWIDX = " + idx)[0][col].ToString();

        [Fact]
        public void ImportWritesTheDeclarationsOfBothZips()
        {
            string dir = Folder();
            MakeZip(dir, "E001", "pw1", "山田　太郎", true);
            MakeZip(dir, "E002", null, "鈴木　花子", false);
            // The password passed here equals the one on E001's ZIP, so both ZIPs load and import.
            var db = DataSet("pw1");
            Run(db, dir, true);
            // The expected C18 is B00200 followed by B00210 from the fuyo XML, and C45 is
            // F00020/F00050/F00060 (2025, 10, 1) written as a date.
            Assert.Equal("東京都千代田区千代田１－１", Col(db, "KSYAIN1", 1, "C18"));
            Assert.Equal("2025年10月01日", Col(db, "KSYAIN1", 1, "C45"));
            Assert.Equal("山田　一郎", Col(db, "KOBETU2", 1, "C441"));
            Assert.Equal("子", Col(db, "KOBETU2", 1, "C442"));
            Assert.Equal("テスト生命", Col(db, "KOBETU4", 1, "C801"));
            Assert.Equal("120000", Col(db, "KOBETU4", 1, "C807"));
            Assert.Equal("テスト生命", Col(db, "KOBETU4", 2, "C801"));
            // E002's ZIP has no dependant, so KOBETU2 C441 of row 2 stays DBNull and Col returns
            // "".
            Assert.Equal("", Col(db, "KOBETU2", 2, "C441"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            string dir = Folder();
            MakeZip(dir, "E001", "pw1", "山田　太郎", true);
            // The data set's password for E001 differs from the ZIP's "pw1"; the list is only
            // loaded, not imported.
            var list = Run(DataSet("wrong"), dir, false);
            var s = list.Single(x => x.Id == "E001");
            Assert.Equal(SyainData.SyainListStatus.取込不可, s.Status);
            Assert.Contains("パスワード不一致", s.EManager.GetErrMsg());
        }

        [Fact]
        public void ZipOfAnotherYearHasNoData()
        {
            string dir = Folder();
            // The entries are named with "06" instead of the default "07", so the loaded employee
            // is expected to have データなし.
            MakeZip(dir, "E002", null, "鈴木　花子", false, "06");
            var s = Run(DataSet(""), dir, false).Single(x => x.Id == "E002");
            Assert.Equal(SyainData.SyainListStatus.データなし, s.Status);
            Assert.Contains("当年分のデータなし", s.EManager.GetErrMsg());
        }

        /// <summary>A dependant's change text cut to length is listed under 扶養控除申告書 only; the insurance form stays 正常.</summary>
        [Fact]
        public void ResultCsvListsTheDependantChangeTextUnderFuyoOnly()
        {
            string dir = Folder();
            // Passing idou makes MakeZip set D00520 to "5" and put this text in D00560.
            MakeZip(dir, "E001", null, "山田　太郎", true, idou: "長男が大学を卒業し就職したため扶養から外れた");
            var s = Run(DataSet(""), dir, true).Single(x => x.Id == "E001");
            var uc6 = typeof(SyainData).Assembly.GetType("Hand.Fendevio.NenchoDataImport.UI.UserControlNenchoData6");
            // UserControlNenchoData6 has a non-public constructor taking the import form, so the
            // page is created by reflection. Its two output methods are then invoked on it in turn
            // with the same writer.
            object page = Activator.CreateInstance(uc6, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new FormNenchoDataImport() }, null);
            var ms = new MemoryStream();
            using (var sw = new StreamWriter(ms, Encoding.UTF8))
                foreach (string m in new[] { "OutputFuyoResult", "OutputHokenResult" })
                    uc6.GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { sw, s });
            // Disposing the StreamWriter flushes it and closes the MemoryStream, and ToArray still
            // returns the bytes of a closed MemoryStream.
            string csv = Encoding.UTF8.GetString(ms.ToArray());
            Assert.Contains("\"扶養控除申告書\",\"要確認\",\"扶養親族1－異動月日及び事由\"", csv);
            Assert.Contains("\"保険料控除申告書\",\"正常\"", csv);
            Assert.DoesNotContain("一般の生命保険料－1行目－異動月日及び事由", csv);
        }

        /// <summary>Name and birth date must match the employee; an imported employee or an unknown ID is not importable.</summary>
        [Theory]
        [InlineData("name", "E002", "取込不可", "「氏名及びフリガナ」が社員情報に登録されている情報と異なります")]
        [InlineData("birth", "E002", "一部取込不可", "「生年月日」が社員情報に登録されている情報と異なります")]
        [InlineData("imported", "E002", "取込不可", "")]
        [InlineData("unknown", "E003", "取込不可", "")]
        public void MatchingRules(string rule, string id, string status, string message)
        {
            string dir = Folder();
            // Only the name rule writes a different name into the ZIP; the other rules change the
            // data set or use an ID the data set lacks.
            MakeZip(dir, id, null, rule == "name" ? "別人　花子" : "鈴木　花子", false);
            var db = DataSet("");
            DataRow k2 = db.KOBETU2.Select("VIEWIDX = 2")[0];
            if (rule == "birth") k2["C404"] = 5;
            // C1924 is set as a byte value of 1 on employee 2's KOBETU2 row.
            if (rule == "imported") k2["C1924"] = (byte)1;
            var s = Run(db, dir, false).Single(x => x.Id == id);
            // The expected status is compared by its enum name, so the InlineData strings must
            // match the SyainListStatus members exactly.
            Assert.Equal(status, s.Status.ToString());
            // An empty expected message is contained in any string, so the imported and unknown
            // cases are checked only by status and IsExistSyainTable.
            Assert.Contains(message, s.EManager.GetErrMsg());
            Assert.Equal(rule != "unknown", s.IsExistSyainTable);
        }
    }
}
