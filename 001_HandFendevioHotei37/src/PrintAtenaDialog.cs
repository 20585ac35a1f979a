/*
 * Prints address text for one of five record kinds, either centred on envelopes or onto 12- or
 * 24-face label sheets, starting from a chosen face. On Load, each kind's table is read in VIEWIDX
 * order into a bool array in RangeItems, and its table name goes into DBTableName. Both are keyed
 * by the ID strings, which also serve as the target radio button texts and the range buttons' Tag
 * values. The range dialog edits those arrays. OnPrintOut passes the current target's array and
 * table to one of two nested DrawClass subclasses. Position offsets are read from PrinterConfig on
 * Load and written back on close or before printing when they differ, while honorific, paper and
 * label-count choices go into the shared ConfigManager setting.
 */
namespace Hand.Fendevio.Hotei37 {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinToolTip;
    using Hand.Fendevio;
    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Hand.Fendevio.Hotei37.Print;

    /// <summary>
    /// Print dialog for address output. The constructor fixes the base PrintMode to atena, and
    /// printing itself happens in the OnPrintOut override.
    /// </summary>
    public class PrintAtenaDialog : HandPrintDialogBase {

        /// <summary>
        /// 市町村民税に係る報告書（特別徴収義務者用）
        /// </summary>
        private const string ID_SHICHOSON = "市町村";
        /// <summary>
        /// 報酬、料金、契約金及び賞金の支払調書
        /// </summary>
        private const string ID_HOUSYU = "報酬・料金";
        /// <summary>
        /// 不動産の使用料等の支払調書
        /// </summary>
        private const string ID_SIYOU = "不動産の使用料等";
        /// <summary>
        /// 不動産等の譲受けの対価の支払調書
        /// </summary>
        private const string ID_YUZURIUKE = "不動産等の譲受け対価";
        /// <summary>
        /// 不動産等のあっせん手数料の支払調書
        /// </summary>
        private const string ID_ASSEN = "不動産等のあっせん手数料";

        /// <summary>
        /// 帳票ID,帳票印刷範囲テーブル
        /// </summary>
        private Hashtable RangeItems;
        /// <summary>
        /// 帳票ID,DB帳票テーブル名
        /// </summary>
        private Hashtable DBTableName;
        /// <summary>
        /// 帳票で操作するDB帳票ID
        /// </summary>
        private string Target {
            // Returns the Text of the checked target radio button, or an empty string if none is
            // checked; radioButtonShi starts checked in the designer. The result is used as a key
            // into RangeItems and DBTableName, so each button's Text must equal one of the ID_
            // constants.
            get {
                if (radioButtonShi.Checked) {
                    return radioButtonShi.Text;
                } else if (radioButtonHousyu.Checked) {
                    return radioButtonHousyu.Text;
                } else if (radioButtonSiyou.Checked) {
                    return radioButtonSiyou.Text;
                } else if (radioButtonYuzuriuke.Checked) {
                    return radioButtonYuzuriuke.Text;
                } else if (radioButtonAssen.Checked) {
                    return radioButtonAssen.Text;
                } else {
                    return "";
                }
            }
        }
        /// <summary>
        /// Backing field for DataManager; Load, buttonRange_Click and OnPrintOut all read their
        /// tables through it.
        /// </summary>
        private DataManager dataManager;
        /// <summary>
        /// データマネージャ
        /// </summary>
        public DataManager DataManager {
            get { return this.dataManager; }
            set {
                this.dataManager = value;
                // Must be set before showing the dialog. Load reads tables through DataManager,
                // and the base class gets its MessageMan and its DataManager (HOTEI066) from here.
                base.MessageMan = this.dataManager.MessageMan;
                base.DataManager = value;
            }
        }
        /// <summary>
        /// 位置調整値を更新
        /// </summary>
        public PointF PageLocation {
            // Offsets round-trip through the direction radio buttons and their editors. A negative
            // X means left and a positive X means right; a negative Y means up and a positive Y
            // means down. The editors only hold magnitudes from 0 to 150 in millimetres.
            get { return this.GetLocaiton(); }
            set { this.SetLocation(value); }
        }
        /// <summary>
        /// 位置調整値を更新
        /// </summary>
        /// <param name="location_">Xが左右、Yが上下調整値</param>
        private void SetLocation(PointF location_) {
            // An axis whose value is exactly 0 leaves its controls untouched. For example, (-2.5,
            // 1.0) checks Left with EditLeft 2.5 and Bottom with EditBottom 1.0.
            if (location_.X < 0) {
                // 左
                this.radioButtonLeft.Checked = true;
                this.EditLeft.Value = Math.Abs(location_.X);
            } else if (location_.X > 0) {
                // 右
                this.radioButtonRight.Checked = true;
                this.EditRight.Value = location_.X;       
            } 
            if (location_.Y < 0) {
                // 上
                this.radioButtonTop.Checked =true;
                this.EditTop.Value = Math.Abs(location_.Y);  
            } else if (location_.Y > 0) {
                // 下
                this.radioButtonBottom.Checked =true;
                this.EditBottom.Value = location_.Y;
            }
        }

        /// <summary>
        /// 位置調整値を返す
        /// </summary>
        /// <returns>位置調整値</returns>
        private PointF GetLocaiton() {
            // 左右調整値
            float margin_x = 0;
            if (this.radioButtonLeft.Checked) {
                // Only the checked side of each axis is read, and its sign is restored here. For
                // example, EditLeft 3.5 gives X = -3.5. If the text fails to parse, the TryParse
                // result is false and the offset becomes 0.
                margin_x = float.TryParse(this.EditLeft.Value.ToString(), out margin_x) ? -margin_x : 0;
            } else if (this.radioButtonRight.Checked) {
                margin_x = float.TryParse(this.EditRight.Value.ToString(), out margin_x) ? margin_x : 0;
            }

            // 上下調整値
            float margin_y = 0;
            // Same rule for the vertical axis: Top gives a negative Y and Bottom gives a positive
            // Y, so EditTop 2.0 with Top checked gives Y = -2.0.
            if (this.radioButtonTop.Checked) {
                margin_y = float.TryParse(this.EditTop.Value.ToString(), out margin_y) ? -margin_y : 0;
            } else if (this.radioButtonBottom.Checked) {
                margin_y = float.TryParse(this.EditBottom.Value.ToString(), out margin_y) ? margin_y : 0;
            }

            return new PointF(margin_x , margin_y);
        }

        /// <summary>
        /// InitializeComponent must run before PrintMode is set so the designer controls exist when
        /// the base class uses the mode.
        /// </summary>
        public PrintAtenaDialog() {
            this.InitializeComponent();
            base.PrintMode = PrintMode.atena;
        }

        /// <summary>
        /// Fixes the default and minimum sizes both directly and through the Utility helpers. The
        /// tab padding is scaled from a 96 DPI base: -20 at 96 DPI, and -25 at 120 DPI after the
        /// int cast.
        /// </summary>
        protected override void BeforeLoadFormSetting() {
            base.BeforeLoadFormSetting();
            this.MinimumSize = new Size(700, 570);
            this.Size = new Size(780, 570);
            Utility.FormMinimumSizeChange(this, new Size(700, 570));
            Utility.FormSizeChange(this, new Size(780, 570));
            float dpiX;
            Graphics g = Graphics.FromHwnd(this.Handle);
            dpiX = g.DpiX;
            this.tabPrint.TabPadding = new System.Drawing.Size(0, (int)(-20f * dpiX / 96));

            //HW9で、プリンタ選択ボックスとプロパティーボタンが、重なって見えてしまう不具合の対応
            //コンボボックスの幅をプロパティーボタンの左端に合わせる
            foreach (System.Windows.Forms.Control cnt in panelPrinter.Controls) {
                // Looks for the base class's property button by Name and narrows the printer combo
                // so it ends 6 pixels left of the button. For example, with the combo at Left 100
                // and the button at Left 580, the width becomes 474.
                if (cnt.Name == "buttonProperty") {
                    comboBoxPrinters.Width = cnt.Left - comboBoxPrinters.Left - 6;
                    break;
                }
            }
        }

