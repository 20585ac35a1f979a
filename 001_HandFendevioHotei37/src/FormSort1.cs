/*
 * Reorders the rows of one of three tables in the parent window's dataset (`MDI.D.T`) without
 * moving them, by rewriting each row's VIEWIDX to 1..n in the order picked here. The constructor
 * fixes which table is used, fills the item list and sizes the window. OK then runs the matching
 * sort method, turns calculation events back on, forces a recalculation, marks the data modified,
 * redraws the parent and shows a message. Only the employee table offers an extra first-level
 * grouping by 所属 (column C12). That grouping uses the list held by a FormSort1Syozoku instance,
 * which the Setting button lets the user change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// 並び順変更
	/// </summary>
	public partial class FormSort1 : FormDialogBaseHotei
	{
        /// <summary>フォームのデフォルトサイズ</summary>
        Size DefaultWindowSize;
        /// <summary>親ウィンドウ</summary>
        FormMDIBaseHotei MDI;
        /// <summary>ソート対象テーブル</summary>
		SortID SortTableID;
        /// <summary>所属選択用フォーム</summary>
        FormSort1Syozoku FormSyozoku;

        /// <summary>所属の詳細</summary>
        string[] SyozokuList = new string[] { };

		/// <summary>ソートメニューID</summary>
		public enum SortID
		{
			/// <summary>
			/// buttonOK_Click maps each value to its table: SYAIN to KSYAIN1, JUKYU to KJUKYU1 and
			/// FUDOU to KFUDOU1.
			/// </summary>
			SYAIN,      // 社員異動
			JUKYU,      // 支払
			FUDOU,      // 不動産
		}

        /// <summary>コンストラクタ</summary>
		public FormSort1()
		{
			// Leaves MDI null and SortTableID at its default SYAIN, so the sort paths need the
			// other constructor.
			InitializeComponent();
		}

        /// <summary>
        /// 並べ替えフォームの初期化
        /// </summary>
        /// <param name="MDI_">親ウインドウ</param>
        /// <param name="ID_">テーブルID</param>
		public FormSort1(FormMDIBaseHotei MDI_, SortID ID_)
		{
			InitializeComponent();
			MDI = MDI_;
			SortTableID = ID_;

            DefaultWindowSize.Height -= titleLabel.Height;
            radioButton1.Checked = true;

            //ボタンのアンカーを設定
            buttonOK.Anchor = buttonCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

            // JUKYU and FUDOU replace the designer's items, so their lists lose the leading empty
            // entry; with DropDownList, Text stays empty until the user picks an item.
            switch (ID_)
			{
				case SortID.SYAIN:
					DefaultWindowSize = new Size(375, 320);
                    // Only the employee sort offers the 所属 grouping; the Setting button stays
                    // disabled until the check box is ticked.
                    checkBoxSyozoku.Visible = buttonSyozokuSetting.Visible = true;
				  break;
				case SortID.JUKYU:
					DefaultWindowSize = new Size(315, 272);
                    checkBoxSyozoku.Visible = buttonSyozokuSetting.Visible = false;
                    this.Name = "FormSort3";
                    comboBox1.Items.Clear();
                    comboBox1.Items.AddRange(new object[] { "受給者No.", "フリガナ", "支払毎入力の自動挿入項目(号)" });
				  break;

				case SortID.FUDOU:
					DefaultWindowSize = new Size(315, 272);
                    checkBoxSyozoku.Visible = buttonSyozokuSetting.Visible = false;
                    this.Name = "FormSort4";
                    comboBox1.Items.Clear();
                    comboBox1.Items.AddRange(new object[] { "受給者No.", "フリガナ" });
				  break;
			}

            // Applies the per-table size from the switch above; BeforeLoadFormSetting applies it
            // again through the Utility helpers.
            this.MinimumSize = DefaultWindowSize;
            this.Size = DefaultWindowSize;

            // One FormSort1Syozoku is kept for the dialog's lifetime, so choices persist across
            // Setting clicks. SyozokuList is copied now, so grouping works even if the user never
            // opens that form.
            FormSyozoku = new FormSort1Syozoku(MDI);
            SyozokuList = FormSyozoku.SyozokuList;
		}
        #region 並べ替え用Column追加
        /// <summary>
        /// 並び替えに使用するカラム追加
        /// </summary>
        /// <param name="table_">対象テーブル</param>
        /// <param name="name_">カラム名</param>
        private void AddSortColumn(System.Data.DataTable table_, string name_)
        {
            try
            {
                // Adds the Int32 column only when absent, so a repeated call does nothing; any
                // exception is swallowed.
                if (table_.Columns.IndexOf(name_) == -1)
                {
                    table_.Columns.Add(name_, typeof(System.Int32));
                }
            }
            catch { }
        }
        #endregion

        #region 並び替えカラムの削除
        /// <summary>
        /// 並び替えに使用するカラムの削除
        /// </summary>
        /// <param name="table_">対象テーブル</param>
        /// <param name="name_">カラム名</param>
        private void DelSortColumn(System.Data.DataTable table_, string name_)
        {
            try
            {
                // Removes the column only when present, so calling this after a path that never
                // added it is harmless.
                if (table_.Columns.IndexOf(name_) != -1)
                {
                    table_.Columns.Remove(name_);
                }
            }
            catch { }
        }
        #endregion

        #region フォームの設定
        /// <summary>
        /// フォーム設定前に行う処理。
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();

            // Runs after the base setup so that DefaultWindowSize, set in the constructor, is the
            // size the form ends with.
            Hand.Fendevio.Lambda.Utility.FormMinimumSizeChange(this, DefaultWindowSize);
            Hand.Fendevio.Lambda.Utility.FormSizeChange(this, DefaultWindowSize);
        }
        #endregion

        #region 並べ替え
        /// <summary>
        /// 並び替え人員台帳
        /// </summary>
        private void SortKSYAIN()
        {
            // Runs when an item is chosen or grouping is ticked; with grouping and no item, each
            // group keeps its current relative order ("VIEWIDX ASC").
            if (!string.IsNullOrEmpty(this.comboBox1.Text) || checkBoxSyozoku.Checked)
            {
                const string SORTCOLUMNNAME = "SORTKEY";
                System.Data.DataTable tablesyain = MDI.D.T.Tables["KSYAIN1"];
                string strsort = string.Empty;
                try
                {
                    switch (comboBox1.Text)
                    {
                        case "社員No.":
                            strsort = "C11";
                            break;

                        case "フリガナ":
                            strsort = "C13";
                            break;

                        case "提出市町村":
                            strsort = SORTCOLUMNNAME;
                            // ソート用カラム追加
                            AddSortColumn(tablesyain, SORTCOLUMNNAME);

                            // リレーションを追加(人員台帳と被保険者台帳の)
                            MDI.D.T.Relations.Clear();
                            // Clearing drops every relation in the dataset, not just this one;
                            // they are cleared again after the sort. Passing false creates no
                            // foreign-key constraint. The parent is the KSITYO1 row whose C1
                            // equals this row's C2.
                            MDI.D.T.Relations.Add("R_KSITYO1", MDI.D.T.Tables["KSITYO1"].Columns["C1"], tablesyain.Columns["C2"], false);

                            for (int i = 0; i < tablesyain.Rows.Count; i++)
                            {
                                // C2 of 0 means no municipality and gets key 0, which sorts first
                                // ascending. A nonzero C2 with no parent row makes GetParentRow
                                // return null; the indexer then throws and the outer catch
                                // abandons the sort.
                                if ((int)tablesyain.Rows[i]["C2"] != 0)
                                {
                                    tablesyain.Rows[i][SORTCOLUMNNAME] = tablesyain.Rows[i].GetParentRow("R_KSITYO1")["VIEWIDX"];
                                }
                                else
                                {
                                    tablesyain.Rows[i][SORTCOLUMNNAME] = 0;
                                }
                            }
                            break;

                        case "入社年月日":
                            strsort = SORTCOLUMNNAME;
                            // ソート用カラム追加
                            AddSortColumn(tablesyain, SORTCOLUMNNAME);
                            for (int i = 0; i < tablesyain.Rows.Count; i++)
                            {
                                // Example: C32 "平", C25 5, C26 4, C27 1 gives 19930401. A blank
                                // era or year 0 gets 99999999 ascending or 0 descending, so such
                                // rows land last either way.
                                if (tablesyain.Rows[i]["C32"].ToString() != "" && (int)tablesyain.Rows[i]["C25"] != 0)
                                {
                                    tablesyain.Rows[i][SORTCOLUMNNAME] = GetSeirekiNyusyaYMD(tablesyain.Rows[i]["C32"].ToString(), (int)tablesyain.Rows[i]["C25"], (int)tablesyain.Rows[i]["C26"], (int)tablesyain.Rows[i]["C27"]);
                                }
                                else
                                {
                                    tablesyain.Rows[i][SORTCOLUMNNAME] = radioButton1.Checked ? 99999999 : 0;
                                }
                            }
                            break;
                    }
                    // ソート順序
                    strsort = string.Format("{0} {1}, VIEWIDX {1}", strsort, radioButton1.Checked ? "ASC" : "DESC");

                    if (comboBox1.Text == "入社年月日")
                    {
                        // For hire date the tiebreak is always ascending, so equal dates keep
                        // their previous order in both directions.
                        strsort = string.Format("{0} {1}, VIEWIDX ASC", SORTCOLUMNNAME, radioButton1.Checked ? "ASC" : "DESC");
                    }
                
                    if (string.IsNullOrEmpty(comboBox1.Text))
                    {
                        // Reached only when grouping is ticked, since an empty item without
                        // grouping skips this method.
                        strsort = "VIEWIDX ASC";
                    }

                    // 所属の並び変えかけているかどうか
                    if (!checkBoxSyozoku.Checked)
                    {
                        // An empty filter selects all rows, and numbering from 1 follows the
                        // sorted order.
                        System.Data.DataRow[] datarow = tablesyain.Select("", strsort);
                        // 順序適用
                        for (int i = 0; i < datarow.Length; i++)
                        {
                            datarow[i].BeginEdit();
                            datarow[i]["VIEWIDX"] = i + 1;
                            datarow[i].EndEdit();
                        }
                    }
                    else
                    {
                        int idx = 1;

                        // 所属順の並びに変更
                        List<string> mylist = new List<string>(SyozokuList);
                        // The empty string is appended so rows with an empty C12 are numbered
                        // after every listed group; idx runs on across groups.
                        mylist.Add("");
                        foreach (string item in mylist)
                        {
                            // Single quotes are doubled to stay valid inside the expression's
                            // string literal; a null item matches ''.
                            System.Data.DataRow[] dr = tablesyain.Select(String.Format("{0} = {1}", "C12", "'" + (item ?? string.Empty).Replace("'", "''") + "'"), strsort);
                            // 順序適用
                            for (int i = 0; i < dr.Length; i++)
                            {
                                dr[i].BeginEdit();
                                dr[i]["VIEWIDX"] = idx;

                                idx++;

                                dr[i].EndEdit();
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Rows renumbered before an exception keep their new VIEWIDX; the relation and
                    // column cleanup below still runs.
                    HoteiUtility.DebugMessageShow(ee.ToString());
                }

                // リレーションを削除
                MDI.D.T.Relations.Clear();
                // ソート用に追加したカラムを削除
                DelSortColumn(tablesyain, SORTCOLUMNNAME);
                
            }
        }
        /// <summary>
        /// 和暦の年月日を西暦に変換する
        /// </summary>
        /// <param name="gengo_">元号</param>
        /// <param name="yy_">年</param>
        /// <param name="mm_">月</param>
        /// <param name="dd_">日</param>
        /// <returns>西暦年月日</returns>
        private int GetSeirekiNyusyaYMD(string gengo_, int yy_, int mm_, int dd_)
        {
            int retval = 0;
            int year = 0;

            try
            {
                // Conversion rules: 昭 gives yy+1925, 平 gives yy+1988 and 令 gives yy+2018. Example:
                // 令 3, 12, 25 gives "2021"+"12"+"25", so 20211225.
                switch (gengo_)
                {
                    case "昭":
                        year = yy_ + 25 + 1900;
                        break;
                    case "平":
                        year = yy_ + 88 + 1900;
                        break;
                    case "令":
                        year = yy_ + 18 + 2000;
                        break;
                }

                // An unrecognised era leaves year 0, so "0"+"04"+"01" parses to 401; any failure
                // leaves the result 0.
                retval = int.Parse(year.ToString() + mm_.ToString("D2") + dd_.ToString("D2"));
            }
            catch { }

            return retval;
        }

        /// <summary>
        /// 並び替え支払
        /// </summary>
        private void SortKJUKYU()
        {
            // This sort only needs an item; there is no grouping for this table.
            if (!string.IsNullOrEmpty(this.comboBox1.Text))
            {
                System.Data.DataTable tablesyain = MDI.D.T.Tables["KJUKYU1"];
                string strsort = string.Empty;
                try
                {
                    switch (comboBox1.Text)
                    {
                        case "受給者No.":
                            strsort = "C11";
                            break;
                        case "フリガナ":
                            strsort = "C20";
                            break;
                        case "支払毎入力の自動挿入項目(号)":
                            strsort = "C16";
                            break;
                        default:
                            // An unlisted item returns without renumbering, and buttonOK_Click
                            // still recalculates and shows the message.
                            return;
                     }
                     // ソート順序
                     strsort = string.Format("{0} {1}, VIEWIDX {1}", strsort, radioButton1.Checked ? "ASC" : "DESC");

                     // Rows are numbered from 1 in the selected order, overwriting every row's
                     // VIEWIDX.
                     System.Data.DataRow[] dr = tablesyain.Select("", strsort);

                     // 順序適用
                     for (int i = 0; i < dr.Length; i++)
                     {
                         dr[i].BeginEdit();
                         dr[i]["VIEWIDX"] = i + 1;
                         dr[i].EndEdit();
                     }
                }
                catch (Exception ee)
                {
                    HoteiUtility.DebugMessageShow(ee.ToString());
                }
            }
        }

        /// <summary>
        /// 並び替え不動産
        /// </summary>
        private void SortKFUDOU()
        {
            if (!string.IsNullOrEmpty(this.comboBox1.Text))
            {
                System.Data.DataTable tablesyain = MDI.D.T.Tables["KFUDOU1"];
                string strsort = string.Empty;
                try
                {
                    switch (comboBox1.Text)
                    {
                        case "受給者No.":
                            strsort = "C11";
                            break;
                        case "フリガナ":
                            strsort = "C15";
                            break;
                        default:
                            // For this table only 受給者No. and フリガナ map to columns (C11 and C15).
                            return;
                    }
                    // ソート順序
                    strsort = string.Format("{0} {1}, VIEWIDX {1}", strsort, radioButton1.Checked ? "ASC" : "DESC");

                    // Same renumbering as the other tables: the sorted position plus one becomes
                    // VIEWIDX.
                    System.Data.DataRow[] dr = tablesyain.Select("", strsort);

                    // 順序適用
                    for (int i = 0; i < dr.Length; i++)
                    {
                        dr[i].BeginEdit();
                        dr[i]["VIEWIDX"] = i + 1;
                        dr[i].EndEdit();
                    }
                }
                catch (Exception ee)
                {
                    HoteiUtility.DebugMessageShow(ee.ToString());
                }
            }
        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// OK押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
		{
            // For read-only data nothing is sorted; the dialog just closes.
            if (!MDI.D.IsReadOnly)
            {
                try
                {
                    // Without an item or grouping nothing changes and no recalculation happens.
                    if (string.IsNullOrEmpty(comboBox1.Text) && !checkBoxSyozoku.Checked)
                    {
                        // 並べ替え項目が未指定の場合は閉じる
                        this.Close();
                    }
                    else
                    {
                        // Events stay off while VIEWIDX is rewritten row by row and are turned
                        // back on before the forced recalculation.
                        MDI.D.InvokeEvent = false;

                        switch (SortTableID)
                        {
                            case SortID.SYAIN:
                                SortKSYAIN();
                                break;

                            case SortID.JUKYU:
                                SortKJUKYU();
                                break;

                            case SortID.FUDOU:
                                SortKFUDOU();
                                break;

                            // Unreachable for the three defined IDs; any other value is treated as
                            // the payment table.
                            default:
                                SortKJUKYU();
                                break;
                        }

                        // ここで再計算
                        MDI.D.InvokeEvent = true;
                        // The first six characters of the parent's Name select what to
                        // recalculate; a shorter Name makes Substring throw, which the catch below
                        // reports.
                        MDI.D.ForcedInvokeCalculate(MDI.Name.Substring(0, 6));

                        // Modified is set after the recalculation, so the parent sees the
                        // reordering as an unsaved change.
                        MDI.D.Modified = true;
                        MDI.ReDraw();
                        MDI.D.MessageManKobetu.MessageShow("HOTEI004");

                        this.Close();
                    }
                }

                catch (Exception ee)
                {
                    HoteiUtility.DebugMessageShow(ee.ToString());
                }
                // Turns events back on even when the code above threw after turning them off.
                MDI.D.InvokeEvent = true;
            }
            // Closes for the read-only case and after an exception; a second Close after the
            // earlier one does nothing further.
            this.Close();
		}

        /// <summary>
        /// キャンセル押下。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// 選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSyozokuSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // StartButtonClick and EndButtonClick bracket the dialog; EndButtonClick still
                // runs if it throws, because the catch is empty.
                HoteiUtility.StartButtonClick(sender as Button);

                if (FormSyozoku.ShowDialog() == DialogResult.OK)
                {
                    // Only OK adopts the new list; Cancel keeps the one copied earlier.
                    SyozokuList = FormSyozoku.SyozokuList;
                }
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);
        }
        #endregion

        #region チェックボックス
        /// <summary>
        /// 所属ごとの設定ボタンを有効化する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxSyozoku_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the Setting button enabled exactly while grouping is ticked.
            buttonSyozokuSetting.Enabled = checkBoxSyozoku.Checked;
        }
        #endregion
    }
}
