/*
 * Builds the print data for the TMESAI layout: per-row amounts from the KOBETU1 table, plus totals
 * from DataManager items on the last page. PrintTMESAI creates one DrawTMESAI per selected index.
 * Setting ViewIndex copies KOBETU1's schema and fills one row per source row, sorted by C1,
 * reading the source columns listed in the FieldNoList row for that index. It then numbers the
 * rows in VIEWIDX and sets MaxPageNo at 20 rows per page. Zero, registered on onJyokenZero,
 * answers for five detail fields from the row's C141. JyokenPrint, registered on onJudgeJyoken,
 * sets titles, the last-page totals and the label font.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 課税所得計算・所得税額等の計算・年調年税額計算の印刷を管理するクラス。
    /// </summary>
    internal class PrintTMESAI : PrintClass
    {
        public PrintTMESAI(string id_, DataManager dm_) : base(id_, dm_) { }

        public override void SetSelectedItems(int item_)
        {
            // ViewIndex must be set after construction; its setter builds the table and the page
            // count.
            DrawTMESAI _dw = new DrawTMESAI(GetDrawID(), "HoteiPrn37.dll", this.DataManager);
            _dw.ViewIndex = item_;

            drawClasses.Add(_dw);
        }

        public override void SetSelectedItems(bool[] items_)
        {
            // An empty array yields one drawer for index 0, while a non-empty array with no true
            // entries yields none.
            if (items_.Length != 0)
            {
                for (int _i = 0; _i < items_.Length; _i++)
                {
                    if (items_[_i])
                    {
                        DrawTMESAI _dw = new DrawTMESAI(GetDrawID(), "HoteiPrn37.dll", this.DataManager);
                        // The array position becomes the ViewIndex and the row index into
                        // FieldNoList, so it has to stay within 0 to 17.
                        _dw.ViewIndex = _i;

                        drawClasses.Add(_dw);
                    }
                }
            }
            else
            {
                DrawTMESAI _dw = new DrawTMESAI(GetDrawID(), "HoteiPrn37.dll", this.DataManager);
                _dw.ViewIndex = 0;

                drawClasses.Add(_dw);
            }
        }

        private string GetDrawID()
        {
            // Every drawer created by this class shares this ID.
            return "TMESAI";
        }

        /// <summary>
        /// 課税所得計算別・金額表示部の印刷を管理するクラス。
        /// </summary>
        private class DrawTMESAI : DrawClass
        {
            /// <summary>
            /// Rows per page, used in the ceiling division that sets MaxPageNo.
            /// </summary>
            private static readonly int _row1 = 20;//１ページの行数

            /// <summary>
            /// 印刷する用紙の種類を指定する時に添え字として使用するフィールド。
            /// </summary>
            private int _viewIndex;

            /// <summary>
            /// 印刷する用紙の種類を指定する時に添え字として使用するプロパティ。
            /// </summary>
            public int ViewIndex
            {
                get { return _viewIndex; } 
                // Assigning runs the whole rebuild, reading KOBETU1 at that moment.
                set { SetViewIndex(value); }
            }

            #region フィールド
            //０；給料等１月分
            //１；給料等２月分
            //２；給料等３月分
            //３；給料等４月分
            //４；給料等５月分
            //５；給料等６月分
            //６；給料等７月分
            //７；給料等８月分
            //８；給料等９月分
            //９；給料等10月分
            //10；給料等11月分
            //11；給料等12月分1回目
            //12；給料等12月分2回目
            //13；賞与1回目
            //14；賞与2回目
            //15：賞与3回目
            //16；賞与4回目
            //17；賞与5回目

            private string[,] FieldNoList = new string[,] 
                                {   
                                    { "C11", "C14", "C141", "C161", "C191", "C211", "C2", "C231" },
                                    { "C11", "C14", "C142", "C162", "C192", "C212", "C2", "C232" },
                                    { "C11", "C14", "C143", "C163", "C193", "C213", "C2", "C233" },
                                    { "C11", "C14", "C144", "C164", "C194", "C214", "C2", "C234" },
                                    { "C11", "C14", "C145", "C165", "C195", "C215", "C2", "C235" },
                                    { "C11", "C14", "C146", "C166", "C196", "C216", "C2", "C236" },
                                    { "C11", "C14", "C147", "C167", "C197", "C217", "C2", "C237" },
                                    { "C11", "C14", "C148", "C168", "C198", "C218", "C2", "C238" },
                                    { "C11", "C14", "C149", "C169", "C199", "C219", "C2", "C239" },
                                    { "C11", "C14", "C150", "C170", "C200", "C220", "C2", "C240" },
                                    { "C11", "C14", "C151", "C171", "C201", "C221", "C2", "C241" },
                                    { "C11", "C14", "C152", "C172", "C202", "C222", "C2", "C242" },
                                    { "C11", "C14", "C153", "C173", "C203", "C223", "C2", "C243" },
                                    { "C11", "C14", "C155", "C175", "C205", "C224", "C251", "C245" },
                                    { "C11", "C14", "C156", "C176", "C206", "C225", "C252", "C246" },
                                    { "C11", "C14", "C157", "C177", "C207", "C226", "C253", "C247" },
                                    { "C11", "C14", "C158", "C178", "C208", "C227", "C254", "C248" },
                                    { "C11", "C14", "C159", "C179", "C209", "C228", "C255", "C249" }
                                };
            #endregion

            #region その他フィールド
            /// <summary>
            /// Holds the remapped rows for the current ViewIndex and is replaced on every
            /// assignment.
            /// </summary>
            private DataTable _table = new DataTable();
            #endregion

            #region メソッド
            /// <summary>
            /// クラスのコンストラクタ
            /// </summary>
            /// <param name="id_">インスタンスに付与するＩＤ</param>
            /// <param name="printdll_">印刷に用いる*.dllのファイル名</param>
            /// <param name="dm_">印刷データのデータマネージャ</param>
            public DrawTMESAI(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {//印刷条件を判定するメソッドを登録する
                // Both handlers are attached once per drawer, when it is constructed.
                onJyokenZero += Zero;
                onJudgeJyoken += JyokenPrint;
            }

            /// <summary>
            /// 印刷する用紙の種類を指定時に実行する処理をまとめたメソッド。
            /// </summary>
            /// <param name="value_">印刷する用紙の種類</param>
            public void SetViewIndex(int value_)
            {
                // Stored first because SetData indexes FieldNoList by ViewIndex.
                _viewIndex = value_;
                try
                {
                    base.DataManager.InvokeEvent = false;//印刷パターン切り替えのため、イベントを一時停止する

                    //Ｔ表取得
                    DataRow[] _row = base.DataManager.T.Tables["KOBETU1"].Select(string.Empty, "C1");
                    // Copying and then clearing keeps KOBETU1's columns, including VIEWIDX, with
                    // no rows; the source rows, sorted by C1 above, are added back remapped.
                    _table = base.DataManager.T.Tables["KOBETU1"].Copy();
                    _table.Rows.Clear();

                    for (int _i = 0; _i < _row.Length; _i++)
                    {
                        SetData(_row[_i], _table);
                    }

                    for (int _i = 0; _i < _table.Rows.Count; _i++)
                    {
                        // VIEWIDX is 1-based in insertion order, and no totals row is added here,
                        // so every row is a source row.
                        _table.Rows[_i]["VIEWIDX"] = 1 + _i;
                    }
                    int _vCount = _table.Rows.Count;
                    if (this.DataManager != null && _vCount > 0)
                    {
                        // This is a ceiling division: with 20 rows per page, 41 rows give (41 +
                        // 19) / 20 = 3 pages. With no source rows, MaxPageNo keeps whatever value
                        // it had.
                        base.MaxPageNo = ((_vCount + (_row1 - 1)) / _row1);
                    }

                    //印刷でつかうDataRowをセットする
                    base.DataRows = new DataRow[1][];
                    // DataRows holds a single group, ordered by VIEWIDX, which is the source order
                    // by C1.
                    base.DataRows[0] = _table.Select(string.Empty, "VIEWIDX");
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Re-enables DataManager events whether the rebuild finished or threw.
                    base.DataManager.InvokeEvent = true;
                }
            }

            /// <summary>
            /// Ｔ表に作成を行うメソッド（課税所得計算！
            /// </summary>
            private void SetData(DataRow row_, DataTable table_)
            {
                // Each output column is read from the source column named in FieldNoList at row
                // ViewIndex. For example, ViewIndex 13 reads C155, C175, C205, C224, C251 and
                // C245. A ViewIndex outside 0 to 17 throws IndexOutOfRangeException on the array
                // access.
                DataRow _row = table_.NewRow();
                _row.BeginEdit();
                _row["C11"] = row_[FieldNoList[ViewIndex, 0]];
                _row["C14"] = row_[FieldNoList[ViewIndex, 1]];
                _row["C141"] = row_[FieldNoList[ViewIndex, 2]];
                _row["C161"] = row_[FieldNoList[ViewIndex, 3]];
                _row["C191"] = row_[FieldNoList[ViewIndex, 4]];
                _row["C211"] = row_[FieldNoList[ViewIndex, 5]];
                // C251 is 0 for the monthly views 0 to 12. For the bonus views 13 to 17, it comes
                // from the seventh listed column, C251 to C255.
                _row["C251"] = (ViewIndex < 13) ? 0 : row_[FieldNoList[ViewIndex, 6]];
                _row["C231"] = row_[FieldNoList[ViewIndex, 7]];
                _row.EndEdit();
                _table.Rows.Add(_row);
            }

            /// <summary>
            /// ゼロ判定のメソッド
            /// </summary>
            /// <param name="fieldname_">フィールドポジション</param>
            /// <param name="dm_">フィールドポジション</param>
            /// <param name="recno_">レコード番号</param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {

                // For the five listed detail fields, the result is whether the row's C141 is
                // nonzero. Every other field gets false. recno_ is used directly as an index into
                // DataRows[0].
                switch (fieldname_.ToString())
                {
                    case "KOBETU_D_1_C161":
                    case "KOBETU_D_1_C191":
                    case "KOBETU_D_1_C211":
                    case "KOBETU_D_1_C231":
                    case "KOBETU_D_1_C371":
                        return ((decimal)base.DataRows[0][recno_]["C141"] != 0m) ? true : false;
                    default:
                        break;
                }
                return false;
            }
            

            /// <summary>
            /// 印刷するデータの判定を行うメソッド。
            /// </summary>
            /// <param name="outrec_">処理対象の印刷項目</param>
            /// <param name="dm_">印刷するデータのデータマネージャ</param>
            /// <param name="recno_">印刷している最中のレコード番号（0から）</param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                decimal _v = 0;
                decimal _m = 0;
                decimal _n = 0; 

                // True only on the last page, so the TMESAI total fields below can print only
                // there.
                bool _pageAdd = base.CurPageNo == base.MaxPageNo;

                switch (outrec_.FieldName.ToString())
                {
                    ///////////ヘッダー

                    case "X_NENBUN"://注１
                        // A year value of "1" is printed as 元.
                        if (outrec_.Text[0] == "1")
                        {
                            outrec_.Text[0] = "元";
                        }
                        break;

                    /////印刷ヘッダー
                    case "PRINT_PageNo":
                        // The page number is taken from the base class at the time each field is
                        // judged.
                        outrec_.Text[0] = base.CurPageNo.ToString();
                        break;

                    /////印刷タイトル
                    case "PRINT_SYORITUKI":
                        // The title follows ViewIndex: 0 to 10 are months one to eleven, 11 and 12
                        // are the two December runs, and 13 to 17 are bonuses one to five. Any
                        // other value leaves the incoming text.
                        switch (ViewIndex.ToString())
                        {
                            case "0"://給料等１月分
                                outrec_.Text[0] = "(給料等１月分)";
                                break;
                            case "1"://給料等２月分
                                outrec_.Text[0] = "(給料等２月分)";
                                break;
                            case "2"://給料等３月分
                                outrec_.Text[0] = "(給料等３月分)";
                                break;
                            case "3"://給料等４月分
                                outrec_.Text[0] = "(給料等４月分)";
                                break;
                            case "4"://給料等５月分
                                outrec_.Text[0] = "(給料等５月分)";
                                break;
                            case "5"://給料等６月分
                                outrec_.Text[0] = "(給料等６月分)";
                                break;
                            case "6"://給料等７月分
                                outrec_.Text[0] = "(給料等７月分)";
                                break;
                            case "7"://給料等８月分
                                outrec_.Text[0] = "(給料等８月分)";
                                break;
                            case "8"://給料等９月分
                                outrec_.Text[0] = "(給料等９月分)";
                                break;
                            case "9"://給料等10月分
                                outrec_.Text[0] = "(給料等10月分)";
                                break;
                            case "10"://給料等11月分
                                outrec_.Text[0] = "(給料等11月分)";
                                break;
                            case "11"://給料等12月分
                                outrec_.Text[0] = "(給料等12月分１回目)";
                                break;
                            case "12"://給料等12月分
                                outrec_.Text[0] = "(給料等12月分２回目)";
                                break;
                            case "13"://賞与１回目
                                outrec_.Text[0] = "(賞与１回目)";
                                break;
                            case "14"://賞与２回目
                                outrec_.Text[0] = "(賞与２回目)";
                                break;
                            case "15"://賞与３回目
                                outrec_.Text[0] = "(賞与３回目)";
                                break;
                            case "16"://賞与４回目
                                outrec_.Text[0] = "(賞与４回目)";
                                break;
                            case "17"://賞与５回目
                                outrec_.Text[0] = "(賞与５回目)";
                                break;
                            default:
                                break;
                        }
                        break;

                    ////// 合計額印刷

                    case "TMESAI_T_1_1_1":
                        // Total 1 comes from TMESAI_T_1_{ViewIndex + 1}_1; for example, ViewIndex
                        // 0 reads TMESAI_T_1_1_1. The magnitude is formatted, IsMinus carries a
                        // negative sign, and the field prints only on the last page and only when
                        // nonzero.
                        _v = dm_[string.Format("TMESAI_T_1_{0}_1", ViewIndex + 1)].C;
                        outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(_v));
                        outrec_.IsMinus = _v < 0;
                        outrec_.IsPrint = _pageAdd && dm_[string.Format("TMESAI_T_1_{0}_1", ViewIndex + 1)].C != 0m;
                        break;
                    case "TMESAI_T_1_1_2":
                    case "TMESAI_T_1_1_3":
                    case "TMESAI_T_1_1_4":
                    case "TMESAI_T_1_1_6":
                        // Totals 2, 3, 4 and 6 take their item suffix from the field name's 要素３
                        // part. On the last page they print when either their own value or total 1
                        // is nonzero; on other pages they are hidden.
                        _m = dm_[string.Format("TMESAI_T_1_{0}_{1}", ViewIndex + 1, outrec_.FieldName.要素３)].C;
                        outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(_m));
                        outrec_.IsMinus = _m < 0;
                        outrec_.IsPrint = true;
                        if (_pageAdd)
                        {
                            outrec_.IsPrint = (dm_[string.Format("TMESAI_T_1_{0}_{1}", ViewIndex + 1, outrec_.FieldName.要素３)].C != 0m ||
                                    dm_[string.Format("TMESAI_T_1_{0}_1", ViewIndex + 1)].C != 0m);
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "TMESAI_T_1_1_5":
                        _n = dm_[string.Format("TMESAI_T_1_{0}_5", ViewIndex + 1)].C;
                        outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(_n));
                        // Total 5 sets IsMinus when its value is positive, the reverse of the
                        // other totals. For example, 1200 is printed as 1200 with the minus flag
                        // set, and -1200 is printed as 1200 without it.
                        outrec_.IsMinus = _n > 0;
                        outrec_.IsPrint = true;
                        if (_pageAdd)
                        {
                            // On the last page, total 5 prints only when it is nonzero.
                            outrec_.IsPrint = (_n != 0m);
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KOBETU_D_1_C14":
                        // Labels of up to 20 bytes get a 3.1pt font, keeping the original family,
                        // style, unit and charset, with stretch 1.0. Longer labels keep their
                        // incoming font and stretch.
                        if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 20)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.1F, outrec_.Font.Style, outrec_.Font.Unit, outrec_.Font.GdiCharSet, outrec_.Font.GdiVerticalFont);
                            outrec_.Stretch = 1.0F;
                        }
                        break;
                }
            }
            #endregion
        }
    }
}
