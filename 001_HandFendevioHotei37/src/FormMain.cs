/*
 * Adjusts and validates the items of a form check, keyed by each item's Fields string, which is
 * one field name or several joined by semicolons. ChangeDetailItem sets an item's required and
 * target state, usability, redirect field and label from _dataManager settings and the current
 * data row. ExecHoteiCheckRequired and CheckMojiSize then each return an error message for an
 * item, and IsEnableJukyuNo supplies the receiver-number rule. AfterExecuteProcess takes the
 * resulting error list, can recalculate everything first, then shows the errors and opens or
 * closes the error pane.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text.RegularExpressions;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Cipher;
using Hand.Fendevio.MyNumberAPI;
using Hand.Fendevio.SchemaCheck;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// Form1 の概要の説明です。FormMainBaseをベースに生成
	/// </summary>
	public partial class FormMain : FormMainBase
	{
		/// <summary>
		/// 要素の属性（必須・選択1（未使用）・条件付き必須･ 入力欄の表示内容）を切り替える
		/// </summary>
		/// <param name="detail_"></param>
		/// <param name="row_"></param>
		private void ChangeDetailItem(ref SchemaCheck.Detail detail_, DataRow row_)
		{
			// The key is matched as a whole string, so a combined key only hits its own case and
			// not the cases of its parts; keys with no case leave detail_ unchanged.
			switch (detail_.Fields)
			{
				//２-１被相続人の納税管理人
				case "KSITYO_D_1_C18":
					// 地方公共団体の提出先
					if (this._dataManager["KKIHON_T_1_1_8"].I == 0 && row_["C18"].ToString() == "")
					{
						// Required only while KKIHON_T_1_1_8 is 0 and this row's C18 is still
						// empty; otherwise the item is hidden.
						detail_.Required = STargets.MustInput;				// 必須
					}
					else
					{
						detail_.Required = STargets.Hide;					// 非表示
					}
					break;
				case "KFUDOU_D_1_C14":
				case "KFUDOU_D_1_C16":
					{
						// The filter depends on KKIHON_T_1_1_7: at 0 it counts rows where C16 = 0,
						// otherwise rows where C17 <> 0.
						string condition = (this._dataManager["KKIHON_T_1_1_7"].I == 0) ? "C16 = 0" : "C17 <> 0";
						// Filters are built by concatenating row C1; for C1 = 3 and KKIHON_T_1_1_7
						// = 0 each table is queried with "C1 = 3 AND C16 = 0". A match in any of
						// the three tables makes the item a target.
						if (this._dataManager.T.Tables["SIYORY1"].Select("C1 = " + row_["C1"] + " AND " + condition).Length > 0 ||
							this._dataManager.T.Tables["YZRIUK1"].Select("C1 = " + row_["C1"] + " AND " + condition).Length > 0 ||
							this._dataManager.T.Tables["ASSENN1"].Select("C1 = " + row_["C1"] + " AND " + condition).Length > 0)
						{
							detail_.Required = STargets.Target;
						}
						else
						{
							detail_.Required = STargets.Hide;
						}
					}
					break;
				//２-３連絡先
				//・格納通知先メールアドレス(DKIHON_T_1_1_3)　：形式チェック
				//・格納通知先メールアドレス確認用(DKIHON_T_1_1_4)　：一致チェック
				case "DKIHON_T_1_1_3":
				case "DKIHON_T_1_1_4":
					// This case sets Target, not Required; the address is demanded only when
					// KKIHON_T_1_1_8 is 0 and some KSITYO1 row has C63 or C73 equal to 1.
					if (this._dataManager["KKIHON_T_1_1_8"].I == 0 &&
						this._dataManager.T.Tables["KSITYO1"].Select("C63 = 1 OR C73 = 1").Length > 0)		// メール送信の市が存在している
					{
						detail_.Target = STargets.MustInput;				// 必須
					}
					else
					{
						detail_.Target = STargets.Hide;						// 非表示
					}
					break;
				case "KOBETU_D_2_C1902":
					// Only rows from KSYAIN1 are affected; for other tables Usable keeps its
					// value.
					if (row_.Table.TableName == "KSYAIN1")
					{
						// Takes the first KOBETU2 row whose VIEWIDX equals this row's C1, so such
						// a row must exist or the [0] index throws.
						DB.KOBETU2Row r2row = (DB.KOBETU2Row)(this._dataManager.T.Tables["KOBETU2"].Select(
								string.Format("VIEWIDX = {0}", row_["C1"])))[0];

						detail_.Usable = (r2row.C1900 == 1);
					}
					break;
				//３－６　口座情報(その他)
				case "KOBETU_D_6_C1125;KSYAIN_D_1_C22;KSYAIN_D_1_C23;KOBETU_D_6_C1268":
					detail_.Usable = true;
					detail_.Required = STargets.MustInput;
					break;
				// These cases only redirect DesField to another field key.
				case "KOBETU_D_6_C1267":
					detail_.DesField = "KOBETU_D_6_C1119";
					break;
				case "KOBETU_D_6_C1268":
					detail_.DesField = "KOBETU_D_6_C1125";
					break;
				case "KOBETU_D_7_C1311":
					detail_.DesField = "KOBETU_D_7_C1258";
					break;
				case "KOBETU_D_7_C1312":
					detail_.DesField = "KOBETU_D_7_C1264";
					break;
				case "TAISYK_D_1_C19":
					// X_NENBUN decides this group: at 7 or below the item is only a target, above
					// 7 the MustInput flag is added.
					detail_.Required = (this._dataManager["X_NENBUN"].I <= 7) ? STargets.Target : (STargets.Target | STargets.MustInput);
					break;
				case "TAISYK_D_1_C17":
				case "TAISYK_D_1_C26":
				case "TAISYK_D_1_C62;TAISYK_D_1_C64;TAISYK_D_1_C65;TAISYK_D_1_C66":
				case "TAISYK_D_1_C67;TAISYK_D_1_C69;TAISYK_D_1_C70;TAISYK_D_1_C71":
					// Same threshold, but these items are hidden at 7 or below and required above
					// it.
					detail_.Required = (this._dataManager["X_NENBUN"].I <= 7) ? STargets.Hide : STargets.MustInput;
					break;
				case "TAISYK_D_1_C304;TAISYK_D_1_C306;TAISYK_D_1_C307;TAISYK_D_1_C308":
				case "TAISYK_D_1_C309":
				case "TAISYK_D_1_C313":
					detail_.Target = (this._dataManager["X_NENBUN"].I <= 7) ? STargets.Hide : STargets.MustInput;
					break;
				case "TAISYK_D_1_C80":
					detail_.Mei = (this._dataManager["X_NENBUN"].I <= 7) ? "摘要" : "(摘要)印刷／e-Tax用";
					break;
				//６-２　課税期間中の異動
				case ";TNONYU_D_1_C1105;TNONYU_D_1_C1106;TNONYU_D_1_C1107":
				case ";TNONYU_D_1_C1205;TNONYU_D_1_C1206;TNONYU_D_1_C1207":
				case ";TNONYU_D_1_C1305;TNONYU_D_1_C1306;TNONYU_D_1_C1307":
				case ";TNONYU_D_1_C1405;TNONYU_D_1_C1406;TNONYU_D_1_C1407":
				case ";TNONYU_D_1_C1505;TNONYU_D_1_C1506;TNONYU_D_1_C1507":
				case ";TNONYU_D_1_C1605;TNONYU_D_1_C1606;TNONYU_D_1_C1607":
				case ";TNONYU_D_1_C1705;TNONYU_D_1_C1706;TNONYU_D_1_C1707":
				case ";TNONYU_D_1_C1805;TNONYU_D_1_C1806;TNONYU_D_1_C1807":
				case ";TNONYU_D_1_C1905;TNONYU_D_1_C1906;TNONYU_D_1_C1907":
				case ";TNONYU_D_1_C2005;TNONYU_D_1_C2006;TNONYU_D_1_C2007":
				case ";TNONYU_D_1_C2105;TNONYU_D_1_C2106;TNONYU_D_1_C2107":
				case ";TNONYU_D_1_C2205;TNONYU_D_1_C2206;TNONYU_D_1_C2207":
				case ";TNONYU_D_1_C1109;TNONYU_D_1_C1110;TNONYU_D_1_C1111":
				case ";TNONYU_D_1_C1209;TNONYU_D_1_C1210;TNONYU_D_1_C1211":
				case ";TNONYU_D_1_C1309;TNONYU_D_1_C1310;TNONYU_D_1_C1311":
				case ";TNONYU_D_1_C1409;TNONYU_D_1_C1410;TNONYU_D_1_C1411":
				case ";TNONYU_D_1_C1509;TNONYU_D_1_C1510;TNONYU_D_1_C1511":
				case ";TNONYU_D_1_C1609;TNONYU_D_1_C1610;TNONYU_D_1_C1611":
				case ";TNONYU_D_1_C1709;TNONYU_D_1_C1710;TNONYU_D_1_C1711":
				case ";TNONYU_D_1_C1809;TNONYU_D_1_C1810;TNONYU_D_1_C1811":
				case ";TNONYU_D_1_C1909;TNONYU_D_1_C1910;TNONYU_D_1_C1911":
				case ";TNONYU_D_1_C2009;TNONYU_D_1_C2010;TNONYU_D_1_C2011":
				case ";TNONYU_D_1_C2109;TNONYU_D_1_C2110;TNONYU_D_1_C2111":
				case ";TNONYU_D_1_C2209;TNONYU_D_1_C2210;TNONYU_D_1_C2211":
					{
						// 日付入力行を判定
						Match match = Regex.Match(detail_.Mei, @"^(提出年月日|納入年月日) \((\d{1,2})月分\)");
						// Count 3 is the whole match plus the label and month groups.
						if (match.Success && match.Groups.Count == 3)
						{
							// Mei is rebuilt from the matched text only, so a suffix added by an
							// earlier call is dropped and repeated calls do not stack.
							detail_.Mei = match.Groups[1].Value + " (" + match.Groups[2].Value + "月分)";
							int tuki = int.Parse(match.Groups[2].Value);

							// Appends the row's column C{month+10}01: 4月分 reads C1401, 12月分 reads
							// C2201, 1月分 reads C1101.
							detail_.Mei += string.Format("({0})", row_[string.Format("C{0}01", (tuki + 10))]);
						}
					}
					break;
				//６-４　特別徴収義務者指定番号
				//特別徴収義務者指定番号
				case "TNONYU_D_1_C1116":
				case "TNONYU_D_1_C1216":
				case "TNONYU_D_1_C1316":
				case "TNONYU_D_1_C1416":
				case "TNONYU_D_1_C1516":
				case "TNONYU_D_1_C1616":
				case "TNONYU_D_1_C1716":
				case "TNONYU_D_1_C1816":
				case "TNONYU_D_1_C1916":
				case "TNONYU_D_1_C2016":
				case "TNONYU_D_1_C2116":
				case "TNONYU_D_1_C2216":
					{
						// 特別徴収義務者指定番号
						Match match = Regex.Match(detail_.Mei, @"^特別徴収義務者指定番号 \((\d{1,2})月分\)");
						// This pattern has one group, so a match gives Count 2.
						if (match.Success && match.Groups.Count == 2)
						{
							detail_.Mei = "特別徴収義務者指定番号 (" + match.Groups[1].Value + "月分)";
							int tuki = int.Parse(match.Groups[1].Value);
							// Same column rule, e.g. 10月分 reads C2001.
							detail_.Mei += string.Format("({0})", row_[string.Format("C{0}01", (tuki + 10))]);
						}
					}
					break;
			}
		}

		/// <summary>
		/// 帳票チェックを実行後の残件処理
		/// </summary>
		/// <param name="isReCalc_"></param>
		/// <param name="errorList_"></param>
		private void AfterExecuteProcess(bool isReCalc_, SchemaCheck.SchemaErrorClass[] errorList_)
		{
			// AllExecute runs with InvokeEvent off, and the MDI children are redrawn only after
			// events are back on.
			if (isReCalc_)
			{
				//エラー情報を表示する前に、一括処理（数字マスタ更新、計算）を行う
				this._dataManager.InvokeEvent = false;	// イベント一時停止
				Hand.Fendevio.Hotei37.CalculateMain.AllExecute(this._dataManager, new EventArgs());
				this._dataManager.InvokeEvent = true;	// イベント再開
				this.RedrawMDIChildren();
			}

			// エラー情報を画面に表示
			this.ucSchemaError.SetErrorList(errorList_);

			// エラーがない場合、エラー表示パネルを非表示
			if (errorList_.Length == 0)
			{
				//エラーが無い場合、リストとかのウィンドウを閉じる
				UtilityDockMan.SchemaCheckPaneForceOpenClose(this.ultraDockManager1, false);

				// エラーがないメッセージを表示
				this.messageManagerLambda.MessageShow("M129");
			}
			else
			{
				//エラーが存在した場合、リストとかのウィンドウを開く
				UtilityDockMan.SchemaCheckPaneForceOpenClose(this.ultraDockManager1, true);

				// 調整対処： ３種の神器の最下部（出力 画面が３分割され、全く表示されていないため、ぴょこっと動かして再表示を試みる
				Size newSize = UtilityDockMan.GetSchemaCheckDockAreaPane(this.ultraDockManager1).Size;

				// Growing the pane by one and then restoring the original size makes it lay out
				// again, so the error list appears instead of staying blank.
				newSize.Height += 1;
				UtilityDockMan.GetSchemaCheckDockAreaPane(this.ultraDockManager1).Size = newSize;
				newSize.Height -= 1;

				UtilityDockMan.GetSchemaCheckDockAreaPane(this.ultraDockManager1).Size = newSize;

				// エラーがあるメッセージを表示
				this.messageManagerLambda.MessageShow("M131");
			}
		}

		/// <summary>
		/// 帳票チェックの必須項目エラーチェック
		/// </summary>
		/// <param name="detail_"></param>
		/// <param name="data_"></param>
		/// <param name="isNum_"></param>
		/// <returns></returns>
		private string ExecHoteiCheckRequired(Detail detail_, CheckData[] data_, bool isNum_)
		{
			// An empty string means no error; the per-field cases below may replace or keep what
			// the common check returns.
			string message = "";

			// 共通チェック
			switch (detail_.Fields)
			{
				// 条件付き必須(納入年月日・提出年月日、御制限納付書の特徴指定)
				case "TNONYU_D_1_C1116":           //給与－納入年月日－４月分
				case "TNONYU_D_1_C1216":           //給与－納入年月日－５月分
				case "TNONYU_D_1_C1316":           //給与－納入年月日－６月分
				case "TNONYU_D_1_C1416":           //給与－納入年月日－７月分
				case "TNONYU_D_1_C1516":           //給与－納入年月日－８月分
				case "TNONYU_D_1_C1616":           //給与－納入年月日－９月分
				case "TNONYU_D_1_C1716":           //給与－納入年月日－１０月分
				case "TNONYU_D_1_C1816":           //給与－納入年月日－１１月分
				case "TNONYU_D_1_C1916":           //給与－納入年月日－１２月分
				case "TNONYU_D_1_C2016":           //給与－納入年月日－１月分
				case "TNONYU_D_1_C2116":           //給与－納入年月日－２月分
				case "TNONYU_D_1_C2216":           //給与－納入年月日－３月分
				case "KSYAIN_D_1_C55;KSYAIN_D_1_C56;KSYAIN_D_1_C53;KSYAIN_D_1_C54":          //給与－提出年月日
					// Monthly date rows and the submission date group skip the common check,
					// because their cases in the second switch supply the required message.
					break;
				// 徴税関係書類作成支援システム以外で作成した場合は任意であることから除外。
				case "KOBETU_D_6_C1125;KSYAIN_D_1_C22;KSYAIN_D_1_C23;KOBETU_D_6_C1268":
					break;
				default:
					// Every other key gets the common check, with isNum_ passed through.
					message = SchemaUtility.CheckRequired(data_, isNum_);
					break;
			}

			// 各帳票ごとのチェック
			switch (detail_.Fields)
			{
				// 地方公共団体の提出先
				case "KSITYO_D_1_C18":
					// 未選択
					if (message != "") message = "地方公共団体の提出先が選択されていません。";
					// Any required error is replaced by a fixed message that no submission
					// destination was chosen.
					break;
					
				// メールアドレス
				case "DKIHON_T_1_1_3":
					// Only after the required check passes, the status in DKIHON_T_1_1_5 reports a
					// bad format (3) or a mismatch between the input and confirmation addresses
					// (4).
					if (message == "")
					{
						if (this._dataManager["DKIHON_T_1_1_5"].I == 3)
						{
							message = "メールアドレスに誤りがあります。正しい形式で入力してください。";
						}
						else if (this._dataManager["DKIHON_T_1_1_5"].I == 4)
						{
							message = "「格納通知先メールアドレス（入力用）」と「格納通知先メールアドレス（確認用）」が一致しません。";
						}
					}
					break;

				// 給与－納入年月日－４月分～給与－納入年月日－３月分
				case "TNONYU_D_1_C1116":           //給与－納入年月日－４月分
				case "TNONYU_D_1_C1216":           //給与－納入年月日－５月分
				case "TNONYU_D_1_C1316":           //給与－納入年月日－６月分
				case "TNONYU_D_1_C1416":           //給与－納入年月日－７月分
				case "TNONYU_D_1_C1516":           //給与－納入年月日－８月分
				case "TNONYU_D_1_C1616":           //給与－納入年月日－９月分
				case "TNONYU_D_1_C1716":           //給与－納入年月日－１０月分
				case "TNONYU_D_1_C1816":           //給与－納入年月日－１１月分
				case "TNONYU_D_1_C1916":           //給与－納入年月日－１２月分
				case "TNONYU_D_1_C2016":           //給与－納入年月日－１月分
				case "TNONYU_D_1_C2116":           //給与－納入年月日－２月分
				case "TNONYU_D_1_C2216":           //給与－納入年月日－３月分

					// 年月日を項目にしていたため、エラーメッセージの必須が飲み込まれる対処入れる。
					if (data_[0].Value == "") message = "この項目は必ず入力してください。";

					// The common check was skipped, so a date that is present leaves message
					// empty.
					break;

				// 給与－提出年月日
				case "KSYAIN_D_1_C55;KSYAIN_D_1_C56;KSYAIN_D_1_C53;KSYAIN_D_1_C54":          //給与－提出年月日
					// The values are era, year, month and day in that order; any other count skips
					// this check.
					if (data_.Length == 4)
					{
						// Untouched input is an empty era and "0" for each number, and it is
						// reported as missing.
						if (data_[0].Value == "" &&
							data_[1].Value == "0" &&
							data_[2].Value == "0" &&
							data_[3].Value == "0")
						{
							// 年月日を項目にしていたため、エラーメッセージの必須が飲み込まれる対処入れる。
							message = "この項目は必ず入力してください。";
						}
						else
						{
							string gengoStr = "";
							int nengo = 0;
							string inputGengo = data_[0].Value;
							// These parses need numeric strings; int.Parse throws on anything
							// else.
							int inputMonth = int.Parse(data_[2].Value);
							int inputDay = int.Parse(data_[3].Value);
							int inputYear = int.Parse(data_[1].Value);

							// An era with a year below 100 is taken as an era year exactly as
							// entered.
							if (inputGengo != "" && inputYear < 100)
							{//和暦である場合
								gengoStr = data_[0].Value;
								nengo = int.Parse(data_[1].Value);
							}
							else if (inputGengo == "" && 1900 <= inputYear && inputYear <= 2100)
							{//西暦年である場合
								// With no era and a year from 1900 to 2100, an out-of-range month
								// or day becomes 1 for the conversion only, so the range test
								// below still sees the raw input.
								int month = (1 <= inputMonth && inputMonth <= 12) ? inputMonth : 1;
								int day = (1 <= inputDay && inputDay <= 31) ? inputDay : 1;
								DateTime dt;
								// A day past the end of the month, such as 2021/2/30, fails to
								// parse, and the first of that month is used because only the era
								// and era year are needed.
								if (!DateTime.TryParse(string.Format("{0}/{1}/{2}", inputYear, month, day), out dt))
								{
									dt = new DateTime(inputYear, month, 1);
								}
								List<int> list = new List<int>();

								// WORK領域に変換結果を取得する
								Utility.DateTimeToWareki(dt, list);

								// The era is taken only when the conversion returns four values;
								// otherwise it stays empty and the date ends up invalid.
								if (list.Count == 4)
								{//変換成功したら
									gengoStr = Utility.GengoShortString(list[0]);
									nengo = list[1];
								}
								else
								{
									gengoStr = "";
									nengo = 0;
								}
							}
							else
							{
								gengoStr = "";
								nengo = 0;
							}

							// Example: no era, year 2020, month 13, day 5 is converted as
							// 2020/1/5, so the era resolves, but 13 exceeds 12 and this branch
							// reports an invalid date.
							if ((gengoStr != "" && nengo != 0 && inputMonth != 0 && inputDay != 0) &&
								!(inputMonth <= 12 && inputDay <= 31))
							{
								message = "不正な日付が入力されています。";
							}
							else if ((inputGengo == "" && inputYear == 0 && inputMonth == 0 && inputDay == 0) ||
								(gengoStr != "" && nengo != 0 && inputMonth != 0 && inputDay != 0))
							{
								// 問題なし
							}
							else
							{
								// Reached when the era or year did not resolve or the month or day
								// is 0, e.g. an era with year 0, or no era with year 1850.
								message = "不正な日付が入力されています。";
							}
						}
					}
					break;
				// 徴税関係書類作成支援システム以外で作成した場合は任意であることから除外。
				case "KOBETU_D_6_C1125;KSYAIN_D_1_C22;KSYAIN_D_1_C23;KOBETU_D_6_C1268":
					// DesField is cleared on every call, so the redirect to C1125 stays only while
					// the error below holds.
					detail_.DesField = "";
					// The error needs MustInput in Target, four values, KKIHON_T_1_1_8 at 0, a
					// nonempty second value, "1" as the third and an empty fourth; the label and
					// redirect then lead to the summary field.
					if ((((int)detail_.Target & (int)STargets.MustInput) == (int)STargets.MustInput &&
						data_.Length == 4 &&
						this._dataManager["KKIHON_T_1_1_8"].I == 0 &&
						data_[1].Value != "" &&
						data_[2].Value == "1" &&
						data_[3].Value == ""))
					{
						detail_.DesField = "KOBETU_D_6_C1125";
						detail_.Mei = "摘要欄・eLTAX用";
						message = "普通徴収を選択している場合、「摘要」欄に普通徴収とする理由を記載してください。";
					}
					break;
			}

			return message;
		}

		//記載方法A634　文字のサイズの前に半角変換などの処理を行う。
		/// <summary>
		/// 帳票チェックの文字サイズエラーチェック、書式チェック
		/// </summary>
		/// <param name="detail_"></param>
		/// <param name="target_"></param>
		/// <param name="data_"></param>
		/// <returns></returns>
		private string CheckMojiSize(Detail detail_, SchemaCheck.STargets target_, SchemaCheck.CheckData[] data_)
		{

			switch (detail_.Fields)
			{
				case "NHAITO_T_2_1_5":
				case "NHAITO_T_3_2_1":
				case "NHAITO_T_3_3_1":
				case "NHAITO_T_3_3_2":
				case "NHAITO_T_3_4_1":
				case "NHAITO_T_3_4_2":
				case "NHAITO_T_3_5_1":
				case "NHAITO_T_3_7_2":
					//ハイフン, カンマをはずす
					data_[0].Value = data_[0].Value.Replace("-", "").Replace(",", "");
					break;
			}
			
			//受給者番号
			if (detail_.Fields == "KOBETU_D_6_C1063;KSITYO_D_1_C18;KSITYO_D_1_C73;KOBETU_D_6_VIEWIDX")
			{
				// The rule applies only when the second value is set and the third is "1"; the
				// fourth holds the KOBETU6 VIEWIDX.
				if (data_[1].Value != "" && data_[2].Value == "1")
				{
					DB.KOBETU6Row kr = (DB.KOBETU6Row)(this._dataManager.T.Tables["KOBETU6"].Select(
						"VIEWIDX = " + data_[3].Value))[0];

					// If both C1107 and C1137 of that row are empty, an empty or unusable receiver
					// number returns this message and the size check is skipped.
					if (string.IsNullOrEmpty(kr.C1107) && string.IsNullOrEmpty(kr.C1137) &&
						!IsEnableJukyuNo(data_[0].Value))
					{
						return "納税義務者用の受取方法を電子データとした場合、受給者番号の入力が必須となります。" +
							"また一部文字は使用できません。" +
							"(例:「,」「_」「/」「#」「@」「￥」など)";
					}
				}
			}

			// Every other path ends in the shared size and format check on the first value, using
			// the item's SizeN and SizeL.
			return SchemaUtility.CheckMojiSize(data_[0], detail_.SizeN, detail_.SizeL, target_, detail_.IsHide);
		}

		/// <summary>
		/// 受給者番号に使用できない文字列チェック
		/// </summary>
		/// <param name="jukyuNo_"></param>
		/// <returns></returns>
		private bool IsEnableJukyuNo(string jukyuNo_)
		{
			// An empty number counts as unusable, which makes the caller report it as required.
			if (string.IsNullOrEmpty(jukyuNo_)) return false;
			
			// A leading period, half or full width, is rejected before any conversion.
			string beginStr = jukyuNo_.Substring(0, 1);
			if (beginStr == "." ||
				beginStr == "．") return false;

			try
			{
				// Converts to full-width upper case with the Japanese locale ID, so "a@b" becomes
				// "Ａ＠Ｂ" and can match the full-width lists below.
				string jukyuNo = Microsoft.VisualBasic.Strings.StrConv(jukyuNo_,
					Microsoft.VisualBasic.VbStrConv.Uppercase | Microsoft.VisualBasic.VbStrConv.Wide, 0x0411);

				// Any of these characters anywhere rejects the number: "12,3" becomes "１２，３" and
				// fails on the comma.
				foreach (string str in new string[] {"，",
													"＠",
													"￥",
													"／",
													"：",
													"＊",
													"？",
													"”",
													"’",
													"｜",
													"＃",
													"％",
													"＾",
													"｀",
													"～",
													"＿",
													"＜",
													"＞",
													"［",
													"］",
													"｛",
													"｝"})
					{
						if (jukyuNo.IndexOf(str) != -1) return false;
					}

					// Reserved Windows device names are rejected only on an exact match: "com1"
					// becomes "ＣＯＭ１" and fails, while "ＣＯＭ１０" passes.
					foreach (string str in new string[] {"ＡＵＸ",
														"ＮＵＬ",
														"ＰＲＮ",
														"ＣＯＮ",
														"ＣＯＭ０",
														"ＣＯＭ１",
														"ＣＯＭ２",
														"ＣＯＭ３",
														"ＣＯＭ４",
														"ＣＯＭ５",
														"ＣＯＭ６",
														"ＣＯＭ７",
														"ＣＯＭ８",
														"ＣＯＭ９",
														"ＬＰＴ０",
														"ＬＰＴ１",
														"ＬＰＴ２",
														"ＬＰＴ３",
														"ＬＰＴ４",
														"ＬＰＴ５",
														"ＬＰＴ６",
														"ＬＰＴ７",
														"ＬＰＴ８",
														"ＬＰＴ９",
						})
					{
						if (jukyuNo == str) return false;
					}
			}
			catch (Exception)
			{
			}

			// True is returned when no rule rejects the number, and also when the conversion or
			// checks throw, since the exception is ignored.
			return true;
		}
	}
}
