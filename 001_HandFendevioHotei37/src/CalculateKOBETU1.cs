/*
 * Recomputes the derived columns of a year-end tax adjustment worksheet for every employee. The
 * data sits in the typed rows of KOBETU1 to KOBETU8 in D.T; shared settings come from D and birth
 * data from KSYAIN1. Calculate pairs the rows of these tables by position after sorting and opens
 * an edit on each. It then fills income totals, dependent and spouse classifications, deduction
 * amounts, insurance deductions and code columns in a fixed order. Next it hands off to
 * CalculateYoken1 or CalculateYoken2, depending on the flag C1051 it set earlier, and finally sums
 * the adjustment columns those methods wrote. Most derived values are written only when
 * Utility.DataFieldInputCheck accepts the matching A_ attribute column; a rejected value stays as
 * stored and still feeds later steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37 {
	/// <summary>
	/// Implements ICalculate and has no fields of its own, so each call works only on the
	/// DataManager it is given and on the rows reached through it.
	/// </summary>
	public class CalculateKOBETU1 : ICalculate {
		#region Enums
		/// <summary>
		/// Income bands used by the 特定親族 rules. GetSyotokuStep maps an amount to a band, and
		/// callers compare bands only by equality. The numbers 0 to 10 therefore matter only as
		/// distinct members, listed in ascending order of income.
		/// </summary>
		private enum SyotokuStep : int {
			Y58万以下 = 0,
			Y85万以下 = 1,
			Y90万以下 = 2,
			Y95万以下 = 3,
			Y100万以下 = 4,
			Y105万以下 = 5,
			Y110万以下 = 6,
			Y115万以下 = 7,
			Y120万以下 = 8,
			Y123万以下 = 9,
			Y123万超 = 10,
		}
		#endregion

		#region " ICalculate "
		/// <summary>
		/// Returns a fixed identifier for the form that this calculation serves.
		/// </summary>
		public string FormName {
			get {
				return "KOBETU1";
			}
		}

		/// <summary>
		/// Recalculates D's tables in place, one employee per iteration. The blocks depend on each
		/// other's results, so their order matters. For example, categories must be final before
		/// the deduction sums and code columns are built, and CalculateYoken1 reads those codes and
		/// sums.
		/// </summary>
		public void Calculate(DataManager D, EventArgs eventArgs_) {
			try {
				// form_k is used only for MultiInputCheckStr, when a disability reason is copied
				// into KOBETU8 fields.
				Table_KOBETU form_k = new Table_KOBETU(D);

				// nenbun feeds the age helpers and the disability deduction helper. Other
				// year-dependent branches below read D["X_NENBUN"] directly instead.
				int nenbun = Table_KKIHON.GetNenbun(D);
				//保険料控除申告書を申告する
				Table_KKIHON.IsHokenryokojoSinkokusyo(D);
				//配偶者控除申告書を申告する
				bool isHaigushakojoSinkokusyo = Table_KKIHON.IsHaigushakojoSinkokusyo(D);
				//基本給年調端数
				Table_KKIHON.KihonNentyoHoho kihonNentyoHoho = Table_KKIHON.GetNentyoHoho(D);

                //KOBETU系
                DataRow[] koData1 = D.T.Tables["KOBETU1"].Select("", "VIEWIDX");
                // Every KOBETU table is sorted by VIEWIDX so that index li names the same employee
                // in all of them. The loop assumes each array holds at least as many rows as
                // koData1; otherwise the indexing below throws.
                DataRow[] koData2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");
                DataRow[] koData3 = D.T.Tables["KOBETU3"].Select("", "VIEWIDX");
                DataRow[] koData4 = D.T.Tables["KOBETU4"].Select("", "VIEWIDX");
                DataRow[] koData5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");
                DataRow[] koData6 = D.T.Tables["KOBETU6"].Select("", "VIEWIDX");
                DataRow[] koData8 = D.T.Tables["KOBETU8"].Select("", "VIEWIDX");

                // 従業員データ
                DataRow[] syainData = D.T.Tables["KSYAIN1"].Select("", "C1");

                // One pass per KOBETU1 row. KSYAIN1 rows are matched by position after sorting on
                // C1, so both orderings must list employees in the same sequence.
                for (int li = 0; li < koData1.Length; li++) {
                    #region ■KOBETU1
                    // Typed casts; a row of another type throws InvalidCastException, which the
                    // outer catch passes on unchanged.
                    DB.KOBETU1Row _row1 = (DB.KOBETU1Row) koData1[li];
					DB.KOBETU2Row _row2 = (DB.KOBETU2Row) koData2[li];
					DB.KOBETU3Row _row3 = (DB.KOBETU3Row) koData3[li];
					DB.KOBETU4Row _row4 = (DB.KOBETU4Row) koData4[li];
					DB.KOBETU5Row _row5 = (DB.KOBETU5Row) koData5[li];
					DB.KOBETU6Row _row6 = (DB.KOBETU6Row) koData6[li];
					DB.KOBETU8Row _row8 = (DB.KOBETU8Row) koData8[li];
					DB.KSYAIN1Row syainRow_ = (DB.KSYAIN1Row) syainData[li];

					// BeginEdit holds all the column writes below as proposed values. They are
					// ended together at the bottom of the iteration with EndEdit, in the same
					// table order.
					_row1.BeginEdit();
					_row2.BeginEdit();
					_row3.BeginEdit();
					_row4.BeginEdit();
					_row5.BeginEdit();
					_row6.BeginEdit();
					_row8.BeginEdit();

					#region 給与所得の収入金額（年調年税額計算で使用する場合）

					// Month columns: for n from 1 to 13, C100+n takes the shared value
					// KKIHON_T_2_1_n when C140+n is nonzero and 0 otherwise. For example, C105
					// follows C145 and KKIHON_T_2_1_5.
					if (Utility.DataFieldInputCheck(_row1.A_C101)) {
						_row1.C101 = _row1.C141 == 0 ? 0 : D["KKIHON_T_2_1_1"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C102)) {
						_row1.C102 = _row1.C142 == 0 ? 0 : D["KKIHON_T_2_1_2"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C103)) {
						_row1.C103 = _row1.C143 == 0 ? 0 : D["KKIHON_T_2_1_3"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C104)) {
						_row1.C104 = _row1.C144 == 0 ? 0 : D["KKIHON_T_2_1_4"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C105)) {
						_row1.C105 = _row1.C145 == 0 ? 0 : D["KKIHON_T_2_1_5"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C106)) {
						_row1.C106 = _row1.C146 == 0 ? 0 : D["KKIHON_T_2_1_6"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C107)) {
						_row1.C107 = _row1.C147 == 0 ? 0 : D["KKIHON_T_2_1_7"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C108)) {
						_row1.C108 = _row1.C148 == 0 ? 0 : D["KKIHON_T_2_1_8"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C109)) {
						_row1.C109 = _row1.C149 == 0 ? 0 : D["KKIHON_T_2_1_9"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C110)) {
						_row1.C110 = _row1.C150 == 0 ? 0 : D["KKIHON_T_2_1_10"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C111)) {
						_row1.C111 = _row1.C151 == 0 ? 0 : D["KKIHON_T_2_1_11"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C112)) {
						_row1.C112 = _row1.C152 == 0 ? 0 : D["KKIHON_T_2_1_12"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C113)) {
						_row1.C113 = _row1.C153 == 0 ? 0 : D["KKIHON_T_2_1_13"].I;
					}

					// Second per-month series with the same rule: C118+n reads KKIHON_T_2_2_n and
					// is zeroed when C140+n is 0. For example, C119 pairs with C141.
					if (Utility.DataFieldInputCheck(_row1.A_C119)) {
						_row1.C119 = _row1.C141 == 0 ? 0 : D["KKIHON_T_2_2_1"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C120)) {
						_row1.C120 = _row1.C142 == 0 ? 0 : D["KKIHON_T_2_2_2"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C121)) {
						_row1.C121 = _row1.C143 == 0 ? 0 : D["KKIHON_T_2_2_3"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C122)) {
						_row1.C122 = _row1.C144 == 0 ? 0 : D["KKIHON_T_2_2_4"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C123)) {
						_row1.C123 = _row1.C145 == 0 ? 0 : D["KKIHON_T_2_2_5"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C124)) {
						_row1.C124 = _row1.C146 == 0 ? 0 : D["KKIHON_T_2_2_6"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C125)) {
						_row1.C125 = _row1.C147 == 0 ? 0 : D["KKIHON_T_2_2_7"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C126)) {
						_row1.C126 = _row1.C148 == 0 ? 0 : D["KKIHON_T_2_2_8"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C127)) {
						_row1.C127 = _row1.C149 == 0 ? 0 : D["KKIHON_T_2_2_9"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C128)) {
						_row1.C128 = _row1.C150 == 0 ? 0 : D["KKIHON_T_2_2_10"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C129)) {
						_row1.C129 = _row1.C151 == 0 ? 0 : D["KKIHON_T_2_2_11"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C130)) {
						_row1.C130 = _row1.C152 == 0 ? 0 : D["KKIHON_T_2_2_12"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C131)) {
						_row1.C131 = _row1.C153 == 0 ? 0 : D["KKIHON_T_2_2_13"].I;
					}

					// The ternary binds as (method is not this round AND the round's amount is 0)
					// ? 0 : shared value. So when the method in kihonNentyoHoho adjusts on this
					// bonus round, the shared value is copied even if C155 is 0. C114 to C118 and
					// C132 to C136 pair with rounds 1 to 5 through C155 to C159.
					if (Utility.DataFieldInputCheck(_row1.A_C114)) {
						_row1.C114 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与１回目で調整 && _row1.C155 == 0 ? 0 : D["KKIHON_T_2_3_1"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C132)) {
						_row1.C132 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与１回目で調整 && _row1.C155 == 0 ? 0 : D["KKIHON_T_2_4_1"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C115)) {
						_row1.C115 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与２回目で調整 && _row1.C156 == 0 ? 0 : D["KKIHON_T_2_3_2"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C133)) {
						_row1.C133 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与２回目で調整 && _row1.C156 == 0 ? 0 : D["KKIHON_T_2_4_2"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C116)) {
						_row1.C116 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与３回目で調整 && _row1.C157 == 0 ? 0 : D["KKIHON_T_2_3_3"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C134)) {
						_row1.C134 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与３回目で調整 && _row1.C157 == 0 ? 0 : D["KKIHON_T_2_4_3"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C117)) {
						_row1.C117 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与４回目で調整 && _row1.C158 == 0 ? 0 : D["KKIHON_T_2_3_4"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C135)) {
						_row1.C135 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与４回目で調整 && _row1.C158 == 0 ? 0 : D["KKIHON_T_2_4_4"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C118)) {
						_row1.C118 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与５回目で調整 && _row1.C159 == 0 ? 0 : D["KKIHON_T_2_3_5"].I;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C136)) {
						_row1.C136 = kihonNentyoHoho != Table_KKIHON.KihonNentyoHoho.賞与５回目で調整 && _row1.C159 == 0 ? 0 : D["KKIHON_T_2_4_5"].I;
					}

					// Worksheet totals. C154 sums the 13 amounts C141 to C153, and C160 sums the
					// five bonus amounts C155 to C159. C174 and C180 total the matching C161 to
					// C173 and C175 to C179. C191 to C203 and C205 to C209 are each period's
					// amount minus its matching column.
					_row1.C154 = _row1.C141 + _row1.C142 + _row1.C143 + _row1.C144 + _row1.C145 + _row1.C146 + _row1.C147 + _row1.C148 + _row1.C149 + _row1.C150 + _row1.C151 + _row1.C152 + _row1.C153;
					_row1.C160 = _row1.C155 + _row1.C156 + _row1.C157 + _row1.C158 + _row1.C159;
					_row1.C174 = _row1.C161 + _row1.C162 + _row1.C163 + _row1.C164 + _row1.C165 + _row1.C166 + _row1.C167 + _row1.C168 + _row1.C169 + _row1.C170 + _row1.C171 + _row1.C172 + _row1.C173;
					_row1.C180 = _row1.C175 + _row1.C176 + _row1.C177 + _row1.C178 + _row1.C179;
					_row1.C191 = _row1.C141 - _row1.C161;
					_row1.C192 = _row1.C142 - _row1.C162;
					_row1.C193 = _row1.C143 - _row1.C163;
					_row1.C194 = _row1.C144 - _row1.C164;
					_row1.C195 = _row1.C145 - _row1.C165;
					_row1.C196 = _row1.C146 - _row1.C166;
					_row1.C197 = _row1.C147 - _row1.C167;
					_row1.C198 = _row1.C148 - _row1.C168;
					_row1.C199 = _row1.C149 - _row1.C169;
					_row1.C200 = _row1.C150 - _row1.C170;
					_row1.C201 = _row1.C151 - _row1.C171;
					_row1.C202 = _row1.C152 - _row1.C172;
					_row1.C203 = _row1.C153 - _row1.C173;
					_row1.C205 = _row1.C155 - _row1.C175;
					_row1.C206 = _row1.C156 - _row1.C176;
					_row1.C207 = _row1.C157 - _row1.C177;
					_row1.C208 = _row1.C158 - _row1.C178;
					_row1.C209 = _row1.C159 - _row1.C179;
					// The period differences are summed only after every one of them has been
					// written, so C204 and C210 always agree with their parts.
					_row1.C204 = _row1.C191 + _row1.C192 + _row1.C193 + _row1.C194 + _row1.C195 + _row1.C196 + _row1.C197 + _row1.C198 + _row1.C199 + _row1.C200 + _row1.C201 + _row1.C202 + _row1.C203;
					_row1.C210 = _row1.C205 + _row1.C206 + _row1.C207 + _row1.C208 + _row1.C209;
					// C244 and C250 total the per-period columns C231 to C243 and C245 to C249.
					// C244 feeds C1002 below and is reused in the final block, where C291 to C303
					// add to the same columns.
					_row1.C244 = _row1.C231 + _row1.C232 + _row1.C233 + _row1.C234 + _row1.C235 + _row1.C236 + _row1.C237 + _row1.C238 + _row1.C239 + _row1.C240 + _row1.C241 + _row1.C242 + _row1.C243;
					_row1.C250 = _row1.C245 + _row1.C246 + _row1.C247 + _row1.C248 + _row1.C249;
					// C1050 combines current salary, C326 and bonuses. For example, 5,000,000 +
					// 1,000,000 + 500,000 gives 6,500,000, which is then compared with 20,000,000
					// below.
					_row5.C1050 = _row1.C154 + _row1.C326 + _row1.C160;

					// C326 (and C327 for C1002) is included only when C401 is 0 and C1050 is at
					// most 20,000,000. In the example above, C1001 becomes 6,000,000; otherwise it
					// would be C154 alone.
					if (Utility.DataFieldInputCheck(_row5.A_C1001)) {
						if (_row2.C401 == 0 && _row5.C1050 <= 20000000) {
							_row5.C1001 = _row1.C154 + _row1.C326;
						}
						else {
							_row5.C1001 = _row1.C154;
						}
					}
					if (Utility.DataFieldInputCheck(_row5.A_C1002)) {
						if (_row2.C401 == 0 && _row5.C1050 <= 20000000) {
							_row5.C1002 = _row1.C244 + _row1.C327;
						}
						else {
							_row5.C1002 = _row1.C244;
						}
					}
					if (Utility.DataFieldInputCheck(_row5.A_C1003)) {
						_row5.C1003 = _row1.C160;
					}
					if (Utility.DataFieldInputCheck(_row5.A_C1004)) {
						_row5.C1004 = _row1.C250;
					}

					// C1005 and C1006 are built from whatever C1001 to C1004 now hold, including
					// values the input check chose to keep.
					_row5.C1005 = _row5.C1001 + _row5.C1003;
					_row5.C1006 = _row5.C1002 + _row5.C1004;
					// C1051 is 1 only when C401 is 0 and both C1050 and C1005 are at most
					// 20,000,000. It is the only value IsYoken1 tests, and it also gates C1008,
					// C1901 and the amounts in units of 10,000 further down.
					if (_row2.C401 == 0) {
						if (_row5.C1050 > 20000000) {
							_row5.C1051 = 0;
						}
						else if (_row5.C1005 > 20000000) {
							_row5.C1051 = 0;
						}
						else {
							_row5.C1051 = 1;
						}
					}
					else {
						_row5.C1051 = 0;
					}

					// C328 is added to C174 + C180 only for rows whose C1051 is 1.
					if (Utility.DataFieldInputCheck(_row5.A_C1008)) {
						if (_row5.C1051 == 1) {
							_row5.C1008 = _row1.C174 + _row1.C180 + _row1.C328;
						}
						else {
							_row5.C1008 = _row1.C174 + _row1.C180;
						}
					}
					#endregion

					#region 特定増改築
					// For X_NENBUN up to 7, _row2.C1925 becomes 1 exactly when C1924 is 1; from 8
					// on it is always 0. This byte is the flag passed to most helpers below: 0
					// selects the 580,000 ceiling and the 特定親族 rules, and nonzero selects 480,000.
					if (D["X_NENBUN"].I <= 7) {
						if (_row2.C1924 == 1) {
							_row2.C1925 = 1;
						}
						else {
							_row2.C1925 = 0;
						}
					}
					else {
						_row2.C1925 = 0;
					}
					#endregion

					#region 扶養控除計算

					#region 本人の生年月日
					// The employee's birth fields are copied from KSYAIN1 on every run, so values
					// typed into C402 to C405 on this row are overwritten.
					_row2.C402 = syainRow_.C51;
					_row2.C403 = syainRow_.C52;
					_row2.C404 = syainRow_.C53;
					_row2.C405 = syainRow_.C54;
					#endregion

                    #region 生年月日（和暦）
                    // Eleven blocks 20 columns apart: block 0 is the spouse and blocks 1 to 10 are
                    // the dependents. Era and year are read from C1960 and C1961, and month and
                    // day from C425 and C426, each plus the offset.
                    // HoteiUtility.SetBirthdayEraYear writes the result into C423 and C424 plus
                    // the offset. For example, i = 2 reads C2000, C2001, C465 and C466 and writes
                    // C463 and C464.
                    for (int i = 0; i <= 10; i++) {
                        int colIdx = 20 * i;
                        string eraName_ = (string) _row2[string.Format("C{0}", 1960 + colIdx)];
                        int eraYear_ = (int) _row2[string.Format("C{0}", 1961 + colIdx)];
                        int month_ = (int) _row2[string.Format("C{0}", 425 + colIdx)];
                        int day_ = (int) _row2[string.Format("C{0}", 426 + colIdx)];
                        string eraColName_ = string.Format("C{0}", 423 + colIdx);
                        string yearColName_ = string.Format("C{0}", 424 + colIdx);
                        HoteiUtility.SetBirthdayEraYear(_row2, eraName_, eraYear_, month_, day_, eraColName_, yearColName_);
                    }
                    // Four relatives use blocks 30 columns apart. For example, i = 1 reads C2201,
                    // C2202, C1777 and C1778 and writes C1775 and C1776. The direct casts to
                    // string and int require these columns to hold those types.
                    for (int i = 0; i <= 3; i++) {
                        int colIdx = 30 * i;
                        string eraName_ = (string) _row2[string.Format("C{0}", 2171 + colIdx)];
                        int eraYear_ = (int) _row2[string.Format("C{0}", 2172 + colIdx)];
                        int month_ = (int) _row2[string.Format("C{0}", 1747 + colIdx)];
                        int day_ = (int) _row2[string.Format("C{0}", 1748 + colIdx)];
                        string eraColName_ = string.Format("C{0}", 1745 + colIdx);
                        string yearColName_ = string.Format("C{0}", 1746 + colIdx);
                        HoteiUtility.SetBirthdayEraYear(_row2, eraName_, eraYear_, month_, day_, eraColName_, yearColName_);
                    }
                    #endregion

                    #region 本人
                    // Maps the era abbreviation to a code from 1 to 5 in era order; any other
                    // text, including an empty string, gives 0. The same mapping is repeated for
                    // the spouse, the dependents, the relatives and the selected person at C1905.
                    switch (_row2.C402) {
						case "明":
							_row2.C419 = 1;
							break;
						case "大":
							_row2.C419 = 2;
							break;
						case "昭":
							_row2.C419 = 3;
							break;
						case "平":
							_row2.C419 = 4;
							break;
						case "令":
							_row2.C419 = 5;
							break;
						default:
							_row2.C419 = 0;
							break;
					}
					#endregion 本人

					#region 控除対象配偶者
					switch (_row2.C423) {
						case "明":
							_row2.C1516 = 1;
							break;
						case "大":
							_row2.C1516 = 2;
							break;
						case "昭":
							_row2.C1516 = 3;
							break;
						case "平":
							_row2.C1516 = 4;
							break;
						case "令":
							_row2.C1516 = 5;
							break;
						default:
							_row2.C1516 = 0;
							break;
					}
					#endregion 控除対象配偶者

					#region 扶養親族
					// Dependents 0 to 9 read the era from C443 plus 20*i and write the code to
					// C1536 plus 20*i. The as string cast turns a non-string value into null,
					// which falls through to default and gives 0.
					for (var i = 0; i <= 9; i++) {
                        var idx = 20 * i;
                        switch (_row2[string.Format("C{0}", 443 + idx)] as string) {
							case "明":
                                _row2[string.Format("C{0}", 1536 + idx)] = 1;
								break;
							case "大":
                                _row2[string.Format("C{0}", 1536 + idx)] = 2;
								break;
							case "昭":
                                _row2[string.Format("C{0}", 1536 + idx)] = 3;
								break;
							case "平":
                                _row2[string.Format("C{0}", 1536 + idx)] = 4;
								break;
							case "令":
                                _row2[string.Format("C{0}", 1536 + idx)] = 5;
								break;
							default:
                                _row2[string.Format("C{0}", 1536 + idx)] = 0;
								break;
						}
					}
					#endregion 扶養親族

                    #region 親族（4名分）
                    // Relatives 0 to 3 read the era from C1745 plus 30*i and write the code to
                    // C1764 plus 30*i, with the same null handling.
                    for (var i = 0; i <= 3; i++) {
                        var idx = 30 * i;
                        switch (_row2[string.Format("C{0}", 1745 + idx)] as string) {
							case "明":
                                _row2[string.Format("C{0}", 1764 + idx)] = 1;
								break;
							case "大":
                                _row2[string.Format("C{0}", 1764 + idx)] = 2;
								break;
							case "昭":
                                _row2[string.Format("C{0}", 1764 + idx)] = 3;
								break;
							case "平":
                                _row2[string.Format("C{0}", 1764 + idx)] = 4;
								break;
							case "令":
                                _row2[string.Format("C{0}", 1764 + idx)] = 5;
								break;
							default:
                                _row2[string.Format("C{0}", 1764 + idx)] = 0;
								break;
						}
					}
					#endregion 親族（4名分）

					#region 算定基準日の年齢
					// Ages in the reference year nenbun for the employee, the spouse, ten
					// dependents and four relatives. Later steps test these columns for -1 and
					// require them to be at least 0 before classifying anyone.
					_row2.C418 = HoteiUtility.GetNenreiHonin(_row2.C402, _row2.C403, _row2.C404, _row2.C405, nenbun);
					_row2.C420 = HoteiUtility.GetNenrei(_row2.C423, _row2.C424, _row2.C425, _row2.C426, nenbun);
					_row2.C440 = HoteiUtility.GetNenrei(_row2.C443, _row2.C444, _row2.C445, _row2.C446, nenbun);
					_row2.C460 = HoteiUtility.GetNenrei(_row2.C463, _row2.C464, _row2.C465, _row2.C466, nenbun);
					_row2.C480 = HoteiUtility.GetNenrei(_row2.C483, _row2.C484, _row2.C485, _row2.C486, nenbun);
					_row2.C500 = HoteiUtility.GetNenrei(_row2.C503, _row2.C504, _row2.C505, _row2.C506, nenbun);
					_row2.C520 = HoteiUtility.GetNenrei(_row2.C523, _row2.C524, _row2.C525, _row2.C526, nenbun);
					_row2.C540 = HoteiUtility.GetNenrei(_row2.C543, _row2.C544, _row2.C545, _row2.C546, nenbun);
					_row2.C560 = HoteiUtility.GetNenrei(_row2.C563, _row2.C564, _row2.C565, _row2.C566, nenbun);
					_row2.C580 = HoteiUtility.GetNenrei(_row2.C583, _row2.C584, _row2.C585, _row2.C586, nenbun);
					_row2.C600 = HoteiUtility.GetNenrei(_row2.C603, _row2.C604, _row2.C605, _row2.C606, nenbun);
					_row2.C620 = HoteiUtility.GetNenrei(_row2.C623, _row2.C624, _row2.C625, _row2.C626, nenbun);
					_row2.C1758 = HoteiUtility.GetNenrei(_row2.C1745, _row2.C1746, _row2.C1747, _row2.C1748, nenbun);
					_row2.C1788 = HoteiUtility.GetNenrei(_row2.C1775, _row2.C1776, _row2.C1777, _row2.C1778, nenbun);
					_row2.C1818 = HoteiUtility.GetNenrei(_row2.C1805, _row2.C1806, _row2.C1807, _row2.C1808, nenbun);
					_row2.C1848 = HoteiUtility.GetNenrei(_row2.C1835, _row2.C1836, _row2.C1837, _row2.C1838, nenbun);
					#endregion
					#endregion
					#region 配偶者の所得金額
					// Spouse income: salary C1922 is converted by HoteiUtility using the
					// _row2.C1925 flag and clamped at 0, then C1924 is added into C1925. These
					// KOBETU8 columns are separate from _row2.C1924 and _row2.C1925.
					if (Utility.DataFieldInputCheck(_row8.A_C1923)) {
						// 給与所得金額計算
						_row8.C1923 = Utility.NegativeToZero(HoteiUtility.GetAmountOfSalaryAfterDeductionOfSalaryIncome(_row8.C1922, _row2.C1925));
					}
					if (Utility.DataFieldInputCheck(_row8.A_C1925)) {
						_row8.C1925 = Utility.NegativeToZero(_row8.C1923 + _row8.C1924);
					}
					#endregion
					#region 配偶者控除計算

					// When the spouse deduction form is used, C427 gets attribute 1 and is filled
					// from _row8.C1925. Otherwise the attribute is forced to 2, and C427 is zeroed
					// only on the change to 2, so a value kept under attribute 2 survives later
					// runs.
					if (isHaigushakojoSinkokusyo) {
                        _row2.A_C427 = 1;
                    } else {
                        if (_row2.A_C427 != 2) {
                            _row2.A_C427 = 2;
                            _row2.C427 = 0;
                        }
                    }
					if (Utility.DataFieldInputCheck(_row2.A_C427)) {
						_row2.C427 = _row8.C1925;
					}
					#endregion
					#region 扶養区分
					// First classification pass for dependents 1 to 10. Each C449 plus 20k comes
					// from GetFuyouKubun with that block's income C447, age C440, cohabitation
					// C448 and C1537. It runs under the attributes as they stood before this run.
					if (Utility.DataFieldInputCheck(_row2.A_C449)) {
						_row2.C449 = GetFuyouKubun(_row2.C1925, _row2.C447, _row2.C440, _row2.C448, _row2.C1537);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C469)) {
						_row2.C469 = GetFuyouKubun(_row2.C1925, _row2.C467, _row2.C460, _row2.C468, _row2.C1557);
					}
                    if (Utility.DataFieldInputCheck(_row2.A_C489)) {
                        _row2.C489 = GetFuyouKubun(_row2.C1925, _row2.C487, _row2.C480, _row2.C488, _row2.C1577);
                    }
                    if (Utility.DataFieldInputCheck(_row2.A_C509)) {
                        _row2.C509 = GetFuyouKubun(_row2.C1925, _row2.C507, _row2.C500, _row2.C508, _row2.C1597);
                    }
                    if (Utility.DataFieldInputCheck(_row2.A_C529)) {
						_row2.C529 = GetFuyouKubun(_row2.C1925, _row2.C527, _row2.C520, _row2.C528, _row2.C1617);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C549)) {
						_row2.C549 = GetFuyouKubun(_row2.C1925, _row2.C547, _row2.C540, _row2.C548, _row2.C1637);
                    }
                    if (Utility.DataFieldInputCheck(_row2.A_C569)) {
                        _row2.C569 = GetFuyouKubun(_row2.C1925, _row2.C567, _row2.C560, _row2.C568, _row2.C1657);
                    }
                    if (Utility.DataFieldInputCheck(_row2.A_C589)) {
						_row2.C589 = GetFuyouKubun(_row2.C1925, _row2.C587, _row2.C580, _row2.C588, _row2.C1677);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C609)) {
						_row2.C609 = GetFuyouKubun(_row2.C1925, _row2.C607, _row2.C600, _row2.C608, _row2.C1697);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C629)) {
						_row2.C629 = GetFuyouKubun(_row2.C1925, _row2.C627, _row2.C620, _row2.C628, _row2.C1717);
					}
					#endregion
					// Income ceiling reused by every attribute and clearing step below: 580,000
					// when the flag is 0 and 480,000 otherwise.
					decimal syotokuKingaku1 = _row2.C1925 == 0 ? 580000 : 480000;
					// 扶養区分・障害者区分の入力可否
					#region C429
					_row2.A_C429 = GetFuyoukubunAtr(_row2.C1925, _row2.C427, true, 0, "", _row2.C1517);
					// Spouse attributes. If the disability attribute was 1 and is about to become
					// 2, C430 is cleared first so no value remains under the new attribute. An
					// income above the ceiling then clears both the category and the disability
					// value.
					if (_row2.A_C430 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C427, _row2.C1517) == (byte) 2) {
						_row2.C430 = "";
					}
					_row2.A_C430 = GetDoukyoKubunAtr(_row2.C1925, _row2.C427, _row2.C1517);
					if (_row2.C427 > syotokuKingaku1) {
						_row2.C429 = "";
						_row2.C430 = "";
					}
					#endregion
					#region C449
					// Each dependent repeats the spouse pattern with columns 20 apart, passing
					// false for the spouse argument so that attribute 2 becomes possible. For
					// example, income 300,000, age 75, C448 set to 同居 and an empty C1537 give
					// attribute 2.
					_row2.A_C449 = GetFuyoukubunAtr(_row2.C1925, _row2.C447, false, _row2.C440, _row2.C448, _row2.C1537);
					if (_row2.A_C450 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C447, _row2.C1537) == (byte) 2) {
						_row2.C450 = "";
					}
					_row2.A_C450 = GetDoukyoKubunAtr(_row2.C1925, _row2.C447, _row2.C1537);
					if (_row2.C447 > syotokuKingaku1) {
						_row2.C449 = "";
						_row2.C450 = "";
					}
					#endregion
					#region C469
					_row2.A_C469 = GetFuyoukubunAtr(_row2.C1925, _row2.C467, false, _row2.C460, _row2.C468, _row2.C1557);
					if (_row2.A_C470 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C467, _row2.C1557) == (byte) 2) {
						_row2.C470 = "";
					}
					_row2.A_C470 = GetDoukyoKubunAtr(_row2.C1925, _row2.C467, _row2.C1557);
					if (_row2.C467 > syotokuKingaku1) {
						_row2.C469 = "";
						_row2.C470 = "";
					}
					#endregion
					#region C489
					_row2.A_C489 = GetFuyoukubunAtr(_row2.C1925, _row2.C487, false, _row2.C480, _row2.C488, _row2.C1577);
					if (_row2.A_C490 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C487, _row2.C1577) == (byte) 2) {
						_row2.C490 = "";
					}
					_row2.A_C490 = GetDoukyoKubunAtr(_row2.C1925, _row2.C487, _row2.C1577);
					if (_row2.C487 > syotokuKingaku1) {
						_row2.C489 = "";
						_row2.C490 = "";
					}
					#endregion
					#region C509
					_row2.A_C509 = GetFuyoukubunAtr(_row2.C1925, _row2.C507, false, _row2.C500, _row2.C508, _row2.C1597);
					if (_row2.A_C510 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C507, _row2.C1597) == (byte) 2) {
						_row2.C510 = "";
					}
					_row2.A_C510 = GetDoukyoKubunAtr(_row2.C1925, _row2.C507, _row2.C1597);
					if (_row2.C507 > syotokuKingaku1) {
						_row2.C509 = "";
						_row2.C510 = "";
					}
					#endregion
					#region C529
					_row2.A_C529 = GetFuyoukubunAtr(_row2.C1925, _row2.C527, false, _row2.C520, _row2.C528, _row2.C1617);
					if (_row2.A_C530 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C527, _row2.C1617) == (byte) 2) {
						_row2.C530 = "";
					}
					_row2.A_C530 = GetDoukyoKubunAtr(_row2.C1925, _row2.C527, _row2.C1617);
					if (_row2.C527 > syotokuKingaku1) {
						_row2.C529 = "";
						_row2.C530 = "";
					}
					#endregion
					#region C549
					_row2.A_C549 = GetFuyoukubunAtr(_row2.C1925, _row2.C547, false, _row2.C540, _row2.C548, _row2.C1637);
					if (_row2.A_C550 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C547, _row2.C1637) == (byte) 2) {
						_row2.C550 = "";
					}
					_row2.A_C550 = GetDoukyoKubunAtr(_row2.C1925, _row2.C547, _row2.C1637);
					if (_row2.C547 > syotokuKingaku1) {
						_row2.C549 = "";
						_row2.C550 = "";
					}
					#endregion
					#region C569
					_row2.A_C569 = GetFuyoukubunAtr(_row2.C1925, _row2.C567, false, _row2.C560, _row2.C568, _row2.C1657);
					if (_row2.A_C570 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C567, _row2.C1657) == (byte) 2) {
						_row2.C570 = "";
					}
					_row2.A_C570 = GetDoukyoKubunAtr(_row2.C1925, _row2.C567, _row2.C1657);
					if (_row2.C567 > syotokuKingaku1) {
						_row2.C569 = "";
						_row2.C570 = "";
					}
					#endregion
					#region C589
					_row2.A_C589 = GetFuyoukubunAtr(_row2.C1925, _row2.C587, false, _row2.C580, _row2.C588, _row2.C1677);
					if (_row2.A_C590 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C587, _row2.C1677) == (byte) 2) {
						_row2.C590 = "";
					}
					_row2.A_C590 = GetDoukyoKubunAtr(_row2.C1925, _row2.C587, _row2.C1677);
					if (_row2.C587 > syotokuKingaku1) {
						_row2.C589 = "";
						_row2.C590 = "";
					}
					#endregion
					#region C609
					_row2.A_C609 = GetFuyoukubunAtr(_row2.C1925, _row2.C607, false, _row2.C600, _row2.C608, _row2.C1697);
					if (_row2.A_C610 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C607, _row2.C1697) == (byte) 2) {
						_row2.C610 = "";
					}
					_row2.A_C610 = GetDoukyoKubunAtr(_row2.C1925, _row2.C607, _row2.C1697);
					if (_row2.C607 > syotokuKingaku1) {
						_row2.C609 = "";
						_row2.C610 = "";
					}
					#endregion
					#region C629
					_row2.A_C629 = GetFuyoukubunAtr(_row2.C1925, _row2.C627, false, _row2.C620, _row2.C628, _row2.C1717);
					if (_row2.A_C630 == 1 && GetDoukyoKubunAtr(_row2.C1925, _row2.C627, _row2.C1717) == (byte) 2) {
						_row2.C630 = "";
					}
					_row2.A_C630 = GetDoukyoKubunAtr(_row2.C1925, _row2.C627, _row2.C1717);
					if (_row2.C627 > syotokuKingaku1) {
						_row2.C629 = "";
						_row2.C630 = "";
					}
					#endregion
					// The spouse's disability value is cleared when income is within the ceiling
					// but no age was computed (-1).
					if (_row2.C427 <= syotokuKingaku1 && _row2.C420 == -1) {
						_row2.C430 = "";
					}
					// 扶養区分の再設定
					#region 扶養区分（再設定）
					if (Utility.DataFieldInputCheck(_row2.A_C449)) {
						_row2.C449 = GetFuyouKubun(_row2.C1925, _row2.C447, _row2.C440, _row2.C448, _row2.C1537);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C469)) {
						_row2.C469 = GetFuyouKubun(_row2.C1925, _row2.C467, _row2.C460, _row2.C468, _row2.C1557);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C489)) {
						_row2.C489 = GetFuyouKubun(_row2.C1925, _row2.C487, _row2.C480, _row2.C488, _row2.C1577);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C509)) {
						_row2.C509 = GetFuyouKubun(_row2.C1925, _row2.C507, _row2.C500, _row2.C508, _row2.C1597);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C529)) {
						_row2.C529 = GetFuyouKubun(_row2.C1925, _row2.C527, _row2.C520, _row2.C528, _row2.C1617);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C549)) {
						_row2.C549 = GetFuyouKubun(_row2.C1925, _row2.C547, _row2.C540, _row2.C548, _row2.C1637);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C569)) {
						_row2.C569 = GetFuyouKubun(_row2.C1925, _row2.C567, _row2.C560, _row2.C568, _row2.C1657);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C589)) {
						_row2.C589 = GetFuyouKubun(_row2.C1925, _row2.C587, _row2.C580, _row2.C588, _row2.C1677);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C609)) {
						_row2.C609 = GetFuyouKubun(_row2.C1925, _row2.C607, _row2.C600, _row2.C608, _row2.C1697);
					}
					if (Utility.DataFieldInputCheck(_row2.A_C629)) {
						_row2.C629 = GetFuyouKubun(_row2.C1925, _row2.C627, _row2.C620, _row2.C628, _row2.C1717);
					}
					#endregion
					#region 障害者区分クリア
					// Same -1 age rule applied to each dependent's disability value.
					if (_row2.C447 <= syotokuKingaku1 && _row2.C440 == -1) {
						_row2.C450 = "";
					}
					if (_row2.C467 <= syotokuKingaku1 && _row2.C460 == -1) {
						_row2.C470 = "";
					}
					if (_row2.C487 <= syotokuKingaku1 && _row2.C480 == -1) {
						_row2.C490 = "";
					}
					if (_row2.C507 <= syotokuKingaku1 && _row2.C500 == -1) {
						_row2.C510 = "";
					}
					if (_row2.C527 <= syotokuKingaku1 && _row2.C520 == -1) {
						_row2.C530 = "";
					}
					if (_row2.C547 <= syotokuKingaku1 && _row2.C540 == -1) {
						_row2.C550 = "";
					}
					if (_row2.C567 <= syotokuKingaku1 && _row2.C560 == -1) {
						_row2.C570 = "";
					}
					if (_row2.C587 <= syotokuKingaku1 && _row2.C580 == -1) {
						_row2.C590 = "";
					}
					if (_row2.C607 <= syotokuKingaku1 && _row2.C600 == -1) {
						_row2.C610 = "";
					}
					if (_row2.C627 <= syotokuKingaku1 && _row2.C620 == -1) {
						_row2.C630 = "";
					}
					#endregion
					#region 扶養控除額
					// Per-dependent deduction amount from the final category and income. It must
					// run after the second pass, because the sums below read these columns.
					_row2.C451 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C449, _row2.C448, _row2.C450, _row2.C447);
					_row2.C471 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C469, _row2.C468, _row2.C470, _row2.C467);
					_row2.C491 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C489, _row2.C488, _row2.C490, _row2.C487);
					_row2.C511 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C509, _row2.C508, _row2.C510, _row2.C507);
					_row2.C531 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C529, _row2.C528, _row2.C530, _row2.C527);
					_row2.C551 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C549, _row2.C548, _row2.C550, _row2.C547);
					_row2.C571 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C569, _row2.C568, _row2.C570, _row2.C567);
					_row2.C591 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C589, _row2.C588, _row2.C590, _row2.C587);
					_row2.C611 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C609, _row2.C608, _row2.C610, _row2.C607);
					_row2.C631 = GetFuyoKoujyoGaku(_row2.C1925, _row2.C629, _row2.C628, _row2.C630, _row2.C627);
					#endregion

					#region 扶養控除額・特定親族特別控除額・障害者控除額の合計
					// The four categories whose amounts go into C638; the same list also selects
					// dependents for the C1982 codes below.
					List<string> fuyouList = new List<string>() { "老親等", "老人", "一般", "特定扶養" };
					// Under flag 0 only fuyouList categories are summed, so 特定親族 amounts go to
					// C1926 instead and 年少 adds nothing. Under a nonzero flag all ten amounts are
					// added. This gives the same total, because GetFuyoKoujyoGaku then returns 0
					// for any other category.
					if (Utility.DataFieldInputCheck(_row2.A_C638)) {
						if (_row2.C1925 == 0) {
							_row2.C638 = 0;
							if (fuyouList.Contains(_row2.C449)) {
								_row2.C638 += _row2.C451;
							}
							if (fuyouList.Contains(_row2.C469)) {
								_row2.C638 += _row2.C471;
							}
							if (fuyouList.Contains(_row2.C489)) {
								_row2.C638 += _row2.C491;
							}
							if (fuyouList.Contains(_row2.C509)) {
								_row2.C638 += _row2.C511;
							}
							if (fuyouList.Contains(_row2.C529)) {
								_row2.C638 += _row2.C531;
							}
							if (fuyouList.Contains(_row2.C549)) {
								_row2.C638 += _row2.C551;
							}
							if (fuyouList.Contains(_row2.C569)) {
								_row2.C638 += _row2.C571;
							}
							if (fuyouList.Contains(_row2.C589)) {
								_row2.C638 += _row2.C591;
							}
							if (fuyouList.Contains(_row2.C609)) {
								_row2.C638 += _row2.C611;
							}
							if (fuyouList.Contains(_row2.C629)) {
								_row2.C638 += _row2.C631;
							}
						}
						else {
							_row2.C638 = _row2.C451 + _row2.C471 + _row2.C491 + _row2.C511 + _row2.C531 + _row2.C551 + _row2.C571 + _row2.C591 + _row2.C611 + _row2.C631;
						}
					}
					// C1926 restarts at 0 and collects only 特定親族 amounts, and only under flag 0;
					// with a nonzero flag it stays 0.
					if (Utility.DataFieldInputCheck(_row2.A_C1926)) {
						_row2.C1926 = 0;
						if (_row2.C1925 == 0) {
							if (_row2.C449 == "特定親族") {
								_row2.C1926 += _row2.C451;
							}
							if (_row2.C469 == "特定親族") {
								_row2.C1926 += _row2.C471;
							}
							if (_row2.C489 == "特定親族") {
								_row2.C1926 += _row2.C491;
							}
							if (_row2.C509 == "特定親族") {
								_row2.C1926 += _row2.C511;
							}
							if (_row2.C529 == "特定親族") {
								_row2.C1926 += _row2.C531;
							}
							if (_row2.C549 == "特定親族") {
								_row2.C1926 += _row2.C551;
							}
							if (_row2.C569 == "特定親族") {
								_row2.C1926 += _row2.C571;
							}
							if (_row2.C589 == "特定親族") {
								_row2.C1926 += _row2.C591;
							}
							if (_row2.C609 == "特定親族") {
								_row2.C1926 += _row2.C611;
							}
							if (_row2.C629 == "特定親族") {
								_row2.C1926 += _row2.C631;
							}
						}
					}
					// The spouse and ten dependents are passed as parallel arrays of disability
					// and cohabitation values. For example, one 一般 entry and one cohabiting 特別
					// entry give 270,000 + 750,000 = 1,020,000.
					if (Utility.DataFieldInputCheck(_row2.A_C637)) {
						_row2.C637 = GetSyougaiKoujyoGaku(nenbun,
							new string[] { _row2.C430, _row2.C450, _row2.C470, _row2.C490, _row2.C510, _row2.C530, _row2.C550, _row2.C570, _row2.C590, _row2.C610, _row2.C630 },
							new string[] { _row2.C428, _row2.C448, _row2.C468, _row2.C488, _row2.C508, _row2.C528, _row2.C548, _row2.C568, _row2.C588, _row2.C608, _row2.C628 });
					}
					#endregion

					#region 障害者に該当する事情の入力可否
					// Reason attributes: a cohabiting person gets 4 unless the attribute is
					// already 3, which is kept. Anyone else gets 2, and their reason text is
					// cleared once, on the change to 2.
					if (_row2.C428 == "同居") {
						if (_row2.A_C433 != 3) {
							_row2.A_C433 = 4;
						}
					}
					else {
						if (_row2.A_C433 != 2) {
							_row2.A_C433 = 2;
							_row2.C433 = "";
						}
					}
					if (_row2.C448 == "同居") {
						if (_row2.A_C453 != 3) {
							_row2.A_C453 = 4;
						}
					}
					else {
						if (_row2.A_C453 != 2) {
							_row2.A_C453 = 2;
							_row2.C453 = "";
						}
					}
					if (_row2.C468 == "同居") {
						if (_row2.A_C473 != 3) {
							_row2.A_C473 = 4;
						}
					}
					else {
						if (_row2.A_C473 != 2) {
							_row2.A_C473 = 2;
							_row2.C473 = "";
						}
					}
					if (_row2.C488 == "同居") {
						if (_row2.A_C493 != 3) {
							_row2.A_C493 = 4;
						}
					}
					else {
						if (_row2.A_C493 != 2) {
							_row2.A_C493 = 2;
							_row2.C493 = "";
						}
					}
					if (_row2.C508 == "同居") {
						if (_row2.A_C513 != 3) {
							_row2.A_C513 = 4;
						}
					}
					else {
						if (_row2.A_C513 != 2) {
							_row2.A_C513 = 2;
							_row2.C513 = "";
						}
					}
					if (_row2.C528 == "同居") {
						if (_row2.A_C533 != 3) {
							_row2.A_C533 = 4;
						}
					}
					else {
						if (_row2.A_C533 != 2) {
							_row2.A_C533 = 2;
							_row2.C533 = "";
						}
					}
					if (_row2.C548 == "同居") {
						if (_row2.A_C553 != 3) {
							_row2.A_C553 = 4;
						}
					}
					else {
						if (_row2.A_C553 != 2) {
							_row2.A_C553 = 2;
							_row2.C553 = "";
						}
					}
					if (_row2.C568 == "同居") {
						if (_row2.A_C573 != 3) {
							_row2.A_C573 = 4;
						}
					}
					else {
						if (_row2.A_C573 != 2) {
							_row2.A_C573 = 2;
							_row2.C573 = "";
						}
					}
					if (_row2.C588 == "同居") {
						if (_row2.A_C593 != 3) {
							_row2.A_C593 = 4;
						}
					}
					else {
						if (_row2.A_C593 != 2) {
							_row2.A_C593 = 2;
							_row2.C593 = "";
						}
					}
					if (_row2.C608 == "同居") {
						if (_row2.A_C613 != 3) {
							_row2.A_C613 = 4;
						}
					}
					else {
						if (_row2.A_C613 != 2) {
							_row2.A_C613 = 2;
							_row2.C613 = "";
						}
					}
					if (_row2.C628 == "同居") {
						if (_row2.A_C633 != 3) {
							_row2.A_C633 = 4;
						}
					}
					else {
						if (_row2.A_C633 != 2) {
							_row2.A_C633 = 2;
							_row2.C633 = "";
						}
					}
					#endregion
					// Reason text shared by everyone: column C18 of the first child row through
					// relation R_KOBETU1, with CR and LF removed. The row needs at least one child
					// row, or the [0] index throws.
					string keisan5 = _row1.GetChildRows("R_KOBETU1")[0]["C18"].ToString().Replace("\r", string.Empty).Replace("\n", string.Empty);
					#region 障害者に該当する事情
					// Each reason is overwritten with keisan5 only where the input check accepts
					// the attribute just set.
					if (Utility.DataFieldInputCheck(_row2.A_C433)) {
						_row2.C433 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C453)) {
						_row2.C453 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C473)) {
						_row2.C473 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C493)) {
						_row2.C493 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C513)) {
						_row2.C513 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C533)) {
						_row2.C533 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C553)) {
						_row2.C553 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C573)) {
						_row2.C573 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C593)) {
						_row2.C593 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C613)) {
						_row2.C613 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C633)) {
						_row2.C633 = keisan5;
					}
					#endregion
                    #region 扶養親族の控除区分コード
                    // For each dependent, the attribute of C1539 plus 20*i is 1 when C1520 plus
                    // 20*i is empty and 2 otherwise. Values the check accepts are then cleared.
                    for (var i = 0; i <= 9; i++) {
                        var idx = 20 * i;
                        if (_row2[string.Format("C{0}", 1520 + idx)].ToString() == "") {
                            _row2[string.Format("A_C{0}", 1539 + idx)] = (byte) 1;
                        } else {
                            _row2[string.Format("A_C{0}", 1539 + idx)] = (byte) 2;
                        }
                        if (Utility.DataFieldInputCheck((byte) _row2[string.Format("A_C{0}", 1539 + idx)])) {
                            _row2[string.Format("C{0}", 1539 + idx)] = "";
                        }
                    }

                    // Code column C1982 plus 20*i depends on the category. For fuyouList
                    // categories it is the two-digit code of the C1539 text, or empty for other
                    // text. For 特定親族 it is the income band's tens value plus 1 when C1520 is ○.
                    // Any other category gives an empty string.
                    for (var i = 0; i <= 9; i++) {
                        var idx = 20 * i;
                        if (fuyouList.Contains(_row2[string.Format("C{0}", 449 + idx)].ToString())) {
                            Dictionary<string, string> kbn_ = new Dictionary<string, string>() {
                                { "30歳未満又は70歳以上", "01" },
                                { "留学", "02" },
                                { "障害者", "03" },
                                { "38万円以上の支払", "04" }
                            };
                            string kbn;
                            if (kbn_.TryGetValue(_row2[string.Format("C{0}", 1539 + idx)].ToString(), out kbn)) {
                                _row2[string.Format("C{0}", 1982 + idx)] = kbn;
                            } else {
                                _row2[string.Format("C{0}", 1982 + idx)] = "";
                            }
                        } else if (_row2[string.Format("C{0}", 449 + idx)].ToString() == "特定親族") {
                            // Worked example: income 930,000 falls in Y95万以下, giving 30, and with
                            // C1520 set to ○ the code is "31". Incomes at or below 580,000 or
                            // above 1,230,000 reach default and give an empty code. The income
                            // column must hold a decimal for the cast.
                            int num = _row2[string.Format("C{0}", 1520 + idx)].ToString() == "○" ? 1 : 0;
                            switch (GetSyotokuStep((decimal) _row2[string.Format("C{0}", 447 + idx)])) {
                                case SyotokuStep.Y85万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 10).ToString();
                                    break;
                                case SyotokuStep.Y90万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 20).ToString();
                                    break;
                                case SyotokuStep.Y95万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 30).ToString();
                                    break;
                                case SyotokuStep.Y100万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 40).ToString();
                                    break;
                                case SyotokuStep.Y105万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 50).ToString();
                                    break;
                                case SyotokuStep.Y110万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 60).ToString();
                                    break;
                                case SyotokuStep.Y115万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 70).ToString();
                                    break;
                                case SyotokuStep.Y120万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 80).ToString();
                                    break;
                                case SyotokuStep.Y123万以下:
                                    _row2[string.Format("C{0}", 1982 + idx)] = (num + 90).ToString();
                                    break;
                                default:
                                    _row2[string.Format("C{0}", 1982 + idx)] = "";
                                    break;
                            }
                        } else {
                            _row2[string.Format("C{0}", 1982 + idx)] = "";
                        }
                    }
                    #endregion
                    #region 親族（4名分）の障害者に該当する事情
                    // Relatives' disability reasons follow the dependents' 4/3/2 attribute
                    // pattern, keyed on cohabitation C1744, C1774, C1804 and C1834 and filled from
                    // keisan5 when accepted.
                    if (_row2.C1744 == "同居") {
						if (_row2.A_C1749 != 3) {
							_row2.A_C1749 = 4;
						}
					}
					else {
						if (_row2.A_C1749 != 2) {
							_row2.A_C1749 = 2;
							_row2.C1749 = "";
						}
					}
					if (_row2.C1774 == "同居") {
						if (_row2.A_C1779 != 3) {
							_row2.A_C1779 = 4;
						}
					}
					else {
						if (_row2.A_C1779 != 2) {
							_row2.A_C1779 = 2;
							_row2.C1779 = "";
						}
					}
					if (_row2.C1804 == "同居") {
						if (_row2.A_C1809 != 3) {
							_row2.A_C1809 = 4;
						}
					}
					else {
						if (_row2.A_C1809 != 2) {
							_row2.A_C1809 = 2;
							_row2.C1809 = "";
						}
					}
					if (_row2.C1834 == "同居") {
						if (_row2.A_C1839 != 3) {
							_row2.A_C1839 = 4;
						}
					}
					else {
						if (_row2.A_C1839 != 2) {
							_row2.A_C1839 = 2;
							_row2.C1839 = "";
						}
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1749)) {
						_row2.C1749 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1779)) {
						_row2.C1779 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1809)) {
						_row2.C1809 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1839)) {
						_row2.C1839 = keisan5;
					}
					// A second reason column per relative (C1753, C1783, C1813, C1843) is keyed on
					// C1752 plus 30*i and follows the same rules.
					if (_row2.C1752 == "同居") {
						if (_row2.A_C1753 != 3) {
							_row2.A_C1753 = 4;
						}
					}
					else {
						if (_row2.A_C1753 != 2) {
							_row2.A_C1753 = 2;
							_row2.C1753 = "";
						}
					}
					if (_row2.C1782 == "同居") {
						if (_row2.A_C1783 != 3) {
							_row2.A_C1783 = 4;
						}
					}
					else {
						if (_row2.A_C1783 != 2) {
							_row2.A_C1783 = 2;
							_row2.C1783 = "";
						}
					}
					if (_row2.C1812 == "同居") {
						if (_row2.A_C1813 != 3) {
							_row2.A_C1813 = 4;
						}
					}
					else {
						if (_row2.A_C1813 != 2) {
							_row2.A_C1813 = 2;
							_row2.C1813 = "";
						}
					}
					if (_row2.C1842 == "同居") {
						if (_row2.A_C1843 != 3) {
							_row2.A_C1843 = 4;
						}
					}
					else {
						if (_row2.A_C1843 != 2) {
							_row2.A_C1843 = 2;
							_row2.C1843 = "";
						}
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1753)) {
						_row2.C1753 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1783)) {
						_row2.C1783 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1813)) {
						_row2.C1813 = keisan5;
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1843)) {
						_row2.C1843 = keisan5;
					}
					#endregion
					#region 区分コード

					#region 本人
					// Flag and code for the employee. C726 is tested for "0" later, when deciding
					// whether the income adjustment deduction applies.
					_row2.C725 = _row2.C410 == 1 ? "○" : "";
					_row2.C726 = _row2.C725 == "○" ? "1" : "0";
					#endregion

					#region 控除対象配偶者・扶養親族
					// The spouse code C1515 is "2" only for 特別 disability. The searches at C1901
					// and in CalculateYoken1 treat any code other than "0" in C1515 plus 20*i as a
					// qualifying person.
					_row2.C1513 = _row2.C430 == "特別" ? "○" : "";
					_row2.C1515 = _row2.C1513 == "○" ? "2" : "0";

					List<string> bettuList = new List<string>() { "一般", "特定扶養", "年少" };
                    for (int i = 0; i <= 9; i++) {
                        var idx = 20 * i;
                        // C1533 marks 特別 disability. C1534 marks a 一般, 特定扶養 or 年少 dependent aged 0
                        // to 22.
                        _row2[string.Format("C{0}", 1533 + idx)] = _row2[string.Format("C{0}", 450 + idx)].ToString() == "特別" ? "○" : "";
                        _row2[string.Format("C{0}", 1534 + idx)] = bettuList.Contains(_row2[string.Format("C{0}", 449 + idx)].ToString()) && 0 <= (int) _row2[string.Format("C{0}", 440 + idx)] && (int) _row2[string.Format("C{0}", 440 + idx)] < 23 ? "○" : "";
                        // Combined code: C1533 alone gives "3", both marks give "4", C1534 alone
                        // gives "5" and neither gives "0". GetShinHokenKoujoFlg looks for "4" and
                        // "5" here.
                        _row2[string.Format("C{0}", 1535 + idx)] = _row2[string.Format("C{0}", 1533 + idx)].ToString() == "○" ? _row2[string.Format("C{0}", 1534 + idx)].ToString() == "" ? "3": "4" : _row2[string.Format("C{0}", 1534 + idx)].ToString() == "○" ? "5" : "0";
                    }
                    #endregion

                    #region 親族（4名分）
                    for (int i = 0; i <= 3; i++) {
                        var idx = 30 * i;
                        // C1759 is ○ when C1765 is empty, C1756 is "1" and income C1757 is within
                        // the flag's ceiling. C1760 requires C1755 to be "0" instead and adds an
                        // age test of 0 to 22 on C1758.
                        _row2[string.Format("C{0}", 1759 + idx)] = _row2[string.Format("C{0}", 1765 + idx)].ToString() == "" && _row2[string.Format("C{0}", 1756 + idx)].ToString() == "1" && (decimal) _row2[string.Format("C{0}", 1757 + idx)] <= (_row2.C1925 == 0 ? 580000 : 480000) ? "○" : "";
                        if (_row2[string.Format("C{0}", 1765 + idx)].ToString() == "" && _row2[string.Format("C{0}", 1755 + idx)].ToString() == "0" && 0 <= (int) _row2[string.Format("C{0}", 1758 + idx)] && (int) _row2[string.Format("C{0}", 1758 + idx)] < 23 && (decimal) _row2[string.Format("C{0}", 1757 + idx)] <= (_row2.C1925 == 0 ? 580000 : 480000)) {
                            _row2[string.Format("C{0}", 1760 + idx)] = "○";
                        } else {
                            _row2[string.Format("C{0}", 1760 + idx)] = "";
                        }
                        // Relative code C1761. With C1755 "0": C1759 alone gives "7", both marks
                        // "8" and C1760 alone "9". With any other C1755, C1759 gives "6".
                        // Otherwise the code is "0". GetShinHokenKoujoFlg looks for "8" and "9".
                        if (_row2[string.Format("C{0}", 1755 + idx)].ToString() == "0") {
                            if (_row2[string.Format("C{0}", 1759 + idx)].ToString() == "○") {
                                if (_row2[string.Format("C{0}", 1760 + idx)].ToString() == "") {
                                    _row2[string.Format("C{0}", 1761 + idx)] = "7";
                                } else {
                                    _row2[string.Format("C{0}", 1761 + idx)] = "8";
                                }
                            } else if (_row2[string.Format("C{0}", 1760 + idx)].ToString() == "○") {
                                _row2[string.Format("C{0}", 1761 + idx)] = "9";
                            } else {
                                _row2[string.Format("C{0}", 1761 + idx)] = "0";
                            }
                        } else {
                            if (_row2[string.Format("C{0}", 1759 + idx)].ToString() == "○") {
                                _row2[string.Format("C{0}", 1761 + idx)] = "6";
                            } else {
                                _row2[string.Format("C{0}", 1761 + idx)] = "0";
                            }
                        }
                    }
                    #endregion
                    #endregion

                    #region 選択されている親族の情報を反映
                    // C1950 holds a column key of the form KOBETU_D_2_Cnnn. Its fourth part after
                    // splitting on '_' is the column name, and the number in that name picks the
                    // person whose fields are copied into KOBETU8.
                    if (_row8.C1950 != "") {
                        var ttt = _row8.C1950.Split('_')[3];
                        List<string> moushiList = new List<string>();
                        for (var i = 0; i <= 10; i++) {
                            moushiList.Add(string.Format("KOBETU_D_2_C{0}", 421 + 20 * i));
                        }
                        if (moushiList.Contains(_row8.C1950)) {
                            // Worked example: for "C441", removing the first letter leaves 441,
                            // and (441 - 421) / 20 = 1. So idx2 = 20 and dependent block 1 is
                            // copied, e.g. C1939 from C1523 and C1942 from C1980.
                            int num4 = (int.Parse(ttt.Remove(0, 1)) - 421) / 20;
                            int idx2 = 20 * num4;
                            _row8.C1939 = _row2[string.Format("C{0}", 1503 + idx2)].ToString();
                            _row8.C1940 = _row2[_row8.C1950.Split('_')[3]].ToString();
                            if (Utility.DataFieldInputCheck(_row8.A_C1941)) {
                                _row8.C1941 = _row2[string.Format("C{0}", 428 + idx2)].ToString() == "" ? form_k.MultiInputCheckStr("KOBETU_D_8_C1941", _row2[string.Format("C{0}", 433 + idx2)].ToString()) : "";
                            }
                            _row8.C1942 = _row2[string.Format("C{0}", 1960 + idx2)].ToString();
                            _row8.C1943 = (int) _row2[string.Format("C{0}", 1961 + idx2)];
                            _row8.C1944 = (int) _row2[string.Format("C{0}", 425 + idx2)];
                            _row8.C1945 = (int) _row2[string.Format("C{0}", 426 + idx2)];
                            _row8.C1973 = (string) _row2[string.Format("C{0}", 423 + idx2)];
                            _row8.C1974 = (int) _row2[string.Format("C{0}", 424 + idx2)];
                            _row8.C1946 = _row2[string.Format("C{0}", 422 + idx2)].ToString();
                            _row8.C1948 = _row2[string.Format("C{0}", 1502 + idx2)].ToString();
                            _row8.C1951 = _row2[string.Format("C{0}", 1515 + idx2)].ToString();
                        } else {
                            moushiList.Clear();
                            for (var i = 0; i <= 3; i++) {
                                moushiList.Add(string.Format("KOBETU_D_2_C{0}", 1742 + 30 * i));
                            }
                            // A key found in neither list writes nothing, so the KOBETU8 fields
                            // keep their previous values.
                            if (moushiList.Contains(_row8.C1950)) {
                                // Relatives are located with integer division: C1742 gives (1742 -
                                // 1741) / 30 = 0 and C1772 gives 1. Their fields sit 30 columns
                                // apart.
                                int num5 = (int.Parse(ttt.Remove(0, 1)) - 1741) / 30;
                                int idx3 = 30 * num5;
                                _row8.C1939 = _row2[string.Format("C{0}", 1741 + idx3)].ToString();
                                _row8.C1940 = _row2[_row8.C1950.Split('_')[3]].ToString();
                                if (Utility.DataFieldInputCheck(_row8.A_C1941)) {
                                    _row8.C1941 = _row2[string.Format("C{0}", 1744 + idx3)].ToString() == "" ? form_k.MultiInputCheckStr("KOBETU_D_8_C1941", _row2[string.Format("C{0}", 1749 + idx3)].ToString()) : "";
                                }
                                _row8.C1942 = _row2[string.Format("C{0}", 2171 + idx3)].ToString();
                                _row8.C1943 = (int) _row2[string.Format("C{0}", 2172 + idx3)];
                                _row8.C1944 = (int) _row2[string.Format("C{0}", 1747 + idx3)];
                                _row8.C1945 = (int) _row2[string.Format("C{0}", 1748 + idx3)];
                                _row8.C1973 = (string) _row2[string.Format("C{0}", 1745 + idx3)];
                                _row8.C1974 = (int) _row2[string.Format("C{0}", 1746 + idx3)];
                                _row8.C1946 = _row2[string.Format("C{0}", 1743 + idx3)].ToString();
                                _row8.C1948 = _row2[string.Format("C{0}", 1762 + idx3)].ToString();
                                _row8.C1951 = _row2[string.Format("C{0}", 1761 + idx3)].ToString();
                            }
                        }
                    } else {
                        // An empty selection clears every copied field; C1941 is cleared only when
                        // its attribute is accepted.
                        _row8.C1939 = "";
                        _row8.C1940 = "";
                        if (Utility.DataFieldInputCheck(_row8.A_C1941)) {
                            _row8.C1941 = "";
                        }
                        _row8.C1942 = "";
                        _row8.C1943 = 0;
                        _row8.C1944 = 0;
                        _row8.C1945 = 0;
                        _row8.C1973 = "";
                        _row8.C1974 = 0;
                        _row8.C1946 = "";
                        _row8.C1948 = "";
                        _row8.C1951 = "";
                    }
					#endregion

                    #region 基礎控除申告書計算部分
                    // C1901 equals C1005 only when C1051 is 1 and C1952 is 0; every other case
                    // gives 0.
                    if (Utility.DataFieldInputCheck(_row8.A_C1901)) {
                        // 給与等の収入金額
                        if (_row5.C1051 == 1) {
							if (_row8.C1952 == 0) {
								_row8.C1901 = _row5.C1005;
							}
							else {
								_row8.C1901 = 0;
							}
						}
						else {
							_row8.C1901 = 0;
						}
					}
					if (Utility.DataFieldInputCheck(_row8.A_C1902)) {
						// 給与所得金額
						decimal syotokuKingaku = Utility.NegativeToZero(HoteiUtility.GetAmountOfSalaryAfterDeductionOfSalaryIncome(_row8.C1901, _row2.C1925));

						// 所得金額調整控除の対象となる親族がいるかどうか
						bool tokutei = false;
                        // Searches spouse and dependent codes C1515 plus 20*i, then relative codes
                        // C1761 plus 30*i, for any value other than "0". An empty string also
                        // counts as present.
                        for (int i = 0; i <= 10; i++) {
                            if (_row2[string.Format("C{0}", 1515 + 20 * i)].ToString() != "0") {
                                tokutei = true;
                                break;
                            }
                        }
                        if (!tokutei) {
                            for (int i = 0; i <= 3; i++) {
                                if (_row2[string.Format("C{0}", 1761 + 30 * i)].ToString() != "0") {
                                    tokutei = true;
                                    break;
                                }
                            }
                        }
						// The single | is a boolean OR that evaluates both sides and has the same
						// truth value as ||. Worked example: C1901 of 9,000,000 subtracts 500,000
						// × 0.1 = 50,000, while 10,500,000 would give 200,000, capped at 150,000.
						if (_row8.C1901 > 8500000 && (_row2.C726 != "0" | tokutei || _row8.C1934 == "○" || _row8.C1935 == "○" || _row8.C1936 == "○" || _row8.C1937 == "○")) {
							// 所得金額調整控除額
							decimal tyouseiKoujo = Math.Min(Utility.NegativeToZero(Utility.RoundUp((_row8.C1901 - 8500000) * 0.1M, 0)), 150000);
							_row8.C1902 = syotokuKingaku - tyouseiKoujo;
						}
						else {
							_row8.C1902 = syotokuKingaku;
						}
					}
					// C1904 adds C1903 to the salary income figure and is clamped at 0. The
					// bracket flags in CalculateYoken1 read it.
					if (Utility.DataFieldInputCheck(_row8.A_C1904)) {
						_row8.C1904 = Utility.NegativeToZero(_row8.C1902 + _row8.C1903);
					}
					// Operator precedence makes this (C1904 at most 10,000,000 and C1952 not 1 and
					// C1953 not 1), or C1935 not ○, or C1951 not "2". Only when all three
					// alternatives fail does the attribute of C1947 become 2, leaving C1947 as
					// stored.
					if (_row8.C1904 <= 10000000 && _row8.C1952 != 1 && _row8.C1953 != 1 || _row8.C1935 != "○" || _row8.C1951 != "2") {
						_row8.A_C1947 = 1;
						if (_row8.C1950 != "") {
							var tstKey = _row8.C1950.Split('_')[3];
							List<string> tempKois = new List<string>();
							for (var i = 0; i <= 10; i++) {
								tempKois.Add(string.Format("KOBETU_D_2_C{0}", 421 + 20 * i));
							}
							if (tempKois.Contains(_row8.C1950)) {
								int koiNo = (int.Parse(tstKey.Remove(0, 1)) - 421) / 20;
								// The selected person's income is copied by parsing the text of
								// C427 plus 20*k as a decimal, or C1757 plus 30*k for a relative.
								// A key in neither list leaves C1947 unchanged.
								_row8.C1947 = decimal.Parse(_row2[string.Format("C{0}", 427 + 20 * koiNo)].ToString());
							} else {
								tempKois.Clear();
								for (var i = 0; i <= 3; i++) {
									tempKois.Add(string.Format("KOBETU_D_2_C{0}", 1742 + 30 * i));
								}
								if (tempKois.Contains(_row8.C1950)) {
									int koiNo = (int.Parse(tstKey.Remove(0, 1)) - 1741) / 30;
									_row8.C1947 = decimal.Parse(_row2[string.Format("C{0}", 1757 + 30 * koiNo)].ToString());
								}
							}
						}
						else {
							_row8.C1947 = 0;
						}
					}
                    else {
                        _row8.A_C1947 = 2;
                    }
					#endregion

					#region 生命保険計算部分
					// Old-type premium C751 to deduction C752: up to 25,000 unchanged, up to
					// 50,000 half plus 12,500, up to 100,000 a quarter plus 25,000, and 50,000
					// above that. For example, 80,000 gives 20,000 + 25,000 = 45,000. A kept value
					// is only capped at 50,000.
					if (Utility.DataFieldInputCheck(_row3.A_C752)) {
						if (_row3.C751 > 25000 && _row3.C751 <= 50000) {
							_row3.C752 = Utility.RoundUp(_row3.C751 * 0.5M + 12500, 0);
						}
						else if (_row3.C751 > 50000 && _row3.C751 <= 100000) {
							_row3.C752 = Utility.RoundUp(_row3.C751 * 0.25M + 25000, 0);
						}
						else if (_row3.C751 > 100000) {
							_row3.C752 = 50000;
						}
						else {
							_row3.C752 = _row3.C751;
						}
					}
					else {
						if (_row3.C752 > 50000) {
							_row3.C752 = 50000;
						}
					}
					// The new-type amount comes from GetShinHokenKoujoGaku. A kept value is capped
					// at 60,000 or 40,000, following GetShinHokenKoujoFlg.
					if (Utility.DataFieldInputCheck(_row3.A_C765)) {
                        _row3.C765 = GetShinHokenKoujoGaku(D, _row2, _row3.C764);
					}
					else {
                        if (GetShinHokenKoujoFlg(D, _row2)) {
							if (_row3.C765 > 60000) {
								_row3.C765 = 60000;
							}
						}
						else {
							if (_row3.C765 > 40000) {
								_row3.C765 = 40000;
							}
						}
					}

                    // C775 combines both types under the cap, and C767 takes the larger of C775
                    // and the old type alone. For example, C752 of 45,000 and C765 of 20,000 give
                    // C775 = 40,000 under the 40,000 cap, so C767 is 45,000.
                    if (GetShinHokenKoujoFlg(D, _row2)) {
						_row3.C775 = Math.Min(60000, _row3.C752 + _row3.C765);
					}
					else {
						_row3.C775 = Math.Min(40000, _row3.C752 + _row3.C765);
					}
					_row3.C767 = _row3.C752 < _row3.C775 ? _row3.C775 : _row3.C752;
					// The second old-type item C753 uses the same tiers as C751.
					if (Utility.DataFieldInputCheck(_row3.A_C754)) {
						if (_row3.C753 > 25000 && _row3.C753 <= 50000) {
							_row3.C754 = Utility.RoundUp(_row3.C753 * 0.5M + 12500, 0);
						}
						else if (_row3.C753 > 50000 && _row3.C753 <= 100000) {
							_row3.C754 = Utility.RoundUp(_row3.C753 * 0.25M + 25000, 0);
						}
						else if (_row3.C753 > 100000) {
							_row3.C754 = 50000;
						}
						else {
							_row3.C754 = _row3.C753;
						}
					}
					else {
						if (_row3.C754 > 50000) {
							_row3.C754 = 50000;
						}
					}

					// C768 uses the lower tiers: up to 20,000 unchanged, up to 40,000 half plus
					// 10,000, up to 80,000 a quarter plus 20,000, then 40,000. For example, 30,000
					// gives 25,000.
					if (Utility.DataFieldInputCheck(_row3.A_C769)) {
						if (_row3.C768 > 20000 && _row3.C768 <= 40000) {
							_row3.C769 = Utility.RoundUp(_row3.C768 * 0.5M + 10000, 0);
						}
						else if (_row3.C768 > 40000 && _row3.C768 <= 80000) {
							_row3.C769 = Utility.RoundUp(_row3.C768 * 0.25M + 20000, 0);
						}
						else if (_row3.C768 > 80000) {
							_row3.C769 = 40000;
						}
						else {
							_row3.C769 = _row3.C768;
						}
					}
					else {
						if (_row3.C769 > 40000) {
							_row3.C769 = 40000;
						}
					}

					// Combined under 40,000, then raised to the old-type C754 alone if that is
					// larger.
					_row3.C776 = Math.Min(_row3.C754 + _row3.C769, 40000);
					_row3.C771 = _row3.C754 < _row3.C776 ? _row3.C776 : _row3.C754;

					if (Utility.DataFieldInputCheck(_row3.A_C773)) {
						if (_row3.C772 > 20000 && _row3.C772 <= 40000) {
							_row3.C773 = Utility.RoundUp(_row3.C772 * 0.5M + 10000, 0);
						}
						else if (_row3.C772 > 40000 && _row3.C772 <= 80000) {
							_row3.C773 = Utility.RoundUp(_row3.C772 * 0.25M + 20000, 0);
						}
						else if (_row3.C772 > 80000) {
							_row3.C773 = 40000;
						}
						else {
							_row3.C773 = _row3.C772;
						}
					}
					else {
						if (_row3.C773 > 40000) {
							_row3.C773 = 40000;
						}
					}

					// The three partial results are capped together at 120,000.
					_row3.C755 = Math.Min(_row3.C767 + _row3.C771 + _row3.C773, 120000);
					#endregion

					#region 地震保険料控除
					// C757 is C756 capped at 50,000. C759 from C758: up to 10,000 unchanged, up to
					// 20,000 half plus 5,000, then 15,000. For example, 15,000 gives 12,500.
					if (Utility.DataFieldInputCheck(_row3.A_C757)) {
						_row3.C757 = _row3.C756 > 50000 ? 50000 : _row3.C756;
					}
					else {
						if (_row3.C757 > 50000) {
							_row3.C757 = 50000;
						}
					}

					if (Utility.DataFieldInputCheck(_row3.A_C759)) {
						if (_row3.C758 > 10000 && _row3.C758 <= 20000) {
							_row3.C759 = Utility.RoundUp(_row3.C758 * 0.5M + 5000, 0);
						}
						else if (_row3.C758 > 20000) {
							_row3.C759 = 15000;
						}
						else {
							_row3.C759 = _row3.C758;
						}
					}
					else {
						if (_row3.C759 > 15000) {
							_row3.C759 = 15000;
						}
					}

					// This sum and its 50,000 cap are applied only when the input check accepts
					// C760; otherwise C760 keeps its stored value.
					if (Utility.DataFieldInputCheck(_row3.A_C760)) {
						_row3.C760 = _row3.C757 + _row3.C759;
						if (_row3.C760 > 50000) {
							_row3.C760 = 50000;
						}
					}
					#endregion

					#region 保険料控除申告書（生命保険料）
					// Premiums are split by the type text of up to four entries: 新 adds to C1451
					// and 旧 adds to C1452. Any other text is left out of both totals.
					if (Utility.DataFieldInputCheck(_row4.A_C1451)) {
						_row4.C1451 = _row4.C808 == "新" ? _row4.C807 : 0;
						_row4.C1451 += _row4.C818 == "新" ? _row4.C817 : 0;
						_row4.C1451 += _row4.C828 == "新" ? _row4.C827 : 0;
						_row4.C1451 += _row4.C1408 == "新" ? _row4.C1407 : 0;
					}
					if (Utility.DataFieldInputCheck(_row4.A_C1452)) {
						_row4.C1452 = _row4.C808 == "旧" ? _row4.C807 : 0;
						_row4.C1452 += _row4.C818 == "旧" ? _row4.C817 : 0;
						_row4.C1452 += _row4.C828 == "旧" ? _row4.C827 : 0;
						_row4.C1452 += _row4.C1408 == "旧" ? _row4.C1407 : 0;
					}
					// The same tiers as C752, applied to the 旧 total.
					if (Utility.DataFieldInputCheck(_row4.A_C863)) {
						if (_row4.C1452 > 25000 && _row4.C1452 <= 50000) {
							_row4.C863 = Utility.RoundUp(_row4.C1452 * 0.5M + 12500, 0);
						}
						else if (_row4.C1452 > 50000 && _row4.C1452 <= 100000) {
							_row4.C863 = Utility.RoundUp(_row4.C1452 * 0.25M + 25000, 0);
						}
						else if (_row4.C1452 > 100000) {
							_row4.C863 = 50000;
						}
						else {
							_row4.C863 = _row4.C1452;
						}
					}
					else {
						if (_row4.C863 > 50000) {
							_row4.C863 = 50000;
						}
					}
					if (Utility.DataFieldInputCheck(_row4.A_C866)) {
                        _row4.C866 = GetShinHokenKoujoGaku(D, _row2, _row4.C1451);
					}
					else {
                        if (GetShinHokenKoujoFlg(D, _row2)) {
							if (_row4.C866 > 60000) {
								_row4.C866 = 60000;
							}
						}
						else {
							if (_row4.C866 > 40000) {
								_row4.C866 = 40000;
							}
						}
					}
					// The combined cap follows GetShinHokenKoujoFlg, and C1453 keeps the larger of
					// the combined value and the old type alone.
					_row4.C868 = Math.Min(_row4.C863 + _row4.C866, GetShinHokenKoujoFlg(D, _row2) ? 60000 : 40000);
					_row4.C1453 = _row4.C863 < _row4.C868 ? _row4.C868 : _row4.C863;

					// Three entries, C837, C847 and C1437, are split into 新 and 旧 totals in the
					// same way.
					if (Utility.DataFieldInputCheck(_row4.A_C1455)) {
						_row4.C1455 = _row4.C838 == "新" ? _row4.C837 : 0;
						_row4.C1455 += _row4.C848 == "新" ? _row4.C847 : 0;
						_row4.C1455 += _row4.C1438 == "新" ? _row4.C1437 : 0;
					}
					if (Utility.DataFieldInputCheck(_row4.A_C1456)) {
						_row4.C1456 = _row4.C838 == "旧" ? _row4.C837 : 0;
						_row4.C1456 += _row4.C848 == "旧" ? _row4.C847 : 0;
						_row4.C1456 += _row4.C1438 == "旧" ? _row4.C1437 : 0;
					}

					if (Utility.DataFieldInputCheck(_row4.A_C864)) {
						if (_row4.C1456 > 25000 && _row4.C1456 <= 50000) {
							_row4.C864 = Utility.RoundUp(_row4.C1456 * 0.5M + 12500, 0);
						}
						else if (_row4.C1456 > 50000 && _row4.C1456 <= 100000) {
							_row4.C864 = Utility.RoundUp(_row4.C1456 * 0.25M + 25000, 0);
						}
						else if (_row4.C1456 > 100000) {
							_row4.C864 = 50000;
						}
						else {
							_row4.C864 = _row4.C1456;
						}
					}
					else {
						if (_row4.C864 > 50000) {
							_row4.C864 = 50000;
						}
					}

					if (Utility.DataFieldInputCheck(_row4.A_C867)) {
						if (_row4.C1455 > 20000 && _row4.C1455 <= 40000) {
							_row4.C867 = Utility.RoundUp(_row4.C1455 * 0.5M + 10000, 0);
						}
						else if (_row4.C1455 > 40000 && _row4.C1455 <= 80000) {
							_row4.C867 = Utility.RoundUp(_row4.C1455 * 0.25M + 20000, 0);
						}
						else if (_row4.C1455 > 80000) {
							_row4.C867 = 40000;
						}
						else {
							_row4.C867 = _row4.C1455;
						}
					}
					else {
						if (_row4.C867 > 40000) {
							_row4.C867 = 40000;
						}
					}
					// Equivalent to the minimum of C864 + C867 and 40,000; C1457 then keeps at
					// least C864 alone.
					_row4.C869 = _row4.C864 + _row4.C867 <= 40000 ? _row4.C864 + _row4.C867 : 40000;
					_row4.C1457 = _row4.C864 < _row4.C869 ? _row4.C869 : _row4.C864;

					// Three premiums are summed, and C979 then applies the same lower tiers as
					// C769, capped at 40,000.
					if (Utility.DataFieldInputCheck(_row4.A_C1454)) {
						// 介護医療保険料
						_row4.C1454 = _row4.C1417 + _row4.C1427 + _row4.C1477;
					}
					if (Utility.DataFieldInputCheck(_row4.A_C979)) {
						// 介護医療保険料の控除額
						if (_row4.C1454 > 20000 && _row4.C1454 <= 40000) {
							_row4.C979 = Utility.RoundUp(_row4.C1454 * 0.5M + 10000, 0);
						}
						else if (_row4.C1454 > 40000 && _row4.C1454 <= 80000) {
							_row4.C979 = Utility.RoundUp(_row4.C1454 * 0.25M + 20000, 0);
						}
						else if (_row4.C1454 > 80000) {
							_row4.C979 = 40000;
						}
						else {
							_row4.C979 = _row4.C1454;
						}
					}
					else {
						if (_row4.C979 > 40000) {
							_row4.C979 = 40000;
						}
					}

					// The three results are capped together at 120,000.
					_row4.C980 = _row4.C1453 + _row4.C1457 + _row4.C979 <= 120000 ? _row4.C1453 + _row4.C1457 + _row4.C979 : 120000;
					#endregion

					#region 地震保険計算部分
					// Earthquake totals are accumulated in locals on every run but reach C891 and
					// C892 only when accepted. C893 to C895 then work from the stored columns
					// either way.
					decimal A_C891 = 0, A_C892 = 0;
					A_C891 += _row4.C877 == "地震" ? _row4.C878 : 0;
					A_C891 += _row4.C887 == "地震" ? _row4.C888 : 0;
					if (Utility.DataFieldInputCheck(_row4.A_C891)) {
						_row4.C891 = A_C891;
					}
					A_C892 += _row4.C877 == "旧長期" ? _row4.C878 : 0;
					A_C892 += _row4.C887 == "旧長期" ? _row4.C888 : 0;
					if (Utility.DataFieldInputCheck(_row4.A_C892)) {
						_row4.C892 = A_C892;
					}
					if (Utility.DataFieldInputCheck(_row4.A_C893)) {
						_row4.C893 = _row4.C891 > 50000 ? 50000 : _row4.C891;
					}
					else {
						if (_row4.C893 > 50000) {
							_row4.C893 = 50000;
						}
					}
					// Old long-term C892 uses the same tiers as C759; for example, 18,000 gives
					// 14,000.
					if (Utility.DataFieldInputCheck(_row4.A_C894)) {
						if (_row4.C892 > 10000 && _row4.C892 <= 20000) {
							_row4.C894 = Utility.RoundUp(_row4.C892 * 0.5M + 5000, 0);
						}
						else if (_row4.C892 > 20000) {
							_row4.C894 = 15000;
						}
						else {
							_row4.C894 = _row4.C892;
						}
					}
					else {
						if (_row4.C894 > 15000) {
							_row4.C894 = 15000;
						}
					}
					// Always recomputed and capped at 50,000, whatever the attributes say.
					_row4.C895 = _row4.C893 + _row4.C894;
					if (_row4.C895 > 50000) {
						_row4.C895 = 50000;
					}
					#endregion

					#region 一般の控除合計額
					_row4.C927 = _row4.C905 + _row4.C915 + _row4.C925;
					#endregion

					#region 特別の控除
					_row4.C934 = _row4.C931 + _row4.C932 + _row4.C933 + _row4.C1465;
					#endregion

					#region 和暦表示
					// Builds a display string from an era text and a year number. Era plus year is
					// used for years 1 to 99, the number alone above 99, era plus padding for year
					// 0, and padding plus number when there is no era. For example, 令 and 5 give
					// "令5", an empty era with 5 gives "  5", and 2023 gives "2023".
					if (_row4.C851 != string.Empty) {
						if (_row4.C852 == 0) {
							_row4.C1466 = _row4.C851 + "　";
						}
						else {
							if (_row4.C852 <= 99) {
								_row4.C1466 = _row4.C851 + _row4.C852.ToString();
							}
							else {
								_row4.C1466 = _row4.C852.ToString();
							}
						}
					}
					else {
						if (_row4.C852 == 0) {
							_row4.C1466 = string.Empty;
						}
						else {
							if (_row4.C852 <= 99) {
								_row4.C1466 = "  " + _row4.C852.ToString();
							}
							else {
								_row4.C1466 = _row4.C852.ToString();
							}
						}
					}
					// The same rule for C855 and C856 into C1467, and then for C1441 and C1442
					// into C1468.
					if (_row4.C855 != string.Empty) {
						if (_row4.C856 == 0) {
							_row4.C1467 = _row4.C855 + "  ";
						}
						else {
							if (_row4.C856 <= 99) {
								_row4.C1467 = _row4.C855 + _row4.C856.ToString();
							}
							else {
								_row4.C1467 = _row4.C856.ToString();
							}
						}
					}
					else {
						if (_row4.C856 == 0) {
							_row4.C1467 = string.Empty;
						}
						else {
							if (_row4.C856 <= 99) {
								_row4.C1467 = "  " + _row4.C856.ToString();
							}
							else {
								_row4.C1467 = _row4.C856.ToString();
							}
						}
					}
					if (_row4.C1441 != string.Empty) {
						if (_row4.C1442 == 0) {
							_row4.C1468 = _row4.C1441 + "  ";
						}
						else {
							if (_row4.C1442 <= 99) {
								_row4.C1468 = _row4.C1441 + _row4.C1442.ToString();
							}
							else {
								_row4.C1468 = _row4.C1442.ToString();
							}
						}
					}
					else {
						if (_row4.C1442 == 0) {
							_row4.C1468 = string.Empty;
						}
						else {
							if (_row4.C1442 <= 99) {
								_row4.C1468 = "  " + _row4.C1442.ToString();
							}
							else {
								_row4.C1468 = _row4.C1442.ToString();
							}
						}
					}
					#endregion

					#region 選択された親族の情報

					// When C1900 is 0, the selected-person fields get attribute 1, or 4 unless
					// already 3, and C1902 copies column C421 plus 20*idx of the block chosen in
					// C1920. Otherwise every attribute becomes 2 and C1920 is cleared, so all
					// later blocks see an empty selection.
					if (_row2.C1900 == 0) {
						_row2.A_C1901 = 1;
						_row2.A_C1903 = 1;
						_row2.A_C1904 = 1;
						_row2.A_C2271 = 1;
						_row2.A_C2272 = 1;
						_row2.A_C1908 = 1;
						_row2.A_C1909 = 1;
						if (_row2.A_C1910 != 3) {
							_row2.A_C1910 = 4;
						}
						if (_row2.A_C1912 != 3) {
							_row2.A_C1912 = 4;
						}
						if (_row2.A_C1914 != 3) {
							_row2.A_C1914 = 4;
						}
						if (_row2.C1920 == "") {
							_row2.C1902 = "";
						}
						else {
							// The column named by C1920, resolved through Utility.GetColumnName,
							// gives the block: for example, C441 gives (441 - 421) / 20 = 1. Block
							// 0 is the spouse's C421.
							var idx = (Convert.ToInt32(Utility.GetColumnName(_row2.C1920).Substring(1)) - 421) / 20;
							_row2.C1902 = _row2[string.Format("C{0}", 421 + 20 * idx)].ToString();
						}
					}
					else {
						_row2.A_C1901 = 2;
						_row2.A_C1903 = 2;
						_row2.A_C1904 = 2;
						_row2.A_C2271 = 2;
						_row2.A_C2272 = 2;
						_row2.A_C1908 = 2;
						_row2.A_C1909 = 2;
						_row2.A_C1910 = 2;
						_row2.A_C1912 = 2;
						_row2.A_C1914 = 2;
						_row2.C1920 = "";
					}
					// With no selection, accepted fields are emptied or zeroed. Otherwise they are
					// copied from the chosen block; for example, block 1 reads C1523, C442, C1980,
					// C1981, C445 and C446.
					if (_row2.C1920 == "") {
						if (Utility.DataFieldInputCheck(_row2.A_C1901)) {
							_row2.C1901 = "";
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1903)) {
							_row2.C1903 = "";
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1904)) {
							_row2.C1904 = "";
						}
						if (Utility.DataFieldInputCheck(_row2.A_C2271)) {
							_row2.C2271 = "";
						}
						if (Utility.DataFieldInputCheck(_row2.A_C2272)) {
							_row2.C2272 = 0;
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1908)) {
							_row2.C1908 = 0;
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1909)) {
							_row2.C1909 = 0;
						}
					}
					else {
						var idx = (Convert.ToInt32(Utility.GetColumnName(_row2.C1920).Substring(1)) - 421) / 20;
                        int colIdx = 20 * idx;
						if (Utility.DataFieldInputCheck(_row2.A_C1901)) {
							_row2.C1901 = _row2[string.Format("C{0}", 1503 + colIdx)].ToString();
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1903)) {
							_row2.C1903 = _row2[string.Format("C{0}", 422 + colIdx)].ToString();
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1904)) {
							// C1904 is ○ only when the selection is the spouse's column.
							_row2.C1904 = _row2.C1920 == "KOBETU_D_2_C421" ? "○" : "";
						}
						if (Utility.DataFieldInputCheck(_row2.A_C2271)) {
							_row2.C2271 = _row2[string.Format("C{0}", 1960 + colIdx)].ToString();
						}
						if (Utility.DataFieldInputCheck(_row2.A_C2272)) {
							_row2.C2272 = (int) _row2[string.Format("C{0}", 1961 + colIdx)];
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1908)) {
							_row2.C1908 = (int) _row2[string.Format("C{0}", 425 + colIdx)];
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1909)) {
							_row2.C1909 = (int) _row2[string.Format("C{0}", 426 + colIdx)];
						}
					}

					// Era and year of the selected person. An era with a year below 100 is used
					// directly. An empty era with a year from 1900 to 2100 is read as a calendar
					// year and converted by Utility.DateTimeToWareki. Anything else gives an empty
					// era and year 0.
					if (_row2.C2271 != "" && _row2.C2272 < 100) {
						_row2.C1906 = _row2.C2271;
						_row2.C1907 = _row2.C2272;
					}
					else if (_row2.C2271 == "" && (1900 <= _row2.C2272 && _row2.C2272 <= 2100)) {
						// A month or day out of range becomes 1. If the date still fails to parse,
						// e.g. February 30, the first of that month is used instead.
						var dTmp = _row2.C1908 >= 1 && _row2.C1908 <= 12 ? _row2.C1908 : 1;
						var dTmp2 = _row2.C1909 >= 1 && _row2.C1909 <= 31 ? _row2.C1909 : 1;
						DateTime dTmpD;
						if (!DateTime.TryParse(string.Format("{0}/{1}/{2}", _row2.C2272, dTmp, dTmp2), out dTmpD)) {
							dTmpD = new DateTime(_row2.C2272, dTmp, 1);
						}
						List<int> wari = new List<int>();
						Utility.DateTimeToWareki(dTmpD, wari);
						// The conversion result is used only when it yields exactly four entries:
						// the first is the era code and the second the year within the era.
						if (wari.Count == 4) {
							_row2.C1906 = Utility.GengoShortString(wari[0]);
							_row2.C1907 = wari[1];
						} else {
							_row2.C1906 = "";
							_row2.C1907 = 0;
						}
					} else {
						_row2.C1906 = "";
						_row2.C1907 = 0;
					}

					switch (_row2.C1906) {
						case "明":
							_row2.C1905 = 1;
							break;
						case "大":
							_row2.C1905 = 2;
							break;
						case "昭":
							_row2.C1905 = 3;
							break;
						case "平":
							_row2.C1905 = 4;
							break;
						case "令":
							_row2.C1905 = 5;
							break;
						default:
							_row2.C1905 = 0;
							break;
					}
					// Age at X_NENBUN: the era year is subtracted from X_NENBUN plus the era's
					// offset (0, 30, 93, 107 or 151), and one more is added for a 1 January
					// birthday. A negative result, a year of 0 or an unknown era gives -1. For
					// example, 平 10 with a June birthday and X_NENBUN 7 gives 7 + 30 - 10 = 27.
					switch (_row2.C1906) {
						case "令":
							if (_row2.C1907 > 0) {
								if (D["X_NENBUN"].I - _row2.C1907 < 0) {
									_row2.C1919 = -1;
								}
								else {
									if (_row2.C1908 == 1 && _row2.C1909 == 1) {
										_row2.C1919 = D["X_NENBUN"].I - _row2.C1907 + 1;
									}
									else {
										_row2.C1919 = D["X_NENBUN"].I - _row2.C1907;
									}
								}
							} else {
								_row2.C1919 = -1;
							}
							break;
						case "平":
							if (_row2.C1907 > 0) {
								if (D["X_NENBUN"].I + 30 - _row2.C1907 < 0) {
									_row2.C1919 = -1;
								} else {
									if (_row2.C1908 == 1 && _row2.C1909 == 1) {
										_row2.C1919 = D["X_NENBUN"].I + 30 - _row2.C1907 + 1;
									}
									else {
										_row2.C1919 = D["X_NENBUN"].I + 30 - _row2.C1907;
									}
								}
							} else {
								_row2.C1919 = -1;
							}
							break;
						case "昭":
							if (_row2.C1907 > 0) {
								if (D["X_NENBUN"].I + 93 - _row2.C1907 < 0) {
									_row2.C1919 = -1;
								} else {
									if (_row2.C1908 == 1 && _row2.C1909 == 1) {
										_row2.C1919 = D["X_NENBUN"].I + 93 - _row2.C1907 + 1;
									}
									else {
										_row2.C1919 = D["X_NENBUN"].I + 93 - _row2.C1907;
									}
								}
							} else {
								_row2.C1919 = -1;
							}
							break;
						case "大":
							if (_row2.C1907 > 0) {
								if (D["X_NENBUN"].I + 107 - _row2.C1907 < 0) {
									_row2.C1919 = -1;
								} else {
									if (_row2.C1908 == 1 && _row2.C1909 == 1) {
										_row2.C1919 = D["X_NENBUN"].I + 107 - _row2.C1907 + 1;
									}
									else {
										_row2.C1919 = D["X_NENBUN"].I + 107 - _row2.C1907;
									}
								}
							} else {
								_row2.C1919 = -1;
							}
							break;
						case "明":
							if (_row2.C1907 > 0) {
								if (D["X_NENBUN"].I + 151 - _row2.C1907 < 0) {
									_row2.C1919 = -1;
								} else {
									if (_row2.C1908 == 1 && _row2.C1909 == 1) {
										_row2.C1919 = D["X_NENBUN"].I + 151 - _row2.C1907 + 1;
									}
									else {
										_row2.C1919 = D["X_NENBUN"].I + 151 - _row2.C1907;
									}
								}
							} else {
								_row2.C1919 = -1;
							}
							break;
						default:
							_row2.C1919 = -1;
							break;
					}
					// The reason C1910 is the chosen block's C433 plus 20*idx, cut by
					// HoteiUtility.mbStrSplit into 40-unit pieces and joined with line breaks.
					if (_row2.C1920 == "") {
						if (Utility.DataFieldInputCheck(_row2.A_C1910)) {
							_row2.C1910 = "";
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1912)) {
							_row2.C1912 = "";
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1914)) {
							_row2.C1914 = "";
						}
					}
					else {
						var idx = (Convert.ToInt32(Utility.GetColumnName(_row2.C1920).Substring(1)) - 421) / 20;
                        int colIdx = 20 * idx;
						if (Utility.DataFieldInputCheck(_row2.A_C1910)) {
							_row2.C1910 = string.Join(Environment.NewLine, HoteiUtility.mbStrSplit(_row2[string.Format("C{0}", 433 + colIdx)].ToString(), 40));
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1912)) {
							_row2.C1912 = _row2[string.Format("C{0}", 430 + colIdx)].ToString();
						}
						if (Utility.DataFieldInputCheck(_row2.A_C1914)) {
							// For the spouse the text depends on C1500. A dependent is read at
							// 20*(idx - 1), because block 1 of C1920 is dependent 0 in the C440,
							// C1520 and C1539 series.
							if (_row2.C1920 == "KOBETU_D_2_C421") {
								_row2.C1914 = _row2.C1500 == "○" ? "配偶者" : "";
							} else {
								int seikaku1 = (int) _row2[string.Format("C{0}", 440 + 20 * (idx - 1))];
								// A dependent aged 0 to 15 with ○ in C1520 gets the fixed text;
								// any other dependent gets its C1539 text.
								if (0 <= seikaku1 && seikaku1 < 16 && _row2[string.Format("C{0}", 1520 + 20 * (idx - 1))].ToString() == "○") {
									_row2.C1914 = "30歳未満又は70歳以上";
								} else {
									_row2.C1914 = _row2[string.Format("C{0}", 1539 + 20 * (idx - 1))].ToString();
								}
							}
						}
					}
					// These fields are copied only when C1900 is 0, so with C1900 nonzero they
					// keep their stored values. The spouse uses C1505 to C1507 directly, and
					// dependents use C1524 to C1526 at 20*(idx - 1).
					if (_row2.C1900 == 0) {
						if (_row2.C1920 == "") {
							_row2.C1916 = "";
							_row2.C1917 = "";
							_row2.C1918 = "";
							_row2.C1921 = "";
							_row2.C1922 = "";
						}
						else {
							var idx = (Convert.ToInt32(Utility.GetColumnName(_row2.C1920).Substring(1)) - 421) / 20;
                            int colIdx = 20 * idx;
                            int colIdx2 = 20 * (idx - 1);
							_row2.C1916 = _row2[string.Format("C{0}", 1502 + colIdx)].ToString();
							_row2.C1918 = _row2[string.Format("C{0}", 1508 + colIdx)].ToString();
							if (_row2.C1920 == "KOBETU_D_2_C421") {
								_row2.C1917 = _row2.C1506;
								_row2.C1921 = _row2.C1505;
								_row2.C1922 = _row2.C1507;
							}
							else {
								_row2.C1917 = _row2[string.Format("C{0}", 1525 + colIdx2)].ToString();
								_row2.C1921 = _row2[string.Format("C{0}", 1524 + colIdx2)].ToString();
								_row2.C1922 = _row2[string.Format("C{0}", 1526 + colIdx2)].ToString();
							}
						}
					}
					#endregion

					#region 年調年税額計算データ
					// Empty labels get their default texts, so a cleared label is restored on the
					// next run.
					if (_row5.C1045 == "") {
						_row5.C1045 = "超過額";
					}
					if (_row5.C1046 == "") {
						_row5.C1046 = "不足額";
					}
					// The branch depends only on C1051 from this iteration. Both methods write the
					// KOBETU1 adjustment columns C282 to C289, which the last block of this loop
					// sums.
					if (IsYoken1(_row5)) {
						// 年末調整の対象
						CalculateYoken1(form_k, D, _row1, _row2, _row3, _row4, _row5, _row6, _row8);
					}
					else {
						// 年末調整の対象外
						CalculateYoken2(D, _row1, _row2, _row5, _row8);
					}
					#endregion

					#region 年税額計算作業用データ
					// C641 is 有 only for C401 values 0 and 1.
					_row2.C641 = (_row2.C401 == 0 || _row2.C401 == 1) ? "有" : "無";
                    // 一般の控除対象扶養親族の数
                    if (Utility.DataFieldInputCheck(_row2.A_C644)) {
						// Counts of each category across the ten dependents, restarted from 0
						// whenever the check accepts the count column.
						_row2.C644 = 0;
						_row2.C644 += _row2.C449 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C469 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C489 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C509 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C529 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C549 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C569 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C589 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C609 == "一般" ? 1 : 0;
						_row2.C644 += _row2.C629 == "一般" ? 1 : 0;
					}
					// 特定扶養親族の数
					if (Utility.DataFieldInputCheck(_row2.A_C645)) {
						_row2.C645 = 0;
						_row2.C645 += _row2.C449 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C469 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C489 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C509 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C529 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C549 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C569 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C589 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C609 == "特定扶養" ? 1 : 0;
						_row2.C645 += _row2.C629 == "特定扶養" ? 1 : 0;
					}
                    // 所得58万円超100万円以下の特定親族の数
                    if (Utility.DataFieldInputCheck(_row2.A_C1927)) {
                        // From X_NENBUN 8 on, counts 特定親族 dependents with income above 580,000 and
                        // up to 1,000,000; for example, incomes 600,000 and 1,100,000 give "1".
                        // Earlier years store "0". The count is kept as text.
                        if (D["X_NENBUN"].I > 7) {
                            int cnt = 0;
                            for (int i = 0; i <= 9; i++) {
                                int colIdx = i * 20;
                                decimal syotoku1 = (decimal) _row2[string.Format("C{0}", 447 + colIdx)];
                                if (_row2[string.Format("C{0}", 449 + colIdx)].ToString() == "特定親族" && 580000 < syotoku1 && syotoku1 <= 1000000) {
                                    cnt++;
                                }
                            }
                            _row2.C1927 = cnt.ToString();
                        }
                        else {
                            _row2.C1927 = "0";
                        }
                    }
                    // 同居老親等の数
                    if (Utility.DataFieldInputCheck(_row2.A_C646)) {
						_row2.C646 = 0;
						_row2.C646 += _row2.C449 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C469 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C489 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C509 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C529 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C549 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C569 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C589 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C609 == "老親等" ? 1 : 0;
						_row2.C646 += _row2.C629 == "老親等" ? 1 : 0;
					}
					// 老人扶養親族の数
					if (Utility.DataFieldInputCheck(_row2.A_C647)) {
						_row2.C647 = 0; 
						_row2.C647 += _row2.C449 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C469 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C489 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C509 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C529 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C549 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C569 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C589 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C609 == "老人" ? 1 : 0;
						_row2.C647 += _row2.C629 == "老人" ? 1 : 0;
					}
					#endregion

					#region 障害者の表示
					// Display attributes are 1 when the item applies and 5 otherwise. The label
					// texts are written in both cases.
					_row2.A_C692 = _row2.C409 == 1 ? (byte) 1 : (byte) 5;
					_row2.C692 = "本人";
					_row2.A_C693 = _row2.C430 == "一般" ? (byte) 1 : (byte) 5;
					_row2.C693 = "配";
					// num10 counts dependents with 一般 disability and is stored in C695. num11 sets
					// the attribute of C699, num12 fills C700 and num13 counts cohabiting 特別
					// dependents for C703 and C704.
					int num10 = 0;
					num10 += _row2.C450 == "一般" ? 1 : 0;
					num10 += _row2.C470 == "一般" ? 1 : 0;
					num10 += _row2.C490 == "一般" ? 1 : 0;
					num10 += _row2.C510 == "一般" ? 1 : 0;
					num10 += _row2.C530 == "一般" ? 1 : 0;
					num10 += _row2.C550 == "一般" ? 1 : 0;
					num10 += _row2.C570 == "一般" ? 1 : 0;
					num10 += _row2.C590 == "一般" ? 1 : 0;
					num10 += _row2.C610 == "一般" ? 1 : 0;
					num10 += _row2.C630 == "一般" ? 1 : 0;
					_row2.A_C694 = num10 > 0 ? (byte) 1 : (byte) 5;
					_row2.C694 = "扶";
					_row2.A_C695 = num10 > 0 ? (byte) 1 : (byte) 5;
					_row2.C695 = num10;
					_row2.A_C697 = _row2.C410 == 1 ? (byte) 1 : (byte) 5;
					_row2.C697 = "本人";
					_row2.A_C698 = _row2.C428 != "同居" && _row2.C430 == "特別" ? (byte) 1 : (byte) 5;
					_row2.C698 = "配";
					int num11 = 0;
                    num11 += _row2.C448 != "同居" && _row2.C450 == "特別" ? 1 : 0;
                    num11 += _row2.C468 != "同居" && _row2.C470 == "特別" ? 1 : 0;
                    num11 += _row2.C488 != "同居" && _row2.C490 == "特別" ? 1 : 0;
                    num11 += _row2.C508 != "同居" && _row2.C510 == "特別" ? 1 : 0;
                    num11 += _row2.C528 != "同居" && _row2.C530 == "特別" ? 1 : 0;
                    num11 += _row2.C548 != "同居" && _row2.C550 == "特別" ? 1 : 0;
                    num11 += _row2.C568 != "同居" && _row2.C570 == "特別" ? 1 : 0;
                    num11 += _row2.C588 != "同居" && _row2.C590 == "特別" ? 1 : 0;
                    num11 += _row2.C608 != "同居" && _row2.C610 == "特別" ? 1 : 0;
                    num11 += _row2.C628 != "同居" && _row2.C630 == "特別" ? 1 : 0;
					_row2.A_C699 = num11 > 0 ? (byte) 1 : (byte) 5;
					_row2.C699 = "扶";
					int num12 = 0;
                    num12 += _row2.C448 != "同居" && _row2.C450 == "特別" ? 1 : 0;
                    num12 += _row2.C468 != "同居" && _row2.C470 == "特別" ? 1 : 0;
                    num12 += _row2.C488 != "同居" && _row2.C490 == "特別" ? 1 : 0;
                    num12 += _row2.C508 != "同居" && _row2.C510 == "特別" ? 1 : 0;
                    num12 += _row2.C528 != "同居" && _row2.C530 == "特別" ? 1 : 0;
                    num12 += _row2.C548 != "同居" && _row2.C550 == "特別" ? 1 : 0;
                    num12 += _row2.C568 != "同居" && _row2.C570 == "特別" ? 1 : 0;
                    num12 += _row2.C588 != "同居" && _row2.C590 == "特別" ? 1 : 0;
                    num12 += _row2.C608 != "同居" && _row2.C610 == "特別" ? 1 : 0;
                    num12 += _row2.C628 != "同居" && _row2.C630 == "特別" ? 1 : 0;
					_row2.A_C700 = num12 > 0 ? (byte) 1 : (byte) 5;
					_row2.C700 = num12;
					_row2.A_C702 = _row2.C428 == "同居" && _row2.C430 == "特別" ? (byte) 1 : (byte) 5;
					_row2.C702 = "配";
					int num13 = 0;
                    num13 += _row2.C448 == "同居" && _row2.C450 == "特別" ? 1 : 0;
                    num13 += _row2.C468 == "同居" && _row2.C470 == "特別" ? 1 : 0;
                    num13 += _row2.C488 == "同居" && _row2.C490 == "特別" ? 1 : 0;
                    num13 += _row2.C508 == "同居" && _row2.C510 == "特別" ? 1 : 0;
                    num13 += _row2.C528 == "同居" && _row2.C530 == "特別" ? 1 : 0;
                    num13 += _row2.C548 == "同居" && _row2.C550 == "特別" ? 1 : 0;
                    num13 += _row2.C568 == "同居" && _row2.C570 == "特別" ? 1 : 0;
                    num13 += _row2.C588 == "同居" && _row2.C590 == "特別" ? 1 : 0;
                    num13 += _row2.C608 == "同居" && _row2.C610 == "特別" ? 1 : 0;
                    num13 += _row2.C628 == "同居" && _row2.C630 == "特別" ? 1 : 0;
					_row2.A_C703 = num13 > 0 ? (byte) 1 : (byte) 5;
					_row2.C703 = "扶";
					_row2.A_C704 = num13 > 0 ? (byte) 1 : (byte) 5;
					_row2.C704 = num13;
					#endregion

					#region 障害者等の人数
					// Disability counts over the employee plus eleven blocks (the spouse and ten
					// dependents). C1865 counts 一般. C1866 counts 特別 with an empty cohabitation
					// column, plus the employee's C410. C1867 counts 特別 with 同居.
					if (Utility.DataFieldInputCheck(_row2.A_C1865)) {
						_row2.C1865 = 0;
						if (_row2.C409 == 1) {
							_row2.C1865++;
						}
						for (int li2 = 0; li2 <= 10; li2++) {
                            if (_row2[string.Format("C{0}", 430 + 20 * li2)].ToString() == "一般") {
								_row2.C1865++;
							}
						}
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1866)) {
						_row2.C1866 = 0;
						if (_row2.C410 == 1) {
							_row2.C1866++;
						}
						for (var i = 0; i <= 10; i++) {
							if (_row2[string.Format("C{0}", 428 + 20 * i)].ToString() == "" && _row2[string.Format("C{0}", 430 + 20 * i)].ToString() == "特別") {
								_row2.C1866++;
							}
						}
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1867)) {
						_row2.C1867 = 0;
						for (var i = 0; i <= 10; i++) {
							if (_row2[string.Format("C{0}", 428 + 20 * i)].ToString() == "同居" && _row2[string.Format("C{0}", 430 + 20 * i)].ToString() == "特別") {
								_row2.C1867++;
							}
						}
					}
					// C727 takes precedence over C728, and neither being 1 gives 非該当.
					if (Utility.DataFieldInputCheck(_row2.A_C1868)) {
						if (_row2.C727 == 1) {
							_row2.C1868 = "寡婦";
						}
						else {
							if (_row2.C728 == 1) {
								_row2.C1868 = "ひとり親";
							}
							else {
								_row2.C1868 = "非該当";
							}
						}
					}
					if (Utility.DataFieldInputCheck(_row2.A_C1869)) {
						_row2.C1869 = _row2.C416 == 1 ? "有" : "無";
					}
					#endregion

					#region 控除額（万円単位）
					// Amounts in units of 10,000 for eligible rows. For each item the first
					// non-empty override in C1879 to C1887 wins, then C1870 to C1878, then the
					// computed count. For example, no overrides and C644 = 2 give 2 × 38 = 76.
					// Override texts must hold integers for Convert.ToInt32.
					if (_row5.C1051 == 1) {
						if (_row2.C1879 != "") {
                            _row2.C1888 = Convert.ToInt32(_row2.C1879) * 38;
						}
						else if (_row2.C1870 != "") {
							_row2.C1888 = Convert.ToInt32(_row2.C1870) * 38;
						}
						else if (_row2.C644 != 0) {
							_row2.C1888 = _row2.C644 * 38;
						}
						else {
							_row2.C1888 = 0;
						}

						if (_row2.C1880 != "") {
							_row2.C1889 = Convert.ToInt32(_row2.C1880) * 63;
						}
						else if (_row2.C1871 != "") {
							_row2.C1889 = Convert.ToInt32(_row2.C1871) * 63;
						}
						else if (_row2.C645 != 0) {
							_row2.C1889 = _row2.C645 * 63;
						}
						else {
							_row2.C1889 = 0;
						}

						if (_row2.C1881 != "") {
							_row2.C1890 = Convert.ToInt32(_row2.C1881) * 58;
						}
						else if (_row2.C1872 != "") {
							_row2.C1890 = Convert.ToInt32(_row2.C1872) * 58;
						}
						else if (_row2.C646 != 0) {
							_row2.C1890 = _row2.C646 * 58;
						}
						else {
							_row2.C1890 = 0;
						}

						if (_row2.C1882 != "") {
							_row2.C1891 = Convert.ToInt32(_row2.C1882) * 48;
						}
						else if (_row2.C1873 != "") {
							_row2.C1891 = Convert.ToInt32(_row2.C1873) * 48;
						}
						else if (_row2.C647 != 0) {
							_row2.C1891 = _row2.C647 * 48;
						}
						else {
							_row2.C1891 = 0;
						}

						if (_row2.C1883 != "") {
							_row2.C1892 = Convert.ToInt32(_row2.C1883) * 27;
						}
						else if (_row2.C1874 != "") {
							_row2.C1892 = Convert.ToInt32(_row2.C1874) * 27;
						}
						else if (_row2.C1865 != 0) {
							_row2.C1892 = _row2.C1865 * 27;
						}
						else {
							_row2.C1892 = 0;
						}
						if (_row2.C1884 != "") {
							_row2.C1893 = Convert.ToInt32(_row2.C1884) * 40;
						}
						else if (_row2.C1875 != "") {
							_row2.C1893 = Convert.ToInt32(_row2.C1875) * 40;
						}
						else if (_row2.C1866 != 0) {
							_row2.C1893 = _row2.C1866 * 40;
						}
						else {
							_row2.C1893 = 0;
						}
						if (_row2.C1885 != "") {
							_row2.C1894 = Convert.ToInt32(_row2.C1885) * 75;
						}
						else if (_row2.C1876 != "") {
							_row2.C1894 = Convert.ToInt32(_row2.C1876) * 75;
						}
						else if (_row2.C1867 != 0) {
							_row2.C1894 = _row2.C1867 * 75;
						}
						else {
							_row2.C1894 = 0;
						}
						// The first non-empty of the three sources decides: 寡婦 gives 27, ひとり親
						// gives 35 and other text gives 0. The last item gives 27 only for 有.
						if (_row2.C1886 != "") {
							// 寡婦・ひとり親
							if (_row2.C1886 == "寡婦") {
								_row2.C1895 = 27;
							}
							else if (_row2.C1886 == "ひとり親") {
								_row2.C1895 = 35;
							}
							else {
								_row2.C1895 = 0;
							}
						}
						else if (_row2.C1877 != "") {
							if (_row2.C1877 == "寡婦") {
								_row2.C1895 = 27;
							}
							else if (_row2.C1877 == "ひとり親") {
								_row2.C1895 = 35;
							}
							else {
								_row2.C1895 = 0;
							}
						}
						else if (_row2.C1868 != "") {
							if (_row2.C1868 == "寡婦") {
								_row2.C1895 = 27;
							}
							else if (_row2.C1868 == "ひとり親") {
								_row2.C1895 = 35;
							}
							else {
								_row2.C1895 = 0;
							}
						}
						else {
							_row2.C1895 = 0;
						}
						if (_row2.C1887 != "") {
							if (_row2.C1887 == "有") {
								_row2.C1896 = 27;
							}
							else {
								_row2.C1896 = 0;
							}
						}
						else if (_row2.C1878 != "") {
							if (_row2.C1878 == "有") {
								_row2.C1896 = 27;
							}
							else {
								_row2.C1896 = 0;
							}
						}
						else if (_row2.C1869 == "有") {
							_row2.C1896 = 27;
						}
						else {
							_row2.C1896 = 0;
						}
					}
					else {
						// Rows with C1051 not equal to 1 get 0 for all nine amounts.
						_row2.C1895 = _row2.C1896 = _row2.C1894 = _row2.C1893 = _row2.C1892 = _row2.C1891 = _row2.C1890 = _row2.C1889 = _row2.C1888 = 0;
					}
					#endregion

					#region 中途就職者記入事項
					// C720 takes precedence over C721, and neither being set gives an empty
					// string.
					_row2.C713 = _row2.C720 == 1 ? "有" : _row2.C721 == 1 ? "無" : "";
					#endregion

					#region その他必要項目(KOBETU1)
					// Runs after CalculateYoken1 or CalculateYoken2, so that C284 and C290 include
					// the adjustments they posted into C282, C283 and C285 to C289.
					_row1.C334 = _row1.C331 - _row1.C333;
					_row1.C337 = _row1.C334 - _row1.C336;
					if (Utility.DataFieldInputCheck(_row1.A_C271)) {
						_row1.C271 = _row1.C333;
					}
					if (Utility.DataFieldInputCheck(_row1.A_C272)) {
						_row1.C272 = _row1.C336;
					}
					// C291 to C303 and C305 to C309 add those adjustments to the per-period
					// columns C231 to C249 totalled earlier in C244 and C250.
					_row1.C284 = _row1.C271 + _row1.C272 + _row1.C273 + _row1.C274 + _row1.C275 + _row1.C276 + _row1.C277 + _row1.C278 + _row1.C279 + _row1.C280 + _row1.C281 + _row1.C282 + _row1.C283;
					_row1.C290 = _row1.C285 + _row1.C286 + _row1.C287 + _row1.C288 + _row1.C289;
					_row1.C291 = _row1.C231 + _row1.C271;
					_row1.C292 = _row1.C232 + _row1.C272;
					_row1.C293 = _row1.C233 + _row1.C273;
					_row1.C294 = _row1.C234 + _row1.C274;
					_row1.C295 = _row1.C235 + _row1.C275;
					_row1.C296 = _row1.C236 + _row1.C276;
					_row1.C297 = _row1.C237 + _row1.C277;
					_row1.C298 = _row1.C238 + _row1.C278;
					_row1.C299 = _row1.C239 + _row1.C279;
					_row1.C300 = _row1.C240 + _row1.C280;
					_row1.C301 = _row1.C241 + _row1.C281;
					_row1.C302 = _row1.C242 + _row1.C282;
					_row1.C303 = _row1.C243 + _row1.C283;
					_row1.C305 = _row1.C245 + _row1.C285;
					_row1.C306 = _row1.C246 + _row1.C286;
					_row1.C307 = _row1.C247 + _row1.C287;
					_row1.C308 = _row1.C248 + _row1.C288;
					_row1.C309 = _row1.C249 + _row1.C289;
					_row1.C304 = _row1.C291 + _row1.C292 + _row1.C293 + _row1.C294 + _row1.C295 + _row1.C296 + _row1.C297 + _row1.C298 + _row1.C299 + _row1.C300 + _row1.C301 + _row1.C302 + _row1.C303;
					_row1.C310 = _row1.C305 + _row1.C306 + _row1.C307 + _row1.C308 + _row1.C309;
					#endregion
                    // Ends the edits opened at the top of the iteration; until here the seven rows
                    // held proposed values.
                    _row1.EndEdit();
					_row2.EndEdit();
					_row3.EndEdit();
					_row4.EndEdit();
					_row5.EndEdit();
					_row6.EndEdit();
					_row8.EndEdit();
                    #endregion
                }
            } catch (Exception) {
                // Rethrows the same exception, keeping its stack trace.
                throw;
			}
		}
        #endregion

        #region 年　調　年　税　額　計　算　式
        /// <summary>
        /// 年末調整の対象かどうか
        /// </summary>
        /// <param name="row5_"></param>
        /// <returns></returns>
        public static bool IsYoken1(DB.KOBETU5Row row5_) {
			// True exactly when C1051 is 1. Calculate sets that only when C401 is 0 and both C1050
			// and C1005 are at most 20,000,000.
			if (row5_.C1051 == 1) {
				return true;
			}
			return false;
		}

        /// <summary>
        /// 年末調整の対象となる人の年税額計算
        /// </summary>
        private void CalculateYoken1(Table_KOBETU kobetuForm, DataManager D, DB.KOBETU1Row _row1, DB.KOBETU2Row _row2, DB.KOBETU3Row _row3, DB.KOBETU4Row _row4, DB.KOBETU5Row _row5, DB.KOBETU6Row _row6, DB.KOBETU8Row _row8) {
            // Reads the form settings from D again rather than taking Calculate's locals.
            // kihonNentyoHoho_ decides which payment receives the over- or underpayment.
            bool isHokenryokojoSinkokusyo_ = Table_KKIHON.IsHokenryokojoSinkokusyo(D);
			bool isHaigushakojoSinkokusyo_ = Table_KKIHON.IsHaigushakojoSinkokusyo(D);
			//基本給年調端数
			Table_KKIHON.KihonNentyoHoho kihonNentyoHoho_ = Table_KKIHON.GetNentyoHoho(D);

			// Salary income after the salary deduction, computed from C1005 with the _row2.C1925
			// flag.
			_row5.C1007 = HoteiUtility.GetAmountOfSalaryAfterDeductionOfSalaryIncome(_row5.C1005, _row2.C1925);

            // Uses the same search for qualifying persons as the C1902 step, applied here to
            // C1005. For example, a C1005 of 12,000,000 gives 350,000, capped at 150,000.
            if (_row5.C1005 > 8500000) {
				// ■所得金額調整控除額
				bool tokutei;
				tokutei = false; 
                for (int li = 0; li <= 10; li++) {
					if (_row2[string.Format("C{0}", 1515 + 20 * li)].ToString() != "0") {
						tokutei = true;
						break;
					}
				}
                if (!tokutei) {
                    for (int li = 0; li <= 3; li++) {
                        if (_row2[string.Format("C{0}", 1761 + 30 * li)].ToString() != "0") {
                            tokutei = true;
                            break;
                        }
                    }
                }
                if (_row2.C726 != "0" | tokutei) {
					_row5.C1047 = Math.Min(
						Utility.NegativeToZero(Utility.RoundUp((_row5.C1005 - 8500000) * 0.1M, 0)),
						150000
					);
				} else {
					_row5.C1047 = 0;
				}
			} else {
				_row5.C1047 = 0;
			}
			// C1048 is the income that taxable income C1017 is derived from below.
			_row5.C1048 = _row5.C1007 - _row5.C1047;

			// ■基礎控除（本人の合計所得金額の区分）
			bool flg_ = _row2.C1925 != 0 && _row8.C1952 == 0;
			// Bracket flags for C1904, used when the flag is nonzero and C1952 is 0. The ranges do
			// not overlap, so at most one ○ is set, and above 25,000,000 none is.
			_row8.C1905 = flg_ && _row8.C1904 <=  9000000 ? "○" : "";
            _row8.C1906 = flg_ && 9000000 < _row8.C1904 && _row8.C1904 <=  9500000 ? "○" : "";
            _row8.C1907 = flg_ && 9500000 < _row8.C1904 && _row8.C1904 <= 10000000 ? "○" : "";
            _row8.C1961 = flg_ && 10000000 < _row8.C1904 && _row8.C1904 <= 18050000 ? "○" : "";
            _row8.C1962 = flg_ && 18050000 < _row8.C1904 && _row8.C1904 <= 24000000 ? "○" : "";
            _row8.C1909 = flg_ && 24000000 < _row8.C1904 && _row8.C1904 <= 24500000 ? "○" : "";
            _row8.C1910 = flg_ && 24500000 < _row8.C1904 && _row8.C1904 <= 25000000 ? "○" : "";
            // The second set applies under flag 0 and splits the lower range more finely; for
            // example, a C1904 of 2,000,000 marks only C1982.
            flg_ = _row2.C1925 == 0 && _row8.C1952 == 0;
			_row8.C1981 = flg_ && _row8.C1904 <=  1320000 ? "○" : "";
            _row8.C1982 = flg_ && 1320000 < _row8.C1904 && _row8.C1904 <=  3360000 ? "○" : "";
            _row8.C1983 = flg_ && 3360000 < _row8.C1904 && _row8.C1904 <=  4890000 ? "○" : "";
            _row8.C1984 = flg_ && 4890000 < _row8.C1904 && _row8.C1904 <=  6550000 ? "○" : "";
            _row8.C1985 = flg_ && 6550000 < _row8.C1904 && _row8.C1904 <=  9000000 ? "○" : "";
            _row8.C1986 = flg_ && 9000000 < _row8.C1904 && _row8.C1904 <=  9500000 ? "○" : "";
            _row8.C1987 = flg_ && 9500000 < _row8.C1904 && _row8.C1904 <= 10000000 ? "○" : "";
            _row8.C1988 = flg_ && 10000000 < _row8.C1904 && _row8.C1904 <= 23500000 ? "○" : "";
            _row8.C1989 = flg_ && 23500000 < _row8.C1904 && _row8.C1904 <= 24000000 ? "○" : "";
            _row8.C1990 = flg_ && 24000000 < _row8.C1904 && _row8.C1904 <= 24500000 ? "○" : "";
            _row8.C1991 = flg_ && 24500000 < _row8.C1904 && _row8.C1904 <= 25000000 ? "○" : "";
            _row8.C1992 = "";
            // The label text is set only under a nonzero flag.
            if (_row2.C1925 != 0) {
                if (_row8.C1905 == "○") {
                    _row8.C1992 = "900万円以下　(Ａ)";
                }
                else if (_row8.C1906 == "○") {
                    _row8.C1992 = "900万円超950万円以下　(Ｂ)";
                }
                else if (_row8.C1907 == "○") {
                    _row8.C1992 = "950万円超1,000万円以下　(Ｃ)";
                }
                else if (_row8.C1961 == "○") {
                    _row8.C1992 = "1,000万円超1,805万円以下　(Ｄ)";
                }
                else if (_row8.C1962 == "○") {
                    _row8.C1992 = "1,805万円超2,400万円以下";
                }
                else if (_row8.C1909 == "○") {
                    _row8.C1992 = "2,400万円超2,450万円以下";
                }
                else if (_row8.C1910 == "○") {
                    _row8.C1992 = "2,450万円超2,500万円以下";
                }
            }
            // The letter Ａ to Ｄ is given only when C1952 and C1953 are both 0, C421 is filled, the
            // spouse's age is at least 0 and C1517 is empty. Under flag 0, all brackets up to
            // 9,000,000 share Ａ and Ｄ is never given.
            if (_row8.C1952 == 0 && _row8.C1953 == 0 && _row2.C421 != "" && 0 <= _row2.C420 && _row2.C1517 == "") {
                if (_row2.C1925 == 0) {
                    if (_row8.C1981 == "○" || _row8.C1982 == "○" || _row8.C1983 == "○" || _row8.C1984 == "○" || _row8.C1985 == "○") {
                        _row8.C1911 = "Ａ";
                    }
                    else if (_row8.C1986 == "○") {
                        _row8.C1911 = "Ｂ";
                    }
                    else if (_row8.C1987 == "○") {
                        _row8.C1911 = "Ｃ";
                    }
                    else {
                        _row8.C1911 = "";
                    }
                }
                else {
                    if (_row8.C1905 == "○") {
                        _row8.C1911 = "Ａ";
                    }
                    else if (_row8.C1906 == "○") {
                        _row8.C1911 = "Ｂ";
                    }
                    else if (_row8.C1907 == "○") {
                        _row8.C1911 = "Ｃ";
                    }
                    else if (_row8.C1961 == "○") {
                        _row8.C1911 = "Ｄ";
                    }
                    else {
                        _row8.C1911 = "";
                    }
                }
            }
            else {
                _row8.C1911 = "";
            }
			// Basic deduction amount by year and bracket. For example, flag 0 with C1904 of
			// 2,000,000 gives 880,000 for X_NENBUN up to 8 and 580,000 after. No marked bracket
			// gives 0.
			if (D["X_NENBUN"].I <= 8) {
				if (_row2.C1925 == 0) {
					if (_row8.C1981 == "○") {
						_row8.C1912 = 950000;
					}
					else if (_row8.C1982 == "○") {
						_row8.C1912 = 880000;
					}
					else if (_row8.C1983 == "○") {
						_row8.C1912 = 680000;
					}
					else if (_row8.C1984 == "○") {
						_row8.C1912 = 630000;
					}
					else if (_row8.C1985 == "○" || _row8.C1986 == "○" || _row8.C1987 == "○" || _row8.C1988 == "○") {
						_row8.C1912 = 580000;
					}
					else if (_row8.C1989 == "○") {
						_row8.C1912 = 480000;
					}
					else if (_row8.C1990 == "○") {
						_row8.C1912 = 320000;
					}
					else if (_row8.C1991 == "○") {
						_row8.C1912 = 160000;
					}
					else {
						_row8.C1912 = 0;
					}
				} else {
					if (_row8.C1905 == "○" || _row8.C1906 == "○" || _row8.C1907 == "○" || _row8.C1961 == "○" || _row8.C1962 == "○") {
						_row8.C1912 = 480000;
					}
					else if (_row8.C1909 == "○") {
						_row8.C1912 = 320000;
					}
					else if (_row8.C1910 == "○") {
						_row8.C1912 = 160000;
					}
					else {
						_row8.C1912 = 0;
					}
				}
			} else {
				if (_row8.C1981 == "○") {
					_row8.C1912 = 950000;
				}
				else if (_row8.C1982 == "○" || _row8.C1983 == "○" || _row8.C1984 == "○" || _row8.C1985 == "○" || _row8.C1986 == "○" || _row8.C1987 == "○" || _row8.C1988 == "○") {
					_row8.C1912 = 580000;
				}
				else if (_row8.C1989 == "○") {
					_row8.C1912 = 480000;
				} 
				else if (_row8.C1990 == "○") {
					_row8.C1912 = 320000;
				}
				else if (_row8.C1991 == "○") {
					_row8.C1912 = 160000;
				}
				else {
					_row8.C1912 = 0;
				}
			}
            // The note is shown whenever C1952 is not 0.
            if (_row8.C1952 == 0) {
                _row8.C1955 = "";
            }
            else {
                _row8.C1955 = "(注)基礎控除を適用しない場合には、配偶者(特別)控除も計算されません。";
            }

			// 控除対象となる配偶者の情報
			bool isHaigusya = false;
			// The spouse counts only when C1952 and C1953 are 0, C1517 is empty, C421 is filled,
			// the age is at least 0 and C1904 is at most 10,000,000.
			if (_row8.C1952 == 0 && _row8.C1953 == 0 && _row2.C1517 == "" && _row2.C421 != "" && 0 <= _row2.C420 && _row8.C1904 <= 10000000) {
				isHaigusya = true;
			}
			if (isHaigusya) {
				_row8.C1913 = _row2.C1503;
				_row8.C1914 = _row2.C421;
				if (Utility.DataFieldInputCheck(_row8.A_C1915)) {
					_row8.C1915 = _row2.C428 == "" ? kobetuForm.MultiInputCheckStr("KOBETU_D_8_C1915", _row2.C433) : "";
				}
				_row8.C1916 = _row2.C1960;
				_row8.C1917 = _row2.C1961;
				_row8.C1918 = _row2.C425;
				_row8.C1919 = _row2.C426;
				_row8.C1971 = _row2.C423;
				_row8.C1972 = _row2.C424;
				_row8.C1920 = _row2.C1500;
				_row8.C1921 = _row2.C1501;
			} else {
				_row8.C1913 = "";
				_row8.C1914 = "";
				if (Utility.DataFieldInputCheck(_row8.A_C1915)) {
					_row8.C1915 = "";
				}
				_row8.C1916 = "";
				_row8.C1917 = 0;
				_row8.C1918 = 0;
				_row8.C1919 = 0;
				_row8.C1971 = "";
				_row8.C1972 = 0;
				_row8.C1920 = "";
				_row8.C1921 = "";
			}
			// Spouse income brackets under a nonzero flag start at 480,000, and age 70 splits the
			// lowest band. Under flag 0 the edge is 580,000. Both sets end at 1,330,000; above
			// that no bracket is marked.
			if (isHaigusya && _row2.C1925 != 0) {
				_row8.C1926 = _row8.C1925 <= 480000 && _row2.C420 >= 70 ? "○" : "";
				_row8.C1927 = _row8.C1925 <= 480000 && _row2.C420 < 70 ? "○" : "";
				_row8.C1928 = 480000 < _row8.C1925 && _row8.C1925 <= 950000 ? "○" : "";
				_row8.C1929 = 950000 < _row8.C1925 && _row8.C1925 <= 1330000 ? "○" : "";
			} else {
				_row8.C1926 = "";
				_row8.C1927 = "";
				_row8.C1928 = "";
				_row8.C1929 = "";
			}
			if (isHaigusya && _row2.C1925 == 0) {
				_row8.C1993 = _row8.C1925 <= 580000 && _row2.C420 >= 70 ? "○" : "";
				_row8.C1994 = _row8.C1925 <= 580000 && _row2.C420 < 70 ? "○" : "";
				_row8.C1995 = 580000 < _row8.C1925 && _row8.C1925 <= 950000 ? "○" : "";
				_row8.C1996 = 950000 < _row8.C1925 && _row8.C1925 <= 1330000 ? "○" : "";
			} else {
				_row8.C1993 = "";
				_row8.C1994 = "";
				_row8.C1995 = "";
				_row8.C1996 = "";
			}
            // The label is set only under a nonzero flag.
            if (_row2.C1925 == 0) {
                _row8.C1997 = "";
            }
            else if (_row8.C1926 == "○") {
                _row8.C1997 = "48万円以下かつ年齢70歳以上　①";
            }
            else if (_row8.C1927 == "○") {
                _row8.C1997 = "48万円以下かつ年齢70歳未満　②";
            }
            else if (_row8.C1928 == "○") {
                _row8.C1997 = "48万円超95万円以下　③";
            }
            else if (_row8.C1929 == "○") {
                _row8.C1997 = "95万円超133万円以下　④";
            }
            else {
                _row8.C1997 = "";
            }
            // The circled number comes from whichever bracket set matches the flag.
            if (_row8.C1952 == 0 && _row8.C1953 == 0 && _row2.C1517 == "") {
                if (_row2.C1925 == 0) {
                    if (_row8.C1993 == "○") {
                        _row8.C1930 = "①";
                    }
                    else if (_row8.C1994 == "○") {
                        _row8.C1930 = "②";
                    }
                    else if (_row8.C1995 == "○") {
                        _row8.C1930 = "③";
                    }
                    else if (_row8.C1996 == "○") {
                        _row8.C1930 = "④";
                    }
                    else {
                        _row8.C1930 = "";
                    }
                } else {
                    if (_row8.C1926 == "○") {
                        _row8.C1930 = "①";
                    }
                    else if (_row8.C1927 == "○") {
                        _row8.C1930 = "②";
                    }
                    else if (_row8.C1928 == "○") {
                        _row8.C1930 = "③";
                    }
                    else if (_row8.C1929 == "○") {
                        _row8.C1930 = "④";
                    }
                    else {
                        _row8.C1930 = "";
                    }
                }
            }
            else {
                _row8.C1930 = "";
            }
			// C1931 covers only ① and ②, by letter; for example, Ｂ with ② gives 260,000. ③ and ④
			// give 0 here and are priced by GetSpecialExemptionForSpouse.
			if (_row8.C1911 != "" && _row8.C1930 != "") {
				switch (_row8.C1911) {
					case "Ａ":
						switch (_row8.C1930) {
							case "①":
								_row8.C1931 = 480000;
								break;
							case "②":
								_row8.C1931 = 380000;
								break;
							default:
								_row8.C1931 = 0;
								break;
						}
						break;
					case "Ｂ":
						switch (_row8.C1930) {
							case "①":
								_row8.C1931 = 320000;
								break;
							case "②":
								_row8.C1931 = 260000;
								break;
							default:
								_row8.C1931 = 0;
								break;
						}
						break;
					case "Ｃ":
						switch (_row8.C1930) {
							case "①":
								_row8.C1931 = 160000;
								break;
							case "②":
								_row8.C1931 = 130000;
								break;
							default:
								_row8.C1931 = 0;
								break;
						}
						break;
					default:
						_row8.C1931 = 0;
						break;
				}
			} else {
				_row8.C1931 = 0;
			}

			// ■配偶者特別控除額
			_row8.C1932 = GetSpecialExemptionForSpouse(_row8.C1911, _row8.C1930, _row8.C1925);

			// ■特定親族の情報
			if (_row2.C1925 == 0) {
				// Under flag 0, qualifying dependents are packed into consecutive 20-column blocks
				// starting at C2001, with cnt_ as the next free block. Qualifying dependents 2 and
				// 5 thus land in blocks 0 and 1, and the next loop blanks blocks 2 to 9.
				int cnt_ = 0;
				for (int li = 0; li <= 9; li++) {
					int colNo_ = 20 * li;
					int colNo2_ = 20 * cnt_;
					if (_row2[string.Format("C{0}", 441 + colNo_)].ToString() != "" && _row2[string.Format("C{0}", 449 + colNo_)].ToString() == "特定親族") {
						_row8[string.Format("C{0}", 2001 + colNo2_)] = _row2[string.Format("C{0}", 1523 + colNo_)];
						_row8[string.Format("C{0}", 2002 + colNo2_)] = _row2[string.Format("C{0}", 441 + colNo_)];
						_row8[string.Format("C{0}", 2003 + colNo2_)] = _row2[string.Format("C{0}", 442 + colNo_)];
						_row8[string.Format("C{0}", 2004 + colNo2_)] = _row2[string.Format("C{0}", 1980 + colNo_)];
						_row8[string.Format("C{0}", 2005 + colNo2_)] = _row2[string.Format("C{0}", 1981 + colNo_)];
						_row8[string.Format("C{0}", 2006 + colNo2_)] = _row2[string.Format("C{0}", 445 + colNo_)];
						_row8[string.Format("C{0}", 2007 + colNo2_)] = _row2[string.Format("C{0}", 446 + colNo_)];
						_row8[string.Format("C{0}", 2008 + colNo2_)] = _row2[string.Format("C{0}", 443 + colNo_)];
						_row8[string.Format("C{0}", 2009 + colNo2_)] = _row2[string.Format("C{0}", 444 + colNo_)];
						_row8[string.Format("C{0}", 2010 + colNo2_)] = _row2[string.Format("C{0}", 1520 + colNo_)];
						_row8[string.Format("C{0}", 2011 + colNo2_)] = _row2[string.Format("C{0}", 1521 + colNo_)];
						_row8[string.Format("C{0}", 2012 + colNo2_)] = _row2[string.Format("C{0}", 447 + colNo_)];
                        // The reason goes into C2013 plus the offset only when the dependent's
                        // C448 is empty; otherwise an empty string is stored.
                        _row8[string.Format("C{0}", 2013 + colNo2_)] = _row2[string.Format("C{0}", 448 + colNo_)].ToString() == "" ? _row2[string.Format("C{0}", 453 + colNo_)] : "";
						_row8[string.Format("C{0}", 2014 + colNo2_)] = _row2[string.Format("C{0}", 451 + colNo_)];
						_row8[string.Format("C{0}", 2015 + colNo2_)] = _row2[string.Format("C{0}", 1522 + colNo_)];
						cnt_++;
					}
				}
				// Blanking writes 0 or 0M to the numeric columns and empty strings to the text
				// columns, so each value matches its column's type.
				for (int li = cnt_; li <= 9; li++) {
					int colNo_ = 20 * li;
					_row8[string.Format("C{0}", 2001 + colNo_)] = "";
					_row8[string.Format("C{0}", 2002 + colNo_)] = "";
					_row8[string.Format("C{0}", 2003 + colNo_)] = "";
					_row8[string.Format("C{0}", 2004 + colNo_)] = "";
					_row8[string.Format("C{0}", 2005 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2006 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2007 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2008 + colNo_)] = "";
					_row8[string.Format("C{0}", 2009 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2010 + colNo_)] = "";
					_row8[string.Format("C{0}", 2011 + colNo_)] = "";
					_row8[string.Format("C{0}", 2012 + colNo_)] = 0M;
					_row8[string.Format("C{0}", 2013 + colNo_)] = "";
					_row8[string.Format("C{0}", 2014 + colNo_)] = 0M;
					_row8[string.Format("C{0}", 2015 + colNo_)] = "";
				}
			} else {
				// Under a nonzero flag all ten blocks are blanked.
				for (int li = 0; li <= 9; li++) {
                    int colNo_ = 20 * li;
					_row8[string.Format("C{0}", 2001 + colNo_)] = "";
					_row8[string.Format("C{0}", 2002 + colNo_)] = "";
					_row8[string.Format("C{0}", 2003 + colNo_)] = "";
					_row8[string.Format("C{0}", 2004 + colNo_)] = "";
					_row8[string.Format("C{0}", 2005 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2006 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2007 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2008 + colNo_)] = "";
					_row8[string.Format("C{0}", 2009 + colNo_)] = 0;
					_row8[string.Format("C{0}", 2010 + colNo_)] = "";
					_row8[string.Format("C{0}", 2011 + colNo_)] = "";
					_row8[string.Format("C{0}", 2012 + colNo_)] = 0M;
					_row8[string.Format("C{0}", 2013 + colNo_)] = "";
					_row8[string.Format("C{0}", 2014 + colNo_)] = 0M;
					_row8[string.Format("C{0}", 2015 + colNo_)] = "";
				}
			}

			#region 基礎控除、配偶者控除の事項
			// KKIHON_T_1_1_19 picks the source: 0 uses the KOBETU8 form values and 1 uses C1048
			// gated by C731. Any other value leaves C722 unchanged even when accepted.
			if (D["KKIHON_T_1_1_19"].I == 0) {
				_row2.A_C722 = 1;
				_row2.A_C723 = 1;
			} else {
				if (_row2.A_C722 != 3) {
					_row2.A_C722 = 4;
				}
				_row2.A_C723 = 2;
			}

			if (Utility.DataFieldInputCheck(_row2.A_C722)) {
				// 自動転記
				if (D["KKIHON_T_1_1_19"].I == 0) {
					_row2.C722 = _row8.C1952 == 0 ? _row8.C1902 : 0;
				} else if (D["KKIHON_T_1_1_19"].I == 1) {
					_row2.C722 = _row2.C731 == 0 ? _row5.C1048 : 0;
				}
			}
			if (Utility.DataFieldInputCheck(_row2.A_C723)) {
				// 自動転記
				_row2.C723 = _row8.C1952 == 0 ? _row8.C1903 : 0;
			}
			// C724 is the employee's total used by the spouse, widow and working-student tests
			// below.
			_row2.C724 =Utility.NegativeToZero(_row2.C722 + _row2.C723);
			#endregion
			#region 配偶者控除区分・控除額
			// Spouse category: 老人 or 一般 within the ceiling when the age is at least 0, and 配偶者特別
			// above the ceiling up to 1,330,000. It stays empty when C1517 is set, when C724
			// exceeds 10,000,000, or when the C1952/C1953 (or C731/C732) tests fail.
			string A_C429 = "";
			if (D["KKIHON_T_1_1_19"].I == 0 && _row8.C1952 == 0 && _row8.C1953 == 0 ||
				D["KKIHON_T_1_1_19"].I != 0 && _row2.C731 == 0 && _row2.C732 == 0) {
				if (string.IsNullOrEmpty(_row2.C1517) && _row2.C724 <= 10000000) {
					if (_row2.C427 <= (_row2.C1925 == 0 ? 580000 : 480000) && _row2.C420 >= 0) {
						A_C429 = _row2.C420 >= 70 ? "老人" : "一般";
					} else if (_row2.C427 > (_row2.C1925 == 0 ? 580000 : 480000)
						&& _row2.C427 <= 1330000 && _row2.C420 >= 0) {
						A_C429 = "配偶者特別";
					}
				}
			}
			_row2.C429 = A_C429;

			decimal A_C431 = 0;
			// With the spouse form, the amount is C1931, or C1932 when C1931 is 0. Otherwise the
			// tables below apply by C724 and C427. For example, 配偶者特別 with C724 of 8,000,000 and
			// C427 of 1,120,000 gives 210,000.
			if (isHaigushakojoSinkokusyo_) {
				if (_row8.C1931 != 0) {
					A_C431 = _row8.C1931;
				} else if (_row8.C1932 != 0) {
					A_C431 = _row8.C1932;
				}
			} else {
				decimal A_C724 = _row2.C724;
				decimal A_C427 = _row2.C427;
				if (_row2.C429 == "一般") {
					if (A_C724 <= 9000000) {
						A_C431 = 380000;
					} else if (A_C724 > 9000000 && A_C724 <= 9500000) {
						A_C431 = 260000;
					} else if (A_C724 > 9500000 && A_C724 <= 10000000) {
						A_C431 = 130000;
					}
				} else if (_row2.C429 == "老人") {
					if (A_C724 <= 9000000) {
						A_C431 = 480000;
					} else if (A_C724 > 9000000 && A_C724 <= 9500000) {
						A_C431 = 320000;
					} else if (A_C724 > 9500000 && A_C724 <= 10000000) {
						A_C431 = 160000;
					}
				} else if (_row2.C429 == "配偶者特別") {
					if (A_C724 <= 9000000) {
						if (A_C427 <= (_row2.C1925 == 0 ? 580000 : 480000) || A_C427 > 1330000) {
							A_C431 = 0;
						} else if (A_C427 <= 950000) {
							A_C431 = 380000;
						} else if (A_C427 > 950000 && A_C427 <= 1000000) {
							A_C431 = 360000;
						} else if (A_C427 > 1000000 && A_C427 <= 1050000) {
							A_C431 = 310000;
						} else if (A_C427 > 1050000 && A_C427 <= 1100000) {
							A_C431 = 260000;
						} else if (A_C427 > 1100000 && A_C427 <= 1150000) {
							A_C431 = 210000;
						} else if (A_C427 > 1150000 && A_C427 <= 1200000) {
							A_C431 = 160000;
						} else if (A_C427 > 1200000 && A_C427 <= 1250000) {
							A_C431 = 110000;
						} else if (A_C427 > 1250000 && A_C427 <= 1300000) {
							A_C431 = 60000;
						} else if (A_C427 > 1300000 && A_C427 <= 1330000) {
							A_C431 = 30000;
						}
					} else if (A_C724 > 9000000 && A_C724 <= 9500000) {
						if (A_C427 <= (_row2.C1925 == 0 ? 580000 : 480000) || A_C427 > 1330000) {
							A_C431 = 0;
						} else if (A_C427 <= 950000) {
							A_C431 = 260000;
						} else if (A_C427 > 950000 && A_C427 <= 1000000) {
							A_C431 = 240000;
						} else if (A_C427 > 1000000 && A_C427 <= 1050000) {
							A_C431 = 210000;
						} else if (A_C427 > 1050000 && A_C427 <= 1100000) {
							A_C431 = 180000;
						} else if (A_C427 > 1100000 && A_C427 <= 1150000) {
							A_C431 = 140000;
						} else if (A_C427 > 1150000 && A_C427 <= 1200000) {
							A_C431 = 110000;
						} else if (A_C427 > 1200000 && A_C427 <= 1250000) {
							A_C431 = 80000;
						} else if (A_C427 > 1250000 && A_C427 <= 1300000) {
							A_C431 = 40000;
						} else if (A_C427 > 1300000 && A_C427 <= 1330000) {
							A_C431 = 20000;
						}
					} else if (A_C724 > 9500000 && A_C724 <= 10000000) {
						if (A_C427 <= (_row2.C1925 == 0 ? 580000 : 480000) || A_C427 > 1330000) {
							A_C431 = 0;
						} else if (A_C427 <= 950000) {
							A_C431 = 130000;
						} else if (A_C427 > 950000 && A_C427 <= 1000000) {
							A_C431 = 120000;
						} else if (A_C427 > 1000000 && A_C427 <= 1050000) {
							A_C431 = 110000;
						} else if (A_C427 > 1050000 && A_C427 <= 1100000) {
							A_C431 = 90000;
						} else if (A_C427 > 1100000 && A_C427 <= 1150000) {
							A_C431 = 70000;
						} else if (A_C427 > 1150000 && A_C427 <= 1200000) {
							A_C431 = 60000;
						} else if (A_C427 > 1200000 && A_C427 <= 1250000) {
							A_C431 = 40000;
						} else if (A_C427 > 1250000 && A_C427 <= 1300000) {
							A_C431 = 20000;
						} else if (A_C427 > 1300000 && A_C427 <= 1330000) {
							A_C431 = 10000;
						}
					}
				}
			}
			_row2.C431 = A_C431;
			#endregion

			#region 本人の障害者控除
			// C409 takes precedence over C410. Both being 0 gives 0, and any other combination
			// leaves C411 as stored.
			if (Utility.DataFieldInputCheck(_row2.A_C411)) {
				if (_row2.C409 == 1) {
					_row2.C411 = 270000;
				} else if (_row2.C410 == 1) {
					_row2.C411 = 400000;
				} else if (_row2.C409 == 0 && _row2.C410 == 0) {
					_row2.C411 = 0;
				}
			}
			#endregion

			#region 寡婦・ひとり親控除
			// The attributes of C727 and C728 switch at a C724 of 5,000,000. C729 is then 270,000,
			// 350,000 or 0.
			if (_row2.C724 > 5000000) {
				_row2.A_C727 = 1;
				_row2.A_C728 = 1;
			} else {
				_row2.A_C727 = 2;
				_row2.A_C728 = 2;
			}
			if (Utility.DataFieldInputCheck(_row2.A_C729)) {
				if (_row2.C727 == 1) {
					_row2.C729 = 270000;
				} else if (_row2.C728 == 1) {
					_row2.C729 = 350000;
				} else {
					_row2.C729 = 0;
				}
			}
			#endregion

			#region 勤労学生控除
			// The attribute of C416 switches at 850,000 under flag 0 and at 750,000 otherwise.
			if (_row2.C1925 == 0 && _row2.C724 > 850000 || _row2.C1925 != 0 && _row2.C724 > 750000) {
				_row2.A_C416 = 1;
			} else {
				_row2.A_C416 = 2;
			}
			if (Utility.DataFieldInputCheck(_row2.A_C417)) {
				if (_row2.C416 == 1) {
					_row2.C417 = 270000;
				} else {
					_row2.C417 = 0;
				}
			}
			#endregion

			#region 注記
			// The note appears only when KKIHON_T_1_1_19 is nonzero and C731 is not 0.
			if (D["KKIHON_T_1_1_19"].I == 0) {
				_row2.C734 = "";
			} else if (_row2.C731 == 0) {
				_row2.C734 = "";
			} else {
				_row2.C734 = "(注)基礎控除を適用しない場合には、" + Environment.NewLine + " 　 配偶者(特別)控除も計算されません。";
			}
			#endregion

			#region ■年調年税額計算
			_row5.C1052 = "";

			// Insurance deductions come from the KOBETU4 form columns when the insurance
			// declaration form is used, and from KOBETU3 otherwise.
			if (isHokenryokojoSinkokusyo_) {
				_row5.C1010 = _row4.C927;
				_row5.C1011 = _row4.C934;
				_row5.C1012 = _row4.C980;
				_row5.C1013 = _row4.C895;
			} else {
				_row5.C1010 = _row3.C762;
				_row5.C1011 = _row3.C763;
				_row5.C1012 = _row3.C755;
				_row5.C1013 = _row3.C760;
			}
			// 配偶者（特別）控除額
			_row5.C1014 = _row2.C431;
			// 特定親族特別控除額
			_row5.C1064 = _row2.C1925 == 0 ? _row2.C1926 : 0;
			// 扶養控除額及び障害者等の控除額
			_row5.C1015 = _row2.C411 + _row2.C729 + _row2.C417 + _row2.C637 + _row2.C638;
			// 基礎控除額
			if (D["KKIHON_T_1_1_19"].I == 0) {
				// The basic deduction is the form amount when KKIHON_T_1_1_19 is 0, otherwise
				// HoteiUtility.GetKisoKoujo unless C731 is set.
				_row5.C1049 = _row8.C1912;
			} else if (_row2.C731 == 0) {
				_row5.C1049 = HoteiUtility.GetKisoKoujo(D["X_NENBUN"].I, _row2.C1925, _row2.C724);
			} else {
				_row5.C1049 = 0;
			}

			// 所得控除額の合計額
			_row5.C1016 = _row5.C1008
				+ _row5.C1010
				+ _row5.C1011
				+ _row5.C1012
				+ _row5.C1013
				+ _row5.C1014
				+ _row5.C1064
				+ _row5.C1015
				+ _row5.C1049;
			// 課税給与所得金額（1,000円未満切捨て）
			_row5.C1017 = Utility.NegativeToZero(Utility.RoundDown(_row5.C1048 - _row5.C1016, 3));
			// 算出所得税額（速算表）
			decimal algo = _row5.C1017;
			// Worked example: C1048 of 5,000,000 less deductions of 1,234,567 gives 3,765,433,
			// truncated to 3,765,000. That falls in the 3,300,000 to 6,950,000 band: 3,765,000 ×
			// 0.2 - 427,500 = 325,500.
			if (algo <= 1950000) {
				algo = algo * 0.05M;
			} else if (1950000 < algo && algo <= 3300000) {
				algo = algo * 0.1M - 97500;
			} else if (3300000 < algo && algo <= 6950000) {
				algo = algo * 0.2M - 427500;
			} else if (6950000 < algo && algo <= 9000000) {
				algo = algo * 0.23M - 636000;
			} else if (9000000 < algo && algo <= 18000000) {
				algo = algo * 0.33M - 1536000;
			} else if (18000000 < algo && algo <= 40000000) {
				algo = algo * 0.4M - 2796000;
			} else {
				algo = algo * 0.45M - 4796000;
			}
			_row5.C1018 = algo;
			// C1022 is truncated with the same digits argument as C1023 below before it is
			// subtracted.
			_row5.C1022 = Utility.RoundDown(_row5.C1022, 2);
			// （『算出所得税額』－　『住宅借入金等特別控除額』）
			if (Utility.DataFieldInputCheck(_row5.A_C1044)) {
				_row5.C1044 = Utility.NegativeToZero(_row5.C1018 - _row5.C1022);
			}

			// 年調年税額（102.1%、100円未満切捨て）
			if (Utility.DataFieldInputCheck(_row5.A_C1023)) {
				// For example, 325,500 × 1.021 = 332,335.5, truncated to 332,300.
				_row5.C1023 = Utility.RoundDown(_row5.C1044 * 1.021M, 2);
			}
			// 超過額／不足額
			_row5.A_C1045 = _row5.C1023 - _row5.C1006 <= 0 ? (byte) 1 : (byte) 5;
			_row5.A_C1046 = _row5.C1023 - _row5.C1006 >= 0 ? (byte) 1 : (byte) 5;
			if (Utility.DataFieldInputCheck(_row5.A_C1024)) {
				_row5.C1024 = Math.Abs(_row5.C1006 - _row5.C1023);
			}

			// When withholding meets or exceeds the annual tax, C1025 is the part covered by the
			// chosen payment, capped at C1024. For December salary that is C242 when C153 is 0 and
			// C243 otherwise, or C245 to C249 for bonus rounds. Cash adjustment or a shortfall
			// gives 0.
			if (Utility.DataFieldInputCheck(_row5.A_C1025)) {
				decimal A_C1025 = 0;
				if (_row5.C1006 >= _row5.C1023) {
					switch (kihonNentyoHoho_) {
						case Table_KKIHON.KihonNentyoHoho.給与12月で調整:
							A_C1025 = _row1.C153 == 0 ?
								Math.Min(_row1.C242, _row5.C1024) :
								Math.Min(_row1.C243, _row5.C1024);
							break;
						case Table_KKIHON.KihonNentyoHoho.賞与１回目で調整:
							A_C1025 = Math.Min(_row1.C245, _row5.C1024);
							break;
						case Table_KKIHON.KihonNentyoHoho.賞与２回目で調整:
							A_C1025 = Math.Min(_row1.C246, _row5.C1024);
							break;
						case Table_KKIHON.KihonNentyoHoho.賞与３回目で調整:
							A_C1025 = Math.Min(_row1.C247, _row5.C1024);
							break;
						case Table_KKIHON.KihonNentyoHoho.賞与４回目で調整:
							A_C1025 = Math.Min(_row1.C248, _row5.C1024);
							break;
						case Table_KKIHON.KihonNentyoHoho.賞与５回目で調整:
							A_C1025 = Math.Min(_row1.C249, _row5.C1024);
							break;
						case Table_KKIHON.KihonNentyoHoho.現金支給で調整:
							A_C1025 = 0;
							break;
					}
				}
				_row5.C1025 = A_C1025;
			}

			// C1027 and C1028 hold values only in the overpaid case, each clamped at 0. C1030 is
			// the shortfall less C1031, set only when tax exceeds withholding.
			if (Utility.DataFieldInputCheck(_row5.A_C1027)) {
				if (_row5.C1006 >= _row5.C1023) {
					_row5.C1027 = Utility.NegativeToZero(_row5.C1024 - _row5.C1025 - _row5.C1026);
				} else {
					_row5.C1027 = 0;
				}
			}
			if (Utility.DataFieldInputCheck(_row5.A_C1028)) {
				if (_row5.C1006 >= _row5.C1023) {
					_row5.C1028 = Utility.NegativeToZero(_row5.C1027 - _row5.C1029);
				} else {
					_row5.C1028 = 0;
				}
			}
			if (Utility.DataFieldInputCheck(_row5.A_C1030)) {
				// 不足額
				if (_row5.C1006 >= _row5.C1023) {
					_row5.C1030 = 0;
				}
				else {
					_row5.C1030 = Utility.NegativeToZero(_row5.C1024 - _row5.C1031);
				}
			}
			#endregion

			#region 過不足額を調整する支給回へ転記
			decimal kyuyo11_ = 0;
			decimal kyuyo12_ = 0;
			decimal syoyo1_ = 0;
			decimal syoyo2_ = 0;
			decimal syoyo3_ = 0;
			decimal syoyo4_ = 0;
			decimal syoyo5_ = 0;
			// Overpayment posts C1029 - C1024, which is negative when C1024 is larger; for
			// example, 0 - 30,000 = -30,000. A shortfall posts C1030 as a positive amount. Salary
			// and cash methods post to C282 when C153 is 0 and to C283 otherwise.
			if (_row5.C1006 >= _row5.C1023) {
				// 超過額（還付）
				decimal kanpu_ = _row5.C1029 - _row5.C1024;
				switch (kihonNentyoHoho_) {
					case Table_KKIHON.KihonNentyoHoho.給与12月で調整:
					case Table_KKIHON.KihonNentyoHoho.現金支給で調整:
						if (_row1.C153 == 0) {
							kyuyo11_ = kanpu_;
						}
						else {
							kyuyo12_ = kanpu_;
						}
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与１回目で調整:
						syoyo1_ = kanpu_;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与２回目で調整:
						syoyo2_ = kanpu_;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与３回目で調整:
						syoyo3_ = kanpu_;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与４回目で調整:
						syoyo4_ = kanpu_;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与５回目で調整:
						syoyo5_ = kanpu_;
						break;
				}
			}
			else {
				// 不足額（徴収）
				switch (kihonNentyoHoho_) {
					case Table_KKIHON.KihonNentyoHoho.給与12月で調整:
					case Table_KKIHON.KihonNentyoHoho.現金支給で調整:
						if (_row1.C153 == 0) {
							kyuyo11_ = _row5.C1030;
						}
						else {
							kyuyo12_ = _row5.C1030;
						}
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与１回目で調整:
						syoyo1_ = _row5.C1030;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与２回目で調整:
						syoyo2_ = _row5.C1030;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与３回目で調整:
						syoyo3_ = _row5.C1030;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与４回目で調整:
						syoyo4_ = _row5.C1030;
						break;
					case Table_KKIHON.KihonNentyoHoho.賞与５回目で調整:
						syoyo5_ = _row5.C1030;
						break;
				}
			}
			// Each column is written only where accepted, and every slot not chosen above receives
			// 0.
			if (Utility.DataFieldInputCheck(_row1.A_C282)) {
				_row1.C282 = kyuyo11_;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C283)) {
				_row1.C283 = kyuyo12_;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C285)) {
				_row1.C285 = syoyo1_;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C286)) {
				_row1.C286 = syoyo2_;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C287)) {
				_row1.C287 = syoyo3_;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C288)) {
				_row1.C288 = syoyo4_;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C289)) {
				_row1.C289 = syoyo5_;
			}
			#endregion

			#region C642
			// 有 requires a qualifying spouse with C427 up to 950,000 and C724 up to 9,000,000.
			if (Utility.DataFieldInputCheck(_row2.A_C642)) {
				if (string.IsNullOrEmpty(_row2.C1517) && (D["KKIHON_T_1_1_19"].I == 0 && _row8.C1952 == 0 && _row8.C1953 == 0 ||
					D["KKIHON_T_1_1_19"].I != 0 && _row2.C731 == 0 && _row2.C732 == 0)) {
					if (_row2.C421 != "" && 0 <= _row2.C420) {
						_row2.C642 = _row2.C427 <= 950000 && _row2.C724 <= 9000000 ? "有" : "無";
					} else {
						_row2.C642 = "無";
					}
				} else {
					_row2.C642 = "無";
				}
			}
			#endregion
		}

		/// <summary>
		/// 年末調整の対象とならない人の項目クリア
		/// </summary>
		private void CalculateYoken2(DataManager D, DB.KOBETU1Row _row1, DB.KOBETU2Row _row2, DB.KOBETU5Row _row5, DB.KOBETU8Row _row8) {
			#region 年合計
			// Clears the results for an employee outside the adjustment. Income figures, the
			// spouse and basic deduction form values, the 特定親族 blocks and the posted adjustments
			// are zeroed or emptied; input-checked columns are touched only where accepted.
			_row5.C1007 = 0;
			_row5.C1047 = 0;
			_row5.C1048 = 0;
			#endregion

			#region 基礎控除、配偶者控除の事項
			// The attribute setup mirrors CalculateYoken1, so these columns get the same
			// attributes whether or not the employee qualifies.
			if (D["KKIHON_T_1_1_19"].I == 0) {
				_row2.A_C722 = 1;
				_row2.A_C723 = 1;
			} else {
				if (_row2.A_C722 != 3) {
					_row2.A_C722 = 4;
				}
				_row2.A_C723 = 2;
			}
			if (Utility.DataFieldInputCheck(_row2.A_C722)) {
				_row2.C722 = 0;
			}
			if (Utility.DataFieldInputCheck(_row2.A_C723)) {
				_row2.C723 = 0;
			}
			_row2.C724 = Utility.NegativeToZero(_row2.C722 + _row2.C723);
			#endregion

			#region 配偶者控除区分・控除額
			_row2.C429 = "";
			_row2.C431 = 0;
			#endregion

			#region 本人の障害者控除・寡婦・ひとり親控除
			if (Utility.DataFieldInputCheck(_row2.A_C411)) {
				_row2.C411 = 0;
			}
			_row2.A_C727 = 2;
			_row2.A_C728 = 2;
			if (Utility.DataFieldInputCheck(_row2.A_C729)) {
				_row2.C729 = 0;
			}
			#endregion

			#region 勤労学生控除
			_row2.A_C727 = 2;
			_row2.A_C416 = 2;
			if (Utility.DataFieldInputCheck(_row2.A_C417)) {
				_row2.C417 = 0;
			}
			#endregion

			#region 注記
			_row2.C734 = "";
			#endregion

			#region ■年調年税額計算
			_row5.C1052 = "";
			// This method runs only when C1051 is not 1, and Calculate sets only 0 or 1, so the
			// inner test holds. The note appears when A_C1001 is 0 or 4 and any of C326, C327 or
			// C328 is nonzero.
			if (_row5.A_C1001 == 0 || _row5.A_C1001 == 4) {
				if (_row5.C1051 == 0) {
					if (_row1.C326 != 0 || _row1.C327 != 0 || _row1.C328 != 0) {
						// 前職分の金額がある場合は注記を表示する
						_row5.C1052 = "(注)年末調整の対象とならないため、" + Environment.NewLine + " 　 前職分の金額は含まれておりません。";
					} else {
						_row5.C1052 = "";
					}
				} else {
					_row5.C1052 = "";
				}
			} else {
				_row5.C1052 = "";
			}

			_row5.C1010 = 0;
			_row5.C1011 = 0;
			_row5.C1012 = 0;
			_row5.C1013 = 0;
			_row5.C1014 = 0;
			_row5.C1064 = 0;
			_row5.C1015 = 0;
			_row5.C1049 = 0;
			_row5.C1016 = 0;
			_row5.C1017 = 0;
			_row5.C1018 = 0;

			// C1022 is still truncated here, and both C1045 and C1046 get attribute 1.
			_row5.C1022 = Utility.RoundDown(_row5.C1022, 2);
			if (Utility.DataFieldInputCheck(_row5.A_C1044)) {
				_row5.C1044 = 0;
			}

			// 年税額
			if (Utility.DataFieldInputCheck(_row5.A_C1023)) {
				_row5.C1023 = 0;
			}
			_row5.A_C1045 = 1;
			_row5.A_C1046 = 1;

			if (Utility.DataFieldInputCheck(_row5.A_C1024)) {
				_row5.C1024 = 0;
			}
			#endregion

			#region 過不足額
			if (Utility.DataFieldInputCheck(_row5.A_C1025)) {
				_row5.C1025 = 0;
			}

			if (Utility.DataFieldInputCheck(_row5.A_C1027)) {
				_row5.C1027 = 0;
			}
			if (Utility.DataFieldInputCheck(_row5.A_C1028)) {
				_row5.C1028 = 0;
			}
			if (Utility.DataFieldInputCheck(_row5.A_C1030)) {
				_row5.C1030 = 0;
			}
			#endregion

			#region 基礎控除申告書等のクリア
			_row8.C1905 = "";
			_row8.C1906 = "";
			_row8.C1907 = "";
			_row8.C1961 = "";
			_row8.C1962 = "";
			_row8.C1909 = "";
			_row8.C1910 = "";

			_row8.C1981 = "";
			_row8.C1982 = "";
			_row8.C1983 = "";
			_row8.C1984 = "";
			_row8.C1985 = "";
			_row8.C1986 = "";
			_row8.C1987 = "";
			_row8.C1988 = "";
			_row8.C1989 = "";
			_row8.C1990 = "";
			_row8.C1991 = "";
			_row8.C1992 = "";
			_row8.C1911 = "";
			_row8.C1912 = 0;
			_row8.C1913 = "";
			_row8.C1914 = "";
			if (Utility.DataFieldInputCheck(_row8.A_C1915)) {
				_row8.C1915 = "";
			}
			_row8.C1916 = "";
			_row8.C1917 = 0;
			_row8.C1918 = 0;
			_row8.C1919 = 0;
			_row8.C1971 = "";
			_row8.C1972 = 0;
			_row8.C1920 = "";
			_row8.C1921 = "";
			_row8.C1926 = "";
			_row8.C1927 = "";
			_row8.C1928 = "";
			_row8.C1929 = "";
			_row8.C1993 = "";
			_row8.C1994 = "";
			_row8.C1995 = "";
			_row8.C1996 = "";
			_row8.C1997 = "";
			_row8.C1930 = "";
			_row8.C1931 = 0;
			_row8.C1932 = 0;
			_row8.C1955 = "";

			// The ten 特定親族 blocks are blanked exactly as CalculateYoken1 does under a nonzero
			// flag.
			for (int li = 0; li <= 9; li++) {
                int colNo_ = 20 * li;
				_row8[string.Format("C{0}", 2001 + colNo_)] = "";
				_row8[string.Format("C{0}", 2002 + colNo_)] = "";
				_row8[string.Format("C{0}", 2003 + colNo_)] = "";
				_row8[string.Format("C{0}", 2004 + colNo_)] = "";
				_row8[string.Format("C{0}", 2005 + colNo_)] = 0;
				_row8[string.Format("C{0}", 2006 + colNo_)] = 0;
				_row8[string.Format("C{0}", 2007 + colNo_)] = 0;
				_row8[string.Format("C{0}", 2008 + colNo_)] = "";
				_row8[string.Format("C{0}", 2009 + colNo_)] = 0;
				_row8[string.Format("C{0}", 2010 + colNo_)] = "";
				_row8[string.Format("C{0}", 2011 + colNo_)] = "";
				_row8[string.Format("C{0}", 2012 + colNo_)] = 0M;
				_row8[string.Format("C{0}", 2013 + colNo_)] = "";
				_row8[string.Format("C{0}", 2014 + colNo_)] = 0M;
				_row8[string.Format("C{0}", 2015 + colNo_)] = "";
			}
            #endregion

			#region 過不足額を調整する支給回へ転記
			if (Utility.DataFieldInputCheck(_row1.A_C282)) {
				_row1.C282 = 0;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C283)) {
				_row1.C283 = 0;
			}

			if (Utility.DataFieldInputCheck(_row1.A_C285)) {
				_row1.C285 = 0;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C286)) {
				_row1.C286 = 0;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C287)) {
				_row1.C287 = 0;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C288)) {
				_row1.C288 = 0;
			}
			if (Utility.DataFieldInputCheck(_row1.A_C289)) {
				_row1.C289 = 0;
			}
			#endregion

			#region C642
			// For C401 values 0, 1 and 2, the test compares C1005 plus C326 with 10,950,000 and
			// C427 with 950,000. Other C401 values give an empty string.
			if (Utility.DataFieldInputCheck(_row2.A_C642)) {
				if (_row2.C401 == 0 || _row2.C401 == 1 || _row2.C401 == 2) {
					if (string.IsNullOrEmpty(_row2.C1517) && _row2.C421 != "" && 0 <= _row2.C420) {
						_row2.C642 = _row5.C1005 + _row1.C326 <= 10950000 && _row2.C427 <= 950000 ? "有" : "無";
					} else {
						_row2.C642 = "無";
					}
				} else {
					_row2.C642 = string.Empty;
				}
			}
			#endregion
		}
		#endregion

		#region 共通算式
		/// <summary>
		/// Attribute for a disability value: 1 when keisan_ is not empty or income exceeds the
		/// flag's ceiling, and 2 when income is within it. For example, flag 1 with income 500,000
		/// gives 1.
		/// </summary>
		private byte GetDoukyoKubunAtr(byte flg_, decimal kingaku_, string keisan_) {
			if (!string.IsNullOrEmpty(keisan_)) {
				return 1;
			}

			decimal syotokuKingaku = flg_ == 0 ? 580000 : 480000;
			if (kingaku_ <= syotokuKingaku) {
				return 2;
			}

			return 1;
		}

		/// <summary>
		/// Returns 2 only when keisan_ is empty, income is within the ceiling, the person is not
		/// the spouse, and the age is at least 70 with 同居. For example, age 72 with any other
		/// cohabitation value gives 1.
		/// </summary>
		private byte GetFuyoukubunAtr(byte flg_, decimal kingaku_, bool isHaigusya, int nenrei_, string kubun_, string keisan_) {
			if (!string.IsNullOrEmpty(keisan_)) {
				return 1;
			}

			decimal syotokuKingaku = flg_ == 0 ? 580000 : 480000;

			if (kingaku_ > syotokuKingaku) {
				return 1;
			}

			if (isHaigusya) {
				return 1;
			}

			if (nenrei_ >= 70 && kubun_ == "同居") {
				return 2;
			}

			return 1;
		}

		/// <summary>
		/// Category from income and age; a non-empty keisan_ always gives an empty string. Within
		/// the ceiling and at age 0 or more: under 16 is 年少, 16 to 18 is 一般, 19 to 22 is 特定扶養 and
		/// 23 to 69 is 一般. From 70, an empty kubun_ gives 老人 and any other value 老親等. Negative ages
		/// give an empty string.
		/// </summary>
		public static string GetFuyouKubun(byte flg_, decimal kingaku_, int nenrei_, string kubun_, string keisan_) {
			string A;
			A = "";
			if (string.IsNullOrEmpty(keisan_)) {
				if (flg_ == 0) {
					if (kingaku_ <= 580000) {
						if (nenrei_ >= 0) {
							if (nenrei_ < 16) {
								A = "年少";
							} else if (nenrei_ >= 16 && nenrei_ < 19) {
								A = "一般";
							} else if (nenrei_ >= 19 && nenrei_ < 23) {
								A = "特定扶養";
							} else if (nenrei_ >= 23 && nenrei_ < 70) {
								A = "一般";
							} else if (nenrei_ >= 70 && kubun_ == "") {
								A = "老人";
							} else {
								A = "老親等";
							}
						}
					} else if (kingaku_ <= 1230000 && nenrei_ >= 19 && nenrei_ < 23) {
						// Only under flag 0 can income above 580,000 and up to 1,230,000 at age 19
						// to 22 produce 特定親族. For example, age 20 with income 900,000 gives 特定親族
						// under flag 0 and an empty string under flag 1.
						A = "特定親族";
					}
				} else {
					if (kingaku_ <= 480000 && nenrei_ >= 0) {
						if (nenrei_ < 16) {
							A = "年少";
						} else if (nenrei_ >= 16 && nenrei_ < 19) {
							A = "一般";
						} else if (nenrei_ >= 19 && nenrei_ < 23) {
							A = "特定扶養";
						} else if (nenrei_ >= 23 && nenrei_ < 70) {
							A = "一般";
						} else if (nenrei_ >= 70 && kubun_ == "") {
							A = "老人";
						} else {
							A = "老親等";
						}
					}
				}
			} else {
				A = "";
			}
			return A;
		}

		/// <summary>
		/// Amount by category. Under flag 0 a 特定親族 amount steps down through the income bands:
		/// 1,080,000 falls in Y110万以下 and gives 210,000, while bands up to 580,000 or above
		/// 1,230,000 give 0. Any category not listed, including 年少, gives 0.
		/// </summary>
		private decimal GetFuyoKoujyoGaku(byte kaiseimaeFlg_, string fuyouKubun_, string doukyoKubun_, string syougaisyaKubun_,
				decimal syotokuKingaku) {

			decimal algo;
			algo = 0;

			if (kaiseimaeFlg_ == 0) {
				switch (fuyouKubun_) {
					case "老親等":
						algo = 580000;
						break;
					case "老人":
						algo = 480000;
						break;
					case "特定扶養":
						algo = 630000;
						break;
					case "一般":
						algo = 380000;
						break;
					case "特定親族":
						switch (GetSyotokuStep(syotokuKingaku)) {
							case SyotokuStep.Y85万以下:
								algo = 630000;
								break;
							case SyotokuStep.Y90万以下:
								algo = 610000;
								break;
							case SyotokuStep.Y95万以下:
								algo = 510000;
								break;
							case SyotokuStep.Y100万以下:
								algo = 410000;
								break;
							case SyotokuStep.Y105万以下:
								algo = 310000;
								break;
							case SyotokuStep.Y110万以下:
								algo = 210000;
								break;
							case SyotokuStep.Y115万以下:
								algo = 110000;
								break;
							case SyotokuStep.Y120万以下:
								algo = 60000;
								break;
							case SyotokuStep.Y123万以下:
								algo = 30000;
								break;
							default:
								break;
						}
						break;
					default:
						break;
				}
			} else {
				switch (fuyouKubun_) {
					case "老親等":
						algo = 580000;
						break;
					case "老人":
						algo = 480000;
						break;
					case "特定扶養":
						algo = 630000;
						break;
					case "一般":
						algo = 380000;
						break;
					default:
						break;
				}
			}

			return algo;
		}

		/// <summary>
		/// Each band includes its upper edge: 850,000 gives Y85万以下 and 850,001 gives Y90万以下.
		/// Everything up to 580,000 is Y58万以下, and everything above 1,230,000 is Y123万超.
		/// </summary>
		private SyotokuStep GetSyotokuStep(decimal syotokuKingaku_) {
			if (syotokuKingaku_ > 580000) {
                if (syotokuKingaku_ <= 850000) {
                    return SyotokuStep.Y85万以下;
                }
                else if (syotokuKingaku_ <= 900000) {
                    return SyotokuStep.Y90万以下;
                }
                else if (syotokuKingaku_ <= 950000) {
                    return SyotokuStep.Y95万以下;
                }
                else if (syotokuKingaku_ <= 1000000) {
                    return SyotokuStep.Y100万以下;
                }
                else if (syotokuKingaku_ <= 1050000) {
                    return SyotokuStep.Y105万以下;
                }
                else if (syotokuKingaku_ <= 1100000) {
                    return SyotokuStep.Y110万以下;
                }
                else if (syotokuKingaku_ <= 1150000) {
                    return SyotokuStep.Y115万以下;
                }
                else if (syotokuKingaku_ <= 1200000) {
                    return SyotokuStep.Y120万以下;
                }
                else if (syotokuKingaku_ <= 1230000) {
                    return SyotokuStep.Y123万以下;
                }
                else {
                    return SyotokuStep.Y123万超;
                }
			} else {
				return SyotokuStep.Y58万以下;
			}
		}

		/// <summary>
		/// Tiers are rounded with Utility.RoundUp to 0 digits. With the flag: up to 30,000
		/// unchanged, up to 60,000 half plus 15,000, up to 120,000 a quarter plus 30,000, then
		/// 60,000. Without it, tiers at 20,000, 40,000 and 80,000 are capped at 40,000. For
		/// example, 50,000 gives 40,000 with the flag and 32,500 without. Amounts at or below the
		/// first edge, negatives included, come back unchanged.
		/// </summary>
		private decimal GetShinHokenKoujoGaku( DataManager D,  DB.KOBETU2Row row2_, decimal kingaku_) {
			bool flg = GetShinHokenKoujoFlg(D, row2_);

			decimal algo = kingaku_;

			if (flg) {
				if (algo > 30000) {
					if (algo <= 60000) {
						algo = Utility.RoundUp((algo * 0.5M) + 15000, 0);
					} else if (algo <= 120000) {
						algo = Utility.RoundUp((algo * 0.25M) + 30000, 0);
					} else {
						algo = 60000;
					}
				}
			} else {
				if (algo > 20000) {
					if (algo <= 40000) {
						algo = Utility.RoundUp(algo * 0.5M + 10000, 0);
					} else if (algo <= 80000) {
						algo = Utility.RoundUp(algo * 0.25M + 20000, 0);
					} else {
						algo = 40000;
					}
				}
			}
			return algo;
		}

		/// <summary>
		/// True only for X_NENBUN 8, and only when a dependent code C1535 plus 20*li or a relative
		/// code C1761 plus 30*li is one of 4, 5, 8 or 9. The first match returns at once.
		/// </summary>
		private bool GetShinHokenKoujoFlg( DataManager D,  DB.KOBETU2Row row2_) {
			if (D["X_NENBUN"].I == 8) {
				List<string> sCds = new List<string>() { "4", "5", "8", "9" };

				for (int li = 0; li <= 9; li++) {
                    int colNo_ = 20 * li;
                    if (sCds.Contains(row2_[string.Format("C{0}", 1535 + colNo_)].ToString())) {
						return true;
					}
				}
                for (int li = 0; li <= 3; li++) {
                    int colNo_ = 30 * li;
                    if (sCds.Contains(row2_[string.Format("C{0}", 1761 + colNo_)].ToString())) {
                        return true;
                    }
                }
            }
			return false;
		}

		// 障害者控除額（一般：27万円、特別：40万円、同居特別：75万円）
		private decimal GetSyougaiKoujyoGaku(int Nenbun_, string[] SyougaisyaKubun_, string[] doukyoKubun_) {
			// The two arrays are read in parallel, so doukyoKubun_ must be at least as long as
			// SyougaisyaKubun_. Entries other than 一般 and 特別 add nothing. For example, two 一般
			// entries and one 特別 entry without 同居 give 540,000 + 400,000 = 940,000.
			decimal A;
			A = 0;

			int IPPAN_CNT;
			int TOKUBETU_BUNBU_CNT;
			int TOKUBETU_DOUKYO_CNT;

			IPPAN_CNT = 0;
			TOKUBETU_BUNBU_CNT = 0;
			TOKUBETU_DOUKYO_CNT = 0;

			for (int li = 0; li < SyougaisyaKubun_.Length; li++) {
				if (SyougaisyaKubun_[li] == "一般") {
					IPPAN_CNT ++;
				} else if (SyougaisyaKubun_[li] == "特別") {
					if (doukyoKubun_[li] != "同居") {
						TOKUBETU_BUNBU_CNT++;
					} else {
						if (doukyoKubun_[li] == "同居") {
							TOKUBETU_DOUKYO_CNT++;
						}
					}
				}
			}
			A = A + IPPAN_CNT * 270000;
			A = A + TOKUBETU_BUNBU_CNT * 400000;
			A = A + TOKUBETU_DOUKYO_CNT * 750000;
			return A;
		}

		/// <summary>
		/// Spouse special deduction for ③ and ④; empty inputs, ① and ② give 0. ③ depends on the
		/// letter alone. Under ④, Ｂ and Ｃ return from their own tables. Ａ returns 360,000 for
		/// 950,001 to 1,000,000 and otherwise leaves the switch and uses the table after it. For
		/// example, Ａ with 1,120,000 gives 210,000.
		/// </summary>
		private decimal GetSpecialExemptionForSpouse(string kubun1, string kubun2, decimal estimatedIncome) {
			if (kubun1 != "" && kubun2 != "") {
				if (kubun2 == "③") {
					switch (kubun1) {
						case "Ａ":
							return 380000;
						case "Ｂ":
							return 260000;
						case "Ｃ":
							return 130000;
						default:
							return 0;
					}
				} else if (kubun2 == "④") {
					switch (kubun1) {
						case "Ａ":
							if (950000 < estimatedIncome && estimatedIncome <= 1000000) {
								return 360000;
							}
							break;
						case "Ｂ":
							if (950000 < estimatedIncome && estimatedIncome <= 1000000) {
								return 240000;
							}
							if (estimatedIncome <= 1050000) {
								return 210000;
							} else if (estimatedIncome <= 1100000) {
								return 180000;
							} else if (estimatedIncome <= 1150000) {
								return 140000;
							} else if (estimatedIncome <= 1200000) {
								return 110000;
							} else if (estimatedIncome <= 1250000) {
								return 80000;
							} else if (estimatedIncome <= 1300000) {
								return 40000;
							} else if (estimatedIncome <= 1330000) {
								return 20000;
							} else {
								return 0;
							}
						case "Ｃ":
							if (950000 < estimatedIncome && estimatedIncome <= 1000000) {
								return 120000;
							}
							if (estimatedIncome <= 1050000) {
								return 110000;
							} else if (estimatedIncome <= 1100000) {
								return 90000;
							} else if (estimatedIncome <= 1150000) {
								return 70000;
							} else if (estimatedIncome <= 1200000) {
								return 60000;
							} else if (estimatedIncome <= 1250000) {
								return 40000;
							} else if (estimatedIncome <= 1300000) {
								return 20000;
							} else if (estimatedIncome <= 1330000) {
								return 10000;
							} else {
								return 0;
							}
						default:
							return 0;
					}
					if (estimatedIncome <= 1050000) {
						return 310000;
					} else if (estimatedIncome <= 1100000) {
						return 260000;
					} else if (estimatedIncome <= 1150000) {
						return 210000;
					} else if (estimatedIncome <= 1200000) {
						return 160000;
					} else if (estimatedIncome <= 1250000) {
						return 110000;
					} else if (estimatedIncome <= 1300000) {
						return 60000;
					} else if (estimatedIncome <= 1330000) {
						return 30000;
					} else {
						return 0;
					}
				}
				return 0;
			} else {
				return 0;
			}
		}
		#endregion
	}
}
