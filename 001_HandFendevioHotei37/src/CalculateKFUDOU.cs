using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 受給者（不動産）一覧（KFUDOU1）。FUDOUSAN_LIST の作り直しは CalculateMain.AdjustCalc が行い、
	/// 各調書（SIYORY1/YZRIUK1/ASSENN1）への写しはそれぞれの計算クラスが行うので、計算する項目はない。
	/// </summary>
	public class CalculateKFUDOU : ICalculate
	{
		public string FormName { get { return "KFUDOU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
