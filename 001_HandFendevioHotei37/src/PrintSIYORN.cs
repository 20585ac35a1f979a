/*
 * Builds the print data for a list form from the SIYORY1 table and decides, field by field, what
 * each printed line shows. The outer class registers one drawing class bound to HoteiPrn37.dll.
 * That class's constructor filters and orders the source rows and expands each one into a line for
 * every filled detail slot from 2 to 6. It then renumbers the lines and sets the page count at ten
 * lines per page. JyokenPrint, attached to onJudgeJyoken, then reads those lines through DataRows
 * and the current page number. It sets visibility, font sizes and marks, and computes head counts
 * and page or overall totals from either the expanded lines or the filtered source rows.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    class PrintSIYORN : PrintClass
    {
        public PrintSIYORN(string id_, DataManager dm_) : base(id_, dm_)
        {
            // The drawing class is created here, so all data preparation runs while PrintSIYORN is
            // being constructed.
            drawClasses.Add(new DrawSIYORN(id_, "HoteiPrn37.dll", dm_));
        }

        class DrawSIYORN : DrawClass
        {
            /// <summary>
            /// Expanded print lines with the SIYORY1 columns plus IsPrint, one row per printed
            /// detail line, with VIEWIDX rewritten to the output position.
            /// </summary>
            readonly DataTable _table = new DataTable();
            /// <summary>
            /// Kept as a field because JyokenPrint reuses it for the overall totals and the head
            /// count, so these cover the same source rows as the listed lines; an empty filter
            /// selects every row.
            /// </summary>
            readonly string _SIYORY1_filter = "";
            /// <summary>
            /// Lines per page; drives the page count, the page-top IsPrint flag in SetData and the
            /// VIEWIDX range used for page totals.
            /// </summary>
            static readonly int _row1 = 10;

            public DrawSIYORN(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                try
                {
                    // Event raising on the data manager is off while the table is read and copied;
                    // the finally block turns it back on even when setup throws.
                    dm_.InvokeEvent = false;
                    PrintOption p = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
                    //印刷対象【常時:0、有りのみ:1】
                    _SIYORY1_filter = (p.ItiranPrintTarget == 1) ? "(C25 <> 0 OR C35 <> 0 OR C45 <> 0 OR C55 <> 0 OR C65 <> 0)" : "";
                    // With ItiranPrintTarget 1, a source row is listed only if at least one of the
                    // slot amounts C25, C35, C45, C55 or C65 is nonzero; sorting by VIEWIDX keeps
                    // the on-screen order.
                    DataRow[] rows = dm_.T.Tables["SIYORY1"].Select(_SIYORY1_filter, "VIEWIDX");
                    // Copying and then clearing keeps the SIYORY1 column schema without its rows,
                    // and IsPrint is added on top as the per-line visibility flag.
                    _table = dm_.T.Tables["SIYORY1"].Copy();
                    _table.Rows.Clear();
                    _table.Columns.Add("IsPrint", typeof(bool));
                    for (int i = 0; i < rows.Length; i++)
                    {
                        SetData(rows[i], _table);
                    }
                    // VIEWIDX becomes the 1-based output position, so the eleventh line gets 11
                    // and page p holds VIEWIDX (p-1)*10+1 to p*10, which the page-total filter
                    // relies on.
                    for (int i = 0; i < _table.Rows.Count; i++)
                    {
                        _table.Rows[i]["VIEWIDX"] = 1 + i;
                    }
                    // One row set, which JyokenPrint indexes with recno_; any recno_ at or past
                    // its length is treated as an unused line.
                    DataRows = new DataRow[1][];
                    DataRows[0] = _table.Select(string.Empty, "VIEWIDX");

                    int cnt = _table.Rows.Count;
                    if (dm_ != null && cnt > 0)
                    {
                        // Ceiling division: 23 lines give (23 + 9) / 10 = 3 pages, and 20 lines
                        // give 2. With no lines this assignment is skipped.
                        MaxPageNo = (cnt + (_row1 - 1)) / _row1;
                    }
                    onJudgeJyoken += JyokenPrint;
                }
                catch
                {
                    throw;   // 再スロー
                }
                finally
                {
                    dm_.InvokeEvent = true;
                }
            }

            /// <summary>
            /// Appends the printed lines for one source row. Slot 2 is always emitted, even when
            /// blank, so every source row yields at least one line carrying its header columns.
            /// Slots 3 to 6 follow only when IsEmptyMeisai finds them filled. For example, a row
            /// with only slots 2 and 5 filled gives two lines, built from C2x and C5x.
            /// </summary>
            private void SetData(DataRow row_, DataTable table_)
            {
                //行全体が空欄でないかどうか
                bool bIsEmptyRow = true;
                int iNextIdx = 0;
                DataRow newRow;
                for (int i = 2; i < 7; i++)//2～6
                {
                    // bIsEmptyRow is true only until the first line of this source row is added,
                    // and that is what forces slot 2 in.
                    if (bIsEmptyRow || !IsEmptyMeisai(row_, i.ToString()))
                    {
                        iNextIdx = table_.Rows.Count;
                        newRow = table_.NewRow();
                        newRow.BeginEdit();
                        // IsPrint marks lines that show the shared columns: the first line of each
                        // source row, and any line whose 0-based position is a multiple of 10,
                        // which is the top of a page. A source row that spills onto a new page
                        // therefore repeats its header there.
                        if (bIsEmptyRow || iNextIdx % _row1 == 0)
                        {
                            newRow["IsPrint"] = true;
                            bIsEmptyRow = false;
                        }
                        else
                        {
                            newRow["IsPrint"] = false;
                        }
                        // C11 to C16 are copied onto every line so that page-top lines have them;
                        // JyokenPrint hides them where IsPrint is false.
                        newRow["C11"] = row_["C11"];
                        newRow["C12"] = row_["C12"];
                        newRow["C13"] = row_["C13"];
                        newRow["C14"] = row_["C14"];
                        newRow["C15"] = row_["C15"];
                        newRow["C16"] = row_["C16"];
                        // C81, C82 and C84 to C87 describe the whole source row and are kept only
                        // on the slot 2 line. Other lines get empty text or 0, so a page sum of
                        // C87 counts each source row once.
                        newRow["C81"] = (i == 2) ? row_["C81"] : "";
                        newRow["C82"] = (i == 2) ? row_["C82"] : "";
                        newRow["C84"] = (i == 2) ? row_["C84"] : 0;
                        newRow["C85"] = (i == 2) ? row_["C85"] : 0;
                        newRow["C86"] = (i == 2) ? row_["C86"] : 0;
                        newRow["C87"] = (i == 2) ? row_["C87"] : 0;
                        // The slot's own five columns are moved into C21 to C25; slot 4, for
                        // example, copies C41 to C45.
                        newRow["C21"] = row_["C" + i.ToString() + "1"];
                        newRow["C22"] = row_["C" + i.ToString() + "2"];
                        newRow["C23"] = row_["C" + i.ToString() + "3"];
                        newRow["C24"] = row_["C" + i.ToString() + "4"];
                        newRow["C25"] = row_["C" + i.ToString() + "5"];
                        newRow.EndEdit();
                        table_.Rows.Add(newRow);
                    }
                }
            }

            /// <summary> 該当する明細行が空白かどうか </summary>
            /// <param name="row_">明細行</param>
            /// <param name="index_">明細番号（"2"～"6"）</param>
            private bool IsEmptyMeisai(DataRow row_, string index_)
            {
                //１．氏名
                if (row_["C" + index_ + "1"].ToString() != "") { return false; }
                //２．住所
                if (row_["C" + index_ + "2"].ToString() != "") { return false; }
                //３．地番／世帯主
                if (row_["C" + index_ + "3"].ToString() != "") { return false; }
                //４．変更日
                if (row_["C" + index_ + "4"].ToString() != "") { return false; }
                //５．所得金額
                if ((decimal)row_["C" + index_ + "5"] != 0) { return false; }
                // Reached only when the four text columns are all empty and the amount is 0; the
                // amount is cast to decimal, so the column must hold a decimal value.
                return true;
            }

            /// <summary>
            /// Runs for each output field and record. recno_ indexes DataRows[0], and any index
            /// past the data is a blank line. tekiyo, the field's 個別判定要素 text, switches the amount
            /// and count fields from per-line values to sums.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                string tekiyo = outrec_.Jyoken.個別判定要素;
                int byteSize = 0;
                switch (outrec_.FieldName)
                {
                    case "X_NENBUN":
                        // A value of "1" prints as "元"; any other value passes through unchanged.
                        if (outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;
                    case "PRINT_PageNo":
                        outrec_.Text[0] = CurPageNo.ToString();
                        break;

                    case "SIYORY_D_1_C11":
                    case "SIYORY_D_1_C12":
                    case "SIYORY_D_1_C13":
                    case "SIYORY_D_1_C15":
                    case "SIYORY_D_1_C82":
                    case "SIYORY_D_1_C84":
                    case "SIYORY_D_1_C85":
                    case "SIYORY_D_1_C86":
                        // Shared columns print only on IsPrint lines, and never on lines past the
                        // data.
                        outrec_.IsPrint = DataRows[0].Length > recno_ ? (bool)DataRows[0][recno_]["IsPrint"] : false;
                        break;
                    case "SIYORY_D_1_C14":
                        {
                            outrec_.IsPrint = DataRows[0].Length > recno_ ? (bool)DataRows[0][recno_]["IsPrint"] : false;
                            if (!outrec_.IsPrint) break;

                            // Longer text gets a smaller font and a wider stretch: up to 48 bytes
                            // uses size 2.4 with stretch 1.3, and 49 to 64 bytes uses 1.95 with
                            // 1.5. Above 64 bytes the layout font is kept. The new font keeps the
                            // family, style, unit and character set of the original.
                            byteSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (byteSize <= 48)
                            {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.3f;
                            }
                            else if (byteSize <= 64)
                            {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 1.95f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.5f;
                            }
                            break;
                        }
                    case "SIYORY_D_1_C81":
                        {
                            outrec_.IsPrint = DataRows[0].Length > recno_ ? (bool)DataRows[0][recno_]["IsPrint"] : false;
                            if (!outrec_.IsPrint) break;

                            // Same fitting as C14, using sizes 2.1 and 1.65 with stretches 1.4 and
                            // 1.8.
                            byteSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (byteSize <= 48)
                            {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.1f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.4f;
                            }
                            else if (byteSize <= 64)
                            {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 1.65f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.8f;
                            }
                            break;
                        }
                    case "SIYORY_D_1_C16":
                        // A non-empty tekiyo turns this into a head count. It counts filtered
                        // source rows, not expanded lines, narrowed by whether tekiyo contains
                        // あっせん and/or 提出. A count of 0 prints blank.
                        if (tekiyo != "")
                        {
                            int p = GetNumberOfPeople(dm_.T.Tables["SIYORY1"].Select(_SIYORY1_filter, "VIEWIDX")
                                                    , tekiyo.IndexOf("あっせん") != -1, tekiyo.IndexOf("提出") != -1);
                            outrec_.IsMinus = p < 0;
                            if (p == 0)
                            {
                                outrec_.Text[0] = "";
                            }
                            else
                            {
                                outrec_.Text[0] = p.ToString("N0");
                            }
                        }
                        else
                        {
                            if (DataRows[0].Length > recno_)
                            {
                                outrec_.IsPrint = (bool)DataRows[0][recno_]["IsPrint"];
                                // On a per-line basis, a C16 byte of 0 prints ○ and any other
                                // value prints nothing; the column must hold a byte.
                                outrec_.Text[0] = (byte)DataRows[0][recno_]["C16"] == 0 ? "○" : "";
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;

                    case "SIYORY_D_1_C21":
                        // Under 固定, C21 is hidden on lines past the data; otherwise the field is
                        // left as the layout has it.
                        if ((tekiyo == "固定") && DataRows[0].Length <= recno_)
                        {
                            outrec_.IsPrint = false;
                        }
                        break;

                    case "SIYORY_D_1_C25":
                    case "SIYORY_D_1_C87":
                        if (tekiyo != "")
                        {
                            DataRow[] rows;
                            // 頁計 sums the expanded lines on the current page; on page 2 the filter
                            // is VIEWIDX > 10 AND VIEWIDX <= 20. Other totals use the filtered
                            // source rows, where the slot amounts are still in C25 to C65.
                            if(tekiyo.IndexOf("頁計") != -1)
                            {
                                rows = _table.Select(string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}"
                                                        , CurPageNo * _row1 - _row1, CurPageNo * _row1));
                            }
                            else
                            {
                                rows = dm_.T.Tables["SIYORY1"].Select(_SIYORY1_filter);
                            }
                            decimal kingaku = GetKingakuKei(rows
                                                        , tekiyo.IndexOf("あっせん") != -1
                                                        , tekiyo.IndexOf("提出") != -1
                                                        , tekiyo.IndexOf("頁計") != -1);
                            // A zero sum prints blank. Otherwise IsMinus carries the sign and the
                            // absolute value is formatted, so -1200 prints as 1200 marked
                            // negative.
                            if (kingaku == 0)
                            {
                                outrec_.Text[0] = "";
                            }
                            else
                            {
                                outrec_.IsMinus = kingaku < 0;
                                outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(kingaku));
                            }
                        }
                        else
                        {
                            // Without tekiyo, C25 prints on every data line because each slot has
                            // its own amount, while C87 prints only on IsPrint lines.
                            outrec_.IsPrint = DataRows[0].Length > recno_ ? (outrec_.FieldName == "SIYORY_D_1_C25" || (bool)DataRows[0][recno_]["IsPrint"]) : false;
                        }
                        break;
                }
            }
            /// <summary> 金額欄頁計、受理計の金額を取得、設定する </summary>
            /// <param name="rows_">対象行のDataRow配列</param>
            /// <param name="isAssen_">あっせん対象かどうか</param>
            /// <param name="isTeisyutu_">提出対象かどうか</param>
            /// <param name="isPage_">頁計対象かどうか</param>
            private decimal GetKingakuKei(DataRow[] rows_, bool isAssen_, bool isTeisyutu_, bool isPage_)
            {
                // Rows with C87 of 0 are skipped when isAssen_ is set, and rows with a nonzero C16
                // when isTeisyutu_ is set. Page sums read C87 or C25 from expanded lines. Other
                // sums read C87, or else add C25, C35, C45, C55 and C65 of each source row; 100 in
                // C25 plus 50 in C35 gives 150.
                decimal kingaku = 0;
                try
                {
                    foreach (DataRow row in rows_)
                    {
                        //あっせん明細あり出力対象の場合、対象要素が「0（該当なし）」であれば計算対象としない
                        if (isAssen_ && (decimal)row["C87"] == 0)
                        {
                            continue;
                        }

                        //提出明細あり出力対象の場合、対象要素が「2（提出済み）」であれば計算対象としない
                        if (isTeisyutu_ && (byte)row["C16"] != 0)
                        {
                            continue;
                        }

                        //金額欄頁計の処理の場合
                        if (isPage_)
                        {
                            kingaku += (decimal)row[string.Format("C{0}", isAssen_ ? "87" : "25")];
                        }
                        //あっせん明細あり出力の場合
                        else if (isAssen_)
                        {
                            kingaku += (decimal)row["C87"];
                        }
                        //受理計明細行（控除額）の場合
                        else
                        {
                            for (int i = 2; i < 7; i++)
                            {
                                kingaku += (decimal)row["C" + i.ToString() + "5"];
                            }
                        }
                    }
                }
                catch
                {
                }

                // An exception while reading a row ends the loop, and the sum gathered up to that
                // point is returned.
                return kingaku;
            }
            /// <summary> 人数欄行計、受理計の人数を取得、設定する </summary>
            /// <param name="rows_">対象行のDataRow配列</param>
            /// <param name="isAssen_">あっせん対象かどうか</param>
            /// <param name="isTeisyutu_">提出対象かどうか</param>
            private int GetNumberOfPeople(DataRow[] rows_, bool isAssen_, bool isTeisyutu_)
            {
                // Counts the rows that pass the same あっせん and 提出 skips as GetKingakuKei; an empty
                // array gives 0.
                int number = 0;
                try
                {
                    foreach (DataRow row in rows_)
                    {
                        //あっせん明細あり出力対象の場合、対象要素が「0（該当なし）」であれば計算対象としない
                        if (isAssen_ && (decimal)row["C87"] == 0)
                        {
                            continue;
                        }

                        //提出明細あり出力対象の場合、対象要素が「2（提出済み）」であれば計算対象としない
                        if (isTeisyutu_ && (byte)row["C16"] != 0)
                        {
                            continue;
                        }
                        ++number;
                    }
                }
                catch
                {
                }

                // As in GetKingakuKei, an exception ends counting and the count so far is
                // returned.
                return number;
            }

        }
    }
}
