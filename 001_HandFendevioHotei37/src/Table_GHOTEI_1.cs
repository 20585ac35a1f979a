/*
 * A form based on FormMDIBase that lays out four tab pages of rows holding combo boxes, text boxes
 * and paired radio buttons. The constructor that takes a DataManager stores it in D; the
 * parameterless one does not assign D. When the form is shown, and whenever the selected tab
 * changes, MoveFieldNo on the matching row jumps to a fixed starting field. ColorChange copies the
 * form's BackColor onto the tab pages and some radio groups. The DPI and scroll overrides run the
 * base behaviour first and then adjust the tab control and the dummy scroll control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
	public partial class Table_GHOTEI_1 : FormMDIBase
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Hand.Fendevio.Lambda.Controls.laComboBox laComboBox1;
		private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
		private Hand.Fendevio.Lambda.Controls.Row row1;
		private Hand.Fendevio.Lambda.Controls.Row row2;
		private Hand.Fendevio.Lambda.Controls.laComboBox laComboBox2;
		private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox2;
		private Hand.Fendevio.Lambda.Controls.laComboBox laComboBox3;
		private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox3;
		private Hand.Fendevio.Lambda.Controls.Row row3;
		private Hand.Fendevio.Lambda.Controls.laComboBox laComboBox4;
		private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox4;
		private Hand.Fendevio.Lambda.Controls.Row row4;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup1;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton1;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton2;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup2;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton3;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton4;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup3;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton5;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton6;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup4;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton7;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton8;
		/// <summary>
		/// Public, unlike the other control fields, so code outside this class can reach the tab
		/// control.
		/// </summary>
		public System.Windows.Forms.TabControl tabControl1;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup8;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton9;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton10;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup5;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton11;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton12;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup6;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton13;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton14;
		private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup7;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton15;
		private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton16;
	
		public Table_GHOTEI_1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

		}
		public Table_GHOTEI_1(Hand.Fendevio.Lambda.DataManager dataManager_)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// D is set only after InitializeComponent returns, so it is not yet assigned by this
			// constructor while the controls are being built.
			D = dataManager_;			
		}
		/// <summary>
		/// DPIに応じたコントロールサイズに調整
		/// </summary>
		public override void DPISizeChange()
		{
			base.DPISizeChange();
			// Docking is applied after the base adjustment, so the tab control fills the form at
			// whatever size the base resizing left.
			tabControl1.Dock = DockStyle.Fill;
		}


		protected override void MDIScrollControl()
		{
			base.MDIScrollControl ();
			// Pins the dummy scroll control back to the top-left corner after the base scroll
			// handling has run.
			DummyScrollControl.Location = new Point(0,0);
		}		

		#region ユーザーコード				


		public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
		{
		    	
			// Adds nothing before the calculation; e is passed straight to the base handler.
			base.FormMDIBase_BeforeCalculate(e);
		}
        

		private void Table_GHOTEI_1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		#endregion

		protected override void ColorChange(Color color_)
		{
			// The color_ argument is never read; every target takes the form's current BackColor
			// instead.
			try{
					foreach(TabPage p in tabControl1.TabPages)
					{
					
					// The comparison skips the assignment when the colour already matches.
					if (p.BackColor != BackColor)
					{
						p.BackColor = BackColor;
					}
				}
				if (tabPage1.BackColor != BackColor)
				{
					tabPage1.BackColor = BackColor;
				}

				if (tabPage2.BackColor != BackColor)
				{
					tabPage2.BackColor = BackColor;
				}
				if (tabPage3.BackColor != BackColor)
				{
					tabPage3.BackColor = BackColor;
				}
				if (tabPage4.BackColor != BackColor)
				{
					tabPage4.BackColor = BackColor;
				}

				// Only radio groups 1 to 4 are recoloured here; groups 5 to 8 keep whatever colour
				// they already have.
				if (laRadioGroup1.BackColor != BackColor)
				{
					laRadioGroup1.BackColor = BackColor;
				}
				if (laRadioGroup2.BackColor != BackColor)
				{
					laRadioGroup2.BackColor = BackColor;
				}
				if (laRadioGroup3.BackColor != BackColor)
				{
					laRadioGroup3.BackColor = BackColor;
				}
				if (laRadioGroup4.BackColor != BackColor)
				{
					laRadioGroup4.BackColor = BackColor;
				}}
			catch{}

		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each tab index maps to a row and its starting field. For example, selecting the
			// third tab (index 2) moves row3 to "GHOTEI_T_31_1_1". Any index outside 0 to 3 does
			// nothing.
			switch (tabControl1.SelectedIndex)
			{
				case 0:
					row1.MoveFieldNo("GHOTEI_T_11_1_1");
					break;
				case 1:
					row2.MoveFieldNo("GHOTEI_T_21_1_1");
					break;
				case 2:
					row3.MoveFieldNo("GHOTEI_T_31_1_1");
					break;
				case 3:
					row4.MoveFieldNo("GHOTEI_T_1_1_1");
					break;
			}
		}

		private void Table_GHOTEI_1_Shown(object sender, System.EventArgs e)
		{
			// On first display this goes to the same field as case 0 of the tab handler, so the
			// first tab opens on its starting field.
			row1.MoveFieldNo("GHOTEI_T_11_1_1");		
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on an explicit Dispose (disposing true);
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
