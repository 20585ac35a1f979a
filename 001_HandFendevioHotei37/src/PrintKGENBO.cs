/*
 * Builds the print jobs for one form. For each employee the caller selects, a DrawKGENBO drawing
 * is created, given a layout id by GetDrawID and a view index, and appended to the inherited
 * drawClasses collection. Setting the view index makes the drawing load the employee's KSYAIN1 row
 * and the matching rows of seven KOBETU tables, and choose a one-line or two-line mode from four
 * KOBETU1 columns. The drawing then answers per-field questions through two handlers it registers
 * with its base class. Zero returns a flag per field name, and JyokenPrint decides visibility and
 * rewrites the text, font, stretch, position or sign of each output record. Both handlers index
 * the rows loaded by SetViewIndex with recno_, so the view index must be set before either one
 * runs.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System;
using System.Data;
using System.Drawing;
using System.Text;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Print job for this form. Its two SetSelectedItems overloads decide how many DrawKGENBO
    /// drawings are created and in what order they are appended to drawClasses.
    /// </summary>
    class PrintKGENBO : PrintClass
    {
        private bool previewFlg = false;

        /// <summary>
        /// When true, SetSelectedItems(bool[]) groups the selected employees by their KSYAIN1 C12
        /// value in the order of a list; when false, it keeps the VIEWIDX order. It defaults to
        /// true, but the constructor always overwrites it.
        /// </summary>
        private bool isSortSyozoku = true;

        private bool isSortSityou = true;

        /// <summary>
        /// Copies the three flags into fields after the base class has stored the id and the
        /// DataManager. The SetSelectedItems overloads read the DataManager, so it must hold the
        /// KSYAIN1 and KOBETU tables before either overload is called.
        /// </summary>
        public PrintKGENBO(string id_, DataManager dm_, bool reviewFlg_, bool isSortSyozoku_, bool isSortSityou_):base(id_,dm_)
        {
            this.previewFlg = reviewFlg_;
            this.isSortSyozoku = isSortSyozoku_;
            this.isSortSityou = isSortSityou_;
        }
        
        /// <summary>
        /// Adds exactly one drawing for the given view index. The layout id is worked out again by
        /// GetDrawID for each drawing, so it follows the current X_NENBUN value and the current
        /// configuration.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawKGENBO drawData = new DrawKGENBO(this.GetDrawID(), "HoteiPrn37.dll", this.DataManager);
            drawData.ViewIndex = item_;
            drawClasses.Add(drawData);

        }

        /// <summary>
        /// Each element of items_ is a selection flag whose position is assumed to match the same
        /// position in the KSYAIN1 rows sorted by VIEWIDX. The view index written into each drawing
        /// comes from that row's VIEWIDX column, not from the array position.
        /// </summary>
        public override void SetSelectedItems(bool[] items_)
        {
            // An empty selection still produces one drawing, fixed at view index 1, so the job is
            // never empty.
            if(items_.Length == 0)
            {
                DrawKGENBO drawData = new DrawKGENBO(this.GetDrawID(), "HoteiPrn37.dll", this.DataManager);
                drawData.ViewIndex = 1;
                drawClasses.Add(drawData);
                return;
            }

            // An empty filter string selects every row. Sorting by VIEWIDX gives the order that
            // items_ positions are matched against, so coll[j] and items_[j] must describe the
            // same employee.
            DataRow[] coll = this.DataManager.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");
            // Grouped ordering. Selected employees are emitted group by group in the order of the
            // list's entries, and selected employees with an empty C12 are appended afterwards.
            if (isSortSyozoku)
            {
                string[,] data;
                // Fetches a two-dimensional list for the KSYAIN_D_1_C12 key with an empty filter.
                // Only column 0 of each entry is compared with the employee's C12 text.
                data = ListManager.GetList(this.DataManager, "KSYAIN_D_1_C12", "");
                // Starts at entry 2, so the first two entries of the list never form a group. An
                // employee whose non-empty C12 matches none of entries 2 onward gets no drawing in
                // this branch. A value that appears twice in the list would add the same employee
                // twice.
                for (int i = 2; i < data.GetLength(0); i++)
                {
                    for (int j = 0; j < items_.Length; j++)
                    {
                        // Example: if entry 2 holds "A" and entry 3 holds "B", every selected
                        // employee with C12 "A" is added, in VIEWIDX order, before any employee
                        // with C12 "B".
                        if (items_[j] && coll[j]["C12"].ToString() == data[i, 0])
                        {
                            DrawKGENBO drawData = new DrawKGENBO(this.GetDrawID(),"HoteiPrn37.dll",this.DataManager);
                            drawData.ViewIndex = (int)coll[j]["VIEWIDX"];
                            drawClasses.Add(drawData);
                        }
                    }
                }

                // Second pass for selected employees with an empty C12. They always come after all
                // the grouped employees.
                for (int i = 0; i < items_.Length; i++)
                {
                    if(items_[i] && coll[i]["C12"].ToString() == "")
                    {
                        DrawKGENBO drawData = new DrawKGENBO(this.GetDrawID(), "HoteiPrn37.dll", this.DataManager);
                        drawData.ViewIndex = (int)coll[i]["VIEWIDX"];
                        drawClasses.Add(drawData);
                    }
                }
            }
            else
            {
                // Without grouping, one drawing is added per true flag, in plain VIEWIDX order.
                for (int i = 0; i < items_.Length; i++)
                {
                    if (items_[i])
                    {
                        DrawKGENBO drawData = new DrawKGENBO(this.GetDrawID(), "HoteiPrn37.dll", this.DataManager);
                        drawData.ViewIndex = (int)coll[i]["VIEWIDX"];
                        drawClasses.Add(drawData);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the layout id from the year setting. An X_NENBUN value of 7 or less gives
        /// "KGENBO_3" when the GensenTokushin print option is 0 and "KGENBO_4" otherwise. Any value
        /// above 7 gives "KGENBO".
        /// </summary>
        private string GetDrawID()
        {
            // The comparison uses the integer view (I) of the X_NENBUN entry. For example, 7 takes
            // the first branch and 8 falls through to "KGENBO".
            if (this.DataManager["X_NENBUN"].I <= 7)
            {
                if(ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GensenTokushin == 0)
                {
                    return "KGENBO_3";
                }

                return "KGENBO_4";
            }

            return "KGENBO";
        }

        #region 支払明細書

        /// <summary>
        /// One printed sheet for one employee. It holds the rows loaded by SetViewIndex in
        /// DataRows, plus the line mode derived from them. Its two private handlers read these rows
        /// when the base class asks about a field.
        /// </summary>
        class DrawKGENBO : DrawClass
        {
            /// <summary>
            /// Registers Zero as the base class's onJyokenZero handler and JyokenPrint as its
            /// onJudgeJyoken handler. Both read DataRows, which stays unset until ViewIndex is
            /// assigned.
            /// </summary>
            public DrawKGENBO(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new JyokenZero(Zero);
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            /// <summary>
            /// Write-only property. Assigning it runs SetViewIndex, which fills DataRows and
            /// no91PrintType.
            /// </summary>
            public int ViewIndex
            { set { SetViewIndex(value); } }

            /// <summary>
            /// 一行書きで初期化する
            /// 9 1 の金額に何かセットされたら二行書き
            /// </summary>
            private No91PrintType no91PrintType = PrintKGENBO.DrawKGENBO.No91PrintType.一行;
            /// <summary>
            /// Seven modes are declared, but only 一行 and 二行 are ever assigned in this class: by the
            /// field initializer and by SetViewIndex.
            /// </summary>
            private enum No91PrintType
            {
                上二行_下二行 ,
                上二行_下一行 ,
                上一行_下二行 ,
                下二行_上一行 ,
                上一行_下一行 ,
                二行, 
                一行 ,
            }

            /// <summary>
            /// Loads every row the handlers need into an array of eight slots. Slot 0 is KSYAIN1, 1
            /// is KOBETU2, 2 is KOBETU3, 3 is KOBETU1, 4 is KOBETU5, 5 is KOBETU6, 6 is KOBETU4 and
            /// 7 is KOBETU8. The handlers depend on this slot order, not on the table names.
            /// </summary>
            public void SetViewIndex(int value_)
            {
                // MaxPageNo becomes 1 whenever KSYAIN1 has any rows at all, whether or not a row
                // matches value_. Otherwise it keeps whatever the base class set.
                if (this.DataManager != null && this.DataManager.T.Tables["KSYAIN1"].Rows.Count > 0)
                {
                    this.MaxPageNo = 1;
                }
                // A fresh array on every call, so assigning ViewIndex again discards the rows of
                // the previous employee.
                this.DataRows = new DataRow[8][];

                // The filter is built as text. For example, value_ 3 gives "VIEWIDX = 3".
                this.DataRows[0] = this.DataManager.T.Tables["KSYAIN1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");

                // When no KSYAIN1 row has this view index, the KOBETU tables are matched on value_
                // itself. Otherwise they are matched on the C1 value of the first KSYAIN1 match.
                // For example, view index 3 whose row has C1 = 12 loads the KOBETU rows with
                // VIEWIDX 12.
                if (this.DataRows[0].Length == 0)
                {
                    // Slot 1 is KOBETU2 and slot 3 is KOBETU1. The mismatch between slot numbers
                    // and table names is deliberate here, and the same layout is used in the
                    // branch below.
                    this.DataRows[1] = this.DataManager.T.Tables["KOBETU2"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[2] = this.DataManager.T.Tables["KOBETU3"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[3] = this.DataManager.T.Tables["KOBETU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[4] = this.DataManager.T.Tables["KOBETU5"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[5] = this.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[6] = this.DataManager.T.Tables["KOBETU4"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[7] = this.DataManager.T.Tables["KOBETU8"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                }
                else
                {
                    //対象の社員のID
                    this.DataRows[1] = this.DataManager.T.Tables["KOBETU2"].Select("VIEWIDX = " + this.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                    this.DataRows[2] = this.DataManager.T.Tables["KOBETU3"].Select("VIEWIDX = " + this.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                    this.DataRows[3] = this.DataManager.T.Tables["KOBETU1"].Select("VIEWIDX = " + this.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                    this.DataRows[4] = this.DataManager.T.Tables["KOBETU5"].Select("VIEWIDX = " + this.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                    this.DataRows[5] = this.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + this.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                    this.DataRows[6] = this.DataManager.T.Tables["KOBETU4"].Select("VIEWIDX = " + this.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                    this.DataRows[7] = this.DataManager.T.Tables["KOBETU8"].Select("VIEWIDX = " + this.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                }

                // 0列目を判断基準とする KOBETU1
                if (this.DataRows[3].Length != 0)
                {
                    // Only the first KOBETU1 row sets the mode. When slot 3 is empty,
                    // no91PrintType keeps its previous value, which for a new drawing is the
                    // initializer's 一行.
                    DB.KOBETU1Row row = (DB.KOBETU1Row)this.DataRows[3][0];

                    // All four of C159, C179, C249 and C289 at zero gives 一行. Any one of them
                    // non-zero gives 二行. JyokenPrint tests the same four columns directly for many
                    // 一段書き/二段書き fields.
                    if (row.C159 == 0 && row.C179 == 0 && row.C249 == 0 && row.C289 == 0)
                    {
                        this.no91PrintType = PrintKGENBO.DrawKGENBO.No91PrintType.一行;
                    }
                    else
                    {
                        this.no91PrintType = PrintKGENBO.DrawKGENBO.No91PrintType.二行;
                    }
                }
            }

            /// <summary>
            /// Answers the base class's zero question for one field of record recno_. It returns
            /// true only for the field names listed below when the mapped source columns hold a
            /// value. Every other name, and every record beyond the KOBETU1 rows, gives false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Guards only the KOBETU1 slot. The KOBETU2 and KOBETU5 rows below are indexed at
                // the same recno_, so those slots are expected to have at least as many rows.
                if (this.DataRows[3].Length <= recno_)
                    return false;

                int val;
                string valName;
                string valName2;

                // Typed rows: row is KOBETU1 (slot 3), row2 is KOBETU2 (slot 1) and row5 is
                // KOBETU5 (slot 4).
                DB.KOBETU1Row row = (DB.KOBETU1Row)this.DataRows[3][recno_];
                DB.KOBETU2Row row2 = (DB.KOBETU2Row)this.DataRows[1][recno_];
                DB.KOBETU5Row row5 = (DB.KOBETU5Row)this.DataRows[4][recno_];

                // The switch matches on the field's full text name. 要素３ is its numeric part, and
                // several cases turn that number into other column names by fixed offsets.
                switch (fieldname_.ToString())
                {
                    // Each of these three fields depends on the column one number below its own,
                    // for example C327 on C326.
                    case "KOBETU_D_4_C327": //摘要３①上
                        return row.C326 != 0;
                    case "KOBETU_D_4_C334": //摘要３②上
                        return row.C333 != 0;
                    case "KOBETU_D_4_C337": //摘要３③上
                        return row.C336 != 0;
                    case "KOBETU_D_4_C231": //摘要３①が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C232": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C233": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C234": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C235": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C236": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C237": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C238": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C239": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C240": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C241": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C242": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C243": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C245": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C246": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C247": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C248": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                    case "KOBETU_D_4_C249": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                        // Two source columns, at -90 and +40 from the field number. For example,
                        // C231 checks C141 and C271, and C249 checks C159 and C289. The result is
                        // true if either one is non-zero.
                        val = int.Parse(fieldname_.要素３) - 90;
                        valName = string.Format("C{0}", val.ToString());

                        val = int.Parse(fieldname_.要素３) + 40;
                        valName2 = string.Format("C{0}", val.ToString());

                        return ((decimal)row[valName] != 0 || (decimal)row[valName2] != 0);
                    case "KOBETU_D_4_C250": //摘要３②が上に表示される場合で片方がゼロだった場合発生。
                        // Only the -90 column is checked: C250 checks C160.
                        val = int.Parse(fieldname_.要素３) - 90;
                        valName = string.Format("C{0}", val.ToString());

                        return ((decimal)row[valName] != 0);
                    case "KOBETU_D_4_C244": //摘要３②が下に表示される場合
                        // C244 is handled alone and checks only C154.
                        if ((decimal)row.C154 != 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case "KOBETU_D_4_C291": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C292": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C293": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C294": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C295": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C296": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C297": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C298": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C299": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C300": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C301": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C302": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C303": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C304": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C305": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C306": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C307": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C308": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C309": //摘要３②が下に表示される場合
                    case "KOBETU_D_4_C310": //摘要３②が下に表示される場合
                        // Offset -150 maps C291..C310 onto C141..C160. For example, C291 checks
                        // C141 and C310 checks C160.
                        val = int.Parse(fieldname_.要素３) - 150;
                        valName = string.Format("C{0}", val.ToString());

                        return ((decimal)row[valName] != 0);
                    // All six fields share one test: C1051 must equal 1 and C1005 must be greater
                    // than zero.
                    case "KOBETU_D_5_C1007": //その年の合計支払額（賞与除く、給与以外）
                    case "KOBETU_D_5_C1048": //２年超出力フラグによる判定
                    case "KOBETU_D_5_C1017": //５年超出力フラグによる判定
                    case "KOBETU_D_5_C1018": //１０年超出力フラグによる判定
                    case "KOBETU_D_5_C1023": //税額表
                    case "KOBETU_D_5_C1044": //退職控除額
                        //単体
                        if ((row5.C1051 == 1) && (row5.C1005 > 0))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case "KOBETU_D_5_C1047": //退職のまとめ出力
                        // Same gate as the group above, and then at least one of the KOBETU2 text
                        // columns below must differ from "0".
                        if ((row5.C1051 == 1) && (row5.C1005 > 0))
                        {
                            if (row2.C726 != "0")
                            {
                                return true;
                            }

                            // Checks eleven columns 20 apart: C1515, C1535 and so on up to C1715.
                            for (int i = 0; i <= 10; i++)
                            {
                                if ((string)row2["C" + (1515 + (20 * i)).ToString()] != "0")
                                {
                                    return true;
                                }
                            }

                            // Checks four columns 30 apart: C1761, C1791, C1821 and C1851.
                            for (int i = 0; i <= 3; i++)
                            {
                                if ((string)row2["C" + (1761 + (30 * i)).ToString()] != "0")
                                {
                                    return true;
                                }
                            }
                        }

                        return false;
                    case "KOBETU_D_5_C1024": //（出力の必要がない場合は何もしないということ。
                        // True when C1023 is non-zero.
                        if (row5.C1023 != 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case "KOBETU_D_2_C644":
                    case "KOBETU_D_2_C645":
                    case "KOBETU_D_2_C646":
                    case "KOBETU_D_2_C647":
                        // Maps C644..C647 onto C1870..C1873 and C1879..C1882. For example, C645
                        // checks C1871 and C1880. The result is true if either text is non-empty.
                        val = int.Parse(fieldname_.要素３) - 644 + 1870;
                        valName = string.Format("C{0}", val.ToString());

                        val = int.Parse(fieldname_.要素３) - 644 + 1879;
                        valName2 = string.Format("C{0}", val.ToString());

                        return (row2[valName].ToString() != "" || row2[valName2].ToString() != "");
                    case "KOBETU_D_2_C657":
                    case "KOBETU_D_2_C660":
                    case "KOBETU_D_2_C663":
                    case "KOBETU_D_2_C666":
                    case "KOBETU_D_2_C669":
                    case "KOBETU_D_2_C678":
                    case "KOBETU_D_2_C681":
                    case "KOBETU_D_2_C684":
                    case "KOBETU_D_2_C687":
                    case "KOBETU_D_2_C690":
                        // The two columns just below the field: C657 checks C655 and C656. The
                        // result is true if either text differs from "0".
                        val = int.Parse(fieldname_.要素３) - 2;
                        valName = string.Format("C{0}", val.ToString());
                        valName2 = string.Format("C{0}", (val + 1).ToString());

                        return (row2[valName].ToString() != "0" || row2[valName2].ToString() != "0");
                    case "KOBETU_D_2_C1865": // 年調年税額表有れば印字 Ｃ１８７９～Ｃ１８８９
                    case "KOBETU_D_2_C1866": // 年調年税額表有れば印字 Ｃ１８８０～Ｃ１８９０
                    case "KOBETU_D_2_C1867": // 年調年税額表有れば印字 Ｃ１８８１～Ｃ１８９１
                        // Maps C1865..C1867 onto C1874..C1876 and C1883..C1885. For example, C1866
                        // checks C1875 and C1884, each for non-empty text.
                        val = int.Parse(fieldname_.要素３) - 1865 + 1874;
                        valName = string.Format("C{0}", val.ToString());

                        val = int.Parse(fieldname_.要素３) - 1865 + 1883;
                        valName2 = string.Format("C{0}", val.ToString());

                        return (row2[valName].ToString() != "" || row2[valName2].ToString() != "");
                    case "KOBETU_D_2_C1927":
                        // C1927 depends on both of the next two columns. C1928 and C1929 each
                        // depend only on themselves.
                        return (row2.C1928 != "" || row2.C1929 != "");
                    case "KOBETU_D_2_C1928":
                        return (row2.C1928 != "");
                    case "KOBETU_D_2_C1929":
                        return (row2.C1929 != "");
                    case "KOBETU_D_2_C1870": // 年調年税額表有れば印字 Ｃ１８７４～Ｃ１８８４
                    case "KOBETU_D_2_C1871": // 年調年税額表有れば印字 Ｃ１８７５～Ｃ１８８５
                    case "KOBETU_D_2_C1872": // 年調年税額表有れば印字 Ｃ１８７６～Ｃ１８８６
                    case "KOBETU_D_2_C1873": // 年調年税額表有れば印字 Ｃ１８７７～Ｃ１８８７
                    case "KOBETU_D_2_C1874": // 年調年税額表有れば印字 Ｃ１８７８～Ｃ１８８８
                    case "KOBETU_D_2_C1875": // 年調年税額表有れば印字 Ｃ１８７９～Ｃ１８８９
                    case "KOBETU_D_2_C1876": // 年調年税額表有れば印字 Ｃ１８８０～Ｃ１８９０
                    case "KOBETU_D_2_C1879": // 年調年税額表有れば印字 Ｃ１８８３～Ｃ１８９３
                    case "KOBETU_D_2_C1880": // 年調年税額表有れば印字 Ｃ１８８４～Ｃ１８９４
                    case "KOBETU_D_2_C1881": // 年調年税額表有れば印字 Ｃ１８８５～Ｃ１８９５
                    case "KOBETU_D_2_C1882": // 年調年税額表有れば印字 Ｃ１８８６～Ｃ１８９６
                    case "KOBETU_D_2_C1883": // 年調年税額表有れば印字 Ｃ１８８７～Ｃ１８９７
                    case "KOBETU_D_2_C1884": // 年調年税額表有れば印字 Ｃ１８８８～Ｃ１８９８
                    case "KOBETU_D_2_C1885": // 年調年税額表有れば印字 Ｃ１８８９～Ｃ１８９９
                    case "KOBETU_D_2_C1897": // 年調年税額表有れば印字 Ｃ１９０１
                    case "KOBETU_D_2_C1898": // 年調年税額表有れば印字 Ｃ１９０２
                        // Unlike the other cases, this test is true when the field's own column
                        // equals "0". For example, C1897 is true when C1897 holds "0".
                        valName = string.Format("C{0}", fieldname_.要素３);
                        return (row2[valName].ToString() == "0");
                    case "KOBETU_D_5_C1002": //収入金額
                        // The three fields C1002, C1004 and C1006 each depend on the column one
                        // number below them: C1001, C1003 and C1005.
                        if (row5.C1001 != 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case "KOBETU_D_5_C1004": //源泉徴収の対象となる給与等
                        if (row5.C1003 != 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    case "KOBETU_D_5_C1006": //退職所得
                        if (row5.C1005 != 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    // Any field name not listed gives false.
                    default:
                        return false;
                }
            }


            /// <summary>
            /// Adjusts one output record just before it is drawn. A first switch on the record's
            /// condition text sets IsPrint. A second switch on the field name can then overwrite
            /// IsPrint, replace the text or lines, change the font, stretch or range, or flip
            /// IsMinus. Many branches return early, and several leave IsPrint untouched when no
            /// condition matches.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                decimal money = 0;

                
                //退職情報
                DB.KOBETU1Row k1row = null;
                // When a slot has no row at recno_, a new detached row of the same table is used
                // instead. That keeps k1row, k2row, k5row and k8row non-null, so the later null
                // checks always pass.
                if (this.DataRows[3].Length > recno_)
                {
                    k1row = (DB.KOBETU1Row)this.DataRows[3][recno_];
                }
                else
                {
                    k1row = (DB.KOBETU1Row)dm_.T.Tables["KOBETU1"].NewRow();
                }

                //社員情報
                DB.KOBETU2Row k2row = null;
                if (this.DataRows[1].Length > recno_)
                {
                    k2row = (DB.KOBETU2Row)this.DataRows[1][recno_];
                }
                else
                {
                    k2row = (DB.KOBETU2Row)dm_.T.Tables["KOBETU2"].NewRow();
                }

                //複合要素１情報
                DB.KOBETU5Row k5row = null;
                if (this.DataRows[4].Length > recno_)
                {
                    k5row = (DB.KOBETU5Row)this.DataRows[4][recno_];
                }
                else
                {
                    k5row = (DB.KOBETU5Row)dm_.T.Tables["KOBETU5"].NewRow();
                }

                //予備２情報
                DB.KOBETU8Row k8row = null;
                if (this.DataRows[7].Length > recno_)
                {
                    k8row = (DB.KOBETU8Row)this.DataRows[7][recno_];
                }
                else
                {
                    k8row = (DB.KOBETU8Row)dm_.T.Tables["KOBETU8"].NewRow();
                }

                //player.Outrec.Jyoken.個別判定要素で出力の判定
                switch (outrec_.Jyoken.個別判定要素)
                {
                    // Shows the strike line only when KOBETU2 C401 equals 3.
                    case "取消線":
                        if (k2row != null && k2row.C401 == 3)
                        {
                            outrec_.IsPrint = true;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;
                    // Requires C1051 == 1 and C1005 > 0. The record prints when C1006 exceeds
                    // C1023: for example, 500 against 400 prints, and 400 against 400 does not.
                    case "超過額":
                        if (k5row != null && k5row.C1051 == 1 && k5row.C1005 > 0 && k5row.C1006 > k5row.C1023)
                        {
                            outrec_.IsPrint = true;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;
                    // The same gate as 超過額, with the comparison reversed. When C1006 equals C1023,
                    // neither record prints.
                    case "不足額":
                        if (k5row != null && k5row.C1051 == 1 && k5row.C1005 > 0 && k5row.C1006 < k5row.C1023)
                        {
                            outrec_.IsPrint = true;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;
                }

                //player.Outrec.FieldNameで表示の調整
                switch (outrec_.FieldName.ToString())
                {
                    // The SeiriNumber option chooses the number: "0" uses KSYAIN1 C11, "1" uses
                    // KOBETU6 C1063, and any other value hides the field.
                    case "PRINT_NUMBER":
                        switch(ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SeiriNumber.ToString())
                        {
                            case "0" :  // 社員番号を印字する
                                {
                                    if (this.DataRows[0].Length > recno_)
                                    {
                                        // The layout's format string is applied to C11. A
                                        // formatted result of exactly "0" is hidden, so an
                                        // employee number of zero prints nothing.
                                        outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, this.DataRows[0][recno_]["C11"]);
                                        if (outrec_.Text[0] == "0")
                                        {
                                            outrec_.IsPrint = false;
                                        }
                                        return;
                                    }

                                    outrec_.IsPrint = false;
                                }
                                break;

                            case "1" :  // 給与支払報告書番号を印字する
                                {
                                    if (this.DataRows[5].Length > recno_)
                                    {
                                        // Unlike the "0" branch, a formatted "0" still prints
                                        // here.
                                        outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, this.DataRows[5][recno_]["C1063"]);
                                        return;
                                    }
                                    outrec_.IsPrint = false;
                                }
                                break;

                            // This return and the returns after the switch skip nothing more,
                            // because the outer case ends there as well.
                            default:    //印字しない
                                {
                                    outrec_.IsPrint = false;
                                }
                                return;
                        }
                        return;
                    case "PRINT_ZENSYOKU"://前職分
                        // Without a KOBETU1 row at recno_ there is nothing to describe, so the
                        // block is hidden.
                        if (this.DataRows[3].Length <= recno_)
                        {
                            outrec_.IsPrint = false;
                            return;
                        }

                        //前職分①
                        string zenName1 = "";

                        //前職分②
                        string zenName2 = "";

                        //前職分③
                        string zenName3 = "";

                        //前職分④
                        string zenName4 = "";

                        // Reads the earlier-employment values from KOBETU1 columns C321..C328. The
                        // C323..C325 columns are cast to int and C326..C328 to decimal, so the row
                        // must hold those types.
                        string zen1 = this.DataRows[3][recno_]["C321"].ToString();
                        string zen2 = this.DataRows[3][recno_]["C322"].ToString();
                        int zen3_1 = (int)this.DataRows[3][recno_]["C323"];
                        int zen3_2 = (int)this.DataRows[3][recno_]["C324"];
                        int zen3_3 = (int)this.DataRows[3][recno_]["C325"];
                        decimal zen4_1 = (decimal)this.DataRows[3][recno_]["C326"];
                        decimal zen4_2 = (decimal)this.DataRows[3][recno_]["C327"];
                        decimal zen4_3 = (decimal)this.DataRows[3][recno_]["C328"];

                        // Byte budget for the first printed line. It is raised by 2 when a date is
                        // appended.
                        int rightMargin = 100; //印字できる領域の右マージン

                        if (zen1 != "")
                        {
                            zenName1 = zen1;
                        }

                        if (zen2 != "")
                        {
                            zenName2 = zen2;
                        }

                        // A date part that is zero prints as two spaces, and the others are padded
                        // to width 2. For example, 5, 0, 31 gives "令和 5年  月31日退職".
                        if (zen3_1 != 0 || zen3_2 != 0 || zen3_3 != 0)
                        {
                            zenName2 += "　" + string.Format("令和{0}年{1}月{2}日退職",
                                (zen3_1 == 0 ? "  " : zen3_1.ToString().PadLeft(2, ' ')),
                                (zen3_2 == 0 ? "  " : zen3_2.ToString().PadLeft(2, ' ')),
                                (zen3_3 == 0 ? "  " : zen3_3.ToString().PadLeft(2, ' ')));
                            // Budget becomes 102 bytes once the date is part of zenName2.
                            rightMargin = rightMargin + 2;
                        }

                        // The amounts use the "N0" format, so 1234567 prints as 1,234,567 with the
                        // current culture's group separator.
                        if (zen4_1 != 0 || zen4_2 != 0 || zen4_3 != 0)
                        {
                             zenName3 = "支払金額　" + zen4_1.ToString("N0") + "円" +
                                "　徴収税額　" + zen4_2.ToString("N0") + "円" +
                                "　社会保険料等　" + zen4_3.ToString("N0") + "円";
                        }

                        if (HoteiUtility.GetStringByteSize(zenName1 + zenName2) <= rightMargin)
                        {
                            if (zenName2 != "")
                            {
                                zenName1 = zenName1 + "　" + zenName2;
                            }

                            zenName2 = zenName3;
                        }
                        else
                        {
                            zenName4 = zenName3;
                        }

                        if (zenName1 != "")
                        {
                            zenName1 = "(前職分)　" + zenName1;
                        }

                        // Replaces the whole text array with three lines, so the layout record
                        // must accept three lines.
                        outrec_.Text = new string[] { zenName1, "　　　　　" + zenName2, "　　　　　" + zenName4 };
                        return;
                    case "PRINT_172":
                        // Shows the field only when C1051 == 1, KOBETU2 C1925 == 0 and KOBETU5
                        // C1064 is non-zero. PRINT_173 uses the same test.
                        if ((k5row != null) && (k5row.C1051 == 1) && (k2row != null) &&
                            (k2row.C1925 == 0) && (k5row.C1064 != 0))
                        {
                            outrec_.IsPrint = true;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        return;
                    case "PRINT_173":
                        if ((k5row != null) && (k5row.C1051 == 1) && (k2row != null) &&
                            (k2row.C1925 == 0) && (k5row.C1064 != 0))
                        {
                            // For example, C1064 = 12345 prints "〔12,345円〕". IsPrint is not set on
                            // success, so it keeps its incoming value.
                            outrec_.Text[0] = "〔" + k5row.C1064.ToString("N0") + "円〕";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        return;
                    case "PRINT_TEKIYOU"://摘要
                        // Keeps the incoming IsPrint only when C401 is 0, C1005 is at most
                        // 20,000,000 and C1047 is non-zero. Any other combination hides the
                        // summary.
                        if ((k2row == null || k2row.C401 == 0) && k5row != null &&
                            !(k5row.C1005 > 20000000) && k5row.C1047 != 0)
                        {
                            return;
                        }

                        outrec_.IsPrint = false;
                        return;
                    case "PRINT_KINGAKU1": //金額１ ：収入金額②
                        if ((k5row != null) && (k5row.C1051 == 1))
                        {
                            // The sign goes into IsMinus and the text gets the absolute value. For
                            // example, -300 becomes text "300" with IsMinus true.
                            money = k2row.C427;
                            outrec_.IsMinus = money < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(money));

                            if (money == 0)
                            {
                                // A zero amount still prints when C1005 > 0 and C1014 is non-zero.
                                // Otherwise it is hidden.
                                outrec_.IsPrint = k5row.C1005 > 0 && k5row.C1014 != 0;
                            }
                            else
                            {
                                outrec_.IsPrint = true;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;
                    case "PRINT_KINGAKU2"://金額２ ：収入金額②
                        if ((k5row != null) && (k5row.C1051 == 1))
                        {
                            // Where the amount comes from depends on the KKIHON_T_1_1_4 setting.
                            // Value 0 sums KOBETU4 C1455 and C1456, value 1 sums KOBETU3 C753 and
                            // C768, and any other value gives zero, which hides the field.
                            if (dm_["KKIHON_T_1_1_4"].I == 0) //その他
                            {
                                money = (decimal)this.DataRows[6][recno_]["C1455"] + (decimal)this.DataRows[6][recno_]["C1456"]; //給与
                            }
                            else if (dm_["KKIHON_T_1_1_4"].I == 1)
                            {
                                money = (decimal)this.DataRows[2][recno_]["C753"] + (decimal)this.DataRows[2][recno_]["C768"]; //給与
                            }
                            else
                            {
                                money = 0;
                            }
                            outrec_.IsMinus = money < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(money));

                            outrec_.IsPrint = money != 0;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;
                    case "PRINT_KINGAKU3"://金額３ ：収入金額②
                        if ((k5row != null) && (k5row.C1051 == 1))
                        {
                            if (dm_["KKIHON_T_1_1_4"].I == 0) //その他
                            {
                                // Value 0 reads KOBETU4 C892. Every other value, not just 1, reads
                                // KOBETU3 C758.
                                money = (decimal)this.DataRows[6][recno_]["C892"]; //賞与
                            }
                            else
                            {
                                money = (decimal)this.DataRows[2][recno_]["C758"]; //賞与
                            }
                            outrec_.IsMinus = money < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(money));
                            outrec_.IsPrint = money != 0;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;

                    case "PRINT_KINGAKU4"://金額４ ：収入金額②
                        if ((k5row != null) && (k5row.C1051 == 1))
                        {
                            // Reads KOBETU5 C1009 directly, with no dependence on the setting.
                            money = k5row.C1009; //賞与
                            outrec_.IsMinus = money < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(money));
                            outrec_.IsPrint = money != 0;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;

                    case "PRINT_KINGAKU5"://金額５ ：収入金額②
                        if ((k5row != null) && (k5row.C1051 == 1))
                        {
                            if (dm_["KKIHON_T_1_1_4"].I == 0) //その他
                            {
                                // Each amount counts only when its flag column holds "1". For
                                // example, flags 1, 0, 1 with amounts 100, 200, 300 give 400.
                                money = (this.DataRows[6][recno_]["C906"].ToString() == "1" ? (decimal)this.DataRows[6][recno_]["C905"] : 0)
                                    + (this.DataRows[6][recno_]["C916"].ToString() == "1" ? (decimal)this.DataRows[6][recno_]["C915"] : 0)
                                    + (this.DataRows[6][recno_]["C926"].ToString() == "1" ? (decimal)this.DataRows[6][recno_]["C925"] : 0);
                            }
                            else
                            {
                                money = (decimal)this.DataRows[2][recno_]["C761"];    //その他
                            }
                            outrec_.IsMinus = money < 0;
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(money));
                            outrec_.IsPrint = (money != 0);
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;

                    case "KOBETU_D_2_C692": //備考
                    case "KOBETU_D_2_C693": //備考
                    case "KOBETU_D_2_C694": //備考
                    case "KOBETU_D_2_C697": //備考
                    case "KOBETU_D_2_C698": //備考
                    case "KOBETU_D_2_C699": //備考
                    case "KOBETU_D_2_C702": //備考
                    case "KOBETU_D_2_C703": //備考
                    case "KOBETU_D_2_C705": //備考
                    case "KOBETU_D_2_C706": //備考
                    case "KOBETU_D_2_C707": //備考
                    case "KOBETU_D_2_C708": //備考
                    case "KOBETU_D_2_C730": //退職手当の受け取りの状況
                        // Each field is hidden when its matching A_C column holds 5. For example,
                        // C692 reads A_C692 as a byte. An empty KOBETU2 slot does not hide it,
                        // because k2row is never null here.
                        outrec_.IsPrint = (k2row != null && ((byte)k2row[string.Format("A_C{0}", outrec_.FieldName.要素３)]) != 5);
                        return;
                    case "KSYAIN_D_1_C15"://fax

                        // Short text of 16 bytes or less gets a 2.9 font and a stretch of 1.
                        // Longer text keeps the layout's own font and stretch.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 16)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.9f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);

                            outrec_.Stretch = 1; //横の拡大率欄
                        }
                        break;
                    case "KSYAIN_D_1_C18"://mail
                        // A two-part address is first joined into one line, so the size checks
                        // below measure the full text.
                        if (outrec_.Text.Length == 2)
                        {
                            outrec_.Text = new string[] { string.Join("", outrec_.Text) };
                        }

                        // The thresholds are checked in order: 48 bytes or less gets a 3 font with
                        // stretch 1, 49 to 64 gets a 2.7 font with stretch 1.1, and anything
                        // longer is left as laid out.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 48)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);

                            outrec_.Stretch = 1; //横の拡大率欄
                        }
                        else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 64)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.7f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);

                            outrec_.Stretch = 1.1f;
                        }
                        break;
                    case "PRINT_NENBUN":
                        // The year is X_NENBUN plus 2018. For example, 6 gives 2024, which prints
                        // as "二〇二四年".
                        int nenbun = dm_["X_NENBUN"].I + 2018;
                        string strNenbun = nenbun.ToString();

                        string KanNengo = ConvertSeirekiToKansuji(strNenbun);

                        outrec_.Text[0] = KanNengo + "年";
                        return;
                    case "KSYAIN_D_1_C14":
                        if( HoteiUtility.GetStringByteSize(outrec_.Text[0])<=20)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.1f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);

                            outrec_.Stretch = 1; //横の拡大率欄
                        }
                        break;
                    case "KSYAIN_D_1_C51":
                        //生
                        if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == 0 && this.DataRows[0].Length > recno_)
                        {
                            DB.KSYAIN1Row sRow = (DB.KSYAIN1Row)this.DataRows[0][recno_];

                            // With the Seinengappi option at 0, the text becomes KSYAIN1 C55. With
                            // any other value, the layout's own text is kept and still goes
                            // through the mapping below.
                            outrec_.Text[0] = sRow.C55;

                            //5文字だったら、const 2.1で描いていくとすると、2足りなくなる
                            if (sRow.C56 >= 100)
                            {
                                // Moves the box 2 units to the left when C56 is 100 or more, to
                                // fit one more character.
                                outrec_.Range = new RectangleF(
                                    outrec_.Range.X - 2,
                                    outrec_.Range.Y,
                                    outrec_.Range.Width,
                                    outrec_.Range.Height);
                            }
                        }
                        // Maps a one-character era to its full name. Anything else, including text
                        // that is already a full name, becomes empty.
                        switch (outrec_.Text[0])
                        {
                            case "明":
                                outrec_.Text[0] = "明治";
                                break;
                            case "大":
                                outrec_.Text[0] = "大正";
                                break;
                            case "昭":
                                outrec_.Text[0] = "昭和";
                                break;
                            case "平":
                                outrec_.Text[0] = "平成";
                                break;
                            case "令":
                                outrec_.Text[0] = "令和";
                                break;
                            default:
                                outrec_.Text[0] = "";
                                break;
                        }
                        break;
                    case "KSYAIN_D_1_C52":
                        if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == 0 && this.DataRows[0].Length > recno_)
                        {
                            DB.KSYAIN1Row sRow = (DB.KSYAIN1Row)this.DataRows[0][recno_];

                            // A zero C56 is hidden rather than printed as "0". With the option not
                            // 0, the text is left unchanged.
                            if(sRow.C56 != 0)
                            {
                                outrec_.Text[0] = sRow.C56.ToString();
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "KOBETU_D_4_C116": //退職勤務年数①の上欄に印字するもの
                    case "KOBETU_D_4_C134": //退職勤務年数②の上欄に印字するもの
                    case "KOBETU_D_4_C157": //退職所得①の上欄に印字するもの
                    case "KOBETU_D_4_C177": //退職所得②の上欄に印字するもの
                    case "KOBETU_D_4_C207": //退職するに至った事由①上段
                    case "KOBETU_D_4_C253": //税金計算の方法①上段扱いで出力
                    case "KOBETU_D_4_C226": //退職控除額②の上欄に印字するもの
                    case "KOBETU_D_4_C247": //退職所得控除額②の上欄に印字するもの
                    case "KOBETU_D_4_C287": //退職手当等の収入金額２②の上欄に印字するもの
                    case "KOBETU_D_4_C307": //税金計算の方法③上段扱いで出力
                        // The condition text picks the test, using A for C158, C178, C248 and C288
                        // and B for C159, C179, C249 and C289. 二段目下 prints when any B is non-zero.
                        // 三段目上 prints when any A is non-zero and all B are zero. 一段書き prints when
                        // all of A and B are zero. Any other text leaves IsPrint unchanged.
                        if (outrec_.Jyoken.個別判定要素 == "二段目下")
                        {
                            outrec_.IsPrint = k1row.C159 != 0 || k1row.C179 != 0 || k1row.C249 != 0 || k1row.C289 != 0;
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "三段目上")
                        {
                            outrec_.IsPrint = (k1row.C158 != 0 || k1row.C178 != 0 || k1row.C248 != 0 || k1row.C288 != 0) &&
                                (k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0);
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "一段書き")
                        {
                            outrec_.IsPrint = (k1row.C158 == 0 && k1row.C178 == 0 && k1row.C248 == 0 && k1row.C288 == 0) &&
                                (k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0);
                        }
                        return;
                    case "KOBETU_D_4_C115": //退職勤務年数①の下欄に印字するもの
                    case "KOBETU_D_4_C133": //退職勤務年数②の下欄に印字するもの
                    case "KOBETU_D_4_C156": //退職所得①の下欄に印字するもの
                    case "KOBETU_D_4_C176": //退職所得②の下欄に印字するもの
                    case "KOBETU_D_4_C206": //退職するに至った事由①下段
                    case "KOBETU_D_4_C252": //退職控除額②の下欄に印字するもの
                    case "KOBETU_D_4_C225": //退職控除額②の下欄に印字するもの
                    case "KOBETU_D_4_C246": //退職所得控除額②の下欄に印字するもの
                    case "KOBETU_D_4_C286": //退職手当等の収入金額２②の下欄に印字するもの
                    case "KOBETU_D_4_C306": //税金計算の方法③下段扱いで出力
                    case "KOBETU_D_4_C118": //要領通りの年数【１段書き】 
                    case "KOBETU_D_4_C136": //要領通りの年数【１段書き】 
                    case "KOBETU_D_4_C159": //要領通りの年数【１段書き】 
                    case "KOBETU_D_4_C179": //要領通りの年数【１段書き】 
                    case "KOBETU_D_4_C209": //要領通りの年数【１段書き】 
                    case "KOBETU_D_4_C228": //要領通りの年数 【１段書き】
                    case "KOBETU_D_4_C289": //要領通りの年数【１段書き】 
                    case "KOBETU_D_4_C309": //要領通りの年数【１段書き】 
                        // An exact match on 一段書き prints when all four B columns (C159, C179, C249,
                        // C289) are zero. An exact match on 二段書き prints when any of them is
                        // non-zero.
                        if (outrec_.Jyoken.個別判定要素 == "一段書き")
                        {
                            outrec_.IsPrint = k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0;
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "二段書き")
                        {
                            outrec_.IsPrint = k1row.C159 != 0 || k1row.C179 != 0 || k1row.C249 != 0 || k1row.C289 != 0;
                        }
                        return;
                    case "KOBETU_D_4_C117": //勤続年数、事由(10/1)が１行出力扱い（上下）
                    case "KOBETU_D_4_C135": //勤続年数、事由(10/1)が１行出力扱い（上下）
                    case "KOBETU_D_4_C158": //勤続年数、事由(10/1)が１行出力扱い（上下）
                    case "KOBETU_D_4_C178": //勤続年数、事由(10/1)が１行出力扱い（上下）
                    case "KOBETU_D_4_C208": //勤続年数、事由(10/1)が１行出力扱い（上下）
                    case "KOBETU_D_4_C227": //勤続年数、事由(10/1)が１行出力扱い（上下）
                    case "KOBETU_D_4_C288": //勤続年数、事由(10/1)が１行出力扱い（上下）
                    case "KOBETU_D_4_C308": //勤続年数、事由(10/1)が１行出力扱い（上下）
                        // Substring matching lets one condition text carry several words. The
                        // checks run in order, so a text containing 一段書き takes the first branch
                        // whatever else it contains.
                        if (outrec_.Jyoken.個別判定要素.IndexOf("一段書き") != -1)
                        {
                            outrec_.IsPrint = k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0;
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("三段目下") != -1)
                        {
                            outrec_.IsPrint = (k1row.C158 != 0 || k1row.C178 != 0 || k1row.C248 != 0 || k1row.C288 != 0) &&
                                (k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("二段書き") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("三段目上") != -1)
                        {
                            outrec_.IsPrint = k1row.C159 != 0 || k1row.C179 != 0 || k1row.C249 != 0 || k1row.C289 != 0;
                        }
                        return;

                    case "PRINT_ZEIRITSU2": 
                        // PRINT_ZEIRITSU2 and C254 print only when all four B columns are zero.
                        outrec_.IsPrint = k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0;
                        return;
                    case "KOBETU_D_4_C254":
                        outrec_.IsPrint = k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0;
                        return;
                    case "PRINT_ZEIRITSU3":
                        // PRINT_ZEIRITSU3 needs all eight A and B columns to be zero.
                        outrec_.IsPrint = (k1row.C158 == 0 && k1row.C178 == 0 && k1row.C248 == 0 && k1row.C288 == 0) &&
                            (k1row.C159 == 0 && k1row.C179 == 0 && k1row.C249 == 0 && k1row.C289 == 0);
                        return;
                    case "KOBETU_D_4_C248":
                    case "KOBETU_D_4_C249":
                        //1段書きを基準に2段書きを印字する
                        if (outrec_.Jyoken.個別判定要素 == "二段書き" || outrec_.Jyoken.個別判定要素 == "三段目上")
                        {
                            // These use no91PrintType, which SetViewIndex took from the first
                            // KOBETU1 row rather than the row at recno_. For recno_ 0 the result
                            // agrees with the direct column tests above.
                            outrec_.IsPrint = (no91PrintType == PrintKGENBO.DrawKGENBO.No91PrintType.二行);
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "一段書き" || outrec_.Jyoken.個別判定要素 == "三段目下")
                        {
                            outrec_.IsPrint = (no91PrintType == PrintKGENBO.DrawKGENBO.No91PrintType.一行);
                        }
                        return;
                    case "KOBETU_D_4_C368":
                    case "KOBETU_D_4_C369":
                        // The condition is split on ';' and each word is tested only while IsPrint
                        // is still true. For example, "一段書き;二段書き" in 一行 mode first leaves IsPrint
                        // true and then sets it false.
                        foreach (string qq in outrec_.Jyoken.個別判定要素.Split(';'))
                        {
                            if (outrec_.IsPrint)
                            {
                                if (qq == "二段書き")
                                {
                                    outrec_.IsPrint = (no91PrintType == PrintKGENBO.DrawKGENBO.No91PrintType.二行);

                                }
                                else if (qq == "一段書き")
                                {
                                    outrec_.IsPrint = (no91PrintType == PrintKGENBO.DrawKGENBO.No91PrintType.一行);

                                }
                            }
                        }
                        // A non-zero value in the field's own KOBETU1 column flips IsMinus, so a
                        // value already marked negative prints as positive. Text that does not
                        // parse as decimal hides the field.
                        if (decimal.TryParse(k1row["C" + outrec_.FieldName.要素３].ToString(), out money))
                        {
                            if (money != 0)
                            {
                                outrec_.IsMinus = !outrec_.IsMinus;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        return;

                    case "KOBETU_D_5_C1047":
                        // Applies only to records flagged 実体なし, and requires C1051 == 1. 有 hides
                        // the record when C1047 is 0, and 無 hides it when C1047 is non-zero.
                        // Records not flagged fall through unchanged.
                        if (outrec_.Jyoken.実体なし)
                        {
                            if (k5row != null && k5row.C1051 == 1)
                            {
                                if (outrec_.Jyoken.個別判定要素 == "有" && k5row.C1047 == 0)
                                {
                                    outrec_.IsPrint = false;
                                    return;
                                }

                                if (outrec_.Jyoken.個別判定要素 == "無" && k5row.C1047 != 0)
                                {
                                    outrec_.IsPrint = false;
                                    return;
                                }
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                                return;
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// Converts each digit character to its kanji numeral, one character at a time, so
            /// "2024" becomes "二〇二四". Non-digit characters are copied as they are.
            /// </summary>
            private string ConvertSeirekiToKansuji(string seireki_)
            {
                string[] char10 = new string[] { "〇", "一","二","三","四","五","六","七","八","九" };
                string[] char10ex = new string[] { "", "十", "二十", "三十" };

                StringBuilder retvalue = new StringBuilder();

                for(int i = 0;i < seireki_.Length; i++)
                {
                    string tmp = seireki_[i].ToString();
                    int iTmp;
                    if (int.TryParse(tmp, out iTmp))
                    {
                        // Only a 1 in the third position becomes "十". For example, "2018" gives
                        // "二〇十八". Because the branch needs iTmp == 1, only the entry at index 1 of
                        // char10ex is ever used.
                        if(i == 2 && iTmp == 1)
                        {
                            retvalue.Append(char10ex[iTmp]);
                        }
                        else
                        {
                            retvalue.Append(char10[iTmp]);
                        }
                    }
                    else
                    {
                        // Characters that do not parse as an int are appended unchanged.
                        retvalue.Append(tmp);
                    }
                }
               

                return retvalue.ToString();
            }

        }



        #endregion
    }
}
