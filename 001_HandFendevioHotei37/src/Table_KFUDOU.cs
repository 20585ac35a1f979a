/*
 * An MDI child form for editing the rows of one table, shown both in an inherited grid
 * (dataGridView1) and in a lower row list, with buttons to add, insert, delete, bulk-delete, move,
 * sort and filter rows. The data constructor sets D, builds the grid and toolbar, makes sure at
 * least one row exists, and then records the visible index range. Each button handler brackets its
 * work with HoteiUtility.StartButtonClick/EndButtonClick, swallows exceptions, and then recomputes
 * which buttons are enabled. Filtering uses one modeless search window, held in _formKFUDOUSearch,
 * and a flag: the Enabled state of buttonSearchCancel, which also blocks editing. Editing C16 or
 * deleting a row carries the change into rows of the SIYORY1, YZRIUK1 and ASSENN1 tables that
 * share this row's C1 number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37 {
    #region 不動産の賃貸料等の支払（不動産の売買・あっせん手数料報酬支払調書）テーブル
    /// <summary>
    /// Implements IHoteiGamen5 through ToolBarDataSelect, FirstIndex and LastIndex; the grid,
    /// splitContainer1, panel1, Row and D come from FormMDIBaseHotei.
    /// </summary>
    public class Table_KFUDOU : FormMDIBaseHotei, IHoteiGamen5
    {
        #region メンバ
        private System.ComponentModel.IContainer components;
        private ToolBarDataSelect9 toolBarDataSelect91;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Button buttonSort;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private Hand.Fendevio.Lambda.Controls.RowList rowList1;
        private Hand.Fendevio.Lambda.Controls.laTextBox laTextBox1;
        /// <summary>
        /// Its Enabled value is the filter-active flag: ChangeButtonEnabled and
        /// IsEnabledButtonResetRefine both read it, and EnabledButtonRefine is the only code here
        /// that sets it after InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button buttonSearchCancel;
        /// <summary>
        /// Made visible together with buttonSearchCancel, so it appears only while a filter is in
        /// effect.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel labelRefine;
        private System.Windows.Forms.Button buttonBulkDeletion;
        private System.Windows.Forms.Button buttonInsert;

        /// <summary>
        /// ヒント：	このフォームは、Windows フォーム デザイナを使用して変更できます。
        /// 		コード エディタを使って変更しないでください。
        /// </summary>

		#region Windows フォーム デザイナ で生成されたコード 
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose; base.Dispose runs in both
			// cases.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region Windows フォーム デザイナ で生成されたコード
        /// <summary>
        /// The buttons sit in one column at x=704, 30 px apart from y=8 (add) to y=248 (filter
        /// cancel), with tab order 18 to 28 in the same sequence; DPISizeChange later moves the
        /// column. The row list's cell layouts are loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_KFUDOU));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.toolBarDataSelect91 = new ToolBarDataSelect9();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonSort = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
            this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.buttonSearchCancel = new System.Windows.Forms.Button();
            this.labelRefine = new Infragistics.Win.Misc.UltraLabel();
            this.buttonBulkDeletion = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonSearchCancel);
            this.splitContainer1.Panel2.Controls.Add(this.laTextBox1);
            this.splitContainer1.Panel2.Controls.Add(this.rowList1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSearch);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSort);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDown);
            this.splitContainer1.Panel2.Controls.Add(this.buttonUp);
            this.splitContainer1.Panel2.Controls.Add(this.buttonBulkDeletion);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDelete);
            this.splitContainer1.Panel2.Controls.Add(this.buttonInsert);
            this.splitContainer1.Panel2.Controls.Add(this.buttonAdd);
            this.splitContainer1.Size = new System.Drawing.Size(994, 337);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelRefine);
            this.panel1.Controls.Add(this.toolBarDataSelect91);
            this.panel1.Size = new System.Drawing.Size(994, 57);
            // 
            // toolBarDataSelect91
            // 
            this.toolBarDataSelect91.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect91.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect91.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect91.Name = "toolBarDataSelect91";
            this.toolBarDataSelect91.Size = new System.Drawing.Size(994, 57);
            this.toolBarDataSelect91.TabIndex = 0;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSearch.Location = new System.Drawing.Point(704, 218);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(89, 24);
            this.buttonSearch.TabIndex = 25;
            this.buttonSearch.Text = "検索(&R)";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonSort
            // 
            this.buttonSort.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSort.Location = new System.Drawing.Point(704, 188);
            this.buttonSort.Name = "buttonSort";
            this.buttonSort.Size = new System.Drawing.Size(89, 24);
            this.buttonSort.TabIndex = 24;
            this.buttonSort.Text = "並べ替え(&L)";
            this.buttonSort.UseVisualStyleBackColor = true;
            this.buttonSort.Click += new System.EventHandler(this.buttonSort_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDown.Location = new System.Drawing.Point(704, 158);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(89, 24);
            this.buttonDown.TabIndex = 23;
            this.buttonDown.Text = "下へ移動(&B)";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonUp.Location = new System.Drawing.Point(704, 128);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(89, 24);
            this.buttonUp.TabIndex = 22;
            this.buttonUp.Text = "上へ移動(&U)";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDelete.Location = new System.Drawing.Point(704, 68);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(89, 24);
            this.buttonDelete.TabIndex = 20;
            this.buttonDelete.Text = "削除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonAdd.Location = new System.Drawing.Point(704, 8);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(89, 24);
            this.buttonAdd.TabIndex = 18;
            this.buttonAdd.Text = "新規(&I)";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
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
            this.rowList1.FooterWidth = 695;
            this.rowList1.GridType = default(Hand.Fendevio.Lambda.Controls.MeisaiType);
            this.rowList1.HeaderHeight = 1;
            this.rowList1.HeaderWidth = 695;
            this.rowList1.Location = new System.Drawing.Point(3, 3);
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
            this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9"))));
            this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(695, 138);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(229, 102);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(100, 20);
            this.laTextBox1.TabIndex = 27;
            // 
            // buttonSearchCancel
            // 
            this.buttonSearchCancel.Enabled = false;
            this.buttonSearchCancel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSearchCancel.Location = new System.Drawing.Point(704, 248);
            this.buttonSearchCancel.Name = "buttonSearchCancel";
            this.buttonSearchCancel.Size = new System.Drawing.Size(89, 24);
            this.buttonSearchCancel.TabIndex = 28;
            this.buttonSearchCancel.Text = "絞込解除(&C)";
            this.buttonSearchCancel.UseVisualStyleBackColor = true;
            this.buttonSearchCancel.Click += new System.EventHandler(this.buttonSearchCancel_Click);
            // 
            // labelRefine
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.Khaki;
            appearance1.FontData.Name = "ＭＳ ゴシック";
            appearance1.FontData.SizeInPoints = 11F;
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.labelRefine.Appearance = appearance1;
            this.labelRefine.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.labelRefine.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.labelRefine.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelRefine.Location = new System.Drawing.Point(808, 13);
            this.labelRefine.Name = "labelRefine";
            this.labelRefine.Size = new System.Drawing.Size(102, 30);
            this.labelRefine.TabIndex = 1;
            this.labelRefine.Text = "絞込表示中";
            this.labelRefine.UseAppStyling = false;
            this.labelRefine.Visible = false;
            // 
            // buttonBulkDeletion
            // 
            this.buttonBulkDeletion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonBulkDeletion.Location = new System.Drawing.Point(704, 98);
            this.buttonBulkDeletion.Name = "buttonBulkDeletion";
            this.buttonBulkDeletion.Size = new System.Drawing.Size(89, 24);
            this.buttonBulkDeletion.TabIndex = 21;
            this.buttonBulkDeletion.Text = "一括削除(&X)";
            this.buttonBulkDeletion.UseVisualStyleBackColor = true;
            this.buttonBulkDeletion.Click += new System.EventHandler(this.buttonBulkDeletion_Click);
            // 
            // buttonInsert
            // 
            this.buttonInsert.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonInsert.Location = new System.Drawing.Point(704, 38);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(89, 24);
            this.buttonInsert.TabIndex = 19;
            this.buttonInsert.Text = "挿入(&A)";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // Table_KFUDOU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 394);
            this.DefaultFieldNo = "KFUDOU_D_1_C11";
            this.Name = "Table_KFUDOU";
            this.Deactivate += new System.EventHandler(this.Table_KFUDOU_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Table_KFUDOU_FormClosed);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion

        #endregion

		#region 設定機能

		//20180523 UPD010-002
		private FormKFUDOUSearch _formKFUDOUSearch;



		#region IHoteiGamen5メンバ

        /// <summary>
        /// Hands the data-select toolbar to callers of IHoteiGamen5.
        /// </summary>
        public ToolBarDataSelect9 ToolBarDataSelect
        {
            get { return toolBarDataSelect91; }
        }

        /// <summary>
        /// Index of the first visible grid row; reset to 0 when a filter is cleared.
        /// </summary>
        private int _firstIndex;
        public int FirstIndex
        {
            get { return _firstIndex; }
            set { _firstIndex = value; }
        }

        /// <summary>
        /// Index of the last visible grid row: Rows.Count - 1 at construction, or
        /// dataGridView1.RowCount - 1 after a filter is cleared; for example, 3 rows give 2.
        /// </summary>
        private int _lastIndex;
        public int LastIndex
        {
            get { return _lastIndex; }
            set { _lastIndex = value; }
        }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// Builds the controls only and leaves D unset, so the data methods below need the
		/// DataManager constructor.
		/// </summary>
		public Table_KFUDOU()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		#endregion

		#region 事務データ用コンストラクタ

		/// <summary>
		/// The order matters: D must be set before the grid and toolbar initialise against this
		/// form, and the padding row must exist before _lastIndex is read.
		/// </summary>
		public Table_KFUDOU(DataManager dataManager_)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            //データマネージャ
            D = dataManager_;

            //グリッドの初期化
            InitializeHoteiGrid("KFUDOU1", "VIEWIDX", false, MDIType.Normal);

            //データ選択ツールバー初期化
            this.toolBarDataSelect91.Initialize(this);

            //入力用行設定
            this.CreateNewData(1);
            _firstIndex = 0;
            // Because CreateNewData(1) ran first, this is at least 0 unless adding the row failed.
            _lastIndex = D.T.Tables[this.TableName].Rows.Count - 1;            
		}

		#endregion

		#endregion

        #region リサイズハンドラ
        /// <summary>
        /// DPI設定変更による再構築後処理
        /// </summary>
        public override void DPISizeChange()
        {
            // The base resize runs first; the row list width and the button column are then
            // adjusted to match it.
            base.DPISizeChange();

            // 690 logical pixels are scaled for this window's DPI; the chained assignment puts
            // buttonSearch, buttonSearchCancel and x 10 px to the right of the list, and every
            // other button is aligned to x.
            this.rowList1.Width = Utility.AdjustDPI(this.Handle, 690);
            int x;
            this.buttonSearch.Left = x = this.buttonSearchCancel.Left = this.rowList1.Right + 10;
            this.buttonSort.Left = x;
            this.buttonDown.Left = x;
            this.buttonUp.Left = x;
            this.buttonBulkDeletion.Left = x;
            this.buttonDelete.Left = x;
            this.buttonInsert.Left = x;
            this.buttonAdd.Left = x;
        }
        #endregion

		#region 未使用行作成
		/// <summary>
        /// 未使用行作成
        /// </summary>
        public override void CreateNewData()
        {
            //異動検知
            CreateNewData(this.D.T.Tables[this.TableName].Rows.Count + 1);
        }

        /// <summary>
        /// Pads the table until it holds count_ rows and does nothing if it already has that many.
        /// The public overload passes Rows.Count + 1, so it adds exactly one row; for example, a
        /// table with 2 rows and count_ = 3 runs the loop once.
        /// </summary>
        private void CreateNewData(int count_)
        {
            //異動検知
            try
            {
                // Events are switched off so that adding rows does not fire recalculation for each
                // one. The finally turns them back on, also after the early return below and when
                // a row add fails.
                this.D.InvokeEvent = false;

                //存在する行数の取得
                if (this.D.T.Tables[this.TableName].Rows.Count >= count_)
                    return;

                //存在する行数の取得
                int rowCount = this.D.T.Tables[this.TableName].Rows.Count;

                //最低限行分
                for (; rowCount < count_; rowCount++)
                {
                    //未使用番号取得
                    int na = HoteiUtility.GetUnUsedNo(this.D.T.Tables[this.TableName].Select("", "C1"), "C1");
                    // VIEWIDX continues after the current maximum, or starts at 1 in an empty
                    // table; for example, existing values 1, 2 and 5 give 6. Rows.Count is read
                    // again on each pass, so a row added earlier in the loop counts toward the
                    // maximum.
                    int no = this.D.T.Tables[this.TableName].Rows.Count == 0 ? 1 : (int)this.D.T.Tables[this.TableName].Compute("Max(VIEWIDX)", null) + 1;

                    // The row stays detached until Rows.Add. If a step throws, the catch stops the
                    // loop and the rows not yet added are simply missing.
                    DataRow newRow = this.D.T.Tables[this.TableName].NewRow();

                    #region データ設定
                    newRow.BeginEdit();
                    newRow["VIEWIDX"] = no;
                    newRow["C1"] = na;
                    newRow.EndEdit();
                    #endregion

                    //新規行追加
                    this.D.T.Tables[this.TableName].Rows.Add(newRow);
                }
            }
            catch { }
            finally { this.D.InvokeEvent = true; }
            return;
        }
        #endregion

        #region 再表示
        /// <summary>
		/// 全再表示を行います
		/// （データ変更時）
		/// </summary>
		public override void DBReDraw()
		{
			#region グリッド再表示
			// The grid is redrawn before the lower list, and the lower list shows the rows whose
			// Column1 value equals Index, ordered by SortColumn.
			this.GridRedraw(false);
			#endregion

            #region 下部リスト再表示
            this.SelectDataReDraw();
            #endregion
		}

		/// <summary>
		/// 下部リスト再表示を行います
		/// （上部項目変更時）
		/// </summary>
		public override void SelectDataReDraw()
		{
            #region 行データ
//20180523 UPD010-001
            rowList1.meisai.DataRows = this.D.T.Tables[this.TableName].Select(this.Column1.ColumnName + " = " + this.Index, this.SortColumn);
            #endregion
            //ボタン状態の変更
            this.ChangeButtonEnabled();
		}
		#endregion

        #region グリッド列定義
        /// <summary>
        /// 列設定
        /// </summary>
        protected override void SettingColumn()
        {
            //基本列
            base.SettingColumn();

            #region 列設定
            //カラム位置
            this.Column1.IsVisible = false;
            // Column1 is hidden, so the grid shows C11 (the DefaultFieldNo column) and C16 at a
            // fixed utility width.
            this.Column2.ColumnName = "C11";
            this.Column3.ColumnName = "C16";
            this.Column3.Width = HoteiUtility.JYUKYUSYAFUDOUSAN_SIMEI_SIZE;
            #endregion
        }
        #endregion

        #region ボタン状態制御
		/// <summary>
		/// Recomputes every editing button from three inputs: read-only mode, the filter flag and
		/// the current grid cell. Search and filter cancel are not touched here.
		/// </summary>
		private void ChangeButtonEnabled()
		{
			try
			{
				#region 入力不可
				// When the data is read-only or a filter is active, every button that changes or
				// reorders rows is disabled, sort included.
				if (this.D.IsReadOnly || this.buttonSearchCancel.Enabled)
				{
					this.buttonAdd.Enabled = false;
					this.buttonInsert.Enabled = false;
                    this.buttonDelete.Enabled = false;
                    this.buttonBulkDeletion.Enabled = false;
                    this.buttonUp.Enabled = false;
					this.buttonDown.Enabled = false;
                    // 20180627 INS004-003 -START
                    this.buttonSort.Enabled = false;
                    // 20180627 INS004-003 -END
                }
                else
				{
					this.buttonAdd.Enabled = true;
					this.buttonInsert.Enabled = true;

					// With no current cell, delete, bulk delete, up, down and sort keep whatever
					// state they had before.
					if (this.dataGridView1.CurrentCell != null)
					{
						int selectedRowIndex = this.dataGridView1.CurrentCell.RowIndex;
						// Delete needs more than one grid row. Bulk delete also requires
						// D["KKIHON_T_1_1_7"].I to be 0; the single & evaluates both sides.
						this.buttonDelete.Enabled = (this.dataGridView1.Rows.Count > 1) ? true : false;
                        // 20180614 INS004-003 -START
                        //分離元データは1件削除不可
                        this.buttonBulkDeletion.Enabled = this.buttonDelete.Enabled & this.D["KKIHON_T_1_1_7"].I == 0;
                        // 20180614 INS004-003 -END
                        this.buttonUp.Enabled = (selectedRowIndex > 0) ? true : false;
						// Down is disabled on the last row: with 4 rows and index 3, 3 < 3 is
						// false. Any exception leaves the buttons partly updated.
						this.buttonDown.Enabled = (selectedRowIndex < (dataGridView1.Rows.Count - 1)) ? true : false;
                        // 20180627 INS004-003 -START
                        this.buttonSort.Enabled = this.dataGridView1.Rows.Count > 1;
                        // 20180627 INS004-003 -END
                    }
				}
			}
			catch{}
		}		
		#endregion

	    #region イベント
        #region 行追加ボタン
        /// <summary>
        /// ボタン制御行追加
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            //入力不可
            if (this.D.IsReadOnly)
                return;

            // Order: commit any open cell editor, append one row, force recalculation for the
            // first six characters of TableName, redraw all MDI children, then run the toolbar's
            // last-record action. If TableName were shorter than six characters, Substring would
            // throw and the catch would skip the remaining steps.
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                // 編集中チェック
                if (this.Row.Editor != null)
                    (this.Row.Editor as IInputCompo).LeaveCell();

                #region 行追加

                //行追加
                CreateNewData();
                // 20180816 SYS015 -START
                D.ForcedInvokeCalculate(TableName.Substring(0, 6));
                // 20180816 SYS015 -END

                //データ再表示
                (this.MdiParent as FormMain).RedrawMDIChildren();
                #endregion
                //再表示
                this.ToolBarExecuteLast(sender, e);
            }
            catch { }

            // Reached after any swallowed exception, so the start/end bracket stays balanced; the
            // read-only return above comes before StartButtonClick.
            HoteiUtility.EndButtonClick(sender as Button);

            //ボタン状態の変更
            this.ChangeButtonEnabled();
        }
        #endregion

        #region 行挿入ボタン
        /// <summary>
        /// ボタン制御行挿入
        /// </summary>
        private void buttonInsert_Click(object sender, System.EventArgs e)
        {
            //入力不可
            if (this.D.IsReadOnly)
                return;

            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                #region 行挿入
                // The insert is done by the inherited ButtonInsert.
                this.ButtonInsert();
                #endregion
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);

            //ボタン状態の変更
            this.ChangeButtonEnabled();
        }
        #endregion

        #region 行削除ボタン
        /// <summary>
        /// ボタン制御行削除
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                #region 行削除 
                // 20180620_SYS003_SYS004_SYS008 CHG -START
                this.ButtonDelete();
                // 20180620_SYS003_SYS004_SYS008 CHG -END
                #endregion
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);

            //ボタン状態の変更
            this.ChangeButtonEnabled();
        }
        #endregion

        #region 一括削除ボタン
        /// <summary>
        /// ボタン制御一括削除
        /// </summary>
        private void buttonBulkDeletion_Click(object sender, System.EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                // 編集中チェック
                if (this.Row.Editor != null)
                    (this.Row.Editor as IInputCompo).LeaveCell();
                // The bulk-delete dialog is modal and owned by this form, and the using block
                // disposes it after it closes.
                using (FormKFUDOUDelete form = new FormKFUDOUDelete(this))
                {
                    form.ShowDialog(this);
                }
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);

            //ボタン状態の変更
            this.ChangeButtonEnabled();
        }
        #endregion

        /// <summary>
        /// 行削除後再作成
        /// </summary>
        public override void AfterButtonDelete()
        {
            // After a delete, the table is padded back to at least one row, so it never ends up
            // empty.
            CreateNewData(1);
        }
        #endregion

        #region 上へ移動ボタン
        /// <summary>
        /// ボタン制御上へ移動
        /// </summary>
        private void buttonUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                #region 行移動
                // The move is done by the inherited ButtonUp; the enabled states are then
                // recomputed for the new current row.
                this.ButtonUp();
                #endregion
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);

            //ボタン状態の変更
            this.ChangeButtonEnabled();
        }
        #endregion

        #region 下へ移動ボタン
        /// <summary>
        /// ボタン制御下へ移動
        /// </summary>
        private void buttonDown_Click(object sender, System.EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                #region 行移動
                // The move is done by the inherited ButtonDown, which mirrors the up button.
                this.ButtonDown();
                #endregion
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);

            //ボタン状態の変更
            this.ChangeButtonEnabled();
        }
        #endregion

        #region 並べ替えボタン
        /// <summary>
        /// ボタン制御並べ替え
        /// </summary>
        private void buttonSort_Click(object sender, System.EventArgs e)
        {
            try
            {
                HoteiUtility.StartButtonClick(sender as Button);

                // 編集中チェック
                if (this.Row.Editor != null)
                    (this.Row.Editor as IInputCompo).LeaveCell();

                // The sort dialog is modal and is keyed by FormSort1.SortID.FUDOU; unlike the
                // other handlers, this one does not recompute the button states afterwards.
                using (FormSort1 form = new FormSort1(this, FormSort1.SortID.FUDOU))
                {
                    form.ShowDialog();
                }
            }
            catch { }

            HoteiUtility.EndButtonClick(sender as Button);
        }
        #endregion


		#region 絞込みボタン

		/// <summary>
		/// ボタン制御入力内容絞込み
		/// </summary>
		private void buttonSearch_Click(object sender, EventArgs e)
		{
			// Only one search window exists at a time: a second click activates the open one
			// instead of creating another.
			try
			{
				// 編集中チェック
				if (this.Row.Editor != null)
					(this.Row.Editor as IInputCompo).LeaveCell();

				// すでに起動されていないかチェックを行う
				if (this._formKFUDOUSearch == null)
				{
					// 起動されていない
					FormKFUDOUSearch form = new FormKFUDOUSearch(this);
					// When the window closes, this handler clears _formKFUDOUSearch so the next
					// click creates a fresh one.
					form.FormClosed +=new FormClosedEventHandler(_form_FormClosed);

					form.TopMost = false;

					// The window is owned by this form and shown modeless, so the grid stays
					// usable while it is open.
					this.AddOwnedForm(form);
					this._formKFUDOUSearch = form;
					form.Show();
				}
				else
				{
					// 起動されている
					this._formKFUDOUSearch.Activate();
				}
			}
			catch{}
		}

		#endregion

		#region 絞込み解除ボタン

		// 絞込解除押下
		private void buttonSearchCancel_Click(object sender, EventArgs e)
		{
			try
			{
				HoteiUtility.StartButtonClick(sender as Button);

				// 絞込解除
				this.EnabledButtonRefine(false);
			}
			catch{}

			HoteiUtility.EndButtonClick(sender as Button);
		}

        /// <summary>
        /// 絞込解除のボタン制御
        /// </summary>
        public void EnabledButtonRefine(bool _enabled)
		{
			// 絞込みは解除できない
			if (!_enabled)
			{
				#region 絞込み解除

				// 全行表示
				for (int r = 0; r < this.dataGridView1.Rows.Count; r++)
				{
					// Clearing the filter makes every grid row visible and resets the visible
					// index range to the whole grid.
					this.dataGridView1.Rows[r].Visible = true;
				}
				// 表示行番号加算
				this._firstIndex = 0;
				this._lastIndex = this.dataGridView1.RowCount - 1;

				#endregion
			}

			// The cancel button and the label follow the flag, and ChangeButtonEnabled then
			// re-applies the editing lock that depends on it.
			this.buttonSearchCancel.Enabled = _enabled;
		    this.labelRefine.Visible = _enabled;

		    // 20180614 INS004-003 -START
		    ChangeButtonEnabled();
		    // 20180614 INS004-003 -END
		}

        /// <summary>
        /// 絞込解除ボタン状態取得
        /// </summary>
		public bool IsEnabledButtonResetRefine
		{
			get
			{
				// Reports whether a filter is active, using the same flag that ChangeButtonEnabled
				// uses.
				return this.buttonSearchCancel.Enabled;
			}
		}

		#endregion

		/// <summary>
		/// 「FormKFUDOUSearch」(絞込ウィンドウ)が閉じられた場合の処理
		/// </summary>
		private void _form_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Only clears the reference; the closed window itself is not touched again.
			this._formKFUDOUSearch = null;
		}

		#region 入力エリア数変更

		// 20170907 UPD004-001 -START
		/// <summary>
		///  InputAreaリサイズ処理
		/// </summary>
		public override void FormMDIBase_InputAreaSizeChange(SizeChangeEventArgs e)
		{
			// Only field KFUDOU_D_1_C14 gets a custom width: ADDRESS_SIZE times the current
			// AdjustmentWidth, rounded. Handled stops the base from sizing it again; every other
			// field goes to the base.
			if (e.FNo == "KFUDOU_D_1_C14")
			{
				e.Width = (int)Math.Round((HoteiUtility.ADDRESS_SIZE) * ControlsManager.GetInstance().AdjustmentWidth);
				e.Handled = true;
			}
			else
				base.FormMDIBase_InputAreaSizeChange(e);
		}
		// 20170907 UPD004-001 -END

		#endregion

		#region セル編集 終了前処理
		/// <summary>
		/// セル編集 終了前処理(実行前)
		/// </summary>
		public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
		{
			//基本処理
			base.FormMDIBase_BeforeCalculate(e);
			// Events are suspended while the related tables are written. Because the catch
			// swallows every exception, the line that turns events back on always runs.
			try
			{
				// EVENT発生停止
				this.D.InvokeEvent = false;

				// 名称
				if (e.FNo == "KFUDOU_D_1_C16")
				{
					// 署番号
					string siti = this.GetActiveRow()["C1"].ToString();

					// A new C16 value is copied into C15 of the rows in these three tables whose
					// C1 equals the active row's C1. The blocks below also copy it into C82 in
					// SIYORY1 and C92 in YZRIUK1 for rows whose C2 equals that number. If a table
					// is missing, IndexOf gives -1, the indexer throws, and the remaining updates
					// are skipped.
					string[] table = new string[] { "SIYORY1", "YZRIUK1", "ASSENN1" };

					foreach (string tableName in table)
					{
						int tIndex = this.D.T.Tables.IndexOf(tableName);
						DataRow[] rowArray = this.D.T.Tables[tIndex].Select("C1 = " + siti, "");
						if (rowArray.Length != 0)
						{
							foreach (DataRow r in rowArray)
							{
								r["C15"] = e.Value;
							}
						}
					}
					// 20180614 UPD004-002 -START
					{
						// 支払調書名称
						int tIndex = this.D.T.Tables.IndexOf("SIYORY1");
						DataRow[] rowArray = this.D.T.Tables[tIndex].Select("C2 = " + siti, "");
						if (rowArray.Length != 0)
						{
							foreach (DataRow r in rowArray)
							{
								r["C82"] = e.Value;
							}
						}
					}
					{
						// 支払調書名称
						int tIndex = this.D.T.Tables.IndexOf("YZRIUK1");
						DataRow[] rowArray = this.D.T.Tables[tIndex].Select("C2 = " + siti, "");
						if (rowArray.Length != 0)
						{
							foreach (DataRow r in rowArray)
							{
								r["C92"] = e.Value;
							}
						}
					}
					// 20180614 UPD004-002 -END
				}
			}
			catch
			{
			}

			// EVENT発生再開
			this.D.InvokeEvent = true;
		}
		#endregion

		#region 行削除前処理
		/// <summary>
		/// 行削除前処理(保存前)
		/// </summary>
		public override void BeforeButtonDelete(System.Data.DataRow row_, DataManager D_)
		{
			try
			{
				// EVENT発生停止
				this.D.InvokeEvent = false;

				// The base delete handling runs first and is passed this.D, not the D_ argument.
				base.BeforeButtonDelete(row_, this.D);

				// 20180614 UPD004-003 -START

				// 支払調書　不動産使用料
				DataTable syy1 = this.D.T.Tables["SIYORY1"];
				// Rows whose C1 equals the deleted row's C1 are deleted. Rows that only reference
				// it through C2 keep existing but have that reference and its dependent fields
				// cleared. C1 is checked first, so a row matching both is deleted. Rows are
				// visited in descending VIEWIDX order.
				foreach (DB.SIYORY1Row r in syy1.Select(string.Format("C1 = {0} OR C2 = {1}", row_["C1"], row_["C1"]), "VIEWIDX DESC"))
				{
					if (r.C1 == (int)row_["C1"])
					{
						// 行削除
						this.D.DBRowEdit(r, DBEditType.DELETE);
					}
					else if (r.C2 == (int)row_["C1"])
					{
						// 不動産削除
						r.BeginEdit();
						// Zeroing C2 detaches the row, and the name, coefficient, area and amount
						// fields that depended on it are reset together inside one edit.
						r.C2 = 0;	// 不動産
						r.C82 = "";	// 不動産名称
						r.C84 = 0;	// 住宅係数
						r.C85 = 0;	// 居住の用適用面積
						r.C86 = 0;	// その他の用適用面積
						r.C87 = 0;	// 調書記載額
						r.EndEdit();
					}
				}

				// 支払調書　不動産譲受対価
				DataTable yzr1 = this.D.T.Tables["YZRIUK1"];
				// Same rule as for SIYORY1, with the dependent fields C92 and C94 to C97.
				foreach (DB.YZRIUK1Row r in yzr1.Select(string.Format("C1 = {0} OR C2 = {1}", row_["C1"], row_["C1"]), "VIEWIDX DESC"))
				{
					if (r.C1 == (int)row_["C1"])
					{
						// 行削除
						this.D.DBRowEdit(r, DBEditType.DELETE);
					}
					else if (r.C2 == (int)row_["C1"])
					{
						// 不動産削除
						r.BeginEdit();
						r.C2 = 0;	// 不動産
						r.C92 = "";	// 不動産名称
						r.C94 = 0;	// 住宅・税務署記載
						r.C95 = 0;	// 居住用適用面積
						r.C96 = 0;	// その他用適用面積
						r.C97 = 0;	// 調書記載額
						r.EndEdit();
					}
				}

				// 支払調書　不動産あっせん手数料
				DataTable asn1 = this.D.T.Tables["ASSENN1"];
				// ASSENN1 is matched on C1 only, so every row selected here is deleted.
				foreach (DB.ASSENN1Row r in asn1.Select(string.Format("C1 = {0}", row_["C1"]), "VIEWIDX DESC"))
				{
					if (r.C1 == (int)row_["C1"])
					{
						// 行削除
						this.D.DBRowEdit(r, DBEditType.DELETE);
					}
				}
				// 20180614 UPD004-003 -END
			}
			catch{}

			// EVENT発生再開
			this.D.InvokeEvent = true;
		}
		#endregion

		#region ツールバー実行処理クリック時の制御
		/// <summary>
		/// 支払調書
		/// </summary>
		public override void ToolBarExecuteSIYORY(object sender, EventArgs e)
		{
			// 編集中チェック
			if (this.Row.Editor != null)
				(this.Row.Editor as IInputCompo).LeaveCell();

			(this.MdiParent as FormMain).MDIFormShow("SIYORY", "TYOSYO", "不動産の使用料等の支払調書");
		}

		/// <summary>
		/// Each toolbar action commits any open cell editor first, then asks the main form to open
		/// the related screen by its key pair and title.
		/// </summary>
		public override void ToolBarExecuteYZRIUK(object sender, EventArgs e)
		{
			// 編集中チェック
			if (this.Row.Editor != null)
				(this.Row.Editor as IInputCompo).LeaveCell();

			(this.MdiParent as FormMain).MDIFormShow("YZRIUK", "TYOSYO", "不動産等の譲受けの対価の支払調書");
		}

		public override void ToolBarExecuteASSENN(object sender, EventArgs e)
		{
			// 編集中チェック
			if (this.Row.Editor != null)
				(this.Row.Editor as IInputCompo).LeaveCell();

			(this.MdiParent as FormMain).MDIFormShow("ASSENN", "TYOSYO", "不動産等のあっせん手数料の支払調書");
		}

		#endregion
		// 20180523 UPD010-001

		#region フォーム非表示イベント

		/// <summary>
		/// フォームが隠れるときに発生します。
		/// </summary>
		private void Table_KFUDOU_Deactivate(object sender, EventArgs e)
		{
			// Deactivating this form closes the search window; its FormClosed handler then clears
			// the reference.
			if (this._formKFUDOUSearch != null)
			{
				this._formKFUDOUSearch.Close();
			}
		}

		#endregion


		/// <summary>
		/// Closing the form clears any active filter, which makes all rows visible and resets the
		/// index range.
		/// </summary>
		private void Table_KFUDOU_FormClosed(object sender, FormClosedEventArgs e)
		{
			//ボタン状態の変更
			this.EnabledButtonRefine(false);
		}

	    #endregion
    }
    #endregion
}
