/*
 * Builds the KFUDOU1 print job. PrintKFUDOU registers a single DrawKFUDOU drawer that targets
 * HoteiPrn37.dll. The drawer's constructor sets the page count, takes all KFUDOU1 rows sorted by
 * VIEWIDX and hooks JyokenPrint. The print framework then calls JyokenPrint for each output field
 * and record, and it can rewrite the text or font before drawing.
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
    class PrintKFUDOU : PrintClass
    {
        public PrintKFUDOU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKFUDOU(id_, "HoteiPrn37.dll", dm_));
        }

        private class DrawKFUDOU : DrawClass
        {
            public DrawKFUDOU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                const int PRINTOUT_PERPAGE_COUNT = 15;  // 印字(改ページも含む)単位の分割数

                int iTotalCount = PrintUtility.RecordCount(dm_.T.Tables["KFUDOU1"], string.Empty);

                // 最大ページ数
                if (dm_ != null && iTotalCount > 0)
                {
                    // This is ceiling division, so a partly filled page still counts as a page.
                    // For example, 15 rows give 1 page and 16 rows give (16+14)/15 = 2. With zero
                    // rows this branch is skipped and MaxPageNo keeps whatever the base class set.
                    this.MaxPageNo = (iTotalCount + (PRINTOUT_PERPAGE_COUNT - 1)) / PRINTOUT_PERPAGE_COUNT;
                }

                // Only one row set is used. JyokenPrint indexes DataRows[0] by recno_, so the
                // order chosen here is the order in which records print.
                DataRows = new DataRow[1][];
                DataRows[0] = dm_.T.Tables["KFUDOU1"].Select(String.Empty, "VIEWIDX"); // 全件のViewIDXで整列

                // 条件
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            /// <summary>
            /// The blanking of fixed elements runs before the switch. A case below can still
            /// overwrite that empty text; for example, the page number is always filled in.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // A fixed element whose record number is past the last row is cleared, so empty
                // detail lines print nothing.
                if (outrec_.Jyoken.個別判定要素 == "固定")
                {
                    if (DataRows[0].Length <= recno_)
                    {
                        outrec_.Text[0] = "";
                    }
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
                    case "KFUDOU_D_1_C15":
                        // Text that is blank after trimming prints as empty. Other text is wrapped
                        // in full-width parentheses without trimming.
                        outrec_.Text[0] =
                              outrec_.Text[0].Trim() != ""
                            ? "（" + outrec_.Text[0] + "）"
                            : "";
                        break;
                    case "KFUDOU_D_1_C14":
                        // Values of 64 or fewer by GetStringByteSize get a new 3.0 font copied
                        // from the current one, keeping family, style, unit and charset, and the
                        // stretch is reset to 1.0. Longer values keep the layout's font.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 64)
                        {
                            outrec_.Font = new Font(
                                  outrec_.Font.FontFamily, 3.0f
                                , outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        break;
                }
            }
        }
    }
}
