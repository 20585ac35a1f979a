/*
 * Builds the basic-information screen and exposes static readers that other screens use for its
 * settings. The constructor fills the year-end-adjustment option list in the data when it is
 * missing, without marking the data as changed. InitializeComponent lays out two tabs of caption
 * and input cells through small helpers. BeforeCalculate rejects month or day values that are out
 * of range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using CellValueType = Hand.Fendevio.Lambda.Controls.ValueType;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 基本情報（KKIHON_KIHON）。データを開くと最初に表示する画面。
    /// 1 枚目：年分・申告の種類・徴収義務者・年末調整の方法・eLTAX、2 枚目：給与・賞与の支給日。
    /// </summary>
    public class Table_KKIHON : FormMDIBase
    {
        /// <summary>電子提出の区分</summary>
        public enum DenshiTeisyutuKubun
        {
            新規分,
            訂正分,
            印刷のみ,
        }

        /// <summary>年末調整の方法（KKIHON_T_1_1_3 の選択肢の順）</summary>
        public enum KihonNentyoHoho
        {
            給与12月で調整,
            賞与１回目で調整,
            賞与２回目で調整,
            賞与３回目で調整,
            賞与４回目で調整,
            賞与５回目で調整,
            現金支給で調整,
        }

        /// <summary>年末調整の方法の選択肢（KihonNentyoHoho の順）</summary>
        private static readonly string[] NENTYO_HOHO = new string[]
        {
            "給与(12月)で調整",
            "賞与(1回目)で調整",
            "賞与(2回目)で調整",
            "賞与(3回目)で調整",
            "賞与(4回目)で調整",
            "賞与(5回目)で調整",
            "現金支給で調整",
        };

        /// <summary>
        /// Public so that other screens can switch this screen to its pay-date tab.
        /// </summary>
        public TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Row row1;
        private Row row2;
        private laTextBox laTextBox1;
        private laComboBox laComboBoxHoho;
        private laRadioGroup laRadioGroupSinkoku;
        private laRadioGroup laRadioGroupELTax;
        private laRadioGroup laRadioGroupTorikomi;

        public Table_KKIHON()
        {
            this.InitializeComponent();
        }

        public Table_KKIHON(DataManager dataManager_) : this()
        {
            base.D = dataManager_;

            // 年末調整の方法の選択肢（データに無ければ入れる。データの変更としては数えない）
            bool modified = dataManager_.Modified;
            // The options are stored as a two-column string table; a null or empty table is seeded
            // from NENTYO_HOHO.
            string[,] current = dataManager_[(object)"KKIHON_T_1_1_3"].L[null];
            if (current == null || current.Length == 0)
            {
                // 先頭行はレイアウト用（コンボには出ない）
                string[,] list = new string[NENTYO_HOHO.Length + 1, 2];
                for (int i = 0; i < NENTYO_HOHO.Length; i++)
                {
                    list[i + 1, 0] = NENTYO_HOHO[i];
                    list[i + 1, 1] = NENTYO_HOHO[i];
                }
                dataManager_[(object)"KKIHON_T_1_1_3"].L[null] = list;
            }
            // Modified is restored in both cases, so opening the screen never flags the data as
            // changed.
            dataManager_.Modified = modified;
        }

        #region 他のクラスが使う判定

        /// <summary>年分（令和の年）</summary>
        public static int GetNenbun(DataManager D)
        {
            return D["X_NENBUN"].I;
        }

        /// <summary>eLTAX を利用するか（KKIHON_T_1_1_8 が 0）</summary>
        public static bool IsUseELTax(DataManager D)
        {
            return D["KKIHON_T_1_1_8"].I == 0;
        }

        /// <summary>電子提出の区分（eLTAX を利用しなければ印刷のみ、利用するなら申告の種類 KKIHON_T_1_1_7）</summary>
        public static DenshiTeisyutuKubun GetDenshiTeisyutuKubun(DataManager D)
        {
            // With eLTAX off the result is print-only, whatever the filing kind.
            if (!IsUseELTax(D)) return DenshiTeisyutuKubun.印刷のみ;
            return D["KKIHON_T_1_1_7"].I == 0 ? DenshiTeisyutuKubun.新規分 : DenshiTeisyutuKubun.訂正分;
        }

        /// <summary>保険料控除申告書を使うか（KKIHON_T_1_1_4 が 1 なら使わない）</summary>
        public static bool IsHokenryokojoSinkokusyo(DataManager D)
        {
            // Any value other than 1 counts as using the form.
            return D["KKIHON_T_1_1_4"].I != 1;
        }

        /// <summary>配偶者控除等申告書を使うか（KKIHON_T_1_1_19 が 1 なら使わない）</summary>
        public static bool IsHaigushakojoSinkokusyo(DataManager D)
        {
            return D["KKIHON_T_1_1_19"].I != 1;
        }

        /// <summary>年末調整の方法（KKIHON_T_1_1_3、選択肢に無ければ給与(12月)で調整）</summary>
        public static KihonNentyoHoho GetNentyoHoho(DataManager D)
        {
            // The stored text is matched, so the enum order must match the order of NENTYO_HOHO;
            // e.g. 賞与(2回目)で調整 gives index 2, i.e. 賞与２回目で調整. Any other text falls back to 0.
            int idx = Array.IndexOf(NENTYO_HOHO, D["KKIHON_T_1_1_3"].S);
            return idx < 0 ? KihonNentyoHoho.給与12月で調整 : (KihonNentyoHoho)idx;
        }

        #endregion

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.row1 = new Row();
            this.row2 = new Row();
            this.laTextBox1 = new laTextBox();
            this.laComboBoxHoho = new laComboBox();
            this.laRadioGroupSinkoku = new laRadioGroup();
            this.laRadioGroupELTax = new laRadioGroup();
            this.laRadioGroupTorikomi = new laRadioGroup();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            // 1 枚目：基本情報
            int y = 0;
            AddNumber(this.row1, "年分（令和）", "X_NENBUN", y++, 4, 2);
            AddCell(this.row1, "申告の種類", "KKIHON_T_1_1_7", y, 20, CellControl.RadioGroup, "laRadioGroupSinkoku");
            this.row1.FixedCells.Add(new FixedCell { Location = new Point(42, y++), Size = new Size(24, 1), Text = "（0：新規　1：訂正）" });
            AddText(this.row1, "氏名又は名称", "X_TYOSYUGIMUSYANM", y++, 50, 80);
            AddText(this.row1, "フリガナ", "X_TYOSYUGIMUSYANMKN", y++, 50, 80);
            AddText(this.row1, "郵便番号", "X_TYOSYUGIMUSYAzip1", y, 5, 3);
            AddText(this.row1, "", "X_TYOSYUGIMUSYAzip2", y++, 6, 4, 28);
            AddText(this.row1, "住所又は所在地", "X_TYOSYUGIMUSYAADR", y++, 70, 120);
            AddText(this.row1, "電話番号", "X_TYOSYUGIMUSYAtel1", y, 7, 5);
            AddText(this.row1, "", "X_TYOSYUGIMUSYAtel2", y, 7, 4, 30);
            AddText(this.row1, "", "X_TYOSYUGIMUSYAtel3", y++, 7, 4, 38);
            AddText(this.row1, "代表者", "X_DAIHYONM", y++, 40, 60);
            AddCell(this.row1, "年末調整の方法", "KKIHON_T_1_1_3", y++, 28, CellControl.ComboBox, "laComboBoxHoho");
            AddCell(this.row1, "eLTAXの利用", "KKIHON_T_1_1_8", y, 24, CellControl.RadioGroup, "laRadioGroupELTax");
            this.row1.FixedCells.Add(new FixedCell { Location = new Point(46, y++), Size = new Size(26, 1), Text = "（0：利用する　1：利用しない）" });
            AddCell(this.row1, "控除申告書データの取込", "KKIHON_T_1_1_21", y, 24, CellControl.RadioGroup, "laRadioGroupTorikomi");
            this.row1.FixedCells.Add(new FixedCell { Location = new Point(46, y++), Size = new Size(26, 1), Text = "（0：行う　1：行わない）" });
            HoteiScreenLayout.Flag(this.row1, "保険料控除申告書", "KKIHON_T_1_1_4", 18, y++, "使用する", "使用しない");
            HoteiScreenLayout.Flag(this.row1, "配偶者控除等申告書", "KKIHON_T_1_1_19", 18, y++, "使用する", "使用しない");
            HoteiScreenLayout.Flag(this.row1, "支払毎入力", "KKIHON_T_1_1_5", 18, y++, "行う", "行わない");
            HoteiScreenLayout.Flag(this.row1, "納期の特例（1～6月）", "KKIHON_T_1_1_6", 18, y++, "有", "無");
            HoteiScreenLayout.Flag(this.row1, "納期の特例（7～12月）", "KKIHON_T_1_1_18", 18, y++, "有", "無");
            this.row1.Location = new Point(8, 8);
            this.row1.Size = this.row1.GetContentSize();
            this.row1.Name = "row1";

            // 2 枚目：支給日
            this.row2.FixedCells.Add(new FixedCell { Location = new Point(0, 0), Size = new Size(20, 1), Text = "区分" });
            this.row2.FixedCells.Add(new FixedCell { Location = new Point(20, 0), Size = new Size(8, 1), Text = "支給月" });
            this.row2.FixedCells.Add(new FixedCell { Location = new Point(28, 0), Size = new Size(8, 1), Text = "支給日" });
            for (int n = 1; n <= 13; n++)
            {
                AddPayDate(this.row2, "給与　" + n + "回目", "KKIHON_T_2_1_" + n, "KKIHON_T_2_2_" + n, n);
            }
            for (int n = 1; n <= 5; n++)
            {
                AddPayDate(this.row2, "賞与　" + n + "回目", "KKIHON_T_2_3_" + n, "KKIHON_T_2_4_" + n, 13 + n);
            }
            this.row2.Location = new Point(8, 8);
            this.row2.Size = this.row2.GetContentSize();
            this.row2.Name = "row2";

            // 入力に使うコントロール（セルに入ると、セルの上に重なる）
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Visible = false;
            this.laComboBoxHoho.Name = "laComboBoxHoho";
            this.laComboBoxHoho.DropDownStyle = ComboBoxStyle.DropDownList;
            this.laComboBoxHoho.Visible = false;
            SetRadioGroup(this.laRadioGroupSinkoku, "laRadioGroupSinkoku", "新規", "訂正");
            SetRadioGroup(this.laRadioGroupELTax, "laRadioGroupELTax", "利用する", "利用しない");
            SetRadioGroup(this.laRadioGroupTorikomi, "laRadioGroupTorikomi", "行う", "行わない");
            this.row1.Controls.Add(this.laTextBox1);
            this.row1.Controls.Add(this.laComboBoxHoho);
            this.row1.Controls.Add(this.laRadioGroupSinkoku);
            this.row1.Controls.Add(this.laRadioGroupELTax);
            this.row1.Controls.Add(this.laRadioGroupTorikomi);

            this.tabPage1.Text = "基本情報";
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.row1);
            this.tabPage2.Text = "支給日";
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.row2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";

            this.ClientSize = new Size(720, 460);
            this.Controls.Add(this.tabControl1);
            this.DefaultFieldNo = "X_NENBUN";
            this.Name = "Table_KKIHON";
            this.Text = "基本情報";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The caption spans columns 0–17 and the input cell starts at 18. control_ names the
        /// editor control that is placed over the cell when it is entered.
        /// </summary>
        private static void AddCell(Row row_, string caption_, string fieldName_, int y_, int width_, CellControl type_, string control_)
        {
            row_.FixedCells.Add(new FixedCell { Location = new Point(0, y_), Size = new Size(18, 1), Text = caption_ });
            row_.Cells.Add(new Cell { FieldName = fieldName_, Location = new Point(18, y_), Size = new Size(width_, 1), ControlType = type_, Control = control_ });
        }

        /// <summary>
        /// An empty caption adds no label; it is used for continuation cells on the same line.
        /// maxBytes_ is stored as MaxInt.
        /// </summary>
        private static void AddText(Row row_, string caption_, string fieldName_, int y_, int width_, int maxBytes_, int x_ = 18)
        {
            if (caption_ != "")
            {
                row_.FixedCells.Add(new FixedCell { Location = new Point(0, y_), Size = new Size(18, 1), Text = caption_ });
            }
            row_.Cells.Add(new Cell { FieldName = fieldName_, Location = new Point(x_, y_), Size = new Size(width_, 1), MaxInt = maxBytes_ });
        }

        /// <summary>
        /// Integer cell with StringNum set, e.g. the year field at width 4 with MaxInt 2.
        /// </summary>
        private static void AddNumber(Row row_, string caption_, string fieldName_, int y_, int width_, int maxInt_)
        {
            row_.FixedCells.Add(new FixedCell { Location = new Point(0, y_), Size = new Size(18, 1), Text = caption_ });
            row_.Cells.Add(new Cell { FieldName = fieldName_, Location = new Point(18, y_), Size = new Size(width_, 1), ValueType = CellValueType.Integer, MaxInt = maxInt_, StringNum = true });
        }

        /// <summary>
        /// The month cell sits at column 20 and the day cell at column 28, both 8 wide with MaxInt
        /// 2.
        /// </summary>
        private static void AddPayDate(Row row_, string caption_, string monthField_, string dayField_, int y_)
        {
            row_.FixedCells.Add(new FixedCell { Location = new Point(0, y_), Size = new Size(20, 1), Text = caption_ });
            row_.Cells.Add(new Cell { FieldName = monthField_, Location = new Point(20, y_), Size = new Size(8, 1), ValueType = CellValueType.Integer, MaxInt = 2, StringNum = true });
            row_.Cells.Add(new Cell { FieldName = dayField_, Location = new Point(28, y_), Size = new Size(8, 1), ValueType = CellValueType.Integer, MaxInt = 2, StringNum = true });
        }

        private static void SetRadioGroup(laRadioGroup group_, string name_, params string[] texts_)
        {
            HoteiScreenLayout.SetRadioGroup(group_, name_, texts_);
        }

        /// <summary>
        /// Setting Handled stops the value from being accepted.
        /// </summary>
        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            // 月・日の範囲外は受け付けない
            if (e.FNo.StartsWith("KKIHON_T_2_", StringComparison.Ordinal))
            {
                int v;
                // Salary and bonus month fields allow up to 12, day fields up to 31. E.g. 13 is
                // rejected in KKIHON_T_2_1_4 but accepted in KKIHON_T_2_2_4.
                int max = e.FNo.StartsWith("KKIHON_T_2_1_", StringComparison.Ordinal) || e.FNo.StartsWith("KKIHON_T_2_3_", StringComparison.Ordinal) ? 12 : 31;
                // Text that does not parse as an integer passes this check; only parsed values
                // below 0 or above max are stopped.
                if (int.TryParse(e.Value, out v) && (v < 0 || v > max)) e.Handled = true;
            }
        }
    }
}
