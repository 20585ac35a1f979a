/*
 * Totals the HAITOU1 rows into the GHAITO summary cells. Rows are grouped by their (C17, C18)
 * pair, and each group gets a count, a C27 sum and a C28 sum, repeated for the subset with C16 ==
 * 0. Grand totals are then built from the cells just written. A few header cells are also set. All
 * of this runs only when KKIHON_T_1_1_7 is 0.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public class CalculateGHAITO : Hand.Fendevio.Lambda.ICalculate
    {
        public string FormName { get { return "GHAITO"; } }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            // With any nonzero value nothing is written, so the GHAITO cells keep whatever they
            // held before.
            if (D["KKIHON_T_1_1_7"].I == 0)
                this.MainCalculate(D);
        }

        private void MainCalculate(DataManager D)
        {
            try
            {

                DataTable table = D.T.Tables["HAITOU1"];
                DB.HAITOU1Row row;
                int count = table.Rows.Count;
                // The accumulators are grouped by (C17, C18): max (0,0), h (0,1), m (1,0), g (1,2)
                // and i (1,1). The n, t, a, s and u partners repeat each group for rows with C16
                // == 0. A row with any other pair, e.g. (0,2) or (2,0), lands in no group.
                decimal T1_KENSUU_1_max = 0;
                decimal T1_SENSANGAKU_2_max = 0;
                decimal T1_SENSANZEIGAKU_3_max = 0;
                decimal T1_KENSUU_1_n = 0;
                decimal T1_SENSANGAKU_2_n = 0;
                decimal T1_SENSANZEIGAKU_3_n = 0;
                decimal T1_KENSUU_1_h = 0;
                decimal T1_SENSANGAKU_2_h = 0;
                decimal T1_KENSUU_1_t = 0;
                decimal T1_SENSANGAKU_3_t = 0;
                decimal T1_KENSUU_1_m = 0;
                decimal T1_SENSANGAKU_2_m = 0;
                decimal T1_SENSANZEIGAKU_3_m = 0;
                decimal T1_KENSUU_1_a = 0;
                decimal T1_SENSANGAKU_2_a = 0;
                decimal T1_SENSANZEIGAKU_3_a = 0;
                decimal T1_KENSUU_1_g = 0;
                decimal T1_SENSANGAKU_2_g = 0;
                decimal T1_SENSANZEIGAKU_3_g = 0;
                decimal T1_KENSUU_1_s = 0;
                decimal T1_SENSANGAKU_2_s = 0;
                decimal T1_SENSANZEIGAKU_3_s = 0;
                decimal T1_KENSUU_1_i = 0;
                decimal T1_SENSANGAKU_2_i = 0;
                decimal T1_SENSANZEIGAKU_3_i = 0;
                decimal T1_KENSUU_1_u = 0;
                decimal T1_SENSANGAKU_2_u = 0;
                decimal T1_SENSANZEIGAKU_3_u = 0;
                decimal T1_SENSANGAKU_2_o = 0;
                decimal T1_SENSANZEIGAKU_3_o = 0;
                decimal G3_2 = 0;
                decimal G5_2 = 0;

                for (int i = 0; i < count; i++)
                {
                    row = (table.Rows[i] as DB.HAITOU1Row);
                    row.BeginEdit();
                    // A row is counted only when C27 is nonzero, but the sums include every row of
                    // the group; a row with C27 = 0 and C28 = 500 adds 500 to the tax sum without
                    // adding to the count.
                    T1_KENSUU_1_max += (row.C27 != 0M && row.C17 == 0 && row.C18 == 0) ? 1 : 0;
                    T1_SENSANGAKU_2_max += (row.C17 == 0 && row.C18 == 0) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_max += (row.C17 == 0 && row.C18 == 0) ? row.C28 : 0M;
                    T1_KENSUU_1_n += (row.C27 != 0M && row.C16 == 0 && row.C17 == 0 && row.C18 == 0) ? 1 : 0;
                    T1_SENSANGAKU_2_n += (row.C16 == 0 && row.C17 == 0 && row.C18 == 0) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_n += (row.C16 == 0 && row.C17 == 0 && row.C18 == 0) ? row.C28 : 0M;
                    // Group (0,1) accumulates no C28 sum, only a count and a C27 sum.
                    T1_KENSUU_1_h += (row.C27 != 0M && row.C17 == 0 && row.C18 == 1) ? 1 : 0;
                    T1_SENSANGAKU_2_h += (row.C17 == 0 && row.C18 == 1) ? row.C27 : 0M;
                    T1_KENSUU_1_t += (row.C27 != 0M && row.C16 == 0 && row.C17 == 0 && row.C18 == 1) ? 1 : 0;
                    T1_SENSANGAKU_3_t += (row.C16 == 0 && row.C17 == 0 && row.C18 == 1) ? row.C27 : 0M;
                    T1_KENSUU_1_m += (row.C27 != 0M && row.C17 == 1 && row.C18 == 0) ? 1 : 0;
                    T1_SENSANGAKU_2_m += (row.C17 == 1 && row.C18 == 0) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_m += (row.C17 == 1 && row.C18 == 0) ? row.C28 : 0M;
                    T1_KENSUU_1_a += (row.C27 != 0M && row.C16 == 0 && row.C17 == 1 && row.C18 == 0) ? 1 : 0;
                    T1_SENSANGAKU_2_a += (row.C16 == 0 && row.C17 == 1 && row.C18 == 0) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_a += (row.C16 == 0 && row.C17 == 1 && row.C18 == 0) ? row.C28 : 0M;
                    T1_KENSUU_1_g += (row.C27 != 0M && row.C17 == 1 && row.C18 == 2) ? 1 : 0;
                    T1_SENSANGAKU_2_g += (row.C17 == 1 && row.C18 == 2) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_g += (row.C17 == 1 && row.C18 == 2) ? row.C28 : 0M;
                    T1_KENSUU_1_s += (row.C27 != 0M && row.C16 == 0 && row.C17 == 1 && row.C18 == 2) ? 1 : 0;
                    T1_SENSANGAKU_2_s += (row.C16 == 0 && row.C17 == 1 && row.C18 == 2) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_s += (row.C16 == 0 && row.C17 == 1 && row.C18 == 2) ? row.C28 : 0M;
                    T1_KENSUU_1_i += (row.C27 != 0M && row.C17 == 1 && row.C18 == 1) ? 1 : 0;
                    T1_SENSANGAKU_2_i += (row.C17 == 1 && row.C18 == 1) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_i += (row.C17 == 1 && row.C18 == 1) ? row.C28 : 0M;
                    T1_KENSUU_1_u += (row.C27 != 0M && row.C16 == 0 && row.C17 == 1 && row.C18 == 1) ? 1 : 0;
                    T1_SENSANGAKU_2_u += (row.C16 == 0 && row.C17 == 1 && row.C18 == 1) ? row.C27 : 0M;
                    T1_SENSANZEIGAKU_3_u += (row.C16 == 0 && row.C17 == 1 && row.C18 == 1) ? row.C28 : 0M;
                    // G3_2 and G5_2 sum C23 and C25 over every row regardless of group; the _o
                    // pair repeats this for C16 == 0 only.
                    G3_2 += row.C23;
                    G5_2 += row.C25;
                    T1_SENSANGAKU_2_o += (row.C16 == 0) ? row.C23 : 0M;
                    T1_SENSANZEIGAKU_3_o += (row.C16 == 0) ? row.C25 : 0M;
                    row.EndEdit();
                }

                //[HAITOU1]
                D["GHAITO_T_2_1_1"].C = T1_KENSUU_1_max;
                // The last index picks the group. Counts go to T_2_1_x and T_2_5_x, C27 sums to
                // T_2_3_x and T_2_7_x, and C28 sums to T_2_4_x and T_2_8_x. Index 6 holds the
                // total; for the C28 cells the total sits at index 4, and (1,1) is placed at index
                // 5.
                D["GHAITO_T_2_3_1"].C = T1_SENSANGAKU_2_max;
                D["GHAITO_T_2_4_1"].C = T1_SENSANZEIGAKU_3_max;
                D["GHAITO_T_2_5_1"].C = T1_KENSUU_1_n;
                D["GHAITO_T_2_7_1"].C = T1_SENSANGAKU_2_n;
                D["GHAITO_T_2_8_1"].C = T1_SENSANZEIGAKU_3_n;
                D["GHAITO_T_2_1_2"].C = T1_KENSUU_1_h;
                D["GHAITO_T_2_3_2"].C = T1_SENSANGAKU_2_h;
                D["GHAITO_T_2_5_2"].C = T1_KENSUU_1_t;
                D["GHAITO_T_2_7_2"].C = T1_SENSANGAKU_3_t;
                D["GHAITO_T_2_1_3"].C = T1_KENSUU_1_m;
                D["GHAITO_T_2_3_3"].C = T1_SENSANGAKU_2_m;
                D["GHAITO_T_2_4_2"].C = T1_SENSANZEIGAKU_3_m;
                D["GHAITO_T_2_5_3"].C = T1_KENSUU_1_a;
                D["GHAITO_T_2_7_3"].C = T1_SENSANGAKU_2_a;
                D["GHAITO_T_2_8_2"].C = T1_SENSANZEIGAKU_3_a;
                D["GHAITO_T_2_1_4"].C = T1_KENSUU_1_g;
                D["GHAITO_T_2_3_4"].C = T1_SENSANGAKU_2_g;
                D["GHAITO_T_2_4_3"].C = T1_SENSANZEIGAKU_3_g;
                D["GHAITO_T_2_5_4"].C = T1_KENSUU_1_s;
                D["GHAITO_T_2_7_4"].C = T1_SENSANGAKU_2_s;
                D["GHAITO_T_2_8_3"].C = T1_SENSANZEIGAKU_3_s;
                D["GHAITO_T_2_1_5"].C = T1_KENSUU_1_i;
                D["GHAITO_T_2_3_5"].C = T1_SENSANGAKU_2_i;
                D["GHAITO_T_2_4_5"].C = T1_SENSANZEIGAKU_3_i;
                D["GHAITO_T_2_5_5"].C = T1_KENSUU_1_u;
                D["GHAITO_T_2_7_5"].C = T1_SENSANGAKU_2_u;
                D["GHAITO_T_2_8_5"].C = T1_SENSANZEIGAKU_3_u;

                // The totals read the group cells back from D, so they must follow the assignments
                // above. Example: row A has C16 = 0, pair (0,0), C27 = 1000 and C28 = 150; row B
                // has C16 = 1, pair (1,1), C27 = 0 and C28 = 20. T_2_1_6 becomes 1, T_2_3_6
                // becomes 1000 and T_2_4_4 becomes 170.
                D["GHAITO_T_2_1_6"].C =
                      D["GHAITO_T_2_1_1"].C
                    + D["GHAITO_T_2_1_2"].C
                    + D["GHAITO_T_2_1_3"].C
                    + D["GHAITO_T_2_1_4"].C
                    + D["GHAITO_T_2_1_5"].C;

                D["GHAITO_T_2_3_6"].C =
                      D["GHAITO_T_2_3_1"].C
                    + D["GHAITO_T_2_3_2"].C
                    + D["GHAITO_T_2_3_3"].C
                    + D["GHAITO_T_2_3_4"].C
                    + D["GHAITO_T_2_3_5"].C;

                // Group 0/1 has no tax cell, so the tax totals add the other four groups.
                D["GHAITO_T_2_4_4"].C =
                      D["GHAITO_T_2_4_1"].C
                    + D["GHAITO_T_2_4_2"].C
                    + D["GHAITO_T_2_4_3"].C
                    + D["GHAITO_T_2_4_5"].C;

                // The same totals for the C16 == 0 subset; in the example only row A qualifies, so
                // T_2_5_6 = 1 and T_2_7_6 = 1000.
                D["GHAITO_T_2_5_6"].C =
                      D["GHAITO_T_2_5_1"].C
                    + D["GHAITO_T_2_5_2"].C
                    + D["GHAITO_T_2_5_3"].C
                    + D["GHAITO_T_2_5_4"].C
                    + D["GHAITO_T_2_5_5"].C;

                D["GHAITO_T_2_7_6"].C =
                      D["GHAITO_T_2_7_1"].C
                    + D["GHAITO_T_2_7_2"].C
                    + D["GHAITO_T_2_7_3"].C
                    + D["GHAITO_T_2_7_4"].C
                    + D["GHAITO_T_2_7_5"].C;

                // Like T_2_4_4, this total sums indexes 1, 2, 3 and 5, because index 4 is the
                // total itself.
                D["GHAITO_T_2_8_4"].C =
                      D["GHAITO_T_2_8_1"].C
                    + D["GHAITO_T_2_8_2"].C
                    + D["GHAITO_T_2_8_3"].C
                    + D["GHAITO_T_2_8_5"].C;

                D["GHAITO_T_2_2_1"].C = G3_2;
                D["GHAITO_T_2_2_2"].C = G5_2;
                D["GHAITO_T_2_6_1"].C = T1_SENSANGAKU_2_o;
                D["GHAITO_T_2_6_2"].C = T1_SENSANZEIGAKU_3_o;

                // A fixed text is written on every run.
                D["GHAITO_T_1_1_17"].S = "新\u3000規";
                // 5 when T_1_1_1 is nonzero, else 0, the same rule as T_1_1_28 from T_1_1_14.
                D["GHAITO_T_1_1_20"].I = (D["GHAITO_T_1_1_1"].I != 0) ? 5 : 0;
                // Each even-numbered cell stores GengoNo of the string in the cell numbered one
                // higher: 23 into 22, 25 into 24, 27 into 26.
                D["GHAITO_T_1_1_22"].I = Lambda.Utility.GengoNo(D["GHAITO_T_1_1_23"].S);
                D["GHAITO_T_1_1_24"].I = Lambda.Utility.GengoNo(D["GHAITO_T_1_1_25"].S);
                D["GHAITO_T_1_1_26"].I = Lambda.Utility.GengoNo(D["GHAITO_T_1_1_27"].S);
                D["GHAITO_T_1_1_28"].I = (D["GHAITO_T_1_1_14"].I != 0) ? 5 : 0;
            }
            catch
            {
                // Rethrows unchanged, so cells written before the failure keep their new values.
                throw;
            }
        }
    }
}
