using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 個別入力画面のデザイナ部分。タブ（キーは KobetuTabKey の名前）ごとに RowList と入力コントロールを置く。
    /// セルの升目は Cell.UnitWidth × Cell.UnitHeight。
    /// </summary>
    public partial class Table_KOBETU
    {
        /// <summary>
        /// タブのキー（UltraTab.Key は名前そのもの）。給与所得は給料・手当等の旧名で、タブは無い。
        /// </summary>
        public enum KobetuTabKey
        {
            給与所得,
            給料_手当等,
            扶養控除等,
            扶養控除等_年分8,
            保険料控除等,
            保険料控除申告書,
            基礎控除_配偶者控除等,
            基礎控除_配偶者控除等_年分8,
            年末調整,
            年末調整_年分8,
            源泉徴収票_新規,
            源泉徴収票_新規_eLTax,
            源泉徴収票_訂正,
            源泉徴収票_訂正_eLTax,
            前回提出分,
            前回提出分_eLTax,
        }

        #region セル定義の部品

        /// <summary>数値（金額）</summary>
        private const string N = "N";
        /// <summary>整数（月・日・人数など 2 桁）</summary>
        private const string I = "I";
        /// <summary>文字列</summary>
        private const string S = "S";
        /// <summary>計算だけのセル（入力不可）</summary>
        private const string CALC = "A";
        /// <summary>計算だけの文字列セル</summary>
        private const string CALCS = "AS";

        /// <summary>入力セルを足す。kind_ は N/I/S/A/AS、control_ は使う la* の名前（空なら区画の既定）。</summary>
        private static Cell AddCell(RowList rowList_, int x_, int y_, int w_, string field_, string kind_, string control_)
        {
            Cell c = new Cell();
            c.FieldName = field_;
            c.Location = new Point(x_, y_);
            c.Size = new Size(w_, 1);
            switch (kind_)
            {
                case N: c.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.NUM; c.MaxInt = 10; break;
                case I: c.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.Integer; c.MaxInt = 2; break;
                case CALC: c.ValueType = Hand.Fendevio.Lambda.Controls.ValueType.NUM; c.MaxInt = 11; c.Attribute = FieldAttribute.Normal; break;
                case CALCS: c.Attribute = FieldAttribute.Normal; break;
                default: c.MaxInt = 40; break;
            }
            c.Control = control_ ?? "";
            if (control_ != null && control_.StartsWith("laComboBox"))
            {
                c.ControlType = CellControl.ComboBox;
            }
            else if (control_ != null && control_.StartsWith("laCheckBox"))
            {
                c.ControlType = CellControl.CheckBox;
            }
            else if (control_ != null && control_.StartsWith("laRadioGroup"))
            {
                c.ControlType = CellControl.RadioGroup;
            }
            rowList_.MeisaiCells.Add(c);
            return c;
        }

        /// <summary>見出しを足す</summary>
        private static void AddFixed(RowList rowList_, int x_, int y_, int w_, string text_)
        {
            FixedCell f = new FixedCell();
            f.Location = new Point(x_, y_);
            f.Size = new Size(w_, 1);
            f.Text = text_;
            rowList_.MeisaiFixedCells.Add(f);
        }

        /// <summary>見出し（x_ から）と値のセル（vx_ から）の 1 行</summary>
        private static Cell AddItem(RowList rowList_, int x_, int y_, string caption_, int vx_, int w_, string field_, string kind_, string control_)
        {
            AddFixed(rowList_, x_, y_, vx_ - x_ - 1, caption_);
            return AddCell(rowList_, vx_, y_, w_, field_, kind_, control_);
        }

        /// <summary>保険料控除申告書の明細の列（保険会社等の名称・契約者・受取人等・新旧等・支払保険料）の x と幅</summary>
        private static readonly int[] HokenX = { 21, 42, 57, 72, 82 };
        private static readonly int[] HokenW = { 20, 14, 14, 9, 13 };

        /// <summary>保険料控除申告書の明細の列見出し（null の列は見出しなし）</summary>
        private static void AddHokenHeads(RowList rowList_, int y_, params string[] heads_)
        {
            for (int j = 0; j < heads_.Length; j++)
            {
                if (heads_[j] != null)
                {
                    AddFixed(rowList_, HokenX[j], y_, HokenW[j], heads_[j]);
                }
            }
        }

        /// <summary>
        /// 保険料控除申告書の区分 group_ の明細（1 件 1 行）。lines_[i] は i+1 件目の KOBETU4 の列番号を HokenX の列順に並べたもの
        /// （0 はその列なし）。支払保険料の列は数値。次の行を返す。
        /// </summary>
        private static int AddHokenLines(RowList rowList_, int y_, string group_, params int[][] lines_)
        {
            AddFixed(rowList_, 0, y_, 14, group_);
            for (int i = 0; i < lines_.Length; i++)
            {
                AddFixed(rowList_, 15, y_ + i, 5, (i + 1) + "件目");
                for (int j = 0; j < HokenX.Length; j++)
                {
                    if (lines_[i][j] != 0)
                    {
                        AddCell(rowList_, HokenX[j], y_ + i, HokenW[j], "KOBETU_D_4_C" + lines_[i][j], j == 4 ? N : S, "laTextBox4_0");
                    }
                }
            }
            return y_ + lines_.Length;
        }

        private static RowList NewRowList(string name_, Control parent_, Rectangle bounds_)
        {
            RowList r = new RowList();
            r.Name = name_;
            r.Text = name_;
            r.Bounds = bounds_;
            r.BackColor = SystemColors.Window;
            r.DesignRowCount = 1;
            r.GridType = MeisaiType.Normal;
            r.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            parent_.Controls.Add(r);
            return r;
        }

        private static T NewEditor<T>(string name_, Control parent_) where T : Control, new()
        {
            T c = new T();
            c.Name = name_;
            c.Visible = false;
            c.Size = new Size(100, 20);
            parent_.Controls.Add(c);
            return c;
        }

        private static laRadioGroup NewRadioGroup(string name_, Control parent_, params laRadioButton[] buttons_)
        {
            laRadioGroup g = NewEditor<laRadioGroup>(name_, parent_);
            g.Size = new Size(120 * buttons_.Length, 20);
            for (int i = 0; i < buttons_.Length; i++)
            {
                buttons_[i].Location = new Point(120 * i, 0);
                buttons_[i].Size = new Size(118, 20);
                g.Controls.Add(buttons_[i]);
                g.RadioButton.Add(buttons_[i]);
            }
            return g;
        }

        private static laRadioButton NewRadio(string name_, string text_)
        {
            laRadioButton b = new laRadioButton();
            b.Name = name_;
            b.Text = text_;
            return b;
        }

        private static UltraTabPageControl NewPage(string name_)
        {
            UltraTabPageControl p = new UltraTabPageControl();
            p.Name = name_;
            p.AutoScroll = true;
            return p;
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolBarDataSelect31 = new ToolBarDataSelect3();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = NewPage("ultraTabPageControl1");
            this.ultraTabPageControl2 = NewPage("ultraTabPageControl2");
            this.ultraTabPageControl3 = NewPage("ultraTabPageControl3");
            this.ultraTabPageControl4 = NewPage("ultraTabPageControl4");
            this.ultraTabPageControl5 = NewPage("ultraTabPageControl5");
            this.ultraTabPageControl6 = NewPage("ultraTabPageControl6");
            this.ultraTabPageControl7 = NewPage("ultraTabPageControl7");
            this.ultraTabPageControl8 = NewPage("ultraTabPageControl8");
            this.ultraTabPageControl9 = NewPage("ultraTabPageControl9");
            this.ultraTabPageControl10 = NewPage("ultraTabPageControl10");
            this.ultraTabPageControl11 = NewPage("ultraTabPageControl11");
            this.ultraTabPageControl12 = NewPage("ultraTabPageControl12");
            this.ultraTabPageControl14 = NewPage("ultraTabPageControl14");
            this.ultraTabPageControl15 = NewPage("ultraTabPageControl15");
            this.ultraTabPageControl16 = NewPage("ultraTabPageControl16");
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            Rectangle full = new Rectangle(3, 3, 1200, 640);

            #region (2) 給料・手当等 KOBETU1
            this.rowList1 = NewRowList("rowList1", this.ultraTabPageControl1, full);
            this.laTextBox1 = NewEditor<laTextBox>("laTextBox1", this.ultraTabPageControl1);
            this.laComboBox10 = NewEditor<laComboBox>("laComboBox10", this.ultraTabPageControl1);
            this.laCheckBox1 = NewEditor<laCheckBox>("laCheckBox1", this.ultraTabPageControl1);
            this.laCheckBox2 = NewEditor<laCheckBox>("laCheckBox2", this.ultraTabPageControl1);
            this.laCheckBox3 = NewEditor<laCheckBox>("laCheckBox3", this.ultraTabPageControl1);
            this.laCheckBox4 = NewEditor<laCheckBox>("laCheckBox4", this.ultraTabPageControl1);
            this.laCheckBox5 = NewEditor<laCheckBox>("laCheckBox5", this.ultraTabPageControl1);
            {
                RowList r = this.rowList1;
                string[] heads = { "区分", "支給月", "日", "総支給金額", "社会保険料", "社保控除後", "扶養人数", "算出税額" };
                int[] xs = { 0, 12, 17, 22, 36, 50, 64, 71 };
                for (int k = 0; k < heads.Length; k++) AddFixed(r, xs[k], 0, k == 0 ? 11 : 13, heads[k]);
                for (int m = 0; m < 13; m++)
                {
                    int y = 1 + m;
                    AddFixed(r, 0, y, 11, m < 11 ? (m + 1) + "月" : (m == 11 ? "12月" : "12月(2)"));
                    AddCell(r, 12, y, 4, "KOBETU_D_1_C" + (101 + m), I, "laTextBox1");
                    AddCell(r, 17, y, 4, "KOBETU_D_1_C" + (119 + m), I, "laTextBox1");
                    AddCell(r, 22, y, 13, "KOBETU_D_1_C" + (141 + m), N, "laTextBox1");
                    AddCell(r, 36, y, 13, "KOBETU_D_1_C" + (161 + m), N, "laTextBox1");
                    AddCell(r, 50, y, 13, "KOBETU_D_1_C" + (191 + m), CALC, "laTextBox1");
                    AddCell(r, 64, y, 6, "KOBETU_D_1_C" + (211 + m), I, "laTextBox1");
                    AddCell(r, 71, y, 13, "KOBETU_D_1_C" + (231 + m), N, "laTextBox1");
                }
                AddFixed(r, 0, 14, 11, "給料計");
                AddCell(r, 22, 14, 13, "KOBETU_D_1_C154", CALC, "laTextBox1");
                AddCell(r, 36, 14, 13, "KOBETU_D_1_C174", CALC, "laTextBox1");
                AddCell(r, 71, 14, 13, "KOBETU_D_1_C244", CALC, "laTextBox1");
                for (int b = 0; b < 5; b++)
                {
                    int y = 15 + b;
                    AddFixed(r, 0, y, 11, "賞与" + (b + 1));
                    AddCell(r, 12, y, 4, "KOBETU_D_1_C" + (114 + b), I, "laTextBox1");
                    AddCell(r, 17, y, 4, "KOBETU_D_1_C" + (132 + b), I, "laTextBox1");
                    AddCell(r, 22, y, 13, "KOBETU_D_1_C" + (155 + b), N, "laTextBox1");
                    AddCell(r, 36, y, 13, "KOBETU_D_1_C" + (175 + b), N, "laTextBox1");
                    AddCell(r, 50, y, 13, "KOBETU_D_1_C" + (205 + b), CALC, "laTextBox1");
                    AddCell(r, 64, y, 6, "KOBETU_D_1_C" + (224 + b), I, "laTextBox1");
                    AddCell(r, 71, y, 13, "KOBETU_D_1_C" + (245 + b), N, "laTextBox1");
                }
                AddFixed(r, 0, 20, 11, "賞与計");
                AddCell(r, 22, 20, 13, "KOBETU_D_1_C160", CALC, "laTextBox1");
                AddCell(r, 36, 20, 13, "KOBETU_D_1_C180", CALC, "laTextBox1");
                AddCell(r, 71, 20, 13, "KOBETU_D_1_C250", CALC, "laTextBox1");
                AddFixed(r, 0, 22, 30, "前職分（中途就職者）");
                AddItem(r, 0, 23, "支払金額", 22, 13, "KOBETU_D_1_C326", N, "laTextBox1");
                AddItem(r, 36, 23, "社会保険料", 50, 13, "KOBETU_D_1_C328", N, "laTextBox1");
                AddItem(r, 0, 24, "徴収税額", 22, 13, "KOBETU_D_1_C327", N, "laTextBox1");
                AddItem(r, 36, 24, "退職年月日（令和）", 50, 3, "KOBETU_D_1_C323", I, "laTextBox1");
                AddFixed(r, 54, 24, 2, "年");
                AddCell(r, 57, 24, 3, "KOBETU_D_1_C324", I, "laTextBox1");
                AddFixed(r, 61, 24, 2, "月");
                AddCell(r, 64, 24, 3, "KOBETU_D_1_C325", I, "laTextBox1");
                AddFixed(r, 68, 24, 2, "日");
                AddItem(r, 0, 25, "前職の住所", 22, 62, "KOBETU_D_1_C321", S, "laTextBox1").MaxInt = 100;
                AddItem(r, 0, 26, "前職の支払者名称", 22, 30, "KOBETU_D_1_C322", S, "laTextBox1");
            }
            #endregion

            #region (3) 扶養控除等 KOBETU2（年分7以前）と年分8
            this.laTextBox2_0 = NewEditor<laTextBox>("laTextBox2_0", this.ultraTabPageControl3);
            this.laComboBox2_0 = NewEditor<laComboBox>("laComboBox2_0", this.ultraTabPageControl3);
            this.laCheckBox2_0_1 = NewEditor<laCheckBox>("laCheckBox2_0_1", this.ultraTabPageControl3);
            this.laCheckBox2_0_2 = NewEditor<laCheckBox>("laCheckBox2_0_2", this.ultraTabPageControl3);
            this.laCheckBox2_0_3 = NewEditor<laCheckBox>("laCheckBox2_0_3", this.ultraTabPageControl3);
            this.laCheckBox2_0_4 = NewEditor<laCheckBox>("laCheckBox2_0_4", this.ultraTabPageControl3);
            this.laCheckBox2_0_5 = NewEditor<laCheckBox>("laCheckBox2_0_5", this.ultraTabPageControl3);
            this.laCheckBox2_0_6 = NewEditor<laCheckBox>("laCheckBox2_0_6", this.ultraTabPageControl3);
            this.laCheckBox2_0_7 = NewEditor<laCheckBox>("laCheckBox2_0_7", this.ultraTabPageControl3);
            this.laCheckBox2_0_8 = NewEditor<laCheckBox>("laCheckBox2_0_8", this.ultraTabPageControl3);
            this.laCheckBox2_0_9 = NewEditor<laCheckBox>("laCheckBox2_0_9", this.ultraTabPageControl3);
            this.laCheckBox2_0_10 = NewEditor<laCheckBox>("laCheckBox2_0_10", this.ultraTabPageControl3);
            this.laCheckBox2_0_11 = NewEditor<laCheckBox>("laCheckBox2_0_11", this.ultraTabPageControl3);
            this.laRadioButton2_0_1_1 = NewRadio("laRadioButton2_0_1_1", "甲欄");
            this.laRadioButton2_0_1_2 = NewRadio("laRadioButton2_0_1_2", "甲欄(年調なし)");
            this.laRadioButton2_0_1_3 = NewRadio("laRadioButton2_0_1_3", "乙欄");
            this.laRadioButton2_0_1_4 = NewRadio("laRadioButton2_0_1_4", "丙欄");
            this.laRadioGroup2_0_1 = NewRadioGroup("laRadioGroup2_0_1", this.ultraTabPageControl3, this.laRadioButton2_0_1_1, this.laRadioButton2_0_1_2, this.laRadioButton2_0_1_3, this.laRadioButton2_0_1_4);
            this.rowList2_0 = NewRowList("rowList2_0", this.ultraTabPageControl3, new Rectangle(3, 3, 1200, 300));
            this.LayoutKOBETU2Top(this.rowList2_0, "laTextBox2_0", "laComboBox2_0", "laRadioGroup2_0_1", "laCheckBox2_0_");
            this.tabControl2_1 = new TabControl();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.laTextBox2_1 = NewEditor<laTextBox>("laTextBox2_1", this.tabPage3);
            this.laComboBox2_1 = NewEditor<laComboBox>("laComboBox2_1", this.tabPage3);
            this.rowList2_1 = NewRowList("rowList2_1", this.tabPage3, new Rectangle(3, 3, 1200, 300));
            this.LayoutKOBETU2Fuyou(this.rowList2_1, "laTextBox2_1", "laComboBox2_1");
            this.laTextBox2_2 = NewEditor<laTextBox>("laTextBox2_2", this.tabPage4);
            this.laComboBox2_2 = NewEditor<laComboBox>("laComboBox2_2", this.tabPage4);
            this.laCheckBox2_2_1 = NewEditor<laCheckBox>("laCheckBox2_2_1", this.tabPage4);
            this.laCheckBox2_2_2 = NewEditor<laCheckBox>("laCheckBox2_2_2", this.tabPage4);
            this.laCheckBox2_2_3 = NewEditor<laCheckBox>("laCheckBox2_2_3", this.tabPage4);
            this.laRadioButton2_2_1_1 = NewRadio("laRadioButton2_2_1_1", "入力");
            this.laRadioButton2_2_1_2 = NewRadio("laRadioButton2_2_1_2", "直接入力");
            this.laRadioGroup2_2_1 = NewRadioGroup("laRadioGroup2_2_1", this.tabPage4, this.laRadioButton2_2_1_1, this.laRadioButton2_2_1_2);
            this.rowList2_2 = NewRowList("rowList2_2", this.tabPage4, new Rectangle(3, 3, 1200, 300));
            this.LayoutKOBETU2Syotoku(this.rowList2_2, "laTextBox2_2", "laComboBox2_2", "laRadioGroup2_2_1", "laCheckBox2_2_");
            this.SetupInnerTab(this.tabControl2_1, "tabControl2_1", this.tabPage3, this.tabPage4, this.ultraTabPageControl3);

            this.laTextBox2_3 = NewEditor<laTextBox>("laTextBox2_3", this.ultraTabPageControl2);
            this.laComboBox2_3 = NewEditor<laComboBox>("laComboBox2_3", this.ultraTabPageControl2);
            this.laCheckBox2_3_1 = NewEditor<laCheckBox>("laCheckBox2_3_1", this.ultraTabPageControl2);
            this.laCheckBox2_3_2 = NewEditor<laCheckBox>("laCheckBox2_3_2", this.ultraTabPageControl2);
            this.laCheckBox2_3_3 = NewEditor<laCheckBox>("laCheckBox2_3_3", this.ultraTabPageControl2);
            this.laCheckBox2_3_4 = NewEditor<laCheckBox>("laCheckBox2_3_4", this.ultraTabPageControl2);
            this.laCheckBox2_3_5 = NewEditor<laCheckBox>("laCheckBox2_3_5", this.ultraTabPageControl2);
            this.laCheckBox2_3_6 = NewEditor<laCheckBox>("laCheckBox2_3_6", this.ultraTabPageControl2);
            this.laCheckBox2_3_7 = NewEditor<laCheckBox>("laCheckBox2_3_7", this.ultraTabPageControl2);
            this.laCheckBox2_3_8 = NewEditor<laCheckBox>("laCheckBox2_3_8", this.ultraTabPageControl2);
            this.laCheckBox2_3_10 = NewEditor<laCheckBox>("laCheckBox2_3_10", this.ultraTabPageControl2);
            this.laCheckBox2_3_11 = NewEditor<laCheckBox>("laCheckBox2_3_11", this.ultraTabPageControl2);
            this.laRadioButton1 = NewRadio("laRadioButton1", "甲欄");
            this.laRadioButton2 = NewRadio("laRadioButton2", "甲欄(年調なし)");
            this.laRadioButton5 = NewRadio("laRadioButton5", "乙欄");
            this.laRadioButton6 = NewRadio("laRadioButton6", "丙欄");
            this.laRadioGroup2_3_1 = NewRadioGroup("laRadioGroup2_3_1", this.ultraTabPageControl2, this.laRadioButton1, this.laRadioButton2, this.laRadioButton5, this.laRadioButton6);
            this.rowList2_3 = NewRowList("rowList2_3", this.ultraTabPageControl2, new Rectangle(3, 3, 1200, 300));
            this.LayoutKOBETU2Top(this.rowList2_3, "laTextBox2_3", "laComboBox2_3", "laRadioGroup2_3_1", "laCheckBox2_3_");
            this.tabControl2_2 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.laTextBox2_4 = NewEditor<laTextBox>("laTextBox2_4", this.tabPage1);
            this.laComboBox2_4 = NewEditor<laComboBox>("laComboBox2_4", this.tabPage1);
            this.rowList2_4 = NewRowList("rowList2_4", this.tabPage1, new Rectangle(3, 3, 1200, 300));
            this.LayoutKOBETU2Fuyou(this.rowList2_4, "laTextBox2_4", "laComboBox2_4");
            this.laTextBox2_5 = NewEditor<laTextBox>("laTextBox2_5", this.tabPage2);
            this.laComboBox2_5 = NewEditor<laComboBox>("laComboBox2_5", this.tabPage2);
            this.laCheckBox2_5_1 = NewEditor<laCheckBox>("laCheckBox2_5_1", this.tabPage2);
            this.laCheckBox2_5_2 = NewEditor<laCheckBox>("laCheckBox2_5_2", this.tabPage2);
            this.laCheckBox2_5_3 = NewEditor<laCheckBox>("laCheckBox2_5_3", this.tabPage2);
            this.laRadioButton2_5_1_1 = NewRadio("laRadioButton2_5_1_1", "入力");
            this.laRadioButton2_5_1_2 = NewRadio("laRadioButton2_5_1_2", "直接入力");
            this.laRadioGroup2_5_1 = NewRadioGroup("laRadioGroup2_5_1", this.tabPage2, this.laRadioButton2_5_1_1, this.laRadioButton2_5_1_2);
            this.rowList2_5 = NewRowList("rowList2_5", this.tabPage2, new Rectangle(3, 3, 1200, 300));
            this.LayoutKOBETU2Syotoku(this.rowList2_5, "laTextBox2_5", "laComboBox2_5", "laRadioGroup2_5_1", "laCheckBox2_5_");
            this.SetupInnerTab(this.tabControl2_2, "tabControl2_2", this.tabPage1, this.tabPage2, this.ultraTabPageControl2);
            // 扶養の入力で区分・控除月数を再計算する（Table_KOBETU.ControlEvents.cs のトリガー）
            this.laTextBox2_1.TextChanged += new EventHandler(this.laTextBoxKazokuJoho_TextChanged);
            this.laTextBox2_4.TextChanged += new EventHandler(this.laTextBoxKazokuJoho_TextChanged);
            this.laComboBox2_1.TextChanged += new EventHandler(this.laComboBoxKazokuJoho_TextChanged);
            this.laComboBox2_4.TextChanged += new EventHandler(this.laComboBoxKazokuJoho_TextChanged);
            this.laTextBox2_2.TextChanged += new EventHandler(this.laTextBoxFuyoKojo_TextChanged);
            this.laTextBox2_5.TextChanged += new EventHandler(this.laTextBoxFuyoKojo_TextChanged);
            this.laComboBox2_2.SelectedIndexChanged += new EventHandler(this.laComboBox2_5_SelectedIndexChanged);
            this.laComboBox2_5.SelectedIndexChanged += new EventHandler(this.laComboBox2_5_SelectedIndexChanged);
            #endregion

            #region (5) 保険料控除等 KOBETU3
            this.laTextBox15 = NewEditor<laTextBox>("laTextBox15", this.ultraTabPageControl12);
            this.laTextBox17 = NewEditor<laTextBox>("laTextBox17", this.ultraTabPageControl12);
            this.laComboBox15 = NewEditor<laComboBox>("laComboBox15", this.ultraTabPageControl12);
            this.laCheckBox20 = NewEditor<laCheckBox>("laCheckBox20", this.ultraTabPageControl12);
            this.laCheckBox21 = NewEditor<laCheckBox>("laCheckBox21", this.ultraTabPageControl12);
            this.laCheckBox22 = NewEditor<laCheckBox>("laCheckBox22", this.ultraTabPageControl12);
            this.rowList15 = NewRowList("rowList15", this.ultraTabPageControl12, full);
            {
                RowList r = this.rowList15;
                AddFixed(r, 0, 0, 60, "保険料控除申告書・配偶者特別控除申告書の金額");
                AddFixed(r, 30, 1, 13, "支払保険料等");
                AddFixed(r, 44, 1, 13, "控除額");
                // 支払保険料等と控除額の列（0 は欄なし）。新生命 C764・旧生命 C751 などは KOBETU4 の C1451・C1452 などに当たる（CalculateKOBETU6）。
                string[] names = { "一般の生命保険料（新）", "一般の生命保険料（旧）", "一般の生命保険料（新旧の計）", "一般の生命保険料の控除額", "介護医療保険料",
                    "個人年金保険料（新）", "個人年金保険料（旧）", "個人年金保険料（新旧の計）", "個人年金保険料の控除額", "地震保険料", "旧長期損害保険料", "国民年金保険料等の金額" };
                int[,] columns = { { 764, 765 }, { 751, 752 }, { 0, 775 }, { 0, 767 }, { 772, 773 }, { 768, 769 }, { 753, 754 }, { 0, 776 }, { 0, 771 }, { 756, 757 }, { 758, 759 }, { 761, 0 } };
                for (int i = 0; i < names.Length; i++)
                {
                    AddFixed(r, 0, 2 + i, 29, names[i]);
                    for (int j = 0; j < 2; j++)
                    {
                        if (columns[i, j] != 0)
                        {
                            AddCell(r, 30 + 14 * j, 2 + i, 13, "KOBETU_D_3_C" + columns[i, j], N, "laTextBox15");
                        }
                    }
                }
                AddFixed(r, 0, 15, 30, "控除額");
                AddItem(r, 0, 16, "生命保険料の控除額", 30, 13, "KOBETU_D_3_C755", CALC, "laTextBox15");
                AddItem(r, 0, 17, "地震保険料の控除額", 30, 13, "KOBETU_D_3_C760", CALC, "laTextBox15");
                AddItem(r, 0, 18, "社会保険料控除額", 30, 13, "KOBETU_D_3_C762", N, "laTextBox15");
                AddItem(r, 0, 19, "小規模企業共済等掛金控除額", 30, 13, "KOBETU_D_3_C763", N, "laTextBox15");
            }
            this.rowList16 = NewRowList("rowList16", this.ultraTabPageControl12, new Rectangle(3, 660, 10, 10));
            this.rowList16.Visible = false;
            #endregion

            #region (15) 保険料控除申告書 KOBETU4
            this.laTextBox4_0 = NewEditor<laTextBox>("laTextBox4_0", this.ultraTabPageControl4);
            this.laComboBox4_0 = NewEditor<laComboBox>("laComboBox4_0", this.ultraTabPageControl4);
            this.laCheckBox4_0_1 = NewEditor<laCheckBox>("laCheckBox4_0_1", this.ultraTabPageControl4);
            this.laCheckBox4_0_2 = NewEditor<laCheckBox>("laCheckBox4_0_2", this.ultraTabPageControl4);
            this.laCheckBox4_0_3 = NewEditor<laCheckBox>("laCheckBox4_0_3", this.ultraTabPageControl4);
            this.rowList4_0 = NewRowList("rowList4_0", this.ultraTabPageControl4, full);
            {
                RowList r = this.rowList4_0;
                AddFixed(r, 0, 0, 60, "保険料控除申告書");
                AddHokenHeads(r, 1, "保険会社等の名称", "契約者氏名", "受取人氏名", "新・旧", "支払保険料");
                int y = AddHokenLines(r, 2, "一般の生命保険料", new[] { 801, 804, 805, 808, 807 }, new[] { 811, 814, 815, 818, 817 }, new[] { 821, 824, 825, 828, 827 }, new[] { 0, 1404, 1405, 1408, 1407 });
                y = AddHokenLines(r, y, "介護医療保険料", new[] { 0, 1414, 1415, 0, 1417 }, new[] { 0, 1424, 1425, 0, 1427 }, new[] { 0, 1474, 1475, 0, 1477 });
                y = AddHokenLines(r, y, "個人年金保険料", new[] { 0, 834, 835, 838, 837 }, new[] { 0, 844, 845, 848, 847 }, new[] { 0, 1434, 1435, 1438, 1437 });
                AddHokenHeads(r, y, null, "契約者氏名", "居住者等氏名", "地震・旧長期", "支払保険料");
                y = AddHokenLines(r, y + 1, "地震保険料", new[] { 0, 874, 875, 877, 878 }, new[] { 0, 884, 885, 887, 888 });
                AddHokenHeads(r, y, null, null, "負担者氏名", null, "支払保険料");
                AddHokenLines(r, y + 1, "社会保険料", new[] { 0, 0, 903, 0, 905 }, new[] { 0, 0, 913, 0, 915 }, new[] { 0, 0, 923, 0, 925 });
                AddItem(r, 96, y + 1, "国民年金保険料等", 110, 4, "KOBETU_D_4_C906", I, "laCheckBox4_0_1");
                AddItem(r, 96, y + 2, "国民年金保険料等", 110, 4, "KOBETU_D_4_C916", I, "laCheckBox4_0_2");
                AddItem(r, 96, y + 3, "国民年金保険料等", 110, 4, "KOBETU_D_4_C926", I, "laCheckBox4_0_3");
                AddFixed(r, 0, 20, 30, "小規模企業共済等掛金");
                AddItem(r, 0, 21, "中小企業基盤整備機構の共済掛金", 30, 13, "KOBETU_D_4_C931", N, "laTextBox4_0");
                AddItem(r, 0, 22, "個人型年金加入者掛金", 30, 13, "KOBETU_D_4_C932", N, "laTextBox4_0");
                AddItem(r, 0, 23, "C1915", 30, 15, "KOBETU_D_4_C1915", S, "laTextBox4_0");
                AddFixed(r, 0, 24, 30, "控除額（計算）");
                AddItem(r, 0, 25, "生命保険料の控除額", 30, 13, "KOBETU_D_4_C980", CALC, "laTextBox4_0");
                AddItem(r, 0, 26, "地震保険料の控除額", 30, 13, "KOBETU_D_4_C895", CALC, "laTextBox4_0");
                AddItem(r, 0, 27, "社会保険料控除額", 30, 13, "KOBETU_D_4_C927", CALC, "laTextBox4_0");
                AddItem(r, 0, 28, "小規模企業共済等掛金控除額", 30, 13, "KOBETU_D_4_C934", CALC, "laTextBox4_0");
            }
            #endregion

            #region (4) 基礎控除・配偶者控除等 KOBETU8（年分7以前と年分8）
            this.laTextBox8_0 = NewEditor<laTextBox>("laTextBox8_0", this.ultraTabPageControl7);
            this.laTextBox8_2 = NewEditor<laTextBox>("laTextBox8_2", this.ultraTabPageControl7);
            this.laTextBox8_3 = NewEditor<laTextBox>("laTextBox8_3", this.ultraTabPageControl7);
            this.laComboBox8_3 = NewEditor<laComboBox>("laComboBox8_3", this.ultraTabPageControl7);
            this.laCheckBox8_0_1 = NewEditor<laCheckBox>("laCheckBox8_0_1", this.ultraTabPageControl7);
            this.laCheckBox8_3_1 = NewEditor<laCheckBox>("laCheckBox8_3_1", this.ultraTabPageControl7);
            this.rowList8_0 = NewRowList("rowList8_0", this.ultraTabPageControl7, new Rectangle(3, 3, 1200, 420));
            this.rowList8_1 = NewRowList("rowList8_1", this.ultraTabPageControl7, new Rectangle(3, 426, 1200, 60));
            this.rowList8_3 = NewRowList("rowList8_3", this.ultraTabPageControl7, new Rectangle(3, 490, 1200, 130));
            this.LayoutKOBETU8(this.rowList8_0, this.rowList8_1, this.rowList8_3, 40, "laTextBox8_0", "laTextBox8_2", "laComboBox8_3", "laCheckBox8_0_1", "laCheckBox8_3_1");

            this.laTextBox8_4 = NewEditor<laTextBox>("laTextBox8_4", this.ultraTabPageControl5);
            this.laTextBox8_6 = NewEditor<laTextBox>("laTextBox8_6", this.ultraTabPageControl5);
            this.laTextBox8_7 = NewEditor<laTextBox>("laTextBox8_7", this.ultraTabPageControl5);
            this.laComboBox8_7 = NewEditor<laComboBox>("laComboBox8_7", this.ultraTabPageControl5);
            this.laCheckBox8_4_1 = NewEditor<laCheckBox>("laCheckBox8_4_1", this.ultraTabPageControl5);
            this.laCheckBox8_7_1 = NewEditor<laCheckBox>("laCheckBox8_7_1", this.ultraTabPageControl5);
            this.rowList8_4 = NewRowList("rowList8_4", this.ultraTabPageControl5, new Rectangle(3, 3, 1200, 420));
            this.rowList8_5 = NewRowList("rowList8_5", this.ultraTabPageControl5, new Rectangle(3, 426, 1200, 60));
            this.rowList8_7 = NewRowList("rowList8_7", this.ultraTabPageControl5, new Rectangle(3, 490, 1200, 130));
            this.LayoutKOBETU8(this.rowList8_4, this.rowList8_5, this.rowList8_7, 36, "laTextBox8_4", "laTextBox8_6", "laComboBox8_7", "laCheckBox8_4_1", "laCheckBox8_7_1");
            #endregion

            #region (6) 年末調整 KOBETU5（年分7以前と年分8）
            this.laTextBox5_0 = NewEditor<laTextBox>("laTextBox5_0", this.ultraTabPageControl8);
            this.rowList5_0 = NewRowList("rowList5_0", this.ultraTabPageControl8, full);
            this.LayoutKOBETU5(this.rowList5_0, "laTextBox5_0", 72);
            this.laTextBox5_1 = NewEditor<laTextBox>("laTextBox5_1", this.ultraTabPageControl6);
            this.rowList5_1 = NewRowList("rowList5_1", this.ultraTabPageControl6, full);
            this.LayoutKOBETU5(this.rowList5_1, "laTextBox5_1", 71);
            #endregion

            #region (7) 源泉徴収票 KOBETU6（新規・新規eLTax・訂正・訂正eLTax）
            this.laButton6_0 = new laButton();
            this.laButton6_1 = new laButton();
            this.laButton6_2 = new laButton();
            this.laButton6_3 = new laButton();
            this.laComboBox6_0_1 = NewEditor<laComboBox>("laComboBox6_0_1", this.ultraTabPageControl9);
            this.laTextBox6_0_1 = NewEditor<laTextBox>("laTextBox6_0_1", this.ultraTabPageControl9);
            this.laRadioButton9 = NewRadio("laRadioButton9", "計算あり");
            this.laRadioButton10 = NewRadio("laRadioButton10", "控除なし給与");
            this.laRadioGroup6_0_1 = NewRadioGroup("laRadioGroup6_0_1", this.ultraTabPageControl9, this.laRadioButton9, this.laRadioButton10);
            this.laRadioButton3 = NewRadio("laRadioButton3", "提出する");
            this.laRadioButton4 = NewRadio("laRadioButton4", "提出しない");
            this.laRadioGroup6_0_2 = NewRadioGroup("laRadioGroup6_0_2", this.ultraTabPageControl9, this.laRadioButton3, this.laRadioButton4);
            this.rowList6_0_1 = NewRowList("rowList6_0_1", this.ultraTabPageControl9, new Rectangle(3, 40, 1200, 600));
            this.LayoutKOBETU6(this.rowList6_0_1, this.laButton6_0, "laButton6_0", this.ultraTabPageControl9, 3, "laTextBox6_0_1", "laComboBox6_0_1", "laRadioGroup6_0_1", "laRadioGroup6_0_2", null, null);

            this.laComboBox6_1_1 = NewEditor<laComboBox>("laComboBox6_1_1", this.ultraTabPageControl10);
            this.laTextBox6_1_1 = NewEditor<laTextBox>("laTextBox6_1_1", this.ultraTabPageControl10);
            this.laRadioButton13 = NewRadio("laRadioButton13", "計算あり");
            this.laRadioButton14 = NewRadio("laRadioButton14", "控除なし給与");
            this.laRadioGroup6_1_1 = NewRadioGroup("laRadioGroup6_1_1", this.ultraTabPageControl10, this.laRadioButton13, this.laRadioButton14);
            this.laRadioButton11 = NewRadio("laRadioButton11", "提出する");
            this.laRadioButton12 = NewRadio("laRadioButton12", "提出しない");
            this.laRadioGroup6_1_2 = NewRadioGroup("laRadioGroup6_1_2", this.ultraTabPageControl10, this.laRadioButton11, this.laRadioButton12);
            this.rowList6_1_1 = NewRowList("rowList6_1_1", this.ultraTabPageControl10, new Rectangle(3, 40, 1200, 600));
            this.LayoutKOBETU6(this.rowList6_1_1, this.laButton6_1, "laButton6_1", this.ultraTabPageControl10, 3, "laTextBox6_1_1", "laComboBox6_1_1", "laRadioGroup6_1_1", "laRadioGroup6_1_2", null, null);

            this.laComboBox6_2_1 = NewEditor<laComboBox>("laComboBox6_2_1", this.ultraTabPageControl14);
            this.laTextBox6_2_1 = NewEditor<laTextBox>("laTextBox6_2_1", this.ultraTabPageControl14);
            this.laRadioButton15 = NewRadio("laRadioButton15", "計算あり");
            this.laRadioButton16 = NewRadio("laRadioButton16", "控除なし給与");
            this.laRadioButton17 = NewRadio("laRadioButton17", "");
            this.laRadioButton18 = NewRadio("laRadioButton18", "");
            this.laRadioGroup6_2_1 = NewRadioGroup("laRadioGroup6_2_1", this.ultraTabPageControl14, this.laRadioButton15, this.laRadioButton16);
            this.laRadioButton45 = NewRadio("laRadioButton45", "提出する");
            this.laRadioButton46 = NewRadio("laRadioButton46", "提出しない");
            this.laRadioGroup6_2_2 = NewRadioGroup("laRadioGroup6_2_2", this.ultraTabPageControl14, this.laRadioButton45, this.laRadioButton46);
            this.laRadioButton47 = NewRadio("laRadioButton47", "新規");
            this.laRadioButton48 = NewRadio("laRadioButton48", "訂正");
            this.laRadioGroup6_2_3 = NewRadioGroup("laRadioGroup6_2_3", this.ultraTabPageControl14, this.laRadioButton47, this.laRadioButton48);
            this.laRadioButton49 = NewRadio("laRadioButton49", "無");
            this.laRadioButton50 = NewRadio("laRadioButton50", "有");
            this.laRadioGroup6_2_4 = NewRadioGroup("laRadioGroup6_2_4", this.ultraTabPageControl14, this.laRadioButton49, this.laRadioButton50);
            this.rowList6_2_1 = NewRowList("rowList6_2_1", this.ultraTabPageControl14, new Rectangle(3, 40, 1200, 600));
            this.LayoutKOBETU6(this.rowList6_2_1, this.laButton6_2, "laButton6_2", this.ultraTabPageControl14, 8, "laTextBox6_2_1", "laComboBox6_2_1", "laRadioGroup6_2_1", "laRadioGroup6_2_2", "laRadioGroup6_2_3", "laRadioGroup6_2_4");

            this.laComboBox6_3_1 = NewEditor<laComboBox>("laComboBox6_3_1", this.ultraTabPageControl15);
            this.laTextBox6_3_1 = NewEditor<laTextBox>("laTextBox6_3_1", this.ultraTabPageControl15);
            this.laRadioButton51 = NewRadio("laRadioButton51", "計算あり");
            this.laRadioButton52 = NewRadio("laRadioButton52", "控除なし給与");
            this.laRadioButton53 = NewRadio("laRadioButton53", "");
            this.laRadioButton54 = NewRadio("laRadioButton54", "");
            this.laRadioGroup6_3_1 = NewRadioGroup("laRadioGroup6_3_1", this.ultraTabPageControl15, this.laRadioButton51, this.laRadioButton52);
            this.laRadioButton55 = NewRadio("laRadioButton55", "提出する");
            this.laRadioButton56 = NewRadio("laRadioButton56", "提出しない");
            this.laRadioGroup6_3_2 = NewRadioGroup("laRadioGroup6_3_2", this.ultraTabPageControl15, this.laRadioButton55, this.laRadioButton56);
            this.laRadioButton57 = NewRadio("laRadioButton57", "新規");
            this.laRadioButton58 = NewRadio("laRadioButton58", "訂正");
            this.laRadioGroup6_3_3 = NewRadioGroup("laRadioGroup6_3_3", this.ultraTabPageControl15, this.laRadioButton57, this.laRadioButton58);
            this.laRadioButton59 = NewRadio("laRadioButton59", "無");
            this.laRadioButton60 = NewRadio("laRadioButton60", "有");
            this.laRadioGroup6_3_4 = NewRadioGroup("laRadioGroup6_3_4", this.ultraTabPageControl15, this.laRadioButton59, this.laRadioButton60);
            this.rowList6_3_1 = NewRowList("rowList6_3_1", this.ultraTabPageControl15, new Rectangle(3, 40, 1200, 600));
            this.LayoutKOBETU6(this.rowList6_3_1, this.laButton6_3, "laButton6_3", this.ultraTabPageControl15, 8, "laTextBox6_3_1", "laComboBox6_3_1", "laRadioGroup6_3_1", "laRadioGroup6_3_2", "laRadioGroup6_3_3", "laRadioGroup6_3_4");
            #endregion

            #region (11) 前回提出分 KOBETU7
            this.laTextBox7_0_1 = NewEditor<laTextBox>("laTextBox7_0_1", this.ultraTabPageControl11);
            this.laComboBox7_0_1 = NewEditor<laComboBox>("laComboBox7_0_1", this.ultraTabPageControl11);
            this.rowList7_0_1 = NewRowList("rowList7_0_1", this.ultraTabPageControl11, full);
            this.LayoutKOBETU7(this.rowList7_0_1, "laTextBox7_0_1", "laComboBox7_0_1");
            this.laTextBox7_1_1 = NewEditor<laTextBox>("laTextBox7_1_1", this.ultraTabPageControl16);
            this.laComboBox7_1_1 = NewEditor<laComboBox>("laComboBox7_1_1", this.ultraTabPageControl16);
            this.rowList7_1_1 = NewRowList("rowList7_1_1", this.ultraTabPageControl16, full);
            this.LayoutKOBETU7(this.rowList7_1_1, "laTextBox7_1_1", "laComboBox7_1_1");
            #endregion

            #region タブ
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Dock = DockStyle.Fill;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.AddTab(KobetuTabKey.給料_手当等, "給料・手当等", this.ultraTabPageControl1);
            this.AddTab(KobetuTabKey.扶養控除等, "扶養控除等", this.ultraTabPageControl3);
            this.AddTab(KobetuTabKey.扶養控除等_年分8, "扶養控除等", this.ultraTabPageControl2);
            this.AddTab(KobetuTabKey.基礎控除_配偶者控除等, "基礎控除・配偶者控除等", this.ultraTabPageControl7);
            this.AddTab(KobetuTabKey.基礎控除_配偶者控除等_年分8, "基礎控除・配偶者控除等", this.ultraTabPageControl5);
            this.AddTab(KobetuTabKey.保険料控除等, "保険料控除等", this.ultraTabPageControl12);
            this.AddTab(KobetuTabKey.保険料控除申告書, "保険料控除申告書", this.ultraTabPageControl4);
            this.AddTab(KobetuTabKey.年末調整, "年末調整", this.ultraTabPageControl8);
            this.AddTab(KobetuTabKey.年末調整_年分8, "年末調整", this.ultraTabPageControl6);
            this.AddTab(KobetuTabKey.源泉徴収票_新規, "源泉徴収票", this.ultraTabPageControl9);
            this.AddTab(KobetuTabKey.源泉徴収票_新規_eLTax, "源泉徴収票", this.ultraTabPageControl10);
            this.AddTab(KobetuTabKey.源泉徴収票_訂正, "源泉徴収票", this.ultraTabPageControl14);
            this.AddTab(KobetuTabKey.源泉徴収票_訂正_eLTax, "源泉徴収票", this.ultraTabPageControl15);
            this.AddTab(KobetuTabKey.前回提出分, "前回提出分", this.ultraTabPageControl11);
            this.AddTab(KobetuTabKey.前回提出分_eLTax, "前回提出分", this.ultraTabPageControl16);
            this.ultraTabControl1.SelectedTabChanged += new SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            #endregion

            // 
            // panel1（ツールバー）
            // 
            this.toolBarDataSelect31.Dock = DockStyle.Fill;
            this.toolBarDataSelect31.Name = "toolBarDataSelect31";
            this.toolBarDataSelect31.TabIndex = 0;
            this.panel1.Controls.Add(this.toolBarDataSelect31);
            this.panel1.Size = new Size(904, 57);
            this.splitContainer1.Location = new Point(0, 57);
            this.splitContainer1.Panel2.Controls.Add(this.ultraTabControl1);
            // 
            // Table_KOBETU
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.ClientSize = new Size(1100, 700);
            this.DefaultFieldNo = "KOBETU_D_1_C141";
            this.Name = "Table_KOBETU";
            this.Text = "個別入力";
            this.Load += new EventHandler(this.Table_KOBETU_Load);
            this.Shown += new EventHandler(this.Table_KOBETU_Shown_1);
            this.Deactivate += new EventHandler(this.Table_KOBETU_Deactivate);
            this.KeyDown += new KeyEventHandler(this.Table_KOBETU_KeyDown);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddTab(KobetuTabKey key_, string text_, UltraTabPageControl page_)
        {
            UltraTab tab = new UltraTab(false);
            tab.Key = key_.ToString();
            tab.Text = text_;
            tab.TabPage = page_;
            this.ultraTabControl1.Controls.Add(page_);
            this.ultraTabControl1.Tabs.Add(tab);
        }

        private void SetupInnerTab(TabControl tab_, string name_, TabPage page1_, TabPage page2_, Control parent_)
        {
            tab_.Name = name_;
            tab_.Location = new Point(3, 306);
            tab_.Size = new Size(1240, 340);
            page1_.Name = name_ == "tabControl2_1" ? "tabPage3" : "tabPage1";
            page2_.Name = name_ == "tabControl2_1" ? "tabPage4" : "tabPage2";
            page1_.Text = "控除対象扶養親族";
            page2_.Text = "扶養親族の所得等";
            page1_.AutoScroll = page2_.AutoScroll = true;
            tab_.TabPages.Add(page1_);
            tab_.TabPages.Add(page2_);
            tab_.SelectedIndexChanged += new EventHandler(this.tabControl2_2_SelectedIndexChanged);
            parent_.Controls.Add(tab_);
        }

        /// <summary>扶養控除等の上段（年調区分・本人・配偶者）。X≧41 かつ Y≧11 は前年の欄（SwapKOBETU2 が消す）。</summary>
        private void LayoutKOBETU2Top(RowList r, string text_, string combo_, string radio_, string check_)
        {
            AddItem(r, 0, 0, "年末調整の区分", 18, 50, "KOBETU_D_2_C401", I, radio_);
            AddItem(r, 0, 1, "世帯主氏名", 18, 20, "KOBETU_D_2_C407", S, text_);
            AddItem(r, 40, 1, "世帯主続柄", 58, 20, "KOBETU_D_2_C408", S, text_);
            // 配偶者の有無は C720（有）と C721（無）の対（Global.asax.cs が片方を消す）
            AddFixed(r, 0, 2, 13, "配偶者の有無");
            AddItem(r, 14, 2, "有", 18, 4, "KOBETU_D_2_C720", I, check_ + "1");
            AddItem(r, 24, 2, "無", 28, 4, "KOBETU_D_2_C721", I, check_ + "2");
            AddItem(r, 40, 2, "本人が特別障害者", 58, 4, "KOBETU_D_2_C726", CALCS, text_);
            // 本人の障害者 C409・特別障害者 C410、寡婦 C727・ひとり親 C728 はそれぞれ対（Global.asax.cs）
            AddItem(r, 0, 3, "本人：障害者", 18, 4, "KOBETU_D_2_C409", I, check_ + "3");
            AddItem(r, 24, 3, "特別障害者", 36, 4, "KOBETU_D_2_C410", I, check_ + "7");
            AddItem(r, 40, 3, "寡婦", 58, 4, "KOBETU_D_2_C727", I, check_ + "8");
            AddItem(r, 64, 3, "ひとり親", 76, 4, "KOBETU_D_2_C728", I, check_ + "10");
            AddItem(r, 0, 4, "障害者控除額", 18, 13, "KOBETU_D_2_C411", N, text_);
            AddItem(r, 40, 4, "寡婦等控除額", 58, 13, "KOBETU_D_2_C729", CALC, text_);
            AddItem(r, 0, 5, "扶養控除額", 18, 13, "KOBETU_D_2_C638", CALC, text_);
            AddItem(r, 40, 5, "同居老親等の有無", 58, 4, "KOBETU_D_2_C1924", I, check_ == "laCheckBox2_0_" ? "laCheckBox2_0_9" : check_ + "4");
            AddItem(r, 0, 6, "本人の合計所得金額", 18, 13, "KOBETU_D_2_C724", N, text_);
            AddItem(r, 40, 6, "配偶者控除額", 58, 13, "KOBETU_D_2_C431", CALC, text_);
            // 勤労学生 C416 と控除額 C417 は配偶者の氏名 C421 の上（Table_KOBETU.CellMoves.cs の移動先）
            AddItem(r, 0, 7, "勤労学生", 18, 4, "KOBETU_D_2_C416", I, check_ + "11");
            AddItem(r, 40, 7, "勤労学生控除額", 58, 13, "KOBETU_D_2_C417", N, text_);
            AddFixed(r, 0, 8, 30, "配偶者");
            AddItem(r, 0, 9, "氏名", 18, 24, "KOBETU_D_2_C421", S, text_);
            AddItem(r, 44, 9, "続柄", 50, 6, "KOBETU_D_2_C422", S, text_);
            AddItem(r, 0, 10, "生年月日（元号）", 18, 4, "KOBETU_D_2_C1960", S, text_);
            AddCell(r, 23, 10, 3, "KOBETU_D_2_C1961", I, text_);
            AddCell(r, 27, 10, 3, "KOBETU_D_2_C425", I, text_);
            AddCell(r, 31, 10, 3, "KOBETU_D_2_C426", I, text_);
            AddItem(r, 0, 11, "所得見積額", 18, 13, "KOBETU_D_2_C427", N, text_);
            AddItem(r, 0, 12, "源泉控除対象", 18, 4, "KOBETU_D_2_C731", I, check_ + "5");
            AddItem(r, 24, 12, "配偶者特別", 36, 4, "KOBETU_D_2_C732", I, check_ + "6");
            AddItem(r, 0, 13, "同居特別障害者", 18, 4, "KOBETU_D_2_C430", S, text_);
            AddItem(r, 24, 13, "控除対象", 36, 12, "KOBETU_D_2_C429", CALCS, text_);
            AddItem(r, 0, 14, "住所又は居所", 18, 40, "KOBETU_D_2_C433", S, text_).MaxInt = 80;
            AddFixed(r, 41, 11, 30, "前年");
            AddItem(r, 41, 12, "前年の配偶者", 56, 20, "KOBETU_D_2_C723", S, text_);
            AddFixed(r, 77, 12, 30, "");
            AddFixed(r, 77, 13, 30, "");
        }

        /// <summary>控除対象扶養親族（10 人、20 列ずつ）</summary>
        private void LayoutKOBETU2Fuyou(RowList r, string text_, string combo_)
        {
            string[] heads = { "No", "氏名", "続柄", "元号", "年", "月", "日", "所得見積額", "区分", "同居特障", "扶養区分", "対象", "理由",
                "非居住者", "フリガナ", "住所又は居所", "生計を一にする事実", "異動月日及び事由", "翌年分の印刷", "扶養控除額", "区分コード", "元号・年（計算）" };
            int[] xs = { 0, 3, 28, 33, 38, 42, 46, 50, 64, 76, 82, 94, 106, 127, 133, 154, 185, 206, 227, 244, 258, 263 };
            for (int k = 0; k < heads.Length; k++) AddFixed(r, xs[k], 0, k + 1 < xs.Length ? xs[k + 1] - xs[k] - 1 : 20, heads[k]);
            for (int n = 0; n < 10; n++)
            {
                int b = 441 + 20 * n;
                int y = 1 + n;
                AddFixed(r, 0, y, 2, (n + 1).ToString());
                AddCell(r, 3, y, 24, "KOBETU_D_2_C" + b, S, text_);
                AddCell(r, 28, y, 4, "KOBETU_D_2_C" + (b + 1), S, text_);
                // 元号・年の入力は C1980+20n/C1981+20n（西暦も可）。C443/C444 はそこから計算される
                AddCell(r, 33, y, 4, "KOBETU_D_2_C" + (1980 + 20 * n), S, text_);
                AddCell(r, 38, y, 3, "KOBETU_D_2_C" + (1981 + 20 * n), I, text_);
                AddCell(r, 42, y, 3, "KOBETU_D_2_C" + (b + 4), I, text_);
                AddCell(r, 46, y, 3, "KOBETU_D_2_C" + (b + 5), I, text_);
                AddCell(r, 50, y, 13, "KOBETU_D_2_C" + (b + 6), N, text_);
                AddCell(r, 64, y, 11, "KOBETU_D_2_C" + (b + 7), S, combo_);
                AddCell(r, 76, y, 5, "KOBETU_D_2_C" + (b + 9), S, text_);
                AddCell(r, 82, y, 11, "KOBETU_D_2_C" + (b + 8), S, combo_);
                AddCell(r, 94, y, 11, "KOBETU_D_2_C" + (1537 + 20 * n), S, combo_);
                AddCell(r, 106, y, 20, "KOBETU_D_2_C" + (1539 + 20 * n), S, combo_);
                // HoteiUtility.GetRowFieldNoKOBETU2 の残りの列（個人番号ID C1522/C1524 などはマイナンバーの画面）。C451・C1982・C443/C444 は計算が書く
                AddCell(r, 127, y, 5, "KOBETU_D_2_C" + (1520 + 20 * n), S, combo_);
                AddCell(r, 133, y, 20, "KOBETU_D_2_C" + (1523 + 20 * n), S, text_);
                AddCell(r, 154, y, 30, "KOBETU_D_2_C" + (b + 12), S, text_).MaxInt = 80;
                AddCell(r, 185, y, 20, "KOBETU_D_2_C" + (1521 + 20 * n), S, text_);
                AddCell(r, 206, y, 20, "KOBETU_D_2_C" + (b + 13), S, text_);
                AddCell(r, 227, y, 16, "KOBETU_D_2_C" + (1538 + 20 * n), S, combo_);
                AddCell(r, 244, y, 13, "KOBETU_D_2_C" + (b + 10), CALC, text_);
                AddCell(r, 258, y, 4, "KOBETU_D_2_C" + (1982 + 20 * n), CALCS, text_);
                AddCell(r, 263, y, 4, "KOBETU_D_2_C" + (b + 2), CALCS, text_);
                AddCell(r, 268, y, 3, "KOBETU_D_2_C" + (b + 3), CALC, text_);
            }
            // 他の所得者が控除を受ける扶養親族等（D欄、30 列ずつ。HoteiUtility.GetRowFieldNoKOBETU2D、取込の名前）。C1745/C1746 は計算が書く
            AddFixed(r, 0, 12, 40, "他の所得者が控除を受ける扶養親族等");
            string[] headsD = { "No", "氏名", "フリガナ", "続柄", "元号", "年", "月", "日", "同居", "住所又は居所", "合計所得金額", "特別障害者", "配偶者", "対象", "対象外",
                "他の所得者の氏名", "続柄", "同居", "他の所得者の住所又は居所", "異動月日及び事由", "元号・年（計算）" };
            int[] xsD = { 0, 3, 28, 49, 54, 59, 63, 67, 71, 80, 111, 125, 132, 137, 143, 148, 169, 174, 183, 214, 235 };
            for (int k = 0; k < headsD.Length; k++) AddFixed(r, xsD[k], 13, k + 1 < xsD.Length ? xsD[k + 1] - xsD[k] - 1 : 20, headsD[k]);
            for (int i = 0; i < 4; i++)
            {
                int b = 1741 + 30 * i;
                int y = 14 + i;
                AddFixed(r, 0, y, 2, (i + 1).ToString());
                AddCell(r, 3, y, 24, "KOBETU_D_2_C" + (b + 1), S, text_);
                AddCell(r, 28, y, 20, "KOBETU_D_2_C" + b, S, text_);
                AddCell(r, 49, y, 4, "KOBETU_D_2_C" + (b + 2), S, text_);
                AddCell(r, 54, y, 4, "KOBETU_D_2_C" + (2171 + 30 * i), S, text_);
                AddCell(r, 59, y, 3, "KOBETU_D_2_C" + (2172 + 30 * i), I, text_);
                AddCell(r, 63, y, 3, "KOBETU_D_2_C" + (b + 6), I, text_);
                AddCell(r, 67, y, 3, "KOBETU_D_2_C" + (b + 7), I, text_);
                AddCell(r, 71, y, 8, "KOBETU_D_2_C" + (b + 3), S, combo_);
                AddCell(r, 80, y, 30, "KOBETU_D_2_C" + (b + 8), S, text_).MaxInt = 80;
                AddCell(r, 111, y, 13, "KOBETU_D_2_C" + (b + 16), N, text_);
                AddCell(r, 125, y, 6, "KOBETU_D_2_C" + (b + 15), S, text_);
                AddCell(r, 132, y, 4, "KOBETU_D_2_C" + (b + 14), S, text_);
                AddCell(r, 137, y, 5, "KOBETU_D_2_C" + (b + 24), S, text_);
                AddCell(r, 143, y, 4, "KOBETU_D_2_C" + (b + 22), S, text_);
                AddCell(r, 148, y, 20, "KOBETU_D_2_C" + (b + 9), S, text_);
                AddCell(r, 169, y, 4, "KOBETU_D_2_C" + (b + 10), S, text_);
                AddCell(r, 174, y, 8, "KOBETU_D_2_C" + (b + 11), S, combo_);
                AddCell(r, 183, y, 30, "KOBETU_D_2_C" + (b + 12), S, text_).MaxInt = 80;
                AddCell(r, 214, y, 20, "KOBETU_D_2_C" + (b + 13), S, text_);
                AddCell(r, 235, y, 4, "KOBETU_D_2_C" + (b + 4), CALCS, text_);
                AddCell(r, 240, y, 3, "KOBETU_D_2_C" + (b + 5), CALC, text_);
            }
        }

        /// <summary>扶養親族の所得等</summary>
        private void LayoutKOBETU2Syotoku(RowList r, string text_, string combo_, string radio_, string check_)
        {
            AddItem(r, 0, 0, "入力方法", 18, 30, "KOBETU_D_2_C1900", I, radio_);
            // 氏名は 1 つのセル：入力（C1900 = 0）は家族から選ぶ C1920（保存するのは選んだ人の項目のキー）、直接入力は C1902
            // （Table_KOBETU.SetCellText が差し替える）。フリガナ・続柄・生年月日・住所などは選んだ人から計算が写す（CalculateKOBETU1）
            AddItem(r, 0, 1, "フリガナ", 18, 30, "KOBETU_D_2_C1901", S, text_);
            AddItem(r, 0, 2, "氏名", 18, 30, "KOBETU_D_2_C1920", S, combo_);
            AddItem(r, 0, 3, "続柄", 18, 20, "KOBETU_D_2_C1903", S, text_);
            AddItem(r, 0, 4, "生年月日（元号）", 18, 4, "KOBETU_D_2_C2271", S, text_);
            AddCell(r, 23, 4, 5, "KOBETU_D_2_C2272", I, text_).MaxInt = 4;
            AddCell(r, 29, 4, 3, "KOBETU_D_2_C1908", I, text_);
            AddCell(r, 33, 4, 3, "KOBETU_D_2_C1909", I, text_);
            AddItem(r, 0, 5, "住所又は居所", 18, 40, "KOBETU_D_2_C1910", S, text_).MaxInt = 80;
            AddItem(r, 0, 6, "障害者", 18, 20, "KOBETU_D_2_C1912", S, text_);
            AddItem(r, 0, 7, "配偶者", 18, 4, "KOBETU_D_2_C1904", S, text_);
            AddItem(r, 0, 8, "所得の見積額", 18, 13, "KOBETU_D_2_C1913", N, text_);
            AddItem(r, 0, 9, "年齢", 18, 5, "KOBETU_D_2_C1919", CALC, text_);
            AddItem(r, 0, 10, "理由", 18, 20, "KOBETU_D_2_C1914", S, combo_);
            AddItem(r, 0, 11, "生計を一にする", 18, 4, "KOBETU_D_2_C1925", I, check_ + "1");
            AddItem(r, 0, 12, "基礎控除", 18, 20, "KOBETU_D_2_C1517", S, text_);
        }

        /// <summary>基礎控除・配偶者控除等（所得者・配偶者の所得、扶養親族等の数）</summary>
        private void LayoutKOBETU8(RowList r0_, RowList r1_, RowList r3_, int textRow_, string text_, string text2_, string combo_, string check0_, string check3_)
        {
            AddItem(r0_, 0, 0, "申告書の提出", 20, 4, "KOBETU_D_8_C1952", I, check0_);
            AddItem(r0_, 30, 0, "配偶者控除等", 50, 4, "KOBETU_D_8_C1953", I, check0_);
            AddItem(r0_, 0, 1, "本人の給与収入", 20, 13, "KOBETU_D_8_C1901", N, text_);
            AddItem(r0_, 0, 2, "本人の給与所得", 20, 13, "KOBETU_D_8_C1902", CALC, text_);
            AddItem(r0_, 0, 3, "本人のその他所得", 20, 13, "KOBETU_D_8_C1903", N, text_);
            AddItem(r0_, 0, 4, "本人の合計所得", 20, 13, "KOBETU_D_8_C1904", CALC, text_);
            AddItem(r0_, 0, 5, "基礎控除額", 20, 13, "KOBETU_D_8_C1912", CALC, text_);
            AddItem(r0_, 0, 6, "区分Ⅰ", 20, 4, "KOBETU_D_8_C1911", CALCS, text_);
            AddItem(r0_, 0, 7, "配偶者の住所", 20, 20, "KOBETU_D_8_C1915", S, text_);
            AddItem(r0_, 0, 8, "配偶者の給与収入", 20, 13, "KOBETU_D_8_C1922", N, text_);
            AddItem(r0_, 0, 9, "配偶者のその他所得", 20, 13, "KOBETU_D_8_C1924", N, text_);
            AddItem(r0_, 0, 10, "配偶者の合計所得", 20, 13, "KOBETU_D_8_C1925", N, text_);
            AddItem(r0_, 0, 11, "区分Ⅱ", 20, 4, "KOBETU_D_8_C1930", CALCS, text_);
            AddItem(r0_, 0, 12, "配偶者控除額", 20, 13, "KOBETU_D_8_C1931", CALC, text_);
            AddItem(r0_, 0, 13, "配偶者特別控除額", 20, 13, "KOBETU_D_8_C1932", CALC, text_);
            AddItem(r0_, 0, 15, "扶養親族等の住所", 20, 20, "KOBETU_D_8_C1941", S, text_);
            AddItem(r0_, 0, 16, "扶養親族等の所得", 20, 13, "KOBETU_D_8_C1947", CALC, text_);
            AddFixed(r0_, 0, textRow_, 80, "");
            AddItem(r1_, 0, 0, "扶養親族等の選択", 20, 30, "KOBETU_D_8_C1950", S, combo_);
            AddItem(r1_, 0, 1, "備考", 20, 40, "KOBETU_D_8_C1951", S, text2_);
            AddItem(r3_, 0, 0, "控除対象配偶者", 20, 4, "KOBETU_D_8_C1934", S, text2_);
            // 所得金額調整控除の要件（○）：配偶者が特別障害者 C1935、扶養親族が特別障害者 C1936、23 歳未満 C1937。扶養親族等の選択（C1950）の
            // リストはこの○の人（CalculateMain.GetKazokuList）
            AddItem(r3_, 30, 0, "配偶者が特別障害者", 50, 4, "KOBETU_D_8_C1935", S, text2_);
            AddItem(r3_, 0, 1, "源泉控除対象配偶者", 20, 4, "KOBETU_D_8_C1938", S, text2_);
            AddItem(r3_, 30, 1, "扶養親族が特別障害者", 50, 4, "KOBETU_D_8_C1936", S, text2_);
            AddItem(r3_, 0, 2, "扶養親族が23歳未満", 20, 4, "KOBETU_D_8_C1937", S, text2_);
        }

        /// <summary>年末調整（計算結果）。退職所得の文字は (textX_,1)(textX_,2) の固定セル。</summary>
        private void LayoutKOBETU5(RowList r, string text_, int textX_)
        {
            AddFixed(r, 0, 0, 20, "区分");
            AddFixed(r, 21, 0, 14, "金額");
            AddFixed(r, 36, 0, 14, "税額");
            AddItem(r, 0, 1, "給料・手当等", 21, 14, "KOBETU_D_5_C1001", N, text_);
            AddCell(r, 36, 1, 14, "KOBETU_D_5_C1002", N, text_);
            AddItem(r, 0, 2, "賞与等", 21, 14, "KOBETU_D_5_C1003", N, text_);
            AddCell(r, 36, 2, 14, "KOBETU_D_5_C1004", N, text_);
            AddItem(r, 0, 3, "計", 21, 14, "KOBETU_D_5_C1005", CALC, text_);
            AddCell(r, 36, 3, 14, "KOBETU_D_5_C1006", CALC, text_);
            AddItem(r, 0, 4, "給与所得控除後の給与等の金額", 36, 14, "KOBETU_D_5_C1007", CALC, text_);
            AddItem(r, 0, 5, "所得金額調整控除額", 36, 14, "KOBETU_D_5_C1047", CALC, text_);
            AddItem(r, 0, 6, "給与所得控除後（調整控除後）", 36, 14, "KOBETU_D_5_C1048", CALC, text_);
            AddItem(r, 0, 7, "社会保険料等控除額（給与等から控除分）", 36, 14, "KOBETU_D_5_C1008", N, text_);
            AddItem(r, 0, 8, "社会保険料等控除額（申告分）", 36, 14, "KOBETU_D_5_C1010", CALC, text_);
            AddItem(r, 0, 9, "小規模企業共済等掛金控除額", 36, 14, "KOBETU_D_5_C1011", CALC, text_);
            AddItem(r, 0, 10, "生命保険料の控除額", 36, 14, "KOBETU_D_5_C1012", CALC, text_);
            AddItem(r, 0, 11, "地震保険料の控除額", 36, 14, "KOBETU_D_5_C1013", CALC, text_);
            AddItem(r, 0, 12, "配偶者（特別）控除額", 36, 14, "KOBETU_D_5_C1014", CALC, text_);
            AddItem(r, 0, 13, "扶養控除額及び障害者等の控除額", 36, 14, "KOBETU_D_5_C1015", CALC, text_);
            AddItem(r, 0, 14, "基礎控除額", 36, 14, "KOBETU_D_5_C1049", CALC, text_);
            AddItem(r, 0, 15, "所得控除額の合計額", 36, 14, "KOBETU_D_5_C1016", CALC, text_);
            AddItem(r, 0, 16, "差引課税給与所得金額", 36, 14, "KOBETU_D_5_C1017", CALC, text_);
            AddItem(r, 0, 17, "算出所得税額", 36, 14, "KOBETU_D_5_C1018", CALC, text_);
            AddItem(r, 0, 18, "住宅借入金等特別控除額", 36, 14, "KOBETU_D_5_C1022", N, text_);
            AddItem(r, 0, 19, "年調所得税額", 36, 14, "KOBETU_D_5_C1044", N, text_);
            AddItem(r, 0, 20, "年調年税額（102.1%）", 36, 14, "KOBETU_D_5_C1023", N, text_);
            AddItem(r, 0, 21, "差引超過額又は不足額", 36, 14, "KOBETU_D_5_C1024", N, text_);
            AddCell(r, 51, 21, 8, "KOBETU_D_5_C1045", CALCS, text_);
            AddCell(r, 60, 21, 8, "KOBETU_D_5_C1046", CALCS, text_);
            AddItem(r, 0, 22, "本年最後の給与から徴収する税額に充当する金額", 36, 14, "KOBETU_D_5_C1025", N, text_);
            AddItem(r, 0, 23, "年末調整の対象", 36, 4, "KOBETU_D_5_C1051", CALC, text_);
            AddItem(r, 0, 24, "前職分を含む支払金額", 36, 14, "KOBETU_D_5_C1050", CALC, text_);
            AddFixed(r, 52, 0, 18, "退職所得");
            AddFixed(r, textX_, 1, 30, "");
            AddFixed(r, textX_, 2, 30, "");
        }

        /// <summary>
        /// 源泉徴収票。都道府県・市町村番号の見出しは (59,y_)(41,y_)、C1311 は Text に項目名を持つ固定セル。
        /// </summary>
        private void LayoutKOBETU6(RowList r, laButton button_, string buttonName_, Control page_, int y_, string text_, string combo_, string radio1_, string radio2_, string radio3_, string radio4_)
        {
            button_.Name = buttonName_;
            button_.Text = "受給者番号のコピー";
            button_.Location = new Point(3, 6);
            button_.Size = new Size(160, 28);
            button_.Click += new EventHandler(this.CopyJukyuNo);
            page_.Controls.Add(button_);
            int y0 = 0;
            if (radio3_ != null)
            {
                AddItem(r, 0, 0, "訂正区分", 16, 30, "KOBETU_D_6_C1051", I, radio3_);
                AddItem(r, 0, 1, "前回提出分の有無", 16, 30, "KOBETU_D_6_C1052", I, radio4_);
                y0 = 5;
            }
            AddItem(r, 0, y0, "計算区分", 16, 30, "KOBETU_D_6_C1061", I, radio1_);
            AddItem(r, 0, y0 + 1, "税務署提出", 16, 30, "KOBETU_D_6_C1062", I, radio2_);
            AddItem(r, 0, y_, "受給者番号", 16, 20, "KOBETU_D_6_C1063", S, text_);
            AddFixed(r, 41, y_, 10, "市町村番号");
            AddCell(r, 52, y_, 6, "KOBETU_D_6_C1316", S, text_);
            AddFixed(r, 59, y_, 10, "都道府県番号");
            AddCell(r, 70, y_, 4, "KOBETU_D_6_C1310", S, text_);
            AddFixed(r, 76, y_, 20, "KOBETU_D_6_C1311");
            int y = y_ + 1;
            AddItem(r, 0, y, "種別", 16, 24, "KOBETU_D_6_C1064", S, text_);
            AddItem(r, 41, y, "支払金額", 52, 14, "KOBETU_D_6_C1066", N, text_);
            AddFixed(r, 67, y, 3, "内");
            AddCell(r, 71, y, 14, "KOBETU_D_6_C1065", N, text_);
            AddItem(r, 0, y + 1, "給与所得控除後の金額", 16, 14, "KOBETU_D_6_C1067", N, text_);
            AddItem(r, 41, y + 1, "所得控除の額の合計額", 52, 14, "KOBETU_D_6_C1068", N, text_);
            AddItem(r, 0, y + 2, "源泉徴収税額", 16, 14, "KOBETU_D_6_C1070", N, text_);
            AddFixed(r, 31, y + 2, 2, "内");
            AddCell(r, 33, y + 2, 7, "KOBETU_D_6_C1069", N, text_);
            AddItem(r, 41, y + 2, "内書", 52, 14, "KOBETU_D_6_C1337", N, text_);
            AddItem(r, 0, y + 3, "控除対象配偶者", 16, 4, "KOBETU_D_6_C1071", S, text_);
            AddItem(r, 21, y + 3, "従有", 26, 4, "KOBETU_D_6_C1073", S, text_);
            AddItem(r, 31, y + 3, "老人", 36, 4, "KOBETU_D_6_C1075", S, text_);
            AddItem(r, 0, y + 4, "配偶者（特別）控除の額", 16, 14, "KOBETU_D_6_C1076", N, text_);
            // 控除対象扶養親族の数（源泉徴収票の 人・従人 の順、C1077～C1083）
            AddItem(r, 0, y + 5, "特定扶養", 16, 3, "KOBETU_D_6_C1077", I, text_);
            AddItem(r, 20, y + 5, "従人", 26, 3, "KOBETU_D_6_C1078", I, text_);
            AddItem(r, 30, y + 5, "うち老親等", 40, 3, "KOBETU_D_6_C1079", I, text_);
            AddItem(r, 44, y + 5, "老人扶養", 52, 3, "KOBETU_D_6_C1080", I, text_);
            AddItem(r, 56, y + 5, "従人", 62, 3, "KOBETU_D_6_C1081", I, text_);
            AddItem(r, 66, y + 5, "その他扶養", 76, 3, "KOBETU_D_6_C1082", I, text_);
            AddItem(r, 80, y + 5, "従人", 86, 3, "KOBETU_D_6_C1083", I, text_);
            AddItem(r, 90, y + 5, "特定親族", 98, 3, "KOBETU_D_6_C1336", I, text_);
            AddItem(r, 0, y + 6, "16歳未満扶養親族", 16, 3, "KOBETU_D_6_C1153", I, text_);
            AddItem(r, 20, y + 6, "特別障害者", 30, 3, "KOBETU_D_6_C1085", I, text_);
            AddItem(r, 34, y + 6, "うち同居", 42, 3, "KOBETU_D_6_C1084", I, text_);
            AddItem(r, 46, y + 6, "その他の障害者", 59, 3, "KOBETU_D_6_C1086", I, text_);
            AddItem(r, 63, y + 6, "非居住者である親族", 79, 3, "KOBETU_D_6_C1264", I, text_);
            AddItem(r, 0, y + 7, "本人が特別障害者", 16, 4, "KOBETU_D_6_C1097", S, text_);
            AddItem(r, 21, y + 7, "本人がその他の障害者", 38, 4, "KOBETU_D_6_C1098", S, text_);
            AddItem(r, 43, y + 7, "寡婦", 48, 4, "KOBETU_D_6_C1099", S, text_);
            AddItem(r, 53, y + 7, "ひとり親", 61, 4, "KOBETU_D_6_C1312", S, text_);
            AddItem(r, 66, y + 7, "勤労学生", 74, 4, "KOBETU_D_6_C1102", S, text_);
            AddItem(r, 79, y + 7, "中途就職", 87, 4, "KOBETU_D_6_C1106", S, text_);
            AddItem(r, 92, y + 7, "中途退職", 100, 4, "KOBETU_D_6_C1107", S, text_);
            AddItem(r, 41, y + 8, "うち小規模共済等", 52, 14, "KOBETU_D_6_C1087", N, text_);
            AddItem(r, 0, y + 9, "社会保険料等の金額", 16, 14, "KOBETU_D_6_C1088", N, text_);
            AddItem(r, 41, y + 9, "生命保険料の控除額", 52, 14, "KOBETU_D_6_C1089", N, text_);
            AddItem(r, 0, y + 10, "地震保険料の控除額", 16, 14, "KOBETU_D_6_C1090", N, text_);
            AddItem(r, 41, y + 10, "住宅借入金等特別控除の額", 52, 14, "KOBETU_D_6_C1091", N, text_);
            // 住宅借入金等特別控除（居住開始年月日・区分・年末残高は 1 回目 C1305/C1180～C1185、2 回目 C1306/C1187～C1192）
            AddItem(r, 0, y + 11, "住宅借入金等特別控除適用数", 22, 3, "KOBETU_D_6_C1177", I, text_);
            AddItem(r, 41, y + 11, "住宅借入金等特別控除可能額", 62, 14, "KOBETU_D_6_C1178", N, text_);
            for (int n = 0; n < 2; n++)
            {
                int b = 1180 + 7 * n;
                AddItem(r, 0, y + 12 + n, "居住開始年月日（" + (n + 1) + "回目）", 22, 4, "KOBETU_D_6_C" + (1305 + n), S, text_);
                AddCell(r, 27, y + 12 + n, 3, "KOBETU_D_6_C" + b, I, text_);
                AddFixed(r, 31, y + 12 + n, 2, "年");
                AddCell(r, 34, y + 12 + n, 3, "KOBETU_D_6_C" + (b + 1), I, text_);
                AddFixed(r, 38, y + 12 + n, 2, "月");
                AddCell(r, 41, y + 12 + n, 3, "KOBETU_D_6_C" + (b + 2), I, text_);
                AddFixed(r, 45, y + 12 + n, 2, "日");
                AddItem(r, 48, y + 12 + n, "区分", 53, 16, "KOBETU_D_6_C" + (1183 + 7 * n), S, combo_);
                AddItem(r, 71, y + 12 + n, "年末残高", 79, 14, "KOBETU_D_6_C" + (1185 + 7 * n), N, text_);
            }
            AddItem(r, 0, y + 14, "配偶者の合計所得", 16, 14, "KOBETU_D_6_C1092", N, text_);
            AddItem(r, 41, y + 14, "国民年金保険料等の金額", 52, 14, "KOBETU_D_6_C1118", N, text_);
            AddItem(r, 0, y + 15, "未成年者", 16, 4, "KOBETU_D_6_C1095", S, text_);
            AddItem(r, 21, y + 15, "死亡退職", 29, 4, "KOBETU_D_6_C1103", S, text_);
            AddItem(r, 34, y + 15, "災害者", 41, 4, "KOBETU_D_6_C1104", S, text_);
            AddItem(r, 46, y + 15, "外国人", 53, 4, "KOBETU_D_6_C1105", S, text_);
            AddItem(r, 58, y + 15, "乙欄", 63, 4, "KOBETU_D_6_C1096", S, text_);
            AddItem(r, 0, y + 16, "前職の住所", 16, 62, "KOBETU_D_6_C1129", S, text_);
        }

        /// <summary>前回提出分（訂正の元になる前回の源泉徴収票）</summary>
        private void LayoutKOBETU7(RowList r, string text_, string combo_)
        {
            AddItem(r, 0, 0, "前回提出分の受給者番号", 20, 20, "KOBETU_D_7_C1203", S, text_);
            // ConvertTeisei が源泉徴収票（KOBETU6）の C1064～C1085 を写す列。見出しは写し元の列の意味（CalculateKOBETU6）。
            AddItem(r, 0, 2, "種別", 20, 20, "KOBETU_D_7_C1204", S, text_);
            AddItem(r, 0, 3, "支払金額", 20, 14, "KOBETU_D_7_C1206", N, text_);
            AddItem(r, 35, 3, "内", 38, 14, "KOBETU_D_7_C1205", N, text_);
            AddItem(r, 0, 4, "給与所得控除後の金額", 20, 14, "KOBETU_D_7_C1207", N, text_);
            AddItem(r, 41, 4, "所得控除の額の合計額", 60, 14, "KOBETU_D_7_C1208", N, text_);
            AddItem(r, 0, 5, "源泉徴収税額", 20, 14, "KOBETU_D_7_C1210", N, text_);
            AddItem(r, 35, 5, "内", 38, 14, "KOBETU_D_7_C1209", N, text_);
            AddItem(r, 0, 6, "控除対象配偶者", 20, 4, "KOBETU_D_7_C1211", S, text_);
            AddItem(r, 41, 6, "従有", 60, 4, "KOBETU_D_7_C1213", S, text_);
            AddItem(r, 0, 7, "老人控除対象配偶者", 20, 4, "KOBETU_D_7_C1215", S, text_);
            AddItem(r, 41, 7, "配偶者（特別）控除の額", 60, 14, "KOBETU_D_7_C1216", N, text_);
            AddFixed(r, 0, 8, 30, "控除対象扶養親族・障害者の数");
            AddItem(r, 0, 9, "特定扶養親族", 20, 4, "KOBETU_D_7_C1217", S, text_);
            AddItem(r, 41, 9, "従人", 60, 4, "KOBETU_D_7_C1218", S, text_);
            AddItem(r, 0, 10, "老人扶養親族", 20, 4, "KOBETU_D_7_C1220", S, text_);
            AddItem(r, 26, 10, "うち老親等", 36, 4, "KOBETU_D_7_C1219", S, text_);
            AddItem(r, 41, 10, "従人", 60, 4, "KOBETU_D_7_C1221", S, text_);
            AddItem(r, 0, 11, "その他の扶養親族", 20, 4, "KOBETU_D_7_C1222", S, text_);
            AddItem(r, 41, 11, "従人", 60, 4, "KOBETU_D_7_C1223", S, text_);
            AddItem(r, 0, 12, "特別障害者", 20, 4, "KOBETU_D_7_C1225", S, text_);
            AddItem(r, 26, 12, "うち同居", 36, 4, "KOBETU_D_7_C1224", S, text_);
            AddItem(r, 0, 14, "住宅借入金等特別控除区分（1回目）", 26, 30, "KOBETU_D_7_C1333", S, combo_);
            AddItem(r, 0, 15, "住宅借入金等特別控除区分（2回目）", 26, 30, "KOBETU_D_7_C1340", S, combo_);
        }
    }
}
