/*
 * Reads three report types (Kiso, Shotoku and Tokutei) out of a NenchoZipFile for the year in Nen,
 * checks each against the employee record, and copies selected values into syain Data under fixed
 * keys. Every Import method follows the same path: fetch the document, let missing-file,
 * missing-directory and bad-password exceptions reach the caller, turn other fetch failures into
 * NG and a null document into Nothing, then check the version and identity before writing
 * anything. Each form's outcome is kept in its own XMLResult and IsImport, and errors are
 * registered through the shared EManager. The Kiso result depends on the Fuyo result, so that form
 * must be imported first. The Tokutei form takes two calls: ImportTokutei parses and checks, then
 * TokuteiJohoSetting writes the records. The static helpers normalise and compare names and map
 * form codes to display text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ionic.Zip;
using Hand.Fendevio.NenchoDataImport.UI;
using static Hand.Fendevio.NenchoDataImport.UI.Cyohyo;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Hand.Fendevio.NenchoDataImport
{
    public partial class NenchoXMLImport
    {
        /// <summary>
        /// 基礎控除等申告書のXMLインポート処理
        /// </summary>
        /// <param name="syain_">Import先のクラス</param>
        /// <param name="zipFile_">読み込みファイル</param>
        /// <returns></returns>
        private bool ImportKisoKoujyo(SyainData syain_, NenchoZipFile zipFile_)
        {
            // res only says whether a document was loaded and should be processed. The return
            // value is decided at the end from Kiso.XMLResult alone.
            bool res = true;
            XmlDocument docKiso = null;
            #region(指定ファイルの取得)
            try
            {
                // Archive-level problems (file or directory not found, wrong password) are
                // rethrown for the caller. Any other read failure counts as a broken form: NG with
                // a BreakFile error.
                docKiso = zipFile_.GetXmlDocument(ReportType.Kiso, Nen);
            }
            catch (Exception e)
            {
                if (e is FileNotFoundException
                 || e is DirectoryNotFoundException
                 || e is BadPasswordException)
                {
                    throw;
                }
                syain_.Kiso.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.KisoKoujyo, ErrManager.ErrType.BreakFile);
                res = false;
            }

            // The res check keeps an NG set by the catch from being overwritten. A null document
            // with no exception means the form is absent: the result is Nothing, no error is
            // registered, and the combination check below is skipped.
            if (res && docKiso == null)
            {
                syain_.Kiso.XMLResult = NenchoDataResult.Nothing;
                res = false;
            }
            #endregion
            if (res)
            {
                #region(取得データ処理)
                try
                {
                    #region(2021年分Verチェック)
                    // A version mismatch marks NG but does not stop processing, so the identity
                    // check still runs and both errors can be registered for the same form.
                    if (IsVersionErr(GetXMLData(docKiso, "ver", "", 0)))
                    {
                        syain_.Kiso.XMLResult = NenchoDataResult.NG;
                        EManager.SetErr(ErrManager.FormType.KisoKoujyo, ErrManager.ErrType.MismatchVer);
                    }
                    #endregion
                    #region(氏名チェック)
                    string xml006ID = GetXMLData(docKiso, "xml006_E00070", "", 0);
                    string xml006Kana = GetXMLData(docKiso, "xml006_B00140", "", 0);
                    string xml006Shimei = GetXMLData(docKiso, "xml006_B00150", "", 0);


                    if (xml006ID != syain_.Id
                     || (!IsCompareName(xml006Shimei, syain_.Name) && !IsCompareName(xml006Kana, syain_.Kana)))
                    {
                        syain_.Kiso.XMLResult = NenchoDataResult.NG;
                        if (xml006ID != syain_.Id)
                        {
                            EManager.SetErr(ErrManager.FormType.KisoKoujyo, ErrManager.ErrType.MismatchPersonalInfoID);
                        }
                        if (!IsCompareName(xml006Shimei, syain_.Name) && !IsCompareName(xml006Kana, syain_.Kana))
                        {
                            EManager.SetErr(ErrManager.FormType.KisoKoujyo, ErrManager.ErrType.MismatchPersonalInfoName);
                        }
                    }
                    #endregion

                    // Data is written only if XMLResult is still OK at this point. The checks
                    // above only ever set NG, so Kiso.XMLResult must already be OK on entry.
                    if (syain_.Kiso.XMLResult == NenchoDataResult.OK)
                    {
                        // The three raw amounts are parsed with GetDecimal so the total in C00040
                        // can be checked against its two parts.
                        decimal seikyuKoujoSub = GetDecimal( GetXMLData(docKiso, "xml006_C00040", "", 0));
                        decimal kojinKojyoSub1 = GetDecimal(GetXMLData(docKiso, "xml006_C00041", "", 0));
                        decimal kojinKojyoSub2 = GetDecimal(GetXMLData(docKiso, "xml006_C00042", "", 0));

                        // If the parts add up to the total, C1902 takes C00041's raw text.
                        // Otherwise C1902 is the total minus C00042. Example: C00040=480000,
                        // C00041=300000, C00042=180000 gives a difference of 0, so C1902 is
                        // "300000". If C00041 were 250000, C1902 would be 480000-180000="300000".
                        if ((seikyuKoujoSub - (kojinKojyoSub1 + kojinKojyoSub2)) == 0)
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1902"] = GetXMLData(docKiso, "xml006_C00041", "", 0);
                        }
                        else
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1902"] = (seikyuKoujoSub - kojinKojyoSub2).ToString();
                        }

                        syain_.Data["KARI_KOBETU_D_8_C1903"] = GetXMLData(docKiso, "xml006_C00042", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1904"] = GetXMLData(docKiso, "xml006_C00040", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1911"] = "";

                        // C00050 holds codes "1" to "12", each mapped to a fixed label. Any other
                        // value, including empty, leaves C1911 empty. Some labels contain U+200B,
                        // so anything matching these strings must include it character for
                        // character.
                        string shouhi = string.Empty;
                        switch (GetXMLData(docKiso, "xml006_C00050", "", 0))
                        {
                            case "1":
                                shouhi = "132万円以下(A)";
                                break;
                            case "2":
                                shouhi = "132万超336万円以下\u200B(A)";
                                break;
                            case "3":
                                shouhi = "336万円超489万円以下\u200B(A)";
                                break;
                            case "4":
                                shouhi = "489万円超655万円以下(A)\u200B";
                                break;
                            case "5":
                                shouhi = "655万円超900万円以下(A)";
                                break;
                            case "6":
                                shouhi = "900万超950万円以下(B)";
                                break;
                            case "7":
                                shouhi = "950万超1,000万円以下(C)";
                                break;
                            case "8":
                                shouhi = "1,000万円超2,350万円以下";
                                break;
                            case "9":
                                shouhi = "2,350万円超2,400万円以下\u200B";
                                break;
                            case "10":
                                shouhi = "2,400万円超2,450万円以下";
                                break;
                            case "11":
                                shouhi = "2,450万円超2,500万円以下";
                                break;
                            case "12":
                                shouhi = "2,500万円超";
                                break;
                            default:
                                break;
                        }
                        syain_.Data["KARI_KOBETU_D_8_C1911"] = shouhi;
                        syain_.Data["KARI_KOBETU_D_8_C1912"] = GetXMLData(docKiso, "xml006_D00010", "", 0);

                        // The submission date is built from separate year, month and day fields.
                        // When a part is empty, the text only holds the markers that follow it,
                        // such as "年月日".
                        syain_.Data["KARI_KSYAIN_D_1_C46"] = GetXMLData(docKiso, "xml006_E00020", "", 0) + "年"
                                                           + GetXMLData(docKiso, "xml006_E00050", "", 0) + "月"
                                                           + GetXMLData(docKiso, "xml006_E00060", "", 0) + "日";

                        //yyyy年MM月dd日 形式に整形
                        syain_.Kiso.CurrentTeisyutsuDate = syain_.Data["KARI_KSYAIN_D_1_C46"];
                        DateTime parseDate;
                        // DateTime.TryParse uses the current culture. When it accepts the text,
                        // the date is rewritten zero-padded, for example "2021年3月5日" becomes
                        // "2021年03月05日". When it does not, the raw concatenation stays in both
                        // CurrentTeisyutsuDate and Data.
                        if (DateTime.TryParse(syain_.Kiso.CurrentTeisyutsuDate, out parseDate) == true)
                        {
                            syain_.Kiso.CurrentTeisyutsuDate = parseDate.ToString("yyyy年MM月dd日");
                            syain_.Data["KARI_KSYAIN_D_1_C46"] = syain_.Kiso.CurrentTeisyutsuDate;
                        }

                        syain_.Kiso.XMLResult = NenchoDataResult.OK;
                    }
                }
                catch
                {
                    // Any exception during extraction gives NG and BreakFile. Data entries already
                    // written before the exception stay in place.
                    syain_.Kiso.XMLResult = NenchoDataResult.NG;
                    EManager.SetErr(ErrManager.FormType.KisoKoujyo, ErrManager.ErrType.BreakFile);
                }
                #endregion
            }
            
            //基礎控除、所得控除情報をインポートしたら両方に通知
            if(   syain_.Kiso.XMLResult != NenchoDataResult.Nothing
               && syain_.Fuyo.XMLResult != NenchoDataResult.OK)
            {
                // This block runs for any loaded Kiso, OK or NG, whenever Fuyo.XMLResult is not
                // OK, so Fuyo must have been imported before this call. OK is lowered to CAUTION,
                // NG stays NG, and the combination error is registered in both cases.
                if(syain_.Kiso.XMLResult == NenchoDataResult.OK)
                {
                    syain_.Kiso.XMLResult = NenchoDataResult.CAUTION;
                }

                EManager.SetErr(ErrManager.FormType.KisoKoujyo, ErrManager.ErrType.MismatchCombinationFuyo);
            }
            // A CAUTION result returns false and leaves IsImport unset, even though the Data
            // entries above have been written.
            if (syain_.Kiso.XMLResult == NenchoDataResult.OK)
            {
                syain_.Kiso.IsImport = true;
                return true;
            }
            return false;
        }


        /// <summary>
        /// 給与所得者の扶養控除等(異動)申告書のXMLインポート処理
        /// </summary>
        /// <param name="syain_">Import先のクラス</param>
        /// <param name="zipFile_">読み込みファイル</param>
        /// <returns></returns>
        private bool ImportShotoku(SyainData syain_, NenchoZipFile zipFile_)
        {
            #region(指定ファイルの取得)
            // Unlike the Kiso import, each failure here returns at once, so no later step runs
            // after NG or Nothing.
            XmlDocument docShotoku;
            try
            {
                // The same three exception types are rethrown. Any other failure gives NG with
                // BreakFile.
                docShotoku = zipFile_.GetXmlDocument(ReportType.Shotoku, Nen);
            }
            catch (Exception e)
            {
                if (e is FileNotFoundException
                 || e is DirectoryNotFoundException
                 || e is BadPasswordException)
                {
                    throw;
                }
                syain_.Shotoku.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.ShotokuKoujyo, ErrManager.ErrType.BreakFile);
                return false;
            }

            // A null document means the form is absent: the result is Nothing and no error is
            // registered.
            if (docShotoku == null)
            {
                syain_.Shotoku.XMLResult = NenchoDataResult.Nothing;
                return false;
            }
            #endregion

            #region(取得データ処理)
            try
            {
                #region(2021年分Verチェック)
                // A version mismatch does not stop the identity check, so both errors can be
                // registered together.
                if (IsVersionErr(GetXMLData(docShotoku, "ver", "", 0)))
                {
                    syain_.Shotoku.XMLResult = NenchoDataResult.NG;
                    EManager.SetErr(ErrManager.FormType.ShotokuKoujyo, ErrManager.ErrType.MismatchVer);
                }
                #endregion

                #region(氏名チェック)
                // Same identity rule as the Kiso form: exact ID, plus kanji name or kana. In this
                // form the ID is read from xml007_D00070.
                string xml007ID = GetXMLData(docShotoku, "xml007_D00070", "", 0);
                string xml007Kana = GetXMLData(docShotoku, "xml007_B00140", "", 0);
                string xml007Shimei = GetXMLData(docShotoku, "xml007_B00150", "", 0);


                if (xml007ID != syain_.Id
                 || (!IsCompareName(xml007Shimei, syain_.Name) && !IsCompareName(xml007Kana, syain_.Kana)))
                {
                    syain_.Shotoku.XMLResult = NenchoDataResult.NG;
                    if (xml007ID != syain_.Id)
                    {
                        EManager.SetErr(ErrManager.FormType.ShotokuKoujyo, ErrManager.ErrType.MismatchPersonalInfoID);
                    }
                    if (!IsCompareName(xml007Shimei, syain_.Name) && !IsCompareName(xml007Kana, syain_.Kana))
                    {
                        EManager.SetErr(ErrManager.FormType.ShotokuKoujyo, ErrManager.ErrType.MismatchPersonalInfoName);
                    }
                }
                #endregion

                // Data is written only if Shotoku.XMLResult is still OK. This relies on it being
                // OK on entry, since the checks above only set NG.
                if (syain_.Shotoku.XMLResult == NenchoDataResult.OK)
                {
                    #region(「著しい変更事項があったため　本人確認 」項目)
                    // C1934 gets Maru only when C00020 has text. The same field also decides which
                    // group fills C1938 below.
                    syain_.Data["KARI_KOBETU_D_8_C1934"] = GetXMLData(docShotoku, "xml007_C00020", "", 0) != "" ? Maru : "";
                    #endregion

                    #region(障碍者情報)
                    // Both flags are cleared first so values from an earlier import cannot remain
                    // when C00260 is empty.
                    syain_.Data["KARI_KOBETU_D_8_C1935"] = "";
                    syain_.Data["KARI_KOBETU_D_8_C1936"] = "";

                    // Only when C00260 has text: a C00290 of "2" marks C1935, and any other value,
                    // including empty, marks C1936.
                    if (GetXMLData(docShotoku, "xml007_C00260", "", 0) != "")
                    {
                        if(GetXMLData(docShotoku, "xml007_C00290", "", 0) == "2")
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1935"] = Maru;
                        }
                        else
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1936"] = Maru;
                        }
                    }
                    #endregion

                    #region(未成年者情報)
                    // C1937 reflects only C00060, even when the person details below come from the
                    // C00260 group.
                    syain_.Data["KARI_KOBETU_D_8_C1937"] = GetXMLData(docShotoku, "xml007_C00060", "", 0) != "" ? Maru : "";
                    syain_.Data["KARI_KOBETU_D_8_C1940"] = "";  //氏名
                    syain_.Data["KARI_KOBETU_D_8_C1942"] = "";  //生年月日
                    syain_.Data["KARI_KOBETU_D_8_C1943"] = "";
                    syain_.Data["KARI_KOBETU_D_8_C1944"] = "";
                    syain_.Data["KARI_KOBETU_D_8_C1945"] = "";
                    syain_.Data["KARI_KOBETU_D_8_C1941"] = "";  //住所
                    // The C00060 group takes precedence. The C00260 group is used only when C00060
                    // is empty, and if both are empty the fields cleared above stay empty.
                    if (GetXMLData(docShotoku, "xml007_C00060", "", 0) != "")
                    {
                        syain_.Data["KARI_KOBETU_D_8_C1940"] = LimitInputCheck(30, GetXMLData(docShotoku, "xml007_C00060", "", 0), "KARI_KOBETU_D_8_C1940", syain_, 1, false);
                        syain_.Data["KARI_KOBETU_D_8_C1942"] = GetXMLData(docShotoku, "xml007_C00130", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1943"] = GetXMLData(docShotoku, "xml007_C00140", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1944"] = GetXMLData(docShotoku, "xml007_C00150", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1945"] = GetXMLData(docShotoku, "xml007_C00160", "", 0);
                        // The address is filled only when the flag is "0". Its three parts are
                        // joined with no separator before LimitInputCheck, and otherwise C1941
                        // stays empty.
                        if (GetXMLData(docShotoku, "xml007_C00200", "", 0) == "0")
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1941"] = LimitInputCheck(80, GetXMLData(docShotoku, "xml007_C00210", "", 0)
                                                                           + GetXMLData(docShotoku, "xml007_C00220", "", 0)
                                                                           + GetXMLData(docShotoku, "xml007_C00230", "", 0), "KARI_KOBETU_D_8_C1941", syain_, 1, false);
                        }

                    }
                    else if (GetXMLData(docShotoku, "xml007_C00260", "", 0) != "")
                    {
                        syain_.Data["KARI_KOBETU_D_8_C1940"] = LimitInputCheck(30, GetXMLData(docShotoku, "xml007_C00260", "", 0), "KARI_KOBETU_D_8_C1940", syain_, 1, false);
                        syain_.Data["KARI_KOBETU_D_8_C1942"] = GetXMLData(docShotoku, "xml007_C00330", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1943"] = GetXMLData(docShotoku, "xml007_C00340", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1944"] = GetXMLData(docShotoku, "xml007_C00350", "", 0);
                        syain_.Data["KARI_KOBETU_D_8_C1945"] = GetXMLData(docShotoku, "xml007_C00360", "", 0);
                        if (GetXMLData(docShotoku, "xml007_C00400", "", 0) == "0")
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1941"] = LimitInputCheck(80,GetXMLData(docShotoku, "xml007_C00410", "", 0)
                                                                           + GetXMLData(docShotoku, "xml007_C00420", "", 0)
                                                                           + GetXMLData(docShotoku, "xml007_C00430", "", 0), "KARI_KOBETU_D_8_C1941", syain_, 1, false);
                        }
                    }
                    #endregion

                    #region(退職所得の受給に関する申告書)
                    // The C00020 group takes precedence over the C00450 group. If both are empty,
                    // C1938 stays empty.
                    syain_.Data["KARI_KOBETU_D_8_C1938"] = "";  //帳票の場所　所得者
                    if (GetXMLData(docShotoku, "xml007_C00020", "", 0) != "")
                    {
                        // With no text in C00030, the value is assembled as name, space and date
                        // parts. Example: C00022="3", C00023="4", C00024="1" gives "<C00020>
                        // 3/4/1交付". With text in C00030, that text is used alone.
                        if (GetXMLData(docShotoku, "xml007_C00030", "", 0) == "")
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1938"] = LimitInputCheck(24, GetXMLData(docShotoku, "xml007_C00020", "", 0) + HalfWidthSP
                                                                           + GetXMLData(docShotoku, "xml007_C00022", "", 0) + "/"
                                                                           + GetXMLData(docShotoku, "xml007_C00023", "", 0) + "/"
                                                                           + GetXMLData(docShotoku, "xml007_C00024", "", 0) + "交付", "KARI_KOBETU_D_8_C1938", syain_, 4, false);
                        }
                        else
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1938"] = LimitInputCheck(24, GetXMLData(docShotoku, "xml007_C00030", "", 0),"KARI_KOBETU_D_8_C1938",syain_,4,false);
                        }
                    }
                    else if (GetXMLData(docShotoku, "xml007_C00450", "", 0) != "")
                    {
                        if (GetXMLData(docShotoku, "xml007_C00460", "", 0) == "")
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1938"] = LimitInputCheck(24, GetXMLData(docShotoku, "xml007_C00450", "", 0) + HalfWidthSP
                                                                           + GetXMLData(docShotoku, "xml007_C00452", "", 0) + "/"
                                                                           + GetXMLData(docShotoku, "xml007_C00453", "", 0) + "/"
                                                                           + GetXMLData(docShotoku, "xml007_C00454", "", 0) + "交付", "KARI_KOBETU_D_8_C1938", syain_, 4, false);
                        }
                        else
                        {
                            syain_.Data["KARI_KOBETU_D_8_C1938"] = LimitInputCheck(24, GetXMLData(docShotoku, "xml007_C00460", "", 0), "KARI_KOBETU_D_8_C1938", syain_, 4, false);
                        }
                    }
                    #endregion

                    #region(申告日)
                    // The date is built and normalised the same way as in the Kiso import. An
                    // unparsable date keeps the raw concatenation.
                    syain_.Data["KARI_KSYAIN_D_1_C48"] = GetXMLData(docShotoku, "xml007_D00020", "", 0) + "年"
                                                       + GetXMLData(docShotoku, "xml007_D00050", "", 0) + "月"
                                                       + GetXMLData(docShotoku, "xml007_D00060", "", 0) + "日";

                    //yyyy年MM月dd日 形式に整形
                    syain_.Shotoku.CurrentTeisyutsuDate = syain_.Data["KARI_KSYAIN_D_1_C48"];
                    DateTime parseDate;
                    if (DateTime.TryParse(syain_.Shotoku.CurrentTeisyutsuDate, out parseDate) == true)
                    {
                        syain_.Shotoku.CurrentTeisyutsuDate = parseDate.ToString("yyyy年MM月dd日");
                        syain_.Data["KARI_KSYAIN_D_1_C48"] = syain_.Shotoku.CurrentTeisyutsuDate;
                    }
                    #endregion

                    #region(扶養控除等申告書データの保持)
                    // Raw values from both person groups, not the LimitInputCheck results, are
                    // kept in the shared Xml007Data. They are written only on this OK path, so
                    // after NG or Nothing the dictionary keeps what an earlier call stored.
                    Xml007Data["xml007_C00060"] = GetXMLData(docShotoku, "xml007_C00060", "", 0);
                    Xml007Data["xml007_C00130"] = GetXMLData(docShotoku, "xml007_C00130", "", 0);
                    Xml007Data["xml007_C00140"] = GetXMLData(docShotoku, "xml007_C00140", "", 0);
                    Xml007Data["xml007_C00150"] = GetXMLData(docShotoku, "xml007_C00150", "", 0);
                    Xml007Data["xml007_C00160"] = GetXMLData(docShotoku, "xml007_C00160", "", 0);
                    Xml007Data["xml007_C00260"] = GetXMLData(docShotoku, "xml007_C00260", "", 0);
                    Xml007Data["xml007_C00330"] = GetXMLData(docShotoku, "xml007_C00330", "", 0);
                    Xml007Data["xml007_C00340"] = GetXMLData(docShotoku, "xml007_C00340", "", 0);
                    Xml007Data["xml007_C00350"] = GetXMLData(docShotoku, "xml007_C00350", "", 0);
                    Xml007Data["xml007_C00360"] = GetXMLData(docShotoku, "xml007_C00360", "", 0);
                    #endregion

                    syain_.Shotoku.XMLResult = NenchoDataResult.OK;
                }
            }
            catch
            {
                // Any exception gives NG with BreakFile. Data entries already written stay in
                // place.
                syain_.Shotoku.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.ShotokuKoujyo, ErrManager.ErrType.BreakFile);
            }
            #endregion

            // This form has no combination check, so OK is the only result that returns true and
            // sets IsImport.
            if (syain_.Shotoku.XMLResult == NenchoDataResult.OK)
            {
                syain_.Shotoku.IsImport = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// マイナンバーの収受状況等に関する明細書の読込
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private xml008 Make_TokuteiMeisai(XmlDocument xmlDocument)
        {
            // ret is returned even after an exception. Fields read before the failure keep their
            // values and the rest stay at their defaults.
            xml008 ret = new xml008();
            try
            {
                ret.ver = GetXMLData(xmlDocument, "ver", "", 0);
                ret.xml008_B00140 = GetXMLData(xmlDocument, "xml008_B00140", "", 0);
                ret.xml008_B00150 = GetXMLData(xmlDocument, "xml008_B00150", "", 0);
                ret.xml008_D00020 = GetXMLData(xmlDocument, "xml008_D00020", "", 0);
                ret.xml008_D00050 = GetXMLData(xmlDocument, "xml008_D00050", "", 0);
                ret.xml008_D00060 = GetXMLData(xmlDocument, "xml008_D00060", "", 0);
                ret.xml008_D00070 = GetXMLData(xmlDocument, "xml008_D00070", "", 0);

                // C00270Kei is reset and the list recreated so that only this document's records
                // are counted.
                ret.xml008_C00270Kei = 0;
                ret.xml008_C00000s = new List<xml008_C00000>();
                // GetElementsByTagName searches the whole document at any depth, in document
                // order. Each xml008_C00000 element becomes one record, and with none the list is
                // empty and the total is 0.
                foreach (XmlNode n1 in xmlDocument.GetElementsByTagName("xml008_C00000"))
                {
                    xml008_C00000 tmp = new xml008_C00000();
                    // Every record starts incomplete. TokuteiJohoSetting counts only records whose
                    // IsComplete is true, so anything that should count must set it between these
                    // calls.
                    tmp.IsComplete = false;
                    tmp.xml008_C00010 = GetXMLData(n1, "xml008_C00010");
                    tmp.xml008_C00020 = GetXMLData(n1, "xml008_C00020");
                    tmp.xml008_C00060 = GetXMLData(n1, "xml008_C00060");
                    tmp.xml008_C00070 = GetXMLData(n1, "xml008_C00070");
                    tmp.xml008_C00100 = GetXMLData(n1, "xml008_C00100");
                    tmp.xml008_C00110 = GetXMLData(n1, "xml008_C00110");
                    tmp.xml008_C00120 = GetXMLData(n1, "xml008_C00120");
                    tmp.xml008_C00130 = GetXMLData(n1, "xml008_C00130");
                    tmp.xml008_C00160 = GetXMLData(n1, "xml008_C00160");
                    tmp.xml008_C00170 = GetXMLData(n1, "xml008_C00170");
                    tmp.xml008_C00180 = GetXMLData(n1, "xml008_C00180");
                    tmp.xml008_C00190 = GetXMLData(n1, "xml008_C00190");
                    tmp.xml008_C00200 = GetXMLData(n1, "xml008_C00200");
                    tmp.xml008_C00220 = GetXMLData(n1, "xml008_C00220");
                    tmp.xml008_C00240 = GetXMLData(n1, "xml008_C00240");
                    tmp.xml008_C00250 = GetXMLData(n1, "xml008_C00250");
                    tmp.xml008_C00260 = GetXMLData(n1, "xml008_C00260");
                    tmp.xml008_C00270 = GetXMLData(n1, "xml008_C00270");
                    // The running total is parsed from the raw text of each record. For example,
                    // records with "3" and "2" give a total of 5.
                    ret.xml008_C00270Kei += GetDecimal(GetXMLData(n1, "xml008_C00270"));
                    ret.xml008_C00000s.Add(tmp);
                }


            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// マイナンバーの収受状況等に関する明細書
        /// </summary>
        /// <param name="syain"></param>
        /// <param name="nenchoZipFile"></param>
        /// <returns></returns>
        private xml008 ImportTokutei(SyainData syain, NenchoZipFile nenchoZipFile)
        {
            XmlDocument xmlDocment;
            // This default object is returned on the failure paths, so callers always get a
            // non-null xml008 even when nothing was parsed.
            xml008 xml008 = new xml008();
            #region(指定ファイルの取得)
            try
            {
                xmlDocment = nenchoZipFile.GetXmlDocument(ReportType.Tokutei, Nen);
            }
            catch (Exception e)
            {
                if (e is FileNotFoundException
                 || e is DirectoryNotFoundException
                 || e is BadPasswordException)
                {
                    throw;
                }
                syain.Tokutei.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.TokuteiKoujyo, ErrManager.ErrType.BreakFile);
                return xml008;
            }

            if (xmlDocment == null)
            {
                syain.Tokutei.XMLResult = NenchoDataResult.Nothing;
                return xml008;
            }
            #endregion

            #region(取得データ処理)
            try
            {
                // Parsing does not write to syain.Data. TokuteiJohoSetting does that later with
                // the returned object.
                xml008 = Make_TokuteiMeisai(xmlDocment);

                // IsCommonErrorCheck registers its own errors through EManager. Here only none
                // versus any error matters, giving OK or NG.
                if (IsCommonErrorCheck(syain, ErrManager.FormType.TokuteiKoujyo, xml008.ver, xml008.xml008_D00070, xml008.xml008_B00140, xml008.xml008_B00150) == ErrManager.ErrType.none)
                {
                    syain.Tokutei.XMLResult = NenchoDataResult.OK;
                }
                else
                {
                    syain.Tokutei.XMLResult = NenchoDataResult.NG;
                }

            }
            catch
            {
                syain.Tokutei.XMLResult = NenchoDataResult.NG;
                EManager.SetErr(ErrManager.FormType.TokuteiKoujyo, ErrManager.ErrType.BreakFile);
            }
            #endregion

            // IsImport is set only on OK. The parsed object is returned in every case, so the
            // caller can still inspect an NG form.
            if (syain.Tokutei.XMLResult == NenchoDataResult.OK)
            {
                syain.Tokutei.IsImport = true;
            }
            return xml008;
        }

        /// <summary>
        /// 明細情報の設定
        /// </summary>
        /// <param name="syain"></param>
        /// <param name="xml008"></param>
        /// <param name="C1926"></param>
        private void TokuteiJohoSetting(SyainData syain, xml008 xml008, decimal C1926)
        {
            // count is the slot index for each record in turn. meisaiCount counts only complete
            // records and decides the final result.
            int count = 0;
            int meisaiCount = 0;
            #region(明細情報取得データ)

            try
            {
                // Ten slots are cleared, with keys 20 apart. i=0 clears C2002, C2012, C2014 and
                // C2201, and i=9 clears C2182, C2192, C2194 and C2381.
                for (int i = 0; i < 10; i++)
                {
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2002 + 20 * i)] = "";
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2012 + 20 * i)] = "";
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2014 + 20 * i)] = "";
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2201 + 20 * i)] = ""; 
                }

                // Each record fills the slot given by count, in list order, using the same key
                // pattern as the clearing loop above.
                foreach (xml008_C00000 meisai in xml008.xml008_C00000s)
                {
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2002 + 20 * count)] = LimitInputCheck(30, meisai.xml008_C00020, string.Format("KARI_KOBETU_D_8_C{0}", 2002 + 20 * count), syain, 1, false);
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2012 + 20 * count)] = meisai.xml008_C00260;
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2014 + 20 * count)] = meisai.xml008_C00270;
                    // The flag is "0" for a complete record and "1" for an incomplete one.
                    syain.Data[string.Format("KARI_KOBETU_D_8_C{0}", 2201 + 20 * count)] = meisai.IsComplete ? "0" : "1";
                    count++;
                    if (meisai.IsComplete == false)
                    {
                        // Names of incomplete records are appended to TokuteiOverMeisai. The list
                        // is not cleared here, so it collects across calls on the same syain.
                        syain.TokuteiOverMeisai.Add(meisai.xml008_C00020);
                    }
                    else
                    {
                        meisaiCount++;
                    }
                }

                // The C1926 parameter is stored as decimal.ToString under the current culture.
                syain.Data["KARI_KOBETU_D_2_C1926"] = C1926.ToString();
                syain.Data["KARI_KSYAIN_D_1_C57"] = xml008.xml008_D00020 + "年" + xml008.xml008_D00050 + "月" + xml008.xml008_D00060 + "日";
                //yyyy年MM月dd日 形式に整形
                syain.Tokutei.CurrentTeisyutsuDate = xml008.xml008_D00020 + "年" + xml008.xml008_D00050 + "月" + xml008.xml008_D00060 + "日";
                DateTime parseDate;
                // The date is normalised to zero-padded yyyy年MM月dd日 only if TryParse accepts it.
                // Otherwise the raw concatenation is kept.
                if (DateTime.TryParse(syain.Tokutei.CurrentTeisyutsuDate, out parseDate) == true)
                {
                    syain.Tokutei.CurrentTeisyutsuDate = parseDate.ToString("yyyy年MM月dd日");
                    syain.Data["KARI_KSYAIN_D_1_C57"] = syain.Tokutei.CurrentTeisyutsuDate;
                }

                // Without at least one complete record, including the case of an empty list, the
                // form becomes CAUTION with TokuteiAllOver instead of OK. Exceptions are caught
                // below, leaving partly written Data and the earlier XMLResult.
                if (meisaiCount > 0)
                {
                    syain.Tokutei.XMLResult = NenchoDataResult.OK;
                }
                else
                {
                    syain.Tokutei.XMLResult = NenchoDataResult.CAUTION;
                    EManager.SetErr(ErrManager.FormType.TokuteiKoujyo, ErrManager.ErrType.TokuteiAllOver);
                }

            }
            catch
            {
            }

            #endregion
        }

        /// <summary>
        /// 改行コードの削除.
        /// </summary>
        /// <param name="prevString_">削除前の文字列</param>
        /// <returns>改行削除後の文字列</returns>
        private string RemoveCRCode(string prevString_)
        {
            // CR and LF are removed separately, so CRLF pairs, lone CRs and lone LFs all
            // disappear. A null argument throws NullReferenceException.
            return (prevString_.Replace("\r", "").Replace("\n", ""));
        }

        /// <summary>
        /// 半角カタカナの濁点・半濁点付き文字を全角に変換
        /// </summary>
        /// <param name="berforeString_">変換前</param>
        /// <returns></returns>
        public static string ConvertFullWidthDakutenMaru(string berforeString_)
        {
            // Each half-width kana followed by a half-width voiced or semi-voiced mark becomes one
            // full-width precomposed character, for example "ﾀﾞ" becomes "ダ". Other half-width
            // characters are left for IgnoreWidth in IsCompareName to handle. A null argument
            // throws.
            return (berforeString_.Replace("ｳﾞ", "ヴ").Replace("ｶﾞ", "ガ").Replace("ｷﾞ", "ギ").Replace("ｸﾞ", "グ").Replace("ｹﾞ", "ゲ").Replace("ｺﾞ", "ゴ")
                                       .Replace("ｻﾞ", "ザ").Replace("ｼﾞ", "ジ").Replace("ｽﾞ", "ズ").Replace("ｾﾞ", "ゼ").Replace("ｿﾞ", "ゾ").Replace("ﾀﾞ", "ダ")
                                       .Replace("ﾁﾞ", "ヂ").Replace("ﾂﾞ", "ヅ").Replace("ﾃﾞ", "デ").Replace("ﾄﾞ", "ド").Replace("ﾊﾞ", "バ").Replace("ﾋﾞ", "ビ")
                                       .Replace("ﾌﾞ", "ブ").Replace("ﾍﾞ", "ベ").Replace("ﾎﾞ", "ボ").Replace("ﾊﾟ", "パ").Replace("ﾋﾟ", "ピ").Replace("ﾌﾟ", "プ")
                                       .Replace("ﾍﾟ", "ペ").Replace("ﾎﾟ", "ポ"));
        }

        /// <summary>
        /// 氏名照合
        /// </summary>
        /// <param name="name1_">String1</param>
        /// <param name="name2_">String2</param>
        /// <returns></returns>
        public static bool IsCompareName(string name1_, string name2_)
        {
            bool bResult = false;
            // The comparison uses the current culture's rules.
            CompareInfo compareInfo = CultureInfo.CurrentCulture.CompareInfo;
            //半角スペース、全角スペース削除
            string strCompare = name1_.Replace(HalfWidthSP, String.Empty).Replace(FullWidthSP, String.Empty);
            // Both inputs get the same space stripping and kana conversion, so width and spacing
            // differences cannot cause a mismatch. Example: "ﾔﾏﾀﾞ" becomes "ﾔﾏダ", which then
            // equals "ヤマダ" under IgnoreWidth.
            strCompare = ConvertFullWidthDakutenMaru(strCompare);
            string strCompare2 = name2_.Replace(HalfWidthSP, String.Empty).Replace(FullWidthSP, String.Empty);
            strCompare2 = ConvertFullWidthDakutenMaru(strCompare2);
            // An empty first name never matches, even against another empty name, so a blank field
            // cannot satisfy the identity check. Null arguments throw at the Replace calls.
            if (compareInfo.Compare(strCompare, strCompare2, CompareOptions.IgnoreCase | CompareOptions.IgnoreWidth) == 0 && strCompare != "")
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// 異動理由の取得
        /// </summary>
        /// <param name="code_">異動理由のコード</param>
        /// <param name="sonotaJiyu_">「その他　の　具体的事由」に記載の文字列</param>
        /// <returns></returns>
        private string GetIdoJiyu(string code_, string sonotaJiyu_)
        {
            // Codes "11" to "14" map to fixed labels, "99" returns the free text given, and any
            // other code returns an empty string.
            string res = "";
            switch (code_)
            {
                case "11":
                    res = "交付";
                    break;
                case "12":
                    res = "返納";
                    break;
                case "13":
                    res = "失効";
                    break;
                case "14":
                    res = "申請中";
                    break;
                case "99":
                    res = sonotaJiyu_;
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// 通貨単位
        /// </summary>
        /// <param name="code_">通貨単位のコード</param>
        /// <param name="etc_">「その他欄」に記載の文字列</param>
        /// <returns></returns>
        private string GetTuukaTani(string code_, string etc_)
        {
            // Codes "1" to "7" map to fixed currency names, "99" returns the free text given, and
            // anything else returns an empty string.
            string res = "";
            switch (code_)
            {
                case "1":
                    res = "円";
                    break;
                case "2":
                    res = "米ドル";
                    break;
                case "3":
                    res = "ユーロ";
                    break;
                case "4":
                    res = "英ポンド";
                    break;
                case "5":
                    res = "スイスフラン";
                    break;
                case "6":
                    res = "豪ドル";
                    break;
                case "7":
                    res = "カナダドル";
                    break;
                case "99":
                    res = etc_;
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// バージョンと氏名情報がXMLと一致しているのか
        /// </summary>
        /// <param name="syain_"></param>
        /// <param name="formType"></param>
        /// <param name="version"></param>
        /// <param name="id"></param>
        /// <param name="kana"></param>
        /// <param name="shimei"></param>
        /// <returns></returns>
        private ErrManager.ErrType IsCommonErrorCheck(SyainData syain_, ErrManager.FormType formType, string version, string id, string kana, string shimei)
        {
            // Every mismatch is registered through SetErr. Only the last one assigned is returned:
            // ID overrides name, which overrides version.
            ErrManager.ErrType rtn = ErrManager.ErrType.none;
            // An empty version fails at once. Otherwise it must be "6." followed by two
            // dot-separated digit groups, so "6.0.1" passes while "6.1" and "7.0.0" fail.
            if (version == string.Empty)
            {
                rtn = ErrManager.ErrType.MismatchVer;
                EManager.SetErr(formType, rtn);
            }
            else if (!Regex.IsMatch(version, @"^6\.[0-9]+\.[0-9]+$"))
            {
                rtn = ErrManager.ErrType.MismatchVer;
                EManager.SetErr(formType, rtn);
            }

            // Same identity rule as the Kiso and Shotoku imports, except that the name error is
            // registered before the ID error.
            if (id != syain_.Id
            || (!IsCompareName(shimei, syain_.Name) && !IsCompareName(kana, syain_.Kana)))
            {
                if (!IsCompareName(shimei, syain_.Name) && !IsCompareName(kana, syain_.Kana))
                {
                    rtn = ErrManager.ErrType.MismatchPersonalInfoName;
                    EManager.SetErr(formType, rtn);
                }
                if (id != syain_.Id)
                {
                    rtn = ErrManager.ErrType.MismatchPersonalInfoID;
                    EManager.SetErr(formType, rtn);
                }
            }
            // ImportTokutei only tests this against none, so the errors registered through
            // EManager are the full record of what failed.
            return rtn;
        }
    }
}
