using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 基本情報（KKIHON_T_*, X_*）。入力された設定値を他のフォームの計算が読むだけで、このフォーム自身に
	/// 導出する項目はない。CalculateMain.Execute は X_/KKIHON の変更をこのフォームから始めるので、
	/// 順序の先頭にあることで後続の全フォームが再計算される。
	/// </summary>
	public class CalculateKKIHON : ICalculate
	{
		public string FormName { get { return "KKIHON"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// 計算する項目はない（上記のとおり）。
		}
	}
}
