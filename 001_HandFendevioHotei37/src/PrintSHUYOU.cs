/*
 * Turns a selection of employees into print drawings for one form and decides, record by record,
 * what each drawing prints. PrintSHUYOU makes one DrawSHUYOU per selected employee. It picks the
 * layout ID from X_NENBUN and the Nenbun print option, and can order the drawings by the
 * KSYAIN_D_1_C12 list. Assigning ViewIndex to a DrawSHUYOU fills eight DataRows slots from KSYAIN1
 * and the KOBETU tables. It also packs the qualifying dependents into gap-free rows and sets
 * MaxPageNo from their counts. JyokenPrint, registered as the condition handler, then sets
 * visibility, text, font and check marks for each output record. It uses those slots, the
 * configuration, the current page and flags that earlier records set, so the order of records in
 * the layout matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.FendevioCipher;

namespace Hand.Fendevio.Hotei37 {
    /// <summary>
    /// 主要
    /// </summary>
    class PrintSHUYOU : PrintClass {

        /// <summary>所属順出力ﾌﾗｸﾞ</summary>
        private Boolean isSortSyozoku = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintSHUYOU(string id_, DataManager dm_, Boolean isSortSyozoku_)
            : base(id_, dm_) {
            // Kept for SetSelectedItems(Boolean[]), which uses it to choose between ordering by
            // the affiliation list and plain VIEWIDX order.
            this.isSortSyozoku = isSortSyozoku_;
        }
        /// <summary>
        /// 指定対象（従業員選択画面）
        /// </summary>
        /// <param name="item_">対象ビューインデックス</param>
        public override void SetSelectedItems(int item_) {

            // GetDrawID is called for each drawing, so the layout ID follows X_NENBUN and the
            // Nenbun print option as they are when the selection is made. Every drawing shares
            // this DataManager and the same print module file name.
            DrawSHUYOU print = new DrawSHUYOU(GetDrawID(), "HoteiPrn37.dll", DataManager);

            // Setting ViewIndex runs SetViewIndex at once, so the drawing's DataRows and page
            // count are in place before it joins drawClasses.
            print.ViewIndex = item_;   // 対象ビューインデックス
            // リストに出力Ｈクラスを追加
            drawClasses.Add(print);
        }
        /// <summary>
        /// 指定対象（従業員選択画面：ALL）
        /// </summary>
        /// <param name="items_">対象件数</param>
        public override void SetSelectedItems(Boolean[] items_) {
            // 対象件数を調べます。
            DataRow[] dr = this.DataManager.T.Tables["KSYAIN1"].Select(string.Empty, "VIEWIDX");

            // データ指定
            if (items_.Length > 0) {
                // Both branches read items_ as parallel to dr, the KSYAIN1 rows sorted by VIEWIDX:
                // items_[j] selects dr[j]. The selection array must therefore be no longer than
                // that table.
                if (isSortSyozoku) {
                    // Each row of the returned two-dimensional list is one affiliation entry, and
                    // column 0 holds the code that is compared with an employee's C12 value.
                    String[,] syozoku = ListManager.GetList(this.DataManager, "KSYAIN_D_1_C12", "");
                    // Entries start at row index 2, so the first two rows of the list never form a
                    // group. The outer loop follows list order and the inner loop follows VIEWIDX
                    // order. Example: entries A then B with selected employees whose C12 are B, A,
                    // B give the A employee first, then both B employees in their VIEWIDX order.
                    for (int i = 2; i < syozoku.GetLength(0); i++) {
                        for (int j = 0; j < items_.Length; j++) {
                            // An employee is added once for each list entry whose column 0 equals
                            // its C12.
                            if (items_[j] && dr[j]["C12"].ToString() == syozoku[i, 0]) {
                                DrawSHUYOU print = new DrawSHUYOU(GetDrawID(), "HoteiPrn37.dll", DataManager);
                                // VIEWIDX is read from the matched row and unboxed to int, so the
                                // column must hold an int value.
                                print.ViewIndex = (int)(dr[j]["VIEWIDX"]);   // 対象ビューインデックス
                                // リストに出力Ｈクラスを追加
                                drawClasses.Add(print);
                            }
                        }
                    }
                    // A second pass appends the selected employees whose C12 is empty after all
                    // list groups, so unassigned employees print last.
                    for (int j = 0; j < items_.Length; j++) {
                        if (items_[j] && dr[j]["C12"].ToString() == "") {
                            DrawSHUYOU print = new DrawSHUYOU(GetDrawID(), "HoteiPrn37.dll", DataManager);
                            print.ViewIndex = (int)(dr[j]["VIEWIDX"]);   // 対象ビューインデックス
                            // リストに出力Ｈクラスを追加
                            drawClasses.Add(print);
                        }
                    }
                } else {
                    // Without affiliation ordering, the drawings follow the VIEWIDX order of dr.
                    for (int i = 0; i < items_.Length; i++) {
                        if (items_[i]) {
                            DrawSHUYOU print = new DrawSHUYOU(GetDrawID(), "HoteiPrn37.dll", DataManager);
                            print.ViewIndex = (int)(dr[i]["VIEWIDX"]);   // 対象ビューインデックス
                            // リストに出力Ｈクラスを追加
                            drawClasses.Add(print);
                        }
                    }
                }
            } else {

                // An empty selection array still yields one drawing, fixed at view index 1.
                DrawSHUYOU print = new DrawSHUYOU(GetDrawID(), "HoteiPrn37.dll", DataManager);

                // Index 1 goes through the same SetViewIndex path. If no KSYAIN1 row has VIEWIDX
                // 1, that path falls back to placeholder rows.
                print.ViewIndex = 1;   // 対象ビューインデックス
                // リストに出力Ｈクラスを追加
                drawClasses.Add(print);

            }

        }

        /// <summary>
        /// 帳票IDを取得する
        /// </summary>
        /// <returns>帳票ID</returns>
        private string GetDrawID() {

            // 年分が7未満の場合
            if (this.DataManager["X_NENBUN"].I < 7) {
                // Years below 7 always use the SHUYOU_2 layout, whatever the print option says.
                return "SHUYOU_2";
            }
            // Example: X_NENBUN 6 gives SHUYOU_2. X_NENBUN 7 gives SHUYOU_2 only when the Nenbun
            // option equals Omou, and SHUYOU otherwise. X_NENBUN 8 or more gives SHUYOU.
            if (this.DataManager["X_NENBUN"].I == 7) {
                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Nenbun == (int)HoteiUtility.Enum_PrintOption_Nenbun.Omou) {
                    return "SHUYOU_2";
                }
            }

            // ID, read by GetTargetIndex and JyokenPrint, compares against the exact string
            // SHUYOU_2. Any other returned ID takes the SHUYOU rules there.
            return "SHUYOU";
        }

        /// <summary>
        /// 【535050】
        /// 主な出力クラス
        /// </summary>
        private class DrawSHUYOU : DrawClass {

            /// <summary>
            /// ビューインデックス設定
            /// </summary>
            public int ViewIndex {
                // Write-only property: setting it rebuilds DataRows, the target dictionaries and
                // the page count through SetViewIndex.
                set {
                    SetViewIndex(value);
                }
            }
            /// <summary>
            /// Set in the constructor from the Nenbun option and set again by the DrawClass初期設定
            /// condition record. GetTargetIndex and the row builders run when ViewIndex is
            /// assigned, so they see the constructor's value.
            /// </summary>
            Boolean isPlusItinen;                        //【535050】加算設定が一年の場合がTRUE

            /// <summary>
            /// Becomes true when any of C409, C410, C428, C430, C691, C696 or C701 prints, and is
            /// never reset. PRINT_SYOGAI copies it, so that record has to come after those fields
            /// in the layout to see them.
            /// </summary>
            Boolean isSyogaiPrint = false;               //【535050】障害者が印刷されたらTRUE

            /// <summary>
            /// Spouse age returned by HoteiUtility.GetNenrei for C423 to C426 at year isNenbun. A
            /// value of -1 makes isHaigusyaName false, and with the one-year option so does 0.
            /// </summary>
            int isHaigusyaNenrei;                        // 【535050】　配偶者年齢計算値

            /// <summary>
            /// Year used for the spouse age and the printed year fields. It is X_NENBUN plus one
            /// when isPlusItinen holds, else X_NENBUN. Example: X_NENBUN 7 with the one-year option
            /// gives 8.
            /// </summary>
            int isNenbun;                                 // 【535050】　印刷年

            /// <summary>
            /// Raw X_NENBUN. MakeFuyoKojoD's age check and PRINT_SEIREKI use it, so those two
            /// ignore the one-year option.
            /// </summary>
            int nenbun;                                 // 【535050】　年分

            /// <summary>
            /// Set only by the DrawClass初期設定 record. KOBETU_D_2_C421 adds the amount limits on top
            /// of it before it decides whether the spouse prints.
            /// </summary>
            bool isHaigusyaName = false;                  // 【535050】配偶者の印刷

            /// <summary>
            /// Key is the packed position 0, 1, 2 and so on, and value is the source dependent slot
            /// 0 to 9. GetTargetIndex fills it together with isNensyoSum, and nonNensyoTargetIndex
            /// and isKojyoSum work the same way for 16 and over. Example: only slots 2 and 7
            /// qualify as under 16, giving {0→2, 1→7} and isNensyoSum 2.
            /// </summary>
            Dictionary<int, int> nensyoTargetIndex = new Dictionary<int, int>();
            // 【535050】16歳未満印刷の対象

            Dictionary<int, int> nonNensyoTargetIndex = new Dictionary<int, int>();
            // 【535050】16歳以上印刷の対象

            // 【535050】 16歳未満の扶養親族の出力総数
            int isNensyoSum = 0;
            // 【535050】 16歳以上の扶養親族の出力総数
            int isKojyoSum = 0;
            // 【535050】 配偶者の出力フラグ
            Boolean isPrintHaigusyaName = false;

            // 【535050】KOBETU_D_5_C1005
            decimal _KOBETU_D_5_C1005;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id_">帳票ID</param>
            /// <param name="printdll_">印刷モジュールDLLファイル名</param>
            /// <param name="dm_">データマネージャ</param>
            public DrawSHUYOU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_) {
                // 可変条件テキストを使用するためのコントロール登録
                onJudgeJyoken += new DrawClass.judgeJyoken(this.JyokenPrint);
                // ﾏｲﾅﾝﾊﾞｰﾃﾞｰﾀ取得
                onGetMynumber += new DrawClass.InvokeGetMynumber(GetMynumber);
                //【535050】加算設定が一年の場合がTRUE、ファンクションは「DrawClass」コンストラクタの後続処理
                isPlusItinen = (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Nenbun == (int)HoteiUtility.Enum_PrintOption_Nenbun.Plus_Itinen);
                // 【535050】　印刷年はシステムの年分と違う場合があるため+1をする
                isNenbun = isPlusItinen ? dm_["X_NENBUN"].I + 1 : dm_["X_NENBUN"].I;
                // Both year fields are fixed here. The DrawClass初期設定 record refreshes isPlusItinen
                // but neither year, so only the flag can change after construction.
                nenbun = dm_["X_NENBUN"].I;

            }

            /// <summary>
            /// ビューインデックス値設定
            /// </summary>
            /// <param name="value_">対象ビューインデックス</param>
            public void SetViewIndex(int value_) {

                // 全出力対象条件を設定
                if (DataManager != null && DataManager.T.Tables["KSYAIN1"].Rows.Count > 0) {
                    // MaxPageNo starts at 1 when KSYAIN1 has any row and is left untouched
                    // otherwise. Later steps only raise it through Math.Max, here and in
                    // MakeFuyoKojoD.
                    this.MaxPageNo = 1;
                }


                // Slot layout used by JyokenPrint: 0 KSYAIN1, 1 KOBETU2, 2 packed dependents aged
                // 16 and over, 3 packed dependents under 16, 4 packed D-section row, 5 KOBETU8, 6
                // KOBETU5, 7 KOBETU1. In field names, KOBETU_D_n reads slot n-1.
                this.DataRows = new DataRow[8][];

                // The integer is put straight into the filter text, which works because VIEWIDX is
                // compared as a number. The result is cast to the typed row array.
                DB.KSYAIN1Row[] kRows = (DB.KSYAIN1Row[])DataManager.T.Tables["KSYAIN1"].Select("VIEWIDX = " + value_, "VIEWIDX");
                this.DataRows[0] = kRows;

                // No employee has this view index. Every slot then gets its own one-row
                // placeholder with VIEWIDX 1, so lookups at row 0 still find a row and the form
                // prints blank data.
                if (this.DataRows[0].Length == 0) {
                    this.DataRows[0] = MakeNoDataRowKSYAIN1();
                    // Each MakeNoDataRowKOBETU2 call builds a new table, so slots 1 to 4 never
                    // share a placeholder row.
                    this.DataRows[1] = MakeNoDataRowKOBETU2();
                    this.DataRows[2] = MakeNoDataRowKOBETU2();
                    this.DataRows[3] = MakeNoDataRowKOBETU2();
                    this.DataRows[4] = MakeNoDataRowKOBETU2();
                    this.DataRows[5] = MakeNoDataRowKOBETU8();
                    this.DataRows[6] = MakeNoDataRowKOBETU5();
                    this.DataRows[7] = MakeNoDataRowKOBETU1();
                } else {

                    // Only the first matching employee is used. Its C1 is the VIEWIDX key into
                    // KOBETU2, and that KOBETU2 row's VIEWIDX then keys KOBETU5 and KOBETU1.
                    DB.KSYAIN1Row kRow = kRows[0];

                    // 個別親族
                    DB.KOBETU2Row[] kobetuRows = (DB.KOBETU2Row[])DataManager.T.Tables["KOBETU2"].Select("VIEWIDX = " + kRow.C1, "VIEWIDX");
                    // Dependent packing works from this first KOBETU2 row only, so at least one
                    // KOBETU2 row must exist for kRow.C1.
                    DB.KOBETU2Row kobetuRow = kobetuRows[0];
                    // Slot 1 keeps every KOBETU2 row for the key, not just the first one that
                    // packing uses.
                    this.DataRows[1] = kobetuRows;

                    //【535050】扶養親族の出力対象を取得
                    GetTargetIndex(kobetuRow);
                    // GetTargetIndex has to run before these three builders, because they read the
                    // two dictionaries it fills. MakeFuyoKojoD can also raise MaxPageNo before the
                    // page formula below.
                    this.DataRows[2] = MakeFuyoKojoRow(kobetuRow);
                    this.DataRows[3] = MakeFuyoKojo16Row(kobetuRow);
                    this.DataRows[4] = MakeFuyoKojoD(kobetuRow);


                    // 個別控除
                    this.DataRows[5] = DataManager.T.Tables["KOBETU8"].Select("VIEWIDX = " + kRow.C1, "VIEWIDX");
                    // Pages hold four dependents aged 16 and over and two under 16, rounded up,
                    // with at least 1 each. Example: isKojyoSum 5 and isNensyoSum 3 give (5+3)/4 =
                    // 2 and (3+1)/2 = 2, so MaxPageNo becomes 2. A count of 0 counts as 1. The
                    // outer Math.Max keeps a 2 that MakeFuyoKojoD already set.
                    MaxPageNo = Math.Max(this.MaxPageNo, Math.Max((isKojyoSum != 0 ? (isKojyoSum + 3) / 4 : 1), (isNensyoSum != 0 ? (isNensyoSum + 1) / 2 : 1)));

                    // 個別支払者等
                    this.DataRows[6] = DataManager.T.Tables["KOBETU5"].Select(string.Format("VIEWIDX = {0}", this.DataRows[1][0]["VIEWIDX"]));
                    // 個別提出者
                    this.DataRows[7] = DataManager.T.Tables["KOBETU1"].Select(string.Format("VIEWIDX = {0}", this.DataRows[1][0]["VIEWIDX"]));
                }
            }

            /// <summary>
            /// 【535050】対象が従業員情報の印刷
            /// </summary>
            /// <returns>該当行（従業員情報）なし</returns>
            private DataRow[] MakeNoDataRowKSYAIN1() {
                // Copy duplicates the typed KSYAIN1 table, columns included. Clearing its rows
                // leaves an empty table with the same schema, so the placeholder never enters the
                // shared DataManager table.
                DB.KSYAIN1DataTable newTable = (DB.KSYAIN1DataTable)((DB)DataManager.T).KSYAIN1.Copy();
                newTable.Rows.Clear();
                // Any exception while the row is built is swallowed. The method then returns an
                // empty array instead of one placeholder row.
                try {
                    DB.KSYAIN1Row newRow = newTable.NewKSYAIN1Row();
                    newRow.BeginEdit();
                    // Only VIEWIDX is set, and every other column keeps the typed table's default.
                    newRow.VIEWIDX = 1;
                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {
                }

                // Select with no filter returns the placeholder as a one-element array, the same
                // shape as a real lookup.
                return newTable.Select();
            }

            /// <summary>
            /// 【535050】対象が提出情報の印刷
            /// </summary>
            /// <returns>該当行（提出者）なし</returns>
            private DataRow[] MakeNoDataRowKOBETU1() {
                // Placeholder for slot 7, built the same way: a copied, emptied KOBETU1 table
                // holding one row with VIEWIDX 1.
                DB.KOBETU1DataTable newTable = (DB.KOBETU1DataTable)((DB)DataManager.T).KOBETU1.Copy();
                newTable.Rows.Clear();
                try {
                    DB.KOBETU1Row newRow = newTable.NewKOBETU1Row();
                    newRow.BeginEdit();
                    newRow.VIEWIDX = 1;
                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {
                }

                return newTable.Select();
            }

            /// <summary>
            /// 【535050】対象が親族データの印刷
            /// </summary>
            /// <returns>該当行（親族データ）なし</returns>
            private DataRow[] MakeNoDataRowKOBETU2() {
                // Used for slots 1 to 4 when no employee matches. Each call returns its own table,
                // so changes to one slot's row do not show in another.
                DB.KOBETU2DataTable newTable = (DB.KOBETU2DataTable)((DB)DataManager.T).KOBETU2.Copy();
                newTable.Rows.Clear();
                try {
                    DB.KOBETU2Row newRow = newTable.NewKOBETU2Row();
                    newRow.BeginEdit();
                    newRow.VIEWIDX = 1;
                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {
                }

                return newTable.Select();
            }

            /// <summary>
            /// 【535050】　対象が支払者の印刷
            /// </summary>
            /// <returns>該当行（支払者）なし</returns>
            private DataRow[] MakeNoDataRowKOBETU5() {
                // Placeholder for slot 6, the KOBETU5 lookup.
                DB.KOBETU5DataTable newTable = (DB.KOBETU5DataTable)((DB)DataManager.T).KOBETU5.Copy();
                newTable.Rows.Clear();
                try {
                    DB.KOBETU5Row newRow = newTable.NewKOBETU5Row();
                    newRow.BeginEdit();
                    newRow.VIEWIDX = 1;
                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {
                }

                return newTable.Select();
            }

            /// <summary>
            /// 【535050】対象が個別控除の印刷
            /// </summary>
            /// <returns>該当行（個別控除）なし</returns>
            private DataRow[] MakeNoDataRowKOBETU8() {
                // Placeholder for slot 5, the KOBETU8 lookup. A failure inside the try yields an
                // empty array here as well.
                DB.KOBETU8DataTable newTable = (DB.KOBETU8DataTable)((DB)DataManager.T).KOBETU8.Copy();
                newTable.Rows.Clear();
                try {
                    DB.KOBETU8Row newRow = newTable.NewKOBETU8Row();
                    newRow.BeginEdit();
                    newRow.VIEWIDX = 1;
                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {
                }

                return newTable.Select();
            }

            /// <summary>
            /// 【535050】対象の配列ROWを処理
            /// </summary>
            /// <param name="kobetu2Row_"> 個別親族データテーブル </param>
            private void GetTargetIndex(DB.KOBETU2Row kobetu2Row_) {

                // Ten dependent slots, each a block of 20 columns. Slot j reads C440+20j for the
                // age passed to CheckNensyo, plus C441, C447, C449, C1537 and C1538 of the same
                // block. Example: j = 3 reads C500, C501, C507, C509, C1597 and C1598.
                for (int j = 0; j < 10; j++) {
                    // k is the column offset of slot j inside KOBETU2.
                    int k = (j * 20);


                    //【535050】 SHUYOU_2帳票の処理
                    if (ID == "SHUYOU_2") {

                        // Created anew for each slot, so the 年少 entry added on the one-year path
                        // never carries over to the next slot. In the SHUYOU_2 branches, C449 must
                        // be one of these values for a dependent aged 16 or over.
                        List<string> toneiList = new List<string> {"一般","特定扶養","老親等","老人"};

                        // With the one-year option, a non-empty C1538 includes a slot only when it
                        // equals 翌年分には印刷する. An empty C1538 leaves the decision to C449.
                        if (isPlusItinen) {
                            #region
                            // CheckNensyo applies the one-year shift, so a stored age of 15 is
                            // treated as 16 here.
                            int nensyouValue = CheckNensyo((int)kobetu2Row_[String.Format("C{0}", 440 + k)]);
                            if (nensyouValue == (int)HoteiUtility.Enum_Check_Nensyo.Nensyo) {
                                // Under-16 rule: C441 is filled, and either C1538 is empty with
                                // C449 filled, or C1538 is 翌年分には印刷する.
                                if (((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != String.Empty)
                                    &&
                                    ((((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == String.Empty) && (kobetu2Row_[String.Format("C{0}", 449 + k)].ToString() != string.Empty))
                                    ||
                                    ((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == "翌年分には印刷する"))) {
                                    // Post-increment: the current count becomes the packed key,
                                    // then the count grows. Example: if the first qualifying slot
                                    // is j = 4, this adds {0→4} and leaves isNensyoSum at 1.
                                    nensyoTargetIndex.Add(isNensyoSum++, j);

                                }

                            } else {
                                // A -1 from CheckNensyo matches neither branch, so such a slot is
                                // skipped.
                                if (nensyouValue == (int)HoteiUtility.Enum_Check_Nensyo.Nenshou) {

                                    // 年少 is accepted as a C449 value only on this one-year path,
                                    // not in the branch without the option.
                                    toneiList.Add("年少");

                                    if (((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != String.Empty)
                                        &&
                                        ((((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == String.Empty) && (toneiList.Contains(kobetu2Row_[String.Format("C{0}", 449 + k)].ToString())))
                                        ||
                                        ((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == "翌年分には印刷する"))) {
                                        // The 16-and-over count feeds the four-per-page formula in
                                        // SetViewIndex.
                                        nonNensyoTargetIndex.Add(isKojyoSum++, j);
                                    }

                                }
                            }
                            #endregion
                        } else {
                            #region

                            // Without the option the stored age is used unshifted. A C1538 of
                            // 印刷しない excludes the slot, and any other value leaves the decision to
                            // C441 and C449.
                            int nensyouValue1 = CheckNensyo((int)kobetu2Row_[String.Format("C{0}", 440 + k)]);
                            if (nensyouValue1 == (int)HoteiUtility.Enum_Check_Nensyo.Nensyo) {

                                // Under 16, C441 and C449 must both be non-empty.
                                if ((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != string.Empty
                                    && kobetu2Row_[String.Format("C{0}", 449 + k)].ToString() != string.Empty
                                    && kobetu2Row_[String.Format("C{0}", 1538 + k)].ToString() != "印刷しない") {

                                    // Keys stay consecutive because only qualifying slots take a
                                    // number.
                                    nensyoTargetIndex.Add(isNensyoSum++, j);
                                }

                            } else {

                                if (nensyouValue1 == (int)HoteiUtility.Enum_Check_Nensyo.Nenshou) {

                                    // For 16 and over, C449 must be one of the four values in
                                    // toneiList. 年少 is not among them on this path.
                                    if ((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != String.Empty
                                        && toneiList.Contains(kobetu2Row_[String.Format("C{0}", 449 + k)].ToString())
                                        && kobetu2Row_[String.Format("C{0}", 1538 + k)].ToString() != "印刷しない") {
                                        // Slots are tested in ascending j, so packed order keeps
                                        // the source order.
                                        nonNensyoTargetIndex.Add(isKojyoSum++, j);

                                    }

                                }


                            }

                            #endregion

                        }
                    } else { //【535050】　採用している方法

                        // SHUYOU layout with the one-year option: the age is computed inline
                        // rather than by CheckNensyo, and the C1537 column and the C447 amount
                        // also decide inclusion.
                        if (isPlusItinen) {

                            // Stored age plus one. Example: a stored 15 becomes 16, fails the
                            // under-16 test and goes on to the 16-and-over rules below.
                            int nensyouValue = (int)kobetu2Row_[String.Format("C{0}", 440 + k)] + 1;
                            // Under-16 rule: C441 is filled and 0 <= age < 16. Then either C1537
                            // and C1538 are both empty and C447 is at most 580000, or C1538 is
                            // 翌年分には印刷する.
                            if ((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != String.Empty && 0 <= nensyouValue && nensyouValue < 16) {

                                // 16歳未満の扶養親族の場合、分離課税フラグが未入力、かつ所得が58万円以下
                                if (((string)kobetu2Row_[String.Format("C{0}", 1537 + k)] == String.Empty)
                                    && ((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == String.Empty)
                                    && (decimal)kobetu2Row_[String.Format("C{0}", 447 + k)] <= 580000
                                    || ((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == "翌年分には印刷する")) {
                                    // Example: age 11 after the shift, with C1537 and C1538 empty,
                                    // qualifies with C447 500000. With C447 600000 and the same
                                    // empty columns it is skipped.
                                    nensyoTargetIndex.Add(isNensyoSum++, j);

                                }
                            }

                            // 16歳以上の扶養親族の場合
                            if ((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != String.Empty)
                                if (((19 <= nensyouValue && nensyouValue < 23) &&
                                    ((string)kobetu2Row_[String.Format("C{0}", 1537 + k)] == String.Empty)
                                    && ((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == String.Empty)
                                    && (decimal)kobetu2Row_[String.Format("C{0}", 447 + k)] <= 1000000)
                                    || ((nensyouValue >= 16 && nensyouValue < 19) || (23 <= nensyouValue))
                                    && (((string)kobetu2Row_[String.Format("C{0}", 1537 + k)] == String.Empty)
                                    && ((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == String.Empty)
                                    && (decimal)kobetu2Row_[String.Format("C{0}", 447 + k)] <= 580000)
                                    || (nensyouValue >= 16)
                                    && (((string)kobetu2Row_[String.Format("C{0}", 1538 + k)] == "翌年分には印刷する"))) {
                                    // The condition groups as A || (B && C) || (D && E), because
                                    // && binds tighter than ||. A: ages 19 to 22, C1537 and C1538
                                    // empty, C447 at most 1000000. B && C: ages 16 to 18 or 23 and
                                    // up, same empties, C447 at most 580000. D && E: age 16 or
                                    // more with C1538 翌年分には印刷する. Example: age 20 with 800000
                                    // qualifies, age 25 with 800000 does not. The age ranges of
                                    // the two tests never overlap.
                                    nonNensyoTargetIndex.Add(isKojyoSum++, j);


                                }

                        } else {

                            // SHUYOU without the one-year option: CheckNensyo gives the category
                            // from the stored age, and C449 must be filled in both categories.
                            int nyju = CheckNensyo((int)kobetu2Row_[String.Format("C{0}", 440 + k)]);
                            if (nyju == (int)HoteiUtility.Enum_Check_Nensyo.Nensyo) {

                                // Under 16: C441 and C449 filled, and C1538 anything but 印刷しない. No
                                // amount limit applies in this case.
                                if ((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != string.Empty
                                    && kobetu2Row_[String.Format("C{0}", 449 + k)].ToString() != string.Empty
                                    && kobetu2Row_[String.Format("C{0}", 1538 + k)].ToString() != "印刷しない") {
                                    nensyoTargetIndex.Add(isNensyoSum++, j);
                                }
                            } else {

                                // -1 from CheckNensyo falls through both tests and the slot is
                                // skipped.
                                if ((nyju == (int)HoteiUtility.Enum_Check_Nensyo.Nenshou)) {

                                    // Only the 16-and-over case adds the limit that C447 be at
                                    // most 1000000.
                                    if ((string)kobetu2Row_[String.Format("C{0}", 441 + k)] != string.Empty
                                        && kobetu2Row_[String.Format("C{0}", 449 + k)].ToString() != string.Empty
                                        && (decimal)kobetu2Row_[String.Format("C{0}", 447 + k)] <= 1000000
                                        && kobetu2Row_[String.Format("C{0}", 1538 + k)].ToString() != "印刷しない") {
                                        nonNensyoTargetIndex.Add(isKojyoSum++, j);
                                    }


                                }

                            }

                        }
                    }

                }

            }

            /// <summary>
            /// 【535050】対象が扶養親族等の控除に関する事項；16歳以上印刷の処理
            /// </summary>
            /// <param name="sourceKobetu2Row_"> 個別親族データテーブルRow </param>
            /// <returns>該当行（個別親族データテーブル16歳以上印刷）</returns>
            private DataRow[] MakeFuyoKojoRow(DB.KOBETU2Row sourceKobetu2Row_) {
                // Builds one KOBETU2-shaped row holding only the dependents in
                // nonNensyoTargetIndex, moved into consecutive 20-column blocks. JyokenPrint reads
                // these fields as KOBETU_D_3 from slot 2.
                DB.KOBETU2DataTable newTable = (DB.KOBETU2DataTable)((DB)DataManager.T).KOBETU2.Copy();
                // The copy brings the shared table's rows along, and they are cleared so the
                // returned array holds just the packed row.
                newTable.Rows.Clear();
                // A failing cast or column lookup in any block skips EndEdit and Rows.Add. The
                // method then returns an empty array for the whole section.
                try {
                    DB.KOBETU2Row newRow = newTable.NewKOBETU2Row();
                    newRow.BeginEdit();
                    // The packed table holds this single row, so VIEWIDX is fixed at 1.
                    newRow.VIEWIDX = 1;

                    // Each entry's Key fixes the target block and its Value the source block, so
                    // the order of enumeration does not change the result.
                    foreach (KeyValuePair<int, int> kvp in nonNensyoTargetIndex) {
                        // Example: {0→1, 1→4} copies slot 1 (C461, C1543, ...) into block 0 (C441,
                        // C1523, ...) and slot 4 (C521, C1603, ...) into block 1 (C461, C1543,
                        // ...).
                        int target = kvp.Key * 20;
                        int source = kvp.Value * 20;
                        // Most columns are copied as strings through ToString. The C1981 and C444
                        // to C446 values are unboxed to int and C447 to decimal, so those source
                        // columns must hold exactly those types.
                        newRow["C" + System.Convert.ToString(1523 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1523 + source)].ToString();

                        // C441
                        newRow["C" + System.Convert.ToString(441 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(441 + source)].ToString();
                        // C1522
                        newRow["C" + System.Convert.ToString(1522 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1522 + source)].ToString();
                        // C1524
                        newRow["C" + System.Convert.ToString(1524 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1524 + source)].ToString();
                        // C442
                        newRow["C" + System.Convert.ToString(442 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(442 + source)].ToString();
                        // C1980
                        newRow["C" + System.Convert.ToString(1980 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1980 + source)].ToString();
                        // C443
                        newRow["C" + System.Convert.ToString(443 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(443 + source)].ToString();
                        // C1981
                        newRow["C" + System.Convert.ToString(1981 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(1981 + source)];
                        // A DBNull in any of these int columns makes the cast throw, and the catch
                        // then drops the packed row entirely.
                        newRow["C" + System.Convert.ToString(444 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(444 + source)];
                        newRow["C" + System.Convert.ToString(445 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(445 + source)];
                        newRow["C" + System.Convert.ToString(446 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(446 + source)];

                        // C448 and C449 of the packed row are derived, not copied: oldRouen and
                        // oldTokuteiFuyo hold the computed labels.
                        string oldRouen = "";
                        string oldTokuteiFuyo = "";
                        //【535050】 加算設定が一年の場合の年齢
                        int ToshikazurouenKobetu2Row = (int)(sourceKobetu2Row_["C" + System.Convert.ToString(440 + source)]) + 1;

                        // With the one-year option both labels are re-derived from the shifted
                        // age, the stored C440-block value plus one.
                        if (isPlusItinen) { //【535050】　増額設定によってロジックを変わる
                            // Exactly 70 after the shift: C448 同居 gives 同居老親等, and any other C448
                            // gives その他老人.
                            if (ToshikazurouenKobetu2Row == 70) {
                                if ((string)sourceKobetu2Row_["C" + System.Convert.ToString(448 + source)] == "同居") {
                                    oldRouen = "同居老親等";
                                } else {
                                    oldRouen = "その他老人";
                                }
                            } else if (ToshikazurouenKobetu2Row > 70) {
                                if ((string)sourceKobetu2Row_["C" + System.Convert.ToString(449 + source)] != string.Empty) {
                                    if ((string)sourceKobetu2Row_["C" + System.Convert.ToString(449 + source)] == "老親等") {
                                        oldRouen = "同居老親等";
                                    } else {
                                        oldRouen = "その他老人";
                                    }
                                } else {
                                    if ((string)sourceKobetu2Row_["C" + System.Convert.ToString(448 + source)] == "同居") {
                                        oldRouen = "同居老親等";
                                    } else {
                                        oldRouen = "その他老人";
                                    }
                                }
                            }

                            //【535050】 19歳以上23歳未満で分離課税フラグが未入力の場合

                            if (19 <= ToshikazurouenKobetu2Row && ToshikazurouenKobetu2Row < 23 && string.IsNullOrEmpty(sourceKobetu2Row_[string.Format("C{0}", 1537 + source)].ToString())) {
                                // Ages 19 to 22 with an empty C1537: an amount up to 580000 gives
                                // 特定扶養, above that up to 1000000 gives 特定親族, and anything more
                                // leaves it empty. Example: 900000 gives 特定親族.
                                decimal toshuKobetu2Row = (decimal)sourceKobetu2Row_[string.Format("C{0}", 447 + source)];
                                if (toshuKobetu2Row <= 580000) {
                                    oldTokuteiFuyo = "特定扶養";
                                } else if (toshuKobetu2Row <= 1000000) {
                                    oldTokuteiFuyo = "特定親族";
                                }
                            }
                        } else { //【535050】　増額設定が１年超過の場合
                            // Without the option both values start as the raw C449 text. The
                            // switch below keeps only the two elderly labels in oldRouen, while
                            // oldTokuteiFuyo is written unchanged. Example: C449 特定扶養 leaves C448
                            // empty and C449 as 特定扶養.
                            oldRouen = (string)sourceKobetu2Row_["C" + System.Convert.ToString(449 + source)];
                            oldTokuteiFuyo = (string)sourceKobetu2Row_["C" + System.Convert.ToString(449 + source)];
                        }

                        // Maps onto exactly two labels, which the C448 checkbox cases in
                        // JyokenPrint compare against: その他老人 or 老人 become その他老人, 同居老親等 or 老親等
                        // become 同居老親等, and anything else becomes empty.
                        switch (oldRouen) {
                            case "その他老人":
                            case "老人":
                                oldRouen = "その他老人";
                                break;
                            case "同居老親等":
                            case "老親等":
                                oldRouen = "同居老親等";
                                break;
                            default:    // 選択されていない場合は空白
                                oldRouen = string.Empty;
                                break;
                        }
                        // The normalised label goes into the target block's C448, whatever the
                        // source C448 held.
                        newRow["C" + System.Convert.ToString(448 + target)] = oldRouen;

                        // The C449 checkbox cases in JyokenPrint match this text against 特定扶養 or
                        // 特定親族.
                        newRow["C" + System.Convert.ToString(449 + target)] = oldTokuteiFuyo;



                        // C453
                        newRow["C" + System.Convert.ToString(453 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(453 + source)].ToString();
                        // C447
                        newRow["C" + System.Convert.ToString(447 + target)] = (decimal)sourceKobetu2Row_["C" + System.Convert.ToString(447 + source)];
                        // C1520
                        newRow["C" + System.Convert.ToString(1520 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1520 + source)].ToString();
                        // C1521
                        newRow["C" + System.Convert.ToString(1521 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1521 + source)].ToString();
                        // C454
                        newRow["C" + System.Convert.ToString(454 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(454 + source)].ToString();
                        // C1539
                        string getC1539 = "";
                        // The C1539 reason depends on the shifted age with the one-year option.
                        // Without it the raw value is copied.
                        if (isPlusItinen) {
                            //年齢が30歳未満又は70歳以上
                            if (ToshikazurouenKobetu2Row < 30 || 70 <= ToshikazurouenKobetu2Row) {
                                // Under 30 or at 70 and over, only a C1520 of ○ yields the reason
                                // 30歳未満又は70歳以上. Any other mark leaves it empty. Example: a shifted
                                // age of 72 with ○ gives that label.
                                getC1539 = (string)sourceKobetu2Row_["C" + System.Convert.ToString(1520 + source)] == "○" ? "30歳未満又は70歳以上" : string.Empty;
                            } else if (30 <= ToshikazurouenKobetu2Row && ToshikazurouenKobetu2Row <= 69) {
                                // Ages 30 to 69 keep only the three listed reasons. Any other
                                // C1539 value ends up empty because the switch has no default.
                                switch ((string)sourceKobetu2Row_["C" + System.Convert.ToString(1539 + source)]) {
                                    case "留学":
                                        getC1539 = "留学";
                                        break;    // 留学
                                    case "障害者":
                                        getC1539 = "障害者";
                                        break;      // 障害者
                                    case "38万円以上の支払":
                                        getC1539 = "38万円以上の支払";
                                        break;    // 38万円以上の支払
                                }
                            }
                        } else {
                            // Unboxed as string, so a DBNull here throws and the catch discards
                            // the packed row.
                            getC1539 = (string)sourceKobetu2Row_["C" + System.Convert.ToString(1539 + source)];
                        }
                        // Always written, so a reason that was not kept clears the packed C1539.
                        newRow["C" + System.Convert.ToString(1539 + target)] = getC1539;
                    }

                    // Reached only when every block copied cleanly, and the single row is added
                    // only after all copies.
                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {
                }

                // Returns the packed row, or an empty array if anything failed.
                return newTable.Select();

            }

            /// <summary>
            /// 【535050】対象が16歳未満印刷の処理
            /// </summary>
            /// <param name="sourceKobetu2Row_"> 個別親族データテーブルRow </param>
            /// <returns>該当行（個別親族データ16歳未満印刷）</returns>
            private DataRow[] MakeFuyoKojo16Row(DB.KOBETU2Row sourceKobetu2Row_) {
                // Packs the dependents in nensyoTargetIndex the same way for slot 3 (KOBETU_D_4).
                // Unlike the 16-and-over builder, it copies the columns unchanged and does not
                // write C448, C449, C1521 or C1539.
                DB.KOBETU2DataTable newTable = (DB.KOBETU2DataTable)((DB)DataManager.T).KOBETU2.Copy();
                newTable.Rows.Clear();
                try {
                    DB.KOBETU2Row newRow = newTable.NewKOBETU2Row();
                    newRow.BeginEdit();
                    newRow.VIEWIDX = 1;

                    // Example: {0→6} copies slot 6's C561, C1643 and so on into block 0's C441,
                    // C1523 and so on.
                    foreach (KeyValuePair<int, int> kvp in nensyoTargetIndex) {
                        int target = kvp.Key * 20;
                        int source = kvp.Value * 20;
                        newRow["C" + System.Convert.ToString(1523 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1523 + source)].ToString();
                        // C441
                        newRow["C" + System.Convert.ToString(441 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(441 + source)].ToString();
                        // C1522
                        newRow["C" + System.Convert.ToString(1522 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1522 + source)].ToString();
                        // C1524
                        newRow["C" + System.Convert.ToString(1524 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1524 + source)].ToString();
                        // C442
                        newRow["C" + System.Convert.ToString(442 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(442 + source)].ToString();
                        // C1980
                        newRow["C" + System.Convert.ToString(1980 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1980 + source)].ToString();
                        // C443
                        newRow["C" + System.Convert.ToString(443 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(443 + source)].ToString();
                        // C1981
                        newRow["C" + System.Convert.ToString(1981 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(1981 + source)];
                        // C444
                        newRow["C" + System.Convert.ToString(444 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(444 + source)];
                        // C445
                        newRow["C" + System.Convert.ToString(445 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(445 + source)];
                        // C446
                        newRow["C" + System.Convert.ToString(446 + target)] = (int)sourceKobetu2Row_["C" + System.Convert.ToString(446 + source)];
                        // C453
                        newRow["C" + System.Convert.ToString(453 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(453 + source)].ToString();
                        // C447
                        newRow["C" + System.Convert.ToString(447 + target)] = (decimal)sourceKobetu2Row_["C" + System.Convert.ToString(447 + source)];
                        // C1520
                        newRow["C" + System.Convert.ToString(1520 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(1520 + source)].ToString();
                        // C454
                        newRow["C" + System.Convert.ToString(454 + target)] = sourceKobetu2Row_["C" + System.Convert.ToString(454 + source)].ToString();
                    }

                    // As in MakeFuyoKojoRow, any failed cast above leaves the table empty.
                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {
                }

                return newTable.Select();
            }

            /// <summary>
            /// 【535050】対象がD欄の処理
            /// </summary>
            /// <param name="sourceKobetu2Row_"> 個別親族データテーブルRow </param>
            /// <returns>該当行（個別親族データD欄印刷）</returns>
            private DataRow[] MakeFuyoKojoD(DB.KOBETU2Row sourceKobetu2Row_) {
                // Packs up to four D-section blocks of 30 columns, starting at C1742 plus C2171
                // and C2172, into consecutive blocks of one row for slot 4. Blocks that fail the
                // print test, or are wholly blank, are left out.
                DB.KOBETU2DataTable newTable = (DB.KOBETU2DataTable)((DB)DataManager.T).KOBETU2.Copy();
                newTable.Rows.Clear();

                // j starts at -1 so the first copied block lands at offset 0. After the loop, j +
                // 1 is the number of blocks copied.
                int j = -1;

                try {
                    DB.KOBETU2Row newRow = newTable.NewKOBETU2Row();
                    newRow.BeginEdit();
                    newRow.VIEWIDX = 1;

                    for (int i = 0; i < 4; i++) {
                        // k = 30i. Example: block 2 reads C1802, C1803, C2231, C2232 and so on.
                        int k = i * 30;
                        //条件の判断
                        if (sourceKobetu2Row_[String.Format("C{0}", 1763 + k)].ToString() != "1"
                            || (isPlusItinen
                            && sourceKobetu2Row_[String.Format("C{0}", 2171 + k)].ToString() != ""
                            && sourceKobetu2Row_[String.Format("C{0}", 2172 + k)].ToString() != ""
                            && sourceKobetu2Row_[String.Format("C{0}", 1747 + k)].ToString() != ""
                            && sourceKobetu2Row_[String.Format("C{0}", 1748 + k)].ToString() != ""
                            && HoteiUtility.GetNenrei(sourceKobetu2Row_[String.Format("C{0}", 1745 + k)].ToString(),
                                int.Parse(sourceKobetu2Row_[String.Format("C{0}", 1746 + k)].ToString()), int.Parse(sourceKobetu2Row_[String.Format("C{0}", 1747 + k)].ToString()), int.Parse(sourceKobetu2Row_[String.Format("C{0}", 1748 + k)].ToString()), nenbun) == 15
                            )) {
                            //すべての項目が未入力ではない場合
                            if (!((sourceKobetu2Row_[String.Format("C{0}", 1742 + k)].ToString() == "")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1743 + k)].ToString() == "")
                                && (sourceKobetu2Row_[String.Format("C{0}", 2171 + k)].ToString() == "")
                                && (sourceKobetu2Row_[String.Format("C{0}", 2172 + k)].ToString() == "0")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1747 + k)].ToString() == "0")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1748 + k)].ToString() == "0")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1749 + k)].ToString() == "")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1750 + k)].ToString() == "")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1751 + k)].ToString() == "")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1753 + k)].ToString() == "")
                                && (sourceKobetu2Row_[String.Format("C{0}", 1754 + k)].ToString() == ""))) {
                                // A block was accepted above when C1763 is not 1. With the
                                // one-year option it was also accepted when C2171, C2172, C1747
                                // and C1748 are filled and GetNenrei on C1745 to C1748 at year
                                // nenbun returns 15. It is then skipped only if it is fully blank,
                                // where C2172, C1747 and C1748 count as blank when they read 0.
                                j++;

                                // Example: accepting blocks 0 and 2 copies them to offsets 0 and
                                // 30, so block 2's C1802 lands in C1772.
                                int NewK = j * 30;
                                // Values move as objects and keep their column types, unlike the
                                // ToString copies in MakeFuyoKojoRow.
                                newRow[String.Format("C{0}", 1742 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1742 + k)];
                                newRow[String.Format("C{0}", 1743 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1743 + k)];
                                newRow[String.Format("C{0}", 2171 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 2171 + k)];
                                newRow[String.Format("C{0}", 1745 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1745 + k)];
                                newRow[String.Format("C{0}", 2172 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 2172 + k)];
                                newRow[String.Format("C{0}", 1746 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1746 + k)];
                                newRow[String.Format("C{0}", 1747 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1747 + k)];
                                newRow[String.Format("C{0}", 1748 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1748 + k)];
                                newRow[String.Format("C{0}", 1749 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1749 + k)];
                                newRow[String.Format("C{0}", 1750 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1750 + k)];
                                newRow[String.Format("C{0}", 1751 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1751 + k)];
                                newRow[String.Format("C{0}", 1753 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1753 + k)];
                                newRow[String.Format("C{0}", 1754 + NewK)] = sourceKobetu2Row_[String.Format("C{0}", 1754 + k)];

                            }
                        }
                    }

                    newRow.EndEdit();
                    newTable.Rows.Add(newRow);
                } catch {

                }
                // Three or more accepted blocks (j >= 2) force at least two pages. SetViewIndex
                // later applies Math.Max, so this minimum survives.
                if (j >= 2) {
                    this.MaxPageNo = Math.Max(this.MaxPageNo, 2);
                }
                return newTable.Select();

            }

            /// <summary>
            /// 【535050】　加算設定がより年齢を計算
            /// </summary>
            /// <param name="Nenrei_"> 年齢 </param>
            /// <returns>よりの年齢</returns>
            private int CheckNensyo(int Nenrei_) {

                // -1 passes through unshifted, so an unset age never turns into 0 on the one-year
                // path.
                if (Nenrei_ == -1) {
                    return -1;
                }
                // Example with the option: 15 becomes 16 and returns Nenshou, and 14 becomes 15
                // and returns Nensyo. Without the option, 15 returns Nensyo.
                Nenrei_ = isPlusItinen ? Nenrei_ + 1 : Nenrei_;
                if (Nenrei_ >= 0 && Nenrei_ < 16) {    // 16歳未満かどうかの判別
                    return (int)HoteiUtility.Enum_Check_Nensyo.Nensyo;
                } else if (Nenrei_ >= 16) {
                    return (int)HoteiUtility.Enum_Check_Nensyo.Nenshou;
                }
                // Negative ages other than -1, such as -2 shifted to -1, fail both range tests and
                // also end as -1.
                return -1;

            }


            /// <summary>
            /// 【535050】アウトレックの印刷処理
            /// </summary>
            /// <param name="outrec_"> アウトレック </param>
            /// <param name="dm_"> DataManager </param>
            /// <param name="recno_"> 配列でindex</param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, Int32 recno_) {

                // Called for one conditional record at a time, at row index recno_. Each call
                // settles IsPrint and may rewrite Text, Font or Stretch. The as-casts return null
                // when a slot's row is not of the named type, and each of slots 7, 1, 6 and 5 must
                // have a row at recno_.
                DB.KOBETU1Row kobetu1Rows = this.DataRows[7][recno_] as DB.KOBETU1Row;
                DB.KOBETU2Row kobetu2Row = this.DataRows[1][recno_] as DB.KOBETU2Row;
                DB.KOBETU5Row kobetu5Row = this.DataRows[6][recno_] as DB.KOBETU5Row;
                DB.KOBETU8Row kobetu8Row = this.DataRows[5][recno_] as DB.KOBETU8Row;

                // Page-count record: shown only on multi-page forms.
                if (outrec_.Jyoken.個別判定要素 == "ページ数") {
                    outrec_.IsPrint = (this.MaxPageNo > 1) ? true : false;
                    return;
                }


                // Setup record: recomputes the one-year flag and spouse eligibility and never
                // prints itself. It has to come before the spouse fields in the layout, since
                // KOBETU_D_2_C421 reads isHaigusyaName.
                if (outrec_.Jyoken.個別判定要素 == "DrawClass初期設定") { //【535050】出力パターンに基づいて再設定する

                    isPlusItinen = (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Nenbun == (int)HoteiUtility.Enum_PrintOption_Nenbun.Plus_Itinen);
                    // C423 is passed as text and C424 to C426 are unboxed to int, measured at
                    // isNenbun.
                    isHaigusyaNenrei = HoteiUtility.GetNenrei(this.DataRows[1][0]["C423"].ToString(), (int)this.DataRows[1][0]["C424"],
                        (int)this.DataRows[1][0]["C425"], (int)this.DataRows[1][0]["C426"], isNenbun);
                    // Eligible when the age is not -1 and C421 is filled. Example: age 40 with a
                    // C421 value gives true, and age -1 gives false even with a name.
                    isHaigusyaName = isHaigusyaNenrei == -1 ? false : (this.DataRows[1][0]["C421"].ToString() != "" ? true : false);

                    if (isPlusItinen && isHaigusyaNenrei == 0) {
                        isHaigusyaName = false;
                    }
                    if (kobetu5Row != null) {
                        // Kept from the KOBETU5 row when present. The spouse checks below read
                        // kobetu5Row directly.
                        _KOBETU_D_5_C1005 = kobetu5Row.C1005;
                    }
                    outrec_.IsPrint = false;
                    return;
                }

                // Records tagged 16以上, 16未満 or D欄 carry parts separated by semicolons in 個別判定要素,
                // and part 1 is the page on which they print. Example: 16以上;2;昭 prints only on
                // page 2. Pages above 5 never print, and a tag without a semicolon would have no
                // part 1.
                if (outrec_.Jyoken.個別判定要素.IndexOf("16以上") >= 0
                    || outrec_.Jyoken.個別判定要素.IndexOf("16未満") >= 0
                    || outrec_.Jyoken.個別判定要素.IndexOf("D欄") >= 0) {
                    string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');
                    // IsPrint is overwritten here, so a record that arrived printable is hidden on
                    // any other page.
                    switch (this.CurPageNo) {
                        case 1:
                            outrec_.IsPrint = (strJudgeArrays[1] == "1");
                            break;
                        case 2:
                            outrec_.IsPrint = (strJudgeArrays[1] == "2");
                            break;
                        case 3:
                            outrec_.IsPrint = (strJudgeArrays[1] == "3");
                            break;
                        case 4:
                            outrec_.IsPrint = (strJudgeArrays[1] == "4");
                            break;
                        case 5:
                            outrec_.IsPrint = (strJudgeArrays[1] == "5");
                            break;
                        default:
                            outrec_.IsPrint = false;
                            break;
                    }
                }


                //【535050】　退職所得の判別
                if (outrec_.IsPrint && outrec_.Jyoken.個別判定要素.IndexOf("退職手当") >= 0) {
                    // 退職手当 records never print with the one-year option. Without it they print
                    // only on page 1 when part 1 is 1.
                    string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');
                    if (isPlusItinen) { //【535050】　退職所得が増額設定：1年追加の場合　印刷されない
                        outrec_.IsPrint = false;
                    } else {
                        if (this.CurPageNo == 1) {
                            outrec_.IsPrint = (strJudgeArrays[1] == "1");
                        } else {
                            outrec_.IsPrint = false;
                        }
                    }
                    // An optional era part keeps the record only if Text[0] equals that era.
                    // Example: part 昭 with text 平 hides it, and an unlisted part leaves IsPrint as
                    // it is.
                    if (outrec_.IsPrint && strJudgeArrays.Length >= 3) {
                        // 年号
                        switch (strJudgeArrays[2]) {
                            case "明":
                                outrec_.IsPrint = (outrec_.Text[0] == "明");
                                break;
                            case "大":
                                outrec_.IsPrint = (outrec_.Text[0] == "大");
                                break;
                            case "昭":
                                outrec_.IsPrint = (outrec_.Text[0] == "昭");
                                break;
                            case "平":
                                outrec_.IsPrint = (outrec_.Text[0] == "平");
                                break;
                            case "令":
                                outrec_.IsPrint = (outrec_.Text[0] == "令");
                                break;
                        }
                    }
                }

                // Every branch below starts with IsPrint true, and most of them only hide a record
                // or rewrite its text.
                if (!outrec_.IsPrint) {
                    return;
                }

                //【535050】 扶養親族欄の出力
                if (outrec_.FieldName.要素１ == "3" || outrec_.FieldName.要素１ == "4") {
                    // 要素１ of 3 or 4 indexes DataRows[2] or DataRows[3], the packed dependent rows,
                    // and 要素３ is the column number inside them.
                    int checkCompare = Convert.ToInt32(outrec_.FieldName.要素３);
                    // Folds a column onto the first block's C440 to C459. Example: 487 gives (47 %
                    // 20) + 440 = 447, so 487 - 447 + 441 = 481 is the C441 column of the same
                    // block.
                    checkCompare = (checkCompare - 440) % 20 + 440;
                    switch (Convert.ToInt32(outrec_.FieldName.要素３)) {
                        case 1980:
                        case 2000:
                        case 2020:
                        case 2040:
                        case 2060:
                        case 2080:
                        case 2100:
                        case 2120:
                        case 2140:
                        case 2160:
                            // In Isseiyoh mode the text comes from the same block's C443 column:
                            // 2000 - 1980 + 443 = 463.
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                outrec_.Text[0] = this.DataRows[Convert.ToInt32(outrec_.FieldName.要素１) - 1][recno_]
                                   ["C" + Convert.ToString(Convert.ToInt32(outrec_.FieldName.要素３) - 1980 + 443)].ToString();
                            }
                            // When an era part exists, Text[0] must equal it for the record to
                            // print.
                            string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');
                            if (strJudgeArrays.Length == 3) {
                                switch (strJudgeArrays[2]) {
                                    case "明":
                                        outrec_.IsPrint = (outrec_.Text[0] == "明");
                                        break;
                                    case "大":
                                        outrec_.IsPrint = (outrec_.Text[0] == "大");
                                        break;
                                    case "昭":
                                        outrec_.IsPrint = (outrec_.Text[0] == "昭");
                                        break;
                                    case "平":
                                        outrec_.IsPrint = (outrec_.Text[0] == "平");
                                        break;
                                    case "令":
                                        outrec_.IsPrint = (outrec_.Text[0] == "令");
                                        break;
                                }
                            }
                            break;
                        case 1981:
                        case 2001:
                        case 2021:
                        case 2041:
                        case 2061:
                        case 2081:
                        case 2101:
                        case 2121:
                        case 2141:
                        case 2161:
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                // Likewise 1981+20n reads C444+20n. A text of 0 then hides the
                                // record, whether it came from the layout or from C444.
                                outrec_.Text[0] = this.DataRows[Convert.ToInt32(outrec_.FieldName.要素１) - 1][recno_]
                                   ["C" + Convert.ToString(Convert.ToInt32(outrec_.FieldName.要素３) - 1981 + 444)].ToString();
                            }
                            if (outrec_.Text[0] == "0")
                                outrec_.IsPrint = false;
                            break;
                        case 445:
                        case 446:
                        case 465:
                        case 466:
                        case 485:
                        case 486:
                        case 505:
                        case 506:
                        case 525:
                        case 526:
                        case 545:
                        case 546:
                        case 565:
                        case 566:
                        case 585:
                        case 586:
                        case 605:
                        case 606:
                        case 625:
                        case 626:
                            // The C445 and C446 columns of every block hide a zero value.
                            if (outrec_.Text[0] == "0")
                                outrec_.IsPrint = false;
                            break;
                        case 447:
                        case 467:
                        case 487:
                        case 507:
                        case 527:
                        case 547:
                        case 567:
                        case 587:
                        case 607:
                        case 627:

                            // The C447 amount is hidden with the one-year option. Otherwise 0
                            // hides it only when the block's C441 is empty. Example: 507 folds to
                            // 447 and checks C501.
                            if (isPlusItinen) {
                                outrec_.IsPrint = false;
                            } else {
                                string getIndxString = "C" + Convert.ToString(Convert.ToInt32(outrec_.FieldName.要素３) - checkCompare + 441);
                                if (outrec_.Text[0] == "0" && ((string)(this.DataRows[Convert.ToInt32(outrec_.FieldName.要素１) - 1][recno_])[getIndxString]) == string.Empty) {
                                    outrec_.IsPrint = false;
                                }
                            }


                            break;
                        case 453:
                        case 473:
                        case 493:
                        case 513:
                        case 533:
                        case 553:
                        case 573:
                        case 593:
                        case 613:
                        case 633:
                            // The C453 text is joined into one line here and re-split at width 48
                            // by the field-name switch below.
                            KaigyoDelete(ref outrec_);
                            break;
                        case 454:
                        case 474:
                        case 494:
                        case 514:
                        case 534:
                        case 554:
                        case 574:
                        case 594:
                        case 614:
                        case 634:
                            // C454 is hidden with the one-year option. Otherwise the switch below
                            // re-splits it at width 20.
                            if (isPlusItinen) {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case 448:
                        case 468:
                        case 488:
                        case 508:
                        case 528:
                        case 548:
                        case 568:
                        case 588:
                        case 608:
                        case 628:
                            // Part 老親等 prints for 同居老親等 and その他 for その他老人, the labels
                            // MakeFuyoKojoRow writes. A printing record is drawn as the ν mark.
                            strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');
                            if (strJudgeArrays.Length == 3) {
                                switch (strJudgeArrays[2]) {
                                    case "老親等":
                                        outrec_.IsPrint = (outrec_.Text[0] == "同居老親等");
                                        break;
                                    case "その他":
                                        outrec_.IsPrint = (outrec_.Text[0] == "その他老人");
                                        break;
                                }
                                if (outrec_.IsPrint) {
                                    outrec_.Text[0] = "ν";
                                }
                            }
                            break;
                        case 449:
                        case 469:
                        case 489:
                        case 509:
                        case 529:
                        case 549:
                        case 569:
                        case 589:
                        case 609:
                        case 629:
                            // SHUYOU_2 marks only 特定扶養, whatever part 2 says. SHUYOU lets part 2
                            // choose between 特定扶養 and 特定親族.
                            if (ID == "SHUYOU_2") {
                                outrec_.IsPrint = (outrec_.Text[0] == "特定扶養");
                                if (outrec_.IsPrint) {
                                    outrec_.Text[0] = "ν";
                                }
                            } else {
                                strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');
                                if (strJudgeArrays.Length == 3) {
                                    switch (strJudgeArrays[2]) {
                                        case "特定扶養親族":
                                            outrec_.IsPrint = (outrec_.Text[0] == "特定扶養");
                                            break;
                                        case "特定親族":
                                            outrec_.IsPrint = (outrec_.Text[0] == "特定親族");
                                            break;
                                    }
                                    if (outrec_.IsPrint) {
                                        outrec_.Text[0] = "ν";
                                    }
                                }
                            }
                            break;
                    }
                    // Second fold, for the C1520 range. Example: 1541 gives (21 % 20) + 1520 =
                    // 1521, and 1541 - 1521 + 441 = 461, the C441 column of block 1.
                    checkCompare = (Convert.ToInt32(outrec_.FieldName.要素３) - 1520) % 20 + 1520;
                    switch (Convert.ToInt32(outrec_.FieldName.要素３)) {
                        case 1520:
                        case 1523:
                        case 1540:
                        case 1543:
                        case 1560:
                        case 1563:
                        case 1580:
                        case 1583:
                        case 1600:
                        case 1603:
                        case 1620:
                        case 1623:
                        case 1640:
                        case 1643:
                        case 1660:
                        case 1663:
                        case 1680:
                        case 1683:
                        case 1700:
                        case 1703:
                            // 1520+20n and 1523+20n are hidden when that block's C441 is empty.
                            string getIndxString = "C" + Convert.ToString(Convert.ToInt32(outrec_.FieldName.要素３) - checkCompare + 441);
                            if (((string)(this.DataRows[Convert.ToInt32(outrec_.FieldName.要素１) - 1][recno_])[getIndxString]) == string.Empty) {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case 1521:
                        case 1541:
                        case 1561:
                        case 1581:
                        case 1601:
                        case 1621:
                        case 1641:
                        case 1661:
                        case 1681:
                        case 1701:
                            getIndxString = "C" + Convert.ToString(Convert.ToInt32(outrec_.FieldName.要素３) - checkCompare + 441);

                            // 1521+20n is hidden with the one-year option or an empty C441. The
                            // packed 16-and-over row never fills it, which leaves its text to the
                            // layout.
                            if (isPlusItinen
                                || ((string)(this.DataRows[Convert.ToInt32(outrec_.FieldName.要素１) - 1][recno_])[getIndxString]) == string.Empty) {

                                outrec_.IsPrint = false;
                            }

                            if (outrec_.IsPrint) {
                                // Text of 12 bytes or less by GetStringByteSize gets font 2.2,
                                // stretched 1.2. Longer text keeps the layout font.
                                if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 12) {
                                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.2f);
                                    outrec_.Stretch = 1.2f;
                                }
                            }
                            break;
                        case 1539:
                        case 1559:
                        case 1579:
                        case 1599:
                        case 1619:
                        case 1639:
                        case 1659:
                        case 1679:
                        case 1699:
                        case 1719:
                            // The reason checkbox prints only for the reason named in part 2, and
                            // is drawn as ν.
                            string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');
                            if (strJudgeArrays.Length == 3) {
                                switch (strJudgeArrays[2]) {
                                    case "30歳未満又は70歳以上":
                                        outrec_.IsPrint = (outrec_.Text[0] == "30歳未満又は70歳以上");
                                        break;
                                    case "留学":
                                        outrec_.IsPrint = (outrec_.Text[0] == "留学");
                                        break;
                                    case "障害者":
                                        outrec_.IsPrint = (outrec_.Text[0] == "障害者");
                                        break;
                                    case "38万円以上の支払":
                                        outrec_.IsPrint = (outrec_.Text[0] == "38万円以上の支払");
                                        break;
                                }
                                if (outrec_.IsPrint) {
                                    outrec_.Text[0] = "ν";
                                }
                            }
                            break;
                    }

                    // Sizing and wrapping by full field name. It runs after the column checks
                    // above even when they hid the record.
                    switch (outrec_.FieldName.ToString()) {
                        case "KOBETU_D_3_C441":
                        case "KOBETU_D_3_C521":
                        case "KOBETU_D_3_C601":
                        case "KOBETU_D_3_C461":
                        case "KOBETU_D_3_C541":
                        case "KOBETU_D_3_C621":
                        case "KOBETU_D_3_C481":
                        case "KOBETU_D_3_C561":
                        case "KOBETU_D_3_C501":
                        case "KOBETU_D_3_C581":
                            // Slot 2 names: up to 20 bytes get font 3.1 at normal width, 21 to 24
                            // bytes get font 2.5 stretched 1.24, and longer names keep the layout
                            // font.
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.1f);
                                outrec_.Stretch = 1f;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f);
                                outrec_.Stretch = 1.24f;
                            }
                            break;
                        case "KOBETU_D_4_C441":
                        case "KOBETU_D_4_C461":
                        case "KOBETU_D_4_C481":
                        case "KOBETU_D_4_C501":
                        case "KOBETU_D_4_C521":
                        case "KOBETU_D_4_C541":
                        case "KOBETU_D_4_C561":
                        case "KOBETU_D_4_C581":
                        case "KOBETU_D_4_C601":
                        case "KOBETU_D_4_C621":
                            // Slot 3 names use the smaller pair: font 2.5, or font 2 stretched
                            // 1.25.
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f);
                                outrec_.Stretch = 1f;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2f);
                                outrec_.Stretch = 1.25f;
                            }
                            break;
                        case "KOBETU_D_3_C453":
                        case "KOBETU_D_3_C473":
                        case "KOBETU_D_3_C493":
                        case "KOBETU_D_3_C513":
                        case "KOBETU_D_3_C533":
                        case "KOBETU_D_3_C553":
                        case "KOBETU_D_3_C573":
                        case "KOBETU_D_3_C593":
                        case "KOBETU_D_3_C613":
                        case "KOBETU_D_3_C633":
                        case "KOBETU_D_4_C453":
                        case "KOBETU_D_4_C473":
                        case "KOBETU_D_4_C493":
                        case "KOBETU_D_4_C513":
                        case "KOBETU_D_4_C533":
                        case "KOBETU_D_4_C553":
                        case "KOBETU_D_4_C573":
                        case "KOBETU_D_4_C593":
                        case "KOBETU_D_4_C613":
                        case "KOBETU_D_4_C633":
                            // The joined C453 text goes to mbStrSplit with width 48, and its
                            // result replaces Text.
                            outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);
                            break;
                        case "KOBETU_D_3_C454":
                        case "KOBETU_D_3_C474":
                        case "KOBETU_D_3_C494":
                        case "KOBETU_D_3_C514":
                        case "KOBETU_D_3_C534":
                        case "KOBETU_D_3_C554":
                        case "KOBETU_D_3_C574":
                        case "KOBETU_D_3_C594":
                        case "KOBETU_D_3_C614":
                        case "KOBETU_D_3_C634":
                        case "KOBETU_D_4_C454":
                        case "KOBETU_D_4_C474":
                        case "KOBETU_D_4_C494":
                        case "KOBETU_D_4_C514":
                        case "KOBETU_D_4_C534":
                        case "KOBETU_D_4_C554":
                        case "KOBETU_D_4_C574":
                        case "KOBETU_D_4_C594":
                        case "KOBETU_D_4_C614":
                        case "KOBETU_D_4_C634":
                            outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 20);
                            break;

                    }


                    // Returning here keeps dependent-section fields out of the general switch
                    // below.
                    return;
                }


                switch (outrec_.FieldName.ToString()) {

                    // With the one-year option this shows X_NENBUN + 1.
                    case "X_NENBUN": { //【535050】　印刷年の出力
                            outrec_.Text[0] = isNenbun.ToString();
                            break;
                        }
                    case "KSYAIN_D_1_C51": { //【535050】　生年月日1：昭和

                            // Hidden in Issei mode. Otherwise it prints only when the employee's
                            // C52 lies in 0 to 99.
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Issei) {
                                outrec_.IsPrint = false;
                            } else {

                                DB.KSYAIN1Row kobetu = (DB.KSYAIN1Row)this.DataRows[0][recno_];
                                if (!(kobetu.C52 >= 0 && kobetu.C52 <= 99)) {
                                    outrec_.IsPrint = false;
                                }
                            }
                            break;
                        }
                    case "KSYAIN_D_1_C55": { //【535050】　生年月日3：平成

                            // Hidden in Isseiyoh mode. Otherwise the same 0 to 99 test on C52
                            // applies.
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                outrec_.IsPrint = false;
                            } else {
                                DB.KSYAIN1Row kobetu = (DB.KSYAIN1Row)this.DataRows[0][recno_];
                                if (!(kobetu.C52 >= 0 && kobetu.C52 <= 99)) {
                                    outrec_.IsPrint = false;
                                }
                            }
                            break;
                        }
                    case "KSYAIN_D_1_C56": { //【535050】　生年月日4：令和

                            // In Isseiyoh mode the text becomes C52 itself, hidden when 0. Other
                            // modes leave the record as it is.
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                DB.KSYAIN1Row kobetu = (DB.KSYAIN1Row)this.DataRows[0][recno_];

                                if (kobetu.C52 == 0) {
                                    outrec_.IsPrint = false;
                                } else {
                                    outrec_.Text[0] = kobetu.C52.ToString();
                                }
                            }


                            break;
                        }
                    case "KOBETU_D_2_C421": { //【535050】　配偶者の氏名の印刷
                            // Without the one-year option the name is hidden when C1504 is 印刷しない
                            // or C1517 is filled. Otherwise it needs isHaigusyaName and C427 at
                            // most 950000.
                            if (!isPlusItinen) {
                                if (kobetu2Row.C1504 == "印刷しない" || kobetu2Row.C1517 != "") {
                                    outrec_.IsPrint = false;
                                } else if (isHaigusyaName && kobetu2Row.C427 <= 950000) {
                                    // 源泉徴収時の判定
                                    if (kobetu5Row.C1051 == 1) {
                                        // When C1051 is 1, KKIHON_T_1_1_19 picks which pair must
                                        // both be zero: KOBETU8 C1952 and C1953 when it is 0,
                                        // KOBETU2 C731 and C732 otherwise. C724 must then be at
                                        // most 9000000.
                                        if ((dm_["KKIHON_T_1_1_19"].I == 0 && kobetu8Row.C1952 == 0 && kobetu8Row.C1953 == 0)
                                            || (dm_["KKIHON_T_1_1_19"].I != 0 && kobetu2Row.C731 == 0 && kobetu2Row.C732 == 0)) {
                                            outrec_.IsPrint = (kobetu2Row.C724 <= 9000000);
                                        } else {
                                            outrec_.IsPrint = false;
                                        }
                                    } else {
                                        // Otherwise KOBETU5 C1005 plus KOBETU1 C326 must be at
                                        // most 10950000. Example: 8000000 + 2000000 = 10000000
                                        // prints, and 9000000 + 2000000 = 11000000 does not.
                                        outrec_.IsPrint = (kobetu5Row.C1005 + kobetu1Rows.C326) <= 10950000;
                                    }
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            } else if (kobetu2Row.C1517 == "" && kobetu2Row.C1504 == "") {
                                // 配偶者の所得
                                decimal haigusyaSyotoku;
                                // The amount compared with 950000 is C427 when KKIHON_T_1_1_19 is
                                // non-zero or KOBETU2 C1925 is 0. It is KOBETU8 C1925 when A_C1925
                                // or A_C1923 is 3 or C1922 is 0. Otherwise it is HoteiUtility's
                                // conversion of C1922 plus C1924.
                                if (dm_["KKIHON_T_1_1_19"].I != 0 || kobetu2Row.C1925 == 0) {
                                    haigusyaSyotoku = kobetu2Row.C427;
                                } else if (kobetu8Row.A_C1925 == 3 || kobetu8Row.A_C1923 == 3 || kobetu8Row.C1922 == 0) {
                                    haigusyaSyotoku = kobetu8Row.C1925;
                                } else {
                                    haigusyaSyotoku = HoteiUtility.GetAmountOfSalaryAfterDeductionOfSalaryIncome(kobetu8Row.C1922, 0) + kobetu8Row.C1924;
                                }
                                if (isHaigusyaName && haigusyaSyotoku <= 950000) {
                                    // 源泉徴収時の判定
                                    if (kobetu5Row.C1051 == 1) {
                                        if ((dm_["KKIHON_T_1_1_19"].I == 0 && kobetu8Row.C1952 == 0 && kobetu8Row.C1953 == 0)
                                            || (dm_["KKIHON_T_1_1_19"].I != 0 && kobetu2Row.C731 == 0 && kobetu2Row.C732 == 0)) {
                                            outrec_.IsPrint = (kobetu2Row.C724 <= 9000000);
                                        } else {
                                            outrec_.IsPrint = false;
                                        }
                                    } else {
                                        outrec_.IsPrint = (kobetu5Row.C1005 + kobetu1Rows.C326) <= 10950000;
                                    }
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            } else if (kobetu2Row.C1504 == "翌年分には印刷する") {
                                // With the one-year option, 翌年分には印刷する in C1504 forces printing
                                // without any amount test.
                                outrec_.IsPrint = true;
                            } else {
                                outrec_.IsPrint = false;
                            }

                            // Stored for the spouse detail fields below, so KOBETU_D_2_C421 must
                            // be handled before them. Before that, they read false or the value
                            // left from an earlier record.
                            isPrintHaigusyaName = outrec_.IsPrint;
                            if (outrec_.IsPrint) {
                                // Spouse name sizing uses the same 20/24-byte tiers as the slot 2
                                // names.
                                if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20) {
                                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.1f);
                                    outrec_.Stretch = 1f;
                                } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f);
                                    outrec_.Stretch = 1.24f;
                                }
                            }

                            break;
                        }
                    case "KOBETU_D_2_C1503": //【535050】　配偶者の出力に合わせて判別する
                    case "KOBETU_D_2_C1502":
                    case "KOBETU_D_2_C1505":
                    case "KOBETU_D_2_C425":
                    case "KOBETU_D_2_C426":
                    case "KOBETU_D_2_C1500": {
                            // These spouse detail fields print exactly when the spouse name did.
                            outrec_.IsPrint = isPrintHaigusyaName;
                            break;
                        }
                    case "KOBETU_D_2_C55": { //【535050】　配偶者年号「令和」判別
                            if (outrec_.Jyoken.個別判定要素 == "令") {
                                outrec_.IsPrint = (outrec_.Text[0] == "令");
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1960": { //【535050】　配偶者年号の印刷
                            // The era can only lose visibility here. In Isseiyoh mode Text is
                            // replaced by C423 before the era comparison.
                            if (outrec_.IsPrint) {
                                outrec_.IsPrint = isPrintHaigusyaName;
                            }
                            if (isPrintHaigusyaName) {
                                if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                    outrec_.Text[0] = kobetu2Row.C423;
                                }


                                switch (outrec_.Jyoken.個別判定要素) {
                                    case "明":
                                        outrec_.IsPrint = (outrec_.Text[0] == "明");
                                        break;
                                    case "大":
                                        outrec_.IsPrint = (outrec_.Text[0] == "大");
                                        break;
                                    case "昭":
                                        outrec_.IsPrint = (outrec_.Text[0] == "昭");
                                        break;
                                    case "平":
                                        outrec_.IsPrint = (outrec_.Text[0] == "平");
                                        break;
                                    case "令":
                                        outrec_.IsPrint = (outrec_.Text[0] == "令");
                                        break;
                                }

                            }
                            break;
                        }
                    case "KOBETU_D_2_C1961": { //【535050】　配偶者年の印刷
                            // The year prints with the name. In Isseiyoh mode its text becomes
                            // C424.
                            outrec_.IsPrint = isPrintHaigusyaName;
                            if (isPrintHaigusyaName && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                outrec_.Text[0] = kobetu2Row.C424.ToString();
                            }
                            break;
                        }
                    case "KSYAIN_D_1_C18": { //【535050】　事業所所在地１の自動サイズと改行の処理
                            // Two-line text is joined first, so the byte size below measures the
                            // whole string.
                            KaigyoDelete(ref outrec_);
                            int strLength = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            // Up to 48 bytes get font 3.0, up to 64 get 2.5 stretched 1.2. Style,
                            // unit, charset and vertical setting are kept.
                            if (strLength <= 48) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.0f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1f;
                            } else if (strLength <= 64) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.2f;
                            }
                            break;
                        }
                    case "X_TYOSYUGIMUSYAADR": { //【535050】　事業所所在地２の自動サイズと改行の処理
                            // Same tiers with smaller fonts: 2.4 stretched 1.3, or 1.8 stretched
                            // 1.7.
                            int strLength = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (strLength <= 48) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.4f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.3f;
                            } else if (strLength <= 64) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 1.8f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.7f;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C433": { //【535050】　 配偶者住所の印刷
                            outrec_.IsPrint = isPrintHaigusyaName;
                            if (outrec_.IsPrint) {
                                // The address prints with the spouse name and is wrapped at width
                                // 48.
                                outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);

                            }

                            break;
                        }
                    case "KOBETU_D_2_C427": { //【535050】　 配偶者所得の印刷の判別

                            // The amount prints with the spouse name and is always hidden with the
                            // one-year option.
                            outrec_.IsPrint = isPrintHaigusyaName;

                            if (isPlusItinen) {//増額設定１年には印刷されない
                                outrec_.IsPrint = false;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C434": { //【535050】　配偶者の印刷
                            // Prints only when the spouse name printed and the one-year option is
                            // off, wrapped at width 20.
                            outrec_.IsPrint = isPrintHaigusyaName && isPlusItinen == false ? true : false;
                            if (outrec_.IsPrint) {
                                outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 20);
                            }

                            break;
                        }
                    case "KOBETU_D_2_C636": { //【535050】　増額設定１年には印刷されない
                            if (isPlusItinen) {
                                outrec_.IsPrint = false;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C409": //【535050】　他社の印刷
                    case "KOBETU_D_2_C410": { //【535050】　他社の印刷
                            // Reaching these cases means the record is printing, so they always
                            // set isSyogaiPrint without changing their own visibility.
                            if (outrec_.IsPrint && isSyogaiPrint == false) {
                                isSyogaiPrint = true;
                            }

                            break;
                        }
                    case "KOBETU_D_2_C728": { //【535050】　障害者の判別機能
                            // 実体なし records for C728 print only when KOBETU2 C728 is 1.
                            if (outrec_.Jyoken.実体なし && this.DataRows[1][recno_]["C728"].ToString() != "1") {
                                outrec_.IsPrint = false;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C430": { //【535050】　特別障害者（同居以外）の判別機能
                            bool isPrintTarget;
                            if (isPlusItinen) {
                                // With the option only an empty C1504 or 翌年分には印刷する counts. Without
                                // it anything but 印刷しない counts.
                                isPrintTarget = this.DataRows[1][recno_]["C1504"].ToString() == "" || this.DataRows[1][recno_]["C1504"].ToString() == "翌年分には印刷する";
                            } else {
                                isPrintTarget = this.DataRows[1][recno_]["C1504"].ToString() != "印刷しない";
                            }

                            if (outrec_.Jyoken.個別判定要素 == "特別") {
                                // The 特別 variant also needs C428 other than 同居 and C430 equal to
                                // 特別. Other variants follow isPrintTarget alone.
                                outrec_.IsPrint = (this.DataRows[1][recno_]["C428"].ToString() != "同居" && this.DataRows[1][recno_]["C430"].ToString() == "特別") & isPrintTarget;
                            } else {
                                outrec_.IsPrint = isPrintTarget;
                            }
                            if (outrec_.IsPrint && isSyogaiPrint == false) {
                                isSyogaiPrint = true;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C428": { //【535050】　同居特別障害者の判別機能
                            bool isPrintTarget;
                            if (isPlusItinen) {
                                isPrintTarget = this.DataRows[1][recno_]["C1504"].ToString() == "" || this.DataRows[1][recno_]["C1504"].ToString() == "翌年分には印刷する";
                            } else {
                                isPrintTarget = this.DataRows[1][recno_]["C1504"].ToString() != "印刷しない";
                            }

                            // The same-household variant needs C428 同居 and C430 特別, combined with
                            // isPrintTarget.
                            outrec_.IsPrint = (this.DataRows[1][recno_]["C428"].ToString() == "同居" && this.DataRows[1][recno_]["C430"].ToString() == "特別") & isPrintTarget;
                            if (outrec_.IsPrint && isSyogaiPrint == false) {
                                isSyogaiPrint = true;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C691": { //【535050】　一般の判別
                            if (!isPlusItinen) {
                                outrec_.IsPrint = false;

                                // Scans the ten dependent blocks at C450+20i with C1538+20i. The
                                // first 一般 entry not marked 印刷しない turns the record on.
                                for (int i = 0; i <= 9; i++) {

                                    if (((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "一般") && ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] != "印刷しない")) {
                                        outrec_.IsPrint = true;
                                        break;
                                    }
                                }
                            } else {
                                // With the option an entry qualifies only when C1538 is empty or
                                // 翌年分には印刷する.
                                outrec_.IsPrint = false;

                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "一般") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == ""
                                            || (string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == "翌年分には印刷する") {
                                            outrec_.IsPrint = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (outrec_.IsPrint && isSyogaiPrint == false) {
                                isSyogaiPrint = true;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C695": { //【535050】　一般人数の再計算
                            if (!isPlusItinen) {
                                // Counts the qualifying 一般 entries and prints the count, hiding
                                // the field at zero. Example: three 一般 entries, one marked 印刷しない,
                                // print 2.
                                int fuyou1 = 0;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "一般") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] != "印刷しない") {
                                            fuyou1++;
                                        }
                                    }
                                }
                                if (fuyou1 > 0) {
                                    outrec_.Text[0] = fuyou1.ToString();
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            } else {
                                int fuyou1 = 0;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "一般") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == ""
                                            || (string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == "翌年分には印刷する") {
                                            fuyou1++;
                                        }
                                    }
                                }
                                outrec_.Text[0] = fuyou1.ToString();
                                if (fuyou1 > 0) {
                                    outrec_.Text[0] = fuyou1.ToString();
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            }
                            break;
                        }
                    case "KOBETU_D_2_C696": { //【535050】　特別（同居以外）の判別
                            if (!isPlusItinen) {
                                outrec_.IsPrint = false;

                                for (int i = 0; i <= 9; i++) {

                                    // 特別 entries with an empty C448 count here. Those with C448
                                    // filled belong to C701 and C704.
                                    if (((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別")
                                        && ((string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] == "") && ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] != "印刷しない")) {
                                        outrec_.IsPrint = true;
                                        break;
                                    }
                                }

                            } else {
                                outrec_.IsPrint = false;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別"
                                        && (string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] == "") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == ""
                                            || (string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == "翌年分には印刷する") {
                                            outrec_.IsPrint = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (outrec_.IsPrint && isSyogaiPrint == false) {
                                isSyogaiPrint = true;
                            }

                            break;
                        }

                    case "KOBETU_D_2_C700": { //【535050】　特別（同居以外）人数の再計算

                            if (!isPlusItinen) {
                                // Same counting as C695, restricted to 特別 entries with an empty
                                // C448.
                                int fuyou2 = 0;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別"
                                        && (string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] == "") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] != "印刷しない") {
                                            fuyou2++;
                                        }
                                    }
                                }
                                if (fuyou2 > 0) {
                                    outrec_.Text[0] = fuyou2.ToString();
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            } else {
                                int fuyou2 = 0;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別"
                                        && (string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] == "") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == ""
                                            || (string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == "翌年分には印刷する") {
                                            fuyou2++;
                                        }
                                    }
                                }
                                if (fuyou2 > 0) {
                                    outrec_.Text[0] = fuyou2.ToString();
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            }
                            break;
                        }
                    case "KOBETU_D_2_C701": { //【535050】　特別（同居）の判別
                            if (!isPlusItinen) {
                                outrec_.IsPrint = false;

                                for (int i = 0; i <= 9; i++) {

                                    // 特別 entries with a non-empty C448.
                                    if (((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別")
                                        && ((string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] != "") && ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] != "印刷しない")) {
                                        outrec_.IsPrint = true;
                                        break;
                                    }
                                }

                            } else {
                                outrec_.IsPrint = false;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別"
                                        && (string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] != "") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == ""
                                            || (string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == "翌年分には印刷する") {
                                            outrec_.IsPrint = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (outrec_.IsPrint && isSyogaiPrint == false) {
                                isSyogaiPrint = true;
                            }

                            break;
                        }
                    case "KOBETU_D_2_C704": { //【535050】　特別（同居）人数の再計算

                            if (!isPlusItinen) {
                                // Counts 特別 entries with a filled C448. Example: two such entries,
                                // both with an empty C1538 under the option, print 2.
                                int fuyou3 = 0;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別"
                                        && (string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] != "") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] != "印刷しない") {
                                            fuyou3++;
                                        }
                                    }
                                }
                                if (fuyou3 > 0) {
                                    outrec_.Text[0] = fuyou3.ToString();
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            } else {
                                int fuyou3 = 0;
                                for (int i = 0; i <= 9; i++) {
                                    if ((string)kobetu2Row["C" + Convert.ToString(450 + 20 * i)] == "特別"
                                        && (string)kobetu2Row["C" + Convert.ToString(448 + 20 * i)] != "") {
                                        if ((string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == ""
                                            || (string)kobetu2Row["C" + Convert.ToString(1538 + 20 * i)] == "翌年分には印刷する") {
                                            fuyou3++;
                                        }
                                    }
                                }
                                if (fuyou3 > 0) {
                                    outrec_.Text[0] = fuyou3.ToString();
                                } else {
                                    outrec_.IsPrint = false;
                                }
                            }
                            break;
                        }
                    case "KOBETU_D_2_C407": { //【535050】　給与支払先名印刷処理

                            // Up to 20 bytes get font 2.8, and 21 to 24 bytes get font 2.5
                            // stretched 1.12.
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20) {

                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.8f);
                                outrec_.Stretch = 1f;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f);
                                outrec_.Stretch = 1.12f;
                            }

                            break;
                        }
                    case "PRINT_NENGO1": { //【535050】　年号の昭和印刷処理
                            outrec_.Text[0] = "昭";
                            break;
                        }
                    case "PRINT_NENGO2": { //【535050】　年号の平成印刷処理

                            // Example: isNenbun 20 gives 28, below 32, so 平. isNenbun 24 gives 32,
                            // so 令.
                            if ((isNenbun + 8) < 32) {
                                outrec_.Text[0] = "平";//平成(isNenbun + 8) < 32
                            } else {
                                outrec_.Text[0] = "令"; // 令和(isNenbun + 8) >= 32
                            }
                            break;
                        }
                    case "PRINT_NENGO3": { //【535050】　年号の平成印刷処理
                            // Same switch with offset 12: isNenbun 20 gives 32, so 令.
                            if ((isNenbun + 12) < 32) {
                                outrec_.Text[0] = "平";//平成
                            } else {
                                outrec_.Text[0] = "令"; // 令和
                            }
                            break;
                        }
                    case "PRINT_NENGO4": //【535050】　年号の平成印刷処理
                    case "PRINT_NENGO5": {
                            // Offset 15: isNenbun 17 gives 32, so 令, and 16 gives 31, so 平.
                            if ((isNenbun + 15) < 32) {
                                outrec_.Text[0] = "平";//平成
                            } else {
                                outrec_.Text[0] = "令"; // 令和
                            }
                            break;
                        }
                    case "PRINT_NEN1": { //【535050】　年の昭和印刷処理
                            // Plain offset with no era switch. Example: isNenbun 7 prints 31.
                            outrec_.Text[0] = (isNenbun + 24).ToString();
                            break;
                        }
                    case "PRINT_NEN2": { //【535050】　年の平成印刷処理
                            // 30 is subtracted from 32 upward, the same limit at which
                            // PRINT_NENGO2 switches era. Example: 7 gives 15, and 24 gives 32 and
                            // then 2.
                            int getNen = isNenbun + 8;
                            getNen = getNen >= 32 ? getNen - 30 : getNen;
                            outrec_.Text[0] = getNen.ToString();
                            break;
                        }
                    case "PRINT_NEN3": { //【535050】　年の平成印刷処理
                            int getNen = isNenbun + 12;
                            getNen = getNen >= 32 ? getNen - 30 : getNen;
                            outrec_.Text[0] = getNen.ToString();
                            break;
                        }
                    case "PRINT_NEN4": //【535050】　年の平成印刷処理
                    case "PRINT_NEN5": {
                            // Example: 17 gives 32 and then 2, and 16 gives 31.
                            int getNen = isNenbun + 15;
                            getNen = getNen >= 32 ? getNen - 30 : getNen;
                            outrec_.Text[0] = getNen.ToString();
                            break;
                        }
                    case "PRINT_SYOGAI": { //【535050】　本人障害者の印刷処理
                            // Prints the ν mark only when an earlier disability record has set
                            // isSyogaiPrint.
                            outrec_.IsPrint = isSyogaiPrint;
                            outrec_.Text[0] = "ν";
                            break;
                        }
                    case "PRINT_SOUINAI": { //【535050】　総所得金額の印刷
                            outrec_.IsPrint = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Souinai == (int)HoteiUtility.Enum_PrintOption_Souinai.Print ? true : false;
                            break;
                        }
                    case "PRINT_PageNo": { //【535050】　ページ数の印刷
                            // Both page fields appear only on multi-page forms.
                            outrec_.Text[0] = CurPageNo.ToString();
                            outrec_.IsPrint = (MaxPageNo > 1) ? true : false;
                            break;
                        }
                    case "PRINT_MaxPageNo": { //【535050】　ページ数の印刷
                            outrec_.Text[0] = MaxPageNo.ToString();
                            outrec_.IsPrint = (MaxPageNo > 1) ? true : false;
                            break;
                        }
                    case "PRINT_SEIREKI": { //【535050】　西暦の印刷処理
                            // Uses nenbun rather than isNenbun, so the one-year option does not
                            // move this year. Example: nenbun 7 prints 2025.
                            int getNen = nenbun + 2018;
                            outrec_.Text[0] = getNen.ToString();
                            break;
                        }
                    case "PRINT_OUIN": { //【535050】　押印の印刷
                            outrec_.IsPrint = (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Ouin == (int)HoteiUtility.Enum_PrintOption_Ouin.On) ? true : false;
                            break;
                        }
                    case "PRINT_IDOUNASHI": { //【535050】　異動無しの印刷
                            // Up to 5 never prints. At 6 it prints only with the one-year option
                            // and Idounashi On. From 7 it follows Idounashi alone.
                            if (dm_["X_NENBUN"].I <= 5) {
                                outrec_.IsPrint = false;
                            } else if (dm_["X_NENBUN"].I == 6) {
                                outrec_.IsPrint = (isPlusItinen) ? ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Idounashi == (int)HoteiUtility.Enum_PrintOption_Idounashi.On ? true : false : false;
                            } else {
                                outrec_.IsPrint = ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Idounashi == (int)HoteiUtility.Enum_PrintOption_Idounashi.On ? true : false;
                            }
                            break;
                        }
                    case "KSYAIN_D_1_C14": { //【535050】　氏名の印刷
                            // Hidden unless Anatanoshimei is Toki. Names of 24 bytes or less then
                            // get font 3.5.
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Anatanoshimei != (int)HoteiUtility.Enum_PrintOption_AnatanoshimeiOn.Toki) {
                                outrec_.IsPrint = false;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.5f);
                                outrec_.Stretch = 1f;
                            }
                            break;
                        }
                    case "KOBETU_D_5_C1742": //【535050】　扶養親族1：自動サイズ
                    case "KOBETU_D_5_C1772": //【535050】　扶養親族2：自動サイズ
                    case "KOBETU_D_5_C1802": //【535050】　扶養親族3：自動サイズ
                    case "KOBETU_D_5_C1832": { //【535050】　扶養親族4：自動サイズ
                            // D-section names: up to 20 bytes get font 2.8, and 21 to 24 bytes get
                            // 2.3 stretched 1.25.
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.8f);
                                outrec_.Stretch = 1f;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.3f);
                                outrec_.Stretch = 1.25f;
                            }
                            break;
                        }
                    case "KOBETU_D_5_C1750": //【535050】　扶養親族1：自動サイズ
                    case "KOBETU_D_5_C1780": //【535050】　扶養親族2：自動サイズ
                    case "KOBETU_D_5_C1810": //【535050】　扶養親族3：自動サイズ
                    case "KOBETU_D_5_C1840": { //【535050】　扶養親族4：自動サイズ
                            // Narrower tiers: up to 16 bytes get 2.3 stretched 1.3, and up to 24
                            // get 1.5 stretched 2.
                            if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 16) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.3f);
                                outrec_.Stretch = 1.3f;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 1.5f);
                                outrec_.Stretch = 2f;
                            }
                            break;
                        }
                    case "KOBETU_D_5_C2171": //【535050】　扶養親族1：年号
                    case "KOBETU_D_5_C2201": //【535050】　扶養親族2：年号
                    case "KOBETU_D_5_C2231": //【535050】　扶養親族3：年号
                    case "KOBETU_D_5_C2261": { //【535050】　扶養親族4：年号

                            // Only D欄-tagged records with at least three parts are adjusted here.
                            // Others keep the result of the page check.
                            if (outrec_.Jyoken.個別判定要素.IndexOf("D欄") < 0) {
                                break;
                            }

                            string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');

                            if (strJudgeArrays.Length < 3) {
                                break;
                            }

                            // In Isseiyoh mode the text comes from the packed D row, and the
                            // length guard skips this when slot 4 has no row at recno_. Example:
                            // field 2201 gives line (2201 - 2171) / 30 = 1 and reads C1775.
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh && this.DataRows[4].Length > recno_) {
                                DB.KOBETU2Row dKobetuRows = (DB.KOBETU2Row)this.DataRows[4][recno_];
                                int getLineIndex = (Int32.Parse(outrec_.FieldName.要素３) - 2171) / 30;
                                outrec_.Text[0] = (string)dKobetuRows["C" + Convert.ToString(1745 + 30 * getLineIndex)];
                            }

                            switch (strJudgeArrays[2]) {
                                case "明":
                                    outrec_.IsPrint = (outrec_.Text[0] == "明");
                                    break;
                                case "大":
                                    outrec_.IsPrint = (outrec_.Text[0] == "大");
                                    break;
                                case "昭":
                                    outrec_.IsPrint = (outrec_.Text[0] == "昭");
                                    break;
                                case "平":
                                    outrec_.IsPrint = (outrec_.Text[0] == "平");
                                    break;
                                case "令":
                                    outrec_.IsPrint = (outrec_.Text[0] == "令");
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                    case "KOBETU_D_5_C2172": //【535050】　扶養親族1：年
                    case "KOBETU_D_5_C2202": //【535050】　扶養親族2：年
                    case "KOBETU_D_5_C2232": //【535050】　扶養親族3：年
                    case "KOBETU_D_5_C2262": { //【535050】　扶養親族4：年
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi != (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh || this.DataRows[4].Length <= recno_) {
                                break;
                            }
                            DB.KOBETU2Row dKobetuRows = (DB.KOBETU2Row)this.DataRows[4][recno_];


                            int getLineIndex = (Int32.Parse(outrec_.FieldName.要素３) - 2172) / 30;
                            outrec_.Text[0] = dKobetuRows["C" + Convert.ToString(1746 + 30 * getLineIndex)].ToString();

                            if (outrec_.Text[0] == "0") {
                                outrec_.Text[0] = "";
                            }

                            break;
                        }
                    case "KOBETU_D_5_C1749": //【535050】　扶養親族1：折り返し
                    case "KOBETU_D_5_C1779": //【535050】　扶養親族2：折り返し
                    case "KOBETU_D_5_C1809": //【535050】　扶養親族3：折り返し
                    case "KOBETU_D_5_C1839": //【535050】　扶養親族4：折り返し
                    case "KOBETU_D_5_C1753": //【535050】　扶養親族1：折り返し
                    case "KOBETU_D_5_C1783": //【535050】　扶養親族2：折り返し
                    case "KOBETU_D_5_C1813": //【535050】　扶養親族3：折り返し
                    case "KOBETU_D_5_C1843": { //【535050】　扶養親族4：折り返し
                            // Wrapped at width 48, replacing the single-line text.
                            outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 48);
                            break;
                        }
                    case "KOBETU_D_5_C1754": //【535050】　扶養親族1
                    case "KOBETU_D_5_C1784": //【535050】　扶養親族2
                    case "KOBETU_D_5_C1814": //【535050】　扶養親族3
                    case "KOBETU_D_5_C1844": { //【535050】　扶養親族4
                            // Hidden with the one-year option. Otherwise text over 20 bytes is
                            // wrapped at width 20.
                            outrec_.IsPrint = (isPlusItinen == false) ? true : false;

                            if (outrec_.IsPrint && HoteiUtility.GetStringByteSize(outrec_.Text[0]) > 20) {
                                outrec_.Text = HoteiUtility.mbStrSplit(outrec_.Text[0], 20);
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1901": { //【535050】　C1902未入力の場合は印刷しない
                            // Every field of this C1902 group is hidden while KOBETU2 C1902 is
                            // empty.
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1902": { //【535050】　自動サイズ
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                            } else {
                                if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20) {
                                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f);
                                    outrec_.Stretch = 1f;
                                } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24) {
                                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2f);
                                    outrec_.Stretch = 1.25f;
                                }
                            }


                            break;
                        }
                    case "KOBETU_D_2_C1916": //【535050】　C1902未入力の場合は印刷しない
                    case "KOBETU_D_2_C1921":
                    case "KOBETU_D_2_C1903":
                    case "KOBETU_D_2_C1908":
                    case "KOBETU_D_2_C1909": {
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C2271": { //【535050】　和暦以外では印刷しない
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                            } else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                outrec_.IsPrint = false;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1906": { //【535050】　西暦では印刷しない
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                            } else if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi == (int)HoteiUtility.Enum_PrintOption_Seinengappi.Issei) {
                                outrec_.IsPrint = false;
                            }

                            break;
                        }
                    case "KOBETU_D_2_C2272": { //【535050】　年の印刷
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                                break;
                            }
                            if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Seinengappi != (int)HoteiUtility.Enum_PrintOption_Seinengappi.Isseiyoh) {
                                break;
                            }
                            // In Isseiyoh mode the text becomes C1907, and 0 hides the field.
                            if (kobetu2Row.C1907 != 0) {
                                outrec_.Text[0] = kobetu2Row.C1907.ToString();
                            } else {
                                outrec_.IsPrint = false;
                            }

                            break;
                        }
                    case "KOBETU_D_2_C1910": { //【535050】　自動サイズ
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24
                                && (outrec_.Text.Length == 1 || HoteiUtility.GetStringByteSize(outrec_.Text[1]) <= 24)) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.95f);
                                outrec_.Stretch = 1f;
                            } else if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 32
                                && (outrec_.Text.Length == 1 || HoteiUtility.GetStringByteSize(outrec_.Text[1]) <= 32)) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.2f);
                                outrec_.Stretch = 1.3f;
                            }


                            break;
                        }
                    case "KOBETU_D_2_C1914": { //【535050】　該当区分のチェック
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                                break;
                            }

                            string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');

                            // The checkbox prints only for the category named in part 2, drawn as
                            // ν.
                            if (strJudgeArrays.Length == 3) {
                                switch (strJudgeArrays[2]) {
                                    case "配偶者":
                                        outrec_.IsPrint = (outrec_.Text[0] == "配偶者");
                                        break;
                                    case "30歳未満又は70歳以上":
                                        outrec_.IsPrint = (outrec_.Text[0] == "30歳未満又は70歳以上");
                                        break;
                                    case "留学":
                                        outrec_.IsPrint = (outrec_.Text[0] == "留学");
                                        break;
                                    case "障害者":
                                        outrec_.IsPrint = (outrec_.Text[0] == "障害者");
                                        break;
                                    case "38万円以上の支払":
                                        outrec_.IsPrint = (outrec_.Text[0] == "38万円以上の支払");
                                        break;
                                }
                                if (outrec_.IsPrint) {
                                    outrec_.Text[0] = "ν"; // チェックする
                                }
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1913": { //【535050】　金額の印刷
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                                break;
                            }

                            // Hidden with the one-year option. Otherwise 0 hides it when the
                            // slot's C1902 is empty.
                            if (isPlusItinen) {
                                outrec_.IsPrint = false;
                            } else {
                                if (outrec_.Text[0] == "0" && (string)this.DataRows[Convert.ToInt32(outrec_.FieldName.要素１) - 1][recno_]["C1902"] == string.Empty) {
                                    outrec_.IsPrint = false;
                                }
                            }

                            break;
                        }
                    case "KOBETU_D_2_C1912": { //【535050】　一般・特別のチェック
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                                break;
                            }

                            string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');

                            // Part 2 picks 一般 or 特別, and a match is drawn as ν.
                            if (strJudgeArrays.Length == 3) {
                                switch (strJudgeArrays[2]) {
                                    case "一般":
                                        outrec_.IsPrint = (outrec_.Text[0] == "一般");
                                        break;
                                    case "特別":
                                        outrec_.IsPrint = (outrec_.Text[0] == "特別");
                                        break;
                                }
                                if (outrec_.IsPrint) {
                                    outrec_.Text[0] = "ν"; // チェックする
                                }
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1915": { //【535050】　C1902未入力の場合は印刷しない
                            if (kobetu2Row.C1902 == string.Empty) {
                                outrec_.IsPrint = false;
                            }
                            break;
                        }
                    case "KOBETU_D_2_C1950": { //【535050】　事由の印刷
                            string[] strJudgeArrays = outrec_.Jyoken.個別判定要素.Split(';');
                            // Part 2 picks 寡婦 or ひとり親, and a match is drawn as ν.
                            if (strJudgeArrays.Length == 3) {
                                switch (strJudgeArrays[2]) {
                                    case "寡婦":
                                        outrec_.IsPrint = (outrec_.Text[0] == "寡婦");
                                        break;
                                    case "ひとり親":
                                        outrec_.IsPrint = (outrec_.Text[0] == "ひとり親");
                                        break;
                                }
                                if (outrec_.IsPrint) {
                                    outrec_.Text[0] = "ν"; // チェックする
                                }
                            }
                            break;
                        }
                }
            }

            /// <summary>
            /// 改行削除（2行の文字列を1行にまとめる）
            /// </summary>
            /// <param name="outrec_"> アウトレック </param>
            private void KaigyoDelete(ref OutRecClass outrec_) {
                // Only exactly two lines are joined, and one line or three or more stay as they
                // are. Example: {a, b} becomes {ab}.
                if (outrec_.Text.Length == 2) {
                    string joinText = string.Join("", outrec_.Text);
                    outrec_.Text = new string[1];
                    outrec_.Text[0] = joinText;
                }
            }

            /// <summary>
            /// 出力データ編集
            /// </summary>
            /// <param name="outrec_"> アウトレック </param>
            public override void OnEditData(ref OutRecClass outrec_) {
                float fontSize = 0f;
                // Only X_TYOSYUGIMUSYANM longer than 18 characters shrinks to 2.9. Length counts
                // characters here, not GetStringByteSize bytes.
                if (outrec_.FieldName.ToString() == "X_TYOSYUGIMUSYANM" && outrec_.Text[0].Length > 18) {
                    fontSize = 2.9f;
                }
                if (fontSize != 0f) {
                    // The new font keeps style, unit, charset and vertical setting, and every
                    // other record is untouched.
                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, fontSize, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                }
            }

            /// <summary>
            /// ﾏｲﾅﾝﾊﾞｰﾃﾞｰﾀ取得
            /// </summary>
            private string GetMynumber(ref OutRecClass outrec_, string id_, CipherDataManager cipherD_) {
                // Delegates to HoteiUtility.GetMynumber with this drawing's DataManager and
                // returns its string.
                return HoteiUtility.GetMynumber(ref outrec_, id_, DataManager);
            }

            /// <summary>
            /// ﾏｲﾅﾝﾊﾞｰ印刷設定
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_) {
                string fieldName = outrec_.FieldName.ToString();
                // KKIHON_T_3_1_1 and KKIHON_T_3_1_2 are masked by the PRINT13 setting and every
                // other number field by PRINT14, each passed along with the layout ID.
                if (fieldName == "KKIHON_T_3_1_1" || fieldName == "KKIHON_T_3_1_2") {
                    HoteiUtility.MaskMynumberPRINT(ID, ref outrec_, DataManager[HoteiUtility.PRINT13].I);
                    return;
                }
                HoteiUtility.MaskMynumberPRINT(ID, ref outrec_, DataManager[HoteiUtility.PRINT14].I);
            }
        }
    }
}
