using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 基本情報（KKIHON_T_*, X_*）。納期の特例の期間の月（上期 KKIHON_T_1_1_10～_12、下期 _14～_16）を計算する。
	/// この 4 項目は繰越時に Derived にされ（ConvertKurikoshi）、新規作成では既定値がないが、
	/// PrintHakushiDialog.GetNIPPANEffectivelyMonth・HoteiUtility.GetIsInputNIPPAN・PrintNKANRI が
	/// 月の添字として読む（開始月 0 では添字 -1）。上書きされた値（属性 s）はそのまま残す。
	/// 給与の支給月日 KKIHON_T_2_1_2～13・2_2_1～12 も繰越時に Derived にされるが、元になる項目が
	/// 2_1_1 しかなく（13 回目の月も、どの日もそこからは決まらない）、コードに式がないので書かない。
	/// CalculateMain.Execute は X_/KKIHON の変更をこのフォームから始めるので、順序の先頭にあることで
	/// 後続の全フォームが再計算される。
	/// </summary>
	public class CalculateKKIHON : ICalculate
	{
		public string FormName { get { return "KKIHON"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// 納期の特例：上期 1～6 月、下期 7～12 月（PrintHakushiDialog.IsID が NIPPAN を不要とする標準の期間）
				SetMonth(D, "KKIHON_T_1_1_10", 1);
				SetMonth(D, "KKIHON_T_1_1_12", 6);
				SetMonth(D, "KKIHON_T_1_1_14", 7);
				SetMonth(D, "KKIHON_T_1_1_16", 12);

				// 申告の種類（0 新規 1 訂正）をデータのヘッダの提出区分へ（データの一覧・状態表示が読む）
				D[HoteiUtility.SOSINKUBUN].I = D["KKIHON_T_1_1_7"].I;
			}
			catch
			{
				throw;
			}
		}

		private static void SetMonth(DataManager D, string fieldName_, int month_)
		{
			if (Utility.DataFieldInputCheck((byte)D[fieldName_].A))
			{
				D[fieldName_].I = month_;
			}
		}
	}
}
