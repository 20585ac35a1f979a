/*
 * Moves individual numbers between the dialog's grids, the NUMBER1 table and delimited text files.
 * SaveSub copies a grid's filled rows into NUMBER1 by mynumber_id, adds an invalid-number row
 * where a correction applies, and puts saved rows with no grid entry after the live ones, with all
 * grids sharing one VIEWIDX counter. The two OutPutExecute overloads get a grid from GetGrid,
 * collect the rows that have a number, sort them through the grid's comparer on a column named
 * after a report kind, and write name/number lines. InPutExecute checks the folder and file, then
 * reads one shared stream twice: first SetCSVTable and GetErrMsg flag bad lines and ask the user,
 * then the numbers are written into grid rows matched by name. KihonInit fills the one-row
 * submitter grid, and its row-activate handler updates the labels and the invalidate button.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.MyNumberInput;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.FendevioShared37;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
    public partial class MyNumberInputDialogHotei2 : FormMyNumberBase
    {
        #region [privateMethod]
        /// <summary>
        /// Writes one grid's filled rows into NUMBER1 under tablename name_. viewIndex_ is by ref
        /// so several grids saved in turn share one running VIEWIDX sequence. Rows with an empty
        /// Number are not written, and any saved row they matched stays in the leftover list.
        /// </summary>
        private void SaveSub(MynumberGrid grid_, string name_, ref int viewIndex_)
        {
            // Any exception is rethrown unchanged to the caller. Rows edited or added before the
            // failure keep their changes, because nothing here rolls them back.
            try
            {
                DateTime dt;
                // The list holds DataRow references, so the Remove calls below take out the exact
                // row object that the mynumber_id lookup returned.
                List<DataRow> delList = new List<DataRow>();

                // Every saved row of this table starts out in the leftover list. Rows that match a
                // grid entry are taken out of it, so whatever remains has no grid entry any more
                // and gets renumbered at the end.
                delList.AddRange(D.CipherD.T.Tables["NUMBER1"].Select(string.Format("tablename = '{0}'", name_), "VIEWIDX"));

                // The Gregorian calendar is set on the ja-JP culture so the "yyyy年MM月dd日" text
                // below is read as a western year, not an era year.
                CultureInfo ci = new CultureInfo("ja-JP", false);
                // The culture was built with useUserOverride false, so the parse below depends
                // only on the fixed ja-JP patterns and this calendar, not on the user's regional
                // settings.
                ci.DateTimeFormat.Calendar = new GregorianCalendar();

                // The loop walks the data source rows, not the displayed grid rows. Filtering or
                // sorting on screen therefore changes neither which rows are saved nor the VIEWIDX
                // order, which follows data source order.
                for (int i = 0; i < grid_.Uds.Rows.Count; i++)
                {
                    // Only the Number text decides. A row with a name but no number is skipped
                    // completely, including its correction data further down, and it does not
                    // advance viewIndex_.
                    if (grid_.Uds.Rows[i].GetCellValue("Number").ToString() != "")
                    {
                        // The row is matched by mynumber_id, which is the grid's Key. An existing
                        // row is updated in place, and a new row is created only when the Key is
                        // unknown.
                        DataRow[] rows = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", grid_.Uds.Rows[i].GetCellValue("Key").ToString()), "");

                        DataRow row;
                        // The same empty-or-not test is repeated after EndEdit to decide whether
                        // the row must be added, so new and existing rows take separate paths only
                        // at those two points.
                        if (rows.Length == 0)
                        {
                            // NewRow gives a detached row with the table's columns. It is filled
                            // first and joins the table only through Rows.Add after EndEdit.
                            row = D.CipherD.T.Tables["NUMBER1"].NewRow();
                        }
                        else
                        {
                            // If several saved rows share the Key, only the first one returned is
                            // updated. Any others stay in the leftover list and are renumbered at
                            // the end.
                            row = rows[0];
                            // The row is still in use, so it must not be pushed to the end with
                            // the leftovers.
                            delList.Remove(row);
                        }

                        // BeginEdit holds back change events and constraint checks on an existing
                        // row until EndEdit, so the many field writes below count as one edit.
                        row.BeginEdit();
                        // VIEWIDX is stored as text. With a counter starting at 0, a first grid
                        // that writes three plain rows uses 0, 1 and 2, and the next grid saved
                        // with the same counter starts at 3.
                        row["VIEWIDX"] = viewIndex_.ToString();
                        row["data_id"] = D["X_DataID"].S;
                        row["mynumber_id"] = grid_.Uds.Rows[i].GetCellValue("Key").ToString();
                        // parent_id comes from SubKey. An empty value marks a top-level row, and
                        // the 社員情報 branch below relies on that to fill the relationship and the
                        // retirement date.
                        row["parent_id"] = grid_.Uds.Rows[i].GetCellValue("SubKey").ToString();
                        row["name"] = grid_.Uds.Rows[i].GetCellValue("shimei").ToString();
                        row["mynumber"] = grid_.Uds.Rows[i].GetCellValue("Number").ToString();
                        // tablename ties the row to its grid. It is also the column the leftover
                        // query at the top of this method filters on, so a wrong name_ would leave
                        // rows out of the renumbering.
                        row["tablename"] = name_;

                        // The date is cleared first so a removed DeleteDay clears any date saved
                        // earlier. A date that fails to parse is also stored as blank.
                        row["delete_date"] = "";
                        // Only a non-null DeleteDay is converted. Convert.ToDateTime is applied to
                        // the same cell three times, once each for year, month and day.
                        if (grid_.Uds.Rows[i]["DeleteDay"] != System.DBNull.Value)
                        {
                            // A DeleteDay of 5 March 2024 becomes 2024年03月05日, with the year
                            // padded to four digits and month and day to two. This text is what
                            // goes into delete_date.
                            var days = string.Format("{0:D4}年{1:D2}月{2:D2}日", Convert.ToDateTime(grid_.Uds.Rows[i]["DeleteDay"]).Year, Convert.ToDateTime(grid_.Uds.Rows[i]["DeleteDay"]).Month, Convert.ToDateTime(grid_.Uds.Rows[i]["DeleteDay"]).Day);
                            //日付のチェック
                            if (DateTime.TryParse(days, ci, DateTimeStyles.None, out dt))
                            {
                            row["delete_date"] = days;
                            }
                            else
                            {
                            row["delete_date"] = "";
                            }
                        }
                        // bikou is written for every kind. The switch below then adds only the
                        // fields that differ by kind.
                        row["bikou"] = grid_.Uds.Rows[i].GetCellValue("Bikou").ToString();


                        // name_ is matched against fixed Japanese table names. A name with no case
                        // gets only the common fields set above, with no number, kana or dates.
                        switch (name_)
                        {
                            case "社員情報":
                                row["number"] = grid_.Uds.Rows[i].GetCellValue("No").ToString();
                                row["namekana"] = grid_.Uds.Rows[i].GetCellValue("furigana").ToString();
                                // A row with no parent is the employee themself, so the
                                // relationship is always 本人 whatever the grid holds.
                                row["zokugara"] = row["parent_id"].ToString() == "" ? "本人" : grid_.Uds.Rows[i].GetCellValue("zokugara").ToString();
                                // Only a top-level employee row reads a retirement date from
                                // KSYAIN1. A dependant row is not given one here, so an existing
                                // row keeps its old taishoku_date and a new row gets none.
                                if (row["parent_id"].ToString() == "")
                                {
                                    // KSYAIN1 is searched on its C34 column for this row's
                                    // mynumber_id. When several rows match, only the first
                                    // supplies the date parts C33 and C28 to C30.
                                    DataRow[] rowKsyains = D.T.Tables["KSYAIN1"].Select(string.Format("C34 = '{0}'", row["mynumber_id"].ToString()));
                                    if (rowKsyains.Length != 0)
                                    {
                                        // The text is the era string plus a two-digit year, month
                                        // and day. An empty era with all-zero parts gives
                                        // "00年00月00日", which is stored as no retirement date.
                                        var days = string.Format("{0}{1:D2}年{2:D2}月{3:D2}日", (string)rowKsyains[0]["C33"], (int)rowKsyains[0]["C28"], (int)rowKsyains[0]["C29"], (int)rowKsyains[0]["C30"]);
                                        row["taishoku_date"] = days == "00年00月00日" ? "" : days;
                                    }
                                }
                                // ViewIndex is compared as text with
                                // viewIndexOfDependentsInColumnD and
                                // viewIndexOfDependentsInRetirementAllowance. Only a row that
                                // matches one of them gets one of the two fixed memo texts.
                                if (grid_.Uds.Rows[i].GetCellValue("ViewIndex").ToString() == viewIndexOfDependentsInColumnD)
                                {
                                    // The memo is only filled when empty, so a memo already saved
                                    // is never overwritten.
                                    if (string.IsNullOrEmpty(row["memo"].ToString()))
                                    {
                                        row["memo"] = "所得金額調整控除申告書で登録";
                                    }
                                }
                                else if (grid_.Uds.Rows[i].GetCellValue("ViewIndex").ToString() == viewIndexOfDependentsInRetirementAllowance)
                                {
                                    // The retirement-allowance note follows the same rule. An
                                    // empty memo gets the fixed text, and a memo that is already
                                    // filled is left alone.
                                    if (string.IsNullOrEmpty(row["memo"].ToString()))
                                    {
                                        row["memo"] = "退職手当あり(住民税のみ控除対象)";
                                    }
                                }
                                break;
                            case "退職所得":
                                row["number"] = grid_.Uds.Rows[i].GetCellValue("No").ToString();
                                // Unlike the employee case, every 退職所得 row looks up TAISYK1,
                                // matched on C102, and builds its date from C68 to C71 in the same
                                // era-plus-two-digit form.
                                DataRow[] rowTaisyks = D.T.Tables["TAISYK1"].Select(string.Format("C102 = '{0}'", row["mynumber_id"].ToString()));
                                if (rowTaisyks.Length != 0)
                                {
                                    var days = string.Format("{0}{1:D2}年{2:D2}月{3:D2}日", (string)rowTaisyks[0]["C68"], (int)rowTaisyks[0]["C69"], (int)rowTaisyks[0]["C70"], (int)rowTaisyks[0]["C71"]);
                                    row["taishoku_date"] = days == "00年00月00日" ? "" : days;
                                }
                                break;
                            // These two kinds also store the kana reading. The non-resident and
                            // dividend kinds below store only the number field.
                            case "報酬料金等":
                            case "不動産":
                                row["number"] = grid_.Uds.Rows[i].GetCellValue("No").ToString();
                                row["namekana"] = grid_.Uds.Rows[i].GetCellValue("furigana").ToString();
                                break;
                            case "非居住者（給与等）":
                            case "非居住者（使用料）":
                            case "配当等":
                                row["number"] = grid_.Uds.Rows[i].GetCellValue("No").ToString();
                                break;
                        }
                        
                        // EndEdit commits the field writes on an existing row. For a new detached
                        // row it only closes the edit, and the Add below puts the row in the
                        // table.
                        row.EndEdit();

                        // Only new rows are added. Existing rows were edited in place.
                        if (rows.Length == 0)
                        {
                            D.CipherD.T.Tables["NUMBER1"].Rows.Add(row);
                        }
                        // The counter advances only for rows that were written, so VIEWIDX stays
                        // dense, e.g. 0,1,2 for three filled rows.
                        viewIndex_++;


                        //再修正
                        if (grid_.Uds.Rows[i].GetCellValue("teiseiNumber").ToString() != "" &&
                            grid_.Uds.Rows[i].GetCellValue("teiseiSrcKey").ToString() == grid_.Uds.Rows[i].GetCellValue("Key").ToString() &&
                            grid_.Uds.Rows[i].GetCellValue("teiseiKey").ToString() != grid_.Uds.Rows[i].GetCellValue("Key").ToString())
                        {
                            // Correction data is written only when the row has a teiseiNumber, its
                            // teiseiSrcKey equals its own Key, and teiseiKey is a different key.
                            // This makes the source row, and no other, write the invalid row,
                            // which is then looked up by teiseiKey.
                            DataRow[] rows2 = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", grid_.Uds.Rows[i].GetCellValue("teiseiKey").ToString()), "");

                            DataRow row2;
                            if (rows2.Length == 0)
                            {
                                row2 = D.CipherD.T.Tables["NUMBER1"].NewRow();
                            }
                            else
                            {
                                row2 = rows2[0];
                                // A reused invalid row is also taken out of the leftover list, so
                                // it keeps the VIEWIDX given just below instead of being pushed to
                                // the end.
                                delList.Remove(row2);
                            }

                            row2.BeginEdit();


                            // Copying the whole ItemArray first makes the invalid row inherit
                            // every field of the current row. Only its id, link, number, order and
                            // memo differ below.
                            row2.ItemArray = row.ItemArray;
                            // The invalid row takes the next counter value, so it sorts straight
                            // after its source row. For example, source at 4 gives the invalid row
                            // 5.
                            row2["VIEWIDX"] = viewIndex_.ToString();
                            row2["mynumber_id"] = grid_.Uds.Rows[i].GetCellValue("teiseiKey").ToString();
                            // This links the invalid row back to the key it corrects.
                            row2["parent_id_invalid"] = grid_.Uds.Rows[i].GetCellValue("teiseiSrcKey").ToString();
                            row2["mynumber"] = grid_.Uds.Rows[i].GetCellValue("teiseiNumber").ToString();
                            // The memo names the target year, e.g. 無効分（2024年分）.
                            row2["memo"] = string.Format("無効分（{0}年分）", D["X_NENBUN"].I);
                            
                            row2.EndEdit();

                            if (rows2.Length == 0)
                            {
                                D.CipherD.T.Tables["NUMBER1"].Rows.Add(row2);
                            }
                            // The counter advances a second time, so one grid row with a
                            // correction uses two VIEWIDX values and the next grid row starts two
                            // higher.
                            viewIndex_++;
                        }
                    }
                }

                // 削除行処理
                foreach (DataRow delrow in delList)
                {
                    // Leftover rows are not removed. They only get VIEWIDX values after all live
                    // rows, so they sort last.
                    DataRow[] rows = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", delrow["mynumber_id"].ToString()), "VIEWIDX");
                    // delList was filled in VIEWIDX order, so leftovers keep their old relative
                    // order after the live rows. Each is looked up again by mynumber_id, and the
                    // lowest-VIEWIDX match is the one renumbered.
                    if (rows.Length != 0)
                    {
                        rows[0].BeginEdit();
                        rows[0]["VIEWIDX"] = viewIndex_.ToString();
                        rows[0].EndEdit();
                        // After the loop, viewIndex_ is one past the last value used, so a
                        // following grid saved with the same counter continues after these
                        // leftovers.
                        viewIndex_++;
                    }
                }
            }
            catch { throw; }
        }
        #endregion

        #region [privatePublic]
        /// <summary>
        /// 現在のタブ名（Text）を返す
        /// </summary>
        public string GetActiveTabpage()
        {
            // Returns the caption text, not the tab's key or index. With no selected tab,
            // SelectedTab is null and reading Text throws.
            return this.tabControl1.SelectedTab.Text;
        }
        #endregion


        /// <summary>
        /// Maps a report kind to its grid. Any kind without a case gives null, and callers skip or
        /// stop on null.
        /// </summary>
        private MynumberGrid GetGrid(CSVTyohyo csvTyohyo_)
        {
            // ret stays null for any enum value not listed below. mynumberGrid3 has no kind mapped
            // to it here.
            MynumberGrid ret = null;
            try
            {
                // Grid numbers do not follow the enum order. For example, 配当等 maps to
                // mynumberGrid2 and 退職所得 to mynumberGrid4, so check this switch before adding a
                // kind or a grid.
                switch (csvTyohyo_)
                {
                    case CSVTyohyo.社員情報:
                        ret = this.mynumberGrid1;
                        break;
                    case CSVTyohyo.退職所得:
                        ret = this.mynumberGrid4;
                        break;
                    case CSVTyohyo.報酬料金等:
                        ret = this.mynumberGrid5;
                        break;
                    case CSVTyohyo.不動産:
                        ret = this.mynumberGrid6;
                        break;
                    case CSVTyohyo.非居住者_給与等:
                        ret = this.mynumberGrid7;
                        break;
                    case CSVTyohyo.非居住者_使用料:
                        ret = this.mynumberGrid8;
                        break;
                    case CSVTyohyo.配当等:
                        ret = this.mynumberGrid2;
                        break;
                }
            }
            catch { }
            return ret;
        }

        #region [CSV出力]

        /// <summary>
        /// Writes one name/number file for the chosen report kind. Rows with an empty number are
        /// never written. When isCSV_ is true, rows hidden by the grid filter are also left out.
        /// </summary>
        public void OutPutExecute(bool isCSV_, string fileName_, CSVTyohyo csvTyohyo_)
        {
            // _isOutPut is set inside the worker delegate and read after ShowDialog returns. The
            // completion message therefore depends on the worker reaching its end without an
            // exception.
            bool _isOutPut = false;
            
            try
            {
                //データ出力
                using (Lambda.DialogProgress1 _dialog = new Lambda.DialogProgress1())
                {
                    _dialog.Text = "CSVファイルへ出力中";
                    _dialog.SetCopySize("");
                    _dialog.SetCancelButtonVisible(false);
                    // The export body is handed to the progress dialog as its Worker and is not
                    // run by this assignment. _isOutPut is only known after ShowDialog below has
                    // returned.
                    _dialog.Worker = delegate
                    {
                        try
                        {
                            _dialog.SetPosition(0);
                            // Encoding.Default is the system ANSI code page. Import reads the file
                            // back as SHIFT_JIS.
                            using (StreamWriter sw = new StreamWriter(fileName_, false, Encoding.Default))
                            {
                                // The header is written before the grid lookup. A kind with no
                                // grid therefore still produces a file that holds only this line.
                                sw.Write("氏名,個人番号");
                                // Line ends are written as an explicit CRLF rather than with the
                                // writer's NewLine setting, so every line, header included, ends
                                // the same way.
                                sw.Write("\r\n");

                                MynumberGrid grid = GetGrid(csvTyohyo_);
                                // An ArrayList is used because ArrayList.Sort accepts an
                                // IComparer, and the grid is passed as that comparer below.
                                ArrayList rows = new ArrayList();

                                if(grid != null)
                                {
                                    // Empty numbers are always dropped. Filtering is applied only
                                    // by the IsFilteredOut check below, and only for CSV output.
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows.All)
                                    {
                                        if (row.GetCellValue("Number").ToString() == "")
                                        {
                                            continue;
                                        }
                                        //CSV出力の場合フィルタに依存する
                                        if (isCSV_)
                                        {
                                            // When isCSV_ is false, rows hidden by the filter are
                                            // still written. The delimiter is a comma either way,
                                            // since the writes below always use ",".
                                            if (row.IsFilteredOut)
                                            {
                                                continue;
                                            }
                                        }

                                        rows.Add(row);
                                    }

                                    // backupIDX holds the ViewIndex column's sort indicator, and
                                    // after sorting it is written back onto the defaultSort
                                    // column.
                                    var backupIDX = grid.DisplayLayout.Bands[0].Columns["ViewIndex"].SortIndicator;
                                    // The sort column is looked up by the enum name, so every grid
                                    // needs a column named after each kind it is sorted by.
                                    var defaultSort =  isCSV_ || csvTyohyo_ == CSVTyohyo.社員情報 ? CSVTyohyo.社員情報.ToString() : csvTyohyo_.ToString();

                                    // The indicator is set only for the sort and restored right
                                    // after, so the on-screen sort is left as it was.
                                    grid.DisplayLayout.Bands[0].Columns[defaultSort].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
                                    // The grid, acting as comparer, orders the rows using the
                                    // indicator just set. For example, 配当等 with isCSV_ false sorts
                                    // on the 配当等 column, but with isCSV_ true it sorts on the 社員情報
                                    // column.
                                    rows.Sort(grid);
                                    grid.DisplayLayout.Bands[0].Columns[defaultSort].SortIndicator = backupIDX;

                                    #region [社員情報]
                                    //個人情報
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                                    {
                                        // Each block below writes rows only for its own report
                                        // kind.
                                        if (csvTyohyo_ != CSVTyohyo.社員情報)
                                        {
                                            // All six blocks loop over the same sorted list, and
                                            // only the block matching csvTyohyo_ writes anything.
                                            // Each row is therefore written once, in sorted order.
                                            continue;
                                        }

                                        // A name holding a half-width space is wrapped in double
                                        // quotes. Other names are written as they are.
                                        if (row.GetCellValue("shimei").ToString().Contains(" "))
                                        {
                                            sw.Write("\"" + row.GetCellValue("shimei").ToString() + "\"" + ",");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("shimei").ToString() + ",");
                                        }
                                        // The number is written exactly as the grid holds it, with
                                        // no quoting, padding or digit check.
                                        sw.Write(row.GetCellValue("Number").ToString());

                                        sw.Write("\r\n");
                                    }
                                    #endregion

                                    #region [配当等の支払調書]
                                    //個人情報
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                                    {
                                        if (csvTyohyo_ != CSVTyohyo.配当等)
                                        {
                                            continue;
                                        }

                                        if (row.GetCellValue("shimei").ToString().Contains(" "))
                                        {
                                            sw.Write("\"" + row.GetCellValue("shimei").ToString() + "\"" + ",");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("shimei").ToString() + ",");
                                        }
                                        sw.Write(row.GetCellValue("Number").ToString());

                                        sw.Write("\r\n");
                                    }
                                    #endregion

                                    #region [報酬・料金等および不動産の使用料等の支払調書]
                                    //個人情報
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                                    {
                                        // 報酬料金等 and 不動産 share this block, so the two kinds produce
                                        // the same line format and the same sort as chosen above.
                                        if (csvTyohyo_ != CSVTyohyo.報酬料金等 &&
                                            csvTyohyo_ != CSVTyohyo.不動産)
                                        {
                                            continue;
                                        }

                                        if (row.GetCellValue("shimei").ToString().Contains(" "))
                                        {
                                            sw.Write("\"" + row.GetCellValue("shimei").ToString() + "\"" + ",");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("shimei").ToString() + ",");
                                        }
                                        sw.Write(row.GetCellValue("Number").ToString());

                                        sw.Write("\r\n");
                                    }
                                    #endregion

                                    #region [退職所得の受給に関する申告書]
                                    //個人情報
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                                    {
                                        // 退職所得 lines use the same name quoting and bare number as
                                        // the other blocks. Only the kind filter differs.
                                        if (csvTyohyo_ != CSVTyohyo.退職所得)
                                        {
                                            continue;
                                        }

                                        if (row.GetCellValue("shimei").ToString().Contains(" "))
                                        {
                                            sw.Write("\"" + row.GetCellValue("shimei").ToString() + "\"" + ",");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("shimei").ToString() + ",");
                                        }
                                        sw.Write(row.GetCellValue("Number").ToString());

                                        sw.Write("\r\n");
                                    }
                                    #endregion

                                    #region [非居住者に対し支払われる給与、報酬、年金及び賞金の支払調書]
                                    //個人情報
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                                    {
                                        // Each non-resident kind has its own block, but the lines
                                        // they write are identical in form to the other kinds.
                                        if (csvTyohyo_ != CSVTyohyo.非居住者_給与等)
                                        {
                                            continue;
                                        }

                                        if (row.GetCellValue("shimei").ToString().Contains(" "))
                                        {
                                            sw.Write("\"" + row.GetCellValue("shimei").ToString() + "\"" + ",");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("shimei").ToString() + ",");
                                        }
                                        sw.Write(row.GetCellValue("Number").ToString());

                                        sw.Write("\r\n");
                                    }
                                    #endregion

                                    #region [非居住者に対し支払われる使用料等の支払調書]
                                    //個人情報
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                                    {
                                        // This is the last block. For a kind with no matching
                                        // block here, only the header is written, even though rows
                                        // were collected and sorted.
                                        if (csvTyohyo_ != CSVTyohyo.非居住者_使用料)
                                        {
                                            continue;
                                        }

                                        if (row.GetCellValue("shimei").ToString().Contains(" "))
                                        {
                                            sw.Write("\"" + row.GetCellValue("shimei").ToString() + "\"" + ",");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("shimei").ToString() + ",");
                                        }
                                        sw.Write(row.GetCellValue("Number").ToString());

                                        sw.Write("\r\n");
                                    }
                                    #endregion
                                }
                            }
                            // Reached only when writing finished without an exception. A call
                            // whose kind had no grid also counts as done, since its header-only
                            // file was written.
                            _isOutPut = true;
                        }
                        catch (Exception ex)
                        {
                            // The error is shown from inside the worker and not rethrown, so
                            // OutPutExecute itself never reports failure to its caller.
                            UTIL.MsgWithErrorHeader(ex.Message);           
                        }
                        // The progress dialog is closed with OK even after an error. Success is
                        // reported through _isOutPut only.
                        _dialog.DialogResult = DialogResult.OK;
                    };
                    _dialog.ShowDialog();
                }
                if (_isOutPut)            
                {
                    messageManagerKobetu.IsDetailMessageDisp = true;
                    // HOTEI047 gets the file name and its folder as its two parameters. Detail
                    // display is turned on for this message and then set to false, not restored to
                    // its former value.
                    messageManagerKobetu.MessageShow("HOTEI047", new string[] { System.IO.Path.GetFileName(fileName_), System.IO.Path.GetDirectoryName(fileName_) });
                    messageManagerKobetu.IsDetailMessageDisp = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes one file per entry in dic_. Each file name is the key's base name, "_", the
        /// report name and the key's extension, e.g. "a.csv" for 配当等 gives "a_配当等.csv", placed in
        /// dir_. Returns false only when the writing threw an exception.
        /// </summary>
        public bool OutPutExecute(bool isCSV_, Dictionary<string, CSVTyohyo> dic_, string dir_,bool IsEmptyNumber_)
        {
            // list collects the quoted name of each file actually written. It is the only input to
            // the completion message.
            List<string> list = new List<string>();
            // _result is set to Cancel024 only in the worker's catch, and that value is the only
            // thing that makes this method return false.
            string _result = "";
            try
            {
                //データ出力
                using (Lambda.DialogProgress1 _dialog = new Lambda.DialogProgress1())
                {
                    _dialog.Text = "CSVファイルへ出力中";
                    _dialog.SetCopySize("");
                    _dialog.SetCancelButtonVisible(false);
                    _dialog.Worker = delegate
                    {
                        try
                        {
                            _dialog.SetPosition(0);
                            
                            // Entries are written one after another. An exception in one entry
                            // stops the loop, so later entries get no file, while files already
                            // closed stay on disk and are still reported.
                            foreach(KeyValuePair<string, CSVTyohyo> ent in dic_)
                            {
                                MynumberGrid grid = GetGrid(ent.Value);
                                var name = "";

                                // An entry whose kind has no grid is skipped with no file and no
                                // entry in the completion message.
                                if(grid == null)
                                {
                                    continue;
                                }

                                switch (ent.Value)
                                {
                                    // For 社員情報, the whole entry is skipped when the first grid
                                    // row's name is empty. Because grid.Rows[0] is read, the
                                    // employee grid needs at least one row here.
                                    case CSVTyohyo.社員情報:
                                        //氏名が未入力の場合はスキップ
                                        if(string.IsNullOrEmpty(grid.Rows[0].GetCellValue("shimei").ToString()))
                                        {
                                                continue;
                                        }
                                        // name becomes the file-name suffix. For example, key
                                        // out.csv with 社員情報 gives out_個人情報.csv, and with 非居住者_給与等
                                        // it gives out_非居住者（給料等）.csv.
                                        name = "個人情報";
                                        break;
                                    case CSVTyohyo.退職所得:
                                        name = "退職所得の受給に関する申告書";
                                        break;
                                    case CSVTyohyo.報酬料金等:
                                        name = "報酬・料金等";
                                        break;
                                    case CSVTyohyo.不動産:
                                        name = "不動産使用料等";
                                        break;
                                    case CSVTyohyo.非居住者_給与等:
                                        name = "非居住者（給料等）";
                                        break;
                                    case CSVTyohyo.非居住者_使用料:
                                        name = "非居住者（使用料）";
                                        break;
                                    case CSVTyohyo.配当等:
                                        name = "配当等";
                                        break;
                                }
                                // Any folder part of the key is dropped, because only its base
                                // name and extension are combined with dir_. An existing file of
                                // that name is overwritten, since append is false.
                                using (StreamWriter sw = new StreamWriter(System.IO.Path.Combine(dir_, System.IO.Path.GetFileNameWithoutExtension(ent.Key) + "_" + name + System.IO.Path.GetExtension(ent.Key)), false, Encoding.Default))
                                {
                                    sw.Write("氏名,個人番号");
                                    sw.Write("\r\n");

                                    // Rows are collected with the same rules as the single-file
                                    // export: no empty numbers, and no filtered-out rows when
                                    // isCSV_ is true.
                                    ArrayList rows = new ArrayList();
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in grid.Rows.All)
                                    {
                                        if (row.GetCellValue("Number").ToString() == "")
                                        {
                                            continue;
                                        }
                                        //CSV出力の場合フィルタに依存する
                                        if (isCSV_)
                                        {
                                            if (row.IsFilteredOut)
                                            {
                                                continue;
                                            }
                                        }

                                        rows.Add(row);
                                    }

                                    var backupIDX = grid.DisplayLayout.Bands[0].Columns["ViewIndex"].SortIndicator;
                                    // Here the sort column is always the entry's own kind, unlike
                                    // the single-file export.
                                    var defaultSort = ent.Value.ToString();

                                    grid.DisplayLayout.Bands[0].Columns[defaultSort].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
                                    // Each entry sorts on its own kind's column even when isCSV_
                                    // is true, so filtered output here can be ordered differently
                                    // from the single-file export.
                                    rows.Sort(grid);
                                    grid.DisplayLayout.Bands[0].Columns[defaultSort].SortIndicator = backupIDX;

                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in rows)
                                    {
                                        if (row.GetCellValue("shimei").ToString().Contains(" "))
                                        {
                                            sw.Write("\"" + row.GetCellValue("shimei").ToString() + "\"" + ",");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("shimei").ToString() + ",");
                                        }

                                        // With IsEmptyNumber_ the file keeps only the names, with
                                        // an empty number column.
                                        if (IsEmptyNumber_)
                                        {
                                            // Writing an empty string leaves each line as the name
                                            // followed by a trailing comma, for example 山田,.
                                            sw.Write("");
                                        }
                                        else
                                        {
                                            sw.Write(row.GetCellValue("Number").ToString());
                                        }

                                        sw.Write("\r\n");
                                    }
                                }
                                // Each name is quoted for the completion message, and the names
                                // are joined with ", ".
                                list.Add("\"" + System.IO.Path.GetFileNameWithoutExtension(ent.Key) + "_" + name + System.IO.Path.GetExtension(ent.Key)+"\"");
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is shown once and the dialog still closes with OK. Names
                            // of files written before the failure still reach the completion
                            // message below.
                            UTIL.MsgWithErrorHeader(ex.Message);
                            _result = "Cancel024";        
                        }
                        _dialog.DialogResult = DialogResult.OK;
                    };
                    _dialog.ShowDialog();
                }
                // The message lists every file written, joined with ", ", even when a later entry
                // failed. Nothing is shown when no file was written.
                if (list.Count > 0)
                {
                    messageManagerKobetu.IsDetailMessageDisp = true;
                    messageManagerKobetu.MessageShow("HOTEI047", new string[] { string.Join(", ",list.ToArray()), dir_ });
                    messageManagerKobetu.IsDetailMessageDisp = false;
                }
            }
            catch
            {
            }

            // Returns true whenever no entry threw, including when dic_ was empty or every entry
            // was skipped.
            return _result != "Cancel024";
        }
        #endregion

        #region 【CSV入力】
        /// <summary>
        /// Reads the file into table_ and gives each line an errType: 0 ok, 1 no grid row with that
        /// name, 2 name repeated in the file, 3 name repeated in the grid, 4 not 12 digits, 5
        /// neither 12 nor 13 digits, 6 not numeric. The first line is treated as the header and
        /// skipped.
        /// </summary>
        private void SetCSVTable(DataTable table_, TextFieldParser parser_, MynumberGrid grid_,bool isKojinOnly_,Lambda.DialogProgress1 progress_)
        {
            try
            {
                // i counts every parsed line, header included, so the first data line gets
                // viewIndex 1 and the numbers match line positions in the file.
                int i = -1;

                string t1 = "";
                string t2 = "";

                while (!parser_.EndOfData)
                {
                    // ReadFields runs before the inner try, so an exception from parsing leaves
                    // this method through the rethrow. Only errors in the per-line handling are
                    // swallowed.
                    string[] ww1 = parser_.ReadFields();
                    // A line that cannot be read is dropped silently.
                    try
                    {
                        i++;
                        #region [行単位処理]
                        // The header is skipped by position, so the first line is dropped whatever
                        // it holds, even if it is data.
                        if (i == 0)
                        {
                            continue;
                        }


                        t1 = "";
                        // Tabs and line breaks are removed from the name, but its spaces are kept.
                        // Spaces are stripped only in adjust_shimei, which the checks compare on.
                        t1 = ww1[0].ToString();
                        t1 = t1.Replace("\t", "");
                        t1 = t1.Replace("\r", "").Replace("\n", "");

                        // A line with only one field keeps the number as empty, so it later fails
                        // the digit-count check.
                        try
                        {
                            // t2 is reset before the index, so a one-field line stores an empty
                            // number rather than the previous line's number.
                            t2 = "";
                            t2 = ww1[1].ToString();
                            t2 = t2.Replace("\t", "");
                            t2 = t2.Replace("\r", "").Replace("\n", "");
                            // Both half-width and full-width spaces are stripped from the number.
                            t2 = t2.Replace(" ", "").Replace("　", "");
                        }
                        catch
                        {
                        }
                        DataRow row = table_.NewRow();
                        row.BeginEdit();
                            // viewIndex holds the file line number. GetErrMsg sorts on it, so
                            // names in the error text appear in file order.
                            row["viewIndex"] = i;
                            row["shimei"] = t1;
                            row["myNumber"] = t2;
                            // Names are compared without half- or full-width spaces, so "山田 太郎"
                            // matches "山田太郎".
                            row["adjust_shimei"] = t1.Replace(" ", "").Replace("　", "");
                            // errType is an Int32 column, so the string is converted when set, and
                            // the checks below compare its ToString() with "0" to "6".
                            row["errType"] = "0";
                        row.EndEdit();

                        table_.Rows.Add(row);
                        #endregion
                    }
                    catch
                    {
                    }
                }
                // Progress moves in quarters: 25 after reading, 50 after grid matching, 75 after
                // the duplicate check and 100 after the number checks.
                progress_.SetPosition(25);


                bool found = false;
                //マスタとオブジェクトが正しいかをチェックする
                for (int i2 = 0; i2 < table_.Rows.Count; i2++)
                {
                    found = false;
                    // Names are compared with all half- and full-width spaces removed on both
                    // sides, so the grid name 山田 太郎 matches a file name 山田太郎.
                    t1 = table_.Rows[i2]["adjust_shimei"].ToString();
                    // The loop bound comes from grid_.Uds.Rows but the names are read through
                    // grid_.Rows by the same index. Both collections must therefore list the same
                    // rows in the same order.
                    for (int i1 = 0; i1 < grid_.Uds.Rows.Count; i1++)
                    {
                        if (t1 == grid_.Rows[i1].GetCellValue("shimei").ToString().Replace(" ", "").Replace("　", ""))
                        {
                            // A second grid row with the same name marks the line 3. Code 3 is
                            // kept even if later steps run.
                            if (found)
                            {
                                // Two grid rows with the same stripped name give 3 and stop the
                                // search. A single match leaves the line at 0.
                                table_.Rows[i2]["errType"] = "3";
                                break;
                            }
                            found = true;
                        }
                    }

                    // A line with no matching grid row gets 1. The duplicate and number checks
                    // below never change a 1.
                    if(! found)
                    {
                        table_.Rows[i2]["errType"] = "1";
                    }
                }
                progress_.SetPosition(50);

                //同一側名のチェック
                DataRow[] results = table_.Select("", "adjust_shimei");
                // Sorting by adjust_shimei puts equal names next to each other, so a line is a
                // file duplicate when the line above or below has the same name. For example,
                // lines A, B, A sort to A, A, B, and both A lines get 2. Any code other than 1 is
                // replaced, so a line at 3 also becomes 2 when its name repeats in the file.
                for (int i2 = 0; i2 < results.Length; i2++)
                {
                    if(i2-1 >=0)
                    {
                        if (results[i2]["adjust_shimei"].ToString() == results[i2 - 1]["adjust_shimei"].ToString() && results[i2]["errType"].ToString() != "1")
                        {
                            results[i2]["errType"] = "2";
                        }
                    }
                    if (i2 + 1 < results.Length)
                    {
                        if (results[i2]["adjust_shimei"].ToString() == results[i2 + 1]["adjust_shimei"].ToString() && results[i2]["errType"].ToString() != "1")
                        {
                            results[i2]["errType"] = "2";
                        }
                    }
                }
                progress_.SetPosition(75);

                // Number checks run only on lines still at 0, and each line gets at most one of 4,
                // 5 or 6, because of the continue statements.
                for (int i2 = 0; i2 < table_.Rows.Count; i2++)
                {
                    t1 = table_.Rows[i2]["myNumber"].ToString();

                    //個人番号なにもしくは桁数不足のチェック
                    if(table_.Rows[i2]["errType"].ToString()== "0")
                    {
                        // For kinds other than 社員情報 only 12 digits are accepted. The employee list
                        // also accepts 13 digits.
                        if (isKojinOnly_)
                        {
                            // isKojinOnly_ is true for every kind but 社員情報. For those kinds a
                            // 13-digit value gets 4, and so does an empty number.
                            if (t1.Length != 12)
                            {
                                table_.Rows[i2]["errType"] = "4";
                                continue;
                            }
                        }
                        else
                        {
                            // For 社員情報, a 13-digit value passes this test, but an 11-digit or
                            // empty one gets 5.
                            if(t1.Length != 12 && t1.Length != 13)
                            {
                                table_.Rows[i2]["errType"] = "5";
                                continue;
                            }
                        }

                        // Length is checked before IsNumeric. A 12-character value containing a
                        // letter gets 6, while a shorter one with a letter gets 4 or 5 instead.
                        if (!MynumberGrid.IsNumeric(t1))
                        {
                            table_.Rows[i2]["errType"] = "6";
                        }
                    }
                }
                progress_.SetPosition(100);

            }
            catch { throw; }
        }

        /// <summary>
        /// Appends one line per distinct name in rows_, so a name that repeats in the file is
        /// listed once.
        /// </summary>
        private string AdjustErrMsg(DataRow[] rows_,string msg_)
        {
            // ret starts from msg_, so each call appends to the text built so far and returns the
            // whole string.
            string ret = msg_;
            try
            {
                List<string> list = new List<string>();
                for (int i = 0; i < rows_.Length; i++)
                {
                    // Duplicates are judged on the raw shimei, so two lines whose names differ
                    // only in spacing are both listed.
                    string shimei = rows_[i]["shimei"].ToString();
                    if (!list.Contains(shimei))
                    {
                        // Each name line is indented with three full-width spaces and ends with
                        // the platform newline.
                        ret += "　　　氏名：" + shimei + System.Environment.NewLine;
                        list.Add(shimei);
                    }
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Builds one message with one section per error code, in code order, with a blank line
        /// between sections. Returns "" when every line is 0.
        /// </summary>
        private string GetErrMsg(DataTable table_)
        {
            string ret = "";
            // Each section's rows are ordered by viewIndex, so names appear in file order. A name
            // repeated within one code is listed only once by AdjustErrMsg.
            DataRow[] rows = table_.Select("errType = '1'", "viewIndex");
            if (rows.Length != 0)
            {
                ret += "【読込対象者の不在】" + System.Environment.NewLine + @"　　魔法陣に登録されていない者のマイナンバーデータが入力されています。" + System.Environment.NewLine;
                ret = AdjustErrMsg(rows, ret);
            }

            rows = table_.Select("errType = '2'", "viewIndex");
            if (rows.Length != 0)
            {
                // A blank line separates a section from any section before it. The first section
                // present gets no leading blank line.
                if (ret != "")
                {
                    ret += System.Environment.NewLine;
                }
                ret += "【CSVファイル内のレコード重複】" + System.Environment.NewLine + @"　　CSVファイルにおいて、同一の者（氏名が同じ者）に対し複数の番号が登録されています。" + System.Environment.NewLine;
                ret = AdjustErrMsg(rows, ret);
            }

            rows = table_.Select("errType = '3'", "viewIndex");
            if (rows.Length != 0)
            {
                if (ret != "")
                {
                    ret += System.Environment.NewLine;
                }
                ret += "【魔法陣内のレコード重複】" + System.Environment.NewLine + @"　　魔法陣データに、同一の者（氏名が同じ者）が複数登録されています。" + System.Environment.NewLine;
                ret = AdjustErrMsg(rows, ret);
            }

            rows = table_.Select("errType = '4'", "viewIndex");
            if (rows.Length != 0)
            {
                if (ret != "")
                {
                    ret += System.Environment.NewLine;
                }
                ret += "【番号エラー（未入力や桁数不正）】" + System.Environment.NewLine + @"　　個人番号欄が未入力か、12桁以外の数値が入力されています。" + System.Environment.NewLine;
                ret = AdjustErrMsg(rows, ret);
            }

            // Codes 4 and 5 share the same heading and differ only in the body text: 12 digits
            // only, against 12 or 13 digits.
            rows = table_.Select("errType = '5'", "viewIndex");
            if (rows.Length != 0)
            {
                if (ret != "")
                {
                    ret += System.Environment.NewLine;
                }
                ret += "【番号エラー（未入力や桁数不正）】" + System.Environment.NewLine + @"　　個人（法人）番号欄が未入力か、12桁又は13桁以外の数値が入力されています。" + System.Environment.NewLine;
                ret = AdjustErrMsg(rows, ret);
            }

            rows = table_.Select("errType = '6'", "viewIndex");
            if (rows.Length != 0)
            {
                if (ret != "")
                {
                    ret += System.Environment.NewLine;
                }
                ret += "【データ型変換エラー】" + System.Environment.NewLine + @"　　個人（法人）番号に、文字が入力されています。" + System.Environment.NewLine;
                ret = AdjustErrMsg(rows, ret);
            }
            return ret;
        }
        /// <summary>
        /// Checks the file, shows the errors found and asks whether to go on, then writes the
        /// numbers into the grid rows whose names match.
        /// </summary>
        public void InPutExecute(bool isCSV_, string fileName_, CSVTyohyo csvTyohyo_)
        {
            // _grid is assigned only in the read pass. It stays null when the check pass fails, is
            // cancelled or the user declines, and the refresh at the end is then skipped.
            MynumberGrid _grid = null;

            // The check is made on the file's folder, not on the file. The file's existence and
            // size are checked separately below.
            FileSystemError fse = FSManager.FolderCheck(System.IO.Path.GetDirectoryName(fileName_));
            bool _isInPut = false;

            // Any of the low four flag bits of the folder check stops the import before the file
            // is opened.
            if (((int)fse & 15) != 0)
            {
                // The detail-display setting is saved and put back after the message, so this
                // early exit leaves it as it was.
                bool isDetailDisp = messageManagerKobetu.IsDetailMessageDisp;
                messageManagerKobetu.IsDetailMessageDisp = true;
                messageManagerKobetu.MessageShow("HOTEI039", new string[] { fileName_, FSManager.GetFileSystemErrorString(fse) });
                messageManagerKobetu.IsDetailMessageDisp = isDetailDisp;

                return;
            }
            if (!System.IO.File.Exists(fileName_))
            {
                bool isDetailDisp = messageManagerKobetu.IsDetailMessageDisp;
                messageManagerKobetu.IsDetailMessageDisp = true;
                messageManagerKobetu.MessageShow("HOTEI039", new string[] { fileName_, "ファイルが存在しません" });
                messageManagerKobetu.IsDetailMessageDisp = isDetailDisp;

                return;
            }
            System.IO.FileInfo fi = new System.IO.FileInfo(fileName_);

            // An empty file stops here with HOTEI040, before any stream is opened. This message is
            // shown without changing the detail-display setting.
            if (fi.Length <= 0)
            {
                messageManagerKobetu.MessageShow("HOTEI040", new string[] { fileName_, "ファイルが空（から）です。ファイルの内容を確認してください。" });
                return;
            }

            try
            {
                // Sharing ReadWrite lets the file be read while another program still has it open.
                System.IO.FileStream _inputFileStream = new System.IO.FileStream(fileName_, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                // csvTable keeps one row per data line with its check result. Only the check pass
                // and GetErrMsg use it, and the read pass parses the file again.
                DataTable csvTable = new DataTable();
                csvTable.Columns.Add("viewIndex", typeof(System.Int32));
                csvTable.Columns.Add("shimei", typeof(string));
                csvTable.Columns.Add("myNumber", typeof(string));
                csvTable.Columns.Add("adjust_shimei", typeof(string));
                csvTable.Columns.Add("errType", typeof(System.Int32));

                try
                {
                    //データチェック処理
                    using (Lambda.DialogProgress1 _dialog = new Lambda.DialogProgress1())
                    {
                        _dialog.Text = "CSVファイルの検査中";
                        _dialog.SetFileName(System.IO.Path.GetFileName(fileName_));
                        _dialog.SetCopySize("");
                        // Cancel is offered in both passes. Here, any result other than OK leaves
                        // before the grid is touched.
                        _dialog.SetCancelButtonVisible(true);
                        _dialog.Worker = delegate
                        {
                            try
                            {
                                _dialog.SetPosition(0);
                                // The same stream serves both the check pass and the read pass, so
                                // it is rewound before each one.
                                _inputFileStream.Seek(0, System.IO.SeekOrigin.Begin);
                                // sr supplies only its BaseStream, which is _inputFileStream, and
                                // its CurrentEncoding, which is SHIFT_JIS here, to the parser.
                                StreamReader sr = new StreamReader(_inputFileStream, Encoding.GetEncoding("SHIFT_JIS"));

                                using (System.IO.StreamReader sr2 = new System.IO.StreamReader(fileName_, Encoding.GetEncoding("SHIFT_JIS")))
                                {
                                    // The parser is created with detectEncoding false and
                                    // leaveOpen true. Disposing it therefore leaves
                                    // _inputFileStream open for the read pass, and the finally
                                    // block closes it.
                                    using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new TextFieldParser(sr.BaseStream, sr.CurrentEncoding, false, true))
                                    {
                                        // isCSV_ picks a comma or a tab as the only delimiter, so
                                        // the same method reads both CSV and tab-separated files.
                                        parser.SetDelimiters(isCSV_ ? new string[] { "," } : new string[] { "\t" });
                                        MynumberGrid grid = GetGrid( csvTyohyo_);
                                        // isKojinOnly_ is passed as true for every kind except
                                        // 社員情報, which selects the 12-digit rule in SetCSVTable.
                                        SetCSVTable(csvTable, parser, grid,csvTyohyo_ != CSVTyohyo.社員情報, _dialog);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                UTIL.MsgWithErrorHeader(ex.Message);
                                return;
                            }
                            _dialog.DialogResult = DialogResult.OK;
                        };

                        // Only an OK result goes on. Cancel or an exception in the worker leaves
                        // without importing.
                        if (_dialog.ShowDialog() == DialogResult.OK) 
                        {
                            //エラーメッセージ生成
                            string errMsg = GetErrMsg(csvTable);

                            // An empty message means every line passed, and the read pass then
                            // goes ahead without asking.
                            if (errMsg != "")
                            {
                                messageManagerKobetu.IsDetailMessageDisp = true;
                                // Errors do not block the import. The user may choose to carry on,
                                // and any line that matches a grid row by name is then imported.
                                if (messageManagerKobetu.MessageShow("HOTEI050", new string[] { errMsg }) != "Yes")
                                {
                                    return;
                                }
                                messageManagerKobetu.IsDetailMessageDisp = false;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    //データ読込処理
                    using (Lambda.DialogProgress1 _dialog = new Lambda.DialogProgress1())
                    {
                        _dialog.Text = "CSVファイルの読込中";
                        _dialog.SetFileName(System.IO.Path.GetFileName(fileName_));
                        _dialog.SetCopySize("");
                        _dialog.SetCancelButtonVisible(true);
                        // The read pass parses the file again from the start instead of using
                        // csvTable. The error codes found above have no effect on which lines are
                        // written.
                        _dialog.Worker = delegate
                        {
                            try
                            {
                                _dialog.SetPosition(0);
                                _inputFileStream.Seek(0, System.IO.SeekOrigin.Begin);
                                StreamReader sr = new StreamReader(_inputFileStream, Encoding.GetEncoding("SHIFT_JIS"));

                                using (System.IO.StreamReader sr2 = new System.IO.StreamReader(fileName_, Encoding.GetEncoding("SHIFT_JIS")))
                                {
                                    using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new TextFieldParser(sr.BaseStream, sr.CurrentEncoding, false, true))
                                    {
                                        parser.SetDelimiters(isCSV_ ? new string[] { "," } : new string[] { "\t" });

                                        // _grid is assigned before the null check, so the refresh
                                        // at the end runs only when this pass found a grid.
                                        _grid = GetGrid(csvTyohyo_);
                                        if(_grid == null)
                                        {
                                            return;
                                        }

                                        // New order values start one past the highest ViewIndex
                                        // among filled rows.
                                        int newViewIndex = 0;
                                        // Rows with an empty number are ignored. On filled rows,
                                        // ViewIndex must parse as an int, otherwise int.Parse
                                        // throws and the pass stops with an error message.
                                        for(int i3 = 0;i3< _grid.Rows.Count; i3++)
                                        {
                                            if (_grid.Rows[i3].GetCellValue("Number").ToString() == "")
                                            {
                                                continue;
                                            }
                                            if(int.Parse((_grid.Rows[i3].GetCellValue("ViewIndex").ToString()))> newViewIndex)
                                            {
                                                newViewIndex = int.Parse((_grid.Rows[i3].GetCellValue("ViewIndex").ToString()));
                                            }
                                        }

                                        // With filled ViewIndex values 0, 3 and 5, the next value
                                        // is 6. With no filled rows, it is 1.
                                        newViewIndex++;

                                        string t1 = "";

                                        int i2 = -1;
                                        // Every data line whose name matches a grid row is
                                        // written, even one marked 2, 4, 5 or 6 earlier. When a
                                        // name repeats in the file, each occurrence writes in
                                        // turn, so the last one in the file wins.
                                        while (!parser.EndOfData)
                                        {
                                            string[] ww1 = parser.ReadFields();
                                            try
                                            {
                                                i2++;
                                                #region [行単位処理]
                                                if (i2 == 0)
                                                {
                                                    continue;
                                                }

                                                t1 = "";
                                                t1 = ww1[0].ToString();
                                                t1 = t1.Replace("\t", "");
                                                t1 = t1.Replace("\r", "").Replace("\n", "");
                                                // Spaces are stripped here too, so the name matches
                                                // grid names stripped the same way inside the loop.
                                                t1 = t1.Replace(" ", "").Replace("　", "");
                                                // Only the first grid row with a matching name gets
                                                // the number.
                                                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow wrow in _grid.Rows)
                                                {
                                                    // Matching walks _grid.Rows, while the renumbering
                                                    // of linked rows below walks _grid.Rows.All.
                                                    if (t1 == wrow.GetCellValue("shimei").ToString().Replace(" ", "").Replace("　", ""))
                                                    {
                                                        t1 = "";
                                                        // On a one-field line, ww1[1] throws. The inner
                                                        // catch then drops the line and leaves the matched
                                                        // grid row unchanged.
                                                        t1 = ww1[1].ToString();
                                                        t1 = t1.Replace("\t", "");
                                                        t1 = t1.Replace("\r", "").Replace("\n", "");
                                                        t1 = t1.Replace(" ", "").Replace("　", "");

                                                        // Short numbers are left-padded to 12 digits, e.g.
                                                        // "12345" becomes "000000012345". Longer values are
                                                        // kept as they are.
                                                        string t2 = t1.PadLeft(12, '0');

                                                        //前に入力してあれば削除
                                                        if (wrow.GetCellValue("SubKey").ToString() != "")
                                                        {
                                                            //削除チェック
                                                            List<string> keys = new List<string>();

                                                            // A row with a SubKey is cut loose from its links.
                                                            // Every row whose SubKey equals this row's Key or
                                                            // its own SubKey is moved to the end of the order.
                                                            keys.Add(wrow.GetCellValue("Key").ToString());
                                                            keys.Add(wrow.GetCellValue("SubKey").ToString());

                                                            // Each linked row takes the next value in turn. For
                                                            // example, two linked rows with newViewIndex at 6
                                                            // become 6 and 7, and the next new value is 8.
                                                            foreach(Infragistics.Win.UltraWinGrid.UltraGridRow wrow2 in _grid.Rows.All)
                                                            {
                                                                if(keys.Contains(wrow2.GetCellValue("SubKey").ToString()))
                                                                {
                                                                    wrow2.SetCellValue("ViewIndex", newViewIndex);
                                                                    newViewIndex++;
                                                                }
                                                            }

                                                            // The new key is built from the kind's ID, "_", and
                                                            // a unique key seeded with the first three
                                                            // characters of that ID. The ID must therefore be at
                                                            // least three characters long.
                                                            wrow.SetCellValue("Key", D[csvTyohyo_.ToString()+"_ID"].S + "_" + MahoujinCipher.CipherUtility.GenerateUniqueKey(D[csvTyohyo_.ToString() + "_ID"].S.Substring(0, 3)));
                                                            // SubKey is cleared after the new Key is set, so the
                                                            // row stops pointing at a parent and later saves
                                                            // treat it as top-level.
                                                            wrow.SetCellValue("SubKey", "");

                                                            if(csvTyohyo_ == CSVTyohyo.社員情報)
                                                            {
                                                                // ViewIndex is read as it is now, and only a match
                                                                // with viewIndexOfDependentsInColumnD changes the
                                                                // relationship to その他.
                                                                if(wrow.GetCellValue("ViewIndex").ToString() == viewIndexOfDependentsInColumnD)
                                                                {
                                                                    wrow.SetCellValue("zokugara", "その他");
                                                                }
                                                            }
                                                        }
                                                        // The padded text is stored whatever the check pass
                                                        // found for this line. A value of 12 or more
                                                        // characters, including non-digit text, is stored
                                                        // unchanged.
                                                        wrow.SetCellValue("Number", t2);
                                                        // changeMynumFlag2 is set to 1 for every row this
                                                        // import writes, whether or not the number actually
                                                        // changed.
                                                        wrow.SetCellValue("changeMynumFlag2", "1");

                                                        // The first-change flag is set only when empty, so a
                                                        // value already there is kept.
                                                        if (string.IsNullOrEmpty((string)wrow.Cells["changeMynumFlag"].Value))
                                                        {
                                                            wrow.SetCellValue("changeMynumFlag", "1");
                                                        }
                                                        break;
                                                    }
                                                }
                                                #endregion
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                // _isInPut is set once parsing finishes, even when no line matched
                                // a grid row. The success message and the Modified flag follow any
                                // completed read.
                                _isInPut = true;
                            }
                            catch (Exception ex)
                            {
                                UTIL.MsgWithErrorHeader(ex.Message);
                                return;
                            }
                            _dialog.DialogResult = DialogResult.OK;
                        };
                        _dialog.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    // Err2 marks exceptions thrown around the two dialogs rather than inside their
                    // workers. The stream is closed in the finally block either way.
                    messageManagerKobetu.MessageShow("HOTEI041", new string[] { "Err2: ", ex.Message });
                }
                finally
                {
                    _inputFileStream.Close();
                }
            }
            catch (Exception ex)
            {
                // Err3 covers failures before the passes, such as the FileStream constructor
                // failing to open the file.
                messageManagerKobetu.MessageShow("HOTEI041", new string[] { "Err3: ", ex.Message });
            }

            // _grid is null when the read pass never ran or found no grid, and then no refresh or
            // save flag is done.
            if (_grid == null)
            {
                return;
            }
           // These refresh steps run whenever _grid was found, even when the read pass then failed
           // or no line matched.
           _grid.RefreshKubunBikou();
           SetIsCorrected(_grid);
            _grid.Refresh();

            // Only a completed read marks the data as modified and shows HOTEI048, with the file
            // name and folder as its two parameters.
            if (_isInPut)
            {
                //データ変更フラグON
                this.D.CipherD.Modified = true;
                messageManagerKobetu.IsDetailMessageDisp = true;
                messageManagerKobetu.MessageShow("HOTEI048", new string[] { System.IO.Path.GetFileName(fileName_), System.IO.Path.GetDirectoryName(fileName_) });
                messageManagerKobetu.IsDetailMessageDisp = false;
            }
        }
        #endregion

        #region [基本情報]
        /// <summary>
        /// Rebuilds the submitter grid. It holds one row only when the submitter name is set, and
        /// is empty otherwise.
        /// </summary>
        private void KihonInit()
        {
            //グリッドの描画を中断する
            this.mynumberGrid3.SuspendLayout();
            // Rows are cleared first, so repeated calls never leave more than one row in the
            // submitter grid.
            try
            {
                //行をすべて削除
                mynumberGrid3.Uds.Rows.Clear();

                //入力日付が記載されている場合は出力
                if (D["X_TYOSYUGIMUSYANM"].S != "")
                {
                    //行追加、基本型
                    Infragistics.Win.UltraWinDataSource.UltraDataRow row = mynumberGrid3.Uds.Rows.Add();

                    //マイナンバー情報
                    //提出者も本人マイナンバーを使用するのでシートから持ってくる
                    System.Data.DataRow rowCipher = null;
                    // The filter is built even when KKIHON_T_3_1_1 is empty. The checks below
                    // decide whether it is used.
                    string filter = "mynumber_id = '" + D["KKIHON_T_3_1_1"].S + "'";
                    // IsNUMBER1Table guards both NUMBER1 lookups in this method. Without the
                    // table, rowCipher stays null and teiseiNumber stays empty.
                    if (IsNUMBER1Table)
                    {
                        // The saved number is looked up only when the NUMBER1 table exists and the
                        // key is set.
                        if (D["KKIHON_T_3_1_1"].S != "" && D.CipherD.T.Tables["NUMBER1"].Select(filter).Length != 0)
                        {
                            // The Select is run again to take the first row. If several saved rows
                            // share the id, the first one returned is used.
                            rowCipher = D.CipherD.T.Tables["NUMBER1"].Select(filter)[0];
                        }
                    }
                    // rowCipher is passed as null when no saved row was found, and the key is
                    // passed even when it is empty.
                    SetGridSub(row, rowCipher, D["KKIHON_T_3_1_1"].S);

                    //No
                    row["No"] = D["X_Number"].S;
                    //氏名
                    row["shimei"] = D["X_TYOSYUGIMUSYANM"].S;

                    //マイナンバーフィールド名
                    row["mynumFno"] = "KKIHON_T_3_1_1";
                    //訂正前Key
                    row["teiseiKey"] = D["KKIHON_T_3_1_3"].S;
                    //訂正前SrcKey
                    row["teiseiSrcKey"] = D["KKIHON_T_3_1_5"].S;
                    //訂正前番号
                    row["teiseiNumber"] = "";
                    if (IsNUMBER1Table)
                    {
                        // The pre-correction number is read from the saved row of the correction
                        // key. It stays empty when no such row exists.
                        if (D["KKIHON_T_3_1_3"].S != "")
                        {
                            System.Data.DataRow[] rowsCipher = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", D["KKIHON_T_3_1_3"].S));
                            if (rowsCipher.Length != 0)
                            {
                                // The stored mynumber value is copied as it is, so the
                                // pre-correction number shows the saved invalid number for the
                                // correction key.
                                row["teiseiNumber"] = rowsCipher[0]["mynumber"];
                            }
                        }
                    }
                }
                //色をグレーに変更
                mynumberGrid3.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
                //文字の色も変更しておく
                mynumberGrid3.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
            }
            catch { }

            // SetKubun and SetIsCorrected run even when the grid has no row or the try block
            // failed part-way.
            mynumberGrid3.SetKubun();
            SetIsCorrected(mynumberGrid3);

            //グリッドの描画を再開する
            this.mynumberGrid3.ResumeLayout();
        }
        private void mynumberGrid3_AfterRowActivate(object sender, EventArgs e)
        {
            // The labels are reset to Colon first, so with no active row, or after an error below,
            // they show only that text.
            labelNo.Text = Colon;
            labelMei.Text = Colon;

            try
            {
                if (mynumberGrid3.ActiveRow != null)
                {
                    // The labels show the stored number and the submitter name from their fields,
                    // not values read from the grid cells.
                    labelNo.Text = Colon + D["X_Number"].S;
                    labelMei.Text = Colon + D["X_TYOSYUGIMUSYANM"].S;
                    // The invalidate button is enabled only when the active row is itself the
                    // source of a correction, that is when its Key equals a non-empty
                    // teiseiSrcKey.
                    buttonInvalidKKIHON.Enabled = (string)mynumberGrid3.ActiveRow.Cells["teiseiSrcKey"].Value != "" &&
                        (string)mynumberGrid3.ActiveRow.Cells["Key"].Value == (string)mynumberGrid3.ActiveRow.Cells["teiseiSrcKey"].Value;
                }
            }
            catch { }
            //ボタンの有効/無効
            EnableControl();
        }
        #endregion
    }
}
