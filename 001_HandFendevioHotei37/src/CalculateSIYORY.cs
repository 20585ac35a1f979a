/*
 * Fills each SIYORY1 row in place: four Copy calls pull recipient and intermediary columns from
 * KFUDOU1 by the key columns C1 to C4, the payer numbers come from KKIHON_T_3_1_1 to _4, and the
 * correction display columns are derived from C17. Each Copy call passes the destination list of
 * SIYORY1 columns first and the KFUDOU1 source list second.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 不動産の使用料等の支払調書（SIYORY1）。不動産等の譲受けの対価（CalculateYZRIUK）と同じ並びで、
	/// 受給者（不動産）情報 KFUDOU1 の写し（C1：支払を受ける者、C2：あっせんをした者、C3/C4：前回提出分の各人）、
	/// 支払者の番号（KKIHON_T_3_1_1‥4）と、書類の出力 C17 からの訂正区分の表示（C18/C19/C118/C119）を行ごとに求める。
	/// 合計表（GHOTEI_T_*）の集計は CalculateGHOTEI/CalculateGHOTEI1 が行う。
	/// </summary>
	public class CalculateSIYORY : Hand.Fendevio.Lambda.ICalculate
	{

		#region ICalculate メンバ

		public string FormName => "SIYORY";

		public void Calculate(Hand.Fendevio.Lambda.DataManager D, System.EventArgs eventArgs_)
		{
			try
			{
				DataTable t = D.T.Tables["SIYORY1"];
				DB.SIYORY1Row row;

				int rowsCount = t.Rows.Count;

				for (int i = 0; i < rowsCount; i++)
				{
					row = t.Rows[i] as DB.SIYORY1Row;
					// All columns of a row are written between BeginEdit and EndEdit, so they are
					// committed together.
					row.BeginEdit();

					// 支払を受ける者：受給者No.・郵便番号・住所と番号（C17/C18）。名称 C15 は画面が写す。
					Copy(D, row, row.C1, "C11 C12 C13 C14 C89 C90", "C11 C12 C13 C14 C17 C18");
					// 支払を受ける者（前回提出分）の番号
					Copy(D, row, row.C3, "C188 C189", "C19 C20");
					// あっせんをした者：受給者No.・住所と番号。名称 C82 は画面と Table_KFUDOU が写す。
					Copy(D, row, row.C2, "C80 C81 C91 C92", "C11 C14 C17 C18");
					// あっせんをした者（前回提出分）の番号
					Copy(D, row, row.C4, "C190 C191", "C19 C20");

					// 支払者の番号（今回・前回提出分）
					row.C93 = D["KKIHON_T_3_1_1"].S;
					row.C94 = D["KKIHON_T_3_1_2"].S;
					row.C192 = D["KKIHON_T_3_1_3"].S;
					row.C193 = D["KKIHON_T_3_1_4"].S;

					row.C18 = HoteiUtility.GetTeiseiKubunText(row.C17, true);
					row.C19 = HoteiUtility.GetTeiseikubunName(row.C17, 1);
					row.C118 = HoteiUtility.GetTeiseiKubunText(row.C17, false);
					row.C119 = HoteiUtility.GetTeiseikubunName(row.C17, 2);

					row.EndEdit();

				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// KFUDOU1 の C1 = key_ の最初の行（VIEWIDX 順）の列 from_ を row_ の列 to_ に写す。該当がなければ既定値（0 か空）にする。
		/// </summary>
		private static void Copy(Hand.Fendevio.Lambda.DataManager D, DataRow row_, object key_, string to_, string from_)
		{
			// The key is put into the filter text as it stands, so key 5 gives "C1 = 5". VIEWIDX
			// order makes the lowest VIEWIDX win when several rows match.
			DataRow[] sel = D.T.Tables["KFUDOU1"].Select("C1 = " + key_.ToString(), "VIEWIDX");
			string[] to = to_.Split(' ');
			string[] from = from_.Split(' ');
			// The two name lists pair by position, so the second and third source names feed the
			// second and third destinations.
			for (int i = 0; i < to.Length; i++)
			{
				// With no match, each destination gets its column default, so values copied on an
				// earlier run are overwritten.
				row_[to[i]] = sel.Length > 0 ? sel[0][from[i]] : row_.Table.Columns[to[i]].DefaultValue;
			}
		}

		#endregion
	}
}
