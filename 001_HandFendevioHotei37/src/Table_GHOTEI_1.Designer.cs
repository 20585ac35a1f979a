using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 給与所得の源泉徴収票等の法定調書合計表（GHOTEI_GOKEI）の画面の部品。タブは 追加分（GHOTEI_T_1x）・訂正分（2x）・
    /// 無効分（3x）・合計（GHOTEI_T_1～7）。値は CalculateGHOTEI1 が入れる。
    /// </summary>
    partial class Table_GHOTEI_1
    {
        internal static readonly GokeiSection[] SECTIONS = new GokeiSection[]
        {
            new GokeiSection { No = 1, Title = "提出者・提出区分", Items = new int[] { 1, 2, 5, 8, 9, 10, 11, 12, 13, 14, 16, 17, 18, 19 },
                ItemCaptions = new string[] { "年１", "月１", "年２", "提出区分", "提出媒体（給与）", "提出媒体（退職）", "提出媒体（報酬）", "提出媒体（使用料）",
                    "提出媒体（譲受け）", "提出媒体（あっせん）", "本店一括提出", "元号１（年１の）", "元号", "元号２（年２の）" } },
            new GokeiSection { No = 2, Title = "給与所得の源泉徴収票合計表", RowCaptions = new string[] { "俸給・給与・賞与等" },
                ColumnCaptions = new string[] { "人員", "うち源泉徴収税額のない者", "支払金額", "源泉徴収税額", "支払金額（うち丙欄）", "源泉徴収税額（うち丙欄）",
                    "人員（提出分）", "支払金額（提出分）", "源泉徴収税額（提出分）" },
                Columns = new int[][] { GokeiSection.Range(9) } },
            new GokeiSection { No = 3, Title = "退職所得の源泉徴収票合計表", RowCaptions = new string[] { "退職手当等" },
                ColumnCaptions = new string[] { "人員", "支払金額", "源泉徴収税額", "人員（提出分）", "支払金額（提出分）", "源泉徴収税額（提出分）" },
                Columns = new int[][] { GokeiSection.Range(6) } },
            new GokeiSection { No = 4, Title = "報酬、料金、契約金及び賞金の支払調書合計表",
                RowCaptions = new string[] { "人員（個人）", "人員（法人）", "支払金額", "源泉徴収税額", "その他" },
                ColumnCaptions = new string[] { "１号", "２号", "３号", "４号", "５号", "６号", "７号", "８号", "計", "提出分" },
                Columns = new int[][] { GokeiSection.Range(10), GokeiSection.Range(10), GokeiSection.Range(10), GokeiSection.Range(10), GokeiSection.Range(3) } },
            new GokeiSection { No = 5, Title = "不動産の使用料等の支払調書合計表", RowCaptions = new string[] { "使用料等" },
                ColumnCaptions = new string[] { "人員", "支払金額", "人員（提出分）", "支払金額（提出分）" }, Columns = new int[][] { GokeiSection.Range(4) } },
            new GokeiSection { No = 6, Title = "不動産等の譲受けの対価の支払調書合計表", RowCaptions = new string[] { "譲受けの対価" },
                ColumnCaptions = new string[] { "人員", "支払金額", "人員（提出分）", "支払金額（提出分）" }, Columns = new int[][] { GokeiSection.Range(4) } },
            new GokeiSection { No = 7, Title = "不動産等の売買又は貸付けのあっせん手数料の支払調書合計表", RowCaptions = new string[] { "あっせん手数料", "計" },
                ColumnCaptions = new string[] { "人員", "支払金額", "人員（提出分）", "支払金額（提出分）" },
                Columns = new int[][] { GokeiSection.Range(4), GokeiSection.Range(2) }, TextItems = new string[] { "2_2" } },
        };

        /// <summary>
        /// 新規の提出は合計のタブから始める。どのタブも左上から見せる（最初のセルへ入った時のスクロールを戻す）。
        /// </summary>
        private void Table_GHOTEI_1_ShownPage(object sender, EventArgs e)
        {
            if (D != null && D["KKIHON_T_1_1_7"].I == 0)
            {
                tabControl1.SelectedIndex = 3;
            }
            foreach (TabPage p in tabControl1.TabPages)
            {
                p.AutoScrollPosition = Point.Empty;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new TabControl();
            this.row1 = new Row();
            this.row2 = new Row();
            this.row3 = new Row();
            this.row4 = new Row();
            this.laTextBox1 = new laTextBox();
            this.laTextBox2 = new laTextBox();
            this.laTextBox3 = new laTextBox();
            this.laTextBox4 = new laTextBox();
            this.laComboBox1 = new laComboBox();
            this.laComboBox2 = new laComboBox();
            this.laComboBox3 = new laComboBox();
            this.laComboBox4 = new laComboBox();
            this.laRadioGroup1 = HoteiScreenLayout.RadioGroup("laRadioGroup1", "しない", "する");
            this.laRadioGroup2 = HoteiScreenLayout.RadioGroup("laRadioGroup2", "しない", "する");
            this.laRadioGroup3 = HoteiScreenLayout.RadioGroup("laRadioGroup3", "しない", "する");
            this.laRadioGroup4 = HoteiScreenLayout.RadioGroup("laRadioGroup4", "しない", "する");
            this.laRadioGroup5 = HoteiScreenLayout.RadioGroup("laRadioGroup5", "しない", "する");
            this.laRadioGroup6 = HoteiScreenLayout.RadioGroup("laRadioGroup6", "しない", "する");
            this.laRadioGroup7 = HoteiScreenLayout.RadioGroup("laRadioGroup7", "しない", "する");
            this.laRadioGroup8 = HoteiScreenLayout.RadioGroup("laRadioGroup8", "しない", "する");
            this.laRadioButton1 = (laRadioButton)this.laRadioGroup1.RadioButton[0];
            this.laRadioButton2 = (laRadioButton)this.laRadioGroup1.RadioButton[1];
            this.laRadioButton3 = (laRadioButton)this.laRadioGroup2.RadioButton[0];
            this.laRadioButton4 = (laRadioButton)this.laRadioGroup2.RadioButton[1];
            this.laRadioButton5 = (laRadioButton)this.laRadioGroup3.RadioButton[0];
            this.laRadioButton6 = (laRadioButton)this.laRadioGroup3.RadioButton[1];
            this.laRadioButton7 = (laRadioButton)this.laRadioGroup4.RadioButton[0];
            this.laRadioButton8 = (laRadioButton)this.laRadioGroup4.RadioButton[1];
            this.laRadioButton9 = (laRadioButton)this.laRadioGroup8.RadioButton[0];
            this.laRadioButton10 = (laRadioButton)this.laRadioGroup8.RadioButton[1];
            this.laRadioButton11 = (laRadioButton)this.laRadioGroup5.RadioButton[0];
            this.laRadioButton12 = (laRadioButton)this.laRadioGroup5.RadioButton[1];
            this.laRadioButton13 = (laRadioButton)this.laRadioGroup6.RadioButton[0];
            this.laRadioButton14 = (laRadioButton)this.laRadioGroup6.RadioButton[1];
            this.laRadioButton15 = (laRadioButton)this.laRadioGroup7.RadioButton[0];
            this.laRadioButton16 = (laRadioButton)this.laRadioGroup7.RadioButton[1];
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            // タブごとに区画と入力コントロール（区画の名前はタブの順、項目は variant の区分）
            Row[] rows = new Row[] { this.row1, this.row2, this.row3, this.row4 };
            int[] variants = new int[] { 10, 20, 30, 0 };
            string[] titles = new string[] { "追加分", "訂正分", "無効分", "合計" };
            laTextBox[] texts = new laTextBox[] { this.laTextBox1, this.laTextBox2, this.laTextBox3, this.laTextBox4 };
            laComboBox[] combos = new laComboBox[] { this.laComboBox1, this.laComboBox2, this.laComboBox3, this.laComboBox4 };
            laRadioGroup[] radios = new laRadioGroup[] { this.laRadioGroup1, this.laRadioGroup2, this.laRadioGroup3, this.laRadioGroup4,
                this.laRadioGroup5, this.laRadioGroup6, this.laRadioGroup7, this.laRadioGroup8 };
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i].Name = "row" + (i + 1);
                HoteiScreenLayout.GokeiSheet(rows[i], "GHOTEI", variants[i], SECTIONS);
                texts[i].Name = "laTextBox" + (i + 1);
                texts[i].Visible = false;
                combos[i].Name = "laComboBox" + (i + 1);
                combos[i].DropDownStyle = ComboBoxStyle.DropDownList;
                combos[i].Visible = false;
                rows[i].Controls.Add(texts[i]);
                rows[i].Controls.Add(combos[i]);
                rows[i].Controls.Add(radios[2 * i]);
                rows[i].Controls.Add(radios[2 * i + 1]);
            }
            this.tabPage1 = HoteiScreenLayout.Page(titles[0], this.row1);
            this.tabPage2 = HoteiScreenLayout.Page(titles[1], this.row2);
            this.tabPage3 = HoteiScreenLayout.Page(titles[2], this.row3);
            this.tabPage4 = HoteiScreenLayout.Page(titles[3], this.row4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // Table_GHOTEI_1
            // 
            this.ClientSize = new Size(860, 520);
            this.Controls.Add(this.tabControl1);
            this.Name = "Table_GHOTEI_1";
            this.Text = "法定調書合計表";
            this.Paint += new PaintEventHandler(this.Table_GHOTEI_1_Paint);
            this.Shown += new EventHandler(this.Table_GHOTEI_1_Shown);
            this.Shown += new EventHandler(this.Table_GHOTEI_1_ShownPage);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
