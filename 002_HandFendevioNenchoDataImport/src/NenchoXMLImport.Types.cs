/*
 * Holds the values read from two declaration forms, xml005 and xml008, as plain string fields
 * named by element code, plus the HokenType enum of insurance deduction line kinds. Every string
 * field starts as "", so a field that is never filled reads as empty rather than null. An xml008
 * keeps one xml008_C00000 per listed relative in its list, next to a decimal total held
 * separately.
 */
using System.Collections.Generic;

namespace Hand.Fendevio.NenchoDataImport
{
    public partial class NenchoXMLImport
    {
        /// <summary>
        /// 保険料控除の明細の種類
        /// </summary>
        public enum HokenType
        {
            /// <summary>一般の生命保険料</summary>
            ippan,
            /// <summary>介護医療保険料</summary>
            kaigo,
            /// <summary>個人年金保険料</summary>
            nenkin,
            /// <summary>地震保険料</summary>
            jishin,
            /// <summary>社会保険料</summary>
            syakai,
            /// <summary>小規模企業共済等掛金</summary>
            tyusyou,
            /// <summary>個人型確定拠出年金</summary>
            kojingata,
        }

        /// <summary>
        /// 住宅借入金等特別控除申告書（xml005）の読込内容
        /// </summary>
        public class xml005
        {
            /// <summary>
            /// Form data version; IsVersionErr rejects an empty value or one that does not match
            /// Config.VERSION_PATTERN.
            /// </summary>
            public string ver = "";
            /// <summary>
            /// Each field holds an element's text as read, unparsed; an amount stays a string until
            /// converted, and GetDecimal turns blank or non-numeric text into 0, so a missing
            /// amount counts as zero.
            /// </summary>
            public string xml005_B00140 = "";
            public string xml005_B00150 = "";
            public string xml005_C00030 = "";
            public string xml005_C00040 = "";
            public string xml005_C00050 = "";
            public string xml005_C00060 = "";
            public string xml005_C00090 = "";
            public string xml005_C00100 = "";
            public string xml005_C00110 = "";
            public string xml005_C00120 = "";
            public string xml005_J00080 = "";
            public string xml005_L00010 = "";
            public string xml005_L00030 = "";
            public string xml005_L00050 = "";
            public string xml005_M00020 = "";
            public string xml005_M00050 = "";
            public string xml005_M00060 = "";
            public string xml005_M00070 = "";
        }

        /// <summary>
        /// 特定親族特別控除申告書（xml008）の読込内容
        /// </summary>
        public class xml008
        {
            /// <summary>
            /// Version string for this form, checked by IsVersionErr the same way as xml005.ver.
            /// </summary>
            public string ver = "";
            public string xml008_B00140 = "";
            public string xml008_B00150 = "";
            public string xml008_D00020 = "";
            public string xml008_D00050 = "";
            public string xml008_D00060 = "";
            public string xml008_D00070 = "";
            /// <summary>全明細の C00270 の合計</summary>
            public decimal xml008_C00270Kei;
            /// <summary>特定親族の明細</summary>
            public List<xml008_C00000> xml008_C00000s = new List<xml008_C00000>();
        }

        /// <summary>
        /// 特定親族特別控除申告書の特定親族一人分（xml008_C00000）
        /// </summary>
        public class xml008_C00000
        {
            /// <summary>家族情報に登録できた明細か</summary>
            public bool IsComplete;
            /// <summary>
            /// Per-relative values stay raw strings; C00270 here is the single entry's text, while
            /// the parent's xml008_C00270Kei holds the decimal sum, so changing one entry does not
            /// update that total by itself.
            /// </summary>
            public string xml008_C00010 = "";
            public string xml008_C00020 = "";
            public string xml008_C00060 = "";
            public string xml008_C00070 = "";
            public string xml008_C00100 = "";
            public string xml008_C00110 = "";
            public string xml008_C00120 = "";
            public string xml008_C00130 = "";
            public string xml008_C00160 = "";
            public string xml008_C00170 = "";
            public string xml008_C00180 = "";
            public string xml008_C00190 = "";
            public string xml008_C00200 = "";
            public string xml008_C00220 = "";
            public string xml008_C00240 = "";
            public string xml008_C00250 = "";
            public string xml008_C00260 = "";
            public string xml008_C00270 = "";
        }
    }
}
