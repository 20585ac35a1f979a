/*
 * Formats the personnel report that HoteiPrn37.dll lays out. PrintSYAIRN adds one DrawSYAIRN,
 * which loads the KSYAIN1 rows and two sorted KOBETU row sets, sets the page count at five records
 * per page, and attaches JyokenPrint to onJudgeJyoken. JyokenPrint acts on one output field at a
 * time, chosen by its name. It rewrites the field's text, font or visibility, and uses the record
 * index recno_ to read companion columns from the preloaded rows. If recno_ falls outside the row
 * set a field needs, that field is usually hidden instead of printed.
 */
using System;
using System.Linq;
using System.Data;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda;


namespace Hand.Fendevio.Hotei37
{
	class PrintSYAIRN : PrintClass
	{
		/// <summary>
		/// Adds a DrawSYAIRN for the same id and DataManager to the drawClasses list inherited from
		/// PrintClass.
		/// </summary>
		public PrintSYAIRN(string id_, DataManager dm_) : base(id_, dm_)
		{
            drawClasses.Add(new DrawSYAIRN(id_, "HoteiPrn37.dll", dm_));
		}

		/// <summary>=====================================================
		/// 給与所得者異動届出書兼給与所得者の扶養控除等（異動）申告書
		/// </summary>
		class DrawSYAIRN : DrawClass {
			/// <summary>
			/// Records per page. With 12 KSYAIN1 records, (12 + 4) / 5 gives 3 pages; with 5
			/// records it gives exactly 1.
			/// </summary>
			static readonly int _row1 = 5;

			public DrawSYAIRN(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
                int rc = PrintUtility.RecordCount(dm_.T.Tables["KSYAIN1"], string.Empty);
				// MaxPageNo is set only when there is at least one record, so with zero records it
				// keeps the value the base constructor gave it.
				if (dm_ != null && rc > 0)
					MaxPageNo = (rc + (_row1 - 1)) / _row1;
				// Slot 0 holds KSYAIN1 rows ordered by VIEWIDX, and slots 1 and 2 hold
				// GetSortKOBETU results for keys "2" and "6". JyokenPrint indexes slots 0 and 1
				// with the same recno_, so row i of each set is read for record i.
				DataRows = new DataRow[3][];
                DataRows[0] = dm_.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");
                DataRows[1] = HoteiUtility.GetSortKOBETU(dm_, "2");
                DataRows[2] = HoteiUtility.GetSortKOBETU(dm_, "6");
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
			}

