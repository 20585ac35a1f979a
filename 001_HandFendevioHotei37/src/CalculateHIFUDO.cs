/*
 * Fills the correction labels of every HIFUDO1 row by running the HIKYJU1 routine on that table,
 * so both tables follow one rule.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる不動産の使用料等の支払調書（HIFUDO1）。HIKYJU1 と同じく書類の出力（C18）から
	/// 訂正の表示 C19/C20/C119/C120 を求める（CalculateGHFUDO1 の追加・訂正・無効の選択が読む）。
	/// </summary>
	public class CalculateHIFUDO : ICalculate
	{
		public string FormName { get { return "HIFUDO"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			CalculateHIKYJU.TeiseiKubunCalculate(D.T.Tables["HIFUDO1"]);
		}
	}
}
