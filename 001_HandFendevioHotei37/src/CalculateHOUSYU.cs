using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 報酬、料金、契約金及び賞金の支払調書（HOUSYU1）。受給者欄は CalculateMain.RelationJyukyusya が写し、
	/// 合計表の集計は CalculateGHOTEI/CalculateGHOTEI1 が HOUSYU1 から行う。支払調書の行に導出する項目はない。
	/// </summary>
	public class CalculateHOUSYU : ICalculate
	{
		public string FormName { get { return "HOUSYU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
