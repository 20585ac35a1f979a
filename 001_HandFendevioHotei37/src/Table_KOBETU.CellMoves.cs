/*
 * Keyboard navigation, input checks, toolbar actions, DPI resizing and initial focus for the
 * tabbed detail form. FormMDIBase_MovingCell takes the field number being left and, for certain
 * fields, sends the cursor to another field. The target depends on the key, the active tab, the
 * year value in X_NENBUN and values in the active row. Cases that do not claim the move fall back
 * to the base movement. InputKafuCheck pairs KOBETU2 and KOBETU5 rows by index and clears flags
 * whose income limits are exceeded, then triggers one recalculation. The employee search window is
 * kept as a single instance in _formEmployeeSerch, and the FormClosed and Deactivate handlers keep
 * it in step with this form.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Hand.Fendevio.Lambda.FileDownload;
using Hand.Fendevio.Lambda.Excels;
using Hand.Fendevio.Lambda.WindowsAPI;
using Hand.Fendevio.Lambda.InputCheckControls;
using System.ComponentModel;
using Hand.Fendevio.TableOperation;
using System.Data;
using Hand.Fendevio.Lambda.Presentation;




 

namespace Hand.Fendevio.Hotei37 
{
	/// <summary>
	/// 別表フォーム
	/// </summary>
	public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2
	{

        #region フォーム表示時

        /// <summary>
        /// Nulls the cached search window when it closes, so the next search toolbar click creates
        /// a new window instead of activating a closed one.
        /// </summary>
        private void _form_FormClosed(object sender, FormClosedEventArgs e)
        {
            _formEmployeeSerch = null;
        }

        private void Table_KOBETU_Deactivate(object sender, EventArgs e)
        {
            // Closes the employee search window whenever this form is deactivated; the FormClosed
            // handler above then clears the field.
            if (_formEmployeeSerch != null)
                _formEmployeeSerch.Close();
        }


        #endregion

        #region セル移動

        /// <summary>
        /// セル移動時
        /// </summary>
        /// <param name="e_"></param>
        public override void FormMDIBase_MovingCell(MoveEventArgs e_)
        {
            // Any exception while routing is swallowed, and Handled keeps whatever value it had
            // reached, so the base movement still runs if no redirect completed.
            try
            {
                Keys key = e_.KeyEventArgs.KeyCode;
                bool shift = e_.KeyEventArgs.Shift;
                // Tab and Return count as "enter" keys, and Shift splits them into forward and
                // backward; arrow keys are never forward or backward, so a check like "Down or
                // forward" accepts both an arrow and an enter key.
                bool enterKey = key == Keys.Tab || key == Keys.Return;
                bool forward = !shift && enterKey;
                bool backward = shift && enterKey;

                // FNo is the field being left; each case either redirects and sets Handled, or
                // breaks and leaves the default movement.
                switch (e_.FNo)
                {
                    case "KOBETU_D_2_C421":
                        {
                            // Uses rowList2_0 when the 扶養控除等 tab is active and rowList2_3 for any
                            // other tab.
                            RowList list = IsActiveTab(KobetuTabKey.扶養控除等) ? rowList2_0 : rowList2_3;
                            if (key == Keys.Up)
                            {
                                list.meisai.MoveFieldNo("KOBETU_D_2_C416");
                                e_.Handled = true;
                            }
                            else if (backward)
                            {
                                // Shift+Tab or Shift+Enter goes back to C732 when KKIHON_T_1_1_19
                                // is 1 and to C417 otherwise.
                                if (D["KKIHON_T_1_1_19"].I == 1)
                                    list.meisai.MoveFieldNo("KOBETU_D_2_C732");
                                else
                                    list.meisai.MoveFieldNo("KOBETU_D_2_C417");
                                e_.Handled = true;
                            }
                        }
                        break;
                    case "KOBETU_D_2_C416":
                    case "KOBETU_D_2_C417":
                        // Only Down is redirected from C416 and C417; other keys get the default
                        // movement.
                        if (key != Keys.Down)
                            break;
                        if (IsActiveTab(KobetuTabKey.扶養控除等))
                            MoveKafuC421(false);
                        else if (IsActiveTab(KobetuTabKey.扶養控除等_年分8))
                            MoveKafuC421(true);
                        // Handled is set even when neither tab is active, and in that case no move
                        // happens and the base movement is skipped.
                        e_.Handled = true;
                        break;
                    case "KOBETU_D_2_C723":
                        // C723 is redirected only while KKIHON_T_1_1_19 is 0 and the key is Down
                        // or forward.
                        if (D["KKIHON_T_1_1_19"].I != 0 || (key != Keys.Down && !forward))
                            break;
                        // X_NENBUN above 7 selects the 年分8 lists, e.g. 8 gives true and 7 gives
                        // false; this matches the threshold in InputKafuCheck.
                        MoveKafuC421(D["X_NENBUN"].I > 7);
                        e_.Handled = true;
                        break;
                    case "KOBETU_D_2_C732":
                        // Unlike C723, C732 redirects without checking KKIHON_T_1_1_19.
                        if (key != Keys.Down && !forward)
                            break;
                        MoveKafuC421(D["X_NENBUN"].I > 7);
                        e_.Handled = true;
                        break;
                    case "KOBETU_D_2_C1901":
                        // The C19xx cases move within the current detail, and only while the
                        // active row's C1900 is "1".
                        if (ActiveValue("C1900") == "1" && (key == Keys.Down || forward))
                            MoveCell(e_, "KOBETU_D_2_C1902");
                        break;
                    case "KOBETU_D_2_C1902":
                        if (ActiveValue("C1900") != "1")
                            break;
                        if (key == Keys.Right)
                            MoveCell(e_, "KOBETU_D_2_C2271");
                        else if (key == Keys.Up)
                            MoveCell(e_, "KOBETU_D_2_C1901");
                        break;
                    case "KOBETU_D_2_C1903":
                        if (ActiveValue("C1900") == "1" && backward)
                            MoveCell(e_, "KOBETU_D_2_C1902");
                        break;
                    case "KOBETU_D_2_C1910":
                        if (ActiveValue("C1900") == "1" && key == Keys.Left)
                            MoveCell(e_, "KOBETU_D_2_C1909");
                        break;
                    case "KOBETU_D_6_C1064":
                        // The KOBETU_D_6 cases override movement only while the active row's C1061
                        // is "0"; any other value, including an empty one, keeps the default
                        // movement.
                        if (ActiveValue("C1061") != "0")
                            break;
                        if (key == Keys.Down)
                            MoveCell(e_, "KOBETU_D_6_C1073");
                        else if (key == Keys.Right)
                            MoveCell(e_, "KOBETU_D_6_C1065");
                        break;
                    case "KOBETU_D_6_C1065":
                        if (ActiveValue("C1061") != "0")
                            break;
                        if (key == Keys.Down)
                            MoveCell(e_, "KOBETU_D_6_C1078");
                        else if (key == Keys.Right)
                            MoveCell(e_, "KOBETU_D_6_C1069");
                        break;
                    case "KOBETU_D_6_C1069":
                        if (ActiveValue("C1061") != "0")
                            break;
                        if (key == Keys.Down)
                            MoveCell(e_, "KOBETU_D_6_C1337");
                        else if (key == Keys.Left)
                            MoveCell(e_, "KOBETU_D_6_C1065");
                        break;
                    // Three fields share one rule: Down jumps to C1087 and Up jumps back to C1065.
                    case "KOBETU_D_6_C1078":
                    case "KOBETU_D_6_C1081":
                    case "KOBETU_D_6_C1083":
                        if (ActiveValue("C1061") != "0")
                            break;
                        if (key == Keys.Down)
                            MoveCell(e_, "KOBETU_D_6_C1087");
                        else if (key == Keys.Up)
                            MoveCell(e_, "KOBETU_D_6_C1065");
                        break;
                    case "KOBETU_D_6_C1337":
                        if (ActiveValue("C1061") != "0")
                            break;
                        if (key == Keys.Down)
                            MoveCell(e_, "KOBETU_D_6_C1087");
                        else if (key == Keys.Up)
                            MoveCell(e_, "KOBETU_D_6_C1068");
                        break;
                    case "KOBETU_D_6_C1087":
                        if (ActiveValue("C1061") == "0" && key == Keys.Up)
                            MoveCell(e_, "KOBETU_D_6_C1078");
                        break;
                    // These five fields all return Up to C1118, and Down from C1118 lands only on
                    // C1095.
                    case "KOBETU_D_6_C1103":
                    case "KOBETU_D_6_C1104":
                    case "KOBETU_D_6_C1096":
                    case "KOBETU_D_6_C1095":
                    case "KOBETU_D_6_C1105":
                        if (ActiveValue("C1061") == "0" && key == Keys.Up)
                            MoveCell(e_, "KOBETU_D_6_C1118");
                        break;
                    case "KOBETU_D_6_C1118":
                        if (ActiveValue("C1061") == "0" && key == Keys.Down)
                            MoveCell(e_, "KOBETU_D_6_C1095");
                        break;
                    case "KOBETU_D_6_C1305":
                    case "KOBETU_D_6_C1180":
                    case "KOBETU_D_6_C1181":
                    case "KOBETU_D_6_C1182":
                    case "KOBETU_D_6_C1183":
                    case "KOBETU_D_6_C1185":
                        if (ActiveValue("C1061") == "0" && key == Keys.Up)
                            MoveCell(e_, "KOBETU_D_6_C1177");
                        break;
                    case "KOBETU_D_6_C1178":
                    case "KOBETU_D_6_C1306":
                    case "KOBETU_D_6_C1187":
                    case "KOBETU_D_6_C1188":
                    case "KOBETU_D_6_C1189":
                    case "KOBETU_D_6_C1192":
                        if (ActiveValue("C1061") == "0" && key == Keys.Down)
                            MoveCell(e_, "KOBETU_D_6_C1118");
                        break;
                    case "KOBETU_D_6_C1129":
                        // Unboxes A_C1095 as byte; a stored value of another type or DBNull
                        // throws, the catch below swallows it, and the default movement applies.
                        if ((byte)GetActiveRow()["A_C1095"] == 1 && key == Keys.Up)
                            MoveCell(e_, "KOBETU_D_6_C1105");
                        break;
                    case "KOBETU_D_8_C1925":
                        // Forward from C1925 goes to C1934 and Down goes to C1938, both in
                        // rowList8_3 on the 基礎控除_配偶者控除等 tab and in rowList8_7 otherwise.
                        if (forward)
                        {
                            RowList list = IsActiveTab(KobetuTabKey.基礎控除_配偶者控除等) ? rowList8_3 : rowList8_7;
                            list.meisai.MoveFieldNo("KOBETU_D_8_C1934");
                            e_.Handled = true;
                        }
                        else if (key == Keys.Down)
                        {
                            RowList list = IsActiveTab(KobetuTabKey.基礎控除_配偶者控除等) ? rowList8_3 : rowList8_7;
                            list.meisai.MoveFieldNo("KOBETU_D_8_C1938");
                            e_.Handled = true;
                        }
                        break;
                    case "KOBETU_D_8_C1934":
                        if (backward || key == Keys.Up)
                        {
                            // Backward or Up from C1934 returns to C1925, which lives in
                            // rowList8_0 or rowList8_4 rather than in the list holding C1934.
                            RowList list = IsActiveTab(KobetuTabKey.基礎控除_配偶者控除等) ? rowList8_0 : rowList8_4;
                            list.meisai.MoveFieldNo("KOBETU_D_8_C1925");
                            e_.Handled = true;
                        }
                        break;
                    case "KOBETU_D_8_C1938":
                        if (key == Keys.Up)
                        {
                            RowList list = IsActiveTab(KobetuTabKey.基礎控除_配偶者控除等) ? rowList8_0 : rowList8_4;
                            list.meisai.MoveFieldNo("KOBETU_D_8_C1925");
                            e_.Handled = true;
                        }
                        break;
                }
            }
            catch { }

            // The base class navigates only when no case above claimed the key.
            if (!e_.Handled)
                base.FormMDIBase_MovingCell(e_);
        }

        /// <summary>
        /// 指定タブが選択されているか
        /// </summary>
        private bool IsActiveTab(KobetuTabKey tab_)
        {
            // Compares the tab's Key string with the enum member name, so tab keys must be spelled
            // exactly like the KobetuTabKey members.
            return ultraTabControl1.ActiveTab.Key == tab_.ToString();
        }

        /// <summary>
        /// 選択行の項目値
        /// </summary>
        private string ActiveValue(string column_)
        {
            // Converts the active row's column value with ToString; DBNull becomes an empty
            // string, so it matches neither "0" nor "1".
            return GetActiveRow()[column_].ToString();
        }

        /// <summary>
        /// 現在の明細内で移動する
        /// </summary>
        private void MoveCell(MoveEventArgs e_, string fieldNo_)
        {
            // Moves within the current detail row (Row), whereas the list-specific cases call
            // MoveFieldNo on a chosen list's meisai.
            Row.MoveFieldNo(fieldNo_);
            e_.Handled = true;
        }

        /// <summary>
        /// 扶養控除等の表示中タブへ移動する
        /// </summary>
        private void MoveKafuC421(bool nenbun8_)
        {
            // Four lists hold C421. The year flag picks the tab control, and SelectedIndex 0 picks
            // its first list while any other index picks the second.
            if (!nenbun8_)
            {
                if (tabControl2_1.SelectedIndex == 0)
                    rowList2_1.meisai.MoveFieldNo("KOBETU_D_2_C421");
                else
                    rowList2_2.meisai.MoveFieldNo("KOBETU_D_2_C421");
            }
            else
            {
                if (tabControl2_2.SelectedIndex == 0)
                    rowList2_4.meisai.MoveFieldNo("KOBETU_D_2_C421");
                else
                    rowList2_5.meisai.MoveFieldNo("KOBETU_D_2_C421");
            }
        }

        #endregion

        #region 入力チェック

        /// <summary>
        /// 入力補助
        /// </summary>
        public void InputKafuCheck()
        {
            // Events stay off while the checks edit rows, so edits do not fire per-change
            // handling; one forced KOBETU recalculation follows if either check changed a value.
            D.InvokeEvent = false;
			bool errflg = false;
			bool errflgA = false;
			try
			{
				DataRow[] dRows2,dRows5;
				// X_NENBUN up to 7 reads rowList2_0 and rowList5_0; larger values read rowList2_3
				// and rowList5_1.
				if (D["X_NENBUN"].I <= 7)
				{
					dRows2 = rowList2_0.meisai.DataRows;
					dRows5 = rowList5_0.meisai.DataRows;
				}
				else
				{
					dRows2 = rowList2_3.meisai.DataRows;
					dRows5 = rowList5_1.meisai.DataRows;
				}



				// The dependent check runs before the working-student check, and both show
				// messages because isMsg_ is true.
				errflg = InputKafuCheckExecute(dRows2, dRows5, D, true);
				errflgA = InputKinroCheckExecute(dRows2, dRows5, D, true);

            }
            catch { }
            D.InvokeEvent = true;
			if (errflg | errflgA)
				D.ForcedInvokeCalculate("KOBETU");

			try
			{
				// Redraws the MDI children so other forms show the cleared values; a failure here
				// is ignored.
				MdiParentForm.RedrawMDIChildren();
			}
			catch { }
        }


		/// <summary>
		/// Pairs rows2_[i] with rows5_[i], so rows5_ must be at least as long as rows2_. For rows
		/// where IsYoken1 holds and C724 exceeds 5,000,000, C727 and C728 are reset from 1 to 0.
		/// For example, C724 = 5,000,001 with C727 = 1 clears C727 and returns true, while exactly
		/// 5,000,000 is left alone. An exception ends the loop, but flags already set still count.
		/// </summary>
		public static bool InputKafuCheckExecute(DataRow[] rows2_, DataRow[] rows5_, DataManager D, bool isMsg_)
		{
			bool errflg = false;
			try
			{
				for (int i = 0; i < rows2_.Length; i++)
				{
					global::DB.KOBETU2Row row2 = rows2_[i] as global::DB.KOBETU2Row;
					global::DB.KOBETU5Row row5 = rows5_[i] as global::DB.KOBETU5Row;
					try
					{
						// The finally block sets InvokeEvent back to true after every row,
						// whatever value it had before the call.
						D.InvokeEvent = false;


                        if (CalculateKOBETU1.IsYoken1(row5))
                        {
                            if (row2.C724 > 5000000)
                            {
                                if (row2.C727 == 1)
                                {
                                    if (isMsg_)
                                    {
                                        // The message shows only when isMsg_ is true; the value is
                                        // cleared either way.
                                        D.MessageManKobetu.MessageShow("HOTEI120");
                                    }
                                    // BeginEdit/EndEdit wrap each reset so the change is committed
                                    // as one row edit.
                                    row2.BeginEdit();
                                    row2.C727 = 0;
                                    row2.EndEdit();
                                    errflg = true;
                                }
                                if (row2.C728 == 1)
                                {
                                    if (isMsg_)
                                    {
                                        D.MessageManKobetu.MessageShow("HOTEI121");
                                    }
                                    row2.BeginEdit();
                                    row2.C728 = 0;
                                    row2.EndEdit();
                                    errflg = true;
                                }
                            }
                        }
					}
					finally
					{
						D.InvokeEvent = true;
					}
				}
			}
			catch { }
			return errflg;
		}


        /// <summary>
        /// 勤労学生判定
        /// </summary>
        /// <param name="rows2_"></param>
        /// <param name="rows5_"></param>
        /// <param name="D"></param>
        /// <param name="isMsg_"></param>
        /// <returns></returns>
        public static bool InputKinroCheckExecute(DataRow[] rows2_, DataRow[] rows5_, DataManager D, bool isMsg_)
        {
            // The limit on C724 for keeping C416 = 1 depends on C1925: 850,000 when C1925 is 0,
            // and 750,000 otherwise. For example, C724 = 800,000 with C416 = 1 is cleared when
            // C1925 is non-zero but kept when it is 0. Only rows where IsYoken1(row5) holds are
            // checked, and rows pair by index as in InputKafuCheckExecute.
            bool errflg = false;
            try
            {
                for (int i = 0; i < rows2_.Length; i++)
                {
                    global::DB.KOBETU2Row row2 = rows2_[i] as global::DB.KOBETU2Row;
                    global::DB.KOBETU5Row row5 = rows5_[i] as global::DB.KOBETU5Row;
                    try
                    {
                        D.InvokeEvent = false;

						if (CalculateKOBETU1.IsYoken1(row5))
						{
							// 勤労学生の適用所得金額判定
							if (row2.C1925 == 0)
							{
								if (row2.C724 > 850000 && row2.C416 == 1)
								{
									if (isMsg_)
									{
										D.MessageManKobetu.MessageShow("HOTEI192");
									}
									row2.BeginEdit();
									row2.C416 = 0;									
									row2.EndEdit();
									errflg = true;
								}								
							}
                            else
                            {
                                if (row2.C724 > 750000 && row2.C416 == 1)
                                {
                                    if (isMsg_)
                                    {
                                        D.MessageManKobetu.MessageShow("HOTEI030");
                                    }
                                    row2.BeginEdit();
                                    row2.C416 = 0;
                                    row2.EndEdit();
                                    errflg = true;
                                }
                            }
						}
                    }
                    finally
                    {
                        D.InvokeEvent = true;
                    }
                }
            }
            catch { }
            return errflg;
        }



        #endregion

        #region ツールバー処理

        /// <summary>
        /// 提出方法設定ボタン
        /// </summary>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {        

            //入力フィールドの場合入力終了することを宣言する
            if (Row.Editor != null)
                (Row.Editor as IInputCompo).LeaveCell();
            // Opens the submission setting dialog modally and disposes it on exit; nothing changes
            // unless the user confirms with OK.
            using (FormPresentationDivisionSettei form = new FormPresentationDivisionSettei(D,TeisyutuSettei,"KOBETU6","VIEWIDX"))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Recalculation and the Modified flag apply only to editable data. The
                    // recalculation key is the first six characters of the form Name, so a shorter
                    // Name would throw.
                    if (D.IsReadOnly == false)
                    {
                        //強制的に再計算をさせる
                        D.ForcedInvokeCalculate(base.Name.Substring(0, 6));
                        //書き込みフラグを立てる
                        D.Modified = true;

                    }


                    // All MDI children are redrawn unless the main form's "タブ表示" tool is a checked
                    // StateButtonTool and only one tab group exists; in that case only this form
                    // redraws.
                    if (((FormMain)(MdiParent)).Toolbars.Tools["タブ表示"] is StateButtonTool && ((StateButtonTool)((FormMain)(MdiParent)).Toolbars.Tools["タブ表示"]).Checked)
                    {
                        if (((FormMain)(MdiParent)).ultraTabbedMdiManager1.TabGroups.Count > 1)
                            ((FormMain)MdiParent).RedrawMDIChildren();
                        else ReDraw();
                    }
                    else
                    {
                        ((FormMain)MdiParent).RedrawMDIChildren();
                    }
                    // After redrawing, the cursor returns to the field that was active.
                    MoveFieldNo(GetActiveFldNo(),0);
                }
            }
        }


        /// <summary>
        /// データリストボタン
        /// </summary>
        public override void ToolBarExecuteList(object sender, EventArgs e)
        {

            //入力フィールドの場合入力終了することを宣言する
            if (Row.Editor != null)
                (Row.Editor as IInputCompo).LeaveCell();
            // The data list is shown modally with this form as the caller, then disposed.
            using (FormDataList form = new FormDataList(D, this, false))
            {
                form.ShowDialog();
            }
        }

        #region 社員検索

        /// <summary>
        /// 社員リストボタン
        /// </summary>
        public override void ToolBarExecuteEmployeeSerch(object sender, EventArgs e)
        {

            try
            {
                //入力フィールドの場合入力終了することを宣言する
                if (Row.Editor != null)
                    (Row.Editor as IInputCompo).LeaveCell();
                // Only one search window exists at a time; a second click activates the existing
                // one.
                if (_formEmployeeSerch == null)
                {
                    FormEmployeeSerch fDataList = new FormEmployeeSerch(this);
                    fDataList.FormClosed += new FormClosedEventHandler(_form_FormClosed);
                    fDataList.TopMost = false;
                    // Registering the window as owned keeps it tied to this form, so WinForms
                    // closes it together with this form.
                    this.AddOwnedForm(fDataList);
                    _formEmployeeSerch = fDataList;
                    fDataList.Show();
                }
                else
                    _formEmployeeSerch.Activate();
            }
            catch { }
}


    #endregion

        #endregion

        #region リサイズ処理



        /// <summary>
        /// DPI変更処理
        /// </summary>
        public override void DPISizeChange()
        {
            base.DPISizeChange();
            // tabControl2_2 gets a logical width of 1240 and the nine listed RowLists get 1200,
            // each converted by Utility.AdjustDPI for this window's handle after the base
            // adjustment.
            tabControl2_2.Width = Utility.AdjustDPI(this.Handle, 1240); 
            RowList rowList_1 = rowList1;
            RowList rowList_2 = rowList2_5;
            RowList rowList_3 = rowList4_0;
            RowList rowList_4 = rowList6_0_1;
            RowList rowList_5 = rowList6_1_1;
            RowList rowList_6 = rowList6_2_1;
            RowList rowList_7 = rowList6_3_1;
			rowList7_0_1.Width = rowList7_1_1.Width = rowList_7.Width = rowList_6.Width = rowList_5.Width = rowList_4.Width = rowList_3.Width = rowList_2.Width = rowList_1.Width = Utility.AdjustDPI(this.Handle, 1200); 
        }

        #endregion

        private void Table_KOBETU_Load(object sender, EventArgs e)
        {
            // Starts on the first tab with the cursor in rowList1 at C101, before SwapKOBETU2 and
            // SetCellText run.
            ultraTabControl1.Tabs[0].Selected = true;
            rowList1.meisai.MoveFieldNo("KOBETU_D_1_C101");
			SwapKOBETU2();
			SetCellText();
        }
    }
}
