using System;
using Hand.Fendevio.Lambda;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 所得税徴収高計算書（納期の特例）（NNOTOK_NOFU、NNOTOK1 の 2 行 = 1～6 月分・7～12 月分）。
    /// 人員・支給額・税額は CalculateNNOTOK が特例の期間の納付書集計を合計して入れる。
    /// </summary>
    public class Table_NNOTOK : FormMDIBaseHoteiEntry, IHoteiGamen1
    {
        private ToolBarDataSelect1 toolBarDataSelect11;

        public Table_NNOTOK()
        {
            InitializeComponent();
        }

        public Table_NNOTOK(DataManager dataManager_)
            : this()
        {
            bool modified = dataManager_.Modified;
            dataManager_.CreateInitDBRows("NNOTOK1", 2);
            dataManager_.Modified = modified;
            SetData(dataManager_, "NNOTOK1", "", "", MDIType.HalfYear);
            this.toolBarDataSelect11.Initialize(this);
        }

        #region IHoteiGamen1 メンバ

        public ToolBarDataSelect1 ToolBarDataSelect
        {
            get { return toolBarDataSelect11; }
        }

        #endregion

        private void InitializeComponent()
        {
            this.toolBarDataSelect11 = Table_NIPPAN.NofuToolBar();
            this.SuspendLayout();
            InitializeEntry(this.toolBarDataSelect11, false);
            const string K = "NNOTOK_D_1_C";
            int c = L.CAPTION + 4;
            int y = 0;
            L.Caption(this.row1, "区分", 0, y, c);
            L.Caption(this.row1, "人員", c, y, 8);
            L.Caption(this.row1, "支給額", c + 8, y, 14);
            L.Caption(this.row1, "税額", c + 22, y++, 14);
            string[] kubun = new string[] { "俸給・給料等", "賞与", "給与等（その他）", "日雇労務者の賃金", "退職手当等", "弁護士・税理士等の報酬" };
            for (int i = 0; i < kubun.Length; i++)
            {
                int b = 16 + i * 10;
                L.Caption(this.row1, kubun[i], 0, y, c);
                L.Number(this.row1, K + b, c, y, 7, 5);
                L.Amount(this.row1, K + (b + 1), c + 8, y, 13);
                L.Amount(this.row1, K + (b + 2), c + 22, y++, 13);
            }
            L.Caption(this.row1, "年末調整による不足税額", 0, y, c + 22);
            L.Amount(this.row1, K + "72", c + 22, y++, 13);
            L.Caption(this.row1, "年末調整による超過税額", 0, y, c + 22);
            L.Amount(this.row1, K + "73", c + 22, y++, 13);
            L.Caption(this.row1, "本税", 0, y, c + 22);
            L.Shown(this.row1, K + "88", c + 22, y++, 13, true);
            PlaceRows("", "");
            this.DefaultFieldNo = K + "16";
            this.Name = "Table_NNOTOK";
            this.Text = "所得税徴収高計算書(納期の特例)";
            this.ResumeLayout(false);
        }
    }
}
