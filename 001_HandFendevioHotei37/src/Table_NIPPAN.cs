/*
 * Lays out the monthly withholding sheet. NofuRows places the payment rows for the six given
 * column numbers and returns the next free line, where the year-end, tax and total lines follow.
 * The data constructor fixes twelve monthly rows.
 */
using Hand.Fendevio.Lambda;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 給与所得・退職所得等の所得税徴収高計算書（一般）（NIPPAN_NOFU、NIPPAN1 の 12 行 = 1～12 月）。
    /// 人員・支給額・税額は CalculateNIPPAN が納付書集計から入れる（入力すると入力の値）。
    /// </summary>
    public class Table_NIPPAN : FormMDIBaseHoteiEntry1
    {
        public Table_NIPPAN()
        {
            InitializeComponent();
        }

        public Table_NIPPAN(DataManager dataManager_)
            : this()
        {
            // 12 か月の行（計算と同じく、無ければ作る）
            SetFixedRows(dataManager_, "NIPPAN1", 12, MDIType.Monthly);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            const string K = "NIPPAN_D_1_C";
            int y = NofuRows(K, new int[] { 14, 24, 34, 44, 54, 64 });
            int c = L.CAPTION + 4;
            L.Caption(this.row1, "年末調整による不足税額", 0, y, c + 22);
            L.Amount(this.row1, K + "70", c + 22, y++, 13);
            L.Caption(this.row1, "年末調整による超過税額", 0, y, c + 22);
            L.Amount(this.row1, K + "71", c + 22, y++, 13);
            L.Caption(this.row1, "本税", 0, y, c + 22);
            L.Shown(this.row1, K + "84", c + 22, y++, 13, true);
            L.Caption(this.row1, "延滞税等", 0, y, c + 22);
            L.Amount(this.row1, K + "73", c + 22, y++, 13);
            L.Caption(this.row1, "合計額", 0, y, c + 22);
            L.Shown(this.row1, K + "74", c + 22, y++, 13, true);
            PlaceRows("", "");
            this.DefaultFieldNo = K + "14";
            this.Name = "Table_NIPPAN";
            this.Text = "所得税徴収高計算書(一般)";
            this.ResumeLayout(false);
        }
    }
}
