/*
 * Runs an MDI child screen that edits the rows of the KSITYO1 table that belong to the current
 * Index, shown through two row lists that share the same filtered rows. The add, delete, bulk
 * delete and move buttons call the grid operations of the base class. Each of them then hands the
 * related bookkeeping to the static helpers on Table_KSITYO_0 and refreshes the affected sibling
 * forms, which it finds through the MDI parent's SearchChildForm. After every button action,
 * ChangeButtonEnabled recomputes which buttons may be used from the read-only flag, the grid row
 * count and the current row. Only the constructor that takes a DataManager assigns D and
 * initializes the grid, so it is the one to use for a working screen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using static Hand.Fendevio.Hotei37.DB;
using Hand.Fendevio.Shared;


namespace Hand.Fendevio.Hotei37
{
    public class Table_KSITYO_1 : FormMDIBaseHotei, IHoteiGamen1
    {
        #region プロパティ
        
        #region ＭＤＩツールバー
        /// <summary>
        /// 年度、部門、都市、法人、Indexのツールバー
        /// </summary>
        public ToolBarDataSelect1 ToolBarDataSelect { get { return toolBarDataSelect11; } }
        #endregion

        #endregion


        #region コンストラクタ
        /// <summary>
        /// 引数を設定しないコンストラクタ
        /// </summary>
        public Table_KSITYO_1()
        {
            // Only the designer controls are built here; D, the grid binding and the screen
            // initialization are set up only by the other constructor.
            InitializeComponent();
        }

        /// <summary>
        /// 引数を設定したコンストラクタ
        /// </summary>
        /// <param name="dataManager_">ＤＢマネージャ</param>
        public Table_KSITYO_1(DataManager dataManager_)
        {
            // The controls must exist before toolBarDataSelect11 is passed on below, and D is
            // assigned before the two initialization calls so that InitializeKSITYO receives the
            // manager.
            InitializeComponent();

            // dataManager
            D = dataManager_;

            // フォームの初期化
            InitializeHoteiGrid("KSITYO1", "VIEWIDX", false, MDIType.Normal);

            // 支払調書の画面初期化処理
            Table_KSITYO_0.InitializeKSITYO(toolBarDataSelect11, D, this);
        }
        #endregion

        #region メソッド

        #region ＤＰＩ対応対象処理
        /// <summary>
        /// ＤＰＩ対応用にサイズ変更する箇所のみ記述します。
        /// </summary>
        public override void DPISizeChange()
        {
            // The base call runs first so that rowList1 already has its scaled position and width
            // before the button column is placed to its right.
            base.DPISizeChange();
            // The button column starts 10 pixels after the right edge of rowList1; with the
            // designer values X=3 and width 402, buttonAdd moves to X=415, and each button keeps
            // its own Y.
            buttonAdd.Location = new System.Drawing.Point(this.rowList1.Location.X + this.rowList1.Width + 10, this.buttonAdd.Location.Y);
            // The other four buttons take buttonAdd's new X so the column stays vertically
            // aligned.
            this.buttonDelete.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonDelete.Location.Y);
            this.buttonBulkDeletion.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonBulkDeletion.Location.Y);
            this.buttonUp.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonUp.Location.Y);
            this.buttonDown.Location = new System.Drawing.Point(this.buttonAdd.Location.X, this.buttonDown.Location.Y);
        }
        #endregion

        #region 再描画処理
        /// <summary>
        /// ＤＢが再表示された時の処理
        /// </summary>
        public override void DBReDraw()
        {
            // The grid is redrawn first, and the Index filter and button states are then reapplied
            // on top of it.
            GridRedraw(false);
            SelectDataReDraw();
        }

        /// <summary>
        /// Indexに基づく描画処理
        /// </summary>
        public override void SelectDataReDraw()
        {
            // The filter is built by string concatenation, so with column name X and Index 3 it
            // reads "X = 3"; the matching rows are ordered by SortColumn.
            this.rowList1.meisai.DataRows = D.T.Tables[TableName].Select(this.Column1.ColumnName + " = " + this.Index, SortColumn);
            // rowList3 receives the same row array, so both lists always show the same records and
            // differ only in which fields they display.
            this.rowList3.meisai.DataRows = this.rowList1.meisai.DataRows;
            ChangeButtonEnabled();
        }

        /// <summary>
        /// 列設定
        /// </summary>
        protected override void SettingColumn()
        {
            // The base column layout is applied first, and only Column2 and Column3 are changed
            // afterwards.
            base.SettingColumn();

            // View4でないので非表示
            Column2.IsVisible = false;

            // 摘要
            Column3.ColumnName = "C11";
            // The width is taken from a shared size constant, so it follows any change to that
            // constant rather than the designer.
            Column3.Width = (int)HoteiUtility.SITYOUSON_SIMEI_SIZE;
        }
        /// <summary>
        /// カーソルが移動する時の処理です。
        /// </summary>
        /// <param name="e_"></param>
        public override void FormMDIBase_MovingCell(MoveEventArgs e_)
        {
            // Focus jumps between the two lists. From C15, Tab or Enter without Shift, or Down,
            // moves to C67 in rowList3. From C67, Shift+Tab, Shift+Enter or Up moves back to C15
            // in rowList1. Down and Up act whether or not Shift is held. Exceptions are swallowed,
            // so a failed jump falls through to the default navigation.
            try
            {
                #region １枚目　Ｃ１５欄
                if (e_.FNo == "KSITYO_D_1_C15"
                    &&
                    ((e_.KeyEventArgs.Shift == false && e_.KeyEventArgs.KeyCode == Keys.Tab)
                    ||
                    (e_.KeyEventArgs.Shift == false && e_.KeyEventArgs.KeyCode == Keys.Return)
                    ||
                    e_.KeyEventArgs.KeyCode == Keys.Down))
                {
                    this.MoveFieldNo(this.rowList3, "KSITYO_D_1_C67", true);
                    e_.Handled = true;
                }
                #endregion

                #region ２枚目　Ｃ６７欄
                if (e_.FNo == "KSITYO_D_1_C67"
                    &&
                    ((e_.KeyEventArgs.Shift == true && e_.KeyEventArgs.KeyCode == Keys.Tab)
                    ||
                    (e_.KeyEventArgs.Shift == true && e_.KeyEventArgs.KeyCode == Keys.Return)
                    ||
                    e_.KeyEventArgs.KeyCode == Keys.Up))
                {
                    this.MoveFieldNo(this.rowList1, "KSITYO_D_1_C15", true);
                    e_.Handled = true;
                }
                #endregion
            }
            catch { }

            // The default navigation runs only when neither jump was taken, so the two custom
            // moves replace it rather than adding to it.
            if (e_.Handled == false)
            {
                base.FormMDIBase_MovingCell(e_);
            }
        }

        /// <summary>
        /// ボタンの有効・無効状態を変更します。
        /// </summary>
        private void ChangeButtonEnabled()
        {
            try
            {
                // A read-only manager disables all five buttons; in the editable branch, buttonAdd
                // is not touched.
                if (D.IsReadOnly == true)
                {
                    // 入力不可
                    this.buttonAdd.Enabled = false;
                    this.buttonDelete.Enabled = false;
                    this.buttonBulkDeletion.Enabled = false;
                    this.buttonUp.Enabled = false;
                    this.buttonDown.Enabled = false;
                }
                else
                {
                    // With no current cell the buttons keep whatever state they had.
                    if (this.dataGridView1.CurrentCell != null)
                    {
                        int rIndex_ = this.dataGridView1.CurrentCell.RowIndex;

                        // Deleting needs more than one grid row. Bulk deletion also needs
                        // KKIHON_T_1_1_7 to equal zero.
                        this.buttonDelete.Enabled = (this.dataGridView1.Rows.Count > 1);
                        this.buttonBulkDeletion.Enabled = this.buttonDelete.Enabled & (D["KKIHON_T_1_1_7"].I == 0);
                        // With 3 rows and the current row at index 2, Up is enabled (2 > 0) and
                        // Down is disabled (2 < 2 is false).
                        this.buttonUp.Enabled = (rIndex_ > 0);
                        this.buttonDown.Enabled = (rIndex_ < this.dataGridView1.Rows.Count - 1);
                    }
                }
            }
            catch { }
        }

        #endregion

        #region ボタンイベント

        /// <summary>
        /// 新規ボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // StartButtonClick and EndButtonClick bracket every button handler, and the End
                // call sits outside the try so it runs even after a failure.
                HoteiUtility.StartButtonClick(sender as Button);

                // The new row is created first so that Saiban numbers a set of rows that already
                // includes it.
                ToolBarExecuteNew(sender, e);				// 新規ボタン

                // 採番[支払調書・総括表内で共通]
                Table_KSITYO_0.Saiban(D);

            }
            catch (Exception ex)
            {
                // Unlike the other button handlers, this one reports the exception text instead of
                // swallowing it.
                HoteiUtility.DebugMessageShow(ex.ToString());
            }
            HoteiUtility.EndButtonClick(sender as Button);

            ChangeButtonEnabled();
        }

        /// <summary>
        /// 削除する前に、他の画面も再描画処理します。
        /// </summary>
        /// <param name="row_"></param>
        public override void BeforeButtonDelete(DataRow row_, DataManager D_)
        {
            // The related name-list update reads C1 from the row, so it runs here while the row
            // still exists.
            base.BeforeButtonDelete(row_, D);

            // 削除する前に市町村名書に反映処理
            Table_KSITYO_0.RelationDeleteSityouSonMei(D, row_["C1"].ToString());

            // Invoke runs RedrawRelationTable synchronously on the thread that owns this form.
            Table_KSITYO_1.DelegateProcess d_ = new Table_KSITYO_1.DelegateProcess(RedrawRelationTable);
            this.Invoke(d_);
        }

        /// <summary>
        /// 関連テーブルを再表示します。
        /// </summary>
        private void RedrawRelationTable()
        {
            // ２枚目チェック、給与１枚目チェックの対象年分の処理
            if (D["X_NENBUN"].I > 7)
            {
                // ２枚目チェック
                if (D["KKIHON_T_1_1_7"].I != 0)
                {
                    // 給与支払報告書合計表
                    Table_TAISYK_3 f3 = (Table_TAISYK_3)((FormMain)this.MdiParent).SearchChildForm("TAISYK_TYOSYO");
                    // Both branches look up the same child key and differ only in the form type
                    // the result is cast to: Table_TAISYK_3 when KKIHON_T_1_1_7 is nonzero,
                    // otherwise Table_TAISYK_2. Neither branch runs unless X_NENBUN exceeds 7.
                    if (f3 != null)
                    {
                        f3.ReDraw();			// 再表示処理
                    }
                }
                else
                {
                    // 給与支払報告書合計表
                    Table_TAISYK_2 f4 = (Table_TAISYK_2)((FormMain)this.MdiParent).SearchChildForm("TAISYK_TYOSYO");
                    // When no child form is found under that key, nothing is redrawn.
                    if (f4 != null)
                    {
                        f4.ReDraw();			// 再表示処理
                    }
                }
            }
        }

        /// <summary>
        /// 削除ボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);


                // After the base delete, the TNONYU screen, if it is open, is redrawn and its row
                // visibility is reapplied.
                ButtonDelete();


                // 年転入に反映処理
                Table_TNONYU f2 = (Table_TNONYU)((FormMain)this.MdiParent).SearchChildForm("TNONYU_TYOSYO");
                if (f2 != null)
                {
                    f2.ReDraw();			// 描画処理
                    f2.ChangeViewRow();		// 行表示制御
                }
            }
            catch { }
            // Even after a swallowed exception, the click is closed, the buttons are recomputed
            // and the menu list is refreshed.
            HoteiUtility.EndButtonClick(sender as Button);

            ChangeButtonEnabled();

            ((FormMain)this.MdiParent).SetMenuList("TYOSYO", "支払調書");
        }

        /// <summary>
        /// 一括削除ボタンクリック時の処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBulkDeletion_Click(object sender, EventArgs e)
        {
            try
            {
                // The open cell editor is closed first, so that no cell is still being edited when
                // the dialog removes rows.
                HoteiUtility.StartButtonClick(sender as Button);

                // 入力欄内で削除させない為
                if (this.Row.Editor != null)
                {
                    (this.Row.Editor as IInputCompo).LeaveCell();
                }

                // 一括削除画面を表示
                using (FormKSITYODelete f = new FormKSITYODelete(this))
                {
                    // The dialog is modal and receives this form, and the using block disposes it
                    // once it closes.
                    f.ShowDialog(this);
                }
            }
            catch { }
            HoteiUtility.EndButtonClick(sender as Button);

            ChangeButtonEnabled();

            ((FormMain)this.MdiParent).SetMenuList("TYOSYO", "支払調書");
        }

        /// <summary>
        /// 削除処理終了後の処理を行います。
        /// </summary>
        public override void AfterButtonDelete()
        {
            // 画面の初期化処理
            Table_KSITYO_0.InitializeKSITYO(toolBarDataSelect11, D, this);

            // 年転入に反映処理
            Table_TNONYU f2 = (Table_TNONYU)((FormMain)this.MdiParent).SearchChildForm("TNONYU_TYOSYO");
            // The screen is initialized again before the TNONYU form is refreshed, in the same way
            // as after a single delete.
            if (f2 != null)
            {
                f2.ReDraw();			// 描画処理
                f2.ChangeViewRow();		// 行表示制御
            }
        }

        /// <summary>
        /// 上へ移動ボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                // The active row is read after ButtonUp has moved it, so the name-list ordering
                // uses the row at its new position together with MOVE_UP.
                ButtonUp();

                // 市町村名書の入力順を行う
                Table_KSITYO_0.RelationMoveSityouSonMei(D, (FormMain)this.MdiParent, (DB.KSITYO1Row)this.GetActiveRow(), DBEditType.MOVE_UP);
            }
            catch { }
            HoteiUtility.EndButtonClick(sender as Button);

            ChangeButtonEnabled();
        }

        /// <summary>
        /// 下へ移動ボタンクリック時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                // This mirrors the move-up handler: the row is read after the move and passed with
                // MOVE_DOWN.
                ButtonDown();

                // 市町村名書の入力順を行う
                Table_KSITYO_0.RelationMoveSityouSonMei(D, (FormMain)this.MdiParent, (DB.KSITYO1Row)this.GetActiveRow(), DBEditType.MOVE_DOWN);
            }
            catch { }
            HoteiUtility.EndButtonClick(sender as Button);

            ChangeButtonEnabled();
        }
        #endregion

        #region イベント

        /// <summary>
        /// 計算処理直前の処理
        /// </summary>
        /// <param name="e"></param>
        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            // The base pre-calculation runs before the related name change is computed from the
            // active row's C1 value.
            base.FormMDIBase_BeforeCalculate(e);

            // 途中から提出名の計算処理
            Table_KSITYO_0.RelationChangeSityouSonMei(D, GetActiveRow()["C1"].ToString(), e, this);
        }

        /// <summary>
        /// 計算処理後の処理
        /// </summary>
        /// <param name="fno_"></param>
        public override void FormMDIBase_CalculatedCell(string fno_)
        {
            base.FormMDIBase_CalculatedCell(fno_);

            // Once the cell is calculated, the active row and the field number are checked for
            // duplicate names, and then the menu list is refreshed.
            Table_KSITYO_0.DuplicateSityosonMei(D, GetActiveRow(), fno_);

            ((FormMain)this.MdiParent).SetMenuList("TYOSYO", "支払調書");
        }
        #endregion

        /// <summary>
        /// フォームロード時の処理
        /// 2010/11/10　bakの状態が良く分からないので、強制的に呼んでります。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Table_KSITYO_1_Load(object sender, EventArgs e)
        {
            ((FormMain)this.MdiParent).SetMenuList("TYOSYO", "支払調書");
        }

        /// <summary>
        /// 未入力の場合に、デフォルト値を設定します。
        /// </summary>
        public override void SetDefaultValue()
        {
            // The common defaults are set before the screen-specific ones, so the KSITYO defaults
            // are the last ones written.
            base.SetDefaultValue();
            Table_KSITYO_0.KSITYO_SetDefaultValue(D);
        }
        
        /// <summary>
        /// 提出区分ボタンクリック時の処理です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            // The editor is closed before leaving the screen, so the pending input is handled on
            // this form first.
            if (this.Row.Editor != null)
            {
                (this.Row.Editor as IInputCompo).LeaveCell();		// 移動前に入力欄を閉じます
            }

            // 画面移動
            ((FormMain)this.MdiParent).MDIFormShow("SOKATU", "NENTYO", "給与支払報告書(総括表)");
        }
        #endregion

        #region Windows フォーム デザイナが生成したコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用されているリソースに対してクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-owned components are released only on an explicit dispose, and the base
            // class always finishes the cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_KSITYO_1));
            this.toolBarDataSelect11 = new Hand.Fendevio.Hotei37.ToolBarDataSelect1();
            this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.laRadioGroup2 = new Hand.Fendevio.Lambda.Controls.laRadioGroup();
            this.laRadioButton3 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
            this.laRadioButton4 = new Hand.Fendevio.Lambda.Controls.laRadioButton();
            this.rowList3 = new Hand.Fendevio.Lambda.Controls.RowList();
            this.buttonBulkDeletion = new System.Windows.Forms.Button();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.laRadioGroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.laRadioGroup2);
            this.splitContainer1.Panel2.Controls.Add(this.rowList3);
            this.splitContainer1.Panel2.Controls.Add(this.laTextBox1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDown);
            this.splitContainer1.Panel2.Controls.Add(this.buttonUp);
            this.splitContainer1.Panel2.Controls.Add(this.buttonBulkDeletion);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDelete);
            this.splitContainer1.Panel2.Controls.Add(this.buttonAdd);
            this.splitContainer1.Panel2.Controls.Add(this.rowList1);
            this.splitContainer1.Size = new System.Drawing.Size(829, 285);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolBarDataSelect11);
            this.panel1.Size = new System.Drawing.Size(829, 57);
            // 
            // toolBarDataSelect11
            // 
            this.toolBarDataSelect11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect11.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect11.Name = "toolBarDataSelect11";
            this.toolBarDataSelect11.Size = new System.Drawing.Size(829, 57);
            this.toolBarDataSelect11.TabIndex = 0;
            // 
            // rowList1
            // 
            this.rowList1.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList1.ColumnCursorHeight = 0;
            this.rowList1.CurrentRowNum = 0;
            this.rowList1.DataRows = null;
            this.rowList1.DesignRowCount = 1;
            this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList1.FooterHeight = 1;
            this.rowList1.FooterWidth = 402;
            this.rowList1.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.入力モード;
            this.rowList1.HeaderHeight = 1;
            this.rowList1.HeaderWidth = 402;
            this.rowList1.Location = new System.Drawing.Point(3, 3);
            this.rowList1.MeisaiCells.Add((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells")));
            this.rowList1.MeisaiCells.Add((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells1")));
            this.rowList1.MeisaiCells.Add((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells2")));
            this.rowList1.MeisaiCells.Add((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells3")));
            this.rowList1.MeisaiCells.Add((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells4")));
            this.rowList1.MeisaiCells.Add((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells5")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells11")));
            this.rowList1.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells12")));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(402, 165);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // buttonDown
            // 
            this.buttonDown.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDown.Location = new System.Drawing.Point(429, 128);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(89, 24);
            this.buttonDown.TabIndex = 12;
            this.buttonDown.Text = "下へ移動(&B)";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUp.Location = new System.Drawing.Point(429, 98);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(89, 24);
            this.buttonUp.TabIndex = 11;
            this.buttonUp.Text = "上へ移動(&U)";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDelete.Location = new System.Drawing.Point(429, 38);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(89, 24);
            this.buttonDelete.TabIndex = 9;
            this.buttonDelete.Text = "削除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonAdd.Location = new System.Drawing.Point(429, 8);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(89, 24);
            this.buttonAdd.TabIndex = 8;
            this.buttonAdd.Text = "新規(&I)";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(527, 54);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(100, 20);
            this.laTextBox1.TabIndex = 13;
            // 
            // laRadioGroup2
            // 
            this.laRadioGroup2.BackColor = System.Drawing.Color.LightGray;
            this.laRadioGroup2.Cell = null;
            this.laRadioGroup2.Controls.Add(this.laRadioButton3);
            this.laRadioGroup2.Controls.Add(this.laRadioButton4);
            this.laRadioGroup2.CurrentRecordNum = 0;
            this.laRadioGroup2.DataItem = null;
            this.laRadioGroup2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.laRadioGroup2.ForeColor = System.Drawing.Color.Black;
            this.laRadioGroup2.IsDBFirstSetting = true;
            this.laRadioGroup2.Location = new System.Drawing.Point(14, 192);
            this.laRadioGroup2.Name = "laRadioGroup2";
            this.laRadioGroup2.RadioButton.Add(this.laRadioButton3);
            this.laRadioGroup2.RadioButton.Add(this.laRadioButton4);
            this.laRadioGroup2.Size = new System.Drawing.Size(229, 19);
            this.laRadioGroup2.TabIndex = 26;
            // 
            // laRadioButton3
            // 
            this.laRadioButton3.Location = new System.Drawing.Point(6, -2);
            this.laRadioButton3.Name = "laRadioButton3";
            this.laRadioButton3.Size = new System.Drawing.Size(65, 24);
            this.laRadioButton3.TabIndex = 0;
            this.laRadioButton3.TabStop = true;
            this.laRadioButton3.Text = "１枚";
            this.laRadioButton3.UseVisualStyleBackColor = true;
            // 
            // laRadioButton4
            // 
            this.laRadioButton4.Location = new System.Drawing.Point(118, -2);
            this.laRadioButton4.Name = "laRadioButton4";
            this.laRadioButton4.Size = new System.Drawing.Size(65, 24);
            this.laRadioButton4.TabIndex = 1;
            this.laRadioButton4.TabStop = true;
            this.laRadioButton4.Text = "２枚";
            this.laRadioButton4.UseVisualStyleBackColor = true;
            // 
            // rowList3
            // 
            this.rowList3.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList3.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList3.ColumnCursorHeight = 0;
            this.rowList3.CurrentRowNum = 0;
            this.rowList3.DataRows = null;
            this.rowList3.DesignRowCount = 1;
            this.rowList3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList3.FooterHeight = 1;
            this.rowList3.FooterWidth = 624;
            this.rowList3.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.入力モード;
            this.rowList3.HeaderHeight = 1;
            this.rowList3.HeaderWidth = 624;
            this.rowList3.Location = new System.Drawing.Point(3, 170);
            this.rowList3.MeisaiCells.Add((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList3.MeisaiCells")));
            this.rowList3.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList3.MeisaiFixedCells")));
            this.rowList3.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList3.MeisaiFixedCells1")));
            this.rowList3.MeisaiFixedCells.Add((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList3.MeisaiFixedCells2")));
            this.rowList3.Name = "rowList3";
            this.rowList3.RowCursorWidth = 0;
            this.rowList3.ShowColumnCursor = false;
            this.rowList3.ShowRowCursor = false;
            this.rowList3.Size = new System.Drawing.Size(624, 101);
            this.rowList3.TabIndex = 24;
            this.rowList3.Text = "rowList3";
            // 
            // buttonBulkDeletion
            // 
            this.buttonBulkDeletion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonBulkDeletion.Location = new System.Drawing.Point(429, 68);
            this.buttonBulkDeletion.Name = "buttonBulkDeletion";
            this.buttonBulkDeletion.Size = new System.Drawing.Size(89, 24);
            this.buttonBulkDeletion.TabIndex = 10;
            this.buttonBulkDeletion.Text = "一括削除(&X)";
            this.buttonBulkDeletion.UseVisualStyleBackColor = true;
            this.buttonBulkDeletion.Click += new System.EventHandler(this.buttonBulkDeletion_Click);
            // 
            // Table_KSITYO_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.ClientSize = new System.Drawing.Size(829, 342);
            this.DefaultFieldNo = "KSITYO_D_1_C11";
            this.Name = "Table_KSITYO_1";
            this.Load += new System.EventHandler(this.Table_KSITYO_1_Load);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.laRadioGroup2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Hand.Fendevio.Hotei37.ToolBarDataSelect1 toolBarDataSelect11;
        /// <summary>
        /// rowList1 and rowList3 hold the same DataRows array and are tied together by the C15 and
        /// C67 jumps in FormMDIBase_MovingCell.
        /// </summary>
        private Hand.Fendevio.Lambda.Controls.RowList rowList1;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
        private Hand.Fendevio.Lambda.Controls.laRadioGroup laRadioGroup2;
        private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton3;
        private Hand.Fendevio.Lambda.Controls.laRadioButton laRadioButton4;
        private Hand.Fendevio.Lambda.Controls.RowList rowList3;
        private System.Windows.Forms.Button buttonBulkDeletion;
        #endregion

        #region デリゲート

        /// <summary>
        /// This delegate lets BeforeButtonDelete pass RedrawRelationTable to Invoke.
        /// </summary>
        private delegate void DelegateProcess();
        #endregion

    }
}
