/*
 * Shared helpers for the import: reading element text from XML with "" or default fallbacks,
 * turning amount strings into decimals and truncating them to a power of ten, checking the form
 * version, and cutting strings to a display width where half-width counts 1 and full-width counts
 * 2. LimitInputCheck also records the untrimmed input on the SyainData it is given.
 * ExistsReportFiles and GetStatus walk the same seven Cyohyo forms of an employee and read only
 * XMLResult.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Hand.Fendevio.NenchoDataImport.UI;
using static Hand.Fendevio.NenchoDataImport.UI.Cyohyo;

namespace Hand.Fendevio.NenchoDataImport
{
    /// <summary>
    /// XML の読込・値の変換・文字数制限など、各申告書の取込で共通に使う処理
    /// </summary>
    public partial class NenchoXMLImport
    {
        /// <summary>半角スペース</summary>
        private const string HalfWidthSP = " ";

        /// <summary>全角スペース</summary>
        private const string FullWidthSP = "　";

        /// <summary>
        /// ノード配下で最初に現れる要素 tag_ の値。無ければ ""
        /// </summary>
        private string GetXMLData(XmlNode node_, string tag_)
        {
            // The list stays null for any other node kind, such as an attribute or text node, so
            // those return "".
            XmlNodeList list = null;
            if (node_ is XmlDocument)
            {
                list = ((XmlDocument)node_).GetElementsByTagName(tag_);
            }
            else if (node_ is XmlElement)
            {
                list = ((XmlElement)node_).GetElementsByTagName(tag_);
            }
            if (list == null || list.Count == 0)
            {
                return "";
            }
            // GetElementsByTagName searches all descendants in document order, so the first match
            // may be nested deep; InnerText joins the text of all its children.
            return list[0].InnerText;
        }

        /// <summary>
        /// 文書中の index_ 番目（0 から）の要素 tag_ の値。無ければ defaultValue_
        /// </summary>
        private string GetXMLData(XmlDocument doc_, string tag_, string defaultValue_, int index_)
        {
            XmlNodeList list = doc_.GetElementsByTagName(tag_);
            // A negative or too-large index returns the default; with two matches, index 2 gives
            // defaultValue_.
            if (index_ < 0 || list.Count <= index_)
            {
                return defaultValue_;
            }
            return list[index_].InnerText;
        }

        /// <summary>
        /// 金額等の文字列を数値にする（カンマ・前後の空白は無視）。数値でなければ 0
        /// </summary>
        public static decimal GetDecimal(string value_)
        {
            decimal ret;
            // Commas are stripped, and invariant culture makes "." the decimal point: "1,234 "
            // gives 1234, while "", "abc" or a value too large for decimal give 0.
            if (value_ == null || !decimal.TryParse(value_.Replace(",", "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out ret))
            {
                return 0;
            }
            return ret;
        }

        /// <summary>
        /// GetDecimal(string) のインスタンス呼出し用
        /// </summary>
        private decimal GetDecimal(object value_)
        {
            // A boxed number is formatted with ToString and parsed again; null gives 0.
            return GetDecimal(value_ == null ? null : value_.ToString());
        }

        /// <summary>
        /// 10 の digits_ 乗の位未満を切り捨てる（例：RoundDown(123456, 2) = 123400）
        /// </summary>
        private decimal RoundDown(decimal value_, int digits_)
        {
            // digits_ of 0 or less leaves unit at 1, so only the fraction is dropped.
            decimal unit = 1;
            for (int i = 0; i < digits_; i++)
            {
                unit *= 10;
            }
            // Truncate moves toward zero, so RoundDown(-123456, 2) gives -123400.
            return decimal.Truncate(value_ / unit) * unit;
        }

        /// <summary>
        /// 申告書データのバージョン（ver）が取込対象外なら true
        /// </summary>
        private bool IsVersionErr(string ver_)
        {
            // Null or empty is rejected before the regex runs.
            return string.IsNullOrEmpty(ver_) || !Regex.IsMatch(ver_, Config.VERSION_PATTERN);
        }

        /// <summary>
        /// 続柄の名称。コード 99（その他）は申告書に記載された続柄をそのまま使う。
        /// 続柄コード表はこのリポジトリに無いため、他のコードも記載された続柄の文字列を使う
        /// </summary>
        private string GetZokgaraName(string code_, string sonota_)
        {
            return sonota_ ?? "";
        }

        /// <summary>
        /// 文字の表示幅（半角 1、全角 2）
        /// </summary>
        private static int GetByteWidth(char c_)
        {
            // Characters up to U+007E, control characters included, and the half-width katakana
            // range U+FF61 to U+FF9F count 1; every other UTF-16 unit counts 2.
            return (c_ <= '\u007e' || ('\uff61' <= c_ && c_ <= '\uff9f')) ? 1 : 2;
        }

        /// <summary>
        /// 表示幅 max_ まで（半角 1、全角 2）に切り詰める
        /// </summary>
        private static string CutByWidth(string value_, int max_)
        {
            StringBuilder sb = new StringBuilder();
            int width = 0;
            // Stops at the first character that would exceed max_: with max_ 5, "あいう" reaches
            // widths 2, 4, 6 and yields "あい".
            foreach (char c in value_)
            {
                width += GetByteWidth(c);
                if (width > max_)
                {
                    break;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 取込先項目の文字数（表示幅、半角 1・全角 2）の制限。超過部分は削除し、元の文字列を取込結果用に記録する
        /// （key_ が取込データのキー「KARI_…」なら ExcessString、それ以外は項目名として tokuteiExcesses）。
        /// </summary>
        /// <param name="max_">最大の表示幅</param>
        /// <param name="value_">取込む文字列</param>
        /// <param name="key_">取込データのキー、または項目名</param>
        /// <param name="syain_">社員データ</param>
        /// <param name="mode_">4：複数行の項目（行ごとに制限）、それ以外：1 行の項目（全体で制限）</param>
        /// <param name="strCheck_">true なら改行・タブ等の制御文字を取り除いてから制限する</param>
        private string LimitInputCheck(int max_, string value_, string key_, SyainData syain_, int mode_ = 1, bool strCheck_ = true)
        {
            // original keeps the input before control-character stripping, so the recorded excess
            // is the raw value.
            string original = value_ ?? "";
            string text = original;
            if (strCheck_)
            {
                // This also deletes CR, LF and tab, so mode 4 only splits lines when strCheck_ is
                // false.
                text = Regex.Replace(text, @"[\u0000-\u001f\u007f]", "");
            }

            string ret;
            if (mode_ == 4)
            {
                // CRLF is folded to LF first so both line-ending styles split the same way.
                string[] lines = text.Replace(Environment.NewLine, "\n").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = CutByWidth(lines[i], max_);
                }
                ret = string.Join(Environment.NewLine, lines);
            }
            else
            {
                ret = CutByWidth(text, max_);
            }

            // Compared with the stripped text, so removing control characters alone records
            // nothing; only a width cut does.
            if (ret != text)
            {
                // Keys starting with "KARI_" are recorded in ExcessString under key_; other names
                // add a TokuteiExcess to tokuteiExcesses.
                if (key_.StartsWith("KARI_"))
                {
                    syain_.ExcessString[key_] = original;
                }
                else
                {
                    syain_.tokuteiExcesses.Add(new TokuteiExcess(key_, original));
                }
            }
            return ret;
        }

        /// <summary>
        /// 当年分の申告書データ（いずれかの申告書）が zip ファイルにあったか
        /// </summary>
        private bool ExistsReportFiles(SyainData syain_)
        {
            // A form counts as present whenever its result is not Nothing, error results included.
            foreach (Cyohyo cyohyo in new[] { syain_.Fuyo, syain_.Kiso, syain_.Haigusha, syain_.Shotoku, syain_.Hoken, syain_.Jutaku, syain_.Tokutei })
            {
                if (cyohyo.XMLResult != NenchoDataResult.Nothing)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 申告書ごとの結果から社員一覧の取込ステータスを決める。
        /// 取込可能な申告書が無ければ取込不可、取込可能な申告書とエラー・要確認の申告書があれば一部取込不可。
        /// </summary>
        /// <param name="syain_">社員データ</param>
        /// <param name="hizeiNage_">（呼出し元は常に false。判定には使わない）</param>
        private SyainData.SyainListStatus GetStatus(SyainData syain_, bool hizeiNage_)
        {
            // Example: Fuyo OK, Hoken in error, the rest Nothing gives 一部取込不可; all Nothing gives
            // 取込不可.
            bool existOK = false;
            bool existNG = false;
            foreach (Cyohyo cyohyo in new[] { syain_.Fuyo, syain_.Kiso, syain_.Haigusha, syain_.Shotoku, syain_.Hoken, syain_.Jutaku, syain_.Tokutei })
            {
                if (cyohyo.XMLResult == NenchoDataResult.OK)
                {
                    existOK = true;
                }
                else if (cyohyo.XMLResult != NenchoDataResult.Nothing)
                {
                    existNG = true;
                }
            }
            // Without any OK form the result is 取込不可, whatever errors exist.
            if (!existOK)
            {
                return SyainData.SyainListStatus.取込不可;
            }
            return existNG ? SyainData.SyainListStatus.一部取込不可 : SyainData.SyainListStatus.取込可;
        }
    }
}
