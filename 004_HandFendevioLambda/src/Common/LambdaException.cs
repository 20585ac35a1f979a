/*
 * Defines an exception that wraps a cause and offers two views of the inner chain. One is a text
 * dump of each exception's type, message and stack trace. The other sorts file I/O failures into
 * message IDs. A second class of the same name in another namespace derives from it, so catching
 * the first also catches the second.
 */
using System;
using System.IO;
using System.Text;

namespace Hand.Fendevio.FendevioCommon2
{
    /// <summary>
    /// 例外の発生状況
    /// </summary>
    public enum ExceptionSituation
    {
        /// <summary>データの積込（読込・書込）中のエラー</summary>
        積込エラー
    }

    /// <summary>
    /// フレームワークの例外。元の例外を保持し、詳細文字列と原因の判定を提供します。
    /// </summary>
    public class LambdaException : Exception
    {
        public LambdaException(string message) : base(message)
        {
        }

        public LambdaException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// 例外の詳細（種類・メッセージ・スタックトレースを内部例外までたどったもの）
        /// </summary>
        public string GetExceptionDetailString()
        {
            StringBuilder sb = new StringBuilder();
            for (Exception ex = this; ex != null; ex = ex.InnerException)
            {
                // An outer wrapper with an empty message adds nothing, so it is skipped and the
                // dump starts at its inner exception.
                if (ex == this && string.IsNullOrEmpty(ex.Message) && ex.InnerException != null) continue;
                // Entries after the first are separated by a blank line and a "----" line.
                if (sb.Length > 0) sb.AppendLine().AppendLine("----");
                sb.AppendLine("[" + ex.GetType().FullName + "] " + ex.Message);
                if (!string.IsNullOrEmpty(ex.StackTrace)) sb.AppendLine(ex.StackTrace);
            }
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// ファイル入出力の例外を分類し、該当するメッセージ ID を返します。
        /// "M17"：アクセス権がない　"M18"：ファイルが他で使用中　"M19"：フォルダ（パス）がない
        /// "M20"：ディスクの空き容量不足　それ以外は ""
        /// </summary>
        public string JudgmentException()
        {
            return JudgmentException(ExceptionSituation.積込エラー);
        }

        public string JudgmentException(ExceptionSituation situation)
        {
            // The loop starts at InnerException, so the wrapper itself is never classified. The
            // first exception in the chain that matches any rule decides the result.
            for (Exception ex = this.InnerException; ex != null; ex = ex.InnerException)
            {
                if (ex is UnauthorizedAccessException || ex is System.Security.SecurityException) return "M17";
                // These are checked before the IOException branch because all three types derive
                // from IOException.
                if (ex is DirectoryNotFoundException || ex is DriveNotFoundException || ex is PathTooLongException) return "M19";
                if (ex is IOException)
                {
                    // The low 16 bits of HResult hold the Win32 error code. For example,
                    // 0x80070020 & 0xFFFF = 32, a sharing violation, which gives M18.
                    int code = ex.HResult & 0xFFFF;
                    if (code == 32 || code == 33) return "M18";       // 共有違反・ロック違反
                    if (code == 39 || code == 112) return "M20";      // ディスクがいっぱい
                    // When the code does not match, the English message text is searched as a
                    // second test.
                    string m = ex.Message ?? "";
                    if (m.IndexOf("Sharing violation", StringComparison.OrdinalIgnoreCase) >= 0
                        || m.IndexOf("being used by another process", StringComparison.OrdinalIgnoreCase) >= 0) return "M18";
                    if (m.IndexOf("Disk full", StringComparison.OrdinalIgnoreCase) >= 0
                        || m.IndexOf("not enough space", StringComparison.OrdinalIgnoreCase) >= 0) return "M20";
                }
            }
            return "";
        }
    }
}

namespace Hand.Fendevio.MahoujinCommon2
{
    /// <summary>
    /// フレームワークの例外（FendevioCommon2.LambdaException として扱えるよう派生）
    /// </summary>
    public class LambdaException : Hand.Fendevio.FendevioCommon2.LambdaException
    {
        /// <summary>
        /// Both constructors pass straight to the base, so the detail string and the classification
        /// behave the same as in the base class.
        /// </summary>
        public LambdaException(string message) : base(message)
        {
        }

        public LambdaException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
