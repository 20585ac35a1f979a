/*
 * Prepares and prints a list from the HIFUDO1 table, where each source record carries up to five
 * detail groups in the columns C21–C27 through C61–C67. SetData expands each record into one row
 * per group, always keeping the first group and otherwise only non-empty ones, and copies the
 * group's values into C21–C27. It also flags whether a row is the record's first row or the first
 * row on a page, and keeps the source VIEWIDX. Rows are renumbered and paged ten to a page.
 * JyokenPrint uses the flags to print header columns once per record or page, and gives
 * per-category amount totals and record counts through GetKingakuKei, GetNumberOfPeople and
 * GetKazeiKubun.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37 {
    class PrintHKSIRN:PrintClass {
        public PrintHKSIRN(string id_, DataManager dm_)
            : base(id_, dm_) {
            // The draw class receives the same id_ as this printer.
            drawClasses.Add(new DrawHKSIRN(id_, "HoteiPrn37.dll", dm_));
        }

        private class DrawHKSIRN : DrawClass {
            private DataTable _table = new DataTable();
            /// <summary>
            /// Page size; it is used both for MaxPageNo and for the VIEWIDX range of a page, and
            /// also for deciding which rows begin a new page in SetData.
            /// </summary>
            private static readonly int _row1 = 10;  // 横1行あたりの人数

            private string _HIFUDO1Filter = "";

            public DrawHKSIRN(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_) {
                try {
                    dm_.InvokeEvent = false;
                    // With ItiranPrintTarget 1, a record is listed when column 6 of any of its
                    // five groups (C26 to C66) is nonzero.
                    _HIFUDO1Filter = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1 ? "(C26 <> 0 OR C36 <> 0 OR C46 <> 0 OR C56 <> 0 OR C66 <> 0)" : "";

		            // データテーブルの作成
		            DataRow[] rows = dm_.T.Tables["HIFUDO1"].Select( _HIFUDO1Filter, "VIEWIDX" );
		            _table = dm_.T.Tables["HIFUDO1"].Copy();
    		        _table.Rows.Clear();
                    // These helper columns are added to the emptied copy only; the source table
                    // does not have them.
                    _table.Columns.Add("IsPrintPageFirst", typeof(bool));
                    _table.Columns.Add("IsPrintFirst", typeof(bool));
                    // OrgVIEWIDX keeps the source record's VIEWIDX, so rows split from one record
                    // can later be counted as one.
                    _table.Columns.Add("OrgVIEWIDX", typeof(int));
                    for(int i = 0; i < rows.Length; i++){
			            SetData(rows[i], _table);
		            }
		            for(int i = 0; i < _table.Rows.Count; i++){
			            // Renumbering runs after expansion. Records split into 3 and 2 rows get
			            // VIEWIDX 1 to 5.
			            _table.Rows[i]["VIEWIDX"] = 1 + i;
		            }
                    // 印刷データ行の設定
                    base.DataRows = new DataRow[1][];
                    base.DataRows[0] = _table.Select(string.Empty, "VIEWIDX");
                    int count = _table.Rows.Count;
                    // ページ数の設定
                    if (dm_ != null && count > 0) {
			            // Ceiling division over the expanded rows: 11 rows make 2 pages.
			            base.MaxPageNo = (count + (_row1 - 1)) / _row1;
		            }
                    // 条件判定の設定
                    this.onJudgeJyoken += new DrawClass.judgeJyoken(this.JyokenPrint);
                } catch {
                    throw;
                } finally {
                    dm_.InvokeEvent = true;
                }
            }

            /// <summary>
            /// Group i (0 to 4) reads columns prefixed C(2+i): i = 0 reads C21–C27 and i = 4 reads
            /// C61–C67. The first group is always emitted, even when empty; later groups only when
            /// IsEmptyMeisai returns false.
            /// </summary>
            private void SetData(DataRow row_, DataTable table_) {
                bool isFirst = true;

		        int Maxnumber = 0;
		        for(int i=0; i < 5; i++){
			        if(isFirst || !this.IsEmptyMeisai(row_, i.ToString())){
                        // This is the row count before the add, which equals the new row's
                        // zero-based position. A position divisible by 10 starts a page, so with
                        // 10 rows already present the new row opens page 2.
                        Maxnumber = _table.Rows.Count;

				        DataRow newRow = _table.NewRow();
                        newRow.BeginEdit();

				        // A record's first row gets both flags true. A later row that opens a page
				        // gets IsPrintPageFirst only. Any other row gets both false.
				        if (isFirst || ((Maxnumber % _row1) == 0)){
					        if(isFirst){
						        isFirst = false ;
						        newRow["IsPrintFirst"] = true;
					        } else {
						        newRow["IsPrintFirst"] = false;
					        }
                            newRow["IsPrintPageFirst"] = true;
				        }else{
                            newRow["IsPrintPageFirst"] = false;
                            newRow["IsPrintFirst"] = false;
				        }
                        newRow["OrgVIEWIDX"] = row_["VIEWIDX"];
				        newRow["C11"] = row_["C11"];
				        newRow["C12"] = row_["C12"];
				        newRow["C13"] = row_["C13"];
				        newRow["C14"] = row_["C14"];
				        newRow["C15"] = row_["C15"];
				        newRow["C16"] = row_["C16"];
				        newRow["C17"] = row_["C17"];
				        newRow["C21"] = row_["C"+(2 + i)+"1"];
				        newRow["C22"] = row_["C"+(2 + i)+"2"];
				        newRow["C23"] = row_["C"+(2 + i)+"3"];
				        newRow["C24"] = row_["C"+(2 + i)+"4"];
				        newRow["C25"] = row_["C"+(2 + i)+"5"];
				        newRow["C26"] = row_["C"+(2 + i)+"6"];
				        newRow["C27"] = row_["C"+(2 + i)+"7"];
                        newRow["C71"] = row_["C71"];
				        newRow["C72"] = row_["C72"];

                        newRow.EndEdit();
                        _table.Rows.Add(newRow);
			        }
		        }
            }

            /// <summary>
            /// A group counts as empty only when its text columns 1 to 4 convert to empty strings,
            /// as DBNull does, and its amount columns 5 to 7 are all zero.
            /// </summary>
            private bool IsEmptyMeisai(DataRow row_, string index_) {
                if (row_[string.Format("C{0}1", 2 + int.Parse(index_))].ToString() != "") return false;
                if (row_[string.Format("C{0}2", 2 + int.Parse(index_))].ToString() != "") return false;
                if (row_[string.Format("C{0}3", 2 + int.Parse(index_))].ToString() != "") return false;
                if (row_[string.Format("C{0}4", 2 + int.Parse(index_))].ToString() != "") return false;
                if ((decimal)row_[string.Format("C{0}5", 2 + int.Parse(index_))] != 0) return false;
                if ((decimal)row_[string.Format("C{0}6", 2 + int.Parse(index_))] != 0) return false;
                if ((decimal)row_[string.Format("C{0}7", 2 + int.Parse(index_))] != 0) return false;
                return true;
            }

            /// <summary>
            /// Adjusts one output record before it is drawn. The flag columns decide whether
            /// record-level fields repeat, and kobetu selects per-row, fixed or total output.
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
		        string kobetu = outrec_.Jyoken.個別判定要素;
                switch (outrec_.FieldName.ToString()) {
                    case "X_NENBUN":
                        if (outrec_.Text[0] == "1"){
					        outrec_.Text[0] = "元";
				        }
                        break;
                    case "PRINT_PageNo":
                        outrec_.Text[0] = this.CurPageNo.ToString("");
                        break;
                    case "HIFUDO_D_1_C11":
                    case "HIFUDO_D_1_C12":
                    case "HIFUDO_D_1_C13":
                    case "HIFUDO_D_1_C15":
                        // Record-level columns print only on rows flagged IsPrintPageFirst, so
                        // they appear once per record and again at the top of a page the record
                        // continues onto.
                        outrec_.IsPrint = base.DataRows[0].Length > recno_ ? bool.Parse(base.DataRows[0][recno_]["IsPrintPageFirst"].ToString()) : false;
                        break;
                    case "HIFUDO_D_1_C14":
                        outrec_.IsPrint = base.DataRows[0].Length > recno_ ? bool.Parse(base.DataRows[0][recno_]["IsPrintPageFirst"].ToString()) : false;
                        if (outrec_.IsPrint) {
                            // Byte-size font shrink: up to 48 bytes uses size 2.4 with stretch
                            // 1.30, and 49 to 64 bytes uses 1.8 with 1.5.
                            int nByteLength = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (nByteLength <= 48) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.30f;
                            } else if(48 < nByteLength && nByteLength <= 64) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 1.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.5f;
                            }
                        }
                        break;
                    case "HIFUDO_D_1_C71":
                        // C71 and C72 print only on a record's very first row and are not repeated
                        // at page tops; C71 shrinks to 2.2 or 1.65 in the same byte bands.
                        outrec_.IsPrint = base.DataRows[0].Length > recno_ ? bool.Parse(base.DataRows[0][recno_]["IsPrintFirst"].ToString()) : false;
                        if (outrec_.IsPrint) {
                            int nByteLength = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (nByteLength <= 48){
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.2f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.20f;
                            } else if(48 < nByteLength && nByteLength <= 64){
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 1.65f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.5f;
                            }
                        }
                        break;
                    case "HIFUDO_D_1_C72":
                        outrec_.IsPrint = base.DataRows[0].Length > recno_ ? bool.Parse(base.DataRows[0][recno_]["IsPrintFirst"].ToString()) : false;
                        break;
                    case "HIFUDO_D_1_C16":
                        if (base.DataRows[0].Length > recno_) {
                            outrec_.Text[0] = (byte)base.DataRows[0][recno_]["C16"] == 0 ? "○" : "";
                            outrec_.IsPrint = bool.Parse(base.DataRows[0][recno_]["IsPrintPageFirst"].ToString());
                        } else {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "HIFUDO_D_1_C17":
                        // Count mode. 頁計 counts the current page, and 合計 counts all rows but only
                        // on the last page; otherwise cnt stays 0 and the field is hidden. kobetu
                        // must be at least six characters, because characters 4 and 5 give the
                        // category word for GetKazeiKubun, and 提出 restricts the count to rows with
                        // C16 equal to 0.
                        if (kobetu != ""){
                            int cnt = 0;
					        DataRow[] dts = null ;
					        if(kobetu.IndexOf("頁計") != -1 ){
						        dts = _table.Select("VIEWIDX > " + ((int)this.CurPageNo - 1) * _row1 + " AND VIEWIDX <= " + ((int)this.CurPageNo) * _row1);
						        cnt = GetNumberOfPeople(dts, kobetu.IndexOf("提出") != -1,kobetu.Substring(4,2));
					        }else if(kobetu.IndexOf("合計") != -1 && (this.CurPageNo == this.MaxPageNo)){
						        dts = _table.Select() ;
						        cnt = GetNumberOfPeople(dts, kobetu.IndexOf("提出") != -1,kobetu.Substring(4,2));
					        }
                            outrec_.Text[0] = cnt.ToString("N0");
                            outrec_.IsMinus = (decimal)cnt < 0;
                            outrec_.IsPrint = cnt != 0;
                        } else {
					        if (base.DataRows[0].Length > recno_){
                                // C17 values 0 to 2 map to the labels; any other value leaves the
                                // text as it was.
                                switch ((byte)base.DataRows[0][recno_]["C17"]){
						            case 0:
							            outrec_.Text[0] = "一般分";
							            break;
						            case 1:
							            outrec_.Text[0] = "軽減分";
							            break;
						            case 2:
							            outrec_.Text[0] = "非課税･免税分";
							            break;
					            }
					            outrec_.IsPrint = bool.Parse(base.DataRows[0][recno_]["IsPrintPageFirst"].ToString()) ;
					        }else{
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "HIFUDO_D_1_C25":
                        if (base.DataRows[0].Length > recno_){
					        // C25 prints only when its amount is nonzero; the return skips the
					        // code after the switch.
					        outrec_.IsPrint = decimal.Parse(base.DataRows[0][recno_]["C25"].ToString()) != 0 ;
					        return;
				        }
                        outrec_.IsPrint = false ;
                        break ;
                    case "HIFUDO_D_1_C26":
                    case "HIFUDO_D_1_C27":
                        if (kobetu != ""){
					        // 固定 shows a per-row amount, taken from the column named by the
					        // field's second and third elements, only when it is nonzero.
					        if (kobetu.IndexOf("固定") != -1)
					        {
						        if (base.DataRows[0].Length > recno_){
							        outrec_.IsPrint = decimal.Parse(base.DataRows[0][recno_][outrec_.FieldName.要素２ + outrec_.FieldName.要素３].ToString()) !=0 ;
							        return;
						        }
						        outrec_.IsPrint = false ;
						        return;
					        }
					        DataRow[] dts = null ;
					        if(kobetu.IndexOf("頁計") != -1 )
						        dts = _table.Select("VIEWIDX > " + ((int)this.CurPageNo - 1) * _row1 + " AND VIEWIDX <= " + ((int)this.CurPageNo) * _row1) ;
					        else
						        dts = _table.Select() ;
					        // Totals use the same page or all-rows choice as above, filtered by
					        // category and by 提出 in the same way.
					        decimal kin = GetKingakuKei(dts, kobetu.IndexOf("提出") != -1, kobetu.Substring(4, 2), "C" + int.Parse(outrec_.FieldName.要素３));
                            outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(kin)) ;
					        outrec_.IsMinus = (kin < 0) ;
					        //合計の本税欄に、０の時には何も表示しない
					        if ( outrec_.FieldName.ToString() == "HIFUDO_D_1_C26" ) {
					            outrec_.IsPrint = kin != 0 ;
					        } else if (kin == 0) {
                                decimal hhn = GetKingakuKei(dts, kobetu.IndexOf("提出") != -1, kobetu.Substring(4, 2), "C26");
                                outrec_.IsPrint = hhn != 0;
                            }
				        }
                        break ;
                }
	        }

            /// <summary>
            /// Sums columnName_ over rows whose C17 equals the category code and, when isTeisyutu_
            /// is set, whose C16 is 0. An exception stops the loop and returns the partial sum.
            /// </summary>
            private decimal GetKingakuKei(DataRow[] rows_, bool isTeisyutu_, string kazeiKubun_, string columnName_)
        	{
		        decimal ret = 0;
		        byte nKubun = this.GetKazeiKubun(kazeiKubun_);
		        try{
                    foreach (DataRow tmp in rows_) {
			            if (isTeisyutu_) 
				        {
					        if ((byte)tmp["C16"] != 0) continue;
				        }
				        // An unrecognized category word maps to 99, so only rows whose C17 is 99
				        // would be added.
				        if ((byte)tmp["C17"] != nKubun) continue;
				        ret += (decimal)tmp[columnName_];
                    }
		        }catch {
                }
		        return ret;
	        }

        	/// <summary>
        	/// Counts distinct source records, by OrgVIEWIDX, that have nonzero C26 and match the
        	/// category and C16 filter. Three rows split from one record count once. A record whose
        	/// earlier row fails the filters can still be counted through a later row, because its
        	/// index is stored only after it is counted.
        	/// </summary>
        	private int GetNumberOfPeople(DataRow[] rows_, bool isTeisyutu_, string kazeiKubun_)
            {
		        int ret = 0;
		        byte nKubun = GetKazeiKubun(kazeiKubun_);
		        try{
			        List<int> viewIdxList = new List<int>();
                    foreach (DataRow tmp in rows_) {
			            int orgViewIdx = int.Parse(tmp["OrgVIEWIDX"].ToString());
				        if (viewIdxList.Contains(orgViewIdx)) continue;
				        if (isTeisyutu_) {
				            if ((byte)tmp["C16"] != 0) continue;
				        }
				        if ((decimal)tmp["C26"] == 0) continue;
				        if ((byte)tmp["C17"] != nKubun) continue;
				        ret++;
				        viewIdxList.Add(orgViewIdx);
                    }
		        }catch {
        		}
		        return ret;
	        }

	        /// <summary>
	        /// Maps the category word from kobetu to the C17 code: 一般 is 0, 軽減 is 1, 免税 is 2, and
	        /// anything else is 99.
	        /// </summary>
	        private byte GetKazeiKubun(string kazei_) {
                switch (kazei_) {
                    case "一般":
                        return 0;
                    case "軽減":
                        return 1;
                    case "免税":
                        return 2;
                    default:
                        return 99;
                }
	        }
        }
    }
}
