namespace Hand.Fendevio.Hotei37.Print
{
	partial class HoteiPrintRangeDialog2
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.labelTitle = new Infragistics.Win.Misc.UltraLabel();
			this.panelCenter = new System.Windows.Forms.Panel();
			this.panelFooter = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.FromArgb(189, 219, 255);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point(0, 38);
			this.panelHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.panelHeader.Size = new System.Drawing.Size(784, 50);
			this.panelHeader.TabIndex = 4;
			// 
			// labelTitle
			// 
			appearance1.BackColor = System.Drawing.Color.Navy;
			appearance1.BackColor2 = System.Drawing.Color.White;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance1.FontData.BoldAsString = "True";
			appearance1.ForeColor = System.Drawing.Color.White;
			appearance1.TextVAlignAsString = "Middle";
			this.labelTitle.Appearance = appearance1;
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(784, 38);
			this.labelTitle.TabIndex = 3;
			this.labelTitle.Text = "給与所得の源泉徴収票（受給者交付用）";
			this.labelTitle.UseAppStyling = false;
			// 
			// panelCenter
			// 
			this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCenter.Location = new System.Drawing.Point(0, 88);
			this.panelCenter.Name = "panelCenter";
			this.panelCenter.Size = new System.Drawing.Size(784, 423);
			this.panelCenter.TabIndex = 5;
			// 
			// panelFooter
			// 
			this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFooter.Location = new System.Drawing.Point(0, 511);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new System.Drawing.Size(784, 50);
			this.panelFooter.TabIndex = 6;
			// 
			// HoteiPrintRangeDialog2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Controls.Add(this.panelCenter);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MinimumSize = new System.Drawing.Size(650, 450);
			this.Name = "HoteiPrintRangeDialog2";
			this.Text = "出力範囲の指定";
			this.Load += new System.EventHandler(this.HoteiPrintRangeDialog_Load);
			this.Shown += new System.EventHandler(this.HoteiPrintRangeDialog2_Shown);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panelHeader;
		protected Infragistics.Win.Misc.UltraLabel labelTitle;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Panel panelFooter;
	}
}
