/*
 * Builds print jobs for the corrected retirement-income withholding slip, with the same outer/draw
 * split and callback hooks as the other payment-record forms. PrintTAISYK_TEISEI turns a selection
 * into DrawTAISYK_TEISEI instances. For a mask it walks the rows produced by GetPrintData. For
 * year Ｈ３０, a row whose C186 marks 2分の１課税 is drawn under a different form ID. Each draw instance
 * reads TAISYK1 directly by VIEWIDX, with no correction-link table. Its callbacks adjust year,
 * address, name, amount and date fields, and number masking is delegated to
 * HoteiUtility.MaskMynumberPRINT.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37 {
    internal class PrintTAISYK_TEISEI : PrintClass {
        // 退職所得の源泉徴収票：印刷インスタンス

        #region //// 初期化

        public PrintTAISYK_TEISEI( string id_, DataManager dm_ ) : base( id_, dm_ ) {
        }

        #endregion

        #region //// 印刷クラスのインスタンス＋追加

        // ある１レコードを印刷
        public override void SetSelectedItems( int item_ ) {
            // Assigning ViewIndex loads the TAISYK1 rows for item_ before the draw class is
            // queued.
            var dc = new DrawTAISYK_TEISEI( ID, "HoteiPrn37.dll", DataManager );
            dc.ViewIndex = item_;
            drawClasses.Add( dc );
        }
        // 任意の複数印刷
        public override void SetSelectedItems( bool[] items_ ) {
            if (items_.Length != 0) {
                // GetPrintData is given the mask and TAISYK1, and the loop walks its result rows.
                var data = ShiharaiTyosyoDrawClass.GetPrintData( items_, DataManager.T.Tables["TAISYK1"] );
                for (int i = 0; i < data.Rows.Count; i++) {
                    // prtid starts from this instance's ID for every row. A single multi-row print
                    // can therefore mix layouts, row by row.
                    var prtid = ID;
                    // The ID swap applies only when the year equals Ｈ３０ exactly, not to later
                    // years.
                    if (DataManager["X_NENBUN"].I == (int)Hand.Fendevio.Hotei37.HoteiUtility.年分.Ｈ３０) {
                        // The lookup uses the VIEWIDX of the current print row; rows may be
                        // empty, and the Length check guards the cast.
                        var rows = DataManager.T.Tables["TAISYK1"].Select(string.Format("VIEWIDX = {0}", data.Rows[i]["VIEWIDX"]));
                        if (rows.Length > 0 && ((DB.TAISYK1Row)rows[0]).C186 == (int)Hand.Fendevio.Hotei37.HoteiUtility.退職所得_２分法._２分の１課税) {
                            // H30.1.1移行
                            switch (prtid) {
                                case "TAISYK_6":
                                    prtid = "TAISYK_2";
                                    break;
                                case "TAISYK_9":
                                    prtid = "TAISYK_5";
                                    break;
                                case "TAISYK_10":
                                    prtid = "TAISYK_1";
                                    break;
                            }
                        }
                    }
                    var dc = new DrawTAISYK_TEISEI(prtid, "HoteiPrn37.dll", DataManager);
                    // i is passed by ref. SetDrawClass can leave it at a later row, and the loop
                    // continues from there.
                    drawClasses.Add( ShiharaiTyosyoDrawClass.SetDrawClass( dc, data, ref i ) );
                }
            }
            else {
                // An empty mask falls back to printing view index 1.
                var dc = new DrawTAISYK_TEISEI( ID, "HoteiPrn37.dll", DataManager );
                dc.ViewIndex = 1;
                drawClasses.Add( dc );
            }
        }

        /// <summary>
        /// This override forwards unchanged to the base implementation.
        /// </summary>
        public override void SetSelectedItems(List<bool> SelectItems_, List<int> ViewIdx_, List<string> TargetTeisei_)
        {
            base.SetSelectedItems(SelectItems_, ViewIdx_, TargetTeisei_);
        }
        #endregion

        #region //// 印刷クラス

        private class DrawTAISYK_TEISEI : ShiharaiTyosyoDrawClass {

            #region //// プロパティ

            // 印刷アクション
            public override System.Drawing.Printing.PrintAction PrintAction {
                get { return ( this.printAction ); }
                set {
                    this.printAction = value;
                    // The log name is a fixed string here and does not depend on DocumentName.
                    DocumentNameForLog = "退職所得の源泉徴収票・特別徴収票";
                }
            }

            public int ViewIndex {
                set { SetViewIndex( value ); }
            }

            #endregion

            #region //// 初期化

            public DrawTAISYK_TEISEI( string id_, string printdll_, DataManager dm_ ) : base( id_, printdll_, dm_ ) {

                // 印刷条件を付加する
                this.onJudgeJyoken += new judgeJyoken( this.JyokenPrint );
                this.onJyokenZero += new JyokenZero( this.Zero );
                this.onInjiColor += new InjiColor( this.Inji );
            }

            // 印刷するインデックスを設定する
            private void SetViewIndex( int value_ ) {
                // 最大読込件数を１件にする
                var i = PrintUtility.RecordCount( this.DataManager.T.Tables["TAISYK1"], string.Empty );
                // RecordCount is taken over TAISYK1. Whenever that table has any rows, reading is
                // limited to one page.
                if (this.DataManager != null && i > 0) {
                    this.MaxPageNo = 1;
                }

                // All four copy slots share one row array, so every copy shows the same record.
                // Callbacks index them with 要素１ minus 1.
                this.DataRows = new DataRow[4][];
                this.DataRows[0] = this.DataManager.T.Tables["TAISYK1"].Select( "VIEWIDX = " + value_.ToString(), "VIEWIDX" );
                this.DataRows[1] = this.DataRows[0];
                this.DataRows[2] = this.DataRows[0];
                this.DataRows[3] = this.DataRows[0];
            }
            #endregion

            #region //// 印刷条件イベント生成

            // 印刷条件
            private void JyokenPrint( ref OutRecClass outrec_, DataManager dm_, int recno_ ) {

                var j = 0;

                switch (outrec_.FieldName.ToString()) {

                    case "X_NENBUN":
                        // From Ｈ３０ onward, if a row exists at recno_ in copy 1 and its C186 is
                        // 2分の１課税, the printed year is one less than X_NENBUN. The Length check
                        // avoids reading past the end of the rows.
                        if (((HoteiUtility.年分)dm_["X_NENBUN"].I >= HoteiUtility.年分.Ｈ３０) && (this.DataRows[0].Length > recno_) && (((DB.TAISYK1Row)this.DataRows[0][recno_]).C186 == (int)HoteiUtility.退職所得_２分法._２分の１課税)) {
                            outrec_.Text[0] = (dm_["X_NENBUN"].I - 1).ToString();
                        }

                        // This runs after the decrement, so a year that becomes "1" is also turned
                        // into "元" on title fields. For example, X_NENBUN 2 with a 2分の１課税 row
                        // prints "1", which becomes "元", drawn at 3.6 and raised by 0.2.
                        if ((outrec_.Jyoken.個別判定要素.IndexOf("帳票表題") != -1) && (outrec_.Text[0] == "1")) {
                            outrec_.Text[0] = "元";
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X, outrec_.Range.Y - 0.2f, outrec_.Range.Width, outrec_.Range.Height);
                        }
                        break;

                    case "X_TYOSYUGIMUSYAADR":
                        // Sizes follow the byte count: up to 54 bytes gives size 3; 55–66 gives
                        // 2.5; over 66 keeps the current font. The inner break skips the size-3
                        // branch for anything over 54.
                        j = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        if (j > 54) {
                            if (j <= 66) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.5f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1f;
                            }
                            break;
                        }
                        outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                        outrec_.Stretch = 1f;
                        break;

                    default:
                        break;
                }

                // 個別要素
                switch (outrec_.FieldName.要素３) {
                    // The text parts are joined into one string first, so the byte count covers
                    // the whole name. Up to 54 bytes gives size 3 at stretch 1, and 55–66 gives
                    // 2.6 at stretch 1.15. Over 66, the font is left unchanged.
                    case "116":
                    case "117":
                        //【138】外字印字対応
                        outrec_.Text = new string[] { string.Join("", outrec_.Text) };
                        #region//印字文字列長
                        {//■XMLデータ仕様書より「印字文字列長」は
                            ////・54バイト以下 3.0
                            ////・55バイト以上66バイト以下 2.6

                            j = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                            if (j <= 54)
                            {
                                // 3.0の文字の大きさ
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1f;
                            }
                            else if (j <= 66)
                            {
                                // 2.6の文字の大きさ
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.6f, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                                outrec_.Stretch = 1.15f;
                            }
                        }
                        #endregion
                        break;

                    case "118":
                        // 支払者
                        if (this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length <= recno_) {
                            outrec_.IsPrint = false;
                        }else{
                            var work = (string)this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C119"];

                            outrec_.Text[0] = this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C118"]?.ToString() + ("\u3000\u3000") + work;

                            #region//印字文字列長
                            {//■XMLデータ仕様書より「印字文字列長」は
                                ////・48バイト以下 3.0

                                if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 48)
                                {
                                    // 3.0の文字の大きさ
                                    outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f);
                                    outrec_.Stretch = 1f;
                                }
                            }
                            #endregion
                        }
                        break;
                    // The inner break skips the hide step, so only "1" and "3" under a non-通常 区分
                    // print, as "無効分". Every other case is hidden.
                    case "21": // （21)無効分
                        if (dm_["KKIHON_T_1_1_7"].I != (int)HoteiUtility.区分.通常) {
                            if (outrec_.Text[0] == "1" || outrec_.Text[0] == "3") {
                                outrec_.Text[0] = "無効分";
                                break;
                            }
                        }
                        outrec_.IsPrint = false;
                        break;

                    // When the copy has no row, the field is hidden. A field with 実体なし shows "内"
                    // when its column C<要素３> is non-zero, otherwise nothing. For a real field
                    // whose value's text is shorter than 10 characters, size 3 at stretch 0.8 is
                    // used; for example, 1234567 has 7 characters.
                    case "130":
                    case "140":
                    case "150":
                        if (this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length <= recno_) {
                            outrec_.IsPrint = false;
                        }
                        else {
                            // H28.01.01
                            if (outrec_.Jyoken.実体なし) {
                                outrec_.Text[0] = ((decimal)this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C" + outrec_.FieldName.要素３] != 0) ? "内" : "";
                            }
                            else if (((decimal)this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]["C" + outrec_.FieldName.要素３].ToString().Length < 10)) {
                                outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3f);
                                outrec_.Stretch = 0.8f;
                            }
                        }
                        break;

                    case "135":
                    case "145":
                    case "155":
                        // For Ｈ３０ only, these fields are hidden when the copy has no row or the
                        // row is 2分の１課税. In other years they are left as they are.
                        if ((dm_["X_NENBUN"].I == (int)HoteiUtility.年分.Ｈ３０) && ((this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1].Length <= recno_) || (((DB.TAISYK1Row)this.DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_]).C186 == (int)HoteiUtility.退職所得_２分法._２分の１課税))) {
                            outrec_.IsPrint = false;
                        }
                        break;

                    case "163":
                    case "168":
                        outrec_.Text[0] = Utility.GengoFromShort( outrec_.Text[0] );
                        break;
                    // The font drops to 2.25 only when the text has exactly four parts, and the
                    // two-argument Font loses the original style. Other part counts are left
                    // unchanged.
                    case "180":
                        // 				    ----1----2----3----4----5----6
                        //                     昭和　平成　令和 昭和　平成　令和 
                        //印字１行２２文字　：　ABCDEFGHIJKLMNOPQRSTUV　                   
                        // 3.0文字：4桁　　　 昭和　平成　令和 昭和　平成　令和
                        // 印字１行２６文字　：　ABCDEFGHIJKLMNOPQRSTUVWXYZ　              
                        // 2.25文字：4桁    　昭和　平成　令和 昭和　平成　令和
                        if (outrec_.Text.Length == 4)
                        {   //和暦6文字４桁
                            // 2.25の文字の大きさ
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2.25f);
                        }
                        break;
                    default:
                        break;
                }
            }

            // ０判定
            private bool Zero( FieldNameClass fieldname_, DataManager dm_, int recno_ ) {

                // For these nine codes, the middle digit of 要素３ picks a column named C1<digit>1;
                // for example, "143" reads C141. The result is false when that value is 0 and true
                // otherwise. Every other code returns false.
                switch (fieldname_.要素３) {
                    case "132":
                    case "133":
                    case "134":
                    case "142":
                    case "143":
                    case "144":
                    case "152":
                    case "153":
                    case "154":
                        if ((decimal)this.DataRows[int.Parse( fieldname_.要素１ ) - 1][recno_][string.Format( "C1{0}1", fieldname_.要素３.Substring( 1, 1 ) )] == 0) {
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
                // C23 turns red in all four copies, but C21 only in copies 1 and 3, and only when
                // the text is non-empty.
                switch (outrec_.FieldName.ToString()) {
                    case "TAISYK_D_1_C23":
                    case "TAISYK_D_2_C23":
                    case "TAISYK_D_3_C23":
                    case "TAISYK_D_4_C23":
                    case "TAISYK_D_1_C21":
                    case "TAISYK_D_3_C21":
                        if (outrec_.Text[0] != "") {
                            outrec_.Color = System.Drawing.Color.Red;
                        }
                        break;
                    default:
                        break;
                }
            }

            // 帳票個別のマイナンバー印字する、しないの判定
            // 訂正版：PrintClassからDrawClassに移動
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_) {
                // The show, mask or hide decision for number fields is made by MaskMynumberPRINT,
                // using this instance's ID and the PRINT12 setting.
                HoteiUtility.MaskMynumberPRINT(ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);
            }

            #endregion
        }

        #endregion
    }
}
