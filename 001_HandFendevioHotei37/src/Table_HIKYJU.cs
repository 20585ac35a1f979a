/*
 * Builds the entry screens for the payment record on salaries, fees, pensions and prizes paid to
 * non-residents; the correction subclass passes isTeisei_ true. Layout lays out recipient rows,
 * the application class, four detail rows of six columns, remarks, two supplementary numbers and
 * two supplementary dates. In the previous-submission copy every column is shifted by 100, except
 * the application class, which moves to C184.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 非居住者等に支払われる給与、報酬、年金及び賞金の支払調書（画面 HIKYJU_*、新規の提出）
    /// </summary>
    public class Table_HIKYJU_0 : FormMDIBaseTyosyo3
    {
        public Table_HIKYJU_0(DataManager dataManager_)
            : this(dataManager_, false)
        {
        }

        protected Table_HIKYJU_0(DataManager dataManager_, bool isTeisei_)
        {
            InitializeTyosyo3(dataManager_, "HIKYJU1", false, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）</summary>
        private static string[] Layout(bool isPrev_)
        {
            int p = isPrev_ ? 100 : 0;
            List<string> l = Recipient(isPrev_, "", "K", false, 110);
            // 支払調書の提出（C16：0 提出する）と適用区分（C17：0 課税 1 軽減 2 免税）。CalculateGHKYJU1 が合計表の課税・軽減・免税と
            // うち提出の行に、PrintHKYJRN が一覧表の ○・課税区分・うち提出分に分ける（前回提出分の区分は ConvertTeisei が C17 から書くのと同じ名称 C184
            // 課税分・軽減分・免税分をリストから選ぶ。合計表の訂正分・無効分が読む）
            if (!isPrev_) l.Add(SUBMISSION);
            l.Add(isPrev_ ? "適用区分|C184,20,L" : "適用区分|C17,42,G,課税,軽減,免税");
            l.Add("|:区分,8|:細目,12|:内容,10|:うち未払金額,10|:支払金額,10|:源泉徴収税額,10");
            // 1 行の列 Cx1‥Cx6（x = 2‥5。Cx4 が 0 でなければ一覧表の内書に「内」）
            for (int i = 1; i <= 4; i++)
            {
                // The base is p + (i + 1) * 10, so row 1 uses C21–C26 and row 4 uses C51–C56.
                int b = p + (i + 1) * 10;
                // The first column of each row is a list cell (L), not free text as on the
                // real-estate screen.
                l.Add(string.Format("（{0}）|C{1},8,L|C{2},12,S,40|C{3},10,S,40|C{4},10,N|C{5},10,N|C{6},10,N", i, b + 1, b + 2, b + 3, b + 4, b + 5, b + 6));
            }
            l.Add(string.Format("摘要|C{0},40,S,100", p + 61));
            l.Add(string.Format("備考|C{0},20,S,40", p + 62));
            // 付記の数値 C71/C72、年月日（元号・年・月・日）C74～C77 と C79～C82（支払調書と一覧表が印字する）
            l.Add(string.Format("付記の数値（１）（２）|C{0},10,K|C{1},10,K", p + 71, p + 72));
            for (int i = 0; i < 2; i++)
            {
                // The two dates start at 74 and 79. The era sits in cell b and YearMonthDay is
                // given b + 1 for the remaining parts, so the first date covers C74–C77.
                int b = p + 74 + 5 * i;
                l.Add(string.Format("付記の年月日（{0}）|C{1},4,S,2|{2}", i + 1, b, YearMonthDay(b + 1)));
            }
            return l.ToArray();
        }
    }

    /// <summary>
    /// 非居住者等に支払われる給与、報酬、年金及び賞金の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HIKYJU_1 : Table_HIKYJU_0
    {
        public Table_HIKYJU_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
