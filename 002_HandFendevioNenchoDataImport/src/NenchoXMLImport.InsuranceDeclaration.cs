/*
 * Reads one employee's insurance premium deduction form for year Nen from the zipped year-end XML
 * and copies it into the employee's key/value data in syain_.Data. ImportHoken loads the document,
 * marks it NG on a version, employee ID or name mismatch, and otherwise walks five premium
 * sections in order: general life, nursing and medical care, individual pension, earthquake, and
 * social insurance, then the declaration flags and the submission date. Each section has a fixed
 * number of detail slots. When a section has more entries than slots, its list goes through
 * GetSortMeisaiByKingakuDESC on the tag that is also summed as the amount, and the overflow is
 * folded into one or two summary lines of the form "…他N件" whose keys are added to ExcessMeisai.
 * SetIppanSeimeiHoken and SetKaigoHoken write a single entry into a numbered slot. Errors are
 * recorded through EManager, and the outcome is kept in syain_.Hoken.XMLResult.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Ionic.Zip;
using System.IO;
using System.Windows.Forms;

using Hand.Fendevio.NenchoDataImport.UI;
using static Hand.Fendevio.NenchoDataImport.UI.Cyohyo;

namespace Hand.Fendevio.NenchoDataImport {
    public partial class NenchoXMLImport {
        /// <summary>
        /// 保険料の年調XMLをインポートする
        /// </summary>
        /// <param name="syain_"></param>
        /// <param name="zipFile_"></param>
        /// <returns></returns>
        private bool ImportHoken(SyainData syain_, NenchoZipFile zipFile_) {
            // There are three outcomes. A missing file, a missing folder or a bad password is
            // thrown to the caller. A missing form sets Nothing and returns false. Every other
            // failure or mismatch sets NG and returns false. The method returns true only when all
            // sections were copied with XMLResult still OK.
            XmlDocument xmlDoc;

            // Reading has its own try so that read failures are sorted out here, before the copy
            // step below, whose catch treats every exception as a broken file.
            try {
                xmlDoc = zipFile_.GetXmlDocument(ReportType.Hoken, Nen);
            } catch (Exception ex) {
                // Missing file, missing folder and bad password are passed on to the caller
                // unchanged. Any other read or decrypt failure is recorded as invalid XML for this
                // form only.
                if (ex is System.IO.FileNotFoundException || ex is System.IO.DirectoryNotFoundException || ex is Ionic.Zip.BadPasswordException) {
                    // A bare throw rethrows the same exception object with its stack trace intact,
                    // so nothing is recorded for this form.
                    throw;
                }

                // 郵便番号等が含まれていて上手く復号出来ない場合
                syain_.Hoken.XMLResult = NenchoDataResult.NG;

                // BreakFile is also the error the final catch records for failures during copying,
                // so a read failure and a copy failure look the same in EManager.
                EManager.SetErr(ErrManager.FormType.HokenryoKoujyo, ErrManager.ErrType.BreakFile);
                return false;
            }
            // A null document is treated as "no form" rather than an error. Unlike the NG paths,
            // no EManager error is recorded.
            if (xmlDoc == null) {
                // XMLファイルがない
                syain_.Hoken.XMLResult = NenchoDataResult.Nothing;
                return false;
            }

            try {
                // A version error does not return here. The ID and name checks below still run, so
                // all the matching errors get reported together.
                if (IsVersionErr(this.GetXMLData(xmlDoc, "ver"))) {
                    // バージョンエラー
                    syain_.Hoken.XMLResult = NenchoDataResult.NG;

                    EManager.SetErr(ErrManager.FormType.HokenryoKoujyo, ErrManager.ErrType.MismatchVer);
                }

                // J00070 is compared with the employee ID, B00150 with the name and B00140 with
                // the kana. The values are read once and reused in both the combined test and the
                // separate tests below.
                string xml_J00070 = this.GetXMLData(xmlDoc, "xml003_J00070");
                string xml_B00140 = this.GetXMLData(xmlDoc, "xml003_B00140");
                string xml_B00150 = this.GetXMLData(xmlDoc, "xml003_B00150");
                // The employee number must match exactly. For the name, either the kanji name or
                // the kana name matching is enough, and both must fail for a name error.
                if (xml_J00070 != syain_.Id ||
                    (!IsCompareName(xml_B00150, syain_.Name) && !IsCompareName(xml_B00140, syain_.Kana))) {
                    // 社員IDまたは氏名が違うため、XMLを使用したインポート中止
                    syain_.Hoken.XMLResult = NenchoDataResult.NG;

                    // The two conditions are tested again one at a time, so each kind of mismatch
                    // adds its own error. An ID mismatch and a name mismatch together give two
                    // entries.
                    if (xml_J00070 != syain_.Id) {
                        EManager.SetErr(ErrManager.FormType.HokenryoKoujyo, ErrManager.ErrType.MismatchPersonalInfoID);
                    }

                    if (!IsCompareName(xml_B00150, syain_.Name) && !IsCompareName(xml_B00140, syain_.Kana)) {
                        EManager.SetErr(ErrManager.FormType.HokenryoKoujyo, ErrManager.ErrType.MismatchPersonalInfoName);
                    }
                }

                // Fields are filled only while XMLResult still equals normal here. A version, ID
                // or name mismatch above sets invalid without returning, so the import stops at
                // this check. The value on entry comes from the caller.
                if (syain_.Hoken.XMLResult == NenchoDataResult.OK) {
#region 一般生命保険料
                    // Each xml003_C00010 element is one general life policy. GetElementsByTagName
                    // matches descendants at any depth, in document order.
                    XmlNodeList ippanSeimeiHokenList = xmlDoc.GetElementsByTagName("xml003_C00010");
                    if (ippanSeimeiHokenList.Count > 0) {
                        SetHokenMeisaiLog(ippanSeimeiHokenList, HokenType.ippan, syain_);

                        // 保険料の金額を大きさ順にソートする
                        List<XmlNode> meisaiList = (ippanSeimeiHokenList.Count > 4)
                                                    ? GetSortMeisaiByKingakuDESC(ippanSeimeiHokenList, "xml003_C00130")
                                                    : GetNotSortMeisai(ippanSeimeiHokenList);

                        // Tally state for entries from index 2 on, split by the C00120 code: "0"
                        // counts as old and "1" as new. It is filled only when there are more than
                        // four policies, so with four or fewer both flags stay false and cases 2
                        // and 3 fall back to ordinary detail lines.
                        bool isOld = false;
                        bool isNew = false;
                        int oldKensu = 0;
                        decimal oldGoukei = 0;
                        int newKensu = 0;
                        decimal newGoukei = 0;
                        // The switch compares the decimal text of i, so case "2" is the third
                        // pass. Index 0 goes to slot 80, index 1 to slot 81, index 2 to slot 82
                        // and index 3 to slot 140. Later indexes match no case.
                        for (int i = 0; i < meisaiList.Count; i++) {
                            switch (i.ToString()) {
                                case "0":
                                case "1": {
                                        // Indexes 0 and 1 are always written as full detail lines,
                                        // sorted or not.
                                        SetIppanSeimeiHoken(syain_, meisaiList[i], i);
                                        break;
                                    }
                                case "2": {
                                        if (meisaiList.Count > 4) {
                                            // Example: with six policies whose entries 2 to 5
                                            // carry codes 1, 0, 1, 0, the tally gives newKensu 2
                                            // and oldKensu 2, each with its own total. Both flags
                                            // are set, so the mixed branch below runs.
                                            for (int j = 2; j < meisaiList.Count; j++) {
                                                // Codes other than "0" or "1" are skipped, so they
                                                // count in neither group and can leave both flags
                                                // false.
                                                switch (GetXMLData(meisaiList[j], "xml003_C00120")) {
                                                    case "0": {
                                                            oldKensu++;
                                                            oldGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_C00130"));
                                                            isOld = true;
                                                            break;
                                                        }
                                                    case "1": {
                                                            newKensu++;
                                                            newGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_C00130"));
                                                            isNew = true;
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        // In the mixed case, slot 82 becomes the new-type summary
                                        // and the policy at index 2 gets no detail line. The break
                                        // leaves only the switch, so the loop goes on to i == 3,
                                        // where the old-type counts, never reduced, are written as
                                        // the second summary.
                                        if (isOld && isNew) {
                                            // 新旧混在データのため、新旧他X件に圧縮し最小限度額の明細を使用する
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C821");
                                            // N in "他N件" is the number of new-type entries from
                                            // index 2 on. C828 is set to 新 and C827 to the total
                                            // passed through AdjustGoukeiKingaku, while the other
                                            // fields of the slot are cleared.
                                            syain_.Data["KARI_KOBETU_D_4_C821"] = "新生命保険料　他" + newKensu + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C822"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C823"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C824"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C825"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C826"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C828"] = "新";
                                            syain_.Data["KARI_KOBETU_D_4_C827"] = AdjustGoukeiKingaku(newGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C829"] = "";

                                            break;
                                        } else {
                                            // Here, either there are at most four policies or only
                                            // one group exists, so index 2 is an ordinary detail
                                            // line. Its amount is then taken out of whichever
                                            // group has its flag set, old checked first, so the
                                            // index-3 summary covers entries 3 onward only.
                                            SetIppanSeimeiHoken(syain_, meisaiList[i], i);
                                            if (isOld) {
                                                // Example: with six policies whose entries 2 to 5
                                                // are all code 0, oldKensu drops from 4 to 3. Slot
                                                // 140 then reads 旧生命保険料 他3件 with the total of
                                                // entries 3 to 5.
                                                oldKensu--;
                                                oldGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_C00130"));
                                            } else if (isNew) {
                                                newKensu--;
                                                newGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_C00130"));
                                            }
                                        }
                                        break;
                                    }
                                // isOld or isNew can only be true when there are more than four
                                // policies. In that case slot 3 holds whichever group is left, or
                                // the old group after a mixed split. Indexes above 3 have no case,
                                // so they are read only through the tally.
                                case "3": {
                                        // データが旧のみ、新のみ、新旧混在以外の場合を含む（ほぼあり得ないケース）
                                        if (isOld || isNew) {
                                            // Summary keys C1401 to C1409. Digits 2 to 6 and 9 are
                                            // cleared, C1408 holds 旧 or 新, and C1407 the adjusted
                                            // total. With exactly four policies neither flag is
                                            // set, so the else branch writes the fourth policy
                                            // into slot 140.
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C1401");
                                            syain_.Data["KARI_KOBETU_D_4_C1401"] = (isOld ? "旧" : "新") + "生命保険料　他" + (isOld ? oldKensu : newKensu) + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C1402"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1403"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1404"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1405"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1406"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1408"] = isOld ? "旧" : "新";
                                            syain_.Data["KARI_KOBETU_D_4_C1407"] = AdjustGoukeiKingaku(isOld ? oldGoukei.ToString() : newGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C1409"] = "";
                                        } else {
                                            SetIppanSeimeiHoken(syain_, meisaiList[i], i);
                                        }
                                        break;
                                    }
                            }
                        }
                    }

                    #region 一般生命保険料のサマリ部分
                    // The summary fields are read even when no detail entries exist. An absent tag
                    // gives whatever GetXMLData returns for a missing element.
                    syain_.Data["KARI_KOBETU_D_4_C1451"] = GetXMLData(xmlDoc, "xml003_C00140");
                    // C1451 to C1453 take C00140 to C00160 as raw text, with no amount adjustment.
                    syain_.Data["KARI_KOBETU_D_4_C1452"] = GetXMLData(xmlDoc, "xml003_C00150");
                    syain_.Data["KARI_KOBETU_D_4_C1453"] = GetXMLData(xmlDoc, "xml003_C00160");
                    #endregion 一般生命保険料のサマリ部分
#endregion 一般生命保険料


                    #region 介護医療保険料
#region 明細部分（介護医療保険料）
                    // Nursing and medical care policies have three slots (141, 142 and 147) and no
                    // old/new split. The list goes through the sorting helper only above three
                    // entries.
                    XmlNodeList kaigoeiryouHokenList = xmlDoc.GetElementsByTagName("xml003_D00010");
                    if (kaigoeiryouHokenList.Count > 0) {
                        SetHokenMeisaiLog(kaigoeiryouHokenList, HokenType.kaigo, syain_);

                        // 保険料の金額を大きさ順にソートする
                        List<XmlNode> meisaiList = (kaigoeiryouHokenList.Count > 3)
                                                    ? GetSortMeisaiByKingakuDESC(kaigoeiryouHokenList, "xml003_D00120")
                                                    : GetNotSortMeisai(kaigoeiryouHokenList);

                        // kensu and goukei count every entry from index 2 to the end, including
                        // the one that would otherwise fill slot 147.
                        int kensu = 0;
                        decimal goukei = 0;
                        for (int i = 0; i < meisaiList.Count; i++) {
                            switch (i.ToString()) {
                                case "0":
                                case "1": {
                                        SetKaigoHoken(syain_, meisaiList[i], i);
                                        break;
                                    }
                                case "2": {
                                        // Example: five policies give kensu 3, and the sum of
                                        // entries 2 to 4 goes to C1477 under the label 介護医療保険料
                                        // 他3件. No single policy is shown in slot 147.
                                        if (meisaiList.Count > 3) {
                                            for (int j = 2; j < meisaiList.Count; j++) {
                                                kensu++;
                                                goukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_D00120"));
                                            }
                                        } else {
                                            // With three or fewer policies, the third becomes a
                                            // detail line in slot 147. This break skips the
                                            // summary writes after the if.
                                            SetKaigoHoken(syain_, meisaiList[i], i);
                                            break;
                                        }
                                        // The summary reuses the keys of slot 147, so it replaces
                                        // any detail values there. It is reached only when there
                                        // are more than three entries.
                                        syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C1471");
                                        syain_.Data["KARI_KOBETU_D_4_C1471"] = "介護医療保険料　他" + kensu + "件";
                                        syain_.Data["KARI_KOBETU_D_4_C1472"] = "";
                                        syain_.Data["KARI_KOBETU_D_4_C1473"] = "";
                                        syain_.Data["KARI_KOBETU_D_4_C1474"] = "";
                                        syain_.Data["KARI_KOBETU_D_4_C1475"] = "";
                                        syain_.Data["KARI_KOBETU_D_4_C1476"] = "";
                                        syain_.Data["KARI_KOBETU_D_4_C1477"] = AdjustGoukeiKingaku(goukei.ToString());
                                        syain_.Data["KARI_KOBETU_D_4_C1479"] = "";

                                        break;
                                    }
                            }
                        }
                    }
#endregion 明細部分（介護医療保険料）

#region サマリ部分（介護医療保険料）
                    // These totals are read whether or not any D00010 entry exists. C979 sits
                    // outside the C14xx range used by the rest of this section.
                    syain_.Data["KARI_KOBETU_D_4_C1454"] = GetXMLData(xmlDoc, "xml003_D00130");
                    syain_.Data["KARI_KOBETU_D_4_C979"] = GetXMLData(xmlDoc, "xml003_D00140");
#endregion サマリ部分（介護医療保険料）
                    #endregion 介護医療保険料


                    #region 新個人年金保険料等
#region 明細部分（新個人年金保険料等）
                    // The individual pension section has one detail slot before grouping. Sorting
                    // on E00190 applies above three entries, and E00190 is also the tag that is
                    // summed.
                    XmlNodeList kojinnenkinHokenList = xmlDoc.GetElementsByTagName("xml003_E00010");
                    if (kojinnenkinHokenList.Count > 0) {
                        SetHokenMeisaiLog(kojinnenkinHokenList, HokenType.nenkin, syain_);

                        // 保険料の金額を大きさ順にソートする
                        List<XmlNode> meisaiList = (kojinnenkinHokenList.Count > 3)
                                                    ? GetSortMeisaiByKingakuDESC(kojinnenkinHokenList, "xml003_E00190")
                                                    : GetNotSortMeisai(kojinnenkinHokenList);

                        // Tally state works as in the life section, using the E00180 code ("0"
                        // old, "1" new). It is filled only when there are more than three entries.
                        bool isOld = false;
                        bool isNew = false;
                        int oldKensu = 0;
                        decimal oldGoukei = 0;
                        int newKensu = 0;
                        decimal newGoukei = 0;
                        for (int i = 0; i < meisaiList.Count; i++) {
                            switch (i.ToString()) {
                                case "0": {
                                        SeKojinHoken(syain_, meisaiList[i], i);
                                        break;
                                    }
                                case "1": {
                                        // The tally starts at index 1, so it covers every entry
                                        // except the one already written at index 0.
                                        if (meisaiList.Count > 3) {
                                            for (int j = 1; j < meisaiList.Count; j++) {
                                                switch (GetXMLData(meisaiList[j], "xml003_E00180")) {
                                                    case "0": {
                                                            oldKensu++;
                                                            oldGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_E00190"));
                                                            isOld = true;
                                                            break;
                                                        }
                                                    case "1": {
                                                            newKensu++;
                                                            newGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_E00190"));
                                                            isNew = true;
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        // Same scheme as life insurance, but with one detail slot
                                        // (index 0) before the tally. The tally starts at j = 1. A
                                        // mixed result puts the new-type summary in slot 1 and the
                                        // old-type one in slot 2.
                                        if (isOld && isNew) {
                                            // 新旧混在データのため、新旧他X件に圧縮し最小限度額の明細を使用する
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C841");
                                            // N is the number of new-type entries from index 1 on.
                                            // Beside the label, C848 and C847, the listed fields,
                                            // including C855 to C858, are cleared.
                                            syain_.Data["KARI_KOBETU_D_4_C841"] = "新個人年金保険料　他" + newKensu + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C842"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C843"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C844"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C845"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C846"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C848"] = "新";
                                            syain_.Data["KARI_KOBETU_D_4_C847"] = AdjustGoukeiKingaku(newGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C849"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C855"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C856"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C857"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C858"] = "";

                                            // Leaves only the switch, so the loop goes on to i ==
                                            // 2, which writes the old-type group.
                                            break;
                                        } else {
                                            // Example: five pensions with entries 1 to 4 all code
                                            // 1 give newKensu 4. Index 1 is written in detail and
                                            // the count drops to 3, so index 2 reads 新個人年金保険料 他3件
                                            // with the total of entries 2 to 4.
                                            SeKojinHoken(syain_, meisaiList[i], i);
                                            if (isOld) {
                                                oldKensu--;
                                                oldGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_E00190"));
                                            } else if (isNew) {
                                                newKensu--;
                                                newGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_E00190"));
                                            }
                                        }
                                        break;
                                    }
                                // Also reached after a mixed split at index 1, and then the old
                                // group is written here.
                                case "2": {
                                        // データが旧のみ、新のみ、新旧混在以外の場合を含む（ほぼあり得ないケース）
                                        if (isOld || isNew) {
                                            // Summary keys C1431 to C1444. With three or fewer
                                            // entries no flag is set, and index 2 goes through
                                            // SeKojinHoken as a detail line instead.
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C1431");
                                            syain_.Data["KARI_KOBETU_D_4_C1431"] = (isOld ? "旧" : "新") + "個人年金保険料　他" + (isOld ? oldKensu : newKensu) + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C1432"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1433"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1434"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1435"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1436"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1438"] = isOld ? "旧" : "新";
                                            syain_.Data["KARI_KOBETU_D_4_C1437"] = AdjustGoukeiKingaku(isOld ? oldGoukei.ToString() : newGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C1439"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1441"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1442"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1443"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C1444"] = "";
                                        } else {
                                            SeKojinHoken(syain_, meisaiList[i], i);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
#endregion 明細部分（新個人年金保険料等）

#region サマリ部分（新個人年金保険料等）
                    // C1455 to C1457 and C980 are copied as raw text, even when the section has no
                    // entries.
                    syain_.Data["KARI_KOBETU_D_4_C1455"] = GetXMLData(xmlDoc, "xml003_E00200");
                    syain_.Data["KARI_KOBETU_D_4_C1456"] = GetXMLData(xmlDoc, "xml003_E00210");
                    syain_.Data["KARI_KOBETU_D_4_C1457"] = GetXMLData(xmlDoc, "xml003_E00220");
                    syain_.Data["KARI_KOBETU_D_4_C980"] = GetXMLData(xmlDoc, "xml003_F00000");
#endregion サマリ部分（新個人年金保険料等）
                    #endregion 新個人年金保険料等


                    #region 地震保険料
#region 明細部分（地震保険料）
                    // The earthquake section has only two slots. The sorting helper is used above
                    // two entries, on G00130, the same tag that is summed.
                    XmlNodeList jisinHokenList = xmlDoc.GetElementsByTagName("xml003_G00010");
                    if (jisinHokenList.Count > 0) {
                        SetHokenMeisaiLog(jisinHokenList, HokenType.jishin, syain_);

                        // 保険料の金額を大きさ順にソートする
                        List<XmlNode> meisaiList = (jisinHokenList.Count > 2)
                                                    ? GetSortMeisaiByKingakuDESC(jisinHokenList, "xml003_G00130")
                                                    : GetNotSortMeisai(jisinHokenList);

                        // Tally state split by the G00120 code. It is filled at i == 0, before any
                        // slot is written, so slot 0 itself can already be a summary.
                        bool isOld = false;
                        bool isNew = false;
                        int oldKensu = 0;
                        decimal oldGoukei = 0;
                        int newKensu = 0;
                        decimal newGoukei = 0;
                        for (int i = 0; i < meisaiList.Count; i++) {
                            switch (i.ToString()) {
                                case "0": {
                                        if (meisaiList.Count > 2) {
                                            // The tally for earthquake insurance starts at j = 0,
                                            // so every entry is counted, including the one shown
                                            // in slot 0.
                                            for (int j = 0; j < meisaiList.Count; j++) {
                                                switch (GetXMLData(meisaiList[j], "xml003_G00120")) {
                                                    case "0": {
                                                            oldKensu++;
                                                            oldGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_G00130"));
                                                            isOld = true;
                                                            break;
                                                        }
                                                    case "1": {
                                                            newKensu++;
                                                            newGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_G00130"));
                                                            isNew = true;
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        // Mixed: slot 0 becomes the new-type summary, and at i ==
                                        // 1 the old-type remainder is written as the 旧長期 line.
                                        if (isOld && isNew) {
                                            // 新旧混在データのため、新旧他X件に圧縮し最小限度額の明細を使用する
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C871");
                                            // The mixed label reads 地震保険料 without 新, and C877
                                            // carries 地震 as its type mark. newKensu counts all
                                            // new-type entries, including index 0, and in this
                                            // case neither slot shows a single policy.
                                            syain_.Data["KARI_KOBETU_D_4_C871"] = "地震保険料　他" + newKensu + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C872"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C873"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C874"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C875"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C876"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C877"] = "地震";
                                            syain_.Data["KARI_KOBETU_D_4_C878"] = AdjustGoukeiKingaku(newGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C879"] = "";

                                            break;
                                        } else {
                                            // Example: three policies all code 1 give newKensu 3.
                                            // Index 0 is written in detail and the count drops to
                                            // 2, so index 1 reads 地震保険料 他2件 with the total of
                                            // entries 1 and 2.
                                            SetJisinHoken(syain_, meisaiList[i], i);
                                            if (isOld) {
                                                oldKensu--;
                                                oldGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_G00130"));
                                            } else if (isNew) {
                                                newKensu--;
                                                newGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_G00130"));
                                            }
                                        }
                                        break;
                                    }
                                case "1": {
                                        // データが旧のみ、新のみ、新旧混在以外の場合を含む（ほぼあり得ないケース）
                                        if (isOld || isNew) {
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C881");
                                            // After a mixed split isOld is true, so the old group
                                            // is written here as 旧長期損害保険料 with 旧長期 in C887. A
                                            // new-only list gets the 地震 wording instead.
                                            syain_.Data["KARI_KOBETU_D_4_C881"] = isOld ? "旧長期損害保険料　他" + oldKensu + "件" : "地震保険料　他" + newKensu + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C882"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C883"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C884"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C885"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C886"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C887"] = isOld ? "旧長期" : "地震";
                                            syain_.Data["KARI_KOBETU_D_4_C888"] = AdjustGoukeiKingaku(isOld ? oldGoukei.ToString() : newGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C889"] = "";
                                        } else {
                                            // With two or fewer policies no flag is set, so index
                                            // 1 is an ordinary detail line.
                                            SetJisinHoken(syain_, meisaiList[i], i);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
#endregion 明細部分（地震保険料）

#region サマリ部分（地震保険料）
                    // The keys jump from C892 to C895. These three are raw copies of G00140 to
                    // G00160.
                    syain_.Data["KARI_KOBETU_D_4_C891"] = GetXMLData(xmlDoc, "xml003_G00140");
                    syain_.Data["KARI_KOBETU_D_4_C892"] = GetXMLData(xmlDoc, "xml003_G00150");
                    syain_.Data["KARI_KOBETU_D_4_C895"] = GetXMLData(xmlDoc, "xml003_G00160");
#endregion サマリ部分（地震保険料）
                    #endregion 地震保険料


                    #region 社会保険料
#region 明細部分（社会保険料）
                    // Social insurance has one detail slot before grouping. The sorting helper on
                    // H00080 applies above three entries, and H00080 is also the tag that is
                    // summed.
                    XmlNodeList syakaiHokenList = xmlDoc.GetElementsByTagName("xml003_H00010");
                    if (syakaiHokenList.Count > 0) {
                        SetHokenMeisaiLog(syakaiHokenList, HokenType.syakai, syain_);

                        // 保険料の金額を大きさ順にソートする
                        List<XmlNode> meisaiList = (syakaiHokenList.Count > 3)
                                                    ? GetSortMeisaiByKingakuDESC(syakaiHokenList, "xml003_H00080")
                                                    : GetNotSortMeisai(syakaiHokenList);

                        // Two groups: entries whose H00020 text contains 国民年金, and all the others.
                        // These are filled only when there are more than three entries.
                        bool isKokumin = false;
                        int kokuminKensu = 0;
                        decimal kokuminGoukei = 0;
                        bool isIgai = false;
                        int igaiKensu = 0;
                        decimal igaiGoukei = 0;
                        for (int i = 0; i < meisaiList.Count; i++) {
                            switch (i.ToString()) {
                                case "0": {
                                        SetSyakaiHoken(syain_, meisaiList[i], i);
                                        break;
                                    }
                                case "1": {
                                        if (meisaiList.Count > 3) {
                                            for (int j = 1; j < meisaiList.Count; j++) {
                                                // Entries are split by whether the C H00020 name
                                                // text contains "国民年金", not by a code. Every entry
                                                // goes into one of the two groups.
                                                if (GetXMLData(meisaiList[j], "xml003_H00020").IndexOf("国民年金") != -1) {
                                                    kokuminKensu++;
                                                    kokuminGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_H00080"));
                                                    isKokumin = true;
                                                } else {
                                                    igaiKensu++;
                                                    igaiGoukei += GetDecimal(GetXMLData(meisaiList[j], "xml003_H00080"));
                                                    isIgai = true;
                                                }
                                            }
                                        }
                                        // Mixed: slot 1 becomes the 国民年金 summary, with flag "1" in
                                        // C916, and at i == 2 the remaining non-national-pension
                                        // group goes to slot 2 with flag "0".
                                        if (isKokumin && isIgai) {
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C911");
                                            syain_.Data["KARI_KOBETU_D_4_C911"] = "国民年金等　他" + kokuminKensu + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C912"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C913"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C914"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C915"] = AdjustGoukeiKingaku(kokuminGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C916"] = "1";
                                            syain_.Data["KARI_KOBETU_D_4_C918"] = "";

                                            break;
                                        } else {
                                            // Example: five entries, with 国民年金 absent from H00020
                                            // in entries 1 to 4, give igaiKensu 4. Index 1 is
                                            // written in detail and the count drops to 3, so index
                                            // 2 reads 国民年金以外 他3件 with C926 "0".
                                            SetSyakaiHoken(syain_, meisaiList[i], i);
                                            if (isKokumin) {
                                                kokuminKensu--;
                                                kokuminGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_H00080"));
                                            } else if (isIgai) {
                                                igaiKensu--;
                                                igaiGoukei -= GetDecimal(GetXMLData(meisaiList[i], "xml003_H00080"));
                                            }
                                        }
                                        break;
                                    }
                                case "2": {
                                        // The flags are set only when there are more than three
                                        // entries. Otherwise index 2 is an ordinary detail line.
                                        if (isKokumin || isIgai) {
                                            syain_.ExcessMeisai.Add("KARI_KOBETU_D_4_C921");
                                            // isIgai is tested first, so whenever both flags are
                                            // set, this line holds the non-national-pension group,
                                            // and the 国民年金 group is already in slot 1.
                                            syain_.Data["KARI_KOBETU_D_4_C921"] = isIgai ? "国民年金以外　他" + igaiKensu + "件" : "国民年金等　他" + kokuminKensu + "件";
                                            syain_.Data["KARI_KOBETU_D_4_C922"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C923"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C924"] = "";
                                            syain_.Data["KARI_KOBETU_D_4_C925"] = AdjustGoukeiKingaku(isIgai ? igaiGoukei.ToString() : kokuminGoukei.ToString());
                                            syain_.Data["KARI_KOBETU_D_4_C926"] = isIgai ? "0" : "1";
                                            syain_.Data["KARI_KOBETU_D_4_C928"] = "";
                                        } else {
                                            SetSyakaiHoken(syain_, meisaiList[i], i);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
#endregion 明細部分（社会保険料）

#region サマリ部分（社会保険料）
                    // C927 falls between the slot-2 keys C926 and C928 but is not one of them.
                    // This raw H00090 copy is its only writer in this method.
                    syain_.Data["KARI_KOBETU_D_4_C927"] = GetXMLData(xmlDoc, "xml003_H00090");
#endregion サマリ部分（社会保険料）
                    #endregion 社会保険料


                    #region 保険金額集計等
                    // Unlike the detail sections, logging here is not gated on the list having any
                    // elements.
                    XmlNodeList shuukeiList = xmlDoc.GetElementsByTagName("xml003_I00000");
                    // The same I00000 node list is logged twice, once for each type.
                    SetHokenMeisaiLog(shuukeiList, HokenType.tyusyou, syain_);
                    SetHokenMeisaiLog(shuukeiList, HokenType.kojingata, syain_);

                    #region 申告の有無
                    // （介護保険）申告
                    syain_.Data["KARI_KOBETU_D_4_C931"] = GetXMLData(xmlDoc, "xml003_I00010");
                    // （介護保険）加工なし
                    syain_.Data["KARI_KOBETU_D_4_C941"] = GetKakouUmu(GetXMLData(xmlDoc, "xml003_I00014"), GetXMLData(xmlDoc, "xml003_I00001"));
                    // （新個人年金保険）申告
                    syain_.Data["KARI_KOBETU_D_4_C1465"] = GetXMLData(xmlDoc, "xml003_I00020");
                    // I00030 goes to C932, between the two pension-related flags. It is copied
                    // raw, like the other declaration values.
                    syain_.Data["KARI_KOBETU_D_4_C932"] = GetXMLData(xmlDoc, "xml003_I00030");
                    // （新個人年金保険）加工なし
                    syain_.Data["KARI_KOBETU_D_4_C942"] = GetKakouUmu(GetXMLData(xmlDoc, "xml003_I00034"), GetXMLData(xmlDoc, "xml003_I00021"));
                    // （地震保険）申告
                    syain_.Data["KARI_KOBETU_D_4_C933"] = GetXMLData(xmlDoc, "xml003_I00040");
                    // （社会保険）申告
                    syain_.Data["KARI_KOBETU_D_4_C934"] = GetXMLData(xmlDoc, "xml003_I00050");
                    #endregion 申告の有無

                    // The date is built as year, month and day joined with 年, 月 and 日. If it
                    // parses under the current culture, it is rewritten with two-digit month and
                    // day. Otherwise the raw joined text is kept in both places.
                    syain_.Data["KARI_KSYAIN_D_1_C49"] = GetXMLData(xmlDoc, "xml003_J00020") + "年" + GetXMLData(xmlDoc, "xml003_J00050") + "月" + GetXMLData(xmlDoc, "xml003_J00060") + "日";
                    // CurrentTeisyutsuDate and C49 must hold the same text. Both are overwritten
                    // together when the parse succeeds.
                    syain_.Hoken.CurrentTeisyutsuDate = syain_.Data["KARI_KSYAIN_D_1_C49"];
                    // Example: year Y, month 1 and day 5 join to "Y年1月5日". If the current culture
                    // parses that text, both places become "Y年01月05日". If not, both keep the
                    // joined text, including when a part is empty.
                    DateTime dateTime;
                    if (DateTime.TryParse(syain_.Hoken.CurrentTeisyutsuDate, out dateTime)) {
                        syain_.Hoken.CurrentTeisyutsuDate = dateTime.ToString("yyyy年MM月dd日");
                        syain_.Data["KARI_KSYAIN_D_1_C49"] = syain_.Hoken.CurrentTeisyutsuDate;
                    }
                    #endregion 保険金額集計等

                    // Reached only when none of the steps above threw, since the catch below sets
                    // NG instead.
                    syain_.Hoken.XMLResult = NenchoDataResult.OK;
                }
            } catch {
                // Any exception while copying ends up here. Nothing undoes the entries already
                // written to syain_.Data or ExcessMeisai, so the record may be partly filled while
                // the result is NG.
                syain_.Hoken.XMLResult = NenchoDataResult.NG;

                EManager.SetErr(ErrManager.FormType.HokenryoKoujyo, ErrManager.ErrType.BreakFile);
            }

            // IsImport is set only on a complete, normal pass. Every other outcome returns false.
            if (syain_.Hoken.XMLResult == NenchoDataResult.OK) {
                syain_.Hoken.IsImport = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 一般生命保険料の明細値をセットする
        /// </summary>
        private void SetIppanSeimeiHoken(SyainData syain_, XmlNode ippanSeimeiHoken_, int index_) {
            // Maps the slot index to a key prefix: 0 to 80, 1 to 81, 2 to 82, 3 to 140. The field
            // digit is appended after it. Example: index 2, field 1 gives "KARI_KOBETU_D_4_C821".
            // Other indexes fall back to 80.
            string key = "80";
            // Digit 6 of a slot is never written here, while the summary lines clear it, so the
            // value from earlier for that key is kept.
            if (index_ == 1) {
                key = "81";
            }
            if (index_ == 2) {
                key = "82";
            }
            if (index_ == 3) {
                key = "140";
            }

            // LimitInputCheck gets the length figure, the raw XML text, the target key and the
            // employee, and its return value is what gets stored. Digits 1, 2, 4 and 5 take
            // C00020, C00040, C00070 and C00080 with figures 40, 20, 30 and 30.
            syain_.Data["KARI_KOBETU_D_4_C" + key + "1"] = LimitInputCheck(40, GetXMLData(ippanSeimeiHoken_, "xml003_C00020"), "KARI_KOBETU_D_4_C" + key + "1", syain_, strCheck_: false);
            syain_.Data["KARI_KOBETU_D_4_C" + key + "2"] = LimitInputCheck(20, GetXMLData(ippanSeimeiHoken_, "xml003_C00040"), "KARI_KOBETU_D_4_C" + key + "2", syain_, strCheck_: false);
            // Period code: "0" becomes 終身 and "1" becomes 1年以下. An empty value leaves the field as
            // it was, and any other value gets 年 appended, for example "10" becomes "10年".
            switch (GetXMLData(ippanSeimeiHoken_, "xml003_C00060")) {
                case "0": {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "3"] = "終身";
                        break;
                    }
                case "1": {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "3"] = "1年以下";
                        break;
                    }
                case "": {
                        break;
                    }
                default: {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "3"] = GetXMLData(ippanSeimeiHoken_, "xml003_C00060") + "年";
                        break;
                    }
            }
            syain_.Data["KARI_KOBETU_D_4_C" + key + "4"] = LimitInputCheck(30, GetXMLData(ippanSeimeiHoken_, "xml003_C00070"), "KARI_KOBETU_D_4_C" + key + "4", syain_, strCheck_: false);
            syain_.Data["KARI_KOBETU_D_4_C" + key + "5"] = LimitInputCheck(30, GetXMLData(ippanSeimeiHoken_, "xml003_C00080"), "KARI_KOBETU_D_4_C" + key + "5", syain_, strCheck_: false);
            // Cleared first, so an old/new code other than "0" or "1" leaves the field empty.
            syain_.Data["KARI_KOBETU_D_4_C" + key + "8"] = "";
            // The same C00120 code drives the old/new tally in ImportHoken, so a detail line's 旧
            // or 新 mark matches the group it was counted in.
            switch (GetXMLData(ippanSeimeiHoken_, "xml003_C00120")) {
                case "0": {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "8"] = "旧";
                        break;
                    }
                case "1": {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "8"] = "新";
                        break;
                    }
            }
            // The amount is copied as raw text. Only the summary totals go through
            // AdjustGoukeiKingaku.
            syain_.Data["KARI_KOBETU_D_4_C" + key + "7"] = GetXMLData(ippanSeimeiHoken_, "xml003_C00130");
            // Digit 9 comes from GetKakouUmu over C00131 and C00124. ImportHoken uses the same
            // helper for the 加工なし declaration flags.
            syain_.Data["KARI_KOBETU_D_4_C" + key + "9"] = GetKakouUmu(GetXMLData(ippanSeimeiHoken_, "xml003_C00131"), GetXMLData(ippanSeimeiHoken_, "xml003_C00124"));
        }

        /// <summary>
        /// 介護医療保険料の明細値をセットする
        /// </summary>
        private void SetKaigoHoken(SyainData syain_, XmlNode kaigoHoken_, int index_) {
            // Maps 0 to 141, 1 to 142 and 2 to 147. Index 2 shares its key with the summary line.
            // Other indexes fall back to 141.
            string key = "141";
            if (index_ == 1) {
                key = "142";
            }
            if (index_ == 2) {
                key = "147";
            }

            // The layout is the same as SetIppanSeimeiHoken without digit 8, since this section
            // has no old/new split. Digits 1, 2, 4 and 5 use the same figures 40, 20, 30 and 30.
            syain_.Data["KARI_KOBETU_D_4_C" + key + "1"] = LimitInputCheck(40, GetXMLData(kaigoHoken_, "xml003_D00020"), "KARI_KOBETU_D_4_C" + key + "1", syain_, strCheck_: false);
            syain_.Data["KARI_KOBETU_D_4_C" + key + "2"] = LimitInputCheck(20, GetXMLData(kaigoHoken_, "xml003_D00040"), "KARI_KOBETU_D_4_C" + key + "2", syain_, strCheck_: false);
            // Same period mapping as for life insurance. An empty value leaves the field
            // unchanged.
            switch (GetXMLData(kaigoHoken_, "xml003_D00060")) {
                case "0": {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "3"] = "終身";
                        break;
                    }
                case "1": {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "3"] = "1年以下";
                        break;
                    }
                case "": {
                        break;
                    }
                default: {
                        syain_.Data["KARI_KOBETU_D_4_C" + key + "3"] = GetXMLData(kaigoHoken_, "xml003_D00060") + "年";
                        break;
                    }
            }
            syain_.Data["KARI_KOBETU_D_4_C" + key + "4"] = LimitInputCheck(30, GetXMLData(kaigoHoken_, "xml003_D00070"), "KARI_KOBETU_D_4_C" + key + "4", syain_, strCheck_: false);
            syain_.Data["KARI_KOBETU_D_4_C" + key + "5"] = LimitInputCheck(30, GetXMLData(kaigoHoken_, "xml003_D00080"), "KARI_KOBETU_D_4_C" + key + "5", syain_, strCheck_: false);
            // The amount is copied as raw text. D00120 is the same tag ImportHoken sums for this
            // section's summary line.
            syain_.Data["KARI_KOBETU_D_4_C" + key + "7"] = GetXMLData(kaigoHoken_, "xml003_D00120");
            // Digit 9 comes from GetKakouUmu over D00121 and D00114, in the same argument order as
            // the life-insurance detail line.
            syain_.Data["KARI_KOBETU_D_4_C" + key + "9"] = GetKakouUmu(GetXMLData(kaigoHoken_, "xml003_D00121"), GetXMLData(kaigoHoken_, "xml003_D00114"));
        }
    }
}
