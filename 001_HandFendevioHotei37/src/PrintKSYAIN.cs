/*
 * Builds the KSYAIN1 print job. The constructor picks one of four layout IDs from two flags in the
 * data manager and hands it to a single DrawKSYAIN. The drawer sets the page count at 15 rows per
 * page. It orders the rows either by VIEWIDX or, when a configuration option is set, grouped under
 * matching KSITYO1 rows. JyokenPrint then derives each printed column per record: flags become ○
 * marks, and the C25/C28 pair decides whether hire or leaving data is shown. It also swaps
 * look-alike characters and scales fonts for short text.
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
    class PrintKSYAIN : PrintClass
    {
        public PrintKSYAIN(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // The suffix depends on two flags. Both equal to 1 keeps the ID unchanged.
            // KKIHON_T_1_1_21 = 1 with the other flag not 1 adds "_1". When KKIHON_T_1_1_21 is not
            // 1, the suffix is "_2" if KKIHON_T_1_1_8 = 1 and "_3" otherwise.
            string id_tmp = id_;

            if (dm_["KKIHON_T_1_1_21"].I == 1)
            {
                id_tmp += (dm_["KKIHON_T_1_1_8"].I == 1) ? "" : "_1";
            }
            else
            {
                id_tmp += (dm_["KKIHON_T_1_1_8"].I == 1) ? "_2" : "_3";
            }

            drawClasses.Add(new DrawKSYAIN(id_tmp, "HoteiPrn37.dll", dm_));
        }

        private class DrawKSYAIN : DrawClass
        {
            public DrawKSYAIN(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                const int PRINTOUT_PERPAGE_COUNT = 15;  // 印字(改ページも含む)単位の分割数

                int iTotalCount = PrintUtility.RecordCount(dm_.T.Tables["KSYAIN1"], string.Empty);

                // 最大ページ数
                if (dm_ != null && iTotalCount > 0)
                {
                    // This is ceiling division. For example, 16 rows give (16+14)/15 = 2 pages.
                    // The count comes from KSYAIN1 whichever sort order is chosen below.
                    this.MaxPageNo = (iTotalCount + (PRINTOUT_PERPAGE_COUNT - 1)) / PRINTOUT_PERPAGE_COUNT;
                }

                DataRows = new DataRow[1][];

                // A SyainPrintSort of 0 keeps the plain VIEWIDX order. Any other value switches to
                // the grouped order built by GetDataRows.
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SyainPrintSort == 0)
                {
                    DataRows[0] = dm_.T.Tables["KSYAIN1"].Select(String.Empty, "VIEWIDX"); // 全件のViewIDXで整列
                }
                else
                {
                    DataRows[0] = GetDataRows(dm_);
                }

                // 条件
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            /// <summary>
            /// Orders the KSYAIN1 rows by the KSITYO1 row whose C1 equals the row's C2, and then by
            /// VIEWIDX within each group. The work is done on a copy of the table, so the source
            /// table gets no extra columns. If any step throws, the exception is swallowed and null
            /// is returned.
            /// </summary>
            private DataRow[] GetDataRows(DataManager dm_)
            {
                DataRow[] rtn = null;
                int sort = 0;

                try
                {
                    DataTable table = dm_.T.Tables["KSYAIN1"].Copy();
                    table.Columns.Add("Count", typeof(int));
                    table.Columns.Add("Sort", typeof(int));

                    // Rows that match no KSITYO1 entry get a sort key one past the largest KSITYO1
                    // VIEWIDX, so they print after every group. For example, with KSITYO1 VIEWIDX
                    // values 0 and 1, unmatched rows get Sort = 2. With an empty KSITYO1 the key
                    // stays 0.
                    if (dm_.T.Tables["KSITYO1"].Rows.Count > 0)
                    {
                        sort = (int)dm_.T.Tables["KSITYO1"].Compute("Max(VIEWIDX)", "") + 1;
                    }

                    DataRow[] rows = table.Select();
                    for (int i = 0; i < rows.Length; i++)
                    {
                        rows[i].BeginEdit();
                        rows[i]["Count"] = 0;
                        rows[i]["Sort"] = sort;
                        rows[i].EndEdit();
                    }

                    DataTable subTable = dm_.T.Tables["KSITYO1"];
                    for (int i = 0; i < subTable.Rows.Count; i++)
                    {
                        // Single quotes are doubled so that a C1 value containing a quote still
                        // forms a valid Select filter. When a row's C2 matches several KSITYO1
                        // entries, the last one processed sets its Sort value.
                        DataRow[] subRows = table.Select("C2 = '" + subTable.Rows[i]["C1"].ToString().Replace("'", "''") + "'", "");
                        for (int j = 0; j < subRows.Length; j++)
                        {
                            subRows[j].BeginEdit();
                            subRows[j]["Count"] = subRows.Length;
                            subRows[j]["Sort"] = subTable.Rows[i]["VIEWIDX"];
                            subRows[j].EndEdit();
                        }
                    }

                    // Sort takes priority and VIEWIDX breaks ties, so rows of the same group keep
                    // their original relative order.
                    rtn = table.Select("", "Sort, VIEWIDX");
                }
                catch
                {
                }
                return rtn;
            }

            /// <summary>
            /// Each case that reads row data first checks recno_ against the row count. Past the
            /// data, the case hides the field through IsPrint instead of clearing its text.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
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
                    case "KSYAIN_D_1_C20":  // 役員
                        if (recno_ < DataRows[0].Length)
                        {
                            // C20 is cast to byte, so the stored value must box as a byte for this
                            // cast to succeed. A value of 1 prints the officer label.
                            outrec_.Text[0] = (byte)DataRows[0][recno_]["C20"] == 1 ? "役員" : "";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C22":
                        if (recno_ < DataRows[0].Length)
                        {
                            outrec_.Text[0] = DataRows[0][recno_]["C22"].ToString() != "" ? "○" : "";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "PRINT_Tokubetu":  // 特別徴収
                        if (recno_ < DataRows[0].Length)
                        {
                            // The mark is printed only when both C23 and C28 read "0" as text.
                            outrec_.Text[0] = DataRows[0][recno_]["C23"].ToString() == "0" &&
                                              DataRows[0][recno_]["C28"].ToString() == "0"
                                            ? "○" : "";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "PRINT_Taisyoku":  // 退職
                        if (recno_ < DataRows[0].Length)
                        {
                            // The mark is printed whenever C28 is anything other than "0", meaning
                            // a leaving value is present.
                            outrec_.Text[0] = DataRows[0][recno_]["C28"].ToString() != "0" ? "○" : "";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "PRINT_Oturan":    // 乙欄
                        if (recno_ < DataRows[0].Length)
                        {
                            // The mark requires C23 = "1" and C28 = "0". C28 having a value clears
                            // both this mark and the special-collection mark above.
                            outrec_.Text[0] = DataRows[0][recno_]["C23"].ToString() == "1" &&
                                              DataRows[0][recno_]["C28"].ToString() == "0"
                                            ? "○" : "";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C28":
                        if (recno_ < DataRows[0].Length)
                        {
                            // The same precedence applies to C28, C29, C30, C25 and C32. A nonzero
                            // C28 always wins and selects the leaving data, a nonzero C25 with a
                            // zero C28 selects the hire data, and both zero prints empty.
                            if (DataRows[0][recno_]["C25"].ToString() != "0" &&
                                DataRows[0][recno_]["C28"].ToString() == "0")
                            {
                                outrec_.Text[0] = DataRows[0][recno_]["C25"].ToString();
                            }
                            else if (DataRows[0][recno_]["C28"].ToString() != "0")
                            {
                                outrec_.Text[0] = DataRows[0][recno_]["C28"].ToString();
                            }
                            else
                            {
                                outrec_.Text[0] = "";
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C29":
                        if (recno_ < DataRows[0].Length)
                        {
                            if (DataRows[0][recno_]["C25"].ToString() != "0" &&
                               DataRows[0][recno_]["C28"].ToString() == "0")
                            {
                                outrec_.Text[0] = DataRows[0][recno_]["C26"].ToString();
                            }
                            else if (DataRows[0][recno_]["C28"].ToString() != "0")
                            {
                                outrec_.Text[0] = DataRows[0][recno_]["C29"].ToString();
                            }
                            else
                            {
                                outrec_.Text[0] = "";
                            }
                            // A lone "0" picked from either source column is shown as empty.
                            outrec_.Text[0] = outrec_.Text[0] == "0" ? "" : outrec_.Text[0];
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C30":
                        if (recno_ < DataRows[0].Length)
                        {
                            if (DataRows[0][recno_]["C25"].ToString() != "0" &&
                                DataRows[0][recno_]["C28"].ToString() == "0")
                            {
                                outrec_.Text[0] = DataRows[0][recno_]["C27"].ToString();
                            }
                            else if (DataRows[0][recno_]["C28"].ToString() != "0")
                            {
                                outrec_.Text[0] = DataRows[0][recno_]["C30"].ToString();
                            }
                            else
                            {
                                outrec_.Text[0] = "";
                            }
                            outrec_.Text[0] = outrec_.Text[0] == "0" ? "" : outrec_.Text[0];
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    // The label follows the same C25/C28 precedence as the value columns. For
                    // example, C25 = "4" with C28 = "10" prints the leaving label, not the hire
                    // label.
                    case "KSYAIN_D_1_C25":  // 入退社
                        if (recno_ < DataRows[0].Length)
                        {
                            if (DataRows[0][recno_]["C25"].ToString() != "0" &&
                                DataRows[0][recno_]["C28"].ToString() == "0")
                            {
                                outrec_.Text[0] = "入社";
                            }
                            else if (DataRows[0][recno_]["C28"].ToString() != "0")
                            {
                                outrec_.Text[0] = "退職";
                            }
                            else
                            {
                                outrec_.Text[0] = "";
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C32":
                        if (recno_ < DataRows[0].Length)
                        {
                            if (DataRows[0][recno_]["C25"].ToString() != "0" &&
                                DataRows[0][recno_]["C28"].ToString() == "0")
                            {
                                // For a hire the value comes from C32, and for leaving it comes
                                // from C33.
                                outrec_.Text[0] = DataRows[0][recno_]["C32"].ToString();
                            }
                            else if (DataRows[0][recno_]["C28"].ToString() != "0")
                            {
                                outrec_.Text[0] = DataRows[0][recno_]["C33"].ToString();
                            }
                            else
                            {
                                outrec_.Text[0] = "";
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C13":
                        // Blank-after-trim text prints empty. Other text is wrapped in full-width
                        // parentheses.
                        outrec_.Text[0] =
                              outrec_.Text[0].Trim() != ""
                            ? "（" + outrec_.Text[0] + "）"
                            : "";
                        break;
                    case "KSYAIN_D_1_C14":
                        // Only values of 20 or fewer by GetStringByteSize get the 3.1 font and a
                        // stretch of 1.0. Longer values keep the layout's font.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                        {
                            outrec_.Font = new Font(
                                  outrec_.Font.FontFamily, 3.1f
                                , outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        break;
                    case "KSYAIN_D_1_C42":
                    case "KSYAIN_D_1_C43":
                        // The digit 0 becomes Ø and the lowercase l becomes ℓ, so these characters
                        // cannot be misread in the printed codes. The PRINT_UNICODE field prints
                        // the legend for these substitutions.
                        outrec_.Text[0] = outrec_.Text[0].Replace("0", "Ø").Replace("l", "ℓ");  // 数字の0と小文字のLを置換え
                        break;
                    case "PRINT_UNICODE":   // Unicode
                        outrec_.Text[0] = "※Øは数字の0、ℓは小文字のL";
                        break;
                    case "KSYAIN_D_1_C15":
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 16)
                        {
                            // Layouts with ID KSYAIN_1 or KSYAIN_3 get size 2.9 with stretch 1.15.
                            // Any other ID gets 3.2 with 1.1. The other font attributes are copied
                            // from the current font.
                            if ((base.ID == "KSYAIN_1") || (base.ID == "KSYAIN_3"))
                            {
                                outrec_.Font = new Font(
                                      outrec_.Font.FontFamily, 2.9f
                                    , outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.15f;
                            }
                            else
                            {
                                outrec_.Font = new Font(
                                      outrec_.Font.FontFamily, 3.2f
                                    , outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.1f;
                            }
                        }
                        break;
                }
            }
        }
    }
}
