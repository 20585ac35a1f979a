using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 税務代理権限証書（KZDAIA、項目 KZDAIR_T_*）。CalculateMain は通常の順序の最後と、税理士署名欄の
	/// クリック（ZeirishiCalcExecute）で呼ぶ。繰越時に Derived にされる KZDAIR_T_1_1_5～11/16～18 のうち
	/// コードが読むのは _8 だけ（PrintKZDAIA が税理士の住所として ZeirishiAddressStringAdjust で折り返す）で、
	/// 税理士の項目（X_ZEIRISHI*）に住所はなく、ほかの項目もどれから写すかが決まらない。2_1_6～10、5_9_3/102/11、
	/// 8_1_7 も同じく元になる項目がコードにないので、ここでは書かない。
	/// </summary>
	public class CalculateKZDAIA : ICalculate
	{
		public string FormName { get { return "KZDAIA"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記）。
		}
	}
}
