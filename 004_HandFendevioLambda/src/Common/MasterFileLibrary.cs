/*
 * Loads prefecture, city and tax office records from an XML master into static lists shared by
 * every instance. The master is either the file at a given path or an embedded resource ending in
 * .Master.xml. Instance lookups reach the lists through private properties that call EnsureLoaded,
 * which loads from the configured master path on first use. List results are two-column name and
 * code arrays, optionally preceded by two blank rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Athena.DenshiMaster2
{
    /// <summary>
    /// 市区町村・税務署マスタ（Master.xml）。Load で読み込んだ内容を全インスタンスで共有します。
    /// ファイルがないときはプログラムに同梱したマスタを使います。
    /// 一覧（string[,]）は先頭２行がレイアウト用の空行で、[i,0] が名称、[i,1] がコードです。
    /// </summary>
    public class MasterFileLibrary
    {
        /// <summary>
        /// Holds one XML element's attributes. An absent attribute reads as "", and an absent
        /// Cities attribute gives an empty array.
        /// </summary>
        private class Entry
        {
            public string Code;
            public string Name;
            public string[] Cities;
            public string From;
            public string To;
        }

        private static readonly object loadLock = new object();
        private static List<Entry> prefectures;
        private static List<Entry> cities;
        private static List<Entry> jimusyos;
        private static string version = "";

        /// <summary>マスタファイルを読み込みます</summary>
        public static void Load(string path)
        {
            // The lock is held for the whole parse, so concurrent Load calls run one at a time.
            // Each call replaces all three lists and the version.
            lock (loadLock)
            {
                // With XmlResolver set to null, external DTDs and entities referenced by the XML
                // are not fetched.
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                // A null, empty or nonexistent path falls back to the embedded master instead of
                // failing.
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    doc.Load(path);
                }
                else
                {
                    using (Stream s = OpenBundled())
                    {
                        doc.Load(s);
                    }
                }
                version = doc.DocumentElement.GetAttribute("Version");
                prefectures = Read(doc, "Prefecture");
                cities = Read(doc, "City");
                jimusyos = Read(doc, "Jimusyo");
            }
        }

        /// <summary>マスタファイルの版</summary>
        public static string GetMasterFileVersion()
        {
            EnsureLoaded();
            return version;
        }

        /// <summary>市区町村コードから名称（ないときは ""）</summary>
        public string GetCityName(string code)
        {
            Entry e = Find(Cities, code);
            return e == null ? "" : e.Name;
        }

        /// <summary>税務署コードから名称（ないときは ""）</summary>
        public string GetJimusyoName(string code)
        {
            Entry e = Find(Jimusyos, code);
            return e == null ? "" : e.Name;
        }

        /// <summary>
        /// 都道府県コード（2桁）。都道府県名（"東京都"・"東京"）、都道府県コード、市区町村コードのいずれからでも求めます。
        /// 見つからないときは ""
        /// </summary>
        public string GetPrefectureCode(string value)
        {
            string v = (value ?? "").Trim();
            if (v == "") return "";
            foreach (Entry p in Prefectures)
            {
                // Matches the code, the full name, or the name with its trailing 都/道/府/県
                // characters removed, so "東京" matches "東京都".
                if (p.Code == v || p.Name == v || p.Name.TrimEnd('都', '道', '府', '県') == v) return p.Code;
            }
            // A six-character input found among the city codes yields its first two characters as
            // the prefecture code.
            if (v.Length == 6 && Find(Cities, v) != null) return v.Substring(0, 2);
            return "";
        }

        /// <summary>
        /// 都道府県の市区町村の一覧。isLayoutRows_ が true なら先頭にレイアウト用の空行を２行入れます
        /// </summary>
        public string[,] GetCityList(string prefectureCode, bool isLayoutRows_)
        {
            // Uses an ordinal prefix match on the city code. A null or empty prefecture code
            // returns no cities rather than all of them.
            List<Entry> list = Cities.FindAll(c => !string.IsNullOrEmpty(prefectureCode) && c.Code.StartsWith(prefectureCode, StringComparison.Ordinal));
            return ToArray(list, isLayoutRows_);
        }

        /// <summary>
        /// 市区町村を管轄する税務署の一覧（日付 yyyyMMdd に有効なもの）。手続の種類（"502" など）はすべての税務署が扱います
        /// </summary>
        public string[,] GetJimusyoList(string cityCode, string yyyymmdd, string procedure)
        {
            // Keeps offices whose Cities list contains the exact city code and whose From–To range
            // includes the date, with both ends inclusive. Ordinal comparison works because
            // yyyyMMdd strings have a fixed width, so "20240401" falls within
            // "20240101"–"20241231". An empty From or To leaves that side open.
            List<Entry> list = Jimusyos.FindAll(j =>
                Array.IndexOf(j.Cities, cityCode ?? "") >= 0
                && (string.IsNullOrEmpty(j.From) || string.CompareOrdinal(j.From, yyyymmdd) <= 0)
                && (string.IsNullOrEmpty(j.To) || string.CompareOrdinal(yyyymmdd, j.To) <= 0));
            return ToArray(list, true);
        }

        private static List<Entry> Prefectures { get { EnsureLoaded(); return prefectures; } }
        private static List<Entry> Cities { get { EnsureLoaded(); return cities; } }
        private static List<Entry> Jimusyos { get { EnsureLoaded(); return jimusyos; } }

        private static void EnsureLoaded()
        {
            // Only prefectures is tested, because one Load call assigns all three lists.
            if (prefectures == null) Load(FendevioCommonConfigManager.GetInstance().MasterFilePath);
        }

        private static Entry Find(List<Entry> list, string code)
        {
            string c = (code ?? "").Trim();
            // Trims the code and returns the first entry with an equal code. Blank input returns
            // null without searching.
            return c == "" ? null : list.Find(e => e.Code == c);
        }

        private static string[,] ToArray(List<Entry> list, bool isLayoutRows_)
        {
            int offset = isLayoutRows_ ? 2 : 0;
            // Example: 3 entries with layout rows give a 5x2 array, with rows 0–1 blank and the
            // first entry at row 2.
            string[,] result = new string[list.Count + offset, 2];
            for (int i = 0; i < offset; i++)
            {
                result[i, 0] = "";
                result[i, 1] = "";
            }
            for (int i = 0; i < list.Count; i++)
            {
                result[i + offset, 0] = list[i].Name;
                result[i + offset, 1] = list[i].Code;
            }
            return result;
        }

        private static List<Entry> Read(XmlDocument doc, string name)
        {
            List<Entry> list = new List<Entry>();
            // SelectNodes with a bare name matches only the root element's direct children, in
            // document order.
            foreach (XmlElement e in doc.DocumentElement.SelectNodes(name))
            {
                list.Add(new Entry
                {
                    Code = e.GetAttribute("Code"),
                    Name = e.GetAttribute("Name"),
                    Cities = e.GetAttribute("Cities").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries),
                    From = e.GetAttribute("From"),
                    To = e.GetAttribute("To"),
                });
            }
            return list;
        }

        private static Stream OpenBundled()
        {
            Assembly asm = typeof(MasterFileLibrary).Assembly;
            foreach (string n in asm.GetManifestResourceNames())
            {
                // Takes the first resource whose name ends with .Master.xml. If none exists,
                // FileNotFoundException propagates out of Load.
                if (n.EndsWith(".Master.xml", StringComparison.OrdinalIgnoreCase)) return asm.GetManifestResourceStream(n);
            }
            throw new FileNotFoundException("Master.xml");
        }
    }
}
