namespace Hand.Fendevio.Hotei37
{
	partial class FormRecipientSerch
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

		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.Default);
			this.dialogTextBox1 = new DialogTextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonPrev = new Infragistics.Win.Misc.UltraButton();
			this.buttonRefine = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
			this.ultraGroupBox7.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.panel3);
			this.ultraGroupBox1.Controls.Add(this.panel2);
			this.ultraGroupBox1.Controls.Add(this.panel1);
			this.ultraGroupBox1.Size = new System.Drawing.Size(511, 149);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonCancel.Location = new System.Drawing.Point(394, 12);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "閉じる(&C)";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonOK.Location = new System.Drawing.Point(283, 12);
			this.buttonOK.Text = "次へ検索(&Z)";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.TabIndex = 4;
			ultraToolTipInfo1.ToolTipText = "ヘルプを表示します";
			ultraToolTipInfo1.ToolTipTitle = "ヘルプ";
			this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, ultraToolTipInfo1);
			// 
			// titleLabel
			// 
			this.titleLabel.Size = new System.Drawing.Size(511, 38);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "受給者検索";
			this.titleLabel.Visible = false;
			// 
			// ultraGroupBox7
			// 
			this.ultraGroupBox7.Controls.Add(this.buttonPrev);
			this.ultraGroupBox7.Controls.Add(this.buttonRefine);
			this.ultraGroupBox7.Location = new System.Drawing.Point(0, 187);
			this.ultraGroupBox7.Size = new System.Drawing.Size(511, 50);
			this.ultraGroupBox7.TabIndex = 1;
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonHelp, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonRefine, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonPrev, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonOK, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonCancel, 0);
			// 
			// dialogTextBox1
			// 
			this.dialogTextBox1.InputSize = 28;
			this.dialogTextBox1.IsNum = false;
			this.dialogTextBox1.Location = new System.Drawing.Point(169, 12);
			this.dialogTextBox1.Name = "dialogTextBox1";
			this.dialogTextBox1.Size = new System.Drawing.Size(237, 27);
			this.dialogTextBox1.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.dialogTextBox1);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(1, 126);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(509, 22);
			this.panel3.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(80, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "検索条件";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(30, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(321, 60);
			this.label1.TabIndex = 0;
			this.label1.Text = "受給者を検索します。\r\n検索項目を設定して、検索条件を入力してください。\r\n※検索条件は対象となる検索項目についてのみ入力可";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(80, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "検索項目";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.comboBox1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(1, 77);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(509, 49);
			this.panel2.TabIndex = 1;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
			"受給者No.",
			"郵便番号",
			"住所",
			"フリガナ",
			"氏名",
			"支払調書提出する",
			"受給者区分(個人)",
			"受給者区分(法人)",
			"１号該当",
			"２号該当",
			"３号該当",
			"４号該当",
			"５号該当",
			"６号該当",
			"７号該当",
			"８号該当",
			"未払報酬あり"});
			this.comboBox1.Location = new System.Drawing.Point(169, 12);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(169, 28);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(1, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(509, 77);
			this.panel1.TabIndex = 0;
			// 
			// buttonPrev
			// 
			this.buttonPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPrev.Location = new System.Drawing.Point(172, 12);
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.Size = new System.Drawing.Size(105, 30);
			this.buttonPrev.TabIndex = 1;
			this.buttonPrev.Text = "前へ検索(&K)";
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// buttonRefine
			// 
			this.buttonRefine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRefine.Location = new System.Drawing.Point(61, 12);
			this.buttonRefine.Name = "buttonRefine";
			this.buttonRefine.Size = new System.Drawing.Size(105, 30);
			this.buttonRefine.TabIndex = 2;
			this.buttonRefine.Text = "絞込表示(&R)";
			this.buttonRefine.Click += new System.EventHandler(this.buttonRefine_Click);
			// 
			// FormRecipientSerch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.ClientSize = new System.Drawing.Size(511, 237);
			this.MaximumSize = new System.Drawing.Size(527, 275);
			this.MinimumSize = new System.Drawing.Size(527, 275);
			this.Name = "FormRecipientSerch";
			this.Text = "受給者(報酬料金等)の検索";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRecipientSerch_FormClosing);
			this.Load += new System.EventHandler(this.FormRecipientSerch_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
			this.ultraGroupBox7.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel3;
		private DialogTextBox dialogTextBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraButton buttonPrev;
		private Infragistics.Win.Misc.UltraButton buttonRefine;
	}
}
