/*
 * A debug window that shows the contents of a DataManager: three month-by-month grids, a set of
 * labels for one KSITYO1 entry, and several other panels filled by the Load* calls. FormDebug_Load
 * gives each grid a fixed number of rows, then picks the first choice in each combo box and
 * renders it. The PreView* methods build string keys from the combo index, column and row, look
 * each key up through the DataManager indexer, and write its S member into the matching cell.
 * SetTSYKEI1 looks up the KSITYO1 row at the selected combo position, finds its TSYKEI1 row, and
 * copies that row's columns into labels. Each button and each combo box calls the same render
 * method, so both act as a refresh of the current choice.
 */
namespace Hand.Fendevio.Hotei37
{
    using Hand.Fendevio.Lambda;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormDebug : Form
    {
        /// <summary>
        /// Starts as a fresh DataManager so the parameterless constructor has something to read
        /// from; the two-argument constructor replaces it with the caller's manager, which every
        /// lookup in this form then reads.
        /// </summary>
        private DataManager D = new DataManager();
        /// <summary>
        /// Each label array has a companion _MN array of column codes with the same number of
        /// entries (22 and 22 here, 23 and 23 for KOBETU7, 4 to 6 for the others), so position k in
        /// one lines up with position k in the other; keep the counts equal when editing either
        /// one.
        /// </summary>
        private readonly string[] TYOHYO_KOBETU6 = new string[] { "控除対象配偶者", "控除対象扶養親族１", "控除対象扶養親族２", "控除対象扶養親族３", "控除対象扶養親族４", "16歳未満の扶養親族１", "16歳未満の扶養親族２", "16歳未満の扶養親族３", "16歳未満の扶養親族４", "備考欄　上段１", "備考欄　上段２", "備考欄　上段３", "備考欄　上段４", "備考欄　上段５", "備考欄　上段６", "備考欄　下段１", "備考欄　下段２", "備考欄　下段３", "備考欄　下段４", "備考欄　下段５", "備考欄　下段６", "給与の支払者" };
        private readonly string[] TYOHYO_KOBETU6_MN = new string[] { "C1196", "C1200", "C1204", "C1208", "C1212", "C1216", "C1220", "C1224", "C1228", "C1230", "C1232", "C1234", "C1236", "C1238", "C1240", "C1242", "C1244", "C1246", "C1248", "C1250", "C1252", "C1303" };
        private readonly string[] TYOHYO_KOBETU7 = new string[] { "社員本人", "控除対象配偶者", "控除対象扶養親族１", "控除対象扶養親族２", "控除対象扶養親族３", "控除対象扶養親族４", "16歳未満の扶養親族１", "16歳未満の扶養親族２", "16歳未満の扶養親族３", "16歳未満の扶養親族４", "備考欄　上段１", "備考欄　上段２", "備考欄　上段３", "備考欄　上段４", "備考欄　上段５", "備考欄　上段６", "備考欄　下段１", "備考欄　下段２", "備考欄　下段３", "備考欄　下段４", "備考欄　下段５", "備考欄　下段６", "給与の支払者" };
        private readonly string[] TYOHYO_KOBETU7_MN = new string[] { "C1417", "C1346", "C1350", "C1354", "C1358", "C1362", "C1366", "C1370", "C1374", "C1378", "C1380", "C1382", "C1384", "C1386", "C1388", "C1390", "C1392", "C1394", "C1396", "C1398", "C1400", "C1402", "C1440" };
        private readonly string[] TYOHYO_TAISYK = new string[] { "支払を受ける者", "支払を受ける者(訂正元)", "支払を受ける者(前回提出分)", "支払者", "支払者(前回提出分)" };
        private readonly string[] TYOHYO_TAISYK_MN = new string[] { "C102", "C185", "C181", "C104", "C183" };
        private readonly string[] TYOHYO_HOUSYU = new string[] { "支払を受ける者", "支払を受ける者(前回提出分)", "支払者", "支払者(前回提出分)" };
        private readonly string[] TYOHYO_HOUSYU_MN = new string[] { "C174", "C273", "C176", "C275" };
        private readonly string[] TYOHYO_SIYORY = new string[] { "支払を受ける者", "支払を受ける者(前回提出分)", "あっせんをした者", "あっせんをした者(前回提出分)", "支払者", "支払者(前回提出分)" };
        private readonly string[] TYOHYO_SIYORY_MN = new string[] { "C89", "C188", "C91", "C190", "C93", "C192" };
        private readonly string[] TYOHYO_YZRIUK = new string[] { "支払を受ける者", "支払を受ける者(前回提出分)", "あっせんをした者", "あっせんをした者(前回提出分)", "支払者", "支払者(前回提出分)" };
        private readonly string[] TYOHYO_YZRIUK_MN = new string[] { "C99", "C198", "C101", "C200", "C103", "C202" };
        private readonly string[] TYOHYO_ASSENN = new string[] { "支払を受ける者", "支払を受ける者(前回提出分)", "支払者", "支払者(前回提出分)" };
        private readonly string[] TYOHYO_ASSENN_MN = new string[] { "C62", "C161", "C64", "C163" };
        private readonly string[] TYOHYO_HIKYJU = new string[] { "支払を受ける者", "支払を受ける者(訂正元)", "支払を受ける者(前回提出分)", "支払者", "支払者(前回提出分)" };
        private readonly string[] TYOHYO_HIKYJU_MN = new string[] { "C85", "C189", "C185", "C87", "C187" };
        private readonly string[] TYOHYO_HAITOU = new string[] { "支払を受ける者", "支払を受ける者(訂正元)", "支払を受ける者(前回提出分)", "支払者", "支払者(前回提出分)" };
        private readonly string[] TYOHYO_HAITOU_MN = new string[] { "C47", "C153", "C149", "C49", "C151" };
        /// <summary>
        /// Starts empty; it holds string arrays of the same kind as the label and code arrays
        /// above.
        /// </summary>
        private List<string[]> tyohyoList = new List<string[]>();

        public FormDebug()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the shared data manager and the main form before any Load handler runs, so the
        /// grids and labels show that manager's data rather than the empty default.
        /// </summary>
        public FormDebug(DataManager D_, FormMain Form_)
        {
            this.InitializeComponent();
            this.D = D_;
            this.Form = Form_;
        }

        /// <summary>
        /// Re-renders the monthly grid for the current comboBox3 choice; the combo's change handler
        /// runs the same call, so this button works as a refresh.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            this.PreViewMSYKEI(this.comboBox3.SelectedIndex);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.PreViewNSYUKEI1(this.comboBox1.SelectedIndex);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.PreViewNSYUKEI2(this.comboBox2.SelectedIndex);
        }

