/*
 * Builds the print jobs for the NHOSYU1 schedule. For each selected VIEWIDX it queues one to three
 * DrawNHOSYU sheets, depending on which of column groups 6 to 12 of the matching row hold data.
 * Each DrawNHOSYU loads the rows for its VIEWIDX through SetViewIndex. Its JyokenPrint handler,
 * hooked to the base onJudgeJyoken event, then rewrites or hides every output record. Page picks
 * the data: a field's column number is shifted by 50 per page, so one layout prints groups 1 to 5,
 * 6 to 10 and 11 to 12 in turn. JyokenPrint reads Page and DataRows when records are judged, so
 * both must be set before printing.
 */
using System;
using System.Data;
using System.Drawing;

using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Fills the inherited drawClasses list with DrawNHOSYU sheets, one set per selected schedule
    /// entry.
    /// </summary>
    internal class PrintNHOSYU : Hand.Fendevio.Lambda.Print.PrintClass
    {
        public PrintNHOSYU(String id_, DataManager dm_) : base(id_, dm_) { }

        //***選択された印刷の対象を設定（印刷の時）

        public override void SetSelectedItems(Int32 item_)
        {
            //指定された添付ガイド別表にデータを行ったとこだけ印刷

            Int32 maxColName = Int32.MinValue;

            // Only ViewRow[0] is read, so at least one row with this VIEWIDX must exist. Its Cn2
            // columns must hold Int32 and its Cn3 and Cn4 columns Decimal, or the casts below
            // throw.
            DataRow[] ViewRow = base.DataManager.T.Tables["NHOSYU1"].Select("VIEWIDX = " + item_, "VIEWIDX");
            // Scans groups 12 down to 5 and stops at the highest group whose Cn1 text is non-empty
            // or whose Cn2, Cn3 or Cn4 is nonzero. If none has data, the last pass still leaves
            // maxColName at 5. Example: data only up to group 7 stops the loop at 7, which adds
            // the second sheet but not the third.
            for (Int32 i = 12; i > 4; i--)
            {
                // Assigned before the test, so the value left when the loop breaks is the group
                // that passed.
                maxColName = i;
                if (ViewRow[0][string.Format("C{0}1", i)].ToString() != "" ||
                	(Int32)ViewRow[0][string.Format("C{0}2", i)] != 0 ||
                	(Decimal)ViewRow[0][string.Format("C{0}3", i)] != 0 ||
                	(Decimal)ViewRow[0][string.Format("C{0}4", i)] != 0)
                    break;
            }

            //1ページ目
            DrawNHOSYU PrintNHOSYU1 = new DrawNHOSYU(this.ID, "HoteiPrn37.dll", base.DataManager);
            // Setting ViewIndex runs SetViewIndex, which loads this item's NHOSYU1 rows into the
            // draw object.
            PrintNHOSYU1.ViewIndex = item_;
            // Page 0 covers groups 1 to 5 and is queued for every item, even one with no data at
            // all.
            PrintNHOSYU1.Page = 0;
            this.drawClasses.Add(PrintNHOSYU1);

            //2ページ目
            if (maxColName > (4 + 1))
            {
                // The second sheet, groups 6 to 10, is added only when maxColName is above 5, that
                // is when some group from 6 to 12 holds data.
                DrawNHOSYU PrintNHOSYU2 = new DrawNHOSYU(this.ID, "HoteiPrn37.dll", base.DataManager);
                PrintNHOSYU2.ViewIndex = item_;
                PrintNHOSYU2.Page = 1;
                this.drawClasses.Add(PrintNHOSYU2);
            }

            //3ページ目
            if (maxColName > (9 + 1))
            {
                // The third sheet, groups 11 and 12, is added only when maxColName is 11 or 12.
                // Such a value also passes the previous test, so three sheets are queued in page
                // order.
                DrawNHOSYU PrintNHOSYU3 = new DrawNHOSYU(this.ID, "HoteiPrn37.dll", base.DataManager);
                PrintNHOSYU3.ViewIndex = item_;
                PrintNHOSYU3.Page = 2;
                this.drawClasses.Add(PrintNHOSYU3);
            }
        }

        /// <summary>
        /// Each true flag is matched to the row at the same position in NHOSYU1 sorted by VIEWIDX,
        /// and that row's sheets are queued. An empty array instead queues a single sheet for
        /// VIEWIDX -1.
        /// </summary>
        public override void SetSelectedItems(Boolean[] items_)
        {
            if (items_.Length > 0)
            {
                //印刷のとき　NHOSYU1のテーブルを添付ガイド別表毎に印刷
                DataRow[] rows = base.DataManager.T.Tables["NHOSYU1"].Select(string.Empty, "VIEWIDX");
                // Every true index must be below rows.Length, since rows[i] is read for it.
                for (Int32 i = 0; i < items_.Length; i++)
                {
                    if (items_[i])
                    {
                        // Example: rows with VIEWIDX 3, 5 and 8 and flags {false, true, true}
                        // queue the sheets for VIEWIDX 5 and then 8.
                        this.SetSelectedItems((Int32)rows[i]["VIEWIDX"]);
                    }
                }
            }
            else
            {
                DrawNHOSYU PrintNHOSYU = new DrawNHOSYU(this.ID, "HoteiPrn37.dll", base.DataManager);
                // Page is not set here, so it keeps the field default of 0.
                PrintNHOSYU.ViewIndex = -1;
                this.drawClasses.Add(PrintNHOSYU);
            }
        }

        //===============================================================================================================================
        // 印刷オブジェクトの実装

        class DrawNHOSYU : Hand.Fendevio.Lambda.Print.DrawClass
        {
            /// <summary>
            /// Holds 0, 1 or 2 as set by the outer class. JyokenPrint adds 50 times this value to
            /// column numbers and uses it to choose which groups to total.
            /// </summary>
            private Int32 _page;

            public Int32 Page
            {
                get
                {
                    return this._page;
                }
                set
                {
                    this._page = value;
                }
            }

            /// <summary>
            /// Write-only; assigning it only forwards the value to SetViewIndex.
            /// </summary>
            public Int32 ViewIndex
            {
                set
                {
                    this.SetViewIndex(value);
                }
            }

            public DrawNHOSYU(String id_, String printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                //出力直前のイベントだけを処理する
                base.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            /// <summary>
            /// MaxPageNo is set to 1 only when NHOSYU1 has rows; otherwise the base value stays.
            /// </summary>
            public void SetViewIndex(Int32 value_)
            {
                if (base.DataManager != null && base.DataManager.T.Tables["NHOSYU1"].Rows.Count > 0)
                { base.MaxPageNo = 1; }	//1ページ	印刷物は複数のページとなる

                // DataRows holds a single block with every row for value_. JyokenPrint reads it as
                // DataRows[0][recno_].
                base.DataRows = new DataRow[1][];
                base.DataRows[0] = base.DataManager.T.Tables["NHOSYU1"].Select("VIEWIDX = " + value_, "VIEWIDX");
            }

            /// <summary>
            /// Runs for each output record before drawing. Fixed elements (cut line, hyphen, code
            /// fields) are handled first. Schedule fields then get their text from the page-shifted
            /// column of the current row, and printing is switched off when that column holds no
            /// data.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, Int32 recno_)
            {
                // 個別判定要素を利用して、水平線を印刷するのかの判定を行う
                if (outrec_.Jyoken.個別判定要素 == "切り取り線")
                {
                    // Records marked as the cut line are always hidden.
                    outrec_.IsPrint = false;
                }

                // 個別判定要素を利用して、ハイフンをの印刷判定を行う
                if (outrec_.Jyoken.個別判定要素 == "ハイフン")
                {
                    // The hyphen is hidden only when both X_TYOSYUGIMUSYAzip1 and
                    // X_TYOSYUGIMUSYAzip2 are empty strings.
                    if (dm_["X_TYOSYUGIMUSYAzip1"].S == "" && dm_["X_TYOSYUGIMUSYAzip2"].S == "")
                    {
                        outrec_.IsPrint = false;
                    }
                }

                // QRコード出力は除く
                if (outrec_.FieldName.ToString() == "X_SEIRIBANGO" || outrec_.FieldName.ToString() == "NIPPAN_T_1_1_1")
                {
                    // Each full-width space becomes two half-width spaces, and StrConv with Narrow
                    // turns other wide characters to half-width. The text is then right-padded
                    // with spaces to the layout's fixed width 固定桁数.
                    String formatStr = Microsoft.VisualBasic.Strings.StrConv(dm_[outrec_.FieldName.ToString()].S.Replace("　", "  "), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                    outrec_.Text[0] = formatStr.PadRight(outrec_.OutFormat.固定桁数);

                    // 個別判定要素を利用して、提出先税務署の印刷判定を行う(当該設定を利用していない)
                    if (outrec_.FieldName.ToString() == "X_ZEIMUSHOzeimushoNUM")
                    {
                        outrec_.IsPrint = false;
                    }
                    // Returning here keeps these two fields out of the page limit and column
                    // handling below.
                    return;
                }

                // 「戻」以降欄制限
                if (this._page > 1)
                {
                    // The third sheet has only groups 11 and 12. Fields of groups 3 to 5 are
                    // hidden here, before their shifted names (C131 to C154) would be built below.
                    switch (outrec_.FieldName.ToString())
                    {
                        case "NHOSYU_D_1_C31":
                        case "NHOSYU_D_1_C41":
                        case "NHOSYU_D_1_C51":
                        case "NHOSYU_D_1_C32":
                        case "NHOSYU_D_1_C42":
                        case "NHOSYU_D_1_C52":
                        case "NHOSYU_D_1_C33":
                        case "NHOSYU_D_1_C43":
                        case "NHOSYU_D_1_C53":
                        case "NHOSYU_D_1_C34":
                        case "NHOSYU_D_1_C44":
                        case "NHOSYU_D_1_C54":
                            outrec_.IsPrint = false;
                            return;
                    }
                }

                // 計算後の実際の列形式
                if (outrec_.FieldName.ToString() != "")
                {
                    String colName = "";
                    // The field's 要素３ value plus 50 per page names the source column. Example: a
                    // 要素３ of 21 reads C21 on page 0, C71 on page 1 and C121 on page 2. A parse
                    // failure is caught and leaves colName empty; cases below that never use
                    // colName are not affected.
                    try { colName = string.Format("C{0}", Int32.Parse(outrec_.FieldName.要素３) + 50 * this._page); } catch { }

                    switch (outrec_.FieldName.ToString())
                    {
                        case "NHOSYU_D_1_C11":
                        case "NHOSYU_D_1_C21":
                        case "NHOSYU_D_1_C31":
                        case "NHOSYU_D_1_C41":
                        case "NHOSYU_D_1_C51":
                            // The break inside the if leaves the switch, so an empty Cn1 is hidden
                            // without touching Text.
                            if (this.DataRows[0][recno_][colName].ToString() == "")
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            // Only the first two characters of the name are printed; a shorter
                            // name is printed whole.
                            String nameText = this.DataRows[0][recno_][colName].ToString();
                            outrec_.Text[0] = nameText.Substring(0, Math.Min(2, nameText.Length));
                            break;
                        case "NHOSYU_D_1_C12":
                        case "NHOSYU_D_1_C22":
                        case "NHOSYU_D_1_C32":
                        case "NHOSYU_D_1_C42":
                        case "NHOSYU_D_1_C52":
                            // Cn2 is read as Int32, right-aligned to 固定桁数, and shown only when
                            // nonzero.
                            outrec_.Text[0] = this.DataRows[0][recno_][colName].ToString().PadLeft(outrec_.OutFormat.固定桁数);
                            outrec_.IsPrint = ((Int32)this.DataRows[0][recno_][colName] != 0);
                            break;
                        case "NHOSYU_D_1_C13":
                        case "NHOSYU_D_1_C23":
                        case "NHOSYU_D_1_C33":
                        case "NHOSYU_D_1_C43":
                        case "NHOSYU_D_1_C53":
                            // Cn3 is read as Decimal and follows the same rule as Cn2.
                            outrec_.Text[0] = this.DataRows[0][recno_][colName].ToString().PadLeft(outrec_.OutFormat.固定桁数);
                            outrec_.IsPrint = ((Decimal)this.DataRows[0][recno_][colName] != 0M);
                            break;
                        case "NHOSYU_D_1_C14":
                        case "NHOSYU_D_1_C24":
                        case "NHOSYU_D_1_C34":
                        case "NHOSYU_D_1_C44":
                        case "NHOSYU_D_1_C54":
                            // A nonzero Cn4 prints as is. A zero Cn4 prints as a padded 0 only
                            // when the column one number below it, Cn3 of the same group, is
                            // nonzero. Example: page 0 with C24 = 0 and C23 = 1500 shows 0, while
                            // C23 = 0 hides the field.
                            if ((Decimal)this.DataRows[0][recno_][colName] != 0M)
                            {
                                outrec_.Text[0] = this.DataRows[0][recno_][colName].ToString().PadLeft(outrec_.OutFormat.固定桁数);
                            }
                            else
                            {
                                String wkText = "0";
                                outrec_.Text[0] = wkText.PadLeft(outrec_.OutFormat.固定桁数);
                                outrec_.IsPrint = ((Decimal)this.DataRows[0][recno_][string.Format("C{0}", Int32.Parse(outrec_.FieldName.要素３) + 50 * this._page - 1)] != 0M);
                            }
                            break;
                        case "NHOSYU_D_1_C151":
                        case "NHOSYU_D_1_C153":
                            {
                                // C151 and C153 total the Cn4 columns of the groups on the current
                                // page; only page 0 also adds C152 into C153. Example: C14 = 1000,
                                // C24 = 300, other Cn4 zero and C152 = 200 give 1300 for C151 and
                                // 1500 for C153 before Utility.NegativeToZero.
                                Decimal wkCol;
                                switch (this._page.ToString())
                                {
                                    case "0":
                                        wkCol = (Decimal)this.DataRows[0][recno_]["C14"] + (Decimal)this.DataRows[0][recno_]["C24"] + (Decimal)this.DataRows[0][recno_]["C34"] + (Decimal)this.DataRows[0][recno_]["C44"] + (Decimal)this.DataRows[0][recno_]["C54"];
                                        if (outrec_.FieldName.ToString() == "NHOSYU_D_1_C153")
                                        {
                                            wkCol += (Decimal)this.DataRows[0][recno_]["C152"];
                                        }
                                        wkCol = Utility.NegativeToZero(wkCol);  // 36(-)
                                        // A zero total is shown only if some Cn3 of the page's
                                        // groups is nonzero: C153 then prints \0 and C151 a padded
                                        // 0. With every Cn3 zero, both are hidden.
                                        if (wkCol == 0)
                                        {
                                            if (outrec_.FieldName.ToString() == "NHOSYU_D_1_C153")
                                            {
                                                if ((Decimal)this.DataRows[0][recno_]["C13"] != 0M || (Decimal)this.DataRows[0][recno_]["C23"] != 0M ||
                                                        (Decimal)this.DataRows[0][recno_]["C33"] != 0M || (Decimal)this.DataRows[0][recno_]["C43"] != 0M ||
                                                        (Decimal)this.DataRows[0][recno_]["C53"] != 0M)
                                                {
                                                    outrec_.Text[0] = "\\0".PadLeft(outrec_.OutFormat.固定桁数);
                                                }
                                                else
                                                {
                                                    outrec_.IsPrint = false;
                                                }
                                            }
                                            else
                                            {
                                                if ((Decimal)this.DataRows[0][recno_]["C13"] != 0M || (Decimal)this.DataRows[0][recno_]["C23"] != 0M ||
                                                    (Decimal)this.DataRows[0][recno_]["C33"] != 0M || (Decimal)this.DataRows[0][recno_]["C43"] != 0M ||
                                                    (Decimal)this.DataRows[0][recno_]["C53"] != 0M)
                                                {
                                                    outrec_.Text[0] = wkCol.ToString().PadLeft(outrec_.OutFormat.固定桁数);
                                                }
                                                else
                                                {
                                                    outrec_.IsPrint = false;
                                                }
                                            }
                                        }
                                        else if (outrec_.FieldName.ToString() == "NHOSYU_D_1_C151")
                                        {
                                            // A nonzero total prints plain in C151 and with a
                                            // leading backslash in C153, both right-aligned to
                                            // 固定桁数.
                                            outrec_.Text[0] = wkCol.ToString().PadLeft(outrec_.OutFormat.固定桁数);
                                        }
                                        else
                                        {
                                            outrec_.Text[0] = (@"\" + wkCol).PadLeft(outrec_.OutFormat.固定桁数);
                                        }
                                        break;
                                    case "1":
                                        // Page 1 totals groups 6 to 10 and tests C63 to C103; C152
                                        // is not added on this page.
                                        wkCol = (Decimal)this.DataRows[0][recno_]["C64"] + (Decimal)this.DataRows[0][recno_]["C74"] + (Decimal)this.DataRows[0][recno_]["C84"] + (Decimal)this.DataRows[0][recno_]["C94"] + (Decimal)this.DataRows[0][recno_]["C104"];
                                        wkCol = Utility.NegativeToZero(wkCol);
                                        if (wkCol == 0)
                                        {
                                            if (outrec_.FieldName.ToString() == "NHOSYU_D_1_C153")
                                            {
                                                if ((Decimal)this.DataRows[0][recno_]["C63"] != 0M || (Decimal)this.DataRows[0][recno_]["C73"] != 0M ||
                                                    (Decimal)this.DataRows[0][recno_]["C83"] != 0M || (Decimal)this.DataRows[0][recno_]["C93"] != 0M ||
                                                    (Decimal)this.DataRows[0][recno_]["C103"] != 0M)
                                                {
                                                    outrec_.Text[0] = "\\0".PadLeft(outrec_.OutFormat.固定桁数);
                                                }
                                                else
                                                {
                                                    outrec_.IsPrint = false;
                                                }
                                            }
                                            else
                                            {
                                                if ((Decimal)this.DataRows[0][recno_]["C63"] != 0M || (Decimal)this.DataRows[0][recno_]["C73"] != 0M ||
                                                    (Decimal)this.DataRows[0][recno_]["C83"] != 0M || (Decimal)this.DataRows[0][recno_]["C93"] != 0M ||
                                                    (Decimal)this.DataRows[0][recno_]["C103"] != 0M)
                                                {
                                                    outrec_.Text[0] = wkCol.ToString().PadLeft(outrec_.OutFormat.固定桁数);
                                                }
                                                else
                                                {
                                                    outrec_.IsPrint = false;
                                                }
                                            }
                                        }
                                        else if (outrec_.FieldName.ToString() == "NHOSYU_D_1_C151")
                                        {
                                            outrec_.Text[0] = wkCol.ToString().PadLeft(outrec_.OutFormat.固定桁数);
                                        }
                                        else
                                        {
                                            outrec_.Text[0] = (@"\" + wkCol).PadLeft(outrec_.OutFormat.固定桁数);
                                        }
                                        break;
                                    case "2":
                                        // Page 2 totals only groups 11 and 12 and tests only C113
                                        // and C123.
                                        wkCol = (Decimal)this.DataRows[0][recno_]["C114"] + (Decimal)this.DataRows[0][recno_]["C124"];
                                        wkCol = Utility.NegativeToZero(wkCol);
                                        if (wkCol == 0)
                                        {
                                            if (outrec_.FieldName.ToString() == "NHOSYU_D_1_C153")
                                            {
                                                if ((Decimal)this.DataRows[0][recno_]["C113"] != 0M || (Decimal)this.DataRows[0][recno_]["C123"] != 0M)
                                                {
                                                    outrec_.Text[0] = "\\0".PadLeft(outrec_.OutFormat.固定桁数);
                                                }
                                                else
                                                {
                                                    outrec_.IsPrint = false;
                                                }
                                            }
                                            else
                                            {
                                                if ((Decimal)this.DataRows[0][recno_]["C113"] != 0M || (Decimal)this.DataRows[0][recno_]["C123"] != 0M)
                                                {
                                                    outrec_.Text[0] = wkCol.ToString().PadLeft(outrec_.OutFormat.固定桁数);
                                                }
                                                else
                                                {
                                                    outrec_.IsPrint = false;
                                                }
                                            }
                                        }
                                        else if (outrec_.FieldName.ToString() == "NHOSYU_D_1_C151")
                                        {
                                            outrec_.Text[0] = wkCol.ToString().PadLeft(outrec_.OutFormat.固定桁数);
                                        }
                                        else
                                        {
                                            outrec_.Text[0] = (@"\" + wkCol).PadLeft(outrec_.OutFormat.固定桁数);
                                        }
                                        break;
                                    // Any other page value leaves these records unchanged.
                                    default:
                                        break;
                                }
                            }
                            break;
                        case "NHOSYU_D_1_C152":
                            // C152 prints only on the first sheet, the one whose C153 total
                            // includes it.
                            if (this._page != 0)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case "X_TYOSYUGIMUSYAADR": // 所在地フォント調整
                            {
                                // The address size comes from HoteiUtility.GetStringByteSize. Up
                                // to 48 uses font size 3.4 with stretch 1.0. From 49 to 64 uses
                                // 2.55 with stretch 1.33. Anything longer keeps the layout's font
                                // and stretch.
                                Int32 byteCount = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

                                // 「調査課」の展開場所が不明だったので修正カウントを調整
                                if (byteCount <= 48)  // 610,48,160,2.8,3.4,1.0
                                {
                                    // The new Font copies family, style, unit, charset and
                                    // vertical flag from the old one and changes only the size.
                                    outrec_.Font = new Font(outrec_.Font.FontFamily, 3.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Stretch = 1.0f;
                                }
                                else if (byteCount <= 64)  // 446,64,171,2.8,2.55,1.33
                                {
                                    outrec_.Font = new Font(outrec_.Font.FontFamily, 2.55f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Stretch = 1.33f;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