			/// <summary>
			/// Called per output field. Codes are replaced by labels, fonts are shrunk for short
			/// texts, and some fields are hidden by setting IsPrint to false. Field names not
			/// listed pass through unchanged.
			/// </summary>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				switch (outrec_.FieldName.ToString()) {
					case "X_NENBUN"				: outrec_.Text[0] = outrec_.Text[0] == "1" ? "元" : outrec_.Text[0]; break;
					case "PRINT_PageNo"			: outrec_.Text[0] = CurPageNo.ToString(); break;
					// Texts over 24 bytes keep the original font. Otherwise the size becomes 3.6
					// with the style, unit and charset kept, and a second text line, if present,
					// must also be 24 bytes or less.
					case "KSYAIN_D_1_C18"		: if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) > 24 || (outrec_.Text.Length != 1 && HoteiUtility.GetStringByteSize(outrec_.Text[1]) > 24)) break;
                                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                                outrec_.Stretch = 1f;
                                                break;
					// Picks between two column groups of the KSYAIN1 row. When C25 is nonzero and
					// C28 is "0", C32 is used. Any nonzero C28 selects C33, even if C25 is also
					// set. Both "0" gives a blank.
					case "KOBETU_D_3_C25"		: if (recno_ < DataRows[0].Length)
                                                {
                                                    if (DataRows[0][recno_]["C25"].ToString() != "0" && DataRows[0][recno_]["C28"].ToString() == "0") {
                                                        outrec_.Text[0] = DataRows[0][recno_]["C32"].ToString();
                                                    } else if (DataRows[0][recno_]["C28"].ToString() != "0") {
                                                        outrec_.Text[0] = DataRows[0][recno_]["C33"].ToString();
                                                    } else {
                                                        outrec_.Text[0] = "";
                                                    }
												}
												else
													outrec_.IsPrint = false;
												break;
					// Same rule as the C25 field: with C25 "3" and C28 "0" the text is "3", and
					// with C28 "7" it is "7".
					case "KOBETU_D_3_C1109"		: if (recno_ < DataRows[0].Length) {
                                                    if (DataRows[0][recno_]["C25"].ToString() != "0" && DataRows[0][recno_]["C28"].ToString() == "0")
                                                        outrec_.Text[0] = DataRows[0][recno_]["C25"].ToString();
                                                    else if (DataRows[0][recno_]["C28"].ToString() != "0")
                                                        outrec_.Text[0] = DataRows[0][recno_]["C28"].ToString();
                                                    else
                                                        outrec_.Text[0] = "";
                                                }
												else
													outrec_.IsPrint = false;
												break;
					// Same selection between C26 and C29; a selected value of "0" is printed as
					// blank.
					case "KOBETU_D_3_C1110"		: if (recno_ < DataRows[0].Length) {
                                                    if (DataRows[0][recno_]["C25"].ToString() != "0" && DataRows[0][recno_]["C28"].ToString() == "0")
                                                        outrec_.Text[0] = DataRows[0][recno_]["C26"].ToString();
                                                    else if (DataRows[0][recno_]["C28"].ToString() != "0")
                                                        outrec_.Text[0] = DataRows[0][recno_]["C29"].ToString();
                                                    else
                                                        outrec_.Text[0] = "";

                                                    if (outrec_.Text[0] == "0") outrec_.Text[0] = "";
												}
												else
													outrec_.IsPrint = false;
												break;
					// Same selection between C27 and C30, again blanking a "0".
					case "KOBETU_D_3_C1111"		: if (recno_ < DataRows[0].Length) {
                                                    if (DataRows[0][recno_]["C25"].ToString() != "0" && DataRows[0][recno_]["C28"].ToString() == "0")
                                                        outrec_.Text[0] = DataRows[0][recno_]["C27"].ToString();
                                                    else if (DataRows[0][recno_]["C28"].ToString() != "0")
                                                        outrec_.Text[0] = DataRows[0][recno_]["C30"].ToString();
                                                    else
                                                        outrec_.Text[0] = "";

                                                    if (outrec_.Text[0] == "0") outrec_.Text[0] = "";
												}
												else
													outrec_.IsPrint = false;
												break;
					// Labels which of the two column groups the C25/C28 rule chose, so this field
					// agrees with the three fields above.
					case "KOBETU_D_3_C1106"		: if (recno_ < DataRows[0].Length) {
                                                    if (DataRows[0][recno_]["C25"].ToString() != "0" && DataRows[0][recno_]["C28"].ToString() == "0")
                                                        outrec_.Text[0] = "入社";
                                                    else if (DataRows[0][recno_]["C28"].ToString() != "0")
                                                        outrec_.Text[0] = "退職";
                                                    else
                                                        outrec_.Text[0] = "";
                                                }
                                                else
                                                    outrec_.IsPrint = false;
												break;
					// Texts of 20 bytes or less get size 3.2 and stretch 1.03. The two-argument
					// Font constructor keeps only the family, so style reverts to regular and the
					// unit to points.
					case "KOBETU_D_2_C407"		:
					case "KOBETU_D_2_C421"		:
					case "KOBETU_D_2_C441"		:
					case "KOBETU_D_2_C461"		:
					case "KOBETU_D_2_C481"		:
					case "KOBETU_D_2_C501"		:
					case "KOBETU_D_2_C521"		:
					case "KOBETU_D_2_C541"		:
					case "KOBETU_D_2_C561"		:
					case "KOBETU_D_2_C581"		:
					case "KOBETU_D_2_C601"		:
					case "KOBETU_D_2_C621"		: if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) > 20) break;
                                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.2f);
                                                outrec_.Stretch = 1.03f;
                                                break;
					// Codes other than "0" to "3" are printed as they are.
					case "KOBETU_D_2_C401"		: switch (outrec_.Text[0]) {
                                                    case "0": outrec_.Text[0] = "甲欄"; break;
                                                    case "1": outrec_.Text[0] = "甲欄(年調なし)"; break;
                                                    case "2": outrec_.Text[0] = "乙欄"; break;
                                                    case "3": outrec_.Text[0] = "丙欄"; break;
                                                }
                                                break;
					case "KOBETU_D_2_C416"		: 
						if (recno_ < DataRows[1].Length)
						{
							string	syogai = "";

                            if (DataRows[1][recno_]["C727"].ToString() == "1") {
                                syogai = "寡婦";
                            } else if (DataRows[1][recno_]["C728"].ToString() == "1") {
                                syogai = "ひとり親";
                            }

							if (outrec_.Text[0] == "1")
							{
								// A full-width space separates the two labels only when a first
								// label was found.
								if (syogai != "") syogai += "　";
								syogai += "勤労学生";
							}
							outrec_.Text[0] = syogai;
						}
						else
							outrec_.IsPrint = false;
						break;
					// C409 takes precedence over C410; with neither set to "1" the field prints
					// blank.
					case "KOBETU_D_2_C409"		: 
						if (recno_ < DataRows[1].Length)
						{
							outrec_.Text[0] = "";
							if (DataRows[1][recno_]["C409"].ToString() == "1")
								outrec_.Text[0] = "一般";
							else if (DataRows[1][recno_]["C410"].ToString() == "1")
								outrec_.Text[0] = "特別";
						}
						else
							outrec_.IsPrint = false;
						break;
					case "KSYAIN_D_1_C20"		: outrec_.Text[0] = outrec_.Text[0] == "1" ? "： 役員" : ""; break;
					// Values other than "0" and "1" are left unchanged.
					case "KSYAIN_D_1_C23"		: switch (outrec_.Text[0]) {
                                                        case "0": outrec_.Text[0] = "特別徴収"; break;
                                                        case "1": outrec_.Text[0] = "普通徴収"; break;
                                                    }
                                                    break;
					// Printed only when the KSYAIN1 row's C23 is "1", the same code that C23 maps
					// to 普通徴収, and the text is not empty. The index must also be in range for the
					// KOBETU rows.
					case "KSYAIN_D_1_C39"		:
						if (recno_ < DataRows[1].Length && recno_ < DataRows[0].Length && DataRows[0][recno_]["C23"].ToString() == "1" && outrec_.Text[0] != string.Empty)
							outrec_.Text[0] = "(符号：" + outrec_.Text[0] + ")";
						else
							outrec_.IsPrint = false;
						break;
					// Non-empty values get a " : " prefix; empty ones stay empty.
					case "KOBETU_D_2_C422"		:
					case "KOBETU_D_2_C442"		:
					case "KOBETU_D_2_C462"		:
					case "KOBETU_D_2_C482"		:
					case "KOBETU_D_2_C502"		:
					case "KOBETU_D_2_C522"		:
					case "KOBETU_D_2_C542"		:
					case "KOBETU_D_2_C562"		:
					case "KOBETU_D_2_C582"		:
					case "KOBETU_D_2_C602"		:
					case "KOBETU_D_2_C622"		: if (outrec_.Text[0] != "") outrec_.Text[0] = " : " + outrec_.Text[0]; break;
					case "KOBETU_D_2_C408"		: if (outrec_.Text[0] != "") outrec_.Text[0] = " : " + outrec_.Text[0]; break;
					// An empty field is marked 対象外 when the KOBETU row has a value in C421.
					case "KOBETU_D_2_C429"		: 
						if (outrec_.Text[0] == string.Empty && recno_ < DataRows[1].Length && DataRows[1][recno_]["C421"].ToString() != string.Empty)
							outrec_.Text[0] = "対象外";
						break;
					// The companion column is the number from FieldName.要素３ minus 8; if that
					// number is 449, C441 is read. A non-empty text in range only has 老親等
					// shortened. An empty one becomes 対象外 when the companion column is filled.
					case "KOBETU_D_2_C449"		:
					case "KOBETU_D_2_C469"		:
					case "KOBETU_D_2_C489"		:
					case "KOBETU_D_2_C509"		:
					case "KOBETU_D_2_C529"		:
					case "KOBETU_D_2_C549"		:
					case "KOBETU_D_2_C569"		:
					case "KOBETU_D_2_C589"		:
					case "KOBETU_D_2_C609"		:
					case "KOBETU_D_2_C629"		:
						if (outrec_.Text[0] != string.Empty && recno_ < DataRows[1].Length)
						{
							if (outrec_.Text[0] == "老親等")
								outrec_.Text[0] = "老親";
						}
						else if (recno_ < DataRows[1].Length && DataRows[1][recno_]["C" + (System.Convert.ToInt32(outrec_.FieldName.要素３) - 8).ToString()].ToString() != string.Empty)
							outrec_.Text[0] = "対象外";
						break;
					// The companion column is FieldName.要素３ plus 2, so a value of 428 reads C430.
					// 同居 with 特別 gives 同居特別. An empty text with 特別 gives 特別障害. 一般 gives 一般障害 in
					// both cases. Any other text, or an unmatched companion value, prints blank.
					case "KOBETU_D_2_C428"		:
					case "KOBETU_D_2_C448"		:
					case "KOBETU_D_2_C468"		:
					case "KOBETU_D_2_C488"		:
					case "KOBETU_D_2_C508"		:
					case "KOBETU_D_2_C528"		:
					case "KOBETU_D_2_C548"		:
					case "KOBETU_D_2_C568"		:
					case "KOBETU_D_2_C588"		:
					case "KOBETU_D_2_C608"		:
					case "KOBETU_D_2_C628"		:
						if (recno_ < DataRows[1].Length)
						{
							string	yuxx = "";
							string	syogai = DataRows[1][recno_]["C" + (System.Convert.ToInt32(outrec_.FieldName.要素３) + 2).ToString()].ToString();
							if (outrec_.Text[0] == "同居")
							{
								if (syogai == "特別")
									yuxx = "同居特別";
								if (syogai == "一般")
									yuxx = "一般障害";
							}
							else if (outrec_.Text[0] == "")
							{
								if (syogai == "特別")
									yuxx = "特別障害";
								if (syogai == "一般")
									yuxx = "一般障害";
							}
							outrec_.Text[0] = yuxx;
						}
						else
							outrec_.IsPrint = false;
						break;
					// Non-blank values are wrapped in full-width parentheses without trimming.
					// Values made only of spaces become empty.
					case "KSYAIN_D_1_C13"		:
					case "KOBETU_D_2_C1503"		:
					case "KOBETU_D_2_C1523"		:
					case "KOBETU_D_2_C1543"		:
					case "KOBETU_D_2_C1563"		:
					case "KOBETU_D_2_C1583"		:
					case "KOBETU_D_2_C1603"		:
					case "KOBETU_D_2_C1623"		:
					case "KOBETU_D_2_C1643"		:
					case "KOBETU_D_2_C1663"		:
					case "KOBETU_D_2_C1683"		:
					case "KOBETU_D_2_C1703"		: outrec_.Text[0] = outrec_.Text[0].Trim() != "" ? "（" + outrec_.Text[0] + "）" : ""; break;
					// Texts of 20 bytes or less get size 3.4, keeping only the font family.
					case "KSYAIN_D_1_C14"		: if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) > 20) break;
												outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.4f);
												outrec_.Stretch = 1f;
												break;
					// Texts of 16 bytes or less get size 3.6 with style, unit and charset kept.
					case "KSYAIN_D_1_C15"		: if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) > 16) break;
                                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                                outrec_.Stretch = 1f;
                                                break;
					// Any non-empty value prints as 非; an empty one hides the field.
					case "KOBETU_D_2_C1500"		: if (outrec_.Text[0] != "")
                                                    outrec_.Text[0] = "非";
                                                else
                                                    outrec_.IsPrint = false;
												break;
					// Prints 非 when this field has text or when the KOBETU column at FieldName.要素３
					// plus 19 is filled. For 1520 that column is C1539. Otherwise the field is
					// hidden.
					case "KOBETU_D_2_C1520"		:
					case "KOBETU_D_2_C1540"		:
					case "KOBETU_D_2_C1560"		:
					case "KOBETU_D_2_C1580"		:
					case "KOBETU_D_2_C1600"		:
					case "KOBETU_D_2_C1620"		:
					case "KOBETU_D_2_C1640"		:
					case "KOBETU_D_2_C1660"		:
					case "KOBETU_D_2_C1680"		:
					case "KOBETU_D_2_C1700"		: if (outrec_.Text[0] != "" || (recno_ < DataRows[1].Length && DataRows[1][recno_]["C" + (System.Convert.ToInt32(outrec_.FieldName.要素３) + 19).ToString()].ToString() != ""))
                                                    outrec_.Text[0] = "非";
                                                else
                                                    outrec_.IsPrint = false;
                                                    break;
				}
			}
		}
	}
}
