/*
 * Provides license checking for products whose derived classes set the file name, key, product
 * code and edition fields. Each read of IsLicensed or IsTrial reads the key file again and
 * recomputes an HMAC-SHA256 over its first two lines. The result is compared with the Base64
 * signature on the third line. Any missing, malformed or mismatched input yields unlicensed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Hand.Fendevio.Lambda.License
{
    /// <summary>
    /// ライセンス（製品版の利用権）の管理の基本クラス。派生クラスがキーファイル名・鍵・プロダクトコードを設定します。
    /// キーファイル（プログラムのフォルダにある licenseFileName）が検証できない限り体験版です。
    /// キーファイルの内容：1行目 プロダクトコード、2行目 エディション、3行目 署名（1・2行目の HMAC-SHA256 を Base64）
    /// </summary>
    public abstract class LicenseDataManagerBase
    {
        /// <summary>ライセンスファイル名</summary>
        protected string licenseFileName = "";
        /// <summary>ライセンスファイル鍵</summary>
        protected string productLicenseFileKey = "";
        /// <summary>プロダクトコード</summary>
        protected string productCD = "";
        /// <summary>ダウンロード判定共通鍵</summary>
        protected string productDownloadJudgeKey = "";
        /// <summary>エディション</summary>
        protected int edition;
        /// <summary>ダウンロードチェック実施</summary>
        protected bool isExecuteDownLoadHantei;
        /// <summary>ライセンスキー商品URL情報</summary>
        protected string licenseKeyProductURL = "";

        /// <summary>キーファイルのパス</summary>
        public string LicenseFilePath
        {
            // The path is resolved against the application base folder. A null file name yields
            // the folder path itself.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.licenseFileName ?? ""); }
        }

        /// <summary>製品版のライセンスが確認できたか</summary>
        public bool IsLicensed
        {
            get { return Verify(); }
        }

        /// <summary>体験版か（ライセンスが確認できないとき）</summary>
        public bool IsTrial
        {
            get { return !this.IsLicensed; }
        }

        private bool Verify()
        {
            // 鍵・プロダクトコードが登録されていない（仮の値の）製品はライセンスを確認できません
            if (IsPlaceholder(this.productLicenseFileKey) || IsPlaceholder(this.productCD)) return false;
            if (string.IsNullOrEmpty(this.licenseFileName) || !File.Exists(this.LicenseFilePath)) return false;
            try
            {
                string[] lines = File.ReadAllLines(this.LicenseFilePath, Encoding.UTF8);
                if (lines.Length < 3) return false;
                // Both lines are trimmed before comparison. The edition must match its decimal
                // text, so edition 2 needs the line "2".
                if (lines[0].Trim() != this.productCD || lines[1].Trim() != this.edition.ToString()) return false;
                byte[] expected;
                using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(this.productLicenseFileKey)))
                {
                    // The signed text is the trimmed first and second lines joined by a single
                    // "\n", whatever line endings the file itself uses.
                    expected = hmac.ComputeHash(Encoding.UTF8.GetBytes(lines[0].Trim() + "\n" + lines[1].Trim()));
                }
                // Invalid Base64 throws FormatException, which the catch below turns into false.
                byte[] actual = Convert.FromBase64String(lines[2].Trim());
                if (actual.Length != expected.Length) return false;
                int diff = 0;
                // ORs together the XOR of every byte pair, so all bytes are compared. diff stays 0
                // only when the two arrays are identical.
                for (int i = 0; i < actual.Length; i++) diff |= actual[i] ^ expected[i];
                return diff == 0;
            }
            catch (Exception)
            {
                // Any read, decode or hashing failure counts as unlicensed rather than
                // propagating.
                return false;
            }
        }

        private static bool IsPlaceholder(string value)
        {
            if (string.IsNullOrEmpty(value) || value.StartsWith("YOUR_", StringComparison.Ordinal)) return true;
            // Braces, hyphens and leading or trailing zeros are removed. A value made only of
            // these, such as "{0000-0000}", leaves nothing and counts as unset.
            return value.Trim('{', '}').Replace("-", "").Trim('0').Length == 0;
        }
    }
}
