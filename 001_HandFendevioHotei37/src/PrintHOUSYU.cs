/*
 * Builds the draw classes that lay out HOUSYU1 records for printing or preview, and adjusts each
 * printed field as it is drawn. PrintHOUSYU turns a selection into DrawHOUSYU instances in the
 * inherited drawClasses list; the selection can be one view index, a checkbox array or correction
 * lists. Each DrawHOUSYU fills four DataRows slots with HOUSYU1 rows, optionally looked up through
 * KJUKYU1. It also registers JyokenPrint, Zero and Inji as handlers on events of its base drawing
 * class. Overrides use the ID and the PRINT settings in the DataManager to decide whether number
 * fields are printed, hidden or masked with asterisks, and whether they count for logging.
 */
using System;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.RDtable;
using Hand.Fendevio.Lambda.Controls;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using ConfigManager = Hand.Fendevio.Lambda.ConfigManager;

namespace Hand.Fendevio.Hotei37
{
    internal class PrintHOUSYU : ShiharaiTyusyuPrintClass
    {
        public PrintHOUSYU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
        }

        public PrintHOUSYU(string id_, DataManager dm_, bool PreviewFlg_)
            : base(id_, dm_, PreviewFlg_)
        {
        }

        /// <summary>
        /// Single-record path: the view index goes through the ViewIndex setter into
        /// SetViewIndex(int), so all four slots of the new page hold the same HOUSYU1 rows. Only
        /// this overload passes camelPreviewFlg on to the draw class.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawHOUSYU paper = new DrawHOUSYU(ID, "HoteiPrn37.dll", DataManager,this.camelPreviewFlg);
            paper.ViewIndex = item_;
            drawClasses.Add(paper);
        }

        public override void SetSelectedItems(bool[] items_)
        {
            // An empty array still yields one page for view index 1. An array whose entries are
            // all false yields no page, because dt stays empty.
            if (items_.Length == 0)
            {
                DrawHOUSYU paper = new DrawHOUSYU(ID, "HoteiPrn37.dll", DataManager);
                paper.ViewIndex = 1;
                drawClasses.Add(paper);
                return;
            }
            // sorts is indexed in step with items_, so position i in the checkbox array selects
            // sorts[i]; items_ must not be longer than sorts.
            DataRow[] sorts = HoteiUtility.GetSortHOUSYU(DataManager);
            DataTable dt = new DataTable();
            // Copy followed by Rows.Clear keeps the HOUSYU1 schema in a separate empty table, so
            // selected rows can be added without changing the DataManager's own table.
            dt = DataManager.T.Tables["HOUSYU1"].Copy();
            dt.Rows.Clear();

            // 選択されているものだけデータテーブルに追加していく
            for (int i = 0; i < items_.Length; i++)
            {
                if (items_[i])
                {
                    DataRow dr = dt.NewRow();
                    // Copying ItemArray keeps the values of the selected rows in the order given
                    // by GetSortHOUSYU.
                    dr.ItemArray = sorts[i].ItemArray;
                    dt.Rows.Add(dr);
                }
            }

            // 選んだものから描画クラスを作る
            for (int selectIndex = 0; selectIndex < dt.Rows.Count; selectIndex++)
            {
                DrawHOUSYU paper = new DrawHOUSYU(ID, "HoteiPrn37.dll", DataManager);

                // selectIndex is passed by ref, so SetDrawClass can move it forward when one page
                // takes several rows; the loop's own increment then starts the next page after
                // them.
                drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(paper, dt, ref selectIndex));
            }
        }

        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            // Correction printing is delegated with this job's ID, DataManager and drawClasses
            // list; no draw class is built here.
            TeiseiControlClass.SetSelectedItems(this.ID, SelectItems_, ViewIdx_, TargetTeisei_, this.DataManager, this.drawClasses, false);
        }

        /// <summary>
        /// Draws one HOUSYU page from up to four HOUSYU1 row sets held in DataRows slots 0 to 3.
        /// </summary>
        public class DrawHOUSYU : ShiharaiTyosyoDrawClass
        {
            /// <summary>
            /// Write-only: setting it loads the rows at once through SetViewIndex(int), so it has
            /// to be set after construction.
            /// </summary>
            public int ViewIndex
            {
                set { this.SetViewIndex(value); }
            }

            public DrawHOUSYU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Both constructors attach the same three handlers, so pages built either way get
                // the HOUSYU field adjustments.
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
                this.onJyokenZero += new JyokenZero(Zero);
                this.onInjiColor += new InjiColor(Inji);
            }

            public DrawHOUSYU(string id_, string printdll_, DataManager dm_, bool PreviewFlg_)
                : base(id_, printdll_, dm_, PreviewFlg_)
            {
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
                this.onJyokenZero += new JyokenZero(Zero);
                this.onInjiColor += new InjiColor(Inji);

                // Only the HOUSYU_2 job renames its log entry from the A6 print label to the PDF
                // output label; other IDs keep the base name.
                if (id_ == "HOUSYU_2")
                {
                    this.DocumentNameForLog = this.DocumentNameForLog.Replace("（A6印刷）", "(PDF出力)");
                }
            }

            public void SetViewIndex(int value_)
            {
                // MaxPageNo is set to 1 only when KJUKYU1 has at least one record; otherwise the
                // base value stays.
                int iRecordCount = PrintUtility.RecordCount(DataManager.T.Tables["KJUKYU1"], string.Empty);
                if (DataManager != null && iRecordCount > 0)
                {
                    this.MaxPageNo = 1;
                }
                // KJUKYU1 acts as a lookup: a row whose VIEWIDX equals value_ supplies in C1 the
                // HOUSYU1 VIEWIDX to print. Example: value_ 3 and a KJUKYU1 row with VIEWIDX 3 and
                // C1 7 load the HOUSYU1 rows with VIEWIDX 7.
                DataRow[] kRow = DataManager.T.Tables["KJUKYU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                this.DataRows = new DataRow[4][];



                if (kRow.Length > 0)
                {

                    this.DataRows[0] = DataManager.T.Tables["HOUSYU1"].Select("VIEWIDX = " + kRow[0]["C1"].ToString(), "VIEWIDX");


                    // All four slots share one array, so every slot reads identical rows.
                    this.DataRows[1] = this.DataRows[0];
                    this.DataRows[2] = this.DataRows[0];
                    this.DataRows[3] = this.DataRows[0];
                }
                else
                {
                    // Without a KJUKYU1 match, value_ is used directly as the HOUSYU1 VIEWIDX.
                    this.DataRows[0] = DataManager.T.Tables["HOUSYU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[1] = this.DataRows[0];
                    this.DataRows[2] = this.DataRows[0];
                    this.DataRows[3] = this.DataRows[0];
                }



            }

            /// <summary>
            /// Multi-record path: entry i of ViewIdx_ fills slot i, so at most four entries fit;
            /// IsTeisei_ must be at least as long as ViewIdx_.
            /// </summary>
            public void SetViewIndex(int[] ViewIdx_, bool[] IsTeisei_)
            {

                DataRow[] hRow = null, kRow = null;
                int idx = 0;
                int iRecordCount = PrintUtility.RecordCount(DataManager.T.Tables["KJUKYU1"], string.Empty);
                if (DataManager != null && iRecordCount > 0)
                {
                    this.MaxPageNo = 1;
                }
                this.DataRows = new DataRow[4][];
                for (int i = 0; i < ViewIdx_.Length; i++)
                {
                    idx = ViewIdx_[i];
                    // Unlike the single-index overload, KJUKYU1 is matched on C1 here rather than
                    // on VIEWIDX.
                    kRow = DataManager.T.Tables["KJUKYU1"].Select("C1 = " + idx.ToString(), "VIEWIDX");

                    if (kRow.Length > 0)
                    {
                        hRow = DataManager.T.Tables["HOUSYU1"].Select("VIEWIDX = " + kRow[0]["C1"].ToString(), "VIEWIDX");
                    }
                    else
                    {
                        hRow = DataManager.T.Tables["HOUSYU1"].Select("VIEWIDX = " + idx.ToString(), "VIEWIDX");
                    }
                    if (IsTeisei_[i])
                    {
                        // For a correction entry, the rows are replaced by what SET_HOUSYU1
                        // returns for the first match and idx, so at least one HOUSYU1 row must
                        // match.
                        hRow = TeiseiControlClass.SET_HOUSYU1((DB.HOUSYU1Row)hRow[0], idx);
                    }
                    this.DataRows[i] = hRow;
                    // An index of -1 sets IsPreview2 to IsPreview4 for slots 1 to 3; slot 0 has no
                    // such flag.
                    switch (i)
                    {
                        case 1:
                            IsPreview2 = idx == -1 ? true : false;
                            break;
                        case 2:
                            IsPreview3 = idx == -1 ? true : false;
                            break;
                        case 3:
                            IsPreview4 = idx == -1 ? true : false;
                            break;
                    }
                }
            }


            /// <summary>
            /// The first switch matches the full field name and the second matches the third name
            /// element, so one field can be changed by both.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {

                int iSurrogatePair = 0;

                switch (outrec_.FieldName.ToString())
                {
                    case "X_NENBUN":
                        // When X_NENBUN is 1, the text becomes 元 at font size 3.5 and moves up
                        // 0.2; other values keep the defined text and layout.
                        if (dm_["X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y-0.2f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR":
                        // Font follows the address's byte size: up to 60 bytes gives 3.0 at normal
                        // width, 61 to 70 bytes gives 2.6 with 1.1 stretch, and longer text keeps
                        // the defined layout.
                        iSurrogatePair = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if(iSurrogatePair <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else
                        {
                            if (iSurrogatePair <= 70)
                            {
                                // テキスト縮小
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.1f;
                            }

                        }
                       
                        break;
                    case "PRINT_RANGAI":
                        // Cleared first, so the field stays blank unless PRINT35 is 0, in which
                        // case the PRINT34 text is shown.
                        outrec_.Text[0] = "";
                        if (dm_[HoteiUtility.PRINT35].I == 0)
                        {
                            outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;
                        }
                        break;
                }

                switch (outrec_.FieldName.要素３)
                {
                    case "107":
                        // Element 107 is judged by InjiHantei_Muko from the base class.
                        InjiHantei_Muko(ref outrec_, dm_);
                        break;
                    case "14":
                        // Same byte-size thresholds as the address field above.
                        iSurrogatePair = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (iSurrogatePair <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else
                        {
                            if (iSurrogatePair <= 70)
                            {
                                // テキスト縮小
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.1f;
                            }
                        }
                        break;
                    case "15":
                        {
                            // テキスト縮小（34桁より大きくなるなら）
                            Row r = new Row();
                            Cell c = new Cell();

                            c.MaxInt = (short)34;
                            // 34桁に収まるなら3, でなければ2.5
                            float f = r.LimitInputCheckStr(c, outrec_.Text[0]) == outrec_.Text[0] ? 3.0f : 2.5f;

                            outrec_.Font = new Font(outrec_.Font.FontFamily, f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                        }
                        break;

                }
            }

            /// <summary>
            /// Handles only elements 117 to 167 in steps of 10. Element 1 of the name picks the
            /// DataRows slot, and the middle digit of element 3 picks the column. Example: element
            /// 1 of 2 and element 3 of 137 read DataRows[1][recno_]["C135"] and return true when
            /// that value is non-zero. Every other field returns false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {

                switch (fieldname_.要素３)
                {
                    case "117":
                    case "127":
                    case "137":
                    case "147":
                    case "157":
                    case "167":
                        return ((decimal)DataRows[int.Parse(fieldname_.要素１) - 1][recno_][string.Format("C1{0}5", fieldname_.要素３.Substring(1, 1))] != 0) ? true : false;

                }

                return false;
            }

            /// <summary>
            /// Colours the listed fields red only when they have text; empty fields and all other
            /// fields keep their colour.
            /// </summary>
            private void Inji(ref OutRecClass outrec_)
            {


                switch (outrec_.FieldName.ToString())
                {
                    case "HOUSYU_D_1_C107":
                    case "HOUSYU_D_2_C107":
                    case "HOUSYU_D_3_C107":
                    case "HOUSYU_D_4_C107":
                    case "HOUSYU_D_1_C101":
                    case "HOUSYU_D_3_C101":
                        if (outrec_.Text[0] != string.Empty)
                            outrec_.Color = Color.Red;

                        break;
                }
            }

            /// <summary>
            /// While flg stays true, nothing is changed. When it is false, exemptions are tested
            /// first. A 支払受者 field whose text has 13 characters once half- and full-width spaces
            /// are removed, or any 支払者 field, prints unmasked if its switch is 1. Otherwise the
            /// field is hidden when the print switch is 0, or its digits are replaced by asterisks.
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                bool flg = true;

                if (this.ID == "HOUSYU_2")
                {
                    // HOUSYU_2 uses its own switches PRINT36 to PRINT39 in place of the
                    // Hitokumi-based ones below.
                    flg = this.DataManager[HoteiUtility.PRINT36].I == 0;
                    if (!flg)
                    {
                        if (this.DataManager[HoteiUtility.PRINT38].I == 1) // 支払受者の法人番号をマスクしない
                        {
                            if (outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1
                                && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
                            {
                                outrec_.IsPrint = true;
                                return;
                            }
                        }
                        if (this.DataManager[HoteiUtility.PRINT39].I == 1) // 支払者の法人番号をマスクしない
                        {
                            if (outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
                            {
                                outrec_.IsPrint = true;
                                return;
                            }
                        }
                        if (this.DataManager[HoteiUtility.PRINT37].I == 0)
                        {
                            outrec_.IsPrint = false;
                            return;
                        }

                        // 「0-9」 を 「*」
                        outrec_.Text[0] = Regex.Replace(outrec_.Text[0], @"[0-9]", "*");
                    }
                }
                else
                {
                    // With Hitokumi 0, the limit on PRINT15 depends on how many sheets the field's
                    // set has. Example: PRINT15 of 2 leaves 2-sheet fields and unmarked fields
                    // printable, but sends 3- and 4-sheet fields into the masking branch.
                    if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
                    {
                        // 枚組
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
                        {
                            flg = (this.DataManager[HoteiUtility.PRINT15].I < 3);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
                        {
                            flg = (this.DataManager[HoteiUtility.PRINT15].I < 2);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            flg = (this.DataManager[HoteiUtility.PRINT15].I < 1);
                        }
                        else
                        {
                            flg = this.DataManager[HoteiUtility.PRINT15].I < 4;
                        }
                    }
                    else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)
                    {
                        // 組
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1
                            || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            // With Hitokumi 1, 2- and 4-sheet fields stay printable only while
                            // PRINT16 is below 1, and the rest while it is below 2; any other
                            // Hitokumi value compares PRINT17 with 1.
                            flg = (this.DataManager[HoteiUtility.PRINT16].I < 1);
                        }
                        else
                        {
                            flg = (this.DataManager[HoteiUtility.PRINT16].I < 2);
                        }
                    }
                    else
                    {
                        // 枚
                        flg = (this.DataManager[HoteiUtility.PRINT17].I < 1);
                    }

                    // Same exemption and masking order as the HOUSYU_2 branch, using PRINT21,
                    // PRINT22 and PRINT18.
                    if (!flg)
                    {
                        if (this.DataManager[HoteiUtility.PRINT21].I == 1) // 支払受者の法人番号をマスクしない
                        {
                            if (outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1
                                && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
                            {
                                outrec_.IsPrint = true;
                                return;
                            }
                        }
                        if (this.DataManager[HoteiUtility.PRINT22].I == 1) // 支払者の法人番号をマスクしない
                        {
                            if (outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
                            {
                                outrec_.IsPrint = true;
                                return;
                            }
                        }
                        if (this.DataManager[HoteiUtility.PRINT18].I == 0)
                        {
                            outrec_.IsPrint = false;
                            return;
                        }

                        // 「0-9」 を 「*」
                        outrec_.Text[0] = Regex.Replace(outrec_.Text[0], @"[0-9]", "*");
                    }
                }
            }

            /// <summary>
            /// For HOUSYU_2, a field counts for the log only when it is printed, is non-empty after
            /// trimming and contains no half- or full-width asterisk, so masked text is excluded.
            /// Any exception in that test falls back to IsPrint alone.
            /// </summary>
            public override bool onMyNumberPrintLogFlgSet(ref OutRecClass outrec_, int recno_)
            {
                if (this.ID == "HOUSYU_2")
                {
                    try
                    {
                        return (outrec_.IsPrint
                        && !string.IsNullOrEmpty(outrec_.Text[0]?.Trim())
                        && outrec_.Text[0]?.Trim().IndexOf("*") < 0 && outrec_.Text[0]?.Trim().IndexOf("＊") < 0);
                    }
                    catch
                    {
                    }
                    return outrec_.IsPrint;
                }
                else
                {
                    return base.onMyNumberPrintLogFlgSet(ref outrec_, recno_);
                }
            }
        }
    }
}
