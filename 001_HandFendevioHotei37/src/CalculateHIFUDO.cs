using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる不動産の使用料等の支払調書（HIFUDO1）。入力だけの調書で、行に導出する項目はない。
	/// </summary>
	public class CalculateHIFUDO : ICalculate
	{
		public string FormName { get { return "HIFUDO"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
