/*
 * Lays out the e-filing basic-information screen as caption and field pairs stacked one per line,
 * with captions at column 0 and fields at CAPTION + 6. Input starts in the first mail-address
 * field.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 電子提出の基本情報（DKIHON_DENSHI。一覧表のメニューの DKIHON_ITIRAN も同じ画面）。提出者名（DKIHON_T_1_1_1）と
    /// メールアドレスの確認の結果（_5）は CalculateDKIHON が入れる。
    /// </summary>
    public class Table_DKIHON : FormMDIBaseHoteiSheet
    {
        public Table_DKIHON()
        {
            InitializeComponent();
        }

        public Table_DKIHON(DataManager dataManager_)
            : this()
        {
            D = dataManager_;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            int c = L.CAPTION + 6;
            int y = 0;
            L.Caption(this.row1, "提出者", 0, y, c);
            L.Shown(this.row1, "DKIHON_T_1_1_1", c, y++, 50, false);
            L.Caption(this.row1, "提出の区分", 0, y, c);
            L.Number(this.row1, "DKIHON_T_1_1_2", c, y++, 4, 1);
            L.Caption(this.row1, "格納通知先メールアドレス", 0, y, c);
            L.Text(this.row1, "DKIHON_T_1_1_3", c, y++, 50, 100);
            L.Caption(this.row1, "同上（確認用）", 0, y, c);
            L.Text(this.row1, "DKIHON_T_1_1_4", c, y++, 50, 100);
            L.Caption(this.row1, "確認の結果", 0, y, c);
            L.Shown(this.row1, "DKIHON_T_1_1_5", c, y, 4, true);
            L.Caption(this.row1, "（1：正しい 2：片方だけ 3：形式の誤り 4：不一致）", c + 5, y++, 50);
            PlaceRow(720, 240);
            this.DefaultFieldNo = "DKIHON_T_1_1_3";
            this.Name = "Table_DKIHON";
            this.Text = "電子提出の基本情報";
            this.ResumeLayout(false);
        }
    }
}
