/*
 * Builds the tax accountant sheet. Captions sit at column 0 and fields at column c, with y
 * advancing once per line. The phone number spans three fields on one line, and the radio group
 * named by the choice field is added last.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using L = Hand.Fendevio.Hotei37.HoteiScreenLayout;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 税理士情報（KZKIHO_KIHON）。合計表・総括表などの税理士の欄（X_ZEIRISHI*）。新しいデータでは空欄
    /// （FormZeirishiMaster.DefaultZeirishiSet）。
    /// </summary>
    public class Table_KZKIHO : FormMDIBaseHoteiSheet
    {
        public Table_KZKIHO()
        {
            InitializeComponent();
        }

        public Table_KZKIHO(DataManager dataManager_)
            : this()
        {
            D = dataManager_;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            int c = L.CAPTION;
            int y = 0;
            L.Caption(this.row1, "税理士の記載", 0, y, c);
            L.Choice(this.row1, "X_ZEIRISHIKBN", c, y++, 24, CellControl.RadioGroup, "laRadioGroupKbn");
            L.Caption(this.row1, "事務所の名称", 0, y, c);
            L.Text(this.row1, "X_ZEIRISHIJIMUSYONM", c, y++, 50, 80);
            L.Caption(this.row1, "税理士の氏名", 0, y, c);
            L.Text(this.row1, "X_ZEIRISHINM", c, y++, 30, 40);
            L.Caption(this.row1, "肩書", 0, y, c);
            L.Text(this.row1, "X_ZEIRISHIKATAGAKI", c, y++, 30, 40);
            L.Caption(this.row1, "直接受任", 0, y, c);
            L.Text(this.row1, "X_ZEIRISHITYOKUSETUZYUNIN", c, y++, 30, 40);
            L.Caption(this.row1, "電話番号", 0, y, c);
            L.Text(this.row1, "X_ZEIRISHITELtel1", c, y, 7, 5);
            L.Caption(this.row1, "-", c + 7, y, 2);
            L.Text(this.row1, "X_ZEIRISHITELtel2", c + 9, y, 7, 4);
            L.Caption(this.row1, "-", c + 16, y, 2);
            L.Text(this.row1, "X_ZEIRISHITELtel3", c + 18, y++, 7, 4);
            L.Caption(this.row1, "登録番号", 0, y, c);
            L.Text(this.row1, "X_ZEIRISHINumber", c, y++, 16, 10);
            L.Caption(this.row1, "税理士の区分", 0, y, c);
            L.Text(this.row1, "KZKIHO_T_1_1_11", c, y++, 16, 20);
            this.row1.Controls.Add(L.RadioGroup("laRadioGroupKbn", "記載しない", "記載する"));
            PlaceRow(720, 300);
            this.DefaultFieldNo = "X_ZEIRISHIKBN";
            this.Name = "Table_KZKIHO";
            this.Text = "税理士情報";
            this.ResumeLayout(false);
        }
    }
}
