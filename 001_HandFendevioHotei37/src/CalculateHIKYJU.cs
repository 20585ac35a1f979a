using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる給与、報酬、年金及び賞金の支払調書（HIKYJU1）。入力だけの調書で、合計表
	/// （GHKYJU_T_*）は CalculateGHKYJU（新規）と CalculateGHKYJU1（訂正）が HIKYJU1 から集計する。
	/// </summary>
	public class CalculateHIKYJU : ICalculate
	{
		public string FormName { get { return "HIKYJU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
