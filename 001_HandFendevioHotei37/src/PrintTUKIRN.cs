/*
 * Prints an eight-rows-per-page list from the KOBETU1 and KSYAIN1 tables of the DataManager.
 * PrintTUKIRN adds one DrawTUKIRN, whose constructor selects the KOBETU1 rows, the KSYAIN1 rows
 * that go with them and the page count. JyokenPrint is hooked to onJudgeJyoken and sets the text,
 * sign and visibility of each output field. For page-sum and grand-total fields it sums KOBETU1
 * columns with DataTable.Compute over the rows that GetSumFilter picks. GetSumFilter reads
 * CurPageNo and DataRows[0] and stores one filter per page in _pageSumFilter, so it expects pages
 * to be drawn in order from page 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Hand.Fendevio.Lambda.Print;
using Common = Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Hotei37.DB;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Print class for the TUKIRN list; its constructor registers the single draw class that fills
    /// the fields.
    /// </summary>
    class PrintTUKIRN : Hand.Fendevio.Lambda.Print.PrintClass
    {
        public PrintTUKIRN(string id_, Common.DataManager dm_)
            : base(id_, dm_)
        {
            // drawclassには、列値設定を行うHandlerを登録する。いくつでも可能
            this.drawClasses.Add(new DrawTUKIRN(this.GetDrawID(), "HoteiPrn37.dll", dm_));
        }

        /// <summary>
        /// Fixed id passed to DrawTUKIRN.
        /// </summary>
        private string GetDrawID()
        {
            return "TUKIRN";
        }

        /// <summary>
        /// Draw handler: holds the selected rows and the page count, and answers the per-field
        /// judge event through JyokenPrint.
        /// </summary>
        class DrawTUKIRN : DrawClass
        {
            /// <summary>
            /// Row filter on KOBETU1 that every sum filter starts from; it stays empty, meaning no
            /// restriction, unless ItiranPrintTarget is 1.
            /// </summary>
            string _KOBETU1Filter = "";
            /// <summary>
            /// Filters cached by GetSumFilter, one per page, where entry n - 1 belongs to page n.
            /// </summary>
            List<string> _pageSumFilter = new List<string>();
            /// <summary>
            /// Also the stride GetSumFilter uses to find the row indices of a page.
            /// </summary>
            static readonly int _row1 = 8; // 項目数

            public DrawTUKIRN(string id_, string printdll_, Common.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Index 0 holds KOBETU1 rows sorted by C1, the detail rows that recno_ indexes;
                // index 1 holds KSYAIN1 rows sorted by VIEWIDX.
                this.DataRows = new DataRow[2][];
                // With ItiranPrintTarget 1 only rows with a nonzero C154 or C160 are listed; any
                // other value lists every KOBETU1 row.
                if (Common.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1)
                {
                    // 確認されていたものへ絞りこむ
                    _KOBETU1Filter = "(C154 <> 0 OR C160 <> 0)";
                    // The same filter stays in _KOBETU1Filter, so page sums and grand totals cover
                    // only these rows too.
                    this.DataRows[0] = dm_.T.Tables["KOBETU1"].Select(_KOBETU1Filter, "C1");

                    // ページ数決定
                    int cnt = this.DataRows[0].Length;
                    if (dm_ != null && cnt > 0)
                    {
                        // Ceiling division: 17 rows give (17 + 7) / 8 = 3 pages; with no rows
                        // MaxPageNo keeps the value it already had.
                        this.MaxPageNo = (cnt + _row1 - 1) / _row1;
                    }

                    string filter = "";
                    if (this.DataRows[0].Length != 0)
                    {
                        List<string> psList = new List<string>();
                        // Each selected KOBETU1 row's VIEWIDX is matched against the C1 column of
                        // KSYAIN1, so only the people on the list are loaded.
                        foreach (DB.KOBETU1Row row in this.DataRows[0])
                        {
                            psList.Add(row.VIEWIDX.ToString());
                        }
                        // For VIEWIDX values 3, 7 and 9 this builds C1 IN (3,7,9).
                        filter = "C1 IN (" + String.Join(",", psList.ToArray()) + ")";
                        this.DataRows[1] = dm_.T.Tables["KSYAIN1"].Select(filter, "VIEWIDX");
                    }
                    else
                    {
                        // With no KOBETU1 rows an empty array keeps DataRows[1] non-null without
                        // building an IN clause from an empty list.
                        this.DataRows[1] = new DB.KSYAIN1Row[0];
                    }
                }
                else
                {
                    // Unfiltered mode: every KOBETU1 row counts toward the page total, and all
                    // rows of both tables are loaded.
                    int cnt = PrintUtility.RecordCount(dm_.T.Tables["KOBETU1"], String.Empty);
                    if (dm_ != null && cnt > 0)
                    {
                        this.MaxPageNo = (cnt + _row1 - 1) / _row1;
                    }
                    this.DataRows[0] = dm_.T.Tables["KOBETU1"].Select(String.Empty, "C1");
                    this.DataRows[1] = dm_.T.Tables["KSYAIN1"].Select(String.Empty, "VIEWIDX");
                }

                // From here on JyokenPrint decides each output field through the base class's
                // judge event.
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            /// <summary>
            /// 条件表示
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, Common.DataManager dm_, int recno_)
            {
                // Scratch values for the per-column zero checks in the second switch.
                string cpFmt;
                object cpObj;
                decimal cpNum;
                // First pass, only for keys holding 頁計 or 合計: builds a Compute expression,
                // evaluates it over the rows from GetSumFilter and sets text, sign and IsPrint.
                // The second switch below runs afterwards and may override IsPrint.
                if (outrec_.Jyoken.個別判定要素.IndexOf("頁計") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("合計") != -1)
                {
                    StringBuilder txt = new StringBuilder();

                    switch (outrec_.FieldName.ToString())
                    {
                        // C160 and C180 totals add 18 columns: thirteen from 要素３ - 19 and five
                        // from 要素３ - 5, skipping the column between. With 要素３ 160 the expression
                        // is Sum(C141) + ... + Sum(C153) + Sum(C155) + ... + Sum(C159).
                        case "KOBETU_D_1_C160":
                        case "KOBETU_D_1_C180":
                            for (int i = 0; i < 13; i++)
                            {
                                txt.Append(
                                    string.Format("Sum(C{0}) + ",
                                        int.Parse(outrec_.FieldName.要素３) - 19 + i
                                    )
                                );
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                txt.Append(
                                    string.Format("Sum(C{0})",
                                        int.Parse(outrec_.FieldName.要素３) - 5 + i
                                    )
                                );
                                // No plus sign after the last term.
                                if (i < 4) txt.Append(" + ");
                            }
                            break;
                        // Same shape for C250: with 要素３ 250 it sums C231..C243 and C245..C249.
                        case "KOBETU_D_1_C250":
                            for (int i = 0; i < 13; i++)
                            {
                                txt.Append(
                                    string.Format("Sum(C{0}) + ",
                                        int.Parse(outrec_.FieldName.要素３) - 19 + i
                                    )
                                );
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                txt.Append(
                                    string.Format("Sum(C{0})",
                                        int.Parse(outrec_.FieldName.要素３) - 5 + i
                                    )
                                );
                                if (i < 4) txt.Append(" + ");
                            }
                            break;
                        // Fixed column numbers, equal to 370 - 19 and 370 - 5: C351..C363 plus
                        // C365..C369.
                        case "KOBETU_D_1_C370":
                            for (int i = 0; i < 13; i++)
                            {
                                txt.Append(
                                    string.Format("Sum(C{0}) + ",
                                        351 + i
                                    )
                                );
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                txt.Append(
                                    string.Format("Sum(C{0})",
                                        365 + i
                                    )
                                );
                                if (i < 4) txt.Append(" + ");
                            }
                            break;
                        // Any other total field sums only its own column; a 要素３ of 145 gives
                        // Sum(C145).
                        default:
                            txt.Append(
                                string.Format("Sum(C{0})",
                                    int.Parse(outrec_.FieldName.要素３)
                                )
                            );
                            break;
                    }
                    object value = dm_.T.Tables["KOBETU1"].Compute(txt.ToString(), GetSumFilter(outrec_));
                    // When no row matches the filter, Compute returns DBNull, which is read as 0;
                    // the cast expects decimal columns.
                    decimal result = (value != System.DBNull.Value ? (decimal)value : 0);
                    // マイナス
                    if (outrec_.Jyoken.個別判定要素.IndexOf("括弧") == -1)
                    {
                        // The absolute value is printed and the sign goes to IsMinus; with 括弧 in
                        // the key the text is left as it came in.
                        outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(result));
                    }
                    // Visibility: a page sum shows when nonzero or when ゼロ印刷 is set. Any other
                    // total shows only on the last page under the same test, so a grand total of 0
                    // on page 3 of 3 prints only with ゼロ印刷.
                    outrec_.IsMinus = result < 0;
                    // 印刷
                    outrec_.IsPrint = outrec_.Jyoken.個別判定要素.IndexOf("頁計") != -1 ? result != 0 || (bool)outrec_.Jyoken.ゼロ印刷 : ((this.CurPageNo == this.MaxPageNo) && (result != 0 || (bool)outrec_.Jyoken.ゼロ印刷));
                }

                DB.KOBETU1Row krow = null;
                // krow stays null when recno_ is past the selected KOBETU1 rows; the checks below
                // then hide the field.
                if (this.DataRows[0].Length > recno_)
                {
                    krow = (DB.KOBETU1Row)this.DataRows[0][recno_];
                }

                // Second pass, by field name, for every key, including the totals handled above.
                switch (outrec_.FieldName.ToString())
                {
                    // ページ
                    case "PRINT_PageNo":
                        // The page number comes from the base class's CurPageNo.
                        outrec_.Text[0] = this.CurPageNo.ToString();
                        break;
                    // 確認
                    case "KOBETU_D_1_C161":
                    case "KOBETU_D_1_C162":
                    case "KOBETU_D_1_C163":
                    case "KOBETU_D_1_C164":
                    case "KOBETU_D_1_C165":
                    case "KOBETU_D_1_C166":
                    case "KOBETU_D_1_C167":
                    case "KOBETU_D_1_C168":
                    case "KOBETU_D_1_C169":
                    case "KOBETU_D_1_C170":
                    case "KOBETU_D_1_C171":
                    case "KOBETU_D_1_C172":
                    case "KOBETU_D_1_C173":
                        // A zero in C161..C173 is shown only if the column 20 below it has data;
                        // C165 checks C165 - 161 + 141 = C145. Only the exact text "0" counts as
                        // zero, so the check depends on what the format string prints.
                        if (outrec_.Text[0] == "0")
                        {
                            // 頁計の場合は裏を確認し裏データ有りならば表示する。
                            if (((string)outrec_.Jyoken.個別判定要素 == "頁計") ||
                                (((string)outrec_.Jyoken.個別判定要素 == "合計") &&
                                (this.CurPageNo == this.MaxPageNo)))
                            {
                                // Exact equality here: a key of exactly 頁計 always sums over the
                                // filter, and 合計 does so only on the last page. Every other key,
                                // including 合計 on earlier pages, takes the row check below.
                                cpFmt = string.Format("Sum(C{0})", int.Parse(outrec_.FieldName.要素３) - 161 + 141);
                                cpObj = dm_.T.Tables["KOBETU1"].Compute(cpFmt, GetSumFilter(outrec_));
                                cpNum = (cpObj != System.DBNull.Value ? (decimal)cpObj : 0);
                                outrec_.IsPrint = cpNum != 0 ? true : false;
                            }
                            else
                            {
                                // No detail row at recno_, so there is nothing to check and the
                                // field is hidden.
                                if (krow == null)
                                {
                                    outrec_.IsPrint = false;
                                    break;
                                }
                                // 行（明細）データがセットされているかチェック
                                outrec_.IsPrint = (decimal)krow[string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 161 + 141)] != 0 ? true : false;
                            }
                        }
                        break;
                    case "KOBETU_D_1_C231":
                    case "KOBETU_D_1_C232":
                    case "KOBETU_D_1_C233":
                    case "KOBETU_D_1_C234":
                    case "KOBETU_D_1_C235":
                    case "KOBETU_D_1_C236":
                    case "KOBETU_D_1_C237":
                    case "KOBETU_D_1_C238":
                    case "KOBETU_D_1_C239":
                    case "KOBETU_D_1_C240":
                    case "KOBETU_D_1_C241":
                    case "KOBETU_D_1_C242":
                    case "KOBETU_D_1_C243":
                        // C231..C243 use the same rule with an offset of 90, so they test the same
                        // source columns as the C161 group: C235 checks C235 - 231 + 141 = C145.
                        if (outrec_.Text[0] == "0")
                        {
                            // 頁計の場合は裏を確認し裏データ有りならば表示する。
                            if (((string)outrec_.Jyoken.個別判定要素 == "頁計") ||
                                (((string)outrec_.Jyoken.個別判定要素 == "合計") &&
                                (this.CurPageNo == this.MaxPageNo)))
                            {
                                cpFmt = string.Format("Sum(C{0})", int.Parse(outrec_.FieldName.要素３) - 231 + 141);
                                cpObj = dm_.T.Tables["KOBETU1"].Compute(cpFmt, GetSumFilter(outrec_));
                                cpNum = (cpObj != System.DBNull.Value ? (decimal)cpObj : 0);
                                outrec_.IsPrint = cpNum != 0 ? true : false;
                            }
                            else
                            {
                                if (krow == null)
                                {
                                    outrec_.IsPrint = false;
                                    break;
                                }
                                // 行（明細）データがセットされているかチェック
                                outrec_.IsPrint = (decimal)krow[string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 231 + 141)] != 0;
                            }
                        }
                        break;
                    case "KOBETU_D_1_C175":
                    case "KOBETU_D_1_C176":
                    case "KOBETU_D_1_C177":
                    case "KOBETU_D_1_C178":
                    case "KOBETU_D_1_C179":
                        // C175..C179 map down 20 to C155..C159, so C177 checks C157.
                        if (outrec_.Text[0] == "0")
                        {
                            // 頁計の場合は裏を確認し裏データ有りならば表示する。
                            if (((string)outrec_.Jyoken.個別判定要素 == "頁計") ||
                                (((string)outrec_.Jyoken.個別判定要素 == "合計") &&
                                (this.CurPageNo == this.MaxPageNo)))
                            {
                                cpFmt = string.Format("Sum(C{0})", int.Parse(outrec_.FieldName.要素３) - 175 + 155);
                                cpObj = dm_.T.Tables["KOBETU1"].Compute(cpFmt, GetSumFilter(outrec_));
                                cpNum = (cpObj != System.DBNull.Value ? (decimal)cpObj : 0);
                                outrec_.IsPrint = cpNum != 0 ? true : false;
                            }
                            else
                            {
                                // Tests recno_ against the row count, the same bound that decides
                                // whether krow is null.
                                if (recno_ >= this.DataRows[0].Length)
                                {
                                    outrec_.IsPrint = false;
                                    break;
                                }
                                // 行（明細）データがセットされているかチェック
                                outrec_.IsPrint = (decimal)this.DataRows[0][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 175 + 155)] != 0 ? true : false;
                            }
                        }
                        break;
                    case "KOBETU_D_1_C245":
                    case "KOBETU_D_1_C246":
                    case "KOBETU_D_1_C247":
                    case "KOBETU_D_1_C248":
                    case "KOBETU_D_1_C249":
                        // C245..C249 also map to C155..C159: C247 checks C157.
                        if (outrec_.Text[0] == "0")
                        {
                            // 頁計の場合は裏を確認し裏データ有りならば表示する。
                            if (((string)outrec_.Jyoken.個別判定要素 == "頁計") ||
                                (((string)outrec_.Jyoken.個別判定要素 == "合計") &&
                                (this.CurPageNo == this.MaxPageNo)))
                            {
                                cpFmt = string.Format("Sum(C{0})", int.Parse(outrec_.FieldName.要素３) - 245 + 155);
                                cpObj = dm_.T.Tables["KOBETU1"].Compute(cpFmt, GetSumFilter(outrec_));
                                cpNum = (cpObj != System.DBNull.Value ? (decimal)cpObj : 0);
                                outrec_.IsPrint = cpNum != 0 ? true : false;
                            }
                            else
                            {
                                if (krow == null)
                                {
                                    outrec_.IsPrint = false;
                                    break;
                                }
                                // 行（明細）データがセットされているかチェック
                                outrec_.IsPrint = (decimal)krow[string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 245 + 155)] != 0;
                            }
                        }
                        break;
                    case "KOBETU_D_1_C160":
                        // Only the plain detail key is handled here, and the sum comes from the
                        // current row rather than from Compute. With 要素３ 160 it is C141..C153 plus
                        // C155..C159.
                        if (outrec_.Jyoken.個別判定要素 == "")
                        {
                            if (recno_ >= this.DataRows[0].Length)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            decimal result = 0;
                            for (int i = 0; i < 13; i++)
                            {
                                result += (decimal)this.DataRows[0][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 19 + i)];
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                result += (decimal)this.DataRows[0][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 5 + i)];
                            }
                            // The sign goes to IsMinus and the text shows the absolute value; the
                            // field shows only when the sum is nonzero.
                            outrec_.IsMinus = result < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(result));
                            // 印刷
                            outrec_.IsPrint = result != 0 ? true : false;
                        }
                        break;
                    case "KOBETU_D_1_C180":
                    case "KOBETU_D_1_C250":
                        // Detail C180 or C250: result adds the field's own 18 columns, and
                        // checkSum adds C141..C153 and C155..C159 whichever field this is.
                        if (outrec_.Jyoken.個別判定要素 == "")
                        {
                            if (recno_ >= this.DataRows[0].Length)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            decimal result = 0;
                            decimal checkSum = 0;
                            for (int i = 0; i < 13; i++)
                            {
                                result += (decimal)this.DataRows[0][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 19 + i)];
                                checkSum += (decimal)this.DataRows[0][recno_][string.Format("C{0}", 141 + i)];
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                result += (decimal)this.DataRows[0][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 5 + i)];
                                checkSum += (decimal)this.DataRows[0][recno_][string.Format("C{0}", 155 + i)];
                            }
                            outrec_.IsMinus = result < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(result));
                            // 印刷
                            if (result == 0)
                            {
                                // A zero total still prints when the checkSum columns hold data; a
                                // nonzero total leaves IsPrint as it was on entry.
                                outrec_.IsPrint = checkSum != 0 ? true : false;
                            }
                        }

                        else if (outrec_.Text[0] == "0" &&
                            (((string)outrec_.Jyoken.個別判定要素 == "頁計") ||
                            (((string)outrec_.Jyoken.個別判定要素 == "合計") &&
                            (this.CurPageNo == this.MaxPageNo))))
                        {
                            // 頁計の場合は裏を確認し裏データ有りならば表示する。
                            StringBuilder txt = new StringBuilder();
                            // Totals that printed as "0": the field shows only if the checkSum
                            // columns, summed over the filtered rows, are nonzero.
                            for (int i = 0; i < 13; i++)
                            {
                                txt.Append(string.Format("Sum(C{0}) + ", 141 + i));
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                txt.Append(string.Format("Sum(C{0})", 155 + i));
                                if (i < 4) txt.Append(" + ");
                            }
                            // Same DBNull-as-zero rule as the first pass.
                            object value = dm_.T.Tables["KOBETU1"].Compute(txt.ToString(), GetSumFilter(outrec_));
                            decimal result = (value != System.DBNull.Value ? (decimal)value : 0);
                            // 印刷
                            outrec_.IsPrint = result != 0 ? true : false;
                        }
                        break;
                    case "KOBETU_D_1_C370":
                        //	合計はデータに関係なく表示させる。
                        if (outrec_.Jyoken.個別判定要素 == "" || outrec_.Jyoken.個別判定要素 == "括弧")
                        {
                            // Detail C370, including a key of exactly 括弧: sums C351..C363 and
                            // C365..C369 of the current row. A row past the end hides the field.
                            if (recno_ >= this.DataRows[0].Length)
                            {
                                outrec_.IsPrint = false;
                                break;
                            }
                            decimal result = 0;
                            for (int i = 0; i < 13; i++)
                            {
                                result += (decimal)this.DataRows[0][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 19 + i)];
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                result += (decimal)this.DataRows[0][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３) - 5 + i)];
                            }
                            outrec_.IsMinus = result < 0;
                            // 括弧 keeps the incoming text and only takes the sign; a zero sum then
                            // hides the field.
                            if (outrec_.Jyoken.個別判定要素 == "")
                            {
                                outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(result));
                            }
                            // 印刷
                            if (result == 0) { outrec_.IsPrint = false; break; }
                        }

                        else if ((outrec_.Text[0] == "0" ||
                            outrec_.Jyoken.個別判定要素.IndexOf("括弧") != -1) &&
                            (outrec_.Jyoken.個別判定要素.IndexOf("頁計") != -1 || (outrec_.Jyoken.個別判定要素.IndexOf("合計") != -1 && this.CurPageNo == this.MaxPageNo))
                            )
                        {
                            // 頁計の場合は裏を確認し裏データ有りならば表示する。
                            StringBuilder txt = new StringBuilder();
                            // Reached for totals that printed "0", or that carry 括弧 together with
                            // 頁計 or 合計, since a bare 括弧 is taken above. The field shows only if
                            // the same 18 columns sum to nonzero over the filtered rows.
                            for (int i = 0; i < 13; i++)
                            {
                                txt.Append(string.Format("Sum(C{0}) + ", 351 + i));
                            }
                            for (int i = 0; i < 5; i++)
                            {
                                txt.Append(string.Format("Sum(C{0})", 365 + i));
                                if (i < 4) txt.Append(" + ");
                            }
                            // Same expression as the first pass, which it evaluates again with
                            // GetSumFilter.
                            object value = dm_.T.Tables["KOBETU1"].Compute(txt.ToString(), GetSumFilter(outrec_));
                            decimal result = (value != System.DBNull.Value ? (decimal)value : 0);
                            outrec_.IsPrint = result != 0 ? true : false;
                        }
                        break;
                    // 氏名１、２
                    case "KSYAIN_D_2_C14":
                        // Text is replaced by the array that HoteiUtility.mbStrSplit returns for
                        // the name with a length argument of 16.
                        outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 16);
                        break;
                    // 年分
                    case "X_NENBUN":
                        {
                            // Only an exact "1" is replaced; every other value prints unchanged.
                            if (outrec_.Text[0] == "1")
                            {
                                outrec_.Text[0] = "元";
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// 頁計の印刷条件から合計条件を返す。
            /// </summary>
            private string GetSumFilter(OutRecClass outrec_)
            {
                // Grand totals get the base filter alone, so they cover every row the constructor
                // selected; an empty base filter means the whole table.
                string result = _KOBETU1Filter;
                if (outrec_.Jyoken.個別判定要素.IndexOf("頁計") != -1)
                {
                    // Cache hit only when exactly CurPageNo filters exist, which holds when pages
                    // are requested in order 1, 2, 3; later fields on page 2 reuse the entry built
                    // by its first call.
                    if (_pageSumFilter.Count == this.CurPageNo)
                    {
                        return _pageSumFilter[this.CurPageNo - 1];
                    }

                    List<string> filteringValues = new List<string>();
                    // Page rows by index: page 2 takes indices 8 to 15. The loop stops at the end
                    // of DataRows[0], so with 20 rows page 3 takes 16 to 19.
                    for (int i = (this.CurPageNo * _row1) - _row1; i < this.CurPageNo * _row1; i++)
                    {
                        if (this.DataRows[0].Length <= i) break;
                        filteringValues.Add(this.DataRows[0][i]["C1"].ToString());
                    }
                    // A page with no rows keeps the base filter rather than building an empty IN
                    // list.
                    if (filteringValues.Count > 0)
                    {
                        // With the confirmed-rows filter, the result reads (C154 <> 0 OR C160 <>
                        // 0) AND C1 IN (17, 18).
                        if (result != "") result += " AND ";
                        result += string.Format("C1 IN ({0})", String.Join(", ", filteringValues.ToArray()));
                    }
                    // Appended on the first build for a page, so its position matches CurPageNo -
                    // 1 only under in-order paging.
                    _pageSumFilter.Add(result);
                }

                return result;
            }
        }
    }
}
