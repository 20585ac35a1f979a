/*
 * Lays out the summary sheet over KSITYO1 rows, placing the municipality name and number with
 * Shown and the head counts and payment details as entry fields. The toolbar's submission button
 * is relabeled, and its handler opens the municipality info screen.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 給与支払報告書（総括表）（SOKATU_NENTYO）。提出先の市町村（KSITYO1 の1行）ごとに総括表の項目を入力する。
    /// 市町村名・指定番号・総括表の枚数は市町村情報の画面で入力する。
    /// </summary>
    public class Table_SOKATU_0 : FormMDIBaseHoteiEntry1
    {
        public Table_SOKATU_0()
        {
            InitializeComponent();
        }

        public Table_SOKATU_0(DataManager dataManager_)
            : this()
        {
            SetData(dataManager_, "KSITYO1", "", "C11", MDIType.Normal);
            // The toolbar is initialized only after SetData has bound KSITYO1.
            this.toolBarDataSelect11.Initialize(this);
        }

        private void InitializeComponent()
        {
            this.toolBarDataSelect11.buttonTeisyutu.Text = "市町村情報" + Environment.NewLine + "(Ctrl+E)";
            this.SuspendLayout();
            InitializeEntry(this.toolBarDataSelect11, false);
            const string K = "KSITYO_D_1_C";
            int c = L.CAPTION + 8;
            int y = 0;
            L.Caption(this.row1, "提出先市町村", 0, y, c);
            L.Shown(this.row1, K + "11", c, y, 24, false);
            L.Caption(this.row1, "指定番号", c + 26, y, 10);
            L.Shown(this.row1, K + "74", c + 36, y++, 20, false);
            y++;
            L.Caption(this.row1, "受給者総人員", 0, y, c);
            L.Number(this.row1, K + "45", c, y, 8, 6);
            L.Caption(this.row1, "人", c + 8, y++, 2);
            L.Caption(this.row1, "特別徴収対象者", 0, y, c);
            L.Number(this.row1, K + "49", c, y, 8, 6);
            L.Caption(this.row1, "人", c + 8, y++, 2);
            L.Caption(this.row1, "普通徴収対象者（退職者）", 0, y, c);
            L.Number(this.row1, K + "58", c, y, 8, 6);
            L.Caption(this.row1, "人", c + 8, y++, 2);
            L.Caption(this.row1, "普通徴収対象者（退職者以外）", 0, y, c);
            L.Number(this.row1, K + "59", c, y, 8, 6);
            L.Caption(this.row1, "人", c + 8, y++, 2);
            L.Caption(this.row1, "報告人員の合計", 0, y, c);
            L.Number(this.row1, K + "48", c, y, 8, 6);
            L.Caption(this.row1, "人", c + 8, y++, 2);
            y++;
            L.Caption(this.row1, "所轄の区分", 0, y, c);
            L.Number(this.row1, K + "63", c, y++, 4, 2);
            L.Caption(this.row1, "給与の支払期間", 0, y, c);
            L.Text(this.row1, K + "69", c, y, 16, 20);
            L.Caption(this.row1, "～", c + 16, y, 2);
            L.Text(this.row1, K + "70", c + 18, y++, 16, 20);
            L.Caption(this.row1, "給与の支払年月日", 0, y, c);
            L.Text(this.row1, K + "71", c, y++, 16, 20);
            L.Caption(this.row1, "連絡者", 0, y, c);
            L.Text(this.row1, K + "72", c, y++, 30, 40);
            L.Caption(this.row1, "会計の区分", 0, y, c);
            L.Number(this.row1, K + "73", c, y++, 4, 2);
            y++;
            L.Caption(this.row1, "※ 市町村名・指定番号・総括表の枚数は「市町村情報」で入力します", 0, y, 80);
            PlaceRows("", "");
            this.DefaultFieldNo = K + "45";
            this.Name = "Table_SOKATU";
            this.Text = "給与支払報告書(総括表)";
            this.ResumeLayout(false);
        }

        /// <summary>市町村情報の画面へ（総括表の作成元）</summary>
        public override void ToolBarExecuteTeisyutuKubun(object sender, EventArgs e)
        {
            ShowForm("KSITYO", "KIHON", "市町村情報");
        }
    }

    /// <summary>給与支払報告書（総括表）（訂正の提出。項目は新規と同じ）</summary>
    public class Table_SOKATU_1 : Table_SOKATU_0
    {
        /// <summary>
        /// The implicit base() call still runs the layout.
        /// </summary>
        public Table_SOKATU_1()
        {
        }

        public Table_SOKATU_1(DataManager dataManager_)
            : base(dataManager_)
        {
        }
    }
}
