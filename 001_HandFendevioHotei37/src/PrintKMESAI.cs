/*
 * Builds the print data for the KMESAI layout. PrintKMESAI turns a selection, either one index or
 * a bool array, into DrawKMESAI instances and registers them in drawClasses. Setting ViewIndex on
 * a DrawKMESAI rebuilds its private table from KMESAI1. It adds one remapped row per source row,
 * appends a totals row read from the DataManager's KMESAI_T_1 items, numbers the rows in VIEWIDX
 * and sets MaxPageNo at 8 rows per page. JyokenPrint, registered on onJudgeJyoken, receives each
 * output field with its record number and adjusts the title, visibility and font of the fields it
 * knows.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 課税所得計算・所得税額等の計算・年調年税額計算の印刷を管理するクラス。
    /// </summary>
    internal class PrintKMESAI : PrintClass
    {
        public PrintKMESAI(string id_, DataManager dm_) : base(id_, dm_) { }

        public override void SetSelectedItems(int item_)
        {
            // ViewIndex is assigned after construction because its setter is what reads the source
            // table and builds the rows and page count for this drawer.
            DrawKMESAI _dw = new DrawKMESAI(GetDrawID(), "HoteiPrn37.dll", this.DataManager);
            _dw.ViewIndex = item_;
            drawClasses.Add(_dw);
        }

        public override void SetSelectedItems(bool[] items_)
        {
            // An empty array still yields one drawer for index 0, while a non-empty array with no
            // true entries yields none.
            if (items_.Length != 0)
            {
                for (int _i = 0; _i < items_.Length; _i++)
                {
                    if (items_[_i])
                    {
                        DrawKMESAI _dw = new DrawKMESAI(GetDrawID(), "HoteiPrn37.dll", this.DataManager);
                        // The array position becomes the ViewIndex, so items_[13] selects the view
                        // titled (賞与１回目) in JyokenPrint.
                        _dw.ViewIndex = _i;
                        drawClasses.Add(_dw);
                    }
                }
            }
            else
            {
                DrawKMESAI _dw = new DrawKMESAI(GetDrawID(), "HoteiPrn37.dll", this.DataManager);
                _dw.ViewIndex = 0;
                drawClasses.Add(_dw);
            }
        } 

        private string GetDrawID()
        {
            // Every drawer created by this class shares this ID.
            return "KMESAI";
        }

        /// <summary>
        /// 課税所得計算別・金額表示部の印刷を管理するクラス。
        /// </summary>
        private class DrawKMESAI : DrawClass
        {
            /// <summary>
            /// Rows per page, used in the ceiling division that sets MaxPageNo.
            /// </summary>
            private static readonly int _row1 = 8;//１ページの行数

            /// <summary>
            /// Holds the rows for the current ViewIndex and is replaced on every ViewIndex
            /// assignment.
            /// </summary>
            private DataTable _table = new DataTable();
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
                // Assigning runs the whole table rebuild, so the DataManager is read at assignment
                // time, not at print time.
                set { SetViewIndex(value); }
            }

            /// <summary>
            /// クラスのコンストラクタ
            /// </summary>
            /// <param name="id_">インスタンスに付与するＩＤ</param>
            /// <param name="printdll_">印刷に用いる*.dllのファイル名</param>
            /// <param name="dm_">印刷データのデータマネージャ</param>
            public DrawKMESAI(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {//印刷条件を判定するメソッドを登録する
                // The handler is attached once per drawer, when it is constructed.
                onJudgeJyoken += JyokenPrint;
            }

            /// <summary>
            /// 印刷する用紙の種類を指定時に実行する処理をまとめたメソッド。
            /// </summary>
            /// <param name="value_">印刷する用紙の種類</param>
            public void SetViewIndex(int value_)
            {
                // Stored before the rebuild because both SetData overloads read ViewIndex.
                _viewIndex = value_;
                try
                {
                    base.DataManager.InvokeEvent = false;//印刷パターン切り替えのため、イベントを一時停止する

                    //Ｔ表取得
                    DataRow[] _row = base.DataManager.T.Tables["KMESAI1"].Select(string.Empty, "C1");
                    // Copying and then clearing keeps KMESAI1's columns, VIEWIDX and the C13xx set
                    // included, with no rows; the source rows sorted by C1 just above are added
                    // back in remapped form.
                    _table = base.DataManager.T.Tables["KMESAI1"].Copy();
                    _table.Rows.Clear();

                    for (int _i = 0; _i < _row.Length; _i++)
                    {
                        SetData(_row[_i], _table);
                    }
                    // The totals row is appended after all detail rows, so it ends up last in
                    // DataRows[0], which JyokenPrint relies on when it tests recno_ + 1 against
                    // the length.
                    SetData(_table, base.DataManager);

                    for (int _i = 0; _i < _table.Rows.Count; _i++)
                    {
                        // VIEWIDX is 1-based in insertion order; for example, three detail rows
                        // get 1, 2 and 3, and the totals row gets 4.
                        _table.Rows[_i]["VIEWIDX"] = 1 + _i;
                    }
                    int _vCount = _table.Rows.Count;
                    if (this.DataManager != null && _vCount > 0)
                    {
                        // This is a ceiling division: with 8 rows per page, 17 rows give (17 + 7)
                        // / 8 = 3 pages and 16 rows give 2.
                        base.MaxPageNo = ((_vCount + (_row1 - 1)) / _row1);
                    }

                    //印刷でつかうDataRowをセットする
                    base.DataRows = new DataRow[1][];
                    // DataRows holds a single group, and sorting by VIEWIDX restores insertion
                    // order, with the details first and the total last.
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
                // Source columns for a view are named C{13 + ViewIndex}NN. For example, ViewIndex
                // 2 reads C1501 to C1516 into the fixed C1301 to C1316 columns, so the layout
                // always binds to the C13xx names.
                int _i13 = 13 + ViewIndex;
                DataRow _row = table_.NewRow();
                _row.BeginEdit();
                _row["C11"] = row_["C11"];
                _row["C14"] = row_["C14"];
                _row["C1301"] = row_[string.Format("C{0}01", _i13)];
                _row["C1302"] = row_[string.Format("C{0}02", _i13)];
                _row["C1303"] = row_[string.Format("C{0}03", _i13)];
                _row["C1304"] = row_[string.Format("C{0}04", _i13)];
                _row["C1319"] = row_[string.Format("C{0}19", _i13)];
                _row["C1305"] = row_[string.Format("C{0}05", _i13)];
                _row["C1306"] = row_[string.Format("C{0}06", _i13)];
                _row["C1307"] = row_[string.Format("C{0}07", _i13)];
                _row["C1308"] = row_[string.Format("C{0}08", _i13)];
                _row["C1309"] = row_[string.Format("C{0}09", _i13)];
                // C1310 is copied only for ViewIndex 13 and above, the bonus views; the monthly
                // views 0 to 12 get 0.
                _row["C1310"] = (ViewIndex < 13) ? 0 : row_[string.Format("C{0}10", _i13)];
                _row["C1311"] = row_[string.Format("C{0}11", _i13)];
                _row["C1312"] = row_[string.Format("C{0}12", _i13)];
                _row["C1313"] = row_[string.Format("C{0}13", _i13)];
                _row["C1314"] = row_[string.Format("C{0}14", _i13)];
                _row["C1315"] = row_[string.Format("C{0}15", _i13)];
                _row["C1316"] = row_[string.Format("C{0}16", _i13)];
                _row.EndEdit();
                _table.Rows.Add(_row);
            }

            /// <summary>
            /// Ｔ表に作成を行うメソッド（課税所得計算！
            /// </summary>
            private void SetData(DataTable table_, DataManager D_)
            {
                //index = 1～17
                int _i1 = 1 + this.ViewIndex;

                // Totals are read from DataManager items KMESAI_T_1_{ViewIndex + 1}_n; for
                // example, ViewIndex 0 reads KMESAI_T_1_1_1 onward. C11, C1310 and C1316 are left
                // unset on this row.
                DataRow _row = table_.NewRow();
                _row.BeginEdit();
                // This fixed label goes into C14, so the KMESAI_D_1_C14 branch of JyokenPrint
                // sizes it like any other name.
                _row["C14"] = "　　　　合　　計　　";
                _row["C1301"] = D_[string.Format("KMESAI_T_1_{0}_1", _i1)].C;
                _row["C1302"] = D_[string.Format("KMESAI_T_1_{0}_2", _i1)].C;
                _row["C1303"] = D_[string.Format("KMESAI_T_1_{0}_3", _i1)].C;
                _row["C1304"] = D_[string.Format("KMESAI_T_1_{0}_4", _i1)].C;
                _row["C1319"] = D_[string.Format("KMESAI_T_1_{0}_19", _i1)].C;
                _row["C1305"] = D_[string.Format("KMESAI_T_1_{0}_5", _i1)].C;
                _row["C1306"] = D_[string.Format("KMESAI_T_1_{0}_6", _i1)].C;
                _row["C1307"] = D_[string.Format("KMESAI_T_1_{0}_7", _i1)].C;
                _row["C1308"] = D_[string.Format("KMESAI_T_1_{0}_8", _i1)].C;
                _row["C1309"] = D_[string.Format("KMESAI_T_1_{0}_9", _i1)].C;
                _row["C1311"] = D_[string.Format("KMESAI_T_1_{0}_11", _i1)].C;
                _row["C1312"] = D_[string.Format("KMESAI_T_1_{0}_12", _i1)].C;
                _row["C1313"] = D_[string.Format("KMESAI_T_1_{0}_13", _i1)].C;
                _row["C1314"] = D_[string.Format("KMESAI_T_1_{0}_14", _i1)].C;
                _row["C1315"] = D_[string.Format("KMESAI_T_1_{0}_15", _i1)].C;
                _row.EndEdit();
                _table.Rows.Add(_row);
            }

            /// <summary>
            /// 印刷するデータの判定を行うメソッド。
            /// </summary>
            /// <param name="outrec_">処理対象の印刷項目</param>
            /// <param name="dm_">印刷するデータのデータマネージャ</param>
            /// <param name="recno_">印刷している最中のレコード番号（0から）</param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                int _len;

                // The switch uses the full field name, and any field not listed passes through
                // unchanged.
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

                    case "KMESAI_D_1_C1308":
                    case "KMESAI_D_1_C1311":
                    case "KMESAI_D_1_C1314":
                    case "KMESAI_D_1_C1315":
                    case "KMESAI_D_1_C1318":
                        // A recno_ inside DataRows[0] is a detail or totals row; a recno_ past the
                        // end is hidden.
                        if (recno_ < base.DataRows[0].Length)// 合計行
                        {
                            // When the row's C1301 is zero, the field prints only if the row's
                            // column named C plus the field name's 要素３ part is nonzero. When C1301
                            // is nonzero, IsPrint is left as it came in.
                            if ((decimal)base.DataRows[0][recno_]["C1301"] == 0m)
                            {
                                outrec_.IsPrint = (decimal)base.DataRows[0][recno_][string.Format("C{0}", outrec_.FieldName.要素３)] != 0m ? true : false;
                            }
                            // recno_ + 1 equal to the length marks the last row, which is the
                            // totals row appended in SetViewIndex.
                            if (base.DataRows[0].Length == recno_ + 1)//丁度命中した
                            {
                                if (outrec_.FieldName.ToString() == "KMESAI_D_1_C1316")//非課税限度超（非課税超過額）
                                {
                                    outrec_.IsPrint = false; //印字しない
                                }
                            }
                        }
                        else//　終行
                        {
                            outrec_.IsPrint = false; //印字しない
                        }
                        break;

                    case "KMESAI_D_1_C1316"://非課税限度超
                        // The same range and zero rules apply as for the amount fields above.
                        if (recno_ < base.DataRows[0].Length)// 合計行
                        {
                            if ((decimal)base.DataRows[0][recno_]["C1301"] == 0m)
                            {
                                outrec_.IsPrint = (int)base.DataRows[0][recno_][string.Format("C{0}", outrec_.FieldName.要素３)] != 0 ? true : false;
                            }
                            if (base.DataRows[0].Length == recno_ + 1)//丁度命中した
                            {
                                // C1316 is never printed on the totals row, which has no C1316
                                // value set.
                                outrec_.IsPrint = false; //印字しない
                            }
                        }
                        else//　終行
                        {
                            outrec_.IsPrint = false; //印字しない
                        }
                        break;

                    case "KMESAI_D_1_C14":

                        //　課税所得計算＋所得控除累計額→長さ
                        _len = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
                        // The byte length picks the font. Up to 16 bytes gets 3pt at stretch 1.0,
                        // and 17 to 24 bytes gets 2pt at stretch 1.5. Longer text keeps its
                        // incoming font and stretch.
                        if (_len <= 16)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3F);
                            outrec_.Stretch = 1.0F;
                        }
                        else if (_len <= 24)
                        {
                            outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2F);
                            outrec_.Stretch = 1.5F;
                        }
                        break;
                }
            }
        }
    }
}
