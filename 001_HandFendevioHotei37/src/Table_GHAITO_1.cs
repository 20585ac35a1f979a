/*
 * Declares the dividend summary sheet as GokeiSection entries, which FormMDIBaseGokei uses to
 * build the screen for form ID "GHAITO". Section 1 lists single items, each with its own caption.
 * Section 2 is split over three entries that each take different row numbers and column sets.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 配当、剰余金の分配、金銭の分配及び基金利息の支払調書合計表（GHAITO_HAITO）。新規の提出では CalculateGHAITO が
    /// HAITOU1 を集計して区分 2（行：件数・株式の数等・金額・税額と各々の提出分、列：居住者等・非居住者等の区分と計）に入れる。
    /// </summary>
    public class Table_GHAITO_1 : FormMDIBaseGokei
    {
        /// <summary>
        /// Each Rows entry is paired with the Columns array at the same position, so rows 1, 3, 5
        /// and 7 each get a six-column set and rows 4 and 8 each get a five-column set.
        /// ColumnCaptions gives one caption per column. The three No 2 entries together cover rows
        /// 1 to 8 of section 2. Section 3 shows amounts with 2 decimal places.
        /// </summary>
        internal static readonly GokeiSection[] SECTIONS = new GokeiSection[]
        {
            new GokeiSection { No = 1, Title = "提出者・提出区分",
                Items = new int[] { 1, 4, 5, 6, 7, 8, 9, 10, 11, 12, 14, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28 },
                ItemCaptions = new string[] { "年１", "支払確定日（年）", "支払確定日（月）", "支払確定日（日）", "基準日（年）", "基準日（月）", "基準日（日）",
                    "交付日（年）", "交付日（月）", "交付日（日）", "年２", "提出区分", "提出媒体", "本店一括提出", "元号１（年１の）", "交付初日",
                    "支払確定日（元号の番号）", "支払確定日（元号）", "基準日（元号の番号）", "基準日（元号）", "交付日（元号の番号）", "交付日（元号）", "元号２（年２の）" } },
            new GokeiSection { No = 2, Title = "配当、剰余金の分配、金銭の分配及び基金利息の支払調書合計表", Rows = new int[] { 1, 3, 5, 7 },
                RowCaptions = new string[] { "支払件数", "支払金額", "支払件数（提出分）", "支払金額（提出分）" },
                ColumnCaptions = new string[] { "居住者等 課税分", "居住者等 非課税分", "非居住者等 一般分", "非居住者等 軽減分", "非居住者等 非課税分", "計" },
                Columns = new int[][] { GokeiSection.Range(6), GokeiSection.Range(6), GokeiSection.Range(6), GokeiSection.Range(6) } },
            new GokeiSection { No = 2, Title = "源泉徴収税額", Rows = new int[] { 4, 8 }, RowCaptions = new string[] { "源泉徴収税額", "源泉徴収税額（提出分）" },
                ColumnCaptions = new string[] { "居住者等 課税分", "非居住者等 一般分", "非居住者等 軽減分", "計", "非居住者等 非課税分" },
                Columns = new int[][] { GokeiSection.Range(5), GokeiSection.Range(5) } },
            new GokeiSection { No = 2, Title = "株式の数・出資の口数", Rows = new int[] { 2, 6 }, RowCaptions = new string[] { "計", "提出分" },
                ColumnCaptions = new string[] { "株式の数", "出資の口数" }, Columns = new int[][] { GokeiSection.Range(2), GokeiSection.Range(2) } },
            new GokeiSection { No = 3, Title = "1株（1口）当たりの金額（配当等の金額 = 株式の数・出資の口数 × この金額）", RowCaptions = new string[] { "1株（1口）当たり" }, ColumnCaptions = new string[] { "株式", "出資" }, MaxDec = 2,
                Columns = new int[][] { GokeiSection.Range(2) } },
        };

        public Table_GHAITO_1() : base("GHAITO", "配当等の支払調書合計表", SECTIONS)
        {
        }

        public Table_GHAITO_1(DataManager dataManager_) : this()
        {
            // The sections are built by the parameterless constructor before the data manager is
            // attached.
            SetData(dataManager_);
        }
    }
}
