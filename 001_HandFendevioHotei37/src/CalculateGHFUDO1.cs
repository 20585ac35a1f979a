using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる不動産の使用料等の支払調書合計表（GHFUDO）の訂正分（合計・追加・訂正・無効の各欄
	/// GHFUDO_T_{0～3}2_*）。CalculateGHKYJU1/CalculateGHAITO1 と同じく KKIHON_T_1_1_7 が 0 以外（訂正）のときに働く。
	/// 集計規則は CalculateGHFUDO と同じ理由でこのリポジトリのコードからは決まらないので、欄を書かない。
	/// </summary>
	public class CalculateGHFUDO1 : ICalculate
	{
		public string FormName { get { return "GHFUDO1"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			if (D["KKIHON_T_1_1_7"].I != 0)
			{
				// 集計規則が不明のため、計算する項目はない（上記）。
			}
		}
	}
}
