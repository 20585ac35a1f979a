/*
 * A dialog that edits the filter conditions held in a PrintRangeDetailSetting and applies them to
 * the selection check boxes of a grid. The constructor builds the layout and fills the controls
 * from the setting. On OK, buttonOK_Click writes the controls back into that same setting object.
 * It then sets the SelectCheck cell of each enabled, visible row to the result of IsTarget.
 * IsTarget checks the number range, the zero-number option, the retirement date and the department
 * flags, reading each column through Value. Cancel leaves both the setting and the grid untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Hotei37.Print
{
    /// <summary>
    /// 範囲指定の条件選択（社員No.の範囲、社員No.が0の社員、在籍者のみ、所属）。
    /// OK で条件を PrintRangeDetailSetting に残し、一覧（dgvTarget）の選択を条件に合う社員だけにする。
    /// 列は PrintRangeDetailSetting の syainNoColumn・syozokuColumn・taisyokuDateColumn。
    /// </summary>
    public class FormSyainPrintDetailSetting : FormDialogBase
    {
        private readonly DataGridView dgvTarget;
        private readonly PrintRangeDetailSetting setting;
        private readonly PrintAction printAction;

        private readonly TextBox textBoxSyainNoMin = new TextBox { Width = 100 };
        private readonly TextBox textBoxSyainNoMax = new TextBox { Width = 100 };
        private readonly CheckBox checkBoxSyainNoZero = new CheckBox { AutoSize = true, Text = "社員No.が0の社員も対象にする" };
        private readonly CheckBox checkBoxZaiseki = new CheckBox { AutoSize = true, Text = "在籍者のみ（退職者を除く）" };
        private readonly CheckedListBox listBoxSyozoku = new CheckedListBox { CheckOnClick = true, Dock = DockStyle.Fill };

        public FormSyainPrintDetailSetting(DataManager dataManager_, DataGridView dgvTarget_, PrintRangeDetailSetting printRangeDetailSetting_, PrintAction printAction_)
        {
            this.dgvTarget = dgvTarget_;
            this.setting = printRangeDetailSetting_;
            this.printAction = printAction_;

            this.SuspendLayout();
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 96, Padding = new Padding(8), FlowDirection = FlowDirection.LeftToRight };
            top.Controls.Add(new Label { AutoSize = true, Text = "社員No.", Margin = new Padding(3, 6, 3, 3) });
            top.Controls.Add(this.textBoxSyainNoMin);
            top.Controls.Add(new Label { AutoSize = true, Text = "～", Margin = new Padding(3, 6, 3, 3) });
            top.Controls.Add(this.textBoxSyainNoMax);
            // The flow breaks after the max box, so the two check boxes go on the next row.
            top.SetFlowBreak(this.textBoxSyainNoMax, true);
            top.Controls.Add(this.checkBoxSyainNoZero);
            top.Controls.Add(this.checkBoxZaiseki);
            GroupBox groupSyozoku = new GroupBox { Dock = DockStyle.Fill, Text = "所属" };
            groupSyozoku.Controls.Add(this.listBoxSyozoku);
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 46 };
            // DialogResult closes the form only after Click has run, so the grid is already
            // filtered when the dialog returns OK.
            Button buttonOK = new Button { Text = "&OK", DialogResult = DialogResult.OK, Size = new Size(100, 30), Location = new Point(220, 8) };
            Button buttonCancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Size = new Size(100, 30), Location = new Point(328, 8) };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            bottom.Controls.Add(buttonOK);
            bottom.Controls.Add(buttonCancel);
            // The Fill group box is added first, so it is docked last and takes only the space
            // that top and bottom leave.
            this.Controls.Add(groupSyozoku);
            this.Controls.Add(bottom);
            this.Controls.Add(top);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(440, 400);
            this.Name = "FormSyainPrintDetailSetting";
            this.Text = "条件選択";
            this.ResumeLayout(false);

            this.textBoxSyainNoMin.Text = this.setting.SyainNoMin;
            this.textBoxSyainNoMax.Text = this.setting.SyainNoMax;
            this.checkBoxSyainNoZero.Checked = this.setting.IsPrintSyainNoZero;
            this.checkBoxZaiseki.Checked = this.setting.IsPrintZaisekiSyainOnly;
            // The items keep the setting's order and checked state, and their keys are the strings
            // looked up again on OK.
            foreach (KeyValuePair<string, bool> syozoku in this.setting.SyozokuList)
            {
                this.listBoxSyozoku.Items.Add(syozoku.Key, syozoku.Value);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The trimmed text is stored back into the setting, so the next opening shows it
            // trimmed.
            this.setting.SyainNoMin = this.textBoxSyainNoMin.Text.Trim();
            this.setting.SyainNoMax = this.textBoxSyainNoMax.Text.Trim();
            this.setting.IsPrintSyainNoZero = this.checkBoxSyainNoZero.Checked;
            this.setting.IsPrintZaisekiSyainOnly = this.checkBoxZaiseki.Checked;
            for (int i = 0; i < this.listBoxSyozoku.Items.Count; i++)
            {
                // Writes back by key, so each department already in SyozokuList gets its new
                // checked state.
                this.setting.SyozokuList[(string)this.listBoxSyozoku.Items[i]] = this.listBoxSyozoku.GetItemChecked(i);
            }

            decimal min, max;
            // An empty or non-numeric bound leaves that side open: min '100' with max '' selects
            // every number from 100 up.
            bool hasMin = decimal.TryParse(this.setting.SyainNoMin, out min);
            bool hasMax = decimal.TryParse(this.setting.SyainNoMax, out max);
            // Commits any pending cell edit, so an open edit cannot overwrite the values written
            // below.
            this.dgvTarget.EndEdit();
            foreach (DataGridViewRow row in this.dgvTarget.Rows)
            {
                DataGridViewDisableCheckBoxCell cell = row.Cells["SelectCheck"] as DataGridViewDisableCheckBoxCell;
                // Rows whose check cell is disabled or hidden keep their current value; rows
                // without this cell type are still set.
                if (cell != null && (!cell.EnabledCell || !cell.VisibleCell))
                {
                    continue;
                }
                // Every other row is set to true or false, so rows that fail the conditions become
                // unchecked.
                row.Cells["SelectCheck"].Value = IsTarget(row, hasMin, min, hasMax, max);
            }
        }

        /// <summary>条件に合う社員か</summary>
        private bool IsTarget(DataGridViewRow row_, bool hasMin_, decimal min_, bool hasMax_, decimal max_)
        {
            decimal no;
            string noText = Value(row_, this.setting.syainNoColumn);
            // A number that does not parse skips both number checks, so such a row can still
            // match.
            if (decimal.TryParse(noText, out no))
            {
                // Number 0 depends only on the zero option and never on the range, so with range
                // 1–50 a 0 is still kept when the option is checked.
                if (no == 0 && !this.setting.IsPrintSyainNoZero) return false;
                // Both bounds are inclusive: with 10–20, both 10 and 20 match, but 21 does not.
                if (no != 0 && ((hasMin_ && no < min_) || (hasMax_ && no > max_))) return false;
            }
            // Any non-blank retirement date counts as retired.
            if (this.setting.IsPrintZaisekiSyainOnly && Value(row_, this.setting.taisyokuDateColumn).Trim().Length > 0)
            {
                return false;
            }
            string syozoku = Value(row_, this.setting.syozokuColumn);
            bool selected;
            // An empty department is looked up as "(所属なし)"; a department missing from SyozokuList
            // is never excluded, only one that is present and unchecked.
            if (this.setting.SyozokuList.TryGetValue(syozoku.Length == 0 ? "(所属なし)" : syozoku, out selected) && !selected)
            {
                return false;
            }
            return true;
        }

        private static string Value(DataGridViewRow row_, string column_)
        {
            // A missing or unset column name reads as empty, which turns off the checks that use
            // it: no number check, no retirement exclusion, and the department is looked up as
            // "(所属なし)".
            if (string.IsNullOrEmpty(column_) || !row_.DataGridView.Columns.Contains(column_))
            {
                return "";
            }
            // A null cell value reads as an empty string.
            return Convert.ToString(row_.Cells[column_].Value) ?? "";
        }
    }
}
