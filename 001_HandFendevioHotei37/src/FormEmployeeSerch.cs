/*
 * Finds employees in the list window's KSYAIN1 table by one chosen search item, either stepping
 * the list's selection to the previous or next match or hiding every row that does not match. The
 * constructor builds the item list and sizes the form, and Rows holds KSYAIN1 sorted by VIEWIDX.
 * Each button click sets relations to the KOBETU tables with SetRelations, scans rows through
 * Serch, which picks the column for the item, and Compare, which applies the item's rule. It then
 * removes every relation in a finally block. Load restores the last position, item and condition
 * from FormMain, and FormClosing saves them back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Win.UltraWinToolTip;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinCommon2;
using Microsoft.VisualBasic;

namespace Hand.Fendevio.Hotei37
{
    public partial class FormEmployeeSerch : FormDialogBaseHotei
    {
        /// <summary>
        /// Owning list window; the form reads its dataset D, its dataGridView1 and its Name, and
        /// moves its selection with SelectReDraw.
        /// </summary>
        FormMDIBaseHotei MDI;
        /// <summary>
        /// KSYAIN1 rows in VIEWIDX order. Serch indexes it with the grid's row index, so grid row i
        /// and Rows[i] are treated as the same employee; each button click reloads it.
        /// </summary>
        DataRow[] Rows;

        /// <summary>
        /// Leaves MDI unset, while every other member reads MDI.
        /// </summary>
        public FormEmployeeSerch()
        {
            InitializeComponent();
        }

        public FormEmployeeSerch(FormMDIBaseHotei MDI_)
        {
            InitializeComponent();

            MDI = MDI_;
            // The designer anchors these two buttons Top|Left; Bottom|Right keeps them at the
            // right edge with buttonPrev and buttonRefine when the form is narrowed below.
            buttonOK.Anchor = buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);

            //条件により取込関連・制度関連の検索項目を追加
            if (MDI.D["KKIHON_T_1_1_21"].I == 0)
            {
                // The designer list has 24 items (indices 0 to 23), so these two land at indices
                // 24 and 25.
                this.comboBox1.Items.Add("取込用ID入力なし");
                this.comboBox1.Items.Add("前回取込日時なし");
            }
            if (MDI.D["X_NENBUN"].I <= 7)
            {
                // Lands at index 26 when the two items above were added, otherwise at index 24.
                this.comboBox1.Items.Add("改正前の制度適用者");
            }

            //各一覧画面への表示可否
            if (MDI.Name == "KSYAIN_KIHON")
            {
                buttonRefine.Visible = true;
            }
            else
            {
                // Without the refine button the content moves left (label1 by 18 px, the rest by
                // 43 px) and the form loses 111 px of width; the height stays 275.
                buttonRefine.Visible = false;
                label1.Location = new System.Drawing.Point(label1.Location.X - 18, label1.Location.Y);
                label2.Location = new System.Drawing.Point(label2.Location.X - 43, label2.Location.Y);
                comboBox1.Location = new System.Drawing.Point(comboBox1.Location.X - 43, comboBox1.Location.Y);
                label3.Location = new System.Drawing.Point(label3.Location.X - 43, label3.Location.Y);
                dialogTextBox1.Location = new System.Drawing.Point(dialogTextBox1.Location.X - 43, dialogTextBox1.Location.Y);
                this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width - 111, 275);
                this.MaximumSize = new System.Drawing.Size(this.MaximumSize.Width - 111, 275);
                this.Size = new Size(this.Size.Width - 111, 275);
            }
            // An empty filter selects every row, sorted ascending by VIEWIDX.
            Rows = MDI.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
        }

        /// <summary>
        /// Re-applies a fixed 275-high size through the utility calls: 527 wide for KSYAIN_KIHON,
        /// 406 wide for any other window.
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
            Lambda.Utility.FormMinimumSizeChange(this,
                new System.Drawing.Size(MDI.Name == "KSYAIN_KIHON" ? 527 : 406, 275));
            Lambda.Utility.FormMaximumSizeChange(this,
                new System.Drawing.Size(MDI.Name == "KSYAIN_KIHON" ? 527 : 406, 275));
            Lambda.Utility.FormSizeChange(this,
                new System.Drawing.Size(MDI.Name == "KSYAIN_KIHON" ? 527 : 406, 275));
        }

        /// <summary>
        /// Sets the condition box's mode to suit the newly chosen item.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset first, so numeric input stays on only for 社員No. and 郵便番号.
            dialogTextBox1.IsNum = false;

            switch (comboBox1.Text)
            {
                case "社員No.":
                case "郵便番号":
                    dialogTextBox1.IsNum = true;
                    dialogTextBox1.Enabled = true;
                    break;
                case "特別徴収":
                case "普通徴収":
                case "甲欄（年調無し）該当":
                case "乙欄該当":
                case "当年度入社":
                case "退職者":
                case "前職分給与あり":
                case "源泉徴収票提出する":
                case "配偶者控除あり":
                case "配偶者特別控除あり":
                case "特定親族特別控除あり":
                case "所得金額調整控除あり":
                case "国民年金保険料あり":
                case "住宅控除可能額あり":
                case "翌年還付金額あり":
                case "取込用ID入力なし":
                case "前回取込日時なし":
                case "改正前の制度適用者":
                    // Flag items ignore the condition text in Compare, so the box is emptied and
                    // locked.
                    dialogTextBox1.Text = "";
                    dialogTextBox1.Enabled = false;
                    break;
                default:
                    dialogTextBox1.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Tests row _index against the selected item by passing that item's column value, or
        /// values, to Compare; true means a match.
        /// </summary>
        private bool Serch(Int32 _index)
        {
            bool Ret = false;

            try
            {
                // Combo text with no case here leaves Ret false.
                switch (comboBox1.Text)
                {
                    case "社員No.":
                        Ret = Compare(Rows[_index]["C11"].ToString());
                        break;
                    case "所属":
                        Ret = Compare(Rows[_index]["C12"].ToString());
                        break;
                    case "フリガナ":
                        Ret = Compare(Rows[_index]["C13"].ToString());
                        break;
                    case "氏名":
                        Ret = Compare(Rows[_index]["C14"].ToString());
                        break;
                    case "役職名":
                        Ret = Compare(Rows[_index]["C15"].ToString());
                        break;
                    case "郵便番号":
                        // Postal code is tested as C16 and C17 joined, so a condition may span
                        // both parts.
                        Ret = Compare(Rows[_index]["C16"].ToString() + Rows[_index]["C17"].ToString());
                        break;
                    case "住所":
                        // CR and LF are removed so a condition can match text that runs across a
                        // line break in the address.
                        Ret = Compare(Rows[_index]["C18"].ToString().Replace("\r", "").Replace("\n", ""));
                        break;
                    case "提出市町村":
                        Ret = Compare(Rows[_index]["C19"].ToString());
                        break;
                    case "特別徴収":
                        Ret = Compare(Rows[_index]["C23"].ToString());
                        break;
                    case "普通徴収":
                        Ret = Compare(Rows[_index]["C23"].ToString());
                        break;
                    case "普通徴収の切替理由(符号)":
                        // Only rows whose C23 is the byte 1 are tested against C39; any other row
                        // is a non-match.
                        Ret = ((byte)Rows[_index]["C23"] == 1 ? Compare(Rows[_index]["C39"].ToString()) : false);
                        break;
                    case "甲欄（年調無し）該当":
                        // GetParentRow follows relations made by SetRelations. A missing relation
                        // or a null parent row throws, and the catch turns that into false.
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU2")["C401"].ToString());
                        break;
                    case "乙欄該当":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU2")["C401"].ToString());
                        break;
                    case "当年度入社":
                        // Passes C32 as the era string and C25 as the year number for the 当年度入社
                        // rule in Compare.
                        Ret = Compare(Rows[_index]["C32"].ToString(), Rows[_index]["C25"].ToString());
                        break;
                    case "退職者":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU6")["C1107"].ToString());
                        break;
                    case "前職分給与あり":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU1")["C326"].ToString());
                        // Each later column is tried only while no match has been found, so any
                        // one of C326, C327 or C328 is enough.
                        if (!Ret) Ret = Compare(Rows[_index].GetParentRow("R_KOBETU1")["C327"].ToString());
                        if (!Ret) Ret = Compare(Rows[_index].GetParentRow("R_KOBETU1")["C328"].ToString());
                        break;
                    case "源泉徴収票提出する":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU6")["C1062"].ToString());
                        break;
                    case "配偶者控除あり":
                    case "配偶者特別控除あり":
                        // Both items read C1071 and C1076; only Compare's rule tells them apart.
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU6")["C1071"].ToString(), Rows[_index].GetParentRow("R_KOBETU6")["C1076"].ToString());
                        break;
                    case "特定親族特別控除あり":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU6")["C1338"].ToString());
                        break;
                    case "所得金額調整控除あり":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU6")["C1315"].ToString());
                        break;
                    case "国民年金保険料あり":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU6")["C1118"].ToString());
                        break;
                    case "住宅控除可能額あり":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU6")["C1178"].ToString());
                        break;
                    case "翌年還付金額あり":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU5")["C1029"].ToString());
                        break;
                    case "取込用ID入力なし":
                        Ret = Compare(Rows[_index]["C42"].ToString());
                        break;
                    case "前回取込日時なし":
                        Ret = Compare(Rows[_index]["C44"].ToString());
                        break;
                    case "改正前の制度適用者":
                        Ret = Compare(Rows[_index].GetParentRow("R_KOBETU2")["C1924"].ToString());
                        break;
                }
            }
            catch
            {
            }
            // Any exception in the lookup (missing column, null parent, failed cast) yields false,
            // so that row is skipped.
            return Ret;
        }

        /// <summary>
        /// Applies the current item's match rule to value_ (and value2_ where two columns are
        /// needed), reading the condition from dialogTextBox1.
        /// </summary>
        private bool Compare(string value_, string value2_ = "")
        {
            //※全角、半角考慮
            CompareInfo Compare_1 = CultureInfo.CurrentCulture.CompareInfo;

            bool Ret = false;

            switch (comboBox1.Text)
            {
                case "社員No.":
                case "所属":
                case "フリガナ":
                case "氏名":
                case "役職名":
                case "住所":
                case "提出市町村":
                case "普通徴収の切替理由(符号)":
                    // Blank condition means "find empty values": "" matches, or "0" for 社員No.
                    if (dialogTextBox1.Text.Trim() != string.Empty)
                    {
                        string Value1_;
                        string Value2_;
                        Value1_ = value_;
                        Value2_ = dialogTextBox1.Text;
                        try
                        {
                            // Both sides become full-width under Japanese locale 1041; if
                            // conversion throws, the unconverted strings are compared.
                            Value1_ = Strings.StrConv(value_, VbStrConv.Wide, 1041);
                            Value2_ = Strings.StrConv(dialogTextBox1.Text, VbStrConv.Wide, 1041);
                        }
                        catch { }

                        // Substring match ignoring width and case: condition "abc" matches value
                        // "ABCD".
                        if (Compare_1.IndexOf(Value1_, Value2_, CompareOptions.IgnoreWidth | CompareOptions.IgnoreCase) != -1) Ret = true;
                    }
                    else Ret = value_ == (comboBox1.Text == "社員No." ? "0" : "");
                    break;
                case "郵便番号":
                    if (dialogTextBox1.Text.Trim() != string.Empty)
                    {
                        // IgnoreSymbols lets a hyphen in the condition be skipped: "123-45"
                        // matches the joined value "1234567".
                        if (Compare_1.IndexOf(value_, dialogTextBox1.Text, CompareOptions.IgnoreWidth | CompareOptions.IgnoreCase | CompareOptions.IgnoreSymbols) != -1) Ret = true;
                    }
                    else Ret = value_ == "";
                    break;
                case "特別徴収":
                    // The same column C23 gives 特別徴収 on "0" and 普通徴収 on "1".
                    if (value_ == "0") Ret = true;
                    break;
                case "普通徴収":
                case "甲欄（年調無し）該当":
                    if (value_ == "1") Ret = true;
                    break;
                case "乙欄該当":
                    // C401 of "1" is 甲欄, "2" is 乙欄.
                    if (value_ == "2") Ret = true;
                    break;
                case "当年度入社":
                    int iKiji_1 = 0;
                    // With X_NENBUN 5, era "平" matches year 35 and era "令" matches year 5; an
                    // unparsable year never matches.
                    if (int.TryParse(value2_, out iKiji_1) &&
                        ((value_ == "平" && iKiji_1 == (MDI.D["X_NENBUN"].I + 30)) ||
                        (value_ == "令" && iKiji_1 == MDI.D["X_NENBUN"].I))
                        ) Ret = true;
                    break;
                case "退職者":
                    // 退職者 matches only the exact string "○".
                    if (value_ == "○") Ret = true;
                    break;
                case "前職分給与あり":
                    // For 前職分給与あり any value other than "0", including an empty string, counts as
                    // present.
                    if (value_ != "0") Ret = true;
                    break;
                case "源泉徴収票提出する":
                    if (value_ == "0") Ret = true;
                    break;
                case "配偶者控除あり":
                    // With C1071 of "○" and C1076 nonzero this is 配偶者控除; below, a non-"○" with
                    // C1076 nonzero is 配偶者特別控除.
                    if (value_ == "○" && value2_ != "0") Ret = true;
                    break;
                case "配偶者特別控除あり":
                    if (value_ != "○" && value2_ != "0") Ret = true;
                    break;
                case "特定親族特別控除あり":
                    if (value_ != "0") Ret = true;
                    break;
                case "所得金額調整控除あり":
                    if (value_ != "0") Ret = true;
                    break;
                case "国民年金保険料あり":
                    if (value_ != "0") Ret = true;
                    break;
                case "住宅控除可能額あり":
                    if (value_ != "0") Ret = true;
                    break;
                case "翌年還付金額あり":
                    if (value_ != "0") Ret = true;
                    break;
                case "取込用ID入力なし":
                    // Both 入力なし items match only an empty string.
                    if (value_ == "") Ret = true;
                    break;
                case "前回取込日時なし":
                    if (value_ == "") Ret = true;
                    break;
                case "改正前の制度適用者":
                    if (value_ == "1") Ret = true;
                    break;

            }
            return Ret;
        }

        /// <summary>
        /// Links each KOBETU table to KSYAIN1 by parent VIEWIDX and child C1 under the names that
        /// Serch's GetParentRow calls use.
        /// </summary>
        private void SetRelations()
        {
            // Removes every relation in the DataSet, not only these four, before adding them.
            MDI.D.T.Relations.Clear();
            // createConstraints false adds the relation without creating key or foreign-key
            // constraints.
            MDI.D.T.Relations.Add("R_KOBETU1", MDI.D.T.Tables["KOBETU1"].Columns["VIEWIDX"], MDI.D.T.Tables["KSYAIN1"].Columns["C1"], false);
            MDI.D.T.Relations.Add("R_KOBETU2", MDI.D.T.Tables["KOBETU2"].Columns["VIEWIDX"], MDI.D.T.Tables["KSYAIN1"].Columns["C1"], false);
            MDI.D.T.Relations.Add("R_KOBETU5", MDI.D.T.Tables["KOBETU5"].Columns["VIEWIDX"], MDI.D.T.Tables["KSYAIN1"].Columns["C1"], false);
            MDI.D.T.Relations.Add("R_KOBETU6", MDI.D.T.Tables["KOBETU6"].Columns["VIEWIDX"], MDI.D.T.Tables["KSYAIN1"].Columns["C1"], false);
        }

        /// <summary>
        /// Searches upward from the current row; after the top is reached, a prompt offers to
        /// continue from the bottom.
        /// </summary>
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            //検索項目が未指定なら処理終了
            if (String.IsNullOrEmpty(comboBox1.Text)) return;
            //リレーションをセット
            this.SetRelations();
            try
            {
                Rows = MDI.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
                // Starts one row above the current one; a null CurrentRow throws and ends in the
                // catch.
                for (Int32 i = MDI.dataGridView1.CurrentRow.Index - 1; i >= 0; i--)
                {
                    // Hidden rows, such as those left out by a refine, are skipped.
                    if (MDI.dataGridView1.Rows[i].Visible && Serch(i))
                    {
                        // Selects the match by its VIEWIDX, then reactivates this form so further
                        // searches can follow.
                        MDI.SelectReDraw((Int32)Rows[i]["VIEWIDX"]);
                        this.Activate();
                        MDI.D.T.Relations.Clear();
                        return;
                    }
                }
                //先頭に到達したら終端へ折返し
                while (MDI.D.MessageManKobetu.MessageShow("HOTEI002") == System.Windows.Forms.DialogResult.Yes.ToString())
                {
                    // After each full pass without a match the while shows the prompt again, so
                    // the loop ends only on a match or an answer other than "Yes".
                    for (Int32 i = MDI.dataGridView1.RowCount - 1; i >= 0; i--)
                    {
                        if (MDI.dataGridView1.Rows[i].Visible && Serch(i))
                        {
                            MDI.SelectReDraw((Int32)Rows[i]["VIEWIDX"]);
                            this.Activate();
                            MDI.D.T.Relations.Clear();
                            return;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Shows the exception text through the debug helper instead of letting it escape
                // the handler.
                HoteiUtility.DebugMessageShow(err.ToString());
            }
            //リレーションを解放
            finally
            {
                // Runs on every exit path, so the relations never outlive one search.
                MDI.D.T.Relations.Clear();
            }
        }

        /// <summary>
        /// Mirror of buttonPrev_Click: scans downward, wraps to the top after the HOTEI003 prompt.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            //検索項目が未指定なら処理終了
            if (String.IsNullOrEmpty(comboBox1.Text)) return;
            //リレーションをセット
            this.SetRelations();
            try
            {
                Rows = MDI.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
                // Bounded by Rows.Length, relying on the grid having one row per KSYAIN1 row.
                for (Int32 i = MDI.dataGridView1.CurrentRow.Index + 1; i < Rows.Length; i++)
                {
                    if (MDI.dataGridView1.Rows[i].Visible && Serch(i))
                    {
                        MDI.SelectReDraw((Int32)Rows[i]["VIEWIDX"]);
                        this.Activate();
                        MDI.D.T.Relations.Clear();
                        return;
                    }
                }
                //終端に到達したら先頭へ折返し
                while (MDI.D.MessageManKobetu.MessageShow("HOTEI003") == System.Windows.Forms.DialogResult.Yes.ToString())
                {
                    // The wrapped pass covers every row from 0, including the one that was
                    // current.
                    for (Int32 i = 0; i < Rows.Length; i++)
                    {
                        if (MDI.dataGridView1.Rows[i].Visible && Serch(i))
                        {
                            MDI.SelectReDraw((Int32)Rows[i]["VIEWIDX"]);
                            this.Activate();
                            MDI.D.T.Relations.Clear();
                            return;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                HoteiUtility.DebugMessageShow(err.ToString());
            }
            //リレーションを解放
            finally
            {
                MDI.D.T.Relations.Clear();
            }
        }

        /// <summary>
        /// Shows only the rows that match, records the first and last matches on the Table_KSYAIN
        /// window and selects the first.
        /// </summary>
        private void buttonRefine_Click(object sender, EventArgs e)
        {
            //検索項目が未指定なら処理終了
            if (String.IsNullOrEmpty(comboBox1.Text)) return;
            //リレーションをセット
            this.SetRelations();
            try
            {
                Rows = MDI.D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
                // -1 means no match yet; the first match's index is kept here.
                Int32 Temp_Index = -1;
                //選択中行退避
                Int32 rowidx = MDI.dataGridView1.CurrentCell.RowIndex;
                // Current cell position is saved so it can be restored if the grid loses its
                // current cell while rows are hidden.
                Int32 colidx = MDI.dataGridView1.CurrentCell.ColumnIndex;
                //絞込再描画
                for (Int32 i = 0; i < Rows.Length; i++)
                {
                    // No Visible check here: every row is re-tested, so an earlier refine's hidden
                    // rows can reappear.
                    if (Serch(i))
                    {
                        MDI.dataGridView1.Rows[i].Visible = true;
                        if (Temp_Index == -1)
                        {
                            Temp_Index = i;
                            ((Table_KSYAIN)MDI).FirstIndex = i;
                        }
                        ((Table_KSYAIN)MDI).LastIndex = i;
                    }
                    else
                    {
                        MDI.dataGridView1.Rows[i].Visible = false;
                    }
                }
                //条件に合う社員があれば絞込有効化
                if (Temp_Index != -1)
                {
                    ((Table_KSYAIN)MDI).EnabledButtonRefine(true);
                    //詳細表示合わせて表示状態解除
                    if (MDI.dataGridView1.CurrentCell == null) MDI.dataGridView1.CurrentCell = MDI.dataGridView1[colidx, Temp_Index];
                    MDI.SelectReDraw((Int32)Rows[Temp_Index]["VIEWIDX"]);
                    this.Activate();
                }
                else
                {
                    ((Table_KSYAIN)MDI).EnabledButtonRefine(false);
                    //詳細表示合わせて表示状態解除
                    if (MDI.dataGridView1.CurrentCell == null) MDI.dataGridView1.CurrentCell = MDI.dataGridView1[colidx, rowidx];
                    // With no match, EnabledButtonRefine has shown every row again. The selection goes back to the row
                    // that was current before the refine.
                    MDI.SelectReDraw((Int32)Rows[rowidx]["VIEWIDX"]);
                    //条件に合う社員が0名
                    MDI.D.MessageManKobetu.MessageShow("HOTEI062");
                }
            }
            catch (Exception err)
            {
                HoteiUtility.DebugMessageShow(err.ToString());
            }
            //リレーションを解放
            finally
            {
                MDI.D.T.Relations.Clear();
            }
        }

        /// <summary>
        /// Only closes; saving the settings happens in FormClosing.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves position, item index and condition text on FormMain so the next open can restore
        /// them.
        /// </summary>
        private void FormEmployeeSerch_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // If the parent is not a FormMain, fmain_ is null and the assignments throw into
                // the empty catch, so nothing is saved.
                FormMain fmain_ = MDI.MdiParentForm as FormMain;
                fmain_.EmployeeSerchLocation = this.DesktopLocation;
                fmain_.EmployeeSerchItem = comboBox1.SelectedIndex;
                fmain_.EmployeeSerchJyoken = dialogTextBox1.Text;
            }
            catch { }
        }

        /// <summary>
        /// Places the form and restores the previous item and condition.
        /// </summary>
        private void FormEmployeeSerch_Load(object sender, EventArgs e)
        {
            try
            {
                FormMain fmain_ = MDI.MdiParentForm as FormMain;
                //検索ボタン初回表示時か
                if (fmain_.IsFirstEmployeeSerch)
                {
                    this.StartPosition = FormStartPosition.Manual;
                    Form parent_ = MDI.MdiParent;
                    // Aligns the form's right and bottom edges with the parent's: parent X 100,
                    // width 800, form width 406 gives X 494; negative results are clamped to 0.
                    int posi1_ = parent_.DesktopLocation.X + parent_.Width - this.Width;
                    int posi2_ = parent_.DesktopLocation.Y + parent_.Height - this.Height;
                    this.DesktopLocation = new Point(posi1_ > 0 ? posi1_ : 0, posi2_ > 0 ? posi2_ : 0);
                    fmain_.IsFirstEmployeeSerch = false;
                }
                else
                {
                    // Later opens reuse the position saved at the last close.
                    this.DesktopLocation = fmain_.EmployeeSerchLocation;
                }
                //画面より大きければ調整
                CommonUtility.FormLocationAdjust(this);

                //前回の検索項目が現在の検索項目数を超える場合は初期化
                if (MDI.D["KKIHON_T_1_1_21"].I == 1 && (comboBox1.Items.Count <= fmain_.EmployeeSerchItem))
                {
                    // When flag KKIHON_T_1_1_21 is 1, items 24 and 25 are not added, so an index
                    // saved while they existed can be out of range; the selection is cleared.
                    comboBox1.SelectedIndex = -1;
                    dialogTextBox1.Text = "";
                }
                else
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which sets the box's mode
                    // before the saved text is put back.
                    comboBox1.SelectedIndex = fmain_.EmployeeSerchItem;
                    dialogTextBox1.Text = fmain_.EmployeeSerchJyoken;
                }
            }
            catch
            {
            }
        }
    }
}
