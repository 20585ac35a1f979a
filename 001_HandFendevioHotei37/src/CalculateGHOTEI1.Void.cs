/*
 * Tallies the 無効 (invalid) figures for a check sheet by walking six DataTables in turn: KOBETU6
 * with its linked KOBETU7, KOBETU2, KOBETU1 and KOBETU5 rows, then TAISYK1, HOUSYU1, SIYORY1,
 * YZRIUK1 and ASSENN1, each read in VIEWIDX order. Running totals are kept in GHOTEI_T_* fields of
 * the partial class. The camel* row, sum and counter fields are reused by every section. Some
 * totals span sections, such as GHOTEI_T_7_1_2 and GHOTEI_T_7_2_2_B, so the order of the sections
 * matters. After each section its totals are combined and written into D under GHOTEI_T_3x_* keys,
 * and the HOUSYU1 column-9 totals are then read back from D.
 */
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	public partial class CalculateGHOTEI1 : ICalculate
	{
		#region メンバ

		/// <summary>
		/// 無効事由
		/// </summary>
		private void MukoCalculate(DataManager D)
		{
			// The catch only rethrows with a bare throw, which keeps the original stack trace. An
			// exception from a cast, lookup or parse below therefore leaves the method with the
			// fields and D already updated for the sections that ran before it.
			try
			{
				// These locals keep the 丙欄 share of 甲欄 rows (C1051 1) and 乙欄 rows (C1051 3) apart
				// from the field totals. After the loop each one goes through
				// Utility.NegativeToZero on its own before being folded into GHOTEI_T_2_1_3_A/_C
				// and GHOTEI_T_2_1_4_A/_C.
				decimal wKoHeiGaku = 0;
				decimal wOtsuHeiGaku = 0;
				decimal wKoHeiZei = 0;
				decimal wOtsuHeiZei = 0;
				// チェック表示データ初期化
				Clear();
				// 居住者別チェック表
				camelRows = D.T.Tables["KOBETU6"].Select(string.Empty, "VIEWIDX");
				// DataTable.Select with an empty filter returns every row, sorted ascending by
				// VIEWIDX. The count goes into the shared camelCounter field, which each later
				// section overwrites.
				camelCounter = camelRows.Length;
				for (int I = 0; I < camelCounter; I++)
				{
					// The as cast yields null for a row that is not a KOBETU6Row, and the member
					// access on the next line would then throw NullReferenceException.
					camelKOBETU6Row = camelRows[I] as DB.KOBETU6Row;
					// Each of the four related rows is looked up by passing the KOBETU6 row's
					// VIEWIDX as text. Their members are read below with no null checks, so every
					// lookup must return a row for every KOBETU6 row.
					camelKOBETU7Row = IsKobetu7Row(D, camelKOBETU6Row.VIEWIDX.ToString());
					camelKOBETU2Row = IsKobetu2Row(D, camelKOBETU6Row.VIEWIDX.ToString());
					camelKOBETU1Row = IsKobetu1Row(D, camelKOBETU6Row.VIEWIDX.ToString());
					camelKOBETU5Row = IsKobetu5Row(D, camelKOBETU6Row.VIEWIDX.ToString());
					// 丙欄の無効事由集計
					if (camelKOBETU7Row.C1200 == "無　効")
					{
						// The person count rises only when C1206 is nonzero. The C1206 and C1210
						// amounts are added either way, and a zero amount leaves the sums
						// unchanged. This tally is taken before the C1051 switch, so a 無効 row is
						// also counted again there.
						if (camelKOBETU7Row.C1206 != 0) GHOTEI_T_2_1_7++;
						GHOTEI_T_2_1_8 += camelKOBETU7Row.C1206;
						GHOTEI_T_2_1_9 += camelKOBETU7Row.C1210;
					}
					// 前年までの為の処理
					switch (camelKOBETU6Row.C1051)
					{
						// Only C1051 values 1 and 3 are handled. Any other value adds nothing
						// beyond the 無効 tally above.
						case 1:
							// 甲欄の場合
							if (camelKOBETU7Row.C1302 == "丙欄")
							{
								// 甲欄対象で、丙欄
								wKoHeiGaku += camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299;
								wKoHeiZei += camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301;
								// The same net values feed GHOTEI_T_2_1_5 and _6 as well as the w
								// locals, so a 丙欄 row reaches two output lines. For example, C1206
								// 120000 less C1299 20000 adds 100000 to both wKoHeiGaku and
								// GHOTEI_T_2_1_5.
								GHOTEI_T_2_1_5 += camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299;
								GHOTEI_T_2_1_6 += camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301;
							}
							else
							{
								// A row is counted in GHOTEI_T_2_1_1 when C1206 is nonzero. It is
								// counted in GHOTEI_T_2_1_2 only when it also has C1210 zero, so
								// within this branch the second count can never grow faster than
								// the first.
								GHOTEI_T_2_1_1 += (camelKOBETU7Row.C1206 != 0) ? 1 : 0;
								GHOTEI_T_2_1_2 += (camelKOBETU7Row.C1206 != 0 && camelKOBETU7Row.C1210 == 0) ? 1 : 0;
								GHOTEI_T_2_1_3_A += camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299;
								GHOTEI_T_2_1_4_A += camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301;
							}
							break;
						case 3:
							// 乙欄の場合
							if (camelKOBETU7Row.C1302 == "丙欄")
							{
								// 乙欄対象で、丙欄
								wOtsuHeiGaku += camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299;
								wOtsuHeiZei += camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301;
								GHOTEI_T_2_1_5_A += camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299;
								GHOTEI_T_2_1_6_A += camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301;
							}
							else
							{
								// In 乙欄 rows the counts use different tests. _1_A counts rows
								// whose KOBETU6 C1066 is zero, and _2_A counts rows whose C1210 is
								// zero. _2_B counts rows with C1206 and C1066 nonzero but C1070
								// zero, and it is later subtracted from _2_A.
								GHOTEI_T_2_1_1_A += (camelKOBETU6Row.C1066 == 0) ? 1 : 0;
								GHOTEI_T_2_1_2_A += (camelKOBETU7Row.C1210 == 0) ? 1 : 0;
								GHOTEI_T_2_1_2_B += (camelKOBETU7Row.C1206 != 0 && camelKOBETU6Row.C1066 != 0 && camelKOBETU6Row.C1070 == 0) ? 1 : 0;
								GHOTEI_T_2_1_3_C += camelKOBETU7Row.C1206 - camelKOBETU7Row.C1299;
								GHOTEI_T_2_1_4_C += camelKOBETU7Row.C1210 - camelKOBETU7Row.C1301;
							}
							// This runs for every 乙欄 row, whether or not it took the 丙欄 branch.
							// Rows whose KOBETU2 C401 is 3 add their KOBETU6 C1066/C1070 to the _B
							// totals, and those totals are subtracted from _5_A and _6_A when the
							// results are written.
							if (camelKOBETU2Row.C401 == 3)
							{
								// 普徴に切り替わった人
								GHOTEI_T_2_1_5_B += camelKOBETU6Row.C1066;
								GHOTEI_T_2_1_6_B += camelKOBETU6Row.C1070;
							}
							// KOBETU5 C1051 0 adds C1066 and C1070 as they are. A value of 1 first
							// subtracts KOBETU1 C326 and C327, and other values add nothing. For
							// example, C1066 80000 with C326 30000 adds 50000 to GHOTEI_T_2_1_3_D.
							switch (camelKOBETU5Row.C1051)
							{
								case 0:
									// 甲欄・乙欄対象者
									GHOTEI_T_2_1_3_D += camelKOBETU6Row.C1066;
									GHOTEI_T_2_1_4_D += camelKOBETU6Row.C1070;
									break;
								case 1:
									// 甲欄対象者
									GHOTEI_T_2_1_3_D += camelKOBETU6Row.C1066 - camelKOBETU1Row.C326;
									GHOTEI_T_2_1_4_D += camelKOBETU6Row.C1070 - camelKOBETU1Row.C327;
									break;
							}
							break;
					}
				}
				// Each _A/_C total absorbs its 丙欄 local; the local passes through
				// Utility.NegativeToZero first, and then the sum passes through it. The _D, _5 and
				// _6 totals pass through it alone. These lines overwrite the fields, so they must
				// run once, after the loop.
				GHOTEI_T_2_1_3_A = Utility.NegativeToZero(GHOTEI_T_2_1_3_A + Utility.NegativeToZero(wKoHeiGaku));
				GHOTEI_T_2_1_3_C = Utility.NegativeToZero(GHOTEI_T_2_1_3_C + Utility.NegativeToZero(wOtsuHeiGaku));
				GHOTEI_T_2_1_3_D = Utility.NegativeToZero(GHOTEI_T_2_1_3_D);
				GHOTEI_T_2_1_4_A = Utility.NegativeToZero(GHOTEI_T_2_1_4_A + Utility.NegativeToZero(wKoHeiZei));
				GHOTEI_T_2_1_4_C = Utility.NegativeToZero(GHOTEI_T_2_1_4_C + Utility.NegativeToZero(wOtsuHeiZei));
				GHOTEI_T_2_1_4_D = Utility.NegativeToZero(GHOTEI_T_2_1_4_D);
				GHOTEI_T_2_1_5 = Utility.NegativeToZero(GHOTEI_T_2_1_5);
				GHOTEI_T_2_1_5_A = Utility.NegativeToZero(GHOTEI_T_2_1_5_A);
				GHOTEI_T_2_1_5_B = Utility.NegativeToZero(GHOTEI_T_2_1_5_B);
				GHOTEI_T_2_1_6 = Utility.NegativeToZero(GHOTEI_T_2_1_6);
				GHOTEI_T_2_1_6_A = Utility.NegativeToZero(GHOTEI_T_2_1_6_A);
				GHOTEI_T_2_1_6_B = Utility.NegativeToZero(GHOTEI_T_2_1_6_B);
				// 基礎控除「所得あり」になった者
				GHOTEI_T_2_1_3_B = GHOTEI_T_2_1_3_C - GHOTEI_T_2_1_3_D;
				GHOTEI_T_2_1_3 = GHOTEI_T_2_1_3_A + GHOTEI_T_2_1_3_B;
				GHOTEI_T_2_1_4_B = GHOTEI_T_2_1_4_C - GHOTEI_T_2_1_4_D;
				GHOTEI_T_2_1_4 = GHOTEI_T_2_1_4_A + GHOTEI_T_2_1_4_B;

				// 給与所得者
				D["GHOTEI_T_32_1_1"].C = GHOTEI_T_2_1_1 + GHOTEI_T_2_1_1_A;
				// The 乙欄 count is netted before it is added. For example, GHOTEI_T_2_1_2 4, _2_A 6
				// and _2_B 2 store 4 + (6 - 2) = 8.
				D["GHOTEI_T_32_1_2"].C = GHOTEI_T_2_1_2 + (GHOTEI_T_2_1_2_A - GHOTEI_T_2_1_2_B);
				// 給与支払が定額以下の者(2012/08/02 修正：数え方が他のインジケータと違う)
				D["GHOTEI_T_32_1_7"].C = GHOTEI_T_2_1_7;
				// 無効事由の金額(控除額)(2012/08/02 修正：数え方が他のインジケータと違う)
				D["GHOTEI_T_32_1_8"].C = GHOTEI_T_2_1_8;
				// 無効事由の金額(徴収税額) (2012/08/02 修正：数え方が他のインジケータと違う)
				D["GHOTEI_T_32_1_9"].C = GHOTEI_T_2_1_9;
				// 他の控除を受けている者(2012/08/02 修正：数え方が他のインジケータと違う)
				D["GHOTEI_T_32_1_5"].C = GHOTEI_T_2_1_5 + (GHOTEI_T_2_1_5_A - GHOTEI_T_2_1_5_B);
				// 他の控除を受けていて一月以上受けた者の給与から徴収した徴収した金額(2012/08/02 修正：数え方が他のインジケータと違う)
				D["GHOTEI_T_32_1_6"].C = GHOTEI_T_2_1_6 + (GHOTEI_T_2_1_6_A - GHOTEI_T_2_1_6_B);
				// 基礎控除「所得あり」(2012/08/02 修正：数え方が他のインジケータと違う)
				D["GHOTEI_T_32_1_3"].C = GHOTEI_T_2_1_3;
				// 基礎控除「所得あり」に伴う徴収額(2012/08/02 修正：数え方が他のインジケータと違う)
				D["GHOTEI_T_32_1_4"].C = GHOTEI_T_2_1_4;


				// 年末調整控除申告書
				camelRows = D.T.Tables["TAISYK1"].Select(string.Empty, "VIEWIDX");
				camelCounter = camelRows.Length;
				for (int I = 0; I < camelCounter; I++)
				{
					camelTAISYKRow = camelRows[I] as DB.TAISYK1Row;
					// camelSum adds C131, C141 and C151, and camelSum2 adds C132, C142 and C152.
					// camelSum3 and camelSum4 add the matching C31/C41/C51 and C32/C42/C52
					// columns, which only the 乙欄 branch subtracts.
					camelSum = camelTAISYKRow.C131 + camelTAISYKRow.C141 + camelTAISYKRow.C151;
					camelSum2 = camelTAISYKRow.C132 + camelTAISYKRow.C142 + camelTAISYKRow.C152;
					camelSum3 = camelTAISYKRow.C31 + camelTAISYKRow.C41 + camelTAISYKRow.C51;
					camelSum4 = camelTAISYKRow.C32 + camelTAISYKRow.C42 + camelTAISYKRow.C52;
					// 無効事由の集計
					if (camelTAISYKRow.C123 == "無　効")
					{
						// A 無効 row is counted only when camelSum is nonzero, while both sums are
						// added regardless. This tally does not depend on C21, so the same row
						// also falls into the switch below.
						GHOTEI_T_3_1_4 += (camelSum != 0) ? 1 : 0;
						GHOTEI_T_3_1_5 += camelSum;
						GHOTEI_T_3_1_6 += camelSum2;
					}
					// Only C21 values 1 and 3 are handled. The 甲欄 case adds the full sums with no
					// netting.
					switch (camelTAISYKRow.C21)
					{
						case 1:
							// 甲欄の場合
							GHOTEI_T_3_1_1 += (camelSum != 0) ? 1 : 0;
							GHOTEI_T_3_1_2 += camelSum;
							GHOTEI_T_3_1_3 += camelSum2;
							break;
						case 3:
							// 乙欄の場合
							if (D["X_NENBUN"].I <= 7)
							{
								// 平成25年1月〜平成25年7月までに異動の場合（前年まで）
								GHOTEI_T_3_1_1_A += (camelSum3 == 0) ? 1 : 0;
								GHOTEI_T_3_1_2_A += camelSum - camelSum3;
								GHOTEI_T_3_1_3_A += camelSum2 - camelSum4;
							}
							else
							{
								// 平成25年8月以降の異動で給与計算の再計算を行ったフラグが0でかつ旧税額がゼロの場合
								GHOTEI_T_3_1_1_A += (camelTAISYKRow.C311 == 0 && camelSum3 == 0) ? 1 : 0;
								// A C311 value of 1 sends the row to the _B count and adds
								// camelSum and camelSum2 in full. Otherwise the row is netted as
								// in the branch above. For example, camelSum 90000 and camelSum3
								// 60000 add 30000 when C311 is 0, and 90000 when C311 is 1.
								GHOTEI_T_3_1_1_B += (camelTAISYKRow.C311 == 1) ? 1 : 0;
								GHOTEI_T_3_1_2_A += camelSum - ((camelTAISYKRow.C311 == 1) ? 0 : camelSum3);
								GHOTEI_T_3_1_3_A += camelSum2 - ((camelTAISYKRow.C311 == 1) ? 0 : camelSum4);
							}
							break;
					}
				}
				// Viewに反映
				D["GHOTEI_T_33_1_1"].C = GHOTEI_T_3_1_1 + GHOTEI_T_3_1_1_A + GHOTEI_T_3_1_1_B;
				D["GHOTEI_T_33_1_2"].C = GHOTEI_T_3_1_2 + GHOTEI_T_3_1_2_A;
				D["GHOTEI_T_33_1_3"].C = GHOTEI_T_3_1_3 + GHOTEI_T_3_1_3_A;
				D["GHOTEI_T_33_1_4"].C = GHOTEI_T_3_1_4;
				D["GHOTEI_T_33_1_5"].C = GHOTEI_T_3_1_5;
				D["GHOTEI_T_33_1_6"].C = GHOTEI_T_3_1_6;

				// 報酬等受給者
				camelRows = D.T.Tables["HOUSYU1"].Select(string.Empty, "VIEWIDX");
				camelCounter = camelRows.Length;
				for (int I = 0; I < camelCounter; I++)
				{
					// The three flag arrays are rebuilt for each row, with one slot per category
					// "１" to "８" (index 0 to 7). A row therefore counts at most once per category,
					// however many of its lines carry that category.
					bool[] WIdx1 = new bool[8];	// 報酬等受給者のチェック用
					bool[] WIdx2 = new bool[8];	// 支払い分けの個人チェック用
					bool[] WIdx3 = new bool[8];	// 支払い分けの法人チェック用
					camelHOUSYURow = camelRows[I] as DB.HOUSYU1Row;
					// idx runs from 1 to 6 and builds column names from the C2{idx}0/4/6 patterns;
					// idx 3 reads "C230", "C234" and "C236". Each cell is unboxed as decimal, so
					// it must hold a decimal rather than DBNull.
					for (int idx = 1; idx < 7; idx++)
					{	// 最大６行
						// The category text must match a case label exactly, full-width digit and
						// spacing included. Text that matches no label adds nothing in this
						// switch.
						switch (camelHOUSYURow[string.Format("C2{0}0", idx)].ToString())
						{
							case "１ 原稿料・作曲料等":
								// C207 belongs to the whole row, so once it reads 無効 every
								// matching line of the row is added. The WIdx1 flag is set only
								// for a line with a nonzero amount.
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[0] = true;
									}
									GHOTEI_T_4_3_1 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_1 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}
								// C101 is turned into text and parsed with int.Parse on each use,
								// so a non-numeric value throws FormatException. Only 1 and 3 have
								// effect. Under 1 the 個人 and 法人 flags need a nonzero amount and an
								// exact C272 match.
								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[0] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[0] = true;
										}
										GHOTEI_T_4_3_1_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_1_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_1_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_1_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
							case "２ 弁護士・税理士等":
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[1] = true;
									}
									GHOTEI_T_4_3_2 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_2 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}
								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[1] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[1] = true;
										}
										GHOTEI_T_4_3_2_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_2_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_2_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_2_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
							case "３ 社会保険診療報酬":
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[2] = true;
									}
									GHOTEI_T_4_3_3 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_3 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}

								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[2] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[2] = true;
										}
										GHOTEI_T_4_3_3_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_3_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_3_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_3_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
							case "４ 野球選手・外交員等":
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[3] = true;
									}
									GHOTEI_T_4_3_4 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_4 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}
								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[3] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[3] = true;
										}
										GHOTEI_T_4_3_4_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_4_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_4_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_4_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
							case "５ 芸能等の出演等":
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[4] = true;
									}
									GHOTEI_T_4_3_5 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_5 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}
								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[4] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[4] = true;
										}
										GHOTEI_T_4_3_5_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_5_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_5_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_5_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
							case "６ ホステス等":
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[5] = true;
									}
									GHOTEI_T_4_3_6 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_6 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}
								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[5] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[5] = true;
										}
										GHOTEI_T_4_3_6_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_6_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_6_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_6_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
							case "７ 契約金":
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[6] = true;
									}
									GHOTEI_T_4_3_7 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_7 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}
								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[6] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[6] = true;
										}
										GHOTEI_T_4_3_7_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_7_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_7_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_7_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
							case "８ 賞金":
								if (camelHOUSYURow.C207 == "無　効")
								{
									if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0)
									{
										WIdx1[7] = true;
									}
									GHOTEI_T_4_3_8 += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
									GHOTEI_T_4_4_8 += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
								}

								switch (int.Parse(camelHOUSYURow.C101.ToString()))
								{
									case 1:	// 給与支払区分が現年(12/12/03)
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "個人")
										{
											WIdx2[7] = true;
										}
										if ((decimal)camelHOUSYURow[string.Format("C2{0}4", idx)] != 0 && camelHOUSYURow.C272 == "法人")
										{
											WIdx3[7] = true;
										}
										GHOTEI_T_4_3_8_A += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_8_A += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
									case 3:	// 給与支払区分が過年度(12/12/03)
										GHOTEI_T_4_3_8_B += (decimal)camelHOUSYURow[string.Format("C2{0}4", idx)];
										GHOTEI_T_4_4_8_B += (decimal)camelHOUSYURow[string.Format("C2{0}6", idx)];
										break;
								}
								break;
						}

						// For C101 3 rows, the C1{idx}1 category and its C1{idx}5/C1{idx}7 amounts
						// go to the _C totals, which are later subtracted from _B. For example,
						// idx 2 reads C121, C125 and C127.
						if (int.Parse(camelHOUSYURow.C101.ToString()) == 3)
						{
							switch (camelHOUSYURow[string.Format("C1{0}1", idx)].ToString())
							{
								case "１ 原稿料・作曲料等":
									GHOTEI_T_4_3_1_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_1_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
								case "２ 弁護士・税理士等":
									GHOTEI_T_4_3_2_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_2_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
								case "３ 社会保険診療報酬":
									GHOTEI_T_4_3_3_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_3_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
								case "４ 野球選手・外交員等":
									GHOTEI_T_4_3_4_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_4_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
								case "５ 芸能等の出演等":
									GHOTEI_T_4_3_5_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_5_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
								case "６ ホステス等":
									GHOTEI_T_4_3_6_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_6_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
								case "７ 契約金":
									GHOTEI_T_4_3_7_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_7_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
								case "８ 賞金":
									GHOTEI_T_4_3_8_C += (decimal)camelHOUSYURow[string.Format("C1{0}5", idx)];
									GHOTEI_T_4_4_8_C += (decimal)camelHOUSYURow[string.Format("C1{0}7", idx)];
									break;
							}
						}
					}
					// 特別集計
					if (int.Parse(camelHOUSYURow.C101.ToString()) == 3)
					{
						GHOTEI_T_4_1_1_A += (decimal)MukouSyukeiSub(D, "１ 原稿料・作曲料等", camelHOUSYURow, true);	// 無効事由の人数
						GHOTEI_T_4_2_1_A += (decimal)MukouSyukeiSub(D, "１ 原稿料・作曲料等", camelHOUSYURow, false);	// 無効事由の額
						GHOTEI_T_4_1_2_A += (decimal)MukouSyukeiSub(D, "２ 弁護士・税理士等", camelHOUSYURow, true);
						GHOTEI_T_4_2_2_A += (decimal)MukouSyukeiSub(D, "２ 弁護士・税理士等", camelHOUSYURow, false);
						GHOTEI_T_4_1_3_A += (decimal)MukouSyukeiSub(D, "３ 社会保険診療報酬", camelHOUSYURow, true);
						GHOTEI_T_4_2_3_A += (decimal)MukouSyukeiSub(D, "３ 社会保険診療報酬", camelHOUSYURow, false);
						GHOTEI_T_4_1_4_A += (decimal)MukouSyukeiSub(D, "４ 野球選手・外交員等", camelHOUSYURow, true);
						GHOTEI_T_4_2_4_A += (decimal)MukouSyukeiSub(D, "４ 野球選手・外交員等", camelHOUSYURow, false);
						GHOTEI_T_4_1_5_A += (decimal)MukouSyukeiSub(D, "５ 芸能等の出演等", camelHOUSYURow, true);
						GHOTEI_T_4_2_5_A += (decimal)MukouSyukeiSub(D, "５ 芸能等の出演等", camelHOUSYURow, false);
						GHOTEI_T_4_1_6_A += (decimal)MukouSyukeiSub(D, "６ ホステス等", camelHOUSYURow, true);
						GHOTEI_T_4_2_6_A += (decimal)MukouSyukeiSub(D, "６ ホステス等", camelHOUSYURow, false);
						GHOTEI_T_4_1_7_A += (decimal)MukouSyukeiSub(D, "７ 契約金", camelHOUSYURow, true);
						GHOTEI_T_4_2_7_A += (decimal)MukouSyukeiSub(D, "７ 契約金", camelHOUSYURow, false);
						GHOTEI_T_4_1_8_A += (decimal)MukouSyukeiSub(D, "８ 賞金", camelHOUSYURow, true);
						GHOTEI_T_4_2_8_A += (decimal)MukouSyukeiSub(D, "８ 賞金", camelHOUSYURow, false);
					}
					// 報酬等を受けた者
					if (WIdx2[0]) GHOTEI_T_4_1_1++;
					if (WIdx2[1]) GHOTEI_T_4_1_2++;
					if (WIdx2[2]) GHOTEI_T_4_1_3++;
					if (WIdx2[3]) GHOTEI_T_4_1_4++;
					if (WIdx2[4]) GHOTEI_T_4_1_5++;
					if (WIdx2[5]) GHOTEI_T_4_1_6++;
					if (WIdx2[6]) GHOTEI_T_4_1_7++;
					if (WIdx2[7]) GHOTEI_T_4_1_8++;
					if (WIdx3[0]) GHOTEI_T_4_2_1++;
					if (WIdx3[1]) GHOTEI_T_4_2_2++;
					if (WIdx3[2]) GHOTEI_T_4_2_3++;
					if (WIdx3[3]) GHOTEI_T_4_2_4++;
					if (WIdx3[4]) GHOTEI_T_4_2_5++;
					if (WIdx3[5]) GHOTEI_T_4_2_6++;
					if (WIdx3[6]) GHOTEI_T_4_2_7++;
					if (WIdx3[7]) GHOTEI_T_4_2_8++;
					// 支払区分集計用
					bool WIdx5 = camelHOUSYURow.C210 != "" && camelHOUSYURow.C214 != 0 && camelHOUSYURow.C207 == "無　効";
					bool WIdx6 = camelHOUSYURow.C220 != "" && camelHOUSYURow.C224 != 0 && camelHOUSYURow.C207 == "無　効";
					bool WIdx7 = camelHOUSYURow.C230 != "" && camelHOUSYURow.C234 != 0 && camelHOUSYURow.C207 == "無　効";
					bool WIdx8 = camelHOUSYURow.C240 != "" && camelHOUSYURow.C244 != 0 && camelHOUSYURow.C207 == "無　効";
					bool WIdx9 = camelHOUSYURow.C250 != "" && camelHOUSYURow.C254 != 0 && camelHOUSYURow.C207 == "無　効";
					bool WIdx10 = camelHOUSYURow.C260 != "" && camelHOUSYURow.C264 != 0 && camelHOUSYURow.C207 == "無　効";
					// A row with any WIdx1 flag counts once, in GHOTEI_T_4_1_10 when C272 is 個人 or
					// in GHOTEI_T_4_2_10 when it is 法人. Other C272 values count in neither, but
					// their amounts still reach the column-10 sums below.
					if (camelHOUSYURow.C272 == "個人")
					{
						for (int w = 0; w < WIdx1.Length; w++)
						{
							if (WIdx1[w])
							{
								GHOTEI_T_4_1_10++;
								break;
							}
						}
					}
					else if (camelHOUSYURow.C272 == "法人")
					{
						for (int w = 0; w < WIdx1.Length; w++)
						{
							if (WIdx1[w])
							{
								GHOTEI_T_4_2_10++;
								break;
							}
						}
					}
					// Amounts come from the C2n4 columns and taxes from the C2n6 columns of
					// flagged slots. For example, a 無効 row with C214 10000 and C234 5000, both
					// flagged, adds 15000.
					GHOTEI_T_4_3_10 +=
						((WIdx5) ? camelHOUSYURow.C214 : 0) +
						((WIdx6) ? camelHOUSYURow.C224 : 0) +
						((WIdx7) ? camelHOUSYURow.C234 : 0) +
						((WIdx8) ? camelHOUSYURow.C244 : 0) +
						((WIdx9) ? camelHOUSYURow.C254 : 0) +
						((WIdx10) ? camelHOUSYURow.C264 : 0);
					GHOTEI_T_4_4_10 +=
						((WIdx5) ? camelHOUSYURow.C216 : 0) +
						((WIdx6) ? camelHOUSYURow.C226 : 0) +
						((WIdx7) ? camelHOUSYURow.C236 : 0) +
						((WIdx8) ? camelHOUSYURow.C246 : 0) +
						((WIdx9) ? camelHOUSYURow.C256 : 0) +
						((WIdx10) ? camelHOUSYURow.C266 : 0);
				}
				// The amount rows are netted as A + (B - C). For example, 4_3_1_A 100000, _B
				// 500000 and _C 200000 store 400000.
				D["GHOTEI_T_34_1_1"].C = GHOTEI_T_4_1_1 + GHOTEI_T_4_1_1_A;
				D["GHOTEI_T_34_2_1"].C = GHOTEI_T_4_2_1 + GHOTEI_T_4_2_1_A;
				D["GHOTEI_T_34_3_1"].C = GHOTEI_T_4_3_1_A + (GHOTEI_T_4_3_1_B - GHOTEI_T_4_3_1_C);
				D["GHOTEI_T_34_4_1"].C = GHOTEI_T_4_4_1_A + (GHOTEI_T_4_4_1_B - GHOTEI_T_4_4_1_C);
				D["GHOTEI_T_34_1_2"].C = GHOTEI_T_4_1_2 + GHOTEI_T_4_1_2_A;
				D["GHOTEI_T_34_2_2"].C = GHOTEI_T_4_2_2 + GHOTEI_T_4_2_2_A;
				D["GHOTEI_T_34_3_2"].C = GHOTEI_T_4_3_2_A + (GHOTEI_T_4_3_2_B - GHOTEI_T_4_3_2_C);
				D["GHOTEI_T_34_4_2"].C = GHOTEI_T_4_4_2_A + (GHOTEI_T_4_4_2_B - GHOTEI_T_4_4_2_C);
				D["GHOTEI_T_34_1_3"].C = GHOTEI_T_4_1_3 + GHOTEI_T_4_1_3_A;
				D["GHOTEI_T_34_2_3"].C = GHOTEI_T_4_2_3 + GHOTEI_T_4_2_3_A;
				D["GHOTEI_T_34_3_3"].C = GHOTEI_T_4_3_3_A + (GHOTEI_T_4_3_3_B - GHOTEI_T_4_3_3_C);
				D["GHOTEI_T_34_4_3"].C = GHOTEI_T_4_4_3_A + (GHOTEI_T_4_4_3_B - GHOTEI_T_4_4_3_C);
				D["GHOTEI_T_34_1_4"].C = GHOTEI_T_4_1_4 + GHOTEI_T_4_1_4_A;
				D["GHOTEI_T_34_2_4"].C = GHOTEI_T_4_2_4 + GHOTEI_T_4_2_4_A;
				D["GHOTEI_T_34_3_4"].C = GHOTEI_T_4_3_4_A + (GHOTEI_T_4_3_4_B - GHOTEI_T_4_3_4_C);
				D["GHOTEI_T_34_4_4"].C = GHOTEI_T_4_4_4_A + (GHOTEI_T_4_4_4_B - GHOTEI_T_4_4_4_C);
				D["GHOTEI_T_34_1_5"].C = GHOTEI_T_4_1_5 + GHOTEI_T_4_1_5_A;
				D["GHOTEI_T_34_2_5"].C = GHOTEI_T_4_2_5 + GHOTEI_T_4_2_5_A;
				D["GHOTEI_T_34_3_5"].C = GHOTEI_T_4_3_5_A + (GHOTEI_T_4_3_5_B - GHOTEI_T_4_3_5_C);
				D["GHOTEI_T_34_4_5"].C = GHOTEI_T_4_4_5_A + (GHOTEI_T_4_4_5_B - GHOTEI_T_4_4_5_C);
				D["GHOTEI_T_34_1_6"].C = GHOTEI_T_4_1_6 + GHOTEI_T_4_1_6_A;
				D["GHOTEI_T_34_2_6"].C = GHOTEI_T_4_2_6 + GHOTEI_T_4_2_6_A;
				D["GHOTEI_T_34_3_6"].C = GHOTEI_T_4_3_6_A + (GHOTEI_T_4_3_6_B - GHOTEI_T_4_3_6_C);
				D["GHOTEI_T_34_4_6"].C = GHOTEI_T_4_4_6_A + (GHOTEI_T_4_4_6_B - GHOTEI_T_4_4_6_C);
				D["GHOTEI_T_34_1_7"].C = GHOTEI_T_4_1_7 + GHOTEI_T_4_1_7_A;
				D["GHOTEI_T_34_2_7"].C = GHOTEI_T_4_2_7 + GHOTEI_T_4_2_7_A;
				D["GHOTEI_T_34_3_7"].C = GHOTEI_T_4_3_7_A + (GHOTEI_T_4_3_7_B - GHOTEI_T_4_3_7_C);
				D["GHOTEI_T_34_4_7"].C = GHOTEI_T_4_4_7_A + (GHOTEI_T_4_4_7_B - GHOTEI_T_4_4_7_C);
				D["GHOTEI_T_34_1_8"].C = GHOTEI_T_4_1_8 + GHOTEI_T_4_1_8_A;
				D["GHOTEI_T_34_2_8"].C = GHOTEI_T_4_2_8 + GHOTEI_T_4_2_8_A;
				D["GHOTEI_T_34_3_8"].C = GHOTEI_T_4_3_8_A + (GHOTEI_T_4_3_8_B - GHOTEI_T_4_3_8_C);
				D["GHOTEI_T_34_4_8"].C = GHOTEI_T_4_4_8_A + (GHOTEI_T_4_4_8_B - GHOTEI_T_4_4_8_C);
				// The column-9 totals are read back from D, so they must follow the writes for
				// columns 1 to 8. They are added to the existing 4_x_9 fields rather than
				// replacing them.
				for (int w = 1; w < 9; w++)
				{
					GHOTEI_T_4_1_9 += D["GHOTEI_T_34_1_" + w.ToString()].C;
					GHOTEI_T_4_2_9 += D["GHOTEI_T_34_2_" + w.ToString()].C;
					GHOTEI_T_4_3_9 += D["GHOTEI_T_34_3_" + w.ToString()].C;
					GHOTEI_T_4_4_9 += D["GHOTEI_T_34_4_" + w.ToString()].C;
				}
				D["GHOTEI_T_34_1_9"].C = GHOTEI_T_4_1_9;
				D["GHOTEI_T_34_2_9"].C = GHOTEI_T_4_2_9;
				D["GHOTEI_T_34_3_9"].C = GHOTEI_T_4_3_9;
				D["GHOTEI_T_34_4_9"].C = GHOTEI_T_4_4_9;
				D["GHOTEI_T_34_1_10"].C = GHOTEI_T_4_1_10;
				D["GHOTEI_T_34_2_10"].C = GHOTEI_T_4_2_10;
				D["GHOTEI_T_34_3_10"].C = GHOTEI_T_4_3_10;
				D["GHOTEI_T_34_4_10"].C = GHOTEI_T_4_4_10;
				// 退職所得
				camelRows = D.T.Tables["SIYORY1"].Select(string.Empty, "VIEWIDX");
				camelCounter = camelRows.Length;
				for (int I = 0; I < camelCounter; I++)
				{
					camelSIYORYRow = camelRows[I] as DB.SIYORY1Row;
					// camelSum adds C125 to C165 and camelSum2 adds C25 to C65. 乙欄 rows add the
					// difference; for example, 300000 less 100000 adds 200000.
					camelSum = camelSIYORYRow.C125 + camelSIYORYRow.C135 + camelSIYORYRow.C145 + camelSIYORYRow.C155 + camelSIYORYRow.C165;
					camelSum2 = camelSIYORYRow.C25 + camelSIYORYRow.C35 + camelSIYORYRow.C45 + camelSIYORYRow.C55 + camelSIYORYRow.C65;
					// 無効事由の集計
					if (camelSIYORYRow.C119 == "無　効")
					{
						GHOTEI_T_5_1_4 += camelSum;
						// GHOTEI_T_7_2_2_B, GHOTEI_T_7_1_2 and GHOTEI_T_7_1_2_A also collect
						// values in the YZRIUK1 and ASSENN1 loops. Their totals are complete only
						// after those loops have run.
						GHOTEI_T_7_2_2_B += camelSIYORYRow.C187;
					}
					switch (camelSIYORYRow.C17)
					{
						case 1:
							// 甲欄の場合
							GHOTEI_T_5_1_2 += camelSum;
							GHOTEI_T_7_1_2 += camelSIYORYRow.C187;
							break;
						case 3:
							// 乙欄の場合
							GHOTEI_T_5_1_2_A += camelSum - camelSum2;
							GHOTEI_T_7_1_2_A += camelSIYORYRow.C187 - camelSIYORYRow.C87;
							break;
					}
				}
				// The counts in _1_1 and _1_3 come from separate methods that take D. The _1_2 and
				// _1_4 amounts come from this loop.
				D["GHOTEI_T_35_1_1"].C = GHOTEI_T_35_1_1(D);
				D["GHOTEI_T_35_1_2"].C = GHOTEI_T_5_1_2 + GHOTEI_T_5_1_2_A;
				D["GHOTEI_T_35_1_3"].C = GHOTEI_T_35_1_3(D);
				D["GHOTEI_T_35_1_4"].C = GHOTEI_T_5_1_4;

				// 大入予定者
				camelRows = D.T.Tables["YZRIUK1"].Select(string.Empty, "VIEWIDX");
				camelCounter = camelRows.Length;
				for (int i = 0; i < camelCounter; i++)
				{
					camelYZRIUKRow = camelRows[i] as DB.YZRIUK1Row;
					// Same pattern as SIYORY1 but with three column pairs. C197 and C97 feed the
					// shared GHOTEI_T_7_* totals.
					camelSum = camelYZRIUKRow.C130 + camelYZRIUKRow.C150 + camelYZRIUKRow.C170;
					camelSum2 = camelYZRIUKRow.C30 + camelYZRIUKRow.C50 + camelYZRIUKRow.C70;
					// 無効事由の集計
					if (camelYZRIUKRow.C119 == "無　効")
					{
						GHOTEI_T_6_1_4 += camelSum;
						GHOTEI_T_7_2_2_B += camelYZRIUKRow.C197;
					}
					switch (camelYZRIUKRow.C17)
					{
						case 1:
							// 甲欄の場合
							GHOTEI_T_6_1_2 += camelSum;
							GHOTEI_T_7_1_2 += camelYZRIUKRow.C197;
							break;
						case 3:
							// 乙欄の場合
							GHOTEI_T_6_1_2_A += camelSum - camelSum2;
							GHOTEI_T_7_1_2_A += camelYZRIUKRow.C197 - camelYZRIUKRow.C97;
							break;
					}
				}
				D["GHOTEI_T_36_1_1"].C = GHOTEI_T_36_1_1(D);
				D["GHOTEI_T_36_1_2"].C = GHOTEI_T_6_1_2 + GHOTEI_T_6_1_2_A;
				D["GHOTEI_T_36_1_3"].C = GHOTEI_T_36_1_3(D);
				D["GHOTEI_T_36_1_4"].C = GHOTEI_T_6_1_4;

				// 扶養親族異動者
				camelRows = D.T.Tables["ASSENN1"].Select(string.Empty, "VIEWIDX");
				camelCounter = camelRows.Length;
				for (int i = 0; i < camelCounter; i++)
				{
					camelASSENNRow = camelRows[i] as DB.ASSENN1Row;
					// Two column pairs are summed here. 無効 rows add to GHOTEI_T_7_1_4, and 甲欄/乙欄
					// rows add to the shared GHOTEI_T_7_1_2 and _A.
					camelSum = camelASSENNRow.C126 + camelASSENNRow.C136;
					camelSum2 = camelASSENNRow.C26 + camelASSENNRow.C36;
					// 無効事由の集計
					if (camelASSENNRow.C119 == "無　効")
					{
						GHOTEI_T_7_1_4 += camelSum;
					}
					switch (camelASSENNRow.C17)
					{
						case 1:
							// 甲欄の場合
							GHOTEI_T_7_1_2 += camelSum;
							break;
						case 3:
							// 乙欄の場合
							GHOTEI_T_7_1_2_A += camelSum - camelSum2;
							break;
					}
				}
				D["GHOTEI_T_37_1_1"].C = GetAssennPersonnel(D, 2);
				// This total combines what the SIYORY1, YZRIUK1 and ASSENN1 loops added to
				// GHOTEI_T_7_1_2 and _A.
				D["GHOTEI_T_37_1_2"].C = GHOTEI_T_7_1_2 + GHOTEI_T_7_1_2_A;
				D["GHOTEI_T_37_1_3"].C = GHOTEI_T_37_1_3(D);
				D["GHOTEI_T_37_1_4"].C = GHOTEI_T_7_1_4;
				// 扶養親族等の数に変更があったが一人も送付しなかった者(そのうち非居住者の数)
				GHOTEI_T_7_2_2_A = GHOTEI_T_37_2_2(D);
				if (GHOTEI_T_7_2_2_A != 0 || GHOTEI_T_7_2_2_B != 0)
				{
					// "#,0" groups thousands and shows no decimals, so _A 3 and _B 1234567 give
					// "外3人、1,234,567円".
					D["GHOTEI_T_37_2_2"].S = string.Format("外{0:#,0}人、{1:#,0}円", GHOTEI_T_7_2_2_A, GHOTEI_T_7_2_2_B);
				}
				else
				{
					// When both parts are zero the text is left empty, so no zero figures are
					// shown.
					D["GHOTEI_T_37_2_2"].S = "";
				}

				// 2012/08/17 追加
				D["GHOTEI_T_31_1_8"].S = "無　効";
				D["GHOTEI_T_31_1_17"].I = (D["GHOTEI_T_31_1_1"].I != 0) ? 5 : 0;
				D["GHOTEI_T_31_1_19"].I = (D["GHOTEI_T_31_1_5"].I != 0) ? 5 : 0;
			}
			catch
			{
				throw;
			}
		}
		#endregion
	}
}