        private void buttonTSYKEI1_Click(object sender, EventArgs e)
        {
            this.SetTSYKEI1();
        }

        /// <summary>
        /// Blanks the same 60 labels that SetTSYKEI1 fills (columns 11–22, 31–42, 51–62, 71–82 and
        /// 91–102). Both lists must stay in step, or a label left out here keeps a stale value when
        /// the newly chosen entry has no TSYKEI1 row.
        /// </summary>
        private void ClearTSYKEI1LabelText()
        {
            this.labelTSYKEI_D_1_C11.Text = "";
            this.labelTSYKEI_D_1_C12.Text = "";
            this.labelTSYKEI_D_1_C13.Text = "";
            this.labelTSYKEI_D_1_C14.Text = "";
            this.labelTSYKEI_D_1_C15.Text = "";
            this.labelTSYKEI_D_1_C16.Text = "";
            this.labelTSYKEI_D_1_C17.Text = "";
            this.labelTSYKEI_D_1_C18.Text = "";
            this.labelTSYKEI_D_1_C19.Text = "";
            this.labelTSYKEI_D_1_C20.Text = "";
            this.labelTSYKEI_D_1_C21.Text = "";
            this.labelTSYKEI_D_1_C22.Text = "";
            this.labelTSYKEI_D_1_C31.Text = "";
            this.labelTSYKEI_D_1_C32.Text = "";
            this.labelTSYKEI_D_1_C33.Text = "";
            this.labelTSYKEI_D_1_C34.Text = "";
            this.labelTSYKEI_D_1_C35.Text = "";
            this.labelTSYKEI_D_1_C36.Text = "";
            this.labelTSYKEI_D_1_C37.Text = "";
            this.labelTSYKEI_D_1_C38.Text = "";
            this.labelTSYKEI_D_1_C39.Text = "";
            this.labelTSYKEI_D_1_C40.Text = "";
            this.labelTSYKEI_D_1_C41.Text = "";
            this.labelTSYKEI_D_1_C42.Text = "";
            this.labelTSYKEI_D_1_C51.Text = "";
            this.labelTSYKEI_D_1_C52.Text = "";
            this.labelTSYKEI_D_1_C53.Text = "";
            this.labelTSYKEI_D_1_C54.Text = "";
            this.labelTSYKEI_D_1_C55.Text = "";
            this.labelTSYKEI_D_1_C56.Text = "";
            this.labelTSYKEI_D_1_C57.Text = "";
            this.labelTSYKEI_D_1_C58.Text = "";
            this.labelTSYKEI_D_1_C59.Text = "";
            this.labelTSYKEI_D_1_C60.Text = "";
            this.labelTSYKEI_D_1_C61.Text = "";
            this.labelTSYKEI_D_1_C62.Text = "";
            this.labelTSYKEI_D_1_C71.Text = "";
            this.labelTSYKEI_D_1_C72.Text = "";
            this.labelTSYKEI_D_1_C73.Text = "";
            this.labelTSYKEI_D_1_C74.Text = "";
            this.labelTSYKEI_D_1_C75.Text = "";
            this.labelTSYKEI_D_1_C76.Text = "";
            this.labelTSYKEI_D_1_C77.Text = "";
            this.labelTSYKEI_D_1_C78.Text = "";
            this.labelTSYKEI_D_1_C79.Text = "";
            this.labelTSYKEI_D_1_C80.Text = "";
            this.labelTSYKEI_D_1_C81.Text = "";
            this.labelTSYKEI_D_1_C82.Text = "";
            this.labelTSYKEI_D_1_C91.Text = "";
            this.labelTSYKEI_D_1_C92.Text = "";
            this.labelTSYKEI_D_1_C93.Text = "";
            this.labelTSYKEI_D_1_C94.Text = "";
            this.labelTSYKEI_D_1_C95.Text = "";
            this.labelTSYKEI_D_1_C96.Text = "";
            this.labelTSYKEI_D_1_C97.Text = "";
            this.labelTSYKEI_D_1_C98.Text = "";
            this.labelTSYKEI_D_1_C99.Text = "";
            this.labelTSYKEI_D_1_C100.Text = "";
            this.labelTSYKEI_D_1_C101.Text = "";
            this.labelTSYKEI_D_1_C102.Text = "";
        }

