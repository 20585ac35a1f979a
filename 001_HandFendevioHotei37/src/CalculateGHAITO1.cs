/*
 * Fills the GHAITO dividend form from the HAITOU1 table: one summary block for every row, one
 * block each for rows marked as additions and as corrections, and one for rows marked void.
 * Calculate runs these passes in a fixed order, or only zeroes the addition, correction and void
 * blocks when KKIHON_T_1_1_7 is 0. Every pass zeroes the shared decimal accumulators with Clear,
 * adds up row columns chosen by category and class codes, and then writes them to DataManager
 * keys. Each block gets five category values, per-field totals read back from those keys, and a
 * few header fields derived from other keys.
 */
using System;
using System.Linq;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Hotei37.DB;
using System.Data;
using Hand.Fendevio.Hotei37;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 配当等、剰余金の分配及び基金に対する法第24号の２第１項に規定する金銭の分配
    /// </summary>
    public class CalculateGHAITO1 : ICalculate
    {
        #region プロパティ
        /// <summary>
        /// フォーム名取得
        /// </summary>
        public string FormName { get { return "GHAITO1"; } }
        #endregion

        #region 計算
        /// <summary>
        /// 計算
        /// </summary>
        /// <param name="D">データ管理者</param>
        /// <param name="eventArgs_">イベント引数</param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            // 合併等事業年度等の場合、処理を行わない
            if (D["KKIHON_T_1_1_7"].I == 0)
            {
                // Reached when the integer value of KKIHON_T_1_1_7 is 0. The zeroing only covers
                // the keys with block prefixes 12/11, 22/21 and 32/31. The summary keys
                // GHAITO_T_2_* and GHAITO_T_1_1_* keep whatever values they already held.
                AllZeroCalculate(D);
                // Returning here means the HAITOU1 table is never read and none of the aggregation
                // passes run for this call.
                return;

            }

            // The passes run one after another because they share the same accumulator fields.
            // Each pass calls Clear before it reads rows, so no pass depends on totals left behind
            // by the one before it.
            SumCalculate(D);
            // Flag "1" makes CommonCalculate build the key prefixes GHAITO_T_12_ and GHAITO_T_11_.
            // That method swallows its own exceptions, so a failure there does not stop the passes
            // that follow.
            CommonCalculate(D, "1", "追　加");
            // Flag "2" is not "1", so this call runs in correction mode and writes under the
            // prefixes GHAITO_T_22_ and GHAITO_T_21_.
            CommonCalculate(D, "2", "訂　正");
            // MukoCalculate rethrows whatever it catches. If it fails, the caller gets the
            // exception after the summary, addition and correction blocks have already been
            // written.
            MukoCalculate(D);
        }

        /// <summary>
        /// 各数値を計算し、主の項目にセットする（基本・追加・訂正を集計）
        /// </summary>
        /// <param name="D">データ管理者</param>
        private void SumCalculate(DataManager D)
        {
            // The catch only rethrows with a bare throw, which keeps the original stack trace. An
            // exception midway leaves the D keys that were already assigned holding their new
            // values and the rest holding their old ones.
            try
            {
                //  フィールドクリア
                Clear();
                // An empty filter makes DataTable.Select return every row, sorted by VIEWIDX. The
                // sort has no effect on the sums. The Clear call above is needed because the
                // fields still hold totals from the previous pass or the previous Calculate call.
                camelRows = D.T.Tables["HAITOU1"].Select(string.Empty, "VIEWIDX");

                // Each row is placed by the pair (C17, C18): (0,0) goes to the first category,
                // (0,1) to the second, (1,0) to the third, (1,2) to the fourth and (1,1) to the
                // fifth. A row with any other pair still adds to the 2_2_x and 2_6_x sums but to
                // no category field.
                foreach (DataRow row in camelRows)
                {
                    // The as cast gives null for a row that is not a DB.HAITOU1Row. BeginEdit
                    // would then throw a NullReferenceException, and the catch below rethrows it.
                    // The loop only reads columns, so the edit cycle leaves the row's values
                    // unchanged.
                    camelRow = row as DB.HAITOU1Row;

                    // EditモードにしてからストアのHandleChangeを呼ぶ（合計欄にストア表示されないため）
                    camelRow.BeginEdit();

                    // A row counts 1 only when C27 is nonzero, while the amount sum below takes in
                    // every row of the category. Example: three (0,0) rows with C27 of 1000, 0 and
                    // 500 give GHAITO_T_2_1_1 = 2 and GHAITO_T_2_3_1 = 1500.
                    GHAITO_T_2_1_1 += (camelRow.C27 != 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;       // 配当
                    GHAITO_T_2_3_1 += (camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;             //   配当金額
                    // The withholding field sums C28 over the same (0,0) rows. It has no C27 or
                    // C16 condition, so rows with a zero amount still add their C28.
                    GHAITO_T_2_4_1 += (camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額
                    // 配当で指定されたもの
                    GHAITO_T_2_5_1 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;   //   株主総会決議の有無
                    // The 5, 7 and 8 fields also require C16 == 0. Example: a (0,0) row with C16 =
                    // 1 and C27 = 700 adds 700 to GHAITO_T_2_3_1 but nothing to GHAITO_T_2_5_1 or
                    // GHAITO_T_2_7_1.
                    GHAITO_T_2_7_1 += (camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;           //   株主等に交付した金銭の額
                    // The 8 field sums C28 for C16 == 0 rows, just as the 7 field sums C27 for the
                    // same rows.
                    GHAITO_T_2_8_1 += (camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数

                    // The (0,1) category has no 4 or 8 accumulator. The C28 of these rows is
                    // therefore not summed into any withholding field in this pass.
                    GHAITO_T_2_1_2 += (camelRow.C27 != 0 && camelRow.C17 == 0 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;       // 剰余金(その他)
                    GHAITO_T_2_3_2 += (camelRow.C17 == 0 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;             //   配当金額
                    GHAITO_T_2_5_2 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;   //   株主総会決議の有無
                    GHAITO_T_2_7_2 += (camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;           //   株主等に交付した金銭の額

                    // Because (0,1) has no withholding field, the third category's withholding
                    // goes to index 2 (GHAITO_T_2_4_2, GHAITO_T_2_8_2) rather than 3. The fifth
                    // category uses index 5, and index 4 of rows 4 and 8 holds the total.
                    GHAITO_T_2_1_3 += (camelRow.C27 != 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;       // 剰余金(資本)
                    GHAITO_T_2_3_3 += (camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;             //   配当金額
                    GHAITO_T_2_4_2 += (camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額
                    // 配当で指定されたもの
                    GHAITO_T_2_5_3 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;   //   設立年月日
                    GHAITO_T_2_7_3 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;           //   株主等に交付した金銭の額
                    GHAITO_T_2_8_2 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数

                    // The (1,2) category's withholding fields sit at index 3 (GHAITO_T_2_4_3,
                    // GHAITO_T_2_8_3), while its amount and count fields use index 4.
                    GHAITO_T_2_1_4 += (camelRow.C27 != 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? (decimal)1 : (decimal)0;       // 剰余金(利益準備金)
                    GHAITO_T_2_3_4 += (camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C27 : (decimal)0;             //   配当金額
                    GHAITO_T_2_4_3 += (camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額
                    // 配当で指定されたもの
                    GHAITO_T_2_5_4 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? (decimal)1 : (decimal)0;   //   設立年月日
                    GHAITO_T_2_7_4 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C27 : (decimal)0;           //   株主等に交付した金銭の額
                    GHAITO_T_2_8_3 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C28 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数

                    // The (1,1) category uses index 5 in every row, including 4 and 8, which skip
                    // index 4 because that one holds the total.
                    GHAITO_T_2_1_5 += (camelRow.C27 != 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;       // 剰余金(資本準備金)
                    GHAITO_T_2_3_5 += (camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;             //   配当金額
                    GHAITO_T_2_4_5 += (camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額
                    // 配当で指定されたもの
                    GHAITO_T_2_5_5 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;   //   設立年月日
                    GHAITO_T_2_7_5 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;           //   株主等に交付した金銭の額
                    GHAITO_T_2_8_5 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C28 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数
                    // 配当で指定されたもの
                    GHAITO_T_2_2_1 += (camelRow.C23);                                                                  //  配当文理・みなし配当・計算明細 - 配当
                    // GHAITO_T_2_2_1 and GHAITO_T_2_2_2 add C23 and C25 from every row, with no
                    // C16, C17 or C18 condition.
                    GHAITO_T_2_2_2 += (camelRow.C25);
                    // The 2_6 pair sums the same C23 and C25 columns, but only over rows with C16
                    // == 0. These fields can therefore never be larger than the 2_2 pair when the
                    // values are non-negative.
                    GHAITO_T_2_6_1 += (camelRow.C16 == 0) ? camelRow.C23 : (decimal)0;                                 //  外国法人に交付した金額
                    GHAITO_T_2_6_2 += (camelRow.C16 == 0) ? camelRow.C25 : (decimal)0;
                    // EndEditを呼ばずにdispose済ストアから呼んだため
                    camelRow.EndEdit();
                }

                // D is written only after the loop has seen every row. Until this point the keys
                // still hold their old values. The .C accessor takes the decimal accumulator
                // directly.
                D["GHAITO_T_2_1_1"].C = GHAITO_T_2_1_1;
                // The amount and withholding keys for the first category take the accumulated sums
                // unchanged. The summary block applies no adjustment, unlike the addition and void
                // blocks.
                D["GHAITO_T_2_3_1"].C = GHAITO_T_2_3_1;
                D["GHAITO_T_2_4_1"].C = GHAITO_T_2_4_1;
                D["GHAITO_T_2_5_1"].C = GHAITO_T_2_5_1;
                D["GHAITO_T_2_7_1"].C = GHAITO_T_2_7_1;
                D["GHAITO_T_2_8_1"].C = GHAITO_T_2_8_1;

                // The second category writes only four keys. GHAITO_T_2_4_2 below belongs to the
                // third category, not to this one.
                D["GHAITO_T_2_1_2"].C = GHAITO_T_2_1_2;
                D["GHAITO_T_2_3_2"].C = GHAITO_T_2_3_2;
                D["GHAITO_T_2_5_2"].C = GHAITO_T_2_5_2;
                D["GHAITO_T_2_7_2"].C = GHAITO_T_2_7_2;

                // Third category: note the index shift on 4_2 and 8_2 described above.
                D["GHAITO_T_2_1_3"].C = GHAITO_T_2_1_3;
                D["GHAITO_T_2_3_3"].C = GHAITO_T_2_3_3;
                D["GHAITO_T_2_4_2"].C = GHAITO_T_2_4_2;
                D["GHAITO_T_2_5_3"].C = GHAITO_T_2_5_3;
                D["GHAITO_T_2_7_3"].C = GHAITO_T_2_7_3;
                D["GHAITO_T_2_8_2"].C = GHAITO_T_2_8_2;

                // Fourth category: amount and count at index 4, withholding at index 3.
                D["GHAITO_T_2_1_4"].C = GHAITO_T_2_1_4;
                D["GHAITO_T_2_3_4"].C = GHAITO_T_2_3_4;
                D["GHAITO_T_2_4_3"].C = GHAITO_T_2_4_3;
                D["GHAITO_T_2_5_4"].C = GHAITO_T_2_5_4;
                D["GHAITO_T_2_7_4"].C = GHAITO_T_2_7_4;
                D["GHAITO_T_2_8_3"].C = GHAITO_T_2_8_3;

                // Fifth category: index 5 in every row.
                D["GHAITO_T_2_1_5"].C = GHAITO_T_2_1_5;
                D["GHAITO_T_2_3_5"].C = GHAITO_T_2_3_5;
                D["GHAITO_T_2_4_5"].C = GHAITO_T_2_4_5;
                D["GHAITO_T_2_5_5"].C = GHAITO_T_2_5_5;
                D["GHAITO_T_2_7_5"].C = GHAITO_T_2_7_5;
                D["GHAITO_T_2_8_5"].C = GHAITO_T_2_8_5;

                // 種類ごとの合計欄
                D["GHAITO_T_2_1_6"].C = D["GHAITO_T_2_1_1"].C + D["GHAITO_T_2_1_2"].C + D["GHAITO_T_2_1_3"].C + D["GHAITO_T_2_1_4"].C + D["GHAITO_T_2_1_5"].C;
                // The totals read back from D, so they must follow the per-category assignments
                // above. Example: category amounts of 1500, 200, 0, 0 and 300 give GHAITO_T_2_3_6
                // = 2000.
                D["GHAITO_T_2_3_6"].C = D["GHAITO_T_2_3_1"].C + D["GHAITO_T_2_3_2"].C + D["GHAITO_T_2_3_3"].C + D["GHAITO_T_2_3_4"].C + D["GHAITO_T_2_3_5"].C;
                // The withholding total lands on index 4 and adds only four keys, because the
                // second category has none. GHAITO_T_2_8_4 follows the same pattern.
                D["GHAITO_T_2_4_4"].C = D["GHAITO_T_2_4_1"].C + D["GHAITO_T_2_4_2"].C + D["GHAITO_T_2_4_3"].C + D["GHAITO_T_2_4_5"].C;
                D["GHAITO_T_2_5_6"].C = D["GHAITO_T_2_5_1"].C + D["GHAITO_T_2_5_2"].C + D["GHAITO_T_2_5_3"].C + D["GHAITO_T_2_5_4"].C + D["GHAITO_T_2_5_5"].C;
                D["GHAITO_T_2_7_6"].C = D["GHAITO_T_2_7_1"].C + D["GHAITO_T_2_7_2"].C + D["GHAITO_T_2_7_3"].C + D["GHAITO_T_2_7_4"].C + D["GHAITO_T_2_7_5"].C;
                D["GHAITO_T_2_8_4"].C = D["GHAITO_T_2_8_1"].C + D["GHAITO_T_2_8_2"].C + D["GHAITO_T_2_8_3"].C + D["GHAITO_T_2_8_5"].C;

                // The 2_2 and 2_6 pairs have no per-category split and no total key. They are
                // copied straight from their accumulators.
                D["GHAITO_T_2_2_1"].C = GHAITO_T_2_2_1;
                D["GHAITO_T_2_2_2"].C = GHAITO_T_2_2_2;
                D["GHAITO_T_2_6_1"].C = GHAITO_T_2_6_1;
                D["GHAITO_T_2_6_2"].C = GHAITO_T_2_6_2;

                // 左上・確定
                D["GHAITO_T_1_1_17"].S = string.Empty;
                // GHAITO_T_1_1_20 becomes 5 when the integer value of GHAITO_T_1_1_1 is nonzero,
                // and 0 otherwise. The same rule sets GHAITO_T_1_1_28 from GHAITO_T_1_1_14. Field
                // 1_1_17 is emptied here, whereas the other blocks put their name in it.
                D["GHAITO_T_1_1_20"].I = (D["GHAITO_T_1_1_1"].I != 0) ? 5 : 0;
                // Each of these three lines passes the string value of an odd-numbered key to
                // Utility.GengoNo. The integer result goes into the key one number lower: 23 to
                // 22, 25 to 24, 27 to 26.
                D["GHAITO_T_1_1_22"].I = Utility.GengoNo(D["GHAITO_T_1_1_23"].S);
                D["GHAITO_T_1_1_24"].I = Utility.GengoNo(D["GHAITO_T_1_1_25"].S);
                D["GHAITO_T_1_1_26"].I = Utility.GengoNo(D["GHAITO_T_1_1_27"].S);
                D["GHAITO_T_1_1_28"].I = (D["GHAITO_T_1_1_14"].I != 0) ? 5 : 0;
            }
            catch
            {
                // A bare rethrow: the exception goes on to Calculate and past it to the caller.
                throw;
            }

        }
        #endregion

        #region 追加・訂正
        /// <summary>
        /// 指定した条件の明細を集計し、追加・訂正の項目にセットする
        /// </summary>
        /// <param name="D">データ管理者</param>
        /// <param name="DataCounterFlg_">項目番号（"1":追加、"2":訂正）</param>
        /// <param name="JokenName_">条件名</param>
        private void CommonCalculate(DataManager D, string DataCounterFlg_, string JokenName_)
        {
            // The catch below is empty. Any exception in this method is discarded, Calculate
            // carries on with the next call, and any keys not yet written keep their previous
            // values.
            try
            {
                //  フィールドクリア
                Clear();
                // Only the exact string "1" selects addition mode. Any other value, including "2",
                // runs in correction mode.
                bool isAdd = (DataCounterFlg_ == "1");
                // The filter is built by joining strings and matches C46 exactly, including the
                // full-width space in the names passed in. No sort is given, but the sums do not
                // depend on row order.
                camelRows = D.T.Tables["HAITOU1"].Select("C46 = '" + JokenName_ + "'");

                foreach (DataRow row in camelRows)
                {
                    camelRow = row as DB.HAITOU1Row;

                    // EditモードにしてからストアのHandleChangeを呼ぶ（合計欄にストア表示されないため）
                    camelRow.BeginEdit();

                    // In addition mode a row counts when C127 is 0. In correction mode it counts
                    // when C27 is nonzero, as in SumCalculate. Example: an addition row with C27 =
                    // 0 and C127 = 0 still adds 1 to its category count.
                    bool countTarget = isAdd ? (camelRow.C127 == 0) : (camelRow.C27 != 0);

                    // Only the 1_x counts use countTarget. The 5_x counts below keep the C27 != 0
                    // test in both modes.
                    GHAITO_T_2_1_1 += (countTarget && camelRow.C17 == 0 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;       // 配当
                    GHAITO_T_2_3_1 += (camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;             //   配当金額
                    // The B accumulators ignore C17 and C18 and match on C147 and C148 instead.
                    // Any row whose C147 is 居住者 or 内国法人 and whose C148 is 課税分 adds C127 here,
                    // whatever its category. They are used only in addition mode.
                    GHAITO_T_2_3_1B += ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei) ? camelRow.C127 : (decimal)0;
                    GHAITO_T_2_4_1 += (camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額
                    // The withholding B field uses the same class test and sums C128.
                    GHAITO_T_2_4_1B += ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei) ? camelRow.C128 : (decimal)0;
                    GHAITO_T_2_5_1 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;
                    GHAITO_T_2_7_1 += (camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;
                    GHAITO_T_2_8_1 += (camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;

                    GHAITO_T_2_1_2 += (countTarget && camelRow.C17 == 0 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;       // 剰余金(その他)
                    GHAITO_T_2_3_2 += (camelRow.C17 == 0 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;
                    // The second category's B field uses the 居住者 or 内国法人 class together with 非課税分.
                    GHAITO_T_2_3_2B += ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CHiKazei) ? camelRow.C127 : (decimal)0;
                    GHAITO_T_2_5_2 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;
                    GHAITO_T_2_7_2 += (camelRow.C16 == 0 && camelRow.C17 == 0 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;

                    GHAITO_T_2_1_3 += (countTarget && camelRow.C17 == 1 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;       // 剰余金(資本)
                    GHAITO_T_2_3_3 += (camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;
                    // The third category's B fields match 非居住者 or 外国法人 with 一般分. The amount field
                    // takes C127 and the withholding field takes C128.
                    GHAITO_T_2_3_3B += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan) ? camelRow.C127 : (decimal)0;
                    GHAITO_T_2_4_2 += (camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;
                    GHAITO_T_2_4_2B += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan) ? camelRow.C128 : (decimal)0;
                    GHAITO_T_2_5_3 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;
                    GHAITO_T_2_7_3 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;
                    GHAITO_T_2_8_2 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;

                    GHAITO_T_2_1_4 += (countTarget && camelRow.C17 == 1 && camelRow.C18 == 2) ? (decimal)1 : (decimal)0;       // 剰余金(利益準備金)
                    GHAITO_T_2_3_4 += (camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C27 : (decimal)0;
                    // The fourth category's B fields match 非居住者 or 外国法人 with 軽減分.
                    GHAITO_T_2_3_4B += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen) ? camelRow.C127 : (decimal)0;
                    GHAITO_T_2_4_3 += (camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C28 : (decimal)0;
                    GHAITO_T_2_4_3B += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen) ? camelRow.C128 : (decimal)0;
                    GHAITO_T_2_5_4 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? (decimal)1 : (decimal)0;
                    GHAITO_T_2_7_4 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C27 : (decimal)0;
                    GHAITO_T_2_8_3 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C28 : (decimal)0;

                    GHAITO_T_2_1_5 += (countTarget && camelRow.C17 == 1 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;       // 剰余金(資本準備金)
                    GHAITO_T_2_3_5 += (camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;
                    // The fifth category has a B field only for the amount. Its withholding,
                    // GHAITO_T_2_4_5, is never reduced in either mode.
                    GHAITO_T_2_3_5B += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei) ? camelRow.C127 : (decimal)0;
                    GHAITO_T_2_4_5 += (camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C28 : (decimal)0;
                    GHAITO_T_2_5_5 += (camelRow.C27 != 0 && camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;
                    GHAITO_T_2_7_5 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;
                    GHAITO_T_2_8_5 += (camelRow.C16 == 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C28 : (decimal)0;

                    // In addition mode each row adds C23 minus C123. Example: C23 = 300 and C123 =
                    // 100 add 200. In correction mode the full C23 is added.
                    GHAITO_T_2_2_1 += camelRow.C23;
                    if (isAdd)
                    {
                        GHAITO_T_2_2_1 -= camelRow.C123;
                    }
                    // The second 2_2 field follows the same rule with C25 and C125.
                    GHAITO_T_2_2_2 += camelRow.C25;
                    if (isAdd)
                    {
                        GHAITO_T_2_2_2 -= camelRow.C125;
                    }
                    // The 2_6 fields add the plain C23 and C25 for C16 == 0 rows. C123 and C125
                    // are never subtracted from them, in either mode.
                    GHAITO_T_2_6_1 += (camelRow.C16 == 0) ? camelRow.C23 : (decimal)0;
                    GHAITO_T_2_6_2 += (camelRow.C16 == 0) ? camelRow.C25 : (decimal)0;

                    camelRow.EndEdit();
                }

                // Example: flag "1" gives k1 = "GHAITO_T_11_" and k2 = "GHAITO_T_12_", so k2 +
                // "1_1" is "GHAITO_T_12_1_1". Flag "2" gives the 21_ and 22_ prefixes.
                string k1 = "GHAITO_T_" + DataCounterFlg_ + "1_";
                string k2 = "GHAITO_T_" + DataCounterFlg_ + "2_";

                // Counts and the 5, 7 and 8 fields are written without any B adjustment in both
                // modes.
                D[k2 + "1_1"].C = GHAITO_T_2_1_1;
                // In addition mode the written amount is the category sum minus its B field.
                // Example: 1000 - 400 = 600. In correction mode the B value is computed but
                // subtracted as 0.
                D[k2 + "3_1"].C = GHAITO_T_2_3_1 - (isAdd ? GHAITO_T_2_3_1B : (decimal)0);
                D[k2 + "4_1"].C = GHAITO_T_2_4_1 - (isAdd ? GHAITO_T_2_4_1B : (decimal)0);
                D[k2 + "5_1"].C = GHAITO_T_2_5_1;
                D[k2 + "7_1"].C = GHAITO_T_2_7_1;
                D[k2 + "8_1"].C = GHAITO_T_2_8_1;

                D[k2 + "1_2"].C = GHAITO_T_2_1_2;
                D[k2 + "3_2"].C = GHAITO_T_2_3_2 - (isAdd ? GHAITO_T_2_3_2B : (decimal)0);
                D[k2 + "5_2"].C = GHAITO_T_2_5_2;
                D[k2 + "7_2"].C = GHAITO_T_2_7_2;

                D[k2 + "1_3"].C = GHAITO_T_2_1_3;
                D[k2 + "3_3"].C = GHAITO_T_2_3_3 - (isAdd ? GHAITO_T_2_3_3B : (decimal)0);
                D[k2 + "4_2"].C = GHAITO_T_2_4_2 - (isAdd ? GHAITO_T_2_4_2B : (decimal)0);
                D[k2 + "5_3"].C = GHAITO_T_2_5_3;
                D[k2 + "7_3"].C = GHAITO_T_2_7_3;
                D[k2 + "8_2"].C = GHAITO_T_2_8_2;

                D[k2 + "1_4"].C = GHAITO_T_2_1_4;
                D[k2 + "3_4"].C = GHAITO_T_2_3_4 - (isAdd ? GHAITO_T_2_3_4B : (decimal)0);
                D[k2 + "4_3"].C = GHAITO_T_2_4_3 - (isAdd ? GHAITO_T_2_4_3B : (decimal)0);
                D[k2 + "5_4"].C = GHAITO_T_2_5_4;
                D[k2 + "7_4"].C = GHAITO_T_2_7_4;
                D[k2 + "8_3"].C = GHAITO_T_2_8_3;

                D[k2 + "1_5"].C = GHAITO_T_2_1_5;
                D[k2 + "3_5"].C = GHAITO_T_2_3_5 - (isAdd ? GHAITO_T_2_3_5B : (decimal)0);
                // This withholding value has no B counterpart, so it is written exactly as
                // accumulated.
                D[k2 + "4_5"].C = GHAITO_T_2_4_5;
                D[k2 + "5_5"].C = GHAITO_T_2_5_5;
                D[k2 + "7_5"].C = GHAITO_T_2_7_5;
                D[k2 + "8_5"].C = GHAITO_T_2_8_5;

                // 種類ごとの合計欄
                D[k2 + "1_6"].C = D[k2 + "1_1"].C + D[k2 + "1_2"].C + D[k2 + "1_3"].C + D[k2 + "1_4"].C + D[k2 + "1_5"].C;
                // The totals read back the already-adjusted values from D, so in addition mode
                // they sum the net amounts.
                D[k2 + "3_6"].C = D[k2 + "3_1"].C + D[k2 + "3_2"].C + D[k2 + "3_3"].C + D[k2 + "3_4"].C + D[k2 + "3_5"].C;
                // As in the summary block, the withholding total sits at index 4 and adds four
                // keys.
                D[k2 + "4_4"].C = D[k2 + "4_1"].C + D[k2 + "4_2"].C + D[k2 + "4_3"].C + D[k2 + "4_5"].C;
                D[k2 + "5_6"].C = D[k2 + "5_1"].C + D[k2 + "5_2"].C + D[k2 + "5_3"].C + D[k2 + "5_4"].C + D[k2 + "5_5"].C;
                D[k2 + "7_6"].C = D[k2 + "7_1"].C + D[k2 + "7_2"].C + D[k2 + "7_3"].C + D[k2 + "7_4"].C + D[k2 + "7_5"].C;
                D[k2 + "8_4"].C = D[k2 + "8_1"].C + D[k2 + "8_2"].C + D[k2 + "8_3"].C + D[k2 + "8_5"].C;

                // The 2_2 values here are already net of C123 and C125 in addition mode. The 2_6
                // values are not.
                D[k2 + "2_1"].C = GHAITO_T_2_2_1;
                D[k2 + "2_2"].C = GHAITO_T_2_2_2;
                D[k2 + "6_1"].C = GHAITO_T_2_6_1;
                D[k2 + "6_2"].C = GHAITO_T_2_6_2;

                // 左上・確定
                D[k1 + "1_17"].S = JokenName_;
                // The block name passed in is written to 1_17 just before this line. The 5-or-0
                // rule and the GengoNo conversions repeat the summary block's logic, but read and
                // write the header keys under k1.
                D[k1 + "1_20"].I = (D[k1 + "1_1"].I != 0) ? 5 : 0;
                // Utility.GengoNo reads the string values of keys 23, 25 and 27 under k1 and
                // stores the integer results in 22, 24 and 26.
                D[k1 + "1_22"].I = Utility.GengoNo(D[k1 + "1_23"].S);
                D[k1 + "1_24"].I = Utility.GengoNo(D[k1 + "1_25"].S);
                D[k1 + "1_26"].I = Utility.GengoNo(D[k1 + "1_27"].S);
                D[k1 + "1_28"].I = (D[k1 + "1_14"].I != 0) ? 5 : 0;
            }
            catch
            {
            }
        }
        #endregion

        #region 無効
        /// <summary>
        /// 各数値を計算し、主の項目にセットする(無効用)
        /// </summary>
        /// <param name="D">データ管理者</param>
        private void MukoCalculate(DataManager D)
        {
            // Like SumCalculate, this method rethrows, so a failure here reaches Calculate's
            // caller.
            try
            {
                //  フィールドクリア
                Clear();
                camelRows = D.T.Tables["HAITOU1"].Select("C146 = '無　効'", "VIEWIDX");

                // C19 is tested only for 1 and 3. A void row with any other C19 still adds to the
                // 5, 7 and 8 fields, to GHAITO_T_2_4_5 and to the 2_6 sums, because none of those
                // lines check C19.
                foreach (DataRow row in camelRows)
                {
                    camelRow = row as DB.HAITOU1Row;

                    // EditモードにしてからストアのHandleChangeを呼ぶ（合計欄にストア表示されないため）
                    camelRow.BeginEdit();

                    // A count can grow in two ways. A C19 = 1 row adds 1 when C127 is nonzero and
                    // its C147/C148 class matches. A C19 = 3 row adds 1 when C27 is zero and its
                    // (C17, C18) pair matches. No row can pass both lines.
                    GHAITO_T_2_1_1 += (camelRow.C19 == 1 && camelRow.C127 != 0 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei)) ? (decimal)1 : (decimal)0;       // 配当
                    GHAITO_T_2_1_1 += (camelRow.C19 == 3 && camelRow.C27 == 0 && camelRow.C17 == 0 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;       // 配当
                    // The 5 field counts class-matched rows with a nonzero C127, with no C19 or
                    // C16 condition.
                    GHAITO_T_2_5_1 += (camelRow.C127 != 0 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei)) ? (decimal)1 : (decimal)0;   //   株主総会決議の有無
                    // The 7 and 8 fields sum C127 and C128 over class-matched rows only. C27 and
                    // C28 do not take part here.
                    GHAITO_T_2_7_1 += ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei) ? camelRow.C127 : (decimal)0;           //   株主等に交付した金銭の額
                    GHAITO_T_2_8_1 += ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei) ? camelRow.C128 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数

                    // The second category's class is 居住者 or 内国法人 with 非課税分, the same pairing
                    // CommonCalculate uses for its B field.
                    GHAITO_T_2_1_2 += (camelRow.C19 == 1 && camelRow.C127 != 0 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CHiKazei)) ? (decimal)1 : (decimal)0;       // 剰余金(その他)
                    GHAITO_T_2_1_2 += (camelRow.C19 == 3 && camelRow.C27 == 0 && camelRow.C17 == 0 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;       // 剰余金(その他)
                    GHAITO_T_2_5_2 += (camelRow.C127 != 0 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CHiKazei)) ? (decimal)1 : (decimal)0;   //   株主総会決議の有無
                    GHAITO_T_2_7_2 += ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CHiKazei) ? camelRow.C127 : (decimal)0;           //   株主等に交付した金銭の額

                    // The third category's class is 非居住者 or 外国法人 with 一般分.
                    GHAITO_T_2_1_3 += (camelRow.C19 == 1 && camelRow.C127 != 0 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan)) ? (decimal)1 : (decimal)0;       // 剰余金(資本)
                    GHAITO_T_2_1_3 += (camelRow.C19 == 3 && camelRow.C27 == 0 && camelRow.C17 == 1 && camelRow.C18 == 0) ? (decimal)1 : (decimal)0;       // 剰余金(資本)
                    GHAITO_T_2_5_3 += (camelRow.C127 != 0 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan)) ? (decimal)1 : (decimal)0;   //   設立年月日
                    GHAITO_T_2_7_3 += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan) ? camelRow.C127 : (decimal)0;           //   株主等に交付した金銭の額
                    GHAITO_T_2_8_2 += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan) ? camelRow.C128 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数

                    // The fourth category's class is 非居住者 or 外国法人 with 軽減分.
                    GHAITO_T_2_1_4 += (camelRow.C19 == 1 && camelRow.C127 != 0 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen)) ? (decimal)1 : (decimal)0;       // 剰余金(利益準備金)
                    GHAITO_T_2_1_4 += (camelRow.C19 == 3 && camelRow.C27 == 0 && camelRow.C17 == 1 && camelRow.C18 == 2) ? (decimal)1 : (decimal)0;       // 剰余金(利益準備金)
                    GHAITO_T_2_5_4 += (camelRow.C127 != 0 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen)) ? (decimal)1 : (decimal)0;   //   設立年月日
                    GHAITO_T_2_7_4 += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen) ? camelRow.C127 : (decimal)0;           //   株主等に交付した金銭の額
                    GHAITO_T_2_8_3 += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen) ? camelRow.C128 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数

                    // The fifth category's class is 非居住者 or 外国法人 with 非課税分.
                    GHAITO_T_2_1_5 += (camelRow.C19 == 1 && camelRow.C127 != 0 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei)) ? (decimal)1 : (decimal)0;       // 剰余金(資本準備金)
                    GHAITO_T_2_1_5 += (camelRow.C19 == 3 && camelRow.C27 == 0 && camelRow.C17 == 1 && camelRow.C18 == 1) ? (decimal)1 : (decimal)0;       // 剰余金(資本準備金)
                    // In the first pass this is the only withholding accumulator. The other
                    // categories' withholding comes from the A, B and C fields filled in the
                    // second pass.
                    GHAITO_T_2_4_5 += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei) ? camelRow.C128 : (decimal)0;           //   源泉徴収税額
                    GHAITO_T_2_5_5 += (camelRow.C127 != 0 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei)) ? (decimal)1 : (decimal)0;   //   設立年月日
                    GHAITO_T_2_7_5 += ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei) ? camelRow.C127 : (decimal)0;           //   株主等に交付した金銭の額
                    // Of all the class-matched lines in this pass, only this 8 field also requires
                    // C16 == 0.
                    GHAITO_T_2_8_5 += (camelRow.C16 == 0 && (camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei) ? camelRow.C128 : (decimal)0;           //   山林所得に係る分配時課税特例適用株数

                    // A C19 = 1 row adds C123. A C19 = 3 row adds C123 and then subtracts C23.
                    // Example: C19 = 3, C123 = 500, C23 = 200 adds 300. Rows with other C19 values
                    // add nothing.
                    GHAITO_T_2_2_1 += (camelRow.C19 == 1) ? camelRow.C123 : (decimal)0;                    //  配当文理・みなし配当・計算明細 - 配当
                    GHAITO_T_2_2_1 += (camelRow.C19 == 3) ? camelRow.C123 : (decimal)0;                    //  配当文理・みなし配当・計算明細 - 配当
                    GHAITO_T_2_2_1 -= (camelRow.C19 == 3) ? camelRow.C23 : (decimal)0;                    //  配当文理・みなし配当・計算明細 - 配当
                    // The second 2_2 field follows the same rule with C125 and C25.
                    GHAITO_T_2_2_2 += (camelRow.C19 == 1) ? camelRow.C125 : (decimal)0;                    //  配当文理・みなし配当・計算明細 - みなし配当
                    GHAITO_T_2_2_2 += (camelRow.C19 == 3) ? camelRow.C125 : (decimal)0;                    //  配当文理・みなし配当・計算明細 - みなし配当
                    GHAITO_T_2_2_2 -= (camelRow.C19 == 3) ? camelRow.C25 : (decimal)0;                    //  配当文理・みなし配当・計算明細 - みなし配当
                    // The 2_6 pair adds C123 and C125 from every void row, with no C19 or C16
                    // condition.
                    GHAITO_T_2_6_1 += camelRow.C123;
                    GHAITO_T_2_6_2 += camelRow.C125;
                    // EndEditを呼ばずにdispose済ストアから呼んだため
                    camelRow.EndEdit();
                }
                // 無効明細業を減算明細を追加行に格納するため、別に集計

                camelRows = D.T.Tables["HAITOU1"].Select(string.Empty, "VIEWIDX");
                // This loop reads every row of the table, not only void rows. The first pass never
                // touches the A, B and C fields, so they still hold the zeros set by Clear.
                foreach (DataRow row in camelRows)
                {
                    camelRow = row as DB.HAITOU1Row;

                    // EditモードにしてからストアのHandleChangeを呼ぶ（合計欄にストア表示されないため）
                    camelRow.BeginEdit();
                    // A sums C127 for class-matched rows with C19 = 1. B sums C127 for
                    // class-matched rows with C19 = 3. C sums C27 for C19 = 3 rows whose (C17,
                    // C18) pair matches the category.
                    GHAITO_T_2_3_1A += (camelRow.C19 == 1 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei)) ? camelRow.C127 : (decimal)0;            //   配当金額
                    GHAITO_T_2_3_1B += (camelRow.C19 == 3 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei)) ? camelRow.C127 : (decimal)0;            //    配当金額
                    GHAITO_T_2_3_1C += (camelRow.C19 == 3 && camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;            //    配当金額
                    // The withholding fields mirror the amount fields, using C128 for A and B and
                    // C28 for C.
                    GHAITO_T_2_4_1A += (camelRow.C19 == 1 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei)) ? camelRow.C128 : (decimal)0;             //   源泉徴収税額
                    GHAITO_T_2_4_1B += (camelRow.C19 == 3 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CKazei)) ? camelRow.C128 : (decimal)0;             //   源泉徴収税額
                    GHAITO_T_2_4_1C += (camelRow.C19 == 3 && camelRow.C17 == 0 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額

                    // The second category has only amount A, B and C fields, because it has no
                    // withholding field.
                    GHAITO_T_2_3_2A += (camelRow.C19 == 1 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CHiKazei)) ? camelRow.C127 : (decimal)0;             //   配当金額
                    GHAITO_T_2_3_2B += (camelRow.C19 == 3 && ((camelRow.C147 == CKyojyu || camelRow.C147 == CNaikoku) && camelRow.C148 == CHiKazei)) ? camelRow.C127 : (decimal)0;             //   配当金額
                    GHAITO_T_2_3_2C += (camelRow.C19 == 3 && camelRow.C17 == 0 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;             //   配当金額

                    // For the third category, A and B use the 一般分 foreign class, and C uses the
                    // (1,0) pair.
                    GHAITO_T_2_3_3A += (camelRow.C19 == 1 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan)) ? camelRow.C127 : (decimal)0;               //   配当金額
                    GHAITO_T_2_3_3B += (camelRow.C19 == 3 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan)) ? camelRow.C127 : (decimal)0;               //   配当金額
                    GHAITO_T_2_3_3C += (camelRow.C19 == 3 && camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C27 : (decimal)0;             //   配当金額
                    GHAITO_T_2_4_2A += (camelRow.C19 == 1 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan)) ? camelRow.C128 : (decimal)0;               //   源泉徴収税額
                    GHAITO_T_2_4_2B += (camelRow.C19 == 3 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CIppan)) ? camelRow.C128 : (decimal)0;               //   源泉徴収税額
                    GHAITO_T_2_4_2C += (camelRow.C19 == 3 && camelRow.C17 == 1 && camelRow.C18 == 0) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額

                    // For the fourth category, A and B use the 軽減分 foreign class, and C uses the
                    // (1,2) pair.
                    GHAITO_T_2_3_4A += (camelRow.C19 == 1 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen)) ? camelRow.C127 : (decimal)0;            //   配当金額
                    GHAITO_T_2_3_4B += (camelRow.C19 == 3 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen)) ? camelRow.C127 : (decimal)0;            //   配当金額
                    GHAITO_T_2_3_4C += (camelRow.C19 == 3 && camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C27 : (decimal)0;             //   配当金額
                    GHAITO_T_2_4_3A += (camelRow.C19 == 1 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen)) ? camelRow.C128 : (decimal)0;             //   源泉徴収税額
                    GHAITO_T_2_4_3B += (camelRow.C19 == 3 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CKeigen)) ? camelRow.C128 : (decimal)0;             //   源泉徴収税額
                    GHAITO_T_2_4_3C += (camelRow.C19 == 3 && camelRow.C17 == 1 && camelRow.C18 == 2) ? camelRow.C28 : (decimal)0;             //   源泉徴収税額

                    // The fifth category has amount A, B and C fields only. Its withholding stays
                    // the first-pass GHAITO_T_2_4_5.
                    GHAITO_T_2_3_5A += (camelRow.C19 == 1 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei)) ? camelRow.C127 : (decimal)0;             //   配当金額
                    GHAITO_T_2_3_5B += (camelRow.C19 == 3 && ((camelRow.C147 == CHiKyojyu || camelRow.C147 == CGaikoku) && camelRow.C148 == CHiKazei)) ? camelRow.C127 : (decimal)0;             //   配当金額
                    GHAITO_T_2_3_5C += (camelRow.C19 == 3 && camelRow.C17 == 1 && camelRow.C18 == 1) ? camelRow.C27 : (decimal)0;             //   配当金額
                    // EndEditを呼ばずにdispose済ストアから呼んだため
                    camelRow.EndEdit();
                }


                // The count, 5, 7 and 8 keys take the first-pass accumulators unchanged.
                D["GHAITO_T_32_1_1"].C = GHAITO_T_2_1_1;
                // Each void amount is A + (B - C). Example: A = 200, B = 800 and C = 500 give 500.
                // The result can be negative when C is larger than A + B.
                D["GHAITO_T_32_3_1"].C = GHAITO_T_2_3_1A + (GHAITO_T_2_3_1B - GHAITO_T_2_3_1C);
                // The withholding value uses the same A + (B - C) formula on the withholding
                // fields.
                D["GHAITO_T_32_4_1"].C = GHAITO_T_2_4_1A + (GHAITO_T_2_4_1B - GHAITO_T_2_4_1C);
                D["GHAITO_T_32_5_1"].C = GHAITO_T_2_5_1;
                D["GHAITO_T_32_7_1"].C = GHAITO_T_2_7_1;
                D["GHAITO_T_32_8_1"].C = GHAITO_T_2_8_1;

                D["GHAITO_T_32_1_2"].C = GHAITO_T_2_1_2;
                D["GHAITO_T_32_3_2"].C = GHAITO_T_2_3_2A + (GHAITO_T_2_3_2B - GHAITO_T_2_3_2C);
                D["GHAITO_T_32_5_2"].C = GHAITO_T_2_5_2;
                D["GHAITO_T_32_7_2"].C = GHAITO_T_2_7_2;

                D["GHAITO_T_32_1_3"].C = GHAITO_T_2_1_3;
                D["GHAITO_T_32_3_3"].C = GHAITO_T_2_3_3A + (GHAITO_T_2_3_3B - GHAITO_T_2_3_3C);
                D["GHAITO_T_32_4_2"].C = GHAITO_T_2_4_2A + (GHAITO_T_2_4_2B - GHAITO_T_2_4_2C);
                D["GHAITO_T_32_5_3"].C = GHAITO_T_2_5_3;
                D["GHAITO_T_32_7_3"].C = GHAITO_T_2_7_3;
                D["GHAITO_T_32_8_2"].C = GHAITO_T_2_8_2;

                D["GHAITO_T_32_1_4"].C = GHAITO_T_2_1_4;
                D["GHAITO_T_32_3_4"].C = GHAITO_T_2_3_4A + (GHAITO_T_2_3_4B - GHAITO_T_2_3_4C);
                D["GHAITO_T_32_4_3"].C = GHAITO_T_2_4_3A + (GHAITO_T_2_4_3B - GHAITO_T_2_4_3C);
                D["GHAITO_T_32_5_4"].C = GHAITO_T_2_5_4;
                D["GHAITO_T_32_7_4"].C = GHAITO_T_2_7_4;
                D["GHAITO_T_32_8_3"].C = GHAITO_T_2_8_3;

                D["GHAITO_T_32_1_5"].C = GHAITO_T_2_1_5;
                D["GHAITO_T_32_3_5"].C = GHAITO_T_2_3_5A + (GHAITO_T_2_3_5B - GHAITO_T_2_3_5C);
                // The fifth category's withholding comes from the first-pass accumulator, not from
                // an A, B, C formula.
                D["GHAITO_T_32_4_5"].C = GHAITO_T_2_4_5;
                D["GHAITO_T_32_5_5"].C = GHAITO_T_2_5_5;
                D["GHAITO_T_32_7_5"].C = GHAITO_T_2_7_5;
                D["GHAITO_T_32_8_5"].C = GHAITO_T_2_8_5;

                // 種類ごとの合計欄
                D["GHAITO_T_32_1_6"].C = D["GHAITO_T_32_1_1"].C + D["GHAITO_T_32_1_2"].C + D["GHAITO_T_32_1_3"].C + D["GHAITO_T_32_1_4"].C + D["GHAITO_T_32_1_5"].C;
                // The totals read back from the GHAITO_T_32_ keys written above, so they must
                // follow them.
                D["GHAITO_T_32_3_6"].C = D["GHAITO_T_32_3_1"].C + D["GHAITO_T_32_3_2"].C + D["GHAITO_T_32_3_3"].C + D["GHAITO_T_32_3_4"].C + D["GHAITO_T_32_3_5"].C;
                D["GHAITO_T_32_4_4"].C = D["GHAITO_T_32_4_1"].C + D["GHAITO_T_32_4_2"].C + D["GHAITO_T_32_4_3"].C + D["GHAITO_T_32_4_5"].C;
                D["GHAITO_T_32_5_6"].C = D["GHAITO_T_32_5_1"].C + D["GHAITO_T_32_5_2"].C + D["GHAITO_T_32_5_3"].C + D["GHAITO_T_32_5_4"].C + D["GHAITO_T_32_5_5"].C;
                D["GHAITO_T_32_7_6"].C = D["GHAITO_T_32_7_1"].C + D["GHAITO_T_32_7_2"].C + D["GHAITO_T_32_7_3"].C + D["GHAITO_T_32_7_4"].C + D["GHAITO_T_32_7_5"].C;
                D["GHAITO_T_32_8_4"].C = D["GHAITO_T_32_8_1"].C + D["GHAITO_T_32_8_2"].C + D["GHAITO_T_32_8_3"].C + D["GHAITO_T_32_8_5"].C;

                // The 2_2 values are net of C23 and C25 for C19 = 3 rows. The 2_6 values are plain
                // sums over void rows.
                D["GHAITO_T_32_2_1"].C = GHAITO_T_2_2_1;
                D["GHAITO_T_32_2_2"].C = GHAITO_T_2_2_2;
                D["GHAITO_T_32_6_1"].C = GHAITO_T_2_6_1;
                D["GHAITO_T_32_6_2"].C = GHAITO_T_2_6_2;
                // 左上・確定
                D["GHAITO_T_31_1_17"].S = "無　効";
                D["GHAITO_T_31_1_20"].I = (D["GHAITO_T_31_1_1"].I != 0) ? 5 : 0;
                D["GHAITO_T_31_1_22"].I = Utility.GengoNo(D["GHAITO_T_31_1_23"].S);
                D["GHAITO_T_31_1_24"].I = Utility.GengoNo(D["GHAITO_T_31_1_25"].S);
                D["GHAITO_T_31_1_26"].I = Utility.GengoNo(D["GHAITO_T_31_1_27"].S);
                D["GHAITO_T_31_1_28"].I = (D["GHAITO_T_31_1_14"].I != 0) ? 5 : 0;
            }
            catch
            {
                // A bare rethrow: the exception leaves Calculate with the earlier blocks already
                // written.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 数値をすべて０で埋める
        /// </summary>
        /// <param name="D">データ管理者</param>
        private void AllZeroCalculate(DataManager D)
        {
            // This zeroes the addition block's category keys. The category-two group also clears
            // 12_4_2 and 12_8_2, which the calculations use for the third category, so every index
            // from 1 to 5 of rows 4 and 8 ends up at zero.
            D["GHAITO_T_12_1_1"].C = 0;
            D["GHAITO_T_12_3_1"].C = 0;
            D["GHAITO_T_12_4_1"].C = 0;
            D["GHAITO_T_12_5_1"].C = 0;
            D["GHAITO_T_12_7_1"].C = 0;
            D["GHAITO_T_12_8_1"].C = 0;

            D["GHAITO_T_12_1_2"].C = 0;
            D["GHAITO_T_12_3_2"].C = 0;
            D["GHAITO_T_12_4_2"].C = 0;
            D["GHAITO_T_12_5_2"].C = 0;
            D["GHAITO_T_12_7_2"].C = 0;
            D["GHAITO_T_12_8_2"].C = 0;

            D["GHAITO_T_12_1_3"].C = 0;
            D["GHAITO_T_12_3_3"].C = 0;
            D["GHAITO_T_12_4_3"].C = 0;
            D["GHAITO_T_12_5_3"].C = 0;
            D["GHAITO_T_12_7_3"].C = 0;
            D["GHAITO_T_12_8_3"].C = 0;

            D["GHAITO_T_12_1_4"].C = 0;
            D["GHAITO_T_12_3_4"].C = 0;
            D["GHAITO_T_12_4_4"].C = 0;
            D["GHAITO_T_12_5_4"].C = 0;
            D["GHAITO_T_12_7_4"].C = 0;
            D["GHAITO_T_12_8_4"].C = 0;

            D["GHAITO_T_12_1_5"].C = 0;
            D["GHAITO_T_12_3_5"].C = 0;
            D["GHAITO_T_12_4_5"].C = 0;
            D["GHAITO_T_12_5_5"].C = 0;
            D["GHAITO_T_12_7_5"].C = 0;
            D["GHAITO_T_12_8_5"].C = 0;

            // 種類ごとの合計欄
            D["GHAITO_T_12_1_6"].C = 0;
            // Totals for the addition block. 12_4_4 and 12_8_4 were already zeroed in the
            // fourth-category group above and are zeroed again here.
            D["GHAITO_T_12_3_6"].C = 0;
            D["GHAITO_T_12_4_4"].C = 0;
            D["GHAITO_T_12_5_6"].C = 0;
            D["GHAITO_T_12_7_6"].C = 0;
            D["GHAITO_T_12_8_4"].C = 0;

            // The 2_2 and 2_6 pairs have no categories, so four keys cover them.
            D["GHAITO_T_12_2_1"].C = 0;
            D["GHAITO_T_12_2_2"].C = 0;
            D["GHAITO_T_12_6_1"].C = 0;
            D["GHAITO_T_12_6_2"].C = 0;

            // 左上・確定
            D["GHAITO_T_11_1_17"].S = string.Empty;
            // The addition header is reset: 1_17 becomes empty, and the numeric header keys are
            // zeroed through the decimal .C accessor.
            D["GHAITO_T_11_1_20"].C = 0;
            D["GHAITO_T_11_1_22"].C = 0;
            D["GHAITO_T_11_1_24"].C = 0;
            D["GHAITO_T_11_1_26"].C = 0;
            D["GHAITO_T_11_1_28"].C = 0;

            // The correction block gets the same zeroing with the GHAITO_T_22_ prefix.
            D["GHAITO_T_22_1_1"].C = 0;
            D["GHAITO_T_22_3_1"].C = 0;
            D["GHAITO_T_22_4_1"].C = 0;
            D["GHAITO_T_22_5_1"].C = 0;
            D["GHAITO_T_22_7_1"].C = 0;
            D["GHAITO_T_22_8_1"].C = 0;

            D["GHAITO_T_22_1_2"].C = 0;
            D["GHAITO_T_22_3_2"].C = 0;
            D["GHAITO_T_22_4_2"].C = 0;
            D["GHAITO_T_22_5_2"].C = 0;
            D["GHAITO_T_22_7_2"].C = 0;
            D["GHAITO_T_22_8_2"].C = 0;

            D["GHAITO_T_22_1_3"].C = 0;
            D["GHAITO_T_22_3_3"].C = 0;
            D["GHAITO_T_22_4_3"].C = 0;
            D["GHAITO_T_22_5_3"].C = 0;
            D["GHAITO_T_22_7_3"].C = 0;
            D["GHAITO_T_22_8_3"].C = 0;

            D["GHAITO_T_22_1_4"].C = 0;
            D["GHAITO_T_22_3_4"].C = 0;
            D["GHAITO_T_22_4_4"].C = 0;
            D["GHAITO_T_22_5_4"].C = 0;
            D["GHAITO_T_22_7_4"].C = 0;
            D["GHAITO_T_22_8_4"].C = 0;

            D["GHAITO_T_22_1_5"].C = 0;
            D["GHAITO_T_22_3_5"].C = 0;
            D["GHAITO_T_22_4_5"].C = 0;
            D["GHAITO_T_22_5_5"].C = 0;
            D["GHAITO_T_22_7_5"].C = 0;
            D["GHAITO_T_22_8_5"].C = 0;

            // 種類ごとの合計欄
            D["GHAITO_T_22_1_6"].C = 0;
            // Totals for the correction block, with 22_4_4 and 22_8_4 zeroed a second time.
            D["GHAITO_T_22_3_6"].C = 0;
            D["GHAITO_T_22_4_4"].C = 0;
            D["GHAITO_T_22_5_6"].C = 0;
            D["GHAITO_T_22_7_6"].C = 0;
            D["GHAITO_T_22_8_4"].C = 0;

            // The correction block's 2_2 and 2_6 pairs.
            D["GHAITO_T_22_2_1"].C = 0;
            D["GHAITO_T_22_2_2"].C = 0;
            D["GHAITO_T_22_6_1"].C = 0;
            D["GHAITO_T_22_6_2"].C = 0;

            // 左上・確定
            D["GHAITO_T_21_1_17"].S = string.Empty;
            // The correction header keys under GHAITO_T_21_.
            D["GHAITO_T_21_1_20"].C = 0;
            D["GHAITO_T_21_1_22"].C = 0;
            D["GHAITO_T_21_1_24"].C = 0;
            D["GHAITO_T_21_1_26"].C = 0;
            D["GHAITO_T_21_1_28"].C = 0;


            // The void block gets the same zeroing with the GHAITO_T_32_ prefix.
            D["GHAITO_T_32_1_1"].C = 0;
            D["GHAITO_T_32_3_1"].C = 0;
            D["GHAITO_T_32_4_1"].C = 0;
            D["GHAITO_T_32_5_1"].C = 0;
            D["GHAITO_T_32_7_1"].C = 0;
            D["GHAITO_T_32_8_1"].C = 0;

            D["GHAITO_T_32_1_2"].C = 0;
            D["GHAITO_T_32_3_2"].C = 0;
            D["GHAITO_T_32_4_2"].C = 0;
            D["GHAITO_T_32_5_2"].C = 0;
            D["GHAITO_T_32_7_2"].C = 0;
            D["GHAITO_T_32_8_2"].C = 0;

            D["GHAITO_T_32_1_3"].C = 0;
            D["GHAITO_T_32_3_3"].C = 0;
            D["GHAITO_T_32_4_3"].C = 0;
            D["GHAITO_T_32_5_3"].C = 0;
            D["GHAITO_T_32_7_3"].C = 0;
            D["GHAITO_T_32_8_3"].C = 0;

            D["GHAITO_T_32_1_4"].C = 0;
            D["GHAITO_T_32_3_4"].C = 0;
            D["GHAITO_T_32_4_4"].C = 0;
            D["GHAITO_T_32_5_4"].C = 0;
            D["GHAITO_T_32_7_4"].C = 0;
            D["GHAITO_T_32_8_4"].C = 0;

            D["GHAITO_T_32_1_5"].C = 0;
            D["GHAITO_T_32_3_5"].C = 0;
            D["GHAITO_T_32_4_5"].C = 0;
            D["GHAITO_T_32_5_5"].C = 0;
            D["GHAITO_T_32_7_5"].C = 0;
            D["GHAITO_T_32_8_5"].C = 0;

            // 種類ごとの合計欄
            D["GHAITO_T_32_1_6"].C = 0;
            // Totals for the void block.
            D["GHAITO_T_32_3_6"].C = 0;
            D["GHAITO_T_32_4_4"].C = 0;
            D["GHAITO_T_32_5_6"].C = 0;
            D["GHAITO_T_32_7_6"].C = 0;
            D["GHAITO_T_32_8_4"].C = 0;

            // The void block's 2_2 and 2_6 pairs.
            D["GHAITO_T_32_2_1"].C = 0;
            D["GHAITO_T_32_2_2"].C = 0;
            D["GHAITO_T_32_6_1"].C = 0;
            D["GHAITO_T_32_6_2"].C = 0;

            // 左上・確定
            D["GHAITO_T_31_1_17"].S = string.Empty;
            D["GHAITO_T_31_1_20"].C = 0;
            D["GHAITO_T_31_1_22"].C = 0;
            D["GHAITO_T_31_1_24"].C = 0;
            D["GHAITO_T_31_1_26"].C = 0;
            D["GHAITO_T_31_1_28"].C = 0;
        }

        #region メンバ
        /// <summary>
        /// Holds the row currently being read in whichever loop is running. It is reassigned for
        /// each row and still points at the last row after a pass.
        /// </summary>
        private DB.HAITOU1Row camelRow;      // TL明細書データセット
        /// <summary>
        /// Holds the result of the latest Select. Each pass, and each of MukoCalculate's two loops,
        /// replaces it.
        /// </summary>
        private DataRow[] camelRows;

        #region 画面情報
        /// <summary>
        /// All of these accumulators are instance fields shared by the three aggregation passes and
        /// reset only by Clear. Two Calculate calls running at once on one instance would add into
        /// the same fields.
        /// </summary>
        private Decimal GHAITO_T_2_1_1;      //  配当・ 配当・配当
        private Decimal GHAITO_T_2_3_1;      //  配当・ 配当・交付金銭等の額
        /// <summary>
        /// MukoCalculate's second loop alone fills the A fields, from C19 = 1 rows.
        /// </summary>
        private Decimal GHAITO_T_2_3_1A;     //  配当・ 配当・交付金銭等の額 - 居住者・内国法人・課税分
        /// <summary>
        /// CommonCalculate's addition mode and MukoCalculate's second loop both fill the B fields.
        /// The latter counts only C19 = 3 rows.
        /// </summary>
        private Decimal GHAITO_T_2_3_1B;     //  配当・ 配当・交付金銭等の額 - 居住者・内国法人・非課税分、割増分
        /// <summary>
        /// MukoCalculate alone uses the C fields, summing C27 or C28 of C19 = 3 rows by category
        /// pair.
        /// </summary>
        private Decimal GHAITO_T_2_3_1C;     //  配当・ 配当・交付金銭等の額 - 非課税配当等
        private Decimal GHAITO_T_2_4_1;      //  配当・ 配当・源泉徴収税額
        private Decimal GHAITO_T_2_4_1A;     //  配当・ 配当・源泉徴収税額 - 居住者・内国法人・課税分
        private Decimal GHAITO_T_2_4_1B;     //  配当・ 配当・源泉徴収税額 - 居住者・内国法人・非課税分、割増分
        private Decimal GHAITO_T_2_4_1C;     //  配当・ 配当・源泉徴収税額 - 非課税配当等
        /// <summary>
        /// The 5 fields hold counts, added in steps of 1, even though they are typed as decimal.
        /// </summary>
        private Decimal GHAITO_T_2_5_1;      //  配当・ 配当・株主総会決議
        private Decimal GHAITO_T_2_7_1;      //  配当・ 配当・外国法人等に交付した交付金銭の額
        /// <summary>
        /// The 8 fields sum C28 in the summary and addition/correction passes, and C128 in the void
        /// pass.
        /// </summary>
        private Decimal GHAITO_T_2_8_1;      //  配当・ 配当・山林所得に係る分配時課税特例適用株数
        private Decimal GHAITO_T_2_1_2;      //  配当・剰余金（その他）・配当
        private Decimal GHAITO_T_2_3_2;      //  配当・剰余金（その他）・交付金銭等の額
        private Decimal GHAITO_T_2_3_2A;     //  配当・剰余金（その他）・交付金銭等の額 - 居住者・内国法人・課税分
        private Decimal GHAITO_T_2_3_2B;     //  配当・剰余金（その他）・交付金銭等の額 - 居住者・内国法人・非課税分、割増分
        private Decimal GHAITO_T_2_3_2C;     //  配当・剰余金（その他）・交付金銭等の額 - 非課税配当等
        private Decimal GHAITO_T_2_5_2;      //  配当・剰余金（その他）・株主総会決議
        private Decimal GHAITO_T_2_7_2;      //  配当・剰余金（その他）・外国法人等に交付した交付金銭の額
        private Decimal GHAITO_T_2_1_3;      //  配当・剰余金（資本）・配当
        private Decimal GHAITO_T_2_3_3;      //  配当・剰余金（資本）・交付金銭等の額
        private Decimal GHAITO_T_2_3_3A;     //  配当・剰余金（資本）・交付金銭等の額 - 居住者・内国法人・課税分
        private Decimal GHAITO_T_2_3_3B;     //  配当・剰余金（資本）・交付金銭等の額 - 居住者・内国法人・非課税分、割増分
        private Decimal GHAITO_T_2_3_3C;     //  配当・剰余金（資本）・交付金銭等の額 - 非課税配当等
        private Decimal GHAITO_T_2_4_2;      //  配当・剰余金（資本）・源泉徴収税額
        private Decimal GHAITO_T_2_4_2A;     //  配当・剰余金（資本）・源泉徴収税額 - 居住者・内国法人・課税分
        private Decimal GHAITO_T_2_4_2B;     //  配当・剰余金（資本）・源泉徴収税額 - 居住者・内国法人・非課税分、割増分
        private Decimal GHAITO_T_2_4_2C;     //  配当・剰余金（資本）・源泉徴収税額 - 非課税配当等
        private Decimal GHAITO_T_2_5_3;      //  配当・剰余金（資本）・設立年月日
        private Decimal GHAITO_T_2_7_3;      //  配当・剰余金（資本）・外国法人等に交付した交付金銭の額
        private Decimal GHAITO_T_2_8_2;      //  配当・剰余金（資本）・山林所得に係る分配時課税特例適用株数
        private Decimal GHAITO_T_2_1_4;      //  配当・剰余金（利益積立金）・配当
        private Decimal GHAITO_T_2_3_4;      //  配当・剰余金（利益積立金）・交付金銭等の額
        private Decimal GHAITO_T_2_3_4A;     //  配当・剰余金（利益積立金）・交付金銭等の額 - 居住者・内国法人・課税分
        private Decimal GHAITO_T_2_3_4B;     //  配当・剰余金（利益積立金）・交付金銭等の額 - 居住者・内国法人・非課税分、割増分
        private Decimal GHAITO_T_2_3_4C;     //  配当・剰余金（利益積立金）・交付金銭等の額 - 非課税配当等
        private Decimal GHAITO_T_2_4_3;      //  配当・剰余金（利益積立金）・源泉徴収税額
        private Decimal GHAITO_T_2_4_3A;     //  配当・剰余金（利益積立金）・源泉徴収税額 - 居住者・内国法人・課税分
        private Decimal GHAITO_T_2_4_3B;     //  配当・剰余金（利益積立金）・源泉徴収税額 - 居住者・内国法人・非課税分、割増分
        private Decimal GHAITO_T_2_4_3C;     //  配当・剰余金（利益積立金）・源泉徴収税額 - 非課税配当等
        private Decimal GHAITO_T_2_5_4;      //  配当・剰余金（利益積立金）・設立年月日
        private Decimal GHAITO_T_2_7_4;      //  配当・剰余金（利益積立金）・外国法人等に交付した交付金銭の額
        private Decimal GHAITO_T_2_8_3;      //  配当・剰余金（利益積立金）・山林所得に係る分配時課税特例適用株数
        private Decimal GHAITO_T_2_1_5;      //  配当・剰余金（資本準備金）・配当
        private Decimal GHAITO_T_2_3_5;      //  配当・剰余金（資本準備金）・交付金銭等の額
        private Decimal GHAITO_T_2_3_5A;     //  配当・剰余金（資本準備金）・交付金銭等の額 - 居住者・内国法人・課税分
        private Decimal GHAITO_T_2_3_5B;     //  配当・剰余金（資本準備金）・交付金銭等の額 - 居住者・内国法人・非課税分、割増分
        private Decimal GHAITO_T_2_3_5C;     //  配当・剰余金（資本準備金）・交付金銭等の額 - 非課税配当等
        private Decimal GHAITO_T_2_4_5;      //  配当・剰余金（資本準備金）・源泉徴収税額
        private Decimal GHAITO_T_2_5_5;      //  配当・剰余金（資本準備金）・設立年月日
        private Decimal GHAITO_T_2_7_5;      //  配当・剰余金（資本準備金）・外国法人等に交付した交付金銭の額
        private Decimal GHAITO_T_2_8_5;      //  配当・剰余金（資本準備金）・山林所得に係る分配時課税特例適用株数
        /// <summary>
        /// These and the 2_6 fields have no category split and are written to the 2_1/2_2 and
        /// 6_1/6_2 keys of each block.
        /// </summary>
        private Decimal GHAITO_T_2_2_1;      //  配当管理   - 配当
        private Decimal GHAITO_T_2_2_2;      //  配当管理   - みなし配当
        private Decimal GHAITO_T_2_6_1;      //  配当管理   - 外国法人に交付した金員・配当等の額
        private Decimal GHAITO_T_2_6_2;      //  配当管理   - 外国法人に交付した金員・(含)みなし配当
        #endregion

        #endregion

        /// <summary>サブ項目「居住者」</summary>
        private const string CKyojyu = "居住者";
        /// <summary>サブ項目「内国法人」</summary>
        private const string CNaikoku = "内国法人";
        /// <summary>サブ項目「非居住者」</summary>
        private const string CHiKyojyu = "非居住者";
        /// <summary>サブ項目「外国法人」</summary>
        private const string CGaikoku = "外国法人";
        /// <summary>サブ項目「課税分」</summary>
        private const string CKazei = "課税分";
        /// <summary>サブ項目「非課税分」</summary>
        private const string CHiKazei = "非課税分";
        /// <summary>サブ項目「一般分」</summary>
        private const string CIppan = "一般分";
        /// <summary>サブ項目「軽減分」</summary>
        private const string CKeigen = "軽減分";

        /// <summary>
        /// The constructor does nothing. Every accumulator starts at the decimal default of zero
        /// until the first Clear.
        /// </summary>
        public CalculateGHAITO1() { }

        /// <summary>
        /// Sets every decimal accumulator back to zero so that one pass does not carry sums into
        /// the next. camelRow and camelRows are left as they are.
        /// </summary>
        private void Clear()
        {
            GHAITO_T_2_1_1 = default(decimal);
            GHAITO_T_2_3_1 = default(decimal);
            GHAITO_T_2_3_1A = default(decimal);
            GHAITO_T_2_3_1B = default(decimal);
            GHAITO_T_2_3_1C = default(decimal);
            GHAITO_T_2_4_1 = default(decimal);
            GHAITO_T_2_4_1A = default(decimal);
            GHAITO_T_2_4_1B = default(decimal);
            GHAITO_T_2_4_1C = default(decimal);
            GHAITO_T_2_5_1 = default(decimal);
            GHAITO_T_2_7_1 = default(decimal);
            GHAITO_T_2_8_1 = default(decimal);
            GHAITO_T_2_1_2 = default(decimal);
            GHAITO_T_2_3_2 = default(decimal);
            GHAITO_T_2_3_2A = default(decimal);
            GHAITO_T_2_3_2B = default(decimal);
            GHAITO_T_2_3_2C = default(decimal);
            GHAITO_T_2_5_2 = default(decimal);
            GHAITO_T_2_7_2 = default(decimal);
            GHAITO_T_2_1_3 = default(decimal);
            GHAITO_T_2_3_3 = default(decimal);
            GHAITO_T_2_3_3A = default(decimal);
            GHAITO_T_2_3_3B = default(decimal);
            GHAITO_T_2_3_3C = default(decimal);
            GHAITO_T_2_4_2 = default(decimal);
            GHAITO_T_2_4_2A = default(decimal);
            GHAITO_T_2_4_2B = default(decimal);
            GHAITO_T_2_4_2C = default(decimal);
            GHAITO_T_2_5_3 = default(decimal);
            GHAITO_T_2_7_3 = default(decimal);
            GHAITO_T_2_8_2 = default(decimal);
            GHAITO_T_2_1_4 = default(decimal);
            GHAITO_T_2_3_4 = default(decimal);
            GHAITO_T_2_3_4A = default(decimal);
            GHAITO_T_2_3_4B = default(decimal);
            GHAITO_T_2_3_4C = default(decimal);
            GHAITO_T_2_4_3 = default(decimal);
            GHAITO_T_2_4_3A = default(decimal);
            GHAITO_T_2_4_3B = default(decimal);
            GHAITO_T_2_4_3C = default(decimal);
            GHAITO_T_2_5_4 = default(decimal);
            GHAITO_T_2_7_4 = default(decimal);
            GHAITO_T_2_8_3 = default(decimal);
            GHAITO_T_2_1_5 = default(decimal);
            GHAITO_T_2_3_5 = default(decimal);
            GHAITO_T_2_3_5A = default(decimal);
            GHAITO_T_2_3_5B = default(decimal);
            GHAITO_T_2_3_5C = default(decimal);
            GHAITO_T_2_4_5 = default(decimal);
            GHAITO_T_2_5_5 = default(decimal);
            GHAITO_T_2_7_5 = default(decimal);
            GHAITO_T_2_8_5 = default(decimal);
            GHAITO_T_2_2_1 = default(decimal);
            GHAITO_T_2_2_2 = default(decimal);
            GHAITO_T_2_6_1 = default(decimal);
            GHAITO_T_2_6_2 = default(decimal);
        }
    }
}
