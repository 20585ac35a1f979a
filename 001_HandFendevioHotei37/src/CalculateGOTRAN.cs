using System;
using System.Data;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public class CalculateGOTRAN : ICalculate
    {
        #region ICalculate メンバー
        public string FormName
        {
            get { return "GOTRAN"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                DataTable GOTRAN1 = D.T.Tables["GOTRAN1"];

                DB.GOTRAN1Row dRow;

                int max = GOTRAN1.Rows.Count;

                Decimal sum309 = 0;
                Decimal sum310 = 0;
                Decimal sum312 = 0;

                for (int i = 0; i < max; i++)
                {
                    dRow = GOTRAN1.Rows[i] as DB.GOTRAN1Row;

                    dRow.BeginEdit();

                    // The comparison is exact and uses a full-width digit and a half-width space, as the list holds it.
                    // For this category C306 is blanked and its attribute is set to 1. Every other
                    // category gets attribute 2 and keeps its C306 text.
                    if (dRow.C304 == "２ 弁護士・税理士等")
                    {
                        dRow.C306 = "";
                        dRow.A_C306 = 1;
                    }
                    else
                    {
                        dRow.A_C306 = 2;
                    }

                    // Only rows that pass the check are recomputed. For example, C309 = 10000 and
                    // C310 = 3000 gives C312 = 7000.
                    if (Utility.DataFieldInputCheck(dRow, "C312"))
                        dRow.C312 = dRow.C309 - dRow.C310;

                    // Rows whose C312 was not recomputed are still added to the totals, using the
                    // value they already hold.
                    sum309 += dRow.C309;
                    sum310 += dRow.C310;
                    sum312 += dRow.C312;

                    dRow.EndEdit();
                }

                D["GOTRAN_T_1_1_1"].C = sum309;
                D["GOTRAN_T_1_1_2"].C = sum310;
                D["GOTRAN_T_1_1_3"].C = sum312;
            }
            catch
            {
                // Rethrows the original exception without rolling back rows that were already
                // edited.
                throw;
            }
        }
        #endregion
    }
}
