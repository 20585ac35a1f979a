using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 納付書の月別集計（NSYKEI_T_{区分}_{項目}_{月}）。PrintNKANRI と CalculateNIPPAN/CalculateNNOTOK が
	/// 区分 1 俸給・給料等, 2 賞与, 3 退職手当等 の 項目 3 人員, 4 支給額, 5 税額 を月（1～12）ごとに読む。
	/// ここでは明細を持つ区分だけを求める:
	///   区分 1: KMESAI1 の給与 n 回目（列 C{12+n}xx）を支給月 KKIHON_T_2_1_n の月へ,
	///   区分 2: KMESAI1 の賞与 n 回目（列 C{25+n}xx）を支給月 KKIHON_T_2_3_n の月へ
	///           （支給額 = 差引 nn=03、税額 = 所得税 nn=11、人員 = そのどちらかがある社員の数。支給月が 1～12 でない回は集計しない）,
	///   区分 3: TAISYK1 を C12（支払月）の月へ（CalculateTSYKEI と同じ対象行: C301 が空でなく C310 = X_NENBUN で
	///           C31/C41/C51 のどれかがある行。支給額 = C31+C41+C51、税額 = C32+C42+C52）。
	/// 明細がこのデータにない区分（20 日雇, 4/5 報酬等, 6～17 報酬の内訳）と年末調整の過不足（項目 6/7）は
	/// 入力された値のまま残す。
	/// </summary>
	public class CalculateNSYKEI : ICalculate
	{
		public string FormName { get { return "NSYKEI"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				int[] count1 = new int[13], count2 = new int[13], count3 = new int[13];
				decimal[] pay1 = new decimal[13], pay2 = new decimal[13], pay3 = new decimal[13];
				decimal[] tax1 = new decimal[13], tax2 = new decimal[13], tax3 = new decimal[13];

				foreach (DataRow row in D.T.Tables["KMESAI1"].Select("", "VIEWIDX"))
				{
					// 同じ月に複数回支給があっても人員は 1 人と数える
					bool[] paid1 = new bool[13];
					bool[] paid2 = new bool[13];
					for (int n = 1; n <= 18; n++)
					{
						bool bonus = n > 13;
						int m = bonus ? D[string.Format("KKIHON_T_2_3_{0}", n - 13)].I : D[string.Format("KKIHON_T_2_1_{0}", n)].I;
						if (m < 1 || 12 < m)
						{
							continue;
						}
						decimal pay = Amount(row, string.Format("C{0}03", 12 + n));
						decimal tax = Amount(row, string.Format("C{0}11", 12 + n));
						if (pay == 0 && tax == 0)
						{
							continue;
						}
						if (bonus)
						{
							pay2[m] += pay;
							tax2[m] += tax;
							paid2[m] = true;
						}
						else
						{
							pay1[m] += pay;
							tax1[m] += tax;
							paid1[m] = true;
						}
					}
					for (int m = 1; m <= 12; m++)
					{
						count1[m] += paid1[m] ? 1 : 0;
						count2[m] += paid2[m] ? 1 : 0;
					}
				}

				string where = string.Format("C301 <> '' AND C310 = {0} AND (C31 <> 0 OR C41 <> 0 OR C51 <> 0)", D["X_NENBUN"].I);
				foreach (DB.TAISYK1Row row in D.T.Tables["TAISYK1"].Select(where, "VIEWIDX"))
				{
					int m = row.C12;
					if (m < 1 || 12 < m)
					{
						continue;
					}
					count3[m] += 1;
					pay3[m] += (decimal)row.C31 + row.C41 + row.C51;
					tax3[m] += Amount(row, "C32") + Amount(row, "C42") + Amount(row, "C52");
				}

				for (int m = 1; m <= 12; m++)
				{
					Set(D, 1, m, count1[m], pay1[m], tax1[m]);
					Set(D, 2, m, count2[m], pay2[m], tax2[m]);
					Set(D, 3, m, count3[m], pay3[m], tax3[m]);
				}
			}
			catch
			{
				throw;
			}
		}

		private static void Set(DataManager D, int kubun_, int month_, int count_, decimal pay_, decimal tax_)
		{
			D[string.Format("NSYKEI_T_{0}_3_{1}", kubun_, month_)].I = count_;
			D[string.Format("NSYKEI_T_{0}_4_{1}", kubun_, month_)].C = pay_;
			D[string.Format("NSYKEI_T_{0}_5_{1}", kubun_, month_)].C = tax_;
		}

		private static decimal Amount(DataRow row_, string column_)
		{
			object o = row_[column_];
			return o == DBNull.Value ? 0M : Convert.ToDecimal(o);
		}
	}
}
