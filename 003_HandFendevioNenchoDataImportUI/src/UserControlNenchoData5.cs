/*
 * Final confirmation page. ShowInitialPanel first runs JudgeDataAccept, which rewrites every
 * employee's DataAcceptJudge from the IsImport flags. It then lists only employees with
 * IsDataAccept set, with ○ for each accepted form. CanGoNext stays on the page with I010 when no
 * employee is accepted. Otherwise it moves on only if message I012 returns "OK".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// ⑤取込データの確認ページ（取り込む社員・申告書を決めて表示する）
    /// </summary>
    internal class UserControlNenchoData5 : UserControlNenchoDataBase
    {
        private List<SyainData> syainList = new List<SyainData>();
        private Label labelGuide;
        private DataGridView gridAccept;

        internal UserControlNenchoData5(FormNenchoDataImport form_) : base(form_)
        {
            this.InitializeComponent();
            this.SetTooltip(this.buttonNext, "表示されている内容で取込を開始します。", "次へ");
            this.SetTooltip(this.buttonClose, "ダイアログを閉じます。", "キャンセル");
        }

        /// <summary>
        /// 社員ごとのデータ受入れ可否を決めます。
        /// 取込対象の社員（読込済みで取込可・一部取込不可、確認完了の社員だけを取り込む場合は確認完了の社員）について、
        /// 取込を選択した申告書を受け入れます。基礎控除・配偶者控除・所得金額調整控除・特定親族特別控除は
        /// 扶養控除申告書と一緒に取り込み、配偶者控除は基礎控除申告書も取り込む場合だけ受け入れます。
        /// </summary>
        internal static void JudgeDataAccept(List<SyainData> syainList_, bool isImportAll_)
        {
            // Clear is called before the skip test, so a skipped employee keeps only the cleared
            // judgement and nothing from an earlier visit.
            foreach (SyainData syain in syainList_)
            {
                DataAcceptJudgement judge = syain.DataAcceptJudge;
                judge.Clear();
                if (!UserControlNenchoData4.IsImportable(syain) || (!isImportAll_ && !syain.IsConfirmedAll()))
                {
                    continue;
                }
                judge.IsFuyoAccept = syain.Fuyo.IsImport;
                // Forms are chained. Example: Fuyo unchecked with Kiso checked gives Kiso false
                // and Haigusha false. Fuyo and Kiso checked with Haigusha checked gives all three
                // true. Fuyo checked, Kiso unchecked and Haigusha checked leaves Haigusha false.
                judge.IsKisoAccept = judge.IsFuyoAccept && syain.Kiso.IsImport;
                judge.IsHaigushaAccept = judge.IsKisoAccept && syain.Haigusha.IsImport;
                judge.IsShotokuAccept = judge.IsFuyoAccept && syain.Shotoku.IsImport;
                judge.IsTokuteiAccept = judge.IsFuyoAccept && syain.Tokutei.IsImport;
                judge.IsHokenAccept = syain.Hoken.IsImport;
                judge.IsJutakuAccept = syain.Jutaku.IsImport;
                // Kiso, Haigusha, Shotoku and Tokutei cannot be true without Fuyo. So these three
                // flags decide whether the employee has anything to import.
                judge.IsDataAccept = judge.IsFuyoAccept || judge.IsHokenAccept || judge.IsJutakuAccept;
            }
        }

        /// <summary>
        /// 取り込む内容を決めて表示します。
        /// </summary>
        /// <param name="syainList_">社員リスト</param>
        /// <param name="isImportAll_">すべての社員を取込対象とするか（false：確認完了の社員だけ）</param>
        internal void ShowInitialPanel(List<SyainData> syainList_, bool isImportAll_)
        {
            this.syainList = syainList_;
            // Must run before the grid is built and before CanGoNext, which both read
            // DataAcceptJudge.
            JudgeDataAccept(this.syainList, isImportAll_);
            this.gridAccept.Rows.Clear();
            foreach (SyainData syain in this.syainList)
            {
                DataAcceptJudgement j = syain.DataAcceptJudge;
                if (!j.IsDataAccept)
                {
                    continue;
                }
                // Values follow the column order, including Tokutei before Shotoku.
                this.gridAccept.Rows.Add(syain.No, syain.Name, syain.Id,
                    Mark(j.IsFuyoAccept), Mark(j.IsKisoAccept), Mark(j.IsHaigushaAccept), Mark(j.IsTokuteiAccept),
                    Mark(j.IsShotokuAccept), Mark(j.IsHokenAccept), Mark(j.IsJutakuAccept));
            }
        }

        private static string Mark(bool accept_)
        {
            return accept_ ? "○" : "";
        }

        /// <summary>
        /// 取り込むデータがあれば、取込開始の確認をする
        /// </summary>
        protected override bool CanGoNext()
        {
            bool exist = false;
            foreach (SyainData syain in this.syainList)
            {
                // Scans every employee; any single accepted employee is enough.
                exist |= syain.DataAcceptJudge.IsDataAccept;
            }
            if (!exist)
            {
                this.form.MessageMan.MessageShow("I010");
                return false;
            }
            // Proceeds only when the confirmation message returns the string "OK".
            return this.form.MessageMan.MessageShow("I012") == "OK";
        }

        private void InitializeComponent()
        {
            this.labelGuide = new Label();
            this.gridAccept = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccept)).BeginInit();
            this.SuspendLayout();

            this.labelGuide.AutoSize = true;
            this.labelGuide.Location = new Point(12, 8);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Text = "以下の社員の申告書データ（○）を取り込みます。" + Environment.NewLine
                                 + "内容を確認し、「次へ」を押してください。";

            this.gridAccept.AllowUserToAddRows = false;
            this.gridAccept.AllowUserToDeleteRows = false;
            this.gridAccept.ReadOnly = true;
            this.gridAccept.RowHeadersVisible = false;
            this.gridAccept.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridAccept.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridAccept.Location = new Point(12, 52);
            this.gridAccept.Name = "gridAccept";
            this.gridAccept.Size = new Size(984, 454);
            string[,] columns = { { "No.", "80" }, { "氏名", "140" }, { "取込用ID", "110" }, { "扶養控除", "80" }, { "基礎控除", "80" },
                { "配偶者控除", "80" }, { "特定親族", "80" }, { "所得金額調整", "90" }, { "保険料控除", "80" }, { "住宅借入金", "80" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                this.gridAccept.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = columns[i, 0], Width = int.Parse(columns[i, 1]) });
            }

            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.gridAccept);
            this.Name = "UserControlNenchoData5";
            ((System.ComponentModel.ISupportInitialize)(this.gridAccept)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
