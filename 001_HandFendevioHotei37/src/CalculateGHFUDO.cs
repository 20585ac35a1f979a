using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 非居住者等に支払われる不動産の使用料等の支払調書合計表（GHFUDO）の合計欄を計算します。
	/// 兄弟の合計表（CalculateGHOTEI/CalculateGHAITO/CalculateGHKYJU）と同じく KKIHON_T_1_1_7 が 0（新規）のときだけ
	/// 合計欄 GHFUDO_T_2_{行}_{列} を HIFUDO1 の全行から求める（訂正のときは CalculateGHFUDO1）。
	/// 集計の規則は非居住者の使用料一覧（PrintHKSIRN の GetNumberOfPeople/GetKingakuKei）と同じ:
	/// 列 1～3 は C17（0 一般分、1 軽減分、2 非課税・免税分）、列 4 は計。行 1 人員（支払金額が 0 でない調書の数）、
	/// 行 2 支払金額（C26～C66）、行 3 源泉徴収税額（C27～C67、免税分の欄はない）。行 4～6 は同じ集計の
	/// うち提出するもの（C16 = 0、調書に ○ を印字する行。CalculateGHKYJU1 の行 6～11 と同じ区分け）。
	/// </summary>
	public class CalculateGHFUDO : ICalculate
	{
		public string FormName { get { return "GHFUDO"; } }

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			if (D["KKIHON_T_1_1_7"].I == 0)
			{
				SumCalculate(D);
			}
		}

		/// <summary>HIFUDO1 の全行を GHFUDO_T_2_* に集計する（CalculateGHFUDO1 の訂正時の合計欄も同じ）。</summary>
		internal static void SumCalculate(DataManager D)
		{
			decimal[,] t = new decimal[7, 4];

			foreach (DB.HIFUDO1Row row in D.T.Tables["HIFUDO1"].Select(string.Empty, "VIEWIDX"))
			{
				// 区分が 3 つ以外の行は列 0 に入り、合計欄には出ない
				int col = row.C17 <= 2 ? row.C17 + 1 : 0;
				decimal pay = row.C26 + row.C36 + row.C46 + row.C56 + row.C66;
				decimal tax = row.C27 + row.C37 + row.C47 + row.C57 + row.C67;
				bool paid = row.C26 != 0 || row.C36 != 0 || row.C46 != 0 || row.C56 != 0 || row.C66 != 0;

				for (int line = 1; line <= (row.C16 == 0 ? 4 : 1); line += 3)
				{
					t[line, col] += paid ? 1 : 0;
					t[line + 1, col] += pay;
					t[line + 2, col] += tax;
				}
			}

			for (int line = 1; line <= 6; line++)
			{
				// 源泉徴収税額（行 3・6）には免税分（列 3）の欄がない
				int last = (line % 3 == 0) ? 2 : 3;
				decimal sum = 0;
				for (int col = 1; col <= last; col++)
				{
					D[string.Format("GHFUDO_T_2_{0}_{1}", line, col)].C = t[line, col];
					sum += t[line, col];
				}
				D[string.Format("GHFUDO_T_2_{0}_4", line)].C = sum;
			}
		}
	}
}
