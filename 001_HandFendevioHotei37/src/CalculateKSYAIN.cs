/*
 * Updates each KSYAIN1 row in three passes. The first pass sets flags from C23 and from the birth
 * era C33 and year C28, and clears C19, C21, C22 and C24. The second pass refills those four
 * fields from the parent KSITYO1 row, found through the R_KSITYO1 relation. The third pass sets
 * the birthday era and year fields C51 and C52. Clearing in the first pass means a row with no
 * parent ends up with those fields empty.
 */
using Hand.Fendevio.Lambda;
using System;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
	public class CalculateKSYAIN : ICalculate
	{
		#region ICalculate メンバ

		public string FormName
		{
			get { return "KSYAIN"; }
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				DB.KSYAIN1Row[] dr = D.T.Tables["KSYAIN1"].Select("") as DB.KSYAIN1Row[];

				// 「性別」が「男」の場合は「寡婦・寡夫」区分欄に自動チェック
				for (int nLoop = 0; nLoop < dr.Length; nLoop++)
				{
					dr[nLoop].BeginEdit();

					// When C23 is 0, both flags become 1 and C39 and C40 are cleared; any other
					// value sets the flags to 2 and keeps the text.
					if (dr[nLoop].C23 == 0)
					{
						dr[nLoop].A_C39 = 1;
						dr[nLoop].A_C40 = 1;
						dr[nLoop].C39 = "";
						dr[nLoop].C40 = "";
					}
					else
					{
						dr[nLoop].A_C39 = 2;
						dr[nLoop].A_C40 = 2;
					}

					// 【16歳未満】を、年度末日時点で年齢計算
					if (dr[nLoop].C33 != string.Empty && 0 < dr[nLoop].C28)
					{
						if (dr[nLoop].C33 == "平")
						{
							// For era "平" the limit is X_NENBUN + 30; for example, with X_NENBUN
							// 5, C28 = 30 is at most 35, so A_C41 = 2. Any other era compares C28
							// with X_NENBUN directly.
							if (dr[nLoop].C28 <= (D["X_NENBUN"].I + 30))
							{
								dr[nLoop].A_C41 = 2;
							}
							else
							{
								dr[nLoop].A_C41 = 1;
								dr[nLoop].C41 = 0;
							}
						}
						else
						{
							if (dr[nLoop].C28 <= D["X_NENBUN"].I)
							{
								dr[nLoop].A_C41 = 2;
							}
							else
							{
								dr[nLoop].A_C41 = 1;
								dr[nLoop].C41 = 0;
							}
						}
					}
					else
					{
						// An empty era or a year of 0 or less is treated like a year past the
						// limit: A_C41 = 1 and C41 = 0.
						dr[nLoop].A_C41 = 1;
						dr[nLoop].C41 = 0;
					}

					dr[nLoop].C19 = "";
					dr[nLoop].C21 = "";
					dr[nLoop].C22 = "";
					dr[nLoop].C24 = "";
					dr[nLoop].EndEdit();
				}

				// 親からデータをセット
				DataTable dtKSITYO1 = D.T.Tables["KSITYO1"];
				{
					int len = dtKSITYO1.Rows.Count;
					for (int i = 0; i < len; i++)
					{
						var row = dtKSITYO1.Rows[i] as DB.KSITYO1Row;
						dr = row.GetChildRows("R_KSITYO1") as DB.KSYAIN1Row[];

						for (int nLoop = 0; nLoop < dr.Length; nLoop++)
						{
							dr[nLoop].BeginEdit();
							dr[nLoop].C19 = row.C11;
							dr[nLoop].C21 = row.C17;
							dr[nLoop].C22 = row.C18;
							dr[nLoop].C24 = row.C20;
							dr[nLoop].EndEdit();
						}
					}
				}

				
				// 生年月日から年号・年・月・日を計算して表示
				foreach (DB.KSYAIN1Row row in D.T.Tables["KSYAIN1"].Select("") as DB.KSYAIN1Row[])
					HoteiUtility.SetBirthdayEraYear(row, row.C55, row.C56, row.C53, row.C54, "C51", "C52");
			}
			catch { throw; }
		}
		#endregion
	}
}
