/*
 * Base for the wizard pages. It builds the bottom button bar (help, back, next, cancel) and sends
 * the button actions to the owning FormNenchoDataImport. Next calls the virtual CanGoNext first,
 * so a page can show a message and return false to stay put; Back and Cancel go straight to the
 * form. It also holds the static helpers the pages share: IsLoaded, GetResultMark, and
 * GetCyohyoList, whose fixed order of seven forms the grids on pages 3 and 4 rely on. SetTooltip
 * creates one ToolTip per page on first use and skips setting tips when the form disables them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// 控除申告書データ取込の各ページ共通のユーザーコントロール（下部のボタン欄と共通処理）
    /// </summary>
    internal class UserControlNenchoDataBase : UserControl
    {
        /// <summary> 親の取込画面 </summary>
        protected FormNenchoDataImport form;

        /// <summary> ボタン欄のパネル </summary>
        protected Panel panelButton;

        /// <summary> ボタン欄のグループボックス </summary>
        protected UltraGroupBox ultraGroupBoxButton;

        /// <summary> 終了ボタン </summary>
        protected UltraButton buttonClose;

        /// <summary> 次へボタン </summary>
        protected UltraButton buttonNext;

        /// <summary> 戻るボタン </summary>
        protected UltraButton buttonBack;

        /// <summary> ヘルプボタン </summary>
        protected UltraButton buttonHelp;

        /// <summary> ツールヒント </summary>
        private ToolTip toolTip;

        /// <summary>
        /// The base constructor runs before each derived InitializeComponent, so the bar's buttons
        /// already exist when derived constructors set their tooltips. A later SetTooltip on the
        /// same control, as page 5 does for buttonNext, replaces the text set here.
        /// </summary>
        internal UserControlNenchoDataBase(FormNenchoDataImport form_)
        {
            this.form = form_;
            this.InitializeBaseComponent();
            this.SetTooltip(this.buttonHelp, "このページのヘルプを表示します。", "ヘルプ");
            this.SetTooltip(this.buttonBack, "前のページに戻ります。", "戻る");
            this.SetTooltip(this.buttonNext, "次のページに進みます。", "次へ");
        }

        /// <summary>
        /// ツールヒントを設定します（本体の設定でツールヒントを表示しない場合は設定しません）。
        /// </summary>
        internal void SetTooltip(Control control_, string text_, string title_)
        {
            // With a null form the flag is not checked and tooltips are always set.
            if (this.form != null && !this.form.IsTooltipEnable)
            {
                return;
            }
            if (this.toolTip == null)
            {
                this.toolTip = new ToolTip();
            }
            // The title stays blank and is put into the text as its first line. Example: "ヘルプ", a
            // line break, then "このページのヘルプを表示します。".
            this.toolTip.ToolTipTitle = "";
            this.toolTip.SetToolTip(control_, title_ + Environment.NewLine + text_);
        }

        /// <summary>
        /// このページのヘルプを表示します。
        /// </summary>
        internal void ShowHelp()
        {
            // Passes the page's Name, set in each InitializeComponent, e.g.
            // "UserControlNenchoData3".
            NenchoDataImportHelp.HelpMain(this.Name);
        }

        /// <summary>
        /// zipファイルを読み込んだ（②で選択された）社員か
        /// </summary>
        internal static bool IsLoaded(SyainData syain_)
        {
            // Both conditions are needed. A Selected employee without a zip file name counts as
            // not loaded.
            return syain_.Selected && !string.IsNullOrEmpty(syain_.ZipFileName);
        }

        /// <summary>
        /// 読込結果の表示記号（○：取込可　△：要確認　×：取込不可　－：データなし）
        /// </summary>
        internal static string GetResultMark(Cyohyo cyohyo_)
        {
            // Any value other than OK, CAUTION or NG shows "－".
            switch (cyohyo_.XMLResult)
            {
                case Cyohyo.NenchoDataResult.OK: return "○";
                case Cyohyo.NenchoDataResult.CAUTION: return "△";
                case Cyohyo.NenchoDataResult.NG: return "×";
                default: return "－";
            }
        }

        /// <summary>
        /// 申告書の表示名と社員データの申告書（表示順）
        /// </summary>
        internal static KeyValuePair<string, Cyohyo>[] GetCyohyoList(SyainData syain_)
        {
            // Builds a new array on each call. Index positions 0 to 6 are the column mapping on
            // page 4 and the mark order on page 3, so reordering entries here breaks both grids.
            return new[] {
                new KeyValuePair<string, Cyohyo>("扶養控除", syain_.Fuyo),
                new KeyValuePair<string, Cyohyo>("基礎控除", syain_.Kiso),
                new KeyValuePair<string, Cyohyo>("配偶者控除", syain_.Haigusha),
                new KeyValuePair<string, Cyohyo>("特定親族", syain_.Tokutei),
                new KeyValuePair<string, Cyohyo>("所得金額調整", syain_.Shotoku),
                new KeyValuePair<string, Cyohyo>("保険料控除", syain_.Hoken),
                new KeyValuePair<string, Cyohyo>("住宅借入金", syain_.Jutaku),
            };
        }

        /// <summary>
        /// 次のページへ進む前のチェック。false を返すとページは変わりません。
        /// </summary>
        protected virtual bool CanGoNext()
        {
            // By default a page always allows moving on.
            return true;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // NextClick runs only when the page's check passes. On page 5 that check also asks for
            // confirmation.
            if (this.CanGoNext())
            {
                this.form.NextClick();
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.form.BackClick();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closes the form directly, with no confirmation here.
            this.form.Close();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        private void InitializeBaseComponent()
        {
            this.panelButton = new Panel();
            this.ultraGroupBoxButton = new UltraGroupBox();
            this.buttonHelp = new UltraButton();
            this.buttonBack = new UltraButton();
            this.buttonNext = new UltraButton();
            this.buttonClose = new UltraButton();
            ((ISupportInitialize)(this.ultraGroupBoxButton)).BeginInit();
            this.ultraGroupBoxButton.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 右寄せのボタンは親の大きさからの距離で置かれるので、親を先に最終の大きさにする
            this.ultraGroupBoxButton.Size = new Size(1008, 50);

            this.buttonHelp.Location = new Point(12, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(105, 30);
            this.buttonHelp.TabIndex = 0;
            this.buttonHelp.Text = "ヘルプ(&H)";
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);

            // Right-anchored buttons keep their distance from the right edge when the width
            // changes; help keeps the default top-left anchor.
            this.buttonBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonBack.Location = new Point(514, 10);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(105, 30);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.Text = "< 戻る(&B)";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);

            this.buttonNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonNext.Location = new Point(625, 10);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(105, 30);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.Text = "次へ(&N) >";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);

            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.Location = new Point(880, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(116, 30);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "キャンセル";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);

            this.ultraGroupBoxButton.Controls.Add(this.buttonHelp);
            this.ultraGroupBoxButton.Controls.Add(this.buttonBack);
            this.ultraGroupBoxButton.Controls.Add(this.buttonNext);
            this.ultraGroupBoxButton.Controls.Add(this.buttonClose);
            // Fills the bottom-docked panel, whose height is 50.
            this.ultraGroupBoxButton.Dock = DockStyle.Fill;
            this.ultraGroupBoxButton.Name = "ultraGroupBoxButton";

            this.panelButton.Controls.Add(this.ultraGroupBoxButton);
            this.panelButton.Dock = DockStyle.Bottom;
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new Size(1008, 50);

            this.Controls.Add(this.panelButton);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            // Width 1008 leaves a 12-pixel margin on each side of the derived pages' 984-wide
            // grids placed at x = 12.
            this.Size = new Size(1008, 565);
            ((ISupportInitialize)(this.ultraGroupBoxButton)).EndInit();
            this.ultraGroupBoxButton.ResumeLayout(false);
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
