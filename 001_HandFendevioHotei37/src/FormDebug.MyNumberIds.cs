/*
 * Shows per-person ID columns from several tables in a set of grids on a debug form, and exports
 * them as CSV files. The comboBox4 selection picks the view and repoints the dataGridView field at
 * the grid that is active, so both SetMynumberGrid overloads and button13_Click work through
 * whichever grid it names at the time. In the "社員情報" view, LoadGridKsyain lists KSYAIN1 rows in
 * dataGridView8 and GetSyainRow reads the chosen row's cells. SetMynumberGrid(string[]) then
 * builds the detail rows from KOBETU2 and KOBETU8, keyed by VIEWIDX, and dataGridView8_CellEnter
 * repeats this whenever a cell is entered. button12_Click stores an output folder in label1.Text,
 * and button13_Click writes the CSV there. SetTekiyo separately spreads multi-line text columns of
 * KOBETU6 and KOBETU7 over four fixed sets of labels.
 */
namespace Hand.Fendevio.Hotei37
{
    using Hand.Fendevio.Lambda;
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class FormDebug : Form
    {
        /// <summary>
        /// Fills four label sets. Each set gets the lines of one text column, taken from the first
        /// row of KOBETU6 or KOBETU7 whose VIEWIDX equals viewIDX_, and line n goes to the n-th
        /// label of its set. viewIDX_ is put into the filter without quotes, so the filter
        /// expression reads it as a literal, unlike the quoted form used in
        /// SetMynumberGrid(string[]).
        /// </summary>
        private void SetTekiyo(string viewIDX_)
        {
            // Runs before any label is written, so every assignment below takes effect after
            // whatever this call sets.
            this.ClearLabelText();
            // Rows come back sorted by VIEWIDX and only the first match is used. With no match,
            // the KOBETU6 labels are not touched by this method.
            DataRow[] tekiyo = this.D.T.Tables["KOBETU6"].Select("VIEWIDX = " + viewIDX_, "VIEWIDX");
            if (tekiyo.Length != 0)
            {
                Label label_eTax;
                Label label_eLTAX;
                // The cast needs C1267 to hold a string, and a DBNull value makes it throw.
                // StringSplitOptions.None keeps empty entries, so "A\r\n\r\nB" fills three labels
                // with "A", "" and "B". Text separated only by "\n" does not split on
                // Environment.NewLine and stays in one label.
                string[] strArray = ((string)tekiyo[0]["C1267"]).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                int num = 0;
                // At most ten lines are shown. With 12 lines, indices 0 to 9 go to label_eTax1 to
                // label_eTax10. At index 10 the default case ends the loop, and the last two lines
                // are dropped.
                while (num < strArray.Length)
                {
                    switch (num)
                    {
                        case 0:
                            label_eTax = this.label_eTax1;
                            break;

                        case 1:
                            label_eTax = this.label_eTax2;
                            break;

                        case 2:
                            label_eTax = this.label_eTax3;
                            break;

                        case 3:
                            label_eTax = this.label_eTax4;
                            break;

                        case 4:
                            label_eTax = this.label_eTax5;
                            break;

                        case 5:
                            label_eTax = this.label_eTax6;
                            break;

                        case 6:
                            label_eTax = this.label_eTax7;
                            break;

                        case 7:
                            label_eTax = this.label_eTax8;
                            break;

                        case 8:
                            label_eTax = this.label_eTax9;
                            break;

                        case 9:
                            label_eTax = this.label_eTax10;
                            break;

                        // Setting num to the length ends the loop. continue skips the assignment
                        // below, which is also the only path on which label_eTax is left
                        // unassigned.
                        default:
                            num = strArray.Length;
                            continue;
                    }
                    label_eTax.Text = strArray[num];
                    num++;
                }
                // C1268 has only eight labels, so a nine-line text loses its ninth line. The label
                // variable is reused by the same switch-and-assign pattern.
                strArray = ((string)tekiyo[0]["C1268"]).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                int num2 = 0;
                while (num2 < strArray.Length)
                {
                    switch (num2)
                    {
                        case 0:
                            label_eLTAX = this.label_eLTAX1;
                            break;

                        case 1:
                            label_eLTAX = this.label_eLTAX2;
                            break;

                        case 2:
                            label_eLTAX = this.label_eLTAX3;
                            break;

                        case 3:
                            label_eLTAX = this.label_eLTAX4;
                            break;

                        case 4:
                            label_eLTAX = this.label_eLTAX5;
                            break;

                        case 5:
                            label_eLTAX = this.label_eLTAX6;
                            break;

                        case 6:
                            label_eLTAX = this.label_eLTAX7;
                            break;

                        case 7:
                            label_eLTAX = this.label_eLTAX8;
                            break;

                        // Ends the loop once the eighth line is placed, skipping the assignment
                        // for the same reason as the first loop.
                        default:
                            num2 = strArray.Length;
                            continue;
                    }
                    label_eLTAX.Text = strArray[num2];
                    num2++;
                }
            }
            // KOBETU7 is looked up independently, so its labels are filled even when KOBETU6 had
            // no matching row, and the reverse also holds.
            tekiyo = this.D.T.Tables["KOBETU7"].Select("VIEWIDX = " + viewIDX_, "VIEWIDX");
            if (tekiyo.Length != 0)
            {
                Label label_eTaxOld;
                Label label_eLTAXOld;
                // C1311 feeds ten labels, with the same DBNull and splitting rules as C1267.
                string[] strArray2 = ((string)tekiyo[0]["C1311"]).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                int num3 = 0;
                while (num3 < strArray2.Length)
                {
                    switch (num3)
                    {
                        case 0:
                            label_eTaxOld = this.label_eTaxOld1;
                            break;

                        case 1:
                            label_eTaxOld = this.label_eTaxOld2;
                            break;

                        case 2:
                            label_eTaxOld = this.label_eTaxOld3;
                            break;

                        case 3:
                            label_eTaxOld = this.label_eTaxOld4;
                            break;

                        case 4:
                            label_eTaxOld = this.label_eTaxOld5;
                            break;

                        case 5:
                            label_eTaxOld = this.label_eTaxOld6;
                            break;

                        case 6:
                            label_eTaxOld = this.label_eTaxOld7;
                            break;

                        case 7:
                            label_eTaxOld = this.label_eTaxOld8;
                            break;

                        case 8:
                            label_eTaxOld = this.label_eTaxOld9;
                            break;

                        case 9:
                            label_eTaxOld = this.label_eTaxOld10;
                            break;

                        default:
                            num3 = strArray2.Length;
                            continue;
                    }
                    label_eTaxOld.Text = strArray2[num3];
                    num3++;
                }
                // C1312 feeds eight labels, and any lines past the eighth are not shown.
                strArray2 = ((string)tekiyo[0]["C1312"]).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                int num4 = 0;
                while (num4 < strArray2.Length)
                {
                    switch (num4)
                    {
                        case 0:
                            label_eLTAXOld = this.label_eLTAXOld1;
                            break;

                        case 1:
                            label_eLTAXOld = this.label_eLTAXOld2;
                            break;

                        case 2:
                            label_eLTAXOld = this.label_eLTAXOld3;
                            break;

                        case 3:
                            label_eLTAXOld = this.label_eLTAXOld4;
                            break;

                        case 4:
                            label_eLTAXOld = this.label_eLTAXOld5;
                            break;

                        case 5:
                            label_eLTAXOld = this.label_eLTAXOld6;
                            break;

                        case 6:
                            label_eLTAXOld = this.label_eLTAXOld7;
                            break;

                        case 7:
                            label_eLTAXOld = this.label_eLTAXOld8;
                            break;

                        default:
                            num4 = strArray2.Length;
                            continue;
                    }
                    label_eLTAXOld.Text = strArray2[num4];
                    num4++;
                }
            }
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // This reads the first selected row of dataGridView8. If no row is selected, the
            // reload selects the first row.
            if (this.comboBox4.SelectedItem.ToString() == "社員情報")
            {
                // Cell 0 holds the C1 value that LoadGridKsyain put there, and LoadGridKsyain
                // matches it back against KSYAIN1 to reselect the same employee after the reload.
                this.LoadGridKsyain((this.dataGridView8.SelectedRows.Count > 0) ? this.dataGridView8.SelectedRows[0].Cells[0].Value.ToString() : "");
            }
            else
            {
                // Every other category is rebuilt from its tables by name.
                this.SetMynumberGrid(this.comboBox4.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Panels are swapped and the dataGridView field is repointed before any loading. The
        /// loaders write to whatever grid the field names, so reversing this order would fill the
        /// grid of the previous view.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox4.SelectedItem.ToString() == "社員情報")
            {
                this.panel7.Visible = false;
                this.panel8.Visible = true;
                // In the employee view the detail grid is dataGridView9. SetMynumberGrid(string[])
                // fills it, called from LoadGridKsyain and from dataGridView8_CellEnter.
                this.dataGridView = this.dataGridView9;
                this.LoadGridKsyain("");
            }
            else
            {
                this.panel7.Visible = true;
                this.panel8.Visible = false;
                this.dataGridView = this.dataGridView6;
                // The first column header is "No." for "基本情報" and "受給者No." for every other
                // non-employee category. It is set before the rows are filled.
                this.dataGridView.Columns[0].HeaderText = (this.comboBox4.SelectedItem.ToString() == "基本情報") ? "No." : "受給者No.";
                this.SetMynumberGrid(this.comboBox4.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Clears the active grid and adds one row per source row, with five cells whose columns
        /// depend on the category name. A null name or one not listed in the switch, including
        /// "社員情報", leaves the grid empty. The first two cells of each row are shaded afterwards.
        /// </summary>
        private void SetMynumberGrid(string value_)
        {
            this.dataGridView.Rows.Clear();
            if (value_ != null)
            {
                DataRow[] dataRowArray;
                DataRow[] dataRowArray3;
                int num2;
                DataRow[] dataRowArray4;
                int num3;
                DataRow[] dataRowArray5;
                int num4;
                DataRow[] dataRowArray6;
                int num5;
                switch (value_)
                {
                    case "基本情報":
                        // "基本情報" always yields exactly one row, even when all five values are
                        // empty. The CSV export skips that case.
                        this.dataGridView.Rows.Add(new object[] { this.D["X_Number"].S, this.D["X_TYOSYUGIMUSYANM"].S, this.D["KKIHON_T_3_1_1"].S, this.D["KKIHON_T_3_1_3"].S, this.D["KKIHON_T_3_1_5"].S });
                        break;

                    case "退職所得":
                        // An empty filter selects every row, and the second argument sorts them by
                        // VIEWIDX. The same call shape is used for each table below.
                        dataRowArray = this.D.T.Tables["TAISYK1"].Select("", "VIEWIDX");
                        if (dataRowArray.Length != 0)
                        {
                            dataRowArray3 = dataRowArray;
                            num2 = 0;
                            while (num2 < dataRowArray3.Length)
                            {
                                DataRow row2 = dataRowArray3[num2];
                                // These five cells are the same columns, in the same order, that
                                // button13_Click writes for this category. The other categories
                                // follow the same rule with their own columns.
                                this.dataGridView.Rows.Add(new object[] { row2["C11"], row2["C19"], row2["C102"], row2["C181"], row2["C185"] });
                                num2++;
                            }
                        }
                        break;

                    case "受給者(報酬料金等)情報":
                        dataRowArray = this.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
                        if (dataRowArray.Length != 0)
                        {
                            dataRowArray4 = dataRowArray;
                            num3 = 0;
                            while (num3 < dataRowArray4.Length)
                            {
                                DataRow row3 = dataRowArray4[num3];
                                this.dataGridView.Rows.Add(new object[] { row3["C11"], row3["C15"], row3["C21"], row3["C23"], row3["C25"] });
                                num3++;
                            }
                        }
                        break;

                    case "受給者(不動産)情報":
                        dataRowArray = this.D.T.Tables["KFUDOU1"].Select("", "VIEWIDX");
                        if (dataRowArray.Length != 0)
                        {
                            dataRowArray5 = dataRowArray;
                            num4 = 0;
                            while (num4 < dataRowArray5.Length)
                            {
                                DataRow row4 = dataRowArray5[num4];
                                this.dataGridView.Rows.Add(new object[] { row4["C11"], row4["C16"], row4["C17"], row4["C19"], row4["C21"] });
                                num4++;
                            }
                        }
                        break;

                    case "非居住者等":
                        dataRowArray = this.D.T.Tables["HIKYJU1"].Select("", "VIEWIDX");
                        if (dataRowArray.Length != 0)
                        {
                            dataRowArray6 = dataRowArray;
                            num5 = 0;
                            while (num5 < dataRowArray6.Length)
                            {
                                DataRow row5 = dataRowArray6[num5];
                                this.dataGridView.Rows.Add(new object[] { row5["C11"], row5["C15"], row5["C85"], row5["C185"], row5["C189"] });
                                num5++;
                            }
                        }
                        break;

                    case "配当等":
                        dataRowArray = this.D.T.Tables["HAITOU1"].Select("", "VIEWIDX");
                        if (dataRowArray.Length != 0)
                        {
                            // Same per-row mapping as the while loops above, written as a foreach.
                            foreach (DataRow row6 in dataRowArray)
                            {
                                this.dataGridView.Rows.Add(new object[] { row6["C11"], row6["C15"], row6["C47"], row6["C149"], row6["C153"] });
                            }
                        }
                        break;
                }
            }
            // Columns 0 and 1 are shaded LightGray on every row added above, including the single
            // "基本情報" row.
            if (this.dataGridView.Rows.Count > 0)
            {
                foreach (DataGridViewRow row7 in this.dataGridView.Rows)
                {
                    row7.Cells[0].Style.BackColor = Color.LightGray;
                    row7.Cells[1].Style.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// value_ is the array built by GetSyainRow. [0] is the row's C1 value and serves as the
        /// VIEWIDX key, and [1] to [4] are grid cells 2 to 5. The method reads value_ up to index
        /// 4, so the array needs at least five entries. A full result is thirteen rows: the "本人"
        /// row, eleven KOBETU2 blocks and one KOBETU8 row.
        /// </summary>
        private void SetMynumberGrid(string[] value_)
        {
            this.dataGridView.Rows.Clear();
            // Here VIEWIDX is compared with a quoted value, unlike the unquoted filter in
            // SetTekiyo.
            DataRow[] dataRowArray = this.D.T.Tables["KOBETU2"].Select("VIEWIDX = '" + value_[0] + "'");
            if (dataRowArray.Length != 0)
            {
                DataRow row = dataRowArray[0];
                // Holds the employee's own values with the fixed text "本人" in the second cell.
                // This row is added only when KOBETU2 has a match, so without one the grid holds
                // at most the KOBETU8 row.
                this.dataGridView.Rows.Add(new object[] { value_[1], "本人", value_[2], value_[3], value_[4] });
                // This is block zero of the 20-column pattern that the loop continues.
                // button13_Click reads these eleven blocks with a single loop that starts at 421.
                this.dataGridView.Rows.Add(new object[] { row["C421"], row["C422"], row["C1502"], row["C1506"], row["C1508"] });
                // Each of the ten further blocks is 20 columns on from the one before. With i = 0
                // the row reads C441, C442, C1522, C1526 and C1528. With i = 9 it reads C621,
                // C622, C1702, C1706 and C1708. These rows are added even when every cell is
                // empty.
                for (int i = 0; i < 10; i++)
                {
                    this.dataGridView.Rows.Add(new object[] { row[string.Format("C{0}", 441 + (20 * i))], row[string.Format("C{0}", 442 + (20 * i))], row[string.Format("C{0}", 1522 + (20 * i))], row[string.Format("C{0}", 1526 + (20 * i))], row[string.Format("C{0}", 1528 + (20 * i))] });
                }
            }
            // KOBETU8 is looked up on its own, so its row can appear even when KOBETU2 had no
            // match.
            dataRowArray = this.D.T.Tables["KOBETU8"].Select(string.Format("VIEWIDX = '{0}'", value_[0]));
            if (dataRowArray.Length != 0)
            {
                // The cast to KOBETU8Row lets the three columns be read as properties. The last
                // two cells are filled with empty strings so the row keeps five cells.
                DB.KOBETU8Row row2 = (DB.KOBETU8Row)dataRowArray[0];
                this.dataGridView.Rows.Add(new object[] { row2.C1940, row2.C1946, row2.C1948, "", "" });
            }
            // Shades the first two cells of every detail row, matching the other overload.
            foreach (DataGridViewRow row3 in this.dataGridView.Rows)
            {
                row3.Cells[0].Style.BackColor = Color.LightGray;
                row3.Cells[1].Style.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Lists every KSYAIN1 row, sorted by VIEWIDX, as six cells in dataGridView8, then selects
        /// one row and builds its detail grid. With an empty table, dataGridView8 stays empty and
        /// the detail grid is left as it was.
        /// </summary>
        private void LoadGridKsyain(string C1 = "")
        {
            this.dataGridView8.Rows.Clear();
            DataRow[] dataRowArray = this.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
            if (dataRowArray.Length != 0)
            {
                int rowIndex = 0;
                int num = 0;
                foreach (DataRow row in dataRowArray)
                {
                    this.dataGridView8.Rows.Add(new object[] { row["C1"], row["C11"], row["C14"], row["C34"], row["C36"], row["C38"] });
                    // Compared as text. If several rows share the C1 value, the last one wins.
                    // With no match, or with the default "", rowIndex stays 0 and the first row is
                    // chosen.
                    if (row["C1"].ToString() == C1)
                    {
                        rowIndex = num;
                    }
                    num++;
                }
                // Column 1 is made current. If this raises dataGridView8_CellEnter, that handler
                // builds the same detail rows, and the explicit call below fills the detail grid
                // for rowIndex whether or not the handler runs.
                this.dataGridView8.CurrentCell = this.dataGridView8.Rows[rowIndex].Cells[1];
                string[] syainRow = this.GetSyainRow(rowIndex);
                this.SetMynumberGrid(syainRow);
            }
        }

        /// <summary>
        /// RowIndex is -1 for header cells, which have no employee. Entering another cell of the
        /// same row rebuilds the same detail rows.
        /// </summary>
        private void dataGridView8_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string[] syainRow = this.GetSyainRow(e.RowIndex);
                this.SetMynumberGrid(syainRow);
            }
        }

        /// <summary>
        /// Returns cells 0, 2, 3, 4 and 5 of the given row, skipping cell 1, in the order
        /// SetMynumberGrid(string[]) expects. A null cell value makes ToString throw, and index_
        /// must be a valid row.
        /// </summary>
        private string[] GetSyainRow(int index_) =>
            new string[] { this.dataGridView8.Rows[index_].Cells[0].Value.ToString(), this.dataGridView8.Rows[index_].Cells[2].Value.ToString(), this.dataGridView8.Rows[index_].Cells[3].Value.ToString(), this.dataGridView8.Rows[index_].Cells[4].Value.ToString(), this.dataGridView8.Rows[index_].Cells[5].Value.ToString() };

        /// <summary>
        /// The chosen folder is kept only as label1.Text, which button13_Click uses as the output
        /// directory. Cancelling keeps the earlier text.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = "マイナンバーID(" + this.comboBox4.SelectedItem.ToString() + ").csvの保存先を選択して下さい。";
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.label1.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // This counts rows of the grid the dataGridView field points at. In the employee view
            // that is the detail grid, while the export below still walks all KSYAIN1 rows.
            if (this.dataGridView.Rows.Count == 0)
            {
                MessageBox.Show("出力対象のデータがありません。");
            }
            else if (MessageBox.Show(this.comboBox4.SelectedItem.ToString() + "のCSV出力を行いますか？", "確認", MessageBoxButtons.YesNo) != DialogResult.No)
            {
                string str;
                DataRow[] dataRowArray4;
                DataRow[] dataRowArray5;
                // Two category names are shortened for the file name: "受給者(報酬料金等)情報" becomes
                // "報酬料金等" and "受給者(不動産)情報" becomes "不動産". All other names are used as they stand.
                string str2 = this.comboBox4.SelectedItem.ToString();
                if (str2 == "受給者(報酬料金等)情報")
                {
                    str = "報酬料金等";
                }
                else if (str2 == "受給者(不動産)情報")
                {
                    str = "不動産";
                }
                else
                {
                    str = this.comboBox4.SelectedItem.ToString();
                }
                DateTime now = DateTime.Now;
                // Date and time parts are not zero-padded, so 9 and 5 appear as "9" and "5". Two
                // exports in the same second produce the same name, and the second overwrites the
                // first because the writer does not append. If label1.Text is empty, Path.Combine
                // returns only the file name, and the file lands in the process's current
                // directory.
                string path = $"マイナンバーID({str})_{now.Year}_{now.Month}_{now.Day}_{now.Hour}_{now.Minute}_{now.Second}.csv";
                // The employee view has seven columns, adding a name and a relation column to the
                // five used by the other categories.
                string str4 = (this.comboBox4.SelectedItem.ToString() == "社員情報") ? "No.,社員名,氏名,続柄,マイナンバーID,マイナンバーID(訂正),マイナンバーID(訂正元)" : "No.,氏名,マイナンバーID,マイナンバーID(訂正),マイナンバーID(訂正元)";
                try
                {
                    // The file is written in Shift-JIS. A value is quoted only when it contains a
                    // comma, quote or line break.
                    StreamWriter writer = new StreamWriter(Path.Combine(this.label1.Text, path), false, Encoding.GetEncoding("SJIS"));
                    try
                    {
                        // The header is written first, before any data line.
                        writer.WriteLine(str4);
                        string item;
                        string str6;
                        DataRow[] contactData;
                        DataRow[] dataRowArray11;
                        int num12;
                        DataRow[] dataRowArray12;
                        int num13;
                        switch (this.comboBox4.SelectedItem.ToString())
                        {
                            case "基本情報":
                                // A line is written only if at least one of the five values is
                                // non-empty.
                                if (string.IsNullOrEmpty(this.D["X_Number"].S) && string.IsNullOrEmpty(this.D["X_TYOSYUGIMUSYANM"].S) && string.IsNullOrEmpty(this.D["KKIHON_T_3_1_1"].S) && string.IsNullOrEmpty(this.D["KKIHON_T_3_1_3"].S) && string.IsNullOrEmpty(this.D["KKIHON_T_3_1_5"].S))
                                {
                                    break;
                                }
                                writer.WriteLine($"{CsvField(this.D["X_Number"].S)},{CsvField(this.D["X_TYOSYUGIMUSYANM"].S)},{CsvField(this.D["KKIHON_T_3_1_1"].S)},{CsvField(this.D["KKIHON_T_3_1_3"].S)},{CsvField(this.D["KKIHON_T_3_1_5"].S)}");
                                break;

                            case "社員情報":
                                // For each KSYAIN1 row, the export writes one "本人" line, then up
                                // to eleven KOBETU2 block lines, then one KOBETU8 line. This
                                // matches the detail grid but covers every employee, not just the
                                // selected one.
                                dataRowArray5 = this.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
                                if (dataRowArray5.Length != 0)
                                {
                                    dataRowArray11 = dataRowArray5;
                                    num12 = 0;
                                    while (num12 < dataRowArray11.Length)
                                    {
                                        DataRow row = dataRowArray11[num12];
                                        // C11 and C14 are kept so that each dependent line below
                                        // starts with the same two fields and can be traced to its
                                        // employee.
                                        str6 = row["C11"].ToString();
                                        item = row["C14"].ToString();
                                        // C14 fills both the second and third fields, and the
                                        // relation field is the fixed text "本人".
                                        writer.WriteLine($"{CsvField(row["C11"].ToString())},{CsvField(row["C14"].ToString())},{CsvField(row["C14"].ToString())},本人,{CsvField(row["C34"].ToString())},{CsvField(row["C36"].ToString())},{CsvField(row["C38"].ToString())}");
                                        DataRow[] rowArray12 = this.D.T.Tables["KOBETU2"].Select("VIEWIDX = '" + row["C1"].ToString() + "'");
                                        if (rowArray12.Length != 0)
                                        {
                                            // Block k reads columns 421, 422, 1502, 1506 and 1508,
                                            // each plus 20k. k = 0 gives the block the grid shows
                                            // first, and k = 10 reads C621, C622, C1702, C1706 and
                                            // C1708. DBNull.ToString gives "", so null cells count
                                            // as empty, and a block with all five empty is
                                            // skipped.
                                            for (num13 = 0; num13 < 11; num13++)
                                            {
                                                if (((!string.IsNullOrEmpty(rowArray12[0][string.Format("C{0}", 421 + (num13 * 20))].ToString()) || !string.IsNullOrEmpty(rowArray12[0][string.Format("C{0}", 422 + (num13 * 20))].ToString())) || !string.IsNullOrEmpty(rowArray12[0][string.Format("C{0}", 1502 + (num13 * 20))].ToString())) || (!string.IsNullOrEmpty(rowArray12[0][string.Format("C{0}", 1506 + (num13 * 20))].ToString()) || !string.IsNullOrEmpty(rowArray12[0][string.Format("C{0}", 1508 + (num13 * 20))].ToString())))
                                                {
                                                    writer.WriteLine($"{CsvField(str6)},{CsvField(item)},{CsvField(rowArray12[0][string.Format("C{0}", 421 + (num13 * 20))].ToString())},{CsvField(rowArray12[0][string.Format("C{0}", 422 + (num13 * 20))].ToString())},{CsvField(rowArray12[0][string.Format("C{0}", 1502 + (num13 * 20))].ToString())},{CsvField(rowArray12[0][string.Format("C{0}", 1506 + (num13 * 20))].ToString())},{CsvField(rowArray12[0][string.Format("C{0}", 1508 + (num13 * 20))].ToString())}");
                                                }
                                            }
                                        }
                                        // Same quoted VIEWIDX match as in
                                        // SetMynumberGrid(string[]), built by interpolation.
                                        contactData = this.D.T.Tables["KOBETU8"].Select($"VIEWIDX = '{row["C1"]}'");
                                        if (contactData.Length != 0)
                                        {
                                            DB.KOBETU8Row row2 = (DB.KOBETU8Row)contactData[0];
                                            // The line is skipped when all three KOBETU8 values
                                            // are empty.
                                            if (((!string.IsNullOrEmpty(row2.C1940) || !string.IsNullOrEmpty(row2.C1946)) || !string.IsNullOrEmpty(row2.C1948)))
                                            {
                                                // The two trailing empty fields bring the line up to
                                                // the seven header columns.
                                                writer.WriteLine($"{CsvField(str6)},{CsvField(item)},{CsvField(row2.C1940)},{CsvField(row2.C1946)},{CsvField(row2.C1948)},,");
                                            }
                                        }
                                        num12++;
                                    }
                                    break;
                                }
                                break;

                            case "退職所得":
                                dataRowArray4 = this.D.T.Tables["TAISYK1"].Select("", "VIEWIDX");
                                if (dataRowArray4.Length != 0)
                                {
                                    dataRowArray12 = dataRowArray4;
                                    num13 = 0;
                                    while (num13 < dataRowArray12.Length)
                                    {
                                        DataRow row3 = dataRowArray12[num13];
                                        // A row is skipped only when C11 is 0 and the other four
                                        // columns are empty. For example, C11 = 0 with C102 = "x"
                                        // is still written. The grid lists every row, so the file
                                        // can have fewer lines than the grid. The cast needs C11
                                        // to hold a decimal, and anything else throws into the
                                        // catch below.
                                        if ((((!((decimal)row3["C11"] == 0M) || !string.IsNullOrEmpty(row3["C19"].ToString())) || !string.IsNullOrEmpty(row3["C102"].ToString())) || !string.IsNullOrEmpty(row3["C181"].ToString())) || !string.IsNullOrEmpty(row3["C185"].ToString()))
                                        {
                                            writer.WriteLine($"{CsvField(row3["C11"].ToString())},{CsvField(row3["C19"].ToString())},{CsvField(row3["C102"].ToString())},{CsvField(row3["C181"].ToString())},{CsvField(row3["C185"].ToString())}");
                                        }
                                        num13++;
                                    }
                                    break;
                                }
                                break;

                            case "受給者(報酬料金等)情報":
                                dataRowArray4 = this.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
                                if (dataRowArray4.Length != 0)
                                {
                                    dataRowArray12 = dataRowArray4;
                                    num13 = 0;
                                    while (num13 < dataRowArray12.Length)
                                    {
                                        DataRow row4 = dataRowArray12[num13];
                                        // Same skip rule as the "退職所得" rows, applied to this
                                        // table's five columns.
                                        if ((((!((decimal)row4["C11"] == 0M) || !string.IsNullOrEmpty(row4["C15"].ToString())) || !string.IsNullOrEmpty(row4["C21"].ToString())) || !string.IsNullOrEmpty(row4["C23"].ToString())) || !string.IsNullOrEmpty(row4["C25"].ToString()))
                                        {
                                            writer.WriteLine($"{CsvField(row4["C11"].ToString())},{CsvField(row4["C15"].ToString())},{CsvField(row4["C21"].ToString())},{CsvField(row4["C23"].ToString())},{CsvField(row4["C25"].ToString())}");
                                        }
                                        num13++;
                                    }
                                    break;
                                }
                                break;

                            case "受給者(不動産)情報":
                                dataRowArray4 = this.D.T.Tables["KFUDOU1"].Select("", "VIEWIDX");
                                if (dataRowArray4.Length != 0)
                                {
                                    dataRowArray12 = dataRowArray4;
                                    num13 = 0;
                                    while (num13 < dataRowArray12.Length)
                                    {
                                        DataRow row5 = dataRowArray12[num13];
                                        // Same skip rule, using C16, C17, C19 and C21 beside C11.
                                        if ((((!((decimal)row5["C11"] == 0M) || !string.IsNullOrEmpty(row5["C16"].ToString())) || !string.IsNullOrEmpty(row5["C17"].ToString())) || !string.IsNullOrEmpty(row5["C19"].ToString())) || !string.IsNullOrEmpty(row5["C21"].ToString()))
                                        {
                                            writer.WriteLine($"{CsvField(row5["C11"].ToString())},{CsvField(row5["C16"].ToString())},{CsvField(row5["C17"].ToString())},{CsvField(row5["C19"].ToString())},{CsvField(row5["C21"].ToString())}");
                                        }
                                        num13++;
                                    }
                                    break;
                                }
                                break;

                            case "非居住者等":
                                dataRowArray4 = this.D.T.Tables["HIKYJU1"].Select("", "VIEWIDX");
                                if (dataRowArray4.Length != 0)
                                {
                                    dataRowArray12 = dataRowArray4;
                                    num13 = 0;
                                    while (num13 < dataRowArray12.Length)
                                    {
                                        DataRow row6 = dataRowArray12[num13];
                                        // Same skip rule, using C15, C85, C185 and C189 beside
                                        // C11.
                                        if ((((!((decimal)row6["C11"] == 0M) || !string.IsNullOrEmpty(row6["C15"].ToString())) || !string.IsNullOrEmpty(row6["C85"].ToString())) || !string.IsNullOrEmpty(row6["C185"].ToString())) || !string.IsNullOrEmpty(row6["C189"].ToString()))
                                        {
                                            writer.WriteLine($"{CsvField(row6["C11"].ToString())},{CsvField(row6["C15"].ToString())},{CsvField(row6["C85"].ToString())},{CsvField(row6["C185"].ToString())},{CsvField(row6["C189"].ToString())}");
                                        }
                                        num13++;
                                    }
                                    break;
                                }
                                break;

                            case "配当等":
                                dataRowArray4 = this.D.T.Tables["HAITOU1"].Select("", "VIEWIDX");
                                if (dataRowArray4.Length != 0)
                                {
                                    dataRowArray12 = dataRowArray4;
                                    num13 = 0;
                                    while (num13 < dataRowArray12.Length)
                                    {
                                        DataRow row7 = dataRowArray12[num13];
                                        // Same skip rule, using C15, C47, C149 and C153 beside
                                        // C11.
                                        if ((((!((decimal)row7["C11"] == 0M) || !string.IsNullOrEmpty(row7["C15"].ToString())) || !string.IsNullOrEmpty(row7["C47"].ToString())) || !string.IsNullOrEmpty(row7["C149"].ToString())) || !string.IsNullOrEmpty(row7["C153"].ToString()))
                                        {
                                            writer.WriteLine($"{CsvField(row7["C11"].ToString())},{CsvField(row7["C15"].ToString())},{CsvField(row7["C47"].ToString())},{CsvField(row7["C149"].ToString())},{CsvField(row7["C153"].ToString())}");
                                        }
                                        num13++;
                                    }
                                }
                                break;
                        }
                    }
                    finally
                    {
                        // Disposing flushes and closes the file even when a write throws. The
                        // exception then reaches the catch below, and lines written before the
                        // failure stay in the file.
                        if (writer != null)
                        {
                            ((IDisposable)writer).Dispose();
                        }
                    }
                    // Shown only after the writer is disposed, so the reported file is complete.
                    MessageBox.Show("CSV出力が完了しました。" + Environment.NewLine + Environment.NewLine + Path.Combine(this.label1.Text, path));
                }
                catch (Exception exception)
                {
                    // Any failure from opening the path, looking up the encoding, reading a column
                    // or casting ends here with its message.
                    MessageBox.Show("CSV出力が失敗しました。" + Environment.NewLine + Environment.NewLine + exception.Message);
                }
            }
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each new comboBox5 selection passes the item text to PreViewMynumberTyohyo.
            this.PreViewMynumberTyohyo(this.comboBox5.SelectedItem.ToString());
        }

        private void button16_Click(object sender, EventArgs e)
        {
            // Repeats the same call for the current comboBox5 selection without changing it.
            this.PreViewMynumberTyohyo(this.comboBox5.SelectedItem.ToString());
        }
    }
}
