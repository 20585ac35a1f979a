/*
 * Employee selection page of the import wizard. ShowInitialPanel receives the caller's SyainData
 * list and can reset each employee's Selected flag. FillGrid then writes one grid row per employee
 * and tags the row with its SyainData. Checkbox edits reach SyainData.Selected through the
 * dirty-state commit and CellValueChanged handlers, and the select-all and clear-all buttons
 * update both the object and the cell. Only employees with a zip file name can be checked; other
 * rows are read-only and greyed. Later pages read these Selected flags through IsLoaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// ②社員の選択ページ
    /// </summary>
    internal class UserControlNenchoData2 : UserControlNenchoDataBase
    {
        /// <summary>
        /// Replaced by the caller's list in ShowInitialPanel, so Selected changes land on the
        /// caller's SyainData objects.
        /// </summary>
        private List<SyainData> syainList = new List<SyainData>();
        private Label labelGuide;
        private DataGridView gridSyain;
        private Button buttonSelectAll;
        private Button buttonClearAll;

        internal UserControlNenchoData2(FormNenchoDataImport form_) : base(form_)
        {
            this.InitializeComponent();
            this.SetTooltip(this.buttonSelectAll, "取込可能な社員をすべて選択します。", "すべて選択");
            this.SetTooltip(this.buttonClearAll, "すべての社員の選択を解除します。", "すべて解除");
            this.SetTooltip(this.buttonClose, "ダイアログを閉じます。", "キャンセル");
        }

        /// <summary>
        /// 社員一覧を表示します。
        /// </summary>
        /// <param name="syainList_">社員リスト</param>
        /// <param name="folderPath_">選択されたフォルダ</param>
        /// <param name="isNext_">前のページから進んできた場合 true（選択状態を初期化する）</param>
        internal void ShowInitialPanel(List<SyainData> syainList_, string folderPath_, bool isNext_)
        {
            this.syainList = syainList_;
            this.labelGuide.Text = "フォルダ：" + folderPath_ + Environment.NewLine
                                 + "データ取込を行う社員を選択し、「次へ」を押してください。";
            // Coming back with isNext_ false keeps the user's earlier Selected choices instead of
            // resetting them.
            if (isNext_)
            {
                // 新しく一覧を作った場合は取込可の社員を選択状態にする
                foreach (SyainData syain in this.syainList)
                {
                    // With a zip and status 取込可 this gives true; with a zip but 取込不可 it gives
                    // false; with no zip it is false whatever the status.
                    syain.Selected = IsSelectable(syain) && syain.Status == SyainData.SyainListStatus.取込可;
                }
            }
            this.FillGrid();
        }

        /// <summary>
        /// zipファイルがある社員だけ選択できる
        /// </summary>
        private static bool IsSelectable(SyainData syain_)
        {
            // A null or empty zip name decides the read-only checkbox, the grey row, the skip in
            // SetAll and the password branch of GetBiko.
            return !string.IsNullOrEmpty(syain_.ZipFileName);
        }

        /// <summary>
        /// 取込不可・データなしの理由
        /// </summary>
        private static string GetBiko(SyainData syain_)
        {
            // The checks run in priority order and the first match wins. An employee missing from
            // the table gets only the first message, even if the later conditions also hold.
            if (!syain_.IsExistSyainTable)
            {
                return "社員情報に登録されていない取込用IDです";
            }
            // KaiseiMaeSeido set to true gives this message even for a 甲欄 employee.
            if (syain_.NenchoKbn != SyainData.NenchoKubun.甲欄 || syain_.KaiseiMaeSeido)
            {
                return "年調区分が「甲欄」の社員ではないため取込できません";
            }
            if (string.IsNullOrEmpty(syain_.Id))
            {
                return "取込用IDが登録されていません";
            }
            // Applies only when the status is 取込不可, a zip exists and no password is set.
            if (syain_.Status == SyainData.SyainListStatus.取込不可 && IsSelectable(syain_) && string.IsNullOrEmpty(syain_.Pass))
            {
                return "取込パスワードが登録されていません";
            }
            // Otherwise the EManager error text is used, with line breaks turned into spaces so it
            // fits one grid cell.
            return syain_.EManager.GetErrMsg().Replace(Environment.NewLine, " ");
        }

        private void FillGrid()
        {
            // Clearing first stops rows from doubling when the page is shown again.
            this.gridSyain.Rows.Clear();
            foreach (SyainData syain in this.syainList)
            {
                // Argument order must match the column order built in InitializeComponent. The
                // NenchoKbn cell is blank for employees missing from the table, and only the file
                // name part of the zip path is shown. Adding the row raises CellValueChanged
                // before Tag is set.
                int index = this.gridSyain.Rows.Add(syain.Selected, syain.No, syain.Name, syain.Kana, syain.Id,
                    syain.IsExistSyainTable ? syain.GetNenchoKbnDisplayName() : "", syain.Status.ToString(),
                    Path.GetFileName(syain.ZipFileName), GetBiko(syain));
                DataGridViewRow row = this.gridSyain.Rows[index];
                // The Tag links the row back to its SyainData for SetAll and the CellValueChanged
                // handler.
                row.Tag = syain;
                // Column 0 is the only editable column, because every text column is ReadOnly.
                row.Cells[0].ReadOnly = !IsSelectable(syain);
                if (!IsSelectable(syain))
                {
                    row.DefaultCellStyle.BackColor = Color.Gainsboro;
                }
            }
        }

        /// <summary>
        /// Writes both the model and the cell. Setting the cell raises CellValueChanged, which
        /// stores the same value again. Rows without a zip are left unchanged.
        /// </summary>
        private void SetAll(bool selected_)
        {
            foreach (DataGridViewRow row in this.gridSyain.Rows)
            {
                SyainData syain = (SyainData)row.Tag;
                if (IsSelectable(syain))
                {
                    syain.Selected = selected_;
                    row.Cells[0].Value = selected_;
                }
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            this.SetAll(true);
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            this.SetAll(false);
        }

        /// <summary>
        /// A checkbox edit stays dirty until committed. Committing at once makes CellValueChanged
        /// fire on each click rather than when the cell loses focus.
        /// </summary>
        private void gridSyain_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.gridSyain.IsCurrentCellDirty)
            {
                this.gridSyain.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Skips the header row (index -1) and every column but the checkbox.
        /// </summary>
        private void gridSyain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // 行を追加している間（Tag を付ける前）にも呼ばれる
            if (e.RowIndex >= 0 && e.ColumnIndex == 0 && this.gridSyain.Rows[e.RowIndex].Tag != null)
            {
                DataGridViewRow row = this.gridSyain.Rows[e.RowIndex];
                ((SyainData)row.Tag).Selected = Convert.ToBoolean(row.Cells[0].Value);
            }
        }

        /// <summary>
        /// Column 0 is the checkbox column. Each entry of the following table is {name, header,
        /// width} for a read-only text column.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGuide = new Label();
            this.gridSyain = new DataGridView();
            this.buttonSelectAll = new Button();
            this.buttonClearAll = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridSyain)).BeginInit();
            this.SuspendLayout();

            this.labelGuide.AutoSize = true;
            this.labelGuide.Location = new Point(12, 8);
            this.labelGuide.Name = "labelGuide";

            this.buttonSelectAll.Location = new Point(12, 52);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new Size(105, 28);
            this.buttonSelectAll.Text = "すべて選択(&A)";
            this.buttonSelectAll.Click += new EventHandler(this.buttonSelectAll_Click);

            this.buttonClearAll.Location = new Point(123, 52);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new Size(105, 28);
            this.buttonClearAll.Text = "すべて解除(&C)";
            this.buttonClearAll.Click += new EventHandler(this.buttonClearAll_Click);

            this.gridSyain.AllowUserToAddRows = false;
            this.gridSyain.AllowUserToDeleteRows = false;
            this.gridSyain.RowHeadersVisible = false;
            this.gridSyain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridSyain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridSyain.Location = new Point(12, 86);
            this.gridSyain.Name = "gridSyain";
            this.gridSyain.Size = new Size(984, 420);
            this.gridSyain.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Selected", HeaderText = "選択", Width = 50 });
            string[,] columns = {
                { "No", "No.", "80" }, { "Name", "氏名", "140" }, { "Kana", "フリガナ", "140" }, { "Id", "取込用ID", "110" },
                { "NenchoKbn", "年調区分", "90" }, { "Status", "ステータス", "90" }, { "ZipFileName", "ファイル名", "150" }, { "Biko", "備考", "300" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                this.gridSyain.Columns.Add(new DataGridViewTextBoxColumn { Name = columns[i, 0], HeaderText = columns[i, 1], Width = int.Parse(columns[i, 2]), ReadOnly = true });
            }
            this.gridSyain.CurrentCellDirtyStateChanged += new EventHandler(this.gridSyain_CurrentCellDirtyStateChanged);
            this.gridSyain.CellValueChanged += new DataGridViewCellEventHandler(this.gridSyain_CellValueChanged);

            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.buttonClearAll);
            this.Controls.Add(this.gridSyain);
            this.Name = "UserControlNenchoData2";
            ((System.ComponentModel.ISupportInitialize)(this.gridSyain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
