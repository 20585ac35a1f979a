/*
 * Opens a zip archive with DotNetZip, optionally password-protected, and reads per-year XML
 * reports stored in a folder named after the id. GetXmlDocument builds the expected entry name
 * from the report type, a two-digit year and the id, then extracts that entry into memory and
 * parses it. IsOtherNendoFile checks entry names against seven fixed report-name patterns for any
 * year, and IsExistFile checks for one exact entry name. The ZipFile read in the constructor is
 * used by every method until Dispose releases it, so all lookups must happen before disposal.
 */
using System;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Hand.Fendevio.NenchoDataImport.UI;
using System.Xml;
using System.Text.RegularExpressions;

namespace Hand.Fendevio.NenchoDataImport
{
    /// <summary>
    /// 年調*.zipファイルを扱うオブジェクト.
    /// </summary>
    public class NenchoZipFile : IDisposable
    {
        private bool disposedValue = false;

        private ZipFile zipfile;

        private string id;

        /// <summary>
        /// 年調*.zipファイルを扱うオブジェクトのコンストラクタ.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="password"></param>
        public NenchoZipFile(string filePath, string id, string password = null)
        {
            // The id is checked before the archive is read, so an empty id throws without opening
            // anything. The id becomes both the folder name and the file-name suffix of every
            // entry looked up later.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("値が null または 空文字列です", "id");
            }
            this.zipfile = ZipFile.Read(filePath);
            // The password is set on the ZipFile so the later Extract calls in GetXmlDocument use
            // it.
            this.zipfile.Password = password;
            this.id = id;
        }

        /// <summary>
        /// 指定した年度のxmlドキュメントオブジェクトを返却する
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public XmlDocument GetXmlDocument(ReportType reportType, int year)
        {
            // The year is formatted with D2, so 1 to 99 always gives two digits. For example, 5
            // becomes "05".
            if (year < 1 || 99 < year)
            {
                throw new ArgumentOutOfRangeException("year", "1 ～ 99 の範囲の値である必要があります。");
            }
            // The enum member name is lowercased to form the file-name prefix. A member named Kiso
            // would give "kiso".
            var report = Enum.GetName(typeof(ReportType), reportType).ToLower();
            ZipEntry entry = null;
            foreach (var item in this.zipfile.Entries)
            {
                // With id "A1", report "kiso" and year 5, this matches "A1/kiso05_A1.xml" or
                // "A1\kiso05_A1.xml". The first matching entry wins.
                if (item.FileName == string.Format("{0}/{1}{2:D2}_{3}.xml", this.id, report, year, this.id)
                    || item.FileName == string.Format("{0}\\{1}{2:D2}_{3}.xml", this.id, report, year, this.id))
                {
                    entry = item;
                    break;
                }
            }
            if (entry == null)
            {
                // A missing entry gives null rather than an exception, so callers must check for
                // it.
                return null;
            }
            XmlDocument result;
            using (var ms = new MemoryStream())
            {
                entry.Extract(ms);
                // Extract leaves the stream positioned at its end. Without rewinding, Load would
                // read no data.
                ms.Position = 0;
                result = new XmlDocument();
                result.Load(ms);
            }
            return result;
        }

        /// <summary>
        /// 他年度データを検知
        /// </summary>
        /// <returns></returns>
        public bool IsOtherNendoFile()
        {
            bool result = false;
            try
            {
                // The patterns are built inside the try, so a pattern that fails to parse makes
                // the method return false. Only forward-slash entry names can match, and the year
                // is any two digits.
                var fuyo = new Regex(this.id + @"\/fuyo[0-9]{2}_" + this.id + @"\.xml$");
                var haigusha = new Regex(this.id + @"\/haigusha[0-9]{2}_" + this.id + @"\.xml$");
                var hoken = new Regex(this.id + @"\/hoken[0-9]{2}_" + this.id + @"\.xml$");
                var jutaku = new Regex(this.id + @"\/jutaku[0-9]{2}_" + this.id + @"\.xml$");
                var kiso = new Regex(this.id + @"\/kiso[0-9]{2}_" + this.id + @"\.xml$");
                var shotoku = new Regex(this.id + @"\/shotoku[0-9]{2}_" + this.id + @"\.xml$");
                var tokutei = new Regex(this.id + @"\/tokutei[0-9]{2}_" + this.id + @"\.xml$");
                foreach (var entry in this.zipfile.Entries)
                {
                    if (fuyo.IsMatch(entry.FileName)
                        || haigusha.IsMatch(entry.FileName)
                        || hoken.IsMatch(entry.FileName)
                        || jutaku.IsMatch(entry.FileName)
                        || kiso.IsMatch(entry.FileName)
                        || shotoku.IsMatch(entry.FileName)
                        || tokutei.IsMatch(entry.FileName))
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch
            {
                // 想定外のファイル構造なので、最終的に失敗するので無視
            }
            return result;
        }

        /// <summary>
        /// 指定したファイルが存在するかどうか
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool IsExistFile(string filename)
        {
            // Enumerating the ZipFile yields its entries. The name must equal the given filename
            // exactly, with no change to case or separators.
            if (this.zipfile.FirstOrDefault(e => e.FileName == filename) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The disposedValue flag makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                /* 既にDisposeされている場合は処理しない */
                if (disposing)
                {
                    // マネージ オブジェクトを破棄します。
                    this.zipfile.Dispose();
                }
                this.disposedValue = true;
            }
        }

        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
