/*
 * Copies fields from submitted XML forms into an employee's Data map under KARI_* keys, turning
 * code values into display text. SeKojinHoken, SetJisinHoken and SetSyakaiHoken each fill one
 * numbered entry slot from one XmlNode, with index_ choosing which set of keys is written, and
 * GetKakouUmu supplies their processing-status text. ImportHaigusyaKoujyo and ImportJutaku each
 * pull one XmlDocument from a NenchoZipFile for the class-level Nen, check it, write the mapped
 * values, and record the outcome in that form's XMLResult and in EManager. Missing files, missing
 * directories and bad zip passwords are rethrown to the caller, while other load errors and any
 * exception during mapping become NG with a BreakFile error. Both importers return true and set
 * IsImport only when the form ends with an OK result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Hand.Fendevio.NenchoDataImport.UI;
using static Hand.Fendevio.NenchoDataImport.UI.Cyohyo;

namespace Hand.Fendevio.NenchoDataImport
{
    /// <summary>
    /// 年調XMLインポートクラス
    /// </summary>
    public partial class NenchoXMLImport
    {
        #region 個人控除
        /// <summary>
        /// 個人控除の取込
        /// </summary>
        /// <param name="syain_">社員データ</param>
        /// <param name="kojinHoken_">個人控除ノード</param>
        /// <param name="index_">個人控除ノードの番号</param>
        /// <returns></returns>
        private void SeKojinHoken(SyainData syain_, XmlNode kojinHoken_, int index_)
        {
            // Rows are the fields of one entry and the three columns are the three entry slots, so
            // val[row, index_] gives the column code for slot index_; index_ must be 0, 1 or 2 or
            // the lookup throws IndexOutOfRangeException. Row 12 (C839/C849/C1439) receives the
            // processing-status text below, although the row labels stop at 11. Row 6 holds codes
            // ending in 8 and row 7 codes ending in 7, so follow the row number, not the code
            // pattern, when editing.
            String[,] val = {
                        //0:保険料の名称 1:保険会社等の名称 2:保険期間 3:保険料 4:剰余金等 5:備考
                        //6:保険の種類 7: 保険契約期間 8: 新契約の元号名 9:新契約の年 10: 新契約の月 11: 新契約の日
                        { "C831", "C841", "C1431" },
                        { "C832", "C842", "C1432" },
                        { "C833", "C843", "C1433" },
                        { "C834", "C844", "C1434" },
                        { "C835", "C845", "C1435" },
                        { "C836", "C846", "C1436" },
                        { "C838", "C848", "C1438" },
                        { "C837", "C847", "C1437" },
                        { "C851", "C855", "C1441" },
                        { "C852", "C856", "C1442" },
                        { "C853", "C857", "C1443" },
                        { "C854", "C858", "C1444" },
                        { "C839", "C849", "C1439" }
                        };

            // For index_ 0 this writes KARI_KOBETU_D_4_C831; the same key and the employee record
            // are passed to LimitInputCheck with 40, and whatever it returns is stored.
            syain_.Data["KARI_KOBETU_D_4_" + val[0, index_]] = LimitInputCheck(40, GetXMLData(kojinHoken_, "xml003_E00020"), "KARI_KOBETU_D_4_" + val[0, index_], syain_,1);//1行目：保険料の名称御中
            syain_.Data["KARI_KOBETU_D_4_" + val[1, index_]] = LimitInputCheck(20, GetXMLData(kojinHoken_, "xml003_E00040"), "KARI_KOBETU_D_4_" + val[1, index_], syain_,1);//2行目：保険会社等の名称御中
            String E00060 = GetXMLData(kojinHoken_, "xml003_E00060");
            // E00060 "0" gives 終身, "1" gives 1年以下, and any other non-empty value gets 年 appended,
            // so "10" becomes 10年. An empty value writes nothing, so the key keeps whatever it
            // held before this call, unlike the type field below, which is cleared first.
            switch (E00060)
            {
                case"0":
                    syain_.Data["KARI_KOBETU_D_4_" + val[2, index_]] = "終身";
                    break;
                case"1":
                    syain_.Data["KARI_KOBETU_D_4_" + val[2, index_]] = "1年以下";
                    break;
                case"":
                    break;
                default:
                    syain_.Data["KARI_KOBETU_D_4_" + val[2, index_]] = E00060 + "年";
                    break;
            }
            syain_.Data["KARI_KOBETU_D_4_" + val[3, index_]] = LimitInputCheck(30, GetXMLData(kojinHoken_, "xml003_E00070"), "KARI_KOBETU_D_4_" + val[3, index_], syain_,1);//３行目：保険料
            syain_.Data["KARI_KOBETU_D_4_" + val[4, index_]] = LimitInputCheck(30, GetXMLData(kojinHoken_, "xml003_E00080"), "KARI_KOBETU_D_4_" + val[4, index_], syain_,1);//４行目：剰余金等の分配金額

            // Cleared first so that a type code other than "0" or "1", including an empty one,
            // leaves the field blank instead of keeping a value from an earlier import.
            syain_.Data["KARI_KOBETU_D_4_" + val[6, index_]] = "";
            switch(GetXMLData(kojinHoken_, "xml003_E00180"))
            {
                case"0":
                    syain_.Data["KARI_KOBETU_D_4_" + val[6, index_]] = "旧";
                    break;
                case "1":
                    syain_.Data["KARI_KOBETU_D_4_" + val[6, index_]] = "新";
                    break;
            }

            syain_.Data["KARI_KOBETU_D_4_" + val[7, index_]] = GetXMLData(kojinHoken_, "xml003_E00190");

            // Row 12 gets status text from GetKakouUmu, with E00191 as the procedure code and
            // E00184 as the prior amount used for codes 2 and 6.
            syain_.Data["KARI_KOBETU_D_4_" + val[12, index_]] = GetKakouUmu(GetXMLData(kojinHoken_, "xml003_E00191"), GetXMLData(kojinHoken_, "xml003_E00184"));

            // Only era code "5" is mapped, to 令; any other code, including empty, gives an empty
            // era while the year, month and day below are still copied as they stand.
            syain_.Data["KARI_KOBETU_D_4_" + val[8, index_]] = (GetXMLData(kojinHoken_, "xml003_E00140") == "5") ? "令" : "";
            syain_.Data["KARI_KOBETU_D_4_" + val[9, index_]] = GetXMLData(kojinHoken_, "xml003_E00150");
            syain_.Data["KARI_KOBETU_D_4_" + val[10, index_]] = GetXMLData(kojinHoken_, "xml003_E00160");
            syain_.Data["KARI_KOBETU_D_4_" + val[11, index_]] = GetXMLData(kojinHoken_, "xml003_E00170");
        }
        #endregion

        #region 地震保険控除
        /// <summary>
        /// 地震保険控除の取込
        /// </summary>
        /// <param name="syain_">社員データ</param>
        /// <param name="jisinHoken_">地震保険ノード</param>
        /// <param name="index_">地震保険ノードの番号</param>
        /// <returns></returns>
        private void SetJisinHoken(SyainData syain_, XmlNode jisinHoken_, int index_)
        {
            // index_ 1 writes the C88x keys and every other value, not just 0, writes C87x. Keys
            // are built as C plus slot plus field digit, so the second field of slot 87 is
            // KARI_KOBETU_D_4_C872.
            String C = "87";
            if (index_ == 1)
            {
                C = "88";
            }

            // Name goes through LimitInputCheck with 40, type with 20, and the premium and
            // dividend amounts with 30, each keyed by its target Data key.
            syain_.Data["KARI_KOBETU_D_4_C" + C + "1"] =
                LimitInputCheck(40, GetXMLData(jisinHoken_, "xml003_G00020"), "KARI_KOBETU_D_4_C" + C + "1", syain_,1);//保険会社等の名称(1件目)
            syain_.Data["KARI_KOBETU_D_4_C" + C + "2"] =
                LimitInputCheck(20, GetXMLData(jisinHoken_, "xml003_G00040"), "KARI_KOBETU_D_4_C" + C + "2", syain_,1);//保険の種類（特定のもののみ）(1件目)
            string G00060 = GetXMLData(jisinHoken_, "xml003_G00060");
            // Same period mapping as for life insurance except there is no "0" case, so "0"
            // becomes 0年; "1" gives 1年以下 and an empty value leaves the key unchanged.
            switch (G00060)
            {
                case "1":
                    syain_.Data["KARI_KOBETU_D_4_C" + C + "3"] = "1年以下";//保険契約期間（特定のもののみ）(1件目)
                    break;
                case "":
                    break;
                default:
                    syain_.Data["KARI_KOBETU_D_4_C" + C + "3"] = G00060 + "年";//保険契約期間（特定のもののみ）(1件目)
                    break;
            }
            syain_.Data["KARI_KOBETU_D_4_C" + C + "4"] =
                LimitInputCheck(30,GetXMLData(jisinHoken_, "xml003_G00070"), "KARI_KOBETU_D_4_C" + C + "4", syain_,1);//支払った地震保険料の額（1件目)
            syain_.Data["KARI_KOBETU_D_4_C" + C + "5"] =
                LimitInputCheck(30,GetXMLData(jisinHoken_, "xml003_G00080"), "KARI_KOBETU_D_4_C" + C + "5", syain_, 1);//剰余金等の分配金額（1件目）

            // Cleared before the switch so a long-term type code other than "0" (旧長期) or "1" (地震)
            // leaves the field blank.
            syain_.Data["KARI_KOBETU_D_4_C" + C + "7"] = "";
            switch (GetXMLData(jisinHoken_, "xml003_G00120"))
            {
                case"0":
                    syain_.Data["KARI_KOBETU_D_4_C" + C + "7"] = "旧長期";//保険の種類（長期のもののみ）
                    break;
                case"1":
                    syain_.Data["KARI_KOBETU_D_4_C" + C + "7"] = "地震";//保険の種類（長期のもののみ）
                    break;
            }
            syain_.Data["KARI_KOBETU_D_4_C" + C + "8"] = GetXMLData(jisinHoken_, "xml003_G00130");//保険契約期間（長期のもののみ）

            // Field 9 gets GetKakouUmu text from G00131 and G00124; field 6 is not written by this
            // method.
            syain_.Data["KARI_KOBETU_D_4_C" + C + "9"] = GetKakouUmu(GetXMLData(jisinHoken_, "xml003_G00131"), GetXMLData(jisinHoken_, "xml003_G00124"));
        }
        #endregion

        #region 社会保険控除
        /// <summary>
        /// 社会保険控除の取込
        /// </summary>
        /// <param name="syain_">社員データ</param>
        /// <param name="syakaiHoken_">社会保険ノード</param>
        /// <param name="index_">社会保険ノードの番号</param>
        /// <returns></returns>
        private void SetSyakaiHoken(SyainData syain_, XmlNode syakaiHoken_, int index_)
        {
            // index_ 1 selects C91x, 2 selects C92x, and any other value, including 0 and values
            // above 2, selects C90x.
            String C = "90";
            if (index_ == 1)
            {
                C = "91";
            }
            else if (index_ == 2)
            {
                C = "92";
            }

            // Fields 1 to 3 pass through LimitInputCheck with 20, 30 and 30; field 5 below is
            // copied raw, and fields 4 and 7 are not written here.
            syain_.Data["KARI_KOBETU_D_4_C" + C + "1"] = LimitInputCheck(20, GetXMLData(syakaiHoken_, "xml003_H00020"), "KARI_KOBETU_D_4_C" + C + "1", syain_, 1);
            syain_.Data["KARI_KOBETU_D_4_C" + C + "2"] = LimitInputCheck(30, GetXMLData(syakaiHoken_, "xml003_H00030"), "KARI_KOBETU_D_4_C" + C + "2", syain_, 1);
            syain_.Data["KARI_KOBETU_D_4_C" + C + "3"] = LimitInputCheck(30, GetXMLData(syakaiHoken_, "xml003_H00040"), "KARI_KOBETU_D_4_C" + C + "3", syain_, 1);
            syain_.Data["KARI_KOBETU_D_4_C" + C + "5"] = GetXMLData(syakaiHoken_, "xml003_H00080");
            // Flag field is "1" when the H00020 text contains 国民年金 anywhere, using the ordinal
            // substring match of String.Contains, and "0" otherwise, including when H00020 is
            // empty.
            syain_.Data["KARI_KOBETU_D_4_C" + C + "6"] = GetXMLData(syakaiHoken_, "xml003_H00020").Contains(@"国民年金")?"1":"0";

            String H00081 = GetXMLData(syakaiHoken_, "xml003_H00081");
            // Status text is written only for procedure codes "1", "2" and "3"; codes "4", "5" and
            // "6", which GetKakouUmu would also translate, and an empty code give an empty string.
            // H00074 is the prior amount shown for code "2".
            syain_.Data["KARI_KOBETU_D_4_C" + C + "8"] = (H00081 == "1" || H00081 == "2" || H00081 == "3") ? GetKakouUmu(GetXMLData(syakaiHoken_, "xml003_H00081"), GetXMLData(syakaiHoken_, "xml003_H00074")) : "";
        }
        #endregion

        #region 合計金額
        /// <summary>
        /// 合計額を調整
        /// 法定調書に表示できる金額以上が入力されていたら編集できる金額の最大にしておく
        /// </summary>
        /// <param name="kingaku_">取得したXMLの金額</param>
        /// <returns></returns>
        private String AdjustGoukeiKingaku(string kingaku_)
        {
            // Returns the input unchanged unless it parses as a decimal above 9999999999, the
            // largest ten-digit amount; "12345678901" returns "9999999999", while "9999999999"
            // itself is returned as is. Input that decimal.Parse rejects (empty, non-numeric,
            // null) is swallowed by the catch and returned unchanged, so callers can still get
            // non-numeric text back.
            String GoukeiKingaku = kingaku_;
            try
            {
                if (decimal.Parse(kingaku_) > 9999999999)
                {
                    GoukeiKingaku = "9999999999";
                }
            }
            catch
            {
            }
            return GoukeiKingaku;

        }
        #endregion

        #region 自社での加工を行ったかを手続きの区分とデータa0180・a0750から導き出す
        /// <summary>
        /// Codes "1" or "5" give 証明書読込･有, "2" or "6" give the same text with the prior amount
        /// appended, "3" or "4" give 証明書読込･無, and any other code, including empty, gives an empty
        /// string. For code "2" with a prior amount that GetDecimal reads as 123456, the {0:#,0}
        /// format yields 証明書読込･有(修正前123,456円), using the current culture's group separator. If
        /// GetDecimal throws, the assignment never happens and the catch returns the empty result.
        /// </summary>
        private String GetKakouUmu(String kubun_, String beforeKingaku_)
        {
            String result = "";
            try
            {
                switch (kubun_)
                {
                    case "1":
                    case "5":
                            result = "証明書読込･有";
                        break;
                    case "2":
                    case "6":
                        result = String.Format("証明書読込･有(修正前{0}円)", String.Format("{0:#,0}", GetDecimal(beforeKingaku_)));
                        break;
                    case "3":
                    case "4":
                        result = "証明書読込･無";
                        break;
                }
            }
            catch
            {
            }
            return result;
        }
        #endregion

        #region 配偶者控除
        /// <summary>
        /// 配偶者控除の取込
        /// </summary>
        /// <param name="syain_">社員データ</param>
        /// <param name="zipFile_">Zipファイル</param>
        private bool ImportHaigusyaKoujyo(SyainData syain_, NenchoZipFile zipFile_)
        {
            //文書が存在するか
            XmlDocument doc = null;
            try
            {
                // Nen is the class-level year handed to the zip; a null return means the form is
                // absent, handled after the try.
                doc = zipFile_.GetXmlDocument(ReportType.Haigusha, Nen);
            }
            catch (Exception e)
            {
                // File-not-found, directory-not-found and wrong-password errors propagate to the
                // caller; any other load failure is recorded as NG with BreakFile and the method
                // returns false without touching Data.
                if (e is FileNotFoundException ||
                        e is DirectoryNotFoundException ||
                            e is Ionic.Zip.BadPasswordException) { throw; }
                syain_.Haigusha.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.HaigushaKoujyo, ErrManager.ErrType.BreakFile);
                return false;
            }
            // When the zip returns no document, the form was not submitted: the result is Nothing and
            // no error is recorded, unlike the exception path above.
            if (doc == null)
            {
                syain_.Haigusha.XMLResult = NenchoDataResult.Nothing;
                return false;
            }

            try
            {
                //バージョンチェック
                if (IsVersionErr(GetXMLData(doc, "ver"))) {
                    // A version mismatch marks NG but does not return, so the ID and name checks
                    // still run and can add further errors, and the NG result then skips the data
                    // copy.
                    syain_.Haigusha.XMLResult = NenchoDataResult.NG;
                    EManager.SetErr(ErrManager.FormType.HaigushaKoujyo, ErrManager.ErrType.MismatchVer);
                }

                //社員番号と氏名チェック
                String Id = GetXMLData(doc, "xml004_F00070");
                String Name_Kanji = GetXMLData(doc, "xml004_B00150");
                String Name = GetXMLData(doc, "xml004_B00140");
                // The record is rejected if the F00070 ID differs, or if neither the kanji name
                // (B00150 against Name) nor the kana name (B00140 against Kana) matches; one
                // matching name is enough. Each failing part records its own error. The copy that
                // follows runs only while XMLResult is still OK, and nothing earlier in this
                // method sets OK, so it depends on the value the record held on entry.
                if (Id != syain_.Id || (!IsCompareName(Name_Kanji, syain_.Name) && !IsCompareName(Name, syain_.Kana)))
                {
                    syain_.Haigusha.XMLResult = NenchoDataResult.NG;
                    if (Id != syain_.Id) { EManager.SetErr(ErrManager.FormType.HaigushaKoujyo, ErrManager.ErrType.MismatchPersonalInfoID); }
                    if (!IsCompareName(Name_Kanji, syain_.Name) && !IsCompareName(Name, syain_.Kana)){ EManager.SetErr(ErrManager.FormType.HaigushaKoujyo, ErrManager.ErrType.MismatchPersonalInfoName); }
                }

                //ここまで問題なかったらデータを入れる
                if (syain_.Haigusha.XMLResult == NenchoDataResult.OK)
                {
                    //控除区分
                    syain_.Data["KARI_KOBETU_D_2_C429"] = "";
                    // E00010 is the general spouse deduction amount and E00020 the special one;
                    // any value other than "0", including an empty string, selects that branch,
                    // and E00010 is tested first. D00160 "1" picks the elderly label. If both are
                    // "0" the category stays empty.
                    if (GetXMLData(doc, "xml004_E00010") != "0") {
                        if (GetXMLData(doc, "xml004_D00160") == "1")
                        {
                            syain_.Data["KARI_KOBETU_D_2_C429"] = "配偶者控除（老人）";
                        }
                        else
                        {
                            syain_.Data["KARI_KOBETU_D_2_C429"] = "配偶者控除（一般）";
                        }
                    } else if (GetXMLData(doc, "xml004_E00020") != "0") {
                        syain_.Data["KARI_KOBETU_D_2_C429"] = "配偶者特別控除";

                    }
                    //反映額
                    syain_.Data["KARI_KOBETU_D_8_C1925"] = GetXMLData(doc, "xml004_D00260");
                    //所得下限
                    syain_.Data["KARI_KOBETU_D_8_C1926"] = "";
                    // Income bracket codes 1 to 3 map to the three bracket labels; any other code
                    // leaves the cleared field empty.
                    switch (GetXMLData(doc, "xml004_C00020"))
                    {
                        case"1":
                            syain_.Data["KARI_KOBETU_D_8_C1926"] = "900万円以下(A)";
                            break;
                        case"2":
                            syain_.Data["KARI_KOBETU_D_8_C1926"] = "900万円超950万円以下(B)";
                            break;
                        case"3":
                            syain_.Data["KARI_KOBETU_D_8_C1926"] = "950万円超1,000万円以下(C)";
                            break;
                    }
                    //配偶者区分
                    syain_.Data["KARI_KOBETU_D_8_C1930"] = "";
                    // Spouse category codes 1 to 4 map to labels ① to ④; any other code leaves the
                    // cleared field empty.
                    switch (GetXMLData(doc, "xml004_D00270"))
                    {
                        case "1":
                            syain_.Data["KARI_KOBETU_D_8_C1930"] = "58万円以下かつ年齢70歳以上①";
                            break;
                        case "2":
                            syain_.Data["KARI_KOBETU_D_8_C1930"] = "58万円以下かつ年齢70歳未満②";
                            break;
                        case "3":
                            syain_.Data["KARI_KOBETU_D_8_C1930"] = "58万円超95万円以下③";
                            break;
                        case "4":
                            syain_.Data["KARI_KOBETU_D_8_C1930"] = "95万円超133万円以下④";
                            break;
                    }
                    //障害内容
                    syain_.Data["KARI_KOBETU_D_8_C1915"] = "";
                    // Disability text is filled only when D00120 is "0"; D00130, D00140 and D00150
                    // are joined with no separator before LimitInputCheck with 80.
                    if (GetXMLData(doc, "xml004_D00120") == "0") {
                        syain_.Data["KARI_KOBETU_D_8_C1915"] =
                            LimitInputCheck(80, GetXMLData(doc, "xml004_D00130") + GetXMLData(doc, "xml004_D00140") + GetXMLData(doc, "xml004_D00150"), "KARI_KOBETU_D_8_C1915", syain_, 1);
                    }
                    //控除額（配偶者控除　一般）
                    syain_.Data["KARI_KOBETU_D_8_C1931"] = GetXMLData(doc, "xml004_E00010");
                    //控除額（配偶者特別控除）
                    syain_.Data["KARI_KOBETU_D_8_C1932"] = GetXMLData(doc, "xml004_E00020");
                    //提出日（西暦）
                    syain_.Data["KARI_KSYAIN_D_1_C47"] = GetXMLData(doc, "xml004_F00020") + "年" + GetXMLData(doc, "xml004_F00050") + "月" + GetXMLData(doc, "xml004_F00060") + "日";
                    // The text is built from the F00020 year, F00050 month and F00060 day. If
                    // DateTime.TryParse under the current culture accepts it, both
                    // CurrentTeisyutsuDate and the Data field are rewritten with two-digit month
                    // and day; otherwise the raw joined text stays, which is just 年月日 when all
                    // three parts are empty.
                    syain_.Haigusha.CurrentTeisyutsuDate = syain_.Data["KARI_KSYAIN_D_1_C47"];
                    DateTime temp; if (DateTime.TryParse(syain_.Haigusha.CurrentTeisyutsuDate, out temp)) { syain_.Haigusha.CurrentTeisyutsuDate = temp.ToString("yyyy年MM月dd日"); syain_.Data["KARI_KSYAIN_D_1_C47"] = syain_.Haigusha.CurrentTeisyutsuDate; }

                    //加工注文（ここに影響与えると回収データ出力に影響するから注意）
                    Xml004Data["xml004_D00020"] = GetXMLData(doc, "xml004_D00020"); //配偶者の氏名
                    // Xml004Data is not part of this employee's record; this method writes it only
                    // on this success path, so a failed import leaves its earlier contents in
                    // place here.
                    Xml004Data["xml004_D00010"] = GetXMLData(doc, "xml004_D00010"); //生年月日
                    Xml004Data["xml004_D00060"] = GetXMLData(doc, "xml004_D00060"); //国民年金
                    Xml004Data["xml004_D00070"] = GetXMLData(doc, "xml004_D00070"); //厚生年金
                    Xml004Data["xml004_D00080"] = GetXMLData(doc, "xml004_D00080"); //共済年金
                    Xml004Data["xml004_D00090"] = GetXMLData(doc, "xml004_D00090"); //所得見積額
                    Xml004Data["xml004_D00260"] = GetXMLData(doc, "xml004_D00260"); //反映額
                    Xml004Data["xml004_D00120"] = GetXMLData(doc, "xml004_D00120"); //障害がある
                    Xml004Data["xml004_B00180"] = GetXMLData(doc, "xml004_B00180"); //配偶者のマイナンバー
                    Xml004Data["xml004_B00190"] = GetXMLData(doc, "xml004_B00190"); //法人番号
                    Xml004Data["xml004_B00200"] = GetXMLData(doc, "xml004_B00200"); //税務署名
                    Xml004Data["xml004_D00130"] = GetXMLData(doc, "xml004_D00130"); //障害内容
                    Xml004Data["xml004_D00140"] = GetXMLData(doc, "xml004_D00140"); //障害内容
                    Xml004Data["xml004_D00150"] = GetXMLData(doc, "xml004_D00150"); //障害内容
                    Xml004Data["xml004_E00010"] = GetXMLData(doc, "xml004_E00010"); //控除額（配偶者控除　一般）
                    Xml004Data["xml004_D00160"] = GetXMLData(doc, "xml004_D00160"); //70歳以上か否か（配偶者控除の控除区分判定にも使用）
                    Xml004Data["xml004_E00020"] = GetXMLData(doc, "xml004_E00020"); //控除額（配偶者特別控除）
                    Xml004Data["xml004_D00170"] = GetXMLData(doc, "xml004_D00170"); //合計所得金額
                    Xml004Data["xml004_D00190"] = GetXMLData(doc, "xml004_D00190");
                    Xml004Data["xml004_D00210"] = GetXMLData(doc, "xml004_D00210");
                    Xml004Data["xml004_D00220"] = GetXMLData(doc, "xml004_D00220");

                    //ここがOKなら取り込んだ印
                    syain_.Haigusha.XMLResult = NenchoDataResult.OK;
                }
            }
            catch
            {
                // Any exception while reading or mapping, including from GetXMLData or
                // LimitInputCheck, becomes NG with BreakFile; Data fields written before the
                // exception are not rolled back.
                syain_.Haigusha.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.HaigushaKoujyo, ErrManager.ErrType.BreakFile);
            }


            // An OK result is the only way to set IsImport and return true.
            if (syain_.Haigusha.XMLResult == NenchoDataResult.OK)
            {
                //Excelを更新ができるように
                syain_.Haigusha.IsImport = true;
                return true;
            }

            return false;
        }
        #endregion

        #region 住宅
        /// <summary>
        /// Reads each property from the element of the same name with GetXMLData; nothing is
        /// converted here, so every field holds the raw string.
        /// </summary>
        private xml005 Make_Jutaku(XmlDocument xmlDocument)
        {
            return new xml005
            {
                ver = GetXMLData(xmlDocument, "ver"),
                //住所
                xml005_B00140 = GetXMLData(xmlDocument, "xml005_B00140"),
                xml005_B00150 = GetXMLData(xmlDocument, "xml005_B00150"),
                //年号
                xml005_C00030 = GetXMLData(xmlDocument, "xml005_C00030"),
                //年
                xml005_C00040 = GetXMLData(xmlDocument, "xml005_C00040"),
                //月
                xml005_C00050 = GetXMLData(xmlDocument, "xml005_C00050"),
                //日
                xml005_C00060 = GetXMLData(xmlDocument, "xml005_C00060"),
                //認定住宅の居住開始年号
                xml005_C00090 = GetXMLData(xmlDocument, "xml005_C00090"),
                //認定住宅の居住開始年
                xml005_C00100 = GetXMLData(xmlDocument, "xml005_C00100"),
                //認定住宅の居住開始月
                xml005_C00110 = GetXMLData(xmlDocument, "xml005_C00110"),
                //認定住宅の居住開始日
                xml005_C00120 = GetXMLData(xmlDocument, "xml005_C00120"),
                //年末の借入金等の額
                xml005_J00080 = GetXMLData(xmlDocument, "xml005_J00080"),
                //居住開始
                xml005_L00010 = GetXMLData(xmlDocument, "xml005_L00010"),
                //特例
                xml005_L00030 = GetXMLData(xmlDocument, "xml005_L00030"),
                //証明書発行家屋該当有無
                xml005_L00050 = GetXMLData(xmlDocument, "xml005_L00050"),
                //税務署提出年
                xml005_M00020 = GetXMLData(xmlDocument, "xml005_M00020"),
                //提出月
                xml005_M00050 = GetXMLData(xmlDocument, "xml005_M00050"),
                //提出日
                xml005_M00060 = GetXMLData(xmlDocument, "xml005_M00060"),
                //バージョン 
                xml005_M00070 = GetXMLData(xmlDocument, "xml005_M00070"),
            };
        }

        /// <summary>
        /// 住宅の取込
        /// </summary>
        /// <param name="syain_">社員データ</param>
        /// <param name="zipFile_">Zipファイル</param>
        /// <returns></returns>
        private Boolean ImportJutaku(SyainData syain_, NenchoZipFile zipFile_)
        {
            XmlDocument doc;
            // Created up front so the loan-balance check after the try block always has an object,
            // even when Make_Jutaku throws and rdoc is never replaced.
            xml005 rdoc = new xml005();

            // Label for the target-house field; any path below that matches no case leaves it
            // empty.
            string ninteidesu = string.Empty;
            //XMLドキュメント作成
            try
            {
                doc = zipFile_.GetXmlDocument(ReportType.Jutaku, Nen);
            }
            catch (Exception e)
            {
                // Same load handling as ImportHaigusyaKoujyo: the three file and password
                // exceptions propagate, anything else becomes NG with BreakFile and returns false.
                if (e is FileNotFoundException ||
                        e is DirectoryNotFoundException ||
                            e is Ionic.Zip.BadPasswordException) { throw; }
                syain_.Jutaku.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.Jutaku, ErrManager.ErrType.BreakFile);
                return false;
            }
            // No document means the form was not submitted: the result is Nothing, no error is
            // recorded and Data is untouched.
            if (doc == null)
            {
                syain_.Jutaku.XMLResult = NenchoDataResult.Nothing;
                return false;
            }

            try
            {
                //構造体に情報を保管
                rdoc = Make_Jutaku(doc);
                //エラーチェック
                if (IsCommonErrorCheck(syain_, ErrManager.FormType.Jutaku, rdoc.ver, rdoc.xml005_M00070, rdoc.xml005_B00140, rdoc.xml005_B00150) != ErrManager.ErrType.none)
                {
                    // Any result other than none from IsCommonErrorCheck, given the version,
                    // M00070 and the two B fields, marks NG; this branch records no error itself
                    // and writes no Data.
                    syain_.Jutaku.XMLResult = NenchoDataResult.NG;
                }
                else
                {
                    //この帳票が存在したら住宅ローンを使用にチェック
                    syain_.Data["KARI_KOBETU_D_6_C1177"] = "1";

                    // Era and date fields are cleared so that, when both date sources below are
                    // empty, no value from a previous import remains. C00030 takes precedence and
                    // C00090 is used only when C00030 is empty; era code "4" gives 平, "5" gives 令
                    // and anything else empty, while year, month and day are still copied.
                    syain_.Data["KARI_KOBETU_D_6_C1305"] = string.Empty;
                    syain_.Data["KARI_KOBETU_D_6_C1180"] = string.Empty;
                    syain_.Data["KARI_KOBETU_D_6_C1181"] = string.Empty;
                    syain_.Data["KARI_KOBETU_D_6_C1182"] = string.Empty;

                    //認定長期優良住宅がnullの場合、認定住宅の居住開始年号と居住開始年号がnullかどうかでセットする
                    if (rdoc.xml005_C00030 != string.Empty)
                    {
                        //年号
                        syain_.Data["KARI_KOBETU_D_6_C1305"] = rdoc.xml005_C00030 == "4" ? "平" : rdoc.xml005_C00030 == "5" ? "令" : string.Empty;
                        //年
                        syain_.Data["KARI_KOBETU_D_6_C1180"] = rdoc.xml005_C00040;
                        //月
                        syain_.Data["KARI_KOBETU_D_6_C1181"] = rdoc.xml005_C00050;
                        //日
                        syain_.Data["KARI_KOBETU_D_6_C1182"] = rdoc.xml005_C00060;
                    }
                    else if (rdoc.xml005_C00090 != string.Empty)
                    {
                        //年号
                        syain_.Data["KARI_KOBETU_D_6_C1305"] = rdoc.xml005_C00090 == "4" ? "平" : rdoc.xml005_C00090 == "5" ? "令" : string.Empty;
                        //年
                        syain_.Data["KARI_KOBETU_D_6_C1180"] = rdoc.xml005_C00100;
                        //月
                        syain_.Data["KARI_KOBETU_D_6_C1181"] = rdoc.xml005_C00110;
                        //日
                        syain_.Data["KARI_KOBETU_D_6_C1182"] = rdoc.xml005_C00120;
                    }

                    //対象住宅該当の入力
                    switch (rdoc.xml005_L00010)
                    {
                        //L00010が[01]はL00030で判断する
                        case "01":
                            // L00010 "01" gives the 住 family: L00030 "1" gives 住(特特), "2" 住(特),
                            // "3" 住 and "5" 住(特特特); an empty L00030 falls back to L00050, and any
                            // other L00030 gives an empty label.
                            switch (rdoc.xml005_L00030)
                            {
                                case "1":
                                    ninteidesu = @"住(特特)";
                                    break;
                                case "2":
                                    ninteidesu = @"住(特)";
                                    break;
                                case "3":
                                    ninteidesu = @"住";
                                    break;
                                case "5":
                                    ninteidesu = @"住(特特特)";
                                    break;
                                case "":
                                    // Fallback for the 住 family: L00050 "1" or "4" gives 住, "2" or
                                    // "5" gives 住(特家), and any other value, including "3", gives
                                    // empty.
                                    switch (rdoc.xml005_L00050)
                                    {
                                        case "1":
                                        case "4":
                                            ninteidesu = @"住";
                                            break;
                                        case "2":
                                        case "5":
                                            ninteidesu = @"住(特家)";
                                            break;
                                        default:
                                            ninteidesu = string.Empty;
                                            break;
                                    }
                                    break;
                                default:
                                    ninteidesu = string.Empty;
                                    break;
                            }
                            break;
                        case "02":
                        case "03":
                        case "04":
                            // L00010 "02", "03" or "04" use the same L00030 table with the 認
                            // prefix.
                            switch (rdoc.xml005_L00030)
                            {
                                case "1":
                                    ninteidesu = @"認(特特)";
                                    break;
                                case "2":
                                    ninteidesu = @"認(特)";
                                    break;
                                case "3":
                                    ninteidesu = @"認";
                                    break;
                                case "5":
                                    ninteidesu = @"認(特特特)";
                                    break;
                                case "":
                                    // Unlike the 住 fallback, "3" or "5" gives 認(特家) and "2" gives
                                    // empty; L00010 "03" with empty L00030 and L00050 "5" yields
                                    // 認(特家).
                                    switch (rdoc.xml005_L00050)
                                    {
                                        case "1":
                                        case "4":
                                            ninteidesu = @"認";
                                            break;
                                        case "3":
                                        case "5":
                                            ninteidesu = @"認(特家)";
                                            break;
                                        default:
                                            ninteidesu = string.Empty;
                                            break;
                                    }
                                    break;
                                default:
                                    ninteidesu = string.Empty;
                                    break;
                            }
                            break;
                        //null
                        case "":
                            // With an empty L00010 only L00030 is consulted, with the 住 prefix,
                            // and L00050 is ignored; an L00010 value not listed in this switch
                            // leaves the label empty.
                            if (rdoc.xml005_L00030 != string.Empty)
                            {
                                switch (rdoc.xml005_L00030)
                                {
                                    case "1":
                                        ninteidesu = @"住(特特)";
                                        break;
                                    case "2":
                                        ninteidesu = @"住(特)";
                                        break;
                                    case "3":
                                        ninteidesu = @"住";
                                        break;
                                    case "5":
                                        ninteidesu = @"住(特特特)";
                                        break;
                                    default:
                                        ninteidesu = string.Empty;
                                        break;

                                }
                            }
                            break;
                    }
                    // The label is written even when empty, so it always replaces the previous
                    // import's value.
                    syain_.Data["KARI_KOBETU_D_6_C1183"] = ninteidesu;

                    //借入金残高
                    syain_.Data["KARI_KOBETU_D_5_C1022"] = RoundDown(GetDecimal(rdoc.xml005_J00080), 2).ToString();

                    //提出日
                    syain_.Data["KARI_KSYAIN_D_1_C50"] = rdoc.xml005_M00020 + "年" + rdoc.xml005_M00050 + "月" + rdoc.xml005_M00060 + "日";
                    // Submission date is joined from M00020, M00050 and M00060 and normalised the
                    // same way as the spouse form when DateTime.TryParse accepts it.
                    syain_.Jutaku.CurrentTeisyutsuDate = syain_.Data["KARI_KSYAIN_D_1_C50"];
                    DateTime temp; if (DateTime.TryParse(syain_.Jutaku.CurrentTeisyutsuDate, out temp)) { syain_.Jutaku.CurrentTeisyutsuDate = temp.ToString("yyyy年MM月dd日"); syain_.Data["KARI_KSYAIN_D_1_C50"] = syain_.Jutaku.CurrentTeisyutsuDate; }
                    // OK is set only here, after every field has been written.
                    syain_.Jutaku.XMLResult = NenchoDataResult.OK;
                }
            }
            catch
            {
                syain_.Jutaku.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.Jutaku, ErrManager.ErrType.BreakFile);
            }
            // Runs after the try/catch whatever happened above, so a J00080 balance that
            // GetDecimal reads as 1000000 or more turns even a completed import into NG with
            // JyutakuKoujyoOver, and the Data fields already written stay; 999999 passes, 1000000
            // fails.
            if (GetDecimal(rdoc.xml005_J00080) >= 1000000)
            {
                syain_.Jutaku.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.Jutaku, ErrManager.ErrType.JyutakuKoujyoOver);
            }

            // Only an OK result, after the balance check, sets IsImport and returns true.
            if (syain_.Jutaku.XMLResult == NenchoDataResult.OK)
            {
                //Excelを更新ができるように
                syain_.Jutaku.IsImport = true;
                return true;
            }

            return false;
        }
        #endregion


    }
}
