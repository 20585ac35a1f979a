using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる不動産の使用料等の支払調書合計表（GHFUDO）の訂正分。CalculateGHKYJU1/CalculateGHAITO1 と同じく
	/// KKIHON_T_1_1_7 が 0 以外（訂正）のときに働き、0 のときは追加・訂正・無効の欄を 0 にする。
	/// 合計欄 GHFUDO_T_2_* は C20 の区分によらず HIFUDO1 の全行から求め（規則は CalculateGHFUDO.SumCalculate）、
	/// 追加・訂正・無効の欄 GHFUDO_T_{1～3}2_* は CalculateGHKYJU1 と同じ選び方で求める（C20/C120 は CalculateHIFUDO が書く）:
	/// 追加（C20 = 追加）は今回分から前回提出分を引き、訂正（C20 = 訂正）は今回分、無効（C120 = 無効、書類の出力 C18 が
	/// 1 か 3）は前回提出分で、C18 が 3（合計表のみ）の行はそこから今回分を引く。
	/// </summary>
	public class CalculateGHFUDO1 : ICalculate
	{
		public string FormName { get { return "GHFUDO1"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			decimal[][,] t = { new decimal[7, 4], new decimal[7, 4], new decimal[7, 4] };
			if (D["KKIHON_T_1_1_7"].I != 0)
			{
				CalculateGHFUDO.SumCalculate(D);
				foreach (DataRow row in D.T.Tables["HIFUDO1"].Select(string.Empty, "VIEWIDX"))
				{
					string joken = (string)row["C20"];
					if (joken == "追　加")
					{
						CalculateGHFUDO.Add(t[0], row, false, 1);
						CalculateGHFUDO.Add(t[0], row, true, -1);
					}
					else if (joken == "訂　正")
					{
						CalculateGHFUDO.Add(t[1], row, false, 1);
					}

					if ((string)row["C120"] == "無　効")
					{
						CalculateGHFUDO.Add(t[2], row, true, 1);
					}
					if ((byte)row["C18"] == 3)
					{
						CalculateGHFUDO.Add(t[2], row, false, -1);
					}
				}
			}

			string[] names = { "追　加", "訂　正", "無　効" };
			for (int n = 1; n <= 3; n++)
			{
				CalculateGHFUDO.Write(D, "GHFUDO_T_" + n + "2_", t[n - 1]);
				if (D["KKIHON_T_1_1_7"].I != 0)
				{
					// 左上の提出区分（PrintGHFUDO が 2～4 に置き換える）
					D["GHFUDO_T_" + n + "1_1_4"].S = names[n - 1];
				}
			}
		}
	}
}
