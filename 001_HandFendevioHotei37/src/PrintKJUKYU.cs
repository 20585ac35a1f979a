/*
 * Builds the KJUKYU1 print job. The structure matches the other single-table forms: one DrawKJUKYU
 * drawer on HoteiPrn37.dll, a page count of 15 records per page, and rows sorted by VIEWIDX.
 * JyokenPrint adjusts each field per record, including the era label, the page number,
 * parenthesised text, a smaller font for short text and a per-row visibility flag.
 */
using System;
using System.Data;
using System.Drawing;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Excel;

namespace Hand.Fendevio.Hotei37
{
    class PrintKJUKYU : PrintClass
    {
        public PrintKJUKYU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKJUKYU(id_, "HoteiPrn37.dll", dm_));
        }

        private class DrawKJUKYU : DrawClass
        {
            public DrawKJUKYU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                const int PRINTOUT_PERPAGE_COUNT = 15;  // 印字(改ページも含む)単位の分割数

                int iTotalCount = PrintUtility.RecordCount(dm_.T.Tables["KJUKYU1"], string.Empty);

                // 最大ページ数
                if (dm_ != null && iTotalCount > 0)
                {
                    // This is ceiling division. For example, 31 rows give (31+14)/15 = 3 pages.
                    // With zero rows MaxPageNo is left as the base class set it.
                    this.MaxPageNo = (iTotalCount + (PRINTOUT_PERPAGE_COUNT - 1)) / PRINTOUT_PERPAGE_COUNT;
                }

                DataRows = new DataRow[1][];
                // JyokenPrint reads this array by recno_, so sorting here decides the print order.
                DataRows[0] = dm_.T.Tables["KJUKYU1"].Select(String.Empty, "VIEWIDX"); // 全件のViewIDXで整列

                // 条件
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                if (outrec_.Jyoken.個別判定要素 == "固定")
                {
                    if (DataRows[0].Length <= recno_)
                    {
                        outrec_.Text[0] = "";
                    }
                }

                // The row stays null when recno_ is past the data. The C26 case relies on that
                // null to hide the field on blank lines instead of indexing out of range.
                DB.KJUKYU1Row row = null;
                if (DataRows[0].Length > recno_)
                {
                    row = (DB.KJUKYU1Row)(DataRows[0][recno_]);
                }

                switch (outrec_.FieldName.ToString())    // 英数だけならswitchでイケる
                {
                    case "X_NENBUN":    // 元年表記
                        if (outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;
                    case "PRINT_PageNo":    // ページ
                        outrec_.Text[0] = CurPageNo.ToString();
                        break;
                    case "KJUKYU_D_1_C20":
                        outrec_.Text[0] =
                              outrec_.Text[0].Trim() != ""
                            ? "（" + outrec_.Text[0] + "）"
                            : "";
                        break;
                    case "KJUKYU_D_1_C14":
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 64)
                        {
                            // Text of 64 or fewer by GetStringByteSize is drawn at 2.85 with
                            // stretch 1.22. All other font attributes are copied from the current
                            // font, and longer text keeps the layout default.
                            outrec_.Font = new Font(
                                  outrec_.Font.FontFamily, 2.85f
                                , outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.22f;
                        }
                        break;
                    case "KJUKYU_D_1_C26":
                        // The field prints only when a row exists for this record and its C26
                        // equals 1. Otherwise IsPrint is set to false.
                        outrec_.IsPrint = row != null ? row.C26 == 1 : false;
                        break;
                }
            }
        }
    }
}
