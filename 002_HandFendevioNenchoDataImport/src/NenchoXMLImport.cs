/*
 * Maps one employee's income-deduction XML data into that employee's field dictionary and sets the
 * employee's import status. Execute drives the work for a selected employee. It clears the
 * employee's result lists, resets two of the shared XML dictionaries, and then runs the import
 * steps in a fixed order, passing the result of ImportTokutei on to ImportFuyoKoujyo. After the
 * steps it checks the spouse result against the basic-deduction result and chooses a status from
 * the report files and errors found. The helpers in this part split family nodes by category, test
 * whether a family slot in a DataRow is empty, match a row's person to XML data by birth date and
 * then by name, and write one dependent's fields by slot index.
 */
using System.Collections.Generic;
using Hand.Fendevio.NenchoDataImport.UI;
using System.Xml;
using static Hand.Fendevio.NenchoDataImport.UI.Cyohyo;

namespace Hand.Fendevio.NenchoDataImport
{
    public partial class NenchoXMLImport
    {
        /// <summary>
        /// XML values held by key for the employee being imported. Execute replaces Xml004Data and
        /// Xml007Data with new empty dictionaries for each selected employee, but it leaves
        /// Xml001Data as it is. IsDouituJinbutsuHaigushaXMLari reads Xml004Data by fixed keys.
        /// </summary>
        Dictionary<string, string> Xml001Data = new Dictionary<string, string>();
        Dictionary<string, string> Xml004Data = new Dictionary<string, string>();
        Dictionary<string, string> Xml007Data = new Dictionary<string, string>();

        private int Nen;
        /// <summary>
        /// Mark written to a dependent's overseas column when the XML flag D00170 is "1".
        /// </summary>
        private readonly string Maru = "○";

        /// <summary>
        /// Prompt text, asking that the personal number be registered on the My Number input
        /// screen. SetFuyoSinzoku stores it in column 1538 of each slot it fills without linking.
        /// </summary>
        private readonly string AttentionMyNumber = "マイナンバー入力画面に個人番号を登録してください";

        private System.Data.DataSet HoteiDataSet;

        /// <summary>
        /// Execute copies this from the employee at the start of each run, so the errors set here
        /// go to the employee being imported.
        /// </summary>
        private ErrManager EManager;

        /// <summary>
        /// Stores the target year and the DataSet passed in; the constructor does no other work.
        /// </summary>
        public NenchoXMLImport(int nen_, System.Data.DataSet hoteiDataset_)
        {
            Nen = nen_;
            HoteiDataSet = hoteiDataset_;
        }

