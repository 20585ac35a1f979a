/*
 * Defines the data-entry screen for brokerage-fee payment records for real-estate sales and
 * rentals, written as a list of pipe-separated row strings given to InitializeTyosyo3. Layout is
 * called with isPrev_ false for the current submission and true for the earlier one, whose columns
 * are the same numbers plus 100. Before calculating, a change to the recipient number C111 pulls
 * the matching values from the real-estate recipient data.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 不動産等の売買又は貸付けのあっせん手数料の支払調書（画面 ASSENN_*、新規の提出）
    /// </summary>
    public class Table_ASSENN_0 : FormMDIBaseTyosyo3
    {
        public Table_ASSENN_0(DataManager dataManager_)
            : this(dataManager_, false)
        {
        }

        protected Table_ASSENN_0(DataManager dataManager_, bool isTeisei_)
        {
            // isTeisei_ is true only when constructed through Table_ASSENN_1.
            InitializeTyosyo3(dataManager_, "ASSENN1", true, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）</summary>
        private static string[] Layout(bool isPrev_)
        {
            // The earlier-submission block reuses every column number shifted by 100; for example,
            // the remarks column C60 becomes C160.
            int p = isPrev_ ? 100 : 0;
            List<string> l = Recipient(isPrev_, "（受給者(不動産)情報の受給者No.で選ぶ）", "K", true, 110);
            if (isPrev_)
            {
                // 前回提出分の受給者も受給者No.（C111）で選ぶ（C2 が結び付け。合計表のあっせん手数料の訂正分・無効分の人員が読む）
                l.Insert(1, "受給者No.|C111,10,K");
            }
            l.Add("|:区分,6|:支払確定年月日（令和）,20|:支払金額,10");
            // 1 行の列 Cx1、支払確定年月日 Cx3‥Cx5、Cx6（x = 2, 3。元号 Cx2 は計算が年から入れる）
            for (int i = 1; i <= 2; i++)
            {
                // i = 1 gives b = 20 (C21, date from C23, amount C26) and i = 2 gives b = 30; in
                // the earlier submission these become 120 and 130.
                int b = p + (i + 1) * 10;
                l.Add(string.Format("（{0}）|C{1},6,S,20|{2}|C{3},10,N", i, b + 1, YearMonthDay(b + 3), b + 6));
            }
            l.Add("=物件");
            l.Add("|:物件の種類,6|:物件の所在地,16|:細目,6|:数量,6|:面積等,6");
            for (int i = 1; i <= 2; i++)
            {
                // i = 1 gives columns C41 to C45 and i = 2 gives C51 to C55.
                int b = p + (i + 3) * 10;
                l.Add(string.Format("（{0}）|C{1},6,S,20|C{2},16,S,100|C{3},6,S,20|C{4},6,N|C{5},6,N", i, b + 1, b + 2, b + 3, b + 4, b + 5));
            }
            l.Add(string.Format("摘要|C{0},40,S,100", p + 60));
            if (!isPrev_)
            {
                // The submission line is added only to the current submission.
                l.Add(SUBMISSION);
            }
            return l.ToArray();
        }

        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            base.FormMDIBase_BeforeCalculate(e);
            if (e.FNo == "ASSENN_D_1_C111")
            {
                // Runs only when C111 is the field being calculated; it passes three target
                // columns and three KFUDOU source columns.
                RelationKFUDOU(e, "C2 C114 C115", "C1 C14 C16");
            }
        }
    }

    /// <summary>
    /// 不動産等の売買又は貸付けのあっせん手数料の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_ASSENN_1 : Table_ASSENN_0
    {
        public Table_ASSENN_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
