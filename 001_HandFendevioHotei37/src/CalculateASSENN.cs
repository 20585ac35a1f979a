/*
 * Fills derived columns of every ASSENN1 row in place. For each row it takes the first KFUDOU1
 * row, ordered by VIEWIDX, whose C1 matches the row's C1, and then one that matches the row's C2.
 * It copies their columns, or blanks the targets when nothing matches. It then copies four KKIHON
 * values, sets a block of A_ flags to 1 or 2 from DKIHON_T_1_1_2, sums C26 and C36 into C61,
 * derives four labels from C17 through HoteiUtility, and sets four marker columns to 5 or 0.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public class CalculateASSENN : ICalculate
    {
        public string FormName { get { return "ASSENN"; } }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                DataTable table = D.T.Tables["ASSENN1"];
                DB.ASSENN1Row row;
                int count = table.Rows.Count;
                // Computed once and shared by all rows: DKIHON_T_1_1_2 equal to 0 gives 1, and any
                // other value, e.g. 3, gives 2.
                byte vby = (D["DKIHON_T_1_1_2"].I == 0) ? (byte)1 : (byte)2;
                for (int i = 0; i < count; i++)
                {
                    row = (table.Rows[i] as DB.ASSENN1Row);
                    row.BeginEdit();
                    // Only the first match after sorting by VIEWIDX is used; the filter is built
                    // by concatenation, so a row with C1 = 7 produces "C1 = 7".
                    DataRow[] rows = D.T.Tables["KFUDOU1"].Select("C1 = " + row.C1.ToString(), "VIEWIDX");
                    if (rows.Length > 0)
                    {
                        // An explicit cast of a DBNull cell throws InvalidCastException, so these
                        // KFUDOU1 columns must hold values; KFUDOU1's C17 and C18 land in C62 and
                        // C63.
                        row.C11 = (decimal)rows[0]["C11"];
                        row.C12 = (string)rows[0]["C12"];
                        row.C13 = (string)rows[0]["C13"];
                        row.C14 = (string)rows[0]["C14"];
                        row.C62 = (string)rows[0]["C17"];
                        row.C63 = (string)rows[0]["C18"];
                    }
                    else
                    {
                        // Without a match the targets are reset rather than left as they were, so
                        // values from a previous pass do not survive.
                        row.C11 = 0M;
                        row.C12 = "";
                        row.C13 = "";
                        row.C14 = "";
                        row.C62 = "";
                        row.C63 = "";
                    }
                    // The second lookup matches this row's C2 against KFUDOU1.C1.
                    rows = D.T.Tables["KFUDOU1"].Select("C1 = " + row.C2.ToString(), "VIEWIDX");
                    if (rows.Length > 0)
                    {
                        row.C161 = (string)rows[0]["C19"];
                        row.C162 = (string)rows[0]["C20"];
                    }
                    else
                    {
                        row.C161 = "";
                        row.C162 = "";
                    }
                    row.C64 = D["KKIHON_T_3_1_1"].S;
                    row.C65 = D["KKIHON_T_3_1_2"].S;
                    row.C163 = D["KKIHON_T_3_1_3"].S;
                    row.C164 = D["KKIHON_T_3_1_4"].S;
                    row.A_C112 = vby;
                    row.A_C113 = vby;
                    row.A_C114 = vby;
                    row.A_C121 = vby;
                    row.A_C123 = vby;
                    row.A_C124 = vby;
                    row.A_C125 = vby;
                    row.A_C126 = vby;
                    row.A_C131 = vby;
                    row.A_C133 = vby;
                    row.A_C134 = vby;
                    row.A_C135 = vby;
                    row.A_C136 = vby;
                    row.A_C141 = vby;
                    row.A_C142 = vby;
                    row.A_C143 = vby;
                    row.A_C144 = vby;
                    row.A_C145 = vby;
                    row.A_C151 = vby;
                    row.A_C152 = vby;
                    row.A_C153 = vby;
                    row.A_C154 = vby;
                    row.A_C155 = vby;
                    row.A_C160 = vby;
                    row.A_C115 = 1;
                    row.C61 = row.C26 + row.C36;

                    row.C18 = HoteiUtility.GetTeiseiKubunText(row.C17, true);
                    row.C19 = HoteiUtility.GetTeiseikubunName(row.C17, 1);
                    row.C118 = HoteiUtility.GetTeiseiKubunText(row.C17, false);
                    row.C119 = HoteiUtility.GetTeiseikubunName(row.C17, 2);

                    // Each marker is 5 when its paired column is nonzero, else 0; for example C23
                    // = 3 gives C22 = 5.
                    row.C22 = (row.C23 != 0) ? 5 : 0;
                    row.C32 = (row.C33 != 0) ? 5 : 0;
                    row.C122 = (row.C123 != 0) ? 5 : 0;
                    row.C132 = (row.C133 != 0) ? 5 : 0;
                    row.EndEdit();
                }
            }
            catch
            {
                // Rethrows unchanged; rows already processed keep their committed edits.
                throw;
            }
        }
    }
}
