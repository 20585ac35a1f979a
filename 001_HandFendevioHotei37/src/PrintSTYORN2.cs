/*
 * Prints the KSITYO1 table in one of four layouts chosen from X_NENBUN and KKIHON_T_1_1_8, at 15
 * or 10 rows per page. The two layouts used when X_NENBUN is above 7 also load the TSYKEI1 rows as
 * a second array for a total field. The field callback numbers rows, builds a receipt-method label
 * from two row columns and sums twelve TSYKEI1 columns. A zero-check callback tells the base code
 * which KSITYO1 fields count as zero when C48 is nonzero.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 毎月更正分の決定について の帳票
	/// </summary>
	internal class PrintSTYORN2 : PrintClass
	{
		public PrintSTYORN2(string id_, DataManager dm_) : base(id_, dm_)
		{
			drawClasses.Add(new DrawSTYORN2(GetDrawID(), "HoteiPrn37.dll", dm_));
		}

		/// <summary>
		/// X_NENBUN of 7 or less picks STYORN_2 or STYORN_3, and above 7 picks STYORN_4 or
		/// STYORN_5. Within each pair, a KKIHON_T_1_1_8 of 0 picks the odd-numbered ID.
		/// </summary>
		private string GetDrawID()
		{
			if (this.DataManager["X_NENBUN"].I <= 7)
			{
				if (this.DataManager["KKIHON_T_1_1_8"].I == 0)
				{
					return "STYORN_3";
				}
				return "STYORN_2";
			}
			else
			{
				if (this.DataManager["KKIHON_T_1_1_8"].I == 0)
				{
					return "STYORN_5";
				}
				return "STYORN_4";
			}
		}

		private class DrawSTYORN2 : DrawClass
		{
			private int RowsCount;
			private int meisaiCount;

			public DrawSTYORN2(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				// STYORN_2 and STYORN_4 fit 15 rows per page, and the other IDs fit 10. For
				// example, 23 rows at 10 per page give (23 + 9) / 10 = 3 pages.
				this.meisaiCount = (id_ == "STYORN_2" || id_ == "STYORN_4") ? 15 : 10;
				DataTable dataTable = dm_.T.Tables["KSITYO1"];
                RowsCount = dataTable.Rows.Count;
                // DataRows[1] exists only for STYORN_4 and STYORN_5, and the TSYKEI_D_2_C11 case
                // reads it, so that field must appear only in those layouts.
                if (id_ == "STYORN_4" || id_ == "STYORN_5")
                {
                    base.DataRows = new DataRow[2][];
                    base.DataRows[0] = dataTable.Select(string.Empty, "VIEWIDX");
                    base.DataRows[1] = dm_.T.Tables["TSYKEI1"].Select(string.Empty, "VIEWIDX");
                }
                else
                {
                    base.DataRows = new DataRow[1][];
                    base.DataRows[0] = dataTable.Select(string.Empty, "VIEWIDX");
                }
				if (null != dm_ && RowsCount > 0)
				{
					base.MaxPageNo = (RowsCount + (meisaiCount - 1)) / meisaiCount;
				}
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}

			private bool IsFinalPageKei(int recno_)
			{
				return false;
			}

			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				if (outrec_.Jyoken.個別判定要素 == "固定")
				{
					// Fixed text is blanked once recno_ reaches the KSITYO1 row count.
					if (this.RowsCount <= recno_)
					{
						outrec_.Text[0] = "";
					}
				}
				switch (outrec_.FieldName.ToString())
				{
					case "X_NENBUN":
						if (outrec_.Text[0] == "1")
						{
							outrec_.Text[0] = "元";
						}
						break;
					case "PRINT_No":
						if (recno_ < this.RowsCount)
						{
							outrec_.Text[0] = (recno_ + 1).ToString();
						}
						else
						{
							outrec_.IsPrint = false;
						}
						break;
					case "PRINT_PageNo":
						outrec_.Text[0] = base.CurPageNo.ToString();
						break;
					case "PRINT_UKETORI":
						if (recno_ < RowsCount)
						{
							Hand.Fendevio.Hotei37.DB.KSITYO1Row r1 = (Hand.Fendevio.Hotei37.DB.KSITYO1Row)base.DataRows[0][recno_];
							// C63 gives the first half of the label and C73 appends after a
							// full-width slash, e.g. 0 and 1 give 書面／電子データ. A value other than 0
							// or 1 leaves that half unchanged.
							switch (r1.C63)
							{
								case 0:
									outrec_.Text[0] = "書面";
									break;
								case 1:
									outrec_.Text[0] = "電子データ";
									break;
							}
							switch (r1.C73)
							{
								case 0:
									outrec_.Text[0] += ("／" + "書面");
									break;
								case 1:
									outrec_.Text[0] += ("／" + "電子データ");
									break;
							}
						}
						else
						{
							outrec_.IsPrint = false;
						}
						break;
					case "TSYKEI_D_2_C11":
						if (base.DataRows[1].Length > recno_)
						{
							Hand.Fendevio.Hotei37.DB.TSYKEI1Row dr = (Hand.Fendevio.Hotei37.DB.TSYKEI1Row)base.DataRows[1][recno_];
							// The twelve columns C11 through C22 are summed. A nonzero total
							// prints with thousand separators, such as 12,345, and a zero total
							// prints blank.
							int t = dr.C11 + dr.C12 + dr.C13 + dr.C14 + dr.C15 + dr.C16 + dr.C17 + dr.C18 + dr.C19 + dr.C20 + dr.C21 + dr.C22;
							if (t != 0)
							{
								outrec_.Text[0] = t.ToString("N0");
							}
							else
							{
								outrec_.Text[0] = "";
							}
						}
						break;
				}
			}

			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				string strFn = fieldname_.ToString();
				// Returns true for the three listed fields only when the row's C48 is nonzero. C48
				// is unboxed directly to int, so the column must hold an int.
				if ((strFn == "KSITYO_D_1_C58" || strFn == "KSITYO_D_1_C49" || strFn == "KSITYO_D_1_C59")
					&& ((int)base.DataRows[0][recno_]["C48"] != 0))
				{
					return true;
				}
				return false;
			}
		}
	}
}
