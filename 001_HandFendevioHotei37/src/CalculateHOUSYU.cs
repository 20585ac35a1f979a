using System;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 報酬、料金、契約金及び賞金の支払調書（HOUSYU1）。書類の出力 C101 からの訂正区分の名称（C107：訂正/追加、
	/// C207：無効）と、支払者の番号（C176/C177、前回提出分 C275/C276 ← KKIHON_T_3_1_1‥4）を行ごとに求める。
	/// 受給者欄は CalculateMain.RelationJyukyusya が写し、合計表の集計は CalculateGHOTEI/CalculateGHOTEI1 が行う。
	/// </summary>
	public class CalculateHOUSYU : Hand.Fendevio.Lambda.ICalculate
	{

		#region ICalculate メンバ

		public string FormName => "HOUSYU";

		public void Calculate(Hand.Fendevio.Lambda.DataManager D, System.EventArgs eventArgs_)
		{
			try
			{
				DataTable t = D.T.Tables["HOUSYU1"];
				DB.HOUSYU1Row row;

				int rowsCount = t.Rows.Count;

				for (int i = 0; i < rowsCount; i++)
				{
					row = t.Rows[i] as DB.HOUSYU1Row;
					row.BeginEdit();

					// 支払者の番号（今回・前回提出分）
					row.C176 = D["KKIHON_T_3_1_1"].S;
					row.C177 = D["KKIHON_T_3_1_2"].S;
					row.C275 = D["KKIHON_T_3_1_3"].S;
					row.C276 = D["KKIHON_T_3_1_4"].S;

					// C101 gives the name in two forms: 1 (訂正/追加) and 2 (無効).
					row.C107 = HoteiUtility.GetTeiseikubunName(row.C101, 1);
					row.C207 = HoteiUtility.GetTeiseikubunName(row.C101, 2);

					row.EndEdit();

				}
			}
			catch
			{
				throw;
			}
		}

		#endregion
	}
}
