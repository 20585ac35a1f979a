/*
 * Prints the KSITYO1 table from the data manager's T data set, sorted by VIEWIDX, with the layout
 * ID chosen from KKIHON_T_1_1_8. The chosen ID decides how many rows fit on a page. The field
 * callback blanks 固定 fields past the data, numbers the rows and writes the page number.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 毎月更正分の決定について
    /// </summary>
    internal class PrintSTYORN : PrintClass
    {
        public PrintSTYORN(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // 所定疾病要否　0:不要 1:必要
            this.drawClasses.Add(new DrawSTYORN((dm_["KKIHON_T_1_1_8"].I == 0) ? id_ + "_1" : id_, "HoteiPrn37.dll", dm_));
        }
        private class DrawSTYORN : DrawClass
        {
            private int RowsCount;

            #region DrawSTYORN コンストラクタ
            public DrawSTYORN(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // 明細数
                int meisaiCount = (id_ == "STYORN") ? 20 : 15;
                // データ行数
                RowsCount = dm_.T.Tables["KSITYO1"].Rows.Count;

                // ページ数計算
                if (null != dm_ && RowsCount > 0)
                {
                    // Ceiling division: 16 rows at 15 per page give (16 + 14) / 15 = 2 pages.
                    this.MaxPageNo = (RowsCount + (meisaiCount - 1)) / meisaiCount;
                }
                // 行セット
                this.DataRows = new DataRow[(int)DrawingClass.Count][];
                this.DataRows[(int)DrawingClass.Main] = dm_.T.Tables["KSITYO1"].Select(string.Empty, "VIEWIDX");


                onJudgeJyoken += new judgeJyoken(JyokenPrint);
            } 
            #endregion

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                if (outrec_.Jyoken.個別判定要素 == "固定")
                {
                    // Once recno_ is at or past the last row, fixed-text fields are cleared so
                    // those slots print blank.
                    if (this.DataRows[0].Length <= recno_)
                    {
                        outrec_.Text[0] = "";
                    }
                }
                switch (outrec_.FieldName.ToString())
                {
                    case "X_NENBUN":
                        // A year value of 1 prints as 元; other values pass through unchanged.
                        if (outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;
                    case "PRINT_No":
                        // Rows past the data get no number and are hidden.
                        if (recno_ < RowsCount)
                        {
                            outrec_.Text[0] = (recno_ + 1).ToString();
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "PRINT_PageNo":
                        outrec_.Text[0] = CurPageNo.ToString();
                        break;
                }
            }
        }
    }
}
