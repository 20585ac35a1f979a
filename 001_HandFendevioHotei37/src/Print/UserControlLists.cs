/*
 * Builds the target lists of the print-range dialog and its footers. UserControlRecordList
 * supplies shared helpers. AddColumns creates display columns Column1 onward. AddRow fills one row
 * whose visible check comes from the dialog's RangeItems at the same row position, and sends the
 * default flag to DefaultCheck and IsTeisyutsu. Find, Text and NonZero read the DataManager
 * tables, and a null row yields a blank or false. Each form-specific subclass picks a table and
 * its amount columns in ShowInitialPanel. The footer classes add sort-order checkboxes or a button
 * that resets the choices to the submission flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37.Print
{
    /// <summary>
    /// 範囲指定の対象の一覧（1行が1件）。行の並びは白紙印刷ダイアログが範囲指定の選択（RangeItems）を作った並びと同じにする。
    /// 列: SelectCheck（選択）、DefaultCheck（既定の選択）、IsTeisyutsu（提出の対象）、VIEWIDX、Column1～（表示）。
    /// </summary>
    public class UserControlRecordList : UserControlBase
    {
        public UserControlRecordList()
        {
        }

        public UserControlRecordList(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_)
            : base(hoteiPrintRangeDialog2_)
        {
            // The grid takes this font unless it sets its own, since Font is an ambient property.
            this.Font = new Font("メイリオ", 9.75F);
        }

        /// <summary>表示の列（Column1～）を足す</summary>
        protected void AddColumns(params string[] headers_)
        {
            for (int i = 0; i < headers_.Length; i++)
            {
                // Names follow header order, so the first header is Column1. Any header containing
                // 名 is 220 wide and others are 110: "氏名又は名称" and "市町村名" give 220, while "所属" and
                // "No." give 110.
                this.dgvTarget.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = headers_[i],
                    MinimumWidth = 20,
                    Name = "Column" + (i + 1),
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = headers_[i].IndexOf("氏名") >= 0 || headers_[i].IndexOf("名") >= 0 ? 220 : 110
                });
            }
        }

        /// <summary>1件を足す。選択は RangeItems の同じ位置から取る。</summary>
        protected void AddRow(object viewIdx_, bool default_, params object[] values_)
        {
            // The new row's index is also the position read from RangeItems, so the visible choice
            // is matched by grid position, not by VIEWIDX. Rows beyond the end of RangeItems start
            // unchecked.
            int index = this.dgvTarget.Rows.Add();
            DataGridViewRow row = this.dgvTarget.Rows[index];
            row.Cells["VIEWIDX"].Value = viewIdx_;
            bool[] range = this.hoteiPrintRangeDialog2.RangeItems;
            row.Cells["SelectCheck"].Value = index < range.Length && range[index];
            row.Cells["DefaultCheck"].Value = default_;
            // Both hidden flags get the same value. UserControlFooterSubmitter later copies
            // IsTeisyutsu into SelectCheck.
            row.Cells["IsTeisyutsu"].Value = default_;
            for (int i = 0; i < values_.Length; i++)
            {
                // Values fill Column1, Column2 and onward in argument order, so they must line up
                // with the AddColumns headers. DBNull is shown as an empty string.
                row.Cells["Column" + (i + 1)].Value = values_[i] is DBNull ? "" : values_[i];
            }
        }

        /// <summary>テーブル name_ の key_ = value_ の最初の行（なければ null）</summary>
        protected DataRow Find(string name_, string key_, object value_)
        {
            // A null or DBNull key returns null without querying, and Text then yields blanks.
            if (value_ == null || value_ is DBNull)
            {
                return null;
            }
            // The key is converted to long and formatted into a DataTable filter: Find("KSITYO1",
            // "C1", 13) selects "C1 = 13". A value that is not numeric makes Convert.ToInt64
            // throw.
            DataRow[] rows = this.dataManager.T.Tables[name_].Select(string.Format("{0} = {1}", key_, Convert.ToInt64(value_)));
            return rows.Length > 0 ? rows[0] : null;
        }

        protected static string Text(DataRow row_, string column_)
        {
            // A null row or a column the table lacks gives "" rather than an exception.
            return row_ == null || !row_.Table.Columns.Contains(column_) ? "" : row_[column_].ToString();
        }

        protected static bool NonZero(DataRow row_, params string[] columns_)
        {
            foreach (string column in columns_)
            {
                // True as soon as any listed column holds a nonzero number. If C125 is 5000 and
                // the rest are 0, the result is true. A null row, DBNull values or missing columns
                // give false.
                if (row_ != null && row_.Table.Columns.Contains(column) && !(row_[column] is DBNull) && Convert.ToDecimal(row_[column]) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 社員の一覧（年末調整の帳票）。KSYAIN1 の VIEWIDX 順に、KOBETU2 の条件 where_（空なら全員）に合う社員。
        /// </summary>
        protected void ShowSyain(string where_)
        {
            AddColumns("社員No.", "所属", "氏名", "年調区分", "退職");
            // The arrays are paired by index: the i-th sorted KOBETU row is taken to belong to the
            // i-th employee in VIEWIDX order. A shorter KOBETU array gives null for the remaining
            // employees.
            DataRow[] kobetu2 = HoteiUtility.GetSortKOBETU(this.dataManager, "2");
            DataRow[] kobetu6 = HoteiUtility.GetSortKOBETU(this.dataManager, "6");
            DataRow[] syain = this.dataManager.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
            for (int i = 0; i < syain.Length; i++)
            {
                DataRow k2 = kobetu2 != null && i < kobetu2.Length ? kobetu2[i] : null;
                // The condition is rechecked on k2's own table, narrowed to its VIEWIDX. For
                // example, where_ "C1925 = 1" with VIEWIDX 5 runs "C1925 = 1 AND VIEWIDX = 5", and
                // no match skips the employee. With a condition set, a missing k2 also skips.
                if (!string.IsNullOrEmpty(where_) && (k2 == null || k2.Table.Select(where_ + " AND VIEWIDX = " + k2["VIEWIDX"]).Length == 0))
                {
                    continue;
                }
                DataRow k6 = kobetu6 != null && i < kobetu6.Length ? kobetu6[i] : null;
                // An employee is preselected only when C401 of k2 is "0"; a missing k2 gives ""
                // and so no preselection.
                AddRow(syain[i]["VIEWIDX"], Text(k2, "C401") == "0",
                    Text(syain[i], "C11"), Text(syain[i], "C12"), Text(syain[i], "C14"),
                    HoteiUtility.GetNentyoKubun(Text(k2, "C401")), Text(k6, "C1107"));
            }
            // Column3 is the name column here.
            DisableBlankName("Column3");
        }

        /// <summary>報酬料金等の受給者の一覧。KJUKYU1 の VIEWIDX 順（HOUSYU1 はその受給者の行）。</summary>
        protected void ShowJukyu()
        {
            AddColumns("受給者No.", "氏名又は名称");
            // HOUSYU rows are paired with recipients by index. A recipient is preselected when any
            // of the six amount columns is nonzero.
            DataRow[] housyu = HoteiUtility.GetSortHOUSYU(this.dataManager);
            DataRow[] jukyu = this.dataManager.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
            for (int i = 0; i < jukyu.Length; i++)
            {
                DataRow h = housyu != null && i < housyu.Length ? housyu[i] : null;
                AddRow(jukyu[i]["VIEWIDX"], NonZero(h, "C115", "C125", "C135", "C145", "C155", "C165"),
                    Text(jukyu[i], "C11"), Text(jukyu[i], "C15"));
            }
            // Column2 is the name column for recipients.
            DisableBlankName("Column2");
        }

        /// <summary>支払調書の明細の一覧（table_ の VIEWIDX 順）。氏名は name_ が返す。</summary>
        protected void ShowDetail(string table_, Func<DataRow, string> name_, params string[] amounts_)
        {
            AddColumns("No.", "氏名又は名称");
            DataRow[] rows = this.dataManager.T.Tables[table_].Select("", "VIEWIDX");
            for (int i = 0; i < rows.Length; i++)
            {
                // No. is the 1-based position in the list, not VIEWIDX: the third row shows "3".
                // The name is produced by name_ for each row.
                AddRow(rows[i]["VIEWIDX"], NonZero(rows[i], amounts_), (i + 1).ToString(), name_(rows[i]));
            }
        }

        /// <summary>不動産の受給者（KFUDOU1、明細の C1）の氏名</summary>
        protected string FudouName(DataRow row_)
        {
            // The detail row's C1 is the recipient key in KFUDOU1, and C16 holds the name. No
            // match gives a blank.
            return Text(Find("KFUDOU1", "C1", row_["C1"]), "C16");
        }
    }

    /// <summary>年末調整の帳票（源泉控除対象配偶者の異動申告書、集計表）の社員一覧</summary>
    public class UserControlNenmatsu : UserControlRecordList
    {
        public UserControlNenmatsu(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            // An empty condition lists every employee.
            ShowSyain("");
        }
    }

    /// <summary>源泉徴収簿（退職者用）の社員一覧</summary>
    public class UserControlSKISOH_1 : UserControlRecordList
    {
        public UserControlSKISOH_1(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            // With X_NENBUN at 7 or below, only employees whose KOBETU2 C1925 is 1 are listed;
            // above 7, everyone is. For example, 7 filters and 8 lists all.
            ShowSyain(this.dataManager["X_NENBUN"].I <= 7 ? "C1925 = 1" : "");
        }
    }

    /// <summary>源泉徴収簿（現職者用）の社員一覧</summary>
    public class UserControlSKISOH_2 : UserControlRecordList
    {
        public UserControlSKISOH_2(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            // Same threshold as the other 源泉徴収簿 list, but this one keeps C1925 = 0.
            ShowSyain(this.dataManager["X_NENBUN"].I <= 7 ? "C1925 = 0" : "");
        }
    }

    /// <summary>報酬、料金、契約金及び賞金の支払調書の受給者一覧</summary>
    public class UserControlHOUSYU : UserControlRecordList
    {
        public UserControlHOUSYU(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            ShowJukyu();
        }
    }

    /// <summary>退職所得の受給者別徴収税額等一覧表の受給者一覧</summary>
    public class UserControlHITORI : UserControlRecordList
    {
        public UserControlHITORI(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            // Uses the same recipient list and default rule as UserControlHOUSYU.
            ShowJukyu();
        }
    }

    /// <summary>不動産の使用料等の支払調書の一覧</summary>
    public class UserControlSIYORY : UserControlRecordList
    {
        public UserControlSIYORY(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            // The name comes from KFUDOU1 through FudouName. Any nonzero amount among C25–C65
            // makes the row a default.
            ShowDetail("SIYORY1", FudouName, "C25", "C35", "C45", "C55", "C65");
        }
    }

    /// <summary>不動産等の譲受けの対価の支払調書の一覧</summary>
    public class UserControlYZRIUK : UserControlRecordList
    {
        public UserControlYZRIUK(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            ShowDetail("YZRIUK1", FudouName, "C30", "C50", "C70");
        }
    }

    /// <summary>不動産等の売買又は貸付けのあっせん手数料の支払調書の一覧</summary>
    public class UserControlASSENN : UserControlRecordList
    {
        public UserControlASSENN(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            ShowDetail("ASSENN1", FudouName, "C26", "C36");
        }
    }

    /// <summary>非居住者等に支払われる給与、報酬、年金及び賞金の支払調書の一覧</summary>
    public class UserControlHIKYJU : UserControlRecordList
    {
        public UserControlHIKYJU(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            // The name is taken from C15 of the detail row itself, not from a recipient table.
            ShowDetail("HIKYJU1", r => Text(r, "C15"), "C25", "C35", "C45", "C55");
        }
    }

    /// <summary>非居住者等に支払われる不動産の使用料等の支払調書の一覧</summary>
    public class UserControlHIFUDO : UserControlRecordList
    {
        public UserControlHIFUDO(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            ShowDetail("HIFUDO1", r => Text(r, "C15"), "C26", "C36", "C46", "C56", "C66");
        }
    }

    /// <summary>配当、剰余金の分配、金銭の分配及び基金利息の支払調書の一覧</summary>
    public class UserControlHAITOU : UserControlRecordList
    {
        public UserControlHAITOU(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            // A single amount column, C27, decides the default.
            ShowDetail("HAITOU1", r => Text(r, "C15"), "C27");
        }
    }

    /// <summary>退職所得に係る納入申告書（月 = ID の末尾）の市町村一覧：その月の納入額がある市町村</summary>
    public class UserControlTNONYU : UserControlRecordList
    {
        public UserControlTNONYU(HoteiPrintRangeDialog2 hoteiPrintRangeDialog2_) : base(hoteiPrintRangeDialog2_) { }

        public override void ShowInitialPanel()
        {
            AddColumns("市町村コード", "市町村名");
            // The month is the second '_'-separated part of ID; an ID whose second part is 3 gives
            // month 3.
            int month = int.Parse(this.hoteiPrintRangeDialog2.ID.Split('_')[1]);
            // The column is built as C + (month + 10) + 17. Month 3 filters "C1317 > 0" and month
            // 12 filters "C2217 > 0".
            foreach (DataRow row in this.dataManager.T.Tables["TNONYU1"].Select(string.Format("C{0}17 > 0", month + 10), "VIEWIDX"))
            {
                DataRow sityo = Find("KSITYO1", "C1", row["C2"]);
                // Every listed municipality is a default. Its code comes from C12 and its name
                // from C11 of KSITYO1, found by the row's C2.
                AddRow(row["VIEWIDX"], true, Text(sityo, "C12"), Text(sityo, "C11"));
            }
        }
    }

    /// <summary>範囲指定の下部：チェックボックスで並べ方を選ぶ</summary>
    public class UserControlFooterCheck : UserControlFooterDefault
    {
        protected PrintAction printAction;
        /// <summary>
        /// Both checkboxes are always created, even when only one is added to the panel.
        /// </summary>
        private readonly CheckBox checkBoxSyozoku = new CheckBox { AutoSize = true, Text = "所属ごとにまとめて出力する" };
        private readonly CheckBox checkBoxSityo = new CheckBox { AutoSize = true, Text = "提出先市町村ごとにまとめて出力する" };

        public UserControlFooterCheck(PrintAction printAction_, bool syozoku_, bool sityo_)
        {
            this.printAction = printAction_;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight, Padding = new Padding(4) };
            // A checkbox that is not added stays unchecked unless its property is set, so its
            // property normally reads false.
            if (syozoku_) panel.Controls.Add(this.checkBoxSyozoku);
            if (sityo_) panel.Controls.Add(this.checkBoxSityo);
            this.Controls.Add(panel);
            this.Size = new Size(700, 34);
        }

        public override bool CheckSyozoku
        {
            // Reads the checkbox directly, replacing the base field, whether or not the box is on
            // screen.
            get { return this.checkBoxSyozoku.Checked; }
            set { this.checkBoxSyozoku.Checked = value; }
        }

        public override bool CheckSityo
        {
            get { return this.checkBoxSityo.Checked; }
            set { this.checkBoxSityo.Checked = value; }
        }
    }

    /// <summary>所属ごとに並べるかを選ぶ下部</summary>
    public class UserControlFooterSyozoku : UserControlFooterCheck
    {
        public UserControlFooterSyozoku(PrintAction printAction_) : base(printAction_, true, false) { }
    }

    /// <summary>提出先市町村ごとに並べるかを選ぶ下部</summary>
    public class UserControlFooterSityo : UserControlFooterCheck
    {
        public UserControlFooterSityo(PrintAction printAction_) : base(printAction_, false, true) { }
    }

    /// <summary>提出先市町村ごと・所属ごとに並べるかを選ぶ下部</summary>
    public class UserControlFooterSityoAndSyozoku : UserControlFooterCheck
    {
        /// <summary>
        /// Shows both checkboxes in the flow panel, the department box first.
        /// </summary>
        public UserControlFooterSityoAndSyozoku(PrintAction printAction_) : base(printAction_, true, true) { }
    }

    /// <summary>支払調書の範囲指定の下部：提出の対象（IsTeisyutsu）だけを選ぶボタン</summary>
    public class UserControlFooterSubmitter : UserControlFooterDefault
    {
        /// <summary>
        /// The list whose grid this footer edits; it is separate from the dialog's own reference.
        /// </summary>
        private readonly UserControlBase list;

        public UserControlFooterSubmitter(UserControlBase list_)
        {
            this.list = list_;
            Button button = new Button { Text = "提出対象者のみ選択", Size = new Size(160, 28), Location = new Point(4, 3) };
            button.Click += (s, e) => SelectSubmitter();
            this.Controls.Add(button);
            this.Size = new Size(700, 34);
        }

        private void SelectSubmitter()
        {
            if (this.list == null || this.list.dgvTarget == null)
            {
                return;
            }
            // Commits any pending cell edit first so that it does not overwrite the values set
            // below.
            this.list.dgvTarget.EndEdit();
            foreach (DataGridViewRow row in this.list.dgvTarget.Rows)
            {
                DataGridViewDisableCheckBoxCell cell = row.Cells["SelectCheck"] as DataGridViewDisableCheckBoxCell;
                // Disabled cells, such as blank-name rows, are left as they are. Unlike the
                // header's IsSelectable, row visibility is not checked.
                if (cell == null || cell.EnabledCell)
                {
                    // Replaces every earlier choice: a row whose IsTeisyutsu is true becomes
                    // checked, and a false or non-bool flag becomes unchecked.
                    row.Cells["SelectCheck"].Value = row.Cells["IsTeisyutsu"].Value is bool && (bool)row.Cells["IsTeisyutsu"].Value;
                }
            }
        }
    }
}
