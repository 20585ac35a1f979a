/*
 * Turns a print selection into a list of page-drawing objects for the GENHYO family of forms, and
 * supplies the per-field rules those pages print with. PrintGENHYO reads the KSAIN1 and KSITYO1
 * tables and a list from ListManager, orders the selected employees as its constructor flags
 * request, and appends one DrawGENHYO per page to drawClasses. Single-person forms receive a view
 * index, while the two-up forms receive a pair of C1 values; the correction-list overload is
 * passed to TeiseiControlClass. Each DrawGENHYO keeps its source rows in base.DataRows and
 * registers JyokenPrint, Zero, Inji and GetMynumber as delegates. Those delegates read the same
 * DataRows and DataManager values to decide each output record's visibility, text, font, position
 * and color.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.FendevioCipher;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 帳票印刷：源泉徴収票クラス実装
    /// </summary>
    internal class PrintGENHYO : PrintClass
    {
        #region メンバ変数群
        /// <summary>プレビュー表示フラグ</summary>
        private bool previewFlg = false;

        /// <summary>
        /// When true and isSortSityou is false, the bool[] overload groups the selected rows by
        /// their C12 value, following the order of the ListManager list. The flag is also handed on
        /// to TeiseiControlClass.
        /// </summary>
        private bool isSortSyozoku = false;
        /// <summary>
        /// Takes priority over isSortSyozoku. When it is true, selected rows are grouped by
        /// matching C2 against the C1 of KSITYO1 rows, taken in VIEWIDX order.
        /// </summary>
        private bool isSortSityou = false;
        #endregion

        #region 生成
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id_">帳票ID</param>
        /// <param name="dm_">データマネージャ</param>
        /// <param name="reviewFlg_">プレビュー表示フラグ</param>
        public PrintGENHYO(string id_, DataManager dm_, bool reviewFlg_, bool isSortSyozoku_, bool isSortSityou_)
            : base(id_, dm_)
        {
            // The constructor only stores the flags. No table is read until one of the
            // SetSelectedItems overloads runs.
            this.previewFlg = reviewFlg_;
            this.isSortSyozoku = isSortSyozoku_;
            this.isSortSityou = isSortSityou_;
        }
        #endregion

        #region パブリック メソッド
        /// <summary>
        /// 帳票データセットの追加（オーバーライド）
        /// </summary>
        /// <param name="item_">帳票インデックスNo</param>
        public override void SetSelectedItems(int item_)
        {
            // The first page always uses this print's own ID and the requested view index. In
            // preview mode a second page may be appended after it.
            DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
            dcGENHYO.ViewIndex = item_;
            drawClasses.Add(dcGENHYO);

            if (this.previewFlg)
            {
                // プレビューフラグが立っている場合
                base.DocumentName = "給与所得の源泉徴収票";
                // Precondition: a KSYAIN1 row with VIEWIDX equal to item_ must exist, because an
                // empty Select result indexed at [0] throws IndexOutOfRangeException.
                DB.KSYAIN1Row drowKSYAIN1 = (DB.KSYAIN1Row)base.DataManager.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = {0}", item_))[0];
                // KOBETU6 is looked up by the employee row's C1 and not by item_. This is the same
                // KSYAIN1.C1-to-KOBETU6.VIEWIDX link that SetViewIndex uses.
                DB.KOBETU6Row drowKOBETU6 = (DB.KOBETU6Row)base.DataManager.T.Tables["KOBETU6"].Select(string.Format("VIEWIDX = {0}", ((DB.KSYAIN1Row)drowKSYAIN1).C1))[0];
                // Only when C1062 is 0 does preview gain a second page with the fixed ID GENHYO_21
                // for the same employee. It is added after the main page, so it previews second.
                if (drowKOBETU6.C1062 == 0)
                {
                    dcGENHYO = new DrawGENHYO("GENHYO_21", "HoteiPrn37.dll", base.DataManager);
                    // Because of the filter above, this equals item_.
                    dcGENHYO.ViewIndex = drowKSYAIN1.VIEWIDX;
                    drawClasses.Add(dcGENHYO);
                }
            }
        }
        /// <summary>
        /// 帳票データセットの追加（オーバーライド）
        /// </summary>
        /// <param name="items_">チェック有価無償ブール式配列</param>
        public override void SetSelectedItems(bool[] items_)
        {
            // Only GENHYO_20 and the listed two-up IDs are handled. Any other ID leaves
            // drawClasses unchanged.
            switch (base.ID)
            {
                case "GENHYO_20":
                    #region GENHYO
                    // items_ is positional: items_[i] refers to the i-th KSYAIN1 row in VIEWIDX
                    // order. It must not be longer than that row set, or drows[i] goes out of
                    // range.
                    if (items_.Length > 0)
                    {
                        // An empty filter with a VIEWIDX sort returns every employee row in
                        // display order, which is the order items_ was built against.
                        DataRow[] drows = base.DataManager.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");
                        if (isSortSityou)
                        {
                            // The outer loop over municipalities and the inner loop over employees
                            // group the pages. Example: KSITYO1 C1 values 5 then 3, and selected
                            // employees with C2 = 3, 5, 5 give the two C2 = 5 pages first, then
                            // the C2 = 3 page.
                            foreach (DB.KSITYO1Row drow in base.DataManager.T.Tables["KSITYO1"].Select("", "VIEWIDX"))
                            {
                                for (int i = 0; i < items_.Length; i++)
                                {
                                    // A selected employee whose C2 is non-zero but matches no
                                    // KSITYO1 C1 is added by neither this loop nor the one below.
                                    if (items_[i] && (int)drows[i]["C2"] == drow.C1)
                                    {
                                        DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
                                        dcGENHYO.ViewIndex = (int)drows[i]["VIEWIDX"];
                                        drawClasses.Add(dcGENHYO);
                                    }
                                }
                            }

                            //市町選択なし分
                            for (int i = 0; i < items_.Length; i++)
                            {
                                // Selected employees with C2 of 0 are appended after all the
                                // grouped ones.
                                if (items_[i] && (int)drows[i]["C2"] == 0)
                                {
                                    DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
                                    dcGENHYO.ViewIndex = (int)drows[i]["VIEWIDX"];
                                    drawClasses.Add(dcGENHYO);
                                }
                            }
                        }
                        else if (isSortSyozoku)
                        {
                            // The list rows are compared by their column 0 text. The loop below
                            // starts at row 2, so the first two list rows never match an employee.
                            string[,] arraySyozoku = ListManager.GetList(base.DataManager, "KSYAIN_D_1_C12", "");   //一覧順序から取得する

                            for (int i = 2; i < arraySyozoku.GetLength(0); i++)
                            {
                                for (int j = 0; j < items_.Length; j++)
                                {
                                    // A C12 value that appears in more than one list row produces
                                    // one page per appearance for the same employee.
                                    if (items_[j] && drows[j]["C12"].ToString() == arraySyozoku[i, 0])
                                    {
                                        DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
                                        dcGENHYO.ViewIndex = (int)drows[j]["VIEWIDX"];
                                        drawClasses.Add(dcGENHYO);
                                    }
                                }
                            }

                            //所属選択なし分
                            for (int i = 0; i < items_.Length; i++)
                            {
                                // Employees with an empty C12 are appended after every grouped
                                // page.
                                if (items_[i] && drows[i]["C12"].ToString() == "")
                                {
                                    DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
                                    dcGENHYO.ViewIndex = (int)drows[i]["VIEWIDX"];
                                    drawClasses.Add(dcGENHYO);
                                }
                            }
                        }
                        else
                        {
                            // With no sort flag, pages follow VIEWIDX order, one per checked
                            // position.
                            for (int i = 0; i < items_.Length; i++)
                            {
                                if (items_[i])
                                {
                                    DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
                                    dcGENHYO.ViewIndex = (int)drows[i]["VIEWIDX"];
                                    drawClasses.Add(dcGENHYO);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With an empty selection, one page for view index 1 is still produced.
                        DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
                        dcGENHYO.ViewIndex = 1;
                        drawClasses.Add(dcGENHYO);
                    }
                    #endregion
                    break;
                // These IDs print two employees per sheet. The selected rows are first collected
                // into a table, then consumed in pairs.
                case "GENHYO_14":
                case "GENHYO_14_H":
                case "GENHYO_15":
                case "GENHYO_15_H":
                case "GENHYO_15_PDF":
                case "GENHYO_16":
                case "GENHYO_16_H":
                case "GENHYO_17":
                case "GENHYO_17_C":
                case "GENHYO_17_M":
                case "GENHYO_18":
                case "GENHYO_19":
                    #region GENHYO_H
                    if (items_.Length > 0)
                    {
                        // The working table needs KSYAIN1's columns but none of its rows. Copy
                        // followed by Rows.Clear gives an empty table with the same schema, and
                        // rows are then added to it in the chosen sort order.
                        DataTable drowsKSYAIN1 = base.DataManager.T.Tables["KSYAIN1"];
                        DataRow[] drows = drowsKSYAIN1.Select(string.Empty, "VIEWIDX");
                        DataTable newTable = new DataTable();
                        newTable = drowsKSYAIN1.Copy();
                        newTable.Rows.Clear();
                        if (isSortSityou)
                        {
                            //市区町村順
                            foreach (DB.KSITYO1Row drow in base.DataManager.T.Tables["KSITYO1"].Select("", "VIEWIDX"))
                            {
                                for (int i = 0; i < items_.Length; i++)
                                {
                                    if (items_[i] && (int)drows[i]["C2"] == drow.C1)
                                    {
                                        // NewRow plus ItemArray copies the values into the working
                                        // table, so the rows in KSYAIN1 itself are left untouched.
                                        DataRow row = newTable.NewRow();
                                        row.ItemArray = drows[i].ItemArray;
                                        newTable.Rows.Add(row);
                                    }
                                }
                            }
                            //市区町村選択なし
                            for (int i = 0; i < items_.Length; i++)
                            {
                                // Unmatched employees with C2 of 0 go to the end, as in the
                                // GENHYO_20 branch.
                                if (items_[i] && (int)drows[i]["C2"] == 0)
                                {
                                    DataRow row = newTable.NewRow();
                                    row.ItemArray = drows[i].ItemArray;
                                    newTable.Rows.Add(row);
                                }
                            }
                        }
                        else if (isSortSyozoku)
                        {
                            // The same ListManager list and skip-two-rows loop as the GENHYO_20
                            // branch. Duplicate list entries duplicate rows here too.
                            string[,] arraySyozoku = ListManager.GetList(base.DataManager, "KSYAIN_D_1_C12", "");

                            for (int i = 2; i < arraySyozoku.GetLength(0); i++)
                            {
                                for (int j = 0; j < items_.Length; j++)
                                {
                                    if (items_[j] && drows[j]["C12"].ToString() == arraySyozoku[i, 0])
                                    {
                                        DataRow row = newTable.NewRow();
                                        row.ItemArray = drows[j].ItemArray;
                                        newTable.Rows.Add(row);
                                    }
                                }
                            }
                            //所属選択なし分
                            for (int i = 0; i < items_.Length; i++)
                            {
                                if (items_[i] && drows[i]["C12"].ToString() == "")
                                {
                                    DataRow row = newTable.NewRow();
                                    row.ItemArray = drows[i].ItemArray;
                                    newTable.Rows.Add(row);
                                }
                            }
                        }
                        else
                        {
                            // With no sort flag, checked rows are copied in VIEWIDX order.
                            for (int i = 0; i < items_.Length; i++)
                            {
                                if (items_[i])
                                {
                                    DataRow row = newTable.NewRow();
                                    row.ItemArray = drows[i].ItemArray;
                                    newTable.Rows.Add(row);
                                }
                            }
                        }

                        // The collected rows are taken back out as an array so they can be indexed
                        // in pairs.
                        drows = newTable.Select();

                        // Two slots, reused on every iteration, that hold the C1 values of the two
                        // employees on one sheet. -1 marks an empty slot.
                        int[] viewIdxs = new int[2];

                        // 2行ずつで回す
                        for (int i = 0; i < drows.Length; i += 2)
                        {
                            // The page ID can differ from this print's ID only for 14, 15 and 16,
                            // which have single-sided and two-up variants. Every other ID is used
                            // unchanged.
                            string pid = base.ID;
                            // True only for a trailing odd row. Example: 5 rows form the pairs
                            // (0,1) and (2,3), then i = 4 leaves row 4 alone, so the _H variant is
                            // used for that last sheet.
                            if (i + 1 >= drows.Length)
                            {
                                // 1行のみの場合、片面用の帳票を利用
                                if (base.ID == "GENHYO_14")
                                    pid = "GENHYO_14_H";
                                if (base.ID == "GENHYO_15")
                                    pid = "GENHYO_15_H";
                                if (base.ID == "GENHYO_16")
                                    pid = "GENHYO_16_H";
                            }
                            else
                            { // 2行の場合、通常の帳票を利用
                                // A full pair always uses the two-up variant, even when this print
                                // was created with an _H ID.
                                if (base.ID == "GENHYO_14_H")
                                    pid = "GENHYO_14";
                                if (base.ID == "GENHYO_15_H")
                                    pid = "GENHYO_15";
                                if (base.ID == "GENHYO_16_H")
                                    pid = "GENHYO_16";
                            }


                            // The chosen ID goes to the base constructor. The DrawGENHYO
                            // constructor then replaces any _H ID in base.ID with its plain form.
                            DrawGENHYO dcGENHYO = new DrawGENHYO(pid, "HoteiPrn37.dll", base.DataManager);

                            // These are C1 values, not view indexes, which is why SetDataRow(int,
                            // int) filters KSYAIN1 on C1. Example: for a final single row, slot 1
                            // becomes -1 and that person's row arrays come back empty.
                            viewIdxs[0] = ((i < drows.Length) ? (int)drows[i]["C1"] : -1);
                            viewIdxs[1] = ((i + 1 < drows.Length) ? (int)drows[i + 1]["C1"] : -1);

                            // Picks up both employees' KSYAIN1 and KOBETU6 rows for this sheet
                            // before the page is queued.
                            dcGENHYO.SetDataRow(viewIdxs[0], viewIdxs[1]);
                            drawClasses.Add(dcGENHYO);
                        }
                    }
                    else
                    {
                        //１行も選択されていない場合、ブランクで印刷
                        DrawGENHYO dcGENHYO = new DrawGENHYO(base.ID, "HoteiPrn37.dll", base.DataManager);
                        // Both slots are -1, so every DataRows array is empty and the form prints
                        // with no employee data.
                        dcGENHYO.SetDataRow(-1, -1);
                        drawClasses.Add(dcGENHYO);
                    }
                    #endregion

                    break;
            }
        }
        /// <summary>
        /// 帳票データセットの追加（オーバーライド）
        /// </summary>
        /// <param name="SelectItems_">条件：チェック有価無償ブール式リスト</param>
        /// <param name="ViewIdx_">条件：社員用ビューインデックスNoリスト</param>
        /// <param name="TargetTeisei_">更正の対象年リスト</param>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            // The correction-year case is built entirely by TeiseiControlClass, which fills this
            // print's drawClasses. Only the affiliation flag is passed, not the municipality flag.
            TeiseiControlClass.SetSelectedItems(base.ID, SelectItems_, ViewIdx_, TargetTeisei_, base.DataManager, drawClasses, isSortSyozoku);
        }
        #endregion

        #region 描画用クラス
        /// <summary>
        /// 帳票描画（源泉徴収票）用クラス
        /// </summary>
        public class DrawGENHYO : DrawClass
        {
            /// <summary>
            /// 印刷アクション（オーバーライド）
            /// </summary>
            public override PrintAction PrintAction
            {
                // The action is stored before the log name is chosen, so the getter always returns
                // the last value set. IDs not listed keep whatever DocumentNameForLog already
                // held.
                set
                {
                    base.printAction = value;

                    switch (base.ID)
                    {
                        case "GENHYO_20":
                        case "GENHYO_21":
                            // For 20 and 21, only preview uses the plain name. Any other action
                            // uses the per-person name.
                            if (value == PrintAction.PrintToPreview)
                            {
                                base.DocumentNameForLog = "給与所得の源泉徴収票";
                            }
                            else
                            {
                                base.DocumentNameForLog = "給与所得の源泉徴収票（各人別に印刷）";
                            }
                            break;
                        case "GENHYO_14":
                        case "GENHYO_14_H":
                            // Forms 14 and 16 use one fixed log name per form, whatever the
                            // action.
                            base.DocumentNameForLog = "給与所得の源泉徴収票";
                            break;
                        case "GENHYO_16":
                        case "GENHYO_16_H":
                            base.DocumentNameForLog = "給与支払報告書（個人別明細書）";
                            break;
                    }
                }
                get
                {
                    // Returns the base field written by the setter, without any mapping.
                    return base.printAction;
                }
            }

            /// <summary>
            /// 社員用ビュー行番号
            /// </summary>
            public int ViewIndex
            {
                // Write-only: assigning a value immediately runs SetViewIndex, which replaces
                // DataRows.
                set
                {
                    // 印刷に必要なデータテーブルの行インデックスを保持
                    SetViewIndex(value);
                }
            }

            #region 生成
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id_">ID</param>
            /// <param name="printdll_">印刷DLL名</param>
            /// <param name="dm_">データマネージャ</param>
            public DrawGENHYO(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // 判定用デリゲートの追加
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
                // Both handlers are added to the same multicast delegate. If it is invoked as a
                // whole, JyokenPrint runs before JyokenGuid, so JyokenGuid sees any IsPrint or
                // text that JyokenPrint already set.
                onJudgeJyoken += new judgeJyoken(ShiharaiTyosyoDrawClass.JyokenGuid);
                onJyokenZero += new JyokenZero(Zero);
                onInjiColor += new InjiColor(Inji);
                // Zero, Inji and GetMynumber are hooked up here, so every page object carries the
                // same rules from construction onward.
                onGetMynumber += new InvokeGetMynumber(GetMynumber);

                // After this rewrite base.ID never holds 14_H, 15_H or 16_H. Later code that tests
                // base.ID therefore sees the plain ID; only the ID passed to the base constructor
                // kept the _H form.
                if (base.ID == "GENHYO_14_H")
                {
                    base.ID = "GENHYO_14";
                }
                else if (base.ID == "GENHYO_15_H")
                {
                    base.ID = "GENHYO_15";
                }
                else if (base.ID == "GENHYO_16_H")
                {
                    base.ID = "GENHYO_16";
                }
            }
            #endregion

            #region パブリック メソッド
            /// <summary>
            /// 印刷データ抽出条件の設定
            /// </summary>
            /// <param name="value_">社員用ビュー行番号</param>
            public void SetViewIndex(int value_)
            {
                // MaxPageNo is set to 1 only when KSYAIN1 has rows. Otherwise it keeps whatever
                // value it held before.
                if (base.DataManager != null && base.DataManager.T.Tables["KSYAIN1"].Rows.Count > 0)
                {
                    // 最大ページ数をデータクライアントマネージャに保持
                    base.MaxPageNo = 1;
                }

                // 社員用データテーブルから、指定されたインデックスを探す
                base.DataRows = new DataRow[2][];
                // Single-person layout: DataRows[0] holds the KSYAIN1 rows whose VIEWIDX is
                // value_, and DataRows[1] holds the matching KOBETU6 rows.
                base.DataRows[0] = base.DataManager.T.Tables["KSYAIN1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");

                // 個別データテーブルから、同じくインデックスを探す
                if (base.DataRows[0].Length == 0)
                {
                    // When no employee row matches, KOBETU6 is searched by value_ itself.
                    // Otherwise it is searched by the employee's C1. Example: value_ 3 finds a
                    // KSYAIN1 row with C1 = 7, so KOBETU6 is read at VIEWIDX 7.
                    base.DataRows[1] = base.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                }
                else
                {
                    base.DataRows[1] = base.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + base.DataRows[0][0]["C1"].ToString(), "VIEWIDX");
                }
                base.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
            }
            /// <summary>
            /// 印刷データ抽出条件の設定
            /// </summary>
            /// <param name="one_">社員用ビュー行番号（一人目）</param>
            /// <param name="two_">社員用ビュー行番号（二人目）</param>
            public void SetDataRow(int one_, int two_)
            {
                // Two-up layout with four arrays: [0] and [1] are the first person's KSYAIN1 and
                // KOBETU6 rows, [2] and [3] the second person's. JyokenPrint's 要素１ index and the
                // 2人目 check both depend on this ordering.
                if (base.DataManager != null && base.DataManager.T.Tables["KSYAIN1"].Rows.Count > 0)
                {
                    // 最大ページ数をデータクライアントマネージャに保持
                    base.MaxPageNo = 1;
                }

                // 社員用データテーブルから、指定されたインデックスを探す（一人目）
                base.DataRows = new DataRow[4][];
                // KSYAIN1 is filtered on C1 while KOBETU6 is filtered on VIEWIDX with the same
                // number. This relies on KOBETU6.VIEWIDX matching KSYAIN1.C1. A value of -1 yields
                // empty arrays.
                base.DataRows[0] = base.DataManager.T.Tables["KSYAIN1"].Select("C1 = " + one_.ToString(), "VIEWIDX");
                // 個別データテーブルから、同じくインデックスを探す（一人目）
                base.DataRows[1] = base.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + one_.ToString(), "VIEWIDX");

                // 社員用データテーブルから、指定されたインデックスを探す（二人目）
                base.DataRows[2] = base.DataManager.T.Tables["KSYAIN1"].Select("C1 = " + two_.ToString(), "VIEWIDX");
                // 個別データテーブルから、同じくインデックスを探す（二人目）
                base.DataRows[3] = base.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + two_.ToString(), "VIEWIDX");
            }

            /// <summary>
            /// Same four-array layout as SetDataRow(int, int). Either person can instead come from
            /// KOBETU7, whose row is converted into KSYAIN1-shaped and KOBETU6-shaped rows by
            /// TeiseiControlClass.
            /// </summary>
            public void SetDataRow(int one_, string one_TableName_, int two_, string two_TableName_)
            {
                // The X_NENBUN value is read once and passed to both SET_KOBETU6 calls.
                int idx = base.DataManager["X_NENBUN"].I;

                if (base.DataManager != null && base.DataManager.T.Tables["KSYAIN1"].Rows.Count > 0)
                {
                    // 最大ページ数をデータクライアントマネージャに保持
                    base.MaxPageNo = 1;
                }
                // dr is reused for the second person's lookup. Only its first element is ever
                // converted.
                DataRow[] dr = null;

                // 社員用データテーブルから、指定されたインデックスを探す（一人目）
                base.DataRows = new DataRow[4][];
                // Any table name other than KOBETU7 falls through to the normal KSYAIN1 and
                // KOBETU6 lookup by C1 and VIEWIDX.
                if (one_TableName_ == "KOBETU7")
                {
                    dr = this.DataManager.T.Tables[one_TableName_].Select("VIEWIDX = " + one_.ToString(), "VIEWIDX");
                    // If no KOBETU7 row matches, DataRows[0] and DataRows[1] stay null rather than
                    // empty.
                    if (dr.Length > 0)
                    {
                        // 押下時点では更正データは一時テーブルに作成してあり、メインテーブルは更新されていないので、印刷用に入力されたデータを格納しておく
                        base.DataRows[0] = TeiseiControlClass.SET_KSYAIN1((DB.KOBETU7Row)dr[0], one_);
                        base.DataRows[1] = TeiseiControlClass.SET_KOBETU6((DB.KOBETU7Row)dr[0], one_, idx);
                    }
                }
                else
                {
                    // Identical to the first-person lookup in SetDataRow(int, int).
                    base.DataRows[0] = base.DataManager.T.Tables["KSYAIN1"].Select("C1 = " + one_.ToString(), "VIEWIDX");
                    // 個別データテーブルから、同じくインデックスを探す（一人目）
                    base.DataRows[1] = base.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + one_.ToString(), "VIEWIDX");
                }


                // 社員用データテーブルから、指定されたインデックスを探す（二人目）
                if (two_TableName_ == "KOBETU7")
                {
                    // Same conversion for the second person, into slots 2 and 3. A missing KOBETU7
                    // row leaves those two slots null.
                    dr = this.DataManager.T.Tables[two_TableName_].Select("VIEWIDX = " + two_.ToString(), "VIEWIDX");
                    if (dr.Length > 0)
                    {
                        // 押下時点では更正データは一時テーブルに作成してあり、メインテーブルは更新されていないので、印刷用に入力されたデータを格納しておく
                        base.DataRows[2] = TeiseiControlClass.SET_KSYAIN1((DB.KOBETU7Row)dr[0], two_);
                        base.DataRows[3] = TeiseiControlClass.SET_KOBETU6((DB.KOBETU7Row)dr[0], two_, idx);
                    }
                }
                else
                {
                    base.DataRows[2] = base.DataManager.T.Tables["KSYAIN1"].Select("C1 = " + two_.ToString(), "VIEWIDX");
                    // 個別データテーブルから、同じくインデックスを探す（二人目）
                    base.DataRows[3] = base.DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + two_.ToString(), "VIEWIDX");
                }
            }
            /// <summary>
            /// 指定項目に応じて、データを印字するかしないかを判定する関数
            /// </summary>
            /// <param name="outrec_">出力レイアウトクラス</param>
            /// <param name="dm_">データマネージャ</param>
            /// <param name="recno_">データテーブルのレコード番号</param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // 印刷判定条件分岐
                if (outrec_.Jyoken.個別判定要素.IndexOf("市区町村二人目") != -1 && base.DataRows[0].Length != 0 && base.DataRows[2].Length == 0)
                {
                    // 一人目レコードの場合、レコード二番目のデータが無い場合、印字しない
                    outrec_.IsPrint = false;
                    // Returning here skips all of the text, font and visibility rules below for
                    // this record.
                    return;
                }
                // The rest of the method runs as a series of stages. First come early-exit checks
                // on the 個別判定要素 marker; then rules keyed by the full field name; then the
                // line-count variants; then correction marks by ID; and finally rules keyed by the
                // KOBETU column number. Each stage may overwrite what an earlier one set.
                if (outrec_.Jyoken.個別判定要素.IndexOf("税務署二人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("受給者二人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("署番号二人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("整理番号二人目") != -1)
                {
                    if (base.DataRows[0].Length != 0 && base.DataRows[5].Length == 0) // 一人目レコードの場合、レコード二番目のデータが無い場合、印字しない
                    {
                        outrec_.IsPrint = false;
                        return;
                    }
                }
                if (outrec_.Jyoken.個別判定要素.IndexOf("税務署三人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("受給者三人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("署番号三人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("整理番号三人目") != -1)
                {
                    if (base.DataRows[0].Length != 0 && base.DataRows[3].Length == 0) // 一人目レコードの場合、レコード二番目のデータが無い場合、印字しない
                    {
                        outrec_.IsPrint = false;
                        return;
                    }
                }
                if (outrec_.Jyoken.個別判定要素.IndexOf("税務署四人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("受給者四人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("署番号四人目") != -1 ||
                    outrec_.Jyoken.個別判定要素.IndexOf("整理番号四人目") != -1)
                {
                    if (base.DataRows[0].Length != 0 && base.DataRows[7].Length == 0) // 一人目レコードの場合、レコード二番目のデータが無い場合、印字しない
                    {
                        outrec_.IsPrint = false;
                        return;
                    }
                }
                // Matched against the complete field name string, so a rule applies only to that
                // exact field.
                switch (outrec_.FieldName.ToString())
                {
                    case "X_NENBUN":
                        switch (base.ID)
                        {
                            case "GENHYO_14":
                            case "GENHYO_14_H":
                            case "GENHYO_15":
                            case "GENHYO_15_H":
                            case "GENHYO_15_PDF":
                                // For forms 14 and 15, only an X_NENBUN value of 1 changes
                                // anything: the text becomes the literal 元, the font drops to 4
                                // while keeping style and unit, and the record moves to Y 9.75.
                                // Any other value prints as the layout defines it.
                                if (dm_["X_NENBUN"].I != 1)
                                    break;
                                outrec_.Text[0] = "元";
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Range = new RectangleF(outrec_.Range.X, 9.75f, outrec_.Range.Width, outrec_.Range.Height);
                                break;
                            case "GENHYO_16":
                            case "GENHYO_16_H":
                                // Form 16 prints the stored value plus one. Example: X_NENBUN 5
                                // prints "6".
                                outrec_.Text[0] = (dm_["X_NENBUN"].I + 1).ToString();
                                break;
                            case "GENHYO_20":
                                // On form 20, only the record marked 受給者交付用 gets the 元 treatment,
                                // and only when the value is 1. Every other form-20 record prints
                                // the value plus one.
                                if (outrec_.Jyoken.個別判定要素 == "受給者交付用")
                                {
                                    if (dm_["X_NENBUN"].I == 1)
                                    {
                                        outrec_.Text[0] = "元";
                                        outrec_.Font = new Font(outrec_.Font.FontFamily, 4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                        outrec_.Range = new RectangleF(outrec_.Range.X, 9.75f, outrec_.Range.Width, outrec_.Range.Height);
                                    }
                                }
                                else
                                {
                                    outrec_.Text[0] = (dm_["X_NENBUN"].I + 1).ToString();
                                }
                                break;
                            case "GENHYO_21":
                                // Form 21 applies the 元 substitution when the value is 1 and
                                // otherwise leaves the layout text as it is.
                                if (dm_["X_NENBUN"].I == 1)
                                {
                                    outrec_.Text[0] = "元";
                                    outrec_.Font = new Font(outrec_.Font.FontFamily, 4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Range = new RectangleF(outrec_.Range.X, 9.75f, outrec_.Range.Width, outrec_.Range.Height);
                                }
                                break;
                        }
                        break;
                    case "KSYAIN_D_1_C14":
                    case "KSYAIN_D_3_C14":
                    case "KOBETU_D_1_C1297":
                    case "KOBETU_D_1_C1344":
                    case "KOBETU_D_1_C1348":
                    case "KOBETU_D_1_C1352":
                    case "KOBETU_D_1_C1356":
                    case "KOBETU_D_1_C1360":
                    case "KOBETU_D_1_C1364":
                    case "KOBETU_D_1_C1368":
                    case "KOBETU_D_1_C1372":
                    case "KOBETU_D_1_C1376":
                    case "KOBETU_D_2_C1194":
                    case "KOBETU_D_2_C1198":
                    case "KOBETU_D_2_C1202":
                    case "KOBETU_D_2_C1206":
                    case "KOBETU_D_2_C1210":
                    case "KOBETU_D_2_C1214":
                    case "KOBETU_D_2_C1218":
                    case "KOBETU_D_2_C1222":
                    case "KOBETU_D_2_C1226":
                    case "KOBETU_D_4_C1194":
                    case "KOBETU_D_4_C1198":
                    case "KOBETU_D_4_C1202":
                    case "KOBETU_D_4_C1206":
                    case "KOBETU_D_4_C1210":
                    case "KOBETU_D_4_C1214":
                    case "KOBETU_D_4_C1218":
                    case "KOBETU_D_4_C1222":
                    case "KOBETU_D_4_C1226":
                        // Only records still marked printable are resized. Byte size decides the
                        // size: up to 20 bytes gives font 3 and stretch 1, and 21 to 24 bytes
                        // gives font 2.4 and stretch 1.25. Example: a 22-byte name gets 2.4.
                        // Longer text keeps the layout font.
                        if (outrec_.IsPrint)
                        {
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                            {
                                // This Font(FontFamily, float) constructor resets the style to
                                // regular and the unit to points, unlike the X_NENBUN case, which
                                // copies both from the old font.
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
                                outrec_.Stretch = 1f;
                            }
                            else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24)
                            {
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.4f);
                                outrec_.Stretch = 1.25f;
                            }
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR":
                        // An address of up to 70 bytes is set to font 3 with stretch 1. A longer
                        // one keeps the layout font.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
                            outrec_.Stretch = 1f;
                        }
                        break;
                    case "PRINT_RANGAI":
                        {
                            // The text is cleared first, so every early break below leaves this
                            // field blank.
                            outrec_.Text[0] = "";

                            // For X_NENBUN values above 7 the field stays blank.
                            if (base.DataManager["X_NENBUN"].I > 7)
                                break;

                            // The field stays blank whenever the Kaiseimae print option is
                            // non-zero.
                            if (Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Kaiseimae != 0)
                            {
                                break;
                            }

                            DB.KOBETU2Row drow2 = null;
                            DB.KOBETU5Row drow5 = null;
                            // A record with an empty marker reads the first person's KOBETU6 row.
                            // A 2人目 record reads DataRows[3], which exists only in the four-array
                            // two-up layout. recno_ must be within the chosen array.
                            if (outrec_.Jyoken.個別判定要素 == "" && base.DataRows[1].Length > recno_)
                            {
                                // Precondition: KOBETU2 and KOBETU5 must each hold a row with that
                                // VIEWIDX, since [0] on an empty result throws.
                                drow2 = (DB.KOBETU2Row)base.DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", base.DataRows[1][recno_]["VIEWIDX"]))[0];
                                drow5 = (DB.KOBETU5Row)base.DataManager.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", base.DataRows[1][recno_]["VIEWIDX"]))[0];
                            }
                            else if (outrec_.Jyoken.個別判定要素 == "2人目" && base.DataRows.Length > 3 && base.DataRows[3].Length > recno_)
                            {
                                drow2 = (DB.KOBETU2Row)base.DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", base.DataRows[3][recno_]["VIEWIDX"]))[0];
                                drow5 = (DB.KOBETU5Row)base.DataManager.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", base.DataRows[3][recno_]["VIEWIDX"]))[0];
                            }

                            // Any other marker, or a missing row, leaves the field blank.
                            if (drow5 == null || drow2 == null)
                            {
                                break;
                            }

                            // The configured KaiseimaeString is printed only when both C1051 in
                            // KOBETU5 and C1925 in KOBETU2 equal 1.
                            if (drow5.C1051 == 1 && drow2.C1925 == 1)
                            {
                                outrec_.Text[0] = Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.KaiseimaeString;
                            }
                        }
                        break;
                    case "PRINT_RANGAI-PDF":
                        {
                            outrec_.Text[0] = "";

                            // The PDF variant applies the same year and option gate but handles
                            // only the first-person record. No 2人目 branch exists here.
                            if (base.DataManager["X_NENBUN"].I <= 7 && Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Kaiseimae == 0)
                            {
                                if (outrec_.Jyoken.個別判定要素 == "" && base.DataRows[1].Length > recno_)
                                {
                                    DB.KOBETU2Row drow2 = (DB.KOBETU2Row)base.DataManager.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", base.DataRows[1][recno_]["VIEWIDX"]))[0];
                                    DB.KOBETU5Row drow5 = (DB.KOBETU5Row)base.DataManager.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", base.DataRows[1][recno_]["VIEWIDX"]))[0];
                                    if (drow5 != null && drow2 != null && drow5.C1051 == 1 && drow2.C1925 == 1)
                                    {
                                        outrec_.Text[0] = Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.KaiseimaeString;
                                    }
                                }
                            }

                            // When PRINT35 is 0, PRINT34's text is added. Example: an empty field
                            // becomes PRINT34 alone, while a field already holding KaiseimaeString
                            // becomes a two-element array with PRINT34 on the second line.
                            if (dm_[HoteiUtility.PRINT35].I == 0)
                            {
                                if (outrec_.Text[0].Length == 0)
                                {
                                    outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;
                                }
                                else
                                {
                                    outrec_.Text = new string[] { outrec_.Text[0], dm_[HoteiUtility.PRINT34].S };
                                }
                            }
                        }
                        break;
                }

                // 要素１ is a 1-based index into DataRows. Example: "3" selects DataRows[2], the
                // second person's KSYAIN1 rows in the two-up layout. An empty or non-numeric value
                // falls back to 0.
                int iDataRow = 0;
                if (!string.IsNullOrEmpty(outrec_.FieldName.要素１))
                {
                    int dataRows;
                    if (int.TryParse(outrec_.FieldName.要素１, out dataRows))
                    {
                        iDataRow = dataRows - 1;
                    }
                }

                // 摘要欄は３行以下と、４行以上、超過有、無しの印字設定
                if (outrec_.Jyoken.個別判定要素 == "2行" || outrec_.Jyoken.個別判定要素 == "3行" || outrec_.Jyoken.個別判定要素 == "5行")
                {
                    // The line count comes from the current row's C1120, C1121, C1122, C1158 and
                    // C1159 columns, and it decides which of the three layout variants stays
                    // visible.
                    int tekiyoGyou = HoteiUtility.GetTekiyoHyoji(base.DataRows[iDataRow][recno_], "C1120", "C1121", "C1122", "C1158", "C1159");
                
                    // Each variant prints only when the count matches it. The 2行 and 3行 variants
                    // also get their font size set from their own columns. A layout carrying all
                    // three variants therefore shows at most the one that matches.
                    if (outrec_.Jyoken.個別判定要素 == "2行")
                    {
                        if (tekiyoGyou == 2)
                        {
                            HoteiUtility.JudgeTekiyoFontSize(base.DataRows[iDataRow][recno_], ref outrec_, "C1158", "C1159", "");
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                    else if (outrec_.Jyoken.個別判定要素 == "3行")
                    {
                        if (tekiyoGyou == 3)
                        {
                            HoteiUtility.JudgeTekiyoFontSize(base.DataRows[iDataRow][recno_], ref outrec_, "C1120", "C1121", "C1122");
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                    else if (outrec_.Jyoken.個別判定要素 == "5行")
                    {
                        // The 5行 variant only toggles visibility and leaves the font untouched.
                        if (tekiyoGyou != 5)
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                }

                // Correction marks depend on the page ID. Form 21 checks column 1051, forms 14
                // check column 1050, and every other ID hides column 1050.
                switch (base.ID)
                {
                    case "GENHYO_21":
                        // 訂正済みフラグが立っていない場合、訂正表記は印刷しない。
                        if (outrec_.FieldName.要素３ == "1051")
                        {
                            // The mark shows only when KKIHON_T_1_1_7 is 1. Otherwise the whole
                            // field is hidden rather than left blank.
                            if (base.DataManager["KKIHON_T_1_1_7"].I == 1)
                            {
                                // On form 21 a stored "1" becomes 訂正分, and any other value prints
                                // as empty.
                                if (outrec_.Text[0] == "1")
                                {
                                    outrec_.Text[0] = "訂正分";
                                }
                                else
                                {
                                    // 訂正分表記を消す
                                    outrec_.Text[0] = string.Empty;
                                }
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "GENHYO_14":
                    case "GENHYO_14_H":
                        // 訂正済みフラグが立っていない場合、訂正表記は印刷しない。
                        if (outrec_.FieldName.要素３ == "1050")
                        {
                            if (base.DataManager["KKIHON_T_1_1_7"].I == 1)
                            {
                                switch (outrec_.Text[0])
                                {
                                    case "訂　正":
                                        outrec_.Text[0] = "訂正分";
                                        break;
                                    case "追　加":
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                    case "無　効":
                                        outrec_.Text[0] = "無効分";
                                        break;
                                }
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    default:
                        if (outrec_.FieldName.要素３ == "1050")
                        {
                            // Forms other than 21, 14 and 14_H never print column 1050.
                            outrec_.IsPrint = false;
                        }
                        break;
                }
                // Only fields tagged KOBETU get these rules. The column number in 要素３ picks the
                // rule.
                switch (outrec_.FieldName.タグ名)
                {
                    case "KOBETU":
                        switch (outrec_.FieldName.要素３)
                        {
                            case "1071":
                            case "1072":
                            case "1073":
                            case "1074":
                            case "1075":
                            case "1095":
                            case "1096":
                            case "1097":
                            case "1098":
                            case "1099":
                            case "1102":
                            case "1103":
                            case "1104":
                            case "1105":
                            case "1106":
                            case "1107":
                            case "1195":
                            case "1215":
                            case "1219":
                            case "1223":
                            case "1227":
                            case "1312":
                                // ○印・＊印の印字処理
                                if (outrec_.Text[0] == "○")
                                {
                                    // The mark keeps its ○ form only when the GaitouUmu option is
                                    // 0; any other value prints ＊. Text other than ○ is left
                                    // alone.
                                    outrec_.Text[0] = (Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GaitouUmu == 0) ? "○" : "＊";
                                }
                                break;
                            case "1113":
                                // One-character era abbreviations are expanded to full era names.
                                // Any other text is unchanged.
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
                                }
                                break;
                            case "1142":
                                // This applies only to the unmarked or １行目 record, and only when
                                // the row exists at recno_.
                                if ((outrec_.Jyoken.個別判定要素 == "" || outrec_.Jyoken.個別判定要素 == "１行目") && base.DataRows[iDataRow].Length > recno_)
                                {
                                    //年月日のいずれかに0以外の数値が入っていれば出力する
                                    string dateNengappi = "            ";
                                    // C1142, C1143 and C1144 must hold boxed Int32 values for
                                    // these casts to succeed.
                                    int ge = (int)base.DataRows[iDataRow][recno_]["C1142"];
                                    int gg = (int)base.DataRows[iDataRow][recno_]["C1143"];
                                    int gi = (int)base.DataRows[iDataRow][recno_]["C1144"];
                                    if (ge != 0 || gg != 0 || gi != 0)
                                    {
                                        // Each zero part becomes two spaces, and the 平 prefix is
                                        // fixed. Example: 5, 3, 0 gives "平 5･ 3･    ". When all
                                        // three are zero, the preset twelve spaces keep the field
                                        // width with no date.
                                        dateNengappi = string.Format("平{0}･{1}･{2}  "
                                            , ge == 0 ? "  " : ge.ToString().PadLeft(2, ' ')
                                            , gg == 0 ? "  " : gg.ToString().PadLeft(2, ' ')
                                            , gi == 0 ? "  " : gi.ToString().PadLeft(2, ' ')
                                        );
                                    }
                                    outrec_.Text[0] = dateNengappi;
                                }
                                break;
                            case "1229":
                            case "1230":
                            case "1278":
                            case "1231":
                            case "1232":
                            case "1279":
                            case "1233":
                            case "1234":
                            case "1280":
                                // The number and its frame are hidden in four cases: PRINT12 is 2,
                                // X_Cloud is 9, X_Cloud is 0 with no live cipher data, or X_Cloud
                                // is 1 with no login.
                                if (dm_[HoteiUtility.PRINT12].I == 2 || dm_["X_Cloud"].I == 9 || (dm_["X_Cloud"].I == 0 && dm_.CipherD.IsDataAlive == false) || (dm_["X_Cloud"].I == 1 && dm_.LinkD.IsLogin == false))
                                {
                                    // マイナンバー印字しない場合、枠線も印字不要
                                    outrec_.IsPrint = false;
                                }
                                else if (base.DataRows.Length <= iDataRow || base.DataRows[iDataRow].Length <= recno_)
                                {

                                    // Hidden when the person or the record index is outside
                                    // DataRows, such as an empty second slot on a single-sided
                                    // sheet.
                                    outrec_.IsPrint = false;
                                }
                                else
                                {
                                    // 被扶養者枠のマイナンバー印字
                                    if (outrec_.Jyoken.個別判定要素.IndexOf("3行以下") != -1)
                                    {
                                        // The 3行以下 variant prints only when C1235 is empty, and
                                        // the other variant only when it is filled. Example: a
                                        // non-empty C1235 shows the non-3行以下 frame and hides the
                                        // other.
                                        outrec_.IsPrint = ((string)base.DataRows[iDataRow][recno_]["C1235"] == "");
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = ((string)base.DataRows[iDataRow][recno_]["C1235"] != "");
                                    }
                                }
                                break;
                            case "1235":
                            case "1236":
                            case "1281":
                            case "1237":
                            case "1238":
                            case "1282":
                            case "1239":
                            case "1240":
                            case "1283":
                                // This group only follows the number-suppression rule. Otherwise
                                // the layout's own IsPrint is kept.
                                if (dm_[HoteiUtility.PRINT12].I == 2 || dm_["X_Cloud"].I == 9 || (dm_["X_Cloud"].I == 0 && dm_.CipherD.IsDataAlive == false) || (dm_["X_Cloud"].I == 1 && dm_.LinkD.IsLogin == false))
                                {
                                    // マイナンバー印字しない場合、枠線も印字不要
                                    outrec_.IsPrint = false;
                                }
                                break;
                            case "1241":
                            case "1242":
                            case "1284":
                            case "1243":
                            case "1244":
                            case "1285":
                            case "1245":
                            case "1246":
                            case "1286":
                                if (dm_[HoteiUtility.PRINT12].I == 2 || dm_["X_Cloud"].I == 9 || (dm_["X_Cloud"].I == 0 && dm_.CipherD.IsDataAlive == false) || (dm_["X_Cloud"].I == 1 && dm_.LinkD.IsLogin == false))
                                {
                                    // マイナンバー印字しない場合、枠線も印字不要
                                    outrec_.IsPrint = false;
                                }
                                else
                                {
                                    // 控除対象配偶者その他
                                    if (outrec_.Jyoken.個別判定要素.IndexOf("3行以下") != -1)
                                    {
                                        // Same paired rule as the C1235 group, keyed on C1247.
                                        // Exactly one of the two variants passes for a given row.
                                        outrec_.IsPrint = ((string)base.DataRows[iDataRow][recno_]["C1247"] == "");
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = ((string)base.DataRows[iDataRow][recno_]["C1247"] != "");
                                    }
                                }
                                break;
                            case "1247":
                            case "1248":
                            case "1287":
                            case "1249":
                            case "1250":
                            case "1288":
                            case "1251":
                            case "1252":
                            case "1289":
                            case "1323":
                            case "1324":
                            case "1325":
                                // Only the suppression rule applies here, as in the C1235 column
                                // group.
                                if (dm_[HoteiUtility.PRINT12].I == 2 || dm_["X_Cloud"].I == 9 || (dm_["X_Cloud"].I == 0 && dm_.CipherD.IsDataAlive == false) || (dm_["X_Cloud"].I == 1 && dm_.LinkD.IsLogin == false))
                                {
                                    // マイナンバー印字しない場合、枠線も印字不要
                                    outrec_.IsPrint = false;
                                }
                                break;
                            case "1119":
                                switch (base.ID)
                                {
                                    case "GENHYO_14":
                                    case "GENHYO_14_H":
                                    case "GENHYO_15":
                                    case "GENHYO_15_H":
                                    case "GENHYO_15_PDF":
                                    case "GENHYO_16":
                                    case "GENHYO_16_H":
                                    case "GENHYO_20":
                                    case "GENHYO_21":

                                        // Hidden when the addressed person or record does not
                                        // exist, so the block below can index the row directly.
                                        if (base.DataRows.Length <= iDataRow || base.DataRows[iDataRow].Length <= recno_)
                                        {
                                            outrec_.IsPrint = false;
                                        }
                                        else
                                        {
                                            // 2.9 is the size for four or fewer lines that each
                                            // fit within 80 cells. The checks below can only
                                            // shrink it.
                                            float tekiyoFontSize = 2.9f;
                                            int tekiyoGyou = 0;
                                            StringBuilder sb = new StringBuilder();
                                            // Nine text columns are read in this fixed order.
                                            // Empty ones are skipped, so the printed lines close
                                            // up without gaps.
                                            string[] tekiyous = new List<string>()
                                            {
                                                  "C1119","C1120","C1121","C1122"
                                                , "C1175","C1176"
                                                , "C1317","C1318","C1319"
                                            }.ToArray();
                                            for(int i = 0; i < tekiyous.Length; i++)
                                            {
                                                // The cast requires each column to hold a string; a
                                                // DBNull value would fail here.
                                                string tekiyou =  (string)base.DataRows[iDataRow][recno_][tekiyous[i]];
                                                if(tekiyou != "")
                                                {
                                                    int celsize = 0;
                                                    foreach(char c in tekiyou)
                                                    {
                                                        // Width is counted in cells: 1 for a half-width
                                                        // character and 2 for any other. Example: 41
                                                        // full-width characters are 82 cells, which exceeds
                                                        // 80 and gives 2.5.
                                                        celsize += Lambda.Controls.Row.IsHalfWidth(c.ToString()) ? 1 : 2;
                                                    }
                                                    if(celsize > 80)
                                                    {
                                                        tekiyoFontSize = 2.5f;
                                                    }
                                                    sb.AppendLine(tekiyou);
                                                    tekiyoGyou++;
                                                }
                                            }

                                            // With more than four lines, the count alone decides
                                            // the size and replaces any 2.5 set by width. Example:
                                            // seven lines, one of them over 80 cells, give 2.15.
                                            if(tekiyoGyou > 4)
                                            {
                                                switch(tekiyoGyou)
                                                {
                                                    case 5:
                                                    case 6:
                                                        tekiyoFontSize = 2.5f; 
                                                        break;
                                                    case 7:
                                                        tekiyoFontSize = 2.15f; 
                                                        break;
                                                    case 8:
                                                        tekiyoFontSize = 1.9f;
                                                        break;
                                                    case 9:
                                                        tekiyoFontSize = 1.7f;
                                                        break;
                                                    default:
                                                        tekiyoFontSize = 1.52f; 
                                                        break;
                                                }
                                            }

                                            // Exact float comparison works because the value is
                                            // either untouched or replaced by a different literal.
                                            // Only full-size text is moved down 0.5.
                                            if(tekiyoFontSize == 2.9f)
                                            {
                                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 0.5F, outrec_.Range.Width, outrec_.Range.Height);
                                            }

                                            // Drops the final newline added by AppendLine.
                                            // Math.Max keeps the length at zero when no line was
                                            // added, giving an empty string.
                                            outrec_.Text[0] = sb.ToString(0, Math.Max(0, sb.Length - Environment.NewLine.Length));
                                            // Unlike the name-field resize, this copies style,
                                            // unit, charset and vertical setting from the layout
                                            // font, so only the size changes.
                                            outrec_.Font = new Font(outrec_.Font.FontFamily, tekiyoFontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                        }
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }

            /// <summary>
            /// ０データの場合、印刷しない用判定処理
            /// </summary>
            /// <param name="fieldname_">フィールド名クラス</param>
            /// <param name="dm_">データマネージャ</param>
            /// <param name="recno_">データテーブルのレコード番号</param>
            /// <returns>オーバーライド前の値を返す</returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // 要素１ must be numeric here: int.Parse throws otherwise, while JyokenPrint falls
                // back to index 0.
                int iDataRow = int.Parse(fieldname_.要素１) - 1;
                DataRow[] drow_007 = null;
                DataRow[] drow_002 = null;
                DataRow[] drow_005 = null;
                DataRow[] drow_006 = null;
                decimal kingaku = 0;

                // Returns true only for the conditions listed for columns 1067, 1070, 1094, 1092
                // and 1314. Any other column, and any condition that falls through, returns false.
                switch (fieldname_.要素３)
                {
                    case "1067":

                        // 「（源泉控除対象）配偶者を有する」
                        if ((string)base.DataRows[iDataRow][recno_]["C1050"] == "無　効")
                        {
                            drow_007 = dm_.T.Tables["KOBETU7"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            // Only a KOBETU7 row whose C1302 equals 甲欄 can yield true in this
                            // branch.
                            if ((string)drow_007[0]["C1302"] == "甲欄")
                            {
                                // 源泉控除対象額 > 0
                                if (0 < (decimal)base.DataRows[iDataRow][recno_]["C1066"])
                                {
                                    // True when C1066 is above 0 and at most 20,000,000. Example:
                                    // 15,000,000 gives true and 25,000,000 gives false.
                                    return ((decimal)base.DataRows[iDataRow][recno_]["C1066"] <= 20000000);
                                }
                            }
                        }
                        else
                        {
                            // Other rows are checked against KOBETU2, KOBETU5 and KOBETU6 at the
                            // same VIEWIDX. The casts below require C1061, C1051 and C401 to be
                            // Byte columns.
                            drow_002 = dm_.T.Tables["KOBETU2"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            drow_005 = dm_.T.Tables["KOBETU5"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            drow_006 = dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            if ((byte)drow_006[0]["C1061"] == 0)
                            {
                                // When C1061 is 0, the result is C1051 = 1 together with a
                                // positive C1066. The upper limit is not checked on this path.
                                return ((byte)drow_005[0]["C1051"] == 1 && 0 < (decimal)drow_006[0]["C1066"]);
                            }
                            kingaku = (decimal)drow_006[0]["C1066"];
                            // Otherwise C401 must be 0 and C1066 must lie in the range (0,
                            // 20,000,000].
                            return ((byte)drow_002[0]["C401"] == 0 && 0 < kingaku && kingaku <= 20000000);
                        }
                        break;

                    case "1070":
                        // True for any non-zero C1066, including negative values.
                        return ((decimal)base.DataRows[iDataRow][recno_]["C1066"] != 0);

                    case "1094":
                        return ((decimal)base.DataRows[iDataRow][recno_]["C1090"] != 0);

                    case "1092":
                        // True when C1194 holds any text.
                        return ((string)base.DataRows[iDataRow][recno_]["C1194"] != string.Empty);

                    case "1314":
                        if ((string)base.DataRows[iDataRow][recno_]["C1050"] == "無　効")
                        {
                            drow_007 = dm_.T.Tables["KOBETU7"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            if ((string)drow_007[0]["C1302"] == "甲欄")
                            {
                                // 源泉控除対象額 > 0
                                if (0 < (decimal)drow_007[0]["C1206"])
                                {
                                    // 源泉控除対象額 <= 2000万
                                    if ((decimal)drow_007[recno_]["C1206"] <= 20000000)
                                    {
                                        // 控除額＜＝2500万
                                        if ((decimal)drow_007[recno_]["C1462"] <= 25000000) {
                                            return ((string)drow_007[recno_]["C1463"] == "○");
                                        }
                                        else {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            drow_002 = dm_.T.Tables["KOBETU2"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            drow_005 = dm_.T.Tables["KOBETU5"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            drow_006 = dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + base.DataRows[iDataRow][recno_]["VIEWIDX"].ToString(), "VIEWIDX");
                            // Mirrors the 1067 rules on the KOBETU tables, with the added
                            // requirement that C1313 is 0 on both paths.
                            if ((byte)drow_006[0]["C1061"] == 0)
                            {
                                return ((byte)drow_005[0]["C1051"] == 1 && (decimal)drow_006[0]["C1313"] == 0);
                            }
                            kingaku = (decimal)drow_006[0]["C1066"];
                            return ((byte)drow_002[0]["C401"] == 0 && 0 < kingaku && kingaku <= 20000000 && (decimal)drow_006[0]["C1313"] == 0);
                        }
                        break;

                    default:
                        return false;
                }

                return false;
            }

            /// <summary>
            /// 赤字判定処理
            /// </summary>
            /// <param name="outrec_">出力レイアウトクラス</param>
            private void Inji(ref OutRecClass outrec_)
            {
                // 変更のある項目は赤色印字とする。
                switch (outrec_.FieldName.ToString())
                {
                    // These correction and spouse fields turn red whenever they carry any text,
                    // and keep the layout color when they are empty.
                    case ("KOBETU_D_2_C1050"):  // (源泉扶養親族)訂正済フラグ親族１
                    case ("KOBETU_D_6_C1050"):  // (給与所得者扶養親族)訂正済フラグ親族３
                    case ("KOBETU_D_4_C1050"):  // (外国人扶養親族)訂正済フラグ親族２
                    case ("KOBETU_D_8_C1050"):  // (その他扶養親族等)訂正済フラグ親族４
                    case ("KKIHON_T_1_1_7"):  // (KKIHON_T)訂正済フラグ
                    case ("KOBETU_D_2_C1051"):      // 対象配偶者
                        if (outrec_.Text[0] != "")
                        {
                            outrec_.Color = Color.Red;
                        }
                        break;
                    // Decorative records, such as the year and fields with no name, are recolored
                    // only on forms 16 and 20, only in color mode, and only when the record has a
                    // tag name.
                    case ("X_NENBUN"):
                    case (""):
                        string idName = base.ID;
                        if (idName == "GENHYO_16" || idName == "GENHYO_16_H" || idName == "GENHYO_20")
                        {
                            // Records left of X 148.5 get the configured color. Records right of
                            // it get the color only on form 16. A record at exactly 148.5 gets
                            // neither.
                            if (base.IsColor == true && outrec_.Range.X < 148.5 && outrec_.FieldName.タグ名 != null)
                            {
                                // The color comes from the COLOR_GENHYO table, indexed by the
                                // Color1Genhyo print option.
                                outrec_.Color = HoteiUtility.COLOR_GENHYO[Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Color1Genhyo];
                            }
                            else if (base.IsColor == true && outrec_.Range.X > 148.5 && outrec_.FieldName.タグ名 != null && base.ID != "GENHYO_20")
                            {
                                outrec_.Color = HoteiUtility.COLOR_GENHYO[Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Color1Genhyo];
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// 印刷前のデータ編集用処理
            /// </summary>
            /// <param name="outrec_">出力レイアウトクラス</param>
            public override void OnEditData(ref OutRecClass outrec_)
            {
                base.OnEditData(ref outrec_);
            }

            /// <summary>
            /// マイナンバー印字
            /// </summary>
            /// <param name="outrec_">出力レイアウトクラス</param>
            /// <remarks>メンバ変数：DataRowは継承する親クラスで管理している</remarks>
            private string GetMynumber(ref OutRecClass outrec_, string id_, CipherDataManager cipherD_)
            {
                // id_ and cipherD_ are not read. The lookup uses this page's DataManager, whose
                // DataRows belong to the base class.
                return HoteiUtility.GetMynumber(ref outrec_, id_, base.DataManager);
            }

            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Masking is decided by the page ID and the PRINT12 setting. The str_ and recno_
                // values are not consulted.
                HoteiUtility.MaskMynumberPRINT(base.ID, ref outrec_, base.DataManager[HoteiUtility.PRINT12].I);
            }

            public override bool CheckWriteMynumberLog(string id_, List<string> logWrittenIDs_)
            {
                // Forms 20 and 21 share one log entry: once either is logged, both return false.
                // Example: after GENHYO_20 is logged, GENHYO_21 returns false.
                if (id_ == "GENHYO_20" || id_ == "GENHYO_21")
                {
                    return !(logWrittenIDs_.Contains("GENHYO_20") || logWrittenIDs_.Contains("GENHYO_21"));
                }

                // Every other ID asks for a log entry each time, whatever is already in the list.
                return true;
            }
            #endregion
        }
        #endregion
    }
}
