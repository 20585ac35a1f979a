/*
 * Builds the entry screens for the payment record on real-estate fees paid to non-residents, with
 * the new and correction screens differing only in isTeisei_. Layout lays out recipient rows, the
 * application class, five detail rows of seven columns and two closing text fields. With isPrev_,
 * every column is shifted by 100.
 */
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
            : this(dataManager_, false)
        {
        }

        protected Table_HIFUDO_0(DataManager dataManager_, bool isTeisei_)
        {
            InitializeTyosyo3(dataManager_, "HIFUDO1", false, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：列番号 +100）</summary>
        private static string[] Layout(bool isPrev_)
        {
            int p = isPrev_ ? 100 : 0;
            List<string> l = Recipient(isPrev_, "", "K", false, 110);
            // 適用区分（CalculateGHFUDO が合計表の一般分・軽減分・非課税又は免税分に分ける。前回提出分は ConvertTeisei が C17 から書くのと同じ名称をリストから選ぶ）
            if (!isPrev_) l.Add(SUBMISSION);
            l.Add(isPrev_ ? "適用区分|C117,20,L" : "適用区分|C17,42,G,一般分,軽減分,非課税又は免税分");
            l.Add("|:区分,6|:物件の所在地,20|:細目,10|:計算の基礎,10|:うち未払金額,10|:支払金額,10|:源泉徴収税額,10");
            // 1 行の列 Cx1‥Cx7（x = 2‥6）
            for (int i = 1; i <= 5; i++)
            {
                // The base is p + (i + 1) * 10, so row 1 uses C21–C27 and row 5 uses C61–C67; in
                // the previous copy row 1 uses C121–C127.
                int b = p + (i + 1) * 10;
                l.Add(string.Format("（{0}）|C{1},6,S,20|C{2},20,S,100|C{3},10,S,40|C{4},10,S,40|C{5},10,N|C{6},10,N|C{7},10,N",
                    i, b + 1, b + 2, b + 3, b + 4, b + 5, b + 6, b + 7));
            }
            // Remarks sit at 71 and 72, just past the last detail row's columns.
            l.Add(string.Format("摘要|C{0},40,S,100", p + 71));
            l.Add(string.Format("備考|C{0},20,S,40", p + 72));
            return l.ToArray();
        }
    }

    /// <summary>
    /// 非居住者等に支払われる不動産の使用料等の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HIFUDO_1 : Table_HIFUDO_0
    {
        /// <summary>
        /// Correction screen: the same layout with isTeisei_ true.
        /// </summary>
        public Table_HIFUDO_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
