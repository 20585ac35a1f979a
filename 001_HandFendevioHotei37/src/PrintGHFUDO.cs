/*
 * Builds the field-by-field adjustments for one print form before its records are drawn. The outer
 * class only registers a single nested drawing class with the base printing class. That nested
 * class subscribes two handlers to base-class delegates in its constructor: JyokenPrint, which
 * rewrites text, visibility, position and font per field name, and Zero, which decides per field
 * from a paired field's value. It also overrides one base hook so identification numbers are
 * masked by a shared utility. Values are read through the DataManager passed in (dm_) and through
 * the inherited DataManager property.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System;
using System.Drawing;
namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Adds no drawing logic of its own; everything field-specific lives in the nested DrawGHFUDO
    /// class added by the constructor.
    /// </summary>
    class PrintGHFUDO : PrintClass
    {
        //--------------------------------------
        //publicメソッド
        //--------------------------------------

        //コンストラクタ
        public PrintGHFUDO(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            //DrawClassを生成
            drawClasses.Add(new DrawGHFUDO(id_, "HoteiPrn37.dll", dm_));
        }

        #region -----DrawGHFUDOクラス-----
        /// <summary>
        /// Per-field rules for this form, wired to the base class through delegates rather than
        /// overrides, apart from the identification-number hook at the end.
        /// </summary>
        class DrawGHFUDO : COMMONGOKEIH
        {
            public DrawGHFUDO(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Both handlers must be attached here, before the base class can raise either
                // delegate; a handler added later would miss any records processed earlier.
                this.onJyokenZero += new JyokenZero(Zero);
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }
            //印刷条件個別設定
            void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Starts empty, so a field value matching none of the cases below writes an empty
                // string into Text[0] instead of leaving the original text in place.
                string kanagaki = string.Empty;

                //個別判定要素でIsPrintやIsPListへの個別設定ができます
                if (outrec_.Jyoken.個別判定要素 == "DrawClass初期設定")
                {
                    // Runs only when the record carries this marker; the display flags read
                    // further down (IsDaihyoushaPrint, isZeirishiPrint and the others) are not
                    // defined in this file.
                    Hantei();
                }

                //項目でIsPrintやIsPListへの設定もできます
                switch (outrec_.FieldName.ToString())
                {
                    #region -GHFUDO_T_1_1_4-
                    // The four field names share one rule and differ only in their group number
                    // (1, 11, 21, 31), so adding a group means adding its name to each matching
                    // case list.
                    case "GHFUDO_T_1_1_4":
                    case "GHFUDO_T_11_1_4":
                    case "GHFUDO_T_21_1_4":
                    case "GHFUDO_T_31_1_4":

                        // Matches the stored string exactly, including the full-width space inside
                        // each word; a value typed with an ordinary space or without a space falls
                        // through and prints empty.
                        switch (dm_[outrec_.FieldName.ToString()].S)
                        {
                            case "新　規":
                                kanagaki = "１";
                                break;
                            case "追　加":
                                kanagaki = "２";
                                break;
                            case "訂　正":
                                kanagaki = "３";
                                break;
                            case "無　効":
                                kanagaki = "４";
                                break;
                        }
                        outrec_.Text[0] = kanagaki;
                        break;
                    #endregion

                    #region -GHFUDO_T_1_1_5
                    case "GHFUDO_T_1_1_5":
                    case "GHFUDO_T_11_1_5":
                    case "GHFUDO_T_21_1_5":
                    case "GHFUDO_T_31_1_5":
                        // Both half-width and full-width spellings are accepted for the media
                        // names, so "CD" and "ＣＤ" both yield "１７"; any other value, including an
                        // empty one, prints empty.
                        switch (dm_[outrec_.FieldName.ToString()].S)
                        {
                            case "電子":
                                kanagaki = "１４";
                                break;
                            case "FD":
                            case "ＦＤ":
                                kanagaki = "１５";
                                break;
                            case "MO":
                            case "ＭＯ":
                                kanagaki = "１６";
                                break;
                            case "CD":
                            case "ＣＤ":
                                kanagaki = "１７";
                                break;
                            case "DVD":
                            case "ＤＶＤ":
                                kanagaki = "１８";
                                break;
                            case "書面":
                                kanagaki = "３０";
                                break;
                            case "他":
                                kanagaki = "９９";
                                break;
                        }
                        outrec_.Text[0] = kanagaki;
                        break;
                    #endregion

                    #region -GHFUDO_T_1_1_6-
                    case "GHFUDO_T_1_1_6":
                    case "GHFUDO_T_11_1_6":
                    case "GHFUDO_T_21_1_6":
                    case "GHFUDO_T_31_1_6":
                        // Reads the field as an integer, so a value of 0 prints "有" and every
                        // non-zero value prints "無".
                        outrec_.Text[0] = (dm_[outrec_.FieldName.ToString()].I == 0) ? "有" : "無";

                        break;
                    #endregion

                    #region ちょっと特殊なフィールド
                    case "X_ZEIRISHINumber":
                        // The current text is passed through the shared utility with the fixed
                        // arguments 6 and true, and the result replaces it.
                        outrec_.Text[0] = HoteiUtility.ZeimushoNumber(outrec_.Text[0], 6, true);

                        break;

                    case "X_DAIHYONM":
                        // Visibility of the representative name and of its reading each follow
                        // their own flag; the text itself is not changed.
                        outrec_.IsPrint = IsDaihyoushaPrint;
                        break;

                    case "X_DAIHYONMKN":
                        outrec_.IsPrint = IsDaihyoushaKanaPrint;
                        break;

                    case "X_ZEIRISHIJIMUSYONM":
                        outrec_.IsPrint = isZeirishiJimushoPrint;
                        break;

                    case "X_ZEIRISHIKATAGAKI":
                        outrec_.IsPrint = isZeirishiPrint;
                        // Two inputs decide the layout: whether the office line is shown and
                        // whether X_ZEIRISHITYOKUSETUZYUNIN is empty. When the office line is
                        // shown and that field is filled, the record is left as laid out.
                        if (isZeirishiJimushoPrint)//事務所ありの時
                        {
                            if (DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
                            {//直接署名しない
                                // Moves only the left edge to 213 and keeps Y, width and height.
                                // The two-argument Font constructor uses a regular style and point
                                // units, so any bold or other style of the original font is not
                                // carried over.
                                outrec_.Range = new RectangleF(213.0F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
                            }
                        }
                        else//事務所なしの時
                        {
                            if (DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
                            {//直接署名しない
                                // Without the office line every branch raises the record by 2
                                // units. Here, with no direct-assignment text, it is also moved to
                                // X 213 at size 2.8, matching the office case apart from the
                                // vertical shift.
                                outrec_.Range = new RectangleF(213.0F, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
                            }
                            else
                            {
                                // Keeps the horizontal position and font and applies only the
                                // 2-unit upward shift.
                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                            }
                        }
                        break;

                    case "X_ZEIRISHINM":
                        outrec_.IsPrint = isZeirishiPrint;
                        // The name's position depends first on X_ZEIRISHIKATAGAKI and only then on
                        // X_ZEIRISHITYOKUSETUZYUNIN. An empty title wins and puts the name at X
                        // 213. A title with an empty direct-assignment field puts it at X 230, and
                        // both filled leaves X unchanged.
                        if (isZeirishiJimushoPrint)//事務所ありの時
                        {
                            if (DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {//署名しない
                                outrec_.Range = new RectangleF(213.0F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
                            }
                            else if (DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
                            {//直接署名しない
                                // Reached only when the title is filled, so the name shifts right
                                // to 230 to leave room for it, at size 3.5.
                                outrec_.Range = new RectangleF(230.0F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
                            }
                        }
                        else//事務所なしの時
                        {
                            // Same three-way choice as the office case, but each branch also
                            // raises the record by 2 units.
                            if (DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {//署名しない
                                outrec_.Range = new RectangleF(213.0F, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
                            }
                            else if (DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == string.Empty)
                            {//直接署名しない
                                outrec_.Range = new RectangleF(230.0F, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 3.5F);
                            }
                            else
                            {
                                // Both title and direct-assignment text are present, so only the
                                // 2-unit upward shift is applied.
                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                            }
                        }
                        break;

                    case "X_ZEIRISHITYOKUSETUZYUNIN":
                        outrec_.IsPrint = isZeirishiPrint;
                        if (isZeirishiJimushoPrint)//事務所ありの時
                        {
                            // Only an empty X_ZEIRISHIKATAGAKI moves this field, to X 245.5 at
                            // size 2.8; with a title present and the office line shown, the record
                            // is left untouched.
                            if (DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {//署名しない
                                outrec_.Range = new RectangleF(245.5F, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
                            }
                        }
                        else//事務所なしの時
                        {
                            if (DataManager["X_ZEIRISHIKATAGAKI"].S == string.Empty)
                            {//署名しない
                                outrec_.Range = new RectangleF(245.5F, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                                outrec_.Font = new Font(outrec_.Font.FontFamily, 2.8F);
                            }
                            else
                            {
                                // Title present and no office line: only the 2-unit upward shift
                                // is applied.
                                outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 2, outrec_.Range.Width, outrec_.Range.Height);
                            }
                        }

                        break;

                    case "X_ZEIRISHITELtel1":
                    case "X_ZEIRISHITELtel2":
                    case "X_ZEIRISHITELtel3":
                        // All three parts of the phone number share one flag, so they are shown or
                        // hidden together.
                        outrec_.IsPrint = isZeirishiTelPrint;
                        break;

                    case "X_TYOSYUGIMUSYAADR":
                        // The size is measured in bytes, not characters, by the shared utility, so
                        // mixed full-width and half-width text is bucketed by its byte total.
                        int moziretsubaitosu = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        // Addresses up to 48 bytes print at 3 with a stretch of 1. For example, 40
                        // bytes lands here, 60 bytes lands in the next branch, and anything over
                        // 64 bytes keeps the font and stretch it already had.
                        if (moziretsubaitosu <= 48)
                        {
                            // Unlike the two-argument Font calls above, this constructor copies
                            // style, unit, GDI character set and vertical flag from the existing
                            // font, so only the size changes.
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3F, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1;
                        }
                        else if (moziretsubaitosu <= 64)
                        {
                            // 49 to 64 bytes drops the size to 2.2 with a stretch of 1.36; 2.2 ×
                            // 1.36 ≈ 2.99, close to the 3 used for shorter text.
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.2F, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.36F;
                        }

                        break;

                    case "X_NENBUN":
                        // Only an integer value of exactly 1 is replaced; every other value keeps
                        // whatever text the record already holds and its original layout.
                        if (dm_["X_NENBUN"].I == 1)
                        {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 4.8F, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            // The larger 4.8 font is paired with a 5.3-unit upward move and near
                            // line alignment, so a maintainer changing the size should revisit
                            // both of these.
                            outrec_.Range = new RectangleF(outrec_.Range.X, outrec_.Range.Y - 5.3F, outrec_.Range.Width, outrec_.Range.Height);
                            outrec_.Position.LineAlignment = StringAlignment.Near;
                        }
                        break;
                    #endregion
                }
            }
            /// <summary>
            /// 値が0の時の判定
            /// </summary>
            bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Returns true only for the listed fields, and only when the partner field has a
                // non-zero C value. The partner has the same group number (2, 12, 22, 32), the
                // middle index one lower (3→2, 6→5) and the same last index (1, 2 or 4). Every
                // other field name returns false.
                switch (fieldname_.ToString())
                {
                    // Example: for "GHFUDO_T_2_3_1", a C value of 5 in "GHFUDO_T_2_2_1" returns
                    // true; a C value of 0 there breaks out and reaches the final false.
                    case "GHFUDO_T_2_3_1":
                        if (dm_["GHFUDO_T_2_2_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_2_3_2":
                        if (dm_["GHFUDO_T_2_2_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_2_3_4":
                        if (dm_["GHFUDO_T_2_2_4"].C != 0)
                            return true;
                        break;

                    case "GHFUDO_T_2_6_1":
                        if (dm_["GHFUDO_T_2_5_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_2_6_2":
                        if (dm_["GHFUDO_T_2_5_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_2_6_4":
                        if (dm_["GHFUDO_T_2_5_4"].C != 0)
                            return true;
                        break;

                    case "GHFUDO_T_12_3_1":
                        if (dm_["GHFUDO_T_12_2_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_12_3_2":
                        if (dm_["GHFUDO_T_12_2_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_12_3_4":
                        if (dm_["GHFUDO_T_12_2_4"].C != 0)
                            return true;
                        break;

                    case "GHFUDO_T_12_6_1":
                        if (dm_["GHFUDO_T_12_5_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_12_6_2":
                        if (dm_["GHFUDO_T_12_5_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_12_6_4":
                        if (dm_["GHFUDO_T_12_5_4"].C != 0)
                            return true;
                        break;

                    case "GHFUDO_T_22_3_1":
                        if (dm_["GHFUDO_T_22_2_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_22_3_2":
                        if (dm_["GHFUDO_T_22_2_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_22_3_4":
                        if (dm_["GHFUDO_T_22_2_4"].C != 0)
                            return true;
                        break;

                    case "GHFUDO_T_22_6_1":
                        if (dm_["GHFUDO_T_22_5_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_22_6_2":
                        if (dm_["GHFUDO_T_22_5_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_22_6_4":
                        if (dm_["GHFUDO_T_22_5_4"].C != 0)
                            return true;
                        break;

                    case "GHFUDO_T_32_3_1":
                        if (dm_["GHFUDO_T_32_2_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_32_3_2":
                        if (dm_["GHFUDO_T_32_2_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_32_3_4":
                        if (dm_["GHFUDO_T_32_2_4"].C != 0)
                            return true;
                        break;

                    case "GHFUDO_T_32_6_1":
                        if (dm_["GHFUDO_T_32_5_1"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_32_6_2":
                        if (dm_["GHFUDO_T_32_5_2"].C != 0)
                            return true;
                        break;
                    case "GHFUDO_T_32_6_4":
                        if (dm_["GHFUDO_T_32_5_4"].C != 0)
                            return true;
                        break;
                }
                // Reached by all unlisted fields and by listed fields whose partner's C value is
                // 0.
                return false;
            }

            #region マイナンバー関連

            // マイナンバー関連
            //印刷・テキスト出力条件個別処理
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Handing the whole record by reference lets the utility change its output
                // directly; the last argument is the integer value of the field named by
                // HoteiUtility.PRINT12, read through the inherited DataManager property.
                HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);
            }


            #endregion

        }
        #endregion
    }
}
