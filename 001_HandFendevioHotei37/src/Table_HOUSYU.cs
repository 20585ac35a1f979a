/*
 * Builds the entry screens for the payment record on fees, charges, contract money and prizes,
 * using InitializeHOUSYU instead of the Tyosyo3 initializer. Layout lays out six detail rows of
 * seven columns. Previous-submission fields live in the 200 range instead of being shifted by 100
 * from the current ones. The submission and person-or-corporation flags appear only on the current
 * side.
 */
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
            : this(dataManager_, false)
        {
        }

        protected Table_HOUSYU_0(DataManager dataManager_, bool isTeisei_)
        {
            InitializeHOUSYU(dataManager_, Layout, isTeisei_);
        }

        /// <summary>入力区画の行（isPrev_ なら前回提出分：C2xx）</summary>
        private static string[] Layout(bool isPrev_)
        {
            // The recipient block is given a caption noting that its data comes from the recipient
            // information, the RN kind and a base of 200.
            List<string> l = Recipient(isPrev_, "（受給者(報酬料金等)情報から）", "RN", true, 200);
            l.Add("|:区分,20|:細目,12|:内容,10|:うち未払,10|:支払金額,10|:うち未徴収,10|:源泉徴収税額,10");
            // 1 行の列：区分 細目 内容 うち未払 支払金額 うち未徴収 源泉徴収税額（今回 C1j1‥C1j7、前回 C2j0‥C2j6）
            for (int j = 1; j <= 6; j++)
            {
                // Current rows use 100 + 10j, so row 1 is C111–C117. Previous rows use 200 + 10j −
                // 1, so row 1 is C210–C216 and row 6 is C260–C266, which stays clear of C271 and
                // C272.
                int b = isPrev_ ? 200 + j * 10 - 1 : 100 + j * 10;
                l.Add(string.Format("（{0}）|C{1},20,L|C{2},12,S,40|C{3},10,S,40|C{4},10,N|C{5},10,N|C{6},10,N|C{7},10,N", j, b + 1, b + 2, b + 3, b + 4, b + 5, b + 6, b + 7));
            }
            l.Add(isPrev_ ? "摘要|C271,40,S,100" : "摘要|C171,40,S,100");
            if (!isPrev_)
            {
                // 支払調書の提出（C103：0 提出する。合計表の「うち支払調書を提出するもの」と一覧表の ○ が読む）
                l.Add("支払調書の提出|C103,24,G,提出する,提出しない");
                // 個人・法人の別（C104：0 個人、1 法人。合計表の人員 CalculateGHOTEI1 と一覧表 PrintHOUSRN が読む）
                l.Add("個人・法人の別|C104,24,G,個人,法人");
                // 備考（C172：一覧表の氏名に ※ を付け、その注を印刷する）
                l.Add("備考|C172,40,S,100");
            }
            else
            {
                // 前回提出分の個人・法人の別（C272：ConvertTeisei が C104 から書くのと同じ名称 個人・法人。合計表の訂正分・無効分の人員が読む）
                l.Add("個人・法人の別|C272,20,L");
            }
            return l.ToArray();
        }
    }

    /// <summary>
    /// 報酬、料金、契約金及び賞金の支払調書（訂正の提出：tabControl1 の 0 今回提出分、1 前回提出分）
    /// </summary>
    public class Table_HOUSYU_1 : Table_HOUSYU_0
    {
        public Table_HOUSYU_1(DataManager dataManager_)
            : base(dataManager_, true)
        {
        }
    }
}
