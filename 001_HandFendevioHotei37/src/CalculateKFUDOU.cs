using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 受給者（不動産）一覧（KFUDOU1）。読まれる列（C11～C18）は入力・取込の値、C19～C21 は訂正用の写し
	/// （ConvertTeisei）で、導出される列はない。FUDOUSAN_LIST の作り直しは CalculateMain.AdjustCalc が、
	/// 各調書（SIYORY1/YZRIUK1/ASSENN1）への写しはそれぞれの計算クラスが行う。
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
