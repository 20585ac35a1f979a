/*
 * Builds the print pages for the ASSENN_TEISEI form. PrintASSENN_TEISEI turns a selection into
 * DrawASSENN_TEISEI objects, each bound to ASSENN1 rows through their VIEWIDX column, and appends
 * them to drawClasses. Each draw object hooks JyokenPrint and Inji into the base class's per-field
 * events, so every output field can have its font size, stretch, text, visibility or colour
 * changed as it is laid out. The number-field override then decides whether a number field stays
 * printed, is hidden or has its digits masked, using the configured grouping and the DataManager
 * print counters. Setting ViewIndex is what fills DataRows, so it must happen before the handlers
 * read record values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Crypt;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Collects the draw objects for one print run in drawClasses, inherited from PrintClass. The
    /// two overloads written here append to that list and never clear it, so repeated calls add
    /// pages rather than replace them.
    /// </summary>
    class PrintASSENN_TEISEI : PrintClass
    {
        public PrintASSENN_TEISEI(string id_,DataManager dm_): base(id_, dm_)
        {
            ;
        }
        /// <summary>
        /// 印刷する対象を決定する
        /// </summary>
        /// <param name="item_">印刷対象を特定するＩｎｄｅｘ値</param>
        public override void SetSelectedItems(int item_)
        {
            // The layout DLL name is fixed as HoteiPrn37.dll, and the shared DataManager is handed
            // on. item_ is used directly as a VIEWIDX value, so 5 selects the rows whose VIEWIDX =
            // 5.
            DrawASSENN_TEISEI dr = new DrawASSENN_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
            dr.ViewIndex = item_;
            this.drawClasses.Add(dr);
        }
        /// <summary>
        /// 印刷する対象を決定する
        /// </summary>
        /// <param name="items_">印刷対象の選択状態</param>
        public override void SetSelectedItems(bool[] items_)
        {
            // An empty selection array still produces one page: a draw object bound to VIEWIDX 1.
            if (items_.Length == 0)
            {
                DrawASSENN_TEISEI dr = new DrawASSENN_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
                dr.ViewIndex = 1;
                this.drawClasses.Add(dr);
                return;
            }

            //印刷する対象だけ抽出する
            System.Data.DataTable dtPrint = ShiharaiTyosyoDrawClass.GetPrintData(items_, this.DataManager.T.Tables["ASSENN1"]);
            //View情報印刷の場合
            for (int i = 0; i < dtPrint.Rows.Count; i++)
            {
                //イメージ印刷の場合
                DrawASSENN_TEISEI dr = new DrawASSENN_TEISEI(this.ID, "HoteiPrn37.dll", DataManager);
                //変更用
                drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(dr,dtPrint,ref i));

            }
 

        }
        /// <summary>
        /// Passes all three lists straight to PrintClass with no handling specific to this form.
        /// </summary>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            base.SetSelectedItems(SelectItems_, ViewIdx_, TargetTeisei_);
        }
        #region "法定調書用プリントクラス"

        /// <summary>
        /// Renders one record. The base class raises onJudgeJyoken and onInjiColor for each output
        /// field, and the handlers change the OutRecClass they receive by reference.
        /// onMyNumberPrintIsPrintSetting overrides a base hook to re-decide number-field
        /// visibility.
        /// </summary>
        class DrawASSENN_TEISEI : ShiharaiTyosyoDrawClass
        {
            public override PrintAction PrintAction
            {
                get
                {
                    return this.printAction;
                }
                set
                {
                    // Assigning the action also rebuilds DocumentNameForLog from DocumentName with
                    // the literal （前回提出分） removed. DocumentName must therefore be set before
                    // PrintAction, and a later change to DocumentName is not carried over.
                    this.printAction = value;
                    //PDFログのドキュメント名の（前回提出分）を取り除く
                    this.DocumentNameForLog = this.DocumentName.Replace("（前回提出分）", "");
                }
            }
            /// <summary>
            /// Write-only. The assignment calls SetViewIndex at once, so the rows are chosen at
            /// that moment.
            /// </summary>
            public int ViewIndex { set { SetViewIndex(value); } }
            public DrawASSENN_TEISEI(string id_,string printdll_,DataManager dm_)
                : base(id_,printdll_,dm_)
            {
                //条件分岐処理
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
                // Both handlers are added with +=, so they run in addition to anything the base
                // class already attached to these events.
                this.onInjiColor += new InjiColor(Inji);
            }
            public void SetViewIndex(int value_)
            {
                // The empty filter counts every ASSENN1 row, not just the selected view. Any data
                // at all caps the form at one page; otherwise MaxPageNo keeps its base value.
                int n = PrintUtility.RecordCount(this.DataManager.T.Tables["ASSENN1"], string.Empty);
                if (this.DataManager != null && n > 0)
                {
                    //データがある場合は帳票枚数を１枚にする
                    this.MaxPageNo = 1;
                }

                // All four slots point at the same array, which holds the rows matching the
                // VIEWIDX filter in VIEWIDX order. Any slot from 0 to 3 therefore reads the same
                // record. With value_ 3 the filter string is "VIEWIDX = 3".
                this.DataRows = new DataRow[4][];
                this.DataRows[0] = this.DataManager.T.Tables["ASSENN1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                this.DataRows[1] = this.DataRows[0];
                this.DataRows[2] = this.DataRows[0];
                this.DataRows[3] = this.DataRows[0];
            }
            private void JyokenPrint(ref OutRecClass outrec_,
                                     DataManager dm_,
                                     int recno_)
            {
                int size = 0;
                // The first switch matches full field names and the second matches 要素３ alone. Both
                // switches always run, so one field can be adjusted twice.
                string s = outrec_.FieldName.ToString();

                //文字の幅が規定値を超えていれば、すべての項目にこのチェックが入るので、わける
                switch (s)
                {
                    case "ASSENN_D_1_C115": //提出者の氏名・名称
                    case "ASSENN_D_2_C115":
                    case "ASSENN_D_3_C115":
                    case "ASSENN_D_4_C115":
                        // A Row and a Cell are created only to call LimitInputCheckStr with a
                        // 34-byte limit. If the text comes back identical, it is treated as
                        // fitting and printed at size 3.0 with normal width. Any other result is
                        // drawn at size 2.3 with stretch 1.2.
                        Row r = new Row();
                        Cell c = new Cell();
                        c.MaxInt = 34;
                        //バイト単位でチェック34バイト以下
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
                        // When the X_NENBUN value is 1, the text is replaced by 元 at size 3.4 and
                        // the box moves 0.3 up (Y decreases). Any other value leaves the field as
                        // laid out.
                        if (dm_["X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR": //調書取扱者郵便番号

                        // The byte length picks the size: up to 60 bytes gives 3.0 and stretch
                        // 1.0, and 61 to 70 bytes gives 2.6 and 1.1. Over 70 bytes the layout's
                        // own font and stretch stay. For example, 64 bytes gives 2.6 and 1.1.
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
                    // The field shows 無効分 only when KKIHON_T_1_1_7 is non-zero and the stored text
                    // is exactly "1" or "3". Every other combination hides it, including "1" with
                    // the flag at 0.
                    case "17":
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
                    // Uses the same byte bands as X_TYOSYUGIMUSYAADR above: up to 60 bytes, 61 to
                    // 70 bytes, and otherwise unchanged.
                    case "114":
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
            }
            /// <summary>
            /// Changes colour only. Sections 1 and 3 of C17 turn red whatever their text, and other
            /// fields keep the layout colour.
            /// </summary>
            private void Inji(ref OutRecClass outrec_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    //インジ表示項目印刷時に赤文字にする            
                    case "ASSENN_D_1_C17":
                    case "ASSENN_D_3_C17":
                        outrec_.Color=System.Drawing.Color.Red;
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
                // Starts as true, so when the limit holds, IsPrint is left exactly as the base
                // class set it.
                bool isWithinLimit = true;

                //レイアウト上限判定
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
                {
                    // For Hitokumi 0, the group marker in 個別判定要素 sets the bound, tested in this
                    // order: ２枚１組, then ３枚１組, then ４枚１組, then anything else. PRINT15 must be below
                    // 3, 2, 1 or 4 respectively. For example, ３枚１組 with PRINT15 = 2 fails because
                    // 2 < 2 is false.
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
                    // For Hitokumi 1, ２枚１組 and ４枚１組 share the bound PRINT16 < 1, and every other
                    // marker needs PRINT16 < 2.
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
                    // Any other Hitokumi value checks PRINT17 < 1 and ignores the marker.
                    isWithinLimit = this.DataManager[HoteiUtility.PRINT17].I < 1;
                }

                // When over the limit, the exceptions are tried in order and the first match
                // returns. A 支払受者 field prints when PRINT21 is 1 and its text is exactly 13
                // characters once half- and full-width spaces are removed, so "1234 5678 9012 3"
                // qualifies. A 支払者 field prints when PRINT22 is 1. Otherwise PRINT18 decides.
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
                        // PRINT18 = 0 hides the field. Any other value keeps it visible but turns
                        // each ASCII digit into *, so "12-34" prints as "**-**".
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
