/*
 * Shows one selected person's rows of the GOTRAN1 table in a grouped grid, with a combo box
 * choosing whose rows are visible. The constructor takes a data manager and a two-column list. It
 * appends one table row per list entry and fills the combo from the list. It then runs the GOTRAN
 * calculation without changing the document's Modified flag. Each selection change moves to the
 * first cell and redraws. DBReDraw filters the table by the selected key and writes column totals
 * into three summary fields. Cell-input handlers copy defaults from KJUKYU1 and keep a spare row
 * at the end, while window bounds are restored on Shown and saved on FormClosed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.Util;



namespace Hand.Fendevio.Hotei37
{
	public partial class Table_GOTRAN_1 : FormMDIBase
	{
		/// <summary>
		/// Set to true by the first cell calculation and not reset anywhere in this class.
		/// </summary>
		private bool isSortInfo = false;
		public bool IsSortInfo
		{
			get{ return isSortInfo; }
		}
		/// <summary>
		/// Column 0 of each entry is the key written to C1, used as the grid filter and as the
		/// preview target; column 1 is the label written to C303 and listed in the combo, so combo
		/// index i means entry i.
		/// </summary>
		private string[,] ListData;

		public int SelectedIndex
		{
			set
			{
				// Values at or beyond the item count are ignored, so this has no effect while the
				// combo is still empty.
				if (value < toolBarDataSelect51.comboBox1.Items.Count)
				{
					toolBarDataSelect51.comboBox1.SelectedIndex = value;
				}
			}
		}

		private FormMain mainForm;
		public FormMain MainForm
		{
			// Only Preview reads this, passing it on to the print preview.
			set { this.mainForm = value; }
		}

		public Table_GOTRAN_1()
		{
			InitializeComponent();
		}

		public Table_GOTRAN_1(
			Hand.Fendevio.Lambda.DataManager dataManager_,
			string[,] list_)
		{
			InitializeComponent();

			this.D = dataManager_;
			this.ListData = list_;
			this.toolBarDataSelect51.Initialize(this);
			// These handlers are attached before SetComboBox sets index 0, so that assignment
			// already triggers a move to the first cell and a redraw inside the constructor.
			this.toolBarDataSelect51.comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
			this.toolBarDataSelect51.comboBox1.KeyDown += new KeyEventHandler(comboBox1_KeyDown);
			this.toolBarDataSelect61.Initialize(this);

			this.ChangePageState += new InvokeChangePageState(SetPageChangeState);

			Table_GOTRAN_0.AdjustDelRows(false, this.D);
			// AdjustAddRows relies on each call made with Rows.Count + 1 leaving the new row last
			// in the table.
			this.D.CreateInitDBRows("GOTRAN1", 20);

			this.AdjustAddRows();
			this.SetComboBox();

			// The forced calculation may mark the document modified, so the flag is saved here and
			// restored afterwards.
			bool pModified = this.D.Modified;
			this.D.ForcedInvokeCalculate("GOTRAN");
			this.D.Modified = pModified;

		}

		/// <summary>
		/// comboBox1の項目が選択された時に呼び出されるイベントです
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.MoveFieldNo("GOTRAN_D_1_C301", 0);
			this.ReDraw();
		}

		public override void DPISizeChange()
		{
			base.DPISizeChange();
			try
			{
				// Below 120 dpi the control stays put; at 144 dpi it shifts right by round(50 *
				// 144 / 120) = 60 pixels.
				if (Graphics.FromHwnd(this.Handle).DpiX < 120) return;
				this.DummyScrollControl.Location = new Point(this.DummyScrollControl.Location.X + (int)Math.Round(50f * (float)(Graphics.FromHwnd(this.Handle).DpiX / 120f)), this.DummyScrollControl.Location.Y);
			}
			catch { }
		}

		void SetPageChangeState(PageState pageState_)
		{
			this.SuspendLayout();

			try
			{
				// With paging, 50 rows per page and page 1 of 3, the buttons read 前の50件 (disabled)
				// and 次の50件 (enabled), and the label reads 1/3.
				if (pageState_.IsPageChange)
				{
					panel2.Visible = true;
					toolBarDataSelect61.buttonPrev.Text = string.Format("前の{0}件", pageState_.MaxMeisaiCount);
					toolBarDataSelect61.buttonPrev.Enabled = pageState_.CurrentPage > 1;
					toolBarDataSelect61.buttonNext.Text = string.Format("次の{0}件", pageState_.MaxMeisaiCount);
					toolBarDataSelect61.buttonNext.Enabled = pageState_.CurrentPage < pageState_.MaxPage;
					toolBarDataSelect61.label1.Text = string.Format("{0}/{1}", pageState_.CurrentPage, pageState_.MaxPage);
				}
				else
				{
					panel2.Visible = false;
				}
			}
			finally
			{
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// コンボボックスにアイテムをセットします
		/// </summary>
		private void SetComboBox()
		{
			this.toolBarDataSelect51.comboBox1.Items.Clear();

			// Length counts every element of the two-dimensional array, so a 3×2 list gives 6 / 2
			// = 3 entries.
			int rowsCount = this.ListData.Length / 2;
			for (int j = 0; j < rowsCount; j++)
			{
				this.toolBarDataSelect51.comboBox1.Items.Add(this.ListData[j, 1]);
			}

			this.toolBarDataSelect51.comboBox1.SelectedIndex = 0;
		}

		/// <summary>
		/// リストの対象者ごとに行を設定します
		/// </summary>
		private void AdjustAddRows()
		{
			// Read-only documents get no new rows.
			if (this.D.IsReadOnly) return;

			// Events stay off while the rows are written; both exceptions are caught, so the flag
			// is always turned back on at the end.
			this.D.InvokeEvent = false;

			try
			{
				int tableIndex = this.D.T.Tables.IndexOf("GOTRAN1");

				//行数(対象者数)
				int rowsCount = this.ListData.Length / 2;

				DataTable table = this.D.T.Tables[tableIndex];
				DataRow row;

				//対象者の人数分行を追加
				for (int i=0; i < rowsCount; i++)
				{
					this.D.CreateInitDBRows(tableIndex, table.Rows.Count + 1);
					row = table.Rows[table.Rows.Count - 1];
					try
					{
						row.BeginEdit();
						// The key goes into C1, the grid filter column; the label goes into C303.
						row["C1"] = this.ListData[i, 0];
						row["C303"] = this.ListData[i, 1];
					}
					catch (Exception e)
					{
						HoteiUtility.DebugMessageShow(e.ToString());
					}
					// EndEdit still runs after a failed assignment, committing whichever value was
					// already set.
					row.EndEdit();
				}
			}
			catch (Exception e)
			{
				HoteiUtility.DebugMessageShow(e.ToString());
			}

			this.D.InvokeEvent = true;
		}

		/// <summary>指定した対象者の行を追加します</summary>
		/// <param name="index_"></param>
		private void AdjustAddRows(int index_)
		{
			// Appends a single row for list entry index_; used when input reaches the last visible
			// row.
			if (this.D.IsReadOnly) return;
			
			this.D.InvokeEvent = false;

			try
			{
				DataTable table = this.D.T.Tables["GOTRAN1"];
				this.D.CreateInitDBRows("GOTRAN1", table.Rows.Count + 1);
				DataRow row = table.Rows[table.Rows.Count - 1];
				try
				{
					row.BeginEdit();
					row["C1"] = this.ListData[index_, 0];
					row["C303"] = this.ListData[index_, 1];
				}
				catch (Exception e)
				{
					HoteiUtility.DebugMessageShow(e.ToString());
				}
				row.EndEdit();
			}
			catch{ }

			this.D.InvokeEvent = true;
		}

		/// <summary>
		/// 表示されている内容をリフレッシュします
		/// </summary>
		public override void DBReDraw()
		{
			// The key is joined into the filter unquoted, so it must be a valid literal, e.g. "C1
			// = 3"; rows come back in VIEWIDX order and their totals are then recalculated.
			this.rowList1.meisai.DataRows = this.D.T.Tables["GOTRAN1"].Select(
					"C1 = " + this.ListData[this.toolBarDataSelect51.comboBox1.SelectedIndex, 0],
					"VIEWIDX");
			this.Calculate();
		}

		protected override RowEditState ChangeRowEditStateEx()
		{
			return new RowEditState();
		}

		/// <summary>
		/// Empty override: row-add requests do nothing on this form.
		/// </summary>
		public override void RowAdd(int index_, string tableId_, string fieldNo_)
		{
		}

		/// <summary>
		/// 直前に入力されたセルの番号が渡されます
		///　計算すべきセルが入力された時、実際に計算実行を行ってください
		/// </summary>
		/// <param name="fno_"></param>
		public override void FormMDIBase_CalculatedCell(string fno_)
		{
			// Events stay off while defaults are written; they are turned back on before the
			// spare-row check below.
			this.D.InvokeEvent = false;

			try
			{
				this.isSortInfo = true;

				switch (fno_)
				{
					case "GOTRAN_D_1_C301":
						{
							// The KJUKYU1 row at the same position as the combo's selected index
							// supplies the defaults.
							DataRow[] rows = this.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");

							DataRow row = this.GetActiveRow();
							// A zero C301 leaves the switch at once, but the spare-row check and
							// the base call below still run.
							if (((int)row["C301"]) == 0)
							{
								break;
							}

							DataRow item = rows[this.toolBarDataSelect51.comboBox1.SelectedIndex];

							row.BeginEdit();
							// C304 is filled last on purpose: the C305 to C307 defaults are copied
							// only while C304 and the target are both blank, and C313 is always
							// overwritten from C26.
							if (item["C17"].ToString() != string.Empty && row["C304"].ToString() == string.Empty && row["C305"].ToString() == string.Empty)
							{
								row["C305"] = item["C17"];
							}
							if (item["C18"].ToString() != string.Empty && row["C304"].ToString() == string.Empty && row["C306"].ToString() == string.Empty)
							{
								row["C306"] = item["C18"];
							}
							if (item["C19"].ToString() != string.Empty && row["C304"].ToString() == string.Empty && row["C307"].ToString() == string.Empty)
							{
								row["C307"] = item["C19"];
							}
							row["C313"] = item["C26"];
							if (item["C16"].ToString() != string.Empty && row["C304"].ToString() == string.Empty)
							{
								row["C304"] = item["C16"];
							}
							row.EndEdit();

							//計算を実行
							this.D.ForcedInvokeCalculate("GOTRAN");

						}
						break;
					case "GOTRAN_D_1_C304":
						{
							DataRow row = this.GetActiveRow();
							// A new C304 value clears C306.
							row["C306"] = string.Empty;
						}
						break;
				}
			}
			catch { }

			this.D.InvokeEvent = true;
			// Editing the last displayed row appends a blank row for the same person, so there is
			// always room below.
			if (this.GetAllActiveRowIndex() == this.rowList1.meisai.DataRows.Length - 1)
			{
				AdjustAddRows(this.toolBarDataSelect51.comboBox1.SelectedIndex);
			}
			base.FormMDIBase_CalculatedCell(fno_);
		}

		#region 計算

		/// <summary>
		/// 金額を計算します
		/// </summary>
		private void Calculate()
		{
			// The read-only flag is lifted only so the totals can be written, and the finally
			// block restores it.
			bool isReadOnly = this.D.IsReadOnly;
			try
			{
				if (isReadOnly)
				{
					this.D.IsReadOnly = !isReadOnly;
				}

				decimal total309 = 0;
				decimal total310 = 0;
				decimal total312 = 0;
				// If the rows are not GOTRAN1Row[], rows is null and Length throws; the catch then
				// skips writing the totals.
				Hand.Fendevio.Hotei37.DB.GOTRAN1Row[] rows = this.rowList1.meisai.DataRows as Hand.Fendevio.Hotei37.DB.GOTRAN1Row[];
				for (int i = 0; i < rows.Length; i++)
				{
					total309 += rows[i].C309;
					total310 += rows[i].C310;
					total312 += rows[i].C312;
				}

				// Totals: C309 goes to T_1_1_7, C310 to T_1_1_8 and C312 to T_1_1_6; for example,
				// rows with C309 values of 100 and 250 put 350 in T_1_1_7.
				this.D["GOTRAN_T_1_1_7"].C = total309;
				this.D["GOTRAN_T_1_1_8"].C = total310;
				this.D["GOTRAN_T_1_1_6"].C = total312;
			}
			catch { }
			finally
			{
				if (isReadOnly)
				{
					this.D.IsReadOnly = isReadOnly;
				}
			}
		}
		#endregion

		public void Preview()
		{
			// Commits the cell being edited so the preview includes its value.
			if (!this.D.IsReadOnly && this.Row.Editor != null)
			{
				(this.Row.Editor as IInputCompo).LeaveCell();
			}

			// The static flag blocks a second preview while one is running; finally clears it even
			// if printing throws.
			if (!PrintHotei.IsActived)
			{

				PrintHotei.IsActived=true;
				try
				{
					PrintHotei print = new PrintHotei(this.D);
					// The selected key must parse as an int, or Preview throws a FormatException.
					print.Preview("HITORI", int.Parse(this.ListData[this.toolBarDataSelect51.comboBox1.SelectedIndex, 0]), this.mainForm);
				}
				finally
				{
					PrintHotei.IsActived=false;
				}

			}
		}

		public void End()
		{
			this.Close();
		}

		public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
		{
			//給与支払者コード
			if (e.FNo == "GOTRAN_D_1_C304")
			{
				// The list width is scaled by the global adjustment factor; Handled stops the base
				// class from sizing this cell again.
				e.Width = (int)Math.Round(HoteiUtility.GO_LIST_SIZE * ControlsManager.GetInstance().AdjustmentWidth);
				e.Handled = true;
			}
			//入力支援_給与支払者
			else if (e.FNo == "GOTRAN_D_1_C306")
			{
				e.Width = (int)Math.Round(HoteiUtility.NOFUCODE_LIST_SIZE * ControlsManager.GetInstance().AdjustmentWidth);
				e.Handled = true;
			}
			else
			{
				base.FormMDIBase_InputAreaSizeChange(e);
			}
		}


		public override void FormMDIBase_MovingCell(Hand.Fendevio.Lambda.Controls.MoveEventArgs e_)
		{
			try
			{
				if (e_.FNo == "GOTRAN_D_1_C313") //備考列
				{
					// && binds tighter than ||, so this matches Tab or Return without Shift. On
					// the last row nothing is redirected and the base class handles the move.
					if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)
					{
						//次列にタブで移動しようとした場合
						if (base.GetActiveRowIndex() + 1 < rowList1.meisai.RowsCount)
						{
							//次行の先頭のセルへ移動する
							this.MoveFieldNo("GOTRAN_D_1_C301", base.GetActiveRowIndex() + 1);
							e_.Handled = true;
						}
					}
				}
			}
			catch
			{
			}

			// Only moves not redirected above reach the base class.
			if (!e_.Handled)
			{
				base.FormMDIBase_MovingCell(e_);
			}
		}


		#region イベントハンドラ



		/// <summary>
		/// フォームを表示した直後に保存された位置とサイズを適用し
		/// 先頭のセルへ移動します
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Table_GOTRAN_1_Shown(object sender, EventArgs e)
		{
			this.SuspendLayout();
			try
			{
				this.toolBarDataSelect51.comboBox1.Focus();
				this.SetContextMenuStrip(this.ContextMenuStrip);

				ConfigManager.GetInstance().Setting.LoadFormSetting(this, true);
				// The window is made Normal first, so the saved bounds apply to the restored size
				// before the saved state, which may be maximized, is set.
				this.WindowState = FormWindowState.Normal;

				//このフォームと同じ名前のフォームが記録されていたら入る
				foreach (FormSettingItem item in ConfigManager.GetInstance().Setting.FormSettings)
				{
					if (item.FormName == this.Name)
					{
						//読み込んだ情報を適用する
						this.Bounds = new Rectangle(item.Location, item.Size);
						this.WindowState = item.WindowState;
						break;
					}
				}

				this.MoveFieldNo("GOTRAN_D_1_C301", 0);
			}
			catch { }
			finally
			{
				this.ResumeLayout();
			}
		}

		public void comboBox1_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyData == Keys.Tab || e.KeyData == Keys.Return)
				{
					// Tab or Return jumps from the combo into the grid, row 0 of the active field.
					this.MoveFieldNo(this.GetActiveFldNo(), 0);
				}
				else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
				{
					// Arrow keys are marked handled and force a redraw through the selection
					// handler.
					e.Handled = true;
					this.comboBox1_SelectedIndexChanged(sender, null);
				}
			}
			catch
			{
			}
		}

		protected override void F8KeyDown(bool isShift_)
		{
			base.F8KeyDown(isShift_);

			try
			{
				if (this.toolBarDataSelect51.comboBox1.Focused)
				{
					DialogComboBox comboBox = this.toolBarDataSelect51.comboBox1;
					if (isShift_)
					{
						// F8 steps forward and Shift+F8 backward, wrapping round: with 3 items,
						// Shift+F8 at index 0 gives 2, and F8 at index 2 gives 0.
						if (comboBox.SelectedIndex <= 0)
						{
							comboBox.SelectedIndex = comboBox.Items.Count - 1;
						}
						else
						{
							comboBox.SelectedIndex -= 1;
						}
					}
					else
					{
						if (comboBox.SelectedIndex == comboBox.Items.Count - 1)
						{
							comboBox.SelectedIndex = 0;
						}
						else
						{
							comboBox.SelectedIndex += 1;
						}
					}
					comboBox.Focus();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// フォームを閉じた後に呼び出されます
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Table_GOTRAN_1_FormClosed(object sender, FormClosedEventArgs e)
		{
			ConfigManager.GetInstance().Setting.SaveFormSetting(this);

			//このフォームと同じ名前のフォームが記録されていたら入る
			foreach (FormSettingItem item in ConfigManager.GetInstance().Setting.FormSettings)
			{
				if (item.FormName == this.Name)
				{
					//最大化されていない場合
					if (this.WindowState == FormWindowState.Normal)
					{
						//現在のサイズと位置を保存する
						item.Location = this.Bounds.Location;
						item.Size = this.Bounds.Size;
					}
					//最大化されている場合
					else
					{
						//最大化解除後のサイズと位置を保存する
						item.Location = this.RestoreBounds.Location;
						item.Size = this.RestoreBounds.Size;
					}
					break;
				}
			}
		}

		#endregion

		private void Table_GOTRAN_1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Esc acts like clicking the toolbar's close button.
				this.toolBarDataSelect51.buttonClose.PerformClick();
			}
		}

		private void Table_GOTRAN_1_Load(object sender, EventArgs e)
		{
            if (!this.DesignMode)
            {
                Graphics graphics = Graphics.FromHwnd(this.Handle);
                // The minimum size scales from 96 dpi, using DpiX for both sides: at 144 dpi it
                // becomes 1290×525.
                this.MinimumSize = new Size((int)(860f * graphics.DpiX / 96f), (int)(350f * graphics.DpiX / 96f));
                this.laCheckBox1.Visible = false;
            }
        }
	}
}
