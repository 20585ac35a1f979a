/*
 * Prints a form listing employees ten rows per page, using KSYAIN1, KOBETU5 and KOBETU2 rows. The
 * DrawNENNTU constructor clears the dataset's relations, loads sorted KOBETU5 and KOBETU2 rows
 * into DataRows slots 1 and 2, and selects KSYAIN1 into slot 0. When the print-target option is 1,
 * it narrows all three to employees with a nonzero KOBETU5 C1005. After setting MaxPageNo it
 * registers JyokenPrint. The base class calls that method for each field with recno_, and it hides
 * or rewrites values from the rows at that position.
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
using System.Drawing;
using System.Management;

namespace Hand.Fendevio.Hotei37
{
    class PrintNENNTU : PrintClass
    {
        public PrintNENNTU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Unlike PrintNENNRN, the drawing object receives the same id_ the print object was
            // created with.
            this.drawClasses.Add(new DrawNENNTU(id_, "HoteiPrn37.dll", dm_));
        }

        /// <summary>
        /// 年末調整に係る源泉徴収税額の納付届出書書類の印刷実装
        /// </summary>
        private class DrawNENNTU : DrawClass
        {
            /// <summary>
            /// Rows per page. For example, 23 records give (23 + 9) / 10 = 3 pages.
            /// </summary>
            private static readonly int _row1 = 10;
            #region Member Variable

            /// <summary>
            /// KSYAIN1 filter of the form "C1 IN (…)" listing the selected VIEWIDX values. It is
            /// used only while the constructor selects slot 0.
            /// </summary>
            private string _syainFilter = "";

            #endregion

            #region Initializer

            public DrawNENNTU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //リレーションの重複チェック制約のあるテーブルがあるので、リレーションをクリア
                dm_.T.Relations.Clear();

                // Slot layout: 0 KSYAIN1, 1 KOBETU5, 2 KOBETU2.
                this.DataRows = new DataRow[3][];
                this.DataRows[1] = HoteiUtility.GetSortKOBETU(dm_, "5");
                this.DataRows[2] = HoteiUtility.GetSortKOBETU(dm_, "2");

                #region 対象者

                // Narrowing uses C1005 alone, so employees are kept only when their KOBETU5 C1005
                // is nonzero.
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1)
                {
                    DataRow[] r = dm_.T.Tables["KOBETU5"].Select("C1005 <> 0", "VIEWIDX");

                    int len = r.Length;
                    if (dm_ != null && len > 0)
                    {
                        // Ceiling division; with no matching rows MaxPageNo is left as the base
                        // class set it.
                        this.MaxPageNo = (len + (_row1 - 1)) / _row1;
                    }

                    if (r.Length != 0)
                    {
                        List<string> viewidxList = new List<string>();
                        foreach (DB.KOBETU5Row row in r)
                        {
                            viewidxList.Add(row.VIEWIDX.ToString());
                        }

                        this._syainFilter = "C1 IN (" + string.Join(",", viewidxList.ToArray()) + ")";

                        for (int i = 1; i <= 2; i++)
                        {
                            List<DataRow> l = new List<DataRow>(this.DataRows[i]);
                            for (int j = 0; j < l.Count; j++)
                            {
                                // Rows whose VIEWIDX is not in the list are removed, and j is
                                // stepped back so the row that shifts into position j is not
                                // skipped.
                                if (!viewidxList.Contains(l[j]["VIEWIDX"].ToString()))
                                {
                                    l.RemoveAt(j);
                                    j--;
                                }
                            }
                            this.DataRows[i] = l.ToArray();
                        }
                        this.DataRows[0] = dm_.T.Tables["KSYAIN1"].Select(this._syainFilter, "VIEWIDX");
                    }
                    else
                    {
                        // Empty typed arrays make every position fall outside the arrays, so r5
                        // and r2 are null for each row in JyokenPrint.
                        this.DataRows[0] = new DB.KSYAIN1Row[] { };
                        this.DataRows[1] = new DB.KOBETU5Row[] { };
                        this.DataRows[2] = new DB.KOBETU2Row[] { };
                    }
                }
                else
                {
                    // Unfiltered path: page count from all KOBETU5 rows and every KSYAIN1 row,
                    // sorted by VIEWIDX.
                    int recordCount = dm_.T.Tables["KOBETU5"].Rows.Count;

                    //印刷範囲指定の為、ページ数を加算
                    if (dm_ != null && recordCount > 0)
                    {
                        this.MaxPageNo = (recordCount + (_row1 - 1)) / _row1;
                    }
                    this.DataRows[0] = dm_.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");        
                }
                #endregion

                this.onJudgeJyoken += new judgeJyoken(this.JyokenPrint);
            }

            #endregion

            #region 条件別印刷実装部


            /// <summary>
            /// 条件別の実装
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Rows past the end of an array leave r5 or r2 null, which the cases below treat
                // as "hide".
                DB.KOBETU5Row r5 = null;
                if (recno_ < this.DataRows[1].Length)
                {
                    r5 = this.DataRows[1][recno_] as DB.KOBETU5Row;
                }
                DB.KOBETU2Row r2 = null;
                if (recno_ < this.DataRows[2].Length)
                {
                    r2 = this.DataRows[2][recno_] as DB.KOBETU2Row;
                }

                switch (outrec_.FieldName.ToString())
                {
                    case "X_NENBUN":
                        // The year is hidden on positions without a KSYAIN1 row. IsPrint is
                        // checked first so that a hidden value is not rewritten to "元".
                        if (this.DataRows[0].Length <= recno_)
                        {
                            outrec_.IsPrint = false;
                        }
                        if (outrec_.IsPrint && outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;
                    case "X_TYOSYUGIMUSYANM":
                        if (this.DataRows[0].Length <= recno_)
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C11":
                        // A text of "0" hides this field.
                        if (outrec_.Text[0] == "0")
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSYAIN_D_1_C14"://一連番号
                        // Byte sizes up to 20 get a 3.10 font stretched 1.12. Sizes from 21 to 24
                        // get a 2.5 font stretched 1.24. Longer values keep the layout's font.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.10f);
                            outrec_.Stretch = 1.12f;
                        }
                        else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.5f);
                            outrec_.Stretch = 1.24f;
                        }
                        break;
                    case "KOBETU_D_2_C1005":
                        // Hidden unless a KOBETU5 row exists and its C1051 is 1.
                        if (r5 == null || r5.C1051 != 1)
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KOBETU_D_2_C1006":
                    case "KOBETU_D_2_C1023":
                        if (r5 == null || r5.C1051 != 1)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        // The indexer is checked for DBNull before the typed property is read, so
                        // a missing C1005 counts as 0.
                        decimal r5C1005 = r5["C1005"] != DBNull.Value ? r5.C1005 : 0;
                        // A zero amount is printed only for employees with a positive C1005.
                        if (outrec_.Text[0] == "0")
                        {
                            outrec_.IsPrint = (r5C1005 > 0);
                        }
                        break;
                    case "KOBETU_D_2_C1024":
                        if (r5 == null)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        decimal r5C1005_ = r5["C1005"] != DBNull.Value ? r5.C1005 : 0;
                        decimal r5C1006_ = r5["C1006"] != DBNull.Value ? r5.C1006 : 0;
                        decimal r5C1023_ = r5["C1023"] != DBNull.Value ? r5.C1023 : 0;

                        // Other 個別判定要素 values leave the text as supplied.
                        switch (outrec_.Jyoken.個別判定要素)
                        {
                            case "不足税額":
                                if (r5.C1051 != 1)//乙欄者、丙欄者
                                {
                                    outrec_.IsPrint = false;
                                    break;
                                }
                                // Prints the shortfall C1023 - C1006 when it is positive,
                                // otherwise blank. For example, 100,000 against 90,000 prints
                                // "10,000".
                                outrec_.Text[0] = r5C1023_ - r5C1006_ > 0 ? Math.Abs(r5C1023_ - r5C1006_).ToString("N0") : string.Empty;
                                break;
                            case "還付税額":
                                if (r5.C1051 != 1)//乙欄者、丙欄者
                                {
                                    // Rows with C1051 other than 1 have the box shifted 2.0 left
                                    // and 0.80 up, and print "年調未済" in place of an amount.
                                    outrec_.Range = new RectangleF(new PointF(outrec_.Range.X - 2.0f, outrec_.Range.Y - 0.80f), new SizeF(outrec_.Range.Width, outrec_.Range.Height));
                                    outrec_.Text[0] = "年調未済";
                                }
                                else
                                {
                                    // When C1023 does not exceed C1006, the difference is printed,
                                    // including "0" when they are equal. The check below then
                                    // shows that zero only if C1005 is positive.
                                    outrec_.Text[0] = r5C1023_ - r5C1006_ <= 0 ? Math.Abs(r5C1006_ - r5C1023_).ToString("N0") : string.Empty;
                                }
                                if (outrec_.Text[0] == "0")
                                {
                                    outrec_.IsPrint = (r5C1005_ > 0);
                                }
                                break;
                        }
                        break;
                }
            }

            #endregion
        }
    }
}
