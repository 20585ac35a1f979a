using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 不動産の使用料等の支払調書（SIYORY1）。入力だけの調書で、合計表（GHOTEI_T_*）の集計は
	/// CalculateGHOTEI/CalculateGHOTEI1 が SIYORY1 から行う。行に導出する項目はない。
	/// </summary>
	public class CalculateSIYORY : ICalculate
	{
		public string FormName { get { return "SIYORY"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
