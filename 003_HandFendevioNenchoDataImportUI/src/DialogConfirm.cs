/*
 * Shows one employee's imported data for review and records which declaration forms to import. The
 * constructor fills three views from the SyainData. The first is a checkable list of forms from
 * UserControlNenchoDataBase.GetCyohyoList. The second pairs each imported key and value with the
 * value currently held in the DataSet. The third is a notes box listing items dropped, truncated
 * or logged during import, followed by the error manager's message. GetCurrentValue maps each
 * import key to a table, row and column of that DataSet. On 確認完了, buttonOK_Click walks
 * GetCyohyoList again and copies each row's checkbox back by row index, so both calls must return
 * the forms in the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Hand.Fendevio.NenchoDataImport.UI
{
    /// <summary>
    /// 社員ごとの取込データの内容確認ダイアログ。「確認完了」で申告書の取込選択を反映し、確認済みにする
    /// </summary>
    internal class DialogConfirm : Form
    {
        /// <summary>
        /// Source of every displayed value; its forms get IsImport and IsConfirmed updated on 確認完了.
        /// </summary>
        private readonly SyainData syain;
        /// <summary>
        /// Data set read by GetCurrentValue through tables named KSYAIN&lt;n&gt; or
        /// KOBETU&lt;n&gt;; when it is null, every current value shows as empty.
        /// </summary>
        private readonly DataSet T;
        private Label labelSyain;
        private DataGridView gridCyohyo;
        private DataGridView gridData;
        private TextBox textBoxNote;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonHelp;

        internal DialogConfirm(SyainData syain_, DataSet T_, bool isTooltipEnable_)
        {
            this.syain = syain_;
            this.T = T_;
            this.InitializeComponent();
            if (isTooltipEnable_)
            {
                ToolTip tip = new ToolTip();
                tip.SetToolTip(this.buttonOK, "選択した申告書を取込対象とし、この社員を確認完了にします。");
                tip.SetToolTip(this.buttonHelp, "このダイアログのヘルプを表示します。");
            }
            this.labelSyain.Text = "No." + syain_.No + "　" + syain_.Name + "（取込用ID：" + syain_.Id + "）";

            foreach (KeyValuePair<string, Cyohyo> cyohyo in UserControlNenchoDataBase.GetCyohyoList(syain_))
            {
                // Cell order matches the columns built in InitializeComponent: checkbox, form
                // name, result mark, then the current and previous submission dates; the returned
                // index is the row just added.
                int index = this.gridCyohyo.Rows.Add(cyohyo.Value.IsImport, cyohyo.Key, UserControlNenchoDataBase.GetResultMark(cyohyo.Value),
                    cyohyo.Value.CurrentTeisyutsuDate, cyohyo.Value.BeforeTeisyutsuDate);
                // The checkbox stays editable only for forms whose XML result is OK, so a form
                // that failed to read cannot be ticked here.
                this.gridCyohyo.Rows[index].Cells[0].ReadOnly = cyohyo.Value.XMLResult != Cyohyo.NenchoDataResult.OK;
            }

            List<string> keys = new List<string>(syain_.Data.Keys);
            // Ordinal sort orders keys by character code rather than culture, so
            // "KARI_KOBETU_D_10_C5" sorts before "KARI_KOBETU_D_2_C5".
            keys.Sort(string.CompareOrdinal);
            foreach (string key in keys)
            {
                this.gridData.Rows.Add(key, syain_.Data[key], this.GetCurrentValue(key));
            }

            List<string> notes = new List<string>();
            foreach (string s in syain_.ExcessFamily) { notes.Add("扶養親族の取込人数超過のため未取込：" + s); }
            foreach (string s in syain_.ExcessSeverancePayFamily) { notes.Add("退職手当等を有する配偶者・扶養親族の取込人数超過のため未取込：" + s); }
            // For existing family entries missing from the import, shows the imported value under
            // that key when there is one, otherwise the key itself.
            foreach (string s in syain_.NotFoundFuyo) { notes.Add("取込データに存在しない既存の家族情報：" + (syain_.Data.ContainsKey(s) ? syain_.Data[s] : s)); }
            foreach (KeyValuePair<string, string> s in syain_.ExcessString) { notes.Add("文字数超過部分を削除：" + s.Key + "　" + s.Value); }
            foreach (TokuteiExcess s in syain_.tokuteiExcesses) { notes.Add("文字数超過部分を削除：" + s.Name + "　" + s.Text); }
            foreach (string s in syain_.TokuteiOverMeisai) { notes.Add("特定親族の取込人数超過のため未取込：" + s); }
            foreach (string s in syain_.HokenMeisaiLog) { notes.Add("保険料控除：" + s); }
            foreach (string s in syain_.ExcessMeisai) { notes.Add("明細超過：" + s); }
            string err = syain_.EManager.GetErrMsg();
            // Notes appear one per line; the error text is appended on its own line only when
            // GetErrMsg returns a non-empty string.
            this.textBoxNote.Text = string.Join(Environment.NewLine, notes) + (err != "" ? Environment.NewLine + err : "");
        }

        /// <summary>
        /// 取込データのキー（KARI_表_D_n_C列）が指す本体データの現在の値
        /// </summary>
        private string GetCurrentValue(string key_)
        {
            try
            {
                // Group 1 picks the table family, group 2 its number and group 3 the column; e.g.
                // "KARI_KSYAIN_D_1_C12" reads column C12 of table KSYAIN1.
                Match m = Regex.Match(key_, @"^KARI_(KSYAIN|KOBETU)_D_(\d+)_C(\d+)$");
                if (!m.Success || this.T == null)
                {
                    return "";
                }
                int n = int.Parse(m.Groups[2].Value);
                int col = int.Parse(m.Groups[3].Value);
                DataTable table = this.T.Tables[m.Groups[1].Value + n];
                // The employee's row is found by C1 in KSYAIN tables and by VIEWIDX in KOBETU
                // tables, both compared with syain.C1.
                string filter = (m.Groups[1].Value == "KSYAIN" ? "C1 = " : "VIEWIDX = ") + this.syain.C1;
                // Only KOBETU2 column numbers are remapped. C423 and C424 become C1960 and C1961.
                // C443 and C444, offsets 2 and 3 in a 20-column block from 441, become C1980 and
                // C1981, and C463 becomes C2000. C11539 becomes C1539. C1745, C1746 and C1775
                // become C2171, C2172 and C2201. C1906 and C1907 become C2271 and C2272.
                if (m.Groups[1].Value == "KOBETU" && n == 2)
                {
                    // 取込時と同じ列の付け替え（生年月日の元号・年など）
                    if (col == 423 || col == 424) { col += 1960 - 423; }
                    else if (441 <= col && col < 641 && ((col - 441) % 20 == 2 || (col - 441) % 20 == 3)) { col += 1980 - 443; }
                    else if (11539 <= col) { col -= 10000; }
                    else if (1745 <= col && col < 1865 && ((col - 1745) % 30 == 0 || (col - 1745) % 30 == 1)) { col += 2171 - 1745; }
                    else if (col == 1906 || col == 1907) { col += 2271 - 1906; }
                }
                // A table name the DataSet does not hold gives null here, so a missing table or
                // column yields an empty value instead of an exception.
                if (table == null || !table.Columns.Contains("C" + col))
                {
                    return "";
                }
                DataRow[] rows = table.Select(filter);
                // When several rows match the filter only the first is shown; no match gives an
                // empty string.
                return rows.Length > 0 ? rows[0]["C" + col].ToString() : "";
            }
            catch (Exception)
            {
                // Any other failure, such as a number too large for int.Parse or a filter Select
                // cannot evaluate, also shows as empty, so one bad key never stops the dialog from
                // opening.
                return "";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Row i of gridCyohyo was added from element i of this same list in the constructor,
            // which is what pairs each checkbox with its form.
            KeyValuePair<string, Cyohyo>[] list = UserControlNenchoDataBase.GetCyohyoList(this.syain);
            for (int i = 0; i < list.Length; i++)
            {
                list[i].Value.IsImport = Convert.ToBoolean(this.gridCyohyo.Rows[i].Cells[0].Value);
                // Every listed form is marked confirmed, including those whose checkbox was
                // read-only.
                list[i].Value.IsConfirmed = Infragistics.Win.DefaultableBoolean.True;
            }
            // Setting DialogResult closes the modal dialog and reports OK to the caller; キャンセル
            // carries DialogResult.Cancel and leaves the forms untouched.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            NenchoDataImportHelp.HelpMain(this.Name);
        }

        private void DialogConfirm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so F1 reaches the form even while a grid or button has focus.
            if (e.KeyCode == Keys.F1)
            {
                NenchoDataImportHelp.HelpMain(this.Name);
            }
        }

        private void gridCyohyo_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox cell edit otherwise stays uncommitted until the cell loses focus;
            // committing at once keeps Cells[0].Value current when 確認完了 is clicked.
            if (this.gridCyohyo.IsCurrentCellDirty)
            {
                this.gridCyohyo.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void InitializeComponent()
        {
            this.labelSyain = new Label();
            this.gridCyohyo = new DataGridView();
            this.gridData = new DataGridView();
            this.textBoxNote = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.buttonHelp = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridCyohyo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            this.SuspendLayout();

            this.labelSyain.AutoSize = true;
            this.labelSyain.Location = new Point(12, 12);

            this.gridCyohyo.AllowUserToAddRows = false;
            this.gridCyohyo.AllowUserToDeleteRows = false;
            this.gridCyohyo.RowHeadersVisible = false;
            this.gridCyohyo.Location = new Point(12, 40);
            this.gridCyohyo.Size = new Size(756, 190);
            this.gridCyohyo.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "取込", Width = 50 });
            this.gridCyohyo.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "申告書", Width = 160, ReadOnly = true });
            this.gridCyohyo.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "読込結果", Width = 80, ReadOnly = true });
            this.gridCyohyo.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "提出日（今回）", Width = 200, ReadOnly = true });
            this.gridCyohyo.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "提出日（前回）", Width = 200, ReadOnly = true });
            this.gridCyohyo.CurrentCellDirtyStateChanged += new EventHandler(this.gridCyohyo_CurrentCellDirtyStateChanged);

            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.ReadOnly = true;
            this.gridData.RowHeadersVisible = false;
            this.gridData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridData.Location = new Point(12, 238);
            this.gridData.Size = new Size(756, 230);
            this.gridData.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "項目", Width = 200 });
            this.gridData.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "取込データ", Width = 270 });
            this.gridData.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "現在の値", Width = 270 });

            this.textBoxNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxNote.Multiline = true;
            this.textBoxNote.ReadOnly = true;
            this.textBoxNote.ScrollBars = ScrollBars.Vertical;
            this.textBoxNote.Location = new Point(12, 476);
            this.textBoxNote.Size = new Size(756, 90);

            this.buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonHelp.Location = new Point(12, 576);
            this.buttonHelp.Size = new Size(105, 30);
            this.buttonHelp.Text = "ヘルプ(&H)";
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);

            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(552, 576);
            this.buttonOK.Size = new Size(105, 30);
            this.buttonOK.Text = "確認完了(&O)";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(663, 576);
            this.buttonCancel.Size = new Size(105, 30);
            this.buttonCancel.Text = "キャンセル";

            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(780, 618);
            this.Controls.Add(this.labelSyain);
            this.Controls.Add(this.gridCyohyo);
            this.Controls.Add(this.gridData);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogConfirm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "取込データの確認";
            this.KeyDown += new KeyEventHandler(this.DialogConfirm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridCyohyo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
