/*
 * Goes through each HOUSYU1 row. It copies the payer numbers from the basic-info fields and
 * derives the two correction-type names from C101. When per-payment input is on, it also rebuilds
 * the six detail slots from the GOTRAN1 payments. Each row is changed inside BeginEdit/EndEdit,
 * and any exception is rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 報酬、料金、契約金及び賞金の支払調書（HOUSYU1）。書類の出力 C101 からの訂正区分の名称（C107：訂正/追加、
	/// C207：無効）と、支払者の番号（C176/C177、前回提出分 C275/C276 ← KKIHON_T_3_1_1‥4）を行ごとに求める。
	/// 支払毎入力を行う時（KKIHON_T_1_1_5 = 0）は明細を支払毎入力（GOTRAN1）から求める。
	/// 受給者欄は CalculateMain.RelationJyukyusya が写し、合計表の集計は CalculateGHOTEI/CalculateGHOTEI1 が行う。
	/// </summary>
	public class CalculateHOUSYU : Hand.Fendevio.Lambda.ICalculate
	{

		#region ICalculate メンバ

		public string FormName => "HOUSYU";

		public void Calculate(Hand.Fendevio.Lambda.DataManager D, System.EventArgs eventArgs_)
		{
			try
			{
				DataTable t = D.T.Tables["HOUSYU1"];
				DB.HOUSYU1Row row;

				int rowsCount = t.Rows.Count;

				for (int i = 0; i < rowsCount; i++)
				{
					row = t.Rows[i] as DB.HOUSYU1Row;
					row.BeginEdit();

					// 支払者の番号（今回・前回提出分）
					row.C176 = D["KKIHON_T_3_1_1"].S;
					row.C177 = D["KKIHON_T_3_1_2"].S;
					row.C275 = D["KKIHON_T_3_1_3"].S;
					row.C276 = D["KKIHON_T_3_1_4"].S;

					// C101 gives the name in two forms: 1 (訂正/追加) and 2 (無効).
					row.C107 = HoteiUtility.GetTeiseikubunName(row.C101, 1);
					row.C207 = HoteiUtility.GetTeiseikubunName(row.C101, 2);

					// 支払毎入力を行う時は、その受給者の支払を明細にまとめる
					if (D["KKIHON_T_1_1_5"].I == 0)
					{
						// This overwrites the detail slots typed on the statement whenever at
						// least one matching payment exists.
						FromPayments(D, row);
					}

					row.EndEdit();

				}
			}
			catch
			{
				throw;
			}
		}

		#endregion

		/// <summary>
		/// 受給者（GOTRAN1.C1 = VIEWIDX）の支払毎入力を 区分（C304）・種類（C305）ごとに合計して明細 1～6 の
		/// 区分 C1j1、細目 C1j2、支払金額 C1j5、源泉徴収税額 C1j7 に入れる（7 組目からは入れない）。支払がなければ明細はそのまま。
		/// </summary>
		private static void FromPayments(Hand.Fendevio.Lambda.DataManager D, DB.HOUSYU1Row row_)
		{
			List<string> lines = new List<string>();
			decimal[] pay = new decimal[6];
			decimal[] tax = new decimal[6];
			// All GOTRAN1 rows are scanned for each statement in VIEWIDX order, and that order
			// decides the slots: the first category/kind pair seen fills slot 1.
			foreach (DB.GOTRAN1Row g in D.T.Tables["GOTRAN1"].Select("", "VIEWIDX"))
			{
				// Payments for other recipients are skipped, and so are payments where both the
				// amount and the tax are zero.
				if (g.C1 != row_.VIEWIDX || (g.C309 == 0 && g.C310 == 0))
				{
					continue;
				}
				// The key joins category and kind with a tab, so the same category with two
				// different kinds takes two slots.
				int j = lines.IndexOf(g.C304 + "\t" + g.C305);
				// A seventh distinct pair gets j = -1 and its amounts are dropped, while the first
				// six pairs keep adding up.
				if (j < 0 && lines.Count < 6)
				{
					lines.Add(g.C304 + "\t" + g.C305);
					j = lines.Count - 1;
				}
				if (j >= 0)
				{
					pay[j] += g.C309;
					tax[j] += g.C310;
				}
			}
			if (lines.Count == 0)
			{
				return;
			}
			for (int j = 0; j < 6; j++)
			{
				// Unused slots are cleared. For example, with two pairs, slots 3 to 6 get empty
				// names and zero amounts.
				string[] kind = j < lines.Count ? lines[j].Split('\t') : new string[] { "", "" };
				row_[string.Format("C1{0}1", j + 1)] = kind[0];
				row_[string.Format("C1{0}2", j + 1)] = kind[1];
				row_[string.Format("C1{0}5", j + 1)] = pay[j];
				row_[string.Format("C1{0}7", j + 1)] = tax[j];
			}
		}
	}
}
