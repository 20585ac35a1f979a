/*
 * Keeps personal number records in a one-table DataSet (T) and stores them in a password-protected
 * file. New, Load and Close each replace T and reset the state fields. Load and Save both use
 * DeriveKeys, so the same password and the salt stored in the file give the same AES and HMAC
 * keys. Load checks the header, then the HMAC over IV plus ciphertext, and only then decrypts and
 * swaps in the new DataSet. Save draws a new salt and IV, writes a temporary file and moves it
 * over the target; the file also holds a derived subclass, ID-string helpers and a sign-in stub.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Hand.Fendevio.FendevioCipher
{
    /// <summary>
    /// パスワードを忘れた場合の問い合わせ先の種類
    /// </summary>
    public enum ForgetPasswordType
    {
        窓口
    }

    /// <summary>
    /// マイナンバーの保管データ（NUMBER1 テーブル）。データファイルとは別の暗号化ファイルに保存します。
    /// ファイル形式：識別子 "LMCIPHER1" ＋ ソルト(16) ＋ IV(16) ＋ HMAC-SHA256(32) ＋ AES-256-CBC 暗号文（DataSet の XML）。
    /// 鍵はパスワードから PBKDF2 で導出します（パスワードは空でも可）。
    /// </summary>
    public class CipherDataManager
    {
        /// <summary>
        /// Save writes this marker first and Load compares it byte by byte; its 9 bytes set every
        /// later offset, so salt starts at 9, IV at 25, MAC at 41 and ciphertext at 73.
        /// </summary>
        private static readonly byte[] Magic = Encoding.ASCII.GetBytes("LMCIPHER1");
        /// <summary>
        /// Both keys depend on this count, so changing it makes files written before the change
        /// fail the HMAC check in Load.
        /// </summary>
        private const int Iterations = 10000;

        /// <summary>
        /// Never null, because every assignment turns null into "".
        /// </summary>
        private string password = "";

        public CipherDataManager()
        {
            // T gets an empty NUMBER1 table so it can be used before New or Load; IsDataAlive
            // stays false until one of them runs.
            this.T = CreateDataSet();
        }

        /// <summary>マイナンバーのデータ（テーブル NUMBER1）</summary>
        public DataSet T { get; private set; }

        /// <summary>データが読み込まれている（または新規作成された）か</summary>
        public bool IsDataAlive { get; set; }

        /// <summary>読み取り専用で開いているか</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>変更されたか</summary>
        public bool Modified { get; set; }

        /// <summary>保存先のファイル名</summary>
        public string FileName { get; set; }

        /// <summary>暗号化に使うパスワード（未設定は ""）</summary>
        public string GetPassword()
        {
            return this.password;
        }

        public void SetPassword(string password_)
        {
            // The new password only affects files at the next Save; setting Modified flags that
            // the file must be rewritten with the new key.
            this.password = password_ ?? "";
            this.Modified = true;
        }

        /// <summary>空のデータを作成します</summary>
        public void New(string fileName, string password_)
        {
            // Nothing is written to disk here; Modified is false, so an empty new set does not
            // count as unsaved.
            this.T = CreateDataSet();
            this.FileName = fileName;
            this.password = password_ ?? "";
            this.IsDataAlive = true;
            this.Modified = false;
        }

        /// <summary>
        /// 暗号化ファイルを読み込みます。パスワードが違う・ファイルが壊れている場合は false
        /// </summary>
        public bool Load(string fileName, string password_)
        {
            // Exceptions from reading the file, such as a missing file or a denied access,
            // propagate; only format and password problems return false.
            byte[] all = File.ReadAllBytes(fileName);
            int head = Magic.Length;
            // 64 is salt 16 + IV 16 + MAC 32, so with the 9-byte marker the file must be at least
            // 73 bytes long before the fixed-size Sub calls below are in range.
            if (all.Length < head + 64) return false;
            for (int i = 0; i < head; i++) if (all[i] != Magic[i]) return false;
            byte[] salt = Sub(all, head, 16);
            byte[] iv = Sub(all, head + 16, 16);
            byte[] mac = Sub(all, head + 32, 32);
            byte[] body = Sub(all, head + 64, all.Length - head - 64);

            byte[] encKey, macKey;
            // A wrong password gives a different macKey, so the check below fails rather than the
            // decryption producing garbage.
            DeriveKeys(password_ ?? "", salt, out encKey, out macKey);
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                byte[] calc = hmac.ComputeHash(Concat(iv, body));
                // Differences are ORed over all 32 bytes instead of stopping at the first
                // mismatch, so the time taken does not depend on where the bytes differ.
                int diff = 0;
                for (int i = 0; i < 32; i++) diff |= calc[i] ^ mac[i];
                // Returning here leaves T, FileName and the password untouched, so a failed load
                // keeps whatever data was open.
                if (diff != 0) return false;
            }

            DataSet ds = CreateDataSet();
            // Aes.Create defaults to CBC with PKCS7 padding, the same settings Save's encryptor
            // uses.
            using (Aes aes = Aes.Create())
            using (ICryptoTransform dec = aes.CreateDecryptor(encKey, iv))
            using (MemoryStream ms = new MemoryStream(body))
            using (CryptoStream cs = new CryptoStream(ms, dec, CryptoStreamMode.Read))
            {
                // ReadSchema applies the schema that Save embeds; malformed XML throws here, and T
                // has not been replaced yet.
                ds.ReadXml(cs, XmlReadMode.ReadSchema);
            }
            // Marks the loaded rows as unchanged so they do not look like added rows.
            ds.AcceptChanges();
            this.T = ds;
            this.FileName = fileName;
            this.password = password_ ?? "";
            this.IsDataAlive = true;
            this.Modified = false;
            return true;
        }

        /// <summary>FileName に暗号化して保存します</summary>
        public void Save()
        {
            // Uses FileName as it is, which is null after Close.
            Save(this.FileName);
        }

        public void Save(string fileName)
        {
            byte[] plain;
            using (MemoryStream ms = new MemoryStream())
            {
                // The schema is written along with the rows so Load can rebuild the column types
                // with ReadSchema.
                this.T.WriteXml(ms, XmlWriteMode.WriteSchema);
                plain = ms.ToArray();
            }
            // A new salt and IV are drawn on every save, so each save derives new keys and the
            // same data gives a different file each time.
            byte[] salt = new byte[16];
            byte[] iv = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
                rng.GetBytes(iv);
            }
            byte[] encKey, macKey;
            DeriveKeys(this.password, salt, out encKey, out macKey);
            byte[] body;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform enc = aes.CreateEncryptor(encKey, iv))
            {
                // PKCS7 padding rounds the ciphertext up to a multiple of 16; for example, 100
                // plain bytes become 112.
                body = enc.TransformFinalBlock(plain, 0, plain.Length);
            }
            byte[] mac;
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                // The MAC covers IV plus ciphertext, the same bytes Load recomputes before it
                // decrypts.
                mac = hmac.ComputeHash(Concat(iv, body));
            }
            // Writing to a side file first means an exception while writing leaves the existing
            // file as it was.
            string tmp = fileName + ".tmp";
            using (FileStream fs = new FileStream(tmp, FileMode.Create, FileAccess.Write))
            {
                fs.Write(Magic, 0, Magic.Length);
                fs.Write(salt, 0, salt.Length);
                fs.Write(iv, 0, iv.Length);
                fs.Write(mac, 0, mac.Length);
                fs.Write(body, 0, body.Length);
            }
            if (File.Exists(fileName)) File.Delete(fileName);
            File.Move(tmp, fileName);
            this.FileName = fileName;
            // Row states are cleared only after the file is in place, so a failed save keeps the
            // pending changes.
            this.T.AcceptChanges();
            this.Modified = false;
        }

        /// <summary>データを閉じます</summary>
        public void Close()
        {
            // The password is cleared along with the data so a later Save cannot reuse it.
            this.T = CreateDataSet();
            this.FileName = null;
            this.password = "";
            this.IsDataAlive = false;
            this.IsReadOnly = false;
            this.Modified = false;
        }

        /// <summary>NUMBER1 テーブルを持つ空のデータセット</summary>
        public static DataSet CreateDataSet()
        {
            // These table and column names become the element names in the XML that Save writes
            // and Load reads back.
            DataSet ds = new DataSet("CipherData");
            DataTable t = ds.Tables.Add("NUMBER1");
            foreach (string c in new[] { "mynumber_id", "mynumber", "tablename", "VIEWIDX", "data_id", "parent_id", "parent_id_invalid",
                                         "name", "namekana", "number", "zokugara", "bikou", "memo", "delete_date", "taishoku_date", "mynumber_id_cloud" })
            {
                // Each column is a string defaulting to "", so new rows hold empty strings rather
                // than DBNull.
                t.Columns.Add(c, typeof(string)).DefaultValue = "";
            }
            return ds;
        }

        private static void DeriveKeys(string password_, byte[] salt, out byte[] encKey, out byte[] macKey)
        {
            // Two successive GetBytes calls on one instance give separate bytes: the first 32 are
            // the AES-256 key and the next 32 the HMAC key.
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password_), salt, Iterations))
            {
                encKey = kdf.GetBytes(32);
                macKey = kdf.GetBytes(32);
            }
        }

        /// <summary>
        /// Does no range check of its own; Load's length check keeps the offsets in range.
        /// </summary>
        private static byte[] Sub(byte[] src, int offset, int length)
        {
            byte[] r = new byte[length];
            Buffer.BlockCopy(src, offset, r, 0, length);
            return r;
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] r = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, r, 0, a.Length);
            Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
            return r;
        }
    }
}

namespace Hand.Fendevio.MahoujinCipher
{
    /// <summary>
    /// マイナンバーの保管データ（FendevioCipher.CipherDataManager として扱えるよう派生）
    /// </summary>
    public class CipherDataManager : Hand.Fendevio.FendevioCipher.CipherDataManager
    {
    }

    public static class CipherUtility
    {
        /// <summary>新しい一意の ID（UUID 文字列）</summary>
        public static string UuidCreate()
        {
            // Returns the 36-character hyphenated form.
            return Guid.NewGuid().ToString();
        }

        /// <summary>新しい一意のキー（prefix_ の後ろに時刻と UUID の 32 桁）</summary>
        public static string GenerateUniqueKey(string prefix_)
        {
            // The result is the prefix, then a 14-digit local timestamp, then 32 hex digits with
            // no hyphens, so it is always the prefix length plus 46 characters.
            return prefix_ + DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N");
        }
    }
}

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// クラウド連携（サインインサービス）。この版ではクラウドにサインインできないため、常に未サインインです。
    /// </summary>
    public class LinkDataManager
    {
        /// <summary>クラウドにサインインしているか（常に false）</summary>
        public bool IsLogin
        {
            // A constant, so code that tests IsLogin always takes the signed-out path.
            get { return false; }
        }
    }
}
