/*
 * Copies one employee's imported values into rows of the DataSet given to the constructor. The
 * values live in SyainData.Data under keys of the form KARI_<table>_D_<n>_C<col>. Execute is the
 * only public entry: it loads the matching KSYAIN1 rows into the shared KSYAINRows field, then,
 * gated by flags on syain_.DataAcceptJudge, calls private importers that each select their own
 * KOBETU2, KOBETU4, KOBETU5, KOBETU6 or KOBETU8 row by VIEWIDX and write only to the first match.
 * Every value passes through SetData, and A_ columns receive byte codes 1–4 through SetData,
 * SetAtrOverwrite or SetAtrOverCalcFromOverwrite. Person matching compares names and birth dates,
 * with era years turned into Western years by GetSeireki.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using Microsoft.VisualBasic.CompilerServices; 

using Hand.Fendevio.NenchoDataImport.UI;

namespace Hand.Fendevio.NenchoDataImport
{
    public class KariDataImport
    {
        /// <summary>
        /// Tables are looked up by name on each call and their rows are changed in place, so the
        /// caller sees every write in the same DataSet it passed in.
        /// </summary>
        DataSet HoteiDataSet;

        /// <summary>
        /// Null after construction and refilled by Execute on every call; each importer reads
        /// KSYAINRows.Length and writes to element 0, so none of them may run before that Select.
        /// </summary>
        DataRow[] KSYAINRows;

        /// <summary>
        /// Only stores the DataSet reference; no table is read until Execute.
        /// </summary>
        public KariDataImport(DataSet hoteiDataset_)
        {
            this.HoteiDataSet = hoteiDataset_;

            this.KSYAINRows = null;
        }

        /// <summary>
        /// Returns the imported text for key_ and never returns null. A key TryGetValue does not
        /// find leaves the out value null, and a lookup that throws (for example on a null Data)
        /// leaves the initial ""; both cases end as an empty string. Many branches below compare
        /// the result with "" and rely on this rule.
        /// </summary>
        private string GetKARIData(SyainData syain_,string key_)
        {
            string ret_ = "";
            try
            {
                syain_.Data.TryGetValue(key_, out ret_);
            }
            catch (Exception)
            {
            }
            if (ret_ == null) { ret_ = ""; }
            return ret_;
        }

        /// <summary>
        /// Writes value_ converted to the .NET type of the value the cell currently holds. Strings
        /// are stored as is, while int, byte and decimal go through TryParse with 0 when parsing
        /// fails. For example, "2" into a byte cell gives 2 and "abc" gives 0.
        /// </summary>
        private void SetData(DataRow row_, string lambdaColumnName_, string value_)
        {
            try
            {
                // A cell that holds DBNull or any other type matches no branch and keeps its
                // value. Exceptions, such as an unknown column name, are swallowed, so no error
                // reaches the caller.
                Type type_ = row_[lambdaColumnName_].GetType();
                if (type_ == typeof(string)) { row_[lambdaColumnName_] = value_; }
                else if (type_ == typeof(int)) { int v = 0; row_[lambdaColumnName_] = ((int.TryParse(value_, out v)) ? v : 0); }
                else if (type_ == typeof(byte)) { Byte v = 0; row_[lambdaColumnName_] = ((Byte.TryParse(value_, out v)) ? v : (Byte)0); }
                else if (type_ == typeof(decimal)) { decimal v = 0; row_[lambdaColumnName_] = decimal.TryParse(value_, out v) ? v : 0; }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores byte 4 when isCalc_ is true and byte 3 otherwise. Unlike SetData there is no try
        /// here, so an unknown column raises an exception that goes up through the importer to
        /// Execute.
        /// </summary>
        private void SetAtrOverwrite(DataRow row_, string lambdaColumnName_, bool isCalc_)
        {
            row_[lambdaColumnName_] = isCalc_ ? (Byte)4 : (Byte)3;
        }

        //データ区分が計算または上書きの場合は'計算+上書き'に更新する
        private void SetAtrOverCalcFromOverwrite(DataRow row_, string lambdaColumnName_)
        {
            try
            {
                // Only codes 0 and 3 become 4; 1, 2 and 4 are kept. The (Byte) unboxing throws if
                // the cell holds DBNull or a non-byte value, and the catch then leaves the cell as
                // it was.
                if (((Byte)row_[lambdaColumnName_] == 0) || (Byte)row_[lambdaColumnName_] == 3)
                {
                    row_[lambdaColumnName_] = (Byte)4;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the whole import for one employee and does nothing unless IsDataAccept is set.
        /// </summary>
        public void Execute(SyainData syain_, string date_)
        {
            try
            {
                if (syain_.DataAcceptJudge.IsDataAccept)
                {
                    // The filter is built by concatenating syain_.C1 into the expression, so C1
                    // must print as a literal that DataTable.Select can parse. The rows come back
                    // sorted by VIEWIDX, and only the first one is ever written.
                    KSYAINRows = HoteiDataSet.Tables["KSYAIN1"].Select("C1 = " + syain_.C1, "VIEWIDX");
                    // Each of the next four calls is guarded by IsFuyoAccept. The last three all
                    // edit the same KOBETU8 row, each inside its own BeginEdit/EndEdit, so they
                    // run in this order and later calls see earlier writes.
                    if (syain_.DataAcceptJudge.IsFuyoAccept)
                    {
                        this.ImportFuyoKoujyo(syain_);
                    }
                    if (syain_.DataAcceptJudge.IsFuyoAccept)
                    {
                        this.ImportHaigusyaKoujyo(syain_);
                    }
                    if (syain_.DataAcceptJudge.IsFuyoAccept)
                    {
                        this.ImportKisoKoujyo(syain_);
                    }
                    if (syain_.DataAcceptJudge.IsFuyoAccept)
                    {
                        this.ImportShotoku(syain_);
                    }
                    // ImportHoken and ImportJutaku have their own flags and run whether or not the
                    // calls above did.
                    if (syain_.DataAcceptJudge.IsHokenAccept)
                    {
                        this.ImportHoken(syain_);
                    }
                    if (syain_.DataAcceptJudge.IsJutakuAccept)
                    {
                        this.ImportJutaku(syain_);
                    }
                    // Reached even when no importer ran, provided a KSYAIN1 row was found.
                    if (KSYAINRows.Length > 0)
                    {
                        // C57 is copied only when IsFuyoAccept is set and syain_.Tokutei.XMLResult
                        // equals NenchoDataResult.OK. C44 receives date_ whenever a KSYAIN1 row
                        // exists.
                        if (syain_.DataAcceptJudge.IsFuyoAccept && syain_.Tokutei.XMLResult == Hand.Fendevio.NenchoDataImport.UI.Cyohyo.NenchoDataResult.OK)
                        {
                            SetData(KSYAINRows[0], "C57", GetKARIData(syain_, "KARI_KSYAIN_D_1_C57"));
                        }
                        SetData(KSYAINRows[0], "C44", date_);
                    }
                }
            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace. Exceptions not swallowed inside
                // SetData, GetKARIData, GetSeireki or SetAtrOverCalcFromOverwrite reach the caller
                // this way.
                throw;
            }
        }

        /// <summary>
        /// Adds the era's offset to the era year: "平" with "31" gives 31 + 1988 = 2019, and "昭"
        /// with "60" gives 1985. An unrecognised era character returns the bare year. A year
        /// Convert.ToInt32 rejects, such as "", is caught and yields 0, so two empty year fields
        /// compare equal as 0 == 0.
        /// </summary>
        private int GetSeireki(string gengo_, string nen_)
        {
            int ret_ = 0;
            try
            {
                ret_ = Convert.ToInt32(nen_);
                switch (gengo_)
                {
                    case "明":
                        ret_ += 1867;
                        break;
                    case "大":
                        ret_ += 1911;
                        break;
                    case "昭":
                        ret_ += 1925;
                        break;
                    case "平":
                        ret_ += 1988;
                        break;
                    case "令":
                        ret_ += 2018;
                        break;
                }

            }
            catch (Exception)
            {
            }
            return ret_;
        }

        /// <summary>
        /// 扶養控除台帳情報取込み処理
        /// </summary>
        /// <param name="syain">社員データ</param>
        private void ImportFuyoKoujyo(SyainData syain_)
        {
            // Ends up holding the matched entry's column marker, for example "KOBETU_D_2_C421" or
            // "KOBETU_D_2_C481", or "" when nothing matched. Several writes after the matching
            // step depend on it.
            String ShugakuSyonin = "";         //就学児の就学証明書発行年月日
            // Filled from source key C1902 below. Whether it is empty decides if matching runs,
            // and in the C1900 "1" branch whether C1913, C1915 and C1950 are copied.
            String tango = "";         //配偶者控除の元の単語
            // Set only when one of the ten 20-column entries matches, not the C421 entry. It then
            // holds GetDecimal of that entry's C447 + 20·i_ value and is compared with 580000.
            decimal kyoseitango = 0;         //配偶者控除の38万超判定用の共生扶養親族金額

            //社員データの取得
            DataRow[] KOBETU2rows;
            // KOBETU2 is filtered on VIEWIDX = C1, whereas Execute filters KSYAIN1 on its C1
            // column.
            KOBETU2rows = HoteiDataSet.Tables["KOBETU2"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");


            //簡易確定申告・金融機関異動情報の取得
            DataRow[] KOBETU5rows;
            KOBETU5rows = HoteiDataSet.Tables["KOBETU5"].Select("VIEWIDX = " + syain_.C1, "VIEWIDX");


            // Without a KOBETU2 row the whole method does nothing, including its KSYAIN1 writes.
            if (KOBETU2rows.Length > 0)
            {
                // Paired with the EndEdit calls at the end of this block. An exception from
                // SetAtrOverwrite in between skips them and propagates to Execute.
                KOBETU2rows[0].BeginEdit();
                if (KOBETU5rows.Length > 0) KOBETU5rows[0].BeginEdit();


                // These writes go to the KSYAIN1 row Execute found and are skipped when that
                // Select returned nothing.
                if (KSYAINRows.Length > 0)
                {
                    //住民所得税・特別徴収税額情報
                    SetData(KSYAINRows[0], "C16", GetKARIData(syain_,"KARI_KSYAIN_D_1_C16"));           //給与所得控除後の給与等の金額
                    SetData(KSYAINRows[0], "C17", GetKARIData(syain_, "KARI_KSYAIN_D_1_C17"));          //物品等により供与された経済的利益等の金額
                    SetData(KSYAINRows[0], "C18", GetKARIData(syain_, "KARI_KSYAIN_D_1_C18"));          //給与所得者の扶養控除等申告書の提出有無
                }


                //本人情報
                SetData(KOBETU2rows[0], "C720", GetKARIData(syain_,"KARI_KOBETU_D_2_C720"));          //区分
                SetData(KOBETU2rows[0], "C721", GetKARIData(syain_, "KARI_KOBETU_D_2_C721"));         //税当局異動事由

                //配偶者情報
                SetData(KOBETU2rows[0], "C407", GetKARIData(syain_, "KARI_KOBETU_D_2_C407"));         //フリガナ
                SetData(KOBETU2rows[0], "C408", GetKARIData(syain_, "KARI_KOBETU_D_2_C408"));         //氏名
                SetData(KOBETU2rows[0], "C409", GetKARIData(syain_, "KARI_KOBETU_D_2_C409"));         //生年
                SetData(KOBETU2rows[0], "C410", GetKARIData(syain_, "KARI_KOBETU_D_2_C410"));         //年
                // Promotes the attribute from 0 or 3 to 4 without copying any C411 value. A_C729
                // and A_C417 below are handled the same way.
                SetAtrOverCalcFromOverwrite(KOBETU2rows[0], "A_C411");
                SetData(KOBETU2rows[0], "C727", GetKARIData(syain_, "KARI_KOBETU_D_2_C727"));         //生年月日
                SetData(KOBETU2rows[0], "C728", GetKARIData(syain_, "KARI_KOBETU_D_2_C728"));         //職業
                SetAtrOverCalcFromOverwrite(KOBETU2rows[0], "A_C729");
                SetData(KOBETU2rows[0], "C416", GetKARIData(syain_, "KARI_KOBETU_D_2_C416"));         //特別障害者
                SetAtrOverCalcFromOverwrite(KOBETU2rows[0], "A_C417");
                SetData(KOBETU2rows[0], "C421", GetKARIData(syain_, "KARI_KOBETU_D_2_C421"));         //1フリガナ
                SetData(KOBETU2rows[0], "C1503", GetKARIData(syain_, "KARI_KOBETU_D_2_C1503"));        //1漢字
                // Target column and source key differ here: C1960 and C1961 take the values stored
                // under keys C423 and C424. The matching code later reads those same keys as the
                // C421 entry's era and year.
                SetData(KOBETU2rows[0], "C1960", GetKARIData(syain_, "KARI_KOBETU_D_2_C423"));         //1生年
                SetData(KOBETU2rows[0], "C1961", GetKARIData(syain_, "KARI_KOBETU_D_2_C424"));         //1年
                SetData(KOBETU2rows[0], "C425", GetKARIData(syain_, "KARI_KOBETU_D_2_C425"));         //1月
                SetData(KOBETU2rows[0], "C426", GetKARIData(syain_, "KARI_KOBETU_D_2_C426"));         //1日
                SetData(KOBETU2rows[0], "C428", GetKARIData(syain_, "KARI_KOBETU_D_2_C428"));         //1続柄
                //配偶者との同居
                if (GetKARIData(syain_, "KARI_KOBETU_D_2_C1519") == "1")        //1住所
                {
                    SetAtrOverwrite(KOBETU2rows[0], "A_C433", false);
                    SetData(KOBETU2rows[0], "C433", GetKARIData(syain_, "KARI_KOBETU_D_2_C433"));         //1住所
                }
                else if (GetKARIData(syain_, "KARI_KOBETU_D_2_C428") != "同居")
                {
                    SetData(KOBETU2rows[0], "A_C433", "2");
                    SetData(KOBETU2rows[0], "C433", GetKARIData(syain_, "KARI_KOBETU_D_2_C433"));         //1住所
                }
                else
                {
                    SetAtrOverwrite(KOBETU2rows[0], "A_C433", true);
                }
                String BufString;
                BufString = GetKARIData(syain_, "KARI_KOBETU_D_2_C430");
                // "特別" and "同居特別" are both stored as "特別", and "一般" as itself; each sets A_C430 to
                // 2. Any other value, including "", clears C430 but leaves A_C430 as it was.
                switch (BufString)
                {
                    case "一般":
                        SetData(KOBETU2rows[0], "A_C430", "2");         //1続柄
                        SetData(KOBETU2rows[0], "C430", "一般");       //1控除
                        break;
                    case "特別":
                    case "同居特別":
                        SetData(KOBETU2rows[0], "A_C430", "2");         //1続柄
                        SetData(KOBETU2rows[0], "C430", "特別");       //1控除
                        break;
                    default:
                        SetData(KOBETU2rows[0], "C430", "");       //1控除
                        break;
                }
                SetData(KOBETU2rows[0], "C1500", GetKARIData(syain_, "KARI_KOBETU_D_2_C1500"));        //1給与所得
                SetData(KOBETU2rows[0], "C1501", GetKARIData(syain_, "KARI_KOBETU_D_2_C1501"));        //1その他の合計所得金額
                SetData(KOBETU2rows[0], "C434", GetKARIData(syain_, "KARI_KOBETU_D_2_C434"));        //116歳未満扶養親族
                SetData(KOBETU2rows[0], "C1517", GetKARIData(syain_, "KARI_KOBETU_D_2_C1517"));        //1控除対象外
                SetData(KOBETU2rows[0], "C1504", GetKARIData(syain_, "KARI_KOBETU_D_2_C1504"));        //1障害内容
                SetData(KOBETU2rows[0], "C1502", GetKARIData(syain_, "KARI_KOBETU_D_2_C1502"));        //1住所
                SetData(KOBETU2rows[0], "C1505", GetKARIData(syain_, "KARI_KOBETU_D_2_C1505"));        //1住民の提出
                SetData(KOBETU2rows[0], "C1506", GetKARIData(syain_, "KARI_KOBETU_D_2_C1506"));        //1課税住所団体名市区町村名
                SetData(KOBETU2rows[0], "C1507", GetKARIData(syain_, "KARI_KOBETU_D_2_C1507"));        //1住民票上の世帯主との続柄
                SetData(KOBETU2rows[0], "C1508", GetKARIData(syain_, "KARI_KOBETU_D_2_C1508"));        //1明示の付記事項

                //扶養親族の情報分繰り返す(社会保険情報の取得は無し)
                for (int i_ = 0; i_ <= 9; i_++)
                {

                    // Covers ten entries, 20 columns apart: i_ = 0 uses C441, C1523, C442 and so
                    // on; i_ = 9 uses C621, C1703, C622. C1980 and C1981 + 20·i_ take keys C443
                    // and C444 + 20·i_; for i_ = 1, C2000 is filled from key C463.
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 441 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 441 + 20 * i_)));        //フリガナ
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1523 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1523 + 20 * i_)));       //漢字
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 442 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 442 + 20 * i_)));       //生年
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1980 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 443 + 20 * i_)));       //年
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1981 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 444 + 20 * i_)));       //月
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 445 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 445 + 20 * i_)));       //月
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 446 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 446 + 20 * i_)));       //日
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 447 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 447 + 20 * i_)));       //続柄
                    // The copied C448 + 20·i_ value is also what the address and 同居老親 branches
                    // below test against "同居".
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 448 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 448 + 20 * i_)));       //同居
                    //同居
                    if (GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1539 + 20 * i_)) == "1")        //住所
                    {
                        // This branch runs when source C1539 + 20·i_ is "1": attribute 3, and the
                        // address is copied. The next branch does the same with attribute 2 for
                        // "2". Only when neither holds does C448 + 20·i_ decide: "同居" sets
                        // attribute 4 and leaves the address as it was.
                        SetAtrOverwrite(KOBETU2rows[0], "A_C" + String.Format("{0}", 453 + 20 * i_), false);
                        SetData(KOBETU2rows[0], "C" + String.Format("{0}", 453 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 453 + 20 * i_)));        //住所
                    }
                    else if (GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1539 + 20 * i_)) == "2")        //住所
                    {
                        SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 453 + 20 * i_), "2");
                        SetData(KOBETU2rows[0], "C" + String.Format("{0}", 453 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 453 + 20 * i_)));        //住所
                    }
                    else if (GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 448 + 20 * i_)) != "同居")//同居
                    {
                        SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 453 + 20 * i_), "2");
                        SetData(KOBETU2rows[0], "C" + String.Format("{0}", 453 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 453 + 20 * i_)));        //住所
                    }
                    else
                    {
                        SetAtrOverwrite(KOBETU2rows[0], "A_C" + String.Format("{0}", 453 + 20 * i_), true);
                    }
                    if (GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 448 + 20 * i_)) == "同居")//同居
                    {
                        // Reached only for entries whose C448 + 20·i_ is "同居". Only "老親等" and "老人"
                        // are written, with attribute 2. Any other value leaves C449 + 20·i_ and
                        // its attribute untouched instead of clearing them.
                        BufString = GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 449 + 20 * i_));
                        switch (BufString)//同居老親
                        {
                            case "老親等":
                                SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 449 + 20 * i_), "2");        //同居・住所
                                SetData(KOBETU2rows[0], "C" + String.Format("{0}", 449 + 20 * i_), "老親等");        //同居・住所
                                break;
                            case "老人":
                                SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 449 + 20 * i_), "2");        //同居・住所
                                SetData(KOBETU2rows[0], "C" + String.Format("{0}", 449 + 20 * i_), "老人");        //同居・住所
                                break;
                        }
                    }
                    // Same mapping as C430 above, applied to C450 + 20·i_. Unknown values clear
                    // the column but not its attribute.
                    BufString = GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 450 + 20 * i_));
                    switch (BufString)//控除
                    {
                        case "一般":
                            SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 450 + 20 * i_), "2");        //扶養者
                            SetData(KOBETU2rows[0], "C" + String.Format("{0}", 450 + 20 * i_), "一般");     //扶養者
                            break;
                        case "特別":
                        case "同居特別":
                            SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 450 + 20 * i_), "2");        //扶養者
                            SetData(KOBETU2rows[0], "C" + String.Format("{0}", 450 + 20 * i_), "特別");     //扶養者
                            break;
                        default:
                            SetData(KOBETU2rows[0], "C" + String.Format("{0}", 450 + 20 * i_), "");     //扶養者
                            break;
                    }
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1520 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1520 + 20 * i_)));        //明示の付記事項
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1539 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 11539 + 20 * i_)));          //住所
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1521 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1521 + 20 * i_)));       //4住民税
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 454 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 454 + 20 * i_)));        //非居住
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1537 + 20 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1537 + 20 * i_)));        //38万判定用除外
                }




                //所得者本人の扶養親族
                for (int i_ = 0; i_ <= 3; i_++)
                {
                    // Four more entries, 30 columns apart: i_ = 0 spans C1741–C1765 and i_ = 3
                    // spans C1831–C1855. C2171 and C2172 + 30·i_ are filled from keys C1745 and
                    // C1746 + 30·i_, the keys ImportShotoku's matching reads as era and year.
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1742 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1742 + 30 * i_)));        //国民年金社会保険料等の金額
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1741 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1741 + 30 * i_)));        //該当番号
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1743 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1743 + 30 * i_)));        //該当区分
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 2171 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1745 + 30 * i_)));        //2フリガナ
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 2172 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1746 + 30 * i_)));         //2漢字
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1747 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1747 + 30 * i_)));        //2生年
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1748 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1748 + 30 * i_)));        //2年
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1744 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1744 + 30 * i_)));        //2月
                    // The attribute A_C1749 + 30·i_ follows the source value of C1744 + 30·i_.
                    // Anything but "同居", including "", sets 2 and copies the address; "同居" sets 4
                    // and leaves the address as it was.
                    if (GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1744 + 30 * i_)) != "同居")//住所
                    {
                        SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 1749 + 30 * i_), "2");
                        SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1749 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1749 + 30 * i_)));        //2住所
                    }
                    else
                    {
                        SetAtrOverwrite(KOBETU2rows[0], "A_C" + String.Format("{0}", 1749 + 30 * i_), true);
                    }
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1750 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1750 + 30 * i_)));        //2特別障害
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1751 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1751 + 30 * i_)));        //2障害内容
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1752 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1752 + 30 * i_)));        //2住所

                    // Same rule for the second address pair: source C1752 + 30·i_ decides
                    // attribute and copy of C1753 + 30·i_.
                    if (GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1752 + 30 * i_)) != "同居")//住所
                    {
                        SetData(KOBETU2rows[0], "A_C" + String.Format("{0}", 1753 + 30 * i_), "2");
                        SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1753 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1753 + 30 * i_)));        //2住所
                    }
                    else
                    {
                        SetAtrOverwrite(KOBETU2rows[0], "A_C" + String.Format("{0}", 1753 + 30 * i_), true);
                    }
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1754 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1754 + 30 * i_)));       //2続柄
                    // C1755 + 30·i_ is written only when source C1763 + 30·i_ is not "1". It
                    // becomes "1" if source C1743 + 30·i_ is "配偶者" and "0" otherwise. When the
                    // flag is "1", the column keeps its previous value.
                    if (GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1763 + 30 * i_)) != "1")
                    {
                        SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1755 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1743 + 30 * i_)) == "配偶者" ? "1" : "0");
                    }

                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1763 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1763 + 30 * i_))); //障害者就労継続支援A型 1:対象外 
                    // The same flag is also written as text: source C1763 + 30·i_ equal to "1"
                    // gives "対象外", anything else "".
                    SetData(KOBETU2rows[0], "C" + String.Format("{0}", 1765 + 30 * i_), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1763 + 30 * i_)) == "1" ? "対象外" : "");        //障害者就労継続支援A型(再登掲) 1:対象外 
                }

                //事業専従者
                SetData(KOBETU2rows[0], "C1900", GetKARIData(syain_, "KARI_KOBETU_D_2_C1900"));         //給与・配偶者
                // Read once and used in both branches. A C1900 of exactly "1" selects the copy
                // branch; any other value, including "", selects the matching branch.
                tango = GetKARIData(syain_, "KARI_KOBETU_D_2_C1902");
                if (GetKARIData(syain_, "KARI_KOBETU_D_2_C1900") == "1")
                {
                    // In this branch C1920 is cleared and every copied column gets attribute 2
                    // through SetData. C2271 and C2272 take keys C1906 and C1907.
                    SetData(KOBETU2rows[0], "C1920", "");       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1902", tango);       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1901", "2");                //給与・配偶者
                    SetData(KOBETU2rows[0], "C1901", GetKARIData(syain_, "KARI_KOBETU_D_2_C1901"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1903", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1903", GetKARIData(syain_, "KARI_KOBETU_D_2_C1903"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1904", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1904", GetKARIData(syain_, "KARI_KOBETU_D_2_C1904"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C2271", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C2271", GetKARIData(syain_, "KARI_KOBETU_D_2_C1906"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C2272", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C2272", GetKARIData(syain_, "KARI_KOBETU_D_2_C1907"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1908", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1908", GetKARIData(syain_, "KARI_KOBETU_D_2_C1908"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1909", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1909", GetKARIData(syain_, "KARI_KOBETU_D_2_C1909"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1910", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1910", GetKARIData(syain_, "KARI_KOBETU_D_2_C1910"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1912", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1912", GetKARIData(syain_, "KARI_KOBETU_D_2_C1912"));       //給与・配偶者
                    // With tango empty, C1913 becomes "0" and C1915 and C1950 become "", whatever
                    // the source holds.
                    SetData(KOBETU2rows[0], "C1913", tango != "" ? GetKARIData(syain_, "KARI_KOBETU_D_2_C1913") : "0");       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1914", "2");        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1914", GetKARIData(syain_, "KARI_KOBETU_D_2_C1914"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1915", tango != "" ? GetKARIData(syain_, "KARI_KOBETU_D_2_C1915") : "");       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1950", tango != "" ? GetKARIData(syain_, "KARI_KOBETU_D_2_C1950") : "");       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1916", GetKARIData(syain_, "KARI_KOBETU_D_2_C1916"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1917", GetKARIData(syain_, "KARI_KOBETU_D_2_C1917"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1918", GetKARIData(syain_, "KARI_KOBETU_D_2_C1918"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1921", GetKARIData(syain_, "KARI_KOBETU_D_2_C1921"));       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1922", GetKARIData(syain_, "KARI_KOBETU_D_2_C1922"));       //給与・配偶者
                }
                else
                {
                    // Matching runs only with a non-empty tango. Otherwise C1920 is cleared and
                    // ShugakuSyonin stays "", which later forces C1902 to "", C1913 to "0" and
                    // C1915/C1950 to "".
                    if (tango != "")
                    {
                        //元号数字変換処理
                        String gengo_bufstring;
                        gengo_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_2_C1906");
                        // Source C1906 holds an era digit; "1"–"5" become the characters
                        // GetSeireki understands. Any other text passes through unchanged, and
                        // GetSeireki then returns the year without an offset. Example: "4" with
                        // year "10" becomes "平", giving 1998.
                        switch (gengo_bufstring)//年号入力形式変換
                        {
                            case "1":
                                gengo_bufstring = "明";
                                break;
                            case "2":
                                gengo_bufstring = "大";
                                break;
                            case "3":
                                gengo_bufstring = "昭";
                                break;
                            case "4":
                                gengo_bufstring = "平";
                                break;
                            case "5":
                                gengo_bufstring = "令";
                                break;
                        }

                        String nengo_bufstring;
                        nengo_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_2_C1907");

                        String gatsu_bufstring;
                        gatsu_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_2_C1908");

                        String nichi_bufstring;
                        nichi_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_2_C1909");


                        //氏名判定のためのそれぞれの要素が一致しているか判定
                        if (tango + "" == GetKARIData(syain_, "KARI_KOBETU_D_2_C421")
                            && GetSeireki(gengo_bufstring, nengo_bufstring) == GetSeireki(GetKARIData(syain_, "KARI_KOBETU_D_2_C423"), GetKARIData(syain_, "KARI_KOBETU_D_2_C424"))
                            && gatsu_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C425")
                            && nichi_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C426")
                            && "控除対象外" != GetKARIData(syain_, "KARI_KOBETU_D_2_C1517"))
                        {
                            // The C421 entry matches when all five conditions hold: tango equals
                            // source C421 exactly, the Western birth years agree, month and day
                            // strings are equal, and C1517 is not "控除対象外". Strings are compared
                            // exactly, so a month of "05" does not match "5".
                            ShugakuSyonin = "KOBETU_D_2_C421";
                        }
                        //配偶者判定処理
                        if (ShugakuSyonin == "")
                        {
                            // The ten entries are tried only if the C421 entry failed, and the
                            // loop stops at the first one meeting the same five conditions. For
                            // example, i_ = 3 compares keys C501, C503, C504, C505, C506 and
                            // C1597.
                            for (int i_ = 0; i_ <= 9; i_++)
                            {
                                if (tango + "" == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 441 + 20 * i_))
                                    && GetSeireki(gengo_bufstring, nengo_bufstring) == GetSeireki(GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 443 + 20 * i_)), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 444 + 20 * i_)))
                                    && gatsu_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 445 + 20 * i_))
                                    && nichi_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 446 + 20 * i_))
                                    && "控除対象外" != GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1537 + 20 * i_)))
                                {
                                    ShugakuSyonin = "KOBETU_D_2_C" + String.Format("{0}", 441 + 20 * i_);
                                    // Taken from the matched entry's source C447 + 20·i_; after a
                                    // C421 match, kyoseitango stays 0.
                                    kyoseitango = NenchoXMLImport.GetDecimal(GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 447 + 20 * i_)));
                                    break;
                                }
                            }
                        }
                        // Stores the marker text itself, for example "KOBETU_D_2_C481" when i_ = 2
                        // matched.
                        SetData(KOBETU2rows[0], "C1920", ShugakuSyonin);        //給与・配偶者
                    }
                    else
                    {
                        SetData(KOBETU2rows[0], "C1920", "");       //給与・配偶者
                    }
                    // C1902 keeps tango only when some entry matched; an unmatched name is
                    // cleared.
                    SetData(KOBETU2rows[0], "C1902", ShugakuSyonin != "" ? tango : "");       //給与・配偶者
                    // Each of these attributes is set to 1 through SetData (byte 1 in a byte
                    // column), while A_C1910 and A_C1912 become 4.
                    SetData(KOBETU2rows[0], "A_C1901", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1903", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1904", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1906", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1907", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1908", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1909", "1");        //給与・配偶者
                    SetAtrOverwrite(KOBETU2rows[0], "A_C1910", true);        //給与・配偶者
                    SetAtrOverwrite(KOBETU2rows[0], "A_C1912", true);        //給与・配偶者

                    // For the C421 match, C1912 is copied with attribute 3 only when the source
                    // has a value and the income exceeds 580000. The amount is KOBETU_D_8_C1925
                    // when IsHaigushaAccept is set and KOBETU_D_2_C427 otherwise; since && binds
                    // tighter than ||, exactly one side applies. Example: 600000 is copied; 580000
                    // is not, and A_C1912 stays 4.
                    if (ShugakuSyonin == "KOBETU_D_2_C421" && GetKARIData(syain_, "KARI_KOBETU_D_2_C1912") != "")
                    {
                        if (syain_.DataAcceptJudge.IsHaigushaAccept && NenchoXMLImport.GetDecimal(GetKARIData(syain_, "KARI_KOBETU_D_8_C1925")) > 580000 //総所得金額等：配偶者の合計所得金額
                            || !syain_.DataAcceptJudge.IsHaigushaAccept && NenchoXMLImport.GetDecimal(GetKARIData(syain_, "KARI_KOBETU_D_2_C427")) > 580000)
                        {
                            SetAtrOverwrite(KOBETU2rows[0], "A_C1912", false);        //給与・配偶者
                            SetData(KOBETU2rows[0], "C1912", GetKARIData(syain_, "KARI_KOBETU_D_2_C1912"));       //給与・配偶者
                        }
                    }
                    else if (ShugakuSyonin != "" && GetKARIData(syain_, "KARI_KOBETU_D_2_C1912") != "" && kyoseitango > (decimal)580000)
                    {
                        SetAtrOverwrite(KOBETU2rows[0], "A_C1912", false);        //給与・配偶者
                        SetData(KOBETU2rows[0], "C1912", GetKARIData(syain_, "KARI_KOBETU_D_2_C1912"));       //給与・配偶者
                    }

                    // The ShugakuSyonin test decides C1913, C1915 and C1950 here, where the C1900
                    // "1" branch used tango.
                    SetData(KOBETU2rows[0], "C1913", ShugakuSyonin != "" ? GetKARIData(syain_, "KARI_KOBETU_D_2_C1913") : "0");       //給与・配偶者
                    SetAtrOverwrite(KOBETU2rows[0], "A_C1914", true);        //給与・配偶者
                    SetData(KOBETU2rows[0], "C1915", ShugakuSyonin != "" ? GetKARIData(syain_, "KARI_KOBETU_D_2_C1915") : "");       //給与・配偶者
                    SetData(KOBETU2rows[0], "C1950", ShugakuSyonin != "" ? GetKARIData(syain_, "KARI_KOBETU_D_2_C1950") : "");       //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1916", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1917", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1918", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1921", "1");        //給与・配偶者
                    SetData(KOBETU2rows[0], "A_C1922", "1");        //給与・配偶者
                }

                //資産割因子申告
                SetData(KOBETU2rows[0], "C714", GetKARIData(syain_, "KARI_KOBETU_D_2_C714"));         //所在地郵便番号
                SetData(KOBETU2rows[0], "C635", GetKARIData(syain_, "KARI_KOBETU_D_2_C635"));         //固定電話番号
                SetData(KOBETU2rows[0], "C636", GetKARIData(syain_, "KARI_KOBETU_D_2_C636"));         //固定電話更新年月日
                //政令指定都市用の詳細のみ入力ありの場合は
                if (GetKARIData(syain_, "KARI_KOBETU_D_2_C731") == "1")
                {
                    // When source C731 is "1", C638 and C637 are copied and their attributes set
                    // to 3. Otherwise the columns keep their values and the attributes become 4.
                    SetData(KOBETU2rows[0], "C638", GetKARIData(syain_, "KARI_KOBETU_D_2_C638"));
                    SetData(KOBETU2rows[0], "C637", GetKARIData(syain_, "KARI_KOBETU_D_2_C637"));
                    SetAtrOverwrite(KOBETU2rows[0], "A_C638", false);
                    SetAtrOverwrite(KOBETU2rows[0], "A_C637", false);
                }
                else
                {
                    SetAtrOverwrite(KOBETU2rows[0], "A_C638", true);
                    SetAtrOverwrite(KOBETU2rows[0], "A_C637", true);
                }

                // If any of the KOBETU_D_8 keys checked by IsTokuteiEnableHantei is "1", C1926 is
                // copied with attribute 3. Otherwise only the attribute is set, to 4.
                if (IsTokuteiEnableHantei(syain_))
                {
                    SetData(KOBETU2rows[0], "C1926", GetKARIData(syain_, "KARI_KOBETU_D_2_C1926"));      //マイナンバー保有_特定
                    SetAtrOverwrite(KOBETU2rows[0], "A_C1926", false);
                }
                else
                {
                    SetAtrOverwrite(KOBETU2rows[0], "A_C1926", true);
                }

                //割増賃金
                if (KSYAINRows.Length > 0)
                {
                    // Guarded again because KSYAINRows can be empty even when a KOBETU2 row
                    // exists.
                    SetData(KSYAINRows[0], "C45", GetKARIData(syain_, "KARI_KSYAIN_D_1_C45"));         //割増賃金
                }

                // Closes the edits begun at the top of this block.
                KOBETU2rows[0].EndEdit();
                if (KOBETU5rows.Length > 0) KOBETU5rows[0].EndEdit();
            }
        }

        //扶養親族で適切なCode1を取得
        private Boolean IsTokuteiEnableHantei(SyainData syain_)
        {
            // Checks keys KARI_KOBETU_D_8_C2201, C2221 and so on up to C2381 (2201 + 20·i_ for i_
            // = 0 to 9). It returns true at the first one equal to exactly "1"; missing keys read
            // as "" and do not count.
            for (int i_ = 0; i_ <= 9; i_++)
            {
                string stringBuf_ = GetKARIData(syain_, "KARI_KOBETU_D_8_C" + String.Format("{0}", 2201 + 20 * i_));
                if (stringBuf_ == "1") return true;
            }
            return false;
        }

        /// <summary>
        /// 基礎控除申告書B取込み処理
        /// </summary>
        /// <param name="syain">社員データ</param>
        private void ImportKisoKoujyo(SyainData syain_)
        {
            //社員データの取得
            DataRow[] KOBETU8rows;
            // Selects the same KOBETU8 row that ImportHaigusyaKoujyo has already written during
            // this Execute call.
            KOBETU8rows = HoteiDataSet.Tables["KOBETU8"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");

            if (KOBETU8rows.Length > 0)
            {
                KOBETU8rows[0].BeginEdit();
                // IsKisoAccept chooses between two paths. Accepted: C1952 is set to "0" and the
                // amounts are copied. Not accepted: C1952 becomes "1", C1903 becomes "0" and
                // attributes are promoted.
                if (syain_.DataAcceptJudge.IsKisoAccept)
                {
                    //申告書の提出について・提出
                    SetData(KOBETU8rows[0], "C1952", "0");

                    //住民所得税・基礎控除額
                    SetData(KOBETU8rows[0], "C1901", GetKARIData(syain_, "KARI_KOBETU_D_8_C1901"));
                    // C1901 and C1902 get attribute 3 after copying; C1903 is copied without any
                    // attribute change.
                    SetAtrOverwrite(KOBETU8rows[0], "A_C1901", false);

                    //住民所得税・合計所得金額
                    SetData(KOBETU8rows[0], "C1903", GetKARIData(syain_, "KARI_KOBETU_D_8_C1903"));

                    //住民所得税・短期譲渡所得の金額
                    SetData(KOBETU8rows[0], "C1902", GetKARIData(syain_, "KARI_KOBETU_D_8_C1902"));
                    SetAtrOverwrite(KOBETU8rows[0], "A_C1902", false);

                    // Written only on the accepted path, and only when a KSYAIN1 row exists.
                    if (KSYAINRows.Length > 0)
                    {
                        //住民所得税・源泉徴収区分
                        SetData(KSYAINRows[0], "C46", GetKARIData(syain_, "KARI_KSYAIN_D_1_C46"));
                    }
                }
                else
                {
                    //申告書の提出について・未提出
                    SetData(KOBETU8rows[0], "C1952", "1");
                    // Promotes A_C1901 from 0 or 3 to 4; A_C1902 follows its own rule next.
                    SetAtrOverCalcFromOverwrite(KOBETU8rows[0], "A_C1901");

                    //データ区分
                    if (KOBETU8rows[0]["A_C1902"].ToString() == "3")
                    {
                        // A byte 3 in A_C1902 prints as "3", so only code 3 changes to 4 here. A 0
                        // stays 0, unlike A_C1901 above.
                        SetAtrOverwrite(KOBETU8rows[0], "A_C1902", true);
                    }
                    SetData(KOBETU8rows[0], "C1903", "0");


                }
                KOBETU8rows[0].EndEdit();
            }
        }

        /// <summary>
        /// 配偶者特別控除申告書B取込み処理
        /// </summary>
        /// <param name="syain">社員データ</param>
        private void ImportHaigusyaKoujyo(SyainData syain_)
        {

            DataRow[] KOBETU8rows;
            // The same KOBETU8 row that ImportKisoKoujyo and ImportShotoku edit afterwards.
            KOBETU8rows = HoteiDataSet.Tables["KOBETU8"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");

            if (KOBETU8rows.Length > 0)
            {
                KOBETU8rows[0].BeginEdit();
                // IsHaigushaAccept chooses the source of C1925 and sets C1953 to "0" when accepted
                // or "1" when not.
                if (syain_.DataAcceptJudge.IsHaigushaAccept)
                {
                    SetData(KOBETU8rows[0], "C1953", "0");

                    //住民所得税・配偶者特別控除額の額
                    if (NenchoXMLImport.GetDecimal(GetKARIData(syain_, "KARI_KOBETU_D_8_C1925")) != 0)
                    {
                        // When NenchoXMLImport.GetDecimal of KOBETU_D_8_C1925 is not 0, the amount
                        // is copied with attribute 3. Otherwise only the attribute is promoted.
                        SetData(KOBETU8rows[0], "C1925", GetKARIData(syain_, "KARI_KOBETU_D_8_C1925"));
                        SetAtrOverwrite(KOBETU8rows[0], "A_C1925", false);
                    }
                    else
                    {
                        SetAtrOverCalcFromOverwrite(KOBETU8rows[0], "A_C1925");
                    }

                    if (KSYAINRows.Length > 0)
                    {
                        //住民所得税・配偶者所得者
                        SetData(KSYAINRows[0], "C47", GetKARIData(syain_, "KARI_KSYAIN_D_1_C47"));
                    }
                }
                else
                {
                    SetData(KOBETU8rows[0], "C1953", "1");

                    //住民所得税・配偶者特別控除額の額
                    if (NenchoXMLImport.GetDecimal(GetKARIData(syain_, "KARI_KOBETU_D_2_C427")) != 0)
                    {
                        // Without acceptance the amount comes from KOBETU_D_2_C427 instead. Zero
                        // sets attribute 4 directly and leaves C1925 unchanged.
                        SetData(KOBETU8rows[0], "C1925", GetKARIData(syain_, "KARI_KOBETU_D_2_C427"));
                        SetAtrOverwrite(KOBETU8rows[0], "A_C1925", false);
                    }
                    else
                    {
                        SetAtrOverwrite(KOBETU8rows[0], "A_C1925", true);
                    }
                }

                // Runs on both paths: C1922 and C1924 are reset to "0" and A_C1923 is promoted.
                SetData(KOBETU8rows[0], "C1922", "0");
                SetAtrOverCalcFromOverwrite(KOBETU8rows[0], "A_C1923");
                SetData(KOBETU8rows[0], "C1924", "0");

                if (syain_.DataAcceptJudge.IsHaigushaAccept)
                {
                    // C1915 is copied only when accepted and the source is non-empty. Accepted
                    // with an empty value changes nothing; not accepted only promotes A_C1915.
                    if (GetKARIData(syain_, "KARI_KOBETU_D_8_C1915") != "")
                    {
                        SetData(KOBETU8rows[0], "C1915", GetKARIData(syain_, "KARI_KOBETU_D_8_C1915"));
                        SetAtrOverwrite(KOBETU8rows[0], "A_C1915", false);
                    }
                }
                else
                {
                    SetAtrOverCalcFromOverwrite(KOBETU8rows[0], "A_C1915");
                }
                KOBETU8rows[0].EndEdit();
            }
        }

        /// <summary>
        /// 納税予定者の指定納期限別納付額申出書兼納税誓約書取込み処理
        /// </summary>
        /// <param name="syain">社員データ</param>
        private void ImportShotoku(SyainData syain_)
        {
            //社員データの取得
            DataRow[] KOBETU8rows;
            // Same KOBETU8 row again. Execute calls this under IsFuyoAccept, but the copying
            // happens only when IsShotokuAccept is set.
            KOBETU8rows = HoteiDataSet.Tables["KOBETU8"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");

            if (KOBETU8rows.Length > 0)
            {
                KOBETU8rows[0].BeginEdit();

                if (syain_.DataAcceptJudge.IsShotokuAccept)
                {
                    //代理人が認められている場合の判定
                    string daiRi_ = GetKARIData(syain_, "KARI_KOBETU_D_8_C1955");
                    //事項代理人情報
                    SetData(KOBETU8rows[0], "C1934", GetKARIData(syain_, "KARI_KOBETU_D_8_C1934"));
                    // C1934 and C1935 are always copied. A non-empty daiRi_ (source C1955) blanks
                    // C1936, C1937 and C1938, skips matching so C1950 is cleared, and skips the
                    // C1941 copy.
                    SetData(KOBETU8rows[0], "C1935", GetKARIData(syain_, "KARI_KOBETU_D_8_C1935"));
                    SetData(KOBETU8rows[0], "C1936", (daiRi_ == "") ? GetKARIData(syain_, "KARI_KOBETU_D_8_C1936") : "");
                    SetData(KOBETU8rows[0], "C1937", (daiRi_ == "") ? GetKARIData(syain_, "KARI_KOBETU_D_8_C1937") : "");
                    // Any exception in the matching below is swallowed, which skips the C1950
                    // write and leaves its previous value.
                    try
                    {
                        String StrBuf;
                        StrBuf = GetKARIData(syain_, "KARI_KOBETU_D_8_C1940");
                        // Matching needs an empty daiRi_ and a name in C1940; otherwise C1950 is
                        // cleared.
                        if (daiRi_ == "" && StrBuf != "")
                        {
                            //元号数字変換処理
                            String gengo_bufstring;
                            // Same era-digit conversion as in ImportFuyoKoujyo, here from
                            // KOBETU_D_8_C1942, with year C1943, month C1944 and day C1945.
                            gengo_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_8_C1942");
                            switch (gengo_bufstring)//年号入力形式変換
                            {
                                case "1":
                                    gengo_bufstring = "明";
                                    break;
                                case "2":
                                    gengo_bufstring = "大";
                                    break;
                                case "3":
                                    gengo_bufstring = "昭";
                                    break;
                                case "4":
                                    gengo_bufstring = "平";
                                    break;
                                case "5":
                                    gengo_bufstring = "令";
                                    break;
                            }

                            String nengo_bufstring;
                            nengo_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_8_C1943");

                            String gatsu_bufstring;
                            gatsu_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_8_C1944");

                            String nichi_bufstring;
                            nichi_bufstring = GetKARIData(syain_, "KARI_KOBETU_D_8_C1945");

                            string shugakuSyonin = "";
                            //氏名判定のためのそれぞれの要素が一致しているか判定
                            if (NenchoXMLImport.IsCompareName(StrBuf, GetKARIData(syain_, "KARI_KOBETU_D_2_C421"))
                                && GetSeireki(gengo_bufstring, nengo_bufstring) == GetSeireki(GetKARIData(syain_, "KARI_KOBETU_D_2_C423"), GetKARIData(syain_, "KARI_KOBETU_D_2_C424"))
                                && gatsu_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C425")
                                && nichi_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C426")
                                && "控除対象外" != GetKARIData(syain_, "KARI_KOBETU_D_2_C1517"))
                            {
                                // Names are compared with NenchoXMLImport.IsCompareName rather
                                // than ==. The other four conditions are the same as in
                                // ImportFuyoKoujyo's C421 test.
                                shugakuSyonin = "KOBETU_D_2_C421";
                            }
                            //配偶者判定処理
                            if (shugakuSyonin == "")
                            {
                                // The ten 20-column entries are tried next. The first match wins
                                // and stores "KOBETU_D_2_C" plus 441 + 20·i_.
                                for (int i_ = 0; (i_ <= 9); i_++)
                                {
                                    if (NenchoXMLImport.IsCompareName(StrBuf, GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 441 + 20 * i_)))
                                        && (GetSeireki(gengo_bufstring, nengo_bufstring) == GetSeireki(GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 443 + 20 * i_)), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 444 + 20 * i_))))
                                        && gatsu_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 445 + 20 * i_))
                                        && nichi_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 446 + 20 * i_))
                                        && "控除対象外" != GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1537 + 20 * i_)))
                                    {
                                        shugakuSyonin = "KOBETU_D_2_C" + String.Format("{0}", 441 + 20 * i_);
                                        break;
                                    }
                                }
                            }
                            if (shugakuSyonin == "")
                            {
                                //扶養親族判定処理
                                for (int i_ = 0; (i_ <= 3); i_++)
                                {
                                    // Last come the four 30-column entries: name key 1742 + 30·i_,
                                    // era and year keys 1745/1746, month 1747 and day 1748. The
                                    // flag C1763 + 30·i_ must be exactly "0", so an empty flag
                                    // never matches. A match at i_ = 1 stores "KOBETU_D_2_C1772".
                                    if (NenchoXMLImport.IsCompareName(StrBuf, GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1742 + 30 * i_)))
                                        && (GetSeireki(gengo_bufstring, nengo_bufstring) == GetSeireki(GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1745 + 30 * i_)), GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1746 + 30 * i_))))
                                        && gatsu_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1747 + 30 * i_))
                                        && nichi_bufstring == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1748 + 30 * i_))
                                        && "0" == GetKARIData(syain_, "KARI_KOBETU_D_2_C" + String.Format("{0}", 1763 + 30 * i_)))
                                    {
                                        shugakuSyonin = "KOBETU_D_2_C" + String.Format("{0}", 1742 + 30 * i_);
                                        break;
                                    }
                                }
                            }
                            // Receives the marker, or "" when no entry matched.
                            SetData(KOBETU8rows[0], "C1950", shugakuSyonin);
                        }
                        else
                        {
                            SetData(KOBETU8rows[0], "C1950", "");
                        }

                    }
                    catch (Exception) { }

                    // C1947 gets the KOBETU_D_2_C427 amount only when IsHaigushaAccept is not set
                    // and C1935 has a value; otherwise it keeps its previous value.
                    if (!syain_.DataAcceptJudge.IsHaigushaAccept && GetKARIData(syain_, "KARI_KOBETU_D_8_C1935") != "")
                    {
                        SetData(KOBETU8rows[0], "C1947", GetKARIData(syain_, "KARI_KOBETU_D_2_C427"));
                    }

                    //担保金額（内訳の金額欄の記載ありの場合は編集しない)
                    SetData(KOBETU8rows[0], "C1938", (daiRi_ == "") ? GetKARIData(syain_, "KARI_KOBETU_D_8_C1938") : "");

                    //納税以降（一括）備考
                    SetData(KOBETU8rows[0], "C1956", "0");

                    //書面申請（未使用）
                    if (daiRi_ == "" && GetKARIData(syain_, "KARI_KOBETU_D_8_C1941") != "")
                    {
                        // Copied with attribute 3 only when daiRi_ is empty and the source has a
                        // value; otherwise both the column and its attribute stay as they were.
                        SetData(KOBETU8rows[0], "C1941", GetKARIData(syain_, "KARI_KOBETU_D_8_C1941"));
                        SetAtrOverwrite(KOBETU8rows[0], "A_C1941", false);
                    }

                    if (KSYAINRows.Length > 0)
                    {
                        SetData(KSYAINRows[0], "C48", GetKARIData(syain_, "KARI_KSYAIN_D_1_C48"));
                    }
                }
                else
                {
                    //担保金額（内訳の金額欄の記載ありの場合は編集しない)
                    SetData(KOBETU8rows[0], "C1934", "");
                    // Without acceptance the columns copied above are blanked and C1956 is set to
                    // "0" as on the other path. A_C1941 is promoted, while C1941 and C1947 are not
                    // touched.
                    SetData(KOBETU8rows[0], "C1935", "");
                    SetData(KOBETU8rows[0], "C1936", "");
                    SetData(KOBETU8rows[0], "C1937", "");
                    SetData(KOBETU8rows[0], "C1950", "");
                    SetData(KOBETU8rows[0], "C1938", "");

                    //納税以降（一括）備考
                    SetData(KOBETU8rows[0], "C1956", "0");

                    //書面申請（未使用）
                    SetAtrOverCalcFromOverwrite(KOBETU8rows[0], "A_C1941");
                }
                KOBETU8rows[0].EndEdit();
            }
        }

        /// <summary>
        /// 保険料控除申告書取込み処理
        /// </summary>
        /// <param name="syain">社員データ</param>
        private void ImportHoken(SyainData syain_)
        {
            //社員データの取得
            DataRow[] KOBETU4rows;
            // Execute calls this only when IsHokenAccept is set, and no further flag is checked
            // inside.
            KOBETU4rows = HoteiDataSet.Tables["KOBETU4"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");

            if (KOBETU4rows.Length > 0)
            {
                KOBETU4rows[0].BeginEdit();

                string code_ = "";
                //社会保険料
                for (int i_ = 0; i_ <= 3; i_++)
                {
                    // Each pass picks a prefix and copies suffixes 1–5, 8, 7 and 9 under the same
                    // name on both sides. For i_ = 3 the prefix "140" gives C1401 to C1409 from
                    // KARI_KOBETU_D_4_C1401 onward.
                    code_ = "80";
                    if (i_ == 1) code_ = "81";
                    if (i_ == 2) code_ = "82";
                    if (i_ == 3) code_ = "140";

                    SetData(KOBETU4rows[0], "C" + code_ + "1", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "1"));
                    SetData(KOBETU4rows[0], "C" + code_ + "2", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "2"));
                    SetData(KOBETU4rows[0], "C" + code_ + "3", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "3"));
                    SetData(KOBETU4rows[0], "C" + code_ + "4", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "4"));
                    SetData(KOBETU4rows[0], "C" + code_ + "5", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "5"));

                    SetData(KOBETU4rows[0], "C" + code_ + "8", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "8"));
                    SetData(KOBETU4rows[0], "C" + code_ + "7", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "7"));
                    SetData(KOBETU4rows[0], "C" + code_ + "9", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "9"));
                }
                // After the copies, these four attributes go from 0 or 3 to 4; other codes are
                // kept.
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C1451");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C1452");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C866");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C863");

                //国民年金
                for (int i_ = 0; i_ <= 2; i_++)
                {
                    // Prefixes 141, 142 and 147 with suffixes 1–5, 7 and 9; for example i_ = 2
                    // gives C1471 to C1479.
                    code_ = "141";
                    if (i_ == 1) code_ = "142";
                    if (i_ == 2) code_ = "147";
                    SetData(KOBETU4rows[0], "C" + code_ + "1", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "1"));
                    SetData(KOBETU4rows[0], "C" + code_ + "2", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "2"));
                    SetData(KOBETU4rows[0], "C" + code_ + "3", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "3"));
                    SetData(KOBETU4rows[0], "C" + code_ + "4", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "4"));
                    SetData(KOBETU4rows[0], "C" + code_ + "5", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "5"));

                    SetData(KOBETU4rows[0], "C" + code_ + "7", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "7"));
                    SetData(KOBETU4rows[0], "C" + code_ + "9", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "9"));
                }
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C1454");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C979");

                //生命保険
                for (int i_ = 0; i_ <= 2; i_++)
                {
                    // Row r of codes_ is one item and column i_ is one entry, so codes_[r, i_]
                    // selects it. i_ = 0 uses C831–C839 and C851–C854, i_ = 1 uses C841–C849 and
                    // C855–C858, and i_ = 2 uses C1431–C1439 and C1441–C1444. Rows 0–4, 6–10 and
                    // 11–12 are copied in the groups below.
                    string[,] codes_ = { { "C831", "C841", "C1431" }, { "C832", "C842", "C1432" }, { "C833", "C843", "C1433" }, { "C834", "C844", "C1434" }, { "C835", "C845", "C1435" }, { "C836", "C846", "C1436" }, { "C838", "C848", "C1438" }, { "C837", "C847", "C1437" }, { "C851", "C855", "C1441" }, { "C852", "C856", "C1442" }, { "C853", "C857", "C1443" }, { "C854", "C858", "C1444" }, { "C839", "C849", "C1439" } };

                    //一般
                    SetData(KOBETU4rows[0], codes_[0, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[0, i_]));
                    SetData(KOBETU4rows[0], codes_[1, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[1, i_]));
                    SetData(KOBETU4rows[0], codes_[2, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[2, i_]));
                    SetData(KOBETU4rows[0], codes_[3, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[3, i_]));
                    SetData(KOBETU4rows[0], codes_[4, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[4, i_]));

                    //年金
                    SetData(KOBETU4rows[0], codes_[6, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[6, i_]));
                    SetData(KOBETU4rows[0], codes_[7, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[7, i_]));
                    SetData(KOBETU4rows[0], codes_[8, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[8, i_]));
                    SetData(KOBETU4rows[0], codes_[9, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[9, i_]));
                    SetData(KOBETU4rows[0], codes_[10, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[10, i_]));

                    //介護    
                    SetData(KOBETU4rows[0], codes_[11, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[11, i_]));
                    SetData(KOBETU4rows[0], codes_[12, i_], GetKARIData(syain_, "KARI_KOBETU_D_4_" + codes_[12, i_]));

                }
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C1455");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C1456");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C867");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C864");

                //地震
                for (int i_ = 0; i_ <= 1; i_++)
                {
                    // Prefixes 87 and 88 with suffixes 1–5 and 7–9; for example i_ = 1 gives C881
                    // to C889.
                    code_ = "87";
                    if (i_ == 1) code_ = "88";
                    SetData(KOBETU4rows[0], "C" + code_ + "1", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "1"));
                    SetData(KOBETU4rows[0], "C" + code_ + "2", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "2"));
                    SetData(KOBETU4rows[0], "C" + code_ + "3", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "3"));
                    SetData(KOBETU4rows[0], "C" + code_ + "4", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "4"));
                    SetData(KOBETU4rows[0], "C" + code_ + "5", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "5"));

                    SetData(KOBETU4rows[0], "C" + code_ + "7", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "7"));
                    SetData(KOBETU4rows[0], "C" + code_ + "8", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "8"));
                    SetData(KOBETU4rows[0], "C" + code_ + "9", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "9"));

                }
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C891");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C892");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C893");
                SetAtrOverCalcFromOverwrite(KOBETU4rows[0], "A_C894");

                //小規模企業（住民税）
                for (int i_ = 0; i_ <= 2; i_++)
                {
                    // Prefixes 90, 91 and 92 with suffixes 1, 2, 3, 5, 6 and 8; for example i_ = 2
                    // gives C921 to C928.
                    code_ = "90";
                    if (i_ == 1) code_ = "91";
                    if (i_ == 2) code_ = "92";
                    SetData(KOBETU4rows[0], "C" + code_ + "1", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "1"));
                    SetData(KOBETU4rows[0], "C" + code_ + "2", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "2"));
                    SetData(KOBETU4rows[0], "C" + code_ + "3", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "3"));

                    SetData(KOBETU4rows[0], "C" + code_ + "5", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "5"));
                    SetData(KOBETU4rows[0], "C" + code_ + "6", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "6"));
                    SetData(KOBETU4rows[0], "C" + code_ + "8", GetKARIData(syain_, "KARI_KOBETU_D_4_C" + code_ + "8"));
                }

                // Single columns copied as is, with no attribute changes.
                SetData(KOBETU4rows[0], "C931", GetKARIData(syain_, "KARI_KOBETU_D_4_C931"));
                SetData(KOBETU4rows[0], "C941", GetKARIData(syain_, "KARI_KOBETU_D_4_C941"));
                SetData(KOBETU4rows[0], "C1465", GetKARIData(syain_, "KARI_KOBETU_D_4_C1465"));

                SetData(KOBETU4rows[0], "C932", GetKARIData(syain_, "KARI_KOBETU_D_4_C932"));
                SetData(KOBETU4rows[0], "C942", GetKARIData(syain_, "KARI_KOBETU_D_4_C942"));

                SetData(KOBETU4rows[0], "C933", GetKARIData(syain_, "KARI_KOBETU_D_4_C933"));



                // The KOBETU4 edit ends here. The C49 write that follows goes to the KSYAIN1 row,
                // which is outside this edit.
                KOBETU4rows[0].EndEdit();

                if (KSYAINRows.Length > 0)
                {
                    SetData(KSYAINRows[0], "C49", GetKARIData(syain_, "KARI_KSYAIN_D_1_C49"));
                }
            }
        }

        //住宅借入金等特別控除申告書取込み処理
        private void ImportJutaku(SyainData syain_)
        {
            DataRow[] KOBETU5rows;
            KOBETU5rows = HoteiDataSet.Tables["KOBETU5"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");

            DataRow[] KOBETU6rows;
            KOBETU6rows = HoteiDataSet.Tables["KOBETU6"].Select("VIEWIDX = " + syain_.C1.ToString(), "VIEWIDX");

            // Both a KOBETU5 and a KOBETU6 row must exist; if either is missing, nothing is
            // written, C50 included.
            if (KOBETU5rows.Length > 0 && KOBETU6rows.Length > 0)
            {
                KOBETU6rows[0].BeginEdit();

                //金額等の入力
                SetData(KOBETU6rows[0], "C1177", GetKARIData(syain_, "KARI_KOBETU_D_6_C1177"));
                SetData(KOBETU6rows[0], "C1305", GetKARIData(syain_, "KARI_KOBETU_D_6_C1305"));
                SetData(KOBETU6rows[0], "C1180", GetKARIData(syain_, "KARI_KOBETU_D_6_C1180"));
                SetData(KOBETU6rows[0], "C1181", GetKARIData(syain_, "KARI_KOBETU_D_6_C1181"));
                SetData(KOBETU6rows[0], "C1182", GetKARIData(syain_, "KARI_KOBETU_D_6_C1182"));
                SetData(KOBETU6rows[0], "C1183", GetKARIData(syain_, "KARI_KOBETU_D_6_C1183"));
                // C1185 is always reset to "0" rather than copied.
                SetData(KOBETU6rows[0], "C1185", "0");
                KOBETU6rows[0].EndEdit();

                // Written after KOBETU6's EndEdit; the KOBETU5 row is changed without a
                // BeginEdit/EndEdit of its own.
                SetData(KOBETU5rows[0], "C1022", GetKARIData(syain_, "KARI_KOBETU_D_5_C1022"));

                if (KSYAINRows.Length > 0)
                {
                    // Like the other KSYAIN1 writes, this goes to the first row Execute selected.
                    SetData(KSYAINRows[0], "C50", GetKARIData(syain_, "KARI_KSYAIN_D_1_C50"));
                }
            }
        }
    }
}
