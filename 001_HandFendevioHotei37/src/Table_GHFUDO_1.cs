/*
 * Declares the summary sheet for real-estate usage fees paid to non-residents as three
 * GokeiSection entries for form ID "GHFUDO". FormMDIBaseGokei builds the screen from these
 * entries, with one Columns array for each row caption.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 非居住者等に支払われる不動産の使用料等の支払調書合計表（GHFUDO_HIKYO）。
    /// </summary>
    public class Table_GHFUDO_1 : FormMDIBaseGokei
    {
        /// <summary>
        /// Columns 1, 2 and 4 without column 3; this array is used for the two withholding-tax
        /// rows, which therefore have no entry under the third column caption.
        /// </summary>
        private static readonly int[] C124 = new int[] { 1, 2, 4 };

        internal static readonly GokeiSection[] SECTIONS = new GokeiSection[]
        {
            new GokeiSection { No = 1, Title = "提出者・提出区分", Items = GokeiSection.Range(12),
                ItemCaptions = new string[] { "項目1", "項目2", "項目3", "提出区分", "提出媒体", "本店一括提出", "項目7", "項目8", "項目9", "項目10", "項目11", "項目12" } },
            new GokeiSection { No = 2, Title = "非居住者等に支払われる不動産の使用料等の支払調書合計表",
                RowCaptions = new string[] { "人員", "支払金額", "源泉徴収税額", "人員（提出分）", "支払金額（提出分）", "源泉徴収税額（提出分）" },
                ColumnCaptions = new string[] { "一般分", "軽減分", "非課税又は免税分", "計" },
                Columns = new int[][] { GokeiSection.Range(4), GokeiSection.Range(4), C124, GokeiSection.Range(4), GokeiSection.Range(4), C124 } },
            new GokeiSection { No = 3, Title = "摘要", ColumnCaptions = new string[] { "件数" }, RowCaptions = new string[] { "提出枚数" },
                Columns = new int[][] { GokeiSection.Range(1) } },
        };

        public Table_GHFUDO_1() : base("GHFUDO", "非居住者等の不動産の使用料等の支払調書合計表", SECTIONS)
        {
        }

        public Table_GHFUDO_1(DataManager dataManager_) : this()
        {
            SetData(dataManager_);
        }
    }
}
