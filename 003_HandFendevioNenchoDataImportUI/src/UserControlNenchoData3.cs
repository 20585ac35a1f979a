/*
 * Read-result page. ShowInitialPanel lists only employees that were checked on the selection page
 * and have a zip file. Each row shows one mark per declaration form in GetCyohyoList order, plus
 * an error link when EManager reports errors. CanGoNext stays on the page with message I008 unless
 * at least one listed employee has status 取込可 or 一部取込不可. Clicking the link opens DialogError for
 * that row's employee.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// ③取込可能なデータ一覧ページ（社員ごと・申告書ごとの読込結果）
    /// </summary>
    internal class UserControlNenchoData3 : UserControlNenchoDataBase
    {
        private List<SyainData> syainList = new List<SyainData>();
        private Label labelGuide;
        private DataGridView gridResult;

        internal UserControlNenchoData3(FormNenchoDataImport form_) : base(form_)
        {
            this.InitializeComponent();
            this.SetTooltip(this.buttonClose, "ダイアログを閉じます。", "キャンセル");
        }

        /// <summary>
        /// 読み込んだ社員の結果を表示します。
        /// </summary>
        internal void ShowInitialPanel(List<SyainData> syainList_)
        {
            this.syainList = syainList_;
            // Cleared first so rows do not double when returning to this page.
            this.gridResult.Rows.Clear();
            foreach (SyainData syain in this.syainList)
            {
                if (!IsLoaded(syain))
                {
                    continue;
                }
                // Four fixed cells, then seven form marks in GetCyohyoList order, then the Error
                // cell. This matches the column order built in InitializeComponent.
                List<object> values = new List<object> { syain.No, syain.Name, syain.Id, syain.Status.ToString() };
                foreach (KeyValuePair<string, Cyohyo> cyohyo in GetCyohyoList(syain))
                {
                    values.Add(GetResultMark(cyohyo.Value));
                }
                // Link text appears only for employees with errors.
                values.Add(syain.EManager.IsErr() ? "エラー内容" : "");
                int index = this.gridResult.Rows.Add(values.ToArray());
                this.gridResult.Rows[index].Tag = syain;
            }
        }

        /// <summary>
        /// 取込可能な社員が一人もいなければ進めない
        /// </summary>
        protected override bool CanGoNext()
        {
            foreach (SyainData syain in this.syainList)
            {
                // Same test as UserControlNenchoData4.IsImportable.
                if (IsLoaded(syain) && (syain.Status == SyainData.SyainListStatus.取込可 || syain.Status == SyainData.SyainListStatus.一部取込不可))
                {
                    return true;
                }
            }
            this.form.MessageMan.MessageShow("I008");
            return false;
        }

        private void gridResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks and every column except the Error link column.
            if (e.RowIndex < 0 || this.gridResult.Columns[e.ColumnIndex].Name != "Error")
            {
                return;
            }
            SyainData syain = (SyainData)this.gridResult.Rows[e.RowIndex].Tag;
            // Rows without errors open no dialog, even if their empty link cell is clicked.
            if (syain.EManager.IsErr())
            {
                using (DialogError dialog = new DialogError(syain, this.form.IsTooltipEnable))
                {
                    dialog.ShowDialog(this);
                }
            }
        }

        private void InitializeComponent()
        {
            this.labelGuide = new Label();
            this.gridResult = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).BeginInit();
            this.SuspendLayout();

            this.labelGuide.AutoSize = true;
            this.labelGuide.Location = new Point(12, 8);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Text = "読み込んだ申告書データの一覧です（○：取込可　△：要確認　×：取込不可　－：データなし）。" + Environment.NewLine
                                 + "エラーがある社員は「エラー内容」を押して内容を確認してください。";

            this.gridResult.AllowUserToAddRows = false;
            this.gridResult.AllowUserToDeleteRows = false;
            this.gridResult.ReadOnly = true;
            this.gridResult.RowHeadersVisible = false;
            this.gridResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridResult.Location = new Point(12, 52);
            this.gridResult.Name = "gridResult";
            this.gridResult.Size = new Size(984, 454);
            string[,] columns = { { "No", "No.", "80" }, { "Name", "氏名", "140" }, { "Id", "取込用ID", "110" }, { "Status", "ステータス", "100" },
                { "Fuyo", "扶養控除", "70" }, { "Kiso", "基礎控除", "70" }, { "Haigusha", "配偶者控除", "80" }, { "Tokutei", "特定親族", "70" },
                { "Shotoku", "所得金額調整", "90" }, { "Hoken", "保険料控除", "80" }, { "Jutaku", "住宅借入金", "80" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                this.gridResult.Columns.Add(new DataGridViewTextBoxColumn { Name = columns[i, 0], HeaderText = columns[i, 1], Width = int.Parse(columns[i, 2]) });
            }
            this.gridResult.Columns.Add(new DataGridViewLinkColumn { Name = "Error", HeaderText = "エラー", Width = 90 });
            this.gridResult.CellContentClick += new DataGridViewCellEventHandler(this.gridResult_CellContentClick);

            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.gridResult);
            this.Name = "UserControlNenchoData3";
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
