/*
 * A find dialog that searches the rows of one DataTable in MDI.D.T and moves or filters the owning
 * form's grid, MDI.dataGridView1. The table and the search items offered in comboBox1 depend on
 * MDI.Name. Each button reloads Rows sorted by VIEWIDX and treats grid row i as Rows[i]. For each
 * row, Search maps the chosen item to one or more columns and Compare applies that item's match
 * rule against dialogTextBox1. The dialog's position and last item and text are kept on FormMain
 * between openings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Microsoft.Win32;

using Infragistics.Win.UltraWinGrid;

using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// Only the constructor that takes the MDI form sets MDI, and every handler and
	/// BeforeLoadFormSetting read it.
	/// </summary>
	public class FormKFUDOUSearch : FormDialogBaseHotei
    {
		#region フィールド
		/// <summary>
		/// Owning child form: its Name selects the table and items, and it supplies the data set,
		/// the grid and SelectReDraw.
		/// </summary>
		private FormMDIBaseHotei MDI;

		/// <summary>
		/// Rows in VIEWIDX order. Index i here is used together with grid row i, so the grid is
		/// expected to show the same order. Each button action reloads it.
		/// </summary>
		private DataRow[] Rows;
		/// <summary>
		/// Stays empty unless MDI.Name matches one of the branches below, and then the item list is
		/// empty too.
		/// </summary>
		private string TableName = "";
		#endregion
		#region コンストラクタ
		public FormKFUDOUSearch() : base()
        {
			InitializeComponent();
		}

		/// <summary>
		/// Chooses the table, the item list and the layout from MDI.Name before taking the first
		/// snapshot of Rows.
		/// </summary>
		public FormKFUDOUSearch(FormMDIBaseHotei MDI_) : base()
        {
			InitializeComponent();

			MDI = MDI_;

			string[] items = new string[] { };

			// Only this form gets the full-width layout and the visible refine button.
			if (MDI.Name == "KFUDOU_KIHON")
			{
				TableName = "KFUDOU1";

				items = new string[] { "受給者No.", "郵便番号", "住所", "フリガナ", "氏名" };

				buttonRefine.Visible = true;
			}
			else
            {
				switch (MDI.Name)
				{
					case "SIYORY_TYOSYO":
						TableName = "SIYORY1";

						items = new string[]
						{
							"受給者No.",
							"支払を受ける者(郵便番号)", "支払を受ける者(住所)", "支払を受ける者(氏名)", "支払を受ける者(フリガナ)",
							"提出区分：提出する",
							"区分", "区分(地代)", "区分(家賃)", "区分(権利金)", "区分(更新料)", "区分(承諾料)", "区分(名義書換料)", "区分(船舶使用料)", "区分(航空機賃料)", "区分(礼金)",
							"あっせんをした者(住所)", "あっせんをした者(氏名)", "あっせんをした者(フリガナ)"
						};
						break;
					case "YZRIUK_TYOSYO":
						TableName = "YZRIUK1";

						items = new string[]
						{
							"受給者No.",
							"支払を受ける者(郵便番号)", "支払を受ける者(住所)", "支払を受ける者(氏名)", "支払を受ける者(フリガナ)",
							"提出区分：提出する",
							"物件の種類", "物件の種類(土地)", "物件の種類(借地権)", "物件の種類(建物)", "物件の種類(船舶)", "物件の種類(航空機)",
							"あっせんをした者(住所)", "あっせんをした者(氏名)", "あっせんをした者(フリガナ)"
						};

						break;

					case "ASSENN_TYOSYO":
						TableName = "ASSENN1";

						items = new string[]
						{
							"受給者No.",
							"支払を受ける者(郵便番号)", "支払を受ける者(住所)", "支払を受ける者(氏名)", "支払を受ける者(フリガナ)",
							"提出区分：提出する",
							"区分", "区分(譲渡)", "区分(譲受け)", "区分(貸付け)", "区分(借受け)",
							"物件の種類", "物件の種類(土地)", "物件の種類(借地権)", "物件の種類(地役権)", "物件の種類(建物)"
						};
						break;
				}

				// For the other forms the refine button is hidden, so the labels and inputs shift
				// left and the width shrinks by 111 while the height stays at 275.
				buttonRefine.Visible = false;

				label1.Location = new Point(label1.Location.X - 18, label1.Location.Y);

				label2.Location = new Point(label2.Location.X - 43, label2.Location.Y);
				comboBox1.Location = new Point(comboBox1.Location.X - 43, comboBox1.Location.Y);

				label3.Location = new Point(label3.Location.X - 43, label3.Location.Y);
				dialogTextBox1.Location = new Point(dialogTextBox1.Location.X - 43, dialogTextBox1.Location.Y);

				this.MinimumSize = new Size(this.MinimumSize.Width - 111, 275);
				this.MaximumSize = new Size(this.MaximumSize.Width - 111, 275);
				this.Size = new Size(this.Size.Width - 111, 275);
			}

			comboBox1.Items.AddRange(items);

			Rows = MDI.D.T.Tables[TableName].Select("", "VIEWIDX");
		}
		#endregion

		#region メソッド
		protected override void BeforeLoadFormSetting()
		{
			base.BeforeLoadFormSetting();

			// Minimum, maximum and current size are set to the same value, which fixes the dialog
			// size: 527 by 275 for KFUDOU_KIHON and 406 by 275 otherwise.
			Utility.FormMinimumSizeChange(this, new Size(MDI.Name == "KFUDOU_KIHON" ? 527 : 406, 275));
			Utility.FormMaximumSizeChange(this, new Size(MDI.Name == "KFUDOU_KIHON" ? 527 : 406, 275));
			Utility.FormSizeChange(this, new Size(MDI.Name == "KFUDOU_KIHON" ? 527 : 406, 275));
		}

		/// <summary>
		/// 検索項目でのイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reset first so that only the numeric items below keep IsNum set. This handler is
			// also wired to the combo's Click event.
			dialogTextBox1.IsNum = false;

			switch (comboBox1.Text)
			{
				case "受給者No.":
				case "郵便番号":
				case "支払を受ける者(郵便番号)":
					dialogTextBox1.IsNum = true;
					dialogTextBox1.Enabled = true;

					break;

				// Flag-style items ignore the typed condition because Compare checks the stored
				// value directly, so the box is cleared and disabled. Plain "区分" and "物件の種類" fall
				// to default and stay editable.
				case "提出区分：提出する":
				case "区分(地代)":
				case "区分(家賃)":
				case "区分(権利金)":
				case "区分(更新料)":
				case "区分(承諾料)":
				case "区分(名義書換料)":
				case "区分(船舶使用料)":
				case "区分(航空機賃料)":
				case "区分(礼金)":
				case "物件の種類(土地)":
				case "物件の種類(借地権)":
				case "物件の種類(建物)":
				case "物件の種類(船舶)":
				case "物件の種類(航空機)":
				case "区分(譲渡)":
				case "区分(譲受け)":
				case "区分(貸付け)":
				case "区分(借受け)":
				case "物件の種類(地役権)":
					dialogTextBox1.Text = "";
					dialogTextBox1.Enabled = false;

					break;
				default:
                    {
						dialogTextBox1.Enabled = true;

						break;
					}
			}
		}
		
		/// <summary>
		/// 検索処理
		/// </summary>
		/// <param name="_index">データテーブルのindex</param>
		/// <returns></returns>
		private bool Search(int _index)
		{
			// Stays false for an item with no case, and for any exception such as a missing column
			// or an out-of-range index, which the empty catch turns into "no match".
			bool Status = false;

			try
			{
				switch (comboBox1.Text)
				{
					case "受給者No.":
						Status = Compare(Rows[_index]["C11"].ToString());

						break;
					case "郵便番号":
					case "支払を受ける者(郵便番号)":
						// The two columns are joined before comparing. For example, "123" and
						// "4567" give "1234567", so an input typed without a separator can match.
						Status = Compare(Rows[_index]["C12"].ToString() + Rows[_index]["C13"].ToString());

						break;
					case "住所":
					case "支払を受ける者(住所)":
						Status = Compare(Rows[_index]["C14"].ToString());

						break;
					case "フリガナ":
						Status = Compare(Rows[_index]["C15"].ToString());

						break;
					// This value is not read from the current row: the row's C1 is looked up in
					// KFUDOU1 and that row's C15 is compared. If no row is found, the result is no
					// match.
					case "支払を受ける者(フリガナ)":
                        {
							DataRow row = null;
							if (GetValueFromKFUDOU(Rows[_index]["C1"].ToString(), out row))
								Status = Compare(row["C15"].ToString());

							break;
						}
					case "氏名":
					case "支払を受ける者(氏名)":
						// The name column is C16 in KFUDOU1 and C15 in the other tables.
						Status = Compare(Rows[_index][MDI.Name == "KFUDOU_KIHON" ? "C16" : "C15"].ToString());

						break;
					case "提出区分：提出する":
						Status = Compare(Rows[_index]["C16"].ToString());

						break;
					case "あっせんをした者(住所)":
						// Only SIYORY_TYOSYO and YZRIUK_TYOSYO map these columns, and any other
						// form leaves Status false.
						switch (MDI.Name)
						{
							case "SIYORY_TYOSYO":
								Status = Compare(Rows[_index]["C81"].ToString());

								break;
							case "YZRIUK_TYOSYO":
								Status = Compare(Rows[_index]["C91"].ToString());

								break;
						}

						break;
					case "あっせんをした者(氏名)":
						switch (MDI.Name)
						{
							case "SIYORY_TYOSYO":
								Status = Compare(Rows[_index]["C82"].ToString());

								break;
							case "YZRIUK_TYOSYO":
								Status = Compare(Rows[_index]["C92"].ToString());

								break;
						}

						break;
					// Same lookup as the payee furigana, but the key comes from column C2.
					case "あっせんをした者(フリガナ)":
                        {
							DataRow row = null;
							if (GetValueFromKFUDOU(Rows[_index]["C2"].ToString(), out row))
								Status = Compare(row["C15"].ToString());

							break;
						}
					case "区分":
					case "区分(地代)":
					case "区分(家賃)":
					case "区分(権利金)":
					case "区分(更新料)":
					case "区分(承諾料)":
					case "区分(名義書換料)":
					case "区分(船舶使用料)":
					case "区分(航空機賃料)":
					case "区分(礼金)":
					case "区分(譲渡)":
					case "区分(譲受け)":
					case "区分(貸付け)":
					case "区分(借受け)":

						// Tries several columns and stops at the first match. SIYORY_TYOSYO checks
						// C21, C31, C41, C51 and C61 (i from 0 to 4, step 10), and ASSENN_TYOSYO
						// checks C21 and C31.
						switch (MDI.Name)
						{
							case "SIYORY_TYOSYO":
								for (int i = 0; i <= 4; i++)
								{
									Status = Compare(Rows[_index]["C" + ((i * 10) + 21).ToString()].ToString());

									if (Status)
										break;
								}

								break;
							case "ASSENN_TYOSYO":
								for (int i = 0; i <= 1; i++)
								{
									Status = Compare(Rows[_index]["C" + ((i * 10) + 21).ToString()].ToString());

									if (Status)
										break;
								}

								break;
						}
						break;

					case "物件の種類":
					case "物件の種類(土地)":
					case "物件の種類(借地権)":
					case "物件の種類(建物)":
					case "物件の種類(船舶)":
					case "物件の種類(航空機)":
					case "物件の種類(地役権)":
						// YZRIUK_TYOSYO steps by 20 through C21, C41 and C61, and ASSENN_TYOSYO
						// checks C41 and C51.
						switch (MDI.Name)
						{
							case "YZRIUK_TYOSYO":
								for (int i = 0; i <= 2; i++)
								{
									Status = Compare(Rows[_index]["C" + ((i * 20) + 21).ToString()].ToString());

									if (Status)
										break;
								}

								break;
							case "ASSENN_TYOSYO":
								for (int i = 0; i <= 1; i++)
								{
									Status = Compare(Rows[_index]["C" + ((i * 10) + 41).ToString()].ToString());

									if (Status)
										break;
								}

								break;
						}

						break;
				}
			}
			catch { }

			return Status;
		}

		/// <summary>
		/// 検索処理
		/// </summary>
		/// <param name="value_"></param>
		/// <returns></returns>
		private bool Compare(string value_)
		{
			// Comparisons follow the current culture's rules.
			CompareInfo CI = CultureInfo.CurrentCulture.CompareInfo;
			bool Status = false;

			switch (comboBox1.Text)
			{
				case "受給者No.":
				case "住所":
				case "支払を受ける者(住所)":
				case "フリガナ":
				case "支払を受ける者(フリガナ)":
				case "氏名":
				case "支払を受ける者(氏名)":
				case "区分":
				case "物件の種類":
				case "あっせんをした者(住所)":
				case "あっせんをした者(氏名)":
				case "あっせんをした者(フリガナ)":
					// Only the emptiness test trims the input, and the search itself uses the text
					// as typed. An empty condition matches rows whose value is empty, or "0" for
					// 受給者No.
					if (dialogTextBox1.Text.Trim() != string.Empty)
					{
						string value1 = value_;
						string value2 = dialogTextBox1.Text;

						try
						{
							// Both sides are converted to wide characters with locale 1041. If
							// StrConv throws, the unconverted strings are compared instead.
							value1 = Microsoft.VisualBasic.Strings.StrConv(value_, Microsoft.VisualBasic.VbStrConv.Wide, 1041);
							value2 = Microsoft.VisualBasic.Strings.StrConv(dialogTextBox1.Text, Microsoft.VisualBasic.VbStrConv.Wide, 1041);
						}
						catch { }

						// A substring match that ignores case and width, so "abc" matches "xABCy".
						if (CI.IndexOf(value1, value2, CompareOptions.IgnoreCase | CompareOptions.IgnoreWidth) != -1)
							Status = true;
					}
					else
						Status = value_ == (comboBox1.Text == "受給者No." ? "0" : "");

					break;

				case "郵便番号":
				case "支払を受ける者(郵便番号)":
					if (dialogTextBox1.Text.Trim() != string.Empty)
					{
						// IgnoreSymbols drops symbols on both sides, so separators such as "-" in
						// the input do not block a match against the joined digits.
						if (CI.IndexOf(value_, dialogTextBox1.Text, CompareOptions.IgnoreCase | CompareOptions.IgnoreSymbols | CompareOptions.IgnoreWidth) != -1)
							Status = true;
					}
					else
						Status = value_ == "";

					break;
				
				case "提出区分：提出する":
					// The submit flag counts as set when the stored value is "0".
					if (value_ == "0")
						Status = true;

					break;

				case "区分(地代)":
				case "区分(家賃)":
				case "区分(権利金)":
				case "区分(更新料)":
				case "区分(承諾料)":
				case "区分(名義書換料)":
				case "区分(船舶使用料)":
				case "区分(航空機賃料)":
				case "区分(礼金)":
				case "区分(譲渡)":
				case "区分(譲受け)":
				case "区分(貸付け)":
				case "区分(借受け)":
					// The text inside the parentheses becomes the required exact value. For
					// example, "区分(家賃)" requires the column to equal "家賃".
					string Str = comboBox1.Text.Replace("区分(", "").Replace(")", "");

					if (value_ == Str)
						Status = true;

					break;
				case "物件の種類(土地)":
				case "物件の種類(借地権)":
				case "物件の種類(建物)":
				case "物件の種類(船舶)":
				case "物件の種類(航空機)":
				case "物件の種類(地役権)":
					string Str1 = comboBox1.Text.Replace("物件の種類(", "").Replace(")", "");

					if (value_ == Str1)
						Status = true;

					break;
			}

			return Status;
		}
		#endregion

		#region イベント
		/// <summary>
		/// 前へ検索するボタンのクリックできるイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				// Message shown when the backward search finds nothing.
				const string MessageId = "HOTEI002";

				// Does nothing until a search item is chosen.
				if (string.IsNullOrEmpty(comboBox1.Text))
					return;

				Rows = MDI.D.T.Tables[TableName].Select("", "VIEWIDX");

				// Walks upward from the row above the current one and skips rows hidden by a
				// refine. A hit selects the row by its VIEWIDX and brings the dialog back to the
				// front.
				for (int i = MDI.dataGridView1.CurrentRow.Index - 1; i >= 0; i--)
				{
					if (MDI.dataGridView1.Rows[i].Visible)
						if (Search(i))
						{
							MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);
							Activate();

							return;
						}
				}

				// After no match, each "Yes" rescans every row from the bottom. The loop repeats
				// while the answer is "Yes" and nothing matches, and any other answer ends the
				// search.
				while (MDI.D.MessageManKobetu.MessageShow(MessageId) == "Yes")
				{
					for (int i = MDI.dataGridView1.RowCount - 1; i >= 0; i--)
					{
						if (MDI.dataGridView1.Rows[i].Visible)
							if (Search(i))
							{
								MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);
								Activate();

								return;
							}
					}
				}
			}
			catch (Exception ex)
			{
                HoteiUtility.DebugMessageShow(ex.ToString());
			}
		}

		/// <summary>
		/// 次へ検索するボタンのクリックできるイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (string.IsNullOrEmpty(comboBox1.Text))
					return;

				Rows = MDI.D.T.Tables[TableName].Select("", "VIEWIDX");

				// Walks downward from the row below the current one, with the same skipping and
				// selection as the backward search.
				for (int i = MDI.dataGridView1.CurrentRow.Index + 1; i < Rows.Length; i++)
				{
					if (MDI.dataGridView1.Rows[i].Visible)
						if (Search(i))
						{
							MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);
							Activate();

							return;
						}
				}

				// Same wrap-around as the backward search, restarting from the top.
				while (MDI.D.MessageManKobetu.MessageShow("HOTEI003") == "Yes")
				{
					for (int i = 0; i < Rows.Length; i++)
					{
						if (MDI.dataGridView1.Rows[i].Visible)
							if (Search(i))
							{
								MDI.SelectReDraw((int)Rows[i]["VIEWIDX"]);
								Activate();

								return;
							}
					}
				}
			}
			catch (Exception ex)
			{
                HoteiUtility.DebugMessageShow(ex.ToString());
			}
		}

		/// <summary>
		/// 絞込表示するボタンのクリックイベント
		/// </summary>
		private void buttonRefine_Click(object sender, EventArgs e)
		{
			try
			{
				const string MessageId = "HOTEI062";

				if (string.IsNullOrEmpty(comboBox1.Text))
					return;

				Rows = MDI.D.T.Tables[TableName].Select("", "VIEWIDX");

				// Stays -1 while no row has matched.
				int FirstIndex = -1;

				// Saved because hiding rows can clear the current cell, which is restored below if
				// it becomes null.
				int SelectIndex = MDI.dataGridView1.CurrentCell.RowIndex;
				int SelectColumn = MDI.dataGridView1.CurrentCell.ColumnIndex;

				// Every row is tested, including rows hidden by a previous refine. Visibility is
				// rebuilt from the current condition rather than narrowing the earlier result, and
				// the first and last matching indexes are stored on the form as Table_KFUDOU.
				for (int i = 0; i < Rows.Length; i++)
				{
					if (Search(i))
					{
						MDI.dataGridView1.Rows[i].Visible = true;

						if (FirstIndex == -1)
						{
							FirstIndex = i;

							//変数退避
							(MDI as Table_KFUDOU).FirstIndex = i;
						}
							

						//変数退避
						(MDI as Table_KFUDOU).LastIndex = i;
					}
					else
					{
						MDI.dataGridView1.Rows[i].Visible = false;
					}
				}

				// At least one match: enables the form's refine state and moves the selection to
				// the first matching row.
				if (FirstIndex != -1)
				{
					(MDI as Table_KFUDOU).EnabledButtonRefine(true);

					if (MDI.dataGridView1.CurrentCell == null)
						MDI.dataGridView1.CurrentCell = MDI.dataGridView1[SelectColumn, FirstIndex];

					MDI.SelectReDraw((int)Rows[FirstIndex]["VIEWIDX"]);
					Activate();
				}
				else
				{
					(MDI as Table_KFUDOU).EnabledButtonRefine(false);

					// No match: by this point the loop has hidden every row. The selection returns
					// to the original row, and HOTEI062 is shown.
					if (MDI.dataGridView1.CurrentCell == null)
						MDI.dataGridView1.CurrentCell = MDI.dataGridView1[SelectColumn, SelectIndex];

					MDI.SelectReDraw((int)Rows[SelectIndex]["VIEWIDX"]);

					MDI.D.MessageManKobetu.MessageShow(MessageId);
				}
			}
			catch (Exception Ex)
			{
                HoteiUtility.DebugMessageShow(Ex.ToString());
			}
		}

		/// <summary>
		/// 閉じるボタンのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// フォームのロードイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormKFUDOUSearch_Load(object sender, EventArgs e)
		{
			try
			{
				// Failures here are ignored, which leaves the default position and an empty
				// selection.
				FormMain Main = MDI.MdiParentForm as FormMain;

				int index;

				// On the first opening, the dialog is placed at the bottom-right corner of the MDI
				// parent, clamped at 0. Later openings reuse the location saved at closing.
				if (Main.IsFirstKFUDOUSearch)
				{
					this.StartPosition = FormStartPosition.Manual;

					Form Form = ((Form)this.MDI).MdiParent;
					int left = Form.DesktopLocation.X + Form.Width - this.Width;
					int top = Form.DesktopLocation.Y + Form.Height - this.Height;

					this.DesktopLocation = new Point(left > 0 ? left : 0, top > 0 ? top : 0);
					Main.IsFirstKFUDOUSearch = false;
				}
				else
				{
					Point Lacation = Main.KFUDOUSearchLocation;
					this.DesktopLocation = new Point(Lacation.X, Lacation.Y);
				}

				CommonUtility.FormLocationAdjust(this);

				// The saved index is parsed, and -1 (no item) is used if parsing fails. The index
				// is set before the text, so a clear made by the selection handler does not erase
				// the restored text.
				comboBox1.SelectedIndex = int.TryParse(Main.GetKFUDOUSearchItem(MDI.Name)[0], out index) ? index : -1;
				dialogTextBox1.Text = Main.GetKFUDOUSearchItem(MDI.Name)[1];
			}
			catch { }
		}

		/// <summary>
		/// フォーム終了時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormKFUDOUSearch_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				FormMain Main = MDI.MdiParentForm as FormMain;
				// Saves the location and the item and text under MDI.Name, so each form restores
				// its own last search.
				Main.KFUDOUSearchLocation = new Point(this.DesktopLocation.X, this.DesktopLocation.Y);

				Main.SetKFUDOUSearchItem(MDI.Name, comboBox1.SelectedIndex, dialogTextBox1.Text);
			}
			catch { }
		}

		/// <summary>
		/// 不動産の値取得用　不動産データテーブルから値を取得する
		/// </summary>
		/// <param name="value_">VIEWIDX</param>
		/// <param name="row_">取得後のデータテーブル</param>
		/// <returns></returns>
		private bool GetValueFromKFUDOU(string value_, out DataRow row_)
		{
			row_ = null;

			// Single quotes are doubled for the filter expression and null is treated as empty. If
			// several rows match, the first is used.
			DataRow[] rows = MDI.D.T.Tables["KFUDOU1"].Select(string.Format("C1 = '{0}'", (value_ ?? string.Empty).Replace("'", "''")));

			if (rows.Length != 0)
			{
				row_ = rows[0];

				return true;
			}

			return false;
		}
		#endregion

		#region Disposeメソッド
		/// <summary>
		/// Disposes the designer container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
            {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		private System.ComponentModel.IContainer components = null;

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

		/// <summary>
		/// Designer layout for the 527 by 275 form. The constructor later shifts these positions
		/// for the narrow layout.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo Ultra = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("ヘルプを表示します", Infragistics.Win.ToolTipImage.Default, "ヘルプ", Infragistics.Win.DefaultableBoolean.Default);
			this.panel3 = new System.Windows.Forms.Panel();
			this.dialogTextBox1 = new Hand.Fendevio.Hotei37.DialogTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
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
			this.buttonCancel.Location = new System.Drawing.Point(394, 12);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "閉じる(&C)";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(283, 12);
			this.buttonOK.Text = "次へ検索(&Z)";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.TabIndex = 4;
			Ultra.ToolTipText = "ヘルプを表示します";
			Ultra.ToolTipTitle = "ヘルプ";
			this.ultraToolTipManagerBase.SetUltraToolTip(this.buttonHelp, Ultra);
			// 
			// titleLabel
			// 
			this.titleLabel.Size = new System.Drawing.Size(511, 38);
			this.titleLabel.Text = "受給者選択";
			this.titleLabel.Visible = false;
			// 
			// ultraGroupBox7
			// 
			this.ultraGroupBox7.Controls.Add(this.buttonRefine);
			this.ultraGroupBox7.Controls.Add(this.buttonPrev);
			this.ultraGroupBox7.Location = new System.Drawing.Point(0, 187);
			this.ultraGroupBox7.Size = new System.Drawing.Size(511, 50);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonOK, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonCancel, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonHelp, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonPrev, 0);
			this.ultraGroupBox7.Controls.SetChildIndex(this.buttonRefine, 0);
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
			this.panel3.TabIndex = 5;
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
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(80, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "検索条件";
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
			this.panel2.TabIndex = 4;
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
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(169, 12);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(200, 28);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			this.comboBox1.Click += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(1, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(509, 77);
			this.panel1.TabIndex = 3;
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
			// FormKFUDOUSearch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.ClientSize = new System.Drawing.Size(511, 237);
			this.MaximumSize = new System.Drawing.Size(527, 275);
			this.MinimumSize = new System.Drawing.Size(527, 275);
			this.Name = "FormKFUDOUSearch";
			this.Text = "受給者(不動産)の検索";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormKFUDOUSearch_FormClosing);
			this.Load += new System.EventHandler(this.FormKFUDOUSearch_Load);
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
    }
}
