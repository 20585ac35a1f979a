using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 報酬、料金、契約金及び賞金の支払調書（画面 HOUSYU_*、新規の提出）
    /// </summary>
    public class Table_HOUSYU_0 : FormMDIBaseTyosyoHOUSYU
    {
        public Table_HOUSYU_0(DataManager dataManager_)
        {
            InitializeHOUSYU(dataManager_, Table_HOUSYU_1.Layout(false), null);
        }
    }

    /// <summary>
    /// 報酬、料金、契約金及び賞金の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HOUSYU_1 : FormMDIBaseTyosyoHOUSYU
    {
        public Table_HOUSYU_1(DataManager dataManager_)
        {
            InitializeHOUSYU(dataManager_, Layout(false), Layout(true));
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：C2xx）</summary>
        internal static string[] Layout(bool isPrev_)
        {
            List<string> l = new List<string>();
            if (isPrev_)
            {
                l.Add("=支払を受ける者（前回提出分）");
                l.Add("住所（居所）又は所在地|C204,40,S,100");
                l.Add("氏名又は名称|C205,24,S,60");
            }
            else
            {
                l.Add("=支払を受ける者（受給者(報酬料金等)情報から）");
                l.Add("受給者No.|C11,10,RN");
                l.Add("住所（居所）又は所在地|C14,40,R");
                l.Add("氏名又は名称|C15,24,R");
            }
            l.Add("=支払の内容");
            l.Add("|:号,3|:区分,12|:細目,10|:支払金額,10|:源泉徴収税額,10");
            // 1 行の列：号 区分 細目 支払金額 源泉徴収税額（今回 C1j1‥C1j7、前回 C2j0‥C2j6）
            for (int j = 1; j <= 6; j++)
            {
                int b = isPrev_ ? 200 + j * 10 - 1 : 100 + j * 10;
                l.Add(string.Format("（{0}）|C{1},3,S,4|C{2},12,S,40|C{3},10,S,40|C{4},10,N|C{5},10,N", j, b + 1, b + 2, b + 3, b + 5, b + 7));
            }
            l.Add(isPrev_ ? "摘要|C271,40,S,100" : "摘要|C171,40,S,100");
            return l.ToArray();
        }
    }
}
