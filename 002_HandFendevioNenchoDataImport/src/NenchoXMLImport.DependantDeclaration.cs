/*
 * Reads one employee's dependent-deduction declaration from a zip package and stages its values in
 * syain_.Data under KARI_* keys. The XML is loaded first and the load outcome is classified. Its
 * version and identity fields are then checked against the employee's payroll row from the KOBETU2
 * table. On a match, the code writes the spouse fields, matches dependents and insurance-amount
 * persons into ten and four payroll slots, picks one severance-deduction person, builds the
 * free-text columns, and applies specific-relative data from xml008. It also reads the spouse
 * (Haigusha) and income (Shotoku) import results, so those must be set before the call. On
 * failure, it downgrades any other imported form to CAUTION.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Hand.Fendevio.NenchoDataImport.UI;
using static Hand.Fendevio.NenchoDataImport.UI.Cyohyo;

namespace Hand.Fendevio.NenchoDataImport
{
    /// <summary>
    /// 扶養控除XMLのデータをインポートするクラス
    /// </summary>
    public partial class NenchoXMLImport
    {
        #region 扶養控除XML読用（メイン）

        /// <summary>
        /// 扶養控除XML読取（メイン）
        /// </summary>
        /// <param name="syain_">取込対象の従業員</param>
        /// <param name="zipFile_">読込元のZIPファイル</param>
        /// <param name="xml008">特定親族XMLのデータ</param>
        /// <returns>取込に成功した場合true</returns>
        private bool ImportFuyoKoujyo(Hand.Fendevio.NenchoDataImport.UI.SyainData syain_, NenchoZipFile zipFile_, xml008 xml008)
        {
            // Any step that fails sets ret to false, and later stages check it before running. Its
            // final value decides whether the success section or the failure section runs at the
            // end.
            bool ret = true;
            // Stays null when the package has no declaration of this kind; the check after the try
            // block depends on that.
            XmlDocument fuyoDocument = null;    // 扶養控除XML読込用XMLDocumentクラス

            #region 扶養控除XML読込

            try
            {
                // ReportType.Fuyo picks the dependent declaration out of the package, and Nen
                // gives the year to read.
                fuyoDocument = zipFile_.GetXmlDocument(ReportType.Fuyo, Nen);
            }
            catch (Exception ex)
            {
                // File-not-found, directory-not-found and bad-password errors go up to the caller
                // unhandled; any other read failure is recorded here as a load error for this
                // employee only.
                if (ex is FileNotFoundException ||
                    ex is DirectoryNotFoundException ||
                    ex is Ionic.Zip.BadPasswordException)
                {
                    // A bare throw keeps the original exception and stack trace for the caller, so
                    // these three cases never reach the per-employee error handling below.
                    throw;
                }
                // Marks only this form as NG. ret set to false then skips every later read, and at
                // the end it sends the other forms into the failure downgrade.
                syain_.Fuyo.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.FuyoKoujyo, ErrManager.ErrType.BreakFile);
                ret = false;
            }

            // A null document with no exception means the package holds no declaration of this
            // kind, so the result is None rather than Error and nothing further is read.
            if (ret == true && fuyoDocument == null)
            {
                // Because ret becomes false here, the failure section at the end still runs, so
                // imported spouse, income or specific-relative results are downgraded even when no
                // dependent declaration exists.
                syain_.Fuyo.XMLResult = NenchoDataResult.Nothing;
                ret = false;
            }

            #endregion

            if (ret == true)
            {
                // Everything from the version check to the end of the fill-in is inside this try.
                // An exception anywhere, including dr_row[0] on an empty selection, lands in the
                // catch below as a BreakFile error.
                try
                {
                    #region バージョン、従業員コード、氏名、個人番号チェック

                    // 扶養控除XMLのバージョンチェック
                    if (IsVersionErr(GetXMLData(fuyoDocument, "ver")))
                    {
                        // The version error does not stop the identity checks that follow, so one
                        // file can carry a version error and mismatch errors together.
                        syain_.Fuyo.XMLResult = NenchoDataResult.NG;
                        EManager.SetErr(ErrManager.FormType.FuyoKoujyo, ErrManager.ErrType.MismatchVer);
                        ret = false;
                    }

                    // 従業員コード、氏名、個人番号のチェック
                    string tmp_Id = GetXMLData(fuyoDocument, "xml001_F00070");   // 扶養控除XMLの従業員コード
                    // Both name forms are read so that the comparison below can accept a match on
                    // either the kanji or the kana form.
                    string tmp_Kana = GetXMLData(fuyoDocument, "xml001_B00150"); // 扶養控除XMLの氏名（カナ）
                    string tmp_Name = GetXMLData(fuyoDocument, "xml001_B00160"); // 扶養控除XMLの氏名（漢字）
                    string tmp_Number = GetXMLData(fuyoDocument, "xml001_B00250");  // 扶養控除XMLの個人番号
                    // The three corporate-number fields are compared one by one against payroll
                    // columns C403, C404 and C405 in the identity check.
                    string tmp_CorpNo = GetXMLData(fuyoDocument, "xml001_B00260");  // 扶養控除XMLの法人番号
                    string tmp_CorpNo2 = GetXMLData(fuyoDocument, "xml001_B00270"); // 扶養控除XMLの法人番号
                    string tmp_CorpNo3 = GetXMLData(fuyoDocument, "xml001_B00280"); // 扶養控除XMLの法人番号

                    // 従業員を特定する
                    System.Data.DataRow[] dr_row = HoteiDataSet.Tables["KOBETU2"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");

                    // The name passes if either the kanji or the kana form matches, but the code
                    // and all four numbers must match exactly as strings.
                    if (tmp_Id != syain_.Id ||
                        ((!IsCompareName(tmp_Name, syain_.Name)) && (!IsCompareName(tmp_Kana, syain_.Kana))) ||
                        tmp_Number != dr_row[0]["C419"].ToString() ||
                        tmp_CorpNo != dr_row[0]["C403"].ToString() ||
                        tmp_CorpNo2 != dr_row[0]["C404"].ToString() ||
                        tmp_CorpNo3 != dr_row[0]["C405"].ToString())
                    {
                        // dr_row comes from KOBETU2 rows whose VIEWIDX equals syain_.C1, sorted by
                        // VIEWIDX, and only the first row is used from here on. This NG also makes
                        // the fill-in gate below fail.
                        syain_.Fuyo.XMLResult = NenchoDataResult.NG;
                        // Each mismatch gets its own error entry, so one file can raise several
                        // errors at once.
                        if (tmp_Id != syain_.Id)
                        {
                            // The code is compared as plain strings, so a difference in leading
                            // zeros or whitespace counts as a mismatch.
                            EManager.SetErr(ErrManager.FormType.FuyoKoujyo, ErrManager.ErrType.MismatchPersonalInfoID);
                        }

                        if ((!IsCompareName(tmp_Name, syain_.Name)) && (!IsCompareName(tmp_Kana, syain_.Kana)))
                        {
                            // This is raised only when both the kanji and the kana comparisons
                            // fail, the same rule as in the outer condition.
                            EManager.SetErr(ErrManager.FormType.FuyoKoujyo, ErrManager.ErrType.MismatchPersonalInfoName);
                        }

                        if (tmp_Number != dr_row[0]["C419"].ToString() ||
                            tmp_CorpNo != dr_row[0]["C403"].ToString() ||
                            tmp_CorpNo2 != dr_row[0]["C404"].ToString() ||
                            tmp_CorpNo3 != dr_row[0]["C405"].ToString())
                        {
                            // Any one of the personal number or the three corporate numbers
                            // differing raises this single shared entry, not one entry per field.
                            EManager.SetErr(ErrManager.FormType.FuyoKoujyo, ErrManager.ErrType.MismatchPersonalInfoDate);
                        }

                        // ret stays false, so the failure section runs even though the catch is
                        // never reached.
                        ret = false;
                    }

                    #endregion

                    // 不整合がない場合は取得する
                    if (syain_.Fuyo.XMLResult == NenchoDataResult.OK)
                    {

                        // These three lists start empty and are filled by CreateFuyoSinzokuList
                        // further down. They are read again in the severance section after the
                        // slot assignment, which works on its own separate lists.
                        List<XmlNode> FuyoSeverenceList = new List<XmlNode>();      // 退職控除配偶者・扶養親族リスト
                        List<XmlNode> FuyoSinzokuList = new List<XmlNode>();        // 所得控除配偶者・扶養親族リスト
                        List<XmlNode> FusyoHokanShotokuList = new List<XmlNode>();  // 所得控除配偶者・扶養親族・保険金等の額リスト

                        #region ここから記入情報

                        // 旧姓
                        string xml001_B00180 = GetXMLData(fuyoDocument, "xml001_B00180");
                        // The value is split only when it is exactly 7 characters, as 3 then 4, so
                        // "ABCDEFG" gives "ABC" and "DEFG"; any other length leaves both fields
                        // empty.
                        syain_.Data["KARI_KSYAIN_D_1_C16"] = xml001_B00180.Length == 7 ? xml001_B00180.Substring(0, 3) : "";
                        syain_.Data["KARI_KSYAIN_D_1_C17"] = xml001_B00180.Length == 7 ? xml001_B00180.Substring(3, 4) : "";

                        // 住民票住所
                        syain_.Data["KARI_KSYAIN_D_1_C18"] = LimitInputCheck(40,
                                                    GetXMLData(fuyoDocument, "xml001_B00200") +
                                                    GetXMLData(fuyoDocument, "xml001_B00210") +
                                                    GetXMLData(fuyoDocument, "xml001_B00220"),
                                                    "KARI_KSYAIN_D_1_C18", syain_, 2, false);

                        // 障害者
                        syain_.Data["KARI_KOBETU_D_2_C720"] = (GetXMLData(fuyoDocument, "xml001_C00001") == "1") ? "1" : "0";
                        // C720 and C721 are set from the same code: "1" sets C720, while "0" or
                        // "2" sets C721.
                        syain_.Data["KARI_KOBETU_D_2_C721"] = (GetXMLData(fuyoDocument, "xml001_C00001") == "0" ||
                                                              GetXMLData(fuyoDocument, "xml001_C00001") == "2") ? "1" : "0";

                        // 障害者の個人事項
                        syain_.Data["KARI_KOBETU_D_2_C407"] = LimitInputCheck(30, GetXMLData(fuyoDocument, "xml001_B00300"), "KARI_KOBETU_D_2_C407", syain_, 1, false);
                        // The relationship text is built by GetZokgaraName from two codes and then
                        // limited to 8 characters.
                        syain_.Data["KARI_KOBETU_D_2_C408"] = LimitInputCheck(8, GetZokgaraName(GetXMLData(fuyoDocument, "xml001_B00320"),
                                                              GetXMLData(fuyoDocument, "xml001_B00330")), "KARI_KOBETU_D_2_C408", syain_, 1, false);
                        // Each code maps to a pair of one-hot flags. "1" sets the first flag, "2"
                        // sets the second, and any other value, including empty, leaves both at
                        // "0".
                        syain_.Data["KARI_KOBETU_D_2_C409"] = (GetXMLData(fuyoDocument, "xml001_B00370") == "1") ? "1" : "0";
                        syain_.Data["KARI_KOBETU_D_2_C410"] = (GetXMLData(fuyoDocument, "xml001_B00370") == "2") ? "1" : "0";
                        // Same one-hot pattern as B00370: B00480 "1" gives C727 "1", "2" gives
                        // C728 "1", and anything else gives both "0".
                        syain_.Data["KARI_KOBETU_D_2_C727"] = (GetXMLData(fuyoDocument, "xml001_B00480") == "1") ? "1" : "0";
                        syain_.Data["KARI_KOBETU_D_2_C728"] = (GetXMLData(fuyoDocument, "xml001_B00480") == "2") ? "1" : "0";
                        // Any non-empty value in B00610 marks this flag; the same value is written
                        // into the C635 text further down.
                        syain_.Data["KARI_KOBETU_D_2_C416"] = (GetXMLData(fuyoDocument, "xml001_B00610") != "") ? "1" : "0";

                        // 配偶者データの記入
                        string fuyu_Type = GetXMLData(fuyoDocument, "xml001_C00010");

                        // Set to true only when the spouse is judged to be the person already held
                        // in the payroll row. When it is true, the personal number, era, year and
                        // C1502 to C1508 come from payroll instead of from the XML.
                        bool v4001Kanasiflg = false;
                        // When the spouse declaration was imported, spouse details come from that
                        // form; otherwise they come from this declaration, or from the payroll
                        // record if neither has a spouse.
                        if (syain_.Haigusha.XMLResult == NenchoDataResult.OK)
                        {
                            // Xml004Data holds the spouse declaration's values keyed by xml004
                            // names, which is why this branch reads from it instead of from
                            // fuyoDocument.
                            syain_.Data["KARI_KOBETU_D_2_C421"] = LimitInputCheck(30, Xml004Data["xml004_D00020"], "KARI_KOBETU_D_2_C421", syain_, 1, false);    // 個人の氏名（漢字）
                            syain_.Data["KARI_KOBETU_D_2_C1503"] = LimitInputCheck(30, Xml004Data["xml004_D00010"], "KARI_KOBETU_D_2_C1503", syain_, 1, false);  // 個人の氏名（カナ）

                            // 配偶者が同一人物かどうか
                            v4001Kanasiflg = IsDouituJinbutsuHaigushaXMLari(dr_row[0]);
                            // The personal number is never taken from the XML. It is copied from
                            // payroll only for the same person and left empty otherwise, and C1518
                            // below then carries AttentionMyNumber.
                            syain_.Data["KARI_KOBETU_D_2_C422"] = v4001Kanasiflg ? dr_row[0]["C422"].ToString() : ""; // 個人の個人番号

                            // 生年月日
                            string tmp_Gengo = Xml004Data["xml004_D00060"];
                            // An unknown era code leaves C423 unchanged.
                            switch (tmp_Gengo)
                            {
                                // For example, xml004_D00060 "4" writes 平 to C423, unless the
                                // payroll override just below replaces it.
                                case "1":
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = "明";
                                    break;
                                case "2":
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = "大";
                                    break;
                                case "3":
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = "昭";
                                    break;
                                case "4":
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = "平";
                                    break;
                                case "5":
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = "令";
                                    break;
                                default:
                                    break;
                            }
                            // The payroll era always overrides the code-derived era for the same
                            // person.
                            if (v4001Kanasiflg == true)
                            {
                                syain_.Data["KARI_KOBETU_D_2_C423"] = dr_row[0]["C1960"].ToString();
                            }
                            // The year is first taken from the spouse form and is then replaced by
                            // payroll C1961 when v4001Kanasiflg is true.
                            syain_.Data["KARI_KOBETU_D_2_C424"] = Xml004Data["xml004_D00070"];
                            if (v4001Kanasiflg == true)
                            {
                                syain_.Data["KARI_KOBETU_D_2_C424"] = dr_row[0]["C1961"].ToString();
                            }
                            // Month, day and C427 are copied from the spouse form as they are,
                            // with no payroll override, unlike the era and year.
                            syain_.Data["KARI_KOBETU_D_2_C425"] = Xml004Data["xml004_D00080"];
                            syain_.Data["KARI_KOBETU_D_2_C426"] = Xml004Data["xml004_D00090"];
                            syain_.Data["KARI_KOBETU_D_2_C427"] = Xml004Data["xml004_D00260"];

                            // 別居配偶者
                            syain_.Data["KARI_KOBETU_D_2_C1519"] = (Xml004Data["xml004_D00120"] == "0" && GetXMLData(fuyoDocument, "xml001_C00270") == "3") ? "1" : "0";

                            // For example, xml004_D00120 "0" with C00270 "3" sets C1519 to "1"
                            // above, so C428 becomes 同居 even though the spouse form does not say
                            // living together.
                            if (Xml004Data["xml004_D00120"] == "1" || syain_.Data["KARI_KOBETU_D_2_C1519"] == "1")
                            {
                                syain_.Data["KARI_KOBETU_D_2_C428"] = "同居";
                            }
                            else
                            {
                                syain_.Data["KARI_KOBETU_D_2_C428"] = "";
                            }

                            // The three address parts are joined with no separator before the
                            // 80-character limit is applied.
                            syain_.Data["KARI_KOBETU_D_2_C433"] = LimitInputCheck(80,
                                                        Xml004Data["xml004_D00130"] +
                                                        Xml004Data["xml004_D00140"] +
                                                        Xml004Data["xml004_D00150"],
                                                        "KARI_KOBETU_D_2_C433", syain_, 1, false);

                            // 配偶者の控除対象の判定
                            if (GetDecimal(Xml004Data["xml004_E00010"]).ToString() != "0")
                            {
                                // The deduction amount E00010 takes priority over the
                                // special-deduction amount E00020. When both amounts are zero,
                                // C429 is not written in this branch and keeps whatever value it
                                // had before.
                                syain_.Data["KARI_KOBETU_D_2_C429"] = Xml004Data["xml004_D00160"] == "1" ? "配偶者控除（老人）" : "配偶者控除（一般）";
                            }
                            else if (GetDecimal(Xml004Data["xml004_E00020"]).ToString() != "0")
                            {
                                syain_.Data["KARI_KOBETU_D_2_C429"] = "配偶者特別控除";
                            }

                            // C430 is written only for these declaration types; for other types it
                            // keeps its earlier value.
                            if (fuyu_Type == "0" ||
                                fuyu_Type == "2" ||
                                fuyu_Type == "5" ||
                                fuyu_Type == "7")
                            {
                                // The C00270 code comes from the dependent declaration, not from
                                // the spouse form, even in this branch.
                                string acciFlg = GetXMLData(fuyoDocument, "xml001_C00270");
                                switch (acciFlg)
                                {
                                    case "1":
                                        syain_.Data["KARI_KOBETU_D_2_C430"] = "一般";
                                        break;
                                    case "2":
                                        syain_.Data["KARI_KOBETU_D_2_C430"] = "特別";
                                        break;
                                    case "3":
                                        syain_.Data["KARI_KOBETU_D_2_C430"] = "同居特別";
                                        break;
                                    default:
                                        syain_.Data["KARI_KOBETU_D_2_C430"] = "";
                                        break;
                                }
                            }

                            // Maru is written when D00170 is "1", and the same condition controls
                            // the remittance text in C1501 below.
                            syain_.Data["KARI_KOBETU_D_2_C1500"] = Xml004Data["xml004_D00170"] == "1" ? Maru : "";

                            // Cleared first so that a spouse without the D00170 flag never keeps
                            // an earlier remittance text.
                            syain_.Data["KARI_KOBETU_D_2_C1501"] = "";
                            if (Xml004Data["xml004_D00170"] == "1")
                            {
                                syain_.Data["KARI_KOBETU_D_2_C1501"] = Xml004Data["xml004_D00190"];

                                // GetTuukaTani appends a currency suffix built from D00210 and
                                // D00220 to the amount in D00190, and the joined text is then
                                // limited to 20 characters.
                                syain_.Data["KARI_KOBETU_D_2_C1501"] += GetTuukaTani(Xml004Data["xml004_D00210"], Xml004Data["xml004_D00220"]);
                                syain_.Data["KARI_KOBETU_D_2_C1501"] = LimitInputCheck(20, syain_.Data["KARI_KOBETU_D_2_C1501"], "KARI_KOBETU_D_2_C1501", syain_, 1, false);
                            }
                            // Reset so that a previous value cannot survive when the month code is
                            // "0".
                            syain_.Data["KARI_KOBETU_D_2_C434"] = "";
                            // A month "0" means no change entry, so C434 stays empty; otherwise
                            // month and day are prefixed when at least one of them is present,
                            // e.g. "4" and "1" give "4月1日".
                            if (GetXMLData(fuyoDocument, "xml001_C00210") != "0")
                            {
                                // When both month and day are empty, the date prefix is skipped,
                                // but the event text below is still appended to the empty C434.
                                if (GetXMLData(fuyoDocument, "xml001_C00210") + GetXMLData(fuyoDocument, "xml001_C00220") != "")
                                {
                                    syain_.Data["KARI_KOBETU_D_2_C434"] = GetXMLData(fuyoDocument, "xml001_C00210") + "月" + GetXMLData(fuyoDocument, "xml001_C00220") + "日";
                                }

                                // Code "99" appends the free text from C00250 instead of a fixed
                                // word, and an unknown code appends nothing.
                                string eventCode = GetXMLData(fuyoDocument, "xml001_C00240");
                                // This list has no "3"; the branch without a spouse form also
                                // accepts "3" as 出産.
                                switch (eventCode)
                                {
                                    case "1":
                                        syain_.Data["KARI_KOBETU_D_2_C434"] += "結婚";
                                        break;
                                    case "2":
                                        syain_.Data["KARI_KOBETU_D_2_C434"] += "離婚";
                                        break;
                                    case "4":
                                        syain_.Data["KARI_KOBETU_D_2_C434"] += "死別";
                                        break;
                                    case "5":
                                        syain_.Data["KARI_KOBETU_D_2_C434"] += "就職";
                                        break;
                                    case "6":
                                        syain_.Data["KARI_KOBETU_D_2_C434"] += "離職";
                                        break;
                                    case "99":
                                        syain_.Data["KARI_KOBETU_D_2_C434"] += GetXMLData(fuyoDocument, "xml001_C00250");
                                        break;
                                    default:
                                        break;
                                }

                                // The 40-character limit is applied to the joined date and event
                                // text, for example "4月1日結婚".
                                syain_.Data["KARI_KOBETU_D_2_C434"] = LimitInputCheck(40, syain_.Data["KARI_KOBETU_D_2_C434"], "KARI_KOBETU_D_2_C434", syain_, 1, false);
                            }

                            // The print-suppression condition differs from the one used when there
                            // is no spouse form; the two sets of type codes are not
                            // interchangeable.
                            syain_.Data["KARI_KOBETU_D_2_C1504"] = (fuyu_Type != "1" &&
                                                                        fuyu_Type != "2" &&
                                                                        fuyu_Type != "6" &&
                                                                        fuyu_Type != "7" &&
                                                                        GetXMLData(fuyoDocument, "xml001_C00040") != "") ? "印刷しない" : "";
                            // These five columns and the personal number above are kept from
                            // payroll only for the same person; otherwise they are blanked.
                            syain_.Data["KARI_KOBETU_D_2_C1502"] = v4001Kanasiflg ? dr_row[0]["C1502"].ToString() : "";
                            syain_.Data["KARI_KOBETU_D_2_C1505"] = v4001Kanasiflg ? dr_row[0]["C1505"].ToString() : "";
                            syain_.Data["KARI_KOBETU_D_2_C1506"] = v4001Kanasiflg ? dr_row[0]["C1506"].ToString() : "";
                            syain_.Data["KARI_KOBETU_D_2_C1507"] = v4001Kanasiflg ? dr_row[0]["C1507"].ToString() : "";
                            syain_.Data["KARI_KOBETU_D_2_C1508"] = v4001Kanasiflg ? dr_row[0]["C1508"].ToString() : "";
                            syain_.Data["KARI_KOBETU_D_2_C1517"] = "";
                            // C1518 gets AttentionMyNumber exactly when the personal number above
                            // was left empty.
                            syain_.Data["KARI_KOBETU_D_2_C1518"] = v4001Kanasiflg ? "" : AttentionMyNumber;
                        }
                        else
                        {
                            // Without a spouse form, spouse data is read from this declaration
                            // only for these types and only when a spouse name is present.
                            if ((fuyu_Type == "0" || fuyu_Type == "1" || fuyu_Type == "2" || fuyu_Type == "4"
                                || fuyu_Type == "5" || fuyu_Type == "6" || fuyu_Type == "7")
                                && GetXMLData(fuyoDocument, "xml001_C00040") != "")
                            {
                                // The kanji name comes from C00040, which is also the field whose
                                // presence let this branch run.
                                syain_.Data["KARI_KOBETU_D_2_C421"] = LimitInputCheck(30, GetXMLData(fuyoDocument, "xml001_C00040"),
                                                                                      "KARI_KOBETU_D_2_C421", syain_, 1, false);    // 個人の氏名（漢字）
                                syain_.Data["KARI_KOBETU_D_2_C1503"] = LimitInputCheck(30, GetXMLData(fuyoDocument, "xml001_C00030"),
                                                                                       "KARI_KOBETU_D_2_C1503", syain_, 1, false);  // 個人の氏名（カナ）

                                // 配偶者が同一人物かどうか
                                v4001Kanasiflg = IsDouituJinbutsuHaigushaXMLnashi(dr_row[0], fuyoDocument);
                                // This comparison uses payroll and this declaration only, because
                                // no spouse form was imported.
                                syain_.Data["KARI_KOBETU_D_2_C422"] = v4001Kanasiflg ? dr_row[0]["C422"].ToString() : ""; // 個人の個人番号

                                // 生年月日
                                string tmp_Gengo = GetXMLData(fuyoDocument, "xml001_C00080");
                                // Same era mapping as the spouse-form branch, but it reads C00080
                                // from this declaration, and an unknown code again leaves C423
                                // unchanged.
                                switch (tmp_Gengo)
                                {
                                    case "1":
                                        syain_.Data["KARI_KOBETU_D_2_C423"] = "明";
                                        break;
                                    case "2":
                                        syain_.Data["KARI_KOBETU_D_2_C423"] = "大";
                                        break;
                                    case "3":
                                        syain_.Data["KARI_KOBETU_D_2_C423"] = "昭";
                                        break;
                                    case "4":
                                        syain_.Data["KARI_KOBETU_D_2_C423"] = "平";
                                        break;
                                    case "5":
                                        syain_.Data["KARI_KOBETU_D_2_C423"] = "令";
                                        break;
                                    default:
                                        break;
                                }
                                if (v4001Kanasiflg == true)
                                {
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = dr_row[0]["C1960"].ToString();
                                }
                                // Year, month, day and C427 are read from C00090 to C00120. Only
                                // the year can be replaced by payroll.
                                syain_.Data["KARI_KOBETU_D_2_C424"] = GetXMLData(fuyoDocument, "xml001_C00090");
                                if (v4001Kanasiflg == true)
                                {
                                    syain_.Data["KARI_KOBETU_D_2_C424"] = dr_row[0]["C1961"].ToString();
                                }
                                syain_.Data["KARI_KOBETU_D_2_C425"] = GetXMLData(fuyoDocument, "xml001_C00100");
                                syain_.Data["KARI_KOBETU_D_2_C426"] = GetXMLData(fuyoDocument, "xml001_C00110");
                                syain_.Data["KARI_KOBETU_D_2_C427"] = GetXMLData(fuyoDocument, "xml001_C00120");

                                // 別居配偶者
                                syain_.Data["KARI_KOBETU_D_2_C1519"] = (GetXMLData(fuyoDocument, "xml001_C00160") == "0" && GetXMLData(fuyoDocument, "xml001_C00270") == "3") ? "1" : "0";

                                // C00160 plays the role that D00120 plays in the spouse form; "1"
                                // means living together.
                                if (GetXMLData(fuyoDocument, "xml001_C00160") == "1" || syain_.Data["KARI_KOBETU_D_2_C1519"] == "1")
                                {
                                    syain_.Data["KARI_KOBETU_D_2_C428"] = "同居";
                                }
                                else
                                {
                                    syain_.Data["KARI_KOBETU_D_2_C428"] = "";
                                }

                                // The three address parts from C00170 to C00190 are joined and
                                // limited to 80 characters.
                                syain_.Data["KARI_KOBETU_D_2_C433"] = LimitInputCheck(80,
                                                            GetXMLData(fuyoDocument, "xml001_C00170") +
                                                            GetXMLData(fuyoDocument, "xml001_C00180") +
                                                            GetXMLData(fuyoDocument, "xml001_C00190"),
                                                            "KARI_KOBETU_D_2_C433", syain_, 1, false);

                                // 配偶者の控除対象の判定
                                syain_.Data["KARI_KOBETU_D_2_C429"] = "対象外";
                                // C429 was just set to 対象外 for every declaration type. C430 is
                                // then written only for types 0, 2, 5 and 7 and keeps its earlier
                                // value for types 1, 4 and 6.
                                if (fuyu_Type == "0" ||
                                    fuyu_Type == "2" ||
                                    fuyu_Type == "5" ||
                                    fuyu_Type == "7")
                                {
                                    string acciFlg = GetXMLData(fuyoDocument, "xml001_C00270");
                                    switch (acciFlg)
                                    {
                                        case "1":
                                            syain_.Data["KARI_KOBETU_D_2_C430"] = "一般";
                                            break;
                                        case "2":
                                            syain_.Data["KARI_KOBETU_D_2_C430"] = "特別";
                                            break;
                                        case "3":
                                            syain_.Data["KARI_KOBETU_D_2_C430"] = "同居特別";
                                            break;
                                        default:
                                            syain_.Data["KARI_KOBETU_D_2_C430"] = "";
                                            break;
                                    }
                                }

                                // C00130 "1" gives Maru, the same flag that gates the remittance
                                // text below.
                                syain_.Data["KARI_KOBETU_D_2_C1500"] = GetXMLData(fuyoDocument, "xml001_C00130") == "1" ? Maru : "";

                                syain_.Data["KARI_KOBETU_D_2_C1501"] = "";
                                // Unlike the spouse-form branch, the remittance text here also
                                // requires C00270 to be other than "0".
                                if (GetXMLData(fuyoDocument, "xml001_C00130") == "1" &&
                                    GetXMLData(fuyoDocument, "xml001_C00270") != "0")
                                {
                                    // The amount C00380 with the currency suffix from C00400 and
                                    // C00410 is limited to 20 characters. The same fields are
                                    // reused later for the non-resident note in C635.
                                    syain_.Data["KARI_KOBETU_D_2_C1501"] = GetXMLData(fuyoDocument, "xml001_C00380");

                                    syain_.Data["KARI_KOBETU_D_2_C1501"] += GetTuukaTani(GetXMLData(fuyoDocument, "xml001_C00400"), GetXMLData(fuyoDocument, "xml001_C00410"));
                                    syain_.Data["KARI_KOBETU_D_2_C1501"] = LimitInputCheck(20, syain_.Data["KARI_KOBETU_D_2_C1501"], "KARI_KOBETU_D_2_C1501", syain_, 1, false);
                                }

                                // Same date and event handling as the spouse-form branch, except
                                // that this list also accepts event code "3".
                                syain_.Data["KARI_KOBETU_D_2_C434"] = "";
                                if (GetXMLData(fuyoDocument, "xml001_C00210") != "0")
                                {
                                    if (GetXMLData(fuyoDocument, "xml001_C00210") + GetXMLData(fuyoDocument, "xml001_C00220") != "")
                                    {
                                        syain_.Data["KARI_KOBETU_D_2_C434"] = GetXMLData(fuyoDocument, "xml001_C00210") + "月" + GetXMLData(fuyoDocument, "xml001_C00220") + "日";
                                    }

                                    string eventCode = GetXMLData(fuyoDocument, "xml001_C00240");
                                    switch (eventCode)
                                    {
                                        case "1":
                                            syain_.Data["KARI_KOBETU_D_2_C434"] += "結婚";
                                            break;
                                        case "2":
                                            syain_.Data["KARI_KOBETU_D_2_C434"] += "離婚";
                                            break;
                                        case "3":
                                            syain_.Data["KARI_KOBETU_D_2_C434"] += "出産";
                                            break;
                                        case "4":
                                            syain_.Data["KARI_KOBETU_D_2_C434"] += "死別";
                                            break;
                                        case "5":
                                            syain_.Data["KARI_KOBETU_D_2_C434"] += "就職";
                                            break;
                                        case "6":
                                            syain_.Data["KARI_KOBETU_D_2_C434"] += "離職";
                                            break;
                                        case "99":
                                            syain_.Data["KARI_KOBETU_D_2_C434"] += GetXMLData(fuyoDocument, "xml001_C00250");
                                            break;
                                        default:
                                            break;
                                    }

                                    syain_.Data["KARI_KOBETU_D_2_C434"] = LimitInputCheck(40, syain_.Data["KARI_KOBETU_D_2_C434"], "KARI_KOBETU_D_2_C434", syain_, 1, false);
                                }
                                // For example, type "4" with a spouse name gives 印刷しない here, while
                                // the spouse-form branch above would give an empty value for type
                                // "4".
                                syain_.Data["KARI_KOBETU_D_2_C1504"] = ((fuyu_Type == "0" || fuyu_Type == "5" || fuyu_Type == "4") &&
                                                                            GetXMLData(fuyoDocument, "xml001_C00040") != "") ? "印刷しない" : "";
                                syain_.Data["KARI_KOBETU_D_2_C1502"] = v4001Kanasiflg ? dr_row[0]["C1502"].ToString() : "";
                                syain_.Data["KARI_KOBETU_D_2_C1505"] = v4001Kanasiflg ? dr_row[0]["C1505"].ToString() : "";
                                syain_.Data["KARI_KOBETU_D_2_C1506"] = v4001Kanasiflg ? dr_row[0]["C1506"].ToString() : "";
                                syain_.Data["KARI_KOBETU_D_2_C1507"] = v4001Kanasiflg ? dr_row[0]["C1507"].ToString() : "";
                                syain_.Data["KARI_KOBETU_D_2_C1508"] = v4001Kanasiflg ? dr_row[0]["C1508"].ToString() : "";
                                syain_.Data["KARI_KOBETU_D_2_C1517"] = "";
                                syain_.Data["KARI_KOBETU_D_2_C1518"] = v4001Kanasiflg ? "" : AttentionMyNumber;
                            }
                            else
                            {
                                // No spouse in this declaration: a spouse already held in payroll
                                // is kept, marked as not deductible, and listed in NotFoundFuyo;
                                // otherwise every spouse field is cleared.
                                if (dr_row[0]["C421"].ToString() != "" ||
                                     (dr_row[0]["C423"].ToString() != "" && dr_row[0]["C424"].ToString() != "0"))
                                {
                                    // This branch runs when payroll has a spouse name, or has an
                                    // era with a year other than "0". The era and year are taken
                                    // from C1960 and C1961, and C427 is forced to "0".
                                    syain_.Data["KARI_KOBETU_D_2_C421"] = dr_row[0]["C421"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C1503"] = dr_row[0]["C1503"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C422"] = dr_row[0]["C422"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = dr_row[0]["C1960"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C424"] = dr_row[0]["C1961"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C425"] = dr_row[0]["C425"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C426"] = dr_row[0]["C426"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C427"] = "0";
                                    syain_.Data["KARI_KOBETU_D_2_C428"] = dr_row[0]["C428"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C433"] = dr_row[0]["C433"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C429"] = "対象外";
                                    syain_.Data["KARI_KOBETU_D_2_C430"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1500"] = dr_row[0]["C1500"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C1501"] = dr_row[0]["C1501"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C434"] = dr_row[0]["C434"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C1504"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1502"] = dr_row[0]["C1502"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C1505"] = dr_row[0]["C1505"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C1506"] = dr_row[0]["C1506"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C1507"] = dr_row[0]["C1507"].ToString();
                                    syain_.Data["KARI_KOBETU_D_2_C1508"] = dr_row[0]["C1508"].ToString();
                                    // Marked 控除対象外 so that the kept spouse is shown as present but
                                    // not deducted.
                                    syain_.Data["KARI_KOBETU_D_2_C1517"] = "控除対象外";
                                    syain_.Data["KARI_KOBETU_D_2_C1518"] = "";

                                    syain_.Data["KARI_KOBETU_D_2_C1519"] = "0";

                                    // The C421 key records that the spouse came from payroll only,
                                    // in the same list that the dependent and insurance slots use.
                                    syain_.NotFoundFuyo.Add("KARI_KOBETU_D_2_C421");
                                }
                                else
                                {
                                    // No spouse anywhere: every spouse column is blanked, except
                                    // C427 and C1519, which are set to "0".
                                    syain_.Data["KARI_KOBETU_D_2_C421"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1503"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C422"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C423"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C424"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C425"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C426"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C427"] = "0";
                                    syain_.Data["KARI_KOBETU_D_2_C428"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C433"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C429"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C430"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1500"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1501"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C434"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1504"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1502"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1505"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1506"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1507"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1508"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1517"] = "";
                                    syain_.Data["KARI_KOBETU_D_2_C1518"] = "";

                                    syain_.Data["KARI_KOBETU_D_2_C1519"] = "0";
                                }
                            }
                        }

                        // The fill-in assumes ten dependent slots and four insurance slots in the
                        // payroll record.
                        if (dr_row.Length != 0)
                        {
                            // 扶養親族と所得控除の項目記入
                            List<int> emptyFuyo = new List<int>(); // 記入者のいない扶養親族

                            // CreateFuyoSinzokuList fills these two lists together with the three
                            // outer ones. Entries are removed from these two as they are placed,
                            // so what remains afterwards is the overflow.
                            List<XmlNode> termSinzokuList = new List<XmlNode>();            // 居住者期間のみの扶養親族
                            List<XmlNode> termFusyoHokanShotokuList = new List<XmlNode>();    // 居住者期間のみの配偶者・扶養親族・保険金等の額

                            // 対象者を別リストで作っておく
                            CreateFuyoSinzokuList(fuyoDocument,
                                                  termSinzokuList,
                                                  termFusyoHokanShotokuList,
                                                  FuyoSeverenceList,
                                                  FuyoSinzokuList,
                                                  FusyoHokanShotokuList);

                            // 扶養親族
                            for (int i = 0; i < 10; i++)
                            {
                                // 記入者情報が存在するか
                                if (IsFuyoKoujyoEmpty(dr_row[0], i) == false)
                                {
                                    #region 対象者と比較
                                    // A matched entry is removed and the loop breaks at once, so
                                    // index k never passes over the shifted list.
                                    for (int k = 0; k < termSinzokuList.Count; k++)
                                    {
                                        // Slot i of the payroll row is compared with each
                                        // candidate. On a match, the slot is filled with the flag
                                        // true and the payroll row is passed in so that payroll
                                        // values can take part.
                                        if (IsDouituJinbutsu(dr_row[0], i, termSinzokuList[k]))
                                        {
                                            //扶養親族に記入する
                                            SetFuyoSinzoku(syain_, i, termSinzokuList[k], fuyoDocument, true, dr_row[0]);

                                            // Remove by reference deletes this exact node, so
                                            // later passes and the overflow lists never see a
                                            // person who is already placed.
                                            termSinzokuList.Remove(termSinzokuList[k]);

                                            break;
                                        }
                                    }
                                    #endregion

                                    #region 特定親族と比較
                                    // Slot i is keyed by C(441 + 20*i), e.g. slot 3 is C501; a
                                    // present key means the slot was already filled by the earlier
                                    // match.
                                    if (syain_.Tokutei.IsImport == true
                                        && syain_.Data.ContainsKey(string.Format("KARI_KOBETU_D_2_C{0}", 441 + 20 * i)) == false)
                                    {
                                        // Entries already marked IsComplete are skipped. A matched
                                        // entry is not removed here, so the IsComplete flag alone
                                        // keeps it out of later passes.
                                        for (int k = 0; k < xml008.xml008_C00000s.Count; k++)
                                        {
                                            if (!xml008.xml008_C00000s[k].IsComplete &&
                                                IsDouituJinbutsuTokuteiShinzokuAri(dr_row[0], i, xml008.xml008_C00000s[k]))
                                            {
                                                //扶養親族額に記入する
                                                SetFuyoSinzokuTokuteiShinzokuAri(syain_, i, xml008.xml008_C00000s[k], fuyoDocument, true, dr_row[0]);

                                                break;
                                            }
                                        }
                                    }
                                    #endregion

                                    #region 記入側になくて、扶養以外の場合など(NULL領域)
                                    // An occupied slot with no matching person in either form
                                    // keeps its payroll values and is listed in NotFoundFuyo.
                                    if (syain_.Data.ContainsKey(string.Format("KARI_KOBETU_D_2_C{0}", 441 + 20 * i)) == false)
                                    {
                                        // The slot is refilled from its own payroll values, so an
                                        // occupied slot is never left blank just because the
                                        // declaration omits the person.
                                        SetFuyoSinzokuFromMotoData(syain_, i, dr_row[0]);

                                        syain_.NotFoundFuyo.Add(string.Format("KARI_KOBETU_D_2_C{0}", 441 + 20 * i));
                                    }
                                    #endregion

                                }
                                else
                                {
                                    // Empty slot indexes are filled afterwards in ascending order,
                                    // from the leftover entries.
                                    emptyFuyo.Add(i);
                                }
                            }

                            // Cleared first, so a C1955 value can only come from the no-empty-slot
                            // branches below, and that value later triggers the income-deduction
                            // warning.
                            syain_.Data["KARI_KOBETU_D_8_C1955"] = "";
                            // When no slot was empty, the else branch below runs instead and may
                            // record an unplaced income-deduction name in C1955.
                            if (emptyFuyo.Count > 0)
                            {
                                // ここで記入のない欄に記入
                                bool Fusyoflg = false;

                                // Leftovers fill empty slots in a fixed priority: entries that
                                // name an income-deduction target (only when that form is
                                // Complete), then category 1, 5, a pending specific-relative
                                // entry, 3, and last 6. Each empty slot takes at most one entry.
                                for (int i = 0; i < emptyFuyo.Count; i++)
                                {
                                    // Reset for every empty slot, so each slot runs the priority
                                    // chain from the top.
                                    Fusyoflg = false;
                                    // Income-deduction targets go first only when the income form
                                    // imported as OK; otherwise that pass is skipped and category
                                    // 1 leads.
                                    if (syain_.Shotoku.XMLResult == NenchoDataResult.OK)
                                    {
                                        // サブで入っていたら、メインに記入するためにやっておく
                                        for (int k = 0; k < termSinzokuList.Count; k++)
                                        {
                                            // A non-empty name from GetSyotokuKoujyoTaishoName
                                            // marks the entry as an income-deduction target.
                                            if (GetSyotokuKoujyoTaishoName(termSinzokuList[k]) != "")
                                            {
                                                // リストのデータから記入値を作って各欄に記入
                                                SetFuyoSinzoku(syain_, emptyFuyo[i], termSinzokuList[k], fuyoDocument, false, null);
                                                termSinzokuList.Remove(termSinzokuList[k]);
                                                Fusyoflg = true;

                                                break;
                                            }
                                        }
                                    }

                                    if (Fusyoflg == false)
                                    {
                                        // 空き欄にメインを記入
                                        for (int k = 0; k < termSinzokuList.Count; k++)
                                        {
                                            // For example, with empty slots 7 and 9 and leftovers
                                            // in categories 3 and 1, slot 7 takes the category 1
                                            // entry and slot 9 then takes the category 3 entry.
                                            if (GetXMLData(termSinzokuList[k], "xml001_D00010") == "1")
                                            {
                                                // リストのデータから記入値を作って各欄に記入
                                                SetFuyoSinzoku(syain_, emptyFuyo[i], termSinzokuList[k], fuyoDocument, false, null);
                                                termSinzokuList.Remove(termSinzokuList[k]);
                                                Fusyoflg = true;

                                                break;
                                            }
                                        }

                                        if (Fusyoflg == false)
                                        {
                                            // 空き欄にサブを記入
                                            for (int k = 0; k < termSinzokuList.Count; k++)
                                            {
                                                // Category 5 is tried only after no category 1 entry
                                                // is left.
                                                if (GetXMLData(termSinzokuList[k], "xml001_D00010") == "5")
                                                {
                                                    // リストのデータから記入値を作って各欄に記入
                                                    SetFuyoSinzoku(syain_, emptyFuyo[i], termSinzokuList[k], fuyoDocument, false, null);
                                                    termSinzokuList.Remove(termSinzokuList[k]);
                                                    Fusyoflg = true;

                                                    break;
                                                }
                                            }

                                            #region 特定親族（扶養なし）
                                            if (Fusyoflg == false)
                                            {
                                                if (syain_.Tokutei.IsImport == true)
                                                {
                                                    // The first entry not yet IsComplete fills the slot
                                                    // with the flag false and no payroll row, since the
                                                    // slot had no payroll person to match.
                                                    for (int k = 0; k < xml008.xml008_C00000s.Count; k++)
                                                    {
                                                        // Unlike the other cases, this entry is not removed
                                                        // from any list here, so the next empty slot checks
                                                        // IsComplete again.
                                                        if (!xml008.xml008_C00000s[k].IsComplete)
                                                        {
                                                            //扶養親族額に記入する
                                                            SetFuyoSinzokuTokuteiShinzokuAri(syain_, emptyFuyo[i], xml008.xml008_C00000s[k], fuyoDocument, false, null);
                                                            Fusyoflg = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion

                                            if (Fusyoflg == false)
                                            {
                                                // 空き欄に家族
                                                for (int k = 0; k < termSinzokuList.Count; k++)
                                                {
                                                    // Category 3 comes after specific-relative entries,
                                                    // and category 6 is tried last. If no entry fits any
                                                    // category, the slot gets no data at all.
                                                    if (GetXMLData(termSinzokuList[k], "xml001_D00010") == "3")
                                                    {
                                                        // リストのデータから記入値を作って各欄に記入
                                                        SetFuyoSinzoku(syain_, emptyFuyo[i], termSinzokuList[k], fuyoDocument, false, null);
                                                        termSinzokuList.Remove(termSinzokuList[k]);
                                                        Fusyoflg = true;

                                                        break;
                                                    }
                                                }

                                                if (Fusyoflg == false)
                                                {
                                                    // 空き欄に家族特別
                                                    for (int k = 0; k < termSinzokuList.Count; k++)
                                                    {
                                                        if (GetXMLData(termSinzokuList[k], "xml001_D00010") == "6")
                                                        {
                                                            // リストのデータから記入値を作って各欄に記入
                                                            SetFuyoSinzoku(syain_, emptyFuyo[i], termSinzokuList[k], fuyoDocument, false, null);
                                                            termSinzokuList.Remove(termSinzokuList[k]);
                                                            Fusyoflg = true;

                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                        }

                                    }

                                }

                            }
                            else
                            {
                                // 記入情報が格納されているなら
                                string tmp_Syoukoujyo_taisho = "";
                                // With every slot occupied, the first leftover that names an
                                // income-deduction target is recorded in C1955 so a warning can be
                                // raised.
                                if (syain_.Shotoku.XMLResult == NenchoDataResult.OK)
                                {
                                    // Scans leftovers in list order, so only the first target name
                                    // is kept, for example the name of the second entry when the
                                    // first has none.
                                    for (int i = 0; i < termSinzokuList.Count; i++)
                                    {
                                        tmp_Syoukoujyo_taisho = GetSyotokuKoujyoTaishoName(termSinzokuList[i]);
                                        if (tmp_Syoukoujyo_taisho != "")
                                        {
                                            syain_.Data["KARI_KOBETU_D_8_C1955"] = tmp_Syoukoujyo_taisho;
                                            break;
                                        }
                                    }
                                }
                            }

                            //
                            // 保険金等の額
                            //

                            emptyFuyo.Clear();      // カウント用

                            // The four insurance slots are keyed by C(1742 + 30*i), e.g. slot 2 is
                            // C1802.
                            for (int i = 0; i < 4; i++)
                            {
                                // 記入者情報が存在するか
                                if (IsFuyoKoujyoHokanoSyotokuEmpty(dr_row[0], i) == false)
                                {
                                    #region 対象者と比較
                                    // Same matching pattern as the dependent slots, against the
                                    // insurance-amount list; a matched node is removed and the
                                    // loop stops.
                                    for (int k = 0; k < termFusyoHokanShotokuList.Count; k++)
                                    {
                                        if (IsDouituJinbutsuHokanoSyotoku(dr_row[0], i, termFusyoHokanShotokuList[k]))
                                        {
                                            //扶養親族額に記入する
                                            SetFuyoSinzokuHokanoSyotoku(syain_, i, termFusyoHokanShotokuList[k], fuyoDocument, true, dr_row[0]);

                                            termFusyoHokanShotokuList.Remove(termFusyoHokanShotokuList[k]);

                                            break;
                                        }
                                    }
                                    #endregion

                                    #region 記入側になくて、扶養以外の場合など(NULL領域)
                                    // Insurance slot i is keyed by C(1742 + 30*i). An absent key
                                    // means no match, so payroll values are restored and the key
                                    // is listed in NotFoundFuyo.
                                    if (syain_.Data.ContainsKey(string.Format("KARI_KOBETU_D_2_C{0}", 1742 + 30 * i)) == false)
                                    {
                                        SetFuyoSinzokuHokanoSyotokuFromMotoData(syain_, i, dr_row[0]);

                                        syain_.NotFoundFuyo.Add(string.Format("KARI_KOBETU_D_2_C{0}", 1742 + 30 * i));
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // emptyFuyo was cleared above and now holds insurance slot
                                    // indexes 0 to 3 instead of dependent slot indexes.
                                    emptyFuyo.Add(i);
                                }
                            }

                            if (emptyFuyo.Count > 0)
                            {
                                // ここで記入のない欄に記入
                                bool Fusyoflg = false;

                                for (int i = 0; i < emptyFuyo.Count; i++)
                                {
                                    // Reset per slot. Income-deduction targets are preferred only
                                    // when the income form is OK, as in the dependent pass.
                                    Fusyoflg = false;
                                    if (syain_.Shotoku.XMLResult == NenchoDataResult.OK)
                                    {
                                        // サブで入っていたら、メインに記入するためにやっておく
                                        for (int k = 0; k < termFusyoHokanShotokuList.Count; k++)
                                        {
                                            if (GetSyotokuKoujyoTaishoName(termFusyoHokanShotokuList[k]) != "")
                                            {
                                                // リストのデータから記入値を作って各欄に記入
                                                SetFuyoSinzokuHokanoSyotoku(syain_, emptyFuyo[i], termFusyoHokanShotokuList[k], fuyoDocument, false, null);
                                                termFusyoHokanShotokuList.Remove(termFusyoHokanShotokuList[k]);
                                                Fusyoflg = true;

                                                break;
                                            }
                                        }
                                    }

                                    // 空欄になる保険金は最終記入者
                                    if (Fusyoflg == false)
                                    {
                                        // If no leftover names an income-deduction target, the
                                        // first remaining entry fills the slot regardless of its
                                        // category.
                                        if (termFusyoHokanShotokuList.Count > 0)
                                        {
                                            // リストのデータから記入値を作って各欄に記入
                                            SetFuyoSinzokuHokanoSyotoku(syain_, emptyFuyo[i], termFusyoHokanShotokuList[0], fuyoDocument, false, null);
                                            // Removing index 0 each time fills the empty slots in
                                            // list order; when the list is exhausted, the
                                            // remaining empty slots stay blank.
                                            termFusyoHokanShotokuList.Remove(termFusyoHokanShotokuList[0]);
                                            Fusyoflg = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // 記入情報が格納されているなら
                                string tmp_Syoukoujyo_taisho = "";
                                // This can overwrite a C1955 value written by the dependent pass,
                                // so when both passes find a target, the insurance-list name is
                                // the one that remains.
                                if (syain_.Shotoku.XMLResult == NenchoDataResult.OK)
                                {
                                    for (int i = 0; i < termFusyoHokanShotokuList.Count; i++)
                                    {
                                        tmp_Syoukoujyo_taisho = GetSyotokuKoujyoTaishoName(termFusyoHokanShotokuList[i]);
                                        if (tmp_Syoukoujyo_taisho != "")
                                        {
                                            syain_.Data["KARI_KOBETU_D_8_C1955"] = tmp_Syoukoujyo_taisho;
                                            break;
                                        }
                                    }
                                }
                            }

                            // 扶養親族の控除額と障害者の控除額を取り出す
                            syain_.Data["KARI_KOBETU_D_2_C638"] = CalcFuyouKoujyoKei(fuyoDocument);
                            // Both totals are computed from the whole document, not from the slot
                            // assignment above, so overflow persons still count.
                            syain_.Data["KARI_KOBETU_D_2_C637"] = CalcShogaishaKoujyoKei(fuyoDocument);

                            // 障害者欄
                            syain_.Data["KARI_KOBETU_D_2_C731"] = "0";

                            // 残りの扶養親族は所得控除の欄に
                            foreach (XmlNode node in termSinzokuList)
                            {
                                // 氏名がある親族は記入しきれなかった親族として追加
                                if (GetXMLData(node, "xml001_D00030") != "")
                                {
                                    // Leftovers without a name are dropped silently; named ones
                                    // are reported through ExcessFamily.
                                    syain_.ExcessFamily.Add(GetXMLData(node, "xml001_D00030"));

                                    string Category = GetXMLData(node, "xml001_D00010");
                                    // C731 was reset to "0" just above, so it ends as "1" exactly
                                    // when a named leftover dependent has category 1, 3, 5 or 6.
                                    if (Category == "1" || Category == "3" ||
                                        Category == "5" || Category == "6")
                                    {
                                        syain_.Data["KARI_KOBETU_D_2_C731"] = "1";
                                    }
                                }
                            }

                            // 残りの保険金は所得控除の欄に
                            foreach (XmlNode node in termFusyoHokanShotokuList)
                            {
                                // 氏名がある親族は記入しきれなかった親族として追加
                                if (GetXMLData(node, "xml001_D00030") != "")
                                {
                                    // Leftover insurance-amount persons are reported by name but
                                    // do not affect C731.
                                    syain_.ExcessFamily.Add(GetXMLData(node, "xml001_D00030"));
                                }
                            }
                        }

                        #region 退職所得の控除
                        // 記入側設定
                        bool IswriteInoutput = false;       // 記入したかどうか

                        // Only one severance-deduction person is written, in this order: the
                        // severance list, then the spouse for types 4 to 7, then the dependent and
                        // insurance lists. Everyone after the first goes to
                        // ExcessSeverancePayFamily.
                        if (FuyoSeverenceList.Count > 0)
                        {
                            //主、従の区別をする
                            for (int i = 0; i < FuyoSeverenceList.Count; i++)
                            {

                                // The first entry is written with the flag true, which is the only
                                // call that passes true; entries from the later lists pass false.
                                if (IswriteInoutput == false)
                                {
                                    SetSeverancePayFuyoSinzoku(dr_row[0], syain_, FuyoSeverenceList[i], fuyoDocument, true);
                                    IswriteInoutput = true;
                                }
                                else
                                {
                                    // Each later entry is recorded by its D00030 name only.
                                    syain_.ExcessSeverancePayFamily.Add(GetXMLData(FuyoSeverenceList[i], "xml001_D00030"));
                                }

                            }

                        }

                        // Types 4 to 7 put the spouse in second place, after the severance list
                        // and before the dependent lists. A spouse who is not written is recorded
                        // by the C00040 name.
                        if (fuyu_Type == "4" || fuyu_Type == "5" ||
                             fuyu_Type == "6" || fuyu_Type == "7")
                        {
                            if (IswriteInoutput == false)
                            {
                                // 最初に記入
                                SetSeverancePayHaigusha(dr_row[0], syain_, fuyoDocument, false);
                                IswriteInoutput = true;

                            }
                            else
                            {
                                // 記入済み
                                syain_.ExcessSeverancePayFamily.Add(GetXMLData(fuyoDocument, "xml001_C00040"));
                            }
                        }
                        // 空欄記入

                        if (FuyoSinzokuList.Count + FusyoHokanShotokuList.Count > 0)
                        {

                            // 主、従の区別をする
                            for (int i = 0; i < FuyoSinzokuList.Count; i++)
                            {
                                // For example, with an empty severance list, type "1" and two
                                // dependents, the first dependent is written, the second goes to
                                // ExcessSeverancePayFamily, and C732 becomes "1".
                                if (IswriteInoutput == false)
                                {
                                    SetSeverancePayFuyoSinzoku(dr_row[0], syain_, FuyoSinzokuList[i], fuyoDocument, false);
                                    IswriteInoutput = true;
                                }
                                else
                                {
                                    syain_.ExcessSeverancePayFamily.Add(GetXMLData(FuyoSinzokuList[i], "xml001_D00030"));
                                }
                            }

                            // The insurance-amount list is checked last, so its entries are
                            // written only when every earlier source was empty.
                            for (int i = 0; i < FusyoHokanShotokuList.Count; i++)
                            {
                                if (IswriteInoutput == false)
                                {
                                    SetSeverancePayFuyoSinzoku(dr_row[0], syain_, FusyoHokanShotokuList[i], fuyoDocument, false);
                                    IswriteInoutput = true;
                                }
                                else
                                {
                                    // C732 is derived just after this loop from the count of
                                    // ExcessSeverancePayFamily, so any overflow name gives "1".
                                    syain_.ExcessSeverancePayFamily.Add(GetXMLData(FusyoHokanShotokuList[i], "xml001_D00030"));
                                }
                            }
                        }

                        // 残りは所得控除集計欄に
                        syain_.Data["KARI_KOBETU_D_2_C732"] = syain_.ExcessSeverancePayFamily.Count > 0 ? "1" : "0";
                        #endregion

                        // Only B00340 "1" gives Maru; any other value, including empty, clears
                        // C714.
                        syain_.Data["KARI_KOBETU_D_2_C714"] = GetXMLData(fuyoDocument, "xml001_B00340") == "1" ? Maru : "";    // 非居住者である親族を有する者

                        #region 扶養親族内容記入
                        // GetElementsByTagName returns every xml001_D00000 element in document
                        // order, however the lists above were split.
                        XmlNodeList childList = fuyoDocument.GetElementsByTagName("xml001_D00000");                             // 扶養親族リスト

                        // Entries are added in a fixed order (self, spouse, then dependents of
                        // categories 1 and 5, then 3 and 6, then the student line), with
                        // Environment.NewLine only between non-empty parts.
                        string tmp_Fuyo = "";                       // 控除対象扶養親族の用
                        // "(同居)" follows the spouse name only when C00270 is "3".
                        string ido_Str = GetXMLData(fuyoDocument, "xml001_C00270") == "3" ? "(同居)" : "";
                        // Holds the spouse name, the optional (同居) mark, a colon, C00280,
                        // HalfWidthSP, then C00282 to C00284 joined with slashes and 交付.
                        string tmp_Data_1 = GetXMLData(fuyoDocument, "xml001_C00040") + ido_Str + ":" +
                                            GetXMLData(fuyoDocument, "xml001_C00280") + HalfWidthSP +
                                            GetXMLData(fuyoDocument, "xml001_C00282") + "/" +
                                            GetXMLData(fuyoDocument, "xml001_C00283") + "/" +
                                            GetXMLData(fuyoDocument, "xml001_C00284") + "交付";
                        // The shorter variant gives the spouse name and mark, a colon and the
                        // C00360 text; it is used when C00360 is non-empty.
                        string tmp_Data_2 = GetXMLData(fuyoDocument, "xml001_C00040") + ido_Str + ":" + GetXMLData(fuyoDocument, "xml001_C00360");
                        // The non-resident remittance note, in parentheses, reuses the amount and
                        // the currency suffix that the spouse fill-in used.
                        string tmp_Data_3 = "(非居住者" + HalfWidthSP +
                                            GetXMLData(fuyoDocument, "xml001_C00380") +
                                            GetTuukaTani(GetXMLData(fuyoDocument, "xml001_C00400"), GetXMLData(fuyoDocument, "xml001_C00410")) + "送金)";
                        // The address, the birth fields and the income amount. The amount goes
                        // through GetDecimal, so a blank amount comes out as GetDecimal's result
                        // for blank input, not as empty text.
                        string tmp_Data_4 = GetXMLData(fuyoDocument, "xml001_C00170") +
                                            GetXMLData(fuyoDocument, "xml001_C00180") +
                                            GetXMLData(fuyoDocument, "xml001_C00190") + HalfWidthSP +
                                            GetXMLData(fuyoDocument, "xml001_C00070") + "/" +
                                            GetXMLData(fuyoDocument, "xml001_C00100") + "/" +
                                            GetXMLData(fuyoDocument, "xml001_C00110") + "生" + HalfWidthSP +
                                            "配偶者" + HalfWidthSP +
                                            "所得金額" + GetDecimal(GetXMLData(fuyoDocument, "xml001_C00120")).ToString() + "円";
                        // SetC635FuyoString rewrites all three strings for each dependent, so they
                        // always hold the current child's text.
                        string fuyo_str_C635 = "";  // C635に記入する用
                        string fuyo_str_D635 = "";  // D635に記入する用
                        string fuyo_str_E635 = "";  // E635に記入する用

                        // 本人特例対象者のみ欄
                        if (GetXMLData(fuyoDocument, "xml001_B00370") != "0")
                        {
                            // 住民票記載されていない親族
                            if (GetXMLData(fuyoDocument, "xml001_B00460") == "")
                            {
                                // When B00370 is not "0", the self line is added first. An empty
                                // B00460 selects the issuance-detail form; otherwise the B00460
                                // text follows the name.
                                tmp_Fuyo = GetXMLData(fuyoDocument, "xml001_B00160") + ":" +
                                           GetXMLData(fuyoDocument, "xml001_B00380") + HalfWidthSP +
                                           GetXMLData(fuyoDocument, "xml001_B00382") + "/" +
                                           GetXMLData(fuyoDocument, "xml001_B00383") + "/" +
                                           GetXMLData(fuyoDocument, "xml001_B00384") + "交付";
                            }
                            else
                            {
                                tmp_Fuyo = GetXMLData(fuyoDocument, "xml001_B00160") + ":" + GetXMLData(fuyoDocument, "xml001_B00460");
                            }
                        }

                        // 配偶者つき情報が入っているのは確定
                        if (GetXMLData(fuyoDocument, "xml001_C00010") == "2" ||
                            GetXMLData(fuyoDocument, "xml001_C00010") == "7")
                        {
                            // A C00270 of "0" means no spouse line is added.
                            if (GetXMLData(fuyoDocument, "xml001_C00270") != "0")
                            {
                                // The C00270 check above is what makes a spouse line conditional
                                // here; types 2 and 7 need no spouse name.
                                if (tmp_Fuyo != "")
                                {
                                    tmp_Fuyo += Environment.NewLine;
                                }
                                // When C00130 is "1", the non-resident remittance text is
                                // appended; when C00360 is non-empty, it replaces the issuance
                                // detail.
                                if (GetXMLData(fuyoDocument, "xml001_C00130") == "0")
                                {
                                    // 当年の所得記載されていない親族
                                    if (GetXMLData(fuyoDocument, "xml001_C00360") == "")
                                    {
                                        tmp_Fuyo += tmp_Data_1;
                                    }
                                    else
                                    {
                                        tmp_Fuyo += tmp_Data_2;
                                    }
                                }
                                else
                                {
                                    if (GetXMLData(fuyoDocument, "xml001_C00360") == "")
                                    {
                                        tmp_Fuyo += tmp_Data_1 + tmp_Data_3;
                                    }
                                    else
                                    {
                                        tmp_Fuyo += tmp_Data_2 + tmp_Data_3;
                                    }
                                }
                            }
                        }

                        // Types 0 and 5 also require a spouse name, and they add tmp_Data_4 after
                        // HalfWidthSP, which types 2 and 7 do not.
                        if (GetXMLData(fuyoDocument, "xml001_C00010") == "0" ||
                            GetXMLData(fuyoDocument, "xml001_C00010") == "5")
                        {
                            if (GetXMLData(fuyoDocument, "xml001_C00040") != "" &&
                                GetXMLData(fuyoDocument, "xml001_C00270") != "0")
                            {
                                if (tmp_Fuyo != "")
                                {
                                    tmp_Fuyo += Environment.NewLine;
                                }
                                if (GetXMLData(fuyoDocument, "xml001_C00130") == "0")
                                {
                                    // 当年の所得記載されていない親族
                                    if (GetXMLData(fuyoDocument, "xml001_C00360") == "")
                                    {
                                        tmp_Fuyo += tmp_Data_1 + HalfWidthSP + tmp_Data_4;
                                    }
                                    else
                                    {
                                        tmp_Fuyo += tmp_Data_2 + HalfWidthSP + tmp_Data_4;
                                    }
                                }
                                else
                                {
                                    if (GetXMLData(fuyoDocument, "xml001_C00360") == "")
                                    {
                                        tmp_Fuyo += tmp_Data_1 + HalfWidthSP + tmp_Data_4 + tmp_Data_3;
                                    }
                                    else
                                    {
                                        tmp_Fuyo += tmp_Data_2 + HalfWidthSP + tmp_Data_4 + tmp_Data_3;
                                    }
                                }
                            }
                        }

                        // Categories 1 and 5 are written first, in document order, and the
                        // category 3 and 6 loop follows. Moving a category between the loops
                        // changes the line order.
                        for (int i = 0; i < childList.Count; i++)
                        {
                            if (GetXMLData(childList[i], "xml001_D00010") == "1" ||
                                GetXMLData(childList[i], "xml001_D00010") == "5")
                            {
                                // A D00300 of "0" leaves the dependent out of the text.
                                if (GetXMLData(childList[i], "xml001_D00300") != "0")
                                {
                                    SetC635FuyoString(childList[i], ref fuyo_str_C635, ref fuyo_str_D635, ref fuyo_str_E635);
                                    if (tmp_Fuyo != "")
                                    {
                                        tmp_Fuyo += Environment.NewLine;
                                    }
                                    // D00170 "0" leaves out the remittance part E635. An empty
                                    // D00390 selects the C635 wording, and a non-empty one selects
                                    // the D635 wording.
                                    if (GetXMLData(childList[i], "xml001_D00170") == "0")
                                    {
                                        // 当年の所得記載されていない親族
                                        if (GetXMLData(childList[i], "xml001_D00390") == "")
                                        {
                                            tmp_Fuyo += fuyo_str_C635;
                                        }
                                        else
                                        {
                                            tmp_Fuyo += fuyo_str_D635;
                                        }
                                    }
                                    else
                                    {
                                        if (GetXMLData(childList[i], "xml001_D00390") == "")
                                        {
                                            tmp_Fuyo += fuyo_str_C635 + fuyo_str_E635;
                                        }
                                        else
                                        {
                                            tmp_Fuyo += fuyo_str_D635 + fuyo_str_E635;
                                        }
                                    }
                                }
                            }
                        }

                        // 特固欄③
                        for (int i = 0; i < childList.Count; i++)
                        {
                            //特定親族であり、所得が58万以下の場合は差し替えのため、飛ばす
                            if (GetXMLData(childList[i], "xml001_D00010") == "3" ||
                                (GetXMLData(childList[i], "xml001_D00010") == "6" && !IsFuyoSinzoku580000Over(childList[i])))
                            {
                                // Category 3 is always included, and category 6 only when
                                // IsFuyoSinzoku580000Over returns false. A D00300 of "0" still
                                // leaves the person out.
                                if (GetXMLData(childList[i], "xml001_D00300") != "0")
                                {
                                    SetC635FuyoString(childList[i], ref fuyo_str_C635, ref fuyo_str_D635, ref fuyo_str_E635);
                                    if (tmp_Fuyo != "")
                                    {
                                        tmp_Fuyo += Environment.NewLine;
                                    }
                                    if (GetXMLData(childList[i], "xml001_D00170") == "0")
                                    {
                                        // 当年の所得記載されていない親族
                                        if (GetXMLData(childList[i], "xml001_D00390") == "")
                                        {
                                            tmp_Fuyo += fuyo_str_C635;
                                        }
                                        else
                                        {
                                            tmp_Fuyo += fuyo_str_D635;
                                        }
                                    }
                                    else
                                    {
                                        if (GetXMLData(childList[i], "xml001_D00390") == "")
                                        {
                                            tmp_Fuyo += fuyo_str_C635 + fuyo_str_E635;
                                        }
                                        else
                                        {
                                            tmp_Fuyo += fuyo_str_D635 + fuyo_str_E635;
                                        }
                                    }
                                }
                            }
                        }

                        #region 38　勤務先から修学資金等のみ欄
                        // Only a non-empty B00610 adds the student line, the same value that set
                        // the C416 flag earlier.
                        if (GetXMLData(fuyoDocument, "xml001_B00610") != "")
                        {
                            if (tmp_Fuyo != "")
                            {
                                tmp_Fuyo += Environment.NewLine;
                            }

                            // The line gives the name, HalfWidthSP, the entry date and 入学, then
                            // the two income figures in parentheses. The whole text is then
                            // limited to 60 characters in C635.
                            tmp_Fuyo = tmp_Fuyo + GetXMLData(fuyoDocument, "xml001_B00610") + HalfWidthSP +
                                                GetXMLData(fuyoDocument, "xml001_B00612") + "/" +
                                                GetXMLData(fuyoDocument, "xml001_B00613") + "/" +
                                                GetXMLData(fuyoDocument, "xml001_B00614") + "入学" +
                                                "(給与所得" + GetXMLData(fuyoDocument, "xml001_B00692") + "円、" + "給与以外" + GetXMLData(fuyoDocument, "xml001_B00700") + "円)";
                        }
                        #endregion

                        // 年調欄へ
                        syain_.Data["KARI_KOBETU_D_2_C635"] = LimitInputCheck(60, tmp_Fuyo, "KARI_KOBETU_D_2_C635", syain_, 4, false);

                        #endregion

                        #region 更正の表示

                        // The correction text joins entries with full-width spaces, in the order
                        // self, spouse, dependents and student, and is capped at 20.
                        string tmp_Sokushi = "";    // 更正の記入欄

                        // 本人
                        if (GetDecimal(GetXMLData(fuyoDocument, "xml001_B00410")) != 0)
                        {
                            // The self correction entry appears only when B00410 is a nonzero
                            // number. GetIdoJiyu adds the reason text built from B00440 and
                            // B00450.
                            tmp_Sokushi = GetXMLData(fuyoDocument, "xml001_B00160") + ":" +
                                          GetXMLData(fuyoDocument, "xml001_B00410") + "/" +
                                          GetXMLData(fuyoDocument, "xml001_B00420") +
                                          GetIdoJiyu(GetXMLData(fuyoDocument, "xml001_B00440"), GetXMLData(fuyoDocument, "xml001_B00450"));
                        }

                        // 配偶者
                        if (GetXMLData(fuyoDocument, "xml001_C00010") == "0" ||
                            GetXMLData(fuyoDocument, "xml001_C00010") == "2" ||
                            GetXMLData(fuyoDocument, "xml001_C00010") == "5" ||
                            GetXMLData(fuyoDocument, "xml001_C00010") == "7")
                        {
                            // A spouse correction needs a name and a nonzero C00310, and only
                            // declaration types 0, 2, 5 and 7 are considered.
                            if (GetXMLData(fuyoDocument, "xml001_C00040") != "" &&
                                GetDecimal(GetXMLData(fuyoDocument, "xml001_C00310")) != 0)
                            {
                                if (tmp_Sokushi != "")
                                {
                                    tmp_Sokushi += FullWidthSP;
                                }
                                tmp_Sokushi = tmp_Sokushi + GetXMLData(fuyoDocument, "xml001_C00040") + ":" +
                                              GetXMLData(fuyoDocument, "xml001_C00310") + "/" +
                                              GetXMLData(fuyoDocument, "xml001_C00320") +
                                              GetIdoJiyu(GetXMLData(fuyoDocument, "xml001_C00340"), GetXMLData(fuyoDocument, "xml001_C00350"));
                            }
                        }

                        // 特別扶養親族
                        for (int i = 0; i < childList.Count; i++)
                        {
                            // Categories 1 and 5 go first, then categories 3 and 6 in the next
                            // loop, the same grouping as in C635.
                            if ((GetXMLData(childList[i], "xml001_D00010") == "1" ||
                                 GetXMLData(childList[i], "xml001_D00010") == "5") &&
                                GetDecimal(GetXMLData(childList[i], "xml001_D00340")) != 0)
                            {
                                if (tmp_Sokushi != "")
                                {
                                    tmp_Sokushi += FullWidthSP;
                                }
                                tmp_Sokushi = tmp_Sokushi + GetXMLData(childList[i], "xml001_D00030") + ":" +
                                              GetXMLData(childList[i], "xml001_D00340") + "/" +
                                              GetXMLData(childList[i], "xml001_D00350") +
                                              GetIdoJiyu(GetXMLData(childList[i], "xml001_D00370"), GetXMLData(childList[i], "xml001_D00380"));
                            }
                        }

                        // 年調欄②表示
                        for (int i = 0; i < childList.Count; i++)
                        {
                            // The category 6 check uses IsFuyoSinzoku580000Over, the same rule as
                            // in the C635 text.
                            if (GetXMLData(childList[i], "xml001_D00010") == "3" ||
                                (GetXMLData(childList[i], "xml001_D00010") == "6" && !IsFuyoSinzoku580000Over(childList[i])))
                            {
                                // A zero or blank D00340 means no correction entry for this
                                // dependent.
                                if (GetDecimal(GetXMLData(childList[i], "xml001_D00340")) != 0)
                                {
                                    if (tmp_Sokushi != "")
                                    {
                                        tmp_Sokushi += FullWidthSP;
                                    }
                                    tmp_Sokushi = tmp_Sokushi + GetXMLData(childList[i], "xml001_D00030") + ":" +
                                                  GetXMLData(childList[i], "xml001_D00340") + "/" +
                                                  GetXMLData(childList[i], "xml001_D00350") +
                                                  GetIdoJiyu(GetXMLData(childList[i], "xml001_D00370"), GetXMLData(childList[i], "xml001_D00380"));
                                }
                            }
                        }

                        // 38　修学資金
                        if (GetDecimal(GetXMLData(fuyoDocument, "xml001_B00640")) != 0)
                        {
                            if (tmp_Sokushi != "")
                            {
                                tmp_Sokushi += FullWidthSP;
                            }
                            tmp_Sokushi = tmp_Sokushi + GetXMLData(fuyoDocument, "xml001_B00160") + ":" +
                                          GetXMLData(fuyoDocument, "xml001_B00640") + "/" +
                                          GetXMLData(fuyoDocument, "xml001_B00650");
                            // Codes 21 and 22 add fixed words, 99 adds the free text from B00680,
                            // and any other code adds nothing. The whole text is then limited to
                            // 20 characters in C636.
                            string eventCode = GetXMLData(fuyoDocument, "xml001_B00670");
                            switch (eventCode)
                            {
                                case "21":
                                    tmp_Sokushi += "入学";
                                    break;
                                case "22":
                                    tmp_Sokushi += "卒業";
                                    break;
                                case "99":
                                    tmp_Sokushi += GetXMLData(fuyoDocument, "xml001_B00680");
                                    break;
                                default:
                                    break;
                            }
                        }

                        // 年調欄へ
                        syain_.Data["KARI_KOBETU_D_2_C636"] = LimitInputCheck(20, tmp_Sokushi, "KARI_KOBETU_D_2_C636", syain_, 4, false);

                        #endregion

                        // For example, year "2", month "4" and day "1" give "2年4月1日"; the parse
                        // below then decides whether it is reformatted.
                        syain_.Data["KARI_KSYAIN_D_1_C45"] = GetXMLData(fuyoDocument, "xml001_F00020") + "年" +
                                                             GetXMLData(fuyoDocument, "xml001_F00050") + "月" +
                                                             GetXMLData(fuyoDocument, "xml001_F00060") + "日";

                        // 提出日の書式を整える
                        syain_.Fuyo.CurrentTeisyutsuDate = syain_.Data["KARI_KSYAIN_D_1_C45"];  // 提出日
                        // DateTime.TryParse uses the current culture, so whether this 年月日 text
                        // parses depends on the machine's culture settings.
                        DateTime tmpDateTime = new DateTime();
                        // When the date parses, it is rewritten with zero-padded month and day;
                        // when it does not, the raw concatenated text is kept.
                        if (DateTime.TryParse(syain_.Fuyo.CurrentTeisyutsuDate, out tmpDateTime))
                        {
                            // The format pads month and day to two digits, so a month of 4 is
                            // written as 04. The result goes into both the submission date and
                            // C45.
                            syain_.Fuyo.CurrentTeisyutsuDate = tmpDateTime.ToString("yyyy年MM月dd日");
                            syain_.Data["KARI_KSYAIN_D_1_C45"] = syain_.Fuyo.CurrentTeisyutsuDate;
                        }

                        //XMLから取得
                        syain_.Data["KARI_KOBETU_D_8_C1901"] = GetXMLData(fuyoDocument, "xml001_B00691");

                        // Specific-relative data is written only after all slot assignments,
                        // because those may already have used xml008 entries.
                        if (syain_.Tokutei.IsImport == true)
                        {
                            //特固情報の記入
                            TokuteiJohoSetting(syain_, xml008, xml008.xml008_C00270Kei);
                        }

                        // Reached only at the end of the fill-in, so the success section below
                        // sees ret true only when nothing was rejected.
                        syain_.Fuyo.XMLResult = NenchoDataResult.OK; // 取込済みに設定
                        ret = true;

                        #endregion
                    }
                }
                catch
                {
                    // An exception after some fields were already written leaves those staged
                    // values in syain_.Data; only the result and the error are changed.
                    syain_.Fuyo.XMLResult = NenchoDataResult.NG;
                    EManager.SetErr(ErrManager.FormType.FuyoKoujyo, ErrManager.ErrType.BreakFile);
                    ret = false;
                }
            }

            #region 問題がないか

            // TryGetValue is used because C1955 is written only when the fill-in reached the slot
            // stage.
            string tmp_Shotoku;
            // This check runs whether or not the import succeeded; a non-empty C1955 downgrades a
            // Complete income-deduction result to Warning.
            if (syain_.Shotoku.XMLResult == NenchoDataResult.OK &&
                syain_.Data.TryGetValue("KARI_KOBETU_D_8_C1955", out tmp_Shotoku) == true)
            {
                if (string.IsNullOrEmpty(tmp_Shotoku) == false)
                {
                    // The income form stays imported but is flagged, and the FamilySlotFull error
                    // records that a target person could not be placed.
                    syain_.Shotoku.XMLResult = NenchoDataResult.CAUTION;
                    EManager.SetErr(ErrManager.FormType.ShotokuKoujyo, ErrManager.ErrType.FamilySlotFull);
                }
            }

            #endregion

            #region 成功

            if (ret == true)
            {
                // OK is written again here, since only this section sets IsImport to true.
                syain_.Fuyo.XMLResult = NenchoDataResult.OK;
                syain_.Fuyo.IsImport = true;
                return true;
            }

            #endregion

            #region 失敗

            // 個人の所有するXMLファイルにエラーがあるので .NONEから変更しておく

            // 配偶者の取込が成功していた場合
            if (syain_.Haigusha.XMLResult != NenchoDataResult.Nothing)
            {
                // Any result other than Nothing, including NG, raises the combination error, but
                // only OK is downgraded to CAUTION. This runs even when the dependent declaration
                // was simply absent.
                if (syain_.Haigusha.XMLResult == NenchoDataResult.OK)
                {
                    syain_.Haigusha.XMLResult = NenchoDataResult.CAUTION;
                }
                // 警告を表示する
                EManager.SetErr(ErrManager.FormType.HaigushaKoujyo, ErrManager.ErrType.MismatchCombinationFuyo);
            }

            // 所得控除XMLの取込が行われていた場合
            if (syain_.Shotoku.XMLResult != NenchoDataResult.Nothing)
            {
                // Same rule for the income form: an NG result keeps NG but still gets the
                // combination warning.
                if (syain_.Shotoku.XMLResult == NenchoDataResult.OK)
                {
                    syain_.Shotoku.XMLResult = NenchoDataResult.CAUTION;
                }
                // 警告を表示する
                EManager.SetErr(ErrManager.FormType.ShotokuKoujyo, ErrManager.ErrType.MismatchCombinationFuyo);
            }

            // 特定親族XMLの取込が行われていた場合
            if (syain_.Tokutei.XMLResult != NenchoDataResult.Nothing)
            {
                // Same rule for the specific-relative form, whose xml008 data may not have been
                // applied because the fill-in did not finish.
                if (syain_.Tokutei.XMLResult == NenchoDataResult.OK)
                {
                    syain_.Tokutei.XMLResult = NenchoDataResult.CAUTION;
                }
                // 警告を表示する
                EManager.SetErr(ErrManager.FormType.TokuteiKoujyo, ErrManager.ErrType.MismatchCombinationFuyo);
            }

            // The caller only gets false. The reason is left in syain_.Fuyo.XMLResult and in
            // EManager's error entries.
            return false;

            #endregion
        }
        #endregion
    }
}
