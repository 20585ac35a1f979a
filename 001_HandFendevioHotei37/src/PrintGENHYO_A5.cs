/*
 * Builds the print jobs for the GENHYO_17, 18 and 19 forms and their variants. PrintGENHYO_A5
 * turns a selection of KSYAIN1 rows into one draw object per selected row, in an order chosen by
 * its sort switches. Each draw object has its ViewIndex set right after it is created; that fills
 * DataRows, which every per-field handler then reads. While drawing, the handlers hooked up in
 * each draw class's constructor use those rows and DataManager settings to decide, for each field,
 * whether it prints and with what text, font, position and colour, and which boolean goes back
 * through onJyokenZero. DrawGENHYO_A5_Teisei follows the same pattern over KOBETU7 rows, using its
 * own field codes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using static Hand.Fendevio.Hotei37.DB;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Print-side entry point for these forms. It holds the two sort switches and fills
    /// base.drawClasses from a selection; the nested draw classes below do the per-field work.
    /// </summary>
    public class PrintGENHYO_A5 : PrintClass
    {
        /// <summary>
        /// When true and isSortSityou is false, selected rows are grouped in the order of the list
        /// ListManager returns for KSYAIN_D_1_C12. The list-based SetSelectedItems overload also
        /// passes this switch on to TeiseiControlClass.
        /// </summary>
        bool isSortSyozoku = false;
        /// <summary>
        /// When true, selected rows are grouped by matching their C2 column to KSITYO1 C1 values.
        /// SetSelectedItems tests this switch first, so it wins over isSortSyozoku when both are
        /// set.
        /// </summary>
        bool isSortSityou = false;
        /// <summary>
        /// Leaves both sort switches false, so the array-based SetSelectedItems keeps the plain
        /// KSYAIN1 view order.
        /// </summary>
        public PrintGENHYO_A5(string id_, DataManager dm_) : base(id_, dm_)
        {

        }

        /// <summary>
        /// The sort switches are fixed here and read on every SetSelectedItems call.
        /// </summary>
        public PrintGENHYO_A5(string id_, DataManager dm_, bool isSortSyozoku_, bool isSortSityou_) : base(id_, dm_)
        {
            isSortSyozoku = isSortSyozoku_;
            isSortSityou = isSortSityou_;
        }

        /// <summary>
        /// items_[i] marks the i-th KSYAIN1 row in VIEWIDX order, so items_ must not be longer than
        /// that row list. A non-empty array adds one draw object per true entry. An empty array
        /// adds a single draw object with ViewIndex -1. IDs other than the five listed add nothing.
        /// </summary>
        public override void SetSelectedItems(bool[] items_)
        {
            DataRow[] drows;
            switch (base.ID)
            {
                case "GENHYO_17":
                case "GENHYO_17_C":
                case "GENHYO_17_M":
                case "GENHYO_18":
                case "GENHYO_19":
                    if (items_.Length > 0)
                    {
                        System.Data.DataTable dtbl = base.DataManager.T.Tables["KSYAIN1"];
                        // This VIEWIDX ordering has to match the one the selection array was built
                        // against, because drows[i] is paired with items_[i] in every branch
                        // below.
                        drows = dtbl.Select(string.Empty, HoteiUtility.VIEWIDX);
                        // Copy followed by Rows.Clear gives an empty table with KSYAIN1's columns.
                        // Rows can then be appended in print order without changing the source
                        // table.
                        System.Data.DataTable dtbl2 = new System.Data.DataTable();
                        dtbl2 = dtbl.Copy();
                        dtbl2.Rows.Clear();
                        if (isSortSityou)
                        {
                            // Groups follow KSYAIN1... rather, KSITYO1 view order. For example,
                            // with KSITYO1 rows whose C1 is 7 and then 3, the selected rows with
                            // C2 = 7 are added first, then those with C2 = 3, and each group keeps
                            // KSYAIN1 view order.
                            foreach (KSITYO1Row s1row in base.DataManager.T.Tables["KSITYO1"].Select("", HoteiUtility.VIEWIDX))
                            {
                                for (int i = 0; i < items_.Length; i++)
                                {
                                    if (items_[i] && (int)drows[i]["C2"] == s1row.C1)
                                    {
                                        DataRow row = dtbl2.NewRow();
                                        row.ItemArray = drows[i].ItemArray;
                                        dtbl2.Rows.Add(row);
                                    }
                                }
                            }
                            // Selected rows with C2 = 0 are appended after all KSITYO1 groups. A
                            // selected row whose C2 is non-zero and equals no KSITYO1 C1 is added
                            // by neither loop.
                            for (int i = 0; i < items_.Length; i++)
                            {
                                if (items_[i] && (int)drows[i]["C2"] == 0)
                                {
                                    DataRow row = dtbl2.NewRow();
                                    row.ItemArray = drows[i].ItemArray;
                                    dtbl2.Rows.Add(row);
                                }
                            }
                        }
                        else if (isSortSyozoku)
                        {
                            string[,] data;
                            // GetList returns a two-dimensional string array; only column 0 of
                            // each list row is compared with a row's C12.
                            data = ListManager.GetList(base.DataManager, "KSYAIN_D_1_C12", "");
                            // Starts at index 2, so the first two list rows never form a group;
                            // imax is the first dimension of the array.
                            for (int i = 2, imax = data.GetLength(0); i < imax; i++)
                            {
                                // Empty list entries are skipped here. Rows whose C12 is empty are
                                // gathered by the loop below, so they print after every named
                                // group.
                                if (data[i, 0] != string.Empty)
                                {
                                    for (int j = 0; j < items_.Length; j++)
                                    {
                                        // Because C12 is compared through ToString, a DBNull C12
                                        // turns into an empty string. Such a row never matches a
                                        // named entry and lands in the trailing empty group.
                                        if (items_[j] && drows[j]["C12"].ToString() == data[i, 0])
                                        {
                                            DataRow row = dtbl2.NewRow();
                                            row.ItemArray = drows[j].ItemArray;
                                            dtbl2.Rows.Add(row);
                                        }
                                    }
                                }
                            }
                            for (int j = 0; j < items_.Length; j++)
                            {
                                if (items_[j] && drows[j]["C12"].ToString() == "")
                                {
                                    DataRow row = dtbl2.NewRow();
                                    row.ItemArray = drows[j].ItemArray;
                                    dtbl2.Rows.Add(row);
                                }
                            }
                        }
                        else
                        {
                            // With no sort switch, the selected rows keep KSYAIN1 VIEWIDX order
                            // exactly as they were selected.
                            for (int i = 0; i < items_.Length; i++)
                            {
                                if (items_[i])
                                {
                                    System.Data.DataRow row = dtbl2.NewRow();
                                    row.ItemArray = drows[i].ItemArray;
                                    dtbl2.Rows.Add(row);
                                }
                            }
                        }
                        // Re-reads the rows from dtbl2, which was filled in print order. The loop
                        // below then creates the draw objects in that sequence.
                        drows = dtbl2.Select("", "");

                        foreach (System.Data.DataRow row in drows)
                        {
                            // One draw object is created per selected row. Setting ViewIndex to
                            // the row's C1 loads that row's data into the object at once. The
                            // order of drawClasses is the order in which the objects print.
                            DrawGENHYO_A5 DrawGENHYO_A5 = new DrawGENHYO_A5(this.ID, @"HoteiPrn37.dll", base.DataManager);
                            DrawGENHYO_A5.ViewIndex = (int)row["C1"];
                            base.drawClasses.Add(DrawGENHYO_A5);
                        }
                        // Returning here keeps the single fallback object below from being added
                        // on top of the per-row objects.
                        return;
                    }
                    // Reached only when items_ is empty. A single draw object is queued, and
                    // SetViewIndex uses -1 as the filter value for both KSYAIN1 C1 and KOBETU6
                    // VIEWIDX.
                    DrawGENHYO_A5 DrawGENHYO_A52 = new DrawGENHYO_A5(this.ID, @"HoteiPrn37.dll", base.DataManager);
                    DrawGENHYO_A52.ViewIndex = -1;
                    base.drawClasses.Add(DrawGENHYO_A52);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// List-based selection path. All the work is handed to TeiseiControlClass along with this
        /// object's drawClasses and only the isSortSyozoku switch, so isSortSityou has no effect
        /// here.
        /// </summary>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            TeiseiControlClass.SetSelectedItems(this.ID, SelectItems_, ViewIdx_, TargetTeisei_, base.DataManager, this.drawClasses, isSortSyozoku);
        }

        /// <summary>
        /// Draw object for one selected KSYAIN1 entry. SetViewIndex puts the KSYAIN1 rows in
        /// DataRows[0] and the KOBETU6 rows in DataRows[1], and the handlers attached in the
        /// constructor read those arrays for every field.
        /// </summary>
        public class DrawGENHYO_A5 : DrawClass
        {
            /// <summary>
            /// Set from KOBETU6 C1051 in SetViewIndex; it stays false when no KOBETU6 row matches
            /// the view index.
            /// </summary>
            bool TeiseiFlg = false;

            /// <summary>
            /// Besides storing the action, the setter picks DocumentNameForLog for GENHYO_18 and
            /// GENHYO_18_Teisei (one shared name) and for GENHYO_17. Any other ID keeps whatever
            /// name the base already holds.
            /// </summary>
            public override System.Drawing.Printing.PrintAction PrintAction
            {
                get
                {
                    return base.printAction;
                }
                set
                {
                    base.printAction = value;
                    switch (base.ID)
                    {
                        case "GENHYO_18":
                        case "GENHYO_18_Teisei":
                            base.DocumentNameForLog = "給与所得の源泉徴収票";
                            break;
                        case "GENHYO_17":
                            base.DocumentNameForLog = "給与支払報告書（個人別明細書）";
                            break;
                    }
                }
            }
            /// <summary>
            /// Write-only property. Each assignment runs SetViewIndex and replaces DataRows, so it
            /// must be set before the object is drawn.
            /// </summary>
            public int ViewIndex { set { SetViewIndex(value); } }
            /// <summary>
            /// value_ is a KSYAIN1 C1 value. MaxPageNo is set to 1 only when KSYAIN1 has any rows
            /// at all; otherwise it is left as the base set it. Both KOBETU6 lookups below filter
            /// VIEWIDX by the same number, because any KSYAIN1 row found has C1 equal to value_.
            /// </summary>
            public void SetViewIndex(int value_)
            {
                if(DataManager != null)
                {
                    if (DataManager.T.Tables["KSYAIN1"].Rows.Count > 0)
                        MaxPageNo = 1;
                }
                base.DataRows = new DataRow[2][];
                base.DataRows[0] = base.DataManager.T.Tables["KSYAIN1"].Select(HoteiUtility.C1 + " = " + value_.ToString(), HoteiUtility.VIEWIDX);
                if (base.DataRows[0].Length == 0)
                {
                    base.DataRows[1] = base.DataManager.T.Tables["KOBETU6"].Select(HoteiUtility.VIEWIDX + " = " + value_.ToString(), HoteiUtility.VIEWIDX);
                }
                else
                {
                    base.DataRows[1] = base.DataManager.T.Tables["KOBETU6"].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[0][0][HoteiUtility.C1].ToString(), HoteiUtility.VIEWIDX);
                }

                // The byte cast requires C1051 to be stored as a byte. With no matching KOBETU6
                // row, TeiseiFlg keeps its current value.
                DataRow[] drows = base.DataManager.T.Tables["KOBETU6"].Select(HoteiUtility.VIEWIDX + " = " + value_.ToString(), HoteiUtility.VIEWIDX);
                if(drows.Length > 0)
                {
                    this.TeiseiFlg = ((byte)drows[0]["C1051"] == 1 ? true : false);
                }
            }
            /// <summary>
            /// Handlers on one event run in the order they were added. Because outrec_ is passed by
            /// ref, JyokenGuid sees the record after JyokenPrint has changed it.
            /// </summary>
            public DrawGENHYO_A5(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                base.onJudgeJyoken += JyokenPrint;
                base.onJudgeJyoken += ShiharaiTyosyoDrawClass.JyokenGuid;
                base.onJyokenZero += Zero;
                base.onInjiColor += Inji;
                base.onGetMynumber += GetMynumber;
            }

            /// <summary>
            /// Runs for each output field of each record; recno_ indexes the record within a
            /// DataRows entry. It can rewrite text, font, range and stretch, and sets IsPrint to
            /// false to hide the field. Every early return ends processing of that field, so later
            /// steps in this method are skipped for it.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {

                // A field whose marker names a second, third or fourth entry is hidden when the
                // first entry's rows exist but the DataRows entry checked for that marker is
                // empty. When DataRows[0] is empty, the && stops before the later entry is read.
                if (outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.市区町村二人目) > -1 && DataRows[0].Length > 0 && DataRows[2].Length == 0)
                {
                    outrec_.IsPrint = false;
                    return;
                }
                if (outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.税務署二人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.受給者二人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.署番号二人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.整理番号二人目) > -1)
                {
                    if (DataRows[0].Length > 0 && DataRows[5].Length == 0)
                    {
                        outrec_.IsPrint = false;
                        return;
                    }
                }
                if (outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.税務署三人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.受給者三人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.署番号三人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.整理番号三人目) > -1)
                {
                    if (DataRows[0].Length > 0 && DataRows[3].Length == 0)
                    {
                        outrec_.IsPrint = false;
                        return;
                    }
                }
                if (outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.税務署四人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.受給者四人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.署番号四人目) > -1 || outrec_.Jyoken.個別判定要素.IndexOf(HoteiUtility.整理番号四人目) > -1)
                {
                    if (DataRows[0].Length > 0 && DataRows[7].Length == 0)
                    {
                        outrec_.IsPrint = false;
                        return;
                    }
                }

                // Field-name specific adjustments. None of these cases return, so the entry-number
                // and marker steps after the switch still apply to the same record.
                switch (outrec_.FieldName.ToString())
                {
                    case HoteiUtility.X_NENBUN:
                        switch (base.ID)
                        {
                            case "GENHYO_17":
                                // GENHYO_17 prints the stored X_NENBUN value plus one; for
                                // example, a stored 5 prints as 6.
                                outrec_.Text[0] = (dm_[HoteiUtility.X_NENBUN].I + 1).ToString();
                                break;
                            case "GENHYO_18":
                            case "GENHYO_19":
                                // For GENHYO_18 and GENHYO_19, year 1 prints as 元. The font is
                                // rebuilt at size 4.0 keeping style, unit, charset and vertical
                                // setting, and the top of the range is set to a fixed 9.75 rather
                                // than shifted.
                                if (dm_[HoteiUtility.X_NENBUN].I == 1)
                                {
                                    outrec_.Text[0] = "元";
                                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 4.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    outrec_.Range = new RectangleF(outrec_.Range.X, 9.75f, outrec_.Range.Width, outrec_.Range.Height);
                                }
                                break;
                        }
                        break;
                    case HoteiUtility.KSYAIN_D_1_C14:
                    case HoteiUtility.KSYAIN_D_3_C14:
                    case HoteiUtility.KOBETU_D_1_C1297:
                    case HoteiUtility.KOBETU_D_1_C1344:
                    case HoteiUtility.KOBETU_D_1_C1348:
                    case HoteiUtility.KOBETU_D_1_C1352:
                    case HoteiUtility.KOBETU_D_1_C1356:
                    case HoteiUtility.KOBETU_D_1_C1360:
                    case HoteiUtility.KOBETU_D_1_C1364:
                    case HoteiUtility.KOBETU_D_1_C1368:
                    case HoteiUtility.KOBETU_D_1_C1372:
                    case HoteiUtility.KOBETU_D_1_C1376:
                    case HoteiUtility.KOBETU_D_2_C1194:
                    case HoteiUtility.KOBETU_D_2_C1198:
                    case HoteiUtility.KOBETU_D_2_C1202:
                    case HoteiUtility.KOBETU_D_2_C1206:
                    case HoteiUtility.KOBETU_D_2_C1210:
                    case HoteiUtility.KOBETU_D_2_C1214:
                    case HoteiUtility.KOBETU_D_2_C1218:
                    case HoteiUtility.KOBETU_D_2_C1222:
                    case HoteiUtility.KOBETU_D_2_C1226:
                    case HoteiUtility.KOBETU_D_4_C1194:
                    case HoteiUtility.KOBETU_D_4_C1198:
                    case HoteiUtility.KOBETU_D_4_C1202:
                    case HoteiUtility.KOBETU_D_4_C1206:
                    case HoteiUtility.KOBETU_D_4_C1210:
                    case HoteiUtility.KOBETU_D_4_C1214:
                    case HoteiUtility.KOBETU_D_4_C1218:
                    case HoteiUtility.KOBETU_D_4_C1222:
                    case HoteiUtility.KOBETU_D_4_C1226:
                        // The byte size from GetStringByteSize picks the font. For example, 18
                        // bytes gives size 3 with stretch 1, 22 bytes gives 2.4 with stretch 1.25,
                        // and 30 bytes leaves the font unchanged. Fields already hidden are never
                        // resized. The two-argument Font constructor uses the default style and
                        // unit instead of copying the current font's.
                        if (outrec_.IsPrint && HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                        {
                            // 漢字20文字以内
                            // 7pt
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
                            outrec_.Stretch = 1;
                        }
                        else if (outrec_.IsPrint && HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24)
                        {
                            // 漢字21文字以上24文字以内
                            // 6pt
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.4f);
                            outrec_.Stretch = 1.25f;
                        }
                        else
                        {
                            // 漢字25文字場合は修正しない
                        }
                        break;

                    case HoteiUtility.X_TYOSYUGIMUSYAADR:
                        // Unlike the name fields, this case does not check IsPrint. Text over 70
                        // bytes keeps its original font and stretch.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 70)
                        {
                            // 漢字35文字以内
                            // 7pt
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
                            outrec_.Stretch = 1;
                        }
                        break;
                    case HoteiUtility.PRINT_RANGAI:
                        // The text is cleared first, so the field prints blank unless every
                        // condition below holds.
                        outrec_.Text[0] = "";
                        if (base.DataManager[HoteiUtility.X_NENBUN].I <= 7 && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Kaiseimae == 0)
                        {
                            // With an empty marker, the || skips the DataRows[3] check. recno_
                            // must also fall inside DataRows[1] before the related rows are read.
                            if (outrec_.Jyoken.個別判定要素=="" || DataRows[3].Length > recno_)
                            {
                                if (DataRows[1].Length > recno_)
                                {
                                    // Reads element [0] of the KOBETU2 and KOBETU5 selections, so
                                    // rows with this VIEWIDX must exist in both tables. The
                                    // configured string is printed only when KOBETU5 C1051 and
                                    // KOBETU2 C1925 are both 1.
                                    var kb2row = (KOBETU2Row)base.DataManager.T.Tables[HoteiUtility.KOBETU2].Select(string.Format("{0} = {1}", HoteiUtility.VIEWIDX, DataRows[1][recno_][HoteiUtility.VIEWIDX]))[0];
                                    var kb5row = (KOBETU5Row)base.DataManager.T.Tables[HoteiUtility.KOBETU5].Select(string.Format("{0} = {1}", HoteiUtility.VIEWIDX, DataRows[1][recno_][HoteiUtility.VIEWIDX]))[0];
                                    if (kb5row.C1051 == 1 && kb2row.C1925 == 1)
                                    {
                                        outrec_.Text[0] = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.KaiseimaeString;
                                    }
                                }
                            }

                        }
                        break;
                }

                // 要素１ is a one-based entry number: "2" gives entryIdx 1. An empty or non-numeric
                // value keeps 0.
                int entryIdx = 0;
                int elementNo;
                if (!string.IsNullOrEmpty(outrec_.FieldName.要素１) && int.TryParse(outrec_.FieldName.要素１, out elementNo))
                {
                    entryIdx = elementNo - 1;
                }
                // The 2行, 3行 and 5行 markers are alternative layouts. GetTekiyoHyoji reduces the
                // five columns to a layout number, and only fields whose marker matches it stay
                // visible. For example, a result of 3 keeps the 3行 fields, sizing them from C1120
                // to C1122, and hides the 2行 and 5行 fields.
                if (outrec_.Jyoken.個別判定要素 == "2行" || outrec_.Jyoken.個別判定要素 == "3行" || outrec_.Jyoken.個別判定要素 == "5行")
                {
                    int tekiyoHyoji = HoteiUtility.GetTekiyoHyoji(base.DataRows[entryIdx][recno_], "C1120", "C1121", "C1122", "C1158", "C1159");
                    if (outrec_.Jyoken.個別判定要素 == "2行")
                    {
                        if (tekiyoHyoji == 2)
                        {
                            HoteiUtility.JudgeTekiyoFontSize(base.DataRows[entryIdx][recno_], ref outrec_, "C1158", "C1159", "");
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                    else if (outrec_.Jyoken.個別判定要素 == "3行")
                    {
                        if (tekiyoHyoji == 3)
                        {
                            HoteiUtility.JudgeTekiyoFontSize(base.DataRows[entryIdx][recno_], ref outrec_, "C1120", "C1121", "C1122");
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                    else if (outrec_.Jyoken.個別判定要素 == "5行" && tekiyoHyoji != 5)
                    {
                        outrec_.IsPrint = false;
                    }
                }

                // 要素３ 1050 fields print only on GENHYO_18, and only when KKIHON_T_1_1_7 is 1. In
                // that case the labels written with an ideographic space are replaced by shorter
                // forms, and the 追加 label becomes empty. Any other text is printed unchanged.
                if (base.ID == "GENHYO_18")
                {
                    if (outrec_.FieldName.要素３ == "1050")
                    {
                        if (base.DataManager[HoteiUtility.KKIHON_T_1_1_7].I == 1)
                        {
                            switch (outrec_.Text[0])
                            {
                                case "訂\u3000正":
                                    outrec_.Text[0] = "訂正分";
                                    break;
                                case "追\u3000加":
                                    outrec_.Text[0] = string.Empty;
                                    break;
                                case "無\u3000効":
                                    outrec_.Text[0] = "無効分";
                                    break;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                }
                else if (outrec_.FieldName.要素３ == "1050")
                {
                    outrec_.IsPrint = false;
                }

                // KOBETU fields are handled by their column code in 要素３. Several groups below end
                // the method with return rather than break.
                if (outrec_.FieldName.タグ名 == HoteiUtility.KOBETU)
                {
                    switch (outrec_.FieldName.要素３)
                    {
                        // 1行摘要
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
                            // A circle mark is swapped for ＊ when the GaitouUmu option is
                            // non-zero; any other text, including an empty one, is left alone.
                            if (outrec_.Text[0] == "○")
                            {
                                outrec_.Text[0] = (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GaitouUmu == 0 ? "○" : "＊");
                            }
                            break;
                        case "1113":
                            // A single era initial is expanded to the full era name; unrecognised
                            // text passes through unchanged.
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
                            // 摘要追加２
                            if (outrec_.Jyoken.個別判定要素 == "" || outrec_.Jyoken.個別判定要素 == "１行目")
                            {
                                // The default of 12 spaces is used when year, month and day are
                                // all zero. Otherwise each part is padded to two characters, and a
                                // zero part becomes two spaces. For example, 5, 3, 0 yields 平 5･
                                // 3･ followed by four spaces. The int casts require integer
                                // columns.
                                string Text = "            ";
                                int wtan1nen = (int)DataRows[entryIdx][recno_][HoteiUtility.C1142];
                                int wtan1tuki = (int)DataRows[entryIdx][recno_][HoteiUtility.C1143];
                                int wtan1hi = (int)DataRows[entryIdx][recno_][HoteiUtility.C1144];
                                if (!(wtan1nen == 0 && wtan1tuki == 0 && wtan1hi == 0))
                                {
                                    Text = "平" + (wtan1nen == 0 ? "  " : wtan1nen.ToString().PadLeft(2, ' ')) + "･" + (wtan1tuki == 0 ? "  " : wtan1tuki.ToString().PadLeft(2, ' ')) + "･" + (wtan1hi == 0 ? "  " : wtan1hi.ToString().PadLeft(2, ' ')) + "  ";
                                }
                                outrec_.Text[0] = Text;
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
                            // Shared suppression condition, repeated in the groups below: PRINT12
                            // is 2, X_Cloud is 9, X_Cloud is 0 while CipherD data is not alive, or
                            // X_Cloud is 1 while LinkD is not logged in. For example, X_Cloud 1
                            // with IsLogin false hides every field in these groups.
                            if ((dm_[HoteiUtility.PRINT12].I == 2) || dm_[HoteiUtility.X_Cloud].I == 9 || ((dm_[HoteiUtility.X_Cloud].I == 0) && dm_.CipherD.IsDataAlive == false) || ((dm_[HoteiUtility.X_Cloud].I == 1) && dm_.LinkD.IsLogin == false))
                            {
                                outrec_.IsPrint = false;
                                return;
                            }
                            else if (base.DataRows.Length <= entryIdx || base.DataRows[entryIdx].Length <= recno_)
                            {
                                outrec_.IsPrint = false;
                                return;
                            }
                            else
                            {
                                // The 3行以下 field and the plain field are alternatives. Exactly one
                                // of them prints, depending on whether C1235 is empty, and the
                                // string cast requires C1235 to hold a string.
                                if (outrec_.Jyoken.個別判定要素.IndexOf("3行以下") > -1)
                                {
                                    outrec_.IsPrint = ((string)base.DataRows[entryIdx][recno_]["C1235"] == "");
                                }
                                else
                                {
                                    outrec_.IsPrint = ((string)base.DataRows[entryIdx][recno_]["C1235"] != "");
                                }
                                return;
                            }
                        case "1235":
                        case "1236":
                        case "1281":
                        case "1237":
                        case "1238":
                        case "1282":
                        case "1239":
                        case "1240":
                        case "1283":
                            // This group prints its text as-is when the suppression condition is
                            // false and is hidden when it is true. Its visibility does not depend
                            // on C1235.
                            if (!((dm_[HoteiUtility.PRINT12].I == 2) || (dm_[HoteiUtility.X_Cloud].I == 9) || ((dm_[HoteiUtility.X_Cloud].I == 0) && (dm_.CipherD.IsDataAlive == false)) || ((dm_[HoteiUtility.X_Cloud].I == 1) && (dm_.LinkD.IsLogin == false))))
                                break;
                            outrec_.IsPrint = false;
                            return;
                        case "1241":
                        case "1242":
                        case "1284":
                        case "1243":
                        case "1244":
                        case "1285":
                        case "1245":
                        case "1246":
                        case "1286":
                            // Same pattern as the 1229 group but keyed on C1247. There is no range
                            // guard here, so entryIdx and recno_ must already be inside DataRows.
                            if ((dm_[HoteiUtility.PRINT12].I == 2) || (dm_[HoteiUtility.X_Cloud].I == 9) || ((dm_[HoteiUtility.X_Cloud].I == 0) && (dm_.CipherD.IsDataAlive == false)) || ((dm_[HoteiUtility.X_Cloud].I == 1) && (dm_.LinkD.IsLogin == false)))
                            {
                                outrec_.IsPrint = false;
                                return;
                            }
                            else
                            {
                                if (outrec_.Jyoken.個別判定要素.IndexOf("3行以下") > -1)
                                {
                                    outrec_.IsPrint = ((string)base.DataRows[entryIdx][recno_]["C1247"] == "");
                                }
                                else
                                {
                                    outrec_.IsPrint = ((string)base.DataRows[entryIdx][recno_]["C1247"] != "");
                                }
                                return;
                            }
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
                            // Same rule as the 1235 group, for the next set of codes plus 1323 to
                            // 1325: shown unchanged unless the suppression condition holds.
                            if (!((dm_[HoteiUtility.PRINT12].I == 2) || (dm_[HoteiUtility.X_Cloud].I == 9) || ((dm_[HoteiUtility.X_Cloud].I == 0) && (dm_.CipherD.IsDataAlive == false)) || ((dm_[HoteiUtility.X_Cloud].I == 1) && (dm_.LinkD.IsLogin == false))))
                                break;
                            outrec_.IsPrint = false;
                            return;
                        case "1119":
                            switch (base.ID)
                            {
                                case HoteiUtility.GENHYO_17:
                                case HoteiUtility.GENHYO_18:
                                case HoteiUtility.GENHYO_18_Teisei:
                                case HoteiUtility.GENHYO_19:
                                    // For these four IDs, up to nine text columns are merged into
                                    // one multi-line value and the font is scaled to fit. A
                                    // missing entry or record hides the field.
                                    if (base.DataRows.Length <= entryIdx || base.DataRows[entryIdx].Length <= recno_)
                                    {
                                        outrec_.IsPrint = false;
                                        return;
                                    }
                                    else
                                    {
                                        // Starts at 2.9. Any single line wider than 80 half-width
                                        // units, with full-width characters counting 2, drops the
                                        // size to 2.5. More than four non-empty lines overrides
                                        // that: 5 or 6 lines give 2.5, 7 give 2.15, 8 give 1.9 and
                                        // 9 give 1.7. For example, three lines of 90, 20 and 10
                                        // units give 2.5, and seven short lines give 2.15.
                                        float size = 2.9f;
                                        int size2 = 0;
                                        StringBuilder stringBuilder = new StringBuilder();
                                        foreach (string name in new List<string>() { HoteiUtility.C1119, HoteiUtility.C1120, HoteiUtility.C1121, HoteiUtility.C1122, HoteiUtility.C1175, HoteiUtility.C1176, HoteiUtility.C1317, HoteiUtility.C1318, HoteiUtility.C1319 }.ToArray())
                                        {
                                            string value = (string)base.DataRows[entryIdx][recno_][name];
                                            if (!(value == ""))
                                            {
                                                int num = 0;
                                                foreach (char c in value)
                                                {
                                                    num += Hand.Fendevio.Lambda.Controls.Row.IsHalfWidth(c.ToString()) ? 1 : 2;
                                                }
                                                if (num > 80)
                                                    size = 2.5f;
                                                stringBuilder.AppendLine(value);
                                                size2++;
                                            }
                                        }
                                        if (size2 > 4)
                                        {
                                            switch (size2)
                                            {
                                                case 5:
                                                case 6:
                                                    size = 2.5f;
                                                    break;
                                                case 7:
                                                    size = 2.15f;
                                                    break;
                                                case 8:
                                                    size = 1.9f;
                                                    break;
                                                case 9:
                                                    size = 1.7f;
                                                    break;
                                                case 10:
                                                default:
                                                    size = 1.52f;
                                                    break;
                                            }
                                        }
                                        // Only a field left at the default 2.9 is moved down by
                                        // 0.5.
                                        if (size == 2.9f)
                                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + 0.5f, outrec_.Range.Width, outrec_.Range.Height);
                                        // Drops the trailing newline that AppendLine added.
                                        // Math.Max keeps the length at 0 when no column had text,
                                        // so the result is then an empty string.
                                        outrec_.Text[0] = stringBuilder.ToString(0, Math.Max(0, stringBuilder.Length - Environment.NewLine.Length));
                                        // Only the size changes; style, unit, charset and vertical
                                        // setting are copied from the current font.
                                        outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, size, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                    }
                                    break;
                            }
                            break;
                    }
                }

            }

            /// <summary>
            /// Answers onJyokenZero for the field codes below; any other code returns false.
            /// entryIdx comes from int.Parse of 要素１, which throws if that is not an integer.
            /// Related KOBETU2, 5, 6 and 7 rows are found by the VIEWIDX of
            /// DataRows[entryIdx][recno_] and read at [0], so they must exist.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                int entryIdx = int.Parse(fieldname_.要素１) - 1;
                DataRow[] kobetu7DataRows = null;
                switch (fieldname_.要素３)
                {
                    case "1067":
                        // For a record whose C1050 is the 無効 label, KOBETU7 decides the result: 甲欄
                        // with C1066 above 0 and at most 20,000,000 gives true. For example,
                        // 20,000,000 gives true, while 20,000,001 or 0 gives false.
                        if ((string)base.DataRows[entryIdx][recno_][HoteiUtility.C1050] == "無\u3000効")
                        {
                            kobetu7DataRows = dm_.T.Tables["KOBETU7"].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);
                            if ((string)kobetu7DataRows[0][HoteiUtility.C1302] == "甲欄" && (decimal)base.DataRows[entryIdx][recno_][HoteiUtility.C1066] > 0)
                            {
                                return (decimal)base.DataRows[entryIdx][recno_][HoteiUtility.C1066] <= 20000000;
                            }
                            return false;
                        }
                        else
                        {
                            DataRow[] kobetu2DataRow = dm_.T.Tables[HoteiUtility.KOBETU2].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);
                            DataRow[] kobetu5DataRow = dm_.T.Tables[HoteiUtility.KOBETU5].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);
                            DataRow[] kobetu6DataRow = dm_.T.Tables[HoteiUtility.KOBETU6].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);

                            // When KOBETU6 C1061 is 0, the result is true if KOBETU5 C1051 is 1
                            // and C1066 is positive. Otherwise KOBETU2 C401 must be 0 and C1066
                            // must be above 0 and at most 20,000,000; for example, 15,000,000
                            // gives true and 25,000,000 gives false.
                            if ((byte)kobetu6DataRow[0][HoteiUtility.C1061] == 0)
                            {
                                return (byte)kobetu5DataRow[0][HoteiUtility.C1051] == 1 && (decimal)kobetu6DataRow[0][HoteiUtility.C1066] > 0;
                            }
                            else // 摘要修正２以降の常勤有無C1061=1（常勤なし）
                            {
                                decimal kazeiteityou = (decimal)kobetu6DataRow[0][HoteiUtility.C1066];
                                if ((byte)kobetu2DataRow[0][HoteiUtility.C401] == 0 && kazeiteityou > 0)
                                {
                                    return kazeiteityou <= 20000000;
                                }
                                return false;
                            }
                        }
                    // 源泉所得税額
                    case "1070":
                        // Each of these three codes is a plain check on one column of the record:
                        // non-zero for the two amounts, and non-empty for the C1194 text.
                        return (decimal)base.DataRows[entryIdx][recno_][HoteiUtility.C1066] != 0;
                    case "1094":
                        return (decimal)base.DataRows[entryIdx][recno_][HoteiUtility.C1090] != 0;
                    case "1092":
                        return (string)base.DataRows[entryIdx][recno_][HoteiUtility.C1194] != string.Empty;
                    case "1314":
                        // Uses the same KOBETU2/5/6 lookup as 1067. With C1061 at 0 and C1051 at
                        // 1, the result is whether C1313 is zero; with C1051 not 1, the case
                        // breaks and false is returned. With C1061 non-zero, a zero C1313 counts
                        // only when C401 is 0 and C1066 is above 0 and at most 20,000,000.
                        DataRow[] kobetu2DataRow1 = dm_.T.Tables[HoteiUtility.KOBETU2].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);
                        DataRow[] kobetu5DataRow1 = dm_.T.Tables[HoteiUtility.KOBETU5].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);
                        DataRow[] kobetu6DataRow2 = dm_.T.Tables[HoteiUtility.KOBETU6].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);
                        if ((byte)kobetu6DataRow2[0][HoteiUtility.C1061] == 0)// 常勤有無C1061=0（常勤あり）
                        {
                            //摘要修正２以前の常勤あり
                            if ((byte)kobetu5DataRow1[0][HoteiUtility.C1051] == 1)
                            {
                                return decimal.Zero == (decimal)kobetu6DataRow2[0][HoteiUtility.C1313];
                            }
                        }
                        else
                        {
                            //摘要修正２以降の常勤なし
                            decimal kazeiteityou = (decimal)kobetu6DataRow2[0][HoteiUtility.C1066];
                            if ((byte)kobetu2DataRow1[0][HoteiUtility.C401] == 0 && kazeiteityou > 0)
                            {
                                if (kazeiteityou <= 20000000)
                                {
                                    return (decimal)kobetu6DataRow2[0][HoteiUtility.C1313] == 0;
                                }
                            }
                            return false;
                        }
                        break;
                    // 新規記載
                    case "1460":
                        // True only for 甲欄 with C1206 above 0 and at most 20,000,000, and then
                        // only if C1462 exceeds 25,000,000 or C1463 is the circle mark. For
                        // example, C1206 of 18,000,000 with C1462 of 26,000,000 gives true; with
                        // C1462 of 24,000,000 and no mark it gives false.
                        kobetu7DataRows = dm_.T.Tables["KOBETU7"].Select(HoteiUtility.VIEWIDX + " = " + base.DataRows[entryIdx][recno_][HoteiUtility.VIEWIDX].ToString(), HoteiUtility.VIEWIDX);
                        if ((string)kobetu7DataRows[0][HoteiUtility.C1302] == "甲欄")
                        {
                            if (0 < (decimal)kobetu7DataRows[0][HoteiUtility.C1206] && (decimal)kobetu7DataRows[recno_][HoteiUtility.C1206] <= 20000000)
                            {
                                if ((decimal)kobetu7DataRows[recno_][HoteiUtility.C1462] > 25000000)
                                {
                                    return true;
                                }
                                if (((string)kobetu7DataRows[recno_][HoteiUtility.C1463] == "○") == true)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                }
                return false;
            }

            /// <summary>
            /// Colour handler. The C1050 and C1051 fields and KKIHON_T_1_1_7 turn red only when
            /// they carry text. Fields with an empty name or X_NENBUN take the configured GENHYO
            /// colour only on GENHYO_17 in colour mode and when タグ名 is set. All other fields keep
            /// their colour.
            /// </summary>
            private void Inji(ref OutRecClass outrec_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case HoteiUtility.KOBETU_D_2_C1050:
                    case HoteiUtility.KOBETU_D_6_C1050:
                    case HoteiUtility.KOBETU_D_4_C1050:
                    case HoteiUtility.KOBETU_D_8_C1050:
                    case HoteiUtility.KKIHON_T_1_1_7:
                    case HoteiUtility.KOBETU_D_2_C1051:
                        if (outrec_.Text[0] != "")
                        {
                            outrec_.Color = Color.Red;
                        }
                        return;
                    case "":
                    case HoteiUtility.X_NENBUN:
                        if (base.IsColor && base.ID== "GENHYO_17")
                        {
                            if (outrec_.FieldName.タグ名 != null)
                            {
                                // Color1Genhyo is used as an index into COLOR_GENHYO, so the
                                // configured value must be within that array's range.
                                outrec_.Color = HoteiUtility.COLOR_GENHYO[ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Color1Genhyo];
                            }
                        }
                        return;
                }
            }

            public override void OnEditData(ref OutRecClass outrec_)
            {
                base.OnEditData(ref outrec_);
            }

            /// <summary>
            /// Resolves the number through HoteiUtility, using this draw object's own DataManager.
            /// </summary>
            string GetMynumber(ref OutRecClass outrec_, string id_, Hand.Fendevio.FendevioCipher.CipherDataManager cipherD_)
            {
                return HoteiUtility.GetMynumber(ref outrec_, id_, DataManager);
            }

            /// <summary>
            /// Whether and how the number is masked depends on this object's ID and the current
            /// PRINT12 setting.
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                HoteiUtility.MaskMynumberPRINT(ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);
            }

            /// <summary>
            /// Returns true only when none of the related IDs is already in logWrittenIDs_:
            /// GENHYO_17 is paired with GENHYO_13, and GENHYO_18 with GENHYO_18_Teisei. For
            /// example, id GENHYO_17 with a list holding GENHYO_13 returns false. Any other id
            /// returns true.
            /// </summary>
            public override bool CheckWriteMynumberLog(string id_, List<string> logWrittenIDs_)
            {
                switch (id_)
                {
                    case HoteiUtility.GENHYO_17:
                        return !logWrittenIDs_.Contains(HoteiUtility.GENHYO_17) &&
                        !logWrittenIDs_.Contains(HoteiUtility.GENHYO_13);
                    case HoteiUtility.GENHYO_18:
                        return !logWrittenIDs_.Contains(HoteiUtility.GENHYO_18) &&
                        !logWrittenIDs_.Contains(HoteiUtility.GENHYO_18_Teisei);
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Variant draw object that reads KOBETU7 rows only. DataRows has a single entry, entryIdx
        /// is always 0, and the field codes are those of the KOBETU7 layout.
        /// </summary>
        public class DrawGENHYO_A5_Teisei : DrawClass
        {
            public override System.Drawing.Printing.PrintAction PrintAction
            {
                get
                {
                    return base.printAction;
                }
                set
                {
                    // Only GENHYO_18_Teisei gets a log document name here; any other ID leaves the
                    // base name as it is.
                    base.printAction = value;
                    if (base.ID == "GENHYO_18_Teisei")
                        base.DocumentNameForLog = "給与所得の源泉徴収票";
                }
            }
            public int ViewIndex { set { SetViewIndex(value); } }
            /// <summary>
            /// Like the outer SetViewIndex, but it fills one DataRows entry with KOBETU7 rows and
            /// reads no flag. Both branches filter VIEWIDX by the same number, because any KSYAIN1
            /// row found has C1 equal to value_.
            /// </summary>
            public void SetViewIndex(int value_)
            {
                if (DataManager != null)
                {
                    if (DataManager.T.Tables["KSYAIN1"].Rows.Count > 0)
                        MaxPageNo = 1;
                }
                DataRow[] ksyain1DataRows = base.DataManager.T.Tables["KSYAIN1"].Select(HoteiUtility.C1 + " = " + value_.ToString(), HoteiUtility.VIEWIDX);
                base.DataRows = new DataRow[1][];
                if (ksyain1DataRows.Length == 0)
                {
                    base.DataRows[0] = base.DataManager.T.Tables["KOBETU7"].Select(HoteiUtility.VIEWIDX + " = " + value_.ToString(), HoteiUtility.VIEWIDX);
                }
                else
                {
                    base.DataRows[0] = base.DataManager.T.Tables["KOBETU7"].Select(HoteiUtility.VIEWIDX + " = " + ksyain1DataRows[0][HoteiUtility.C1].ToString(), HoteiUtility.VIEWIDX);
                }
            }
            public DrawGENHYO_A5_Teisei(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                base.onJudgeJyoken += JyokenPrint;
                base.onJudgeJyoken += ShiharaiTyosyoDrawClass.JyokenGuid;
                base.onJyokenZero += Zero;
                base.onInjiColor += Inji;
                base.onGetMynumber += GetMynumber;
            }
            /// <summary>
            /// Same role as DrawGENHYO_A5.JyokenPrint, but without the second-to-fourth entry
            /// checks, the line-count markers or the 1050 label handling. Every row access uses
            /// entry 0.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                int entryIdx = 0;
                switch (outrec_.FieldName.ToString())
                {
                    case HoteiUtility.X_NENBUN:
                        // Year 1 prints as 元 at size 4.0. Here the range moves down by 0.2 from
                        // its current Y, and the two-argument Font takes the default style and
                        // unit.
                        if (dm_[HoteiUtility.X_NENBUN].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 4.0f);
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + .2f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case HoteiUtility.KSYAIN_D_1_C14:
                    case HoteiUtility.KSYAIN_D_3_C14:
                    case HoteiUtility.KOBETU_D_1_C1297:
                    case HoteiUtility.KOBETU_D_1_C1344:
                    case HoteiUtility.KOBETU_D_1_C1348:
                    case HoteiUtility.KOBETU_D_1_C1352:
                    case HoteiUtility.KOBETU_D_1_C1356:
                    case HoteiUtility.KOBETU_D_1_C1360:
                    case HoteiUtility.KOBETU_D_1_C1364:
                    case HoteiUtility.KOBETU_D_1_C1368:
                    case HoteiUtility.KOBETU_D_1_C1372:
                    case HoteiUtility.KOBETU_D_1_C1376:
                    case HoteiUtility.KOBETU_D_2_C1194:
                    case HoteiUtility.KOBETU_D_2_C1198:
                    case HoteiUtility.KOBETU_D_2_C1202:
                    case HoteiUtility.KOBETU_D_2_C1206:
                    case HoteiUtility.KOBETU_D_2_C1210:
                    case HoteiUtility.KOBETU_D_2_C1214:
                    case HoteiUtility.KOBETU_D_2_C1218:
                    case HoteiUtility.KOBETU_D_2_C1222:
                    case HoteiUtility.KOBETU_D_2_C1226:
                    case HoteiUtility.KOBETU_D_4_C1194:
                    case HoteiUtility.KOBETU_D_4_C1198:
                    case HoteiUtility.KOBETU_D_4_C1202:
                    case HoteiUtility.KOBETU_D_4_C1206:
                    case HoteiUtility.KOBETU_D_4_C1210:
                    case HoteiUtility.KOBETU_D_4_C1214:
                    case HoteiUtility.KOBETU_D_4_C1218:
                    case HoteiUtility.KOBETU_D_4_C1222:
                    case HoteiUtility.KOBETU_D_4_C1226:
                        // Same byte-size thresholds as in DrawGENHYO_A5: up to 20 bytes gives size
                        // 3 with stretch 1, up to 24 gives 2.4 with stretch 1.25, and longer text
                        // is left unchanged.
                        if (outrec_.IsPrint && HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                        {
                            // 漢字20文字以内
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
                            outrec_.Stretch = 1;
                        }
                        else if (outrec_.IsPrint && HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24)
                        {
                            // 漢字21文字以上24文字以内
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.4f);
                            outrec_.Stretch = 1.25f;
                        }
                        else
                        {
                            // 漢字25文字場合は修正しない
                        }
                        break;

                    case HoteiUtility.X_TYOSYUGIMUSYAADR:
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f);
                            outrec_.Stretch = 1;
                        }
                        break;
                    case HoteiUtility.PRINT_RANGAI:
                        outrec_.Text[0] = "";
                        // No marker check is applied here. recno_ must fall inside DataRows[0],
                        // and KOBETU2 and KOBETU5 rows for its VIEWIDX must exist, because element
                        // [0] of each selection is read.
                        if (base.DataManager[HoteiUtility.X_NENBUN].I <= 7 && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Kaiseimae == 0)
                        {
                            if (DataRows[0].Length > recno_)
                            {
                                var kb2row = (KOBETU2Row)base.DataManager.T.Tables[HoteiUtility.KOBETU2].Select(string.Format("{0} = {1}", HoteiUtility.VIEWIDX, DataRows[0][recno_][HoteiUtility.VIEWIDX]))[0];
                                var kb5row = (KOBETU5Row)base.DataManager.T.Tables[HoteiUtility.KOBETU5].Select(string.Format("{0} = {1}", HoteiUtility.VIEWIDX, DataRows[0][recno_][HoteiUtility.VIEWIDX]))[0];
                                if (kb5row.C1051 == 1 && kb2row.C1925 == 1)
                                {
                                    outrec_.Text[0] = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.KaiseimaeString;
                                }
                            }
                        }
                        break;
                }
                if (outrec_.FieldName.タグ名 == HoteiUtility.KOBETU)
                {
                    switch (outrec_.FieldName.要素３)
                    {
                        // 1行摘要
                        case "1211":
                        case "1213":
                        case "1215":
                        case "1235":
                        case "1236":
                        case "1237":
                        case "1238":
                        case "1239":
                        case "1242":
                        case "1243":
                        case "1244":
                        case "1245":
                        case "1246":
                        case "1247":
                        case "1345":
                        case "1365":
                        case "1369":
                        case "1373":
                        case "1377":
                        case "1459":
                            // As in the outer class, a circle mark becomes ＊ when GaitouUmu is
                            // non-zero, here for the KOBETU7 column codes listed above.
                            if (outrec_.Text[0] == "○")
                            {
                                outrec_.Text[0] = (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GaitouUmu == 0 ? "○" : "＊");
                            }
                            break;
                        case "1252":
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
                        case "1379":
                        case "1380":
                        case "1428":
                        case "1381":
                        case "1382":
                        case "1429":
                        case "1383":
                        case "1384":
                        case "1430":
                            // Same suppression condition as in the outer class. When it is false,
                            // the 3行以下 variant prints only when C1385 is empty and the plain
                            // variant only when it is not. No DataRows range guard applies.
                            if ((dm_[HoteiUtility.PRINT12].I == 2) || dm_[HoteiUtility.X_Cloud].I == 9 || ((dm_[HoteiUtility.X_Cloud].I == 0) && dm_.CipherD.IsDataAlive == false) || ((dm_[HoteiUtility.X_Cloud].I == 1) && dm_.LinkD.IsLogin == false))
                            {
                                outrec_.IsPrint = false;
                                return;
                            }
                            else
                            {
                                if (outrec_.Jyoken.個別判定要素.IndexOf("3行以下") > -1)
                                {
                                    outrec_.IsPrint = ((string)base.DataRows[entryIdx][recno_]["C1385"] == "");
                                }
                                else
                                {
                                    outrec_.IsPrint = ((string)base.DataRows[entryIdx][recno_]["C1385"] != "");
                                }
                                return;
                            }
                        case "1385":
                        case "1386":
                        case "1431":
                        case "1387":
                        case "1388":
                        case "1432":
                        case "1389":
                        case "1390":
                        case "1433":
                            // These codes print unchanged unless the suppression condition holds,
                            // in which case they are hidden.
                            if (!((dm_[HoteiUtility.PRINT12].I == 2) || (dm_[HoteiUtility.X_Cloud].I == 9) || ((dm_[HoteiUtility.X_Cloud].I == 0) && (dm_.CipherD.IsDataAlive == false)) || ((dm_[HoteiUtility.X_Cloud].I == 1) && (dm_.LinkD.IsLogin == false))))
                                break;
                            outrec_.IsPrint = false;
                            return;
                        case "1258":
                            // Same sizing as field 1119 of the outer class, applied to C1258 to
                            // C1261, C1325, C1326 and C1464 to C1466. It has no ID filter and no
                            // range guard, so recno_ must be inside DataRows[0].
                            float size = 2.9f;
                            int size2 = 0;
                            StringBuilder stringBuilder = new StringBuilder();
                            foreach (string name in new List<string>() { HoteiUtility.C1258, HoteiUtility.C1259, HoteiUtility.C1260, HoteiUtility.C1261, HoteiUtility.C1325, HoteiUtility.C1326, HoteiUtility.C1464, HoteiUtility.C1465, HoteiUtility.C1466 }.ToArray())
                            {
                                string value = (string)base.DataRows[entryIdx][recno_][name];
                                if (value != "")
                                {
                                    int num = 0;
                                    foreach (char c in value)
                                    {
                                        num += (Hand.Fendevio.Lambda.Controls.Row.IsHalfWidth(c.ToString()) ? 1 : 2);
                                    }
                                    if (num > 80)
                                        size = 2.5f;
                                    stringBuilder.AppendLine(value);
                                    ++size2;
                                }
                            }
                            if (size2 > 4)
                            {
                                switch (size2)
                                {
                                    case 5:
                                    case 6:
                                        size = 2.5f;
                                        break;
                                    case 7:
                                        size = 2.15f;
                                        break;
                                    case 8:
                                        size = 1.9f;
                                        break;
                                    case 9:
                                        size = 1.7f;
                                        break;
                                    default:
                                        size = 1.52f;
                                        break;
                                }
                            }
                            if (size == 2.9f)
                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y + .5f, outrec_.Range.Width, outrec_.Range.Height);
                            outrec_.Text[0] = stringBuilder.ToString(0, Math.Max(0, stringBuilder.Length - Environment.NewLine.Length));
                            outrec_.Font = new Font(outrec_.Font.FontFamily, size, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            break;
                    }
                }
            }
            /// <summary>
            /// Teisei version of Zero. Every rule reads DataRows[0][recno_] directly instead of
            /// looking rows up by VIEWIDX, and unlisted codes return false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                int entryIdx = 0;
                switch (fieldname_.要素３)
                {
                    case "1207":
                        // 甲欄 with C1206 above 0 and at most 20,000,000 returns true. For example,
                        // 12,000,000 gives true, while 0 or 30,000,000 gives false.
                        DataRow kobetu7DataRow = base.DataRows[entryIdx][recno_];
                        if ((string)kobetu7DataRow[HoteiUtility.C1302] == "甲欄")
                        {
                            if ((decimal)kobetu7DataRow[HoteiUtility.C1206] > 0)
                            {
                                return (decimal)kobetu7DataRow[HoteiUtility.C1206] <= 20000000;
                            }
                        }
                        return false;
                    // 源泉所得税額
                    case "1210":
                        return (decimal)base.DataRows[entryIdx][recno_][HoteiUtility.C1206] != 0;
                    case "1234":
                        return (decimal)base.DataRows[entryIdx][recno_][HoteiUtility.C1230] != 0;
                    case "1232":
                        return (string)base.DataRows[entryIdx][recno_][HoteiUtility.C1344] != string.Empty;
                    // Same thresholds as code 1460 in the outer class, with every value taken from
                    // this record's own KOBETU7 row.
                    case "1460":
                        DataRow kobetu7DataRow2 = base.DataRows[entryIdx][recno_];
                        if ((string)kobetu7DataRow2[HoteiUtility.C1302] == "甲欄")
                        {
                            if (0 < (decimal)kobetu7DataRow2[HoteiUtility.C1206] && (decimal)kobetu7DataRow2[HoteiUtility.C1206] <= 20000000)
                            {
                                if ((decimal)kobetu7DataRow2[HoteiUtility.C1462] > 25000000)
                                {
                                    return true;
                                }
                                if (((string)kobetu7DataRow2[HoteiUtility.C1463] == "○") == true)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            return false;
                        }
                        else
                        {
                            return false;
                        }
                }
                return false;
            }

            /// <summary>
            /// Only KKIHON_T_1_1_7 turns red when it has text; this variant applies no GENHYO
            /// colour.
            /// </summary>
            private void Inji(ref OutRecClass outrec_)
            {
                if (outrec_.FieldName.ToString() == HoteiUtility.KKIHON_T_1_1_7 && outrec_.Text[0] != "")
                {
                    outrec_.Color = Color.Red;
                }
            }

            /// <summary>
            /// Resolves the number through HoteiUtility with this draw object's DataManager, just
            /// as the outer draw class does.
            /// </summary>
            string GetMynumber(ref OutRecClass outrec_, string id_, Hand.Fendevio.FendevioCipher.CipherDataManager cipherD_)
            {
                return HoteiUtility.GetMynumber(ref outrec_, id_, DataManager);
            }

            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                HoteiUtility.MaskMynumberPRINT(ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);
            }

            /// <summary>
            /// For GENHYO_18_Teisei, having either GENHYO_18 or GENHYO_18_Teisei already in the
            /// list gives false; any other id returns true.
            /// </summary>
            public override bool CheckWriteMynumberLog(string id_, List<string> logWrittenIDs_)
            {
                switch (id_)
                {
                    case HoteiUtility.GENHYO_18_Teisei:
                        return
                            !logWrittenIDs_.Contains(HoteiUtility.GENHYO_18) &&
                            !logWrittenIDs_.Contains(HoteiUtility.GENHYO_18_Teisei);
                    default:
                        return true;
                }
            }
        }
    }


}