        /// <summary>
        /// Choice 12 of comboBox3 uses a different key layout in PreViewMSYKEI, so here columns 1–3
        /// get the headings principal tax, delinquent tax and total amount in place of headcount,
        /// amount paid and tax. Every other choice gets the second set.
        /// </summary>
        private void ColumSet(int index_)
        {
            if (index_ == 12)
            {
                // Only header text changes; the cell values for the new layout are written
                // afterwards by PreViewMSYKEI.
                this.dataGridView5.Columns[1].HeaderText = "本税";
                this.dataGridView5.Columns[2].HeaderText = "延滞税";
                this.dataGridView5.Columns[3].HeaderText = "合計額";
            }
            else
            {
                this.dataGridView5.Columns[1].HeaderText = "人員";
                this.dataGridView5.Columns[2].HeaderText = "支払額";
                this.dataGridView5.Columns[3].HeaderText = "税額";
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PreViewNSYUKEI1(this.comboBox1.SelectedIndex);
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PreViewNSYUKEI2(this.comboBox2.SelectedIndex);
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PreViewMSYKEI(this.comboBox3.SelectedIndex);
        }

        private void comboBoxTSYKEI1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetTSYKEI1();
        }

        /// <summary>
        /// Runs once when the form opens. Each grid gets its rows before it is rendered, because
        /// the PreView loops take their bounds from the row count.
        /// </summary>
        private void FormDebug_Load(object sender, EventArgs e)
        {
            this.dataGridView1.Rows.Clear();
            // Twelve rows, one per month; PreViewNSYUKEI1 labels rows 1–12 only.
            this.dataGridView1.Rows.Add(12);
            // Choosing index 0 may itself raise SelectedIndexChanged, but the explicit click call
            // after it makes sure the grid is filled even when no change event fires.
            this.comboBox1.SelectedIndex = 0;
            this.button4_Click(this, new EventArgs());
            this.dataGridView2.Rows.Clear();
            this.dataGridView2.Rows.Add(12);
            this.comboBox2.SelectedIndex = 0;
            this.button5_Click(this, new EventArgs());
            this.dataGridView5.Rows.Clear();
            // Thirteen rows: twelve months plus a final total row, which PreViewMSYKEI labels and
            // fills with key row number 13.
            this.dataGridView5.Rows.Add(13);
            this.comboBox3.SelectedIndex = 0;
            this.button10_Click(this, new EventArgs());
            this.LoadTSYKEI1Data();
            this.LoadSyainData();
            this.LoadJyukyusyaData();
            this.LoadKOBETU2Data();
            this.LoadTekiyoData();
            // Changes only the on-screen order: columns 8 and 9 appear second and fourth, between
            // columns 0, 1 and 2. Column indexes in PreViewNSYUKEI1 still refer to the underlying
            // columns, not these display positions.
            this.dataGridView1.Columns[0].DisplayIndex = 0;
            this.dataGridView1.Columns[8].DisplayIndex = 1;
            this.dataGridView1.Columns[1].DisplayIndex = 2;
            this.dataGridView1.Columns[9].DisplayIndex = 3;
            this.dataGridView1.Columns[2].DisplayIndex = 4;
            this.dataGridView1.Columns[3].DisplayIndex = 5;
            this.dataGridView1.Columns[4].DisplayIndex = 6;
            this.dataGridView1.Columns[5].DisplayIndex = 7;
            this.dataGridView1.Columns[6].DisplayIndex = 8;
            this.dataGridView1.Columns[7].DisplayIndex = 9;
            this.comboBox4.SelectedIndex = 0;
            this.button11_Click(this, new EventArgs());
            // Both path labels start at the current user's desktop folder, as the standard
            // Environment.SpecialFolder lookup gives it.
            this.label1.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            this.comboBox5.SelectedIndex = 0;
            this.button16_Click(this, new EventArgs());
            this.label2.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        /// <summary>
        /// Fills comboBoxTSYKEI1 with column C11 of every KSITYO1 row, sorted by VIEWIDX, with an
        /// empty filter. SetTSYKEI1 runs the same sorted Select again and indexes it by the combo
        /// position, so both must use the same filter and sort for position k to mean the same row.
        /// </summary>
        private void LoadTSYKEI1Data()
        {
            this.ClearTSYKEI1LabelText();
            // Select with an empty filter returns every row, ordered here by VIEWIDX ascending.
            foreach (DB.KSITYO1Row row in this.D.T.Tables["KSITYO1"].Select("", "VIEWIDX"))
            {
                this.comboBoxTSYKEI1.Items.Add(row.C11);
            }
            // With no KSITYO1 rows the combo stays at -1; SetTSYKEI1 then only clears the labels.
            if (this.comboBoxTSYKEI1.Items.Count > 0)
            {
                this.comboBoxTSYKEI1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills dataGridView5 for the chosen index. Column 0 holds the row label, and columns 1
        /// onward hold values looked up through the DataManager indexer. Any exception ends the
        /// fill early with no message, leaving the cells already written, and layout still resumes.
        /// </summary>
        private void PreViewMSYKEI(int index_)
        {
            this.dataGridView5.SuspendLayout();
            try
            {
                this.ColumSet(index_);
                // i and j count from 1, so cell positions are i-1 and j-1, while the keys use the
                // 1-based row number i and the 0-based column j-1.
                for (int i = 1; i < (this.dataGridView5.RowCount + 1); i++)
                {
                    for (int j = 1; j < (this.dataGridView5.ColumnCount + 1); j++)
                    {
                        // Column 0 only takes a label: rows 1–12 get month names and row 13 gets
                        // the total label. A row number outside 1–13 matches no case and its label
                        // is left as it was.
                        if (j == 1)
                        {
                            string str = i.ToString();
                            switch (str)
                            {
                                case "1":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "１月";
                                    break;

                                case "2":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "２月";
                                    break;

                                case "3":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "３月";
                                    break;

                                case "4":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "４月";
                                    break;

                                case "5":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "５月";
                                    break;

                                case "6":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "６月";
                                    break;

                                case "7":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "７月";
                                    break;

                                case "8":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "８月";
                                    break;

                                case "9":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "９月";
                                    break;

                                case "10":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "10月";
                                    break;

                                case "11":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "11月";
                                    break;

                                case "12":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "12月";
                                    break;

                                case "13":
                                    this.dataGridView5.Rows[i - 1].Cells[0].Value = "合計";
                                    break;
                            }
                        }
                        else if (index_ == 12)
                        {
                            // For choice 12 the key is MSYKEI_T_4_{column}_{row}, with no index
                            // segment. For example column 2 of the total row (j=3, i=13) reads
                            // "MSYKEI_T_4_2_13".
                            this.dataGridView5.Rows[i - 1].Cells[j - 1].Value = this.D[string.Format("MSYKEI_T_4_{0}_{1}", j - 1, i)].S;
                        }
                        else
                        {
                            // Other choices use MSYKEI_T_{column}_{index+1}_{row}. For example
                            // index 0, column 1 (j=2), March (i=3) reads "MSYKEI_T_1_1_3".
                            this.dataGridView5.Rows[i - 1].Cells[j - 1].Value = this.D[string.Format("MSYKEI_T_{0}_{1}_{2}", j - 1, index_ + 1, i)].S;
                        }
                    }
                }
            }
            catch
            {
            }
            this.dataGridView5.ResumeLayout();
        }

        /// <summary>
        /// Renders dataGridView1 for one comboBox1 choice. It first maps the choice to a key
        /// segment, then for each month row greys out and blanks the columns that choice does not
        /// use, and looks up the rest through the DataManager indexer. Exceptions stop the fill
        /// with no message.
        /// </summary>
        private void PreViewNSYUKEI1(int index_)
        {
            // Default segment "1", kept when the index matches no case below (for example -1 or
            // anything above 5).
            string str3 = "1";
            this.dataGridView1.SuspendLayout();
            try
            {
                string str = index_.ToString();
                // Indexes 0, 1, 3, 4 and 5 map to segments "1", "2", "3", "4" and "5"; index 2
                // maps to "20". So the keys do not follow the combo position directly.
                switch (str)
                {
                    case "0":
                        str3 = "1";
                        break;

                    case "1":
                        str3 = "2";
                        break;

                    case "2":
                        str3 = "20";
                        break;

                    case "3":
                        str3 = "3";
                        break;

                    case "4":
                        str3 = "4";
                        break;

                    case "5":
                        str3 = "5";
                        break;
                }
                for (int i = 1; i < (this.dataGridView1.Rows.Count + 1); i++)
                {
                    for (int j = 1; j < (this.dataGridView1.ColumnCount + 1); j++)
                    {
                        if (j == 1)
                        {
                            // Reuses str for the row number; the column checks below test index_
                            // directly, so overwriting str here does not change them.
                            str = i.ToString();
                            switch (str)
                            {
                                case "1":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "１月";
                                    break;

                                case "2":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "２月";
                                    break;

                                case "3":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "３月";
                                    break;

                                case "4":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "４月";
                                    break;

                                case "5":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "５月";
                                    break;

                                case "6":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "６月";
                                    break;

                                case "7":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "７月";
                                    break;

                                case "8":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "８月";
                                    break;

                                case "9":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "９月";
                                    break;

                                case "10":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "10月";
                                    break;

                                case "11":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "11月";
                                    break;

                                case "12":
                                    this.dataGridView1.Rows[i - 1].Cells[0].Value = "12月";
                                    break;
                            }
                        }
                        else
                        {
                            // flag stays true unless one of the three column groups below is
                            // disabled for this choice; a disabled cell is shown blank rather than
                            // looked up.
                            bool flag = true;
                            // Columns 1–3 are greyed and blank for choice 2 only.
                            if ((1 < j) && (j < 5))
                            {
                                if (index_.ToString() == "2")
                                {
                                    this.dataGridView1.Rows[i - 1].Cells[j - 1].Style.BackColor = Color.LightGray;
                                    flag = false;
                                }
                                else
                                {
                                    // Copying column 0's back colour undoes the grey from an
                                    // earlier choice. Without it, cells greyed once would stay
                                    // grey after the user switched to a choice that uses them.
                                    this.dataGridView1.Rows[i - 1].Cells[j - 1].Style.BackColor = this.dataGridView1.Rows[i - 1].Cells[0].Style.BackColor;
                                }
                            }
                            // Columns 6 and 7 are greyed and blank for choices 3 and 4.
                            if ((6 < j) && (j < 9))
                            {
                                if ((index_.ToString() == "3") || (index_.ToString() == "4"))
                                {
                                    this.dataGridView1.Rows[i - 1].Cells[j - 1].Style.BackColor = Color.LightGray;
                                    flag = false;
                                }
                                else
                                {
                                    this.dataGridView1.Rows[i - 1].Cells[j - 1].Style.BackColor = this.dataGridView1.Rows[i - 1].Cells[0].Style.BackColor;
                                }
                            }
                            // Columns 8 and 9 are in use only for choice 0; every other choice
                            // greys them. Columns 4 and 5 are never greyed.
                            if ((j == 9) || (j == 10))
                            {
                                if (index_.ToString() != "0")
                                {
                                    this.dataGridView1.Rows[i - 1].Cells[j - 1].Style.BackColor = Color.LightGray;
                                    flag = false;
                                }
                                else
                                {
                                    this.dataGridView1.Rows[i - 1].Cells[j - 1].Style.BackColor = this.dataGridView1.Rows[i - 1].Cells[0].Style.BackColor;
                                }
                            }
                            // The key is NSYKEI_T_{segment}_{column}_{month}. For example choice 1
                            // (segment "2"), column 4 (j=5), February (i=2) reads
                            // "NSYKEI_T_2_4_2". Choice 2, column 1, is LightGray and gets an empty
                            // string without any lookup.
                            this.dataGridView1.Rows[i - 1].Cells[j - 1].Value = flag ? this.D[string.Format("NSYKEI_T_{0}_{1}_{2}", str3, j - 1, i)].S : "";
                        }
                    }
                }
            }
            catch
            {
            }
            this.dataGridView1.ResumeLayout();
        }

        /// <summary>
        /// Renders dataGridView2 the same way as the first yearly grid, with month labels in column
        /// 0, but it has no column greying. Its key segment is the combo index plus 6, so these
        /// segments start at 6 and do not overlap the 1–5 used by PreViewNSYUKEI1 (index 2 there
        /// uses 20).
        /// </summary>
        private void PreViewNSYUKEI2(int index_)
        {
            this.dataGridView2.SuspendLayout();
            try
            {
                // Row bounds come from RowCount, which FormDebug_Load sets to 12 before the first
                // call.
                for (int i = 1; i < (this.dataGridView2.RowCount + 1); i++)
                {
                    for (int j = 1; j < (this.dataGridView2.ColumnCount + 1); j++)
                    {
                        if (j == 1)
                        {
                            string str = i.ToString();
                            switch (str)
                            {
                                case "1":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "１月";
                                    break;

                                case "2":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "２月";
                                    break;

                                case "3":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "３月";
                                    break;

                                case "4":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "４月";
                                    break;

                                case "5":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "５月";
                                    break;

                                case "6":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "６月";
                                    break;

                                case "7":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "７月";
                                    break;

                                case "8":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "８月";
                                    break;

                                case "9":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "９月";
                                    break;

                                case "10":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "10月";
                                    break;

                                case "11":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "11月";
                                    break;

                                case "12":
                                    this.dataGridView2.Rows[i - 1].Cells[0].Value = "12月";
                                    break;
                            }
                        }
                        else
                        {
                            // For example index 0, column 1 (j=2), January (i=1) reads
                            // "NSYKEI_T_6_1_1".
                            this.dataGridView2.Rows[i - 1].Cells[j - 1].Value = this.D[string.Format("NSYKEI_T_{0}_{1}_{2}", index_ + 6, j - 1, i)].S;
                        }
                    }
                }
            }
            catch
            {
            }
            this.dataGridView2.ResumeLayout();
        }

        /// <summary>
        /// Shows one TSYKEI1 row in the labels. It clears them first, finds the KSITYO1 row behind
        /// the current combo position, then takes the first TSYKEI1 row linked to it. If no row
        /// matches, the labels stay blank. If an exception is thrown partway, the labels written so
        /// far remain and no message appears.
        /// </summary>
        private void SetTSYKEI1()
        {
            try
            {
                this.ClearTSYKEI1LabelText();
                // -1 means nothing is selected (for example an empty KSITYO1 table), so only the
                // cleared labels remain.
                if (this.comboBoxTSYKEI1.SelectedIndex >= 0)
                {
                    // Runs the same Select and sort as LoadTSYKEI1Data so that the combo position
                    // points at the row whose C11 the user picked.
                    DB.KSITYO1Row row = (DB.KSITYO1Row) this.D.T.Tables["KSITYO1"].Select("", "VIEWIDX")[this.comboBoxTSYKEI1.SelectedIndex];
                    // Links the two tables by TSYKEI1.C2 equal to KSITYO1.C1. The value is
                    // inserted into the filter text as it stands, with no quotes, and matches are
                    // ordered by VIEWIDX.
                    DataRow[] rowArray = this.D.T.Tables["TSYKEI1"].Select(string.Format("C2 = {0}", row.C1), "VIEWIDX");
                    // When several TSYKEI1 rows match, only the first by VIEWIDX is shown.
                    if (rowArray.Length != 0)
                    {
                        DB.TSYKEI1Row row2 = (DB.TSYKEI1Row) rowArray[0];
                        // Columns 11–42 are shown with plain ToString, with no number formatting.
                        this.labelTSYKEI_D_1_C11.Text = row2.C11.ToString();
                        this.labelTSYKEI_D_1_C12.Text = row2.C12.ToString();
                        this.labelTSYKEI_D_1_C13.Text = row2.C13.ToString();
                        this.labelTSYKEI_D_1_C14.Text = row2.C14.ToString();
                        this.labelTSYKEI_D_1_C15.Text = row2.C15.ToString();
                        this.labelTSYKEI_D_1_C16.Text = row2.C16.ToString();
                        this.labelTSYKEI_D_1_C17.Text = row2.C17.ToString();
                        this.labelTSYKEI_D_1_C18.Text = row2.C18.ToString();
                        this.labelTSYKEI_D_1_C19.Text = row2.C19.ToString();
                        this.labelTSYKEI_D_1_C20.Text = row2.C20.ToString();
                        this.labelTSYKEI_D_1_C21.Text = row2.C21.ToString();
                        this.labelTSYKEI_D_1_C22.Text = row2.C22.ToString();
                        this.labelTSYKEI_D_1_C31.Text = row2.C31.ToString();
                        this.labelTSYKEI_D_1_C32.Text = row2.C32.ToString();
                        this.labelTSYKEI_D_1_C33.Text = row2.C33.ToString();
                        this.labelTSYKEI_D_1_C34.Text = row2.C34.ToString();
                        this.labelTSYKEI_D_1_C35.Text = row2.C35.ToString();
                        this.labelTSYKEI_D_1_C36.Text = row2.C36.ToString();
                        this.labelTSYKEI_D_1_C37.Text = row2.C37.ToString();
                        this.labelTSYKEI_D_1_C38.Text = row2.C38.ToString();
                        this.labelTSYKEI_D_1_C39.Text = row2.C39.ToString();
                        this.labelTSYKEI_D_1_C40.Text = row2.C40.ToString();
                        this.labelTSYKEI_D_1_C41.Text = row2.C41.ToString();
                        this.labelTSYKEI_D_1_C42.Text = row2.C42.ToString();
                        // From column 51 onward values use "N0": no decimals, with group
                        // separators from the current culture, so 1234567 shows as "1,234,567"
                        // where the separator is a comma.
                        this.labelTSYKEI_D_1_C51.Text = row2.C51.ToString("N0");
                        this.labelTSYKEI_D_1_C52.Text = row2.C52.ToString("N0");
                        this.labelTSYKEI_D_1_C53.Text = row2.C53.ToString("N0");
                        this.labelTSYKEI_D_1_C54.Text = row2.C54.ToString("N0");
                        this.labelTSYKEI_D_1_C55.Text = row2.C55.ToString("N0");
                        this.labelTSYKEI_D_1_C56.Text = row2.C56.ToString("N0");
                        this.labelTSYKEI_D_1_C57.Text = row2.C57.ToString("N0");
                        this.labelTSYKEI_D_1_C58.Text = row2.C58.ToString("N0");
                        this.labelTSYKEI_D_1_C59.Text = row2.C59.ToString("N0");
                        this.labelTSYKEI_D_1_C60.Text = row2.C60.ToString("N0");
                        this.labelTSYKEI_D_1_C61.Text = row2.C61.ToString("N0");
                        this.labelTSYKEI_D_1_C62.Text = row2.C62.ToString("N0");
                        this.labelTSYKEI_D_1_C71.Text = row2.C71.ToString("N0");
                        this.labelTSYKEI_D_1_C72.Text = row2.C72.ToString("N0");
                        this.labelTSYKEI_D_1_C73.Text = row2.C73.ToString("N0");
                        this.labelTSYKEI_D_1_C74.Text = row2.C74.ToString("N0");
                        this.labelTSYKEI_D_1_C75.Text = row2.C75.ToString("N0");
                        this.labelTSYKEI_D_1_C76.Text = row2.C76.ToString("N0");
                        this.labelTSYKEI_D_1_C77.Text = row2.C77.ToString("N0");
                        this.labelTSYKEI_D_1_C78.Text = row2.C78.ToString("N0");
                        this.labelTSYKEI_D_1_C79.Text = row2.C79.ToString("N0");
                        this.labelTSYKEI_D_1_C80.Text = row2.C80.ToString("N0");
                        this.labelTSYKEI_D_1_C81.Text = row2.C81.ToString("N0");
                        this.labelTSYKEI_D_1_C82.Text = row2.C82.ToString("N0");
                        this.labelTSYKEI_D_1_C91.Text = row2.C91.ToString("N0");
                        this.labelTSYKEI_D_1_C92.Text = row2.C92.ToString("N0");
                        this.labelTSYKEI_D_1_C93.Text = row2.C93.ToString("N0");
                        this.labelTSYKEI_D_1_C94.Text = row2.C94.ToString("N0");
                        this.labelTSYKEI_D_1_C95.Text = row2.C95.ToString("N0");
                        this.labelTSYKEI_D_1_C96.Text = row2.C96.ToString("N0");
                        this.labelTSYKEI_D_1_C97.Text = row2.C97.ToString("N0");
                        this.labelTSYKEI_D_1_C98.Text = row2.C98.ToString("N0");
                        this.labelTSYKEI_D_1_C99.Text = row2.C99.ToString("N0");
                        this.labelTSYKEI_D_1_C100.Text = row2.C100.ToString("N0");
                        this.labelTSYKEI_D_1_C101.Text = row2.C101.ToString("N0");
                        this.labelTSYKEI_D_1_C102.Text = row2.C102.ToString("N0");
                    }
                }
            }
            catch
            {
            }
        }
    }
}
