/*
 * Searches the recipient rows of the MDI's KJUKYU1 table and moves the MDI grid's selection to a
 * row that matches. The combo box picks which item is tested and the text box holds the condition.
 * Serch reads that item from a row, either from its own columns or from its parent HOUSYU1 row
 * through the relation R_HOUSYU1, and Compare applies the rule for the chosen item. Each button
 * handler builds the relation with SetRelations, re-reads Rows sorted by VIEWIDX, scans, and
 * clears the relations in finally, so the relation exists only while a search runs. The chosen
 * item, the condition and the window position are stored on the main form when the dialog closes
 * and restored when it loads.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.VisualBasic;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 受給者(報酬料金等)の検索結果を表示するフォーム
	/// </summary>
	public partial class FormRecipientSerch : FormDialogBaseHotei
	{
		/// <summary>
		/// MDIの参照
		/// </summary>
		private FormMDIBaseHotei MDI;

		/// <summary>
		/// 検索結果格納用
		/// </summary>
		private DataRow[] Rows = null;

		public FormRecipientSerch()
		{
			InitializeComponent();
		}

		public FormRecipientSerch(FormMDIBaseHotei MDI_)
		{
			InitializeComponent();

			MDI = MDI_;

			// Only a KJUKYU_KIHON MDI keeps the refine button. Otherwise the button is hidden,
			// label1 moves left 18 pixels, the other item and condition controls move left 43, and
			// the form narrows by 111, so a width of 527 becomes 416.
			if (MDI.Name == "KJUKYU_KIHON")
			{
				this.buttonRefine.Visible = true;
			}
			else
			{
				this.buttonRefine.Visible = false;
				//　左にずらす
				this.label1.Location = new System.Drawing.Point(this.label1.Location.X - 18, this.label1.Location.Y);
				this.label2.Location = new System.Drawing.Point(this.label2.Location.X - 43, this.label2.Location.Y);
				this.comboBox1.Location = new System.Drawing.Point(this.comboBox1.Location.X - 43, this.comboBox1.Location.Y);
				this.label3.Location = new System.Drawing.Point(this.label3.Location.X - 43, this.label3.Location.Y);
				this.dialogTextBox1.Location = new System.Drawing.Point(this.dialogTextBox1.Location.X - 43, this.dialogTextBox1.Location.Y);

				this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width - 111, 275);
				this.MaximumSize = new System.Drawing.Size(this.MaximumSize.Width - 111, 275);
				this.Size = new System.Drawing.Size(this.Size.Width - 111, 275);
			}

			// Rows is sorted by VIEWIDX. Every button handler selects it again before scanning, so
			// this first load only fills it before any search runs.
			Rows = MDI.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
		}

		protected override void BeforeLoadFormSetting()
		{
			base.BeforeLoadFormSetting();

			// Minimum, maximum and current size are all set to the same value: 527 by 275 for
			// KJUKYU_KIHON and 406 by 275 otherwise. Because minimum equals maximum, the user
			// cannot resize the dialog.
			Hand.Fendevio.Lambda.Utility.FormMinimumSizeChange(this, new Size((this.MDI.Name == "KJUKYU_KIHON") ? 527 : 406, 275));
			Hand.Fendevio.Lambda.Utility.FormMaximumSizeChange(this, new Size((this.MDI.Name == "KJUKYU_KIHON") ? 527 : 406, 275));
			Hand.Fendevio.Lambda.Utility.FormSizeChange(this, new Size((this.MDI.Name == "KJUKYU_KIHON") ? 527 : 406, 275));
		}

		/// <summary>
		/// IsNum is reset first, so only recipient No. and postal code end up numeric. The flag
		/// items clear the text and disable the box because Compare ignores the condition for them.
		/// The default branch covers address, kana and name.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 数値項目チェック
			this.dialogTextBox1.IsNum = false;

			// 項目に応じて入力可、不可
			switch (this.comboBox1.Text)
			{
				case "受給者No.":
				case "郵便番号":
					this.dialogTextBox1.IsNum = true;
					this.dialogTextBox1.Enabled = true;
					break;

				case "支払調書提出する":
				case "受給者区分(個人)":
				case "受給者区分(法人)":
				case "１号該当":
				case "２号該当":
				case "３号該当":
				case "４号該当":
				case "５号該当":
				case "６号該当":
				case "７号該当":
				case "８号該当":
				case "未払報酬あり":
					this.dialogTextBox1.Text = "";
					this.dialogTextBox1.Enabled = false;
					break;

				default:
					this.dialogTextBox1.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// 検索項目と条件が一致しているか。
		/// </summary>
		/// <param name="_index">インデックス</param>
		/// <returns>true:一致する false:一致しない</returns>
		private bool Serch(int _index)
		{
			// Any exception leaves the result false. This covers a row with no parent in
			// R_HOUSYU1, because indexing the null parent row throws, and it also covers an index
			// past the end of Rows.
			bool retResult = false;

			try
			{
				switch (this.comboBox1.Text)
				{
					case "受給者No.":
						retResult = this.Compare(Rows[_index]["C11"].ToString());
						break;

					case "郵便番号":
						// The postal code is the two columns joined, so "123" and "4567" give
						// "1234567" for Compare.
						retResult = this.Compare(Rows[_index]["C12"].ToString() + Rows[_index]["C13"].ToString());
						break;

					case "住所":
						retResult = this.Compare(Rows[_index]["C14"].ToString());
						break;

					case "フリガナ":
						retResult = this.Compare(Rows[_index]["C20"].ToString());
						break;

					case "氏名":
						retResult = this.Compare(Rows[_index]["C15"].ToString());
						break;

					case "支払調書提出する":
						retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C103"].ToString());
						break;

					case "受給者区分(個人)":
						retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C104"].ToString());
						break;

					case "受給者区分(法人)":
						retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C104"].ToString());
						break;

					case "１号該当":
					case "２号該当":
					case "３号該当":
					case "４号該当":
					case "５号該当":
					case "６号該当":
					case "７号該当":
					case "８号該当":
						// For items 1 to 8, the six parent columns C111, C121 and so on up to C161
						// are tried in turn, stopping at the first one that Compare accepts.
						// Compare decides which label each item must equal.
						retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C111"].ToString());
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C121"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C131"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C141"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C151"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C161"].ToString());
						}
						break;

					// Twelve parent columns are tried: C114 through C164 first, then C116 through
					// C166. The row matches as soon as one of them is not "0".
					case "未払報酬あり":
						retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C114"].ToString());
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C124"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C134"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C144"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C154"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C164"].ToString());
						}

						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C116"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C126"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C136"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C146"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C156"].ToString());
						}
						if (!retResult)
						{
							retResult = this.Compare(Rows[_index].GetParentRow("R_HOUSYU1")["C166"].ToString());
						}
						break;
				}
			}
			catch
			{
			}
			return retResult;
		}

		/// <summary>
		/// 受け取ったvalue_とdialogTextBox1のデータを比較する。
		/// </summary>
		/// <param name="value_">データ</param>
		/// <returns>true:一致する false:一致しない</returns>
		private bool Compare(string value_)
		{
			// Returns true when value_ satisfies the condition for the item currently selected in
			// the combo box. It reads the combo box and text box directly rather than taking them
			// as parameters.
			var objCompareInfo = CultureInfo.CurrentCulture.CompareInfo;

			bool retResult = false;
			switch (this.comboBox1.Text)
			{
				case "受給者No.":
				case "住所":
				case "フリガナ":
				case "氏名":
					if (this.dialogTextBox1.Text.Trim() != string.Empty)
					{
						var strValue = value_;
						var strJyoken = dialogTextBox1.Text;

						// 半角→全角へコンバートして検索。
						try
						{
							// Both strings are widened with StrConv before the comparison. If
							// StrConv throws, the unconverted strings are compared instead.
							strValue = Strings.StrConv(value_, Constants.vbWide, 0x411);
							strJyoken = Strings.StrConv(dialogTextBox1.Text, Constants.vbWide, 0x411);

						}
						catch { 	}

						// This is a substring match that ignores case and width, so the condition
						// "ｱｲ" matches the value "アイウ".
						if (objCompareInfo.IndexOf(strValue, strJyoken, CompareOptions.IgnoreCase | CompareOptions.IgnoreWidth) != -1)
						{
							retResult = true;
						}
					}
					else
					{
						// An empty or blank condition looks for rows with no value in that item:
						// for recipient No. that means the value "0", and for the other text items
						// it means "".
						retResult = value_ == ((this.comboBox1.Text == "受給者No.") ? "0" : "");
					}
					break;

				case "郵便番号":
					if (this.dialogTextBox1.Text.Trim() != string.Empty)
					{
						// IgnoreSymbols lets a hyphen in the condition be skipped, so "123-4"
						// matches "1234567".
						if (objCompareInfo.IndexOf(value_, this.dialogTextBox1.Text, CompareOptions.IgnoreCase | CompareOptions.IgnoreSymbols | CompareOptions.IgnoreWidth) != -1)
						{
							retResult = true;
						}
					}
					else
					{
						retResult = value_ == "";
					}
					break;

				case "支払調書提出する":
					// The flag items compare value_ exactly against fixed strings. The text box
					// plays no part.
					if (value_ == "0")
					{
						retResult = true;
					}
					break;

				case "受給者区分(個人)":
					if (value_ == "0")
					{
						retResult = true;
					}
					break;

				case "受給者区分(法人)":
					if (value_ == "1")
					{
						retResult = true;
					}
					break;

				case "１号該当":
					if (value_ == "１ 原稿料・作曲料等")
					{
						retResult = true;
					}
					break;

				case "２号該当":
					if (value_ == "２ 弁護士・税理士等")
					{
						retResult = true;
					}
					break;

				case "３号該当":
					if (value_ == "３ 社会保険診療報酬")
					{
						retResult = true;
					}
					break;

				case "４号該当":
					if (value_ == "４ 野球選手・外交員等")
					{
						retResult = true;
					}
					break;

				case "５号該当":
					if (value_ == "５ 芸能等の出演等")
					{
						retResult = true;
					}
					break;

				case "６号該当":
					if (value_ == "６ ホステス等")
					{
						retResult = true;
					}
					break;

				case "７号該当":
					if (value_ == "７ 契約金")
					{
						retResult = true;
					}
					break;

				case "８号該当":
					if (value_ == "８ 賞金")
					{
						retResult = true;
					}
					break;

				case "未払報酬あり":
					// Any value other than "0" counts as unpaid, and that includes "", which is
					// what a DBNull value gives from ToString.
					if (value_ != "0")
					{
						retResult = true;
					}
					break;
			}

			return retResult;
		}

		private void SetRelations()
		{
			// Every relation on D.T is removed before R_HOUSYU1 is added, so calling this twice
			// never fails on a duplicate name. The final false creates no constraints on either
			// table.
			this.MDI.D.T.Relations.Clear();

			this.MDI.D.T.Relations.Add("R_HOUSYU1",
									   this.MDI.D.T.Tables["HOUSYU1"].Columns["VIEWIDX"],
									   this.MDI.D.T.Tables["KJUKYU1"].Columns["C1"],
									   false);
		}

		#region ボタンクリックイベント
		private void buttonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				// 検索項目が選択されていなければ、検索をしない。
				if (string.IsNullOrEmpty(this.comboBox1.Text)) return;

				SetRelations();
				Rows = MDI.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");

				// The scan starts one row above the current grid row and skips hidden rows. The
				// same index i is used for both the grid row and Rows[i], so the grid's row order
				// must match the VIEWIDX order. A null CurrentRow throws, and the exception
				// reaches DebugMessageShow.
				for (int i = this.MDI.dataGridView1.CurrentRow.Index - 1; i >= 0; i--)
				{
					if (this.MDI.dataGridView1.Rows[i].Visible && this.Serch(i))
					{
						this.MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);

						this.Activate();

						this.MDI.D.T.Relations.Clear();

						return;
					}
				}

				// Each Yes rescans from the last row to the first. A Yes that finds nothing shows
				// the message again, and any other answer ends the search.
				while (this.MDI.D.MessageManKobetu.MessageShow("HOTEI002") == "Yes")
				{
					for (int i = this.MDI.dataGridView1.RowCount - 1; i >= 0; i--)
					{
						if (this.MDI.dataGridView1.Rows[i].Visible && this.Serch(i))
						{
							this.MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);

							this.Activate();

							this.MDI.D.T.Relations.Clear();

							return;
						}
					}
				}
			}
			catch (Exception ex)
			{
				HoteiUtility.DebugMessageShow(ex.ToString());
			}
			finally
			{
				this.MDI.D.T.Relations.Clear();

			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// 検索項目が選択されていなければ、検索をしない。
				if (string.IsNullOrEmpty(this.comboBox1.Text)) return;

				SetRelations();
				Rows = MDI.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");


				// The forward search runs from the row below the current one to the end of Rows.
				// On a Yes it wraps and scans again from row 0.
				for (int i = this.MDI.dataGridView1.CurrentRow.Index + 1; i < this.Rows.Length; i++)
                {
					if (this.MDI.dataGridView1.Rows[i].Visible && this.Serch(i))
					{
						MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);

						this.Activate();

						this.MDI.D.T.Relations.Clear();
						return;
                    }
                }

				// 後方を先に検索して、見つからなかったら、先頭から再度検索。
				while (this.MDI.D.MessageManKobetu.MessageShow("HOTEI003") == "Yes")
				{
					for (int i = 0; i < this.Rows.Length; i++)
					{
						if (this.MDI.dataGridView1.Rows[i].Visible && this.Serch(i))
						{
							MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);

							this.Activate();

							this.MDI.D.T.Relations.Clear();
							return;
						}
					}
				}
			}
			catch (Exception ex)
			{
				HoteiUtility.DebugMessageShow(ex.ToString());
			}
			finally
			{
				this.MDI.D.T.Relations.Clear();
			}
		}

		/// <summary>
		/// 絞込み検索
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks>
		/// 一番最初にヒットした行番号から開始する。
		/// 絞込み検索ボタン連打対応、見つからなかったらもとの行のまま
		/// </remarks>
		private void buttonRefine_Click(object sender, EventArgs e)
		{
			try
			{
				// 検索項目が選択されていなければ、検索をしない。
				if (string.IsNullOrEmpty(comboBox1.Text)) return;

				SetRelations();
				Rows = MDI.D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");

				// The original row and column are saved before any rows are hidden, so that the
				// selection can be restored if hiding rows clears CurrentCell.
				int firstIndex = -1;
				int orgRow = MDI.dataGridView1.CurrentCell.RowIndex;	// 見つからなかったら、もとの行に戻る
				int col = MDI.dataGridView1.CurrentCell.ColumnIndex;

				// Every row is evaluated, and hidden rows are included so that they can be shown
				// again. Each grid row's visibility is set to the match result, and the first and
				// last matching indices are written to the MDI's FirstIndex and LastIndex.
				for (int i = 0; i < this.Rows.Length; i++)
				{
					if (this.Serch(i))
					{
						this.MDI.dataGridView1.Rows[i].Visible = true;
						if (firstIndex == -1)
						{
							firstIndex = i;
							(MDI as Table_KJUKYU).FirstIndex = i;
						}
						(this.MDI as Table_KJUKYU).LastIndex = i;
					}
					else
					{
						this.MDI.dataGridView1.Rows[i].Visible = false;
					}
				}

				// When there is a match, a lost current cell is placed in the saved column of the
				// first match, and then the first match is redrawn as selected.
				if (firstIndex != -1)
				{
					// 検索して見つかったら、絞込みボタンを戻す。
					(this.MDI as Table_KJUKYU).EnabledButtonRefine(true);
					if (this.MDI.dataGridView1.CurrentCell == null)
					{
						this.MDI.dataGridView1.CurrentCell = this.MDI.dataGridView1[col, firstIndex];
					}
					MDI.SelectReDraw((int)this.Rows[firstIndex]["VIEWIDX"]);
					this.Activate();
				}
				else
				{
					// 検索したけれど見つからなかったら
					(this.MDI as Table_KJUKYU).EnabledButtonRefine(false);	// 絞込みボタンを使えなくして処理終わる
					// 途中で絞り込みクリックしていたら、CurrentCellはEmpty
					if (this.MDI.dataGridView1.CurrentCell == null)
					{
						this.MDI.dataGridView1.CurrentCell = this.MDI.dataGridView1[col, orgRow];
					}
					// When nothing matches, EnabledButtonRefine has shown every row again, and the saved
					// row is selected again.
					MDI.SelectReDraw((int)this.Rows[orgRow]["VIEWIDX"]);

					// The message is shown only after the saved row has been selected again.
					this.MDI.D.MessageManKobetu.MessageShow("HOTEI062");	// ※元に戻ります。
				}
			}
			catch (Exception ex)
			{
				HoteiUtility.DebugMessageShow(ex.ToString());
			}
			finally
			{
				this.MDI.D.T.Relations.Clear();
			}
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		private void FormRecipientSerch_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The position, item index and condition are stored on FormMain for the next
				// opening. Failures are ignored, for example when MdiParentForm is not a FormMain.
				FormMain objForm = this.MDI.MdiParentForm as FormMain;
				objForm.RecipientSerchLocation = new System.Drawing.Point(this.DesktopLocation.X, this.DesktopLocation.Y);
				objForm.RecipientSerchItem = this.comboBox1.SelectedIndex;
				objForm.RecipientSerchJyoken = this.dialogTextBox1.Text;
			}
			catch
			{

			}
		}

		private void FormRecipientSerch_Load(object sender, EventArgs e)
		{
			try
			{
				FormMain objForm = this.MDI.MdiParentForm as FormMain;
				// 初回表示
				if (objForm.IsFirstRecipientSerch)
				{
					// 起動時の初期位置は右下
					this.StartPosition = FormStartPosition.Manual;

					var baseForm = this.MDI.MdiParent;
					// The first opening places the dialog at the bottom right of the MDI parent.
					// For example, a parent at X 0 that is 1200 wide and a dialog 527 wide give X
					// 673; a negative result becomes 0.
					var tmp1 = baseForm.DesktopLocation.X + baseForm.Width - this.Width;
					var tmp2 = baseForm.DesktopLocation.Y + baseForm.Height - this.Height;

					// 左か上が負でないことを保証
					this.DesktopLocation = new System.Drawing.Point((tmp1 > 0) ? tmp1 : 0,
												(tmp2 > 0) ? tmp2 : 0);

					objForm.IsFirstRecipientSerch = false;
				}
				else
				{
					// Later openings reuse the position that was saved when the dialog last
					// closed.
					this.DesktopLocation = new System.Drawing.Point(objForm.RecipientSerchLocation.X, objForm.RecipientSerchLocation.Y);
				}

                CommonUtility.FormLocationAdjust(this);

				// The index is set before the text. Setting the index raises SelectedIndexChanged,
				// which may clear the text box, so the saved condition is written after that
				// handler has run.
				this.comboBox1.SelectedIndex = objForm.RecipientSerchItem;
				this.dialogTextBox1.Text = objForm.RecipientSerchJyoken;
			}
			catch
			{
			}
		}
	}
}