        /// <summary>
        /// RangeItems and DBTableName are built here before anything else reads them;
        /// buttonRange_Click and OnPrintOut both depend on them. For each kind, index i in the bool
        /// array stands for the i-th row of that table sorted by VIEWIDX. Every later reader
        /// re-selects with the same sort so the indexes line up.
        /// </summary>
        private void PrintAtenaDialog_Load(object sender, EventArgs e) {
            // 対象テーブル
            this.RangeItems = new Hashtable();
            this.DBTableName = new Hashtable();
            // 市町村
            bool[] items1;
            this.DBTableName.Add(ID_SHICHOSON, "KSITYO1");
            DataRow[] rows = this.DataManager.T.Tables[(string)this.DBTableName[ID_SHICHOSON]].Select("", "VIEWIDX");
            items1 = new bool[rows.Length];
            for (int i = 0; i < items1.Length; i++) {
                // A 市町村 row starts selected only when its C18 is empty. The range dialog lists
                // rows with a non-empty C18 with an "eLTAX" suffix.
                items1[i] = rows[i]["C18"].ToString() == "";
            }
            this.RangeItems.Add(ID_SHICHOSON, items1);
            // 報酬
            bool[] items2;
            this.DBTableName.Add(ID_HOUSYU, "KJUKYU1");
            rows = this.DataManager.T.Tables[(string)this.DBTableName[ID_HOUSYU]].Select("", "VIEWIDX");
            items2 = new bool[rows.Length];
            for (int i = 0; i < items2.Length; i++) {
                // 報酬・料金 rows are selected through CheckHOUSYU, keyed by the row's C1 value, which
                // runs one query against HOUSYU1 per row.
                items2[i] = this.CheckHOUSYU((int)rows[i]["C1"]);
            }
            this.RangeItems.Add(ID_HOUSYU, items2);
            // 使用料
            bool[] items3;
            this.DBTableName.Add(ID_SIYOU, "SIYORY1");
            rows = this.DataManager.T.Tables[(string)this.DBTableName[ID_SIYOU]].Select("", "VIEWIDX");
            items3 = new bool[rows.Length];
            for (int i = 0; i < items3.Length; i++) {
                // The remaining three kinds cast each DataRow to its typed row class and decide
                // selection from that row's own amount columns.
                items3[i] = this.CheckSIYOU((DB.SIYORY1Row)rows[i]);
            }
            this.RangeItems.Add(ID_SIYOU, items3);
            //譲受け対価
            bool[] items4;
            this.DBTableName.Add(ID_YUZURIUKE,"YZRIUK1");
            rows = this.DataManager.T.Tables[(string)this.DBTableName[ID_YUZURIUKE]].Select("", "VIEWIDX");
            items4 = new bool[rows.Length];
            for (int i = 0; i < items4.Length; i++) {
                items4[i] = this.CheckYUZURIUKE((DB.YZRIUK1Row)rows[i]);
            }
            this.RangeItems.Add(ID_YUZURIUKE,items4);
            //あっせん手数料
            bool[] items5;
            this.DBTableName.Add(ID_ASSEN,"ASSENN1");
            rows = this.DataManager.T.Tables[(string)this.DBTableName[ID_ASSEN]].Select("", "VIEWIDX");
            items5 = new bool[rows.Length];
            for (int i = 0; i < items5.Length; i++) {
                items5[i] = this.CheckASSEN((DB.ASSENN1Row)rows[i]);
            }
            this.RangeItems.Add(ID_ASSEN,items5);

            //敬称の初期設定
            switch (ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo.ToString()) {
                case "1":
                    this.radioButtonOntyu.Checked = true;
                    break;
                case "2":
                    this.radioButtonTono.Checked = true;
                    break;
                case "3":
                    this.radioButtonSama.Checked = true;
                    break;
                default:
                    this.radioButtonNashi.Checked = true;
                    break;
            }

            //あて名印刷 用紙設定
            this.radioButtonHuutou.Checked = ConfigManager.GetInstance().Setting.HoteiSetting.PrintType == (int)TempiromiMode.White85 ? true : false;
            this.radioButtonLabel.Checked = ConfigManager.GetInstance().Setting.HoteiSetting.PrintType == (int)TempiromiMode.LabelSeal ? true : false;

            // ラベル12面・24面設定
            this.radioButton12men.Checked = ConfigManager.GetInstance().Setting.HoteiSetting.LabelMaisu == (int)LabelMaisu.Men12 ? true : false;
            this.radioButton24men.Checked = ConfigManager.GetInstance().Setting.HoteiSetting.LabelMaisu == (int)LabelMaisu.Men24 ? true : false;

            // 位置設定
            PrinterConfig config = new PrinterConfig(PrintMode.atena);
            this.PageLocation = config.PageLocation;

            this.SetTooltip(radioButtonHuutou, "「封筒」にあて名を印刷します", "封筒");
            this.SetTooltip(radioButtonLabel, "12面／24面の「ラベル用紙」にあて名を印刷します", "ラベル用紙");

            this.SetTooltip(radioButton12men, "12面（42.3×86.4mm／1面）のラベルシールに印刷を行います", "12面");
            this.SetTooltip(radioButton24men, "24面（33.9×70.0mm／1面）のラベルシールに印刷を行います", "24面");
            this.SetTooltip(handNumericEditorMime, "1枚目のラベルシールのどの面から印刷を行うのか指定してください", "面から印刷");

            this.SetTooltip(radioButtonTop, "印字位置調整を行います" + Environment.NewLine + "印刷時に印字位置がずれてしまう場合にご使用ください", "位置調整");
            this.SetTooltip(radioButtonBottom, "印字位置調整を行います" + Environment.NewLine + "印刷時に印字位置がずれてしまう場合にご使用ください", "位置調整");
            this.SetTooltip(radioButtonLeft, "印字位置調整を行います" + Environment.NewLine + "印刷時に印字位置がずれてしまう場合にご使用ください", "位置調整");
            this.SetTooltip(radioButtonRight, "印字位置調整を行います" + Environment.NewLine + "印刷時に印字位置がずれてしまう場合にご使用ください", "位置調整");

            // 敬称
            this.SetTooltip(radioButtonNashi, "あて先の氏名に付す「敬称」を選択してください", "敬称");
            this.SetTooltip(radioButtonOntyu, "あて先の氏名に付す「敬称」を選択してください", "敬称");
            this.SetTooltip(radioButtonTono, "あて先の氏名に付す「敬称」を選択してください", "敬称");
            this.SetTooltip(radioButtonSama, "あて先の氏名に付す「敬称」を選択してください", "敬称");

            // ツールチップ
            this.ultraToolTipManagerBase.Enabled = ConfigManager.GetInstance().Setting.IsTooltipShow;

            // ラベル印刷情報の切替
            LabelPrintEnableControl();

            // Forces the first label face as the starting point whatever the handlers above left
            // behind.
            this.handNumericEditorMime.Value = 1;
        }

        /// <summary>
        /// 報酬・料金の支払調書
        /// </summary>
        /// <param name="viewidx_">報酬・料金の支払調書のVIEWIDX</param>
        /// <returns>対象者がいる</returns>
        private bool CheckHOUSYU(int viewidx_) {
            DataRow[] rows;
            // Matches HOUSYU1 rows with this VIEWIDX where any of the six amount columns is
            // non-zero; the result is true when at least one row matches. The integer is formatted
            // straight into the filter expression.
            rows = this.DataManager.T.Tables["HOUSYU1"].Select(string.Format("VIEWIDX = {0} AND (C115 <> 0 OR C125 <> 0 OR C135 <> 0 OR C145 <> 0 OR C155 <> 0 OR C165 <> 0)", viewidx_), "VIEWIDX");
            return rows.Length != 0;
        }

        /// <summary>
        /// 不動産の使用料等の支払調書
        /// </summary>
        /// <param name="row_">DBレコード行</param>
        /// <returns>源泉徴収税額がある</returns>
        private bool CheckSIYOU(DB.SIYORY1Row row_) {
            // True when any of the five columns is non-zero. A row with all five at 0 starts
            // unselected and is listed as 支払なし.
            return row_.C25 != 0 || row_.C35 != 0 || row_.C45 != 0 || row_.C55 != 0 || row_.C65 != 0;
        }

        /// <summary>
        /// 不動産等の譲受けの対価の支払調書
        /// </summary>
        /// <param name="row_">DBレコード行</param>
        /// <returns>源泉徴収税額がある</returns>
        private bool CheckYUZURIUKE(DB.YZRIUK1Row row_) {
            // True when any of the three columns is non-zero.
            return row_.C30 != 0 || row_.C50 != 0 || row_.C70 != 0;
        }
        
        /// <summary>
        /// 不動産等のあっせん手数料の支払調書
        /// </summary>
        /// <param name="row_">DBレコード行</param>
        /// <returns>源泉徴収税額がある</returns>
        private bool CheckASSEN(DB.ASSENN1Row row_) {
            // True when either of the two columns is non-zero.
            return row_.C26 != 0 || row_.C36 != 0;
        }

        private void PrintAtenaDialog_Shown(object sender, EventArgs e) {
            // Restores the normal cursor once the dialog is on screen.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on every close, whether or not anything was printed, so edited offsets persist even
        /// after a cancel.
        /// </summary>
        private void PrintAtenaDialog_FormClosing(object sender, FormClosingEventArgs e) {
            // 調整値保存
            this.SavePageLocation();
        }

        /// <summary>
        /// 調整値保存
        /// </summary>
        private void SavePageLocation() {
            // ファイルから値取得
            PrinterConfig config = new PrinterConfig(PrintMode.atena);
            // 値に変更があれば保存
            if (this.PageLocation != config.PageLocation) {
                // Writes the file only when X or Y differs from the stored PointF, so an unchanged
                // dialog causes no save.
                config.PageLocation = this.PageLocation;
                config.Save();
            }
        }

        private void PrintAtenaDialog_KeyDown(object sender, KeyEventArgs e) {
            // F1 opens the same help as the help button.
            if (Keys.F1 == e.KeyCode) {
                this.buttonHelp_Click_1(sender, e);
            }
        }

        private void buttonHelp_Click_1(object sender, EventArgs e) {
            try {
                // Any exception from opening help is swallowed so the dialog stays usable.
                HoteiHelp.HelpMain(this.Name, 0, 1);
            } catch {
                // 開けないときは無視
            }
        }

        #region 調整値ラジオボタン
        private void radioButton_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Enter moves focus to the next control and Shift+Enter to the previous one. Only
                // exactly Shift counts as backward, and e.Handled stops further processing of the
                // key.
                bool forward = (e.Modifiers != Keys.Shift);
                this.SelectNextControl(this.ActiveControl, forward, true, true, true);
                e.Handled = true;
            }
        }

        #region 上下
        // 上
        private void radioButtonTop_CheckedChanged(object sender, EventArgs e) {
            // Top and Bottom share a group box, so checking one unchecks the other and both
            // handlers run. The unchecked side is disabled and reset to 0, so at most one
            // direction per axis ever holds a value.
            RadioButton radio = (RadioButton)sender;   // ラジオボタンを取得
            this.EditTop.Enabled = this.labelTop.Enabled = radio.Checked;
            if (!this.EditTop.Enabled)
                this.EditTop.Value = 0.0;  // 0にする
            this.ChangeTabStop(radio);   // タブストップを設定
        }

        // 下
        private void radioButtonBottom_CheckedChanged(object sender, EventArgs e) {
            // Same rule as for Top: unchecking Bottom disables its editor and label and zeroes its
            // value.
            RadioButton radio = (RadioButton)sender;   // ラジオボタンを取得
            this.EditBottom.Enabled = this.labelBottom.Enabled = radio.Checked;
            if (!this.EditBottom.Enabled)
                this.EditBottom.Value = 0.0;   // 0にする
            this.ChangeTabStop(radio);   // タブストップを設定
        }
        #endregion

        #region 左右
        // 左
        private void radioButtonLeft_CheckedChanged(object sender, EventArgs e) {
            // Left and Right share the horizontal group box and follow the same rule as Top and
            // Bottom.
            RadioButton radio = (RadioButton)sender;   // ラジオボタンを取得
            this.EditLeft.Enabled = this.labelLeft.Enabled = radio.Checked;
            if (!this.EditLeft.Enabled)
                this.EditLeft.Value = 0.0; // 0にする
            this.ChangeTabStop(radio);   // タブストップを設定
        }

        // 右
        private void radioButtonRight_CheckedChanged(object sender, EventArgs e) {
            // Same rule for Right: when it is unchecked, EditRight is disabled and reset to 0.
            RadioButton radio = (RadioButton)sender;   // ラジオボタンを取得
            this.EditRight.Enabled = this.labelRight.Enabled = radio.Checked;
            if (!this.EditRight.Enabled)
                this.EditRight.Value = 0.0;// 0にする

            this.ChangeTabStop(radio);   // タブストップを設定
        }
        #endregion
        #endregion

        /// <summary>
        /// Target radio buttons share one group box, so checking one unchecks the others. Only the
        /// chosen target's range button stays enabled; buttonRangeShi starts enabled and the other
        /// four start disabled in the designer.
        /// </summary>
        private void radioButtonShi_CheckedChanged(object sender, EventArgs e) {
            RadioButton radio = (RadioButton)sender;
            this.buttonRangeShi.Enabled = radio.Checked;
        }

        private void radioButtonHousyu_CheckedChanged(object sender, EventArgs e) {
            RadioButton radio = (RadioButton)sender;
            this.buttonRangeHousyu.Enabled = radio.Checked;
        }

        private void radioButtonSiyou_CheckedChanged(object sender, EventArgs e) {
            RadioButton radio = (RadioButton)sender;
            this.buttonRangeSiyou.Enabled = radio.Checked;
        }

        private void radioButtonYuzuriuke_CheckedChanged(object sender, EventArgs e) {
            RadioButton radio = (RadioButton)sender;
            this.buttonRangeYuzuriuke.Enabled = radio.Checked;
        }

        private void radioButtonAssen_CheckedChanged(object sender, EventArgs e) {
            RadioButton radio = (RadioButton)sender;
            this.buttonRangeAssen.Enabled = radio.Checked;
        }

        /// <summary>
        /// Unchecking each direction button fires its handler, which disables and zeroes the editor
        /// and clears TabStop through ChangeTabStop. TabStop is then restored on Top and Left so
        /// each group can still be reached with Tab. Any exception here is swallowed.
        /// </summary>
        private void DefaultAdjust() {
            try {
                //自動で上下左右を0に戻す
                radioButtonTop.Checked = false;
                radioButtonBottom.Checked = false;
                radioButtonLeft.Checked = false;
                radioButtonRight.Checked = false;

                EditTop.Value = 0.0;
                EditBottom.Value = 0.0;
                EditLeft.Value = 0.0;
                EditRight.Value = 0.0;

                radioButtonTop.TabStop = radioButtonLeft.TabStop = true;
            } catch { }
        }

