/*
 * Fills the derived fields of every KOBETU6 row from the rows at the same position in KOBETU1–5
 * and KOBETU8, and from the KSYAIN1 row reached through the R_KOBETU6 relation. Calculate first
 * sets the A_ flag fields on the KOBETU6 row. It then sends the record down one of four paths:
 * CalculateYokenAa, CalculateYokenAb, CalculateYokenBa or CalculateYokenBb. Each path writes a
 * field only where Utility.DataFieldInputCheck accepts that field's flag. Each path then calls
 * Tekiyoran_eTax, Tekiyoran_eLTAX and KokugaiFuyo in that order, because each one reads columns
 * the previous one wrote. When the path returns, Calculate joins the remark columns and derives
 * era and header fields from values the path left behind, so those steps must stay after the
 * dispatch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Hotei37.DB;

namespace Hand.Fendevio.Hotei37 {
  /// <summary>
  /// Holds no per-record state between calls, since every value it works on lives in the data rows.
  /// rowTemp and cellTemp are the only instance fields.
  /// </summary>
  public class CalculateKOBETU6 : ICalculate {
    /// <summary>
    /// フォーム名を返す関数
    /// </summary>
    public string FormName {
      // The same name as the KOBETU6 table that Calculate updates.
      get { return "KOBETU6"; }
    }
    /// <summary>
    /// Walks KOBETU6 in VIEWIDX order and pairs it with the row at the same index in the other six
    /// tables. No key is matched; the pairing is purely by position. Every other table must
    /// therefore hold at least as many rows as KOBETU6. A shorter table throws
    /// IndexOutOfRangeException at the cast for the missing index.
    /// </summary>
    public void Calculate(DataManager D, EventArgs eventArgs_) {
      try {
        // An empty filter with a sort string returns every row of the table ordered by VIEWIDX.
        // The position i is then the only link between the seven arrays.
        DataRow[] Rows1 = D.T.Tables["KOBETU1"].Select("", "VIEWIDX");
        DataRow[] Rows2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");
        DataRow[] Rows3 = D.T.Tables["KOBETU3"].Select("", "VIEWIDX");
        DataRow[] Rows4 = D.T.Tables["KOBETU4"].Select("", "VIEWIDX");
        DataRow[] Rows5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");
        DataRow[] Rows = D.T.Tables["KOBETU6"].Select("", "VIEWIDX");
        DataRow[] Rows8 = D.T.Tables["KOBETU8"].Select("", "VIEWIDX");
        DB.KOBETU1Row row1;
        DB.KOBETU2Row row2;
        DB.KOBETU3Row row3;
        DB.KOBETU4Row row4;
        DB.KOBETU5Row row5;
        DB.KOBETU6Row row6;
        DB.KOBETU8Row row8;
        // Reassigned on each iteration from the KOBETU6 row's first child. The Yoken methods read
        // its C23, C25–C30, C32, C33, C39 and C40 without a null check.
        DB.KSYAIN1Row rowKsyain = null;

        // The loop count comes from KOBETU6 alone, which is what makes the other arrays' lengths a
        // precondition.
        Int32 MaxIndex = Rows.Length;

        // These three values depend only on D, not on the record, so they are read once and shared
        // by every iteration.
        bool isUseELTax = Table_KKIHON.IsUseELTax(D);
        bool isDenshiTeisyutuShinkibun = Table_KKIHON.GetDenshiTeisyutuKubun(D) == Table_KKIHON.DenshiTeisyutuKubun.新規分;
        bool isHokenryoKojoShinkokusyo = Table_KKIHON.IsHokenryokojoSinkokusyo(D);
        Int32 TargetNenbun = Table_KKIHON.GetNenbun(D);   //H25暦年分対応

        for (Int32 i = 0; i < MaxIndex; i++) {
          row1 = (DB.KOBETU1Row)Rows1[i];
          row2 = (DB.KOBETU2Row)Rows2[i];
          row3 = (DB.KOBETU3Row)Rows3[i];
          row4 = (DB.KOBETU4Row)Rows4[i];
          row5 = (DB.KOBETU5Row)Rows5[i];
          row6 = (DB.KOBETU6Row)Rows[i];
          row8 = (DB.KOBETU8Row)Rows8[i];
          // All seven rows enter edit mode before any field is written. The matching EndEdit calls
          // at the bottom of the loop end every edit together, after the derived text fields have
          // been built.
          row1.BeginEdit();
          row2.BeginEdit();
          row3.BeginEdit();
          row4.BeginEdit();
          row5.BeginEdit();
          row6.BeginEdit();
          row8.BeginEdit();

          // True selects the 様式Ｄ paths (CalculateYokenBa/Bb) below. False selects 様式Ａ/Ｂ. The same
          // value also picks the flag pattern written into the A_ fields that follow.
          Boolean isYoken1_A = (row6.C1061 == 1);
          //処理年による対応
          Int32 listIndex = row6.GetChildRows("R_KOBETU6")[0]["C23"].ToString() == "2" ? 13 : 1;//暦年分から徴収年度を判定

          // Needs at least one child row, because indexing [0] on an empty result throws. If that
          // child is not a KSYAIN1Row, the as cast yields null, and the first KSYAIN read inside a
          // Yoken method throws NullReferenceException.
          rowKsyain = row6.GetChildRows("R_KOBETU6")[0] as DB.KSYAIN1Row;
          //様式Ａ・Ｂのセット
          row6.A_C1066 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1067 = isYoken1_A ? (row6.A_C1067 == 3 ? (Byte)3 : (Byte)4) : (Byte)1;
          row6.A_C1068 = isYoken1_A ? (row6.A_C1068 == 3 ? (Byte)3 : (Byte)4) : (Byte)1;
          // On the 様式Ｄ side A_C1070 keeps 3 or becomes 4 only when C401 is 0 and C1066 is above 0
          // and at most 20,000,000. Otherwise it becomes 2. For example, C1066 = 25,000,000 gives
          // 2, and so does C401 = 1 at any amount.
          row6.A_C1070 = isYoken1_A ? (row2.C401 == 0 && row6.C1066 > 0 && row6.C1066 <= 20000000 ? (row6.A_C1070 == 3 ? (Byte)3 : (Byte)4) : (Byte)2) : (Byte)1;
          row6.A_C1071 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1075 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1076 = isYoken1_A ? (row6.A_C1076 == 3 ? (Byte)3 : (Byte)4) : (Byte)1;
          row6.A_C1077 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1079 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1080 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1082 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1336 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1084 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1085 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1086 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1338 = isYoken1_A ? (Byte)2 : (Byte)1;
          // The sides are swapped for A_C1087 compared with its neighbours: it is 2 on the 様式Ｄ
          // side and keeps 3 or becomes 4 otherwise.
          row6.A_C1087 = isYoken1_A ? (Byte)2 : (row6.A_C1087 == 3 ? (Byte)3 : (Byte)4);
          row6.A_C1088 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1089 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1090 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1091 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1092 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1154 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1155 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1156 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1157 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1093 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1094 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1097 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1098 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1099 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1312 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1102 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1153 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1264 = isYoken1_A ? (Byte)2 : (Byte)1;
          row6.A_C1315 = isYoken1_A ? (row6.A_C1315 == 3 ? (Byte)3 : (Byte)4) : (Byte)1;

          // Only the 様式Ｄ side forces the remark and previous-job flags to 2. Otherwise an existing
          // 3 survives and anything else becomes 4. A_C1095, A_C1096 and A_C1310 are tested by the
          // Yoken methods but are not set anywhere in Calculate, so they keep whatever the row
          // already holds.
          if (isYoken1_A) {
            row6.A_C1118 = 2;
            row6.A_C1119 = 2;
            row6.A_C1120 = 2;
            row6.A_C1121 = 2;
            row6.A_C1122 = 2;
            row6.A_C1125 = 2;
            row6.A_C1129 = 2;
            row6.A_C1130 = 2;
            row6.A_C1131 = 2;
            row6.A_C1132 = 2;
            row6.A_C1133 = 2;
            row6.A_C1134 = 2;
            row6.A_C1135 = 2;
            row6.A_C1136 = 2;
          } else {
            row6.A_C1118 = (row6.A_C1118 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1119 = (row6.A_C1119 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1120 = (row6.A_C1120 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1121 = (row6.A_C1121 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1122 = (row6.A_C1122 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1125 = (row6.A_C1125 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1129 = (row6.A_C1129 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1130 = (row6.A_C1130 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1131 = (row6.A_C1131 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1132 = (row6.A_C1132 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1133 = (row6.A_C1133 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1134 = (row6.A_C1134 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1135 = (row6.A_C1135 == 3 ? (Byte)3 : (Byte)4);
            row6.A_C1136 = (row6.A_C1136 == 3 ? (Byte)3 : (Byte)4);
          }

          if (isUseELTax) {
            row6.A_C1052 = (Byte)2;   //LTAX利用の場合、計算結果部分を非表示
          } else {
            if (isDenshiTeisyutuShinkibun) {
              row6.A_C1052 = 1;
            }
            row6.A_C1052 = (Byte)2;
          }
          // CalculateYokenAa and CalculateYokenAb test A_C1178 == 4 to choose between recomputing
          // C1178 from KOBETU5 and keeping and rounding the stored value. A 3 left here therefore
          // means the stored value is kept.
          row6.A_C1178 = isYoken1_A ? (Byte)2 : (row6.A_C1178 == 3 ? (Byte)3 : (Byte)4);

          // Dispatch uses C1066 as it stands before the path runs. Neither Ba nor Bb writes C1066.
          // For example, C401 = 0 with C1066 = 15,000,000 goes to Ba, C401 = 1 goes to Bb at any
          // amount, and 0 or a negative amount still goes to Ba here. Off the 様式Ｄ side, KOBETU5
          // C1051 = 1 picks Aa and any other value picks Ab.
          if (!isYoken1_A) {
            if (row5.C1051 == 1) {
              // 様式Ａ
              CalculateYokenAa(i, D, rowKsyain, row1, Rows2, row2, row3, row4, row5, row6, row8, isHokenryoKojoShinkokusyo);
            } else {
              // 様式Ｂ
              CalculateYokenAb(i, D, rowKsyain, Rows2, row1, row2, row5, row6, row8);
            }
          } else {
            // 様式Ｄ
            if (row2.C401 == 0 && row6.C1066 <= 20000000) {
              CalculateYokenBa(i, D, rowKsyain, Rows2, row2, row5, row6, row8);
            } else {
              CalculateYokenBb(D, rowKsyain, row2, row5, row6, row8);
            }
          }

          // Joins the non-empty remark pieces with line breaks into C1267. Empty pieces are
          // skipped, so no blank lines appear, and the result is "" when all six pieces are empty.
          // C1175 and C1176 come from Tekiyoran_eTax, so this block must run after the dispatch.
          List<string> TshoDisplay = new List<string>(); //摘要欄 源泉徴収票の摘要欄
          if (!string.IsNullOrEmpty(row6.C1119)) TshoDisplay.Add(row6.C1119);
          if (!string.IsNullOrEmpty(row6.C1120)) TshoDisplay.Add(row6.C1120);
          if (!string.IsNullOrEmpty(row6.C1121)) TshoDisplay.Add(row6.C1121);
          if (!string.IsNullOrEmpty(row6.C1122)) TshoDisplay.Add(row6.C1122);
          if (!string.IsNullOrEmpty(row6.C1175)) TshoDisplay.Add(row6.C1175);
          if (!string.IsNullOrEmpty(row6.C1176)) TshoDisplay.Add(row6.C1176);
          row6.C1267 = string.Join(Environment.NewLine, TshoDisplay.ToArray());

          // Built the same way into C1268. C1265/C1266 come from Tekiyoran_eLTAX copying
          // C1175/C1176, and C1320–C1322 come from its retirement-allowance branch. Both are set
          // by the calls made inside the chosen path.
          List<string> KoteiHyousuusho = new List<string>(); //摘要欄 源泉徴収票(計算内訳)の摘要欄
          if (!string.IsNullOrEmpty(row6.C1125)) KoteiHyousuusho.Add(row6.C1125);
          if (!string.IsNullOrEmpty(row6.C1334)) KoteiHyousuusho.Add(row6.C1334);
          if (!string.IsNullOrEmpty(row6.C1265)) KoteiHyousuusho.Add(row6.C1265);
          if (!string.IsNullOrEmpty(row6.C1266)) KoteiHyousuusho.Add(row6.C1266);
          if (!string.IsNullOrEmpty(row6.C1320)) KoteiHyousuusho.Add(row6.C1320);
          if (!string.IsNullOrEmpty(row6.C1321)) KoteiHyousuusho.Add(row6.C1321);
          if (!string.IsNullOrEmpty(row6.C1322)) KoteiHyousuusho.Add(row6.C1322);
          row6.C1268 = string.Join(Environment.NewLine, KoteiHyousuusho.ToArray());

          //[ﾊ] -源泉徴収に関する事項--------新規分-------
          row6.C1053 = HoteiUtility.GetGensenTeiseiKubunText2(row6.C1051, true);

          //[ﾈ] - 税金計算に関する事項 - 
          row6.C1050 = HoteiUtility.GetTeiseikubunName(row6.C1051, 1);

          String tmp;
          tmp = "";

          // C1307 is set by the path's retirement-stop block, so C1108 must be derived after the
          // dispatch. When neither stop mark applies, C1307 is "" and GengoNo receives an empty
          // string.
          tmp = Utility.GengoNo(row6.C1307);
          row6.C1108 = tmp;

          tmp = "";
          // C1113 is copied from KOBETU2 C402 inside every path, which again ties this derivation
          // to the dispatch above.
          tmp = Utility.GengoNo(row6.C1113);
          row6.C1112 = tmp;

          // 所得金額調整控除適用数
          row6.C1308 = row6.C1315 != 0 ? 5 : 0;

          // These two values are read from D on every iteration, not from the record, so every
          // KOBETU6 row receives the same pair.
          row6.C1303 = D[("KKIHON_T_3_1_1")].S;
          row6.C1304 = D[("KKIHON_T_3_1_2")].S;

          // Ends the edits opened at the top of the loop, after all derived text fields have been
          // set.
          row1.EndEdit();
          row2.EndEdit();
          row3.EndEdit();
          row4.EndEdit();
          row5.EndEdit();
          row6.EndEdit();
          row8.EndEdit();
        }
      } catch {
        throw;
      }
    }

    // 様式Ａの計算
    private void CalculateYokenAa(Int32 i, DataManager D, DB.KSYAIN1Row _rowKsyain, DB.KOBETU1Row _row1, DataRow[] _rows2, DB.KOBETU2Row _row2, DB.KOBETU3Row _row3, DB.KOBETU4Row _row4, DB.KOBETU5Row _row5, DB.KOBETU6Row _row6, DB.KOBETU8Row _row8, Boolean _isHokenryoKojoShinkokusyo) {

      //170G年調対応------------------開始

      if (Utility.DataFieldInputCheck(_row6.A_C1066)) _row6.C1066 = _row5.C1005;                                                                    // 支払金額
      // 様式Ａ path: amounts are copied mostly from the KOBETU5 calculation results, and counts and
      // marks are rebuilt from KOBETU2. When DataFieldInputCheck rejects a flag, the guarded field
      // keeps the value already in the row. Later lines that read such a field, like C1075 reading
      // C1071, then use that kept value.
      if (Utility.DataFieldInputCheck(_row6.A_C1067)) _row6.C1067 = _row5.C1048;                                                                    // 給与所得控除後の金額
      // 様式Ａ always stores 0 in the adjusted-salary field when its flag passes. Only
      // CalculateYokenBa derives it from C1067.
      if (Utility.DataFieldInputCheck(_row6.A_C1310)) _row6.C1310 = 0;                                                                              // 給与所得控除後の金額(調整控除後)
      if (Utility.DataFieldInputCheck(_row6.A_C1068)) _row6.C1068 = _row5.C1016;                                                                    // 所得控除の額の合計額
      if (Utility.DataFieldInputCheck(_row6.A_C1070)) _row6.C1070 = _row5.C1023;                                                                    // 源泉徴収すべき税額
      if (Utility.DataFieldInputCheck(_row6.A_C1071)) _row6.C1071 = _row2.C429 == "老人" || _row2.C429 == "一般" ? "○" : "";                       // 老人控除対象配偶者
      // Reads C1071 as just written above, so the spouse-age mark depends on that line running
      // first. For example, C429 "一般" with C420 = 72 gives ○ in both fields.
      if (Utility.DataFieldInputCheck(_row6.A_C1075)) _row6.C1075 = _row6.C1071 == "○" && _row2.C420 >= 70 ? "○" : "";                            // 配偶者(特定)
      if (Utility.DataFieldInputCheck(_row6.A_C1076)) _row6.C1076 = _row5.C1014;                                                                    // 配偶者特別控除額
      // The ten dependants are stored at a stride of 20 columns, with their class code at C449,
      // C469, … C629. This block counts those whose class is 特定扶養. For example, 特定扶養 at C449 and
      // C489 only gives 2.
      if (Utility.DataFieldInputCheck(_row6.A_C1077)) {
        Int32 Work = 0;
        Work += _row2.C449 == "特定扶養" ? 1 : 0;
        Work += _row2.C469 == "特定扶養" ? 1 : 0;
        Work += _row2.C489 == "特定扶養" ? 1 : 0;
        Work += _row2.C509 == "特定扶養" ? 1 : 0;
        Work += _row2.C529 == "特定扶養" ? 1 : 0;
        Work += _row2.C549 == "特定扶養" ? 1 : 0;
        Work += _row2.C569 == "特定扶養" ? 1 : 0;
        Work += _row2.C589 == "特定扶養" ? 1 : 0;
        Work += _row2.C609 == "特定扶養" ? 1 : 0;
        Work += _row2.C629 == "特定扶養" ? 1 : 0;
        _row6.C1077 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1079)) {
        Int32 Work = 0;
        Work += _row2.C449 == "老親等" ? 1 : 0;
        Work += _row2.C469 == "老親等" ? 1 : 0;
        Work += _row2.C489 == "老親等" ? 1 : 0;
        Work += _row2.C509 == "老親等" ? 1 : 0;
        Work += _row2.C529 == "老親等" ? 1 : 0;
        Work += _row2.C549 == "老親等" ? 1 : 0;
        Work += _row2.C569 == "老親等" ? 1 : 0;
        Work += _row2.C589 == "老親等" ? 1 : 0;
        Work += _row2.C609 == "老親等" ? 1 : 0;
        Work += _row2.C629 == "老親等" ? 1 : 0;
        _row6.C1079 = Work;
      }
      // Counts both 老親等 and 老人, so it always includes the C1079 count. CalculateYokenBa later
      // weights C1080 − C1079 so the 老親等 dependants are not charged twice.
      if (Utility.DataFieldInputCheck(_row6.A_C1080)) {
        Int32 Work = 0;
        Work += _row2.C449 == "老親等" || _row2.C449 == "老人" ? 1 : 0;
        Work += _row2.C469 == "老親等" || _row2.C469 == "老人" ? 1 : 0;
        Work += _row2.C489 == "老親等" || _row2.C489 == "老人" ? 1 : 0;
        Work += _row2.C509 == "老親等" || _row2.C509 == "老人" ? 1 : 0;
        Work += _row2.C529 == "老親等" || _row2.C529 == "老人" ? 1 : 0;
        Work += _row2.C549 == "老親等" || _row2.C549 == "老人" ? 1 : 0;
        Work += _row2.C569 == "老親等" || _row2.C569 == "老人" ? 1 : 0;
        Work += _row2.C589 == "老親等" || _row2.C589 == "老人" ? 1 : 0;
        Work += _row2.C609 == "老親等" || _row2.C609 == "老人" ? 1 : 0;
        Work += _row2.C629 == "老親等" || _row2.C629 == "老人" ? 1 : 0;
        _row6.C1080 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1082)) {
        Int32 Work = 0;
        Work += _row2.C449 == "一般" ? 1 : 0;
        Work += _row2.C469 == "一般" ? 1 : 0;
        Work += _row2.C489 == "一般" ? 1 : 0;
        Work += _row2.C509 == "一般" ? 1 : 0;
        Work += _row2.C529 == "一般" ? 1 : 0;
        Work += _row2.C549 == "一般" ? 1 : 0;
        Work += _row2.C569 == "一般" ? 1 : 0;
        Work += _row2.C589 == "一般" ? 1 : 0;
        Work += _row2.C609 == "一般" ? 1 : 0;
        Work += _row2.C629 == "一般" ? 1 : 0;
        _row6.C1082 = Work;
      }
      // Counted only when KOBETU2 C1925 is 0. Any other C1925 value stores 0 even when 特定親族
      // entries exist.
      if (Utility.DataFieldInputCheck(_row6.A_C1336)) {
        if (_row2.C1925 == 0) {
          Int32 Work = 0;
          Work += _row2.C449 == "特定親族" ? 1 : 0;
          Work += _row2.C469 == "特定親族" ? 1 : 0;
          Work += _row2.C489 == "特定親族" ? 1 : 0;
          Work += _row2.C509 == "特定親族" ? 1 : 0;
          Work += _row2.C529 == "特定親族" ? 1 : 0;
          Work += _row2.C549 == "特定親族" ? 1 : 0;
          Work += _row2.C569 == "特定親族" ? 1 : 0;
          Work += _row2.C589 == "特定親族" ? 1 : 0;
          Work += _row2.C609 == "特定親族" ? 1 : 0;
          Work += _row2.C629 == "特定親族" ? 1 : 0;
          _row6.C1336 = Work;
        } else {
          _row6.C1336 = 0;
        }
      }
      // Covers eleven slots: the first pair at C430/C428 and ten more at a stride of 20. A slot
      // counts only when its code is 特別 and its partner column is 同居. C1085 below counts 特別 alone,
      // so C1085 is never below C1084.
      if (Utility.DataFieldInputCheck(_row6.A_C1084)) {
        Int32 Work = 0;
        Work += _row2.C430 == "特別" && _row2.C428 == "同居" ? 1 : 0;
        Work += _row2.C450 == "特別" && _row2.C448 == "同居" ? 1 : 0;
        Work += _row2.C470 == "特別" && _row2.C468 == "同居" ? 1 : 0;
        Work += _row2.C490 == "特別" && _row2.C488 == "同居" ? 1 : 0;
        Work += _row2.C510 == "特別" && _row2.C508 == "同居" ? 1 : 0;
        Work += _row2.C530 == "特別" && _row2.C528 == "同居" ? 1 : 0;
        Work += _row2.C550 == "特別" && _row2.C548 == "同居" ? 1 : 0;
        Work += _row2.C570 == "特別" && _row2.C568 == "同居" ? 1 : 0;
        Work += _row2.C590 == "特別" && _row2.C588 == "同居" ? 1 : 0;
        Work += _row2.C610 == "特別" && _row2.C608 == "同居" ? 1 : 0;
        Work += _row2.C630 == "特別" && _row2.C628 == "同居" ? 1 : 0;
        _row6.C1084 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1085)) {
        Int32 Work = 0;
        Work += _row2.C430 == "特別" ? 1 : 0;
        Work += _row2.C450 == "特別" ? 1 : 0;
        Work += _row2.C470 == "特別" ? 1 : 0;
        Work += _row2.C490 == "特別" ? 1 : 0;
        Work += _row2.C510 == "特別" ? 1 : 0;
        Work += _row2.C530 == "特別" ? 1 : 0;
        Work += _row2.C550 == "特別" ? 1 : 0;
        Work += _row2.C570 == "特別" ? 1 : 0;
        Work += _row2.C590 == "特別" ? 1 : 0;
        Work += _row2.C610 == "特別" ? 1 : 0;
        Work += _row2.C630 == "特別" ? 1 : 0;
        _row6.C1085 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1086)) {
        Int32 Work = 0;
        Work += _row2.C430 == "一般" ? 1 : 0;
        Work += _row2.C450 == "一般" ? 1 : 0;
        Work += _row2.C470 == "一般" ? 1 : 0;
        Work += _row2.C490 == "一般" ? 1 : 0;
        Work += _row2.C510 == "一般" ? 1 : 0;
        Work += _row2.C530 == "一般" ? 1 : 0;
        Work += _row2.C550 == "一般" ? 1 : 0;
        Work += _row2.C570 == "一般" ? 1 : 0;
        Work += _row2.C590 == "一般" ? 1 : 0;
        Work += _row2.C610 == "一般" ? 1 : 0;
        Work += _row2.C630 == "一般" ? 1 : 0;
        _row6.C1086 = Work;
      }
      // The spouse counts when C1076 is non-zero and C1500 is ○. Each dependant slot j counts when
      // its class column C449+20j is non-empty and C1520+20j is ○. For example, j = 2 reads C489
      // and C1560. The (String) casts throw InvalidCastException if a column holds DBNull.
      if (Utility.DataFieldInputCheck(_row6.A_C1264)) {
        Int32 Work = 0;
        Work += _row6.C1076 != 0 && _row2.C1500 == "○" ? 1 : 0;
        for (Int32 j = 0; j <= 9; j++) {
          Work += (String)_rows2[i][$"C{449 + 20 * j}"] != "" && (String)_rows2[i][$"C{1520 + 20 * j}"] == "○" ? 1 : 0;
        }
        _row6.C1264 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1338)) {
        // Only rows with C1925 = 0 take the KOBETU5 amount. Any other value stores 0.
        _row6.C1338 = _row2.C1925 == 0 ? _row5.C1064 : 0;
      }
      // C1011 is added into both C1087 and C1088, while C1009 goes only to C1087 and C1008 and
      // C1010 only to C1088.
      if (Utility.DataFieldInputCheck(_row6.A_C1087)) _row6.C1087 = _row5.C1009 + _row5.C1011;   //うち小規模企業共済等掛金の額
      if (Utility.DataFieldInputCheck(_row6.A_C1088)) _row6.C1088 = _row5.C1008 + _row5.C1010 + _row5.C1011; //社会保険料等の金額

      if (Utility.DataFieldInputCheck(_row6.A_C1089)) _row6.C1089 = _row5.C1012;                                                                    // 生命保険料の控除額
      if (Utility.DataFieldInputCheck(_row6.A_C1090)) _row6.C1090 = _row5.C1013;                                                                    // 地震保険料の控除額
      // Takes the smaller of KOBETU5 C1022 and C1018 through Utility.Smallest.
      if (Utility.DataFieldInputCheck(_row6.A_C1091)) _row6.C1091 = Utility.Smallest(_row5.C1022, _row5.C1018);                                     // 住宅借入金等特別控除の額
      // Written on every call, whatever the flags, so any stored value is replaced by KOBETU5
      // C1049 and C1314 mirrors it.
      _row6.C1313 = _row5.C1049;
      _row6.C1314 = _row6.C1313;

      if (Utility.DataFieldInputCheck(_row6.A_C1315)) _row6.C1315 = _row5.C1047;                                                                    // 所得金額調整控除額
      // Depends on C1076 set a few lines above. A zero special spouse amount clears the
      // spouse-income field.
      if (Utility.DataFieldInputCheck(_row6.A_C1092)) _row6.C1092 = _row6.C1076 != 0 ? _row2.C427 : 0;                                              // 配偶者の合計所得金額
      // The flag read once in Calculate picks the source table. KOBETU4 columns are used when it
      // is true, and KOBETU3 columns otherwise, for this and the five fields after it.
      if (Utility.DataFieldInputCheck(_row6.A_C1154)) _row6.C1154 = _isHokenryoKojoShinkokusyo ? _row4.C1451 : _row3.C764;                          //小規模企業共済等掛金控除額
      if (Utility.DataFieldInputCheck(_row6.A_C1155)) _row6.C1155 = _isHokenryoKojoShinkokusyo ? _row4.C1452 : _row3.C751;                          //損害保険料の金額
      if (Utility.DataFieldInputCheck(_row6.A_C1156)) _row6.C1156 = _isHokenryoKojoShinkokusyo ? _row4.C1454 : _row3.C772;                          //耐震改修特別控除額
      if (Utility.DataFieldInputCheck(_row6.A_C1157)) _row6.C1157 = _isHokenryoKojoShinkokusyo ? _row4.C1455 : _row3.C768;                          //肉用牛特別控除額
      if (Utility.DataFieldInputCheck(_row6.A_C1093)) _row6.C1093 = _isHokenryoKojoShinkokusyo ? _row4.C1456 : _row3.C753;                          //旧長期損害保険料の金額
      if (Utility.DataFieldInputCheck(_row6.A_C1094)) _row6.C1094 = _isHokenryoKojoShinkokusyo ? _row4.C892 : _row3.C758;                           //住宅耐震改修特別控除額の金額
      // Marked only for ages 0 through 17. For example, C418 = 17 gives ○, while 18 or a negative
      // value gives "".
      if (Utility.DataFieldInputCheck(_row6.A_C1095)) _row6.C1095 = 0 <= _row2.C418 && _row2.C418 < 18 ? "○" : "";                                  // 年少扶養親族
      if (Utility.DataFieldInputCheck(_row6.A_C1096)) _row6.C1096 = "";    // 特別障害者である配偶者又は扶養親族
      if (Utility.DataFieldInputCheck(_row6.A_C1097)) _row6.C1097 = _row2.C410 == 1 ? "○" : "";                                                    // 非居住者である親族
      if (Utility.DataFieldInputCheck(_row6.A_C1098)) _row6.C1098 = _row2.C409 == 1 ? "○" : "";                                                    // 障害者
      if (Utility.DataFieldInputCheck(_row6.A_C1099)) _row6.C1099 = _row2.C727 == 1 ? "○" : "";                                                    // 寡婦
      if (Utility.DataFieldInputCheck(_row6.A_C1312)) _row6.C1312 = _row2.C728 == 1 ? "○" : "";                                                    // ひとり親
      if (Utility.DataFieldInputCheck(_row6.A_C1102)) _row6.C1102 = _row2.C416 == 1 ? "○" : "";                                                    // 勤労学生
      // Counts dependant slots whose class is 年少 through SixteenUnder_FuyoSinzoku, which scans the
      // same ten class columns as the counts above.
      if (Utility.DataFieldInputCheck(_row6.A_C1153)) _row6.C1153 = SixteenUnder_FuyoSinzoku(_row2);                                                // 16歳未満扶養親族の数

      // 年末調整停止者対応
      {
        String work;

        work = "";
        // C1107 is ○ when the KSYAIN C28 year, read in the era held by C33, is on or before the
        // processing year from GetNenbun. A 平 year is compared with GetNenbun + 30 and a 令 year
        // with GetNenbun directly. For example, with GetNenbun returning 5, 平 35 or 令 5 qualifies,
        // but 令 6 does not. Any other era value leaves "".
        if (_rowKsyain.C28 > 0) {
          if (_rowKsyain.C33 == "平") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) + 30 ? "○" : "";
          } else if (_rowKsyain.C33 == "令") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1107 = work;

        work = "";
        // Checked only when C1107 stayed empty, so at most one of the two marks is ○. Unlike
        // C1107, this needs an exact year match: with GetNenbun = 5, 令 5 qualifies but 令 4 does
        // not.
        if (_row6.C1107 == "" && _rowKsyain.C25 > 0) {
          if (_rowKsyain.C32 == "平") {
            work = _rowKsyain.C25 == Table_KKIHON.GetNenbun(D) + 30 ? "○" : "";
          } else if (_rowKsyain.C32 == "令") {
            work = _rowKsyain.C25 == Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1106 = work;

        // The era, year, month and day fields copy the C32/C25–C27 group when C1106 is marked and
        // the C33/C28–C30 group when C1107 is marked. With no mark they are cleared to "" or 0.
        // Calculate then turns C1307 into C1108.
        if (_row6.C1106 == "○") {
          _row6.C1307 = _rowKsyain.C32;
        } else if (_row6.C1107 == ("○")) {
          _row6.C1307 = _rowKsyain.C33;
        } else {
          _row6.C1307 = "";
        }

        if (_row6.C1106 == "○") {
          _row6.C1109 = _rowKsyain.C25;
        } else if (_row6.C1107 == "○") {
          _row6.C1109 = _rowKsyain.C28;
        } else {
          _row6.C1109 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1110 = _rowKsyain.C26;
        } else if (_row6.C1107 == "○") {
          _row6.C1110 = _rowKsyain.C29;
        } else {
          _row6.C1110 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1111 = _rowKsyain.C27;
        } else if (_row6.C1107 == "○") {
          _row6.C1111 = _rowKsyain.C30;
        } else {
          _row6.C1111 = 0;
        }
      }
      // Copied on every call, whatever the flags. CalculateYokenAb, CalculateYokenBa and
      // CalculateYokenBb do the same, and Calculate derives C1112 from C1113.
      _row6.C1113 = _row2.C402;
      _row6.C1114 = _row2.C403;
      _row6.C1115 = _row2.C404;
      _row6.C1116 = _row2.C405;
      // 退職手当等の場合
      if (Utility.DataFieldInputCheck(_row6.A_C1118)) {
        // Sums the three KOBETU4 amounts whose paired flag column is 1. For example, C906 = 1 with
        // C905 = 100,000 and C916 = C926 = 0 gives 100,000.
        if (_isHokenryoKojoShinkokusyo) {
          _row6.C1118 = 0;
          _row6.C1118 += _row4.C906 == 1 ? _row4.C905 : 0;
          _row6.C1118 += _row4.C916 == 1 ? _row4.C915 : 0;
          _row6.C1118 += _row4.C926 == 1 ? _row4.C925 : 0;
        } else {
          _row6.C1118 = _row3.C761;
        }
      }

      // 退職手当等の場合
      if (Utility.DataFieldInputCheck(_row6.A_C1119)) {
        // Starts from "" so nothing accumulates across runs. Only when C1315 is non-zero is an
        // adjustment name added. The KOBETU8 name is used when the KKIHON_T_1_1_19 entry is 0 and
        // C1940 is non-empty: C1951 "6" tags it (同配), "7"–"9" tag it (調整), and any other code adds
        // nothing.
        _row6.C1119 = "";
        if (_row6.C1315 != 0) {
          if (D[("KKIHON_T_1_1_19")].I == 0 && _row8.C1940 != "") {
            switch (_row8.C1951) {
              case "6":
                _row6.C1119 += _row8.C1940 + "(同配)";
                break;
              case "7":
              case "8":
              case "9":
                _row6.C1119 += _row8.C1940 + "(調整)";
                break;
            }
          } else {
            Boolean isKoujo1 = false;
            // The KOBETU2 fallback runs only when all twelve listed columns are "0". The four
            // slots at a stride of 30 are then searched, first for a code "6", whose name at
            // C1742+30j is tagged (同配). Only if none is found does the first "7", "8" or "9" get
            // tagged (調整). For example, C1761 "7" with C1791 "6" uses the second slot's name C1772
            // with (同配).
            if (_row2.C726 == "0" && _row2.C1515 == "0" && _row2.C1535 == "0" && _row2.C1555 == "0" && _row2.C1575 == "0" &&
                _row2.C1595 == "0" && _row2.C1615 == "0" && _row2.C1635 == "0" && _row2.C1655 == "0" && _row2.C1675 == "0" &&
                _row2.C1695 == "0" && _row2.C1715 == "0") {
              if (_row2.C1761 != "0" || _row2.C1791 != "0" || _row2.C1821 != "0" || _row2.C1851 != "0") {
                // 同配優先
                for (Int32 j = 0; j <= 3; j++) {
                  if ((String)_rows2[i][$"C{1761 + 30 * j}"] == "6") {
                    _row6.C1119 += ((String)_rows2[i][$"C{1742 + 30 * j}"]) + "(同配)";
                    isKoujo1 = true;
                    break;
                  }
                }
                if (!isKoujo1) {
                  // 同配がない場合調整のみ
                  for (Int32 j = 0; j <= 3; j++) {
                    String work = (String)_rows2[i][$"C{1761 + 30 * j}"];
                    if (work == "7" || work == "8" || work == "9") {
                      _row6.C1119 += ((String)_rows2[i][$"C{1742 + 30 * j}"]) + "(調整)";
                      break;
                    }
                  }
                }
              }
            }
          }
        }
        // The full-width space separates the adjustment name from the collection text. The Trim at
        // the end strips it, because the ideographic space counts as white space. With no
        // adjustment name and C23 ≠ 1, C1119 ends up "". For example, C23 = 1, C39 "X" and C40 ""
        // gives 普通徴収：X.
        _row6.C1119 += "　";

        // 源泉者の記載
        if (_rowKsyain.C23 == 1) {
          if (_rowKsyain.C39 != "") {
            _row6.C1119 += _rowKsyain.C40 != "" ? "普通徴収：" + _rowKsyain.C39 + "(" + _rowKsyain.C40 + ")" : "普通徴収：" + _rowKsyain.C39;
          } else {
            _row6.C1119 += "普通徴収";
          }
        }

        _row6.C1119 = _row6.C1119.Trim();
      }

      if (Utility.DataFieldInputCheck(_row6.A_C1120)) {
        // Written when either previous-job column is non-empty, though only C321 is printed. With
        // C321 empty and C322 set, the trim leaves just (前職分).
        _row6.C1120 = (_row1.C321 != "" || _row1.C322 != "") ? "(前職分)　" + _row1.C321 : "";  // 給与の収支年月／給与支払者の名称
        _row6.C1120 += "　　　";
        _row6.C1120 = _row6.C1120.Trim();
      }

      if (Utility.DataFieldInputCheck(_row6.A_C1121)) {
        // Any of the six previous-job values being non-zero produces the line. The date part is
        // added only when a year, month or day is non-zero. PadLeft(2) pads with spaces, so 3, 4,
        // 5 become 令和 3年 4月 5日退職.
        if (_row1.C323 != 0 || _row1.C324 != 0 || _row1.C325 != 0 || _row1.C326 != 0 || _row1.C327 != 0 || _row1.C328 != 0) {
          String work = _row1.C322 + "　";  // 給与支払者の名称(専従者給与(控除)額の計算に関する明細書)
          if (_row1.C323 != 0 || _row1.C324 != 0 || _row1.C325 != 0) { // 退職年月日(前職分)
            work += string.Format("令和{0}年{1}月{2}日退職", _row1.C323.ToString().PadLeft(2), _row1.C324.ToString().PadLeft(2), _row1.C325.ToString().PadLeft(2));
          }
          _row6.C1121 = work;
        } else {
          _row6.C1121 = "";
        }
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1122)) {
        // The N0 format inserts group separators and drops decimals according to the current
        // culture. For example, 1234567 prints as 1,234,567 under a culture that groups by comma.
        _row6.C1122 = (_row1.C326 != 0 || _row1.C327 != 0 || _row1.C328 != 0) ?
                        ("支払金額　" + _row1.C326.ToString("N0") + "円　徴収税額　" + _row1.C327.ToString("N0") + "円　社会保険料等　" + _row1.C328.ToString("N0") + "円") : "";
      }

      // Uses the same adjustment-name selection as C1119, but with no 普通徴収 prefix. Each non-empty
      // piece becomes its own list entry, and the entries are joined with a full-width space. When
      // C23 is 1 but C39 is empty, nothing is added here, whereas C1119 would still get 普通徴収.
      if (Utility.DataFieldInputCheck(_row6.A_C1125)) {
        _row6.C1125 = "";
        string work = "";
        List<string> koteidisp = new List<string>();
        if (_row6.C1315 != 0) {
          if (D[("KKIHON_T_1_1_19")].I == 0 && _row8.C1940 != "") {
            switch (_row8.C1951) {
              case "6":
                work += _row8.C1940 + "(同配)";
                break;
              case "7":
              case "8":
              case "9":
                work += _row8.C1940 + "(調整)";
                break;
            }
          } else {
            Boolean isKoujo1 = false;
            if (_row2.C726 == "0" && _row2.C1515 == "0" && _row2.C1535 == "0" && _row2.C1555 == "0" && _row2.C1575 == "0" &&
                _row2.C1595 == "0" && _row2.C1615 == "0" && _row2.C1635 == "0" && _row2.C1655 == "0" && _row2.C1675 == "0" &&
                _row2.C1695 == "0" && _row2.C1715 == "0") {
              if (_row2.C1761 != "0" || _row2.C1791 != "0" || _row2.C1821 != "0" || _row2.C1851 != "0") {
                // 同配優先
                for (Int32 j = 0; j <= 3; j++) {
                  if ((String)_rows2[i][$"C{1761 + 30 * j}"] == "6") {
                    work += ((String)_rows2[i][$"C{1742 + 30 * j}"]) + "(同配)";
                    isKoujo1 = true;
                    break;
                  }
                }
                if (!isKoujo1) {
                  // 同配がない場合調整のみ
                  for (Int32 j = 0; j <= 3; j++) {
                    String work3 = (String)_rows2[i][$"C{1761 + 30 * j}"];
                    if (work3 == "7" || work3 == "8" || work3 == "9") {
                      work += ((String)_rows2[i][$"C{1742 + 30 * j}"]) + "(調整)";
                      break;
                    }
                  }
                }
              }
            }
          }
          // Clearing work after storing it keeps the adjustment name out of the collector-name
          // entry built below.
          if (work != "") {
            koteidisp.Add(work);
            work = "";
          }
        }

        // 源泉者の記載
        if (_rowKsyain.C23 == 1) {
          if (_rowKsyain.C39 != "") {
            work += _rowKsyain.C40 != "" ? _rowKsyain.C39 + "(" + _rowKsyain.C40 + ")" : _rowKsyain.C39;
          }
          if (work != "") {
            koteidisp.Add(work);
          }
        }
        _row6.C1125 = string.Join("　", koteidisp.ToArray()).Trim();
      }

      // The eight previous-job fields copy KOBETU1 C321–C328 one to one, each under its own flag.
      if (Utility.DataFieldInputCheck(_row6.A_C1129)) _row6.C1129 = _row1.C321;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/支給人員
      if (Utility.DataFieldInputCheck(_row6.A_C1130)) _row6.C1130 = _row1.C322;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/給与支払者の名称
      if (Utility.DataFieldInputCheck(_row6.A_C1131)) _row6.C1131 = _row1.C323;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/退職年月日/年
      if (Utility.DataFieldInputCheck(_row6.A_C1132)) _row6.C1132 = _row1.C324;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/退職年月日/月
      if (Utility.DataFieldInputCheck(_row6.A_C1133)) _row6.C1133 = _row1.C325;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/退職年月日/日
      if (Utility.DataFieldInputCheck(_row6.A_C1134)) _row6.C1134 = _row1.C326;   // 前職の給与収入/支払金額
      if (Utility.DataFieldInputCheck(_row6.A_C1135)) _row6.C1135 = _row1.C327;   // 前職の給与収入/所得税徴収税額
      if (Utility.DataFieldInputCheck(_row6.A_C1136)) _row6.C1136 = _row1.C328;   // 前職の給与収入/源泉徴収保険料

      // Set on every call from KSYAIN C23, independent of any A_ flag.
      _row6.C1137 = _rowKsyain.C23 == 1 ? "○" : "";

      //処理B
      if (_row6.A_C1178 == 4) {
        // With flag 4, C1178 is recomputed as C1022 rounded down by Utility.RoundDown(…, 2) when
        // C1022 exceeds C1018, and 0 otherwise. Any other flag keeps the stored value and only
        // passes it through the same rounding.
        _row6.C1178 = _row5.C1022 > _row5.C1018 ? Utility.RoundDown(_row5.C1022, (Int32)2) : 0;
      } else {
        _row6.C1178 = Utility.RoundDown(_row6.C1178, (Int32)2);
      }

      // GengoNo turns the era held in C1305 into the value stored in C1179. C1186 below does the
      // same from C1306.
      _row6.C1179 = Utility.GengoNo(_row6.C1305);

      String work2;

      work2 = "";
      // Maps the label in C1183 to its two-digit code. Any label not listed, including null,
      // leaves work2 at "", so C1184 is cleared. For example, 認(特特) gives 22. The second switch
      // applies the same table from C1190 to C1191.
      switch (_row6.C1183) {
        case "住":
          work2 = "01";
          break;
        case "認":
          work2 = "02";
          break;
        case "増":
          work2 = "03";
          break;
        case "震":
          work2 = "04";
          break;
        case "住(特)":
          work2 = "11";
          break;
        case "認(特)":
          work2 = "12";
          break;
        case "増(特)":
          work2 = "13";
          break;
        case "住(特特)":
          work2 = "21";
          break;
        case "認(特特)":
          work2 = "22";
          break;
        case "震(特特)":
          work2 = "24";
          break;
        case "住(特特特)":
          work2 = "31";
          break;
        case "認(特特特)":
          work2 = "32";
          break;
        case "震(特特特)":
          work2 = "34";
          break;
        case "住(特家)":
          work2 = "41";
          break;
        case "認(特家)":
          work2 = "42";
          break;
        case "震(特家)":
          work2 = "44";
          break;
      }
      _row6.C1184 = work2;

      _row6.C1186 = Utility.GengoNo(_row6.C1306);

      work2 = "";
      switch (_row6.C1190) {
        case "住":
          work2 = "01";
          break;
        case "認":
          work2 = "02";
          break;
        case "増":
          work2 = "03";
          break;
        case "震":
          work2 = "04";
          break;
        case "住(特)":
          work2 = "11";
          break;
        case "認(特)":
          work2 = "12";
          break;
        case "増(特)":
          work2 = "13";
          break;
        case "住(特特)":
          work2 = "21";
          break;
        case "認(特特)":
          work2 = "22";
          break;
        case "震(特特)":
          work2 = "24";
          break;
        case "住(特特特)":
          work2 = "31";
          break;
        case "認(特特特)":
          work2 = "32";
          break;
        case "震(特特特)":
          work2 = "34";
          break;
        case "住(特家)":
          work2 = "41";
          break;
        case "認(特家)":
          work2 = "42";
          break;
        case "震(特家)":
          work2 = "44";
          break;
      }
      _row6.C1191 = work2;

      // 摘要欄
      Tekiyoran_eTax(D, _row2, _row6, _row8, true, true);  //e-Tax版
      // Must follow Tekiyoran_eTax, because it copies the C1175/C1176 lines that call just
      // rebuilt.
      Tekiyoran_eLTAX(D, _row2, _row6);                   //eLTAX版

      // 国外扶養親族(1～4人目)
      KokugaiFuyo(_row6);

        //様式Aでは所得控除額計算による年調年税額は配偶者特別控除などを反映していないので表示しない
        _row6.C1311 = "";
    }

    // 様式Bの計算
    private void CalculateYokenAb(Int32 i, DataManager D, DB.KSYAIN1Row _rowKsyain, DataRow[] _rows2, DB.KOBETU1Row _row1, DB.KOBETU2Row _row2, DB.KOBETU5Row _row5, DB.KOBETU6Row _row6, DB.KOBETU8Row _row8) {
      //170G年調対応------------------開始

      if (Utility.DataFieldInputCheck(_row6.A_C1066)) _row6.C1066 = _row5.C1005;                                                                    // 支払金額
      // 様式Ｂ path: income-based amounts are zeroed, and dependant counts and status marks are taken
      // from KOBETU2 only when C401 is 0 or 1. Any other C401 value leaves the counts at 0 and the
      // marks at "".
      if (Utility.DataFieldInputCheck(_row6.A_C1067)) _row6.C1067 = 0;                                                                              // 給与所得控除後の金額
      if (Utility.DataFieldInputCheck(_row6.A_C1310)) _row6.C1310 = 0;                                                                              // 給与所得控除後の金額(調整控除後)
      if (Utility.DataFieldInputCheck(_row6.A_C1068)) _row6.C1068 = 0;                                                                              // 所得控除の額の合計額
      if (Utility.DataFieldInputCheck(_row6.A_C1070)) _row6.C1070 = _row5.C1006;                                                                    // 源泉徴収すべき税額
      // Besides C401 being 0 or 1, C421 must be non-empty, C420 must be 0 or more, and the first
      // non-empty of C672, C651, C642 must be 有. For example, C672 "" with C651 "無" gives "" even
      // when C642 is 有.
      if (Utility.DataFieldInputCheck(_row6.A_C1071)) _row6.C1071 = (_row2.C401 == 0 || _row2.C401 == 1) ? (
          _row2.C421 != "" && 0 <= _row2.C420 && ((_row2.C672 == "有") || (_row2.C672 == "" && _row2.C651 == "有") || (_row2.C672 == "" && _row2.C651 == "" && _row2.C642 == "有")) ? "○" : "") :
          ""; // 老人控除対象配偶者
      // Either C401 0/1 with C1071 marked, or C401 = 2 with C1073 marked, together with C420 of 70
      // or more. C1073 is not written anywhere in this code, so its stored value is used.
      if (Utility.DataFieldInputCheck(_row6.A_C1075)) _row6.C1075 = ((_row2.C401 == 0 || _row2.C401 == 1) && _row6.C1071 == "○" && _row2.C420 >= 70) || (_row2.C401 == 2 && _row6.C1073 == "○" && _row2.C420 >= 70) ? "○" : "";                                  // 配偶者(特定)
      if (Utility.DataFieldInputCheck(_row6.A_C1076)) _row6.C1076 = 0;                                                                              // 配偶者特別控除額
      if (Utility.DataFieldInputCheck(_row6.A_C1077)) {
        Int32 Work = 0;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          Work += _row2.C449 == "特定扶養" ? 1 : 0;
          Work += _row2.C469 == "特定扶養" ? 1 : 0;
          Work += _row2.C489 == "特定扶養" ? 1 : 0;
          Work += _row2.C509 == "特定扶養" ? 1 : 0;
          Work += _row2.C529 == "特定扶養" ? 1 : 0;
          Work += _row2.C549 == "特定扶養" ? 1 : 0;
          Work += _row2.C569 == "特定扶養" ? 1 : 0;
          Work += _row2.C589 == "特定扶養" ? 1 : 0;
          Work += _row2.C609 == "特定扶養" ? 1 : 0;
          Work += _row2.C629 == "特定扶養" ? 1 : 0;
        }
        _row6.C1077 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1079)) {
        Int32 Work = 0;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          Work += _row2.C449 == "老親等" ? 1 : 0;
          Work += _row2.C469 == "老親等" ? 1 : 0;
          Work += _row2.C489 == "老親等" ? 1 : 0;
          Work += _row2.C509 == "老親等" ? 1 : 0;
          Work += _row2.C529 == "老親等" ? 1 : 0;
          Work += _row2.C549 == "老親等" ? 1 : 0;
          Work += _row2.C569 == "老親等" ? 1 : 0;
          Work += _row2.C589 == "老親等" ? 1 : 0;
          Work += _row2.C609 == "老親等" ? 1 : 0;
          Work += _row2.C629 == "老親等" ? 1 : 0;
        }
        _row6.C1079 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1080)) {
        Int32 Work = 0;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          Work += _row2.C449 == "老親等" || _row2.C449 == "老人" ? 1 : 0;
          Work += _row2.C469 == "老親等" || _row2.C469 == "老人" ? 1 : 0;
          Work += _row2.C489 == "老親等" || _row2.C489 == "老人" ? 1 : 0;
          Work += _row2.C509 == "老親等" || _row2.C509 == "老人" ? 1 : 0;
          Work += _row2.C529 == "老親等" || _row2.C529 == "老人" ? 1 : 0;
          Work += _row2.C549 == "老親等" || _row2.C549 == "老人" ? 1 : 0;
          Work += _row2.C569 == "老親等" || _row2.C569 == "老人" ? 1 : 0;
          Work += _row2.C589 == "老親等" || _row2.C589 == "老人" ? 1 : 0;
          Work += _row2.C609 == "老親等" || _row2.C609 == "老人" ? 1 : 0;
          Work += _row2.C629 == "老親等" || _row2.C629 == "老人" ? 1 : 0;
        }
        _row6.C1080 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1082)) {
        Int32 Work = 0;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          Work += _row2.C449 == "一般" ? 1 : 0;
          Work += _row2.C469 == "一般" ? 1 : 0;
          Work += _row2.C489 == "一般" ? 1 : 0;
          Work += _row2.C509 == "一般" ? 1 : 0;
          Work += _row2.C529 == "一般" ? 1 : 0;
          Work += _row2.C549 == "一般" ? 1 : 0;
          Work += _row2.C569 == "一般" ? 1 : 0;
          Work += _row2.C589 == "一般" ? 1 : 0;
          Work += _row2.C609 == "一般" ? 1 : 0;
          Work += _row2.C629 == "一般" ? 1 : 0;
        }
        _row6.C1082 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1336)) {
        Int32 Work = 0;
        // Needs an X_NENBUN entry above 7, and for each 特定親族 slot an amount at C447+20j above
        // 580,000 and at most 1,000,000. For example, 580,000 is excluded while 580,001 and
        // 1,000,000 count.
        if (D[("X_NENBUN")].I > 7 && (_row2.C401 == 0 || _row2.C401 == 1)) {
          Work += _row2.C449 == "特定親族" && 580_000 < _row2.C447 && _row2.C447 <= 1000000 ? 1 : 0;
          Work += _row2.C469 == "特定親族" && 580_000 < _row2.C467 && _row2.C467 <= 1000000 ? 1 : 0;
          Work += _row2.C489 == "特定親族" && 580_000 < _row2.C487 && _row2.C487 <= 1000000 ? 1 : 0;
          Work += _row2.C509 == "特定親族" && 580_000 < _row2.C507 && _row2.C507 <= 1000000 ? 1 : 0;
          Work += _row2.C529 == "特定親族" && 580_000 < _row2.C527 && _row2.C527 <= 1000000 ? 1 : 0;
          Work += _row2.C549 == "特定親族" && 580_000 < _row2.C547 && _row2.C547 <= 1000000 ? 1 : 0;
          Work += _row2.C569 == "特定親族" && 580_000 < _row2.C567 && _row2.C567 <= 1000000 ? 1 : 0;
          Work += _row2.C589 == "特定親族" && 580_000 < _row2.C587 && _row2.C587 <= 1000000 ? 1 : 0;
          Work += _row2.C609 == "特定親族" && 580_000 < _row2.C607 && _row2.C607 <= 1000000 ? 1 : 0;
          Work += _row2.C629 == "特定親族" && 580_000 < _row2.C627 && _row2.C627 <= 1000000 ? 1 : 0;
        }
        _row6.C1336 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1084)) {
        Int32 Work = 0;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          Work += _row2.C430 == "特別" && _row2.C428 == "同居" ? 1 : 0;
          Work += _row2.C450 == "特別" && _row2.C448 == "同居" ? 1 : 0;
          Work += _row2.C470 == "特別" && _row2.C468 == "同居" ? 1 : 0;
          Work += _row2.C490 == "特別" && _row2.C488 == "同居" ? 1 : 0;
          Work += _row2.C510 == "特別" && _row2.C508 == "同居" ? 1 : 0;
          Work += _row2.C530 == "特別" && _row2.C528 == "同居" ? 1 : 0;
          Work += _row2.C550 == "特別" && _row2.C548 == "同居" ? 1 : 0;
          Work += _row2.C570 == "特別" && _row2.C568 == "同居" ? 1 : 0;
          Work += _row2.C590 == "特別" && _row2.C588 == "同居" ? 1 : 0;
          Work += _row2.C610 == "特別" && _row2.C608 == "同居" ? 1 : 0;
          Work += _row2.C630 == "特別" && _row2.C628 == "同居" ? 1 : 0;
        }
        _row6.C1084 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1085)) {
        Int32 Work = 0;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          Work += _row2.C430 == "特別" ? 1 : 0;
          Work += _row2.C450 == "特別" ? 1 : 0;
          Work += _row2.C470 == "特別" ? 1 : 0;
          Work += _row2.C490 == "特別" ? 1 : 0;
          Work += _row2.C510 == "特別" ? 1 : 0;
          Work += _row2.C530 == "特別" ? 1 : 0;
          Work += _row2.C550 == "特別" ? 1 : 0;
          Work += _row2.C570 == "特別" ? 1 : 0;
          Work += _row2.C590 == "特別" ? 1 : 0;
          Work += _row2.C610 == "特別" ? 1 : 0;
          Work += _row2.C630 == "特別" ? 1 : 0;
        }
        _row6.C1085 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1086)) {
        Int32 Work = 0;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          Work += _row2.C430 == "一般" ? 1 : 0;
          Work += _row2.C450 == "一般" ? 1 : 0;
          Work += _row2.C470 == "一般" ? 1 : 0;
          Work += _row2.C490 == "一般" ? 1 : 0;
          Work += _row2.C510 == "一般" ? 1 : 0;
          Work += _row2.C530 == "一般" ? 1 : 0;
          Work += _row2.C550 == "一般" ? 1 : 0;
          Work += _row2.C570 == "一般" ? 1 : 0;
          Work += _row2.C590 == "一般" ? 1 : 0;
          Work += _row2.C610 == "一般" ? 1 : 0;
          Work += _row2.C630 == "一般" ? 1 : 0;
        }
        _row6.C1086 = Work;
      }
      // The spouse counts when C1071 or C1073 is ○ and C1500 is ○. A dependant counts when its
      // class is one of the five listed and C1520+20j is ○. After year 7, a 特定親族 with an amount in
      // the 580,000–1,000,000 range also counts. The (decimal) cast needs a decimal column and
      // throws on DBNull.
      if (Utility.DataFieldInputCheck(_row6.A_C1264)) {
        Int32 Work = 0;
        Work += (_row6.C1071 == "○" || _row6.C1073 == "○") && _row2.C1500 == "○" ? 1 : 0;
        List<String> KoujoHanteiArray = new List<String> { "老親等", "老人", "一般", "特定扶養", "年少" };

        if (D[("X_NENBUN")].I <= 7) {
          for (Int32 j = 0; j <= 9; j++) {
            Int32 jj = 20 * j;
            if (KoujoHanteiArray.Contains((String)_rows2[i][$"C{449 + jj}"]) && (String)_rows2[i][$"C{1520+jj}"] == "○") {
              Work++;
            }
          }
        } else {
          for (Int32 j = 0; j <= 9; j++) {
            Int32 jj = 20 * j;
            String work1 = (String)_rows2[i][$"C{449 + jj}"];
            decimal work2 = (decimal)_rows2[i][$"C{447+jj}"];
            if (KoujoHanteiArray.Contains(work1) || (work1 == "特定親族" && 580_000 < work2 && work2 <= 1000000)) {
              if ((String)_rows2[i][$"C{1520+jj}"] == "○") Work++; ;
            }
          }
        }
        _row6.C1264 = Work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1338)) {
        _row6.C1338 = 0;
      }
      // Unlike 様式Ａ, only C1009 feeds C1087 and only C1008 feeds C1088. KOBETU5 C1010 and C1011 are
      // not used here.
      if (Utility.DataFieldInputCheck(_row6.A_C1087)) _row6.C1087 = _row5.C1009;   //うち小規模企業共済等掛金の額
      if (Utility.DataFieldInputCheck(_row6.A_C1088)) _row6.C1088 = _row5.C1008;   //社会保険料等の金額

      if (Utility.DataFieldInputCheck(_row6.A_C1089)) _row6.C1089 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1090)) _row6.C1090 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1091)) _row6.C1091 = 0;
      // Written on every call, whatever the flags, so 様式Ｂ always ends with zero in both fields.
      _row6.C1313 = 0;
      _row6.C1314 = 0;

      if (Utility.DataFieldInputCheck(_row6.A_C1315)) _row6.C1315 = 0;
      // Reads C1071 and C1073 after C1071 was rebuilt above, so the spouse income is kept only for
      // a marked spouse.
      if (Utility.DataFieldInputCheck(_row6.A_C1092)) _row6.C1092 = (_row6.C1071 == "○" || _row6.C1073 == "○") ? _row2.C427 : 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1154)) _row6.C1154 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1155)) _row6.C1155 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1156)) _row6.C1156 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1157)) _row6.C1157 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1093)) _row6.C1093 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1094)) _row6.C1094 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1095)) _row6.C1095 = 0 <= _row2.C418 && _row2.C418 < 18 ? "○" : "";
      // ○ only when C401 is 2. CalculateYokenAa and CalculateYokenBa store "" here instead.
      if (Utility.DataFieldInputCheck(_row6.A_C1096)) _row6.C1096 = _row2.C401 == 2 ? "○" : "";
      if (Utility.DataFieldInputCheck(_row6.A_C1097)) {
        String work = String.Empty;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          if (_row2.C410 == 1) {
            work = "○";
          }
        }
        _row6.C1097 = work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1098)) {
        String work = String.Empty;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          if (_row2.C409 == 1) {
            work = "○";
          }
        }
        _row6.C1098 = work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1099)) {
        String work = String.Empty;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          if (_row2.C727 == 1) {
            work = "○";
          }
        }
        _row6.C1099 = work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1312)) {
        String work = String.Empty;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          if (_row2.C728 == 1) {
            work = "○";
          }
        }
        _row6.C1312 = work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1102)) {
        String work = String.Empty;
        if (_row2.C401 == 0 || _row2.C401 == 1) {
          if (_row2.C416 == 1) {
            work = "○";
          }
        }
        _row6.C1102 = work;
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1153)) _row6.C1153 = SixteenUnder_FuyoSinzoku(_row2);

      // 年末調整停止者対応
      {
        String work;

        work = "";
        if (_rowKsyain.C28 > 0) {
          if (_rowKsyain.C33 == "平") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) + 30 ? "○" : "";
          } else if (_rowKsyain.C33 == "令") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1107 = work;

        work = "";
        if (_row6.C1107 == "" && _rowKsyain.C25 > 0) {
          if (_rowKsyain.C32 == "平") {
            work = _rowKsyain.C25 == Table_KKIHON.GetNenbun(D) + 30 ? "○" : "";
          } else if (_rowKsyain.C32 == "令") {
            work = _rowKsyain.C25 == Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1106 = work;

        if (_row6.C1106 == "○") {
          _row6.C1307 = _rowKsyain.C32;
        } else if (_row6.C1107 == ("○")) {
          _row6.C1307 = _rowKsyain.C33;
        } else {
          _row6.C1307 = "";
        }

        if (_row6.C1106 == "○") {
          _row6.C1109 = _rowKsyain.C25;
        } else if (_row6.C1107 == "○") {
          _row6.C1109 = _rowKsyain.C28;
        } else {
          _row6.C1109 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1110 = _rowKsyain.C26;
        } else if (_row6.C1107 == "○") {
          _row6.C1110 = _rowKsyain.C29;
        } else {
          _row6.C1110 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1111 = _rowKsyain.C27;
        } else if (_row6.C1107 == "○") {
          _row6.C1111 = _rowKsyain.C30;
        } else {
          _row6.C1111 = 0;
        }
      }
      _row6.C1113 = _row2.C402;
      _row6.C1114 = _row2.C403;
      _row6.C1115 = _row2.C404;
      _row6.C1116 = _row2.C405;
      // 退職手当等の場合
      if (Utility.DataFieldInputCheck(_row6.A_C1118)) {
        _row6.C1118 = 0;
      }
      // 退職手当等の場合
      if (Utility.DataFieldInputCheck(_row6.A_C1119)) {
        // 様式Ｂ carries only the ordinary-collection text in C1119, with no adjustment name. Without
        // C23 = 1 the field is cleared.
        if (_rowKsyain.C23 == 1) {
          if (_rowKsyain.C39 != "") {
            _row6.C1119 = _rowKsyain.C40 != "" ? "普通徴収：" + _rowKsyain.C39 + "(" + _rowKsyain.C40 + ")" : "普通徴収：" + _rowKsyain.C39;
          } else {
            _row6.C1119 = "普通徴収";
          }
        } else {
          _row6.C1119 = "";
        }
      }

      if (Utility.DataFieldInputCheck(_row6.A_C1120)) {
        // C401 = 3 adds 丙欄適用 after a full-width space. Every other value gives 年調未済 alone.
        _row6.C1120 = (_row2.C401 == 3) ? "年調未済　丙欄適用" : "年調未済";  // 給与の収支年月
      }
      if (Utility.DataFieldInputCheck(_row6.A_C1121)) _row6.C1121 = "";  // 給与支払者の名称(前職/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/給与支払者の名称)
      if (Utility.DataFieldInputCheck(_row6.A_C1122)) _row6.C1122 = "";  // 前職分1円未満切捨等(前職分の ○ 印に伴う調整金額)
      if (Utility.DataFieldInputCheck(_row6.A_C1125)) {
        _row6.C1125 = "";
        String work = "";
        List<String> koteidisp = new List<string>();
        work = (_row2.C401 == 3) ? "年調未済　丙欄適用" : "年調未済";  // 給与の収支年月
        if (work != "") {
          koteidisp.Add(work);
          work = "";
        }

        // 源泉者の記載
        if (_rowKsyain.C23 == 1) {
          if (_rowKsyain.C39 != "") {
            if (_rowKsyain.C40 != "") {
              work += _rowKsyain.C39 + "(" + _rowKsyain.C40 + ")";
            } else {
              work += _rowKsyain.C39;
            }
          }
          if (work != "") {
            koteidisp.Add(work);
          }
        }
        _row6.C1125 = string.Join("　", koteidisp.ToArray()).Trim();
      }

      // The previous-job fields are cleared instead of being copied from KOBETU1, so KOBETU1 is
      // read only for the note at the end of this method.
      if (Utility.DataFieldInputCheck(_row6.A_C1129)) _row6.C1129 = "";   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/支給人員
      if (Utility.DataFieldInputCheck(_row6.A_C1130)) _row6.C1130 = "";   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/給与支払者の名称
      if (Utility.DataFieldInputCheck(_row6.A_C1131)) _row6.C1131 = 0;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/退職年月日/年
      if (Utility.DataFieldInputCheck(_row6.A_C1132)) _row6.C1132 = 0;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/退職年月日/月
      if (Utility.DataFieldInputCheck(_row6.A_C1133)) _row6.C1133 = 0;   // 前職の給与収入/給与支払者の名称(専従者給与(控除)額の計算に関する明細書)/退職年月日/日
      if (Utility.DataFieldInputCheck(_row6.A_C1134)) _row6.C1134 = 0;   // 前職の給与収入/支払金額
      if (Utility.DataFieldInputCheck(_row6.A_C1135)) _row6.C1135 = 0;   // 前職の給与収入/所得税徴収税額
      if (Utility.DataFieldInputCheck(_row6.A_C1136)) _row6.C1136 = 0;   // 前職の給与収入/源泉徴収保険料

      _row6.C1137 = _rowKsyain.C23 == 1 ? "○" : "";

      //処理B
      if (_row6.A_C1178 == 4) {
        // Flag 4 means zero here, because 様式Ｂ keeps no housing-loan result. Other flags keep the
        // stored value after Utility.RoundDown(…, 2).
        _row6.C1178 = 0;
      } else {
        _row6.C1178 = Utility.RoundDown(_row6.C1178, (Int32)2);
      }

      _row6.C1179 = Utility.GengoNo(_row6.C1305);

      // Same label-to-code table as in CalculateYokenAa, written straight into C1184, with the
      // default branch clearing unlisted labels.
      switch (_row6.C1183) {
        case "住":
          _row6.C1184 = "01";
          break;
        case "認":
          _row6.C1184 = "02";
          break;
        case "増":
          _row6.C1184 = "03";
          break;
        case "震":
          _row6.C1184 = "04";
          break;
        case "住(特)":
          _row6.C1184 = "11";
          break;
        case "認(特)":
          _row6.C1184 = "12";
          break;
        case "増(特)":
          _row6.C1184 = "13";
          break;
        case "住(特特)":
          _row6.C1184 = "21";
          break;
        case "認(特特)":
          _row6.C1184 = "22";
          break;
        case "震(特特)":
          _row6.C1184 = "24";
          break;
        case "住(特特特)":
          _row6.C1184 = "31";
          break;
        case "認(特特特)":
          _row6.C1184 = "32";
          break;
        case "震(特特特)":
          _row6.C1184 = "34";
          break;
        case "住(特家)":
          _row6.C1184 = "41";
          break;
        case "認(特家)":
          _row6.C1184 = "42";
          break;
        case "震(特家)":
          _row6.C1184 = "44";
          break;
        default:
          _row6.C1184 = "";
          break;
      }

      _row6.C1186 = Utility.GengoNo(_row6.C1306);

      switch (_row6.C1190) {
        case "住":
          _row6.C1191 = "01";
          break;
        case "認":
          _row6.C1191 = "02";
          break;
        case "増":
          _row6.C1191 = "03";
          break;
        case "震":
          _row6.C1191 = "04";
          break;
        case "住(特)":
          _row6.C1191 = "11";
          break;
        case "認(特)":
          _row6.C1191 = "12";
          break;
        case "増(特)":
          _row6.C1191 = "13";
          break;
        case "住(特特)":
          _row6.C1191 = "21";
          break;
        case "認(特特)":
          _row6.C1191 = "22";
          break;
        case "震(特特)":
          _row6.C1191 = "24";
          break;
        case "住(特特特)":
          _row6.C1191 = "31";
          break;
        case "認(特特特)":
          _row6.C1191 = "32";
          break;
        case "震(特特特)":
          _row6.C1191 = "34";
          break;
        case "住(特家)":
          _row6.C1191 = "41";
          break;
        case "認(特家)":
          _row6.C1191 = "42";
          break;
        case "震(特家)":
          _row6.C1191 = "44";
          break;
        default:
          _row6.C1191 = "";
          break;
      }

      // 摘要欄
      Tekiyoran_eTax(D, _row2, _row6, _row8, true, false);  //e-Tax版
      Tekiyoran_eLTAX(D, _row2, _row6);                   //eLTAX版

      // 国外扶養親族(1～4人目)
      KokugaiFuyo(_row6);

      //年調未済用メッセージ追加
      if (_row5.A_C1001 == 0 || _row5.A_C1001 == 4) {
        // The note is set only when KOBETU5 A_C1001 is 0 or 4 and some previous-job amount is
        // non-zero. The early return keeps it from being cleared by the last line.
        if (_row1.C326 != 0 || _row1.C327 != 0 || _row1.C328 != 0) {	//出力「年調後」、「年調前」のみ表示
          _row6.C1311 = "(注)年末調整の対象とならないため、前職分の金額は含まれておりません。";
          return;
        }
      }
      _row6.C1311 = "";
    }

    // 様式Ｄの計算
    private void CalculateYokenBa(Int32 i, DataManager D, DB.KSYAIN1Row _rowKsyain, DataRow[] _rows2, DB.KOBETU2Row _row2, DB.KOBETU5Row _row5, DB.KOBETU6Row _row6, DB.KOBETU8Row _row8) {
      //170G年調対応------------------開始

      if (Utility.DataFieldInputCheck(_row6.A_C1315)) {
        // 様式Ｄ path for C401 = 0 with C1066 up to 20,000,000. The adjustment amount applies only
        // when C1066 exceeds 8,500,000 and at least one trigger holds. The triggers are a non-zero
        // C1085, a ○ among ten C1534+20j columns or eight C1759/C1760+30j columns, or C1097 being
        // ○. C1085 and C1097 are not recomputed in this method, so their stored values decide.
        if (_row6.C1066 > 8500000) {
          List<string> work = new List<string>();
          for (Int32 j = 0; j <= 9; j++) {
            work.Add((String)_rows2[i][$"C{1534 + 20 * j}"]);
          }
          for (var j = 0; j <= 3; j++) {
            work.Add((String)_rows2[i][$"C{1760+30*j}"]);
            work.Add((String)_rows2[i][$"C{1759+30*j}"]);
          }

          if (_row6.C1085 > 0 || work.Contains("○") || _row6.C1097 == "○") {
            // Ten percent of the excess over 8,500,000, rounded up through Utility.RoundUp and
            // capped at 150,000. For example, C1066 = 9,000,000 gives 50,000, and 12,000,000 gives
            // 350,000, which is capped to 150,000.
            Decimal work0 = Utility.NegativeToZero(Utility.RoundUp((_row6.C1066 - 8500000) * 0.1M, 0));
            _row6.C1315 = work0 < 150000 ? work0 : 150000;
          } else {
            _row6.C1315 = 0;
          }
        } else {
          _row6.C1315 = 0;
        }
      }

      // Salary after the income deduction comes from HoteiUtility for C1066 and C1925, less the
      // C1315 just computed, floored at 0. C1315 must therefore be settled before this line.
      if (Utility.DataFieldInputCheck(_row6.A_C1067)) _row6.C1067 = Utility.NegativeToZero(HoteiUtility.GetAmountOfSalaryAfterDeductionOfSalaryIncome(_row6.C1066, _row2.C1925) - _row6.C1315);     // 給与所得控除後の金額
      // Only records with an empty C1316 carry the amount into C1310. Any text in C1316 stores 0.
      if (Utility.DataFieldInputCheck(_row6.A_C1310)) _row6.C1310 = String.IsNullOrEmpty(_row6.C1316) ? _row6.C1067 : 0;

      // Uses C1310 from the line above, so the order matters. With C1316 non-empty the basic
      // deduction is 0, and C1314 mirrors C1313 either way.
      if (String.IsNullOrEmpty(_row6.C1316)) {   // 中途就職者ではない場合
        _row6.C1313 = HoteiUtility.GetKisoKoujo(D[("X_NENBUN")].I, _row2.C1925, _row6.C1310);       // 基礎控除額
      } else {
        _row6.C1313 = 0;
      }
      _row6.C1314 = _row6.C1313;
      if (Utility.DataFieldInputCheck(_row6.A_C1095)) _row6.C1095 = 0 <= _row2.C418 && _row2.C418 < 18 ? "○" : "";                  // 年少扶養親族
      if (Utility.DataFieldInputCheck(_row6.A_C1096)) _row6.C1096 = "";                                                             // 特別障害者である勤労学生、配偶者又は扶養親族

      // With C1071 ○, C1076 is a fixed amount chosen by the C1310 band, and the higher set applies
      // when C1075 is also ○. For example, C1310 = 9,200,000 gives 320,000 with C1075 ○ and
      // 260,000 without it. Above 10,000,000 it is 0.
      if (Utility.DataFieldInputCheck(_row6.A_C1076)) {     // 配偶者特別控除額
        Decimal Work = 0;
        Decimal SalaryIncome = 0;
        Decimal SpousesTotalIncome = 0;
        if (_row6.C1071 == "○") {
          SalaryIncome = _row6.C1310;

          if (_row6.C1075 == "○") {
            if (SalaryIncome <= 9000000) {
              Work = 480000;
            } else if (SalaryIncome <= 9500000) {
              Work = 320000;
            } else if (SalaryIncome <= 10000000) {
              Work = 160000;
            } else {
              Work = 0;
            }
          } else {
            if (SalaryIncome <= 9000000) {
              Work = 380000;
            } else if (SalaryIncome <= 9500000) {
              Work = 260000;
            } else if (SalaryIncome <= 10000000) {
              Work = 130000;
            } else {
              Work = 0;
            }
          }
        } else {

          // Otherwise the amount depends on both C1310 and the spouse income in C1092. The lower
          // cutoff is 580,000 when C1925 is 0 and 480,000 otherwise. For example, C1310 =
          // 8,000,000 with C1092 = 1,020,000 gives 310,000. C1310 above 10,000,000 matches no
          // band, so Work stays 0.
          SalaryIncome = _row6.C1310;
          SpousesTotalIncome = _row6.C1092;

          if (SalaryIncome <= 9000000) {
            if (SpousesTotalIncome <= (_row2.C1925 == 0 ? 580000 : 480000)) {
              Work = 0;
            } else if (SpousesTotalIncome <= 950000) {
              Work = 380000;
            } else if (SpousesTotalIncome <= 1000000) {
              Work = 360000;
            } else if (SpousesTotalIncome <= 1050000) {
              Work = 310000;
            } else if (SpousesTotalIncome <= 1100000) {
              Work = 260000;
            } else if (SpousesTotalIncome <= 1150000) {
              Work = 210000;
            } else if (SpousesTotalIncome <= 1200000) {
              Work = 160000;
            } else if (SpousesTotalIncome <= 1250000) {
              Work = 110000;
            } else if (SpousesTotalIncome <= 1300000) {
              Work = 60000;
            } else if (SpousesTotalIncome <= 1330000) {
              Work = 30000;
            } else {
              Work = 0;
            }
          } else if (SalaryIncome <= 9500000) {
            if (SpousesTotalIncome <= (_row2.C1925 == 0 ? 580000 : 480000)) {
              Work = 0;
            } else if (SpousesTotalIncome <= 950000) {
              Work = 260000;
            } else if (SpousesTotalIncome <= 1000000) {
              Work = 240000;
            } else if (SpousesTotalIncome <= 1050000) {
              Work = 210000;
            } else if (SpousesTotalIncome <= 1100000) {
              Work = 180000;
            } else if (SpousesTotalIncome <= 1150000) {
              Work = 140000;
            } else if (SpousesTotalIncome <= 1200000) {
              Work = 110000;
            } else if (SpousesTotalIncome <= 1250000) {
              Work = 80000;
            } else if (SpousesTotalIncome <= 1300000) {
              Work = 40000;
            } else if (SpousesTotalIncome <= 1330000) {
              Work = 20000;
            } else {
              Work = 0;
            }
          } else if (SalaryIncome <= 10000000) {
            if (SpousesTotalIncome <= (_row2.C1925 == 0 ? 580000 : 480000)) {
              Work = 0;
            } else if (SpousesTotalIncome <= 950000) {
              Work = 130000;
            } else if (SpousesTotalIncome <= 1000000) {
              Work = 120000;
            } else if (SpousesTotalIncome <= 1050000) {
              Work = 110000;
            } else if (SpousesTotalIncome <= 1100000) {
              Work = 90000;
            } else if (SpousesTotalIncome <= 1150000) {
              Work = 70000;
            } else if (SpousesTotalIncome <= 1200000) {
              Work = 60000;
            } else if (SpousesTotalIncome <= 1250000) {
              Work = 40000;
            } else if (SpousesTotalIncome <= 1300000) {
              Work = 20000;
            } else if (SpousesTotalIncome <= 1330000) {
              Work = 10000;
            } else {
              Work = 0;
            }
          }
        }

        _row6.C1076 = Work;
      }

      // Summed only for 0 < C1066 ≤ 20,000,000. The counts are weighted per person, and (C1080 −
      // C1079) removes the 老親等 already counted in C1079. For example, C1077 = 1, C1079 = 1, C1080
      // = 2 and C1082 = 0 contribute 630,000 + 580,000 + 480,000 = 1,690,000. C1087 and C1091 are
      // not part of this sum.
      if (Utility.DataFieldInputCheck(_row6.A_C1068)) {
        if (_row6.C1066 > 0 && _row6.C1066 <= 20000000) {
          Decimal Work = 0;
          Work += _row6.C1076;
          Work += _row6.C1077 * 630000 + _row6.C1079 * 580000 + (_row6.C1080 - _row6.C1079) * 480000 + _row6.C1082 * 380000;
          Work += _row6.C1084 * 350000 + _row6.C1085 * 400000 + _row6.C1086 * 270000;
          Work += _row6.C1088;
          Work += _row6.C1089;
          Work += _row6.C1090;
          Work += (_row6.C1097 == "○") ? 400000 : 0;
          Work += (_row6.C1098 == "○") ? 270000 : 0;
          Work += (_row6.C1099 == "○") ? 270000 : 0;
          Work += (_row6.C1312 == "○") ? 350000 : 0;
          Work += (_row6.C1102 == "○") ? 270000 : 0;
          Work += _row6.C1313;
          Work += _row6.C1338;
          _row6.C1068 = Work;
        } else {
          _row6.C1068 = 0;
        }
      }

      if (Utility.DataFieldInputCheck(_row6.A_C1070)) {
        // The taxable amount, C1067 − C1068, is rounded down through Utility.RoundDown(…, 3) and
        // floored at 0. The bands then apply a rate minus a fixed amount, and the results meet at
        // each boundary. For example, 1,950,000 gives 97,500 under both the 5% and 10% rules, and
        // 3,000,000 gives 300,000 − 97,500 = 202,500.
        Decimal Work = Utility.NegativeToZero(Utility.RoundDown((_row6.C1067 - _row6.C1068), 3));

        if (Work <= 1950000) {
          Work = Work * 0.05M;
        } else if (1950000 < Work && Work <= 3300000) {
          Work = Work * 0.10M - 97500;
        } else if (3300000 < Work && Work <= 6950000) {
          Work = Work * 0.20M - 427500;
        } else if (6950000 < Work && Work <= 9000000) {
          Work = Work * 0.23M - 636000;
        } else if (9000000 < Work && Work <= 18000000) {
          Work = Work * 0.33M - 1536000;
        } else if (18000000 < Work && Work <= 40000000) {
          Work = Work * 0.40M - 2796000;
        } else if (40000000 < Work) {
          Work = Work * 0.45M - 4796000;
        }

        // The rounded-down C1091 is taken off the band result and the difference floored at 0. The
        // remainder is multiplied by 1.021 and passed through Utility.RoundDown(…, 2). For
        // example, 202,500 with C1091 = 0 becomes 206,752.5 before that rounding.
        Work = Utility.NegativeToZero(Work - Utility.RoundDown(_row6.C1091, 2));    // 控除限度調整後
        Work = Utility.RoundDown(Work * 1.021000M, 2);

        _row6.C1070 = Work;
      }

      // 年末調整停止者対応
      {
        String work;

        work = "";
        // The same retirement-stop selection as in CalculateYokenAa: C1107 from the C28 year on or
        // before the processing year, and C1106 from an exact C25 match only when C1107 is empty.
        if (_rowKsyain.C28 > 0) {
          if (_rowKsyain.C33 == "平") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) + 30 ? "○" : "";
          } else if (_rowKsyain.C33 == "令") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1107 = work;

        work = "";
        if (_row6.C1107 == "" && _rowKsyain.C25 > 0) {
          if (_rowKsyain.C32 == "平") {
            work = _rowKsyain.C25 == (Table_KKIHON.GetNenbun(D) + 30) ? "○" : "";
          } else if (_rowKsyain.C32 == "令") {
            work = _rowKsyain.C25 == Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1106 = work;

        if (_row6.C1106 == "○") {
          _row6.C1307 = _rowKsyain.C32;
        } else if (_row6.C1107 == ("○")) {
          _row6.C1307 = _rowKsyain.C33;
        } else {
          _row6.C1307 = "";
        }

        if (_row6.C1106 == "○") {
          _row6.C1109 = _rowKsyain.C25;
        } else if (_row6.C1107 == "○") {
          _row6.C1109 = _rowKsyain.C28;
        } else {
          _row6.C1109 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1110 = _rowKsyain.C26;
        } else if (_row6.C1107 == "○") {
          _row6.C1110 = _rowKsyain.C29;
        } else {
          _row6.C1110 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1111 = _rowKsyain.C27;
        } else if (_row6.C1107 == "○") {
          _row6.C1111 = _rowKsyain.C30;
        } else {
          _row6.C1111 = 0;
        }
      }

      _row6.C1113 = _row2.C402;
      _row6.C1114 = _row2.C403;
      _row6.C1115 = _row2.C404;
      _row6.C1116 = _row2.C405;
      // Set from KSYAIN C23 on every call, regardless of flags.
      _row6.C1137 = _rowKsyain.C23 == 1 ? "○" : "";

      //処理B
      _row6.C1178 = Utility.RoundDown(_row6.C1178, (Int32)2);

      _row6.C1179 = Utility.GengoNo(_row6.C1305);

      String work2;

      work2 = "";
      // The as cast matches the other switches. A null C1183 matches no case and leaves C1184 at
      // "".
      switch (_row6.C1183 as String) {
        case "住":
          work2 = "01";
          break;
        case "認":
          work2 = "02";
          break;
        case "増":
          work2 = "03";
          break;
        case "震":
          work2 = "04";
          break;
        case "住(特)":
          work2 = "11";
          break;
        case "認(特)":
          work2 = "12";
          break;
        case "増(特)":
          work2 = "13";
          break;
        case "住(特特)":
          work2 = "21";
          break;
        case "認(特特)":
          work2 = "22";
          break;
        case "震(特特)":
          work2 = "24";
          break;
        case "住(特特特)":
          work2 = "31";
          break;
        case "認(特特特)":
          work2 = "32";
          break;
        case "震(特特特)":
          work2 = "34";
          break;
        case "住(特家)":
          work2 = "41";
          break;
        case "認(特家)":
          work2 = "42";
          break;
        case "震(特家)":
          work2 = "44";
          break;
      }
      _row6.C1184 = work2;

      _row6.C1186 = Utility.GengoNo(_row6.C1306);

      work2 = "";
      switch (_row6.C1190) {
        case "住":
          work2 = "01";
          break;
        case "認":
          work2 = "02";
          break;
        case "増":
          work2 = "03";
          break;
        case "震":
          work2 = "04";
          break;
        case "住(特)":
          work2 = "11";
          break;
        case "認(特)":
          work2 = "12";
          break;
        case "増(特)":
          work2 = "13";
          break;
        case "住(特特)":
          work2 = "21";
          break;
        case "認(特特)":
          work2 = "22";
          break;
        case "震(特特)":
          work2 = "24";
          break;
        case "住(特特特)":
          work2 = "31";
          break;
        case "認(特特特)":
          work2 = "32";
          break;
        case "震(特特特)":
          work2 = "34";
          break;
        case "住(特家)":
          work2 = "41";
          break;
        case "認(特家)":
          work2 = "42";
          break;
        case "震(特家)":
          work2 = "44";
          break;
      }
      _row6.C1191 = work2;

      // 摘要欄

      Tekiyoran_eTax(D, _row2, _row6, _row8, false, true);  //e-Tax版
      // Ba passes (false, true) to Tekiyoran_eTax above. The spouse remark line is therefore
      // started only when C1092 is within the 580,000 or 480,000 cutoff, and the spouse detail
      // columns are copied only when C1076 is non-zero.
      Tekiyoran_eLTAX(D, _row2, _row6);                   //eLTAX版

      // 国外扶養親族(1～4人目)
      KokugaiFuyo(_row6);

      //様式Dの場合の年調年税額メッセージはRow側で直接記載しているが設定を残しておく
      _row6.C1311 = "";

    }

    // 様式Ｄの計算→所得控除超過の場合
    private void CalculateYokenBb(DataManager D, DB.KSYAIN1Row _rowKsyain, DB.KOBETU2Row _row2, DB.KOBETU5Row _row5, DB.KOBETU6Row _row6, DB.KOBETU8Row _row8) {
      //170G年調対応------------------開始

      if (Utility.DataFieldInputCheck(_row6.A_C1067)) _row6.C1067 = 0;     // 給与所得控除後の金額
      if (Utility.DataFieldInputCheck(_row6.A_C1310)) _row6.C1310 = 0;

      _row6.C1313 = 0;       // 基礎控除額
      _row6.C1314 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1315)) _row6.C1315 = 0;
      if (Utility.DataFieldInputCheck(_row6.A_C1095)) _row6.C1095 = 0 <= _row2.C418 && _row2.C418 < 18 ? "○" : "";                  // 年少扶養親族
      // ○ only when C401 is 2. CalculateYokenBa instead stores "" here.
      if (Utility.DataFieldInputCheck(_row6.A_C1096)) _row6.C1096 = _row2.C401 == 2 ? "○" : "";  // 特別障害者である配偶者又は扶養親族

      if (Utility.DataFieldInputCheck(_row6.A_C1076)) _row6.C1076 = 0;

      if (Utility.DataFieldInputCheck(_row6.A_C1068)) _row6.C1068 = 0;
      // Overrides the flag Calculate set and does not write C1070 itself, so the stored tax value
      // is left as it was.
      _row6.A_C1070 = (Byte)0x02;

      // 年末調整停止者対応
      {
        String work;

        work = "";
        // Same retirement-stop selection as the other three paths, feeding C1307, which Calculate
        // converts into C1108 afterwards.
        if (_rowKsyain.C28 > 0) {
          if (_rowKsyain.C33 == "平") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) + 30 ? "○" : "";
          } else if (_rowKsyain.C33 == "令") {
            work = _rowKsyain.C28 <= Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1107 = work;

        work = "";
        if (_row6.C1107 == "" && _rowKsyain.C25 > 0) {
          if (_rowKsyain.C32 == "平") {
            work = _rowKsyain.C25 == Table_KKIHON.GetNenbun(D) + 30 ? "○" : "";
          } else if (_rowKsyain.C32 == "令") {
            work = _rowKsyain.C25 == Table_KKIHON.GetNenbun(D) ? "○" : "";
          }
        }
        _row6.C1106 = work;

        if (_row6.C1106 == "○") {
          _row6.C1307 = _rowKsyain.C32;
        } else if (_row6.C1107 == ("○")) {
          _row6.C1307 = _rowKsyain.C33;
        } else {
          _row6.C1307 = "";
        }

        if (_row6.C1106 == "○") {
          _row6.C1109 = _rowKsyain.C25;
        } else if (_row6.C1107 == "○") {
          _row6.C1109 = _rowKsyain.C28;
        } else {
          _row6.C1109 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1110 = _rowKsyain.C26;
        } else if (_row6.C1107 == "○") {
          _row6.C1110 = _rowKsyain.C29;
        } else {
          _row6.C1110 = 0;
        }

        if (_row6.C1106 == "○") {
          _row6.C1111 = _rowKsyain.C27;
        } else if (_row6.C1107 == "○") {
          _row6.C1111 = _rowKsyain.C30;
        } else {
          _row6.C1111 = 0;
        }
      }

      _row6.C1113 = _row2.C402;
      _row6.C1114 = _row2.C403;
      _row6.C1115 = _row2.C404;
      _row6.C1116 = _row2.C405;
      // Set from KSYAIN C23 on every call, regardless of flags.
      _row6.C1137 = _rowKsyain.C23 == 1 ? "○" : "";

      //処理B
      _row6.C1178 = Utility.RoundDown(_row6.C1178, (Int32)2);

      // GengoNo turns the eras in C1305 and C1306 into C1179 and C1186, as in the other paths.
      _row6.C1179 = Utility.GengoNo(_row6.C1305);

      switch (_row6.C1183) {
        case "住":
          _row6.C1184 = "01";
          break;
        case "認":
          _row6.C1184 = "02";
          break;
        case "増":
          _row6.C1184 = "03";
          break;
        case "震":
          _row6.C1184 = "04";
          break;
        case "住(特)":
          _row6.C1184 = "11";
          break;
        case "認(特)":
          _row6.C1184 = "12";
          break;
        case "増(特)":
          _row6.C1184 = "13";
          break;
        case "住(特特)":
          _row6.C1184 = "21";
          break;
        case "認(特特)":
          _row6.C1184 = "22";
          break;
        case "震(特特)":
          _row6.C1184 = "24";
          break;
        case "住(特特特)":
          _row6.C1184 = "31";
          break;
        case "認(特特特)":
          _row6.C1184 = "32";
          break;
        case "震(特特特)":
          _row6.C1184 = "34";
          break;
        case "住(特家)":
          _row6.C1184 = "41";
          break;
        case "認(特家)":
          _row6.C1184 = "42";
          break;
        case "震(特家)":
          _row6.C1184 = "44";
          break;
        default:
          _row6.C1184 = "";
          break;
      }

      _row6.C1186 = Utility.GengoNo(_row6.C1306);

      switch (_row6.C1190) {
        case "住":
          _row6.C1191 = "01";
          break;
        case "認":
          _row6.C1191 = "02";
          break;
        case "増":
          _row6.C1191 = "03";
          break;
        case "震":
          _row6.C1191 = "04";
          break;
        case "住(特)":
          _row6.C1191 = "11";
          break;
        case "認(特)":
          _row6.C1191 = "12";
          break;
        case "増(特)":
          _row6.C1191 = "13";
          break;
        case "住(特特)":
          _row6.C1191 = "21";
          break;
        case "認(特特)":
          _row6.C1191 = "22";
          break;
        case "震(特特)":
          _row6.C1191 = "24";
          break;
        case "住(特特特)":
          _row6.C1191 = "31";
          break;
        case "認(特特特)":
          _row6.C1191 = "32";
          break;
        case "震(特特特)":
          _row6.C1191 = "34";
          break;
        case "住(特家)":
          _row6.C1191 = "41";
          break;
        case "認(特家)":
          _row6.C1191 = "42";
          break;
        case "震(特家)":
          _row6.C1191 = "44";
          break;
        default:
          _row6.C1191 = "";
          break;
      }

      // 摘要欄

      Tekiyoran_eTax(D, _row2, _row6, _row8, false, false);  //e-Tax版
      // Bb passes (false, false), so the spouse details are copied when C1071 or C1073 is ○, and
      // no (調整) tag is looked up.
      Tekiyoran_eLTAX(D, _row2, _row6);                   //eLTAX版

      // 国外扶養親族(1～4人目)
      KokugaiFuyo(_row6);

      //様式Dの場合の年調年税額メッセージはRow側で直接記載しているが設定を残しておく
      _row6.C1311 = "";
    }

    /// <summary>	年末調整を行う対象親族等の16歳未満扶養親族の数を抽出 </summary>
    private Int32 SixteenUnder_FuyoSinzoku(DB.KOBETU2Row row2_) {
      //「1」  Int32型 の宣言
      Int32 Value_ = 0;

      //「2」  Loop文の開始
      for (Int32 i = 0; i <= 10 - 1; i++) {
        // Scans the ten class columns C449 through C629 at a stride of 20 and counts the ones
        // equal to 年少. A DBNull in any of them throws at the cast.
        if ((String)row2_[("C" + Convert.ToString(449 + 20 * i))] == "年少") {    // C449,C469,C489,....C609,C629
          Value_ = Value_ + 1;
        }
      }

      //「3」  計算処理結果を返す
      return Value_;
    }


    /// <summary>
    /// Returns "" when Name_ is empty. Otherwise it writes the relation, a colon only when a
    /// relation is given, the name, and (年少) when FuyoKubun_ is 年少. For example, ("A", "子", "年少")
    /// gives 子:A(年少), and ("A", "", "一般") gives A.
    /// </summary>
    String Tekiyoran(String Name_, String Zokugara_, String FuyoKubun_) {
      return $"{(Name_ != String.Empty ? Zokugara_ : String.Empty)}{(Name_ != String.Empty ? (Zokugara_ != String.Empty ? ":" : String.Empty) : String.Empty)}{(Name_ != String.Empty ? Name_ : String.Empty)}{(Name_ != String.Empty ? (FuyoKubun_ == "年少" ? "(年少)" : String.Empty) : String.Empty)}";
    }

    // 摘要欄の作成
    private void Tekiyoran_eTax(DataManager D, DB.KOBETU2Row row2_, DB.KOBETU6Row row6_, DB.KOBETU8Row row8_, Boolean isYoken1_A_, Boolean isYoken2_a_) {
      // Width limit for each of the two remark lines C1175 and C1176. Characters for which
      // IsHalfWidth returns true count 1 and all others count 2.
      const Int32 TEKIYO_BUNKATSU_TEKISEN = 92; //摘要域２分割端数
      Int32 iIndex = 1;

      Int32 Index1 = 0; //控除対象扶養親族カウンタ
      Int32 Index2 = 0; //摘要欄記載の扶養親族カウンタ
      Int32 Index3 = 0; //16歳未満扶養親族カウンタ
      Int32 Index4 = 0; //摘要欄記載の16歳未満扶養親族カウンタ
      Int32 Flg = 0; //1:文字数カウント途中 2:文字数カウント停止 3:最後の配偶者(or扶養親族)

      Int32 Work1 = 0; //摘要1行目の文字数
      Int32 Work2 = 0; //摘要2行目の文字数
      Int32 Work = 0;
      String wk1 = "";
      String wk2 = "";
      String wk = "";
      String TaishokuNo = "";

      // Clears the remark lines and the fixed and overflow column ranges before refilling. Slots
      // left unused by this record then do not keep names from an earlier calculation.
      row6_.C1175 = "";
      row6_.C1176 = "";

      for (Int32 CellIndex1 = 1193; CellIndex1 <= 1252; CellIndex1++) {
        row6_[$"C{CellIndex1}"] = "";
      }
      for (Int32 CellIndex2 = 1269; CellIndex2 < 1290; CellIndex2++) {
        row6_[$"C{CellIndex2}"] = "";
      }
      for (Int32 CellIndex3 = 1291; CellIndex3 <= 1302; CellIndex3++) {
        row6_[$"C{CellIndex3}"] = "";
      }

      row6_.C1323 = row6_.C1324 = row6_.C1325 = row6_.C1326 = "";

      //「調整B」の存在チェック
      if (isYoken2_a_ && row6_.C1315 != 0) {
        // TaishokuNo is the column key of the one dependant to tag (調整), and it is searched only
        // when isYoken2_a_ holds and C1315 is non-zero. A KOBETU8 key is accepted when it names
        // slot i and C1535+20i is not "0". For example, KOBETU_D_2_C481 matches i = 2 when C1575
        // is not "0".
        if (D[("KKIHON_T_1_1_19")].I == 0 && row8_.C1950 != "") {
          //前提条件が揃った場合（「初項目＝同配優先」または「所得調整控除項目＝（V列＝1 or U列＝1）かつ　X列＝調整控除」)
          for (var i = 0; i <= 9; i++) {
            if (row8_.C1950 == $"KOBETU_D_2_C{441 + 20 * i}" && row2_[$"C{1535 + 20 * i}"].ToString() != "0") {
              TaishokuNo = row8_.C1950;
              break;
            }
          }
        } else if (!(row2_.C726 == "1" || row2_.C1515 == "2")) {
          //「調整B」があるかをチェック。あった場合はTaishokunoに配偶者名列のCNを格納する
          for (var i = 0; i <= 9; i++) {
            // Without a usable KOBETU8 key, and unless C726 is "1" or C1515 is "2", the first slot
            // whose C1535+20i is not "0" becomes the tagged one.
            if (row2_[$"C{1535 + 20 * i}"].ToString() != "0") {
              TaishokuNo = $"KOBETU_D_2_C{441 + 20 * i}";
              break;
            }
          }
        }
      }

      //③ 配偶者の記載をする
      //--１つ目の配偶者＋年少の配偶者の記載
      if (isYoken1_A_ && isYoken2_a_) {
        if (row2_.C430 != "" && row6_.C1071 == "") {
          wk1 = ((String)row2_.C1500) == "○" ? row2_.C421 + "(同配)(非居住者)" : row2_.C421 + "(同配)";
          foreach (var wkWk1 in wk1) {
            Work1 += Hand.Fendevio.Lambda.Controls.Row.IsHalfWidth(wkWk1.ToString()) ? 1 : 2;
          }
          Flg = 1;
        }
      } else if (!isYoken1_A_ && isYoken2_a_) {
        if (row2_.C430 != "" && row6_.C1071 == "") {
          // With only isYoken2_a_ set, the spouse is written only when C1092 is at most 580,000
          // for C1925 = 0, or at most 480,000 otherwise.
          if (row6_.C1092 <= (row2_.C1925 == 0 ? 580000 : 480000)) {
            wk1 = ((String)row2_.C1500) == "○" ? row2_.C421 + "(同配)(非居住者)" : row2_.C421 + "(同配)";
            foreach (var wkWk1 in wk1) {
              Work1 += Hand.Fendevio.Lambda.Controls.Row.IsHalfWidth(wkWk1.ToString()) ? 1 : 2;
            }
            Flg = 1;
          }
        }
      } else {
        // When isYoken2_a_ is false, whatever isYoken1_A_ is, the spouse line also needs C401 to
        // be 0 or 1.
        if (row2_.C401 == 0 || row2_.C401 == 1) {
          if (row2_.C430 != "" && row6_.C1071 == "") {
            wk1 = ((String)row2_.C1500) == "○" ? row2_.C421 + "(同配)(非居住者)" : row2_.C421 + "(同配)";
            foreach (var wkWk1 in wk1) {
              Work1 += Hand.Fendevio.Lambda.Controls.Row.IsHalfWidth(wkWk1.ToString()) ? 1 : 2;
            }
            Flg = 1;
          }
        }
      }
      //行頭③を記入するifを辞めたことに伴い、調整Bがない且つ、同居老親等のみのケースでは③が記入されない状態となったため、以下を加えた
      if (isYoken1_A_ && !isYoken2_a_ || !isYoken1_A_ && !isYoken2_a_) {
        if (row6_.C1071 == "○" || row6_.C1073 == "○") {
          row6_.C1193 = row2_.C1503;
          row6_.C1194 = row2_.C421;
          row6_.C1195 = row2_.C1500;
          row6_.C1196 = row2_.C1502;
          row6_.C1269 = row2_.C1505;
        }
      } else {
        if (row6_.C1076 != 0) {
          row6_.C1193 = row2_.C1503;
          row6_.C1194 = row2_.C421;
          row6_.C1195 = row2_.C1500;
          row6_.C1196 = row2_.C1502;
          row6_.C1269 = row2_.C1505;
        }
      }

      //控除対象扶養親族の記入
      for (Int32 i = 0; i < 10; i++) {
        Int32 ii = i * 20;
        Boolean isTeisei = false;
        // The four classes always count as listed dependants. 特定親族 counts when isYoken2_a_ is
        // true; otherwise it needs an X_NENBUN entry above 7 and an amount in the
        // 580,000–1,000,000 range. Other classes, including 年少, are handled by the next loop.
        switch ((String)row2_[$"C{449 + ii}"]) {
          case "老親等":
          case "老人":
          case "一般":
          case "特定扶養":
            isTeisei = true;
            break;
          case "特定親族":
						if (isYoken2_a_) {
							isTeisei = true;
						} else {
							decimal manBirth = (decimal)row2_[$"C{447 + ii}"];
							if (D[("X_NENBUN")].I > 7 && 580_000 < manBirth && manBirth <= 1000000) {
								isTeisei = true;
							}
						}
            break;
        }

        if (isTeisei) {
          //解答と摘要の記入
          if (Index1 < 4) {
            row6_[$"C{1197 + 4 * Index1}"] = row2_[$"C{1523 + ii}"].ToString();
            row6_[$"C{1198 + 4 * Index1}"] = Convert.ToString(row2_[$"C{441 + ii}"]);
            row6_[$"C{1199 + 4 * Index1}"] = row2_[$"C{1982 + ii}"];
            row6_[$"C{1200 + 4 * Index1}"] = row2_[$"C{1522 + ii}"];
            row6_[$"C{1270 + Index1}"] = row2_[$"C{1524 + ii}"];
          } else {
            if (Flg == 3) continue;
            // Overflow entries are numbered from 1 by iIndex. The code from C1982+ii is added in
            // parentheses, and (調整) is added when the slot's key equals TaishokuNo. The width is
            // measured before deciding which line the entry joins.
            wk = $"({iIndex}){row2_[$"C{441 + ii}"]}";
            if (row2_[$"C{1982 + ii}"].ToString() != "") {
              wk += $"({row2_[$"C{1982 + ii}"]})";
            }
            wk += $"KOBETU_D_2_C{441 + ii}" == TaishokuNo ? "(調整)" : "";
            Work = 0;
            foreach (var wkWk in wk) {
              Work += Hand.Fendevio.Lambda.Controls.Row.IsHalfWidth(wkWk.ToString()) ? 1 : 2;
            }
            switch (Flg) {
              case 0:
                row6_[$"C{1229 + 2 * Index2}"] = $"({iIndex})";
                row6_[$"C{1291 + Index2}"] = row2_[$"C{441 + ii}"];
                row6_[$"C{1230 + 2 * Index2}"] = row2_[$"C{1522 + ii}"];
                row6_[$"C{1278 + Index2}"] = row2_[$"C{1524 + ii}"];
                wk1 = wk;
                Work1 = Work;
                Flg = 1;
                break;
              case 1:
                row6_[$"C{1229 + 2 * Index2}"] = $"({iIndex})";
                row6_[$"C{1291 + Index2}"] = row2_[$"C{441 + ii}"];
                row6_[$"C{1230 + 2 * Index2}"] = row2_[$"C{1522 + ii}"];
                row6_[$"C{1278 + Index2}"] = row2_[$"C{1524 + ii}"];
                if (Work1 + Work + 1 <= TEKIYO_BUNKATSU_TEKISEN) {
                  wk1 = wk1 + " " + wk;
                  Work1 += Work + 1;
                } else {
                  wk2 = wk;
                  Work2 = Work;
                  Flg = 2;
                }
                break;
              case 2:
                if (Work2 + Work + 1 <= TEKIYO_BUNKATSU_TEKISEN) {
                  row6_[$"C{1229 + 2 * Index2}"] = $"({iIndex})";
                  row6_[$"C{1291 + Index2}"] = row2_[$"C{441 + ii}"];
                  row6_[$"C{1230 + 2 * Index2}"] = row2_[$"C{1522 + ii}"];
                  row6_[$"C{1278 + Index2}"] = row2_[$"C{1524 + ii}"];
                  wk2 = wk2 + " " + wk;
                  Work2 += Work + 1;
                } else {
                  Flg = 3;
                }
                break;
            }
            iIndex += 1;
            Index2 += 1;
          }
          Index1 += 1;
        }
      }

      //年少扶養親族の記載
      for (Int32 i = 0; i < 10; i++) {
        // Handles 年少 the same way. The first four fill C1213+4k through C1216+4k and C1274+k, and
        // later ones overflow into the remark lines with (年少) and, when C1520 is ○, (非居住者). iIndex
        // carries on from the dependant loop, so numbering continues.
        if ((String)row2_[$"C{449 + 20 * i}"] == "年少") {
          if (Index3 < 4) {
            row6_[$"C{1213 + 4 * Index3}"] = row2_[$"C{1523 + 20 * i}"];
            row6_[$"C{1214 + 4 * Index3}"] = Convert.ToString(row2_[$"C{441 + 20 * i}"]);
            row6_[$"C{1215 + 4 * Index3}"] = row2_[$"C{1520 + 20 * i}"];
            row6_[$"C{1216 + 4 * Index3}"] = row2_[$"C{1522 + 20 * i}"];
            row6_[$"C{1274 + Index3}"] = row2_[$"C{1524 + 20 * i}"];
            Index3 += 1;
          } else {
            if (Flg == 3) continue;
            wk = $"({iIndex}){row2_[$"C{441 + 20 * i}"]}(年少){((String)row2_[$"C{1520 + 20 * i}"] == "○" ? "(非居住者)" : "")}";
            Work = 0;
            foreach (var wkWk in wk) {
              Work += Hand.Fendevio.Lambda.Controls.Row.IsHalfWidth(wkWk.ToString()) ? 1 : 2;
            }
            switch (Flg) {
              case 0:
                row6_[$"C{1241 + 2 * Index4}"] = $"({iIndex})";
                row6_[$"C{1297 + Index4}"] = row2_[$"C{441 + 20 * i}"];
                row6_[$"C{1242 + 2 * Index4}"] = row2_[$"C{1522 + 20 * i}"];
                row6_[$"C{1284 + Index4}"] = row2_[$"C{1524 + 20 * i}"];
                wk1 = wk;
                Work1 = Work;
                Flg = 1;
                break;
              case 1:
                row6_[$"C{1241 + 2 * Index4}"] = $"({iIndex})";
                row6_[$"C{1297 + Index4}"] = row2_[$"C{441 + 20 * i}"];
                row6_[$"C{1242 + 2 * Index4}"] = row2_[$"C{1522 + 20 * i}"];
                row6_[$"C{1284 + Index4}"] = row2_[$"C{1524 + 20 * i}"];
                if (Work1 + Work + 1 <= TEKIYO_BUNKATSU_TEKISEN) {
                  wk1 = $"{wk1} {wk}";
                  Work1 += Work + 1;
                } else {
                  wk2 = wk;
                  Work2 = Work;
                  Flg = 2;
                }
                break;
              case 2:
                if (Work2 + Work + 1 <= TEKIYO_BUNKATSU_TEKISEN) {
                  row6_[$"C{1241 + 2 * Index4}"] = $"({iIndex})";
                  row6_[$"C{1297 + Index4}"] = row2_[$"C{441 + 20 * i}"];
                  row6_[$"C{1242 + 2 * Index4}"] = row2_[$"C{1522 + 20 * i}"];
                  row6_[$"C{1284 + Index4}"] = row2_[$"C{1524 + 20 * i}"];
                  wk2 = $"{wk2} {wk}";
                  Work2 += Work + 1;
                } else {
                  Flg = 3;
                };
                break;
            }
            iIndex += 1;
            Index3 += 1;
            // Index4 stops advancing once the lines are full, so the retirement entry below takes
            // the next overflow column slot that is still free.
            if (Flg < 3) Index4 += 1;
          }
        }
      }

      //7.6.1x 退職手当有 摘要欄出力
      if (GetTekiyoFlg(D, row2_)) {
        // The retirement holder goes into the next 年少 overflow group when Index4 is 5 or less, and
        // into C1323–C1326 otherwise. For example, Index4 = 2 writes C1245, C1299, C1246 and
        // C1286.
        if (Index4 <= 5) {
          row6_[$"C{1241 + 2 * Index4}"] = "(退)";
          row6_[$"C{1297 + Index4}"] = row2_.C1902;
          row6_[$"C{1242 + 2 * Index4}"] = row2_.C1916;
          row6_[$"C{1284 + Index4}"] = row2_.C1921;
        } else {
          row6_.C1323 = "(退)";
          row6_.C1326 = row2_.C1902;
          row6_.C1324 = row2_.C1916;
          row6_.C1325 = row2_.C1921;
        }
      }

      // Stores the two lines that Tekiyoran_eLTAX and Calculate read next, then clears the three
      // retirement-holder fields so a record without one shows nothing.
      row6_.C1175 = wk1; //源泉摘要
      row6_.C1176 = wk2; //源泉摘要
      row6_.C1317 = ""; //配偶者記入欄 
      row6_.C1318 = ""; //配偶者記入欄
      row6_.C1319 = ""; //配偶者記入欄

      if (GetTekiyoFlg(D, row2_)) {
        //「摘要欄」の記載
        //「退職手当等」を選んだ場合は必ず「(退)」が入り、「配偶者か扶養親族(年調のみに記載あり。e-Tax版では入らない)」、「区分」、「誕生日」の情報はあるため、Setする

        var taishokuTsuji = "(退)" + row2_.C1902;
        var tekiyoYmd = "";
        // 配偶者 when C1904 is ○. Otherwise the label is 扶養親族 up to year 7 or when C1913 is at most
        // 580,000, 特定親族 for 580,000 < C1913 ≤ 1,230,000, and "" above that. For example, year 8
        // with C1913 = 600,000 gives 特定親族.
        if (row2_.C1904 == "○") {
          tekiyoYmd = "配偶者";
        } else if (D[("X_NENBUN")].I <= 7) {
          tekiyoYmd = "扶養親族";
        } else if (row2_.C1913 <= 580000) {
          tekiyoYmd = "扶養親族";
        } else if (580000 < row2_.C1913 && row2_.C1913 <= 1230000) {
          tekiyoYmd = "特定親族";
        } else {
          tekiyoYmd = "";
        }

        // The era comes from Utility.GengoFromShort applied to C1906, followed by year, month and
        // day printed without padding.
        var Birthday = $"{Utility.GengoFromShort(row2_.C1906)}{row2_.C1907}年{row2_.C1908}月{row2_.C1909}日生";

        //結果摘要欄
        row6_.C1317 = String.Join(" ", taishokuTsuji, tekiyoYmd, Birthday);

        //配偶者記入欄
        row6_.C1318 = row2_.C1910.Replace("\r", "").Replace("\n", "");

        //退職者該当
        var shogaiao = "";
        var kyogozyuju = "";
        var kyogozMan = "";
        var hitorioya = "";

        //区分
        switch (row2_.C1912) {
          // The disability class text comes first. When C1914 is non-empty, the non-resident code
          // is appended after a space, or stands alone if no class text was set.
          case "一般":
            shogaiao = "一般の障害者";
            break;
          case "特別":
            shogaiao = "特別障害者";
            break;
        }
        //居住者であるかどうか・・・非居住者である場合を記載
        if (row2_.C1914 != "") {
          switch (row2_.C1914) {
            case "配偶者":
              kyogozyuju = "非居住者";
              break;
            case "30歳未満又は70歳以上":
              kyogozyuju = "01";
              break;
            case "留学":
              kyogozyuju = "02";
              break;
            case "障害者":
              kyogozyuju = "03";
              break;
            case "38万円以上の支払":
              kyogozyuju = "04";
              break;
          }
          if (shogaiao == "") {
            shogaiao = kyogozyuju;
          } else {
            shogaiao = $"{shogaiao} {kyogozyuju}";
          }
        }
        //控除対象配偶者
        kyogozMan = $"{row2_.C1913:#,0}円";
        if (shogaiao == "") {
          shogaiao = kyogozMan;
        } else {
          shogaiao = $"{shogaiao} {kyogozMan}";
        }

        //原則、ひとり親か寡婦適用となることは無い（寡婦ならば配偶者の部分にあるため）が一応記入する
        if (row2_.C1950 != "") {
          // Only 寡婦 or ひとり親 is copied into the text, and it is appended after a space.
          switch (row2_.C1950) {
            case "寡婦":
            case "ひとり親":
              hitorioya = row2_.C1950;
              break;
          }
          shogaiao = $"{shogaiao} {hitorioya}";
        }

        row6_.C1319 = shogaiao;
      }

      // The notice appears whenever any of the three retirement-holder fields is non-empty, and is
      // cleared otherwise.
      if (!String.IsNullOrEmpty(row6_.C1317) || !String.IsNullOrEmpty(row6_.C1318) || !String.IsNullOrEmpty(row6_.C1319)) {
        row6_.C1335 = "※退職手当等を有する配偶者･扶養親族の内容はe-Taxでは送信されません";
      } else {
        row6_.C1335 = "";
      }
    }

    // 摘要欄の作成(eLTAX用・・・摘要蘭自体はＥ列に印字するため、文字を揃える以外の編集はここでは行わない・・・)
    private void Tekiyoran_eLTAX(DataManager D, DB.KOBETU2Row row2_, DB.KOBETU6Row row6_) {

      // Copies the lines Tekiyoran_eTax just built, which is why every caller runs this method
      // second.
      row6_.C1265 = row6_.C1175;
      row6_.C1266 = row6_.C1176;

      //退職手当
      if (GetTekiyoFlg(D, row2_)) {
        var wkWk0 = "(退)";                                        //ここは「(退)」で約束されている
        var wkWk1 = row2_.C1902;                                //氏名
        //下記では、年調退職かつ、同一生計配偶者が退職手当持ちの場合、満額控除として配偶者(500000x)か特定(500000x)になることがあるため注意！)
        //ここでの退扶は障害者の扶養者の記入欄（扶養者が退職している場合）のみに使用され、配偶者の場合は退配と記載すると定義！
        String wkWk2;
        // Uses the same thresholds as the e-Tax label. The upper test needs only ≤ 1,230,000
        // because amounts up to 580,000 were taken by the earlier branch.
        if (row2_.C1904 == "○") {
          wkWk2 = "退配";
        } else if (D[("X_NENBUN")].I <= 7) {
          wkWk2 = "退扶";
        } else if (row2_.C1913 <= 580000) {
          wkWk2 = "退扶";
        } else if (row2_.C1913 <= 1230000) {
          wkWk2 = "退特";
        } else {
          wkWk2 = "";
        }
        //生年月日
        var wkGengo = "";
        // The era letter maps to a single digit. An unlisted era leaves "", so the date string
        // starts directly with the year digits.
        switch (row2_.C1906) {
          case "令":
            wkGengo = "5";
            break;
          case "平":
            wkGengo = "4";
            break;
          case "昭":
            wkGengo = "3";
            break;
          case "大":
            wkGengo = "2";
            break;
          case "明":
            wkGengo = "1";
            break;
        }
        // D2 pads each part to two digits if the fields are integers, so 令 with year 5, month 3
        // and day 9 gives 5050309.
        var wkWk3 = $"{wkGengo}{row2_.C1907:D2}{row2_.C1908:D2}{row2_.C1909:D2}";
        // Empty parts are filtered out before joining, so a missing label or date leaves no double
        // space.
        var tekiyoRan = String.Join(" ", new List<string>() { wkWk0, wkWk1, wkWk2, wkWk3 }.Where(x => !String.IsNullOrEmpty(x)));

        row6_.C1320 = tekiyoRan;
        //行2

        var wkWk4 = new List<string>();
        //１行目
        var wkWk5 = row2_.C1910.Replace(Environment.NewLine, "");
        //２行目
        var wkWk6 = row2_.C1923 == 0 ? "同" : "別";
        wkWk4.Add(wkWk5);
        wkWk4.Add(wkWk6);

        row6_.C1321 = String.Join("", wkWk4.Where(x => !String.IsNullOrEmpty(x)));

        //行3
        var wkWk7 = new List<string>();
        var wkWk8 = "";
        var wkWk9 = $"{row2_.C1913:#,0}円";
        var wkWk10 = "";
        var wkWk11 = "";

        //区分
        switch (row2_.C1912) {
          case "一般":
            wkWk8 = "普";
            break;
          case "特別":
            wkWk8 = "特";
            break;
          default:
            wkWk8 = "";
            break;
        }
        // 配偶者 and 30歳未満又は70歳以上 share code 1. Any unlisted value, including "", becomes 0.
        switch (row2_.C1914) {
          case "配偶者":
          case "30歳未満又は70歳以上":
            wkWk10 = "1";
            break;
          case "留学":
            wkWk10 = "2";
            break;
          case "障害者":
            wkWk10 = "3";
            break;
          case "38万円以上の支払":
            wkWk10 = "4";
            break;
          default:
            wkWk10 = "0";
            break;
        }
        // An empty C1950 gives 0. An unlisted value gives "", which the filter below removes.
        switch (row2_.C1950) {
          case "":
            wkWk11 = "0";
            break;
          case "寡婦":
            wkWk11 = "1";
            break;
          case "ひとり親":
            wkWk11 = "2";
            break;
          default:
            wkWk11 = "";
            break;
        }
        wkWk7.Add(wkWk8);
        wkWk7.Add(wkWk10);
        wkWk7.Add(wkWk9);
        wkWk7.Add(wkWk11);
        // The order is class, residence code, amount and widow code. For example, 一般, 留学, 480000
        // and "" give 普 2 480,000円 0.
        row6_.C1322 = String.Join(" ", wkWk7.Where(x => !String.IsNullOrEmpty(x)));
        // Returns early so that the clearing below runs only for records without a
        // retirement-allowance holder.
        return;
      }
      row6_.C1320 = "";
      row6_.C1321 = "";
      row6_.C1322 = "";
    }

    /// <summary> 国外扶養親族(1～4人目)の配置 </summary>
    private void KokugaiFuyo(DB.KOBETU6Row row6_) {
      //「1」  「配偶者／国外」の場合ifを処理判定
      if (row6_.C1195 == "") {
        // The spouse residence code is 00 when a spouse name is present and C1195 is empty, 01
        // when C1195 is ○, and "" when both are empty. Any other C1195 value leaves C1255
        // unchanged.
        if (row6_.C1194 != "") {
          row6_.C1255 = "00";
        } else {
          row6_.C1255 = "";
        }
      } else if (Convert.ToString(row6_.C1195) == "○") {
        row6_.C1255 = "01";
      }

      //「2」  16歳未満扶養親族の国外区分の判定
      for (Int32 i = 0; i < 4; i++) {
        // For each of the four fixed 年少 groups, the residence code goes to C1260+i: 00 for a named
        // child with an empty mark, 01 for ○. A DBNull column gives null through the as cast,
        // matches no case, and leaves the code unchanged.
        String KyojZyu = row6_[$"C{1215 + 4 * i}"] as String;
        switch (KyojZyu) {
          case "":
            row6_[$"C{1260 + i}"] = row6_[$"C{1214 + 4 * i}"].ToString() != "" ? "00" : "";
            break;
          case "○":
            row6_[$"C{1260 + i}"] = "01";
            break;
          default:
            break;
        }
      }

      //「3」  控除対象扶養親族の区分の判定
      for (Int32 i = 0; i < 4; i++) {
        // ToString turns DBNull into "". An empty class with a name present gives 00. A listed
        // two-digit code is copied to C1256+i as is, and any other value leaves C1256+i unchanged.
        var Kubun = row6_[$"C{1199 + 4 * i}"].ToString();

        switch (Kubun) {
          case "":
            if (row6_[$"C{1198 + 4 * i}"].ToString() != "") {
              row6_[$"C{1256 + i}"] = "00";
              break;
            }
            row6_[$"C{1256 + i}"] = "";
            break;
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
            row6_[$"C{1256 + i}"] = Kubun;
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Decides whether a retirement-allowance holder is shown. A name in C1902 is required. For a
    /// spouse (C1904 ○) the test is on C1913 and on C724 − C735. For others it is C1913 alone, or
    /// the C1919 age test. For example, year 8 with C1904 "", C1919 = 20 and C1913 = 900,000
    /// returns true, but C1919 = 25 returns false.
    /// </summary>
    private Boolean GetTekiyoFlg(DataManager D_, DB.KOBETU2Row row2_) {
      if (D_[("X_NENBUN")].I <= 7) {
        // From year 8 on, the third branch applies. Here, up to year 7, C1925 = 0 uses the 580,000
        // limits with an age branch for C1913 up to 580,000, and any other C1925 uses 480,000 with
        // no age branch.
        if (row2_.C1925 == 0) {
          if (row2_.C1902 != "") {
            // For example, a spouse with C1913 = 1,000,000 and C724 − C735 = 9,000,000 passes the
            // first clause. Above 10,000,000, the spouse passes only with C1913 at most 580,000
            // and a disability class of 一般 or 特別.
            if (
              (row2_.C1904 == "○" && row2_.C1913 <= 1330000 && (row2_.C724 - row2_.C735) <= 10000000) ||
              (row2_.C1904 == "○" && row2_.C1913 <= 580000 && ((row2_.C1912 == "一般" || row2_.C1912 == "特別") && (row2_.C724 - row2_.C735) > 10000000)) ||
              (row2_.C1904 == "" && row2_.C1913 <= 580000)
            ) {
              return true;
            } else if (row2_.C1904 == "" && 19 <= row2_.C1919 && row2_.C1919 < 23 && row2_.C1913 <= 580000) {
              return true;
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          if (row2_.C1902 != "") {
            if (
              (row2_.C1904 == "○" && row2_.C1913 <= 1330000 && (row2_.C724 - row2_.C735) <= 10000000) ||
              (row2_.C1904 == "○" && row2_.C1913 <= 480000 && ((row2_.C1912 == "一般" || row2_.C1912 == "特別") && (row2_.C724 - row2_.C735) > 10000000)) ||
              (row2_.C1904 == "" && row2_.C1913 <= 480000)
            ) {
              return true;
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      } else {
        if (row2_.C1902 != "") {
          if (
            (row2_.C1904 == "○" && row2_.C1913 <= 1330000 && (row2_.C724 - row2_.C735) <= 10000000) ||
            (row2_.C1904 == "○" && row2_.C1913 <= 580000 && ((row2_.C1912 == "一般" || row2_.C1912 == "特別") && (row2_.C724 - row2_.C735) > 10000000)) ||
            (row2_.C1904 == "" && row2_.C1913 <= 580000)
          ) {
            return true;
          } else if (row2_.C1904 == "" && 19 <= row2_.C1919 && row2_.C1919 < 23 && (row2_.C1913 > 580000 && row2_.C1913 <= 1230000)) {
            return true;
          } else {
            return false;
          }
        } else {
          return false;
        }
      }
    }

    private Hand.Fendevio.Lambda.Controls.Row rowTemp = new Hand.Fendevio.Lambda.Controls.Row();
    private Hand.Fendevio.Lambda.Controls.Cell cellTemp = new Hand.Fendevio.Lambda.Controls.Cell();

  }
}
