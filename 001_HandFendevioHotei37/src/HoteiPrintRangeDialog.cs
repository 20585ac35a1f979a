/*
 * Shows a titled checklist of print items and hands back which ones were checked. Before showing
 * it, the caller sets IsSetItemList (the item captions), IsSelectRangeItems (the initial flags, at
 * least one per caption) and RangeItems (whose length is how many flags OK reads back), plus Title
 * and Letter. Load replaces the designer's sample items with the captions, checks them from the
 * flags and sets the select-all button caption. OK clears and refills the IsSelectRangeItems list
 * in place, so a caller holding that list sees the result, and the form opens with a wait cursor
 * that Shown resets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;
using Hand.Fendevio.Hotei37.Properties;
using Hand.Fendevio.Lambda.Print.Controller;

namespace Hand.Fendevio.Hotei37
{
    // 印刷範囲選択ダイアログ

    public class HoteiPrintRangeDialog : Hand.Fendevio.Lambda.FormDialogBase
    {
        // 伝達データ：印刷範囲指定フラグ
        private List<Boolean> SelectRangeItems = new List<Boolean>();
        // 伝達データ：再度設定項目
        private List<String> SetItemList = new List<string>();

        public HoteiPrintRangeDialog()
        {
            InitializeComponent();
        }

        #region プロパティ定義

        /// <summary>
        /// 伝達データ：印刷範囲指定フラグ
        /// </summary>
        public List<Boolean> IsSelectRangeItems
        {
            // Replaces the list reference; buttonOK_Click later clears and refills whichever list
            // is held here.
            set { SelectRangeItems = value; }
            get { return SelectRangeItems; }
        }


        /// <summary>
        /// 伝達データ：再度設定項目
        /// </summary>
        public List<String> IsSetItemList
        {
            // Setter only; the captions are read once, by FirstSet during Load.
            set { SetItemList = value; }
        }

        /// <summary>
        /// 帳票のIDを取得/設定します。
        /// </summary>
        private string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }


        /// <summary>
        /// ダイアログの見出し文を取得/設定します。
        /// </summary>
        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }


        /// <summary>
        /// 印刷項目の配列を取得/設定します。
        /// </summary>
        private bool[] rangeItems = null;
        /// <summary>
        /// Only its Length is read, by buttonOK_Click, which reads that many check states. It must
        /// not be null and must not be longer than the list's item count, or GetItemChecked throws.
        /// </summary>
        public bool[] RangeItems
        {
            get { return rangeItems; }
            set { rangeItems = value; }
        }


        /// <summary>
        /// ダイアログの説明文を設定します。
        /// </summary>
        public string Letter
        {
            // Writes straight to the label, so it needs the constructor's InitializeComponent to
            // have run and takes effect at once, unlike Title, which is copied to its label only
            // at Load.
            set
            {
                labelLetter.Text = value;
            }
        }


        /// <summary>
        /// 最小サイズを変更するか設定
        /// </summary>
        private bool _isMinimumSizeChange = false;
        public bool IsMinimumSizeChange
        {
            get
            {
                return this._isMinimumSizeChange;
            }
            set
            {
                this._isMinimumSizeChange = value;
            }
        }

        /// <summary>
        /// サイズ変更する場合の最小サイズ
        /// </summary>
        private Size _CustomMinimumSize;
        public Size CustomMinimumSize
        {
            get
            {
                return this._CustomMinimumSize;
            }
            set
            {
                this._CustomMinimumSize = value;
            }
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// 親実行前処理
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
            
            // With IsMinimumSizeChange set, CustomMinimumSize goes both to MinimumSize and through
            // Utility.FormMinimumSizeChange; otherwise 400x470 is passed, the same as the
            // designer's MinimumSize.
            if (IsMinimumSizeChange)
            {
                // 指定の最小サイズを設定
                this.MinimumSize = CustomMinimumSize;
                Utility.FormMinimumSizeChange(this, CustomMinimumSize);
            }
            else
            {
                // デフォルトの最小サイズを設定
                Utility.FormMinimumSizeChange(this, new Size(400, 470));
            }

            // 起動時にほんの少しひっぱられるため起動時のサイズを上書き
            Utility.FormSizeChange(this, new Size(630, 470));
        }

        // OKボタン
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 印刷項目一覧を返す
            this.SelectRangeItems.Clear();
            // Check states are read by index, so SelectRangeItems follows the caption order from
            // IsSetItemList.
            for (int i = 0; i < this.RangeItems.Length; i++)
                this.SelectRangeItems.Add(this.listBoxNames.GetItemChecked(i));
        }

        // 全選択/解除ボタンが押されたとき
        private void buttonChecked_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The button caption decides the action: while it reads select-all, every item is
                // checked and the caption flips to deselect; otherwise every item is unchecked and
                // the caption flips back.
                bool check = buttonChecked.Text == "全選択(&A)";

                for (int i = 0; i < this.listBoxNames.Items.Count; i++)
                {
                    listBoxNames.SetItemChecked(i, check);
                }
                this.buttonChecked.Text = check ? "選択解除(&A)" : "全選択(&A)";
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        // ダイアログロード
        private void HoteiPrintRangeDialog_Load(object sender, EventArgs e)
        {
            bool isChecked = false;

            // FirstSet must run before the loop so the item indices line up with SelectRangeItems,
            // which needs at least as many entries as there are captions or the indexer throws.
            this.FirstSet();

            for (int i = 0; i < this.listBoxNames.Items.Count; i++)
            {
                this.listBoxNames.SetItemChecked(i, this.SelectRangeItems[i]);

                if (SelectRangeItems[i])
                {
                    isChecked = true;
                }
            }

            // The button offers deselect when any item starts checked, and select-all only when
            // none does.
            buttonChecked.Text = isChecked ? "選択解除(&A)" : "全選択(&A)";

        }

        #endregion

        #region メソッド

        /// <summary>
        /// リストボックスを設定する
        /// </summary>
        private void FirstSet()
        {
            //ダイアログの見出し文を表示
            this.labelTitle.Text = this.title;

            //項目一覧を表示
            this.listBoxNames.Items.Clear();
            // Clearing first drops the designer's sample entries, then the captions are added in
            // list order.
            foreach (string item in this.SetItemList)
            {
                this.listBoxNames.Items.Add(item);
            }
        }

        #endregion

        /// <summary>
        /// Resets the wait cursor set in InitializeComponent once the dialog has appeared.
        /// </summary>
        private void HoteiPrintRangeDialog_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        #region フォームデザイナで生成されたコード
        /// <summary>
        /// 使用されているリソースにクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.buttonOK = new Infragistics.Win.Misc.UltraButton();
            this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this.listBoxNames = new System.Windows.Forms.CheckedListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelLetter = new Infragistics.Win.Misc.UltraLabel();
            this.buttonChecked = new Infragistics.Win.Misc.UltraButton();
            this.labelTitle = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(398, 10);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(105, 30);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(513, 10);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(105, 30);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "キャンセル";
            // 
            // listBoxNames
            // 
            this.listBoxNames.CheckOnClick = true;
            this.listBoxNames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxNames.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listBoxNames.FormattingEnabled = true;
            this.listBoxNames.Items.AddRange(new object[] {
            "北海道",
            "東京",
            "愛知",
            "兵庫",
            "香川",
            "福岡"});
            this.listBoxNames.Location = new System.Drawing.Point(0, 78);
            this.listBoxNames.Margin = new System.Windows.Forms.Padding(0);
            this.listBoxNames.Name = "listBoxNames";
            this.listBoxNames.Size = new System.Drawing.Size(622, 293);
            this.listBoxNames.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.labelLetter);
            this.panel2.Controls.Add(this.buttonChecked);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 38);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel2.Size = new System.Drawing.Size(622, 40);
            this.panel2.TabIndex = 2;
            // 
            // labelLetter
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            appearance1.TextVAlignAsString = "Bottom";
            this.labelLetter.Appearance = appearance1;
            this.labelLetter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelLetter.Location = new System.Drawing.Point(4, 5);
            this.labelLetter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelLetter.Name = "labelLetter";
            this.labelLetter.Padding = new System.Drawing.Size(0, 4);
            this.labelLetter.Size = new System.Drawing.Size(509, 30);
            this.labelLetter.TabIndex = 0;
            this.labelLetter.Text = "印刷する都道府県を選択してください。";
            this.labelLetter.UseAppStyling = false;
            // 
            // buttonChecked
            // 
            this.buttonChecked.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonChecked.Location = new System.Drawing.Point(513, 5);
            this.buttonChecked.Margin = new System.Windows.Forms.Padding(0);
            this.buttonChecked.Name = "buttonChecked";
            this.buttonChecked.Size = new System.Drawing.Size(105, 30);
            this.buttonChecked.TabIndex = 1;
            this.buttonChecked.Text = "選択解除(&A)";
            this.buttonChecked.Click += new System.EventHandler(this.buttonChecked_Click);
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
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(622, 38);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "第六号様式 都道府県民税・事業税申告書";
            this.labelTitle.UseAppStyling = false;
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Controls.Add(this.buttonOK);
            this.ultraGroupBox7.Controls.Add(this.buttonCancel);
            this.ultraGroupBox7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraGroupBox7.Location = new System.Drawing.Point(0, 386);
            this.ultraGroupBox7.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraGroupBox7.Name = "ultraGroupBox7";
            this.ultraGroupBox7.Size = new System.Drawing.Size(622, 50);
            this.ultraGroupBox7.TabIndex = 0;
            this.ultraGroupBox7.UseAppStyling = false;
            // 
            // HoteiPrintRangeDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(622, 436);
            this.Controls.Add(this.listBoxNames);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.ultraGroupBox7);
            this.Controls.Add(this.labelTitle);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.MinimumSize = new System.Drawing.Size(400, 470);
            this.Name = "HoteiPrintRangeDialog";
            this.Text = "印刷範囲の指定";
            this.Load += new System.EventHandler(this.HoteiPrintRangeDialog_Load);
            this.Shown += new System.EventHandler(this.HoteiPrintRangeDialog_Shown);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Has DialogResult.OK and is the AcceptButton, so Enter or a click runs buttonOK_Click and
        /// ends a modal showing with OK.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton buttonOK;
        /// <summary>
        /// The CancelButton, with DialogResult.Cancel, so Esc or a click closes without
        /// buttonOK_Click and leaves SelectRangeItems as it was.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton buttonCancel;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraButton buttonChecked;
        private Infragistics.Win.Misc.UltraLabel labelLetter;
        private Infragistics.Win.Misc.UltraLabel labelTitle;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
        /// <summary>
        /// Public, and CheckOnClick is set, so a single click toggles an item's check.
        /// </summary>
        public System.Windows.Forms.CheckedListBox listBoxNames;
        #endregion

    }
}
