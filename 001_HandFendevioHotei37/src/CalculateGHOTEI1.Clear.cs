/*
 * Resets the calculation state held by CalculateGHOTEI1. Clear sets each GHOTEI_T_ member it names
 * back to 0 and empties the seven integer lists declared beside it. The lists are created once
 * with the object and then reused, so Clear removes their contents rather than replacing them. Any
 * code holding a reference to one of these lists sees it emptied. A member that Clear does not
 * name keeps whatever value the previous run gave it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    public partial class CalculateGHOTEI1 : ICalculate
    {
        /// <summary>
        /// These seven lists are created once with the object and are not replaced by Clear, so the
        /// same list instances are kept from one run to the next and only their contents are
        /// removed.
        /// </summary>
        List<int> siyory5_1_1List = new List<int>();
        List<int> siyory5_1_3List = new List<int>();
        List<int> yzriuk6_1_1List = new List<int>();
        List<int> yzriuk6_1_3List = new List<int>();
        List<int> assenn7_1_1List = new List<int>();
        List<int> assenn7_1_3List = new List<int>();
        List<int> assenn7_2_2List = new List<int>();

        /// <summary>
        /// Takes no input, returns nothing and works only on instance state. It writes 0 and
        /// empties lists, so calling it twice in a row leaves the same result as calling it once.
        /// </summary>
        private void Clear()
        {
            // Zeroing goes group by group, from 2 through 7. Within a group, each numbered member
            // is followed directly by the lettered variants (_A, _B, _C, _D) that exist for it.
            this.GHOTEI_T_2_1_1 = 0;
            this.GHOTEI_T_2_1_1_A = 0;
            this.GHOTEI_T_2_1_2 = 0;
            this.GHOTEI_T_2_1_2_A = 0;
            this.GHOTEI_T_2_1_2_B = 0;
            this.GHOTEI_T_2_1_3 = 0;
            this.GHOTEI_T_2_1_3_A = 0;
            this.GHOTEI_T_2_1_3_B = 0;
            this.GHOTEI_T_2_1_3_C = 0;
            this.GHOTEI_T_2_1_3_D = 0;
            this.GHOTEI_T_2_1_4 = 0;
            this.GHOTEI_T_2_1_4_A = 0;
            this.GHOTEI_T_2_1_4_B = 0;
            this.GHOTEI_T_2_1_4_C = 0;
            this.GHOTEI_T_2_1_4_D = 0;
            this.GHOTEI_T_2_1_5 = 0;
            this.GHOTEI_T_2_1_5_A = 0;
            this.GHOTEI_T_2_1_5_B = 0;
            this.GHOTEI_T_2_1_6 = 0;
            this.GHOTEI_T_2_1_6_A = 0;
            this.GHOTEI_T_2_1_6_B = 0;
            this.GHOTEI_T_2_1_7 = 0;
            this.GHOTEI_T_2_1_8 = 0;
            this.GHOTEI_T_2_1_9 = 0;
            this.GHOTEI_T_3_1_1 = 0;
            this.GHOTEI_T_3_1_1_A = 0;
            this.GHOTEI_T_3_1_1_B = 0;
            this.GHOTEI_T_3_1_2 = 0;
            this.GHOTEI_T_3_1_2_A = 0;
            this.GHOTEI_T_3_1_3 = 0;
            this.GHOTEI_T_3_1_3_A = 0;
            this.GHOTEI_T_3_1_4 = 0;
            this.GHOTEI_T_3_1_5 = 0;
            this.GHOTEI_T_3_1_6 = 0;
            // Group 4 is not in numeric order. The first member of each of its four subgroups
            // (4_1_1, 4_2_1, 4_3_1, 4_4_1) comes first, then 4_1_2 to 4_1_8, 4_2_2 to 4_2_8, 4_3_2
            // to 4_3_8 and 4_4_2 to 4_4_8. Each line is an independent assignment, so the order
            // does not change the outcome.
            this.GHOTEI_T_4_1_1 = 0;
            this.GHOTEI_T_4_1_1_A = 0;
            this.GHOTEI_T_4_2_1 = 0;
            this.GHOTEI_T_4_2_1_A = 0;
            this.GHOTEI_T_4_3_1 = 0;
            this.GHOTEI_T_4_3_1_A = 0;
            this.GHOTEI_T_4_3_1_B = 0;
            this.GHOTEI_T_4_3_1_C = 0;
            this.GHOTEI_T_4_4_1 = 0;
            this.GHOTEI_T_4_4_1_A = 0;
            this.GHOTEI_T_4_4_1_B = 0;
            this.GHOTEI_T_4_4_1_C = 0;
            this.GHOTEI_T_4_1_2 = 0;
            this.GHOTEI_T_4_1_2_A = 0;
            this.GHOTEI_T_4_1_3 = 0;
            this.GHOTEI_T_4_1_3_A = 0;
            this.GHOTEI_T_4_1_4 = 0;
            this.GHOTEI_T_4_1_4_A = 0;
            this.GHOTEI_T_4_1_5 = 0;
            this.GHOTEI_T_4_1_5_A = 0;
            this.GHOTEI_T_4_1_6 = 0;
            this.GHOTEI_T_4_1_6_A = 0;
            this.GHOTEI_T_4_1_7 = 0;
            this.GHOTEI_T_4_1_7_A = 0;
            this.GHOTEI_T_4_1_8 = 0;
            this.GHOTEI_T_4_1_8_A = 0;
            this.GHOTEI_T_4_2_2 = 0;
            this.GHOTEI_T_4_2_2_A = 0;
            this.GHOTEI_T_4_2_3 = 0;
            this.GHOTEI_T_4_2_3_A = 0;
            this.GHOTEI_T_4_2_4 = 0;
            this.GHOTEI_T_4_2_4_A = 0;
            this.GHOTEI_T_4_2_5 = 0;
            this.GHOTEI_T_4_2_5_A = 0;
            this.GHOTEI_T_4_2_6 = 0;
            this.GHOTEI_T_4_2_6_A = 0;
            this.GHOTEI_T_4_2_7 = 0;
            this.GHOTEI_T_4_2_7_A = 0;
            this.GHOTEI_T_4_2_8 = 0;
            this.GHOTEI_T_4_2_8_A = 0;
            this.GHOTEI_T_4_3_2 = 0;
            this.GHOTEI_T_4_3_2_A = 0;
            this.GHOTEI_T_4_3_2_B = 0;
            this.GHOTEI_T_4_3_2_C = 0;
            this.GHOTEI_T_4_3_3 = 0;
            this.GHOTEI_T_4_3_3_A = 0;
            this.GHOTEI_T_4_3_3_B = 0;
            this.GHOTEI_T_4_3_3_C = 0;
            this.GHOTEI_T_4_3_4 = 0;
            this.GHOTEI_T_4_3_4_A = 0;
            this.GHOTEI_T_4_3_4_B = 0;
            this.GHOTEI_T_4_3_4_C = 0;
            this.GHOTEI_T_4_3_5 = 0;
            this.GHOTEI_T_4_3_5_A = 0;
            this.GHOTEI_T_4_3_5_B = 0;
            this.GHOTEI_T_4_3_5_C = 0;
            this.GHOTEI_T_4_3_6 = 0;
            this.GHOTEI_T_4_3_6_A = 0;
            this.GHOTEI_T_4_3_6_B = 0;
            this.GHOTEI_T_4_3_6_C = 0;
            this.GHOTEI_T_4_3_7 = 0;
            this.GHOTEI_T_4_3_7_A = 0;
            this.GHOTEI_T_4_3_7_B = 0;
            this.GHOTEI_T_4_3_7_C = 0;
            this.GHOTEI_T_4_3_8 = 0;
            this.GHOTEI_T_4_3_8_A = 0;
            this.GHOTEI_T_4_3_8_B = 0;
            this.GHOTEI_T_4_3_8_C = 0;
            this.GHOTEI_T_4_4_2 = 0;
            this.GHOTEI_T_4_4_2_A = 0;
            this.GHOTEI_T_4_4_2_B = 0;
            this.GHOTEI_T_4_4_2_C = 0;
            this.GHOTEI_T_4_4_3 = 0;
            this.GHOTEI_T_4_4_3_A = 0;
            this.GHOTEI_T_4_4_3_B = 0;
            this.GHOTEI_T_4_4_3_C = 0;
            this.GHOTEI_T_4_4_4 = 0;
            this.GHOTEI_T_4_4_4_A = 0;
            this.GHOTEI_T_4_4_4_B = 0;
            this.GHOTEI_T_4_4_4_C = 0;
            this.GHOTEI_T_4_4_5 = 0;
            this.GHOTEI_T_4_4_5_A = 0;
            this.GHOTEI_T_4_4_5_B = 0;
            this.GHOTEI_T_4_4_5_C = 0;
            this.GHOTEI_T_4_4_6 = 0;
            this.GHOTEI_T_4_4_6_A = 0;
            this.GHOTEI_T_4_4_6_B = 0;
            this.GHOTEI_T_4_4_6_C = 0;
            this.GHOTEI_T_4_4_7 = 0;
            this.GHOTEI_T_4_4_7_A = 0;
            this.GHOTEI_T_4_4_7_B = 0;
            this.GHOTEI_T_4_4_7_C = 0;
            this.GHOTEI_T_4_4_8 = 0;
            this.GHOTEI_T_4_4_8_A = 0;
            this.GHOTEI_T_4_4_8_B = 0;
            this.GHOTEI_T_4_4_8_C = 0;
            // Members 9 and 10 of the four group-4 subgroups have no lettered variants. They are
            // zeroed after every other member of group 4.
            this.GHOTEI_T_4_1_9 = 0;
            this.GHOTEI_T_4_2_9 = 0;
            this.GHOTEI_T_4_3_9 = 0;
            this.GHOTEI_T_4_4_9 = 0;
            this.GHOTEI_T_4_1_10 = 0;
            this.GHOTEI_T_4_2_10 = 0;
            this.GHOTEI_T_4_3_10 = 0;
            this.GHOTEI_T_4_4_10 = 0;
            this.GHOTEI_T_5_1_1 = 0;
            this.GHOTEI_T_5_1_2 = 0;
            this.GHOTEI_T_5_1_2_A = 0;
            this.GHOTEI_T_5_1_3 = 0;
            this.GHOTEI_T_5_1_4 = 0;
            this.GHOTEI_T_6_1_1 = 0;
            this.GHOTEI_T_6_1_2 = 0;
            this.GHOTEI_T_6_1_2_A = 0;
            this.GHOTEI_T_6_1_3 = 0;
            this.GHOTEI_T_6_1_4 = 0;
            this.GHOTEI_T_7_1_1 = 0;
            this.GHOTEI_T_7_1_2 = 0;
            this.GHOTEI_T_7_1_2_A = 0;
            this.GHOTEI_T_7_1_3 = 0;
            this.GHOTEI_T_7_1_4 = 0;
            // For 7_2_2, only the _A and _B variants are reset here.
            this.GHOTEI_T_7_2_2_A = 0;
            this.GHOTEI_T_7_2_2_B = 0;

            // The lists are emptied after the scalar members. List.Clear keeps each list object
            // and its capacity, so later Add calls on the same list start again from an empty
            // list.
            this.siyory5_1_1List.Clear();
            this.siyory5_1_3List.Clear();
            this.yzriuk6_1_1List.Clear();
            this.yzriuk6_1_3List.Clear();
            this.assenn7_1_1List.Clear();
            this.assenn7_1_3List.Clear();
            this.assenn7_2_2List.Clear();
        }
    }

}
