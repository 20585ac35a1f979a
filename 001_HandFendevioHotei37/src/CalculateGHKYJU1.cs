using System;
using System.Data;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 源泉徴収票（同一人に対する扶養控除等（異動）申告書）計算クラス
    /// </summary>
    public class CalculateGHKYJU1 : ICalculate
    {
        #region private変数

        /// <summary>
        /// Row being read by whichever loop ran last; every loop and every Mainasu_Calculate step
        /// assigns it before reading it, so no method depends on the row another method left here.
        /// </summary>
        private DB.HIKYJU1Row camelRow = null;

        /// <summary>
        /// Result of the most recent Select on HIKYJU1, sorted by VIEWIDX. CommonCalculate reuses
        /// one selection for its three row passes, while SumCalculate and the Muko passes replace
        /// it with their own filter each time.
        /// </summary>
        private DataRow[] camelRows = null;
        private const string CKyojyu = "居住者";
        private const string CHiKyojyu = "非居住者";

        private const string CKazei = "課税分";
        private const string CHiKazei = "非課税分";

        private const string CIppan = "一般分";
        private const string CKeigen = "軽減分";

        /// <summary>
        /// Sums built by Mainasu_Calculate from rows with C18 = 3, read from the C21–C51 slot set
        /// and split by C17; each name matches the key it offsets, so M_32_2_1 is subtracted when
        /// MukoCalculate writes GHKYJU_T_32_2_1. This block holds the "給料賞与等" columns 1 and 2 of
        /// key rows 2 and 3, plus 5_1 for C17 = 2.
        /// </summary>
        private decimal M_32_2_1 = 0;
        private decimal M_32_2_2 = 0;
        private decimal M_32_3_1 = 0;
        private decimal M_32_3_2 = 0;
        private decimal M_32_5_1 = 0;

        /// <summary>
        /// Same layout for "退職手当等": columns 3 and 4 of key rows 2 and 3, plus 5_2.
        /// </summary>
        private decimal M_32_2_3 = 0;
        private decimal M_32_2_4 = 0;
        private decimal M_32_3_3 = 0;
        private decimal M_32_3_4 = 0;
        private decimal M_32_5_2 = 0;

        /// <summary>
        /// Same layout for "役務の報酬": columns 5 and 6 of key rows 2 and 3, plus 5_3.
        /// </summary>
        private decimal M_32_2_5 = 0;
        private decimal M_32_2_6 = 0;
        private decimal M_32_3_5 = 0;
        private decimal M_32_3_6 = 0;
        private decimal M_32_5_3 = 0;

        private decimal M_32_2_7 = 0;
        private decimal M_32_2_8 = 0;
        private decimal M_32_3_7 = 0;
        private decimal M_32_3_8 = 0;
        private decimal M_32_5_4 = 0;

        /// <summary>
        /// Sums built by MukoCalculate_Keigen over rows whose C184 is "軽減分", read from the
        /// C121–C151 slot set into the odd key columns. A trailing _1 collects rows with C18 = 1
        /// and a trailing _2 rows with C18 = 3; MukoCalculate offsets only the _2 part by the
        /// matching M_32 field.
        /// </summary>
        private decimal _32_2_1_1 = 0;
        private decimal _32_2_1_2 = 0;
        private decimal _32_3_1_1 = 0;
        private decimal _32_3_1_2 = 0;
        private decimal _32_2_3_1 = 0;
        private decimal _32_2_3_2 = 0;
        private decimal _32_3_3_1 = 0;
        private decimal _32_3_3_2 = 0;
        private decimal _32_2_5_1 = 0;
        private decimal _32_2_5_2 = 0;
        private decimal _32_3_5_1 = 0;
        private decimal _32_3_5_2 = 0;
        private decimal _32_2_7_1 = 0;
        private decimal _32_2_7_2 = 0;
        private decimal _32_3_7_1 = 0;
        private decimal _32_3_7_2 = 0;

        /// <summary>
        /// Even-column counterparts filled by MukoCalculate_KazeiKeigen from rows whose C184 is
        /// "軽減分" or "課税分", so a "軽減分" row is summed into both this block and the previous one.
        /// </summary>
        private decimal _32_2_2_1 = 0;
        private decimal _32_2_2_2 = 0;
        private decimal _32_3_2_1 = 0;
        private decimal _32_3_2_2 = 0;
        private decimal _32_2_4_1 = 0;
        private decimal _32_2_4_2 = 0;
        private decimal _32_3_4_1 = 0;
        private decimal _32_3_4_2 = 0;
        private decimal _32_2_6_1 = 0;
        private decimal _32_2_6_2 = 0;
        private decimal _32_3_6_1 = 0;
        private decimal _32_3_6_2 = 0;
        private decimal _32_2_8_1 = 0;
        private decimal _32_2_8_2 = 0;
        private decimal _32_3_8_1 = 0;
        private decimal _32_3_8_2 = 0;

        /// <summary>
        /// Filled by MukoCalculate_Menzei from rows whose C184 is "免税分"; only the C1x5 values are
        /// summed, so there is no key-row-3 counterpart for this group.
        /// </summary>
        private decimal _32_5_1_1 = 0;
        private decimal _32_5_1_2 = 0;
        private decimal _32_5_2_1 = 0;
        private decimal _32_5_2_2 = 0;
        private decimal _32_5_3_1 = 0;
        private decimal _32_5_3_2 = 0;
        private decimal _32_5_4_1 = 0;
        private decimal _32_5_4_2 = 0;

        private decimal _M_12_2_1 = 0;
        private decimal _M_12_2_2 = 0;
        private decimal _M_12_3_1 = 0;
        private decimal _M_12_3_2 = 0;
        private decimal _M_12_5_1 = 0;
        private decimal _M_12_2_3 = 0;
        private decimal _M_12_2_4 = 0;
        private decimal _M_12_3_3 = 0;
        private decimal _M_12_3_4 = 0;
        private decimal _M_12_5_2 = 0;
        private decimal _M_12_2_5 = 0;
        private decimal _M_12_2_6 = 0;
        private decimal _M_12_3_5 = 0;
        private decimal _M_12_3_6 = 0;
        private decimal _M_12_5_3 = 0;
        private decimal _M_12_2_7 = 0;
        private decimal _M_12_2_8 = 0;
        private decimal _M_12_3_7 = 0;
        private decimal _M_12_3_8 = 0;
        private decimal _M_12_5_4 = 0;
        #endregion

        #region ICalculate メンバ

        public string FormName
        {
            get { return "GHKYJU1"; }
        }

        /// <summary>
        /// 源泉徴収票（同一人に対する扶養控除等（異動）申告書）計算を行います。
        /// </summary>
        /// <param name="D"></param>
        public void Calculate( DataManager D, EventArgs eventArgs_ )
        {
            // Resets every decimal accumulator. Mainasu_Calculate and the Muko passes only add to
            // these fields, so without this a second Calculate on the same instance would start
            // from the previous run's sums.
            this.Clear();

            // When KKIHON_T_1_1_7 is 0 the prefixed groups (11_/12_, 21_/22_, 31_/32_) are zeroed
            // and nothing else runs; the unprefixed 1_/2_ keys keep whatever they held before.
            if ( D[ "KKIHON_T_1_1_7" ].I == 0 )
            {
                AllZeroCalculate( D );

                return;
            }

            #region Mainasu
            // Must run before CommonCalculate with flag "1" and before MukoCalculate, which
            // subtract the _M_12 and M_32 sums it builds; SumCalculate reads none of those fields,
            // so its position relative to this call does not matter.
            Mainasu_Calculate( D );
            #endregion

            #region Sum_Total
            // Unprefixed totals over every HIKYJU1 row, with no subtraction step.
            SumCalculate( D );
            #endregion

            #region WhileCalcOne_Total
            CommonCalculate( D, "1", "追　加" );
            #endregion

            #region WhileCalcOne_Sin
            CommonCalculate( D, "2", "訂　正" );
            #endregion

            #region Muko_Fuyou
            // Fills the GHKYJU_T_31/32 keys; it reads the M_32 fields, so it has to stay after
            // Mainasu_Calculate.
            MukoCalculate(D);
            #endregion
        }

        #endregion

        #region SumCalculate
        /// <summary>
        /// Builds the unprefixed grid in two passes over all HIKYJU1 rows. Syukei adds values and
        /// once-per-row category counts into the 2_1 to 2_5 keys; then a second pass counts
        /// distinct categories and sums values per row into the 2_6 to 2_11 keys, only for rows
        /// whose C16 is 0.
        /// </summary>
        private void SumCalculate( DataManager D )
        {
            try
            {
                // An empty filter selects every row of HIKYJU1, ordered by VIEWIDX.
                camelRows = D.T.Tables[ "HIKYJU1" ].Select( String.Empty, "VIEWIDX" );

                // The 2_1 to 2_5 keys must start at zero because Syukei only adds to them; the
                // column 9/10 totals and the 4_5/5_5 totals are assigned outright later and need
                // no reset.
                D[ "GHKYJU_T_2_1_1" ].C = 0;
                D[ "GHKYJU_T_2_1_2" ].C = 0;
                D[ "GHKYJU_T_2_2_1" ].C = 0;
                D[ "GHKYJU_T_2_2_2" ].C = 0;
                D[ "GHKYJU_T_2_3_1" ].C = 0;
                D[ "GHKYJU_T_2_3_2" ].C = 0;
                D[ "GHKYJU_T_2_4_1" ].C = 0;
                D[ "GHKYJU_T_2_5_1" ].C = 0;

                D[ "GHKYJU_T_2_1_3" ].C = 0;
                D[ "GHKYJU_T_2_1_4" ].C = 0;
                D[ "GHKYJU_T_2_2_3" ].C = 0;
                D[ "GHKYJU_T_2_2_4" ].C = 0;
                D[ "GHKYJU_T_2_3_3" ].C = 0;
                D[ "GHKYJU_T_2_3_4" ].C = 0;
                D[ "GHKYJU_T_2_4_2" ].C = 0;
                D[ "GHKYJU_T_2_5_2" ].C = 0;

                D[ "GHKYJU_T_2_1_5" ].C = 0;
                D[ "GHKYJU_T_2_1_6" ].C = 0;
                D[ "GHKYJU_T_2_2_5" ].C = 0;
                D[ "GHKYJU_T_2_2_6" ].C = 0;
                D[ "GHKYJU_T_2_3_5" ].C = 0;
                D[ "GHKYJU_T_2_3_6" ].C = 0;
                D[ "GHKYJU_T_2_4_3" ].C = 0;
                D[ "GHKYJU_T_2_5_3" ].C = 0;

                D[ "GHKYJU_T_2_1_7" ].C = 0;
                D[ "GHKYJU_T_2_1_8" ].C = 0;
                D[ "GHKYJU_T_2_2_7" ].C = 0;
                D[ "GHKYJU_T_2_2_8" ].C = 0;
                D[ "GHKYJU_T_2_3_7" ].C = 0;
                D[ "GHKYJU_T_2_3_8" ].C = 0;
                D[ "GHKYJU_T_2_4_4" ].C = 0;
                D[ "GHKYJU_T_2_5_4" ].C = 0;

                // Every row takes part in this pass whatever its C16 or C20, unlike the second
                // pass below, which requires C16 = 0.
                foreach ( DataRow camelRowLoop in camelRows )
                {
                    // A fresh flag grid per row makes each category raise each count key at most
                    // once per row, however many of the row's four slots share that category.
                    bool[,] ichi = new bool[ 4, 3 ];

                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    // All four slots pass the row's single C17, so the key columns a slot reaches
                    // depend on the row, while the category comes from each slot's own
                    // C21/C31/C41/C51 text.
                    ichi = Syukei( D, camelRow.C21, camelRow.C17, camelRow.C25, camelRow.C26, ichi );
                    ichi = Syukei( D, camelRow.C31, camelRow.C17, camelRow.C35, camelRow.C36, ichi );
                    ichi = Syukei( D, camelRow.C41, camelRow.C17, camelRow.C45, camelRow.C46, ichi );
                    ichi = Syukei( D, camelRow.C51, camelRow.C17, camelRow.C55, camelRow.C56, ichi );

                    this.camelRow.EndEdit();
                }

                // Key-row-1 totals: column 9 adds the odd columns 1, 3, 5, 7 (counts for C17 = 1)
                // and column 10 the even ones (counts for C17 = 0 or 1); counts 2, 0, 1, 0 in
                // columns 1, 3, 5, 7 give 3 in 2_1_9.
                D[ "GHKYJU_T_2_1_9" ].C = D[ "GHKYJU_T_2_1_1" ].C + D[ "GHKYJU_T_2_1_3" ].C + D[ "GHKYJU_T_2_1_5" ].C + D[ "GHKYJU_T_2_1_7" ].C;
                D[ "GHKYJU_T_2_1_10" ].C = D[ "GHKYJU_T_2_1_2" ].C + D[ "GHKYJU_T_2_1_4" ].C + D[ "GHKYJU_T_2_1_6" ].C + D[ "GHKYJU_T_2_1_8" ].C;

                D[ "GHKYJU_T_2_2_9" ].C = D[ "GHKYJU_T_2_2_1" ].C + D[ "GHKYJU_T_2_2_3" ].C + D[ "GHKYJU_T_2_2_5" ].C + D[ "GHKYJU_T_2_2_7" ].C;
                D[ "GHKYJU_T_2_2_10" ].C = D[ "GHKYJU_T_2_2_2" ].C + D[ "GHKYJU_T_2_2_4" ].C + D[ "GHKYJU_T_2_2_6" ].C + D[ "GHKYJU_T_2_2_8" ].C;

                D[ "GHKYJU_T_2_3_9" ].C = D[ "GHKYJU_T_2_3_1" ].C + D[ "GHKYJU_T_2_3_3" ].C + D[ "GHKYJU_T_2_3_5" ].C + D[ "GHKYJU_T_2_3_7" ].C;
                D[ "GHKYJU_T_2_3_10" ].C = D[ "GHKYJU_T_2_3_2" ].C + D[ "GHKYJU_T_2_3_4" ].C + D[ "GHKYJU_T_2_3_6" ].C + D[ "GHKYJU_T_2_3_8" ].C;

                // Key rows 4 and 5 have one column per category (1–4), so their total goes to
                // column 5 rather than 9/10.
                D[ "GHKYJU_T_2_4_5" ].C = D[ "GHKYJU_T_2_4_1" ].C + D[ "GHKYJU_T_2_4_2" ].C + D[ "GHKYJU_T_2_4_3" ].C + D[ "GHKYJU_T_2_4_4" ].C;
                D[ "GHKYJU_T_2_5_5" ].C = D[ "GHKYJU_T_2_5_1" ].C + D[ "GHKYJU_T_2_5_2" ].C + D[ "GHKYJU_T_2_5_3" ].C + D[ "GHKYJU_T_2_5_4" ].C;

                // Key rows 6 to 11 are reset here because the second pass below only adds to them.
                D[ "GHKYJU_T_2_6_1" ].C = 0;
                D[ "GHKYJU_T_2_6_2" ].C = 0;

                D[ "GHKYJU_T_2_7_1" ].C = 0;
                D[ "GHKYJU_T_2_7_2" ].C = 0;

                D[ "GHKYJU_T_2_8_1" ].C = 0;
                D[ "GHKYJU_T_2_8_2" ].C = 0;

                D[ "GHKYJU_T_2_9_1" ].C = 0;
                D[ "GHKYJU_T_2_10_1" ].C = 0;
                D[ "GHKYJU_T_2_11_1" ].C = 0;

                // Unprefixed header values: the label is left empty, and 1_1_11 / 1_1_13 become 5
                // when 1_1_1 / 1_1_5 is nonzero and 0 otherwise.
                D[ "GHKYJU_T_1_1_8" ].S = String.Empty;
                D[ "GHKYJU_T_1_1_11" ].I = D[ "GHKYJU_T_1_1_1" ].I != 0 ? 5 : 0;
                D[ "GHKYJU_T_1_1_13" ].I = D[ "GHKYJU_T_1_1_5" ].I != 0 ? 5 : 0;

                // Second pass over the same rows: per row it counts the distinct categories among
                // active slots and sums their values into key rows 6–11.
                foreach ( DataRow camelRowLoop in camelRows )
                {
                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    // A slot is active only when its category text is non-empty and its first
                    // value is nonzero; a slot with a zero first value adds nothing to the count
                    // or to either sum, even if its second value is nonzero.
                    bool b1 = camelRow.C21 != String.Empty && camelRow.C25 != 0;
                    bool b2 = camelRow.C31 != String.Empty && camelRow.C35 != 0;
                    bool b3 = camelRow.C41 != String.Empty && camelRow.C45 != 0;
                    bool b4 = camelRow.C51 != String.Empty && camelRow.C55 != 0;

                    // Rows with no active slot are skipped entirely, so they also leave 2_11_1
                    // unchanged.
                    if( b1 || b2 || b3 || b4 )
                    {
                        // One flag per known category; category text outside the four cases sets
                        // no flag, so c can be 0 while the row still raises 2_11_1 below.
                        bool[] ichi = new bool[ 4 ];

                        if ( b1 )
                        {
                            switch( camelRow.C21 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }
                        if ( b2 )
                        {
                            switch ( camelRow.C31 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }
                        if ( b3 )
                        {
                            switch ( camelRow.C41 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }
                        if ( b4 )
                        {
                            switch ( camelRow.C51 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }

                        // Number of distinct known categories among the active slots, from 0 to 4;
                        // two active "給料賞与等" slots give 1, not 2.
                        Int32 c = 0;
                        for ( Int32 i = 0; i < ichi.Length; i++ )
                        {
                            if ( ichi[ i ] ) c++;
                        }

                        // Rows whose C16 is not 0 add nothing to key rows 6–11.
                        if ( camelRow.C16 == 0 )  // 居住者
                        {
                            // With C17 = 1 the row feeds both the _1 and _2 columns of key rows
                            // 6–8; with C17 = 0 only the _2 columns. Example: active "給料賞与等"
                            // 100000/5000 and "役務の報酬" 20000/2000 give c = 2, adding 2 to 2_6_1 and
                            // 2_6_2, 120000 to 2_7_1 and 2_7_2, and 7000 to 2_8_1 and 2_8_2.
                            if ( camelRow.C17 == 1 ) // 適用区分が課税
                            {
                                D[ "GHKYJU_T_2_6_1" ].C += c;
                                D[ "GHKYJU_T_2_7_1" ].C += ( b1 ? camelRow.C25 : 0 ) + ( b2 ? camelRow.C35 : 0 ) + ( b3 ? camelRow.C45 : 0 ) + ( b4 ? camelRow.C55 : 0 );
                                D[ "GHKYJU_T_2_8_1" ].C += ( b1 ? camelRow.C26 : 0 ) + ( b2 ? camelRow.C36 : 0 ) + ( b3 ? camelRow.C46 : 0 ) + ( b4 ? camelRow.C56 : 0 );
                            }

                            if ( camelRow.C17 == 0 || camelRow.C17 == 1 ) // 適用区分が課税あるいは 一般
                            {
                                D[ "GHKYJU_T_2_6_2" ].C += c;
                                D[ "GHKYJU_T_2_7_2" ].C += ( b1 ? camelRow.C25 : 0 ) + ( b2 ? camelRow.C35 : 0 ) + ( b3 ? camelRow.C45 : 0 ) + ( b4 ? camelRow.C55 : 0 );
                                D[ "GHKYJU_T_2_8_2" ].C += ( b1 ? camelRow.C26 : 0 ) + ( b2 ? camelRow.C36 : 0 ) + ( b3 ? camelRow.C46 : 0 ) + ( b4 ? camelRow.C56 : 0 );
                            }

                            // C17 = 2 rows go only to key rows 9 and 10, which take no second
                            // values.
                            if ( camelRow.C17 == 2 ) // 適用区分が非課税
                            {
                                D[ "GHKYJU_T_2_9_1" ].C += c;
                                D[ "GHKYJU_T_2_10_1" ].C += ( b1 ? camelRow.C25 : 0 ) + ( b2 ? camelRow.C35 : 0 ) + ( b3 ? camelRow.C45 : 0 ) + ( b4 ? camelRow.C55 : 0 );
                            }

                            // Counts each qualifying row once whatever its C17, including values
                            // outside 0–2, which reach no other key.
                            D[ "GHKYJU_T_2_11_1" ].C += 1;
                        }
                    }

                    this.camelRow.EndEdit();
                }

            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region CommonCalculate

        /// <summary>
        /// Produces one prefixed group for rows whose C20 equals JokenName_. DataCounterFlg_ is
        /// placed in front of each key's group number, so flag "1" turns 2_ into 12_ and 1_ into
        /// 11_. The body follows SumCalculate, except that for flag "1" the counts in key rows 1
        /// and 4 come from SyukeiSub instead of Syukei, and SetTuikaSum reduces the value rows
        /// before their totals are taken.
        /// </summary>
        private void CommonCalculate( DataManager D, String DataCounterFlg_, String JokenName_ )
        {
            try
            {
                #region Clear

                // Clears key rows 1–5 of this group, which the passes below only add to.
                D[ String.Format("GHKYJU_T_{0}2_1_1",DataCounterFlg_) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_1_2", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_2", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_2", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_4_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_5_1", DataCounterFlg_ ) ].C = 0;

                D[ String.Format( "GHKYJU_T_{0}2_1_3", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_1_4", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_3", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_4", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_3", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_4", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_4_2", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_5_2", DataCounterFlg_ ) ].C = 0;

                D[ String.Format( "GHKYJU_T_{0}2_1_5", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_1_6", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_5", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_6", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_5", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_6", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_4_3", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_5_3", DataCounterFlg_ ) ].C = 0;

                D[ String.Format( "GHKYJU_T_{0}2_1_7", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_1_8", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_7", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_2_8", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_7", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_3_8", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_4_4", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_5_4", DataCounterFlg_ ) ].C = 0;
                #endregion
                #region 受給者１人
                // JokenName_ is placed inside quotes in the filter text, so it must not contain a
                // single quote; Calculate passes fixed labels. The three loops that follow all
                // reuse this selection.
                camelRows = D.T.Tables[ "HIKYJU1" ].Select( "C20 = '" + JokenName_ + "'" , "VIEWIDX" );
                foreach ( DataRow camelRowLoop in camelRows )
                {
                    // Per-row flag grid, as in SumCalculate; for flag "1" the second Syukei
                    // overload skips its count updates, so the grid stays unset.
                    bool[,] ichi = new bool[ 4, 3 ];

                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    // With DataCounterFlg_ = "1" this overload adds only values; its count updates
                    // run for other flags.
                    ichi = Syukei( D, camelRow.C21, camelRow.C17, camelRow.C25, camelRow.C26, ichi, DataCounterFlg_ );
                    ichi = Syukei( D, camelRow.C31, camelRow.C17, camelRow.C35, camelRow.C36, ichi, DataCounterFlg_ );
                    ichi = Syukei( D, camelRow.C41, camelRow.C17, camelRow.C45, camelRow.C46, ichi, DataCounterFlg_ );
                    ichi = Syukei( D, camelRow.C51, camelRow.C17, camelRow.C55, camelRow.C56, ichi, DataCounterFlg_ );

                    this.camelRow.EndEdit();
                }

                if ( DataCounterFlg_ == "1" )
                {
                    // 追加の場合のみ（訂正には前回データがない
                    for ( Int32 i = 0; i < camelRows.Length; i++ )
                    {
                        this.camelRow = camelRows[ i ] as DB.HIKYJU1Row;

                        this.camelRow.BeginEdit();

                        // The four calls cover each known category once; SyukeiSub writes
                        // GHKYJU_T_12 keys by fixed name, which fits this flag only.
                        SyukeiSub( D, "給料賞与等", camelRow );
                        SyukeiSub( D, "退職手当等", camelRow );
                        SyukeiSub( D, "役務の報酬", camelRow );
                        SyukeiSub( D, "賞　　　金", camelRow );

                        this.camelRow.EndEdit();
                    }
                } 

                // Key-row-1 and row-4 totals can be taken here because SetTuikaSum leaves those
                // count keys unchanged; the value totals have to wait until after it.
                D[ String.Format( "GHKYJU_T_{0}2_1_9", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_1_1", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_1_3", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_1_5", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_1_7", DataCounterFlg_ ) ].C;
                D[ String.Format( "GHKYJU_T_{0}2_1_10", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_1_2", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_1_4", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_1_6", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_1_8", DataCounterFlg_ ) ].C;

                D[ String.Format( "GHKYJU_T_{0}2_4_5", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_4_1", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_4_2", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_4_3", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_4_4", DataCounterFlg_ ) ].C;

                // Key rows 6–11 are reset just before the pass that accumulates them.
                D[ String.Format( "GHKYJU_T_{0}2_6_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_6_2", DataCounterFlg_ ) ].C = 0;

                D[ String.Format( "GHKYJU_T_{0}2_7_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_7_2", DataCounterFlg_ ) ].C = 0;

                D[ String.Format( "GHKYJU_T_{0}2_8_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_8_2", DataCounterFlg_ ) ].C = 0;

                D[ String.Format( "GHKYJU_T_{0}2_9_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_10_1", DataCounterFlg_ ) ].C = 0;
                D[ String.Format( "GHKYJU_T_{0}2_11_1", DataCounterFlg_ ) ].C = 0;
                #endregion
                D[ String.Format( "GHKYJU_T_{0}1_1_8", DataCounterFlg_ ) ].S = JokenName_;
                D[ String.Format( "GHKYJU_T_{0}1_1_11", DataCounterFlg_ ) ].I = D[ String.Format( "GHKYJU_T_{0}1_1_1", DataCounterFlg_ ) ].I != 0 ? 5 : 0;
                D[ String.Format( "GHKYJU_T_{0}1_1_13", DataCounterFlg_ ) ].I = D[ String.Format( "GHKYJU_T_{0}1_1_5", DataCounterFlg_ ) ].I != 0 ? 5 : 0;
                #region 受給者１人

                // Same per-row category count and value sums as the second pass of SumCalculate,
                // limited to this group's rows and written to its prefixed keys.
                foreach ( DataRow camelRowLoop in camelRows )
                {
                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    // Active-slot test identical to SumCalculate's, so both groups agree on which
                    // slots count.
                    bool b1 = camelRow.C21 != String.Empty && camelRow.C25 != 0;
                    bool b2 = camelRow.C31 != String.Empty && camelRow.C35 != 0;
                    bool b3 = camelRow.C41 != String.Empty && camelRow.C45 != 0;
                    bool b4 = camelRow.C51 != String.Empty && camelRow.C55 != 0;

                    if ( b1 || b2 || b3 || b4 )
                    {
                        bool[] ichi = new bool[ 4 ];

                        if ( b1 )
                        {
                            switch ( camelRow.C21 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }
                        if ( b2 )
                        {
                            switch ( camelRow.C31 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }
                        if ( b3 )
                        {
                            switch ( camelRow.C41 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }
                        if ( b4 )
                        {
                            switch ( camelRow.C51 )
                            {
                                case "給料賞与等":
                                    ichi[ 0 ] = true;
                                    break;
                                case "退職手当等":
                                    ichi[ 1 ] = true;
                                    break;
                                case "役務の報酬":
                                    ichi[ 2 ] = true;
                                    break;
                                case "賞　　　金":
                                    ichi[ 3 ] = true;
                                    break;
                            }
                        }

                        Int32 c = 0;
                        for ( Int32 i = 0; i < ichi.Length; i++ )
                        {
                            if ( ichi[ i ] ) c++;
                        }

                        // Only C16 = 0 rows reach key rows 6–11 of this group, with the same C17
                        // split as the unprefixed pass.
                        if ( camelRow.C16 == 0 )  // 居住者
                        {
                            if ( camelRow.C17 == 1 ) // 適用区分が課税
                            {
                                D[ String.Format( "GHKYJU_T_{0}2_6_1", DataCounterFlg_ ) ].C += c;
                                D[ String.Format( "GHKYJU_T_{0}2_7_1", DataCounterFlg_ ) ].C += ( b1 ? camelRow.C25 : 0 ) + ( b2 ? camelRow.C35 : 0 ) + ( b3 ? camelRow.C45 : 0 ) + ( b4 ? camelRow.C55 : 0 );
                                D[ String.Format( "GHKYJU_T_{0}2_8_1", DataCounterFlg_ ) ].C += ( b1 ? camelRow.C26 : 0 ) + ( b2 ? camelRow.C36 : 0 ) + ( b3 ? camelRow.C46 : 0 ) + ( b4 ? camelRow.C56 : 0 );
                            }

                            if ( camelRow.C17 == 0 || camelRow.C17 == 1 ) // 適用区分が課税あるいは 一般
                            {
                                D[ String.Format( "GHKYJU_T_{0}2_6_2", DataCounterFlg_ ) ].C += c;
                                D[ String.Format( "GHKYJU_T_{0}2_7_2", DataCounterFlg_ ) ].C += ( b1 ? camelRow.C25 : 0 ) + ( b2 ? camelRow.C35 : 0 ) + ( b3 ? camelRow.C45 : 0 ) + ( b4 ? camelRow.C55 : 0 );
                                D[ String.Format( "GHKYJU_T_{0}2_8_2", DataCounterFlg_ ) ].C += ( b1 ? camelRow.C26 : 0 ) + ( b2 ? camelRow.C36 : 0 ) + ( b3 ? camelRow.C46 : 0 ) + ( b4 ? camelRow.C56 : 0 );
                            }

                            if ( camelRow.C17 == 2 ) // 適用区分が非課税
                            {
                                D[ String.Format( "GHKYJU_T_{0}2_9_1", DataCounterFlg_ ) ].C += c;
                                D[ String.Format( "GHKYJU_T_{0}2_10_1", DataCounterFlg_ ) ].C += ( b1 ? camelRow.C25 : 0 ) + ( b2 ? camelRow.C35 : 0 ) + ( b3 ? camelRow.C45 : 0 ) + ( b4 ? camelRow.C55 : 0 );
                            }

                            D[ String.Format( "GHKYJU_T_{0}2_11_1", DataCounterFlg_ ) ].C += 1;
                        }
                    }

                    this.camelRow.EndEdit();
                }
                #endregion
                if ( DataCounterFlg_ == "1" )
                {
                    SetTuikaSum( D );
                }

                // Computed after SetTuikaSum so these totals include the subtraction; if 12_2_1,
                // 12_2_3, 12_2_5 and 12_2_7 end at 50000, -10000, 0 and 0, then 12_2_9 becomes
                // 40000.
                D[ String.Format( "GHKYJU_T_{0}2_2_9", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_2_1", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_2_3", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_2_5", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_2_7", DataCounterFlg_ ) ].C;
                D[ String.Format( "GHKYJU_T_{0}2_2_10", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_2_2", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_2_4", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_2_6", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_2_8", DataCounterFlg_ ) ].C;

                D[ String.Format( "GHKYJU_T_{0}2_3_9", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_3_1", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_3_3", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_3_5", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_3_7", DataCounterFlg_ ) ].C;
                D[ String.Format( "GHKYJU_T_{0}2_3_10", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_3_2", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_3_4", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_3_6", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_3_8", DataCounterFlg_ ) ].C;

                // Key-row-5 total over category columns 1–4, taken after SetTuikaSum has removed
                // the "免税分" sums for flag "1".
                D[ String.Format( "GHKYJU_T_{0}2_5_5", DataCounterFlg_ ) ].C = D[ String.Format( "GHKYJU_T_{0}2_5_1", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_5_2", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_5_3", DataCounterFlg_ ) ].C + D[ String.Format( "GHKYJU_T_{0}2_5_4", DataCounterFlg_ ) ].C;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 合計表訂正チェック時の集計

        private void SetTuikaSum( DataManager D )
        {
            // Any exception raised inside this block is caught and dropped, so keys already
            // reduced keep their new values and CommonCalculate carries on to its totals.
            try
            {
                D[ "GHKYJU_T_12_2_1" ].C -= _M_12_2_1;
                D[ "GHKYJU_T_12_2_2" ].C -= _M_12_2_2;
                D[ "GHKYJU_T_12_3_1" ].C -= _M_12_3_1;
                D[ "GHKYJU_T_12_3_2" ].C -= _M_12_3_2;
                D[ "GHKYJU_T_12_5_1" ].C -= _M_12_5_1;

                D[ "GHKYJU_T_12_2_3" ].C -= _M_12_2_3;
                D[ "GHKYJU_T_12_2_4" ].C -= _M_12_2_4;
                D[ "GHKYJU_T_12_3_3" ].C -= _M_12_3_3;
                D[ "GHKYJU_T_12_3_4" ].C -= _M_12_3_4;
                D[ "GHKYJU_T_12_5_2" ].C -= _M_12_5_2;

                D[ "GHKYJU_T_12_2_5" ].C -= _M_12_2_5;
                D[ "GHKYJU_T_12_2_6" ].C -= _M_12_2_6;
                D[ "GHKYJU_T_12_3_5" ].C -= _M_12_3_5;
                D[ "GHKYJU_T_12_3_6" ].C -= _M_12_3_6;
                D[ "GHKYJU_T_12_5_3" ].C -= _M_12_5_3;

                D[ "GHKYJU_T_12_2_7" ].C -= _M_12_2_7;
                D[ "GHKYJU_T_12_2_8" ].C -= _M_12_2_8;
                D[ "GHKYJU_T_12_3_7" ].C -= _M_12_3_7;
                D[ "GHKYJU_T_12_3_8" ].C -= _M_12_3_8;
                D[ "GHKYJU_T_12_5_4" ].C -= _M_12_5_4;
            }
            catch
            {
            }


        }

        #endregion
        #region 無効計算
        private void MukoCalculate(DataManager D)
        {
            try
            {
                // Zeroes all 32_ keys first, since the three passes only add to them.
                MukoDataClear(D);

                // Odd columns, over rows with C184 "軽減分".
                MukoCalculate_Keigen(D);

                // Even columns, over rows with C184 "軽減分" or "課税分".
                MukoCalculate_KazeiKeigen(D);

                // Key rows 4, 5, 9 and 10, over rows with C184 "免税分".
                MukoCalculate_Menzei(D);

                // Example: a C18 = 3 row with C17 = 1, C184 "軽減分", C121 "給料賞与等", C125 200000, C21
                // "給料賞与等" and C25 150000 puts 200000 into _32_2_1_2 and 150000 into M_32_2_1. With
                // no C18 = 1 rows, GHKYJU_T_32_2_1 = 0 + (200000 - 150000) = 50000, and 32_2_2
                // gets the same 50000 from the even-column sums.
                D[ "GHKYJU_T_32_2_1" ].C = this._32_2_1_1 + ( this._32_2_1_2 - this.M_32_2_1 );
                D[ "GHKYJU_T_32_2_2" ].C = this._32_2_2_1 + ( this._32_2_2_2 - this.M_32_2_2 );
                D[ "GHKYJU_T_32_3_1" ].C = this._32_3_1_1 + ( this._32_3_1_2 - this.M_32_3_1 );
                D[ "GHKYJU_T_32_3_2" ].C = this._32_3_2_1 + ( this._32_3_2_2 - this.M_32_3_2 );
                // The M_32 part covers every C18 = 3 row split by C17, while the _2 part covers
                // only the C18 = 3 rows that pass each pass's C184 filter, so the two sides can
                // draw on different rows.
                D[ "GHKYJU_T_32_5_1" ].C = this._32_5_1_1 + ( this._32_5_1_2 - this.M_32_5_1 );

                D[ "GHKYJU_T_32_2_3" ].C = this._32_2_3_1 + ( this._32_2_3_2 - this.M_32_2_3 );
                D[ "GHKYJU_T_32_2_4" ].C = this._32_2_4_1 + ( this._32_2_4_2 - this.M_32_2_4 );
                D[ "GHKYJU_T_32_3_3" ].C = this._32_3_3_1 + ( this._32_3_3_2 - this.M_32_3_3 );
                D[ "GHKYJU_T_32_3_4" ].C = this._32_3_4_1 + ( this._32_3_4_2 - this.M_32_3_4 );
                D[ "GHKYJU_T_32_5_2" ].C = this._32_5_2_1 + ( this._32_5_2_2 - this.M_32_5_2 );

                D[ "GHKYJU_T_32_2_5" ].C = this._32_2_5_1 + ( this._32_2_5_2 - this.M_32_2_5 );
                D[ "GHKYJU_T_32_2_6" ].C = this._32_2_6_1 + ( this._32_2_6_2 - this.M_32_2_6 );
                D[ "GHKYJU_T_32_3_5" ].C = this._32_3_5_1 + ( this._32_3_5_2 - this.M_32_3_5 );
                D[ "GHKYJU_T_32_3_6" ].C = this._32_3_6_1 + ( this._32_3_6_2 - this.M_32_3_6 );
                D[ "GHKYJU_T_32_5_3" ].C = this._32_5_3_1 + ( this._32_5_3_2 - this.M_32_5_3 );

                D[ "GHKYJU_T_32_2_7" ].C = this._32_2_7_1 + ( this._32_2_7_2 - this.M_32_2_7 );
                D[ "GHKYJU_T_32_2_8" ].C = this._32_2_8_1 + ( this._32_2_8_2 - this.M_32_2_8 );
                D[ "GHKYJU_T_32_3_7" ].C = this._32_3_7_1 + ( this._32_3_7_2 - this.M_32_3_7 );
                D[ "GHKYJU_T_32_3_8" ].C = this._32_3_8_1 + ( this._32_3_8_2 - this.M_32_3_8 );
                D[ "GHKYJU_T_32_5_4" ].C = this._32_5_4_1 + ( this._32_5_4_2 - this.M_32_5_4 );

                // Key-row-1 totals: column 9 sums columns 1, 3, 5, 7 and column 10 sums columns 2,
                // 4, 6, 8.
                D[ "GHKYJU_T_32_1_9" ].C = D[ "GHKYJU_T_32_1_1" ].C + D[ "GHKYJU_T_32_1_3" ].C + D[ "GHKYJU_T_32_1_5" ].C + D[ "GHKYJU_T_32_1_7" ].C;
                D[ "GHKYJU_T_32_1_10" ].C = D[ "GHKYJU_T_32_1_2" ].C + D[ "GHKYJU_T_32_1_4" ].C + D[ "GHKYJU_T_32_1_6" ].C + D[ "GHKYJU_T_32_1_8" ].C;

                D[ "GHKYJU_T_32_2_9" ].C = D[ "GHKYJU_T_32_2_1" ].C + D[ "GHKYJU_T_32_2_3" ].C + D[ "GHKYJU_T_32_2_5" ].C + D[ "GHKYJU_T_32_2_7" ].C;
                D[ "GHKYJU_T_32_2_10" ].C = D[ "GHKYJU_T_32_2_2" ].C + D[ "GHKYJU_T_32_2_4" ].C + D[ "GHKYJU_T_32_2_6" ].C + D[ "GHKYJU_T_32_2_8" ].C;

                D[ "GHKYJU_T_32_3_9" ].C = D[ "GHKYJU_T_32_3_1" ].C + D[ "GHKYJU_T_32_3_3" ].C + D[ "GHKYJU_T_32_3_5" ].C + D[ "GHKYJU_T_32_3_7" ].C;
                D[ "GHKYJU_T_32_3_10" ].C = D[ "GHKYJU_T_32_3_2" ].C + D[ "GHKYJU_T_32_3_4" ].C + D[ "GHKYJU_T_32_3_6" ].C + D[ "GHKYJU_T_32_3_8" ].C;

                // Key row 4 holds counts and key row 5 values, one column per category, each
                // totalled in column 5.
                D[ "GHKYJU_T_32_4_5" ].C = D[ "GHKYJU_T_32_4_1" ].C + D[ "GHKYJU_T_32_4_2" ].C + D[ "GHKYJU_T_32_4_3" ].C + D[ "GHKYJU_T_32_4_4" ].C;
                D[ "GHKYJU_T_32_5_5" ].C = D[ "GHKYJU_T_32_5_1" ].C + D[ "GHKYJU_T_32_5_2" ].C + D[ "GHKYJU_T_32_5_3" ].C + D[ "GHKYJU_T_32_5_4" ].C;

                // Sets 32_11_1 from a row count of its own rather than from the sums above.
                Muko_Kensu( D );

                D[ "GHKYJU_T_31_1_8" ].S = "無　効";
                D[ "GHKYJU_T_31_1_11" ].I = D[ "GHKYJU_T_31_1_1" ].I != 0 ? 5 : 0;
                D[ "GHKYJU_T_31_1_13" ].I = D[ "GHKYJU_T_31_1_5" ].I != 0 ? 5 : 0;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Returns one row's net count change for one category: +1 when the row passes the C184
        /// test for kazeiKubun_ and some C121–C151 slot holds kubun_ with a nonzero value; -1 when
        /// it passes the C17 test and some C21–C51 slot does. The result is therefore -1, 0 or +1.
        /// Example under 課税分: C184 "課税分", C17 0, C131 "退職手当等" and C41 "役務の報酬", both nonzero, give
        /// +1 for "退職手当等" and -1 for "役務の報酬".
        /// </summary>
        private Int32 MukouSyukeiSub( DataManager d_, String kubun_, DB.HIKYJU1Row row_, KazeiKubun kazeiKubun_ )
        {
            Int32 retInt = 0;
            Boolean b1 = false;
            Boolean b2 = false;

            // The switch picks the row tests: 軽減分 needs C184 "軽減分" and C17 = 1; 課税分 accepts C184
            // "課税分" or "軽減分" and C17 0 or 1; 免税分 needs C184 "免税分" and C17 = 2. A "軽減分" row is
            // therefore counted under both 軽減分 and 課税分.
            switch ( kazeiKubun_ )
            {
                case KazeiKubun.軽減分:
                    b1 = row_.C184 == CKeigen;
                    b2 = row_.C17 == 1;
                    break;
                case KazeiKubun.課税分:
                    b1 = row_.C184 == CKazei || row_.C184 == CKeigen;
                    b2 = row_.C17 == 0 || row_.C17 == 1;
                    break;
                case KazeiKubun.免税分:
                    b1 = row_.C184 == "免税分";
                    b2 = row_.C17 == 2;
                    break;
            }

            // 受給者 1
            if ( b1 )
            {
                // The four slot checks form one condition, so several matching slots still add
                // only 1.
                if ( ( row_.C121 == kubun_ && row_.C125 != 0 ) ||
                     ( row_.C131 == kubun_ && row_.C135 != 0 ) ||
                     ( row_.C141 == kubun_ && row_.C145 != 0 ) ||
                     ( row_.C151 == kubun_ && row_.C155 != 0 ) )
                {
                    retInt += 1;
                }
            }

            // 受給者 2〜5 
            if ( b2 )
            {
                // The C21–C51 slot set is tested against C17 only, never against C184.
                if ( ( row_.C21 == kubun_ && row_.C25 != 0 ) ||
                     ( row_.C31 == kubun_ && row_.C35 != 0 ) ||
                     ( row_.C41 == kubun_ && row_.C45 != 0 ) ||
                     ( row_.C51 == kubun_ && row_.C55 != 0 ) )
                {
                    retInt -= 1;
                }
            }

            return retInt;
        }

        private void MukoCalculate_Keigen(DataManager D)
        {
            // Per-row flags, cleared at the top of each row, so a category raises a count key at
            // most once per row.
            Boolean[] isDiscovery = new Boolean[ 4 ];
            Boolean[] isDiscoveryMuko = new Boolean[ 4 ];
            Boolean[] isDiscoveryIpan = new Boolean[ 4 ] ;

            try
            {
                // The first pass visits every row, but only C18 = 3 rows change the keys, and only
                // when they pass the 軽減分 tests inside MukouSyukeiSub.
                camelRows = D.T.Tables[ "HIKYJU1" ].Select( String.Empty, "VIEWIDX" );

                //  受給者 1 の無効
                foreach ( DataRow camelRowLoop in camelRows )
                {
                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;
                    this.camelRow.BeginEdit();

                    if ( camelRow.C18 == 3 )
                    {
                        // These keys start at zero after MukoDataClear, so a C18 = 3 row can drive
                        // them negative; the second pass then adds one per category for each C18 =
                        // 1 row.
                        D[ "GHKYJU_T_32_1_1" ].C += MukouSyukeiSub( D, "給料賞与等", camelRow, KazeiKubun.軽減分 );
                        D[ "GHKYJU_T_32_1_3" ].C += MukouSyukeiSub( D, "退職手当等", camelRow, KazeiKubun.軽減分 );
                        D[ "GHKYJU_T_32_1_5" ].C += MukouSyukeiSub( D, "役務の報酬", camelRow, KazeiKubun.軽減分 );
                        D[ "GHKYJU_T_32_1_7" ].C += MukouSyukeiSub( D, "賞　　　金", camelRow, KazeiKubun.軽減分 );
                    }
                    
                    this.camelRow.EndEdit();
                }

                // Only rows whose C184 is exactly "軽減分" take part in the sums below.
                camelRows = D.T.Tables[ "HIKYJU1" ].Select( "C184 = '軽減分'", "VIEWIDX" );

                foreach ( DataRow camelRowLoop in camelRows )
                {
                    isDiscovery[ 0 ] = false;
                    isDiscovery[ 1 ] = false;
                    isDiscovery[ 2 ] = false;
                    isDiscovery[ 3 ] = false;
                    isDiscoveryMuko[ 0 ] = false;
                    isDiscoveryMuko[ 1 ] = false;
                    isDiscoveryMuko[ 2 ] = false;
                    isDiscoveryMuko[ 3 ] = false;

                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    // i runs from 2 to 5, so the names built below are C121, C131, C141 and C151,
                    // with their C1i5 and C1i6 partners.
                    for ( Int32 i = 2; i <= 5; i++ )
                    {
                        // The casts read the untyped row indexer, so these columns must hold
                        // non-null values of exactly String, Byte and Decimal, or the cast throws
                        // and the catch passes the exception on.
                        String s1 = (String)camelRow[ String.Format( "C1{0}1", i ) ];

                        switch ( s1 )
                        {
                            case "給料賞与等":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_1_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_1_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        // A count is added once per row and category, and only
                                        // when this slot's value is nonzero; a zero-valued slot
                                        // leaves the flag clear, so a later slot of the same
                                        // category can still count.
                                        if ( !isDiscovery[ 0 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_1" ].C += 1;
                                            isDiscovery[ 0 ] = true;
                                        }
                                        break;
                                    // C18 = 3 rows add only values here; their count adjustment
                                    // was made by MukouSyukeiSub in the first pass.
                                    case 3:
                                        _32_2_1_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_1_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];

                                    if ( !isDiscoveryMuko[ 0 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_1" ].C += 1;
                                        isDiscoveryMuko[ 0 ] = true;
                                    }
                                }
                                break;
                            case "退職手当等":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_3_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_3_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        if ( !isDiscovery[ 1 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_3" ].C += 1;
                                            isDiscovery[ 1 ] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_2_3_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_3_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                    if ( !isDiscoveryMuko[ 1 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_1" ].C += 1;
                                        isDiscoveryMuko[ 1 ] = true;
                                    }
                                }
                                break;
                            case "役務の報酬":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_5_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_5_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        if ( !isDiscovery[ 2 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_5" ].C += 1;
                                            isDiscovery[ 2 ] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_2_5_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_5_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                    if ( !isDiscoveryMuko[ 2 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_1" ].C += 1;
                                        isDiscoveryMuko[ 2 ] = true;
                                    }
                                }
                                break;
                            case "賞　　　金":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_7_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_7_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        if ( !isDiscovery[ 3 ] && !isDiscovery[ 3 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_7" ].C += 1;
                                            isDiscovery[ 3 ] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_2_7_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_7_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_1" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                    if ( !isDiscoveryMuko[ 3 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_1" ].C += 1;
                                        isDiscoveryMuko[ 3 ] = true;
                                    }
                                }

                                break;
                        }
                    }

                    this.camelRow.EndEdit();
                }
            }
            catch
            {
                throw;
            }
        }

        private void MukoCalculate_KazeiKeigen( DataManager D )
        {
            Boolean[] isDiscovery = new Boolean[ 4 ];
            Boolean[] isDiscoveryMuko = new Boolean[ 4 ];
            Boolean[] isDiscoveryIpan = new Boolean[ 4 ];

            try
            {
                // The first pass again visits all rows; only C18 = 3 rows change the even
                // key-row-1 counts.
                camelRows = D.T.Tables[ "HIKYJU1" ].Select( String.Empty, "VIEWIDX" );

                // 給料賞与等 退職手当等 役務の報酬 賞　　金


                //  受給者 1 の無効
                foreach ( DataRow camelRowLoop in camelRows )
                {
                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    if ( camelRow.C18 == 3 )
                    {
                        // The even columns use the 課税分 tests, which also accept "軽減分" rows and C17
                        // = 0 or 1.
                        D[ "GHKYJU_T_32_1_2" ].C += MukouSyukeiSub( D, "給料賞与等", camelRow, KazeiKubun.課税分 );
                        D[ "GHKYJU_T_32_1_4" ].C += MukouSyukeiSub( D, "退職手当等", camelRow, KazeiKubun.課税分 );
                        D[ "GHKYJU_T_32_1_6" ].C += MukouSyukeiSub( D, "役務の報酬", camelRow, KazeiKubun.課税分 );
                        D[ "GHKYJU_T_32_1_8" ].C += MukouSyukeiSub( D, "賞　　　金", camelRow, KazeiKubun.課税分 );
                    }
                    
                    this.camelRow.EndEdit();
                }




                // The parentheses keep the OR as one condition; rows with either label enter this
                // pass, so "軽減分" rows are summed here as well as in MukoCalculate_Keigen.
                camelRows = D.T.Tables[ "HIKYJU1" ].Select( "(C184 = '軽減分' OR C184 = '課税分')", "VIEWIDX" );

                foreach ( DataRow camelRowLoop in camelRows )
                {
                    isDiscovery[ 0 ] = false;
                    isDiscovery[ 1 ] = false;
                    isDiscovery[ 2 ] = false;
                    isDiscovery[ 3 ] = false;
                    isDiscoveryMuko[ 0 ] = false;
                    isDiscoveryMuko[ 1 ] = false;
                    isDiscoveryMuko[ 2 ] = false;
                    isDiscoveryMuko[ 3 ] = false;

                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    for ( Int32 i = 2; i <= 5; i++ )
                    {
                        String s1 = (String)camelRow[ String.Format( "C1{0}1", i ) ];

                        switch ( s1 )
                        {
                            case "給料賞与等":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_2_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_2_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        if ( !isDiscovery[ 0 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_2" ].C += 1;
                                            isDiscovery[ 0 ] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_2_2_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_2_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }

                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                    if ( !isDiscoveryMuko[ 0 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_2" ].C += 1;
                                        isDiscoveryMuko[ 0 ] = true;
                                    }
                                }
                                break;
                            case "退職手当等":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_4_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_4_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        if ( !isDiscovery[ 1 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_4" ].C += 1;
                                            isDiscovery[ 1 ] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_2_4_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_4_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                    if ( !isDiscoveryMuko[ 1 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_2" ].C += 1;
                                        isDiscoveryMuko[ 1 ] = true;
                                    }
                                }
                                break;
                            case "役務の報酬":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_6_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_6_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        if ( !isDiscovery[ 2 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_6" ].C += 1;
                                            isDiscovery[ 2 ] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_2_6_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_6_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                    if ( !isDiscoveryMuko[ 2 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_2" ].C += 1;
                                        isDiscoveryMuko[ 2 ] = true;
                                    }
                                }
                                break;
                            case "賞　　　金":
                                switch ( (Byte)camelRow[ "C18" ] )
                                {
                                    case 1:
                                        _32_2_8_1 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_8_1 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        if ( !isDiscovery[ 3 ] && !isDiscovery[ 3 ] && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                        {
                                            D[ "GHKYJU_T_32_1_8" ].C += 1;
                                            isDiscovery[ 3 ] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_2_8_2 += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                        _32_3_8_2 += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow[ "C120" ] == "無　効" && (Decimal)camelRow[ String.Format( "C1{0}5", i ) ] != 0 )
                                {
                                    D[ "GHKYJU_T_32_7_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}5", i ) ];
                                    D[ "GHKYJU_T_32_8_2" ].C += (Decimal)camelRow[ String.Format( "C1{0}6", i ) ];
                                    if ( !isDiscoveryMuko[ 3 ] )
                                    {
                                        D[ "GHKYJU_T_32_6_2" ].C += 1;
                                        isDiscoveryMuko[ 3 ] = true;
                                    }
                                }
                                break;
                        }
                    }

                    this.camelRow.EndEdit();
                }
            }
            catch
            {
                throw;
            }
        }

        private void MukoCalculate_Menzei( DataManager D )
        {
            Boolean[] isDiscovery = new Boolean[4];
            Boolean[] isDiscoveryMuko = new Boolean[4];
            Boolean[] isDiscoveryIpan = new Boolean[4];

            try
            {

                // The first pass visits every row; only C18 = 3 rows adjust the key-row-4 counts.
                camelRows = D.T.Tables["HIKYJU1"].Select(String.Empty, "VIEWIDX");

                //  受給者 1 の無効
                foreach ( DataRow camelRowLoop in camelRows )
                {
                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    // Example: a C18 = 3 row whose C184 is "免税分" and whose C17 is 1, with the same
                    // category in both slot sets, gets +1 here and -1 in the matching even 32_1
                    // column from MukoCalculate_KazeiKeigen.
                    if ( camelRow.C18 == 3 )
                    {
                        D[ "GHKYJU_T_32_4_1" ].C += MukouSyukeiSub( D, "給料賞与等", camelRow, KazeiKubun.免税分 );
                        D[ "GHKYJU_T_32_4_2" ].C += MukouSyukeiSub( D, "退職手当等", camelRow, KazeiKubun.免税分 );
                        D[ "GHKYJU_T_32_4_3" ].C += MukouSyukeiSub( D, "役務の報酬", camelRow, KazeiKubun.免税分 );
                        D[ "GHKYJU_T_32_4_4" ].C += MukouSyukeiSub( D, "賞　　　金", camelRow, KazeiKubun.免税分 );
                    }
                    
                    this.camelRow.EndEdit();
                }

                camelRows = D.T.Tables["HIKYJU1"].Select("C184 = '免税分'", "VIEWIDX");

                foreach (DataRow camelRowLoop in camelRows)
                {
                    isDiscovery[0] = false;
                    isDiscovery[1] = false;
                    isDiscovery[2] = false;
                    isDiscovery[3] = false;
                    isDiscoveryMuko[0] = false;
                    isDiscoveryMuko[1] = false;
                    isDiscoveryMuko[2] = false;
                    isDiscoveryMuko[3] = false;

                    this.camelRow = camelRowLoop as DB.HIKYJU1Row;

                    this.camelRow.BeginEdit();

                    for (Int32 i = 2; i <= 5; i++)
                    {
                        String s1 = (String)camelRow[String.Format("C1{0}1", i)];

                        switch (s1)
                        {
                            case "給料賞与等":
                                switch ( (Byte)camelRow["C18"] )
                                {
                                    case 1:
                                        _32_5_1_1 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        if (!isDiscovery[0] && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0)
                                        {
                                            D[ "GHKYJU_T_32_4_1" ].C += 1;
                                            isDiscovery[0] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_5_1_2 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        break;
                                }

                                // 無効
                                if ( (String)camelRow["C120"] == "無　効" && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0 )
                                {
                                    D[ "GHKYJU_T_32_10_1" ].C += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                    if (!isDiscoveryMuko[0])
                                    {
                                        D[ "GHKYJU_T_32_9_1" ].C += 1;
                                        isDiscoveryMuko[0] = true;
                                    }
                                }
                                break;
                            case "退職手当等":
                                switch ( (Byte)camelRow["C18"] )
                                {
                                    case 1:
                                        _32_5_2_1 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        if (!isDiscovery[1] && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0)
                                        {
                                            D[ "GHKYJU_T_32_4_2" ].C += 1;
                                            isDiscovery[1] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_5_2_2 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow["C120"] == "無　効" && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0 )
                                {
                                    D[ "GHKYJU_T_32_10_1" ].C += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                    if (!isDiscoveryMuko[1])
                                    {
                                        D[ "GHKYJU_T_32_9_1" ].C += 1;
                                        isDiscoveryMuko[1] = true;
                                    }
                                }
                                break;
                            case "役務の報酬":
                                switch ( (Byte)camelRow["C18"] )
                                {
                                    case 1:
                                        _32_5_3_1 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        if (!isDiscovery[2] && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0)
                                        {
                                            D[ "GHKYJU_T_32_4_3" ].C += 1;
                                            isDiscovery[2] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_5_3_2 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow["C120"] == "無　効" && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0 )
                                {
                                    D[ "GHKYJU_T_32_10_1" ].C += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                    if (!isDiscoveryMuko[2])
                                    {
                                        D[ "GHKYJU_T_32_9_1" ].C += 1;
                                        isDiscoveryMuko[2] = true;
                                    }
                                }
                                break;
                            case "賞　　　金":
                                switch ( (Byte)camelRow["C18"] )
                                {
                                    case 1:
                                        _32_5_4_1 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        if (!isDiscovery[3] && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0)
                                        {
                                            D[ "GHKYJU_T_32_4_4" ].C += 1;
                                            isDiscovery[3] = true;
                                        }
                                        break;
                                    case 3:
                                        _32_5_4_2 += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                        break;
                                }
                                // 無効
                                if ( (String)camelRow["C120"] == "無　効" && (Decimal)camelRow[String.Format("C1{0}5", i)] != 0 )
                                {
                                    D[ "GHKYJU_T_32_10_1" ].C += (Decimal)camelRow[String.Format("C1{0}5", i)];
                                    if (!isDiscoveryMuko[3])
                                    {
                                        D[ "GHKYJU_T_32_9_1" ].C += 1;
                                        isDiscoveryMuko[3] = true;
                                    }
                                }
                                break;
                        }
                    }

                    this.camelRow.EndEdit();
                }
            }
            catch
            {
                throw;
            }
        }
        private void Muko_Kensu( DataManager D )
        {
            String strWhere = String.Empty;

            try
            {
                // 2〜5　名称  または　無効の場合

                for (Int32 i = 2; i <= 5; i++)
                {
                    // The loop builds ((C121 <> '' AND C125 <> 0) OR (C131 <> '' AND C135 <> 0) OR
                    // (C141 <> '' AND C145 <> 0) OR (C151 <> '' AND C155 <> 0)); the opening
                    // parenthesis is added on the first pass and the closing one when i is 5.
                    if ( strWhere == String.Empty ) strWhere = "(";
                    strWhere += String.Format( "(C1{0}1", i ) + " <> '' AND " + String.Format( "C1{0}5", i ) + " <> 0)";

                    if ( i != 5 )
                    {
                        strWhere += " OR ";
                    }
                    else
                    {
                        strWhere += ")";
                    }
                }

                // The OR group is wrapped so the AND with the C120 test covers all four slot
                // checks; the result counts rows, not slots.
                D[ "GHKYJU_T_32_11_1" ].C = D.T.Tables[ "HIKYJU1" ].Select( "(C120 = '無　効') AND " + strWhere, "VIEWIDX" ).Length;
            }
            catch
            {
                throw;
            }
        }
        private void Mainasu_Calculate(DataManager D)
        {
            String strWhere = String.Empty;
            DataRow[] rows = null;

            try
            {
                // 受給者１
                strWhere = "C18 = 3";
                // Only rows with C18 = 3 are read here, the same rows whose C121–C151 values the
                // Muko passes put into the _2 fields.
                rows = D.T.Tables["HIKYJU1"].Select(strWhere, "VIEWIDX");

                for ( Int32 i = 0; i < rows.Length; i++ )
                {
                    camelRow = rows[ i ] as DB.HIKYJU1Row;

                    for ( Int32 c = 2; c <= 5; c++ )
                    {
                        // Unlike the other loops, this one builds C21, C31, C41 and C51 with no
                        // leading 1, so it reads the C21–C51 slot set.
                        String s1 = (String)camelRow[ String.Format( "C{0}1", c ) ];

                        switch ( s1 )
                        {
                            #region 給料賞与等
                            case "給料賞与等":
                                // The C17 split mirrors Syukei: 1 adds to both the odd and even
                                // sums, 0 only to the even ones, 2 to the 5_ sum, and any other
                                // value is ignored. For example, C17 = 1 and C25 = 150000 for
                                // "給料賞与等" add 150000 to M_32_2_1 and M_32_2_2.
                                switch ( (Byte)camelRow[ "C17" ] )
                                {
                                    case 0:
                                        M_32_2_2 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_2 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 1:
                                        M_32_2_1 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_2_2 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_1 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        M_32_3_2 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 2:
                                        M_32_5_1 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                            #region 退職手当等
                            case "退職手当等":
                                switch ( (Byte)camelRow[ "C17" ] )
                                {
                                    case 0:
                                        M_32_2_4 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_4 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 1:
                                        M_32_2_3 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_2_4 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_3 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        M_32_3_4 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 2:
                                        M_32_5_2 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                            #region 役務の報酬
                            case "役務の報酬":
                                switch ( (Byte)camelRow[ "C17" ] )
                                {
                                    case 0:
                                        M_32_2_6 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_6 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 1:
                                        M_32_2_5 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_2_6 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_5 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        M_32_3_6 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 2:
                                        M_32_5_3 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                            #region 賞　　金
                            case "賞　　　金":
                                switch ( (Byte)camelRow[ "C17" ] )
                                {
                                    case 0:
                                        M_32_2_8 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_8 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 1:
                                        M_32_2_7 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_2_8 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        M_32_3_7 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        M_32_3_8 += (Decimal)camelRow[ String.Format( "C{0}6", c ) ];
                                        break;
                                    case 2:
                                        M_32_5_4 += (Decimal)camelRow[ String.Format( "C{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                        }
                    }
                }


                // 受給者 2 以下
                strWhere = "C20 = '追　加'";
                rows = D.T.Tables["HIKYJU1"].Select(strWhere, "VIEWIDX");

                for ( Int32 i = 0; i < rows.Length; i++ )
                {
                    camelRow = rows[ i ] as DB.HIKYJU1Row;

                    for ( Int32 c = 2; c <= 5; c++ )
                    {
                        // The C1c1 names are built here, so this part reads the C121–C151 slot
                        // set.
                        String s1 = (String)camelRow[ String.Format( "C1{0}1", c ) ];

                        switch ( s1 )
                        {
                            #region 給料賞与等
                            case "給料賞与等":
                                // C184 decides the columns: CKeigen adds to both odd and even
                                // sums, CKazei only to the even ones, and "免税分" to the 12_5 sum
                                // with no C1x6 value; other labels add nothing.
                                switch ( (String)camelRow[ "C184" ] )
                                {
                                    case CKeigen:
                                        this._M_12_2_1 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_2_2 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_1 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        this._M_12_3_2 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case CKazei:
                                        this._M_12_2_2 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_2 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case "免税分":
                                        this._M_12_5_1 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                            #region 退職手当等
                            case "退職手当等":
                                switch ( (String)camelRow[ "C184" ] )
                                {
                                    case CKeigen:
                                        this._M_12_2_3 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_2_4 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_3 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        this._M_12_3_4 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case CKazei:
                                        this._M_12_2_4 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_4 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case "免税分":
                                        this._M_12_5_2 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                            #region 役務の報酬
                            case "役務の報酬":
                                switch ( (String)camelRow[ "C184" ] )
                                {
                                    case CKeigen:
                                        this._M_12_2_5 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_2_6 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_5 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        this._M_12_3_6 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case CKazei:
                                        this._M_12_2_6 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_6 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case "免税分":
                                        this._M_12_5_3 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                            #region 賞　　金
                            case "賞　　　金":
                                switch ( (String)camelRow[ "C184" ] )
                                {
                                    case CKeigen:
                                        this._M_12_2_7 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_2_8 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_7 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        this._M_12_3_8 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case CKazei:
                                        this._M_12_2_8 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        this._M_12_3_8 += (Decimal)camelRow[ String.Format( "C1{0}6", c ) ];
                                        break;
                                    case "免税分":
                                        this._M_12_5_4 += (Decimal)camelRow[ String.Format( "C1{0}5", c ) ];
                                        break;
                                }
                                break;
                            #endregion
                        }
                    }
                }
            }
            catch
            {
                // Any exception is passed on to the caller.
                throw;
            }

        }

        #region 全消　計算途中の場合
        /// <summary>
        /// Sets every key of the prefixed groups to zero or empty: key rows 1–11 of 12_, 22_ and
        /// 32_, and the label and two indicator keys of 11_, 21_ and 31_.
        /// </summary>
        private void AllZeroCalculate( DataManager D )
        {
            // Key rows 1–3 carry category columns 1–8 and rows 4–5 columns 1–4, followed by their
            // 9/10 and 5 totals; the 22_ and 32_ blocks below repeat this layout.
            D[ "GHKYJU_T_12_1_1" ].C = 0;
            D[ "GHKYJU_T_12_1_2" ].C = 0;
            D[ "GHKYJU_T_12_2_1" ].C = 0;
            D[ "GHKYJU_T_12_2_2" ].C = 0;
            D[ "GHKYJU_T_12_3_1" ].C = 0;
            D[ "GHKYJU_T_12_3_2" ].C = 0;
            D[ "GHKYJU_T_12_4_1" ].C = 0;
            D[ "GHKYJU_T_12_5_1" ].C = 0;

            D[ "GHKYJU_T_12_1_3" ].C = 0;
            D[ "GHKYJU_T_12_1_4" ].C = 0;
            D[ "GHKYJU_T_12_2_3" ].C = 0;
            D[ "GHKYJU_T_12_2_4" ].C = 0;
            D[ "GHKYJU_T_12_3_3" ].C = 0;
            D[ "GHKYJU_T_12_3_4" ].C = 0;
            D[ "GHKYJU_T_12_4_2" ].C = 0;
            D[ "GHKYJU_T_12_5_2" ].C = 0;

            D[ "GHKYJU_T_12_1_5" ].C = 0;
            D[ "GHKYJU_T_12_1_6" ].C = 0;
            D[ "GHKYJU_T_12_2_5" ].C = 0;
            D[ "GHKYJU_T_12_2_6" ].C = 0;
            D[ "GHKYJU_T_12_3_5" ].C = 0;
            D[ "GHKYJU_T_12_3_6" ].C = 0;
            D[ "GHKYJU_T_12_4_3" ].C = 0;
            D[ "GHKYJU_T_12_5_3" ].C = 0;

            D[ "GHKYJU_T_12_1_7" ].C = 0;
            D[ "GHKYJU_T_12_1_8" ].C = 0;
            D[ "GHKYJU_T_12_2_7" ].C = 0;
            D[ "GHKYJU_T_12_2_8" ].C = 0;
            D[ "GHKYJU_T_12_3_7" ].C = 0;
            D[ "GHKYJU_T_12_3_8" ].C = 0;
            D[ "GHKYJU_T_12_4_4" ].C = 0;
            D[ "GHKYJU_T_12_5_4" ].C = 0;

            D[ "GHKYJU_T_12_1_9" ].C = 0;
            D[ "GHKYJU_T_12_1_10" ].C = 0;
            D[ "GHKYJU_T_12_2_9" ].C = 0;
            D[ "GHKYJU_T_12_2_10" ].C = 0;
            D[ "GHKYJU_T_12_3_9" ].C = 0;
            D[ "GHKYJU_T_12_3_10" ].C = 0;
            D[ "GHKYJU_T_12_4_5" ].C = 0;
            D[ "GHKYJU_T_12_5_5" ].C = 0;

            D[ "GHKYJU_T_12_6_1" ].C = 0;
            D[ "GHKYJU_T_12_6_2" ].C = 0;

            D[ "GHKYJU_T_12_7_1" ].C = 0;
            D[ "GHKYJU_T_12_7_2" ].C = 0;

            D[ "GHKYJU_T_12_8_1" ].C = 0;
            D[ "GHKYJU_T_12_8_2" ].C = 0;

            D[ "GHKYJU_T_12_9_1" ].C = 0;
            D[ "GHKYJU_T_12_10_1" ].C = 0;
            D[ "GHKYJU_T_12_11_1" ].C = 0;

            D[ "GHKYJU_T_11_1_8" ].S = String.Empty;
            D[ "GHKYJU_T_11_1_11" ].C = 0;
            D[ "GHKYJU_T_11_1_13" ].C = 0;

            // 22_ group, laid out like the 12_ block above.
            D[ "GHKYJU_T_22_1_1" ].C = 0;
            D[ "GHKYJU_T_22_1_2" ].C = 0;
            D[ "GHKYJU_T_22_2_1" ].C = 0;
            D[ "GHKYJU_T_22_2_2" ].C = 0;
            D[ "GHKYJU_T_22_3_1" ].C = 0;
            D[ "GHKYJU_T_22_3_2" ].C = 0;
            D[ "GHKYJU_T_22_4_1" ].C = 0;
            D[ "GHKYJU_T_22_5_1" ].C = 0;

            D[ "GHKYJU_T_22_1_3" ].C = 0;
            D[ "GHKYJU_T_22_1_4" ].C = 0;
            D[ "GHKYJU_T_22_2_3" ].C = 0;
            D[ "GHKYJU_T_22_2_4" ].C = 0;
            D[ "GHKYJU_T_22_3_3" ].C = 0;
            D[ "GHKYJU_T_22_3_4" ].C = 0;
            D[ "GHKYJU_T_22_4_2" ].C = 0;
            D[ "GHKYJU_T_22_5_2" ].C = 0;

            D[ "GHKYJU_T_22_1_5" ].C = 0;
            D[ "GHKYJU_T_22_1_6" ].C = 0;
            D[ "GHKYJU_T_22_2_5" ].C = 0;
            D[ "GHKYJU_T_22_2_6" ].C = 0;
            D[ "GHKYJU_T_22_3_5" ].C = 0;
            D[ "GHKYJU_T_22_3_6" ].C = 0;
            D[ "GHKYJU_T_22_4_3" ].C = 0;
            D[ "GHKYJU_T_22_5_3" ].C = 0;

            D[ "GHKYJU_T_22_1_7" ].C = 0;
            D[ "GHKYJU_T_22_1_8" ].C = 0;
            D[ "GHKYJU_T_22_2_7" ].C = 0;
            D[ "GHKYJU_T_22_2_8" ].C = 0;
            D[ "GHKYJU_T_22_3_7" ].C = 0;
            D[ "GHKYJU_T_22_3_8" ].C = 0;
            D[ "GHKYJU_T_22_4_4" ].C = 0;
            D[ "GHKYJU_T_22_5_4" ].C = 0;

            D[ "GHKYJU_T_22_1_9" ].C = 0;
            D[ "GHKYJU_T_22_1_10" ].C = 0;
            D[ "GHKYJU_T_22_2_9" ].C = 0;
            D[ "GHKYJU_T_22_2_10" ].C = 0;
            D[ "GHKYJU_T_22_3_9" ].C = 0;
            D[ "GHKYJU_T_22_3_10" ].C = 0;
            D[ "GHKYJU_T_22_4_5" ].C = 0;
            D[ "GHKYJU_T_22_5_5" ].C = 0;

            D[ "GHKYJU_T_22_6_1" ].C = 0;
            D[ "GHKYJU_T_22_6_2" ].C = 0;

            D[ "GHKYJU_T_22_7_1" ].C = 0;
            D[ "GHKYJU_T_22_7_2" ].C = 0;

            D[ "GHKYJU_T_22_8_1" ].C = 0;
            D[ "GHKYJU_T_22_8_2" ].C = 0;

            D[ "GHKYJU_T_22_9_1" ].C = 0;
            D[ "GHKYJU_T_22_10_1" ].C = 0;
            D[ "GHKYJU_T_22_11_1" ].C = 0;

            D[ "GHKYJU_T_21_1_8" ].S = String.Empty;
            D[ "GHKYJU_T_21_1_11" ].C = 0;
            D[ "GHKYJU_T_21_1_13" ].C = 0;


            // 32_ group, laid out the same way, including rows 6–11.
            D[ "GHKYJU_T_32_1_1" ].C = 0;
            D[ "GHKYJU_T_32_1_2" ].C = 0;
            D[ "GHKYJU_T_32_2_1" ].C = 0;
            D[ "GHKYJU_T_32_2_2" ].C = 0;
            D[ "GHKYJU_T_32_3_1" ].C = 0;
            D[ "GHKYJU_T_32_3_2" ].C = 0;
            D[ "GHKYJU_T_32_4_1" ].C = 0;
            D[ "GHKYJU_T_32_5_1" ].C = 0;

            D[ "GHKYJU_T_32_1_3" ].C = 0;
            D[ "GHKYJU_T_32_1_4" ].C = 0;
            D[ "GHKYJU_T_32_2_3" ].C = 0;
            D[ "GHKYJU_T_32_2_4" ].C = 0;
            D[ "GHKYJU_T_32_3_3" ].C = 0;
            D[ "GHKYJU_T_32_3_4" ].C = 0;
            D[ "GHKYJU_T_32_4_2" ].C = 0;
            D[ "GHKYJU_T_32_5_2" ].C = 0;

            D[ "GHKYJU_T_32_1_5" ].C = 0;
            D[ "GHKYJU_T_32_1_6" ].C = 0;
            D[ "GHKYJU_T_32_2_5" ].C = 0;
            D[ "GHKYJU_T_32_2_6" ].C = 0;
            D[ "GHKYJU_T_32_3_5" ].C = 0;
            D[ "GHKYJU_T_32_3_6" ].C = 0;
            D[ "GHKYJU_T_32_4_3" ].C = 0;
            D[ "GHKYJU_T_32_5_3" ].C = 0;

            D[ "GHKYJU_T_32_1_7" ].C = 0;
            D[ "GHKYJU_T_32_1_8" ].C = 0;
            D[ "GHKYJU_T_32_2_7" ].C = 0;
            D[ "GHKYJU_T_32_2_8" ].C = 0;
            D[ "GHKYJU_T_32_3_7" ].C = 0;
            D[ "GHKYJU_T_32_3_8" ].C = 0;
            D[ "GHKYJU_T_32_4_4" ].C = 0;
            D[ "GHKYJU_T_32_5_4" ].C = 0;

            D[ "GHKYJU_T_32_1_9" ].C = 0;
            D[ "GHKYJU_T_32_1_10" ].C = 0;
            D[ "GHKYJU_T_32_2_9" ].C = 0;
            D[ "GHKYJU_T_32_2_10" ].C = 0;
            D[ "GHKYJU_T_32_3_9" ].C = 0;
            D[ "GHKYJU_T_32_3_10" ].C = 0;
            D[ "GHKYJU_T_32_4_5" ].C = 0;
            D[ "GHKYJU_T_32_5_5" ].C = 0;

            D[ "GHKYJU_T_32_6_1" ].C = 0;
            D[ "GHKYJU_T_32_6_2" ].C = 0;

            D[ "GHKYJU_T_32_7_1" ].C = 0;
            D[ "GHKYJU_T_32_7_2" ].C = 0;

            D[ "GHKYJU_T_32_8_1" ].C = 0;
            D[ "GHKYJU_T_32_8_2" ].C = 0;

            D[ "GHKYJU_T_32_9_1" ].C = 0;
            D[ "GHKYJU_T_32_10_1" ].C = 0;
            D[ "GHKYJU_T_32_11_1" ].C = 0;

            D[ "GHKYJU_T_31_1_8" ].S = String.Empty;
            D[ "GHKYJU_T_31_1_11" ].C = 0;
            D[ "GHKYJU_T_31_1_13" ].C = 0;
        }
        #endregion
        #region Etc
        /// <summary>
        /// 集計
        /// </summary>
        /// <param name="D">計算Class</param>
        /// <param name="kubun_">支払区分</param>
        /// <param name="kazeiKubun_">給与表記</param>
        /// <param name="shiharai_">支払金額</param>
        /// <param name="gensen_">源泉徴収</param>
        private Boolean[,] Syukei( DataManager D, String kubun_, Byte kazeiKubun_, Decimal shiharai_, Decimal gensen_, Boolean[ , ] isDiscovery_)
        {
            // Adds one slot's values to the unprefixed 2_ keys and records which counts the row
            // has already raised. The category picks w1 (odd column), w2 (even column) and w3
            // (key-row-4/5 column); "役務の報酬" gives 5, 6 and 3. The flag grid is changed in place
            // and indexed by category (w1 / 2) and by count kind (0 odd, 1 even, 2 key row 4).
            Int32 w1 = 0;
            Int32 w2 = 0;

            // 0 = 課税
            // 1 = 課税 + 一般分 
            // 2 = 非課税
            Int32 w3 = 0; ;

            // 0 = 課税分 (給料賞与)
            // 1 = 課税分 (退職手当)
            // 2 = 課税分 (報酬役務)
            // 3 = 課税分 (賞金)
            // 4 = 課税分 (非課税分)

            switch ( kubun_ )
            {
                case "給料賞与等":
                    w1 = 1;
                    w2 = 2;
                    w3 = 1;
                    break;
                case "退職手当等":
                    w1 = 3;
                    w2 = 4;
                    w3 = 2;
                    break;
                case "役務の報酬":
                    w1 = 5;
                    w2 = 6;
                    w3 = 3;
                    break;
                case "賞　　　金":
                    w1 = 7;
                    w2 = 8;
                    w3 = 4;
                    break;
            }

            // C17 = 1 adds to both the odd and even columns, 0 only to the even one, and 2 only to
            // key row 5. Example: C17 = 0 with shiharai_ 80000 and gensen_ 4000 for "退職手当等" adds
            // 80000 to 2_2_4 and 4000 to 2_3_4.
            D[ "GHKYJU_T_2_2_" + w1.ToString() ].C += ( kazeiKubun_ == 1 ) ? shiharai_ : 0;
            D[ "GHKYJU_T_2_2_" + w2.ToString() ].C += ( kazeiKubun_ == 0 || kazeiKubun_ == 1 ) ? shiharai_ : 0;
            D[ "GHKYJU_T_2_3_" + w1.ToString() ].C += ( kazeiKubun_ == 1 ) ? gensen_ : 0;
            D[ "GHKYJU_T_2_3_" + w2.ToString() ].C += ( kazeiKubun_ == 0 || kazeiKubun_ == 1 ) ? gensen_ : 0;
            D[ "GHKYJU_T_2_5_" + w3.ToString() ].C += ( kazeiKubun_ == 2 ) ? shiharai_ : 0;

            // Counts need a nonzero shiharai_; the flag is set only when the count is raised, so a
            // zero-valued slot does not block a later slot of the same category.
            if ( !isDiscovery_[ w1 / 2, 0 ] && kazeiKubun_ == 1 && shiharai_ != 0 )
            {
                isDiscovery_[ w1 / 2, 0 ] = true;
                D[ "GHKYJU_T_2_1_" + w1.ToString() ].C += 1;
            }

            if ( !isDiscovery_[ w1 / 2, 1 ] )
            {
                if ( kazeiKubun_ == 0 || kazeiKubun_ == 1 )
                {
                    if ( shiharai_ != 0 )
                    {
                        isDiscovery_[ w1 / 2, 1 ] = true;
                        D[ "GHKYJU_T_2_1_" + w2.ToString() ].C += 1;
                    }
                }
            }

            // The key-row-4 count for C17 = 2 uses the third flag column, so it is independent of
            // the odd/even counts.
            if ( !isDiscovery_[ w1 / 2, 2 ] && kazeiKubun_ == 2 && shiharai_ != 0 )
            {
                isDiscovery_[ w1 / 2, 2 ] = true;
                D[ "GHKYJU_T_2_4_" + w3.ToString() ].C += 1;
            }
            // Returns the array it received; callers assign it back, which carries the flags of
            // earlier slots to the row's later slots.
            return isDiscovery_;
        }

        /// <summary>
        /// 集計
        /// </summary>
        /// <param name="D">計算Class</param>
        /// <param name="kubun_">支払区分</param>
        /// <param name="kazeiKubun_">給与表記</param>
        /// <param name="shiharai_">支払金額</param>
        /// <param name="gensen_">源泉徴収</param>
        private Boolean[,] Syukei( DataManager D, String kubun_, Byte kazeiKubun_, Decimal shiharai_, Decimal gensen_, Boolean[ , ] isDiscovery_, String DataCounterFlg_ )
        {
            // Prefixed version of the overload above: keys read GHKYJU_T_{DataCounterFlg_}2_...,
            // and with DataCounterFlg_ = "1" only the values are added and the flags come back
            // untouched, because that group's counts come from SyukeiSub.
            Int32 w1 = 0;
            Int32 w2 = 0;

            // 0 = 課税
            // 1 = 課税 + 一般分 
            // 2 = 非課税
            Int32 w3 = 0; ;

            // 0 = 課税分 (給料賞与)
            // 1 = 課税分 (退職手当)
            // 2 = 課税分 (報酬役務)
            // 3 = 課税分 (賞金)
            // 4 = 課税分 (非課税分)

            switch ( kubun_ )
            {
                case "給料賞与等":
                    w1 = 1;
                    w2 = 2;
                    w3 = 1;
                    break;
                case "退職手当等":
                    w1 = 3;
                    w2 = 4;
                    w3 = 2;
                    break;
                case "役務の報酬":
                    w1 = 5;
                    w2 = 6;
                    w3 = 3;
                    break;
                case "賞　　　金":
                    w1 = 7;
                    w2 = 8;
                    w3 = 4;
                    break;
            }

            D[ String.Format( "GHKYJU_T_{0}2_2_", DataCounterFlg_ ) + w1.ToString() ].C += ( kazeiKubun_ == 1 ) ? shiharai_ : 0;
            D[ String.Format( "GHKYJU_T_{0}2_2_", DataCounterFlg_ ) + w2.ToString() ].C += ( kazeiKubun_ == 0 || kazeiKubun_ == 1 ) ? shiharai_ : 0;
            D[ String.Format( "GHKYJU_T_{0}2_3_", DataCounterFlg_ ) + w1.ToString() ].C += ( kazeiKubun_ == 1 ) ? gensen_ : 0;
            D[ String.Format( "GHKYJU_T_{0}2_3_", DataCounterFlg_ ) + w2.ToString() ].C += ( kazeiKubun_ == 0 || kazeiKubun_ == 1 ) ? gensen_ : 0;
            D[ String.Format( "GHKYJU_T_{0}2_5_", DataCounterFlg_ ) + w3.ToString() ].C += ( kazeiKubun_ == 2 ) ? shiharai_ : 0;

            if ( !( DataCounterFlg_ == "1" ) ) 
            {
                if ( !isDiscovery_[ w1 / 2, 0 ] && kazeiKubun_ == 1 && shiharai_ != 0 )
                {
                    isDiscovery_[ w1 / 2, 0 ] = true;
                    D[ String.Format( "GHKYJU_T_{0}2_1_", DataCounterFlg_ ) + w1.ToString() ].C += 1;
                }

                if ( !isDiscovery_[ w1 / 2, 1 ] )
                {
                    if ( kazeiKubun_ == 0 || kazeiKubun_ == 1 )
                    {
                        if ( shiharai_ != 0 )
                        {
                            isDiscovery_[ w1 / 2, 1 ] = true;
                            D[ String.Format( "GHKYJU_T_{0}2_1_", DataCounterFlg_ ) + w2.ToString() ].C += 1;
                        }
                    }
                }

                if ( !isDiscovery_[ w1 / 2, 2 ] && kazeiKubun_ == 2 && shiharai_ != 0 )
                {
                    isDiscovery_[ w1 / 2, 2 ] = true;
                    D[ String.Format( "GHKYJU_T_{0}2_4_", DataCounterFlg_ ) + w3.ToString() ].C += 1;
                }
            } 
            return isDiscovery_;
        }

        /// <summary>
        /// Adjusts the GHKYJU_T_12 key-row-1 and row-4 counts for one row and category: +1 by C17
        /// when some C21–C51 slot holds kubun_ with a nonzero value, then -1 by C184 when some
        /// C121–C151 slot does. Example: C17 = 1, C184 "軽減分", C21 "給料賞与等" and C121 "退職手当等", both
        /// nonzero: the "給料賞与等" call adds 1 to 12_1_1 and 12_1_2, and the "退職手当等" call subtracts 1
        /// from 12_1_3 and 12_1_4.
        /// </summary>
        private void SyukeiSub( DataManager D, String kubun_, DB.HIKYJU1Row row_ )
        {
            Int32 c1 = 0;
            Int32 c2 = 0;

            // 0 = 課税
            // 1 = 課税 + 一般分 
            // 2 = 非課税
            Int32 c3 = 0; ;
            // Holds 0 or 1 for the first half, then 0 or -1 after the reset, so each half moves a
            // key by at most one however many slots match.
            Int32 c4 = 0;

            // 0 = 課税分 (給料賞与)
            // 1 = 課税分 (退職手当)
            // 2 = 課税分 (報酬役務)
            // 3 = 課税分 (賞金)

            switch ( kubun_ )
            {
                case "給料賞与等":
                    c1 = 1;
                    c2 = 2;
                    c3 = 1;
                    break;
                case "退職手当等":
                    c1 = 3;
                    c2 = 4;
                    c3 = 2;
                    break;
                case "役務の報酬":
                    c1 = 5;
                    c2 = 6;
                    c3 = 3;
                    break;
                case "賞　　　金":
                    c1 = 7;
                    c2 = 8;
                    c3 = 4;
                    break;
            }

            if ( ( row_.C21 == kubun_ && row_.C25 != 0 ) ||
                 ( row_.C31 == kubun_ && row_.C35 != 0 ) ||
                 ( row_.C41 == kubun_ && row_.C45 != 0 ) ||
                 ( row_.C51 == kubun_ && row_.C55 != 0 ) )
            {
                c4++;
            }

            // C17 = 1 adds to the odd and even keys, 0 only to the even key, 2 only to key row 4;
            // other C17 values change nothing.
            if ( row_.C17 == 1 ) D[ "GHKYJU_T_12_1_" + c1.ToString() ].C += (Decimal)c4;
            if ( row_.C17 == 0 || row_.C17 == 1 ) D[ "GHKYJU_T_12_1_" + c2.ToString() ].C += (Decimal)c4;
            if ( row_.C17 == 2 ) D[ "GHKYJU_T_12_4_" + c3.ToString() ].C += (Decimal)c4;

            c4 = 0;

            if ( ( row_.C121 == kubun_ && row_.C125 != 0 ) ||
                 ( row_.C131 == kubun_ && row_.C135 != 0 ) ||
                 ( row_.C141 == kubun_ && row_.C145 != 0 ) ||
                 ( row_.C151 == kubun_ && row_.C155 != 0 ) )
            {
                c4--;
            }
            // The C184 labels take the place C17 had above: "軽減分" is routed like C17 = 1, "課税分"
            // like 0 and "免税分" like 2.
            if ( row_.C184 == CKeigen ) D[ "GHKYJU_T_12_1_" + c1.ToString() ].C += (Decimal)c4;
            if ( row_.C184 == CKeigen || row_.C184 == CKazei ) D[ "GHKYJU_T_12_1_" + c2.ToString() ].C += (Decimal)c4;
            if ( row_.C184 == "免税分" ) D[ "GHKYJU_T_12_4_" + c3.ToString() ].C += (Decimal)c4;


        }

        /// <summary>
        /// Zeroes the 32_ keys of rows 1–11 so the Muko passes can add into them; MukoCalculate
        /// sets the 31_ header keys afterwards.
        /// </summary>
        private void MukoDataClear(DataManager D)
        {
            D[ "GHKYJU_T_32_1_1" ].C = 0;
            D[ "GHKYJU_T_32_1_2" ].C = 0;
            D[ "GHKYJU_T_32_2_1" ].C = 0;
            D[ "GHKYJU_T_32_2_2" ].C = 0;
            D[ "GHKYJU_T_32_3_1" ].C = 0;
            D[ "GHKYJU_T_32_3_2" ].C = 0;
            D[ "GHKYJU_T_32_4_1" ].C = 0;
            D[ "GHKYJU_T_32_5_1" ].C = 0;

            D[ "GHKYJU_T_32_1_3" ].C = 0;
            D[ "GHKYJU_T_32_1_4" ].C = 0;
            D[ "GHKYJU_T_32_2_3" ].C = 0;
            D[ "GHKYJU_T_32_2_4" ].C = 0;
            D[ "GHKYJU_T_32_3_3" ].C = 0;
            D[ "GHKYJU_T_32_3_4" ].C = 0;
            D[ "GHKYJU_T_32_4_2" ].C = 0;
            D[ "GHKYJU_T_32_5_2" ].C = 0;

            D[ "GHKYJU_T_32_1_5" ].C = 0;
            D[ "GHKYJU_T_32_1_6" ].C = 0;
            D[ "GHKYJU_T_32_2_5" ].C = 0;
            D[ "GHKYJU_T_32_2_6" ].C = 0;
            D[ "GHKYJU_T_32_3_5" ].C = 0;
            D[ "GHKYJU_T_32_3_6" ].C = 0;
            D[ "GHKYJU_T_32_4_3" ].C = 0;
            D[ "GHKYJU_T_32_5_3" ].C = 0;

            D[ "GHKYJU_T_32_1_7" ].C = 0;
            D[ "GHKYJU_T_32_1_8" ].C = 0;
            D[ "GHKYJU_T_32_2_7" ].C = 0;
            D[ "GHKYJU_T_32_2_8" ].C = 0;
            D[ "GHKYJU_T_32_3_7" ].C = 0;
            D[ "GHKYJU_T_32_3_8" ].C = 0;
            D[ "GHKYJU_T_32_4_4" ].C = 0;
            D[ "GHKYJU_T_32_5_4" ].C = 0;

            D[ "GHKYJU_T_32_6_1" ].C = 0;
            D[ "GHKYJU_T_32_6_2" ].C = 0;
            D[ "GHKYJU_T_32_7_1" ].C = 0;
            D[ "GHKYJU_T_32_7_2" ].C = 0;
            D[ "GHKYJU_T_32_8_1" ].C = 0;
            D[ "GHKYJU_T_32_8_2" ].C = 0;
            D[ "GHKYJU_T_32_9_1" ].C = 0;
            D[ "GHKYJU_T_32_10_1" ].C = 0;
            D[ "GHKYJU_T_32_11_1" ].C = 0;
        }

        #endregion
        /// <summary>
        /// Resets all decimal accumulators at the start of Calculate; camelRow and camelRows are
        /// left alone because every loop assigns them before use.
        /// </summary>
        private void Clear()
        {
            this.M_32_2_1 = 0;
            this.M_32_2_2 = 0;
            this.M_32_3_1 = 0;
            this.M_32_3_2 = 0;
            this.M_32_5_1 = 0;

            this.M_32_2_3 = 0;
            this.M_32_2_4 = 0;
            this.M_32_3_3 = 0;
            this.M_32_3_4 = 0;
            this.M_32_5_2 = 0;

            this.M_32_2_5 = 0;
            this.M_32_2_6 = 0;
            this.M_32_3_5 = 0;
            this.M_32_3_6 = 0;
            this.M_32_5_3 = 0;

            this.M_32_2_7 = 0;
            this.M_32_2_8 = 0;
            this.M_32_3_7 = 0;
            this.M_32_3_8 = 0;
            this.M_32_5_4 = 0;

            this._32_2_1_1 = 0;
            this._32_2_1_2 = 0;
            this._32_3_1_1 = 0;
            this._32_3_1_2 = 0;
            this._32_2_3_1 = 0;
            this._32_2_3_2 = 0;
            this._32_3_3_1 = 0;
            this._32_3_3_2 = 0;
            this._32_2_5_1 = 0;
            this._32_2_5_2 = 0;
            this._32_3_5_1 = 0;
            this._32_3_5_2 = 0;
            this._32_2_7_1 = 0;
            this._32_2_7_2 = 0;
            this._32_3_7_1 = 0;
            this._32_3_7_2 = 0;

            this._32_2_2_1 = 0;
            this._32_2_2_2 = 0;
            this._32_3_2_1 = 0;
            this._32_3_2_2 = 0;
            this._32_2_4_1 = 0;
            this._32_2_4_2 = 0;
            this._32_3_4_1 = 0;
            this._32_3_4_2 = 0;
            this._32_2_6_1 = 0;
            this._32_2_6_2 = 0;
            this._32_3_6_1 = 0;
            this._32_3_6_2 = 0;
            this._32_2_8_1 = 0;
            this._32_2_8_2 = 0;
            this._32_3_8_1 = 0;
            this._32_3_8_2 = 0;

            this._32_5_1_1 = 0;
            this._32_5_1_2 = 0;
            this._32_5_2_1 = 0;
            this._32_5_2_2 = 0;
            this._32_5_3_1 = 0;
            this._32_5_3_2 = 0;
            this._32_5_4_1 = 0;
            this._32_5_4_2 = 0;

            this._M_12_2_1 = 0;
            this._M_12_2_2 = 0;
            this._M_12_3_1 = 0;
            this._M_12_3_2 = 0;
            this._M_12_5_1 = 0;
            this._M_12_2_3 = 0;
            this._M_12_2_4 = 0;
            this._M_12_3_3 = 0;
            this._M_12_3_4 = 0;
            this._M_12_5_2 = 0;
            this._M_12_2_5 = 0;
            this._M_12_2_6 = 0;
            this._M_12_3_5 = 0;
            this._M_12_3_6 = 0;
            this._M_12_5_3 = 0;
            this._M_12_2_7 = 0;
            this._M_12_2_8 = 0;
            this._M_12_3_7 = 0;
            this._M_12_3_8 = 0;
            this._M_12_5_4 = 0;

        }
        /// <summary>
        /// Selects which C184/C17 test pair MukouSyukeiSub applies; its switch uses the member
        /// itself, not the number.
        /// </summary>
        private enum KazeiKubun : int
        {
            軽減分 = 0,
            課税分 = 1,
            免税分 = 2
        }
        #endregion
    }
}
