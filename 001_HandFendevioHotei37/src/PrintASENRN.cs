/*
 * Prints a list form from the ASSENN1 table at ten lines per page. The draw class's constructor
 * expands each source row into one or two print lines in a private copy of the table. It numbers
 * those lines through VIEWIDX, hands them to the base class as DataRows[0], sets MaxPageNo and
 * registers JyokenPrint. JyokenPrint then decides each output field's visibility, text, font, page
 * totals and grand totals. Header columns appear only on a line whose IsPrint flag SetData has
 * set.
 */
using System;
using Hand.Fendevio.Lambda.Print;
using System.Data;
using System.Drawing;
using Log;
using Hand.Fendevio.Lambda;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
	class PrintASENRN : PrintClass
	{
		public PrintASENRN(string id_, Hand.Fendevio.Lambda.DataManager dm_)
			: base(id_, dm_)
		{
			drawClasses.Add(new DrawASENRN(id_, "HoteiPrn37.dll", dm_));
		}

		#region DrawClass

		#region DrawASENRN
		class DrawASENRN : DrawClass
		{
			/// <summary>
			/// Expanded print lines: ASSENN1's columns plus IsPrint, one row per used detail slot.
			/// Page totals are selected from this table by VIEWIDX.
			/// </summary>
			private DataTable _table = new DataTable();
			/// <summary>
			/// Filter shared by the constructor and the grand totals in JyokenPrint. When the
			/// option is not 1 it stays empty, and DataTable.Select then returns every row.
			/// </summary>
			private string _ASSENN1Filter = "";

			// ページあたりの行数
			private static readonly int _row1 = 10;

			public DrawASENRN(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				try
				{
					// Events are switched off while the table is read and copied. The finally
					// block turns them back on even when building throws.
					dm_.InvokeEvent = false;

					// 一覧表出力対象判定
					_ASSENN1Filter = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1 ? "(C26 <> 0 OR C36 <> 0)" : "";

					// 明細順にソート
					DataRow[] rows = dm_.T.Tables["ASSENN1"].Select(_ASSENN1Filter, "VIEWIDX");

					// 教えてテーブル作成
					_table = dm_.T.Tables["ASSENN1"].Copy();
					// Copy brings the schema together with the data, so the rows are cleared
					// before SetData adds the expanded lines.
					_table.Rows.Clear();
					_table.Columns.Add("IsPrint", typeof(bool));

					for (int i = 0; i < rows.Length; i++)
					{
						SetData(rows[i], _table);
					}

					for (int i = 0; i < _table.Rows.Count; i++)
					{
						_table.Rows[i]["VIEWIDX"] = 1 + i;
					}

					DataRow[] _rows = _table.Select(string.Empty, "VIEWIDX");

					DataRows = new DataRow[1][];
					DataRows[0] = _rows;

					int pcount = _rows.Length;

					// Rounds up, so 21 lines give (21 + 9) / 10 = 3 pages. With no lines,
					// MaxPageNo keeps whatever the base class set.
					if (dm_ != null && pcount > 0)
						MaxPageNo = (pcount + (_row1 - 1)) / _row1;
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
				// Slot j = 0 reads columns C2x and C4x, and slot j = 1 reads C3x and C5x. The
				// first slot always yields a line, even when empty, so every source row appears;
				// the second yields one only when IsEmptyMeisai finds data.
				bool isFirst = true;
				int i = 0;

				for (int j = 0; j < 2; j++)
				{
					if (isFirst || !IsEmptyMeisai(row_, j.ToString()))
					{
						// i is the index the new line will take, used to detect a line that opens
						// a page.
						i = table_.Rows.Count;

						DataRow row = table_.NewRow();
						row.BeginEdit();

						// 教えてテーブルの明細が全て空のときは印刷しない
						if (isFirst || i % _row1 == 0)
						{
							// A record whose first slot lands at index 9 gets its second line at
							// index 10; 10 % 10 == 0 flags that line too, so the header repeats on
							// page 2.
							row["IsPrint"] = true;
							isFirst = false;
						}
						else
						{
							row["IsPrint"] = false;
						}

						// 提出要否
						row["C11"] = row_["C11"];
						// 提出先 ※未設定項目
						row["C12"] = row_["C12"];
						// 提出先個人番号 ※未設定項目
						row["C13"] = row_["C13"];
						// 提出先法人番号 ※未設定項目
						row["C14"] = row_["C14"];
						// 摘要
						row["C15"] = row_["C15"];
						// 提出不要
						row["C16"] = row_["C16"];
						// 支払年月日
						row["C21"] = row_["C" + (2 + j) + "1"];
						// 支払総回数
						row["C23"] = row_["C" + (2 + j) + "3"];
						// 対象回数
						row["C24"] = row_["C" + (2 + j) + "4"];
						// 調整回数 ※未設定項目
						row["C25"] = row_["C" + (2 + j) + "5"];
						// 支払金額
						row["C26"] = row_["C" + (2 + j) + "6"];
						// 支払年月日
						row["C41"] = row_["C" + (4 + j) + "1"];
						// 年間支払金額
						row["C42"] = row_["C" + (4 + j) + "2"];
						// 支払区分
						row["C43"] = row_["C" + (4 + j) + "3"];
						// 支払金額計
						row["C44"] = row_["C" + (4 + j) + "4"];
						// 調整金額 ※未設定
						row["C45"] = row_["C" + (4 + j) + "5"];

						row.EndEdit();
						table_.Rows.Add(row);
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
				// A slot counts as empty only when every text column is blank and every numeric
				// column is zero. The casts require int for the count columns and decimal for the
				// amount columns.
				if (row_["C" + (2 + int.Parse(index_)) + "1"].ToString() != "")
				{
					return false;
				}
				if ((int)row_["C" + (2 + int.Parse(index_)) + "3"] != 0)
				{
					return false;
				}
				if ((int)row_["C" + (2 + int.Parse(index_)) + "4"] != 0)
				{
					return false;
				}
				if ((int)row_["C" + (2 + int.Parse(index_)) + "5"] != 0)
				{
					return false;
				}
				if ((decimal)row_["C" + (2 + int.Parse(index_)) + "6"] != 0)
				{
					return false;
				}
				if ((row_["C" + (4 + int.Parse(index_)) + "1"].ToString() != ""))
				{
					return false;
				}
				if ((row_["C" + (4 + int.Parse(index_)) + "2"].ToString() != ""))
				{
					return false;
				}
				if ((row_["C" + (4 + int.Parse(index_)) + "3"].ToString() != ""))
				{
					return false;
				}
				if ((decimal)row_["C" + (4 + int.Parse(index_)) + "4"] != 0)
				{
					return false;
				}
				if ((decimal)row_["C" + (4 + int.Parse(index_)) + "5"] != 0)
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
				// Called per output field with recno_, the line index. A non-empty 個別判定要素 string
				// turns C16 and C26 into totals, and detail fields whose recno_ runs past
				// DataRows[0] are hidden.
				string kobetsuHantei = outrec_.Jyoken.個別判定要素;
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
					case "ASSENN_D_1_C11":
					case "ASSENN_D_1_C12":
					case "ASSENN_D_1_C13":
					case "ASSENN_D_1_C15":
						// 支払年月
						outrec_.IsPrint = base.DataRows[0].Length > recno_ ? (bool)base.DataRows[0][recno_]["IsPrint"] : false;
						break;
					case "ASSENN_D_1_C14":
						// 所轄税務署
						outrec_.IsPrint = base.DataRows[0].Length > recno_ ? (bool)base.DataRows[0][recno_]["IsPrint"] : false;
						if (outrec_.IsPrint && 
							HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 64)
						{
							// Text of 64 bytes or less is redrawn at size 2.5 and stretched 1.2.
							// Longer text keeps the layout font.
							outrec_.Font = new Font(outrec_.Font.FontFamily,
													2.5f,
													outrec_.Font.Style,
													outrec_.Font.Unit,
													outrec_.Font.GdiCharSet,
													outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1.2f;
						}
						break;
					case "ASSENN_D_1_C16":
						// 提出不要フラグ
						if (kobetsuHantei != "")
						{
							// Grand count of source rows passing the list filter, limited to rows
							// with C16 = 0 when the keyword contains 提出. A count of zero prints
							// blank.
							DataRow[] rows = dm_.T.Tables["ASSENN1"].Select(_ASSENN1Filter);

							int num = GetNumberOfPeople(rows, kobetsuHantei.IndexOf("提出") != -1);
							outrec_.IsMinus = num < 0;
							if (num != 0)
							{
								outrec_.Text[0] = num.ToString("N0");
							}
							else
							{
								outrec_.Text[0] = "";
							}
						}
						else
						{
							if (base.DataRows[0].Length > recno_)
							{
								outrec_.IsPrint = (bool)base.DataRows[0][recno_]["IsPrint"];
								// On a detail line, ○ is printed when C16 is 0.
								outrec_.Text[0] = (byte)base.DataRows[0][recno_]["C16"] == 0 ? "○" : "";
							}
							else
							{
								outrec_.IsPrint = false;
							}
						}
						break;
					case "ASSENN_D_1_C21":
						// 捕捉
						if (kobetsuHantei == "固定" && base.DataRows[0].Length <= recno_)
						{
							outrec_.IsPrint = false;
						}
						break;
					case "ASSENN_D_1_C26":
						// 金額
						if (kobetsuHantei != "")
						{
							DataRow[] rows;
							if (kobetsuHantei.IndexOf("頁計") != -1)
							{
								// On page 2 this selects VIEWIDX 11..20 of the expanded lines.
								// Without 頁計, the source rows are summed.
								rows = _table.Select(string.Format("VIEWIDX > {0} AND VIEWIDX <= {1}",
																		base.CurPageNo * _row1 - _row1,
																		base.CurPageNo * _row1));
							}
							else
							{
								rows = dm_.T.Tables["ASSENN1"].Select(_ASSENN1Filter);
							}

							decimal kingaku = GetKingakuKei(rows, kobetsuHantei.IndexOf("提出") != -1, kobetsuHantei.IndexOf("頁計") != -1);
							outrec_.IsMinus = kingaku < 0;
							if (kingaku != 0)
							{
								// Only the magnitude is formatted; the sign is carried by IsMinus.
								outrec_.Text[0] = String.Format(outrec_.OutFormat.FormatString, Math.Abs(kingaku));
							}
							else
							{
								outrec_.Text[0] = "";
							}
						}
						else
						{
							outrec_.IsPrint = base.DataRows[0].Length > recno_ ? (bool)base.DataRows[0][recno_]["IsPrint"] : false;
						}
						break;
					default:
						break;
				}
			}

			#region 補助処理
			// マッチング
			private decimal GetKingakuKei(DataRow[] rows_, bool isTeisyutu_, bool isPage_)
			{
				decimal sum = 0;
				try
				{
					DataRow row;
					for (int i = 0; i < rows_.Length; i++)
					{
						row = rows_[i];
						// Any exception in the loop, such as a failing cast, ends it, and the sum
						// reached so far is returned.
						if (isTeisyutu_ && (byte)row["C16"] != 0)
						{
							continue;
						}

						if (isPage_)
						{
							// An expanded line holds a single slot in C26, while a source row
							// holds both slots, so C26 and C36 are added.
							sum += (decimal)row["C26"];
						}
						else
						{
							for (int j = 0; j < 2; j++)
							{
								sum += (decimal)row["C" + (2 + j) + "6"];
							}
						}
					}
				}
				catch { }
				return sum;
			}

			// マッチング
			private int GetNumberOfPeople(DataRow[] rows_, bool isTeisyutu_)
			{
				// Counts rows, skipping those with a nonzero C16 when isTeisyutu_ is set; errors
				// return the partial count.
				int sum = 0;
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

						sum++;
					}
				}
				catch { }
				return sum;
			}
			#endregion
		}
		#endregion

		#endregion
	}
}
