/*
 * Builds a data-selection form whose behaviour is chosen by the ConvertType passed to its
 * constructor: 変換 reads prior-year data, 繰越 carries data forward and 訂正 creates correction data.
 * The constructor sets the form name, title and flags. The Load handler then sets the "Open"
 * toolbar caption and adds filter details to the list's first system filter. In 変換 mode the radio
 * button re-runs SetFilter to toggle a year filter. In 繰越 mode BeforeCheckHotei compares each
 * selected entry with every listed entry and asks for confirmation through message HOTEI158 when a
 * newer or preferred copy exists.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioLog;
namespace Hand.Fendevio.Hotei37 {
    public partial class FormConvert : Hand.Fendevio.Lambda.FormOpenBase {
        /// <summary>
        /// Set only by the typed constructor; the parameterless constructor leaves it at the enum's
        /// default value, which the switches in Load and the radio handler then act on.
        /// </summary>
        private ConvertType _type;
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public FormConvert() {
            InitializeComponent();

            // Hand the base form delegates that wrap the search and option dialogs defined below.
            this.SearchFormShow = new InvokeSearchFormShow(SearchFormShowProcCall);
            this.OptionFormShow = new InvokeOptionFormShow(OptionFormShowProcCall);
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="type_">実行区分</param>
        public FormConvert(ConvertType type_) {
            InitializeComponent();

            this.SearchFormShow = new InvokeSearchFormShow(SearchFormShowProcCall);
            this.OptionFormShow = new InvokeOptionFormShow(OptionFormShowProcCall);

            // Every case below sets IsOldWorkDirectory to false, so the block after
            // HoteiUtility.SetHoteiDataList runs only when type_ matches no case and the inherited
            // value is true.
            _type = type_;
            switch (_type) {
                case ConvertType.変換:
                    this.Name = "FormConvert0";
                    this.Text = "前年度データの読込";
                    this.IsOldWorkDirectory = false;
                    // The handler is attached after radioButton1 is checked, so setting Checked
                    // here does not fire it. Only 変換 mode subscribes to it.
                    this.userControlDataList1.panelHoteiConvert.Visible = true;
                    this.userControlDataList1.radioButton1.Checked = true;
                    this.userControlDataList1.radioButton1.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                    break;
                case ConvertType.繰越:
                    this.Name = "FormConvert1";
                    this.Text = "データの繰越";
                    this.IsOldWorkDirectory = false;
                    break;
                case ConvertType.訂正:
                    this.Name = "FormConvert3";
                    this.Text = "訂正データの作成";
                    // Only 訂正 mode turns off IsShowOldBanData, overriding the true set by
                    // InitializeComponent.
                    this.IsShowOldBanData = false;
                    this.IsOldWorkDirectory = false;
                    break;
            }

            HoteiUtility.SetHoteiDataList(userControlDataList1, true);

            if (IsOldWorkDirectory == true) {
                this.userControlDataList1.SinkokuKind.IsUse = false;
                this.userControlDataList1.Memo.IsUse = false;
            }
        }

        /// <summary>
        /// ラジオボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void radioButton_CheckedChanged(object sender, EventArgs e) {
            //　前年度データ変換時は、右枠で選択していたものを解除する
            if( (int)_type == (int)ConvertType.変換 ) {
                // BeginUpdate and EndUpdate batch the deselection so the grid repaints once.
                userControlDataList1.ultraGridDataList.BeginUpdate();
                // Walks backwards because clearing Selected on a row removes it from
                // Selected.Rows; a forward index would skip rows.
                for(int i = userControlDataList1.ultraGridDataList.Selected.Rows.Count - 1; i >= 0; i--){
                    userControlDataList1.ultraGridDataList.Selected.Rows[i].Selected=false;
                }
                userControlDataList1.ultraGridDataList.ActiveRow=null;
                userControlDataList1.ultraGridDataList.EndUpdate();
            }

            // Reapplies or drops the X_NENBUN filter to match the radio buttons' new state.
            SetFilter();

            Infragistics.Win.UltraWinToolbars.ToolBase bt = ultraToolbarsManager1.Tools["Open"];
            // A hidden Open tool is left alone. In 変換 mode the selection was just cleared, so Open
            // stays disabled until the user picks data again.
            if (bt.SharedProps.Visible == true) {
                bt.SharedProps.Enabled = userControlDataList1.SelectDatas.Count > 0;
            }
        }

        /// <summary>
        /// フィルタ設定
        /// </summary>
        public void SetFilter() {
            // Any exception is swallowed, so a failure part way through can leave the filter
            // edited but not reselected or redrawn.
            try {
                // 年分のフィルタを削除する
                if (0 < this.userControlDataList1.SystemFilter.FilterItems.Count) {
                    // Removes just the first X_NENBUN detail, then breaks, since Remove shifts the
                    // list under the loop index. Because every call removes before it adds, at
                    // most one such detail builds up.
                    for (int i = 0; i < this.userControlDataList1.SystemFilter.FilterItems[0].FilterDetails.Count; i++) {
                        if (this.userControlDataList1.SystemFilter.FilterItems[0].FilterDetails[i].ITTagName == "X_NENBUN") {
                            this.userControlDataList1.SystemFilter.FilterItems[0].FilterDetails.Remove(this.userControlDataList1.SystemFilter.FilterItems[0].FilterDetails[i]);
                            break;
                        }
                    }

                    if (this.userControlDataList1.radioButton1.Checked == true) {
                        // 前年度だけ表示する場合は、フィルタを追加する
                        FilterDetail fd = new FilterDetail();

                        fd.Enabled = true;
                        fd.DataType = FilterDataType.文字型;
                        fd.FilterType = StringFilterType.包含;
                        fd.ITTagName = "X_NENBUN";
                        // Evaluates to 37 - 30 = 7, so CheckString is "7". With 包含 it keeps rows
                        // whose X_NENBUN contains that text.
                        fd.CheckString = (int.Parse("37") - 30).ToString();
                        this.userControlDataList1.SystemFilter.FilterItems[0].FilterDetails.Add(fd);
                    }

                    // Reselecting the filter item applies the edited details; Redraw then
                    // refreshes the list.
                    this.userControlDataList1.SystemFilter.Select(this.userControlDataList1.SystemFilter.FilterItems[0]);
                    this.userControlDataList1.Redraw();
                }
            } catch {
            }
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormConvert_Load(object sender, System.EventArgs e) {
            try {
                this.userControlDataList1.MultiSelect = true;
                this.userControlDataList1.PropertyPanelVisible = true;

                // A type matching no case leaves the Open caption as the base set it. Any
                // exception, such as an empty FilterItems in the 繰越 or 訂正 branches, is swallowed.
                switch (_type) {
                    case ConvertType.変換:
                        this.ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = "データ読込開始(&O)";
                        this.ultraToolbarsManager1.Tools["Open"].SharedProps.ToolTipText = "前年度データを読込みます";

                        if (0 < this.userControlDataList1.SystemFilter.FilterItems.Count) {
                            // 版情報のフィルタを追加する
                            FilterDetail fd = new FilterDetail();

                            fd.Enabled = true;
                            fd.DataType = FilterDataType.文字型;
                            fd.FilterType = StringFilterType.包含;
                            fd.ITTagName = "X_Ban";
                            // 包含 is a contains match, so any X_Ban value containing "36" passes.
                            fd.CheckString = "36";   // 主年度より１小さい年度の版情報だけ表示する
                            this.userControlDataList1.SystemFilter.FilterItems[0].FilterDetails.Add(fd);

                            FilterDetail fd2 = new FilterDetail();

                            fd2.Enabled = true;
                            fd2.DataType = FilterDataType.文字型;
                            fd2.FilterType = StringFilterType.等しい;
                            fd2.ITTagName = "X_SOSINKUBUN";
                            // An exact match on "1", the value CreateDataDetail labels 訂正分, since
                            // only "0" reads as 新規分.
                            fd2.CheckString = "1";
                            this.userControlDataList1.SystemFilter.FilterItems[0].FilterDetails.Add(fd2);

                            this.userControlDataList1.SystemFilter.Select(this.userControlDataList1.SystemFilter.FilterItems[0]);
                        }
                        // Runs after the X_Ban and X_SOSINKUBUN details are added; SetFilter
                        // removes only X_NENBUN, so those two stay. The constructor checked
                        // radioButton1, so the year filter is added here too.
                        SetFilter();
                        break;
                    case ConvertType.繰越:
                        this.ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = "データ繰越開始(&O)";
                        this.ultraToolbarsManager1.Tools["Open"].SharedProps.ToolTipText = "データを繰越します";
                        this.userControlDataList1.SystemFilter.Select(this.userControlDataList1.SystemFilter.FilterItems[0]);
                        break;
                    case ConvertType.訂正:
                        this.ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = "データ作成開始(&O)";
                        this.ultraToolbarsManager1.Tools["Open"].SharedProps.ToolTipText = "訂正データを作成します";
                        this.userControlDataList1.SystemFilter.Select(this.userControlDataList1.SystemFilter.FilterItems[0]);
                        break;
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// 検索条件フォーム呼び出し
        /// </summary>
        private void SearchFormShowProcCall() {
            // The using block disposes the dialog once SearchFormShowProc returns.
            using (FormSearch frm = new FormSearch(IsOldWorkDirectory)) {

                if (IsOldWorkDirectory == true) {
                    // In the old work directory the last-write-time search panel is hidden.
                    frm.panel_LastWriteTime.Visible = false;
                }

                this.SearchFormShowProc(frm);
            }
        }

        /// <summary>
        /// オプション設定フォーム呼び出し
        /// </summary>
        private void OptionFormShowProcCall() {
            using (FormOptionSetting frm = new FormOptionSetting()) {
                this.OptionFormShowProc(frm);
            }
        }

        /// <summary>
        /// Toolbarボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e) {
            // ヘルプ opens help for this form's Name, which the constructor set per type. Every key,
            // ヘルプ included, then also goes to the base handler.
            switch (e.Tool.Key) {
                case "ヘルプ":
                    HoteiHelp.HelpMain(this.Name,(int)MainFormType.通常画面,1);
                    break;
            }

            base.ultraToolbarsManager1_ToolClick(sender, e);
        }

        /// <summary>
        /// データ一覧印刷プレビュー
        /// </summary>
        /// <param name="_dataSet"></param>
        protected override void DataListPreview(DataSet _dataSet) {
            try {
                // Previews the list with report key "DATLST". Any failure is wrapped in a
                // LambdaException and shown as a message instead of propagating.
                PrintHotei teikeiPrint = new PrintHotei(_dataSet, MessageMan);
                teikeiPrint.Preview("DATLST", -1, null);
            } catch (Exception ex) {
                LambdaException lex = new LambdaException("プレビューエラー" + Environment.NewLine + "データ一覧プレビューでエラーが発生しました", ex);
                MessageManager.SimpleMessageShow("プレビューエラー", lex.Message, lex.GetExceptionDetailString(), "FormKurikoshi－DataListPreview");
            }
        }

        /// <summary>
        /// キーダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormConvert_KeyDown(object sender, KeyEventArgs e) {
            // F1 gives the same help call as the toolbar ヘルプ tool.
            switch (e.KeyCode) {
                case Keys.F1:
                    HoteiHelp.HelpMain(this.Name, (int)MainFormType.通常画面, 1);
                    break;
            }
        }

        /// <summary>
        /// 項目必須チェック
        /// </summary>
        /// <param name="md_"></param>
        /// <param name="fieldName_"></param>
        /// <returns></returns>
        private string GetITitem(FendevioData md_, string fieldName_) {
            // Returns "" when the key is absent or lookup throws, for example when md_ is null.
            // Callers compare against "" instead of checking for null.
            string ret = "";

            try {
                if (md_.ItItems.ContainsKey(fieldName_)) {
                    ret = md_.ItItems[fieldName_];
                }
            } catch {
            }

            return ret;
        }

        /// <summary>
        /// 文字列作成
        /// </summary>
        /// <param name="md_"></param>
        /// <returns></returns>
        private string CreateDataDetail(FendevioData md_) {
            string ret = "";

            try {
                // ret is assigned only after the whole string is built, so any exception yields
                // "". X_SOSINKUBUN "0" reads 新規分; every other value, "" included, reads 訂正分.
                ret = "版：" + CommonUtility.GetBanShortString(md_.ItItem("X_Ban"), ProductType.S037) + "　提出区分：" + (md_.ItItem("X_SOSINKUBUN") == "0" ? "新規分" : "訂正分") + "　最終更新日時：" + md_.LastWriteTime;
            } catch {
            }

            return ret;
        }

        /// <summary>
        /// 抽出前処理
        /// </summary>
        /// <returns>true:チェックNG</returns>
        protected override bool BeforeCheckHotei() {
            // A true return means the check failed. Only 繰越 mode does anything; the other modes
            // return false.
            string Errmsg = "";

            // One slot per NengetuCheckType reason (版, 提出区分, 最終更新日時), each holding a header line
            // plus one detail line per conflicting entry. The slots are reset for each selected
            // entry.
            string[] temp = new string[3] { "", "", "" };

            FendevioData slockMd = null;
            FendevioData lockMd = null;

            string s;
            string o;
            string n;
            int b;
            string k;
            DateTime d;
            bool ret = false;

            try {
                if (_type == ConvertType.繰越) {
                    foreach (string sk in userControlDataList1.SelectDatas) {
                        // 選択対象の事業所データを取得
                        slockMd = GetFendevioData(sk);
                        if (slockMd != null) {
                            temp = new string[3] { "", "", "" };
                            s = GetITitem(slockMd, "X_Number");
                            o = FendevioLogCommon.RemoveAttentionString(GetITitem(slockMd, "X_TYOSYUGIMUSYANM"));
                            n = GetITitem(slockMd, "X_NENBUN");
                            // int.Parse and the DateTime.Parse below throw on empty or malformed
                            // values. That exception reaches the outer catch, which ends the whole
                            // check and returns false without showing a message.
                            b = int.Parse(GetITitem(slockMd, "X_Ban"));
                            k = GetITitem(slockMd, "X_SOSINKUBUN");
                            d = DateTime.Parse(slockMd.LastWriteTime);

                            // Each selected entry is compared with every listed entry except
                            // itself. A parse failure on one other entry is caught inside and
                            // skips only that entry.
                            foreach (string ck in userControlDataList1.Datas) {
                                // 全データを取得
                                try {
                                    if (sk == ck) {
                                        continue;
                                    }

                                    lockMd = GetFendevioData(ck);
                                    if (lockMd == null) {
                                        continue;
                                    }

                                    // Entries count as the same data when X_Number and X_NENBUN
                                    // are equal and the names match after half- and full-width
                                    // spaces are removed.
                                    if (s == GetITitem(lockMd, "X_Number") &&
                                        o.Replace(" ", "").Replace("　", "") == FendevioLogCommon.RemoveAttentionString(GetITitem(lockMd, "X_TYOSYUGIMUSYANM")).Replace(" ", "").Replace("　", "") &&
                                        n == GetITitem(lockMd, "X_NENBUN")) {
                                        // まったく同一のデータ
                                        if (b < int.Parse(GetITitem(lockMd, "X_Ban"))) {
                                            if (temp[(int)NengetuCheckType.版] == "") {
                                                temp[(int)NengetuCheckType.版] = "　　⇒フォルダ内に上記よりも「版」の新しいデータがあります。";
                                            }
                                            temp[(int)NengetuCheckType.版] += Environment.NewLine + "　　　〇" + CreateDataDetail(lockMd);
                                        } else if (temp[(int)NengetuCheckType.版] == "" && b == int.Parse(GetITitem(lockMd, "X_Ban")) && k == "0" && GetITitem(lockMd, "X_SOSINKUBUN") == "1") {
                                            // 同じ版なら通常が優先
                                            if (temp[(int)NengetuCheckType.提出区分] == "") {
                                                temp[(int)NengetuCheckType.提出区分] = "　　⇒フォルダ内に「訂正分」のデータがあります。";
                                            }
                                            temp[(int)NengetuCheckType.提出区分] += Environment.NewLine + "　　　〇" + CreateDataDetail(lockMd);
                                        } else if (temp[(int)NengetuCheckType.版] == "" && temp[(int)NengetuCheckType.提出区分] == "" && b == int.Parse(GetITitem(lockMd, "X_Ban")) && k == GetITitem(lockMd, "X_SOSINKUBUN") && d < DateTime.Parse(lockMd.LastWriteTime)) {
                                            // 同じ版、同じ提出区分なら、データの更新日時が新しいもの
                                            if (temp[(int)NengetuCheckType.最終更新日時] == "") {
                                                temp[(int)NengetuCheckType.最終更新日時] = "　　⇒フォルダ内に上記よりも「最終更新日時」の新しいデータがあります。";
                                            }
                                            temp[(int)NengetuCheckType.最終更新日時] += Environment.NewLine + "　　　〇" + CreateDataDetail(lockMd);
                                        }
                                    }
                                } catch {
                                }
                            }

                            // Reports only the first non-empty slot in array order for this
                            // selected entry, headed by its number, name, year and details.
                            foreach (string ck in temp) {
                                if (ck != "") {
                                    if (Errmsg != "") {
                                        Errmsg += Environment.NewLine;
                                    }
                                    Errmsg += "■　" + s + (s != "" ? "　" : "") + o + "　(年分：" + LambdaMainProperty.JigyoNendoFormatedString(slockMd) + ")";
                                    Errmsg += Environment.NewLine + "　 【現在選択中のデータ】　" + CreateDataDetail(slockMd);
                                    Errmsg += Environment.NewLine + ck;
                                    break;
                                }
                            }
                        }
                    }

                    if (Errmsg != "") {
                        // Detail display is forced on for this message and then restored to the
                        // saved setting.
                        bool temp_DetailMessageDisp = DataManager.MessageManKobetu.IsDetailMessageDisp;
                        DataManager.MessageManKobetu.IsDetailMessageDisp = true;
                        // Any answer other than "OK" returns true, which marks the check as
                        // failed.
                        if (DataManager.MessageManKobetu.MessageShow("HOTEI158", new string[] { Errmsg }) != "OK") {
                            ret = true;
                        }
                        DataManager.MessageManKobetu.IsDetailMessageDisp = temp_DetailMessageDisp;
                    }
                }
            } catch {
            }

            return ret;
        }
    }
}
