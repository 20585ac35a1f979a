/*
 * Builds a transposed preview of one chosen statement type in dataGridView10 and exports that grid
 * as a Shift_JIS CSV file. PreViewMynumberTyohyo fills the shared tyohyoList field with one label
 * array followed by one value array per source row. It then pivots the arrays so each becomes a
 * grid column and each field index a grid row, and drops label-less columns that are entirely
 * empty. button14_Click stores a chosen folder in label2.Text. button15_Click rebuilds the preview
 * from comboBox5's current item and writes every header and cell into that folder, escaping each
 * through CsvField.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public partial class FormDebug : Form
    {
        // プレビュー整形
        private void PreViewMynumberTyohyo(string value_)
        {
            // The grid and the shared list are emptied first so the pivot sees only this call's
            // arrays, not those of a previous preview.
            dataGridView10.Columns.Clear();
            dataGridView10.Rows.Clear();

            tyohyoList.Clear();

            // The label column gets a single-space header. The cleanup pass at the end treats
            // headers that are blank after removing spaces as candidates for removal, so this
            // column qualifies.
            DataGridViewColumn c1 = new DataGridViewColumn();
            c1.HeaderText = " ";
            c1.Width = 155;
            c1.CellTemplate = new DataGridViewTextBoxCell();
            dataGridView10.Columns.Add(c1);

            DataRow[] drsA, drsB;
            string[] tyoTxt = null;

            switch (value_)
            {
                case "KOBETU6":
                    tyohyoList.Add(TYOHYO_KOBETU6);
                    // This clone is overwritten for every matched row. It still matters when no
                    // rows exist, since its length alone decides how many label rows the grid
                    // gets.
                    tyoTxt = (string[])TYOHYO_KOBETU6.Clone();

                    // Unlike the other cases, this one walks KSYAIN1 rows in VIEWIDX order and
                    // looks up the KOBETU6 row whose VIEWIDX equals that row's C1. Single quotes
                    // are doubled to keep the filter literal valid; for example, C1 = A'1 gives
                    // VIEWIDX = 'A''1'. Only the first match is used, and a KSYAIN1 row without a
                    // match gets no column.
                    drsA = D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr1 in drsA)
                        {
                            drsB = D.T.Tables["KOBETU6"].Select("VIEWIDX = '" + dr1["C1"].ToString().Replace("'", "''") + "'");
                            if (drsB.Length != 0)
                            {
                                DataRow dr = drsB[0];

                                c1 = new DataGridViewColumn();
                                // The column header comes from C14 of the KSYAIN1 row, not from
                                // the matched KOBETU6 row.
                                c1.HeaderText = dr1["C14"].ToString();
                                c1.Width = 230;
                                c1.CellTemplate = new DataGridViewTextBoxCell();
                                dataGridView10.Columns.Add(c1);

                                tyoTxt = (string[])TYOHYO_KOBETU6.Clone();
                                for (int i = 0; i < tyoTxt.Length; i++)
                                {
                                    // The label array and the _MN array are paired by index:
                                    // output field i reads the column named TYOHYO_KOBETU6_MN[i].
                                    // A DBNull value converts to an empty string here.
                                    tyoTxt[i] = dr[TYOHYO_KOBETU6_MN[i]].ToString();
                                }
                                tyohyoList.Add(tyoTxt);
                            }
                        }
                    }
                    break;

                case "KOBETU7":
                    tyohyoList.Add(TYOHYO_KOBETU7);
                    tyoTxt = (string[])TYOHYO_KOBETU7.Clone();
                    // From here on, each case reads one table directly in VIEWIDX order and adds
                    // one column per row, headed by a field of that same row (C1297 in this case).
                    drsA = D.T.Tables["KOBETU7"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C1297"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_KOBETU7.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_KOBETU7_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                // Each remaining case repeats the KOBETU7 pattern with its own table, its own
                // label/name array pair and its own header column (C19 here, C15 in the rest).
                case "退職所得の源泉徴収票":
                    tyohyoList.Add(TYOHYO_TAISYK);
                    tyoTxt = (string[])TYOHYO_TAISYK.Clone();
                    drsA = D.T.Tables["TAISYK1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C19"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_TAISYK.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_TAISYK_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                case "報酬等の支払調書":
                    tyohyoList.Add(TYOHYO_HOUSYU);
                    tyoTxt = (string[])TYOHYO_HOUSYU.Clone();
                    drsA = D.T.Tables["HOUSYU1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C15"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_HOUSYU.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_HOUSYU_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                case "不動産の使用料等の支払調書":
                    tyohyoList.Add(TYOHYO_SIYORY);
                    tyoTxt = (string[])TYOHYO_SIYORY.Clone();
                    drsA = D.T.Tables["SIYORY1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C15"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_SIYORY.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_SIYORY_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                case "不動産等の譲受けの対価の支払調書":
                    tyohyoList.Add(TYOHYO_YZRIUK);
                    tyoTxt = (string[])TYOHYO_YZRIUK.Clone();
                    drsA = D.T.Tables["YZRIUK1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C15"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_YZRIUK.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_YZRIUK_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                case "不動産等のあっせん手数料の支払調書":
                    tyohyoList.Add(TYOHYO_ASSENN);
                    tyoTxt = (string[])TYOHYO_ASSENN.Clone();
                    drsA = D.T.Tables["ASSENN1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C15"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_ASSENN.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_ASSENN_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                case "非居住者等の支払調書":
                    tyohyoList.Add(TYOHYO_HIKYJU);
                    tyoTxt = (string[])TYOHYO_HIKYJU.Clone();
                    drsA = D.T.Tables["HIKYJU1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C15"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_HIKYJU.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_HIKYJU_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                case "配当等の支払調書":
                    tyohyoList.Add(TYOHYO_HAITOU);
                    tyoTxt = (string[])TYOHYO_HAITOU.Clone();
                    drsA = D.T.Tables["HAITOU1"].Select("", "VIEWIDX");
                    if (drsA.Length != 0)
                    {
                        foreach (DataRow dr in drsA)
                        {
                            c1 = new DataGridViewColumn();
                            c1.HeaderText = dr["C15"].ToString();
                            c1.Width = 230;
                            c1.CellTemplate = new DataGridViewTextBoxCell();
                            dataGridView10.Columns.Add(c1);

                            tyoTxt = (string[])TYOHYO_HAITOU.Clone();
                            for (int i = 0; i < tyoTxt.Length; i++)
                            {
                                tyoTxt[i] = dr[TYOHYO_HAITOU_MN[i]].ToString();
                            }
                            tyohyoList.Add(tyoTxt);
                        }
                    }
                    break;

                default:
                    break;
            }
            // The pivot step: grid row i takes element i of every array in tyohyoList, in list
            // order. For example, with 3 labels and two source rows, the list holds 3 arrays and
            // the grid gets 3 rows of 3 cells. Every array is a clone of the same template, so all
            // share tyoTxt's length.
            for (int i = 0; i < tyoTxt.Length; i++)
            {
                List<string> unColumnList = new List<string>();
                foreach (string[] cnt in tyohyoList)
                {
                    unColumnList.Add(cnt[i].ToString());
                }
                dataGridView10.Rows.Add(unColumnList.ToArray());
            }
            // Columns are walked from last to first so that RemoveAt does not shift any column
            // still to be visited. Only columns with a blank header are inspected, and such a
            // column is removed when all of its cells are empty.
            for (int col = dataGridView10.Columns.Count - 1; col >= 0; col--)
            {
                bool isNull = true;
                if (String.IsNullOrEmpty(dataGridView10.Columns[col].HeaderText.Replace(" ", "")))
                {
                    foreach (DataGridViewRow dr1 in dataGridView10.Rows)
                    {
                        // Only the label column is shaded. The shading runs before the emptiness
                        // test, so it is applied even if the column is about to be removed.
                        if (col == 0)
                        {
                            dr1.Cells[col].Style.BackColor = System.Drawing.Color.LightGray;
                        }
                        if (!String.IsNullOrEmpty(dr1.Cells[col].Value.ToString()))
                        {
                            isNull = false;
                        }
                    }
                    if (isNull)
                    {
                        dataGridView10.Columns.RemoveAt(col);
                    }
                }
            }
        }

        /// <summary>
        /// Three long real-estate titles are shortened for the dialog prompt, and every other item
        /// is used as it stands. button15_Click repeats the same mapping for the file name, so the
        /// two switches must stay in step. label2.Text changes only when the dialog returns OK.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            string fn;
            switch (comboBox5.SelectedItem.ToString())
            {
                case "不動産の使用料等の支払調書":
                    fn = "不動産使用料の支払調書";
                    break;

                case "不動産等の譲受けの対価の支払調書":
                    fn = "不動産譲受けの支払調書";
                    break;

                case "不動産等のあっせん手数料の支払調書":
                    fn = "不動産あっせん支払調書";
                    break;

                default:
                    fn = comboBox5.SelectedItem.ToString();
                    break;
            }

            folderBrowserDialog1.Description = "マイナンバーID(" + fn + ").csvの保存先を選択して下さい。";
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                label2.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void button15_Click(object sender, EventArgs e)
        {
            // Fewer than two columns means no data column is left beside the labels. This test
            // reads the grid as last previewed; the preview is rebuilt only further down.
            if (dataGridView10.Columns.Count < 2)
            {
                MessageBox.Show("出力対象のデータがありません。");
                return;
            }
            // Answering No returns before anything is built or written.
            if (MessageBox.Show(comboBox5.SelectedItem.ToString() + "のCSV出力を行いますか？", "確認", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            string fn;
            switch (comboBox5.SelectedItem.ToString())
            {
                case "不動産の使用料等の支払調書":
                    fn = "不動産使用料の支払調書";
                    break;

                case "不動産等の譲受けの対価の支払調書":
                    fn = "不動産譲受けの支払調書";
                    break;

                case "不動産等のあっせん手数料の支払調書":
                    fn = "不動産あっせん支払調書";
                    break;

                default:
                    fn = comboBox5.SelectedItem.ToString();
                    break;
            }

            DateTime dt = DateTime.Now;
            // The date and time parts are not zero-padded, so minute 5 is written as "5". Two
            // exports in the same second produce the same name.
            string filename = String.Format("マイナンバーID({0})_{1}_{2}_{3}_{4}_{5}_{6}.csv", fn, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
            // The preview is rebuilt from the current selection so that the file reflects the
            // current combo item and table contents rather than an older grid.
            PreViewMynumberTyohyo(comboBox5.SelectedItem.ToString());
            try
            {
                // The target path is whatever label2.Text holds when this runs. Passing false for
                // append overwrites any existing file with the same name.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(label2.Text, filename), false, System.Text.Encoding.GetEncoding("SJIS")))
                {
                    string buf = "";
                    StringBuilder stb = new StringBuilder();
                    foreach (DataGridViewColumn dc1 in dataGridView10.Columns)
                    {
                        // Headers and values are quoted only when they contain a comma, quote or line break.
                        stb.Append(CsvField(dc1.HeaderText)).Append(",");
                    }
                    // Substring removes the trailing comma left by the loop. The first header is
                    // the single space of the label column whenever that column survived the
                    // cleanup.
                    buf += stb.ToString().Substring(0, stb.ToString().Length - 1) + System.Environment.NewLine;

                    foreach (DataGridViewRow dr in dataGridView10.Rows)
                    {
                        stb = new StringBuilder();
                        foreach (DataGridViewCell c in dr.Cells)
                        {
                            // Each cell passes through CsvField, so a value containing a comma
                            // cannot shift later fields into the wrong column.
                            stb.Append(CsvField(c.Value.ToString())).Append(",");
                        }
                        buf += stb.ToString().Substring(0, stb.ToString().Length - 1) + System.Environment.NewLine;
                    }
                    // The whole text is built in memory and written in one call. A failure while
                    // opening or writing the file is shown by the catch below with the exception
                    // message.
                    sw.Write(buf);
                }
                MessageBox.Show("CSV出力が完了しました。" + System.Environment.NewLine + System.Environment.NewLine + System.IO.Path.Combine(label2.Text, filename));
            }
            catch (Exception x)
            {
                MessageBox.Show("CSV出力が失敗しました。" + System.Environment.NewLine + System.Environment.NewLine + x.Message);
            }
        }

        /// <summary>
        /// The string is returned unchanged unless it contains a comma, a double quote, CR or LF.
        /// Otherwise every quote is doubled and the whole value is wrapped in quotes; for example,
        /// a"b,c becomes "a""b,c".
        /// </summary>
        private static string CsvField(string s)
        {
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return s;
            }
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The designer components container is released only when disposing is true, and the base
        /// class is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
