/*
 * Builds and refreshes the individual-employee screen, a tab control whose tabs each show one
 * KOBETU table filtered to the selected employee. InitTab runs once to prune the tab set: for each
 * pair of alternative tabs it keeps one, chosen from X_NENBUN, the spouse-deduction and
 * insurance-deduction checks on D, the electronic-submission category and the eLTax flag.
 * SelectDataReDraw then walks only the surviving tabs and rebinds each tab's row lists to rows
 * whose VIEWIDX matches the selected employee. SelectRecord goes the other way, from a KOBETU row
 * back to the employee row. The tab-change handlers move the cursor to a fixed first field of the
 * newly shown page.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;

using Hand.Fendevio.Common1;
using Hand.Fendevio.Cipher1;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Hotei.SyoriEngin;
using Hand.Fendevio.Hotei.Output;
using Hand.Fendevio.Hotei.OutputDenshiFile;

using SchemaCheck.Process;



namespace Hand.Fendevio.Hotei37
{
	public partial class Table_KOBETU : Hand.Fendevio.Hotei37.FormMDIBaseHotei , IHoteiGamen2
	{
		#region 画面描画
		private void InitTab()
		{
			try
			{
				// Each of these pairs keeps exactly one tab: with X_NENBUN 7 or below the _年分8
				// variant is removed, and from 8 upward the plain one is removed. For example,
				// X_NENBUN 8 leaves only 扶養控除等_年分8.
				if (D["X_NENBUN"].I <= 7)
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.扶養控除等_年分8.ToString()]);
				else
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.扶養控除等.ToString()]);

				// When the spouse-deduction check is false, both variants are removed. Otherwise
				// the same X_NENBUN split as above picks one of them.
				if (!Table_KKIHON.IsHaigushakojoSinkokusyo(D))
				{
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.基礎控除_配偶者控除等.ToString()]);
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.基礎控除_配偶者控除等_年分8.ToString()]);
				}
				else
				{
					if (D["X_NENBUN"].I <= 7)
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.基礎控除_配偶者控除等_年分8.ToString()]);
					else
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.基礎控除_配偶者控除等.ToString()]);
				}

				// A true result keeps the 保険料控除申告書 tab and drops 保険料控除等, and a false result does
				// the reverse, so exactly one insurance tab remains.
				if (Table_KKIHON.IsHokenryokojoSinkokusyo(D))
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.保険料控除等.ToString()]);
				else
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.保険料控除申告書.ToString()]);

				if (D["X_NENBUN"].I <= 7)
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.年末調整_年分8.ToString()]);
				else
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.年末調整.ToString()]);

				//電子提出ファイル作成区分値の取得
				Table_KKIHON.DenshiTeisyutuKubun kubun_num = Table_KKIHON.GetDenshiTeisyutuKubun(D);
				// The submission category and the eLTax flag together leave one withholding-slip
				// tab, plus one previous-submission tab when the slip is a correction.
				bool EltaxKubun = Table_KKIHON.IsUseELTax(D);

				// Print-only keeps just a new-issue slip tab: every correction and
				// previous-submission tab goes. The eLTax flag then picks the plain or the eLTax
				// new-issue tab.
				if (kubun_num == Table_KKIHON.DenshiTeisyutuKubun.印刷のみ)
				{
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.前回提出分.ToString()]);
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.前回提出分_eLTax.ToString()]);
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_訂正.ToString()]);
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_訂正_eLTax.ToString()]);
					if (EltaxKubun == false)
					{
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_新規_eLTax.ToString()]);
						// The surviving withholding-slip tab key is registered, so the target
						// items match the one tab left visible.
						RegisterTargetItemsKOBETU6(KobetuTabKey.源泉徴収票_新規);
					}
					else
					{
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_新規.ToString()]);
						RegisterTargetItemsKOBETU6(KobetuTabKey.源泉徴収票_新規_eLTax);
					}
				}
				else
				{
					// Any other category keeps the correction slip and the previous-submission tab
					// from the same family, plain or eLTax, and removes both new-issue tabs.
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_新規.ToString()]);
					ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_新規_eLTax.ToString()]);
					if (EltaxKubun == false)
					{
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.前回提出分_eLTax.ToString()]);
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_訂正_eLTax.ToString()]);
						RegisterTargetItemsKOBETU6(KobetuTabKey.源泉徴収票_訂正);
					}
					else
					{
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.前回提出分.ToString()]);
						ultraTabControl1.Tabs.Remove(ultraTabControl1.Tabs[KobetuTabKey.源泉徴収票_訂正.ToString()]);
						RegisterTargetItemsKOBETU6(KobetuTabKey.源泉徴収票_訂正_eLTax);
					}
				}
			}
			catch
			{
			}
		}
		public override void DBReDraw()
		{
			// Grid data is redrawn before the per-tab rebinding, because SelectDataReDraw reads
			// the currently selected Index.
			GridRedraw(false);
			SelectDataReDraw();
		}
		public override void SelectDataReDraw()
		{
			// Nothing is rebound while the form is not painting. A later call does the binding
			// instead.
			if (!this.IsPaint) return;

			//社員名コンボボックスをセットする
			SetEmployeeComboBox();

			// Rows of the selected employee in the list table; their C1 becomes the VIEWIDX filter
			// used by every tab below. With no matching row (no employees yet) VIEWIDX 0 is used
			// instead, which matches nothing, so the tabs open empty.
			DataRow[] rowOld = D.T.Tables[TableName].Select(Column1.ColumnName + " = " + Index);
			string filter;
			if (rowOld.Length == 0)
				filter = "VIEWIDX = 0";
			else
				filter = "VIEWIDX = " + rowOld[0]["C1"];

			// タブの数だけループ
			foreach (UltraTab tab in ultraTabControl1.Tabs)
			{
				// タブのキーで判断
				switch ((KobetuTabKey)Enum.Parse(typeof(KobetuTabKey), tab.Key.Replace('・', '_'), true))
				{
					// (2)給料・手当等
					case KobetuTabKey.給料_手当等:
						rowList1.meisai.DataRows = base.D.T.Tables["KOBETU1"].Select(filter);
						break;
					// (3)扶養控除等（申告書第二表、給与所得者の扶養控除等（異動）申告書、同（異動）申告書付表8）
					case KobetuTabKey.扶養控除等:
						rowList2_0.meisai.DataRows = base.D.T.Tables["KOBETU2"].Select(filter);
						// Both sub-lists share the very same array as rowList2_0, unlike the
						// KOBETU8 case below, where each list gets its own Select result.
						rowList2_1.meisai.DataRows = rowList2_0.meisai.DataRows;
						rowList2_2.meisai.DataRows = rowList2_0.meisai.DataRows;
						break;
					case KobetuTabKey.扶養控除等_年分8:
						rowList2_3.meisai.DataRows = base.D.T.Tables["KOBETU2"].Select(filter);
						rowList2_4.meisai.DataRows = rowList2_3.meisai.DataRows;
						rowList2_5.meisai.DataRows = rowList2_3.meisai.DataRows;
						break;
					// (4)基礎控除・配偶者控除等（所得者の控除等の申告書・所得者の控除等の（異動）申告書）
					case KobetuTabKey.基礎控除_配偶者控除等:
						rowList8_0.meisai.DataRows = base.D.T.Tables["KOBETU8"].Select(filter);
						rowList8_1.meisai.DataRows = base.D.T.Tables["KOBETU8"].Select(filter);
						rowList8_3.meisai.DataRows = base.D.T.Tables["KOBETU8"].Select(filter);
						break;
					case KobetuTabKey.基礎控除_配偶者控除等_年分8:
						rowList8_4.meisai.DataRows = base.D.T.Tables["KOBETU8"].Select(filter);
						rowList8_5.meisai.DataRows = base.D.T.Tables["KOBETU8"].Select(filter);
						rowList8_7.meisai.DataRows = base.D.T.Tables["KOBETU8"].Select(filter);
						break;
					// (5)保険料控除等（保険料控除申告書兼給与所得者の配偶者特別控除申告書）
					case KobetuTabKey.保険料控除等:
						rowList15.meisai.DataRows = base.D.T.Tables["KOBETU3"].Select(filter);
						break;
					// (15)保険料控除申告書
					case KobetuTabKey.保険料控除申告書:
						rowList4_0.meisai.DataRows = base.D.T.Tables["KOBETU4"].Select(filter);
						break;
					// (6)年末調整
					case KobetuTabKey.年末調整:
						rowList5_0.meisai.DataRows = base.D.T.Tables["KOBETU5"].Select(filter);
						break;
					case KobetuTabKey.年末調整_年分8:
						rowList5_1.meisai.DataRows = base.D.T.Tables["KOBETU5"].Select(filter);
						break;
					// (7)源泉徴収票
					case KobetuTabKey.源泉徴収票_新規:
						rowList6_0_1.meisai.DataRows = base.D.T.Tables["KOBETU6"].Select(filter);
						// Only the first matching KOBETU6 row is passed to SwapKOBETU6, and only
						// when at least one exists. An employee with no slip row skips the swap.
						if (rowList6_0_1.meisai.DataRows.Length > 0)
							SwapKOBETU6(rowList6_0_1.meisai.DataRows[0]);
						break;
					case KobetuTabKey.源泉徴収票_新規_eLTax:
						rowList6_1_1.meisai.DataRows = base.D.T.Tables["KOBETU6"].Select(filter);
						if (rowList6_1_1.meisai.DataRows.Length > 0)
							SwapKOBETU6(rowList6_1_1.meisai.DataRows[0]);
						break;
                    case KobetuTabKey.源泉徴収票_訂正:
                        rowList6_2_1.meisai.DataRows = base.D.T.Tables["KOBETU6"].Select(filter);
                        if (rowList6_2_1.meisai.DataRows.Length > 0)
                            SwapKOBETU6(rowList6_2_1.meisai.DataRows[0]);
                        break;
                    case KobetuTabKey.源泉徴収票_訂正_eLTax:
                        rowList6_3_1.meisai.DataRows = base.D.T.Tables["KOBETU6"].Select(filter);
                        if (rowList6_3_1.meisai.DataRows.Length > 0)
                            SwapKOBETU6(rowList6_3_1.meisai.DataRows[0]);
						break;
					// (11)前回提出分
					case KobetuTabKey.前回提出分:
						rowList7_0_1.meisai.DataRows = base.D.T.Tables["KOBETU7"].Select(filter);
						break;
					case KobetuTabKey.前回提出分_eLTax:
						rowList7_1_1.meisai.DataRows = base.D.T.Tables["KOBETU7"].Select(filter);
						break;
				}
			}

			// Runs after every visible tab has been rebound, so cell text reflects the new
			// employee's rows.
			SetCellText();
		}
		/// <summary>
		/// 個別の表（KOBETU1‥8）の行なら、その VIEWIDX を C1 に持つ社員を一覧で選ぶ（SelectDataReDraw の絞込の逆）。
		/// </summary>
		public override void SelectRecord(DataRow row_)
		{
			// A row from the list table itself is used as is. Otherwise the employee is the first
			// list row whose C1 equals the row's VIEWIDX.
			DataRow employee = row_.Table.TableName == TableName ? row_ : D.T.Tables[TableName].Select().FirstOrDefault(r => r["C1"].Equals(row_["VIEWIDX"]));
			// With no matching employee, the selection is left unchanged.
			if (employee != null) base.SelectRecord(employee);
		}
		protected override void SettingColumn()
		{
			// The base setup runs first and these assignments override it. Column1 stays hidden
			// but is still the key column compared with Index in SelectDataReDraw.
			base.SettingColumn();

			Column1.IsVisible = false;
			Column2.ColumnName = "C11";
			Column3.ColumnName = "C14";
			Column3.Width = HoteiUtility.SYAIN_SIMEI_SIZE;
		}
		#endregion
		#region タブ制御
		private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// The stored error field names for KOBETU2 and KOBETU8 are cleared on every tab
			// switch, before the new page's first field is chosen.
			errorFieldNameKOBETU2 = "";
			errorFieldNameKOBETU8 = "";
			try
			{
				// The key is parsed as is, without the '・' replacement used in SelectDataReDraw.
				// Each case moves to the first input field of that page.
				switch ((KobetuTabKey)Enum.Parse(typeof(KobetuTabKey), ultraTabControl1.SelectedTab.Key, true))
				{
					case KobetuTabKey.給料_手当等:
						// This is the only case that checks DataRows for null before moving.
						if (rowList1.meisai.DataRows != null) rowList1.meisai.MoveFieldNo("KOBETU_D_1_C101");
						break;
					case KobetuTabKey.扶養控除等:
						rowList2_0.meisai.MoveFieldNo("KOBETU_D_2_C401");
						break;
					case KobetuTabKey.扶養控除等_年分8:
						rowList2_3.meisai.MoveFieldNo("KOBETU_D_2_C401");
						break;
					case KobetuTabKey.基礎控除_配偶者控除等:
						rowList8_0.meisai.MoveFieldNo("KOBETU_D_8_C1952");
						break;
					case KobetuTabKey.基礎控除_配偶者控除等_年分8:
						rowList8_4.meisai.MoveFieldNo("KOBETU_D_8_C1952");
						break;
					case KobetuTabKey.保険料控除等:
						rowList15.meisai.MoveFieldNo("KOBETU_D_3_C764");
						break;
					case KobetuTabKey.保険料控除申告書:
						rowList4_0.meisai.MoveFieldNo("KOBETU_D_4_C801");
						break;
					case KobetuTabKey.年末調整:
						rowList5_0.meisai.MoveFieldNo("KOBETU_D_5_C1001");
						break;
					case KobetuTabKey.年末調整_年分8:
						rowList5_1.meisai.MoveFieldNo("KOBETU_D_5_C1001");
						break;
					case KobetuTabKey.源泉徴収票_新規:
						rowList6_0_1.meisai.MoveFieldNo("KOBETU_D_6_C1061");
						break;
					case KobetuTabKey.源泉徴収票_新規_eLTax:
						rowList6_1_1.meisai.MoveFieldNo("KOBETU_D_6_C1061");
						break;
					case KobetuTabKey.源泉徴収票_訂正:
						rowList6_2_1.meisai.MoveFieldNo("KOBETU_D_6_C1051");
						break;
					case KobetuTabKey.源泉徴収票_訂正_eLTax:
						rowList6_3_1.meisai.MoveFieldNo("KOBETU_D_6_C1051");
						break;
					case KobetuTabKey.前回提出分:
						// The previous-submission page moves its cursor only when DKIHON_T_1_1_2
						// is 1. With any other value, focus is left where it was.
						if (D["DKIHON_T_1_1_2"].I == 1)
						    rowList7_0_1.meisai.MoveFieldNo("KOBETU_D_7_C1203");
						break;
					case KobetuTabKey.前回提出分_eLTax:
                        if (D["DKIHON_T_1_1_2"].I == 1)
						    rowList7_1_1.meisai.MoveFieldNo("KOBETU_D_7_C1203");
						break;
				}
				((FormMain)MdiParent).MenuEnableSet();
				// The active editor's cell is refreshed only when it implements IInputCompo, so it
				// shows the value of the field just moved to.
				if (Row.Editor != null && Row.Editor is IInputCompo) (Row.Editor as IInputCompo).RefreshCell();
			}
			catch
			{
			}
		}
		#region タブが切り替わると、保険料額のタブも切り替わってしまうので・・・
		private void tabControl2_2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Both inner tab controls share this handler. The sender's name picks the 扶養控除等 list
			// pair (2_1/2_2) or the 年分8 pair (2_4/2_5).
			if ((sender as System.Windows.Forms.TabControl).Name == "tabControl2_1")
			{
				// Index 0 of tabControl2_2 selects the first list of the pair, and any other index
				// selects the second. In either case the cursor goes to C421.
				if (tabControl2_2.SelectedIndex == 0)
					rowList2_1.meisai.MoveFieldNo("KOBETU_D_2_C421");
				else
					rowList2_2.meisai.MoveFieldNo("KOBETU_D_2_C421");
			}
			else
			{
				// Any sender not named tabControl2_1 lands here and uses the 年分8 lists, again
				// choosing by tabControl2_2's index.
				if (tabControl2_2.SelectedIndex == 0)
					rowList2_4.meisai.MoveFieldNo("KOBETU_D_2_C421");
				else
					rowList2_5.meisai.MoveFieldNo("KOBETU_D_2_C421");
			}

		}
		#endregion
		#endregion
	}
}
