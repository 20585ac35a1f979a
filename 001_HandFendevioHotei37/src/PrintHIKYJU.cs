/*
 * Builds the drawing objects that print records from the HIKYJU1 table through the HoteiPrn37.dll
 * layout and prepares every field as it is drawn. PrintHIKYJU turns a selection into DrawHIKYJU
 * instances in drawClasses. Each instance binds the matching rows into four sheet slots in
 * DataRows, either through the ViewIndex setter or the SetViewIndex overloads. While drawing, the
 * base draw class calls back into JyokenPrint, Zero, Inji and the number-field overrides, which
 * read DataRows and DataManager flags to change font, text, visibility, color and digit masking.
 * DataRows must therefore be filled before any of these callbacks run, because they index straight
 * into it.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Hand.Fendevio.Hotei37
{
    class PrintHIKYJU : ShiharaiTyusyuPrintClass
    {
        public PrintHIKYJU(string id_, Lambda.DataManager dm_)
            : base(id_, dm_)
        {
        }


        public PrintHIKYJU(string id_, Lambda.DataManager dm_, Boolean PreviewFlg_)
            : base(id_, dm_, PreviewFlg_)
        {

        }

        /// <summary>
        /// Prints a single record: the one draw class takes the preview flag, and the ViewIndex
        /// setter copies the rows with VIEWIDX equal to item_ into all four sheet slots.
        /// </summary>
        public override void SetSelectedItems(Int32 item_)
        {
            var _drawclass1 = new DrawHIKYJU(ID, "HoteiPrn37.dll", DataManager, camelPreviewFlg);
            _drawclass1.ViewIndex = item_;
            drawClasses.Add(_drawclass1);
        }

        /// <summary>
        /// An empty flag array still yields one draw class, bound to view index 1 and built without
        /// the preview flag; otherwise one draw class is added per pass over the selected rows.
        /// </summary>
        public override void SetSelectedItems(bool[] items_)
        {
            int p;

            if (items_.Length == 0)
            {
                var _drawclass1 = new DrawHIKYJU(ID, "HoteiPrn37.dll", DataManager);
                _drawclass1.ViewIndex = 1;
                drawClasses.Add(_drawclass1);
            }
            else
            {
                // GetPrintData builds the table to print from the selection flags and the HIKYJU1
                // table; the loop below walks its rows.
                DataTable dt_HIKYJU1 = ShiharaiTyosyoDrawClass.GetPrintData(items_, DataManager.T.Tables["HIKYJU1"]);

                for (p = 0; p < dt_HIKYJU1.Rows.Count; p++)
                {
                    DrawHIKYJU _d = new DrawHIKYJU(ID, "HoteiPrn37.dll", DataManager);
                    // p is passed by reference, so SetDrawClass can move it past rows it takes for
                    // this draw class, and the loop's own increment then starts from wherever it
                    // left p.
                    drawClasses.Add(DrawHIKYJU.SetDrawClass(_d, dt_HIKYJU1, ref p));
                }
            }
        }

        /// <summary>
        /// 訂正用の引数付きオーバーロード  
        /// </summary>
        /// <param name="SelectItems_"></param>
        /// <param name="ViewIdx_"></param>
        /// <param name="TargetTeisei_"></param>
        public override void SetSelectedItems(
            List<bool> SelectItems_,
            List<int> ViewIdx_,
            List<string> TargetTeisei_)
        {
            //支払支払調書画面は全く同じなので、コントローラに任せちゃう。
            TeiseiControlClass
                .SetSelectedItems(
                    ID,
                    SelectItems_,
                    ViewIdx_,
                    TargetTeisei_,
                    DataManager,
                    drawClasses,
                    false);

        }
         

        /// <summary>
        /// Draws one set of sheets; DataRows holds four row arrays, one per sheet, and field names
        /// carry the sheet number in 要素１ and the column code in 要素３.
        /// </summary>
        public class DrawHIKYJU : ShiharaiTyosyoDrawClass
        {
            /// <summary>
            /// Write-only; assigning it runs SetViewIndex, so setting it is what binds rows to this
            /// draw class.
            /// </summary>
            public int ViewIndex
            {
                set
                {
                    SetViewIndex(value);
                }
            }
            /// <summary>
            /// フォントサイズ系のセット
            /// </summary>
            private float C14FontSize = 2.28f;
            /// <summary>
            /// Both fields are overwritten by the column-14 branch of JyokenPrint for each field it
            /// handles, so these starting values are only seen before that branch first runs.
            /// </summary>
            private float C14FontStretch = 1.2f;

            /// <summary>
            /// Hooks the three per-field callbacks into the base draw class, so JyokenPrint, Zero
            /// and Inji run for each field this instance draws.
            /// </summary>
            public DrawHIKYJU(string id_, string printdll_, Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //判定デリゲート登録
                base.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(this.JyokenPrint);
                //ゼロ翻訳デリゲート登録
                base.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(this.Zero);

                //値印刷色変え機能のイベントを登録（印刷データ、今回納付値は赤色で印刷する）
                base.onInjiColor += new Lambda.Print.DrawClass.InjiColor(this.Inji);

            }

            /// <summary>
            /// Same hooks as the constructor above, plus the preview flag passed to the base.
            /// </summary>
            public DrawHIKYJU(string id_, string printdll_, Lambda.DataManager dm_, Boolean PreviewFlg_)
                : base(id_, printdll_, dm_, PreviewFlg_)
            {
                //判定デリゲート登録
                base.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(this.JyokenPrint);
                //ゼロ翻訳デリゲート登録
                base.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(this.Zero);

                //値印刷色変え機能のイベントを登録（印刷データ、今回納付値は赤色で印刷する）
                base.onInjiColor += new Lambda.Print.DrawClass.InjiColor(this.Inji);

                // For the HIKYJU_2 form the log's document name swaps the A6-print label for the
                // PDF-output label; other IDs keep the base name.
                if (id_ == "HIKYJU_2")
                {
                    DocumentNameForLog =
                        DocumentNameForLog.Replace("（A6印刷）", "(PDF出力)");
                }
            }

            /// <summary>
            /// Fills all four sheet slots with the same array, so every sheet of the set prints the
            /// same record.
            /// </summary>
            public void SetViewIndex(Int32 value_)
            {
                int ip = Lambda.Print.PrintUtility.RecordCount(DataManager.T.Tables["HIKYJU1"], string.Empty);

                // When RecordCount reports any record, MaxPageNo is set to 1; otherwise the base
                // value is left as it is.
                if (DataManager != null && ip > 0)
                {
                    MaxPageNo = 1;
                }

                DataRows = new DataRow[4][];

                // Rows are picked by VIEWIDX, so a view index that matches nothing gives an empty
                // array, and later lookups by recno_ treat that slot as having no rows.
                DataRows[0] = DataManager.T.Tables["HIKYJU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                DataRows[1] = DataRows[0];
                DataRows[2] = DataRows[0];
                DataRows[3] = DataRows[0];


            }

            /// <summary>
            /// Binds one view index per sheet: ViewIdx_ may hold at most four entries because
            /// DataRows has four slots, and IsTeisei_ needs at least as many entries as ViewIdx_;
            /// slots past ViewIdx_'s length stay null.
            /// </summary>
            public void SetViewIndex(int[] ViewIdx_, bool[] IsTeisei_)
            {

                DataRow[] rowArray = null;
                Int32 i = 0;
                int ip = Lambda.Print.PrintUtility.RecordCount(DataManager.T.Tables["HIKYJU1"], string.Empty);
                if (DataManager != null && ip > 0)
                {
                    MaxPageNo = 1;
                }

                DataRows = new DataRow[4][];

                for (int t = 0; t < ViewIdx_.Length; t++)
                {
                    i = ViewIdx_[t];
                    rowArray = DataManager.T.Tables["HIKYJU1"].Select("VIEWIDX = " + i.ToString(), "VIEWIDX");

                    //訂正があればりようする人
                    if (IsTeisei_[t])
                    {
                        // For a corrected entry the selected rows are replaced by what SET_HIKYJU1
                        // builds from the first matching row, so at least one row must match
                        // VIEWIDX or rowArray[0] throws.
                        rowArray = TeiseiControlClass.SET_HIKYJU1((DB.HIKYJU1Row)rowArray[0], i);
                    }

                    DataRows[t] = rowArray;

                    // Slots 1 to 3 record whether their view index is -1 in IsPreview2 to
                    // IsPreview4; slot 0 has no such flag and is left as it is.
                    switch (t)
                    {
                        case 1:
                            IsPreview2 = (i == -1);
                            break;
                        case 2:
                            IsPreview3 = (i == -1);
                            break;
                        case 3:
                            IsPreview4 = (i == -1);
                            break;
                    }
                }
            }

            /// <summary>
            /// Runs for each field before it is drawn; the first switch matches the full field
            /// name, the second matches the column code in 要素３, and a field can be changed by both.
            /// </summary>
            private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Lambda.DataManager dm_, int recno_)
            {
                int iKeta = 0;
                switch (outrec_.FieldName.ToString())
                {

                    case "X_NENBUN":

                        // A year value of 1 prints as 元 instead, with a larger font and the box
                        // raised by 0.3 to keep it aligned.
                        if (dm_["X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR":
                        // Size is measured by GetStringByteSize: up to 60 gets font 3 at stretch
                        // 1, 61 to 70 gets 2.6 at stretch 1.1, and longer text keeps the layout's
                        // own font.
                        iKeta = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

                        if (iKeta <= 60)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1;
                        }
                        else if (iKeta <= 70)
                        {

                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;

                    case "PRINT_RANGAI":
                        // Blanked first so the field prints nothing unless the PRINT35 setting is
                        // 0, in which case the PRINT34 text is shown.
                        outrec_.Text[0] = "";
                        if (dm_[HoteiUtility.PRINT35].I == 0)
                            outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;
                        break;

                    default:
                        break;
                }

                string JOKEN = outrec_.FieldName.要素３;

                switch (JOKEN)
                {
                    case "14":
                        {
                            // Same size steps as the address field; for example 65 by
                            // GetStringByteSize gives font 2.6 at stretch 1.1, and text over 70
                            // leaves the font alone and only stores its current size and stretch
                            // in the fields.
                            iKeta = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

                            if (iKeta <= 60)
                            {

                                C14FontSize = 3f;
                                C14FontStretch = 1f;
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, C14FontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = C14FontStretch;
                            }
                            else if (iKeta <= 70)
                            {
                                C14FontSize = 2.6f;
                                C14FontStretch = 1.1f;
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, C14FontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = C14FontStretch;
                            }
                            else
                            {
                                C14FontSize = outrec_.Font.Size;
                                C14FontStretch = outrec_.Stretch;
                            }
                        }
                        break;
                    case "15":
                        iKeta = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

                        // Short text of up to 36 by GetStringByteSize is enlarged to 2.8 at
                        // stretch 1; longer text keeps the layout's font.
                        if (iKeta <= 36)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        break;
                    case "74":
                    case "79":
                        //和暦変換
                        outrec_.Text[0] = Lambda.Utility.GengoFromShort(outrec_.Text[0]);
                        break;

                    // Replaces the single text with the pieces mbStrSplit returns for width 48, so
                    // the field prints as several lines.
                    case "61":
                        //備考枠2行目以降折り返し
                        outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);

                        break;
                    case "62":
                        //備考枠
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 28)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        break;

                    default:
                        break;
                }/*end 普通用*/

                //禁則用
                if (outrec_.FieldName.要素３ == "24" || outrec_.FieldName.要素３ == "34" || outrec_.FieldName.要素３ == "44" || outrec_.FieldName.要素３ == "54")
                {

                    if (outrec_.IsPrint && outrec_.Jyoken.実体なし)
                    {
                        // 要素１ is the sheet number starting at 1, so it must parse as 1 to 4; for
                        // example 要素１ "3" with 要素３ "44" reads DataRows[2][recno_]["C44"].
                        int _d = int.Parse(outrec_.FieldName.要素１) - 1;
                        // A record number past the end of the slot's rows hides the field instead
                        // of throwing.
                        if (DataRows[_d].Length <= recno_)
                        {
                            //NULLの時
                            outrec_.IsPrint = false;
                        }
                        else
                        {
                            // The column is cast straight to Decimal, so it must hold a decimal
                            // value and not DBNull.
                            outrec_.IsPrint = ((Decimal)DataRows[_d][recno_]["C" + outrec_.FieldName.要素３] != Decimal.Zero);
                        }
                    }
                }
                else if (outrec_.FieldName.要素３ == "20")
                {
                    //禁則用
                    InjiHantei_Muko(ref outrec_, dm_);
                }




            }

            /// <summary>
            /// For columns 26, 36, 46 and 56, returns true when the matching column ending in 5 on
            /// that sheet is nonzero; every other column returns false.
            /// </summary>
            private bool Zero(Lambda.Print.FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_)
            {
                string JOKEN = fieldname_.要素３;
                if (JOKEN == "26" || JOKEN == "36" || JOKEN == "46" || JOKEN == "56")
                {
                    int ip = int.Parse(fieldname_.要素１) - 1;
                    // The column name keeps the first digit and ends in 5, so "36" reads C35;
                    // recno_ is not checked against the slot's length here, so it must be in
                    // range.
                    if ((Decimal)DataRows[ip][recno_]["C" + fieldname_.要素３.Substring(0, 1) + "5"] != Decimal.Zero)
                        return true;
                }

                return false;
            }

            /// <summary>
            ///印刷色を変える帳票での処理
            /// </summary>
            /// <param name="outrec_"></param>
            private void Inji(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
            {
                //今回納付額です
                string str_ = outrec_.FieldName.ToString();
                // Covers column 20 on all four sheets and column 18 on sheets 1 and 3; empty text
                // is left uncolored.
                if (str_ == "HIKYJU_D_1_C20" ||
                    str_ == "HIKYJU_D_2_C20" ||
                    str_ == "HIKYJU_D_3_C20" ||
                    str_ == "HIKYJU_D_4_C20" ||
                    str_ == "HIKYJU_D_1_C18" ||
                    str_ == "HIKYJU_D_3_C18")
                {
                    if (outrec_.Text[0] != "")
                    {
                        outrec_.Color = System.Drawing.Color.Red;
                    }
                }
            }
             
            /// <summary>
            /// マイナンバーの＊制御と印刷可否の制御
            /// </summary> 
            /// <param name="outrec_"></param>
            /// <param name="str_"></param>
            /// <param name="recno_"></param>
            protected override void onMyNumberPrintIsPrintSetting(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, string str_, int recno_)
            {
                // Starts true, which leaves the field untouched; only when the checks below make
                // it false do the print and masking rules apply.
                bool _IsMyNumber = true;//現在処理しているアウトレクがマイナンバー枠かどうか
                if (base.ID == "HIKYJU_2")
                {
                    // For HIKYJU_2 the rules apply only when PRINT36 is nonzero.
                    _IsMyNumber = DataManager[HoteiUtility.PRINT36].I == 0;
                    
                    if (!_IsMyNumber)
                    {
                        // The 13-character check counts the text after removing both half-width
                        // and full-width spaces.
                        if (DataManager[HoteiUtility.PRINT38].I == 1 &&
                            outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 &&
                            outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
                        {
                            //個人番号
                            outrec_.IsPrint = true;
                        }
                        else if (DataManager[HoteiUtility.PRINT39].I == 1 &&
                               outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
                        {
                            outrec_.IsPrint = true;
                        }
                        else
                        {
                            //一律が最優先
                            if (DataManager[HoteiUtility.PRINT37].I == 0)
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                outrec_.Text[0] = System.Text.RegularExpressions.Regex.Replace(
                                            outrec_.Text[0],
                                            "[0-9]",
                                            "*");
                            }
                        }
                    }

                }
                else
                {

                    // The set type found in the condition picks how PRINT15 is compared; for
                    // example with PRINT15 at 2, two-sheet sets and the remaining case keep the
                    // field untouched, while three- and four-sheet sets go on to the rules below.
                    if (Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
                    {
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
                        {
                            _IsMyNumber = (DataManager[HoteiUtility.PRINT15].I < 3);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
                        {
                            _IsMyNumber = (DataManager[HoteiUtility.PRINT15].I < 2);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            _IsMyNumber = (DataManager[HoteiUtility.PRINT15].I < 1);
                        }
                        else
                        {
                            _IsMyNumber = (DataManager[HoteiUtility.PRINT15].I < 4);
                        }
                    }
                    else if (Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)
                    {
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 ||
                            outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            _IsMyNumber = (DataManager[HoteiUtility.PRINT16].I < 1);
                        }
                        else
                        {
                            _IsMyNumber = (DataManager[HoteiUtility.PRINT16].I < 2);
                        }
                    }
                    else
                    {
                        _IsMyNumber = (DataManager[HoteiUtility.PRINT17].I < 1);
                    }

                    if (!_IsMyNumber)
                    {
                        // Same order of rules as HIKYJU_2 above, with PRINT21, PRINT22 and PRINT18
                        // in place of PRINT38, PRINT39 and PRINT37.
                        if (DataManager[HoteiUtility.PRINT21].I == 1 &&
                            outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 &&
                            outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
                        {
                            //個人番号
                            outrec_.IsPrint = true;
                        }
                        else if (DataManager[HoteiUtility.PRINT22].I == 1 &&
                               outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
                        {
                            outrec_.IsPrint = true;
                        }
                        else
                        {
                            if (DataManager[HoteiUtility.PRINT18].I == 0)
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                outrec_.Text[0] = System.Text.RegularExpressions.Regex.Replace(
                                            outrec_.Text[0],
                                            "[0-9]",
                                            "*");
                            }
                        }
                    }


                }



            }


            /// <summary>
            /// For HIKYJU_2, returns true only for a field that prints non-blank text without a
            /// half-width or full-width asterisk, so masked numbers give false; other IDs use the
            /// base result.
            /// </summary>
            public override bool onMyNumberPrintLogFlgSet(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, int recno_)
            {
                if (base.ID == "HIKYJU_2")
                {
                    try
                    {
                        if (outrec_.IsPrint &&
                            !String.IsNullOrEmpty(outrec_.Text[0]?.Trim()) &&
                            outrec_.Text[0]?.Trim().IndexOf("*") < 0 &&
                            outrec_.Text[0]?.Trim().IndexOf("＊") < 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch
                    {
                        // Any exception from reading the text, such as an empty Text array, falls
                        // back to whether the field prints.
                        return outrec_.IsPrint;
                    }
                }
                else
                {
                    return base.onMyNumberPrintLogFlgSet(ref outrec_, recno_);
                }
            }

        }/*class drawhikyju*/
    }
}
