/*
 * Provides the base for entry screens: a toolbar in panel1, a record list on the left and an input
 * area on the right. The input area is row1, or two tab pages holding row1 and row2 when a
 * previous-submission copy is shown. The calls have to run in order: InitializeEntry creates the
 * rows and containers, the caller fills the rows, PlaceRows sizes them and puts them on screen,
 * and SetData binds the list. Selecting a list record pushes the matching DataRows into both rows
 * through SelectDataReDraw. Before the tab page changes or another screen opens, the pending cell
 * edit is written back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 左の一覧でレコードを選び、右の区画で入力する帳票別の画面。訂正の画面は tabControl1 の2枚目に
    /// 前回提出分（row2）を置く。
    /// </summary>
    public class FormMDIBaseHoteiEntry : FormMDIBaseHotei
    {
        /// <summary>前回提出分のタブ（訂正の画面だけ）</summary>
        public TabControl tabControl1;
        /// <summary>
        /// row1 is created by InitializeEntry, so it is null until that call.
        /// </summary>
        protected Row row1;
        /// <summary>
        /// row2 stays null unless InitializeEntry was called with withPrevious_ set to true.
        /// </summary>
        protected Row row2;
        /// <summary>
        /// These remain empty strings for screens set up through SetFixedRows.
        /// </summary>
        private string noColumn = "";
        private string nameColumn = "";

        public FormMDIBaseHoteiEntry()
        {
        }

        /// <summary>
        /// 区画を作る。withPrevious_ なら 今回提出分・前回提出分 のタブに分ける。区画の中身は呼び出し側が置く。
        /// </summary>
        protected void InitializeEntry(Control toolBar_, bool withPrevious_)
        {
            // row1 is created on every call, so the caller has to fill it before PlaceRows puts it
            // on screen.
            this.row1 = new Row();
            this.row1.Name = "row1";
            this.panel1.Controls.Add(toolBar_);
            toolBar_.Dock = DockStyle.Fill;
            // This fixes the toolbar strip at 57 px, and the docked toolbar fills it.
            this.panel1.Height = 57;
            if (withPrevious_)
            {
                this.row2 = new Row();
                this.row2.Name = "row2";
                this.tabControl1 = new TabControl();
                this.tabControl1.Name = "tabControl1";
                this.tabControl1.Dock = DockStyle.Fill;
                // ページを替える前に入力中の値を書き戻す
                this.tabControl1.Selecting += (s, e) => this.Row.ExecuteLeaveCell(true);
                this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            }
        }

        /// <summary>区画の中身を置いた後：大きさを合わせ、画面に置く</summary>
        protected void PlaceRows(string title_, string previousTitle_)
        {
            // Whether tabControl1 exists is how this method tells a two-page screen from a
            // single-area one.
            if (this.tabControl1 != null)
            {
                this.tabControl1.TabPages.Add(HoteiScreenLayout.Page(title_, this.row1));
                this.tabControl1.TabPages.Add(HoteiScreenLayout.Page(previousTitle_, this.row2));
                // Editors are attached only to the first page, even though row2 is placed on the
                // second.
                HoteiScreenLayout.AddEditors(this.tabControl1.TabPages[0]);
            }
            else
            {
                this.row1.Location = new Point(8, 8);
                // The row is sized to its content, so the Panel2 container can scroll when the
                // content is larger than the panel.
                this.row1.Size = this.row1.GetContentSize();
                this.splitContainer1.Panel2.Controls.Add(this.row1);
                HoteiScreenLayout.AddEditors(this.splitContainer1.Panel2);
            }
            // Derived screens can set a different size afterwards. InitializeTyosyo, for example,
            // sets 994×460 after this call.
            this.ClientSize = new Size(900, 560);
        }

        /// <summary>データと一覧（左の列：番号と名前の列）。空のテーブルには1行作る。</summary>
        protected void SetData(DataManager dataManager_, string tableName_, string noColumn_, string nameColumn_, MDIType type_)
        {
            // The shorter overload always asks for a row to be created when the table is empty.
            SetData(dataManager_, tableName_, noColumn_, nameColumn_, type_, true);
        }

        /// <summary>データと一覧。isAdd_ が false なら空のテーブルに行を作らない（行は他の画面で作る）。</summary>
        protected void SetData(DataManager dataManager_, string tableName_, string noColumn_, string nameColumn_, MDIType type_, bool isAdd_)
        {
            this.D = dataManager_;
            // The column names are stored before InitializeHoteiGrid runs, and SettingColumn
            // copies them into Column2 and Column3.
            this.noColumn = noColumn_;
            this.nameColumn = nameColumn_;
            this.InitializeHoteiGrid(tableName_, "VIEWIDX", isAdd_, type_);
        }

        protected override void SettingColumn()
        {
            base.SettingColumn();
            // Only the Normal list type gets the hidden first column and the number and name
            // columns. Other types keep the settings made by the base class.
            if (this.Type != MDIType.Normal)
            {
                return;
            }
            this.Column1.IsVisible = false;
            this.Column2.ColumnName = this.noColumn;
            this.Column3.ColumnName = this.nameColumn;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // 最初は左上から見せる（最初のセルへ入った時のスクロールを戻す）
            this.splitContainer1.Panel2.AutoScrollPosition = Point.Empty;
            if (this.tabControl1 != null)
            {
                this.tabControl1.TabPages[0].AutoScrollPosition = Point.Empty;
            }
        }

        public override void DBReDraw()
        {
            // The list is redrawn first, and then the input area is filled from the record that is
            // now selected.
            this.GridRedraw(false);
            this.SelectDataReDraw();
        }

        /// <summary>区画に出すレコード（既定は一覧で選んでいるレコード）</summary>
        protected virtual DataRow[] GetEntryRows()
        {
            // Index is inserted into the filter text as it stands. For example, a first column
            // named X with Index "3" gives the filter "X = 3", sorted by SortColumn.
            return this.D.T.Tables[this.TableName].Select(this.Column1.ColumnName + " = " + this.Index, this.SortColumn);
        }

        /// <summary>選んでいるレコードを区画に出す</summary>
        public override void SelectDataReDraw()
        {
            DataRow[] rows = new DataRow[0];
            // Any exception while finding the rows leaves the empty array, so the input area shows
            // no record instead of failing.
            try
            {
                rows = this.GetEntryRows();
            }
            catch
            {
            }
            this.row1.DataRows = rows;
            if (this.row2 != null)
            {
                // The previous-submission page is bound to the same DataRows, because it shows
                // other columns of the same record.
                this.row2.DataRows = rows;
            }
        }

        /// <summary>MDI 親（FormMain）の画面を開く（入力中の値は先に書き戻す）</summary>
        protected void ShowForm(string id_, string kubun_, string text_)
        {
            // The cell being edited is written back first, so its value is not lost when the other
            // screen opens.
            if (this.Row.Editor != null)
            {
                (this.Row.Editor as IInputCompo).LeaveCell();
            }
            ((FormMain)this.MdiParent).MDIFormShow(id_, kubun_, text_);
        }
    }

    /// <summary>ToolBarDataSelect1 のツールバーを持つ帳票別の画面</summary>
    public class FormMDIBaseHoteiEntry1 : FormMDIBaseHoteiEntry, IHoteiGamen1
    {
        protected ToolBarDataSelect1 toolBarDataSelect11;

        public FormMDIBaseHoteiEntry1()
        {
            // The New and Acceptance buttons are hidden by default, and derived screens that need
            // them have to show them again.
            this.toolBarDataSelect11 = new ToolBarDataSelect1();
            this.toolBarDataSelect11.Name = "toolBarDataSelect11";
            this.toolBarDataSelect11.buttonNew.Visible = false;
            this.toolBarDataSelect11.buttonAcceptance.Visible = false;
        }

        public ToolBarDataSelect1 ToolBarDataSelect
        {
            get { return this.toolBarDataSelect11; }
        }

        /// <summary>
        /// 決まった数の行（月など）のテーブルの画面：行が無ければ作り（データの変更としては数えない）、一覧は type_ の並び。
        /// </summary>
        protected void SetFixedRows(DataManager dataManager_, string tableName_, int count_, MDIType type_)
        {
            // The Modified flag is saved and then restored around row creation, so creating the
            // fixed rows does not count as a user change.
            bool modified = dataManager_.Modified;
            dataManager_.CreateInitDBRows(tableName_, count_);
            dataManager_.Modified = modified;
            SetData(dataManager_, tableName_, "", "", type_);
            // The toolbar is initialised after SetData, once the list and data are bound.
            this.toolBarDataSelect11.Initialize(this);
        }

        /// <summary>
        /// 納付書の画面の区画を作り、区分ごとの 人員・支給額・税額（列 col_[i], +1, +2）の行を置く。次の行を返す。
        /// ツールバーは月の移動だけ。
        /// </summary>
        protected int NofuRows(string stem_, int[] col_)
        {
            // Hiding List and Teisyutu leaves only month navigation on the toolbar.
            this.toolBarDataSelect11.buttonList.Visible = false;
            this.toolBarDataSelect11.buttonTeisyutu.Visible = false;
            InitializeEntry(this.toolBarDataSelect11, false);
            // The screen uses four column positions: the section label at 0, count at c, amount at
            // c + 8 and tax at c + 22.
            int c = HoteiScreenLayout.CAPTION + 4;
            int y = 0;
            HoteiScreenLayout.Caption(this.row1, "区分", 0, y, c);
            HoteiScreenLayout.Caption(this.row1, "人員", c, y, 8);
            HoteiScreenLayout.Caption(this.row1, "支給額", c + 8, y, 14);
            // The header takes row 0, and y++ moves the section rows down to start at row 1.
            HoteiScreenLayout.Caption(this.row1, "税額", c + 22, y++, 14);
            string[] kubun = new string[] { "俸給・給料等", "賞与（役員賞与を除く）", "日雇労務者の賃金", "退職手当等", "弁護士・税理士等の報酬", "役員賞与" };
            for (int i = 0; i < kubun.Length; i++)
            {
                HoteiScreenLayout.Caption(this.row1, kubun[i], 0, y, c);
                // For section i the cells are stem_ + col_[i], + 1 and + 2. With stem "X_" and
                // col_[0] = 20, for example, section 0 uses X_20, X_21 and X_22. col_ therefore
                // needs at least six entries.
                HoteiScreenLayout.Number(this.row1, stem_ + col_[i], c, y, 7, 5);
                HoteiScreenLayout.Amount(this.row1, stem_ + (col_[i] + 1), c + 8, y, 13);
                HoteiScreenLayout.Amount(this.row1, stem_ + (col_[i] + 2), c + 22, y++, 13);
            }
            // After the header and six sections this returns 7, the first free row for the
            // caller's own lines.
            return y;
        }
    }

    /// <summary>一覧の無い、1 枚の区画（row1）だけの画面</summary>
    public class FormMDIBaseHoteiSheet : FormMDIBase
    {
        /// <summary>
        /// Unlike the entry screens, row1 is created here at construction.
        /// </summary>
        protected Row row1 = new Row();

        public FormMDIBaseHoteiSheet()
        {
            this.row1.Name = "row1";
        }

        /// <summary>区画の中身を置いた後：大きさを合わせ、入力コントロールと一緒に画面に置く</summary>
        protected void PlaceRow(int width_, int height_)
        {
            this.row1.Location = new Point(8, 8);
            this.row1.Size = this.row1.GetContentSize();
            // Editors are attached before row1 is added to the form.
            HoteiScreenLayout.AddEditors(this.row1);
            this.ClientSize = new Size(width_, height_);
            this.Controls.Add(this.row1);
        }
    }
}
