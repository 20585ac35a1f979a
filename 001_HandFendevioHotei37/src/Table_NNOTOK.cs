/*
 * Lays out the half-year withholding sheet in the same way as the monthly one. NofuRows places the
 * payment rows for its six columns, the year-end, tax and total lines follow, and the data
 * constructor fixes two half-year rows.
 */
using Hand.Fendevio.Lambda;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 所得税徴収高計算書（納期の特例）（NNOTOK_NOFU、NNOTOK1 の 2 行 = 1～6 月分・7～12 月分）。
    /// 人員・支給額・税額は CalculateNNOTOK が特例の期間の納付書集計を合計して入れる（入力すると入力の値）。
    /// </summary>
    public class Table_NNOTOK : FormMDIBaseHoteiEntry1
    {
        public Table_NNOTOK()
        {
            InitializeComponent();
        }

        public Table_NNOTOK(DataManager dataManager_)
            : this()
        {
            SetFixedRows(dataManager_, "NNOTOK1", 2, MDIType.HalfYear);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            const string K = "NNOTOK_D_1_C";
            int y = NofuRows(K, new int[] { 16, 26, 36, 46, 56, 66 });
            int c = L.CAPTION + 26;
            L.Caption(this.row1, "年末調整による不足税額", 0, y, c);
            L.Amount(this.row1, K + "72", c, y++, 13);
            L.Caption(this.row1, "年末調整による超過税額", 0, y, c);
            L.Amount(this.row1, K + "73", c, y++, 13);
            L.Caption(this.row1, "本税", 0, y, c);
            L.Shown(this.row1, K + "88", c, y++, 13, true);
            L.Caption(this.row1, "延滞税等", 0, y, c);
            L.Amount(this.row1, K + "75", c, y++, 13);
            L.Caption(this.row1, "合計額", 0, y, c);
            L.Shown(this.row1, K + "76", c, y++, 13, true);
            PlaceRows("", "");
            this.DefaultFieldNo = K + "16";
            this.Name = "Table_NNOTOK";
            this.Text = "所得税徴収高計算書(納期の特例)";
            this.ResumeLayout(false);
        }
    }
}
