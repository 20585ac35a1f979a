/*
 * Appends one tab-separated line per My Number print event to a UTF-8 log file. By default the
 * file sits under the user's application data folder, in a subfolder named after the entry
 * assembly. Every free-text field passes through RemoveAttentionString first, so a field cannot
 * add extra columns or lines.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Hand.Fendevio.FendevioLog
{
    /// <summary>
    /// マイナンバーのログの種類
    /// </summary>
    public enum FendevioMyNumberLogType
    {
        /// <summary>マイナンバーを印刷した</summary>
        MyNumbePrint
    }

    /// <summary>
    /// マイナンバー利用のログ（ユーザーのアプリケーションデータフォルダの MyNumber.log にタブ区切りで追記）
    /// </summary>
    public class FendevioLogControl
    {
        /// <summary>ログの書き込み先（null ならログを記録しません）</summary>
        public static FendevioLogControl IsFendevioLogControl { get; set; } = new FendevioLogControl(DefaultPath());

        public FendevioLogControl(string filePath)
        {
            this.FilePath = filePath;
        }

        /// <summary>ログファイルのパス</summary>
        public string FilePath { get; private set; }

        /// <summary>印刷のログを１行記録します</summary>
        public void ExecWriteMLog_Print(FendevioMyNumberLogType type, string dataId, string[] detail)
        {
            StringBuilder sb = new StringBuilder();
            // Line layout is local time, Windows user name, log type name and data ID, followed by
            // one column per detail entry.
            sb.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")).Append('\t')
              .Append(Environment.UserName).Append('\t')
              .Append(type).Append('\t')
              .Append(FendevioLogCommon.RemoveAttentionString(dataId));
            if (detail != null)
            {
                foreach (string d in detail) sb.Append('\t').Append(FendevioLogCommon.RemoveAttentionString(d));
            }
            // The folder is created first because AppendAllText does not create missing
            // directories. CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(this.FilePath));
            File.AppendAllText(this.FilePath, sb.ToString() + Environment.NewLine, Encoding.UTF8);
        }

        private static string DefaultPath()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            // GetEntryAssembly can return null, for example when called from unmanaged host code,
            // and then "Lambda" is used as the folder name.
            string name = entry != null ? entry.GetName().Name : "Lambda";
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name, "Log", "MyNumber.log");
        }
    }

    public static class FendevioLogCommon
    {
        /// <summary>
        /// ログの区切りを乱す文字（タブ・改行などの制御文字）を除き、前後の空白を取ります
        /// </summary>
        public static string RemoveAttentionString(string value)
        {
            if (string.IsNullOrEmpty(value)) return "";
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // char.IsControl drops tab, CR and LF along with every other control character.
                // For example, " A\tB\r\n" becomes " AB" and then "AB" after Trim.
                if (!char.IsControl(c)) sb.Append(c);
            }
            return sb.ToString().Trim();
        }
    }
}
