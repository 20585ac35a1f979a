/*
 * Loads the dialog's recipient grids (mynumberGrid6, 7, 8 and 2) from their source tables in D.T.
 * Each source row is paired by id with its NUMBER1 record in D.CipherD. The active row of each
 * grid, and of mynumberGrid5, is shown in header labels and decides whether that grid's invalidate
 * button is enabled. Each Init method clears its grid and adds one row per named source row. It
 * then calls SetGridSub per row, and SetKubun and SetIsCorrected at the end, all inside a
 * suspended layout. buttonInvalid_Click acts on whichever grid activeGrid holds: it writes
 * DialogMynumberInvalid's results back, may assign a correction id tracked in
 * newTeiseiMynumberIDList, and recomputes the IsCorrected marks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.MyNumberInput;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using Hand.Fendevio.Seisaku;
using Hand.Fendevio.AgglicationBase37;
using System.Drawing;
using Hand.Fendevio.Hotei37.HoteiKeisanShien;
using Hand.Fendevio.Hotei37.kaisyoku37;
using Hand.Fendevio.Hotei37.BusinessLogic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinCipher;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// マイナンバー入力ダイアログ（法定調書用）
	/// </summary>
	public partial class MyNumberInputDialogHotei2 : FormMyNumberBase
	{
		private void mynumberGrid5_AfterRowActivate(object sender, EventArgs e)
		{
			// The labels are reset to the bare colon first, so a null active row or a failed cell
			// read leaves them blank instead of showing the previous row.
			var colon = "：  "; 
			this.label17.Text = colon;
			this.label7.Text = colon;
			this.label16.Text = colon;
			try
			{
				if (this.mynumberGrid5.ActiveRow != null)
				{
					// A No of "0" is shown as empty: No "12" gives "：  12", while No "0" gives "：
					// ".
					this.label17.Text = colon + (this.mynumberGrid5.ActiveRow.Cells["No"].Text != "0" ? this.mynumberGrid5.ActiveRow.Cells["No"].Text : "");
					this.label7.Text = colon + this.mynumberGrid5.ActiveRow.Cells["furigana"].Text;
					this.label16.Text = colon + this.mynumberGrid5.ActiveRow.Cells["shimei"].Text;
					// The button is enabled only when the row has a correction source and that
					// source is the row's own Key. If a cell value is not a string, the cast
					// throws and the catch leaves the button as it was.
					this.buttonInvalidKJUKYU.Enabled = (string)this.mynumberGrid5.ActiveRow.Cells["teiseiSrcKey"].Value != "" && (string)this.mynumberGrid5.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid5.ActiveRow.Cells["teiseiSrcKey"].Value;
				}
			}
			catch
			{
				;
			}
			// Runs even when reading the row failed, so the rest of the form's controls are
			// refreshed either way.
			EnableControl();
		}

		/// <summary>
		/// 不動産からデータを初期化する。
		/// </summary>
		private void FudousanInit()
		{
			// The catch sits inside, so SetKubun, SetIsCorrected and ResumeLayout still run after
			// a failure part way through loading.
			this.mynumberGrid6.SuspendLayout();
			try
			{
				this.mynumberGrid6.Uds.Rows.Clear();
				// The empty filter takes every row of KFUDOU1, sorted by VIEWIDX, so grid order
				// follows the source display order.
				DataRow[] dr = this.D.T.Tables["KFUDOU1"].Select("", "VIEWIDX");
				if (dr.Length != 0)
				{
					for (int i = 0; i < dr.Length; i++)
					{
						// Rows with no name in C16 get no grid row, so grid positions need not
						// match source positions; srcVIEWIDX keeps the link back.
						if (dr[i]["C16"].ToString() != "")
						{
							UltraDataRow row = this.mynumberGrid6.Uds.Rows.Add();
							DataRow dataRow_CipherNum = null;
							string selectWhere = "mynumber_id = '" + dr[i]["C17"].ToString() + "'";
							// NUMBER1 is searched only when that table is present and the row
							// carries an id in C17. Otherwise SetGridSub receives a null record.
							if (this.IsNUMBER1Table && dr[i]["C17"].ToString() != "" && this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "").Length != 0)
							{
								dataRow_CipherNum = this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "")[0];
							}

							// Receives the possibly null NUMBER1 row together with the raw id text
							// from C17.
							this.SetGridSub(row, dataRow_CipherNum, dr[i]["C17"].ToString());

							row["shimei"] = dr[i]["C16"].ToString();
							row["furigana"] = dr[i]["C15"].ToString();
							row["No"] = dr[i]["C11"].ToString();
							// Stores the name of the source column that holds this row's id.
							row["mynumColumn"] = "C17";
							row["srcVIEWIDX"] = dr[i]["VIEWIDX"].ToString();
							// C19 and C21 supply the correction keys that SetIsCorrected and the
							// invalidate button compare with Key.
							row["teiseiKey"] = dr[i]["C19"].ToString();
							row["teiseiSrcKey"] = dr[i]["C21"].ToString();
							row["teiseiNumber"] = "";

							// teiseiNumber stays empty unless the correction id in C19 matches a
							// NUMBER1 record.
							if (this.IsNUMBER1Table && dr[i]["C19"].ToString() != "")
							{
								var rows = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", dr[i]["C19"].ToString()));
								if (rows.Length != 0)
									row["teiseiNumber"] = rows[0]["mynumber"];
							}

						}
					}
				}
				// The name column is styled with black text on gray whether or not any rows were
				// added.
				this.mynumberGrid6.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
				this.mynumberGrid6.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
			}
			catch { }
			// The null predicate means no row is skipped when the marks are computed.
			this.mynumberGrid6.SetKubun();
			SetIsCorrected(mynumberGrid6, null);
			this.mynumberGrid6.ResumeLayout();
		}

		/// <summary>
		/// Same pattern as mynumberGrid5: the labels are reset, a No of "0" is blanked, and
		/// buttonInvalidKFUDOU is enabled only when teiseiSrcKey is set and equals Key.
		/// </summary>
		private void mynumberGrid6_AfterRowActivate(object sender, EventArgs e)
		{
			var colon = "：  ";
			this.label23.Text = colon;
			this.label20.Text = colon;
			this.label22.Text = colon;
			try
			{
				if (this.mynumberGrid6.ActiveRow != null)
				{
					this.label23.Text = colon + (this.mynumberGrid6.ActiveRow.Cells["No"].Text != "0" ? this.mynumberGrid6.ActiveRow.Cells["No"].Text : "");
					this.label20.Text = colon + this.mynumberGrid6.ActiveRow.Cells["furigana"].Text;
					this.label22.Text = colon + this.mynumberGrid6.ActiveRow.Cells["shimei"].Text;
					this.buttonInvalidKFUDOU.Enabled = (string)this.mynumberGrid6.ActiveRow.Cells["teiseiSrcKey"].Value != "" && (string)this.mynumberGrid6.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid6.ActiveRow.Cells["teiseiSrcKey"].Value;
				}
			}
			catch { }
			EnableControl();
		}

		/// <summary>
		/// Fills mynumberGrid7 from HIKYJU1 with the same steps as FudousanInit. It takes the name
		/// from C15, the id from C85 and the correction keys from C185 and C189, and sets no
		/// furigana.
		/// </summary>
		private void HikyojyuInit()
		{
			this.mynumberGrid7.SuspendLayout();
			try
			{
				this.mynumberGrid7.Uds.Rows.Clear();
				DataRow[] dr = this.D.T.Tables["HIKYJU1"].Select("", "VIEWIDX");
				if (dr.Length != 0)
				{
					for (int i = 0; i < dr.Length; i++)
					{
						if (dr[i]["C15"].ToString() != "")
						{
							UltraDataRow row = this.mynumberGrid7.Uds.Rows.Add();
							DataRow dataRow_CipherNum = null;
							string selectWhere = "mynumber_id = '" + dr[i]["C85"].ToString() + "'";
							if (this.IsNUMBER1Table && dr[i]["C85"].ToString() != "" && this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "").Length != 0)
							{
								dataRow_CipherNum = this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "")[0];
							}

							this.SetGridSub(row, dataRow_CipherNum, dr[i]["C85"].ToString());

							row["shimei"] = dr[i]["C15"].ToString();
							row["No"] = dr[i]["C11"].ToString();
							row["mynumColumn"] = "C85";
							row["srcVIEWIDX"] = dr[i]["VIEWIDX"].ToString();
							row["teiseiKey"] = dr[i]["C185"].ToString();
							row["teiseiSrcKey"] = dr[i]["C189"].ToString();
							row["teiseiNumber"] = "";

							if (this.IsNUMBER1Table && dr[i]["C185"].ToString() != "")
							{
								var rows = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", dr[i]["C185"].ToString()));
								if (rows.Length != 0)
									row["teiseiNumber"] = rows[0]["mynumber"];
							}
						}
					}
				}
				this.mynumberGrid7.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
				this.mynumberGrid7.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
			}
			catch { }
			this.mynumberGrid7.SetKubun();
			SetIsCorrected(mynumberGrid7, null);
			this.mynumberGrid7.ResumeLayout();
		}

		/// <summary>
		/// Shows only No and name; buttonInvalidHIKYJU follows the same own-source rule as the
		/// other grids.
		/// </summary>
		private void mynumberGrid7_AfterRowActivate(object sender, EventArgs e)
		{
			var colon = "：  ";
			this.label27.Text = colon;
			this.label26.Text = colon;
			try
			{
				if (this.mynumberGrid7.ActiveRow != null)
				{
					this.label27.Text = colon + (this.mynumberGrid7.ActiveRow.Cells["No"].Text != "0" ? this.mynumberGrid7.ActiveRow.Cells["No"].Text : "");
					this.label26.Text = colon + this.mynumberGrid7.ActiveRow.Cells["shimei"].Text;
					this.buttonInvalidHIKYJU.Enabled = (string)this.mynumberGrid7.ActiveRow.Cells["teiseiSrcKey"].Value != "" && (string)this.mynumberGrid7.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid7.ActiveRow.Cells["teiseiSrcKey"].Value;

				}
			}
			catch { }
			EnableControl();
		}

		/// <summary>
		/// Fills mynumberGrid8 from HIFUDO1 with the same steps, using C15 for the name, C76 for
		/// the id and C176/C178 for the correction keys.
		/// </summary>
		private void HifudoInit()
		{
			this.mynumberGrid8.SuspendLayout();
			try
			{
				this.mynumberGrid8.Uds.Rows.Clear();
				DataRow[] dr = this.D.T.Tables["HIFUDO1"].Select("", "VIEWIDX");
				if (dr.Length != 0)
				{
					for (int i = 0; i < dr.Length; i++)
					{
						if (dr[i]["C15"].ToString() != "")
						{
							UltraDataRow row = this.mynumberGrid8.Uds.Rows.Add();

							DataRow dataRow_CipherNum = null;
							string selectWhere = "mynumber_id = '" + dr[i]["C76"].ToString() + "'";
							if (this.IsNUMBER1Table && dr[i]["C76"].ToString() != "" && this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "").Length != 0)
							{
								dataRow_CipherNum = this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "")[0];
							}

							this.SetGridSub(row, dataRow_CipherNum, dr[i]["C76"].ToString());
							
							row["shimei"] = dr[i]["C15"].ToString();
							row["No"] = dr[i]["C11"].ToString();
							row["mynumColumn"] = "C76";
							row["srcVIEWIDX"] = dr[i]["VIEWIDX"].ToString();
							row["teiseiKey"] = dr[i]["C176"].ToString();
							row["teiseiSrcKey"] = dr[i]["C178"].ToString();
							row["teiseiNumber"] = "";

							if (this.IsNUMBER1Table && dr[i]["C176"].ToString() != "")
							{
								var rows = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", dr[i]["C176"].ToString()));
								if (rows.Length != 0)
									row["teiseiNumber"] = rows[0]["mynumber"];
							}
						}
					}
				}
				this.mynumberGrid8.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
				this.mynumberGrid8.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
			}
			catch { }
			this.mynumberGrid8.SetKubun();
			SetIsCorrected(mynumberGrid8, null);
			this.mynumberGrid8.ResumeLayout();
		}

		/// <summary>
		/// Mirrors mynumberGrid8's active row into the two Hifudo labels and sets
		/// buttonInvalidHIFUDO by the own-source rule.
		/// </summary>
		private void mynumberGrid8_AfterRowActivate(object sender, EventArgs e)
		{
			var colon = "：  ";
			this.labelHifudoNumber.Text = colon;
			this.labelHifudoName.Text = colon;
			try
			{
				if (this.mynumberGrid8.ActiveRow != null)
				{
					this.labelHifudoNumber.Text = colon + (this.mynumberGrid8.ActiveRow.Cells["No"].Text != "0" ? this.mynumberGrid8.ActiveRow.Cells["No"].Text : "");
					this.labelHifudoName.Text = colon + this.mynumberGrid8.ActiveRow.Cells["shimei"].Text;
					this.buttonInvalidHIFUDO.Enabled = (string)this.mynumberGrid8.ActiveRow.Cells["teiseiSrcKey"].Value != "" && (string)this.mynumberGrid8.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid8.ActiveRow.Cells["teiseiSrcKey"].Value;

				}
			}
			catch { }
			EnableControl();
		}

		/// <summary>
		/// 配当からデータを初期化する。
		/// </summary>
		private void HaitouInit()
		{
			// Uses HAITOU1 with C15, C47, C149 and C153 and, unlike the other Init methods here,
			// also writes into the source table.
			this.mynumberGrid2.SuspendLayout();
			try
			{
				this.mynumberGrid2.Uds.Rows.Clear();
				DataRow[] dr = this.D.T.Tables["HAITOU1"].Select("", "VIEWIDX");
				if (dr.Length != 0)
				{
					for (int i = 0; i < dr.Length; i++)
					{
						if (dr[i]["C15"].ToString() != "")
						{
							UltraDataRow row = this.mynumberGrid2.Uds.Rows.Add();
							DataRow dataRow_CipherNum = null;
							string selectWhere = "mynumber_id = '" + dr[i]["C47"].ToString() + "'";
							if (this.IsNUMBER1Table && dr[i]["C47"].ToString() != "" && this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "").Length != 0)
							{
								dataRow_CipherNum = this.D.CipherD.T.Tables["NUMBER1"].Select(selectWhere, "")[0];
							}

							this.SetGridSub(row, dataRow_CipherNum, dr[i]["C47"].ToString());
							// When no NUMBER1 record matched, the grid row's Key is copied into
							// C47, so D.T is changed while the grid loads.
							if(dataRow_CipherNum == null)
								dr[i]["C47"] = row["Key"];
							
							row["shimei"] = dr[i]["C15"].ToString();
							row["No"] = dr[i]["C11"].ToString();
							row["mynumColumn"] = "C47";
							row["srcVIEWIDX"] = dr[i]["VIEWIDX"].ToString();
							row["teiseiKey"] = dr[i]["C149"].ToString();
							row["teiseiSrcKey"] = dr[i]["C153"].ToString();
							row["teiseiNumber"] = "";

							if (this.IsNUMBER1Table && dr[i]["C149"].ToString() != "")
							{
								var rows = this.D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", dr[i]["C149"].ToString()));
								if (rows.Length != 0)
									row["teiseiNumber"] = rows[0]["mynumber"];
							}
						}
					}
				}
				this.mynumberGrid2.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.BackColor = Color.LightGray;
				this.mynumberGrid2.DisplayLayout.Bands[0].Columns["shimei"].CellAppearance.ForeColor = Color.Black;
			}
			catch { }
			this.mynumberGrid2.SetKubun();
			SetIsCorrected(mynumberGrid2, null);
			this.mynumberGrid2.ResumeLayout();
		}

		/// <summary>
		/// Mirrors mynumberGrid2's active row into labelNo9 and labelMei9 and sets
		/// buttonInvalidHAITOU by the same rule.
		/// </summary>
		private void mynumberGrid2_AfterRowActivate(object sender, EventArgs e)
		{
			var colon = "：  ";
			this.labelNo9.Text = colon;
			this.labelMei9.Text = colon;
			try
			{
				if (this.mynumberGrid2.ActiveRow != null)
				{
					this.labelNo9.Text = colon + (this.mynumberGrid2.ActiveRow.Cells["No"].Text != "0" ? this.mynumberGrid2.ActiveRow.Cells["No"].Text : "");
					this.labelMei9.Text = colon + this.mynumberGrid2.ActiveRow.Cells["shimei"].Text;
					this.buttonInvalidHAITOU.Enabled = (string)this.mynumberGrid2.ActiveRow.Cells["teiseiSrcKey"].Value != "" && (string)this.mynumberGrid2.ActiveRow.Cells["Key"].Value == (string)this.mynumberGrid2.ActiveRow.Cells["teiseiSrcKey"].Value;
				}
			}
			catch { }
			EnableControl();
		}

		private void buttonInvalid_Click(object sender, EventArgs e)
		{
			// activeGrid must be set elsewhere before this button can act; with no grid or no row,
			// nothing happens.
			if (this.activeGrid == null) return;
			if (this.activeGrid.ActiveRow == null) return;	// Enabledによる制御だが念のため

			// Remembers the cell to return focus to, falling back to the row's Number cell when no
			// cell is active.
			var activeCell = this.activeGrid.ActiveCell != null ? this.activeGrid.ActiveCell : this.activeGrid.ActiveRow.Cells["Number"];
			string tabname = this.tabControl1.SelectedTab.Text;
			using (var f = new DialogMynumberInvalid(this.dataManager, this.activeGrid, tabname))
			{
				if (f.ShowDialog() == DialogResult.OK)
				{
					// On OK, the corrected number replaces Number and the invalidated number goes
					// into teiseiNumber.
					this.activeGrid.ActiveRow.Cells["Number"].Value = f.CorrectMynumber;
					this.activeGrid.ActiveRow.Cells["teiseiNumber"].Value = f.InvalidMynumber;
					
					// An empty invalid number clears a correction. If teiseiKey is an id created
					// earlier by this handler (listed in newTeiseiMynumberIDList), it is set back
					// to teiseiSrcKey, undoing that assignment.
					if (f.InvalidMynumber == "" && this.newTeiseiMynumberIDList.Contains(this.activeGrid.ActiveRow.Cells["teiseiKey"].Value.ToString()))
					{
						this.activeGrid.ActiveRow.Cells["teiseiKey"].Value = this.activeGrid.ActiveRow.Cells["teiseiSrcKey"].Value;
					}
					else if (this.activeGrid.ActiveRow.Cells["teiseiSrcKey"].Value.ToString() == this.activeGrid.ActiveRow.Cells["teiseiKey"].Value.ToString())
					{
						// When teiseiKey still equals teiseiSrcKey, the row has no correction id
						// of its own yet, so a new UUID is drawn. The loop repeats only while the
						// candidate is found in NUMBER1 and also appears in both new-id lists.
						string newid;
						do
						{
							newid = CipherUtility.UuidCreate();
						}
						while (
							this.dataManager.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", newid)).Length != 0 &&
							(this.newMynumberIDList.Contains(newid) && this.newTeiseiMynumberIDList.Contains(newid))
						);
						// Recording the id lets a later empty result be recognized and reverted.
						// With Key A and teiseiSrcKey = teiseiKey = A, teiseiKey becomes a new id
						// N, and SetIsCorrected then marks the row ○.
						this.newTeiseiMynumberIDList.Add(newid);
						this.activeGrid.ActiveRow.Cells["teiseiKey"].Value = newid;
					}
					// Derived cells and marks are refreshed before the cipher data is flagged as
					// modified.
					this.activeGrid.RefreshKubunBikou();
					this.SetIsCorrected(this.activeGrid);
					this.dataManager.CipherD.Modified = true;
				}
			}
			// Runs whether or not the dialog returned OK; when editing is allowed, focus returns
			// to the saved cell in edit mode.
			if(!this.D.CipherD.IsReadOnly)
			{
				this.activeGrid.ActiveCell = activeCell;
				this.activeGrid.ActiveCell.Activate();
				this.activeGrid.PerformAction(UltraGridAction.EnterEditMode);
			}
		}
		
		/// <summary>
		/// Chooses the skip rule: MynumberGridKSYAIN grids skip rows matching SkipColumnD, and
		/// every other grid checks all rows.
		/// </summary>
		private void SetIsCorrected(Lambda.MyNumberInput.MynumberGrid grid_)
		{
			Predicate<UltraGridRow> isNotApplicable = null;

			if (grid_ is MynumberGridKSYAIN)
				isNotApplicable = SkipColumnD;

			SetIsCorrected(grid_, isNotApplicable);
		}
		private void SetIsCorrected(Lambda.MyNumberInput.MynumberGrid grid_, Predicate<UltraGridRow> isNotApplicable)
		{
			
			// Counts rows through Uds but reads them through grid_.Rows, so both must hold the
			// same rows in the same order.
			for (int i = 0; i < grid_.Uds.Rows.Count; i++)
			{
				// Skipped rows get a blank mark and are not evaluated further.
				if (isNotApplicable != null && isNotApplicable(grid_.Rows[i]))
				{
					grid_.Rows[i].Cells["IsCorrected"].Value = "";
					continue;
				}

				try
				{
					// A row whose own Key is the correction source and whose teiseiKey differs is
					// marked ○. For example, Key A, teiseiSrcKey A and teiseiKey N.
					if (grid_.Rows[i].Cells["teiseiSrcKey"].Value.ToString() != "" && 
						grid_.Rows[i].Cells["teiseiSrcKey"].Value.ToString() == grid_.Rows[i].Cells["Key"].Value.ToString() &&	// 訂正番号の元が自分自身の場合に限り「○」を表示
						grid_.Rows[i].Cells["teiseiSrcKey"].Value.ToString() != grid_.Rows[i].Cells["teiseiKey"].Value.ToString()
					)
						grid_.Rows[i].Cells["IsCorrected"].Value = "○";
					else if (
						!newMynumberIDList.Contains(grid_.Rows[i].Cells["Key"].Value.ToString()) ||
						(newMynumberIDList.Contains(grid_.Rows[i].Cells["Key"].Value.ToString()) &&
						grid_.Rows[i].Cells["Number"].Value.ToString() != "")
					)
					{
						// This block is reached for keys not in newMynumberIDList, or for new keys
						// that already have a Number. Key A with empty teiseiSrcKey and teiseiKey
						// gives ○; Key A with teiseiSrcKey A and teiseiKey A gives blank; a new
						// key with an empty Number gives blank.
						if (grid_.Rows[i].Cells["teiseiSrcKey"].Value.ToString() == "" && grid_.Rows[i].Cells["teiseiKey"].Value.ToString() == "" && grid_.Rows[i].Cells["Key"].Value.ToString() != "")
							grid_.Rows[i].Cells["IsCorrected"].Value = "○";
						else if (grid_.Rows[i].Cells["teiseiSrcKey"].Value.ToString() != grid_.Rows[i].Cells["Key"].Value.ToString())
							grid_.Rows[i].Cells["IsCorrected"].Value = "○";
						else
							grid_.Rows[i].Cells["IsCorrected"].Value = "";

					}
					else
						grid_.Rows[i].Cells["IsCorrected"].Value = "";
				}
				catch
				{
					// Any failure while reading the cells, such as a null value, leaves the mark
					// blank.
					grid_.Rows[i].Cells["IsCorrected"].Value = "";
				}
			}
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes the form's Name with 0 and 1; any exception from the help call is
				// ignored, so the dialog stays usable.
				HoteiHelp.HelpMain(this.Name, 0, 1);
			}
			catch (Exception)
			{ }
		}

	}
}
