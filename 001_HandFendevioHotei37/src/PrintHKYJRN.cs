/*
 * Prints a four-slot list form from the HIKYJU1 table at ten lines per page. The constructor
 * expands each source row into one line per used slot in a copy of the table, renumbers VIEWIDX,
 * and sets DataRows[0] and MaxPageNo. JyokenPrint then shapes each output field. IsPrintFirst
 * marks a record's first line, where per-record amounts appear; IsPrintPageFirst also marks lines
 * that open a page, where the header repeats. Four 0/1 kind columns on those header lines let
 * people counts be summed by kind and tax class.
 */
using System;
using Hand.Fendevio.Lambda.Print;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	class PrintHKYJRN : PrintClass
	{
		public PrintHKYJRN(string id_, Hand.Fendevio.Lambda.DataManager dm_)
			: base(id_, dm_)
		{
			drawClasses.Add(new DrawHKYJRN(id_, "HoteiPrn37.dll", dm_));
		}

		#region DrawClass

		#region DrawHKYJRN
		class DrawHKYJRN : DrawClass
		{
			/// <summary>
			/// Expanded lines: HIKYJU1's columns plus two flags and four kind columns. Page totals
			/// and 頁計 counts are selected from this table.
			/// </summary>
			private DataTable _table = new DataTable();
			/// <summary>
			/// Keeps rows with a nonzero C?5 in any of the four slots; the 合計 count in JyokenPrint
			/// appends it to its own filter.
			/// </summary>
			private string _HIKYJU1Filter = "";

			// ページあたりの行数
			private static readonly int _row1 = 10;

			public DrawHKYJRN(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				try
				{
					// Events stay off while copying, and the finally block restores them even on
					// failure.
					dm_.InvokeEvent = false;

					// 一覧表出力対象判定
					_HIKYJU1Filter = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1 ? "(C25 <> 0 OR C35 <> 0 OR C45 <> 0 OR C55 <> 0)" : "";

					// 明細順にソート
					DataRow[] rows = dm_.T.Tables["HIKYJU1"].Select(_HIKYJU1Filter, "VIEWIDX");

					// 教えてテーブル作成
					_table = dm_.T.Tables["HIKYJU1"].Copy();
					_table.Rows.Clear();
					// SetData fills these columns for every line. The kind columns start at 0 and
					// are set to 1 for kinds found.
					_table.Columns.Add("IsPrintPageFirst", typeof(bool));
					_table.Columns.Add("IsPrintFirst", typeof(bool));
					_table.Columns.Add("給料", typeof(int));
					_table.Columns.Add("退職", typeof(int));
					_table.Columns.Add("役務", typeof(int));
					_table.Columns.Add("賞金", typeof(int));

					for (int i = 0; i < rows.Length; i++)
					{
						SetData(rows[i], _table);
					}

					// Numbering 1..n lets the 頁計 filters pick page p as VIEWIDX in (10p - 10,
					// 10p].
					for (int i = 0; i < _table.Rows.Count; i++)
					{
						_table.Rows[i]["VIEWIDX"] = 1 + i;
					}

					DataRow[] _rows = _table.Select(string.Empty, "VIEWIDX");

					DataRows = new DataRow[1][];
					DataRows[0] = _rows;

					int pcount = _rows.Length;

					if (dm_ != null && pcount > 0)
					{
						// Rounds up the page count, so 11 lines give 2 pages.
						MaxPageNo = (pcount + (_row1 - 1)) / _row1;
					}
					onJudgeJyoken += new judgeJyoken(JyokenPrint);
				}
				catch
				{
					throw;
				}
				finally
				{
					dm_.InvokeEvent = true;
				}
			}

			/// <summary>
			/// 表作成
			/// </summary>
			/// <param name="row_">スクリプト取込ファイルの行</param>
			/// <param name="table_">教えてテーブル</param>
			private void SetData(DataRow row_, DataTable table_)
			{
				// Slot j reads C(2+j)1..C(2+j)6, so j = 0..3 covers C2x to C5x. The first slot
				// always yields a line and later slots only when not empty. Lines go to _table,
				// the same table the constructor passes in.
				bool isFirst = true;
				int i = 0;

				for (int j = 0; j < 4; j++)
				{
					if (isFirst || !IsEmptyMeisai(row_, j.ToString()))
					{
						i = _table.Rows.Count;

						DataRow row = _table.NewRow();
						row.BeginEdit();

						row["給料"] = 0;
						row["退職"] = 0;
						row["役務"] = 0;
						row["賞金"] = 0;

						// 教えてテーブルの明細が全て空のときに印刷しない
						if (isFirst || i % _row1 == 0)
						{
							// On a header line, each used slot from j onward has its C?1 text
							// matched against the full kind names, and i counts the lines those
							// slots will occupy. Example: a first line at index 8 with four full
							// slots flags slots 0 and 1, then stops at i = 10. The slot-2 line at
							// index 10 opens page 2 and flags slots 2 and 3.
							int[] cans = new int[] { 21,
													 31,
													 41,
													 51 };
							string[] kuns = new string[] { "給料",
														   "退職",
														   "役務",
														   "賞金" };
							for (int k = j; k < cans.Length; k++)
							{
								if (!IsEmptyMeisai(row_, k.ToString()))
								{
									for (int l = 0; l < kuns.Length; l++)
									{
										if (row_[string.Format("C{0}", cans[k])].ToString() == GetKubunFull(kuns[l]))
										{
											// The flag is set, not incremented, so two slots of
											// the same kind count once per header line.
											row[kuns[l]] = 1;
											break;
										}
									}
									i++;

									if (isFirst && i != 0 && i % _row1 == 0)
									{
										break;
									}
								}
							}

							if (isFirst)
							{
								// IsPrintFirst is set only on a record's first line.
								// IsPrintPageFirst is set on that line and on every later line
								// that opens a page.
								isFirst = false;

								// 各ページの先頭行
								row["IsPrintFirst"] = true;
							}
							else
							{
								row["IsPrintFirst"] = false;
							}

							// 印刷ページの先頭行
							row["IsPrintPageFirst"] = true;
						}
						else
						{
							row["IsPrintPageFirst"] = false;
							row["IsPrintFirst"] = false;
						}

						// 提出要否
						row["C11"] = row_["C11"];
						// 摘要
						row["C15"] = row_["C15"];
						// 提出先 ※未設定項目
						row["C12"] = row_["C12"];
						// 提出先個人番号 ※未設定項目
						row["C13"] = row_["C13"];
						// 提出先法人番号 ※未設定項目
						row["C14"] = row_["C14"];
						// 提出不要
						row["C16"] = row_["C16"];
						// 課税
						row["C17"] = row_["C17"];
						// 支払年月日
						row["C21"] = row_["C" + (2 + j) + "1"];
						// 区分
						row["C22"] = row_["C" + (2 + j) + "2"];
						// 内書
						row["C23"] = row_["C" + (2 + j) + "3"];
						// 単価
						row["C24"] = row_["C" + (2 + j) + "4"];
						// 支払数量
						row["C25"] = row_["C" + (2 + j) + "5"];
						// 支払金額
						row["C26"] = row_["C" + (2 + j) + "6"];
						// 支払明細数
						row["C61"] = row_["C61"];
						// 支払金額合計 ※未設定項目
						row["C62"] = row_["C62"];
						// 対象対象回数
						row["C71"] = row_["C71"];
						// 対象金額
						row["C72"] = row_["C72"];
						// 調整回数 ※未設定項目
						row["C74"] = row_["C74"];
						// 調整金額 ※未設定項目
						row["C75"] = row_["C75"];
						// 源泉所得税及び復興特別所得税
						row["C76"] = row_["C76"];
						// 市町村民税
						row["C77"] = row_["C77"];
						// 道府民税
						row["C79"] = row_["C79"];
						// 市町村民税
						row["C80"] = row_["C80"];
						// 徴収税額
						row["C81"] = row_["C81"];
						// 納付税額
						row["C82"] = row_["C82"];

						row.EndEdit();
						_table.Rows.Add(row);
					}
				}
			}

			/// <summary>
			/// 明細が全て空かどうか
			/// </summary>
			/// <param name="row_"></param>
			/// <param name="index_"></param>
			/// <returns></returns>
			private bool IsEmptyMeisai(DataRow row_, string index_)
			{
				// A slot is empty when its three text columns are blank and its three decimal
				// columns are zero. The casts require decimal values.
				if (row_["C" + (2 + int.Parse(index_)) + "1"].ToString() != "")
				{
					return false;
				}
				if (row_["C" + (2 + int.Parse(index_)) + "2"].ToString() != "")
				{
					return false;
				}
				if (row_["C" + (2 + int.Parse(index_)) + "3"].ToString() != "")
				{
					return false;
				}
				if ((decimal)row_["C" + (2 + int.Parse(index_)) + "4"] != 0)
				{
					return false;
				}
				if ((decimal)row_["C" + (2 + int.Parse(index_)) + "5"] != 0)
				{
					return false;
				}
				if ((decimal)row_["C" + (2 + int.Parse(index_)) + "6"] != 0)
				{
					return false;
				}

				return true;
			}

			/// <summary>
			/// PAGEイベント処理
			/// </summary>
			/// <param name="outrec_"></param>
			/// <param name="dm_"></param>
			/// <param name="recno_"></param>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				// 個別判定
				string kobetsuHantei = outrec_.Jyoken.個別判定要素;
				int len = 0;

				switch (outrec_.FieldName.ToString())
				{
					case "X_NENBUN":
						// 年分
						if (outrec_.Text[0] == "1")
						{
							outrec_.Text[0] = "元";
						}
						break;
					case "PRINT_PageNo":
						// ページ番号
						outrec_.Text[0] = base.CurPageNo.ToString();
						break;
					case "HIKYJU_D_1_C11":
					case "HIKYJU_D_1_C12":
					case "HIKYJU_D_1_C13":
					case "HIKYJU_D_1_C15":
						// 支払年月
						outrec_.IsPrint = base.DataRows[0].Length > recno_ ? (bool)base.DataRows[0][recno_]["IsPrintPageFirst"] : false;
						break;
					case "HIKYJU_D_1_C14":
						// 所轄税務署
						outrec_.IsPrint = base.DataRows[0].Length > recno_ ? (bool)base.DataRows[0][recno_]["IsPrintPageFirst"] : false;
						if (outrec_.IsPrint)
						{
							// Up to 48 bytes the text is drawn at size 2.4 with stretch 1.3, and
							// up to 64 bytes at 1.8 with stretch 1.5. Longer text keeps the layout
							// font.
							len = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
							if (len <= 48)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily,
														2.4f,
														outrec_.Font.Style,
														outrec_.Font.Unit,
														outrec_.Font.GdiCharSet,
														outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.3f;
							}
							else if (len <= 64)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily,
														1.8f,
														outrec_.Font.Style,
														outrec_.Font.Unit,
														outrec_.Font.GdiCharSet,
														outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.5f;
							}
						}
						break;
					case "HIKYJU_D_1_C61":
						// 支払明細数
						outrec_.IsPrint = base.DataRows[0].Length > recno_ ? (bool)base.DataRows[0][recno_]["IsPrintFirst"] : false;
						if (outrec_.IsPrint)
						{
							// Same byte tiers as C14 with a smaller font: 2.2 with stretch 1.2, or
							// 1.65 with stretch 1.5.
							int l = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
							if (l <= 48)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily,
														2.2f,
														outrec_.Font.Style,
														outrec_.Font.Unit,
														outrec_.Font.GdiCharSet,
														outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.2f;
							}
							else if (l <= 64)
							{
								outrec_.Font = new Font(outrec_.Font.FontFamily,
														1.65f,
														outrec_.Font.Style,
														outrec_.Font.Unit,
														outrec_.Font.GdiCharSet,
														outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.5f;
							}
						}
						break;
					// Per-record amounts print once, on the record's first line, and are not
					// repeated where a record continues onto a new page.
					case "HIKYJU_D_1_C62":
					case "HIKYJU_D_1_C71":
					case "HIKYJU_D_1_C72":
					case "HIKYJU_D_1_C74":
					case "HIKYJU_D_1_C75":
					case "HIKYJU_D_1_C76":
					case "HIKYJU_D_1_C77":
					case "HIKYJU_D_1_C79":
					case "HIKYJU_D_1_C80":
					case "HIKYJU_D_1_C81":
					case "HIKYJU_D_1_C82":
						// 支払金額合計
						// 対象回数
						// 対象金額
						// 調整回数
						// 調整金額
						// 所得税
						// 市町村民税
						// 道府県民税
						// 市町村民税
						// 徴収税額
						// 納付税額
						outrec_.IsPrint = base.DataRows[0].Length > recno_ ? (bool)base.DataRows[0][recno_]["IsPrintFirst"] : false;
						break;
					case "HIKYJU_D_1_C16":
						// 提出不要
						if (kobetsuHantei != "")
						{
							// Characters 4-5 of the keyword name the kind and characters 6-7 the
							// tax class, so these branches need a keyword of at least eight
							// characters.
							int num = 0;
							DataRow[] rows;

							if (kobetsuHantei.IndexOf("頁計") != -1)
							{
								rows = _table.Select(string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}",
																		base.CurPageNo * _row1 - _row1,
																		base.CurPageNo * _row1));
								// Sums the kind column over the page's lines with a matching C17,
								// skipping nonzero C16 when 提出 is present.
								num = GetNumberOfPeople(rows,
														kobetsuHantei.IndexOf("提出") != -1,
														kobetsuHantei.Substring(4, 2),
														kobetsuHantei.Substring(6, 2));
							}
							else if (kobetsuHantei.IndexOf("合計") != -1 &&
									 base.CurPageNo == base.MaxPageNo)
							{
								// Counts source rows with the full kind name in any slot and the
								// given tax class, narrowed by 提出 and the list filter. On any page
								// other than the last, or with neither keyword, num stays 0 and
								// the field is hidden.
								string filter = string.Format("(C21 = '{0}' OR C31 = '{0}' OR C41 = '{0}' OR C51 = '{0}') AND C17 = '{1}'",
																GetKubunFull(kobetsuHantei.Substring(4, 2)),
																GetKazeiKubun(kobetsuHantei.Substring(6, 2)));
								filter = kobetsuHantei.IndexOf("提出") != -1 ? filter + " AND C16 = '0'" : filter;
								filter = _HIKYJU1Filter != "" ? filter + " AND " + _HIKYJU1Filter : filter;
								DataRow[] ksidRows = dm_.T.Tables["HIKYJU1"].Select(filter);
								num = ksidRows.Length;
							}
							outrec_.Text[0] = num.ToString("N0");
							outrec_.IsMinus = num < 0;
							outrec_.IsPrint = num == 0 ? false : true;
						}
						else
						{
							if (base.DataRows[0].Length > recno_)
							{
								outrec_.Text[0] = (byte)base.DataRows[0][recno_]["C16"] == 0 ? "○" : "";
								outrec_.IsPrint = (bool)base.DataRows[0][recno_]["IsPrintPageFirst"];
							}
							else
							{
								outrec_.IsPrint = false;
							}
						}
						break;
					case "HIKYJU_D_1_C17":
						// 課税
						if (base.DataRows[0].Length > recno_)
						{
							// Codes 0, 1 and 2 become labels; any other code leaves the laid-out
							// text as it is.
							switch ((byte)base.DataRows[0][recno_]["C17"])
							{
								case 0:
									outrec_.Text[0] = "課税分";
									break;
								case 1:
									outrec_.Text[0] = "軽減分";
									break;
								case 2:
									outrec_.Text[0] = "免税分";
									break;
							}
							outrec_.IsPrint = (bool)base.DataRows[0][recno_]["IsPrintPageFirst"];
						}
						else
						{
							outrec_.IsPrint = false;
						}
						break;
					case "HIKYJU_D_1_C23":
						// 内書フラグ
						if (kobetsuHantei == "内書")
						{
							if (base.DataRows[0].Length > recno_)
							{
								// 内 marks a line whose C24 is nonzero.
								outrec_.Text[0] = (decimal)base.DataRows[0][recno_]["C24"] != 0 ? "内" : "";
								outrec_.IsPrint = recno_ < base.DataRows[0].Length;
							}
							else
							{
								outrec_.IsPrint = false;
							}
						}
						break;
					case "HIKYJU_D_1_C25":
					case "HIKYJU_D_1_C26":
						// 支払数量
						// 支払金額
						if (kobetsuHantei != "")
						{
							DataRow[] rows;
							if (kobetsuHantei.IndexOf("頁計") != -1)
							{
								rows = _table.Select(string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}",
																		base.CurPageNo * _row1 - _row1,
																		base.CurPageNo * _row1));
							}
							else
							{
								rows = _table.Select();
							}

							// FieldName.要素３ supplies the column number, so the sum reads C25 or
							// C26. Totals without 頁計 cover all expanded lines.
							decimal kingaku = GetKingakuKei(rows,
															kobetsuHantei.IndexOf("提出") != -1,
															kobetsuHantei.Substring(4, 2),
															kobetsuHantei.Substring(6, 2),
															"C" + int.Parse(outrec_.FieldName.要素３));
							outrec_.Text[0] = String.Format(outrec_.OutFormat.FormatString, Math.Abs(kingaku));
							outrec_.IsMinus = kingaku < 0;

							if (outrec_.FieldName.ToString() == "HIKYJU_D_1_C25")
							{
								outrec_.IsPrint = kingaku == 0 ? false : true;
							}
							else if (kingaku == 0)
							{

								// A zero amount is still printed when the quantity total of the
								// same rows is nonzero. It is hidden only when both totals are
								// zero.
								decimal kaizan = GetKingakuKei(rows,
																kobetsuHantei.IndexOf("提出") != -1,
																kobetsuHantei.Substring(4, 2),
																kobetsuHantei.Substring(6, 2),
																"C25");

								outrec_.IsPrint = kaizan == 0 ? false : true;
							}
						}
						break;
					default:
						break;
				}
			}

			#region 補助処理

			// マッチング
			private decimal GetKingakuKei(DataRow[] rows_, bool isTeisyutu_, string kubun_, string kazeiKubun_, string columnName_)
			{
				decimal sum = 0;
				byte kazei = GetKazeiKubun(kazeiKubun_);

				// A failing cast or a missing column ends the loop, and the partial sum is
				// returned.
				try
				{
					DataRow row;
					for (int i = 0; i < rows_.Length; i++)
					{
						row = rows_[i];
						if (isTeisyutu_ && (byte)row["C16"] != 0)
						{
							continue;
						}

						if ((byte)row["C17"] == kazei &&
							 Regex.Replace(row["C21"].ToString(), @"[ 　]+", "").IndexOf(kubun_) != -1)
						{
							sum = sum + (decimal)row[columnName_];
						}
					}
				}
				catch { }

				return sum;
			}

			// マッチング
			private int GetNumberOfPeople(DataRow[] rows_, bool isTeisyutu_, string kubun_, string kazeiKubun_)
			{
				int sum = 0;
				byte kazei = GetKazeiKubun(kazeiKubun_);

				try
				{
					DataRow row;
					for (int i = 0; i < rows_.Length; i++)
					{
						row = rows_[i];
						if (isTeisyutu_ && (byte)row["C16"] != 0)
						{
							continue;
						}

						if ((byte)row["C17"] == kazei)
						{
							// kubun_ is a kind column such as 給料, holding 0 or 1 per line.
							sum = sum + (int)row[kubun_];
						}
					}
				}
				catch { }

				return sum;
			}

			private byte GetKazeiKubun(string kazei_)
			{
				switch (kazei_)
				{
					case "課税":
						return 0;
					case "軽減":
						return 1;
					case "免税":
						return 2;
					// An unknown name returns 99, which equals none of the three labelled codes,
					// so no row carrying those codes matches.
					default:
						// 不正値
						return 99;
				}
			}
			/// <summary>
			/// Maps a two-character kind to the full text compared with a slot's C?1 column; an
			/// unknown kind gives an empty string.
			/// </summary>
			private string GetKubunFull(string kubun_)
			{
				switch (kubun_)
				{
					case "給料":
						return "給料賞与等";
					case "退職":
						return "退職手当等";
					case "役務":
						return "役務の報酬";
					case "賞金":
						return "賞　　　金";
					default:
						return "";
				}
			}
			#endregion
		}
		#endregion

		#endregion
	}
}
