/*
 * Implements ICalculate for the GHOTEI form by running CalculateGHOTEI1's SumCalculate on the
 * DataManager only while KKIHON_T_1_1_7 is zero.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 概況書(H28以含む)合計を計算します
	/// </summary>
	public class CalculateGHOTEI : ICalculate
	{
		public string FormName { get {return "GHOTEI";}}

		/// <summary>
		/// 入力した情報から他の情報を計算します。
		/// </summary>
		/// <param name="D"></param>
		/// <param name="eventArgs_"></param>
		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// Any nonzero value, such as 1, skips the summation entirely, so this call does
			// nothing.
			if(D["KKIHON_T_1_1_7"].I == 0)
			{
				CalculateGHOTEI1 CGHOTEI1 = new CalculateGHOTEI1();
				CGHOTEI1.SumCalculate(D);
			}
		}
	}
}
