/*
 * Builds the print jobs for the NNOTOK1 schedule, queuing one DrawNNOTOK per selected entry, each
 * loading the NNOTOK1 rows of one VIEWIDX. When selection comes as a flag list, positions count
 * only the entries that PrintHakushiDialog.GetNNOTOKEffectivelyMonth marks true. The VIEWIDX is
 * then that entry's 1-based index. Each DrawNNOTOK hooks two base events. JyokenPrint rewrites or
 * hides output records. Zero returns true or false per field from a print option and neighbouring
 * columns of the same row.
 */
using System;
using System.Data;
using System.Drawing;

using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.ConfigJson.Formats;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    internal class PrintNNOTOK : Hand.Fendevio.Lambda.Print.PrintClass
    {
        public PrintNNOTOK(String id_, DataManager dm_) : base(id_, dm_) { }

        //***選択された印刷の対象を設定（印刷の時）

        public override void SetSelectedItems(Int32 item_)
        {
            PrintNNOTOK.DrawNNOTOK PrintNNOTOK;

            //印刷のとき　NNOTOK1のテーブルを添付ガイド別表毎に印刷
            PrintNNOTOK = new PrintNNOTOK.DrawNNOTOK(this.ID, "HoteiPrn37.dll", base.DataManager);
            // A direct call uses item_ itself as the VIEWIDX and queues exactly one sheet.
            PrintNNOTOK.ViewIndex = item_;
            this.drawClasses.Add(PrintNNOTOK);
        }

        public override void SetSelectedItems(Boolean[] items_)
        {
            Boolean[] bool1;
            PrintNNOTOK.DrawNNOTOK PrintNNOTOK;
            Int32 count;

            if (items_.Length > 0)
            {
                //印刷のとき　NNOTOK1のテーブルを添付ガイド別表毎に印刷 ★
                bool1 = PrintHakushiDialog.GetNNOTOKEffectivelyMonth(base.DataManager);
                count = 0;
                for (int i = 0; i < items_.Length; i++)
                {
                    if (items_[i] == true)
                    {
                        count = 0;
                        // Finds the index j of that entry and prints VIEWIDX j + 1. Example: bool1
                        // = {false, true, false, true} with items_[1] true gives j = 3 and VIEWIDX
                        // 4. If bool1 has fewer than i + 1 true entries, nothing is queued for
                        // that flag.
                        for (int j = 0; j < bool1.Length; j++)
                        {
                            if (bool1[j] == true)
                            {
                                if (count == i)
                                {
                                    PrintNNOTOK = new PrintNNOTOK.DrawNNOTOK(this.ID, "HoteiPrn37.dll", base.DataManager);
                                    PrintNNOTOK.ViewIndex = j + 1;
                                    this.drawClasses.Add(PrintNNOTOK);
                                    break;
                                }

                                count++;
                            }
                        }
                    }
                }
            }
            else
            {
                PrintNNOTOK = new PrintNNOTOK.DrawNNOTOK(this.ID, "HoteiPrn37.dll", base.DataManager);
                // With no flags, a single sheet for VIEWIDX -1 is queued.
                PrintNNOTOK.ViewIndex = -1;
                this.drawClasses.Add(PrintNNOTOK);
            }
        }

        // 印刷オブジェクトの実装
        class DrawNNOTOK : Hand.Fendevio.Lambda.Print.DrawClass
        {
            /// <summary>
            /// 一括印刷を行わず行取得処理の場合の添付ガイド別表選択対応.
            /// </summary>
            public Int32 ViewIndex
            {
                set
                {
                    this.SetViewIndex(value);
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="DrawNNOTOK"/> class.
            /// 添付ガイド別表初期化
            /// </summary>
            /// <param name="id_">ID.</param>
            /// <param name="printdll_">print dll.</param>
            /// <param name="dm_">Data manager.</param>
            public DrawNNOTOK(String id_, String printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                //出力直前のイベントだけを処理する
                base.onJudgeJyoken += new judgeJyoken(JyokenPrint);

                //ゼロ表示の印字切り替え
                base.onJyokenZero += new JyokenZero(Zero);
            }

            /// <summary>
            /// 添付ガイド別表ビュー設定.
            /// </summary>
            /// <param name="value_">View Index</param>
            public void SetViewIndex(Int32 value_)
            {
                // MaxPageNo becomes 1 only when NNOTOK1 has rows, and DataRows[0] receives every
                // row for value_, which JyokenPrint and Zero read by recno_.
                if (base.DataManager != null && base.DataManager.T.Tables["NNOTOK1"].Rows.Count > 0)
                { base.MaxPageNo = 1; }	//1ページ	印刷物は複数のページとなる

                base.DataRows = new DataRow[1][];
                base.DataRows[0] = base.DataManager.T.Tables["NNOTOK1"].Select("VIEWIDX = " + value_, "VIEWIDX");
            }

            /// <summary>
            /// Jyokens the print.
            /// </summary>
            /// <param name="outrec_">Outrec_.</param>
            /// <param name="dm_">Dm_.</param>
            /// <param name="recno_">Recno_.</param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, Int32 recno_)
            {
                String formatStr;

                // 個別判定要素を利用して、水平線を印刷するのかの判定を行う
                if (outrec_.Jyoken.個別判定要素 == "切り取り線")
                {
                    outrec_.IsPrint = false;
                }

                // 個別判定要素を利用して、ハイフンをの印刷判定を行う
                if (outrec_.Jyoken.個別判定要素 == "ハイフン")
                {
                    // The hyphen is hidden only when both X_TYOSYUGIMUSYAzip1 and
                    // X_TYOSYUGIMUSYAzip2 are empty strings.
                    if (dm_["X_TYOSYUGIMUSYAzip1"].S == "" && dm_["X_TYOSYUGIMUSYAzip2"].S == "")
                    {
                        outrec_.IsPrint = false;
                    }
                }

                // QRコード出力
                switch (outrec_.FieldName.ToString())
                {
                    case "X_SEIRIBANGO":
                    case "NIPPAN_T_1_1_1":
                        // Full-width spaces become two half-width spaces and StrConv Narrow
                        // converts wide characters, then the text is right-padded to 固定桁数.
                        formatStr = Microsoft.VisualBasic.Strings.StrConv(dm_[outrec_.FieldName.ToString()].S.Replace("　", "  "), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                        outrec_.Text[0] = formatStr.PadRight(outrec_.OutFormat.固定桁数);
                        break;
                    case "NNOTOK_D_1_C76": // \を追加
                        // C76 must be Decimal. Zero prints \0; otherwise the already formatted
                        // text loses its leading padding and gains a backslash before being
                        // right-aligned again. Example: "   5000" becomes "\5000" padded to 固定桁数.
                        if ((Decimal)(this.DataRows[0][recno_]["C76"]) == 0M)
                        {
                            formatStr = @"\0";
                        }
                        else
                        {
                            formatStr = @"\" + outrec_.Text[0].TrimStart();
                        }
                        outrec_.Text[0] = formatStr.PadLeft(outrec_.OutFormat.固定桁数);
                        break;
                    case "X_TYOSYUGIMUSYAADR": // 所在地フォント調整
                        // Up to 48 uses size 3.4 with stretch 1.0, 49 to 64 uses 2.55 with stretch
                        // 1.33, and longer text keeps the layout's font.
                        Int32 byteCount = HoteiUtility.GetStringByteSize(outrec_.Text[0]);

                        // 「調査課」の展開場所が不明だったので修正カウントを調整
                        if (byteCount <= 48)  // 610,48,160,2.8,3.4,1.0
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else if (byteCount <= 64)  // 446,64,171,2.8,2.55,1.33
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.55f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.33f;
                        }
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// ０の時に印刷をしないフィールド
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, Int32 recno_)
            {
                // Returns true only in the cases below and false for every other field or failed
                // test. A SyotokuzeiCyo print option of 1 makes C17, C18 and C74 true regardless
                // of the data.
                switch (fieldname_.ToString())
                {
                    case "NNOTOK_D_1_C17": // 所得税額調整額
                        if ((Int32)ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SyotokuzeiCyo == 1)
                            return true;
                        break;
                    case "NNOTOK_D_1_C18": // 基準所得税額
                        if ((Int32)ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SyotokuzeiCyo == 1 || ((Decimal)(this.DataRows[0][recno_]["C17"])) != 0M)
                            return true;
                        break;
                    // Each field from C28 to C68 is true when the column just before it, C27 to
                    // C67 of the same row, is nonzero.
                    case "NNOTOK_D_1_C28": // 加算税額(1)
                        if ((Decimal)(this.DataRows[0][recno_]["C27"]) != 0M)
                            return true;
                        break;
                    case "NNOTOK_D_1_C38": // 加算税額(2)
                        if ((Decimal)(this.DataRows[0][recno_]["C37"]) != 0M)
                            return true;
                        break;
                    case "NNOTOK_D_1_C48": // 加算税額(3)
                        if ((Decimal)(this.DataRows[0][recno_]["C47"]) != 0M)
                            return true;
                        break;
                    case "NNOTOK_D_1_C58": // 加算税額(4)
                        if ((Decimal)(this.DataRows[0][recno_]["C57"]) != 0M)
                            return true;
                        break;
                    case "NNOTOK_D_1_C68": // 加算税額(5)
                        if ((Decimal)(this.DataRows[0][recno_]["C67"]) != 0M)
                            return true;
                        break;
                    case "NNOTOK_D_1_C74": // 納付すべき税額
                        // C74 is true when the option is 1 or when any of C17, C27, C37, C47, C57
                        // or C67 is nonzero.
                        if ((Int32)ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SyotokuzeiCyo == 1 || ((Decimal)(this.DataRows[0][recno_]["C17"])) != 0M || ((Decimal)(this.DataRows[0][recno_]["C27"])) != 0M || ((Decimal)(this.DataRows[0][recno_]["C37"])) != 0M || ((Decimal)(this.DataRows[0][recno_]["C47"])) != 0M || ((Decimal)(this.DataRows[0][recno_]["C57"])) != 0M
                             || ((Decimal)(this.DataRows[0][recno_]["C67"])) != 0M)
                            return true;
                        break;
                    case "NNOTOK_D_1_C90": // 第一表に記載する所得税額又は消費税額のうち延滞税の納付時に納付すべき税額
                        // C89 is cast to String, so it must hold text; C90 is true whenever that
                        // text is not empty.
                        if ((String)(this.DataRows[0][recno_]["C89"]) != String.Empty)
                            return true;
                        break;
                    default:
                        break;
                }
                return false;
            }
        }
    }
}
