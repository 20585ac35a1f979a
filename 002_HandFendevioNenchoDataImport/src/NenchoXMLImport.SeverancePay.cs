/*
 * Copies one spouse or one dependent at a time from the imported XML into the
 * KARI_KOBETU_D_2_C19xx entries of a SyainData. The spouse is read from fixed keys in the whole
 * document, and each dependent is read from its own node. Both methods write the same keys, so
 * each call overwrites what an earlier call left, except C1906, which an unknown era code skips.
 * Codes become display text and long values go through LimitInputCheck. Five fields (C1916 to
 * C1918, C1921, C1922) are copied from the DataRow only when the row, isKubun4_ and the
 * same-person check all agree; otherwise they are blanked.
 */
#region using
using System.Data;
using System.Windows.Forms;
using System.Xml;

using Hand.Fendevio.NenchoDataImport.UI;
#endregion

namespace Hand.Fendevio.NenchoDataImport {
	public partial class NenchoXMLImport {
		#region 配偶者・扶養親族
		/// <summary>
		/// Fills the spouse entry from top-level xml001_C keys of doc_. row_ is used only to decide
		/// on, and supply, the carried-over fields.
		/// </summary>
		private void SetSeverancePayHaigusha(DataRow row_, Hand.Fendevio.NenchoDataImport.UI.SyainData syain_, XmlDocument doc_, bool isKubun4_) {
			// True when row_ has a C1902 value, or has a C1906 value with C1907 other than "0".
			// For example, C1902 "", C1906 "昭" and C1907 "0" give false. Together with isKubun4_
			// it gates the carry-over at the end.
			bool isTeishiSakiYou4 = (row_["C1902"].ToString() != "" || (row_["C1906"].ToString() != "" && row_["C1907"].ToString() != "0")) ? true : false;

			// C1900 records the isKubun4_ flag as "1" or "0".
			syain_.Data["KARI_KOBETU_D_2_C1900"] = isKubun4_ ? "1" : "0";

			// Both name fields pass 30 as LimitInputCheck's limit argument. For the spouse, C1903
			// is blank and C1904 is ○; the dependent method fills C1903 and blanks C1904 instead.
			syain_.Data["KARI_KOBETU_D_2_C1902"] = this.LimitInputCheck(30, GetXMLData(doc_, "xml001_C00040", "", 0), "KARI_KOBETU_D_2_C1902", syain_, 1, false);
			syain_.Data["KARI_KOBETU_D_2_C1901"] = this.LimitInputCheck(30, GetXMLData(doc_, "xml001_C00030", "", 0), "KARI_KOBETU_D_2_C1901", syain_, 1, false);
			syain_.Data["KARI_KOBETU_D_2_C1903"] = "";
			syain_.Data["KARI_KOBETU_D_2_C1904"] = "○";

			// 年月日
			switch (GetXMLData(doc_, "xml001_C00080", "", 0)) {
				// Era codes 1 to 5 map to 明, 大, 昭, 平 and 令. Any other code skips the assignment,
				// so C1906 keeps whatever syain_.Data already held.
				case "1":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "明";
					break;
				case "2":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "大";
					break;
				case "3":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "昭";
					break;
				case "4":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "平";
					break;
				case "5":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "令";
					break;
				default:
					break;
			}
			// Year, month and day are copied as given.
			syain_.Data["KARI_KOBETU_D_2_C1907"] = GetXMLData(doc_, "xml001_C00090", "", 0);
			syain_.Data["KARI_KOBETU_D_2_C1908"] = GetXMLData(doc_, "xml001_C00100", "", 0);
			syain_.Data["KARI_KOBETU_D_2_C1909"] = GetXMLData(doc_, "xml001_C00110", "", 0);

			// 住所・所在地
			syain_.Data["KARI_KOBETU_D_2_C1910"] = this.LimitInputCheck(40,
				GetXMLData(doc_, "xml001_C00170", "", 0) +
				GetXMLData(doc_, "xml001_C00180", "", 0) +
				GetXMLData(doc_, "xml001_C00190", "", 0), "KARI_KOBETU_D_2_C1910", syain_, 2, false);

			// 区分
			switch (GetXMLData(doc_, "xml001_C00270", "", 0)) {
				// Codes 2 and 3 both map to 特別, and any other value yields an empty string.
				case "1":
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "一般";
					break;
				case "2":
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "特別";
					break;
				case "3":
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "特別";
					break;
				default:
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "";
					break;
			}

			// C1913 is the difference of two XML amounts parsed by GetDecimal. For example, C00120
			// "500000" and C00121 "100000" give "400000".
			syain_.Data["KARI_KOBETU_D_2_C1913"] =
				(GetDecimal(GetXMLData(doc_, "xml001_C00120", "", 0))
				- GetDecimal(GetXMLData(doc_, "xml001_C00121", "", 0))).ToString();

			// Only code "1" marks the spouse; any other value leaves C1914 empty.
			syain_.Data["KARI_KOBETU_D_2_C1914"] = GetXMLData(doc_, "xml001_C00130", "", 0) == "1" ? "配偶者" : "";

			// 年月日及びその由
			syain_.Data["KARI_KOBETU_D_2_C1915"] = "";
			// A month of "0" leaves C1915 empty and skips the length check. Otherwise the date
			// text is built only when month or day is present, so "4" and "1" become "4月1日", and
			// the reason text is appended after it.
			if (GetXMLData(doc_, "xml001_C00210", "", 0) != "0") {
				if ((GetXMLData(doc_, "xml001_C00210", "", 0) + GetXMLData(doc_, "xml001_C00220", "", 0)) != "") {
					syain_.Data["KARI_KOBETU_D_2_C1915"] = GetXMLData(doc_, "xml001_C00210", "", 0) + "月" + GetXMLData(doc_, "xml001_C00220", "", 0) + "日";
				}
				// Codes 1, 2, 4, 5 and 6 append fixed words, 99 appends the free text in C00250,
				// and other codes append nothing. There is no case 3 here, unlike the dependent
				// method.
				switch (GetXMLData(doc_, "xml001_C00240", "", 0)) {
					case "1":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "結婚";
						break;
					case "2":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "離婚";
						break;
					case "4":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "死別";
						break;
					case "5":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "就職";
						break;
					case "6":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "離職";
						break;
					case "99":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += GetXMLData(doc_, "xml001_C00250", "", 0);
						break;
					default:
						break;
				}
				// The combined date and reason are checked once, with 20 as the limit argument.
				syain_.Data["KARI_KOBETU_D_2_C1915"] = this.LimitInputCheck(20, syain_.Data["KARI_KOBETU_D_2_C1915"], "KARI_KOBETU_D_2_C1915", syain_, 2, false);
			}

			// B00721 gives 寡婦 for 1, ひとり親 for 2, and empty for anything else.
			if (GetXMLData(doc_, "xml001_B00721", "", 0) == "1") {
				syain_.Data["KARI_KOBETU_D_2_C1950"] = "寡婦";
			} else if (GetXMLData(doc_, "xml001_B00721", "", 0) == "2") {
				syain_.Data["KARI_KOBETU_D_2_C1950"] = "ひとり親";
			} else {
				syain_.Data["KARI_KOBETU_D_2_C1950"] = "";
			}

			// 過年度と同一人物の場合は取り込む
			if (isKubun4_ && isTeishiSakiYou4 && IsDouituJinbutsuSeverancePayHaigusha(row_, doc_)) {
				// Because && short-circuits, IsDouituJinbutsuSeverancePayHaigusha runs only when
				// isKubun4_ and isTeishiSakiYou4 are both true. The five row_ values are then
				// copied as strings.
				syain_.Data["KARI_KOBETU_D_2_C1916"] = row_["C1916"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1917"] = row_["C1917"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1918"] = row_["C1918"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1921"] = row_["C1921"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1922"] = row_["C1922"].ToString();
			} else {
				// Blanking in every other case stops values from an earlier call staying in
				// syain_.
				syain_.Data["KARI_KOBETU_D_2_C1916"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1917"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1918"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1921"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1922"] = "";
			}
		}

