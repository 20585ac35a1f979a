using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 税理士情報（KZKIHO_KIHON）。項目は X_ZEIRISHI*（合計表・総括表が読む）と KZKIHO_T_1_1_11 で、
	/// どれも入力だけ（繰越でも Derived にされず、導出する式もない）なので計算する項目はない。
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
