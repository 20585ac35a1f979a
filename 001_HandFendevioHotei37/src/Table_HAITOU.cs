using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 配当、剰余金の分配、金銭の分配及び基金利息の支払調書（画面 HAITOU_*、新規の提出）
    /// </summary>
    public class Table_HAITOU_0 : FormMDIBaseTyosyo3
    {
        public Table_HAITOU_0(DataManager dataManager_)
        {
            InitializeTyosyo3(dataManager_, "HAITOU1", false, Table_HAITOU_1.Layout(false), null);
        }
    }

    /// <summary>
    /// 配当、剰余金の分配、金銭の分配及び基金利息の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HAITOU_1 : FormMDIBaseTyosyo3
    {
        public Table_HAITOU_1(DataManager dataManager_)
        {
            InitializeTyosyo3(dataManager_, "HAITOU1", false, Layout(false), Layout(true));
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
            l.Add(string.Format("配当等の金額|C{0},10,N", p + 27));
            l.Add(string.Format("源泉徴収税額|C{0},10,N", p + 28));
            return l.ToArray();
        }
    }
}
