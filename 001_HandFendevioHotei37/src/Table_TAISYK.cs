/*
 * Lays out the retirement income withholding slip, one TAISYK1 row per person, for four screens
 * that differ by two flags. isTeisei_ adds a second tab built by the same LayoutRow with column
 * numbers raised by 100. isNewFormat_ adds the payment date and multi-line remarks and drops the
 * submit flag. The data constructor binds the table, attaches the toolbar and registers date
 * groups that are checked on leaving. BeforeCalculate maps the chosen municipality to C2 and
 * rejects out-of-range month values, and DefaultValueSetProc fills the year into rows whose year
 * is 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Hotei37.Validating;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 退職所得の源泉徴収票（TAISYK_TYOSYO、TAISYK1 の1行が1人）。年分 7 まで：新規 _0・訂正 _1、
    /// 年分 8 から：新規 _2・訂正 _3（支払年月日と e-Tax 用の摘要 C313 が増える）。訂正の画面は
    /// tabControl1 の2枚目に前回提出分（C1xx）を置く。
    /// </summary>
    public class Table_TAISYK_0 : FormMDIBaseHoteiEntry, IHoteiGamen3
    {
        /// <summary>
        /// Exposed through IHoteiGamen3.ToolBarDataSelect; it is created in InitializeComponent
        /// before InitializeEntry receives it.
        /// </summary>
        protected ToolBarDataSelect7 toolBarDataSelect71;

        public Table_TAISYK_0()
            : this(false, false)
        {
        }

        public Table_TAISYK_0(DataManager dataManager_)
            : this(dataManager_, false, false)
        {
        }

        /// <summary>
        /// Builds the controls only; the subclasses choose the two flags.
        /// </summary>
        protected Table_TAISYK_0(bool isTeisei_, bool isNewFormat_)
        {
            InitializeComponent(isTeisei_, isNewFormat_);
        }

        protected Table_TAISYK_0(DataManager dataManager_, bool isTeisei_, bool isNewFormat_)
            : this(isTeisei_, isNewFormat_)
        {
            // Binds TAISYK1 before the toolbar is initialized with this form.
            SetData(dataManager_, "TAISYK1", "", "C19", MDIType.Normal);
            this.toolBarDataSelect71.Initialize(this);
            // 就職・退職（・支払）年月日は、グループを離れる時に日付として正しいか調べる
            _dateGroups.Add(new DateGroup("TAISYK1", "C63", "C64", "C65", "C66"));
            // Each group passes the same four columns that LayoutRow gives to one L.Date; here it
            // is the retirement date, C68–C71.
            _dateGroups.Add(new DateGroup("TAISYK1", "C68", "C69", "C70", "C71"));
            // The payment date columns C305–C308 appear on the screen only in the new format, so
            // their group is added only then.
            if (isNewFormat_)
            {
                _dateGroups.Add(new DateGroup("TAISYK1", "C305", "C306", "C307", "C308"));
            }
        }

        #region IHoteiGamen3 メンバ

        public ToolBarDataSelect7 ToolBarDataSelect
        {
            get { return toolBarDataSelect71; }
        }

        #endregion

        /// <summary>
        /// The previous-submission tab is laid out with isTeisei_ false, so the C21 correction
        /// section appears only on the current tab.
        /// </summary>
        private void InitializeComponent(bool isTeisei_, bool isNewFormat_)
        {
            this.toolBarDataSelect71 = new ToolBarDataSelect7();
            this.toolBarDataSelect71.Name = "toolBarDataSelect71";
            this.toolBarDataSelect71.buttonTNONYU.Text = "納入申告書" + Environment.NewLine + "(Ctrl+B)";
            this.toolBarDataSelect71.buttonTNONYU.Visible = true;
            this.toolBarDataSelect71.buttonTNONYU.Click += new EventHandler(this.buttonTNONYU_Click);
            this.SuspendLayout();
            InitializeEntry(this.toolBarDataSelect71, isTeisei_);
            LayoutRow(this.row1, 0, isNewFormat_, isTeisei_);
            if (isTeisei_)
            {
                LayoutRow(this.row2, 100, isNewFormat_, false);
            }
            PlaceRows("今回提出分", "前回提出分");
            this.DefaultFieldNo = "TAISYK_D_1_C301";
            this.Name = "Table_TAISYK";
            this.Text = "退職所得の源泉徴収票";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 1人分の項目。offset_ が 100 なら前回提出分（C1xx。提出市町村と支払年月はその人の今回分を見せる）。
        /// isTeisei_ なら訂正の画面の今回提出分で、書類の出力（訂正の区分 C21）を置く。
        /// </summary>
        private static void LayoutRow(Row row_, int offset_, bool isNewFormat_, bool isTeisei_)
        {
            const string K = "TAISYK_D_1_C";
            int c = L.CAPTION;
            int y = 0;
            L.Caption(row_, "提出市町村", 0, y, c);
            // C301 is a choice only on the current tab; the previous tab shows the same
            // current-row value.
            if (offset_ == 0)
            {
                L.Choice(row_, K + "301", c, y, 24, CellControl.ComboBox, "laComboBox1");
            }
            else
            {
                L.Shown(row_, K + "301", c, y, 24, false);
            }
            y++;
            L.Caption(row_, "住所又は居所", 0, y, c);
            // On the previous tab offset_ is 100, so C16 becomes C116.
            L.Text(row_, K + (16 + offset_), c, y++, 50, 100);
            L.Text(row_, K + (17 + offset_), c, y++, 50, 100);
            L.Caption(row_, "役職名", 0, y, c);
            L.Text(row_, K + (18 + offset_), c, y, 16, 30);
            L.Caption(row_, "氏名", c + 18, y, 6);
            L.Text(row_, K + (19 + offset_), c + 24, y, 26, 40);
            // No.（白紙印刷・PDF出力の範囲の一覧と源泉徴収票・一覧表が印字する。前回提出分は今回分を見せる）
            L.Caption(row_, "No.", c + 52, y, 4);
            if (offset_ == 0)
            {
                L.Number(row_, K + "11", c + 56, y++, 10, 10);
            }
            else
            {
                L.Shown(row_, K + "11", c + 56, y++, 10, true);
            }
            L.Caption(row_, "支払年月（令和）", 0, y, c);
            // Year C310 and month C12 are entered only on the current tab; the previous tab shows
            // the same columns.
            if (offset_ == 0)
            {
                L.Number(row_, K + "310", c, y, 3, 2);
                L.Caption(row_, "年", c + 3, y, 2);
                L.Number(row_, K + "12", c + 5, y, 3, 2);
                L.Caption(row_, "月", c + 8, y, 2);
            }
            else
            {
                L.Shown(row_, K + "310", c, y, 3, true);
                L.Caption(row_, "年", c + 3, y, 2);
                L.Shown(row_, K + "12", c + 5, y, 3, true);
                L.Caption(row_, "月", c + 8, y, 2);
            }
            y++;
            string[] kubun = new string[] { "区分１（第201条第1項第1号）", "区分２（第201条第1項第2号）", "区分３（第201条第3項）" };
            L.Caption(row_, "支払金額", c + 10, y, 14);
            L.Caption(row_, "源泉徴収税額", c + 24, y, 14);
            L.Caption(row_, "市町村民税", c + 38, y, 14);
            L.Caption(row_, "道府県民税", c + 52, y, 14);
            L.Caption(row_, "うち（内書）", c + 66, y, 12);
            L.Caption(row_, "摘要", c + 78, y, 12);
            y++;
            for (int i = 0; i < 3; i++)
            {
                // For i = 0, b = 31: amounts C31–C34, inner amount C30 and remarks C35. For i = 2,
                // b = 51 gives C51–C54, C50 and C55. An offset of 100 shifts all of them, e.g.
                // C131.
                int b = 31 + i * 10 + offset_;
                L.Caption(row_, kubun[i], 0, y, c + 10);
                L.Amount(row_, K + b, c + 10, y, 13);
                L.Amount(row_, K + (b + 1), c + 24, y, 13);
                L.Amount(row_, K + (b + 2), c + 38, y, 13);
                L.Amount(row_, K + (b + 3), c + 52, y, 13);
                // うち（内書、C30/C40/C50：0 でなければ「内」と印字）と区分ごとの摘要（C35/C45/C55）
                L.Amount(row_, K + (b - 1), c + 66, y, 11);
                L.Text(row_, K + (b + 4), c + 78, y, 12, 20);
                y++;
            }
            L.Caption(row_, "退職所得控除額", 0, y, c);
            // The deduction and the years of service sit at C60 and C61 plus offset_.
            L.Amount(row_, K + (60 + offset_), c, y, 8);
            L.Caption(row_, "万円", c + 8, y, 4);
            L.Caption(row_, "勤続年数", c + 14, y, 8);
            L.Number(row_, K + (61 + offset_), c + 22, y, 4, 2);
            L.Caption(row_, "年", c + 26, y++, 2);
            L.Caption(row_, "就職年月日", 0, y, c);
            L.Date(row_, K + (63 + offset_), K + (64 + offset_), K + (65 + offset_), K + (66 + offset_), c, y++);
            L.Caption(row_, "退職年月日", 0, y, c);
            L.Date(row_, K + (68 + offset_), K + (69 + offset_), K + (70 + offset_), K + (71 + offset_), c, y++);
            // The calculation flags and the special-officer and overlap periods exist only on the
            // current tab.
            if (offset_ == 0)
            {
                // 計算の区分（CalculateTAISYK: 0 が該当）
                L.Flag(row_, "役員等", K + "24", c, y++, "該当", "非該当");
                L.Flag(row_, "特定役員退職手当等", K + "82", c, y++, "なし", "あり");
                // 特定役員退職手当等が あり の時の支払金額・勤続期間と、重複勤続が あり の時の重複期間
                //（CalculateTAISYK が税額と摘要を求める。なしの時は 0 に戻す）
                L.Caption(row_, "　特定役員等の支払金額", 0, y, c);
                L.Amount(row_, K + "83", c, y++, 13);
                L.Caption(row_, "　特定役員等勤続期間", 0, y, c);
                // Each period date takes four columns; the first of each, C106–C109, lies outside
                // the C84–C97 run that holds the rest.
                L.Date(row_, K + "106", K + "84", K + "85", K + "86", c, y);
                L.Caption(row_, "～", c + 19, y, 2);
                L.Date(row_, K + "107", K + "87", K + "88", K + "89", c + 21, y++);
                L.Flag(row_, "　重複勤続", K + "91", c, y++, "なし", "あり");
                L.Caption(row_, "　重複期間", 0, y, c);
                L.Date(row_, K + "108", K + "92", K + "93", K + "94", c, y);
                L.Caption(row_, "～", c + 19, y, 2);
                L.Date(row_, K + "109", K + "95", K + "96", K + "97", c + 21, y++);
                L.Flag(row_, "障害者になったため", K + "25", c, y++, "該当", "非該当");
                if (!isNewFormat_)
                {
                    // 年分 8 からは計算が決める（CalculateTAISYK）
                    L.Flag(row_, "提出", K + "20", c, y++, "提出する", "提出しない");
                }
                // 1 なら合計表・一覧表の集計に入れず、一覧表に ※、源泉徴収票に前年の年分を印刷する
                L.Flag(row_, "前年分として集計済み", K + "311", c, y++, "いいえ", "はい");
            }
            else
            {
                // 前回の 前年分として集計済み（ConvertTeisei が C311 を写す）。年分 8 からの合計表は 1 なら前回分を引かずに数える
                L.Flag(row_, "前年分として集計済み", K + "186", c, y++, "いいえ", "はい");
            }
            // Otherwise the plain remarks field is used: C80 on the current tab, C180 on the
            // previous one.
            if (isNewFormat_ && offset_ == 0)
            {
                L.Caption(row_, "支払年月日", 0, y, c);
                L.Date(row_, K + "305", K + "306", K + "307", K + "308", c, y++);
                L.Caption(row_, "摘要（印刷／e-Tax用）", 0, y, c);
                Cell tekiyo = L.Text(row_, K + "313", c, y, 60, 200);
                tekiyo.MultiLine = true;
                tekiyo.Size = new System.Drawing.Size(60, 3);
                // The remarks box is three lines high, so y moves by three before the next row.
                y += 3;
            }
            else
            {
                L.Caption(row_, "摘要", 0, y, c);
                L.Text(row_, K + (80 + offset_), c, y++, 60, 100);
            }
            if (isTeisei_)
            {
                // Only the current tab of a correction screen gets the C21 section, placed on the
                // next free line.
                L.Teisei(row_, K + "21", y++);
            }
            L.Caption(row_, "※ 元号は 昭・平・令 の1文字。税額は支払金額などから計算します（入力すると入力の値）", 0, y, 90);
        }

        /// <summary>
        /// 年分のない行に、今の年分（支払の年）を入れる。新しいデータで最初の1行を作った時などに呼ぶ。
        /// </summary>
        public static void DefaultValueSetProc(DataManager D)
        {
            // Rows whose C310 is 0 take the year from X_NENBUN; other values stay as they are.
            int nenbun = D["X_NENBUN"].I;
            foreach (DataRow row in D.T.Tables["TAISYK1"].Rows)
            {
                // Deleted rows are skipped because ADO.NET throws when reading a deleted row's
                // fields; only 0 counts as a missing year.
                if (row.RowState != DataRowState.Deleted && Convert.ToInt32(row["C310"]) == 0)
                {
                    row["C310"] = nenbun;
                }
            }
        }

        public override void SetDefaultValue()
        {
            DefaultValueSetProc(this.D);
        }

        /// <summary>納入申告書の画面へ</summary>
        public void buttonTNONYU_Click(object sender, EventArgs e)
        {
            // The active cell editor is left first, so the edit ends before the form is switched.
            if (Row.Editor != null)
            {
                (Row.Editor as IInputCompo).LeaveCell();
            }
            ((FormMain)this.MdiParent).MDIFormShow("TNONYU", "TYOSYO", "退職所得に係る納入申告書");
        }

        /// <summary>支払月は 1～12 だけ受け付ける。提出市町村は選んだ市町村の番号（KSITYO1.C1）を C2 に入れる</summary>
        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            base.FormMDIBase_BeforeCalculate(e);
            // Runs only while the editor is a ComboBox, so other edits of C301 leave C2 unchanged.
            if (e.FNo == "TAISYK_D_1_C301" && Row.Editor is ComboBox)
            {
                // 選択肢の 0 は空、n は VIEWIDX 順の n 番目の市町村（Table_KSYAIN の提出市町村と同じ）
                int index = ((ComboBox)Row.Editor).SelectedIndex;
                // Choosing index 3 writes C1 of the third KSITYO1 row in VIEWIDX order
                // (Select(...)[2]); index 0 writes 0.
                GetActiveRow()["C2"] = index > 0 ? D.T.Tables["KSITYO1"].Select("", "VIEWIDX")[index - 1]["C1"] : 0;
            }
            if (e.FNo == "TAISYK_D_1_C12")
            {
                int month;
                // A value that parses and lies outside 0–12, such as 13, sets Handled and shows
                // HOTEI112; text that does not parse passes this check.
                if (int.TryParse(e.Value, out month) && (month < 0 || month > 12))
                {
                    e.Handled = true;
                    this.MessageMan.MessageShow("HOTEI112", this.Text);
                }
            }
        }
    }

    /// <summary>退職所得の源泉徴収票（年分 7 まで、訂正）</summary>
    public class Table_TAISYK_1 : Table_TAISYK_0
    {
        /// <summary>
        /// Old format, correction: both tabs.
        /// </summary>
        public Table_TAISYK_1()
            : base(true, false)
        {
        }

        public Table_TAISYK_1(DataManager dataManager_)
            : base(dataManager_, true, false)
        {
        }
    }

    /// <summary>退職所得の源泉徴収票（年分 8 から、新規）</summary>
    public class Table_TAISYK_2 : Table_TAISYK_0
    {
        public Table_TAISYK_2()
            : base(false, true)
        {
        }

        public Table_TAISYK_2(DataManager dataManager_)
            : base(dataManager_, false, true)
        {
        }

        /// <summary>
        /// Used by Table_TAISYK_3 to get the new format with both tabs.
        /// </summary>
        protected Table_TAISYK_2(DataManager dataManager_, bool isTeisei_)
            : base(dataManager_, isTeisei_, true)
        {
        }
    }

    /// <summary>退職所得の源泉徴収票（年分 8 から、訂正）</summary>
    public class Table_TAISYK_3 : Table_TAISYK_2
    {
        public Table_TAISYK_3(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
