namespace Hand.Fendevio.Hotei37
{
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTabControl;

    /// <summary>
    /// デバッグ画面（開発用）のデザイナ部分。タブごとに 集計の表示・連動チェック・社員/受給者の一覧・
    /// マイナンバーID とその帳票・摘要・個別第二・繰越などの試験ボタン を並べます。
    /// </summary>
    public partial class FormDebug
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>呼出し元のメイン画面（画面の再描画・メニューの再読込に使う）</summary>
        private FormMain Form;

        /// <summary>マイナンバーID の表示先（comboBox4 の選択で dataGridView6 か dataGridView9）</summary>
        private DataGridView dataGridView;

        private TabControl tabControl1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabPageControl ultraTabPageControl7;
        private UltraTabPageControl ultraTabPageControl8;
        private UltraTabPageControl ultraTabPageControl9;
        private UltraTabPageControl ultraTabPageControl10;
        private UltraTabPageControl ultraTabPageControl11;
        private UltraTabPageControl ultraTabPageControl12;
        private DataGridView dataGridView1;
        private DataGridView dataGridView2;
        private DataGridView dataGridView3;
        private DataGridView dataGridView4;
        private DataGridView dataGridView5;
        private DataGridView dataGridView6;
        private DataGridView dataGridView7;
        private DataGridView dataGridView8;
        private DataGridView dataGridView9;
        private DataGridView dataGridView10;
        private DataGridView dataGridView11;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private ComboBox comboBox5;
        private ComboBox comboBoxTSYKEI1;
        private Button button4;
        private Button button5;
        private Button button10;
        private Button buttonTSYKEI1;
        private Button button1;
        private Button button6;
        private Button button7;
        private Button button11;
        private Button button12;
        private Button button13;
        private Button button16;
        private Button button14;
        private Button button15;
        private Button button17;
        private Button button2;
        private Button button3;
        private Button button8;
        private Button button9;
        private Label labelTSYKEI_D_1_C11;
        private Label labelTSYKEI_D_1_C12;
        private Label labelTSYKEI_D_1_C13;
        private Label labelTSYKEI_D_1_C14;
        private Label labelTSYKEI_D_1_C15;
        private Label labelTSYKEI_D_1_C16;
        private Label labelTSYKEI_D_1_C17;
        private Label labelTSYKEI_D_1_C18;
        private Label labelTSYKEI_D_1_C19;
        private Label labelTSYKEI_D_1_C20;
        private Label labelTSYKEI_D_1_C21;
        private Label labelTSYKEI_D_1_C22;
        private Label labelTSYKEI_D_1_C31;
        private Label labelTSYKEI_D_1_C32;
        private Label labelTSYKEI_D_1_C33;
        private Label labelTSYKEI_D_1_C34;
        private Label labelTSYKEI_D_1_C35;
        private Label labelTSYKEI_D_1_C36;
        private Label labelTSYKEI_D_1_C37;
        private Label labelTSYKEI_D_1_C38;
        private Label labelTSYKEI_D_1_C39;
        private Label labelTSYKEI_D_1_C40;
        private Label labelTSYKEI_D_1_C41;
        private Label labelTSYKEI_D_1_C42;
        private Label labelTSYKEI_D_1_C51;
        private Label labelTSYKEI_D_1_C52;
        private Label labelTSYKEI_D_1_C53;
        private Label labelTSYKEI_D_1_C54;
        private Label labelTSYKEI_D_1_C55;
        private Label labelTSYKEI_D_1_C56;
        private Label labelTSYKEI_D_1_C57;
        private Label labelTSYKEI_D_1_C58;
        private Label labelTSYKEI_D_1_C59;
        private Label labelTSYKEI_D_1_C60;
        private Label labelTSYKEI_D_1_C61;
        private Label labelTSYKEI_D_1_C62;
        private Label labelTSYKEI_D_1_C71;
        private Label labelTSYKEI_D_1_C72;
        private Label labelTSYKEI_D_1_C73;
        private Label labelTSYKEI_D_1_C74;
        private Label labelTSYKEI_D_1_C75;
        private Label labelTSYKEI_D_1_C76;
        private Label labelTSYKEI_D_1_C77;
        private Label labelTSYKEI_D_1_C78;
        private Label labelTSYKEI_D_1_C79;
        private Label labelTSYKEI_D_1_C80;
        private Label labelTSYKEI_D_1_C81;
        private Label labelTSYKEI_D_1_C82;
        private Label labelTSYKEI_D_1_C91;
        private Label labelTSYKEI_D_1_C92;
        private Label labelTSYKEI_D_1_C93;
        private Label labelTSYKEI_D_1_C94;
        private Label labelTSYKEI_D_1_C95;
        private Label labelTSYKEI_D_1_C96;
        private Label labelTSYKEI_D_1_C97;
        private Label labelTSYKEI_D_1_C98;
        private Label labelTSYKEI_D_1_C99;
        private Label labelTSYKEI_D_1_C100;
        private Label labelTSYKEI_D_1_C101;
        private Label labelTSYKEI_D_1_C102;
        private Label label_eTax1;
        private Label label_eTax2;
        private Label label_eTax3;
        private Label label_eTax4;
        private Label label_eTax5;
        private Label label_eTax6;
        private Label label_eTax7;
        private Label label_eTax8;
        private Label label_eTax9;
        private Label label_eTax10;
        private Label label_eTaxOld1;
        private Label label_eTaxOld2;
        private Label label_eTaxOld3;
        private Label label_eTaxOld4;
        private Label label_eTaxOld5;
        private Label label_eTaxOld6;
        private Label label_eTaxOld7;
        private Label label_eTaxOld8;
        private Label label_eTaxOld9;
        private Label label_eTaxOld10;
        private Label label_eLTAX1;
        private Label label_eLTAX2;
        private Label label_eLTAX3;
        private Label label_eLTAX4;
        private Label label_eLTAX5;
        private Label label_eLTAX6;
        private Label label_eLTAX7;
        private Label label_eLTAX8;
        private Label label_eLTAXOld1;
        private Label label_eLTAXOld2;
        private Label label_eLTAXOld3;
        private Label label_eLTAXOld4;
        private Label label_eLTAXOld5;
        private Label label_eLTAXOld6;
        private Label label_eLTAXOld7;
        private Label label_eLTAXOld8;
        private Label label_KSYAIN_D_1_C14;
        private Label label_RightUp;
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private Panel panel7;
        private Panel panel8;
        private FolderBrowserDialog folderBrowserDialog1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new TabControl();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.SuspendLayout();
            this.ultraTabPageControl1 = NewPage("ultraTabPageControl1", "納付書集計1");
            this.ultraTabPageControl2 = NewPage("ultraTabPageControl2", "納付書集計2");
            this.ultraTabPageControl3 = NewPage("ultraTabPageControl3", "月別集計");
            this.ultraTabPageControl4 = NewPage("ultraTabPageControl4", "市町村別集計");
            this.ultraTabPageControl5 = NewPage("ultraTabPageControl5", "連動チェック");
            this.ultraTabPageControl6 = NewPage("ultraTabPageControl6", "社員情報");
            this.ultraTabPageControl7 = NewPage("ultraTabPageControl7", "受給者情報");
            this.ultraTabPageControl8 = NewPage("ultraTabPageControl8", "マイナンバーID");
            this.ultraTabPageControl9 = NewPage("ultraTabPageControl9", "マイナンバー帳票");
            this.ultraTabPageControl10 = NewPage("ultraTabPageControl10", "摘要");
            this.ultraTabPageControl11 = NewPage("ultraTabPageControl11", "個別第二");
            this.ultraTabPageControl12 = NewPage("ultraTabPageControl12", "その他");
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.TabPages.Add(this.ultraTabPageControl1);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl2);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl3);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl4);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl5);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl6);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl7);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl8);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl9);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl10);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl11);
            this.tabControl1.TabPages.Add(this.ultraTabPageControl12);
            // 
            // 上部の選択・ボタン
            // 
            this.comboBox1 = NewComboBox(this.ultraTabPageControl1, "comboBox1", new object[] { "区分 1", "区分 2", "区分 20", "区分 3", "区分 4", "区分 5" });
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox2 = NewComboBox(this.ultraTabPageControl2, "comboBox2", new object[] { "区分 6", "区分 7", "区分 8", "区分 9", "区分 10", "区分 11", "区分 12", "区分 13", "区分 14", "区分 15", "区分 16", "区分 17" });
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox3 = NewComboBox(this.ultraTabPageControl3, "comboBox3", new object[] { "区分 1", "区分 2", "区分 3", "区分 4", "区分 5", "区分 6", "区分 7", "区分 8", "区分 9", "区分 10", "区分 11", "区分 12", "本税・延滞税" });
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            this.comboBox4 = NewComboBox(this.ultraTabPageControl8, "comboBox4", new object[] { "基本情報", "社員情報", "退職所得", "受給者(報酬料金等)情報", "受給者(不動産)情報", "非居住者等", "配当等" });
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            this.comboBox5 = NewComboBox(this.ultraTabPageControl9, "comboBox5", new object[] { "KOBETU6", "KOBETU7", "退職所得の源泉徴収票", "報酬等の支払調書", "不動産の使用料等の支払調書", "不動産等の譲受けの対価の支払調書", "不動産等のあっせん手数料の支払調書", "非居住者等の支払調書", "配当等の支払調書" });
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            this.comboBoxTSYKEI1 = NewComboBox(this.ultraTabPageControl4, "comboBoxTSYKEI1", new object[] {  });
            this.comboBoxTSYKEI1.SelectedIndexChanged += new System.EventHandler(this.comboBoxTSYKEI1_SelectedIndexChanged);
            this.button4 = NewButton(this.ultraTabPageControl1, "button4", "表示", 224);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button5 = NewButton(this.ultraTabPageControl2, "button5", "表示", 224);
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button10 = NewButton(this.ultraTabPageControl3, "button10", "表示", 224);
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.buttonTSYKEI1 = NewButton(this.ultraTabPageControl4, "buttonTSYKEI1", "表示", 224);
            this.buttonTSYKEI1.Click += new System.EventHandler(this.buttonTSYKEI1_Click);
            this.button1 = NewButton(this.ultraTabPageControl5, "button1", "連動チェック", 8);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button6 = NewButton(this.ultraTabPageControl6, "button6", "再読込", 8);
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button7 = NewButton(this.ultraTabPageControl7, "button7", "再読込", 8);
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.button11 = NewButton(this.ultraTabPageControl8, "button11", "表示", 224);
            this.button11.Click += new System.EventHandler(this.button11_Click);
            this.button12 = NewButton(this.ultraTabPageControl8, "button12", "保存先...", 336);
            this.button12.Click += new System.EventHandler(this.button12_Click);
            this.button13 = NewButton(this.ultraTabPageControl8, "button13", "CSV出力", 448);
            this.button13.Click += new System.EventHandler(this.button13_Click);
            this.button16 = NewButton(this.ultraTabPageControl9, "button16", "表示", 224);
            this.button16.Click += new System.EventHandler(this.button16_Click);
            this.button14 = NewButton(this.ultraTabPageControl9, "button14", "保存先...", 336);
            this.button14.Click += new System.EventHandler(this.button14_Click);
            this.button15 = NewButton(this.ultraTabPageControl9, "button15", "CSV出力", 448);
            this.button15.Click += new System.EventHandler(this.button15_Click);
            this.button17 = NewButton(this.ultraTabPageControl11, "button17", "再読込", 8);
            this.button17.Click += new System.EventHandler(this.button17_Click);
            this.button2 = NewButton(this.ultraTabPageControl12, "button2", "繰越", 8);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button3 = NewButton(this.ultraTabPageControl12, "button3", "電子訂正", 120);
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button8 = NewButton(this.ultraTabPageControl12, "button8", "メニュー再読込", 232);
            this.button8.Click += new System.EventHandler(this.button8_Click);
            this.button9 = NewButton(this.ultraTabPageControl12, "button9", "メモリ使用量", 344);
            this.button9.Click += new System.EventHandler(this.button9_Click);
            this.label1 = NewLabel(this.ultraTabPageControl8, "label1", 560, 12, 400);
            this.label2 = NewLabel(this.ultraTabPageControl9, "label2", 560, 12, 400);
            // 
            // 一覧（DataGridView）
            // 
            this.dataGridView1 = NewGrid(this.ultraTabPageControl1, "dataGridView1", 10);
            this.dataGridView1.SetBounds(8, 48, 960, 560);
            this.dataGridView2 = NewGrid(this.ultraTabPageControl2, "dataGridView2", 10);
            this.dataGridView2.SetBounds(8, 48, 960, 560);
            this.dataGridView5 = NewGrid(this.ultraTabPageControl3, "dataGridView5", 4);
            this.dataGridView5.SetBounds(8, 48, 960, 560);
            this.dataGridView3 = NewGrid(this.ultraTabPageControl6, "dataGridView3", 16);
            this.dataGridView3.SetBounds(8, 48, 960, 560);
            this.dataGridView4 = NewGrid(this.ultraTabPageControl7, "dataGridView4", 25);
            this.dataGridView4.SetBounds(8, 48, 960, 560);
            this.dataGridView10 = NewGrid(this.ultraTabPageControl9, "dataGridView10", 0);
            this.dataGridView10.SetBounds(8, 48, 960, 560);
            this.dataGridView5.Columns[0].HeaderText = "月";
            this.dataGridView1.Columns[0].HeaderText = "月";
            this.dataGridView2.Columns[0].HeaderText = "月";
            // 連動チェックの結果
            this.textBox1 = new TextBox();
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.SetBounds(8, 48, 960, 560);
            this.ultraTabPageControl5.Controls.Add(this.textBox1);
            // マイナンバーID：基本情報など（panel7）と社員情報（panel8：社員の一覧と選んだ社員の ID）
            this.panel7 = new Panel();
            this.panel7.Name = "panel7";
            this.panel7.SetBounds(8, 48, 960, 560);
            this.ultraTabPageControl8.Controls.Add(this.panel7);
            this.panel8 = new Panel();
            this.panel8.Name = "panel8";
            this.panel8.SetBounds(8, 48, 960, 560);
            this.panel8.Visible = false;
            this.ultraTabPageControl8.Controls.Add(this.panel8);
            this.dataGridView6 = NewGrid(this.panel7, "dataGridView6", 5);
            this.dataGridView6.Dock = DockStyle.Fill;
            this.dataGridView8 = NewGrid(this.panel8, "dataGridView8", 6);
            this.dataGridView8.SetBounds(0, 0, 960, 270);
            this.dataGridView8.CellEnter += new DataGridViewCellEventHandler(this.dataGridView8_CellEnter);
            this.dataGridView9 = NewGrid(this.panel8, "dataGridView9", 5);
            this.dataGridView9.SetBounds(0, 280, 960, 280);
            // 摘要：社員の一覧と、選んだ社員の摘要（電子申告 e-Tax／eLTAX の行、改正前）
            this.dataGridView7 = NewGrid(this.ultraTabPageControl10, "dataGridView7", 0);
            this.dataGridView7.Columns.Add("C1", "No.");
            this.dataGridView7.Columns.Add("C11", "社員No.");
            this.dataGridView7.Columns.Add("C14", "氏名");
            this.dataGridView7.SetBounds(8, 8, 320, 600);
            this.dataGridView7.CellClick += new DataGridViewCellEventHandler(this.dataGridView7_CellClick);
            this.label_eTax1 = NewLabel(this.ultraTabPageControl10, "label_eTax1", 336, 8, 152);
            this.label_eTax2 = NewLabel(this.ultraTabPageControl10, "label_eTax2", 336, 36, 152);
            this.label_eTax3 = NewLabel(this.ultraTabPageControl10, "label_eTax3", 336, 64, 152);
            this.label_eTax4 = NewLabel(this.ultraTabPageControl10, "label_eTax4", 336, 92, 152);
            this.label_eTax5 = NewLabel(this.ultraTabPageControl10, "label_eTax5", 336, 120, 152);
            this.label_eTax6 = NewLabel(this.ultraTabPageControl10, "label_eTax6", 336, 148, 152);
            this.label_eTax7 = NewLabel(this.ultraTabPageControl10, "label_eTax7", 336, 176, 152);
            this.label_eTax8 = NewLabel(this.ultraTabPageControl10, "label_eTax8", 336, 204, 152);
            this.label_eTax9 = NewLabel(this.ultraTabPageControl10, "label_eTax9", 336, 232, 152);
            this.label_eTax10 = NewLabel(this.ultraTabPageControl10, "label_eTax10", 336, 260, 152);
            this.label_eTaxOld1 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld1", 496, 8, 152);
            this.label_eTaxOld2 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld2", 496, 36, 152);
            this.label_eTaxOld3 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld3", 496, 64, 152);
            this.label_eTaxOld4 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld4", 496, 92, 152);
            this.label_eTaxOld5 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld5", 496, 120, 152);
            this.label_eTaxOld6 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld6", 496, 148, 152);
            this.label_eTaxOld7 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld7", 496, 176, 152);
            this.label_eTaxOld8 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld8", 496, 204, 152);
            this.label_eTaxOld9 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld9", 496, 232, 152);
            this.label_eTaxOld10 = NewLabel(this.ultraTabPageControl10, "label_eTaxOld10", 496, 260, 152);
            this.label_eLTAX1 = NewLabel(this.ultraTabPageControl10, "label_eLTAX1", 656, 8, 152);
            this.label_eLTAX2 = NewLabel(this.ultraTabPageControl10, "label_eLTAX2", 656, 36, 152);
            this.label_eLTAX3 = NewLabel(this.ultraTabPageControl10, "label_eLTAX3", 656, 64, 152);
            this.label_eLTAX4 = NewLabel(this.ultraTabPageControl10, "label_eLTAX4", 656, 92, 152);
            this.label_eLTAX5 = NewLabel(this.ultraTabPageControl10, "label_eLTAX5", 656, 120, 152);
            this.label_eLTAX6 = NewLabel(this.ultraTabPageControl10, "label_eLTAX6", 656, 148, 152);
            this.label_eLTAX7 = NewLabel(this.ultraTabPageControl10, "label_eLTAX7", 656, 176, 152);
            this.label_eLTAX8 = NewLabel(this.ultraTabPageControl10, "label_eLTAX8", 656, 204, 152);
            this.label_eLTAXOld1 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld1", 816, 8, 152);
            this.label_eLTAXOld2 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld2", 816, 36, 152);
            this.label_eLTAXOld3 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld3", 816, 64, 152);
            this.label_eLTAXOld4 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld4", 816, 92, 152);
            this.label_eLTAXOld5 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld5", 816, 120, 152);
            this.label_eLTAXOld6 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld6", 816, 148, 152);
            this.label_eLTAXOld7 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld7", 816, 176, 152);
            this.label_eLTAXOld8 = NewLabel(this.ultraTabPageControl10, "label_eLTAXOld8", 816, 204, 152);
            // 個別第二：社員の一覧と、選んだ社員の KOBETU2 の全項目（label_KOBETU_D_2_列名）
            this.dataGridView11 = NewGrid(this.ultraTabPageControl11, "dataGridView11", 3);
            this.dataGridView11.SetBounds(8, 48, 320, 560);
            this.dataGridView11.CellClick += new DataGridViewCellEventHandler(this.dataGridView11_CellClick);
            this.label_KSYAIN_D_1_C14 = NewLabel(this.ultraTabPageControl11, "label_KSYAIN_D_1_C14", 336, 12, 300);
            this.label_RightUp = NewLabel(this.ultraTabPageControl11, "label_RightUp", 648, 12, 40);
            this.label_RightUp.Paint += new PaintEventHandler(this.label_RightUp_Paint);
            this.ultraTabPageControl11.AutoScroll = true;
            int n = 0;
            foreach (System.Data.DataColumn column in new DB().Tables["KOBETU2"].Columns)
            {
                // 属性列（A_Cnnn）は名前の "_" で列名を取れないので載せない（SetKOBETU2Data）
                if (column.ColumnName == "VIEWIDX" || column.ColumnName == "C1" || column.ColumnName.Contains("_")) continue;
                int x = 336 + (n % 4) * 160;
                int y = 48 + (n / 4) * 24;
                NewLabel(this.ultraTabPageControl11, "caption_" + column.ColumnName, x, y, 56).Text = column.ColumnName;
                NewLabel(this.ultraTabPageControl11, "label_KOBETU_D_2_" + column.ColumnName, x + 56, y, 100);
                n++;
            }
            // 市町村別集計：TSYKEI1 の C11～C22, C31～C42, C51～C62, C71～C82, C91～C102（５段×12 列）
            this.labelTSYKEI_D_1_C11 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C11", 8, 56, 76);
            this.labelTSYKEI_D_1_C12 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C12", 88, 56, 76);
            this.labelTSYKEI_D_1_C13 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C13", 168, 56, 76);
            this.labelTSYKEI_D_1_C14 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C14", 248, 56, 76);
            this.labelTSYKEI_D_1_C15 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C15", 328, 56, 76);
            this.labelTSYKEI_D_1_C16 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C16", 408, 56, 76);
            this.labelTSYKEI_D_1_C17 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C17", 488, 56, 76);
            this.labelTSYKEI_D_1_C18 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C18", 568, 56, 76);
            this.labelTSYKEI_D_1_C19 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C19", 648, 56, 76);
            this.labelTSYKEI_D_1_C20 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C20", 728, 56, 76);
            this.labelTSYKEI_D_1_C21 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C21", 808, 56, 76);
            this.labelTSYKEI_D_1_C22 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C22", 888, 56, 76);
            this.labelTSYKEI_D_1_C31 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C31", 8, 88, 76);
            this.labelTSYKEI_D_1_C32 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C32", 88, 88, 76);
            this.labelTSYKEI_D_1_C33 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C33", 168, 88, 76);
            this.labelTSYKEI_D_1_C34 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C34", 248, 88, 76);
            this.labelTSYKEI_D_1_C35 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C35", 328, 88, 76);
            this.labelTSYKEI_D_1_C36 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C36", 408, 88, 76);
            this.labelTSYKEI_D_1_C37 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C37", 488, 88, 76);
            this.labelTSYKEI_D_1_C38 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C38", 568, 88, 76);
            this.labelTSYKEI_D_1_C39 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C39", 648, 88, 76);
            this.labelTSYKEI_D_1_C40 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C40", 728, 88, 76);
            this.labelTSYKEI_D_1_C41 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C41", 808, 88, 76);
            this.labelTSYKEI_D_1_C42 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C42", 888, 88, 76);
            this.labelTSYKEI_D_1_C51 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C51", 8, 120, 76);
            this.labelTSYKEI_D_1_C52 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C52", 88, 120, 76);
            this.labelTSYKEI_D_1_C53 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C53", 168, 120, 76);
            this.labelTSYKEI_D_1_C54 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C54", 248, 120, 76);
            this.labelTSYKEI_D_1_C55 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C55", 328, 120, 76);
            this.labelTSYKEI_D_1_C56 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C56", 408, 120, 76);
            this.labelTSYKEI_D_1_C57 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C57", 488, 120, 76);
            this.labelTSYKEI_D_1_C58 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C58", 568, 120, 76);
            this.labelTSYKEI_D_1_C59 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C59", 648, 120, 76);
            this.labelTSYKEI_D_1_C60 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C60", 728, 120, 76);
            this.labelTSYKEI_D_1_C61 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C61", 808, 120, 76);
            this.labelTSYKEI_D_1_C62 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C62", 888, 120, 76);
            this.labelTSYKEI_D_1_C71 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C71", 8, 152, 76);
            this.labelTSYKEI_D_1_C72 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C72", 88, 152, 76);
            this.labelTSYKEI_D_1_C73 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C73", 168, 152, 76);
            this.labelTSYKEI_D_1_C74 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C74", 248, 152, 76);
            this.labelTSYKEI_D_1_C75 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C75", 328, 152, 76);
            this.labelTSYKEI_D_1_C76 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C76", 408, 152, 76);
            this.labelTSYKEI_D_1_C77 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C77", 488, 152, 76);
            this.labelTSYKEI_D_1_C78 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C78", 568, 152, 76);
            this.labelTSYKEI_D_1_C79 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C79", 648, 152, 76);
            this.labelTSYKEI_D_1_C80 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C80", 728, 152, 76);
            this.labelTSYKEI_D_1_C81 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C81", 808, 152, 76);
            this.labelTSYKEI_D_1_C82 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C82", 888, 152, 76);
            this.labelTSYKEI_D_1_C91 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C91", 8, 184, 76);
            this.labelTSYKEI_D_1_C92 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C92", 88, 184, 76);
            this.labelTSYKEI_D_1_C93 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C93", 168, 184, 76);
            this.labelTSYKEI_D_1_C94 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C94", 248, 184, 76);
            this.labelTSYKEI_D_1_C95 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C95", 328, 184, 76);
            this.labelTSYKEI_D_1_C96 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C96", 408, 184, 76);
            this.labelTSYKEI_D_1_C97 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C97", 488, 184, 76);
            this.labelTSYKEI_D_1_C98 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C98", 568, 184, 76);
            this.labelTSYKEI_D_1_C99 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C99", 648, 184, 76);
            this.labelTSYKEI_D_1_C100 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C100", 728, 184, 76);
            this.labelTSYKEI_D_1_C101 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C101", 808, 184, 76);
            this.labelTSYKEI_D_1_C102 = NewLabel(this.ultraTabPageControl4, "labelTSYKEI_D_1_C102", 888, 184, 76);
            // 
            // FormDebug
            // 
            this.ClientSize = new Size(1000, 680);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormDebug";
            this.Text = "デバッグ画面";
            this.Load += new System.EventHandler(this.FormDebug_Load);
            this.ResumeLayout(false);
        }

        private static UltraTabPageControl NewPage(string name_, string text_)
        {
            UltraTabPageControl page = new UltraTabPageControl();
            page.Name = name_;
            page.Text = text_;
            return page;
        }

        private static ComboBox NewComboBox(Control parent_, string name_, object[] items_)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Items.AddRange(items_);
            comboBox.Name = name_;
            comboBox.SetBounds(8, 12, 208, 27);
            parent_.Controls.Add(comboBox);
            return comboBox;
        }

        private static Button NewButton(Control parent_, string name_, string text_, int x_)
        {
            Button button = new Button();
            button.Name = name_;
            button.Text = text_;
            button.SetBounds(x_, 10, 104, 30);
            parent_.Controls.Add(button);
            return button;
        }

        private static Label NewLabel(Control parent_, string name_, int x_, int y_, int width_)
        {
            Label label = new Label();
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Name = name_;
            label.SetBounds(x_, y_, width_, 22);
            parent_.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// 読取専用の一覧（列は番号を見出しにして columns_ 列）
        /// </summary>
        private static DataGridView NewGrid(Control parent_, string name_, int columns_)
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Name = name_;
            grid.ReadOnly = true;
            for (int i = 0; i < columns_; i++)
            {
                grid.Columns.Add("Column" + i, i.ToString());
            }
            parent_.Controls.Add(grid);
            return grid;
        }
    }
}
