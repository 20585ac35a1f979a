/*
 * Controls field visibility and formatting for the NHAITO form through two callbacks registered
 * with the base drawing class. JyokenPrint hides cut lines, and hides the postcode hyphen when
 * both postcode parts are empty. It then rewrites text for a few named fields: narrowing the
 * management number, shrinking long addresses and prefixing an amount with a backslash. Zero
 * reports, per amount field, whether a related source amount is nonzero.
 */
namespace Hand.Fendevio.Hotei37
{
    using System;
    using System.Drawing;
    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Hand.Fendevio.Shared;
    using Microsoft.VisualBasic;

    class PrintNHAITO : PrintClass
    {
        private int _page = 0;

        public int Page
        {
            get { return _page; }
            set { _page = value; }
        }

        public PrintNHAITO(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            this.drawClasses.Add(new DrawNHAITO(id_, "HoteiPrn37.dll", dm_));
        }

        class DrawNHAITO : DrawClass
        {
            public DrawNHAITO(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
                this.onJyokenZero += new JyokenZero(Zero);
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // The cut line is never printed on this form.
                if (outrec_.Jyoken.個別判定要素 == "切り取り線")
                {
                    outrec_.IsPrint = false;
                }

                // Drops the hyphen between the two postcode parts when both are empty.
                if (outrec_.Jyoken.個別判定要素 == "ハイフン"
                    && dm_["X_TYOSYUGIMUSYAzip1"].S == ""
                    && dm_["X_TYOSYUGIMUSYAzip2"].S == "")
                {
                    outrec_.IsPrint = false;
                }

                // The condition-element checks above still apply to entries with no field name;
                // only the field switch is skipped for them.
                if (string.IsNullOrEmpty(outrec_.FieldName.ToString()) == true)
                {
                    return;
                }

                int mojisuu;
                switch (outrec_.FieldName.ToString())
                {
                    case "X_SEIRIBANGO":
                    // Each full-width space is first replaced by two half-width spaces, so it
                    // still fills two columns after StrConv narrows the rest. The result is padded
                    // on the right to the fixed width.
                    case "NHAITO_T_8_1_1":
                        //管理番号の出力
                        //全角スペースを半角２文字に変換する
                        outrec_.Text[0] = Strings.StrConv(
                            dm_[outrec_.FieldName.ToString()].S.Replace("　", "  "),
                            VbStrConv.Narrow, 0).PadRight(outrec_.OutFormat.固定桁数);
                        break;
                    case "NHAITO_T_3_1_1":
                        //各項目納付書のNO.を出力する
                        if (!string.IsNullOrEmpty(dm_["NHAITO_T_3_1_1"].S))
                        {
                            // Only the first character of the stored value is printed; an empty
                            // value leaves the text as it was.
                            outrec_.Text[0] = dm_["NHAITO_T_3_1_1"].S.Substring(0, 1);
                        }
                        break;

                    case "X_TYOSYUGIMUSYAADR":
                        // Up to 48 bytes uses 3.4-point text at normal stretch, and 49 to 64 bytes
                        // uses 2.55-point text with stretch 1.33. Longer addresses keep the
                        // current font, e.g. 56 bytes takes the middle branch.
                        mojisuu = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (mojisuu <= 48)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 3.4F,
                                               outrec_.Font.Style, outrec_.Font.Unit,
                                               outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0F;
                        }
                        else if (mojisuu <= 64)
                        {
                            outrec_.Font = new Font(outrec_.Font.FontFamily, 2.55F,
                                               outrec_.Font.Style, outrec_.Font.Unit,
                                               outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.33F;
                        }
                        break;

                    case "NHAITO_T_3_8_2":
                        //０の場合は\0を表示する
                        if (dm_["NHAITO_T_3_8_2"].C == 0)
                        {
                            // A zero amount prints as backslash and 0, right-aligned to the fixed
                            // width.
                            outrec_.Text[0] = "\\0".PadLeft(outrec_.OutFormat.固定桁数);
                        }
                        else
                        {
                            // Leading padding is trimmed before the backslash is added, e.g. "
                            // 1,000" becomes "\1,000", and is then re-padded on the left.
                            outrec_.Text[0] = "\\" + outrec_.Text[0].TrimStart();
                            outrec_.Text[0] = outrec_.Text[0].PadLeft(outrec_.OutFormat.固定桁数);
                        }
                        break;
                }
                return;
            }

            /// <summary>
            /// Returns true for each income amount field when its matching base value is nonzero.
            /// The total and payable fields are true when any of the four source amounts is
            /// nonzero; all other fields give false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    case "NHAITO_T_3_3_2":      //10.7％対象所得
                        return (dm_["NHAITO_T_3_3_1"].C != 0);
                    case "NHAITO_T_3_4_2":      //21.014％課税対象所得
                        return (dm_["NHAITO_T_3_4_1"].C != 0);
                    case "NHAITO_T_3_6_2":      //源泉所得税額　合計金額
                    case "NHAITO_T_3_8_2":
                        if ((dm_["NHAITO_T_3_2_1"].C != 0)      //100％所得
                            || (dm_["NHAITO_T_3_3_1"].C != 0)   //10.7％所得
                            || (dm_["NHAITO_T_3_4_1"].C != 0)   //21.014％所得
                            || (dm_["NHAITO_T_3_5_1"].C != 0)
                            )
                        {   //非課税所得
                            return (true);
                        }
                        return (false);
                }
                return (false);
            }


        }
    }
}
