/*
 * Runs a print-selection dialog: each tab holds a grid of report IDs (in column 8), and the user
 * ticks reports, narrows each one to a range of records, and prints. IsID says per form name and
 * ID whether a report is offered. IsRange records each ID's source table in DBTableName, then
 * IsRangeFirst or IsRangeFirst_Other stores its starting selection in RangeItems as a bool[] or a
 * RangeData. The range buttons, SetSelectedItems, IsPrintHantei and LoadPrintClass later read
 * those RangeItems and dicPrintRangeDetailSetting entries under the same ID, so an ID has to go
 * through IsRange before any of them. A per-tab check box handled in onCheck hides rows whose
 * tables hold no flagged records, and the colour radio button swaps GENHYO row IDs between their
 * monochrome and _C forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.FendevioShared37;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Hotei37.Print;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// PrintHakushiDialog の概要の説明です。
    /// </summary>
    public class PrintHakushiDialogTeisei : HoteiPrintHakushiDialog
    {
        #region 画面パラメータ

        /// <summary>
        /// Per report ID, the detail setting that is passed to the range dialogs and that
        /// LoadPrintClass reads for its two sort flags. IsRange stores a new setting for the
        /// KGENBO, SHUYOU, SKISOH, SHOKEN and GENHYO_15/16/20 families and an explicit null for the
        /// other IDs it handles. ChangeGenhyoColorID copies an entry when a row switches between
        /// its colour and monochrome ID.
        /// </summary>
        private Dictionary<string, PrintRangeDetailSetting> 
            dicPrintRangeDetailSetting = new Dictionary<string,PrintRangeDetailSetting>();
        /// <summary>
        /// 源泉徴収票は「異動があったもののみ表示する」の初期値をfalseとする必要がある
        /// デフォルト定義されているものは空白を持たせない
        /// </summary>
        private Dictionary<string, bool>
            dicCheckBoxStatus = new Dictionary<string, bool>() { { "源泉徴収票", false}, { "法定調書", false}, { "非居住者", false}, { "配当", false} };
        /// <summary>
        /// Re-entry guard for onCheck. It is set just before the check box is reset to unchecked
        /// after a refused check, so the next onCheck call returns at once, clears the flag, and
        /// neither saves nor applies that reset.
        /// </summary>
        private bool camelIsCheck = false;
        
        #endregion

        #region コントロール

        /// <summary>
        /// Disposed in Dispose when it is not null; InitializeComponent here never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraLabel labelTitle;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageTNONYU;
        /// <summary>
        /// Grid for the TNONYU tab. Unlike the other tab grids, the Load handler adds its rows by
        /// hand, one per month that has a TNONYU1 amount, and its column 8 holds the TNONYU_n ID.
        /// </summary>
        protected HandDataGridView handDataGridViewTNONYU;
        private DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn41;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn42;
        private DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn43;
        private DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn44;
        private DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn9;
        private DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn45;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        /// <summary>
        /// Print-settings panel: its settings are loaded in the Load handler and saved through
        /// SaveInjiSettei, the close button and FormClosing. Its GENHYO colour radio buttons
        /// refresh the colour label.
        /// </summary>
        private InjiControl injiControl1;

        #endregion

        public PrintHakushiDialogTeisei()
        {
            InitializeComponent();

            //呼出帳票印刷データ入手の為のＤＬＬ名の設定
            PRINTDATADLL = "HoteiPrn37.dll";

            #region 出力範囲指定ボタン押下時の動作

            // The base dialog raises this event for range-button clicks; RangeButtonClick then
            // picks one of three dialog types by ID.
            onRangeButtonClick += new HoteiPrintHakushiDialog.RangeButtonClick(this.RangeButtonClick);

            #endregion

            // 倍解像度ディスプレイへの対応
            buttonAllSelect.Anchor = buttonPrintOut.Anchor = buttonClose.Anchor = AnchorStyles.Left | AnchorStyles.Top;
        }

        protected override void BeforeLoadFormSetting()
        {
            // The base settings run first, so the width and sizes set below replace whatever the
            // base applied.
            base.BeforeLoadFormSetting();

            this.Width = 900;           // 横サイズ（タブの幅に併せる）
            Utility.FormMinimumSizeChange(this, new Size(870, 650));

            Utility.FormSizeChange(this, new Size(900, 690));
        }

        /// <summary>
        /// PrintHakushiDialog_Load
        /// </summary>
        private void PrintHakushiDialog_Load(object sender, System.EventArgs e)
        {
            #region タブ

            // ヘッダ・フッタの利用
            HoteiUtility.SetHeaderFooter(HeaderFooter);

            // Settings load here, before the tabs are built, because ChangeGenhyoColorLabel
            // further down reads the panel's GENHYO colour setting.
            injiControl1.SetteiLoad(DataManager);

            #region 税理士情報
            tabPage1.Tab.Text = "税理士情報";
            // The form name passed here is the same string that IsID switches on as form_; column
            // 3's header is then blanked, as on every tab set up in this method.
            SetHandGridView(handDataGridView1, "基本情報");
            this.handDataGridView1.Columns[3].HeaderText = string.Empty;
            #endregion

            #region 年末調整
            tabPage2.Tab.Text = "年末調整";
            SetHandGridView(this.handDataGridView2, "年末調整");
            this.handDataGridView2.Columns[3].HeaderText = string.Empty;
            // Columns 5 and 0 are hidden for the whole column, and the loop also hides the check
            // box in each row's column-5 cell.
            this.handDataGridView2.Columns[5].Visible = false;
            this.handDataGridView2.Columns[0].Visible = false;
            foreach (DataGridViewRow row in this.handDataGridView2.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)row.Cells[5]).VisibleCell = false;
            }
            #endregion

            #region 源泉徴収票
            //一覧表を除外し対象に源泉徴収票を入れるので順番を入れ替える必要がある
            tabPrintList.Tabs.Remove(tabPageGENHYO.Tab);
            // The GENHYO tab is taken out and re-inserted at index 2 under the key GENHYO. The new
            // tab has no page of its own, so tabPageGENHYO is attached to it and added back to the
            // tab control's Controls.
            tabPrintList.Tabs.Insert(2, "GENHYO", "源泉徴収票");
            tabPrintList.Tabs[2].TabPage = tabPageGENHYO;
            tabPrintList.Controls.Add(tabPageGENHYO);

            SetHandGridView(this.handDataGridViewGENHYO, "源泉徴収票");
            this.handDataGridViewGENHYO.Columns[3].HeaderText = string.Empty;
            this.handDataGridViewGENHYO.Columns[5].Visible = false;
            this.handDataGridViewGENHYO.Columns[0].Visible = false;
            // Column 8 holds the report ID. Rows whose ID contains _C are the colour variants:
            // their column-0 box is disabled, hidden and unticked, and the row itself is hidden,
            // so the colour choice works by rewriting IDs in ChangeGenhyoColorID instead of by
            // showing separate rows.
            foreach (DataGridViewRow row in this.handDataGridViewGENHYO.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)row.Cells[5]).VisibleCell = false;
                // カラー用の行は非表示にする
                if (row.Cells[8].Value.ToString().IndexOf("_C") != -1)
                {
                    ((DataGridViewDisableCheckBoxCell)row.Cells[0]).EnabledCell = false;
                    ((DataGridViewDisableCheckBoxCell)row.Cells[0]).VisibleCell = false;
                    ((DataGridViewDisableCheckBoxCell)row.Cells[0]).Value = false;
                    row.Visible = false;
                }
            }

            // Runs after the colour rows are hidden. With the form's colour radio checked, it
            // rewrites GENHYO_20, GENHYO_16_H and SOKATU_0 in column 8 to their colour IDs;
            // otherwise it turns colour IDs back and may reapply the change filter.
            ChangeGenhyoColorID();

            // First fill of the colour label from the panel setting loaded above.
            ChangeGenhyoColorLabel();
            #endregion

            #region 納入申告書
            // The TNONYU tab appears only when X_NENBUN exceeds 7. Otherwise the designer's
            // Visible = false keeps it hidden and no month rows are added.
            if (DataManager["X_NENBUN"].I > 7)
            {
                // 一覧表を除外して納入申告書対象に入れるので順番を入れ替える必要がある
                tabPrintList.Tabs[8].Visible = true;
                // These are tab indexes as they stand at this point, after GENHYO was re-inserted
                // at index 2 above. Changing the tab order earlier in this method changes which
                // tabs indexes 8 and 5 refer to.
                tabPrintList.Tabs[8].Reposition(tabPrintList.Tabs[5], Infragistics.Win.RelativePosition.Before);

                // TNONYU 有効月だけテーブル行を作る
                for (int i = 1; i <= 12; i++)
                {
                    // Each month i has its own column C{i+10}17: month 3 tests C1317 > 0 and month
                    // 12 tests C2217 > 0. A month gets a row only if some TNONYU1 record has a
                    // positive value in that column.
                    if (DataManager.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", i + 10), "VIEWIDX").Length > 0)
                    {
                        // The nine values follow the grid's nine columns: colour box, style, the
                        // title such as 3月分, three check boxes, the range-button cell, the
                        // separate-sheet box, and the ID TNONYU_n in column 8 that every handler
                        // reads.
                        handDataGridViewTNONYU.Rows.Add(new object[] { false, "", string.Format("{0}月分", i), false, false, false, false, true, string.Format("TNONYU_{0}", i) });
                        // Registers the month ID so that DBTableName maps it to TNONYU1 and
                        // RangeItems gets its first flags. IsRangeFirst rebuilds the same
                        // C{n+10}17 filter to size them.
                        IsRange(string.Format("TNONYU_{0}", i));
                    }
                }
                this.handDataGridViewTNONYU.Columns[3].HeaderText = string.Empty;
                // Column 6 holds the range button, which the designer hides; this tab is the one
                // where it is shown.
                this.handDataGridViewTNONYU.Columns[6].Visible = true;

                // The base dialog's shared key and cell-click handlers are attached to this grid
                // directly.
                this.handDataGridViewTNONYU.KeyDown += new KeyEventHandler(handDataGridView_KeyDown);
                this.handDataGridViewTNONYU.CellContentClick += new DataGridViewCellEventHandler(this.handDataGridView_CellContentClick);
            }
            #endregion

            #region 法定調書
            tabPage3.Tab.Text = "法定調書";
            SetHandGridView(this.handDataGridView3, "法定調書");
            this.handDataGridView3.Columns[3].HeaderText = string.Empty;
            this.handDataGridView3.Columns[5].Visible = false;
            this.handDataGridView3.Columns[0].Visible = false;
            foreach (DataGridViewRow row in this.handDataGridView3.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)row.Cells[5]).VisibleCell = false;
                // 合計表は提出用・控用の区別を表示する
                if (row.Cells[8].Value.ToString().IndexOf("GHOTEI") != -1)
                {
                    // Only GHOTEI rows get a suffix on their column-2 title: the _C ID gets
                    // 【提出用】（カラー） and the plain ID gets 【控用】（白黒）. Value is an object, so += joins
                    // its string form with the suffix.
                    if (row.Cells[8].Value.ToString().IndexOf("_C") != -1)
                    {
                        row.Cells[2].Value += "【提出用】（カラー）";
                    }
                    else
                    {
                        row.Cells[2].Value += "【控用】　（白黒）";
                    }
                }
            }
            #endregion

            #region 納付書
            tabPage4.Tab.Text = "納付書";
            // This tab uses the form name 所得税徴収高計算書, which is the form_ key under which IsID
            // checks NIPPAN, NNOTOK and NHOSYU.
            SetHandGridView(this.handDataGridView4, "所得税徴収高計算書");
            this.handDataGridView4.Columns[3].HeaderText = string.Empty;
            this.handDataGridView4.Columns[5].Visible = false;
            this.handDataGridView4.Columns[0].Visible = false;
            #endregion

            #region 非居住者
            tabPage5.Tab.Text = "非居住者";
            SetHandGridView(this.handDataGridView5, "非居住者");
            this.handDataGridView5.Columns[3].HeaderText = string.Empty;
            this.handDataGridView5.Columns[5].Visible = false;
            this.handDataGridView5.Columns[0].Visible = false;
            foreach (DataGridViewRow row in this.handDataGridView5.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)row.Cells[5]).VisibleCell = false;
            }
            #endregion

            #region 配当
            tabPage6.Tab.Text = "配当";
            SetHandGridView(this.handDataGridView6, "配当");
            this.handDataGridView6.Columns[3].HeaderText = string.Empty;
            this.handDataGridView6.Columns[5].Visible = false;
            this.handDataGridView6.Columns[0].Visible = false;
            foreach (DataGridViewRow row in this.handDataGridView6.Rows)
            {
                ((DataGridViewDisableCheckBoxCell)row.Cells[5]).VisibleCell = false;
            }
            #endregion

            #region 一覧
            tabPage7.Tab.Text = "一覧";
            SetHandGridView(this.handDataGridView7, "一覧表");
            this.handDataGridView7.Columns[3].HeaderText = string.Empty;

            this.handDataGridView7.KeyDown += new KeyEventHandler(handDataGridView_KeyDown);
            #endregion

            panel4.Visible = false;
            #endregion

            //ツールチップの表示設定
            ultraToolTipManagerBase.Enabled = ConfigManager.GetInstance().Setting.IsTooltipShow;

            // The four GENHYO radio buttons in the settings panel only refresh the colour label.
            // The form's own radioButtonGenhyoColor1, wired in InitializeComponent, is what
            // switches the row IDs.
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_1.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_2.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_3.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);
            injiControl1.injiSetteiGenhyo.radioButtonCOLOR1_GENHYO_4.CheckedChanged += new EventHandler(radioButtonColor_CheckedChanged);
        }

        // Loadイベント後に起こる表示イベント
        private void PrintHakushiDialog_Shown(object sender, EventArgs e)
        {
            //印刷設定ではなく源泉徴収簿をいかないといけい
            tabPrintList.SelectedTab = tabPage2.Tab;
            // Shown runs after Load, so this selection replaces any tab selection left by the tab
            // rebuilding above. The settings panel is switched to its matching page at the same
            // time.
            injiControl1.ChangeTab(InjiControl.InjiTabKey.源泉徴収簿);
        }

        // 選択しているカラー区分が変更されたときに呼ばれる
        // 選択しているカラー区分のラベルの値を変える
        void radioButtonColor_CheckedChanged(object sender, EventArgs e)
        {
            ChangeGenhyoColorLabel();
        }

        private void ChangeGenhyoColorLabel()
        {
            //ラベルには全ての部分で同じ文字を入れる
            try
            {
                // If the panel cannot give a colour, the exception is swallowed and the label
                // keeps its previous text.
                ultraLabelColor.Text = injiControl1.injiSetteiGenhyo.GetGenhyoColor();
            }
            catch
            {
            }
        }

        #region 出力可能帳表のチェックを実施
        /// <summary>
        /// 出力可能帳表のチェックを実施
        /// </summary>
        /// <param name="ID_">チェック対象の帳表ＩＤ</param>
        /// <param name="form_">存在Form名</param>
        /// <returns>true:存在する false:存在しない</returns>
        protected override bool IsID(string ID_, string form_)
        {
            // Returns false to leave an ID out on the given form and true for any pair not
            // matched. That includes unknown forms, and any case that reaches break falls through
            // to the final true.
            switch (form_)
            {
                case "基本情報":
                    switch (ID_)
                    {
                        // Each of these 基本情報 IDs is left out whatever the data.
                        case "KKIHON":
                        case "KSYAIN":
                        case "KSYAIN_1":
                        case "KSYAIN_2":
                        case "KSYAIN_3":
                        case "KJUKYU":
                        case "KFUDOU":
                            return false;
                    }
                    break;
                case "年末調整":
                    switch (ID_)
                    {
                        case "SKISOH_1":
                            // SKISOH_1 needs all three conditions: X_NENBUN at most 7,
                            // KKIHON_T_1_1_19 equal to 0, and at least one KOBETU2 row with C1924
                            // = 1. For example, X_NENBUN 8 leaves it out whatever the table holds.
                            return (DataManager["X_NENBUN"].I <= 7
                                && DataManager["KKIHON_T_1_1_19"].I == 0
                                && DataManager.T.Tables["KOBETU2"].Select("C1924 = 1").Length > 0);
                        case "SKISOH_2":
                            return (DataManager["KKIHON_T_1_1_19"].I == 0);

                        // The KGENBO forms split on X_NENBUN. Above 7 only KGENBO shows. At 7 or
                        // below, _3 shows for GensenTokushin 0 and _4 for 1, and for any other
                        // option value neither shows.
                        case "KGENBO":
                            return (DataManager["X_NENBUN"].I > 7);
                        case "KGENBO_3":
                            return (DataManager["X_NENBUN"].I <= 7 && Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GensenTokushin == 0);
                        case "KGENBO_4":
                            return (DataManager["X_NENBUN"].I <= 7 && Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.GensenTokushin == 1);

                        // X_NENBUN above 7 gives SHUYOU and below 7 gives SHUYOU_2. Exactly 7
                        // defers to the Nenbun option: 0 selects SHUYOU and 1 selects SHUYOU_2.
                        case "SHUYOU":
                            return ((DataManager["X_NENBUN"].I > 7)
                                || ((DataManager["X_NENBUN"].I == 7 && Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Nenbun == 0)));
                        case "SHUYOU_2":
                            return ((DataManager["X_NENBUN"].I < 7)
                                || ((DataManager["X_NENBUN"].I == 7 && Lambda.ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.Nenbun == 1)));

                        // Both show unless their KKIHON flag equals 1. SKISOH tests the same
                        // KKIHON_T_1_1_19 value that SKISOH_2 requires to be 0.
                        case "SHOKEN":
                            return (DataManager["KKIHON_T_1_1_4"].I != 1);
                        case "SKISOH":
                            return (DataManager["KKIHON_T_1_1_19"].I != 1);

                    }
                    break;
                case "源泉徴収票":
                    switch (ID_)
                    {
                        case "KMESAI":
                        case "TMESAI":
                            return false;
                        case "GENHYO_14":
                        case "GENHYO_15":
                        case "GENHYO_16":
                            return false;
                        case "SOKATU_2":
                            return false;
                        case "GENHYO_15_PDF":
                        case "GENHYO_17":
                        case "GENHYO_17_M":
                        case "GENHYO_17_C":
                        case "GENHYO_18":
                        case "GENHYO_18_Teisei":
                        case "GENHYO_19":
                        case "SOKATU_1":
                        case "SOKATU_1_C":
                        case "SOKATU_1_M":
                        case "SOKATU_3":
                            return false;
                        case "GENHYO_21":
                            return false;
                        case "GENHYO_14_Teisei":
                            return false;
                        case "FUTSUU":
                        case "FUTSUU_1":
                            return false;
                        case "GENHYO_16_C":
                        case "GENHYO_16_H_C":
                        case "GENHYO_20_C":
                        case "SOKATU_C":
                            return false;
                    }
                    break;
                case "法定調書":
                    switch (ID_)
                    {
                        //過年度と改正の調書と合計表はいらない
                        case "TAISYK_2":
                        // TAISYK_2/3/4 are offered when X_NENBUN is 7 or less and TAISYK_6/7/8
                        // when it is above 7, so exactly one set of three is offered.
                        case "TAISYK_3":
                        case "TAISYK_4":
                            return (DataManager["X_NENBUN"].I <= 7);
                        case "TAISYK_6":
                        case "TAISYK_7":
                        case "TAISYK_8":
                            return (DataManager["X_NENBUN"].I > 7);

                        // Both GHOTEI IDs are left out. The GHOTEI_1–4 and GHOTEI_C1–C4 rows
                        // handled in onCheck are separate IDs.
                        case "GHOTEI":
                        case "GHOTEI_C":
                            return false;

                        case "TAISYK_1":
                        case "TAISYK_10":
                        case "HOUSYU_1":
                        case "SIYORY_1":
                        case "ASSENN_1":
                        case "YZRIUK_1":
                            return false;
                        case "TAISYK_5":
                        case "TAISYK_9":
                        case "HOUSYU_2":
                        case "SIYORY_2":
                        case "ASSENN_2":
                        case "YZRIUK_2":
                            return false;
                        case "FUTSUU":
                        case "FUTSUU_1":
                            return false;
                        // 納入申告書
                        case "TNONYU":
                            // TNONYU is left out on this tab; the monthly TNONYU_n rows live on
                            // their own tab, built in the Load handler.
                            return false;
                    }
                    break;
                case "所得税徴収高計算書":
                    switch (ID_)
                    {
                        case "NIPPAN_1":
                        case "NIPPAN_2":
                        case "NNOTOK_1":
                        case "NNOTOK_2":
                        case "NHOSYU_1":
                        case "NHOSYU_2":
                            return false;

                        case "NIPPAN":
                            // NIPPAN is hidden only when KKIHON_T_1_1_6 and _18 are both 0 and
                            // their ranges are 1–6 and 7–12. GetNIPPANEffectivelyMonth would then
                            // clear all twelve months, leaving nothing to print. Any other
                            // combination, such as a first range of 1–5, keeps it, because month 6
                            // stays effective.
                            bool ret = true;
                            if (DataManager["KKIHON_T_1_1_6"].I == 0
                                && DataManager["KKIHON_T_1_1_18"].I == 0
                                && (DataManager["KKIHON_T_1_1_10"].I == 1
                                    && DataManager["KKIHON_T_1_1_12"].I == 6
                                    && DataManager["KKIHON_T_1_1_14"].I == 7
                                    && DataManager["KKIHON_T_1_1_16"].I == 12) )
                            {
                                ret = false;
                            }
                            return ret;
                        case "NNOTOK":
                            // NNOTOK shows when at least one half-year flag is 0, which is the
                            // same test GetNNOTOKEffectivelyMonth uses for its two entries.
                            return (DataManager["KKIHON_T_1_1_6"].I == 0 || DataManager["KKIHON_T_1_1_18"].I == 0);
                        case "NHOSYU":
                            return true;
                    }
                    break;
                case "非居住者":
                    switch (ID_)
                    {
                        case "GHKYJU":
                        case "GHFUDO":
                            return false;
                        case "HIKYJU_1":
                        case "HIFUDO_1":
                            return false;
                        case "HIKYJU_2":
                        case "HIFUDO_2":
                            return false;
                    }
                    break;
                case "配当":
                    switch (ID_)
                    {
                        case "GHAITO_90":
                            return false;
                        case "HAITOU_1":
                            return false;
                        case "HAITOU_2":
                            return false;
                    }
                    break;
                case "一覧表":
                    switch (ID_)
                    {
                        // These 一覧表 IDs are left out. The IDs below split on X_NENBUN the same way
                        // as the TAISYK reports, and GOTRAN and HITORI depend on KKIHON_T_1_1_5
                        // being 0.
                        case "NENNRN_1":
                        case "STYORN":
                        case "STYORN_1":
                        case "STYORN_3":
                        case "STYORN_5":
                        case "HITORN":
                        case "TUKIRN_1":
                            return false;
                        //過年度と改正はいらない
                        case "STYORN_2":
                            return (DataManager["X_NENBUN"].I <= 7);
                        case "STYORN_4":
                            return (DataManager["X_NENBUN"].I > 7);
                        case "GOTRAN":
                        case "HITORI":
                            return (DataManager["KKIHON_T_1_1_5"].I == 0);
                        case "TAISRN":
                            return (DataManager["X_NENBUN"].I <= 7);
                        case "TAISRN_1":
                            return (DataManager["X_NENBUN"].I > 7);
                    }
                    break;
            }
            return true;
        }
        #endregion

        #region プリンタ出力器存在チェック（範囲指定ありタイプ）
        /// <summary>
        /// 引数で与えられる出力帳表IDからDB存在チェック
        /// </summary>
        /// <param name="ID_">出力帳表ID</param>
        /// <returns>true:存在 false:存在なし</returns>
        protected override bool IsRange(string ID_)
        {
            // Each recognised ID first records its source table in DBTableName and then jumps by
            // goto case to the shared KMESAI block, which builds the first selection and the
            // detail setting. KMESAI, TMESAI, and SKISOH_1 when X_NENBUN exceeds 7 record no
            // table. Unknown IDs return false and register nothing.
            switch (ID_)
            {
                //源泉徴収簿関連
                case "KGENBO":
                case "KGENBO_3":
                case "KGENBO_4":
                case "SHUYOU":
                case "SHUYOU_2":
                case "SKISOH":
                case "SHOKEN":
                case "GENHYO_14":
                case "GENHYO_14_H":
                case "GENHYO_15":
                case "GENHYO_15_H":
                case "GENHYO_16":
                case "GENHYO_16_C":
                case "GENHYO_16_H":
                case "GENHYO_16_H_C":
                case "GENHYO_20":
                case "GENHYO_20_C":
                    DBTableName.Add(ID_, "KSYAIN1");
                    goto case "KMESAI";
                // With X_NENBUN above 7 no table is recorded here, so IsRangeFirst finds no
                // DBTableName entry and gives SKISOH_1 an empty flag array.
                case "SKISOH_1":
                    if (DataManager["X_NENBUN"].I > 7)
                        goto case "KMESAI";
                    DBTableName.Add(ID_, "KOBETU2");
                    goto case "KMESAI";
                case "SKISOH_2":
                    DBTableName.Add(ID_, "KOBETU2");
                    goto case "KMESAI";

                // 総括表は個人とは別に印刷できるように
                case "SOKATU_0":
                case "SOKATU_C":
                    // Both map to KSITYO1, whose rows IsRangeFirst checks by C18 and, through
                    // IsSokatu, by the people whose C19 matches the row's C11.
                    DBTableName.Add(ID_, "KSITYO1");
                    goto case "KMESAI";

                //法定調書関連
                case "HOUSYU":
                    DBTableName.Add(ID_, "HOUSYU1");
                    goto case "KMESAI";
                case "HITORI":      //受給者
                    DBTableName.Add(ID_, "KJUKYU1");
                    goto case "KMESAI";
                case "TAISYK_2":
                case "TAISYK_3":
                case "TAISYK_4":
                case "TAISYK_6":
                case "TAISYK_7":
                case "TAISYK_8":
                    DBTableName.Add(ID_, "TAISYK1");
                    goto case "KMESAI";
                case "SIYORY":
                    DBTableName.Add(ID_, "SIYORY1");
                    goto case "KMESAI";
                case "YZRIUK":
                    DBTableName.Add(ID_, "YZRIUK1");
                    goto case "KMESAI";
                case "ASSENN":
                    DBTableName.Add(ID_, "ASSENN1");
                    goto case "KMESAI";

                //源泉徴収票以外の法定調書関連
                case "HIKYJU":      //非居住者
                    DBTableName.Add(ID_, "HIKYJU1");
                    goto case "KMESAI";
                case "HIFUDO":      //非居住者
                    DBTableName.Add(ID_, "HIFUDO1");
                    goto case "KMESAI";
                case "HAITOU":
                    DBTableName.Add(ID_, "HAITOU1");
                    goto case "KMESAI";

                //所得税徴収高計算書関連
                case "NIPPAN":
                    DBTableName.Add(ID_, "NIPPAN1");
                    goto case "KMESAI";
                case "NNOTOK":
                    DBTableName.Add(ID_, "NNOTOK1");
                    goto case "KMESAI";
                case "NHOSYU":
                    DBTableName.Add(ID_, "NHOSYU1");
                    goto case "KMESAI";

                // 納入申告書
                case "TNONYU_1":
                // All twelve month IDs share TNONYU1; IsRangeFirst takes the month back out of the
                // ID to build its row filter.
                case "TNONYU_2":
                case "TNONYU_3":
                case "TNONYU_4":
                case "TNONYU_5":
                case "TNONYU_6":
                case "TNONYU_7":
                case "TNONYU_8":
                case "TNONYU_9":
                case "TNONYU_10":
                case "TNONYU_11":
                case "TNONYU_12":
                    DBTableName.Add(ID_, "TNONYU1");
                    goto case "KMESAI";
                // The default label sits before KMESAI only in the text. Case order does not
                // affect matching, so unknown IDs return false without reaching the shared block.
                default:
                    return false;
                // KMESAI and TMESAI enter here directly, and every other ID arrives by goto case
                // with ID_ still holding its own value, so the inner switches branch on the
                // original ID.
                case "KMESAI":
                case "TMESAI":
                    // The twelve IDs listed build a RangeData through IsRangeFirst_Other, where
                    // one record can give two entries; every other ID gets a plain bool[] from
                    // IsRangeFirst. RangeButtonClick, SetSelectedItems and IsPrintHantei use the
                    // same list to decide which type to cast RangeItems to, so these lists have to
                    // change together.
                    switch (ID_)
                    {
                        case "GENHYO_14":
                        case "GENHYO_14_H":
                        case "TAISYK_3":
                        case "TAISYK_7":
                        case "HOUSYU":
                        case "SIYORY":
                        case "YZRIUK":
                        case "ASSENN":
                        case "HIKYJU":
                        case "HIFUDO":
                        case "HAITOU":
                        case "HAITOU_1":
                            IsRangeFirst_Other(ID_);
                            break;
                        default:
                            IsRangeFirst(ID_);
                            break;
                    }

                    switch (ID_)
                    {
                        case "KGENBO":
                        case "KGENBO_3":
                        case "KGENBO_4":
                        case "SHUYOU":
                        case "SHUYOU_2":
                        case "SKISOH":
                        case "SKISOH_1":
                        case "SKISOH_2":
                        case "SHOKEN":
                        case "GENHYO_15":
                        case "GENHYO_15_H":
                        case "GENHYO_16":
                        case "GENHYO_16_C":
                        case "GENHYO_16_H":
                        case "GENHYO_16_H_C":
                        case "GENHYO_20":
                        case "GENHYO_20_C":
                            // Only these IDs get a PrintRangeDetailSetting. The others get an
                            // explicit null so the key exists: RangeButtonClick can then read the
                            // dictionary with the indexer, and LoadPrintClass falls back to no
                            // sorting.
                            dicPrintRangeDetailSetting[ID_]
                                = new PrintRangeDetailSetting(this.DataManager, ID_);
                            break;
                        default:
                            dicPrintRangeDetailSetting[ID_] = null;
                            break;
                    }

                    // Returns true for every ID handled here, even when the helper above swallowed
                    // an error and stored nothing in RangeItems.
                    return true;
            }
        }
        #endregion

        #region 一括選択可／不可状態の作成
        /// <summary>一括選択可／不可状態の作成
        /// </summary>
        /// <param name="ID_">帳票ID</param>
        private void IsRangeFirst(string ID_)
        {
            // strWhere stays empty except for TNONYU months, so the record counts and selects
            // below cover the whole table.
            string strWhere = string.Empty;
            DataRow[] rowsSort = null;
            try
            {
                bool[] flags = null;

                // The first switch sizes the flag array, one entry per candidate record or per
                // period; the second fills it; the result is added to RangeItems under the ID.
                switch (ID_)
                {
                    case "KMESAI":
                    case "TMESAI":
                        // Eighteen entries, one for each period label that RangeButtonClick_Normal
                        // lists for these IDs: eleven months, two December runs and five bonus
                        // runs (11 + 2 + 5).
                        flags = new bool[18];
                        break;
                    case "SKISOH_1":
                        // Sized from KOBETU2 only when IsRange recorded the table, which it skips
                        // when X_NENBUN is above 7.
                        if (this.DBTableName.ContainsKey(ID_))
                        {
                            flags = new bool[PrintUtility.RecordCount(DataManager.T.Tables[(string)DBTableName[ID_]], strWhere)];
                        }
                        else
                        {
                            flags = new bool[0];
                        }
                        break;
                    // 納入申告書
                    case "TNONYU_1":
                    case "TNONYU_2":
                    case "TNONYU_3":
                    case "TNONYU_4":
                    case "TNONYU_5":
                    case "TNONYU_6":
                    case "TNONYU_7":
                    case "TNONYU_8":
                    case "TNONYU_9":
                    case "TNONYU_10":
                    case "TNONYU_11":
                    case "TNONYU_12":
                        // The month is the part after the underscore, so TNONYU_3 gives 3 + 10 and
                        // the filter C1317 > 0. That is the same filter the Load handler used to
                        // decide whether to add that month's row.
                        strWhere = string.Format("C{0}17 > 0", int.Parse(ID_.Split('_')[1]) + 10);
                        flags = new bool[PrintUtility.RecordCount(DataManager.T.Tables[(string)DBTableName[ID_]], strWhere)];
                        break;

                    default:
                        // By default there is one flag per record in the table recorded for the
                        // ID, counted with the current strWhere.
                        flags = new bool[PrintUtility.RecordCount(DataManager.T.Tables[(string)DBTableName[ID_]], strWhere)];
                        break;
                }


                // Each case either works out a flag per record from the data or leaves the default
                // of all true. Records are read in VIEWIDX order, so flag i belongs to the i-th
                // record in that order.
                switch (ID_)
                {
                    #region 内容条件一括選択消去
                    case "SHUYOU":
                    case "SHUYOU_2":
                        // VIEWIDXの順でソートする
                        rowsSort = HoteiUtility.GetSortKOBETU(DataManager, "2");

                        for (int i = 0; i < rowsSort.Length; i++)
                        {
                            DB.KOBETU2Row row = (DB.KOBETU2Row)rowsSort[i];
                            // Each KOBETU2 row is paired with the KOBETU6 row that has the same
                            // VIEWIDX. If there is none, indexing [0] throws and the outer catch
                            // leaves this ID out of RangeItems.
                            DB.KOBETU6Row row6 = (DB.KOBETU6Row)DataManager.T.Tables["KOBETU6"].Select(string.Format("VIEWIDX = {0}", row.VIEWIDX))[0];
                            // A person is preselected when C401 is 0 or 1 and the KOBETU6 C1107
                            // text is null or empty; for example, C401 = 2 leaves the person
                            // unselected.
                            flags[i] = (row.C401 == 0 || row.C401 == 1) && string.IsNullOrEmpty(row6.C1107);
                        }
                        break;
                    case "SHOKEN":
                    case "SKISOH":
                        // VIEWIDXの順でソートする
                        rowsSort = HoteiUtility.GetSortKOBETU(DataManager, "2");

                        for (int i = 0; i < flags.Length; i++)
                        {
                            // C401 is compared as text, so only a value whose string form is "0"
                            // preselects the record.
                            flags[i] = rowsSort[i]["C401"].ToString() == "0";
                        }
                        break;
                    case "SKISOH_1":
                        // VIEWIDXの順でソートする
                        rowsSort = HoteiUtility.GetSortKOBETU(DataManager, "2");

                        if (DataManager["X_NENBUN"].I <= 7)
                        {
                            // flags was sized from all KOBETU2 records, but only rows with C1925 =
                            // 1 are written, packed from index 0 by j, and slots after the last
                            // such row stay false. Example: C1925 values 1, 0, 1 fill flags[0] and
                            // flags[1] only.
                            int j = 0;
                            for (int i = 0; i < rowsSort.Length; i++)
                            {
                                DB.KOBETU2Row row2 = (DB.KOBETU2Row)rowsSort[i];
                                // 不足額を納付していない人だけを数える
                                if ( row2.C1925 == 1 )
                                {
                                    flags[j] = (row2.C401 == 0);
                                    j++;
                                }
                            }
                        }
                        break;
                    case "SKISOH_2":
                        // VIEWIDXの順でソートする
                        rowsSort = HoteiUtility.GetSortKOBETU(DataManager, "2");

                        // Above 7 every record gets a flag by position. At 7 or below only rows
                        // with C1925 = 0 are packed from index 0, the opposite of SKISOH_1, so the
                        // two IDs split the people between them.
                        if (DataManager["X_NENBUN"].I > 7)
                        {
                            for (int i = 0; i < flags.Length; i++)
                            {
                                flags[i] = (rowsSort[i] as DB.KOBETU2Row).C401 == 0;
                            }
                        }
                        else
                        {
                            int j = 0;
                            for (int i = 0; i < rowsSort.Length; i++)
                            {
                                DB.KOBETU2Row row2 = (DB.KOBETU2Row)rowsSort[i];
                                if ( row2.C1925 == 0 )
                                {
                                    flags[j] = (row2.C401 == 0);
                                    j++;
                                }
                            }
                        }
                        break;

                    case "GENHYO_20":
                    case "GENHYO_20_C":
                        rowsSort = HoteiUtility.GetSortKOBETU(DataManager, "6");
                        for (int i = 0; i < flags.Length; i++)
                        {
                            // C1052 is read as a byte column, and a record is preselected only
                            // when it holds exactly 1; GENHYO_15 below uses the same rule.
                            flags[i] = (byte)rowsSort[i]["C1052"] == 1;
                        }
                        break;
                    case "GENHYO_15":
                    case "GENHYO_15_H":
                        rowsSort = HoteiUtility.GetSortKOBETU(DataManager, "6");
                        for (int i = 0; i < flags.Length; i++)
                        {
                            flags[i] = (byte)rowsSort[i]["C1052"] == 1;
                        }
                        break;
                    #endregion

                    #region 出力可一括選択消去
                    case "GENHYO_16":
                    case "GENHYO_16_C":
                    case "GENHYO_16_H":
                    case "GENHYO_16_H_C":
                        // These read the ID's own table (KSYAIN1 for this family). A record is
                        // preselected when its C22 is empty and IsGenhyo_3 finds a KOBETU6 row
                        // whose VIEWIDX is the record's C1 and whose C1052 is nonzero.
                        rowsSort = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        for (int i = 0; i < flags.Length; i++)
                        {
                            flags[i] = rowsSort[i]["C22"].ToString() == "" && IsGenhyo_3(DataManager, rowsSort[i]["C1"].ToString());
                        }
                        break;

                    case "SOKATU":
                    case "SOKATU_C":
                    case "SOKATU_0":
                        // Same pattern on KSITYO1: C18 must be empty, and IsSokatu must find a
                        // KSYAIN1 person with that C11 in C19 whose KOBETU6 row has a nonzero
                        // C1052.
                        rowsSort = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        for (int i = 0; i < flags.Length; i++)
                        {
                            flags[i] = rowsSort[i]["C18"].ToString() == "" && IsSokatu(DataManager, rowsSort[i]["C11"].ToString());
                        }
                        break;
                    case "TAISYK_2":
                    case "TAISYK_4":
                    case "TAISYK_6":
                    case "TAISYK_8":
                        rowsSort = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");

                        for (int i = 0; i < flags.Length; i++)
                        {
                            // C21 values 1 and 2 preselect the record; 0 and any other value do
                            // not.
                            flags[i] = (byte)rowsSort[i]["C21"] == 1 || (byte)rowsSort[i]["C21"] == 2;
                        }

                        break;
                    case "TAISYK_7":
                        rowsSort = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");

                        for (int i = 0; i < flags.Length; i++)
                        {
                            flags[i] = (byte)rowsSort[i]["C21"] != 0;
                        }

                        break;
                    case "TMESAI":
                        for (int i = 0; i < flags.Length; i++)
                        {
                            flags[i] = (DataManager[string.Format("TMESAI_T_1_{0}_1", (i + 1))].C != 0);
                        }
                        break;
                    case "KMESAI":
                        for (int i = 0; i < flags.Length; i++)
                        {
                            // Flag i reads the value KMESAI_T_1_{i+1}_1 (TMESAI above works the
                            // same way), so flag 0 reads KMESAI_T_1_1_1 and flag 17 reads
                            // KMESAI_T_1_18_1. A nonzero value preselects that period.
                            flags[i] = (DataManager[string.Format("KMESAI_T_1_{0}_1", (i + 1))].C != 0);
                        }
                        break;
                    case "HITORI":
                        // Tests C115, C125 and so on up to C165 (k = 0 to 5) of each sorted HOUSYU
                        // row; the first nonzero decimal preselects the row. A column that is
                        // missing or not a decimal is skipped by the inner catch.
                        rowsSort = HoteiUtility.GetSortHOUSYU(DataManager);
                        for (int i = 0; i < flags.Length; i++)
                        {
                            bool hasValue = false;
                            for (int k = 0; k <= 5; k++)
                            {
                                try
                                {
                                    if ((decimal)rowsSort[i][string.Format("C{0}", 115 + 10 * k)] != 0)
                                    {
                                        hasValue = true;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            flags[i] = hasValue;
                        }
                        break;
                    case "NIPPAN":
                        // flags was sized from NIPPAN1's record count. When that count is not
                        // zero, the array is replaced by one true entry per effective month, so
                        // months 7–12 effective give six entries, one per month label
                        // RangeButtonClick_Normal lists. An empty table keeps the empty array.
                        if (flags.Length > 0)
                        {
                            bool[] months = GetNIPPANEffectivelyMonth(DataManager);
                            int count = 0;
                            for (int i = 0; i < months.Length; i++)
                            {
                                if (months[i])
                                {
                                    count++;
                                }
                            }
                            flags = new bool[count];
                            for (int i = 0; i < flags.Length; i++)
                            {
                                flags[i] = true;
                            }
                        }
                        break;
                    case "NNOTOK":
                        // Same as NIPPAN but with the two half-year entries, so the result has
                        // zero, one or two true flags.
                        if (flags.Length > 0)
                        {
                            bool[] months = GetNNOTOKEffectivelyMonth(DataManager);
                            int count = 0;
                            for (int i = 0; i < months.Length; i++)
                            {
                                if (months[i])
                                {
                                    count++;
                                }
                            }
                            flags = new bool[count];
                            for (int i = 0; i < flags.Length; i++)
                            {
                                flags[i] = true;
                            }
                        }
                        break;
                    case "NHOSYU":
                        // For each record, months k = 0 to 11 are checked at C{11+10k} and
                        // C{13+10k}, so January reads C11 and C13 and December reads C121 and
                        // C123. The record is preselected if any month has text in the first
                        // column and a nonzero amount in the second, or if C153 is nonzero.
                        rowsSort = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        for (int i = 0; i < flags.Length; i++)
                        {
                            bool hasValue = false;
                            if (rowsSort.Length > 0)
                            {
                                for (int k = 0; k < 12; k++)
                                {
                                    if ((rowsSort[i][string.Format("C{0}", 11 + k * 10)].ToString() != ""
                                            && (decimal)rowsSort[i][string.Format("C{0}", 13 + k * 10)] != 0)
                                        || (decimal)rowsSort[i]["C153"] != 0)
                                    {
                                        hasValue = true;
                                        break;
                                    }
                                }
                            }
                            flags[i] = hasValue;
                        }
                        break;
                    #endregion

                    default:
                        // Any other ID preselects every record.
                        for (int i = 0; i < flags.Length; i++)
                        {
                            flags[i] = true;
                        }
                        break;
                }
                // Reached only if every step above succeeded. Because the catch is empty, any
                // failure leaves the ID with no RangeItems entry and shows no message.
                RangeItems.Add(ID_, flags);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 一括選択可／不可状態の作成（別帳票タイプ）
        /// </summary>
        /// <param name="ID_">帳票ID</param>
        private void IsRangeFirst_Other(string ID_)
        {
            string strWhere = string.Empty;
            DataRow[] rows = null;
            // The three RangeData lists grow together, one element each per entry, so index n
            // across IsSelect, ViewIDX and TargetTeisei describes one entry.
            HoteiPrintHakushiDialog.RangeData rangeData = new HoteiPrintHakushiDialog.RangeData();
            rangeData.ViewIDX = new List<int>();
            rangeData.IsSelect = new List<bool>();
            rangeData.TargetTeisei = new List<string>();

            // Entries are identified by VIEWIDX in every case; for GENHYO_14 the same value also
            // keys the KOBETU7 lookup in IsGenhyo_1.
            string strBunsoCol = "VIEWIDX";
            string target1 = string.Empty;
            string target2 = string.Empty;
            string targetType = string.Empty;
            string targetGenhyo = string.Empty;
            string targetValue1 = string.Empty;
            try
            {
                #region 条件、支払区分、書類の出力は？の場所ごとに切り分けること
                // Each case picks the rows and three column names. target1 holds the per-row
                // choice code, target2 the value stored for the report itself, and targetType the
                // value stored for its summary form (合計表).
                switch (ID_)
                {
                    case "GENHYO_14":
                    case "GENHYO_14_H":
                        // GENHYO_14 reads KOBETU6 in VIEWIDX order and has no targetType column;
                        // its second value comes from KOBETU7 through IsGenhyo_1.
                        rows = HoteiUtility.GetSortKOBETU(DataManager, "6");
                        target1 = "C1051";
                        target2 = "C1050";
                        targetType = string.Empty;
                        break;
                    case "TAISYK_3":
                    case "TAISYK_7":
                        strWhere = string.Empty;
                        rows = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        target1 = "C21";
                        target2 = "C23";
                        targetType = "C123";
                        break;
                    case "HOUSYU":
                        rows = HoteiUtility.GetSortHOUSYU(DataManager);
                        target1 = "C101";
                        target2 = "C107";
                        targetType = "C207";
                        break;
                    case "SIYORY":
                        strWhere = string.Empty;
                        rows = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        target1 = "C17";
                        target2 = "C19";
                        targetType = "C119";
                        break;
                    case "YZRIUK":
                        strWhere = string.Empty;
                        rows = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        target1 = "C17";
                        target2 = "C19";
                        targetType = "C119";
                        break;
                    case "ASSENN":
                        strWhere = string.Empty;
                        rows = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        target1 = "C17";
                        target2 = "C19";
                        targetType = "C119";
                        break;
                    case "HIKYJU":
                        strWhere = string.Empty;
                        rows = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        target1 = "C18";
                        target2 = "C20";
                        targetType = "C120";
                        break;
                    case "HIFUDO":
                        strWhere = string.Empty;
                        rows = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        target1 = "C18";
                        target2 = "C20";
                        targetType = "C120";
                        break;
                    case "HAITOU":
                    case "HAITOU_1":
                        strWhere = string.Empty;
                        rows = DataManager.T.Tables[(string)DBTableName[ID_]].Select(strWhere, "VIEWIDX");
                        target1 = "C19";
                        target2 = "C46";
                        targetType = "C146";
                        break;
                }
                #endregion

                // target1 must be a byte column and VIEWIDX an int column, or the casts below
                // throw; the catch then shows the message and nothing is stored for the ID.
                foreach (DataRow row in rows)
                {
                    targetValue1 = row[target2].ToString();

                    if (ID_ == "GENHYO_14" || ID_ == "GENHYO_14_H")
                    {
                        targetGenhyo = IsGenhyo_1(DataManager, row[strBunsoCol].ToString());
                    }
                    else
                    {
                        targetGenhyo = row[targetType].ToString();
                    }

                    // Worked example: a row with VIEWIDX 4 and code 1 adds two selected entries,
                    // (true, 4, its target2 value) and (true, 4, its targetType value). Code 2
                    // adds only the first, code 3 only the second, code 0 one unselected entry
                    // with the target2 value, and any other code adds nothing.
                    switch ((byte)row[target1])
                    {
                        case 0:
                            //しない
                            rangeData.IsSelect.Add(false);
                            rangeData.ViewIDX.Add((int)row[strBunsoCol]);
                            rangeData.TargetTeisei.Add(targetValue1);
                            break;
                        case 1:
                            //この帳表とその合計表
                            rangeData.IsSelect.Add(true);
                            rangeData.ViewIDX.Add((int)row[strBunsoCol]);
                            rangeData.TargetTeisei.Add(targetValue1);

                            rangeData.IsSelect.Add(true);
                            rangeData.ViewIDX.Add((int)row[strBunsoCol]);
                            rangeData.TargetTeisei.Add(targetGenhyo);
                            break;
                        case 2:
                            //この帳表のみ
                            rangeData.IsSelect.Add(true);
                            rangeData.ViewIDX.Add((int)row[strBunsoCol]);
                            rangeData.TargetTeisei.Add(targetValue1);
                            break;
                        case 3:
                            //合計表のみ
                            rangeData.IsSelect.Add(true);
                            rangeData.ViewIDX.Add((int)row[strBunsoCol]);
                            rangeData.TargetTeisei.Add(targetGenhyo);
                            break;
                        default:
                            break;
                    }
                }
                // Stored in the same RangeItems as the bool[] results; readers tell the two apart
                // by ID, not by checking the type.
                RangeItems.Add(ID_, rangeData);
            }
            catch (Exception e)
            {
                // Unlike IsRangeFirst, a failure here is shown to the user, and the ID is left
                // with no RangeItems entry.
                MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region 出力範囲指定ボタン押下時の動作

        private void RangeButtonClick(string id_, string title_)
        {
            // Three paths by ID: the IDs listed first use HoteiPrintRangeDialog2 with a bool[] and
            // the ID's detail setting, the RangeData IDs go to RangeButtonClick_Other, and
            // everything else goes to RangeButtonClick_Normal.
            switch (id_)
            {
                case "KGENBO":
                case "KGENBO_3":
                case "KGENBO_4":
                case "SHUYOU":
                case "SHUYOU_2":
                case "SHOKEN":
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
                case "SOKATU_0":
                case "SOKATU_C":
                case "SOKATU_2":
                case "SOKATU_2_C":
                case "TAISYK_2":
                case "TAISYK_4":
                case "TAISYK_6":
                case "TAISYK_8":
                case "TNONYU_1":
                case "TNONYU_2":
                case "TNONYU_3":
                case "TNONYU_4":
                case "TNONYU_5":
                case "TNONYU_6":
                case "TNONYU_7":
                case "TNONYU_8":
                case "TNONYU_9":
                case "TNONYU_10":
                case "TNONYU_11":
                case "TNONYU_12":
                    // The detail setting is read with the indexer, which needs the key to exist.
                    // IsRange makes sure of that by storing null for the IDs it handles that have
                    // no setting.
                    using (HoteiPrintRangeDialog2 rd = new HoteiPrintRangeDialog2(this.DataManager, id_, title_, PrintAction.PrintToPrinter, dicPrintRangeDetailSetting[id_]))
                    {
                        // The flags go to the dialog, and its result replaces the RangeItems entry
                        // only when it returns OK, so Cancel keeps the earlier selection.
                        rd.RangeItems = (bool[])RangeItems[id_];

                        if (rd.ShowDialog() == DialogResult.OK)
                        {
                            RangeItems[id_] = rd.RangeItems;
                        }
                    }
                    break;
                default:
                    switch (id_)
                    {
                        case "GENHYO_14":
                        case "GENHYO_14_H":
                        case "TAISYK_3":
                        case "TAISYK_7":
                        case "HOUSYU":
                        case "SIYORY":
                        case "YZRIUK":
                        case "ASSENN":
                        case "HIKYJU":
                        case "HIFUDO":
                        case "HAITOU":
                        case "HAITOU_1":
                            RangeButtonClick_Other(id_, title_);
                            return;
                        default:
                            RangeButtonClick_Normal(id_, title_);
                            break;
                    }
                    break;
            }
        }

        /// <param name="id_">帳票ＩＤ</param>
        /// <param name="title_">選択タイトルバー</param>
        private void RangeButtonClick_Normal(string id_, string title_)
        {
            // Builds the picker's labels for the ID and shows it with the current flags; IDs not
            // listed below open it with no labels.
            using (PrintRangeDialog selectData = new PrintRangeDialog(id_, true))
            {
                selectData.Title = title_;
                bool[] rd = (bool[])RangeItems[id_];
                ArrayList stringItems = new ArrayList();
                ArrayList stringItemsKubun = new ArrayList();
                // Looked up for every ID, but only the HITORI case reads it.
                System.Data.DataTable dt = DataManager.T.Tables[(string)DBTableName[id_]];

                switch (id_)
                {
                    case "KMESAI":
                    case "TMESAI":
                        selectData.Letter = "印刷する月を選択してください。";
                        // Labels are added only when the flag array is not empty, so an ID whose
                        // table had no records opens the picker with no entries.
                        if (rd.Length > 0)
                        {
                            stringItems.Add("１月");
                            stringItems.Add("２月");
                            stringItems.Add("３月");
                            stringItems.Add("４月");
                            stringItems.Add("５月");
                            stringItems.Add("６月");
                            stringItems.Add("７月");
                            stringItems.Add("８月");
                            stringItems.Add("９月");
                            stringItems.Add("10月");
                            stringItems.Add("11月");
                            stringItems.Add("12月分１回目");
                            stringItems.Add("12月分２回目");
                            stringItems.Add("賞与１回目");
                            stringItems.Add("賞与２回目");
                            stringItems.Add("賞与３回目");
                            stringItems.Add("賞与４回目");
                            stringItems.Add("賞与５回目");
                        }
                        break;
                    case "NIPPAN":
                        selectData.Letter = "印刷する月を選択してください。";
                        if (rd.Length > 0)
                        {
                            // Only effective months get a label, in month order, which matches the
                            // count IsRangeFirst gave NIPPAN; for example, effective months 7–12
                            // give six labels for six flags.
                            bool[] flags = GetNIPPANEffectivelyMonth(DataManager);
                            if (flags[0])
                            {
                                stringItems.Add("１月");
                            }
                            if (flags[1])
                            {
                                stringItems.Add("２月");
                            }
                            if (flags[2])
                            {
                                stringItems.Add("３月");
                            }
                            if (flags[3])
                            {
                                stringItems.Add("４月");
                            }
                            if (flags[4])
                            {
                                stringItems.Add("５月");
                            }
                            if (flags[5])
                            {
                                stringItems.Add("６月");
                            }
                            if (flags[6])
                            {
                                stringItems.Add("７月");
                            }
                            if (flags[7])
                            {
                                stringItems.Add("８月");
                            }
                            if (flags[8])
                            {
                                stringItems.Add("９月");
                            }
                            if (flags[9])
                            {
                                stringItems.Add("10月");
                            }
                            if (flags[10])
                            {
                                stringItems.Add("11月");
                            }
                            if (flags[11])
                            {
                                stringItems.Add("12月");
                            }
                        }
                        break;
                    case "NNOTOK":
                        selectData.Letter = "印刷する月を選択してください。";
                        if (rd.Length > 0)
                        {
                            // At most two labels: the first half-year when KKIHON_T_1_1_6 is 0 and
                            // the second when KKIHON_T_1_1_18 is 0, matching the flag count
                            // IsRangeFirst built.
                            bool[] halfFlags = GetNNOTOKEffectivelyMonth(DataManager);
                            if (halfFlags[0])
                            {
                                stringItems.Add("１月～６月");
                            }
                            if (halfFlags[1])
                            {
                                stringItems.Add("７月～12月");
                            }
                        }
                        break;
                    case "NHOSYU":
                        selectData.Letter = "印刷する月を選択してください。";
                        if (rd.Length > 0)
                        {
                            stringItems.Add("１月");
                            stringItems.Add("２月");
                            stringItems.Add("３月");
                            stringItems.Add("４月");
                            stringItems.Add("５月");
                            stringItems.Add("６月");
                            stringItems.Add("７月");
                            stringItems.Add("８月");
                            stringItems.Add("９月");
                            stringItems.Add("10月");
                            stringItems.Add("11月");
                            stringItems.Add("12月");
                        }
                        break;
                    case "HITORI":
                        selectData.Letter = "印刷する受給者を選択してください。";
                        // Labels are the C15 values of the ID's table rows in VIEWIDX order; the
                        // table needs at least as many rows as there are flags, or rows[i] throws.
                        DataRow[] rows = dt.Select("", "VIEWIDX");
                        for (int i = 0; i < rd.Length; i++)
                        {
                            stringItems.Add(rows[i]["C15"]);
                        }
                        break;
                }
                selectData.RangeItems = rd;
                selectData.StringItems = stringItems;
                selectData.StringItemsKubun = stringItemsKubun;
                stringItems.Clear();
                stringItemsKubun.Clear();
                // The picker's flags replace the stored ones only on OK.
                if (selectData.ShowDialog() == DialogResult.OK)
                {
                    RangeItems[id_] = selectData.RangeItems;
                }
            }
        }
        private void RangeButtonClick_Other(string id_, string title_)
        {
            // The cast needs RangeItems[id_] to hold a RangeData, which IsRange stores through
            // IsRangeFirst_Other for the IDs it handles from this list.
            HoteiPrintHakushiDialog.RangeData RangeData = (HoteiPrintHakushiDialog.RangeData)RangeItems[id_];

            // IsRange stores a null detail setting for each of these IDs it handles, since the
            // non-null settings are kept for the other families.
            using (HoteiPrintRangeDialogTeisei selectData = new HoteiPrintRangeDialogTeisei(this.DataManager, id_, title_, PrintAction.PrintToPrinter, dicPrintRangeDetailSetting[id_]))
            {
                selectData.RangeData = RangeData;
                // The dialog receives the whole RangeData and also a bool[] copy of its IsSelect
                // list. On OK, the RangeData object that was passed in is what gets stored back.
                selectData.RangeItems = RangeData.IsSelect.ToArray();

                if (selectData.ShowDialog() == DialogResult.OK)
                {
                    RangeItems[id_] = RangeData;
                }
            }
        }
        #endregion

        /// <summary>
        /// 印刷対象の選択状態を印刷クラスへ渡す
        /// </summary>
        /// <param name="Pc_"></param>
        /// <param name="ID_"></param>
        protected override void SetSelectedItems(PrintClass Pc_, string ID_)
        {
            // Same ID split as in IsRange: the RangeData IDs pass their three parallel lists and
            // the others pass their bool[], as RangeItems holds them at print time.
            switch (ID_)
            {
                case "GENHYO_14":
                case "GENHYO_14_H":
                case "TAISYK_3":
                case "TAISYK_7":
                case "HOUSYU":
                case "SIYORY":
                case "YZRIUK":
                case "ASSENN":
                case "HIKYJU":
                case "HIFUDO":
                case "HAITOU":
                case "HAITOU_1":
                    HoteiPrintHakushiDialog.RangeData RangeData = (HoteiPrintHakushiDialog.RangeData)RangeItems[ID_];
                    Pc_.SetSelectedItems(RangeData.IsSelect, RangeData.ViewIDX, RangeData.TargetTeisei);
                    break;
                default:
                    Pc_.SetSelectedItems((bool[])RangeItems[ID_]);
                    break;
            }
        }

        #region 印刷判定
        /// <summary>
        /// プリンタ出力器存在チェック
        /// </summary>
        /// <description>
        /// 帳票選択後の印刷ボタン押下時に発生する
        /// </description>
        /// <param name="ID_">帳票ID</param>
        /// <returns></returns>
        protected override bool IsPrintHantei(string ID_)
        {
            bool ret = false;

            switch (ID_)
            {
                case "GENHYO_14":
                case "GENHYO_14_H":
                case "TAISYK_3":
                case "TAISYK_7":
                case "HOUSYU":
                case "SIYORY":
                case "YZRIUK":
                case "ASSENN":
                case "HIKYJU":
                case "HIFUDO":
                case "HAITOU":
                case "HAITOU_1":
                    HoteiPrintHakushiDialog.RangeData RangeData = (HoteiPrintHakushiDialog.RangeData)RangeItems[ID_];
                    // Printable when at least one entry is selected, or when there are no entries
                    // at all: [false, false] gives false, [false, true] gives true, and an empty
                    // list gives true.
                    ret = (RangeData.IsSelect.Count == 0);
                    foreach (bool val in RangeData.IsSelect)
                    {
                        // 1つでもtrueがあればtrueを返す
                        if (val)
                        {
                            ret = true;
                            break;
                        }
                    }

                    break;
                default:

                    // Same rule for the bool[] IDs; a missing RangeItems entry makes the cast
                    // result null and Length throws.
                    ret = (((bool[])RangeItems[ID_]).Length == 0);
                    foreach (bool val in (bool[])RangeItems[ID_])
                    {
                        // 1つでもtrueがあればtrueを返す
                        if (val)
                        {
                            ret = true;
                            break;
                        }
                    }
                    break;
            }
            return ret;
        }

        #endregion

        #region 出力対象の判定

        /// <summary>
        /// 全選択処理判定実行後の項目単位の出力対象判定
        /// </summary>
        /// <description>
        /// 対象には trueを返す
        /// </description>
        /// <param name="CellID_"></param>
        /// <returns></returns>
        protected override bool onSelectAll(DataManager dm_, string CellID_)
        {
            int val = 0;

            // Decides per ID whether select-all ticks it. The first group never gets ticked, the
            // table-based IDs get ticked when a table has any flagged record, and unmatched IDs
            // defer to FendevioShared.IsSelect.
            switch (CellID_)
            {
                case "KGENBO":
                case "KGENBO_3":
                case "KGENBO_4":
                case "SHUYOU":
                case "SHUYOU_2":
                case "SHOKEN":
                case "SKISOH_1":
                case "SKISOH_2":
                case "GENHYO_20":
                case "GENHYO_20_C":
                case "TAISYK_2":
                case "TAISYK_6":
                case "GHOTEI_1":
                case "SOKATU_2":
                    return false;
                case "GENHYO_14":
                case "GENHYO_14_H":
                    // One KOBETU6 record with a nonzero C1051 is enough; cases that find none
                    // break to the final false.
                    if (dm_.T.Tables["KOBETU6"].Select("C1051 <> 0").Length > 0) return true;
                    break;
                case "GENHYO_15":
                case "GENHYO_15_H":
                    if (dm_.T.Tables["KOBETU6"].Select("C1052 <> 0").Length > 0) return true;
                    break;
                case "GENHYO_16":
                case "GENHYO_16_C":
                case "GENHYO_16_H":
                case "GENHYO_16_H_C":
                    return IsGenhyo_3(dm_);
                case "SOKATU_0":
                    return IsSokatuAll(dm_);
                case "SOKATU_C":
                case "SOKATU_1_C":
                case "SOKATU_1_M":
                    return IsSokatuAll(dm_);
                case "TAISYK_3":
                    if (dm_.T.Tables["TAISYK1"].Select("C21 <> 0").Length > 0) return true;
                    break;
                case "TAISYK_7":
                    // TAISYK_7 and TAISYK_8 add C311 = 0 to the TAISYK_3 and TAISYK_4 conditions.
                    if (dm_.T.Tables["TAISYK1"].Select("C21 <> 0 AND C311 = 0").Length > 0) return true;
                    break;
                case "TAISYK_4":
                    if (dm_.T.Tables["TAISYK1"].Select("C21 IN(1,2)").Length > 0) return true;
                    break;
                case "TAISYK_8":
                    if (dm_.T.Tables["TAISYK1"].Select("C21 IN(1,2) AND C311 = 0").Length > 0) return true;
                    break;
                case "HOUSYU":
                    if (dm_.T.Tables["HOUSYU1"].Select("C101 <> 0").Length > 0) return true;
                    break;
                case "SIYORY":
                    if (dm_.T.Tables["SIYORY1"].Select("C17 <> 0").Length > 0) return true;
                    break;
                case "YZRIUK":
                    if (dm_.T.Tables["YZRIUK1"].Select("C17 <> 0").Length > 0) return true;
                    break;
                case "ASSENN":
                    if (dm_.T.Tables["ASSENN1"].Select("C17 <> 0").Length > 0) return true;
                    break;
                case "GHOTEI_2":
                case "GHOTEI_3":
                case "GHOTEI_4":
                case "GHOTEI_C2":
                case "GHOTEI_C3":
                case "GHOTEI_C4":
                    val = 0;
                    // The ID's last character minus one is the index passed to Gokei_Check:
                    // GHOTEI_3 gives 2 and GHOTEI_C4 gives 3. GHKYJU, GHFUDO and GHAITO below use
                    // the same rule, so GHAITO_92 gives 1.
                    int.TryParse(CellID_.Substring(CellID_.Length - 1, 1), out val);
                    val--;
                    if (HoteiUtility.Gokei_Check(val.ToString(), "GHOTEI", DataManager)) return true;
                    break;
                case "HIKYJU":
                    if (dm_.T.Tables["HIKYJU1"].Select("C18 <> 0").Length > 0) return true;
                    break;
                case "HIFUDO":
                    if (dm_.T.Tables["HIFUDO1"].Select("C18 <> 0").Length > 0) return true;
                    break;
                case "GHKYJU_2":
                case "GHKYJU_3":
                case "GHKYJU_4":
                    val = 0;
                    int.TryParse(CellID_.Substring(CellID_.Length - 1, 1), out val);
                    val--;
                    if (HoteiUtility.Gokei_Check(val.ToString(), "GHKYJU", DataManager)) return true;
                    break;
                case "GHFUDO_2":
                case "GHFUDO_3":
                case "GHFUDO_4":
                    val = 0;
                    int.TryParse(CellID_.Substring(CellID_.Length - 1, 1), out val);
                    val--;
                    if (HoteiUtility.Gokei_Check(val.ToString(), "GHFUDO", DataManager)) return true;
                    break;
                case "HAITOU":
                    if (dm_.T.Tables["HAITOU1"].Select("C19 <> 0").Length > 0) return true;
                    break;
                case "GHAITO_92":
                case "GHAITO_93":
                case "GHAITO_94":
                    val = 0;
                    int.TryParse(CellID_.Substring(CellID_.Length - 1, 1), out val);
                    val--;
                    if (HoteiUtility.Gokei_Check(val.ToString(), "GHAITO", DataManager)) return true;
                    break;
                // 上記以外
                default:
                    return Hand.Fendevio.FendevioShared37.FendevioShared.IsSelect(dm_, CellID_);
            }
            return false;
        }

        /// <summary>
        /// Returns KOBETU7's C1200 as text for the given VIEWIDX, or an empty string when no row
        /// matches or the lookup fails; IsRangeFirst_Other stores it as the summary-form value for
        /// GENHYO_14.
        /// </summary>
        private string IsGenhyo_1(DataManager dm_, string VIEWIDX_)
        {
            try
            {
                // VIEWIDX_ is placed unquoted into the filter, so it has to be a numeric string;
                // anything else makes Select throw and gives the empty result.
                System.Data.DataRow[] rows = dm_.T.Tables["KOBETU7"].Select("VIEWIDX = " + VIEWIDX_);
                if (rows.Length > 0)
                {
                    return rows[0]["C1200"].ToString();
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Same KOBETU6 test as the two-argument IsGenhyo_3: a row with this VIEWIDX and a nonzero
        /// C1052.
        /// </summary>
        private bool IsGenhyo_2(DataManager dm_, string C1_)
        {
            try
            {
                // 平成24年度様式
                if (dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + C1_ + " AND C1052 <> 0").Length > 0) return true;

            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// True when some KOBETU6 record has a nonzero C1052 and a KSYAIN1 record with that VIEWIDX
        /// as C1 has an empty C22. This is the whole-table form of the per-record test IsRangeFirst
        /// applies to the GENHYO_16 family, and select-all uses it for that family.
        /// </summary>
        private bool IsGenhyo_3(DataManager dm_)
        {
            try
            {
                // 平成24年度様式で、0件なら終了
                DataRow[] rows2012 = dm_.T.Tables["KOBETU6"].Select("C1052 <> 0");
                if (rows2012.Length == 0) return false;

                DataRow[] rows;
                foreach (DataRow row in rows2012)
                {
                    // 該当者がいたら
                    rows = dm_.T.Tables["KSYAIN1"].Select("C22 = '' AND C1 = " + row["VIEWIDX"].ToString());
                    if (rows.Length > 0) return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns KOBETU6's C1050 as text for the VIEWIDX, or an empty string when there is no row
        /// or the lookup fails.
        /// </summary>
        private string IsC1050(DataManager dm_, string C1_)
        {
            try
            {
                System.Data.DataRow[] rows = dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + C1_);
                if (rows.Length > 0)
                {
                    return rows[0]["C1050"].ToString();
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Per-person form of the test: true when KOBETU6 has a row with this VIEWIDX and a nonzero
        /// C1052; a swallowed failure counts as false.
        /// </summary>
        private bool IsGenhyo_3(DataManager dm_, string C1_)
        {
            try
            {
                if (dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + C1_ + " AND C1052 <> 0").Length > 0) return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// True when any KSYAIN1 person whose C19 equals the given C11 value has a KOBETU6 row with
        /// a nonzero C1052; one such person is enough.
        /// </summary>
        private bool IsSokatu(DataManager dm_, string C11_)
        {
            DataRow[] rowsKsyain = null;
            try
            {
                // The value is quoted and its apostrophes are doubled by EscapeFilterValue, so it
                // reads as one string literal in the filter.
                rowsKsyain = dm_.T.Tables["KSYAIN1"].Select("C19 = '" + EscapeFilterValue(C11_) + "'");
                if (rowsKsyain.Length > 0)
                {
                    foreach (DataRow row in rowsKsyain)
                    {
                        if (dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + row["C1"].ToString() + " AND C1052 <> 0 ").Length > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Walks the KSITYO1 rows in VIEWIDX order, skips those whose C18 is not empty, and returns
        /// true at the first row that has a matching person with a nonzero C1052.
        /// </summary>
        private bool IsSokatuAll(DataManager dm_)
        {
            DataRow[] rowsKsityo = null;
            DataRow[] rowsKsyain = null;
            try
            {
                rowsKsityo = dm_.T.Tables["KSITYO1"].Select(string.Empty, "VIEWIDX");
                if (rowsKsityo.Length > 0)
                {
                    // 市町村別のループ
                    foreach (DataRow rowSityo in rowsKsityo)
                    {
                        // C18 is cast straight to string, so a DBNull value throws and the catch
                        // returns false for the whole check.
                        if ((string)rowSityo["C18"] == string.Empty)
                        {
                            rowsKsyain = dm_.T.Tables["KSYAIN1"].Select("C19 = '" + EscapeFilterValue(rowSityo["C11"].ToString()) + "'");
                            if (rowsKsyain.Length > 0)
                            {
                                foreach (DataRow rowKsyain in rowsKsyain)
                                {
                                    if (dm_.T.Tables["KOBETU6"].Select("VIEWIDX = " + rowKsyain["C1"].ToString() + " AND C1052 <> 0").Length > 0)
                                    {
                                        return true;
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 抽出条件の文字列値に含まれる引用符をエスケープする
        /// </summary>
        private static string EscapeFilterValue(string value_)
        {
            // Doubles each apostrophe, so a'b becomes a''b, the form a quoted literal needs in a
            // DataTable filter; null passes through as null.
            return value_ == null ? null : value_.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Same KOBETU6 test as the two-argument IsGenhyo_3, run on this dialog's DataManager, but
        /// with no catch, so a non-numeric VIEWIDX string throws to the caller.
        /// </summary>
        private bool IsIdoHantei_Gensen(string C1_)
        {
            if (DataManager.T.Tables["KOBETU6"].Select("VIEWIDX = " + C1_ + " AND C1052 <> 0").Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static form of IsSokatu that runs one KOBETU6 query: the C1 values of all matching
        /// KSYAIN1 rows are joined into an IN list, so people 3 and 5 give VIEWIDX IN(3,5) AND
        /// C1052 &lt;&gt; 0. With no matching person it returns false without querying, and any
        /// failure goes to the caller.
        /// </summary>
        public static bool IsIdoHantei_Sokatu(string C11_, DataManager dm_)
        {
            DataRow[] rowsKsyain = dm_.T.Tables["KSYAIN1"].Select("C19 = '" + EscapeFilterValue(C11_) + "'");
            string strWhere = string.Empty;
            if (rowsKsyain.Length > 0)
            {
                strWhere = "VIEWIDX IN(";
                foreach (DataRow row in rowsKsyain)
                {
                    strWhere = strWhere + row["C1"].ToString() + ",";
                }
                // Substring drops the trailing comma the loop leaves before the list is closed.
                strWhere = strWhere.Substring(0, strWhere.Length - 1) + ") AND C1052 <> 0";
                if (dm_.T.Tables["KOBETU6"].Select(strWhere).Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 所得税徴収高計算書（一般）の有効月の取得
        /// </summary>
        /// <param name="D">DataManager</param>
        /// <returns>月ごとの有効フラグ（１月～12月）</returns>
        public static bool[] GetNIPPANEffectivelyMonth(DataManager D)
        {
            bool[] bln = new bool[12];
            // If both flags are nonzero, all twelve months are effective. Otherwise every month
            // starts true, and each half whose flag is 0 has its inclusive month range cleared.
            // For example, KKIHON_T_1_1_6 = 0 with range 1 to 6 clears indexes 0–5, and
            // KKIHON_T_1_1_18 = 0 with range 7 to 12 clears 6–11.
            if ((D["KKIHON_T_1_1_6"].I == 0) ||
               (D["KKIHON_T_1_1_18"].I == 0))
            {
                for (int i = 0; i < 12; i++)
                {
                    bln[i] = true;
                }
                if (D["KKIHON_T_1_1_6"].I == 0)
                {
                    int iFrom = D["KKIHON_T_1_1_10"].I;	// 支給対象期間開始月
                    int iTo = D["KKIHON_T_1_1_12"].I;	// 支給対象期間終了月
                    // i runs from iFrom - 1 to iTo - 1, so a range of 1 to 6 clears indexes 0 to
                    // 5. A start below 1 or an end above 12 indexes outside the twelve-element
                    // array and throws.
                    for (int i = iFrom - 1; i < iTo; i++)
                    {
                        bln[i] = false;
                    }
                }
                else
                {
                    for (int i = 0; i < 6; i++)
                    {
                        bln[i] = true;
                    }
                }
                if (D["KKIHON_T_1_1_18"].I == 0)
                {
                    int iFrom = D["KKIHON_T_1_1_14"].I;	// 支給対象期間開始月
                    int iTo = D["KKIHON_T_1_1_16"].I;		// 支給対象期間終了月
                    for (int i = iFrom - 1; i < iTo; i++)
                    {
                        bln[i] = false;
                    }
                }
                else
                {
                    for (int i = 6; i < 12; i++)
                    {
                        bln[i] = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < 12; i++)
                {
                    bln[i] = true;
                }
            }

            return bln;
        }

        /// <summary>
        /// 所得税徴収高計算書（納期特例）の有効期間の取得
        /// </summary>
        /// <param name="D">DataManager</param>
        /// <returns>期間ごとの有効フラグ（１月～６月、７月～12月）</returns>
        public static bool[] GetNNOTOKEffectivelyMonth(DataManager D)
        {
            // 今は１月から６月と７月から１２月の２箇所を選べるだけ
            bool[] bln = new bool[] { D["KKIHON_T_1_1_6"].I == 0, D["KKIHON_T_1_1_18"].I == 0 };
            return bln;
        }

        public static string SetHalfSpace(string text_, int count_)
        {
            try
            {
                // Pads with half-width spaces until the code page 932 byte count reaches count_,
                // where a double-byte character counts as two: "ABC" with count_ 5 gets two
                // spaces. Text already at or over count_ comes back unchanged, and null text
                // throws inside and comes back as null.
                int length = System.Text.Encoding.GetEncoding(932).GetByteCount(text_);
                for (int i = length; i < count_; i++)
                {
                    text_ += " ";
                }
            }
            catch
            {
            }
            return text_;
        }

        /// <summary>
        /// 印字設定の保存
        /// </summary>
        protected override void SaveInjiSettei()
        {
            injiControl1.SetteiSave(DataManager);
        }

        protected override int OnPrintOut()
        {
            return base.OnPrintOut();
        }

        /// <summary>
        /// POINT: 印刷ボタン押下時に帳票ごとの【印刷クラス】をロードすること
        /// </summary>
        /// <param name="ID_"></param>
        /// <returns></returns>
        protected override Hand.Fendevio.Lambda.Print.PrintClass LoadPrintClass(string ID_)
        {
            PrintRangeDetailSetting printRangeDetailSetting;
            // The sort flags come from the ID's detail setting when one exists. IDs with no entry,
            // or a null entry, load with both sorts off, and the third argument is false on both
            // paths.
            if (this.dicPrintRangeDetailSetting.TryGetValue(ID_, out printRangeDetailSetting)
                && printRangeDetailSetting != null)
            {
                return PrintHotei.Load(ID_, this.DataManager, false, printRangeDetailSetting.IsSortSyozoku, printRangeDetailSetting.IsSortSityo);
            }

            return PrintHotei.Load(ID_, this.DataManager, false, false, false);
        }

        /// <summary>
        /// 印刷対象、印刷オフセット指定値の取得
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_cell"></param>
        /// <param name="_targetflags"></param>
        protected override void HoteiPrintHantei(DataGridViewRow _row, DataGridViewCell _cell, ref int _targetflags)
        {
            //法定調書印刷用設定
            if (_cell.DataGridView.Name == "handDataGridView3" || _cell.DataGridView.Name == "handDataGridViewGENHYO")
            {
                // The ID is in the grid's last cell (column 8 on these grids). Listed IDs add bit
                // 4 and every other ID, on any grid, adds bit 1, combined by OR so the caller's
                // earlier bits are kept: flags 0 for GENHYO_20 becomes 4, and flags 4 for TAISYK_2
                // becomes 5.
                string _id = _row.Cells[_row.Cells.Count - 1].Value.ToString();
                switch (_id)
                {
                    case "GENHYO_16":
                    case "GENHYO_16_H":
                    case "GENHYO_20":
                    case "SOKATU":
                    case "SOKATU_0":
                    case "GHOTEI":
                    case "GHOTEI_1":
                    case "GHOTEI_2":
                    case "GHOTEI_3":
                    case "GHOTEI_4":
                        _targetflags = _targetflags | 4;
                        break;
                    //上記以外のオフセットは行わない
                    default:
                        _targetflags = _targetflags | 1;
                        break;
                }
            }
            else
            {
                _targetflags = _targetflags | 1;
            }
        }

        private void buttonHelp_Click_1(object sender, EventArgs e)
        {
            HoteiHelp.HelpMain(this.Name, 0, 1);
        }     

        private void PrintHakushiDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.F1 == e.KeyCode)
            {
                HoteiHelp.HelpMain(this.Name, 0, 1);
            }
        }

        private void tabPrintList_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            CheckBoxVisible_SelectedPrintTab();
        }

        private void tabPrint_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Any tab whose text contains 印刷 restores the filter box for the current list tab;
            // every other tab, such as the 印字設定 tab added in InitializeComponent, hides it.
            if (e.Tab.Text.IndexOf("印刷") != -1)
            {
                CheckBoxVisible_SelectedPrintTab();
                return;
            }
            CheckBoxVisible(false);
        }

        private void CheckBoxVisible_SelectedPrintTab()
        {
            // Matches on the tab text. The four tabs with a change filter show the box with their
            // own caption and restore the state remembered in dicCheckBoxStatus. 納入申告書 and 一覧
            // disable select-all, and a tab text not listed here changes nothing.
            switch (tabPrintList.SelectedTab.Text)
            {
                case "納入申告書":
                    this.buttonAllSelect.Enabled = false;
                    CheckBoxVisible(false);
                    break;
                case "税理士情報":
                case "年末調整":
                    this.buttonAllSelect.Enabled = true;
                    CheckBoxVisible(false);
                    break;
                case "納付書":
                    this.buttonAllSelect.Enabled = true;
                    CheckBoxVisible(false);
                    break;
                case "源泉徴収票":
                    this.buttonAllSelect.Enabled = true;
                    CheckBoxText("異動があったもののみ表示する");
                    CheckBoxVisible(true);
                    // The indexer read relies on these four tab texts being seeded in
                    // dicCheckBoxStatus's initialiser; any other tab text here would throw.
                    this.IsCheck(dicCheckBoxStatus[tabPrintList.SelectedTab.Text]);
                    break;
                case "法定調書":
                    this.buttonAllSelect.Enabled = true;
                    CheckBoxText("異動があった法定調書とその合計表のみ表示する");
                    CheckBoxVisible(true);
                    this.IsCheck(dicCheckBoxStatus[tabPrintList.SelectedTab.Text]);
                    break;
                case "非居住者":
                    this.buttonAllSelect.Enabled = true;
                    CheckBoxText("異動があった法定調書とその合計表のみ表示する");
                    CheckBoxVisible(true);
                    this.IsCheck(dicCheckBoxStatus[tabPrintList.SelectedTab.Text]);
                    break;
                case "配当":
                    this.buttonAllSelect.Enabled = true;
                    CheckBoxText("異動があった法定調書とその合計表のみ表示する");
                    CheckBoxVisible(true);
                    this.IsCheck(dicCheckBoxStatus[tabPrintList.SelectedTab.Text]);
                    break;
                case "一覧":
                    this.buttonAllSelect.Enabled = false;
                    CheckBoxVisible(false);
                    break;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Saves the print settings; FormClosing saves them as well.
            injiControl1.SetteiSave(this.DataManager);
        }

        public override void onCheck(bool Check_)
        {
            string str = string.Empty;
            int val = 0;
            // Any exception stops the row updates part-way and is swallowed, which can leave some
            // grids filtered and others not.
            try
            {
                // A call straight after the refused-check reset below is swallowed here, and the
                // guard is cleared.
                if (camelIsCheck)
                {
                    camelIsCheck = false;
                    return;
                }

                // 出力対象がない場合はメッセージを出してチェックを戻す
                if (Check_)
                {
                    // Before a check takes effect, CurrentTabAllSelectOff clears the ticks on this
                    // tab, including ticks on rows the filter is about to hide.
                    if (this.IsNoVisibleCheck())
                    {
                        this.DataManager.MessageManKobetu.MessageShow("HOTEI031");
                        camelIsCheck = true;
                        this.IsCheck(false);
                        return;
                    }
                    CurrentTabAllSelectOff();
                }

                // 押下状態を保存
                dicCheckBoxStatus[tabPrintList.SelectedTab.Text] = Check_;

                // All four filtered grids are updated on each call that gets past the checks
                // above, whichever tab is selected, but only the current tab's state is saved.
                // When checked, a row stays visible only if its table has flagged records; when
                // unchecked, every listed row is shown again.
                foreach (DataGridViewRow row in this.handDataGridViewGENHYO.Rows)
                {
                    str = (string)row.Cells[8].Value;
                    switch (str)
                    {
                        case "GENHYO_20": //源泉徴収票及び合計票（４　退職手当等）
                        case "GENHYO_20_C":
                            row.Visible = (Check_ == false);
                            break;
                        case "GENHYO_14":
                        case "GENHYO_14_H":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["KOBETU6"].Select("C1051 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "GENHYO_15":
                        case "GENHYO_15_H":
                            if (Check_)
                            {
                                // 平成24年度
                                if (DataManager.T.Tables["KOBETU6"].Select("C1052 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "GENHYO_16":
                        case "GENHYO_16_C":
                        case "GENHYO_16_H":
                        case "GENHYO_16_H_C":
                        case "SOKATU_0":
                        case "SOKATU_C":
                        case "SOKATU_2":
                        case "SOKATU_2_C":
                            // The GENHYO_16 and SOKATU rows share one test: any KOBETU6 record
                            // with a nonzero C1052.
                            if (Check_)
                            {
                                if (DataManager.T.Tables["KOBETU6"].Select("C1052 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                    }
                }

                if (tabPrintList.SelectedTab.Text == "源泉徴収票")
                {
                    // The false argument stops ChangeGenhyoColorID's monochrome branch from
                    // calling onCheck(true) again, which would recurse back into this method.
                    ChangeGenhyoColorID(false);
                }

                #region　法定調書
                foreach (DataGridViewRow row in this.handDataGridView3.Rows)
                {
                    str = (string)row.Cells[8].Value;
                    switch (str)
                    {
                        case "TAISYK_2":
                        case "TAISYK_6":
                        case "GHOTEI_1": //法定調書合計表（支払調書等）
                        case "GHOTEI_C1": 
                            row.Visible = (Check_ == false);
                            break;
                        case "TAISYK_3":
                        case "TAISYK_7":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["TAISYK1"].Select("C21 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "TAISYK_4":
                        case "TAISYK_8":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["TAISYK1"].Select("(C21 = 1) OR (C21 = 2)").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "HOUSYU":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["HOUSYU1"].Select("C101 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "SIYORY":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["SIYORY1"].Select("C17 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "YZRIUK":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["YZRIUK1"].Select("C17 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "ASSENN":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["ASSENN1"].Select("C17 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "GHOTEI_2":  //支払調書等合計表の印刷
                        case "GHOTEI_3":
                        case "GHOTEI_4":
                        case "GHOTEI_C2":
                        case "GHOTEI_C3":
                        case "GHOTEI_C4":
                            // Same last-digit-minus-one index as in onSelectAll, so GHOTEI_C2
                            // checks Gokei_Check index 1.
                            int.TryParse(str.Substring(str.Length - 1, 1), out val);
                            val--;
                            if (Check_)
                            {
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHOTEI", DataManager))
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                    }
                }
                #endregion

                #region　非居住者
                foreach (DataGridViewRow row in this.handDataGridView5.Rows)
                {
                    str = (string)row.Cells[8].Value;
                    switch (str)
                    {
                        case "GHKYJU_1":
                        case "GHFUDO_1":
                            row.Visible = (Check_ == false);
                            break;
                        case "HIKYJU":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["HIKYJU1"].Select("C18 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "HIFUDO":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["HIFUDO1"].Select("C18 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "GHKYJU_2":  //支払調書等合計表の印刷
                        case "GHKYJU_3":
                        case "GHKYJU_4":
                            int.TryParse(str.Substring(str.Length - 1, 1), out val);
                            val--;
                            if (Check_)
                            {
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHKYJU", DataManager))
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "GHFUDO_2":  //支払調書等合計表の印刷
                        case "GHFUDO_3":
                        case "GHFUDO_4":
                            int.TryParse(str.Substring(str.Length - 1, 1), out val);
                            val--;
                            if (Check_)
                            {
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHFUDO", DataManager))
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                    }
                }
                #endregion

                #region　配当
                foreach (DataGridViewRow row in this.handDataGridView6.Rows)
                {
                    str = (string)row.Cells[8].Value;
                    switch (str)
                    {
                        case "GHAITO_91":
                        case "NHAITO":  
                            row.Visible = (Check_ == false);
                            break;
                        case "HAITOU":
                        case "HAITOU_1":
                            if (Check_)
                            {
                                if (DataManager.T.Tables["HAITOU1"].Select("C19 <> 0").Length == 0)
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                        case "GHAITO_92":  //支払調書等合計表の印刷
                        case "GHAITO_93":
                        case "GHAITO_94":
                            int.TryParse(str.Substring(str.Length - 1, 1), out val);
                            val--;
                            if (Check_)
                            {
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHAITO", DataManager))
                                    row.Visible = false;
                            }
                            else
                                row.Visible = true;
                            break;
                    }
                }
                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// 現在表示されているDataGridViewにおいて
        /// 全選択となっていたものを全選択OFFにする
        /// </summary>
        private void CurrentTabAllSelectOff()
        {
            try
            {
                DataGridViewRowCollection changeRows = null;

                // Picks the grid by the selected tab's text; a text not matched here returns
                // without clearing anything.
                switch (tabPrintList.SelectedTab.Text)
                {
                    case "基本情報":
                        changeRows = this.handDataGridView1.Rows;
                        break;
                    case "年末調整":
                        changeRows = this.handDataGridView2.Rows;
                        break;
                    case "源泉徴収票":
                        changeRows = this.handDataGridViewGENHYO.Rows;
                        break;
                    case "法定調書":
                        changeRows = this.handDataGridView3.Rows;
                        break;
                    case "非居住者":
                        changeRows = this.handDataGridView5.Rows;
                        break;
                    case "配当":
                        changeRows = this.handDataGridView6.Rows;
                        break;
                    case "一覧表":
                        changeRows = this.handDataGridView7.Rows;
                        break;
                    default:
                        return;
                }

                // After the loop, the Tag of the tab page's first control is cleared. That control
                // must be a HandDataGridView, or the cast throws into the empty catch.
                foreach (DataGridViewRow row in changeRows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Only cells that are exactly DataGridViewDisableCheckBoxCell, in columns
                        // 3, 4, 5 and 7, are unticked; column 0 and cells of derived types keep
                        // their values.
                        if (cell.GetType() == typeof(DataGridViewDisableCheckBoxCell))
                        {
                            if ((3 <= cell.ColumnIndex && cell.ColumnIndex <= 5) || (cell.ColumnIndex == 7))
                            {
                                ((DataGridViewDisableCheckBoxCell)cell).Value = false;
                            }
                        }
                    }
                }

                ((HandDataGridView)this.tabPrintList.SelectedTab.TabPage.Controls[0]).Tag = null;
            }
            catch
            {
            }
        }

        // 選択中のタブに出力対象となる帳票が1つもないかどうかを判定する
        private bool IsNoVisibleCheck()
        {
            string str = string.Empty;
            int val = 0;
            int iCount = 0;
            int iCountCurrent = 0;

            // Counts the current tab's rows that the filter would hide and reports true when that
            // count equals the number of rows considered. Example: TAISYK_2 always counts, HOUSYU
            // counts when no HOUSYU1 record has a nonzero C101, and a third row with an unlisted
            // ID does not, giving 2 of 3 and so false.
            switch (tabPrintList.SelectedTab.Text)
            {
                case "源泉徴収票":
                    // 全ての行数
                    iCountCurrent = 0;
                    // Only on this tab are hidden rows skipped, so the colour rows hidden in the
                    // Load handler do not enter the total.
                    foreach (DataGridViewRow row in this.handDataGridViewGENHYO.Rows)
                    {
                        if (row.Visible)
                        {
                            iCountCurrent++;
                            str = (string)row.Cells[8].Value;
                            switch (str)
                            {
                                case "GENHYO_20": //源泉徴収票及び合計票（４　退職手当等）
                                case "GENHYO_20_C":
                                    iCount++;
                                    break;
                                case "GENHYO_14":
                                case "GENHYO_14_H":
                                    if (DataManager.T.Tables["KOBETU6"].Select("C1051 <> 0").Length == 0)
                                        iCount++;
                                    break;
                                case "GENHYO_15":
                                case "GENHYO_15_H":
                                    if (DataManager.T.Tables["KOBETU6"].Select("C1051 = 1 OR C1051 = 2").Length == 0)
                                        iCount++;
                                    break;
                                case "GENHYO_16":
                                case "GENHYO_16_C":
                                case "GENHYO_16_H":
                                case "GENHYO_16_H_C":
                                case "SOKATU_0":
                                case "SOKATU_C":
                                case "SOKATU_2":
                                case "SOKATU_2_C":
                                    if (DataManager.T.Tables["KOBETU6"].Select("C1052 <> 0").Length == 0)
                                        iCount++;
                                    break;
                            }
                        }
                    }
                    break;
                case "法定調書":
                    iCountCurrent = this.handDataGridView3.Rows.Count;
                    foreach (DataGridViewRow row in this.handDataGridView3.Rows)
                    {
                        str = (string)row.Cells[8].Value;
                        switch (str)
                        {
                            case "TAISYK_2":
                            case "TAISYK_6":
                            case "GHOTEI_1": //法定調書合計表（支払調書等）
                            case "GHOTEI_C1":
                                iCount++;
                                break;
                            case "TAISYK_3":
                            case "TAISYK_7":
                                if (DataManager.T.Tables["TAISYK1"].Select("C21 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "TAISYK_4":
                            case "TAISYK_8":
                                if (DataManager.T.Tables["TAISYK1"].Select("(C21 = 1) OR (C21 = 2)").Length == 0)
                                    iCount++;
                                break;
                            case "HOUSYU":
                                if (DataManager.T.Tables["HOUSYU1"].Select("C101 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "SIYORY":
                                if (DataManager.T.Tables["SIYORY1"].Select("C17 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "YZRIUK":
                                if (DataManager.T.Tables["YZRIUK1"].Select("C17 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "ASSENN":
                                if (DataManager.T.Tables["ASSENN1"].Select("C17 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "GHOTEI_2":  //支払調書等合計表の印刷
                            case "GHOTEI_C2": 
                            case "GHOTEI_3":
                            case "GHOTEI_C3":
                            case "GHOTEI_4":
                            case "GHOTEI_C4":
                                int.TryParse(str.Substring(str.Length - 1, 1), out val);
                                val--;
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHOTEI", DataManager))
                                    iCount++;
                                break;
                        }
                    }
                    break;
                case "非居住者":
                    iCountCurrent = this.handDataGridView5.Rows.Count;
                    foreach (DataGridViewRow row in this.handDataGridView5.Rows)
                    {
                        str = (string)row.Cells[8].Value;
                        switch (str)
                        {
                            case "GHKYJU_1":
                            case "GHFUDO_1":
                                iCount++;
                                break;
                            case "HIKYJU":
                                if (DataManager.T.Tables["HIKYJU1"].Select("C18 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "HIFUDO":
                                if (DataManager.T.Tables["HIFUDO1"].Select("C18 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "GHKYJU_2":  //支払調書等合計表の印刷
                            case "GHKYJU_3":
                            case "GHKYJU_4":
                                int.TryParse(str.Substring(str.Length - 1, 1), out val);
                                val--;
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHKYJU", DataManager))
                                    iCount++;
                                break;
                            case "GHFUDO_2":
                            case "GHFUDO_3":
                            case "GHFUDO_4":
                                int.TryParse(str.Substring(str.Length - 1, 1), out val);
                                val--;
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHFUDO", DataManager))
                                    iCount++;
                                break;
                        }
                    }
                    break;
                case "配当":
                    iCountCurrent = this.handDataGridView6.Rows.Count;
                    foreach (DataGridViewRow row in this.handDataGridView6.Rows)
                    {
                        str = (string)row.Cells[8].Value;
                        switch (str)
                        {
                            case "HAITOU":
                            case "HAITOU_1":
                            case "GHAITO_91":
                            case "NHAITO":
                                if (DataManager.T.Tables["HAITOU1"].Select("C19 <> 0").Length == 0)
                                    iCount++;
                                break;
                            case "GHAITO_92":  //支払調書等合計表の印刷
                            case "GHAITO_93":
                            case "GHAITO_94":
                                int.TryParse(str.Substring(str.Length - 1, 1), out val);
                                val--;
                                if (!HoteiUtility.Gokei_Check(val.ToString(), "GHAITO", DataManager))
                                    iCount++;
                                break;
                        }
                    }
                    break;
            }

            // A tab with no rows, or a tab text not matched above, gives 0 = 0 and is reported as
            // having nothing to show.
            if (iCount == iCountCurrent)
            {
                // 出力対象がない全選択
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fires for the form's own colour radio button, wired in InitializeComponent. The swap
        /// runs with isChecked_ left true, so switching back to monochrome can reapply the change
        /// filter.
        /// </summary>
        private void radioButtonGenhyoColor1_CheckedChanged(object sender, EventArgs e)
        {
            ChangeGenhyoColorID();
        }

        /// <summary>
        /// 現在選択中の色で帳票IDの変更
        /// </summary>
        private void ChangeGenhyoColorID(bool isChecked_ = true)
        {
            try
            {
                // The two lists pair by position: GENHYO_20 with GENHYO_20_C, GENHYO_16_H with
                // GENHYO_16_H_C, and SOKATU_0 with SOKATU_C.
                List<string> SYUTUTYOKUS = new List<string>() { "GENHYO_20", "GENHYO_16_H", "SOKATU_0" };
                List<string> HAIKOKU = new List<string>() { "GENHYO_20_C", "GENHYO_16_H_C", "SOKATU_C" };

                if (radioButtonGenhyoColor1.Checked)     //有色
                {
                    foreach (DataGridViewRow row in this.handDataGridViewGENHYO.Rows)
                    {
                        string cellValue = row.Cells[8].Value.ToString();
                        if (SYUTUTYOKUS.Contains(cellValue))
                        {
                            // SOKATU_0 becomes SOKATU_C rather than SOKATU_0_C; the other two IDs
                            // just gain the _C suffix.
                            string id = (cellValue == "SOKATU_0") ? "SOKATU_C" : string.Join("", new string[] { cellValue, "_C" });

                            row.Cells[8].Value = id;
                            // The selection and the detail setting are copied under the new ID and
                            // the old keys stay, so switching back finds its entries. If the old
                            // ID has no detail-setting key, the indexer throws and the empty catch
                            // ends the pass, leaving later rows unchanged.
                            RangeItems[id] = RangeItems[cellValue];
                            this.dicPrintRangeDetailSetting[id] = dicPrintRangeDetailSetting[cellValue];
                        }
                    }
                }
                else
                {
                    // _Cで終わっているものを白黒用のIDに戻す
                    foreach (DataGridViewRow row in this.handDataGridViewGENHYO.Rows)
                    {
                        string cellValue = row.Cells[8].Value.ToString();
                        if (HAIKOKU.Contains(cellValue))
                        {
                            // Replace removes every _C, so GENHYO_16_H_C becomes GENHYO_16_H;
                            // SOKATU_C is mapped to SOKATU_0 as a special case.
                            string id = (cellValue == "SOKATU_C") ? "SOKATU_0" : cellValue.Replace("_C", "");

                            row.Cells[8].Value = id;
                            RangeItems[id] = RangeItems[cellValue];
                            this.dicPrintRangeDetailSetting[id] = dicPrintRangeDetailSetting[cellValue];
                        }
                    }

                    // タブ変えなくても異動ありフィルタかけるのが親切なので
                    if (isChecked_ && IsChecked()) onCheck(true);
                }
            }
            catch
            {
            }
        }

        private void PrintHakushiDialogTeisei_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ×でも素直に保存して欲しい
            injiControl1.SetteiSave(this.DataManager);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Designer setup for the controls this class adds to the inherited layout: the TNONYU tab
        /// with its nine-column grid, which starts hidden until the Load handler shows it for
        /// X_NENBUN above 7, and the 印字設定 tab holding injiControl1 under a title label. The grid's
        /// columns, in order, are colour, style, title, three check boxes, the range button, a
        /// separate-sheet box and the ID, matching the row arrays added in Load. It also wires the
        /// Load, Shown, FormClosing, KeyDown, tab-change and colour-radio handlers.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("入力のある全ての帳票を選択します", Infragistics.Win.ToolTipImage.Default, "全選択", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.True);
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.tabPageTNONYU = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.handDataGridViewTNONYU = new Hand.Fendevio.Lambda.Print.HandDataGridView();
            this.dataGridViewDisableCheckBoxColumn41 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDisableCheckBoxColumn42 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableCheckBoxColumn43 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableCheckBoxColumn44 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableButtonColumn9 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableButtonColumn();
            this.dataGridViewDisableCheckBoxColumn45 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.injiControl1 = new InjiControl();
            this.labelTitle = new Infragistics.Win.Misc.UltraLabel();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrintList)).BeginInit();
            this.tabPrintList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxExceptColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tabPageGENHYO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).BeginInit();
            this.tabPrint.SuspendLayout();
            this.tabPagePrint.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCopies)).BeginInit();
            this.tabPageTNONYU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridViewTNONYU)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPrintList
            // 
            this.tabPrintList.Controls.Add(this.tabPageTNONYU);
            this.tabPrintList.Size = new System.Drawing.Size(618, 372);
            this.tabPrintList.TabPageMargins.ForceSerialization = true;
            ultraTab1.TabPage = this.tabPageTNONYU;
            ultraTab1.Text = "納入申告書";
            ultraTab1.Visible = false;
            this.tabPrintList.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            this.tabPrintList.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabPrintList_SelectedTabChanged);
            this.tabPrintList.Controls.SetChildIndex(this.tabPageTNONYU, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage7, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPageGENHYO, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage6, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage5, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage4, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage3, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage2, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.Size = new System.Drawing.Size(736, 333);
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(1, 38);
            this.tabPage2.Size = new System.Drawing.Size(616, 333);
            // 
            // tabPage3
            // 
            this.tabPage3.Size = new System.Drawing.Size(736, 333);
            // 
            // tabPage4
            // 
            this.tabPage4.Size = new System.Drawing.Size(736, 333);
            // 
            // tabPage5
            // 
            this.tabPage5.Size = new System.Drawing.Size(736, 333);
            // 
            // tabPage6
            // 
            this.tabPage6.Size = new System.Drawing.Size(736, 333);
            // 
            // ultraGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.Size = new System.Drawing.Size(736, 70);
            this.ultraGroupBox1.TabIndex = 0;
            // 
            // tabPageGENHYO
            // 
            this.tabPageGENHYO.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageGENHYO.Size = new System.Drawing.Size(736, 333);
            // 
            // tabPage7
            // 
            this.tabPage7.Size = new System.Drawing.Size(736, 333);
            // 
            // radioButtonGenhyoColor1
            // 
            this.radioButtonGenhyoColor1.TabIndex = 0;
            this.radioButtonGenhyoColor1.CheckedChanged += new System.EventHandler(this.radioButtonGenhyoColor1_CheckedChanged);
            // 
            // tabPrint
            // 
            this.tabPrint.Controls.Add(this.ultraTabPageControl1);
            this.tabPrint.Size = new System.Drawing.Size(764, 601);
            this.tabPrint.TabPageMargins.ForceSerialization = true;
            ultraTab2.TabPage = this.ultraTabPageControl1;
            ultraTab2.Text = "印字設定";
            this.tabPrint.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2});
            this.tabPrint.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabPrint_SelectedTabChanged);
            this.tabPrint.Controls.SetChildIndex(this.ultraTabPageControl1, 0);
            this.tabPrint.Controls.SetChildIndex(this.tabPagePrint, 0);
            // 
            // tabPagePrint
            // 
            this.tabPagePrint.Size = new System.Drawing.Size(622, 599);
            // 
            // buttonPrintOut
            // 
            this.buttonPrintOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // panel3
            // 
            this.panel3.Size = new System.Drawing.Size(618, 400);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonAllSelect
            // 
            this.buttonAllSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            ultraToolTipInfo1.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo1.ToolTipText = "入力のある全ての帳票を選択します";
            ultraToolTipInfo1.ToolTipTitle = "全選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonAllSelect, ultraToolTipInfo1);
            // 
            // buttonHelp
            // 
            ultraToolTipInfo2.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo2.ToolTipText = "ヘルプを表示します";
            ultraToolTipInfo2.ToolTipTitle = "ヘルプ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo2);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click_1);
            // 
            // HeaderFooter
            // 
            this.HeaderFooter.Size = new System.Drawing.Size(742, 599);
            // 
            // tabPageTNONYU
            // 
            this.tabPageTNONYU.Controls.Add(this.handDataGridViewTNONYU);
            this.tabPageTNONYU.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageTNONYU.Name = "tabPageTNONYU";
            this.tabPageTNONYU.Size = new System.Drawing.Size(736, 333);
            // 
            // handDataGridViewTNONYU
            // 
            this.handDataGridViewTNONYU.AllowUserToAddRows = false;
            this.handDataGridViewTNONYU.AllowUserToDeleteRows = false;
            this.handDataGridViewTNONYU.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridViewTNONYU.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.handDataGridViewTNONYU.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.handDataGridViewTNONYU.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewDisableCheckBoxColumn41,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewDisableCheckBoxColumn42,
            this.dataGridViewDisableCheckBoxColumn43,
            this.dataGridViewDisableCheckBoxColumn44,
            this.dataGridViewDisableButtonColumn9,
            this.dataGridViewDisableCheckBoxColumn45,
            this.dataGridViewTextBoxColumn27});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.handDataGridViewTNONYU.DefaultCellStyle = dataGridViewCellStyle2;
            this.handDataGridViewTNONYU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.handDataGridViewTNONYU.isHotei = false;
            this.handDataGridViewTNONYU.Location = new System.Drawing.Point(0, 0);
            this.handDataGridViewTNONYU.Margin = new System.Windows.Forms.Padding(4);
            this.handDataGridViewTNONYU.Name = "handDataGridViewTNONYU";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridViewTNONYU.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.handDataGridViewTNONYU.RowHeadersVisible = false;
            this.handDataGridViewTNONYU.RowTemplate.Height = 25;
            this.handDataGridViewTNONYU.ShowCellToolTips = false;
            this.handDataGridViewTNONYU.Size = new System.Drawing.Size(736, 333);
            this.handDataGridViewTNONYU.TabIndex = 4;
            // 
            // dataGridViewDisableCheckBoxColumn41
            // 
            this.dataGridViewDisableCheckBoxColumn41.HeaderText = "　カラー";
            this.dataGridViewDisableCheckBoxColumn41.Name = "dataGridViewDisableCheckBoxColumn41";
            this.dataGridViewDisableCheckBoxColumn41.Visible = false;
            this.dataGridViewDisableCheckBoxColumn41.Width = 70;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.HeaderText = "様式";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.Visible = false;
            this.dataGridViewTextBoxColumn25.Width = 150;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn26.HeaderText = "帳票名";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            // 
            // dataGridViewDisableCheckBoxColumn42
            // 
            this.dataGridViewDisableCheckBoxColumn42.HeaderText = "提出用";
            this.dataGridViewDisableCheckBoxColumn42.Name = "dataGridViewDisableCheckBoxColumn42";
            this.dataGridViewDisableCheckBoxColumn42.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn42.Width = 70;
            // 
            // dataGridViewDisableCheckBoxColumn43
            // 
            this.dataGridViewDisableCheckBoxColumn43.HeaderText = "入力用";
            this.dataGridViewDisableCheckBoxColumn43.Name = "dataGridViewDisableCheckBoxColumn43";
            this.dataGridViewDisableCheckBoxColumn43.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn43.Visible = false;
            this.dataGridViewDisableCheckBoxColumn43.Width = 70;
            // 
            // dataGridViewDisableCheckBoxColumn44
            // 
            this.dataGridViewDisableCheckBoxColumn44.HeaderText = "控　用";
            this.dataGridViewDisableCheckBoxColumn44.Name = "dataGridViewDisableCheckBoxColumn44";
            this.dataGridViewDisableCheckBoxColumn44.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn44.Visible = false;
            this.dataGridViewDisableCheckBoxColumn44.Width = 70;
            // 
            // dataGridViewDisableButtonColumn9
            // 
            this.dataGridViewDisableButtonColumn9.HeaderText = "選　択";
            this.dataGridViewDisableButtonColumn9.Name = "dataGridViewDisableButtonColumn9";
            this.dataGridViewDisableButtonColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableButtonColumn9.Text = "範囲指定";
            this.dataGridViewDisableButtonColumn9.UseColumnTextForButtonValue = true;
            this.dataGridViewDisableButtonColumn9.Visible = false;
            this.dataGridViewDisableButtonColumn9.Width = 80;
            // 
            // dataGridViewDisableCheckBoxColumn45
            // 
            this.dataGridViewDisableCheckBoxColumn45.HeaderText = "別　紙";
            this.dataGridViewDisableCheckBoxColumn45.Name = "dataGridViewDisableCheckBoxColumn45";
            this.dataGridViewDisableCheckBoxColumn45.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn45.Visible = false;
            this.dataGridViewDisableCheckBoxColumn45.Width = 70;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.HeaderText = "ID";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.Visible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.injiControl1);
            this.ultraTabPageControl1.Controls.Add(this.labelTitle);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(742, 599);
            // 
            // injiControl1
            // 
            this.injiControl1.AutoScroll = true;
            this.injiControl1.BackColor = System.Drawing.SystemColors.Control;
            this.injiControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.injiControl1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.injiControl1.Location = new System.Drawing.Point(0, 40);
            this.injiControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.injiControl1.Name = "injiControl1";
            this.injiControl1.Size = new System.Drawing.Size(742, 559);
            this.injiControl1.TabIndex = 3;
            // 
            // labelTitle
            // 
            appearance2.BackColor = System.Drawing.Color.Navy;
            appearance2.BackColor2 = System.Drawing.Color.White;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.FontData.BoldAsString = "True";
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.TextVAlignAsString = "Middle";
            this.labelTitle.Appearance = appearance2;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Drawing.Size(4, 0);
            this.labelTitle.Size = new System.Drawing.Size(742, 40);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "印字設定を行います";
            this.labelTitle.UseAppStyling = false;
            // 
            // PrintHakushiDialogTeisei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(764, 651);
            this.MinimumSize = new System.Drawing.Size(775, 580);
            this.Name = "PrintHakushiDialogTeisei";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintHakushiDialogTeisei_FormClosing);
            this.Load += new System.EventHandler(this.PrintHakushiDialog_Load);
            this.Shown += new System.EventHandler(this.PrintHakushiDialog_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PrintHakushiDialog_KeyDown);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrintList)).EndInit();
            this.tabPrintList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxExceptColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.tabPageGENHYO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).EndInit();
            this.tabPrint.ResumeLayout(false);
            this.tabPagePrint.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCopies)).EndInit();
            this.tabPageTNONYU.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridViewTNONYU)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
