using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Hotei37
{
    /// <summary>
    /// 非居住者等に支払われる給与、報酬、年金及び賞金の支払調書合計表（GHKYJU_HIKYO）。値は CalculateGHKYJU1 が入れる。
    /// </summary>
    public class Table_GHKYJU_1 : FormMDIBaseGokei
    {
        /// <summary>列：支払区分ごとの軽減・課税、軽減の計、課税の計（行 4・5 は区分 1～4 と計）</summary>
        private static readonly string[] COLUMNS = new string[] { "給料賞与等（軽減）", "給料賞与等（課税）", "退職手当等（軽減）", "退職手当等（課税）",
            "役務の報酬（軽減）", "役務の報酬（課税）", "賞金（軽減）", "賞金（課税）", "軽減の計", "課税の計" };

        internal static readonly GokeiSection[] SECTIONS = new GokeiSection[]
        {
            new GokeiSection { No = 1, Title = "提出者・提出区分", Items = new int[] { 1, 5, 8, 9, 10, 11, 12, 13 } },
            new GokeiSection { No = 2, Title = "非居住者等に支払われる給与、報酬、年金及び賞金の支払調書合計表",
                RowCaptions = new string[] { "人員", "支払金額", "源泉徴収税額", "人員（非課税）", "支払金額（非課税）",
                    "居住者の内訳1", "居住者の内訳2", "居住者の内訳3", "居住者の内訳4", "居住者の内訳5", "居住者の内訳6" }, ColumnCaptions = COLUMNS,
                Columns = new int[][] { GokeiSection.Range(10), GokeiSection.Range(10), GokeiSection.Range(10), GokeiSection.Range(5), GokeiSection.Range(5),
                    GokeiSection.Range(2), GokeiSection.Range(2), GokeiSection.Range(2), GokeiSection.Range(1), GokeiSection.Range(1), GokeiSection.Range(1) } },
        };

        public Table_GHKYJU_1() : base("GHKYJU", "非居住者等の給与等の支払調書合計表", SECTIONS)
        {
        }

        public Table_GHKYJU_1(DataManager dataManager_) : this()
        {
            SetData(dataManager_);
        }
    }
}