        /// <summary>
        /// あて名印刷・用紙選択切替
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonHuutou_CheckedChanged(object sender, EventArgs e) {
            //ラベル印刷を行うコントロール切替
            this.LabelPrintEnableControl();

            // Only radioButtonHuutou is wired to this handler. CheckedChanged fires both when it
            // is checked and when it is unchecked, so choosing ラベル用紙 also runs this code and
            // stores LabelSeal.
            if (this.radioButtonHuutou.Checked)
            {
                //用紙選択時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.PrintType = (int)TempiromiMode.White85;
            }

            if (this.radioButtonLabel.Checked)
            {
                //用紙選択時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.PrintType = (int)TempiromiMode.LabelSeal;
            }
            //自動で上下左右を0に戻す
            DefaultAdjust();
        }

        /// <summary>
        /// ラベル面数指定切替
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton12men_CheckedChanged(object sender, EventArgs e){
            //ラベル印刷時の開始面の上限設定
            this.MimeMaxControl();

            if (this.radioButton12men.Checked)
            {
                //面数選択時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.LabelMaisu = (int)LabelMaisu.Men12;
            }

            if (this.radioButton24men.Checked)
            {
                //面数選択時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.LabelMaisu = (int)LabelMaisu.Men24;
            }
        
        }

        /// <summary>
        /// ラベル面数指定切替
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton24men_CheckedChanged(object sender, EventArgs e){
            //ラベル印刷時の開始面の上限設定
            this.MimeMaxControl();

            if (this.radioButton12men.Checked)
            {
                //面数選択時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.LabelMaisu = (int)LabelMaisu.Men12;
            }
            if (this.radioButton24men.Checked)
            {
                //面数選択時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.LabelMaisu = (int)LabelMaisu.Men24;
            }
        }

        /// <summary>
        /// ラベル印刷を行うコントロール切替
        /// </summary>
        private void LabelPrintEnableControl()
        {
            // The label group, holding face count and start face, is enabled only when envelopes
            // are not selected.
            if (this.radioButtonHuutou.Checked)
            {
                this.ultraGroupBoxLabelPrint.Enabled = false;
            }
            else
            {
                this.ultraGroupBoxLabelPrint.Enabled = true;
            }
        }

        private void MimeMaxControl()
        { 
            // Caps the start face at the face count and resets it to 1. For example, face 20
            // chosen on 24-face labels cannot survive a switch to 12-face labels.
            if (this.radioButton12men.Checked)
            {
                this.handNumericEditorMime.MaxValue = 12;
            }
            else
            {
                this.handNumericEditorMime.MaxValue = 24;
            }
            this.handNumericEditorMime.Value = 1;
        }

        /// <summary>
        /// 渡されたラジオボタンの同じ階層を走査して、
        /// 指定されたラジオボタンのみタブストップをTrueにします
        /// </summary>
        /// <param name="radioButton">対象のラジオボタン</param>
        private void ChangeTabStop(RadioButton radioButton) {
            // Walks the radio buttons that share the parent container. Only the given button keeps
            // TabStop, and only if it is checked. When it is unchecked, every sibling radio loses
            // TabStop, which is why DefaultAdjust restores Top and Left.
            foreach (Control cnt in radioButton.Parent.Controls) {
                // 対象のコントロールがラジオボタンかどうか
                if (cnt is RadioButton) {
                    if (radioButton.Checked && cnt == radioButton) // 調整値を変更したラジオボタンならタブストップをTrue
                        cnt.TabStop = true;
                    else
                        cnt.TabStop = false;
                }
            }
        }

        /// <summary>
        /// The clicked button's Tag is used as the ID key, so it must equal an ID_ constant to find
        /// a table name and a selection array. The dialog receives a display list built parallel to
        /// the bool array. The edited array replaces the stored one only when the user presses OK.
        /// </summary>
        private void buttonRange_Click(object sender, EventArgs e) {
            using (HoteiPrintRangeDialogAtena dialog = new HoteiPrintRangeDialogAtena()) {
                dialog.IsMinimumSizeChange = true;
                dialog.CustomMinimumSize = new Size(490, 470);
                
                dialog.ID = ((Infragistics.Win.Misc.UltraButton)sender).Tag.ToString();
                switch (dialog.ID) {
                    case ID_SHICHOSON:
                    case ID_HOUSYU:
                    case ID_SIYOU:
                    case ID_YUZURIUKE:
                    case ID_ASSEN:
                        dialog.Title = string.Format("{0} あて名印刷", dialog.ID);
                        break;
                    default:
                        dialog.Title = "あて名印刷";
                        break;
                }
                dialog.Letter = string.Format("印刷する{0}を選択してください。", dialog.ID);
                bool[] items = (bool[])this.RangeItems[dialog.ID];
                ArrayList list = new ArrayList();
                DataRow[] rows = this.DataManager.T.Tables[this.DBTableName[dialog.ID].ToString()].Select("", "VIEWIDX");
                // The list box is disabled when the table has no rows.
                dialog.listBoxNames.Enabled = (items.Length != 0);
                // Reads rows[i] for every index of the array built on Load, so the table's row
                // count must not have changed since then.
                for (int i = 0; i < items.Length; i++) {
                    switch (dialog.ID) {
                        case ID_SHICHOSON:
                            // When C18 is set, C11 is padded to 20 and tagged eLTAX. Otherwise the
                            // break leaves only the switch, and the shared list.Add of C11 after
                            // it runs.
                            if (rows[i]["C18"].ToString() != "") {
                                list.Add(PrintHakushiDialog.SetHalfSpace(rows[i]["C11"].ToString(), 20) + "   eLTAX");
                                continue;
                            }
                            break;
                        case ID_HOUSYU:
                            // For the other four kinds the label is C15, padded to 44 and tagged
                            // 支払なし when the row has no qualifying amounts. Each case ends with
                            // continue, which skips the shared list.Add of C11.
                            if (this.CheckHOUSYU((int)rows[i]["C1"])) {
                                list.Add(rows[i]["C15"]);
                                continue;
                            } else {
                                list.Add(PrintHakushiDialog.SetHalfSpace(rows[i]["C15"].ToString(), 44) + "   支払なし");
                                continue;
                            }
                        case ID_SIYOU:
                            if (this.CheckSIYOU((DB.SIYORY1Row)rows[i])) {
                                list.Add(rows[i]["C15"]);
                                continue;
                            } else {
                                list.Add(PrintHakushiDialog.SetHalfSpace(rows[i]["C15"].ToString(), 44) + "   支払なし");
                                continue;
                            }
                        case ID_YUZURIUKE:
                            if (this.CheckYUZURIUKE((DB.YZRIUK1Row)rows[i])) {
                                list.Add(rows[i]["C15"]);
                                continue;
                            } else {
                                list.Add(PrintHakushiDialog.SetHalfSpace(rows[i]["C15"].ToString(), 44) + "   支払なし");
                                continue;
                            }
                        case ID_ASSEN:
                            if (this.CheckASSEN((DB.ASSENN1Row)rows[i])) {
                                list.Add(rows[i]["C15"]);
                                continue;
                            } else {
                                list.Add(PrintHakushiDialog.SetHalfSpace(rows[i]["C15"].ToString(), 44) + "   支払なし");
                                continue;
                            }
                        default:
                            list.Add(rows[i]["C15"]);
                            continue;
                    }
                    list.Add(rows[i]["C11"]);
                }
                dialog.RangeItems = items;
                dialog.StringItems = list;
                list.Clear();
                if (dialog.ShowDialog() == DialogResult.OK) {
                    // Only an OK result replaces the stored selection for this ID.
                    this.RangeItems[dialog.ID] = dialog.RangeItems;
                }
            }
        }

        /// <summary>
        /// Returns -2 when the current target has no selected row, -1 when the document reports an
        /// abort, and 0 otherwise.
        /// </summary>
        protected override int OnPrintOut() {
            // 印刷対象確認
            bool target = false;
            bool[] items = (bool[])this.RangeItems[this.Target];
            // Scans the whole array; any single true value is enough to print.
            for (int i = 0; i < items.Length; ++i) {
                if (items[i]) {
                    target = true;
                }
            }
            // 印刷対象ある
            if (target) {
                // 調整値保存
                this.SavePageLocation();
                //パブリックプロパティと帳票プロパティを、プリントドキュメントに合わせる
                using (HandDocument doc = new HandDocument()) {
                    doc.PrintMode = PrintMode.atena;
                    // For example, 市町村 on this form gives "市町村（あて名印刷）".
                    doc.DocumentName = string.Format("{0}（{1}）", this.Target, this.Text);
                    doc.PrinterSettings.PrinterName = this.Printer.PrinterName;
                    // The printer name is set first, and then the whole PrinterSettings object is
                    // replaced by the chosen printer's settings.
                    doc.PrinterSettings = this.Printer.PrinterSettings;
                    doc.PaperRect = this.Printer.PaperRect;
                    doc.PrintableRect = this.Printer.PrintableRect;

                    // 封筒印刷 ：封筒が選択されている場合
                    if (this.radioButtonHuutou.Checked) {
                        //印字クラスのセット
                        DrawATENA draw = new DrawATENA();
                        draw.ID = this.Target;
                        // Exactly one honorific radio is checked, so Keisyo gets one value. Every
                        // non-empty choice carries a leading space so it sits apart from the name.
                        if (this.radioButtonNashi.Checked) {
                            draw.Keisyo = "";
                        }
                        if (this.radioButtonOntyu.Checked) {
                            draw.Keisyo = " 御中";
                        }
                        if (this.radioButtonTono.Checked) {
                            draw.Keisyo = " 殿";
                        }
                        if (this.radioButtonSama.Checked) {
                            draw.Keisyo = " 様";
                        }

                        // The setter copies the array and counts pages at one envelope per
                        // selected row. Because of the copy, the flags cleared while printing do
                        // not empty RangeItems, and the dialog can print again with the same
                        // selection.
                        draw.SelectedViewIdx = (bool[])this.RangeItems[draw.ID];//選択された帳票の情報を印字クラスにセット
                        // The setter re-sorts the table by VIEWIDX so the row positions match the
                        // indexes of the selection array.
                        draw.DataTable = this.DataManager.T.Tables[(string)this.DBTableName[draw.ID]];
                        draw.TargetFlags = 1;
                        doc.DrawClassList.Add(draw);
                    } else {
                        //印字クラスのセット
                        DrawATENA_Label draw = new DrawATENA_Label(this.radioButton12men.Checked ? "ATHENA_0" : "ATHENA_1", "HoteiPrn37.dll",this.DataManager);
                        // The setter replaces any value of 0 or less with 1.
                        draw.StartIndex = int.Parse(this.handNumericEditorMime.Value.ToString());
                        // Must be set before SetPrintData, which reads both StartIndex and
                        // LabelPrintCount to pad the rows and count pages.
                        draw.LabelPrintCount = this.radioButton12men.Checked ? 12 : 24;
                        draw.ID = this.Target;
                        if (this.radioButtonNashi.Checked) {
                            draw.Keisyo = "";
                        }
                        if (this.radioButtonOntyu.Checked) {
                            draw.Keisyo = " 御中";
                        }
                        if (this.radioButtonTono.Checked) {
                            draw.Keisyo = " 殿";
                        }
                        if (this.radioButtonSama.Checked) {
                            draw.Keisyo = " 様";
                        }

                        draw.SetPrintData((bool[])this.RangeItems[draw.ID], this.DataManager.T.Tables[(string)this.DBTableName[draw.ID]]);
                        draw.TargetFlags = 1;
                        doc.DrawClassList.Add(draw);
                    }

                    //印刷するごとにページ番号を最初からにする
                    doc.DefaultPageSettings.PrinterSettings.PrintRange = PrintRange.AllPages;

                    doc.Print();
                    // IsAbort is read after Print returns and becomes -1 for the caller.
                    return doc.IsAbort ? -1 : 0;
                }
            } else {
                return -2;
            }
        }

