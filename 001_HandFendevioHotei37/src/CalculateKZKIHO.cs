using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 税理士基本情報（KZKIHO_T_*）。入力だけのフォームで、印刷・画面・他の計算が読む導出項目はない。
	/// </summary>
	public class CalculateKZKIHO : ICalculate
	{
		public string FormName { get { return "KZKIHO"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
