/*
 * Builds the entry screens for the dividend payment record: Table_HAITOU_0 for a new submission
 * and Table_HAITOU_1 for a correction. Both pass the table name HAITOU1 and the static Layout to
 * InitializeTyosyo3, and differ only in the isTeisei_ flag. Layout builds the rows either for the
 * current submission or for the previous one, whose columns are shifted by 100. Each row string
 * holds a caption followed by pipe-separated cell specs that give the column, the width and the
 * kind.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 配当、剰余金の分配、金銭の分配及び基金利息の支払調書（画面 HAITOU_*、新規の提出）
    /// </summary>
    public class Table_HAITOU_0 : FormMDIBaseTyosyo3
    {
        /// <summary>
        /// Entry point for a new submission; chains to the protected constructor with isTeisei_
        /// false.
        /// </summary>
        public Table_HAITOU_0(DataManager dataManager_)
            : this(dataManager_, false)
        {
        }

        /// <summary>
        /// Protected so that only the correction subclass passes true. HAITOU1 is also the table
        /// that the one-person list screen reads.
        /// </summary>
        protected Table_HAITOU_0(DataManager dataManager_, bool isTeisei_)
        {
            InitializeTyosyo3(dataManager_, "HAITOU1", false, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）。配当等の金額（C27）と源泉徴収税額（C28）は CalculateHAITOU が株式の数・出資の口数と合計表の1株（1口）当たりの金額から入れる</summary>
        private static string[] Layout(bool isPrev_)
        {
            // Column offset for the previous-submission copy, e.g. the share count C23 becomes
            // C123 when isPrev_ is true.
            int p = isPrev_ ? 100 : 0;
            // The recipient rows come first; every row below is appended after them in this order.
            List<string> l = Recipient(isPrev_, "", "K", false, 110);
            l.Add(string.Format("株式の数|C{0},10,N", p + 23));
            l.Add(string.Format("出資の口数|C{0},10,N", p + 25));
            // The per-share and per-unit amounts are followed by a fixed caption of width 14
            // saying the value comes from the summary table.
            l.Add(string.Format("1株当たりの金額|C{0},10,RN,2|:（合計表から）,14", p + 40));
            l.Add(string.Format("1口当たりの金額|C{0},10,RN,2|:（合計表から）,14", p + 41));
            // 前回提出分の金額（C127・C128）は計算が入れないので入力する
            l.Add(string.Format("配当等の金額|C{0},10,{1}", p + 27, isPrev_ ? "N" : "RN"));
            l.Add(string.Format("源泉徴収税額|C{0},10,{1}", p + 28, isPrev_ ? "N" : "RN"));
            if (isPrev_)
            {
                // 前回提出分の個人・法人の別（C157）・居住者等の別（C147）・課税区分（C148）は ConvertTeisei が C57・C17・C18 から書くのと同じ名称を
                // リストから選ぶ（C147 のリストは C157、C148 のリストは C147 で決まる：CalculateMain.GetListName）。CalculateGHAITO1 が合計表の訂正分・無効分に分ける
                l.Add("個人・法人の別|C157,20,L");
                l.Add("居住者等の別|C147,20,L");
                l.Add("課税区分|C148,20,L");
            }
            else
            {
                // 提出（C16）・居住者等の別（C17：0 居住者・内国法人、1 非居住者・外国法人）・課税区分（C18）・個人法人の別（C57）：
                // CalculateHAITOU が税額を、CalculateGHAITO が合計表の区分を、PrintHITORN が一覧表の別を決める
                l.Add(SUBMISSION);
                l.Add("居住者等の別|C17,24,G,居住者等,非居住者等");
                l.Add("個人・法人の別|C57,24,G,個人,法人");
                l.Add("課税区分|C18,36,G,課税,非課税,軽減");
                l.Add("うち未払の配当等の金額|C26,10,N");
                l.Add("うち未徴収税額|C58,10,N");
                l.Add("税額から控除する額|C29,10,N");
                // 支払の区分（C21）はリスト HAITOU_1（CalculateMain.GetListName）から選ぶ
                l.Add("支払の区分|C21,20,L");
                l.Add("細目|C22,20,S,40");
                l.Add("株式の種類|C24,20,S,40");
                l.Add("摘要|C42,40,S,100");
            }
            return l.ToArray();
        }
    }

    /// <summary>
    /// 配当、剰余金の分配、金銭の分配及び基金利息の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HAITOU_1 : Table_HAITOU_0
    {
        /// <summary>
        /// Correction screen: the same layout with isTeisei_ true.
        /// </summary>
        public Table_HAITOU_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
