using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 源泉所得税の納期の特例の納付書（NNOTOK1 の 2 行: 0 = 上期, 1 = 下期）。
	/// PrintNKANRI は特例の期間の月（上期 KKIHON_T_1_1_10～KKIHON_T_1_1_12 月、下期 KKIHON_T_1_1_14～KKIHON_T_1_1_16 月）を
	/// 月別の行から外し、代わりにこの行を足す。そこでこの行には、その期間の納付書集計 NSYKEI を区分ごとに合計して置く:
	/// C16/C17/C18 ← 区分 1 の人員/支給額/税額, C26～C28 ← 区分 2, C37/C38 ← 区分 20 の支給額/税額（区分 20 の人員 C36 は入力だけ）, C46～C48 ← 区分 3,
	/// C56～C58 ← 区分 4, C66～C68 ← 区分 5, C72 ← 不足税額（項目 6）, C73 ← 超過税額（項目 7）。
	/// A_ の入力チェックが通る列だけ書く。本税 C88 = 税額の計 + (C72 - |C73|) は毎回求める。
	/// PrintNKANRI が読む、超過税額を引く前の本税 C86 = 税額の計 + C72 と符号付きの超過税額 C91 = -|C73|
	/// （C88 = C86 + C91）、PrintNNOTOK が読む合計額 C76 = C88 + C75（延滞税等）も毎回求める。
	/// </summary>
	public class CalculateNNOTOK : ICalculate
	{
		/// <summary>{列, 区分, 項目}</summary>
		private static readonly int[,] MAP = new int[,]
		{
			{ 16, 1, 3 }, { 17, 1, 4 }, { 18, 1, 5 },
			{ 26, 2, 3 }, { 27, 2, 4 }, { 28, 2, 5 },
			{ 37, 20, 4 }, { 38, 20, 5 },
			{ 46, 3, 3 }, { 47, 3, 4 }, { 48, 3, 5 },
			{ 56, 4, 3 }, { 57, 4, 4 }, { 58, 4, 5 },
			{ 66, 5, 3 }, { 67, 5, 4 }, { 68, 5, 5 },
		};

		public string FormName { get { return "NNOTOK"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				DataRow[] rows = D.T.Tables["NNOTOK1"].Select("", "VIEWIDX");
				for (int i = 0; i < rows.Length && i < 2; i++)
				{
					int from = D[i == 0 ? "KKIHON_T_1_1_10" : "KKIHON_T_1_1_14"].I;
					int to = D[i == 0 ? "KKIHON_T_1_1_12" : "KKIHON_T_1_1_16"].I;
					DB.NNOTOK1Row row = (DB.NNOTOK1Row)rows[i];
					row.BeginEdit();
					for (int k = 0; k < MAP.GetLength(0); k++)
					{
						string column = "C" + MAP[k, 0];
						if (Utility.DataFieldInputCheck(row, column))
						{
							decimal sum = 0;
							for (int m = Math.Max(from, 1); m <= Math.Min(to, 12); m++)
							{
								sum += D[string.Format("NSYKEI_T_{0}_{1}_{2}", MAP[k, 1], MAP[k, 2], m)].C;
							}
							row[column] = sum;
						}
					}
					decimal fusoku = 0;
					decimal choka = 0;
					for (int m = Math.Max(from, 1); m <= Math.Min(to, 12); m++)
					{
						fusoku += CalculateNIPPAN.Sum(D, 6, m);
						choka += CalculateNIPPAN.Sum(D, 7, m);
					}
					if (Utility.DataFieldInputCheck(row.A_C72))
					{
						row[nameof(row.C72)] = fusoku;
					}
					if (Utility.DataFieldInputCheck(row.A_C73))
					{
						row[nameof(row.C73)] = choka;
					}
					decimal honzei = (decimal)(row.C18 + row.C28 + row.C38 + row.C48 + row.C58 + row.C68) + row.C72;
					row[nameof(row.C86)] = honzei;
					row[nameof(row.C91)] = -Math.Abs(row.C73);
					row[nameof(row.C88)] = honzei - Math.Abs(row.C73);
					row[nameof(row.C76)] = (decimal)row.C88 + row.C75;
					row.EndEdit();
				}
			}
			catch
			{
				throw;
			}
		}
	}
}
