/*
 * Builds the page layout and per-record print decisions for a form drawn through DrawClass. The
 * constructors attach JyokenGuid and JyokenSplit to the base onJudgeJyoken event and GetMynumber
 * to onGetMynumber; all of these only clear IsPrint or return a value. The three preview flags are
 * shared state: SetDrawClass writes them while filling four page slots from a table, and
 * JyokenSplit later reads them to drop records for slots that got blank padding. GetPrintData
 * picks the rows to print, and InjiHantei_Muko relabels or hides records from a progress value and
 * the Hitokumi print option.
 */
using System;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda.Printer;
using Hand.Fendevio.MahoujinCipher;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// Each instance holds one page of four row slots at a time, so SetDrawClass must run before
    /// the base draws that page.
    /// </summary>
    public class ShiharaiTyosyoDrawClass : DrawClass
    {
        ///// <summary>2枚1組の内2枚目のプレビュー設定</summary>
        private bool _isPreview2 = true;

        ///// <summary>3枚1組の内3枚目のプレビュー設定</summary>
        private bool _isPreview3 = true;
        ///// <summary>4枚の内4枚目のプレビュー設定</summary>
        private bool _isPreview4 = true;

        /// <summary>
        /// Leaves camelPreviewFlg false, so InjiHantei_Muko takes its non-preview branch for
        /// instances built this way.
        /// </summary>
        public ShiharaiTyosyoDrawClass(string id_, string printdll_, DataManager dm_)
            : base(id_, printdll_, dm_)
        {
            onJudgeJyoken += JyokenGuid;
            // Both handlers only ever set IsPrint to false, so the order they are added in does
            // not change the result.
            onJudgeJyoken += JyokenSplit;

            onGetMynumber += GetMynumber;
        }

        /// <summary>
        /// Read only by InjiHantei_Muko, where it selects which Hitokumi rules apply.
        /// </summary>
        protected bool camelPreviewFlg;
        public ShiharaiTyosyoDrawClass(string id_, string printdll_, DataManager dm_, bool PreviewFlg_)
            : base(id_, printdll_, dm_)
        {
            camelPreviewFlg = PreviewFlg_;

            onJudgeJyoken += JyokenGuid;
            onJudgeJyoken += JyokenSplit;

            onGetMynumber += GetMynumber;
        }


        /// <summary>
        /// GUIDを使用している判定要素のを判定する
        /// </summary>
        /// <param name="outrec_">出力制御用クラス</param>
        /// <param name="dm_">データ</param>
        /// <param name="recno_">データの件数</param>
        public static void JyokenGuid(ref OutRecClass outrec_, DataManager dm_, int recno_)
        {
            // 切り取り線が必要ない設定なら
            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Guid == 0)
            {
                // This is an exact match, so only records whose element is exactly 切り取り線 are
                // hidden, and only when the Guid option is 0.
                if (outrec_.Jyoken.個別判定要素 == "切り取り線")
                {
                    outrec_.IsPrint = false;
                }
            }
        }

        /// <summary>
        /// Matches tags by substring, so an element such as "３枚１組;x" still counts. Records tagged
        /// ２枚１組 are dropped only when Hitokumi is 2. Records tagged ３枚１組 or ４枚１組 are dropped for
        /// any nonzero Hitokumi once their slot flag is true. For example, with Hitokumi 1 and one
        /// row left, SetDrawClass sets IsPreview3 and IsPreview4 true, so both tagged groups
        /// vanish.
        /// </summary>
        protected void JyokenSplit(ref OutRecClass outrec_, DataManager dm_, int recno_)
        {
            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 2 &&
                outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 && IsPreview2)
            {
                outrec_.IsPrint = false;
            }
            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi != 0 &&
                outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1 && IsPreview3)
            {
                outrec_.IsPrint = false;
            }
            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi != 0 &&
                outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1 && IsPreview4)
            {
                outrec_.IsPrint = false;
            }
        }


        /// <summary>
        /// マイナンバーの取得
        /// </summary>
        /// <param name="outrec_">出力設定クラス</param>
        /// <param name="id_">ID</param>
        /// <param name="cipherD_">マイナンバー管理クラス</param>
        /// <returns>変換したマイナンバー</returns>
        protected virtual string GetMynumber(ref OutRecClass outrec_, string id_, CipherDataManager cipherD_)
        {
            // Passes this instance's DataManager to HoteiUtility.GetMynumber, which produces the
            // converted value.
            return HoteiUtility.GetMynumber(ref outrec_, id_, this.DataManager);
        }

        #region プロパティ

        /// <summary>
        /// 2枚1組の内2枚目のプレビュー設定プロパティ
        /// </summary>
        public bool IsPreview2
        {
            get { return _isPreview2; }
            set { _isPreview2 = value; }
        }

        /// <summary>
        /// 3枚1組の内3枚目のプレビュー設定プロパティ
        /// </summary>
        public bool IsPreview3
        {
            get { return _isPreview3; }
            set { _isPreview3 = value; }
        }

        /// <summary>
        /// 4枚の内4枚目のプレビュー設定プロパティ
        /// </summary>
        public bool IsPreview4
        {
            get { return _isPreview4; }
            set { _isPreview4 = value; }
        }

        #endregion
        #region "進捗判定用"

        /// <summary>
        /// 無効分の印字判定  （KKIHON_T_1_1_7） 進捗判定用
        /// </summary>
        /// <param name="outrec_"></param>
        /// <param name="dm_"></param>
        protected virtual void InjiHantei_Muko(ref OutRecClass outrec_, DataManager dm_)
        {
            // Any exception is swallowed, so the record keeps whatever label or IsPrint change was
            // made before the throw.
            try
            {
                // Only a nonzero progress value lets the record through to the relabelling below.
                if ((dm_["KKIHON_T_1_1_7"].I != 0))
                {
                    string[] setsuTmp = outrec_.Jyoken.個別判定要素.Split(';');
                    // String.Split always returns at least one element, so setuzoku is the text
                    // before the first ';'. For example "３枚１組;x" gives "３枚１組", and an element
                    // without ';' gives the whole string.
                    string setuzoku = (setsuTmp.Length > 0) ? setsuTmp[0] : "";

                    // In preview, Hitokumi 0 keeps untagged and ３枚１組 records. Hitokumi 1 and 2
                    // keep only untagged ones. Any other Hitokumi value leaves the record
                    // untouched.
                    if (camelPreviewFlg == true)
                    {
                        switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                        {
                            case 0:
                                if (setuzoku == "" || setuzoku == "３枚１組")
                                {
                                    switch (outrec_.Text[0])
                                    {
                                        case "訂　正":
                                            outrec_.Text[0] = "訂正分";
                                            break;
                                        case "無　効":
                                            outrec_.Text[0] = "無効分";
                                            break;
                                        case "追　加":
                                        default:
                                            outrec_.Text[0] = string.Empty;
                                            break;
                                    }
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                            case 1:
                            case 2:
                                if (setuzoku == "")
                                {
                                    switch (outrec_.Text[0])
                                    {
                                        case "訂　正":
                                            outrec_.Text[0] = "訂正分";
                                            break;
                                        case "無　効":
                                            outrec_.Text[0] = "無効分";
                                            break;
                                        case "追　加":
                                        default:
                                            outrec_.Text[0] = string.Empty;
                                            break;
                                    }
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                        }

                    }
                    else
                    {
                        // Outside preview, Hitokumi 0 and 1 both keep untagged and ３枚１組 records.
                        // Hitokumi 2 relabels every record whatever its tag.
                        switch (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi)
                        {
                            case 0:
                                if (setuzoku == "" || setuzoku == "３枚１組")
                                {
                                    switch (outrec_.Text[0])
                                    {
                                        case "訂　正":
                                            outrec_.Text[0] = "訂正分";
                                            break;
                                        case "無　効":
                                            outrec_.Text[0] = "無効分";
                                            break;
                                        case "追　加":
                                        default:
                                            outrec_.Text[0] = string.Empty;
                                            break;
                                    }
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                            case 1:
                                if (setuzoku == "" || setuzoku == "３枚１組")
                                {
                                    switch (outrec_.Text[0])
                                    {
                                        case "訂　正":
                                            outrec_.Text[0] = "訂正分";
                                            break;
                                        case "無　効":
                                            outrec_.Text[0] = "無効分";
                                            break;
                                        case "追　加":
                                        default:
                                            outrec_.Text[0] = string.Empty;
                                            break;
                                    }
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                            case 2:
                                // No setuzoku check here, so under Hitokumi 2 tagged records are
                                // never hidden by this method.
                                switch (outrec_.Text[0])
                                {
                                    case "訂　正":
                                        outrec_.Text[0] = "訂正分";
                                        break;
                                    case "無　効":
                                        outrec_.Text[0] = "無効分";
                                        break;
                                    case "追　加":
                                    default:
                                        outrec_.Text[0] = string.Empty;
                                        break;
                                }
                                break;
                        }
                    }
                }
                else  // 進捗項目が無い場合は出力しない
                {
                    // A zero progress value hides the record in every Hitokumi mode.
                    outrec_.IsPrint = false;
                }
            }
            catch
            {
            }

        }
        #endregion


        /// <summary>
        /// items_[cnt] selects the cnt-th row in VIEWIDX order, not in the table's stored order.
        /// For example {true,false,true} keeps the first and third rows by VIEWIDX. items_ must not
        /// be longer than the table's row count. The result keeps the source schema but holds only
        /// the selected rows.
        /// </summary>
        public static DataTable GetPrintData(bool[] items_, DataTable table_)
        {
            // データテーブルをID順に並べ替えその順で印刷する
            DataRow[] rows = table_.Select(string.Empty, "VIEWIDX");

            DataTable newtbl = new DataTable();
            newtbl = table_.Copy();
            newtbl.Rows.Clear();

            for (int cnt = 0; cnt < items_.Length; cnt++)
            {
                if (items_[cnt])
                {
                    DataRow row = newtbl.NewRow();
                    // A DataRow belongs to one table, so its values are copied into a new row
                    // instead of adding the source row itself.
                    row.ItemArray = rows[cnt].ItemArray;
                    newtbl.Rows.Add(row);
                }
            }

            return newtbl;
        }

        /// <summary>
        /// index_ must point at an existing row. On return it points at the last row placed, not
        /// past it, so the caller must step past it before the next call. Slots that run past the
        /// end get a detached blank row from NewRow, and the matching preview flag is set true.
        /// </summary>
        public static ShiharaiTyosyoDrawClass SetDrawClass(ShiharaiTyosyoDrawClass dc_, DataTable table_, ref int index_)
        {
            // Reset on every call, so only the Hitokumi 2 branch can turn it back on. In the
            // single-sheet branch IsPreview3 and IsPreview4 are not touched, so they keep earlier
            // values.
            dc_.IsPreview2 = false;
            dc_.MaxPageNo = 1;
            dc_.DataRows = new DataRow[4][];
            dc_.DataRows[0] = new DataRow[1];
            dc_.DataRows[1] = new DataRow[1];
            dc_.DataRows[2] = new DataRow[1];
            dc_.DataRows[3] = new DataRow[1];

            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1)//３枚１組
            {
                // Under Hitokumi 1 the first two slots share one row and the last two share the
                // next. For example, index 4 of 5 rows fills slots 0 and 1 with row 4, pads slots
                // 2 and 3, and returns index 5.
                dc_.DataRows[0][0] = table_.Rows[index_];
                dc_.DataRows[1][0] = table_.Rows[index_];
                index_++;
                dc_.DataRows[2][0] = (index_ < table_.Rows.Count) ? table_.Rows[index_] : table_.NewRow();
                dc_.DataRows[3][0] = (index_ < table_.Rows.Count) ? table_.Rows[index_] : table_.NewRow();

                dc_.IsPreview3 = (index_ < table_.Rows.Count) ? false : true;
                dc_.IsPreview4 = (index_ < table_.Rows.Count) ? false : true;
            }
            else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 2)//２枚１組
            {
                // Under Hitokumi 2 each slot takes the next row in turn. For example, 6 rows and
                // index 4 give rows 4 and 5, then two blanks with IsPreview3 and IsPreview4 true,
                // and index_ ends at 7.
                dc_.DataRows[0][0] = table_.Rows[index_];
                index_++;
                dc_.DataRows[1][0] = (index_ < table_.Rows.Count) ? table_.Rows[index_] : table_.NewRow();
                dc_.IsPreview2 = (index_ < table_.Rows.Count) ? false : true;
                index_++;
                dc_.DataRows[2][0] = (index_ < table_.Rows.Count) ? table_.Rows[index_] : table_.NewRow();
                dc_.IsPreview3 = (index_ < table_.Rows.Count) ? false : true;
                index_++;
                dc_.DataRows[3][0] = (index_ < table_.Rows.Count) ? table_.Rows[index_] : table_.NewRow();
                dc_.IsPreview4 = (index_ < table_.Rows.Count) ? false : true;
            }
            else  //１枚のみ
            {
                // Any other Hitokumi value repeats the same row in all four slots and leaves
                // index_ unchanged.
                dc_.DataRows[0][0] = table_.Rows[index_];
                dc_.DataRows[1][0] = table_.Rows[index_];
                dc_.DataRows[2][0] = table_.Rows[index_];
                dc_.DataRows[3][0] = table_.Rows[index_];
            }

            return dc_;
        }

    }
}
