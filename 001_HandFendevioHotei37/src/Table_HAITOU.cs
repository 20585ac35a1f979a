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
            : this(dataManager_, false)
        {
        }

        protected Table_HAITOU_0(DataManager dataManager_, bool isTeisei_)
        {
            InitializeTyosyo3(dataManager_, "HAITOU1", false, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）。配当等の金額（C27）と源泉徴収税額（C28）は CalculateHAITOU が株式の数・出資の口数と合計表の1株（1口）当たりの金額から入れる</summary>
        private static string[] Layout(bool isPrev_)
        {
            int p = isPrev_ ? 100 : 0;
            List<string> l = Recipient(isPrev_, "", "K", false, 110);
            l.Add(string.Format("株式の数|C{0},10,N", p + 23));
            l.Add(string.Format("出資の口数|C{0},10,N", p + 25));
            l.Add(string.Format("1株当たりの金額|C{0},10,RN,2|:（合計表から）,14", p + 40));
            l.Add(string.Format("1口当たりの金額|C{0},10,RN,2|:（合計表から）,14", p + 41));
            l.Add(string.Format("配当等の金額|C{0},10,RN", p + 27));
            l.Add(string.Format("源泉徴収税額|C{0},10,RN", p + 28));
            return l.ToArray();
        }
    }

    /// <summary>
    /// 配当、剰余金の分配、金銭の分配及び基金利息の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HAITOU_1 : Table_HAITOU_0
    {
        public Table_HAITOU_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
