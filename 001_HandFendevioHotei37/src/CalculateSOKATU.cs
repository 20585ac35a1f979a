using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 給与支払報告書（総括表）。総括表は KSITYO1 の各行を印字し（PrintSOKATU）、C11 と自動計算フラグは
	/// CalculateKSITYO が計算する。KSITYO1 の A_C22～24/28～30/33～44/47～50/53/57～59 は繰越時に Derived に
	/// される（ConvertKurikoshi）が、そのうち列のあるのは C48/C49/C53/C58/C59 で、コードは PrintSTYORN2 が
	/// 「C48 が 0 でなければ C49/C58/C59 を 0 でも印字する」と読むだけ。何を数えるかはコードから決まらないので書かない。
	/// </summary>
	public class CalculateSOKATU : ICalculate
	{
		public string FormName { get { return "SOKATU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
