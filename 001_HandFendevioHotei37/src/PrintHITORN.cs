/*
 * Prepares and prints a list built from the HAITOU1 table, ten rows to a page. The constructor
 * selects source rows in VIEWIDX order, copies a fixed set of columns into an empty copy of the
 * table, and renumbers VIEWIDX from 1 so each page covers a contiguous VIEWIDX range. Those rows
 * become DataRows[0], and the page count comes from their number. JyokenPrint is registered on
 * onJudgeJyoken and adjusts each output record's text, visibility, sign and font by field name,
 * using recno_ to index DataRows[0] and GetKei for page or grand totals.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda;


namespace Hand.Fendevio.Hotei37
{
   class PrintHITORN:PrintClass
   {
      public PrintHITORN( string id_ , DataManager dm_ ) : base( id_, dm_ )
      {
         // Only one draw class is registered, under the fixed ID "HITORN_1"; the id_ given to this
         // printer goes only to the base class.
         base.DrawClasses.Add( new DrawHITORN( "HITORN_1" , "HoteiPrn37.dll" , dm_ ) ) ;
      }

     
      #region DrawClass

      private class DrawHITORN : DrawClass {
          /// <summary>
          /// Holds the renumbered rows; DataRows[0] and the page-total queries in JyokenPrint both
          /// read from it.
          /// </summary>
          private DataTable _table = new DataTable();
          private static readonly int _row1 = 10;  // 横1行あたりの人数
          
          /// <summary>
          /// An empty filter makes Select return every row.
          /// </summary>
          private string _HAITOU1Filter = "";

          public DrawHITORN(string id_, string printdll_, DataManager dm_)
              : base(id_, printdll_, dm_) {
              try {
                  // Events are switched off while rows are copied, and the finally block turns
                  // them back on even when an exception is rethrown.
                  dm_.InvokeEvent = false;
                  // When ItiranPrintTarget is 1, only rows with nonzero C27 are listed; any other
                  // value lists all rows.
                  _HAITOU1Filter = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.ItiranPrintTarget == 1 ? "C27 <> 0" : "";
                  // データテーブルの作成
                  DataRow[] rows = dm_.T.Tables["HAITOU1"].Select( _HAITOU1Filter , "VIEWIDX");
                  // Copy followed by Clear keeps HAITOU1's columns and types with no rows, so
                  // NewRow in SetData produces rows of the same layout.
                  _table = dm_.T.Tables["HAITOU1"].Copy();
                  _table.Rows.Clear();

                  // The rows come from the source table filtered and sorted by VIEWIDX, so the
                  // copy keeps that order.
                  for (int i = 0; i < rows.Length; i++) {
                      SetData(rows[i], _table);
                  }
                  // VIEWIDX is rewritten to 1..n with no gaps, for example source values 3, 7, 12
                  // become 1, 2, 3, which the page ranges in JyokenPrint depend on.
                  for (int i = 0; i < _table.Rows.Count; i++) {
                      _table.Rows[i]["VIEWIDX"] = 1 + i;
                  }
                  // 印刷データ行の設定
                  base.DataRows = new DataRow[1][];
                  // recno_ in JyokenPrint indexes this array; any recno_ at or past its length is
                  // treated as an empty slot.
                  base.DataRows[0] = _table.Select(string.Empty, "VIEWIDX");

                  int count = _table.Rows.Count;
                  // ページ数の設定
                  if (dm_ != null && count > 0) {
                      // Ceiling division: 25 rows give (25 + 9) / 10 = 3 pages. With no rows,
                      // MaxPageNo is left at whatever the base class holds.
                      base.MaxPageNo = (count + (_row1 - 1)) / _row1;
                  }
                  // 条件判定の設定
                  this.onJudgeJyoken += new DrawClass.judgeJyoken(this.JyokenPrint);
              } catch {
                  throw;
              } finally {
                  dm_.InvokeEvent = true;
              }
          }

          /// <summary>
          /// Copies only the listed columns into a new row of _table; unlisted columns, VIEWIDX
          /// among them, keep their defaults until the renumbering loop runs.
          /// </summary>
          private void SetData(DataRow row_, DataTable table_) {
              DataRow newRow = _table.NewRow();

              newRow.BeginEdit();

              newRow["C31"] = row_["C31"];
              newRow["C32"] = row_["C32"];
              newRow["C33"] = row_["C33"];
              newRow["C34"] = row_["C34"];
              newRow["C35"] = row_["C35"];
              newRow["C36"] = row_["C36"];
              newRow["C37"] = row_["C37"];
              newRow["C38"] = row_["C38"];
              newRow["C39"] = row_["C39"];
              newRow["C11"] = row_["C11"];
              newRow["C15"] = row_["C15"];
              newRow["C12"] = row_["C12"];
              newRow["C13"] = row_["C13"];
              newRow["C14"] = row_["C14"];
              newRow["C16"] = row_["C16"];
              newRow["C17"] = row_["C17"];
              newRow["C18"] = row_["C18"];
              newRow["C21"] = row_["C21"];
              newRow["C23"] = row_["C23"];
              newRow["C22"] = row_["C22"];
              newRow["C25"] = row_["C25"];
              newRow["C24"] = row_["C24"];
              newRow["C26"] = row_["C26"];
              newRow["C27"] = row_["C27"];
              newRow["C28"] = row_["C28"];
              newRow["C29"] = row_["C29"];
              newRow["C40"] = row_["C40"];
              newRow["C41"] = row_["C41"];
              newRow["C42"] = row_["C42"];
              newRow["C57"] = row_["C57"];
              newRow["C58"] = row_["C58"];
              newRow.EndEdit();
              _table.Rows.Add(newRow);
          }

          /// <summary>
          /// Adjusts one output record before it is drawn. kobetu, the record's condition element,
          /// selects between per-row output and totals, and slots past the last data row are
          /// hidden.
          /// </summary>
          private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
              string kobetu = outrec_.Jyoken.個別判定要素;
              int byte_size = 0;

              switch (outrec_.FieldName.ToString()) {
                  case "X_NENBUN":
                      // A value of 1 is printed as 元.
                      if (outrec_.Text[0] == "1") {
                          outrec_.Text[0] = "元";
                      }
                      break;
                  case "PRINT_PageNo":
                      outrec_.Text[0] = this.CurPageNo.ToString("");
                      break;
                  case "HAITOU_D_1_C15":
                      // With 固定 the field prints only on rows that hold data. With 内書 it prints 円
                      // when C26 is nonzero and a blank otherwise.
                      if (kobetu == "固定") {
                          outrec_.IsPrint = recno_ < base.DataRows[0].Length;
                      } else if (kobetu == "内書") {
                          if (recno_ < base.DataRows[0].Length) {
                              outrec_.Text[0] = (decimal)base.DataRows[0][recno_]["C26"] != 0 ? "円" : "";
                              outrec_.IsPrint = true;
                          } else {
                              outrec_.IsPrint = false;
                          }
                      } 
                      break;
                  case "HAITOU_D_1_C16":
                      if (recno_ < base.DataRows[0].Length) {
                          // C16 equal to 0 prints ○. Within range, IsPrint is left as the record
                          // already had it.
                          outrec_.Text[0] = (byte)base.DataRows[0][recno_]["C16"] == 0 ? "○" : "";
                      } else {
                          outrec_.IsPrint = false;
                      }
                      break;
                  case "HAITOU_D_1_C17":
                      if (recno_ < base.DataRows[0].Length) {
                          // C57 picks the wording set: 0 gives 居住者 or 非居住者, anything else gives
                          // 内国法人 or 外国法人. In both sets, C17 equal to 0 selects the first word.
                          if ((byte)base.DataRows[0][recno_]["C57"] == 0) {
                              outrec_.Text[0] = (byte)base.DataRows[0][recno_]["C17"] == 0 ? "居住者" : "非居住者";
                          } else {
                              outrec_.Text[0] = (byte)base.DataRows[0][recno_]["C17"] == 0 ? "内国法人" : "外国法人";
                          }
                      } else {
                          outrec_.IsPrint = false;
                      }
                      break;
                  case "HAITOU_D_1_C18":
                      if (recno_ < base.DataRows[0].Length) {
                          // For C18 = 0, the label also depends on C17. Values outside 0 to 2
                          // leave the text unchanged.
                          switch ((byte)base.DataRows[0][recno_]["C18"]) {
                              case 0:
                                  outrec_.Text[0] = (byte)base.DataRows[0][recno_]["C17"] == 0 ? "課税分" : "一般分";
                                  break;
                              case 1:
                                  outrec_.Text[0] = "非課税分";
                                  break;
                              case 2:
                                  outrec_.Text[0] = "軽減分";
                                  break;
                          }
                      } else {
                          outrec_.IsPrint = false;
                      }
                      break;

                  case "HAITOU_D_1_C24":
                      if (kobetu == "内書") {
                          if (recno_ < base.DataRows[0].Length) {
                              outrec_.Text[0] = (decimal)base.DataRows[0][recno_]["C26"] != 0 ? "内" : "";
                              outrec_.IsPrint = true;
                          } else {
                              outrec_.IsPrint = false;
                          }
                      }

                      break;
                  case "HAITOU_D_1_C23":
                  case "HAITOU_D_1_C25":
                  case "HAITOU_D_1_C27":
                  case "HAITOU_D_1_C28":
                  case "HAITOU_D_1_C29":
                      // A nonempty kobetu prints a total. 頁計 sums the current page only, for
                      // example page 2 takes VIEWIDX > 10 and <= 20; any other value sums every
                      // row. The column is "C" plus the field's third element, so an element of 27
                      // sums C27.
                      if (kobetu != "") {
                          DataRow[] dts = null;
                          if (kobetu == "頁計") {
                              dts = _table.Select("VIEWIDX > " + ((int)this.CurPageNo - 1) * _row1 + " AND VIEWIDX <= " + ((int)this.CurPageNo) * _row1);
                          } else {
                              dts = _table.Select();
                          }
                          decimal kin = GetKei(dts, "C" + int.Parse(outrec_.FieldName.要素３));
                          // The absolute value is formatted, and the sign is carried separately by
                          // IsMinus.
                          outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(kin));
                          outrec_.IsMinus = (kin < 0);
                          // Zero totals are hidden, except that a zero C28 total still prints when
                          // the C27 total is nonzero.
                          if (kin == 0) {
                              if (outrec_.FieldName.ToString() == "HAITOU_D_1_C28") {
                                  decimal hhn = GetKei(dts, "C27");
                                  outrec_.IsPrint = hhn != 0;
                              } else {
                                  outrec_.IsPrint = false;
                              }
                          }
                      } else {
                          // On detail rows, a zero C28 prints only when that row's C27 is nonzero;
                          // every other field keeps its existing IsPrint.
                          if (recno_ < base.DataRows[0].Length) {
                              if (outrec_.FieldName.ToString() == "HAITOU_D_1_C28" && (decimal)base.DataRows[0][recno_]["C28"] == 0) {
                                  outrec_.IsPrint = (decimal)base.DataRows[0][recno_]["C27"] != 0;
                              }
                          } else {
                              outrec_.IsPrint = false;
                          }
                      }
                      break ;
                  case "GHAITO_T_1_1_23":
                  case "GHAITO_T_1_1_25":
                  case "GHAITO_T_1_1_27":
                      outrec_.Text[0] = Utility.GengoFromShort(outrec_.Text[0]);
                      break;
                  case "HAITOU_D_1_C14":
                      // The font shrinks with the text's byte size. Up to 48 bytes it uses size
                      // 2.17 with stretch 1.38, from 49 to 64 bytes size 1.63 with stretch 1.84,
                      // and above 64 bytes the font is unchanged.
                      byte_size = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                      if (byte_size <= 48) {
                          outrec_.Font = new Font(outrec_.Font.FontFamily, 2.17f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                          outrec_.Stretch = 1.38f;
                      } else if (48 < byte_size && byte_size <= 64) {
                          outrec_.Font = new Font(outrec_.Font.FontFamily, 1.63f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                          outrec_.Stretch = 1.84f;
                      }
                      break;
                  case "HAITOU_D_1_C58":
                      if (kobetu == "内書") {
                          if (recno_ < base.DataRows[0].Length) {
                              // Under 内書, C58 prints only when its amount is nonzero.
                              outrec_.IsPrint = (decimal)base.DataRows[0][recno_]["C58"] != 0;
                          } else {
                              outrec_.IsPrint = false;
                          }
                      }
                      break;
              }
          }

          /// <summary>
          /// Sums one decimal column over rows_, and an empty array gives 0. Any exception, such as
          /// a cast failure on a DBNull value, ends the loop and returns the total accumulated so
          /// far.
          /// </summary>
          private decimal GetKei(DataRow[] rows_, string columnName_) {
              decimal ret = 0;
              try {
                  foreach (DataRow tmp in rows_) {
                      ret += (decimal)tmp[columnName_];
                  }
              } catch {
              }
              return ret;
          }

      }
      #endregion
   }
}
