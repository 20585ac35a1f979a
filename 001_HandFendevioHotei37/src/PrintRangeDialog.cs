/*
 * Lets the user pick what to print, showing either the inherited checked list box (listBoxNames)
 * or a three-column checked ListView (listViewPrintArea) filled through StringItemsKubun. The ID
 * given to the constructor decides which one is visible and the minimum size, and
 * BeforeLoadFormSetting sizes the form again per ID. The ListView handlers share _isItemSelected
 * and _leaveIdx to keep selection, check state and the hidden scrollbar in step. On OK,
 * buttonOK_kubun_Click copies each row's check state into RangeItems by index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.IppanNyukyo;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 印刷対象指定ダイアログ
	/// </summary>
	public class PrintRangeDialog : HandPrintRangeDialog
	{
        #region --- 宣言 ---

        /// <summary>
        /// Set by MouseDown when the press lands on empty space while a row is selected; MouseUp
        /// reads it to restore that row.
        /// </summary>
        bool _isItemSelected = false;

		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.Misc.UltraButton buttonCancel_kubun;
		private Infragistics.Win.Misc.UltraButton buttonOK_kubun;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox8;

        private System.Windows.Forms.ListView listViewPrintArea;
        private System.Windows.Forms.ColumnHeader columnSyain;
        private System.Windows.Forms.ColumnHeader columnKubun;
        private System.Windows.Forms.ColumnHeader columnBiko;
		protected System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton buttonSelect_Genhyo;
        private Infragistics.Win.Misc.UltraButton buttonSelect_Teisyutsu;

        #endregion
        #region --- 公開プロパティ ---

        public PrintRangeDialog()
		{
            InitializeComponent();
        }

        /// <summary>
        /// ID is assigned before InitializeComponent so the switch below can read it. Both branches
        /// end with the list box and group box 7 visible, and differ only in minimum height: 490
        /// for KMESAI and TMESAI, 470 for any other ID.
        /// </summary>
        public PrintRangeDialog(String id_, bool IsTeisei_)
        {
            ID = id_;

	        InitializeComponent();

            listBoxNames.Visible = false;       //印刷対象一覧
            listViewPrintArea.Visible = true;   //印刷範囲指定
            ultraGroupBox7.Visible = false;     //印刷対象一覧OK
            ultraGroupBox8.Visible = true;      //印刷範囲指定OK

            MinimumSize = new Size(620, 470);

            switch (ID)
            {
                case "KMESAI":    //給与明細書
                case "TMESAI":    //賞与明細書
                    listBoxNames.Visible = true;       
                    listViewPrintArea.Visible = false; 
                    ultraGroupBox7.Visible = true;     
                    ultraGroupBox8.Visible = false;    

                    MinimumSize = new Size(400, 490);
                    break;

                default:                        //それ以外
                    listBoxNames.Visible = true;
                    listViewPrintArea.Visible = false;
                    ultraGroupBox7.Visible = true;
                    ultraGroupBox8.Visible = false;

                    MinimumSize = new Size(400, 470);
                    break;
            }
        }
        #endregion        
        #region --- ロードイベント ---

        private void PrintRangeDialog_Load(object sender, System.EventArgs e)
        {
            // Adds the &A accelerator to the caption set in the designer. buttonChecked_Click
            // compares against the exact string "全選択(&A)", so the two captions must stay
            // identical.
            this.buttonChecked.Text = 
                this.buttonChecked.Text == "選択解除" ? "選択解除(&A)" : "全選択(&A)";
        }

        private void PrintRangeDialog_Shown(object sender, EventArgs e)
        {
            //フォーム開くとき、スクロールバー非表示 ： Formの描画が終わってからスクロールバー非表示
            ShowScrollBarExec();
        }
        #endregion
        #region --- フォームメソッド関連 ---

        /// <summary>
        /// Uses the same ID split and sizes as the constructor, applying both the minimum size and
        /// the current size through Utility.
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            switch (ID)
            {
                case "KMESAI":    //給与明細書
                case "TMESAI":    //賞与明細書
                    Utility.FormMinimumSizeChange(this, new Size(400, 490));
                    Utility.FormSizeChange(this, new Size(400, 490));
                    break;

                default:
                    Utility.FormMinimumSizeChange(this, new Size(400, 470));
                    Utility.FormSizeChange(this, new Size(400, 470));

                    break;
            }
        }

        /// <summary>
        /// Works only on listBoxNames. The caption decides the direction: "全選択(&amp;A)" checks
        /// every item and switches to "選択解除(&amp;A)", and any other caption clears every item. The
        /// finally block restores the cursor even if SetItemChecked throws.
        /// </summary>
        protected override void buttonChecked_Click(object sender, System.EventArgs e)
        {
            switch (ID)
            {
                default:
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        bool check = this.buttonChecked.Text == "全選択(&A)";
                        for (int i = 0; i < listBoxNames.Items.Count; ++i)
                        {
                            listBoxNames.SetItemChecked(i, check);
                        }
                        this.buttonChecked.Text = check ? "選択解除(&A)" : "全選択(&A)";
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                    break;
            }
        }
        #endregion
        #region 印刷対象指定画面の対象が表示
        /// <summary>
        /// Replaces every row. Each string[] becomes one row, holding employee, category and remark
        /// in that order. The preset selection buttons read SubItems[1] and SubItems[2], so each
        /// array needs at least three elements.
        /// </summary>
        public ArrayList StringItemsKubun
        {
            set
            {
                this.listViewPrintArea.Items.Clear();

                foreach (string[] sAry in value)
                {
                    ListViewItem lvitem = new ListViewItem(sAry);
                    this.listViewPrintArea.Items.Add(lvitem);
                }

            }
        }

        private void listViewPrintArea_Layout(object sender, LayoutEventArgs e)
        {
            //フォーム開くとき、スクロールバー非表示
            ShowScrollBarExec();
        }
        
        #endregion

        private void PrintRangeDialog_Resize(object sender, EventArgs e)
        {
            //ユーザが最大化したとき、スクロールバー非表示
            ShowScrollBarExec();
        }

        /// <summary>
        /// Passing 0 as bShow hides the bar. Any failure from the native call is swallowed. The
        /// Refresh still runs, so the list is redrawn either way. This is called on Shown, on every
        /// list Layout and on form Resize, because the bar can come back after those events.
        /// </summary>
        private void ShowScrollBarExec()
        {
            try
            {
                ShowScrollBar(this.listViewPrintArea.Handle, 0, 0);
            }
            catch 
            { 
                //エラー無視
            }
            this.listViewPrintArea.Refresh();
        }

        // 対象選択状況保存
        private void buttonOK_kubun_Click(object sender, System.EventArgs e)
        {
            // Assumes RangeItems has at least as many slots as the list has rows. It runs before
            // the form closes with DialogResult.OK.
            for (int i = 0; i < this.listViewPrintArea.Items.Count; i++)
            {
                this.RangeItems[i] = this.listViewPrintArea.Items[i].Checked;
            }
        }

        private void listViewPrintArea_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 行ないとき、ほかのコントロールへメッセージ伝送しない
            try
            {
                // The returned count is compared with the row total. When the total does not
                // exceed it, the wheel event is marked handled so it is not passed on. The cast to
                // HandledMouseEventArgs and the native call both sit inside the ignored try.
                int rtn = SendMessage(this.listViewPrintArea.Handle, 0x1028, 0, 0);
                if (this.listViewPrintArea.Items.Count <= rtn)
                    ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
            }
            catch 
            {
                //エラー無視
            }
        }

        [DllImportAttribute("user32")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32")]
        public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);

        private void listViewPrintArea_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            // Blocking Left and Right keeps the wide remark column from being scrolled sideways by
            // keyboard.
            if (keyCode == Keys.Left || keyCode == Keys.Right)
            {
                e.Handled = true;
            }
        }

        private void listViewPrintArea_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ListView lv = sender as ListView;
                ListViewHitTestInfo info = lv.HitTest(e.Location);

                // A click on the text toggles the checkbox. A click on the checkbox image only
                // selects and focuses the row, leaving the check change to the control.
                if (info.Location == ListViewHitTestLocations.Label)
                {
                    info.Item.Checked = !info.Item.Checked;
                }
                else if (info.Location == ListViewHitTestLocations.StateImage)
                {
                    info.Item.Selected = true;
                    info.Item.Focused = true;
                }

            }
        }
        private void listViewPrintArea_MouseDown(object sender, MouseEventArgs e)
        {
            ListView lv = sender as ListView;
            // The flag is reset on every press, so only a press on empty space with an existing
            // selection arms MouseUp.
            _isItemSelected = false;
            if (lv.HitTest(e.Location).Location 
                    == ListViewHitTestLocations.None && lv.SelectedItems.Count > 0)
            {
                _isItemSelected = true;
            }
        }
        private void listViewPrintArea_MouseUp(object sender, MouseEventArgs e)
        {
            ListView lv = sender as ListView;
            // Restores the focused row's selection after a click on empty space. With the left
            // button it also toggles that row's check.
            if (lv.HitTest(e.Location).Location 
                    == ListViewHitTestLocations.None && _isItemSelected)
            {
                lv.FocusedItem.Selected = true;
                if (e.Button == MouseButtons.Left) 
                    lv.FocusedItem.Checked = !lv.FocusedItem.Checked;
            }
        }

        /// <summary>
        /// Index of the row that was selected when the list lost focus. It stays -1 until the first
        /// Leave with a selection.
        /// </summary>
        int _leaveIdx = -1;
        private void listViewPrintArea_Leave(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            // While the list is unfocused, the selected row is painted in highlight colours so it
            // stays visible.
            if (lv.SelectedItems.Count > 0)
            {
                _leaveIdx = lv.SelectedItems[0].Index;
                lv.SelectedItems[0].BackColor = SystemColors.Highlight;
                lv.SelectedItems[0].ForeColor = SystemColors.HighlightText;
            }
        }
        private void listViewPrintArea_Enter(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            // Selects and focuses the remembered row again, and resets its colours to Color.Empty
            // so the default drawing takes over.
            if (_leaveIdx != -1)
            {
                lv.Items[_leaveIdx].Selected = true;
                lv.Items[_leaveIdx].Focused = true;
                lv.Items[_leaveIdx].BackColor = Color.Empty;
                lv.Items[_leaveIdx].ForeColor = Color.Empty;
            }
        }

        private void listViewPrintArea_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ListView lv = sender as ListView;
                ListViewHitTestInfo info = lv.HitTest(e.Location);

                // A double click on the checkbox image toggles the check once more.
                if (info.Location == ListViewHitTestLocations.StateImage)
                {
                    info.Item.Checked = !info.Item.Checked;
                }
            }
        }

        private void buttonSelect_Genhyo_Click(object sender, EventArgs e)
        {
            // When the list is empty this returns early and leaves the caption unchanged.
            if (listViewPrintArea.Items.Count < 1) return;

            Boolean clearChecked = false;
            foreach (ListViewItem lvitem in listViewPrintArea.Items)
            {
                // Checks only rows whose remark column is empty. With the designer rows, all three
                // carry a remark, so none would be checked and the caption would become "全選択(&A)".
                if (lvitem.SubItems[2].Text == string.Empty)
                {
                    lvitem.Checked = true;
                }
                else
                {
                    lvitem.Checked = false;
                }
                if (lvitem.Checked) clearChecked = true;
            }

            this.buttonChecked.Text =
                clearChecked ? "選択解除(&A)" : "全選択(&A)";
        }

        private void buttonSelect_Teisyutsu_Click(object sender, EventArgs e)
        {
            if (listViewPrintArea.Items.Count < 1) return;

            Boolean clearChecked = false;
            foreach (ListViewItem lvitem in listViewPrintArea.Items)
            {
                // A row is checked only when its category is exactly "提出" and its remark is empty.
                // Every other row is unchecked. The caption flips to "選択解除(&A)" if at least one
                // row ends up checked.
                if (lvitem.SubItems[1].Text == "提出" && lvitem.SubItems[2].Text == string.Empty)
                {
                    lvitem.Checked = true;
                }
                else
                {
                    lvitem.Checked = false;
                }
                if (lvitem.Checked) clearChecked = true;
            }
            this.buttonChecked.Text =
                clearChecked ? "選択解除(&A)" : "全選択(&A)";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three sample rows are only for the designer and are replaced when StringItemsKubun
        /// is set. The SetChildIndex calls fix the z-order, which sets the order in which docked
        /// controls claim space.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
                "社員１２３４５６",
                "甲欄",
                "退職"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
                "社員ＡＢＣＤＥＦ",
                "甲欄(年調なし)",
                "配偶者登録あり"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
                "社員",
                "乙欄",
                "退職"}, -1);
            this.buttonCancel_kubun = new Infragistics.Win.Misc.UltraButton();
            this.buttonOK_kubun = new Infragistics.Win.Misc.UltraButton();
            this.ultraGroupBox8 = new Infragistics.Win.Misc.UltraGroupBox();
            this.buttonSelect_Teisyutsu = new Infragistics.Win.Misc.UltraButton();
            this.buttonSelect_Genhyo = new Infragistics.Win.Misc.UltraButton();
            this.listViewPrintArea = new System.Windows.Forms.ListView();
            this.columnSyain = new System.Windows.Forms.ColumnHeader();
            this.columnKubun = new System.Windows.Forms.ColumnHeader();
            this.columnBiko = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
            this.ultraGroupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).BeginInit();
            this.ultraGroupBox8.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(419, 10);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(534, 10);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 78);
            this.panel2.Size = new System.Drawing.Size(651, 40);
            this.panel2.Visible = false;
            // 
            // buttonChecked
            // 
            this.buttonChecked.Location = new System.Drawing.Point(542, 5);
            this.buttonChecked.Text = "全選択";
            // 
            // labelLetter
            // 
            this.labelLetter.Size = new System.Drawing.Size(538, 30);
            // 
            // labelTitle
            // 
            this.labelTitle.Size = new System.Drawing.Size(651, 38);
            // 
            // ultraGroupBox7
            // 
            this.ultraGroupBox7.Location = new System.Drawing.Point(0, 331);
            this.ultraGroupBox7.Size = new System.Drawing.Size(651, 50);
            // 
            // listBoxNames
            // 
            this.listBoxNames.Location = new System.Drawing.Point(0, 118);
            this.listBoxNames.Size = new System.Drawing.Size(651, 208);
            // 
            // buttonCancel_kubun
            // 
            this.buttonCancel_kubun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel_kubun.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel_kubun.Location = new System.Drawing.Point(534, 11);
            this.buttonCancel_kubun.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel_kubun.Name = "buttonCancel_kubun";
            this.buttonCancel_kubun.Size = new System.Drawing.Size(105, 30);
            this.buttonCancel_kubun.TabIndex = 1;
            this.buttonCancel_kubun.Text = "キャンセル";
            // 
            // buttonOK_kubun
            // 
            this.buttonOK_kubun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK_kubun.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK_kubun.Location = new System.Drawing.Point(419, 11);
            this.buttonOK_kubun.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOK_kubun.Name = "buttonOK_kubun";
            this.buttonOK_kubun.Size = new System.Drawing.Size(105, 30);
            this.buttonOK_kubun.TabIndex = 0;
            this.buttonOK_kubun.Text = "&OK";
            this.buttonOK_kubun.Click += new System.EventHandler(this.buttonOK_kubun_Click);
            // 
            // ultraGroupBox8
            // 
            this.ultraGroupBox8.Controls.Add(this.buttonSelect_Teisyutsu);
            this.ultraGroupBox8.Controls.Add(this.buttonSelect_Genhyo);
            this.ultraGroupBox8.Controls.Add(this.buttonOK_kubun);
            this.ultraGroupBox8.Controls.Add(this.buttonCancel_kubun);
            this.ultraGroupBox8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraGroupBox8.Location = new System.Drawing.Point(0, 381);
            this.ultraGroupBox8.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ultraGroupBox8.Name = "ultraGroupBox8";
            this.ultraGroupBox8.Size = new System.Drawing.Size(651, 50);
            this.ultraGroupBox8.TabIndex = 0;
            this.ultraGroupBox8.UseAppStyling = false;
            // 
            // buttonSelect_Teisyutsu
            // 
            this.buttonSelect_Teisyutsu.Location = new System.Drawing.Point(132, 10);
            this.buttonSelect_Teisyutsu.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSelect_Teisyutsu.Name = "buttonSelect_Teisyutsu";
            this.buttonSelect_Teisyutsu.Size = new System.Drawing.Size(111, 30);
            this.buttonSelect_Teisyutsu.TabIndex = 4;
            this.buttonSelect_Teisyutsu.Text = "提出者のみ選択";
            this.buttonSelect_Teisyutsu.Visible = false;
            this.buttonSelect_Teisyutsu.Click += new System.EventHandler(this.buttonSelect_Teisyutsu_Click);
            // 
            // buttonSelect_Genhyo
            // 
            this.buttonSelect_Genhyo.Location = new System.Drawing.Point(13, 11);
            this.buttonSelect_Genhyo.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSelect_Genhyo.Name = "buttonSelect_Genhyo";
            this.buttonSelect_Genhyo.Size = new System.Drawing.Size(111, 30);
            this.buttonSelect_Genhyo.TabIndex = 3;
            this.buttonSelect_Genhyo.Text = "在籍者のみ選択";
            this.buttonSelect_Genhyo.Click += new System.EventHandler(this.buttonSelect_Genhyo_Click);
            // 
            // listViewPrintArea
            // 
            this.listViewPrintArea.CheckBoxes = true;
            this.listViewPrintArea.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnSyain,
                this.columnKubun,
                this.columnBiko});
            this.listViewPrintArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPrintArea.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F);
            this.listViewPrintArea.FullRowSelect = true;
            this.listViewPrintArea.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            this.listViewPrintArea.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
                listViewItem1,
                listViewItem2,
                listViewItem3});
            this.listViewPrintArea.Location = new System.Drawing.Point(0, 78);
            this.listViewPrintArea.MultiSelect = false;
            this.listViewPrintArea.Name = "listViewPrintArea";
            this.listViewPrintArea.Size = new System.Drawing.Size(651, 303);
            this.listViewPrintArea.TabIndex = 5;
            this.listViewPrintArea.UseCompatibleStateImageBehavior = false;
            this.listViewPrintArea.View = System.Windows.Forms.View.Details;
            this.listViewPrintArea.Enter += new System.EventHandler(this.listViewPrintArea_Enter);
            this.listViewPrintArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewPrintArea_KeyDown);
            this.listViewPrintArea.Layout += new System.Windows.Forms.LayoutEventHandler(this.listViewPrintArea_Layout);
            this.listViewPrintArea.Leave += new System.EventHandler(this.listViewPrintArea_Leave);
            this.listViewPrintArea.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewPrintArea_MouseClick);
            this.listViewPrintArea.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewPrintArea_MouseDoubleClick);
            this.listViewPrintArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewPrintArea_MouseDown);
            this.listViewPrintArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewPrintArea_MouseUp);
            this.listViewPrintArea.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.listViewPrintArea_MouseWheel);
            // 
            // columnSyain
            // 
            this.columnSyain.Width = 400;
            // 
            // columnKubun
            // 
            this.columnKubun.Width = 148;
            // 
            // columnBiko
            // 
            this.columnBiko.Width = 2000;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.labelLetter);
            this.panel1.Controls.Add(this.buttonChecked);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 38);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Size = new System.Drawing.Size(651, 40);
            this.panel1.TabIndex = 2;
            // 
            // PrintRangeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(651, 431);
            this.Controls.Add(this.listViewPrintArea);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ultraGroupBox8);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.MinimumSize = new System.Drawing.Size(620, 470);
            this.Name = "PrintRangeDialog";
            this.Load += new System.EventHandler(this.PrintRangeDialog_Load);
            this.Shown += new System.EventHandler(this.PrintRangeDialog_Shown);
            this.Resize += new System.EventHandler(this.PrintRangeDialog_Resize);
            this.Controls.SetChildIndex(this.labelTitle, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox8, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.listViewPrintArea, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox7, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.listBoxNames, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
            this.ultraGroupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox8)).EndInit();
            this.ultraGroupBox8.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
