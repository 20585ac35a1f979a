/*
 * Prepares printing of the YZRIUK form from the YZRIUK1 table. PrintYZRIUK turns a selection into
 * DrawYZRIUK objects in the inherited drawClasses list, and each DrawYZRIUK places rows chosen by
 * VIEWIDX into four DataRows slots. For each field, the base drawing code raises onJudgeJyoken and
 * onInjiColor. These run JyokenPrint for font size, stretch, splitting and replacement text, and
 * Inji for red text. One override decides between printing, hiding and digit masking of number
 * fields, and another chooses which prints reach the audit log; the YZRIUK_2 id has its own
 * settings for both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;

using DB = Hand.Fendevio.Hotei37.DB;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Each SetSelectedItems overload appends to drawClasses and never clears it, so repeated calls
    /// add more draw objects.
    /// </summary>
    class PrintYZRIUK : ShiharaiTyusyuPrintClass
    {
        public PrintYZRIUK(string id_, DataManager dm_)
            : base(id_, dm_)
        {
        }

        public PrintYZRIUK(string id_, DataManager dm_, bool PreviewFlg_)
            : base(id_, dm_, PreviewFlg_)
        { }

        /// <summary>
        /// One record: a single draw object with the inherited camelPreviewFlg, showing VIEWIDX
        /// item_ in all four slots.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawYZRIUK p = new DrawYZRIUK(this.ID, "HoteiPrn37.dll", base.DataManager, camelPreviewFlg);
            p.ViewIndex = item_;
            this.drawClasses.Add(p);
        }
        /// <summary>
        /// For a non-empty items_, GetPrintData gives the YZRIUK1 rows for the chosen entries, and
        /// each pass fills a new draw object through SetDrawClass. An empty array still produces
        /// one draw object for VIEWIDX 1.
        /// </summary>
        public override void SetSelectedItems(bool[] items_)
        {
            System.Data.DataTable dtbl;
            DrawYZRIUK p;
            int i;
 
            if (items_.Length != 0)
            {
                dtbl = ShiharaiTyosyoDrawClass.GetPrintData(items_, base.DataManager.T.Tables["YZRIUK1"]);
                for (i = 0; i < dtbl.Rows.Count; i++)
                {
                    p = new DrawYZRIUK(this.ID, "HoteiPrn37.dll", base.DataManager);
                    // The loop counter goes by ref, so any change SetDrawClass makes to i also
                    // sets where the loop continues.
                    this.drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(p, dtbl, ref i));
                }
            }
            else
            {
                p = new DrawYZRIUK(this.ID, "HoteiPrn37.dll", base.DataManager);
                p.ViewIndex = 1;
                this.drawClasses.Add(p);
            }
        }

        /// <summary>
        /// Passes the selection lists and drawClasses to TeiseiControlClass.SetSelectedItems, with
        /// false as the last argument.
        /// </summary>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            TeiseiControlClass.SetSelectedItems(base.ID, SelectItems_, ViewIdx_, TargetTeisei_, base.DataManager, this.drawClasses, false);
        }


        public class DrawYZRIUK : ShiharaiTyosyoDrawClass
        {
            /// <summary>
            /// Setting ViewIndex calls SetViewIndex(int), which reloads DataRows.
            /// </summary>
            public int ViewIndex { set { this.SetViewIndex(value); } }
            public DrawYZRIUK(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Both constructors attach the field handlers, so every instance applies the rules
                // below.
                onJudgeJyoken += new judgeJyoken(this.JyokenPrint);
                onInjiColor += new InjiColor(this.Inji);
            }

            public DrawYZRIUK(string id_, string printdll_, DataManager dm_, bool PreviewFlg_)
                : base(id_, printdll_, dm_, PreviewFlg_)
            {
                onJudgeJyoken += new judgeJyoken(this.JyokenPrint);
                onInjiColor += new InjiColor(this.Inji);

                //  PDFプレビュー時の印刷ログの文字表記修正
                if (id_ == "YZRIUK_2") this.DocumentNameForLog = this.DocumentNameForLog.Replace("（A6印刷）", "(PDF出力)");
            }

            public void SetViewIndex(int value_)
            {
                // With no YZRIUK1 records, MaxPageNo keeps its base value; otherwise it becomes 1.
                int recordCount = PrintUtility.RecordCount(base.DataManager.T.Tables["YZRIUK1"], "");
                // レコードが無い場合を考慮して最低１枚印刷
                if (base.DataManager != null && recordCount > 0)
                {
                    base.MaxPageNo = 1;
                }
                base.DataRows = new System.Data.DataRow[4][];
                // The filter is on VIEWIDX, and the rows are also sorted by it: value_ 5 gives
                // "VIEWIDX = 5", and no match yields an empty array. The same array then goes into
                // all four slots.
                base.DataRows[0] = base.DataManager.T.Tables["YZRIUK1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                base.DataRows[1] = base.DataRows[0];
                base.DataRows[2] = base.DataRows[0];
                base.DataRows[3] = base.DataRows[0];
            }

            /// <summary>
            /// Fills slot i from ViewIdx_[i]. Only four slots exist, so more than four indexes
            /// throws. IsTeisei_ needs an entry for each index, and unused slots stay null.
            /// </summary>
            public void SetViewIndex(int[] ViewIdx_, bool[] IsTeisei_)
            {
                System.Data.DataRow[] row = null;
                int intViewIdx = 0;
                int recordCount = PrintUtility.RecordCount(base.DataManager.T.Tables["YZRIUK1"], "");
                // レコードが無い場合を考慮して最低１枚印刷
                if (base.DataManager != null && recordCount > 0)
                {
                    base.MaxPageNo = 1;
                }
                base.DataRows = new System.Data.DataRow[4][];
                for (int i = 0; i < ViewIdx_.Length; i++)
                {
                    intViewIdx = ViewIdx_[i];
                    row = base.DataManager.T.Tables["YZRIUK1"].Select("VIEWIDX = " + intViewIdx.ToString(), "VIEWIDX");

                    //修正伝票状態マスタ作成
                    if (IsTeisei_[i])
                    {
                        // A slot flagged in IsTeisei_ swaps in the rows built by SET_YZRIUK1 from
                        // the first match, which throws if no row has that VIEWIDX.
                        row = TeiseiControlClass.SET_YZRIUK1((DB.YZRIUK1Row)row[0], intViewIdx);
                    }

                    base.DataRows[i] = row;

                    // Slots 1 to 3 set IsPreview2 to IsPreview4 true when their index is -1. With
                    // ViewIdx_ {2, 7, -1}, only IsPreview3 becomes true.
                    switch (i)
                    {
                        case 1: IsPreview2 = (intViewIdx == -1); break;
                        case 2: IsPreview3 = (intViewIdx == -1); break;
                        case 3: IsPreview4 = (intViewIdx == -1); break;
                    }
                }
            }

            /// <summary>
            /// Edits each field in place before drawing, keyed on its full name; unmatched names
            /// reach only the check after the switch.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "YZRIUK_D_1_C15":
                    case "YZRIUK_D_2_C15":
                    case "YZRIUK_D_3_C15":
                    case "YZRIUK_D_4_C15":
                        Row r = new Hand.Fendevio.Lambda.Controls.Row();
                        Hand.Fendevio.Lambda.Controls.Cell c = new Hand.Fendevio.Lambda.Controls.Cell();
                        c.MaxInt = 34;
                        // LimitInputCheckStr with a MaxInt 34 cell serves as a fit test. Unchanged
                        // text prints at 3.0 with stretch 1.0; text it would alter prints at 2.3
                        // with stretch 1.2.
                        if (outrec_.Text[0] == r.LimitInputCheckStr(c, outrec_.Text[0]))
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.2f;
                        }
                        break;

                    case "X_NENBUN":
                        // An X_NENBUN value of 1 prints "元" at size 3.7, raised by 0.2; other
                        // values leave the field as it is.
                        if (dm_["X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.7f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.2f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;

                    case "YZRIUK_D_1_C91":
                    case "YZRIUK_D_2_C91":
                    case "YZRIUK_D_3_C91":
                    case "YZRIUK_D_4_C91":
                        // Text of up to 48 bytes gets stretch 1.5. The text is then always split
                        // with mbStrSplit at 48, which replaces the Text array.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 48)
                        {
                            outrec_.Stretch = 1.5f;
                        }
                        outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);

                        break;

                    case "YZRIUK_D_1_C14":
                    case "YZRIUK_D_2_C14":
                    case "YZRIUK_D_3_C14":
                    case "YZRIUK_D_4_C14":
                    case "X_TYOSYUGIMUSYAADR":
                        // The byte count decides the size. 60 or less gives 3.0 with stretch 1.0,
                        // and 61 to 70 gives 2.6 with stretch 1.1. Longer text keeps its incoming
                        // font and stretch.
                        int byteLength = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

                        if (byteLength <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else if(byteLength <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;

                    case "PRINT_RANGAI":
                        // Blank unless PRINT35 is 0, in which case the PRINT34 string prints.
                        outrec_.Text[0] = "";
                        if (dm_[HoteiUtility.PRINT35].I == 0)
                        {
                            outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;
                        }
                        break;
                }

                // Applies to any field whose 要素３ is "19", after the switch has already edited it.
                if (outrec_.FieldName.要素３ == "19")
                    InjiHantei_Muko(ref outrec_, dm_);

            }

            /// <summary>
            /// Non-empty C19 fields in all four sections and non-empty C17 fields in sections 1 and
            /// 3 turn red; empty text keeps its color.
            /// </summary>
            private void Inji(ref OutRecClass outrec_)
            {
                string strFieldName = outrec_.FieldName.ToString();
                if (strFieldName == "YZRIUK_D_1_C19"
                || strFieldName == "YZRIUK_D_2_C19"
                || strFieldName == "YZRIUK_D_3_C19"
                || strFieldName == "YZRIUK_D_4_C19"
                || strFieldName == "YZRIUK_D_1_C17"
                || strFieldName == "YZRIUK_D_3_C17"
                )
                {
                    if (outrec_.Text[0] != "")
                    {
                        outrec_.Color = Color.Red;
                    }
                }
            }

            #region マイナンバー印刷監査ログ記録

            /// <summary>
            /// マイナンバー欄の印刷可否とマスク処理の設定
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // A true hitokumiPrint leaves outrec_ untouched; false hands the field to the
                // print, hide or mask rules.
                bool hitokumiPrint;
                if (this.ID == "YZRIUK_2")
                {
                    // YZRIUK_2 uses PRINT36 to PRINT39 and returns after its rules; other ids use
                    // the config branch.
                    hitokumiPrint = this.DataManager[HoteiUtility.PRINT36].I == 0;
                    if (!hitokumiPrint)
                    {
                        // Checked in order. A PRINT38 of 1 prints a "支払受者" field whose text, minus
                        // half- and full-width spaces, is exactly 13 characters. A PRINT39 of 1
                        // prints a "支払者" field. After that, a PRINT37 of 0 hides the field, and
                        // any other value turns each ASCII digit into '*'.
                        if (this.DataManager[HoteiUtility.PRINT38].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1
                            && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
                        {
                            outrec_.IsPrint = true;
                        }
                        else if (this.DataManager[HoteiUtility.PRINT39].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
                        {
                            outrec_.IsPrint = true;
                        }
                        else if (this.DataManager[HoteiUtility.PRINT37].I == 0)
                        {
                            outrec_.IsPrint = false;
                        }
                        else
                        {
                            outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
                        }
                        return;
                    }
                }
                else
                {
                    // A config Hitokumi of 0 compares PRINT15 with a limit set by the set name in
                    // 個別判定要素: under 3 for "２枚１組", under 2 for "３枚１組", under 1 for "４枚１組" and under
                    // 4 otherwise. For PRINT15 = 1, a "４枚１組" field fails (1 < 1 is false) and goes
                    // to the rules below.
                    if(ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
                    {
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
                        {
                            hitokumiPrint = this.DataManager[HoteiUtility.PRINT15].I < 3;
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
                        {
                            hitokumiPrint = this.DataManager[HoteiUtility.PRINT15].I < 2;
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            hitokumiPrint = this.DataManager[HoteiUtility.PRINT15].I < 1;
                        }
                        else
                        {
                            hitokumiPrint = this.DataManager[HoteiUtility.PRINT15].I < 4;
                        }
                    }
                    else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)
                    {
                        // A Hitokumi of 1 tests PRINT16 under 1 for "２枚１組" and "４枚１組" fields and
                        // under 2 for the rest. Any other Hitokumi value tests PRINT17 under 1.
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            hitokumiPrint = this.DataManager[HoteiUtility.PRINT16].I < 1;
                        }
                        else
                        {
                            hitokumiPrint = this.DataManager[HoteiUtility.PRINT16].I < 2;
                        }
                    }
                    else
                    {
                        hitokumiPrint = this.DataManager[HoteiUtility.PRINT17].I < 1;
                    }

                    if (!hitokumiPrint)
                    {
                        // Same order as the YZRIUK_2 rules, using PRINT21, PRINT22 and PRINT18.
                        if (this.DataManager[HoteiUtility.PRINT21].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1
                            && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
                        {
                            outrec_.IsPrint = true;
                        }
                        else if (this.DataManager[HoteiUtility.PRINT22].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
                        {
                            outrec_.IsPrint = true;
                        }
                        else if (this.DataManager[HoteiUtility.PRINT18].I == 0)
                        {
                            outrec_.IsPrint = false;
                        }
                        else
                        {
                            outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
                        }
                    }
                }
            }

            /// <summary>
            /// マイナンバー印刷監査ログ記録対象の判定はIsPrintプロパティとマイナンバー欄がマスク処理後のデータと異なるものとする
            /// </summary>
            public override bool onMyNumberPrintLogFlgSet(ref OutRecClass outrec_, int recno_)
            {
                // YZRIUK_2 logs a field only when it prints and its trimmed text is non-empty with
                // no '*' or '＊'. So a value holding any asterisk, as masking leaves it, is not
                // logged.
                if (this.ID == "YZRIUK_2")
                {
                    try
                    {
                        return outrec_.IsPrint 
                            && !string.IsNullOrEmpty(outrec_.Text[0]?.Trim())
                            && outrec_.Text[0]?.Trim().IndexOf("*") < 0 
                            && outrec_.Text[0]?.Trim().IndexOf("＊") < 0;
                    }
                    catch { }
                    // If the check throws, for instance on an empty Text array, the result is
                    // IsPrint alone.
                    return outrec_.IsPrint;
                }
                else 
                    return base.onMyNumberPrintLogFlgSet(ref  outrec_, recno_);
            }

            #endregion
        }    

     }
}
