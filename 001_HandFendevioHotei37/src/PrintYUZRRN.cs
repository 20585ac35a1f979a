/*
 * Builds the print data for a list form from the YZRIUK1 table and sets, field by field, what each
 * printed line shows. The outer class registers a single drawing class bound to HoteiPrn37.dll.
 * Its constructor filters and orders the source rows and expands each one into up to three lines,
 * one per detail slot, whose columns start at C2x, C4x and C6x. It then renumbers the lines and
 * derives a page count at ten lines per page. JyokenPrint, attached to onJudgeJyoken, reads those
 * lines through DataRows and the current page to set visibility, fonts and marks, and computes
 * head counts and page or overall amount totals.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    class PrintYUZRRN : PrintClass
    {
        public PrintYUZRRN(string id_, DataManager dm_) : base(id_, dm_)
        {
            // All data preparation happens inside this constructor call.
            drawClasses.Add(new DrawYUZRRN(id_, "HoteiPrn37.dll", dm_));
        }

        class DrawYUZRRN : DrawClass
        {
            /// <summary>
            /// Expanded lines with the YZRIUK1 columns plus IsPrint; VIEWIDX is rewritten to each
            /// line's 1-based output position.
            /// </summary>
            readonly DataTable _table = new DataTable();
            /// <summary>
            /// Shared by the constructor and by JyokenPrint's overall totals and head count, so
            /// both see the same source rows; an empty filter selects every row.
            /// </summary>
            readonly string _YUZRIUK1Filter = "";
            /// <summary>
            /// Lines per page; used for the page count, the page-top IsPrint flag and the VIEWIDX
            /// range of page totals.
            /// </summary>
            static readonly int _row1 = 10;

            public DrawYUZRRN(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                try
                {
                    // Events from the data manager are suppressed while the table is read and
                    // copied; finally re-enables them even if setup throws.
                    dm_.InvokeEvent = false;
                    PrintOption p = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
                    //印刷対象【常時:0、有りのみ:1】
                    _YUZRIUK1Filter = (p.ItiranPrintTarget == 1) ? "(C30 <> 0 OR C50 <> 0 OR C70 <> 0)" : "";
                    // With ItiranPrintTarget 1, a source row is listed only if one of its three
                    // slot amounts, C30, C50 or C70, is nonzero; VIEWIDX ordering sets the output
                    // order.
                    DataRow[] rows = dm_.T.Tables["YZRIUK1"].Select(_YUZRIUK1Filter, "VIEWIDX");
                    // Copying and clearing keeps only the column schema, to which the IsPrint flag
                    // column is added.
                    _table = dm_.T.Tables["YZRIUK1"].Copy();
                    _table.Rows.Clear();
                    _table.Columns.Add("IsPrint", typeof(bool));
                    for (int i = 0; i < rows.Length; i++)
                    {
                        SetData(rows[i], _table);
                    }
                    // Renumbering makes VIEWIDX equal the output position, so page p covers
                    // VIEWIDX (p-1)*10+1 to p*10, as the page-total filter assumes.
                    for (int i = 0; i < _table.Rows.Count; i++)
                    {
                        _table.Rows[i]["VIEWIDX"] = 1 + i;
                    }
                    // A single row set that JyokenPrint reads with recno_; indexes past its length
                    // are blank lines.
                    DataRows = new DataRow[1][];
                    DataRows[0] = _table.Select(string.Empty, "VIEWIDX");

                    int cnt = _table.Rows.Count;
                    if (dm_ != null && cnt > 0)
                    {
                        // Pages round up: 11 lines give (11 + 9) / 10 = 2 pages. With no lines
                        // this assignment is skipped.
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
            /// Adds the lines for one source row. Slot i reads its columns from base 2 + 2i, so
            /// slot 0 uses C21 to C29 and C30, slot 1 uses C41 to C49 and C50, and slot 2 uses C61
            /// to C69 and C70. Slot 0 always yields a line, even when blank. Slots 1 and 2 yield a
            /// line only when IsEmptyMeisai finds data.
            /// </summary>
            private void SetData(DataRow row_, DataTable table_)
            {
                //行全体が空欄でないかどうか
                bool bIsEmptyRow = true;
                int iNextIdx = 0;
                DataRow newRow;
                for (int i = 0; i < 3; i++)//0～2
                {
                    // bIsEmptyRow stays true until the first line of this source row is added,
                    // which forces slot 0 in.
                    if (bIsEmptyRow || !IsEmptyMeisai(row_, i.ToString()))
                    {
                        iNextIdx = table_.Rows.Count;
                        newRow = table_.NewRow();
                        newRow.BeginEdit();
                        // IsPrint is set on the first line of each source row and on any line
                        // whose 0-based position is divisible by 10, the top of a page, so shared
                        // columns reappear after a page break.
                        if (bIsEmptyRow || iNextIdx % _row1 == 0)
                        {
                            newRow["IsPrint"] = true;
                            bIsEmptyRow = false;
                        }
                        else
                        {
                            newRow["IsPrint"] = false;
                        }
                        // C11 to C16 go on every line; JyokenPrint shows them only where IsPrint
                        // is true.
                        newRow["C11"] = row_["C11"];
                        newRow["C12"] = row_["C12"];
                        newRow["C13"] = row_["C13"];
                        newRow["C14"] = row_["C14"];
                        newRow["C15"] = row_["C15"];
                        newRow["C16"] = row_["C16"];
                        // C91, C92 and C94 to C97 are whole-row values kept only on the slot 0
                        // line. Other lines get empty text or 0, so page sums of C97 count each
                        // source row once.
                        newRow["C91"] = (i == 0) ? row_["C91"] : "";
                        newRow["C92"] = (i == 0) ? row_["C92"] : "";
                        newRow["C94"] = (i == 0) ? row_["C94"] : 0;
                        newRow["C95"] = (i == 0) ? row_["C95"] : 0;
                        newRow["C96"] = (i == 0) ? row_["C96"] : 0;
                        newRow["C97"] = (i == 0) ? row_["C97"] : 0;
                        // Slot columns are moved into C21 to C25, C27 to C29 and C30. The slot's 0
                        // column sits one tens digit higher, hence 3 + i * 2; slot 1, for example,
                        // copies C41 to C45, C47 to C49 and C50.
                        newRow["C21"] = row_["C" + (2 + i * 2) + "1"];
                        newRow["C22"] = row_["C" + (2 + i * 2) + "2"];
                        newRow["C23"] = row_["C" + (2 + i * 2) + "3"];
                        newRow["C24"] = row_["C" + (2 + i * 2) + "4"];
                        newRow["C25"] = row_["C" + (2 + i * 2) + "5"];
                        newRow["C27"] = row_["C" + (2 + i * 2) + "7"];
                        newRow["C28"] = row_["C" + (2 + i * 2) + "8"];
                        newRow["C29"] = row_["C" + (2 + i * 2) + "9"];
                        newRow["C30"] = row_["C" + (3 + i * 2) + "0"];
                        newRow.EndEdit();
                        table_.Rows.Add(newRow);
                    }
                }
            }

            /// <summary> 該当する明細行が空白かどうか </summary>
            /// <param name="row_">明細行</param>
            /// <param name="index_">明細番号（"0"～"2"）</param>
            private bool IsEmptyMeisai(DataRow row_, string index_)
            {
                //１　氏名
                if (row_["C" + (2 + int.Parse(index_) * 2) + "1"].ToString() != "") { return false; }
                //２　住所
                if (row_["C" + (2 + int.Parse(index_) * 2) + "2"].ToString() != "") { return false; }
                //３　地番／世帯主
                if (row_["C" + (2 + int.Parse(index_) * 2) + "3"].ToString() != "") { return false; }
                //４　変更日
                if (row_["C" + (2 + int.Parse(index_) * 2) + "4"].ToString() != "") { return false; }
                //５　所得金額
                if ((decimal)row_["C" + (2 + int.Parse(index_) * 2) + "5"] != 0) { return false; }
                //７　年率
                if ((int)row_["C" + (2 + int.Parse(index_) * 2) + "7"] != 0) { return false; }
                //８　期間
                if ((int)row_["C" + (2 + int.Parse(index_) * 2) + "8"] != 0) { return false; }
                //９　当初分納金回数
                if ((int)row_["C" + (2 + int.Parse(index_) * 2) + "9"] != 0) { return false; }
                //０　被災控除額
                if ((decimal)row_["C" + (3 + int.Parse(index_) * 2) + "0"] != 0) { return false; }

                // A slot counts as empty only when its four text columns are empty and columns 5,
                // 7, 8, 9 and the following 0 column are all zero. Index "2", for example, checks
                // C61 to C65, C67 to C69 and C70. Columns 7 to 9 are cast to int, and columns 5
                // and 0 to decimal.
                return true;
            }

            /// <summary>
            /// Runs for each output field and record. recno_ indexes DataRows[0], and a non-empty
            /// tekiyo, the field's 個別判定要素 text, turns the amount and count fields into sums or
            /// counts.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                string tekiyo = outrec_.Jyoken.個別判定要素;
                int byteSize = 0;
                switch (outrec_.FieldName)
                {
                    case "X_NENBUN":
                        // A year value of "1" prints as "元"; any other value is left unchanged.
                        if (outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;
                    case "PRINT_PageNo":
                        outrec_.Text[0] = CurPageNo.ToString();
                        break;

                    case "YZRIUK_D_1_C11":
                    case "YZRIUK_D_1_C12":
                    case "YZRIUK_D_1_C13":
                    case "YZRIUK_D_1_C15":
                    case "YZRIUK_D_1_C92":
                    case "YZRIUK_D_1_C94":
                    case "YZRIUK_D_1_C95":
                    case "YZRIUK_D_1_C96":
                        // Shared fields show only on IsPrint lines and never past the data.
                        outrec_.IsPrint = DataRows[0].Length > recno_ ? (bool)DataRows[0][recno_]["IsPrint"] : false;
                        break;
                    case "YZRIUK_D_1_C14":
                        {
                            outrec_.IsPrint = DataRows[0].Length > recno_ ? (bool)DataRows[0][recno_]["IsPrint"] : false;
                            if (!outrec_.IsPrint) break;

                            // Fits the text by byte length: up to 48 bytes uses size 2.4 with
                            // stretch 1.3, and up to 64 bytes uses 1.95 with 1.5. Longer text
                            // keeps the layout font, and the replacement keeps the original
                            // family, style, unit and character set.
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
                    case "YZRIUK_D_1_C91":
                        {
                            outrec_.IsPrint = DataRows[0].Length > recno_ ? (bool)DataRows[0][recno_]["IsPrint"] : false;
                            if (!outrec_.IsPrint) break;

                            // Same fitting for C91, using 2.1 with 1.4 and 1.65 with 1.8.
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
                    case "YZRIUK_D_1_C16":
                        // With tekiyo set, prints how many filtered source rows pass the あっせん and
                        // 提出 skips; three qualifying rows print 3, and zero prints blank.
                        if (tekiyo != "")
                        {
                            int p = GetNumberOfPeople(dm_.T.Tables["YZRIUK1"].Select(_YUZRIUK1Filter)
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
                                // On a per-line basis, ○ prints when the C16 byte is 0 and blank
                                // otherwise; the column must hold a byte.
                                outrec_.Text[0] = (byte)DataRows[0][recno_]["C16"] == 0 ? "○" : "";
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;

                    case "YZRIUK_D_1_C21":
                        // Under 固定, C21 is suppressed on lines past the data; otherwise it is left
                        // untouched.
                        if ((tekiyo == "固定") && DataRows[0].Length <= recno_)
                        {
                            outrec_.IsPrint = false;
                        }
                        break;

                    case "YZRIUK_D_1_C30":
                    case "YZRIUK_D_1_C97":
                        if (tekiyo != "")
                        {
                            DataRow[] rows;
                            // 頁計 sums the expanded lines on the current page; page 3 selects
                            // VIEWIDX > 20 AND VIEWIDX <= 30. Otherwise the filtered source rows
                            // are summed.
                            if(tekiyo.IndexOf("頁計") != -1)
                            {
                                rows = _table.Select(string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}"
                                                        , CurPageNo * _row1 - _row1, CurPageNo * _row1));
                            }
                            else
                            {
                                rows = dm_.T.Tables["YZRIUK1"].Select(_YUZRIUK1Filter);
                            }
                            decimal kingaku = GetKingakuKei(rows
                                                        , tekiyo.IndexOf("あっせん") != -1
                                                        , tekiyo.IndexOf("提出") != -1
                                                        , tekiyo.IndexOf("頁計") != -1);
                            // A zero sum prints blank. Otherwise IsMinus carries the sign and the
                            // absolute value goes through the field's format string.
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
                            // Without tekiyo, both C30 and C97 follow the line's IsPrint flag and
                            // are hidden past the data.
                            outrec_.IsPrint = DataRows[0].Length > recno_ ? (bool)DataRows[0][recno_]["IsPrint"] : false;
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
                // Rows are skipped when C97 is 0 under isAssen_, or when C16 is nonzero under
                // isTeisyutu_. Page sums take C97 or C30 from expanded lines. Other sums take C97,
                // or else C30 + C50 + C70 per source row; 200, 0 and 50 give 250.
                decimal kingaku = 0;
                try
                {
                    foreach (DataRow row in rows_)
                    {
                        //あっせん明細あり出力対象の場合、対象要素が「0（該当なし）」であれば計算対象としない
                        if (isAssen_ && (decimal)row["C97"] == 0)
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
                            kingaku += (decimal)row[string.Format("C{0}", isAssen_ ? "97" : "30")];
                        }
                        //あっせん明細あり出力の場合
                        else if (isAssen_)
                        {
                            kingaku += (decimal)row["C97"];
                        }
                        //受理計明細行（被災控除額）の場合
                        else
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                kingaku += (decimal)row["C" + (i * 2 + 3) + "0"];
                            }
                        }
                    }
                }
                catch
                {
                }

                // If reading a row throws, the loop stops and the partial sum is returned.
                return kingaku;
            }
            /// <summary> 人数欄行計、受理計の人数を取得、設定する </summary>
            /// <param name="rows_">対象行のDataRow配列</param>
            /// <param name="isAssen_">あっせん対象かどうか</param>
            /// <param name="isTeisyutu_">提出対象かどうか</param>
            private int GetNumberOfPeople(DataRow[] rows_, bool isAssen_, bool isTeisyutu_)
            {
                // Counts the rows that survive the あっせん and 提出 skips; an empty array gives 0.
                int number = 0;
                try
                {
                    foreach (DataRow row in rows_)
                    {
                        //あっせん明細あり出力対象の場合、対象要素が「0（該当なし）」であれば計算対象としない
                        if (isAssen_ && (decimal)row["C97"] == 0)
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

                // An exception stops counting, and the count so far is returned.
                return number;
            }
        }
    }
}
