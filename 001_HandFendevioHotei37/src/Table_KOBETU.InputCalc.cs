/*
 * Recalculates derived columns of the active KOBETU2 row after one of its input fields changes.
 * The switch on fieldNo_ picks a block of columns. Each block merges value_ for the edited field
 * with the row's stored values for the rest. It then writes ages, category labels, attribute flags
 * or "同居" between BeginEdit and EndEdit, and refreshes the list control that shows those columns.
 * D.InvokeEvent is false while a block writes and true again afterwards, and exceptions inside a
 * block's try are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// Table_KOBETUクラスのフォーム
	/// </summary>
	public partial class Table_KOBETU : FormMDIBaseHotei, IHoteiGamen2
	{
		/// <summary>
		/// 個別のFAメソッド
		/// </summary>
		/// <param name="value_">値</param>
		/// <param name="fieldNo_">フィールドNo</param>
		private void InputCalc(string value_, string fieldNo_)
		{
			#region " コントロール転記-計算 "

			switch (fieldNo_) {

#region " D_2 1～10+6 計算 "
				case "KOBETU_D_2_C1960":
				case "KOBETU_D_2_C1961":
				case "KOBETU_D_2_C425":
				case "KOBETU_D_2_C426":
				case "KOBETU_D_2_C427":
				case "KOBETU_D_2_C1517":   
					// When C1960 changes while laComboBox2_1 or laComboBox2_4 has focus with
					// nothing selected, this break leaves the whole switch, so nothing is
					// recalculated or refreshed and InvokeEvent is never touched.
					if (fieldNo_ == "KOBETU_D_2_C1960") {
						if ((laComboBox2_1.ContainsFocus && laComboBox2_1.SelectedIndex == -1) || (laComboBox2_4.ContainsFocus && laComboBox2_4.SelectedIndex == -1)){
							break;
						}
					}

					Hand.Fendevio.Hotei37.DB.KOBETU2Row kobetu2d_200_Row = (DB.KOBETU2Row)GetActiveRow();

					// Because the catch swallows every exception, execution always reaches the
					// line after the finally that sets InvokeEvent back to true.
					base.D.InvokeEvent = false;
					try {

						// Each toi value is value_ only for the field being edited and the stored
						// row value otherwise; numeric fields are converted with GetStringToInt or
						// GetStringToDecimal.
						string toiC1960 = (fieldNo_ == "KOBETU_D_2_C1960" ? value_ : kobetu2d_200_Row.C1960);
						int toiC1961 = (fieldNo_ == "KOBETU_D_2_C1961" ? GetStringToInt(value_) : kobetu2d_200_Row.C1961);
						int toiC425 = (fieldNo_ == "KOBETU_D_2_C425" ? GetStringToInt(value_) : kobetu2d_200_Row.C425);
						int toiC426 = (fieldNo_ == "KOBETU_D_2_C426" ? GetStringToInt(value_) : kobetu2d_200_Row.C426);
						decimal toiC427 = (fieldNo_ == "KOBETU_D_2_C427" ? GetStringToDecimal(value_) : kobetu2d_200_Row.C427);
						string toiC1517 = (fieldNo_ == "KOBETU_D_2_C1517" ? value_ : kobetu2d_200_Row.C1517);

						kobetu2d_200_Row.BeginEdit();

						// 生年月日を西暦にし、西暦にて年齢を計算
						HoteiUtility.SetBirthdayEraYear(kobetu2d_200_Row, toiC1960, toiC1961, toiC425, toiC426, "C423", "C424");
						// SetBirthdayEraYear is told to write into C423 and C424, so the birth
						// year inputs are re-read from those two columns before the age is
						// computed; C425 and C426 pass through unchanged.
						toiC1960 = kobetu2d_200_Row.C423;
						toiC1961 = kobetu2d_200_Row.C424;

						// The age is computed against D["X_NENBUN"] and stored in C420, and later
						// checks treat a negative age as unusable.
						int age = HoteiUtility.GetNenrei(toiC1960, toiC1961, toiC425, toiC426, D["X_NENBUN"].I);
						kobetu2d_200_Row.C420 = age;

						// 要件額：C1925が0のときは58万、それ以外は48万
						if (!string.IsNullOrEmpty(toiC1517) || (toiC427 > (kobetu2d_200_Row.C1925 == 0 ? ((decimal)580000) : ((decimal)480000))))  {
							kobetu2d_200_Row.C429 = "";
							kobetu2d_200_Row.C430 = "";
							kobetu2d_200_Row.A_C429 = 1;
							kobetu2d_200_Row.A_C430 = 1;
						}
						else {

							// Otherwise C430 is cleared only if its flag was already 1 or the age
							// is -1. C430's flag then becomes 2, so a C430 entered while the flag
							// was 2 survives.
							kobetu2d_200_Row.A_C429 = 1;
							if (kobetu2d_200_Row.A_C430 == 1) {
								kobetu2d_200_Row.C430 = "";
							}

							if (age == -1) {
								kobetu2d_200_Row.C430 = "";
							}
							kobetu2d_200_Row.A_C430 = 2;
						}

						// C428 is set to "同居" on every edit except those of C427 or C1517, and
						// only when an age could be computed.
						if ((fieldNo_ != "KOBETU_D_2_C427") && (fieldNo_ != "KOBETU_D_2_C1517") && (0 <= age)) {
							kobetu2d_200_Row.C428 = "同居";
						}

						DataRow[] rowsKOBETU5 = null;
						DB.KOBETU5Row kobetuRow51 = null;
						// Only the first KOBETU5 and KOBETU8 rows sharing this row's VIEWIDX are
						// used. If either table has none, C429 keeps whatever the branch above
						// left.
						rowsKOBETU5 = base.D.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", kobetu2d_200_Row.VIEWIDX), "");
						if (rowsKOBETU5.Length != 0) {
							kobetuRow51 = (DB.KOBETU5Row)rowsKOBETU5[0];
						}

						DataRow[] rowsKOBETU8 = null;
						DB.KOBETU8Row kobetuRow81 = null;
						rowsKOBETU8 = base.D.T.Tables["KOBETU8"].Select(string.Format("VIEWIDX = {0}", kobetu2d_200_Row.VIEWIDX), "");
						if (rowsKOBETU8.Length != 0) {
							kobetuRow81 = (DB.KOBETU8Row)rowsKOBETU8[0];
						}

						if ((kobetuRow51 != null) && (kobetuRow81 != null))
						{
							decimal yokenCalc1 = (kobetu2d_200_Row.C1925 == 0 ? ((decimal)580000) : ((decimal)480000));	// C1925が0のときは58万、それ以外は48万
							string shogaiC429 = "";
							if (CalculateKOBETU1.IsYoken1(kobetuRow51)) {
								// When D["KKIHON_T_1_1_19"] is 0, the KOBETU8 columns C1952 and
								// C1953 must be zero; otherwise this row's C731 and C732 must be.
								// C1517 must be empty in both cases.
								if (((D["KKIHON_T_1_1_19"].I == 0) && (kobetuRow81.C1952 == 0) && (kobetuRow81.C1953 == 0) && string.IsNullOrEmpty(toiC1517)) || ((D["KKIHON_T_1_1_19"].I != 0) && (kobetu2d_200_Row.C731 == 0) && (kobetu2d_200_Row.C732 == 0) && string.IsNullOrEmpty(toiC1517))) {

									// With C724 at most 10000000, C429 becomes "老人" at age 70 or
									// more, or "一般", when income is within the limit. It becomes
									// "配偶者特別" above the limit up to 1330000: for example, C1925 =
									// 1 and an income of 1000000 gives 480000 < 1000000 ≤ 1330000.
									if (kobetu2d_200_Row.C724 <= ((decimal)10000000)) {

										// This compares toiC427, which holds the value just
										// entered when C427 itself is being edited.
										if ((toiC427 <= yokenCalc1) && (0 <= age)){
											shogaiC429 = (70 <= age ? "老人" : "一般");
										}
										else if ((yokenCalc1 < toiC427) && (toiC427 <= ((decimal)1330000)) && (0 <= age)){
											shogaiC429 = "配偶者特別";
										}
									}

								}

							}
							// C429 is overwritten here whenever both related rows exist, so any
							// failed condition above leaves it empty.
							kobetu2d_200_Row.C429 = shogaiC429;
						}
					}
					catch {
					} finally {
						// EndEdit runs even after a swallowed exception, committing the columns
						// written up to that point.
						kobetu2d_200_Row.EndEdit();
					}
     
					base.D.InvokeEvent = true;
					// These columns are shown in rowList2_1 when X_NENBUN is 7 or less and in
					// rowList2_4 otherwise.
					if (D["X_NENBUN"].I <= 7) {
						rowList2_1.Refresh();
					}
					else {
						rowList2_4.Refresh();
					}
					break;
#endregion

#region " D_2 1～10 計算 "

				case "KOBETU_D_2_C1520":
				case "KOBETU_D_2_C1540":
				case "KOBETU_D_2_C1560":
				case "KOBETU_D_2_C1580":
				case "KOBETU_D_2_C1600":
				case "KOBETU_D_2_C1620":
				case "KOBETU_D_2_C1640":
				case "KOBETU_D_2_C1660":
				case "KOBETU_D_2_C1680":
				case "KOBETU_D_2_C1700":

					// 個別計算
					Hand.Fendevio.Hotei37.DB.KOBETU2Row kobetu2d_202_Row = (DB.KOBETU2Row)GetActiveRow();

					base.D.InvokeEvent = false;
					try {

						string nameFd = Hand.Fendevio.Lambda.Utility.GetColumnName(fieldNo_);

						// The four digits after the first character of the column name are shifted
						// by 19, so a column name C1520 gives C1539 and C1540 gives C1559. The
						// result names the column whose content and A_ flag follow this field.
						string fC1519 = "C" + (1539 + int.Parse(nameFd.Substring(1, 4)) - 1520);

						kobetu2d_202_Row.BeginEdit();

						// An empty value_ clears the target column and sets its flag to 1; any
						// other value sets the flag to 2 and leaves the target's content as it is.
						if (string.IsNullOrEmpty(value_)) {
							kobetu2d_202_Row["A_" + fC1519] = (byte)1;
							kobetu2d_202_Row[fC1519] = "";
						}
						else {
							kobetu2d_202_Row["A_" + fC1519] = (byte)2;
						}

					}
					catch {
					} finally {
						kobetu2d_202_Row.EndEdit();
					}

					base.D.InvokeEvent = true;
					rowList2_5.Refresh();
					break;
#endregion

#region " D_2 2～10 ～488 計算 "

				case "KOBETU_D_2_C1980":
				case "KOBETU_D_2_C1981":
				case "KOBETU_D_2_C445":
				case "KOBETU_D_2_C446":
				case "KOBETU_D_2_C447":
				case "KOBETU_D_2_C1537":
				case "KOBETU_D_2_C2000":
				case "KOBETU_D_2_C2001":
				case "KOBETU_D_2_C465":
				case "KOBETU_D_2_C466":
				case "KOBETU_D_2_C467":
				case "KOBETU_D_2_C1557":
				case "KOBETU_D_2_C2020":
				case "KOBETU_D_2_C2021":
				case "KOBETU_D_2_C485":
				case "KOBETU_D_2_C486":
				case "KOBETU_D_2_C487":
				case "KOBETU_D_2_C1577":
				case "KOBETU_D_2_C2040":
				case "KOBETU_D_2_C2041":
				case "KOBETU_D_2_C505":
				case "KOBETU_D_2_C506":
				case "KOBETU_D_2_C507":
				case "KOBETU_D_2_C1597":
				case "KOBETU_D_2_C2060":
				case "KOBETU_D_2_C2061":
				case "KOBETU_D_2_C525":
				case "KOBETU_D_2_C526":
				case "KOBETU_D_2_C527":
				case "KOBETU_D_2_C1617":
				case "KOBETU_D_2_C2080":
				case "KOBETU_D_2_C2081":
				case "KOBETU_D_2_C545":
				case "KOBETU_D_2_C546":
				case "KOBETU_D_2_C547":
				case "KOBETU_D_2_C1637":
				case "KOBETU_D_2_C2100":
				case "KOBETU_D_2_C2101":
				case "KOBETU_D_2_C565":
				case "KOBETU_D_2_C566":
				case "KOBETU_D_2_C567":
				case "KOBETU_D_2_C1657":
				case "KOBETU_D_2_C2120":
				case "KOBETU_D_2_C2121":
				case "KOBETU_D_2_C585":
				case "KOBETU_D_2_C586":
				case "KOBETU_D_2_C587":
				case "KOBETU_D_2_C1677":
				case "KOBETU_D_2_C2140":
				case "KOBETU_D_2_C2141":
				case "KOBETU_D_2_C605":
				case "KOBETU_D_2_C606":
				case "KOBETU_D_2_C607":
				case "KOBETU_D_2_C1697":
				case "KOBETU_D_2_C2160":
				case "KOBETU_D_2_C2161":
				case "KOBETU_D_2_C625":
				case "KOBETU_D_2_C626":
				case "KOBETU_D_2_C627":
				case "KOBETU_D_2_C1717":

					// 個別計算
					Hand.Fendevio.Hotei37.DB.KOBETU2Row kobetu2d_201_Row = (DB.KOBETU2Row)GetActiveRow();

					base.D.InvokeEvent = false;
					try {

						string nameFd = Hand.Fendevio.Lambda.Utility.GetColumnName(fieldNo_);
						
						// Every column of the entry is offset by subC, which is 20 per step of
						// GetKobetu2N. When that yields 1, subC is 20 and the inputs are C2000,
						// C2001, C465, C466, C467 and C1557, the labels of the second group of
						// cases.
						int n = GetKobetu2N(fieldNo_);
						int subC = n * 20;
						
						// C1 is this entry's C441-series column, compared below with the column
						// named by C1920.
						string C1 = "C" + (441 + subC);

						string fC420 = "C" + (440 + subC);
						string fC1960 = "C" + (1980 + subC);

						string fC423 = "C" + (443 + subC);
						string fC1961 = "C" + (1981 + subC);

						string fC424 = "C" + (444 + subC);
						string fC425 = "C" + (445 + subC);
						string fC426 = "C" + (446 + subC);
						string fC427 = "C" + (447 + subC);
						string fC428 = "C" + (448 + subC);
						string fC429 = "C" + (449 + subC);
						string fC430 = "C" + (450 + subC);
						string fC1517 = "C" + (1537 + subC);
						string fC1519 = "C" + (1539 + subC);

						// As in the first block, only the edited field comes from value_. The
						// others are read through the string indexer and cast to int or decimal.
						string toi_C1960 = ("KOBETU_D_2_" + fC1960 == fieldNo_ ? value_ : kobetu2d_201_Row[fC1960].ToString());
						int toi_C1961 = ("KOBETU_D_2_" + fC1961 == fieldNo_ ? GetStringToInt(value_) : ((int)kobetu2d_201_Row[fC1961]));
						int toi_C425 = ("KOBETU_D_2_" + fC425 == fieldNo_ ? GetStringToInt(value_) : ((int)kobetu2d_201_Row[fC425]));
						int toi_C426 = ("KOBETU_D_2_" + fC426 == fieldNo_ ? GetStringToInt(value_) : ((int)kobetu2d_201_Row[fC426]));
						decimal toi_C427 = ("KOBETU_D_2_" + fC427 == fieldNo_ ? GetStringToDecimal(value_) : ((decimal)kobetu2d_201_Row[fC427]));
						string toi_C1517 = ("KOBETU_D_2_" + fC1517 == fieldNo_ ? value_ : kobetu2d_201_Row[fC1517].ToString());

						kobetu2d_201_Row.BeginEdit();

						// 生年月日を西暦にし、西暦にて年齢を計算
						HoteiUtility.SetBirthdayEraYear(kobetu2d_201_Row, toi_C1960, toi_C1961, toi_C425, toi_C426, fC423, fC424);
						// SetBirthdayEraYear writes this entry's fC423 and fC424, which are read
						// back before the age is computed and stored in fC420.
						toi_C1960 = (string)kobetu2d_201_Row[fC423];
						toi_C1961 = (int)kobetu2d_201_Row[fC424];

						int age = HoteiUtility.GetNenrei(toi_C1960, toi_C1961, toi_C425, toi_C426, D["X_NENBUN"].I);
						kobetu2d_201_Row[fC420] = age;
						
						// 要件額：C1925が0のときは58万、それ以外は48万
						decimal yokenCalcR1 = ((byte)kobetu2d_201_Row["C1925"] == 0 ? ((decimal)580000) : ((decimal)480000));
						// Above the limit or with fC1517 filled, fC430 is cleared and flagged 1,
						// and a "障害者" in fC1519 is removed. C1914 also loses "障害者" when C1920
						// names this entry's C1 column and A_C1914 is Selection.
						if (!string.IsNullOrEmpty(toi_C1517) || (toi_C427 > yokenCalcR1)){
							kobetu2d_201_Row[fC430] = "";
							kobetu2d_201_Row["A_" + fC430] = (byte)1;
							if ((string)kobetu2d_201_Row[fC1519] == "障害者") {
								kobetu2d_201_Row[fC1519] = "";
							}
							string junNoC450 = Hand.Fendevio.Lambda.Utility.GetColumnName((string)kobetu2d_201_Row["C1920"]);
							if ((junNoC450 == C1) && ((Hand.Fendevio.Lambda.FieldAttribute)kobetu2d_201_Row["A_C1914"] == Hand.Fendevio.Lambda.FieldAttribute.Selection) && ((string)kobetu2d_201_Row["C1914"] == "障害者")) {
								kobetu2d_201_Row["C1914"] = "";
							}

						}
						else {
							
							// fC428 becomes "同居" only when the edited column is not fC427, the age
							// is valid, and the edit is not one of the ten C1537-series fields.
							// Its flag is set to 2 regardless.
							if (((nameFd != fC427) && (0 <= age)) && !(new List<string>() { "KOBETU_D_2_C1537", "KOBETU_D_2_C1557", "KOBETU_D_2_C1577", "KOBETU_D_2_C1597", "KOBETU_D_2_C1617", "KOBETU_D_2_C1637", "KOBETU_D_2_C1657", "KOBETU_D_2_C1677", "KOBETU_D_2_C1697", "KOBETU_D_2_C1717" }.Contains(fieldNo_))){
								kobetu2d_201_Row[fC428] = "同居";
							}
							kobetu2d_201_Row["A_" + fC428] = (byte)2;
							
							// fC429's flag is 2 only for an age of 70 or more with fC428 equal to
							// "同居"; every other case sets it to 1.
							if (70 <= age){
								if (kobetu2d_201_Row[fC428].ToString() == "同居") {
									kobetu2d_201_Row["A_" + fC429] = (byte)2;
								}
								else {
									kobetu2d_201_Row["A_" + fC429] = (byte)1;
								}
							}
							else {
								kobetu2d_201_Row["A_" + fC429] = (byte)1;
							}
							// fC430 is cleared only when its flag was 1 before this edit, then the
							// flag becomes 2.
							if ((byte)kobetu2d_201_Row["A_" + fC430] == 1) {
								kobetu2d_201_Row[fC430] = "";
							}
							
							kobetu2d_201_Row["A_" + fC430] = (byte)2;
						}

						// fC429 gets a label from age and income only when fC1517 is empty;
						// otherwise it is cleared and flagged 1.
						if (string.IsNullOrEmpty(toi_C1517)) {
								
							if ((toi_C427 <= yokenCalcR1) && (0 <= age)){
								
								// Within the limit, ages below 16, 16 to 18, 19 to 22 and 23 to 69
								// give "年少", "一般", "特定扶養" and "一般". For example, age 20 gives
								// "特定扶養".
								if (age < 16){
									kobetu2d_201_Row[fC429] = "年少";
								}
								else if (age < 19){
									kobetu2d_201_Row[fC429] = "一般";
								}
								else if (age < 23){
									kobetu2d_201_Row[fC429] = "特定扶養";
								}
								else if (age < 70){
									kobetu2d_201_Row[fC429] = "一般";
								}
								else if (kobetu2d_201_Row[fC429].ToString() != "老人") {
									if (kobetu2d_201_Row[fC428].ToString() == "同居") {
										kobetu2d_201_Row[fC429] = "老親等";
									}
									else {
										kobetu2d_201_Row[fC429] = "老人";
									}
								}
								
							}
							else if (((byte)kobetu2d_201_Row["C1925"] == 0) && (yokenCalcR1 < toi_C427) && (toi_C427 <= ((decimal)1230000)) && (19 <= age) && (age < 23)) {
								kobetu2d_201_Row[fC429] = "特定親族";
							}
							else {
								// A negative age, or an income outside both ranges, clears fC429
								// and flags it 1.
								kobetu2d_201_Row["A_" + fC429] = (byte)1;
								kobetu2d_201_Row[fC429] = "";
							}
							
						}
						else {
							kobetu2d_201_Row["A_" + fC429] = (byte)1;
							kobetu2d_201_Row[fC429] = "";
						}
					}
					catch {
					} finally {
						kobetu2d_201_Row.EndEdit();
					}
     
					base.D.InvokeEvent = true;
					if (D["X_NENBUN"].I <= 7) {
						rowList2_1.Refresh();
					}
					else {
						rowList2_4.Refresh();
					}
					break;
#endregion

#region " D_2 2～10 800"

				case "KOBETU_D_2_C448":
				case "KOBETU_D_2_C468":
				case "KOBETU_D_2_C488":
				case "KOBETU_D_2_C508":
				case "KOBETU_D_2_C528":
				case "KOBETU_D_2_C548":
				case "KOBETU_D_2_C568":
				case "KOBETU_D_2_C588":
				case "KOBETU_D_2_C608":
				case "KOBETU_D_2_C628":

					// 個別計算
					Hand.Fendevio.Hotei37.DB.KOBETU2Row kobetu2d_201_Row8 = (DB.KOBETU2Row)GetActiveRow();

					base.D.InvokeEvent = false;
					try {

						// 以下の場合には「老人」「老親等」を自動計算
						// 収入金額が要件額(C1925が0のときは58万、それ以外は48万)以下の場合
						// 年齢が70歳以上の場合

						string C1 = Hand.Fendevio.Lambda.Utility.GetColumnName(fieldNo_).Substring(0, 3);
						
						// The three-character prefix of the column name, e.g. C46 for C468, gives
						// C460, C467 and C469. The block above writes these as fC420 and fC429 and
						// reads C467 as fC427.
						string fC2050 = C1 + "0";
						string fC1915 = C1 + "7";
						string fC2060 = C1 + "9";
						
						int toiC2050 = (int)kobetu2d_201_Row8[fC2050];
						decimal toiC1915 = (decimal)kobetu2d_201_Row8[fC1915];

						kobetu2d_201_Row8.BeginEdit();

						decimal yokenCalcC1915 = ((byte)kobetu2d_201_Row8["C1925"] == 0 ? ((decimal)580000) : ((decimal)480000));
						// Within the limit at age 70 or more, an empty value_ sets the category to
						// "老人" and any non-empty value sets "老親等", not only "同居".
						if ((toiC1915 <= yokenCalcC1915) && (70 <= toiC2050)){
							kobetu2d_201_Row8[fC2060] = (value_ == "" ? "老人" : "老親等");
						}

						// "同居老親等(同居老人を除く)"チェック
						if (toiC2050 >= 70) {
							if (value_ == "同居") {
								kobetu2d_201_Row8["A_" + fC2060] = (byte)2;
							}
							else {
								kobetu2d_201_Row8["A_" + fC2060] = (byte)1;
							}
						}
						else {
							kobetu2d_201_Row8["A_" + fC2060] = (byte)1;
						}

					}
					catch {
					} finally {
						kobetu2d_201_Row8.EndEdit();
					}
     
					base.D.InvokeEvent = true;
					if (D["X_NENBUN"].I <= 7) {
						rowList2_1.Refresh();
					}
					else {
						rowList2_4.Refresh();
					}
					break;
#endregion

#region " D_2 5～10 ・ D_3 計算 "
				case "KOBETU_D_2_C1742":
				case "KOBETU_D_2_C1772":
				case "KOBETU_D_2_C1802":
				case "KOBETU_D_2_C1832":

					// 個別計算
					Hand.Fendevio.Hotei37.DB.KOBETU2Row kobetu2d_203_Row1 = (DB.KOBETU2Row)GetActiveRow();

					base.D.InvokeEvent = false;
					try {
						kobetu2d_203_Row1.BeginEdit();

						// The first four characters plus "4" name the sibling column, so C1742
						// gives C1744 and C1772 gives C1774. A non-empty value sets it to "同居"; an
						// empty value leaves it unchanged.
						string C1 = Hand.Fendevio.Lambda.Utility.GetColumnName(fieldNo_).Substring(0, 4) + "4";
						if (value_ != "") {
							kobetu2d_203_Row1[C1] = "同居";
						}
					}
					catch {
					} finally {
						kobetu2d_203_Row1.EndEdit();
					}
     
					base.D.InvokeEvent = true;
					rowList2_5.Refresh();
					break;
#endregion

#region " D_3 計算 "
				case "KOBETU_D_2_C1750":
				case "KOBETU_D_2_C1780":
				case "KOBETU_D_2_C1810":
				case "KOBETU_D_2_C1840":

					// 個別計算
					Hand.Fendevio.Hotei37.DB.KOBETU2Row kobetu2d_204_Row = (DB.KOBETU2Row)GetActiveRow();
					base.D.InvokeEvent = false;
					try {
						kobetu2d_204_Row.BeginEdit();

						// The same rule applies with suffix "2": C1750 gives C1752 and C1840 gives
						// C1842.
						string C1 = Hand.Fendevio.Lambda.Utility.GetColumnName(fieldNo_).Substring(0, 4) + "2";
						if (value_ != "") {
							kobetu2d_204_Row[C1] = "同居";
						}
					}
					catch {
					} finally {
						kobetu2d_204_Row.EndEdit();
					}
     
					base.D.InvokeEvent = true;
					rowList2_5.Refresh();
					break;
#endregion
			}
			#endregion
		}

	}
}
