/*
 * Prints TNONYU1 records for one month, one page per row whose C{month+10}17 column is positive,
 * filling each field from that month's columns. PrintTNONYU takes the month from the view index or
 * from the part of its ID after an underscore, and adds one DrawTNONYU to drawClasses. DrawTNONYU
 * keeps the month in Month and its rows in DataRows slot 0. Its JyokenPrint handler maps the
 * layout's fixed field names onto the month's columns and DataManager keys.
 * ShiharaiTyusyuPrintClass is the shared base that holds the preview flag for these print jobs.
 */
using System;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.RDtable;
using Hand.Fendevio.Lambda.Controls;
using System.Data;
using System.Drawing;
using ConfigManager = Hand.Fendevio.Lambda.ConfigManager;

namespace Hand.Fendevio.Hotei37
{
    internal class PrintTNONYU : ShiharaiTyusyuPrintClass
    {
        public PrintTNONYU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
        }

        public PrintTNONYU(string id_, DataManager dm_, bool PreviewFlg_)
            : base(id_, dm_, PreviewFlg_)
        {
        }

        /// <summary>
        /// The item number is used as the month by SetViewIndex(int); the draw class gets this
        /// job's ID and preview flag.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawTNONYU paper = new DrawTNONYU(ID, "HoteiPrn37.dll", DataManager, this.camelPreviewFlg);
            paper.ViewIndex = item_;
            drawClasses.Add(paper);
        }

        // 印刷ボタンより呼ばれる
        public override void SetSelectedItems(bool[] items_)
        {
            // This path always draws under the ID TNONYU, whatever the job's own ID is.
            DrawTNONYU paper = new DrawTNONYU("TNONYU", "HoteiPrn37.dll", DataManager, this.camelPreviewFlg);

            // The month comes from the second underscore-separated part of ID, e.g. TNONYU_3 gives
            // month 3; an ID without an underscore falls back to month 1. A non-numeric second
            // part makes int.Parse throw.
            string[] Prms = ID.Split('_');

            if (Prms.Length >= 2)
            {
                paper.SetViewIndex(int.Parse(Prms[1]), items_);
            }
            else
            {
                paper.SetViewIndex(1, items_);
            }

            drawClasses.Add(paper);
        }

        public class DrawTNONYU : ShiharaiTyosyoDrawClass
        {

            /// <summary>
            /// Month selects the column group: every TNONYU1 column read for this page is named C
            /// followed by Month + 10, so Month 3 reads columns beginning C13.
            /// </summary>
            private int Month;
            private bool[] DataRowsPrinted;

            public int ViewIndex
            {
                set { this.SetViewIndex(value); }
            }

            public DrawTNONYU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            public DrawTNONYU(string id_, string printdll_, DataManager dm_, bool PreviewFlg_)
                : base(id_, printdll_, dm_, PreviewFlg_)
            {
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            /// <summary>
            /// A row prints only when its column C{Month+10}17 is positive; e.g. Month 3 filters on
            /// C1317 &gt; 0. Each match is one page; with no match, slot 0 is empty and MaxPageNo
            /// is 1.
            /// </summary>
            public void SetViewIndex(int value_)
            {
                Month = value_;
                DataRow[] Rows = DataManager.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", Month + 10), "VIEWIDX");
                this.DataRows = new DataRow[1][];

                if (Rows.Length > 0)
                {
                    this.DataRows[0] = Rows;
                    this.MaxPageNo = Rows.Length;
                    DataRowsPrinted = new bool[Rows.Length];
                }
                else
                {
                    this.DataRows[0] = Rows;
                    this.MaxPageNo = 1;
                }
            }

            // 印刷ボタンから呼ばれる
            public void SetViewIndex(int month_, bool[] items)
            {
                Month = month_;
                // items is matched position by position with the filtered rows sorted by VIEWIDX,
                // so it must not be longer than them.
                int l = items.Length;
                List<DataRow> rowList = new List<DataRow>();
                DataRow[] Rows = DataManager.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", month_ + 10), "VIEWIDX");
                for (int rcount = 0; rcount < l; rcount++)
                {
                    if (items[rcount])
                    {
                        rowList.Add(Rows[rcount]);
                    }
                }
                this.DataRows = new DataRow[1][];

                if (rowList.Count > 0)
                {
                    this.DataRows[0] = rowList.ToArray();
                    this.MaxPageNo = rowList.Count;
                    DataRowsPrinted = new bool[rowList.Count];
                }
                else
                {
                    // With nothing selected, one new row built from the TNONYU1 schema, but not
                    // added to the table, fills slot 0 so that there is still one page.
                    this.DataRows[0] = new DataRow[] { DataManager.T.Tables["TNONYU1"].NewRow() };
                    this.MaxPageNo = 1;
                }
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                int iSurrogatePair = 0;
                DB.TNONYU1Row nRow = null;
                // A recno_ past the last row leaves nRow null, and the record fields below are
                // then hidden rather than read.
                if (DataRows[0].Length > recno_)
                {
                    nRow = (DB.TNONYU1Row)DataRows[0][recno_];
                }

                decimal g;

                switch (outrec_.FieldName.ToString())
                {
                    // The column name is C, then Month + 10, then the last two characters of the
                    // third field-name element; e.g. the C1101 field in Month 4 reads C1401.
                    case "TNONYU_D_1_C1101":
                    case "TNONYU_D_1_C1116":
                        if (nRow != null)
                            outrec_.Text[0] = nRow[string.Format("C{0}{1}", Month + 10,outrec_.FieldName.要素３.Substring(outrec_.FieldName.要素３.Length - 2))].ToString();
                        else
                            outrec_.IsPrint = false;
                        break;
                    // The value is read as an int and formatted with N0.
                    case "TNONYU_D_1_C1112":
                        if (nRow != null)
                            outrec_.Text[0] = ((int)nRow[string.Format("C{0}12",Month + 10)]).ToString("N0");
                        else
                            outrec_.IsPrint = false;
                        break;
                    // A value of 0 in these columns prints as blank.
                    case "TNONYU_D_1_C1104":
                    case "TNONYU_D_1_C1105":
                    case "TNONYU_D_1_C1106":
                    case "TNONYU_D_1_C1107":
                    case "TNONYU_D_1_C1110":
                    case "TNONYU_D_1_C1111":
                    case "TNONYU_D_1_C1117":
                        if (nRow != null)
                        {
                            outrec_.Text[0] = nRow[string.Format("C{0}{1}", Month + 10, outrec_.FieldName.要素３.Substring(outrec_.FieldName.要素３.Length - 2))].ToString();
                            if (outrec_.Text[0] == "0")
                                outrec_.Text[0] = "";
                        }
                        else
                            outrec_.IsPrint = false;
                        break;
                    case "TNONYU_D_1_C1109":
                        if (nRow != null)
                        {
                            // For the 元号 part, the field prints only when the value is non-zero;
                            // otherwise the value is shown as text, with 0 left blank.
                            if (outrec_.Jyoken.個別判定要素 == "元号")
                            {
                                outrec_.IsPrint = nRow[string.Format("C{0}{1}", Month + 10, outrec_.FieldName.要素３.Substring(outrec_.FieldName.要素３.Length - 2))].ToString() != "0";
                            }
                            else
                            {
                                outrec_.Text[0] = nRow[string.Format("C{0}{1}", Month + 10, outrec_.FieldName.要素３.Substring(outrec_.FieldName.要素３.Length - 2))].ToString();
                                if (outrec_.Text[0] == "0")
                                    outrec_.Text[0] = "";
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    // Layout fields carry month 1 in their names, while the DataManager key
                    // substitutes Month; e.g. Month 4 reads TNONYU_T_1_4_2.
                    case "TNONYU_T_1_1_2":
                        if (outrec_.Jyoken.個別判定要素 == "元号")
                        {
                            outrec_.IsPrint = dm_[string.Format("TNONYU_T_1_{0}_2", Month)].I != 0;
                        }
                        else
                        {
                            outrec_.Text[0] = dm_[string.Format("TNONYU_T_1_{0}_2", Month)].S;
                        }
                        break;
                    case "TNONYU_T_1_1_3":
                    case "TNONYU_T_1_1_4":
                    case "TNONYU_T_1_1_5":
                    case "TNONYU_T_1_1_6":
                    case "TNONYU_T_1_1_7":
                    case "TNONYU_T_1_1_8":
                        // The third field-name element supplies the last part of the key.
                        outrec_.Text[0] = dm_[string.Format("TNONYU_T_1_{0}_{1}", Month, outrec_.FieldName.要素３)].S;
                        break;
                    case "TNONYU_D_1_C1113":
                    case "TNONYU_D_1_C1114":
                    case "TNONYU_D_1_C1115":
                        if (nRow != null)
                        {
                                // Negative amounts print as their absolute value with IsMinus set;
                                // e.g. -1500 is formatted from 1500 with N0 and flagged as minus.
                                g = (decimal)nRow[string.Format("C{0}{1}", Month + 10, outrec_.FieldName.要素３.Substring(outrec_.FieldName.要素３.Length - 2))];
                            if (g < 0)
                            {
                                outrec_.IsMinus = true;
                                g = g * -1;
                            }
                            outrec_.Text[0] = g.ToString("N0");
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;

                    case "X_TYOSYUGIMUSYAADR":
                        // Up to 48 bytes gives 3.0 at normal width, 49 to 64 bytes gives 2.9 with
                        // 1.03 stretch, and longer text keeps the defined layout.
                        iSurrogatePair = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (iSurrogatePair <= 48)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else
                        {
                            if (iSurrogatePair <= 64)
                            {
                                // テキスト縮小
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.9f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.03f;
                            }
                        }
                        break;
                }
            }

            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Masking is delegated to HoteiUtility with this job's ID and the PRINT12 setting.
                HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);
            }
        }
    }

    /// <summary>
    /// The preview flag is stored here because the three-argument constructor passes only id and
    /// DataManager on to PrintClass.
    /// </summary>
    public class ShiharaiTyusyuPrintClass : PrintClass
    {
        /// <summary>
        /// Read by the SetSelectedItems overloads that build draw classes with a preview flag; it
        /// stays false unless the three-argument constructor sets it.
        /// </summary>
        protected bool camelPreviewFlg = false;

        public ShiharaiTyusyuPrintClass(string id_, DataManager dm_)
            : base(id_, dm_)
        { }

        public ShiharaiTyusyuPrintClass(string id_, DataManager dm_, bool Preview_)
            : base(id_, dm_)
        {
            this.camelPreviewFlg = Preview_;
        }
    }
}
