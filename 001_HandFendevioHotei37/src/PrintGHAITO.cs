/*
 * Builds the print job for one form: the outer class registers a single nested drawing object, and
 * that object subscribes two handlers to delegates inherited from its base. JyokenPrint rewrites
 * each output record by field name. It turns stored values into printed codes, sets visibility
 * from inherited flags, and shifts the position, font size and stretch of the tax-accountant and
 * address blocks. Zero answers, for a fixed set of amount fields, whether their paired source
 * field is non-zero. The repeating blocks 1, 11, 21 and 31 (and 2, 12, 22 and 32) get identical
 * treatment, so a change to one block usually needs the same change in the other three.
 */
using System;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;


namespace Hand.Fendevio.Hotei37
{
    #region 交付決定額
    /// <summary>
    /// 交付決定額クラス
    /// </summary>
    class PrintGHAITO : PrintClass
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id_"></param>
        /// <param name="dm_"></param>
        public PrintGHAITO(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Exactly one drawing object is registered, and it shares this job's id and data
            // manager, so every record of this form goes through the handlers defined below.
            drawClasses.Add(new DrawGHAITO(id_, "HoteiPrn37.dll", dm_));
        }
        /// <summary>
        /// 交付決定額寄附クラス
        /// </summary>
        private class DrawGHAITO : COMMONGOKEIH
        {

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id_"></param>
            /// <param name="printdll_"></param>
            /// <param name="dm_"></param>
            public DrawGHAITO(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Both handlers are attached in the constructor, so they are in place from the
                // moment the object exists; removing either line drops that field-level adjustment
                // for the whole form.
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
                onJyokenZero += new JyokenZero(Zero);

            }

            /// <summary>
            /// 印刷条件非依存の印刷調整
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // rt starts empty on each call and is only assigned when a stored value matches a
                // case below, so an unrecognised value prints as an empty string rather than as
                // leftover text from another field.
                string rt = string.Empty;
                // Hantei runs only for the record whose condition element carries this marker, and
                // it runs before the field switch below within the same call.
                if (outrec_.Jyoken.個別判定要素 == "DrawClass初期設定")
                {
                    Hantei();
                }

