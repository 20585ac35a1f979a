/*
 * Default checks that SchemaCheckProcess uses when no product callback is set, plus an e-mail
 * address format check. Each returns "" for no error, or a message. CheckRequired looks at all
 * values of an element; CheckMojiSize looks at one value, counting its digits and, through
 * GetByteCount, its byte length.
 */
using System;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 帳票チェックの検査（エラーが無ければ ""、あればエラーの内容を返す）
    /// </summary>
    public static class SchemaUtility
    {
        /// <summary>必須の要素が空の時の内容</summary>
        public const string MESSAGE_REQUIRED = "この項目は必ず入力してください。";

        /// <summary>
        /// 必須の検査。要素の値がすべて空（数値の要素 isNum_ では "0" も空）ならエラー。
        /// </summary>
        public static string CheckRequired(CheckData[] data_, bool isNum_)
        {
            // A null array counts as all empty.
            if (data_ == null) return MESSAGE_REQUIRED;
            foreach (CheckData d in data_)
            {
                // Null entries and whitespace-only values count as empty.
                string v = d == null ? "" : d.Value.Trim();
                if (v == "") continue;
                if (isNum_)
                {
                    decimal n;
                    // For numeric elements, any zero such as "0", "0.00" or "-0" also counts as
                    // empty; text that does not parse counts as input.
                    if (decimal.TryParse(v, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out n) && n == 0) continue;
                }
                // The first non-empty value satisfies the whole group.
                return "";
            }
            return MESSAGE_REQUIRED;
        }

        /// <summary>
        /// 文字サイズ・書式の検査。検査の対象でない要素（target_ に Target も MustInput も無い）、
        /// 非表示の要素（isHide_、提出しない）、空の値は検査しない。
        /// sizeN_ が 0 より大きければ数字（符号・小数点可）で sizeN_ 桁以内、
        /// sizeL_ が 0 より大きければ sizeL_ バイト（全角 2・半角 1）以内。
        /// </summary>
        public static string CheckMojiSize(CheckData data_, int sizeN_, int sizeL_, STargets target_, bool isHide_)
        {
            if (data_ == null || isHide_) return "";
            // Elements with neither Target nor MustInput are not checked, e.g. Hide alone.
            if ((target_ & (STargets.Target | STargets.MustInput)) == 0) return "";
            string v = data_.Value;
            // Empty values are left to the required check.
            if (v == "") return "";

            if (sizeN_ > 0)
            {
                int digits = 0;
                bool point = false;
                // Example: "-12.50" has 4 digits and passes with sizeN_ 4; "1-2", "1.2.3" and "+5"
                // are not numbers, and "-" alone fails with 0 digits. The sign and the point are
                // not counted.
                for (int i = 0; i < v.Length; i++)
                {
                    char c = v[i];
                    if (c >= '0' && c <= '9') digits++;
                    else if (c == '-' && i == 0) { }
                    else if (c == '.' && !point) point = true;
                    else return "数字で入力してください。";
                }
                if (digits == 0) return "数字で入力してください。";
                // Integer and fraction digits count together, so "12.345" is 5 digits.
                if (digits > sizeN_) return string.Format("{0}桁以内で入力してください。", sizeN_);
            }

            if (sizeL_ > 0)
            {
                int bytes = GetByteCount(v);
                if (bytes > sizeL_)
                {
                    // Integer division: sizeL_ 21 is shown as 10 full-width or 21 half-width
                    // characters.
                    return string.Format("全角{0}文字（半角{1}文字）以内で入力してください。（現在{2}バイト）", sizeL_ / 2, sizeL_, bytes);
                }
            }
            return "";
        }

        /// <summary>
        /// 文字列のバイト数（シフト JIS の数え方：ASCII と半角カナは 1、それ以外は 2。改行は 2 バイト）
        /// </summary>
        public static int GetByteCount(string value_)
        {
            int n = 0;
            foreach (char c in value_ ?? "")
            {
                // Counts per char, so "\r\n" is 2 and a surrogate pair counts 4.
                n += (c < 0x80 || (c >= '\uFF61' && c <= '\uFF9F')) ? 1 : 2;
            }
            return n;
        }

        /// <summary>
        /// eLTAX の格納通知先メールアドレスの形式の検査（半角、ローカル部@ドメイン、100 文字以内）。
        /// </summary>
        public static string CheckMailAddress_eLTAX(string mailAddress_)
        {
            const string message = "メールアドレスに誤りがあります。正しい形式で入力してください。";
            string v = mailAddress_ ?? "";
            // The length limit counts chars.
            if (v == "" || v.Length > 100) return message;

            int at = v.IndexOf('@');
            // Exactly one "@", not at the start or the end.
            if (at <= 0 || at != v.LastIndexOf('@') || at == v.Length - 1) return message;
            string local = v.Substring(0, at);
            string domain = v.Substring(at + 1);

            // ローカル部：英数字と記号 !#$%&'*+-/=?^_`{|}~ と「.」（先頭・末尾・連続の「.」は不可）
            if (local.StartsWith(".") || local.EndsWith(".") || local.Contains("..")) return message;
            foreach (char c in local)
            {
                // IsAlnum accepts ASCII only, so non-ASCII letters are rejected.
                if (!(IsAlnum(c) || c == '.' || "!#$%&'*+-/=?^_`{|}~".IndexOf(c) >= 0)) return message;
            }

            // ドメイン：英数字と「-」のラベルを「.」でつなぐ（2 つ以上、ラベルの先頭・末尾に「-」は不可）
            string[] labels = domain.Split('.');
            // At least two labels, e.g. "example.jp"; a single label or a trailing dot (empty last
            // label) fails.
            if (labels.Length < 2) return message;
            foreach (string label in labels)
            {
                if (label.Length == 0 || label.Length > 63 || label.StartsWith("-") || label.EndsWith("-")) return message;
                foreach (char c in label)
                {
                    if (!(IsAlnum(c) || c == '-')) return message;
                }
            }
            return "";
        }

        private static bool IsAlnum(char c_)
        {
            return (c_ >= '0' && c_ <= '9') || (c_ >= 'a' && c_ <= 'z') || (c_ >= 'A' && c_ <= 'Z');
        }
    }
}
