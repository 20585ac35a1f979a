/*
 * Fills three Infragistics grids with rows for entering and correcting individual numbers. People
 * come from the form's data set D, and stored numbers are looked up by id in D.CipherD's NUMBER1
 * table. SyainInit builds mynumberGrid1 from KSYAIN1 employees and their KOBETU2 dependents;
 * SetSyainList then lists employees in dataGridView1, and HiddenSyainSyousai shows only the grid
 * rows whose filter matches the selected employee. TaisyokuInit and HousyuInit build mynumberGrid4
 * and mynumberGrid5 with one row per TAISYK1 or KJUKYU1 record, and every grid row records
 * mynumColumn, srcVIEWIDX, teiseiKey, teiseiSrcKey and teiseiNumber. Most methods wrap their work
 * in a catch that drops exceptions, so a failure stops filling while the calls placed after the
 * try still run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.MyNumberInput;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// マイナンバー入力クラス
    /// </summary>
    public partial class MyNumberInputDialogHotei2 : FormMyNumberBase
    {
        /// <summary>
        /// Rebuilds mynumberGrid1 from scratch. For each KSYAIN1 employee in VIEWIDX order it walks
        /// the KOBETU2 rows whose VIEWIDX equals the employee's C1, and only while the employee's
        /// name C14 is non-empty. For each such row it adds a self row, up to eleven dependent
        /// rows, an optional column-D dependent row and an optional retirement-income row.
        /// Afterwards it runs the grid checks, grays the name and relationship columns, rebuilds
        /// the employee list and hides rows not belonging to the selected employee.
        /// </summary>
        private void SyainInit()
        {
            List<string> listKsyainNumber = new List<string>();

            mynumberGrid1.SuspendLayout();

            try
            {
                splitContainer1.SplitterDistance = Utility.AdjustDPI(this.Handle, splitContainer1.SplitterDistance);

                //-------------------------------------------------------------
                // 情報のクリア
                this.mynumberGrid1.Uds.Rows.Clear();

                // An empty filter returns every KSYAIN1 row; sorting by VIEWIDX fixes the order in
                // which employees' rows are added to the grid.
                DataRow[] rows_KSYAIN = this.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
                for (int r = 0; r < rows_KSYAIN.Length; r++)
                {
                    // C1 is inserted without quotes, so it is compared as a number against
                    // KOBETU2's VIEWIDX; an employee with no matching KOBETU2 row adds no grid
                    // rows at all, not even the self row.
                    DataRow[] rows_KOBETU2 = this.D.T.Tables["KOBETU2"].Select("VIEWIDX = " + rows_KSYAIN[r]["C1"], "VIEWIDX");

                    for (int k = 0; k < rows_KOBETU2.Length; k++)
                    {
                        // skey keeps the self row's Key so that the dependent, column-D and
                        // retirement rows added for the same KOBETU2 row can point back to it
                        // through SubKey; it stays empty if no self row was added in this pass.
                        String skey = "";

                        //-------------------------------------------------------------
                        // 本人を登録
                        if (rows_KSYAIN[r]["C14"].ToString() != "")
                        {
                            UltraDataRow ultraDataRow;
                            // Stays null when NUMBER1 is unavailable, the id is empty or no
                            // NUMBER1 row has this mynumber_id; SetGridSub then receives null in
                            // place of a stored record.
                            DataRow rowMynumberRecord = null;

                            if (listKsyainNumber.IndexOf(rows_KSYAIN[r]["C34"].ToString()) == -1)
                            {
                                ultraDataRow = this.mynumberGrid1.Uds.Rows.Add();

                                //-------------------------------------------------------------
                                // IDと一致するマイナンバーを検索
                                String wherenttn = "mynumber_id = '" + rows_KSYAIN[r]["C34"] + "'";
                                // The id in C34 is tested for emptiness before any lookup; the
                                // same Select runs twice, once to test for a match and once to
                                // take the first one.
                                if (this.IsNUMBER1Table && rows_KSYAIN[r]["C34"].ToString() != "" &&
                                    this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "").Length != 0)
                                {
                                    rowMynumberRecord = this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "")[0];
                                }
                                // SetGridSub gets the matched NUMBER1 row or null, plus the raw id
                                // text from C34.
                                SetGridSub(ultraDataRow, rowMynumberRecord, rows_KSYAIN[r]["C34"].ToString());

                                ultraDataRow["shimei"] = rows_KSYAIN[r]["C14"].ToString();

                                ultraDataRow["zokugara"] = "本人";

                                // KEY文字列を取得
                                skey = ultraDataRow["Key"].ToString();

                                // An empty SubKey with ViewIndex "0" marks a self row;
                                // mynumberGrid1_CellChange and TenkiDeleteDay find self rows by
                                // ViewIndex "0".
                                ultraDataRow["SubKey"] = "";
                                ultraDataRow["ViewIndex"] = "0";
                                // filter holds the KOBETU2 VIEWIDX, which equals the employee's C1
                                // because of the Select above; HiddenSyainSyousai,
                                // CreateNoInputSyainList and TenkiDeleteDay group grid rows by
                                // this value.
                                ultraDataRow["filter"] = rows_KOBETU2[k]["VIEWIDX"].ToString();

                                // 旧扶養にしなくていいモノ
                                ultraDataRow["oldFuyou"] = "0";

                                ultraDataRow["No"] = rows_KSYAIN[r]["C11"].ToString();

                                ultraDataRow["furigana"] = rows_KSYAIN[r]["C13"].ToString();

                                // mynumColumn and srcVIEWIDX record where this row's id came from,
                                // here column C34 of the KSYAIN1 row with this VIEWIDX.
                                ultraDataRow["mynumColumn"] = "C34";
                                ultraDataRow["srcVIEWIDX"] = rows_KSYAIN[r]["VIEWIDX"].ToString();

                                // teiseiKey (C36) is the id looked up below for teiseiNumber;
                                // teiseiSrcKey (C38) is compared with Key when deciding whether
                                // buttonInvalidKSYAIN is enabled.
                                ultraDataRow["teiseiKey"] = rows_KSYAIN[r]["C36"].ToString();
                                ultraDataRow["teiseiSrcKey"] = rows_KSYAIN[r]["C38"].ToString();

                                ultraDataRow["teiseiNumber"] = "";
                                // teiseiNumber stays empty unless NUMBER1 exists, C36 is non-empty
                                // and a NUMBER1 row has that id; only the first match is used.
                                if (this.IsNUMBER1Table && rows_KSYAIN[r]["C36"].ToString() != "")
                                {
                                    DataRow[] rowsMynumber = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", rows_KSYAIN[r]["C36"]));
                                    if (rowsMynumber.Length != 0)
                                    {
                                        ultraDataRow["teiseiNumber"] = rowsMynumber[0]["mynumber"];

                                    }
                                }
                            }
                            //-------------------------------------------------------------
                            // 扶養家族の情報
                            for (int i = 1; i < 12; i++)
                            {
                                // Name and relationship columns step by 20 per dependent slot: i =
                                // 1 gives C421 and C422, and i = 11 gives C621 and C622.
                                int cb = 401 + 20 * i;
                                int cc = 402 + 20 * i;

                                // マイナンバー項目
                                int nttn = 1482 + 20 * i;

                                // マイナンバー訂正元項目　(NUMBER1)
                                int nttnTeisei = (i == 1) ? 1506 : 1485 + 20 * i;

                                // Slot i takes its id from C(1482 + 20i) and its correction id
                                // from C(1485 + 20i), except slot 1, which uses C1506. For
                                // example, i = 1 gives id C1502 and correction C1506, while i = 2
                                // gives C1522 and C1525. A slot whose name column is empty adds no
                                // row.
                                if (rows_KOBETU2[k]["C" + cb].ToString() != "" && listKsyainNumber.IndexOf(rows_KOBETU2[k]["C" + nttn].ToString()) == -1)
                                {
                                    ultraDataRow = this.mynumberGrid1.Uds.Rows.Add();

                                    //-------------------------------------------------------------
                                    // IDと一致するマイナンバーを検索
                                    rowMynumberRecord = null;
                                    // Same NUMBER1 lookup as for the self row, keyed by this
                                    // slot's id column.
                                    String wherenttn = "mynumber_id = '" + rows_KOBETU2[k]["C" + nttn] + "'";
                                    if (this.IsNUMBER1Table && rows_KOBETU2[k]["C" + nttn].ToString() != "" &&
                                        this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "").Length != 0)
                                    {
                                        rowMynumberRecord = this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "")[0];
                                    }
                                    SetGridSub(ultraDataRow, rowMynumberRecord, rows_KOBETU2[k]["C" + nttn].ToString());

                                    //-------------------------------------------------------------
                                    // 扶養親族で個人番号未登録の場合は、該当データのid項目にダミーIDを登録する
                                    if (rowMynumberRecord == null)
                                    {
                                        // With no stored number, the slot's id column in KOBETU2
                                        // is overwritten with the new grid row's Key, so the data
                                        // row and the grid row share that id from here on; this
                                        // changes the loaded data set as well as the grid.
                                        rows_KOBETU2[k]["C" + nttn] = ultraDataRow["Key"];
                                    }

                                    ultraDataRow["shimei"] = rows_KOBETU2[k]["C" + cb].ToString();
                                    ultraDataRow["zokugara"] = rows_KOBETU2[k]["C" + cc].ToString();

                                    // SubKey links the dependent to the self row added for the
                                    // same KOBETU2 row, and ViewIndex carries the slot number 1 to
                                    // 11.
                                    ultraDataRow["SubKey"] = skey;
                                    ultraDataRow["ViewIndex"] = i.ToString();
                                    ultraDataRow["filter"] = rows_KOBETU2[k]["VIEWIDX"].ToString();

                                    // 旧扶養にしなくていいモノ
                                    ultraDataRow["oldFuyou"] = "0";

                                    ultraDataRow["No"] = rows_KSYAIN[r]["C11"].ToString();

                                    // shimei2 repeats the employee's name on each dependent row;
                                    // the self row does not set it here.
                                    ultraDataRow["shimei2"] = rows_KSYAIN[r]["C14"].ToString();

                                    ultraDataRow["mynumColumn"] = String.Format("C{0}", nttn);
                                    ultraDataRow["srcVIEWIDX"] = rows_KOBETU2[k]["VIEWIDX"].ToString();

                                    ultraDataRow["teiseiKey"] = rows_KOBETU2[k]["C" + nttnTeisei].ToString();
                                    // The correction source column starts at C1508 and steps by 20
                                    // per slot: i = 1 gives C1508 and i = 3 gives C1548.
                                    ultraDataRow["teiseiSrcKey"] = rows_KOBETU2[k]["C" + (1508 + 20 * (i - 1))].ToString();

                                    ultraDataRow["teiseiNumber"] = "";
                                    if (this.IsNUMBER1Table && rows_KOBETU2[k]["C" + nttnTeisei].ToString() != "")
                                    {
                                        DataRow[] rowsMynumber = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", rows_KOBETU2[k]["C" + nttnTeisei]));
                                        if (rowsMynumber.Length != 0)
                                        {
                                            ultraDataRow["teiseiNumber"] = rowsMynumber[0]["mynumber"];
                                        }
                                    }

                                }
                            }
                            //****************************************************************************************
                            // D列の扶養親族情報
                            if (this.D["KKIHON_T_1_1_19"].I == 0)
                            {
                                // Runs only when D["KKIHON_T_1_1_19"].I is 0. It takes the KOBETU8
                                // row sharing this KOBETU2 row's VIEWIDX, quoted here as text, and
                                // uses only the first match.
                                DataRow[] rowsAdap = this.D.T.Tables["KOBETU8"].Select(string.Format("VIEWIDX = '{0}'", rows_KOBETU2[k]["VIEWIDX"]));
                                if (rowsAdap.Length != 0)
                                {
                                    // The cast to the typed KOBETU8Row lets C1940 and C1950 be
                                    // read as properties.
                                    DB.KOBETU8Row row = (DB.KOBETU8Row)rowsAdap[0];

                                    //スクリプトの対象黄色セルが選択されているか
                                    if (!String.IsNullOrEmpty(row.C1940) &&
                                         // このケースだけ対象
                                         ( row.C1950 == "KOBETU_D_2_C1742" ||
                                           row.C1950 == "KOBETU_D_2_C1772" ||
                                           row.C1950 == "KOBETU_D_2_C1802" ||
                                           row.C1950 == "KOBETU_D_2_C1832" 
                                           ))

                                    {
                                        // A row is added only when C1940 is non-empty and C1950
                                        // names one of the four listed cells. The slot index comes
                                        // from the number in that name. Example:
                                        // "KOBETU_D_2_C1772" splits on '_' into four parts; the
                                        // last part without its leading 'C' is 1772, and (1772 -
                                        // 1742) / 30 gives 1. The names ending in C1742 through
                                        // C1832 give 0 to 3.
                                        ultraDataRow = this.mynumberGrid1.Uds.Rows.Add();

                                        int i = (int.Parse(row.C1950.Split('_')[3].Substring(1)) - 1742) / 30;

                                        string ck;
                                        string nttn;

                                        // For slot i the id column is C(1762 + 30i), the name
                                        // C(1742 + 30i) and the relationship C(1743 + 30i); for i
                                        // = 1 these are C1792, C1772 and C1773.
                                        ck = string.Format("C{0}", 1762 + 30 * i);
                                        nttn = rows_KOBETU2[k][ck].ToString();
                                        //-------------------------------------------------------------
                                        // IDと一致するマイナンバーを検索
                                        if (this.IsNUMBER1Table && nttn != "")
                                        {
                                            DataRow[] rowsMynumber = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", nttn));
                                            // rowMynumberRecord is set on both branches because
                                            // the variable is shared with the rows added earlier
                                            // in this pass.
                                            rowMynumberRecord = rowsMynumber.Length != 0 ? rowsMynumber[0] : null;
                                        }
                                        else
                                        {
                                            rowMynumberRecord = null;
                                        }

                                        SetGridSub(ultraDataRow, rowMynumberRecord, nttn);

                                        //-------------------------------------------------------------
                                        // 扶養親族で個人番号未登録の場合は、該当データのid項目にダミーIDを登録する
                                        if (rowMynumberRecord == null)
                                        {
                                            // The dummy Key is written between BeginEdit and
                                            // EndEdit, while the numbered slots above assign it
                                            // directly.
                                            rows_KOBETU2[k].BeginEdit();
                                            rows_KOBETU2[k][ck] = ultraDataRow["Key"];
                                            rows_KOBETU2[k].EndEdit();
                                        }

                                        ultraDataRow["shimei"] = rows_KOBETU2[k][String.Format("C{0}", 1742 + 30 * i)];
                                        ultraDataRow["zokugara"] = rows_KOBETU2[k][String.Format("C{0}", 1743 + 30 * i)];

                                        ultraDataRow["SubKey"] = skey;
                                        // ViewIndex takes viewIndexOfDependentsInColumnD instead
                                        // of a slot number. This row has no correction data, so
                                        // its teisei fields are empty and buttonInvalidKSYAIN is
                                        // never enabled for it.
                                        ultraDataRow["ViewIndex"] = viewIndexOfDependentsInColumnD;
                                        ultraDataRow["filter"] = rows_KOBETU2[k]["VIEWIDX"].ToString();

                                        // 旧扶養にしなくていいモノ
                                        ultraDataRow["oldFuyou"] = "0";

                                        ultraDataRow["No"] = rows_KSYAIN[r]["C11"].ToString();

                                        ultraDataRow["shimei2"] = rows_KSYAIN[r]["C14"].ToString();

                                        ultraDataRow["mynumColumn"] = ck;
                                        ultraDataRow["srcVIEWIDX"] = rows_KOBETU2[k]["VIEWIDX"].ToString();

                                        ultraDataRow["teiseiKey"] = "";
                                        ultraDataRow["teiseiSrcKey"] = "";

                                        ultraDataRow["teiseiNumber"] = "";

                                    }
                                }
                            }
                            //*************************************************************************************
                            // 従たる給与の退職所得
                            // C1900
                            // 0:被扶養者として国民年金第3号被保険者届出をしていない
                            // 1:被扶養者として国民年金第3号被保険者届出をし、かつ、
                            //   退職所得の受給に関する申告をしています。    
                            // 'KOBETU_D_2_C1902'
                            if (Convert.ToInt32(rows_KOBETU2[k]["C1900"]) ==1 &&
                                 rows_KOBETU2[k]["C1902"].ToString() != string.Empty)
                                 {
                                     //退職所得情報
                                     ultraDataRow = this.mynumberGrid1.Uds.Rows.Add();

                                     //マイナンバー項目
                                     string nttn = "C1916";

                                     // Added only when C1900 converts to 1 and the name C1902 is
                                     // non-empty. The id lives in C1916 and, as for the
                                     // dependents, is replaced by the grid row's Key when NUMBER1
                                     // has no match; despite its name, teiseinttn holds that id,
                                     // not a correction id.
                                     string teiseinttn = rows_KOBETU2[k][nttn].ToString();
                                     //-------------------------------------------------------------
                                     // IDと一致するマイナンバーを検索
                                     if (this.IsNUMBER1Table && teiseinttn != "")
                                     {
                                         DataRow[] rowsMynumber = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", teiseinttn));
                                         rowMynumberRecord = rowsMynumber.Length != 0 ? rowsMynumber[0] : null;
                                     }
                                     else
                                     {
                                         rowMynumberRecord = null;
                                     }

                                     SetGridSub(ultraDataRow, rowMynumberRecord, teiseinttn);

                                     //-------------------------------------------------------------
                                     // 扶養親族で個人番号未登録の場合は、該当データのid項目にダミーIDを登録する
                                     if (rowMynumberRecord == null)
                                     {
                                         rows_KOBETU2[k].BeginEdit();
                                         rows_KOBETU2[k][nttn] = ultraDataRow["Key"];
                                         rows_KOBETU2[k].EndEdit();
                                     }

                                     // Name and relationship come from C1902 and C1903, while the
                                     // correction id and source below come from C1917 and C1918.
                                     ultraDataRow["shimei"] = rows_KOBETU2[k]["C1902"];
                                     ultraDataRow["zokugara"] = rows_KOBETU2[k]["C1903"];

                                     ultraDataRow["SubKey"] = skey;
                                     // viewIndexOfDependentsInRetirementAllowance sets this row's
                                     // ViewIndex apart from the numbered slots 1 to 11 and from
                                     // the self row's "0".
                                     ultraDataRow["ViewIndex"] = viewIndexOfDependentsInRetirementAllowance;
                                     ultraDataRow["filter"] = rows_KOBETU2[k]["VIEWIDX"].ToString();

                                     // 旧扶養にしなくていいモノ
                                     ultraDataRow["oldFuyou"] = "0";

                                     ultraDataRow["No"] = rows_KSYAIN[r]["C11"].ToString();

                                     ultraDataRow["shimei2"] = rows_KSYAIN[r]["C14"].ToString();

                                     ultraDataRow["mynumColumn"] = nttn;
                                     ultraDataRow["srcVIEWIDX"] = rows_KOBETU2[k]["VIEWIDX"].ToString();

                                     ultraDataRow["teiseiKey"] = rows_KOBETU2[k]["C1917"];
                                     ultraDataRow["teiseiSrcKey"] = rows_KOBETU2[k]["C1918"];

                                     ultraDataRow["teiseiNumber"] = "";
                                     if (this.IsNUMBER1Table && rows_KOBETU2[k]["C1917"].ToString() != "")
                                     {
                                         DataRow[] rowsMynumber = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", rows_KOBETU2[k]["C1917"]));
                                         if (rowsMynumber.Length != 0)
                                         {
                                             ultraDataRow["teiseiNumber"] = rowsMynumber[0]["mynumber"];
                                         }
                                     }
                                 }
                        }
                    }
                }

                // Both checks run once on the finished grid rather than once per added row.
                this.mynumberGrid1.SetDoubleCheck();

                this.mynumberGrid1.SetDigitOverCheck();

                // The name and relationship columns are painted gray with black text for the whole
                // column.
                this.mynumberGrid1.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
                this.mynumberGrid1.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
                this.mynumberGrid1.DisplayLayout.Bands[0].Columns["zokugara"].CellAppearance.BackColor = Color.LightGray;
                this.mynumberGrid1.DisplayLayout.Bands[0].Columns["zokugara"].CellAppearance.ForeColor = Color.Black;


                //------------------------------------------
                // 一覧クリア
                SetSyainList();
                // SetSyainList runs first because it reads the freshly filled grid to decide which
                // employees to list and then selects the first one; HiddenSyainSyousai shows the
                // grid rows for that selection.
                HiddenSyainSyousai();

            }
            catch
            {
            }

            // Runs outside the try, so it still runs on a partly filled grid if filling threw.
            SetIsCorrected(mynumberGrid1);

            this.mynumberGrid1.ResumeLayout();
        }

        /// <summary>
        /// True for grid rows whose ViewIndex text is "12".
        /// </summary>
        private bool SkipColumnD(UltraGridRow gridRow)
        {
            return gridRow.Cells["ViewIndex"].Value.ToString() == "12";
        }
        /// <summary>
        /// Enables buttonInvalidKSYAIN only when the active row's teiseiSrcKey is non-empty and
        /// equal to its Key. A cell value that is not a string makes the cast throw, and the catch
        /// then leaves the button as it was.
        /// </summary>
        private void mynumberGrid1_AfterRowActivate(object sender, EventArgs e)
        {
            try
            {
                if (this.mynumberGrid1.ActiveRow != null)
                {
                    this.buttonInvalidKSYAIN.Enabled = (string)this.mynumberGrid1.ActiveRow.Cells["teiseiSrcKey"].Value != ""
                           && (string)this.mynumberGrid1.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid1.ActiveRow.Cells["teiseiSrcKey"].Value;

                }
            }
            catch
            {
            }
        }

        //*************************************************************
        private void SetSyainList()
        {
            // Lists employees with a non-empty C14 in VIEWIDX order. With checkBoxInput checked,
            // only employees that have at least one grid row without a number are listed; they are
            // matched by C1 against the filter values from CreateNoInputSyainList, so
            // mynumberGrid1 must be filled before this runs.
            List<string> listNoData;

            this.dataGridView1.SuspendLayout();

            try
            {
                listNoData = CreateNoInputSyainList();


                this.dataGridView1.Rows.Clear();

                DataRow[] rows = this.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");

                int rowCount = rows.Length;
                for (int i = 0; i < rowCount; i++)
                {
                    if (rows[i]["C14"].ToString() != "")
                    {
                        if (checkBoxInput.Checked)
                        {
                            if (listNoData.IndexOf(rows[i]["C1"].ToString()) != -1)
                            {
                                // Each list row carries C11, C14 and C1; C1 is the value later
                                // compared with the grid rows' filter.
                                this.dataGridView1.Rows.Add(new object[] { rows[i]["C11"], rows[i]["C14"], rows[i]["C1"] });
                            }
                        }
                        else
                        {
                            this.dataGridView1.Rows.Add(new object[] { rows[i]["C11"], rows[i]["C14"], rows[i]["C1"] });
                        }
                    }
                }
                if (this.dataGridView1.Rows.Count > 0)
                {
                    this.dataGridView1.Rows[0].Selected = true;
                }
            }
            catch
            {
            }

            this.dataGridView1.ResumeLayout();

        }
        // 社員詳細の表示行を切り替える
        private void HiddenSyainSyousai()
        {
            // All rows are hidden first, so when dataGridView1 has no current row the grid shows
            // nothing.
            try
            {
                for (int i = 0; i < this.mynumberGrid1.Rows.Count; i++)
                {
                    this.mynumberGrid1.Rows[i].Hidden = true;
                }

                if (this.dataGridView1.CurrentRow == null)
                {
                    return;
                }

                for (int i = 0; i < this.mynumberGrid1.Rows.Count; i++)
                {
                    // A row is shown when its filter equals the current employee's key cell; with
                    // checkBoxInput checked, it is shown only if its Number is still empty.
                    if (this.dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells["key"].Value.ToString() == this.mynumberGrid1.Rows[i].Cells["filter"].Value.ToString())
                    {
                        if (checkBoxInput.Checked)
                        {
                            if (this.mynumberGrid1.Rows[i].Cells["Number"].Value.ToString() == "")
                            {
                                this.mynumberGrid1.Rows[i].Hidden = false;

                            }
                        }
                        else
                        {
                            this.mynumberGrid1.Rows[i].Hidden = false;
                        }
                    }
                }

                // Visible rows with oldFuyou "1" get a gray, read-only Number cell, and all others
                // get the default color and an editable cell, which undoes an earlier lock;
                // SyainInit sets oldFuyou to "0" on every row it adds.
                for (int i = 0; i < this.mynumberGrid1.Rows.Count; i++)
                {
                    if (!this.mynumberGrid1.Rows[i].Hidden)
                    {
                        if (this.mynumberGrid1.Rows[i].Cells["oldFuyou"].Value.ToString() == "1")
                        {
                            this.mynumberGrid1.Rows[i].Cells["Number"].Appearance.BackColor = Color.LightGray;
                            this.mynumberGrid1.Rows[i].Cells["Number"].Activation = Activation.NoEdit;
                        }
                        else
                        {
                            // new Color() is the empty color, so the cell keeps no background
                            // override of its own.
                            this.mynumberGrid1.Rows[i].Cells["Number"].Appearance.BackColor = new Color();
                            this.mynumberGrid1.Rows[i].Cells["Number"].Activation = Activation.AllowEdit;
                        }
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Runs when a cell in the employee list is entered. It resets the five detail labels to
        /// Colon, refills them from the KSYAIN1 row whose C1 equals the current key, shows that
        /// employee's grid rows and puts the first visible Number cell into edit mode.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.labelNo1.Text = Colon;
            this.labelSyozoku1.Text = Colon;
            this.labelFuri1.Text = Colon;
            this.labelMei1.Text = Colon;
            this.labelTaisyokuDay.Text = Colon;

            try
            {

                if (this.dataGridView1.CurrentRow != null)
                {
                    // The key is inserted without quotes, so C1 is compared as a number; only the
                    // first match is used.
                    DataRow[] rows = this.D.T.Tables["KSYAIN1"].Select("C1 = " + this.dataGridView1.Rows[this.dataGridView1.CurrentRow.Index].Cells["key"].Value.ToString(), "");
                    if (rows.Length != 0)
                    {
                        // An employee number of "0" is shown as blank.
                        this.labelNo1.Text = Colon + (rows[0]["C11"].ToString() != "0" ? rows[0]["C11"] : ""); ;
                        this.labelSyozoku1.Text = Colon + rows[0]["C12"];
                        this.labelFuri1.Text = Colon + rows[0]["C13"];
                        this.labelMei1.Text = Colon + rows[0]["C14"];

                        // ex: こ20年09月09日
                        string tsym = rows[0]["C33"].ToString().PadLeft(1, '　') + rows[0]["C28"].ToString().PadLeft(2,'0') + "年" + rows[0]["C29"].ToString().PadLeft(2, '0') + "月" + rows[0]["C30"].ToString().PadLeft(2, '0') + "日";
                        this.labelTaisyokuDay.Text = Colon + (tsym != "　00年00月00日" ? tsym : "");
                    }
                }
                // HiddenSyainSyousai must run before the loop below so that Hidden reflects the
                // employee just entered.
                HiddenSyainSyousai();
                this.mynumberGrid1.Focus();

                for (int i = 0; i < this.mynumberGrid1.Rows.Count; i++)
                {
                    if (!this.mynumberGrid1.Rows[i].Hidden)
                    {
                        // Activates the Number cell of the first visible row, sets
                        // buttonInvalidKSYAIN by the same rule as mynumberGrid1_AfterRowActivate,
                        // then enters edit mode; if no row is visible, nothing is activated.
                        this.mynumberGrid1.Rows[i].Cells["Number"].Activate();
                        this.buttonInvalidKSYAIN.Enabled = (string)this.mynumberGrid1.ActiveRow.Cells["teiseiSrcKey"].Value != ""
                            && (string)this.mynumberGrid1.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid1.ActiveRow.Cells["teiseiSrcKey"].Value;
                        this.mynumberGrid1.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
                        break;
                    }
                }

            }
            catch
            {

            }

            // EnableControl runs even when the refresh above threw.
            EnableControl();
        }

        private void mynumberGrid1_BeforeExitEditMode_1(object sender, BeforeExitEditModeEventArgs e)
        {
        }

        /// <summary>
        /// isDeleteDayTenki is recomputed on every cell change. It is true only when the changing
        /// cell is DeleteDay on a self row (ViewIndex "0"), and TenkiDeleteDay reads it to decide
        /// whether empty dependent dates may be filled.
        /// </summary>
        private void mynumberGrid1_CellChange(object sender, CellEventArgs e)
        {
            try
            {
                this.isDeleteDayTenki = false;
                if (this.mynumberGrid1.ActiveCell.Column.Key == "DeleteDay" && this.mynumberGrid1.ActiveRow.Cells["ViewIndex"].Value.ToString() == "0")
                {
                    this.isDeleteDayTenki = true;
                }
            }
            catch
            {
            }
        }

        private void mynumberGrid1_AfterExitEditMode(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the distinct filter values of grid rows whose Number text is empty, in grid
        /// order; each value identifies one employee through the KOBETU2 VIEWIDX. On an exception
        /// it returns whatever was gathered so far.
        /// </summary>
        private List<string> CreateNoInputSyainList()
        {
            List<string> list = new List<string>();
            try
            {
                for (int i = 0; i < this.mynumberGrid1.Rows.Count; i++)
                {
                    if (this.mynumberGrid1.Rows[i].Cells["Number"].Text == "" && list.IndexOf(this.mynumberGrid1.Rows[i].Cells["filter"].Text) == -1)
                    {
                        list.Add(this.mynumberGrid1.Rows[i].Cells["filter"].Text);
                    }
                } 
            }
            catch
            {
            }

            return list;
        }


        /// <summary>
        /// Takes the delete date of the first visible self row and applies it to the other rows
        /// sharing its filter, hidden or not. An empty date on those rows is filled only when
        /// isDeleteDayTenki is set, while a non-empty date later than the self row's is replaced by
        /// it.
        /// </summary>
        private void TenkiDeleteDay()
        {
            string day = "";
            string filter = "";
            DateTime d = new DateTime();

            try
            {
                for (int i = 0; i < this.mynumberGrid1.Rows.Count; i++)
                {
                    if (!this.mynumberGrid1.Rows[i].Hidden && this.mynumberGrid1.Rows[i].Cells["ViewIndex"].Text == "0")
                    {
                        day = this.mynumberGrid1.Rows[i].Cells["DeleteDay"].Text;
                        // DateTime.Parse uses the current culture; text it cannot parse throws,
                        // and the catch ends the method before any other row is changed.
                        d = DateTime.Parse(day);
                        filter = this.mynumberGrid1.Rows[i].Cells["filter"].Text;
                        break;
                    }
                }

                if (day != "")
                {
                    for (int i = 0; i < this.mynumberGrid1.Rows.Count; i++)
                    {
                        if (this.mynumberGrid1.Rows[i].Cells["filter"].Text == filter &&
                            this.mynumberGrid1.Rows[i].Cells["ViewIndex"].Text != "0")
                        {
                            if (this.mynumberGrid1.Rows[i].Cells["DeleteDay"].Text == "")
                            {
                                if (this.isDeleteDayTenki)
                                {
                                    this.mynumberGrid1.Rows[i].Cells["DeleteDay"].Value = day;
                                }
                            }
                            else
                            {
                               // CompareTo returns 1 only when the row's date is later than the
                               // self row's; equal or earlier dates are kept.
                               if (DateTime.Parse(this.mynumberGrid1.Rows[i].Cells["DeleteDay"].Text).CompareTo(d) == 1)
                                {
                                    this.mynumberGrid1.Rows[i].Cells["DeleteDay"].Value = day;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds mynumberGrid4 with one row per TAISYK1 record that has a name in C19, in
        /// VIEWIDX order. The id column is C102, the correction id C181 and the correction source
        /// C185. An id with no NUMBER1 match passes null to SetGridSub but is not replaced by a
        /// dummy Key as the dependent rows' ids are. SetKubun and SetIsCorrected run after the try,
        /// so they also run on a partly filled grid.
        /// </summary>
        private void TaisyokuInit()
        {
            this.mynumberGrid4.SuspendLayout();

            try
            {
                //-------------------------------------------------------------
                // 情報のクリア
                this.mynumberGrid4.Uds.Rows.Clear();

                DataRow[] rows_TAISYK1 = this.D.T.Tables["TAISYK1"].Select("", "VIEWIDX");

                if (rows_TAISYK1.Length != 0)
                {
                    for (int i = 0; i < rows_TAISYK1.Length; i++)
                    {
                        if (rows_TAISYK1[i]["C19"].ToString() != "")
                        {
                            UltraDataRow ultraDataRow = this.mynumberGrid4.Uds.Rows.Add();

                            DataRow rowMynumberRecord = null;
                            // The id is quoted into the filter as text, and only the first NUMBER1
                            // match is kept.
                            String wherenttn = "mynumber_id = '" + rows_TAISYK1[i]["C102"] + "'";
                            if (this.IsNUMBER1Table && rows_TAISYK1[i]["C102"].ToString() != "" &&
                                this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "").Length != 0)
                            {
                                rowMynumberRecord = this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "")[0];
                            }
                            SetGridSub(ultraDataRow, rowMynumberRecord, rows_TAISYK1[i]["C102"].ToString());

                            ultraDataRow["shimei"] = rows_TAISYK1[i]["C19"].ToString();

                            ultraDataRow["yakushoku"] = rows_TAISYK1[i]["C18"].ToString();

                            ultraDataRow["No"] = rows_TAISYK1[i]["C11"].ToString();

                            // Era, year, month and day are stored as text so that
                            // mynumberGrid4_AfterRowActivate can build the date label from the row
                            // alone.
                            ultraDataRow["gengo"] = rows_TAISYK1[i]["C68"].ToString();
                            ultraDataRow["year"] = rows_TAISYK1[i]["C69"].ToString();
                            ultraDataRow["month"] = rows_TAISYK1[i]["C70"].ToString();
                            ultraDataRow["day"] = rows_TAISYK1[i]["C71"].ToString();

                            ultraDataRow["mynumColumn"] = "C102";
                            ultraDataRow["srcVIEWIDX"] = rows_TAISYK1[i]["VIEWIDX"].ToString();

                            ultraDataRow["teiseiKey"] = rows_TAISYK1[i]["C181"].ToString();
                            ultraDataRow["teiseiSrcKey"] = rows_TAISYK1[i]["C185"].ToString();

                            ultraDataRow["teiseiNumber"] = "";
                            if (this.IsNUMBER1Table && rows_TAISYK1[i]["C181"].ToString() != "")
                            {
                                DataRow[] rowsMynumber = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", rows_TAISYK1[i]["C181"]));
                                if (rowsMynumber.Length != 0)
                                {
                                    ultraDataRow["teiseiNumber"] = rowsMynumber[0]["mynumber"];
                                }
                            }
                        }
                    }
                }

                this.mynumberGrid4.SetDigitOverCheck();

                this.mynumberGrid4.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
                this.mynumberGrid4.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
            }
            catch
            {
            }

            this.mynumberGrid4.SetKubun();

            SetIsCorrected(mynumberGrid4, null);

            this.mynumberGrid4.ResumeLayout();
        }

        /// <summary>
        /// Refreshes the four labels from the active retirement row's cells, using the same date
        /// format as dataGridView1_CellEnter, where an empty era with zero or empty parts shows
        /// blank. It enables buttonInvalidTAISYK only when the row's Key equals its non-empty
        /// teiseiSrcKey.
        /// </summary>
        private void mynumberGrid4_AfterRowActivate(object sender, EventArgs e)
        {

            this.label13.Text = Colon;
            this.label5.Text = Colon;
            this.label12.Text = Colon;
            this.label30.Text = Colon;
            try
            {
                if (this.mynumberGrid4.ActiveRow != null)
                {
                    // An employee number of "0" is shown as blank.
                    this.label13.Text = Colon + (this.mynumberGrid4.ActiveRow.Cells["No"].Text != "0" ? this.mynumberGrid4.ActiveRow.Cells["No"].Text : ""); ;
                    this.label5.Text = Colon + this.mynumberGrid4.ActiveRow.Cells["yakushoku"].Text;
                    this.label12.Text = Colon + this.mynumberGrid4.ActiveRow.Cells["shimei"].Text;

                    // ex: こ20年09月09日
                    string tsym = this.mynumberGrid4.ActiveRow.Cells["gengo"].Text.PadLeft(1, '　') + this.mynumberGrid4.ActiveRow.Cells["year"].Text.PadLeft(2, '0') + "年" + this.mynumberGrid4.ActiveRow.Cells["month"].Text.PadLeft(2, '0') + "月" + this.mynumberGrid4.ActiveRow.Cells["day"].Text.PadLeft(2, '0') + "日";
                    this.label30.Text = Colon + (tsym != "　00年00月00日" ? tsym : "");

                    this.buttonInvalidTAISYK.Enabled = (string)this.mynumberGrid4.ActiveRow.Cells["teiseiSrcKey"].Value != ""
                       && (string)this.mynumberGrid4.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid4.ActiveRow.Cells["teiseiSrcKey"].Value;

                }
            }
            catch
            {
            }

            // EnableControl runs after the labels are set, whether or not the block above threw.
            EnableControl();
        }

        /// <summary>
        /// Rebuilds mynumberGrid5 from KJUKYU1 records that have a name in C15, in VIEWIDX order,
        /// using C21 as the id, C23 as the correction id and C25 as the correction source. As in
        /// TaisyokuInit, ids without a NUMBER1 match are left unchanged, and SetKubun and
        /// SetIsCorrected run after the try.
        /// </summary>
        private void HousyuInit()
        {
            this.mynumberGrid5.SuspendLayout();

            try
            {
                //-------------------------------------------------------------
                // 情報のクリア
                this.mynumberGrid5.Uds.Rows.Clear();

                DataRow[] rows_KJUKYU1 = this.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");

                if (rows_KJUKYU1.Length != 0)
                {
                    for (int i = 0; i < rows_KJUKYU1.Length; i++)
                    {
                        // Records with an empty name get no grid row.
                        if (rows_KJUKYU1[i]["C15"].ToString() != "")
                        {
                            UltraDataRow ultraDataRow = this.mynumberGrid5.Uds.Rows.Add();

                            DataRow rowMynumberRecord = null;
                            String wherenttn = "mynumber_id = '" + rows_KJUKYU1[i]["C21"] + "'";
                            if (this.IsNUMBER1Table && rows_KJUKYU1[i]["C21"].ToString() != "" &&
                                this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "").Length != 0)
                            {
                                rowMynumberRecord = this.D.CipherD.T.Tables["NUMBER1"].Select(wherenttn, "")[0];
                            }
                            SetGridSub(ultraDataRow, rowMynumberRecord, rows_KJUKYU1[i]["C21"].ToString());

                            ultraDataRow["shimei"] = rows_KJUKYU1[i]["C15"].ToString();

                            ultraDataRow["furigana"] = rows_KJUKYU1[i]["C20"].ToString();

                            ultraDataRow["No"] = rows_KJUKYU1[i]["C11"].ToString();

                            ultraDataRow["mynumColumn"] = "C21";
                            ultraDataRow["srcVIEWIDX"] = rows_KJUKYU1[i]["VIEWIDX"].ToString();

                            ultraDataRow["teiseiKey"] = rows_KJUKYU1[i]["C23"].ToString();
                            ultraDataRow["teiseiSrcKey"] = rows_KJUKYU1[i]["C25"].ToString();

                            ultraDataRow["teiseiNumber"] = "";
                            if (this.IsNUMBER1Table && rows_KJUKYU1[i]["C23"].ToString() != "")
                            {
                                DataRow[] rowsMynumber = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", rows_KJUKYU1[i]["C23"]));
                                if (rowsMynumber.Length != 0)
                                {
                                    ultraDataRow["teiseiNumber"] = rowsMynumber[0]["mynumber"];

                                }
                            }
                        }
                    }
                }

                this.mynumberGrid5.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
                this.mynumberGrid5.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
            }
            catch
            {
            }

            this.mynumberGrid5.SetKubun();
            SetIsCorrected(this.mynumberGrid5, null);

            this.mynumberGrid5.ResumeLayout();
        }
    }
}
