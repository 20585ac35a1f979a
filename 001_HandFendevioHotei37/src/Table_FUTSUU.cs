/*
 * A form that lists rows of the KSITYO1 table in a grid and shows the rows matching the current
 * Index in a detail list. Grid rows are limited to records whose VIEWIDX appears in the list from
 * HoteiUtility.GetInputFutsuu. DBReDraw calls GridRedraw(false), which only refills values when
 * the row count already matches. When the count differs, GridRedraw(true) adds or removes grid
 * rows until it matches, then calls SetGrid to fill them. SelectDataReDraw then loads the detail
 * rows for the selected Index into rowList1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 通常の表
    /// </summary>
    public class Table_FUTSUU : FormMDIBaseHotei, IHoteiGamen1
    {
        /// <summary>
        /// ツールバークラスクラスを返します
        /// </summary>
        public ToolBarDataSelect1 ToolBarDataSelect
        {
            // Exposes the toolbar created in InitializeComponent.
            get { return this.toolBarDataSelect11; }
        }

        public Table_FUTSUU()
        {
            InitializeComponent();
        }

        /// <summary>
        /// D is assigned before grid and toolbar set-up, so later queries on TableName read this
        /// DataManager's tables.
        /// </summary>
        public Table_FUTSUU(DataManager dataManager_)
        {
            InitializeComponent();

            this.D = dataManager_;

            InitializeHoteiGrid("KSITYO1", "VIEWIDX", true, MDIType.Normal);
            this.toolBarDataSelect11.Initialize(this);

            //新規・一覧・受理・提出ボタン非表示
            this.toolBarDataSelect11.buttonNew.Visible = false;
            this.toolBarDataSelect11.buttonList.Visible = false;
            this.toolBarDataSelect11.buttonAcceptance.Visible = false;
            this.toolBarDataSelect11.buttonTeisyutu.Visible = false;
        }

        /// <summary>
        /// 表の初期設定
        /// </summary>
        protected override void InitializeHoteiGrid(string tableName_, string sortColumn_, bool isAdd_, MDIType type_)
        {
            // TableName and SortColumn stored here drive every Select in SetGrid, GridRedraw and
            // SelectDataReDraw.
            this.TableName = tableName_;
            this.SortColumn = sortColumn_;
            this.Type = type_;
            this.SplitterDistance = 190;
        }

        /// <summary>
        /// カラムの設定
        /// </summary>
        protected override void SettingColumn()
        {
            // Base column set-up runs first; this override then hides Column1 and Column3 and
            // shows only the C11 value in Column2.
            base.SettingColumn();

            // Column1 is hidden but its ColumnName is still the key in SelectDataReDraw's filter.
            this.Column1.IsVisible = false;
            this.Column2.ColumnName = "C11";
            this.Column2.Width = HoteiUtility.SITYOUSON_SIMEI_SIZE;
            this.Column2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column3.IsVisible = false;
        }

        /// <summary>
        /// ＤＢから再描画
        /// </summary>
        public override void DBReDraw()
        {
            // The grid is refreshed before the detail list, which is rebuilt from the current
            // Index.
            this.GridRedraw(false);
            this.SelectDataReDraw();
        }

        /// <summary>
        /// 選択行を表示
        /// </summary>
        public override void SelectDataReDraw()
        {
            //Queryでmeisai１に代入した場合
            this.D.CreateInitDBRows(this.TableName, 1);
            // Index is appended unquoted, so an Index of 4 gives the filter "<Column1 name> = 4",
            // sorted by SortColumn.
            this.rowList1.meisai.DataRows = this.D.T.Tables[this.TableName].Select(this.Column1.ColumnName + " = " + this.Index, this.SortColumn);
        }

        /// <summary>
        /// グリッド再描画
        /// </summary>
        protected override void SetGrid()
        {
            //入力に関係しているレコードを取得
            List<string> listFutsuu = HoteiUtility.GetInputFutsuu(this.D);
            // With ["3","7"] the filter becomes VIEWIDX IN (3,7). An empty list gives "-1", so the
            // IN clause still holds one value.
            string idx = (listFutsuu.Count > 0) ? string.Join(",", listFutsuu.ToArray()) : "-1";

            DataTable dt = this.D.T.Tables[this.D.T.Tables.IndexOf(this.TableName)];
            // Sorting by SortColumn sets the order in which drs[i] is written to grid row i.
            DataRow[] drs = dt.Select(string.Format("VIEWIDX IN ({0})", idx), this.SortColumn);

            this.dataGridView1.SuspendLayout();
            try
            {
                // A column with no name gets an empty string instead of a value read from the
                // record.
                bool c1 = Utility.IsNullOrEmpty(this.Column1.ColumnName);
                bool c2 = Utility.IsNullOrEmpty(this.Column2.ColumnName);
                bool c3 = Utility.IsNullOrEmpty(this.Column3.ColumnName);

                // Values go into existing rows by position, so the grid must already hold
                // drs.Length rows. GridRedraw matches the counts before calling this method.
                for (int i = 0; i < drs.Length; i++)
                {
                    this.dataGridView1.Rows[i].SetValues
                    (
                        (c1) ? "" : drs[i][this.Column1.ColumnIndex].ToString(),
                        (c2) ? "" : drs[i][this.Column2.ColumnIndex].ToString(),
                        (c3) ? "" : drs[i][this.Column3.ColumnIndex].ToString()
                    );
                }
            }
            catch { }
            finally
            {
                this.dataGridView1.ResumeLayout();
            }
        }

        /// <summary>
        /// グリッド再描画
        /// </summary>
        /// <param name="IsRebuilding">リビルドのみ:true / 再リビルドあり:false</param>
        protected override void GridRedraw(bool IsRebuilding)
        {
            // true adjusts the row count and refills the grid. false only refills when the counts
            // already match; otherwise it calls itself with true.
            if (IsRebuilding)
            {
                try
                {
                    // IsListMake marks a rebuild in progress. It is cleared again in finally, so
                    // an exception cannot leave it set.
                    this.IsListMake = true;
                    this.dataGridView1.SuspendLayout();

                    int countCurrent = this.dataGridView1.Rows.Count;

                    //入力に関係しているレコードを取得
                    List<string> listFutsuu = HoteiUtility.GetInputFutsuu(this.D);
                    string idx = (listFutsuu.Count > 0) ? string.Join(",", listFutsuu.ToArray()) : "-1";
                    // This counts the same VIEWIDX filter that SetGrid uses, so the row count
                    // matches what SetGrid will write.
                    int countShow = this.D.T.Tables[this.TableName].Select(string.Format("VIEWIDX IN ({0})", idx)).Length;

                    if (countShow < countCurrent)
                    {
                        // With 5 current rows and 3 to show, i runs 3 and 4, so two rows are
                        // removed from the top.
                        for (int i = countShow; i < countCurrent; i++)
                        {
                            this.dataGridView1.Rows.RemoveAt(0);
                        }
                    }
                    else if (countShow > countCurrent)
                    {
                        // With 2 current rows and 5 to show, 3 empty rows are appended for SetGrid
                        // to fill.
                        this.dataGridView1.Rows.Add(countShow - countCurrent);
                    }

                    SetGrid();
                    // Called only after the rows hold their new values.
                    SelectDataGridView();
                    this.IsListMake = false;
                }
                catch { }
                finally
                {
                    this.IsListMake = false;
                    this.dataGridView1.ResumeLayout();
                }
            }
            else
            {
                List<string> listFutsuu = HoteiUtility.GetInputFutsuu(this.D);
                string idx = (listFutsuu.Count > 0) ? string.Join(",", listFutsuu.ToArray()) : "-1";
                // Equal counts mean the existing rows can simply be overwritten, which avoids any
                // row insertion or removal.
                if (this.D.T.Tables[this.TableName].Select(string.Format("VIEWIDX IN ({0})", idx)).Length == this.dataGridView1.Rows.Count)
                {
                    SetGrid();
                }
                else
                {
                    GridRedraw(true);
                }
            }
        }

        #region コンポーネント デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private Lambda.Controls.RowList rowList1;
        private ToolBarDataSelect1 toolBarDataSelect11;
        private Lambda.Controls.laTextBox laTextBox1;

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, before the base form releases
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_FUTSUU));
            this.rowList1 = new Lambda.Controls.RowList();
            this.toolBarDataSelect11 = new Hand.Fendevio.Hotei37.ToolBarDataSelect1();
            this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            this.splitContainer1.Panel2.Controls.Add(this.laTextBox1);
            this.splitContainer1.Panel2.Controls.Add(this.rowList1);
            this.splitContainer1.Size = new System.Drawing.Size(817, 395);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolBarDataSelect11);
            this.panel1.Size = new System.Drawing.Size(817, 57);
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
            this.rowList1.FooterWidth = 829;
            this.rowList1.GridType = Lambda.Controls.MeisaiType.Normal;
            this.rowList1.HeaderHeight = 1;
            this.rowList1.HeaderWidth = 829;
            this.rowList1.Location = new System.Drawing.Point(3, 3);
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells6"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells7"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells8"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells9"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells10"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells11"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells12"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells13"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells14"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells15"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells16"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells17"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells18"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells19"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells20"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells21"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells22"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells23"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells24"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells25"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells26"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells27"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells28"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells29"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells30"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells31"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells32"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells33"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells34"))));
            this.rowList1.MeisaiCells.Add(((Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells35"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells11"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells12"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells13"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells14"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells15"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells16"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells17"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells18"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells19"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells20"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells21"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells22"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells23"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells24"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells25"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells26"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells27"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells28"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells29"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells30"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells31"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells32"))));
            this.rowList1.MeisaiFixedCells.Add(((Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells33"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(829, 298);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // toolBarDataSelect11
            // 
            this.toolBarDataSelect11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolBarDataSelect11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolBarDataSelect11.Location = new System.Drawing.Point(0, 0);
            this.toolBarDataSelect11.Name = "toolBarDataSelect11";
            this.toolBarDataSelect11.Size = new System.Drawing.Size(817, 57);
            this.toolBarDataSelect11.TabIndex = 0;
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(238, 135);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(113, 20);
            this.laTextBox1.TabIndex = 1;
            // 
            // Table_FUTSUU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.ClientSize = new System.Drawing.Size(817, 452);
            this.Name = "Table_FUTSUU";
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
