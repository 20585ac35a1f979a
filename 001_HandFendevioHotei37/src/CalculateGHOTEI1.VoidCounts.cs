/*
 * Counts, per judgement item, how many KFUDOU1 rows meet a condition over their related rows in
 * the SIYORY1, YZRIUK1 and ASSENN1 tables, returning each count as a decimal. Each counting method
 * walks KFUDOU1 once, gathers the detail rows tied to that row's C1 key, and adds at most one per
 * KFUDOU1 row, so a result never exceeds the KFUDOU1 row count. Filtering uses DataView row
 * filters and Select expressions, and in GetAssennPersonnel the edited rows belong to copies made
 * by ToTable. AllZeroCalculate resets the GHOTEI result entries of the DataManager, and
 * IsNencyoKubun reads a C401 code from KOBETU2 by view index.
 */
using Hand.Fendevio.Lambda;
using System.Data;
using System.Linq;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 判定用を計算する
	/// </summary>
	public partial class CalculateGHOTEI1 : ICalculate
	{
		#region [ 判定用 ]

		// 5:同上欄に「0」が記載されている場合（「0」以外の記載があれば、エラーとなり報告データを作成することはできません。）
		// 5-1:表2内の「（本年度）」に「0」と記載されているすべてについて、
		// 同じ宛名番号の表2内の1件以上の「国税の更正」に「1」以外の数値が記載されていること、
		// 表3内の1件以上の「国税の更正-その他」に文字が記載されていること、
		// 又は、
		// 表2内の「（本年度）」に「0」と記載されているすべてについて、同じ宛名番号の表3内の（本年度）に「0」と記載されておらず、
		// 1件以上の「国税の更正」に「1」以外の数値が記載されていること
		// 5-2:表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「3」
		// （下記5-3に定めるものを除く。）と記載されており、
		// かつ、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「0」
		// （下記5-3に定めるものを除く。）又は「2」と記載されていないこと
		// 5-3 表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「3」と記載されており、
		// かつ、表3内の同じ宛名番号の表３内の「国税の更正」に「0」と記載されており、
		// 同じ宛名番号の表3内の各年度税額に「0」と記載されている場合、
		// 又は、
		// 表2内の「（本年度）」に「0」と記載されているすべてについて、
		// 同じ宛名番号の表3内の1件以上の「国税の更正」に「3」と記載されていること
		// （かつ、表3内の「（本年度）」に「0」と記載されておらず、ここが記載されている場合は、
		// 「国税の更正-その他」に文字が記載されていないこと。）。
		#region [ 表３５ ]
		private decimal GHOTEI_T_35_1_1(DataManager D)
		{
			// The branches below are exclusive, so each KFUDOU1 row adds one at most.
			decimal ret = decimal.Zero;

			foreach(DataRow K in D.T.Tables["KFUDOU1"].Rows)
			{
				// SIYORY1 rows whose C1 equals this KFUDOU1 row's C1 are copied into a new table
				// that keeps only the columns the filters below use.
				DataTable Y = new DataView(D.T.Tables["SIYORY1"]) { RowFilter = string.Format("C1 = {0}", K["C1"]) }.ToTable(false, new string[] { "C17", "C25", "C35", "C45", "C55", "C65", "C125", "C135", "C145", "C155", "C165" });

				// First case: some row has C17 = 1 and a nonzero sum of C125, C135, C145, C155 and
				// C165. Select("") returns every row of the filtered copy, so its length is the
				// match count.
				if(new DataView(Y) { RowFilter = "(C17 = 1) AND ((C125 + C135 + C145 + C155 + C165) <> 0)" }.ToTable().Select("").Length != 0)
				{
					ret++;
				}
				else if(new DataView(Y) { RowFilter = "(C17 = 3) AND ((C25 + C35 + C45 + C55 + C65) = 0)"}.ToTable().Select("").Length != 0)
				{
					// Reached only when a C17 = 3 row has C25 through C65 summing to zero. The row
					// then counts only if no C17 = 0 row has a nonzero C25–C65 sum and no C17 = 2
					// row has a nonzero C125–C165 sum. For example, rows {C17 = 3, all amounts 0}
					// and {C17 = 0, C25 = 100} stop here and add nothing.
					if(new DataView(Y) { RowFilter = "(C17 = 0) AND ((C25 + C35 + C45 + C55 + C65) <> 0)" }.ToTable().Select("").Length == 0)
					{
						if(new DataView(Y) { RowFilter = "(C17 = 2) AND ((C125 + C135 + C145 + C155 + C165) <> 0)" }.ToTable().Select("").Length == 0)
						{
							ret++;
						}
					}
				}
			}
			// An empty KFUDOU1 gives zero.
			return ret;
		}
		#endregion

		// 6:同上欄に「0」以外の記載がすべて同じ宛名番号の表3内の「国税の更正」に「3」（下記6-1に定めるものを除く）と記載されており、かつ、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「0」（下記6-1に定めるものを除く）又は「2」と記載されていないこと
		// （※）。
		// 6-1 「国税の更正」に「3」と記載されており、かつ、同じ宛名番号の表3内の「国税の更正」に「0」と記載されており、
		// 「（本年度」に「0」と記載されている場合（ここが記載されている場合は、ここに「0」が記載されていること。）
		// （※）6について、表3内を確認し、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に
		// 「0」又は「2」と記載がある場合、報告データを作成することはできないこととされている。
		#region [ 表３５ ]
		private decimal GHOTEI_T_35_1_3(DataManager D)
		{
			decimal ret = decimal.Zero;

			foreach(DataRow K in D.T.Tables["KFUDOU1"].Rows)
			{
				// This is the same lookup as GHOTEI_T_35_1_1, but C16 is also kept because the
				// exclusion filter below tests it.
				DataTable Y = new DataView(D.T.Tables["SIYORY1"]) { RowFilter = string.Format("C1 = {0}", K["C1"]) }.ToTable(false, new string[] { "C16", "C17", "C25", "C35", "C45", "C55", "C65", "C125", "C135", "C145", "C155", "C165" });

				if(new DataView(Y) { RowFilter = "(C17 = 1) AND ((C125 + C135 + C145 + C155 + C165) <> 0)" }.ToTable().Select("").Length != 0)
				{
					ret++;
				}
				else if(new DataView(Y) { RowFilter = "(C17 = 3)" }.ToTable().Select("").Length != 0)
				{
					// Unlike GHOTEI_T_35_1_1, any C17 = 3 row opens this branch whatever its
					// amounts. Only a row with C17 = 0, C16 = 0 and a nonzero C25–C65 sum blocks
					// the count, and C17 = 2 rows are not checked.
					if(new DataView(Y) { RowFilter = "(C17 = 0) AND (C16 = 0) AND ((C25 + C35 + C45 + C55 + C65) <> 0)" }.ToTable().Select("").Length == 0)
					{
						ret++;
					}
				}
			}
			return ret;
		}
		#endregion

		// 7:同上欄に「0」以外の記載がすべて同じ宛名番号の表3内の「国税の更正」に「3」（下記7-1に定めるものを除く）と記載されており、かつ、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「0」（下記7-1に定めるものを除く）又は「2」と記載されていないこと（※）。
		// 7-1 表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「3」と記載されており、かつ、表3内の同じ宛名番号の表３内の「国税の更正」に「0」と記載されており、同じ宛名番号の表3内の各年度税額に「0」と記載されている場合
		// （※）7の条件については、表3内のみ確認することとされている。

		#region [ 表３６ ]
		private decimal GHOTEI_T_36_1_1(DataManager D)
		{
			decimal ret = decimal.Zero;

			foreach(DataRow K in D.T.Tables["KFUDOU1"].Rows)
			{
				// This follows the GHOTEI_T_35_1_1 scheme over YZRIUK1, with three amounts per
				// side: C30, C50 and C70 against C130, C150 and C170.
				DataTable Y = new DataView(D.T.Tables["YZRIUK1"]) { RowFilter = string.Format("C1 = {0}", K["C1"]) }.ToTable(false, new string[] { "C17", "C30", "C50", "C70", "C130", "C150", "C170" });

				if(new DataView(Y) { RowFilter = "(C17 = 1) AND ((C130 + C150 + C170) <> 0)" }.ToTable().Select("").Length != 0)
				{
					ret++;
				}
				else if(new DataView(Y) { RowFilter = "(C17 = 3) AND ((C30 + C50 + C70) = 0)" }.ToTable().Select("").Length != 0)
				{
					// Besides the C17 = 3 row with a zero C30+C50+C70, the row counts only if no
					// C17 = 0 row has a nonzero C30+C50+C70 and no C17 = 2 row has a nonzero
					// C130+C150+C170.
					if(new DataView(Y) { RowFilter = "(C17 = 0) AND ((C30 + C50 + C70) <> 0)" }.ToTable().Select("").Length == 0)
					{
						if(new DataView(Y) { RowFilter = "(C17 = 2) AND ((C130 + C150 + C170) <> 0)" }.ToTable().Select("").Length == 0)
						{
							ret++;
						}
					}
				}
			}
			return ret;
		}
		#endregion

		// 9:同上欄に「0」以外の記載がすべて同じ宛名番号の表3内の「国税の更正」に「3」（下記9-1に定めるものを除く）と記載されており、かつ、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「0」（下記9-1に定めるものを除く）又は「2」と記載されていないこと
		// （※）。
		// 9-1 「国税の更正」に「3」と記載されており、かつ、同じ宛名番号の表3内の「国税の更正」に「0」と記載されており、の「（本年度」に「0」と記載されている場合（ここが記載されている場合は、ここに「0」が記載されていること。）
		// （※）9について、表3内を確認し、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「0」又は「2」と記載がある場合、報告データを作成することはできないこととされている。

		#region [ 表３６ ]
		private decimal GHOTEI_T_36_1_3(DataManager D)
		{
			decimal ret = decimal.Zero;

			foreach(DataRow K in D.T.Tables["KFUDOU1"].Rows)
			{
				// This is the YZRIUK1 counterpart of GHOTEI_T_35_1_3; C16 is carried for the
				// exclusion filter.
				DataTable Y = new DataView(D.T.Tables["YZRIUK1"]) { RowFilter = string.Format("C1 = {0}", K["C1"]) }.ToTable(false, new string[] { "C16", "C17", "C30", "C50", "C70", "C130", "C150", "C170" });

				if(new DataView(Y) { RowFilter = "(C17 = 1) AND ((C130 + C150 + C170) <> 0)" }.ToTable().Select("").Length != 0)
				{
					ret++;
				}
				else if(new DataView(Y) { RowFilter = "(C17 = 3)" }.ToTable().Select("").Length != 0)
				{
					// Any C17 = 3 row counts unless a row with C17 = 0, C16 = 0 and a nonzero
					// C30+C50+C70 exists.
					if(new DataView(Y) { RowFilter = "(C17 = 0) AND (C16 = 0) AND ((C30 + C50 + C70) <> 0)" }.ToTable().Select("").Length == 0)
					{
						ret++;
					}
				}
			}
			return ret;
		}
		#endregion

		// 13:同上欄に「0」以外の記載がすべて同じ宛名番号の表3内の「国税の更正」に「3」（下記13-1に定めるものを除く）と記載されており、かつ、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「0」（下記13-1に定めるものを除く）又は「2」と記載されていないこと
		// （※）。
		// 13-1 「国税の更正」に「3」と記載されており、かつ、同じ宛名番号の表3内の「国税の更正」に「0」と記載されており、
		// 「（本年度」に「0」と記載されている場合（ここが記載されている場合は、ここに「0」が記載されていること。）
		// （※）13について、表3内を確認し、表3内の「（本年度）」に「0」以外の記載がすべて同じ宛名番号の表３内の「国税の更正」に「0」又は「2」と記載がある場合、報告データを作成することはできないこととされている。
		#region [ 表３７ ]
		private decimal GHOTEI_T_37_1_3(DataManager D)
		{
			decimal ret = decimal.Zero;

			foreach(DataRow K in D.T.Tables["KFUDOU1"].Rows)
			{
				// This is the ASSENN1 counterpart of GHOTEI_T_35_1_3, with two amounts per side:
				// C26 and C36 against C126 and C136.
				DataTable Y = new DataView(D.T.Tables["ASSENN1"]) { RowFilter = string.Format("C1 = {0}", K["C1"]) }.ToTable(false, new string[] { "C16", "C17", "C26", "C36", "C126", "C136" });

				// A C17 = 1 row with a nonzero C126+C136 counts at once.
				if(new DataView(Y) { RowFilter = "(C17 = 1) AND ((C126 + C136) <> 0)" }.ToTable().Select("").Length != 0)
				{
					ret++;
				}
				else if(new DataView(Y) { RowFilter = "(C17 = 3)" }.ToTable().Select("").Length != 0)
				{
					// Otherwise a C17 = 3 row counts unless some row with C17 = 0 and C16 = 0 has
					// a nonzero C26+C36.
					if(new DataView(Y) { RowFilter = "(C17 = 0) AND (C16 = 0) AND ((C26 + C36) <> 0)" }.ToTable().Select("").Length == 0)
					{
						ret++;
					}
				}
			}
			return ret;
		}
		#endregion

		// 34-1  分離適用配当等に関して外国居住者等所得課税方式を適用する申請者につき、同じ宛名番号の表3内の外国居住者等所得課税方式明細欄に「2」が記載されているときは、
		// ○同じ宛名番号の表3内の「配当所得割額（特例適用後）」及び「配当所得に対する所得割額の控除額（特例適用後）」に、同じ宛名番号の表3内の「配当所得割額（特例適用前）」及び
		// 「配当所得に対する所得割額の控除額（特例適用前）」又は申請者の「配当所得割額（計算②－計算①）」及び「配当所得に対する所得割額の控除額（計算②－計算①）」のいずれかが記載されていること
		// 当該申請者と同じ宛名番号の表3内の外国居住者等所得課税方式明細欄に「3」が記載されている者につき、同じ宛名番号の表3内の「配当所得割額（特例適用後）」
		// 及び「配当所得に対する所得割額の控除額（特例適用後）」に、同じ宛名番号の表3内の「配当所得割額（特例適用前）」及び
		// 「配当所得に対する所得割額の控除額（特例適用前）」又は当該申請者の「配当所得割額（計算②－計算①）」及び「配当所得に対する所得割額の控除額（計算②－計算①）」のいずれかが記載されていること
		#region [ 表３７ ]
		private decimal GHOTEI_T_37_2_2(DataManager D)
		{
			// This method queries SIYORY1 and YZRIUK1 directly with Select, writing the key and
			// codes as quoted literals. In each paired test the amount column is C87 for SIYORY1
			// and C97 for YZRIUK1.
			decimal ret = decimal.Zero;
			foreach(DataRow K in D.T.Tables["KFUDOU1"].Rows)
			{
				if(D.T.Tables["SIYORY1"].Select("C2 = '" + K["C1"].ToString() + "' AND C4 = '" + K["C1"].ToString() + "' AND C19 = '訂　正' AND C87 <> '0'").Length != 0
					|| D.T.Tables["YZRIUK1"].Select("C2 = '" + K["C1"].ToString() + "' AND C4 = '" + K["C1"].ToString() + "' AND C19 = '訂　正' AND C97 <> '0'").Length != 0)
				{
					ret++;
				}
				else if(D.T.Tables["SIYORY1"].Select("C2 = '" + K["C1"].ToString() + "' AND C17 = '0' AND C16 = '0' AND C87 <> '0'").Length == 0
					&& D.T.Tables["YZRIUK1"].Select("C2 = '" + K["C1"].ToString() + "' AND C17 = '0' AND C16 = '0' AND C97 <> '0'").Length == 0)
				{
					if(D.T.Tables["SIYORY1"].Select("C4 = '" + K["C1"].ToString() + "' AND C19 = '訂　正' AND (C2 <> '" + K["C1"].ToString() + "' OR C87 = '0')").Length != 0
						|| D.T.Tables["YZRIUK1"].Select("C4 = '" + K["C1"].ToString() + "' AND C19 = '訂　正' AND (C2 <> '" + K["C1"].ToString() + "' OR C97 = '0')").Length != 0)
					{
						ret++;
					}
					else if(D.T.Tables["SIYORY1"].Select("C4 = '" + K["C1"].ToString() + "' AND C17 = '3'").Length != 0
						|| D.T.Tables["YZRIUK1"].Select("C4 = '" + K["C1"].ToString() + "' AND C17 = '3'").Length != 0)
					{
						// The last test counts any row in either table whose C4 is the key and
						// whose C17 is '3'; if it fails, this KFUDOU1 row adds nothing.
						ret++;
					}
				}
			}
			return ret;
		}
		#endregion

		#region [ Ｆ種別判定 ]
		/// <summary>
		/// 年調に付加した別添の種別を判定する
		/// </summary>
		/// <param name="ViewIdx_"></param>
		/// <param name="D"></param>
		/// <returns>
		/// 1:市民税
		/// 2:県民税
		/// 3:市民税、県民税</returns>
		private byte IsNencyoKubun( int ViewIdx_, DataManager D )
		{
			// If several KOBETU2 rows share the index, only the first match is read.
			DataRow[] KBetu = D.T.Tables["KOBETU2"].Select( "VIEWIDX = " + ViewIdx_.ToString() );
			if( KBetu.Length > 0 )
			{
				// This is an unboxing cast, so C401 must hold a byte value; any other numeric type
				// or DBNull throws InvalidCastException.
				return (byte)KBetu[0]["C401"];
			}
			// When no row matches, the method returns 0, which lies outside the 1 to 3 listed in
			// the returns note, so 0 means there is no KOBETU2 row for that index.
			return 0;
		}
		#endregion
		#endregion
		#region [ デバッグ用自動作成 ]
		/// <summary>
		/// 税所得控除者情報
		/// </summary>
		/// <returns></returns>
		private decimal GetAssennPersonnel( DataManager dm_, int kubun_ )
		{
			// Each KFUDOU1 row adds one at most; kubun_ decides which stage can count it.
			decimal ret = decimal.Zero;

			foreach( DataRow dr in dm_.T.Tables["KFUDOU1"].Rows )
			{
				// This takes ASSENN1 rows whose C1 or C2 holds the key. The ToTable copy is what
				// gets edited below, not ASSENN1 itself.
				DataTable Assenn = new DataView( dm_.T.Tables["ASSENN1"] )
				{
					RowFilter = string.Format( "(C1 = {0}) OR (C2 = {0})", dr["C1"] )
				}.ToTable( false, new string[] { "C1", "C2", "C17", "C26", "C36", "C126", "C136" } );
				//  Ａ表
				foreach( DataRow dr2 in Assenn.Rows )
				{
					dr2.BeginEdit();
					// Amounts are kept only on the side that matches the key: C26 and C36 survive
					// when C1 is the key, and C126 and C136 survive when C2 is the key. The (int)
					// casts require these key columns to hold int values.
					if( (int)dr2["C1"] != (int)dr["C1"] )
					{
						dr2["C26"] = 0;
						dr2["C36"] = 0;
					}
					if( (int)dr2["C2"] != (int)dr["C1"] )
					{
						dr2["C126"] = 0;
						dr2["C136"] = 0;
					}
					dr2.EndEdit();
				}
				// SIYORY1 gets the same side masking: C87 is tied to C2 and C187 to C4.
				DataTable Siyory = new DataView( dm_.T.Tables["SIYORY1"] )
				{
					RowFilter = string.Format( "C2 = {0} OR C4 = {0}", dr["C1"] )
				}.ToTable( false, new string[] { "C2", "C4", "C17", "C87", "C187" } );
				foreach( DataRow dr2 in Siyory.Rows )
				{
					dr2.BeginEdit();
					if( (int)dr2["C2"] != (int)dr["C1"] )
					{
						dr2["C87"] = 0;
					}
					if( (int)dr2["C4"] != (int)dr["C1"] )
					{
						dr2["C187"] = 0;
					}
					dr2.EndEdit();
				}
				// Ｂ表
				DataTable Yzriuk = new DataView( dm_.T.Tables["YZRIUK1"] )
				{
					RowFilter = string.Format( "C2 = {0} OR C4 = {0}", dr["C1"] )
				}.ToTable( false, new string[] { "C2", "C4", "C17", "C97", "C197" } );
				// YZRIUK1 masking pairs C97 with C2 and C197 with C4.
				foreach( DataRow dr2 in Yzriuk.Rows )
				{
					dr2.BeginEdit();
					if( (int)dr2["C2"] != (int)dr["C1"] )
					{
						dr2["C97"] = 0;
					}
					if( (int)dr2["C4"] != (int)dr["C1"] )
					{
						dr2["C197"] = 0;
					}
					dr2.EndEdit();
				}
				// These are the rows that still carry amounts on both sides after masking, which
				// can only happen when both of their key columns equal this key. Only their C17 is
				// kept.
				DataTable A1 = new DataView( Assenn ) { RowFilter = "((C126 + C136) <> 0) AND ((C26 + C36) <> 0)" }.ToTable( false, new string[] { "C17" } );
				DataTable S1 = new DataView( Siyory ) { RowFilter = "(C187 <> 0) AND (C87 <> 0)" }.ToTable( false, new string[] { "C17" } );
				DataTable Y1 = new DataView( Yzriuk ) { RowFilter = "(C197 <> 0) AND (C97 <> 0)" }.ToTable( false, new string[] { "C17" } );

				// If any two-sided row has C17 = 1, the KFUDOU1 row counts for every kubun_ except
				// 0, and the second stage is skipped.
				if( A1.Select( "C17 = 1" ).Length > 0 || S1.Select( "C17 = 1" ).Length > 0 || Y1.Select( "C17 = 1" ).Length > 0 )
				{
					if( kubun_ != 0 ) ret++;
				}
				else if( A1.Select( "C17 = 0" ).Length == 0 && S1.Select( "C17 = 0" ).Length == 0 && Y1.Select( "C17 = 0" ).Length == 0 &&
						 A1.Select( "C17 = 2" ).Length == 0 && S1.Select( "C17 = 2" ).Length == 0 && Y1.Select( "C17 = 2" ).Length == 0 &&
						 A1.Select( "C17 = 3" ).Length == 0 && S1.Select( "C17 = 3" ).Length == 0 && Y1.Select( "C17 = 3" ).Length == 0 )
				{
					// The second stage runs only when no two-sided row has a C17 of 0, 2 or 3. For
					// kubun_ 2, the filters keep rows whose second-key amounts (C126+C136, C187,
					// C197) are nonzero and whose first-key amounts (C26+C36, C87, C97) are zero;
					// for any other kubun_ they keep the reverse.
					string SignA, SignB;
					if( kubun_ == 2 ) { SignA = "<>"; SignB = "="; }
					else { SignA = "="; SignB = "<>"; }
					A1 = new DataView( Assenn ) 
					{
						RowFilter = string.Format( "((C126 + C136) {0} 0) AND ((C26 + C36) {1} 0)", SignA, SignB )
					}.ToTable( false, new string[] { "C17" } );
					S1 = new DataView( Siyory )
					{
						RowFilter = string.Format( "(C187 {0} 0) AND (C87 {1} 0)", SignA, SignB )
					}.ToTable( false, new string[] { "C17" } );
					Y1 = new DataView( Yzriuk ) 
					{
						RowFilter = string.Format( "(C197 {0} 0) AND (C97 {1} 0)", SignA, SignB )
					}.ToTable( false, new string[] { "C17" } );
					// Counting rules over these one-sided rows: kubun_ 0 counts when any row has
					// C17 = 2. Kubun_ 1 counts when no row has C17 = 2 and at least one has C17 =
					// 1. Kubun_ 2 counts when any row has C17 = 1 or 3. Kubun_ 3 and all other
					// values never count here.
					switch( kubun_ )
					{
					  case 0:	//	非課税
						{
							if( A1.Select( "C17 = 2" ).Length > 0 || S1.Select( "C17 = 2" ).Length > 0 || Y1.Select( "C17 = 2" ).Length > 0 )
							{
								ret++;
							}
						}
						break;
					  case 1:	//	課税
						{
							// The empty block is the no-count case. Because && binds tighter than
							// ||, the condition reads as: any C17 = 2 row, or no C17 = 1 row in
							// all three tables.
							if( A1.Select( "C17 = 2" ).Length > 0 || S1.Select( "C17 = 2" ).Length > 0 || Y1.Select( "C17 = 2" ).Length > 0 ||
								A1.Select( "C17 = 1" ).Length == 0 && S1.Select( "C17 = 1" ).Length == 0 &&  Y1.Select( "C17 = 1" ).Length == 0 )
							{ }
							else
							{
								// For example, with kubun_ 1, take a SIYORY1 row with C2 equal to
								// the key, C4 elsewhere, C87 = 500 and C17 = 1. Its C187 is masked
								// to 0, so it is absent from the first S1; it then passes the C187
								// = 0 AND C87 <> 0 filter and is counted here.
								ret++;
							}
						}
						break;
					  case 2:
						{
							if( A1.Select( "C17 = 1" ).Length > 0 || S1.Select( "C17 = 1" ).Length > 0 || Y1.Select( "C17 = 1" ).Length > 0 )
							{
								ret++;
							}
							else if( A1.Select( "C17 = 3" ).Length > 0 || S1.Select( "C17 = 3" ).Length > 0 || Y1.Select( "C17 = 3" ).Length > 0 )
							{
								ret++;
							}
						}
						break;
					  case 3:
						{ }
						break;
					  default:
						{ }
						break;
					} // switch( kubun_ )
				} // if
			} // foreach
			return ret;
		}
		/// <summary>
		/// Calculate処理が行われる前に設定される初期化をここに書いておく
		/// </summary>
		/// <param name="D"></param>
		private void AllZeroCalculate( DataManager D )
		{
			// Each named DataManager entry has its decimal C set to zero. Groups 12, 13, 15 to 17,
			// 22, 23, 25 to 27, 32, 33 and 35 to 37 use a single first index.
			D["GHOTEI_T_12_1_1"].C = decimal.Zero;
			D["GHOTEI_T_12_1_2"].C = decimal.Zero;
			D["GHOTEI_T_12_1_3"].C = decimal.Zero;
			D["GHOTEI_T_12_1_4"].C = decimal.Zero;
			D["GHOTEI_T_12_1_5"].C = decimal.Zero;
			D["GHOTEI_T_12_1_6"].C = decimal.Zero;
			D["GHOTEI_T_12_1_7"].C = decimal.Zero;
			D["GHOTEI_T_12_1_8"].C = decimal.Zero;
			D["GHOTEI_T_12_1_9"].C = decimal.Zero;

			D["GHOTEI_T_13_1_1"].C = decimal.Zero;
			D["GHOTEI_T_13_1_2"].C = decimal.Zero;
			D["GHOTEI_T_13_1_3"].C = decimal.Zero;
			D["GHOTEI_T_13_1_4"].C = decimal.Zero;
			D["GHOTEI_T_13_1_5"].C = decimal.Zero;
			D["GHOTEI_T_13_1_6"].C = decimal.Zero;

			// ●表１４判定用
			D["GHOTEI_T_14_1_1"].C = decimal.Zero;
			// Group 14 covers first indexes 1 to 4 for each second index 1 to 10, and groups 24
			// and 34 repeat that 4 by 10 layout.
			D["GHOTEI_T_14_2_1"].C = decimal.Zero;
			D["GHOTEI_T_14_3_1"].C = decimal.Zero;
			D["GHOTEI_T_14_4_1"].C = decimal.Zero;
			D["GHOTEI_T_14_1_2"].C = decimal.Zero;
			D["GHOTEI_T_14_2_2"].C = decimal.Zero;
			D["GHOTEI_T_14_3_2"].C = decimal.Zero;
			D["GHOTEI_T_14_4_2"].C = decimal.Zero;
			D["GHOTEI_T_14_1_3"].C = decimal.Zero;
			D["GHOTEI_T_14_2_3"].C = decimal.Zero;
			D["GHOTEI_T_14_3_3"].C = decimal.Zero;
			D["GHOTEI_T_14_4_3"].C = decimal.Zero;
			D["GHOTEI_T_14_1_4"].C = decimal.Zero;
			D["GHOTEI_T_14_2_4"].C = decimal.Zero;
			D["GHOTEI_T_14_3_4"].C = decimal.Zero;
			D["GHOTEI_T_14_4_4"].C = decimal.Zero;
			D["GHOTEI_T_14_1_5"].C = decimal.Zero;
			D["GHOTEI_T_14_2_5"].C = decimal.Zero;
			D["GHOTEI_T_14_3_5"].C = decimal.Zero;
			D["GHOTEI_T_14_4_5"].C = decimal.Zero;
			D["GHOTEI_T_14_1_6"].C = decimal.Zero;
			D["GHOTEI_T_14_2_6"].C = decimal.Zero;
			D["GHOTEI_T_14_3_6"].C = decimal.Zero;
			D["GHOTEI_T_14_4_6"].C = decimal.Zero;
			D["GHOTEI_T_14_1_7"].C = decimal.Zero;
			D["GHOTEI_T_14_2_7"].C = decimal.Zero;
			D["GHOTEI_T_14_3_7"].C = decimal.Zero;
			D["GHOTEI_T_14_4_7"].C = decimal.Zero;
			D["GHOTEI_T_14_1_8"].C = decimal.Zero;
			D["GHOTEI_T_14_2_8"].C = decimal.Zero;
			D["GHOTEI_T_14_3_8"].C = decimal.Zero;
			D["GHOTEI_T_14_4_8"].C = decimal.Zero;
			D["GHOTEI_T_14_1_9"].C = decimal.Zero;
			D["GHOTEI_T_14_2_9"].C = decimal.Zero;
			D["GHOTEI_T_14_3_9"].C = decimal.Zero;
			D["GHOTEI_T_14_4_9"].C = decimal.Zero;
			D["GHOTEI_T_14_1_10"].C = decimal.Zero;
			D["GHOTEI_T_14_2_10"].C = decimal.Zero;
			D["GHOTEI_T_14_3_10"].C = decimal.Zero;
			D["GHOTEI_T_14_4_10"].C = decimal.Zero;

			D["GHOTEI_T_15_1_1"].C = decimal.Zero;
			D["GHOTEI_T_15_1_2"].C = decimal.Zero;
			D["GHOTEI_T_15_1_3"].C = decimal.Zero;
			D["GHOTEI_T_15_1_4"].C = decimal.Zero;

			D["GHOTEI_T_16_1_1"].C = decimal.Zero;
			D["GHOTEI_T_16_1_2"].C = decimal.Zero;
			D["GHOTEI_T_16_1_3"].C = decimal.Zero;
			D["GHOTEI_T_16_1_4"].C = decimal.Zero;

			D["GHOTEI_T_17_1_1"].C = decimal.Zero;
			D["GHOTEI_T_17_1_2"].C = decimal.Zero;
			D["GHOTEI_T_17_1_3"].C = decimal.Zero;
			D["GHOTEI_T_17_1_4"].C = decimal.Zero;

			// ●表１１１判定用
			D["GHOTEI_T_11_1_8"].S = string.Empty;
			// The _1_8 entries of groups 11, 21 and 31 are cleared through S to an empty string
			// rather than through C, while _1_17 and _1_19 are zeroed like the rest.
			D["GHOTEI_T_11_1_17"].C = decimal.Zero;
			D["GHOTEI_T_11_1_19"].C = decimal.Zero;

			// ●表２２判定用
			D["GHOTEI_T_22_1_1"].C = decimal.Zero;
			D["GHOTEI_T_22_1_2"].C = decimal.Zero;
			D["GHOTEI_T_22_1_3"].C = decimal.Zero;
			D["GHOTEI_T_22_1_4"].C = decimal.Zero;
			D["GHOTEI_T_22_1_5"].C = decimal.Zero;
			D["GHOTEI_T_22_1_6"].C = decimal.Zero;
			D["GHOTEI_T_22_1_7"].C = decimal.Zero;
			D["GHOTEI_T_22_1_8"].C = decimal.Zero;
			D["GHOTEI_T_22_1_9"].C = decimal.Zero;

			D["GHOTEI_T_23_1_1"].C = decimal.Zero;
			D["GHOTEI_T_23_1_2"].C = decimal.Zero;
			D["GHOTEI_T_23_1_3"].C = decimal.Zero;
			D["GHOTEI_T_23_1_4"].C = decimal.Zero;
			D["GHOTEI_T_23_1_5"].C = decimal.Zero;
			D["GHOTEI_T_23_1_6"].C = decimal.Zero;

			// ●表２４判定用
			D["GHOTEI_T_24_1_1"].C = decimal.Zero;
			D["GHOTEI_T_24_2_1"].C = decimal.Zero;
			D["GHOTEI_T_24_3_1"].C = decimal.Zero;
			D["GHOTEI_T_24_4_1"].C = decimal.Zero;
			D["GHOTEI_T_24_1_2"].C = decimal.Zero;
			D["GHOTEI_T_24_2_2"].C = decimal.Zero;
			D["GHOTEI_T_24_3_2"].C = decimal.Zero;
			D["GHOTEI_T_24_4_2"].C = decimal.Zero;
			D["GHOTEI_T_24_1_3"].C = decimal.Zero;
			D["GHOTEI_T_24_2_3"].C = decimal.Zero;
			D["GHOTEI_T_24_3_3"].C = decimal.Zero;
			D["GHOTEI_T_24_4_3"].C = decimal.Zero;
			D["GHOTEI_T_24_1_4"].C = decimal.Zero;
			D["GHOTEI_T_24_2_4"].C = decimal.Zero;
			D["GHOTEI_T_24_3_4"].C = decimal.Zero;
			D["GHOTEI_T_24_4_4"].C = decimal.Zero;
			D["GHOTEI_T_24_1_5"].C = decimal.Zero;
			D["GHOTEI_T_24_2_5"].C = decimal.Zero;
			D["GHOTEI_T_24_3_5"].C = decimal.Zero;
			D["GHOTEI_T_24_4_5"].C = decimal.Zero;
			D["GHOTEI_T_24_1_6"].C = decimal.Zero;
			D["GHOTEI_T_24_2_6"].C = decimal.Zero;
			D["GHOTEI_T_24_3_6"].C = decimal.Zero;
			D["GHOTEI_T_24_4_6"].C = decimal.Zero;
			D["GHOTEI_T_24_1_7"].C = decimal.Zero;
			D["GHOTEI_T_24_2_7"].C = decimal.Zero;
			D["GHOTEI_T_24_3_7"].C = decimal.Zero;
			D["GHOTEI_T_24_4_7"].C = decimal.Zero;
			D["GHOTEI_T_24_1_8"].C = decimal.Zero;
			D["GHOTEI_T_24_2_8"].C = decimal.Zero;
			D["GHOTEI_T_24_3_8"].C = decimal.Zero;
			D["GHOTEI_T_24_4_8"].C = decimal.Zero;
			D["GHOTEI_T_24_1_9"].C = decimal.Zero;
			D["GHOTEI_T_24_2_9"].C = decimal.Zero;
			D["GHOTEI_T_24_3_9"].C = decimal.Zero;
			D["GHOTEI_T_24_4_9"].C = decimal.Zero;
			D["GHOTEI_T_24_1_10"].C = decimal.Zero;
			D["GHOTEI_T_24_2_10"].C = decimal.Zero;
			D["GHOTEI_T_24_3_10"].C = decimal.Zero;
			D["GHOTEI_T_24_4_10"].C = decimal.Zero;

			D["GHOTEI_T_25_1_1"].C = decimal.Zero;
			D["GHOTEI_T_25_1_2"].C = decimal.Zero;
			D["GHOTEI_T_25_1_3"].C = decimal.Zero;
			D["GHOTEI_T_25_1_4"].C = decimal.Zero;

			D["GHOTEI_T_26_1_1"].C = decimal.Zero;
			D["GHOTEI_T_26_1_2"].C = decimal.Zero;
			D["GHOTEI_T_26_1_3"].C = decimal.Zero;
			D["GHOTEI_T_26_1_4"].C = decimal.Zero;

			D["GHOTEI_T_27_1_1"].C = decimal.Zero;
			D["GHOTEI_T_27_1_2"].C = decimal.Zero;
			D["GHOTEI_T_27_1_3"].C = decimal.Zero;
			D["GHOTEI_T_27_1_4"].C = decimal.Zero;

			// ●表２１１判定用
			D["GHOTEI_T_21_1_8"].S = string.Empty;
			D["GHOTEI_T_21_1_17"].C = decimal.Zero;
			D["GHOTEI_T_21_1_19"].C = decimal.Zero;

			// ●表３２判定用
			D["GHOTEI_T_32_1_1"].C = decimal.Zero;
			D["GHOTEI_T_32_1_2"].C = decimal.Zero;
			D["GHOTEI_T_32_1_3"].C = decimal.Zero;
			D["GHOTEI_T_32_1_4"].C = decimal.Zero;
			D["GHOTEI_T_32_1_5"].C = decimal.Zero;
			D["GHOTEI_T_32_1_6"].C = decimal.Zero;
			D["GHOTEI_T_32_1_7"].C = decimal.Zero;
			D["GHOTEI_T_32_1_8"].C = decimal.Zero;
			D["GHOTEI_T_32_1_9"].C = decimal.Zero;

			D["GHOTEI_T_33_1_1"].C = decimal.Zero;
			D["GHOTEI_T_33_1_2"].C = decimal.Zero;
			D["GHOTEI_T_33_1_3"].C = decimal.Zero;
			D["GHOTEI_T_33_1_4"].C = decimal.Zero;
			D["GHOTEI_T_33_1_5"].C = decimal.Zero;
			D["GHOTEI_T_33_1_6"].C = decimal.Zero;

			// ●表３４判定用
			D["GHOTEI_T_34_1_1"].C = decimal.Zero;
			D["GHOTEI_T_34_2_1"].C = decimal.Zero;
			D["GHOTEI_T_34_3_1"].C = decimal.Zero;
			D["GHOTEI_T_34_4_1"].C = decimal.Zero;
			D["GHOTEI_T_34_1_2"].C = decimal.Zero;
			D["GHOTEI_T_34_2_2"].C = decimal.Zero;
			D["GHOTEI_T_34_3_2"].C = decimal.Zero;
			D["GHOTEI_T_34_4_2"].C = decimal.Zero;
			D["GHOTEI_T_34_1_3"].C = decimal.Zero;
			D["GHOTEI_T_34_2_3"].C = decimal.Zero;
			D["GHOTEI_T_34_3_3"].C = decimal.Zero;
			D["GHOTEI_T_34_4_3"].C = decimal.Zero;
			D["GHOTEI_T_34_1_4"].C = decimal.Zero;
			D["GHOTEI_T_34_2_4"].C = decimal.Zero;
			D["GHOTEI_T_34_3_4"].C = decimal.Zero;
			D["GHOTEI_T_34_4_4"].C = decimal.Zero;
			D["GHOTEI_T_34_1_5"].C = decimal.Zero;
			D["GHOTEI_T_34_2_5"].C = decimal.Zero;
			D["GHOTEI_T_34_3_5"].C = decimal.Zero;
			D["GHOTEI_T_34_4_5"].C = decimal.Zero;
			D["GHOTEI_T_34_1_6"].C = decimal.Zero;
			D["GHOTEI_T_34_2_6"].C = decimal.Zero;
			D["GHOTEI_T_34_3_6"].C = decimal.Zero;
			D["GHOTEI_T_34_4_6"].C = decimal.Zero;
			D["GHOTEI_T_34_1_7"].C = decimal.Zero;
			D["GHOTEI_T_34_2_7"].C = decimal.Zero;
			D["GHOTEI_T_34_3_7"].C = decimal.Zero;
			D["GHOTEI_T_34_4_7"].C = decimal.Zero;
			D["GHOTEI_T_34_1_8"].C = decimal.Zero;
			D["GHOTEI_T_34_2_8"].C = decimal.Zero;
			D["GHOTEI_T_34_3_8"].C = decimal.Zero;
			D["GHOTEI_T_34_4_8"].C = decimal.Zero;
			D["GHOTEI_T_34_1_9"].C = decimal.Zero;
			D["GHOTEI_T_34_2_9"].C = decimal.Zero;
			D["GHOTEI_T_34_3_9"].C = decimal.Zero;
			D["GHOTEI_T_34_4_9"].C = decimal.Zero;
			D["GHOTEI_T_34_1_10"].C = decimal.Zero;
			D["GHOTEI_T_34_2_10"].C = decimal.Zero;
			D["GHOTEI_T_34_3_10"].C = decimal.Zero;
			D["GHOTEI_T_34_4_10"].C = decimal.Zero;

			// These entries share their names with the counting methods above, such as
			// GHOTEI_T_35_1_1 and GHOTEI_T_35_1_3, and are zeroed along with their siblings.
			D["GHOTEI_T_35_1_1"].C = decimal.Zero;
			D["GHOTEI_T_35_1_2"].C = decimal.Zero;
			D["GHOTEI_T_35_1_3"].C = decimal.Zero;
			D["GHOTEI_T_35_1_4"].C = decimal.Zero;

			D["GHOTEI_T_36_1_1"].C = decimal.Zero;
			D["GHOTEI_T_36_1_2"].C = decimal.Zero;
			D["GHOTEI_T_36_1_3"].C = decimal.Zero;
			D["GHOTEI_T_36_1_4"].C = decimal.Zero;

			D["GHOTEI_T_37_1_1"].C = decimal.Zero;
			D["GHOTEI_T_37_1_2"].C = decimal.Zero;
			D["GHOTEI_T_37_1_3"].C = decimal.Zero;
			D["GHOTEI_T_37_1_4"].C = decimal.Zero;

			// ●表３１１判定用
			D["GHOTEI_T_31_1_8"].S = string.Empty;
			D["GHOTEI_T_31_1_17"].C = decimal.Zero;
			D["GHOTEI_T_31_1_19"].C = decimal.Zero;
		}
		#endregion
	} // class
} // namespace
