/*
 * Builds the data for a paged payment list from the GOTRAN1 table and decides, field by field,
 * what prints on it. The inner drawing class's constructor calls GetPrintTable. That method trims
 * trailing empty rows, optionally filters on C313, and writes the remaining rows into a fresh
 * table. Along the way it adds generated subtotal, unpaid-breakdown and grand-total rows, all
 * numbered in VIEWIDX order through one shared SyouKei accumulator. The constructor then sorts the
 * result by VIEWIDX into DataRows and derives the page count at 22 rows per page. While printing,
 * the Zero and JyokenPrint callbacks read the row for each record number from DataRows.
 */
namespace Hand.Fendevio.Hotei37
{
    using System;
    using System.Data;
    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;

    class PrintGOTRAN : PrintClass
    {
        public PrintGOTRAN(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // The drawing class does all the row building and field decisions; this wrapper only
            // registers it under the same id with the print library name.
            this.drawClasses.Add(new DrawGOTRAN(id_, "HoteiPrn37.dll", dm_));
        }

        /// <summary>
        /// 指定した文字数で折り返すよう変更された帳票の印刷処理
        /// </summary>
        class DrawGOTRAN : DrawClass
        {
            //1ページあたりの表示行数
            private static readonly int _row1 = 22 ;

            #region スタートアップ

            public DrawGOTRAN(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Both callbacks read this.DataRows, which is filled at the end of this
                // constructor, so the table must be built before printing starts.
                this.onJyokenZero += new JyokenZero(Zero);

                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);

                // The returned table already holds the generated subtotal and total rows, so they
                // are counted and paged like ordinary rows.
                DataTable sortTable = GetPrintTable();

                //1ページの表示件数を22件とし、それが何ページに跨るかを計算し代入する。
                int count = PrintUtility.RecordCount(sortTable, "");

                if (this.DataManager != null && count > 0)
                {
                    // Rounds up to whole pages, e.g. 45 rows gives (45 + 21) / 22 = 3 pages and
                    // exactly 44 rows gives 65 / 22 = 2. When count is 0, MaxPageNo keeps whatever
                    // the base class set.
                    this.MaxPageNo = (count + (_row1 - 1)) / _row1;
                }
                // Only one row set is used, and recno_ in the callbacks indexes into DataRows[0].
                this.DataRows = new DataRow[1][];
                // Sorting by VIEWIDX restores the order GetPrintTable assigned, so subtotal lines
                // sit directly after their group.
                this.DataRows[0] = sortTable.Select("", "VIEWIDX");
            }

            #endregion
            #region privateメソッド

            /// <summary>
            /// Returns true for the tax amount and net amount fields only when a row exists for
            /// recno_ and its C309 payment amount is nonzero. Any other field, and any record
            /// number beyond the last row, gives false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                DB.GOTRAN1Row row = null;

                // Record numbers can run past the data on the last page's blank lines, so row
                // stays null there instead of indexing out of range.
                if (recno_ < this.DataRows[0].Length)
                {
                    row = (DB.GOTRAN1Row)this.DataRows[0][recno_];
                }

                switch (fieldname_.ToString())
                {
                    case "GOTRAN_D_1_C310":     //源泉税額
                    case "GOTRAN_D_1_C312":     //差引金額
                        return ((row != null) && (row.C309 != 0));
                }
                return (false);
            }

            /// <summary>
            /// 一定条件下での印刷個別処理
            /// </summary>
            /// <param name="outrec_">印刷制御の実体</param>
            /// <param name="dm_">DataManagerクラスのインスタンス</param>
            /// <param name="recno_">印刷レコードの行数(0オリジン)</param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Same guarded lookup as in Zero: row is null for record numbers past the last
                // data row, and each case below treats null as do not print.
                DB.GOTRAN1Row row = null;

                if (recno_ < this.DataRows[0].Length)
                {
                    row = (DB.GOTRAN1Row)this.DataRows[0][recno_];
                }

