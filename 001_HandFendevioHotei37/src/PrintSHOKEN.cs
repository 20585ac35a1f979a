/*
 * Builds the insurance-premium deduction declaration pages, one DrawSHOKEN per selected employee,
 * each holding exactly one page. SetSelectedItems maps the check flags onto KSYAIN1 rows ordered
 * by VIEWIDX and adds the employees either in that order or grouped by affiliation (C12). Each
 * DrawSHOKEN loads its employee row and the two related row sets keyed by the employee's C1. While
 * drawing, JyokenPrint decides per field whether to print, based on the print options. The My
 * Number field is masked through HoteiUtility.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 給与所得者の保険料控除申告書（SHOKEN）。社員1人に1枚。
    /// DataRows: [0] KSYAIN1（社員）、[1] KOBETU3（保険料控除）、[2] KOBETU1（年調個別）。KOBETU3/KOBETU1 の VIEWIDX は社員の C1。
    /// </summary>
    class PrintSHOKEN : PrintClass
    {
        /// <summary>true なら選ばれた社員を所属（C12）ごとにまとめる</summary>
        private bool isSortSyozoku;

        public PrintSHOKEN(string id_, DataManager dm_, bool isSortSyozoku_)
            : base(id_, dm_)
        {
            isSortSyozoku = isSortSyozoku_;
        }

        public override void SetSelectedItems(int item_)
        {
            AddDraw(item_);
        }

        public override void SetSelectedItems(bool[] items_)
        {
            // Sorting by VIEWIDX makes items_[i] refer to the i-th employee in display order;
            // flags past the last row are ignored.
            DataRow[] ksyain1Rows = DataManager.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");
            List<DataRow> selected = new List<DataRow>();
            for (int i = 0; i < items_.Length && i < ksyain1Rows.Length; i++)
            {
                if (items_[i])
                {
                    selected.Add(ksyain1Rows[i]);
                }
            }

            if (isSortSyozoku)
            {
                // 所属の一覧の順（先頭の2行は見出し）、所属のない社員は最後
                string[,] lstSyozoku = ListManager.GetList(DataManager, "KSYAIN_D_1_C12", "");
                // Starts at 2 to skip the two header rows; for each affiliation in list order,
                // every selected employee with that C12 is added, so the groups follow the list
                // and not the display order.
                for (int i = 2, cntI = lstSyozoku.GetLength(0); i < cntI; i++)
                {
                    foreach (DataRow row in selected)
                    {
                        if (row["C12"].ToString() == lstSyozoku[i, 0])
                        {
                            AddDraw((int)row["VIEWIDX"]);
                        }
                    }
                }
                // Employees with an empty C12 come last; an employee whose non-empty C12 matches
                // no list entry is added by neither loop.
                foreach (DataRow row in selected)
                {
                    if (row["C12"].ToString() == "")
                    {
                        AddDraw((int)row["VIEWIDX"]);
                    }
                }
                return;
            }

            foreach (DataRow row in selected)
            {
                AddDraw((int)row["VIEWIDX"]);
            }
        }

        private void AddDraw(int viewIdx_)
        {
            // One DrawClass is made per employee, so every employee starts on a page of their own.
            DrawSHOKEN shoken = new DrawSHOKEN(ID, "HoteiPrn37.dll", DataManager);
            shoken.SetViewIndex(viewIdx_);
            drawClasses.Add(shoken);
        }

        class DrawSHOKEN : DrawClass
        {
            public override System.Drawing.Printing.PrintAction PrintAction
            {
                get
                {
                    return this.printAction;
                }

                set
                {
                    this.printAction = value;
                    // Setting the print action also sets the document name written to the log.
                    this.DocumentNameForLog = "給与所得者の保険料控除申告書";
                }
            }

            public DrawSHOKEN(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // JyokenPrint runs for each draw record so that the print options can change it
                // before it is drawn.
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            }

            public void SetViewIndex(int value_)
            {
                this.DataRows = new DataRow[3][];
                this.DataRows[0] = this.DataManager.T.Tables["KSYAIN1"].Select("VIEWIDX = " + value_.ToString());
                // KOBETU3 and KOBETU1 are looked up by the employee's C1 and not by the view
                // index; for example, VIEWIDX 5 with C1 12 selects rows where VIEWIDX = 12. With
                // no employee row, the view index itself is used.
                string key = this.DataRows[0].Length > 0 ? this.DataRows[0][0]["C1"].ToString() : value_.ToString();
                this.DataRows[1] = this.DataManager.T.Tables["KOBETU3"].Select("VIEWIDX = " + key);
                this.DataRows[2] = this.DataManager.T.Tables["KOBETU1"].Select("VIEWIDX = " + key);
                // Each employee's declaration is a single page.
                this.MaxPageNo = 1;
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // The options are read again on every call, so a change to the settings applies to
                // the next record drawn.
                PrintOption option = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption;
                switch (outrec_.FieldName.ToString())
                {
                    case "KSYAIN_D_1_C14":
                        // 保険料控除申告書は標準の申告書なので、「印刷しない」のときだけ印字しない
                        if (option.Anatanoshimei == (int)PrintOptions.Anatanoshimei.Unprint)
                        {
                            // Only the "do not print" option clears IsPrint; any other value
                            // leaves the record's own setting as it is.
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "PRINT_OUIN":
                        // The seal mark is printed only when the option is exactly Print.
                        outrec_.IsPrint = option.Ouin == (int)PrintOptions.Ouin.Print;
                        break;
                    case "PRINT_NEN":
                        // Fills the year from the integer value of X_NENBUN.
                        outrec_.Text[0] = dm_["X_NENBUN"].I.ToString();
                        break;
                }
            }

            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Masking depends on the integer value of the PRINT13 setting.
                HoteiUtility.MaskMynumberPRINT(this.ID, ref outrec_, this.DataManager[HoteiUtility.PRINT13].I);
            }
        }
    }
}
