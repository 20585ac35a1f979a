using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 納付書の月別集計（NSYKEI_T_{区分}_{項目}_{月}）。PrintNKANRI と CalculateNIPPAN/CalculateNNOTOK が
	/// 区分 1 俸給・給料等, 2 賞与（役員賞与を除く）, 20 日雇, 3 退職手当等, 4 税理士等の報酬, 5 役員賞与 の
	/// 項目 3 人員, 4 支給額, 5 税額, 6 年末調整による不足税額, 7 超過税額 を月（1～12）ごとに読む。
	/// ここでは明細を持つ区分と項目を求める:
	///   区分 1: KMESAI1 の給与 n 回目（列 C{12+n}xx）を支給月 KKIHON_T_2_1_n の月へ,
	///   区分 2/5: KMESAI1 の賞与 n 回目（列 C{25+n}xx）を支給月 KKIHON_T_2_3_n の月へ。法人役員（KSYAIN1.C20 = 1、
	///           R_KMESAI1 で KMESAI1.VIEWIDX と結ぶ KSYAIN1 の行）の賞与は区分 5 へ
	///           （支給額 = 差引 nn=03、税額 = 所得税 nn=11、人員 = そのどちらかがある社員の数。支給月が 1～12 でない回は集計しない）,
	///   区分 3: TAISYK1 を C12（支払月）の月へ（CalculateTSYKEI と同じ対象行: C301 が空でなく C310 = X_NENBUN で
	///           C31/C41/C51 のどれかがある行。支給額 = C31+C41+C51、税額 = C32+C42+C52）,
	///   項目 6/7: 源泉徴収簿 KOBETU1 の支給回ごとの年末調整過不足額（給与 C271～C283、賞与 C285～C289。
	///           CalculateKOBETU1 が調整する回へ転記し、正 = 不足額、負 = 超過額）をその回の月へ、給与は区分 1、賞与は区分 2/5 に置く。
	/// 明細がこのデータにない区分（20 日雇, 4 税理士等の報酬, 6～17 報酬の内訳）は入力された値のまま残す。ただし
	/// 支払毎入力を行う時（KKIHON_T_1_1_5 = 0）は区分 4 と 6～17 を支払毎入力の行から求める（Payments）。
	/// </summary>
	public class CalculateNSYKEI : ICalculate
	{
		public string FormName { get { return "NSYKEI"; } }

		/// <summary>明細から求める区分（KUBUN_ITEMS の区分は項目 6/7 も求める）</summary>
		private static readonly int[] KUBUN = new int[] { 1, 2, 3, 5 };
		private static readonly int[] KUBUN_ITEMS = new int[] { 1, 2, 5 };

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// [区分, 月]
				int[,] count = new int[6, 13];
				decimal[,] pay = new decimal[6, 13];
				decimal[,] tax = new decimal[6, 13];
				decimal[,] fusoku = new decimal[6, 13];
				decimal[,] choka = new decimal[6, 13];

				foreach (DataRow row in D.T.Tables["KMESAI1"].Select("", "VIEWIDX"))
				{
					int bonusKubun = IsYakuin(row, "R_KMESAI1") ? 5 : 2;
					// 同じ月に複数回支給があっても人員は 1 人と数える
					bool[,] paid = new bool[6, 13];
					for (int n = 1; n <= 18; n++)
					{
						int m = Month(D, n);
						if (m < 1 || 12 < m)
						{
							continue;
						}
						decimal p = Amount(row, string.Format("C{0}03", 12 + n));
						decimal t = Amount(row, string.Format("C{0}11", 12 + n));
						if (p == 0 && t == 0)
						{
							continue;
						}
						int k = n > 13 ? bonusKubun : 1;
						pay[k, m] += p;
						tax[k, m] += t;
						paid[k, m] = true;
					}
					for (int k = 0; k < 6; k++)
					{
						for (int m = 1; m <= 12; m++)
						{
							count[k, m] += paid[k, m] ? 1 : 0;
						}
					}
				}

				// 年末調整の過不足額: 給与 n 回目は C{270+n}、賞与 n 回目は C{284+n}（Table_KMESAI の複写と同じく 13 回目の後を 1 つ空ける）
				foreach (DataRow row in D.T.Tables["KOBETU1"].Select("", "VIEWIDX"))
				{
					int bonusKubun = IsYakuin(row, "R_KOBETU1") ? 5 : 2;
					for (int n = 1; n <= 18; n++)
					{
						int m = Month(D, n);
						if (m < 1 || 12 < m)
						{
							continue;
						}
						decimal v = Amount(row, string.Format("C{0}", 270 + n + (n > 13 ? 1 : 0)));
						int k = n > 13 ? bonusKubun : 1;
						if (v > 0)
						{
							fusoku[k, m] += v;
						}
						else
						{
							choka[k, m] -= v;
						}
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
					count[3, m] += 1;
					pay[3, m] += (decimal)row.C31 + row.C41 + row.C51;
					tax[3, m] += Amount(row, "C32") + Amount(row, "C42") + Amount(row, "C52");
				}

				// 支払毎入力を行う時（KKIHON_T_1_1_5 = 0）は、その納付書に集計する支払から区分 4 と 6～17 も求める
				bool payments = D["KKIHON_T_1_1_5"].I == 0;
				if (payments)
				{
					Payments(D, count, pay, tax);
				}

				for (int m = 1; m <= 12; m++)
				{
					foreach (int k in KUBUN)
					{
						Set(D, k, m, count[k, m], pay[k, m], tax[k, m]);
					}
					if (payments)
					{
						Set(D, 4, m, count[4, m], pay[4, m], tax[4, m]);
					}
					foreach (int k in KUBUN_ITEMS)
					{
						D[string.Format("NSYKEI_T_{0}_6_{1}", k, m)].C = fusoku[k, m];
						D[string.Format("NSYKEI_T_{0}_7_{1}", k, m)].C = choka[k, m];
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>報酬の内訳（区分 6～17）の納付書区分コード（CODE_{n}GO_LIST の頭 2 桁の順）</summary>
		private static readonly string[] HOSYU_CODE = new string[] { "01", "02", "03", "04", "05", "06", "07", "08", "21", "31", "32", "81" };

		/// <summary>
		/// 支払毎入力（GOTRAN1）の納付書に集計する行（C313 = 0）を支払月（C301）へ：２号（C304）は区分 4 税理士等の報酬
		/// （count_/pay_/tax_ の区分 4）、ほかは納付書区分（C306 の頭 2 桁）ごとの区分 6～17 の 項目 1 納付書区分、
		/// 2 人員（受給者の数）、3 支給額（C309）、4 税額（C310）。CalculateNHOSYU がこれを納付書の明細に写す。
		/// </summary>
		private static void Payments(DataManager D, int[,] count_, decimal[,] pay_, decimal[,] tax_)
		{
			string[,] name = new string[HOSYU_CODE.Length, 13];
			int[,] count = new int[HOSYU_CODE.Length, 13];
			decimal[,] pay = new decimal[HOSYU_CODE.Length, 13];
			decimal[,] tax = new decimal[HOSYU_CODE.Length, 13];
			HashSet<string> people = new HashSet<string>();
			foreach (DB.GOTRAN1Row row in D.T.Tables["GOTRAN1"].Select("", "VIEWIDX"))
			{
				int m = row.C301;
				if (row.C313 != 0 || m < 1 || 12 < m || (row.C309 == 0 && row.C310 == 0))
				{
					continue;
				}
				if (row.C304 == "２ 弁護士・税理士等")
				{
					count_[4, m] += people.Add("4," + m + "," + row.C1) ? 1 : 0;
					pay_[4, m] += row.C309;
					tax_[4, m] += row.C310;
					continue;
				}
				int x = Array.IndexOf(HOSYU_CODE, row.C306.Length < 2 ? "" : row.C306.Substring(0, 2));
				if (x < 0)
				{
					continue;
				}
				name[x, m] = row.C306;
				count[x, m] += people.Add((x + 6) + "," + m + "," + row.C1) ? 1 : 0;
				pay[x, m] += row.C309;
				tax[x, m] += row.C310;
			}
			for (int x = 0; x < HOSYU_CODE.Length; x++)
			{
				for (int m = 1; m <= 12; m++)
				{
					D[string.Format("NSYKEI_T_{0}_1_{1}", x + 6, m)].S = name[x, m] ?? "";
					D[string.Format("NSYKEI_T_{0}_2_{1}", x + 6, m)].I = count[x, m];
					D[string.Format("NSYKEI_T_{0}_3_{1}", x + 6, m)].C = pay[x, m];
					D[string.Format("NSYKEI_T_{0}_4_{1}", x + 6, m)].C = tax[x, m];
				}
			}
		}

		/// <summary>支給回 n（1～13 給与、14～18 賞与 1～5 回目）の支給月</summary>
		private static int Month(DataManager D, int n_)
		{
			return n_ > 13 ? D[string.Format("KKIHON_T_2_3_{0}", n_ - 13)].I : D[string.Format("KKIHON_T_2_1_{0}", n_)].I;
		}

		/// <summary>
		/// 明細（KMESAI1）・源泉徴収簿（KOBETU1）の行の社員が法人役員（KSYAIN1.C20 = 1）か。relation_ は
		/// CalculateMain.CreateRelation が VIEWIDX と KSYAIN1.C1 で結ぶ R_KMESAI1/R_KOBETU1。
		/// </summary>
		private static bool IsYakuin(DataRow row_, string relation_)
		{
			DataRow[] rows = row_.GetChildRows(relation_);
			return rows.Length > 0 && rows[0]["C20"].ToString() == "1";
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
