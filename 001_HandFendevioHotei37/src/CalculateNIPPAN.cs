using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 給与所得・退職所得等の所得税徴収高計算書（一般用、NIPPAN1 の 12 行 = 1～12 月）。
	/// 各月の行へ納付書集計 NSYKEI_T_{区分}_{項目}_{月} を写す。列と区分の対応は PrintNKANRI（計算対象月の行）と同じ:
	/// C14/C15/C16 ← 区分 1 の人員/支給額/税額, C24～C26 ← 区分 2, C35/C36 ← 区分 20 の支給額/税額,
	/// C44～C46 ← 区分 3, C54～C56 ← 区分 4, C64～C66 ← 区分 5, C70 ← 年末調整の不足税額（各区分の項目 6 の計）,
	/// C71 ← 超過税額（項目 7 の計）。A_ の入力チェックが通る列だけ写す（手入力・上書きされた列は残す）。
	/// 本税 C84 = 税額の計 + (C70 - |C71|)、合計 C74 = C84 + C73（延滞税等）は毎回求める。
	/// PrintNKANRI が納期の特例の期間外の月に読む、超過税額を引く前の本税 C82 = 税額の計 + C70 と
	/// 符号付きの超過税額 C87 = -|C71|（C84 = C82 + C87。朱書のとき超過税額欄は -C87）も毎回求める。
	/// </summary>
	public class CalculateNIPPAN : ICalculate
	{
		/// <summary>{列, 区分, 項目}</summary>
		private static readonly int[,] MAP = new int[,]
		{
			{ 14, 1, 3 }, { 15, 1, 4 }, { 16, 1, 5 },
			{ 24, 2, 3 }, { 25, 2, 4 }, { 26, 2, 5 },
			{ 35, 20, 4 }, { 36, 20, 5 },
			{ 44, 3, 3 }, { 45, 3, 4 }, { 46, 3, 5 },
			{ 54, 4, 3 }, { 55, 4, 4 }, { 56, 4, 5 },
			{ 64, 5, 3 }, { 65, 5, 4 }, { 66, 5, 5 },
		};

		/// <summary>納付書の区分（NSYKEI の区分番号）</summary>
		internal static readonly int[] KUBUN = new int[] { 1, 2, 20, 3, 4, 5 };

		public string FormName { get { return "NIPPAN"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				DataRow[] rows = D.T.Tables["NIPPAN1"].Select("", "VIEWIDX");
				for (int i = 0; i < rows.Length && i < 12; i++)
				{
					int month = i + 1;
					DB.NIPPAN1Row row = (DB.NIPPAN1Row)rows[i];
					row.BeginEdit();
					for (int k = 0; k < MAP.GetLength(0); k++)
					{
						string column = "C" + MAP[k, 0];
						if (Utility.DataFieldInputCheck(row, column))
						{
							row[column] = D[string.Format("NSYKEI_T_{0}_{1}_{2}", MAP[k, 1], MAP[k, 2], month)].C;
						}
					}
					if (Utility.DataFieldInputCheck(row.A_C70))
					{
						row.C70 = Sum(D, 6, month);
					}
					if (Utility.DataFieldInputCheck(row.A_C71))
					{
						row.C71 = Sum(D, 7, month);
					}
					decimal honzei = row.C16 + row.C26 + row.C36 + row.C46 + row.C56 + row.C66 + row.C70;
					row.C82 = (int)honzei;
					row.C87 = -Math.Abs(row.C71);
					row.C84 = honzei - Math.Abs(row.C71);
					row.C74 = row.C84 + row.C73;
					row.EndEdit();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>納付書の全区分について NSYKEI の項目 item_ の月 month_ の値を足す</summary>
		internal static decimal Sum(DataManager D, int item_, int month_)
		{
			decimal sum = 0;
			foreach (int kubun in KUBUN)
			{
				sum += D[string.Format("NSYKEI_T_{0}_{1}_{2}", kubun, item_, month_)].C;
			}
			return sum;
		}
	}
}
