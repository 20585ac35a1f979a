using System.Data;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.MyNumberAPI;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using DB = Hand.Fendevio.Hotei37.DB;

namespace Hand.Fendevio.Hotei37
{
	public partial class CalculateGHOTEI1 : ICalculate
	{
        private decimal GHOTEI_T_15_1_1(DataManager D )
		{
            decimal Wret1;

            Wret1 = 0;

            // Each KFUDOU1 row adds at most 1, so the result runs from 0 up to that table's row
            // count.
            foreach (DataRow Dr5 in D.T.Tables["KFUDOU1"].Rows)
            {
                DataTable Wdt1;

                // Only the listed columns are copied. The false argument keeps duplicate rows,
                // which does not change the existence tests below.
                Wdt1 = new DataView(D.T.Tables["SIYORY1"], string.Format("C1 = {0}", Dr5["C1"]), "", DataViewRowState.CurrentRows).ToTable(false, new string[] { "C17", "C19", "C25", "C35", "C45", "C55", "C65", "C125", "C135", "C145", "C155", "C165" });

                // The tests are nested, so a later filter runs only when every earlier one has
                // passed.
                if (new DataView(Wdt1, "(C19 = '追　加')", "", DataViewRowState.CurrentRows).ToTable().Select("").Length != 0)
                {
                    // Each filter looks for a blocking row, so a match count of zero is the
                    // passing case.
                    if (new DataView(Wdt1, "(C17 = 0) AND ((C125 + C135 + C145 + C155 + C165) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                    {
                        if (new DataView(Wdt1, "(C17 = 1) AND ((C125 + C135 + C145 + C155 + C165) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                        {
                            if (new DataView(Wdt1, "(C17 = 2) AND ((C125 + C135 + C145 + C155 + C165) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                            {
                                if (new DataView(Wdt1, "(C17 = 3) AND ((C25 + C35 + C45 + C55 + C65) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                                {
                                    Wret1 += 1;
                                }
                            }
                        }
                    }
                }
            }
            return Wret1;
		}
        private decimal GHOTEI_T_15_1_3(DataManager D )
		{
            decimal Wret1;

            Wret1 = 0;

            foreach (DataRow Dr5 in D.T.Tables["KFUDOU1"].Rows)
            {
                DataTable Wdt1;

                Wdt1 = new DataView(D.T.Tables["SIYORY1"], string.Format("C1 = {0}", Dr5["C1"]), "", DataViewRowState.CurrentRows).ToTable(false, new string[] { "C16", "C17", "C19", "C25", "C35", "C45", "C55", "C65" });

                if (new DataView(Wdt1, "(C19 = '追　加')", "", DataViewRowState.CurrentRows).ToTable().Select("").Length != 0)
                {
                    if (new DataView(Wdt1, "(C19 = '訂　正') AND (C16 = 0) AND ((C25 + C35 + C45 + C55 + C65) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                    {
                        if (new DataView(Wdt1, "(C17 = 0) AND (C16 = 0) AND ((C25 + C35 + C45 + C55 + C65) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                        {
                            Wret1 += 1;
                        }
                    }
                }
            }
            return Wret1;
		}
        /// <summary>
        /// Same four-step pattern as GHOTEI_T_15_1_1, run over YZRIUK1 with three-column sums. C130
        /// + C150 + C170 is checked for C17 values 0 to 2, and C30 + C50 + C70 for C17 = 3.
        /// </summary>
        private decimal GHOTEI_T_16_1_1(DataManager D )
		{
            decimal Wret1;

            Wret1 = 0;

            foreach (DataRow Dr6 in D.T.Tables["KFUDOU1"].Rows)
            {
                DataTable Wdt1;

                Wdt1 = new DataView(D.T.Tables["YZRIUK1"], string.Format("C1 = {0}", Dr6["C1"]), "", DataViewRowState.CurrentRows).ToTable(false, new string[] { "C17", "C19", "C30", "C50", "C70", "C130", "C150", "C170" });

                if (new DataView(Wdt1, "(C19 = '追　加')", "", DataViewRowState.CurrentRows).ToTable().Select("").Length != 0)
                {
                    if (new DataView(Wdt1, "(C17 = 0) AND ((C130 + C150 + C170) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                    {
                        if (new DataView(Wdt1, "(C17 = 1) AND ((C130 + C150 + C170) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                        {
                            if (new DataView(Wdt1, "(C17 = 2) AND ((C130 + C150 + C170) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                            {
                                if (new DataView(Wdt1, "(C17 = 3) AND ((C30 + C50 + C70) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                                {
                                    Wret1 += 1;
                                }
                            }
                        }
                    }
                }
            }
            return Wret1;
		}
        /// <summary>
        /// Same rule as GHOTEI_T_15_1_3, applied to YZRIUK1 with the amount sum C30 + C50 + C70.
        /// </summary>
        private decimal GHOTEI_T_16_1_3(DataManager D )
		{
            decimal Wret1;

            Wret1 = 0;

            foreach (DataRow Dr6 in D.T.Tables["KFUDOU1"].Rows)
            {
                DataTable Wdt1;

                Wdt1 = new DataView(D.T.Tables["YZRIUK1"], string.Format("C1 = {0}", Dr6["C1"]), "", DataViewRowState.CurrentRows).ToTable(false, new string[] { "C16", "C17", "C19", "C30", "C50", "C70" });

                if (new DataView(Wdt1, "(C19 = '追　加')", "", DataViewRowState.CurrentRows).ToTable().Select("").Length != 0)
                {
                    if (new DataView(Wdt1, "(C19 = '訂　正') AND (C16 = 0) AND ((C30 + C50 + C70) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                    {
                        if (new DataView(Wdt1, "(C17 = 0) AND (C16 = 0) AND ((C30 + C50 + C70) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                        {
                            Wret1 += 1;
                        }
                    }
                }
            }
            return Wret1;
		}
        /// <summary>
        /// Same rule as GHOTEI_T_15_1_3, applied to ASSENN1 with the amount sum C26 + C36.
        /// </summary>
        private decimal GHOTEI_T_17_1_3(DataManager D )
		{
            decimal Wret1;

            Wret1 = 0;

            foreach (DataRow Dr23 in D.T.Tables["KFUDOU1"].Rows)
            {
                DataTable Wdt1;

                Wdt1 = new DataView(D.T.Tables["ASSENN1"], string.Format("C1 = {0}", Dr23["C1"]), "", DataViewRowState.CurrentRows).ToTable(false, new string[] { "C16", "C17", "C19", "C26", "C36" });

                if (new DataView(Wdt1, "(C19 = '追　加')", "", DataViewRowState.CurrentRows).ToTable().Select("").Length != 0)
                {
                    if (new DataView(Wdt1, "(C19 = '訂　正') AND (C16 = 0) AND ((C26 + C36) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                    {
                        if (new DataView(Wdt1, "(C17 = 0) AND (C16 = 0) AND ((C26 + C36) <> 0)", "", DataViewRowState.CurrentRows).ToTable().Select("").Length == 0)
                        {
                            Wret1 += 1;
                        }
                    }
                }
            }
            return Wret1;
		}
        private decimal GHOTEI_T_17_2_2(DataManager D )
		{
            decimal Wret1;

            Wret1 = 0;

            foreach (DataRow Dr in D.T.Tables["KFUDOU1"].Rows)
            {
                if (D.T.Tables["SIYORY1"].Select("C2 = '" + Dr["C1"].ToString() + "' AND C19 = '追　加'").Length != 0 || D.T.Tables["YZRIUK1"].Select("C2 = '" + Dr["C1"].ToString() + "' AND C19 = '追　加'").Length != 0)
                {
                    // All four blocking selects must return nothing. The && stops at the first
                    // select that finds a row.
                    if (D.T.Tables["SIYORY1"].Select("C2 = '" + Dr["C1"].ToString() + "' AND C19 = '訂　正' AND C16 = '0' AND C87 <> '0'").Length == 0 &&
                        D.T.Tables["SIYORY1"].Select("C2 = '" + Dr["C1"].ToString() + "' AND C17 = '0'    AND C16 = '0' AND C87 <> '0'").Length == 0 &&
                        D.T.Tables["YZRIUK1"].Select("C2 = '" + Dr["C1"].ToString() + "' AND C19 = '訂　正' AND C16 = '0' AND C97 <> '0'").Length == 0 &&
                        D.T.Tables["YZRIUK1"].Select("C2 = '" + Dr["C1"].ToString() + "' AND C17 = '0'    AND C16 = '0' AND C97 <> '0'").Length == 0)
                    {
                        Wret1 += 1;
                    }
                }
            }
            return Wret1;
		}
        /// <summary>
        /// Returns +1, 0 or -1 for one HOUSYU1Row. It adds 1 when C104 equals the side's code and
        /// any pair among C111/C115 through C161/C165 has kind kubun_ with a nonzero amount. It
        /// then subtracts 1 when C272 equals the side's text and any pair among C210/C214 through
        /// C260/C264 matches the same way. Example: both blocks match, so 1 - 1 = 0.
        /// </summary>
        private int TuikaSyukeiSub(DataManager d_, string kubun_, DB.HOUSYU1Row row_, bool isKojin_)
		{
            int W_return = 0;
            int hoteiku;
            string kubun;

            // The side is written two ways: as a number (0 when isKojin_, else 1) compared with
            // C104, and as text compared with C272.
            hoteiku = (isKojin_ == true ? 0 : 1);
            kubun = (isKojin_ == true ? "個人" : "法人");

            if (row_.C104 == hoteiku)
            {
                if ((row_.C111 == kubun_ && row_.C115 != 0) ||
                    (row_.C121 == kubun_ && row_.C125 != 0) ||
                    (row_.C131 == kubun_ && row_.C135 != 0) ||
                    (row_.C141 == kubun_ && row_.C145 != 0) ||
                    (row_.C151 == kubun_ && row_.C155 != 0) ||
                    (row_.C161 == kubun_ && row_.C165 != 0))
                {
                    W_return ++;
                }
            }
            // This block is checked regardless of the first result, so a row that matches both
            // blocks nets to zero.
            if (row_.C272 == kubun)
            {
                if ((row_.C210 == kubun_ && row_.C214 != 0) ||
                    (row_.C220 == kubun_ && row_.C224 != 0) ||
                    (row_.C230 == kubun_ && row_.C234 != 0) ||
                    (row_.C240 == kubun_ && row_.C244 != 0) ||
                    (row_.C250 == kubun_ && row_.C254 != 0) ||
                    (row_.C260 == kubun_ && row_.C264 != 0))
                {
                    W_return -= 1;
                }
            }
            return W_return;
        }
        /// <summary>
        /// Runs the same two blocks as TuikaSyukeiSub with the signs swapped. For the same
        /// arguments its result is always the negation of TuikaSyukeiSub's. Example: only the C272
        /// block matches, so this returns 1 and TuikaSyukeiSub returns -1.
        /// </summary>
        private int MukouSyukeiSub(DataManager d_, string kubun_, DB.HOUSYU1Row row_, bool isKojin_)
		{
            int W_return = 0;
            int hoteiku;
            string kubun;

            hoteiku = (isKojin_ == true ? 0 : 1);
            kubun = (isKojin_ == true ? "個人" : "法人");

            if (row_.C272 == kubun)
            {
                if ((row_.C210 == kubun_ && row_.C214 != 0) ||
                    (row_.C220 == kubun_ && row_.C224 != 0) ||
                    (row_.C230 == kubun_ && row_.C234 != 0) ||
                    (row_.C240 == kubun_ && row_.C244 != 0) ||
                    (row_.C250 == kubun_ && row_.C254 != 0) ||
                    (row_.C260 == kubun_ && row_.C264 != 0))
                {
                    W_return ++;
                }
            }
            if (row_.C104 == hoteiku)
            {
                if ((row_.C111 == kubun_ && row_.C115 != 0) ||
                    (row_.C121 == kubun_ && row_.C125 != 0) ||
                    (row_.C131 == kubun_ && row_.C135 != 0) ||
                    (row_.C141 == kubun_ && row_.C145 != 0) ||
                    (row_.C151 == kubun_ && row_.C155 != 0) ||
                    (row_.C161 == kubun_ && row_.C165 != 0))
                {
                    W_return -= 1;
                }
            }
            return W_return;
        }
        /// <summary>
        /// Returns the first KOBETU7 row whose VIEWIDX equals VIEWIDX_. VIEWIDX_ is inserted into
        /// the filter without quotes, so it must form a valid expression value such as a number.
        /// The method returns null when nothing matches, when Select throws (the exception is
        /// swallowed), or when the row is not a KOBETU7Row.
        /// </summary>
        private DB.KOBETU7Row IsKobetu7Row(DataManager D, string VIEWIDX_)
        {
            DB.KOBETU7Row W_ret = null;

            try
            {
                // If several rows share the VIEWIDX, only the first one in Select's order is used.
                DataRow[] Wdr1 = D.T.Tables["KOBETU7"].Select("VIEWIDX = " + VIEWIDX_);

                if (Wdr1.Length != 0)
                {
                    W_ret = Wdr1[0] as DB.KOBETU7Row;
                }
            }
            catch
            {
            }
            return W_ret;
        }
        /// <summary>
        /// Same lookup as IsKobetu7Row against the KOBETU2 table, with the same three cases that
        /// give null.
        /// </summary>
        private DB.KOBETU2Row IsKobetu2Row(DataManager D, string VIEWIDX_)
        {
            DB.KOBETU2Row W_ret = null;

            try
            {
                DataRow[] Wdr1 = D.T.Tables["KOBETU2"].Select("VIEWIDX = " + VIEWIDX_);

                if (Wdr1.Length != 0)
                {
                    W_ret = Wdr1[0] as DB.KOBETU2Row;
                }
            }
            catch
            {
            }
            return W_ret;
        }
        /// <summary>
        /// Same lookup against KOBETU1. Callers must handle null, because a malformed filter is not
        /// reported.
        /// </summary>
        private DB.KOBETU1Row IsKobetu1Row(DataManager D, string VIEWIDX_)
        {
            DB.KOBETU1Row W_ret = null;

            try
            {
                DataRow[] Wdr1 = D.T.Tables["KOBETU1"].Select("VIEWIDX = " + VIEWIDX_);

                if (Wdr1.Length != 0)
                {
                    W_ret = Wdr1[0] as DB.KOBETU1Row;
                }
            }
            catch
            {
            }
            return W_ret;
        }
        /// <summary>
        /// Same lookup against KOBETU5. A null result cannot tell an empty match apart from a
        /// failed select.
        /// </summary>
        private DB.KOBETU5Row IsKobetu5Row(DataManager D, string VIEWIDX_)
        {
            DB.KOBETU5Row W_ret = null;

            try
            {
                DataRow[] Wdr1 = D.T.Tables["KOBETU5"].Select("VIEWIDX = " + VIEWIDX_);

                if (Wdr1.Length != 0)
                {
                    W_ret = Wdr1[0] as DB.KOBETU5Row;
                }
            }
            catch
            {
            }
            return W_ret;
        }
	}
}
