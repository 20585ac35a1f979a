/*
 * Builds the print pages for the HIKYJU_TEISEI form. PrintHIKYJU_TEISEI creates DrawHIKYJU_TEISEI
 * objects bound to HIKYJU1 rows by VIEWIDX and appends them to drawClasses. Each draw object hooks
 * three per-field callbacks: JyokenPrint adjusts font, stretch, text and visibility; Zero answers
 * the base class's zero check for four column groups; and Inji turns marked fields red. The
 * number-field override applies the grouping limits and the masking rules from the DataManager
 * print counters. The handlers read record values through DataRows, which SetViewIndex fills, so
 * ViewIndex has to be set before rendering.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Crypt;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Holds the draw objects for one run in drawClasses. The two overloads written here only
    /// append to that list.
    /// </summary>
    class PrintHIKYJU_TEISEI : PrintClass
    {
        public PrintHIKYJU_TEISEI(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            ;
        }
        /// <summary>
        /// item_ becomes the VIEWIDX filter for the single draw object, so 2 selects the rows whose
        /// VIEWIDX = 2.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawHIKYJU_TEISEI dr = new DrawHIKYJU_TEISEI(this.ID, "HoteiPrn37.dll",DataManager);
            dr.ViewIndex = item_;
            this.drawClasses.Add(dr);
        }

        /// <summary>
        /// 印刷する対象を決定する
        /// </summary>
        /// <param name="items_">印刷対象の選択状態</param>
        public override void SetSelectedItems(bool[] items_)
        {
            // With no selection flags at all, one page is still produced, bound to VIEWIDX 1.
            if (items_.Length == 0)
            {
                DrawHIKYJU_TEISEI dr = new DrawHIKYJU_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
                dr.ViewIndex = 1;
                this.drawClasses.Add(dr);
                return;
            }
            //印刷する対象だけ抽出する
            System.Data.DataTable dtPrint = ShiharaiTyosyoDrawClass.GetPrintData(items_, this.DataManager.T.Tables["HIKYJU1"]);
            //View情報印刷の場合
            for (int i = 0; i < dtPrint.Rows.Count; i++)
            {
                //イメージ印刷の場合
                DrawHIKYJU_TEISEI dr = new DrawHIKYJU_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
                //変更用
                drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(dr, dtPrint, ref i));

            }


        }
        /// <summary>
        /// Hands the three lists to PrintClass unchanged.
        /// </summary>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            base.SetSelectedItems(SelectItems_, ViewIdx_, TargetTeisei_);
        }
        #region "法定調書用プリントクラス"

        /// <summary>
        /// Renders one record. Its handlers edit the OutRecClass passed by reference, and Zero
        /// returns a flag to the base class instead.
        /// </summary>
        class DrawHIKYJU_TEISEI : ShiharaiTyosyoDrawClass
        {

            public override PrintAction PrintAction
            {
                get
                {
                    return this.printAction;
                }
                set
                {
                    // Also derives DocumentNameForLog from DocumentName with （前回提出分） removed. The
                    // name must be set first, and a later rename is not picked up.
                    this.printAction = value;
                    //PDFログのドキュメント名の（前回提出分）を取り除く
                    this.DocumentNameForLog = this.DocumentName.Replace("（前回提出分）", "");
                }
            }
            /// <summary>
            /// Write-only. Assigning it runs SetViewIndex immediately.
            /// </summary>
            public int ViewIndex { set { SetViewIndex(value); } }
            /// <summary>
            /// Hold the size and stretch last chosen for a 114 field. As instance fields they carry
            /// over from one record to the next on the same draw object, starting at 2.28 and 1.2.
            /// </summary>
            private float C114FontSize = 2.28f;
            private float C114FontStretch = 1.2f;

            public DrawHIKYJU_TEISEI(string id_,string printdll_,DataManager dm_): base(id_,printdll_,dm_)
            {
                //条件分岐処理
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
                // Zero decides per field whether the base class skips its later handling, based on
                // a sibling column.
                this.onJyokenZero += new JyokenZero(Zero);
                this.onInjiColor += new InjiColor(Inji);

            }
            public void SetViewIndex(int value_)
            {
                // Counts all HIKYJU1 rows regardless of view. Any data limits the form to one
                // page; with no rows, MaxPageNo keeps its base value.
                int n = PrintUtility.RecordCount(this.DataManager.T.Tables["HIKYJU1"], string.Empty);
                if (this.DataManager != null && n > 0)
                {
                    //データがある場合は帳票枚数を１枚にする
                    this.MaxPageNo = 1;
                }
         
                // The four slots share one array: the HIKYJU1 rows whose VIEWIDX equals value_.
                // Handlers index the slot with 要素１ minus 1, so sections 1 to 4 all read the same
                // record.
                this.DataRows = new DataRow[4][];
                this.DataRows[0] = this.DataManager.T.Tables["HIKYJU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                this.DataRows[1] = this.DataRows[0]; 
                this.DataRows[2] = this.DataRows[0]; 
                this.DataRows[3] = this.DataRows[0];

            }
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_,int recno_)
            {
                int size = 0;
                // Matches the full field name. The 要素３ switch below always runs afterwards as
                // well.
                switch (outrec_.FieldName.ToString())
                { 
                    case "X_NENBUN":
                        //平成表記
                        if(dm_["X_NENBUN"].I==1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR": //調書取扱者郵便番号
     
                        // Bands by byte length: up to 60 bytes gives 3.0 and 1.0, 61 to 70 bytes
                        // gives 2.6 and 1.1, and longer text keeps the layout settings.
                        size = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (size <= 60)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else if (size <= 70)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }

                        break;
                   
                }

                switch (outrec_.FieldName.要素３)
                { 
                    case "124":
                    case "134":
                    case "144":
                    case "154":
                        // For 124, 134, 144 and 154, a field that is already printable and flagged
                        // 実体なし is hidden when its own column is zero. 要素１ chooses the DataRows
                        // slot (1-based), recno_ the row, and 要素３ the column. For example, 要素１ "2"
                        // with 要素３ "134" reads DataRows[1][recno_]["C134"]. 要素１ must parse as 1 to
                        // 4, and the value must be a boxed decimal or the unboxing cast throws.
                        if (outrec_.IsPrint == true)
                        {
                            if (outrec_.Jyoken.実体なし)
                            { 
                                 outrec_.IsPrint = ((decimal)base.DataRows[int.Parse(outrec_.FieldName.要素１) -1][recno_]["C" + outrec_.FieldName.要素３] == (decimal)0) ? false : true;
                            }
                        }
                        break;
                    case "18":
                        // 無効分 is printed only when KKIHON_T_1_1_7 is non-zero and the text is
                        // exactly "1" or "3". In every other case the field is hidden.
                        if (dm_["KKIHON_T_1_1_7"].I != 0 && (outrec_.Text[0] == "1" || outrec_.Text[0] == "3"))
                        {
                            outrec_.Text[0] = "無効分";
                        }
                        else
                        {
                            //出力しない
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "114":
                        // Besides setting the font and stretch, each band stores its choice in
                        // C114FontSize and C114FontStretch. For example, 65 bytes records 2.6 and
                        // 1.1.
                        size = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (size <= 60)
                        {
                            C114FontSize = 3.0f;
                            C114FontStretch = 1.0f;
                            outrec_.Font = new Font(outrec_.Font.FontFamily, C114FontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = C114FontStretch;
                        }
                        else if (size <= 70)
                        {
                            C114FontSize = 2.6f;
                            C114FontStretch = 1.1f;
                            outrec_.Font = new Font(outrec_.Font.FontFamily, C114FontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = C114FontStretch;
                        }
                        else
                        {
                            // Over 70 bytes nothing is changed on the field; the fields just copy
                            // the layout's current size and stretch.
                            C114FontSize = outrec_.Font.Size;
                            C114FontStretch = outrec_.Stretch;
                        }
                        break;


                    // Only text of 36 bytes or fewer is reset to size 2.8 at normal width. Longer
                    // text keeps the layout font.
                    case "115":
                        //文字の長さ
                        if(HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 36)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        break;
                    case "174":
                    case "179":
                        // Both 174 and 179 pass the stored text through Utility.GengoFromShort
                        // before printing.
                        outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                        break;
                    case "161":
                        // Replaces Text with the array mbStrSplit returns for a width of 48 (24 ×
                        // 2). Only the first element of the old Text is used as input.
                        outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 24 * 2);
                        break;
                          
                    case "162":
                        // Text of 28 bytes or fewer gets size 2.6 at normal width. Otherwise the
                        // layout font stays.
                        if(HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 28)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        break;
                }
            }
            /// <summary>
            /// Returns true only for 126, 136, 146 and 156 when their sibling column is non-zero.
            /// Every other field number returns false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                switch (fieldname_.要素３)
                {
                    case "126":
                    case "136":
                    case "146":
                    case "156":
                        // The sibling column name is "C1", then the middle digit of 要素３, then "5",
                        // so 146 checks C145 in the same section's row. A zero value returns
                        // false, and a DBNull or non-decimal value makes the cast throw.
                        if ((decimal)base.DataRows[int.Parse(fieldname_.要素１) - 1][recno_]["C1" + fieldname_.要素３.Substring(1, 1) + "5"] != (decimal)0)
                        {
                            //後続処理を行わない
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                }
                return false;
            }
            private void Inji(ref OutRecClass outrec_)
            {
                // Sections 1 to 4 of C20 and sections 1 and 3 of C18 are candidates for red.
                switch (outrec_.FieldName.ToString())
                {
                    //インジ表示項目印刷時に赤文字にする            
                    case "HIKYJU_D_1_C20":
                    case "HIKYJU_D_2_C20":
                    case "HIKYJU_D_3_C20":
                    case "HIKYJU_D_4_C20":
                    case "HIKYJU_D_1_C18":
                    case "HIKYJU_D_3_C18":
                        // Empty text keeps the layout colour, so a blank mark never turns red.
                        if (outrec_.Text[0] != "")
                        {
                            outrec_.Color = System.Drawing.Color.Red;
                        }
                        break;
                }
            }

            #region "マイナンバー用印刷制御ロジック"
            /// <summary>
            /// 印刷可不可をマイナンバーの印刷設定により再設定する(オーバーライド)
            /// </summary>
            /// <param name="outrec_">出力設定クラスの参照</param>
            /// <param name="str_">対象データテーブル名</param>
            /// <param name="recno_">レコード数</param>
            override protected void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Starts as true, so a field within its limit keeps the IsPrint value the base
                // class gave it.
                bool isWithinLimit = true;

                //レイアウト上限判定
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
                {
                    // For Hitokumi 0, the markers are checked in the order ２枚１組, ３枚１組, ４枚１組, then
                    // the default, which require PRINT15 below 3, 2, 1 and 4 in turn. For example,
                    // ２枚１組 with PRINT15 = 3 is over the limit.
                    if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
                    {
                        isWithinLimit = this.DataManager[HoteiUtility.PRINT15].I < 3;
                    }
                    else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
                    {
                        isWithinLimit = this.DataManager[HoteiUtility.PRINT15].I < 2;
                    }
                    else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                    {
                        isWithinLimit = this.DataManager[HoteiUtility.PRINT15].I < 1;
                    }
                    else
                    {
                        isWithinLimit = this.DataManager[HoteiUtility.PRINT15].I < 4;
                    }
                }
                else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)
                {
                    // For Hitokumi 1, ２枚１組 and ４枚１組 allow only PRINT16 = 0 or less, and all other
                    // markers allow PRINT16 below 2.
                    if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
                    {
                        isWithinLimit = this.DataManager[HoteiUtility.PRINT16].I < 1;
                    }
                    else
                    {
                        isWithinLimit = this.DataManager[HoteiUtility.PRINT16].I < 2;
                    }
                }
                else
                {
                    // Every other Hitokumi value relies on PRINT17 < 1, with no marker test.
                    isWithinLimit = this.DataManager[HoteiUtility.PRINT17].I < 1;
                }

                // When over the limit, the first matching rule wins. A 支払受者 field whose text has
                // 13 characters after removing half- and full-width spaces prints when PRINT21 is
                // 1. A 支払者 field prints when PRINT22 is 1. Anything else falls to PRINT18.
                if (!isWithinLimit)
                {
                    //支払を受ける者の13桁の番号は印刷する
                    if (outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 && this.DataManager[HoteiUtility.PRINT21].I == 1 && outrec_.Text[0].Replace(" ", "").Replace("\u3000", "").Length == 13)
                    {
                        outrec_.IsPrint = true;
                        return;
                    }
                    //支払者の番号は印刷する
                    if (outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1 && this.DataManager[HoteiUtility.PRINT22].I == 1)
                    {
                        outrec_.IsPrint = true;
                        return;
                    }
                    //（１８）
                    if (this.DataManager[HoteiUtility.PRINT18].I == 0)
                    {
                        // PRINT18 = 0 hides the field. Otherwise it stays visible with every ASCII
                        // digit replaced by *, so "0123" becomes "****".
                        outrec_.IsPrint = false;
                    }
                    else
                    {
                        //*** で出力

                        outrec_.Text[0] = Regex.Replace(outrec_.Text[0], "[0-9]", "*");
                    }
                }


            }

            #endregion


        }



        #endregion
    }
}
