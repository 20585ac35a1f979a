/*
 * Carries a saved data set forward into the next year's edition by rewriting the DataSet inside
 * the DataManager D. Execute stamps the current edition, serial and status, then runs
 * PreKurikoshi, FirstKurikoshi, SecondKurikoshi and PostKurikoshi in that fixed order, and finally
 * sets PRINT35 to 1. FirstKurikoshi does most of the work: it resets row columns and A_ attribute
 * codes across many tables, deletes and renumbers rows, and deletes keyed fields or marks them
 * Derived. It reads X_NENBUN and the KOBETU5 columns C1029/C1031 before SecondKurikoshi increments
 * or zeroes them. ProcessAfterCalculate, helped by ClearFuyo, clears stale flags and forces one
 * more calculation when anything changed; MemoHantei builds the carried excess-tax memo text.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Hotei37.DB;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 下位バージョンから繰越処理を行う
    /// </summary>
    public class ConvertKurikoshi
    {
        /// <summary>
        /// 繰り越し処理を行う
        /// </summary>
        /// <param name="D">DataManager</param>
        /// <param name="X_Ban_">旧帳票版数</param>
        /// <param name="X_Version_">旧シリアルNo</param>
        public static void Execute(DataManager D, string X_Ban_, string X_Version_)
        {
            // The whole sequence sits in a try whose catch only rethrows. An exception in any
            // stage leaves D partly converted: edits made by the stages that already ran stay in
            // place, the later stages are skipped, and PRINT35 is not set to 1.
            try
            {
                // バージョン情報を更新
                D["X_Nendo"].SS = D.Edition.ToString();
                // X_Ban and X_Version are overwritten with the values of the running DataManager.
                // The values from the old data arrive separately as X_Ban_ and X_Version_. Both go
                // on to FirstKurikoshi, and X_Ban_ also goes to SecondKurikoshi, so the stages can
                // still see the old stamps after the fields have been replaced here.
                D["X_Ban"].SS = D.Ban.ToString();
                D["X_Version"].SS = D.Version.ToString();
                // X_STATUS receives the enum member name as text through ToString(). The next step
                // copies X_NENBUN into tmpM before any stage runs. SecondKurikoshi increments
                // X_NENBUN, so PostKurikoshi gets the pre-increment value as its second argument.
                D["X_STATUS"].SS = DataStatusType.Normal.ToString();
                // 退避
                int tmpM = D["X_NENBUN"].I;
                // 前処理
                PreKurikoshi(D);
                // 第一段階
                FirstKurikoshi(D, X_Ban_, X_Version_);
                // 第二段階
                SecondKurikoshi(D, X_Ban_);
                // 後処理
                PostKurikoshi(D, tmpM);
                // 印刷取りまとめ
                D[HoteiUtility.PRINT35].I = 1;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the failing line inside the stage rather than this method.
                throw;
            }
        }


        /// <summary>
        /// 前処理
        /// </summary>
        /// <param name="D"></param>
        public static void PreKurikoshi(DataManager D)
        {
        }

        /// <summary>
        /// 第一段階
        /// </summary>
        /// <param name="D"></param>
        public static void FirstKurikoshi(DataManager D, string X_Ban_, string X_Version_)
        {
            //ViewIDを保持すべきリスト
            var ViewIDs = new System.Collections.Generic.List<int>();

            // この関数内のみKOBETU5-KOBETU1間のリレーションを張る
            // 関数に入る前に、他の画面→データファイルを開く（もしくは別DV取込）を実行しているとリレーションが無くなっている。
            // 暫定対応として、こちらで根元から張るようにする。
            D.T.Relations.Clear();
            // The relation collection is emptied first, then two relations are added with
            // createConstraints set to false. They link KOBETU5 to KOBETU1 on VIEWIDX and KOBETU6
            // to KSYAIN1 on VIEWIDX→C1 without adding unique or foreign-key constraints, so
            // duplicate parent keys or orphan rows do not throw when the relations are built.
            // GetChildRows and GetParentRow further down use exactly these names. The closing
            // Clear runs only when the try body completes, so an exception leaves both relations
            // attached to D.T.
            D.T.Relations.Add("R_KOBETU5_KOBETU1", D.T.Tables["KOBETU5"].Columns["VIEWIDX"],
                D.T.Tables["KOBETU1"].Columns["VIEWIDX"], false);
            // この関数内のみの個別・その他情報の配偶者のリレーションを張る（ただし、保険）
            D.T.Relations.Add("R_KOBETU6_KSYAIN1", D.T.Tables["KOBETU6"].Columns["VIEWIDX"],
                D.T.Tables["KSYAIN1"].Columns["C1"], false);
            // KKIHON_T_1_1_6 becomes "0" only when _18 reads 0 as an integer and _16 reads the
            // text "12"; any other combination gives "1". _18 is then overwritten with the new _6
            // value. The NIPPAN1 and NNOTOK1 memo branches near the end of this method read _18
            // again, so they see this rewritten value and not the one loaded from the old data.
            // The run of Derived marks covers _10, _12, _14, _16 and the _2_1_x/_2_2_x grid, while
            // _3_1_3 to _3_1_5 are emptied.
            try
            {

                #region 【繰越項目設定シート画面】
                // 《繰越項目設定シート画面》情報
                //----------------
                // KKIHON_T
                //----------------
                // _6 （実行時刻削除用にセットする）
                if (D["KKIHON_T_1_1_18"].I == 0 && D["KKIHON_T_1_1_16"].S == "12")
                    D["KKIHON_T_1_1_6"].SS = "0";
                else
                    D["KKIHON_T_1_1_6"].SS = "1";
                // _7
                D["KKIHON_T_1_1_7"].SS = "0";
                // _10
                D["KKIHON_T_1_1_10"].A = FieldAttribute.Derived;
                // _12
                D["KKIHON_T_1_1_12"].A = FieldAttribute.Derived;
                // _14
                D["KKIHON_T_1_1_14"].A = FieldAttribute.Derived;
                // _16
                D["KKIHON_T_1_1_16"].A = FieldAttribute.Derived;
                // _18
                D["KKIHON_T_1_1_18"].SS = D["KKIHON_T_1_1_6"].S;
                // _2_2_1
                D["KKIHON_T_2_2_1"].A = FieldAttribute.Derived;
                // _2_1_2
                D["KKIHON_T_2_1_2"].A = FieldAttribute.Derived;
                // _2_2_2
                D["KKIHON_T_2_2_2"].A = FieldAttribute.Derived;
                // _2_1_3
                D["KKIHON_T_2_1_3"].A = FieldAttribute.Derived;
                // _2_2_3
                D["KKIHON_T_2_2_3"].A = FieldAttribute.Derived;
                // _2_1_4
                D["KKIHON_T_2_1_4"].A = FieldAttribute.Derived;
                // _2_2_4
                D["KKIHON_T_2_2_4"].A = FieldAttribute.Derived;
                // _2_1_5
                D["KKIHON_T_2_1_5"].A = FieldAttribute.Derived;
                // _2_2_5
                D["KKIHON_T_2_2_5"].A = FieldAttribute.Derived;
                // _2_1_6
                D["KKIHON_T_2_1_6"].A = FieldAttribute.Derived;
                // _2_2_6
                D["KKIHON_T_2_2_6"].A = FieldAttribute.Derived;
                // _2_1_7
                D["KKIHON_T_2_1_7"].A = FieldAttribute.Derived;
                // _2_2_7
                D["KKIHON_T_2_2_7"].A = FieldAttribute.Derived;
                // _2_1_8
                D["KKIHON_T_2_1_8"].A = FieldAttribute.Derived;
                // _2_2_8
                D["KKIHON_T_2_2_8"].A = FieldAttribute.Derived;
                // _2_1_9
                D["KKIHON_T_2_1_9"].A = FieldAttribute.Derived;
                // _2_2_9
                D["KKIHON_T_2_2_9"].A = FieldAttribute.Derived;
                // _2_1_10
                D["KKIHON_T_2_1_10"].A = FieldAttribute.Derived;
                // _2_2_10
                D["KKIHON_T_2_2_10"].A = FieldAttribute.Derived;
                // _2_1_11
                D["KKIHON_T_2_1_11"].A = FieldAttribute.Derived;
                // _2_2_11
                D["KKIHON_T_2_2_11"].A = FieldAttribute.Derived;
                // _2_1_12
                D["KKIHON_T_2_1_12"].A = FieldAttribute.Derived;
                // _2_2_12
                D["KKIHON_T_2_2_12"].A = FieldAttribute.Derived;
                // _2_1_13
                D["KKIHON_T_2_1_13"].A = FieldAttribute.Derived;
                // _3_1_3
                D["KKIHON_T_3_1_3"].SS = "";
                // _3_1_4
                D["KKIHON_T_3_1_4"].SS = "";
                // _3_1_5
                D["KKIHON_T_3_1_5"].SS = "";
                #endregion

                #region 【個別入力（その他控除）シート・配偶者入力画面】
                // dt is reassigned to each table in turn, and row is the untyped handle used for
                // KMESAI1. Every table loop below indexes dt.Rows by position, so none of them may
                // add or remove rows of the table it walks.
                DataTable dt = null;
                DataRow row;
                // バックアップ対策のため、後で控除対象扶養親族等計で判定予定
                System.Collections.Generic.List<int> sumLst = new System.Collections.Generic.List<int>();

                // First pass over KOBETU6 only collects VIEWIDX values into sumLst. The deletions
                // happen afterwards, so KOBETU6 is never changed while its Rows are being indexed.
                dt = D.T.Tables["KOBETU6"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU6Row row6 = (DB.KOBETU6Row)dt.Rows[i];
                    // && short-circuits, so only rows whose C1107 is "○" reach the child lookup.
                    // For those rows, GetChildRows must return at least one KSYAIN1 row whose C1
                    // equals the row's VIEWIDX, or [0] throws IndexOutOfRangeException. The (byte)
                    // unbox also requires C41 to be stored as a byte. Only the first child row's
                    // C41 decides the result.
                    if (row6.C1107 == "○" && (byte)row6.GetChildRows("R_KOBETU6_KSYAIN1")[0]["C41"] == 0)
                    {
                        sumLst.Add(row6.VIEWIDX);
                    }
                }
                // When nothing was collected, the KSYAIN1 renumbering is skipped as well, so
                // existing KSYAIN1 VIEWIDX values stay untouched.
                if (sumLst.Count > 0)
                {
                    for (int i = 0; i < sumLst.Count; i++)
                    {
                        //配偶者入力は不要なので消す
                        var where = string.Format("VIEWIDX = {0}", sumLst[i]);
                        // Each collected id is removed from ten tables. KSYAIN1 is matched on C1,
                        // and KOBETU1 to KOBETU8 and KMESAI1 are matched on VIEWIDX. The filter
                        // text is built from an int, so no quoting is needed. Each set of matched
                        // rows goes to HoteiUtility.DeleteRows together with its own table.
                        DataRow[] KSYAIN1DRs = D.T.Tables["KSYAIN1"].Select(string.Format("C1 = {0}", sumLst[i]), "");
                        HoteiUtility.DeleteRows(D.T.Tables["KSYAIN1"], KSYAIN1DRs);
                        DataRow[] KOBETU1DRs = D.T.Tables["KOBETU1"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU1"], KOBETU1DRs);
                        DataRow[] KOBETU2DRs = D.T.Tables["KOBETU2"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU2"], KOBETU2DRs);
                        DataRow[] KOBETU3DRs = D.T.Tables["KOBETU3"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU3"], KOBETU3DRs);
                        DataRow[] KOBETU4DRs = D.T.Tables["KOBETU4"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU4"], KOBETU4DRs);
                        DataRow[] KOBETU5DRs = D.T.Tables["KOBETU5"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU5"], KOBETU5DRs);
                        DataRow[] KOBETU6DRs = D.T.Tables["KOBETU6"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU6"], KOBETU6DRs);
                        DataRow[] KOBETU7DRs = D.T.Tables["KOBETU7"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU7"], KOBETU7DRs);
                        DataRow[] KOBETU8DRs = D.T.Tables["KOBETU8"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KOBETU8"], KOBETU8DRs);
                        DataRow[] KMESAI1DRs = D.T.Tables["KMESAI1"].Select(where, "");
                        HoteiUtility.DeleteRows(D.T.Tables["KMESAI1"], KMESAI1DRs);
                    }
                    // After the deletions, the remaining KSYAIN1 rows are sorted by VIEWIDX and
                    // renumbered 1..n to close the gaps. For example, rows 1, 3, 4 become 1, 2, 3.
                    // Select returns a snapshot array, so changing VIEWIDX inside the loop does
                    // not reorder the rows still to be visited. Only KSYAIN1 is renumbered here.
                    var cs = D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");   //個別入力下部配偶者
                    for (int i = 0; i < cs.Length; i++)
                    {
                        cs[i].BeginEdit();
                        cs[i]["VIEWIDX"] = (i + 1);
                        cs[i].EndEdit();
                    }
                }
                // Runs over every KSYAIN1 row still present, including the renumbered ones. C2 is
                // set to 0 only when C19 is the empty string. C22 is left as loaded, and C36 to
                // C50 are reset on every row.
                dt = D.T.Tables["KSYAIN1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KSYAIN1Row row2 = (DB.KSYAIN1Row)dt.Rows[i];
                    // BeginEdit and EndEdit bracket each row's group of assignments, so the row's
                    // change events and constraint checks are deferred until EndEdit. The same
                    // bracket is used for every row loop below.
                    row2.BeginEdit();
                    if (row2.C19 == "")
                    {
                        row2.C2 = 0;  //[前年の申告（修正申告・委任・取下げ）区分] 新規登録帳票を前年繰り越し時は０とする
                    }
                    // row2.C22 新規登録帳票を前年繰り越し時は担当社員名を引き継ぐ
                    row2.C36 = "";
                    row2.C37 = "";
                    row2.C38 = "";  //UPDATEと同じ「所得者と生計を一にする妻の所得金額の合計額」
                    row2.C41 = 0;   // 生計を一にする妻についての必要な事項入力
                    row2.C44 = "";  //扶養親族等の数５（配偶者）住所①
                    row2.C45 = "";  //         〃                ②
                    row2.C46 = "";  //         〃                ③
                    row2.C47 = "";  //         〃                ④
                    row2.C48 = "";  //         〃                ⑤
                    row2.C49 = "";  //         〃                ⑥
                    row2.C50 = "";  //扶養親族等の数５６（配偶者）人数（障)
                    row2.EndEdit();
                }
                #endregion

                #region 《調整控除シート画面》情報
                // For every KMESAI1 row, the C31xx carry columns are filled first and then the
                // yearly detail columns are zeroed. The order matters: the zeroing loop clears
                // C2401..C2416 and C2501..C2516, which are the copy sources.
                dt = D.T.Tables["KMESAI1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    row = dt.Rows[i];
                    row.BeginEdit();

                    // KMESAI_T_1_13_1 is a single keyed field, so the same branch applies to every
                    // row. Non-zero copies the C25xx values (for example C2501→C3101), and zero
                    // copies the C24xx values. The eleven suffixes copied are 01, 02, 04, 19, 05,
                    // 06, 07, 11, 12, 13 and 16.
                    if (D["KMESAI_T_1_13_1"].C != 0)  // 合計算出用チェック ＝＝ 前年（申例）
                    {
                        row["C3101"] = row["C2501"];
                        row["C3102"] = row["C2502"];
                        row["C3104"] = row["C2504"];
                        row["C3119"] = row["C2519"];
                        row["C3105"] = row["C2505"];
                        row["C3106"] = row["C2506"];
                        row["C3107"] = row["C2507"];
                        row["C3111"] = row["C2511"];
                        row["C3112"] = row["C2512"];
                        row["C3113"] = row["C2513"];
                        row["C3116"] = row["C2516"];
                    }
                    else
                    {
                        row["C3101"] = row["C2401"];
                        row["C3102"] = row["C2402"];
                        row["C3104"] = row["C2404"];
                        row["C3119"] = row["C2419"];
                        row["C3105"] = row["C2405"];
                        row["C3106"] = row["C2406"];
                        row["C3107"] = row["C2407"];
                        row["C3111"] = row["C2411"];
                        row["C3112"] = row["C2412"];
                        row["C3113"] = row["C2413"];
                        row["C3116"] = row["C2416"];
                    }
                    // m runs 13 through 30, and each m builds twelve column names. For example, m
                    // = 13 gives C1301, C1302, C1304, C1319, C1305, C1306, C1307, C1310, C1311,
                    // C1312, C1313 and C1316. That makes 18 × 12 = 216 zeroings per row. Since m
                    // stops at 30, the C31xx carry columns written just above keep their copied
                    // values.
                    for (int m = 13; m <= 30; m++)
                    {
                        row[string.Format("C{0}01", m)] = 0;  // 本年分の明細 氏名
                        row[string.Format("C{0}02", m)] = 0;  // 本年分の明細 マイナンバー
                        row[string.Format("C{0}04", m)] = 0;  // 本年分の明細 特例適用住宅借入金等特別控除額
                        row[string.Format("C{0}19", m)] = 0;  // 本年分の明細 特定増改築等住宅借入金等特別控除額
                        row[string.Format("C{0}05", m)] = 0;  // 本年分の明細 政党等寄附金特別控除額
                        row[string.Format("C{0}06", m)] = 0;  // 本年分の明細 認定NPO法人等寄附金特別控除額
                        row[string.Format("C{0}07", m)] = 0;  // 本年分の明細 住宅耐震改修特別控除額
                        row[string.Format("C{0}10", m)] = 0;  // 前年分の明細１(2)（２～３(2)省略）区分
                        row[string.Format("C{0}11", m)] = 0;  // 前年分の明細１(2)（２～３(2)省略）国民年金保険料等の負担増
                        row[string.Format("C{0}12", m)] = 0;  // 前年分の明細１(2)（２～３(2)省略）対象となる申告書Ａの税額
                        row[string.Format("C{0}13", m)] = 0;  // 前年分の明細１(2)（２～３(2)省略）所得税の調整額
                        row[string.Format("C{0}16", m)] = 0;  // 前年分の明細１(2)（２～３(2)省略）住民税の影響額
                    }
                    row.EndEdit();
                }
                #endregion

                #region 【控除対象扶養親族等明細書入力画面】情報
                // As with KMESAI1, the carry fields C341–C344 are copied before their sources are
                // cleared. With TMESAI_T_1_13_1 non-zero the sources are C153, C173, C223 and
                // C243; otherwise C152, C172, C222 and C242. All eight sources are zeroed further
                // down in the same edit, so moving those clears above the copy would carry zeros.
                dt = D.T.Tables["KOBETU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU1Row row1 = (DB.KOBETU1Row)dt.Rows[i];
                    row1.BeginEdit();

                    // 前年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    if (D["TMESAI_T_1_13_1"].C != 0)  // 合計算出用チェック ＝＝ 前年（申例）
                    {
                        // 前年分の明細「控除合計額を１控除対象の配偶者について引かれる額」にCOPY
                        row1.C341 = row1.C153; // 調整①.配偶者控除額
                        row1.C342 = row1.C173; // 調整①.合計額
                        row1.C343 = row1.C223; // 調整①.外国税額
                        row1.C344 = row1.C243; // 調整①.税額控除
                    }
                    else
                    {
                        row1.C341 = row1.C152; // 調整①.配偶者控除額
                        row1.C342 = row1.C172; // 調整①.合計額
                        row1.C343 = row1.C222; // 調整①.外国税額
                        row1.C344 = row1.C242; // 調整①.税額控除
                    }

                    // A_C101 through A_C136, 36 attribute columns, are all set to code 4 whatever
                    // code they held before.
                    row1.A_C101 = 4;
                    row1.A_C102 = 4;
                    row1.A_C103 = 4;
                    row1.A_C104 = 4;
                    row1.A_C105 = 4;
                    row1.A_C106 = 4;
                    row1.A_C107 = 4;
                    row1.A_C108 = 4;
                    row1.A_C109 = 4;
                    row1.A_C110 = 4;
                    row1.A_C111 = 4;
                    row1.A_C112 = 4;
                    row1.A_C113 = 4;
                    row1.A_C114 = 4;
                    row1.A_C115 = 4;
                    row1.A_C116 = 4;
                    row1.A_C117 = 4;
                    row1.A_C118 = 4;
                    row1.A_C119 = 4;
                    row1.A_C120 = 4;
                    row1.A_C121 = 4;
                    row1.A_C122 = 4;
                    row1.A_C123 = 4;
                    row1.A_C124 = 4;
                    row1.A_C125 = 4;
                    row1.A_C126 = 4;
                    row1.A_C127 = 4;
                    row1.A_C128 = 4;
                    row1.A_C129 = 4;
                    row1.A_C130 = 4;
                    row1.A_C131 = 4;
                    row1.A_C132 = 4;
                    row1.A_C133 = 4;
                    row1.A_C134 = 4;
                    row1.A_C135 = 4;
                    row1.A_C136 = 4;

                    // C141 through C179 are zeroed except C154, C160 and C174, which keep their
                    // loaded values. C152, C153, C172 and C173 are cleared here only after the
                    // copy into C341 and C342 above has read them.
                    row1.C141 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C142 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C143 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C144 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C145 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C146 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C147 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C148 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C149 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C150 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C151 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C152 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C153 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C155 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C156 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C157 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C158 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C159 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C161 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C162 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C163 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C164 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C165 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C166 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C167 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C168 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C169 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C170 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C171 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C172 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C173 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C175 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C176 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C177 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C178 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」
                    row1.C179 = 0;  // 【再繰戻し用】本年分の明細「控除合計額を１控除対象の配偶者について引かれる額」

                    // 前年分の明細「控除合計額を１～６控除対象となる扶養親族等ごとに引かれる額」
                    row1.C211 = 0;
                    // C211–C228 and C231–C255 are zeroed, skipping C229, C230, C244 and C250.
                    // C222, C223, C242 and C243 were already copied into C343 and C344 at the top
                    // of the row.
                    row1.C212 = 0;
                    row1.C213 = 0;
                    row1.C214 = 0;
                    row1.C215 = 0;
                    row1.C216 = 0;
                    row1.C217 = 0;
                    row1.C218 = 0;
                    row1.C219 = 0;
                    row1.C220 = 0;
                    row1.C221 = 0;
                    row1.C222 = 0;
                    row1.C223 = 0;
                    row1.C224 = 0;
                    row1.C225 = 0;
                    row1.C226 = 0;
                    row1.C227 = 0;
                    row1.C228 = 0;
                    row1.C231 = 0;
                    row1.C232 = 0;
                    row1.C233 = 0;
                    row1.C234 = 0;
                    row1.C235 = 0;
                    row1.C236 = 0;
                    row1.C237 = 0;
                    row1.C238 = 0;
                    row1.C239 = 0;
                    row1.C240 = 0;
                    row1.C241 = 0;
                    row1.C242 = 0;
                    row1.C243 = 0;
                    row1.C245 = 0;
                    row1.C246 = 0;
                    row1.C247 = 0;
                    row1.C248 = 0;
                    row1.C249 = 0;
                    row1.C251 = 0;
                    row1.C252 = 0;
                    row1.C253 = 0;
                    row1.C254 = 0;
                    row1.C255 = 0;
                    // From C271 on, several columns get both a zero value and attribute code 4:
                    // C282 to C289 each pair a value with its A_ column, except C284, which is not
                    // touched. A_C271 and A_C272 change only the attribute.
                    row1.A_C271 = 4;
                    row1.A_C272 = 4;
                    row1.C273 = 0;
                    row1.C274 = 0;
                    row1.C275 = 0;
                    row1.C276 = 0;
                    row1.C277 = 0;
                    row1.C278 = 0;
                    row1.C279 = 0;
                    row1.C280 = 0;
                    row1.C281 = 0;
                    row1.C282 = 0;
                    row1.A_C282 = 4;
                    row1.C283 = 0;
                    row1.A_C283 = 4;
                    row1.C285 = 0;
                    row1.A_C285 = 4;
                    row1.C286 = 0;
                    row1.A_C286 = 4;
                    row1.C287 = 0;
                    row1.A_C287 = 4;
                    row1.C288 = 0;
                    row1.A_C288 = 4;
                    row1.C289 = 0;
                    row1.A_C289 = 4;

                    // 前年分の適用
                    row1.C311 = 0;
                    // C311–C315, C323–C328, C333 and C336 get numeric zeros, while C321, C322,
                    // C332 and C335 get empty strings. The assignments follow each column's type.
                    row1.C312 = 0;
                    row1.C313 = 0;
                    row1.C314 = 0;
                    row1.C315 = 0;
                    // 前年分の明細１（該当控除額）
                    row1.C321 = "";
                    row1.C322 = "";
                    row1.C323 = 0;
                    row1.C324 = 0;
                    row1.C325 = 0;
                    row1.C326 = 0;
                    row1.C327 = 0;
                    row1.C328 = 0;
                    // 前年分の明細３（特定増改築等住宅借入金等特別控除切替）
                    row1.C331 = (decimal)row1.GetParentRow("R_KOBETU5_KOBETU1")["C1031"] - (decimal)row1.GetParentRow("R_KOBETU5_KOBETU1")["C1029"];
                    row1.C332 = "";
                    row1.C333 = 0;
                    // 前年分の明細４（認定住宅特別税額控除の選択フラグ）
                    row1.C335 = "";
                    row1.C336 = 0;

                    row1.EndEdit();
                }
                #endregion

                #region 【個別入力（所得控除）シート】
                #region KOBETU2
                // Eleven dependent blocks sit 20 columns apart, from C427/C433/C434 to
                // C627/C633/C634. In each block, the amount C4x7 is zeroed, attribute code 3 on
                // C4x3 becomes 4 while any other code stays, and the text C4x4 is emptied.
                dt = D.T.Tables["KOBETU2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU2Row row2 = (DB.KOBETU2Row)dt.Rows[i];
                    row2.BeginEdit();

                    // 扶養親族等の数２
                    row2.A_C411 = 4;
                    row2.A_C417 = 4;
                    row2.C427 = 0;
                    if (row2.A_C433 == 3)
                    {
                        row2.A_C433 = 4;
                    }
                    // Only the first block's C433 has its line breaks removed. Each "\r" and "\n"
                    // is stripped separately, so "A\r\nB" becomes "AB".
                    row2.C433 = row2.C433.Replace("\r", "").Replace("\n", "");
                    row2.C434 = "";
                    row2.C447 = 0;
                    if (row2.A_C453 == 3)
                    {
                        row2.A_C453 = 4;
                    }
                    row2.C454 = "";
                    row2.C467 = 0;
                    if (row2.A_C473 == 3)
                    {
                        row2.A_C473 = 4;
                    }
                    row2.C474 = "";
                    row2.C487 = 0;
                    if (row2.A_C493 == 3)
                    {
                        row2.A_C493 = 4;
                    }
                    row2.C494 = "";
                    row2.C507 = 0;
                    if (row2.A_C513 == 3)
                    {
                        row2.A_C513 = 4;
                    }
                    row2.C514 = "";
                    row2.C527 = 0;
                    if (row2.A_C533 == 3)
                    {
                        row2.A_C533 = 4;
                    }
                    row2.C534 = "";
                    row2.C547 = 0;
                    if (row2.A_C553 == 3)
                    {
                        row2.A_C553 = 4;
                    }
                    row2.C554 = "";
                    row2.C567 = 0;
                    if (row2.A_C573 == 3)
                    {
                        row2.A_C573 = 4;
                    }
                    row2.C574 = "";
                    row2.C587 = 0;
                    if (row2.A_C593 == 3)
                    {
                        row2.A_C593 = 4;
                    }
                    row2.C594 = "";
                    row2.C607 = 0;
                    if (row2.A_C613 == 3)
                    {
                        row2.A_C613 = 4;
                    }
                    row2.C614 = "";
                    row2.C627 = 0;
                    if (row2.A_C633 == 3)
                    {
                        row2.A_C633 = 4;
                    }
                    row2.C634 = "";

                    // C636 is emptied and seven attribute codes (A_C637, A_C638, A_C642 and
                    // A_C644–A_C647) are forced to 4 whatever they held.
                    row2.C636 = "";  //控除の適用９
                    row2.A_C637 = 4;  //控除適用９
                    row2.A_C638 = 4;  //控除適用９
                    row2.A_C642 = 4;  //控除適用９
                    row2.A_C644 = 4;  //控除適用９
                    row2.A_C645 = 4;  //控除適用９
                    row2.A_C646 = 4;  //控除適用９
                    row2.A_C647 = 4;  //控除適用９

                    row2.C651 = "";   //災害による控除計算９
                    row2.C672 = "";   //【寄附金控除】寄附先の所在地

                    row2.C710 = 0;
                    row2.C711 = 0;

                    row2.A_C729 = 4;
                    row2.C731 = 0;
                    row2.C732 = 0;

                    // Ten print blocks run from C1501 to C1718 at a stride of 20. Each block
                    // empties its x1, x5, x6 and x8 text columns; the first block also empties
                    // C1506 and C1507. Each block then normalises its flag column C1538, C1558, …
                    // C1718 according to D.IsOldEdition.
                    row2.C1501 = "";
                    row2.C1506 = "";
                    row2.C1507 = "";
                    row2.C1508 = "";
                    row2.C1521 = "";
                    row2.C1525 = "";
                    row2.C1526 = "";
                    // On an old edition only "翌年分には印刷しない" survives, rewritten to "印刷しない"; anything
                    // else, including an existing "印刷しない", is emptied. On a new edition both texts
                    // become "印刷しない" and any other value is emptied. For example, "印刷しない" stays on
                    // a new edition but is cleared on an old one. All ten flag columns follow this
                    // rule.
                    row2.C1528 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1538 == "翌年分には印刷しない") row2.C1538 = "印刷しない";
                        else row2.C1538 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1538 == "印刷しない") row2.C1538 = "印刷しない";
                        else if (row2.C1538 == "翌年分には印刷しない") row2.C1538 = "印刷しない";
                        else row2.C1538 = "";
                    }
                    row2.C1541 = "";
                    row2.C1545 = "";
                    row2.C1546 = "";
                    row2.C1548 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1558 == "翌年分には印刷しない") row2.C1558 = "印刷しない";
                        else row2.C1558 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1558 == "印刷しない") row2.C1558 = "印刷しない";
                        else if (row2.C1558 == "翌年分には印刷しない") row2.C1558 = "印刷しない";
                        else row2.C1558 = "";
                    }
                    row2.C1561 = "";
                    row2.C1565 = "";
                    row2.C1566 = "";
                    row2.C1568 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1578 == "翌年分には印刷しない") row2.C1578 = "印刷しない";
                        else row2.C1578 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1578 == "印刷しない") row2.C1578 = "印刷しない";
                        else if (row2.C1578 == "翌年分には印刷しない") row2.C1578 = "印刷しない";
                        else row2.C1578 = "";
                    }
                    row2.C1581 = "";
                    row2.C1585 = "";
                    row2.C1586 = "";
                    row2.C1588 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1598 == "翌年分には印刷しない") row2.C1598 = "印刷しない";
                        else row2.C1598 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1598 == "印刷しない") row2.C1598 = "印刷しない";
                        else if (row2.C1598 == "翌年分には印刷しない") row2.C1598 = "印刷しない";
                        else row2.C1598 = "";
                    }
                    row2.C1601 = "";
                    row2.C1605 = "";
                    row2.C1606 = "";
                    row2.C1608 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1618 == "翌年分には印刷しない") row2.C1618 = "印刷しない";
                        else row2.C1618 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1618 == "印刷しない") row2.C1618 = "印刷しない";
                        else if (row2.C1618 == "翌年分には印刷しない") row2.C1618 = "印刷しない";
                        else row2.C1618 = "";
                    }
                    row2.C1621 = "";
                    row2.C1625 = "";
                    row2.C1626 = "";
                    row2.C1628 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1638 == "翌年分には印刷しない") row2.C1638 = "印刷しない";
                        else row2.C1638 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1638 == "印刷しない") row2.C1638 = "印刷しない";
                        else if (row2.C1638 == "翌年分には印刷しない") row2.C1638 = "印刷しない";
                        else row2.C1638 = "";
                    }
                    row2.C1641 = "";
                    row2.C1645 = "";
                    row2.C1646 = "";
                    row2.C1648 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1658 == "翌年分には印刷しない") row2.C1658 = "印刷しない";
                        else row2.C1658 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1658 == "印刷しない") row2.C1658 = "印刷しない";
                        else if (row2.C1658 == "翌年分には印刷しない") row2.C1658 = "印刷しない";
                        else row2.C1658 = "";
                    }
                    row2.C1661 = "";
                    row2.C1665 = "";
                    row2.C1666 = "";
                    row2.C1668 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1678 == "翌年分には印刷しない") row2.C1678 = "印刷しない";
                        else row2.C1678 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1678 == "印刷しない") row2.C1678 = "印刷しない";
                        else if (row2.C1678 == "翌年分には印刷しない") row2.C1678 = "印刷しない";
                        else row2.C1678 = "";
                    }
                    row2.C1681 = "";
                    row2.C1685 = "";
                    row2.C1686 = "";
                    row2.C1688 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1698 == "翌年分には印刷しない") row2.C1698 = "印刷しない";
                        else row2.C1698 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1698 == "印刷しない") row2.C1698 = "印刷しない";
                        else if (row2.C1698 == "翌年分には印刷しない") row2.C1698 = "印刷しない";
                        else row2.C1698 = "";
                    }
                    row2.C1701 = "";
                    row2.C1705 = "";
                    row2.C1706 = "";
                    row2.C1708 = "";
                    // 退避
                    if (D.IsOldEdition)
                    {
                        // 旧エディション
                        if (row2.C1718 == "翌年分には印刷しない") row2.C1718 = "印刷しない";
                        else row2.C1718 = "";
                    }
                    else
                    {
                        // 新エディション
                        if (row2.C1718 == "印刷しない") row2.C1718 = "印刷しない";
                        else if (row2.C1718 == "翌年分には印刷しない") row2.C1718 = "印刷しない";
                        else row2.C1718 = "";
                    }
                    // 退避
                    string strfld = row2.C1504;
                    // C1504 is normalised without checking the edition, using the new-edition
                    // rule: either text becomes "印刷しない" and any other value is emptied. The value
                    // is read into strfld first, so the comparison uses the loaded text.
                    if (strfld == "印刷しない" || strfld == "翌年分には印刷しない")
                        row2.C1504 = "印刷しない";  //【所得金額調整控除区分】○
                    else
                        row2.C1504 = "";

                    row2.C1924 = 0;  //【基礎控除申請書 翌年度の適用】区分　行き先確認したところ、クリアしても、算出に影響しない。
                    // KKIHON_T_1_1_19 is a keyed field, so every KOBETU2 row takes the same
                    // branch. When it reads 0, A_C722 and A_C723 are both set to code 1. Otherwise
                    // A_C722 changes only if it was 3 (to 4), and the value C723 is zeroed with
                    // its attribute untouched. KOBETU8's A_C1947 is tested against the same field
                    // later.
                    if (D["KKIHON_T_1_1_19"].I == 0)
                    {
                        row2.A_C722 = 1;  //【基礎控除申請書 翌年度の適用】区分　行き先確認したところ、クリアしても、算出に影響しない。
                        row2.A_C723 = 1;  //【基礎控除申請書 翌年度の適用】２４年分必要フラグ　行き先確認したところ、クリアしても、算出に影響しない。
                    }
                    else
                    {
                        if (row2.A_C722 == 3)
                        {
                            row2.A_C722 = 4; //【基礎控除申請書 翌年度の適用】区分  
                        }
                        row2.C723 = 0;   //【基礎控除申請書 翌年度の適用】２４年分必要フラグ   
                    }
                    row2.C735 = 0;   // 【所得税申請書Ｂ（年末調整）（所得金額調整控除） 特定親族特別控除・同内訳書 】 特定親族特別控除額合計  

                    // Four blocks 30 columns apart each lose one text and one amount: C1754/C1757,
                    // C1784/C1787, C1814/C1817 and C1844/C1847. The attribute pairs of the same
                    // blocks are handled at the end of the row.
                    row2.C1754 = "";
                    row2.C1757 = 0;
                    row2.C1784 = "";
                    row2.C1787 = 0;
                    row2.C1814 = "";
                    row2.C1817 = 0;
                    row2.C1844 = "";
                    row2.C1847 = 0;
                    row2.C1861 = 0;
                    row2.C1862 = 0;
                    row2.C1863 = 0;
                    row2.C1864 = 0;
                    // Each line changes a single attribute only when its code is exactly 3,
                    // turning it into 4. Rows whose code is anything else keep it, and the related
                    // value columns are not touched by these lines.
                    if (row2.A_C1865 == 3) row2.A_C1865 = 4;
                    if (row2.A_C1866 == 3) row2.A_C1866 = 4;
                    if (row2.A_C1867 == 3) row2.A_C1867 = 4;
                    if (row2.A_C1868 == 3) row2.A_C1868 = 4;
                    if (row2.A_C1869 == 3) row2.A_C1869 = 4;
                    row2.C1870 = "";
                    row2.C1871 = "";
                    row2.C1872 = "";
                    row2.C1873 = "";
                    row2.C1874 = "";
                    row2.C1875 = "";
                    row2.C1876 = "";
                    row2.C1877 = "";
                    row2.C1878 = "";
                    row2.C1879 = "";
                    row2.C1880 = "";
                    row2.C1881 = "";
                    row2.C1882 = "";
                    row2.C1883 = "";
                    row2.C1884 = "";
                    row2.C1885 = "";
                    row2.C1886 = "";
                    row2.C1887 = "";

                    // Only on a new edition: A_C1926 is forced to 4, A_C1927 changes from 3 to 4,
                    // and C1928 and C1929 are emptied. On an old edition all four columns keep
                    // their loaded contents.
                    if (!D.IsOldEdition)
                    {   // 新エディションのみ
                        // 扶養親族等の数３
                        row2.A_C1926 = 4;   // (所得金額調整控除の適用)項目
                        if (row2.A_C1927 == 3) row2.A_C1927 = 4;
                        row2.C1928 = "";
                        row2.C1929 = "";
                    }

                    row2.C1897 = "";
                    row2.C1898 = "";
                    row2.C1900 = 0;
                    row2.C1902 = "";
                    if (row2.A_C1910 == 3) row2.A_C1910 = 4;
                    if (row2.A_C1912 == 3) row2.A_C1912 = 4;
                    row2.C1913 = 0;
                    if (row2.A_C1914 == 3) row2.A_C1914 = 4;
                    row2.C1915 = "";
                    row2.C1920 = "";
                    row2.C1950 = "";
                    row2.C1923 = 0;
                    // These eight attribute codes belong to the four 30-column blocks cleared
                    // above: C1749/C1753, C1779/C1783, C1809/C1813 and C1839/C1843. Each code 3
                    // becomes 4.
                    if (row2.A_C1749 == 3) row2.A_C1749 = 4;
                    if (row2.A_C1753 == 3) row2.A_C1753 = 4;
                    if (row2.A_C1779 == 3) row2.A_C1779 = 4;
                    if (row2.A_C1783 == 3) row2.A_C1783 = 4;
                    if (row2.A_C1809 == 3) row2.A_C1809 = 4;
                    if (row2.A_C1813 == 3) row2.A_C1813 = 4;
                    if (row2.A_C1839 == 3) row2.A_C1839 = 4;
                    if (row2.A_C1843 == 3) row2.A_C1843 = 4;
                    row2.EndEdit();
                }
                #endregion
                #region KOBETU3
                // KOBETU3 resets take no conditions. Amounts C751, C753, C756, C758, C768 and C772
                // are zeroed together with the neighbouring A_ codes set to 4. C761–C764 are
                // zeroed without any attribute change, and A_C765 is set to 4.
                dt = D.T.Tables["KOBETU3"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU3Row row3 = (DB.KOBETU3Row)dt.Rows[i];
                    row3.BeginEdit();

                    row3.C751 = 0;
                    row3.A_C752 = 4;
                    row3.C753 = 0;
                    row3.A_C754 = 4;
                    row3.C756 = 0;
                    row3.A_C757 = 4;
                    row3.C758 = 0;
                    row3.A_C759 = 4;
                    row3.C761 = 0;
                    row3.C762 = 0;
                    row3.C763 = 0;
                    row3.C764 = 0;
                    row3.A_C765 = 4;
                    row3.C768 = 0;
                    row3.A_C769 = 4;
                    row3.C772 = 0;
                    row3.A_C773 = 4;

                    row3.EndEdit();
                }
                #endregion
                #region KOBETU4
                // Every KOBETU4 assignment here is unconditional. The columns C807–C847 of the
                // same table are left for SecondKurikoshi, which zeroes them after X_NENBUN has
                // been incremented.
                dt = D.T.Tables["KOBETU4"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU4Row row4 = (DB.KOBETU4Row)dt.Rows[i];
                    row4.BeginEdit();

                    // 申告書Ｂ 該非マーク
                    row4.C809 = "";
                    row4.C819 = "";
                    row4.C829 = "";
                    row4.C839 = "";
                    row4.C849 = "";
                    row4.C879 = "";
                    row4.C889 = "";

                    // 申告書Ｂ第一表 該非マーク
                    row4.C1409 = "";
                    row4.C1419 = "";
                    row4.C1429 = "";
                    row4.C1439 = "";
                    row4.C1479 = "";

                    // 特別控除有無フラグ…入力無
                    row4.A_C863 = 4;
                    row4.A_C864 = 4;
                    row4.A_C866 = 4;
                    row4.A_C867 = 4;
                    row4.A_C979 = 4;

                    // 国税分寄附金特別控除額…再計算でセット
                    row4.C878 = 0;
                    row4.C888 = 0;

                    // 住民税分住宅借入金控除…入力無
                    row4.A_C891 = 4;
                    row4.A_C892 = 4;
                    row4.A_C893 = 4;
                    row4.A_C894 = 4;

                    // 都道府県条例寄附金…再計算でセット
                    row4.C905 = 0;
                    row4.C908 = "";
                    row4.C915 = 0;
                    row4.C918 = "";
                    row4.C925 = 0;
                    row4.C928 = "";
                    row4.C931 = 0;
                    row4.C1465 = 0;
                    // 市区町村分寄附金…再計算でセット
                    row4.C932 = 0;
                    row4.C933 = 0;

                    // 翌年度の住民税控除前の所得割額等
                    row4.C941 = "";
                    row4.C942 = "";

                    // 申告書Ｂ第一表の二
                    row4.C1407 = 0;
                    row4.A_C1451 = 4;
                    row4.A_C1452 = 4;
                    row4.C1417 = 0;
                    row4.C1427 = 0;
                    row4.C1477 = 0;
                    row4.A_C1454 = 4;
                    row4.C1437 = 0;
                    row4.A_C1455 = 4;
                    row4.A_C1456 = 4;

                    row4.EndEdit();
                }
                #endregion
                #region KOBETU5
                // KOBETU5 gets attribute code 4 on its listed A_ columns and zeros on C1009, C1022
                // and C1026. C1029 and C1031 are deliberately left alone: KOBETU1.C331 was
                // computed from them earlier in this method, and SecondKurikoshi zeroes them
                // later.
                dt = D.T.Tables["KOBETU5"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU5Row row5 = (DB.KOBETU5Row)dt.Rows[i];
                    row5.BeginEdit();

                    row5.A_C1001 = 4;
                    row5.A_C1002 = 4;
                    row5.A_C1003 = 4;
                    row5.A_C1004 = 4;
                    row5.A_C1008 = 4;
                    row5.C1009 = 0;
                    row5.C1022 = 0;
                    row5.A_C1023 = 4;
                    row5.A_C1024 = 4;
                    row5.A_C1025 = 4;
                    row5.C1026 = 0;    // [【繰越用】寄附金控除額
                    row5.A_C1027 = 4;  // [政党等寄附金特別控除額
                    row5.A_C1028 = 4;  // [認定ＮＰＯ法人等寄附金特別控除額
                    row5.A_C1030 = 4;
                    row5.A_C1044 = 4;

                    row5.EndEdit();
                }
                #endregion
                #region KOBETU6
                // KOBETU6 is walked after the deletions in the spouse region, so only the
                // surviving rows are reset. Many columns here use one of two rules. Under the
                // first, code 3 simply becomes 4. Under the second, code 3 becomes 4 with the
                // value kept, code 2 keeps the attribute but clears the value, and any other code
                // leaves both alone.
                dt = D.T.Tables["KOBETU6"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU6Row row6 = (DB.KOBETU6Row)dt.Rows[i];
                    row6.BeginEdit();

                    row6.C1051 = 0;
                    row6.C1052 = 0;
                    row6.C1065 = 0;
                    row6.C1066 = 0;
                    row6.C1316 = "";
                    if (row6.A_C1067 == 3)
                    {
                        row6.A_C1067 = 4;
                    }
                    if (row6.A_C1068 == 3)
                    {
                        row6.A_C1068 = 4;
                    }
                    row6.C1069 = 0;
                    row6.C1070 = 0;

                    // When C1061 is 0, A_C1076 is forced to 1 whatever it held. When C1061 is
                    // non-zero, A_C1076 changes only from 3 to 4.
                    if (row6.C1061 == 0)  // 【繰越用】生計を一にする妻所得有無
                    {
                        row6.A_C1076 = 1;
                    }
                    else
                    {
                        if (row6.A_C1076 == 3)
                        {
                            row6.A_C1076 = 4;  // 所得があるときの判定文
                        }
                    }

                    // C1338 is zeroed only when D.IsOldEdition is false; on an old edition it
                    // keeps its loaded value.
                    if (!D.IsOldEdition)
                    {
                        // 旧エディションは繰り越さない
                        row6.C1338 = 0;
                    }

                    // A_C1087 code 2 keeps the attribute and zeroes C1087, and code 3 becomes 4
                    // with the value kept. The same two-way rule is applied to C1118, C1129–C1136
                    // and C1178. Strings (C1129, C1130) are cleared to empty and numbers to 0,
                    // following each column's type.
                    if (row6.A_C1087 == 2)
                    {
                        row6.C1087 = 0;  // 前年の記載を有効に設定
                    }
                    else if (row6.A_C1087 == 3)
                    {
                        row6.A_C1087 = 4;
                    }
                    row6.C1088 = 0;  // [財務大臣の指定する学生である事実に基づき配偶者控除されていること１
                    row6.C1089 = 0;  // [財務大臣の指定する学生である事実に基づき配偶者控除されていること２
                    row6.C1090 = 0;  // [財務大臣の指定する学生である事実に基づき配偶者控除されていること３
                    row6.C1091 = 0;  // [財務大臣の指定する学生である事実に基づき配偶者控除されていること４
                    row6.C1092 = 0;  // [財務大臣の指定する学生である事実に基づき配偶者控除されていること５
                    row6.C1093 = 0;  // [財務大臣の指定する学生である事実に基づき配偶者控除されていること６
                    row6.C1094 = 0;  // [途中就職者用] 減額措置適用者の所得金額
                    if (row6.A_C1096 == 3)
                    {
                        row6.A_C1096 = 4;
                    }

                    row6.C1103 = "";
                    row6.C1104 = "";
                    row6.C1106 = "";
                    row6.C1141 = 0; // 【従たる事務所給与の所得税の徴収税額の算出税額】合計
                    row6.C1154 = 0; // 【年末調整のための（特定増改築等）住宅借入金等特別控除額の計算書】社会保険料等の金額
                    row6.C1155 = 0; // 【年末調整のための（特定増改築等）住宅借入金等特別控除額の計算書】給与所得控除後の給与等の金額
                    row6.C1156 = 0; // 【年末調整のための（特定増改築等）住宅借入金等特別控除額の計算書】前問以外の給与所得控除後の給与等の金額
                    row6.C1157 = 0; // 【年末調整のための（特定増改築等）住宅借入金等特別控除額の計算書】同上に対する算出税額
                    // For A_C1178 the 3 check comes first, so a code 3 becomes 4 and C1178 keeps
                    // its value. Only a code that was 2 on entry clears the amount.
                    if (row6.A_C1178 == 3)
                    {
                        row6.A_C1178 = 4;
                    }
                    else if (row6.A_C1178 == 2)
                    {
                        row6.C1178 = 0;  // （特定増改築等）住宅借入金等特別控除額計算書
                    }
                    row6.C1185 = 0;  // 添付書類に記載した件数
                    row6.C1192 = 0;  // 申請者が作成した件数
                    if (row6.A_C1118 == 3)
                    {
                        row6.A_C1118 = 4;  // (特定増改築等)住宅借入金等特別控除額（前年分からの繰越分)   
                    }
                    else if (row6.A_C1118 == 2)
                    {
                        row6.C1118 = 0;  // (特定増改築等)住宅借入金等特別控除額（前年分からの繰越分)　
                    }
                    // A_C1119 to A_C1122, A_C1125, A_C1310, A_C1315 and A_C1095 follow the simpler
                    // rule: 3 becomes 4 and the values are not touched.
                    if (row6.A_C1119 == 3)
                    {
                        row6.A_C1119 = 4;
                    }
                    if (row6.A_C1120 == 3)
                    {
                        row6.A_C1120 = 4;
                    }
                    if (row6.A_C1121 == 3)
                    {
                        row6.A_C1121 = 4;
                    }
                    if (row6.A_C1122 == 3)
                    {
                        row6.A_C1122 = 4;
                    }
                    if (row6.A_C1125 == 3)
                    {
                        row6.A_C1125 = 4;  // (新築家屋)家屋の取得対価
                    }
                    if (row6.A_C1129 == 3)
                    {
                        row6.A_C1129 = 4;  // (新築家屋)家屋の取得対価
                    }
                    else if (row6.A_C1129 == 2)
                    {
                        row6.C1129 = "";  // (新築家屋)家屋の取得対価
                    }
                    if (row6.A_C1130 == 3)
                    {
                        row6.A_C1130 = 4;
                    }
                    else if (row6.A_C1130 == 2)
                    {
                        row6.C1130 = "";
                    }
                    if (row6.A_C1131 == 3)
                    {
                        row6.A_C1131 = 4;
                    }
                    else if (row6.A_C1131 == 2)
                    {
                        row6.C1131 = 0;
                    }
                    if (row6.A_C1132 == 3)
                    {
                        row6.A_C1132 = 4;
                    }
                    else if (row6.A_C1132 == 2)
                    {
                        row6.C1132 = 0;
                    }
                    if (row6.A_C1133 == 3)
                    {
                        row6.A_C1133 = 4;
                    }
                    else if (row6.A_C1133 == 2)
                    {
                        row6.C1133 = 0;
                    }
                    if (row6.A_C1134 == 3)
                    {
                        row6.A_C1134 = 4;
                    }
                    else if (row6.A_C1134 == 2)
                    {
                        row6.C1134 = 0;
                    }
                    if (row6.A_C1135 == 3)
                    {
                        row6.A_C1135 = 4;
                    }
                    else if (row6.A_C1135 == 2)
                    {
                        row6.C1135 = 0;
                    }
                    if (row6.A_C1136 == 3)
                    {
                        row6.A_C1136 = 4;
                    }
                    else if (row6.A_C1136 == 2)
                    {
                        row6.C1136 = 0;
                    }
                    if (row6.A_C1310 == 3)
                    {
                        row6.A_C1310 = 4;  // 配偶者の合計所得金額
                    }
                    if (row6.A_C1315 == 3)
                    {
                        row6.A_C1315 = 4;   // 給与等以外の所得
                    }
                    if (row6.A_C1095 == 3)
                    {
                        row6.A_C1095 = 4;  // [財務大臣の指定する学生である事実に基づき配偶者控除されていること
                    }
                    row6.EndEdit();
                }
                #endregion
                #region KOBETU7
                // KOBETU7 is reset wholesale with no conditions. Numeric columns get 0, and text
                // columns get "" or string.Empty, which are the same value. The assignments are
                // not in column order, so search by name when adding a column.
                dt = D.T.Tables["KOBETU7"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU7Row row7 = (DB.KOBETU7Row)dt.Rows[i];
                    row7.BeginEdit();

                    row7.C1203 = "";
                    row7.C1204 = "";
                    row7.C1205 = 0;  // 調整①.扶養親族の数計
                    row7.C1206 = 0;  // 調整①.配偶者控除対象配偶者の数
                    row7.C1463 = "";
                    row7.C1462 = 0;             // 調整⑥ 特定親族特別控除対象扶養親族等の数
                    row7.C1207 = 0;             // 調整⑦ 同居特別障害者の数
                    row7.C1208 = 0;  // 調整⑦.配偶者以外の特別障害者の数
                    row7.C1209 = 0;  // 調整⑦.一般の控除対象扶養親族の数
                    row7.C1210 = 0;  // 調整⑦.同居老親等以外の控除対象扶養親族
                    row7.C1211 = "";  // 調整⑦.寡婦（寡夫を含む）、又は勤労学生の数
                    row7.C1213 = "";  // 調整⑦.通称氏名（姓）
                    row7.C1215 = "";  // 調整⑦.通称氏名（名）
                    row7.C1216 = 0;  // 調整⑦.（住民税）均等割のみの方の数
                    // C1217–C1221 and C1222–C1226 are text columns set to the string "0", not to
                    // an empty string. C1495, C1496 and C1497, written in between, are numeric
                    // zeros.
                    row7.C1217 = "0";
                    row7.C1218 = "0";
                    row7.C1219 = "0";
                    row7.C1220 = "0";
                    row7.C1221 = "0";
                    row7.C1495 = 0;
                    row7.C1496 = 0;
                    row7.C1222 = "0";
                    row7.C1223 = "0";
                    row7.C1224 = "0";
                    row7.C1225 = "0";
                    row7.C1226 = "0";
                    row7.C1497 = 0;
                    row7.C1227 = 0;
                    row7.C1228 = 0;
                    row7.C1229 = 0;
                    row7.C1230 = 0;
                    row7.C1231 = 0;
                    row7.C1232 = 0;
                    row7.C1233 = 0;
                    row7.C1234 = 0;
                    row7.C1235 = "";
                    row7.C1236 = "";
                    row7.C1237 = "";
                    row7.C1238 = "";
                    row7.C1239 = "";
                    row7.C1459 = "";
                    row7.C1242 = "";
                    row7.C1243 = "";
                    row7.C1244 = "";
                    row7.C1245 = "";
                    row7.C1246 = "";
                    row7.C1247 = "";
                    row7.C1456 = "";
                    row7.C1249 = 0;
                    row7.C1250 = 0;
                    row7.C1251 = 0;
                    row7.C1252 = "";
                    row7.C1253 = 0;
                    row7.C1254 = 0;
                    row7.C1255 = 0;
                    row7.C1257 = 0;
                    row7.C1258 = "";
                    row7.C1259 = "";
                    row7.C1260 = "";
                    row7.C1261 = "";
                    row7.C1264 = "";
                    row7.C1493 = "";
                    row7.C1268 = "";
                    row7.C1269 = "";
                    row7.C1270 = 0;
                    row7.C1271 = 0;
                    row7.C1272 = 0;
                    row7.C1273 = 0;
                    row7.C1274 = 0;
                    row7.C1275 = 0;
                    row7.C1276 = "";
                    row7.C1277 = "";
                    row7.C1278 = "";
                    row7.C1280 = "";  //　生命保険料の控除の区分
                    row7.C1279 = "";
                    row7.C1282 = 0;  //　介護医療保険料の算出金額
                    row7.C1294 = string.Empty;  //　新生明細６－１（５）
                    row7.C1295 = string.Empty;  //　新生明細６－２（５）
                    row7.C1296 = string.Empty;  //　新生明細６－３（５）
                    row7.C1297 = string.Empty;  //　新生明細６－４（５）
                    row7.C1298 = 0;  //　新生明細６－５（５）
                    row7.C1299 = 0;  //　新生明細６－（６）
                    row7.C1300 = 0;  //　新生明細６－（８）
                    row7.C1301 = 0;  //　新生明細６－（１１）
                    row7.C1302 = string.Empty;
                    row7.C1303 = string.Empty;
                    row7.C1304 = string.Empty;
                    row7.C1305 = 0;
                    row7.C1306 = 0;
                    row7.C1307 = 0;
                    row7.C1308 = 0;
                    row7.C1311 = string.Empty;
                    row7.C1312 = string.Empty;
                    row7.C1325 = string.Empty;
                    row7.C1326 = string.Empty;  //　新生明細６－３（５）
                    row7.C1327 = 0;  //　新生明細６－４（５）
                    row7.C1328 = 0;  //　新生明細６－（６）
                    row7.C1329 = 0;  //　新生明細６－（８）
                    row7.C1454 = "";
                    row7.C1330 = 0;  //　新生明細６－（１１）
                    row7.C1331 = 0;
                    row7.C1332 = 0;
                    row7.C1333 = string.Empty;
                    row7.C1334 = string.Empty;
                    row7.C1335 = 0;
                    row7.C1336 = 0;
                    row7.C1455 = "";
                    row7.C1337 = 0;
                    row7.C1338 = 0;
                    row7.C1339 = 0;
                    row7.C1340 = string.Empty;
                    row7.C1341 = string.Empty;
                    row7.C1342 = 0;
                    row7.C1343 = string.Empty;
                    row7.C1344 = string.Empty;
                    row7.C1345 = string.Empty;
                    row7.C1346 = string.Empty;
                    row7.C1419 = string.Empty;
                    row7.C1347 = string.Empty;
                    row7.C1348 = string.Empty;
                    row7.C1481 = string.Empty;
                    row7.C1350 = string.Empty;
                    row7.C1420 = string.Empty;
                    row7.C1351 = string.Empty;
                    row7.C1352 = string.Empty;
                    row7.C1354 = string.Empty;
                    row7.C1482 = string.Empty;
                    row7.C1421 = string.Empty;
                    row7.C1355 = string.Empty;
                    row7.C1356 = string.Empty;
                    row7.C1483 = string.Empty;
                    row7.C1358 = string.Empty;
                    row7.C1422 = string.Empty;
                    row7.C1359 = string.Empty;
                    row7.C1360 = string.Empty;
                    row7.C1484 = string.Empty;
                    row7.C1362 = string.Empty;
                    row7.C1423 = string.Empty;
                    row7.C1363 = string.Empty;
                    row7.C1364 = string.Empty;
                    row7.C1365 = string.Empty;
                    row7.C1366 = string.Empty;
                    row7.C1424 = string.Empty;
                    row7.C1367 = string.Empty;
                    row7.C1368 = string.Empty;
                    row7.C1369 = string.Empty;
                    row7.C1370 = string.Empty;
                    row7.C1425 = string.Empty;
                    row7.C1371 = string.Empty;
                    row7.C1372 = string.Empty;
                    row7.C1373 = string.Empty;
                    row7.C1374 = string.Empty;
                    row7.C1426 = string.Empty;
                    row7.C1375 = string.Empty;
                    row7.C1376 = string.Empty;
                    row7.C1377 = string.Empty;
                    row7.C1378 = string.Empty;
                    row7.C1427 = string.Empty;
                    row7.C1379 = string.Empty;
                    row7.C1380 = string.Empty;
                    row7.C1428 = string.Empty;
                    row7.C1442 = string.Empty;
                    row7.C1381 = string.Empty;
                    row7.C1382 = string.Empty;
                    row7.C1429 = string.Empty;
                    row7.C1443 = string.Empty;
                    row7.C1383 = string.Empty;
                    row7.C1384 = string.Empty;
                    row7.C1430 = string.Empty;
                    row7.C1444 = string.Empty;
                    row7.C1385 = string.Empty;
                    row7.C1386 = string.Empty;
                    row7.C1431 = string.Empty;
                    row7.C1445 = string.Empty;
                    row7.C1387 = string.Empty;
                    row7.C1388 = string.Empty;
                    row7.C1432 = string.Empty;
                    row7.C1446 = string.Empty;
                    row7.C1389 = string.Empty;
                    row7.C1390 = string.Empty;
                    row7.C1433 = string.Empty;
                    row7.C1447 = string.Empty;
                    row7.C1391 = string.Empty;
                    row7.C1392 = string.Empty;
                    row7.C1434 = string.Empty;
                    row7.C1448 = string.Empty;
                    row7.C1393 = string.Empty;
                    row7.C1394 = string.Empty;
                    row7.C1435 = string.Empty;
                    row7.C1449 = string.Empty;
                    row7.C1395 = string.Empty;
                    row7.C1396 = string.Empty;
                    row7.C1436 = string.Empty;
                    row7.C1450 = string.Empty;
                    row7.C1397 = string.Empty;
                    row7.C1398 = string.Empty;
                    row7.C1437 = string.Empty;
                    row7.C1451 = string.Empty;
                    row7.C1399 = string.Empty;
                    row7.C1400 = string.Empty;
                    row7.C1438 = string.Empty;
                    row7.C1452 = string.Empty;
                    row7.C1401 = string.Empty;
                    row7.C1402 = string.Empty;
                    row7.C1439 = string.Empty;
                    row7.C1453 = string.Empty;
                    row7.C1405 = string.Empty;
                    row7.C1406 = string.Empty;
                    row7.C1407 = string.Empty;
                    row7.C1408 = string.Empty;
                    row7.C1409 = string.Empty;
                    row7.C1410 = string.Empty;
                    row7.C1411 = string.Empty;
                    row7.C1412 = string.Empty;
                    row7.C1413 = string.Empty;
                    row7.C1414 = 0;
                    row7.C1415 = string.Empty;
                    row7.C1416 = string.Empty;
                    row7.C1417 = string.Empty;
                    row7.C1418 = string.Empty;
                    row7.C1440 = string.Empty;
                    row7.C1441 = string.Empty;
                    row7.C1464 = string.Empty;
                    row7.C1465 = string.Empty;
                    row7.C1466 = string.Empty;
                    row7.C1467 = string.Empty;
                    row7.C1468 = string.Empty;
                    row7.C1469 = string.Empty;
                    row7.C1470 = string.Empty;
                    row7.C1471 = string.Empty;
                    row7.C1472 = string.Empty;
                    row7.C1473 = string.Empty;  //  8.取崩しをしたiDeCo等の区分（新生のみで使用、令和５年度）
                    row7.C1460 = 0;  //  8.取崩した際の積立期間
                    row7.C1461 = 0;  //  8.取崩し控除額を再翌年に繰越す場合の残額

                    row7.EndEdit();
                }
                #endregion
                #region KOBETU8
                // A_C1901, A_C1902, A_C1915 and A_C1923 are forced to 4, and A_C1925 and A_C1941
                // change only from 3 to 4. A_C1947 goes from 2 to 1 only when KKIHON_T_1_1_19
                // reads 0; with any other code, or a non-zero field, it is left as loaded. C1903,
                // C1922, C1924, C1952 and C1953 are zeroed on every row.
                dt = D.T.Tables["KOBETU8"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU8Row row8 = (DB.KOBETU8Row)dt.Rows[i];
                    row8.BeginEdit();

                    row8.A_C1901 = 4;
                    row8.A_C1902 = 4;  // 判定により自動的に適用

                    row8.C1903 = 0;
                    row8.A_C1915 = 4;

                    row8.C1922 = 0;
                    row8.A_C1923 = 4;  // 判定により自動的に適用

                    row8.C1924 = 0;
                    if (row8.A_C1925 == 3)
                    {
                        row8.A_C1925 = 4;
                    }
                    if (row8.A_C1941 == 3)
                    {
                        row8.A_C1941 = 4;
                    }

                    // 退避
                    if (D["KKIHON_T_1_1_19"].I == 0 && row8.A_C1947 == 2)
                        row8.A_C1947 = 1;  // 前年が非該当のため、償却額、増９を復活

                    row8.C1952 = 0;  //  【８その１】本年における繰戻還付累積額

                    row8.C1953 = 0;  //  ８（その２）適用該当フラグ
                    row8.EndEdit();
                }
                #endregion
                #endregion

                #region 【自由形式入力（試算者情報）シート】
                // Each KSITYO1 row has 26 attribute codes set to 4 and C45 zeroed, with no
                // conditions.
                dt = D.T.Tables["KSITYO1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KSITYO1Row rows2 = (DB.KSITYO1Row)dt.Rows[i];
                    rows2.BeginEdit();

                    rows2.A_C22 = 4;
                    rows2.A_C23 = 4;
                    rows2.A_C24 = 4;
                    rows2.A_C28 = 4;
                    rows2.A_C29 = 4;
                    rows2.A_C30 = 4;
                    rows2.A_C57 = 4;
                    rows2.A_C47 = 4;
                    rows2.A_C58 = 4;
                    rows2.A_C49 = 4;
                    rows2.A_C59 = 4;
                    rows2.A_C33 = 4;
                    rows2.A_C34 = 4;
                    rows2.A_C35 = 4;
                    rows2.A_C36 = 4;
                    rows2.A_C37 = 4;
                    rows2.A_C38 = 4;
                    rows2.A_C39 = 4;
                    rows2.A_C40 = 4;
                    rows2.A_C41 = 4;
                    rows2.A_C42 = 4;
                    rows2.A_C43 = 4;
                    rows2.A_C44 = 4;
                    rows2.C45 = 0;
                    rows2.A_C48 = 4;
                    rows2.A_C50 = 4;
                    rows2.A_C53 = 4;

                    rows2.EndEdit();
                }
                #endregion

                #region 【非入居申告者情報】【被災者再建控除シート】【復旧費用内訳書（住宅以外）シート】【その他住宅借入金等特別控除シート】【居住年月日シート】【控除対象調整額シート】【課税標準情報報】【税額情報シート】【寡婦（寡夫）控除シート】【備考】
                // j is declared once and shared by both loops below. The first loop marks
                // TNONYU_T_1_1_4 through TNONYU_T_1_12_8 as Derived: 12 rows × 5 columns = 60
                // keyed fields.
                int j;
                for (j = 1; j <= 12; j++)
                {
                    D[string.Format("TNONYU_T_1_{0}_4", j)].A = FieldAttribute.Derived;
                    D[string.Format("TNONYU_T_1_{0}_5", j)].A = FieldAttribute.Derived;
                    D[string.Format("TNONYU_T_1_{0}_6", j)].A = FieldAttribute.Derived;
                    D[string.Format("TNONYU_T_1_{0}_7", j)].A = FieldAttribute.Derived;
                    D[string.Format("TNONYU_T_1_{0}_8", j)].A = FieldAttribute.Derived;
                }
                // Rows are visited in VIEWIDX order. For each row, j = 11..22 builds names such as
                // C1105, C1106, C1107 and C1109–C1111 (zeroed) and A_C1112–A_C1116 (set to
                // Derived); j = 22 gives C2205 through A_C2216. That is 12 × 11 = 132 assignments
                // per row, all through the untyped indexer.
                foreach (DB.TNONYU1Row rowN in D.T.Tables["TNONYU1"].Select("", "VIEWIDX"))
                {
                    rowN.BeginEdit();
                    for (j = 11; j <= 22; j++)
                    {
                        rowN[string.Format("C{0}05", j)] = 0;
                        rowN[string.Format("C{0}06", j)] = 0;
                        rowN[string.Format("C{0}07", j)] = 0;
                        rowN[string.Format("C{0}09", j)] = 0;
                        rowN[string.Format("C{0}10", j)] = 0;
                        rowN[string.Format("C{0}11", j)] = 0;

                        rowN[string.Format("A_C{0}12", j)] = FieldAttribute.Derived;
                        rowN[string.Format("A_C{0}13", j)] = FieldAttribute.Derived;
                        rowN[string.Format("A_C{0}14", j)] = FieldAttribute.Derived;
                        rowN[string.Format("A_C{0}15", j)] = FieldAttribute.Derived;
                        rowN[string.Format("A_C{0}16", j)] = FieldAttribute.Derived;
                    }
                    rowN.EndEdit();
                }
                // C23–C25 are emptied on every KJUKYU1 row. C26 is zeroed only on an old edition,
                // so new-edition rows keep it.
                dt = D.T.Tables["KJUKYU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KJUKYU1Row rowJ = (DB.KJUKYU1Row)dt.Rows[i];
                    rowJ.BeginEdit();
                    rowJ.C23 = "";
                    rowJ.C24 = "";
                    rowJ.C25 = "";
                    if (D.IsOldEdition)  // 退避していないのでここはいる
                    {
                        rowJ.C26 = 0;
                    }
                    rowJ.EndEdit();
                }
                // KFUDOU1 loses only the three text columns C19–C21; no amounts change.
                dt = D.T.Tables["KFUDOU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KFUDOU1Row rowF = (DB.KFUDOU1Row)dt.Rows[i];
                    rowF.BeginEdit();
                    rowF.C19 = "";
                    rowF.C20 = "";
                    rowF.C21 = "";
                    rowF.EndEdit();
                }
                // Rows.Clear removes every YZRIUK1 row directly rather than through
                // HoteiUtility.DeleteRows, so the table is empty for the rest of the
                // carry-forward.
                D.T.Tables["YZRIUK1"].Rows.Clear();  // 災害減免法２（原稿９－１・２）表

                #region 【源泉・特別徴収票情報】シートの処理
                ViewIDs.Clear();
                dt = D.T.Tables["GOTRAN1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    row = dt.Rows[i];
                    DB.GOTRAN1Row row3 = (DB.GOTRAN1Row)dt.Rows[i];
                    // Rows whose C311 is "当年未払" are relabelled "前年未払" and kept. Because && binds
                    // tighter than ||, a row is queued for deletion when C311 is empty whatever
                    // C301 holds, or when C311 is "前年未払" and C301 is non-zero. A "前年未払" row with
                    // C301 = 0 is kept. Relabelled rows are not tested again in the same pass.
                    if (row3.C311 == "当年未払")
                    {
                        // 当年未払は前年未払として繰り越す
                        row3.C311 = "前年未払";
                    }
                    else if (row3.C301 != 0 && row3.C311 == "前年未払" || row3.C311 == string.Empty)
                    {
                        // 削除対象
                        ViewIDs.Add(row3.VIEWIDX);
                    }
                    // GOTRAN1.C313 is zeroed only on an old edition, for every row including the
                    // ones queued for deletion.
                    if (D.IsOldEdition)  // エディションが退避しないのでここはいる
                    {
                        row3.C313 = 0;
                    }
                }
                // Deletion runs per queued VIEWIDX after the scan, so dt.Rows is not changed while
                // it is being indexed. Renumbering and the row-count check run only when at least
                // one row was deleted.
                if (ViewIDs.Count > 0)
                {
                    foreach (int viewid in ViewIDs)
                    {
                        HoteiUtility.DeleteRows(dt, dt.Select("VIEWIDX = " + viewid, ""));
                    }
                    // The survivors are sorted by VIEWIDX and renumbered 1..n, so rows 1, 2, 4
                    // become 1, 2, 3. Select returns a snapshot, so the renumbering does not
                    // disturb the iteration.
                    DataRow[] cs = dt.Select("", "VIEWIDX");
                    for (int i = 0; i < cs.Length; i++)
                    {
                        cs[i].BeginEdit();
                        cs[i]["VIEWIDX"] = (i + 1);
                        cs[i].EndEdit();
                    }
                    // If 20 or more rows remain after deletion, CreateInitDBRows is called with
                    // the remaining count plus one. For example, 21 rows give 22. Fewer than 20
                    // rows skips the call.
                    if (dt.Rows.Count >= 20)
                    {
                        D.CreateInitDBRows(dt.TableName, (dt.Rows.Count + 1)); // 初期行数＋１作り直し
                    }
                }
                #endregion

                #region エディションが違っている場合のみ再作成
                // 次の処理では設定初期化での対象給与過年度等繰り越し項目を初期化するためここでレコードを消します
                if (D.IsOldEdition || D["X_NENBUN"].I <= 6)
                {
                    // 旧エディションだったとき
                    D.T.Tables["TAISYK1"].Rows.Clear();  // 初年度の時にも対応
                }
                else
                {
                    // This branch runs only on a current edition with X_NENBUN, not yet
                    // incremented, at 7 or more. The branch above clears every TAISYK1 row when
                    // the edition is old or X_NENBUN is 6 or less. Here, rows whose C312 is 0 are
                    // dropped first, and the survivors are renumbered and reset.
                    dt = D.T.Tables["TAISYK1"];
                    // 退避項目が0の項目は消す
                    HoteiUtility.DeleteRows(dt, dt.Select("C312 = 0"));
                    // 再付番処理
                    DataRow[] cs = dt.Select("", "VIEWIDX");
                    for (int i = 0; i < cs.Length; i++)
                    {
                        DB.TAISYK1Row rows2 = (DB.TAISYK1Row)cs[i];
                        rows2.BeginEdit();
                        rows2.VIEWIDX = i + 1;
                        // 0001 is just the integer 1; every surviving row gets C311 = 1.
                        rows2.C311 = 0001;
                        // A_C20 is set to 1 only when X_NENBUN is exactly 7 before the increment.
                        // From 8 upward it keeps its loaded code.
                        if (D["X_NENBUN"].I == 7)
                        {
                            rows2.A_C20 = 1;
                        }
                        rows2.C21 = 0;
                        // 退避項目は0にする。
                        rows2.C312 = 0;
                        rows2.C114 = "";
                        rows2.C115 = "";
                        rows2.C116 = "";
                        rows2.C117 = "";
                        rows2.C118 = "";
                        rows2.C119 = "";
                        rows2.C126 = "";
                        rows2.C122 = "";
                        rows2.C123 = "";
                        rows2.C135 = "";
                        rows2.C130 = 0;
                        rows2.C131 = 0;
                        rows2.C132 = 0;
                        rows2.C133 = 0;
                        rows2.C134 = 0;
                        rows2.C145 = "";
                        rows2.C140 = 0;
                        rows2.C141 = 0;
                        rows2.C142 = 0;
                        rows2.C143 = 0;
                        rows2.C144 = 0;
                        rows2.C155 = "";
                        rows2.C150 = 0;
                        rows2.C151 = 0;
                        rows2.C152 = 0;
                        rows2.C153 = 0;
                        rows2.C154 = 0;
                        rows2.C160 = 0;
                        rows2.C161 = 0;
                        rows2.C163 = "";
                        rows2.C164 = 0;
                        rows2.C165 = 0;
                        rows2.C166 = 0;
                        rows2.C168 = "";
                        rows2.C169 = 0;
                        rows2.C170 = 0;
                        rows2.C171 = 0;
                        rows2.C180 = "";
                        rows2.C186 = 0;
                        rows2.C181 = "";
                        rows2.C182 = "";
                        rows2.C183 = "";
                        rows2.C184 = "";
                        rows2.C185 = "";
                        rows2.EndEdit();
                    }
                }
                // Whichever branch ran, TAISYK1 ends with at least one row. If the table is empty,
                // CreateInitDBRows("TAISYK1", 1) runs, followed by
                // Table_TAISYK_0.DefaultValueSetProc(D), in that order.
                if (D.T.Tables["TAISYK1"].Rows.Count == 0)
                {
                    D.CreateInitDBRows("TAISYK1", 1);
                    Table_TAISYK_0.DefaultValueSetProc(D);
                }
                #endregion

                #region HOUSYU1
                // Every HOUSYU1 row is reset without conditions. The amount groups C114–C117
                // through C164–C167 are zeroed, and the text/amount groups from C202 to C276 are
                // emptied or zeroed according to their column type.
                dt = D.T.Tables["HOUSYU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HOUSYU1Row rowH = (DB.HOUSYU1Row)dt.Rows[i];
                    rowH.BeginEdit();
                    rowH.C101 = 0;
                    rowH.C114 = 0;
                    rowH.C115 = 0;
                    rowH.C116 = 0;
                    rowH.C117 = 0;
                    rowH.C124 = 0;
                    rowH.C125 = 0;
                    rowH.C126 = 0;
                    rowH.C127 = 0;
                    rowH.C134 = 0;
                    rowH.C135 = 0;
                    rowH.C136 = 0;
                    rowH.C137 = 0;
                    rowH.C144 = 0;
                    rowH.C145 = 0;
                    rowH.C146 = 0;
                    rowH.C147 = 0;
                    rowH.C154 = 0;
                    rowH.C155 = 0;
                    rowH.C156 = 0;
                    rowH.C157 = 0;
                    rowH.C164 = 0;
                    rowH.C165 = 0;
                    rowH.C166 = 0;
                    rowH.C167 = 0;
                    rowH.C202 = "";
                    rowH.C203 = "";
                    rowH.C204 = "";
                    rowH.C205 = "";
                    rowH.C210 = "";
                    rowH.C211 = "";
                    rowH.C212 = "";
                    rowH.C213 = 0;
                    rowH.C214 = 0;
                    rowH.C215 = 0;
                    rowH.C216 = 0;
                    rowH.C220 = "";
                    rowH.C221 = "";
                    rowH.C222 = "";
                    rowH.C223 = 0;
                    rowH.C224 = 0;
                    rowH.C225 = 0;
                    rowH.C226 = 0;
                    rowH.C230 = "";
                    rowH.C231 = "";
                    rowH.C232 = "";
                    rowH.C233 = 0;
                    rowH.C234 = 0;
                    rowH.C235 = 0;
                    rowH.C236 = 0;
                    rowH.C240 = "";
                    rowH.C241 = "";
                    rowH.C242 = "";
                    rowH.C243 = 0;
                    rowH.C244 = 0;
                    rowH.C245 = 0;
                    rowH.C246 = 0;
                    rowH.C250 = "";
                    rowH.C251 = "";
                    rowH.C252 = "";
                    rowH.C253 = 0;
                    rowH.C254 = 0;
                    rowH.C255 = 0;
                    rowH.C256 = 0;
                    rowH.C260 = "";
                    rowH.C261 = "";
                    rowH.C262 = "";
                    rowH.C263 = 0;
                    rowH.C264 = 0;
                    rowH.C265 = 0;
                    rowH.C266 = 0;
                    rowH.C271 = string.Empty;
                    rowH.C272 = "";
                    rowH.C273 = "";
                    rowH.C274 = "";
                    rowH.C275 = "";
                    rowH.C276 = "";
                    rowH.EndEdit();
                }
                #endregion

                #region SIYORY1
                // SIYORY1 is reset without conditions. Text columns are emptied and amounts
                // zeroed, including C2, C3 and C4.
                dt = D.T.Tables["SIYORY1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.SIYORY1Row rowS = (DB.SIYORY1Row)dt.Rows[i];
                    rowS.BeginEdit();
                    rowS.C17 = 0;
                    rowS.C25 = 0;
                    rowS.C35 = 0;
                    rowS.C45 = 0;
                    rowS.C55 = 0;
                    rowS.C65 = 0;
                    rowS.C70 = "";
                    rowS.C81 = "";
                    rowS.C2 = 0;
                    rowS.C82 = "";
                    rowS.C84 = 0;
                    rowS.C85 = 0;
                    rowS.C86 = 0;
                    rowS.C87 = 0;
                    rowS.C3 = 0;
                    rowS.C4 = 0;
                    rowS.C112 = "";
                    rowS.C113 = "";
                    rowS.C114 = "";
                    rowS.C115 = "";
                    rowS.C121 = "";
                    rowS.C122 = "";
                    rowS.C123 = "";
                    rowS.C124 = "";
                    rowS.C125 = 0;
                    rowS.C131 = "";
                    rowS.C132 = "";
                    rowS.C133 = "";
                    rowS.C134 = "";
                    rowS.C135 = 0;
                    rowS.C141 = "";
                    rowS.C142 = "";
                    rowS.C143 = "";
                    rowS.C144 = "";
                    rowS.C145 = 0;
                    rowS.C151 = "";
                    rowS.C152 = "";
                    rowS.C153 = "";
                    rowS.C154 = "";
                    rowS.C155 = 0;
                    rowS.C161 = "";
                    rowS.C162 = "";
                    rowS.C163 = "";
                    rowS.C164 = "";
                    rowS.C165 = 0;
                    rowS.C170 = "";
                    rowS.C181 = "";
                    rowS.C182 = "";
                    rowS.C184 = 0;
                    rowS.C185 = 0;
                    rowS.C186 = 0;
                    rowS.C187 = 0;
                    rowS.C188 = "";
                    rowS.C189 = "";
                    rowS.C190 = "";
                    rowS.C191 = "";
                    rowS.C192 = "";
                    rowS.C193 = "";
                    rowS.EndEdit();
                }
                D.T.Tables["YZRIUK1"].Rows.Clear();
                #endregion

                #region ASSENN1
                // ASSENN1.C16 is set to 1, not 0. Every other listed column is reset to 0 or
                // empty, without conditions.
                dt = D.T.Tables["ASSENN1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.ASSENN1Row rowA = (DB.ASSENN1Row)dt.Rows[i];
                    rowA.BeginEdit();
                    rowA.C16 = 1;
                    rowA.C17 = 0;
                    rowA.C21 = "";
                    rowA.C23 = 0;
                    rowA.C24 = 0;
                    rowA.C25 = 0;
                    rowA.C26 = 0;
                    rowA.C31 = "";
                    rowA.C33 = 0;
                    rowA.C34 = 0;
                    rowA.C35 = 0;
                    rowA.C36 = 0;
                    rowA.C41 = "";
                    rowA.C42 = "";
                    rowA.C43 = "";
                    rowA.C44 = 0;
                    rowA.C45 = 0;
                    rowA.C51 = "";
                    rowA.C52 = "";
                    rowA.C53 = "";
                    rowA.C54 = 0;
                    rowA.C55 = 0;
                    rowA.C60 = "";
                    rowA.C2 = 0;
                    rowA.C112 = "";
                    rowA.C113 = "";
                    rowA.C114 = "";
                    rowA.C115 = "";
                    rowA.C121 = "";
                    rowA.C123 = 0;
                    rowA.C124 = 0;
                    rowA.C125 = 0;
                    rowA.C126 = 0;
                    rowA.C131 = "";
                    rowA.C133 = 0;
                    rowA.C134 = 0;
                    rowA.C135 = 0;
                    rowA.C136 = 0;
                    rowA.C141 = "";
                    rowA.C142 = "";
                    rowA.C143 = "";
                    rowA.C144 = 0;
                    rowA.C145 = 0;
                    rowA.C151 = "";
                    rowA.C152 = "";
                    rowA.C153 = "";
                    rowA.C154 = 0;
                    rowA.C155 = 0;
                    rowA.C160 = "";
                    rowA.C161 = "";
                    rowA.C162 = "";
                    rowA.C163 = "";
                    rowA.C164 = "";
                    rowA.EndEdit();
                }
                #endregion

                #region HIKYJU1
                // HIKYJU1 is reset without conditions; text columns are emptied and amount columns
                // zeroed.
                dt = D.T.Tables["HIKYJU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HIKYJU1Row rowK = (DB.HIKYJU1Row)dt.Rows[i];
                    rowK.BeginEdit();
                    rowK.C18 = 0;
                    rowK.C24 = 0;
                    rowK.C25 = 0;
                    rowK.C26 = 0;
                    rowK.C34 = 0;
                    rowK.C35 = 0;
                    rowK.C36 = 0;
                    rowK.C44 = 0;
                    rowK.C45 = 0;
                    rowK.C46 = 0;
                    rowK.C54 = 0;
                    rowK.C55 = 0;
                    rowK.C56 = 0;
                    rowK.C71 = 0;
                    rowK.C72 = 0;
                    rowK.C74 = "";
                    rowK.C75 = 0;
                    rowK.C76 = 0;
                    rowK.C77 = 0;
                    rowK.C79 = "";
                    rowK.C80 = 0;
                    rowK.C81 = 0;
                    rowK.C82 = 0;
                    rowK.C83 = "";
                    rowK.C112 = "";
                    rowK.C113 = "";
                    rowK.C114 = "";
                    rowK.C115 = "";
                    rowK.C121 = "";
                    rowK.C122 = "";
                    rowK.C123 = "";
                    rowK.C124 = 0;
                    rowK.C125 = 0;
                    rowK.C126 = 0;
                    rowK.C131 = "";
                    rowK.C132 = "";
                    rowK.C133 = "";
                    rowK.C134 = 0;
                    rowK.C135 = 0;
                    rowK.C136 = 0;
                    rowK.C141 = "";
                    rowK.C142 = "";
                    rowK.C143 = "";
                    rowK.C144 = 0;
                    rowK.C145 = 0;
                    rowK.C146 = 0;
                    rowK.C151 = "";
                    rowK.C152 = "";
                    rowK.C153 = "";
                    rowK.C154 = 0;
                    rowK.C155 = 0;
                    rowK.C156 = 0;
                    rowK.C161 = "";
                    rowK.C162 = "";
                    rowK.C171 = 0;
                    rowK.C172 = 0;
                    rowK.C174 = "";
                    rowK.C175 = 0;
                    rowK.C176 = 0;
                    rowK.C177 = 0;
                    rowK.C179 = "";
                    rowK.C180 = 0;
                    rowK.C181 = 0;
                    rowK.C182 = 0;
                    rowK.C183 = "";
                    rowK.C184 = "";
                    rowK.C185 = "";
                    rowK.C186 = "";
                    rowK.C187 = "";
                    rowK.C188 = "";
                    rowK.C189 = "";
                    rowK.EndEdit();
                }
                #endregion

                #region HIFUDO1
                // HIFUDO1 is reset without conditions in the same way, with text columns set to
                // string.Empty.
                dt = D.T.Tables["HIFUDO1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HIFUDO1Row rowD = (DB.HIFUDO1Row)dt.Rows[i];
                    rowD.BeginEdit();
                    rowD.C18 = 0;
                    rowD.C25 = 0;
                    rowD.C26 = 0;
                    rowD.C27 = 0;
                    rowD.C35 = 0;
                    rowD.C36 = 0;
                    rowD.C37 = 0;
                    rowD.C45 = 0;
                    rowD.C46 = 0;
                    rowD.C47 = 0;
                    rowD.C55 = 0;
                    rowD.C56 = 0;
                    rowD.C57 = 0;
                    rowD.C65 = 0;
                    rowD.C66 = 0;
                    rowD.C67 = 0;
                    rowD.C73 = string.Empty;
                    rowD.C112 = string.Empty;
                    rowD.C113 = string.Empty;
                    rowD.C114 = string.Empty;
                    rowD.C115 = string.Empty;
                    rowD.C117 = string.Empty;
                    rowD.C121 = string.Empty;
                    rowD.C122 = string.Empty;
                    rowD.C123 = string.Empty;
                    rowD.C124 = string.Empty;
                    rowD.C125 = 0;
                    rowD.C126 = 0;
                    rowD.C127 = 0;
                    rowD.C131 = string.Empty;
                    rowD.C132 = string.Empty;
                    rowD.C133 = string.Empty;
                    rowD.C134 = string.Empty;
                    rowD.C135 = 0;
                    rowD.C136 = 0;
                    rowD.C137 = 0;
                    rowD.C141 = string.Empty;
                    rowD.C142 = string.Empty;
                    rowD.C143 = string.Empty;
                    rowD.C144 = string.Empty;
                    rowD.C145 = 0;
                    rowD.C146 = 0;
                    rowD.C147 = 0;
                    rowD.C151 = string.Empty;
                    rowD.C152 = string.Empty;
                    rowD.C153 = string.Empty;
                    rowD.C154 = string.Empty;
                    rowD.C155 = 0;
                    rowD.C156 = 0;
                    rowD.C157 = 0;
                    rowD.C161 = string.Empty;
                    rowD.C162 = string.Empty;
                    rowD.C163 = string.Empty;
                    rowD.C164 = string.Empty;
                    rowD.C165 = 0;
                    rowD.C166 = 0;
                    rowD.C167 = 0;
                    rowD.C171 = string.Empty;
                    rowD.C172 = string.Empty;
                    rowD.C173 = string.Empty;
                    rowD.C174 = 0;
                    rowD.C175 = 0;
                    rowD.C176 = string.Empty;
                    rowD.C177 = string.Empty;
                    rowD.C178 = string.Empty;
                    rowD.C179 = string.Empty;
                    rowD.C180 = string.Empty;
                    rowD.EndEdit();
                }
                #endregion

                #region GHOTEI
                // Keyed fields in the GHOTEI, GHKYJU and GHAITO groups come in four copies chosen
                // by a prefix p: k = 0 gives no prefix and k = 1..3 give "1" to "3". So suffix
                // "1_1_2" expands to GHOTEI_T_1_1_2, GHOTEI_T_11_1_2, GHOTEI_T_21_1_2 and
                // GHOTEI_T_31_1_2. Only the unprefixed GHOTEI_T_1_1_1 is set to "0"; its three
                // prefixed copies are deleted.
                D["GHOTEI_T_1_1_1"].SS = "0";
                D.DeleteValue("GHOTEI_T_11_1_1");
                D.DeleteValue("GHOTEI_T_21_1_1");
                D.DeleteValue("GHOTEI_T_31_1_1");
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    foreach (string f in new[] { "1_1_2", "1_1_3", "1_1_4", "1_1_5", "1_1_6", "1_1_7" })
                        D.DeleteValue(string.Format("GHOTEI_T_{0}{1}", p, f));
                }
                // These six suffixes are deleted only for k = 1..3, so the unprefixed
                // GHOTEI_T_1_1_9 through GHOTEI_T_1_1_14 are not deleted.
                for (int k = 1; k <= 3; k++)
                {
                    foreach (string f in new[] { "1_1_9", "1_1_10", "1_1_11", "1_1_12", "1_1_13", "1_1_14" })
                        D.DeleteValue(string.Format("GHOTEI_T_{0}{1}", k, f));
                }
                // 2_1_1 to 2_1_9 are marked Derived for every prefix: nine fields each, 36 in all.
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    for (int c = 1; c <= 9; c++)
                        D[string.Format("GHOTEI_T_{0}2_1_{1}", p, c)].A = FieldAttribute.Derived;
                }
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    foreach (string f in new[] { "2_1_10", "2_1_11", "2_2_1" })
                        D.DeleteValue(string.Format("GHOTEI_T_{0}{1}", p, f));
                }
                // 3_1_1 to 3_1_6 are marked Derived for every prefix: six fields each, 24 in all.
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    for (int c = 1; c <= 6; c++)
                        D[string.Format("GHOTEI_T_{0}3_1_{1}", p, c)].A = FieldAttribute.Derived;
                }
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    D.DeleteValue(string.Format("GHOTEI_T_{0}3_2_1", p));
                }
                // GHOTEI_T_{p}4_{r}_{c} is marked Derived for rows r = 1..4 and columns c = 1..10,
                // except column 9, which stops at row 2. That gives 40 − 2 = 38 fields per prefix
                // and 152 across the four prefixes.
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    for (int c = 1; c <= 10; c++)
                    {
                        for (int r = 1; r <= 4; r++)
                        {
                            // 9列目は2行目まで
                            if (c == 9 && r > 2) continue;
                            D[string.Format("GHOTEI_T_{0}4_{1}_{2}", p, r, c)].A = FieldAttribute.Derived;
                        }
                    }
                }
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    foreach (string f in new[] { "4_5_1", "4_5_2", "4_5_3", "4_5_4", "4_5_5", "4_6_1" })
                        D.DeleteValue(string.Format("GHOTEI_T_{0}{1}", p, f));
                }
                // 5_1_1 to 5_1_4 and, below, 6_1_1 to 6_1_4 are marked Derived for every prefix,
                // while 5_2_1 and 6_2_1 are deleted for every prefix.
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    for (int c = 1; c <= 4; c++)
                        D[string.Format("GHOTEI_T_{0}5_1_{1}", p, c)].A = FieldAttribute.Derived;
                }
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    D.DeleteValue(string.Format("GHOTEI_T_{0}5_2_1", p));
                }
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    for (int c = 1; c <= 4; c++)
                        D[string.Format("GHOTEI_T_{0}6_1_{1}", p, c)].A = FieldAttribute.Derived;
                }
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    D.DeleteValue(string.Format("GHOTEI_T_{0}6_2_1", p));
                }
                // 7_1_1 to 7_1_4 and 7_2_2 are marked Derived for all four prefixes. The lines
                // after this loop then delete 7_2_2 for the prefixes 1 to 3, so only the
                // unprefixed GHOTEI_T_7_2_2 escapes deletion, and 7_2_1 is deleted for every
                // prefix.
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    foreach (string f in new[] { "7_1_1", "7_1_2", "7_1_3", "7_1_4", "7_2_2" })
                        D[string.Format("GHOTEI_T_{0}{1}", p, f)].A = FieldAttribute.Derived;
                }
                D.DeleteValue("GHOTEI_T_17_2_2");
                D.DeleteValue("GHOTEI_T_27_2_2");
                D.DeleteValue("GHOTEI_T_37_2_2");
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    D.DeleteValue(string.Format("GHOTEI_T_{0}7_2_1", p));
                }
                #endregion

                #region GHFUDO
                // Unlike GHOTEI and GHKYJU, GHFUDO_T_1_1_1 is deleted rather than set to "0". The
                // 1_1_5 field is deleted only in its 11, 21 and 31 copies.
                D.DeleteValue("GHFUDO_T_1_1_1");
                D.DeleteValue("GHFUDO_T_11_1_1");
                D.DeleteValue("GHFUDO_T_21_1_1");
                D.DeleteValue("GHFUDO_T_31_1_1");
                D.DeleteValue("GHFUDO_T_11_1_5");
                D.DeleteValue("GHFUDO_T_21_1_5");
                D.DeleteValue("GHFUDO_T_31_1_5");
                // GHFUDO builds the block number directly instead of adding a prefix. 1 + 10k
                // gives 1, 11, 21, 31, and 2 + 10k gives 2, 12, 22, 32. So k = 1 deletes
                // GHFUDO_T_11_1_2 and its siblings and marks sixteen fields such as
                // GHFUDO_T_12_1_1 as Derived.
                for (int k = 0; k <= 3; k++)
                {
                    string no = (1 + 10 * k).ToString();
                    foreach (string f in new[] { "_1_2", "_1_3", "_1_7", "_1_8", "_1_9", "_1_10" })
                        D.DeleteValue("GHFUDO_T_" + no + f);
                    no = (2 + 10 * k).ToString();
                    foreach (string f in new[] { "_1_1", "_2_1", "_3_1", "_1_2", "_2_2", "_3_2", "_1_3", "_2_3",
                        "_4_1", "_5_1", "_6_1", "_4_2", "_5_2", "_6_2", "_4_3", "_5_3" })
                        D["GHFUDO_T_" + no + f].A = FieldAttribute.Derived;
                }
                D.DeleteValue("GHFUDO_T_3_1_1");
                D.DeleteValue("GHFUDO_T_13_1_1");
                D.DeleteValue("GHFUDO_T_23_1_1");
                D.DeleteValue("GHFUDO_T_33_1_1");
                #endregion

                #region GHKYJU
                // As in GHOTEI, only GHKYJU_T_1_1_1 is set to "0" and its three prefixed copies
                // are deleted. The next loop also deletes 3_1_1 for every prefix.
                D["GHKYJU_T_1_1_1"].SS = "0";
                D.DeleteValue("GHKYJU_T_11_1_1");
                D.DeleteValue("GHKYJU_T_21_1_1");
                D.DeleteValue("GHKYJU_T_31_1_1");
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    foreach (string f in new[] { "1_1_2", "1_1_3", "1_1_4", "1_1_5", "1_1_6", "1_1_7", "3_1_1" })
                        D.DeleteValue(string.Format("GHKYJU_T_{0}{1}", p, f));
                }
                // 1_1_9 is deleted only in its prefixed copies 11, 21 and 31; the unprefixed
                // GHKYJU_T_1_1_9 is left.
                D.DeleteValue("GHKYJU_T_11_1_9");
                D.DeleteValue("GHKYJU_T_21_1_9");
                D.DeleteValue("GHKYJU_T_31_1_9");
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    // 41 suffixes per prefix, 164 keyed fields in all, are marked Derived.
                    foreach (string f in new[] {
                        "2_1_1", "2_1_2", "2_2_1", "2_2_2", "2_3_1", "2_3_2", "2_4_1", "2_5_1",
                        "2_1_3", "2_1_4", "2_2_3", "2_2_4", "2_3_3", "2_3_4", "2_4_2", "2_5_2",
                        "2_1_5", "2_1_6", "2_2_5", "2_2_6", "2_3_5", "2_3_6", "2_4_3", "2_5_3",
                        "2_1_7", "2_1_8", "2_2_7", "2_2_8", "2_3_7", "2_3_8", "2_4_4", "2_5_4",
                        "2_11_1", "2_6_1", "2_6_2", "2_7_1", "2_7_2", "2_8_1", "2_8_2", "2_9_1", "2_10_1" })
                        D[string.Format("GHKYJU_T_{0}{1}", p, f)].A = FieldAttribute.Derived;
                }
                #endregion

                #region HAITOU1
                // HAITOU1 is reset without conditions: amounts are zeroed, the listed A_ codes are
                // forced to 4 and the text columns are emptied.
                dt = D.T.Tables["HAITOU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.HAITOU1Row rowT = (DB.HAITOU1Row)dt.Rows[i];
                    rowT.BeginEdit();
                    rowT.C19 = 0;
                    rowT.C26 = 0;
                    rowT.C29 = 0;
                    rowT.A_C27 = 4;
                    rowT.C58 = 0;
                    rowT.A_C28 = 4;
                    rowT.A_C51 = 4;
                    rowT.A_C31 = 4;
                    rowT.A_C32 = 4;
                    rowT.A_C33 = 4;
                    rowT.A_C52 = 4;
                    rowT.A_C34 = 4;
                    rowT.A_C35 = 4;
                    rowT.A_C36 = 4;
                    rowT.A_C53 = 4;
                    rowT.A_C37 = 4;
                    rowT.A_C38 = 4;
                    rowT.A_C39 = 4;
                    rowT.A_C40 = 4;
                    rowT.A_C41 = 4;
                    rowT.C112 = "";
                    rowT.C113 = "";
                    rowT.C114 = "";
                    rowT.C115 = "";
                    rowT.C121 = "";
                    rowT.C122 = "";
                    rowT.C123 = 0;
                    rowT.C124 = "";
                    rowT.C125 = 0;
                    rowT.C126 = 0;
                    rowT.C127 = 0;
                    rowT.C158 = 0;
                    rowT.C128 = 0;
                    rowT.C129 = 0;
                    rowT.C154 = "";
                    rowT.C131 = 0;
                    rowT.C132 = 0;
                    rowT.C133 = 0;
                    rowT.C155 = "";
                    rowT.C134 = 0;
                    rowT.C135 = 0;
                    rowT.C136 = 0;
                    rowT.C156 = "";
                    rowT.C137 = 0;
                    rowT.C138 = 0;
                    rowT.C139 = 0;
                    rowT.C140 = 0;
                    rowT.C141 = 0;
                    rowT.C142 = "";
                    rowT.C157 = "";
                    rowT.C147 = "";
                    rowT.C148 = "";
                    rowT.C149 = "";
                    rowT.C150 = "";
                    rowT.C151 = "";
                    rowT.C152 = "";
                    rowT.C153 = "";
                    rowT.EndEdit();
                }
                #endregion

                #region GHAITO
                // For every prefix the 19 listed suffixes are deleted. 3_2_1 is deleted only for k
                // = 1..3, so the unprefixed GHAITO_T_3_2_1 is not deleted.
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    foreach (string f in new[] {
                        "1_1_1", "1_1_2", "1_1_3", "1_1_4", "1_1_5", "1_1_6", "1_1_7", "1_1_8",
                        "1_1_9", "1_1_10", "1_1_11", "1_1_12", "1_1_13", "1_1_14", "1_1_15", "1_1_16",
                        "1_1_23", "1_1_25", "1_1_27" })
                        D.DeleteValue(string.Format("GHAITO_T_{0}{1}", p, f));
                    if (k != 0)
                    {
                        D.DeleteValue(string.Format("GHAITO_T_{0}3_2_1", p));
                    }
                }
                // 1_1_18 is deleted only in its prefixed copies; the unprefixed GHAITO_T_1_1_18 is
                // left.
                D.DeleteValue("GHAITO_T_11_1_18");
                D.DeleteValue("GHAITO_T_21_1_18");
                D.DeleteValue("GHAITO_T_31_1_18");
                // 30 suffixes per prefix, 120 keyed fields in all, are marked Derived.
                for (int k = 0; k <= 3; k++)
                {
                    string p = k == 0 ? string.Empty : k.ToString();
                    foreach (string f in new[] {
                        "2_1_1", "2_1_2", "2_1_3", "2_1_4", "2_1_5", "2_2_1", "2_2_2",
                        "2_3_1", "2_3_2", "2_3_3", "2_3_4", "2_3_5", "2_4_1", "2_4_2", "2_4_3",
                        "2_5_1", "2_5_2", "2_5_3", "2_5_4", "2_5_5", "2_6_1", "2_6_2",
                        "2_7_1", "2_7_2", "2_7_3", "2_7_4", "2_7_5", "2_8_1", "2_8_2", "2_8_3" })
                        D[string.Format("GHAITO_T_{0}{1}", p, f)].A = FieldAttribute.Derived;
                }
                // The 3_1_1 and 3_1_2 deletions touch only the prefixed copies 13, 23 and 33,
                // leaving GHAITO_T_3_1_1 and GHAITO_T_3_1_2.
                D.DeleteValue("GHAITO_T_13_1_1");
                D.DeleteValue("GHAITO_T_23_1_1");
                D.DeleteValue("GHAITO_T_33_1_1");
                D.DeleteValue("GHAITO_T_13_1_2");
                D.DeleteValue("GHAITO_T_23_1_2");
                D.DeleteValue("GHAITO_T_33_1_2");
                #endregion

                #region 【非入-入申】NIPPAN1
                // NIPPAN1 forces most of its A_ codes to 4. C51–C56 follow the two-way rule: code
                // 3 becomes 4 with the value kept, code 2 zeroes the value, and any other code
                // leaves both.
                dt = D.T.Tables["NIPPAN1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.NIPPAN1Row rows2 = (DB.NIPPAN1Row)dt.Rows[i];
                    rows2.BeginEdit();
                    rows2.A_C11 = 4;
                    rows2.A_C12 = 4;
                    rows2.A_C13 = 4;
                    rows2.A_C14 = 4;
                    rows2.A_C15 = 4;
                    rows2.A_C16 = 4;

                    rows2.A_C21 = 4;
                    rows2.A_C22 = 4;
                    rows2.A_C23 = 4;
                    rows2.A_C24 = 4;
                    rows2.A_C25 = 4;
                    rows2.A_C26 = 4;

                    rows2.C34 = 0;  // 開始/住宅借入金等特別控除の計算の明細（年初作成分）区分で使用

                    rows2.A_C35 = 4;  // IFELSE(D(KOBETU4_1_5)!=0,9)*2
                    rows2.A_C36 = 4;  // IFELSE(D(KOBETU4_1_11)!=0,9)*1

                    rows2.A_C41 = 4;
                    rows2.A_C42 = 4;
                    rows2.A_C43 = 4;
                    rows2.A_C44 = 4;
                    rows2.A_C45 = 4;
                    rows2.A_C46 = 4;
                    if (rows2.A_C51 == 3)
                    {
                        rows2.A_C51 = 4;
                    }
                    else if (rows2.A_C51 == 2)
                    {
                        rows2.C51 = 0;
                    }
                    if (rows2.A_C52 == 3)
                    {
                        rows2.A_C52 = 4;
                    }
                    else if (rows2.A_C52 == 2)
                    {
                        rows2.C52 = 0;
                    }
                    if (rows2.A_C53 == 3)
                    {
                        rows2.A_C53 = 4;
                    }
                    else if (rows2.A_C53 == 2)
                    {
                        rows2.C53 = 0;
                    }
                    if (rows2.A_C54 == 3)
                    {
                        rows2.A_C54 = 4;
                    }
                    else if (rows2.A_C54 == 2)
                    {
                        rows2.C54 = 0;
                    }
                    if (rows2.A_C55 == 3)
                    {
                        rows2.A_C55 = 4;
                    }
                    else if (rows2.A_C55 == 2)
                    {
                        rows2.C55 = 0;
                    }
                    if (rows2.A_C56 == 3)
                    {
                        rows2.A_C56 = 4;
                    }
                    else if (rows2.A_C56 == 2)
                    {
                        rows2.C56 = 0;
                    }
                    rows2.A_C61 = 4;
                    rows2.A_C62 = 4;
                    rows2.A_C63 = 4;
                    rows2.A_C64 = 4;
                    rows2.A_C65 = 4;
                    rows2.A_C66 = 4;
                    rows2.C67 = 0;
                    rows2.C68 = 0;
                    rows2.C69 = 0;
                    rows2.A_C70 = 4;

                    rows2.A_C71 = 4;
                    rows2.C73 = 0;
                    rows2.C78 = "";
                    rows2.C80 = 0;
                    rows2.C81 = 0;

                    // Only the row with VIEWIDX 1 gets the memo. The condition reads
                    // KKIHON_T_1_1_18 as rewritten at the start of this method and KKIHON_T_1_1_16
                    // as an integer. The pair 0 and 12 reads NNOTOK1 row VIEWIDX 2, column C90;
                    // any other pair reads NIPPAN1 row VIEWIDX 12, column C86. NIPPAN1 is
                    // processed before NNOTOK1, so C90 still holds its loaded value here.
                    if (rows2.VIEWIDX == 1)
                    {
                        // 令和4以前
                        if (D["KKIHON_T_1_1_18"].I == 0 && D["KKIHON_T_1_1_16"].I == 12)
                        {
                            // 令和４まで：給与・所得者用
                            rows2.C88 = MemoHantei("C90", "2", D.T.Tables["NNOTOK1"]);
                        }
                        else
                        {
                            // 令和５：入-入申/非入居者用
                            rows2.C88 = MemoHantei("C86", "12", D.T.Tables["NIPPAN1"]);
                        }
                    }
                    else
                    {
                        // Every NIPPAN1 row other than VIEWIDX 1 has C88 emptied, so after this
                        // pass the memo exists on at most that one row.
                        rows2.C88 = string.Empty;
                    }
                    rows2.EndEdit();
                }
                #endregion

                #region 【非入-入申】NNOTOK1
                // NNOTOK1 uses the same reset pattern as NIPPAN1, extended to eight columns
                // (C11–C18, C21–C28, C41–C48, C51–C58).
                dt = D.T.Tables["NNOTOK1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.NNOTOK1Row rows2 = (DB.NNOTOK1Row)dt.Rows[i];
                    rows2.BeginEdit();
                    rows2.A_C11 = 4;
                    rows2.A_C12 = 4;
                    rows2.A_C13 = 4;
                    rows2.A_C14 = 4;
                    rows2.A_C15 = 4;
                    rows2.A_C16 = 4;
                    rows2.A_C17 = 4;
                    rows2.A_C18 = 4;

                    rows2.A_C21 = 4;
                    rows2.A_C22 = 4;
                    rows2.A_C23 = 4;
                    rows2.A_C24 = 4;
                    rows2.A_C25 = 4;
                    rows2.A_C26 = 4;
                    rows2.A_C27 = 4;
                    rows2.A_C28 = 4;
                    rows2.C36 = 0;  // 開始/住宅借入金等特別控除の計算の明細（年初作成分）区分で使用

                    rows2.A_C37 = 4;  //  IFELSE(D(KOBETU4_1_5)!=0,9)*2
                    rows2.A_C38 = 4;  //  IFELSE(D(KOBETU4_1_11)!=0,9)*1
                    rows2.A_C41 = 4;
                    rows2.A_C42 = 4;
                    rows2.A_C43 = 4;
                    rows2.A_C44 = 4;
                    rows2.A_C45 = 4;
                    rows2.A_C46 = 4;
                    rows2.A_C47 = 4;
                    rows2.A_C48 = 4;
                    if (rows2.A_C51 == 3)
                    {
                        rows2.A_C51 = 4;
                    }
                    else if (rows2.A_C51 == 2)
                    {
                        rows2.C51 = 0;
                    }
                    if (rows2.A_C52 == 3)
                    {
                        rows2.A_C52 = 4;
                    }
                    else if (rows2.A_C52 == 2)
                    {
                        rows2.C52 = 0;
                    }
                    if (rows2.A_C53 == 3)
                    {
                        rows2.A_C53 = 4;
                    }
                    else if (rows2.A_C53 == 2)
                    {
                        rows2.C53 = 0;
                    }
                    if (rows2.A_C54 == 3)
                    {
                        rows2.A_C54 = 4;
                    }
                    else if (rows2.A_C54 == 2)
                    {
                        rows2.C54 = 0;
                    }
                    if (rows2.A_C55 == 3)
                    {
                        rows2.A_C55 = 4;
                    }
                    else if (rows2.A_C55 == 2)
                    {
                        rows2.C55 = 0;
                    }
                    if (rows2.A_C56 == 3)
                    {
                        rows2.A_C56 = 4;
                    }
                    else if (rows2.A_C56 == 2)
                    {
                        rows2.C56 = 0;
                    }
                    if (rows2.A_C57 == 3)
                    {
                        rows2.A_C57 = 4;
                    }
                    else if (rows2.A_C57 == 2)
                    {
                        rows2.C57 = 0;
                    }
                    if (rows2.A_C58 == 3)
                    {
                        rows2.A_C58 = 4;
                    }
                    else if (rows2.A_C58 == 2)
                    {
                        rows2.C58 = 0;
                    }
                    rows2.A_C61 = 4;  // 入居者氏名カナ区分
                    rows2.A_C62 = 4;  // 入居者氏名カナ
                    rows2.A_C63 = 4;  // 入居者氏名
                    rows2.A_C64 = 4;  // 入居住宅郵便番号
                    rows2.A_C65 = 4;  // 「控除対象調整額」入居住宅住所１区分
                    rows2.A_C66 = 4;  // 「控除対象調整額」入居住宅住所２区分
                    rows2.A_C67 = 4;  // 「控除対象調整額」入居住宅住所３区分
                    rows2.A_C68 = 4;  // 「控除対象調整額」入居住宅住所４区分
                    rows2.C69 = 0;  // （非居住者申告用）本年分適用 控除可能額
                    rows2.C70 = 0;  // （非居住者申告用）本年分適用 再控除額
                    rows2.C71 = 0;  // （非居住者申告用）本年分適用 翌年損益通算額
                    rows2.A_C72 = 4;
                    rows2.A_C73 = 4;  // 判定文

                    rows2.C75 = 0;
                    rows2.C82 = "";
                    rows2.C84 = 0;
                    rows2.C85 = 0;
                    rows2.C86 = 0;
                    rows2.C87 = 0;
                    rows2.C88 = 0;
                    rows2.C89 = string.Empty;
                    rows2.C90 = 0;
                    rows2.C91 = 0;

                    // Same selection as NIPPAN1.C88, writing C92 instead. This loop zeroes C90 on
                    // each NNOTOK1 row it visits. The amount read from the VIEWIDX 2 row is
                    // therefore whatever that row holds when the VIEWIDX 1 row is reached, which
                    // depends on the order of dt.Rows.
                    if (rows2.VIEWIDX == 1)
                    {
                        if (D["KKIHON_T_1_1_18"].I == 0 && D["KKIHON_T_1_1_16"].I == 12)
                        {
                            // 令和４まで：給与・所得者用
                            rows2.C92 = MemoHantei("C90", "2", D.T.Tables["NNOTOK1"]);
                        }
                        else
                        {
                            // 令和５：入-入申/非入居者用
                            rows2.C92 = MemoHantei("C86", "12", D.T.Tables["NIPPAN1"]);
                        }
                    }
                    else
                    {
                        rows2.C92 = string.Empty;
                    }
                    rows2.EndEdit();
                }
                #endregion
                #region NHOSYU1
                // NHOSYU1 has twelve groups, C11–C14 through C121–C124, and each loses one text
                // and three amounts. C152, C164, C166 and C167 are also reset.
                dt = D.T.Tables["NHOSYU1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.NHOSYU1Row rows2 = (DB.NHOSYU1Row)dt.Rows[i];
                    rows2.BeginEdit();
                    rows2.C11 = "";
                    rows2.C12 = 0;
                    rows2.C13 = 0;
                    rows2.C14 = 0;
                    rows2.C21 = "";
                    rows2.C22 = 0;
                    rows2.C23 = 0;
                    rows2.C24 = 0;
                    rows2.C31 = "";
                    rows2.C32 = 0;
                    rows2.C33 = 0;
                    rows2.C34 = 0;
                    rows2.C41 = "";
                    rows2.C42 = 0;
                    rows2.C43 = 0;
                    rows2.C44 = 0;
                    rows2.C51 = "";
                    rows2.C52 = 0;
                    rows2.C53 = 0;
                    rows2.C54 = 0;
                    rows2.C61 = "";
                    rows2.C62 = 0;
                    rows2.C63 = 0;
                    rows2.C64 = 0;
                    rows2.C71 = "";
                    rows2.C72 = 0;
                    rows2.C73 = 0;
                    rows2.C74 = 0;
                    rows2.C81 = "";
                    rows2.C82 = 0;
                    rows2.C83 = 0;
                    rows2.C84 = 0;
                    rows2.C91 = "";
                    rows2.C92 = 0;
                    rows2.C93 = 0;
                    rows2.C94 = 0;
                    rows2.C101 = "";
                    rows2.C102 = 0;
                    rows2.C103 = 0;
                    rows2.C104 = 0;
                    rows2.C111 = "";
                    rows2.C112 = 0;
                    rows2.C113 = 0;
                    rows2.C114 = 0;
                    rows2.C121 = "";
                    rows2.C122 = 0;
                    rows2.C123 = 0;
                    rows2.C124 = 0;
                    rows2.C152 = 0;  // 翌年において控除しきれない金額
                    rows2.C164 = "";
                    rows2.C166 = 0;
                    rows2.C167 = 0;
                    rows2.EndEdit();
                }
                #endregion

                #region 【非入-入申】NHAITO1
                // 記事コメント
                D["NHAITO_T_1_1_2"].A = FieldAttribute.Derived;
                //建物取得対価１【4（四捨五入）】
                D["NHAITO_T_2_1_2"].A = FieldAttribute.Derived;
                //建物取得対価２【4（四捨五入）】
                D["NHAITO_T_2_1_3"].A = FieldAttribute.Derived;
                //農地等取得対価１【4（四捨五入）】
                D["NHAITO_T_2_1_4"].A = FieldAttribute.Derived;
                //農地等取得対価２【4（四捨五入）】
                D["NHAITO_T_2_1_5"].A = FieldAttribute.Derived;
                //居住年月日転記年月日
                D.DeleteValue("NHAITO_T_2_1_7");
                // In the NHAITO group, 2_1_2–2_1_5 only change attribute, while 2_1_7–2_1_9,
                // 3_7_2, 5_1_1, 6_1_1 and 6_1_2 are deleted outright.
                D.DeleteValue("NHAITO_T_2_1_8");
                D.DeleteValue("NHAITO_T_2_1_9");

                // 居住用フラグ
                D["NHAITO_T_3_2_1"].A = FieldAttribute.Derived;
                D["NHAITO_T_3_3_1"].A = FieldAttribute.Derived;
                D["NHAITO_T_3_3_2"].A = FieldAttribute.Derived;
                // 取得年月日年
                D["NHAITO_T_3_4_1"].A = FieldAttribute.Derived;
                // 取得年月日月
                D["NHAITO_T_3_4_2"].A = FieldAttribute.Derived;
                D["NHAITO_T_3_5_1"].A = FieldAttribute.Derived;

                D.DeleteValue("NHAITO_T_3_7_2");
                // 家屋控除
                D["NHAITO_T_4_1_2"].A = FieldAttribute.Derived;
                // 家屋控除
                D["NHAITO_T_4_1_3"].A = FieldAttribute.Derived;
                // 今回訂正後の額
                D.DeleteValue("NHAITO_T_5_1_1");
                D.DeleteValue("NHAITO_T_6_1_1");
                D.DeleteValue("NHAITO_T_6_1_2");
                #endregion

                #region 【従たる給与情報】シート
                // 従たる給与情報シートの、提出日年、提出日月、提出日日用の
                // データを繰り越したときに解放する。
                D.DeleteValue("X_TEISYUTSUDAYyy");
                D.DeleteValue("X_TEISYUTSUDAYmm");
                D.DeleteValue("X_TEISYUTSUDAYdd");
                #endregion

                #region【『地域集中情報』画面】
                // サイクル
                D.DeleteValue("KZDAIR_T_1_1_2");
                // 対象地域
                D.DeleteValue("KZDAIR_T_1_1_3");
                // 給与支払日等
                D.DeleteValue("KZDAIR_T_1_1_4");
                // Of KZDAIR_T_1_1_*, fields 2–4 are deleted, and 5–11 and 16–18 are marked
                // Derived. Fields 12–15 are not touched.
                D["KZDAIR_T_1_1_5"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_6"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_7"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_8"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_9"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_10"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_11"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_16"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_17"].A = FieldAttribute.Derived;
                D["KZDAIR_T_1_1_18"].A = FieldAttribute.Derived;
                // 給与１
                D.DeleteValue("KZDAIR_T_2_1_3");
                // 給与２
                D.DeleteValue("KZDAIR_T_2_1_4");
                // 給与３
                D.DeleteValue("KZDAIR_T_2_1_5");
                // 給与合計
                D["KZDAIR_T_2_1_6"].A = FieldAttribute.Derived;
                // 給与１年税額
                D["KZDAIR_T_2_1_7"].A = FieldAttribute.Derived;
                // 給与２年税額
                D["KZDAIR_T_2_1_8"].A = FieldAttribute.Derived;
                // 給与３年税額
                D["KZDAIR_T_2_1_9"].A = FieldAttribute.Derived;
                // 給与４年税額（毎年繰り越し）
                D["KZDAIR_T_2_1_10"].A = FieldAttribute.Derived;

                // |--------------
                // | 報酬、料金、契約金及び賞金の支払調書
                // |--------------
                D.DeleteValue("KZDAIR_T_5_1_102");
                // Row 1 of block 5 loses only columns 102 and 3. Each of rows 2, 3 and 4 loses the
                // same eight columns: 102, 3, 4, 5, 106, 7, 8 and 9.
                D.DeleteValue("KZDAIR_T_5_1_3");
                // 正規職員
                D.DeleteValue("KZDAIR_T_5_2_102");
                D.DeleteValue("KZDAIR_T_5_2_3");
                D.DeleteValue("KZDAIR_T_5_2_4");
                D.DeleteValue("KZDAIR_T_5_2_5");
                D.DeleteValue("KZDAIR_T_5_2_106");
                D.DeleteValue("KZDAIR_T_5_2_7");
                D.DeleteValue("KZDAIR_T_5_2_8");
                D.DeleteValue("KZDAIR_T_5_2_9");
                // 正規職員以外
                D.DeleteValue("KZDAIR_T_5_3_102");
                D.DeleteValue("KZDAIR_T_5_3_3");
                D.DeleteValue("KZDAIR_T_5_3_4");
                D.DeleteValue("KZDAIR_T_5_3_5");
                D.DeleteValue("KZDAIR_T_5_3_106");
                D.DeleteValue("KZDAIR_T_5_3_7");
                D.DeleteValue("KZDAIR_T_5_3_8");
                D.DeleteValue("KZDAIR_T_5_3_9");
                // バイト等
                D.DeleteValue("KZDAIR_T_5_4_102");
                D.DeleteValue("KZDAIR_T_5_4_3");
                D.DeleteValue("KZDAIR_T_5_4_4");
                D.DeleteValue("KZDAIR_T_5_4_5");
                D.DeleteValue("KZDAIR_T_5_4_106");
                D.DeleteValue("KZDAIR_T_5_4_7");
                D.DeleteValue("KZDAIR_T_5_4_8");
                D.DeleteValue("KZDAIR_T_5_4_9");
                // KZDAIR_T_5_9_11 is marked Derived unconditionally. 5_9_102 and 5_9_3 become
                // Derived only when their current attribute is Number or Indicator, and any other
                // attribute is left as it is.
                D["KZDAIR_T_5_9_11"].A = FieldAttribute.Derived;
                // 対象金額
                if (D["KZDAIR_T_5_9_102"].A == FieldAttribute.Number) D["KZDAIR_T_5_9_102"].A = FieldAttribute.Derived;
                else if (D["KZDAIR_T_5_9_102"].A == FieldAttribute.Indicator) D["KZDAIR_T_5_9_102"].A = FieldAttribute.Derived;
                // 対象金額
                if (D["KZDAIR_T_5_9_3"].A == FieldAttribute.Number) D["KZDAIR_T_5_9_3"].A = FieldAttribute.Derived;
                else if (D["KZDAIR_T_5_9_3"].A == FieldAttribute.Indicator) D["KZDAIR_T_5_9_3"].A = FieldAttribute.Derived;
                // 対象金額
                D.DeleteValue("KZDAIR_T_5_9_4");
                // 対象金額
                D.DeleteValue("KZDAIR_T_5_9_5");
                // 対象金額
                D.DeleteValue("KZDAIR_T_5_10_102");
                // 対象金額
                D.DeleteValue("KZDAIR_T_5_10_3");
                // 対象金額
                D.DeleteValue("KZDAIR_T_5_10_4");
                // 対象金額
                D.DeleteValue("KZDAIR_T_5_10_5");
                // 対象金額
                D.DeleteValue("KZDAIR_T_5_11_6");

                // |--------------
                // | 合計
                // |--------------
                // 合計
                D.DeleteValue("KZDAIR_T_8_1_2");
                // 支払の対象者の月数
                D.DeleteValue("KZDAIR_T_8_1_3");
                // 給与合計年税額
                D.DeleteValue("KZDAIR_T_8_1_4");
                // 報酬合計年税額
                D.DeleteValue("KZDAIR_T_8_1_5");
                // 所得税控除計
                D["KZDAIR_T_8_1_9"].SS = "0";
                // 住民税控除計
                D["KZDAIR_T_8_1_10"].SS = "0";
                // 給与・報酬合計年税額
                D.DeleteValue("KZDAIR_T_8_1_6");
                // 給与・報酬合計年税額（対象となる所得税額）
                D.DeleteValue("KZDAIR_T_8_1_11");
                // 対象金額
                D["KZDAIR_T_8_1_7"].A = FieldAttribute.Derived;
                #endregion

                #region【源泉徴収基本情報】
                //手書き日付
                D.DeleteValue("DKIHON_T_1_1_2");
                //フリガナ
                D.DeleteValue("DKIHON_T_1_1_4");
                #endregion
                #endregion

                // この関数内で定義したリレーションを削除する
                D.T.Relations.Clear();
            }
            catch
            {
                // On this path the relations added at the start of the method stay on D.T, because
                // their closing Clear sits at the end of the try body. The exception is rethrown
                // unchanged to Execute.
                throw;
            }
        }

        /// <summary>
        /// 第二段階
        /// </summary>
        public static void SecondKurikoshi(DataManager D, string X_Ban_)
        {
            // X_NENBUN is incremented by reading it as an integer and writing the text back; for
            // example, 7 becomes "8". Execute calls this after FirstKurikoshi, so the TAISYK1
            // checks against 6 and 7 there saw the old value.
            try
            {
                // 処年分を＋１する
                D["X_NENBUN"].SS = Convert.ToString(D["X_NENBUN"].I + 1);

                #region 【個別入力（二の本人調書）シート】
                // KOBETU4's C807–C847 are zeroed here rather than in FirstKurikoshi. Every KOBETU4
                // row is visited, including rows whose other columns were reset in the first
                // stage.
                DataTable dt;
                dt = D.T.Tables["KOBETU4"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU4Row row4 = (DB.KOBETU4Row)dt.Rows[i];
                    row4.BeginEdit();
                    row4.C807 = 0;  // 差引所得税額(再計算でセット）
                    row4.C817 = 0;  // 差引所得税額(再計算でセット）
                    row4.C827 = 0;  // 差引所得税額(再計算でセット）
                    row4.C837 = 0;  // 差引所得税額(再計算でセット）
                    row4.C847 = 0;  // 差引所得税額(再計算でセット）
                    row4.EndEdit();
                }
                // KOBETU5's C1029 and C1031 feed KOBETU1.C331 in FirstKurikoshi, so zeroing them
                // must stay after that stage. Swapping the stages in Execute would make C331 carry
                // 0.
                dt = D.T.Tables["KOBETU5"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DB.KOBETU5Row row5 = (DB.KOBETU5Row)dt.Rows[i];
                    row5.BeginEdit();
                    row5.C1029 = 0;  // 【繰越用】社会保険特別控除額
                    row5.C1031 = 0;  // 【繰越用】申告特別控除額

                    row5.EndEdit();
                }
                #endregion
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 後処理
        /// </summary>
        public static void PostKurikoshi(DataManager D, int orgNenbun)
        {
            // Rows are visited in VIEWIDX order through Select. Execute passes the pre-increment
            // X_NENBUN as the second argument.
            foreach (DB.KOBETU2Row row2 in D.T.Tables["KOBETU2"].Select("", "VIEWIDX"))
            {
                row2.BeginEdit();
                // try/finally makes sure EndEdit runs even when a cast below throws, so the row is
                // not left in edit mode. The exception still propagates to Execute.
                try
                {
                    for (int j = 0; j <= 9; j++)
                    {
                        // For each of ten slots j = 0..9 the three columns are 20 apart. For
                        // example, j = 0 uses C440, C1520 and C1539, and j = 2 uses C480, C1560
                        // and C1579.
                        var sft = string.Format("C{0}", 440 + 20 * j);
                        var f1520 = string.Format("C{0}", 1520 + 20 * j);
                        var f1539 = string.Format("C{0}", 1539 + 20 * j);
                        int shotoku = (int)row2[sft];
                        // C440 + 20j is unboxed as int, so it must hold an Int32. A value of
                        // exactly 29 clears the label "30歳未満又は70歳以上". A value from 15 to 28, or 69
                        // and above, sets that label, but only when C1520 + 20j is "○". For
                        // example, 20 with "○" gets the label, 20 without keeps its text, 29 loses
                        // the label, and 14 or 30–68 are untouched.
                        if (shotoku == 29 && row2[f1539].ToString() == "30歳未満又は70歳以上")
                        {
                            row2[f1539] = "";
                        }
                        if ((15 <= shotoku && shotoku < 29) || 69 <= shotoku)
                        {
                            if (row2[f1520].ToString() == "○")
                            {
                                row2[f1539] = "30歳未満又は70歳以上";
                            }
                        }
                    }
                }
                finally
                {
                    row2.EndEdit();
                }
            }
        }

        /// <summary>
        /// 再計算後処理
        /// </summary>
        /// <param name="D"></param>
        internal static void ProcessAfterCalculate(DataManager D, IDialogProgress dialog, MessageManager messageMan)
        {
            // The three tables are each sorted by VIEWIDX and paired by array index. The loop runs
            // once per KOBETU8 row, so KOBETU2 must have at least as many rows. KOBETU5 rows are
            // only passed to the Table_KOBETU checks.
            DataRow[] row2 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");
            DataRow[] row5 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");
            DataRow[] cs = D.T.Tables["KOBETU8"].Select("", "VIEWIDX");
            // flag records a change made by ClearFuyo, and foj any other change. Either one
            // triggers a single ForcedInvokeCalculate at the end, after every row has been
            // examined.
            bool flag = false, foj = false;
            for (int i = 0; i < cs.Length; i++)
            {
                DB.KOBETU2Row rows2 = (DB.KOBETU2Row)row2[i];
                DB.KOBETU8Row row8 = (DB.KOBETU8Row)cs[i];
                rows2.BeginEdit();
                row8.BeginEdit();
                try
                {
                    // 【８その２】の本年の繰戻し控除取扱区分、控除取扱区分をクリアする
                    if (ClearFuyo(row8, rows2))
                    {
                        flag = true;
                    }

                    // For s8a = 0..3 the flag column is C1763, C1793, C1823 or C1853, and the
                    // paired code column is C1758, C1788, C1818 or C1848. A flag byte of 1 paired
                    // with the int 16 is reset to 0. The unboxing casts require exactly these
                    // column types.
                    for (int s8a = 0; s8a <= 3; s8a++)
                    {
                        string s8ek = string.Format("C{0}", 1763 + 30 * s8a);
                        if ((byte)rows2[s8ek] == 1 &&
                           (int)rows2[string.Format("C{0}", 1758 + 30 * s8a)] == 16)
                        {
                            rows2[s8ek] = 0;
                            foj = true;
                        }
                    }
                }
                finally
                {
                    row8.EndEdit();
                    rows2.EndEdit();
                }
            }
            // Both Table_KOBETU checks run after the row loop, on the sorted arrays, even when
            // nothing was cleared above. A true result from either also forces the recalculation.
            if (Table_KOBETU.InputKafuCheckExecute(row2, row5, D, false))
            {
                foj = true;
            }
            if (Table_KOBETU.InputKinroCheckExecute(row2, row5, D, false))
            {
                foj = true;
            }
            if (flag || foj)
            {
                D.ForcedInvokeCalculate();
            }
        }

        /// <summary>
        /// 前年適用がしない場合に、【８その２】の本年の繰戻し控除取扱区分、控除取扱区分をクリアする
        /// </summary>
        /// <returns></returns>
        private static bool ClearFuyo(DB.KOBETU8Row row8, DB.KOBETU2Row row2)
        {
            // returnflag becomes true when C1950 or C1937 is emptied. ProcessAfterCalculate treats
            // true as a reason to recalculate.
            bool returnflag = false;

            // Nothing is checked unless C1937 is exactly "○"; an empty or different value returns
            // false right away.
            if (row8.C1937 == "○")  // ８その２適用フラグ
            {
                // 本年分の繰戻し控除取扱区分フラグ
                if (!string.IsNullOrEmpty(row8.C1950))
                {
                    // C1950 is split on '_'. The fourth part, minus its first character, is parsed
                    // as a column number; for example, a fourth part "C481" gives 481. Fewer than
                    // four parts or a non-numeric remainder makes the indexing or int.Parse throw.
                    // The exception leaves ProcessAfterCalculate after its finally block ends the
                    // row edits.
                    var frec = int.Parse(row8.C1950.Split('_')[3].Substring(1));
                    if (frec - 1742 < 0)
                    {
                        // Numbers below 1742 map to a dependent slot in steps of 20 from 441. For
                        // example, 481 gives (481 − 441) / 20 = 2, so C1575 must hold "4" or "5"
                        // for C1950 to be kept. Integer division truncates, so 481 through 500 all
                        // map to slot 2.
                        var f2 = (frec - 441) / 20;
                        var nstorew = row2[string.Format("C{0}", 1535 + 20 * f2)];
                        if (nstorew.ToString() != "4"
                            && nstorew.ToString() != "5")
                        {
                            row8.C1950 = "";  // 本年分の繰戻し控除取扱区分フラグ
                            returnflag = true;
                        }
                    }
                    else
                    {
                        // Numbers from 1742 map to a 30-column block. For example, 1772 gives
                        // (1772 − 1742) / 30 = 1, so C1791 must hold "8" or "9" for C1950 to be
                        // kept.
                        var m = (frec - 1742) / 30;
                        var nstorem = row2[string.Format("C{0}", 1761 + 30 * m)];
                        if (nstorem.ToString() != "8"
                            && nstorem.ToString() != "9")
                        {
                            row8.C1950 = "";
                            returnflag = true;
                        }
                    }
                }
                // C1937 survives only if some slot still qualifies: C1535 + 20j for j = 0..9
                // holding "4" or "5", or else C1761 + 30j for j = 0..3 holding "8" or "9". The
                // second scan is skipped when the first one finds a match. Values are compared
                // through ToString(), so numeric 4 and text "4" both match.
                var foj = false;
                for (int j = 0; j <= 9; j++)
                {
                    var nsstinmu = row2[string.Format("C{0}", 1535 + 20 * j)];
                    if (nsstinmu.ToString() == "4"
                        || nsstinmu.ToString() == "5")
                    {
                        foj = true;
                    }
                    if (foj)
                    {
                        break;
                    }
                }
                if (!foj)
                {
                    for (int j = 0; j <= 3; j++)
                    {
                        var nstsgkj = row2[string.Format("C{0}", 1761 + 30 * j)];
                        if (nstsgkj.ToString() == "8"
                            || nstsgkj.ToString() == "9")
                        {
                            foj = true;
                        }
                        if (foj)
                        {
                            break;
                        }
                    }
                }
                // With no qualifying slot, C1937 is emptied and true is returned, whether or not
                // C1950 was cleared above.
                if (!foj)
                {
                    row8.C1937 = "";
                    returnflag = true;
                }
            }
            return returnflag;
        }

        /// <summary>
        /// 扶養区分取得
        /// </summary>
        /// <returns></returns>
        private static string GetDependentFlag(DB.KOBETU2Row row2, int i, int nenbun)
        {
            // 年齢の取得
            int age = HoteiUtility.GetNenrei(row2[string.Format("C{0}", 443 + 20 * i)].ToString(), 
                (int)row2[string.Format("C{0}", 444 + 20 * i)], (int)row2[string.Format("C{0}", 445 + 20 * i)], (int)row2[string.Format("C{0}", 446 + 20 * i)], nenbun);
            // age comes from HoteiUtility.GetNenrei, given C443 + 20i as text, C444–C446 + 20i as
            // ints, and nenbun. str16 is "○" only when C449 + 20i is non-empty and age is under
            // 23.
            var str16 = row2[string.Format("C{0}", 449 + 20 * i)].ToString() != "" && age < 23 ? "○" : "";
            // The result table: C1533 + 20i "○" with str16 set gives "4", and "○" without it gives
            // "3". Otherwise, str16 empty gives "0" and str16 set gives "5". For example, i = 1
            // reads C463–C466, C469 and C1553.
            if (row2[string.Format("C{0}", 1533 + 20 * i)].ToString() == "○")
            {
                if (str16 != "")
                {
                    return "4";
                }
                return "3";
            }
            if (str16 != "○")
            {
                return "0";  // 扶養
            }
            return "5";
        }

        /// <summary>
        /// メモの文章で繰越判定を行う
        /// </summary>
        /// <param name="dt_"></param>
        /// <returns></returns>
        public static string MemoHantei(string HanteiField_, string ViewIDX_, DataTable dt_)
        {
            string returnS = string.Empty;
            try
            {
                // ViewIDX_ is appended to the filter without quotes, so callers pass digit text
                // such as "2" or "12". Only the first matching row is used, and no match leaves
                // the result empty.
                DataRow[] kNNOTOKRows_ = dt_.Select("VIEWIDX = " + ViewIDX_);
                if (kNNOTOKRows_.Length > 0)
                {
                    // The field is unboxed as decimal, so the column must hold a decimal and not
                    // DBNull. A non-zero amount is formatted with group separators, for example
                    // 1234567 as 1,234,567 under a culture that groups with commas, and a negative
                    // amount keeps its minus sign. Zero gives an empty string.
                    if ((decimal)kNNOTOKRows_[0][HanteiField_] != 0)
                    {
                        returnS = string.Format("前年の年末調整に基づき繰越した超過税額　{0}円", Convert.ToDecimal(kNNOTOKRows_[0][HanteiField_]).ToString("#,###,###,##0"));
                    }
                    else
                    {
                        returnS = string.Empty;
                    }
                }
            }
            catch
            {
                throw;
            }
            return returnS;
        }
    }
}
