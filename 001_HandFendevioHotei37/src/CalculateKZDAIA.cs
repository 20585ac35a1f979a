using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 税務代理権限証書（KZDAIA、項目 KZDAIR_T_*）。CalculateMain は通常の順序の最後と、税理士署名欄の
	/// クリック（ZeirishiCalcExecute）で呼ぶ。KZDAIR_T_1_1_5～11/16～18 は繰越時に Derived 属性にされる
	/// （ConvertKurikoshi）が、どの税理士項目から写すかはこのリポジトリのコードからは決まらないので、
	/// ここでは書かない。PrintKZDAIA は入力された値をそのまま印刷する。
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
