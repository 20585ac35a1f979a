/*
 * Builds the data for a one-page, 15-row form and attaches per-field print rules in the Lambda
 * print framework. PrintNKANRI registers one DrawNKANRI, whose constructor calls GetPrintTable to
 * produce rows on the NIPPAN1 schema: twelve detail rows (counters 0–5 and 7–12), a subtotal after
 * each half (6 and 13) and a grand total (14). The two-argument IsNSYKEI decides how each detail
 * row is filled: it is either copied from NIPPAN1 and adjusted, or computed from NSYKEI_T_* values
 * in DataManager. The subtotals leave out the rows that the one-argument IsNSYKEI flags and can
 * add a NNOTOK1 row in their place. During output, JyokenPrint rewrites or hides single fields,
 * and Zero answers per-field checks from the built rows.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Hotei37 {
	/// <summary>
	/// 残額証明書（計）クラスです。
	/// </summary>
	class PrintNKANRI : Lambda.Print.PrintClass {
		
		/// <summary>
		/// Only one draw class is registered, so every row and field of the form comes from
		/// DrawNKANRI and the layout it names.
		/// </summary>
		public PrintNKANRI(string id_, Lambda.DataManager dm_) : base(id_, dm_) {
			drawClasses.Add(new DrawNKANRI(id_, "HoteiPrn37.dll", dm_));
		}
		
		class DrawNKANRI : Lambda.Print.DrawClass {
			public DrawNKANRI(string id_, string printdll_, Lambda.DataManager dm_) : base(id_, printdll_, dm_) {
				this.MaxPageNo = 1;
				DataTable dt = GetPrintTable();
				// GetPrintTable sets VIEWIDX to counter + 1, so sorting by VIEWIDX puts the
				// fifteen rows back in counter order 0–14 at positions 0–14 of DataRows[0].
				DataRows = new DataRow[1][] {
					dt.Select("", "VIEWIDX")
				};
				// These handlers are attached after DataRows is set; Zero indexes DataRows[0] by
				// record number and reads the rows built above.
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}
			
			// データ生成			
			private DataTable GetPrintTable() {
				int intSyukei = 0;
				// Both arrays are read by position after sorting. NIPPAN1 is read at positions
				// 0–11: counters 0–5 map to 0–5 and counters 7–12 map to 6–11. NNOTOK1 is read at
				// position 0 for the first half and position 1 for the second.
				DataRow[] dtgmsNIPPAN1Rows = DataManager.T.Tables["NIPPAN1"].Select("", "VIEWIDX");
				DataRow[] dtgmsNNOTOK1Rows = DataManager.T.Tables["NNOTOK1"].Select("", "VIEWIDX");
				// Copying and then clearing keeps the NIPPAN1 columns but drops its rows. Rows are
				// then appended in counter order, so later counters can read earlier ones by
				// position.
				DataTable dt = DataManager.T.Tables["NIPPAN1"].Copy();
				dt.Rows.Clear();
				// Counters 0–5 and 7–12 are detail rows, 6 and 13 are half subtotals, and 14 is
				// the grand total. Cases 6, 13 and 14 read dt.Rows by index, so they depend on
				// this loop order.
				for (int counter = 0; counter < 15; counter++) {
					DB.NIPPAN1Row row = (DB.NIPPAN1Row)dt.NewRow();
					row.BeginEdit();
					switch (counter.ToString()) {
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "7":
					case "8":
					case "9":
					case "10":
					case "11":
					case "12":
						// A result of 1–4 starts the row from a copy of the NIPPAN1 row. A result
						// of 0 builds the row from NSYKEI_T_* values.
						intSyukei = IsNSYKEI(counter, dtgmsNIPPAN1Rows);
						switch (intSyukei) {
						// The copied row keeps its stored amounts. Only counter 12 rebuilds C84
						// from C82 and C71, and C74 is always recomputed as C84 + C73. The index
						// shifts down by one above counter 6 because NIPPAN1 has no row for the
						// subtotal position.
						case 1:
							// 6月 13月
							row.ItemArray = dtgmsNIPPAN1Rows[counter > 6 ? counter - 1 : counter].ItemArray;
							// 国民健康保険分の場合 ＠１０月相当額 ー＠６月相当額
							if (counter == 12) { row.C84 = row.C82 - row.C71 ;}
							// 本年度税額分の納付済額 = 表示前年度納付繰越_合計 + 本年度納付額 +本年度滞納繰越納付額
							row.C74 = row.C84 + row.C73 ;
							break;
						case 2:
						case 3:
						case 4:
							// 6月 13月
							row.ItemArray = dtgmsNIPPAN1Rows[counter > 6 ? counter - 1 : counter].ItemArray;
							// 朱書きされた場合
							if (intSyukei == 3 || intSyukei == 4) {
								// MeisaiC71 negates C87, so C87 = 1500 sets C71 to -1500.
								row.C71 = MeisaiC71(dtgmsNIPPAN1Rows, counter);
							}
							// 国民健康保険分の場合 ＠１０月相当額 ー＠６月相当額
							if (counter == 12) {
								// 朱書き無しの場合
								if (intSyukei == 2) {
									// Example: C82 = 10000 and C71 = 3000 give C84 = 7000.
									row.C84 = row.C82 - row.C71 ;
								// 朱書き有りの場合
								} else {
									// For results 3 and 4, C71 was just set to -C87. So when
									// MeisaiC71 succeeded, C82 + C87 gives the same value as C82 -
									// C71.
									row.C84 = row.C82 + row.C87 ;
								}
							}
							// 本年度税額分の納付済額 = 表示前年度納付繰越_合計 + 本年度納付額 +本年度滞納繰越納付額
							row.C74 = row.C84 + row.C73 ;
							break;
						// The key suffix is the period number: counter 3 reads suffix 4 and
						// counter 9 reads suffix 9, so the halves map to periods 1–6 and 7–12. C84
						// is the sum of the six _5_ values plus (C70 - |C71|). For example, tax
						// 50000 with C70 = 2000 and C71 = -500 gives 51500. C74 equals C84 because
						// C73 is set to 0.
						case 0:
							// KKIHON_T_1_1_4 （所得）
							row.C14 = DataManager["NSYKEI_T_1_3_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].I;
							// KKIHON_T_1_1_5 （課税対象額）
							row.C15 = DataManager["NSYKEI_T_1_4_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_6 （税額）
							row.C16 = DataManager["NSYKEI_T_1_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_14
							row.C24 = DataManager["NSYKEI_T_2_3_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].I;
							// KKIHON_T_1_1_15
							row.C25 = DataManager["NSYKEI_T_2_4_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_16
							row.C26 = DataManager["NSYKEI_T_2_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_24
							row.C34 = 0;
							// KKIHON_T_1_1_25
							row.C35 = DataManager["NSYKEI_T_20_4_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_26
							row.C36 = DataManager["NSYKEI_T_20_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_34
							row.C44 = DataManager["NSYKEI_T_3_3_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].I;
							// KKIHON_T_1_1_35
							row.C45 = DataManager["NSYKEI_T_3_4_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_36
							row.C46 = DataManager["NSYKEI_T_3_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_44
							row.C54 = DataManager["NSYKEI_T_4_3_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].I;
							// KKIHON_T_1_1_45
							row.C55 = DataManager["NSYKEI_T_4_4_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_46
							row.C56 = DataManager["NSYKEI_T_4_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_54
							row.C64 = DataManager["NSYKEI_T_5_3_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].I;
							// KKIHON_T_1_1_55
							row.C65 = DataManager["NSYKEI_T_5_4_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_56
							row.C66 = DataManager["NSYKEI_T_5_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_64
							row.C70 = DataManager["NSYKEI_T_1_6_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_2_6_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_3_6_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_4_6_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_5_6_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_20_6_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_65
							row.C71 = DataManager["NSYKEI_T_1_7_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C  + DataManager["NSYKEI_T_2_7_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_3_7_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_4_7_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_5_7_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_20_7_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C;
							// KKIHON_T_1_1_74 納付済額（本年度税額分の納付済額/表示前年度納付繰越合計）
							row.C84 = DataManager["NSYKEI_T_1_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_2_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_3_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_4_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_5_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + DataManager["NSYKEI_T_20_5_" + (counter > 6 ? counter.ToString() : (counter + 1).ToString())].C + (row.C70 - Math.Abs(row.C71));
							// KD_C75
							row.C73 = 0 ;
							// KKIHON_T_1_1_76
							row.C74 = row.C84 + row.C73;
							// C80 and C81 come from the NNOTOK1 row of the same half: row 0 for
							// counters 0–5 and row 1 for counters 7–12.
							DB.NNOTOK1Row dr = (DB.NNOTOK1Row)dtgmsNNOTOK1Rows[counter > 6 ? 1 : 0];
							row.C80 = dr.C84;
							row.C81 = dr.C85;
							break;
						default:
							break;
						}
						break;
					case "6":
						// First-half subtotal: it sums detail rows 0–5, which are already in dt,
						// and leaves out those that IsNSYKEI(i) flags.
						DB.NNOTOK1Row nnokRow = (DB.NNOTOK1Row)dtgmsNNOTOK1Rows[0];
						for (int i = 0; i < 6; i++) {
							if (IsNSYKEI(i)) {
								continue;
							}
							// The sums start from the column values of the freshly created row, so
							// these typed columns need a zero default for the additions to work.
							row.C14 = row.C14 + (int)dt.Rows[i]["C14"];
							row.C15 = row.C15 + (decimal)dt.Rows[i]["C15"];
							row.C16 = row.C16 + (decimal)dt.Rows[i]["C16"];
							row.C24 = row.C24 + (int)dt.Rows[i]["C24"];
							row.C25 = row.C25 + (decimal)dt.Rows[i]["C25"];
							row.C26 = row.C26 + (decimal)dt.Rows[i]["C26"];
							row.C34 = row.C34 + (int)dt.Rows[i]["C34"];
							row.C35 = row.C35 + (decimal)dt.Rows[i]["C35"];
							row.C36 = row.C36 + (decimal)dt.Rows[i]["C36"];
							row.C44 = row.C44 + (int)dt.Rows[i]["C44"];
							row.C45 = row.C45 + (decimal)dt.Rows[i]["C45"];
							row.C46 = row.C46 + (decimal)dt.Rows[i]["C46"];
							row.C54 = row.C54 + (int)dt.Rows[i]["C54"];
							row.C55 = row.C55 + (decimal)dt.Rows[i]["C55"];
							row.C56 = row.C56 + (decimal)dt.Rows[i]["C56"];
							row.C64 = row.C64 + (int)dt.Rows[i]["C64"];
							row.C65 = row.C65 + (decimal)dt.Rows[i]["C65"];
							row.C66 = row.C66 + (decimal)dt.Rows[i]["C66"];
							row.C70 = row.C70 + (decimal)dt.Rows[i]["C70"];
							row.C71 = row.C71 + (decimal)dt.Rows[i]["C71"];
							row.C84 = row.C84 + (decimal)dt.Rows[i]["C84"];
							row.C73 = row.C73 + (decimal)dt.Rows[i]["C73"];
							row.C74 = row.C74 + (decimal)dt.Rows[i]["C74"];
						}
						// This mirrors IsNSYKEI(i). Rows are left out only when KKIHON_T_1_1_6 is
						// zero, and that is also the only case in which NNOTOK1 row 0 is added.
						if (DataManager["KKIHON_T_1_1_6"].I != 0) {
							break;
						}
						// 国民健康保険税第３表を参照します。
						row.C14 = row.C14 + nnokRow.C16;
						row.C15 = row.C15 + nnokRow.C17;
						row.C16 = row.C16 + nnokRow.C18;
						row.C24 = row.C24 + nnokRow.C26;
						row.C25 = row.C25 + nnokRow.C27;
						row.C26 = row.C26 + nnokRow.C28;
						row.C34 = row.C34 + nnokRow.C36;
						row.C35 = row.C35 + nnokRow.C37;
						row.C36 = row.C36 + nnokRow.C38;
						row.C44 = row.C44 + nnokRow.C46;
						row.C45 = row.C45 + nnokRow.C47;
						row.C46 = row.C46 + nnokRow.C48;
						row.C54 = row.C54 + nnokRow.C56;
						row.C55 = row.C55 + nnokRow.C57;
						row.C56 = row.C56 + nnokRow.C58;
						row.C64 = row.C64 + nnokRow.C66;
						row.C65 = row.C65 + nnokRow.C67;
						row.C66 = row.C66 + nnokRow.C68;
						row.C70 = row.C70 + nnokRow.C72;
						// ただし、朱書のとき（A_C73=3）は、「当年度納付済額分の本税額」欄には、減額した額を記載する。
						if (nnokRow.A_C73 == 3) {
							// With A_C73 = 3, C73 is added as stored. Otherwise the magnitude of
							// C91 is added, so C91 = -800 adds 800.
							row.C71 = row.C71 + nnokRow.C73;
						} else {
							row.C71 = row.C71 + Math.Abs(nnokRow.C91);
						}
						// The first half adds C88 to C84. The second-half subtotal instead derives
						// its addition from C86, C73 or C91.
						row.C84 = row.C84 + nnokRow.C88;
						row.C73 = row.C73 + nnokRow.C75;
						// C74 is recomputed rather than summed, so the subtotal keeps C74 = C84 +
						// C73 even after the NNOTOK1 additions.
						row.C74 = row.C84 + row.C73;
						break;
					case "13":
						// Second-half subtotal: it sums dt rows 7–12 and uses NNOTOK1 row 1. Both
						// the skipping and the additions are gated by KKIHON_T_1_1_18 rather than
						// KKIHON_T_1_1_6.
						DB.NNOTOK1Row nnok12Row = (DB.NNOTOK1Row)dtgmsNNOTOK1Rows[1];
						for (int j = 7; j < 13; j++) {
							if (IsNSYKEI(j)) {
								continue;
							}
							row.C14 = row.C14 + (int)dt.Rows[j]["C14"];
							row.C15 = row.C15 + (decimal)dt.Rows[j]["C15"];
							row.C16 = row.C16 + (decimal)dt.Rows[j]["C16"];
							row.C24 = row.C24 + (int)dt.Rows[j]["C24"];
							row.C25 = row.C25 + (decimal)dt.Rows[j]["C25"];
							row.C26 = row.C26 + (decimal)dt.Rows[j]["C26"];
							row.C34 = row.C34 + (int)dt.Rows[j]["C34"];
							row.C35 = row.C35 + (decimal)dt.Rows[j]["C35"];
							row.C36 = row.C36 + (decimal)dt.Rows[j]["C36"];
							row.C44 = row.C44 + (int)dt.Rows[j]["C44"];
							row.C45 = row.C45 + (decimal)dt.Rows[j]["C45"];
							row.C46 = row.C46 + (decimal)dt.Rows[j]["C46"];
							row.C54 = row.C54 + (int)dt.Rows[j]["C54"];
							row.C55 = row.C55 + (decimal)dt.Rows[j]["C55"];
							row.C56 = row.C56 + (decimal)dt.Rows[j]["C56"];
							row.C64 = row.C64 + (int)dt.Rows[j]["C64"];
							row.C65 = row.C65 + (decimal)dt.Rows[j]["C65"];
							row.C66 = row.C66 + (decimal)dt.Rows[j]["C66"];
							row.C70 = row.C70 + (decimal)dt.Rows[j]["C70"];
							row.C71 = row.C71 + (decimal)dt.Rows[j]["C71"];
							row.C84 = row.C84 + (decimal)dt.Rows[j]["C84"];
							row.C73 = row.C73 + (decimal)dt.Rows[j]["C73"];
							row.C74 = row.C74 + (decimal)dt.Rows[j]["C74"];
						}
						if (DataManager["KKIHON_T_1_1_18"].I != 0) {
							break;
						}
						// 第３表を参照します。
						row.C14 = row.C14 + nnok12Row.C16;
						row.C15 = row.C15 + nnok12Row.C17;
						row.C16 = row.C16 + nnok12Row.C18;
						row.C24 = row.C24 + nnok12Row.C26;
						row.C25 = row.C25 + nnok12Row.C27;
						row.C26 = row.C26 + nnok12Row.C28;
						row.C34 = row.C34 + nnok12Row.C36;
						row.C35 = row.C35 + nnok12Row.C37;
						row.C36 = row.C36 + nnok12Row.C38;
						row.C44 = row.C44 + nnok12Row.C46;
						row.C45 = row.C45 + nnok12Row.C47;
						row.C46 = row.C46 + nnok12Row.C48;
						row.C54 = row.C54 + nnok12Row.C56;
						row.C55 = row.C55 + nnok12Row.C57;
						row.C56 = row.C56 + nnok12Row.C58;
						row.C64 = row.C64 + nnok12Row.C66;
						row.C65 = row.C65 + nnok12Row.C67;
						row.C66 = row.C66 + nnok12Row.C68;
						row.C70 = row.C70 + nnok12Row.C72;
						// ただし、朱書きのとき（A_C73＝3）は、「納付済額（本年度税額分の納付済額＋表示前年度納付繰越額合計）」の欄には
						// 納付済額を記載し、「当年度納付済額分の本税額」欄には、減額した額を記載する。
						if (nnok12Row.A_C73 == 3) {
							// Example: C86 = 20000 and C73 = -1000 add 21000 to C84 and -1000 to
							// C71. Without the flag, C91 = -1000 adds 19000 to C84 and 1000 to
							// C71.
							row.C71 = row.C71 + nnok12Row.C73;
							row.C84 = row.C84 + nnok12Row.C86 - nnok12Row.C73;
						} else {
							row.C71 = row.C71 + Math.Abs(nnok12Row.C91);
							row.C84 = row.C84 + nnok12Row.C86 + nnok12Row.C91;
						}
						row.C73 = row.C73 + nnok12Row.C75;
						row.C74 = row.C84 + row.C73;
						break;
					case "14":
						// 合計欄の計
						row.C14 = row.C14 + (int)dt.Rows[6]["C14"] + (int)dt.Rows[13]["C14"];
						row.C15 = row.C15 + (decimal)dt.Rows[6]["C15"] + (decimal)dt.Rows[13]["C15"];
						row.C16 = row.C16 + (decimal)dt.Rows[6]["C16"] + (decimal)dt.Rows[13]["C16"];
						row.C24 = row.C24 + (int)dt.Rows[6]["C24"] + (int)dt.Rows[13]["C24"];
						row.C25 = row.C25 + (decimal)dt.Rows[6]["C25"] + (decimal)dt.Rows[13]["C25"];
						row.C26 = row.C26 + (decimal)dt.Rows[6]["C26"] + (decimal)dt.Rows[13]["C26"];
						row.C34 = row.C34 + (int)dt.Rows[6]["C34"] + (int)dt.Rows[13]["C34"];
						row.C35 = row.C35 + (decimal)dt.Rows[6]["C35"] + (decimal)dt.Rows[13]["C35"];
						row.C36 = row.C36 + (decimal)dt.Rows[6]["C36"] + (decimal)dt.Rows[13]["C36"];
						row.C44 = row.C44 + (int)dt.Rows[6]["C44"] + (int)dt.Rows[13]["C44"];
						row.C45 = row.C45 + (decimal)dt.Rows[6]["C45"] + (decimal)dt.Rows[13]["C45"];
						row.C46 = row.C46 + (decimal)dt.Rows[6]["C46"] + (decimal)dt.Rows[13]["C46"];
						row.C54 = row.C54 + (int)dt.Rows[6]["C54"] + (int)dt.Rows[13]["C54"];
						row.C55 = row.C55 + (decimal)dt.Rows[6]["C55"] + (decimal)dt.Rows[13]["C55"];
						row.C56 = row.C56 + (decimal)dt.Rows[6]["C56"] + (decimal)dt.Rows[13]["C56"];
						row.C64 = row.C64 + (int)dt.Rows[6]["C64"] + (int)dt.Rows[13]["C64"];
						row.C65 = row.C65 + (decimal)dt.Rows[6]["C65"] + (decimal)dt.Rows[13]["C65"];
						row.C66 = row.C66 + (decimal)dt.Rows[6]["C66"] + (decimal)dt.Rows[13]["C66"];
						row.C70 = row.C70 + (decimal)dt.Rows[6]["C70"] + (decimal)dt.Rows[13]["C70"];
						row.C71 = row.C71 + (decimal)dt.Rows[6]["C71"] + (decimal)dt.Rows[13]["C71"];
						row.C84 = row.C84 + (decimal)dt.Rows[6]["C84"] + (decimal)dt.Rows[13]["C84"];
						row.C73 = row.C73 + (decimal)dt.Rows[6]["C73"] + (decimal)dt.Rows[13]["C73"];
						row.C74 = row.C74 + (decimal)dt.Rows[6]["C74"] + (decimal)dt.Rows[13]["C74"];
						break;
					default:
						break;
					}
					// This overwrites any VIEWIDX copied in through ItemArray and fixes the order
					// used by the constructor's sort.
					row.VIEWIDX = counter + 1;
					row.EndEdit();
					// After this Add, the row sits at index counter in dt.Rows, which is where
					// cases 6, 13 and 14 look for it.
					dt.Rows.Add(row);
				}
				return dt;
			}
			
			/// <summary>
			/// 朱書きされた減額分の金額（C87 の符号を反転した値）を返します。
			/// </summary>
			private decimal MeisaiC71(DataRow[] NIPPAN1Rows_, int Counter_) {
				decimal rtnAdjustment;
				rtnAdjustment = 0;
				// This is the same position shift as in GetPrintTable: counter 8 reads
				// NIPPAN1Rows_[7].
				int Counter_index = Counter_ > 6 ? Counter_ - 1 : Counter_;

				// Any failure here, such as a DBNull in C87 or an index past the end, leaves the
				// result at 0.
				try {
					rtnAdjustment = (decimal)NIPPAN1Rows_[Counter_index]["C87"] * decimal.MinusOne;
				} catch {
				}
				return rtnAdjustment;
			}

			/// <summary>
			/// 計算対象判定
			/// </summary>
			/// <returns>計算対象＝false　合計＝true</returns>
			private bool IsNSYKEI(int index_) {
				// 6月は定数納期3回の時　または　年金-定数納期3回の時
				if ((index_ < 6)) {
					// True means the row is left out of a subtotal. The first half compares the
					// period number index_ + 1 with the range from KKIHON_T_1_1_10 to
					// KKIHON_T_1_1_12. With bounds 2 and 4, indices 1, 2 and 3 are left out.
					if (DataManager["KKIHON_T_1_1_6"].I == 0 && DataManager["KKIHON_T_1_1_10"].I <= index_ + 1 && index_ + 1 <= DataManager["KKIHON_T_1_1_12"].I
					) {
						return true;
					}
				// 13月は定数納期3回の時  または　年金-定数納期3回の時
				} else if ((6 < index_) && (index_ < 13)) {
					// The second half compares index_ directly, because counters 7–12 already
					// equal their period numbers. Index 6 and anything from 13 upward return
					// false.
					if (DataManager["KKIHON_T_1_1_18"].I == 0 && DataManager["KKIHON_T_1_1_14"].I <= index_ && index_ <= DataManager["KKIHON_T_1_1_16"].I
					) {
						return true;
					}
				}
				return false;
			}

			/// <summary>
			/// 計算対象判定
			/// </summary>
			/// <returns>計算対象＝0 朱書き＝1 内書き＝2 朱書き＆内書き＝3 線消し＝4</returns>
			private int IsNSYKEI(int index_, DataRow[] NIPPAN1Rows_) {
				// The starting value depends only on the half's flag: 0 when KKIHON_T_1_1_6 (first
				// half) or KKIHON_T_1_1_18 (second half) is zero, otherwise 1. The branches below
				// can change it to 2, 3 or 4.
				int rtnC71 = index_ < 6 ? (DataManager["KKIHON_T_1_1_6"].I == 0) ? 0 : 1 : (DataManager["KKIHON_T_1_1_18"].I == 0) ? 0 : 1;
				// 計算対象行
				if (index_ == 0 || index_ == 5) {
					// 6月は定数納期3回の時　または　年金-定数納期3回の時
					if (DataManager["KKIHON_T_1_1_6"].I == 0) {
						// The boundary rows 0 and 5 become 2 only when their period matches
						// neither bound; this is an equality test, not the range test used for
						// indices 1–4. With bounds 2 and 4, index 0 (period 1) becomes 2.
						if (DataManager["KKIHON_T_1_1_10"].I != index_ + 1 && DataManager["KKIHON_T_1_1_12"].I != index_ + 1) {
							rtnC71 = 2;
							// A_C71 other than 3 turns 2 into 3; A_C71 equal to 3 leaves it at 2.
							// The same byte test drives the change from 1 to 4 when the flag is
							// nonzero.
							if ((byte)NIPPAN1Rows_[index_]["A_C71"] != 3) {
								// 朱書きされている
								rtnC71 = 3;
							}
						}
					} else if ((byte)NIPPAN1Rows_[index_]["A_C71"] != 3) {
						// 朱書きされていて、線消しがされている
						rtnC71 = 4;
					}
				} else if (index_ == 7 || index_ == 12) {
					// 13月は定数納期3回の時  または　年金-定数納期3回の時
					if (DataManager["KKIHON_T_1_1_18"].I == 0) {
						// Rows 7 and 12 use the same equality test against KKIHON_T_1_1_14 and
						// KKIHON_T_1_1_16. They read NIPPAN1Rows_[index_ - 1] because the source
						// has no subtotal row.
						if (DataManager["KKIHON_T_1_1_14"].I != index_ && DataManager["KKIHON_T_1_1_16"].I != index_) {
							rtnC71 = 2;
							if ((byte)NIPPAN1Rows_[index_ - 1]["A_C71"] != 3) {
								// 朱書きされている
								rtnC71 = 3;
							}
						}
					} else if ((byte)NIPPAN1Rows_[index_ - 1]["A_C71"] != 3) {
						// 朱書きされていて、線消しがされている
						rtnC71 = 4;
					}
				} else if (index_ < 6) {
					// 6月は定数納期3回の時  かつ　年金-定数納期3回の時
					if (DataManager["KKIHON_T_1_1_6"].I == 0) {
						// The inner rows 1–4 use the range test, so the result stays 0 exactly
						// when IsNSYKEI(index_) would leave the row out of the subtotal.
						if (DataManager["KKIHON_T_1_1_10"].I > index_ + 1 || index_ + 1 > DataManager["KKIHON_T_1_1_12"].I) {
							rtnC71 = 2;
							if ((byte)NIPPAN1Rows_[index_]["A_C71"] !=  3) {
								// 朱書きされている
								rtnC71 = 3;
							}
						}
					} else if ((byte)NIPPAN1Rows_[index_]["A_C71"] != 3) {
						// 朱書きされていて、線消しされている
						rtnC71 = 4;
					}
				} else if (6 < index_ && index_ < 13) {
					// 13月は定数納期3回の時  または　年金-定数納期3回の時
					if (DataManager["KKIHON_T_1_1_18"].I == 0) {
						// The same holds for inner rows 8–11 against KKIHON_T_1_1_14 and
						// KKIHON_T_1_1_16, compared directly with index_.
						if (DataManager["KKIHON_T_1_1_14"].I > index_ || index_ > DataManager["KKIHON_T_1_1_16"].I) {
							rtnC71 = 2;
							if ( (byte)NIPPAN1Rows_[index_ - 1]["A_C71"] != 3) {
								// 朱書きされている
								rtnC71 = 3;
							}
						}
					} else if ((byte)NIPPAN1Rows_[index_ - 1]["A_C71"] != 3) {
						// 朱書きされていて、線消しされている
						rtnC71 = 4;
					}
				}
				return rtnC71;
			}

			/// <summary>
			/// This is called for each output field and record. It can rewrite Text[0], or set
			/// IsMinus and IsPrint, depending on the field name.
			/// </summary>
			private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Lambda.DataManager dm_, int recno_) {
				int ReadSueokiS;
				object ReadSueokik;
				decimal readNumSuK;
				ReadSueokiS = 0;
				readNumSuK = 0;
				switch (((Lambda.Print.FieldNameClass)outrec_.FieldName).ToString()) {
				case "X_NENBUN":
					if (outrec_.Text[0] == "1") {
						// A year value of 1 is printed as 元, the usual form for the first year of
						// a Japanese era.
						outrec_.Text[0] =  "元" ;
					}
					break;
				case "NIPPAN_D_1_C71":
					// C71 is printed without minus marking, although GetPrintTable can store
					// negative values there, for example through MeisaiC71.
					outrec_.IsMinus = false;
					break;
				case "PRINT_TEN":
					string StrIndexrec;
					StrIndexrec = recno_.ToString();
					// Positions 6 and 13 of DataRows[0] hold the two subtotal rows built for
					// counters 6 and 13.
					if (StrIndexrec == "6" || StrIndexrec == "13") {
						outrec_.IsPrint = false;
					}
					break;
				case "PRINT_KURIKOSHI1":
					// This counts the KOBETU5 rows with a nonzero C1029, and a count of zero hides
					// the field.
					ReadSueokiS = dm_.T.Tables["KOBETU5"].Select("C1029 <> 0", "").Length;
					outrec_.Text[0] = ReadSueokiS.ToString("N0");
					outrec_.IsMinus = ReadSueokiS < 0;
					outrec_.IsPrint = (ReadSueokiS == 0 ? false : true);
					break;
				case "PRINT_KURIKOSHI2":
					ReadSueokik = dm_.T.Tables["KOBETU5"].Compute("Sum(C1029)", "");
					// Compute returns DBNull when there are no rows to sum. That case becomes 0,
					// which hides the field.
					readNumSuK = ReadSueokik != System.DBNull.Value ? (decimal)ReadSueokik : 0;
					outrec_.Text[0] = readNumSuK.ToString("N0");
					outrec_.IsMinus = readNumSuK < 0;
					outrec_.IsPrint = (readNumSuK == 0 ? false : true);
					break;
				case "PRINT_KURIKOSHI3":
					// This is the same count as above, for column C1031.
					ReadSueokiS = dm_.T.Tables["KOBETU5"].Select("C1031 <> 0", "").Length;
					outrec_.Text[0] = ReadSueokiS.ToString("N0");
					outrec_.IsMinus = ReadSueokiS < 0;
					outrec_.IsPrint = (ReadSueokiS == 0 ? false : true);
					break;
				case "PRINT_KURIKOSHI4":
					// This is the same sum as above, for column C1031.
					ReadSueokik = dm_.T.Tables["KOBETU5"].Compute("Sum(C1031)", "");
					readNumSuK = ReadSueokik != System.DBNull.Value ? (decimal)ReadSueokik : 0;
					outrec_.Text[0] = readNumSuK.ToString("N0");
					outrec_.IsMinus = readNumSuK < 0;
					outrec_.IsPrint = (readNumSuK == 0 ? false : true);
					break;
				default:
					break;
				}
			}
			
			private bool Zero(Lambda.Print.FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_) {
				switch (((Lambda.Print.FieldNameClass)fieldname_).ToString()) {
				// For each tax field the answer is whether the matching base column of that record
				// (C15, C25 … C65) is nonzero. For example, C16 follows C15.
				case "NIPPAN_D_1_C16":
					return ((decimal)DataRows[0][recno_]["C15"] != 0);
				case "NIPPAN_D_1_C26":
					return ((decimal)DataRows[0][recno_]["C25"] != 0);
				case "NIPPAN_D_1_C36":
					return ((decimal)DataRows[0][recno_]["C35"] != 0);
				case "NIPPAN_D_1_C46":
					return ((decimal)DataRows[0][recno_]["C45"] != 0);
				case "NIPPAN_D_1_C56":
					return ((decimal)DataRows[0][recno_]["C55"] != 0);
				case "NIPPAN_D_1_C66":
					return ((decimal)DataRows[0][recno_]["C65"] != 0);
				case "NIPPAN_D_1_C74":
				case "NIPPAN_D_1_C84":
					// C74 and C84 answer true if any of the six bases or C71 is nonzero, so a
					// record with only a C71 amount still answers true.
					if ((decimal)DataRows[0][recno_]["C15"] != 0
						|| (decimal)DataRows[0][recno_]["C25"] != 0
						|| (decimal)DataRows[0][recno_]["C35"] != 0
						|| (decimal)DataRows[0][recno_]["C45"] != 0
						|| (decimal)DataRows[0][recno_]["C55"] != 0
						|| (decimal)DataRows[0][recno_]["C65"] != 0
						|| (decimal)DataRows[0][recno_]["C71"] != 0
					) {
						return true;
					}
					return false;
				default:
					// Every field not listed answers false.
					return false;
				}
			}
		}
	}
}
