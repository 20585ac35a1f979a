/*
 * Computes the values of the form identified as "GHOTEI1" behind the ICalculate interface,
 * choosing its path from one integer flag read from the DataManager. When that flag is 0 only
 * AllZeroCalculate runs. Any other value runs SumCalculate, then the addition pass (code "1"), the
 * correction pass (code "2") and the invalid-data pass, always in that order. The decimal, table,
 * row and counter fields below are instance members, so every method of this partial class reads
 * and writes the same copies.
 */
using System;

namespace Hand.Fendevio.Hotei37
{
    //------------------------------------------------------------
    //計算クラス
    //------------------------------------------------------------
    public partial class CalculateGHOTEI1 : Hand.Fendevio.Lambda.ICalculate
    {
        #region メンバ

        /// <summary>
        /// Decimal working fields named after the form's item codes. As instance fields they start
        /// at zero, and Calculate itself never clears them, so an instance reused for another call
        /// keeps whatever the earlier call left in them.
        /// </summary>
        decimal GHOTEI_T_2_1_1;
        decimal GHOTEI_T_2_1_1_A;
        decimal GHOTEI_T_2_1_2;
        decimal GHOTEI_T_2_1_2_A;
        decimal GHOTEI_T_2_1_2_B;
        decimal GHOTEI_T_2_1_3;
        decimal GHOTEI_T_2_1_3_A;
        decimal GHOTEI_T_2_1_3_B;
        decimal GHOTEI_T_2_1_3_C;
        decimal GHOTEI_T_2_1_3_D;
        decimal GHOTEI_T_2_1_4;
        decimal GHOTEI_T_2_1_4_A;
        decimal GHOTEI_T_2_1_4_B;
        decimal GHOTEI_T_2_1_4_C;
        decimal GHOTEI_T_2_1_4_D;
        decimal GHOTEI_T_2_1_5;
        decimal GHOTEI_T_2_1_5_A;
        decimal GHOTEI_T_2_1_5_B;
        decimal GHOTEI_T_2_1_6;
        decimal GHOTEI_T_2_1_6_A;
        decimal GHOTEI_T_2_1_6_B;
        decimal GHOTEI_T_2_1_7;
        decimal GHOTEI_T_2_1_8;
        decimal GHOTEI_T_2_1_9;
        decimal GHOTEI_T_3_1_1;
        decimal GHOTEI_T_3_1_1_A;
        decimal GHOTEI_T_3_1_1_B;
        decimal GHOTEI_T_3_1_2;
        decimal GHOTEI_T_3_1_2_A;
        decimal GHOTEI_T_3_1_3;
        decimal GHOTEI_T_3_1_3_A;
        decimal GHOTEI_T_3_1_4;
        decimal GHOTEI_T_3_1_5;
        decimal GHOTEI_T_3_1_6;
        /// <summary>
        /// The 4_x_y fields form four parallel groups, 4_1 to 4_4, each with items 1 to 10. Groups
        /// 4_3 and 4_4 carry A, B and C variants for items 1 to 8, groups 4_1 and 4_2 carry only an
        /// A variant, and items 9 and 10 have no variants. They are not declared in numeric order,
        /// which does not matter for fields.
        /// </summary>
        decimal GHOTEI_T_4_1_1;
        decimal GHOTEI_T_4_1_1_A;
        decimal GHOTEI_T_4_2_1;
        decimal GHOTEI_T_4_2_1_A;
        decimal GHOTEI_T_4_3_1;
        decimal GHOTEI_T_4_3_1_A;
        decimal GHOTEI_T_4_3_1_B;
        decimal GHOTEI_T_4_3_1_C;
        decimal GHOTEI_T_4_4_1;
        decimal GHOTEI_T_4_4_1_A;
        decimal GHOTEI_T_4_4_1_B;
        decimal GHOTEI_T_4_4_1_C;
        decimal GHOTEI_T_4_1_2;
        decimal GHOTEI_T_4_1_2_A;
        decimal GHOTEI_T_4_1_3;
        decimal GHOTEI_T_4_1_3_A;
        decimal GHOTEI_T_4_1_4;
        decimal GHOTEI_T_4_1_4_A;
        decimal GHOTEI_T_4_1_5;
        decimal GHOTEI_T_4_1_5_A;
        decimal GHOTEI_T_4_1_6;
        decimal GHOTEI_T_4_1_6_A;
        decimal GHOTEI_T_4_1_7;
        decimal GHOTEI_T_4_1_7_A;
        decimal GHOTEI_T_4_1_8;
        decimal GHOTEI_T_4_1_8_A;
        decimal GHOTEI_T_4_2_2;
        decimal GHOTEI_T_4_2_2_A;
        decimal GHOTEI_T_4_2_3;
        decimal GHOTEI_T_4_2_3_A;
        decimal GHOTEI_T_4_2_4;
        decimal GHOTEI_T_4_2_4_A;
        decimal GHOTEI_T_4_2_5;
        decimal GHOTEI_T_4_2_5_A;
        decimal GHOTEI_T_4_2_6;
        decimal GHOTEI_T_4_2_6_A;
        decimal GHOTEI_T_4_2_7;
        decimal GHOTEI_T_4_2_7_A;
        decimal GHOTEI_T_4_2_8;
        decimal GHOTEI_T_4_2_8_A;
        decimal GHOTEI_T_4_3_2;
        decimal GHOTEI_T_4_3_2_A;
        decimal GHOTEI_T_4_3_2_B;
        decimal GHOTEI_T_4_3_2_C;
        decimal GHOTEI_T_4_3_3;
        decimal GHOTEI_T_4_3_3_A;
        decimal GHOTEI_T_4_3_3_B;
        decimal GHOTEI_T_4_3_3_C;
        decimal GHOTEI_T_4_3_4;
        decimal GHOTEI_T_4_3_4_A;
        decimal GHOTEI_T_4_3_4_B;
        decimal GHOTEI_T_4_3_4_C;
        decimal GHOTEI_T_4_3_5;
        decimal GHOTEI_T_4_3_5_A;
        decimal GHOTEI_T_4_3_5_B;
        decimal GHOTEI_T_4_3_5_C;
        decimal GHOTEI_T_4_3_6;
        decimal GHOTEI_T_4_3_6_A;
        decimal GHOTEI_T_4_3_6_B;
        decimal GHOTEI_T_4_3_6_C;
        decimal GHOTEI_T_4_3_7;
        decimal GHOTEI_T_4_3_7_A;
        decimal GHOTEI_T_4_3_7_B;
        decimal GHOTEI_T_4_3_7_C;
        decimal GHOTEI_T_4_3_8;
        decimal GHOTEI_T_4_3_8_A;
        decimal GHOTEI_T_4_3_8_B;
        decimal GHOTEI_T_4_3_8_C;
        decimal GHOTEI_T_4_4_2;
        decimal GHOTEI_T_4_4_2_A;
        decimal GHOTEI_T_4_4_2_B;
        decimal GHOTEI_T_4_4_2_C;
        decimal GHOTEI_T_4_4_3;
        decimal GHOTEI_T_4_4_3_A;
        decimal GHOTEI_T_4_4_3_B;
        decimal GHOTEI_T_4_4_3_C;
        decimal GHOTEI_T_4_4_4;
        decimal GHOTEI_T_4_4_4_A;
        decimal GHOTEI_T_4_4_4_B;
        decimal GHOTEI_T_4_4_4_C;
        decimal GHOTEI_T_4_4_5;
        decimal GHOTEI_T_4_4_5_A;
        decimal GHOTEI_T_4_4_5_B;
        decimal GHOTEI_T_4_4_5_C;
        decimal GHOTEI_T_4_4_6;
        decimal GHOTEI_T_4_4_6_A;
        decimal GHOTEI_T_4_4_6_B;
        decimal GHOTEI_T_4_4_6_C;
        decimal GHOTEI_T_4_4_7;
        decimal GHOTEI_T_4_4_7_A;
        decimal GHOTEI_T_4_4_7_B;
        decimal GHOTEI_T_4_4_7_C;
        decimal GHOTEI_T_4_4_8;
        decimal GHOTEI_T_4_4_8_A;
        decimal GHOTEI_T_4_4_8_B;
        decimal GHOTEI_T_4_4_8_C;
        decimal GHOTEI_T_4_1_9;
        decimal GHOTEI_T_4_2_9;
        decimal GHOTEI_T_4_3_9;
        decimal GHOTEI_T_4_4_9;
        decimal GHOTEI_T_4_1_10;
        decimal GHOTEI_T_4_2_10;
        decimal GHOTEI_T_4_3_10;
        decimal GHOTEI_T_4_4_10;
        decimal GHOTEI_T_5_1_1;
        decimal GHOTEI_T_5_1_2;
        decimal GHOTEI_T_5_1_2_A;
        decimal GHOTEI_T_5_1_3;
        decimal GHOTEI_T_5_1_4;
        decimal GHOTEI_T_6_1_1;
        decimal GHOTEI_T_6_1_2;
        decimal GHOTEI_T_6_1_2_A;
        decimal GHOTEI_T_6_1_3;
        decimal GHOTEI_T_6_1_4;
        decimal GHOTEI_T_7_1_1;
        decimal GHOTEI_T_7_1_2;
        decimal GHOTEI_T_7_1_2_A;
        decimal GHOTEI_T_7_1_3;
        decimal GHOTEI_T_7_1_4;
        decimal GHOTEI_T_7_2_2_A;
        decimal GHOTEI_T_7_2_2_B;

