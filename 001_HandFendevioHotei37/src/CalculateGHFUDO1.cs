using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる不動産の使用料等の支払調書合計表（GHFUDO）の訂正分。CalculateGHKYJU1/CalculateGHAITO1 と同じく
	/// KKIHON_T_1_1_7 が 0 以外（訂正）のときに働き、合計欄 GHFUDO_T_2_* を CalculateGHKYJU1.SumCalculate と同じく
	/// C20 の区分によらず HIFUDO1 の全行から求める（規則は CalculateGHFUDO.SumCalculate）。
	/// 追加・訂正・無効の欄 GHFUDO_T_{1～3}2_* は前回提出分（C1xx）の差し引きを要するので、ここでは書かない。
	/// </summary>
	public class CalculateGHFUDO1 : ICalculate
	{
		public string FormName { get { return "GHFUDO1"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			if (D["KKIHON_T_1_1_7"].I != 0)
			{
				CalculateGHFUDO.SumCalculate(D);
			}
		}
	}
}
