/*
 * Prints every row of one data set table as a list at twenty rows per page, with the header
 * suppressed and a centred current/total page footer. Its field callback only replaces the INDEX
 * field with a one-based row number.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// プリンタリスト印刷
    /// </summary>
    internal class PrintLOGLST : PrintClass
    {
        public DataSet datasetManager;
        public PrintLOGLST(string id_, DataSet ds_)
            : base(id_, ds_)
        {
            this.drawClasses.Add(new PrintLOGLST.DrawLOGLST(id_, "HoteiPrn37.dll", ds_));
            ((DrawClass)this.drawClasses[(int)DrawingClass.Main]).TargetFlags = 1;
        }
        private class DrawLOGLST : DrawClass
        {
            public DrawLOGLST(string id_, string printdll_, DataSet ds_)
                : base(id_, printdll_, ds_)
            {
                // 明細数
                int pageMax = 20;
                // データ行数
                int RowsCount = ds_.Tables[id_].Rows.Count;

                // ページ数計算
                if (RowsCount > 0)
                {
                    // Ceiling division: 20 rows fit on one page, while 21 rows give (21 + 19) / 20
                    // = 2 pages.
                    this.MaxPageNo = (RowsCount + (pageMax - 1)) / pageMax;
                }
                // 行セット
                this.DataRows = new DataRow[(int)DrawingClass.Count][];
                this.DataRows[(int)DrawingClass.Main] = ds_.Tables[id_].Select();

                this.onJudgeJyoken += new judgeJyoken(JokenPrint);
            }

            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Matching is done on FieldName.要素１ rather than on the ToString used by the other
                // reports.
                switch (outrec_.FieldName.要素１)
                {
                    case "INDEX": 
                        // recno_ is zero-based, so the first row shows 1.
                        outrec_.Text[0] = (recno_ + 1).ToString();
                        break;
                }
            }
            /// <summary>
            /// ヘッダの印刷
            /// </summary>
            protected override bool DrawHeader(ref OutRecClass outrec_)
            {
                // Returning false means no header is drawn.
                return false;
            }
            /// <summary>
            /// フッタの印刷
            /// </summary>
            protected override bool DrawFooter(ref OutRecClass outrec_)
            {
                // The centre flag is added to the existing alignment bits without clearing them.
                outrec_.Position.Alignment |= System.Drawing.StringAlignment.Center; // 中央寄せ
                outrec_.Text[0] = string.Format("{0}/{1}", CurPageNo, MaxPageNo);
                return true;
            }
        }
    }
}
