/*
 * Prints every row of one data set table as a list at thirty rows per page, with no header and a
 * centred page-number footer. The per-field callback fills the folder field from the configured
 * SelectDirectory, passed through Utility.GetEllipsisString with a limit of 100. It then sets the
 * stretch from the text's Shift_JIS byte length.
 */
using System.Data;
using System.Text;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 印刷帳票　[債権のデータ]
    /// </summary>
    internal class PrintDATLST : PrintClass
    {
        public DataSet datasetManager;
        public PrintDATLST(string id_, DataSet ds_)
            : base(id_, ds_)
        {
            this.drawClasses.Add(new PrintDATLST.DrawDATLST(id_, "HoteiPrn37.dll", ds_));
            ((DrawClass)this.drawClasses[(int)DrawingClass.Main]).TargetFlags = 1;
        }
        private class DrawDATLST : DrawClass
        {
            public DrawDATLST(string id_, string printdll_, DataSet ds_)
                : base(id_, printdll_, ds_)
            {
                // 明細数
                int pageMax = 30;
                // データ行数
                int RowsCount = ds_.Tables[id_].Rows.Count;

                // ページ数計算
                if (RowsCount > 0)
                {
                    // Ceiling division: 61 rows give (61 + 29) / 30 = 3 pages. An empty table
                    // leaves MaxPageNo unchanged.
                    this.MaxPageNo = (RowsCount + (pageMax - 1)) / pageMax;
                }
                // 行セット
                this.DataRows = new DataRow[(int)DrawingClass.Count][];
                // Select with no arguments returns all rows, unfiltered, in the table's own order.
                this.DataRows[(int)DrawingClass.Main] = ds_.Tables[id_].Select();

                this.onJudgeJyoken += new judgeJyoken(JokenPrint);
            }

            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "DATLST_Folder":
                        {
                            string path;
                            // ハードコピー作成時
                            path = Utility.GetEllipsisString(ConfigManager.GetInstance().Setting.SelectDirectory, 100);

                            outrec_.Text[0] = path;

                            // The byte count is measured on the shortened text. Under 300 bytes
                            // the stretch is 1.2, under 400 it stays 1.0, and otherwise it narrows
                            // to 0.85.
                            int byteLen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(outrec_.Text[0]);
                            if (byteLen < 300)
                            {
                                outrec_.Stretch = 1.2f;
                            }
                            else if (byteLen < 400)
                            {
                                outrec_.Stretch = 1.0f;
                            }
                            else
                            {
                                outrec_.Stretch = 0.85f;
                            }
                            break;
                        }

                }
            }
            /// <summary>
            /// ヘッダの印刷
            /// </summary>
            protected override bool DrawHeader(ref OutRecClass outrec_)
            {
                // Returning false suppresses the header.
                return false;
            }
            /// <summary>
            /// フッタの印刷
            /// </summary>
            protected override bool DrawFooter(ref OutRecClass outrec_)
            {
                // The centre flag is OR-ed into the existing alignment, and the text becomes
                // current/total, e.g. 2/3.
                outrec_.Position.Alignment |= System.Drawing.StringAlignment.Center; // 中央寄せ
                outrec_.Text[0] = string.Format("{0}/{1}", CurPageNo, MaxPageNo);
                return true;
            }
        }
    }
}
