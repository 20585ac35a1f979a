/*
 * Lets the user view and edit the print settings held by a DataManager through one embedded
 * InjiControl, opened on the tab that fits the report being printed. The constructor stores the
 * DataManager and an optional report ID. Load colors the control and reads the settings from that
 * DataManager. Shown adjusts the form size and then switches to the tab chosen from the ID, and
 * the OK button writes the edited settings back to the same DataManager. Load and save both use
 * the same D, so a dialog built without one passes null to the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Hotei37;

namespace Hand.Fendevio.Hotei37
{
    #region 良くあるスタイル
    public class FormPrintSetting : FormDialogBaseHotei
    {
        // フィールド
        private readonly DataManager D;
        /// <summary>
        /// Report key chosen by the caller. The first two constructors leave it null, which makes
        /// the switch in Shown fall to its default tab.
        /// </summary>
        private readonly string ID;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only content of ultraGroupBox1, docked to fill it. All loading, saving and tab
        /// switching go through it.
        /// </summary>
        private InjiControl injiControl1;

        // -------------------------------------------------------------
        // コンストラクタ

        public FormPrintSetting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 引数なしの場合は設定初期化無に効くよ、
        /// </summary>
        /// <param name="D_"></param>
        public FormPrintSetting(DataManager D_)
        {
            InitializeComponent();

            D = D_;
        }
        /// <summary>
        /// フォーカス始めをIDに設定出来るよ、
        /// </summary>
        /// <param name="D_"></param>
        /// <param name="ID_"></param>
        public FormPrintSetting(DataManager D_, string ID_)
        {
            InitializeComponent();

            D = D_;
            ID = ID_;
            // Runs after InitializeComponent, so it replaces the Top | Left anchors set there.
            // Only this constructor pins the OK and Cancel buttons to the bottom-right corner when
            // the form resizes.
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        }

        // オーバーライド

        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
            
            // フォームのサイズを設定し、中央に配置するよ
            Utility.FormMinimumSizeChange(this, new Size(700, 640));
            // Both calls use 700 x 640, the same value as MinimumSize in InitializeComponent, so
            // the form opens at its smallest allowed size.
            Utility.FormSizeChange(this, new System.Drawing.Size(700, 640));
        }

        // イベント

        private void FormPrintSetting_Load(object sender, EventArgs e)
        {
            // ロード
            //    データベースからマスターのデータをロードするよ

            injiControl1.SetColorStyle(InjiControl.InjiForm.印字設定ダイアログ);
            // Must run before Shown calls ChangeTab and before any OK click, since SetteiSave
            // writes whatever the control then holds back into the same D.
            injiControl1.SetteiLoad(D);
        }
        /// <summary>
        /// Only saves; this handler does not close the form or check the result itself.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 終了ボタンの処理

            injiControl1.SetteiSave(D);
        }
        private void FormPrintSetting_Shown(object sender, EventArgs e)
        {
            // 定義情報
            MahoujinCommon2.CommonUtility.FormSizeAdjust(this);

            // Several IDs share one tab by falling through stacked case labels. For example,
            // "GHFUDO_3" matches in the 合計表 group and opens that tab, while "KOBETU_2" opens
            // 扶養控除等. IDs are matched exactly and case-sensitively.
            switch (ID)
            {
                // 源泉徴収簿
                case "KOBETU_1":
                case "KOBETU_3":
                case "KOBETU_5":
                case "KGENBO":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.源泉徴収簿);
                    break;
                // 各種帳票で「扶養の人数」を使用してます
                case "KOBETU_2":
                case "KOBETU":    // 源泉徴収票
                case "SHUYOU":    // 源泉徴収票(再印刷用・扶養なし)
                case "GENHYO_15":    // 平成15年、
                case "GENHYO_16":    // 平成16年、
                case "GENHYO_16_C":    // 平成16年、推奨C
                case "GENHYO_21":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.扶養控除等);
                    break;
                case "SKISOH":    // 基礎控除等
                case "KOBETU_8":  // 基礎控除等
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.基礎控除等);
                    break;
                // 保険料控除
                case "KOBETU_4":
                case "SHOKEN":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.保険料控除);
                    break;
                // 源泉徴収票電子申告用
                case "KOBETU_6":
                case "KOBETU_7":
                case "GENHYO_20":
                case "GENHYO_14_Teisei":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.源泉徴収票);
                    break;
                // 総括表
                case "SOKATU":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.総括表);
                    break;
                // 支払調書
                case "TAISYK":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.支払調書);
                    break;
                // 納付書
                case "NIPPAN":    // 普通納付
                case "NNOTOK":    // 特例納付
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.納付書);
                    break;
                // 一覧表
                case "KSYAIN":
                case "TUKIRN":
                case "NENNRN":
                case "NENNTU":
                case "TAISRN":
                case "HOUSRN":
                case "SIYORN":
                case "YUZRRN":
                case "ASENRN":
                case "HKYJRN":
                case "HKSIRN":
                case "HITORN":
                case "GOTRAN":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.一覧表);
                    break;
                // 合計表
                case "GHOTEI":
                case "GHOTEI_1":
                case "GHOTEI_2":
                case "GHOTEI_3":
                case "GHOTEI_4":
                case "GHOTEI_C":
                case "GHOTEI_C1":
                case "GHOTEI_C2":
                case "GHOTEI_C3":
                case "GHOTEI_C4":
                case "GHAITO":
                case "GHAITO_90":
                case "GHAITO_91":
                case "GHAITO_92":
                case "GHAITO_93":
                case "GHAITO_94":
                case "GHKYJU":
                case "GHKYJU_1":
                case "GHKYJU_2":
                case "GHKYJU_3":
                case "GHKYJU_4":
                case "GHFUDO":
                case "GHFUDO_1":
                case "GHFUDO_2":
                case "GHFUDO_3":
                case "GHFUDO_4":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.合計表);
                    break;
                // マイナンバー用
                case "TNONYU":
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.マイナンバー);
                    break;

                // 未定義
                default:
                    // Any ID not listed above, including a null ID, lands here and opens the same
                    // tab as "TAISYK".
                    injiControl1.ChangeTab(InjiControl.InjiTabKey.支払調書);
                    break;

            }
        }

        // デザイナー

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, and the base form then cleans
            // up its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Works on controls the base dialog supplies (group boxes, buttons, title label, tooltip
        /// manager). It adds injiControl1 into ultraGroupBox1 and hooks up Load, Shown and the OK
        /// click, keeping layout suspended until all sizes are set.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.Default);
            this.injiControl1 = new InjiControl();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.injiControl1);
            this.ultraGroupBox1.Size = new System.Drawing.Size(684, 513);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.buttonCancel.Location = new System.Drawing.Point(518, 10);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.buttonOK.Location = new System.Drawing.Point(407, 10);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonHelp
            // 
            ultraToolTipInfo1.ToolTipText = "ヘルプを表示します";
            ultraToolTipInfo1.ToolTipTitle = "ヘルプ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo1);
            // 
            // titleLabel
            // 
            this.titleLabel.Size = new System.Drawing.Size(684, 38);
            this.titleLabel.Text = "印字設定";
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Location = new System.Drawing.Point(0, 551);
            this.ultraGroupBox7.Size = new System.Drawing.Size(684, 50);
            // 
            // injiControl1
            // 
            this.injiControl1.AutoScroll = true;
            this.injiControl1.BackColor = System.Drawing.SystemColors.Control;
            this.injiControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.injiControl1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.injiControl1.Location = new System.Drawing.Point(1, 0);
            this.injiControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.injiControl1.Name = "injiControl1";
            this.injiControl1.Size = new System.Drawing.Size(682, 512);
            this.injiControl1.TabIndex = 0;
            // 
            // FormPrintSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(684, 601);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(700, 640);
            this.Name = "FormPrintSetting";
            this.Text = "印字設定";
            this.Load += new System.EventHandler(this.FormPrintSetting_Load);
            this.Shown += new System.EventHandler(this.FormPrintSetting_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    #endregion
}
