/*
 * Prints a paged list of TAISYK1 rows, ten per page, through the Lambda print framework.
 * PrintTAISRN picks a layout ID from X_NENBUN and registers one nested drawer. The drawer's
 * constructor builds a row filter from configuration, selects the rows ordered by VIEWIDX, sets
 * the page count and records which pages hold rows with C311 = 1. The framework then calls
 * JyokenPrint for each output record: per-row fields read the row at recno_, while page and grand
 * totals sum columns with DataTable.Compute. Page totals use GetPageSumFilter, which depends on
 * CurPageNo and caches one filter per page in page order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    class PrintTAISRN : PrintClass
    {
        /// <summary>
        /// GetDrawID reads the DataManager property, so the drawer is added only after the base
        /// constructor has stored dm_.
        /// </summary>
        public PrintTAISRN(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawTAISRN(GetDrawID(), "HoteiPrn37.dll", dm_));
        }

        /// <summary>
        /// X_NENBUN of 7 or less gives layout "TAISRN"; for example 8 gives "TAISRN_1", which also
        /// enables the extra C311 filter in the drawer.
        /// </summary>
        private string GetDrawID()
        {
            if (DataManager["X_NENBUN"].I <= 7)
            {
                return "TAISRN";
            }
            else
            {
                return "TAISRN_1";
            }
        }

        private class DrawTAISRN : DrawClass
        {
            /// <summary>
            /// Rows per page, shared by the MaxPageNo calculation, the C311 page scan and the page
            /// slices in GetPageSumFilter.
            /// </summary>
            private static readonly int _row1 = 10;
            /// <summary>
            /// Row filter used for selecting rows and for every grand total; an empty string keeps
            /// all rows.
            /// </summary>
            private string _TAISYK1Filter = "";
            /// <summary>
            /// Cached page filters where index = page number - 1; entries are added only when
            /// _TAISYK1Filter is non-empty.
            /// </summary>
            private List<string> _pageSumFilter = new List<string>();
            /// <summary>
            /// 1-based page numbers that contain at least one row with C311 = 1.
            /// </summary>
            private List<int> _printSyukeizumiPage = new List<int>();

            public DrawTAISRN(string id_, string printdll_, DataManager dm_) 
                : base(id_, printdll_, dm_)
            {
                // Registers JyokenPrint so that each output record can be adjusted before it is
                // drawn.
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
                
                // There is one row set, and recno_ in JyokenPrint indexes DataRows[0].
                DataRows = new DataRow[1][];

                // 市町村指定の場合
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1)
                {
                    // Rows where C31, C41 and C51 are all zero are left out.
                    _TAISYK1Filter = "(C31 <> 0 OR C41 <> 0 OR C51 <> 0)";
                }

                // Only layout TAISRN_1 with the TaishokuIchiran option keeps just the rows with
                // C311 = 0, joined by AND when a filter already exists.
                if (ID == "TAISRN_1" && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.TaishokuIchiran == 1)
                {
                    if (!string.IsNullOrEmpty(_TAISYK1Filter))
                    {
                        _TAISYK1Filter += " AND ";
                    }
                    _TAISYK1Filter += "C311 = 0";
                }

                // Rows are sorted by VIEWIDX; the page slices in GetPageSumFilter and the C311
                // page scan depend on this order.
                DataRows[0] = dm_.T.Tables["TAISYK1"].Select(_TAISYK1Filter, "VIEWIDX");

                if (dm_ != null && DataRows[0].Length > 0)
                {
                    // Ceiling division: 23 rows give (23 + 9) / 10 = 3 pages. With no rows,
                    // MaxPageNo keeps the value set by the base class.
                    MaxPageNo = (DataRows[0].Length + _row1 - 1) / _row1;
                }

                // ※ の付く行がある頁を記録する
                int pageNo = 1;
                // Counts rows on the current page. This uses the same ten-row split as printing,
                // so the 11th row falls on page 2.
                int rowCount = 0;
                foreach (DataRow dataRow in DataRows[0])
                {
                    // The Contains check records each page only once.
                    if (((DB.TAISYK1Row)dataRow).C311 == 1 && !_printSyukeizumiPage.Contains(pageNo))
                    {
                        _printSyukeizumiPage.Add(pageNo);
                    }

                    rowCount++;
                    if (rowCount >= _row1)
                    {
                        rowCount = 0;
                        pageNo++;
                    }
                }
            }

            /// <summary>
            /// Branches on 個別判定要素: "頁計"/"合計" print column sums, "頁計2"/"合計2" print sums or counts
            /// limited to C20 = 0, "固定" hides records past the last row, and anything else formats
            /// single-row fields. recno_ is an index into all rows, not just the current page.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // 頁計、合計項目の描画可否判定
                if (outrec_.Jyoken.個別判定要素 == "頁計" || outrec_.Jyoken.個別判定要素 == "合計")
                {
                    string expression = "";
                    // C32, C33 and C34 add the matching columns of three groups. Any other field
                    // sums the column numbered by 要素３, so "035" becomes "Sum(C35)" because
                    // int.Parse drops the leading zero. A non-numeric 要素３ makes int.Parse throw.
                    switch (outrec_.FieldName.ToString())
                    {
                        case "TAISYK_D_1_C32":
                            // ⑫給付額（年金）
                            expression = "Sum(C32) + Sum(C42) + Sum(C52)";
                            break;
                        case "TAISYK_D_1_C33":
                            // ⑬給付額（一時金）
                            expression = "Sum(C33) + Sum(C43) + Sum(C53)";
                            break;
                        case "TAISYK_D_1_C34":
                            // ⑭給付額（一時金及び年金の合算額）
                            expression = "Sum(C34) + Sum(C44) + Sum(C54)";
                            break;
                        default:
                            expression = string.Format("Sum(C{0})", int.Parse(outrec_.FieldName.要素３));
                            break;
                    }

                    // Both sums are computed whichever one is printed. Compute returns DBNull when
                    // no row matches, and that is mapped to 0 below; the cast to decimal requires
                    // a boxed decimal result.
                    object tmpPage = dm_.T.Tables["TAISYK1"].Compute(expression, GetPageSumFilter());
                    object tmpTotal = dm_.T.Tables["TAISYK1"].Compute(expression, _TAISYK1Filter);

                    decimal bufPage = (tmpPage != DBNull.Value) ? (decimal)tmpPage : 0;
                    decimal bufTotal = (tmpTotal != DBNull.Value) ? (decimal)tmpTotal : 0;

                    if (outrec_.Code == DrawCode.normalString || outrec_.Code == DrawCode.fixedString)
                    {
                        // "頁計" takes the page sum and "合計" takes the grand total.
                        decimal buf = outrec_.Jyoken.個別判定要素 == "頁計" ? bufPage : bufTotal;
                        
                        // The sign goes into IsMinus and the text shows the absolute value, so
                        // -1500 prints as the format of 1500 with IsMinus set.
                        outrec_.IsMinus = buf < 0;
                        outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(buf));
                        outrec_.IsPrint = buf != 0;

                        // 給付額が０の場合、ここで判定を行なう
                        if (buf == 0)
                        {
                            switch (outrec_.FieldName.ToString())
                            {
                                case "TAISYK_D_1_C32": // ⑫給付額（年金）
                                case "TAISYK_D_1_C33": // ⑬給付額（一時金）
                                case "TAISYK_D_1_C34": // ⑭給付額（一時金及び年金の合算額）

                                    // 給付の種類が設定されている場合、描画を行なう
                                    string exprType = "SUM(C31) + Sum(C41) + Sum(C51)";
                                    // A zero amount is still printed when C31 + C41 + C51 is
                                    // non-zero under the same page or grand filter.
                                    object tmpType = dm_.T.Tables["TAISYK1"].Compute(exprType, outrec_.Jyoken.個別判定要素 == "頁計" ? GetPageSumFilter() : _TAISYK1Filter);

                                    decimal bufType = (tmpType != DBNull.Value) ? (decimal)tmpType : 0;

                                    outrec_.IsPrint = bufType == 0 ? false : true;
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // For other draw codes no text is set. The box moves 3 units left when
                        // either sum's string is longer than 10 characters (e.g. 12345678901 has
                        // 11). A minus sign and decimal places count toward that length.
                        if (bufPage.ToString().Length > 10 || bufTotal.ToString().Length > 10)
                        {
                            outrec_.Range = new RectangleF(new PointF(outrec_.Range.X - 3f, outrec_.Range.Y), outrec_.Range.Size);
                        }
                    }

                    // 合計
                    if (outrec_.Jyoken.個別判定要素 == "合計" && CurPageNo != MaxPageNo)
                    {
                        outrec_.IsPrint = false;
                    }
                }
                else if (outrec_.Jyoken.個別判定要素 == "頁計2" || outrec_.Jyoken.個別判定要素 == "合計2")
                {
                    decimal buf;

                    // C11 shows the number of rows with C20 = 0 rather than a sum.
                    if (outrec_.FieldName.ToString() == "TAISYK_D_1_C11")
                    {
                        // C20 が 0 の件数を印刷する
                        string filter = outrec_.Jyoken.個別判定要素 == "頁計2" ? GetPageSumFilter() : _TAISYK1Filter;

                        // An empty base filter needs no AND before the C20 condition.
                        if (filter != "")
                        {
                            filter += " AND ";
                        }
                        filter += "C20 = 0";

                        // The count becomes a decimal so it can share the sign and format handling
                        // below.
                        buf = (decimal) dm_.T.Tables["TAISYK1"].Select(filter, "VIEWIDX").Length;
                    }
                    else
                    {
                        string expression = "";
                        // Only C30 and C32 get an expression in this branch.
                        switch (outrec_.FieldName.ToString())
                        {
                            case "TAISYK_D_1_C30":
                                expression = "Sum(C31) + Sum(C41) + Sum(C51)";
                                break;
                            case "TAISYK_D_1_C32":
                                // ⑫給付額（年金）
                                expression = "Sum(C32) + Sum(C42) + Sum(C52)";
                                break;
                            default:
                                break;
                        }

                        string filter = _TAISYK1Filter;

                        if (outrec_.Jyoken.個別判定要素 == "頁計2")
                        {
                            // GetPageSumFilter never returns an empty string, so AND can be
                            // appended directly.
                            filter = GetPageSumFilter() + " AND C20 = 0";
                        }
                        else
                        {
                            if (filter != "")
                            {
                                filter += " AND ";
                            }
                            filter += "C20 = 0";
                        }

                        object temp = dm_.T.Tables["TAISYK1"].Compute(expression, filter);

                        buf = (temp != DBNull.Value) ? (decimal)temp : 0;
                    }

                    // Same handling as the first branch: the sign goes to IsMinus, the text shows
                    // the absolute value, and zero hides the record.
                    outrec_.IsMinus = buf < 0;
                    outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(buf));
                    outrec_.IsPrint = buf != 0;

                    // ⑫給付額（年金）
                    // 給付の種類が設定されている場合、描画を行なう
                    if (buf == 0 && outrec_.FieldName.ToString() == "TAISYK_D_1_C32")
                    {
                        // Builds the same page or grand filter with C20 = 0 as the C32 sum above,
                        // so the type check covers the same rows.
                        string exprType = "Sum(C31) + Sum(C41) + Sum(C51)";
                        string filterType = _TAISYK1Filter;

                        if (outrec_.Jyoken.個別判定要素 == "頁計2")
                        {
                            filterType = GetPageSumFilter() + " AND C20 = 0";
                        }
                        else
                        {
                            if (filterType != "")
                            {
                                filterType += " AND ";
                            }
                            filterType += "C20 = 0";
                        }

                        object tmpType = dm_.T.Tables["TAISYK1"].Compute(exprType, filterType);

                        decimal bufType = (tmpType != DBNull.Value) ? (decimal)tmpType : 0;

                        outrec_.IsPrint = bufType == 0 ? false : true;
                    }

                    // "合計2" prints only on the last page.
                    if (outrec_.Jyoken.個別判定要素 == "合計2" && CurPageNo != MaxPageNo)
                    {
                        outrec_.IsPrint = false;
                    }
                }
                else if (outrec_.Jyoken.個別判定要素 == "固定")
                {
                    // A fixed record shows only for an existing row. With 23 rows, recno_ 23 to 29
                    // on page 3 is hidden.
                    if (DataRows[0].Length <= recno_)
                    {
                        outrec_.IsPrint = false;
                    }
                }
                else
                {
                    decimal buf = 0;
                    DB.TAISYK1Row row = null;
                    // row stays null past the last row, and each row-based case below then hides
                    // its record.
                    if (DataRows[0].Length > recno_)
                    {
                        row = (DB.TAISYK1Row)DataRows[0][recno_];
                    }

                    switch (outrec_.FieldName.ToString())
                    {
                        // 年分
                        case "X_NENBUN":
                            // Only the text "1" is replaced; other year values pass through
                            // unchanged.
                            if (outrec_.Text[0] == "1")
                            {
                                outrec_.Text[0] = "元";
                            }
                            break;

                        // 頁数
                        case "PRINT_PageNo":
                            outrec_.Text[0] = CurPageNo.ToString();
                            break;

                        // ※
                        case "PRINT_70":
                            // The mark shows only on pages recorded by the constructor scan.
                            outrec_.IsPrint = _printSyukeizumiPage.Contains(CurPageNo);
                            break;

                        // ※
                        case "TAISYK_D_1_C311":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            outrec_.Text[0] = (row.C311 == 1) ? "※" : "";
                            break; 

                        case "TAISYK_D_1_C19":
                            // When HoteiUtility.GetStringByteSize reports 20 or less, the font
                            // becomes size 3 with Stretch 1; longer text keeps the layout's font.
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                            {
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
                                outrec_.Stretch = 1f;
                            }
                            break;

                        case "TAISYK_D_1_C18":
                            if (!string.IsNullOrEmpty(outrec_.Text[0]))
                            {
                                outrec_.Text[0] = "(" + outrec_.Text[0] + ")";
                            }
                            break;

                        // 提出市町村
                        case "TAISYK_D_1_C301":
                            if (!string.IsNullOrEmpty(outrec_.Text[0]))
                            {
                                outrec_.Text[0] = "(提出市町村：" + outrec_.Text[0] + ")";
                            }
                            break;

                        case "TAISYK_D_1_C17":
                        case "TAISYK_D_1_C16":
                            // Joins the text parts into one element with no separator, so {"12",
                            // "34"} becomes {"1234"}.
                            outrec_.Text = new string[] { string.Join("", outrec_.Text) };
                            break;

                        case "TAISYK_D_1_C20":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            // ○ marks the C20 = 0 rows, the same rows that "頁計2"/"合計2" count and
                            // sum.
                            outrec_.Text[0] = (row.C20 == 0) ? "○" : "";
                            break;

                        case "TAISYK_D_1_C24":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            outrec_.Text[0] = (row.C24 == 0) ? "有" : "";
                            break;

                        case "TAISYK_D_1_C25":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }

                            // The symbol printed for C25 depends on the record's 個別判定要素; other
                            // keys leave the text unchanged.
                            switch (outrec_.Jyoken.個別判定要素)
                            {
                                case "障":
                                    outrec_.Text[0] = (row.C25 == 0) ? "障" : "";
                                    break;

                                case "○":
                                    outrec_.Text[0] = (row.C25 == 0) ? "○" : "";
                                    break;

                                default:
                                    break;
                            }
                           
                            break;

                        case "TAISYK_D_1_C35":
                        case "TAISYK_D_1_C45":
                        case "TAISYK_D_1_C55":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            // Prints only when the column named by 要素３ converts to a non-empty
                            // string; DBNull.ToString gives "", so a null value is hidden.
                            outrec_.IsPrint = row["C" + outrec_.FieldName.要素３].ToString() != "";
                            break;

                        // ⑫給付額（年金）
                        case "TAISYK_D_1_C32":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            // Adds the three column groups, as the page and grand sums do for this
                            // field.
                            buf = row.C32 + row.C42 + row.C52;
                            outrec_.IsMinus = buf < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(buf));

                            // 給付額が０でも給付の種類が設定されている場合は表示する
                            if (buf == 0)
                            {
                                outrec_.IsPrint = (row.C31 + row.C41 + row.C51 != 0) ? true : false;
                            }
                            break;

                        // ⑬給付額（一時金）
                        case "TAISYK_D_1_C33":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            buf = row.C33 + row.C43 + row.C53;
                            outrec_.IsMinus = buf < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(buf));

                            // 給付額が０でも給付の種類が設定されている場合は表示する
                            if (buf == 0)
                            {
                                outrec_.IsPrint = (row.C31 + row.C41 + row.C51 != 0) ? true : false;
                            }
                            break;

                        // ⑭給付額（一時金及び年金の合算額）
                        case "TAISYK_D_1_C34":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            buf = row.C34 + row.C44 + row.C54;
                            outrec_.IsMinus = buf < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(buf));

                            // 給付額が０でも給付の種類が設定されている場合は表示する
                            if (buf == 0)
                            {
                                outrec_.IsPrint = (row.C31 + row.C41 + row.C51 != 0) ? true : false;
                            }
                            break;

                        // 令
                        case "TAISYK_D_1_C310":
                            if (row == null)
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                // 令 appears when C310 is non-zero.
                                outrec_.Text[0] = (row.C310 != 0) ? "令" : "";
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            /// <summary>
            /// Without a base filter, the page is a VIEWIDX range, so page 2 gives "VIEWIDX &gt; 10
            /// AND VIEWIDX &lt;= 20". With a base filter, it lists the VIEWIDX values of this
            /// page's slice of DataRows[0].
            /// </summary>
            private string GetPageSumFilter()
            {
                if (_TAISYK1Filter == "")
                {
                    return string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}", CurPageNo * _row1 - _row1, CurPageNo * _row1);
                }

                string filter = _TAISYK1Filter;

                // The cache is used only when the list holds exactly CurPageNo entries, which
                // means it returns the last entry. Visiting pages in order 1, 2, … adds one entry
                // per page.
                if (_pageSumFilter.Count == CurPageNo)
                {
                    return _pageSumFilter[CurPageNo - 1];
                }

                List<string> ls = new List<string>();
                // Page 3 scans indices 20 to 29 and stops early at the end of the rows.
                for (int i = CurPageNo * _row1 - _row1; i < CurPageNo * _row1; i++)
                {
                    if (DataRows[0].Length <= i)
                    {
                        break;
                    }

                    ls.Add(DataRows[0][i]["VIEWIDX"].ToString());
                }

                // When the page has no rows, the base filter alone is cached and returned.
                if (ls.Count == 0)
                {
                    _pageSumFilter.Add(filter);
                    return filter;
                }

                if (filter != "")
                {
                    filter += " AND ";
                }
                // For example "(C31 <> 0 OR C41 <> 0 OR C51 <> 0) AND VIEWIDX IN (21, 22, 25)".
                filter += string.Format("VIEWIDX IN ({0})", string.Join(", ", ls.ToArray()));
                _pageSumFilter.Add(filter);

                return filter;
            }
        }
    }
}
