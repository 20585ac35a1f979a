/*
 * Builds the print jobs for a corrected payment-record form. PrintHOUSYU_TEISEI turns a selection
 * into DrawHOUSYU_TEISEI instances and adds them to drawClasses. The selection can be a single
 * view index, a bool mask over the sorted HOUSYU1 rows, or the base class's list form. Each draw
 * instance loads its HOUSYU1 rows by VIEWIDX, following a KJUKYU1 link to the pre-correction
 * record when one exists. It registers three callbacks with its base class: JyokenPrint for
 * per-field text, font and position changes, Zero for zero checks, and Inji for red text.
 * onMyNumberPrintIsPrintSetting then decides whether number fields print unchanged, masked or not
 * at all.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37 {
    internal class PrintHOUSYU_TEISEI : PrintClass {
        // 報酬、料金、契約金及び賞金の支払調書：印刷インスタンス

        #region //// 初期化

        public PrintHOUSYU_TEISEI( string id_, DataManager dm_ ) : base( id_, dm_ ) {
        }

        #endregion

        #region //// 印刷クラスのインスタンス＋追加

        // ある１レコードを印刷
        public override void SetSelectedItems( int item_ ) {
            // Setting ViewIndex right after construction runs SetViewIndex, so the draw class
            // already holds its rows when it is added.
            var dc = new DrawHOUSYU_TEISEI( ID, "HoteiPrn37.dll", DataManager );
            dc.ViewIndex = item_;
            drawClasses.Add( dc );
        }
        // 任意の複数印刷
        public override void SetSelectedItems(bool[] items_ ){
            // An empty mask still prints one record: the else branch adds a draw class for view
            // index 1.
            if (items_.Length != 0) {
                //まず帳票軸でソートする
                System.Data.DataRow[] houTable;
                // The mask is applied to this sorted array, so items_[j] selects the j-th row in
                // form-axis order, not the j-th row of HOUSYU1 as stored.
                houTable = HoteiUtility.GetSortHOUSYU(DataManager);
                // ソートしたものをデータテーブルにコピー
                DataTable datatable = new DataTable();
                // Copy gives a table with HOUSYU1's columns. Clearing its rows leaves an empty
                // table of the same shape, to be filled with the selected rows in sorted order.
                datatable = DataManager.T.Tables["HOUSYU1"].Copy();
                datatable.Rows.Clear();

                for (int j = 0; j < items_.Length; j++)
                {
                    // For example, items_ = {true, false, true} copies sorted rows 0 and 2, so
                    // datatable ends up with two rows.
                    if (items_[j])
                    {
                        DataRow newDataRown = datatable.NewRow();

                        // Values are copied through ItemArray because a DataRow that belongs to
                        // one table cannot be added to another.
                        newDataRown.ItemArray = houTable[j].ItemArray;

                        datatable.Rows.Add(newDataRown);

                    }
                }

                // The loop counter is passed by ref. Whatever value SetDrawClass leaves in i, plus
                // the loop's own increment, decides which row the next iteration starts from.
                for (int i = 0; i < datatable.Rows.Count; i++) {
                    var dc = new DrawHOUSYU_TEISEI( ID, "HoteiPrn37.dll", DataManager );
                    drawClasses.Add( ShiharaiTyosyoDrawClass.SetDrawClass( dc, datatable, ref i ) );
                }
            }
            else {
                var dc = new DrawHOUSYU_TEISEI( ID, "HoteiPrn37.dll", DataManager );
                dc.ViewIndex = 1;
                drawClasses.Add( dc );
            }
        }

        /// <summary>
        /// This override only forwards to the base implementation and adds no behaviour of its own.
        /// </summary>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            base.SetSelectedItems(SelectItems_, ViewIdx_, TargetTeisei_);
        }
        #endregion

        #region //// 印刷クラス

        private class DrawHOUSYU_TEISEI : ShiharaiTyosyoDrawClass {

            #region //// プロパティ

            // 印刷アクション
            public override System.Drawing.Printing.PrintAction PrintAction {
                get { return ( this.printAction ); }
                // Every assignment also refreshes DocumentNameForLog. The name is DocumentName
                // with "（前回提出分）" removed, so previous-submission prints are logged under the plain
                // form name.
                set {
                    this.printAction = value;
                    DocumentNameForLog = DocumentName.Replace("（前回提出分）", "");
                }
            }

            /// <summary>
            /// This property is write-only. Assigning it reloads DataRows through SetViewIndex.
            /// </summary>
            public int ViewIndex {
                set { SetViewIndex( value ); }
            }

            #endregion

            #region //// 初期化

            public DrawHOUSYU_TEISEI( string id_, string printdll_, DataManager dm_ ) : base( id_, printdll_, dm_ ) {

                // 印刷条件を付加する
                this.onJudgeJyoken += new judgeJyoken( this.JyokenPrint );
                this.onJyokenZero += new JyokenZero( this.Zero );
                this.onInjiColor += new InjiColor( this.Inji );
            }

            // 印刷するインデックスを設定する(支払調書共通)
            public void SetViewIndex( int value_ ) {

                // 訂正の場合は訂正前後をセットする
                var KJUKYUTable = DataManager.T.Tables["KJUKYU1"];
                // 紐付けている訂正前支払調書の情報を取得
                var KJUKYU = KJUKYUTable.Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");

                // 最大読込件数を１件にする
                var i = PrintUtility.RecordCount(this.DataManager.T.Tables["KJUKYU1"], string.Empty);
                // RecordCount is taken over KJUKYU1. Whenever that table has any rows, reading is
                // limited to one page.
                if (this.DataManager != null && i > 0) {
                    this.MaxPageNo = 1;
                }

                // There are four row slots, one per copy; Zero indexes them with 要素１ minus 1. All
                // four reference the same array, so every copy in a set prints the same record.
                this.DataRows = new DataRow[4][];

                // A KJUKYU1 row with this VIEWIDX redirects the print: its C1 value is used as the
                // HOUSYU1 VIEWIDX. For example, value_ 3 with C1 = 7 prints HOUSYU1 row 7. Without
                // such a row, value_ is used directly.
                if (KJUKYU.Length != 0) {
                    //支払調書（訂正前）部分
                    this.DataRows[0] = this.DataManager.T.Tables["HOUSYU1"].Select("VIEWIDX = " + KJUKYU[0]["C1"].ToString(), "VIEWIDX");
                    this.DataRows[1] = this.DataRows[0];
                    this.DataRows[2] = this.DataRows[0];
                    this.DataRows[3] = this.DataRows[0];
                }
                else
                {
                    this.DataRows[0] = this.DataManager.T.Tables["HOUSYU1"].Select("VIEWIDX = " + value_.ToString(), "VIEWIDX");
                    this.DataRows[1] = this.DataRows[0];
                    this.DataRows[2] = this.DataRows[0];
                    this.DataRows[3] = this.DataRows[0];
                }
            }
            #endregion

            #region //// 印刷条件イベント生成
            // 印刷条件
            private void JyokenPrint( ref OutRecClass outrec_, DataManager dm_, int recno_ ) {
                //■【支払調書】支払者の住所、支払者の氏名又は名称、支払者の電話番号・・・の印字位置補正【137】
                var j = 0;

                // The first switch matches on the full field name. The second switch, below,
                // matches only on 要素３. A field can be adjusted by both.
                switch (outrec_.FieldName.ToString()) {

                    case "X_NENBUN":
                        // Only for the exact year value Ｈ２７ is the year replaced by "元". It is
                        // then drawn at size 3.5 and raised by 0.2.
                        if (dm_["X_NENBUN"].I == (int)HoteiUtility.年分.Ｈ２７) {
                            // H28.03.01：改正対応（「元号」から「財務コード」への変更）
                            outrec_.Text[0] = "元";
                            outrec_.Font = new System.Drawing.Font( outrec_.Font.FontFamily, 3.5f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont );
                            outrec_.Range = new System.Drawing.RectangleF( outrec_.Range.X, outrec_.Range.Y - 0.2f, outrec_.Range.Width, outrec_.Range.Height );
                        }
                        break;

                    case "X_TYOSYUGIMUSYAADR":
                        // The size depends on the address's byte length: up to 60 bytes gives size
                        // 3 at stretch 1, and 61–70 bytes gives 2.6 at stretch 1.1. Over 70, the
                        // font is left as it is. For example, 66 bytes prints at 2.6.
                        j = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        // 桁数修正案
                        if (j <= 60) {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        else if (j <= 70) {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;
                }

                //【128】印字文字列長
                // 個別要素（要素軸４つめ）の判定
                switch (outrec_.FieldName.要素３) {
                    // The inner break leaves the switch early, so only the values "1" and "3"
                    // under a non-通常 区分 print, as "無効分". Every other value, and every value under
                    // 通常, falls through to hiding the field.
                    case "101":
                        // （100）無効分
                        if (dm_["KKIHON_T_1_1_7"].I != (int)HoteiUtility.区分.通常) {
                            if (outrec_.Text[0] == "1" || outrec_.Text[0] == "3") {
                                outrec_.Text[0] = "無効分";
                                break;
                            }
                        }
                        outrec_.IsPrint = false;
                        break;

                    case "204":
                        //■通常年（印刷情報.支払調書_住所又は居所）の場合
                        j = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        // 支払者の住所印字位置調整
                        if (j <= 60) {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1f;
                        }
                        else if (j <= 70) {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.1f;
                        }
                        break;

                    case "205":
                        //■通常年（印刷情報.支払調書_住所又は居所）の場合
                        // 支払者氏名３４バイト（全角１７文字）以下の場合は 3.0、超える場合は 2.5 の文字の大きさで印刷する。
                        var Row = new Row();
                        var cell = new Cell();
                        cell.MaxInt = 34;
                        // LimitInputCheckStr is called with a 34 limit. If it returns the text
                        // unchanged, the name is drawn at 3.0; any change selects 2.5.
                        var size = (outrec_.Text[0] == Row.LimitInputCheckStr(cell, outrec_.Text[0])) ? 3.0f : 2.5f;
                        outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, size, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                        break;

                    default:
                        break;
                }
            }

            // ０判定
            private bool Zero( FieldNameClass fieldname_, DataManager dm_, int recno_ ) {

                // For 216 through 266, the second digit of 要素３ picks a column named C2<digit>4;
                // for example, "236" reads C234. The result is false when that value is 0 and true
                // otherwise. Any other 要素３ returns false.
                switch (fieldname_.要素３) {
                    case "216":
                    case "226":
                    case "236":
                    case "246":
                    case "256":
                    case "266":
                        // The row comes from the copy slot 要素１ minus 1 at position recno_.
                        if ((decimal)this.DataRows[int.Parse( fieldname_.要素１ ) - 1][recno_][string.Format( "C2{0}4", fieldname_.要素３.Substring( 1, 1 ) )] == 0) {
                            return false;
                        }
                        break;
                    default:
                        return false;
                }

                return true;
            }

            // 赤色印字チェック
            private void Inji( ref OutRecClass outrec_ ) {
                // C107 turns red in all four copies, but C101 only in copies 1 and 3, and only
                // when the text is non-empty.
                switch (outrec_.FieldName.ToString()) {
                    case "HOUSYU_D_1_C107":
                    case "HOUSYU_D_2_C107":
                    case "HOUSYU_D_3_C107":
                    case "HOUSYU_D_4_C107":
                    case "HOUSYU_D_1_C101":
                    case "HOUSYU_D_3_C101":
                        if (outrec_.Text[0] != "") {
                            outrec_.Color = System.Drawing.Color.Red;
                        }
                        break;
                    default:
                        break;
                }
            }

            //■【130】支払調書の扶養人数の初期値設定及びマイナンバーマスク処理調整
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_) {
                // PrintClass.csから移動した。JudgeClassの個別判定の印刷しない場合はここから設定を行うため。

                // マイナンバー赤書式要否Trueの場合、２枚組から４枚組になると印字されなくなるバグ修正
                // 赤書式で印字してもいいかの判定
                bool printIsOk = true;
                //1組の枚数の処理単価により印字要否判定処理最適化
                 if (Hand.Fendevio.Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 0) {
                    // The allowed PRINT15 value depends on how many sheets form a set. For a
                    // two-sheet set it must be below 3; three sheets below 2; four sheets below 1;
                    // any other set type below 4. For example, PRINT15 = 2 allows two-sheet and
                    // three-sheet sets but blocks four-sheet sets.
                    if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1) {
                        printIsOk = base.DataManager[HoteiUtility.PRINT15].I < 3;
                    }else if(outrec_.Jyoken.個別判定要素.IndexOf("３枚１組") != -1) {
                        printIsOk = base.DataManager[HoteiUtility.PRINT15].I < 2;
                    }else if(outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1) {
                        printIsOk = base.DataManager[HoteiUtility.PRINT15].I < 1;
                    } else {
                        printIsOk = base.DataManager[HoteiUtility.PRINT15].I < 4;
                    }
                } else if(Hand.Fendevio.Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Hitokumi == 1) {
                    // With Hitokumi 1, two- and four-sheet sets need PRINT16 below 1, and other
                    // sets need it below 2. Any Hitokumi other than 0 or 1 checks only PRINT17
                    // below 1.
                    if (outrec_.Jyoken.個別判定要素.IndexOf("２枚１組") != -1 || outrec_.Jyoken.個別判定要素.IndexOf("４枚１組") != -1) {
                        printIsOk = base.DataManager[HoteiUtility.PRINT16].I < 1;
                    }else {
                        printIsOk = base.DataManager[HoteiUtility.PRINT16].I < 2;
                    }
                }else {
                    printIsOk = base.DataManager[HoteiUtility.PRINT17].I < 1;
                }
                // 書式分類が赤教入力対象マイナンバーの印刷判定
                if (!printIsOk) {
                    if ((outrec_.Jyoken.個別判定要素.IndexOf("支払受者") != -1) && (base.DataManager[HoteiUtility.PRINT21].I == 1) && outrec_.Text[0].Replace(" ", "").Replace("　", "").Length == 13) {
                        outrec_.IsPrint = true;
                    // 支払者の整理番号を印字する場合
                    }else if ((outrec_.Jyoken.個別判定要素.IndexOf("支払者") != -1) && (base.DataManager[HoteiUtility.PRINT22].I == 1)){
                        outrec_.IsPrint = true;
                    } else if (base.DataManager[HoteiUtility.PRINT18].I == 0) {
                        outrec_.IsPrint = false;
                    } else{
                        // For example, "1234 5678 9012" becomes "**** **** ****"; spaces and other
                        // non-digits are kept.
                        outrec_.Text[0] = System.Text.RegularExpressions.Regex.Replace(outrec_.Text[0], "[0-9]", "*");
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
