/*
 * Prints a single form from a data manager; this class computes no row list or page count, and its
 * only customising step is a per-field callback. For each flag field, a value of 1 becomes the
 * negative wording and any other value the positive one. The two address fields shrink according
 * to their byte length.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 資格確認回答書
    /// </summary>
    internal class PrintKKIHON : PrintClass
    {
        public PrintKKIHON(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Unlike the list reports, this drawer receives the data manager rather than a data
            // set, and no TargetFlags is set.
            drawClasses.Add(new PrintKKIHON.DrawKKIHON(id_, "HoteiPrn37.dll", dm_));
        }
        private class DrawKKIHON : DrawClass
        {
            public DrawKKIHON(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                int len;
                switch (outrec_.FieldName.ToString())
                {
                    // Each flag case compares the text with 1 only, so an empty or any other value
                    // prints the affirmative label, such as 使用する.
                    case "KKIHON_T_1_1_4":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "使用しない" : "使用する";
                        break;
                    case "KKIHON_T_1_1_5":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "行わない" : "行う";
                        break;
                    // These two fields share the same 無/有 mapping by falling through to one case.
                    case "KKIHON_T_1_1_6":
                    case "KKIHON_T_1_1_18":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "無" : "有";
                        break;
                    case "KKIHON_T_1_1_7":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "訂正分" : "新規分";
                        break;
                    case "KKIHON_T_1_1_8":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "利用しない" : "利用する";
                        break;
                    case "KKIHON_T_1_1_19":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "使用しない" : "使用する";
                        break;
                    case "KKIHON_T_1_1_20":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "作成しない" : "作成する";
                        break;
                    case "KKIHON_T_1_1_21":
                        outrec_.Text[0] = (outrec_.Text[0] == "1") ? "行わない" : "行う";
                        break;


                    case "X_TYOSYUGIMUSYAADR":
                    case "X_TYOSYUGIMUSYAADRKN":
                        // Up to 48 bytes uses a 3.8 font, and 49 to 64 bytes a 3.35 font, both at
                        // stretch 1.0. Longer text keeps the layout's font.
                        len = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (len <= 48)
                        {
                            // The new Font copies style, unit, GDI charset and the vertical flag,
                            // so only the size changes.
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }
                        else if (len <= 64)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.35f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0f;
                        }

                        break;
                }
            }
        }
    }
}
