using System;
using System.Data;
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
			foreach (DataRow row in D.T.Tables["HIFUDO1"].Select(string.Empty, "VIEWIDX"))
			{
				Add(t, row, false, 1);
			}
			Write(D, "GHFUDO_T_2_", t);
		}

		/// <summary>前回提出分の区分（C117、ConvertTeisei が C17 から書く）。並びは C17 の 0～2。</summary>
		private static readonly string[] KUBUN = { "一般分", "軽減分", "非課税又は免税分" };

		/// <summary>
		/// 1 行の今回分（previous_ = false: 区分 C17、支払金額 C26～C66、税額 C27～C67）または前回提出分
		/// （true: 区分 C117、C126～C166、C127～C167）を sign_ 倍して t_[行, 列] に足す。
		/// 区分が 3 つ以外の行は列 0 に入り、合計欄には出ない。
		/// </summary>
		internal static void Add(decimal[,] t_, DataRow row_, bool previous_, int sign_)
		{
			string p = previous_ ? "C1" : "C";
			int col = previous_ ? Array.IndexOf(KUBUN, (string)row_["C117"]) + 1 : ((byte)row_["C17"] <= 2 ? (byte)row_["C17"] + 1 : 0);
			decimal pay = 0;
			decimal tax = 0;
			bool paid = false;
			for (int i = 2; i <= 6; i++)
			{
				decimal amount = (decimal)row_[p + i + "6"];
				pay += amount;
				tax += (decimal)row_[p + i + "7"];
				paid |= amount != 0;
			}

			for (int line = 1; line <= ((byte)row_["C16"] == 0 ? 4 : 1); line += 3)
			{
				t_[line, col] += paid ? sign_ : 0;
				t_[line + 1, col] += pay * sign_;
				t_[line + 2, col] += tax * sign_;
			}
		}

		/// <summary>t_ の行 1～6 を prefix_ + "{行}_{列}" に書き、列 4 に計を書く。</summary>
		internal static void Write(DataManager D, string prefix_, decimal[,] t_)
		{
			for (int line = 1; line <= 6; line++)
			{
				// 源泉徴収税額（行 3・6）には免税分（列 3）の欄がない
				int last = (line % 3 == 0) ? 2 : 3;
				decimal sum = 0;
				for (int col = 1; col <= last; col++)
				{
					D[prefix_ + line + "_" + col].C = t_[line, col];
					sum += t_[line, col];
				}
				D[prefix_ + line + "_4"].C = sum;
			}
		}
	}
}
