using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.MyNumberInput;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// マイナンバー入力ダイアログ（コンストラクタと画面の部品）
    /// </summary>
    public partial class MyNumberInputDialogHotei2 : FormMyNumberBase
    {
        /// <summary>詳細欄の見出しの後ろ（値はこの後ろに付ける）</summary>
        public const string Colon = "：  ";

        /// <summary>扶養控除等申告書の「住民税に関する事項」（D欄）の扶養親族の行の ViewIndex</summary>
        private const string viewIndexOfDependentsInColumnD = "12";

        /// <summary>退職手当等を有する配偶者・扶養親族の行の ViewIndex</summary>
        private const string viewIndexOfDependentsInRetirementAllowance = "13";

        /// <summary>社員本人の削除日を編集中か（TenkiDeleteDay が空の削除日にも転記する）</summary>
        private bool isDeleteDayTenki = false;

        /// <summary>同一人物として番号IDをまとめた行（保存前の計算で元データの番号IDの項目に書き戻す）</summary>
        private List<UnityMynumberInfo> unityMynumberInfoList = new List<UnityMynumberInfo>();

        /// <summary>取込のエラーを書き出したファイル</summary>
        private string _errFileName = null;

        /// <summary>
        /// マイナンバー入力ダイアログ。データ（dataManager_）の各帳票の番号を、タブごとのグリッドに表示します。
        /// </summary>
        public MyNumberInputDialogHotei2(DataManager dataManager_)
            : base(dataManager_)
        {
            InitializeComponent();

            this.activeGrid = this.mynumberGrid3;
            this.KihonInit();
            this.SyainInit();
            this.TaisyokuInit();
            this.HousyuInit();
            this.FudousanInit();
            this.HikyojyuInit();
            this.HifudoInit();
            this.HaitouInit();

            // 読み取り専用のデータでは番号を入力できない
            if (this.D.CipherD.IsReadOnly)
            {
                foreach (MynumberGrid grid in new MynumberGrid[] { mynumberGrid3, mynumberGrid1, mynumberGrid4, mynumberGrid5, mynumberGrid6, mynumberGrid7, mynumberGrid8, mynumberGrid2 })
                {
                    grid.ReadOnly = true;
                }
                this.buttonSave.Enabled = false;
            }
            this.mynumberGrid3_AfterRowActivate(this, EventArgs.Empty);
            this.dataGridView1_CellEnter(this, new DataGridViewCellEventArgs(0, 0));
            this.mynumberGrid4_AfterRowActivate(this, EventArgs.Empty);
            this.mynumberGrid5_AfterRowActivate(this, EventArgs.Empty);
            this.mynumberGrid6_AfterRowActivate(this, EventArgs.Empty);
            this.mynumberGrid7_AfterRowActivate(this, EventArgs.Empty);
            this.mynumberGrid8_AfterRowActivate(this, EventArgs.Empty);
            this.mynumberGrid2_AfterRowActivate(this, EventArgs.Empty);
            this.EnableControl();
        }

        /// <summary>
        /// 入力した行（activeGridRow_）を同一人物の番号IDにまとめます。まとめ先は、このダイアログの別の行
        /// （isGridRow_ が true：otherGridRow_）か、保存済みの番号（false：numberRow_、NUMBER1 の行）です。
        /// 同じ番号IDを持っていた行もまとめ、元データへの書き戻しを unityMynumberInfoList に記録します。
        /// </summary>
        private void ExecuteUnityNumberId(UltraGridRow activeGridRow_, UltraGridRow otherGridRow_, DataRow numberRow_, string tableName_, bool isGridRow_)
        {
            string oldKey = activeGridRow_.Cells["Key"].Text;
            string newKey = isGridRow_ ? otherGridRow_.Cells["Key"].Text : numberRow_["mynumber_id"].ToString();
            string number = isGridRow_ ? otherGridRow_.Cells["Number"].Text : numberRow_["mynumber"].ToString();
            if (newKey == "" || newKey == oldKey)
            {
                return;
            }

            foreach (UltraGridRow gridRow in this.activeGrid.Rows)
            {
                if (gridRow.Cells["Key"].Text != oldKey)
                {
                    continue;
                }
                gridRow.Cells["Key"].Value = newKey;
                gridRow.Cells["Number"].Value = number;
                this.unityMynumberInfoList.Add(new UnityMynumberInfo
                {
                    TableName = tableName_,
                    SrcViewIdx = gridRow.Cells["srcVIEWIDX"].Text,
                    Key = newKey,
                    SubKey = gridRow.Cells["SubKey"].Text,
                    FieldNo = gridRow.Cells["mynumColumn"].Text,
                });
            }
            // 扶養親族の行は本人の番号ID（SubKey）も付け替える
            foreach (UltraGridRow gridRow in this.activeGrid.Rows)
            {
                if (gridRow.Cells["SubKey"].Text == oldKey)
                {
                    gridRow.Cells["SubKey"].Value = newKey;
                }
            }
            this.activeGrid.RefreshKubunBikou();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (!this.activeGrid.CheckInputData()) return;
            this.CfmListPreview();
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components = null;

        private TabControl tabControl1;
        private TabPage tabPageKihon;
        private TabPage tabPageSyain;
        private TabPage tabPageTaisyoku;
        private TabPage tabPageHousyu;
        private TabPage tabPageFudousan;
        private TabPage tabPageHikyojyu;
        private TabPage tabPageHifudo;
        private TabPage tabPageHaitou;
        private MynumberGridKSYAIN mynumberGrid1;
        private MynumberGridHotei mynumberGrid2;
        private MynumberGridHotei mynumberGrid3;
        private MynumberGridHotei mynumberGrid4;
        private MynumberGridHotei mynumberGrid5;
        private MynumberGridHotei mynumberGrid6;
        private MynumberGridHotei mynumberGrid7;
        private MynumberGridHotei mynumberGrid8;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private Button buttonInvalidKKIHON;
        private Button buttonInvalidKSYAIN;
        private Button buttonInvalidTAISYK;
        private Button buttonInvalidKJUKYU;
        private Button buttonInvalidKFUDOU;
        private Button buttonInvalidHIKYJU;
        private Button buttonInvalidHIFUDO;
        private Button buttonInvalidHAITOU;
        private Panel panelButtons;
        private CheckBox checkBoxInput;
        private Button buttonFirst;
        private Button buttonPrev;
        private Button buttonNext;
        private Button buttonLast;
        private Button buttonKensaku;
        private Button buttonCSV;
        private Button buttonPrint;
        private Button buttonSave;
        private Button buttonClose;
        private Button buttonHelp;
        private Label labelNo;
        private Label labelMei;
        private Label labelNo1;
        private Label labelSyozoku1;
        private Label labelFuri1;
        private Label labelMei1;
        private Label labelTaisyokuDay;
        private Label label13;
        private Label label5;
        private Label label12;
        private Label label30;
        private Label label17;
        private Label label7;
        private Label label16;
        private Label label23;
        private Label label20;
        private Label label22;
        private Label label27;
        private Label label26;
        private Label labelHifudoNumber;
        private Label labelHifudoName;
        private Label labelNo9;
        private Label labelMei9;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new TabControl();
            this.splitContainer1 = new SplitContainer();
            this.dataGridView1 = new DataGridView();
            this.panelButtons = new Panel();
            this.checkBoxInput = new CheckBox();
            this.mynumberGrid1 = new MynumberGridKSYAIN();
            this.mynumberGrid2 = new MynumberGridHotei();
            this.mynumberGrid3 = new MynumberGridHotei();
            this.mynumberGrid4 = new MynumberGridHotei();
            this.mynumberGrid5 = new MynumberGridHotei();
            this.mynumberGrid6 = new MynumberGridHotei();
            this.mynumberGrid7 = new MynumberGridHotei();
            this.mynumberGrid8 = new MynumberGridHotei();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            //
            // グリッド（列は共通の UltraDataSource、見出しのある列だけを表示）
            //
            this.mynumberGrid1.Name = "mynumberGrid1";
            this.mynumberGrid2.Name = "mynumberGrid2";
            this.mynumberGrid3.Name = "mynumberGrid3";
            this.mynumberGrid4.Name = "mynumberGrid4";
            this.mynumberGrid5.Name = "mynumberGrid5";
            this.mynumberGrid6.Name = "mynumberGrid6";
            this.mynumberGrid7.Name = "mynumberGrid7";
            this.mynumberGrid8.Name = "mynumberGrid8";
            this.mynumberGrid3.CurrentCellChanged += new EventHandler(this.mynumberGrid3_AfterRowActivate);
            this.mynumberGrid1.CurrentCellChanged += new EventHandler(this.mynumberGrid1_AfterRowActivate);
            this.mynumberGrid1.BeforeExitEditMode += new BeforeExitEditModeEventHandler(this.mynumberGrid1_BeforeExitEditMode_1);
            this.mynumberGrid1.CellChange += new CellEventHandler(this.mynumberGrid1_CellChange);
            this.mynumberGrid4.CurrentCellChanged += new EventHandler(this.mynumberGrid4_AfterRowActivate);
            this.mynumberGrid5.CurrentCellChanged += new EventHandler(this.mynumberGrid5_AfterRowActivate);
            this.mynumberGrid6.CurrentCellChanged += new EventHandler(this.mynumberGrid6_AfterRowActivate);
            this.mynumberGrid7.CurrentCellChanged += new EventHandler(this.mynumberGrid7_AfterRowActivate);
            this.mynumberGrid8.CurrentCellChanged += new EventHandler(this.mynumberGrid8_AfterRowActivate);
            this.mynumberGrid2.CurrentCellChanged += new EventHandler(this.mynumberGrid2_AfterRowActivate);

            //
            // dataGridView1（社員の一覧。列 key は KSYAIN1 の C1）
            //
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Columns.Add("no", "社員No.");
            this.dataGridView1.Columns.Add("name", "氏名");
            this.dataGridView1.Columns.Add("key", "key");
            this.dataGridView1.Columns["no"].Width = 70;
            this.dataGridView1.Columns["name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView1.Columns["key"].Visible = false;
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);

            //
            // タブ
            //
            this.tabPageKihon = this.NewTabPage("基本情報", this.mynumberGrid3,
                this.NewInvalidButton(ref this.buttonInvalidKKIHON, "buttonInvalidKKIHON"),
                new[] { "整理番号", "氏名又は名称" }, new[] { this.NewLabel(ref this.labelNo, "labelNo"), this.NewLabel(ref this.labelMei, "labelMei") });
            this.tabPageSyain = this.NewTabPage("社員情報", this.mynumberGrid1,
                this.NewInvalidButton(ref this.buttonInvalidKSYAIN, "buttonInvalidKSYAIN"),
                new[] { "社員No.", "所属", "フリガナ", "氏名", "退職年月日" },
                new[] { this.NewLabel(ref this.labelNo1, "labelNo1"), this.NewLabel(ref this.labelSyozoku1, "labelSyozoku1"), this.NewLabel(ref this.labelFuri1, "labelFuri1"),
                        this.NewLabel(ref this.labelMei1, "labelMei1"), this.NewLabel(ref this.labelTaisyokuDay, "labelTaisyokuDay") });
            this.tabPageTaisyoku = this.NewTabPage("退職所得", this.mynumberGrid4,
                this.NewInvalidButton(ref this.buttonInvalidTAISYK, "buttonInvalidTAISYK"),
                new[] { "No.", "役職", "氏名", "退職年月日" },
                new[] { this.NewLabel(ref this.label13, "label13"), this.NewLabel(ref this.label5, "label5"), this.NewLabel(ref this.label12, "label12"), this.NewLabel(ref this.label30, "label30") });
            this.tabPageHousyu = this.NewTabPage("報酬料金等", this.mynumberGrid5,
                this.NewInvalidButton(ref this.buttonInvalidKJUKYU, "buttonInvalidKJUKYU"),
                new[] { "受給者No.", "フリガナ", "氏名又は名称" },
                new[] { this.NewLabel(ref this.label17, "label17"), this.NewLabel(ref this.label7, "label7"), this.NewLabel(ref this.label16, "label16") });
            this.tabPageFudousan = this.NewTabPage("不動産", this.mynumberGrid6,
                this.NewInvalidButton(ref this.buttonInvalidKFUDOU, "buttonInvalidKFUDOU"),
                new[] { "受給者No.", "フリガナ", "氏名又は名称" },
                new[] { this.NewLabel(ref this.label23, "label23"), this.NewLabel(ref this.label20, "label20"), this.NewLabel(ref this.label22, "label22") });
            this.tabPageHikyojyu = this.NewTabPage("非居住者（給与等）", this.mynumberGrid7,
                this.NewInvalidButton(ref this.buttonInvalidHIKYJU, "buttonInvalidHIKYJU"),
                new[] { "No.", "氏名又は名称" },
                new[] { this.NewLabel(ref this.label27, "label27"), this.NewLabel(ref this.label26, "label26") });
            this.tabPageHifudo = this.NewTabPage("非居住者（使用料）", this.mynumberGrid8,
                this.NewInvalidButton(ref this.buttonInvalidHIFUDO, "buttonInvalidHIFUDO"),
                new[] { "No.", "氏名又は名称" },
                new[] { this.NewLabel(ref this.labelHifudoNumber, "labelHifudoNumber"), this.NewLabel(ref this.labelHifudoName, "labelHifudoName") });
            this.tabPageHaitou = this.NewTabPage("配当等", this.mynumberGrid2,
                this.NewInvalidButton(ref this.buttonInvalidHAITOU, "buttonInvalidHAITOU"),
                new[] { "No.", "氏名又は名称" },
                new[] { this.NewLabel(ref this.labelNo9, "labelNo9"), this.NewLabel(ref this.labelMei9, "labelMei9") });

            // 社員情報：左に社員の一覧、右に選んだ社員と扶養親族の番号
            Control[] syain = new Control[this.tabPageSyain.Controls.Count];
            this.tabPageSyain.Controls.CopyTo(syain, 0);
            this.tabPageSyain.Controls.Clear();
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.AddRange(syain);
            this.tabPageSyain.Controls.Add(this.splitContainer1);

            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Controls.AddRange(new Control[] { this.tabPageKihon, this.tabPageSyain, this.tabPageTaisyoku, this.tabPageHousyu,
                this.tabPageFudousan, this.tabPageHikyojyu, this.tabPageHifudo, this.tabPageHaitou });
            this.tabControl1.Deselecting += new TabControlCancelEventHandler(this.tabControl1_Deselecting);
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);

            //
            // 下のボタン
            //
            this.checkBoxInput.Name = "checkBoxInput";
            this.checkBoxInput.Text = "未入力の行だけを表示する";
            this.checkBoxInput.Location = new Point(12, 14);
            this.checkBoxInput.Size = new Size(220, 24);
            this.checkBoxInput.CheckedChanged += new EventHandler(this.checkBoxInput_CheckedChanged);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 92;
            this.panelButtons.Controls.Add(this.checkBoxInput);
            int x = 12;
            this.NewButton(ref this.buttonFirst, "buttonFirst", "先頭(&K)", ref x, 48, this.buttonFirst_Click);
            this.NewButton(ref this.buttonPrev, "buttonPrev", "前へ(&L)", ref x, 48, this.buttonPrev_Click);
            this.NewButton(ref this.buttonNext, "buttonNext", "次へ(&M)", ref x, 48, this.buttonNext_Click);
            this.NewButton(ref this.buttonLast, "buttonLast", "最後(&R)", ref x, 48, this.buttonLast_Click);
            this.NewButton(ref this.buttonKensaku, "buttonKensaku", "検索(&F)", ref x, 48, this.buttonKensaku_Click);
            x = 250;
            this.NewButton(ref this.buttonCSV, "buttonCSV", "CSV入出力(&C)", ref x, 10, this.buttonCSV_Click);
            this.NewButton(ref this.buttonPrint, "buttonPrint", "確認一覧(&P)", ref x, 10, this.buttonPrint_Click);
            this.NewButton(ref this.buttonSave, "buttonSave", "保存(&S)", ref x, 10, this.buttonSave_Click);
            this.NewButton(ref this.buttonHelp, "buttonHelp", "ヘルプ(&H)", ref x, 10, this.buttonHelp_Click);
            this.NewButton(ref this.buttonClose, "buttonClose", "閉じる", ref x, 10, null);
            this.buttonClose.DialogResult = DialogResult.Cancel;

            //
            // MyNumberInputDialogHotei2
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(900, 640);
            this.MinimumSize = new Size(760, 520);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panelButtons);
            // 部品をフォームに置いてから行のデータを結ぶ
            this.SetupGrid(this.mynumberGrid3, "法人(個人)番号", new[] { "No", "整理番号", "shimei", "氏名又は名称" });
            this.SetupGrid(this.mynumberGrid1, "個人番号", new[] { "zokugara", "続柄", "shimei", "氏名", "DeleteDay", "削除日" });
            this.SetupGrid(this.mynumberGrid4, "個人番号", new[] { "No", "No.", "shimei", "氏名" });
            this.SetupGrid(this.mynumberGrid5, "法人(個人)番号", new[] { "No", "No.", "shimei", "氏名又は名称" });
            this.SetupGrid(this.mynumberGrid6, "法人(個人)番号", new[] { "No", "No.", "shimei", "氏名又は名称" });
            this.SetupGrid(this.mynumberGrid7, "法人(個人)番号", new[] { "No", "No.", "shimei", "氏名又は名称" });
            this.SetupGrid(this.mynumberGrid8, "法人(個人)番号", new[] { "No", "No.", "shimei", "氏名又は名称" });
            this.SetupGrid(this.mynumberGrid2, "法人(個人)番号", new[] { "No", "No.", "shimei", "氏名又は名称" });
            this.CancelButton = this.buttonClose;
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "MyNumberInputDialogHotei2";
            this.Text = "マイナンバー入力";
            this.Shown += new EventHandler(this.MyNumberInputDialogHotei2_Shown);
            this.KeyDown += new KeyEventHandler(this.MyNumberInputDialogHotei2_KeyDown);
            this.panelButtons.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// グリッドの行のデータ（列は全グリッド共通）を作り、captions_（列のキーと見出しの組）と番号・備考・訂正の列だけを表示します。
        /// 帳票の種類の名前の列（社員情報 など）は CSV 出力の並べ替えに使います。
        /// </summary>
        private void SetupGrid(MynumberGrid grid_, string numberCaption_, string[] captions_)
        {
            UltraDataSource uds = new UltraDataSource(this.components);
            foreach (string key in new[] { "Key", "SubKey", "No", "shimei", "furigana", "zokugara", "yakushoku", "gengo", "year", "month", "day",
                "Number", "Bikou", "IsCorrected", "ViewIndex", "filter", "oldFuyou", "mynumColumn", "mynumFno", "srcVIEWIDX",
                "teiseiKey", "teiseiSrcKey", "teiseiNumber", "changeMynumFlag", "changeMynumFlag2", "shimei2" })
            {
                uds.Band.Columns.Add(key, typeof(string)).DefaultValue = "";
            }
            // 削除日は日付の文字列。未設定（null）は空の文字列として持つ
            uds.Band.Columns.Add("DeleteDay", typeof(string)).DefaultValue = "";
            uds.DataTable.ColumnChanging += (sender, e) =>
            {
                if (e.Column.ColumnName == "DeleteDay" && (e.ProposedValue == null || e.ProposedValue is DBNull)) e.ProposedValue = "";
            };
            foreach (string kind in Enum.GetNames(typeof(CSVTyohyo)))
            {
                uds.Band.Columns.Add(kind, typeof(string)).DefaultValue = "";
            }
            // 列は行のデータの列から作る（自動生成にすると結び直すたびに作り直される）
            grid_.AutoGenerateColumns = false;
            Dictionary<string, string> shown = new Dictionary<string, string>();
            for (int i = 0; i < captions_.Length; i += 2)
            {
                shown.Add(captions_[i], captions_[i + 1]);
            }
            shown.Add("Number", numberCaption_);
            shown.Add("Bikou", "備考");
            shown.Add("IsCorrected", "訂正");
            foreach (string key in shown.Keys)
            {
                grid_.Columns.Add(NewColumn(key, shown[key], key == "shimei" ? 200 : key == "Number" ? 140 : 90, key != "Number" && key != "DeleteDay", true));
            }
            foreach (UltraDataColumn column in uds.Band.Columns)
            {
                if (!shown.ContainsKey(column.Key))
                {
                    grid_.Columns.Add(NewColumn(column.Key, column.Key, 60, true, false));
                }
            }
            grid_.Uds = uds;
        }

        private static DataGridViewColumn NewColumn(string key_, string caption_, int width_, bool readOnly_, bool visible_)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = key_;
            column.DataPropertyName = key_;
            column.HeaderText = caption_;
            column.Width = width_;
            column.ReadOnly = readOnly_;
            column.Visible = visible_;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }

        private TabPage NewTabPage(string text_, MynumberGrid grid_, Button invalid_, string[] titles_, Label[] values_)
        {
            TabPage page = new TabPage(text_);
            page.Name = "tabPage" + grid_.Name.Substring("mynumberGrid".Length);
            Panel detail = new Panel();
            detail.Dock = DockStyle.Top;
            detail.Height = 12 + 24 * ((titles_.Length + 1) / 2) + 4;
            for (int i = 0; i < titles_.Length; i++)
            {
                Label title = new Label();
                title.Text = titles_[i];
                title.TextAlign = ContentAlignment.MiddleRight;
                title.Location = new Point(8 + 300 * (i % 2), 8 + 24 * (i / 2));
                title.Size = new Size(100, 22);
                values_[i].Location = new Point(110 + 300 * (i % 2), 8 + 24 * (i / 2));
                values_[i].Size = new Size(190, 22);
                values_[i].Text = Colon;
                detail.Controls.Add(title);
                detail.Controls.Add(values_[i]);
            }
            invalid_.Location = new Point(620, 8);
            detail.Controls.Add(invalid_);
            grid_.Dock = DockStyle.Fill;
            page.Controls.Add(grid_);
            page.Controls.Add(detail);
            return page;
        }

        private Button NewInvalidButton(ref Button button_, string name_)
        {
            button_ = new Button();
            button_.Name = name_;
            button_.Text = "マイナンバーに誤りがあった場合(&T)";
            button_.Size = new Size(250, 30);
            button_.Enabled = false;
            button_.Click += new EventHandler(this.buttonInvalid_Click);
            return button_;
        }

        private Label NewLabel(ref Label label_, string name_)
        {
            label_ = new Label();
            label_.Name = name_;
            label_.TextAlign = ContentAlignment.MiddleLeft;
            label_.AutoEllipsis = true;
            return label_;
        }

        private void NewButton(ref Button button_, string name_, string text_, ref int x_, int y_, EventHandler click_)
        {
            button_ = new Button();
            button_.Name = name_;
            button_.Text = text_;
            button_.Location = new Point(x_, y_);
            button_.Size = new Size(y_ == 10 ? 120 : 96, 30);
            if (click_ != null) button_.Click += click_;
            this.panelButtons.Controls.Add(button_);
            x_ += button_.Width + 6;
        }

        #endregion
    }
}
