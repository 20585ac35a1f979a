/*
 * Builds the data for a multi-page payment statement form and adjusts its printed fields while it
 * prints. The outer print class registers one nested drawing class. That class's constructor reads
 * DataManager values into three row sets: detail rows for categories that hold any non-zero value,
 * a 13-row-per-page block of group 4 totals, and a 12-row-per-page block of paired values from
 * NHOSYU1. Only the last page's blocks carry real values. The page count, three detail rows per
 * page, is fixed before the total tables are built because they are sized by it. Two handlers
 * hooked at the end of the constructor then rewrite caption and year text during printing, and
 * answer zero checks by reading the same row sets back.
 */
using System;
using System.Linq;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda;
using System.Data;
using System.Drawing;
using Hand.Fendevio.Lambda.DB;

/*
 *    報酬・料金等の支払調書（平成３０年分以降用） - 2019-01-20T23:49:00.0830900+09:00
 * 
 */

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 報酬・料金等の支払調書（平成３０年分以降用）
    /// </summary>
    class PrintNKANRI_1 : PrintClass
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id_">さんしょような紙のID</param>
        /// <param name="dm_">データマネージャー</param>
        public PrintNKANRI_1(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            /* 描画クラスを作る */
            this.drawClasses.Add(new DrawNKANRI_1(id_, "HoteiPrn37.dll", dm_));
        }



        /// <summary>
        /// Drawing class that owns the three DataRows sets and MaxPageNo. Both handlers read these
        /// together with CurPageNo, so they depend on the constructor having filled every set
        /// before any record is printed.
        /// </summary>
        private class DrawNKANRI_1 : DrawClass
        {
            /// <summary>報酬種別（外だし）</summary>
            private string[] _Kubun = new string[12]
                {
                "０１","０２","０３","０４","０５","０６","０７","０８","２１","３１","３２","８１"
                };



            /// <summary>
            /// Fills DataRows in a fixed order. Detail rows come first, then the page count derived
            /// from how many there are, then the two total tables sized by that count. Only after
            /// that are the handlers hooked, since they read all three sets.
            /// </summary>
            public DrawNKANRI_1(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                int i = 0;

                //RowListの削除
                this.DataRows = new System.Data.DataRow[3][];

                //単票データ
                System.Data.DataTable tc = GetPrintTable();
                // Sorting by VIEWIDX keeps categories in _Kubun order. The index is the category
                // number, so skipped categories leave gaps: if only categories 1, 3 and 12 hold
                // values, the rows are 1, 3 and 12.
                this.DataRows[0] = tc.Select("", "VIEWIDX");


                //ページ番号を最大ページ数
                i = (this.DataRows[0].Length == 0) ? 1 : (this.DataRows[0].Length % 3 == 0) ? this.DataRows[0].Length / 3 : (this.DataRows[0].Length / 3) + 1;
                                
                //合計ページ
                System.Data.DataTable tc2 = GetPrintsSumTable_1(i);
                // Both total tables are sized by i, the page count worked out above. It allows
                // three detail rows per page, rounded up, with at least one page: 0 rows give 1, 6
                // rows give 2, and 7 rows give 7 / 3 = 2 plus 1 for the remainder, so 3.
                System.Data.DataTable tc3 = GetPrintsSumTable_2(i);
                // ZeroCheck picks a set by index (要素１ - 1), so the position of each table in
                // DataRows matters. Index 1 holds the C151 to C153 totals and index 2 holds the
                // C162 and C163 pairs.
                this.DataRows[1] = tc2.Select("", "VIEWIDX");
                this.DataRows[2] = tc3.Select("", "VIEWIDX");

                // ZeroCheck compares MaxPageNo with CurPageNo to tell whether it is on the last
                // page.
                this.MaxPageNo = i;

                // JyokenPrint edits the text and layout of output records. Zero answers the zero
                // query for a fixed list of amount fields.
                this.onJudgeJyoken += JyokenPrint;
                this.onJyokenZero += Zero;
            }



            

            /// <summary>
            /// 単票印刷用のデータテーブルを作る
            /// </summary>
            /// <returns></returns>
            private System.Data.DataTable GetPrintTable()
            {
                // Copy takes the NHOSYU1 schema along with its rows, and Clear then empties the
                // copy. The result has the source columns but only the rows built below, and the
                // DataManager's own table is left as it was.
                System.Data.DataTable tc = this.DataManager.T.Tables["NHOSYU1"].Copy();
                tc.Rows.Clear();
                DataRow tr;
                int ti;

                try
                {
                    // Walks the 12 categories in _Kubun. The value ti + 1 is the category number
                    // used as the middle part of every MSYKEI_T key.
                    for (ti = 0; ti < 12; ti++)
                    {
                        // A category gets a row only when DbEnableCheck finds a non-zero value in
                        // slots 1 to 12, so DataRows[0] can hold anywhere from 0 to 12 rows.
                        if (this.DbEnableCheck(ti + 1))
                        {
                            tr = tc.NewRow();
                            tr.BeginEdit();
                            // VIEWIDX stores the category number rather than a running count,
                            // which fixes the sort order used by the constructor.
                            tr["VIEWIDX"] = ti + 1;                                     //表示順
                            // C11 receives the full-width code that JyokenPrint later matches in
                            // its NHOSYU_D_1_C11 cases to choose the caption text.
                            tr["C11"] = _Kubun[ti];                 　　　　　　　　　//区分
                            tr["C12"] = DataManager[string.Format("MSYKEI_T_1_{0}_1", ti+1)].I;
                            tr["C13"] = DataManager[string.Format("MSYKEI_T_2_{0}_1", ti + 1)].C;
                            tr["C14"] = DataManager[string.Format("MSYKEI_T_3_{0}_1", ti + 1)].C;
                            tr["C22"] = DataManager[string.Format("MSYKEI_T_1_{0}_2", ti + 1)].I;
                            tr["C23"] = DataManager[string.Format("MSYKEI_T_2_{0}_2", ti + 1)].C;
                            tr["C24"] = DataManager[string.Format("MSYKEI_T_3_{0}_2", ti + 1)].C;
                            tr["C32"] = DataManager[string.Format("MSYKEI_T_1_{0}_3", ti + 1)].I;
                            tr["C33"] = DataManager[string.Format("MSYKEI_T_2_{0}_3", ti + 1)].C;
                            tr["C34"] = DataManager[string.Format("MSYKEI_T_3_{0}_3", ti + 1)].C;
                            tr["C42"] = DataManager[string.Format("MSYKEI_T_1_{0}_4", ti + 1)].I;
                            tr["C43"] = DataManager[string.Format("MSYKEI_T_2_{0}_4", ti + 1)].C;
                            tr["C44"] = DataManager[string.Format("MSYKEI_T_3_{0}_4", ti + 1)].C;
                            tr["C52"] = DataManager[string.Format("MSYKEI_T_1_{0}_5", ti + 1)].I;
                            tr["C53"] = DataManager[string.Format("MSYKEI_T_2_{0}_5", ti + 1)].C;
                            tr["C54"] = DataManager[string.Format("MSYKEI_T_3_{0}_5", ti + 1)].C;
                            tr["C62"] = DataManager[string.Format("MSYKEI_T_1_{0}_6", ti + 1)].I;
                            tr["C63"] = DataManager[string.Format("MSYKEI_T_2_{0}_6", ti + 1)].C;
                            tr["C64"] = DataManager[string.Format("MSYKEI_T_3_{0}_6", ti + 1)].C;
                            tr["C72"] = DataManager[string.Format("MSYKEI_T_1_{0}_7", ti + 1)].I;
                            tr["C73"] = DataManager[string.Format("MSYKEI_T_2_{0}_7", ti + 1)].C;
                            tr["C74"] = DataManager[string.Format("MSYKEI_T_3_{0}_7", ti + 1)].C;
                            tr["C82"] = DataManager[string.Format("MSYKEI_T_1_{0}_8", ti + 1)].I;
                            tr["C83"] = DataManager[string.Format("MSYKEI_T_2_{0}_8", ti + 1)].C;
                            tr["C84"] = DataManager[string.Format("MSYKEI_T_3_{0}_8", ti + 1)].C;
                            tr["C92"] = DataManager[string.Format("MSYKEI_T_1_{0}_9", ti + 1)].I;
                            tr["C93"] = DataManager[string.Format("MSYKEI_T_2_{0}_9", ti + 1)].C;
                            tr["C94"] = DataManager[string.Format("MSYKEI_T_3_{0}_9", ti + 1)].C;
                            tr["C102"] = DataManager[string.Format("MSYKEI_T_1_{0}_10", ti + 1)].I;
                            tr["C103"] = DataManager[string.Format("MSYKEI_T_2_{0}_10", ti + 1)].C;
                            tr["C104"] = DataManager[string.Format("MSYKEI_T_3_{0}_10", ti + 1)].C;
                            tr["C112"] = DataManager[string.Format("MSYKEI_T_1_{0}_11", ti + 1)].I;
                            tr["C113"] = DataManager[string.Format("MSYKEI_T_2_{0}_11", ti + 1)].C;
                            tr["C114"] = DataManager[string.Format("MSYKEI_T_3_{0}_11", ti + 1)].C;
                            tr["C122"] = DataManager[string.Format("MSYKEI_T_1_{0}_12", ti + 1)].I;
                            tr["C123"] = DataManager[string.Format("MSYKEI_T_2_{0}_12", ti + 1)].C;
                            tr["C124"] = DataManager[string.Format("MSYKEI_T_3_{0}_12", ti + 1)].C;
                            // Slot 13 has no C13x columns. Its three values go to C151, C152 and
                            // C153, and ZeroCheck relies on this when it reads C152 for slot 13.
                            tr["C151"] = DataManager[string.Format("MSYKEI_T_1_{0}_13", ti + 1)].C;
                            tr["C152"] = DataManager[string.Format("MSYKEI_T_2_{0}_13", ti + 1)].C;
                            tr["C153"] = DataManager[string.Format("MSYKEI_T_3_{0}_13", ti + 1)].C;
                            tr.EndEdit();
                            // The row is added only after EndEdit, once every column has been set.
                            tc.Rows.Add(tr);
                        }
                    }
                 
                }
                catch
                {
                    // A failure here, such as a missing column, reaches the constructor unchanged,
                    // so the drawing class is never built.
                    throw;
                }

                return tc;
            }


            /// <summary>
            /// Builds a per-page total table from the NHOSYU1 schema with 13 rows for each of
            /// MaxPage_ pages. Every page but the last is zero-filled. On the last page, row j (1
            /// to 13) takes the group 4 values MSYKEI_T_4_1_j to MSYKEI_T_4_3_j and the NofuDate
            /// pair for j.
            /// </summary>
            private System.Data.DataTable GetPrintsSumTable(int MaxPage_)
            {
                System.Data.DataTable tc = this.DataManager.T.Tables["NHOSYU1"].Copy();
                tc.Rows.Clear();
                DataRow tr;

                try
                {
                    #region シュポシュポ・・・
                    for (int i = 1; i <= MaxPage_; i++)
                    {
                        if (i == MaxPage_)
                        {
                            for (int j = 1; j <= 13; j++)
                            {
                                tr = tc.NewRow();
                                tr.BeginEdit();
                                // The last page numbers j from 1 to 13, while earlier pages use 0
                                // to 12. With MaxPage_ 2 the indexes are 0 to 12 on page 1 and 14
                                // to 26 on page 2.
                                tr["VIEWIDX"] = (i - 1) * 13 + j;                                     //表示順
                                tr["C151"] = DataManager[string.Format("MSYKEI_T_4_1_{0}", j)].C;
                                tr["C152"] = DataManager[string.Format("MSYKEI_T_4_2_{0}", j)].C;
                                tr["C153"] = DataManager[string.Format("MSYKEI_T_4_3_{0}", j)].C;
                                // NofuDate is called once per column, each call running its own
                                // select on NHOSYU1. Index 0 goes to C162 and index 1 to C163.
                                tr["C162"] = this.NofuDate(j)[0];
                                tr["C163"] = this.NofuDate(j)[1];
                                tr.EndEdit();
                                tc.Rows.Add(tr);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 13; j++)
                            {
                                tr = tc.NewRow();
                                tr.BeginEdit();
                                tr["VIEWIDX"] = (i - 1) * 13 + j;                                     //表示順
                                // Pages before the last carry zeros in every value column, so
                                // totals appear only on the final page.
                                tr["C151"] = 0;
                                tr["C152"] = 0;
                                tr["C153"] = 0;
                                tr["C162"] = 0;
                                tr["C163"] = 0;
                                tr.EndEdit();
                                tc.Rows.Add(tr);                                
                            }

                        }
                    }

                    #endregion

                }
                catch
                {
                    throw;
                }

                return tc;
            }
            
            /// <summary>
            /// Builds the DataRows[1] set as a new NHOSYU2 table with an int VIEWIDX and three
            /// decimal columns, 13 rows per page, so 3 pages give 39 rows. Only the last page's
            /// rows hold the group 4 values MSYKEI_T_4_1_j to MSYKEI_T_4_3_j for j 1 to 13.
            /// ZeroCheck reaches these rows by recno_ when answering the D_2 fields.
            /// </summary>
            private System.Data.DataTable GetPrintsSumTable_1(int MaxPage_)
            {
                System.Data.DataTable tc = new DataTable("NHOSYU2");
                tc.Columns.Add("VIEWIDX", typeof(int));
                tc.Columns.Add("C151", typeof(decimal));
                tc.Columns.Add("C152", typeof(decimal));
                tc.Columns.Add("C153", typeof(decimal));              
                // Values are gathered in locals and passed to Rows.Add in column order: VIEWIDX,
                // C151, C152, C153.
                int VIEWIDXv = 0;
                decimal C151v = 0;
                decimal C152v = 0;
                decimal C153v = 0;
                                                
                try
                {
                    #region シュポシュポ・・・
                    // Pages run from 1 to MaxPage_, and i == MaxPage_ marks the final page, the
                    // only one that reads DataManager.
                    for (int i = 1; i <= MaxPage_; i++)
                    {
                        if (i == MaxPage_)
                        {
                            for (int j = 1; j <= 13; j++)
                            {
                                DataRow r = tc.NewRow();
                                r.BeginEdit();

                                // Same numbering as GetPrintsSumTable. The last page uses (i - 1)
                                // * 13 + 1 through + 13; with a single page the rows are 1 to 13.
                                VIEWIDXv = (i - 1) * 13 + j;                                     //表示順
                                // Group 4 member k of slot j goes to column C15k, so
                                // MSYKEI_T_4_2_7 fills C152 of row 7.
                                C151v = DataManager[string.Format("MSYKEI_T_4_1_{0}", j)].C;
                                C152v = DataManager[string.Format("MSYKEI_T_4_2_{0}", j)].C;
                                C153v = DataManager[string.Format("MSYKEI_T_4_3_{0}", j)].C;

                                r.EndEdit();
                                // Rows.Add with an object array creates and appends a row whose
                                // values are matched to the columns in order, which is why the
                                // argument order must follow the Columns.Add calls above.
                                tc.Rows.Add(VIEWIDXv, C151v, C152v, C153v);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 13; j++)
                            {
                                DataRow r = tc.NewRow();
                                r.BeginEdit();

                                // Earlier pages get indexes (i - 1) * 13 through + 12 and zero
                                // amounts.
                                VIEWIDXv = (i - 1) * 13 + j;                                     //表示順
                                C151v = 0;
                                C152v = 0;
                                C153v = 0;
                                r.EndEdit();
                                
                                tc.Rows.Add(VIEWIDXv, C151v, C152v, C153v);
                            }

                        }
                    }

                    #endregion
                    
                }
                catch
                {
                    throw;
                }

                return tc;
            }


            /// <summary>
            /// Builds the DataRows[2] set as a new NHOSYU3 table with int VIEWIDX, C162 and C163,
            /// and 12 rows per page. VIEWIDX still steps by 13 per page, so with two pages page 1
            /// uses 0 to 11 and page 2 uses 14 to 25. Only the last page reads values, taken from
            /// NofuDate for VIEWIDX 1 to 12.
            /// </summary>
            private System.Data.DataTable GetPrintsSumTable_2(int MaxPage_)
            {
                System.Data.DataTable tc = new DataTable("NHOSYU3");
                tc.Columns.Add("VIEWIDX", typeof(int));
                tc.Columns.Add("C162", typeof(int));
                tc.Columns.Add("C163", typeof(int));
                int VIEWIDXv = 0;
                int C162v = 0;
                int C163v = 0;


                try
                {
                    #region シュポシュポ・・・
                    for (int i = 1; i <= MaxPage_; i++)
                    {
                        if (i == MaxPage_)
                        {
                            // Twelve rows per page here, not thirteen: j runs from 1 to 12 on the
                            // last page and from 0 to 11 on earlier ones.
                            for (int j = 1; j <= 12; j++)
                            {
                                DataRow r = tc.NewRow();
                                r.BeginEdit();
                                VIEWIDXv = (i - 1) * 13 + j;
                                // Both calls filter the same table on the same VIEWIDX, so C162v
                                // and C163v come from one matching row, or both stay 0.
                                C162v = this.NofuDate(j)[0];
                                C163v = this.NofuDate(j)[1];
                                r.EndEdit();

                                tc.Rows.Add(VIEWIDXv, C162v, C163v);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < 12; j++)
                            {
                                DataRow r = tc.NewRow();
                                r.BeginEdit();
                                VIEWIDXv = (i - 1) * 13 + j;
                                C162v = 0;
                                C163v = 0;
                                r.EndEdit();

                                // Arguments follow the column order VIEWIDX, C162, C163.
                                tc.Rows.Add(VIEWIDXv, C162v, C163v);
                            }

                        }
                    }

                    #endregion

                }
                catch
                {
                    // Failures propagate to the constructor unchanged.
                    throw;
                }

                return tc;
            }



            /// <summary>日付を取得する新しいのは最古ではなく最大</summary>
            /// <param name="Count_"></param>
            /// <returns></returns>
            private int[] NofuDate(int Count_)
            {
                // Both entries start at 0 and stay 0 when no single row matches or any step fails,
                // because the catch below discards the exception. If C166 converts but C167 does
                // not, only rt[0] is set.
                int[] rt=new int[2];
                try
                {
                    // Reads the DataManager's own NHOSYU1 table, not the copy built in
                    // GetPrintTable, filtering on VIEWIDX; for Count_ 5 the filter string is
                    // "VIEWIDX = 5".
                    System.Data.DataRow[] tr = this.DataManager.T.Tables["NHOSYU1"].Select("VIEWIDX = " + Count_.ToString(), "VIEWIDX");

                    // No match and more than one match both return {0, 0}.
                    if (tr.Length == 1)
                    {
                        // The (int) casts unbox, so the stored values must be boxed ints. A DBNull
                        // or any other type throws, and the catch turns that into a 0.
                        rt[0]=(int)tr[0]["C166"];
                        rt[1]=(int)tr[0]["C167"];
                    }
                }
                catch
                {
                }

                return rt;
            }


            /// <summary>
            /// 得あるのチェック
            /// </summary>
            /// <param name="Count_"></param>
            /// <returns>あればTrue</returns>
            private bool DbEnableCheck(int Count_)
            {
                // Returns true as soon as any of slots 1 to 12 in groups 1 to 3 for category
                // Count_ is non-zero, reading the C member for all three groups. Slot 13 is not
                // tested, so a category whose only values sit in slot 13 gets no detail row.
                bool rt = false;
                try
                {
                    for (int i = 1; i <= 12; i++)
                    {
                        // The short-circuit || stops at the first non-zero group, and the break
                        // then ends the slot loop.
                        if (this.DataManager[string.Format("MSYKEI_T_1_{0}_{1}", Count_,i)].C != 0
                            || this.DataManager[string.Format("MSYKEI_T_2_{0}_{1}", Count_,i)].C != 0
                            || this.DataManager[string.Format("MSYKEI_T_3_{0}_{1}", Count_,i)].C != 0)
                        {
                            rt = true;
                            break;
                        }
                    }
                }
                catch
                {
                }

                // An exception can only occur before rt becomes true, since the loop ends right
                // after setting it. A failed lookup therefore returns false and the category is
                // left out of the detail rows.
                return rt;
            }





            /// <summary>
            /// Handler for onJudgeJyoken. It receives each output record by ref and edits its
            /// Text[0], Range and Position.Alignment in place, keyed on the field name. Any other
            /// field name passes through untouched.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {


                switch (outrec_.FieldName.ToString())
                {
                    //元年の表示
                    case "X_NENBUN":
                        // A year value of "1" is printed as 元; every other value is left
                        // unchanged.
                        switch (outrec_.Text[0])
                        {
                            case "1":
                                outrec_.Text[0] = "元"; break;

                        }break;

                    // The caption field arrives holding the full-width code written to C11 by
                    // GetPrintTable. 個別判定要素 values 1, 2 and 3 choose which text replaces it.
                    case "NHOSYU_D_1_C11":

                        // A code not listed below, or a 個別判定要素 value other than 1 to 3, leaves the
                        // record unchanged and still shows the raw code.
                        switch (outrec_.Text[0])
                        {
                            case "０１":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "原稿料、著作権の使用料、放送謝金等";
                                        // Value 1 of code ０１ narrows the box to width 50 and moves
                                        // it down 1 at the same X, but keeps the record's existing
                                        // alignment. The other codes below also center the text.
                                        outrec_.Range = new RectangleF(outrec_.Range.X,outrec_.Range.Y+1,50,outrec_.Range.Height);
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(1号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        // Value 3 empties the text for this code, so nothing
                                        // prints in that position.
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            case "０２":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "診療報酬";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(3号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            case "０３":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "職業野球の選手等の報酬・料金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(4号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;


                            // Codes ０３, ０４ and ０５ share the (4号該当) text for value 2 and differ
                            // only in their captions.
                            case "０４":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "職業拳闘家の報酬";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(4号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            case "０５":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "外交員等の報酬・料金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(4号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            case "０６":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "映画、演劇の俳優等の報酬・料金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(5号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;


                            // Code ０７ differs from the rest. Its caption is split across values 1
                            // and 2, each shifted 3 to the right at full width and left-aligned.
                            // Value 3 carries the (5号該当) text without any layout change.
                            case "０７":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "芸能人の役務の提供を内容とする";
                                        outrec_.Range = new RectangleF(outrec_.Range.X + 3, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Near;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "事業を行う個人の報酬・料金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X + 3, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Near;
                                        break;


                                    case "3":
                                        outrec_.Text[0] = "(5号該当)";
                                        break;
                                }
                                break;

                            case "０８":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "ホステス等の報酬・料金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(6号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            // Code ２１ maps value 2 to (7号該当) with the same narrowed, centered
                            // layout as most codes.
                            case "２１":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "役務提供についての契約金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(7号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            // Codes ３１, ３２ and ８１ all map value 2 to (8号該当).
                            case "３１":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "広告宣伝のための賞金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(8号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            case "３２":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "個人馬主が受ける競馬の賞金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(8号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;

                            case "８１":
                                switch (outrec_.Jyoken.個別判定要素)
                                {
                                    case "1":
                                        outrec_.Text[0] = "法人の馬主が受ける競馬の賞金";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "2":
                                        outrec_.Text[0] = "(8号該当)";
                                        outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 1, 50, outrec_.Range.Height);
                                        outrec_.Position.Alignment = StringAlignment.Center;
                                        break;

                                    case "3":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;
                        }
                        break;

                }
            }
            


            /// <summary>
            /// Handler for onJyokenZero. For the listed fields it converts 要素１ to an int and
            /// subtracts 1 to pick the DataRows set, so a 要素１ of 1 selects the detail rows. Every
            /// other field returns false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    // Detail fields C14 to C124 and C153 on D_1, plus the total fields C151 and
                    // C153 on D_2.
                    case "NHOSYU_D_1_C14":
                    case "NHOSYU_D_1_C24":
                    case "NHOSYU_D_1_C34":
                    case "NHOSYU_D_1_C44":
                    case "NHOSYU_D_1_C54":
                    case "NHOSYU_D_1_C64":
                    case "NHOSYU_D_1_C74":
                    case "NHOSYU_D_1_C84":
                    case "NHOSYU_D_1_C94":
                    case "NHOSYU_D_1_C104":
                    case "NHOSYU_D_1_C114":
                    case "NHOSYU_D_1_C124":
                    case "NHOSYU_D_1_C153":
                    case "NHOSYU_D_2_C151":
                    case "NHOSYU_D_2_C153":
                        return ZeroCheck(fieldname_.ToString(), Convert.ToInt32(fieldname_.要素１) - 1, recno_);
                    default:
                        break;
                }

                return false;
            }

            /// <summary>
            /// Returns true when a value the field depends on is non-zero, and false otherwise. It
            /// also returns false when recno_ is past the end of the chosen set. Yoso1 selects
            /// DataRows[0], [1] or [2], and recno_ the row within it.
            /// </summary>
            private bool ZeroCheck(string FildName_,int Yoso1,int recno_)
            {
                bool rt = false;
                int vi;

                // The bound test uses recno_ as passed in, before the page adjustment applied for
                // the D_2 fields.
                if (this.DataRows[Yoso1].Length > recno_)
                {
                    switch (FildName_)
                    {
                        // Each C{n}4 field answers from the C{n}3 value in the same detail row;
                        // for example NHOSYU_D_1_C54 tests C53. The (decimal) cast requires the
                        // stored value to be a boxed decimal.
                        case "NHOSYU_D_1_C14":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C13"] != 0 ? true : false;
                            break;

                        case "NHOSYU_D_1_C24":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C23"] != 0 ? true : false;
                            break;
                        
                        case "NHOSYU_D_1_C34":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C33"] != 0 ? true : false;
                            break;
                        
                        case "NHOSYU_D_1_C44":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C43"] != 0 ? true : false;
                            break;
                        
                        case "NHOSYU_D_1_C54":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C53"] != 0 ? true : false;
                            break;
                        
                        case "NHOSYU_D_1_C64":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C63"] != 0 ? true : false;
                            break;

                        case "NHOSYU_D_1_C74":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C73"] != 0 ? true : false;
                            break;
                        
                        case "NHOSYU_D_1_C84":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C83"] != 0 ? true : false;
                            break;
                        
                        case "NHOSYU_D_1_C94":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C93"] != 0 ? true : false;
                            break;
                        
                        case "NHOSYU_D_1_C104":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C103"] != 0 ? true : false;
                            break;

                        case "NHOSYU_D_1_C114":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C113"] != 0 ? true : false;
                            break;

                        case "NHOSYU_D_1_C124":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C123"] != 0 ? true : false;
                            break;
                        
                        // C153 pairs with C152, the slot 13 group 2 column written in
                        // GetPrintTable.
                        case "NHOSYU_D_1_C153":
                            rt = (decimal)this.DataRows[Yoso1][recno_]["C152"] != 0 ? true : false;
                            break;
                        
                        // The D_2 totals are decided only on the last page, by scanning every
                        // detail row rather than the row at recno_. The result is true if any
                        // category has a non-zero group 2 value in the slot matching the row's
                        // position in the page block.
                        case "NHOSYU_D_2_C151":
                        case "NHOSYU_D_2_C153":
                            if (this.CurPageNo == this.MaxPageNo)
                            {
                               // With several pages, recno_ is made relative to the last page's
                               // 13-row block. With MaxPageNo 3 and recno_ 28 it becomes 28 - 26 =
                               // 2, which reads C33. With one page nothing is subtracted, because
                               // recno_ is already the position.
                               if(this.MaxPageNo!=1)recno_ -= (this.CurPageNo - 1) * 13;
                                for (vi = 1; vi <= this.DataRows[0].Length; vi++)
                                {
                                    // Position 12 is slot 13, whose group 2 value is stored in
                                    // C152 because no C133 column exists. Positions 0 to 11 build
                                    // the name C{position + 1}3, so 0 gives C13 and 11 gives C123.
                                    if (recno_ + 1 == 13)
                                    {
                                        if ((decimal)this.DataRows[0][vi-1]["C152"] != 0)
                                        {
                                            rt = true;
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        if ((decimal)this.DataRows[0][vi-1][string.Format("C{0}3", recno_ + 1)] != 0)
                                        {
                                            rt = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // On any page before the last, rt stays false.
                            break;

                        default:
                            break;
                    }
                }

                return rt;
            }
        }
    }
}
