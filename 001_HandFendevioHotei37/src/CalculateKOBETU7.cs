/*
 * Fills the calculated fields of each KOBETU7 row from its paired KOBETU6 and KOBETU2 rows, its
 * parent KSYAIN1 row and global settings in DataManager. Rows in all three tables are sorted by
 * VIEWIDX and paired by position, so the i-th rows of each table are treated as one record. For
 * each record, Calculate sets A_ flags, turns text labels into two-digit codes, joins note fields,
 * and replaces personal-number fields with values taken from KOBETU2. BeginEdit and EndEdit wrap
 * all the writes to each row.
 */
using Hand.Fendevio.Lambda;
using System;
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
	public class CalculateKOBETU7 : ICalculate
	{
		#region ICalculate メンバ

		public string FormName
		{
			get { return "KOBETU6"; }
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// Used further down: only when this setting is 1 are empty C1217–C1226 fields
				// filled with "0".
				bool bExcute = D["KKIHON_T_1_1_7"].I == 1;

				// An empty filter selects every row, sorted by VIEWIDX; this sort order is what
				// pairs the three arrays by index.
				DataRow[] drKOBETU7 = D.T.Tables["KOBETU7"].Select("", "VIEWIDX");
				DataRow[] drKOBETU6 = D.T.Tables["KOBETU6"].Select("", "VIEWIDX");
				DataRow[] drKOBETU2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");

				DB.KOBETU7Row k7;
				DB.KOBETU6Row krow;
				DB.KOBETU2Row k2;
				DB.KSYAIN1Row ksyain1;

				// The loop count comes from KOBETU6 only, so KOBETU7 and KOBETU2 must have at
				// least as many rows, or indexing them throws.
				int len = drKOBETU6.Length;
				// Flag value 1 when DKIHON_T_1_1_2 is 0, otherwise 2; it is written to the A_
				// fields below.
				byte shotoku = D["DKIHON_T_1_1_2"].I == 0 ? (byte)1 : (byte)2;
				for (int i = 0; i < len; i++)
				{
					k7 = (DB.KOBETU7Row)drKOBETU7[i];
					krow = (DB.KOBETU6Row)drKOBETU6[i];

					k7.BeginEdit();
					krow.BeginEdit();

					// 特定同一親族の格納存在チェック用変数を設定
					k2 = (DB.KOBETU2Row)drKOBETU2[i];

					// 世帯主情報を設定
					ksyain1 = krow.GetChildRows("R_KOBETU6")[0] as DB.KSYAIN1Row;

					#region 対象外の項目以外にチェックを付ける
					// Sets A_C1203 to A_C1377 to the flag, skipping the listed numbers; for
					// example A_C1203 gets the flag but A_C1212 is skipped.
					for (int j = 1203; j <= 1377; j++)
					{
						if (j == 1212 || j == 1214 || j == 1240 || j == 1241 || j == 1248 || j == 1256 || j == 1262 || j == 1263 || (j >= 1265 && j <= 1267)
							|| j == 1280 || j == 1281 || (j >= 1283 && j <= 1293) || j == 1297 || j == 1303 || j == 1304 || (j >= 1309 && j <= 1326)
							|| j == 1329 || j == 1334 || j == 1336 || j == 1341 || j == 1344 || j == 1346 || (j >= 1348 && j <= 1350)
							|| (j >= 1352 && j <= 1354) || (j >= 1356 && j <= 1358) || (j >= 1360 && j <= 1362)
							|| j == 1364 || j == 1366 || j == 1368 || j == 1370 || j == 1372 || j == 1374 || j == 1376) continue;

						k7["A_C" + (j).ToString()] = shotoku;
					}
					k7.A_C1414 = k7.A_C1454 = k7.A_C1455 = k7.A_C1456 = k7.A_C1459 = k7.A_C1460 = k7.A_C1461 = k7.A_C1462 = k7.A_C1463 = k7.A_C1481 = k7.A_C1482 = k7.A_C1483 = k7.A_C1484 = k7.A_C1493 = k7.A_C1495 = k7.A_C1496 = k7.A_C1497 = shotoku;
					#endregion

					#region 汎用37より移植
					// Runs after the loops above, so these fields are fixed at 1 whatever the flag
					// is; several of them, such as 1297, 1325 and 1376, are in the skip list of
					// the loop.
					k7.A_C1469 = (byte)1;
					k7.A_C1468 = k7.A_C1467 = k7.A_C1466 = k7.A_C1464 = k7.A_C1465 = k7.A_C1297 = k7.A_C1376 = k7.A_C1372 = k7.A_C1368 = k7.A_C1364 = k7.A_C1360
					= k7.A_C1356 = k7.A_C1352 = k7.A_C1348 = k7.A_C1344 = k7.A_C1416 = k7.A_C1415 = k7.A_C1326 = k7.A_C1325 = (byte)1;

					// C1201
					k7.C1201 = HoteiUtility.GetGensenTeiseiKubunText(krow.C1051, true);

					// C1200
					k7.C1200 = HoteiUtility.GetTeiseikubunName(krow.C1051, 2);

					// C1248
					k7.C1248 = Lambda.Utility.GengoNo(k7.C1456);

					// C1281
					k7.C1281 = Lambda.Utility.GengoNo(k7.C1252);

					// C1329
					k7.C1329 = Lambda.Utility.GengoNo(k7.C1454);

					// C1334
					string strValue = "";

					// Maps the C1333 label to a two-digit code, for example "認(特)" to "12"; a
					// label that is not listed leaves C1334 empty.
					switch (k7.C1333)
					{
						case "住":      strValue = "01"; break;
						case "認":      strValue = "02"; break;
						case "増":      strValue = "03"; break;
						case "震":      strValue = "04"; break;
						case "住(特)":  strValue = "11"; break;
						case "認(特)":  strValue = "12"; break;
						case "増(特)":  strValue = "13"; break;
						case "住(特特)":  strValue = "21"; break;
						case "認(特特)": strValue = "22"; break;
						case "震(特特)": strValue = "24"; break;
						case "住(特特特)":  strValue = "31"; break;
						case "認(特特特)":  strValue = "32"; break;
						case "震(特特特)":  strValue = "34"; break;
						case "住(特家)":  strValue = "41"; break;
						case "認(特家)":  strValue = "42"; break;
						case "震(特家)":  strValue = "44"; break;
					}
					k7.C1334 = strValue;

					// C1336
					k7.C1336 = Lambda.Utility.GengoNo(k7.C1455);

					// C1341
					strValue = "";

					// Same mapping as for C1334, applied to C1340 and written to C1341.
					switch (k7.C1340)
					{
						case "住":      strValue = "01"; break;
						case "認":      strValue = "02"; break;
						case "増":      strValue = "03"; break;
						case "震":      strValue = "04"; break;
						case "住(特)":  strValue = "11"; break;
						case "認(特)":  strValue = "12"; break;
						case "増(特)":  strValue = "13"; break;
						case "住(特特)":  strValue = "21"; break;
						case "認(特特)": strValue = "22"; break;
						case "震(特特)": strValue = "24"; break;
						case "住(特特特)":  strValue = "31"; break;
						case "認(特特特)":  strValue = "32"; break;
						case "震(特特特)":  strValue = "34"; break;
						case "住(特家)":  strValue = "41"; break;
						case "認(特家)":  strValue = "42"; break;
						case "震(特家)":  strValue = "44"; break;
					}
					k7.C1341 = strValue;

					// 国税からの移行チェック値
					if (k7.C1345 == "") { k7.C1405 = k7.C1344 != "" ? "00" : ""; }
					else if (k7.C1345 == "○") { k7.C1405 = "01"; }

					// For j = 0 to 3, checks C1365, C1369, C1373 and C1377 and writes C1410 to
					// C1413. For example, with j = 1 and C1369 empty, C1411 becomes "00" if C1368
					// has text, otherwise "". With "○" it becomes "01", and any other value leaves
					// C1411 as it was.
					for (int j = 0; j <= 3; j++)
					{
						if ((string)k7[string.Format("C{0}", 1365 + 4 * j)] == "") { k7[string.Format("C{0}", 1410 + j)] = (string)k7[string.Format("C{0}", 1364 + (4 * j))] != "" ? "00" : ""; }
						else if ((string)k7[string.Format("C{0}", 1365 + 4 * j)] == "○") { k7[string.Format("C{0}", 1410 + j)] = "01"; }
					}

					// 年金退職所得

					for (int j = 0; j <= 3; j++)
					{
						// An empty C1481+j gives C1406+j the value "00" when C1348+4j has text,
						// otherwise "". For example, j = 2 reads C1483 and C1356 and writes C1408.
						if ((string)k7[string.Format("C{0}", 1481 + j)] == "") { k7[string.Format("C{0}", 1406 + j)] = (string)k7[string.Format("C{0}", 1348 + (4 * j))] != "" ? "00" : ""; }

						else
						{
							string str; str = (string)k7[string.Format("C{0}", 1481 + j)];
							// Only the listed codes are copied into C1406+j; any other value
							// leaves it unchanged.
							switch (str)
							{
								case "01":
								case "02":
								case "03":
								case "04":
								case "10":
								case "20":
								case "30":
								case "40":
								case "50":
								case "60":
								case "70":
								case "80":
								case "90":
								case "11":
								case "21":
								case "31":
								case "41":
								case "51":
								case "61":
								case "71":
								case "81":
								case "91":
									k7[string.Format("C{0}", 1406 + j)] = str; break;
							}
						}
					}

					// 該当する特別区分を設定する
					k7.C1457 = k7.C1270 != 0 ? (byte)5 : (byte)0;

					// C1494
					if (!String.IsNullOrEmpty(k7.C1464) || !String.IsNullOrEmpty(k7.C1465) || !String.IsNullOrEmpty(k7.C1466))
						k7.C1494 = "※退職手当等を有する配偶者･扶養親族の内容はe-Taxでは送信されません";
					else
						k7.C1494 = "";

					// C1311
					List<string> lstTmp = new List<string>();
					// Non-empty notes are gathered in this fixed order and joined one per line; if
					// only C1258 and C1325 are set, C1311 holds two lines.
					if (!String.IsNullOrEmpty(k7.C1258)) lstTmp.Add(k7.C1258);
					if (!String.IsNullOrEmpty(k7.C1259)) lstTmp.Add(k7.C1259);
					if (!String.IsNullOrEmpty(k7.C1260)) lstTmp.Add(k7.C1260);
					if (!String.IsNullOrEmpty(k7.C1261)) lstTmp.Add(k7.C1261);
					if (!String.IsNullOrEmpty(k7.C1325)) lstTmp.Add(k7.C1325);
					if (!String.IsNullOrEmpty(k7.C1326)) lstTmp.Add(k7.C1326);

					k7.C1311 = String.Join(Environment.NewLine, lstTmp.ToArray());

					// C1312
					List<string> lstTmp2 = new List<string>();
					// Same joining as for C1311, using a different set of fields and writing to
					// C1312.
					if (!String.IsNullOrEmpty(k7.C1264)) lstTmp2.Add(k7.C1264);
					if (!String.IsNullOrEmpty(k7.C1493)) lstTmp2.Add(k7.C1493);
					if (!String.IsNullOrEmpty(k7.C1415)) lstTmp2.Add(k7.C1415);
					if (!String.IsNullOrEmpty(k7.C1416)) lstTmp2.Add(k7.C1416);
					if (!String.IsNullOrEmpty(k7.C1467)) lstTmp2.Add(k7.C1467);
					if (!String.IsNullOrEmpty(k7.C1468)) lstTmp2.Add(k7.C1468);
					if (!String.IsNullOrEmpty(k7.C1469)) lstTmp2.Add(k7.C1469);

					k7.C1312 = String.Join(Environment.NewLine, lstTmp2.ToArray());

					//配偶者・控除対象扶養親族一覧のデータをe-Tax・給与明細データ出力時に利用出来るデータに置き換える
					if (bExcute && String.Equals(k7.C1217, String.Empty))
					{
						// A null C1217 does not equal String.Empty, so these fields are filled
						// only when it holds an empty string.
						k7.C1217 = "0";
						k7.C1218 = "0";
						k7.C1219 = "0";
						k7.C1220 = "0";
						k7.C1221 = "0";
						k7.C1222 = "0";
						k7.C1223 = "0";
						k7.C1224 = "0";
						k7.C1225 = "0";
						k7.C1226 = "0";
					}

					// 電話番号、勤務先の格納
					k7.C1417 = ksyain1.C36;
					// The parent KSYAIN1 row is the first child returned by the R_KOBETU6
					// relation; if there is none, indexing [0] throws.
					k7.C1418 = ksyain1.C37;

					// 国税マスターから特定親族の個人番号を格納
					if (k2.C1502 != "" && k7.C1346 == k2.C1502)
					{
						// The swap happens only when C1346 matches a non-empty KOBETU2 C1502.
						k7.C1346 = k2.C1506;
						k7.C1419 = k2.C1507;
					}

					// 個人明細データを書き込む
					for (int j = 0; j < 10; j++)
					{
						// KOBETU2 holds ten entries, 20 columns apart, starting at C1522; for
						// entry j = 1 the key is C1542 and the replacement values are C1545 and
						// C1546.
						string strMyNo = (string)drKOBETU2[i][string.Format("C{0}", 1522 + (20 * j))];

						if (strMyNo != "")
						{
							bool blnHit = false;

							// Searches eight slots, C1350, C1354, and so on up to C1378. On the
							// first match, the slot gets the replacement value and C1420+z gets
							// the second value.
							for (int z = 0; z < 8; z++)
							{
								if ((string)drKOBETU7[i][string.Format("C{0}", (1350 + (z * 4)))] == strMyNo)
								{
									drKOBETU7[i][string.Format("C{0}", (1350 + (z * 4)))] = drKOBETU2[i][string.Format("C{0}", (1525 + (20 * j)))];
									drKOBETU7[i][string.Format("C{0}", (1420 + z))] = drKOBETU2[i][string.Format("C{0}", (1526 + (20 * j)))];
									blnHit = true;
									break;
								}
							}
							// Only when no match was found in the first group does the search move
							// to twelve slots, C1380 to C1402 in steps of 2, writing C1428+z.
							// Again only the first match is changed.
							if (!blnHit)
							{
								// 非居住者
								for (int z = 0; z < 12; z++)
								{
									if ((string)drKOBETU7[i][string.Format("C{0}", (1380 + (z * 2)))] == strMyNo)
									{
										drKOBETU7[i][string.Format("C{0}", (1380 + (z * 2)))] = drKOBETU2[i][string.Format("C{0}", (1525 + (20 * j)))];
										drKOBETU7[i][string.Format("C{0}", (1428 + z))] = drKOBETU2[i][string.Format("C{0}", (1526 + (20 * j)))];
										break;
									}
								}
							}
						}
					}

					// 国税マスターの個人番号と同じ人が【給与支払報告者】欄にいるか
					if (!String.IsNullOrEmpty(k2.C1916))
					{
						// Covers slots C1392 to C1402 and writes C1434 to C1439. Unlike the loop
						// above there is no break, so every matching slot is replaced.
						for (int j = 6; j <= 11; j++)
						{
							if (k7[string.Format("C{0}", (1380 + (2 * j)))].ToString() == k2.C1916)
							{
								k7[string.Format("C{0}", (1380 + (2 * j)))] = k2.C1917;
								k7[string.Format("C{0}", (1428 + j))] = k2.C1922;
							}
						}
						if (k7.C1471 == k2.C1916)
						{
							k7.C1471 = k2.C1917;
							k7.C1472 = k2.C1922;
						}
					}

					// C1440（市区町村コード）
					k7.C1440 = D["KKIHON_T_3_1_3"].S;

					// C1441（市区町村名）
					k7.C1441 = D["KKIHON_T_3_1_4"].S;

					// Commits the edits started by the BeginEdit calls at the top of the loop.
					k7.EndEdit();
					krow.EndEdit();
					#endregion
				}
			}
			catch { throw; }
		}
		#endregion
	}
}
