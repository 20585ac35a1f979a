/*
 * Fills monthly figures for two forms. CalculateTSYKEI counts and totals TAISYK1 rows for each
 * month of the X_NENBUN year and writes them into fixed column blocks of each TSYKEI1 row.
 * CalculateTNONYU copies those blocks into the twelve monthly column groups of the matching
 * TNONYU1 row, together with KSITYO1 values and X_ items of D. A KSITYO1 row is matched to TSYKEI1
 * and TNONYU1 rows whose C2 equals its C1, so TNONYU1 reflects whatever TSYKEI1 held when
 * CalculateTNONYU ran.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using SchemaCheck;
using Table = SchemaCheck.Schemas.Table;
using Relation = SchemaCheck.Schemas.Relation;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 対象事案明細
	/// </summary>
	internal class CalculateTNONYU : ICalculate
	{
		#region ICalculate メンバ

		public string FormName => "TNONYU";

		public void Calculate(DataManager D, System.EventArgs eventArgs_)
		{
			try
			{
				// KSITYO1 rows are processed in VIEWIDX order. A row without both a TSYKEI1 and a
				// TNONYU1 partner is skipped, and when several rows match only the first of each
				// is used.
				foreach (DB.KSITYO1Row i1Row in D.T.Tables["KSITYO1"].Select("", "VIEWIDX"))
				{
					DataRow[] tki = D.T.Tables["TSYKEI1"].Select(string.Format("C2 = {0}", i1Row.C1));
					DataRow[] kei = D.T.Tables["TNONYU1"].Select(string.Format("C2 = {0}", i1Row.C1));
					if (tki.Length > 0 && kei.Length > 0)
					{
						DB.TSYKEI1Row kiR = (DB.TSYKEI1Row)tki[0];
						DB.TNONYU1Row keiR = (DB.TNONYU1Row)kei[0];
						// BeginEdit defers the row's change events until all twelve months have
						// been written at EndEdit.
						keiR.BeginEdit();
						for (int mm = 1; mm <= 12; mm++)
						{
							// These D items are rewritten with the same values for each matched
							// KSITYO1 row. If no row matches, they keep their previous values.
							D[string.Format("TNONYU_T_1_{0}_2", mm)].I = D["X_NENBUN"].I;
							D[string.Format("TNONYU_T_1_{0}_3", mm)].I = mm;
							D[string.Format("TNONYU_T_1_{0}_4", mm)].S = D["X_TYOSYUGIMUSYAADR"].S;
							D[string.Format("TNONYU_T_1_{0}_5", mm)].S = D["X_TYOSYUGIMUSYANM"].S;
							D[string.Format("TNONYU_T_1_{0}_6", mm)].S = D["X_TYOSYUGIMUSYAtel1"].S;
							D[string.Format("TNONYU_T_1_{0}_7", mm)].S = D["X_TYOSYUGIMUSYAtel2"].S;
							D[string.Format("TNONYU_T_1_{0}_8", mm)].S = D["X_TYOSYUGIMUSYAtel3"].S;

							// Month mm maps to the prefix nn = mm + 10, so month 1 writes C1101 to
							// C1117 and month 12 writes C2201 to C2217.
							int nn = mm + 10;
							keiR[string.Format("C{0}01", nn)] = i1Row.C11;
							keiR[string.Format("C{0}02", nn)] = i1Row.C17;
							keiR[string.Format("C{0}03", nn)] = i1Row.C18;
							// Each guarded copy runs only when Utility.DataFieldInputCheck accepts
							// the A_ byte of the target column. For mm = 3, C1312 to C1315 receive
							// TSYKEI1 columns C33, C53, C73 and C93.
							if (Utility.DataFieldInputCheck((byte)keiR[string.Format("A_C{0}12", nn)]))
							{
								keiR[string.Format("C{0}12", nn)] = kiR[string.Format("C{0}", 30 + mm)];
							}
							if (Utility.DataFieldInputCheck((byte)keiR[string.Format("A_C{0}13", nn)]))
							{
								keiR[string.Format("C{0}13", nn)] = kiR[string.Format("C{0}", 50 + mm)];
							}
							if (Utility.DataFieldInputCheck((byte)keiR[string.Format("A_C{0}14", nn)]))
							{
								keiR[string.Format("C{0}14", nn)] = kiR[string.Format("C{0}", 70 + mm)];
							}
							if (Utility.DataFieldInputCheck((byte)keiR[string.Format("A_C{0}15", nn)]))
							{
								keiR[string.Format("C{0}15", nn)] = kiR[string.Format("C{0}", 90 + mm)];
							}
							if (Utility.DataFieldInputCheck((byte)keiR[string.Format("A_C{0}16", nn)]))
							{
								keiR[string.Format("C{0}16", nn)] = i1Row.C74;
							}

							// This column is copied without a check. For mm = 3, C1317 receives
							// TSYKEI1 column C13, the monthly count that CalculateTSYKEI writes.
							keiR[string.Format("C{0}17", nn)] = kiR[string.Format("C{0}", nn)];

							// The flag is 0 when the year item is 0 and 5 otherwise. Because _2
							// was just set from X_NENBUN, all twelve months get the same flag.
							D[string.Format("TNONYU_T_1_{0}_1", mm)].I = (D[string.Format("TNONYU_T_1_{0}_2", mm)].I == 0) ? 0 : 5;

							// C{nn}05 and C{nn}09 are not written here, so these flags follow
							// whatever those columns already hold.
							keiR[string.Format("C{0}04", nn)] = ((int)keiR[string.Format("C{0}05", nn)] == 0) ? 0 : 5;
							keiR[string.Format("C{0}08", nn)] = ((int)keiR[string.Format("C{0}09", nn)] == 0) ? 0 : 5;

						}
						keiR.EndEdit();
					}

				}
			}
			catch
			{
				throw;
			}
		}

		#endregion
	}

	/// <summary>
	/// 月次状況
	/// </summary>
	internal class CalculateTSYKEI : ICalculate
	{
		#region ICalculate メンバ

		public string FormName => "TSYKEI";

		public void Calculate(DataManager D, System.EventArgs eventArgs_)
		{
			try
			{
				foreach (DB.TSYKEI1Row r in D.T.Tables["TSYKEI1"].Select("", "VIEWIDX"))
				{
					// n runs from 0 to 11 for months 1 to 12. n = 0 writes C11, C31, C51, C71 and
					// C91, and n = 11 writes C22, C42, C62, C82 and C102.
					for (int n = 0; n < 12; n++)
					{
						// A TAISYK1 row is counted only if it has the same C2, a non-empty C301,
						// C310 equal to X_NENBUN, C12 equal to the month, and a non-zero C31, C41
						// or C51.
						r[string.Format("C{0}", 11 + n)] = HoteiUtility.ToInt(D.T.Tables["TAISYK1"].Compute("COUNT(VIEWIDX)", string.Format("C2 = {0} AND C301 <> '' AND C310 = {1} AND C12 = {2} AND (C31 <> 0 OR C41 <> 0 OR C51 <> 0)", r.C2, D["X_NENBUN"].I, (n + 1))));

						string str1 = string.Format("C2 = {0} AND C301 <> '' AND C310 = {1} AND C12 = {2} AND (C31 <> 0 OR C41 <> 0 OR C51 <> 0)", r.C2, D["X_NENBUN"].I, (n + 1));
						r[string.Format("C{0}", 31 + n)] = HoteiUtility.ToInt(D.T.Tables["TAISYK1"].Compute("COUNT(VIEWIDX)", str1));
						// Each SUM runs over the same filtered rows as the count. The column
						// groups C31/C41/C51, C33/C43/C53 and C34/C44/C54 are each added into one
						// monthly total.
						r[string.Format("C{0}", 51 + n)] = HoteiUtility.ToDecimal(D.T.Tables["TAISYK1"].Compute("SUM(C31) + SUM(C41) + SUM(C51)", str1));
						r[string.Format("C{0}", 71 + n)] = HoteiUtility.ToDecimal(D.T.Tables["TAISYK1"].Compute("SUM(C33) + SUM(C43) + SUM(C53)", str1));
						r[string.Format("C{0}", 91 + n)] = HoteiUtility.ToDecimal(D.T.Tables["TAISYK1"].Compute("SUM(C34) + SUM(C44) + SUM(C54)", str1));
					}
				}
			}
			catch
			{
				throw;
			}
		}

		#endregion
	}

}
