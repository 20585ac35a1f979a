/*
 * Runs the blank-paper print dialog for this module. On load it relabels and fills the base
 * dialog's tab grids, moves the 源泉徴収票 tab, adds month rows to 納入申告書 when X_NENBUN exceeds 7, and
 * links the 印字設定 control's colour options. IsID decides which form IDs are listed. IsRange
 * records, per ID, the source table in DBTableName, the starting selection flags in RangeItems and
 * a PrintRangeDetailSetting. RangeButtonClick and LoadPrintClass later read those entries by ID.
 * ChangeGenhyoColorID renames rows between plain and _C IDs and copies the entries to the new key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Printing;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Hotei37.Print;

namespace Hand.Fendevio.Hotei37
{
    public partial class PrintHakushiDialog : HandPrintHakushiDialog
    {
        /// <summary>
        /// 範囲指定ダイアログの詳細設定をタブごとに保持する
        /// </summary>
        private Dictionary<string, PrintRangeDetailSetting> dicPrintRangeDetailSetting = new Dictionary<string, PrintRangeDetailSetting>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintHakushiDialog()
        {
            // Designer setup must come first, because the anchor line and every handler below use
            // the controls it creates. RangeButtonClick is attached to the base dialog's
            // onRangeButtonClick, so range requests land in this class. The final line replaces
            // the designer's Top|Left anchors on the selection, print and close buttons with
            // Top|Right, so they follow the right edge when the form widens.
            InitializeComponent();

            // 印刷データ出力DLL名設定
            this.PRINTDATADLL = "HoteiPrn37.dll";

            // 範囲指定ボタンのハンドラ追加
            onRangeButtonClick += new HandPrintHakushiDialog.RangeButtonClick(RangeButtonClick);

            // アンカー設定
            buttonHikaeSelect.Anchor = buttonTeishutsuSelect.Anchor = buttonAllSelect.Anchor = buttonPrintOut.Anchor = buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        }

        /// <summary>
        /// 印刷指定のロード前
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            // Base setup runs first. The minimum size is then raised from the designer's 775x580
            // to 870x650, and the form is resized to 900x690, both directly and through
            // Utility.FormSizeChange.
            base.BeforeLoadFormSetting();
            Utility.FormMinimumSizeChange(this, new Size(870, 650));
            this.Size = new Size(900, 690);
            Utility.FormSizeChange(this, new Size(900, 690));
        }

        #region Form関係
        /// <summary>
        /// Form Load
        /// </summary>
        private void PrintHakushiDialog_Load(object sender, EventArgs e)
        {
            // ヘッダフッタ設定
            HoteiUtility.SetHeaderFooter(HeaderFooter);

            // Left plus Right anchoring lets the printer combo stretch with the form's width,
            // unlike the Top|Right buttons set in the constructor.
            comboBoxPrinters.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

            // 印刷設定
            injiControl1.SetteiLoad(DataManager);

            // 基本情報
            tabPage1.Tab.Text = "税理士情報";
            // The second argument is spelled as one of IsID's form_ cases, not as the caption.
            // This tab is captioned 税理士情報 but keyed 基本情報. Likewise, 納付書 below is keyed 所得税徴収高計算書
            // and 一覧 is keyed 一覧表.
            SetHandGridView(handDataGridView1, "基本情報");
            // Only the header text of column 3 is blanked; the column itself stays visible.
            handDataGridView1.Columns[3].HeaderText = string.Empty;

            // 年末調整
            tabPage2.Tab.Text = "年末調整";
            SetHandGridView(handDataGridView2, "年末調整");
            handDataGridView2.Columns[3].HeaderText = string.Empty;
            // Columns 0 and 5 are hidden, and the loop below also sets VisibleCell false on each
            // row's column-5 cell. The same pattern repeats for most grids below.
            handDataGridView2.Columns[5].Visible = false;
            handDataGridView2.Columns[0].Visible = false;
            foreach (DataGridViewRow dataGridViewRow in handDataGridView2.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[5]).VisibleCell = false;
            }

            // 源泉徴収票
            tabPrintList.Tabs.Remove(tabPageGENHYO.Tab);
            // The 源泉徴収票 tab is removed and re-inserted at index 2 with key GENHYO. It is then
            // given its page again, and the page is re-added to the control collection, so it
            // shows as the third tab. Fixed tab indexes used later count positions after this
            // move.
            tabPrintList.Tabs.Insert(2, "GENHYO", "源泉徴収票");
            tabPrintList.Tabs[2].TabPage = tabPageGENHYO;
            tabPrintList.Controls.Add(tabPageGENHYO);
            SetHandGridView(handDataGridViewGENHYO, "源泉徴収票");
            handDataGridViewGENHYO.Columns[3].HeaderText = string.Empty;
            handDataGridViewGENHYO.Columns[5].Visible = false;
            handDataGridViewGENHYO.Columns[0].Visible = false;
            foreach (DataGridViewRow dataGridViewRow in handDataGridViewGENHYO.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[5]).VisibleCell = false;
                // Column 8 holds the form ID. A row whose ID contains _C is unchecked, has its
                // colour cell disabled and hidden, and is hidden as a row. Only plain IDs are on
                // screen before ChangeGenhyoColorID runs.
                if (dataGridViewRow.Cells[8].Value.ToString().IndexOf("_C") != -1)
                {
                    ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[0]).EnabledCell = false;
                    ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[0]).VisibleCell = false;
                    ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[0]).Value = false;
                    dataGridViewRow.Visible = false;
                }
            }
            // ChangeGenhyoColorID applies the designer default, which is カラー印刷 checked. This turns
            // any GENHYO_20, GENHYO_16_H and SOKATU_0 rows into their _C IDs. The label then shows
            // the colour currently set in the 印字設定 control, which SetteiLoad filled above.
            ChangeGenhyoColorID();
            ChangeGenhyoColorLabel();

            // The 納入申告書 tab is used only when X_NENBUN exceeds 7, the same threshold IsID applies
            // to KGENBO and TAISYK_6 to TAISYK_8.
            if (DataManager["X_NENBUN"].I > 7)
            {
                // Index 8 is taken to be the 納入申告書 tab after the GENHYO move. It is made visible
                // and placed directly after the tab at index 5.
                tabPrintList.Tabs[8].Visible = true;
                // 納入申告書タブの位置を移動
                tabPrintList.Tabs[8].Reposition(tabPrintList.Tabs[5], Infragistics.Win.RelativePosition.After);

                // One row per month with data. For month i the filter tests column C{i+10}17 of
                // TNONYU1, so month 1 checks C1117 and month 12 checks C2217. A month with no row
                // above zero gets no grid row.
                for (int i = 1; i <= 12; i++)
                {
                    if (DataManager.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", i + 10), "VIEWIDX").Length > 0)
                    {
                        // The values follow the nine-column layout: empty colour and 様式 cells, a
                        // name such as 3月分, false in columns 3 to 6, true in column 7 and the ID
                        // TNONYU_i in column 8. These rows are not built by SetHandGridView, so
                        // IsRange is called directly. It rebuilds the same C{i+10}17 filter from
                        // the ID.
                        handDataGridViewTNONYU.Rows.Add(new object[] { false, "", string.Format("{0}月分", i), false, false, false, false, true, string.Format("TNONYU_{0}", i) });
                        IsRange(string.Format("TNONYU_{0}", i));
                    }
                }
                handDataGridViewTNONYU.Columns[3].HeaderText = string.Empty;
                // Column 6 is the 範囲指定 button column. The designer hides it; showing it here lets
                // each month's range be opened.
                handDataGridViewTNONYU.Columns[6].Visible = true;
                // The designer attaches no handlers to this grid, so Tab-key handling and cell
                // clicks are wired here. This happens only when the tab is in use.
                handDataGridViewTNONYU.KeyDown += new KeyEventHandler(handDataGridView_KeyDown);
                handDataGridViewTNONYU.CellContentClick += new DataGridViewCellEventHandler(handDataGridView_CellContentClick);
            }

            //法定調書
            tabPage7.Tab.Text = "法定調書";
            SetHandGridView(handDataGridView7, "法定調書");
            handDataGridView7.Columns[3].HeaderText = string.Empty;
            handDataGridView7.Columns[5].Visible = false;
            handDataGridView7.Columns[0].Visible = false;
            // 源泉徴収簿兼賃金台帳
            foreach (DataGridViewRow dataGridViewRow in handDataGridView7.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[5]).VisibleCell = false;
                // A suffix tells the two 源泉徴収簿兼賃金台帳 rows apart: the GHOTEI_C row is marked 提出用
                // colour and the GHOTEI row 控用 black-and-white. Other IDs keep their names.
                if (dataGridViewRow.Cells[8].Value.ToString() == "GHOTEI_C")
                {
                    dataGridViewRow.Cells[2].Value += "【提出用】（カラー）";
                }
                else if (dataGridViewRow.Cells[8].Value.ToString() == "GHOTEI")
                {
                    dataGridViewRow.Cells[2].Value += "【控用】　（白黒）";
                }
            }
            // Tab and Shift+Tab in this grid move focus to the neighbouring control, through
            // handDataGridView_KeyDown below.
            handDataGridView7.KeyDown += new KeyEventHandler(handDataGridView_KeyDown);

            //納付書
            tabPage3.Tab.Text = "納付書";
            // This grid's rows are judged by IsID's 所得税徴収高計算書 case, where NIPPAN and NNOTOK depend
            // on the KKIHON_T_1_1_6 and _18 flags.
            SetHandGridView(handDataGridView3, "所得税徴収高計算書");
            handDataGridView3.Columns[3].HeaderText = string.Empty;
            handDataGridView3.Columns[5].Visible = false;
            handDataGridView3.Columns[0].Visible = false;

            // 非居住者
            tabPage4.Tab.Text = "非居住者";
            SetHandGridView(handDataGridView4, "非居住者");
            handDataGridView4.Columns[3].HeaderText = string.Empty;
            handDataGridView4.Columns[5].Visible = false;
            handDataGridView4.Columns[0].Visible = false;
            foreach (DataGridViewRow dataGridViewRow in handDataGridView4.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[5]).VisibleCell = false;
            }

            // 配当
            tabPage5.Tab.Text = "配当";
            SetHandGridView(handDataGridView5, "配当");
            handDataGridView5.Columns[3].HeaderText = string.Empty;
            handDataGridView5.Columns[5].Visible = false;
            handDataGridView5.Columns[0].Visible = false;
            foreach (DataGridViewRow dataGridViewRow in handDataGridView5.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)dataGridViewRow.Cells[5]).VisibleCell = false;
            }

            // 一覧
            tabPage6.Tab.Text = "一覧";
            SetHandGridView(handDataGridView6, "一覧表");
            handDataGridView6.Columns[3].HeaderText = string.Empty;
            panel4.Visible = false;

            // The tooltips attached in the designer appear only when the shared configuration's
            // IsTooltipShow is on.
            ultraToolTipManagerBase.Enabled = ConfigManager.GetInstance().Setting.IsTooltipShow;


            // 色指定のタブ
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_1.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);
            // Each of the four colour radios on the 印字設定 源泉徴収票 page refreshes ultraLabelColor.
            // This keeps the note on the 源泉徴収票 tab in step with changes made in the settings tab.
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_2.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_3.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_4.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);

            // Cell-click handling for the 法定調書 and 源泉徴収票 grids is attached here. The 納入申告書 grid
            // got its handler above, only when that tab is used.
            handDataGridView7.CellContentClick += new DataGridViewCellEventHandler(handDataGridView_CellContentClick);
            handDataGridViewGENHYO.CellContentClick += new DataGridViewCellEventHandler(handDataGridView_CellContentClick);
        }

        /// <summary>
        /// Form Shown
        /// </summary>
        private void PrintHakushiDialog_Shown(object sender, EventArgs e)
        {
            // Once visible, the dialog opens on the 年末調整 tab and switches the settings control to
            // its 源泉徴収簿 page.
            this.tabPrintList.SelectedTab = this.tabPage2.Tab;
            this.injiControl1.ChangeTab(InjiControl.InjiTabKey.源泉徴収簿);
        }
        /// <summary>
        /// 色指定変更時に色のラベルを更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonColor_CheckedChanged(object sender, EventArgs e)
        {
            // Fires for each of the four 印字設定 colour radios wired in Load; it only refreshes the
            // label.
            ChangeGenhyoColorLabel();
        }
        /// <summary>
        /// 色のラベルを変更する
        /// </summary>
        private void ChangeGenhyoColorLabel()
        {
            // GetGenhyoColor supplies the colour name. Any exception is discarded and the label
            // keeps its previous text, which is 橙色 from the designer if it was never updated.
            try
            {
                ultraLabelColor.Text = injiControl1.injiSetteiGenhyo.GetGenhyoColor();
            }
            catch
            {
            }
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// DefColumn.csvの情報を元に項目の有無を取得する
        /// </summary>
        /// <param name="ID_">開発元ID</param>
        /// <param name="form_">タブ名</param>
        /// <returns>項目表示有無</returns>
        protected override bool IsID(string ID_, string form_)
        {
            // Answers whether the row with ID_ is listed in the grid for form_. Flags such as
            // X_NENBUN and KKIHON_T_1_1_* are read from DataManager on each call. An unknown
            // form_, or an ID its tab does not name, ends up true, either through the final return
            // or the tab's own default.
            switch (form_)
            {
                // 基本情報タブ
                case "基本情報":
                    switch (ID_)
                    {
                        // These 基本情報 IDs are never listed.
                        case "KKIHON": case "KSYAIN": case "KSYAIN_1": case "KSYAIN_2": case "KSYAIN_3": case "KJUKYU": case "KFUDOU":
                            return false;
                    }
                    break;

                case "年末調整":
                    switch (ID_)
                    {
                        // 源泉徴収簿
                        case "SKISOH_1":
                            // SKISOH_1 is listed only when X_NENBUN is at most 7, KKIHON_T_1_1_19
                            // is 0 and at least one KOBETU2 row has C1924 = 1.
                            return DataManager["X_NENBUN"].I <= 7 && DataManager["KKIHON_T_1_1_19"].I == 0 && DataManager.T.Tables["KOBETU2"].Select("C1924 = 1").Length > 0;
                        case "SKISOH_2":
                            // For X_NENBUN up to 7, SKISOH_2 needs KKIHON_T_1_1_19 = 0 plus either
                            // an empty KSYAIN1 or a KOBETU2 row with C1924 = 0. For example, if
                            // KSYAIN1 has rows but every KOBETU2 row has C1924 = 1, it is hidden.
                            // Above 7, KKIHON_T_1_1_19 = 0 alone is enough.
                            if (DataManager["X_NENBUN"].I <= 7)
                            {
                                if (DataManager["KKIHON_T_1_1_19"].I == 0 && DataManager.T.Tables["KSYAIN1"].Rows.Count == 0)// 従業員がいない場合
                                {
                                    return true;
                                }
                                else if (DataManager["KKIHON_T_1_1_19"].I == 0 && DataManager.T.Tables["KSYAIN1"].Rows.Count > 0 && DataManager.T.Tables["KOBETU2"].Select("C1924 = 0").Length > 0)
                                {
                                    return true;
                                }
                            }
                            else if (DataManager["KKIHON_T_1_1_19"].I == 0)
                            {
                                return true;
                            }
                            return false;

                        // 源泉控除対象配偶者
                        case "KGENBO":
                            // The three KGENBO variants exclude each other. Above 7 only KGENBO is
                            // listed; otherwise KGENBO_3 when GensenTokushin is 0 and KGENBO_4
                            // when it is 1. Any other GensenTokushin value lists none of them.
                            return DataManager["X_NENBUN"].I > 7;
                        // 源泉控除対象配偶者
                        case "KGENBO_3":
                            return DataManager["X_NENBUN"].I <= 7 && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GensenTokushin == 0;
                        // 源泉控除対象配偶者
                        case "KGENBO_4":
                            return DataManager["X_NENBUN"].I <= 7 && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GensenTokushin == 1;

                        // 集計表一覧（2016）
                        case "SHUYOU":			// 2016以降 集計表一覧
                            // Below 7 only SHUYOU_2 is listed and above 7 only SHUYOU. At exactly
                            // 7 the PrintOption.Nenbun setting decides: 0 lists SHUYOU, 1 lists
                            // SHUYOU_2, and any other value lists neither.
                            return DataManager["X_NENBUN"].I > 7 || (DataManager["X_NENBUN"].I == 7 && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Nenbun == 0);

                        // 集計表一覧
                        case "SHUYOU_2":		// 2008～2015 集計表一覧
                            return DataManager["X_NENBUN"].I < 7 || (DataManager["X_NENBUN"].I == 7 && ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Nenbun == 1);

                        // 集計表
                        case "SHOKEN":
                            // SHOKEN is dropped only when KKIHON_T_1_1_4 equals 1; any other value
                            // keeps it.
                            return !(DataManager["KKIHON_T_1_1_4"].I == 1);

                        case "SKISOH":
                            // 賃金台帳チェック時は非表示
                            return !(DataManager["KKIHON_T_1_1_19"].I == 1);

                    }
                    break;

                // 源泉徴収票タブ
                case "源泉徴収票":
                    switch (ID_)
                    {
                        // Every ID named in this tab is hidden. IDs not named, such as GENHYO_20,
                        // GENHYO_16_H and SOKATU_0, leave the switch and are listed through the
                        // final return. Their _C colour forms are hidden here, and
                        // ChangeGenhyoColorID moves the listed rows between the two forms.
                        case "GENHYO_14":		// 源泉徴収票
                        case "GENHYO_15":		// 源泉徴収票（提出用）
                        case "GENHYO_16":		// 源泉徴収票（退職者分）
                            return false;

                        case "SOKATU_2":		// 源泉徴収票等の法定調書合計表（総括表）
                            return false;

                        case "GENHYO_17":
                        case "GENHYO_17_M":
                        case "GENHYO_17_C":
                        case "GENHYO_18":
                        case "GENHYO_18_Teisei":
                        case "GENHYO_19":
                        case "GENHYO_15_PDF":
                        case "SOKATU_1":
                        case "SOKATU_1_C":
                        case "SOKATU_1_M":
                        case "SOKATU_3":
                            return false;
                        case "GENHYO_21":		// 年少扶養親族のみの給与所得者の源泉徴収票
                            return false;
                        // 源泉徴収票訂正分
                        case "GENHYO_14_Teisei":
                            return false;
                        case "GENHYO_16_C":
                        case "GENHYO_16_H_C":
                        case "GENHYO_20_C":
                        case "SOKATU_C":
                            return false;
                    }
                    break;

                // 法定調書タブ
                case "法定調書":
                    switch (ID_)
                    {
                        // The retirement forms come in two sets split at X_NENBUN 7: TAISYK_2 to
                        // TAISYK_4 up to 7, and TAISYK_6 to TAISYK_8 above it.
                        case "TAISYK_2":		// 退職金の法定調書
                        case "TAISYK_3":		// 退職金の法定調書（退職手当金）
                        case "TAISYK_4":		// 退職金の法定調書（退職所得の特例）
                            return DataManager["X_NENBUN"].I <= 7;

                        case "TAISYK_6":		// 退職金の法定調書
                        case "TAISYK_7":		// 退職金の法定調書（退職手当金）
                        case "TAISYK_8":		// 退職金の法定調書（退職所得の特例）
                            return DataManager["X_NENBUN"].I > 7;
                        // 源泉徴収簿兼賃金台帳
                        case "GHOTEI_1":		// 源泉徴収簿兼賃金台帳
                        case "GHOTEI_2":		// 源泉徴収簿兼賃金台帳（提出用）
                        case "GHOTEI_3":		// 賃金台帳
                        case "GHOTEI_4":		// 年末調整経過表
                        case "GHOTEI_C1":       // 源泉徴収簿兼賃金台帳（カラー）
                        case "GHOTEI_C2":		// 源泉徴収簿兼賃金台帳（提出用）（カラー）
                        case "GHOTEI_C3":		// 賃金台帳（カラー）
                        case "GHOTEI_C4":		// 年末調整経過表（カラー）
                        case "TAISYK_1":		// 退職所得の源泉徴収票
                        case "TAISYK_10":		// 退職所得の源泉徴収票（カラー）
                        case "HOUSYU_1":		// 報酬支払調書
                        case "SIYORY_1":		// 使用料等の支払調書
                        case "ASSENN_1":		// 有価証券の譲渡代金の支払調書
                        case "YZRIUK_1":		// 有償ストック・オプションの権利行使に関する調書
                            return false;

                        case "TAISYK_5":		// 退職金の法定調書（5連）
                        case "TAISYK_9":		// 退職金の法定調書（5連）

                        case "HOUSYU_2":		// 報酬支払調書
                        case "SIYORY_2":		// 使用料等の支払調書
                        case "ASSENN_2":		// 有価証券の譲渡代金の支払調書
                        case "YZRIUK_2":		// 有償ストック・オプションの権利行使に関する調書
                            return false;
                        case "FUTSUU":          // 普通徴収依頼書
                        case "FUTSUU_1":        // 給与所得者異動届出書
                            return false;

                        case "TNONYU":
                            return false;
                        // Any 法定調書 ID not named above is listed through this default.
                        default:
                            return true;
                    }
                    break;

                // 所得税徴収高計算書タブ
                case "所得税徴収高計算書":
                    switch (ID_)
                    {
                        case "NIPPAN_1":		// 一括印刷（給与所得）
                        case "NIPPAN_2":		// 一括印刷（個別）
                        case "NNOTOK_1":		// 一括印刷（ 6月納期 ）
                        case "NNOTOK_2":		// 一括印刷（12月納期 ）
                        case "NHOSYU_1":		// 一括印刷（給与所得）
                        case "NHOSYU_2":		// 一括印刷（個別）
                            return false;
                        case "NIPPAN":
                            bool nipNippanVisible = true;
                            // NIPPAN is hidden exactly when KKIHON_T_1_1_6 and _18 are both 0 and
                            // their ranges are 1–6 and 7–12. With those values
                            // GetNIPPANEffectivelyMonth clears months 1 to 6 and then 7 to 12,
                            // leaving no month to print.
                            if (this.DataManager["KKIHON_T_1_1_6"].I == 0 && this.DataManager["KKIHON_T_1_1_18"].I == 0 && this.DataManager["KKIHON_T_1_1_10"].I == 1 && this.DataManager["KKIHON_T_1_1_12"].I == 6 && this.DataManager["KKIHON_T_1_1_14"].I == 7 && this.DataManager["KKIHON_T_1_1_16"].I == 12)
                            {
                                nipNippanVisible = false;
                            }
                            return nipNippanVisible;
                        case "NNOTOK":
                            // Listed when either flag is 0. This matches GetNNOTOKEffectivelyMonth
                            // returning at least one true period.
                            return this.DataManager["KKIHON_T_1_1_6"].I == 0 || this.DataManager["KKIHON_T_1_1_18"].I == 0;
                    }
                    break;

                // 非居住者タブ
                case "非居住者":
                    switch (ID_)
                    {
                        case "GHKYJU_1":
                        case "GHKYJU_2":
                        case "GHKYJU_3":
                        case "GHKYJU_4":
                        case "GHFUDO_1":
                        case "GHFUDO_2":
                        case "GHFUDO_3":
                        case "GHFUDO_4":
                        case "HIKYJU_1":		// 非居住者給与支払報告書（非居住者用を報告）
                        case "HIFUDO_1":		// 非居住者給与支払報告書（非居住者用を報告-非居住者）
                            return false;

                        case "HIKYJU_2":		// 非居住者退職者退職手当等支払調書（非居住者用を報告）
                        case "HIFUDO_2":		// 非居住者退職者退職手当等支払調書（非居住者用を報告-非居住者）
                            return false;
                        default:
                            return true;
                    }
                    break;

                // 配当タブ
                case "配当":
                    switch (ID_)
                    {
                        case "GHAITO_91":		// 配当，剰余金の分配及び基金利息の支払調書（居住者用を報告）
                        case "GHAITO_92":		// 配当，剰余金の分配及び基金利息の支払調書（一括印刷）
                        case "GHAITO_93":		// 剰余金の分配等に関する源泉徴収票（居住者用を報告）
                        case "GHAITO_94":		// 剰余金の分配等に関する源泉徴収票（一括）
                            return false;

                        case "HAITOU_1":		// 配当，剰余金の分配及び基金利息の支払調書（非居住者用を報告）
                            return false;

                        case "HAITOU_2":		// 配当，剰余金の分配及び基金利息の支払調書（非居住者用を報告）
                            return false;
                    }
                    break;

                // 一覧タブ
                case "一覧表":
                    switch (ID_)
                    {
                        case "STYORN":						// 住民登録外者等の所得税徴収一覧表(退職者分)
                        case "STYORN_1":					// 住民登録外者等の所得税徴収一覧表(年金分)
                        case "STYORN_3":
                        case "STYORN_5":
                        case "HITORN":						// 退職所得の受給者別（退職者別)徴収税額等一覧表
                        case "TUKIRN_1":					// 所得税徴収月別内訳書
                            return false;
                        case "STYORN_2":					// 2015年以前 住民登録外者等の所得税徴収一覧表(退職者分)
                            // STYORN_2 and STYORN_4 split at X_NENBUN 7, and so do TAISRN and
                            // TAISRN_1 below.
                            return DataManager["X_NENBUN"].I <= 7;
                        case "STYORN_4":					// 2016年以降 住民登録外者等の所得税徴収一覧表(退職者分)
                            return DataManager["X_NENBUN"].I > 7;

                        case "GOTRAN":
                        case "HITORI":						// 退職所得の受給者別（退職者別)徴収税額等一覧表
                            // GOTRAN and HITORI appear only while KKIHON_T_1_1_5 is 0.
                            return DataManager["KKIHON_T_1_1_5"].I == 0;
                        case "TAISRN":		// 退職金支払調書合計表
                            return DataManager["X_NENBUN"].I <= 7;
                        case "TAISRN_1":	// 退職金支払調書合計表
                            return DataManager["X_NENBUN"].I > 7;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// 範囲指定の有効・無効フラグを設定する
        /// </summary>
        /// <param name="ID_">開発元ID</param>
        /// <returns>範囲指定の有無</returns>
        protected override bool IsRange(string ID_)
        {
            // Works in three passes. The first switch picks the source table and an optional row
            // filter, and returns false for IDs without a range. The second sizes the flag array,
            // and the third fills it, true meaning the record starts selected. Entries go in with
            // Add, so ID_ must not already be registered on this dialog. An empty sWhere means all
            // rows.
            string sWhere = string.Empty;
            bool[] bArray;
            switch (ID_)
            {
                case "KGENBO":			// 源泉控除等の対象配偶者の有無等の異動申告書
                case "KGENBO_3":		// 源泉控除等の対象配偶者の有無等の異動申告書
                case "KGENBO_4":        // 源泉控除等の対象配偶者の有無等の異動申告書
                case "SHUYOU":			// 集計表一覧（2016年～)
                case "SHUYOU_2":		// 集計表一覧（2008年～2015年)
                case "SHOKEN":			// 総括表（年末調整集計表）
                case "GENHYO_14":		// 源泉徴収票
                case "GENHYO_14_H":		// 源泉徴収票（提出用）
                case "GENHYO_15":		// 源泉徴収票（提出用）
                case "GENHYO_15_H":		// 源泉徴収票（提出用）
                case "GENHYO_16":		// 源泉徴収票（退職者分）
                case "GENHYO_16_C":     // 源泉徴収票（カラー印刷）
                case "GENHYO_16_H":		// 源泉徴収票（退職者分）
                case "GENHYO_16_H_C":   // 源泉徴収票（提出用）カラー印刷
                case "GENHYO_20":		// 受給者別個人別明細書（提出用）
                case "GENHYO_20_C":     // 受給者別個人別明細書（提出用）カラー印刷
                    // These IDs all read KSYAIN1 unfiltered, so their arrays have one slot per
                    // KSYAIN1 row.
                    DBTableName.Add(ID_, "KSYAIN1");
                    break;
                // Above X_NENBUN 7 nothing is registered for SKISOH_1, so the sizing step finds no
                // table and gives it an empty array.
                case "SKISOH_1":		// 源泉徴収簿（退職者用）
                    if (DataManager["X_NENBUN"].I <= 7)
                    {
                        DBTableName.Add(ID_, "KOBETU2");
                        sWhere = "C1925 = 1";
                    }
                    break;
                // SKISOH_2 takes KOBETU2 rows with C1925 = 0 up to 7, and every KOBETU2 row above
                // 7.
                case "SKISOH_2":		// 源泉徴収簿（現職者用）
                    if (DataManager["X_NENBUN"].I <= 7)
                    {
                        DBTableName.Add(ID_, "KOBETU2");
                        sWhere = "C1925 = 0";
                    }
                    else
                        DBTableName.Add(ID_, "KOBETU2");
                    break;
                case "SOKATU_0":		// 法定調書合計表（総括表）
                case "SOKATU_C":		// 法定調書合計表（総括表　カラー印刷
                    DBTableName.Add(ID_, "KSITYO1");
                    break;
                case "HOUSYU":			// 報酬支払調書
                case "HITORI":			// 退職所得の受給者別（退職者別)徴収税額等一覧表
                    DBTableName.Add(ID_, "KJUKYU1");
                    break;
                case "TAISYK_2":		// 退職金の法定調書
                case "TAISYK_3":		// 退職金の法定調書（退職手当金）
                case "TAISYK_4":		// 退職金の法定調書（退職所得の特例）
                case "TAISYK_6":		// 退職金の法定調書
                case "TAISYK_7":		// 退職金の法定調書（退職手当金）
                case "TAISYK_8":		// 退職金の法定調書（退職所得の特例）
                    DBTableName.Add(ID_, "TAISYK1");
                    break;
                case "SIYORY":			// 使用料等の支払調書
                    DBTableName.Add(ID_, "SIYORY1");
                    break;
                case "YZRIUK":			// 有償ストック・オプションの権利行使に関する調書
                    DBTableName.Add(ID_, "YZRIUK1");
                    break;
                case "ASSENN":			// 有価証券の譲渡代金の支払調書
                    DBTableName.Add(ID_, "ASSENN1");
                    break;
                case "HIKYJU":			// 非居住者給与支払報告書（非居住者用を報告）
                    DBTableName.Add(ID_, "HIKYJU1");
                    break;
                case "HIFUDO":			// 非居住者給与支払報告書（非居住者用を報告-非居住者）
                    DBTableName.Add(ID_, "HIFUDO1");
                    break;
                case "HAITOU":			// 配当，剰余金の分配及び基金利息の支払調書（非居住者用を報告）
                    DBTableName.Add(ID_, "HAITOU1");
                    break;
                case "NIPPAN":			// 所得税徴収高計算書（納入書兼領収証書）（給与所得分）
                    DBTableName.Add(ID_, "NIPPAN1");
                    break;
                case "NNOTOK":			// 所得税徴収高計算書（納期の特例用）
                    DBTableName.Add(ID_, "NNOTOK1");
                    break;
                case "NHOSYU":			// 所得税徴収高計算書（納入書兼領収証書） （報酬，料金等分）
                    DBTableName.Add(ID_, "NHOSYU1");
                    break;
                case "TNONYU_1":		// 納入税額集計表
                case "TNONYU_2":		// 納入税額集計表
                case "TNONYU_3":		// 納入税額集計表
                case "TNONYU_4":		// 納入税額集計表
                case "TNONYU_5":		// 納入税額集計表
                case "TNONYU_6":		// 納入税額集計表
                case "TNONYU_7":		// 納入税額集計表
                case "TNONYU_8":		// 納入税額集計表
                case "TNONYU_9":		// 納入税額集計表
                case "TNONYU_10":		// 納入税額集計表
                case "TNONYU_11":		// 納入税額集計表
                case "TNONYU_12":		// 納入税額集計表
                    DBTableName.Add(ID_, "TNONYU1");
                    // The month comes from the ID. For example, TNONYU_12 splits to 12, plus 10
                    // gives 22, so the filter is C2217 > 0, the same test Load used to create the
                    // row.
                    sWhere = string.Format("C{0}17 > 0", int.Parse(ID_.Split('_')[1]) + 10);
                    break;
                // KMESAI and TMESAI need no table; their flags come from DataManager values.
                case "KMESAI":
                case "TMESAI":
                    break;
                default:
                    // Any other ID has no range, and nothing is stored for it.
                    return false;
            }

            // 受給者明細一覧
            switch (ID_)
            {
                case "KMESAI":
                case "TMESAI":
                    // The 18 slots match the 18 labels RangeButtonClick shows for these IDs: 1月 to
                    // 11月, two 12月 runs and five 賞与 runs.
                    bArray = new bool[18];

                    break;

                // 源泉徴収簿等提出用
                case "SKISOH_1":
                    // ContainsKey covers the case above X_NENBUN 7 where SKISOH_1 has no table;
                    // the array is then empty.
                    if (DBTableName.ContainsKey(ID_))
                        bArray = new bool[PrintUtility.RecordCount(DataManager.T.Tables[(string)DBTableName[ID_]], sWhere)];
                    else
                        bArray = new bool[0];
                    break;

                default:
                    // Otherwise the length is PrintUtility.RecordCount over the mapped table and
                    // filter. Most fill loops below index rows up to this length.
                    bArray = new bool[PrintUtility.RecordCount(DataManager.T.Tables[(string)DBTableName[ID_]], sWhere)];
                    break;
            }

            switch (ID_)
            {
                // 集計表一覧
                case "SHUYOU":
                case "SHUYOU_2":
                    {
                        // GetSortKOBETU with "2" gives KOBETU2 rows in sorted order, and each is
                        // matched to the first KOBETU6 row with the same VIEWIDX. A record starts
                        // selected when C401 is 0 or 1 and KOBETU6.C1107 is empty. This loop runs
                        // to the sorted row count, so that count must not exceed the array length
                        // taken from KSYAIN1.
                        DataRow[] drSORTSHUYOU = HoteiUtility.GetSortKOBETU(DataManager, "2");
                        for (int i = 0; i < drSORTSHUYOU.Length; i++)
                        {
                            DB.KOBETU2Row drShuyouKOBETU2 = (DB.KOBETU2Row)drSORTSHUYOU[i];
                            DB.KOBETU6Row drShuyouKOBETU6 = (DB.KOBETU6Row)DataManager.T.Tables["KOBETU6"].Select(string.Format("VIEWIDX = {0}", drShuyouKOBETU2.VIEWIDX))[0];
                            bArray[i] = (drShuyouKOBETU2.C401 == 0 || drShuyouKOBETU2.C401 == 1) && string.IsNullOrEmpty(drShuyouKOBETU6.C1107);
                        }
                    }
                    break;

                // 集計表
                case "SHOKEN":
                case "SKISOH":
                    // Slot i maps to sorted row i. Only rows whose C401 reads "0" start selected.
                    DataRow[] drSORTKYUSHOKU = HoteiUtility.GetSortKOBETU(DataManager, "2");
                    for (int i = 0; i < bArray.Length; i++)
                        bArray[i] = drSORTKYUSHOKU[i]["C401"].ToString() == "0";
                    break;
                case "SKISOH_1":	// 源泉徴収簿（退職者用）
                    DataRow[] drSORTKYUSHOKU1 = HoteiUtility.GetSortKOBETU(DataManager, "2");
                    // Above X_NENBUN 7 the array is already empty, so nothing is filled.
                    if (DataManager["X_NENBUN"].I > 7)
                        break;

                    // Slots are packed: only rows with C1925 = 1 take one, in sorted order. For
                    // sorted C1925 values 0, 1, 1, the second and third rows fill slots 0 and 1,
                    // matching the array sized by the C1925 = 1 filter.
                    int idx = 0;
                    foreach (DB.KOBETU2Row drKOBETU2 in drSORTKYUSHOKU1)
                    {
                        if (drKOBETU2.C1925 == 1)
                        {
                            bArray[idx] = drKOBETU2.C401 == 0;
                            idx++;
                        }
                    }
                    break;
                case "SKISOH_2":	// 源泉徴収簿（現職者用）
                    DataRow[] drSORTKYUSHOKU2 = HoteiUtility.GetSortKOBETU(DataManager, "2");

                    // Up to X_NENBUN 7, only C1925 = 0 rows take packed slots, mirroring SKISOH_1.
                    // Above 7 the table had no filter, so slot i maps straight to sorted row i.
                    if (DataManager["X_NENBUN"].I <= 7)
                    {
                        int idx2 = 0;
                        foreach (DB.KOBETU2Row drKOBETU in drSORTKYUSHOKU2)
                        {
                            if (drKOBETU.C1925 == 0)
                            {
                                bArray[idx2] = drKOBETU.C401 == 0;
                                idx2++;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = (drSORTKYUSHOKU2[i] as DB.KOBETU2Row).C401 == 0;
                    }
                    break;

                // 源泉徴収票
                case "GENHYO_15":
                case "GENHYO_15_H":
                case "GENHYO_20":
                case "GENHYO_20_C":
                    {
                        // Rows come from GetSortKOBETU with "6". A record starts selected when
                        // C1066 or C1088 is non-zero.
                        DataRow[] drSORT_KSYAIN = HoteiUtility.GetSortKOBETU(DataManager, "6");
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = (decimal)drSORT_KSYAIN[i]["C1066"] != 0 || (decimal)drSORT_KSYAIN[i]["C1088"] != 0;
                    }
                    break;
                case "GENHYO_14":
                case "GENHYO_14_H":
                    {
                        // GENHYO_14 also needs C1062 to read "0", and compares the amounts as
                        // strings rather than as decimals.
                        DataRow[] drKSYAIN = HoteiUtility.GetSortKOBETU(DataManager, "6");
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = drKSYAIN[i]["C1062"].ToString() == "0" && (drKSYAIN[i]["C1066"].ToString() != "0" || drKSYAIN[i]["C1088"].ToString() != "0");
                    }
                    break;
                case "GENHYO_16":
                case "GENHYO_16_C":
                case "GENHYO_16_H":
                case "GENHYO_16_H_C":
                    {
                        // Two lists are read: the mapped table in VIEWIDX order for C22, and the
                        // sorted list for the amounts, paired by position i. A record starts
                        // selected only when its C22 is empty and C1066 or C1088 is non-zero.
                        DataRow[] drKSYAIN = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        DataRow[] drSORT_KSYAIN = HoteiUtility.GetSortKOBETU(DataManager, "6");
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = drKSYAIN[i]["C22"].ToString() == "" && ((decimal)drSORT_KSYAIN[i]["C1066"] != 0 || (decimal)drSORT_KSYAIN[i]["C1088"] != 0);
                    }
                    break;
                case "SOKATU_0":
                case "SOKATU_C":
                    {
                        // A KSITYO1 record starts selected when its C18 is empty.
                        DataRow[] drKSITYO1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = drKSITYO1[i]["C18"].ToString() == "";
                    }
                    break;

                case "TAISYK_2":
                case "TAISYK_4":
                    {
                        // For j = 0..2 the columns checked are C31, C41 and C51; any non-zero
                        // amount selects the record.
                        DataRow[] drTAISYK1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            bool bChk = false;
                            for (int j = 0; j <= 2; j++)
                            {
                                if ((decimal)drTAISYK1[i][string.Format("C{0}", 31 + (10 * j))] != 0)
                                {
                                    bChk = true;
                                    break;
                                }
                            }
                            bArray[i] = bChk;
                        }
                    }
                    break;
                case "TAISYK_3":
                    {
                        // TAISYK_3 selects records whose C20 reads "0".
                        DataRow[] drTAISYK1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = drTAISYK1[i]["C20"].ToString() == "0";
                    }
                    break;

                case "TAISYK_6":
                case "TAISYK_7":
                case "TAISYK_8":
                    {
                        DataRow[] drTAISYK1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            DB.TAISYK1Row drtaisyk = (DB.TAISYK1Row)drTAISYK1[i];
                            // The later set adds a condition: C311 must be 0, as well as one of
                            // C31, C41 or C51 being non-zero.
                            bArray[i] = drtaisyk.C311 == 0 && (drtaisyk.C31 != 0 || drtaisyk.C41 != 0 || drtaisyk.C51 != 0);
                        }
                    }
                    break;

                case "HOUSYU":
                case "HITORI":
                    {
                        // Rows come from GetSortHOUSYU. For j = 0..5 the columns checked are C115,
                        // C125 up to C165, stopping at the first non-zero.
                        DataRow[] drSORTHOUSYU = HoteiUtility.GetSortHOUSYU(DataManager);
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            bool bChk = false;
                            for (int j = 0; j <= 5; j++)
                            {
                                // 総支払金額
                                if ((decimal)drSORTHOUSYU[i][string.Format("C{0}", 115 + (10 * j))] != 0)
                                {
                                    bChk = true;
                                    break;
                                }
                            }
                            bArray[i] = bChk;
                        }
                    }
                    break;

                case "TMESAI":	// 月次明細
                    {
                        // Slot i reads TMESAI_T_1_{i+1}_1, so slot 0 reads TMESAI_T_1_1_1 and slot
                        // 17 reads TMESAI_T_1_18_1. A non-zero value selects the slot.
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = DataManager[string.Format("TMESAI_T_1_{0}_1", i + 1)].C != 0;
                    }
                    break;

                case "KMESAI":	// 月次明細
                    {
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = DataManager[string.Format("KMESAI_T_1_{0}_1", i + 1)].C != 0;
                    }
                    break;

                case "SIYORY":	// 使用料等の支払調書
                    {
                        // For j = 0..4 the columns checked are C25, C35, C45, C55 and C65.
                        DataRow[] drSIYORY1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            bool bChk = false;
                            for (int j = 0; j <= 4; j++)
                            {
                                // 総支払金額
                                if ((decimal)drSIYORY1[i][string.Format("C{0}", 25 + (10 * j))] != 0)
                                {
                                    bChk = true;
                                    break;
                                }
                            }
                            bArray[i] = bChk;
                        }
                    }
                    break;

                case "YZRIUK":	// 有償ストック・オプションの権利行使に関する調書
                    {
                        // The step here is 20, so j = 0..2 checks C30, C50 and C70.
                        DataRow[] drYZRIUK1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            bool bChk = false;
                            for (int j = 0; j <= 2; j++)
                            {
                                // 権利行使価格
                                if ((decimal)drYZRIUK1[i][string.Format("C{0}", 30 + (20 * j))] != 0)
                                {
                                    bChk = true;
                                    break;
                                }
                            }
                            bArray[i] = bChk;
                        }
                    }
                    break;

                case "ASSENN":	// 有価証券の譲渡代金の支払調書
                    {
                        // A record is selected when C26 or C36 is non-zero.
                        DataRow[] drASSENN1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = (decimal)drASSENN1[i]["C26"] != 0 || (decimal)drASSENN1[i]["C36"] != 0;
                    }
                    break;

                case "HIKYJU":	// 非居住者給与支払報告書（非居住者用を報告）
                    {
                        // For j = 0..3 the columns checked are C25 to C55 in steps of 10.
                        DataRow[] drHIKYJU1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            bool bChk = false;
                            for (int j = 0; j <= 3; j++)
                            {
                                // 総支払金額
                                if ((decimal)drHIKYJU1[i][string.Format("C{0}", 25 + (10 * j))] != 0)
                                {
                                    bChk = true;
                                    break;
                                }
                            }
                            bArray[i] = bChk;
                        }
                    }
                    break;

                case "HIFUDO":	// 非居住者給与支払報告書（非居住者用を報告）
                    {
                        // For j = 0..4 the columns checked are C26 to C66 in steps of 10.
                        DataRow[] drHIFUDO1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            bool bChk = false;
                            for (int j = 0; j <= 4; j++)
                            {
                                // 総支払金額
                                if ((decimal)drHIFUDO1[i][string.Format("C{0}", 26 + (10 * j))] != 0)
                                {
                                    bChk = true;
                                    break;
                                }
                            }
                            bArray[i] = bChk;
                        }
                    }
                    break;

                case "HAITOU":	// 配当，剰余金の分配及び基金利息の支払調書（非居住者用を報告）
                    {
                        // A record is selected when C27 is non-zero.
                        DataRow[] drHAITOU1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                            bArray[i] = (decimal)drHAITOU1[i]["C27"] != 0;
                    }
                    break;

                case "NIPPAN":	// 所得税徴収高計算書（納入書兼領収証書）
                    // With no NIPPAN1 rows the array stays empty. Otherwise it is rebuilt with one
                    // true slot per month GetNIPPANEffectivelyMonth allows. For example,
                    // KKIHON_T_1_1_6 = 0 with range 1–6 and a non-zero _18 leaves months 7–12, so
                    // 6 slots, in the order RangeButtonClick lists the month labels.
                    if (bArray.Length == 0)
                        break;
                    bool[] bChkNIPPAN = GetNIPPANEffectivelyMonth(DataManager);
                    int nCount = 0;
                    for (int i = 0; i < bChkNIPPAN.Length; i++)
                    {
                        if (bChkNIPPAN[i])
                            nCount++;
                    }
                    bArray = new bool[nCount];
                    for (int i = 0; i < bArray.Length; i++)
                        bArray[i] = true;
                    break;

                case "NNOTOK":	// 所得税徴収高計算書（納期の特例用）
                    // Same pattern for the two half-year periods: 0, 1 or 2 true slots, one per
                    // period GetNNOTOKEffectivelyMonth allows.
                    if (bArray.Length == 0)
                        break;
                    bool[] bChkNNOTOK = GetNNOTOKEffectivelyMonth(DataManager);
                    int nCount2 = 0;
                    for (int i = 0; i < bChkNNOTOK.Length; i++)
                    {
                        if (bChkNNOTOK[i])
                            nCount2++;
                    }
                    bArray = new bool[nCount2];
                    for (int i = 0; i < bArray.Length; i++)
                        bArray[i] = true;
                    break;

                case "NHOSYU":	// 報酬，料金等の所得税徴収高計算書（納入書兼領収証書）
                    {
                        DataRow[] drNHOSYU1 = DataManager.T.Tables[(string)DBTableName[ID_]].Select(sWhere, "VIEWIDX");
                        for (int i = 0; i < bArray.Length; i++)
                        {
                            bool bChk = false;
                            if (drNHOSYU1.Length > 0)
                            {
                                for (int j = 0; j < 12; j++)
                                {
                                    // && binds tighter than ||. A row is therefore selected when
                                    // some month j has C{11+10j} non-empty and C{13+10j} non-zero,
                                    // or whenever C153 is non-zero. j = 0 checks C11 and C13, and
                                    // j = 11 checks C121 and C123. If no rows are found, every
                                    // flag stays false.
                                    if (drNHOSYU1[i][string.Format("C{0}", 11 + j * 10)].ToString() != "" &&
                                        (decimal)drNHOSYU1[i][string.Format("C{0}", 13 + j * 10)] != 0 || (decimal)drNHOSYU1[i]["C153"] != 0)
                                    {
                                        bChk = true;
                                        break;
                                    }
                                }
                            }
                            bArray[i] = bChk;
                        }
                    }
                    break;

                default:
                    // IDs without a rule of their own, such as the KGENBO variants and TNONYU_1 to
                    // TNONYU_12, start with every record selected.
                    for (int i = 0; i < bArray.Length; i++)
                        bArray[i] = true;
                    break;
            }
            // RangeButtonClick and ChangeGenhyoColorID read this array later under the same ID.
            this.RangeItems.Add(ID_, bArray); // 項目タブ名称, 有効・無効フラグ配列

            // 範囲指定が存在するタブの場合はタブ毎にPrintRangeDetailSettingを更新
            switch (ID_)
            {
                case "KGENBO":
                case "KGENBO_3":
                case "KGENBO_4":
                case "SHUYOU":		// 集計表一覧
                case "SHUYOU_2":	// 集計表一覧
                case "SHOKEN":
                case "SKISOH":
                case "SKISOH_1":
                case "SKISOH_2":
                case "GENHYO_15":
                case "GENHYO_15_H":
                case "GENHYO_16":
                case "GENHYO_16_C":
                case "GENHYO_16_H":
                case "GENHYO_16_H_C":
                case "GENHYO_20":
                case "GENHYO_20_C":
                    // Only these IDs get a PrintRangeDetailSetting built from DataManager. Every
                    // other ID that reaches here, including GENHYO_14 and SOKATU_0, stores null.
                    // LoadPrintClass treats null as no sorting, and HoteiPrintRangeDialog2
                    // receives that null for such IDs.
                    this.dicPrintRangeDetailSetting[ID_] = new PrintRangeDetailSetting(this.DataManager, ID_);
                    break;
                default:
                    this.dicPrintRangeDetailSetting[ID_] = null;
                    break;
            }
            return true;
        }

        /// <summary>
        /// 範囲指定ボタンクリック時の処理
        /// </summary>
        /// <param name="id_">ID</param>
        /// <param name="title_">タイトル</param>
        void RangeButtonClick(string id_, string title_)
        {
            // IDs listed here open HoteiPrintRangeDialog2 with the stored detail setting. Reading
            // dicPrintRangeDetailSetting by id_ requires IsRange to have stored an entry for it.
            // Any other ID gets the plain PrintRangeDialog, with labels built below.
            switch (id_)
            {
                case "KGENBO":			// 源泉控除等の対象配偶者の有無等の異動申告書
                case "KGENBO_3":		// 源泉控除等の対象配偶者の有無等の異動申告書
                case "KGENBO_4":		// 源泉控除等の対象配偶者の有無等の異動申告書
                case "SHUYOU":			// 集計表一覧（2016年～)
                case "SHUYOU_2":		// 集計表一覧（2008年～2015年)
                case "SHOKEN":
                case "SKISOH_1":
                case "SKISOH_2":
                case "GENHYO_14":
                case "GENHYO_14_H":
                case "GENHYO_15":			// 源泉徴収票（提出用）
                case "GENHYO_15_H":			// 源泉徴収票（提出用）
                case "GENHYO_16":			// 源泉徴収票（退職者分）
                case "GENHYO_16_C":			// 源泉徴収票（カラー印刷）
                case "GENHYO_16_H":			// 源泉徴収票（退職者分）
                case "GENHYO_16_H_C":		// 源泉徴収票（提出用）カラー印刷
                case "GENHYO_20":			// 受給者別個人別明細書（提出用）
                case "GENHYO_20_C":			// 受給者別個人別明細書（提出用）
                case "SOKATU_0":			// 法定調書合計表（総括表）
                case "SOKATU_C":			// 法定調書合計表（総括表　カラー印刷
                case "SOKATU_2":			// 源泉徴収票等の法定調書合計表（総括表）
                case "SOKATU_2_C":			// 法定調書合計表（総括表　カラー印刷
                case "TAISYK_2":			// 退職金の法定調書
                case "TAISYK_3":			// 退職金の法定調書（退職手当金）
                case "TAISYK_4":			// 退職金の法定調書（退職所得の特例）
                case "TAISYK_6":			// 退職金の法定調書
                case "TAISYK_7":			// 退職金の法定調書（退職手当金）
                case "TAISYK_8":			// 退職金の法定調書（退職所得の特例）
                case "HOUSYU":				// 報酬支払調書
                case "SIYORY":				// 使用料等の支払調書
                case "YZRIUK":				// 有償ストック・オプションの権利行使に関する調書
                case "ASSENN":				// 有価証券の譲渡代金の支払調書
                case "HIKYJU":				// 非居住者給与支払報告書（非居住者用を報告）
                case "HIFUDO":				// 非居住者給与支払報告書（非居住者用を報告-非居住者）
                case "HAITOU":				// 配当，剰余金の分配及び基金利息の支払調書（非居住者用を報告）
                case "TNONYU_1":			// 納入税額集計表
                case "TNONYU_2":			// 納入税額集計表
                case "TNONYU_3":			// 納入税額集計表
                case "TNONYU_4":			// 納入税額集計表
                case "TNONYU_5":			// 納入税額集計表
                case "TNONYU_6":			// 納入税額集計表
                case "TNONYU_7":			// 納入税額集計表
                case "TNONYU_8":			// 納入税額集計表
                case "TNONYU_9":			// 納入税額集計表
                case "TNONYU_10":			// 納入税額集計表
                case "TNONYU_11":			// 納入税額集計表
                case "TNONYU_12":			// 納入税額集計表

                    using (HoteiPrintRangeDialog2 frm = new HoteiPrintRangeDialog2(this.DataManager, id_, title_, PrintAction.PrintToPrinter, this.dicPrintRangeDetailSetting[id_]))
                    {
                        // The dialog starts from the stored flags. Only an OK result writes its
                        // RangeItems back under id_.
                        frm.RangeItems = (bool[])this.RangeItems[id_];
                        if (frm.ShowDialog() == DialogResult.OK)
                            this.RangeItems[id_] = frm.RangeItems;
                    }
                    break;
                default:
                    using (PrintRangeDialog frm = new PrintRangeDialog(id_, false))
                    {
                        frm.Title = title_;

                        // tagArray is the flag array IsRange built for id_. The branches below set
                        // the prompt text and add the labels the dialog shows beside these flags.
                        bool[] tagArray = (bool[])this.RangeItems[id_];

                        ArrayList arReturn = new ArrayList();
                        ArrayList arKubun = new ArrayList();

                        DataTable dtDB = DataManager.T.Tables[(string)DBTableName[id_]];
                        switch (id_)
                        {
                            case "HITORI":		// 退職所得の受給者別（退職者別)徴収税額等一覧表
                                frm.Letter = "印刷する受給者を選択してください。";
                                // HITORI labels are C15 of each row in VIEWIDX order, one per
                                // flag.
                                DataRow[] drSF = dtDB.Select("", "VIEWIDX");
                                for (int i = 0; i < tagArray.Length; i++)
                                    arReturn.Add(drSF[i]["C15"]);
                                break;
                            case "NIPPAN":	// 所得税徴収高計算書（納入書兼領収証書）
                                frm.Letter = "印刷する月を選択してください。";
                                // Labels are added only for months GetNIPPANEffectivelyMonth
                                // allows, in month order, so they line up with the packed true
                                // slots IsRange made for NIPPAN.
                                if (tagArray.Length > 0)
                                {
                                    bool[] bNIPPAN = GetNIPPANEffectivelyMonth(DataManager);
                                    if (bNIPPAN[0])
                                        arReturn.Add("１月");
                                    if (bNIPPAN[1])
                                        arReturn.Add("２月");
                                    if (bNIPPAN[2])
                                        arReturn.Add("３月");
                                    if (bNIPPAN[3])
                                        arReturn.Add("４月");
                                    if (bNIPPAN[4])
                                        arReturn.Add("５月");
                                    if (bNIPPAN[5])
                                        arReturn.Add("６月");
                                    if (bNIPPAN[6])
                                        arReturn.Add("７月");
                                    if (bNIPPAN[7])
                                        arReturn.Add("８月");
                                    if (bNIPPAN[8])
                                        arReturn.Add("９月");
                                    if (bNIPPAN[9])
                                        arReturn.Add("10月");
                                    if (bNIPPAN[10])
                                        arReturn.Add("11月");
                                    if (bNIPPAN[11])
                                        arReturn.Add("12月");
                                }
                                break;
                            case "KMESAI":
                            case "TMESAI":
                                frm.Letter = "印刷する月を選択してください。";
                                // Eighteen fixed labels, one for each of the 18 slots IsRange
                                // sizes for KMESAI and TMESAI.
                                if (tagArray.Length > 0)
                                {
                                    arReturn.Add("１月");
                                    arReturn.Add("２月");
                                    arReturn.Add("３月");
                                    arReturn.Add("４月");
                                    arReturn.Add("５月");
                                    arReturn.Add("６月");
                                    arReturn.Add("７月");
                                    arReturn.Add("８月");
                                    arReturn.Add("９月");
                                    arReturn.Add("10月");
                                    arReturn.Add("11月");
                                    arReturn.Add("12月分１回目");
                                    arReturn.Add("12月分２回目");
                                    arReturn.Add("賞与１回目");
                                    arReturn.Add("賞与２回目");
                                    arReturn.Add("賞与３回目");
                                    arReturn.Add("賞与４回目");
                                    arReturn.Add("賞与５回目");
                                }
                                break;
                            case "NNOTOK":	// 所得税徴収高計算書（納期の特例用）
                                frm.Letter = "印刷する月を選択してください。";
                                if (tagArray.Length > 0)
                                {
                                    // The first-half label is added when KKIHON_T_1_1_6 is 0 and
                                    // the second-half label when _18 is 0, matching the slots
                                    // IsRange counted.
                                    bool[] bNNOTOK = GetNNOTOKEffectivelyMonth(DataManager);
                                    if (bNNOTOK[0])
                                        arReturn.Add("１月～６月");
                                    if (bNNOTOK[1])
                                        arReturn.Add("７月～12月");
                                }
                                break;
                            case "NHOSYU":	// 報酬，料金等の所得税徴収高計算書（納入書兼領収証書）
                                frm.Letter = "印刷する月を選択してください。";
                                // All twelve month labels are shown whenever NHOSYU has any flag.
                                if (tagArray.Length > 0)
                                {
                                    arReturn.Add("１月");
                                    arReturn.Add("２月");
                                    arReturn.Add("３月");
                                    arReturn.Add("４月");
                                    arReturn.Add("５月");
                                    arReturn.Add("６月");
                                    arReturn.Add("７月");
                                    arReturn.Add("８月");
                                    arReturn.Add("９月");
                                    arReturn.Add("10月");
                                    arReturn.Add("11月");
                                    arReturn.Add("12月");
                                }
                                break;
                        }

                        frm.RangeItems = tagArray;
                        frm.StringItems = arReturn;
                        // arKubun is passed empty on every path.
                        frm.StringItemsKubun = arKubun;

                        arReturn.Clear();
                        arKubun.Clear();

                        // Only an OK result assigns the dialog's flags back under id_.
                        if (frm.ShowDialog() == DialogResult.OK)
                            this.RangeItems[id_] = frm.RangeItems;
                    }
                    break;
            }
        }

        /// <summary>
        /// 所得税徴収高計算書の印刷対象月を取得する
        /// </summary>
        /// <returns>月ごとの印刷対象フラグ</returns>
        public static bool[] GetNIPPANEffectivelyMonth(DataManager D)
        {
            // Slot i is month i+1. If neither KKIHON_T_1_1_6 nor _18 is 0, every month is allowed.
            // Otherwise all months start true; the KKIHON_T_1_1_10 to _12 window is cleared when
            // _6 is 0, and the _14 to _16 window when _18 is 0. The else branches set their half
            // true again. For example, _6 = 0 with 10 = 1 and 12 = 6 clears months 1–6. A window
            // start below 1 or end above 12 would index outside the array.
            bool[] bReturn = new bool[12];
            if (D["KKIHON_T_1_1_6"].I == 0 || D["KKIHON_T_1_1_18"].I == 0)
            {
                for (int i = 0; i < 12; i++)
                    bReturn[i] = true;

                if (D["KKIHON_T_1_1_6"].I == 0)
                {
                    int nNansuStart = D["KKIHON_T_1_1_10"].I;
                    int nNansuEnd = D["KKIHON_T_1_1_12"].I;
                    for (int i = nNansuStart - 1; i < nNansuEnd; i++)
                        bReturn[i] = false;
                }
                else
                {
                    for (int i = 0; i < 6; i++)
                        bReturn[i] = true;
                }

                if (D["KKIHON_T_1_1_18"].I == 0)
                {
                    int nSfNansuStart = D["KKIHON_T_1_1_14"].I;
                    int nSfNansuEnd = D["KKIHON_T_1_1_16"].I;
                    for (int i = nSfNansuStart - 1; i < nSfNansuEnd; i++)
                        bReturn[i] = false;
                }
                else
                {
                    for (int i = 6; i < 12; i++)
                        bReturn[i] = true;
                }
            }
            else
            {
                for (int i = 0; i < 12; i++)
                    bReturn[i] = true;
            }
            return bReturn;
        }

        /// <summary>
        /// 納期の特例用の印刷対象期間を取得する
        /// </summary>
        /// <returns>期間ごとの印刷対象フラグ</returns>
        public static bool[] GetNNOTOKEffectivelyMonth(DataManager D)
        {
            // Slot 0 is the 1月～6月 period, allowed when KKIHON_T_1_1_6 is 0. Slot 1 is 7月～12月,
            // allowed when _18 is 0. RangeButtonClick labels them in that order.
            bool[] bReturn = new bool[2];
            bReturn[0] = D["KKIHON_T_1_1_6"].I == 0;
            bReturn[1] = D["KKIHON_T_1_1_18"].I == 0;

            return bReturn;
        }

        /// <summary>
        /// 全角文字を半角スペース分加算して返却する
        /// </summary>
        /// <param name="text_">編集対象の文字列</param>
        /// <param name="count_">文字数</param>
        /// <returns>編集後文字列</returns>
        public static string SetHalfSpace(string text_, int count_)
        {
            try
            {
                // Code page 932 counts full-width characters as 2 bytes and half-width as 1, so
                // padding is measured in half-width columns. For example, "給与" is 4 bytes, and
                // count_ 6 adds two spaces. Text already at or over count_ is unchanged. Any
                // exception, such as a null text_ or code page 932 being unavailable, returns
                // text_ as given.
                for (int i = System.Text.Encoding.GetEncoding(932).GetByteCount(text_); i < count_; i++)
                    text_ = text_ + " ";
            }
            catch { }
            return text_;
        }

        /// <summary>
        /// データを保存する
        /// </summary>
        protected override void SaveInjiSettei()
        {
            // Calls the base class's SavePrintSettings directly, skipping this class's override,
            // which saves only the 印字設定 control. It then saves that control itself, so both are
            // written.
            base.SavePrintSettings();

            injiControl1.SetteiSave(DataManager);
        }

        /// <summary>
        /// 印刷時処理
        /// </summary>
        protected override int OnPrintOut()
        {
            // Adds nothing to the base implementation.
            return base.OnPrintOut();
        }

        /// <summary>
        /// 帳票出力メソッドの呼び出し
        /// </summary>
        /// <returns>印刷インスタンス</returns>
        protected override PrintClass LoadPrintClass(string ID_)
        {
            // A non-null detail setting supplies IsSortSyozoku and IsSortSityo to PrintHotei.Load;
            // a missing or null entry prints with both false. The third argument is always false
            // from this dialog.
            PrintRangeDetailSetting prs = null;
            if (dicPrintRangeDetailSetting.TryGetValue(ID_, out prs) && prs != null)
            {
                return PrintHotei.Load(ID_, this.DataManager, false, prs.IsSortSyozoku, prs.IsSortSityo);
            }
            else
            {
                return PrintHotei.Load(ID_, this.DataManager, false, false, false);
            }
        }


        /// <summary>
        /// ヘルプボタンが押されたときの処理
        /// </summary>
        private void buttonHelp_Click_1(object sender, EventArgs e)
        {
            // Opens help for this form by its Name; the F1 handler below makes the same call.
            HoteiHelp.HelpMain(this.Name, 0,1);
        }
        /// <summary>
        /// キー押下
        /// </summary>
        private void PrintHakushiDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 gives the same help as the help button.
            if (Keys.F1 == e.KeyCode)
            {
                // ヘルプ
                HoteiHelp.HelpMain(this.Name,0,1);
            }
        }


        #endregion

        /// <summary>
        /// タブ選択時の全選択ボタンの可、不可を決める
        /// </summary>
        private void tabPrintList_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // The choice goes by caption text: 一覧 is set in Load and 納入申告書 comes from the
            // designer, so renaming either tab changes the result. 全選択 is disabled on those two
            // tabs and enabled on all others.
            string tab = this.tabPrintList.SelectedTab.Text;
            if (tab == "一覧" || tab == "納入申告書")
            {
                this.buttonAllSelect.Enabled = false;
            }
            else
            {
                this.buttonAllSelect.Enabled = true;
            }
        }


        /// <summary>
        /// Closing saves the 印字設定 values into DataManager; this handler does nothing else.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            injiControl1.SetteiSave(DataManager);
        }

        /// <summary>
        /// This override saves only the 印字設定 control. SaveInjiSettei calls the base version
        /// explicitly when both saves are needed.
        /// </summary>
        protected override void SavePrintSettings()
        {
            injiControl1.SetteiSave(DataManager);
        }

        /// <summary>
        /// カラー、白黒指定タブで、提出、控用でグリッドのＩＤを入れ替える
        /// </summary>
        private void radioButtonGenhyoColor1_CheckedChanged(object sender, EventArgs e)
        {
          ChangeGenhyoColorID();
        }
        private void ChangeGenhyoColorID()
        {
            try
            {
                // colorID holds the plain IDs and greyID their _C forms, pair by pair. With カラー印刷
                // checked, plain IDs become _C, for example GENHYO_20 → GENHYO_20_C and SOKATU_0 →
                // SOKATU_C; otherwise _C IDs go back. The flags and detail setting are copied to
                // the new key and the old keys remain, so a chosen range survives the switch. Rows
                // already in the target form do not match, so a repeated call changes nothing. Any
                // exception ends the pass silently.
                List<string> colorID = new List<string>() { "GENHYO_20", "GENHYO_16_H", "SOKATU_0" };
                List<string> greyID = new List<string>() { "GENHYO_20_C", "GENHYO_16_H_C", "SOKATU_C" };
                if (radioButtonGenhyoColor1.Checked)
                {
                    foreach (DataGridViewRow dr in handDataGridViewGENHYO.Rows)
                    {
                        string idTmp = dr.Cells[8].Value.ToString();
                        if (colorID.Contains(idTmp))
                        {
                            string idTmp1 = idTmp == "SOKATU_0" ? "SOKATU_C" : idTmp + "_C";
                            dr.Cells[8].Value = idTmp1;
                            RangeItems[idTmp1] = RangeItems[idTmp];
                            dicPrintRangeDetailSetting[idTmp1] = dicPrintRangeDetailSetting[idTmp];
                        }
                    }
                }
                else
                {
                    foreach (DataGridViewRow dr in handDataGridViewGENHYO.Rows)
                    {
                        string idTmp = dr.Cells[8].Value.ToString();
                        if (greyID.Contains(idTmp))
                        {
                            // Replace strips the _C suffix, so GENHYO_16_H_C becomes GENHYO_16_H.
                            // SOKATU_C is handled separately because its plain form is SOKATU_0.
                            string idTmp1 = idTmp == "SOKATU_C" ? "SOKATU_0" : idTmp.Replace("_C", "");
                            dr.Cells[8].Value = idTmp1;
                            RangeItems[idTmp1] = RangeItems[idTmp];
                            dicPrintRangeDetailSetting[idTmp1] = dicPrintRangeDetailSetting[idTmp];
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Tab moves focus out of the grid to the next tab stop. Shift+Tab moves back, but only
        /// when the modifier is exactly Shift, so Ctrl+Shift+Tab goes forward. The search includes
        /// nested containers and wraps around the form.
        /// </summary>
        private void handDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (e.Modifiers.Equals(Keys.Shift))
                {
                    //Shift＋Tabは前へ
                    SelectNextControl((Control)sender, false, true, true, true);
                }
                else
                {
                    //Tabはそのまま次へ
                    SelectNextControl((Control)sender, true, true, true, true);
                }
                //イベントをキャンセル
                e.Handled = true;
            }
        }
    }
}
