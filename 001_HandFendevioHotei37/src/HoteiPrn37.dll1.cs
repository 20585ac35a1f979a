/*
 * Prints ASSENN1 records, with up to four record slots per DrawASSENN. The single-index ViewIndex
 * puts the same rows in all four slots. The array overload fills one slot per index, can
 * substitute corrected rows through TeiseiControlClass, and flags slots whose index is -1 through
 * IsPreview2 to IsPreview4. During drawing, JyokenPrint sets text, font size and stretch per
 * field, and Inji colours some fields red. The two my-number overrides decide whether 13-character
 * identifiers are shown, masked with "*" or hidden, and whether a printed field is logged.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;
using System.Collections.Generic;
namespace Hand.Fendevio.Hotei37
{
	internal class PrintASSENN : ShiharaiTyusyuPrintClass
	{
		public class DrawASSENN : ShiharaiTyosyoDrawClass
		{
			public int ViewIndex
			{
				set
				{
					SetViewIndex(value);
				}
			}
			public DrawASSENN(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				onJudgeJyoken = (judgeJyoken)System.Delegate.Combine(onJudgeJyoken, new judgeJyoken(JyokenPrint));
				onInjiColor = (InjiColor)System.Delegate.Combine(onInjiColor, new InjiColor(Inji));
			}
			public DrawASSENN(string id_, string printdll_, DataManager dm_, bool PreviewFlg_) : base(id_, printdll_, dm_, PreviewFlg_)
			{
				onJudgeJyoken = (judgeJyoken)System.Delegate.Combine(onJudgeJyoken, new judgeJyoken(JyokenPrint));
				onInjiColor = (InjiColor)System.Delegate.Combine(onInjiColor, new InjiColor(Inji));
				// For ASSENN_2 the logged document name has "（A6印刷）" replaced with "(PDF出力)".
				if (id_ == "ASSENN_2")
				{
					base.DocumentNameForLog = base.DocumentNameForLog.Replace("（A6印刷）", "(PDF出力)");
				}
			}
			public void SetViewIndex(int value_)
			{
				// Counts the whole table, not just rows matching value_. MaxPageNo becomes 1
				// whenever the table has any rows.
				int num = PrintUtility.RecordCount(DataManager.T.Tables["ASSENN1"], string.Empty);
				if (DataManager != null && num > 0)
				{
					base.MaxPageNo = 1;
				}
				base.DataRows = new DataRow[4][];
				base.DataRows[0] = DataManager.T.Tables["ASSENN1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
				// All four slots share one array, so each copy on the sheet shows the same record.
				base.DataRows[1] = base.DataRows[0];
				base.DataRows[2] = base.DataRows[0];
				base.DataRows[3] = base.DataRows[0];
			}
			/// <summary>
			/// ViewIdx_ and IsTeisei_ are read in parallel, one entry per slot, and DataRows has
			/// only four slots. Slots beyond ViewIdx_.Length stay null.
			/// </summary>
			public void SetViewIndex(int[] ViewIdx_, bool[] IsTeisei_)
			{
				DataRow[] array = null;
				int item_ = 0;
				int num = PrintUtility.RecordCount(DataManager.T.Tables["ASSENN1"], string.Empty);
				if (DataManager != null && num > 0)
				{
					base.MaxPageNo = 1;
				}
				base.DataRows = new DataRow[4][];
				for (int i = 0; i < ViewIdx_.Length; i++)
				{
					item_ = ViewIdx_[i];
					array = DataManager.T.Tables["ASSENN1"].Select("VIEWIDX = " + item_.ToString(), "VIEWIDX");
					if (IsTeisei_[i])
					{
						// A corrected set is built from the first matching row and replaces the
						// selected rows for that slot.
						array = TeiseiControlClass.SET_ASSENN1((DB.ASSENN1Row)array[0], item_);
					}
					base.DataRows[i] = array;
					// Slot 0 has no preview flag. An index of -1 sets the flag for slots 1 to 3.
					switch (i)
					{
					case 1:
						IsPreview2 = (item_ == -1);
						break;
					case 2:
						IsPreview3 = (item_ == -1);
						break;
					case 3:
						IsPreview4 = (item_ == -1);
						break;
					}

				}
			}
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				int num = 0;
				string text = outrec_.FieldName.ToString();
				if (text != null)
				{
					// The C15 fields get 3pt at stretch 1 when LimitInputCheckStr with a limit of
					// 34 returns the text unchanged. Otherwise they get 2.3pt at stretch 1.2.
					if (!(text == "ASSENN_D_1_C15") && !(text == "ASSENN_D_2_C15") && !(text == "ASSENN_D_3_C15") && !(text == "ASSENN_D_4_C15"))
					{
						if (!(text == "X_NENBUN"))
						{
							if (!(text == "X_TYOSYUGIMUSYAADR"))
							{
								if (text == "PRINT_RANGAI")
								{
									outrec_.Text[0] = "";
									// The margin note prints PRINT34 text only when PRINT35 is 0;
									// otherwise it prints blank.
									if (dm_[HoteiUtility.PRINT35].I == 0)
									{
										outrec_.Text[0] = dm_[HoteiUtility.PRINT34].S;
									}
								}
							}
							else
							{
								// A byte size of up to 60 gives 3pt, 61 to 70 gives 2.6pt at
								// stretch 1.1, and longer text keeps its existing font.
								num = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
								if (num <= 60)
								{
									outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
									outrec_.Stretch = 1f;
								}
								else if (num <= 70)
								{
									outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
									outrec_.Stretch = 1.1f;
								}
							}
						}
						else if (dm_["X_NENBUN"].I == 1)
						{
							outrec_.Text[0] = "元";
							outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
							outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.3f, outrec_.Range.Width, outrec_.Range.Height);
						}
					}
					else
					{
						Row row = new Row();
						Cell cell = new Cell();
						cell.MaxInt = 34;
						float num2;
						float stretch;
						if (outrec_.Text[0] == row.LimitInputCheckStr(cell, outrec_.Text[0]))
						{
							num2 = 3f;
							stretch = 1f;
						}
						else
						{
							num2 = 2.3f;
							stretch = 1.2f;
						}
						outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, num2, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
						outrec_.Stretch = stretch;
					}
				}
				// This second switch runs after the name-based one and keys on element 3 of the
				// field name, so it can override the font set above for element 14.
				string text2 = outrec_.FieldName.要素３;
				if (text2 != null)
				{
					if (!(text2 == "17"))
					{
						if (!(text2 == "19"))
						{
							if (text2 == "14")
							{
								num = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
								if (num <= 60)
								{
									outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
									outrec_.Stretch = 1f;
								}
								else if (num <= 70)
								{
									outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
									outrec_.Stretch = 1.1f;
								}
							}
						}
						else
						{
							InjiHantei_Muko(ref outrec_, dm_);
						}
					}
					else if (dm_["KKIHON_T_1_1_7"].I != 0 && outrec_.Text[0] == "1")
					{
						outrec_.Text[0] = "訂正分";
					}
					else
					{
						outrec_.IsPrint = false;
					}
				}
			}
			/// <summary>
			/// The listed fields are drawn in red whenever their text is non-empty.
			/// </summary>
			private void Inji(ref OutRecClass outrec_)
			{
				string a = outrec_.FieldName.ToString();
				if (a == "ASSENN_D_1_C17" || a == "ASSENN_D_3_C17" || a == "ASSENN_D_1_C19" || a == "ASSENN_D_2_C19" || a == "ASSENN_D_3_C19" || a == "ASSENN_D_4_C19")
				{
					if (outrec_.Text[0] != "")
					{
						outrec_.Color = System.Drawing.Color.Red;
					}
				}
			}
			/// <summary>
			/// flag stays true for normal printing; the overrides below apply only when it is
			/// false. ASSENN_2 reads PRINT36 to PRINT39, and other IDs read PRINT15 to PRINT18 and
			/// PRINT21 and PRINT22. When flag is false, a recipient identifier of 13 characters
			/// (half- and full-width spaces removed) or a payer field can still print when its
			/// option is 1. Otherwise the field is hidden when the mask option is 0, or printed
			/// with its digits replaced by "*".
			/// </summary>
			protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
			{
				bool flag = true;
				if (base.ID == "ASSENN_2")
				{
					flag = (base.DataManager[HoteiUtility.PRINT36].I == 0);
					if (!flag)
					{
						if (base.DataManager[HoteiUtility.PRINT38].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
						{
							outrec_.IsPrint = true;
						}
						else if (base.DataManager[HoteiUtility.PRINT39].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
						{
							outrec_.IsPrint = true;
						}
						else if (base.DataManager[HoteiUtility.PRINT37].I == 0)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							outrec_.Text[0] = System.Text.RegularExpressions.Regex.Replace(outrec_.Text[0], "[0-9]", "*");
						}
					}
				}
				else
				{
					// With Hitokumi 0 the limit depends on the set size named in the judge
					// element. For example, a "３枚１組" field keeps flag true only while PRINT15 is
					// below 2.
					if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0)
					{
						if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1)
						{
							flag = (base.DataManager[HoteiUtility.PRINT15].I < 3);
						}
						else if (outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1)
						{
							flag = (base.DataManager[HoteiUtility.PRINT15].I < 2);
						}
						else if (outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
						{
							flag = (base.DataManager[HoteiUtility.PRINT15].I < 1);
						}
						else
						{
							flag = (base.DataManager[HoteiUtility.PRINT15].I < 4);
						}
					}
					else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)
					{
						if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1)
						{
							flag = (base.DataManager[HoteiUtility.PRINT16].I < 1);
						}
						else
						{
							flag = (base.DataManager[HoteiUtility.PRINT16].I < 2);
						}
					}
					else
					{
						flag = (base.DataManager[HoteiUtility.PRINT17].I < 1);
					}
					if (!flag)
					{
						if (base.DataManager[HoteiUtility.PRINT21].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1 && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13)
						{
							outrec_.IsPrint = true;
						}
						else if (base.DataManager[HoteiUtility.PRINT22].I == 1 && outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1)
						{
							outrec_.IsPrint = true;
						}
						else if (base.DataManager[HoteiUtility.PRINT18].I == 0)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							outrec_.Text[0] = System.Text.RegularExpressions.Regex.Replace(outrec_.Text[0], "[0-9]", "*");
						}
					}
				}
			}
			/// <summary>
			/// For ASSENN_2 a field counts as logged only when it is printed, non-blank, and
			/// contains neither "*" nor "＊", which excludes masked text. If the check throws,
			/// IsPrint is used. Other IDs use the base rule.
			/// </summary>
			public override bool onMyNumberPrintLogFlgSet(ref OutRecClass outrec_, int recno_)
			{
				if (base.ID == "ASSENN_2")
				{
					bool result;
					try
					{
						if (outrec_.IsPrint)
						{
							if (!string.IsNullOrEmpty(outrec_.Text[0]?.Trim()))
							{
								if (outrec_.Text[0]?.Trim().IndexOf("*") < 0)
								{
									string text = outrec_.Text[0];
									result = (text != null && text.Trim().IndexOf("＊") < 0);
								}
								else
								{
									result = false;
								}
							}
							else
							{
								result = false;
							}
						}
						else
						{
							result = false;
						}
					}
					catch
					{
						result = outrec_.IsPrint;
					}
					return result;
				}
				return base.onMyNumberPrintLogFlgSet(ref outrec_, recno_);
			}
		}
		public PrintASSENN(string id_, DataManager dm_) : base(id_, dm_)
		{
		}
		public PrintASSENN(string id_, DataManager dm_, bool PreviewFlg_) : base(id_, dm_, PreviewFlg_)
		{
		}
		public override void SetSelectedItems(int item_)
		{
			PrintASSENN.DrawASSENN item = new PrintASSENN.DrawASSENN(ID, "HoteiPrn37.dll", DataManager, base.camelPreviewFlg)
			{
				ViewIndex = item_
			};
			drawClasses.Add(item);
		}
		public override void SetSelectedItems(bool[] items_)
		{
			if (items_.Length != 0)
			{
				// i is passed by ref, so SetDrawClass can move the loop position as it fills a
				// draw object.
				DataTable printData = ShiharaiTyosyoDrawClass.GetPrintData(items_, DataManager.T.Tables["ASSENN1"]);
				for (int i = 0; i < printData.Rows.Count; i++)
				{
					// These draw objects use the constructor without a preview flag, unlike the
					// single-index overload above.
					PrintASSENN.DrawASSENN item = new PrintASSENN.DrawASSENN(ID, "HoteiPrn37.dll", DataManager);
					drawClasses.Add(ShiharaiTyosyoDrawClass.SetDrawClass(item, printData, ref i));
				}
				return;
			}
			PrintASSENN.DrawASSENN item2 = new PrintASSENN.DrawASSENN(ID, "HoteiPrn37.dll", DataManager)
			{
				ViewIndex = 1
			};
			drawClasses.Add(item2);
		}
		public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
		{
			// Delegates to TeiseiControlClass, which fills drawClasses from the three parallel
			// lists, passing false as the last argument.
			TeiseiControlClass.SetSelectedItems(ID, SelectItems_, ViewIdx_, TargetTeisei_, DataManager, drawClasses, false);
		}
	}
}
