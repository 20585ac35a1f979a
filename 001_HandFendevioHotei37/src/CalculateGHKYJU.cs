/*
 * Totals the non-resident salary, remuneration, pension and prize statements into the summary
 * fields, but only for a new filing. Each HIKYJU1 row is read once. Its four category slots are
 * mapped through KUBUN to columns of array t, which holds counts, payments and withheld tax split
 * by the C17 code. Array r collects per-row figures, but only for rows with C16 = 0. After the
 * loop both arrays are written out with their totals, and the filing label and two flag fields are
 * set.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる給与、報酬、年金及び賞金の支払調書合計表（GHKYJU）の合計欄を計算します。
	/// CalculateGHOTEI/CalculateGHAITO と同じく、KKIHON_T_1_1_7 が 0（新規）のときだけ合計（GHKYJU_T_2_*）を
	/// HIKYJU1 の全行から求める。訂正（0 以外）のときは CalculateGHKYJU1 が合計・追加・訂正・無効の全欄を計算する。
	/// 集計の規則は CalculateGHKYJU1 の SumCalculate/Syukei と同じ。提出区分 GHKYJU_T_1_1_8 は、訂正の合計欄では
	/// 空（CalculateGHKYJU1.SumCalculate）だが、新規では兄弟の合計表（CalculateGHOTEI1.Sum.cs の GHOTEI_T_1_1_8、
	/// CalculateGHAITO の GHAITO_T_1_1_17）と同じく "新　規"（PrintGHKYJU が提出区分 １ と印字する）。
	/// </summary>
	public class CalculateGHKYJU : ICalculate
	{
		/// <summary>支払区分の名称。位置 k（0～3）の区分は列 2k+1（軽減）、2k+2（課税）、行4・5の列 k+1 に集計する。</summary>
		private static readonly string[] KUBUN = new string[] { "給料賞与等", "退職手当等", "役務の報酬", "賞　　　金" };

		public string FormName { get { return "GHKYJU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			if (D["KKIHON_T_1_1_7"].I == 0)
			{
				this.SumCalculate(D);
			}
		}

		private void SumCalculate(DataManager D)
		{
			// 行1: 人員, 行2: 支払金額, 行3: 源泉徴収税額（列 1～8）, 行4: 非課税の人員, 行5: 非課税の支払金額（列 1～4）
			decimal[,] t = new decimal[6, 11];
			// 行6～11: 居住者（C16 = 0）の内訳
			decimal[,] r = new decimal[12, 3];

			// The foreach casts each selected row to the typed HIKYJU1 row. The VIEWIDX order does
			// not change any sum.
			foreach (DB.HIKYJU1Row row in D.T.Tables["HIKYJU1"].Select(string.Empty, "VIEWIDX"))
			{
				string[] kubun = new string[] { row.C21, row.C31, row.C41, row.C51 };
				decimal[] shiharai = new decimal[] { row.C25, row.C35, row.C45, row.C55 };
				decimal[] gensen = new decimal[] { row.C26, row.C36, row.C46, row.C56 };
				byte kazei = row.C17;

				// 1 行で同じ区分が複数の欄にあっても、人員は 1 回だけ数える
				bool[,] found = new bool[4, 3];
				for (int s = 0; s < 4; s++)
				{
					int k = Array.IndexOf(KUBUN, kubun[s]);
					// 名称が 4 区分以外の欄は列 0 に入り、合計欄には出ない（CalculateGHKYJU1.Syukei と同じ）
					int w1 = k < 0 ? 0 : 2 * k + 1;
					int w2 = k < 0 ? 0 : 2 * k + 2;
					int w3 = k < 0 ? 0 : k + 1;

					// A C17 = 1 row feeds both the reduced and the taxable columns. For example, a
					// 給料賞与等 slot of 100 adds 100 to t[2,1] and 100 to t[2,2]. A C17 = 2 row feeds
					// only row 5.
					t[2, w1] += kazei == 1 ? shiharai[s] : 0;
					t[2, w2] += (kazei == 0 || kazei == 1) ? shiharai[s] : 0;
					t[3, w1] += kazei == 1 ? gensen[s] : 0;
					t[3, w2] += (kazei == 0 || kazei == 1) ? gensen[s] : 0;
					t[5, w3] += kazei == 2 ? shiharai[s] : 0;

					// A slot with a zero payment still adds its zero amounts above, but it never
					// counts a person.
					if (shiharai[s] == 0)
					{
						continue;
					}
					if (!found[w1 / 2, 0] && kazei == 1)
					{
						found[w1 / 2, 0] = true;
						t[1, w1] += 1;
					}
					if (!found[w1 / 2, 1] && (kazei == 0 || kazei == 1))
					{
						found[w1 / 2, 1] = true;
						t[1, w2] += 1;
					}
					if (!found[w1 / 2, 2] && kazei == 2)
					{
						found[w1 / 2, 2] = true;
						t[4, w3] += 1;
					}
				}

				// 居住者の内訳: 名称があり金額が 0 でない欄だけを数える
				bool[] valid = new bool[4];
				bool[] kind = new bool[4];
				decimal pay = 0;
				decimal tax = 0;
				for (int s = 0; s < 4; s++)
				{
					// A slot with a name that is not in KUBUN still adds to pay and tax here, but
					// it does not count as a kind.
					valid[s] = kubun[s] != string.Empty && shiharai[s] != 0;
					if (!valid[s])
					{
						continue;
					}
					int k = Array.IndexOf(KUBUN, kubun[s]);
					if (k >= 0)
					{
						kind[k] = true;
					}
					pay += shiharai[s];
					tax += gensen[s];
				}
				// Rows with no valid slot, and rows whose C16 is not 0, add nothing to rows 6–11.
				if (Array.IndexOf(valid, true) < 0 || row.C16 != 0)
				{
					continue;
				}
				int c = 0;
				foreach (bool b in kind)
				{
					if (b) c++;
				}
				if (kazei == 1)
				{
					r[6, 1] += c;
					r[7, 1] += pay;
					r[8, 1] += tax;
				}
				if (kazei == 0 || kazei == 1)
				{
					r[6, 2] += c;
					r[7, 2] += pay;
					r[8, 2] += tax;
				}
				if (kazei == 2)
				{
					r[9, 1] += c;
					r[10, 1] += pay;
				}
				// Row 11 counts each qualifying statement once, whatever its C17 value.
				r[11, 1] += 1;
			}

			// 行1～3 は列 1～8 と、軽減（奇数列）計を列 9、課税（偶数列）計を列 10 に置く
			for (int line = 1; line <= 3; line++)
			{
				for (int col = 1; col <= 8; col++)
				{
					D[string.Format("GHKYJU_T_2_{0}_{1}", line, col)].C = t[line, col];
				}
				D[string.Format("GHKYJU_T_2_{0}_9", line)].C = t[line, 1] + t[line, 3] + t[line, 5] + t[line, 7];
				D[string.Format("GHKYJU_T_2_{0}_10", line)].C = t[line, 2] + t[line, 4] + t[line, 6] + t[line, 8];
			}
			// 行4・5 は列 1～4 と、計を列 5 に置く
			for (int line = 4; line <= 5; line++)
			{
				for (int col = 1; col <= 4; col++)
				{
					D[string.Format("GHKYJU_T_2_{0}_{1}", line, col)].C = t[line, col];
				}
				D[string.Format("GHKYJU_T_2_{0}_5", line)].C = t[line, 1] + t[line, 2] + t[line, 3] + t[line, 4];
			}
			D["GHKYJU_T_2_6_1"].C = r[6, 1];
			D["GHKYJU_T_2_6_2"].C = r[6, 2];
			D["GHKYJU_T_2_7_1"].C = r[7, 1];
			D["GHKYJU_T_2_7_2"].C = r[7, 2];
			D["GHKYJU_T_2_8_1"].C = r[8, 1];
			D["GHKYJU_T_2_8_2"].C = r[8, 2];
			D["GHKYJU_T_2_9_1"].C = r[9, 1];
			D["GHKYJU_T_2_10_1"].C = r[10, 1];
			D["GHKYJU_T_2_11_1"].C = r[11, 1];

			D["GHKYJU_T_1_1_8"].S = "新\u3000規";
			// These two fields become 5 when their source field is nonzero, and 0 otherwise.
			D["GHKYJU_T_1_1_11"].I = D["GHKYJU_T_1_1_1"].I != 0 ? 5 : 0;
			D["GHKYJU_T_1_1_13"].I = D["GHKYJU_T_1_1_5"].I != 0 ? 5 : 0;
		}
	}
}
