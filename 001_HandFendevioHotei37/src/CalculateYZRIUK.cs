/*
 * Fills derived fields of every YZRIUK1 row, visiting rows in table order. Values are looked up in
 * KFUDOU1 using the keys in C1, C2, C3 and C4, and default to zero or empty when no row matches.
 * Each row also takes four KKIHON_T_3_1 items from D, A_ bytes chosen by DKIHON_T_1_1_2, a C98
 * total, C17-based texts from HoteiUtility and 0/5 flags, all written between BeginEdit and
 * EndEdit.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 収入一覧
	/// </summary>
	public class CalculateYZRIUK : Hand.Fendevio.Lambda.ICalculate
	{

		#region ICalculate メンバ

		public string FormName => "YZRIUK";

		public void Calculate(Hand.Fendevio.Lambda.DataManager D, System.EventArgs eventArgs_)
		{
			try
			{
				DataTable t = D.T.Tables["YZRIUK1"];
				DB.YZRIUK1Row row;

				int rowsCount = t.Rows.Count;
				// The value is 1 when DKIHON_T_1_1_2 is 0 and 2 otherwise. The same byte is
				// written to every A_ attribute in the block below.
				byte addition = (D["DKIHON_T_1_1_2"].I == 0) ? (byte)1 : (byte)2;

				for (int i = 0; i < rowsCount; i++)
				{
					row = t.Rows[i] as DB.YZRIUK1Row;
					row.BeginEdit();

					// The key is inserted into the filter text as it stands. When several KFUDOU1
					// rows share the key, the one with the lowest VIEWIDX is used.
					DataRow[] sel = D.T.Tables["KFUDOU1"].Select("C1 = " + row.C1.ToString(), "VIEWIDX");
					if (sel.Length > 0)
					{
						row.C11 = (decimal)sel[0]["C11"];
						row.C12 = (string)sel[0]["C12"];
						row.C13 = (string)sel[0]["C13"];
						row.C14 = (string)sel[0]["C14"];
						row.C99 = (string)sel[0]["C17"];
						row.C100 = (string)sel[0]["C18"];
					}
					else
					{
						// With no match, all six fields are reset, so values from an earlier
						// calculation do not remain.
						row.C11 = decimal.Zero;
						row.C12 = "";
						row.C13 = "";
						row.C14 = "";
						row.C99 = "";
						row.C100 = "";
					}

					// The C3 and C4 lookups supply only C19 and C20 of their KFUDOU1 rows, written
					// to C198/C199 and C200/C201.
					sel = D.T.Tables["KFUDOU1"].Select("C1 = " + row.C3.ToString(), "VIEWIDX");
					if (sel.Length > 0)
					{
						row.C198 = (string)sel[0]["C19"];
						row.C199 = (string)sel[0]["C20"];
					}
					else
					{
						row.C198 = "";
						row.C199 = "";
					}

					// The C2 lookup reads the same C11, C14, C17 and C18 fields as the C1 lookup
					// and writes them to C90, C91, C101 and C102.
					sel = D.T.Tables["KFUDOU1"].Select("C1 = " + row.C2.ToString(), "VIEWIDX");
					if (sel.Length > 0)
					{
						row.C90 = (decimal)sel[0]["C11"];
						row.C91 = (string)sel[0]["C14"];
						row.C101 = (string)sel[0]["C17"];
						row.C102 = (string)sel[0]["C18"];
					}
					else
					{
						row.C90 = decimal.Zero;
						row.C91 = "";
						row.C101 = "";
						row.C102 = "";
					}

					sel = D.T.Tables["KFUDOU1"].Select("C1 = " + row.C4.ToString(), "VIEWIDX");
					if (sel.Length > 0)
					{
						row.C200 = (string)sel[0]["C19"];
						row.C201 = (string)sel[0]["C20"];
					}
					else
					{
						row.C200 = "";
						row.C201 = "";
					}

					row.C103 = D["KKIHON_T_3_1_1"].S;
					row.C104 = D["KKIHON_T_3_1_2"].S;
					row.C202 = D["KKIHON_T_3_1_3"].S;
					row.C203 = D["KKIHON_T_3_1_4"].S;

					row.A_C112 = addition;
					row.A_C113 = addition;
					row.A_C114 = addition;
					row.A_C121 = addition;
					row.A_C122 = addition;
					row.A_C123 = addition;
					row.A_C124 = addition;
					row.A_C125 = addition;
					row.A_C127 = addition;
					row.A_C128 = addition;
					row.A_C129 = addition;
					row.A_C130 = addition;
					row.A_C141 = addition;
					row.A_C142 = addition;
					row.A_C143 = addition;
					row.A_C144 = addition;
					row.A_C145 = addition;
					row.A_C147 = addition;
					row.A_C148 = addition;
					row.A_C149 = addition;
					row.A_C150 = addition;
					row.A_C161 = addition;
					row.A_C162 = addition;
					row.A_C163 = addition;
					row.A_C164 = addition;
					row.A_C165 = addition;
					row.A_C167 = addition;
					row.A_C168 = addition;
					row.A_C169 = addition;
					row.A_C170 = addition;
					row.A_C180 = addition;
					row.A_C191 = addition;
					row.A_C194 = addition;
					row.A_C195 = addition;
					row.A_C196 = addition;
					row.A_C197 = addition;

					// A_C115 and A_C192 are set to 1 whatever DKIHON_T_1_1_2 holds.
					row.A_C115 = 1;
					row.A_C192 = 1;

					// For example, C30 = 100, C50 = 20 and C70 = 5 give C98 = 125.
					row.C98 = row.C30 + row.C50 + row.C70;
					// The true/false and 1/2 arguments select two variants from the same C17
					// value: one pair goes to C18/C19 and the other to C118/C119.
					row.C18 = HoteiUtility.GetTeiseiKubunText(row.C17, true);
					row.C19 = HoteiUtility.GetTeiseikubunName(row.C17, 1);
					row.C118 = HoteiUtility.GetTeiseiKubunText(row.C17, false);
					row.C119 = HoteiUtility.GetTeiseikubunName(row.C17, 2);

					// Each flag is 0 when its paired value is 0 and 5 otherwise; for example, C27
					// = 3 gives C26 = 5.
					row.C26 = (row.C27 == 0) ? 0 : 5;
					row.C46 = (row.C47 == 0) ? 0 : 5;
					row.C66 = (row.C67 == 0) ? 0 : 5;
					row.C93 = (row.C94 == 0) ? 0 : 5;

					row.C126 = (row.C127 == 0) ? 0 : 5;
					row.C146 = (row.C147 == 0) ? 0 : 5;
					row.C166 = (row.C167 == 0) ? 0 : 5;
					row.C193 = (row.C194 == 0) ? 0 : 5;

					row.EndEdit();

				}
			}
			catch
			{
				throw;
			}
		}

		#endregion
	}
}
