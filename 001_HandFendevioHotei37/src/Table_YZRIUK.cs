/*
 * Builds the property transfer price slip from row specification strings. Layout returns one tab's
 * rows, with column numbers raised by 100 for the previous-submission tab, and InitializeTyosyo3
 * turns them into the screen. Before calculation, the broker field on either tab goes through
 * RelationKFUDOU. The correction class only passes true to get both tabs.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 不動産等の譲受けの対価の支払調書（画面 YZRIUK_*、新規の提出）
    /// </summary>
    public class Table_YZRIUK_0 : FormMDIBaseTyosyo3
    {
        public Table_YZRIUK_0(DataManager dataManager_)
            : this(dataManager_, false)
        {
        }

        protected Table_YZRIUK_0(DataManager dataManager_, bool isTeisei_)
        {
            InitializeTyosyo3(dataManager_, "YZRIUK1", true, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）</summary>
        private static string[] Layout(bool isPrev_)
        {
            int p = isPrev_ ? 100 : 0;
            List<string> l = Recipient(isPrev_, "（受給者(不動産)情報の受給者No.で選ぶ）", "K", true, 110);
            l.Add("|:物件の種類,6|:物件の所在地,16|:細目,6|:数量,6|:面積等,6|:取得年月日（令和）,20|:支払金額,10");
            // 1 行の列 Cx1‥Cx5、取得年月日 Cx7‥Cx9 と C(x+1)0（x = 2, 4, 6。元号 Cx6 は計算が年から入れる）
            for (int i = 1; i <= 3; i++)
            {
                // For i = 1, b = 20: C21–C25, date from C27 and amount C30. For i = 3, b = 60:
                // C61–C65, C67 and C70. The previous tab adds 100, e.g. C121.
                int b = p + i * 20;
                l.Add(string.Format("（{0}）|C{1},6,S,20|C{2},16,S,100|C{3},6,S,20|C{4},6,S,20|C{5},6,N|{6}|C{7},10,N",
                    i, b + 1, b + 2, b + 3, b + 4, b + 5, YearMonthDay(b + 7), b + 10));
            }
            l.Add(string.Format("摘要|C{0},40,S,100", p + 80));
            // Broker columns start at 90, the same column that the current-tab branch in
            // BeforeCalculate watches.
            l.AddRange(Broker(isPrev_, 90));
            // あっせん手数料（C97：合計表の「あっせん手数料」と一覧表が読む）とその支払年月日（令和の年・月・日 C94～C96）
            l.Add(string.Format("あっせん手数料|C{0},10,N", p + 97));
            l.Add("支払年月日（令和）|" + YearMonthDay(p + 94));
            // The submission row is added only for the current tab.
            if (!isPrev_)
            {
                l.Add(SUBMISSION);
            }
            return l.ToArray();
        }

        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            base.FormMDIBase_BeforeCalculate(e);
            if (e.FNo == "YZRIUK_D_1_C90")
            {
                RelationKFUDOU(e, "C2 C91 C92", "C1 C14 C16");
            }
            else if (e.FNo == "YZRIUK_D_1_C190")
            {
                RelationKFUDOU(e, "C4 C191 C192", "C1 C14 C16");
            }
        }
    }

    /// <summary>
    /// 不動産等の譲受けの対価の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_YZRIUK_1 : Table_YZRIUK_0
    {
        public Table_YZRIUK_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
