/*
 * Rewrites the contents of a DataManager in place. Teisei walks a series of typed tables and, in
 * every row, copies values from one group of columns into another. It derives label strings from
 * code columns and fills each KOBETU7 row from KSYAIN1, KOBETU1, KOBETU2, KOBETU5, KOBETU6 and
 * KOBETU8 rows paired by their sort position. It then calls TeiseiGokei, which deletes, re-marks
 * or copies keyed entries for four numbered groups of GHOTEI, GHKYJU, GHFUDO and GHAITO keys, and
 * sets two last entries. NentyokubunName is a helper that turns a KOBETU2 code into a label for
 * the KOBETU7 pass.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinDataSource;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Holds only static methods and no fields, so there is no shared state between calls;
    /// everything read or written lives in the DataManager passed to each method.
    /// </summary>
    public class ConvertTeisei
    {

        /// <summary>
        /// Entry point of the conversion. The steps run in a fixed order: the KKIHON keyed values,
        /// one loop per table (KSYAIN1, KJUKYU1, KFUDOU1, KOBETU2), the paired KOBETU7 pass, the
        /// remaining tables (TAISYK1 through HAITOU1), then TeiseiGokei, and last the DKIHON and
        /// PRINT35 entries. Each row is changed between BeginEdit and EndEdit. Nothing is returned;
        /// the caller sees the result only through D.
        /// </summary>
        public static void Teisei(DataManager D)
        {
            // The catch below only rethrows with a bare throw, which keeps the original stack
            // trace. Any failure therefore ends the method part way, with every row already passed
            // through EndEdit keeping its new values; nothing here rolls them back.
            try
            {
                // Written unconditionally, whatever the entry held before, so this key ends up the
                // same however many times Teisei runs.
                D["KKIHON_T_1_1_7"].SS = "1";             // 一人一葉フラグ

                // The pair KKIHON_T_3_1_1 and KKIHON_T_3_1_2 is spread over three targets in the
                // order first, second, first: _3_1_3 and _3_1_5 both receive _3_1_1, and _3_1_4
                // receives _3_1_2. The same first-second-first pattern appears in the first four
                // table loops below, for example KSYAIN1 C34 and C35 going into C36, C37 and C38.
                D["KKIHON_T_3_1_3"].SS = D["KKIHON_T_3_1_1"].S;
                D["KKIHON_T_3_1_4"].SS = D["KKIHON_T_3_1_2"].S;
                D["KKIHON_T_3_1_5"].SS = D["KKIHON_T_3_1_1"].S;

                // One variable is reused for each per-table loop; it is reassigned before every
                // loop, so no loop sees the table of the one before.
                DataTable dt;

                //給与所得者
                dt = D.T.Tables["KSYAIN1"];
                // Walks DataTable.Rows directly by index. Rows also holds rows in the Deleted
                // state, and reading a column of such a row throws, which would end the method
                // through the outer catch. An empty table simply skips the loop.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The cast assumes the table holds typed KSYAIN1Row rows; a row of any other
                    // class throws InvalidCastException here.
                    DB.KSYAIN1Row row = (DB.KSYAIN1Row)dt.Rows[i];
                    // BeginEdit puts the row in edit mode, so the row-level change events and
                    // constraint checks happen once at EndEdit instead of after each of the three
                    // writes.
                    row.BeginEdit();
                    row.C36 = row.C34;
                    row.C37 = row.C35;
                    // C38 receives C34 again, so after the loop C36 and C38 always hold the same
                    // value. Example: C34 = 500 and C35 = 20 give C36 = 500, C37 = 20, C38 = 500.
                    row.C38 = row.C34;
                    row.EndEdit();
                }

                //受給者
                dt = D.T.Tables["KJUKYU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KJUKYU1Row row = (DB.KJUKYU1Row)dt.Rows[i];
                    row.BeginEdit();
                    // Same first-second-first copy as KSYAIN1, here from C21 and C22 into C23, C24
                    // and C25; C23 and C25 end up equal.
                    row.C23 = row.C21;
                    row.C24 = row.C22;
                    row.C25 = row.C21;
                    row.EndEdit();
                }

                //扶養親族
                dt = D.T.Tables["KFUDOU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KFUDOU1Row row = (DB.KFUDOU1Row)dt.Rows[i];
                    row.BeginEdit();
                    // First-second-first copy from C17 and C18; C21 is a target here and is
                    // overwritten with C17, so any earlier C21 value is lost.
                    row.C19 = row.C17;
                    row.C20 = row.C18;
                    row.C21 = row.C17;
                    row.EndEdit();
                }

                //給与支払 KOBETU2
                dt = D.T.Tables["KOBETU2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU2Row row = (DB.KOBETU2Row)dt.Rows[i];
                    row.BeginEdit();
                    // Eleven blocks, one per twenty columns from C1500 to C1700, repeat the
                    // first-second-first copy. The first block differs from the rest: it reads
                    // C1502 and C1505 into C1506, C1507 and C1508, while later blocks read base+2
                    // and base+4 into base+5, base+6 and base+8. Example for base C1520: C1522
                    // goes to C1525 and C1528, and C1524 goes to C1526.
                    row.C1506 = row.C1502;
                    row.C1507 = row.C1505;
                    row.C1508 = row.C1502;
                    row.C1525 = row.C1522;
                    row.C1526 = row.C1524;
                    row.C1528 = row.C1522;
                    row.C1545 = row.C1542;
                    row.C1546 = row.C1544;
                    row.C1548 = row.C1542;
                    row.C1565 = row.C1562;
                    row.C1566 = row.C1564;
                    row.C1568 = row.C1562;
                    row.C1585 = row.C1582;
                    row.C1586 = row.C1584;
                    row.C1588 = row.C1582;
                    row.C1605 = row.C1602;
                    row.C1606 = row.C1604;
                    row.C1608 = row.C1602;
                    row.C1625 = row.C1622;
                    row.C1626 = row.C1624;
                    row.C1628 = row.C1622;
                    row.C1645 = row.C1642;
                    row.C1646 = row.C1644;
                    row.C1648 = row.C1642;
                    row.C1665 = row.C1662;
                    row.C1666 = row.C1664;
                    row.C1668 = row.C1662;
                    row.C1685 = row.C1682;
                    row.C1686 = row.C1684;
                    row.C1688 = row.C1682;
                    row.C1705 = row.C1702;
                    row.C1706 = row.C1704;
                    row.C1708 = row.C1702;
                    // A twelfth block outside the twenty-column rhythm: C1916 goes to both C1917
                    // and C1918, and C1921 goes to C1922. The assignments are listed out of target
                    // order, which does not matter because no target is read again in this loop.
                    row.C1917 = row.C1916;
                    row.C1922 = row.C1921;
                    row.C1918 = row.C1916;
                    row.EndEdit();
                }

                // Select with an empty filter returns every current row, sorted by the second
                // argument; unlike the Rows loops above, rows in the Deleted state are left out.
                // KSYAIN1 is sorted by C1 while the KOBETU tables are sorted by VIEWIDX, and the
                // loop below pairs element i of every array, so these orders must line up person
                // by person.
                DataRow[] rowsKMEISAI = D.T.Tables["KSYAIN1"].Select("", "C1");         // 給与支払者
                DataRow[] rowsKOBETU1 = D.T.Tables["KOBETU1"].Select("", "VIEWIDX");    // 給与支払
                DataRow[] rowsKOBETU2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");    // 給与支払
                DataRow[] rowsKOBETU5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");    // 計算書に摘要
                DataRow[] rowsKOBETU6 = D.T.Tables["KOBETU6"].Select("", "VIEWIDX");    // 給与支払
                DataRow[] rowsKOBETU7 = D.T.Tables["KOBETU7"].Select("", "VIEWIDX");    // 給与支払
                DataRow[] rowsKOBETU8 = D.T.Tables["KOBETU8"].Select("", "VIEWIDX");    // 給与支払

                // The row count comes from KOBETU7 alone. Each other array must have at least as
                // many elements, or indexing throws IndexOutOfRangeException; surplus rows in the
                // other tables are left untouched. Example: three KOBETU7 rows and two KOBETU5
                // rows update pairs 0 and 1 and then throw at i = 2.
                for (int i = 0; i < rowsKOBETU7.Length; i++)
                {
                    // Every array element is cast to its typed row class; the positional pairing
                    // means these seven rows are treated as belonging to the same record.
                    DB.KSYAIN1Row rowKMEISAI = (DB.KSYAIN1Row)rowsKMEISAI[i];
                    DB.KOBETU1Row rowKOBETU1 = (DB.KOBETU1Row)rowsKOBETU1[i];
                    DB.KOBETU2Row rowKOBETU2 = (DB.KOBETU2Row)rowsKOBETU2[i];
                    DB.KOBETU5Row rowKOBETU5 = (DB.KOBETU5Row)rowsKOBETU5[i];
                    DB.KOBETU6Row rowKOBETU6 = (DB.KOBETU6Row)rowsKOBETU6[i];
                    DB.KOBETU7Row rowKOBETU7 = (DB.KOBETU7Row)rowsKOBETU7[i];
                    DB.KOBETU8Row rowKOBETU8 = (DB.KOBETU8Row)rowsKOBETU8[i];

                    // Only KOBETU7 and KOBETU6 are written in this loop, so only they are put in
                    // edit mode; the KSYAIN1, KOBETU1, KOBETU2, KOBETU5 and KOBETU8 rows are only
                    // read.
                    rowKOBETU7.BeginEdit();
                    rowKOBETU6.BeginEdit();

                    // C1051 and C1052 of the KOBETU6 row are reset to 0 before the copying starts.
                    // Neither column is read later in this loop, so their earlier values are not
                    // carried into KOBETU7.
                    rowKOBETU6.C1051 = 0;        // 初期値→非課税対象額

                    rowKOBETU6.C1052 = 0;        // 初期値→国外勤務割増

                    // Every A_ column touched in this loop is set to the constant 1 rather than
                    // copied from a source row.
                    rowKOBETU7.A_C1200 = 1;
                    // Most of the following lines copy KOBETU6 into KOBETU7. In this first stretch
                    // the target column number is the source plus 140 (C1063 into C1203), but the
                    // offset shifts later (C1113 into C1252, C1336 into C1495), so each line has
                    // to be read on its own. No KOBETU7 column is read back in this loop, so the
                    // order of these assignments does not affect the result.
                    rowKOBETU7.C1203 = rowKOBETU6.C1063;
                    rowKOBETU7.C1204 = rowKOBETU6.C1064;
                    rowKOBETU7.C1205 = rowKOBETU6.C1065;
                    rowKOBETU7.C1206 = rowKOBETU6.C1066;
                    rowKOBETU7.C1207 = rowKOBETU6.C1067;
                    rowKOBETU7.C1208 = rowKOBETU6.C1068;
                    rowKOBETU7.C1209 = rowKOBETU6.C1069;
                    rowKOBETU7.C1210 = rowKOBETU6.C1070;
                    rowKOBETU7.C1211 = rowKOBETU6.C1071;
                    rowKOBETU7.C1213 = rowKOBETU6.C1073;
                    rowKOBETU7.C1215 = rowKOBETU6.C1075;
                    rowKOBETU7.C1216 = rowKOBETU6.C1076;
                    // These KOBETU7 columns take strings while their KOBETU6 sources do not, so
                    // each source value is converted with ToString before it is stored; C1224 to
                    // C1226 below are handled the same way.
                    rowKOBETU7.C1217 = rowKOBETU6.C1077.ToString();
                    rowKOBETU7.C1218 = rowKOBETU6.C1078.ToString();
                    rowKOBETU7.C1219 = rowKOBETU6.C1079.ToString();
                    rowKOBETU7.C1220 = rowKOBETU6.C1080.ToString();
                    rowKOBETU7.C1221 = rowKOBETU6.C1081.ToString();
                    rowKOBETU7.C1222 = rowKOBETU6.C1082.ToString();
                    rowKOBETU7.C1223 = rowKOBETU6.C1083.ToString();
                    // C1495 and C1496 sit between the string conversions in the listing but are
                    // plain copies from C1336 and C1337; C1497 below does the same with C1338.
                    rowKOBETU7.C1495 = rowKOBETU6.C1336;
                    rowKOBETU7.C1496 = rowKOBETU6.C1337;
                    rowKOBETU7.C1224 = rowKOBETU6.C1084.ToString();
                    rowKOBETU7.C1225 = rowKOBETU6.C1085.ToString();
                    rowKOBETU7.C1226 = rowKOBETU6.C1086.ToString();
                    rowKOBETU7.C1497 = rowKOBETU6.C1338;
                    rowKOBETU7.C1227 = rowKOBETU6.C1087;
                    rowKOBETU7.C1228 = rowKOBETU6.C1088;
                    rowKOBETU7.C1229 = rowKOBETU6.C1089;
                    rowKOBETU7.C1230 = rowKOBETU6.C1090;
                    rowKOBETU7.C1231 = rowKOBETU6.C1091;
                    rowKOBETU7.C1232 = rowKOBETU6.C1092;
                    rowKOBETU7.C1233 = rowKOBETU6.C1093;
                    rowKOBETU7.C1234 = rowKOBETU6.C1094;
                    rowKOBETU7.C1235 = rowKOBETU6.C1095;
                    rowKOBETU7.C1236 = rowKOBETU6.C1096;
                    rowKOBETU7.C1237 = rowKOBETU6.C1097;
                    rowKOBETU7.C1238 = rowKOBETU6.C1098;
                    rowKOBETU7.C1239 = rowKOBETU6.C1099;
                    rowKOBETU7.C1459 = rowKOBETU6.C1312;
                    rowKOBETU7.C1242 = rowKOBETU6.C1102;
                    rowKOBETU7.C1243 = rowKOBETU6.C1103;
                    rowKOBETU7.C1244 = rowKOBETU6.C1104;
                    rowKOBETU7.C1245 = rowKOBETU6.C1105;
                    rowKOBETU7.C1246 = rowKOBETU6.C1106;
                    rowKOBETU7.C1247 = rowKOBETU6.C1107;
                    rowKOBETU7.A_C1248 = 1;
                    rowKOBETU7.C1456 = rowKOBETU6.C1307;
                    rowKOBETU7.C1249 = rowKOBETU6.C1109;
                    rowKOBETU7.C1250 = rowKOBETU6.C1110;
                    rowKOBETU7.C1251 = rowKOBETU6.C1111;
                    rowKOBETU7.C1252 = rowKOBETU6.C1113;
                    rowKOBETU7.C1253 = rowKOBETU6.C1114;
                    rowKOBETU7.C1254 = rowKOBETU6.C1115;
                    rowKOBETU7.C1255 = rowKOBETU6.C1116;
                    rowKOBETU7.C1257 = rowKOBETU6.C1118;
                    rowKOBETU7.C1258 = rowKOBETU6.C1119;
                    rowKOBETU7.C1259 = rowKOBETU6.C1120;
                    rowKOBETU7.C1260 = rowKOBETU6.C1121;
                    rowKOBETU7.C1261 = rowKOBETU6.C1122;
                    rowKOBETU7.C1264 = rowKOBETU6.C1125;
                    rowKOBETU7.C1493 = rowKOBETU6.C1334;
                    rowKOBETU7.C1268 = rowKOBETU6.C1129;
                    rowKOBETU7.C1269 = rowKOBETU6.C1130;
                    rowKOBETU7.A_C1457 = 1;
                    rowKOBETU7.C1270 = rowKOBETU6.C1131;
                    rowKOBETU7.C1271 = rowKOBETU6.C1132;
                    rowKOBETU7.C1272 = rowKOBETU6.C1133;
                    rowKOBETU7.C1273 = rowKOBETU6.C1134;
                    rowKOBETU7.C1274 = rowKOBETU6.C1135;
                    rowKOBETU7.C1275 = rowKOBETU6.C1136;
                    rowKOBETU7.C1276 = rowKOBETU6.C1137;
                    rowKOBETU7.C1277 = rowKOBETU6.C1138;
                    // The pairing crosses here: C1279 takes C1139 and C1278 takes C1140, the
                    // reverse of the ascending pairing used by the lines around it.
                    rowKOBETU7.C1279 = rowKOBETU6.C1139;
                    rowKOBETU7.C1278 = rowKOBETU6.C1140;
                    // From here the loop also reads the paired KSYAIN1 row, sorted by C1, so this
                    // value comes from whichever person sits at the same position as the KOBETU7
                    // row. C19 is converted to a string for the target column.
                    rowKOBETU7.C1280 = rowKMEISAI.C19.ToString();
                    rowKOBETU7.C1282 = rowKOBETU6.C1141;
                    rowKOBETU7.A_C1281 = 1;
                    rowKOBETU7.C1294 = rowKMEISAI.C18;      // 支払者人格
                    rowKOBETU7.C1295 = rowKMEISAI.C15;      // 支払者郵便番号
                    rowKOBETU7.C1296 = rowKMEISAI.C13;      // 支払者住所①
                    rowKOBETU7.C1297 = rowKMEISAI.C14;      // 支払者住所②
                    rowKOBETU7.C1298 = rowKOBETU6.C1153;

                    // Chooses the source for C1299, C1300 and C1301. When C1061 of KOBETU6 is 0
                    // and C1051 of KOBETU5 is not 1, all three are set to 0. In every other case
                    // they come from KOBETU1, with a crossed order: C1300 takes C328 and C1301
                    // takes C327. Example: C1061 = 0 and C1051 = 0 give three zeros; C1061 = 1
                    // copies from KOBETU1 no matter what C1051 holds.
                    if (rowKOBETU6.C1061 == 0)          // 計算区分　0:計算あり　1:計算なし
                    {
                        // 給与総額
                        if (rowKOBETU5.C1051 == 1)      // KOBETU5-01 : 資料出力するときは必須とする(１：必須入力)
                        {
                            rowKOBETU7.C1299 = rowKOBETU1.C326;     // 支給区分 4.手当
                            rowKOBETU7.C1300 = rowKOBETU1.C328;     // 支給区分 6.現物
                            rowKOBETU7.C1301 = rowKOBETU1.C327;     // 支給区分 5.賃金
                        }
                        else
                        {
                            // Zero branch: the KOBETU1 amounts are ignored entirely, whatever they
                            // hold.
                            rowKOBETU7.C1299 = 0;
                            rowKOBETU7.C1300 = 0;
                            rowKOBETU7.C1301 = 0;
                        }
                    }
                    else
                    {
                        // Copy branch used whenever C1061 is not 0, including values other than 1.
                        rowKOBETU7.C1299 = rowKOBETU1.C326;     // 支給区分 4.手当
                        rowKOBETU7.C1300 = rowKOBETU1.C328;     // 支給区分 6.現物
                        rowKOBETU7.C1301 = rowKOBETU1.C327;     // 支給区分 5.賃金
                    }

                    // Chooses the label in C1302. Only when C1061 is 0 and C401 of the paired
                    // KOBETU2 row is 0 does KOBETU5.C1051 decide between the two literals: 1 gives
                    // "甲欄", anything else gives "甲欄（年調なし）". Every other combination asks
                    // NentyokubunName.
                    if (rowKOBETU6.C1061 == 0)          // 計算区分　0:計算あり　1:計算なし
                    {
                        // C401 of the KOBETU2 row paired by position; the helper further down
                        // reads C401 again through a VIEWIDX lookup instead.
                        if (rowKOBETU2.C401 == 0)       // 甲乙丙
                        {
                            // 給与総額
                            if (rowKOBETU5.C1051 == 1)      // KOBETU5-01 : 資料出力するときは必須とする(１：必須入力)
                                rowKOBETU7.C1302 = "甲欄";
                            else
                                rowKOBETU7.C1302 = "甲欄（年調なし）";
                        }
                        else
                        {
                            // The helper re-queries KOBETU2 by the VIEWIDX of this KOBETU7 row
                            // rather than using rowKOBETU2. The label matches rowKOBETU2's C401
                            // only when both tables hold the same VIEWIDX at position i; if no
                            // KOBETU2 row has that VIEWIDX, C1302 becomes an empty string.
                            rowKOBETU7.C1302 = NentyokubunName(rowKOBETU7.VIEWIDX, D);
                        }
                    }
                    else
                    {
                        // With C1061 not 0, KOBETU5.C1051 plays no part: a C401 of 0 still becomes
                        // "甲欄" through the helper, and C401 = 1 gives "甲欄（年調なし）".
                        rowKOBETU7.C1302 = NentyokubunName(rowKOBETU7.VIEWIDX, D);
                    }

                    // Two more values taken from the positionally paired KSYAIN1 row, C24 and C22,
                    // in reversed column order.
                    rowKOBETU7.C1303 = rowKMEISAI.C24;
                    rowKOBETU7.C1304 = rowKMEISAI.C22;
                    rowKOBETU7.C1305 = rowKOBETU6.C1154;
                    rowKOBETU7.C1306 = rowKOBETU6.C1155;
                    rowKOBETU7.C1307 = rowKOBETU6.C1156;
                    rowKOBETU7.C1308 = rowKOBETU6.C1157;
                    rowKOBETU7.A_C1311 = 1;
                    rowKOBETU7.A_C1312 = 1;
                    rowKOBETU7.C1325 = rowKOBETU6.C1175;
                    rowKOBETU7.C1326 = rowKOBETU6.C1176;
                    rowKOBETU7.C1464 = rowKOBETU6.C1317;
                    rowKOBETU7.C1465 = rowKOBETU6.C1318;
                    rowKOBETU7.C1466 = rowKOBETU6.C1319;
                    rowKOBETU7.C1327 = rowKOBETU6.C1177;
                    rowKOBETU7.C1328 = rowKOBETU6.C1178;
                    rowKOBETU7.A_C1329 = 1;
                    rowKOBETU7.C1454 = rowKOBETU6.C1305;
                    rowKOBETU7.C1330 = rowKOBETU6.C1180;
                    rowKOBETU7.C1331 = rowKOBETU6.C1181;
                    rowKOBETU7.C1332 = rowKOBETU6.C1182;
                    rowKOBETU7.C1333 = rowKOBETU6.C1183;
                    rowKOBETU7.A_C1334 = 1;
                    rowKOBETU7.C1335 = rowKOBETU6.C1185;
                    rowKOBETU7.A_C1336 = 1;
                    rowKOBETU7.C1455 = rowKOBETU6.C1306;
                    rowKOBETU7.C1337 = rowKOBETU6.C1187;
                    rowKOBETU7.C1338 = rowKOBETU6.C1188;
                    rowKOBETU7.C1339 = rowKOBETU6.C1189;
                    rowKOBETU7.C1340 = rowKOBETU6.C1190;
                    rowKOBETU7.A_C1341 = 1;
                    rowKOBETU7.C1342 = rowKOBETU6.C1192;
                    rowKOBETU7.C1343 = rowKOBETU6.C1193;
                    rowKOBETU7.C1344 = rowKOBETU6.C1194;
                    rowKOBETU7.C1345 = rowKOBETU6.C1195;
                    rowKOBETU7.C1346 = rowKOBETU6.C1196;
                    // From here the copies interleave two runs of KOBETU6 columns: a run from
                    // C1197 upward feeding C1347 upward, and a run from C1269 upward feeding C1419
                    // upward, roughly one from the second run after every few from the first.
                    // Example: C1346 takes C1196, then C1419 takes C1269, then C1347 takes C1197.
                    rowKOBETU7.C1419 = rowKOBETU6.C1269;
                    rowKOBETU7.C1347 = rowKOBETU6.C1197;
                    rowKOBETU7.C1348 = rowKOBETU6.C1198;
                    // C1481 to C1484 break the C1350 rhythm: C1481 takes C1199, C1482 takes C1203,
                    // C1483 takes C1207 and C1484 takes C1211, each every fourth source column.
                    rowKOBETU7.C1481 = rowKOBETU6.C1199;
                    rowKOBETU7.C1350 = rowKOBETU6.C1200;
                    rowKOBETU7.C1420 = rowKOBETU6.C1270;
                    rowKOBETU7.C1351 = rowKOBETU6.C1201;
                    rowKOBETU7.C1352 = rowKOBETU6.C1202;
                    rowKOBETU7.C1482 = rowKOBETU6.C1203;
                    rowKOBETU7.C1354 = rowKOBETU6.C1204;
                    rowKOBETU7.C1421 = rowKOBETU6.C1271;
                    rowKOBETU7.C1355 = rowKOBETU6.C1205;
                    rowKOBETU7.C1356 = rowKOBETU6.C1206;
                    rowKOBETU7.C1483 = rowKOBETU6.C1207;
                    rowKOBETU7.C1358 = rowKOBETU6.C1208;
                    rowKOBETU7.C1422 = rowKOBETU6.C1272;
                    rowKOBETU7.C1359 = rowKOBETU6.C1209;
                    rowKOBETU7.C1360 = rowKOBETU6.C1210;
                    rowKOBETU7.C1484 = rowKOBETU6.C1211;
                    rowKOBETU7.C1362 = rowKOBETU6.C1212;
                    rowKOBETU7.C1423 = rowKOBETU6.C1273;
                    rowKOBETU7.C1363 = rowKOBETU6.C1213;
                    rowKOBETU7.C1364 = rowKOBETU6.C1214;
                    rowKOBETU7.C1365 = rowKOBETU6.C1215;
                    rowKOBETU7.C1366 = rowKOBETU6.C1216;
                    rowKOBETU7.C1424 = rowKOBETU6.C1274;
                    rowKOBETU7.C1367 = rowKOBETU6.C1217;
                    rowKOBETU7.C1368 = rowKOBETU6.C1218;
                    rowKOBETU7.C1369 = rowKOBETU6.C1219;
                    rowKOBETU7.C1370 = rowKOBETU6.C1220;
                    rowKOBETU7.C1425 = rowKOBETU6.C1275;
                    rowKOBETU7.C1371 = rowKOBETU6.C1221;
                    rowKOBETU7.C1372 = rowKOBETU6.C1222;
                    rowKOBETU7.C1373 = rowKOBETU6.C1223;
                    rowKOBETU7.C1374 = rowKOBETU6.C1224;
                    rowKOBETU7.C1426 = rowKOBETU6.C1276;
                    rowKOBETU7.C1375 = rowKOBETU6.C1225;
                    rowKOBETU7.C1376 = rowKOBETU6.C1226;
                    rowKOBETU7.C1377 = rowKOBETU6.C1227;
                    rowKOBETU7.C1378 = rowKOBETU6.C1228;
                    rowKOBETU7.C1427 = rowKOBETU6.C1277;
                    rowKOBETU7.C1379 = rowKOBETU6.C1229;
                    // A third run joins the interleave: C1442 to C1453 take C1291 to C1302, one
                    // between each pair of the C1379 and C1428 series.
                    rowKOBETU7.C1442 = rowKOBETU6.C1291;
                    rowKOBETU7.C1380 = rowKOBETU6.C1230;
                    rowKOBETU7.C1428 = rowKOBETU6.C1278;
                    rowKOBETU7.C1381 = rowKOBETU6.C1231;
                    rowKOBETU7.C1443 = rowKOBETU6.C1292;
                    rowKOBETU7.C1382 = rowKOBETU6.C1232;
                    rowKOBETU7.C1429 = rowKOBETU6.C1279;
                    rowKOBETU7.C1383 = rowKOBETU6.C1233;
                    rowKOBETU7.C1444 = rowKOBETU6.C1293;
                    rowKOBETU7.C1384 = rowKOBETU6.C1234;
                    rowKOBETU7.C1430 = rowKOBETU6.C1280;
                    rowKOBETU7.C1385 = rowKOBETU6.C1235;
                    rowKOBETU7.C1445 = rowKOBETU6.C1294;
                    rowKOBETU7.C1386 = rowKOBETU6.C1236;
                    rowKOBETU7.C1431 = rowKOBETU6.C1281;
                    rowKOBETU7.C1387 = rowKOBETU6.C1237;
                    rowKOBETU7.C1446 = rowKOBETU6.C1295;
                    rowKOBETU7.C1388 = rowKOBETU6.C1238;
                    rowKOBETU7.C1432 = rowKOBETU6.C1282;
                    rowKOBETU7.C1389 = rowKOBETU6.C1239;
                    rowKOBETU7.C1447 = rowKOBETU6.C1296;
                    rowKOBETU7.C1390 = rowKOBETU6.C1240;
                    rowKOBETU7.C1433 = rowKOBETU6.C1283;
                    rowKOBETU7.C1391 = rowKOBETU6.C1241;
                    rowKOBETU7.C1448 = rowKOBETU6.C1297;
                    rowKOBETU7.C1392 = rowKOBETU6.C1242;
                    rowKOBETU7.C1434 = rowKOBETU6.C1284;
                    rowKOBETU7.C1393 = rowKOBETU6.C1243;
                    rowKOBETU7.C1449 = rowKOBETU6.C1298;
                    rowKOBETU7.C1394 = rowKOBETU6.C1244;
                    rowKOBETU7.C1435 = rowKOBETU6.C1285;
                    rowKOBETU7.C1395 = rowKOBETU6.C1245;
                    rowKOBETU7.C1450 = rowKOBETU6.C1299;
                    rowKOBETU7.C1396 = rowKOBETU6.C1246;
                    rowKOBETU7.C1436 = rowKOBETU6.C1286;
                    rowKOBETU7.C1397 = rowKOBETU6.C1247;
                    rowKOBETU7.C1451 = rowKOBETU6.C1300;
                    rowKOBETU7.C1398 = rowKOBETU6.C1248;
                    rowKOBETU7.C1437 = rowKOBETU6.C1287;
                    rowKOBETU7.C1399 = rowKOBETU6.C1249;
                    rowKOBETU7.C1452 = rowKOBETU6.C1301;
                    rowKOBETU7.C1400 = rowKOBETU6.C1250;
                    rowKOBETU7.C1438 = rowKOBETU6.C1288;
                    rowKOBETU7.C1401 = rowKOBETU6.C1251;
                    rowKOBETU7.C1453 = rowKOBETU6.C1302;
                    rowKOBETU7.C1402 = rowKOBETU6.C1252;
                    rowKOBETU7.C1439 = rowKOBETU6.C1289;
                    // The last four copies are crossed: C1473 takes C1326 while C1471 and C1472
                    // take C1324 and C1325.
                    rowKOBETU7.C1470 = rowKOBETU6.C1323;
                    rowKOBETU7.C1473 = rowKOBETU6.C1326;
                    rowKOBETU7.C1471 = rowKOBETU6.C1324;
                    rowKOBETU7.C1472 = rowKOBETU6.C1325;
                    // Reads C34 and C35 of KSYAIN1. The first loop of this method only wrote C36
                    // to C38, so these sources still hold their original values.
                    rowKOBETU7.C1417 = rowKMEISAI.C34;
                    rowKOBETU7.C1418 = rowKMEISAI.C35;
                    // Nine consecutive A_ columns, C1405 to C1413, all set to 1 rather than
                    // copied.
                    rowKOBETU7.A_C1405 = 1;
                    rowKOBETU7.A_C1406 = 1;
                    rowKOBETU7.A_C1407 = 1;
                    rowKOBETU7.A_C1408 = 1;
                    rowKOBETU7.A_C1409 = 1;
                    rowKOBETU7.A_C1410 = 1;
                    rowKOBETU7.A_C1411 = 1;
                    rowKOBETU7.A_C1412 = 1;
                    rowKOBETU7.A_C1413 = 1;
                    rowKOBETU7.C1414 = rowKOBETU6.C1264;
                    rowKOBETU7.C1415 = rowKOBETU6.C1265;
                    rowKOBETU7.C1416 = rowKOBETU6.C1266;
                    rowKOBETU7.C1467 = rowKOBETU6.C1320;
                    rowKOBETU7.C1468 = rowKOBETU6.C1321;
                    rowKOBETU7.C1469 = rowKOBETU6.C1322;
                    rowKOBETU7.C1460 = rowKOBETU6.C1314;
                    rowKOBETU7.C1461 = rowKOBETU6.C1315;
                    // Chooses C1463. When C1061 is 0, the keyed entry KKIHON_T_1_1_19 decides
                    // which row is checked: with 0, KOBETU8.C1952 == 1 gives "○"; with 1,
                    // KOBETU2.C731 == 1 gives "○"; every other outcome gives an empty string. When
                    // C1061 is not 0, the KOBETU6 value is copied as is.
                    if (rowKOBETU6.C1061 == 0)          // 計算区分　0:計算あり　1:計算なし
                    {
                        // The keyed entry is read again on every row but does not change during
                        // the loop. A value other than 0 or 1, such as 2, skips both tests and
                        // leaves C1463 empty. Example: entry 1 with C731 = 0 also gives an empty
                        // string, even if KOBETU8.C1952 is 1.
                        if (D["KKIHON_T_1_1_19"].I == 0 && rowKOBETU8.C1952 == 1)
                            rowKOBETU7.C1463 = "○";
                        else if (D["KKIHON_T_1_1_19"].I == 1 && rowKOBETU2.C731 == 1)
                            rowKOBETU7.C1463 = "○";
                        else
                            rowKOBETU7.C1463 = string.Empty;
                    }
                    else
                    {
                        // Copy branch: C1316 of KOBETU6 is taken unchanged, whatever string it
                        // holds.
                        rowKOBETU7.C1463 = rowKOBETU6.C1316;
                    }
                    // Same C1061 switch as above in one line: 0 takes C724 from the paired KOBETU2
                    // row, any other value takes C1310 from KOBETU6.
                    rowKOBETU7.C1462 = (rowKOBETU6.C1061 == 0) ? rowKOBETU2.C724 : rowKOBETU6.C1310;
                    rowKOBETU7.A_C1494 = 1;

                    // Both edits end here, KOBETU6 before KOBETU7; each row's constraint checks
                    // and row-level events run at its EndEdit.
                    rowKOBETU6.EndEdit();
                    rowKOBETU7.EndEdit();
                }

                //対象年度 TAISYK1
                dt = D.T.Tables["TAISYK1"];
                // Every TAISYK1 row, including any in the Deleted state, which would throw when
                // its columns are read.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.TAISYK1Row row = (DB.TAISYK1Row)dt.Rows[i];
                    row.BeginEdit();
                    // C21 is reset to 0 on every row; the source value it held is not copied
                    // anywhere first.
                    row.C21 = 0;            // 汎用データ入力_資料・税額等_庶務_総括表作成リスト_年調が必要ですか　未チェック
                    // Most of the following copies move a column up by 100 (C14 into C114, C35
                    // into C135); C120, C121 and C125 are not written, and C122, C123, C162 and
                    // C167 are set to the constant 1 through their A_ columns.
                    row.C114 = row.C14;
                    row.C115 = row.C15;
                    row.C116 = row.C16;
                    row.C117 = row.C17;
                    row.C118 = row.C18;
                    row.C119 = row.C19;
                    row.C126 = row.C26;
                    row.A_C122 = 1;
                    row.A_C123 = 1;
                    row.C135 = row.C35;
                    row.C130 = row.C30;
                    row.C131 = row.C31;
                    row.C132 = row.C32;
                    row.C133 = row.C33;
                    row.C134 = row.C34;
                    row.C145 = row.C45;
                    row.C140 = row.C40;
                    row.C141 = row.C41;
                    row.C142 = row.C42;
                    row.C143 = row.C43;
                    row.C144 = row.C44;
                    row.C155 = row.C55;
                    row.C150 = row.C50;
                    row.C151 = row.C51;
                    row.C152 = row.C52;
                    row.C153 = row.C53;
                    row.C154 = row.C54;
                    row.C160 = row.C60;
                    row.C161 = row.C61;
                    row.A_C162 = 1;
                    row.C163 = row.C63;
                    row.C164 = row.C64;
                    row.C165 = row.C65;
                    row.C166 = row.C66;
                    row.A_C167 = 1;
                    row.C168 = row.C68;
                    row.C169 = row.C69;
                    row.C170 = row.C70;
                    row.C171 = row.C71;
                    // The end of the list leaves the plus-100 rule: C181 and C185 both take C102,
                    // C182 takes C103, and C186 takes C311.
                    row.C180 = row.C80;
                    row.C181 = row.C102;
                    row.C182 = row.C103;
                    row.C185 = row.C102;
                    row.C186 = row.C311;
                    row.EndEdit();
                }

                //報酬料金等 HOUSYU1
                dt = D.T.Tables["HOUSYU1"];
                // Every HOUSYU1 row is rewritten; the table may be empty, in which case nothing
                // happens.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HOUSYU1Row row = (DB.HOUSYU1Row)dt.Rows[i];
                    row.BeginEdit();
                    // C101 is reset to 0 before the copies, and no later line reads it, so its old
                    // value is lost.
                    row.C101 = 0;       // 共通
                    row.A_C201 = 1;     // 共通
                    row.C202 = row.C12;     // 共通
                    row.C203 = row.C13;     // 共通
                    row.C204 = row.C14;     // 共通
                    row.C205 = row.C15;     // 共通
                    // Six blocks of seven columns, targets C210 to C216, C220 to C226 and so on up
                    // to C260 to C266, each taking the source 99 above the previous hundred.
                    // Example: C210 takes C111 and C266 takes C167.
                    row.C210 = row.C111;     // 区分1
                    row.C211 = row.C112;     // 区分1
                    row.C212 = row.C113;     // 区分1
                    row.C213 = row.C114;     // 区分1
                    row.C214 = row.C115;     // 区分1
                    row.C215 = row.C116;     // 区分1
                    row.C216 = row.C117;     // 区分1
                    row.C220 = row.C121;     // 区分
                    row.C221 = row.C122;     // 区分
                    row.C222 = row.C123;     // 区分
                    row.C223 = row.C124;     // 区分
                    row.C224 = row.C125;     // 区分
                    row.C225 = row.C126;     // 区分
                    row.C226 = row.C127;     // 区分
                    row.C230 = row.C131;     // 区分
                    row.C231 = row.C132;     // 区分
                    row.C232 = row.C133;     // 区分
                    row.C233 = row.C134;     // 区分
                    row.C234 = row.C135;     // 区分
                    row.C235 = row.C136;     // 区分
                    row.C236 = row.C137;     // 区分
                    row.C240 = row.C141;     // 区分
                    row.C241 = row.C142;     // 区分
                    row.C242 = row.C143;     // 区分
                    row.C243 = row.C144;     // 区分
                    row.C244 = row.C145;     // 区分
                    row.C245 = row.C146;     // 区分
                    row.C246 = row.C147;     // 区分
                    row.C250 = row.C151;     // 区分
                    row.C251 = row.C152;     // 区分
                    row.C252 = row.C153;     // 区分
                    row.C253 = row.C154;     // 区分
                    row.C254 = row.C155;     // 区分
                    row.C255 = row.C156;     // 区分
                    row.C256 = row.C157;     // 区分
                    row.C260 = row.C161;     // 区分
                    row.C261 = row.C162;     // 区分
                    row.C262 = row.C163;     // 区分
                    row.C263 = row.C164;     // 区分
                    row.C264 = row.C165;     // 区分
                    row.C265 = row.C166;     // 区分
                    row.C266 = row.C167;     // 区分
                    // This one uses an offset of exactly 100, unlike the blocks above.
                    row.C271 = row.C171;     // 区分2
                    // Only 0 gives "個人"; any other value, for example 2, gives "法人".
                    row.C272 = row.C104 == 0 ? "個人" : "法人";
                    row.EndEdit();
                }


                //支払調書 SIYORY1
                dt = D.T.Tables["SIYORY1"];
                // SIYORY1, YZRIUK1 and ASSENN1 below share one shape: the first key columns are
                // copied downward, a card flag column is zeroed, and the rest move up by 100.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.SIYORY1Row row = (DB.SIYORY1Row)dt.Rows[i];
                    row.BeginEdit();

                    // C3 and C4 receive C1 and C2 before anything else; no other line in this loop
                    // reads C3 or C4.
                    row.C3 = row.C1;
                    row.C4 = row.C2;
                    row.C17 = 0;  // カードフラグ
                    // Plus-100 copies in blocks of five (C121 to C125, C131 to C135 and so on),
                    // with C118, C119 and C183 set to 1 through their A_ columns instead.
                    row.C112 = row.C12;
                    row.C113 = row.C13;
                    row.C114 = row.C14;
                    row.C115 = row.C15;
                    row.A_C118 = 1;
                    row.A_C119 = 1;
                    row.C121 = row.C21;
                    row.C122 = row.C22;
                    row.C123 = row.C23;
                    row.C124 = row.C24;
                    row.C125 = row.C25;
                    row.C131 = row.C31;
                    row.C132 = row.C32;
                    row.C133 = row.C33;
                    row.C134 = row.C34;
                    row.C135 = row.C35;
                    row.C141 = row.C41;
                    row.C142 = row.C42;
                    row.C143 = row.C43;
                    row.C144 = row.C44;
                    row.C145 = row.C45;
                    row.C151 = row.C51;
                    row.C152 = row.C52;
                    row.C153 = row.C53;
                    row.C154 = row.C54;
                    row.C155 = row.C55;
                    row.C161 = row.C61;
                    row.C162 = row.C62;
                    row.C163 = row.C63;
                    row.C164 = row.C64;
                    row.C165 = row.C65;
                    row.C170 = row.C70;
                    row.C181 = row.C81;
                    row.C182 = row.C82;
                    row.A_C183 = 1;
                    row.C184 = row.C84;
                    row.C185 = row.C85;
                    row.C186 = row.C86;
                    row.C187 = row.C87;
                    row.EndEdit();
                }

                // 利子収入 YZRIUK1
                dt = D.T.Tables["YZRIUK1"];
                // Same shape as SIYORY1, but each five-column block is followed by an A_ column
                // set to 1 and four more plus-100 copies (C127 to C130, C147 to C150, C167 to
                // C170).
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.YZRIUK1Row row = (DB.YZRIUK1Row)dt.Rows[i];
                    row.BeginEdit();
                    row.C3 = row.C1;
                    row.C4 = row.C2;
                    row.C17 = 0;        // カードフラグ
                    row.C112 = row.C12;
                    row.C113 = row.C13;
                    row.C114 = row.C14;
                    row.C115 = row.C15;
                    row.A_C118 = 1;
                    row.A_C119 = 1;
                    row.C121 = row.C21;
                    row.C122 = row.C22;
                    row.C123 = row.C23;
                    row.C124 = row.C24;
                    row.C125 = row.C25;
                    row.A_C126 = 1;
                    row.C127 = row.C27;
                    row.C128 = row.C28;
                    row.C129 = row.C29;
                    row.C130 = row.C30;
                    row.C141 = row.C41;
                    row.C142 = row.C42;
                    row.C143 = row.C43;
                    row.C144 = row.C44;
                    row.C145 = row.C45;
                    row.A_C146 = 1;
                    row.C147 = row.C47;
                    row.C148 = row.C48;
                    row.C149 = row.C49;
                    row.C150 = row.C50;
                    row.C161 = row.C61;
                    row.C162 = row.C62;
                    row.C163 = row.C63;
                    row.C164 = row.C64;
                    row.C165 = row.C65;
                    row.A_C166 = 1;
                    row.C167 = row.C67;
                    row.C168 = row.C68;
                    row.C169 = row.C69;
                    row.C170 = row.C70;
                    row.C180 = row.C80;
                    row.C191 = row.C91;
                    row.C192 = row.C92;
                    row.A_C193 = 1;
                    row.C194 = row.C94;
                    row.C195 = row.C95;
                    row.C196 = row.C96;
                    row.C197 = row.C97;
                    row.EndEdit();
                }

                // 認可認定等 ASSENN1
                dt = D.T.Tables["ASSENN1"];
                // Differs from SIYORY1 and YZRIUK1 in copying only C1 into C2 at the start.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.ASSENN1Row row = (DB.ASSENN1Row)dt.Rows[i];
                    row.BeginEdit();
                    row.C2 = row.C1;
                    row.C17 = 0;  // カードフラグ
                    row.C112 = row.C12;
                    row.C113 = row.C13;
                    row.C114 = row.C14;
                    row.C115 = row.C15;
                    row.A_C118 = 1;
                    row.A_C119 = 1;
                    row.C121 = row.C21;
                    row.A_C122 = 1;
                    row.C123 = row.C23;
                    row.C124 = row.C24;
                    row.C125 = row.C25;
                    row.C126 = row.C26;
                    row.C131 = row.C31;
                    row.A_C132 = 1;
                    row.C133 = row.C33;
                    row.C134 = row.C34;
                    row.C135 = row.C35;
                    row.C136 = row.C36;
                    row.C141 = row.C41;
                    row.C142 = row.C42;
                    row.C143 = row.C43;
                    row.C144 = row.C44;
                    row.C145 = row.C45;
                    row.C151 = row.C51;
                    row.C152 = row.C52;
                    row.C153 = row.C53;
                    row.C154 = row.C54;
                    row.C155 = row.C55;
                    row.C160 = row.C60;
                    row.EndEdit();
                }

                //退職給与 HIKYJU1
                dt = D.T.Tables["HIKYJU1"];
                // HIKYJU1 and HIFUDO1 zero C18 and derive one label column from C17 in addition to
                // the plus-100 copies.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HIKYJU1Row row = (DB.HIKYJU1Row)dt.Rows[i];
                    row.BeginEdit();
                    row.C18 = 0;
                    row.C112 = row.C12;
                    row.C113 = row.C13;
                    row.C114 = row.C14;
                    row.C115 = row.C15;
                    row.A_C119 = 1;
                    row.A_C120 = 1;
                    row.C121 = row.C21;
                    row.C122 = row.C22;
                    row.C123 = row.C23;
                    row.C124 = row.C24;
                    row.C125 = row.C25;
                    row.C126 = row.C26;
                    row.C131 = row.C31;
                    row.C132 = row.C32;
                    row.C133 = row.C33;
                    row.C134 = row.C34;
                    row.C135 = row.C35;
                    row.C136 = row.C36;
                    row.C141 = row.C41;
                    row.C142 = row.C42;
                    row.C143 = row.C43;
                    row.C144 = row.C44;
                    row.C145 = row.C45;
                    row.C146 = row.C46;
                    row.C151 = row.C51;
                    row.C152 = row.C52;
                    row.C153 = row.C53;
                    row.C154 = row.C54;
                    row.C155 = row.C55;
                    row.C156 = row.C56;
                    row.C161 = row.C61;
                    row.C162 = row.C62;
                    row.C171 = row.C71;
                    row.C172 = row.C72;
                    row.A_C173 = 1;
                    row.C174 = row.C74;
                    row.C175 = row.C75;
                    row.C176 = row.C76;
                    row.C177 = row.C77;
                    row.A_C178 = 1;
                    row.C179 = row.C79;
                    row.C180 = row.C80;
                    row.C181 = row.C81;
                    row.C182 = row.C82;
                    row.C183 = row.C83;
                    // Maps C17 to a label: 0 gives "課税分", 1 gives "軽減分", 2 gives "免税分". There is
                    // no default case, so any other value, for example 3, leaves C184 with
                    // whatever it held before.
                    switch (row.C17)
                    {
                        case 0:
                            row.C184 = "課税分";
                            break;
                        case 1:
                            row.C184 = "軽減分";
                            break;
                        case 2:
                            row.C184 = "免税分";
                            break;
                    }
                    // C189 takes C85 as well, so C185 and C189 always end up equal.
                    row.C185 = row.C85;
                    row.C186 = row.C86;
                    row.C189 = row.C85;
                    row.EndEdit();
                }

                //譲渡・貸付料等 HIFUDO1
                dt = D.T.Tables["HIFUDO1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HIFUDO1Row row = (DB.HIFUDO1Row)dt.Rows[i];
                    row.BeginEdit();
                    row.C18 = 0;
                    row.C112 = row.C12;
                    row.C113 = row.C13;
                    row.C114 = row.C14;
                    row.C115 = row.C15;
                    // Same three-way mapping on C17 with different labels; a value outside 0 to 2
                    // leaves C117 unchanged.
                    switch (row.C17)
                    {
                        case 0: row.C117 = "一般分"; break;
                        case 1: row.C117 = "軽減分"; break;
                        case 2: row.C117 = "非課税又は免税分"; break;
                    }
                    row.A_C119 = 1;
                    row.A_C120 = 1;
                    row.C121 = row.C21;
                    row.C122 = row.C22;
                    row.C123 = row.C23;
                    row.C124 = row.C24;
                    row.C125 = row.C25;
                    row.C126 = row.C26;
                    row.C127 = row.C27;
                    row.C131 = row.C31;
                    row.C132 = row.C32;
                    row.C133 = row.C33;
                    row.C134 = row.C34;
                    row.C135 = row.C35;
                    row.C136 = row.C36;
                    row.C137 = row.C37;
                    row.C141 = row.C41;
                    row.C142 = row.C42;
                    row.C143 = row.C43;
                    row.C144 = row.C44;
                    row.C145 = row.C45;
                    row.C146 = row.C46;
                    row.C147 = row.C47;
                    row.C151 = row.C51;
                    row.C152 = row.C52;
                    row.C153 = row.C53;
                    row.C154 = row.C54;
                    row.C155 = row.C55;
                    row.C156 = row.C56;
                    row.C157 = row.C57;
                    row.C161 = row.C61;
                    row.C162 = row.C62;
                    row.C163 = row.C63;
                    row.C164 = row.C64;
                    row.C165 = row.C65;
                    row.C166 = row.C66;
                    row.C167 = row.C67;
                    row.C171 = row.C71;
                    row.C172 = row.C72;
                    row.C173 = row.C73;
                    row.A_C174 = 1;
                    row.A_C175 = 1;
                    // C176 and C178 both take C76, giving the first-second-first pattern with C177
                    // in between.
                    row.C176 = row.C76;
                    row.C177 = row.C77;
                    row.C178 = row.C76;
                    row.EndEdit();
                }

                //配当支払 HAITOU1
                dt = D.T.Tables["HAITOU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HAITOU1Row row = (DB.HAITOU1Row)dt.Rows[i];
                    row.BeginEdit();
                    row.C19 = 0;
                    row.C112 = row.C12;
                    row.C113 = row.C13;
                    row.C114 = row.C14;
                    row.C115 = row.C15;
                    row.A_C120 = 1;
                    row.C121 = row.C21;
                    row.C122 = row.C22;
                    row.C123 = row.C23;
                    row.C124 = row.C24;
                    row.C125 = row.C25;
                    row.C126 = row.C26;
                    row.C127 = row.C27;
                    row.C158 = row.C58;
                    row.C128 = row.C28;
                    row.C129 = row.C29;
                    row.C154 = row.C51;
                    row.C131 = row.C31;
                    row.C132 = row.C32;
                    row.C133 = row.C33;
                    row.C155 = row.C52;
                    row.C134 = row.C34;
                    row.C135 = row.C35;
                    row.C136 = row.C36;
                    row.C156 = row.C53;
                    row.C137 = row.C37;
                    row.C138 = row.C38;
                    row.C139 = row.C39;
                    row.C140 = row.C40;
                    row.C141 = row.C41;
                    row.C142 = row.C42;
                    row.A_C143 = 1;
                    row.A_C144 = 1;
                    row.A_C145 = 1;
                    row.A_C146 = 1;
                    // C57 selects the party type and C17 refines it: C57 = 0 with C17 = 0 gives
                    // "個人" and "居住者", while C57 = 5 with C17 = 1 gives "法人" and "外国法人". Any
                    // nonzero value of either column counts as the second case.
                    if (row.C57 == 0)
                    {
                        row.C157 = "個人";
                        row.C147 = row.C17 == 0 ? "居住者" : "非居住者";
                    }
                    else
                    {
                        row.C157 = "法人";
                        row.C147 = row.C17 == 0 ? "内国法人" : "外国法人";
                    }
                    // In the second test && binds tighter than ||, so it reads as (C17 = 0 and C18
                    // = 1) or (C17 = 1 and C18 = 1). Tracing the pairs: (0,0) gives "課税分", (0,1)
                    // and (1,1) give "非課税分", (1,0) gives "一般分", (1,2) gives "軽減分", and any other
                    // pair, such as (0,2), gives an empty string.
                    if (row.C17 == 0 && row.C18 == 0)
                        row.C148 = "課税分";
                    else if (row.C17 == 0 && row.C18 == 1 || row.C17 == 1 && row.C18 == 1)
                        row.C148 = "非課税分";
                    else if (row.C17 == 1 && row.C18 == 0)
                        row.C148 = "一般分";
                    else if (row.C17 == 1 && row.C18 == 2)
                        row.C148 = "軽減分";
                    else
                        row.C148 = string.Empty;

                    // First-second-first once more: C149 and C153 both take C47, and C150 takes
                    // C48.
                    row.C149 = row.C47;
                    row.C150 = row.C48;
                    row.C153 = row.C47;

                    row.EndEdit();
                }

                // Runs only after every table loop has finished, so a failure in any loop above
                // means TeiseiGokei and the two writes below never run.
                TeiseiGokei(D);                     // 一般定型用のデータと給与定型用のデータをまとめる

                // These two keyed writes come last, after TeiseiGokei; PRINT35 is whatever key
                // HoteiUtility.PRINT35 holds.
                D["DKIHON_T_1_1_2"].SS = "0";                                // データ種類
                D[HoteiUtility.PRINT35].I = 1;      // 「35」帳票出力を修正
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ２種類の定型にあるデータを1種類にまとめる
        /// </summary>
        /// <param name="D">DataManager</param>
        private static void TeiseiGokei(DataManager D)
        {

            // As in Teisei, the catch only rethrows, so a failure part way leaves every deletion
            // and write already made in place.
            try
            {
                // Four passes, one per group number 10 * i + k. For i = 0 the keys use 1 to 7, for
                // i = 1 they use 11 to 17, and for i = 3 they use 31 to 37. Example: with i = 2,
                // the first GHOTEI deletion below targets "GHOTEI_T_21_1_9".
                for (int i = 0; i <= 3; i++)
                {
                    // These deletions run only for the later groups (11, 21 and 31 and their
                    // neighbours); the first group keeps its GHOTEI 1_9 to 1_14, 10_1, 2_1, 5_x
                    // and 6_1 entries.
                    if (i != 0) {
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_9", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_10", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_11", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_12", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_13", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_14", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_10", (10 * i + 2)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_1_11", (10 * i + 2)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_2_1", (10 * i + 2)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_2_1", (10 * i + 3)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_5_1", (10 * i + 4)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_5_2", (10 * i + 4)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_5_3", (10 * i + 4)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_5_4", (10 * i + 4)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_5_5", (10 * i + 4)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_6_1", (10 * i + 4)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_2_1", (10 * i + 5)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_2_1", (10 * i + 6)));
                        D.DeleteValue(string.Format("GHOTEI_T_{0}_2_1", (10 * i + 7)));

                    }
                    // From here the work runs for every pass, the first group included: some
                    // entries of group 10i+1 get FieldAttribute.ф, and entries 1_1 to 1_7 of the
                    // same group are deleted, with the attribute writes placed between the
                    // deletions.
                    D[string.Format("GHOTEI_T_{0}_1_17", (10 * i + 1))].A = FieldAttribute.ф;
                    D.DeleteValue(string.Format("GHOTEI_T_{0}_1_1", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHOTEI_T_{0}_1_2", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHOTEI_T_{0}_1_3", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHOTEI_T_{0}_1_4", (10 * i + 1)));
                    D[string.Format("GHOTEI_T_{0}_1_19", (10 * i + 1))].A = FieldAttribute.ф;
                    D.DeleteValue(string.Format("GHOTEI_T_{0}_1_5", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHOTEI_T_{0}_1_6", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHOTEI_T_{0}_1_7", (10 * i + 1)));
                    D[string.Format("GHOTEI_T_{0}_1_8", (10 * i + 1))].A = FieldAttribute.ф;
                    // Groups 10i+2 to 10i+7 are re-marked with FieldAttribute.s key by key; their
                    // values are not changed.
                    D[string.Format("GHOTEI_T_{0}_1_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_6", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_7", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_8", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_9", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_1", (10 * i + 3))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_2", (10 * i + 3))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_3", (10 * i + 3))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_4", (10 * i + 3))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_5", (10 * i + 3))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_6", (10 * i + 3))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_1", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_1", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_1", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_1", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_2", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_2", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_2", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_2", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_3", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_3", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_3", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_3", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_4", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_4", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_4", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_4", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_5", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_5", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_5", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_5", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_6", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_6", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_6", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_6", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_7", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_7", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_7", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_7", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_8", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_8", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_8", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_8", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_9", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_9", (10 * i + 4))].A = FieldAttribute.s;
                    // Within group 10i+4, the 3_9 and 4_9 keys receive FieldAttribute.ф while
                    // their neighbours receive FieldAttribute.s.
                    D[string.Format("GHOTEI_T_{0}_3_9", (10 * i + 4))].A = FieldAttribute.ф;
                    D[string.Format("GHOTEI_T_{0}_4_9", (10 * i + 4))].A = FieldAttribute.ф;
                    D[string.Format("GHOTEI_T_{0}_1_10", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_10", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_3_10", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_4_10", (10 * i + 4))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_1", (10 * i + 5))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_2", (10 * i + 5))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_3", (10 * i + 5))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_4", (10 * i + 5))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_1", (10 * i + 6))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_2", (10 * i + 6))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_3", (10 * i + 6))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_4", (10 * i + 6))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_1", (10 * i + 7))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_2", (10 * i + 7))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_3", (10 * i + 7))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_1_4", (10 * i + 7))].A = FieldAttribute.s;
                    D[string.Format("GHOTEI_T_{0}_2_2", (10 * i + 7))].A = FieldAttribute.s;

                    // GHKYJU follows the GHOTEI scheme: two extra deletions only for the later
                    // groups, then for every group some ф marks and the deletion of 1_1 to 1_7 in
                    // group 10i+1.
                    if (i != 0)
                    {
                        D.DeleteValue(string.Format("GHKYJU_T_{0}_1_9", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHKYJU_T_{0}_1_1", (10 * i + 3)));

                    }
                    D[string.Format("GHKYJU_T_{0}_1_11", (10 * i + 1))].A = FieldAttribute.ф;
                    D.DeleteValue(string.Format("GHKYJU_T_{0}_1_1", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHKYJU_T_{0}_1_2", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHKYJU_T_{0}_1_3", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHKYJU_T_{0}_1_4", (10 * i + 1)));
                    D[string.Format("GHKYJU_T_{0}_1_13", (10 * i + 1))].A = FieldAttribute.ф;
                    D.DeleteValue(string.Format("GHKYJU_T_{0}_1_5", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHKYJU_T_{0}_1_6", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHKYJU_T_{0}_1_7", (10 * i + 1)));
                    D[string.Format("GHKYJU_T_{0}_1_8", (10 * i + 1))].A = FieldAttribute.ф;

                    // Group 10i+2 of GHKYJU is marked FieldAttribute.s across columns 1 to 8, then
                    // ф for columns 9 and 10 and for 4_5 and 5_5, then s again for the 6_x to 11_1
                    // keys.
                    D[string.Format("GHKYJU_T_{0}_1_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_4_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_5_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_4_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_5_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_6", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_6", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_6", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_4_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_5_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_7", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_8", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_7", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_2_8", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_7", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_3_8", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_4_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_5_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_1_9", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_1_10", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_2_9", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_2_10", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_3_9", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_3_10", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_4_5", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_5_5", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHKYJU_T_{0}_11_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_6_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_6_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_7_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_7_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_8_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_8_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_9_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHKYJU_T_{0}_10_1", (10 * i + 2))].A = FieldAttribute.s;

                    // The GHFUDO keys are fixed strings that do not depend on i, so this whole
                    // block runs four times with the same result. Groups 1, 11, 21 and 31 are
                    // written out one after another; unlike the other three, group 1 does not
                    // clear its _1_5 entry and has no _3_1_1 key cleared.
                    D["GHFUDO_T_1_1_11"].A = FieldAttribute.ф;
                    D["GHFUDO_T_1_1_1"].SS = "0";
                    D["GHFUDO_T_1_1_2"].SS = "0";
                    D["GHFUDO_T_1_1_3"].SS = "0";
                    D["GHFUDO_T_1_1_7"].SS = "";
                    D["GHFUDO_T_1_1_12"].A = FieldAttribute.ф;
                    D["GHFUDO_T_1_1_8"].SS = "0";
                    D["GHFUDO_T_1_1_9"].SS = "0";
                    D["GHFUDO_T_1_1_10"].SS = "0";
                    D["GHFUDO_T_1_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_2_1_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_2_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_3_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_1_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_2_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_3_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_1_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_2_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_2_2_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_2_3_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_2_4_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_5_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_6_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_4_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_5_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_6_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_4_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_5_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_2_4_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_2_5_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_2_6_4"].A = FieldAttribute.ф;

                    // Group 11 gets the same writes as group 1, plus empty strings in
                    // GHFUDO_T_11_1_5 and GHFUDO_T_13_1_1; groups 21 and 31 below repeat this
                    // shape.
                    D["GHFUDO_T_11_1_11"].A = FieldAttribute.ф;
                    D["GHFUDO_T_11_1_1"].SS = "0";
                    D["GHFUDO_T_11_1_2"].SS = "0";
                    D["GHFUDO_T_11_1_3"].SS = "0";
                    D["GHFUDO_T_11_1_7"].SS = "";
                    D["GHFUDO_T_11_1_12"].A = FieldAttribute.ф;
                    D["GHFUDO_T_11_1_8"].SS = "0";
                    D["GHFUDO_T_11_1_9"].SS = "0";
                    D["GHFUDO_T_11_1_10"].SS = "0";
                    D["GHFUDO_T_11_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_11_1_5"].SS = "";
                    D["GHFUDO_T_12_1_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_2_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_3_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_1_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_2_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_3_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_1_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_2_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_12_2_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_12_3_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_12_4_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_5_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_6_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_4_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_5_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_6_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_4_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_5_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_12_4_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_12_5_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_12_6_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_13_1_1"].SS = "";

                    D["GHFUDO_T_21_1_11"].A = FieldAttribute.ф;
                    D["GHFUDO_T_21_1_1"].SS = "0";
                    D["GHFUDO_T_21_1_2"].SS = "0";
                    D["GHFUDO_T_21_1_3"].SS = "0";
                    D["GHFUDO_T_21_1_7"].SS = "";
                    D["GHFUDO_T_21_1_12"].A = FieldAttribute.ф;
                    D["GHFUDO_T_21_1_8"].SS = "0";
                    D["GHFUDO_T_21_1_9"].SS = "0";
                    D["GHFUDO_T_21_1_10"].SS = "0";
                    D["GHFUDO_T_21_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_21_1_5"].SS = "";
                    D["GHFUDO_T_22_1_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_2_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_3_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_1_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_2_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_3_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_1_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_2_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_22_2_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_22_3_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_22_4_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_5_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_6_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_4_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_5_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_6_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_4_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_5_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_22_4_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_22_5_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_22_6_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_23_1_1"].SS = "";

                    D["GHFUDO_T_31_1_11"].A = FieldAttribute.ф;
                    D["GHFUDO_T_31_1_1"].SS = "0";
                    D["GHFUDO_T_31_1_2"].SS = "0";
                    D["GHFUDO_T_31_1_3"].SS = "0";
                    D["GHFUDO_T_31_1_7"].SS = "";
                    D["GHFUDO_T_31_1_12"].A = FieldAttribute.ф;
                    D["GHFUDO_T_31_1_8"].SS = "0";
                    D["GHFUDO_T_31_1_9"].SS = "0";
                    D["GHFUDO_T_31_1_10"].SS = "0";
                    D["GHFUDO_T_31_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_31_1_5"].SS = "";
                    D["GHFUDO_T_32_1_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_2_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_3_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_1_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_2_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_3_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_1_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_2_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_1_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_32_2_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_32_3_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_32_4_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_5_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_6_1"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_4_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_5_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_6_2"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_4_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_5_3"].A = FieldAttribute.s;
                    D["GHFUDO_T_32_4_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_32_5_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_32_6_4"].A = FieldAttribute.ф;
                    D["GHFUDO_T_33_1_1"].SS = "";

                    // A fixed key, so this write also repeats on every pass.
                    D["GHAITO_T_1_1_19"].A = FieldAttribute.r;
                    // Two more deletions only for the later groups; the first group keeps
                    // GHAITO_T_1_1_18 and GHAITO_T_3_2_1.
                    if (i != 0)
                    {
                        D.DeleteValue(string.Format("GHAITO_T_{0}_1_18", (10 * i + 1)));
                        D.DeleteValue(string.Format("GHAITO_T_{0}_2_1", (10 * i + 3)));
                    }
                    D[string.Format("GHAITO_T_{0}_1_20", (10 * i + 1))].A = FieldAttribute.ф;
                    D.DeleteValue(string.Format("GHAITO_T_{0}_1_1", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHAITO_T_{0}_1_2", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHAITO_T_{0}_1_3", (10 * i + 1)));
                    D[string.Format("GHAITO_T_{0}_1_22", (10 * i + 1))].A = FieldAttribute.ф;
                    // Values from the first group are copied into group 10i+1. For i = 0 each line
                    // copies a key onto itself; for i = 2, GHAITO_T_21_1_23 receives
                    // GHAITO_T_1_1_23 and GHAITO_T_21_1_4 receives GHAITO_T_1_1_4. The sources
                    // read here (23, 25, 27 and 4 to 12) are never deleted by this method, so the
                    // first group's values stay available on later passes.
                    D[string.Format("GHAITO_T_{0}_1_23", (10 * i + 1))].S = D["GHAITO_T_1_1_23"].S;
                    D[string.Format("GHAITO_T_{0}_1_4", (10 * i + 1))].I = D["GHAITO_T_1_1_4"].I;
                    D[string.Format("GHAITO_T_{0}_1_5", (10 * i + 1))].I = D["GHAITO_T_1_1_5"].I;
                    D[string.Format("GHAITO_T_{0}_1_6", (10 * i + 1))].I = D["GHAITO_T_1_1_6"].I;
                    D[string.Format("GHAITO_T_{0}_1_24", (10 * i + 1))].A = FieldAttribute.ф;
                    D[string.Format("GHAITO_T_{0}_1_25", (10 * i + 1))].S = D["GHAITO_T_1_1_25"].S;
                    D[string.Format("GHAITO_T_{0}_1_7", (10 * i + 1))].I = D["GHAITO_T_1_1_7"].I;
                    D[string.Format("GHAITO_T_{0}_1_8", (10 * i + 1))].I = D["GHAITO_T_1_1_8"].I;
                    D[string.Format("GHAITO_T_{0}_1_9", (10 * i + 1))].I = D["GHAITO_T_1_1_9"].I;
                    D[string.Format("GHAITO_T_{0}_1_26", (10 * i + 1))].A = FieldAttribute.ф;
                    D[string.Format("GHAITO_T_{0}_1_27", (10 * i + 1))].S = D["GHAITO_T_1_1_27"].S;
                    D[string.Format("GHAITO_T_{0}_1_10", (10 * i + 1))].I = D["GHAITO_T_1_1_10"].I;
                    D[string.Format("GHAITO_T_{0}_1_11", (10 * i + 1))].I = D["GHAITO_T_1_1_11"].I;
                    D[string.Format("GHAITO_T_{0}_1_12", (10 * i + 1))].I = D["GHAITO_T_1_1_12"].I;
                    // Deletes 1_13 to 1_16 of group 10i+1, with ф marks on 1_28 and 1_17 placed
                    // around them; on the first pass this clears the first group's own entries.
                    D.DeleteValue(string.Format("GHAITO_T_{0}_1_13", (10 * i + 1)));
                    D[string.Format("GHAITO_T_{0}_1_28", (10 * i + 1))].A = FieldAttribute.ф;
                    D.DeleteValue(string.Format("GHAITO_T_{0}_1_14", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHAITO_T_{0}_1_15", (10 * i + 1)));
                    D.DeleteValue(string.Format("GHAITO_T_{0}_1_16", (10 * i + 1)));
                    D[string.Format("GHAITO_T_{0}_1_17", (10 * i + 1))].A = FieldAttribute.ф;
                    // Group 10i+2 is re-marked with FieldAttribute.s, except for the last column
                    // of each row (1_6, 4_4, 5_6, 7_6, 8_4), which receives FieldAttribute.ф.
                    D[string.Format("GHAITO_T_{0}_1_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_1_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_1_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_1_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_1_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_1_6", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHAITO_T_{0}_2_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_2_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_3_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_3_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_3_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_3_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_3_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_4_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_4_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_4_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_4_4", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHAITO_T_{0}_5_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_5_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_5_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_5_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_5_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_5_6", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHAITO_T_{0}_6_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_6_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_7_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_7_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_7_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_7_4", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_7_5", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_7_6", (10 * i + 2))].A = FieldAttribute.ф;
                    D[string.Format("GHAITO_T_{0}_8_1", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_8_2", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_8_3", (10 * i + 2))].A = FieldAttribute.s;
                    D[string.Format("GHAITO_T_{0}_8_4", (10 * i + 2))].A = FieldAttribute.ф;
                    // The 1_1 and 1_2 entries of group 10i+3 receive the first group's GHAITO_T_3
                    // values; on the first pass this is a self-copy.
                    D[string.Format("GHAITO_T_{0}_1_1", (10 * i + 3))].D = D["GHAITO_T_3_1_1"].D;
                    D[string.Format("GHAITO_T_{0}_1_2", (10 * i + 3))].D = D["GHAITO_T_3_1_2"].D;

                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the label for the C401 code of the first KOBETU2 row whose VIEWIDX equals the
        /// given value: 0 gives "甲欄", 1 gives "甲欄（年調なし）", 2 gives "乙欄", 3 gives "丙欄". No match, any
        /// other code, or any exception gives an empty string; the method never throws.
        /// </summary>
        private static string NentyokubunName(int VIEWIDX_, DataManager D)
        {
            // Starts empty, and only the switch below ever replaces it, so every path that does
            // not reach a matching case returns "".
            string strNentyokubun = string.Empty;
            // The empty catch below swallows every exception, such as a missing table or a C401
            // value that is not a boxed byte, and the method then returns whatever label was set,
            // which is still empty at that point.
            try
            {
                // The filter is built from an int, so it is always a plain numeric comparison such
                // as "VIEWIDX = 7"; Select without a row-state argument leaves out rows in the
                // Deleted state.
                DataRow[] rowsKOBETU2 = D.T.Tables["KOBETU2"].Select("VIEWIDX = " + VIEWIDX_.ToString());

                // Zero matches leave the label empty; with several matches only the first element
                // of the array counts.
                if (rowsKOBETU2.Length > 0)
                {
                    // The unboxing cast succeeds only if the stored value is exactly a byte; an
                    // int or DBNull throws InvalidCastException, which the catch turns into an
                    // empty result. A code of 4 or more matches no case and also stays empty.
                    switch ((byte)rowsKOBETU2[0]["C401"])
                    {
                        case 0: strNentyokubun = "甲欄"; break;
                        case 1: strNentyokubun = "甲欄（年調なし）"; break;
                        case 2: strNentyokubun = "乙欄"; break;
                        case 3: strNentyokubun = "丙欄"; break;
                    }
                }
            }
            catch
            { }

            // Returned to the KOBETU7 pass, where it is written straight into C1302, so an empty
            // result leaves that column empty.
            return strNentyokubun;

        }

    }
}
