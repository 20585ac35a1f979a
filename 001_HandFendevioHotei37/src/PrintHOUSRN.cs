/*
 * Turns the HOUSYU1 payment records into a paged list report with ten detail lines per page,
 * filling each printed field through a per-field callback. The constructor selects and sorts the
 * source rows. SetData then expands each row's six detail slots into separate lines of a private
 * table, adding tax amounts into per-number and per-submission totals as it goes. The lines are
 * renumbered and split into pages. While printing, JyokenPrint runs for every field and sets
 * visibility, text and font from the current line, the page number and the field's option string;
 * it reads the totals SetData built in the constructor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// Print job that registers a DrawHOUSRN drawing class bound to the HoteiPrn37.dll layout.
	/// </summary>
	class PrintHOUSRN : PrintClass
	{		
		public PrintHOUSRN( string id_, DataManager dm_ ):base(id_,dm_)
		{
			drawClasses.Add( new DrawHOUSRN( id_, "HoteiPrn37.dll", dm_ ) );

		}
		/// <summary>同一支払調書</summary>
		class DrawHOUSRN : DrawClass
		{
			/// <summary>
			/// Detail lines per page. Used for the page count, the IsPrint page-start rule and the
			/// VIEWIDX ranges of page totals.
			/// </summary>
			private static readonly int _row1 = 10;
			/// <summary>
			/// Holds the HOUSYU1 schema plus an IsPrint column, with one line per emitted detail
			/// slot, numbered by VIEWIDX from 1.
			/// </summary>
			private DataTable _table = new DataTable();
			/// <summary>
			/// Indexed by the number parsed from a slot's first column minus one, so number 3 adds
			/// into element 2.
			/// </summary>
			private decimal[] _gaitokei = new decimal[8]; //該当別所得税（合計）
			/// <summary>
			/// Indexed by the source row's C103. Element 0 holds rows with C103 = 0, which the "提出"
			/// option selects.
			/// </summary>
			private decimal[] _gokei = new decimal[2]; //法定調書合計表C103用。個人法人別所得税（合計）
			private string _HOUSYU1Filter = ""; //一覧表印刷の対象指定

			public DrawHOUSRN(string id_, string printdll_, DataManager dm_): base(id_, printdll_, dm_)
			{
				try
				{
					// Events stay off while the data is read and copied, and the finally block
					// turns them back on even when an exception escapes.
					dm_.InvokeEvent = false;
					DataRow[] rows = HoteiUtility.GetSortHOUSYU(dm_);

					//一覧表印刷の対象指定
					//1:一覧表印刷対象は「源泉徴収税額が０でない対象者」です。
					//0:一覧表印刷対象は「全対象者」です。

					//対象者指定「源泉徴収税額が０でない対象者」
					if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1 && rows.Length > 0)
					{
						// Same test as the loop below, kept as a filter string so later totals and
						// counts on the full HOUSYU1 table see the same rows.
						_HOUSYU1Filter = "(C115 <> 0 OR C125 <> 0 OR C135 <> 0 OR C145 <> 0 OR C155 <> 0 OR C165 <> 0)";
						List<DataRow> list = new List<DataRow>();

						for (int i = 0; i < rows.Length; i++)
						{
							DB.HOUSYU1Row row = (DB.HOUSYU1Row)rows[i];
							if (row.C115 != 0 || row.C125 != 0 || row.C135 != 0 || row.C145 != 0 || row.C155 != 0 || row.C165 != 0)
							{
								list.Add(rows[i]);
							}
						}

						rows = list.ToArray();
					}

					// The copy supplies the schema; its rows are cleared at once, so only SetData
					// fills the table.
					_table = dm_.T.Tables["HOUSYU1"].Copy();
					_table.Rows.Clear();
					//印刷フラグ
					_table.Columns.Add("IsPrint", typeof(bool));

					for (int i = 0; i < rows.Length; i++)
					{
						SetData(rows[i], _table, dm_);
					}
					
					//通番付け替え
					for (int i = 0; i < _table.Rows.Count; i++)
					{
						// Numbers follow insertion order, so VIEWIDX 1 to 10 is page 1, 11 to 20
						// is page 2, and so on.
						_table.Rows[i]["VIEWIDX"] = 1 + i;
					}

					base.DataRows = new DataRow[1][];
					base.DataRows[0] = _table.Select(string.Empty, "VIEWIDX");

					//総ページ数
					int recCount = _table.Rows.Count;
					if (dm_ != null && recCount > 0) 
					{
						// Ceiling division: 23 lines give (23 + 9) / 10 = 3 pages. With no lines,
						// MaxPageNo keeps its base value.
						base.MaxPageNo = (recCount + (_row1 - 1)) / _row1;
					}

					//条件反映のイベントを追加
					this.onJudgeJyoken += new DrawClass.judgeJyoken(JyokenPrint);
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
			/// Always appends a line for slot 1, then one for each of slots 2 to 6 that
			/// IsEmptyMeisai finds not empty. Each line copies the slot's C1i1 to C1i7 columns into
			/// C111 to C117.
			/// </summary>
			private void SetData(DataRow row_, DataTable table_, DataManager dm_)
			{
				//一行目には支払調書印刷
				bool isOneRead = true;
				int newRowIdx = 0;
				DataRow newRow;

				for (int i = 1; i < 7; i++)
				{
					//明細が１行以上
					if (isOneRead || !IsEmptyMeisai(row_, i.ToString()))
					{
						// Header fields print on a row's first line and on any line whose index is
						// a multiple of ten, since that line opens a page. Example: with 9 lines
						// already in the table, a row with three slots gets indexes 9, 10 and 11,
						// flagged true, true and false.
						newRowIdx = table_.Rows.Count;
						newRow = table_.NewRow();
						newRow.BeginEdit();
						//最初のレコードの印刷フラグON
						if (isOneRead || newRowIdx % _row1 == 0)
						{
							newRow["IsPrint"] = true;
							isOneRead = false;
						}
						else
						{
							newRow["IsPrint"] = false;
						}

						//ヘッダー情報
						newRow["C11"] = row_["C11"];
						newRow["C12"] = row_["C12"];
						newRow["C13"] = row_["C13"];
						newRow["C14"] = row_["C14"];
						newRow["C15"] = row_["C15"];
						newRow["C103"] = row_["C103"];
						newRow["C104"] = row_["C104"];
						//明細情報
						newRow["C111"] = row_["C1" + i + "1"];
						newRow["C112"] = row_["C1" + i + "2"];
						newRow["C113"] = row_["C1" + i + "3"];
						newRow["C114"] = row_["C1" + i + "4"];
						newRow["C115"] = row_["C1" + i + "5"];
						newRow["C116"] = row_["C1" + i + "6"];
						newRow["C117"] = row_["C1" + i + "7"];
						//備考
						newRow["C172"] = row_["C172"];

						newRow.EndEdit();
						table_.Rows.Add(newRow);

						//無申告を除いて計算
						if ((byte)row_["C104"] == 0 || (byte)row_["C104"] == 1)
						{
							// Only rows with C104 of 0 or 1 add into the totals. A slot whose
							// first column has no digits adds only into _gokei.
							int gaito = GetGaito(row_["C1" + i + "1"].ToString());
							if (0 < gaito)
							{
								_gaitokei[gaito - 1] += (decimal)row_["C1" + i + "5"];
							}
							//法定調書合計表用
							_gokei[(byte)row_["C103"]] += (decimal)row_["C1" + i + "5"];
						}
					}
				}
			}

			/// <summary>
			/// True only when columns 1 to 3 of the slot are empty text and columns 4 to 7 are
			/// zero.
			/// </summary>
			private bool IsEmptyMeisai(DataRow row_, string index_)
			{
				if (row_["C1" + index_ + "1"].ToString() != "")
				{
					return false;
				}
				if (row_["C1" + index_ + "2"].ToString() != "")
				{
					return false;
				}
				if (row_["C1" + index_ + "3"].ToString() != "")
				{
					return false;
				}
				if ((decimal)row_["C1" + index_ + "4"] != 0)
				{
					return false;
				}
				if ((decimal)row_["C1" + index_ + "5"] != 0)
				{
					return false;
				}
				if ((decimal)row_["C1" + index_ + "6"] != 0)
				{
					return false;
				}
				if ((decimal)row_["C1" + index_ + "7"] != 0)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Runs for each output field; recno_ indexes the sorted lines in DataRows[0], and an
			/// index past the end hides detail fields. In param, "個人外" selects C104 = 1 instead of
			/// 0, "提出" keeps only C103 = 0, "頁計" limits to the current page, and "該当" takes the
			/// character at position 3 of param as the number to match.
			/// </summary>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				string param = outrec_.Jyoken.個別判定要素;

				switch (outrec_.FieldName.ToString())
				{
					case "X_NENBUN":
						if (outrec_.Text[0] == "1")
						{
							outrec_.Text[0] = "元";
						}
						break;

					case "PRINT_PageNo":
						outrec_.Text[0] = CurPageNo.ToString();
						break;

					case "HOUSYU_D_1_C11":
					case "HOUSYU_D_1_C12":
					case "HOUSYU_D_1_C13":
						if (DataRows[0].Length <= recno_)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							outrec_.IsPrint = (bool)DataRows[0][recno_]["IsPrint"];
						}
						break;

					case "HOUSYU_D_1_C14":
						//支払を受ける者の住所又は所在地
						if (DataRows[0].Length <= recno_)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							if ((bool)DataRows[0][recno_]["IsPrint"])
							{
								outrec_.IsPrint = true;

								// When the address is at most 64 bytes by GetStringByteSize, the
								// font shrinks to size 2.6 in the same family and the text is
								// stretched by 1.10.
								if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 64)
								{
									outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
									outrec_.Stretch = 1.10f;
								}
							}
							else
							{
								outrec_.IsPrint = false;
							}
						}
						break;

					case "HOUSYU_D_1_C15":
						//支払を受ける者の氏名又は名称
						if (DataRows[0].Length <= recno_)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							outrec_.IsPrint = (bool)DataRows[0][recno_]["IsPrint"];
							// Adds "※" to the name when the line carries a remark in C172.
							outrec_.Text[0] += DataRows[0][recno_]["C172"].ToString() != "" ? "※" : "";
						}
						break;

					case "HOUSYU_D_1_C103":
						//支払調書の提出
						if (DataRows[0].Length <= recno_)
						{
							outrec_.IsPrint = false;
						}
						else if (param != "固定")
						{
							// With "固定", IsPrint keeps the layout's setting. Otherwise a C103 of 0
							// prints "○" and any other value prints blank.
							outrec_.IsPrint = (bool)DataRows[0][recno_]["IsPrint"];
							outrec_.Text[0] = (byte)DataRows[0][recno_]["C103"] == 0 ? "○" : "";
						}
						break;

					case "HOUSYU_D_1_C104":
						//提出人数法定調書合計表用
						if (param != "")
						{
							// Counts source HOUSYU1 rows under the constructor's filter, not
							// expanded lines, so each payee counts once. A count of zero hides the
							// field.
							int nop = GetNumberOfPeople(dm_.T.Tables["HOUSYU1"].Select(_HOUSYU1Filter), param.IndexOf("個人外") != -1, param.IndexOf("提出") != -1, param.IndexOf("該当") != -1, param.IndexOf("該当") != -1 ? param.Substring(3, 1) : "");
							outrec_.IsMinus = nop < 0;
							outrec_.Text[0] = nop.ToString("N0");
							outrec_.IsPrint = nop == 0 ? false : true;
						}
						else if (DataRows[0].Length <= recno_)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							outrec_.IsPrint = (bool)DataRows[0][recno_]["IsPrint"];
							outrec_.Text[0] = (byte)DataRows[0][recno_]["C104"] == 0 ? "個人" : "法人";
						}
						break;

					case "HOUSYU_D_1_C111":
						//明細
						if (DataRows[0].Length <= recno_)
						{
							outrec_.IsPrint = false;
						}
						else
						{
							// Keeps only the first character of the layout text when the line has
							// a value in C111.
							outrec_.Text[0] = DataRows[0][recno_]["C111"].ToString() != "" ? outrec_.Text[0].Substring(0, 1) : "";
						}
						break;

					case "HOUSYU_D_1_C115":
					case "HOUSYU_D_1_C117":
						if (param != "")
						{
							DataRow[] rows;
							if (param.IndexOf("頁計") != -1)
							{
								// Page 2 gives VIEWIDX > 10 AND VIEWIDX <= 20.
								rows = _table.Select(string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}", CurPageNo * _row1 - _row1, CurPageNo * _row1));
							}
							else
							{
								rows = dm_.T.Tables["HOUSYU1"].Select(_HOUSYU1Filter);
							}

							decimal kingaku = GetKingakuKei(
								rows,
								param.IndexOf("個人外") != -1,
								param.IndexOf("提出") != -1,
								param.IndexOf("該当") != -1,
								param.IndexOf("該当") != -1 ? param.Substring(3, 1) : "",
								outrec_.FieldName.ToString() == "HOUSYU_D_1_C115",
								param.IndexOf("頁計") != -1
							);

							// Formats the absolute value and passes the sign through IsMinus
							// instead.
							outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(kingaku));
							outrec_.IsMinus = (kingaku < 0);

							//該当源泉がゼロなら印刷しない
							if (param.IndexOf("源泉") != -1 && kingaku == 0)
							{
								// When param contains "源泉" and the total is zero, IsZeroPrint
								// decides from the totals SetData gathered.
								outrec_.IsPrint = IsZeroPrint(param.IndexOf("提出") != -1, param.IndexOf("該当") != -1, param.IndexOf("該当") != -1 ? param.Substring(3, 1) : "", param.IndexOf("頁計") != -1);
							}
							else
							{
								outrec_.IsPrint = (kingaku != 0);
							}
						}
						else if (outrec_.FieldName.ToString() == "HOUSYU_D_1_C117")
						{
							//報酬料金等の金額または源泉所得税の種類の判定
							if (DataRows[0].Length <= recno_)
							{
								outrec_.IsPrint = false;
							}
							else
							{
								// With no option string, a non-zero C117 keeps the layout's
								// setting. A zero C117 prints only if C115 on the same line is
								// non-zero.
								if ((decimal)DataRows[0][recno_]["C117"] == 0)
								{
									outrec_.IsPrint = (decimal)DataRows[0][recno_]["C115"] != 0;
								}
							}
						}
						break;

					case "HOUSYU_D_1_C172":
						//備考の印刷判定
						if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1 && _HOUSYU1Filter != "")
						{
							// Remarks print when any HOUSYU1 row has a C172 value; when the
							// non-zero target option is on, only filtered rows count.
							outrec_.IsPrint = dm_.T.Tables["HOUSYU1"].Select("C172 <> '' AND " + _HOUSYU1Filter).Length != 0;
						}
						else
						{
							outrec_.IsPrint = dm_.T.Tables["HOUSYU1"].Select("C172 <> ''").Length != 0;
						}
						break;
					default:
						break;
				}
			}

			/// <summary>該当番号の判定</summary>
			/// <param name="gaitou_"></param> 
			/// <returns></returns>
			private int GetGaito(string gaitou_)
			{
				//該当番号のない項目では抜ける。
				if (Utility.IsNullOrEmpty(gaitou_))
				{
					return -1;
				}

				//該当番号記入先は全角だったり半角全角混在だったりするので。
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]");
				// StrConv Narrow converts full-width digits to half-width before non-digits are
				// removed, so "２号" gives 2.
				string numeric = regex.Replace(Microsoft.VisualBasic.Strings.StrConv(gaitou_, Microsoft.VisualBasic.VbStrConv.Narrow, 0), "");

				if (Utility.IsNullOrEmpty(numeric))
				{
					return -1;
				}

				return int.Parse(numeric);
			}

			/// <summary></summary>
			/// <param name="isTeisyutu_"></param> 
			/// <param name="isGou_"></param> 
			/// <param name="gaitou_"></param> 
			/// <param name="isPage_"></param> 
			/// <returns></returns>
			private bool IsZeroPrint(bool isTeisyutu_, bool isGou_, string gaitou_, bool isPage_)
			{
				//提出のみ計
				if (!isGou_ && !isPage_)
				{
					// Without "該当" or "頁計", uses _gokei: element 0 alone for submitted rows, both
					// elements otherwise.
					if (isTeisyutu_)
					{
						return (_gokei[0] != 0);
					}
					else
					{
						return (_gokei[0] + _gokei[1] != 0);
					}
				}

				//該当項目別乗計
				if (isGou_ && !isPage_)
				{
					// A number with no digits falls through to the final return, so the field
					// prints.
					int gaito = GetGaito(gaitou_);

					if (0 < gaito)
					{
						return (_gaitokei[gaito -1] != 0);
					}
				}
				//明細印刷済のデータを合計する。
				else if (!isGou_ && isPage_)
				{
					// Sums C115 over the page's lines, taking only C103 = 0 lines when isTeisyutu_
					// is set.
					DataRow[] rows = _table.Select(string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}", CurPageNo * _row1 - _row1, CurPageNo * _row1));

					decimal teikei = 0;

					foreach (DataRow row in rows)
					{
						if (isTeisyutu_ == false  ||  (byte)row["C103"] == 0)
						{
							teikei += (decimal)row["C115"];
						}
					}

					return (teikei != 0);
				}

				// Reached when both "該当" and "頁計" are set, or when no number parses; the field
				// then prints.
				return true;
			}

			/// <summary>条件にあった支払金額の合計値</summary>
			private decimal GetKingakuKei(DataRow[] rows_, bool isHojin_, bool isTeisyutu_, bool isGou_, string gaitou_, bool isShiharai_, bool isPage_)
			{
				// An exception ends the loop, and the method returns the sum gathered up to that
				// point.
				decimal retDecimal = 0;

				try
				{
					foreach (DataRow row in rows_)
					{
						// The C104 test applies only to C115 totals; C117 totals include both
						// kinds.
						if (((byte)row["C104"] != (isHojin_ ? 1 : 0)) && isShiharai_) continue;

						if (isTeisyutu_ == true && (byte)row["C103"] != 0) continue;

						if (isPage_)
						{
							// Page rows come from _table, where each line already holds its slot
							// in C115 and C117.
							retDecimal += (decimal)row["C11" + (isShiharai_ ? "5" : "7") + ""];
						}
						else if (isGou_)
						{
							for (int i = 1; i < 7; i++)
							{
								// Matches the number as a substring of the stored text, without
								// the narrowing GetGaito applies.
								if (row["C1" + i + "1"].ToString().IndexOf(gaitou_) != -1)
								{
									retDecimal += (decimal)row["C1" + i + "" + (isShiharai_ ? "5" : "7") + ""];
								}
							}
						}
						else
						{
							for (int i = 1; i < 7; i++)
							{
								retDecimal += (decimal)row["C1" + i + "" + (isShiharai_ ? "5" : "7") + ""];
							}
						}
					}
				}
				catch
				{
				}

				return retDecimal;
			}

			/// <summary>
			/// Counts rows of the chosen kind that have a slot with non-zero column 5; with isGou_,
			/// that slot's first column must also contain gaitou_. An exception stops counting and
			/// returns the count so far.
			/// </summary>
			private int GetNumberOfPeople(DataRow[] rows_, bool isHojin_, bool isTeisyutu_, bool isGou_, string gaitou_)
			{
				int retInt = 0;

				try
				{
					foreach (DataRow row in rows_)
					{
						if ((byte)row["C104"] != (isHojin_ ? 1 : 0)) continue;

						if (isTeisyutu_ == true && (byte)row["C103"] != 0) continue;

						if (isGou_)
						{
							bool isHit = false;
							for (int i = 1; i < 7; i++)
							{
								if ((decimal)row["C1" + i + "5"] != 0 && row["C1" + i + "1"].ToString().IndexOf(gaitou_) != -1)
								{
									isHit = true;
									break;
								}
							}
							if (!isHit) continue;
						}
						else
						{
							bool isHit = false;
							for (int i = 1; i < 7; i++)
							{
								if ((decimal)row["C1" + i + "5"] != 0)
								{
									isHit = true;
									break;
								}
							}
							if (!isHit) continue;
						}

						retInt++;
					}
				}
				catch
				{
				}

				return retInt;

			}
		}
	}
}
