using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 受給者（報酬料金等）一覧（KJUKYU1）。受給者欄の HOUSYU1 への写し（CalculateMain.RelationJyukyusya）と
	/// 支払毎入力の受給者リスト（SetCustomList GOTRAN_D_1_C303）は CalculateMain.AdjustCalc が毎回行うので、
	/// このフォームで計算する項目はない。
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