                switch (outrec_.FieldName.ToString())
                {
                    // 支払年改元を考慮して帳票設定元号を表示する。
                    case "X_NENBUN":
                        // A year value of 1 is printed as the era's first-year character instead
                        // of the digit.
                        if (outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;
                    case "PRINT_PageNo":
                        outrec_.Text[0] = this.CurPageNo.ToString();
                        break;

                    // Maps the two unpaid markers in C311 to bracketed labels; any other value
                    // prints as an empty string rather than the raw column text.
                    case "GOTRAN_D_1_C311":
                        if (row == null)
                        {
                            outrec_.IsPrint = false;
                        }
                        else if (row.C311 == "当年未払")
                        {
                            outrec_.Text[0] = "(当年未払)";
                        }
                        else if (row.C311 == "前年未払")
                        {
                            outrec_.Text[0] = "(前年未払)";
                        }
                        else
                        {
                            outrec_.Text[0] = "";
                        }
                        break;

                    // Prints the C313 field only when its value is exactly 1; 0 or any other
                    // number hides it.
                    case "GOTRAN_D_1_C313":
                        if ( row == null )
                        {
                            outrec_.IsPrint = false;
                        }
                        else
                        {
                            outrec_.IsPrint = (row.C313 == 1);
                        }
                        break;

                    // Fields that are not named above are handled by their condition element. A
                    // field matching neither element keeps the IsPrint value it arrived with.
                    default:
                        // 「支払金額括弧」及び「源泉税額括弧」判定時、前年・当年未払対応処理を行います。
                        if (outrec_.Jyoken.個別判定要素 == "支払金額括弧"
                            || outrec_.Jyoken.個別判定要素 == "源泉税額括弧")
                        {
                            // Shows the brackets only on unpaid breakdown lines, recognised by C1
                            // being 0 and C303 containing one of the labels SetSyoukeiMibarai and
                            // SetGoukeiMibarai write. Changing those label texts would stop the
                            // brackets from appearing. The null check comes first so C303 is never
                            // read on blank lines.
                            outrec_.IsPrint = (row != null) &&
                                (row.C1 == 0) &&
                                (row.C303.IndexOf("（うち前年未払）") != -1 || row.C303.IndexOf("（うち当年未払）") != -1);
                        }

                        // 「支払月日中点」判定時、小計行及び空行は印刷しない処理を行います。
                        if (outrec_.Jyoken.個別判定要素 == "支払月日中点")
                        {
                            // Generated subtotal and total rows are recognised by C1 being 0 with
                            // text in C303, and get no date separator.
                            if (row == null || (row.C1 == 0 && row.C303 != ""))
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                // On a detail row the separator prints only if at least one listed
                                // column has content, so an all-blank detail line stays blank.
                                outrec_.IsPrint = (row.C301 != 0 || row.C302 != 0 || row.C303 != "" || row.C304 != "" || row.C305 != "" || row.C307 != "" || row.C308 != "" || row.C309 != 0 || row.C310 != 0 || row.C311 != "");
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// 印刷ページ分割処理(順序指定子付)
            /// </summary>
            /// <returns>印刷処理を行うデータテーブル</returns>
            private DataTable GetPrintTable()
            {
                //印刷対象のテーブルをコピーする。
                DataTable printTable = this.DataManager.T.Tables["GOTRAN1"].Copy();

                //出力用のデータテーブルを作成する。
                DataTable table = this.DataManager.T.Tables["GOTRAN1"].Copy();

                // The second copy is emptied so it keeps the GOTRAN1 schema but receives only the
                // rows written by SetMeisai and the subtotal and total methods.
                table.Rows.Clear();

                //印刷設定値のチェック条件へのセット
                SyouKei syouKei = new SyouKei();
                // Subtotals are on only when this setting equals 1; any other value turns them
                // off.
                syouKei.IsSyoukei = (this.DataManager["GOTRAN_T_1_1_5"].I == 1);
                // Setting value 0 groups by month; any other value groups by recipient.
                syouKei.SyoukeiType = (SubTotal)(this.DataManager["GOTRAN_T_1_1_4"].I == 0 ? 0 : 1);
                // Month grouping compares C301; recipient grouping compares C303, the same column
                // SetMeisai blanks on repeated lines.
                syouKei.KeyColumn = syouKei.SyoukeiType == SubTotal.月 ? "C301" : "C303";
                // Enables the unpaid breakdown lines under subtotals and the grand total.
                syouKei.IsMibarai = (this.DataManager["GOTRAN_T_1_1_9"].I == 1);

                DataRow[] rows;

                //印刷順序指定子付でテーブルから対象行を取り出す
                rows = printTable.Select("", "VIEWIDX");

                //後方から行削除
                for (int i = rows.Length - 1; i >= 0; i--)
                {
                    // Deletes empty rows only from the end and stops at the first row that is not
                    // empty, so empty rows between data rows are kept.
                    if (!Table_GOTRAN_0.IsGOTRANEmptyRow(rows[i], this.DataManager, true))
                    {
                        break;
                    }
                    printTable.Rows.Remove(rows[i]);
                }

                //支払ごと一覧の印刷設定による抽出条件の判定
                string select = Hand.Fendevio.Lambda.ConfigManager
                    .GetInstance()
                    .Setting
                    .HoteiSetting
                    .PrintOption
                    .ShiharaigotoIchiran == 1 ? "C313 = 0" : "";
                // With the list setting at 1 only rows whose C313 is 0 take part; otherwise all
                // remaining rows do. Rows are reselected because trailing ones were just removed.
                rows = printTable.Select(select, "VIEWIDX");

                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow rowData = rows[i];
                    if (syouKei.IsSyoukei)
                    {
                        // ViewIDX is still 1 only before any row has been written, so this branch
                        // runs once, for the first row, and opens the first group with its key.
                        if (syouKei.ViewIDX == 1)
                        {
                            syouKei.Key = rowData[syouKei.KeyColumn].ToString();
                            syouKei.ShiharaiKei = 0;
                            syouKei.GensenKei = 0;
                            syouKei.SashihikiKei = 0;
                            SetMeisai(table, rowData, syouKei, true);
                            // A single input row must also close its group, otherwise no subtotal
                            // would be written.
                            if (i == rows.Length - 1)
                            {
                                SetSyoukei(table, rowData, syouKei);
                                SetSyoukeiMibarai(table, rowData, syouKei);
                            }
                        }
                        else if (syouKei.Key == rowData[syouKei.KeyColumn].ToString())
                        {
                            if ((table.Rows.Count + 1) % _row1 == 1)
                            {
                                SetMeisai(table, rowData, syouKei, true);
                            }
                            else
                            {
                                SetMeisai(table, rowData, syouKei, false);
                            }
                            if (i == rows.Length - 1)
                            {
                                SetSyoukei(table, rowData, syouKei);
                                SetSyoukeiMibarai(table, rowData, syouKei);
                            }
                        }
                        else
                        {
                            // The key changed, so the previous group is closed first. SetSyoukei
                            // also switches Key to this row's value and zeroes the group sums.
                            // Calling SetMeisai afterwards is what puts this row's amounts into
                            // the new group rather than the old subtotal.
                            SetSyoukei(table, rowData, syouKei);
                            SetSyoukeiMibarai(table, rowData, syouKei);
                            SetMeisai(table, rowData, syouKei, true);
                            // The last row always closes its group, whether it continues the
                            // current key or starts a new one.
                            if (i == rows.Length - 1)
                            {
                                SetSyoukei(table, rowData, syouKei);
                                SetSyoukeiMibarai(table, rowData, syouKei);
                            }
                        }
                    }
                    else
                    {
                        SetMeisai(table, rowData, syouKei, true);
                    }
                }

                // Runs even when no rows were selected, so the table always ends with at least a
                // 合計 row, with zero amounts in that case.
                SetGoukei(table, syouKei);
                SetGoukeiMibarai(table, syouKei);

                return table;
            }

            /// <summary>
            /// Appends one detail row as a copy of inputRow_ with the next VIEWIDX, then adds its
            /// C309, C310 and C312 amounts to both the group sums and the grand sums. Rows marked
            /// as unpaid in C311 also go into the matching unpaid sums and raise that category's
            /// flags. isName_ false blanks the recipient name only in recipient grouping.
            /// </summary>
            private void SetMeisai(DataTable table_, DataRow inputRow_, SyouKei syouKei_,bool isName_)
            {
                DataRow row = table_.NewRow();

                // Every column, including the original VIEWIDX, is copied, and VIEWIDX is then
                // overwritten so the output order follows the generated sequence.
                row.ItemArray = inputRow_.ItemArray;
                row["VIEWIDX"] = syouKei_.ViewIDX;

                if (!isName_ && syouKei_.SyoukeiType == SubTotal.受給者)
                {
                    row["C303"] = "";
                }

                table_.Rows.Add(row);

                // Incremented only after the row is added, so ViewIDX always holds the number the
                // next row will get.
                syouKei_.ViewIDX++;

                syouKei_.ShiharaiKei += (decimal)inputRow_["C309"];
                syouKei_.GensenKei += (decimal)inputRow_["C310"];
                syouKei_.SashihikiKei += (decimal)inputRow_["C312"];

                syouKei_.ShiharaiGokei += (decimal)inputRow_["C309"];
                syouKei_.GensenGokei += (decimal)inputRow_["C310"];
                syouKei_.SashihikiGokei += (decimal)inputRow_["C312"];

                // Checked on the copied row, which still carries the input's C311, so exactly one
                // of the two unpaid buckets, or neither, receives the amounts.
                if (row["C311"].ToString() == "前年未払")
                {
                    syouKei_.IsKeiZenMibarai = true;
                    syouKei_.IsGokeiZenMibarai = true;

                    syouKei_.ShiharaiKeiZenMibarai += (decimal)inputRow_["C309"];
                    syouKei_.GensenKeiZenMibarai += (decimal)inputRow_["C310"];
                    syouKei_.SashihikiKeiZenMibarai += (decimal)inputRow_["C312"];

                    syouKei_.ShiharaiGokeiZenMibarai += (decimal)inputRow_["C309"];
                    syouKei_.GensenGokeiZenMibarai += (decimal)inputRow_["C310"];
                    syouKei_.SashihikiGokeiZenMibarai += (decimal)inputRow_["C312"];
                }
                else if (row["C311"].ToString() == "当年未払")
                {
                    syouKei_.IsKeiTouMibarai = true;
                    syouKei_.IsGokeiTouMibarai = true;

                    syouKei_.ShiharaiKeiTouMibarai += (decimal)inputRow_["C309"];
                    syouKei_.GensenKeiTouMibarai += (decimal)inputRow_["C310"];
                    syouKei_.SashihikiKeiTouMibarai += (decimal)inputRow_["C312"];

                    syouKei_.ShiharaiGokeiTouMibarai += (decimal)inputRow_["C309"];
                    syouKei_.GensenGokeiTouMibarai += (decimal)inputRow_["C310"];
                    syouKei_.SashihikiGokeiTouMibarai += (decimal)inputRow_["C312"];
                }
            }

            /// <summary>
            /// Writes one subtotal row with the current group sums. It then starts the next group
            /// by taking inputRow_'s key and zeroing the three group sums; the unpaid group sums
            /// are left for SetSyoukeiMibarai to clear.
            /// </summary>
            private void SetSyoukei(DataTable table_, DataRow inputRow_, SyouKei syouKei_)
            {
                DataRow row = table_.NewRow();
                row.BeginEdit();

                row["VIEWIDX"] = syouKei_.ViewIDX;

                row["C303"] = syouKei_.SyoukeiType == SubTotal.受給者 ? "小計" :
                             syouKei_.Key == "0" ? "　支払月未設定 計" : "　" + syouKei_.Key + "月計";

                row["C309"] = syouKei_.ShiharaiKei;
                row["C310"] = syouKei_.GensenKei;
                row["C312"] = syouKei_.SashihikiKei;

                row.EndEdit();
                table_.Rows.Add(row);

                //小計行を足したのでビューインデックス＋１
                syouKei_.ViewIDX++;

                // On the final subtotal this is the same row's key; it matters only when the loop
                // goes on to a new group.
                syouKei_.Key = inputRow_[syouKei_.KeyColumn].ToString();

                syouKei_.ShiharaiKei = 0;
                syouKei_.GensenKei = 0;
                syouKei_.SashihikiKei = 0;
            }

            /// <summary>
            /// Adds up to two lines after a subtotal, previous-year unpaid first and then
            /// current-year unpaid. Each line appears only if a row of that kind fell into the
            /// group. Each written line clears its sums and flag so the next group starts from
            /// zero. With the unpaid setting off nothing is written or reset here.
            /// </summary>
            private void SetSyoukeiMibarai(DataTable table_, DataRow inputRow_, SyouKei syouKei_)
            {
                if (syouKei_.IsMibarai && syouKei_.IsSyoukei)
                {
                    if (syouKei_.IsKeiZenMibarai)
                    {
                        DataRow row = table_.NewRow();
                        row.BeginEdit();

                        row["VIEWIDX"] = syouKei_.ViewIDX;

                        // Month grouping indents one full-width space deeper than recipient
                        // grouping. The bracketed part must stay intact for the check in
                        // JyokenPrint.
                        row["C303"] = syouKei_.SyoukeiType == SubTotal.月 ? "　　（うち前年未払）" : "　（うち前年未払）";

                        row["C309"] = syouKei_.ShiharaiKeiZenMibarai;
                        row["C310"] = syouKei_.GensenKeiZenMibarai;
                        row["C312"] = syouKei_.SashihikiKeiZenMibarai;

                        row.EndEdit();
                        table_.Rows.Add(row);

                        //小計行を足したのでビューインデックス＋１
                        syouKei_.ViewIDX++;

                        syouKei_.Key = inputRow_[syouKei_.KeyColumn].ToString();

                        syouKei_.ShiharaiKeiZenMibarai = 0;
                        syouKei_.GensenKeiZenMibarai = 0;
                        syouKei_.SashihikiKeiZenMibarai = 0;
                        syouKei_.IsKeiZenMibarai = false;
                    }

                    if (syouKei_.IsKeiTouMibarai)
                    {
                        DataRow row = table_.NewRow();
                        row.BeginEdit();

                        row["VIEWIDX"] = syouKei_.ViewIDX;

                        row["C303"] = syouKei_.SyoukeiType == SubTotal.月 ? "　　（うち当年未払）" : "　（うち当年未払）";

                        row["C309"] = syouKei_.ShiharaiKeiTouMibarai;
                        row["C310"] = syouKei_.GensenKeiTouMibarai;
                        row["C312"] = syouKei_.SashihikiKeiTouMibarai;

                        row.EndEdit();
                        table_.Rows.Add(row);

                        //小計行を足したのでビューインデックス＋１
                        syouKei_.ViewIDX++;

                        syouKei_.Key = inputRow_[syouKei_.KeyColumn].ToString();

                        syouKei_.ShiharaiKeiTouMibarai = 0;
                        syouKei_.GensenKeiTouMibarai = 0;
                        syouKei_.SashihikiKeiTouMibarai = 0;
                        syouKei_.IsKeiTouMibarai = false;
                    }
                }
            }

            /// <summary>
            /// Writes the 合計 row from the grand sums, which SetMeisai grows for every detail row
            /// and nothing resets.
            /// </summary>
            private void SetGoukei(DataTable table_, SyouKei syouKei_)
            {
                DataRow row = table_.NewRow();
                row.BeginEdit();

                row["VIEWIDX"] = syouKei_.ViewIDX;
                
                row["C303"] = "合計";

                row["C309"] = syouKei_.ShiharaiGokei;
                row["C310"] = syouKei_.GensenGokei;
                row["C312"] = syouKei_.SashihikiGokei;

                row.EndEdit();
                table_.Rows.Add(row);

                //合計行を足したのでビューインデックス＋１
                syouKei_.ViewIDX++;
            }

            /// <summary>
            /// Grand unpaid lines need only the unpaid setting, not subtotals, so they can appear
            /// under 合計 even when subtotals are off. Each line is written only if its category was
            /// seen in any detail row.
            /// </summary>
            private void SetGoukeiMibarai(DataTable table_, SyouKei syouKei_)
            {
                if (syouKei_.IsMibarai)
                {
                    if (syouKei_.IsGokeiZenMibarai)
                    {
                        DataRow row = table_.NewRow();
                        row.BeginEdit();

                        row["VIEWIDX"] = syouKei_.ViewIDX;

                        row["C303"] = syouKei_.SyoukeiType == SubTotal.月 ? "　　（うち前年未払）" : "　（うち前年未払）";

                        row["C309"] = syouKei_.ShiharaiGokeiZenMibarai;
                        row["C310"] = syouKei_.GensenGokeiZenMibarai;
                        row["C312"] = syouKei_.SashihikiGokeiZenMibarai;

                        row.EndEdit();
                        table_.Rows.Add(row);

                        //合計の未払行を足したのでビューインデックス＋１
                        syouKei_.ViewIDX++;
                    }

                    if (syouKei_.IsGokeiTouMibarai)
                    {
                        DataRow row = table_.NewRow();
                        row.BeginEdit();

                        row["VIEWIDX"] = syouKei_.ViewIDX;

                        row["C303"] = syouKei_.SyoukeiType == SubTotal.月 ? "　　（うち当年未払）" : "　（うち当年未払）";

                        row["C309"] = syouKei_.ShiharaiGokeiTouMibarai;
                        row["C310"] = syouKei_.GensenGokeiTouMibarai;
                        row["C312"] = syouKei_.SashihikiGokeiTouMibarai;

                        row.EndEdit();
                        table_.Rows.Add(row);

                        //合計の未払行を足したのでビューインデックス＋１
                        syouKei_.ViewIDX++;
                    }
                }
            }

            #endregion

            #region 内部クラス

            /// <summary>
            /// 小計計算用のクラス
            /// </summary>
            class SyouKei
            {
                /// <summary>
                /// Current group key, compared with each row's KeyColumn value as a string.
                /// </summary>
                private string _key = "";
                /// <summary>
                /// Group sums, zeroed by SetSyoukei at each group change.
                /// </summary>
                private decimal _shiharaiKei = 0;
                private decimal _gensenKei = 0;
                private decimal _sashihikiKei = 0;

                /// <summary>
                /// Grand sums over all detail rows, used only by SetGoukei.
                /// </summary>
                private decimal _shiharaiGokei = 0;
                private decimal _gensenGokei = 0;
                private decimal _sashihikiGokei = 0;

                /// <summary>
                /// Unpaid sums per group; they are reset only when SetSyoukeiMibarai writes their
                /// line.
                /// </summary>
                private decimal _shiharaiKeiZenMibarai = 0;
                private decimal _gensenKeiZenMibarai = 0;
                private decimal _sashihikiKeiZenMibarai = 0;

                /// <summary>
                /// Unpaid grand sums, never reset.
                /// </summary>
                private decimal _shiharaiGokeiZenMibarai = 0;
                private decimal _gensenGokeiZenMibarai = 0;
                private decimal _sashihikiGokeiZenMibarai = 0;

                private decimal _shiharaiKeiTouMibarai = 0;
                private decimal _gensenKeiTouMibarai = 0;
                private decimal _sashihikiKeiTouMibarai = 0;

                private decimal _shiharaiGokeiTouMibarai = 0;
                private decimal _gensenGokeiTouMibarai = 0;
                private decimal _sashihikiGokeiTouMibarai = 0;

                /// <summary>
                /// Starts at 1, which GetPrintTable treats as nothing written yet; each added row
                /// raises it by one.
                /// </summary>
                private int _viewIDX = 1;
                private string _keyColumn = "";
                private bool _isSyoukei = false;
                /// <summary>
                /// Default grouping; GetPrintTable always overwrites it from the setting.
                /// </summary>
                private SubTotal _syoukeiType = SubTotal.月;
                private bool _isMibarai = false;
                /// <summary>
                /// Group flags that decide whether an unpaid subtotal line is written, cleared once
                /// it is.
                /// </summary>
                private bool _isKeiZenMibarai = false;
                private bool _isKeiTouMibarai = false;
                /// <summary>
                /// Grand flags, set by SetMeisai and never cleared.
                /// </summary>
                private bool _isGokeiZenMibarai = false;
                private bool _isGokeiTouMibarai = false;

                public string Key
                {
                    get
                    {
                        return _key;
                    }
                    set
                    {
                        _key = value;
                    }
                }

                public decimal ShiharaiKei
                {
                    get
                    {
                        return _shiharaiKei;
                    }
                    set
                    {
                        _shiharaiKei = value;
                    }
                }

                public decimal GensenKei
                {
                    get
                    {
                        return _gensenKei;
                    }
                    set
                    {
                        _gensenKei = value;
                    }
                }

                public decimal SashihikiKei
                {
                    get
                    {
                        return _sashihikiKei;
                    }
                    set
                    {
                        _sashihikiKei = value;
                    }
                }

                public decimal ShiharaiGokei
                {
                    get
                    {
                        return _shiharaiGokei;
                    }
                    set
                    {
                        _shiharaiGokei = value;
                    }
                }

                public decimal GensenGokei
                {
                    get
                    {
                        return _gensenGokei;
                    }
                    set
                    {
                        _gensenGokei = value;
                    }
                }

                public decimal SashihikiGokei
                {
                    get
                    {
                        return _sashihikiGokei;
                    }
                    set
                    {
                        _sashihikiGokei = value;
                    }
                }

                public decimal ShiharaiKeiZenMibarai
                {
                    get
                    {
                        return _shiharaiKeiZenMibarai;
                    }
                    set
                    {
                        _shiharaiKeiZenMibarai = value;
                    }
                }

                public decimal GensenKeiZenMibarai
                {
                    get
                    {
                        return _gensenKeiZenMibarai;
                    }
                    set
                    {
                        _gensenKeiZenMibarai = value;
                    }
                }

                public decimal SashihikiKeiZenMibarai
                {
                    get
                    {
                        return _sashihikiKeiZenMibarai;
                    }
                    set
                    {
                        _sashihikiKeiZenMibarai = value;
                    }
                }

                public decimal ShiharaiGokeiZenMibarai
                {
                    get
                    {
                        return _shiharaiGokeiZenMibarai;
                    }
                    set
                    {
                        _shiharaiGokeiZenMibarai = value;
                    }
                }

                public decimal GensenGokeiZenMibarai
                {
                    get
                    {
                        return _gensenGokeiZenMibarai;
                    }
                    set
                    {
                        _gensenGokeiZenMibarai = value;
                    }
                }

                public decimal SashihikiGokeiZenMibarai
                {
                    get
                    {
                        return _sashihikiGokeiZenMibarai;
                    }
                    set
                    {
                        _sashihikiGokeiZenMibarai = value;
                    }
                }

                public decimal ShiharaiKeiTouMibarai
                {
                    get
                    {
                        return _shiharaiKeiTouMibarai;
                    }
                    set
                    {
                        _shiharaiKeiTouMibarai = value;
                    }
                }

                public decimal GensenKeiTouMibarai
                {
                    get
                    {
                        return _gensenKeiTouMibarai;
                    }
                    set
                    {
                        _gensenKeiTouMibarai = value;
                    }
                }

                public decimal SashihikiKeiTouMibarai
                {
                    get
                    {
                        return _sashihikiKeiTouMibarai;
                    }
                    set
                    {
                        _sashihikiKeiTouMibarai = value;
                    }
                }

                public decimal ShiharaiGokeiTouMibarai
                {
                    get
                    {
                        return _shiharaiGokeiTouMibarai;
                    }
                    set
                    {
                        _shiharaiGokeiTouMibarai = value;
                    }
                }

                public decimal GensenGokeiTouMibarai
                {
                    get
                    {
                        return _gensenGokeiTouMibarai;
                    }
                    set
                    {
                        _gensenGokeiTouMibarai = value;
                    }
                }

                public decimal SashihikiGokeiTouMibarai
                {
                    get
                    {
                        return _sashihikiGokeiTouMibarai;
                    }
                    set
                    {
                        _sashihikiGokeiTouMibarai = value;
                    }
                }

                public int ViewIDX
                {
                    get
                    {
                        return _viewIDX;
                    }
                    set
                    {
                        _viewIDX = value;
                    }
                }

                public string KeyColumn
                {
                    get
                    {
                        return _keyColumn;
                    }
                    set
                    {
                        _keyColumn = value;
                    }
                }

                public bool IsSyoukei
                {
                    get
                    {
                        return _isSyoukei;
                    }
                    set
                    {
                        _isSyoukei = value;
                    }
                }

                public SubTotal SyoukeiType
                {
                    get
                    {
                        return _syoukeiType;
                    }
                    set
                    {
                        _syoukeiType = value;
                    }
                }

                public bool IsMibarai
                {
                    get
                    {
                        return _isMibarai;
                    }
                    set
                    {
                        _isMibarai = value;
                    }
                }

                public bool IsKeiZenMibarai
                {
                    get
                    {
                        return _isKeiZenMibarai;
                    }
                    set
                    {
                        _isKeiZenMibarai = value;
                    }
                }

                public bool IsKeiTouMibarai
                {
                    get
                    {
                        return _isKeiTouMibarai;
                    }
                    set
                    {
                        _isKeiTouMibarai = value;
                    }
                }

                public bool IsGokeiZenMibarai
                {
                    get
                    {
                        return _isGokeiZenMibarai;
                    }
                    set
                    {
                        _isGokeiZenMibarai = value;
                    }
                }

                public bool IsGokeiTouMibarai
                {
                    get
                    {
                        return _isGokeiTouMibarai;
                    }
                    set
                    {
                        _isGokeiTouMibarai = value;
                    }
                }
            }

            /// <summary>
            /// 小計タイプ
            /// </summary>
            enum SubTotal
            {
                /// <summary>
                /// Chosen when the grouping setting is 0; groups on C301 and labels subtotals by
                /// month.
                /// </summary>
                月 = 0,
                /// <summary>
                /// Chosen for any other setting value; groups on C303 and labels subtotals 小計.
                /// </summary>
                受給者 = 1,
            }

            #endregion
        }
    }
}
