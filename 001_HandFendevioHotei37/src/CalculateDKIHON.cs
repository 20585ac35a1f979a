/*
 * Copies X_TYOSYUGIMUSYANM into DKIHON_T_1_1_1. It then sets a status code in DKIHON_T_1_1_5 by
 * comparing the two entries DKIHON_T_1_1_3 and DKIHON_T_1_1_4 and running an eLTAX mail check on
 * the first.
 */
using System;
using Hand.Fendevio.SchemaCheck;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public class CalculateDKIHON : Hand.Fendevio.Lambda.ICalculate
    {
        public string FormName { get { return "DKIHON"; } }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                D["DKIHON_T_1_1_1"].S = D["X_TYOSYUGIMUSYANM"].S;

                if (D["DKIHON_T_1_1_3"].S == String.Empty && D["DKIHON_T_1_1_4"].S == String.Empty)
                {
                    D["DKIHON_T_1_1_5"].I = 0;
                }
                else if (D["DKIHON_T_1_1_3"].S == String.Empty || D["DKIHON_T_1_1_4"].S == String.Empty)
                {
                    D["DKIHON_T_1_1_5"].I = 2;
                }
                else if (SchemaUtility.CheckMailAddress_eLTAX(D["DKIHON_T_1_1_3"].S) != String.Empty)
                {
                    D["DKIHON_T_1_1_5"].I = 3;
                }
                else if (D["DKIHON_T_1_1_3"].S != D["DKIHON_T_1_1_4"].S)
                {
                    D["DKIHON_T_1_1_5"].I = 4;
                }
                else
                {
                    D["DKIHON_T_1_1_5"].I = 1;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
