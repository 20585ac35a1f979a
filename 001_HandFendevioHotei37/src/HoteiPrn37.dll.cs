/*
 * Lays out GOTRAN1 rows for printing. PrintGOTRAN1 creates one DrawGOTRAN1 for each selected
 * entry. Setting ViewIndex loads the KJUKYU1 and GOTRAN1 rows whose C1 matches, drops trailing
 * empty GOTRAN1 rows, and sets the page count at 27 rows per page. While drawing, the base class
 * calls the Zero and JyokenPrint handlers registered in the constructor, and these decide per
 * field and record number what text is printed. ViewIndex must be set before drawing, because both
 * handlers read DataRows[1].
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;
namespace Hand.Fendevio.Hotei37
{
	internal class PrintGOTRAN1 : PrintClass
	{
		private class DrawGOTRAN1 : DrawClass
		{
			/// <summary>
			/// Rows per page. The page count uses ceiling division, so 28 rows gives (28 + 26) / 27
			/// = 2 pages.
			/// </summary>
			private static readonly int _row1 = 27;
			public int ViewIndex
			{
				set
				{
					// The setter only loads data, which lets the callers below set it from an
					// object initializer.
					SetViewIndex(value);
				}
			}
			public DrawGOTRAN1(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				// Delegate.Combine appends these handlers, so any handler the base class already
				// registered still runs.
				onJyokenZero = (JyokenZero)System.Delegate.Combine(onJyokenZero, new JyokenZero(Zero));
				onJudgeJyoken = (judgeJyoken)System.Delegate.Combine(onJudgeJyoken, new judgeJyoken(JyokenPrint));
			}
			public void SetViewIndex(int value_)
			{
				// Works on a copy so that removing rows below leaves the DataManager table
				// unchanged.
				DataTable table = DataManager.T.Tables["GOTRAN1"].Copy();
				DataRow[] array = table.Select("C1 = " + value_.ToString(), "VIEWIDX");
				// Walks from the highest VIEWIDX downward and removes rows while they test empty.
				// It stops at the first non-empty row, so empty rows between filled ones are kept.
				for (int i = array.Length - 1; i >= 0; i--)
				{
					if (!Table_GOTRAN_0.IsGOTRANEmptyRow(array[i], DataManager, false))
					{
						break;
					}
					table.Rows.Remove(array[i]);
				}
				// Counts only after trimming. If no rows remain, MaxPageNo is not assigned here.
				int num = PrintUtility.RecordCount(table, "C1 = " + value_.ToString());
				if (DataManager != null && num > 0)
				{
					base.MaxPageNo = (num + (_row1 - 1)) / _row1;
				}
				// Slot 0 holds the KJUKYU1 rows and slot 1 the trimmed GOTRAN1 rows. The handlers
				// index slot 1 by recno_.
				base.DataRows = new DataRow[2][];
				base.DataRows[0] = DataManager.T.Tables["KJUKYU1"].Select("C1 = " + value_.ToString(), "VIEWIDX");
				base.DataRows[1] = table.Select("C1 = " + value_.ToString(), "VIEWIDX");
			}
			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				DB.GOTRAN1Row gOTRAN1Row = null;
				if (recno_ < base.DataRows[1].Length)
				{
					gOTRAN1Row = (DB.GOTRAN1Row)base.DataRows[1][recno_];
				}
				string text = fieldname_.ToString();
				// The two amount fields count as zero-suppressed only when C309 is non-zero. Past
				// the last row gOTRAN1Row is null, and the fields then do not count as
				// zero-suppressed.
				return ((text == "GOTRAN_D_2_C310" || text == "GOTRAN_D_2_C312") && gOTRAN1Row != null && gOTRAN1Row.C309 != 0m);
			}
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				decimal num = 0m;
				decimal num2 = 0m;
				decimal num3 = 0m;
				string text = outrec_.FieldName.ToString();
				if (!(text == "X_NENBUN"))
				{
					// Replaces the page-number field with the page currently being drawn.
					if (text == "PRINT_PageNo")
					{
						string[] text2 = outrec_.Text;
						text2[0] = CurPageNo.ToString();
						return;
					}
					// The three T_1_1 fields are totals; every other field is handled per detail
					// row.
					if (!(text == "GOTRAN_T_1_1_4") && !(text == "GOTRAN_T_1_1_5") && !(text == "GOTRAN_T_1_1_6"))
					{
						DB.GOTRAN1Row gOTRAN1Row;
						if (recno_ < base.DataRows[1].Length)
						{
							gOTRAN1Row = (DB.GOTRAN1Row)base.DataRows[1][recno_];
						}
						else
						{
							gOTRAN1Row = null;
						}
						DB.GOTRAN1Row gOTRAN1Row2 = gOTRAN1Row;
						// A record number past the last trimmed row prints nothing for detail
						// fields.
						if (gOTRAN1Row2 == null)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							// Only the two listed C311 values get a parenthesised label; any other
							// value prints blank.
							if (outrec_.FieldName.ToString() == "GOTRAN_D_1_C311")
							{
								if (gOTRAN1Row2.C311 == "当年未払")
								{
									outrec_.Text[0] = "(当年未払)";
									return;
								}
								if (gOTRAN1Row2.C311 == "前年未払")
								{
									outrec_.Text[0] = "(前年未払)";
									return;
								}
								outrec_.Text[0] = "";
								return;
							}
							// Fields marked with this judge element print only when the row has at
							// least one of the listed values set.
							if (outrec_.Jyoken.個別判定要素 == "支払月日中点")
							{
								outrec_.IsPrint = (gOTRAN1Row2.C301 != 0 || gOTRAN1Row2.C302 != 0 || gOTRAN1Row2.C305 != "" || gOTRAN1Row2.C307 != "" || gOTRAN1Row2.C309 != 0m || gOTRAN1Row2.C310 != 0m || gOTRAN1Row2.C311 != "" || gOTRAN1Row2.C308 != "" || gOTRAN1Row2.C304 != "");
							}
						}
					}
					else
					{
						// Sums every trimmed row regardless of recno_, so each total covers the
						// whole view index and not only the current page.
						DataRow[] dataRows = base.DataRows[1];
						int j = 0;
						while (j < dataRows.Length)
						{
							DB.GOTRAN1Row gOTRAN1Row3 = (DB.GOTRAN1Row)dataRows[j];
							num += gOTRAN1Row3.C309;
							num2 += gOTRAN1Row3.C310;
							num3 += gOTRAN1Row3.C312;
							j++;
						}
						if (outrec_.FieldName.ToString() == "GOTRAN_T_1_1_4")
						{
							// Prints the absolute value and signals a negative total through
							// IsMinus instead.
							outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, System.Math.Abs(num));
							outrec_.IsMinus = (num < 0m);
							outrec_.IsPrint = !(num == 0m);
						}
						else
						{
							if (outrec_.FieldName.ToString() == "GOTRAN_T_1_1_5")
							{
								outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, System.Math.Abs(num2));
								outrec_.IsMinus = (num2 < 0m);
								// A zero C310 total still prints when the C309 total is non-zero.
								// For example, sums of 500 and 0 print the formatted zero.
								// Otherwise IsPrint keeps its incoming value.
								if (num2 == 0m)
								{
									outrec_.IsPrint = !(num == 0m);
								}
							}
							else
							{
								outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, System.Math.Abs(num3));
								outrec_.IsMinus = (num3 < 0m);
								if (num3 == 0m)
								{
									outrec_.IsPrint = !(num == 0m);
								}
							}
						}
					}
				}
				else
				{
					// A year value of "1" is shown as "元".
					if (outrec_.Text[0] == "1")
					{
						outrec_.Text[0] = "元";
					}
				}
			}
		}
		public PrintGOTRAN1(string id_, DataManager dm_) : base(id_, dm_)
		{
		}
		public override void SetSelectedItems(int item_)
		{
			PrintGOTRAN1.DrawGOTRAN1 item = new PrintGOTRAN1.DrawGOTRAN1(ID, "HoteiPrn37.dll", DataManager)
			{
				ViewIndex = item_
			};
			drawClasses.Add(item);
		}
		public override void SetSelectedItems(bool[] items_)
		{
			// items_ runs in parallel with KJUKYU1 rows in VIEWIDX order, and each selected row's
			// C1 becomes the view index.
			DataRow[] array = DataManager.T.Tables["KJUKYU1"].Select(string.Empty, "VIEWIDX");
			if (items_.Length != 0)
			{
				for (int i = 0; i < items_.Length; i++)
				{
					if (items_[i])
					{
						PrintGOTRAN1.DrawGOTRAN1 item = new PrintGOTRAN1.DrawGOTRAN1(ID, "HoteiPrn37.dll", DataManager)
						{
							ViewIndex = (int)array[i]["C1"]
						};
						drawClasses.Add(item);
					}
				}
				return;
			}
			// With an empty selection, one page set is built for view index 1.
			PrintGOTRAN1.DrawGOTRAN1 item2 = new PrintGOTRAN1.DrawGOTRAN1(ID, "HoteiPrn37.dll", DataManager)
			{
				ViewIndex = 1
			};
			drawClasses.Add(item2);
		}
	}
}
