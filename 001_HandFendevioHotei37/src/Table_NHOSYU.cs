/*
 * Shows the NHOSYU table in two row lists that share one set of filtered rows, and steers the
 * keyboard between fields. The constructor that takes a DataManager assigns D first, then
 * initializes the grid and the toolbar, then hides four toolbar buttons. SelectDataReDraw pads the
 * table to 12 rows before it binds them. FormMDIBase_MovingCell catches chosen keys on chosen
 * fields and passes every key it does not handle to the base class. When the form is first shown,
 * focus goes to C165.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using System;
using System.Data;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
   public partial class Table_NHOSYU : FormMDIBaseHotei, IHoteiGamen1
   {
     /// <summary>
     /// 新規化可能オブジェクトを作成処理
     /// </summary>
     public Table_NHOSYU()
     {
         // This constructor does not assign D, so the methods below that read D need the
         // DataManager constructor.
         InitializeComponent();
     }

      /// <summary>
      /// 新規化可能オブジェクトを作成処理(引数付)
      /// </summary>
      /// <param name="dataManager_"></param>
      public Table_NHOSYU(DataManager dataManager_)
      {
         InitializeComponent();

         this.D = dataManager_;
         
         InitializeHoteiGrid("NHOSYU1", "VIEWIDX", false, FormMDIBaseHotei.MDIType.Monthly);

         toolBarDataSelect11.Initialize(this);
         // These buttons are hidden only after Initialize(this) has run on the toolbar.
         toolBarDataSelect11.buttonNew.Visible = false;
         toolBarDataSelect11.buttonList.Visible = false;
         toolBarDataSelect11.buttonAcceptance.Visible = false;
         toolBarDataSelect11.buttonTeisyutu.Visible = false;
			SplitterDistance = 100;

			dataGridView1.CellEnter += new DataGridViewCellEventHandler(dataGridView1_CellEnter);
     }

		public void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// The attribute column name is "A_" plus the active field's column name. If its
				// value is Disable, focus jumps to C164 in the first record of rowList2. A missing
				// column or row throws, and the empty catch swallows it, so nothing happens.
				if ((byte)GetActiveRow()["A_" + Utility.GetColumnName(GetActiveFldNo())] == (int)FieldAttribute.Disable)
				{
					rowList2.meisai.MoveFieldNo("NHOSYU_D_1_C164", 0);
				}
				if ( GetActiveFldNo() != "NHOSYU_D_1_C165")
				{
					// Nothing in this handler makes the radio group visible again.
					laRadioGroup1.Visible = false;
				}
			}
			catch{}
		}

        //指示表示用サイズ再設定
        public override void DPISizeChange()
        {
            base.DPISizeChange();
            // The width is set after the base rescale, so a 677-wide rowList1 gives a 717-wide
            // panel2.
            panel2.Width = rowList1.Width + 40;

        }
      /// <summary>
      /// DB再表示
      /// </summary>
      public override void DBReDraw()
		{
		   //合計欄は再計算によって自動で行われているので、Gridの再描画だけで良い.
	     //付加編集項目パネルを再描画するため
			GridRedraw(false);
	      SelectDataReDraw();
		}
	 
		public override void SelectDataReDraw()
		{
			// Padding happens only when there are fewer than 12 rows. With 9 rows, idx is 9 and
			// rows 9 to 11 get C165 set to the integer value of KKIHON_T_1_1_5.
			if (D.T.Tables[TableName].Rows.Count < 12)
			{
				try
				{
					D.InvokeEvent = false;
					int idx = D.T.Tables[TableName].Rows.Count;

					D.CreateInitDBRows(TableName, 12);

					for (int i = idx; i < 12; i++)
					{
						D.T.Tables[TableName].Rows[i]["C165"] = D["KKIHON_T_1_1_5"].I;
					}
				}
				catch{}
				// This line sits outside the try, so events are turned back on even if padding
				// throws. The recalculation then runs with events enabled.
				D.InvokeEvent = true;

				D.ForcedInvokeCalculate("NHOSYU");

			}
			// The filter keeps rows whose Column1 equals Index, sorted by SortColumn. rowList2
			// gets the same array, so both lists always show the same rows.
			rowList1.meisai.DataRows = D.T.Tables[TableName].Select(Column1.ColumnName + " = " + Index, SortColumn);
			rowList2.meisai.DataRows = rowList1.meisai.DataRows;
		}

		/// <summary>
		/// サイズ変更
		/// </summary>
		/// <param name="e"></param>
		public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
		{
			switch (e.FNo)
			{
				case "NHOSYU_D_1_C11":
				case "NHOSYU_D_1_C21":
				case "NHOSYU_D_1_C31":
				case "NHOSYU_D_1_C41":
				case "NHOSYU_D_1_C51":
				case "NHOSYU_D_1_C61":
				case "NHOSYU_D_1_C71":
				case "NHOSYU_D_1_C81":
				case "NHOSYU_D_1_C91":
				case "NHOSYU_D_1_C101":
				case "NHOSYU_D_1_C111":
				case "NHOSYU_D_1_C121":
				case "NHOSYU_D_1_C131":
				case "NHOSYU_D_1_C141":
					{
						// Math.Round uses banker's rounding, so a product of 52.5 gives 52.
						// Setting Handled keeps the base sizing from running.
						e.Width = (int)Math.Round(HoteiUtility.NOFUCODE_LIST_SIZE * ControlsManager.GetInstance().AdjustmentWidth);
						e.Handled = true;
						break;
					}
				default:
					{
						base.FormMDIBase_InputAreaSizeChange(e);
						break;
					}
			}
		} 

		/// <summary>
		/// 効果移動
		/// </summary>
      /// <param name="e_"></param>
      public override void FormMDIBase_MovingCell(MoveEventArgs e_)
		{
			try
			{
				switch (e_.FNo)
				{
					case "NHOSYU_D_1_C165":
						{
							if (e_.KeyEventArgs.KeyCode == Keys.Down)
							{
								// Down from C165 goes to C13 in rowList1 when the row's C165 reads
								// "1". Any other value goes to C152.
								if(GetActiveRow()["C165"].ToString()=="1")
								{ 
									MoveFieldNo(rowList1, "NHOSYU_D_1_C13", true);
								}
								else
								{
									MoveFieldNo("NHOSYU_D_1_C152");
								}
								e_.Handled = true;
							}
							else if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab) ||
							          (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
							           e_.KeyEventArgs.KeyCode == Keys.Up)
							{
								MoveFieldNo("NIPPAN_T_1_1_1");
								e_.Handled = true;
							}
							break;
						}
					case "NHOSYU_D_1_C11":
						{
							if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab) ||
									(e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
									 e_.KeyEventArgs.KeyCode == Keys.Up)
							{
								// Moving back from C11 lands on C165 only when its attribute is
								// Enable. Otherwise it lands on NIPPAN_T_1_1_1.
								if((FieldAttribute)GetActiveRow()["A_C165"] == FieldAttribute.Enable)
								{
									MoveFieldNo("NHOSYU_D_1_C165");
									e_.Handled = true;
								}
								else
								{
									MoveFieldNo("NIPPAN_T_1_1_1");
									e_.Handled = true;
								}
							}
							break;
						}
					case "NHOSYU_D_1_C12":
					case "NHOSYU_D_1_C13":
					case "NHOSYU_D_1_C14":
					  if(e_.KeyEventArgs.KeyCode == Keys.Up)
						{
							if((FieldAttribute)GetActiveRow()["A_C165"] == FieldAttribute.Enable)
							{
								MoveFieldNo("NHOSYU_D_1_C165");
								e_.Handled = true;
							}
							else
							{
								MoveFieldNo("NIPPAN_T_1_1_1");
								e_.Handled = true;
							}
						}
					  break;
		    case "NHOSYU_D_1_C121":
				case "NHOSYU_D_1_C122":
				case "NHOSYU_D_1_C123":
					if (e_.KeyEventArgs.KeyCode == Keys.Down)
					{
						// This case and the C164 case link the two lists vertically: Down goes
						// from C121–C123 into rowList2, and Up from C164 returns to C121.
						MoveFieldNo(rowList2, "NHOSYU_D_1_C164", true);
						e_.Handled = true;
					}
					break;
				case "NHOSYU_D_1_C164":
					if (e_.KeyEventArgs.KeyCode == Keys.Up)
					{
						MoveFieldNo(rowList1, "NHOSYU_D_1_C121", true);
						e_.Handled = true;
					}
					break;
				case "NHOSYU_D_1_C124":
					if ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab) ||
							(!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
							 e_.KeyEventArgs.KeyCode == Keys.Down)
					{
						MoveFieldNo(rowList2, "NHOSYU_D_1_C152", true);
						e_.Handled = true;
					}
					break;
				case "NHOSYU_D_1_C152":
					if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab) ||
							(e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
							 e_.KeyEventArgs.KeyCode == Keys.Up)
					{
						MoveFieldNo(rowList1, "NHOSYU_D_1_C124", true);
						e_.Handled = true;
					}
					break;
				case "NIPPAN_T_1_1_1":
					if ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab) ||
							(!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)||
							e_.KeyEventArgs.KeyCode == Keys.Down)
					{
						// Moving forward from NIPPAN_T_1_1_1 goes to C165 when KKIHON_T_1_1_5 is
						// 0. Otherwise it goes to C11 in rowList1.
						if(D["KKIHON_T_1_1_5"].I==0)
						{
							MoveFieldNo("NHOSYU_D_1_C165");
							e_.Handled = true;
						}
						else
						{
							MoveFieldNo(rowList1, "NHOSYU_D_1_C11", true);
							e_.Handled = true;
						}
					}
					break;
				}
			}
			catch{}
			// This also runs after a swallowed exception, as long as no case had set Handled yet.
			if(!e_.Handled) base.FormMDIBase_MovingCell(e_);
		}


		/// <summary>
		/// 効果削除の解除
		/// </summary>
		/// <returns></returns>
		protected override RowEditState ChangeRowEditStateEx()
		{
			return HoteiUtility.ChangeRowEditStateEx(this);
		}



		private void Table_NHOSYU_Load(object sender, EventArgs e)
		{

		}

      private void Table_NHOSYU_Shown(object sender, EventArgs e)
        {
			MoveFieldNo("NHOSYU_D_1_C165");
        }

		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// The radio group's background is copied from the form on every repaint of panel2.
				laRadioGroup1.BackColor = BackColor;
			}
			catch
			{ }
		}

		public void Row1Redarw()
		{
			// Only rowList1 is redrawn here; rowList2 is left as it is.
			rowList1.ReDraw();
		}
    }
}
