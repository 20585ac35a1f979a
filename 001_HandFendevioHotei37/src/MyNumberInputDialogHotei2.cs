/*
 * Handles entry of My Number values across eight MynumberGrid tabs and a DataGridView in a dialog
 * built on FormMyNumberBase, with the Hotei37-specific checks and data updates. When a number is
 * entered, UnityNumberIdKobetu checks it against stored NUMBER1 records (if that table is loaded)
 * and against other grid rows, asks the user through message IDs, and either propagates the number
 * to every row sharing the same Key or reverts it. ClearNotEnteredIDFromLambda and
 * ResetNotEnteredIDFromLambda blank, and later write back, the Key values held in the backing
 * tables for rows with no number. EnableControl, ProcessCmdKey and the navigation click handlers
 * all act through the shared activeGrid field, which the Shown handler first sets to
 * mynumberGrid3.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;

using Hand.Fendevio.Cipher;
using Hand.Fendevio.MahoujinCommon2;
using Hand.Fendevio.Lambda.MyNumberInput;

namespace Hand.Fendevio.Hotei37
{
	public partial class MyNumberInputDialogHotei2 : Lambda.MyNumberInput.FormMyNumberBase
	{
		// マイナンバー個別重複チェック
		private bool UnityNumberIdKobetu(UltraGridRow activeGridRow_, string number_, string oldNumber_, RowsCollection rows_, string gridName_)
		{
			// Returns whether entry of number_ in activeGridRow_ may go ahead. It starts as true
			// and is set to false when the user declines, the number is unchanged for an existing
			// record, the input is empty, or no duplicate is found in a non-empty grid. Depending
			// on the path, the method also rewrites the Number cells of rows that share the active
			// row's Key.
			bool ret = true;
			// Detail messages are switched on for every MessageShow call below and switched back
			// off just before the final return.
			this.messageManagerKobetu.IsDetailMessageDisp = true;
			DataRow[] findRows;
			string tableName = GetTableName(gridName_);
			// The branch for other table names repeats these same steps; only the tableName value
			// passed to Select and ExecuteUnityNumberId differs.
			if( tableName == "社員情報")
			{
				// Without a NUMBER1 table there are no stored records to match, so only the rows
				// of the current grid are checked.
				if(this.D.CipherD.T.Tables.IndexOf("NUMBER1") == -1)		// マイナンバー覚書けにデータ(旧デモ版のデータ対応)
				{
					// Propagation only applies when an existing, non-empty number is being
					// replaced; a first entry skips straight to the duplicate scan.
					if( number_ != oldNumber_ && oldNumber_ != string.Empty)
					{
						foreach(UltraGridRow gridRow in rows_)
						{
							if( activeGridRow_.Cells["Key"].Text == gridRow.Cells["Key"].Text)
							{
								// A row with the same Key but a different srcVIEWIDX or
								// mynumColumn is another place where the same ID is used. The
								// active row itself matches on both fields and is skipped.
								if( activeGridRow_.Cells["srcVIEWIDX"].Text != gridRow.Cells["srcVIEWIDX"].Text ||
									activeGridRow_.Cells["mynumColumn"].Text != gridRow.Cells["mynumColumn"].Text)
								{
									// On OK, every row with this Key gets the new number and is
									// rechecked by IsNumberErrKobetu. On any other answer, the old
									// number is restored and the method returns true at once.
									if(this.messageManagerKobetu.MessageShow("HOTEI086", new string[] { gridRow.Cells["shimei"].Text }) == "OK")
									{
										foreach(UltraGridRow updateGridRow in rows_)
										{
											if( activeGridRow_.Cells["Key"].Text == updateGridRow.Cells["Key"].Text)
											{
												updateGridRow.Cells["Number"].Value = number_;
												activeGrid.IsNumberErrKobetu(updateGridRow);
											}
										}
										// Leaves only the outer loop after the first confirmed
										// propagation, so execution continues to the duplicate
										// scan below.
										break;
									}
									activeGridRow_.Cells["Number"].Value = oldNumber_;
									return ret;
								}
							}
						}
					}
					// Looks for the first row with an equal Number under a different key. For
					// example, with rows numbered A and B and number_ = C, each pass sets ret to
					// false and the method returns false. With number_ = B under another key,
					// HOTEI085 decides the result. When rows_ is empty, ret stays true.
					for(int i = 0;i < rows_.Count;i++)
					{
						if( number_ == rows_[i].GetCellValue("Number").ToString() &&
							activeGridRow_.Cells["key"].Text != rows_[i].GetCellValue("key").ToString())
						{
							if(this.messageManagerKobetu.MessageShow("HOTEI085", new string[] 
																			{
																				rows_[i].GetCellValue("shimei").ToString(),
																				rows_[i].GetCellValue("No").ToString()
																			}) == "Yes")
							{
								// Merges the active row's ID with the matched grid row. It passes
								// the grid row, a null data row, and true to mark the grid-row
								// source.
								ExecuteUnityNumberId(activeGridRow_, rows_[i], null, tableName, true);
								ret =  true;	// 登録（更新）可能
							}
							else
							{
								ret =  false;	// 登録（更新）キャンセル
							}
							break;
						}
						else 
						{
							ret =  false;
						}
					}
				}
				else
				{
					// Looks up stored NUMBER1 records whose mynumber_id equals the active row's
					// Key; only the first match is used for the message.
					findRows = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", activeGridRow_.Cells["Key"].Text));
					if(findRows.Length != 0)
					{
						// The active row's ID already has a stored record, so a changed number is
						// confirmed and then propagated to every row sharing the Key, or reverted.
						// Either way ret stays true.
						if(number_ != oldNumber_)
						{
							if(this.messageManagerKobetu.MessageShow("HOTEI086", new string[] { findRows[0]["name"].ToString() }) == "OK")
							{
								foreach(UltraGridRow gridRow in rows_)
								{
									if( activeGridRow_.Cells["Key"].Text == gridRow.Cells["Key"].Text)
									{
										gridRow.Cells["Number"].Value = number_;
										activeGrid.IsNumberErrKobetu(gridRow);
									}
								}
							}
							else
							{
								activeGridRow_.Cells["Number"].Value = oldNumber_;
							}
						}
						else
						{
							// Re-entering the same number for an already stored ID returns false.
							ret = false;
						}
					}
					else
					{
						// Empty input, or a grid with no resolvable table name, returns false with
						// no message shown.
						if( number_ == string.Empty || tableName == string.Empty ) 
						{
							ret = false;
						}
						else
						{
							if( number_ != oldNumber_ && oldNumber_ != string.Empty)
							{
								foreach(UltraGridRow gridRow in rows_)
								{
									if( activeGridRow_.Cells["Key"].Text == gridRow.Cells["Key"].Text)
									{
										if( activeGridRow_.Cells["srcVIEWIDX"].Text != gridRow.Cells["srcVIEWIDX"].Text ||
											activeGridRow_.Cells["mynumColumn"].Text != gridRow.Cells["mynumColumn"].Text)
										{
											if(this.messageManagerKobetu.MessageShow("HOTEI086", new string[] { gridRow.Cells["shimei"].Text }) == "OK")
											{
												foreach(UltraGridRow updateGridRow in rows_)
												{
													if( activeGridRow_.Cells["Key"].Text == updateGridRow.Cells["Key"].Text)
													{
														updateGridRow.Cells["Number"].Value = number_;
														activeGrid.IsNumberErrKobetu(updateGridRow);
													}
												}
												break;
											}
											activeGridRow_.Cells["Number"].Value = oldNumber_;
											return ret;
										}
									}
								}
							}
							// Searches stored records for the same number under the same table
							// name, sorted by VIEWIDX, so findRows[0] is the one with the lowest
							// VIEWIDX.
							findRows = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber = '{0}' AND tablename = '{1}'", number_, tableName), "VIEWIDX");
							if(findRows.Length != 0)
							{
								if(this.messageManagerKobetu.MessageShow("HOTEI084", new string[] { findRows[0]["name"].ToString(), tableName, findRows[0]["number"].ToString() }) == "Yes")
								{
									// Merges the active row with the stored record. It passes the
									// DataRow, a null grid row, and false.
									ExecuteUnityNumberId(activeGridRow_, null, findRows[0], tableName, false);
								}
								else
								{
									ret = false;
								}
							}
							else
							{
								// Grid rows are scanned only when no stored record holds this
								// number; the result rules are the same as in the scan above.
								for(int i = 0;i < rows_.Count;i++)
								{
									if( number_ == rows_[i].GetCellValue("Number").ToString() &&
										activeGridRow_.Cells["key"].Text != rows_[i].GetCellValue("key").ToString())
									{
										if(this.messageManagerKobetu.MessageShow("HOTEI085", new string[] 
										{
											rows_[i].GetCellValue("shimei").ToString(),
											rows_[i].GetCellValue("No").ToString()
										}) == "Yes")
										{
											ExecuteUnityNumberId(activeGridRow_, rows_[i], null, tableName, true);
											ret =  true;	// 登録（更新）可能
										}
										else
										{
											ret =  false;	// 登録（更新）キャンセル
										}
										break;
									}
									else 
									{
										ret =  false;
									}
								}
							}
						}
					}
				}
			}
			else // 社員情報以外（外部参照、その他）
			{
				// Same sequence as the branch above, for grids whose table name is not the one
				// tested there.
				if(this.D.CipherD.T.Tables.IndexOf("NUMBER1") == -1)		// マイナンバー覚書けにデータ(旧デモ版のデータ対応)
				{
					if( number_ != oldNumber_ && oldNumber_ != string.Empty)
					{
						foreach(UltraGridRow gridRow in rows_)
						{
							if( activeGridRow_.Cells["Key"].Text == gridRow.Cells["Key"].Text)
							{
								if( activeGridRow_.Cells["srcVIEWIDX"].Text != gridRow.Cells["srcVIEWIDX"].Text ||
									activeGridRow_.Cells["mynumColumn"].Text != gridRow.Cells["mynumColumn"].Text)
								{
									if(this.messageManagerKobetu.MessageShow("HOTEI086", new string[] { gridRow.Cells["shimei"].Text }) == "OK")
									{
										foreach(UltraGridRow updateGridRow in rows_)
										{
											if( activeGridRow_.Cells["Key"].Text == updateGridRow.Cells["Key"].Text)
											{
												updateGridRow.Cells["Number"].Value = number_;
												activeGrid.IsNumberErrKobetu(updateGridRow);
											}
										}
										break;
									}
									activeGridRow_.Cells["Number"].Value = oldNumber_;
									return ret;
								}
							}
						}
					}
					for(int i = 0;i < rows_.Count;i++)
					{
						if( number_ == rows_[i].GetCellValue("Number").ToString() &&
							activeGridRow_.Cells["key"].Text != rows_[i].GetCellValue("key").ToString())
						{
							if(this.messageManagerKobetu.MessageShow("HOTEI085", new string[] 
																			{
																				rows_[i].GetCellValue("shimei").ToString(),
																				rows_[i].GetCellValue("No").ToString()
																			}) == "Yes")
							{
								ExecuteUnityNumberId(activeGridRow_, rows_[i], null, tableName, true);
								ret =  true;	// 登録（更新）可能
							}
							else
							{
								ret =  false;	// 登録（更新）キャンセル
							}
							break;
						}
						else 
						{
							ret =  false;
						}
					}
				}
				else
				{
					findRows = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber_id = '{0}'", activeGridRow_.Cells["Key"].Text));
					if(findRows.Length != 0)
					{
						if(number_ != oldNumber_)
						{
							if(this.messageManagerKobetu.MessageShow("HOTEI086", new string[] { findRows[0]["name"].ToString() }) == "OK")
							{
								foreach(UltraGridRow gridRow in rows_)
								{
									if( activeGridRow_.Cells["Key"].Text == gridRow.Cells["Key"].Text)
									{
										gridRow.Cells["Number"].Value = number_;
										activeGrid.IsNumberErrKobetu(gridRow);
									}
								}
							}
							else
							{
								activeGridRow_.Cells["Number"].Value = oldNumber_;
							}
						}
						else
						{
							ret = false;
						}
					}
					else
					{
						if( number_ == string.Empty || tableName == string.Empty ) 
						{
							ret = false;
						}
						else
						{
							if( number_ != oldNumber_ && oldNumber_ != string.Empty)
							{
								foreach(UltraGridRow gridRow in rows_)
								{
									if( activeGridRow_.Cells["Key"].Text == gridRow.Cells["Key"].Text)
									{
										if( activeGridRow_.Cells["srcVIEWIDX"].Text != gridRow.Cells["srcVIEWIDX"].Text ||
											activeGridRow_.Cells["mynumColumn"].Text != gridRow.Cells["mynumColumn"].Text)
										{
											if(this.messageManagerKobetu.MessageShow("HOTEI086", new string[] { gridRow.Cells["shimei"].Text }) == "OK")
											{
												foreach(UltraGridRow updateGridRow in rows_)
												{
													if( activeGridRow_.Cells["Key"].Text == updateGridRow.Cells["Key"].Text)
													{
														updateGridRow.Cells["Number"].Value = number_;
														activeGrid.IsNumberErrKobetu(updateGridRow);
													}
												}
												break;
											}
											activeGridRow_.Cells["Number"].Value = oldNumber_;
											return ret;
										}
									}
								}
							}
							findRows = D.CipherD.T.Tables["NUMBER1"].Select(string.Format("mynumber = '{0}' AND tablename = '{1}'", number_, tableName), "VIEWIDX");
							if(findRows.Length != 0)
							{
								if(this.messageManagerKobetu.MessageShow("HOTEI084", new string[] { findRows[0]["name"].ToString(), tableName, findRows[0]["number"].ToString() }) == "Yes")
								{
									ExecuteUnityNumberId(activeGridRow_, null, findRows[0], tableName, false);
								}
								else
								{
									ret = false;
								}
							}
							else
							{
								for(int i = 0;i < rows_.Count;i++)
								{
									if( number_ == rows_[i].GetCellValue("Number").ToString() &&
										activeGridRow_.Cells["key"].Text != rows_[i].GetCellValue("key").ToString())
									{
										if(this.messageManagerKobetu.MessageShow("HOTEI085", new string[] 
										{
											rows_[i].GetCellValue("shimei").ToString(),
											rows_[i].GetCellValue("No").ToString()
										}) == "Yes")
										{
											ExecuteUnityNumberId(activeGridRow_, rows_[i], null, tableName, true);
											ret =  true;	// 登録（更新）可能
										}
										else
										{
											ret =  false;	// 登録（更新）キャンセル
										}
										break;
									}
									else 
									{
										ret =  false;
									}
								}
							}
						}
					}
				}
			}
			// Paths that return early from a revert skip this reset.
			messageManagerKobetu.IsDetailMessageDisp = false;
			return ret;
		}

		// 削除年月日存在チェック
		private void UnityDeleteDayKobetu(UltraGridRow activeGridRow_, string deleteDay_, RowsCollection rows_)
		{
			// For each row that shares the active row's Key but shows a different DeleteDay, shows
			// HOTEI087 and then copies deleteDay_ into every row with that Key. The message's
			// answer is ignored, so the copy always follows it.
			foreach(UltraGridRow gridRow in rows_)
			{
				if( activeGridRow_.Cells["Key"].Text == gridRow.Cells["Key"].Text &&
					activeGridRow_.Cells["DeleteDay"].Text != gridRow.Cells["DeleteDay"].Text )
				{
					this.messageManagerKobetu.MessageShow("HOTEI087", new string[] { gridRow.Cells["Shimei"].Text });
					foreach(UltraGridRow updateGridRow in rows_)
					{
						if( activeGridRow_.Cells["Key"].Text == updateGridRow.Cells["Key"].Text)
						{
							updateGridRow.Cells["DeleteDay"].Value = deleteDay_;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gives initial focus to mynumberGrid3 and makes it the grid that the other handlers act
		/// on. Any exception is swallowed.
		/// </summary>
		private void MyNumberInputDialogHotei2_Shown(object sender, System.EventArgs e)
		{
			try
			{
				this.mynumberGrid3.SetFocus();
				// Assigned after SetFocus, so if SetFocus throws, activeGrid keeps its previous
				// value.
				activeGrid = this.mynumberGrid3;
			}
			catch
			{
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// The save button only shows message M95 and does not save anything itself.
			base.MessageMan.MessageShow("M95");
		}

        /// <summary>
        /// Returns true as soon as any row in any of the eight grids has a non-empty Number, and
        /// false when all of them are empty or have no rows.
        /// </summary>
        protected override bool CheckMynumberInput()
		{
			foreach(MynumberGrid gridList in new MynumberGrid [] {mynumberGrid3, mynumberGrid1, mynumberGrid4, mynumberGrid5, mynumberGrid6, mynumberGrid7, mynumberGrid8, mynumberGrid2})
			{
				foreach(UltraGridRow gridRow in gridList.Rows)
				{
					if( gridRow.Cells["Number"].Value.ToString() != "") return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For rows whose Number is empty and whose Key is in newMynumberIDList, blanks the Key
		/// stored in the backing data. For mynumberGrid3 this is the D field named by mynumFno; for
		/// the other grids it is the column named by mynumColumn in that grid's table.
		/// </summary>
		protected override void ClearNotEnteredIDFromLambda()
		{
			foreach(UltraDataRow gridRow in mynumberGrid3.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					// Writes through D's indexer, keyed by the field number held in the row's
					// mynumFno cell.
					this.D[ gridRow.GetCellValue("mynumFno").ToString() ].SS = "";
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid1.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					// Rows without a SubKey live in KSYAIN1; rows with a SubKey live in KOBETU2.
					if(gridRow.GetCellValue("SubKey").ToString() == "")
					{
						// Finds the row whose mynumColumn column currently holds this Key; only
						// the first match is cleared.
						DataRow[] findRows = this.D.T.Tables["KSYAIN1"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
						if(findRows.Length != 0)
						{
							findRows[0].BeginEdit();
							findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
							findRows[0].EndEdit();
						}
					}
					else
					{
						// KOBETU2 is touched only if it actually has the named column, because
						// Select and the indexer would fail on an unknown column.
						if(this.D.T.Tables["KOBETU2"].Columns.Contains(gridRow.GetCellValue("mynumColumn").ToString()))
						{
							DataRow[] findRows = this.D.T.Tables["KOBETU2"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
							if(findRows.Length != 0)
							{
								findRows[0].BeginEdit();
								findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
								findRows[0].EndEdit();
							}
						}
					}
				}
			}
			// The remaining grids follow the same pattern, each bound to its own table: 4 to
			// TAISYK1, 5 to KJUKYU1, 6 to KFUDOU1, 7 to HIKYJU1, 8 to HIFUDO1 and 2 to HAITOU1.
			foreach(UltraDataRow gridRow in mynumberGrid4.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					DataRow[] findRows = this.D.T.Tables["TAISYK1"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid5.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					DataRow[] findRows = this.D.T.Tables["KJUKYU1"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid6.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					DataRow[] findRows = this.D.T.Tables["KFUDOU1"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid7.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					DataRow[] findRows = this.D.T.Tables["HIKYJU1"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid8.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					DataRow[] findRows = this.D.T.Tables["HIFUDO1"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid2.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "" && newMynumberIDList.Contains(gridRow.GetCellValue("Key").ToString()))
				{
					DataRow[] findRows = this.D.T.Tables["HAITOU1"].Select(string.Format("{0} = '{1}'", gridRow.GetCellValue("mynumColumn"), gridRow.GetCellValue("Key")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = "";
						findRows[0].EndEdit();
					}
				}
			}
		}

        /// <summary>
        /// Writes each grid row's Key back into the backing data wherever its Number is empty,
        /// restoring what ClearNotEnteredIDFromLambda blanked.
        /// </summary>
        protected override void ResetNotEnteredIDFromLambda()
		{
			foreach(UltraDataRow gridRow in mynumberGrid3.Uds.Rows)
			{
				// Unlike the clear step, this does not filter on newMynumberIDList, so every
				// empty-number row is restored.
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					this.D[ gridRow.GetCellValue("mynumFno").ToString() ].SS = gridRow.GetCellValue("Key").ToString();
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid1.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					if(gridRow.GetCellValue("SubKey").ToString() == "")
					{
						// Rows are found by VIEWIDX = srcVIEWIDX rather than by Key, because after
						// a clear the column no longer holds the Key. The value is inserted
						// unquoted, so it is matched as a number.
						DataRow[] findRows = this.D.T.Tables["KSYAIN1"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
						if(findRows.Length != 0)
						{
							findRows[0].BeginEdit();
							findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
							findRows[0].EndEdit();
						}
					}
					else
					{
						if(this.D.T.Tables["KOBETU2"].Columns.Contains(gridRow.GetCellValue("mynumColumn").ToString()))
						{
							DataRow[] findRows = this.D.T.Tables["KOBETU2"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
							if(findRows.Length != 0)
							{
								findRows[0].BeginEdit();
								findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
								findRows[0].EndEdit();
							}
						}
					}
				}
			}
			// Same VIEWIDX-based write-back for each remaining grid and its table.
			foreach(UltraDataRow gridRow in mynumberGrid4.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					DataRow[] findRows = this.D.T.Tables["TAISYK1"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid5.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					DataRow[] findRows = this.D.T.Tables["KJUKYU1"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid6.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					DataRow[] findRows = this.D.T.Tables["KFUDOU1"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid7.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					DataRow[] findRows = this.D.T.Tables["HIKYJU1"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid8.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					DataRow[] findRows = this.D.T.Tables["HIFUDO1"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
						findRows[0].EndEdit();
					}
				}
			}
			foreach(UltraDataRow gridRow in mynumberGrid2.Uds.Rows)
			{
				if(gridRow.GetCellValue("Number").ToString() == "")
				{
					DataRow[] findRows = this.D.T.Tables["HAITOU1"].Select(string.Format("VIEWIDX = {0}", gridRow.GetCellValue("srcVIEWIDX")));
					if(findRows.Length != 0)
					{
						findRows[0].BeginEdit();
						findRows[0][gridRow.GetCellValue("mynumColumn").ToString()] = gridRow.GetCellValue("Key").ToString();
						findRows[0].EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// Recomputes the search, input and navigation button states from the selected tab. Any
		/// exception is swallowed, leaving whatever states were already set.
		/// </summary>
		private void EnableControl()
		{
			try
			{
				buttonKensaku.Enabled = true;
				checkBoxInput.Enabled = true;

				buttonCSV.Enabled = false;	// 「利用不可」の仕様
				int rowIdx;
				// A tab text not listed here leaves the four navigation buttons as they were.
				switch(this.tabControl1.SelectedTab.Text)
				{
					case "基本情報":
						buttonFirst.Enabled = false;
						buttonPrev.Enabled = false;
						buttonNext.Enabled = false;
						buttonLast.Enabled = false;
						buttonKensaku.Enabled = false;
						break;
					case "社員情報":
						if(this.dataGridView1.Rows.Count == 0)
						{
							buttonFirst.Enabled = false;
							buttonPrev.Enabled = false;
							buttonNext.Enabled = false;
							buttonLast.Enabled = false;
						}
						else
						{
							// For example, with 5 rows and the current row at index 4, First and
							// Prev are enabled, while Next and Last are not, since 4 > 4 is false.
							buttonFirst.Enabled = (this.dataGridView1.CurrentRow.Index > 0);
							buttonPrev.Enabled = (this.dataGridView1.CurrentRow.Index > 0);
							buttonNext.Enabled = (this.dataGridView1.Rows.Count - 1 > dataGridView1.CurrentRow.Index);
							buttonLast.Enabled = (this.dataGridView1.Rows.Count - 1 > dataGridView1.CurrentRow.Index);
						}
						break;
					case "退職所得":
					case "報酬料金等":
					case "不動産":
					case "非居住者（給与等）":
					case "非居住者（使用料）":
					case "配当等":
						// Navigation is disabled on read-only data.
						if(this.D.CipherD.IsReadOnly)
						{
							buttonFirst.Enabled = false;
							buttonPrev.Enabled = false;
							buttonNext.Enabled = false;
							buttonLast.Enabled = false;
						}
						else
						{
							// Each button is enabled when activeGrid reports that the move is
							// possible. The target index is discarded.
							buttonFirst.Enabled = activeGrid.TryMoveRow(MynumberGrid.MoveType.First, out rowIdx);
							buttonPrev.Enabled = activeGrid.TryMoveRow(MynumberGrid.MoveType.Prev, out rowIdx);
							buttonNext.Enabled = activeGrid.TryMoveRow(MynumberGrid.MoveType.Next, out rowIdx);
							buttonLast.Enabled = activeGrid.TryMoveRow(MynumberGrid.MoveType.Last, out rowIdx);
						}
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Intercepts certain shortcuts so the active grid's input can be validated before they
		/// reach the base form.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool error = false;
			bool preProcessed = false;
			Keys key = (keyData & Keys.KeyCode);
			Keys modifier = (keyData & Keys.Modifiers);
			try 
			{
				switch(modifier)
				{
					// Alt+C and Alt+P always request validation.
					case Keys.Alt:
						switch(key)
						{
							case Keys.C:
								error = true;
								preProcessed = true;
								break;
							case Keys.P:	
								error = true;
								preProcessed = true;
								break;
							case Keys.S:
								// Alt+S requests validation only while the save button is enabled.
								// Otherwise the key is consumed without validation and is not
								// passed on.
								error = buttonSave.Enabled;
								preProcessed = true;
								break;
						}
						break;
					case Keys.Control:
						if(key == Keys.I)	// 情報表示
						{
							error = true;
							preProcessed = true;
						}
						break;
					case Keys.Shift:
						// Shift+Tab inside mynumberGrid1 sends focus to the tab strip and consumes
						// the key.
						if(key == Keys.Tab && activeGrid == mynumberGrid1 && activeGrid.ContainsFocus)
						{
							tabControl1.Focus();
							preProcessed = true;
						}
						break;
					case Keys.None:
						if(key == Keys.F1)	// ヘルプ
						{
							error = true;
							preProcessed = true;
						}
						break;
				}
				if(error)
				{
					// error now holds the validation result: true when the input is valid, false
					// when it is not.
					error = activeGrid.CheckInputData();
				}
			}
			catch {}
		
			// Example: for F1 with valid input, error is true, so the key goes to
			// base.ProcessCmdKey. With invalid input, the method returns true and the key is
			// swallowed. If CheckInputData throws, error stays true and the key still goes to
			// base.
			return (preProcessed && !error) || base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Moves to the first record of the current tab, but only when the active grid's input
		/// passes validation.
		/// </summary>
		private void buttonFirst_Click(object sender, System.EventArgs e)
		{
			// On failed validation the method returns before EnableControl, so button states are
			// not refreshed.
			if(!activeGrid.CheckInputData()) return;
			try 
			{
				switch(this.tabControl1.SelectedTab.Text)
				{
					case "社員情報":
						if(this.dataGridView1.CurrentRow.Index > 0)
						{
							// Selects the first cell of row 0; nothing is selected when the
							// current row is already the first one.
							this.dataGridView1.Rows[0].Cells[0].Selected = true;
						}
						break;
					case "退職所得":
					case "報酬料金等":
					case "不動産":
					case "非居住者（給与等）":
					case "非居住者（使用料）":
					case "配当等":
						activeGrid.MoveRow(MynumberGrid.MoveType.First);
						break;
				}
			}
			catch {}
			// Refreshes the navigation buttons for the new position, even if the move threw.
			EnableControl();
		}

		/// <summary>
		/// Moves one record back on the current tab after validating the active grid's input. It
		/// follows the same flow as buttonFirst_Click.
		/// </summary>
		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			if(!activeGrid.CheckInputData()) return;
			try 
			{
				switch(this.tabControl1.SelectedTab.Text)
				{
					case "社員情報":
						if(this.dataGridView1.CurrentRow.Index > 0)
						{
							// Selects the first cell of the row just above the current one; this
							// is guarded by the check that the current index is above 0.
							this.dataGridView1.Rows[this.dataGridView1.CurrentRow.Index - 1].Cells[0].Selected = true;
						}
						break;
					case "退職所得":
					case "報酬料金等":
					case "不動産":
					case "非居住者（給与等）":
					case "非居住者（使用料）":
					case "配当等":
						activeGrid.MoveRow(MynumberGrid.MoveType.Prev);
						break;
				}
			}
			catch {}
			EnableControl();
		}
	}
}
