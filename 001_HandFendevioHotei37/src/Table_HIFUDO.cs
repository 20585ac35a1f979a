using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 非居住者等に支払われる不動産の使用料等の支払調書（画面 HIFUDO_*、新規の提出）
    /// </summary>
    public class Table_HIFUDO_0 : FormMDIBaseTyosyo3
    {
        public Table_HIFUDO_0(DataManager dataManager_)
        {
            InitializeTyosyo3(dataManager_, "HIFUDO1", false, Table_HIFUDO_1.Layout(false), null);
        }
    }

    /// <summary>
    /// 非居住者等に支払われる不動産の使用料等の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HIFUDO_1 : FormMDIBaseTyosyo3
    {
        public Table_HIFUDO_1(DataManager dataManager_)
        {
            InitializeTyosyo3(dataManager_, "HIFUDO1", false, Layout(false), Layout(true));
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）</summary>
        internal static string[] Layout(bool isPrev_)
        {
            int p = isPrev_ ? 100 : 0;
            List<string> l = new List<string>();
            l.Add(isPrev_ ? "=支払を受ける者（前回提出分）" : "=支払を受ける者");
            if (!isPrev_)
            {
                l.Add("受給者No.|C11,10,K");
            }
            l.Add(string.Format("住所（居所）又は所在地|C{0},40,S,100", p + 14));
            l.Add(string.Format("氏名又は名称|C{0},24,S,60", p + 15));
            l.Add("=支払の内容");
            l.Add("|:区分,6|:物件の所在地,20|:支払金額,10");
            // 1 行の列 Cx1, Cx2, Cx6（x = 2‥6）
            for (int i = 1; i <= 5; i++)
            {
                int b = p + (i + 1) * 10;
                l.Add(string.Format("（{0}）|C{1},6,S,20|C{2},20,S,100|C{3},10,N", i, b + 1, b + 2, b + 6));
            }
            return l.ToArray();
        }
    }
}
