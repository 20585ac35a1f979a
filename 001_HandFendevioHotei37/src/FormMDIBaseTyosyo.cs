using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 支払調書の画面（報酬・使用料・譲受け・あっせん・非居住者・配当）の共通部分。
    /// 左のリストで調書（1件1枚）を選び、右の入力区画（rowList1、1レコード）でその調書の項目を入力する。
    /// 訂正の画面（Table_X_1）は tabControl1 の2ページ：0 今回提出分（rowList1）、1 前回提出分（rowList2）。
    /// 入力区画のセルは画面ごとの行の定義（Layout）から作る。1行 = "見出し|項目,幅,型[,最大]|…"。
    /// 型 S:文字列（4番目の数のバイト数まで、無ければ幅×2バイトまで） N:金額 I:整数 K:番号（桁区切りなし） R:表示だけの文字列 RN:表示だけの番号。
    /// "=見出し" は区切りの見出し、"|:見出し,幅|…" は列の見出し。
    /// </summary>
    public class FormMDIBaseTyosyo : FormMDIBaseHotei
    {
        /// <summary>見出しの幅（升目）</summary>
        private const int CaptionWidth = 20;

        /// <summary>訂正の画面のページ（0 今回提出分、1 前回提出分）。訂正でない画面は null。</summary>
        public TabControl tabControl1;
        protected RowList rowList1;
        protected RowList rowList2;
        protected laTextBox laTextBox1;

        /// <summary>調書のテーブル（左のリストのテーブルと違うのは報酬の画面だけ）</summary>
        private string detailTableName;

        public FormMDIBaseTyosyo()
        {
        }

        /// <summary>
        /// 画面を作る。gridTable_ は左のリスト、detailTable_ は調書のテーブル。
        /// layoutPrev_ があれば訂正の画面として2ページにする。
        /// </summary>
        protected void InitializeTyosyo(DataManager dataManager_, string gridTable_, string detailTable_, string[] layout_, string[] layoutPrev_)
        {
            this.D = dataManager_;
            this.detailTableName = detailTable_;
            InitializeHoteiGrid(gridTable_, "VIEWIDX", false, MDIType.Normal);

            this.SuspendLayout();
            this.laTextBox1 = new laTextBox();
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Visible = false;
            this.rowList1 = CreateRowList("rowList1", layout_);
            if (layoutPrev_ == null)
            {
                this.rowList1.Dock = DockStyle.Fill;
                this.splitContainer1.Panel2.Controls.Add(this.rowList1);
            }
            else
            {
                this.rowList2 = CreateRowList("rowList2", layoutPrev_);
                this.tabControl1 = new TabControl();
                this.tabControl1.Name = "tabControl1";
                this.tabControl1.Dock = DockStyle.Fill;
                TabPage page1 = new TabPage("今回提出分");
                TabPage page2 = new TabPage("前回提出分");
                this.rowList1.Dock = DockStyle.Fill;
                this.rowList2.Dock = DockStyle.Fill;
                page1.Controls.Add(this.rowList1);
                page2.Controls.Add(this.rowList2);
                this.tabControl1.TabPages.Add(page1);
                this.tabControl1.TabPages.Add(page2);
                // ページを替える前に入力中の値を書き戻す
                this.tabControl1.Selecting += (s, e) => this.Row.ExecuteLeaveCell(true);
                this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            }
            this.splitContainer1.Panel2.Controls.Add(this.laTextBox1);
            this.panel1.Height = 57;
            this.ClientSize = new Size(994, 460);
            this.ResumeLayout(false);

            foreach (Cell c in this.rowList1.MeisaiCells)
            {
                if (c.IsInputCell)
                {
                    this.DefaultFieldNo = c.FieldName;
                    break;
                }
            }
        }

        /// <summary>行の定義から入力区画を作る</summary>
        private RowList CreateRowList(string name_, string[] layout_)
        {
            RowList list = new RowList();
            list.Name = name_;
            list.BackColor = SystemColors.Control;
            list.Font = new Font("ＭＳ ゴシック", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            list.GridType = MeisaiType.Normal;
            list.DesignRowCount = 1;
            string stem = this.detailTableName.Substring(0, 6) + "_D_1_";
            for (int y = 0; y < layout_.Length; y++)
            {
                string line = layout_[y];
                if (line.StartsWith("=", StringComparison.Ordinal))
                {
                    list.MeisaiFixedCells.Add(Fixed(line.Substring(1), 0, y, 80));
                    continue;
                }
                string[] parts = line.Split('|');
                if (parts[0].Length > 0)
                {
                    list.MeisaiFixedCells.Add(Fixed(parts[0], 1, y, CaptionWidth - 1));
                }
                int x = CaptionWidth;
                for (int i = 1; i < parts.Length; i++)
                {
                    string[] f = parts[i].Split(',');
                    int width = int.Parse(f[1], CultureInfo.InvariantCulture);
                    if (f[0].StartsWith(":", StringComparison.Ordinal))
                    {
                        list.MeisaiFixedCells.Add(Fixed(f[0].Substring(1), x, y, width));
                    }
                    else
                    {
                        Cell c = NewCell(stem + f[0], x, y, width, f[2]);
                        if (f.Length > 3)
                        {
                            c.MaxInt = int.Parse(f[3], CultureInfo.InvariantCulture);
                        }
                        list.MeisaiCells.Add(c);
                    }
                    x += width + 1;
                }
            }
            return list;
        }

        private static FixedCell Fixed(string text_, int x_, int y_, int width_)
        {
            FixedCell c = new FixedCell();
            c.Text = text_;
            c.Location = new Point(x_, y_);
            c.Size = new Size(width_, 1);
            return c;
        }

        private static Cell NewCell(string fieldName_, int x_, int y_, int width_, string type_)
        {
            Cell c = new Cell();
            c.FieldName = fieldName_;
            c.Location = new Point(x_, y_);
            c.Size = new Size(width_, 1);
            switch (type_)
            {
                case "N":
                    c.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.NUM;
                    c.MaxInt = 10;
                    break;
                case "I":
                    c.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.Integer;
                    c.MaxInt = 9;
                    break;
                case "K":
                case "RN":
                    c.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.NUM;
                    c.StringNum = true;
                    c.MaxInt = 10;
                    break;
                default:
                    c.MaxInt = width_ * 2;
                    break;
            }
            if (type_.StartsWith("R", StringComparison.Ordinal))
            {
                c.Attribute = FieldAttribute.Normal;
            }
            return c;
        }

        /// <summary>左のリストの列：受給者No.（C11）と氏名（C15）</summary>
        protected override void SettingColumn()
        {
            base.SettingColumn();
            Column1.IsVisible = false;
            Column2.ColumnName = "C11";
            Column3.ColumnName = "C15";
            Column3.Width = HoteiUtility.JYUKYUSYA_SIMEI_SIZE;
        }

        /// <summary>選んでいる調書の行（左のリストの VIEWIDX = Index の行）</summary>
        protected virtual DataRow[] GetTyosyoRows()
        {
            return D.T.Tables[this.detailTableName].Select("VIEWIDX = " + int.Parse(Index, CultureInfo.InvariantCulture));
        }

        public override void DBReDraw()
        {
            GridRedraw(false);
            SelectDataReDraw();
        }

        public override void SelectDataReDraw()
        {
            DataRow[] rows = new DataRow[0];
            try
            {
                rows = GetTyosyoRows();
            }
            catch
            {
            }
            this.rowList1.DataRows = rows;
            if (this.rowList2 != null)
            {
                this.rowList2.DataRows = rows;
            }
        }

        /// <summary>
        /// 受給者No.（C11）の入力で、受給者（不動産）情報（KFUDOU1）の受給者を調書に結び付け、
        /// 住所・氏名を写す。登録されていない受給者No.は HOTEI211 で受け付けない。0 は結び付けを外す。
        /// </summary>
        protected void RelationKFUDOU(CalcEventArgs e)
        {
            DataRow row = this.GetActiveRow();
            if (row == null)
            {
                return;
            }
            decimal no;
            if (!decimal.TryParse(e.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out no))
            {
                no = 0;
            }
            DataRow fudou = null;
            if (no != 0)
            {
                DataRow[] found = D.T.Tables["KFUDOU1"].Select("C11 = " + no.ToString(CultureInfo.InvariantCulture), "VIEWIDX");
                if (found.Length == 0)
                {
                    e.Handled = true;
                    this.D.MessageManKobetu.MessageShow("HOTEI211");
                    return;
                }
                fudou = found[0];
            }
            this.D.InvokeEvent = false;
            try
            {
                row["C1"] = fudou == null ? 0 : (int)fudou["C1"];
                row["C12"] = fudou == null ? "" : fudou["C12"];
                row["C13"] = fudou == null ? "" : fudou["C13"];
                row["C14"] = fudou == null ? "" : fudou["C14"];
                // KFUDOU1 の氏名は C16（C15 はフリガナ）
                row["C15"] = fudou == null ? "" : fudou["C16"];
            }
            finally
            {
                this.D.InvokeEvent = true;
            }
        }

        /// <summary>MDI 親（FormMain）の画面を開く</summary>
        protected void ShowForm(string id_, string kubun_, string text_)
        {
            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            ((FormMain)this.MdiParent).MDIFormShow(id_, kubun_, text_);
        }
    }

    /// <summary>
    /// 報酬、料金、契約金及び賞金の支払調書の画面（Table_HOUSYU_0/_1）の共通部分。
    /// 左のリストは受給者（報酬料金等）情報（KJUKYU1）で、Index は受給者の VIEWIDX（印刷の ViewIndex と同じ）。
    /// 調書（HOUSYU1）は受給者ごとに1行（HOUSYU1.VIEWIDX = KJUKYU1.C1）で、受給者の画面が作る。
    /// </summary>
    public class FormMDIBaseTyosyoHOUSYU : FormMDIBaseTyosyo, IHoteiGamen1
    {
        protected ToolBarDataSelect1 toolBarDataSelect11;
        /// <summary>一人別入力画面</summary>
        public Table_GOTRAN_1 GOTRAN1;

        public ToolBarDataSelect1 ToolBarDataSelect
        {
            get { return this.toolBarDataSelect11; }
        }

        public FormMDIBaseTyosyoHOUSYU()
        {
        }

        protected void InitializeHOUSYU(DataManager dataManager_, string[] layout_, string[] layoutPrev_)
        {
            InitializeTyosyo(dataManager_, "KJUKYU1", "HOUSYU1", layout_, layoutPrev_);

            this.toolBarDataSelect11 = new ToolBarDataSelect1();
            this.toolBarDataSelect11.Dock = DockStyle.Fill;
            this.toolBarDataSelect11.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.panel1.Controls.Add(this.toolBarDataSelect11);
            this.toolBarDataSelect11.Initialize(this);
            // 受給者は受給者情報の画面で作る
            this.toolBarDataSelect11.buttonNew.Visible = false;
            // 一人別入力・支払毎入力は取引区分（KKIHON_T_1_1_5）が 1 の時は使わない（受給者の画面と同じ）
            this.toolBarDataSelect11.buttonAcceptance.Text = "一人別入力" + Environment.NewLine + "(Ctrl+F)";
            this.toolBarDataSelect11.buttonAcceptance.Enabled = (D["KKIHON_T_1_1_5"].I != 1);
            this.toolBarDataSelect11.buttonTeisyutu.Text = "受給者情報" + Environment.NewLine + "(Ctrl+E)";
            this.toolBarDataSelect11.buttonGOTRAN.Visible = true;
            this.toolBarDataSelect11.buttonGOTRAN.Enabled = (D["KKIHON_T_1_1_5"].I != 1);
            this.toolBarDataSelect11.buttonGOTRAN.Click += this.buttonGOTRAN_Click;
        }

        protected override DataRow[] GetTyosyoRows()
        {
            DataRow[] kjukyu = D.T.Tables["KJUKYU1"].Select("VIEWIDX = " + int.Parse(Index, CultureInfo.InvariantCulture));
            if (kjukyu.Length == 0)
            {
                return new DataRow[0];
            }
            return D.T.Tables["HOUSYU1"].Select("VIEWIDX = " + kjukyu[0]["C1"].ToString());
        }

        /// <summary>支払毎入力へ（Ctrl+B）</summary>
        public void buttonGOTRAN_Click(object sender, EventArgs e)
        {
            ShowForm("GOTRAN", "TYOSYO", "支払毎入力");
        }

        /// <summary>受給者（報酬料金等）情報へ（Ctrl+E）</summary>
        public void buttonKJUKYU_Click(object sender, EventArgs e)
        {
            ShowForm("KJUKYU", "KIHON", "受給者(報酬料金等)情報");
        }

        /// <summary>提出区分のボタンは受給者情報へ</summary>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            buttonKJUKYU_Click(sender, e);
        }

        /// <summary>
        /// 一人別入力（Ctrl+F）：受給者（報酬料金等）情報の画面の一人別入力と同じ。
        /// </summary>
        public override void ToolBarExecuteAcceptance(object sender, EventArgs e)
        {
            if (D.IsReadOnly == false)
            {
                if (Row.Editor != null)
                {
                    (Row.Editor as IInputCompo).LeaveCell();
                }
            }

            DataRow[] rows = D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
            if (rows.Length == 0)
            {
                return;
            }
            string[,] indexs = new string[rows.Length, 2];
            for (int i = 0; i < rows.Length; i++)
            {
                indexs[i, 0] = rows[i]["C1"].ToString();
                indexs[i, 1] = rows[i]["C15"].ToString();
            }

            using (Table_GOTRAN_1 gotran = new Table_GOTRAN_1(D, indexs))
            {
                try
                {
                    GOTRAN1 = gotran;
                    ((FormMain)MdiParent).SettingMdiDialog(gotran, "GOTRAN1", "TYOSYO",
                        "報酬料金等・支払毎入力（一人別入力）");
                    gotran.MainForm = MdiParent as FormMain;
                    // 左のリストは受給者情報と同じ並び（VIEWIDX 順）
                    gotran.SelectedIndex = dataGridView1.SelectedRows[0].Index;
                    gotran.ShowDialog();

                    Table_GOTRAN_0.AdjustDelRows(false, D);
                    if (D.IsReadOnly == false)
                    {
                        D.CreateInitDBRows("GOTRAN1", D.T.Tables["GOTRAN1"].Rows.Count + 1);
                    }
                    bool modi = D.Modified;
                    D.ForcedInvokeCalculate("GOTRAN");
                    D.Modified = modi;

                    ((FormMain)MdiParent).RedrawMDIChildren();
                }
                catch
                {
                }
                finally
                {
                    GOTRAN1 = null;
                }
            }
        }
    }

    /// <summary>
    /// 新規・削除のある支払調書の画面（使用料・譲受け・あっせん・非居住者・配当）の共通部分。
    /// 左のリストも調書のテーブルで、Index は調書の VIEWIDX（印刷の ViewIndex と同じ）。
    /// </summary>
    public class FormMDIBaseTyosyo3 : FormMDIBaseTyosyo, IHoteiGamen3
    {
        protected ToolBarDataSelect7 toolBarDataSelect71;
        /// <summary>受給者（不動産）情報の受給者を選ぶ調書か</summary>
        private bool isKFUDOU;

        public ToolBarDataSelect7 ToolBarDataSelect
        {
            get { return this.toolBarDataSelect71; }
        }

        public FormMDIBaseTyosyo3()
        {
        }

        /// <summary>isKFUDOU_ なら受給者（不動産）情報の受給者を受給者No. で選ぶ調書（Ctrl+E で受給者情報へ）</summary>
        protected void InitializeTyosyo3(DataManager dataManager_, string table_, bool isKFUDOU_, string[] layout_, string[] layoutPrev_)
        {
            this.isKFUDOU = isKFUDOU_;
            InitializeTyosyo(dataManager_, table_, table_, layout_, layoutPrev_);

            this.toolBarDataSelect71 = new ToolBarDataSelect7();
            this.toolBarDataSelect71.Dock = DockStyle.Fill;
            this.toolBarDataSelect71.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.panel1.Controls.Add(this.toolBarDataSelect71);
            this.toolBarDataSelect71.Initialize(this);
            this.toolBarDataSelect71.buttonAcceptance.Visible = false;
            this.toolBarDataSelect71.buttonTeisyutu.Visible = isKFUDOU_;
            this.toolBarDataSelect71.buttonTeisyutu.Text = "受給者情報" + Environment.NewLine + "(Ctrl+E)";

            // 調書が無ければ1件作る
            if (D.T.Tables[table_].Rows.Count == 0 && !D.IsReadOnly)
            {
                D.CreateInitDBRows(table_, 1);
            }
            DataRow[] rows = D.T.Tables[table_].Select("", "VIEWIDX");
            if (rows.Length > 0)
            {
                Index = rows[0]["VIEWIDX"].ToString();
            }
        }

        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            base.FormMDIBase_BeforeCalculate(e);
            if (this.isKFUDOU && e.FNo == TableName.Substring(0, 6) + "_D_1_C11")
            {
                RelationKFUDOU(e);
            }
        }

        /// <summary>受給者（不動産）情報へ（Ctrl+E）</summary>
        public void buttonKFUDOU_Click(object sender, EventArgs e)
        {
            ShowForm("KFUDOU", "KIHON", "受給者(不動産)情報");
        }

        /// <summary>提出区分のボタンは受給者情報へ</summary>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            if (this.toolBarDataSelect71.buttonTeisyutu.Visible)
            {
                buttonKFUDOU_Click(sender, e);
            }
        }
    }
}
