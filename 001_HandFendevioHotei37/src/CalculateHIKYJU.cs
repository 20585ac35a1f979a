using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる給与、報酬、年金及び賞金の支払調書（HIKYJU1）。書類の出力（C18）から訂正の表示
	/// C19/C20（今回分）と C119/C120（無効分）を求める（PrintHakushiDialogTeisei の target1/target2/targetType、
	/// CalculateGHKYJU1 の C20・C120 による選択）。合計表は CalculateGHKYJU/CalculateGHKYJU1 が集計する。
	/// </summary>
	public class CalculateHIKYJU : ICalculate
	{
		public string FormName { get { return "HIKYJU"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			TeiseiKubunCalculate(D.T.Tables["HIKYJU1"]);
		}

		/// <summary>
		/// C18 の訂正区分から C19/C20/C119/C120 を書く（CalculateYZRIUK の C18/C19/C118/C119 と同じ規則）。
		/// 非居住者の不動産の使用料等（HIFUDO1）も同じ列を持つ。
		/// </summary>
		internal static void TeiseiKubunCalculate(DataTable table_)
		{
			foreach (DataRow row in table_.Rows)
			{
				byte kubun = (byte)row["C18"];
				row.BeginEdit();
				row["C19"] = HoteiUtility.GetTeiseiKubunText(kubun, true);
				row["C20"] = HoteiUtility.GetTeiseikubunName(kubun, 1);
				row["C119"] = HoteiUtility.GetTeiseiKubunText(kubun, false);
				row["C120"] = HoteiUtility.GetTeiseikubunName(kubun, 2);
				row.EndEdit();
			}
		}
	}
}
