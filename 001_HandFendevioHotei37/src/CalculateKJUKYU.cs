using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 受給者（報酬料金等）一覧（KJUKYU1）。読まれる列（C11～C18, C20～C26）はどれも入力・取込の値か、
	/// 訂正用の写し（C23～C25、ConvertTeisei）で、導出される列はない（親の表もない）。PrintKJUKYU が読む C26 も
	/// 画面で選ぶ区分で、繰越で消されるだけ（Derived にはされない）。HOUSYU1 への写し（RelationJyukyusya）と
	/// 支払毎入力の受給者リストは CalculateMain.AdjustCalc が行う。
	/// </summary>
	public class CalculateKJUKYU : ICalculate
	{
		public string FormName { get { return "KJUKYU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