        /// <summary>
        /// Does nothing when the employee is not selected, so such an employee keeps its earlier
        /// status and errors.
        /// </summary>
        public void Execute(SyainData syain_, NenchoZipFile zipFile)
        {
            // Holds the ImportTokutei result so it can be passed to ImportFuyoKoujyo; it stays at
            // its default value if the employee is not selected.
            NenchoXMLImport.xml008 kyoyoDoc = default(NenchoXMLImport.xml008);
            // Nothing shown here ever sets this, so GetStatus always receives false from this
            // method.
            bool hizeiNage = false;
            if (syain_.Selected)
            {
                EManager = syain_.EManager;
                // Empties the employee's excess, not-found, specific-relative and insurance logs,
                // so only this run's steps fill them.
                syain_.ExcessFamily.Clear();
                syain_.ExcessSeverancePayFamily.Clear();
                syain_.ExcessString.Clear();
                syain_.ExcessMeisai.Clear();
                syain_.NotFoundFuyo.Clear();
                syain_.TokuteiOverMeisai.Clear();
                syain_.tokuteiExcesses.Clear();
                syain_.HokenMeisaiLog.Clear();

                // Fresh dictionaries for the spouse data (Xml004Data) and the Xml007Data values,
                // so no values carry over from the employee imported before this one.
                this.Xml004Data = new Dictionary<string, string>();
                this.Xml007Data = new Dictionary<string, string>();

                // The import steps run in this order. ImportTokutei must come before
                // ImportFuyoKoujyo, because its returned document is an input to the dependent
                // import.
                this.ImportShotoku(syain_, zipFile);
                this.ImportHaigusyaKoujyo(syain_, zipFile);
                kyoyoDoc = this.ImportTokutei(syain_, zipFile);
                this.ImportFuyoKoujyo(syain_, zipFile, kyoyoDoc);
                this.ImportKisoKoujyo(syain_, zipFile);
                this.ImportHoken(syain_, zipFile);
                this.ImportJutaku(syain_, zipFile);

                // A spouse result of anything but None, together with a basic result that is
                // not OK, sets the CyohyoKihonAmariErr error. A spouse Warning
                // is raised to Error first, so the review screen shows it as an error.
                if ((syain_.Haigusha.XMLResult != NenchoDataResult.Nothing &&
                    syain_.Kiso.XMLResult != NenchoDataResult.OK))
                {
                    if (syain_.Haigusha.XMLResult == NenchoDataResult.CAUTION)
                    {
                        syain_.Haigusha.XMLResult = NenchoDataResult.NG;
                    }

                    this.EManager.SetErr(ErrManager.FormType.HaigushaKoujyo, ErrManager.ErrType.MismatchCombinationKiso);
                }

                // When report files exist for the employee, GetStatus chooses the status and the
                // no-data checks below are skipped.
                if (this.ExistsReportFiles(syain_))
                {
                    syain_.Status = this.GetStatus(syain_, hizeiNage);
                    return;
                }
                // With no report files and no error so far, the status becomes no-data and one
                // whole-form error is set. A file for a different year gives MismatchTargetNendo,
                // and any other case gives NotFile.
                if (!syain_.EManager.IsErr())
                {
                    if (zipFile.IsOtherNendoFile())
                    {
                        syain_.Status = SyainData.SyainListStatus.データなし;
                        this.EManager.SetErr(ErrManager.FormType.All, ErrManager.ErrType.MismatchTargetNendo);
                        return;
                    }
                    else
                    {
                        syain_.Status = SyainData.SyainListStatus.データなし;
                        this.EManager.SetErr(ErrManager.FormType.All, ErrManager.ErrType.NotFile);
                        return;
                    }
                }
                else
                {
                    // If errors were already recorded, those errors stay as they are and only the
                    // status is set to no-data.
                    syain_.Status = SyainData.SyainListStatus.データなし;
                }
            }
        }

        /// <summary>
        /// Sorts every xml001_D00000 node in the document into the caller's lists by its D00010
        /// category code. Each list receives a clone of the node, so later changes to the lists
        /// leave the document untouched.
        /// </summary>
        private void CreateFuyoSinzokuList(XmlDocument doc_, List<XmlNode> fuyoSinzokuList_, List<XmlNode> fuyoSinzokuHokanoSyotokuList_, List<XmlNode> fuyoSinzoku4List_, List<XmlNode> fuyoSinzoku5List_, List<XmlNode> fuyoSinzoku6List_)
        {
            XmlNodeList kazokuNodeList = doc_.GetElementsByTagName("xml001_D00000");
            for (int i = 0; i < kazokuNodeList.Count; i++)
            {
                // Code "2" goes only to the other-income list, "1" and "3" go to the main list,
                // and "4" goes only to its own list. Codes "5" and "6" go both to their own list
                // and to the main list. Any other code, or an empty one, is dropped.
                switch (this.GetXMLData(kazokuNodeList[i], "xml001_D00010"))
                {
                    case "2":
                        fuyoSinzokuHokanoSyotokuList_.Add(kazokuNodeList[i].Clone());
                        break;

                    case "1":
                    case "3":
                        fuyoSinzokuList_.Add(kazokuNodeList[i].Clone());
                        break;

                    case "4":
                        fuyoSinzoku4List_.Add(kazokuNodeList[i].Clone());
                        break;

                    case "5":
                        fuyoSinzoku5List_.Add(kazokuNodeList[i].Clone());
                        fuyoSinzokuList_.Add(kazokuNodeList[i].Clone());
                        break;

                    case "6":
                        fuyoSinzoku6List_.Add(kazokuNodeList[i].Clone());
                        fuyoSinzokuList_.Add(kazokuNodeList[i].Clone());
                        break;
                }
            }
        }

