/*
 * Builds the KOBETU1 summary by adding four columns of 18 line items across every KOBETU1 row. The
 * totals are written into the D items TMESAI_T_1_r_c, for r from 1 to 18 and c from 1 to 4. Rows
 * are only read; BeginEdit and EndEdit bracket each row, but nothing in them is changed. An empty
 * table yields zero for all 72 items.
 */
using System;
using Hand.Fendevio.Lambda;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 各給与支払者ごとの給与所得・退職所
    /// </summary>
    public class CalculateTMESAI : ICalculate
    {
        #region ICalculate メンバー

        /// <summary>
        /// Name of the table this calculator reads, rather than of the TMESAI items it fills.
        /// </summary>
        public string FormName
        {
            get { return "KOBETU1"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {


            try
            {
                //明細書

                System.Data.DataTable tb = D.T.Tables[DB.Names.KOBETU1];
                DB.KOBETU1Row row;

                int rowcn = tb.Rows.Count;

                // Indexed [line item, column]. Only columns 0–3 are filled and read.
                decimal[,] drs = new decimal[18, 6];

                //行データ書き込み
                for (int i = 0; i < rowcn; i++)
                {
                    row = tb.Rows[i] as DB.KOBETU1Row;

                    row.BeginEdit();

                    // Column 0 sums the C14x/C15x group, column 1 C16x/C17x, column 2 C19x/C20x
                    // and column 3 C23x/C24x, each offset by the line index.
                    drs[0, 0] += row.C141;
                    drs[0, 1] += row.C161;
                    drs[0, 2] += row.C191;
                    drs[0, 3] += row.C231;
                    drs[1, 0] += row.C142;
                    drs[1, 1] += row.C162;
                    drs[1, 2] += row.C192;
                    drs[1, 3] += row.C232;
                    drs[2, 0] += row.C143;
                    drs[2, 1] += row.C163;
                    drs[2, 2] += row.C193;
                    drs[2, 3] += row.C233;
                    drs[3, 0] += row.C144;
                    drs[3, 1] += row.C164;
                    drs[3, 2] += row.C194;
                    drs[3, 3] += row.C234;
                    drs[4, 0] += row.C145;
                    drs[4, 1] += row.C165;
                    drs[4, 2] += row.C195;
                    drs[4, 3] += row.C235;
                    drs[5, 0] += row.C146;
                    drs[5, 1] += row.C166;
                    drs[5, 2] += row.C196;
                    drs[5, 3] += row.C236;
                    drs[6, 0] += row.C147;
                    drs[6, 1] += row.C167;
                    drs[6, 2] += row.C197;
                    drs[6, 3] += row.C237;
                    drs[7, 0] += row.C148;
                    drs[7, 1] += row.C168;
                    drs[7, 2] += row.C198;
                    drs[7, 3] += row.C238;
                    drs[8, 0] += row.C149;
                    drs[8, 1] += row.C169;
                    drs[8, 2] += row.C199;
                    drs[8, 3] += row.C239;
                    drs[9, 0] += row.C150;
                    drs[9, 1] += row.C170;
                    drs[9, 2] += row.C200;
                    drs[9, 3] += row.C240;
                    drs[10, 0] += row.C151;
                    drs[10, 1] += row.C171;
                    drs[10, 2] += row.C201;
                    drs[10, 3] += row.C241;
                    drs[11, 0] += row.C152;
                    drs[11, 1] += row.C172;
                    drs[11, 2] += row.C202;
                    drs[11, 3] += row.C242;
                    drs[12, 0] += row.C153;
                    drs[12, 1] += row.C173;
                    drs[12, 2] += row.C203;
                    drs[12, 3] += row.C243;
                    // From line item 13 the source columns skip one: C155, C175, C205 and C245
                    // follow C153, C173, C203 and C243, so C154, C174, C204 and C244 are never
                    // summed.
                    drs[13, 0] += row.C155;
                    drs[13, 1] += row.C175;
                    drs[13, 2] += row.C205;
                    drs[13, 3] += row.C245;
                    drs[14, 0] += row.C156;
                    drs[14, 1] += row.C176;
                    drs[14, 2] += row.C206;
                    drs[14, 3] += row.C246;
                    drs[15, 0] += row.C157;
                    drs[15, 1] += row.C177;
                    drs[15, 2] += row.C207;
                    drs[15, 3] += row.C247;
                    drs[16, 0] += row.C158;
                    drs[16, 1] += row.C178;
                    drs[16, 2] += row.C208;
                    drs[16, 3] += row.C248;
                    drs[17, 0] += row.C159;
                    drs[17, 1] += row.C179;
                    drs[17, 2] += row.C209;
                    drs[17, 3] += row.C249;

                    row.EndEdit();
                }

                for (int r = 1; r < 19; r++)
                {
                    for (int c = 1; c < 5; c++)
                    {
                        // The item numbers are 1-based, so TMESAI_T_1_14_1 receives drs[13, 0],
                        // the total of C155.
                        D[string.Format("TMESAI_T_1_{0}_{1}", r.ToString(), c.ToString())].C = drs[(r - 1), (c - 1)];
                    }
                }
            }
            catch
            {
                // Exceptions are rethrown as is; items already written keep their values.
                throw;
            }


        }


        #endregion
    }
}
