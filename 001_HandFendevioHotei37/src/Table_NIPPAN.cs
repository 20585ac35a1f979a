using System;
using Hand.Fendevio.Lambda;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 給与所得・退職所得等の所得税徴収高計算書（一般）（NIPPAN_NOFU、NIPPAN1 の 12 行 = 1～12 月）。
    /// 人員・支給額・税額は CalculateNIPPAN が納付書集計から入れる（入力すると入力の値）。
    /// </summary>
    public class Table_NIPPAN : FormMDIBaseHoteiEntry, IHoteiGamen1
    {
        private ToolBarDataSelect1 toolBarDataSelect11;

        public Table_NIPPAN()
        {
            InitializeComponent();
        }

        public Table_NIPPAN(DataManager dataManager_)
            : this()
        {
            // 12 か月の行（計算と同じく、無ければ作る。データの変更としては数えない）
            bool modified = dataManager_.Modified;
            dataManager_.CreateInitDBRows("NIPPAN1", 12);
            dataManager_.Modified = modified;
            SetData(dataManager_, "NIPPAN1", "", "", MDIType.Monthly);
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
            this.toolBarDataSelect11 = NofuToolBar();
            this.SuspendLayout();
            InitializeEntry(this.toolBarDataSelect11, false);
            const string K = "NIPPAN_D_1_C";
            int c = L.CAPTION + 4;
            int y = 0;
            L.Caption(this.row1, "区分", 0, y, c);
            L.Caption(this.row1, "人員", c, y, 8);
            L.Caption(this.row1, "支給額", c + 8, y, 14);
            L.Caption(this.row1, "税額", c + 22, y++, 14);
            string[] kubun = new string[] { "俸給・給料等", "賞与", "給与等（その他）", "日雇労務者の賃金", "退職手当等", "弁護士・税理士等の報酬" };
            int[] col = new int[] { 14, 24, 34, 44, 54, 64 };
            for (int i = 0; i < kubun.Length; i++)
            {
                L.Caption(this.row1, kubun[i], 0, y, c);
                L.Number(this.row1, K + col[i], c, y, 7, 5);
                L.Amount(this.row1, K + (col[i] + 1), c + 8, y, 13);
                L.Amount(this.row1, K + (col[i] + 2), c + 22, y++, 13);
            }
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

        /// <summary>納付書の画面のツールバー（月の移動だけ）</summary>
        internal static ToolBarDataSelect1 NofuToolBar()
        {
            ToolBarDataSelect1 t = new ToolBarDataSelect1();
            t.Name = "toolBarDataSelect11";
            t.buttonNew.Visible = false;
            t.buttonList.Visible = false;
            t.buttonAcceptance.Visible = false;
            t.buttonTeisyutu.Visible = false;
            return t;
        }
    }
}
