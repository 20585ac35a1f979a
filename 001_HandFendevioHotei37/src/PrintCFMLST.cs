/*
 * Builds a printable list from one table of a data set. The nested drawer filters that table's
 * rows by the chosen print target and document list, sorts them by VIEWIDX, sets the page count at
 * twenty detail rows per page, and registers a per-field callback that the base drawing code calls
 * for each output field. The callback fills header fields from the data manager and hides or
 * shrinks fields based on the current row's FuyoName and Year columns. It also groups a twelve- or
 * thirteen-character number into blocks and masks its digits when the item says not to print them.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 確認書ファイル出力対象について
	/// </summary>
	internal class PrintCFMLST : PrintClass
	{
		public DataSet datasetManager;
        public PrintCFMLST(string id_, DataSet ds_, DataManager dm_, InjiSetteiItemCFMLST item_)
            : base(id_, ds_)
        {
            // The next line reaches this drawer through the DrawingClass.Main index of
            // drawClasses, so the drawer must be added before TargetFlags is set.
            this.drawClasses.Add(new PrintCFMLST.DrawCFMLST(id_, "HoteiPrn37.dll", ds_, dm_, item_));
            ((DrawClass)this.drawClasses[(int)DrawingClass.Main]).TargetFlags = 1;
        }
        private class DrawCFMLST : DrawClass
        {
            InjiSetteiItemCFMLST injiItem;
            public DrawCFMLST(string id_, string printdll_, DataSet ds_, DataManager dm_, InjiSetteiItemCFMLST item_)
                : base(id_, printdll_, ds_)
            {
                base.DataManager = dm_;

                injiItem = item_;
                // 行セット
                base.DataRows = new DataRow[(int)DrawingClass.Count][];
                string strWhere;
                // InjiTarget 1 keeps rows with an empty Mynumber. 2 keeps rows whose Error is set
                // but is not one of the excluded values. Any other value leaves the filter empty,
                // so Select returns every row.
                switch (injiItem.InjiTarget)
                {
                    //削除
                    case 1:
                        strWhere = "Mynumber = ''";
                        break;
                    //エラーのみ
                    case 2:
                        strWhere = "Error <> '' AND Error <> '未登録' AND Error <> '無効分'";
                        // The 重複 and 番号誤り errors stay in the list only when the matching flag is
                        // true; a false flag appends a clause that drops them.
                        strWhere += (this.injiItem.IsDuplicateError) ? "" : " AND Error <> '重複'";
                        strWhere += (this.injiItem.IsNumberError) ? "" : " AND Error <> '番号誤り'";
                        break;
                    //全て
                    default:
                        strWhere = "";
                        break;
                }
                // InjiTyohyoList entries are joined unquoted into an IN list, so each one must
                // already be a literal that DataTable expressions accept, such as a number.
                if (this.injiItem.InjiTyohyoList != null && this.injiItem.InjiTyohyoList.Count > 0)
                {
                    strWhere += (strWhere.Length > 0) ?
                                    "AND Target IN (" + string.Join(",", this.injiItem.InjiTyohyoList.ToArray()) + ")" :
                                    "Target IN (" + string.Join(",", this.injiItem.InjiTyohyoList.ToArray()) + ")";
                }
                // The filter runs against the table named by the drawer's ID, and rows come back
                // ordered by VIEWIDX. The callback's recno_ indexes into this array.
                this.DataRows[(int)DrawingClass.Main] = base.DataSetManager.Tables[base.ID].Select(strWhere, "VIEWIDX");

                // 明細数
                int pageMax = 20;
                int RowsCount = DataRows[(int)DrawingClass.Main].Length;

                // ページ数計算
                if (RowsCount > 0)
                {
                    // Ceiling division: 41 rows give (41 + 19) / 20 = 3 pages. With no rows,
                    // MaxPageNo keeps whatever the base class set.
                    this.MaxPageNo = (RowsCount + (pageMax - 1)) / pageMax;
                }

                this.onJudgeJyoken += new judgeJyoken(JokenPrint);
            }

            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "X_TYOSYUGIMUSYANM":
                        outrec_.Text[0] = dm_["X_TYOSYUGIMUSYANM"].S;
                        break;
                    case "X_NENBUN":
                        outrec_.Text[0] = dm_["X_NENBUN"].S;
                        break;

                    //ページ番号
                    case "PRINT_PageNo":
                        // Shows the current and total page, e.g. 2/3, and is hidden when there is
                        // only one page.
                        outrec_.Text[0] = string.Format("{0}/{1}", this.CurPageNo, this.MaxPageNo);
                        outrec_.IsPrint = (this.MaxPageNo > 1);
                        break;
                    // 対象年度
                    case "CFMLST_Target":
                        // A byte size of 10 or less selects a smaller 3.5 font at normal stretch;
                        // longer text keeps the layout's font.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 10)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.5f);
                            outrec_.Stretch = 1.0f;

                        }
                        break;
                    // 通番
                    case "CFMLST_No":
                        // The sequence number prints only when it is nonzero and the row exists
                        // with no FuyoName. Rows with a dependant name show the name in place of a
                        // number.
                        outrec_.IsPrint = (
                            outrec_.Text[0] != "0" &&
                            this.DataRows[0].Length > recno_ && this.DataRows[0][recno_]["FuyoName"].ToString() == "");
                        break;
                    // 扶養者
                    case "CFMLST_FuyoName":
                        // Two size steps apply: up to 16 bytes uses a 3.5 font, and up to 24 bytes
                        // uses a 2.5 font stretched 1.4 wide. Beyond 24 bytes the layout font
                        // stays.
                        if (this.DataRows[0].Length > recno_ && this.DataRows[0][recno_]["FuyoName"].ToString() != "")
                        {
                            // 扶養有
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 16)
                            {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.5f);
                                outrec_.Stretch = 1.0f;

                            }
                            else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24)
                            {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f);
                                outrec_.Stretch = 1.4f;
                            }
                        }
                        else
                        {
                            // 扶養無
                            outrec_.IsPrint = false;
                        }
                        break;
                    // マイナンバー
                    case "CFMLST_Mynumber":
                        if (outrec_.Text[0] != "" && outrec_.IsPrint)
                        {
                            string tmpMyno = outrec_.Text[0];
                            // A 12-character value prints as 4-4-4, e.g. 123456789012 becomes 1234
                            // 5678 9012. Any other length is split 1-4-4-4, which needs at least
                            // 13 characters.
                            outrec_.Text[0] = (tmpMyno.Length == 12) ?
                                string.Format("{0} {1} {2}", tmpMyno.Substring(0, 4), tmpMyno.Substring(4, 4), tmpMyno.Substring(8, 4)) :
                                string.Format("{0} {1} {2} {3}", tmpMyno.Substring(0, 1), tmpMyno.Substring(1, 4), tmpMyno.Substring(5, 4), tmpMyno.Substring(9, 4));

                            //印刷しない場合は半角＊に置換
                            if (!injiItem.IsPrintMynumber)
                                outrec_.Text[0] = System.Text.RegularExpressions.Regex.Replace(outrec_.Text[0], "[0-9]", "*");
                        }
                        break;
                    // 年度
                    case "CFMLST_DeleteDate":
                        // Hidden when recno_ is past the last selected row or the row's Year
                        // column is empty.
                        if (this.DataRows[0].Length <= recno_ || this.DataRows[0][recno_]["Year"].ToString() == "")
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                }
            }
        }
	}
}
