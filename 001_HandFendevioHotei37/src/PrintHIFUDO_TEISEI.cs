/*
 * Builds the print jobs for the HIFUDO1 table, in the same way as the HAITOU1 printer. The
 * SetSelectedItems overloads create draw objects from a view index or a flag selection and add
 * them to drawClasses. The nested draw class loads one VIEWIDX's rows into four shared DataRows
 * slots and attaches handlers that hide paired amount fields when they are zero, fit text sizes
 * and mark corrections in red. A My Number override chooses full, masked or suppressed printing
 * from the print option and PRINT flags. Unlike the HAITOU1 version, the size chosen for field 114
 * is kept in instance fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text.RegularExpressions;

using Ntp = Hand.Fendevio.Lambda.Print;
using Lm = Hand.Fendevio.Lambda;
using Nd = Hand.Fendevio.Lambda.NetData;

namespace Hand.Fendevio.Hotei37
{
    class PrintHIFUDO_TEISEI:Lm.Print.PrintClass
    {
        public PrintHIFUDO_TEISEI(string id_, Lm.DataManager dm_):base(id_, dm_){ }

        /// <summary>
        /// One draw object whose rows are the HIFUDO1 rows with VIEWIDX equal to item_.
        /// </summary>
        public override void SetSelectedItems(int item_)
        {
            DrawHIFUDO_TEISEI pc = new DrawHIFUDO_TEISEI(ID, "HoteiPrn37.dll", DataManager);
            pc.ViewIndex = item_;
            drawClasses.Add(pc);
        }
        /// <summary>
        /// 選択した項目のみ印刷（訂正管理有り）
        /// </summary>
        /// <param name="items_">選択した項目のリスト</param>
        public override void SetSelectedItems(bool[] items_)
        {
            // An empty flag array still yields one draw object, for view index 1.
            if (items_.Length > 0)
            {
                // Rows are filtered from HIFUDO1. Passing i by reference lets SetDrawClass move
                // the loop index past the rows it consumed.
                DataTable dt = ShiharaiTyosyoDrawClass.GetPrintData(items_, DataManager.T.Tables["HIFUDO1"]);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DrawHIFUDO_TEISEI pc = new DrawHIFUDO_TEISEI(ID, "HoteiPrn37.dll", DataManager);
                    drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(pc, dt, ref i));
                }
            }
            else
            {
                DrawHIFUDO_TEISEI pc = new DrawHIFUDO_TEISEI(ID, "HoteiPrn37.dll", DataManager);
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
            // Delegates the multi-summary selection unchanged to the base class.
            base.SetSelectedItems(SelectItems_, ViewIdx_, TargetTeisei_);
        }

        #region 支払調書カラムクラス
        class DrawHIFUDO_TEISEI : ShiharaiTyosyoDrawClass
        {
            public override PrintAction PrintAction
            {
                get { return printAction; }
                set 
                {
                    printAction = value;
                    // Recomputed on every assignment from the current DocumentName, without the
                    // "（前回提出分）" suffix.
                    this.DocumentNameForLog = this.DocumentName.Replace("（前回提出分）", "");
                }
            }
            /// <summary>
            /// Write-only; setting it reloads the rows for that view index.
            /// </summary>
            public int ViewIndex
            {
                set { SetViewIndex(value); }
            }

            public DrawHIFUDO_TEISEI(string id_, string printdll_, Lm.DataManager dm_):base(id_, printdll_, dm_)
            {
                // Each handler receives an output record and may change it in place.
                onJudgeJyoken += JyokenPrint;
                onJyokenZero += Zero; 
                onInjiColor += Inji;
            }

            public void SetViewIndex(int value_)
            {
                int rec = Ntp.PrintUtility.RecordCount(DataManager.T.Tables["HIFUDO1"], string.Empty);
                if (DataManager != null && rec > 0)
                {
                    // MaxPageNo becomes 1 only when HIFUDO1 has rows.
                    MaxPageNo = 1;
                }
                // All four slots share one array, so the first name element 1 to 4 always resolves
                // to the same VIEWIDX rows.
                DataRows = new DataRow[4][];
                DataRows[0] = DataManager.T.Tables["HIFUDO1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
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
                // The first switch keys on the whole field name, and the second on its third
                // element, so both can touch one record.
                int cnt = 0;
                string fname = outrec_.FieldName.ToString();
                switch (fname)
                {
                    case "X_NENBUN":
                        // For year value 1 the text becomes "元", the font 2.8 and the range 0.3
                        // units higher. Unlike the HAITOU1 version, the stretch is not changed
                        // here.
                        if (dm_[(Lm.Print.FieldNameClass)"X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR":
                        // Up to 60 bytes gives font 3 with stretch 1; 61 to 70 gives 2.6 with 1.1;
                        // longer addresses keep the template font.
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
                switch (outrec_.FieldName.要素３)
                {
                    case "125":
                    case "135":
                    case "145":
                    case "155":
                    case "165":
                      // Narrows visibility only for records that are still printable and flagged
                      // 実体なし. Such a record then prints only when its own column, for example C135
                      // for "135", is non-zero.
                      if (outrec_.IsPrint && outrec_.Jyoken.実体なし)
                        {
                            outrec_.IsPrint = (decimal)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C" + outrec_.FieldName.要素３] != 0;
                        }
                        break;
                    case "18":
                        // "無効分" is shown only when KKIHON_T_1_1_7 is non-zero and the code is "1"
                        // or "3"; otherwise the field is hidden.
                        if (dm_[(Lm.Print.FieldNameClass)"KKIHON_T_1_1_7"].I != 0 && (outrec_.Text[0] == "1" || outrec_.Text[0] == "3"))
                        {
                            outrec_.Text[0] = "無効分";
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "114":
                        // Every branch assigns both fields before they are applied. Above 70 bytes
                        // the record's current size and stretch are stored, so the record is left
                        // as it was. The fields keep the last choice until the next 114 record.
                        cnt = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (cnt <= 60)
                        {
                            C114FontSize = 3f;
                            C114FontStretch = 1f;
                        }
                        else if (cnt <= 70)
                        {
                            C114FontSize = 2.6f;
                            C114FontStretch = 1.1f;
                        }
                        else
                        {
                            C114FontSize = outrec_.Font.Size;
                            C114FontStretch = outrec_.Stretch;
                        }
                        outrec_.Font = new Font(outrec_.Font.FontFamily, C114FontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                        outrec_.Stretch = C114FontStretch;
                        break;
                    case "115":
                        // Only texts of up to 36 bytes get font 2.8; longer ones keep the template
                        // font.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 36)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        break;
                    case "171":
                       cnt = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        // Up to 48 bytes is drawn small and widened, at 1.6 with stretch 1.5.
                        // Longer text is replaced by the array mbStrSplit returns for a limit of
                        // 48, so Text may then hold several entries.
                        if (cnt <= 48)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 1.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.5f;
                        }
                        else
                        {
                            outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);
                        }
                        break;
                    case "172":
                        // Texts of up to 28 bytes get font 2.6 with stretch 1; longer ones are
                        // left unchanged.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 28)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        break;
                }
            }
            /// <summary>
            /// Hold the size and stretch most recently chosen for field 114; the "114" case assigns
            /// them before every use.
            /// </summary>
            private float C114FontSize = 2.28f;
            private float C114FontStretch = 1.2f;

            /// <summary>
            /// 対となる項目の値がゼロでないか判定する
            /// </summary>
            private bool Zero(Lm.Print.FieldNameClass fieldname_, Lm.DataManager dm_, int recno_)
            {
                // Each x7 field is paired with the x6 column of the same group. "137" takes
                // Substring(1,1) "3" and builds "C136", and the result is true when that value is
                // non-zero. Fields outside the list report false.
                switch (fieldname_.要素３)
                {
                    case "127":
                    case "137":
                    case "147":
                    case "157":
                    case "167":
                        return (decimal)DataRows[int.Parse(fieldname_.要素１) - 1][recno_]["C1" + fieldname_.要素３.Substring(1, 1) + "6"] != 0;
                }
                return false;
            }
            private void Inji(ref Ntp.OutRecClass outrec_)
            {
                // C20 in all four copies, and C18 in copies 1 and 3, turn red only when they hold
                // text.
                switch (outrec_.FieldName.ToString())
                {
                    case "HIFUDO_D_1_C20":
                    case "HIFUDO_D_2_C20":
                    case "HIFUDO_D_3_C20":
                    case "HIFUDO_D_4_C20":
                    case "HIFUDO_D_1_C18":
                    case "HIFUDO_D_3_C18":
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
                // Starts as hidden, so a hiding result leaves outrec_ untouched. The thresholds
                // match the HAITOU1 rules. Option 0 tests PRINT15 against 3, 2, 1 or 4 for 2-, 3-,
                // 4-sheet and other sets. Option 1 tests PRINT16 against 1 for 2- and 4-sheet sets
                // and against 2 for others. Any other option tests PRINT17 against 1.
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

                // The rules are checked in order. A recipient number prints as is only with
                // PRINT21 at 1 and exactly 13 characters once both kinds of space are removed. A
                // payer number prints with PRINT22 at 1. Anything else is hidden when PRINT18 is
                // 0, or otherwise has its ASCII digits masked with "*".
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
