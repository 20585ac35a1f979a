/*
 * Turns XML detail nodes into ordered lists and one-line log entries for an employee's insurance
 * and deduction records. GetSortMeisaiByKingakuDESC builds a list ordered by amount, largest
 * first, and GetNotSortMeisai copies nodes unchanged in document order. SetHokenMeisaiLog picks
 * the tag names that match a HokenType and reads each row through GetXMLData. It skips blank rows
 * and appends a formatted entry per row to syain_.HokenMeisaiLog. GetDecimal and GetKakouUmu
 * supply the amount and the certificate wording, and any exception stops logging without removing
 * entries already added.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Hand.Fendevio.NenchoDataImport
{
    public partial class NenchoXMLImport
    {

        #region 金額で降順に並び替えした明細を取得

        /// <summary>
        /// 金額で降順に並び替えした明細を取得
        /// </summary>
        private List<XmlNode> GetSortMeisaiByKingakuDESC(XmlNodeList meisai_, string kingakuTagName_)
        {
            // Builds the result by insertion: each node from meisai_ is placed into the already
            // descending list, so the list stays sorted after every step. An empty meisai_ returns
            // an empty list. Amounts are re-read through GetXMLData and GetDecimal on every
            // comparison, so the cost grows with the square of the node count.
            List<XmlNode> list = new List<XmlNode>();
            for (int i = 0; i < meisai_.Count; i++)
            {
                if (list.Count == 0)
                {
                    list.Add(meisai_[i]);
                }
                else
                {
                    // Scans from the largest amount and inserts before the first entry that is
                    // strictly smaller, so equal amounts keep their input order. Example with
                    // amounts 100, 300, 300, 50: the result is 300, 300 (in input order), 100, 50.
                    for (int k = 0; k < list.Count; k++)
                    {
                        //listに格納されている金額と明細の金額を比較
                        if (GetDecimal(GetXMLData(list[k], kingakuTagName_)) < GetDecimal(GetXMLData(meisai_[i], kingakuTagName_)))
                        {
                            // The break is required. After Insert, the next element is the smaller
                            // one that was just shifted, so continuing would insert the same node
                            // again at every later position.
                            list.Insert(k, meisai_[i]);
                            break;
                        }
                        else if (list.Count == k + 1)
                        {
                            // Reaching the last entry without finding a smaller amount means the
                            // new node is the smallest so far and goes at the end. The break stops
                            // the loop from comparing the node against itself now that Count has
                            // grown.
                            list.Add(meisai_[i]);
                            break;
                        }
                    }
                }
            }
            return list;
        }

        #endregion

        #region 明細通りに並び替えした明細を取得

        /// <summary>
        /// 並び替えなし明細を取得
        /// </summary>
        private List<XmlNode> GetNotSortMeisai(XmlNodeList meisai_)
        {
            // Gives the same List<XmlNode> shape as the sorted variant but keeps document order
            // with no comparison of amounts.
            List<XmlNode> list = new List<XmlNode>();
            for (int i = 0; i < meisai_.Count; i++)
            {
                list.Add(meisai_[i]);
            }
            return list;
        }

        #endregion

        #region 保険明細をログ用に編集

        /// <summary>
        /// 保険明細のログをセットする。
        /// </summary>
        private void SetHokenMeisaiLog(XmlNodeList nodeList_, HokenType type_, UI.SyainData syain_)
        {
            // strLog is shared across rows but is reassigned from scratch at the start of each
            // logged row, so nothing carries over from one entry to the next.
            string strLog = "";

            // Any exception from reading or formatting a row ends the whole method silently.
            // Entries already added to syain_.HokenMeisaiLog stay, and later rows are not logged.
            try
            {
                // Each case reads its own set of tag names. A HokenType value without a case adds
                // nothing to the log.
                switch (type_)
                {
                    case HokenType.ippan:
                        // 一般
                        for (int i = 0; i < nodeList_.Count; i++)
                        {
                            // 会社コード
                            string kaisyaCode = this.GetXMLData(nodeList_[i], "xml003_C00020");
                            // 契約日付
                            string keiyakuDate = this.GetXMLData(nodeList_[i], "xml003_C00120");
                            // 金額
                            string dataValue = this.GetXMLData(nodeList_[i], "xml003_C00130");
                            // 控除証明書読込
                            string kojyoYN = this.GetXMLData(nodeList_[i], "xml003_C00131");
                            // 会社名
                            string kaisyaName = this.GetXMLData(nodeList_[i], "xml003_C00124");

                            // A row is skipped only when all five fields are empty, so a row with
                            // any single value still produces an entry.
                            if (!string.IsNullOrEmpty(kaisyaCode) || !string.IsNullOrEmpty(keiyakuDate) || !string.IsNullOrEmpty(dataValue) || !string.IsNullOrEmpty(kojyoYN) || !string.IsNullOrEmpty(kaisyaName))
                            {
                                strLog = kaisyaCode;
                                // 保険種類
                                strLog = strLog + "(生命保険";
                                // The contract-date field works as a flag: "0" marks the old kind,
                                // "1" marks the new kind, and any other value, including empty,
                                // just closes the parenthesis.
                                switch (keiyakuDate)
                                {
                                    case "0":
                                        strLog = strLog + "・旧)";
                                        break;
                                    case "1":
                                        strLog = strLog + "・新)";
                                        break;
                                    default:
                                        strLog = strLog + ")";
                                        break;
                                }
                                // The "#,0" format adds thousands separators and rounds to a whole
                                // number. Example: kaisyaCode "123", flag "1" and amount "45000"
                                // give "123(生命保険・新)45,000円…" followed by the GetKakouUmu text.
                                strLog = strLog + this.GetDecimal(dataValue).ToString("#,0") + "円…";
                                strLog = strLog + GetKakouUmu(kojyoYN, kaisyaName);

                                // Adds one entry per qualifying row, in the order of nodeList_.
                                syain_.HokenMeisaiLog.Add(strLog);
                            }
                        }
                        break;
                    case NenchoXMLImport.HokenType.kaigo:
                        // 介護
                        for (int i = 0; i < nodeList_.Count; i++)
                        {
                            // 会社コード
                            string kaisyaCode = this.GetXMLData(nodeList_[i], "xml003_D00020");
                            // 金額
                            string dataValue = this.GetXMLData(nodeList_[i], "xml003_D00120");
                            // 控除証明書読込
                            string kojyoYN = this.GetXMLData(nodeList_[i], "xml003_D00121");
                            // 会社名
                            string kaisyaName = this.GetXMLData(nodeList_[i], "xml003_D00114");

                            // Unlike the life and pension cases, no contract-date flag is read
                            // here, so the label is always the fixed care-medical text.
                            if (!string.IsNullOrEmpty(kaisyaCode) || !string.IsNullOrEmpty(dataValue) || !string.IsNullOrEmpty(kojyoYN) || !string.IsNullOrEmpty(kaisyaName))
                            {
                                strLog = kaisyaCode;
                                strLog = strLog + "(介護医療)";
                                strLog = strLog + this.GetDecimal(dataValue).ToString("#,0") + "円…";
                                strLog = strLog + GetKakouUmu(kojyoYN, kaisyaName);

                                syain_.HokenMeisaiLog.Add(strLog);
                            }
                        }
                        break;
                    case NenchoXMLImport.HokenType.nenkin:
                        // 年金
                        for (int i = 0; i < nodeList_.Count; i++)
                        {
                            // 会社コード
                            string kaisyaCode = this.GetXMLData(nodeList_[i], "xml003_E00020");
                            // 契約日付
                            string keiyakuDate = this.GetXMLData(nodeList_[i], "xml003_E00180");
                            // 金額
                            string dataValue = this.GetXMLData(nodeList_[i], "xml003_E00190");
                            // 控除証明書読込
                            string kojyoYN = this.GetXMLData(nodeList_[i], "xml003_E00191");
                            // 会社名
                            string kaisyaName = this.GetXMLData(nodeList_[i], "xml003_E00184");

                            // Same layout as the life case but uses the pension tag names and the
                            // pension label, with the same "0"/"1" flag meaning.
                            if (!string.IsNullOrEmpty(kaisyaCode) || !string.IsNullOrEmpty(keiyakuDate) || !string.IsNullOrEmpty(dataValue) || !string.IsNullOrEmpty(kojyoYN) || !string.IsNullOrEmpty(kaisyaName))
                            {
                                strLog = kaisyaCode;
                                // 保険種類
                                strLog = strLog + "(個人年金";
                                switch (keiyakuDate)
                                {
                                    case "0":
                                        strLog = strLog + "・旧)";
                                        break;
                                    case "1":
                                        strLog = strLog + "・新)";
                                        break;
                                    default:
                                        strLog = strLog + ")";
                                        break;
                                }
                                strLog = strLog + this.GetDecimal(dataValue).ToString("#,0") + "円…";
                                strLog = strLog + GetKakouUmu(kojyoYN, kaisyaName);

                                syain_.HokenMeisaiLog.Add(strLog);
                            }
                        }
                        break;
                    case NenchoXMLImport.HokenType.jishin:
                        // 地震
                        for (int i = 0; i < nodeList_.Count; i++)
                        {
                            // 会社コード
                            string kaisyaCode = this.GetXMLData(nodeList_[i], "xml003_G00020");
                            // 契約日付
                            string keiyakuDate = this.GetXMLData(nodeList_[i], "xml003_G00120");
                            // 金額
                            string dataValue = this.GetXMLData(nodeList_[i], "xml003_G00130");
                            // 控除証明書読込
                            string kojyoYN = this.GetXMLData(nodeList_[i], "xml003_G00131");
                            // 会社名
                            string kaisyaName = this.GetXMLData(nodeList_[i], "xml003_G00124");

                            if (!string.IsNullOrEmpty(kaisyaCode) || !string.IsNullOrEmpty(keiyakuDate) || !string.IsNullOrEmpty(dataValue) || !string.IsNullOrEmpty(kojyoYN) || !string.IsNullOrEmpty(kaisyaName))
                            {
                                strLog = kaisyaCode;
                                // 保険種類
                                strLog = strLog + "(地震保険";
                                // For this type the flag values map to different wording: "0"
                                // gives the old long-term label and "1" gives the earthquake
                                // label.
                                switch (keiyakuDate)
                                {
                                    case "0":
                                        strLog = strLog + "・旧長期)";
                                        break;
                                    case "1":
                                        strLog = strLog + "・地震)";
                                        break;
                                    default:
                                        strLog = strLog + ")";
                                        break;
                                }
                                strLog = strLog + this.GetDecimal(dataValue).ToString("#,0") + "円…";
                                strLog = strLog + GetKakouUmu(kojyoYN, kaisyaName);

                                syain_.HokenMeisaiLog.Add(strLog);
                            }
                        }
                        break;
                    case NenchoXMLImport.HokenType.syakai:
                        // 社会
                        for (int i = 0; i < nodeList_.Count; i++)
                        {
                            // 支払者
                            string siharaisyaName = this.GetXMLData(nodeList_[i], "xml003_H00030");
                            // 保険名
                            string hokenNaisyaName = this.GetXMLData(nodeList_[i], "xml003_H00020");
                            // 金額
                            string dataValue = this.GetXMLData(nodeList_[i], "xml003_H00080");
                            // 控除証明書読込
                            string kojyoYN = this.GetXMLData(nodeList_[i], "xml003_H00081");
                            // 会社名
                            string hokenshaName = this.GetXMLData(nodeList_[i], "xml003_H00074");

                            // The emptiness check covers payer name, insurance name, amount,
                            // certificate flag and insurer name instead of a company code and a
                            // date.
                            if (!string.IsNullOrEmpty(siharaisyaName) || !string.IsNullOrEmpty(hokenNaisyaName) || !string.IsNullOrEmpty(dataValue) || !string.IsNullOrEmpty(kojyoYN) || !string.IsNullOrEmpty(hokenshaName))
                            {
                                // The entry starts with the payer name rather than a company code,
                                // and the insurance name is placed inside the parentheses after
                                // the type label.
                                strLog = siharaisyaName;
                                strLog = strLog + "(社会保険";
                                strLog = strLog + "・" + hokenNaisyaName + ")";
                                strLog = strLog + this.GetDecimal(dataValue).ToString("#,0") + "円…";
                                // The certificate text is added only for flag values "1", "2" or
                                // "3". For any other value the entry ends at the amount.
                                if (kojyoYN == "1" || kojyoYN == "2" || kojyoYN == "3")
                                {
                                    strLog = strLog + GetKakouUmu(kojyoYN, hokenshaName);
                                }

                                syain_.HokenMeisaiLog.Add(strLog);
                            }
                        }
                        break;
                    case NenchoXMLImport.HokenType.tyusyou:
                        // 小規模企業共済
                        for (int i = 0; i < nodeList_.Count; i++)
                        {
                            // 掛金支払い額
                            string dataValue = this.GetXMLData(nodeList_[i], "xml003_I00010");
                            // 控除証明書読込
                            string kojyoYN = this.GetXMLData(nodeList_[i], "xml003_I00014");
                            // 会社名
                            string hokenshaName = this.GetXMLData(nodeList_[i], "xml003_I00001");

                            // The first check skips rows where all three fields are empty.
                            if (!string.IsNullOrEmpty(dataValue) || !string.IsNullOrEmpty(kojyoYN) || !string.IsNullOrEmpty(hokenshaName))
                            {
                                // A second filter then requires GetDecimal of the amount or of the
                                // name field to be nonzero, so a row whose amount parses to zero
                                // needs that name field to parse as nonzero to be logged.
                                if (this.GetDecimal(dataValue) != 0 || this.GetDecimal(hokenshaName) != 0)
                                {
                                    // The entry begins with a fixed organisation label instead of
                                    // a value read from the row.
                                    strLog = "中小企業基盤整備機構の共済掛金";
                                    strLog = strLog + "(小規模企業共済)";
                                    strLog = strLog + this.GetDecimal(dataValue).ToString("#,0") + "円…";
                                    // Flags "1", "2" and "3" defer to GetKakouUmu. Any other
                                    // value, including empty, gets the fixed no-certificate text.
                                    strLog = strLog +
                        (kojyoYN == "1" || kojyoYN == "2" || kojyoYN == "3" ?
                            GetKakouUmu(kojyoYN, hokenshaName) : "証明書読込･無");

                                    syain_.HokenMeisaiLog.Add(strLog);
                                }
                            }
                        }
                        break;
                    case NenchoXMLImport.HokenType.kojingata:
                        // 個人型年金
                        for (int i = 0; i < nodeList_.Count; i++)
                        {
                            // 掛金支払い額
                            string dataValue = this.GetXMLData(nodeList_[i], "xml003_I00030");
                            // 控除証明書読込
                            string kojyoYN = this.GetXMLData(nodeList_[i], "xml003_I00034");
                            // 会社名
                            string hokenshaName = this.GetXMLData(nodeList_[i], "xml003_I00021");

                            // Same two-stage filtering as the small-enterprise case, but using the
                            // I00030/I00034/I00021 tags.
                            if (!string.IsNullOrEmpty(dataValue) || !string.IsNullOrEmpty(kojyoYN) || !string.IsNullOrEmpty(hokenshaName))
                            {
                                if (this.GetDecimal(dataValue) != 0 || this.GetDecimal(hokenshaName) != 0)
                                {
                                    // Uses its own fixed leading label, while the parenthesised
                                    // label and the certificate handling match the preceding case.
                                    strLog = "個人型年金加入者掛金";
                                    strLog = strLog + "(小規模企業共済)";
                                    strLog = strLog + this.GetDecimal(dataValue).ToString("#,0") + "円…";
                                    strLog = strLog +
                        (kojyoYN == "1" || kojyoYN == "2" || kojyoYN == "3" ?
                            GetKakouUmu(kojyoYN, hokenshaName) : "証明書読込･無");

                                    // Entries from this case are appended to the same
                                    // HokenMeisaiLog list as every other type, so the list's order
                                    // follows the order of calls and then the order of rows.
                                    syain_.HokenMeisaiLog.Add(strLog);
                                }
                            }
                        }
                        break;
                }
            }
            catch { }
        }

        #endregion
    }
}