        /// <summary>
        /// 扶養親族控除情報の中身がからならtrue
        /// </summary>
        private bool IsFuyoKoujyoEmpty(System.Data.DataRow row_, int index_)
        {
            // A slot counts as filled if its name column is not empty, or if its era column is set
            // and its year column is not "0". Slot columns lie 20 apart, so index 1 checks C461,
            // C463 and C464. An era with year "0" and no name still counts as empty.
            bool ret = true;
            if (
                row_["C" + (441 + 20 * index_).ToString()].ToString() != "" ||    // 氏名
                (row_["C" + (443 + 20 * index_).ToString()].ToString() != "" &&
                 row_["C" + (444 + 20 * index_).ToString()].ToString() != "0")) // 区分と年
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 扶養控除親族等の情報がからならtrue
        /// </summary>
        private bool IsFuyoKoujyoHokanoSyotokuEmpty(System.Data.DataRow row_, int index_)
        {
            // Same test as IsFuyoKoujyoEmpty, for the other-income block. Here slots lie 30 apart,
            // so index 2 checks C1802, C1805 and C1806.
            bool ret = true;
            if (
                row_["C" + (1742 + 30 * index_).ToString()].ToString() != "" ||    // 氏名
                (row_["C" + (1745 + 30 * index_).ToString()].ToString() != "" &&
                 row_["C" + (1746 + 30 * index_).ToString()].ToString() != "0")) // 区分と年
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 扶養控除親族の情報とXMLの親族情報がすべて同じならtrue
        /// </summary>
        private bool IsDouituJinbutsu(System.Data.DataRow row_, int index_, XmlNode node_)
        {
            // Era code, year, month and day must all match the XML node exactly as strings. Only
            // then is the name compared, and if the name does not match, the kana is compared. Any
            // exception inside the try, for example a column name the row does not have, gives
            // false.
            bool ret = false;
            try
            {
                if (
                         (
                            row_["C" + (1536 + 20 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00100") &&     // 生年月日区分
                            row_["C" + (444 + 20 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00110") &&    // 年
                            row_["C" + (445 + 20 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00120") &&    // 月
                            row_["C" + (446 + 20 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00130")       // 日
                         )
                        )
                {
                    if (
                        IsCompareName(row_["C" + (441 + 20 * index_).ToString()].ToString(), this.GetXMLData(node_, "xml001_D00030")) // 氏名
                        )
                    {
                        ret = true;
                    }
                    else if (
                        IsCompareName(row_["C" + (1523 + 20 * index_).ToString()].ToString(), this.GetXMLData(node_, "xml001_D00020")) // 氏名カナ
                        )
                    {
                        ret = true;
                    }
                }
            } catch{}
            return ret;
        }

        /// <summary>
        /// 扶養控除親族の情報と特定親族の情報がすべて同じならtrue
        /// </summary>
        private bool IsDouituJinbutsuTokuteiShinzokuAri(System.Data.DataRow row_, int index_, xml008_C00000 xml008_)
        {
            // Same birth-date-then-name test as IsDouituJinbutsu, but it compares against the
            // fields of the deserialized xml008_C00000 object instead of an XML node.
            bool ret = false;
            try
            {
                if (
                         (
                            row_["C" + (1536 + 20 * index_).ToString()].ToString() == xml008_.xml008_C00100 &&     // 生年月日区分
                            row_["C" + (444 + 20 * index_).ToString()].ToString() == xml008_.xml008_C00110 &&    // 年
                            row_["C" + (445 + 20 * index_).ToString()].ToString() == xml008_.xml008_C00120 &&    // 月
                            row_["C" + (446 + 20 * index_).ToString()].ToString() == xml008_.xml008_C00130       // 日
                         )
                        )
                {
                    if (
                        IsCompareName(row_["C" + (441 + 20 * index_).ToString()].ToString(), xml008_.xml008_C00020) // 氏名
                        )
                    {
                        ret = true;
                    }
                    else if (
                        IsCompareName(row_["C" + (1523 + 20 * index_).ToString()].ToString(), xml008_.xml008_C00010) // 氏名カナ
                        )
                    {
                        ret = true;
                    }
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 扶養控除親族等の情報とXMLの親族情報がすべて同じならtrue
        /// </summary>
        private bool IsDouituJinbutsuHokanoSyotoku(System.Data.DataRow row_, int index_, XmlNode node_)
        {
            // Birth-date-then-name test for the other-income block, which uses 30-column slots.
            // Its era column (1764) and kana column (1741) do not follow the same offsets as the
            // 20-column block.
            bool ret = false;
            try
            {
                if (
                        (
                            row_["C" + (1764 + 30 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00100") &&     // 生年月日区分
                            row_["C" + (1746 + 30 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00110") &&    // 年
                            row_["C" + (1747 + 30 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00120") &&    // 月
                            row_["C" + (1748 + 30 * index_).ToString()].ToString() == this.GetXMLData(node_, "xml001_D00130")       // 日
                         )
                        )
                {
                    if (
                        IsCompareName(row_["C" + (1742 + 30 * index_).ToString()].ToString(), this.GetXMLData(node_, "xml001_D00030")) // 氏名
                        )
                    {
                        ret = true;
                    }
                    else if (
                        IsCompareName(row_["C" + (1741 + 30 * index_).ToString()].ToString(), this.GetXMLData(node_, "xml001_D00020")) // 氏名カナ
                        )
                    {
                        ret = true;
                    }
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 扶養控除親族の情報と配偶者控除情報XMLがない場合の配偶者情報とがすべて同じならtrue
        /// </summary>
        private bool IsDouituJinbutsuHaigushaXMLnashi(System.Data.DataRow row_, XmlDocument doc_)
        {
            // Compares the fixed spouse columns of the row (C1516, C424 to C426, C421, C1503) with
            // the document's xml001 C-level spouse fields. This version is used when there is no
            // spouse XML.
            bool ret = false;
            try
            {
                if (
                     (
                        row_["C1516"].ToString() == this.GetXMLData(doc_, "xml001_C00080", "", 0) &&     // 生年月日区分
                        row_["C424"].ToString() == this.GetXMLData(doc_, "xml001_C00090", "", 0) &&    // 年
                        row_["C425"].ToString() == this.GetXMLData(doc_, "xml001_C00100", "", 0) &&    // 月
                        row_["C426"].ToString() == this.GetXMLData(doc_, "xml001_C00110", "", 0)       // 日
                     )
                    )
                {
                    if (
                        IsCompareName(row_["C421"].ToString(), this.GetXMLData(doc_, "xml001_C00040", "", 0)) // 氏名
                        )
                    {
                        ret = true;
                    }
                    else if (
                        IsCompareName(row_["C1503"].ToString(), this.GetXMLData(doc_, "xml001_C00030", "", 0)) // 氏名カナ
                        )
                    {
                        ret = true;
                    }
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 扶養控除親族の情報と配偶者控除情報XMLがある場合の配偶者情報とがすべて同じならtrue
        /// </summary>
        private bool IsDouituJinbutsuHaigushaXMLari(System.Data.DataRow row_)
        {
            // Reads Xml004Data by its indexer. If a key is missing, the KeyNotFoundException is
            // caught and the result is false, so Xml004Data must already be filled before this is
            // called.
            bool ret = false;
            try
            {
                if (
                        (
                            row_["C1516"].ToString() == this.Xml004Data["xml004_D00060"] &&     // 生年月日区分
                            row_["C424"].ToString() == this.Xml004Data["xml004_D00070"] &&    // 年
                            row_["C425"].ToString() == this.Xml004Data["xml004_D00080"] &&    // 月
                            row_["C426"].ToString() == this.Xml004Data["xml004_D00090"]       // 日
                         )
                        )
                {
                    if (
                        IsCompareName(row_["C421"].ToString(), this.Xml004Data["xml004_D00020"]) // 氏名
                        )
                    {
                        ret = true;
                    }
                    else if (
                        IsCompareName(row_["C1503"].ToString(), this.Xml004Data["xml004_D00010"]) // 氏名カナ
                        )
                    {
                        ret = true;
                    }
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 退職扶養親族の情報と配偶者控除情報XMLがない場合の配偶者情報とがすべて同じならtrue
        /// </summary>
        private bool IsDouituJinbutsuSeverancePayHaigusha(System.Data.DataRow row_, XmlDocument doc_)
        {
            // Spouse match against the severance-pay dependent columns C1901 to C1909, using the
            // same xml001 C-level fields as IsDouituJinbutsuHaigushaXMLnashi.
            bool ret = false;
            try
            {
                if (
                     (
                        row_["C1905"].ToString() == this.GetXMLData(doc_, "xml001_C00080", "", 0) &&     // 生年月日区分
                        row_["C1907"].ToString() == this.GetXMLData(doc_, "xml001_C00090", "", 0) &&    // 年
                        row_["C1908"].ToString() == this.GetXMLData(doc_, "xml001_C00100", "", 0) &&    // 月
                        row_["C1909"].ToString() == this.GetXMLData(doc_, "xml001_C00110", "", 0)       // 日
                     )
                    )
                {
                    if (
                        IsCompareName(row_["C1902"].ToString(), this.GetXMLData(doc_, "xml001_C00040", "", 0)) // 氏名
                        )
                    {
                        ret = true;
                    }
                    else if (
                        IsCompareName(row_["C1901"].ToString(), this.GetXMLData(doc_, "xml001_C00030", "", 0)) // 氏名カナ
                        )
                    {
                        ret = true;
                    }
                }
            }
            catch { }
            return ret;

        }

        /// <summary>
        /// 退職扶養親族の情報とXMLの親族情報がすべて同じならtrue
        /// </summary>
        private bool IsDouituJinbutsuSeverancePayFuyoSinzoku(System.Data.DataRow row_, XmlNode node_)
        {
            // Matches the severance-pay dependent columns against one xml001 family node, using
            // birth date first and then the name or kana.
            bool ret = false;
            try
            {
                if (
                         (
                            row_["C1905"].ToString() == this.GetXMLData(node_, "xml001_D00100") &&     // 生年月日区分
                            row_["C1907"].ToString() == this.GetXMLData(node_, "xml001_D00110") &&    // 年
                            row_["C1908"].ToString() == this.GetXMLData(node_, "xml001_D00120") &&    // 月
                            row_["C1909"].ToString() == this.GetXMLData(node_, "xml001_D00130")       // 日
                         )
                        )
                {
                    if (
                        IsCompareName(row_["C1902"].ToString(), this.GetXMLData(node_, "xml001_D00030")) // 氏名
                        )
                    {
                        ret = true;
                    }
                    else if (
                        IsCompareName(row_["C1901"].ToString(), this.GetXMLData(node_, "xml001_D00020")) // 氏名カナ
                        )
                    {
                        ret = true;
                    }
                }
            }
            catch { }
            return ret;
        }

        private bool IsFuyoSinzoku580000Over(XmlNode fuyoSinzokuNode_)
        {
            // The test is strictly greater than. An income (D00160) of exactly 580000 is not over,
            // while 580001 is.
            return this.GetDecimal(GetXMLData(fuyoSinzokuNode_, "xml001_D00160")) > 580000 ? true : false;
        }

        /// <summary>
        /// Same threshold check as the overload above, applied to a value the caller has already
        /// read.
        /// </summary>
        private bool IsFuyoSinzoku580000Over(string value)
        {
            return this.GetDecimal(value) > 580000 ? true : false;
        }

        /// <summary>
        /// 扶養親族情報を設定する
        /// </summary>
        private void SetFuyoSinzoku(SyainData syain_, int index_, XmlNode fuyoSinzokuNode_, XmlDocument doc_, bool isRendou_ = false, System.Data.DataRow row_ = null)
        {
            // 氏名
            syain_.Data["KARI_KOBETU_D_2_C" + (441 + 20 * index_).ToString()] = LimitInputCheck(30, this.GetXMLData(fuyoSinzokuNode_, "xml001_D00030"), "KARI_KOBETU_D_2_C" + (441 + 20 * index_).ToString(), syain_);
            // 氏名(カナ)
            syain_.Data["KARI_KOBETU_D_2_C" + (1523 + 20 * index_).ToString()] = LimitInputCheck(30, this.GetXMLData(fuyoSinzokuNode_, "xml001_D00020"), "KARI_KOBETU_D_2_C" + (1523 + 20 * index_).ToString(), syain_);
            // 続柄
            syain_.Data["KARI_KOBETU_D_2_C" + (442 + 20 * index_).ToString()] = LimitInputCheck(8, this.GetZokgaraName(this.GetXMLData(fuyoSinzokuNode_, "xml001_D00060"), this.GetXMLData(fuyoSinzokuNode_, "xml001_D00070")), "KARI_KOBETU_D_2_C" + (442 + 20 * index_).ToString(), syain_);
            // 生年月日区分
            string suji;
            // Era code for the birth date. Codes "1" to "5" map to the Meiji, Taisho, Showa,
            // Heisei and Reiwa era characters. Any other code leaves the column as it was.
            suji = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00100");

            switch (suji)
            {
                case "1":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_).ToString()] = "明";
                    break;
                case "2":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_).ToString()] = "大";
                    break;
                case "3":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_).ToString()] = "昭";
                    break;
                case "4":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_).ToString()] = "平";
                    break;
                case "5":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_).ToString()] = "令";
                    break;
            }
            //連動
            if (isRendou_)
            {
                // In linked mode the era, and on the next step the year, are replaced by row
                // columns 1980 and 1981 (plus 20 × index). row_ must therefore be non-null
                // whenever isRendou_ is true. Month and day still come from the XML.
                syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_).ToString()] = row_["C" + (1980 + 20 * index_).ToString()].ToString();
            }

            // 年
            syain_.Data["KARI_KOBETU_D_2_C" + (444 + 20 * index_).ToString()] = GetXMLData(fuyoSinzokuNode_, "xml001_D00110");
            if (isRendou_)
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (444 + 20 * index_).ToString()] = row_["C" + (1981 + 20 * index_).ToString()].ToString();
            }

            // 月
            syain_.Data["KARI_KOBETU_D_2_C" + (445 + 20 * index_).ToString()] = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00120");
            // 日
            syain_.Data["KARI_KOBETU_D_2_C" + (446 + 20 * index_).ToString()] = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00130");

            // 所得
            syain_.Data["KARI_KOBETU_D_2_C" + (447 + 20 * index_).ToString()] = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00160");

            // 地方判定
            string tiho;
            // The D00010 category decides several fields below. It is reused as a scratch variable
            // later on.
            tiho = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00010");

            // For category "6" above 580000, column 1539 is "2" only when D00250 is "0" and D00300
            // is "3"; otherwise it is "0".
            if (tiho == "6" && IsFuyoSinzoku580000Over(fuyoSinzokuNode_))
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1539 + 20 * index_).ToString()] =
                    (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00250") == "0" &&
                        (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00300") == "3")) ? "2" : "0";
            }
            else
            {
                // In every other case, column 1539 is "1" when D00250 is "0" and either D00140 is
                // "1" or D00300 is "3". For example, D00250="0" with D00140="1" gives "1".
                syain_.Data["KARI_KOBETU_D_2_C" + (1539 + 20 * index_).ToString()] =
                    (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00250") == "0" &&
                        (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00140") == "1" || this.GetXMLData(fuyoSinzokuNode_, "xml001_D00300") == "3")) ? "1" : "0";
            }

            // 同居
            if (tiho == "6" && IsFuyoSinzoku580000Over(fuyoSinzokuNode_))
            {
                // The cohabitation column is written after column 1539 because the else-if reads
                // the 1539 value just set. In the category "6" over-threshold case, D00250 alone
                // decides.
                syain_.Data["KARI_KOBETU_D_2_C" + (448 + 20 * index_).ToString()] = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00250") == "0" ? string.Empty : "同居";
            }
            else if (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00250") == "1" || syain_.Data["KARI_KOBETU_D_2_C" + (1539 + 20 * index_).ToString()] == "1")
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (448 + 20 * index_).ToString()] = "同居";
            }
            else
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (448 + 20 * index_).ToString()] = "";
            }

            // 所得補足説明
            syain_.Data["KARI_KOBETU_D_2_C" + (453 + 20 * index_).ToString()] = LimitInputCheck(80, this.GetXMLData(fuyoSinzokuNode_, "xml001_D00260") + this.GetXMLData(fuyoSinzokuNode_, "xml001_D00270") + this.GetXMLData(fuyoSinzokuNode_, "xml001_D00280"), "KARI_KOBETU_D_2_C" + (453 + 20 * index_).ToString(), syain_);

            // 扶養区分
            if (tiho == "1" || tiho == "5")
            {
                // For categories "1" and "5", tiho is overwritten with D00140 and then with
                // D00150. Only the original category reaches the "3" and "6" branches, which is
                // why the category is read again before the disability step.
                tiho = GetXMLData(fuyoSinzokuNode_, "xml001_D00140");
                if (tiho == "1")
                {
                    syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_).ToString()] = "老親等";
                }
                else if (tiho == "2")
                {
                    syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_).ToString()] = "老人";
                }
                else
                {
                    tiho = GetXMLData(fuyoSinzokuNode_, "xml001_D00150");
                    if (tiho == "1")
                    {
                        syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_).ToString()] = "特定扶養";
                    }
                    else
                    {
                        syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_).ToString()] = "一般";
                    }
                }
            }// 0円規定の時に年少扶養にしない
            else if (tiho == "3")
            {
                // Category "3" is always marked as a young dependent.
                syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_).ToString()] = "年少";
            }
            else if (tiho == "6" && !IsFuyoSinzoku580000Over(fuyoSinzokuNode_))
            {
                // Category "6" is marked as a young dependent only when the income is at or below
                // 580000. Above that it falls through to an empty value.
                syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_).ToString()] = "年少";
            }
            else
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_).ToString()] = "";
            }

            // 障害者
            tiho = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00010");

            // 0円規定の時は障害者にしない
            if (tiho == "6" && IsFuyoSinzoku580000Over(fuyoSinzokuNode_))
            {
                // Uses the category read again from D00010. Category "6" above 580000 clears the
                // disability column, and otherwise D00300 codes "1" to "3" are mapped.
                syain_.Data["KARI_KOBETU_D_2_C" + (450 + 20 * index_).ToString()] = "";
            }
            else
            {
                suji = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00300");
                switch (suji)
                {
                    case "1":
                        syain_.Data["KARI_KOBETU_D_2_C" + (450 + 20 * index_).ToString()] = "一般";
                        break;
                    case "2":
                        syain_.Data["KARI_KOBETU_D_2_C" + (450 + 20 * index_).ToString()] = "特別";
                        break;
                    case "3":
                        syain_.Data["KARI_KOBETU_D_2_C" + (450 + 20 * index_).ToString()] = "同居特別";
                        break;
                    default:
                        syain_.Data["KARI_KOBETU_D_2_C" + (450 + 20 * index_).ToString()] = "";
                        break;
                }
            }

            // 国外
            syain_.Data["KARI_KOBETU_D_2_C" + (1520 + 20 * index_).ToString()] = (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00170") == "1") ? Maru : "";

            // 留学
            if (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00170") == "1")
            {
                // The overseas reason is written only for codes "1" to "4". Any other code with
                // the overseas flag set leaves column 11539 unchanged.
                suji = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00171");
                switch (suji)
                {
                    case "1":
                        syain_.Data["KARI_KOBETU_D_2_C" + (11539 + 20 * index_).ToString()] = "30歳未満又は70歳以上";
                        break;
                    case "2":
                        syain_.Data["KARI_KOBETU_D_2_C" + (11539 + 20 * index_).ToString()] = "留学";
                        break;
                    case "3":
                        syain_.Data["KARI_KOBETU_D_2_C" + (11539 + 20 * index_).ToString()] = "障害者";
                        break;
                    case "4":
                        syain_.Data["KARI_KOBETU_D_2_C" + (11539 + 20 * index_).ToString()] = "38万円以上の支払";
                        break;
                }
            }
            else
            {
                // The reason column is cleared when the dependent is not overseas.
                syain_.Data["KARI_KOBETU_D_2_C" + (11539 + 20 * index_).ToString()] = "";
            }

            // 送金額
            syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_).ToString()] = "";
            // When overseas, the amount D00190 is followed by the unit text from GetTuukaTani, and
            // the combined string is passed to LimitInputCheck with a limit of 20.
            if (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00170") == "1")
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_).ToString()] = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00190");
                syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_).ToString()] += this.GetTuukaTani(this.GetXMLData(fuyoSinzokuNode_, "xml001_D00210"), this.GetXMLData(fuyoSinzokuNode_, "xml001_D00220"));
                syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_).ToString()] = LimitInputCheck(20, syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_).ToString()], "KARI_KOBETU_D_2_C" + (1521 + 20 * index_).ToString(), syain_);
            }

            // The change-note column is cleared first, so a month of "0" leaves it empty.
            syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] = "";
            // An empty D00520 is not "0" and still enters this block. Only the month/day prefix is
            // skipped when D00520 and D00530 are both empty.
            if (this.GetXMLData(fuyoSinzokuNode_, "xml001_D00520") != "0")
            {
                // Builds the date as month + "月" + day + "日". For example, D00520="4", D00530="1"
                // and reason "3" give "4月1日出産".
                if ((this.GetXMLData(fuyoSinzokuNode_, "xml001_D00520") + this.GetXMLData(fuyoSinzokuNode_, "xml001_D00530")) != "")
                {
                    syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00520") + "月" + this.GetXMLData(fuyoSinzokuNode_, "xml001_D00530") + "日";
                }
                suji = this.GetXMLData(fuyoSinzokuNode_, "xml001_D00550");
                switch (suji)
                {
                    case "1":
                        syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] += "結婚";
                        break;
                    case "2":
                        syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] += "離婚";
                        break;
                    case "3":
                        syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] += "出産";
                        break;
                    case "4":
                        syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] += "死別";
                        break;
                    case "5":
                        syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] += "就職";
                        break;
                    case "6":
                        syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] += "離職";
                        break;
                    case "99":
                        // Code "99" appends the free-text reason from D00560. Unknown codes append
                        // nothing.
                        syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] += this.GetXMLData(fuyoSinzokuNode_, "xml001_D00560");
                        break;
                }
                // The finished note, date plus reason, is passed to LimitInputCheck with a limit
                // of 40.
                syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()] = LimitInputCheck(40, syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString()], "KARI_KOBETU_D_2_C" + (454 + 20 * index_).ToString(), syain_);
            }

            //特定->Dに切り替わる時対応
            syain_.Data["KARI_KOBETU_D_2_C" + (1537 + 20 * index_).ToString()] = "";
            // Column 1537 is always cleared. Column 1538 gets the personal-number prompt except in
            // linked mode, where it is left empty.
            syain_.Data["KARI_KOBETU_D_2_C" + (1538 + 20 * index_).ToString()] = isRendou_ ? "": AttentionMyNumber;
        }


    }
}
