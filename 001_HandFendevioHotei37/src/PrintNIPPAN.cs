/*
 * Prints one form per selected month: the outer class turns a selection into drawing objects, each
 * bound through ViewIndex to the NIPPAN1 rows whose VIEWIDX matches. Setting ViewIndex filters
 * those rows into DataRows[0], and both handlers then read that array by record number, so the
 * index must be set before anything is drawn. JyokenPrint hides cut lines and an empty postcode
 * hyphen, normalises two identifier fields to narrow fixed-width text, prefixes the C74 amount and
 * sizes the address. Zero answers, per amount field, whether a linked column or a print option is
 * set.
 */
using System;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
    #region 日本政策金融公庫
    class PrintNIPPAN : PrintClass
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id_"></param>
        /// <param name="dm_"></param>
        public PrintNIPPAN(string id_, DataManager dm_) : base(id_, dm_) { }
        /// <summary>
        /// 日本政策金融公庫クラス
        /// </summary>
        /// <param name="item_"></param>
        public override void SetSelectedItems(int item_)
        {
            //DrawClassのviewIndex項目をセットしていく
            DrawNIPPAN dw_ = new DrawNIPPAN(base.ID, "HoteiPrn37.dll", base.DataManager);
            // Assigning ViewIndex immediately filters the rows, so the object is added to
            // drawClasses only after its data is in place.
            dw_.ViewIndex = item_;
            drawClasses.Add(dw_);
        }

        /// <summary>
        /// Each true in items_ selects the i-th month that GetNIPPANEffectivelyMonth marks
        /// effective, and that month's position plus one becomes the ViewIndex. For example, with
        /// chk {F,T,F,T,T,F} and items_[1] true, j=1 is match 0 and j=3 is match 1, giving
        /// ViewIndex 4. A selected position past the last effective month adds nothing.
        /// </summary>
        public override void SetSelectedItems(bool[] items_)
        {
            if (items_.Length > 0)
            {
                bool[] chk = PrintHakushiDialog.GetNIPPANEffectivelyMonth(base.DataManager);
                int idx = 0;
                for (int i = 0; i < items_.Length; i++)
                {
                    if (items_[i])
                    {
                        // The match counter restarts for every selected item, since each search
                        // scans chk from the beginning.
                        idx = 0;
                        for (int j = 0; j < chk.Length; j++)
                        {
                            if (chk[j])
                            {
                                if (idx == i)
                                {
                                    DrawNIPPAN dw_ = new DrawNIPPAN(base.ID, "HoteiPrn37.dll", base.DataManager);
                                    dw_.ViewIndex = (j + 1);
                                    drawClasses.Add(dw_);
                                    break;
                                }
                                idx++;
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty selection still adds one drawing object, with ViewIndex -1, so its rows
                // are filtered by VIEWIDX = -1.
                DrawNIPPAN dw_ = new DrawNIPPAN(base.ID, "HoteiPrn37.dll", base.DataManager);
                dw_.ViewIndex = -1;
                drawClasses.Add(dw_);
                return;
            }
        }
        /// <summary>
        /// 日本政策金融公庫寄附クラス
        /// </summary>
        private class DrawNIPPAN : DrawClass
        {
            public int ViewIndex
            {
                set
                {
                    SetViewIndex(value);
                }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id_"></param>
            /// <param name="printdll_"></param>
            /// <param name="dm_"></param>
            public DrawNIPPAN(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
                onJyokenZero += new JyokenZero(Zero);
            }

            /// <summary>
            /// 有効にする月のインデックスを設定する
            /// 
            /// </summary>
            /// <param name="value_">有効にしたいインデックス（1～6）</param>
            public void SetViewIndex(int value_)
            {
                int rowscnt_ = 0;
                // MaxPageNo is set to 1 only when NIPPAN1 has any rows at all, regardless of what
                // the filter below returns; otherwise it keeps its prior value.
                rowscnt_ = DataManager.T.Tables["NIPPAN1"].Rows.Count;
                if (DataManager != null)
                {
                    if (rowscnt_ > 0)
                        base.MaxPageNo = 1;
                }
                // This holds one page of rows: only rows whose VIEWIDX equals the value, sorted by
                // that column. For example, a value of 3 gives the filter VIEWIDX = 3. The
                // handlers index this array by recno_.
                base.DataRows = new DataRow[1][];
                base.DataRows[0] = base.DataManager.T.Tables["NIPPAN1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
            }

            /// <summary>
            /// 印刷条件依存の印刷調整
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Cut-line items are never printed by this form.
                if (outrec_.Jyoken.個別判定要素 == "切り取り線")
                    outrec_.IsPrint = false;

                if (outrec_.Jyoken.個別判定要素 == "ハイフン")
                {
                    // The hyphen is hidden only when both postcode parts are empty; if either part
                    // is filled, it stays.
                    if (dm_["X_TYOSYUGIMUSYAzip1"].S == "" && dm_["X_TYOSYUGIMUSYAzip2"].S == "")
                    {
                        outrec_.IsPrint = false;
                    }
                }

                string rt = string.Empty;
                switch (outrec_.FieldName.ToString())
                {
                    case "X_SEIRIBANGO":
                    case "NIPPAN_T_1_1_1":
                        //Document引数 全半角にそろえる
                        rt = Microsoft.VisualBasic.Strings.StrConv(dm_[outrec_.FieldName.ToString()].S.Replace("　", "  "), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                        // 固定桁数になるように調整する
                        outrec_.Text[0] = rt.PadRight(outrec_.OutFormat.固定桁数);
                        break;
                    case "NIPPAN_D_1_C74": //月分の（円）連動項目

                        // The zero test reads C74 from the filtered row, not the formatted text,
                        // and casts it to decimal, so the column must hold a decimal. Zero prints
                        // \0. Otherwise the formatted text loses its leading spaces and gains a
                        // backslash, so '  1,200' becomes \1,200. Both results are then
                        // left-padded to 固定桁数.
                        if ((decimal)base.DataRows[0][recno_]["C74"] == decimal.Zero)
                        {
                            rt = "\\0";
                            outrec_.Text[0] = rt.PadLeft(outrec_.OutFormat.固定桁数);
                        }
                        else
                        {
                            rt = "\\" + outrec_.Text[0].TrimStart();
                            outrec_.Text[0] = rt.PadLeft(outrec_.OutFormat.固定桁数);
                        }
                        break;
                    case "X_TYOSYUGIMUSYAADR": //都道府県＋市町村
                        {
                            // These are the same byte bands as in the other form, with larger
                            // sizes: up to 48 bytes gives 3.4 at stretch 1.0, and 49 to 64 gives
                            // 2.55 at 1.33. Longer text keeps the layout settings.
                            int byte_size = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (byte_size <= 48)
                            {
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.0f;
                            }
                            else if (byte_size <= 64)
                            {
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.55f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.33f;
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// ゼロで制御
            /// </summary>
            /// <param name="fieldname_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Rows come from DataRows[0] at recno_, so this depends on ViewIndex having been
                // set. Unlisted fields, and listed ones whose test fails, return false.
                switch (fieldname_.ToString())
                {
                    #region (1)事業所得等
                    case "NIPPAN_D_1_C15":   //月分の　事
                        // C15 depends only on the SyotokuzeiCyo option being 1; C16 also returns
                        // true when C15 is non-zero.
                        if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SyotokuzeiCyo == 1)
                            return true;
                        else
                            break;
                    case "NIPPAN_D_1_C16": //２の　６　の　* 元号に置き換えて年…
                        if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SyotokuzeiCyo == 1 ||
                            (decimal)base.DataRows[0][recno_]["C15"] != decimal.Zero)
                            return true;
                        else break;
                    #endregion (1)事業所得等

                    #region (2)共済掛金等
                    // C26, C36, C46, C56 and C66 each check the column one number lower; for
                    // example, C46 reads C45.
                    case "NIPPAN_D_1_C26": //月分の　金
                        if ((decimal)base.DataRows[0][recno_]["C25"] != decimal.Zero)
                            return true;
                        else break;
                    #endregion (2)共済掛金等

                    #region (3)給与所得等
                    case "NIPPAN_D_1_C36": //月分の　金
                        if ((decimal)base.DataRows[0][recno_]["C35"] != decimal.Zero)
                            return true;
                        else break;
                    #endregion (3)給与所得等

                    #region (4)特別控除額
                    case "NIPPAN_D_1_C46": //月分の　金
                        if ((decimal)base.DataRows[0][recno_]["C45"] != decimal.Zero)
                            return true;
                        else break;

                    #endregion (4)特別控除額

                    #region (5)外国人所得
                    case "NIPPAN_D_1_C56": //月分の　金
                        if ((decimal)base.DataRows[0][recno_]["C55"] != decimal.Zero)
                            return true;
                        else break;
                    #endregion (5)外国人所得

                    #region (6)所得税の源泉徴収税額
                    case "NIPPAN_D_1_C66": //月分の　金
                        if ((decimal)base.DataRows[0][recno_]["C65"] != decimal.Zero)
                            return true;
                        else break;
                    #endregion (6)所得税の源泉徴収税額

                    #region (7)所得税及び復興特別所得税
                    case "NIPPAN_D_1_C72": //月分の　金
                        // The result is true when the option is 1 or any of C15, C25, C35, C45,
                        // C55 and C65 is non-zero; all six at zero with the option not 1 gives
                        // false.
                        if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SyotokuzeiCyo == 1 ||
                            (decimal)base.DataRows[0][recno_]["C15"] != decimal.Zero ||   //請求金額の項目が何かしら値があれば印刷
                            (decimal)base.DataRows[0][recno_]["C25"] != decimal.Zero ||   //請求金額の項目が何かしら値があれば印刷
                            (decimal)base.DataRows[0][recno_]["C35"] != decimal.Zero ||   //請求金額の項目が何かしら値があれば印刷
                            (decimal)base.DataRows[0][recno_]["C45"] != decimal.Zero ||   //請求金額の項目が何かしら値があれば印刷
                            (decimal)base.DataRows[0][recno_]["C55"] != decimal.Zero ||   //請求金額の項目が何かしら値があれば印刷
                            (decimal)base.DataRows[0][recno_]["C65"] != decimal.Zero)     //請求金額の項目が何かしら値があれば印刷
                            return true;
                        else break;
                    #endregion (7)所得税及び復興特別所得税

                    #region (8)公庫使用欄
                    case "NIPPAN_D_1_C86":    //収入金額（自動計算項目）
                        // Unlike the decimal tests above, C85 is cast to string and compared with
                        // the empty string, so any non-empty text gives true.
                        if ((string)base.DataRows[0][recno_]["C85"] != string.Empty)
                            return true;
                        else break;
                    #endregion (8)公庫使用欄
                }
                return false;
            }
        }
        #endregion 日本政策金融公庫

    }

}
