/*
 * Builds a small search dialog. Its text boxes and date range become a new filter item named 検索結果
 * each time SearchFilter is read, and FormOpenBase.SearchFormShowProc uses that name to replace an
 * earlier result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// データ一覧の検索条件（名称・年分・最終更新日時）。OK で閉じたら SearchFilter に条件が入ります。
    /// </summary>
    public class FormSearch : FormBase
    {
        private TextBox textBoxName;
        private TextBox textBoxNenbun;
        /// <summary>最終更新日時の条件の領域（前年度の作業フォルダでは使わない）</summary>
        public Panel panel_LastWriteTime;
        private CheckBox checkBoxLastWriteTime;
        private DateTimePicker dateTimePickerFrom;
        private DateTimePicker dateTimePickerTo;

        public FormSearch(bool isOldWorkDirectory_)
        {
            this.InitializeComponent();
            // In the previous year's work folder the date condition is disabled, and SearchFilter
            // then leaves it out even when the box is checked.
            this.panel_LastWriteTime.Enabled = !isOldWorkDirectory_;
        }

        private void InitializeComponent()
        {
            this.textBoxName = new TextBox { Location = new Point(110, 16), Size = new Size(300, 27) };
            this.textBoxNenbun = new TextBox { Location = new Point(110, 52), Size = new Size(60, 27), ImeMode = ImeMode.Disable };
            this.checkBoxLastWriteTime = new CheckBox { Location = new Point(0, 4), AutoSize = true, Text = "最終更新日時" };
            this.dateTimePickerFrom = new DateTimePicker { Location = new Point(110, 0), Size = new Size(140, 27), Format = DateTimePickerFormat.Short };
            this.dateTimePickerTo = new DateTimePicker { Location = new Point(280, 0), Size = new Size(140, 27), Format = DateTimePickerFormat.Short };
            this.panel_LastWriteTime = new Panel { Location = new Point(12, 88), Size = new Size(430, 32) };
            this.panel_LastWriteTime.Controls.AddRange(new Control[] { this.checkBoxLastWriteTime, this.dateTimePickerFrom,
                new Label { Location = new Point(254, 4), AutoSize = true, Text = "～" }, this.dateTimePickerTo });
            Button buttonOK = new Button { Location = new Point(226, 132), Size = new Size(105, 30), Text = "検索", DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Location = new Point(337, 132), Size = new Size(105, 30), Text = "キャンセル", DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 19), AutoSize = true, Text = "名称" }, this.textBoxName,
                new Label { Location = new Point(12, 55), AutoSize = true, Text = "年分" }, this.textBoxNenbun,
                this.panel_LastWriteTime, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(454, 174);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FormSearch";
            this.Text = "データの検索";
        }

        /// <summary>入力された検索条件</summary>
        public FilterItem SearchFilter
        {
            get
            {
                FilterItem item = new FilterItem { Name = "検索結果" };
                // Blank or whitespace-only boxes add no condition, so an empty form gives an item
                // with no details; the name matches by containment and the year by equality, both
                // trimmed.
                if (this.textBoxName.Text.Trim() != "")
                {
                    item.FilterDetails.Add(new FilterDetail { Enabled = true, DataType = FilterDataType.文字型, FilterType = StringFilterType.包含, ITTagName = "X_TYOSYUGIMUSYANM", CheckString = this.textBoxName.Text.Trim() });
                }
                if (this.textBoxNenbun.Text.Trim() != "")
                {
                    item.FilterDetails.Add(new FilterDetail { Enabled = true, DataType = FilterDataType.文字型, FilterType = StringFilterType.等しい, ITTagName = "X_NENBUN", CheckString = this.textBoxNenbun.Text.Trim() });
                }
                if (this.panel_LastWriteTime.Visible && this.panel_LastWriteTime.Enabled && this.checkBoxLastWriteTime.Checked)
                {
                    // DateTo is midnight of the day after the To date, so From 4/1 and To 4/30
                    // give 4/1 00:00 to 5/1 00:00 and the whole last day is covered.
                    item.FilterDetails.Add(new FilterDetail { Enabled = true, DataType = FilterDataType.日付型, ITTagName = FilterDetail.LastWriteTimeTag,
                        DateFrom = this.dateTimePickerFrom.Value.Date, DateTo = this.dateTimePickerTo.Value.Date.AddDays(1) });
                }
                return item;
            }
        }
    }
}
