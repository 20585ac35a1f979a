using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる不動産の使用料等の支払調書合計表（GHFUDO）の新規分。
	/// 兄弟の合計表（CalculateGHOTEI/CalculateGHAITO/CalculateGHKYJU）と同じく KKIHON_T_1_1_7 が 0（新規）のときだけ
	/// 合計欄 GHFUDO_T_2_{行}_{列} を受け持つ。ただし HIFUDO1 のどの列がどの行・列（行 1～3/4～6、列 1～3、
	/// 列 4 は計）に入るかはこのリポジトリのコードからは決まらない（PrintGHFUDO と ConvertTeisei は欄の並びと属性しか
	/// 示さない）ので、ここでは欄を書かない。合計欄は入力されたまま印刷される。
	/// </summary>
	public class CalculateGHFUDO : ICalculate
	{
		public string FormName { get { return "GHFUDO"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			if (D["KKIHON_T_1_1_7"].I == 0)
			{
				// 合計欄の集計規則が不明のため、計算する項目はない（上記）。
			}
		}
	}
}