        /// <summary>
        /// The four honorific handlers are identical. Each fires on its own button's check and
        /// uncheck, and writes the code of whichever button is checked after the change into the
        /// in-memory setting.
        /// </summary>
        private void radioButtonNashi_CheckedChanged(object sender, EventArgs e){
            if (this.radioButtonNashi.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.NASHI;
            }
            if (this.radioButtonOntyu.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.ONTYU;
            }
            if (this.radioButtonTono.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.TONO;
            }
            if (this.radioButtonSama.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.SAMA;
            }
        }

        /// <summary>
        /// Same body as the 無し handler; only the triggering button differs.
        /// </summary>
        private void radioButtonOntyu_CheckedChanged(object sender, EventArgs e){
            if (this.radioButtonNashi.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.NASHI;
            }
            if (this.radioButtonOntyu.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.ONTYU;
            }
            if (this.radioButtonTono.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.TONO;
            }
            if (this.radioButtonSama.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.SAMA;
            }
        }

        /// <summary>
        /// Same body as the 無し handler.
        /// </summary>
        private void radioButtonTono_CheckedChanged(object sender, EventArgs e){
            if (this.radioButtonNashi.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.NASHI;
            }
            if (this.radioButtonOntyu.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.ONTYU;
            }
            if (this.radioButtonTono.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.TONO;
            }
            if (this.radioButtonSama.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.SAMA;
            }
        }

        /// <summary>
        /// Same body as the 無し handler.
        /// </summary>
        private void radioButtonSama_CheckedChanged(object sender, EventArgs e){
            if (this.radioButtonNashi.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.NASHI;
            }
            if (this.radioButtonOntyu.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.ONTYU;
            }
            if (this.radioButtonTono.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.TONO;
            }
            if (this.radioButtonSama.Checked)
            {
                //敬称指定時、設定ファイルに保存しない！！！ 
                ConfigManager.GetInstance().Setting.HoteiSetting.Keisyo = (int)CONFIG.HoteiSetting.KeisyoType.SAMA;
            }
        }

        #region デザイナ
        private IContainer components = null;

