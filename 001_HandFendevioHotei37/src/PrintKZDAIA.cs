/*
 * Fills a single-drawer form on HoteiPrn37.dll from data-manager fields rather than a row table.
 * In the constructor, the drawer splits the KZDAIR_T_8_1_6 text into two lines once and hooks
 * JokenPrint. For each field, JokenPrint first reformats the text by field name, covering
 * widening, address adjustment, era dates, line selection and font size. It then decides
 * visibility from the tax type stored for that field's group.
 */
using System;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Excel;

namespace Hand.Fendevio.Hotei37
{
    class PrintKZDAIA : PrintClass
    {
        public PrintKZDAIA(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKZDAIA(id_, "HoteiPrn37.dll", dm_));
        }

        class DrawKZDAIA : DrawClass
        {
            /// <summary>印鑑証明請求一任状(一)(二)のテキスト</summary>
            readonly private string[] _ininjyoText;

            public DrawKZDAIA(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += new judgeJyoken(JokenPrint);
                // The split happens once here, so every later call to JokenPrint reads the same
                // two-line array.
                _ininjyoText = DivideIninjyoText(dm_["KZDAIR_T_8_1_6"].S);   // 印鑑証明請求一任状.テキスト
            }

            /// <summary>
            /// 印刷条件
            /// </summary>
            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // The first switch rewrites the text or font by field name. The second switch,
                // further down, only sets IsPrint, so a field can be reformatted and still hidden.
                switch (outrec_.FieldName.ToString())
                {
                    case "X_SEIRIBANGO":   // 整理番号
                        // StrConv with VbStrConv.Wide converts half-width characters in the number
                        // to full-width.
                        outrec_.Text[0] = Microsoft.VisualBasic.Strings.StrConv(outrec_.Text[0], Microsoft.VisualBasic.VbStrConv.Wide, 0);
                        break;
                    case "KZDAIR_T_1_1_8":
                        Hand.Fendevio.Lambda.Utility.ZeirishiAddressStringAdjust(ref outrec_, 48);
                        break;
                    case "KZDAIR_T_5_1_102":    // 年月日
                    case "KZDAIR_T_5_2_102":
                    case "KZDAIR_T_5_2_106":
                    case "KZDAIR_T_5_3_102":
                    case "KZDAIR_T_5_3_106":
                    case "KZDAIR_T_5_4_102":
                    case "KZDAIR_T_5_4_106":
                    case "KZDAIR_T_5_9_102":
                    case "KZDAIR_T_5_10_102":
                    case "KZDAIR_T_5_11_102":
                        outrec_.Text[0] = Hand.Fendevio.Lambda.Utility.GengoFromShort(outrec_.Text[0]);
                        break;
                    case "KZDAIR_T_8_1_6":  // 印鑑証明請求一任状
                        // The upper element takes the first part and every other element takes the
                        // second part.
                        outrec_.Text[0] = outrec_.Jyoken.個別判定要素.ToString() == "上段" ? _ininjyoText[0] : _ininjyoText[1];
                        break;
                    case "KZDAIR_T_5_9_11": // 納税証明の種類(小)
                    case "KZDAIR_T_5_10_11":    // 納税証明の種類(小)
                        // The four listed tax names keep the layout font. Any other value is
                        // redrawn at 3.3 with a stretch of 1.0, keeping the other font attributes.
                        switch (outrec_.Text[0])
                        {
                            case "揮発油税及び地方揮発油税(月分申告)":
                            case "揮発油税及び地方揮発油税(用途外消費)":
                            case "たばこ税及びたばこ特別税(月分申告)":
                            case "たばこ税及びたばこ特別税(手持品課税)":
                                break;
                            default:
                                outrec_.Font = new System.Drawing.Font(
                                    outrec_.Font.FontFamily
                                    , (float)3.3
                                    , outrec_.Font.Style
                                    , outrec_.Font.Unit
                                    , outrec_.Font.GdiCharSet
                                    , outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = (float)1.0;
                                break;
                        }
                        break;
                    case "KZDAIR_T_5_11_11":    // 証明等(小)
                        // Only text of 26 or fewer by GetStringByteSize switches to the 3.3 font.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 26)
                        {
                            outrec_.Font = new System.Drawing.Font(
                                  outrec_.Font.FontFamily
                                , (float)3.3
                                , outrec_.Font.Style
                                , outrec_.Font.Unit
                                , outrec_.Font.GdiCharSet
                                , outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = (float)1.0;
                        }
                        break;
                }

                // The key is built from the field's 要素２. For example, a 要素２ of "9" reads
                // KZDAIR_T_5_9_11, which holds the tax type chosen for that group. Elements not
                // listed here keep their IsPrint unchanged.
                switch (outrec_.Jyoken.個別判定要素.ToString())
                {
                    case "相続開始":
                        outrec_.IsPrint = dm_["KZDAIR_T_5_" + outrec_.FieldName.要素２ + "_11"].S == "相続税";
                        break;
                    case "年分":
                        outrec_.IsPrint = dm_["KZDAIR_T_5_" + outrec_.FieldName.要素２ + "_11"].S == "贈与税" ||
                            dm_["KZDAIR_T_5_" + outrec_.FieldName.要素２ + "_11"].S == "法定調書";
                        break;
                    case "月分":
                        // This field shows only when the group's tax type is one of these six
                        // month-based names. The list is rebuilt on every call.
                        outrec_.IsPrint =
                        (
                            new System.Collections.Generic.List<string>()
                            {
                               "酒税(月分申告用)" , "揮発油税及び地方揮発油税(月分申告)" , "石油ガス税" ,
                                "たばこ税及びたばこ特別税(月分申告)" , "石油石炭税" , "航空機燃料税"
                            }
                        ).Contains(dm_["KZDAIR_T_5_" + outrec_.FieldName.要素２ + "_11"].S);
                        break;
                    case "日分":
                        outrec_.IsPrint =
                        (
                            new System.Collections.Generic.List<string>()
                            {
                                "酒税(その他)" , "揮発油税及び地方揮発油税(用途外消費)" , "たばこ税及びたばこ特別税(手持品課税)"
                            }
                        ).Contains(dm_["KZDAIR_T_5_" + outrec_.FieldName.要素２ + "_11"].S);
                        break;
                }
            }

            /// <summary>
            /// 印鑑証明請求一任状(一)(二)のテキスト
            /// </summary>
            private string[] DivideIninjyoText(string value_)
            {
                // A flag value of 1 ignores value_ and returns the two fixed lines.
                if (base.DataManager["KZDAIR_T_8_1_9"].I == 1)  // 印鑑証明請求一任状.LF
                {
                    return new string[] { "納税証明書の交付請求に記載した", "証明書における一切の権限" };
                }
                else
                {
                    string text1 = "";
                    string text2 = "";
                    int iByteSize = 0;
                    // Half-width characters count 1 and others count 2. Characters go to the first
                    // line while the running total is at most 40. Because the total only grows,
                    // the split is a single cut. For example, 20 full-width characters reach 40
                    // and stay on line one, and the 21st reaches 42 and starts line two.
                    for (int i = 0; i < value_.Length; i++)
                    {
                        iByteSize += Row.IsHalfWidth(value_[i].ToString()) ? 1 : 2;
                        if (iByteSize <= 40)
                        {
                            text1 += value_[i].ToString();
                        }
                        else
                        {
                            text2 += value_[i].ToString();
                        }
                    }
                    return new string[] { text1, text2 };
                }
            }
        }
    }
}
