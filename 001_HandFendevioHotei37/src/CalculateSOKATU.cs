using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 給与支払報告書（総括表）。総括表は KSITYO1 の各行を印字し（PrintSOKATU）、報告人員は提出市町村が
	/// その行である社員（KSYAIN1.C2 = C1、R_KSITYO1）を数える: C49 特別徴収（KSYAIN1.C23 = 0）、
	/// C58 普通徴収のうち源泉徴収票の退職欄が○（KOBETU6.C1107）、C59 その他の普通徴収、C48 その合計
	/// （PrintSTYORN2 は C48 が 0 でなければ C49/C58/C59 を 0 でも印字する）。
	/// </summary>
	public class CalculateSOKATU : ICalculate
	{
		public string FormName { get { return "SOKATU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			string[] cols = { "C49", "C58", "C59", "C48" };
			foreach (DB.KSITYO1Row krow in D.T.Tables["KSITYO1"].Rows)
			{
				int[] n = new int[4];
				foreach (DB.KSYAIN1Row srow in krow.GetChildRows("R_KSITYO1"))
				{
					DB.KOBETU6Row row6 = srow.GetParentRow("R_KOBETU6") as DB.KOBETU6Row;
					n[srow.C23 == 0 ? 0 : row6 != null && row6.C1107 == "○" ? 1 : 2]++;
					n[3]++;
				}
				for (int i = 0; i < cols.Length; i++)
				{
					if (Utility.DataFieldInputCheck(krow, cols[i])) krow[cols[i]] = n[i];
				}
			}
		}
	}
}
