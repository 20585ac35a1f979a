/*
 * A print-range dialog whose name list gets one button that checks or unchecks every entry.
 * Assigning StringItems hands the list to the base dialog and enables that button. On load, the
 * caption gets an "(&A)" suffix. Each click reads the caption to pick a direction, then swaps the
 * caption.
 */
namespace Hand.Fendevio.Hotei37.Print
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;

	/// <summary>
	/// RangeDialog の概要の説明です。
	/// </summary>
	public class HoteiPrintRangeDialogAtena : Hand.Fendevio.Lambda.Print.HandPrintRangeDialog
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Write-only, and it hides the base property, so the button is enabled only when
		/// assignment goes through this type.
		/// </summary>
		public new System.Collections.ArrayList StringItems
		{
			set
			{
				base.StringItems = value;
				buttonChecked.Enabled = true;
			}
		}

		public HoteiPrintRangeDialogAtena()
		{
			// この呼び出しは Windows フォーム デザイナで必要です。
			InitializeComponent();

		}

		protected override void buttonChecked_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				// A caption of "全選択(&A)" means check all; any other caption means uncheck all.
				bool b = buttonChecked.Text == "全選択(&A)";
				for (int i=0;i<listBoxNames.Items.Count;i++)
				{
					listBoxNames.SetItemChecked(i,b);
				}
				// Swapping the caption makes the next click do the reverse.
				buttonChecked.Text = b ? "選択解除(&A)" : "全選択(&A)";
			}
			finally
			{
				// Runs in finally, so the cursor is restored even if checking an item throws.
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void HoteiPrintRangeDialogAtena_Load(object sender, System.EventArgs e)
		{
			buttonChecked.Text += "(&A)";
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2.SuspendLayout();
			this.ultraGroupBox7.BeginInit();
			this.ultraGroupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// listBoxNames
			// 
			this.listBoxNames.Size = new System.Drawing.Size(622, 293);
			// 
			// HoteiPrintRangeDialogAtena
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.ClientSize = new System.Drawing.Size(622, 436);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "HoteiPrintRangeDialogAtena";
			this.Load += new EventHandler(HoteiPrintRangeDialogAtena_Load);
			this.panel2.ResumeLayout(false);
			this.ultraGroupBox7.EndInit();
			this.ultraGroupBox7.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
