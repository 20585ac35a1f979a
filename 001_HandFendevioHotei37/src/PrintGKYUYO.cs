/*
 * Prints up to 30 people per page from employee rows and four sets of per-person detail rows, all
 * loaded in the constructor into a jagged DataRows array. The arrays are indexed in parallel: row
 * i of each detail set is read as the same person as row i of KSYAIN1, so the sets must be in the
 * same order and of matching length. JyokenPrint either fills one person's row fields or, when the
 * field carries a 個別判定要素 tag, fills a totals cell computed from all rows. Two fields cache results
 * (sogakuNinzu, isPrintShiharaiSogaku) that later totals cells read, so the order in which the
 * layout evaluates its total fields matters.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using static Hand.Fendevio.Hotei37.DB;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 給与支払報告書を印刷するクラスを宣言しているクラスです。
	/// PrintClassを基底クラスとしています。
	/// </summary>
	internal class PrintGKYUYO : PrintClass 
	{
		/// <summary>
		/// 複数対象者分の給与支払報告書印刷情報クラスを宣言しています。
		/// 引数１：プログラムＩＤ
		/// 引数２：ＤａｔａＭａｎａｇｅｒクラス
		/// </summary>
		public PrintGKYUYO(string id_, DataManager dm_):base(id_, dm_)
		{
			drawClasses.Add(new DrawGKYUYO(id_, "HoteiPrn37.dll", dm_));
		}

		/// <summary>
		/// 複数対象者分の給与支払報告書印刷クラスを宣言しています。
		/// １クラスが１頁を表現しています。
		/// 引数１：プログラムＩＤ
		/// 引数２：印刷様式のＤＬＬファイル名
		/// 引数３：ＤａｔａＭａｎａｇｅｒクラス
		/// </summary>
		public class DrawGKYUYO : DrawClass
		{
			/// <summary>
			/// Slot indices into DataRows; these are the only slots this class fills.
			/// </summary>
			const int DATAROWS_KOBETU1 = 0;
			const int DATAROWS_KOBETU2 = 1;
			const int DATAROWS_KSYAIN1 = 2;
			const int DATAROWS_KOBETU5 = 4;
			const int DATAROWS_KOBETU6 = 5;
			/// <summary>
			/// Set to true by the "総額" total of KOBETU_D_6_C1066 and read by both "提出" totals; it
			/// is only ever set to true here.
			/// </summary>
			bool isPrintShiharaiSogaku;
			/// <summary>
			/// Holds the count from the "総額人数" cell so the "提出人数" cell can decide whether to print
			/// a zero.
			/// </summary>
			int sogakuNinzu;
			public DrawGKYUYO(string id_, string printdll_, DataManager dm_):
				base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);

				MaxPageNo = 1;
				DataRows = new DataRow[7][];
				DataRows[DATAROWS_KSYAIN1] = dm_.T.Tables["KSYAIN1"].Select("", "VIEWIDX");

				DataRows[DATAROWS_KOBETU1] = HoteiUtility.GetSortKOBETU(dm_, "1");
				DataRows[DATAROWS_KOBETU2] = HoteiUtility.GetSortKOBETU(dm_, "2");
				DataRows[DATAROWS_KOBETU5] = HoteiUtility.GetSortKOBETU(dm_, "5");
				DataRows[DATAROWS_KOBETU6] = HoteiUtility.GetSortKOBETU(dm_, "6");

				if (DataRows[DATAROWS_KSYAIN1].Length != 0)
				{
					// Page count is the KSYAIN1 row count divided by 30 as a decimal and passed to
					// RoundUp with zero places, for example 45 rows give 1.5; with no rows
					// MaxPageNo stays 1.
					MaxPageNo = (int)Utility.RoundUp(DataRows[DATAROWS_KSYAIN1].Length / 30m, 0);
				}
			}

			/// <summary>
			/// 印刷情報クラスのＤＬＬ配置座標の追加項目を条件で印刷の要／不要判定するメソッドです。
			/// 印刷情報クラスの印刷判定座標位置処理メソッド（印刷制御設定ファイル設定情報個別による項目）に割り付けられます。
			/// 戻る：印刷の要／不要（true:印刷する、false:印刷しない）
			/// 引数１：フィールド名
			/// 引数２：保守プログラムDataManagerクラス
			/// 引数３：行番号
			/// </summary>
			/// <param name="fieldname_"></param>
			/// <param name="dm_"></param>
			/// <param name="recno_"></param>
			/// <returns></returns>
			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				switch (fieldname_.ToString())
				{
					// 総額が０以外なら印刷する
					case "KOBETU_D_6_C1070":
						// A row number past the end of the KOBETU6 rows means no person, so the
						// field is hidden.
						if (DataRows[DATAROWS_KOBETU6].Length <= recno_)
						{
							return false;
						}
						// The C1070 value for a person prints only when that person's C1066 is
						// nonzero.
						if (((KOBETU6Row)DataRows[DATAROWS_KOBETU6][recno_]).C1066 != 0)
						{
							return true;
						}
						break;
				}
				return false;
			}

			/// <summary>
			/// 複数対象者分の給与支払報告書印刷クラスのイベントを処理するメソッドを宣言しています。
			/// 印刷情報クラスのonJudgeJyokenイベントに関連付けられます。
			/// 戻る：無し
			/// 引数１：印刷情報クラスのＯＵＴ用レコード
			/// 引数２：保守プログラムのDataManagerクラス
			/// 引数３：行番号
			/// </summary>
			/// <param name="outrec_"></param>
			/// <param name="dm_"></param>
			/// <param name="recno_"></param>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				decimal tmp;
				decimal tmp2;
				int cnt, i;
				object tmpO;
				KSYAIN1Row ksyain1row;
				KOBETU1Row kobetu1row;
				KOBETU5Row kobetu5row;
				KOBETU6Row kobetu6row;
	
				// A nonempty tag marks a totals cell computed over all rows; an empty tag means an
				// ordinary per-person field for row recno_.
				if (outrec_.Jyoken.個別判定要素 != "")
				{
					// （判定方法＝個別判定要素）の場合
					tmp = 0;
					tmp2 = 0;
					cnt = 0;
					tmpO = null;

					switch (outrec_.FieldName.ToString())
					{
						case "KOBETU_D_6_C1066":
							switch (outrec_.Jyoken.個別判定要素)
							{
								case "合計":
									// 総額
									tmpO = dm_.T.Tables["KOBETU6"].Compute("Sum(C1066)", "");
									// Compute returns DBNull when the table has no rows, so 0m is
									// used and the cell is left blank.
									if (tmpO is DBNull)
									{
										tmpO = 0m;
									}
									outrec_.Text[0] = "";
									if ((decimal)tmpO != 0)
									{
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, tmpO);
									}
									break;
								case "総額人数":
									// 総額人数
									for (i = 0; i < DataRows[DATAROWS_KOBETU1].Length; i++)
									{
										//丙欄は人数に含めない
										if (((decimal)DataRows[DATAROWS_KOBETU6][i]["C1066"] != 0) && ((byte)DataRows[DATAROWS_KOBETU2][i]["C401"] != 3))
										{
											cnt += 1;
										}
									}
									outrec_.Text[0] = (cnt > 0) ? cnt.ToString() : "";
									sogakuNinzu = cnt;
									break;
								case "総額":
									// 総額
									for (i = 0; i < DataRows[DATAROWS_KOBETU1].Length; i++)
									{
										// When C1051 is 1 the row adds C1066 minus C326, for
										// example 5,000,000 minus 1,200,000 adds 3,800,000; when
										// it is 0 the full C1066 is added; any other value adds
										// nothing.
										if ((byte)DataRows[DATAROWS_KOBETU5][i]["C1051"] == 1)
										{
											tmp += ((decimal)DataRows[DATAROWS_KOBETU6][i]["C1066"]
														- (decimal)DataRows[DATAROWS_KOBETU1][i]["C326"]);								
										}
										else if ((byte)DataRows[DATAROWS_KOBETU5][i]["C1051"] == 0)
										{
											tmp += (decimal)DataRows[DATAROWS_KOBETU6][i]["C1066"];
										}
									}
									outrec_.Text[0] = "";
									if (tmp > 0)
									{
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString,Utility.NegativeToZero(tmp));
										isPrintShiharaiSogaku = true;
									}
									break;
								case "内丙欄":
									// 内丙欄
									for (i = 0; i < DataRows[DATAROWS_KOBETU1].Length; i++)
									{
										if ((byte)DataRows[DATAROWS_KOBETU2][i]["C401"] == 3)
										{
											tmp += (decimal)DataRows[DATAROWS_KOBETU6][i]["C1066"];
										}
									}
									outrec_.Text[0] = "";
									if (tmp != 0)
									{
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, tmp);
									}
									break;
								case "提出人数":
									// 提出人数
									cnt = (int)dm_.T.Tables["KOBETU6"].Compute("Count(C1062)", "C1062 = 0 AND C1066 <> 0");
									outrec_.Text[0] = "";
									// Prints even a count of 0 when the earlier "総額人数" cell found
									// people, so this cell relies on that one being evaluated
									// first.
									if ((cnt > 0) || (sogakuNinzu > 0))
									{
										outrec_.Text[0] = cnt.ToString();
										outrec_.IsMinus = false;
									}
									break;
								case "提出":
									// 提出
									tmpO = dm_.T.Tables["KOBETU6"].Compute("Sum(C1066)", "C1062 = 0");
									if (tmpO is DBNull)
									{
										tmpO = 0m;
									}
									outrec_.Text[0] = "";
									// Prints the sum, including 0, whenever the "総額" cell has
									// already printed a positive total.
									if (((decimal)tmpO > 0) || ( isPrintShiharaiSogaku == true) )
									{
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, tmpO);
									}
									break;
							}
							break;
						case "KOBETU_D_6_C1070":
							switch (outrec_.Jyoken.個別判定要素)
							{
								case "合計":
									// 総額・所得控除額
									tmpO = dm_.T.Tables["KOBETU6"].Compute("Sum(C1066)", "");
									tmp = (tmpO is DBNull) ? 0m : (decimal)tmpO;
									tmpO = dm_.T.Tables["KOBETU6"].Compute("Sum(C1070)", "");
									tmp2 = (tmpO is DBNull) ? 0m : (decimal)tmpO;
									outrec_.Text[0] = "";
									// Blank only when both the C1066 and C1070 sums are 0, so a
									// zero C1070 sum still prints if C1066 has a value.
									if ((tmp2 != 0) || (tmp != 0))
									{
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, tmp2);
									}
									break;
								case "総額":
									//総額・所得控除額
									for (i = 0; i < DataRows[DATAROWS_KOBETU1].Length; i++)
									{
										if ((byte)DataRows[DATAROWS_KOBETU5][i]["C1051"] == 1)
										{
											tmp += ((decimal)DataRows[DATAROWS_KOBETU6][i]["C1066"]
													- (decimal)DataRows[DATAROWS_KOBETU1][i]["C326"]);
											// Uses the same C1051 rule as the C1066 total,
											// subtracting C327 from C1070 for rows where C1051 is
											// 1.
											tmp2 += ((decimal)DataRows[DATAROWS_KOBETU6][i]["C1070"]
													- (decimal)DataRows[DATAROWS_KOBETU1][i]["C327"]);
										}
										else if ((byte)DataRows[DATAROWS_KOBETU5][i]["C1051"] == 0)
										{
											tmp += (decimal)DataRows[DATAROWS_KOBETU6][i]["C1066"];
											tmp2 += (decimal)DataRows[DATAROWS_KOBETU6][i]["C1070"];
										}

									}
									outrec_.Text[0] = "";
									if ((tmp2 > 0) || (tmp > 0))
									{
										// The printed C1070 total is passed through NegativeToZero
										// before formatting.
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Utility.NegativeToZero(tmp2));
									}
									break;
								case "内丙欄":
									// 内訳丙欄
									for (i = 0; i < DataRows[DATAROWS_KOBETU1].Length; i++)
									{
										if ((byte)DataRows[DATAROWS_KOBETU2][i]["C401"] == 3)
										{
											tmp += (decimal)DataRows[DATAROWS_KOBETU6][i]["C1066"];
											tmp2 += (decimal)DataRows[DATAROWS_KOBETU6][i]["C1070"];
										}
									}
									outrec_.Text[0] = "";
									if ((tmp2 != 0) || (tmp != 0))
									{
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, tmp2);
									}
									break;
								case "提出":
									// 提出分
									tmpO = dm_.T.Tables["KOBETU6"].Compute("Sum(C1070)", "C1062 = 0");
									if (tmpO is DBNull)
									{
										tmpO = 0m;
									}
									outrec_.Text[0] = "";
									if (((decimal)tmpO > 0)|| ( isPrintShiharaiSogaku == true)  )
									{
										outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, tmpO);
									}
									break;
							}
							break;
						case "KOBETU_D_1_C326":
							if (outrec_.Jyoken.個別判定要素 == "合計")
							{
								// （合計欄）金額
								for (i = 0; i < DataRows[DATAROWS_KOBETU1].Length; i++)
								{
									if ((byte)DataRows[DATAROWS_KOBETU5][i]["C1051"] == 1)
									{
										tmp += (decimal)DataRows[DATAROWS_KOBETU1][i]["C326"];
									}
								}
								outrec_.Text[0] = "";
								if (tmp != 0)
								{
									outrec_.Text[0] = "(" + string.Format(outrec_.OutFormat.FormatString, tmp) + ")";
								}
							}
							break;
						case "KOBETU_D_1_C327":
							if (outrec_.Jyoken.個別判定要素 == "合計")
							{
								// （合計欄）所得控除合計の金額
								for (i = 0; i < DataRows[DATAROWS_KOBETU1].Length; i++)
								{
									// Only rows with C1051 equal to 1 and a nonzero C326 are
									// summed, matching the per-row rule below that blanks C327
									// when C326 is 0.
									if (((byte)DataRows[DATAROWS_KOBETU5][i]["C1051"] == 1) && 
										((decimal)DataRows[DATAROWS_KOBETU1][i]["C326"] != 0))
									{
										tmp += (decimal)DataRows[DATAROWS_KOBETU1][i]["C326"];
										tmp2 += (decimal)DataRows[DATAROWS_KOBETU1][i]["C327"];
									}
								}
								outrec_.Text[0] = "";
								if ((tmp2 != 0) || (tmp != 0))
								{
									outrec_.Text[0] = "(" + string.Format(outrec_.OutFormat.FormatString, tmp2) + ")";
								}
							}
							break;
					}
				}
				else
				{
					// （判定方法が個別判定要素以外）の場合
					if (outrec_.FieldName.ToString() == "X_NENBUN")
					{
						// Compares the record text, not a DataManager value; "1" becomes "元".
						if (outrec_.Text[0] == "1")
						{
							outrec_.Text[0] = "元";
						}
					}
	
					// The bound is checked against KOBETU1 only, so KSYAIN1, KOBETU5 and KOBETU6
					// must hold at least as many rows for the typed casts below to succeed.
					if (DataRows[DATAROWS_KOBETU1].Length > recno_)
					{
						ksyain1row = (KSYAIN1Row)DataRows[DATAROWS_KSYAIN1][recno_];
						kobetu1row = (KOBETU1Row)DataRows[DATAROWS_KOBETU1][recno_];
						kobetu5row = (KOBETU5Row)DataRows[DATAROWS_KOBETU5][recno_];
						kobetu6row = (KOBETU6Row)DataRows[DATAROWS_KOBETU6][recno_];
						switch (outrec_.FieldName.ToString())
						{
							case "KSYAIN_D_3_C20":
								outrec_.Text[0] = (ksyain1row.C20 == 1) ? "○" : "";
								break;
							case "KOBETU_D_2_C401":
								//年調区分
								outrec_.Text[0] = Hand.Fendevio.Hotei37.HoteiUtility.GetNentyoKubun(outrec_.Text[0]);
								break;
							case "KOBETU_D_1_C326":
							case "KOBETU_D_1_C327":
								// Both fields are bracketed only when C1051 is 1 and C326 is
								// nonzero; C327 is hidden whenever C326 is 0, even if C327 itself
								// has a value.
								if (kobetu5row.C1051 == 1)
								{
                                    if (kobetu1row.C326 != 0)
									{
										outrec_.Text[0] = "(" +
											string.Format(outrec_.OutFormat.FormatString, kobetu1row[outrec_.FieldName.Column]) + ")";
									}
									else
									{
										outrec_.Text[0] = "";
									}
								}
								else
								{
									outrec_.Text[0] = "";
								}
								break;
							case "KOBETU_D_6_C1062":
								// 受給者
								outrec_.Text[0] = (kobetu6row.C1062 == 0) ? "○" : "";
								break;
							case "KOBETU_D_6_C1066":
								// A zero amount is blanked; nonzero amounts keep the text the
								// layout already placed.
								if (kobetu6row.C1066 == 0)
								{
									outrec_.Text[0] = "";
								}
								break;
						}
					}
				}
			}
		}
	}
}
