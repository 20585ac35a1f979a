/*
 * Builds the property usage fee slip from a list of row specification strings. Layout returns the
 * rows for one tab, with column numbers raised by 100 for the previous-submission tab, and
 * InitializeTyosyo3 turns them into the screen. Before calculation, the broker field on either tab
 * is passed to RelationKFUDOU with the property recipient columns. The correction class only
 * passes true to get both tabs.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 不動産の使用料等の支払調書（画面 SIYORY_*、新規の提出）
    /// </summary>
    public class Table_SIYORY_0 : FormMDIBaseTyosyo3
    {
        public Table_SIYORY_0(DataManager dataManager_)
            : this(dataManager_, false)
        {
        }

        protected Table_SIYORY_0(DataManager dataManager_, bool isTeisei_)
        {
            InitializeTyosyo3(dataManager_, "SIYORY1", true, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）</summary>
        private static string[] Layout(bool isPrev_)
        {
            int p = isPrev_ ? 100 : 0;
            List<string> l = Recipient(isPrev_, "（受給者(不動産)情報の受給者No.で選ぶ）", "K", true, 110);
            l.Add("|:区分,6|:物件の所在地,16|:細目,6|:計算の基礎,10|:支払金額,10");
            // 1 行の列 Cx1‥Cx5（x = 2‥6）
            for (int i = 1; i <= 5; i++)
            {
                // For i = 1, b = 20 and the cells are C21–C25; for i = 5, b = 60 and the cells are
                // C61–C65. On the previous tab, i = 1 gives C121–C125.
                int b = p + (i + 1) * 10;
                l.Add(string.Format("（{0}）|C{1},6,S,20|C{2},16,S,100|C{3},6,S,20|C{4},10,S,40|C{5},10,N", i, b + 1, b + 2, b + 3, b + 4, b + 5));
            }
            l.Add(string.Format("摘要|C{0},40,S,100", p + 70));
            l.AddRange(Broker(isPrev_, 80));
            // あっせん手数料（C87：合計表の「あっせん手数料」と一覧表が読む）とその支払年月日（令和の年・月・日 C84～C86）
            l.Add(string.Format("あっせん手数料|C{0},10,N", p + 87));
            l.Add("支払年月日（令和）|" + YearMonthDay(p + 84));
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
            if (e.FNo == "SIYORY_D_1_C80")
            {
                // The two branches differ only in the first column (C2 or C4) and in the broker
                // columns shifted by 100.
                RelationKFUDOU(e, "C2 C81 C82", "C1 C14 C16");
            }
            else if (e.FNo == "SIYORY_D_1_C180")
            {
                RelationKFUDOU(e, "C4 C181 C182", "C1 C14 C16");
            }
        }
    }

    /// <summary>
    /// 不動産の使用料等の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_SIYORY_1 : Table_SIYORY_0
    {
        public Table_SIYORY_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
