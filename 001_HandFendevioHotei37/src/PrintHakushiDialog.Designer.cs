namespace Hand.Fendevio.Hotei37
{
    partial class PrintHakushiDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("入力のある全ての帳票を選択します", Infragistics.Win.ToolTipImage.Default, "全選択", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("入力のある控用の帳票を選択します", Infragistics.Win.ToolTipImage.Default, "控用選択", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("入力のある提出用の帳票を選択します", Infragistics.Win.ToolTipImage.Default, "提出用選択", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo5 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("使用するプリンタを選択してください", Infragistics.Win.ToolTipImage.Default, "使用するプリンタ", Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo6 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("印字位置調整を行います\r\n印刷した時に印字位置がずれてしまう場合にご使用ください", Infragistics.Win.ToolTipImage.Default, "印字位置調整", Infragistics.Win.DefaultableBoolean.True);
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.tabPageGENHYO = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.handDataGridViewGENHYO = new Hand.Fendevio.Lambda.Print.HandDataGridView();
            this.dataGridViewDisableCheckBoxColumn36 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDisableCheckBoxColumn37 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableCheckBoxColumn38 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableCheckBoxColumn39 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableButtonColumn8 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableButtonColumn();
            this.ColumnBesshi3 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabelColor = new Infragistics.Win.Misc.UltraLabel();
            this.radioButtonGenhyoColor2 = new System.Windows.Forms.RadioButton();
            this.radioButtonGenhyoColor1 = new System.Windows.Forms.RadioButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.tabPageTNONYU = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.handDataGridViewTNONYU = new Hand.Fendevio.Lambda.Print.HandDataGridView();
            this.dataGridViewDisableCheckBoxColumn40 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDisableCheckBoxColumn41 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableCheckBoxColumn42 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableCheckBoxColumn43 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewDisableButtonColumn9 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableButtonColumn();
            this.dataGridViewDisableCheckBoxColumn44 = new Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.injiControl1 = new InjiControl();
            this.labelTitle = new Infragistics.Win.Misc.UltraLabel();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrintList)).BeginInit();
            this.tabPrintList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).BeginInit();
            this.tabPrint.SuspendLayout();
            this.tabPagePrint.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCopies)).BeginInit();
            this.panelPrinter.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPageGENHYO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridViewGENHYO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tabPageTNONYU.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridViewTNONYU)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPrintList
            // 
            this.tabPrintList.Controls.Add(this.tabPageGENHYO);
            this.tabPrintList.Controls.Add(this.tabPageTNONYU);
            this.tabPrintList.Size = new System.Drawing.Size(618, 372);
            this.tabPrintList.TabPageMargins.ForceSerialization = true;
            ultraTab1.TabPage = this.tabPageGENHYO;
            ultraTab1.Text = "源泉徴収票";
            ultraTab1.Visible = false;
            ultraTab2.TabPage = this.tabPageTNONYU;
            ultraTab2.Text = "納入申告書";
            ultraTab2.Visible = false;
            this.tabPrintList.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tabPrintList.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabPrintList_SelectedTabChanged);
            this.tabPrintList.Controls.SetChildIndex(this.tabPageTNONYU, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPageGENHYO, 0);
            this.tabPrintList.Controls.SetChildIndex(this.tabPage7, 0);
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
            // tabPage7
            // 
            this.tabPage7.Size = new System.Drawing.Size(736, 333);
            // 
            // tabPrint
            // 
            this.tabPrint.Controls.Add(this.ultraTabPageControl1);
            this.tabPrint.Size = new System.Drawing.Size(764, 601);
            this.tabPrint.TabPageMargins.ForceSerialization = true;
            ultraTab3.TabPage = this.ultraTabPageControl1;
            ultraTab3.Text = "印字設定";
            this.tabPrint.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3});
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
            // buttonHikaeSelect
            // 
            this.buttonHikaeSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            ultraToolTipInfo3.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo3.ToolTipText = "入力のある控用の帳票を選択します";
            ultraToolTipInfo3.ToolTipTitle = "控用選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHikaeSelect, ultraToolTipInfo3);
            // 
            // buttonTeishutsuSelect
            // 
            this.buttonTeishutsuSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            ultraToolTipInfo4.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo4.ToolTipText = "入力のある提出用の帳票を選択します";
            ultraToolTipInfo4.ToolTipTitle = "提出用選択";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonTeishutsuSelect, ultraToolTipInfo4);
            // 
            // comboBoxPrinters
            // 
            ultraToolTipInfo5.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo5.ToolTipText = "使用するプリンタを選択してください";
            ultraToolTipInfo5.ToolTipTitle = "使用するプリンタ";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.comboBoxPrinters, ultraToolTipInfo5);
            // 
            // buttonAdjust
            // 
            this.buttonAdjust.Size = new System.Drawing.Size(451, 30);
            ultraToolTipInfo6.Enabled = Infragistics.Win.DefaultableBoolean.True;
            ultraToolTipInfo6.ToolTipText = "印字位置調整を行います\r\n印刷した時に印字位置がずれてしまう場合にご使用ください";
            ultraToolTipInfo6.ToolTipTitle = "印字位置調整";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonAdjust, ultraToolTipInfo6);
            // 
            // tabPageGENHYO
            // 
            this.tabPageGENHYO.Controls.Add(this.handDataGridViewGENHYO);
            this.tabPageGENHYO.Controls.Add(this.ultraGroupBox1);
            this.tabPageGENHYO.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageGENHYO.Name = "tabPageGENHYO";
            this.tabPageGENHYO.Size = new System.Drawing.Size(736, 333);
            // 
            // handDataGridViewGENHYO
            // 
            this.handDataGridViewGENHYO.AllowUserToAddRows = false;
            this.handDataGridViewGENHYO.AllowUserToDeleteRows = false;
            this.handDataGridViewGENHYO.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridViewGENHYO.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.handDataGridViewGENHYO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.handDataGridViewGENHYO.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewDisableCheckBoxColumn36,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewDisableCheckBoxColumn37,
            this.dataGridViewDisableCheckBoxColumn38,
            this.dataGridViewDisableCheckBoxColumn39,
            this.dataGridViewDisableButtonColumn8,
            this.ColumnBesshi3,
            this.dataGridViewTextBoxColumn24});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.handDataGridViewGENHYO.DefaultCellStyle = dataGridViewCellStyle2;
            this.handDataGridViewGENHYO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.handDataGridViewGENHYO.isHotei = false;
            this.handDataGridViewGENHYO.Location = new System.Drawing.Point(0, 70);
            this.handDataGridViewGENHYO.Margin = new System.Windows.Forms.Padding(4);
            this.handDataGridViewGENHYO.Name = "handDataGridViewGENHYO";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridViewGENHYO.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.handDataGridViewGENHYO.RowHeadersVisible = false;
            this.handDataGridViewGENHYO.RowTemplate.Height = 25;
            this.handDataGridViewGENHYO.ShowCellToolTips = false;
            this.handDataGridViewGENHYO.Size = new System.Drawing.Size(736, 263);
            this.handDataGridViewGENHYO.TabIndex = 2;
            this.handDataGridViewGENHYO.KeyDown += new System.Windows.Forms.KeyEventHandler(this.handDataGridView_KeyDown);
            // 
            // dataGridViewDisableCheckBoxColumn36
            // 
            this.dataGridViewDisableCheckBoxColumn36.HeaderText = "　カラー";
            this.dataGridViewDisableCheckBoxColumn36.Name = "dataGridViewDisableCheckBoxColumn36";
            this.dataGridViewDisableCheckBoxColumn36.Visible = false;
            this.dataGridViewDisableCheckBoxColumn36.Width = 70;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.HeaderText = "様式";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            this.dataGridViewTextBoxColumn22.Visible = false;
            this.dataGridViewTextBoxColumn22.Width = 150;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn23.HeaderText = "帳票名";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            // 
            // dataGridViewDisableCheckBoxColumn37
            // 
            this.dataGridViewDisableCheckBoxColumn37.HeaderText = "提出用";
            this.dataGridViewDisableCheckBoxColumn37.Name = "dataGridViewDisableCheckBoxColumn37";
            this.dataGridViewDisableCheckBoxColumn37.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn37.Width = 70;
            // 
            // dataGridViewDisableCheckBoxColumn38
            // 
            this.dataGridViewDisableCheckBoxColumn38.HeaderText = "入力用";
            this.dataGridViewDisableCheckBoxColumn38.Name = "dataGridViewDisableCheckBoxColumn38";
            this.dataGridViewDisableCheckBoxColumn38.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn38.Visible = false;
            this.dataGridViewDisableCheckBoxColumn38.Width = 70;
            // 
            // dataGridViewDisableCheckBoxColumn39
            // 
            this.dataGridViewDisableCheckBoxColumn39.HeaderText = "控　用";
            this.dataGridViewDisableCheckBoxColumn39.Name = "dataGridViewDisableCheckBoxColumn39";
            this.dataGridViewDisableCheckBoxColumn39.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn39.Visible = false;
            this.dataGridViewDisableCheckBoxColumn39.Width = 70;
            // 
            // dataGridViewDisableButtonColumn8
            // 
            this.dataGridViewDisableButtonColumn8.HeaderText = "選　択";
            this.dataGridViewDisableButtonColumn8.Name = "dataGridViewDisableButtonColumn8";
            this.dataGridViewDisableButtonColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableButtonColumn8.Text = "範囲指定";
            this.dataGridViewDisableButtonColumn8.UseColumnTextForButtonValue = true;
            this.dataGridViewDisableButtonColumn8.Visible = false;
            this.dataGridViewDisableButtonColumn8.Width = 80;
            // 
            // ColumnBesshi3
            // 
            this.ColumnBesshi3.HeaderText = "別　紙";
            this.ColumnBesshi3.Name = "ColumnBesshi3";
            this.ColumnBesshi3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnBesshi3.Visible = false;
            this.ColumnBesshi3.Width = 70;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.HeaderText = "ID";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.Visible = false;
            // 
            // ultraGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.Controls.Add(this.ultraLabelColor);
            this.ultraGroupBox1.Controls.Add(this.radioButtonGenhyoColor2);
            this.ultraGroupBox1.Controls.Add(this.radioButtonGenhyoColor1);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(230)))));
            this.ultraGroupBox1.HeaderAppearance = appearance2;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(736, 70);
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "給与支払報告書の印刷（対象…個人別明細書、総括表）";
            this.ultraGroupBox1.UseAppStyling = false;
            // 
            // ultraLabelColor
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabelColor.Appearance = appearance3;
            this.ultraLabelColor.AutoSize = true;
            this.ultraLabelColor.Location = new System.Drawing.Point(360, 43);
            this.ultraLabelColor.Name = "ultraLabelColor";
            this.ultraLabelColor.Size = new System.Drawing.Size(32, 22);
            this.ultraLabelColor.TabIndex = 2;
            this.ultraLabelColor.Text = "橙色";
            this.ultraLabelColor.UseAppStyling = false;
            // 
            // radioButtonGenhyoColor2
            // 
            this.radioButtonGenhyoColor2.AutoSize = true;
            this.radioButtonGenhyoColor2.Location = new System.Drawing.Point(129, 21);
            this.radioButtonGenhyoColor2.Name = "radioButtonGenhyoColor2";
            this.radioButtonGenhyoColor2.Size = new System.Drawing.Size(79, 24);
            this.radioButtonGenhyoColor2.TabIndex = 1;
            this.radioButtonGenhyoColor2.Text = "白黒印刷";
            this.radioButtonGenhyoColor2.UseVisualStyleBackColor = true;
            // 
            // radioButtonGenhyoColor1
            // 
            this.radioButtonGenhyoColor1.AutoSize = true;
            this.radioButtonGenhyoColor1.Checked = true;
            this.radioButtonGenhyoColor1.Location = new System.Drawing.Point(15, 21);
            this.radioButtonGenhyoColor1.Name = "radioButtonGenhyoColor1";
            this.radioButtonGenhyoColor1.Size = new System.Drawing.Size(92, 24);
            this.radioButtonGenhyoColor1.TabIndex = 0;
            this.radioButtonGenhyoColor1.TabStop = true;
            this.radioButtonGenhyoColor1.Text = "カラー印刷";
            this.radioButtonGenhyoColor1.UseVisualStyleBackColor = true;
            this.radioButtonGenhyoColor1.CheckedChanged += new System.EventHandler(this.radioButtonGenhyoColor1_CheckedChanged);
            // 
            // ultraLabel1
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = appearance4;
            this.ultraLabel1.AutoSize = true;
            this.ultraLabel1.Location = new System.Drawing.Point(251, 23);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(340, 41);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "個人別明細書の印刷カラーは印字設定より変更可能です\r\n　⇒現在の設定：";
            this.ultraLabel1.UseAppStyling = false;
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridViewTNONYU.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.handDataGridViewTNONYU.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.handDataGridViewTNONYU.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewDisableCheckBoxColumn40,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewDisableCheckBoxColumn41,
            this.dataGridViewDisableCheckBoxColumn42,
            this.dataGridViewDisableCheckBoxColumn43,
            this.dataGridViewDisableButtonColumn9,
            this.dataGridViewDisableCheckBoxColumn44,
            this.dataGridViewTextBoxColumn27});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.handDataGridViewTNONYU.DefaultCellStyle = dataGridViewCellStyle5;
            this.handDataGridViewTNONYU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.handDataGridViewTNONYU.isHotei = false;
            this.handDataGridViewTNONYU.Location = new System.Drawing.Point(0, 0);
            this.handDataGridViewTNONYU.Margin = new System.Windows.Forms.Padding(4);
            this.handDataGridViewTNONYU.Name = "handDataGridViewTNONYU";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.handDataGridViewTNONYU.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.handDataGridViewTNONYU.RowHeadersVisible = false;
            this.handDataGridViewTNONYU.RowTemplate.Height = 25;
            this.handDataGridViewTNONYU.ShowCellToolTips = false;
            this.handDataGridViewTNONYU.Size = new System.Drawing.Size(736, 333);
            this.handDataGridViewTNONYU.TabIndex = 3;
            // 
            // dataGridViewDisableCheckBoxColumn40
            // 
            this.dataGridViewDisableCheckBoxColumn40.HeaderText = "　カラー";
            this.dataGridViewDisableCheckBoxColumn40.Name = "dataGridViewDisableCheckBoxColumn40";
            this.dataGridViewDisableCheckBoxColumn40.Visible = false;
            this.dataGridViewDisableCheckBoxColumn40.Width = 70;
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
            // dataGridViewDisableCheckBoxColumn41
            // 
            this.dataGridViewDisableCheckBoxColumn41.HeaderText = "提出用";
            this.dataGridViewDisableCheckBoxColumn41.Name = "dataGridViewDisableCheckBoxColumn41";
            this.dataGridViewDisableCheckBoxColumn41.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn41.Width = 70;
            // 
            // dataGridViewDisableCheckBoxColumn42
            // 
            this.dataGridViewDisableCheckBoxColumn42.HeaderText = "入力用";
            this.dataGridViewDisableCheckBoxColumn42.Name = "dataGridViewDisableCheckBoxColumn42";
            this.dataGridViewDisableCheckBoxColumn42.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn42.Visible = false;
            this.dataGridViewDisableCheckBoxColumn42.Width = 70;
            // 
            // dataGridViewDisableCheckBoxColumn43
            // 
            this.dataGridViewDisableCheckBoxColumn43.HeaderText = "控　用";
            this.dataGridViewDisableCheckBoxColumn43.Name = "dataGridViewDisableCheckBoxColumn43";
            this.dataGridViewDisableCheckBoxColumn43.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn43.Visible = false;
            this.dataGridViewDisableCheckBoxColumn43.Width = 70;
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
            // dataGridViewDisableCheckBoxColumn44
            // 
            this.dataGridViewDisableCheckBoxColumn44.HeaderText = "別　紙";
            this.dataGridViewDisableCheckBoxColumn44.Name = "dataGridViewDisableCheckBoxColumn44";
            this.dataGridViewDisableCheckBoxColumn44.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDisableCheckBoxColumn44.Visible = false;
            this.dataGridViewDisableCheckBoxColumn44.Width = 70;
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
            appearance5.BackColor = System.Drawing.Color.Navy;
            appearance5.BackColor2 = System.Drawing.Color.White;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.FontData.BoldAsString = "True";
            appearance5.ForeColor = System.Drawing.Color.White;
            appearance5.TextVAlignAsString = "Middle";
            this.labelTitle.Appearance = appearance5;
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
            // PrintHakushiDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(764, 651);
            this.MinimumSize = new System.Drawing.Size(775, 580);
            this.Name = "PrintHakushiDialog";
            this.Load += new System.EventHandler(this.PrintHakushiDialog_Load);
            this.Shown += new System.EventHandler(this.PrintHakushiDialog_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PrintHakushiDialog_KeyDown);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrintList)).EndInit();
            this.tabPrintList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrint)).EndInit();
            this.tabPrint.ResumeLayout(false);
            this.tabPagePrint.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCopies)).EndInit();
            this.panelPrinter.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabPageGENHYO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridViewGENHYO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.tabPageTNONYU.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.handDataGridViewTNONYU)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.Misc.UltraLabel labelTitle;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageGENHYO;
        protected Hand.Fendevio.Lambda.Print.HandDataGridView handDataGridViewGENHYO;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn36;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn37;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn38;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn39;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn8;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn ColumnBesshi3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        protected Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabelColor;
        private System.Windows.Forms.RadioButton radioButtonGenhyoColor2;
        private System.Windows.Forms.RadioButton radioButtonGenhyoColor1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageTNONYU;
        protected Hand.Fendevio.Lambda.Print.HandDataGridView handDataGridViewTNONYU;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn40;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn41;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn42;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn43;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn9;
        private Hand.Fendevio.Lambda.Print.DataGridViewDisableCheckBoxColumn dataGridViewDisableCheckBoxColumn44;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private InjiControl injiControl1;
    }
}
