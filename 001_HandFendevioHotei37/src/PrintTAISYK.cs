/*
 * Turns selected rows of the TAISYK1 table into drawing objects for the TAISYK report IDs, and
 * adjusts each printed field as it is drawn. The outer class's SetSelectedItems overloads decide
 * how many DrawTAISYK objects to add to the inherited drawClasses list and which VIEWIDX values
 * each one holds: one row per object for TAISYK_2 and TAISYK_6, groups of four for the other IDs,
 * or a placeholder when nothing is selected. Each DrawTAISYK keeps four row arrays in DataRows,
 * filled by one of its SetViewIndex overloads. Its constructors register JyokenPrint, Zero and
 * Inji on base-class hooks, and those handlers index DataRows[0..3], so a SetViewIndex call must
 * come before drawing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Does all its work by appending DrawTAISYK instances to the inherited drawClasses list; it
    /// never removes earlier entries, so repeated calls accumulate draw objects.
    /// </summary>
    class PrintTAISYK : ShiharaiTyusyuPrintClass
    {
        public PrintTAISYK(string id_, DataManager dm_) : base(id_, dm_) { }
        /// <summary>
        /// PreviewFlg_ goes only to the base; the single-index overload below passes
        /// camelPreviewFlg on to the draw object.
        /// </summary>
        public PrintTAISYK(string id_, DataManager dm_, bool PreviewFlg_) : base(id_, dm_, PreviewFlg_) { }

        /// <summary>
        /// The single-index path creates one draw object per call. It uses the preview-aware
        /// constructor, the only path here that runs the DocumentNameForLog trimming for TAISYK_5
        /// and TAISYK_9.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawTAISYK draw = new DrawTAISYK(ID, "HoteiPrn37.dll", DataManager, camelPreviewFlg);
            draw.ViewIndex = item_;
            drawClasses.Add(draw);
        }

        /// <summary>
        /// Only IDs TAISYK_2 through TAISYK_9 are handled; for any other ID this overload adds
        /// nothing to drawClasses.
        /// </summary>
        public override void SetSelectedItems(bool[] items_)
        {
            switch (ID)
            {
                case "TAISYK_2":
                case "TAISYK_3":
                case "TAISYK_4":
                case "TAISYK_5":
                case "TAISYK_6":
                case "TAISYK_7":
                case "TAISYK_8":
                case "TAISYK_9":
                    // An empty flag array means nothing was chosen; the else branch then still
                    // adds exactly one placeholder draw object.
                    if (items_.Length != 0)
                    {
                        // Select with an empty filter returns every row of the filtered table,
                        // sorted ascending by VIEWIDX. Draw objects are therefore created in
                        // VIEWIDX order, not in the order of items_.
                        DataRow[] selected_rows =
                            ShiharaiTyosyoDrawClass.GetPrintData(items_, DataManager.T.Tables["TAISYK1"]).Select("", "VIEWIDX");
                        switch (ID)
                        {
                            case "TAISYK_2":
                            case "TAISYK_6":
                                // One draw object per row. For example, rows with VIEWIDX 5, 7 and
                                // 9 give three draw objects, each showing one row set in all four
                                // slots.
                                for (int i = 0; i < selected_rows.Length; i++)
                                {
                                    DrawTAISYK draw = new DrawTAISYK(ID, "HoteiPrn37.dll", DataManager);
                                    draw.ViewIndex = (int)selected_rows[i]["VIEWIDX"];
                                    drawClasses.Add(draw);
                                }
                                break;
                            case "TAISYK_3":
                            case "TAISYK_7":
                                // The three grouped branches below all pack rows four to a draw
                                // object through SetViewIndexes; they differ only in which IDs
                                // reach them.
                                List<DataRow> camelSelectedRows =
                                    new List<DataRow>(selected_rows);
                                SetViewIndexes(camelSelectedRows, ID);
                                break;
                            case "TAISYK_4":
                            case "TAISYK_8":
                                List<DataRow> camelSelectedRows2 =
                                    new List<DataRow>(selected_rows);
                                SetViewIndexes(camelSelectedRows2, ID);
                                break;
                            case "TAISYK_5":
                            case "TAISYK_9":
                                List<DataRow> camelSelectedRows3 =
                                    new List<DataRow>(selected_rows);
                                SetViewIndexes(camelSelectedRows3, ID);
                                break;
                        }
                    }
                    else
                    {
                        switch (ID)
                        {
                            case "TAISYK_2":
                            case "TAISYK_6":
                                DrawTAISYK draw1 = new DrawTAISYK(ID, "HoteiPrn37.dll", DataManager);
                                // The placeholder for the single-row IDs selects VIEWIDX 1.
                                draw1.ViewIndex = 1;
                                drawClasses.Add(draw1);
                                break;
                            case "TAISYK_3":
                            case "TAISYK_4":
                            case "TAISYK_7":
                                DrawTAISYK draw34 = new DrawTAISYK(ID, "HoteiPrn37.dll", DataManager);
                                // All four slots are selected with VIEWIDX -1; if no row has that
                                // value, every slot is an empty array, and JyokenPrint hides items
                                // marked for the second to fourth sheet.
                                draw34.SetViewIndex(-1, -1, -1, -1);
                                drawClasses.Add(draw34);
                                break;
                            case "TAISYK_5":
                            case "TAISYK_8":
                            case "TAISYK_9":
                                // TAISYK_8 is grouped here in the empty case but with TAISYK_4 in
                                // the selected case; both groups run the same code.
                                DrawTAISYK draw589 = new DrawTAISYK(ID, "HoteiPrn37.dll", DataManager);
                                draw589.SetViewIndex(-1, -1, -1, -1);
                                drawClasses.Add(draw589);
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Packs rows into draw objects four at a time, with -1 standing for an unused position.
        /// Six rows, for example, give Cnt 0 and 4: the first object gets rows 0 to 3, the second
        /// rows 4 and 5 plus -1, -1. An empty list adds no draw object.
        /// </summary>
        private void SetViewIndexes(List<DataRow> dataRowList_, string id_)
        {
            // The array is reused across iterations, but all four entries are overwritten each
            // time before their values are passed on.
            int[] viewIndexes = new int[4];
            int dataRowListCount = dataRowList_.Count;
            for (int Cnt = 0; Cnt < dataRowListCount; Cnt += 4)
            {
                DrawTAISYK draw34 = new DrawTAISYK(id_, "HoteiPrn37.dll", DataManager);
                // Cnt is always below the count inside the loop, so position 0 always takes a real
                // row; only positions 1 to 3 can fall back to -1.
                viewIndexes[0] = Cnt < dataRowListCount ? (int)dataRowList_[Cnt]["VIEWIDX"] : -1;
                viewIndexes[1] = Cnt + 1 < dataRowListCount ? (int)dataRowList_[Cnt + 1]["VIEWIDX"] : -1;
                viewIndexes[2] = Cnt + 2 < dataRowListCount ? (int)dataRowList_[Cnt + 2]["VIEWIDX"] : -1;
                viewIndexes[3] = Cnt + 3 < dataRowListCount ? (int)dataRowList_[Cnt + 3]["VIEWIDX"] : -1;
                draw34.SetViewIndex(viewIndexes[0], viewIndexes[1], viewIndexes[2], viewIndexes[3]);
                drawClasses.Add(draw34);
            }
        }

        /// <summary>
        /// The correction-aware selection is handled entirely by TeiseiControlClass, which receives
        /// this object's drawClasses list to fill.
        /// </summary>
        public override void SetSelectedItems(
            List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_
            )
        {
            TeiseiControlClass.SetSelectedItems(
                ID, SelectItems_, ViewIdx_, TargetTeisei_, DataManager, drawClasses, false
            );
        }

        #region テンプレート（印刷処理クラスの作成）
        public class DrawTAISYK : ShiharaiTyosyoDrawClass
        {
            #region プロパティ
            /// <summary>
            /// Besides storing the action, the setter picks the log document name: for TAISYK_2 and
            /// TAISYK_6 it depends on whether the action is PrintToPreview, and TAISYK_3 and
            /// TAISYK_7 get a fixed name. Other IDs keep whatever DocumentNameForLog already holds.
            /// </summary>
            public override PrintAction PrintAction
            {
                set
                {
                    printAction = value;
                    switch (ID)
                    {
                        case "TAISYK_2":
                        case "TAISYK_6":
                            DocumentNameForLog = value == PrintAction.PrintToPreview
                                ? "退職所得の源泉徴収票・特別徴収票" : "退職所得の源泉徴収票・特別徴収票（各人別に印刷）";
                            break;
                        case "TAISYK_3":
                        case "TAISYK_7":
                            DocumentNameForLog = "退職所得の源泉徴収票・特別徴収票";
                            break;
                    }
                }
                get { return printAction; }
            }
            /// <summary>
            /// Write-only property that routes to the single-value SetViewIndex, which puts the
            /// same row set in all four slots.
            /// </summary>
            public int ViewIndex
            {
                set
                {
                    SetViewIndex(value);
                }
            }
            #endregion

            #region コンストラクタ
            /// <summary>
            /// Both constructors register the same three handlers, so drawing behaves the same
            /// whichever constructor is used.
            /// </summary>
            public DrawTAISYK(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
                onJyokenZero += new JyokenZero(Zero);
                onInjiColor += new InjiColor(Inji);
            }
            public DrawTAISYK(string id_, string printdll_, DataManager dm_, bool PreviewFlg_)
                : base(id_, printdll_, dm_, PreviewFlg_)
            {
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
                onJyokenZero += new JyokenZero(Zero);
                onInjiColor += new InjiColor(Inji);
                // Only the preview-aware constructor strips the literal parenthesized suffix from
                // DocumentNameForLog, and only for TAISYK_5 and TAISYK_9.
                switch (id_)
                {
                    case "TAISYK_5":
                    case "TAISYK_9":
                        DocumentNameForLog = DocumentNameForLog.Replace("（A6印刷）", "");
                        break;
                }
            }
            #endregion

            #region 印字のView設定（public）
            /// <summary>
            /// All four slots share one array. The sheet checks in JyokenPrint then see the same
            /// row count for slots 1 to 3 as for slot 0, and the quadrant lookups read the same
            /// row.
            /// </summary>
            private void SetViewIndex(int value_)
            {
                int totalRecords =
                    PrintUtility.RecordCount(DataManager.T.Tables["TAISYK1"], string.Empty);

                // MaxPageNo is set to 1 only when TAISYK1 has records; otherwise it keeps the
                // value the base class left.
                if (DataManager != null && totalRecords > 0)
                {
                    MaxPageNo = 1;
                }

                // A new four-slot array replaces any earlier assignment, so each call fully resets
                // what this object prints.
                DataRows = new DataRow[4][];
                DataRows[0] =
                    DataManager.T.Tables["TAISYK1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                DataRows[1] = DataRows[0];
                DataRows[2] = DataRows[0];
                DataRows[3] = DataRows[0];
            }

            /// <summary>
            /// Each slot gets its own filter built by concatenation, such as "VIEWIDX = 12". A -1
            /// argument yields an empty array unless a row actually has VIEWIDX -1.
            /// </summary>
            public void SetViewIndex(int value1_, int value2_, int value3_, int value4_)
            {
                int totalRecords =
                    PrintUtility.RecordCount(DataManager.T.Tables["TAISYK1"], string.Empty);

                if (DataManager != null && totalRecords > 0)
                {
                    MaxPageNo = 1;
                }

                DataRows = new DataRow[4][];
                DataRows[0] =
                    DataManager.T.Tables["TAISYK1"].Select("VIEWIDX = " + value1_.ToString(), "VIEWIDX");
                DataRows[1] =
                    DataManager.T.Tables["TAISYK1"].Select("VIEWIDX = " + value2_.ToString(), "VIEWIDX");
                DataRows[2] =
                    DataManager.T.Tables["TAISYK1"].Select("VIEWIDX = " + value3_.ToString(), "VIEWIDX");
                DataRows[3] =
                    DataManager.T.Tables["TAISYK1"].Select("VIEWIDX = " + value4_.ToString(), "VIEWIDX");
            }

            /// <summary>
            /// ViewIdx_ and IsTeisei_ are parallel arrays: IsTeisei_ needs at least as many entries
            /// as ViewIdx_, and ViewIdx_ may have at most four, the size of DataRows. Slots beyond
            /// ViewIdx_.Length stay null rather than empty.
            /// </summary>
            public void SetViewIndex(int[] ViewIdx_, bool[] IsTeisei_)
            {
                DataRow[] targetRow = null;
                int viewIdxName = 0;

                int totalRecords =
                    PrintUtility.RecordCount(DataManager.T.Tables["TAISYK1"], string.Empty);

                if (DataManager != null && totalRecords > 0)
                {
                    MaxPageNo = 1;
                }

                DataRows = new DataRow[4][];
                for (int i = 0; i < ViewIdx_.Length; i++)
                {
                    viewIdxName = ViewIdx_[i];
                    targetRow = DataManager.T.Tables["TAISYK1"].Select("VIEWIDX = " + viewIdxName.ToString(), "VIEWIDX");
                    // A flagged entry replaces the selection with the rows built by
                    // TeiseiControlClass.SET_TAISYK1 from the first match. At least one row must
                    // match that VIEWIDX, or indexing targetRow[0] throws.
                    if (IsTeisei_[i] == true)
                    {
                        targetRow = TeiseiControlClass.SET_TAISYK1((DB.TAISYK1Row)targetRow[0], viewIdxName);
                    }
                    DataRows[i] = targetRow;
                    // Slot 0 sets no flag; slots 1 to 3 set IsPreview2, IsPreview3 and IsPreview4
                    // to true exactly when their VIEWIDX is -1.
                    switch (i)
                    {
                        case 1:
                            IsPreview2 = (viewIdxName == -1) ? true : false;
                            break;
                        case 2:
                            IsPreview3 = (viewIdxName == -1) ? true : false;
                            break;
                        case 3:
                            IsPreview4 = (viewIdxName == -1) ? true : false;
                            break;
                    }//switch
                }
            }
            #endregion

            #region 常駐スクリプト
            /// <summary>
            /// The three checks come first and return early: an item whose condition text names the
            /// second, third or fourth sheet is hidden when that slot (DataRows[1], [2] or [3]) has
            /// no rows, and no later formatting runs for it.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                if (outrec_.Jyoken.個別判定要素.IndexOf("２枚目") != -1 && 
                    DataRows[1].Length == 0)
                {
                    outrec_.IsPrint = false;
                    return;
                }
                if (outrec_.Jyoken.個別判定要素.IndexOf("３枚目") != -1 && 
                    DataRows[2].Length == 0)
                {
                    outrec_.IsPrint = false;
                    return;
                }
                if (outrec_.Jyoken.個別判定要素.IndexOf("４枚目") != -1 && 
                    DataRows[3].Length == 0)
                {
                    outrec_.IsPrint = false;
                    return;
                }
                int byteSize;
                // The first switch matches the full field name and the second matches 要素３, so one
                // item can be changed by both.
                switch (outrec_.FieldName.ToString())
                {
                    case "X_NENBUN":
                        // When dm_["X_NENBUN"].I is 8 or more, the item's position marker picks a
                        // slot: 右上 gives 1, 左下 2, 右下 3, and anything else 0. If that slot's row
                        // has 1 in column C311 (C186 for TAISYK_10), the printed value is one
                        // less. For example, 9 with the flag set prints "8".
                        if (dm_["X_NENBUN"].I >= 8)
                        {
                            string c311 = (ID != "TAISYK_10") ? "C311" : "C186";
                            int c311Idx = 0;
                            if (outrec_.Jyoken.個別判定要素.IndexOf("右上") != -1)
                            {
                                c311Idx = 1;
                            }
                            else if (outrec_.Jyoken.個別判定要素.IndexOf("左下") != -1)
                            {
                                c311Idx = 2;
                            }
                            else if (outrec_.Jyoken.個別判定要素.IndexOf("右下") != -1)
                            {
                                c311Idx = 3;
                            }
                            // The Length check keeps recno_ within the chosen slot's rows before
                            // the column is read.
                            if (DataRows[c311Idx].Length > recno_ && Convert.ToInt32(DataRows[c311Idx][recno_][c311]) == 1)
                            {
                                outrec_.Text[0] = (dm_["X_NENBUN"].I - 1).ToString();
                            }
                        }
                        // The title check runs on the possibly rewritten text. When it reads "1",
                        // it is replaced by 元 at size 3.6 and moved up 0.2 units.
                        if (outrec_.Jyoken.個別判定要素.IndexOf("帳票表題") != -1 && outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(
                                outrec_.Font.FontFamily, 3.6f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont
                              );
                            outrec_.Range = new RectangleF(
                                outrec_.Range.X, 
                                outrec_.Range.Y - 0.2f, 
                                outrec_.Range.Width, outrec_.Range.Height
                              );
                        }
                        break;
                    // The address font shrinks by byte length: up to 54 bytes uses size 3, 55 to
                    // 66 bytes size 2.5, and longer text keeps the layout's original font.
                    case "X_TYOSYUGIMUSYAADR":
                        byteSize
                            = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (byteSize <= 54)
                        {
                            outrec_.Font = new Font(
                                outrec_.Font.FontFamily, 3f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont
                              );
                            outrec_.Stretch = 1f;
                        }
                        else if (byteSize <= 66)
                        {
                            outrec_.Font = new Font(
                                outrec_.Font.FontFamily, 2.5f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont
                              );
                            outrec_.Stretch = 1f;
                        }
                        break;
                    // The text is cleared first, so it prints empty unless the PRINT35 value is 0,
                    // in which case it takes the PRINT34 string.
                    case "PRINT_RANGAI":
                        outrec_.Text[0] = string.Empty;
                        if (dm_[HoteiUtility.PRINT35].I == 0)
                        {
                            outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;
                        }
                        break;
                }
                switch (outrec_.FieldName.要素３)
                {
                    #region フォント変更
                    // All text parts are joined into one string before measuring. The same 54 and
                    // 66 byte limits apply, but the smaller step uses size 2.6 and widens the
                    // stretch to 1.15.
                    case "16":
                    case "17":
                        outrec_.Text = new string[] { string.Join(string.Empty, outrec_.Text) };
                        byteSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (byteSize <= 54)
                        {
                            outrec_.Font = new Font(
                                outrec_.Font.FontFamily, 3f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont
                              );
                            outrec_.Stretch = 1f;
                        }
                        else if (byteSize <= 66)
                        {
                            outrec_.Font = new Font(
                                outrec_.Font.FontFamily, 2.6f,
                                outrec_.Font.Style, outrec_.Font.Unit,
                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont
                              );
                            outrec_.Stretch = 1.15f;
                        }
                        break;
                    // 要素１ is a 1-based slot number; "2", for example, reads DataRows[1]. C18 and
                    // C19 are joined with two ideographic spaces, and at 48 bytes or fewer the
                    // font becomes size 3 with default style. Past the slot's last row the item is
                    // hidden.
                    case "18":
                        if (recno_ < DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length)
                        {
                            outrec_.Text[0] =
                                DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C18"] + 
                                "\u3000\u3000" + (string)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C19"];

                            byteSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (byteSize <= 48)
                            {
                                outrec_.Font = new Font(
                                    outrec_.Font.FontFamily, 3f
                                  );
                                outrec_.Stretch = 1f;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    // Same layout as case 18, but for columns C118 and C119.
                    case "118":
                        if (recno_ < DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length)
                        {
                            outrec_.Text[0] =
                                DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C118"] + 
                                "\u3000\u3000" + (string)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C119"];
                            
                            byteSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (byteSize <= 48)
                            {
                                outrec_.Font = new Font(
                                    outrec_.Font.FontFamily, 3f
                                  );
                                outrec_.Stretch = 1f;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    // An item with no backing data (実体なし) reads the column named from the first
                    // digit plus 0, such as "40" giving C40, and prints 内 when it is nonzero.
                    // Otherwise, values shorter than 10 characters get size 3 at stretch 0.8.
                    case "30":
                    case "40":
                    case "50":
                        if (recno_ < DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length)
                        {
                            if (outrec_.Jyoken.実体なし == true)
                            {
                                var colNo =
                                    "C" + outrec_.FieldName.要素３.Substring(0, 1) + 0;

                                outrec_.Text[0] =
                                    (decimal)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_][colNo] != 0 ? "内" : string.Empty;
                            }
                            else if (DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C" + outrec_.FieldName.要素３].ToString().Length < 10)
                            {
                                outrec_.Font = new Font(
                                    outrec_.Font.FontFamily, 3f
                                  );
                                outrec_.Stretch = 0.8f;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    // Hidden only when dm_["X_NENBUN"].I is exactly 8 and the slot either has no
                    // row at recno_ or that row's C311 is 1. The short-circuit OR keeps the cast
                    // from reading a missing row.
                    case "35":
                    case "45":
                    case "55":
                        if (dm_["X_NENBUN"].I == 8 &&
                            (DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length <= recno_ ||
                            ((DB.TAISYK1Row)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]).C311 == 1))
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    // Void and correction marks are handled by InjiHantei_Muko.
                    case "23":
                        InjiHantei_Muko(ref outrec_, dm_);
                        break;
                    // Both fields pass their text through Utility.GengoFromShort.
                    case "63":
                    case "68":
                        outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        break;
                    // Only items whose Text array holds exactly four parts get the 2.25 size font.
                    case "80":
                    case "313":
                        if (outrec_.Text.Length == 4)
                        {
                            outrec_.Font = new Font(
                                outrec_.Font.FontFamily, 2.25f
                            );
                        }
                        break;
                    #endregion
                }
            }

            /// <summary>
            /// A zero KKIHON_T_1_1_7 value hides the item. Otherwise, spaced labels (two characters
            /// joined by U+3000) are rewritten: two of them become compact forms ending in 分, and
            /// the rest print empty. In preview, TAISYK_3 and TAISYK_7 are rewritten only when the
            /// first ';' part of the condition is empty, and are hidden otherwise. Non-preview
            /// rewrites all four IDs unconditionally, and IDs not listed keep their text.
            /// </summary>
            protected override void InjiHantei_Muko(ref OutRecClass outrec_, DataManager dm_)
            {
                try
                {
                    if (dm_["KKIHON_T_1_1_7"].I != 0)
                    {
                        // firstjyoken holds the text before the first ';' in the item's condition
                        // string.
                        string[] jyokens = outrec_.Jyoken.個別判定要素.Split(new char[] { ';' });
                        string firstjyoken = (jyokens.Length > 0) ? jyokens[0] : "";

                        if (camelPreviewFlg)
                        {
                            switch (ID)
                            {
                                case "TAISYK_2":
                                case "TAISYK_6":
                                    switch (outrec_.Text[0])
                                    {
                                        case "訂\u3000正":
                                            outrec_.Text[0] = "訂正分";
                                            break;
                                        case "無\u3000効":
                                            outrec_.Text[0] = "無効分";
                                            break;
                                        case "追\u3000加":
                                            outrec_.Text[0] = string.Empty;
                                            break;
                                        default:
                                            outrec_.Text[0] = string.Empty;
                                            break;
                                    }//switch
                                    break;
                                case "TAISYK_3":
                                case "TAISYK_7":
                                    if (firstjyoken == string.Empty)
                                    {
                                        switch (outrec_.Text[0])
                                        {
                                            case "訂\u3000正":
                                                outrec_.Text[0] = "訂正分";
                                                break;
                                            case "無\u3000効":
                                                outrec_.Text[0] = "無効分";
                                                break;
                                            case "追\u3000加":
                                                outrec_.Text[0] = string.Empty;
                                                break;
                                            default:
                                                outrec_.Text[0] = string.Empty;
                                                break;
                                        }//switch
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                    break;
                            }//switch
                        }
                        else
                        {
                            switch (ID)
                            {
                                case "TAISYK_2":
                                case "TAISYK_3":
                                case "TAISYK_6":
                                case "TAISYK_7":
                                    switch (outrec_.Text[0])
                                    {
                                        case "訂\u3000正":
                                            outrec_.Text[0] = "訂正分";
                                            break;
                                        case "無\u3000効":
                                            outrec_.Text[0] = "無効分";
                                            break;
                                        case "追\u3000加":
                                        default:
                                            outrec_.Text[0] = string.Empty;
                                            break;
                                    }//switch
                                    break;
                            }//switch
                        }
                    }
                    else
                    {
                        outrec_.IsPrint = false;
                    }
                }
                catch { }
            }

            /// <summary>
            /// For 要素３ values 32 to 34, 42 to 44 and 52 to 54, returns true when the column named
            /// from the first digit plus 1 is nonzero; "43", for example, reads C41. Every other
            /// field returns false. The row must exist at recno_ in the slot given by 要素１.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                switch (fieldname_.要素３)
                {
                    case "32":
                    case "33":
                    case "34":
                    case "42":
                    case "43":
                    case "44":
                    case "52":
                    case "53":
                    case "54":
                        var colNo = "C" + fieldname_.要素３.Substring(0, 1) + 1;
                        if ((decimal)DataRows[int.Parse(fieldname_.要素１) - 1][recno_][colNo] != 0)
                        {
                            return true;
                        }
                        break;
                    default:
                        break;
                }

                return false;
            }

            /// <summary>
            /// The listed field names are drawn in red whenever their first text part is non-empty;
            /// other fields keep their color.
            /// </summary>
            private void Inji(ref OutRecClass outrec_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "TAISYK_D_1_C23":
                    case "TAISYK_D_2_C23":
                    case "TAISYK_D_3_C23":
                    case "TAISYK_D_4_C23":
                    case "TAISYK_D_1_C21":
                    case "TAISYK_D_3_C21":
                        if (outrec_.Text[0] != "")
                        {
                            outrec_.Color = Color.Red;
                        }
                        break;
                }
            }
            #endregion

            #region 特殊印刷
            /// <summary>
            /// マイナンバーの印刷対象チェック
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(
                ref OutRecClass outrec_, string str_, int recno_
                )
            {
                // Masking is delegated to HoteiUtility.MaskMynumberPRINT, which receives the
                // report ID and the PRINT12 setting, so the result can differ by report and
                // setting.
                HoteiUtility.MaskMynumberPRINT(ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);
            }
            #endregion
        }
        #endregion
    }
}
