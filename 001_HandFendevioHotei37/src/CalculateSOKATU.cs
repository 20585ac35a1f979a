using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 給与支払報告書（総括表）。総括表は KSITYO1 の各行をそのまま印字し（PrintSOKATU）、その行の導出項目
	/// （C11 と自動計算フラグ）は CalculateKSITYO が計算する。総括表独自に導出する項目はない。
	/// </summary>
	public class CalculateSOKATU : ICalculate
	{
		public string FormName { get { return "SOKATU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
