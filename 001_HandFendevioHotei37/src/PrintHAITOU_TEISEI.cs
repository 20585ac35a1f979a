/*
 * Builds the print jobs for the HAITOU1 table. Each SetSelectedItems overload turns a selection
 * into draw objects and adds them to the inherited drawClasses list. The nested draw class loads
 * the rows for one VIEWIDX into its four DataRows slots. It then attaches three handlers that
 * adjust each output record's text, font, visibility and colour from that row data and from
 * DataManager values. Its My Number override decides, from the configured print option and several
 * PRINT flags, whether a My Number field is printed in full, masked or suppressed.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using Ntp = Hand.Fendevio.Lambda.Print;
using Lm = Hand.Fendevio.Lambda;
using Nd = Hand.Fendevio.Lambda.NetData;

namespace Hand.Fendevio.Hotei37
{
    class PrintHAITOU_TEISEI: Lm.Print.PrintClass
    {
        public PrintHAITOU_TEISEI(string id_, Lm.DataManager dm_):base(id_, dm_){ }
        
        /// <summary>
        /// A single view index gives exactly one draw object, whose rows are the HAITOU1 rows with
        /// VIEWIDX equal to item_.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawHAITOU_TEISEI pc = new DrawHAITOU_TEISEI(ID, "HoteiPrn37.dll", DataManager);
            pc.ViewIndex = item_;
            drawClasses.Add(pc);
        }
        /// <summary>
        /// 選択した項目のみ印刷（訂正管理有り）
        /// </summary>
        /// <param name="items_">選択した項目のリスト</param>
        public override void SetSelectedItems(bool[] items_)
        {
            // An empty flag array does not print nothing: it falls back to one draw object for
            // view index 1.
            if (items_.Length > 0)
            {
                // GetPrintData narrows HAITOU1 to the flagged rows. i is passed by reference, so
                // SetDrawClass may move it forward, and the loop resumes after whatever value it
                // leaves.
                DataTable dt = ShiharaiTyosyoDrawClass.GetPrintData(items_, DataManager.T.Tables["HAITOU1"]);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DrawHAITOU_TEISEI pc = new DrawHAITOU_TEISEI(ID, "HoteiPrn37.dll", DataManager);
                    drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(pc, dt, ref i));
                }
            }
            else
            {
                DrawHAITOU_TEISEI pc = new DrawHAITOU_TEISEI(ID, "HoteiPrn37.dll", DataManager);
                pc.ViewIndex = 1;
                drawClasses.Add(pc);
            }
        }
        /// <summary>
        /// 選択した項目のみ印刷（複数摘要印刷）
        /// </summary>
        /// <param name="SelectItems_">印刷対象の真偽値リスト</param>
        /// <param name="ViewIdx_">ビュー番号を格納したリスト</param>
        /// <param name="TargetTeisei_">訂正区分のリスト</param>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            // Adds no behaviour of its own; the multi-summary selection is handled entirely by the
            // base class.
            base.SetSelectedItems(SelectItems_, ViewIdx_, TargetTeisei_);
        }
        
        #region 支払調書カラムクラス
        class DrawHAITOU_TEISEI : ShiharaiTyosyoDrawClass
        {
            public override PrintAction PrintAction
            {
                get { return printAction; }
                set 
                {
                    printAction = value;
                    // The log name is recomputed from DocumentName each time a print action is
                    // assigned, with the "（前回提出分）" suffix stripped, so the log shows one name for
                    // current and previous submissions.
                    this.DocumentNameForLog = this.DocumentName.Replace("（前回提出分）", "");
                }
            }
            /// <summary>
            /// Write-only property; assigning it reloads DataRows through SetViewIndex.
            /// </summary>
            public int ViewIndex
            {
                set { SetViewIndex(value); }
            }
            
            public DrawHAITOU_TEISEI(string id_, string printdll_, Lm.DataManager dm_):base(id_, printdll_, dm_)
            {
                // The handlers are attached once per instance, when it is constructed; each one
                // receives an output record and may rewrite it in place.
                onJudgeJyoken += JyokenPrint;
                onJyokenZero += Zero; 
                onInjiColor += Inji;
            }
            
            public void SetViewIndex(int value_)
            {
                int rec = Ntp.PrintUtility.RecordCount(DataManager.T.Tables["HAITOU1"], string.Empty);
                if (DataManager != null && rec > 0)
                {
                    // MaxPageNo is set to 1 only when HAITOU1 has rows; otherwise the inherited
                    // value is left as it is.
                    MaxPageNo = 1;
                }
                // All four slots reference the same row array, so a field whose first name element
                // is any of 1 to 4 reads the same rows. For example, element "3" gives index 2,
                // which is the VIEWIDX rows again.
                DataRows = new DataRow[4][];
                // For value_ 5 the filter string is "VIEWIDX = 5"; the rows are sorted by VIEWIDX.
                DataRows[0] = DataManager.T.Tables["HAITOU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                DataRows[1] = DataRows[0];
                DataRows[2] = DataRows[0];
                DataRows[3] = DataRows[0];
            }
            
            #region 各メソッド
            
            /// <summary>
            /// 項目ごとの印字条件・文字サイズを設定する
            /// </summary>
            private void JyokenPrint(ref Lm.Print.OutRecClass outrec_, Lm.DataManager dm_, int recno_)
            {
                // cnt holds the byte size used by the two size-fitting cases. Both use the same
                // bands: up to 60 bytes gives font 3 with stretch 1, 61 to 70 gives 2.6 with 1.1,
                // and above 70 keeps the record's font.
                int cnt = 0;
                string fname = outrec_.FieldName.ToString();
                switch (fname)
                {
                    case "X_NENBUN":
                        // When the year value is 1, the text becomes "元". The font shrinks to 3.1
                        // and the range moves up 0.3 units, so the glyph stays within its box.
                        if (dm_[(Lm.Print.FieldNameClass)"X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.1f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR":
                        cnt = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (cnt <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        else if (cnt <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;

                }
                decimal amount = 0;
                // This second switch runs after the field-name switch, so a record can be adjusted
                // by both.
                switch (outrec_.FieldName.要素３)
                {
                    case "124":
                        if (outrec_.Jyoken.個別判定要素.IndexOf("内書") != -1)
                        {
                            // The row is chosen by the first name element minus one. The mark "内"
                            // appears only when C126 is non-zero; otherwise the text is cleared
                            // but the field stays printable.
                            outrec_.Text[0] = (decimal)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C126"] != 0 ? "内" : "";
                        }
                        break;
                    case "040":
                    case "041":
                        // The column comes from the field code: "040" gives Substring(1,2) "40",
                        // so C140. cc is the fractional part in hundredths: for an amount of
                        // 1234.56, amount % 1 is 0.56, times 100 is 56, so "56" is printed.
                        amount = (decimal)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_][string.Format("C1{0}",outrec_.FieldName.要素３.Substring(1,2))];
                        decimal cc = Math.Abs(Lm.Utility.RoundDown((amount % 1M) * 100, 0));
                        // A zero amount hides the field rather than printing "00".
                        if (amount != 0)
                        {
                            outrec_.Text[0] = cc.ToString().PadLeft(2, '0');
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "19":
                        // "無効分" is printed only when KKIHON_T_1_1_7 is non-zero and the code is
                        // "1" or "3"; any other combination hides the field.
                        if (dm_[(Lm.Print.FieldNameClass)"KKIHON_T_1_1_7"].I != 0 && (outrec_.Text[0] == "1" || outrec_.Text[0] == "3"))
                        {
                            outrec_.Text[0] = "無効分";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "154":
                    case "155":
                    case "156":
                        // Fields 154 to 156 have their short era code replaced by the text
                        // GengoFromShort returns.
                        outrec_.Text[0] = Lm.Utility.GengoFromShort(outrec_.Text[0]);
                        break;
                    case "114":
                         // The same byte-size bands as the withholding agent address.
                         cnt = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (cnt <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        else if (cnt <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;
                }
            }
            
            /// <summary>
            /// 対となる項目の値がゼロでないか判定する
            /// </summary>
            private bool Zero(Lm.Print.FieldNameClass fieldname_, Lm.DataManager dm_, int recno_)
            {
                // Only field 128 has a pair: it reports whether C127 in the matching row is
                // non-zero. Every other field reports false.
                switch (fieldname_.要素３)
                {
                    case "128":
                        return (decimal)DataRows[int.Parse(fieldname_.要素１) - 1][recno_]["C127"] != 0;
                }
                return false;
            }
            private void Inji(ref Ntp.OutRecClass outrec_)
            {
                // The listed fields turn red only when they carry text; empty ones keep their
                // colour.
                switch (outrec_.FieldName.ToString())
                {
                    case "HAITOU_D_1_C46":
                    case "HAITOU_D_2_C46":
                    case "HAITOU_D_3_C46":
                    case "HAITOU_D_4_C46":
                    case "HAITOU_D_1_C19":
                    case "HAITOU_D_3_C19":
                        if (outrec_.Text[0] != "")
                        {
                            outrec_.Color = Color.Red;
                        }
                        break;
                }
            }

            /// <summary>
            /// 摘要欄にマイナンバーのフィールドが指定された場合の個別処理
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref Ntp.OutRecClass outrec_, string str_, int recno_)
            {
                // isHidePrint starts true, so with a hiding result the method changes nothing and
                // outrec_ keeps whatever visibility it already had. Under option 0 the threshold
                // on PRINT15 depends on the sheet set: 2-sheet is below 3, 3-sheet below 2,
                // 4-sheet below 1, others below 4. Under option 1, 2- and 4-sheet sets use PRINT16
                // below 1, others below 2. Any other option uses PRINT17 below 1.
                bool isHidePrint = true;
                // 印刷オプション設定
                if (Lm.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
                {
                    // 印刷オプション＝１枚ずつタイプの場合、支払・給付の項目数によって印刷対象設定
                    if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
                    {
                        isHidePrint = DataManager[HoteiUtility.PRINT15].I < 3;
                    }
                    else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
                    {
                        isHidePrint = DataManager[HoteiUtility.PRINT15].I < 2;

                    }
                    else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                    {
                        isHidePrint = DataManager[HoteiUtility.PRINT15].I < 1;
                    }
                    else
                    {
                        isHidePrint = DataManager[HoteiUtility.PRINT15].I < 4;
                    }
                }
                else if (Lm.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)
                {
                    // 印刷オプション＝一組ずつタイプの場合、支払・給付の項目数によって印刷対象設定
                    if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                    {
                        isHidePrint = DataManager[HoteiUtility.PRINT16].I < 1;
                    }
                    else
                    {
                        isHidePrint = DataManager[HoteiUtility.PRINT16].I < 2;
                    }
                }
                else
                {
                    // 印刷オプション＝２枚組ずつタイプの場合、支払・給付の項目数によって印刷対象設定
                    isHidePrint = DataManager[HoteiUtility.PRINT17].I < 1;
                }
                
                // The checks are tried in order. A recipient field whose text is not 13 characters
                // long once half- and full-width spaces are removed falls through to the later
                // rules. So "1234 5678 9012" (12 digits) is either hidden when PRINT18 is 0, or
                // printed as "**** **** ****". The regex masks only ASCII digits 0 to 9.
                if (!isHidePrint)
                {
                    // 支払受者の場合、かつ支払受者マイナンバー公表、かつ13桁の場合は印刷
                    if (outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 &&
                        DataManager[HoteiUtility.PRINT21].I == 1 &&
                        outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13
                        )
                    {
                        outrec_.IsPrint = true;
                    }
                    // 支払者の場合、かつ支払者マイナンバー公表の場合は印刷
                    else if (outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1 &&
                        DataManager[HoteiUtility.PRINT22].I == 1)
                    {
                        outrec_.IsPrint = true;
                    }
                    // 不印刷の場合、「印刷しない」
                    else if (DataManager[HoteiUtility.PRINT18].I == 0)
                        outrec_.IsPrint = false;

                    // その他の場合、数字を「*」に置換して印刷
                    else
                        outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
                }

            }

            #endregion
        }
        #endregion
    }
}
