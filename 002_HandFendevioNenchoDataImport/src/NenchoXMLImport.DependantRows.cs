/*
 * Copies one dependant's details into the string-keyed field map of a SyainData record, either
 * from parsed XML or from the columns of an existing DataRow, and computes deduction totals and
 * display strings from the XML document. Each dependant occupies a block of keys numbered as a
 * base plus index_ times a stride, 20 for the main dependant list and 30 for the other-income
 * list, so index_ selects the slot. When the linkage flag is set, the XML setters first write
 * their values and then overwrite the era field and the field after it from the row, so the row
 * wins for those two. The totals, the display-string builder and the name lookup each catch every
 * exception and keep whatever was accumulated or assigned before it.
 */
using System.Windows.Forms;
using System.Xml;
using System.Data;
using Hand.Fendevio.NenchoDataImport.UI;
using Ionic.Zip;
using Microsoft.VisualBasic;

namespace Hand.Fendevio.NenchoDataImport
{
    public partial class NenchoXMLImport
    {

        /// <summary>
        /// 特定親族有でXMLからインポートして、扶養親族リストと親族詳細データをセットします。
        /// </summary>
        /// <param name="syain_"></param>
        /// <param name="index_"></param>
        /// <param name="xml008_"></param>
        /// <param name="doc_"></param>
        /// <param name="isRendou_"></param>
        /// <param name="row_"></param>
        private void SetFuyoSinzokuTokuteiShinzokuAri(SyainData syain_, int index_,
            xml008_C00000 xml008_, XmlDocument doc_, bool isRendou_ = false, DataRow row_ = null)
        {
            // Slot keys are a base plus 20 times index_: for index_ 2 the name goes to
            // KARI_KOBETU_D_2_C481 and the kana to C1563. The label passed to LimitInputCheck
            // numbers dependants from 1, so index_ 2 is reported as dependant 3.
            syain_.Data["KARI_KOBETU_D_2_C" + (441 + 20 * index_)] = LimitInputCheck(30, xml008_.xml008_C00020, "扶養親族" + (index_ + 1) + "－氏名", syain_, 1);
            syain_.Data["KARI_KOBETU_D_2_C" + (1523 + 20 * index_)] = LimitInputCheck(30, xml008_.xml008_C00010, "扶養親族" + (index_ + 1) + "－フリガナ", syain_, 1);
            // The relationship text comes from GetZokgaraName over two XML codes and is checked
            // against a limit of 8.
            syain_.Data["KARI_KOBETU_D_2_C" + (442 + 20 * index_)] = LimitInputCheck(8, GetZokgaraName(xml008_.xml008_C00060, xml008_.xml008_C00070), "扶養親族" + (index_ + 1) + "－続柄", syain_, 1);

            // Maps codes 1 through 5 to a one-character era label; any other code leaves the era
            // field as it was before this call rather than clearing it.
            switch (xml008_.xml008_C00100)
            {
                case "1":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_)] = "明";
                    break;
                case "2":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_)] = "大";
                    break;
                case "3":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_)] = "昭";
                    break;
                case "4":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_)] = "平";
                    break;
                case "5":
                    syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_)] = "令";
                    break;
                default:
                    break;
            }
            // In linkage mode the era is overwritten from row column 1980 plus 20 times index_,
            // discarding the XML value above; row_ must be non-null whenever isRendou_ is true or
            // this line throws.
            if (isRendou_)
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_)] = row_["C" + (1980 + 20 * index_)].ToString();
            }

            syain_.Data["KARI_KOBETU_D_2_C" + (444 + 20 * index_)] = xml008_.xml008_C00110;
            // Same override for the next field, read from row column 1981 plus the stride; the row
            // column numbers differ from the target keys, so both must be kept in step.
            if (isRendou_)
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (444 + 20 * index_)] = row_["C" + (1981 + 20 * index_)].ToString();
            }

            syain_.Data["KARI_KOBETU_D_2_C" + (445 + 20 * index_)] = xml008_.xml008_C00120;
            syain_.Data["KARI_KOBETU_D_2_C" + (446 + 20 * index_)] = xml008_.xml008_C00130;
            // Stored without a length check, unlike the name and address fields; the next key
            // always gets the literal "0" on this path.
            syain_.Data["KARI_KOBETU_D_2_C" + (447 + 20 * index_)] = xml008_.xml008_C00260;
            syain_.Data["KARI_KOBETU_D_2_C" + (1539 + 20 * index_)] = "0";
            syain_.Data["KARI_KOBETU_D_2_C" + (448 + 20 * index_)] = xml008_.xml008_C00160 == "1" ? "同居" : "";
            // The three address parts are concatenated before the check, so the limit of 80
            // applies to the combined text.
            syain_.Data["KARI_KOBETU_D_2_C" + (453 + 20 * index_)] = LimitInputCheck(80, xml008_.xml008_C00170 + xml008_.xml008_C00180 + xml008_.xml008_C00190,
                                "扶養親族" + (index_ + 1) + "－住所又は居所", syain_, 1);
            // 特定の場合
            syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_)] = "特定親族";
            // The classification above is fixed regardless of the XML, and this field is always
            // cleared.
            syain_.Data["KARI_KOBETU_D_2_C" + (450 + 20 * index_)] = "";
            // Both the mark and the explanatory text depend only on C00200 being exactly "1"; any
            // other value, including empty, blanks them.
            syain_.Data["KARI_KOBETU_D_2_C" + (1520 + 20 * index_)] = xml008_.xml008_C00200 == "1" ? Maru : "";
            syain_.Data["KARI_KOBETU_D_2_C" + (11539 + 20 * index_)] = xml008_.xml008_C00200 == "1" ? "30歳未満又は70歳以上" : "";
            // Cleared first so a previous value never survives when C00200 is not "1".
            syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_)] = "";
            if (xml008_.xml008_C00200 == "1")
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_)] = xml008_.xml008_C00220;
                // The currency unit from GetTuukaTani is appended directly after the amount, and
                // the whole combined string is then checked against a limit of 20.
                syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_)] += GetTuukaTani(xml008_.xml008_C00240, xml008_.xml008_C00250);

                syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_)] = LimitInputCheck(20, syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_)], "扶養親族" + (index_ + 1) + "－生計を一にする事実",
                    syain_, 1);
            }
            syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_)] = "";
            syain_.Data["KARI_KOBETU_D_2_C" + (1537 + 20 * index_)] = "";
            // Outside linkage mode the AttentionMyNumber value is placed here; in linkage mode the
            // field is left empty.
            syain_.Data["KARI_KOBETU_D_2_C" + (1538 + 20 * index_)] = isRendou_ == true ? "" : AttentionMyNumber;
            // Marks the XML entry as handled; none of the other methods here set this flag.
            xml008_.IsComplete = true;
        }

        /// <summary>
        /// 扶養親族　保険料所得でXMLからインポートして、扶養親族リストと保険料控除親族詳細データをセットします。
        /// </summary>
        /// <param name="syain_"></param>
        /// <param name="index_"></param>
        /// <param name="fuyoSinzokuNode_"></param>
        /// <param name="doc_"></param>
        /// <param name="isRendou_"></param>
        /// <param name="row_"></param>
        private void SetFuyoSinzokuHokanoSyotoku(SyainData syain_, int index_,
            XmlNode fuyoSinzokuNode_, XmlDocument doc_, bool isRendou_ = false, DataRow row_ = null)
        {
            // The other-income list uses a stride of 30, so index_ 1 writes the name to C1772. The
            // key string itself is passed as the label, and each check gets a trailing false
            // argument that the main-list setter does not pass.
            syain_.Data["KARI_KOBETU_D_2_C" + (1742 + 30 * index_)] = LimitInputCheck(30, GetXMLData(fuyoSinzokuNode_, "xml001_D00030"), "KARI_KOBETU_D_2_C" + (1742 + 30 * index_), syain_, 1, false);
            syain_.Data["KARI_KOBETU_D_2_C" + (1741 + 30 * index_)] = LimitInputCheck(30, GetXMLData(fuyoSinzokuNode_, "xml001_D00020"), "KARI_KOBETU_D_2_C" + (1741 + 30 * index_), syain_, 1, false);
            syain_.Data["KARI_KOBETU_D_2_C" + (1743 + 30 * index_)] = LimitInputCheck(8, GetZokgaraName(GetXMLData(fuyoSinzokuNode_, "xml001_D00060"), GetXMLData(fuyoSinzokuNode_, "xml001_D00070")), "KARI_KOBETU_D_2_C" + (1743 + 30 * index_), syain_, 1, false);

            // Same era mapping as the main list; unknown codes leave the field untouched.
            switch (GetXMLData(fuyoSinzokuNode_, "xml001_D00100"))
            {
                case "1":
                    syain_.Data["KARI_KOBETU_D_2_C" + (1745 + 30 * index_)] = "明";
                    break;
                case "2":
                    syain_.Data["KARI_KOBETU_D_2_C" + (1745 + 30 * index_)] = "大";
                    break;
                case "3":
                    syain_.Data["KARI_KOBETU_D_2_C" + (1745 + 30 * index_)] = "昭";
                    break;
                case "4":
                    syain_.Data["KARI_KOBETU_D_2_C" + (1745 + 30 * index_)] = "平";
                    break;
                case "5":
                    syain_.Data["KARI_KOBETU_D_2_C" + (1745 + 30 * index_)] = "令";
                    break;
                default:
                    break;
            }
            // In linkage mode the era comes from row column 2171 plus 30 times index_, replacing
            // the XML value; row_ must then be non-null.
            if (isRendou_)
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1745 + 30 * index_)] = row_["C" + (2171 + 30 * index_)].ToString();
            }

            syain_.Data["KARI_KOBETU_D_2_C" + (1746 + 30 * index_)] = GetXMLData(fuyoSinzokuNode_, "xml001_D00110");
            // Same override for the next field, read from row column 2172 plus the stride.
            if (isRendou_)
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1746 + 30 * index_)] = row_["C" + (2172 + 30 * index_)].ToString();
            }

            syain_.Data["KARI_KOBETU_D_2_C" + (1747 + 30 * index_)] = GetXMLData(fuyoSinzokuNode_, "xml001_D00120");
            syain_.Data["KARI_KOBETU_D_2_C" + (1748 + 30 * index_)] = GetXMLData(fuyoSinzokuNode_, "xml001_D00130");
            // The cohabitation field is "同居" only when D00250 is exactly "1"; the else branch
            // clears it so an older value is never kept.
            if (GetXMLData(fuyoSinzokuNode_, "xml001_D00250") == "1")
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1744 + 30 * index_)] = "同居";
            }
            else
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1744 + 30 * index_)] = "";
            }
            syain_.Data["KARI_KOBETU_D_2_C" + (1749 + 30 * index_)] = LimitInputCheck(80, GetXMLData(fuyoSinzokuNode_, "xml001_D00260") + GetXMLData(fuyoSinzokuNode_, "xml001_D00270") + GetXMLData(fuyoSinzokuNode_, "xml001_D00280"), "KARI_KOBETU_D_2_C" + (1749 + 30 * index_), syain_, 1, false);
            syain_.Data["KARI_KOBETU_D_2_C" + (1750 + 30 * index_)] = LimitInputCheck(30, GetXMLData(fuyoSinzokuNode_, "xml001_D00410"), "KARI_KOBETU_D_2_C" + (1750 + 30 * index_), syain_, 1, false);
            // The second relationship field is written only when D00430 is not "1"; when it is "1"
            // the slot keeps whatever it held before.
            if (GetXMLData(fuyoSinzokuNode_, "xml001_D00430") != "1")
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1751 + 30 * index_)] = LimitInputCheck(8, GetZokgaraName(GetXMLData(fuyoSinzokuNode_, "xml001_D00430"), GetXMLData(fuyoSinzokuNode_, "xml001_D00440")), "KARI_KOBETU_D_2_C" + (1751 + 30 * index_), syain_, 1, false);
            }

            // When D00470 is "1" the address comes from the document-level B00200 to B00220 fields
            // rather than from this node; otherwise it comes from the node's own D00480 to D00500.
            if (GetXMLData(fuyoSinzokuNode_, "xml001_D00470") == "1")
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1752 + 30 * index_)] = "同居";
                syain_.Data["KARI_KOBETU_D_2_C" + (1753 + 30 * index_)] = LimitInputCheck(80, GetXMLData(doc_, "xml001_B00200") + GetXMLData(doc_, "xml001_B00210") + GetXMLData(doc_, "xml001_B00220"), "KARI_KOBETU_D_2_C" + (1753 + 30 * index_), syain_, 1, false);
            }
            else
            {
                syain_.Data["KARI_KOBETU_D_2_C" + (1752 + 30 * index_)] = "";
                syain_.Data["KARI_KOBETU_D_2_C" + (1753 + 30 * index_)] = LimitInputCheck(80, GetXMLData(fuyoSinzokuNode_, "xml001_D00480") + GetXMLData(fuyoSinzokuNode_, "xml001_D00490") + GetXMLData(fuyoSinzokuNode_, "xml001_D00500"), "KARI_KOBETU_D_2_C" + (1753 + 30 * index_), syain_, 1, false);
            }

            // Cleared up front, so D00520 equal to "0" leaves an empty change note.
            syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] = "";
            if (GetXMLData(fuyoSinzokuNode_, "xml001_D00520") != "0")
            {
                // The date prefix is added only if month and day together are non-empty; for
                // example D00520 "4" and D00530 "1" give "4月1日".
                if ((GetXMLData(fuyoSinzokuNode_, "xml001_D00520") + GetXMLData(fuyoSinzokuNode_, "xml001_D00530")) != "")
                {
                    syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] = GetXMLData(fuyoSinzokuNode_, "xml001_D00520") + "月" + GetXMLData(fuyoSinzokuNode_, "xml001_D00530") + "日";
                }
                // The reason text is appended after the date; with reason code "3" the example
                // becomes "4月1日出産". Code "99" appends the free text from D00560, and unknown codes
                // add nothing.
                switch (GetXMLData(fuyoSinzokuNode_, "xml001_D00550"))
                {
                    case "1":
                        syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] += "結婚";
                        break;
                    case "2":
                        syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] += "離婚";
                        break;
                    case "3":
                        syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] += "出産";
                        break;
                    case "4":
                        syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] += "死別";
                        break;
                    case "5":
                        syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] += "就職";
                        break;
                    case "6":
                        syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] += "離職";
                        break;
                    case "99":
                        syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] += GetXMLData(fuyoSinzokuNode_, "xml001_D00560");
                        break;
                    default:
                        break;
                }
                // The combined note is checked against a limit of 20 with mode 2, while every
                // other check in this file passes 1.
                syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] = LimitInputCheck(20, syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)], "KARI_KOBETU_D_2_C" + (1754 + 30 * index_), syain_, 2, false);
            }
            // The XML path writes "0" here, while SetFuyoSinzokuHokanoSyotokuFromMotoData writes
            // "1", so the value differs depending on which path filled the slot.
            syain_.Data["KARI_KOBETU_D_2_C" + (1763 + 30 * index_)] = "0";
        }

        /// <summary>
        /// 元データからインポートして、扶養親族リストと扶養親族詳細データをセットします
        /// </summary>
        /// <param name="syain_"></param>
        /// <param name="index_"></param>
        /// <param name="row_"></param>
        private void SetFuyoSinzokuFromMotoData(SyainData syain_, int index_, DataRow row_)
        {
            // Copies the main-list slot straight from the row, mostly from columns numbered like
            // the target keys, with no length checks.
            syain_.Data["KARI_KOBETU_D_2_C" + (441 + 20 * index_)] = row_["C" + (441 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1523 + 20 * index_)] = row_["C" + (1523 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (442 + 20 * index_)] = row_["C" + (442 + 20 * index_)].ToString();
            // The era and the next field come from the shifted row columns 1980 and 1981, the same
            // columns the linkage overrides in SetFuyoSinzokuTokuteiShinzokuAri read.
            syain_.Data["KARI_KOBETU_D_2_C" + (443 + 20 * index_)] = row_["C" + (1980 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (444 + 20 * index_)] = row_["C" + (1981 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (445 + 20 * index_)] = row_["C" + (445 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (446 + 20 * index_)] = row_["C" + (446 + 20 * index_)].ToString();
            // Fixed values replace row data here: this key becomes "0", the classification becomes
            // "対象外" and key 1537 becomes "控除対象外".
            syain_.Data["KARI_KOBETU_D_2_C" + (447 + 20 * index_)] = "0";
            syain_.Data["KARI_KOBETU_D_2_C" + (448 + 20 * index_)] = row_["C" + (448 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (453 + 20 * index_)] = row_["C" + (453 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (449 + 20 * index_)] = "対象外";
            syain_.Data["KARI_KOBETU_D_2_C" + (450 + 20 * index_)] = "";
            syain_.Data["KARI_KOBETU_D_2_C" + (1520 + 20 * index_)] = row_["C" + (1520 + 20 * index_)].ToString();
            // Row column 1539 plus the stride feeds key 11539 plus the stride, the key the XML
            // path uses for its explanatory text; for index_ 0 row C1539 goes to key C11539.
            syain_.Data["KARI_KOBETU_D_2_C" + (11539 + 20 * index_)] = row_["C" + (1539 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1521 + 20 * index_)] = row_["C" + (1521 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (454 + 20 * index_)] = row_["C" + (454 + 20 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1537 + 20 * index_)] = "控除対象外";
        }
        /// <summary>
        /// 保険料所得の場合、扶養親族詳細データをセットします。
        /// </summary>
        /// <param name="syain_"></param>
        /// <param name="index_"></param>
        /// <param name="row_"></param>
        private void SetFuyoSinzokuHokanoSyotokuFromMotoData(SyainData syain_, int index_, DataRow row_)
        {
            // Copies each other-income field from the row column with the same number at stride
            // 30, except the era and the next field, which come from 2171 and 2172.
            syain_.Data["KARI_KOBETU_D_2_C" + (1742 + 30 * index_)] = row_["C" + (1742 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1741 + 30 * index_)] = row_["C" + (1741 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1743 + 30 * index_)] = row_["C" + (1743 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1745 + 30 * index_)] = row_["C" + (2171 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1746 + 30 * index_)] = row_["C" + (2172 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1747 + 30 * index_)] = row_["C" + (1747 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1748 + 30 * index_)] = row_["C" + (1748 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1744 + 30 * index_)] = row_["C" + (1744 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1749 + 30 * index_)] = row_["C" + (1749 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1750 + 30 * index_)] = row_["C" + (1750 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1751 + 30 * index_)] = row_["C" + (1751 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1752 + 30 * index_)] = row_["C" + (1752 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1753 + 30 * index_)] = row_["C" + (1753 + 30 * index_)].ToString();
            syain_.Data["KARI_KOBETU_D_2_C" + (1754 + 30 * index_)] = row_["C" + (1754 + 30 * index_)].ToString();
            // Set to "1", where the XML path sets "0".
            syain_.Data["KARI_KOBETU_D_2_C" + (1763 + 30 * index_)] = "1";
        }

        /// <summary>
        /// 基礎控除申告書兼配偶者（特別）控除申告書の控除対象扶養親族等の入力欄に
        /// XMLからインポートした扶養親族等情報を入力します
        /// </summary>
        /// <param name="fuyoSinzokuList_"></param>
        /// <param name="fuyouDisabilityCertificateInfo_"></param>
        /// <param name="fuyouDisabilityInfo_"></param>
        /// <param name="fuyouHikyojyushaInfo_"></param>
        private void SetC635FuyoString(XmlNode fuyoSinzokuList_,
            ref string fuyouDisabilityCertificateInfo_,
            ref string fuyouDisabilityInfo_, ref string fuyouHikyojyushaInfo_)
        {
            // Builds three display strings for one dependant node. The ref parameters are assigned
            // in order, so an exception partway leaves the earlier ones updated and the later ones
            // as the caller passed them.
            try
            {
                // Only D00300 equal to "3" adds the "(同居)" suffix after the name.
                string fuyoDougyo = GetXMLData(fuyoSinzokuList_, "xml001_D00300") == "3" ? "(同居)" : "";
                // The layout is name, suffix, colon, D00310, a half-width space, then D00312,
                // D00313 and D00314 joined by slashes and followed by "交付".
                fuyouDisabilityCertificateInfo_ = GetXMLData(fuyoSinzokuList_, "xml001_D00030") + fuyoDougyo + ":" +
                    GetXMLData(fuyoSinzokuList_, "xml001_D00310") + HalfWidthSP + GetXMLData(fuyoSinzokuList_, "xml001_D00312") + "/" +
                    GetXMLData(fuyoSinzokuList_, "xml001_D00313") + "/" + GetXMLData(fuyoSinzokuList_, "xml001_D00314") + "交付";
                fuyouDisabilityInfo_ = GetXMLData(fuyoSinzokuList_, "xml001_D00030") + fuyoDougyo + ":" +
                    GetXMLData(fuyoSinzokuList_, "xml001_D00390");
                // The amount D00190 and the currency unit from GetTuukaTani are placed after the
                // non-resident label and a half-width space, all inside parentheses.
                fuyouHikyojyushaInfo_ = "(非居住者" + HalfWidthSP + GetXMLData(fuyoSinzokuList_, "xml001_D00190") +
                    GetTuukaTani(GetXMLData(fuyoSinzokuList_, "xml001_D00210"), GetXMLData(fuyoSinzokuList_, "xml001_D00220")) + "送金)";
            }
            catch
            {
            }
        }
        /// <summary>
        /// 扶養控除計を計算して返します
        /// </summary>
        /// <param name="doc_"></param>
        /// <returns></returns>
        private string CalcFuyouKoujyoKei(XmlDocument doc_)
        {
            decimal fuyouKoujyoKei = 0;
            try
            {
                // Every dependant element in the whole document is scanned, wherever it sits.
                System.Xml.XmlNodeList fuyoNodeList = doc_.GetElementsByTagName("xml001_D00000");
                for (int index = 0; index < fuyoNodeList.Count; index++)
                {//xml001_D00010　該当種類 1 一般 5 同居提案特例
                    // Only kinds "1" and "5" count; nodes of any other kind add nothing.
                    if (GetXMLData(fuyoNodeList[index], "xml001_D00010") == "1" || GetXMLData(fuyoNodeList[index], "xml001_D00010") == "5")
                    {
                        // For example, a kind-1 node with D00140 "1" adds 580000 and a kind-5 node
                        // with an unmatched D00140 and D00150 "1" adds 630000, returning
                        // "1210000". With D00150 set to anything else the default case adds
                        // 380000.
                        switch (GetXMLData(fuyoNodeList[index], "xml001_D00140"))
                        {
                            case "1"://xml001_D00140　障害者の情報（障害者区分　特別障害者(同居)）
                                fuyouKoujyoKei += 580000;
                                break;
                            case "2"://特別障害者
                                fuyouKoujyoKei += 480000;
                                break;
                            default:
                                fuyouKoujyoKei += (GetXMLData(fuyoNodeList[index], "xml001_D00150") == "1" ? 630000 : 380000);//xml001_D00150　年少扶養親族 1 16歳未満
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
            // An exception ends the loop early, but the partial sum is still returned; with no
            // dependant nodes the result is "0".
            return fuyouKoujyoKei.ToString();
        }
        /// <summary>
        /// 障害者控除計を計算して返します
        /// </summary>
        /// <param name="doc_"></param>
        /// <returns></returns>
        private string CalcShogaishaKoujyoKei(XmlDocument doc_)
        {
            decimal shogaishaKoujyoKei = 0;
            try
            {
                // The declarer's own amount is counted only for C00010 values 0, 2, 5 or 7, and
                // only when C00040 is non-empty.
                string hogeNinteiKbn = GetXMLData(doc_, "xml001_C00010");
                if (hogeNinteiKbn == "0" || hogeNinteiKbn == "2" || hogeNinteiKbn == "5" || hogeNinteiKbn == "7")
                {//申告者
                    if (GetXMLData(doc_, "xml001_C00040") != "")
                    {
                        // C00270 codes 1, 2 and 3 add 270000, 400000 or 750000; any other code
                        // adds nothing.
                        switch (GetXMLData(doc_, "xml001_C00270"))
                        {
                            case "1":
                                shogaishaKoujyoKei += 270000;
                                break;
                            case "2":
                                shogaishaKoujyoKei += 400000;
                                break;
                            case "3":
                                shogaishaKoujyoKei += 750000;
                                break;
                            default:
                                break;
                        }
                    }
                }
                //扶養親族
                System.Xml.XmlNodeList fuyoNodeList = doc_.GetElementsByTagName("xml001_D00000");
                string fuyoKbn;
                for (int index = 0; index < fuyoNodeList.Count; index++)
                {
                    fuyoKbn = GetXMLData(fuyoNodeList[index], "xml001_D00010");
                    // Kinds 1, 3 and 5 always qualify; kind 6 qualifies only when
                    // IsFuyoSinzoku580000Over returns false for that node.
                    if (fuyoKbn == "1" || fuyoKbn == "3" || fuyoKbn == "5" || (fuyoKbn == "6" && !IsFuyoSinzoku580000Over(fuyoNodeList[index])))
                    {
                        // Uses the same three amounts, keyed by D00300. For example, declarer code
                        // "2" plus one kind-3 dependant with D00300 "3" gives 400000 + 750000 =
                        // "1150000".
                        switch (GetXMLData(fuyoNodeList[index], "xml001_D00300"))
                        {
                            case "1":
                                shogaishaKoujyoKei += 270000;
                                break;
                            case "2":
                                shogaishaKoujyoKei += 400000;
                                break;
                            case "3"://xml001_D00300  障害者となる事由　3 同居特別障害者
                                shogaishaKoujyoKei += 750000;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
            // As in CalcFuyouKoujyoKei, a partial sum survives an exception.
            return shogaishaKoujyoKei.ToString();
        }
        /// <summary>
        /// 支払者の扶養親族等（所得税）から、所得税  の対象者氏名を返します
        /// </summary>
        /// <param name="fuyoSinzokuList_"></param>
        /// <returns></returns>
        private string GetSyotokuKoujyoTaishoName(XmlNode fuyoSinzokuList_)
        {
            // Returns the node's name only when it matches one of two dependant records held in
            // Xml007Data; otherwise it returns an empty string.
            string syotokuTaisho = "";//所得税の対象
            try
            {
                //公的年金等・・・・・（所得税）C007の扶養親族情報の値から判定しています
                bool fuyoFlag1 = IsCompareName(GetXMLData(fuyoSinzokuList_, "xml001_D00030"), Xml007Data["xml007_C00060"]);//扶養親族等の氏名　（所得税）
                // The name is compared with IsCompareName, while D00100 through D00130 must equal
                // the matching Xml007Data values exactly as strings.
                bool fuyoFlag2 = GetXMLData(fuyoSinzokuList_, "xml001_D00100") == Xml007Data["xml007_C00130"];//扶養親族等の生年月日
                bool fuyoFlag3 = GetXMLData(fuyoSinzokuList_, "xml001_D00110") == Xml007Data["xml007_C00140"];//月・・・・・・　　
                bool fuyoFlag4 = GetXMLData(fuyoSinzokuList_, "xml001_D00120") == Xml007Data["xml007_C00150"];//日・・・・・・　　
                bool fuyoFlag5 = GetXMLData(fuyoSinzokuList_, "xml001_D00130") == Xml007Data["xml007_C00160"];
                //給与等・・・・・（所得税）C007の扶養親族情報の値から判定しています
                bool fuyoFlag6 = IsCompareName(GetXMLData(fuyoSinzokuList_, "xml001_D00030"), Xml007Data["xml007_C00260"]);
                // The second group checks the same node fields against another block of Xml007Data
                // keys, each numbered 200 above its counterpart in the first group.
                bool fuyoFlag7 = GetXMLData(fuyoSinzokuList_, "xml001_D00100") == Xml007Data["xml007_C00330"];
                bool fuyoFlag8 = GetXMLData(fuyoSinzokuList_, "xml001_D00110") == Xml007Data["xml007_C00340"];
                bool fuyoFlag9 = GetXMLData(fuyoSinzokuList_, "xml001_D00120") == Xml007Data["xml007_C00350"];
                bool fuyoFlag10 = GetXMLData(fuyoSinzokuList_, "xml001_D00130") == Xml007Data["xml007_C00360"];

                // All five checks in either group must hold, and a full match in one group is
                // enough.
                if ((fuyoFlag1 && fuyoFlag2 && fuyoFlag3
                    && fuyoFlag4 && fuyoFlag5) ||
                (fuyoFlag6 && fuyoFlag7 && fuyoFlag8
                    && fuyoFlag9 && fuyoFlag10))
                {
                    syotokuTaisho = GetXMLData(fuyoSinzokuList_, "xml001_D00030");//扶養親族等の氏名　（所得税）
                }
            }
            catch
            {
            }
            // Stays empty when nothing matches or when any step throws, since the name is assigned
            // last.
            return syotokuTaisho;
        }
    }
}
