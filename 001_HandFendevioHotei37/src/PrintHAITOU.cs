/*
 * Turns the rows of the HAITOU1 table into payment-record print jobs. The outer class picks which
 * rows to output and queues one or more DrawHAITOU objects in drawClasses. Each DrawHAITOU loads
 * the same row set into four DataRows slots, one per copy of the form. The print base then calls
 * back into JyokenPrint, Inji and the My Number hooks for each output field. Those callbacks
 * change the text, font, colour or IsPrint flag of the field record, reading print options from
 * the DataManager and from ConfigManager.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Microsoft.Win32;
using System.Drawing;
using System.Collections.Generic;
using MyNumberAPI;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Each SetSelectedItems overload only adds DrawHAITOU objects to the inherited drawClasses
    /// list; it does not print anything itself.
    /// </summary>
    class PrintHAITOU : ShiharaiTyusyuPrintClass
    {
        public PrintHAITOU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
        }

        public PrintHAITOU(string id_, DataManager dm_, bool PreviewFlg_)
            : base(id_, dm_, PreviewFlg_)
        {
        }

        /// <summary>
        /// 支払調書印刷・書出・プレビュー
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            // This single-view path is the only overload that passes camelPreviewFlg, so it uses
            // the preview-aware constructor.
            PrintHAITOU.DrawHAITOU dw
                = new PrintHAITOU.DrawHAITOU(this.ID, "HoteiPrn37.dll", this.DataManager, camelPreviewFlg);
            // Setting ViewIndex runs SetViewIndex right away, so the rows are loaded before the
            // object is queued.
            dw.ViewIndex = item_;
            this.drawClasses.Add(dw);
        }

        //支払調書　印刷・プレビュー用
        //今回の印刷項目は選択していればすべて出力するので、
        //プレビュー、印刷用の出力対象と同じものを使用
        public override void SetSelectedItems(bool[] items_)
        {
            string ssid = this.ID;
            DataTable tables;
            int n;
            DrawHAITOU dh;
            // An empty selection array means "print everything", not "print nothing"; see the else
            // branch.
            if (items_.Length != 0)
            {
                //対象のみ印刷
                tables = ShiharaiTyosyoDrawClass.GetPrintData(items_, this.DataManager.T.Tables["HAITOU1"]);

                //イメージ集約時に枠線の描画順によって、枠線が描画されないことがあるため、明細1からn件分を処理するようにして出力する

                for (n = 0; n < tables.Rows.Count; n++)
                {
                    // A new draw object is needed for each group of rows, because SetDrawClass
                    // fills the object it is given.
                    dh = new PrintHAITOU.DrawHAITOU(ssid, "HoteiPrn37.dll", this.DataManager);
                    // n is passed by ref, so SetDrawClass can move it past the rows it takes into
                    // one draw object; the loop's own n++ then moves on to the next unused row.
                    this.drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(dh, tables, ref n));
                }
            }
            else
            {
                //すべて印刷
                PrintHAITOU.DrawHAITOU dw
                    = new PrintHAITOU.DrawHAITOU(ssid, "HoteiPrn37.dll", this.DataManager);
                // The fallback uses view index 1, so only rows whose VIEWIDX equals 1 are loaded.
                dw.ViewIndex = 1;
                this.drawClasses.Add(dw);
            }
        }

        /// <summary>
        /// 訂正対応した選択アイテム印刷
        /// </summary>
        /// <param name="SelectItems_">選択した印刷項目リスト</param>
        /// <param name="ViewIdx_">選択した印刷項目リスト</param>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_
            ,List<string> TargetTeisei_)
        {
            // The correction-aware selection is handed to TeiseiControlClass together with this
            // printer's ID, DataManager and drawClasses, which it fills directly.
            TeiseiControlClass.SetSelectedItems(this.ID, SelectItems_, ViewIdx_, TargetTeisei_, this.DataManager, this.drawClasses,false);
        }

        



        /// <summary>
		/// 支払調書印刷指示書、A／Ｂ／Ｃ、通知書兼送り状共通
        /// </summary>
        public class DrawHAITOU : ShiharaiTyosyoDrawClass
        {
            /// <summary>
            /// Write-only property; assigning it is the same as calling SetViewIndex(int).
            /// </summary>
            public int ViewIndex
            {
                set
                {
                    this.SetViewIndex(value);
                }
            }

            /// <summary>
            /// Delegate.Combine appends the handler to any handlers the base already registered, so
            /// the base judgement still runs as well as JyokenPrint and Inji.
            /// </summary>
            public DrawHAITOU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //支払条件で印字するか判定する部分を初期化
                this.onJudgeJyoken
                    = (Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken)System.Delegate.Combine(this.onJudgeJyoken,
                    new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken(this.JyokenPrint));

                //赤印をここで初期化
                this.onInjiColor
                  = (Hand.Fendevio.Lambda.Print.DrawClass.InjiColor)System.Delegate.Combine(this.onInjiColor,
                     new Hand.Fendevio.Lambda.Print.DrawClass.InjiColor(this.Inji));
                                
            }

            /// <summary>
            /// Same handler wiring as the three-argument constructor, plus a change to the log
            /// document name.
            /// </summary>
            public DrawHAITOU(string id_, string printdll_, DataManager dm_, bool PreviewFlg_)
                : base(id_, printdll_, dm_, PreviewFlg_)
            {
                //支払条件で印字するか判定する部分を初期化
                this.onJudgeJyoken
                    = (Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken)System.Delegate.Combine(this.onJudgeJyoken,
                    new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken(this.JyokenPrint));

                //赤印をここで初期化
                this.onInjiColor
                  = (Hand.Fendevio.Lambda.Print.DrawClass.InjiColor)System.Delegate.Combine(this.onInjiColor,
                     new Hand.Fendevio.Lambda.Print.DrawClass.InjiColor(this.Inji));

                //PDF出力の場合は、PDF出力に名称を書き換えます
                if (id_ == "HAITOU_2")
                    this.DocumentNameForLog = this.DocumentNameForLog.Replace("（A6印刷）", "(PDF出力)");
            }

            /// <summary>
            /// Loads one view's rows into all four form slots, for example the instruction sheet
            /// and copies A, B and C.
            /// </summary>
            public void SetViewIndex(int value_)
            {
                //件数が0件の場合には処理しない
                int dataCount = PrintUtility.RecordCount(
                    this.DataManager.T.Tables["HAITOU1"], string.Empty);
                // MaxPageNo is set to 1 only when HAITOU1 has at least one record; otherwise the
                // base's value is kept.
                if (this.DataManager != null && dataCount > 0)
                {
                    this.MaxPageNo = 1;
                }
                this.DataRows = new DataRow[4][];
                //2015/03改正：３支払条件から１支払条件に変更
                //支払調書印刷指示書・Ａ様・Ｂ様・Ｃ様に同じViewの同じレコードを出力
                this.DataRows[0] = this.DataManager.T.Tables["HAITOU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                // All four slots point to the same array, so a change to a row through one slot
                // shows in all of them.
                this.DataRows[1] = this.DataRows[0];
                this.DataRows[2] = this.DataRows[0];
                this.DataRows[3] = this.DataRows[0];
            }

            /// <summary>
            /// Correction-aware load: slot i gets the rows of ViewIdx_[i], so ViewIdx_ must hold at
            /// most four entries, and IsTeisei_ must be at least as long.
            /// </summary>
            public void SetViewIndex(int[] ViewIdx_, bool[] IsTeisei_)
            {
                //件数が0件の場合には処理しない
                DataRow[] tmp = null;
                int ViewIdxTmp_ = 0;
                int dataCount = PrintUtility.RecordCount(
                    this.DataManager.T.Tables["HAITOU1"], string.Empty);
                if (this.DataManager != null && dataCount > 0)
                {
                    this.MaxPageNo = 1;
                }
                this.DataRows = new DataRow[4][];
                for (int i = 0; i < ViewIdx_.Length; i++)
                {
                    ViewIdxTmp_ = ViewIdx_[i];
                    // For a slot marked as a correction, tmp[0] is read, so at least one row must
                    // match that view index.
                    tmp = this.DataManager.T.Tables["HAITOU1"].Select("VIEWIDX = " + ViewIdxTmp_.ToString(), "VIEWIDX");

                    //訂正対象処理
                    if (IsTeisei_[i])
                        tmp = TeiseiControlClass.SET_HAITOU1((DB.HAITOU1Row)tmp[0], ViewIdxTmp_);
                    
                   //支払調書印刷指示書・Ａ様・Ｂ様・Ｃ様に同じViewの同じレコードを出力
                   this.DataRows[i] = tmp;
                    
                    // Slot 0 has no preview flag. Slots 1 to 3 set IsPreview2 to IsPreview4 to
                    // true when their view index is -1; for example ViewIdx_ {5, -1, 5, 5} sets
                    // only IsPreview2.
                    switch (i)
                    {
                        case 1:
                            this.IsPreview2 = (ViewIdxTmp_ == -1) ? true : false;
                            break;
                        case 2:
                            this.IsPreview3 = (ViewIdxTmp_ == -1) ? true : false;
                            break;
                        case 3:
                            this.IsPreview4 = (ViewIdxTmp_ == -1) ? true : false;
                            break;
                    }
                }
            }

            /// <summary>
            /// Runs once for each output field during drawing. The first switch matches the whole
            /// field name and the second matches its third name element, so one field can be
            /// changed by both.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    //年分
                    case "X_NENBUN":
                        // When X_NENBUN is 1, the year is printed as the character "元". It uses a
                        // 3.1 font and a 1.1 stretch, and is moved 0.3 up to fit the cell.
                        if (dm_["X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily
                                , 3.1f, outrec_.Font.Style, outrec_.Font.Unit,
                                                outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                            outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    //住所
                    case "X_TYOSYUGIMUSYAADR":
                        // Address sizing by byte length. Up to 60 bytes gives font 3 with stretch
                        // 1, 61 to 70 bytes gives font 2.6 with stretch 1.1, and longer text keeps
                        // the layout font unchanged.
                        int jyushoByteSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (jyushoByteSize <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily
                            , 3f, outrec_.Font.Style, outrec_.Font.Unit,
                                           outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        else if (jyushoByteSize <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily
                            , 2.6f, outrec_.Font.Style, outrec_.Font.Unit,
                                           outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;
                    //摘要欄印字設定取得
                    case "PRINT_RANGAI":
                        // The remarks field is cleared first, so it stays blank unless PRINT35 is
                        // 0; in that case it takes the PRINT34 text.
                        outrec_.Text[0] = "";
                        if (dm_[HoteiUtility.PRINT35].I == 0)
                        {
                            outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;

                        }
                        break;
                    default:
                        break;
                }

                // 要素１ is read as a 1-based slot number and 要素３ as the item code that chooses the
                // rule below.
                string strID = outrec_.FieldName.要素３;
                switch (strID)
                {
                    //(B14)内書き
                    case "24":
                        // Only fields whose condition contains "内書" are changed; other code-24
                        // fields pass through unchanged.
                        if (outrec_.Jyoken.個別判定要素.IndexOf("内書") != -1)
                        {
                            // recno_ past the end of that slot's rows means there is no data for
                            // this line, so the field is hidden instead of indexing out of range.
                            if (base.DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length <= recno_)
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                // Prints "内" when C26 of the row is non-zero and an empty string
                                // otherwise; C26 must hold a decimal for the cast to work.
                                outrec_.Text[0] = (decimal)base.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C26"] != 0 ? "内" : "";
                            }
                        }
                        break;
                    //(B26)外数　内数
                    case "28":
                        // Only a value of "0" is checked. It stays printable only if C27 is
                        // non-zero, and any other text is left as it is.
                        if (outrec_.Text[0] == "0")
                        {
                            if (base.DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length <= recno_)
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                outrec_.IsPrint = ((decimal)base.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C27"] != 0) ? outrec_.IsPrint : false;
                            }
                        }
                        break;
                    //(B40)(B41)本人の(28)
                    case "040":
                    case "041":
                        // Codes "040" and "041" read columns C40 and C41 (Substring(1, 2) drops
                        // the leading zero) and print only the fractional part as two digits.
                        if (base.DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length <= recno_)
                        {
                            outrec_.IsPrint = false;
                        }
                        else
                        {
                            decimal wcha = (decimal)base.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_][string.Format("C{0}", outrec_.FieldName.要素３.Substring(1, 2))];
                            // Fraction times 100, rounded down, sign removed: 12.34 gives 34, 5.07
                            // gives 7 (printed "07"), and -3.5 gives 50.
                            decimal whan = System.Math.Abs(Hand.Fendevio.Lambda.Utility.RoundDown((wcha % 1.0m) * 100, 0));
                        
                            // A zero value hides the field instead of printing "00".
                            if (wcha != 0)
                            {
                                outrec_.Text[0] = whan.ToString().PadLeft(2, '0');
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }

                        break;

                    //(B46)登録国外控除対象外国法人
                    case "46":
                        // Code 46 is handled by InjiHantei_Muko, which may change the record
                        // through the ref argument.
                        InjiHantei_Muko(ref outrec_, dm_);
                        break;

                    //(B51)(B52)(B53)元号の短縮表記を変換する
                    case "51":
                    case "52":
                    case "53":
                        // Codes 51 to 53 replace the short era notation in the text with the form
                        // that GengoFromShort returns.
                        outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);

                        break;

                    //住所
                    case "14":
                        // The same 60 and 70 byte address thresholds as X_TYOSYUGIMUSYAADR,
                        // applied to fields with item code 14.
                        int jyushoByteSize = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (jyushoByteSize <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily
                            , 3f, outrec_.Font.Style, outrec_.Font.Unit,
                                           outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        else if (jyushoByteSize <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily
                            , 2.6f, outrec_.Font.Style, outrec_.Font.Unit,
                                           outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// Colour hook: turns the listed C46 and C19 fields red, but only when they have text,
            /// so blank fields keep the layout colour.
            /// </summary>
            private void Inji(ref OutRecClass outrec_)
            {
                string oENo = outrec_.FieldName.ToString();
                if (oENo == "HAITOU_D_1_C46"
                    || oENo == "HAITOU_D_2_C46"
                    || oENo == "HAITOU_D_3_C46"
                    || oENo == "HAITOU_D_4_C46"
                    || oENo == "HAITOU_D_1_C19"
                    || oENo == "HAITOU_D_3_C19")
                {
                    if (outrec_.Text[0] != "")
                    {
                        outrec_.Color = Color.Red;
                    }
                }
            }

            /// <summary>
            /// マイナンバー印字判定
            /// </summary>
            /// <param name="outrec_">出力レコード</param>
            /// <param name="str_">印刷対象IDFJから取得した文字列</param>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_,string str_, int recno_)
            {
                // printflg starts as true, so IsPrint and the text stay as the layout set them
                // unless an option below turns masking on.
                bool printflg = true;
                if (this.ID == "HAITOU_2")
                {
                    // For HAITOU_2, PRINT36 set to 0 allows normal printing; any other value
                    // starts the PRINT38/39/37 checks.
                    printflg = (base.DataManager[HoteiUtility.PRINT36].I == 0);
                    if (!printflg)
                    {
                        // The recipient number is printed in full only when, after removing
                        // half-width and full-width spaces, it is exactly 13 characters long.
                        if (base.DataManager[HoteiUtility.PRINT38].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 //支払受者
                            && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13) //入力有
                        {
                            outrec_.IsPrint = true;

                        }
                        else if (base.DataManager[HoteiUtility.PRINT39].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1) //支払者
                        {
                            outrec_.IsPrint = true;
                        }
                        else if (base.DataManager[HoteiUtility.PRINT37].I == 0)
                        {
                            outrec_.IsPrint = false;
                        }
                        else
                        {
                            // Masking changes each digit to "*" and keeps other characters and the
                            // length, for example "123-4" becomes "***-4".
                            outrec_.Text[0] = System.Text.RegularExpressions.Regex
                                                        .Replace(outrec_.Text[0], "[0-9]", "*");
                        }
                    }
                }
                else
                {
                    //条件1つの場合
                    if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
                    {
                        // With Hitokumi 0 the PRINT15 limit depends on the set marker. For
                        // example, with PRINT15 at 1 a "３枚１組" field prints normally (1 < 2), but a
                        // "４枚１組" field does not (1 < 1 is false).
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
                        {
                            printflg = (base.DataManager[HoteiUtility.PRINT15].I < 3);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
                        {
                            printflg = (base.DataManager[HoteiUtility.PRINT15].I < 2);
                        }
                        else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            printflg = (base.DataManager[HoteiUtility.PRINT15].I < 1);
                        }
                        else
                        {
                            printflg = (base.DataManager[HoteiUtility.PRINT15].I < 4);
                        }
                    }
                    //条件3つの場合
                    else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)
                    {
                        // With Hitokumi 1, two-sheet and four-sheet sets share the stricter
                        // PRINT16 < 1 limit, and all other fields use PRINT16 < 2.
                        if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1
                                || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                        {
                            printflg = (base.DataManager[HoteiUtility.PRINT16].I < 1);
                        }
                        else
                        {
                            printflg = (base.DataManager[HoteiUtility.PRINT16].I < 2);
                        }
                    }
                    //条件一律の場合、検索項目はなし
                    else
                    {
                        // Any other Hitokumi value uses only PRINT17, whatever set marker the
                        // field has.
                        printflg = (base.DataManager[HoteiUtility.PRINT17].I < 1);
                    }

                    // Same order as the HAITOU_2 branch but with PRINT21, PRINT22 and PRINT18:
                    // show the recipient, then show the payer, then hide, and otherwise mask.
                    if (!printflg)
                    {
                        if (base.DataManager[HoteiUtility.PRINT21].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 //支払受者
                            && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13) //入力有
                        {
                            outrec_.IsPrint = true;

                        }
                        else if (base.DataManager[HoteiUtility.PRINT22].I == 1
                            && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1) //支払者
                        {
                            outrec_.IsPrint = true;
                        }
                        else if (base.DataManager[HoteiUtility.PRINT18].I == 0)
                        {
                            outrec_.IsPrint = false;
                        }
                        else
                        {
                            outrec_.Text[0] = System.Text.RegularExpressions.Regex
                                                        .Replace(outrec_.Text[0], "[0-9]", "*");
                        }
                    }
                }
            }

            /// <summary>
            /// マイナンバーログフラグ判定
            /// </summary>
            /// <param name="outrec_">出力レコード</param>
            /// <param name="recno_">明細行番号(ログ対象行以外はfalse)</param>
            /// <returns></returns>
            public override bool onMyNumberPrintLogFlgSet(ref OutRecClass outrec_,int recno_)
            {
                // Decides whether printing this field must be written to the My Number log; IDs
                // other than HAITOU_2 use the base rule.
                if (this.ID == "HAITOU_2")
                {
                    try
                    {
                        //各追跡状態を確認し、印刷時にログ作成が必要なものの場合、trueを返却する
                        if (outrec_.IsPrint)
                        {
                            if (!string.IsNullOrEmpty(outrec_.Text[0]?.Trim()))
                            {
                                // Text with a half-width or full-width asterisk counts as masked
                                // and needs no log entry; the ?. operators keep a null text from
                                // throwing.
                                if (outrec_.Text[0]?.Trim().IndexOf("*") < 0
                                    && outrec_.Text[0]?.Trim().IndexOf("＊") < 0)
                                {
                                    return true;
                                }
                            }
                        }
                        // Hidden, blank or masked fields return false.
                        return false;
                    }
                    catch { }
                    // If any check throws, the result falls back to whether the field is set to
                    // print.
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
