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
            l.Add("|:区分,8|:細目,12|:支払金額,10|:源泉徴収税額,10");
            // 1 行の列 Cx1, Cx2, Cx5, Cx6（x = 2‥5）
            for (int i = 1; i <= 4; i++)
            {
                int b = p + (i + 1) * 10;
                l.Add(string.Format("（{0}）|C{1},8,L|C{2},12,S,40|C{3},10,N|C{4},10,N", i, b + 1, b + 2, b + 5, b + 6));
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