        /// <summary>
        /// Releases the designer component container before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Default checks are 市町村, 無し, 12面 and 封筒; the offset editors accept 0 to
        /// 150 with one decimal; the start-face editor starts at 1 with a maximum of 12. ラベル用紙 has
        /// no CheckedChanged handler, so its changes reach the code through 封筒's handler.
        /// </summary>
        private void InitializeComponent() {
            UltraToolTipInfo ultraToolTipInfo1 = new UltraToolTipInfo("入力のある全ての帳票を選択します", ToolTipImage.Default, "全選択", DefaultableBoolean.True);
            UltraToolTipInfo ultraToolTipInfo2 = new UltraToolTipInfo("ヘルプを表示します", ToolTipImage.Default, "ヘルプ", DefaultableBoolean.True);
            UltraToolTipInfo ultraToolTipInfo3 = new UltraToolTipInfo("入力のある控用の帳票を選択します", ToolTipImage.Default, "控用選択", DefaultableBoolean.True);
            UltraToolTipInfo ultraToolTipInfo4 = new UltraToolTipInfo("入力のある提出用の帳票を選択します", ToolTipImage.Default, "提出用選択", DefaultableBoolean.True);
            UltraToolTipInfo ultraToolTipInfo5 = new UltraToolTipInfo("使用するプリンタを選択してください", ToolTipImage.Default, "使用するプリンタ", DefaultableBoolean.True);
            UltraToolTipInfo ultraToolTipInfo6 = new UltraToolTipInfo("印字位置調整を行います\r\n印刷した時に印字位置がずれてしまう場合にご使用ください", ToolTipImage.Default, "印字位置調整", DefaultableBoolean.True);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.ultraGroupBoxLR = new UltraGroupBox();
            this.EditRight = new HandNumericEditor();
            this.EditLeft = new HandNumericEditor();
            this.labelRight = new Label();
            this.radioButtonRight = new RadioButton();
            this.labelLeft = new Label();
            this.radioButtonLeft = new RadioButton();
            this.ultraGroupBoxTB = new UltraGroupBox();
            this.EditBottom = new HandNumericEditor();
            this.EditTop = new HandNumericEditor();
            this.labelBottom = new Label();
            this.radioButtonBottom = new RadioButton();
            this.labelTop = new Label();
            this.radioButtonTop = new RadioButton();
            this.ultraGroupBox4 = new UltraGroupBox();
            this.radioButtonAssen = new RadioButton();
            this.buttonRangeAssen = new UltraButton();
            this.radioButtonYuzuriuke = new RadioButton();
            this.buttonRangeYuzuriuke = new UltraButton();
            this.radioButtonSiyou = new RadioButton();
            this.buttonRangeSiyou = new UltraButton();
            this.radioButtonHousyu = new RadioButton();
            this.buttonRangeHousyu = new UltraButton();
            this.radioButtonShi = new RadioButton();
            this.buttonRangeShi = new UltraButton();
            this.ultraGroupBox1 = new UltraGroupBox();
            this.radioButtonSama = new RadioButton();
            this.radioButtonTono = new RadioButton();
            this.radioButtonOntyu = new RadioButton();
            this.radioButtonNashi = new RadioButton();
            this.panel7 = new Panel();
            this.ultraGroupBoxLabelPrint = new UltraGroupBox();
            this.handNumericEditorMime = new HandNumericEditor();
            this.radioButton24men = new RadioButton();
            this.label2 = new Label();
            this.radioButton12men = new RadioButton();
            this.ultraGroupBox3 = new UltraGroupBox();
            this.radioButtonLabel = new RadioButton();
            this.radioButtonHuutou = new RadioButton();
            ((ISupportInitialize)(this.tabPrint)).BeginInit();
            this.tabPrint.SuspendLayout();
            this.tabPagePrint.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.groupBoxCopies)).BeginInit();
            this.panelPrinter.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.ultraGroupBoxLR)).BeginInit();
            this.ultraGroupBoxLR.SuspendLayout();
            ((ISupportInitialize)(this.EditRight)).BeginInit();
            ((ISupportInitialize)(this.EditLeft)).BeginInit();
            ((ISupportInitialize)(this.ultraGroupBoxTB)).BeginInit();
            this.ultraGroupBoxTB.SuspendLayout();
            ((ISupportInitialize)(this.EditBottom)).BeginInit();
            ((ISupportInitialize)(this.EditTop)).BeginInit();
            ((ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panel7.SuspendLayout();
            ((ISupportInitialize)(this.ultraGroupBoxLabelPrint)).BeginInit();
            this.ultraGroupBoxLabelPrint.SuspendLayout();
            ((ISupportInitialize)(this.handNumericEditorMime)).BeginInit();
            ((ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPrint
            // 
            this.tabPrint.InterRowSpacing = new DefaultableInteger(-20);
            this.tabPrint.InterTabSpacing = new DefaultableInteger(0);
            this.tabPrint.Margin = new Padding(0);
            this.tabPrint.MaxVisibleTabRows = 1;
            this.tabPrint.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.Default;
            this.tabPrint.TabPadding = new Size(0, -20);
            this.tabPrint.TabPageMargins.Bottom = 0;
            this.tabPrint.TabPageMargins.Left = 0;
            this.tabPrint.TabPageMargins.Right = 0;
            this.tabPrint.TabPageMargins.Top = 0;
            this.tabPrint.TabStop = false;
            // 
            // tabPagePrint
            // 
            this.tabPagePrint.Location = new Point(1, 1);
            this.tabPagePrint.Size = new Size(762, 491);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ultraGroupBox1);
            this.panel3.Controls.Add(this.ultraGroupBox4);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.ultraGroupBox3);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(2, 160);
            this.panel3.Size = new Size(758, 310);
            // 
            // buttonAllSelect
            // 
            ultraToolTipInfo1.Enabled = DefaultableBoolean.True;
            ultraToolTipInfo1.ToolTipText = "入力のある全ての帳票を選択します";
            ultraToolTipInfo1.ToolTipTitle = "全選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonAllSelect, ultraToolTipInfo1);
            // 
            // buttonHelp
            // 
            ultraToolTipInfo2.Enabled = DefaultableBoolean.True;
            ultraToolTipInfo2.ToolTipText = "ヘルプを表示します";
            ultraToolTipInfo2.ToolTipTitle = "ヘルプ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo2);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click_1);
            // 
            // groupBoxCopies
            // 
            this.groupBoxCopies.Location = new Point(605, 0);
            this.groupBoxCopies.Size = new Size(153, 154);
            this.groupBoxCopies.Visible = false;
            // 
            // HeaderFooter
            // 
            this.HeaderFooter.Size = new Size(762, 491);
            // 
            // buttonHikaeSelect
            // 
            this.buttonHikaeSelect.Location = new Point(-1329, 10);
            ultraToolTipInfo3.Enabled = DefaultableBoolean.True;
            ultraToolTipInfo3.ToolTipText = "入力のある控用の帳票を選択します";
            ultraToolTipInfo3.ToolTipTitle = "控用選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHikaeSelect, ultraToolTipInfo3);
            // 
            // buttonTeishutsuSelect
            // 
            ultraToolTipInfo4.Enabled = DefaultableBoolean.True;
            ultraToolTipInfo4.ToolTipText = "入力のある提出用の帳票を選択します";
            ultraToolTipInfo4.ToolTipTitle = "提出用選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonTeishutsuSelect, ultraToolTipInfo4);
            // 
            // panelPrinter
            // 
            this.panelPrinter.Size = new Size(599, 43);
            // 
            // panel2
            // 
            this.panel2.Size = new Size(758, 158);
            // 
            // comboBoxPrinters
            // 
            this.comboBoxPrinters.Size = new Size(472, 28);
            ultraToolTipInfo5.Enabled = DefaultableBoolean.True;
            ultraToolTipInfo5.ToolTipText = "使用するプリンタを選択してください";
            ultraToolTipInfo5.ToolTipTitle = "使用するプリンタ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.comboBoxPrinters, ultraToolTipInfo5);
            // 
            // buttonAdjust
            // 
            this.buttonAdjust.Size = new Size(476, 30);
            ultraToolTipInfo6.Enabled = DefaultableBoolean.True;
            ultraToolTipInfo6.ToolTipText = "印字位置調整を行います\r\n印刷した時に印字位置がずれてしまう場合にご使用ください";
            ultraToolTipInfo6.ToolTipTitle = "印字位置調整";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonAdjust, ultraToolTipInfo6);
            // 
            // ultraGroupBoxLR
            // 
            appearance1.BackColor = Color.Transparent;
            this.ultraGroupBoxLR.Appearance = appearance1;
            this.ultraGroupBoxLR.Controls.Add(this.EditRight);
            this.ultraGroupBoxLR.Controls.Add(this.EditLeft);
            this.ultraGroupBoxLR.Controls.Add(this.labelRight);
            this.ultraGroupBoxLR.Controls.Add(this.radioButtonRight);
            this.ultraGroupBoxLR.Controls.Add(this.labelLeft);
            this.ultraGroupBoxLR.Controls.Add(this.radioButtonLeft);
            this.ultraGroupBoxLR.Dock = DockStyle.Fill;
            this.ultraGroupBoxLR.Location = new Point(440, 0);
            this.ultraGroupBoxLR.Margin = new Padding(2);
            this.ultraGroupBoxLR.Name = "ultraGroupBoxLR";
            this.ultraGroupBoxLR.Size = new Size(318, 94);
            this.ultraGroupBoxLR.TabIndex = 2;
            this.ultraGroupBoxLR.Text = "左右位置調整";
            this.ultraGroupBoxLR.UseAppStyling = false;
            // 
            // EditRight
            // 
            this.EditRight.AlwaysInEditMode = true;
            this.EditRight.Enabled = false;
            this.EditRight.ImeMode = ImeMode.Off;
            this.EditRight.Location = new Point(112, 58);
            this.EditRight.Margin = new Padding(4);
            this.EditRight.MaskInput = "{double:3.1}";
            this.EditRight.MaxValue = 150;
            this.EditRight.MinValue = 0;
            this.EditRight.Name = "EditRight";
            this.EditRight.NumericType = NumericType.Double;
            this.EditRight.PromptChar = ' ';
            this.EditRight.RightToLeft = RightToLeft.Yes;
            this.EditRight.Size = new Size(76, 29);
            this.EditRight.TabIndex = 3;
            this.EditRight.UseAppStyling = false;
            // 
            // EditLeft
            // 
            this.EditLeft.AlwaysInEditMode = true;
            this.EditLeft.Enabled = false;
            this.EditLeft.ImeMode = ImeMode.Off;
            this.EditLeft.Location = new Point(112, 24);
            this.EditLeft.Margin = new Padding(4);
            this.EditLeft.MaskInput = "{double:3.1}";
            this.EditLeft.MaxValue = 150;
            this.EditLeft.MinValue = 0;
            this.EditLeft.Name = "EditLeft";
            this.EditLeft.NumericType = NumericType.Double;
            this.EditLeft.PromptChar = ' ';
            this.EditLeft.RightToLeft = RightToLeft.Yes;
            this.EditLeft.Size = new Size(76, 29);
            this.EditLeft.TabIndex = 2;
            this.EditLeft.UseAppStyling = false;
            // 
            // labelRight
            // 
            this.labelRight.AutoSize = true;
            this.labelRight.Enabled = false;
            this.labelRight.Location = new Point(197, 62);
            this.labelRight.Margin = new Padding(4, 0, 4, 0);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new Size(33, 20);
            this.labelRight.TabIndex = 5;
            this.labelRight.Text = "mm";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new Point(33, 60);
            this.radioButtonRight.Margin = new Padding(4);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new Size(53, 24);
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.TabStop = true;
            this.radioButtonRight.Text = "右へ";
            this.radioButtonRight.UseVisualStyleBackColor = true;
            this.radioButtonRight.CheckedChanged += new EventHandler(this.radioButtonRight_CheckedChanged);
            this.radioButtonRight.KeyDown += new KeyEventHandler(this.radioButton_KeyDown);
            // 
            // labelLeft
            // 
            this.labelLeft.AutoSize = true;
            this.labelLeft.Enabled = false;
            this.labelLeft.Location = new Point(197, 28);
            this.labelLeft.Margin = new Padding(4, 0, 4, 0);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new Size(33, 20);
            this.labelLeft.TabIndex = 2;
            this.labelLeft.Text = "mm";
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new Point(33, 26);
            this.radioButtonLeft.Margin = new Padding(4);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new Size(53, 24);
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.Text = "左へ";
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            this.radioButtonLeft.CheckedChanged += new EventHandler(this.radioButtonLeft_CheckedChanged);
            this.radioButtonLeft.KeyDown += new KeyEventHandler(this.radioButton_KeyDown);
            // 
            // ultraGroupBoxTB
            // 
            appearance2.BackColor = Color.Transparent;
            this.ultraGroupBoxTB.Appearance = appearance2;
            this.ultraGroupBoxTB.Controls.Add(this.EditBottom);
            this.ultraGroupBoxTB.Controls.Add(this.EditTop);
            this.ultraGroupBoxTB.Controls.Add(this.labelBottom);
            this.ultraGroupBoxTB.Controls.Add(this.radioButtonBottom);
            this.ultraGroupBoxTB.Controls.Add(this.labelTop);
            this.ultraGroupBoxTB.Controls.Add(this.radioButtonTop);
            this.ultraGroupBoxTB.Dock = DockStyle.Left;
            this.ultraGroupBoxTB.Location = new Point(202, 0);
            this.ultraGroupBoxTB.Margin = new Padding(2);
            this.ultraGroupBoxTB.Name = "ultraGroupBoxTB";
            this.ultraGroupBoxTB.Size = new Size(238, 94);
            this.ultraGroupBoxTB.TabIndex = 1;
            this.ultraGroupBoxTB.Text = "上下位置調整";
            this.ultraGroupBoxTB.UseAppStyling = false;
            // 
            // EditBottom
            // 
            this.EditBottom.AlwaysInEditMode = true;
            this.EditBottom.Enabled = false;
            this.EditBottom.ImeMode = ImeMode.Off;
            this.EditBottom.Location = new Point(112, 58);
            this.EditBottom.Margin = new Padding(4);
            this.EditBottom.MaskInput = "{double:3.1}";
            this.EditBottom.MaxValue = 150;
            this.EditBottom.MinValue = 0;
            this.EditBottom.Name = "EditBottom";
            this.EditBottom.NumericType = NumericType.Double;
            this.EditBottom.PromptChar = ' ';
            this.EditBottom.RightToLeft = RightToLeft.Yes;
            this.EditBottom.Size = new Size(76, 29);
            this.EditBottom.TabIndex = 3;
            this.EditBottom.UseAppStyling = false;
            // 
            // EditTop
            // 
            this.EditTop.AlwaysInEditMode = true;
            this.EditTop.Enabled = false;
            this.EditTop.ImeMode = ImeMode.Off;
            this.EditTop.Location = new Point(112, 24);
            this.EditTop.Margin = new Padding(4);
            this.EditTop.MaskInput = "{double:3.1}";
            this.EditTop.MaxValue = 150;
            this.EditTop.MinValue = 0;
            this.EditTop.Name = "EditTop";
            this.EditTop.NumericType = NumericType.Double;
            this.EditTop.PromptChar = ' ';
            this.EditTop.RightToLeft = RightToLeft.Yes;
            this.EditTop.Size = new Size(76, 29);
            this.EditTop.TabIndex = 2;
            this.EditTop.UseAppStyling = false;
            // 
            // labelBottom
            // 
            this.labelBottom.AutoSize = true;
            this.labelBottom.Enabled = false;
            this.labelBottom.Location = new Point(196, 62);
            this.labelBottom.Margin = new Padding(4, 0, 4, 0);
            this.labelBottom.Name = "labelBottom";
            this.labelBottom.Size = new Size(33, 20);
            this.labelBottom.TabIndex = 5;
            this.labelBottom.Text = "mm";
            // 
            // radioButtonBottom
            // 
            this.radioButtonBottom.AutoSize = true;
            this.radioButtonBottom.Location = new Point(33, 60);
            this.radioButtonBottom.Margin = new Padding(4);
            this.radioButtonBottom.Name = "radioButtonBottom";
            this.radioButtonBottom.Size = new Size(53, 24);
            this.radioButtonBottom.TabIndex = 1;
            this.radioButtonBottom.TabStop = true;
            this.radioButtonBottom.Text = "下へ";
            this.radioButtonBottom.UseVisualStyleBackColor = true;
            this.radioButtonBottom.CheckedChanged += new EventHandler(this.radioButtonBottom_CheckedChanged);
            this.radioButtonBottom.KeyDown += new KeyEventHandler(this.radioButton_KeyDown);
            // 
            // labelTop
            // 
            this.labelTop.AutoSize = true;
            this.labelTop.Enabled = false;
            this.labelTop.Location = new Point(196, 28);
            this.labelTop.Margin = new Padding(4, 0, 4, 0);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new Size(33, 20);
            this.labelTop.TabIndex = 2;
            this.labelTop.Text = "mm";
            // 
            // radioButtonTop
            // 
            this.radioButtonTop.AutoSize = true;
            this.radioButtonTop.Location = new Point(33, 26);
            this.radioButtonTop.Margin = new Padding(4);
            this.radioButtonTop.Name = "radioButtonTop";
            this.radioButtonTop.Size = new Size(53, 24);
            this.radioButtonTop.TabIndex = 0;
            this.radioButtonTop.TabStop = true;
            this.radioButtonTop.Text = "上へ";
            this.radioButtonTop.UseVisualStyleBackColor = true;
            this.radioButtonTop.CheckedChanged += new EventHandler(this.radioButtonTop_CheckedChanged);
            this.radioButtonTop.KeyDown += new KeyEventHandler(this.radioButton_KeyDown);
            // 
            // ultraGroupBox4
            // 
            appearance3.BackColor = Color.Transparent;
            this.ultraGroupBox4.Appearance = appearance3;
            this.ultraGroupBox4.Controls.Add(this.radioButtonAssen);
            this.ultraGroupBox4.Controls.Add(this.buttonRangeAssen);
            this.ultraGroupBox4.Controls.Add(this.radioButtonYuzuriuke);
            this.ultraGroupBox4.Controls.Add(this.buttonRangeYuzuriuke);
            this.ultraGroupBox4.Controls.Add(this.radioButtonSiyou);
            this.ultraGroupBox4.Controls.Add(this.buttonRangeSiyou);
            this.ultraGroupBox4.Controls.Add(this.radioButtonHousyu);
            this.ultraGroupBox4.Controls.Add(this.buttonRangeHousyu);
            this.ultraGroupBox4.Controls.Add(this.radioButtonShi);
            this.ultraGroupBox4.Controls.Add(this.buttonRangeShi);
            this.ultraGroupBox4.Dock = DockStyle.Top;
            this.ultraGroupBox4.Location = new Point(0, 140);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new Size(758, 119);
            this.ultraGroupBox4.TabIndex = 2;
            this.ultraGroupBox4.Text = "印刷対象";
            this.ultraGroupBox4.UseAppStyling = false;
            // 
            // radioButtonAssen
            // 
            this.radioButtonAssen.AutoSize = true;
            this.radioButtonAssen.Location = new Point(33, 87);
            this.radioButtonAssen.Margin = new Padding(4);
            this.radioButtonAssen.Name = "radioButtonAssen";
            this.radioButtonAssen.Size = new Size(183, 24);
            this.radioButtonAssen.TabIndex = 8;
            this.radioButtonAssen.Text = "不動産等のあっせん手数料";
            this.radioButtonAssen.UseVisualStyleBackColor = true;
            this.radioButtonAssen.CheckedChanged += new EventHandler(this.radioButtonAssen_CheckedChanged);
            // 
            // buttonRangeAssen
            // 
            this.buttonRangeAssen.Enabled = false;
            this.buttonRangeAssen.Location = new Point(230, 84);
            this.buttonRangeAssen.Margin = new Padding(0);
            this.buttonRangeAssen.Name = "buttonRangeAssen";
            this.buttonRangeAssen.Size = new Size(105, 30);
            this.buttonRangeAssen.TabIndex = 9;
            this.buttonRangeAssen.Tag = "不動産等のあっせん手数料";
            this.buttonRangeAssen.Text = "範囲指定(&S)...";
            this.buttonRangeAssen.Click += new EventHandler(this.buttonRange_Click);
            // 
            // radioButtonYuzuriuke
            // 
            this.radioButtonYuzuriuke.AutoSize = true;
            this.radioButtonYuzuriuke.Location = new Point(364, 54);
            this.radioButtonYuzuriuke.Margin = new Padding(4);
            this.radioButtonYuzuriuke.Name = "radioButtonYuzuriuke";
            this.radioButtonYuzuriuke.Size = new Size(157, 24);
            this.radioButtonYuzuriuke.TabIndex = 6;
            this.radioButtonYuzuriuke.Text = "不動産等の譲受け対価";
            this.radioButtonYuzuriuke.UseVisualStyleBackColor = true;
            this.radioButtonYuzuriuke.CheckedChanged += new EventHandler(this.radioButtonYuzuriuke_CheckedChanged);
            // 
            // buttonRangeYuzuriuke
            // 
            this.buttonRangeYuzuriuke.Enabled = false;
            this.buttonRangeYuzuriuke.Location = new Point(537, 51);
            this.buttonRangeYuzuriuke.Margin = new Padding(0);
            this.buttonRangeYuzuriuke.Name = "buttonRangeYuzuriuke";
            this.buttonRangeYuzuriuke.Size = new Size(105, 30);
            this.buttonRangeYuzuriuke.TabIndex = 7;
            this.buttonRangeYuzuriuke.Tag = "不動産等の譲受け対価";
            this.buttonRangeYuzuriuke.Text = "範囲指定(&S)...";
            this.buttonRangeYuzuriuke.Click += new EventHandler(this.buttonRange_Click);
            // 
            // radioButtonSiyou
            // 
            this.radioButtonSiyou.AutoSize = true;
            this.radioButtonSiyou.Location = new Point(33, 54);
            this.radioButtonSiyou.Margin = new Padding(4);
            this.radioButtonSiyou.Name = "radioButtonSiyou";
            this.radioButtonSiyou.Size = new Size(131, 24);
            this.radioButtonSiyou.TabIndex = 4;
            this.radioButtonSiyou.Text = "不動産の使用料等";
            this.radioButtonSiyou.UseVisualStyleBackColor = true;
            this.radioButtonSiyou.CheckedChanged += new EventHandler(this.radioButtonSiyou_CheckedChanged);
            // 
            // buttonRangeSiyou
            // 
            this.buttonRangeSiyou.Enabled = false;
            this.buttonRangeSiyou.Location = new Point(230, 51);
            this.buttonRangeSiyou.Margin = new Padding(0);
            this.buttonRangeSiyou.Name = "buttonRangeSiyou";
            this.buttonRangeSiyou.Size = new Size(105, 30);
            this.buttonRangeSiyou.TabIndex = 5;
            this.buttonRangeSiyou.Tag = "不動産の使用料等";
            this.buttonRangeSiyou.Text = "範囲指定(&S)...";
            this.buttonRangeSiyou.Click += new EventHandler(this.buttonRange_Click);
            // 
            // radioButtonHousyu
            // 
            this.radioButtonHousyu.AutoSize = true;
            this.radioButtonHousyu.Location = new Point(364, 22);
            this.radioButtonHousyu.Margin = new Padding(4);
            this.radioButtonHousyu.Name = "radioButtonHousyu";
            this.radioButtonHousyu.Size = new Size(92, 24);
            this.radioButtonHousyu.TabIndex = 2;
            this.radioButtonHousyu.Text = "報酬・料金";
            this.radioButtonHousyu.UseVisualStyleBackColor = true;
            this.radioButtonHousyu.CheckedChanged += new EventHandler(this.radioButtonHousyu_CheckedChanged);
            // 
            // buttonRangeHousyu
            // 
            this.buttonRangeHousyu.Enabled = false;
            this.buttonRangeHousyu.Location = new Point(537, 18);
            this.buttonRangeHousyu.Margin = new Padding(0);
            this.buttonRangeHousyu.Name = "buttonRangeHousyu";
            this.buttonRangeHousyu.Size = new Size(105, 30);
            this.buttonRangeHousyu.TabIndex = 3;
            this.buttonRangeHousyu.Tag = "報酬・料金";
            this.buttonRangeHousyu.Text = "範囲指定(&S)...";
            this.buttonRangeHousyu.Click += new EventHandler(this.buttonRange_Click);
            // 
            // radioButtonShi
            // 
            this.radioButtonShi.AutoSize = true;
            this.radioButtonShi.Checked = true;
            this.radioButtonShi.Location = new Point(33, 22);
            this.radioButtonShi.Margin = new Padding(4);
            this.radioButtonShi.Name = "radioButtonShi";
            this.radioButtonShi.Size = new Size(66, 24);
            this.radioButtonShi.TabIndex = 0;
            this.radioButtonShi.TabStop = true;
            this.radioButtonShi.Text = "市町村";
            this.radioButtonShi.UseVisualStyleBackColor = true;
            this.radioButtonShi.CheckedChanged += new EventHandler(this.radioButtonShi_CheckedChanged);
            // 
            // buttonRangeShi
            // 
            this.buttonRangeShi.Location = new Point(230, 18);
            this.buttonRangeShi.Margin = new Padding(0);
            this.buttonRangeShi.Name = "buttonRangeShi";
            this.buttonRangeShi.Size = new Size(105, 30);
            this.buttonRangeShi.TabIndex = 1;
            this.buttonRangeShi.Tag = "市町村";
            this.buttonRangeShi.Text = "範囲指定(&S)...";
            this.buttonRangeShi.Click += new EventHandler(this.buttonRange_Click);
            // 
            // ultraGroupBox1
            // 
            appearance4.BackColor = Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance4;
            this.ultraGroupBox1.Controls.Add(this.radioButtonSama);
            this.ultraGroupBox1.Controls.Add(this.radioButtonTono);
            this.ultraGroupBox1.Controls.Add(this.radioButtonOntyu);
            this.ultraGroupBox1.Controls.Add(this.radioButtonNashi);
            this.ultraGroupBox1.Dock = DockStyle.Top;
            this.ultraGroupBox1.Location = new Point(0, 259);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new Size(758, 46);
            this.ultraGroupBox1.TabIndex = 3;
            this.ultraGroupBox1.Text = "敬称";
            this.ultraGroupBox1.UseAppStyling = false;
            // 
            // radioButtonSama
            // 
            this.radioButtonSama.AutoSize = true;
            this.radioButtonSama.Location = new Point(321, 20);
            this.radioButtonSama.Name = "radioButtonSama";
            this.radioButtonSama.Size = new Size(40, 24);
            this.radioButtonSama.TabIndex = 3;
            this.radioButtonSama.Text = "様";
            this.radioButtonSama.UseVisualStyleBackColor = true;
            this.radioButtonSama.CheckedChanged += new EventHandler(this.radioButtonSama_CheckedChanged);
            // 
            // radioButtonTono
            // 
            this.radioButtonTono.AutoSize = true;
            this.radioButtonTono.Location = new Point(223, 20);
            this.radioButtonTono.Name = "radioButtonTono";
            this.radioButtonTono.Size = new Size(40, 24);
            this.radioButtonTono.TabIndex = 2;
            this.radioButtonTono.Text = "殿";
            this.radioButtonTono.UseVisualStyleBackColor = true;
            this.radioButtonTono.CheckedChanged += new EventHandler(this.radioButtonTono_CheckedChanged);
            // 
            // radioButtonOntyu
            // 
            this.radioButtonOntyu.AutoSize = true;
            this.radioButtonOntyu.Location = new Point(127, 20);
            this.radioButtonOntyu.Name = "radioButtonOntyu";
            this.radioButtonOntyu.Size = new Size(53, 24);
            this.radioButtonOntyu.TabIndex = 1;
            this.radioButtonOntyu.Text = "御中";
            this.radioButtonOntyu.UseVisualStyleBackColor = true;
            this.radioButtonOntyu.CheckedChanged += new EventHandler(this.radioButtonOntyu_CheckedChanged);
            // 
            // radioButtonNashi
            // 
            this.radioButtonNashi.AutoSize = true;
            this.radioButtonNashi.Checked = true;
            this.radioButtonNashi.Location = new Point(33, 20);
            this.radioButtonNashi.Name = "radioButtonNashi";
            this.radioButtonNashi.Size = new Size(53, 24);
            this.radioButtonNashi.TabIndex = 0;
            this.radioButtonNashi.TabStop = true;
            this.radioButtonNashi.Text = "無し";
            this.radioButtonNashi.UseVisualStyleBackColor = true;
            this.radioButtonNashi.CheckedChanged += new EventHandler(this.radioButtonNashi_CheckedChanged);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.ultraGroupBoxLR);
            this.panel7.Controls.Add(this.ultraGroupBoxTB);
            this.panel7.Controls.Add(this.ultraGroupBoxLabelPrint);
            this.panel7.Dock = DockStyle.Top;
            this.panel7.Location = new Point(0, 46);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(758, 94);
            this.panel7.TabIndex = 1;
            // 
            // ultraGroupBoxLabelPrint
            // 
            appearance5.BackColor = Color.Transparent;
            this.ultraGroupBoxLabelPrint.Appearance = appearance5;
            this.ultraGroupBoxLabelPrint.Controls.Add(this.handNumericEditorMime);
            this.ultraGroupBoxLabelPrint.Controls.Add(this.radioButton24men);
            this.ultraGroupBoxLabelPrint.Controls.Add(this.label2);
            this.ultraGroupBoxLabelPrint.Controls.Add(this.radioButton12men);
            this.ultraGroupBoxLabelPrint.Dock = DockStyle.Left;
            this.ultraGroupBoxLabelPrint.Location = new Point(0, 0);
            this.ultraGroupBoxLabelPrint.Margin = new Padding(2);
            this.ultraGroupBoxLabelPrint.Name = "ultraGroupBoxLabelPrint";
            this.ultraGroupBoxLabelPrint.Size = new Size(202, 94);
            this.ultraGroupBoxLabelPrint.TabIndex = 0;
            this.ultraGroupBoxLabelPrint.Text = "ラベル印刷";
            this.ultraGroupBoxLabelPrint.UseAppStyling = false;
            // 
            // handNumericEditorMime
            // 
            this.handNumericEditorMime.AlwaysInEditMode = true;
            this.handNumericEditorMime.ImeMode = ImeMode.Off;
            this.handNumericEditorMime.Location = new Point(33, 55);
            this.handNumericEditorMime.Margin = new Padding(4);
            this.handNumericEditorMime.MaskInput = "nnnn";
            this.handNumericEditorMime.MaxValue = 12;
            this.handNumericEditorMime.MinValue = 1D;
            this.handNumericEditorMime.Name = "handNumericEditorMime";
            this.handNumericEditorMime.PromptChar = ' ';
            this.handNumericEditorMime.RightToLeft = RightToLeft.Yes;
            this.handNumericEditorMime.Size = new Size(56, 29);
            this.handNumericEditorMime.TabIndex = 2;
            this.handNumericEditorMime.UseAppStyling = false;
            this.handNumericEditorMime.Value = 1;
            // 
            // radioButton24men
            // 
            this.radioButton24men.AutoSize = true;
            this.radioButton24men.Location = new Point(111, 26);
            this.radioButton24men.Margin = new Padding(4);
            this.radioButton24men.Name = "radioButton24men";
            this.radioButton24men.Size = new Size(56, 24);
            this.radioButton24men.TabIndex = 1;
            this.radioButton24men.Text = "24面";
            this.radioButton24men.UseVisualStyleBackColor = true;
            this.radioButton24men.CheckedChanged += new EventHandler(this.radioButton24men_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(97, 60);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "面から印刷";
            // 
            // radioButton12men
            // 
            this.radioButton12men.AutoSize = true;
            this.radioButton12men.Checked = true;
            this.radioButton12men.Location = new Point(33, 26);
            this.radioButton12men.Margin = new Padding(4);
            this.radioButton12men.Name = "radioButton12men";
            this.radioButton12men.Size = new Size(56, 24);
            this.radioButton12men.TabIndex = 0;
            this.radioButton12men.TabStop = true;
            this.radioButton12men.Text = "12面";
            this.radioButton12men.UseVisualStyleBackColor = true;
            this.radioButton12men.CheckedChanged += new EventHandler(this.radioButton12men_CheckedChanged);
            // 
            // ultraGroupBox3
            // 
            appearance6.BackColor = Color.Transparent;
            this.ultraGroupBox3.Appearance = appearance6;
            this.ultraGroupBox3.Controls.Add(this.radioButtonLabel);
            this.ultraGroupBox3.Controls.Add(this.radioButtonHuutou);
            this.ultraGroupBox3.Dock = DockStyle.Top;
            this.ultraGroupBox3.Location = new Point(0, 0);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new Size(758, 46);
            this.ultraGroupBox3.TabIndex = 0;
            this.ultraGroupBox3.Text = "印刷用紙";
            this.ultraGroupBox3.UseAppStyling = false;
            // 
            // radioButtonLabel
            // 
            this.radioButtonLabel.AutoSize = true;
            this.radioButtonLabel.Location = new Point(127, 20);
            this.radioButtonLabel.Name = "radioButtonLabel";
            this.radioButtonLabel.Size = new Size(92, 24);
            this.radioButtonLabel.TabIndex = 1;
            this.radioButtonLabel.Text = "ラベル用紙";
            this.radioButtonLabel.UseVisualStyleBackColor = true;
            // 
            // radioButtonHuutou
            // 
            this.radioButtonHuutou.AutoSize = true;
            this.radioButtonHuutou.Checked = true;
            this.radioButtonHuutou.Location = new Point(33, 20);
            this.radioButtonHuutou.Name = "radioButtonHuutou";
            this.radioButtonHuutou.Size = new Size(53, 24);
            this.radioButtonHuutou.TabIndex = 0;
            this.radioButtonHuutou.TabStop = true;
            this.radioButtonHuutou.Text = "封筒";
            this.radioButtonHuutou.UseVisualStyleBackColor = true;
            this.radioButtonHuutou.CheckedChanged += new EventHandler(this.radioButtonHuutou_CheckedChanged);
            // 
            // PrintAtenaDialog
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.ClientSize = new Size(764, 543);
            this.Cursor = Cursors.Default;
            this.Name = "PrintAtenaDialog";
            this.Text = "あて名印刷";
            this.FormClosing += new FormClosingEventHandler(this.PrintAtenaDialog_FormClosing);
            this.Load += new EventHandler(this.PrintAtenaDialog_Load);
            this.Shown += new EventHandler(this.PrintAtenaDialog_Shown);
            this.KeyDown += new KeyEventHandler(this.PrintAtenaDialog_KeyDown);
            ((ISupportInitialize)(this.tabPrint)).EndInit();
            this.tabPrint.ResumeLayout(false);
            this.tabPagePrint.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((ISupportInitialize)(this.groupBoxCopies)).EndInit();
            this.panelPrinter.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.ultraGroupBoxLR)).EndInit();
            this.ultraGroupBoxLR.ResumeLayout(false);
            this.ultraGroupBoxLR.PerformLayout();
            ((ISupportInitialize)(this.EditRight)).EndInit();
            ((ISupportInitialize)(this.EditLeft)).EndInit();
            ((ISupportInitialize)(this.ultraGroupBoxTB)).EndInit();
            this.ultraGroupBoxTB.ResumeLayout(false);
            this.ultraGroupBoxTB.PerformLayout();
            ((ISupportInitialize)(this.EditBottom)).EndInit();
            ((ISupportInitialize)(this.EditTop)).EndInit();
            ((ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.panel7.ResumeLayout(false);
            ((ISupportInitialize)(this.ultraGroupBoxLabelPrint)).EndInit();
            this.ultraGroupBoxLabelPrint.ResumeLayout(false);
            this.ultraGroupBoxLabelPrint.PerformLayout();
            ((ISupportInitialize)(this.handNumericEditorMime)).EndInit();
            ((ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private UltraGroupBox ultraGroupBoxLR;
        private Label labelRight;
        private RadioButton radioButtonRight;
        private Label labelLeft;
        private RadioButton radioButtonLeft;
        private UltraGroupBox ultraGroupBoxTB;
        private Label labelBottom;
        private RadioButton radioButtonBottom;
        private Label labelTop;
        private RadioButton radioButtonTop;
        private UltraGroupBox ultraGroupBox4;
        private RadioButton radioButtonHousyu;
        protected UltraButton buttonRangeHousyu;
        private RadioButton radioButtonShi;
        protected UltraButton buttonRangeShi;
        /// <summary>
        /// These editors hold only non-negative magnitudes; the sign comes from which direction
        /// radio is checked.
        /// </summary>
        private HandNumericEditor EditRight;
        private HandNumericEditor EditLeft;
        private HandNumericEditor EditBottom;
        private HandNumericEditor EditTop;
        private RadioButton radioButtonAssen;
        protected UltraButton buttonRangeAssen;
        private RadioButton radioButtonYuzuriuke;
        protected UltraButton buttonRangeYuzuriuke;
        private RadioButton radioButtonSiyou;
        protected UltraButton buttonRangeSiyou;
        private UltraGroupBox ultraGroupBox1;
        private RadioButton radioButtonSama;
        private RadioButton radioButtonTono;
        private RadioButton radioButtonOntyu;
        private RadioButton radioButtonNashi;
        private Panel panel7;
        private UltraGroupBox ultraGroupBoxLabelPrint;
        private HandNumericEditor handNumericEditorMime;
        private RadioButton radioButton24men;
        private Label label2;
        private RadioButton radioButton12men;
        private UltraGroupBox ultraGroupBox3;
        private RadioButton radioButtonLabel;
        private RadioButton radioButtonHuutou;
        #endregion
        
        /// <summary>
        ///封筒あて名用DrawClass
        /// </summary>
        private class DrawATENA : DrawClass {
            
            /// <summary>
            /// ID of the record kind, used both in the draw item's field name and in the switch in
            /// JokenPrint.
            /// </summary>
            private string id;
            /// <summary>
            /// 帳票のID
            /// </summary>
            public string ID {
                get { return this.id; }
                // Each assignment appends another draw item through SetID, so ID is meant to be
                // set once per instance.
                set { this.SetID(value); }
            }

            private bool[] selectedViewIdx;
            /// <summary>
            /// ダイアログで選ばれたデータのViewIdx
            /// </summary>
            public bool[] SelectedViewIdx {
                // The getter exposes the working copy, which GetDataRowNo clears entry by entry
                // during printing.
                get { return this.selectedViewIdx; }
                set { this.SetSelectedViewIdx(value); }
            }
            
            private string keisyo;

            public string Keisyo {
                get { return this.keisyo; }
                set { this.keisyo = value; }
            }
            
            /// <summary>
            /// 印字するデータテーブル
            /// </summary>
            public DataTable DataTable {
                // Write-only; the setter stores the sorted rows in DataRows instead of keeping the
                // table.
                set { this.SetDatatable(value); }
            }

            public DrawATENA() {
                // Hooks the base DrawClass callbacks: one chooses which data row to print next,
                // and the other fills in the text and position of each draw item.
                this.onDataRowNo += new DataRowNo(this.GetDataRowNo);
                this.onJudgeJyoken += new judgeJyoken(this.JokenPrint);
            }

            /// <summary>
            /// 印字クラスの制御IDを指定
            /// </summary>
            /// <param name="value_">帳票のID</param>
            private void SetID(string value_) {
                // Builds one string item in 4 mm Mincho at the top-left alignment, marked as
                // conditional so JokenPrint is called for it. The field name "<ID>" is serialized
                // into DrawItems and later stripped of its angle brackets to recover the ID.
                this.id = value_;
                OutRecClass outrec = new OutRecClass();
                outrec.Code = DrawCode.String;
                outrec.Font = new Font("ＭＳ 明朝", 4, FontStyle.Regular, GraphicsUnit.Millimeter);
                outrec.Position.Alignment = StringAlignment.Near;
                outrec.Position.LineAlignment = StringAlignment.Near;
                outrec.Target.提出用 = true;
                outrec.Jyoken.条件あり = true;
                // 中央に置く 75 x 20 ミリの枠に収める
                outrec.IsFit = true;
                outrec.FieldName = new FieldNameClass("<" + value_ + ">");
                this.DrawItems.Add(outrec.ToString());
            }
            
            /// <summary>
            /// 印字するParameterRowを取得
            /// </summary>
            /// <param name="items_">ダイアログで選ばれたデータのViewIdx</param>
            private void SetSelectedViewIdx(bool[] items_) {
                // Copies the selection and counts true entries as the page total. For example,
                // {true, false, true} gives MaxPageNo 2.
                this.selectedViewIdx = new bool[items_.Length];
                int maxPageNo = 0;
                for (int i = 0; i < this.selectedViewIdx.Length; i++) {
                    this.selectedViewIdx[i] = items_[i];
                    if (this.selectedViewIdx[i]) {
                        ++maxPageNo;
                    }
                }
                this.MaxPageNo = maxPageNo;
            }

            /// <summary>
            /// 印字するデータテーブルを指定
            /// </summary>
            /// <param name="value_">印字するデータテーブル</param>
            private void SetDatatable(DataTable value_) {
                // All rows go into a single group, DataRows[0], in VIEWIDX order.
                this.DataRows = new DataRow[1][];
                this.DataRows[0] = value_.Select("", "VIEWIDX");
            }

            /// <summary>
            /// 印字対象のDataRow番号を取得
            /// </summary>
            /// <returns></returns>
            private int GetDataRowNo() {
                // Returns the 1-based position of the first still-set flag and clears that flag,
                // so successive calls walk the selected rows in order. For {true, false, true} the
                // calls return 1, then 3, then 1 once nothing is left.
                for (int i = 0; i < this.SelectedViewIdx.Length; i++) {
                    if (this.SelectedViewIdx[i]) {
                        this.SelectedViewIdx[i] = false;
                        return i + 1;
                    }
                }
                return 1;
            }

            /// <summary>
            /// 条件式で印字範囲の指定
            /// </summary>
            /// <param name="outrec_">帳票にひとつの印字要素</param>
            /// <param name="dm_">DataManager</param>
            /// <param name="recno_">コンテンツ内の種別</param>
            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
                // 配置基準をページの真ん中にする
                outrec_.Range = new RectangleF(((this.PrintableRect.Width * 0.254F) - 75) / 2, ((this.PrintableRect.Height * 0.254F) - 20) / 2, 75, 20);

                // 一般タイプあて名印刷
                switch (outrec_.FieldName.ToString().TrimStart('<').TrimEnd('>')) {
                    case ID_SHICHOSON:
                        outrec_.Text = new string[3];
                        // The three spaces make Substring(0, 3) work even for a short or empty
                        // C12. For example, "12" gives "12 " before the dash and C13.
                        outrec_.Text[0] = string.Format("〒{0}－{1}", (this.DataRows[0][recno_]["C12"] + "   ").Substring(0, 3), this.DataRows[0][recno_]["C13"]);
                        outrec_.Text[1] = string.Format("{0}", this.DataRows[0][recno_]["C15"]);
                        outrec_.Text[2] = string.Format("{0}", this.DataRows[0][recno_]["C14"] + this.Keisyo);
                        break;
                    case ID_HOUSYU:
                    case ID_SIYOU:
                    case ID_YUZURIUKE:
                    case ID_ASSEN:
                        outrec_.Text = new string[3];
                        outrec_.Text[0] = string.Format("〒{0}－{1}", (this.DataRows[0][recno_]["C12"] + "   ").Substring(0, 3), this.DataRows[0][recno_]["C13"]);
                        // For these four kinds C14 goes through ConvertMultiLineData with
                        // arguments 2 and 41 as the middle lines, and C15 plus the honorific is
                        // the last line; 市町村 uses the two columns the other way round.
                        outrec_.Text[1] = Utility.ConvertMultiLineData(this.DataRows[0][recno_]["C14"].ToString(), 2, 41);
                        outrec_.Text[2] = string.Format("{0}", this.DataRows[0][recno_]["C15"] + this.Keisyo);
                        break;
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// ラベル面付け印刷連続印刷あて名用DrawClass
        /// </summary>
        private class DrawATENA_Label : DrawClass {
            /// <summary>
            /// The label layout comes from the base constructor. Only the conditional callback is
            /// hooked, because rows are found by face position rather than by GetDataRowNo.
            /// </summary>
            public DrawATENA_Label(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_) {
                this.onJudgeJyoken += new DrawClass.judgeJyoken(this.JokenPrint);
            }

            private string keisyo;
            public string Keisyo{
                get { return this.keisyo; }
                set { this.keisyo = value; }
            }

            /// <summary>
            /// 1-based face on the first sheet where printing begins; values of 0 or less become 1.
            /// </summary>
            private int startIndex = 1;
            public int StartIndex {
                get { return this.startIndex; }
                set { this.startIndex = value > 0 ? value : 1; }
            }

            /// <summary>
            /// Faces per sheet, 12 or 24. It sets the page count and the per-page offset in
            /// JokenPrint, and it picks the size and position adjustments.
            /// </summary>
            private int labelPrintCount = 12;
            public int LabelPrintCount {
                get { return this.labelPrintCount; }
                set { this.labelPrintCount = value; }
            }

            /// <summary>
            /// 印刷用レコード生成（開始位置までのダミーレコードを含む）
            /// </summary>
            /// <param name="printTable_"></param>
            /// <param name="dataRow_"></param>
            /// <param name="index_"></param>
            /// <param name="isEmpty_"></param>
            private void SetTableNewRow(DataTable printTable_, DataRow dataRow_, int index_, bool isEmpty_) {
                // Copies the four text columns of a source row, or blanks them for a padding row.
                // VIEWIDX receives the consecutive print position.
                DataRow dr = printTable_.NewRow();
                dr.BeginEdit();
                dr["VIEWIDX"] = index_;
                if (isEmpty_) {
                    dr["C12"] = "";
                    dr["C13"] = "";
                    dr["C14"] = "";
                    dr["C15"] = "";
                } else {
                    dr["C12"] = dataRow_["C12"].ToString();
                    dr["C13"] = dataRow_["C13"].ToString();
                    dr["C14"] = dataRow_["C14"].ToString();
                    dr["C15"] = dataRow_["C15"].ToString();
                }
                dr.EndEdit();
                printTable_.Rows.Add(dr);
            }

            /// <summary>
            /// 印字するデータテーブルを指定
            /// </summary>
            /// <param name="items_">ダイアログで選ばれたデータ</param>
            /// <param name="table_">印字するデータテーブル</param>
            public void SetPrintData(bool[] items_, System.Data.DataTable table_) {
                // Builds a fresh table of print positions. StartIndex − 1 blank rows come first so
                // the first record lands on the chosen face, and then come the selected rows in
                // VIEWIDX order. For example, StartIndex 5 with 10 selected rows on 12-face labels
                // gives 14 rows.
                DataTable printTable = new DataTable();
                printTable.Columns.Add("VIEWIDX", typeof(int));
                printTable.Columns.Add("C12", typeof(string));
                printTable.Columns.Add("C13", typeof(string));
                printTable.Columns.Add("C14", typeof(string));
                printTable.Columns.Add("C15", typeof(string));

                int index = 0;
                for (int i = 1; i < this.StartIndex; i++) {
                    index = index + 1;
                    SetTableNewRow(printTable, null, index, true);
                }

                DataRow[] rows = table_.Select("", "VIEWIDX");
                for (int i = 0; i < rows.Length; i++) {
                    // items_ is indexed by position in the VIEWIDX-sorted source rows, so it must
                    // have at least as many entries as the table has rows.
                    if (items_[i]) {
                        index = index + 1;
                        SetTableNewRow(printTable, rows[i], index, false);
                    }
                }

                this.DataRows = new DataRow[1][];
                this.DataRows[0] = printTable.Select("", "VIEWIDX");

                // Rounds up to whole sheets. For example, (14 + 11) / 12 = 2 pages.
                this.MaxPageNo = ((this.DataRows[0].Length + (this.LabelPrintCount - 1)) / this.LabelPrintCount);
            }

            private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
                // 個別判定要素 is parsed as the item's 1-based face number on the sheet. For example,
                // face 3 on page 2 of a 12-face sheet gives 2 + 12 = 14.
                int recset = int.Parse(outrec_.Jyoken.個別判定要素) - 1 + ((this.CurPageNo - 1) * this.LabelPrintCount);
                // Positions past the data, or inside the blank padding before StartIndex, go to
                // the else branch and print empty text.
                if (recset < this.DataRows[0].Length && recset >= this.StartIndex - 1) {
                    // 一般タイプあて名印刷
                    switch (outrec_.FieldName.ToString()) {
                        case "Athena_Yubin":
                        {
                            outrec_.Text[0] = string.Format("〒{0}－{1}", (this.DataRows[0][recset]["C12"].ToString() + "   ").Substring(0, 3), this.DataRows[0][recset]["C13"]);
                            // For the three real-estate kinds on 12-face sheets the item moves
                            // left by 3.5, and on 24-face sheets by 2.5.
                            if ((this.ID == PrintAtenaDialog.ID_SIYOU) ||
                                (this.ID == PrintAtenaDialog.ID_YUZURIUKE) ||
                                (this.ID == PrintAtenaDialog.ID_ASSEN)) {
                                if (this.labelPrintCount == 12) {
                                    outrec_.Range = new RectangleF(outrec_.Range.X - 3.5f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                } else {
                                    outrec_.Range = new RectangleF(outrec_.Range.X - 2.5f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                }
                            }
                            break;
                        }
                        case "Athena_Address":
                        {
                            // 市町村 prints C15 in the address slot, while the other kinds print C14
                            // split by ConvertMultiLineData.
                            if (this.ID == PrintAtenaDialog.ID_SHICHOSON) {
                                outrec_.Text[0] = string.Format("{0}", this.DataRows[0][recset]["C15"]);
                            } else {
                                outrec_.Text[0] = Utility.ConvertMultiLineData(this.DataRows[0][recset]["C14"].ToString(), 2, 41);
                            }
                            if ((this.ID == PrintAtenaDialog.ID_SIYOU) ||
                                (this.ID == PrintAtenaDialog.ID_YUZURIUKE) ||
                                (this.ID == PrintAtenaDialog.ID_ASSEN)) {
                                if (this.labelPrintCount == 12) {
                                    outrec_.Range = new RectangleF(outrec_.Range.X - 3.5f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                } else {
                                    outrec_.Range = new RectangleF(outrec_.Range.X - 2.5f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                }
                            }
                            break;
                        }
                        case "Athena_Name":
                        {
                            if (this.ID == PrintAtenaDialog.ID_SHICHOSON) {
                                outrec_.Text[0] = string.Format("{0}", this.DataRows[0][recset]["C14"] + this.Keisyo);
                            } else if (this.ID == PrintAtenaDialog.ID_HOUSYU) {
                                // A 報酬・料金 name longer than 30 bytes, as counted by
                                // GetStringByteSize, gets a smaller font: 3.1 on 12-face sheets
                                // and 2.4 on 24-face sheets.
                                if (HoteiUtility.GetStringByteSize(this.DataRows[0][recset]["C15"].ToString()) > 30) {
                                    if (this.LabelPrintCount == 12) {
                                        outrec_.Font = new Font(outrec_.Font.FontFamily, 3.1f);
                                    } else {
                                        outrec_.Font = new Font(outrec_.Font.FontFamily, 2.4f);
                                    }
                                }
                                outrec_.Text[0] = string.Format("{0}", this.DataRows[0][recset]["C15"] + this.Keisyo);
                            } else {//（帳票ID_SIYOU,ID_YUZURIUKE,ID_ASSEN.）
                                // For the three real-estate kinds a 31 to 40 byte name uses 3.4 on
                                // 12-face or 2.6 on 24-face, and longer names use 3.1 or 2.4. The
                                // left shift applies whatever the name's length.
                                int length = HoteiUtility.GetStringByteSize(this.DataRows[0][recset]["C15"].ToString());
                                if (this.LabelPrintCount == 12) {
                                     if(length > 30 && length <=40){
                                        outrec_.Font = new Font(outrec_.Font.FontFamily, 3.4f);
                                     }else if(length >40){
                                        outrec_.Font = new Font(outrec_.Font.FontFamily, 3.1f);
                                     }
                                     outrec_.Range = new RectangleF(outrec_.Range.X - 3.5f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                } else {
                                    if(length > 30 && length <=40){
                                        outrec_.Font = new Font(outrec_.Font.FontFamily, 2.6f);
                                     }else if(length >40){
                                        outrec_.Font = new Font(outrec_.Font.FontFamily, 2.4f);
                                     }
                                    outrec_.Range = new RectangleF(outrec_.Range.X - 2.5f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                }
                                outrec_.Text[0] = string.Format("{0}", this.DataRows[0][recset]["C15"] + this.Keisyo);
                            }                           
                            break;
                        }
                        default: break;
                    }
                } else {
                    // Clears the text so blank faces and positions past the last record print
                    // nothing.
                    outrec_.Text[0] = string.Empty;
                }
            }
        }
    }
}
