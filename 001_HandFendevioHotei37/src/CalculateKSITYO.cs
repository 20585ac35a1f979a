/*
 * For each KSITYO1 row, sets flag A_C11 to 1 when setting KKIHON_T_1_1_8 is 0 and C17 has text,
 * otherwise to 2. C11 is copied from C19 when Lambda.Utility.DataFieldInputCheck accepts the flag.
 * When the setting is not 0, C16 to C20 are cleared. The C11 values are then passed to
 * SetCustomList under KSYAIN_D_1_C19.
 */
using Hand.Fendevio.Lambda;
using System;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
	public class CalculateKSITYO : ICalculate
	{
		#region ICalculate メンバ

		public string FormName
		{
			get { return "KSITYO"; }
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				DataRow[] drs = D.T.Tables["KSITYO1"].Select("");

				DB.KSITYO1Row krow;
				int nLen = drs.Length;

				// 「障　害　者　等」欄に自動計算の結果を表示するかどうかを設定する
				// 0:障　害　者　等自動計算の結果を表示する
				// 0以外:障　害　者　等自動計算の結果を表示しない
				bool bAutoKeisan = D["KKIHON_T_1_1_8"].I == 0;

				for (int i = 0; i < nLen; i++)
				{
					krow = drs[i] as DB.KSITYO1Row;
					krow.BeginEdit();

					krow.A_C11 =  bAutoKeisan && krow.C17 != "" ? (byte)1 : (byte)2;
					if (Lambda.Utility.DataFieldInputCheck(krow.A_C11))
					{
						krow.C11 = krow.C19;
					}

					if(!bAutoKeisan)
					{
						krow.C16 = "";
						krow.C17 = "";
						krow.C18 = "";
						krow.C19 = "";
						krow.C20 = "";
					}
					krow.EndEdit();
				}

				// Runs after the loop so that the list is built from the updated C11 values.
				CalculateMain.SetCustomList(D, "KSYAIN_D_1_C19", "KSITYO1", "C11");
			}
			catch { throw; }
		}
	}
	#endregion
}
