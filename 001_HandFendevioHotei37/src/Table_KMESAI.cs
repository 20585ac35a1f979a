/*
 * Edits per-month detail figures of table KMESAI1 in a grid whose columns follow the month chosen
 * in the toolbar combo box. It also copies those figures either from the previous month's column
 * group or into the KOBETU1 table. Choosing a month rewrites every grid cell's field name and
 * navigation targets to that month's column group (13 plus the combo index), points the footer
 * totals at the matching total group, then redraws. Both copy buttons commit any open cell edit,
 * open a dialog, and write rows with the data manager's events switched off. They then force a
 * recalculation, mark the data modified and redraw. Copying into KOBETU1 also runs
 * InputKafuCheckCopy and may offer to open the KKIHON form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// MDI child form over the KMESAI1 grid; D, set by the DataManager constructor, supplies the
	/// tables in T, field values by name and the InvokeEvent switch used by every copy routine
	/// here.
	/// </summary>
	public class Table_KMESAI : FormMDIBase
	{
        #region フィールド
        private System.ComponentModel.IContainer components = null;
        #endregion フィールド

        #region 部品
        private Panel panel1;
        /// <summary>
        /// Grid bound to KMESAI1 rows by DBReDraw; its meisai cells carry 16-character field names
        /// made of KMESAI_D_1_C, a two-digit month column group and a two-digit item, which the
        /// month handler rewrites.
        /// </summary>
        private RowList rowList1;
        private laTextBox laTextBox1;
        private laTextBox laTextBox2;
        /// <summary>
        /// Toolbar whose month combo (indexes 0 to 17) and buttons drive this form; their handlers
        /// are attached only by the DataManager constructor, not by the parameterless one.
        /// </summary>
        public ToolBarDataSelect4 toolBarDataSelect41;
        #endregion 部品

        #region 各イベント処理
        /// <summary>
		/// コンストラクタ
		/// </summary>
        public Table_KMESAI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataManager_">データマネージャー</param>
        public Table_KMESAI(DataManager dataManager_)
            : this()
        {
            // D must be set before any of the handlers below can run, since each reads or writes
            // data through it.
            D = dataManager_;

            this.toolBarDataSelect41.buttonBeforeMonth.Click += new EventHandler(buttonBeforeMonth_Click);
            this.toolBarDataSelect41.buttonNextMonth.Click += new EventHandler(buttonNextMonth_Click);
            this.toolBarDataSelect41.buttonZengetsuCopy.Click += new EventHandler(buttonZengetsuCopy_Click);
            this.toolBarDataSelect41.buttonGensenCopy.Click += new EventHandler(buttonGensenCopy_Click);

            this.toolBarDataSelect41.comboBoxSyoriTuki.KeyDown += new System.Windows.Forms.KeyEventHandler(comboBoxSyoriTuki_KeyDown);
            this.toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndexChanged += new System.EventHandler(comboBoxSyoriTuki_SelectedIndexChanged);
            
            // Sets the copy and month-step buttons for whatever index the combo already holds.
            EnabledControl();
        }
        private void comboBoxSyoriTuki_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Active field and row are read before anything is renamed, so focus can go back to
            // the same grid position afterwards.
            string fldNo = GetActiveFldNo();
            int rowIdx = GetActiveRowIndex();
            int fldNoIdx = 0;

            try
            {
                SuspendLayout();

                //編集中であれば入力を確定し編集状態を解く
                if (this.Row.Editor != null)
                    this.Row.ExecuteLeaveCell(true);

                // Finds the active cell's position; if no cell name matches, fldNoIdx stays 0 and
                // focus returns to the first cell.
                for (int i = 0; i < rowList1.meisai.Cells.Count; i++)
                {
                    if (rowList1.meisai.Cells[i].FieldName == fldNo)
                    {
                        fldNoIdx = i;
                        break;
                    }
                }
                // Month column group: index 0 gives 13 and index 17 gives 30, so the value is
                // always two digits, which GetAdjustFieldNo relies on.
                int outIdx = 13 + toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex;
                for (int i = 0; i < rowList1.meisai.Cells.Count; i++)
                {
                    Cell cell = rowList1.meisai.Cells[i];
                    // Every 16-character name, navigation targets included, moves to the new
                    // group, e.g. KMESAI_D_1_C1305 becomes KMESAI_D_1_C1805 for index 5; names of
                    // other lengths stay as they are.
                    cell.FieldName = GetAdjustFieldNo(cell.FieldName, outIdx.ToString());
                    cell.MovePrev = GetAdjustFieldNo(cell.MovePrev, outIdx.ToString());
                    cell.MoveNext = GetAdjustFieldNo(cell.MoveNext, outIdx.ToString());
                    cell.MoveRight = GetAdjustFieldNo(cell.MoveRight, outIdx.ToString());
                    cell.MoveLeft = GetAdjustFieldNo(cell.MoveLeft, outIdx.ToString());
                    cell.MoveUp = GetAdjustFieldNo(cell.MoveUp, outIdx.ToString());
                    cell.MoveDown = GetAdjustFieldNo(cell.MoveDown, outIdx.ToString());
                }
                // Cell 12 depends on the month. For groups below 26 (indexes 0 to 12) it shows the
                // 13-character field KMESAI_D_1_C2 with Normal attribute and integer type.
                // Navigation from cell 11 then skips straight to cell 13, whose name is already
                // renamed by the loop above.
                Cell cell2 = rowList1.meisai.Cells[12];
                if (outIdx < 26)
                {
                    cell2.FieldName = "KMESAI_D_1_C2";
                    cell2.Attribute = FieldAttribute.Normal;
                    cell2.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.Integer;
                    rowList1.meisai.Cells[11].MoveNext = rowList1.meisai.Cells[13].FieldName;
                    rowList1.meisai.Cells[11].MoveDown = rowList1.meisai.Cells[13].FieldName;
                    rowList1.meisai.Cells[13].MovePrev = rowList1.meisai.Cells[11].FieldName;
                    rowList1.meisai.Cells[13].MoveUp = rowList1.meisai.Cells[11].FieldName;
                }
                else
                {
                    // From group 26 on, cell 12 becomes input item 10 of the group and navigation
                    // passes through it; because the short name is never 16 characters, only this
                    // branch ever moves it.
                    cell2.FieldName = string.Format("KMESAI_D_1_C{0}10", outIdx);
                    cell2.Attribute = FieldAttribute.Input;
                    cell2.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.Numeric;
                    rowList1.meisai.Cells[11].MoveNext = rowList1.meisai.Cells[12].FieldName;
                    rowList1.meisai.Cells[11].MoveDown = rowList1.meisai.Cells[12].FieldName;
                    rowList1.meisai.Cells[13].MovePrev = rowList1.meisai.Cells[12].FieldName;
                    rowList1.meisai.Cells[13].MoveUp = rowList1.meisai.Cells[12].FieldName;
                }

                // Footer names take the form KMESAI_T_1_<index+1>_<item>, keeping only the fifth
                // underscore-separated part, e.g. KMESAI_T_1_3_2 becomes KMESAI_T_1_6_2 for index
                // 5; each footer name needs at least five parts.
                outIdx = toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex + 1;
                foreach (Cell cell in rowList1.footer.Cells)
                {
                    cell.FieldName = "KMESAI_T_1_" + outIdx + "_" + cell.FieldName.Split('_')[4];
                }
            }
            catch (Exception ex)
            {
                // A failure part-way leaves cells partly renamed, but layout is still resumed,
                // buttons reset and focus restored below.
                HoteiUtility.DebugMessageShow(ex.ToString());
            }

            ResumeLayout();

            // ボタンのEnabled制御
            EnabledControl();
            // 選択フィールドの再セット
            MoveFieldNo(this.rowList1.meisai.Cells[fldNoIdx].FieldName, rowIdx);
            // Redraws so the grid reads values under the new field names.
            this.ReDraw();
        }
        /// <summary>
        /// Keeps the last two characters (the item) of a 16-character name and rebuilds the front
        /// with group adjust_, e.g. ("KMESAI_D_1_C1407", "20") gives KMESAI_D_1_C2007. Other
        /// lengths return unchanged; a null name throws on Length.
        /// </summary>
        string GetAdjustFieldNo(string fieldNo_, string adjust_)
        {
            string outFieldNo = fieldNo_;

            //一時レベルを想定しない複数の処理月があるためレベルは「D」とする。
            if (fieldNo_.Length == 16)
                outFieldNo = "KMESAI_D_1_C" + adjust_ + fieldNo_.Substring(14, 2);
            return outFieldNo;
        }
        /// <summary>
        /// Copies selected months of KMESAI1 into KOBETU1. isCopy_ holds one flag per month index c
        /// (0 to 17), read from column group 13 + c. From c = 13 on, the target columns shift by
        /// one and item 10 is also copied.
        /// </summary>
        private void CopyGensen(bool[] isCopy_)
        {
            // Recalculation events are off for the whole bulk write. Any exception is caught,
            // so they are always turned back on below.
            D.InvokeEvent = false;
            DataRow row1 = null;
            try
            {
                // Rows of KOBETU1, KMESAI1 and KSYAIN1 are paired by position r, so all three
                // tables must hold the same number of rows in matching order under their own sort
                // keys. A shorter table throws, and the catch then cancels the current row's
                // unfinished edit and abandons the rest of the copy.
                DataRow[] rows1 = D.T.Tables["KOBETU1"].Select("", "C1");
                DataRow[] rows2 = D.T.Tables["KMESAI1"].Select("", "C1");
                DataRow[] rowsKSyain1 = D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");

                for (int r = 0; r < rows1.Length; r++)
                {
                    row1 = rows1[r];
                    for (int c = 0; c < isCopy_.Length; c++)
                    {
                        //何も入力されていない処理月を除外する
                        if (isCopy_[c])
                        {
                            // When the no-input-no-copy flag KMESAI_T_2_1_1 is 1, a month whose
                            // listed items are all zero is skipped for this row only. The casts
                            // unbox directly, so each column must hold exactly that type and no
                            // DBNull, or the copy ends in the catch.
                            if (D["KMESAI_T_2_1_1"].I == 1)
                            {
                                int idx = 13 + c;
                                // 何も入力されていない場合
                                bool isNoData = (decimal)rows2[r][string.Format("C{0}01", idx)] == 0 &&
                                                (int)rows2[r][string.Format("C{0}02", idx)] == 0 &&
                                                (int)rows2[r][string.Format("C{0}04", idx)] == 0 &&
                                                (int)rows2[r][string.Format("C{0}19", idx)] == 0 &&
                                                (int)rows2[r][string.Format("C{0}05", idx)] == 0 &&
                                                (int)rows2[r][string.Format("C{0}06", idx)] == 0 &&
                                                (int)rows2[r][string.Format("C{0}07", idx)] == 0 &&
                                                (decimal)rows2[r][string.Format("C{0}11", idx)] == 0 &&
                                                (decimal)rows2[r][string.Format("C{0}12", idx)] == 0 &&
                                                (decimal)rows2[r][string.Format("C{0}13", idx)] == 0 &&
                                                (int)rows2[r][string.Format("C{0}16", idx)] == 0;
                                // Item 10 is tested only for c above 12, the groups where it is
                                // copied.
                                if (c > 12 && isNoData == true)
                                    isNoData = (decimal)rows2[r][string.Format("C{0}10", idx)] == 0;
                                if (isNoData == true)
                                    continue;
                            }

                            row1.BeginEdit();

                            // Checked before the write below overwrites the same column, since for
                            // c > 12, 142 + c equals 141 + c + 1. Flag column 298 + c is set to 1
                            // only when KOBETU1 still held zero there, the new item 03 is non-zero
                            // and the KSYAIN1 row at the same position has C20 of "1"; it is never
                            // cleared here.
                            if (c > 12 &&
                                (decimal)row1[string.Format("C{0}", 142 +  c)] == 0 &&
                                (decimal)rows2[r][string.Format("C{0}03", 13 + c)] != 0 &&
                                rowsKSyain1[r]["C20"].ToString() == "1")
                            {
                                row1[string.Format("C{0}", 298 + c)] = 1;
                            }
                            // Worked case c = 13 (group 26): item 03 goes to C155, 08 to C175, 11
                            // to C245, 16 to C224, 10 to C251 and the flag is C311; for c = 12 the
                            // first three go to C153, C173 and C243.
                            row1[string.Format("C{0}", 141 + c + (c > 12 ? 1 :0))] = rows2[r][string.Format("C{0}03", 13 + c)]; //雇入れ 合計 就職支援機関を介した雇入れを除く
                            row1[string.Format("C{0}", 161 + c + (c > 12 ? 1 : 0))] = rows2[r][string.Format("C{0}08", 13 + c)]; //うち除外対象労働者数
                            row1[string.Format("C{0}", 231 + c + (c > 12 ? 1 : 0))] = rows2[r][string.Format("C{0}11", 13 + c)]; //除外率設定対象職種の除外対象労働者数
                            row1[string.Format("C{0}", 211 + c)] = rows2[r][string.Format("C{0}16", 13 + c)]; //支給日数（Ｒ４年度以降は13～）

                            if (c > 12)
                            {
                                row1[string.Format("C{0}", 238 + c)] = rows2[r][string.Format("C{0}10", 13 + c)]; // 就職支援機関による職場適応支援を受けた者の数
                            }

                            row1.EndEdit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (row1 != null)
                    row1.CancelEdit();
                HoteiUtility.DebugMessageShow(ex.ToString());
            }
            D.InvokeEvent = true;
        }
        /// <summary>
        /// Commits any open cell edit so the typed value is in the data before copying.
        /// </summary>
        private void buttonGensenCopy_Click(object sender, System.EventArgs e)
        {
            //編集中であれば入力を確定し編集状態を解く
            if (this.Row.Editor != null)
                (this.Row.Editor as IInputCompo).LeaveCell();

            using (FormCopyGensen dlg = new FormCopyGensen())
            {
                // Pre-checks the current month: index i checks checkBox(i + 2), so index 0 checks
                // checkBox2 and index 17 checks checkBox19.
                switch (toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex.ToString())
                {
                    case "0":
                        dlg.checkBox2.Checked = true;
                        break;
                    case "1":
                        dlg.checkBox3.Checked = true;
                        break;
                    case "2":
                        dlg.checkBox4.Checked = true;
                        break;
                    case "3":
                        dlg.checkBox5.Checked = true;
                        break;
                    case "4":
                        dlg.checkBox6.Checked = true;
                        break;
                    case "5":
                        dlg.checkBox7.Checked = true;
                        break;
                    case "6":
                        dlg.checkBox8.Checked = true;
                        break;
                    case "7":
                        dlg.checkBox9.Checked = true;
                        break;
                    case "8":
                        dlg.checkBox10.Checked = true;
                        break;
                    case "9":
                        dlg.checkBox11.Checked = true;
                        break;
                    case "10":
                        dlg.checkBox12.Checked = true;
                        break;
                    case "11":
                        dlg.checkBox13.Checked = true;
                        break;
                    case "12":
                        dlg.checkBox14.Checked = true;
                        break;
                    case "13":
                        dlg.checkBox15.Checked = true;
                        break;
                    case "14":
                        dlg.checkBox16.Checked = true;
                        break;
                    case "15":
                        dlg.checkBox17.Checked = true;
                        break;
                    case "16":
                        dlg.checkBox18.Checked = true;
                        break;
                    case "17":
                        dlg.checkBox19.Checked = true;
                        break;
                }

                // The dialog starts from the stored flag, and OK writes the choice back before
                // CopyGensen reads it.
                dlg.checkBoxNoInputNoCopy.Checked = D["KMESAI_T_2_1_1"].I == 1 ? true : false;

                // Nothing is written when the dialog is cancelled or the data is read-only.
                if (dlg.ShowDialog() == DialogResult.OK && D.IsReadOnly == false)
                {
                    D["KMESAI_T_2_1_1"].I = dlg.checkBoxNoInputNoCopy.Checked ? 1 : 0;

                    // Position c of this array is month index c, so the boxes must stay in order
                    // checkBox2 to checkBox19.
                    CopyGensen(new bool[] { dlg.checkBox2.Checked,
                                            dlg.checkBox3.Checked,
                                            dlg.checkBox4.Checked,
                                            dlg.checkBox5.Checked,
                                            dlg.checkBox6.Checked,
                                            dlg.checkBox7.Checked,
                                            dlg.checkBox8.Checked,
                                            dlg.checkBox9.Checked,
                                            dlg.checkBox10.Checked,
                                            dlg.checkBox11.Checked,
                                            dlg.checkBox12.Checked,
                                            dlg.checkBox13.Checked,
                                            dlg.checkBox14.Checked,
                                            dlg.checkBox15.Checked,
                                            dlg.checkBox16.Checked,
                                            dlg.checkBox17.Checked,
                                            dlg.checkBox18.Checked,
                                            dlg.checkBox19.Checked, });

                    // Recalculation is forced because the copy ran with events off; it is passed
                    // the first six characters of this form's Name.
                    D.ForcedInvokeCalculate(this.Name.Substring(0, 6));
                    D.Modified = true;
                    this.ReDraw();

                    //現在指しているフィールドの再セット
                    MoveFieldNo(GetActiveFldNo(), 0);

                    // 障害者を雇い入れた場合の各届出の提出必要性判定処理
                    InputKafuCheckCopy();
                    // 特例給付金の遡及チェック
                    if (dlg.checkBox15.Checked && D["KKIHON_T_2_3_1"].I == 0 && D["KMESAI_T_1_14_1"].C != 0 ||
                        dlg.checkBox16.Checked && D["KKIHON_T_2_3_2"].I == 0 && D["KMESAI_T_1_15_1"].C != 0 ||
                        dlg.checkBox17.Checked && D["KKIHON_T_2_3_3"].I == 0 && D["KMESAI_T_1_16_1"].C != 0 ||
                        dlg.checkBox18.Checked && D["KKIHON_T_2_3_4"].I == 0 && D["KMESAI_T_1_17_1"].C != 0 ||
                        dlg.checkBox19.Checked && D["KKIHON_T_2_3_5"].I == 0 && D["KMESAI_T_1_18_1"].C != 0)
                    {
                        //「遡及して特例給付金の適用」をチェックしておりません
                        //現在の表示をキャンセルして、[基本情報]-[第１～４種特例給付金]タブを
                        //開きますか？
                        bool bDetailFlag = D.MessageManKobetu.IsDetailMessageDisp;
                        // The prompt appears when any of month indexes 13 to 17 was copied while
                        // its KKIHON_T_2_3_n value is 0 and its total KMESAI_T_1_(14 to 18)_1 is
                        // non-zero. Detail display is forced on for this message and restored
                        // afterwards.
                        D.MessageManKobetu.IsDetailMessageDisp = true;
                        // Only a "Yes" answer switches forms.
                        if (D.MessageManKobetu.MessageShow("HOTEI125") == "Yes")
                        {
                            // Reuses the KKIHON_KIHON child form, or opens it from the first
                            // top-menu entry, then shows its tab at index 1.
                            FormMain mainForm = this.MdiParent as FormMain;
                            Table_KKIHON form = (Table_KKIHON)mainForm.SearchChildForm("KKIHON_KIHON");
                            if (form == null)
                            {
                                //メニューデータを渡す
                                mainForm.MDIFormShow("KKIHON", mainForm.TOP_MENU_DATA[0, 0], mainForm.TOP_MENU_DATA[0, 1]);
                                form = (Table_KKIHON)mainForm.SearchChildForm("KKIHON_KIHON");
                            }

                            form.tabControl1.SelectedIndex = 1;
                            form.Activate();
                        }
                        D.MessageManKobetu.IsDetailMessageDisp = bDetailFlag;
                    }
                }
            }
        }
        /// <summary>
        /// ボタンのEnabled設定
        /// </summary>
        private void EnabledControl()
        {
            try
            {
                // Previous-month copy is off for indexes 13 to 17; stepping back is off at 0 and
                // forward at 17. Any exception leaves the buttons as they were.
                string str = toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex.ToString();

                if (str == "13" || str == "14" || str == "15" || str == "16" || str == "17")
                    toolBarDataSelect41.buttonZengetsuCopy.Enabled = false;
                else
                    toolBarDataSelect41.buttonZengetsuCopy.Enabled = true;

                toolBarDataSelect41.buttonBeforeMonth.Enabled = toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex != 0;
                toolBarDataSelect41.buttonNextMonth.Enabled = toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex != 17;
            }
            catch
            {
            }
        }
		/// <summary>
		/// 前のカラムのデータをコピー
		/// </summary>
		/// <param name="isCopy_"></param>
		private void Copy(bool[] isCopy_)
		{
			// Copies the checked items from the previous group into the current one in every
			// KMESAI1 row; isCopy_ positions 0 to 10 map to items 01, 02, 04, 19, 05, 06, 07, 11,
			// 12, 13, 16.
			D.InvokeEvent = false;
			try
			{
				int idx = toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex;
                int outIdx = 13 + idx;
				// Normally the group just before, e.g. index 5 copies group 17 into 18. Index 0,
				// and index 1 while total KMESAI_T_1_1_1 is zero, read group 31 instead, so index
				// 0 copies C3101 into C1301.
				int prevIdx = outIdx - 1;

                //初月の処理月の下に新規行を挿入した場合は新規行にコピーできるようにする
                if (idx == 0 || (idx == 1 && D["KMESAI_T_1_1_1"].C == 0))
                    prevIdx = 31;

                // A failure ends the loop silently; rows already ended keep their copied values
                // and events are still turned back on.
                foreach (DataRow row in D.T.Tables["KMESAI1"].Select(""))
				{
					row.BeginEdit();
					if (isCopy_[0])
						row[string.Format("C{0}01", outIdx.ToString())] = row[string.Format("C{0}01", prevIdx.ToString())];
					if (isCopy_[1])
						row[string.Format("C{0}02", outIdx.ToString())] = row[string.Format("C{0}02", prevIdx.ToString())];
					if (isCopy_[2])
						row[string.Format("C{0}04", outIdx.ToString())] = row[string.Format("C{0}04", prevIdx.ToString())];
					if (isCopy_[3])
						row[string.Format("C{0}19", outIdx.ToString())] = row[string.Format("C{0}19", prevIdx.ToString())];
					if (isCopy_[4])
						row[string.Format("C{0}05", outIdx.ToString())] = row[string.Format("C{0}05", prevIdx.ToString())];
					if (isCopy_[5])
						row[string.Format("C{0}06", outIdx.ToString())] = row[string.Format("C{0}06", prevIdx.ToString())];
					if (isCopy_[6])
						row[string.Format("C{0}07", outIdx.ToString())] = row[string.Format("C{0}07", prevIdx.ToString())];
					if (isCopy_[7])
						row[string.Format("C{0}11", outIdx.ToString())] = row[string.Format("C{0}11", prevIdx.ToString())];
					if (isCopy_[8])
						row[string.Format("C{0}12", outIdx.ToString())] = row[string.Format("C{0}12", prevIdx.ToString())];
					if (isCopy_[9])
						row[string.Format("C{0}13", outIdx.ToString())] = row[string.Format("C{0}13", prevIdx.ToString())];
					if (isCopy_[10])
						row[string.Format("C{0}16", outIdx.ToString())] = row[string.Format("C{0}16", prevIdx.ToString())];

					row.EndEdit();
				}
			}
			catch 
			{
			}
			D.InvokeEvent = true;
		}
		/// <summary>
		/// Steps one month back, then reapplies the layout by calling the index-changed handler
		/// directly; it does not read its event args, so null is passed.
		/// </summary>
		private void buttonBeforeMonth_Click(object sender, EventArgs e)
		{
			if (toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex > 0)
			{
				toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex--;
				this.comboBoxSyoriTuki_SelectedIndexChanged(sender, null);
			}

		}
		private void buttonNextMonth_Click(object sender, EventArgs e)
		{
			// Stops at the last combo item.
			if (toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex + 1 < toolBarDataSelect41.comboBoxSyoriTuki.Items.Count)
			{
				toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex++;
				this.comboBoxSyoriTuki_SelectedIndexChanged(sender, null);
			}
		}
		private void buttonZengetsuCopy_Click(object sender, System.EventArgs e)
		{
            // For index 1 with a zero KMESAI_T_1_1_1 total, which is when Copy reads group 31,
            // message HOTEI171 must be answered "OK" before anything else happens.
            if (toolBarDataSelect41.comboBoxSyoriTuki.SelectedIndex == 1 && D["KMESAI_T_1_1_1"].C == 0 &&
               D.MessageManKobetu.MessageShow("HOTEI171") != "OK")
                return;

            // 編集中であれば入力を確定し編集状態を解く
            if (this.Row.Editor != null)
                (this.Row.Editor as IInputCompo).LeaveCell();

			using (FormCopyLastMonth1 dlg = new FormCopyLastMonth1(D))
			{
				// Nothing is copied when cancelled or read-only.
				if (dlg.ShowDialog() == DialogResult.OK && D.IsReadOnly == false)
				{
					// Boxes 1 to 8 and 10 to 12 fill isCopy_ in order; checkBox9 is not passed.
					Copy(new bool[] { dlg.checkBox1.Checked,
									  dlg.checkBox2.Checked, 
									  dlg.checkBox3.Checked, 
									  dlg.checkBox4.Checked, 
									  dlg.checkBox5.Checked, 
									  dlg.checkBox6.Checked, 
									  dlg.checkBox7.Checked, 
									  dlg.checkBox8.Checked, 
									  dlg.checkBox10.Checked, 
									  dlg.checkBox11.Checked,
									  dlg.checkBox12.Checked });

					// Same forced recalculation, modified flag and redraw as the KOBETU1 copy.
					D.ForcedInvokeCalculate(this.Name.Substring(0, 6));
					D.Modified = true;
					this.ReDraw();

					//現在指しているフィールドの再セット
					MoveFieldNo(GetActiveFldNo(), 0);
				}
			}
		}

        public override void DBReDraw()
        {
            // Sorted by C1, the same order CopyGensen pairs against KOBETU1.
            rowList1.meisai.DataRows = this.D.T.Tables["KMESAI1"].Select("", "C1");
        }

        /// <summary>
        /// フォーカスが移動するときに設定状態を変更する
        /// </summary>
        protected override RowEditState ChangeRowEditStateEx()
        {
            // Every focus move gets a default RowEditState.
            return new RowEditState();
        }

        public override void RowAdd(int index_, string tableId_, string fieldNo_)
        {
        }

        private void Table_KMESAI_Load(object sender, EventArgs e)
        {

        }

        private void Table_KMESAI_Shown(object sender, EventArgs e)
        {
            // Puts focus on the month combo when the form is first shown; failures are ignored.
            try
            {
                //処理月にフォーカスを指定
                this.toolBarDataSelect41.comboBoxSyoriTuki.Focus();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Tab or Return with no modifiers sends focus to the grid's active field on row 0. Arrow
        /// keys, with any modifier since KeyCode is compared, are marked handled and reapply the
        /// layout for the current index.
        /// </summary>
        public void comboBoxSyoriTuki_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                //タブキー、上下左右入力　→　フォーカス移動
                if (e.KeyData == Keys.Tab || e.KeyData == Keys.Return)
                    MoveFieldNo(GetActiveFldNo(), 0);
                else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    e.Handled = true;
                    comboBoxSyoriTuki_SelectedIndexChanged(sender, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// セルにフォーカスが入った時
        /// </summary>
        /// <param name="sender"></param>
        public override void FormMDIBase_EnterCell(object sender)
        {
            // After base handling, entering a cell on row 0 scrolls the grid back to its left edge
            // and keeps the vertical position; errors are ignored.
            base.FormMDIBase_EnterCell(sender);

            try
            {
                if (GetActiveRowIndex() == 0)
                {
                    this.rowList1.scrollArea.AutoScrollPosition = new Point(0, this.rowList1.scrollArea.AutoScrollPosition.Y);
                }
            }
            catch
            { }
        }
        #endregion 各イベント処理

        #region 障害者雇入処理
        /// <summary>
        /// 障害者を雇い入れた場合の各届出の提出必要性判定処理
        /// </summary>
        public void InputKafuCheckCopy()
        {
            // Runs the two Table_KOBETU checks over KOBETU2 and KOBETU5 rows sorted by VIEWIDX
            // with events off. KOBETU is recalculated only if either returns true, after events
            // are back on. A failure leaves both flags false, and all MDI children are redrawn
            // either way.
            D.InvokeEvent = false;
            //算定特例入力有フラグ
            bool InputSanteiTokurei = false;
            //遡及対象有フラグ
            bool InputSoukyu = false;

            try
            {
                //法人・個人レベルの算定特例テーブルの取得
                DataRow[] tblKOBETU2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");
                DataRow[] tblKOBETU5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");

                InputSanteiTokurei = Table_KOBETU.InputKafuCheckExecute(tblKOBETU2, tblKOBETU5, D, false);
                InputSoukyu = Table_KOBETU.InputKinroCheckExecute(tblKOBETU2, tblKOBETU5, D, false);
            }
            catch
            {
            }

            D.InvokeEvent = true;

            // 特例対象・遡及対象範囲再計算
            if (InputSanteiTokurei || InputSoukyu)
                D.ForcedInvokeCalculate("KOBETU");

            try
            {
                // メインフォーム配下の対象画面再描画
                MdiParentForm.RedrawMDIChildren();
            }
            catch
            { }
        }
        #endregion 障害者雇入処理
        public override void DPISizeChange()
        {
            base.DPISizeChange();

            // Re-docks the toolbar panel at the top after base scaling, then scales the form width
            // for this window's DPI.
            this.panel1.Dock = DockStyle.Top;

            Width = Utility.AdjustDPI(Handle, Width);

        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_KMESAI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBarDataSelect41 = new ToolBarDataSelect4();
            this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
            this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.laTextBox2 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DummyScrollControl
            // 
            this.DummyScrollControl.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolBarDataSelect41);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(696, 41);
            this.panel1.TabIndex = 1;
            // 
            // toolBarDataSelect41
            // 
            this.toolBarDataSelect41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect41.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect41.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect41.Name = "toolBarDataSelect41";
            this.toolBarDataSelect41.Size = new System.Drawing.Size(696, 41);
            this.toolBarDataSelect41.TabIndex = 0;
            // 
            // rowList1
            // 
            this.rowList1.AlternatingRowColor = System.Drawing.Color.Cornsilk;
            this.rowList1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList1.ColumnCursorHeight = 15;
            this.rowList1.CurrentRowNum = 0;
            this.rowList1.DataRows = null;
            this.rowList1.DesignRowCount = 20;
            this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells1"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells2"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells3"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells4"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells5"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells6"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells7"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells8"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells9"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells10"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells11"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells12"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells13"))));
            this.rowList1.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.FooterCells14"))));
            this.rowList1.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.FooterFixedCells"))));
            this.rowList1.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.FooterFixedCells1"))));
            this.rowList1.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.FooterFixedCells2"))));
            this.rowList1.FooterHeight = 404;
            this.rowList1.FooterWidth = 121;
            this.rowList1.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.TableGrid;
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells1"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells2"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells3"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells4"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells5"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells6"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells7"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells8"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells9"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells10"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells11"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells12"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells13"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells14"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells15"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells16"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells17"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells18"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells19"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells20"))));
            this.rowList1.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.HeaderFixedCells21"))));
            this.rowList1.HeaderHeight = 404;
            this.rowList1.HeaderWidth = 137;
            this.rowList1.Location = new System.Drawing.Point(3, 52);
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells6"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells7"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells8"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells9"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells10"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells11"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells12"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells13"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells14"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells15"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells16"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells17"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells18"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells11"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = true;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(647, 419);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(170, 230);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(100, 20);
            this.laTextBox1.TabIndex = 1;
            // 
            // laTextBox2
            // 
            this.laTextBox2.Cell = null;
            this.laTextBox2.CurrentRecordNum = 0;
            this.laTextBox2.DataItem = null;
            this.laTextBox2.IsInput = false;
            this.laTextBox2.Location = new System.Drawing.Point(383, 149);
            this.laTextBox2.Name = "laTextBox2";
            this.laTextBox2.Size = new System.Drawing.Size(100, 20);
            this.laTextBox2.TabIndex = 2;
            // 
            // Table_KMESAI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.ClientSize = new System.Drawing.Size(696, 473);
            this.Controls.Add(this.laTextBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.laTextBox2);
            this.Controls.Add(this.rowList1);
            this.DefaultFieldNo = "KMESAI_D_1_C1301";
            this.Name = "Table_KMESAI";
            this.Load += new System.EventHandler(this.Table_KMESAI_Load);
            this.Shown += new System.EventHandler(this.Table_KMESAI_Shown);
            this.Controls.SetChildIndex(this.rowList1, 0);
            this.Controls.SetChildIndex(this.laTextBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.laTextBox1, 0);
            this.Controls.SetChildIndex(this.DummyScrollControl, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 使用されている全てのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on explicit disposal; the base class gets the call in
			// both cases.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
	}
}
