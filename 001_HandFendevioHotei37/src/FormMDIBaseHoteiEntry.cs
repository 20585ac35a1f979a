using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using CellValueType = Hand.Fendevio.Lambda.Controls.ValueType;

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
        protected Row row1;
        protected Row row2;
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
            this.row1 = new Row();
            this.row1.Name = "row1";
            this.panel1.Controls.Add(toolBar_);
            toolBar_.Dock = DockStyle.Fill;
            this.panel1.Height = 57;
            if (withPrevious_)
            {
                this.row2 = new Row();
                this.row2.Name = "row2";
                this.tabControl1 = new TabControl();
                this.tabControl1.Name = "tabControl1";
                this.tabControl1.Dock = DockStyle.Fill;
                this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            }
        }

        /// <summary>区画の中身を置いた後：大きさを合わせ、画面に置く</summary>
        protected void PlaceRows(string title_, string previousTitle_)
        {
            if (this.tabControl1 != null)
            {
                this.tabControl1.TabPages.Add(HoteiScreenLayout.Page(title_, this.row1));
                this.tabControl1.TabPages.Add(HoteiScreenLayout.Page(previousTitle_, this.row2));
                HoteiScreenLayout.AddEditors(this.tabControl1.TabPages[0]);
            }
            else
            {
                this.row1.Location = new Point(8, 8);
                this.row1.Size = this.row1.GetContentSize();
                this.splitContainer1.Panel2.Controls.Add(this.row1);
                HoteiScreenLayout.AddEditors(this.splitContainer1.Panel2);
            }
            this.ClientSize = new Size(900, 560);
        }

        /// <summary>データと一覧（左の列：番号と名前の列）</summary>
        protected void SetData(DataManager dataManager_, string tableName_, string noColumn_, string nameColumn_, MDIType type_)
        {
            this.D = dataManager_;
            this.noColumn = noColumn_;
            this.nameColumn = nameColumn_;
            this.InitializeHoteiGrid(tableName_, "VIEWIDX", true, type_);
        }

        protected override void SettingColumn()
        {
            base.SettingColumn();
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
            this.GridRedraw(false);
            this.SelectDataReDraw();
        }

        /// <summary>選んでいるレコードを区画に出す</summary>
        public override void SelectDataReDraw()
        {
            DataRow[] rows = this.D.T.Tables[this.TableName].Select(this.Column1.ColumnName + " = " + this.Index, this.SortColumn);
            this.row1.DataRows = rows;
            if (this.row2 != null)
            {
                this.row2.DataRows = rows;
            }
        }

    }
}
