/*
 * Builds every total in local arrays first and only then writes them to the MSYKEI_T_* items, so
 * each run overwrites every item, zeros included. Month index 0 of the arrays is never used.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 報酬料金等の納付管理の集計（PrintNKANRI_1 が読む）。CalculateNHOSYU の後に、NHOSYU1 の 12 行
	/// （1～12 月）の内訳欄 C{10j+1}（区分）, C{10j+2}（人員）, C{10j+3}（支払額）, C{10j+4}（税額）（j = 1～12）を
	/// 区分ごとに集める: MSYKEI_T_1/2/3_{区分番号}_{月} = 人員/支払額/税額。区分番号 1～12 は PrintNKANRI_1 の
	/// 区分コード（０１～０８, ２１, ３１, ３２, ８１）の順で、内訳欄の区分がそのコードで始まる欄を集める。
	/// MSYKEI_T_4_1/2/3_{月} = その月の本税 C151 / 延滞税 C152 / 合計額 C153。月 13 は 1～12 月の合計。
	/// </summary>
	public class CalculateMSYKEI : ICalculate
	{
		private static readonly string[] KUBUN = new string[]
		{
			"０１", "０２", "０３", "０４", "０５", "０６", "０７", "０８", "２１", "３１", "３２", "８１"
		};

		public string FormName { get { return "MSYKEI"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// [項目 0 人員/1 支払額/2 税額, 区分, 月 1～13]
				decimal[,,] sum = new decimal[3, 12, 14];
				decimal[,] tax = new decimal[3, 14];

				DataRow[] rows = D.T.Tables["NHOSYU1"].Select("", "VIEWIDX");
				// Only the first twelve rows in VIEWIDX order are read, and row i is month i+1. If
				// there are fewer rows, the later months stay zero.
				for (int i = 0; i < rows.Length && i < 12; i++)
				{
					int month = i + 1;
					DB.NHOSYU1Row row = (DB.NHOSYU1Row)rows[i];
					for (int j = 1; j <= 12; j++)
					{
						string kubun = row[string.Format("C{0}1", j)].ToString().Trim();
						// The codes are two full-width characters, and none is a prefix of
						// another, so at most one can match. For example, "０２…" gives k = 1, which
						// is category number 2.
						int k = Array.FindIndex(KUBUN, s => kubun != string.Empty && kubun.StartsWith(s));
						if (k < 0)
						{
							continue;
						}
						for (int item = 0; item < 3; item++)
						{
							// item + 2 picks the field within the slot. For slot j = 3, item 1
							// reads "C33", the payment.
							decimal v = Convert.ToDecimal(row[string.Format("C{0}{1}", j, item + 2)]);
							sum[item, k, month] += v;
							// Month 13 collects the year total beside each month.
							sum[item, k, 13] += v;
						}
					}
					decimal[] t = new decimal[] { row.C151, row.C152, row.C153 };
					for (int item = 0; item < 3; item++)
					{
						tax[item, month] += t[item];
						tax[item, 13] += t[item];
					}
				}

				for (int month = 1; month <= 13; month++)
				{
					for (int k = 0; k < 12; k++)
					{
						D[string.Format("MSYKEI_T_1_{0}_{1}", k + 1, month)].C = sum[0, k, month];
						D[string.Format("MSYKEI_T_2_{0}_{1}", k + 1, month)].C = sum[1, k, month];
						D[string.Format("MSYKEI_T_3_{0}_{1}", k + 1, month)].C = sum[2, k, month];
					}
					for (int item = 0; item < 3; item++)
					{
						D[string.Format("MSYKEI_T_4_{0}_{1}", item + 1, month)].C = tax[item, month];
					}
				}
			}
			catch
			{
				throw;
			}
		}
	}
}