		/// <summary>
		/// Fills the same keys for one dependent, reading xml001_D keys from fuyoSinzokuNode_.
		/// </summary>
		private void SetSeverancePayFuyoSinzoku(DataRow row_, Hand.Fendevio.NenchoDataImport.UI.SyainData syain_, XmlNode fuyoSinzokuNode_, XmlDocument doc_, bool isKubun4_) {
			bool isTeishiSakiYou4 = (row_["C1902"].ToString() != "" || (row_["C1906"].ToString() != "" && row_["C1907"].ToString() != "0")) ? true : false;
			// Evaluated once, whatever isKubun4_ is, and reused by the three carry-over checks
			// below.
			bool isDouituJinbutsu = IsDouituJinbutsuSeverancePayFuyoSinzoku(row_, fuyoSinzokuNode_);

			syain_.Data["KARI_KOBETU_D_2_C1900"] = isKubun4_ ? "1" : "0";

			syain_.Data["KARI_KOBETU_D_2_C1902"] = this.LimitInputCheck(30, GetXMLData(fuyoSinzokuNode_, "xml001_D00030"), "KARI_KOBETU_D_2_C1902", syain_, 1, false);
			syain_.Data["KARI_KOBETU_D_2_C1901"] = this.LimitInputCheck(30, GetXMLData(fuyoSinzokuNode_, "xml001_D00020"), "KARI_KOBETU_D_2_C1901", syain_, 1, false);
			// The relation text comes from GetZokgaraName applied to D00060 and D00070, with 8 as
			// the limit argument.
			syain_.Data["KARI_KOBETU_D_2_C1903"] = LimitInputCheck(8, GetZokgaraName(GetXMLData(fuyoSinzokuNode_, "xml001_D00060"), GetXMLData(fuyoSinzokuNode_, "xml001_D00070")), "KARI_KOBETU_D_2_C1903", syain_, 1, false);
			syain_.Data["KARI_KOBETU_D_2_C1904"] = "";

			// 年月日
			switch (GetXMLData(fuyoSinzokuNode_, "xml001_D00100")) {
				// Same era mapping as for the spouse. An unknown code leaves C1906 untouched,
				// though the carry-over below may still replace it.
				case "1":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "明";
					break;
				case "2":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "大";
					break;
				case "3":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "昭";
					break;
				case "4":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "平";
					break;
				case "5":
					syain_.Data["KARI_KOBETU_D_2_C1906"] = "令";
					break;
				default:
					break;
			}
			// 過年度と同一人物の場合は過年度の情報を設定する
			if (isKubun4_ && isTeishiSakiYou4 && isDouituJinbutsu) {
				// When the carry-over applies, era and year come from row_ C2271 and C2272 instead
				// of the XML. Month and day below always come from the node.
				syain_.Data["KARI_KOBETU_D_2_C1906"] = row_["C2271"].ToString();
			}

			// 年
			syain_.Data["KARI_KOBETU_D_2_C1907"] = GetXMLData(fuyoSinzokuNode_, "xml001_D00110");
			// 過年度と同一人物の場合は過年度の情報を設定する
			if (isKubun4_ && isTeishiSakiYou4 && isDouituJinbutsu) {
				syain_.Data["KARI_KOBETU_D_2_C1907"] = row_["C2272"].ToString();
			}

			// 月、日
			syain_.Data["KARI_KOBETU_D_2_C1908"] = GetXMLData(fuyoSinzokuNode_, "xml001_D00120");
			syain_.Data["KARI_KOBETU_D_2_C1909"] = GetXMLData(fuyoSinzokuNode_, "xml001_D00130");

			// 住所・所在地
			syain_.Data["KARI_KOBETU_D_2_C1910"] = this.LimitInputCheck(40,
				GetXMLData(fuyoSinzokuNode_, "xml001_D00260") +
				GetXMLData(fuyoSinzokuNode_, "xml001_D00270") +
				GetXMLData(fuyoSinzokuNode_, "xml001_D00280"), "KARI_KOBETU_D_2_C1910", syain_, 2, false);

			// 区分
			switch (GetXMLData(fuyoSinzokuNode_, "xml001_D00300")) {
				case "1":
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "一般";
					break;
				case "2":
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "特別";
					break;
				case "3":
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "特別";
					break;
				default:
					syain_.Data["KARI_KOBETU_D_2_C1912"] = "";
					break;
			}

			// Same subtraction as for the spouse, using D00160 minus D00161.
			syain_.Data["KARI_KOBETU_D_2_C1913"] =
				(GetDecimal(GetXMLData(fuyoSinzokuNode_, "xml001_D00160"))
				- GetDecimal(GetXMLData(fuyoSinzokuNode_, "xml001_D00161"))).ToString();

			syain_.Data["KARI_KOBETU_D_2_C1914"] = "";
			// A reason label is written only when D00170 is "1" and D00171 is 1 to 4; otherwise
			// C1914 stays empty.
			if (GetXMLData(fuyoSinzokuNode_, "xml001_D00170") == "1") {
				switch (GetXMLData(fuyoSinzokuNode_, "xml001_D00171")) {
					case "1":
						syain_.Data["KARI_KOBETU_D_2_C1914"] = "30歳未満又は70歳以上";
						break;
					case "2":
						syain_.Data["KARI_KOBETU_D_2_C1914"] = "留学";
						break;
					case "3":
						syain_.Data["KARI_KOBETU_D_2_C1914"] = "障害者";
						break;
					case "4":
						syain_.Data["KARI_KOBETU_D_2_C1914"] = "38万円以上の支払";
						break;
					default:
						break;
				}
			}

			// 年月日及びその由
			syain_.Data["KARI_KOBETU_D_2_C1915"] = "";
			// Same date-and-reason build as for the spouse, with D00520 as month and D00530 as
			// day.
			if (GetXMLData(fuyoSinzokuNode_, "xml001_D00520") != "0") {
				if ((GetXMLData(fuyoSinzokuNode_, "xml001_D00520") + GetXMLData(fuyoSinzokuNode_, "xml001_D00530")) != "") {
					syain_.Data["KARI_KOBETU_D_2_C1915"] = GetXMLData(fuyoSinzokuNode_, "xml001_D00520") + "月" + GetXMLData(fuyoSinzokuNode_, "xml001_D00530") + "日";
				}
				// Adds code 3, 出産, which the spouse switch lacks; 99 appends the free text in
				// D00560.
				switch (GetXMLData(fuyoSinzokuNode_, "xml001_D00550")) {
					case "1":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "結婚";
						break;
					case "2":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "離婚";
						break;
					case "3":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "出産";
						break;
					case "4":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "死別";
						break;
					case "5":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "就職";
						break;
					case "6":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += "離職";
						break;
					case "99":
						syain_.Data["KARI_KOBETU_D_2_C1915"] += GetXMLData(fuyoSinzokuNode_, "xml001_D00560");
						break;
					default:
						break;
				}
				syain_.Data["KARI_KOBETU_D_2_C1915"] = this.LimitInputCheck(20, syain_.Data["KARI_KOBETU_D_2_C1915"], "KARI_KOBETU_D_2_C1915", syain_, 2, false);
			}

			// Read from doc_, not the node, so every dependent of one document gets the same C1950
			// label as the spouse.
			if (GetXMLData(doc_, "xml001_B00721", "", 0) == "1") {
				syain_.Data["KARI_KOBETU_D_2_C1950"] = "寡婦";
			} else if (GetXMLData(doc_, "xml001_B00721", "", 0) == "2") {
				syain_.Data["KARI_KOBETU_D_2_C1950"] = "ひとり親";
			} else {
				syain_.Data["KARI_KOBETU_D_2_C1950"] = "";
			}

			// 過年度と同一人物の場合は取り込む
			if (isKubun4_ && isTeishiSakiYou4 && isDouituJinbutsu) {
				// Same carry-over as for the spouse, using the precomputed isDouituJinbutsu;
				// otherwise the five fields are blanked.
				syain_.Data["KARI_KOBETU_D_2_C1916"] = row_["C1916"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1917"] = row_["C1917"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1918"] = row_["C1918"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1921"] = row_["C1921"].ToString();
				syain_.Data["KARI_KOBETU_D_2_C1922"] = row_["C1922"].ToString();
			} else {
				syain_.Data["KARI_KOBETU_D_2_C1916"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1917"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1918"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1921"] = "";
				syain_.Data["KARI_KOBETU_D_2_C1922"] = "";
			}
		}
		#endregion
	}
}
