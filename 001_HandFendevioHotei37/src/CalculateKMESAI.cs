using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 給与・賞与明細（KMESAI1）の計算。
	/// 列 C{13+c}{nn}: c = 0～12 が給与１～13回目、c = 13～17 が賞与１～５回目（Table_KMESAI の処理月）。
	/// 項目 nn: 01 総支給金額, 02 非課税分, 03 差引, 04 健康保険, 19 介護保険, 05 厚生年金, 06 雇用保険,
	/// 07 その他保険料, 08 計, 09 社保控除後, 10 税率, 11 所得税, 12 住民税, 13 その他控除額, 14 控除額計,
	/// 15 差引支給額, 16 扶養者数（FormTextIO の KMESAI 見出し順）。
	/// 取込・入力されない 03/08/09/14/15 を各行で求め、処理月ごとの合計を KMESAI_T_1_{c+1}_{n} に置く
	/// （Table_KMESAI のフッター、PrintKMESAI の合計行、白紙印刷の月判定が読む）。
	/// </summary>
	public class CalculateKMESAI : ICalculate
	{
		/// <summary>合計を持つ項目（PrintKMESAI.SetData が読む項目）</summary>
		private static readonly int[] SUM_ITEMS = new int[] { 1, 2, 3, 4, 19, 5, 6, 7, 8, 9, 11, 12, 13, 14, 15 };

		public string FormName
		{
			get { return "KMESAI"; }
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				DataRow[] rows = D.T.Tables["KMESAI1"].Select("", "VIEWIDX");

				for (int c = 0; c < 18; c++)
				{
					int p = 13 + c;
					decimal[] sum = new decimal[20];

					foreach (DataRow row in rows)
					{
						row.BeginEdit();
						// 差引 = 総支給金額 - 非課税分
						row[Col(p, 3)] = Get(row, p, 1) - Get(row, p, 2);
						// 計 = 社会保険料等の合計
						row[Col(p, 8)] = Get(row, p, 4) + Get(row, p, 19) + Get(row, p, 5) + Get(row, p, 6) + Get(row, p, 7);
						// 社保控除後 = 差引 - 計
						row[Col(p, 9)] = Get(row, p, 3) - Get(row, p, 8);
						// 控除額計 = 計 + 所得税 + 住民税 + その他控除額
						row[Col(p, 14)] = Get(row, p, 8) + Get(row, p, 11) + Get(row, p, 12) + Get(row, p, 13);
						// 差引支給額 = 総支給金額 - 控除額計
						row[Col(p, 15)] = Get(row, p, 1) - Get(row, p, 14);
						row.EndEdit();

						foreach (int n in SUM_ITEMS)
						{
							sum[n] += Get(row, p, n);
						}
					}

					foreach (int n in SUM_ITEMS)
					{
						D[string.Format("KMESAI_T_1_{0}_{1}", c + 1, n)].C = sum[n];
					}
				}
			}
			catch
			{
				throw;
			}
		}

		private static string Col(int p_, int n_)
		{
			return string.Format("C{0}{1:00}", p_, n_);
		}

		private static decimal Get(DataRow row_, int p_, int n_)
		{
			object o = row_[Col(p_, n_)];
			return o == DBNull.Value ? 0M : Convert.ToDecimal(o);
		}
	}
}