        /// <summary>
        /// Four decimal accumulators that start at zero when the instance is created. Like the item
        /// fields, nothing in Calculate resets them between calls.
        /// </summary>
        decimal camelSum;
        decimal camelSum2;
        decimal camelSum3;
        decimal camelSum4;

        /// <summary>
        /// A shared table, a row array and an integer counter. Because they are fields rather than
        /// locals, their contents stay on the instance after a call returns and are visible to the
        /// next call on the same object.
        /// </summary>
        System.Data.DataTable camelTable;
        System.Data.DataRow[] camelRows;
        int camelCounter;

        /// <summary>
        /// Typed row references, one for each generated DB row type listed. They are null until
        /// some method assigns them, so any code that reads one must run after the assignment.
        /// </summary>
        DB.KOBETU1Row camelKOBETU1Row;
        DB.KOBETU2Row camelKOBETU2Row;
        DB.KOBETU5Row camelKOBETU5Row;
        DB.KOBETU6Row camelKOBETU6Row;
        DB.KOBETU7Row camelKOBETU7Row;
        DB.TAISYK1Row camelTAISYKRow;
        DB.HOUSYU1Row camelHOUSYURow;
        DB.SIYORY1Row camelSIYORYRow;
        DB.YZRIUK1Row camelYZRIUKRow;
        DB.ASSENN1Row camelASSENNRow;

