/*
 * Declares the summary sheet for salaries, fees, pensions and prizes paid to non-residents for
 * form ID "GHKYJU". It uses one item section and three entries that share section No 2. The first
 * No 2 entry lists no Rows and has three ten-column rows. The later entries name their rows
 * explicitly: rows 4 and 5 for tax-exempt amounts, and rows 6 to 11 for the amounts actually
 * filed.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 非居住者等に支払われる給与、報酬、年金及び賞金の支払調書合計表（GHKYJU_HIKYO）。値は CalculateGHKYJU1 が入れる。
    /// </summary>
    public class Table_GHKYJU_1 : FormMDIBaseGokei
    {
        /// <summary>列：支払区分ごとの軽減・課税、軽減の計、課税の計</summary>
        private static readonly string[] COLUMNS = new string[] { "給料賞与等（軽減）", "給料賞与等（課税）", "退職手当等（軽減）", "退職手当等（課税）",
            "役務の報酬（軽減）", "役務の報酬（課税）", "賞金（軽減）", "賞金（課税）", "軽減の計", "課税の計" };

        /// <summary>
        /// In the last entry, the first three rows each have two columns and the last three rows
        /// each have one, so only the first column caption applies to those three rows.
        /// </summary>
        internal static readonly GokeiSection[] SECTIONS = new GokeiSection[]
        {
            new GokeiSection { No = 1, Title = "提出者・提出区分", Items = new int[] { 1, 5, 8, 9, 10, 11, 12, 13 },
                ItemCaptions = new string[] { "年１", "年２", "提出区分", "提出媒体", "本店一括提出", "元号１（年１の）", "元号", "元号２（年２の）" } },
            new GokeiSection { No = 2, Title = "非居住者等に支払われる給与、報酬、年金及び賞金の支払調書合計表",
                RowCaptions = new string[] { "人員", "支払金額", "源泉徴収税額" }, ColumnCaptions = COLUMNS,
                Columns = new int[][] { GokeiSection.Range(10), GokeiSection.Range(10), GokeiSection.Range(10) } },
            new GokeiSection { No = 2, Rows = new int[] { 4, 5 }, Title = "免税分", RowCaptions = new string[] { "人員", "支払金額" },
                ColumnCaptions = new string[] { "給料賞与等", "退職手当等", "役務の報酬", "賞金", "計" }, Columns = new int[][] { GokeiSection.Range(5), GokeiSection.Range(5) } },
            new GokeiSection { No = 2, Rows = new int[] { 6, 7, 8, 9, 10, 11 }, Title = "うち支払調書を提出するもの",
                RowCaptions = new string[] { "人員", "支払金額", "源泉徴収税額", "人員（免税）", "支払金額（免税）", "提出枚数" },
                ColumnCaptions = new string[] { "軽減", "課税（軽減を含む）" },
                Columns = new int[][] { GokeiSection.Range(2), GokeiSection.Range(2), GokeiSection.Range(2), GokeiSection.Range(1), GokeiSection.Range(1), GokeiSection.Range(1) } },
        };

        public Table_GHKYJU_1() : base("GHKYJU", "非居住者等の給与等の支払調書合計表", SECTIONS)
        {
        }

        public Table_GHKYJU_1(DataManager dataManager_) : this()
        {
            // SetData runs after the parameterless constructor has passed SECTIONS to the base
            // class.
            SetData(dataManager_);
        }
    }
}
