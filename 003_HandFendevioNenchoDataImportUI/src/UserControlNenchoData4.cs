/*
 * Declaration selection page. It lists only importable employees, with one checkbox per form
 * starting at column CYOHYO_COLUMN. Each checkbox maps by index to GetCyohyoList. Toggling a
 * checkbox writes Cyohyo.IsImport directly and recomputes the confirmed-state text. The 内容確認 link
 * opens DialogConfirm with dataset T and redraws the row when the dialog returns OK. The radio
 * buttons choose whether all importable employees count or only fully confirmed ones, and
 * CanGoNext checks that choice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// ④取込データの選択ページ（社員ごと・申告書ごとの取込選択と内容確認）
    /// </summary>
    internal class UserControlNenchoData4 : UserControlNenchoDataBase
    {
        /// <summary> 本体のデータセット（確認ダイアログで現在の値を表示する） </summary>
        private readonly DataSet T;
        private List<SyainData> syainList = new List<SyainData>();
        private Label labelGuide;
        private GroupBox groupBoxTarget;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonConfirmed;
        private DataGridView gridSelect;

        /// <summary> 申告書列の先頭列番号 </summary>
        private const int CYOHYO_COLUMN = 2;

        internal UserControlNenchoData4(FormNenchoDataImport form_, DataSet T_) : base(form_)
        {
            this.T = T_;
            this.InitializeComponent();
            this.SetTooltip(this.radioButtonAll, "確認状態に関わらず、すべての社員のデータを取込対象とします。", "すべての社員を取込対象とする");
            this.SetTooltip(this.radioButtonConfirmed, "ステータスが「確認完了」の社員のデータだけを取込対象とします。", "確認完了の社員だけを取込対象とする");
            this.SetTooltip(this.buttonClose, "ダイアログを閉じます。", "キャンセル");
        }

        /// <summary>
        /// すべての社員を取込対象とするか（false：確認完了の社員だけ）
        /// </summary>
        internal bool IsImportAll()
        {
            // radioButtonAll starts checked in InitializeComponent, so the default is to import
            // all employees.
            return this.radioButtonAll.Checked;
        }

        /// <summary>
        /// 取込の対象になりうる社員（読込済みで取込可・一部取込不可）
        /// </summary>
        internal static bool IsImportable(SyainData syain_)
        {
            // Used by this page's grid and CanGoNext, and by
            // UserControlNenchoData5.JudgeDataAccept.
            return IsLoaded(syain_) && (syain_.Status == SyainData.SyainListStatus.取込可 || syain_.Status == SyainData.SyainListStatus.一部取込不可);
        }

        internal void ShowInitialPanel(List<SyainData> syainList_)
        {
            this.syainList = syainList_;
            // Cleared first so rows do not double on re-entry.
            this.gridSelect.Rows.Clear();
            foreach (SyainData syain in this.syainList)
            {
                if (!IsImportable(syain))
                {
                    continue;
                }
                // Tag must be set before RefreshRow. RefreshRow's cell writes raise
                // CellValueChanged, and that handler casts the Tag and reads its forms.
                int index = this.gridSelect.Rows.Add();
                DataGridViewRow row = this.gridSelect.Rows[index];
                row.Tag = syain;
                this.RefreshRow(row);
            }
        }

        /// <summary>
        /// Copies the model into the row. It is also called after DialogConfirm returns OK, to show
        /// changes made there.
        /// </summary>
        private void RefreshRow(DataGridViewRow row_)
        {
            SyainData syain = (SyainData)row_.Tag;
            row_.Cells["No"].Value = syain.No;
            row_.Cells["Name"].Value = syain.Name;
            KeyValuePair<string, Cyohyo>[] list = GetCyohyoList(syain);
            for (int i = 0; i < list.Length; i++)
            {
                // Column index is CYOHYO_COLUMN + i; for example 保険料控除 at i = 5 is column 7.
                DataGridViewCell cell = row_.Cells[CYOHYO_COLUMN + i];
                cell.Value = list[i].Value.IsImport;
                // 読込結果がOKの申告書だけ取り込める
                cell.ReadOnly = list[i].Value.XMLResult != Cyohyo.NenchoDataResult.OK;
                // Example: a CAUTION or NG form gets a grey read-only checkbox. The checkbox still
                // shows the current IsImport value.
                cell.Style.BackColor = cell.ReadOnly ? Color.Gainsboro : Color.Empty;
            }
            row_.Cells["Confirmed"].Value = syain.IsConfirmedAll() ? "確認完了" : "未確認";
            row_.Cells["Confirm"].Value = "確認";
        }

        /// <summary>
        /// 取込対象の社員・申告書が選択されているか
        /// </summary>
        protected override bool CanGoNext()
        {
            // Employees that are not importable are skipped. In confirmed-only mode, employees
            // that are not fully confirmed are skipped too. Only Fuyo, Hoken and Jutaku make
            // existImport true, since JudgeDataAccept accepts the other forms only together with
            // Fuyo. Example: in all mode with only 基礎控除 checked, the result is I010.
            bool existTarget = false;
            bool existImport = false;
            foreach (SyainData syain in this.syainList)
            {
                if (!IsImportable(syain) || (!this.IsImportAll() && !syain.IsConfirmedAll()))
                {
                    continue;
                }
                existTarget = true;
                if (syain.Fuyo.IsImport || syain.Hoken.IsImport || syain.Jutaku.IsImport)
                {
                    existImport = true;
                }
            }
            // I009 is shown only in confirmed-only mode, when no confirmed importable employee
            // exists. In all mode with no importable employee, the next check shows I010 instead.
            if (!this.IsImportAll() && !existTarget)
            {
                this.form.MessageMan.MessageShow("I009");
                return false;
            }
            if (!existImport)
            {
                this.form.MessageMan.MessageShow("I010");
                return false;
            }
            return true;
        }

        private void gridSelect_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.gridSelect.IsCurrentCellDirty)
            {
                this.gridSelect.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void gridSelect_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The seven form columns give i from 0 to 6. Confirmed (column 9) and Confirm (column
            // 10) give 7 and 8 and are ignored.
            int i = e.ColumnIndex - CYOHYO_COLUMN;
            if (e.RowIndex < 0 || i < 0 || i >= 7)
            {
                return;
            }
            DataGridViewRow row = this.gridSelect.Rows[e.RowIndex];
            SyainData syain = (SyainData)row.Tag;
            // Indexes GetCyohyoList in the same order as the checkbox headers.
            GetCyohyoList(syain)[i].Value.IsImport = Convert.ToBoolean(row.Cells[e.ColumnIndex].Value);
            // The confirmed-state text is recomputed after each toggle.
            row.Cells["Confirmed"].Value = syain.IsConfirmedAll() ? "確認完了" : "未確認";
        }

        private void gridSelect_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || this.gridSelect.Columns[e.ColumnIndex].Name != "Confirm")
            {
                return;
            }
            DataGridViewRow row = this.gridSelect.Rows[e.RowIndex];
            // T lets the dialog show current values. The row is redrawn only when the dialog
            // returns OK.
            using (DialogConfirm dialog = new DialogConfirm((SyainData)row.Tag, this.T, this.form.IsTooltipEnable))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.RefreshRow(row);
                }
            }
        }

        /// <summary>
        /// The checkbox columns have no names and are reached by index only, so the header list
        /// below must keep GetCyohyoList order.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelGuide = new Label();
            this.groupBoxTarget = new GroupBox();
            this.radioButtonAll = new RadioButton();
            this.radioButtonConfirmed = new RadioButton();
            this.gridSelect = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelect)).BeginInit();
            this.groupBoxTarget.SuspendLayout();
            this.SuspendLayout();

            this.labelGuide.AutoSize = true;
            this.labelGuide.Location = new Point(12, 8);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Text = "取り込む申告書を選択してください。「確認」を押すと社員ごとに取込データの内容を確認できます。";

            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new Point(12, 22);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Text = "すべての社員を取込対象とする";

            this.radioButtonConfirmed.AutoSize = true;
            this.radioButtonConfirmed.Location = new Point(300, 22);
            this.radioButtonConfirmed.Name = "radioButtonConfirmed";
            this.radioButtonConfirmed.Text = "確認完了の社員だけを取込対象とする";

            this.groupBoxTarget.Controls.Add(this.radioButtonAll);
            this.groupBoxTarget.Controls.Add(this.radioButtonConfirmed);
            this.groupBoxTarget.Location = new Point(12, 32);
            this.groupBoxTarget.Name = "groupBoxTarget";
            this.groupBoxTarget.Size = new Size(700, 52);
            this.groupBoxTarget.Text = "取込対象";

            this.gridSelect.AllowUserToAddRows = false;
            this.gridSelect.AllowUserToDeleteRows = false;
            this.gridSelect.RowHeadersVisible = false;
            this.gridSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridSelect.Location = new Point(12, 92);
            this.gridSelect.Name = "gridSelect";
            this.gridSelect.Size = new Size(984, 414);
            this.gridSelect.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", HeaderText = "No.", Width = 80, ReadOnly = true });
            this.gridSelect.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", HeaderText = "氏名", Width = 140, ReadOnly = true });
            string[] cyohyo = { "扶養控除", "基礎控除", "配偶者控除", "特定親族", "所得金額調整", "保険料控除", "住宅借入金" };
            foreach (string name in cyohyo)
            {
                this.gridSelect.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = name, Width = 80 });
            }
            this.gridSelect.Columns.Add(new DataGridViewTextBoxColumn { Name = "Confirmed", HeaderText = "確認状態", Width = 90, ReadOnly = true });
            this.gridSelect.Columns.Add(new DataGridViewLinkColumn { Name = "Confirm", HeaderText = "内容確認", Width = 80 });
            this.gridSelect.CurrentCellDirtyStateChanged += new EventHandler(this.gridSelect_CurrentCellDirtyStateChanged);
            this.gridSelect.CellValueChanged += new DataGridViewCellEventHandler(this.gridSelect_CellValueChanged);
            this.gridSelect.CellContentClick += new DataGridViewCellEventHandler(this.gridSelect_CellContentClick);

            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.groupBoxTarget);
            this.Controls.Add(this.gridSelect);
            this.Name = "UserControlNenchoData4";
            this.groupBoxTarget.ResumeLayout(false);
            this.groupBoxTarget.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