        #endregion

        #region FormName

        /// <summary>
        /// A fixed identifier returned through the interface, so callers can match this calculator
        /// to the form it serves.
        /// </summary>
        public string FormName { get { return "GHOTEI1"; } }

        #endregion

        // 計算メソッド -----------------------------------------------
        public void Calculate(Hand.Fendevio.Lambda.DataManager D, EventArgs eventArgs_)
        {
            #region AllZeroCalculate, SumCalculate

            //AllZeroCheckを求める
            if (D["KKIHON_T_1_1_7"].I == 0) //０：全喪
            {
                // 全喪データセット
                AllZeroCalculate(D);

                // This return is what keeps the flag-zero case out of the addition, correction and
                // invalid passes below. For example, a flag of 0 runs AllZeroCalculate and stops
                // here. A flag of 1, or any other non-zero value including a negative one, goes to
                // SumCalculate and then through all three passes. Without the return, the three
                // passes would also run on top of the all-zero data.
                return;
            }

            //普通のお客様
            else
            {
                // 合計データセット
                SumCalculate(D);
            }

            #endregion

            #region TuikaCalculate, CommonCalculate, MukoCalculate

            // 追加データ処理
            TuikaCalculate(D, "1", "追　加");

            // 訂正データ処理
            CommonCalculate(D, "2", "訂　正");

            // 無効データ処理
            MukoCalculate(D);

            #endregion
        }
    }
}