                // Dispatch is on the record's field name; fields not listed keep the text, font
                // and position they arrived with.
                switch (outrec_.FieldName.ToString())
                {
                    case "GHAITO_T_1_1_19":
                    case "GHAITO_T_11_1_19":
                    case "GHAITO_T_21_1_19":
                    case "GHAITO_T_31_1_19":
                        // Zero maps to 有 and any other integer maps to 無; for example, a stored 0
                        // prints 有 and a stored 2 prints 無. The same rule applies to all four
                        // repeated blocks.
                        outrec_.Text[0] = dm_[outrec_.FieldName.ToString()].I == 0 ? "有" : "無";
                        break;
                    case "GHAITO_T_1_1_17":
                    case "GHAITO_T_11_1_17":
                    case "GHAITO_T_21_1_17":
                    case "GHAITO_T_31_1_17":
                        switch (dm_[outrec_.FieldName.ToString()].S)
                        {
                            case "新　規":
                                rt = "１";
                                break;
                            case "追　加":
                                rt = "２";
                                break;
                            case "訂　正":
                                rt = "３";
                                break;
                            case "無　効":
                                rt = "４";
                                break;
                        }
                        outrec_.Text[0] = rt;
                        break;
                    case "GHAITO_T_1_1_18":
                    case "GHAITO_T_11_1_18":
                    case "GHAITO_T_21_1_18":
                    case "GHAITO_T_31_1_18":
                        // Both half-width and full-width spellings are accepted for the Latin
                        // labels; for example, CMT and ＣＭＴ both give １２. 電子, 書面 and 他 have one
                        // spelling each, and anything else prints empty.
                        switch (dm_[outrec_.FieldName.ToString()].S)
                        {
                            case "MT":
                            case "ＭＴ":
                                rt = "１１";
                                break;
                            case "CMT":
                            case "ＣＭＴ":
                                rt = "１２";
                                break;
                            case "電子":
                                rt = "１４";
                                break;
                            case "FD":
                            case "ＦＤ":
                                rt = "１５";
                                break;
                            case "MO":
                            case "ＭＯ":
                                rt = "１６";
                                break;
                            case "CD":
                            case "ＣＤ":
                                rt = "１７";
                                break;
                            case "DVD":
                            case "ＤＶＤ":
                                rt = "１８";
                                break;
                            case "書面":
                                rt = "３０";
                                break;
                            case "他":
                                rt = "９９";
                                break;
                        }
                        outrec_.Text[0] = rt;
                        break;
                    case "X_ZEIRISHINumber":
                        // The current text is passed through HoteiUtility.ZeimushoNumber with 6
                        // and true, and the result replaces it.
                        outrec_.Text[0] = HoteiUtility.ZeimushoNumber(outrec_.Text[0], 6, true);
                        break; ;
                    case "X_DAIHYONM":   //代表者氏名
                        // The representative name and kana lines only change visibility here,
                        // taking the inherited flags as they stand when this call reaches them.
                        outrec_.IsPrint = IsDaihyoushaPrint;
                        break;
                    case "X_DAIHYONMKN":   //代表者氏名（カナ）
                        outrec_.IsPrint = IsDaihyoushaKanaPrint;
                        break;
                    case "X_ZEIRISHIJIMUSYONM": //税理士事務所名称
                        outrec_.IsPrint = isZeirishiJimushoPrint;
                        break;
                    case "X_ZEIRISHIKATAGAKI":  //税理士供通
                        // When the office-name line is hidden, this line moves up 2 units and
                        // shrinks to 2.8 to use the freed space. The two-argument Font constructor
                        // leaves style and unit at its defaults rather than copying them from the
                        // old font, unlike the six-argument form used for X_NENBUN.
                        outrec_.IsPrint = isZeirishiPrint;
                        if (isZeirishiJimushoPrint == false)
                        {
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f);
                        }
                        break;
                    case "X_ZEIRISHINM": //税理士氏名
                        // There are three layouts. With the office line hidden and KATAGAKI empty,
                        // the name moves to X 204, up 2, at 3.5. With the office line hidden and
                        // KATAGAKI present, it moves up 2 and uses 3.5 only when
                        // X_ZEIRISHITYOKUSETUZYUNIN is empty. With the office line shown and
                        // KATAGAKI empty, it moves to X 204 at the same height and font. With the
                        // office line shown and KATAGAKI present, it is left as laid out.
                        outrec_.IsPrint = isZeirishiPrint;
                        if (isZeirishiJimushoPrint == false)
                        {
                            // These checks read base.DataManager rather than the dm_ argument, so
                            // they look at the data manager the drawing object was constructed
                            // with.
                            if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {
                                outrec_.Range = new RectangleF(204, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5f);
                            }
                            else
                            {
                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                                if (base.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
                                    outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5f);
                            }
                        }
                        else
                        {
                            if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {
                                outrec_.Range = new RectangleF(204, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                            }
                        }
                        break;
                    case "X_ZEIRISHITYOKUSETUZYUNIN": //税理士（署名押印）
                        // This mirrors the name layout. With KATAGAKI empty, the field jumps to X
                        // 234 at 2.8 and rises 2 units only when the office line is hidden. With
                        // KATAGAKI present, it only rises 2 units, and only when the office line
                        // is hidden.
                        outrec_.IsPrint = isZeirishiPrint;
                        if (isZeirishiJimushoPrint == false)
                        {
                            if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {
                                outrec_.Range = new RectangleF(234f, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f);
                            }
                            else
                            {
                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                            }
                        }
                        else
                        {
                            if (base.DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {
                                outrec_.Range = new RectangleF(234, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f);
                            }
                        }
                        break;
                    case "X_ZEIRISHITELtel1":
                    case "X_ZEIRISHITELtel2":
                    case "X_ZEIRISHITELtel3":
                        // All three phone segments share one flag, so they are shown or hidden
                        // together.
                        outrec_.IsPrint = isZeirishiTelPrint;
                        break;
                    case "X_OHTOSYANM":   //応答書名
                        // This field is always set to 3.5, whatever its content.
                        outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5f);
                        break;
                    case "X_NENBUN":
                        // Only the value 1 is rewritten: it prints 元 at 4.8, keeping the style,
                        // unit and charset of the layout font, and rises 0.3 units. Any other
                        // value, such as 5, prints as the layout formatted it.
                        if (dm_["X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 4.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height); ;
                        }
                        break;
                    case "GHAITO_T_1_1_21":     //交付初日
                    case "GHAITO_T_11_1_21":    //交付初日
                    case "GHAITO_T_21_1_21":    //交付初日
                    case "GHAITO_T_31_1_21":    //交付初日
                        // The already formatted text, not the raw data value, is converted by
                        // Lambda.Utility.GengoFromShort.
                        outrec_.Text[0] = Lambda.Utility.GengoFromShort(outrec_.Text[0]);
                        break;
                    case "X_TYOSYUGIMUSYAADR": //都道府県＋市町村
                        {
                            // Size bands follow the byte count from
                            // HoteiUtility.GetStringByteSize. Up to 48 bytes gives 2.8 with
                            // stretch 1.10, and 49 to 64 gives 2.1 with stretch 1.42; for example,
                            // 56 bytes falls in the second band. Over 64 keeps the layout's font
                            // and stretch.
                            int byte_size = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (byte_size <= 48)
                            {
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.10f;
                            }
                            else if (byte_size <= 64)
                            {
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.1f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.42f;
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
                // A listed field returns true when its paired source field's C value is non-zero.
                // All other cases fall through to false, including every unlisted field. The pairs
                // follow one pattern: row 4 reads row 3 and row 8 reads row 7, with columns 1, 2,
                // 3 and 4 reading columns 1, 3, 4 and 6. For example, GHAITO_T_2_8_3 checks
                // GHAITO_T_2_7_4.
                switch (fieldname_.ToString()) //ゼロのとき印刷しない潰れフィールド
                {
                    case "GHAITO_T_2_4_1":
                        if (dm_["GHAITO_T_2_3_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_2_4_2":
                        if (dm_["GHAITO_T_2_3_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_2_4_3":
                        if (dm_["GHAITO_T_2_3_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_2_4_4":
                        if (dm_["GHAITO_T_2_3_6"].C != 0) return true;
                        else break;
                    case "GHAITO_T_2_8_1":
                        if (dm_["GHAITO_T_2_7_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_2_8_2":
                        if (dm_["GHAITO_T_2_7_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_2_8_3":
                        if (dm_["GHAITO_T_2_7_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_2_8_4":
                        if (dm_["GHAITO_T_2_7_6"].C != 0) return true;
                        else break;

                    // Blocks 12, 22 and 32 repeat the block-2 pairing exactly, with only the
                    // leading number changed; for example, GHAITO_T_12_8_3 checks GHAITO_T_12_7_4.
                    case "GHAITO_T_12_4_1":
                        if (dm_["GHAITO_T_12_3_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_12_4_2":
                        if (dm_["GHAITO_T_12_3_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_12_4_3":
                        if (dm_["GHAITO_T_12_3_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_12_4_4":
                        if (dm_["GHAITO_T_12_3_6"].C != 0) return true;
                        else break;
                    case "GHAITO_T_12_8_1":
                        if (dm_["GHAITO_T_12_7_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_12_8_2":
                        if (dm_["GHAITO_T_12_7_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_12_8_3":
                        if (dm_["GHAITO_T_12_7_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_12_8_4":
                        if (dm_["GHAITO_T_12_7_6"].C != 0) return true;
                        else break;

                    case "GHAITO_T_22_4_1":
                        if (dm_["GHAITO_T_22_3_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_22_4_2":
                        if (dm_["GHAITO_T_22_3_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_22_4_3":
                        if (dm_["GHAITO_T_22_3_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_22_4_4":
                        if (dm_["GHAITO_T_22_3_6"].C != 0) return true;
                        else break;
                    case "GHAITO_T_22_8_1":
                        if (dm_["GHAITO_T_22_7_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_22_8_2":
                        if (dm_["GHAITO_T_22_7_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_22_8_3":
                        if (dm_["GHAITO_T_22_7_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_22_8_4":
                        if (dm_["GHAITO_T_22_7_6"].C != 0) return true;
                        else break;

                    case "GHAITO_T_32_4_1":
                        if (dm_["GHAITO_T_32_3_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_32_4_2":
                        if (dm_["GHAITO_T_32_3_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_32_4_3":
                        if (dm_["GHAITO_T_32_3_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_32_4_4":
                        if (dm_["GHAITO_T_32_3_6"].C != 0) return true;
                        else break;
                    case "GHAITO_T_32_8_1":
                        if (dm_["GHAITO_T_32_7_1"].C != 0) return true;
                        else break;
                    case "GHAITO_T_32_8_2":
                        if (dm_["GHAITO_T_32_7_3"].C != 0) return true;
                        else break;
                    case "GHAITO_T_32_8_3":
                        if (dm_["GHAITO_T_32_7_4"].C != 0) return true;
                        else break;
                    case "GHAITO_T_32_8_4":
                        if (dm_["GHAITO_T_32_7_6"].C != 0) return true;
                        else break;
                }
                // This is reached by breaking out of the switch, so both a listed field whose
                // source is zero and any unlisted field give false.
                return false;
            }

            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Masking is handed to HoteiUtility.MaskMynumberPRINT with this form's ID, the
                // record by reference, and the integer stored under HoteiUtility.PRINT12.
                HoteiUtility.MaskMynumberPRINT(base.ID, ref outrec_, base.DataManager[HoteiUtility.PRINT12].I);
            }

        }
    }
    #endregion 交付決定額
}
