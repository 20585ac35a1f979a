/*
 * Builds a per-employee list of year-end adjustment figures, eight rows per page, by adding one
 * drawing object to the print job. The DrawNENNRN constructor fills DataRows with KSYAIN1 rows and
 * sorted KOBETU1, KOBETU2, KOBETU5 and KOBETU6 rows. When the print-target option is 1, it narrows
 * them to employees whose KOBETU5 C1005 or C1008 is nonzero and keeps that set as DataTable filter
 * strings. It then sets MaxPageNo, precomputes two sums and registers JyokenPrint and Zero as
 * callbacks. The base drawing class calls these per output field with recno_, and they read the
 * same DataRows slots and filter to decide text and visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Log;
using DB = Hand.Fendevio.Hotei37.DB;
using Hand.Fendevio.Hotei37;
using taxlib = Hand.Fendevio.Japaneseceremony;
using System.Windows.Forms;
using System.Data;
using System.Management;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Adds a single DrawNENNRN. That object gets the fixed id from GetDrawID, not the id_ this
    /// print object was created with.
    /// </summary>
    class PrintNENNRN : PrintClass
    {
        public PrintNENNRN(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            this.drawClasses.Add(new DrawNENNRN(this.GetDrawID(), "HoteiPrn37.dll", dm_));
        }

        private string GetDrawID()
        {
            return "NENNRN_2";
        }

        /// <summary>
        /// 印刷内容実装クラス 年末調整関係.令和2年分用
        /// </summary>
        private class DrawNENNRN : DrawClass
        {
            /// <summary>
            /// Rows per page. It drives both the page count and the row range summed for a page
            /// total, e.g. 17 records give (17 + 7) / 8 = 3 pages.
            /// </summary>
            private static readonly int _row1 = 8;
            /// <summary>
            /// Sum of KOBETU5 C1005 and, in the next field, of KOBETU1 C326, both restricted by
            /// _KOBETUFilter and set once at the end of the constructor.
            /// </summary>
            private decimal _sikyukeiGokei;
            private decimal _zensiharaiGokei;
            /// <summary>
            /// DataTable filter expression passed to Compute. An empty string applies no filter, a
            /// VIEWIDX IN list restricts to the narrowed employees, and "false" matches no row.
            /// </summary>
            private string _KOBETUFilter = "";
            /// <summary>
            /// Same employee list as _KOBETUFilter, but matched against column C1 of KSYAIN1.
            /// </summary>
            private string _KSYAIN1Filter = "";
            #region イニシャライザ

            public DrawNENNRN(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Slot layout shared by every method here: 0 KSYAIN1, 1 KOBETU1, 2 KOBETU2, 3
                // KOBETU5, 4 KOBETU6, as the typed empty arrays in the else branch below show.
                this.DataRows = new System.Data.DataRow[5][];
                this.DataRows[1] = HoteiUtility.GetSortKOBETU(dm_, "1");
                this.DataRows[2] = HoteiUtility.GetSortKOBETU(dm_, "2");
                this.DataRows[3] = HoteiUtility.GetSortKOBETU(dm_, "5");
                this.DataRows[4] = HoteiUtility.GetSortKOBETU(dm_, "6");
                #region 対象者
                // Option value 1 prints only employees with a nonzero C1005 or C1008 in KOBETU5.
                // Any other value prints every employee.
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1)
                {
                    DataRow[] r = dm_.T.Tables["KOBETU5"].Select("C1005 <> 0 OR C1008 <> 0", "VIEWIDX");
                    int d = r.Length;
                    if (dm_ != null && d > 0)
                    {
                        // Ceiling division of matching rows by rows per page. With no matching
                        // rows MaxPageNo keeps whatever the base class set.
                        this.MaxPageNo = (d + (_row1 - 1)) / _row1;
                    }

                    if (r.Length != 0)
                    {
                        List<string> viewidxList = new List<string>();
                        foreach (DB.KOBETU5Row row in r)
                        {
                            viewidxList.Add(row.VIEWIDX.ToString());
                        }

                        // Produces expressions such as "VIEWIDX IN (3,7,12)". The values are
                        // unquoted because they come from the numeric VIEWIDX column.
                        this._KOBETUFilter = $"VIEWIDX IN ({string.Join(",", viewidxList.ToArray())})";
                        this._KSYAIN1Filter = $"C1 IN ({string.Join(",", viewidxList.ToArray())})";

                        // Filters slots 1 to 4 by VIEWIDX. Slot 0 is selected separately from
                        // KSYAIN1 through C1.
                        for (int i = 1; i <= 4; i++)
                        {
                            List<DataRow> l = new List<DataRow>(this.DataRows[i]);
                            for (int j = 0; j < l.Count; j++)
                            {
                                if (!viewidxList.Contains(l[j]["VIEWIDX"].ToString()))
                                {
                                    // After RemoveAt the next row shifts into position j, so j is
                                    // stepped back to examine it. The remaining rows keep the
                                    // order GetSortKOBETU returned.
                                    l.RemoveAt(j);
                                    j--;
                                }

                            }
                            this.DataRows[i] = l.ToArray();
                        }
                        this.DataRows[0] = dm_.T.Tables["KSYAIN1"].Select(this._KSYAIN1Filter, "VIEWIDX");
                    }
                    else
                    {
                        // With nobody selected, the "false" filter makes both Compute sums at the
                        // end come back as DBNull and become 0. Empty arrays make every bounds
                        // check in JyokenPrint fail.
                        this._KOBETUFilter = "false";
                        this.DataRows[0] = new DB.KSYAIN1Row[] { };
                        this.DataRows[1] = new DB.KOBETU1Row[] { };
                        this.DataRows[2] = new DB.KOBETU2Row[] { };
                        this.DataRows[3] = new DB.KOBETU5Row[] { };
                        this.DataRows[4] = new DB.KOBETU6Row[] { };
                    }
                }
                else
                {
                    // Unfiltered path: every KOBETU5 row counts toward pages, and slots 1 to 4
                    // stay exactly as GetSortKOBETU returned them.
                    int recordCount = dm_.T.Tables["KOBETU5"].Rows.Count;

                    //印刷範囲指定の為、ページ数を加算
                    if (dm_ != null && recordCount > 0)
                    {
                        this.MaxPageNo = (recordCount + (_row1 - 1)) / _row1;
                    }
                    this.DataRows[0] = dm_.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");
                } 
                #endregion
                // The callbacks are attached only after DataRows and the filter are final, because
                // both read them.
                this.onJudgeJyoken += new judgeJyoken(this.JyokenPrint);
                this.onJyokenZero += new JyokenZero(this.Zero);

                object o;
                // Compute returns DBNull when no row matches, which is mapped to 0 before the
                // decimal cast.
                o = dm_.T.Tables["KOBETU5"].Compute("Sum(C1005)", _KOBETUFilter);
                this._sikyukeiGokei = o != DBNull.Value ? (decimal)o : 0;
                o = dm_.T.Tables["KOBETU1"].Compute("Sum(C326)", _KOBETUFilter);
                this._zensiharaiGokei = o != DBNull.Value ? (decimal)o : 0;
            }

            #endregion

            /// <summary>
            /// True only when a KOBETU5 row exists at recno_ and its C1051 equals 1. Any exception
            /// raised while casting or reading the row also yields false.
            /// </summary>
            private bool GetIsNenmatu(int recno_)
            {
                try
                {
                    if (this.DataRows[3].Length > recno_ && ((DB.KOBETU5Row)this.DataRows[3][recno_]).C1051 == 1)
                    {
                        return true;
                    }
                }
                catch { }
                return false;
            }

            #region 条件別印刷実装部

            /// <summary>
            /// 個別判定要素 picks the mode. Containing "頁計" sums the current page, containing "合計" sums
            /// all filtered rows, and anything else leaves per-row handling to the switch below.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                string kojinhanteiyoso = outrec_.Jyoken.個別判定要素;
                decimal value = 0;

                // r2 and r5 stay null when recno_ is past the end of their array, so later cases
                // can test for null instead of repeating bounds checks.
                DB.KOBETU2Row r2 = null;
                if (this.DataRows[2].Length > recno_)
                {
                    r2 = this.DataRows[2][recno_] as DB.KOBETU2Row;
                }
                DB.KOBETU5Row r5 = null;
                if (this.DataRows[3].Length > recno_)
                {
                    r5 = this.DataRows[3][recno_] as DB.KOBETU5Row;
                }

                if (kojinhanteiyoso.IndexOf("頁計") != -1)
                {
                    // 要素１ "2" sums from KOBETU1 (slot 1); any other value sums from KOBETU5 (slot
                    // 3).
                    int dataidx = (outrec_.FieldName.要素１ == "2") ? 1 : 3;
                    // Absolute row range of the current page, e.g. page 2 covers rows 8 to 15.
                    for (int i = (this.CurPageNo - 1) * _row1; i < this.CurPageNo * _row1; i++)
                    {
                        // Stops the last, partly filled page from indexing past the end.
                        if (this.DataRows[dataidx].Length > i)
                        {
                            if (kojinhanteiyoso.IndexOf("超過") != -1)
                            {
                                // GetIsNenmatu always checks slot 3 at the same index, even when
                                // dataidx is 1. For example, C1006 120,000 and C1023 100,000 add
                                // 20,000.
                                if ((decimal)this.DataRows[dataidx][i]["C1006"] > (decimal)this.DataRows[dataidx][i]["C1023"]
                                    && this.GetIsNenmatu(i))
                                {
                                    value += (decimal)this.DataRows[dataidx][i]["C1006"] - (decimal)this.DataRows[dataidx][i]["C1023"];//超過税額
                                }
                            }
                            else if (kojinhanteiyoso.IndexOf("不足") != -1)
                            {
                                // Mirror of the excess case. For example, C1006 90,000 and C1023
                                // 100,000 add 10,000.
                                if ((decimal)this.DataRows[dataidx][i]["C1006"] < (decimal)this.DataRows[dataidx][i]["C1023"]
                                    && this.GetIsNenmatu(i))
                                {
                                    value += (decimal)this.DataRows[dataidx][i]["C1023"] - (decimal)this.DataRows[dataidx][i]["C1006"];//不足税額
                                }
                            }
                            else if (outrec_.FieldName.ToString() == "KOBETU_D_4_C1008")
                            {
                                //年調納付税額の場合
                                value += (decimal)this.DataRows[dataidx][i]["C1008"] + (decimal)this.DataRows[dataidx][i]["C1010"];
                            }
                            else
                            {
                                // 要素３ is parsed as an integer to name the column, so "0326" reads
                                // C326. A non-numeric value throws FormatException.
                                value += (decimal)this.DataRows[dataidx][i][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３))];
                            }
                        }
                    }
                    // Only the magnitude goes into the text; the sign travels in IsMinus, and a
                    // zero sum is not printed.
                    outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(value));
                    outrec_.IsMinus = (value < 0);
                    outrec_.IsPrint = (value != 0);
                }
                else if (kojinhanteiyoso.IndexOf("合計") != -1)
                {
                    // Grand totals of excess and shortfall always scan slot 3, whatever 要素１ says.
                    // Rows where C1006 equals C1023 pass the test but add 0.
                    if (kojinhanteiyoso.IndexOf("超過") != -1)
                    {
                        value = 0;
                        for (int i = 0; i < this.DataRows[3].Length; i++)
                        {
                            if (this.GetIsNenmatu(i)
                                && (decimal)this.DataRows[3][i]["C1006"] >= (decimal)this.DataRows[3][i]["C1023"])
                            {
                                value += (decimal)this.DataRows[3][i]["C1006"] - (decimal)this.DataRows[3][i]["C1023"];//超過税額
                            }
                        }
                    }
                    else if (kojinhanteiyoso.IndexOf("不足") != -1)
                    {
                        value = 0;
                        for (int i = 0; i < this.DataRows[3].Length; i++)
                        {
                            if (this.GetIsNenmatu(i)
                                && (decimal)this.DataRows[3][i]["C1006"] <= (decimal)this.DataRows[3][i]["C1023"])
                            {
                                value += (decimal)this.DataRows[3][i]["C1023"] - (decimal)this.DataRows[3][i]["C1006"];//不足税額
                            }
                        }
                    }
                    else if (outrec_.FieldName.ToString() == "KOBETU_D_4_C1008")
                    {
                        // Both aggregates run over the same filtered KOBETU5 rows, matching the
                        // per-row C1008 + C1010 figure.
                        object o = dm_.T.Tables["KOBETU5"].Compute("Sum(C1008) + Sum(C1010)", _KOBETUFilter);
                        value = o != DBNull.Value ? (decimal)o : 0;
                    }
                    else
                    {
                        string select = string.Format("Sum(C{0})", int.Parse(outrec_.FieldName.要素３));
                        // The table choice mirrors dataidx above: 要素１ "2" means KOBETU1, otherwise
                        // KOBETU5.
                        object o = dm_.T.Tables[outrec_.FieldName.要素１ == "2" ? "KOBETU1" : "KOBETU5"].Compute(select, _KOBETUFilter);
                        value = o != DBNull.Value ? (decimal)o : 0;
                    }

                    outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(value));
                    outrec_.IsMinus = (value < 0);
                    // Grand totals appear only on the last page. Because MaxPageNo is set only
                    // when rows exist, this depends on the page count computed in the constructor.
                    outrec_.IsPrint = (this.CurPageNo == this.MaxPageNo && value != 0);
                }

                // Runs after the total logic, so each case can overwrite the Text or IsPrint set
                // above. Most per-row cases therefore return early when a total mode is active.
                switch (outrec_.FieldName.ToString())
                {
                    case "X_NENBUN":
                        // A year value of "1" is printed as "元".
                        if (outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;
                    case "PRINT_PageNo":
                        outrec_.Text[0] = this.CurPageNo.ToString();
                        break;
                    case "KOBETU_D_3_C401":
                        if (recno_ >= this.DataRows[2].Length)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        // C401 codes 0 to 3 map to fixed labels. Any other value leaves the text
                        // as supplied.
                        switch (this.DataRows[2][recno_]["C401"].ToString())
                        {
                            case "0": outrec_.Text[0] = "甲欄"; break;
                            case "1": outrec_.Text[0] = "甲欄(年調なし)"; break;
                            case "2": outrec_.Text[0] = "乙欄"; break;
                            case "3": outrec_.Text[0] = "丙欄"; break;
                        }
                        break;
                    case "KOBETU_D_3_C1925":
                        // Printed only when the X_NENBUN value is 7 or less and the employee's
                        // KOBETU2 C1925 is 1. Otherwise the field is hidden.
                        if (this.DataManager["X_NENBUN"].I <= 7 && r2 != null && r2.C1925 == 1)
                        {
                            outrec_.Text[0] = "《改正前適用》";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KOBETU_D_4_C1008":
                        if (recno_ >= this.DataRows[3].Length)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        // Per-row mode only: prints C1008 + C1010 with thousands separators, e.g.
                        // 30,000 + 1,500 gives "31,500", and hides a zero result.
                        if (kojinhanteiyoso == "")
                        {
                            decimal hakkoukagaku = (decimal)this.DataRows[3][recno_]["C1008"] + (decimal)this.DataRows[3][recno_]["C1010"];
                            outrec_.Text[0] = hakkoukagaku.ToString("N0");
                            outrec_.IsPrint = hakkoukagaku != 0;
                        }
                        break;
                    case "KOBETU_D_4_C1048"://年末調整の過不足税額
                    case "KOBETU_D_4_C1017"://月別で徴収の源泉徴収税額
                    case "KOBETU_D_4_C1018"://月別で納付の源泉徴収税額
                    case "KOBETU_D_4_C1023"://年調年税額
                    case "KOBETU_D_4_C1006"://年調年税額
                    case "KOBETU_D_4_C1007"://年税額調整額
                        // Totals were already decided above. A grand-total field on any
                        // page skips the per-row checks.
                        if (kojinhanteiyoso.IndexOf("頁計") != -1 ||
                            kojinhanteiyoso.IndexOf("合計") != -1) break;

                        if (recno_ >= this.DataRows[3].Length)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        // A nonzero value keeps its earlier visibility. A zero is printed only
                        // when C1051 is 1 and C1005 is positive, so zeros appear only for
                        // employees that C1051 marks.
                        if ((decimal)this.DataRows[3][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３))] == 0)
                        {
                            outrec_.IsPrint = ((byte)this.DataRows[3][recno_]["C1051"] == 1 && (decimal)this.DataRows[3][recno_]["C1005"] > 0);
                        }
                        break;
                    case "KOBETU_D_4_C1002"://年調超過額
                    case "KOBETU_D_4_C1004"://年調不足額
                        if (kojinhanteiyoso.IndexOf("頁計") != -1 ||
                            kojinhanteiyoso.IndexOf("合計") != -1) break;

                        if (r5 == null)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        // A zero C1002 is printed only when C1051 is 1 and C1001 is nonzero. The
                        // C1004 branch applies the same rule with C1003.
                        if (outrec_.FieldName.ToString() == "KOBETU_D_4_C1002" && r5.C1002 == 0)
                        {
                            outrec_.IsPrint = (r5.C1051 == 1 && r5.C1001 != 0);
                        }
                        else if (outrec_.FieldName.ToString() == "KOBETU_D_4_C1004" && r5.C1004 == 0)
                        {
                            outrec_.IsPrint = (r5.C1051 == 1 && r5.C1003 != 0);
                        }
                        break;
                    case "KOBETU_D_4_C1047"://滞納金
                        // Any mode value skips the row check. Visibility for this field is taken
                        // from the row's C1007, not from the printed column.
                        if (!string.IsNullOrEmpty(kojinhanteiyoso))
                        {
                            break;
                        }
                        if (recno_ >= this.DataRows[3].Length)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        outrec_.IsPrint = ((decimal)this.DataRows[3][recno_]["C1007"] != 0);
                        break;
                    case "KOBETU_D_4_C1024"://差引年調年税額
                        if (r5 == null)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        // The mode must equal "超過" or "不足" exactly here, unlike the substring
                        // tests above. With C1006 90,000, C1023 100,000 and "不足", the text becomes
                        // "10,000". Any other mode value keeps the existing text.
                        if (r5.C1051 == 1           //年調特別徴収をする
                             || kojinhanteiyoso.IndexOf("頁計") != -1 || kojinhanteiyoso.IndexOf("合計") != -1)//頁or合計毎
                        {
                            string printStr = string.Format(outrec_.OutFormat.FormatString, Math.Abs(r5.C1006 - r5.C1023));

                            if (kojinhanteiyoso == "超過")//個別判定方法指定
                            {
                                outrec_.Text[0] = (r5.C1006 > r5.C1023) ? printStr : "";
                            }
                            else if (kojinhanteiyoso == "不足")
                            {
                                outrec_.Text[0] = (r5.C1006 < r5.C1023) ? printStr : "";
                            }
                        }
                        else
                        {
                            outrec_.Text[0] = "";
                        }
                        // The difference is printed as a magnitude, so the minus marker is always
                        // cleared for this field.
                        outrec_.IsMinus = false;
                        break;
                    case "KOBETU_D_2_C328":
                    case "KOBETU_D_2_C327":
                        if (kojinhanteiyoso.IndexOf("頁計") != -1 ||
                            kojinhanteiyoso.IndexOf("合計") != -1) break;

                        if (recno_ >= this.DataRows[1].Length)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        // KOBETU1 zero values for C327 and C328 are shown only when the same row's
                        // C326 is nonzero.
                        if ((decimal)this.DataRows[1][recno_][string.Format("C{0}", int.Parse(outrec_.FieldName.要素３))] == 0)
                        {
                            outrec_.IsPrint = ((decimal)this.DataRows[1][recno_]["C326"] != 0);
                        }
                        break;
                    #region 一連番号　一覧印刷で16文字以上で改行
                    case "KSYAIN_D_1_C14":
                        // Replaces the single text with the pieces mbStrSplit returns for width
                        // 16, so the value is printed across several lines.
                        outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 16);
                        break;
                        #endregion
                }
            }

            #endregion

            #region ゼロ非表示判定

            /// <summary>
            /// ゼロ非表示指定項目の実装
            /// </summary>
            /// <param name="fieldname_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Every field other than KOBETU_D_4_C1049 gets true. That field gets true only
                // when the row's C1051 is 1.
                bool bret = true;
                DB.KOBETU5Row r5 = this.DataRows[3][recno_] as DB.KOBETU5Row;
                switch (fieldname_.ToString())
                {
                    case "KOBETU_D_4_C1049":
                        bret = (r5.C1051 == 1);
                        break;
                }
                return bret;
            }

            #endregion
        }
    }
}
