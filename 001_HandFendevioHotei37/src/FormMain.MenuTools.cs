/*
 * Supplies the main MDI form's menu and toolbar helpers. The print helpers map the active report
 * form's name, and for KOBETU_NENTYO its selected tab, to a print-setting ID, and decide whether
 * the print-setting and print-preview tools are enabled. Resetting settings restores the base
 * toolbar state, clears the backup-log and NenchoDataImport.setting files, and re-adds the import
 * button. A separate routine applies default field values after a year update, partly based on
 * which forms became visible. The top menu is built and refreshed from the rows of TOP_MENU_DATA.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infragistics.Win.UltraWinToolbars;

using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Hotei37
{
	public partial class FormMain : FormMainBase
	{
		/// <summary>
		/// 印字設定がある帳票フォーム名を返す
		/// 印字設定がない場合は空白
		/// </summary>
		/// <param name="formName_"></param>
		/// <returns></returns>
		private string IsPrintSettingID(string formName_)
		{
			// An empty string means no print setting, and any form name not listed below returns
			// it.
			string printSettingID = string.Empty;
			// If anything in the KOBETU branch throws, the exception is swallowed before the ID is
			// assigned, so the method returns empty. This happens when the active child is not a
			// Table_KOBETU, when no tab is selected, or when the tab key is not an enum name.
			try
			{
				switch (formName_)
				{
					case "GHOTEI_GOKEI":
						printSettingID = "GHOTEI";
						break;
					case "GHAITO_HAITO":
						printSettingID = "GHAITO";
						break;
					case "GHKYJU_HIKYO":
						printSettingID = "GHKYJU";
						break;
					case "GHFUDO_HIKYO":
						printSettingID = "GHFUDO";
						break;
					case "KSYAIN_KIHON":
						printSettingID = "KSYAIN";
						break;
					case "SOKATU_NENTYO":
						printSettingID = "SOKATU";
						break;
					case "KOBETU_NENTYO":
						// For KOBETU the ID depends on the selected tab of the active MDI child,
						// not only on the form name.
						Table_KOBETU KOBETU = (base.ActiveMdiChild as Table_KOBETU);
						string tabKey = KOBETU.ultraTabControl1.SelectedTab.Key;
						// The tab key is parsed case-insensitively. For example, a key of
						// "年末調整_年分8" maps to KOBETU_5, the same ID as the plain 年末調整 tab.
						switch ((Table_KOBETU.KobetuTabKey)Enum.Parse(typeof(Table_KOBETU.KobetuTabKey), tabKey, true))
						{
							case Table_KOBETU.KobetuTabKey.給料_手当等:
								printSettingID = "KOBETU_1";
								break;
							case Table_KOBETU.KobetuTabKey.扶養控除等:
							case Table_KOBETU.KobetuTabKey.扶養控除等_年分8:
								printSettingID = "KOBETU_2";
								break;
							case Table_KOBETU.KobetuTabKey.保険料控除等:
								printSettingID = "KOBETU_3";
								break;
							case Table_KOBETU.KobetuTabKey.保険料控除申告書:
								printSettingID = "KOBETU_4";
								break;
							case Table_KOBETU.KobetuTabKey.年末調整:
							case Table_KOBETU.KobetuTabKey.年末調整_年分8:
								printSettingID = "KOBETU_5";
								break;
							case Table_KOBETU.KobetuTabKey.源泉徴収票_新規:
							case Table_KOBETU.KobetuTabKey.源泉徴収票_新規_eLTax:
							case Table_KOBETU.KobetuTabKey.源泉徴収票_訂正:
							case Table_KOBETU.KobetuTabKey.源泉徴収票_訂正_eLTax:
								printSettingID = "KOBETU_6";
								break;
							case Table_KOBETU.KobetuTabKey.前回提出分:
							case Table_KOBETU.KobetuTabKey.前回提出分_eLTax:
								printSettingID = "KOBETU_7";
								break;
							case Table_KOBETU.KobetuTabKey.基礎控除_配偶者控除等:
							case Table_KOBETU.KobetuTabKey.基礎控除_配偶者控除等_年分8:
								printSettingID = "KOBETU_8";
								break;
							// Tabs that parse but are not listed above fall back to the generic
							// KOBETU setting.
							default:
								printSettingID = "KOBETU";
								break;
						}
						break;
					case "TAISYK_TYOSYO":
						printSettingID = "TAISYK";
						break;
					case "TNONYU_TYOSYO":
						printSettingID = "TNONYU";
						break;
					case "GOTRAN_TYOSYO":
						printSettingID = "GOTRAN";
						break;
					case "NIPPAN_NOFU":
						printSettingID = "NIPPAN";
						break;
					case "NNOTOK_NOFU":
						printSettingID = "NNOTOK";
						break;
					case "NHOSYU_NOFU":
						printSettingID = "NHOSYU";
						break;
				}
			}
			catch
			{
			}
			return printSettingID;
		}



		/// <summary>
		/// Returns false for a null or empty form name and for any process type other than the two
		/// handled here. 印字設定 is enabled only for the listed forms. 印刷プレビュー is enabled by default
		/// and disabled only in the cases below.
		/// </summary>
		protected override bool GetProcessSelectToolEnable(string processType_, string formName_)
		{
			bool result = false;
			if (string.IsNullOrEmpty(formName_)) return result;

			switch (processType_)
			{
				case "印字設定":
					result = false;
					switch (formName_)
					{
						case "KSYAIN_KIHON":
						case "SOKATU_NENTYO":
						case "TAISYK_TYOSYO":
						case "TNONYU_TYOSYO":
						case "HOUSYU_TYOSYO":
						case "GOTRAN_TYOSYO":
						case "SIYORY_TYOSYO":
						case "YZRIUK_TYOSYO":
						case "ASSENN_TYOSYO":
						case "HIKYJU_HIKYO":
						case "HIFUDO_HIKYO":
						case "HAITOU_HAITO":
						case "NIPPAN_NOFU":
						case "NNOTOK_NOFU":
						case "GHOTEI_GOKEI":
						case "GHAITO_HAITO":
						case "GHKYJU_HIKYO":
						case "GHFUDO_HIKYO":
						case "KOBETU_NENTYO":
						case "TUKIRN_ITIRAN":
						case "NENNRN_ITIRAN":
						case "NENNTU_ITIRAN":
						case "TAISRN_ITIRAN":
						case "HOUSRN_ITIRAN":
						case "SIYORN_ITIRAN":
						case "YUZRRN_ITIRAN":
						case "ASENRN_ITIRAN":
						case "HKYJRN_ITIRAN":
						case "HKSIRN_ITIRAN":
						case "HITORN_ITIRAN":
						case "DKIHON_ITIRAN":
							result = true;
							break;
					}
					break;
				case "印刷プレビュー":
					result = true;
					switch (formName_)
					{
						case "TNONYU_TYOSYO":
							// Preview for TNONYU is allowed only when its child form has at least
							// one detail row.
							result = ((base.SearchChildForm("TNONYU_TYOSYO") as Table_TNONYU).GetMeisaiDataRowsLength() > 0);
							break;
						case "KZKIHO_KIHON":
							result = false;
							break;
						case "DKIHON_DENSHI":
							result = false;
							break;

					}
					break;

			}
			return result;
		}

		/// <summary>
		/// The menu enable state is recomputed before the tree is synced, each time a different
		/// child becomes active.
		/// </summary>
		private void FormMain_MdiChildActivate(object sender, EventArgs e)
		{
			MenuEnableSet();
			TreeActive();
		}

		protected override bool UltraSettingReset()
		{
			// The base reset result decides whether the menus are refreshed at the end. The file
			// and toolbar steps below run either way.
			bool result = base.UltraSettingReset();
			using (FormBackupLog formBackupLog = new FormBackupLog())
			{
				formBackupLog.SettingFileReset();
			}

			// Overwriting with an empty string truncates the import settings file in the current
			// directory, creating it if absent.
			System.IO.StreamWriter writer = new System.IO.StreamWriter(@"NenchoDataImport.setting", false, System.Text.Encoding.UTF8);
			try
			{
				writer.Write("");
			}
			finally
			{
				if (writer != null) writer.Dispose();
			}
			UtilityToolbar.MakeNewToolButton(base.Toolbars, "控除申告書データの取込", "控除申告書データの取込(&K)", "控除申告書データの取込をします", "ファイル", "テキストファイルの読込・出力", false);
			if (result)
			{
				MenuEnableSet();
			}
			return result;
		}

		/// <summary>
		/// Only field KSYAIN_D_1_C12 is checked. Every other field gets an empty list, so none of
		/// its items are protected.
		/// </summary>
		private List<string> NotDeleteListItems(string fieldName_)
		{
			List<string> result = new List<string>();
			if (fieldName_ == "KSYAIN_D_1_C12")
			{
				result = GetNotDeleteListItems(_dataManager, fieldName_);
			}
			return result;
		}

		private List<string> GetNotDeleteListItems(DataManager D_, string fieldNo_)
		{
			List<string> result = new List<string>();
			try
			{
				// data holds the field's list items, with each item's value in column 0. The loop
				// treats data.Length / 2 as the row count and skips row 0. For example, a 4×2
				// array has Length 8, so rows 1 to 3 are checked.
				string[,] data = D_[fieldNo_].L[Utility.GetDummyDataRow()];
				if (data == null) return result;
				string columnName = Utility.GetColumnName(fieldNo_);
				string tableName = Utility.GetTableName(fieldNo_);

				for (int index = 1; index < data.Length / 2; index++)
				{
					// Single quotes are doubled so the value is a valid DataTable.Select literal.
					// A value counts as in use when any row of the table holds it. On an
					// exception, the items found so far are returned.
					if (D_.T.Tables[tableName].Select(columnName + " = '" + data[index, 0].Replace("'", "''") + "'").Length > 0)
					{
						result.Add(data[index, 0]);
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Builds "ID_KUBUN" keys for visible rows, for example ID KKIHON with KUBUN KIHON gives
		/// "KKIHON_KIHON". Keys already visible in the old table are removed, so only newly visible
		/// forms trigger their conditional defaults. A null old table makes every visible form
		/// count as new.
		/// </summary>
		private void DefaultValueSetProc(DataTable newTable_, DataTable oldTable_)
		{
			//年分更新時に自動でチェックを付けさせたいフォームのデフォルト値の変更
			DataRow[] foundRow = newTable_.Select("VISIBLE = true");
				
			List<string> newTableRow = new List<string>();
			List<string> oldTableRow;
			bool modified;

			foreach (DataRow row in foundRow)
			{
				newTableRow.Add(row["ID"]?.ToString() + "_" + row["KUBUN"]?.ToString());
			}

			oldTableRow = new List<string>();
			if (oldTable_ != null)
			{
				foundRow = oldTable_.Select("VISIBLE = true");
				foreach (DataRow row in foundRow)
				{
					oldTableRow.Add(row["ID"]?.ToString() + "_" + row["KUBUN"]?.ToString());
				}
			}
			foreach (string str in oldTableRow)
			{
				if (newTableRow.IndexOf(str) >= 0)
				{
					// Remove drops only the first occurrence, so a key duplicated in the new table
					// still survives once.
					newTableRow.Remove(str);
				}
			}
			if (newTableRow.IndexOf("KKIHON_KIHON") >= 0)
			{
				_dataManager["KKIHON_T_1_1_3"].SS = "給与(12月)で調整";
				_dataManager["KKIHON_T_1_1_4"].SS = "0";
				_dataManager["KKIHON_T_1_1_5"].SS = "1";
				_dataManager["KKIHON_T_1_1_6"].SS = "1";
				_dataManager["KKIHON_T_1_1_8"].SS = "1";
				_dataManager["KKIHON_T_1_1_18"].SS = "1";
				_dataManager["KKIHON_T_1_1_19"].SS = "0";
				_dataManager["KKIHON_T_1_1_20"].SS = "1";
				_dataManager["KKIHON_T_1_1_21"].SS = "1";
				_dataManager["KKIHON_T_2_1_1"].SS = "1";
				_dataManager["X_NENBUN"].SS = "7";
				_dataManager["X_NENBUNera"].SS = "5";
			}
			SetMenuList("NOFU", "納付書");



			// These defaults apply on every call, whichever forms are new.
			_dataManager["X_ZEIRISHIKBN"].SS = "0";
			FormZeirishiMaster.DefaultZeirishiSet(_dataManager);

			_dataManager["KZDAIR_T_5_9_1"].SS = "1";
			SetMenuList("KIHON", "基本情報");

			//地方税法の扶養親族等の数の異動の取扱い
			_dataManager["X_TihozeiCheck"].SS = "0";

			// The Modified flag is saved and restored so that creating the initial TAISYK1 row and
			// its defaults leaves the flag as it was.
			modified = _dataManager.Modified;
			_dataManager.CreateInitDBRows("TAISYK1", 1);
			Table_TAISYK_0.DefaultValueSetProc(_dataManager);
			_dataManager.Modified = modified;
			//法定調書
			if (newTableRow.IndexOf("GHOTEI_GOKEI") >= 0)
			{
				_dataManager["GHOTEI_T_1_1_16"].SS = "1";
			}
			if (newTableRow.IndexOf("GHKYJU_HIKYO") >= 0)
			{
				_dataManager["GHKYJU_T_1_1_10"].SS = "1";
			}
			if (newTableRow.IndexOf("GHFUDO_HIKYO") >= 0)
			{
				_dataManager["GHFUDO_T_1_1_6"].SS = "1";
			}
			if (newTableRow.IndexOf("GHAITO_HAITO") >= 0)
			{
				_dataManager["GHAITO_T_1_1_19"].SS = "1";
			}
			//納付書
			_dataManager[HoteiUtility.PRINT12].SS = "0";
			_dataManager[HoteiUtility.PRINT13].SS = "0";
			_dataManager[HoteiUtility.PRINT14].SS = "0";
			_dataManager[HoteiUtility.PRINT15].SS = "0";
			_dataManager[HoteiUtility.PRINT16].SS = "0";
			_dataManager[HoteiUtility.PRINT17].SS = "0";
			_dataManager[HoteiUtility.PRINT18].SS = "0";
			_dataManager[HoteiUtility.PRINT21].SS = "0";
			_dataManager[HoteiUtility.PRINT22].SS = "0";
			_dataManager[HoteiUtility.PRINT35].SS = "1";
			_dataManager[HoteiUtility.PRINT36].SS = "1";
		}


		protected override void OldListMove()
		{
		}

		protected override void JohoBarChange(object sender_, EventArgs eventArgs_)
		{
			base.JohoBarChange(sender_, eventArgs_);
			SetHojinJohoBarCaption("申告の種類", LambdaMainProperty.SinkokuKubunCaption, _dataManager[HoteiUtility.SOSINKUBUN].I == 0 ? "新規分" : "訂正分");
		}

		/// <summary>
		/// Column 0 of each TOP_MENU_DATA row is passed as the menu key and column 1 as the
		/// caption. flag_ is used only by the enable-set and popup cases.
		/// </summary>
		public void TopMenuInit(TopMenuInitType type_, bool flag_)
		{
			int topMenuDataCount = TOP_MENU_DATA.GetLength(0);

			switch (type_)
			{
				case TopMenuInitType.MenuEnableSetSub:
					for (int i = 0; i < topMenuDataCount; i++)
					{
						MenuEnableSetSub(TOP_MENU_DATA[i, 1], flag_);
					}
					break;
				case TopMenuInitType.MenuClear:
					for (int i = 0; i < topMenuDataCount; i++)
					{
						MenuClear(
							TOP_MENU_DATA[i, 0],
							TOP_MENU_DATA[i, 1]
							);
					}
					break;
				case TopMenuInitType.SetMenuList:
					for (int i = 0; i < topMenuDataCount; i++)
					{
						SetMenuList(
							TOP_MENU_DATA[i, 0],
							TOP_MENU_DATA[i, 1]
							);
					}
					break;
				case TopMenuInitType.AddToolPopup:
					// The popup case uses exactly the first ten rows, placing them at positions 2
					// to 11 with captions prefixed (&1) to (&10). The table therefore needs at
					// least ten rows.
					AddToolPopup(2, TOP_MENU_DATA[0, 1], "(&1)" + TOP_MENU_DATA[0, 1], flag_);
					AddToolPopup(3, TOP_MENU_DATA[1, 1], "(&2)" + TOP_MENU_DATA[1, 1], flag_);
					AddToolPopup(4, TOP_MENU_DATA[2, 1], "(&3)" + TOP_MENU_DATA[2, 1], flag_);
					AddToolPopup(5, TOP_MENU_DATA[3, 1], "(&4)" + TOP_MENU_DATA[3, 1], flag_);
					AddToolPopup(6, TOP_MENU_DATA[4, 1], "(&5)" + TOP_MENU_DATA[4, 1], flag_);
					AddToolPopup(7, TOP_MENU_DATA[5, 1], "(&6)" + TOP_MENU_DATA[5, 1], flag_);
					AddToolPopup(8, TOP_MENU_DATA[6, 1], "(&7)" + TOP_MENU_DATA[6, 1], flag_);
					AddToolPopup(9, TOP_MENU_DATA[7, 1], "(&8)" + TOP_MENU_DATA[7, 1], flag_);
					AddToolPopup(10, TOP_MENU_DATA[8, 1], "(&9)" + TOP_MENU_DATA[8, 1], flag_);
					AddToolPopup(11, TOP_MENU_DATA[9, 1], "(&10)" + TOP_MENU_DATA[9, 1], flag_);
					break;
			}
		}

		private bool IsSimeiItiranSettei(string name_)
		{
			// True only for the nine listed form names, and false for anything else, including
			// null.
			switch (name_)
			{
				case "KOBETU_NENTYO":
				case "TAISYK_TYOSYO":
				case "HOUSYU_TYOSYO":
				case "SIYORY_TYOSYO":
				case "YZRIUK_TYOSYO":
				case "ASSENN_TYOSYO":
				case "HIKYJU_HIKYO":
				case "HIFUDO_HIKYO":
				case "HAITOU_HAITO":
					return true;
			}

			return false;
		}

		protected override void ChangeRowEditState(RowEditState rowEditState_)
		{
			base.ChangeRowEditState(rowEditState_);
			try
			{
				// The tooltip is left unchanged when no child is active. Any exception, such as a
				// missing 行のコピー tool, is ignored.
				if (ActiveMdiChild != null)
				{
					// In KOBETU_NENTYO the row-copy tool copies the row above into the current
					// row, so its tooltip differs from the one used for other forms.
					if (ActiveMdiChild.Name == "KOBETU_NENTYO")
					{
						Toolbars.Tools["行のコピー"].SharedProps.ToolTipText = "現在のカーソル位置の行に１つ上の行をコピーします";
					}
					else
					{
						Toolbars.Tools["行のコピー"].SharedProps.ToolTipText = "現在のカーソル位置の行をコピーします";
					}
				}
			}
			catch
			{
				// IGNORE
			}
		}
	}
}
